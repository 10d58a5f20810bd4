/*
 * Holds the runner's shared scroll direction and speed. It removes a given car or chunk by logging
 * the name and destroying the whole object, and get points at the instance that woke last.
 */
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	[AddComponentMenu("VacuumShaders/Curved World/Example/Runner/Scene Manager")]
	public class Runner_SceneManager : MonoBehaviour
	{
		// The world scrolls toward the camera.
		static public Vector3 moveVector = new Vector3(0, 0, -1);
		static public Runner_SceneManager get;

		public float speed = 10;

		void Awake()
		{
			get = this;
		}

		public void DestroyCar(Runner_Car car)
		{
			print("Removed " + car.name);
			Destroy(car.gameObject);
		}

		public void DestroyChunk(Runner_Chunk chunk)
		{
			print("Removed " + chunk.name);
			Destroy(chunk.gameObject);
		}
	}
}
