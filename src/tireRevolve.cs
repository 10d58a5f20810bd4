/*
 * Rotates the object by (_x, _y, _z) degrees every frame for two seconds after Start; AnimReverse
 * restarts the spin with the z direction flipped.
 */
using UnityEngine;

public class tireRevolve : MonoBehaviour
{
    public float _x, _y, _z;
    public static tireRevolve mee;
    bool stopAnim=false;
    // Use this for initialization
    void Start()
    {
        mee = this;
        Invoke("StopAnim", 2);
    }

    void StopAnim()
    {
        stopAnim = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (stopAnim) return;
        transform.Rotate(new Vector3(_x, _y, _z));
    }

    void AnimReverse()
    {
        stopAnim = false;
        _z = -_z;
    }
}
