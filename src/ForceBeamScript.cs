/*
 * A tower that, while its base class reports it clear to fire, keeps one beam object linking
 * itself to the target. It also pushes the target against its direction of travel.
 */
using UnityEngine;

public class ForceBeamScript : TowerScript {

	public float strength = 10;
	public float range;
	public Transform beam;
	private bool beamOut = false;
	private Transform currentBeam;


	protected override void Update() {


		base.Update();
		if(getClearToFire()){
			if(!beamOut){
				beamOut = true;
				currentBeam = Instantiate(beam, transform.position, transform.rotation) as Transform;
				if(currentBeam != null){
					currentBeam.SendMessage("setOrigin", transform);
				}
			}
			if(currentBeam != null){
				currentBeam.SendMessage("setTarget", target);
			}
		}else{
			if(beamOut){
				Destroy(currentBeam.gameObject);
				beamOut = false;
			}
		}
		if(beamOut){
			Vector3 force = target.rigidbody.velocity.normalized;
			// The push opposes velocity with magnitude strength, e.g. strength 10 on a target
			// moving along +x gives 10 along -x.
			force *= -1 * strength;
			target.rigidbody.AddForce(force);
		}

	}

	public override Vector3 getOffSet(){
		return Vector3.zero;
	}

	public override float getRange(){
		return range;
	}

}
