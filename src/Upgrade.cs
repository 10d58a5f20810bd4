/*
 * Runs the cart shop and booster screen of a menu scene. It steps an index through the carts,
 * spins the matching model, and sets the Buy and Select buttons and the status text from the
 * player's key balance and the purchase flags kept in PlayerPrefs. Buying deducts the price from
 * GameController's static balance, saves it and marks the cart owned. Selecting writes
 * UpgradeController.currentCart and loads the game scene. A second tab sets four power-up levels,
 * where each level costs five keys and each purchase stores a duration of five seconds per level
 * plus one in a static timer. Start must run before the click handlers, because it is what loads
 * the purchase flags.
 */
using UnityEngine;
using UnityEngine.UI;


public class Upgrade : MonoBehaviour {

    public GameObject store;
    public GameObject loading;

    public	GameObject cart1;
    public	GameObject cart2;
    public	GameObject cart3;
    public	GameObject cart4;

    public GameObject buybtn;
    public GameObject selectbtn;
    public GameObject playbtn;

    public Text coins;
    public Text vcost;
    public Text status;

    /// <summary>
    /// Prices are indexed by cart number minus one, so cart 1 costs 0 and cart 3 costs 100. The
    /// five entries cover cart numbers 1 to 5.
    /// </summary>
    int[] costs = new int[] { 0, 50, 100, 150, 200 };
    /// <summary>
    /// Purchase flags loaded in Start, where 1 means owned and any other value means not owned.
    /// Cart 1 has no flag because every check treats it as available.
    /// </summary>
    int c2purchased = 0, c3purchased = 0, c4purchased = 0, c5purchased = 0;

    public GameObject booster_box;
    public GameObject upgrade_box;

    public GameObject boostbtn;
    public GameObject trollybtn;

    public Sprite boosten;
    public Sprite boostdis;
	
    public Sprite trollen;
    public Sprite trolldis;
	
    public Sprite power_en;
    public Sprite power_dis;
	

    public Text magnetcost;
    public Text springcost;
    public Text shieldcost;
    public Text doublercost;


    /// <summary>
    /// Power-up durations in seconds. Because they are static, they keep their values when another
    /// scene loads. Each Buy method overwrites one of them with 5 × (level + 1).
    /// </summary>
    public static int _magnetictimer = 5;
    public static int _shieldtimer = 5;
    public static int _springtimer = 5;
    public static int _doubletimer = 5;

    public static bool power2on = false;

    /// <summary>
    /// Current power-up levels, from 0 to 4, changed only by the Inc click handlers. They are
    /// instance fields, so they start at 0 again each time this scene loads.
    /// </summary>
    int _mag = 0;
    int _spr = 0;
    int _shield = 0;
    int _doubler = 0;

    /// <summary>
    /// Four indicator images per power-up. Strip i shows the enabled sprite once the level has
    /// passed i.
    /// </summary>
    public Image[] magnetstrips = new Image[4];
    public Image[] springstrips = new Image[4];
    public Image[] shieldstrips = new Image[4];
    public Image[] doublerstrips = new Image[4];
    
    

    


	// Use this for initialization
	void Start () {
        // The overlay starts hidden; OnPlayClick and Loading turn it on just before a scene load.
        loading.SetActive(false);
	    coins.text= GameController._totalkeys.ToString();
        // no starts at 1, so this shows costs[0], which is 0, and the check below replaces it with
        // FREE.
        vcost.text = costs[no - 1].ToString();

        if (vcost.text == "0")
        { vcost.text = "FREE"; }

        // Each flag is read if its key exists; otherwise 0 is written so the key exists on later
        // runs. A missing key leaves the field at 0, which counts as not owned.
        if (PlayerPrefs.HasKey("RailCart2"))
        {
            c2purchased = PlayerPrefs.GetInt("RailCart2");
        }
        else
        {

            PlayerPrefs.SetInt("RailCart2", 0);
        }


        if (PlayerPrefs.HasKey("RailCart3"))
        {
            c3purchased = PlayerPrefs.GetInt("RailCart3");
        }
        else
        {
            PlayerPrefs.SetInt("RailCart3", 0);
        }

        if (PlayerPrefs.HasKey("RailCart4"))
        {
            c4purchased = PlayerPrefs.GetInt("RailCart4");
        }
        else
        {
            PlayerPrefs.SetInt("RailCart4", 0);
        }

        if (PlayerPrefs.HasKey("RailCart5"))
        {
            c5purchased = PlayerPrefs.GetInt("RailCart5");
        }
        else
        {
            PlayerPrefs.SetInt("RailCart5", 0);
        }

        // Cart 1 is the starting index, so this hides Buy, shows Select and sets the status to
        // "Available".
        CheckPurchases(1);

        // The play button appears only on the booster tab; OnBoostersClick shows it and
        // OnUpgradeBoxClick hides it again.
        playbtn.SetActive(false);

    }

