using UnityEngine;

/// <summary>
/// A track piece: its boosters in the order MagneticBooster, ShieldBooster, SpringJump, 2x, and
/// its coins.
/// </summary>
public class PieceController : MonoBehaviour {

	public int pieceIndex;
	public GameObject[] boosters = new GameObject[4];
	public CoinCollector[] coins;

	/// <summary>
	/// 0 hides every booster; 1 to 4 shows that one only.
	/// </summary>
	public void ShowBooster (int no) {
		for (int a = 0; a < boosters.Length; a++)
			boosters[a].SetActive(a == no - 1);
	}

	/// <summary>
	/// Puts each coin back and hides the boosters, for a pooled piece that is used again.
	/// </summary>
	public void ResetAll () {
		foreach (CoinCollector c in coins)
			c.ResetCoin();
		ShowBooster(0);
	}
}
