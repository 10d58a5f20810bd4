/*
 * Drives the player's cart: it shows the chosen cart model, reacts to trigger contacts by object
 * name, and runs the crash-and-continue flow. A CrashObj contact plays the exit animation, pauses
 * the game, spawns a blast at 0.1 s and opens the save popup at 1 s; ContinueGame later reverses
 * that state. Each booster pickup hides itself, switches on a shared static flag or display, and
 * schedules a matching Reset method after a timer read from Upgrade.
 */
using UnityEngine;

public class GameCheck : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start, so it stays null for other scripts until this object's Start has run.
	/// </summary>
	public static GameCheck obj;

	/// <summary>
	/// Ensures repeated CrashObj contacts start the crash sequence only once; ContinueGame clears
	/// it.
	/// </summary>
	public static bool crashed;

    public GameObject cart1;
    public GameObject cart2;
    public GameObject cart3;
    public GameObject cart4;

    public GameObject handle1;
    public GameObject handle2;
    public GameObject handle3;
    public GameObject handle4;

    Animator anim;
    /// <summary>
    /// When false, OnTriggerEnter ignores every contact.
    /// </summary>
    public static bool _wantcheck = true;

    public GameObject eff1;
    
    /// <summary>
    /// Activates the cart and handle pair for no (1 to 4) and deactivates the other three; any
    /// other value leaves all eight unchanged.
    /// </summary>
    public void ShowCart(int no)
    {
        if (no == 1)
        {
            cart1.SetActive(true); handle1.SetActive(true);
            cart2.SetActive(false); handle2.SetActive(false);
            cart3.SetActive(false); handle3.SetActive(false);
            cart4.SetActive(false); handle4.SetActive(false);

        }
        else if (no == 2)
        {
            cart1.SetActive(false); handle1.SetActive(false);
            cart2.SetActive(true); handle2.SetActive(true);
            cart3.SetActive(false); handle3.SetActive(false);
            cart4.SetActive(false); handle4.SetActive(false);
        }
        else if (no == 3)
        {
            cart1.SetActive(false); handle1.SetActive(false);
            cart2.SetActive(false); handle2.SetActive(false);
            cart3.SetActive(true); handle3.SetActive(true);
            cart4.SetActive(false); handle4.SetActive(false);
        }
        else if (no == 4)
        {
            cart1.SetActive(false); handle1.SetActive(false);
            cart2.SetActive(false); handle2.SetActive(false);
            cart3.SetActive(false); handle3.SetActive(false);
            cart4.SetActive(true); handle4.SetActive(true);
      
        }
    }
    void Start()
    {
        obj = this;
        anim = this.GetComponent<Animator>();
    }

    /// <summary>
    /// Awake runs before Start, so this code uses only serialized fields, not obj or anim. Outside
    /// the Menu scene, the cart comes from UpgradeController.currentCart, and any magnet state is
    /// reset.
    /// </summary>
    void Awake()
    {
        if (Application.loadedLevelName != "Menu")
        {
            ShowCart(UpgradeController.currentCart);
        }

        eff1.SetActive(false);
        CoinCollector._magnetic = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (!_wantcheck)	return;

        if (col.gameObject.name == "CrashObj")
        {
            if (!crashed)
            {
                CrashExit();
                GameController.GamePaused = true;

                wheelRotator._crashed = true;

                // Blast fires at 0.1 s and the popup at 1 s. Because crashed is set in this same
                // call, later contacts cannot queue them again.
                Invoke("ShowSaveMePopup", 1f);
                crashed=true;
                Invoke("Blast", 0.1f);
                
                RAudPlayer.obj.StopBgM();
                RAudPlayer.obj.PlayClip(2);
            }
        }

        if (col.gameObject.name == "MagneticBooster")
        {
            col.gameObject.SetActive(false);
            CoinCollector._magnetic = true;
            // The delay is read at pickup time; the reset method then restores the timer to 5.
            Invoke("ResetMagneticBooster", Upgrade._magnetictimer);
            eff1.SetActive(true);
            UpgradeController.obj.ShowCharMagnet();
            RAudPlayer.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        else if (col.gameObject.name == "ShieldBooster")
        {
            col.gameObject.SetActive(false);
            UpgradeController.obj.ShowShield();
            Invoke("ResetShieldBooster", Upgrade._shieldtimer);
            UpgradeController.obj.ShowCharShield();
            RAudPlayer.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        else if (col.gameObject.name == "SpringJump")
        {
            col.gameObject.SetActive(false);
            RPlayer.springjump = true;
            Invoke("ResetSpringBooster", Upgrade._springtimer);
            UpgradeController.obj.ShowCharSpring();
            RAudPlayer.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        else if (col.gameObject.name == "2x")
        {
            col.gameObject.SetActive(false);
            UpgradeController.obj.ShowChar2x();
            Upgrade.power2on = true;
            Invoke("ResetDoubleBooster", Upgrade._doubletimer);
            RAudPlayer.obj.PlaySource3Clip(0, 0, " no char sound");
        }
    }

    /// <summary>
    /// Each reset undoes its booster's effect, sets its timer back to 5 and hides its character
    /// icon.
    /// </summary>
    void ResetMagneticBooster()
    {
        CoinCollector._magnetic = false;
        eff1.SetActive(false);
        Upgrade._magnetictimer = 5;
        UpgradeController.obj.HideCharMagnet();
    }

    void ResetSpringBooster()
    {
        RPlayer.springjump = false;
        Upgrade._springtimer = 5;
        UpgradeController.obj.HideCharSpring();
    }

    void ResetShieldBooster()
    {
        UpgradeController.obj.HideShield();
        Upgrade._shieldtimer = 5;
        UpgradeController.obj.HideCharShield();
    }

    void ResetDoubleBooster()
    {
        Upgrade._doubletimer = 5;
        UpgradeController.obj.HideChar2x();
        Upgrade.power2on = false;
    }

    /// <summary>
    /// Spawns the blast effect as a child of the main camera at the EffPos child's local position,
    /// then hides the rail.
    /// </summary>
    void Blast()
    {
        GameObject t_blast;
        t_blast = Instantiate(LoopControl.obj.blasteff);
        t_blast.transform.parent = Camera.main.transform;
        t_blast.transform.localPosition = 
            Camera.main.transform.FindChild("EffPos").localPosition;
        RPlayer.obj.Rail.transform.gameObject.SetActive(false);
    }

    void ShowSaveMePopup()
    {
        UINavigator.obj.ShowSavePopup();
    }

    /// <summary>
    /// Clears the crash flags so play resumes, shows a shield that HideShield removes after 3
    /// seconds, restores the rail upright and clears any magnet effect.
    /// </summary>
    public void ContinueGame()
    {
        crashed = false;
        UpgradeController.obj.ShowShield();
        Invoke("HideShield", 3f);

        GameController.GamePaused = false;
        wheelRotator._crashed = false;
        SaveMe._keyonce = false;

        RPlayer.obj.Rail.transform.gameObject.SetActive(true);
        RPlayer.obj.Rail.transform.eulerAngles = Vector3.zero;
        CoinCollector._magnetic = false;
        eff1.SetActive(false);

        RAudPlayer.obj.PlayBgM(true, 1);

        // Sets _help only while themeorder is 1 and LoopControl.obj.id is below 6.
        if (LoopControl.themeorder == 1 && LoopControl.obj.id < 6)
        {
            LoopControl.themeorder = 1;
            LoopControl._help = true;
        }
    }

    void HideShield()
    {
        UpgradeController.obj.HideShield();
    }

    /// <summary>
    /// Track shifts and CrashExit only fire Animator triggers, so they rely on anim having been
    /// assigned in Start.
    /// </summary>
    public void LeftTrackShift()
    {
        anim.SetTrigger("LeftShift");
    }

    public void RightTrackShift()
    {
        anim.SetTrigger("RightShift");
    }

    public void CrashExit()
    {
        anim.SetTrigger("Exited");


    }

    void Update()
    {
        
    }
}
