using UnityEngine;

//Tower that fires projectiles in a burst every so often
//The larger the burst, the great the cooldown between bursts

public class ShredderScript : TowerScript {

	public float numBullets = 4;		//Number of bullets that a turret will fire in a single burst
	public Transform projectile;		//What projectile to fire
	public float cooldown = 150;		//Number of ticks between bursts
	public float burstCooldown = 80;	//Number of ticks between the shooting of each bullet in a burst
	public float missChance = 0;		//Chance of a shot being off-target
	private float burstCountDown;		//Internal tick counter for controlling pacing of individual shots in a burst
	private float countDown;			//Internal tick counter for controlling pacing of individual bursts
	public float distFront = 2;			//Distance away from the turret the bullets will fire from
	private float range = -1;			//Range this tower can fire at
	

	protected override void Update() {

		base.Update ();
		if(getClearToFire()){
		//if we need to wait, wait
			if(countDown > 0){
				countDown--;
			}else{
			//if there are bullets in a burst yet to be fired, shoot them all out one by one
				if(burstCountDown > 0){
					burstCountDown--;
					float cooldownBetweenShots = burstCooldown/numBullets;
					// A shot fires whenever burstCountDown is an exact multiple of
					// burstCooldown/numBullets. With 80 and 4 that gives shots at 60, 40, 20 and
					// 0.
					if(burstCountDown % cooldownBetweenShots == 0){
						Vector3 pos = transform.position + transform.TransformDirection (Vector3.forward)*distFront;
						Instantiate(projectile, pos, transform.rotation);
					}
			//Finish burst and start cooldown
				}else{
					// Once the burst is spent, both counters reload and the pause between bursts
					// begins.
					burstCountDown = burstCooldown;
					countDown = cooldown;
				}

			}
		}
	}

	//Projects where you should fire at to actually hit your target
	public override Vector3 getOffSet(){
		Vector3 velocity = target.rigidbody.velocity;
		float projSpeed = projectile.GetComponent<ProjMovement>().getSpeed();
		// Leads the target by its travel during the projectile's flight. For example, 40 units at
		// speed 20 takes 2 s, so a target moving at 10 units/s is aimed 20 units ahead.
		float time = Vector3.Distance(target.position, rigidbody.position)/projSpeed;
		Vector3 moveTo = velocity * time;

		Vector3 badModifier = new Vector3(Random.value - 0.5f, Random.value - 0.5f, Random.value - 0.5f);
		// Spread is up to missChance on each axis, in either direction.
		badModifier *= 2 * missChance;
		return moveTo + badModifier;
	}

	public override float getRange() {
		// -1 marks the range as not yet read, so it is taken from the projectile once and reused.
		if(range == -1){
			range = projectile.GetComponent<ProjMovement>().getRange();
			return range;
		}else{
			return range;
		}
	}
}
