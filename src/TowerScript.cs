using UnityEngine;


public abstract class TowerScript : MonoBehaviour {

	protected Transform target;					//What the tower is aiming for
	protected Transform anchor;					//What planet the tower is orbiting around
	private Vector3 u;							//Part of the vector for orbiting
	private Vector3 n;							//Part of the vector for orbiting
	private float time;							//Time since initialized, used for orbiting
	private float distanceFromAnchor;			//Distance from planet that tower is orbiting
	private float orbitSpeed;					//A little unnecessary
	private bool clearToFire = true;			//Whether or not there's actually enemies nearby or not
	private Vector3 orbitVector;				//One possible initial position for the orbit of the tower
	public GameObject bigBoom;					//Prefab of an explosion

	public abstract Vector3 getOffSet();		//Polymorohic function for getting the offset of tower firing;
	public abstract float getRange();			//...          ...          ... range of the individual tower
	public float distance = 3.0f;				//Missing some vairables that we need for rotating toward the target
	public float height = 3.0f;					//cont...
	public float damping = 5.0f;				//cont...
	public bool smoothRotation = true;			//cont...
	public float rotationDamping = 10.0f;		//cont...
	

	/// <summary>
	/// The tower orbits the nearest GravitySource at the distance it had when placed.
	/// </summary>
	void Start() {
		//Find the closest anchor to base the orbit around
		GameObject[] anchors = GameObject.FindGameObjectsWithTag("GravitySource");
		float minDist = float.PositiveInfinity;
		foreach(GameObject anchor in anchors){
			float dist = Vector3.Distance(transform.position, anchor.transform.position);
			if(dist < minDist){
				minDist = dist;
				distanceFromAnchor = dist;
				this.anchor = anchor.transform;
			}
		}


		//Find a suitable point to start orbiting at
		Vector3 orbitVec = anchor.position - transform.position;
		Vector3 randomVec = new Vector3(Random.value - 0.5f, Random.value - 0.5f, Random.value - 0.5f);

		u = orbitVec.normalized;
		// n is perpendicular to u, so u and n span the orbit plane. randomVec picks which plane.
		n = Vector3.Cross(u,randomVec).normalized;




		//Start orbiting at 3 Pi / 2 for no reason other than that it seems right
		time = (3 * Mathf.PI / 2);
		// At 3π/2, sin is -1 and cos is 0, giving anchor - distance*u. That is exactly the
		// placement point, so the tower starts where it was built.
		transform.position = getPosition ();
		// Tells the anchor which tower has attached to it.
		anchor.SendMessage("SetColor", gameObject);
		
	}


	protected virtual void Update() {
		//starting from wormhole
		float distance = Vector3.Distance (transform.position, anchor.position);

		// Towers farther than 999999 or closer than 1.5 units to the anchor are removed.
		if(distance > 999999 || distance < 1.5f){
			Destroy(gameObject);
		}else{
			//Normal orbiting
			transform.position = getPosition ();
		}

		//Find what to aim at
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy");
		float minDist = float.PositiveInfinity;

		// The nearest enemy wins. With no enemies, the target from the last frame is kept.
		foreach (GameObject thisTarget in targets) {
			float thisDistance = Vector3.Distance( transform.position, thisTarget.transform.position);

			if (thisDistance<minDist){
				minDist = thisDistance;
				this.target=thisTarget.transform;
			}
		}

		// Falls back to the Player so the aiming below always has a transform.
		if(target == null){
			target = GameObject.FindWithTag("Player").transform;
		}

		//Determine if we should actually be firing
		float dist = Vector3.Distance (target.position, rigidbody.position);
		// Firing needs at least one enemy and a target inside getRange.
		clearToFire = GameObject.FindWithTag("Enemy") && dist < getRange();

		//offset where to aim based on leading the target and randomness
		Vector3 toLook = target.position + getOffSet();

		//Actually look at the target

		if (smoothRotation) {
			Quaternion wantedRotation = Quaternion.LookRotation(toLook - transform.position, target.up);
			// Slerping by deltaTime*rotationDamping turns the tower gradually instead of snapping.
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}else{
			transform.LookAt(toLook,target.up);
		}
		 
	}

	void OnTriggerEnter(Collider other){
		// Touching a planet destroys the tower with an explosion.
		if(other.gameObject.CompareTag("GravitySource")){
			Instantiate(bigBoom, transform.position, transform.rotation);
			Destroy(gameObject);
		}

	}

	//Get the distance from the anchor the tower is...orbiting around
	public float getOrbit(){
		return distanceFromAnchor;
	}

	//Given current time since initialization, get the position along the orbit
	private Vector3 getPosition() {

		//acceleration due to movement adjusts the tower's orbit speed at a current point
		float acceleration = GravityScript.GRAVITY / (distanceFromAnchor * distanceFromAnchor);
		//Limit max acceleration
		if(acceleration > 10){
			acceleration = 10;
		}


		time += Time.deltaTime * acceleration;
		// This traces a circle of radius distanceFromAnchor around the anchor in the u–n plane.
		return distanceFromAnchor * Mathf.Sin(time) * u + distanceFromAnchor * Mathf.Cos(time) * n + anchor.position;
	}

	public bool getClearToFire(){
		return clearToFire;
	}


}
