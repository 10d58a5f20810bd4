/*
 * Spawns a car at a random x within ±3.5 and a z of 140 to 240 with a speed factor of 2 to 6. Each
 * physics step moves it by the scene's move vector times the scene speed and that factor.
 */
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	[AddComponentMenu("VacuumShaders/Curved World/Example/Runner/Car")]
	public class Runner_Car : MonoBehaviour
	{
		Rigidbody rigidBody;

		public float speed = 1;
		void Start ()
        {
            rigidBody = GetComponent<Rigidbody>();

            transform.position = new Vector3(Random.Range(-3.5f,3.5f), 1f,Random.Range(140,240));
            speed = Random.Range(2f, 6f);
		}

        void FixedUpdate()
        {
            rigidBody.MovePosition( transform.position + Runner_SceneManager.moveVector * Runner_SceneManager.get.speed *Time.deltaTime * speed);

            // A car below y −10 is handed to the manager.
            if(transform.position.y < -10)
            {
                Runner_SceneManager.get.DestroyCar(this);
            }
        }
	}
}
