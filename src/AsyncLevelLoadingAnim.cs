/*
 * Survives scene loads through DontDestroyOnLoad in Awake and can deactivate the assigned wheel
 * object.
 */
using UnityEngine;

public class AsyncLevelLoadingAnim : MonoBehaviour {

	public GameObject wheel;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
	}
	
	public void showme(){
	}
	public void hideme(){
		wheel.SetActive(false);
	}

	void hidemeNow(){
		wheel.SetActive(false);
	}
}
