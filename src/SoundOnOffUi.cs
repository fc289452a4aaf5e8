/*
 * Drives a sound toggle button. On wake it applies the saved "SoundOnOrOff" value to the audio
 * listener and shows the matching sprite. Each press flips the pause state, saves the new value
 * and swaps the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOffUi : MonoBehaviour
{

    public Sprite SoundOnSprite, SoundOffSprite;
    public GameObject SoundButton;

    void Awake()
    {

        // A missing key reads as 0, so audio starts paused here unless SoundManager has already
        // stored its default of 1.
        if (PlayerPrefs.GetInt("SoundOnOrOff") == 1)
        {
            AudioListener.pause = false;
            SoundButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
            AudioListener.pause = true;
            SoundButton.GetComponent<Image>().sprite = SoundOffSprite;

        }
    }

    /// <summary>
    /// The current pause state decides the direction, so the saved value and the sprite always
    /// follow the listener.
    /// </summary>
    public void SoundOnOffSprite()
    {
        if (AudioListener.pause)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("SoundOnOrOff", 1);
            SoundButton.GetComponent<Image>().sprite = SoundOnSprite;
        }
        else
        {
            PlayerPrefs.SetInt("SoundOnOrOff", 0);
            AudioListener.pause = true;
            SoundButton.GetComponent<Image>().sprite = SoundOffSprite;
        }

    }

}
