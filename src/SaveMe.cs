/*
 * Continue popup shown after a crash. Enabling it raises the key price, shows the player's keys
 * and starts a 7-second countdown; when the countdown ends, the popup closes and UINavigator shows
 * the crash panel. Paying the price hides the popup and continues the game through GameCheck.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SaveMe : MonoBehaviour
{
	public GameObject bxbg;
	public Text _tkeys; 
	public Text _timer; 
	int _secondsleft;  
	public Text _keytxt;
	static int _keysreq=0;
	public static bool _keyonce=false;
	void Awake()
	{
		HidePopup ();
		gameObject.SetActive(false);
		print ("Awake SAVEME");
	}

	void OnEnable()
	{
		print ("GOT ENABLE OF  SAVEME");
		ShowPopUP ();
		UINavigator.currentpage = gameObject;
	}
	public void ResetKeys(){
		_keysreq=0;
	}
	void OnDisable()
	{
		HidePopup ();
		UINavigator.currentpage = null;
	}
	void HidePopup()
	{
		bxbg.transform.localScale = new Vector3 (0, 0, 1);
		_secondsleft = 7;
		_keyonce = false;
	}
	void ShowPopUP()
	{
		if (_keysreq > 0) {
			// The price is static and persists across popups until ResetKeys clears it. It goes 1,
			// then 2, 4 and 8 on successive continues.
			_keysreq +=_keysreq;
		} else {
			_keysreq++;
		}
		_tkeys.text=GameController._totalkeys.ToString();
		_keytxt.text = _keysreq.ToString();
		iTween.ScaleTo (bxbg, iTween.Hash ("x", 0.44f, "y", 0.44f, "time", (0.5f), "islocal", true, "ignoreTimeScale", true));
		StartCoroutine (ShowTimer ());
	}
	IEnumerator ShowTimer()
	{
		// Shows 7 down to 1, one per second, then 0 after the loop ends.
		while (_secondsleft > 0) {
			_timer.text=_secondsleft.ToString();
			if(_secondsleft>0)
				_secondsleft--;
			yield return new WaitForSeconds (1);
		}
		_timer.text=_secondsleft.ToString();
		ActivateFail ();
	}
	void ActivateFail()
	{
		gameObject.SetActive(false);
		UINavigator.obj.ShowCrash ();
		ResetKeys ();
		_keyonce = false;
	}
	public void CloseClick()
	{
		ActivateFail ();
	}
	public void OnGetKeysClick()
	{
		if (_keyonce)
			return;
		if (GameController._totalkeys >= _keysreq) {
			print("COINS BEFORE BAL:"+GameController._totalkeys+" REQ: "+_keysreq);
			// Setting _keyonce blocks repeat clicks until HidePopup clears it on the next disable.
			// The else branch sets it too, so with too few keys, later clicks in this popup do
			// nothing.
			_keyonce=true;
			gameObject.SetActive(false);
			GameCheck.obj.ContinueGame();
			// The price is deducted after ContinueGame. The popup is already inactive at this
			// point, which stops the countdown coroutine before it can call ActivateFail.
			GameController._totalkeys-=_keysreq;
		} else {
			_keyonce=true;
		}
	}
}
