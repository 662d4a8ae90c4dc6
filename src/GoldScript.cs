using UnityEngine;

public class GoldScript : MonoBehaviour {

	public int startingGold = 1000000;
	private int currentGold;

	// Use this for initialization

	void Start () {
		guiText.material.color = Color.gray;
		currentGold = startingGold;
	}
	
	// Update is called once per frame
	void Update () {

		guiText.text = currentGold + " Gold Left";
	}

	public bool Withdraw(int amtGold){
		// A short balance refuses and leaves the gold untouched. Callers only build on true.
		if(amtGold <= currentGold){
			currentGold -= amtGold;
			return true;
		}
		return false;

	}

	public void Deposit(int amtGold){
		currentGold += amtGold;
	}

}
