using UnityEngine;

public class CollisionChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

	void OnTriggerEnter(Collider col)
	{
		// Matched by object name, so renaming "CrashObj" stops crashes from pausing the game.
		if(col.gameObject.name=="CrashObj"){
				print ("CRASHED..");
				GameController.GamePaused=true;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