    /// <summary>
    /// Activates exactly one of the four cart models, picked by the current index no. For an index
    /// outside 1 to 4 no branch matches and nothing changes, which the step-and-clamp in
    /// OnNextVehicle and OnPrevVehicle depends on.
    /// </summary>
    void  ShowCart(int _no)
    {
        if (no == 1)
        {
            cart1.SetActive(true);
            cart2.SetActive(false);
            cart3.SetActive(false);
            cart4.SetActive(false);
        }
        if (no == 2)
        {
            cart1.SetActive(false);
            cart2.SetActive(true);
            cart3.SetActive(false);
            cart4.SetActive(false);
        }
        if (no == 3)
        {
            cart1.SetActive(false);
            cart2.SetActive(false);
            cart3.SetActive(true);
            cart4.SetActive(false);
        }
        if (no == 4)
        {
            cart1.SetActive(false);
            cart2.SetActive(false);
            cart3.SetActive(false);
            cart4.SetActive(true);
        }
    }

    void HideCarts()
    {
            cart1.SetActive(false);
            cart2.SetActive(false);
            cart3.SetActive(false);
            cart4.SetActive(false);

    }

    public void OnPlayClick()
    {
        loading.SetActive(true);
        Application.LoadLevel("InGame");

        RAudPlayer.obj.StopBgM();
    }

    public void OnStoreButtonClick()
    {
        ShowStore();
    }

    /// <summary>
    /// Cart 1 can always be selected; carts 2 to 5 only when their flag is 1. A successful select
    /// stores the number in the static UpgradeController.currentCart, which survives the scene
    /// load, then shows the overlay and loads the game scene. Choosing an unowned cart does
    /// nothing.
    /// </summary>
    public void OnSelectClick()
    {

        if (no == 1)
        {
            UpgradeController.currentCart = 1;
            status.text = "SELECTED";
            Loading();
            Application.LoadLevel("InGame");
        }

        if (no == 2 && c2purchased == 1)
        {
            UpgradeController.currentCart = 2;
            status.text = "SELECTED";
            Loading();
            Application.LoadLevel("InGame");

        }

        if (no == 3 && c3purchased == 1)
        {
            UpgradeController.currentCart = 3;
            status.text = "SELECTED";
            Loading();
            Application.LoadLevel("InGame");

        }

        if (no == 4 && c4purchased == 1)
        {
            UpgradeController.currentCart = 4;
            status.text = "SELECTED";
            Loading();
            Application.LoadLevel("InGame");

        }

        if (no == 5 && c5purchased == 1)
        {
            UpgradeController.currentCart = 5;
            status.text = "SELECTED";
            Loading();
            Application.LoadLevel("InGame");

        }

    }


    /// <summary>
    /// Index of the cart on show, always 1 to 4 once each step has been clamped. It drives
    /// ShowCart, the price lookup costs[no - 1], CheckPurchases, OnBuyClick and OnSelectClick.
    /// </summary>
    int no = 1;

