/*
 * Keeps one spawner producing enemies. Each Update counts down to the next wave, which resets the
 * count, raises maxEnemies by additionEnemies and sends NewWave to the base. When allowed, it
 * places an enemy distBack from itself toward Base3, but only if no enemy is within 5 units of
 * that point. The spawn cooldown counts Update calls, not seconds.
 */
using UnityEngine;

public class EnemySpawning : MonoBehaviour {
	
	//spawns an enemy and uses this point to orient it

	public int maxEnemies = 5;
	public int additionEnemies = 5;
	public Transform toSpawn;
	public float distBack = 200f;
	public int numEnemies;
	public int delayCooldown = 15;
	private int delayCountdown;
	public int numSecsBetweenWaves = 30;
	private float timeToNextWave = -1;
	private GameObject Base;

	// Use this for initialization
	void Start () {
		Base = GameObject.Find("Base3");
		timeToNextWave = numSecsBetweenWaves;
	}
	
	// Update is called once per frame
	void Update () {
		timeToNextWave -= Time.deltaTime;
		if(timeToNextWave < 0){
			numEnemies = 0;
			maxEnemies += additionEnemies;
			timeToNextWave = numSecsBetweenWaves;
			Base.SendMessage("NewWave");
		}

		

		if(numEnemies < maxEnemies && delayCountdown <= 0){
			
			Vector3 back_direction = transform.position - Base.transform.position; 
			back_direction = back_direction.normalized;


			Vector3 spawnPoint = transform.position - back_direction * distBack;
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			
			bool clearToSpawn = true;
			foreach(GameObject go in enemies){
				if (Vector3.Distance(spawnPoint, go.transform.position) < 5){
					clearToSpawn = false;
				}
			}
			if(clearToSpawn){
				Instantiate(toSpawn, spawnPoint, transform.rotation);
				numEnemies += 1;
				delayCountdown = delayCooldown;
				// A successful spawn also restarts the wave timer, so a wave ends only after
				// numSecsBetweenWaves pass with no spawn.
				timeToNextWave = numSecsBetweenWaves;
			}
		}else{
			delayCountdown--;
		}

	}

	void Respawn(){}
}
