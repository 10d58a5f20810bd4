/*
 * Spins this object 3 degrees per frame, fades bg in, and animates the optional loading text.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour {
	public GameObject bg;
	public TextMesh loadingTxt;
	// Use this for initialization
	void Awake () {
		if (loadingTxt) {
			loadingTxt.text ="Loading.";
			InvokeRepeating("loadingprogress",1,0.5f);
		}
		if (bg) {
			iTween.FadeFrom(bg,iTween.Hash("a",0,"time",2,"delay",1));
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back*3);
	}

	void loadingprogress()
	{
		loadingTxt.text+=".";
		// Starting from 8 characters, the third added dot reaches 11 and triggers a reset, so the
		// text cycles through one to three dots.
		if(loadingTxt.text.Length>10){
			loadingTxt.text="Loading.";
		}
	}
}
