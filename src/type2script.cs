/*
 * Flips this object vertically by tweening its y scale between 0 and 1 over 0.5 seconds, with each
 * half scheduling the other after 0.6 seconds.
 */
using UnityEngine;

public class type2script : MonoBehaviour {

	float flipSpeed;
	// Use this for initialization
	void Start () {
		flipSpeed=0.6f;
		scaleOut();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void scaleIn()
	{
		Invoke("scaleOut",flipSpeed);
		iTween.ScaleTo(transform.gameObject,iTween.Hash("y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	public void scaleOut()
	{
		Invoke ("scaleIn",flipSpeed);
		iTween.ScaleTo(transform.gameObject,iTween.Hash("y",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
}
