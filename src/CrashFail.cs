/*
 * Crash results panel. It starts hidden and reset. When enabled, it computes and shows the score,
 * submits it to the leaderboard, animates its elements in with iTween, converts the run's coins
 * into keys and saves them, then requests the level-complete ad a second later.
 * UINavigator.currentpage acts as a lock: enabling does nothing while another page is registered.
 * OnDisable releases the lock and returns every element to its start pose, so each enable animates
 * from the same place. The buttons clear the pause and crash flags before loading the game or menu
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashFail : MonoBehaviour
{

		public GameObject bg, boxbg, charr, charbase;
		public GameObject homebtn, playbtn, sharebtn;
		public GameObject star1, star2, star3;
		public Text _displayscore, _coinscollected;
		long totalscore;
		void Awake ()
		{
				// Applies the hidden pose directly before deactivating, so the first enable starts
				// from the same reset state as every later one.
				OnDisable ();
				gameObject.SetActive (false);
				print ("Awake CRASH");
		}
		void ChangeAlpha (float alp)
		{
				Color _c = bg.GetComponent<Image> ().color;
				_c.a = alp;
				bg.GetComponent<Image> ().color = _c;
		}
		void OnEnable ()
		{
				if (UINavigator.currentpage != null)
						return;			

				// The score is the distance rounded to whole units, times 10; for example, 123.6
				// travelled gives 124 * 10 = 1240.
				totalscore = Mathf.RoundToInt (LoopControl.distanceTravelled) * 10;
				_displayscore.text = totalscore.ToString ();
				AdsManager.mee.PushLeaderBoardScore (totalscore);
		
				float _a = 0.5f;
				iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 1, "onupdate", "ChangeAlpha", "time", 0.25f));
				iTween.ScaleTo (boxbg, iTween.Hash ("x", (0.424f), "y", (0.424), "z", (0.424), "time", _a, "islocal", true, "easeType", iTween.EaseType.easeOutQuad));
				iTween.MoveTo (boxbg, iTween.Hash ("y", 45, "x", 0, "time", _a, "delay", 0, "islocal", true, "easeType", iTween.EaseType.easeOutQuad));
				iTween.RotateTo (boxbg, iTween.Hash ("z", 0, "time", _a, "easeType", iTween.EaseType.easeOutQuad));
				iTween.ScaleTo (playbtn, iTween.Hash ("x", (0.424f), "y", (0.424f), "time", (0.75f), "delay", 1.1f, "islocal", true, "easeType", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (sharebtn, iTween.Hash ("x", (0.424f), "y", (0.424f), "time", (0.75f), "delay", 1.2f, "islocal", true, "easeType", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (homebtn, iTween.Hash ("x", (0.424f), "y", (0.424f), "time", (0.75f), "delay", 1f, "islocal", true, "easeType", iTween.EaseType.easeOutElastic));
				iTween.MoveTo (charr, iTween.Hash ("y", 56, "x", -61, "time", 0.3f, "delay", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutQuad));
				iTween.MoveTo (charbase, iTween.Hash ("x", -82, "y", -28, "delay", 0.2f, "time", 0.3f, "easeType", iTween.EaseType.easeOutQuad, "islocal", true));
				iTween.MoveTo (star1, iTween.Hash ("x", -107, "y", 147, "delay", 0.7f, "time", 0.7f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
				iTween.MoveTo (star2, iTween.Hash ("x", -69, "y", 176, "delay", 0.9f, "time", 0.7f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
				iTween.MoveTo (star3, iTween.Hash ("x", -20, "y", 175, "delay", 1.1f, "time", 0.7f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		
		
				UINavigator.currentpage = gameObject;
				GameCheck.crashed = false;
				// Counts the coin label up from 0 to this run's coins over one second, through
				// CalcCoins.
				iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", GameController._coinscollected, "onupdate", "CalcCoins", "delay", 1f, "time", 1));
				// Key bonus by coins this run: 21 to 30 gives 1, 31 to 40 gives 2, 41 to 50 gives
				// 4, over 50 gives 5, and 20 or fewer gives none. For example, 45 coins adds 4.
				if (GameController._coinscollected > 20 && GameController._coinscollected <= 30) {
						GameController._totalkeys++;
				} else if (GameController._coinscollected > 30 && GameController._coinscollected <= 40) {
						GameController._totalkeys += 2;
				} else if (GameController._coinscollected > 40 && GameController._coinscollected <= 50) {
						GameController._totalkeys += 4;
				} else if (GameController._coinscollected > 50) {
						GameController._totalkeys += 5;
				} 
		
				// Once a run with theme order 1 passes 25 units, the order moves to 2, and the
				// help stage is stored so it persists across sessions.
				if (LoopControl.themeorder == 1 && LoopControl.distanceTravelled > 25) {
						LoopControl.themeorder = 2;
						PlayerPrefs.SetInt ("subwayfirsthelp", 2);
				}
				// Saves _totalkeys, including the bonus just added, under the same key that
				// GameController loads.
				GameController.SaveCoins ();
				RAudPlayer.obj.PlaySource4Clip (3, 0);
				Invoke ("ShowAd", 1);
		
		}
	
		void ShowAd ()
		{
				AdsManager.mee.LevelCompAd (1, 1);
		}
		void CalcCoins (int cns)
		{
				_coinscollected.text = cns.ToString ();
		}
		void OnDisable ()
		{
				Color _c = bg.GetComponent<Image> ().color;
				_c.a = 0;
				bg.GetComponent<Image> ().color = _c;
				boxbg.transform.localScale = new Vector3 (0, 0, 1);
				boxbg.transform.localPosition = new Vector3 (310, 476, 0);
				boxbg.transform.eulerAngles = new Vector3 (0, 0, 180);
				playbtn.transform.localScale = new Vector3 (0, 0, 1);
				homebtn.transform.localScale = new Vector3 (0, 0, 1);
				sharebtn.transform.localScale = new Vector3 (0, 0, 1);
				charr.transform.localPosition = new Vector3 (0, 385, 0);
				star1.transform.localPosition = new Vector3 (-200, 543, 0);
				star2.transform.localPosition = new Vector3 (-200, 543, 0);
				star3.transform.localPosition = new Vector3 (-200, 543, 0);
				charbase.transform.localPosition = new Vector3 (-300, -210, 0);
				UINavigator.currentpage = null;
		}
	
	
		public void OnPlayClick ()
		{
				GameController.GamePaused = false;
				wheelRotator._crashed = false;
				Application.LoadLevel ("InGame");
		}
	
		public void OnShareClick ()
		{
				gameConfigs.mee.ShareNativePopup ("market://details?id=com.calvivia.subwayrush", "Subway Rush", "Challenge me on Subway Rush!");
		}
	
		public void OnHomeClick ()
		{
				// Resets SaveMe._keyonce and sets GameCheck._wantcheck before leaving the run for
				// the menu.
				SaveMe._keyonce = false;
				GameCheck._wantcheck = true;
				GameController.GamePaused = false;
				wheelRotator._crashed = false;
				Application.LoadLevel ("Menu");
		}
	
}
