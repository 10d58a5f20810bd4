using UnityEngine;

/// <summary>
/// Turns its wheel each frame until the cart crashes.
/// </summary>
public class wheelRotator : MonoBehaviour {

	public static bool _crashed = false;
	public float speed = 360;

	void Update () {
		if (!_crashed)
			transform.Rotate(speed * Time.deltaTime, 0, 0);
	}
}
