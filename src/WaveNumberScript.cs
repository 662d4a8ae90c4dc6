/*
 * Shows the wave counter on a GUIText, starting at 1 and raised by IncreaseWaves.
 */
using UnityEngine;

public class WaveNumberScript : MonoBehaviour {

	private int wavenum = 1;

	void Start() {
		guiText.material.color = Color.gray;
	}

	void Update() {
		guiText.text = "Wave " + wavenum;
	}

	void IncreaseWaves(){
		wavenum += 1;
	}

}
