/*
 * Keeps the camera at its starting offset from Target, easing toward that spot every frame and
 * holding its height while RPlayer.VehicleUp is 1. CrashShake pauses the following and runs a
 * coroutine that sways the camera sideways around its x position with a shrinking amplitude.
 */
using UnityEngine;
using System.Collections;

public class CamFollow : MonoBehaviour {
	public Transform Target ;
	Vector3 offset ;
	Vector3 finalpos ;
	public static CamFollow obj;
	bool _onShake=false;
	float yy,xpos=0;
	float xplus,xminus;
	float counter;
	void Start () {
		obj=this;
		offset = Target.position - transform.position;
	}
	
	void Update () {
		if(_onShake==false)
		{
			
			finalpos = Target.position - offset;
			
			if(RPlayer.VehicleUp==1)
			{
				finalpos.y = transform.position.y;
				
			}
			
			// A Lerp factor of 10 * deltaTime closes about a sixth of the remaining gap per frame
			// at 60 fps.
			transform.position = Vector3.Lerp (transform.position, finalpos, 10 * Time.deltaTime);
		
		}
	}
	
	public  void CrashShake()
	{
		xpos=transform.position.x;
		xplus=xpos+2;
		xminus=xpos-2;
		counter=0;
		_onShake=true;
		StartCoroutine ("Shake");
	}
	
	IEnumerator Shake()
	{
		while (counter<50) {
			Vector3 pos=transform.position;
			// The amplitude starts at 2 and drops by 0.05 each step, reaching about 0 after 40 of
			// the roughly 500 steps; counter serves as the sine argument.
			pos.x=xpos+Mathf.Sin(counter)*(xplus-xpos);
			transform.position=pos;
			counter+=0.1f;
			if(xplus>xpos)
				xplus-=0.05f;
			print ("running:"+counter);
			yield return new WaitForSeconds(0.001f);			
		}
		_onShake=false;
	}
}
