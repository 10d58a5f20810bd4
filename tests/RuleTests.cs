/*
 * Checks single rules and branches with the same Game and Host calls: cart status by ownership and
 * balance, the doubling save price, key awards by coins collected, rotation of the theme order,
 * the distance needed to advance it, and how a reused track piece is reset.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void CartShop_StatusFollowsPurchaseAndBalance ()
	{
		// Cart4 is owned and 100 coins are held. Cart3 is then Ready to Buy, Cart4 shows
		// Available, and Buy on the owned cart spends nothing.
		Game.Start ("Menu", "RushCoins", 100, "RailCart4", 1);
		Game.Click ("Upgrade", "OnNextVehicle");
		Game.Click ("Upgrade", "OnNextVehicle");
		Assert.Equal ("Ready to Buy", Game.Text ("CartStatus"));
		Game.Click ("Upgrade", "OnNextVehicle");
		Assert.Equal ("Available", Game.Text ("CartStatus"));
		Assert.True (Game.Active ("SelectButton"));
		Game.Click ("Upgrade", "OnBuyClick");
		Assert.Equal (100, GameController._totalkeys);
	}

	[Fact]
	public void SaveMe_PriceDoublesUntilClosed ()
	{
		Game.Start ("InGame");
		string asked = "";
		// Each paid save doubles the price, 1, 2, 4, leaving 10 − 7 = 3 keys. Closing the popup
		// ends the series, so the next one asks 1 again.
		for (int i = 0; i < 3; i++) {
			UINavigator.obj.ShowSavePopup ();
			asked += Game.Text ("SaveMeKeysAsked");
			Game.Click ("SaveMe", "OnGetKeysClick");
		}
		Assert.Equal ("124", asked);
		Assert.Equal (3, GameController._totalkeys);
		UINavigator.obj.ShowSavePopup ();
		Game.Click ("SaveMe", "CloseClick");
		Assert.True (Game.Active ("CrashFail"));
		UINavigator.obj.ShowSavePopup ();
		Assert.Equal ("1", Game.Text ("SaveMeKeysAsked"));
	}

	/// <summary>
	/// Awards on top of the starting 10 keys: 20 coins give 0, 21 give 1, 31 give 2, 41 give 4, 51
	/// give 5.
	/// </summary>
	[Theory]
	[InlineData (20, 0)]
	[InlineData (21, 1)]
	[InlineData (31, 2)]
	[InlineData (41, 4)]
	[InlineData (51, 5)]
	public void CrashFail_AwardsKeysByCoins (int coins, int award)
	{
		Game.Start ("InGame");
		GameController._coinscollected = coins;
		UINavigator.obj.ShowCrash ();
		Assert.Equal (10 + award, GameController._totalkeys);
		Assert.Equal (10 + award, PlayerPrefs.GetInt ("RushCoins"));
	}

	/// <summary>
	/// A saved 2 runs theme 2 and stores 3, a saved 5 runs 5 and stores 2, and a saved 7 behaves
	/// like 2.
	/// </summary>
	[Theory]
	[InlineData (2, 2, 3)]
	[InlineData (5, 5, 2)]
	[InlineData (7, 2, 3)]
	public void LoopControl_RotatesThemeOrder (int saved, int theme, int next)
	{
		Game.Start ("InGame", "subwayfirsthelp", saved);
		Assert.Contains ("GOT ORDER THEME:" + theme, Game.Log);
		Assert.Equal (next, PlayerPrefs.GetInt ("subwayfirsthelp"));
	}

	[Fact]
	public void CrashFail_FirstRunMovesThemeOrderOnlyPastDistance25 ()
	{
		Game.Start ("InGame");
		// A distance of exactly 25 stores nothing, while 30 seconds of running moves the order to
		// 2.
		LoopControl.distanceTravelled = 25;
		UINavigator.obj.ShowCrash ();
		Assert.False (PlayerPrefs.HasKey ("subwayfirsthelp"));
		Game.Start ("InGame");
		Host.Run (30);
		UINavigator.obj.ShowCrash ();
		Assert.Equal (2, PlayerPrefs.GetInt ("subwayfirsthelp"));
		Assert.Equal (2, LoopControl.themeorder);
	}

	[Fact]
	public void PooledPiece_ComesBackWithCoinsOnItAndBoostersHidden ()
	{
		Game.Start ("InGame");
		Host.Run (0.2f);
		PieceController piece = GameObject.Find ("Piece21(Clone)").GetComponent<PieceController> ();
		// A booster shown while the piece is inactive is hidden again when the piece comes back.
		// Its coins return to z 50, 75, 100 and on, 25 apart.
		Assert.True (Game.RunUntil (() => !piece.gameObject.activeSelf, 60));
		piece.ShowBooster (2);
		Assert.True (Game.RunUntil (() => piece.gameObject.activeSelf, 60));
		Assert.False (piece.boosters [1].activeSelf);
		for (int i = 0; i < piece.coins.Length; i++)
			Assert.Equal (50 + 25 * i, piece.coins [i].transform.localPosition.z);
	}
}
