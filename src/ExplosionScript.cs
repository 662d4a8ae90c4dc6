using UnityEngine;

public class ExplosionScript : MonoBehaviour {

	public float boomLength = 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The explosion removes itself after boomLength seconds.
		boomLength -= Time.deltaTime;
		if(boomLength < 0){
			Destroy(gameObject);
		}
	}
}