    public void OnNextVehicle()
    {
        // The conditional only caps values already above 4, so stepping from 4 gives 5.
        // ShowCart(5) matches no branch and leaves cart 4 on screen, and the check below clamps no
        // back to 4.
        no = no  > 4 ? 4: no + 1;
       
        ShowCart(no);

        if (no > 4)
        {
            no = 4;
        }

        vcost.text = costs[no-1].ToString();

        if (vcost.text == "0")
        { vcost.text = "FREE"; }

        CheckPurchases(no);

        // After the clamp no is between 1 and 4, so the clip plays when the index ends on 1 to 3
        // and is skipped when it ends on 4.
        if(no>=0 && no<=3)
        {
            RAudPlayer.obj.PlayClip(0,0);
        }
        
        
        
    }

    public void OnPrevVehicle()
    {
        // Mirrors the forward step: from 1 this gives 0, ShowCart(0) changes nothing, and the
        // check below restores 1.
        no = no < 1 ? 1 : no - 1;
       
        ShowCart(no);

        if (no < 1 )
        {
            no = 1;
        }

        vcost.text = costs[no - 1].ToString();

        if (vcost.text == "0")
        { vcost.text = "FREE"; }

        CheckPurchases(no);
        // As in OnNextVehicle, the clip plays unless the index ends on 4.
        if(no>=0 && no<=3)
        {
            RAudPlayer.obj.PlayClip(0,0);
        }
        
    }

    /// <summary>
    /// Owned carts and cart 1 show Select and "Available". Unowned carts keep Buy visible whether
    /// or not the player can pay, and only the status text differs: for example, cart 3 with 80
    /// keys against a price of 100 reads "Not Enough Money". OnBuyClick compares against that exact
    /// text.
    /// </summary>
    void CheckPurchases(int _vno)
    {
        if (_vno == 1)
        {
            buybtn.SetActive(false);
            selectbtn.SetActive(true);
            status.text = "Available";
        }

        if (_vno == 2)
        {
            if (c2purchased == 1)
            {
                buybtn.SetActive(false);
                selectbtn.SetActive(true);
                 status.text = "Available";
            }
            else
            {
                if (GameController._totalkeys>=costs[_vno-1])
	            {
                     buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                    status.text = "Ready to Buy";
		        }
                else
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                     status.text = "Not Enough Money";
                }
                
               
            }
        }

