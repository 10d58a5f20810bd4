/*
 * Swaps this object's sprite every 1.2 seconds through indices 1, 2, 3, 0 and repeating, and loops
 * an arrow tween toward x = 0.9.
 */
using UnityEngine;

public class type1Script : MonoBehaviour {

	public GameObject arrowImg;
	public Sprite[] type1SpirteList;
	int textureCount;

	// Use this for initialization
	void Start () {
		arrowMoveMent();
		textureCount=1;
		Invoke("changeTexture",1.2f);

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void changeTexture ()
	{
		// Needs at least four sprites in type1SpirteList.
		transform.gameObject.GetComponent<SpriteRenderer>().sprite=type1SpirteList[textureCount];
		if(textureCount < 3){
			textureCount++;
		}
		else{
			textureCount=0;
		}
		Invoke("changeTexture",1.2f);
	}
	
	public void arrowMoveMent()
	{
		iTween.MoveTo(arrowImg,iTween.Hash("x",0.9f,"time",0.6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}

	public void arrowInitialPos()
	{
		// Snaps the arrow back to x = 1.08 before restarting its loop.
		arrowImg.transform.position=new Vector3(1.08f,arrowImg.transform.position.y,arrowImg.transform.position.z);
		arrowMoveMent();
	}

}
