using UnityEngine;

//Beam from a force beam tower to the enemy that it holds back

public class BeamScript : MonoBehaviour {

	private Transform origin;	//Tower the beam comes from
	private Transform target;	//Enemy the beam holds

	void setOrigin(Transform origin){
		this.origin = origin;
	}

	void setTarget(Transform target){
		this.target = target;
	}

	// Update is called once per frame
	void Update () {
		//Stretch from the tower to the enemy
		transform.position = origin.position;
		transform.LookAt(target, origin.up);
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Vector3.Distance(origin.position, target.position));
	}
}
