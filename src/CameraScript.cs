using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject target;
    private Vector3 Point;
    /// <summary>
    /// Static, so any script can stop the orbit by clearing it; Start sets it back to true.
    /// </summary>
    public static bool Came;

    // Start is called before the first frame update
    private void Start()
    {
        Came = true;
        // The orbit centre is captured once, so later movement of the target is not followed.
        Point = target.transform.position;
        transform.LookAt(Point);
    }

    // Update is called once per frame
    private void Update()
    {
        if (Came)
        {
            transform.RotateAround(Point, new Vector3(0.0f, 1.0f, 0.0f), 20 * Time.deltaTime);
        }
    }
}
