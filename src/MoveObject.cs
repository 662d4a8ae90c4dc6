/*
 * Flies the player with the mouse and the vertical axis, and builds towers with the number keys.
 * Each build key withdraws that tower's cost from the GoldStorage object's GoldScript. Only if
 * that succeeds does it place the tower distBack behind the player, facing the same way. Space
 * stops all motion.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour {

	public float accel = 0.1f;
	public float rotateSpeed = 3.0f;
	public float distBack = 10f;
	public Transform tower;			//bullet based tower to be spawned
	public Transform gravityTower;	//gravity based tower
	public Transform forceBeamTower;//force beam based tower
	private GameObject goldHouse;
	public int costPerTower = 100;		//cost to build a bullet tower
	public int costPerGTower = 500;	//   ...     ... gravity tower
	public int costPerFBTower = 100; //   ...     ... force beam tower

	void Start(){
		goldHouse = GameObject.FindWithTag("GoldStorage");
		Screen.showCursor = false;
	}
	
	void Update () {
		// Mouse Y is negated so that moving the mouse up pitches the nose up.
		transform.Rotate(-1 * Input.GetAxisRaw("Mouse Y") * rotateSpeed, Input.GetAxisRaw("Mouse X") * rotateSpeed, 0 );

		Vector3 forward = transform.TransformDirection(Vector3.forward);
		rigidbody.velocity += forward * accel * Input.GetAxis("Vertical");

		// Velocity is turned onto the current facing while its speed is kept, so turning swings
		// all motion to the new heading with no sideways drift.
		forward *= rigidbody.velocity.magnitude;
		rigidbody.velocity = forward; 

		//Build Gravity Generating Towers
		if(Input.GetKeyDown(KeyCode.Alpha1) && goldHouse.GetComponent<GoldScript>().Withdraw(costPerGTower)){
			// The tower goes behind the player, e.g. distBack 10 places it 10 units back along the
			// facing.
			Vector3 pos = transform.position -  transform.TransformDirection(Vector3.forward) * distBack;
			Instantiate(gravityTower, pos, transform.rotation);
		}

		//build sniper turrets
		if(Input.GetKeyDown(KeyCode.Alpha2) && goldHouse.GetComponent<GoldScript>().Withdraw(costPerTower)){
			Vector3 pos = transform.position -  transform.TransformDirection(Vector3.forward) * distBack;
			Instantiate(tower, pos, transform.rotation);
		}

		//build force beam turrets
		if(Input.GetKeyDown(KeyCode.Alpha3) && goldHouse.GetComponent<GoldScript>().Withdraw(costPerFBTower)){
			Vector3 pos = transform.position -  transform.TransformDirection(Vector3.forward) * distBack;
			Instantiate(forceBeamTower, pos, transform.rotation);
		}


		if(Input.GetKeyDown(KeyCode.Space)){
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
