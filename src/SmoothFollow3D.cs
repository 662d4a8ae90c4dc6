using UnityEngine;

//Camera script. Makes pretty camera work in 3-dimensional space so as to facilitate the 
//flying around mechanic.

public class SmoothFollow3D : MonoBehaviour {

	public Transform target;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public float rotationDamping = 10.0f;

	void Update () {
		// The wanted point is height above and distance behind the target, in the target's own
		// frame.
		Vector3 wantedPosition = target.TransformPoint (0, height, -distance);
		// Lerping by deltaTime*damping closes part of the gap each frame, which eases the camera
		// in.
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);

		if (smoothRotation && !smoothRotation) {
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}else{
			transform.LookAt(target, target.up);
		}
		
	}
}
