using UnityEngine;

public class LevelsTexture : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // A missing Level key reads as 0, so this branch needs a saved value of 1.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
