/*
 * Steers one enemy ship. Start picks a target and remembers the nearest Spawner-tagged object.
 * Update points the ship at a saved aim point with a random tilt, and FixedUpdate pushes it
 * forward whenever it is slower than speed. OnHit subtracts damage and, on the first drop below
 * zero, tells its spawner to respawn, pays gold, spawns an explosion and destroys itself. Warp,
 * sent by the base on contact, destroys it with no reward.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	public Transform target;
	private GameObject goldHouse;
	private GameObject Spawner;
	public float speed = 1;
	public float health = 1000;
	public int gold = 20;
	public float MCcounter = -1;
	private int maintainCourse = 5;
	private bool dead = false;
	public GameObject bigBoom;
	public Vector3 ToLookAt;
	public float randomAngleUp;
	public float randomAngleRight;
	private float rotationDamping = 0.5f;

	void Start() {
		setTarget();
		goldHouse = GameObject.FindWithTag("GoldStorage");
		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		float minDist = float.PositiveInfinity;
		foreach(GameObject go in spawners){
			float dist = Vector3.Distance(transform.position, go.transform.position);
			if(dist < minDist){
				minDist = dist;
				Spawner = go;
			}
		}
		ToLookAt = target.position; 
		rigidbody.AddForce(getEngineForce());
	}

	// Update is called once per frame
	void Update () {
		if(target == null){
			setTarget();
		}
		MCcounter -= Time.deltaTime;	
		// Every maintainCourse seconds the aim point is refreshed from the target's position and
		// new angles are drawn; between refreshes the ship keeps aiming at the old point.
		if(MCcounter < 0){
			MCcounter = maintainCourse;
			ToLookAt = target.position;
			randomAngleUp = Random.value - 0.5f;
			// Random.value minus 0.5 lies in -0.5 to 0.5, so times 30 gives up to 15 degrees each
			// way.
			randomAngleUp *= 30;
			randomAngleRight = Random.value - 0.5f;
			randomAngleRight *= 30;
		}
		

		

		transform.LookAt(ToLookAt,target.up); 
		transform.Rotate(randomAngleRight, randomAngleUp, 0);
		
	}

	void FixedUpdate() {
		if(rigidbody.velocity.magnitude < speed){
			rigidbody.AddForce(getEngineForce());
		}
	}

	void setTarget() {
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy");
		Transform base3 = GameObject.Find("Base3").transform;
		float minDist = float.PositiveInfinity;
		float dist3 = Vector3.Distance(base3.position, transform.position);
		foreach(GameObject target in targets){
			float dist = Vector3.Distance(transform.position, target.transform.position);
			float dist_from_base = Vector3.Distance(target.transform.position, base3.position);
			if(dist < minDist && dist_from_base < dist3 ){
				minDist = dist;
				this.target = target.transform;
			}
		}
		target = GameObject.Find("Base3").transform;
		
	}

	Vector3 getEngineForce() {
		// Force grows with speed and half the mass, e.g. speed 1 and mass 4 push with 2 along the
		// ship's facing.
		return transform.TransformDirection (Vector3.forward * speed * rigidbody.mass/2);
	}

	void OnHit(float power){
		health -= power;
		// The dead flag stops a second hit in the same frame, before Destroy takes effect, from
		// paying gold twice.
		if(health < 0 && !dead){
			dead = true;
			if(Spawner){
				Spawner.SendMessage("Respawn");
			}
			if(goldHouse){
				goldHouse.SendMessage("Deposit", gold);
			}

			Instantiate(bigBoom, transform.position, transform.rotation);
			Destroy(gameObject);
					
		}
		
	}

	void Warp (){
		Destroy(gameObject);
	}
}
