/*
 * Switches the character's power-up visuals and a brief coin effect on and off. Other code reaches
 * it through the static obj, which Start assigns. It also holds the static currentCart that the
 * cart menu writes before loading the game scene.
 */
using UnityEngine;
public class UpgradeController : MonoBehaviour {

    public static UpgradeController obj;

    public static int currentCart = 1;

    public GameObject Shield;
    public GameObject magnet;
    public GameObject spring;
    public GameObject shield;
    public GameObject power2;
    public GameObject coineff;

    /// <summary>
    /// Shows the coin effect and schedules ShowOff by name 0.05 s later, so each call gives a short
    /// flash.
    /// </summary>
    public void ShowCEff()
    {
        coineff.SetActive(true);
        Invoke("ShowOff", 0.05f);

    }

    void ShowOff()
    {
        coineff.SetActive(false);
    }

    /// <summary>
    /// Shield (capital S) is a separate object from shield. Showing it clears GameCheck._wantcheck,
    /// and HideShield sets it back.
    /// </summary>
    public void ShowShield()
    {
        Shield.SetActive(true);
        GameCheck._wantcheck = false;
    }

    public void HideShield()
    {
        Shield.SetActive(false);
         GameCheck._wantcheck = true ;
    }

    public void ShowCharMagnet()
    {
        magnet.SetActive(true);
    }

    public void HideCharMagnet()
    {
        magnet.SetActive(false);
    }

    public void ShowCharSpring()
    {
        spring.SetActive(true);
    }

    public void HideCharSpring()
    {
        spring.SetActive(false);
    }

    public void ShowChar2x()
    {
        power2.SetActive(true);
    }

    public void HideChar2x()
    {
        power2.SetActive(false);
    }

    public void ShowCharShield()
    {
        shield.SetActive(true);
    }

    public void HideCharShield()
    {
        shield.SetActive(false);
    }

    void Start()
    {
        obj = this;
        HideCharSpring();
        HideCharMagnet();
        HideCharShield();
        HideChar2x();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
