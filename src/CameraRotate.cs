using UnityEngine;

public class CameraRotate : MonoBehaviour
{
    private float rotateSpeed = 30.0f;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Rotating about its own position spins the camera in place, 30 degrees per second
        // clockwise from above.
        transform.RotateAround(transform.position, -Vector3.up, Time.deltaTime * rotateSpeed);
    }
}
