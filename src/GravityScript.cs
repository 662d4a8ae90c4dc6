using UnityEngine;

//Planet or gravity generating tower: towers orbit the nearest one

public class GravityScript : MonoBehaviour {

	public const float GRAVITY = 50;	//Orbit speed of a tower is GRAVITY / distance^2 radians a second

	//Paint a tower that orbits this source in this source's colour
	void SetColor(GameObject tower){
		tower.renderer.material.color = renderer.material.color;
	}
}
