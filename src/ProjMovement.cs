/*
 * Moves a projectile straight ahead at speed and destroys it once it is more than range from where
 * it started. On touching any trigger it sends OnHit with power to enemies, then destroys itself.
 */
using UnityEngine;

public class ProjMovement : MonoBehaviour {
	public float speed = 20;
	public float range = 100;
	public float power = 0.5f;
	public Vector3 pointOfOrigin;

	void Start () {
		rigidbody.velocity = transform.TransformDirection(Vector3.forward * speed);
		pointOfOrigin = rigidbody.position;
		
	}
	
	// Update is called once per frame
	void Update () {
		float currRange = Vector3.Distance(rigidbody.position, pointOfOrigin);
		if(currRange > range){
			Destroy(gameObject);
		}
	}


	//Kill enemy given collision with enemy
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Enemy")){
			other.gameObject.SendMessage("OnHit", power);
		}
		
		Destroy(gameObject);
	}

	public float getRange(){
		return range;
	}

	public float getSpeed(){
		return speed;
	}
}
