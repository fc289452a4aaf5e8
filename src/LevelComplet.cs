using UnityEngine;

public class LevelComplet : MonoBehaviour
{
    private int Count;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Count rises on each truck entry but nothing here reads it.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Truck")
        {
            Count++;
        }
    }
}
