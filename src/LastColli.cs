/*
 * Counts trigger entries by objects tagged Truck and, each frame, shows the level-complete object
 * once the count is exactly two.
 */
using UnityEngine;

public class LastColli : MonoBehaviour
{
    private int Count;
    public GameObject LEvelComplet;
    public GameObject SencndColi;

    // Start is called before the first frame update
    private void Start()
    {
        Count = 0;
        print(Count);
        LEvelComplet.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        if (Count == 2)
        {
            LEvelComplet.SetActive(true);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Truck")
        {
            Count++;
            print(Count);
            print("tytytytyty");
            // Each entry disables this trigger and the other box collider, so a further entry
            // counts only after this collider is re-enabled.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            SencndColi.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
