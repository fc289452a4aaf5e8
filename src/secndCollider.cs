using UnityEngine;

public class secndCollider : MonoBehaviour
{
    public GameObject Collider1;

    // Use this for initialization
    void Start()
    {
        // Stays off until an object tagged Truck enters this trigger; nothing here turns it off
        // again.
        Collider1.GetComponent<BoxCollider>().enabled = false;

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Truck")
        {
            Collider1.GetComponent<BoxCollider>().enabled = true;
        }

    }
}
