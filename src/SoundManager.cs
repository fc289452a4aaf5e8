/*
 * Applies the saved sound setting on wake, storing 1 (on) when the key is missing. It keeps a
 * single instance across scene loads and destroys any later copy, though each copy still reapplies
 * the setting before the check.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static SoundManager SoundInstance = null;

    // Use this for initialization
    void Awake()
    {
        if (!PlayerPrefs.HasKey("SoundOnOrOff"))
        {
            PlayerPrefs.SetInt("SoundOnOrOff", 1);
        }

        if (PlayerPrefs.GetInt("SoundOnOrOff") == 1)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;

        }


        if (SoundInstance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            SoundInstance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

}
