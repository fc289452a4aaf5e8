/*
 * Picks the road texture once at scene start from the saved "Level" value. Level 1 gets REdBlack
 * and level 2 gets Black. Any other level keeps the material's existing texture.
 */
using UnityEngine;

public class RoadTextures : MonoBehaviour
{
    public Texture REdBlack;
    public Texture Black;
    void Start()
    {
        if(PlayerPrefs.GetInt("Level") == 1)
        {
            gameObject.GetComponent<Renderer>().material.mainTexture = REdBlack;
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            gameObject.GetComponent<Renderer>().material.mainTexture = Black;
        }
    }
    void Update()
    {

    }
}
