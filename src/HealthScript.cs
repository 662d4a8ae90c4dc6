/*
 * Shows remaining lives on a GUIText: each OnHit removes one, and each NewWave gives one back.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {

	public int healthLeft = 5;

	void Start() {
		guiText.material.color = Color.gray;
	}

	void OnHit(){
		healthLeft -= 1;
	}

	void NewWave(){
		healthLeft += 1;
	}

	void Update() {
		guiText.text = healthLeft + " Health Left";
	}

	

}
