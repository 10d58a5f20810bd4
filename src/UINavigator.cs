using UnityEngine;

/// <summary>
/// Opens the in-game popups. currentpage is the popup open now; SaveMe and CrashFail set and clear it.
/// </summary>
public class UINavigator : MonoBehaviour {

	public static UINavigator obj;
	public static GameObject currentpage;

	public GameObject savepopup;
	public GameObject crashscreen;

	void Awake () {
		obj = this;
	}

	public void ShowSavePopup () {
		savepopup.SetActive(true);
	}

	public void ShowCrash () {
		crashscreen.SetActive(true);
	}
}
