using UnityEngine;

public class FirstColi : MonoBehaviour
{
    public GameObject Collider1;
    public GameObject LevelComplete;

    // Start is called before the first frame update
    private void Start()
    {
        Collider1.GetComponent<BoxCollider>().enabled = false;
        LevelComplete.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Only an object tagged Truck arms Collider1, whose box collider stays off from Start until
    /// the truck passes here.
    /// </summary>
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Truck")
        {
            Collider1.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
