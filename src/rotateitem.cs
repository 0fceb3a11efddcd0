/*
 * Spins the object about its Y axis at 25 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class rotateitem : MonoBehaviour {



    void Update()
    {
       transform.Rotate(new Vector3(0, Time.deltaTime * 25, 0));
    }
}
