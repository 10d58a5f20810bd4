/*
 * Each frame moves the chunk by the manager's move vector times its speed; below z −100 the
 * manager is asked to remove it.
 */
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	[AddComponentMenu("VacuumShaders/Curved World/Example/Runner/Move Element")]
    public class Runner_Chunk : MonoBehaviour
    {

        void Update()
        {
            transform.Translate(Runner_SceneManager.moveVector * Runner_SceneManager.get.speed * Time.deltaTime);
        }

        void FixedUpdate()
        {
            if (transform.position.z < -100)
            {
                Runner_SceneManager.get.DestroyChunk(this);
            }
        }
	}
}
