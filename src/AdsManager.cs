/*
 * Routes ad, leaderboard, achievement, rating and Facebook share requests from game screens to
 * their SDKs, reached through the static mee set in Awake. The ad entry points act only on
 * Android. Each stores the level and theme in fields and passes a page constant to
 * gameConfigs.mee.runActions. Menu and in-game ads run at once; level-complete and level-fail ads
 * run later, through Invoke of the matching WITH_DELAY method, which reads the stored fields. Play
 * Games methods start sign-in when needed and set GameConfigs2015 flags recording what to open
 * afterwards. Sharing logs into Facebook first and resumes through LoginCallback.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	int LevelCount;
	public static AdsManager mee;
	int themeNum;

	void Awake(){
		mee=this;
		// FB.Init calls SetInit when the SDK is ready, and calls OnHideUnity whenever the Facebook
		// UI covers or uncovers the game.
		FB.Init(SetInit, OnHideUnity, null);
	}
	
	void Start () {
	
	}
	void SetInit()
	{
		if (FB.IsLoggedIn) {
			Debug.Log ("Is LoggedIn...");	
		} else {
			Debug.Log ("Not Logged In..");	
		}
	}
	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown) {
			// A time scale of 0 freezes time-scaled gameplay while the Facebook overlay hides the
			// game; 1 restores normal speed.
			Time.timeScale=0;
		}
		else {
			Time.timeScale=1;
		}
	}
	
	void Update () {
		
	}


	public void MenuAd(int CurrentLevel=1,int ThemeNo=1)
	{
		if(Application.platform == RuntimePlatform.Android )
		{
			LevelCount = CurrentLevel;
			themeNum = ThemeNo;
			if(gameConfigs.mee){
				gameConfigs.mee.runActions(gameConfigs.MENU_page,CurrentLevel,themeNum);
			}
		}
	}

	public void IngameAd(int CurrentLevel=1,int ThemeNo=1)
	{
		if( Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			themeNum = ThemeNo;
			if(gameConfigs.mee){
				gameConfigs.mee.runActions(gameConfigs.INGAME_page,CurrentLevel,themeNum);
			}
		}
	}

	public void LevelCompAd(int  CurrentLevel=1,int ThemeNo=1)
	{
		if( Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			themeNum = ThemeNo;
			// The delayed method reads LevelCount and themeNum only when it fires, so another call
			// made before then overwrites them. With an LcAdDelay of 2, the ad runs 2.3 seconds
			// later.
			Invoke("LC_WITH_DELAY",(gameConfigs.LcAdDelay  + 0.3f));		
		}	
			
	}


	public void LevelFailAd(int  CurrentLevel=1,int ThemeNo=1)
	{
		if( Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			themeNum = ThemeNo;
			Invoke("LF_WITH_DELAY",(gameConfigs.LfAdDelay  + 0.3f));		
		}	
		
	}

	public void LC_WITH_DELAY () {
		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,LevelCount,themeNum);
		}
	}
	public void LF_WITH_DELAY () {
		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,LevelCount,themeNum);
		}
	}


	//					PlayGameServices [Shortcut]
	public void PushLeaderBoardScore(long score)
	{
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, score, string.Empty);
	}
	
	public void Authenticate()
	{
		if (Prime31.PlayGameServices.isSignedIn())
		{
			// When the player is already signed in, this method signs out instead; in both
			// branches the flag is cleared, so no achievements screen opens after sign-in.
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.signOut();
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.authenticate();
		}
	}
	
	public void ShowAchievements()
	{
		if (Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements();
		}
		else
		{	
			// Records that achievements should open once the authentication started below
			// completes.
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}
	public void ShowLeaderBoard()
	{
		if (Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
		}
		else
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}


	//					Admob
	public void loadAdmobNow()
	{
		gameConfigs.mee.loadAdmobForMenu();
	}
	

	public void UnlockAchivement(string accNumber)
	{
		Prime31.PlayGameServices.unlockAchievement(accNumber, true);
	}
	

	//					RATEUS
	public void rateMeURL()
	{ 
		Application.OpenURL ("market://details?id=com.calvivia.subwayrush");
	}
	

	//					GPLUS HIDE
	public void HideGplus()
	{
		PlusButtonsAPIExample.mee.HideButtons ();
	}
	

	//					FACEBOOK SHARE

	public bool isFromShare = false;
	


	private void LoginCallback(FBResult result)
	{
		// Continues only a share that ShareFBMatch3 started, and only if the login succeeded, so
		// the retry goes straight to the feed.
		if (FB.IsLoggedIn && isFromShare) {
			isFromShare = false;
			ShareFBMatch3 (1);
		}
	}

	public void ShareFBMatch3(int type=1)
	{
		
		Debug.Log("FB SHARE ....IsLoggedIn"+FB.IsLoggedIn);
		// Set before the login check so that LoginCallback can tell this login came from a share
		// and resume it.
		isFromShare = true;
		if (!FB.IsLoggedIn) {
			FB.Login ("public_profile,email", LoginCallback);
			Debug.Log("FB SHARE ....notloged");	
			return;
		}
		
		Debug.Log("FB SHARE ....isloggedin");	
		string message = string.Empty;
		
		if (type == 1) {
			message = "Yay! Iam Playing Subway Rush.. Play and challenge me!";
		} else {
		}
		// This assignment replaces whatever message was chosen above, so the shared description
		// always comes from gameConfigs.mee.shareText.
		message=gameConfigs.mee.shareText;
		FB.Feed (
			toId: FB.UserId,
			link: gameConfigs.shareDynamicLink,			
			linkName: "Subway Rush",
			linkCaption: "Subway Rush",
			linkDescription: message,			
			picture: string.Empty,
			mediaSource: string.Empty,
			actionName: string.Empty, 
			actionLink: string.Empty,		
			reference: string.Empty,
			properties: null,
			callback: ShareCallBack);
		isFromShare = false;	
		Debug.Log("FB SHARE ....Feed");	
	}

	void ShareCallBack(FBResult response)
	{
		if (response.Error == null) {
			// A null Error counts as success and is reported through GameConfigs2015.myClicksfun.
			GameConfigs2015.myClicksfun ("FBSHAREDone");
			Debug.Log("FB SHARE ....Done");	
		} else {
			Debug.Log("FB SHARE ....error");	
		}
	}	
}
