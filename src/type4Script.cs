/*
 * Swaps this object's sprite every 0.5 seconds through indices 1 to 4, then 0, and repeats, so
 * type4SpirteList needs at least five sprites.
 */
using UnityEngine;

public class type4Script : MonoBehaviour {
	
	public Sprite[] type4SpirteList;
	int textureCount;
	void Start () {

		textureCount=1;
		Invoke("changeTexture",0.5f);
	}
	
	public void changeTexture ()
	{
		transform.gameObject.GetComponent<SpriteRenderer>().sprite=type4SpirteList[textureCount];
		if(textureCount < 4){
			textureCount++;
		}
		else{
			textureCount=0;
		}
		Invoke("changeTexture",0.5f);
	}
	// Update is called once per frame
	void Update () {

	}
}
