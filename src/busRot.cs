/*
 * Spins this object about its vertical axis at 50 degrees per second, in the negative direction.
 */
using UnityEngine;

public class busRot : MonoBehaviour
{
    float speed = 50f;
    void Update()
    {
        transform.Rotate(speed * Vector3.up * -1 * Time.deltaTime);
    }
}
