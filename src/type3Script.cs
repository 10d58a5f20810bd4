/*
 * Pulses MGIcon between scale 0.7 and 1 every 0.5 seconds. Two sparks run around a loop of four
 * timed tweens, moveTo1 to moveTo4, and each step schedules the next with Invoke for the length of
 * its own tween.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {
    
	public GameObject type3Spark1;
	public GameObject type3Spark2;
    public GameObject MGIcon;
	float sparkMoveSpeed;
	
	float posX;
	float posY;

	// Use this for initialization
	void Start () {
	
		posX=transform.position.x;
		// Anchor for the spark path, 0.9 below this object, so the y targets posY+0.48 and
		// posY+1.25 sit 0.42 below and 0.35 above it.
		posY=transform.position.y-0.9f;
		print ("pos::"+posX+"::"+posY);
		scaleOut();
		// Must be set before moveTo1, which reads it for its tween time and its Invoke delay.
		sparkMoveSpeed=1;
		moveTo1();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void scaleIn()
	{
		Invoke("scaleOut",0.5f);
        iTween.ScaleTo(MGIcon,iTween.Hash("x",1,"y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	public void scaleOut()
	{
		Invoke("scaleIn",0.5f);
        iTween.ScaleTo(MGIcon,iTween.Hash("x",0.7f,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	public void moveTo1()
	{
		// Each full lap takes 3 seconds at speed 1: two 1-second horizontal moves and two
		// 0.5-second vertical ones.
		Invoke("moveTo2",sparkMoveSpeed);
		iTween.MoveTo(type3Spark1,iTween.Hash("x",posX-1.18f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2,iTween.Hash("x",posX+1.13f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	}
	public void moveTo2()
	{
		Invoke("moveTo3",sparkMoveSpeed/2);
		iTween.MoveTo(type3Spark1,iTween.Hash("y",posY+0.48f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2,iTween.Hash("y",posY+0.48f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	}
	public void moveTo3()
	{
		Invoke("moveTo4",sparkMoveSpeed);
		iTween.MoveTo(type3Spark1,iTween.Hash("x",posX+1.13f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2,iTween.Hash("x",posX-1.18f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	}
	public void moveTo4()
	{
		Invoke("moveTo1",sparkMoveSpeed/2);
		iTween.MoveTo(type3Spark1,iTween.Hash("y",posY+1.25f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2,iTween.Hash("y",posY+1.25f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	}
}
