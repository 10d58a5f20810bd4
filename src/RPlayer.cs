using UnityEngine;

/// <summary>
/// The cart's mover. While the game is not paused it rides forward (+z) by speed × vspeed a second
/// and adds vspeed a second to LoopControl.distanceTravelled. While springjump holds it rides
/// raised, so obstacles pass under it.
/// </summary>
public class RPlayer : MonoBehaviour {

	public static RPlayer obj;
	public static float vspeed = 0;
	public static bool springjump = false;
	public static int VehicleUp = 0;

	public GameObject Rail;
	public float speed = 60;
	public float jumpheight = 5;
	float groundy;

	void Awake () {
		obj = this;
		groundy = transform.position.y;
	}

	void Update () {
		if (GameController.GamePaused)
			return;

		VehicleUp = springjump ? 1 : 0;
		Vector3 pos = transform.position;
		pos.y = groundy + VehicleUp * jumpheight;
		pos.z += speed * vspeed * Time.deltaTime;
		transform.position = pos;
		LoopControl.distanceTravelled += vspeed * Time.deltaTime;
	}
}