        if (_vno == 3)
        {
            if (c3purchased == 1)
            {
                buybtn.SetActive(false);
                status.text = "Available";
                selectbtn.SetActive(true);
            }
            else
            {
                if (GameController._totalkeys >= costs[_vno - 1])
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                    status.text = "Ready to Buy";
                }
                else
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                    status.text = "Not Enough Money";
                }
            }
        }

        if (_vno == 4)
        {
            if (c4purchased == 1)
            {
                buybtn.SetActive(false);
                status.text = "Available";
                selectbtn.SetActive(true);
            }
            else
            {
                if (GameController._totalkeys >= costs[_vno - 1])
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                    status.text = "Ready to Buy";
                }
                else
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                    status.text = "Not Enough Money";
                }
            }
        }

        if (_vno == 5)
        {
            if (c5purchased == 1)
            {
                buybtn.SetActive(false);
                status.text = "Available";
                selectbtn.SetActive(true);
            }
            else
            {
                if (GameController._totalkeys >= costs[_vno - 1])
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                     status.text = "Ready to Buy";
                }
                else
                {
                    buybtn.SetActive(true);
                    selectbtn.SetActive(false);
                    status.text = "Not Enough Money";
                }
            }
        }

    }

    /// <summary>
    /// A purchase goes through only for an unowned cart 2 to 5 that the player can afford. The flag
    /// is saved first and then the price is deducted, so buying cart 2 (price 50) with 120 keys
    /// leaves 70. The status text checked below still comes from the last CheckPurchases call, so
    /// pressing Buy while short of keys opens the store instead.
    /// </summary>
    public void OnBuyClick()
    {
        if (no == 2 && c2purchased == 0 && GameController._totalkeys>= costs[no - 1])
        {
            SaveVehicle(2);
            GameController._totalkeys -= costs[no - 1];
        }

        if (no == 3 && c3purchased == 0  && GameController._totalkeys>= costs[no - 1])
        {
            SaveVehicle(3);
            GameController._totalkeys -= costs[no - 1];
        }

        if (no == 4 && c4purchased == 0 && GameController._totalkeys>= costs[no - 1])
        {
            SaveVehicle(4);
            GameController._totalkeys -= costs[no - 1];
        }

        if (no == 5 && c5purchased == 0 && GameController._totalkeys>= costs[no - 1])
        {
            SaveVehicle(5);
            GameController._totalkeys -= costs[no - 1];
        }

        if (status.text == "Not Enough Money")
        {
            ShowStore();
        }

        // The balance is saved and the label and buttons refreshed on every press, even when
        // nothing was bought.
        GameController.SaveCoins();
        coins.text = GameController._totalkeys.ToString();

        CheckPurchases(no);
    }

    /// <summary>
    /// Writes 1 to the matching RailCart key and sets the in-memory flag, so the change shows
    /// without reading PlayerPrefs again. Numbers outside 2 to 5 change nothing.
    /// </summary>
    void SaveVehicle(int no)
    {

        if (no == 2)
        {
            PlayerPrefs.SetInt("RailCart2", 1);
            c2purchased = 1;
        }

        if (no == 3)
        {
            PlayerPrefs.SetInt("RailCart3", 1);
            c3purchased = 1;
        }

        if (no == 4)
        {
            PlayerPrefs.SetInt("RailCart4", 1);
            c4purchased = 1;
        }

        if (no == 5)
        {
            PlayerPrefs.SetInt("RailCart5", 1);
            c5purchased = 1;
        }



    }



    public void ShowStore()
    {
        store.SetActive(true);
    }

    public void StoreClose()
    {
        store.SetActive(false);
    }

    public void HomeClick()
    {
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Spins each active cart model 0.5 degrees about the Y axis every frame.
    /// </summary>
    void Update()
    {
        if (cart1.activeInHierarchy)
        {
            cart1.transform.Rotate(0,0.5f,0);
        }

        if (cart2.activeInHierarchy)
        {
            cart2.transform.Rotate(0,0.5f,0);
        }

        if (cart3.activeInHierarchy)
        {
            cart3.transform.Rotate(0,0.5f,0);
        }

        if (cart4.activeInHierarchy)
        {
            cart4.transform.Rotate(0,0.5f,0);
        }
    }

    /// <summary>
    /// Stops the background music and shows the overlay just before OnSelectClick loads the game
    /// scene.
    /// </summary>
    void Loading()
    {
        RAudPlayer.obj.StopBgM();
        loading.SetActive(true);
    }


    // Power ups and menu new.....

    public void MagneticIncClick()
    {
        // Each click lights strip[level] and then raises the level, showing a price of 5 keys per
        // level. For example, at level 2 a click lights strip 2, sets level 3 and shows 15. At
        // level 4 the next click wraps to 0 and dims all four strips; testing first keeps the
        // strip index below 4.
        if (_mag>= 4)
        {
            _mag = 0;
            magnetcost.text = (_mag * 5).ToString();

           for (int a = 0; a < 4; a ++)
            {
                magnetstrips[a].sprite = power_dis;
            }
            
        }
        else
        {
            magnetstrips[_mag].sprite = power_en;
            _mag++;

            magnetcost.text = (_mag * 5).ToString();
        }
    }   

    /// <summary>
    /// Charges the shown price and sets the magnet duration: level 3 costs 15 keys and gives 20 s.
    /// With too few keys the store opens and the timer keeps its previous value.
    /// </summary>
    public void BuyMagnet()
    {
       // At level 0 the price is 0, so this branch is taken and deducts nothing. The balance is
       // saved right after the deduction, and the next magnet lasts 5 s × (level + 1).
       if(GameController._totalkeys >= (_mag*5))
       {
           GameController._totalkeys -= (_mag*5);
           GameController.SaveCoins();
           _magnetictimer = 5 * (_mag + 1);
       }
       else
       {
           ShowStore();
       }

       coins.text = GameController._totalkeys.ToString();
    }

    /// <summary>
    /// Runs the same 0 to 4 cycle as MagneticIncClick, for the shield level, its strips and its
    /// price label.
    /// </summary>
    public void ShieldIncClick()
    {
        if (_shield>= 4)
        {
            _shield = 0;
            shieldcost.text = (_shield * 5).ToString();

           for (int a = 0; a < 4; a ++)
            {
                shieldstrips[a].sprite = power_dis;
            }

        }
        else
        {
            shieldstrips[_shield].sprite = power_en;
            _shield++;

            shieldcost.text = (_shield * 5).ToString();
        }
    }

    /// <summary>
    /// Works like BuyMagnet but sets _shieldtimer: level 4 costs 20 keys and gives 25 s.
    /// </summary>
    public void BuyShield()
    {
       if(GameController._totalkeys >= (_shield*5))
       {
           GameController._totalkeys -= (_shield*5);
           GameController.SaveCoins();
           _shieldtimer = 5 * (_shield + 1);
       }
       else
       {
           ShowStore();
       }

       coins.text = GameController._totalkeys.ToString();
    }

    /// <summary>
    /// Runs the same cycle for the spring level.
    /// </summary>
    public void SpringIncClick()
    {
        if (_spr >= 4)
        {
            _spr = 0;
            springcost.text = (_spr * 5).ToString();

            for (int a = 0; a < 4; a++)
            {
                springstrips[a].sprite = power_dis;
            }

        }
        else
        {
            springstrips[_spr].sprite = power_en;
            _spr++;

            springcost.text = (_spr * 5).ToString();
        }
    }

    /// <summary>
    /// Works like BuyMagnet but sets _springtimer: level 1 costs 5 keys and gives 10 s.
    /// </summary>
    public void BuySpring()
    {
       if(GameController._totalkeys >= (_spr*5))
       {
           GameController._totalkeys -=(_spr*5);
           GameController.SaveCoins();
           _springtimer = 5 * (_spr + 1);
       }
       else
       {
           ShowStore();
       }

       coins.text = GameController._totalkeys.ToString();
    }

    /// <summary>
    /// Runs the same cycle for the doubler level.
    /// </summary>
    public void DoubleIncClick()
    {
        if (_doubler >= 4)
        {
            _doubler = 0;
            doublercost.text = (_doubler * 5).ToString();

            for (int a = 0; a < 4; a++)
            {
                doublerstrips[a].sprite = power_dis;
            }

        }
        else
        {
            doublerstrips[_doubler].sprite = power_en;
            _doubler++;

            doublercost.text = (_doubler * 5).ToString();
        }
    }

    /// <summary>
    /// Works like BuyMagnet but sets _doubletimer.
    /// </summary>
    public void BuyDoubler()
    {
       if(GameController._totalkeys >= (_doubler*5))
       {
           GameController._totalkeys -= (_doubler*5);
           GameController.SaveCoins();
           _doubletimer = 5 * (_doubler + 1);
       }
       else
       {
           ShowStore();
       }

       coins.text = GameController._totalkeys.ToString();
    }

    /// <summary>
    /// Switches to the booster tab. It swaps both tab sprites, hides every cart model so Update
    /// stops spinning them, and shows the play button.
    /// </summary>
    public void OnBoostersClick()
    {
        boostbtn.GetComponent<Image>().sprite= boostdis;
        trollybtn.GetComponent<Image>().sprite = trollen;
        
        booster_box.SetActive(true);
        upgrade_box.SetActive( false);

        HideCarts();

        playbtn.SetActive(true);

    }

    /// <summary>
    /// Returns to the cart tab and hides the play button. ShowCart shows the cart for the current
    /// index no.
    /// </summary>
    public void OnUpgradeBoxClick()
    {
        playbtn.SetActive(false);

        boostbtn.GetComponent<Image>().sprite= boosten;
        trollybtn.GetComponent<Image>().sprite = trolldis;
        
        booster_box.SetActive(false);
        upgrade_box.SetActive(true);

        ShowCart(1);
    }







}
