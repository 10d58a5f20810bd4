/*
 * Collects a coin either when it touches the object named InRail or, while the shared magnet flag
 * is on, by flying toward the player once within 20 units. Each coin is counted once, and the
 * count is doubled when Upgrade.power2on is set.
 */
using UnityEngine;

public class CoinCollector : MonoBehaviour {
	public static bool _magnetic=false;

		Vector3 pos;
	
	Vector3 stpt;
		Vector3 globalpos;
	Vector3 lscale;
	bool hitted;
	bool moved;
	// Use this for initialization
	void Start () {
	
	}	
void Awake()
	{
		globalpos=transform.position;
		pos=transform.localPosition;
		stpt=transform.localPosition;
	}

	void OnTriggerEnter(Collider col)
	{
				if(col.gameObject.name=="InRail" && !hitted)
		{
				transform.localScale=new Vector3(0.4f,0.4f,0.4f);
				// Shrinks the coin and sends it 20 units up and forward in local space over 2
				// seconds, naming ResetCoin as the completion callback, which restores position,
				// scale and flags.
				iTween.MoveTo(gameObject,iTween.Hash("z",pos.z+20,"y",pos.y+20,"time",2,"islocal",true,"OnComplete","ResetCoin"));
					
				UpgradeController.obj.ShowCEff();

				// A coin the magnet pulled was counted in Update.
				if(!moved){
					if(Upgrade.power2on){
						GameController._coinscollected+=2;
					}
					else{
						GameController._coinscollected++;
						}
				}


							// Blocks a second count from this trigger until ResetCoin clears the
							// flag.
							hitted=true;

				RAudPlayer.obj.PlaySource5Clip(0,0);
		}		
	}
		public void ResetCoin()
		{
		// Restores the local position captured in Awake, on the piece wherever it now is.
		transform.localPosition=pos;	
		gameObject.SetActive(true);

				transform.localScale=new Vector3(1,1,1);
				hitted=false;
				moved=false;
		}
		void Update()
		{
		if (_magnetic && !moved &&Vector3.Distance (RPlayer.obj.transform.position, transform.position) <20){
			iTween.MoveTo(gameObject,iTween.Hash("position",RPlayer.obj.transform.position,"time",1));
			moved=true;
				RAudPlayer.obj.PlaySource5Clip(0,0);
						if(Upgrade.power2on){
							GameController._coinscollected+=2;
						}
						else{
							GameController._coinscollected++;
						}

					
				}
	}

}
