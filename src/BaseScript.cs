/*
 * Acts as the player's base. It places enemy spawners at a fixed distance in random directions. It
 * reacts to the NewWave message by paying gold, advancing the wave and health displays and, every
 * fifth wave, adding a spawner. Enemies that touch it are sent Warp and cost one health.
 */
using UnityEngine;

public class BaseScript : MonoBehaviour {

	public GameObject spawner;
	public float distanceAway = 2000;
	public int waveNum = 1;
	public int newWaveGold = 1000;
	private int numSpawners = 0;
	private GameObject GoldStorage;
	private GameObject Wave;
	private GameObject Health;

	void Start () {
		CreateWormHole();	
		GoldStorage = GameObject.FindWithTag("GoldStorage");
		Wave = GameObject.FindWithTag("WaveNumber");
		Health = GameObject.FindWithTag("LifeCounter");
	}

	void NewWave(){
		// Gold scales with the spawner count, e.g. 1000 per spawner with 2 spawners deposits 2000.
		GoldStorage.SendMessage("Deposit", newWaveGold * numSpawners);
		Wave.SendMessage("IncreaseWaves");
		Health.SendMessage("NewWave");
		waveNum += 1;
		if(waveNum % 5 == 0){
			CreateWormHole();
		}
	}

	void CreateWormHole(){
		numSpawners += 1;
		Vector3 pos = new Vector3(Random.value - 0.5f, Random.value - 0.5f, Random.value - 0.5f);
		pos.Normalize();
		pos *= distanceAway;
		Instantiate(spawner, rigidbody.position - pos, transform.rotation);
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Enemy")){
			other.gameObject.SendMessage("Warp");
			Health.SendMessage("OnHit");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
