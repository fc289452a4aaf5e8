/*
 * Cycles a control-mode button through three sprites on each press: Tilt, then Arrows, then
 * Steering.
 */
using UnityEngine;
using UnityEngine.UI;

public class playui : MonoBehaviour
{

    int steeringtiltarrow;
    public Button ChangeControlButton;

    public Sprite Steering, Tilt, Arrows;

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeControl()
    {
        // The counter starts at 0, the Steering state, so the first press shows Tilt. At 3 it
        // resets to 0, so it never goes higher.
        steeringtiltarrow++;
        if (steeringtiltarrow == 1)
        {
            ChangeControlButton.image.sprite = Tilt;
        }
        else if (steeringtiltarrow == 2)
        {
            ChangeControlButton.image.sprite = Arrows;
        }
        else if (steeringtiltarrow == 3)
        {
            steeringtiltarrow = 0;
            ChangeControlButton.image.sprite = Steering;
        }
    }
}
