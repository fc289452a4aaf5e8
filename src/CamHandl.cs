using UnityEngine;

/// <summary>
/// Each Click advances a three-step cycle: the second tap shows the cockpit image, the third hides
/// it and restarts the count.
/// </summary>
public class CamHandl : MonoBehaviour
{
    private int Counter;
    public GameObject CockPitImage;

    // Start is called before the first frame update
    private void Start()
    {
        CockPitImage.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void Click()
    {
        Counter++;
        if (Counter == 2)
        {
            CockPitImage.SetActive(true);
        }

        if (Counter == 3)
        {
            Counter = 0;
            CockPitImage.SetActive(false);
        }
    }
}
