/*
 * Holds the run's coins, the pause flag and the key total as statics, and keeps the key total in
 * PlayerPrefs under RushCoins. The total is loaded on Awake and written by SaveCoins.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
		public static int _coinscollected = 0;
		public static bool GamePaused = false;
		public static int _totalkeys = 10;

		void Awake ()
		{
				GetSavedCoins ();
		}


		public static int GetSavedCoins ()
		{
				if (PlayerPrefs.HasKey ("RushCoins")) {
						_totalkeys = PlayerPrefs.GetInt ("RushCoins");		
				} else {
		
						// On first launch, seeds 10 keys and stores them so that later loads find
						// the key.
						_totalkeys = 10;
						PlayerPrefs.SetInt ("RushCoins", 10);
				}
				return _totalkeys;
		}

		public static void SaveCoins ()
		{
				PlayerPrefs.SetInt ("RushCoins", _totalkeys);

		}
}
