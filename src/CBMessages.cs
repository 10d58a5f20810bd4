using UnityEngine;

/// <summary>
/// Both members are empty, so calling showInterstitial has no effect.
/// </summary>
public class CBMessages : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public void showInterstitial()
	{
	}  
}
