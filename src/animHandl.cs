/*
 * Relays UI pointer events to an Animator. Each public handler only raises a flag, and the next
 * Update turns it into an Animator bool and clears the flag. If a press and a release arrive in
 * the same frame, the release is applied second and wins.
 */
using UnityEngine;

public class animHandl : MonoBehaviour
{
    public Animator Anim;
    bool PointerD, PointerU, LPointerD, LPointerU;
    void Start()
    {

    }

    void Update()
    {
        if (PointerD)
        {
            Anim.SetBool("IsClick", true);
            PointerD = false;
        }
        if (PointerU)
        {
            Anim.SetBool("IsClick", false);
            PointerU = false;
        }
        if(LPointerD)
        {
            Anim.SetBool("RightClick",true);
            LPointerD = false;
        }
        if (LPointerU)
        {
            Anim.SetBool("RightClick", false);
            LPointerU = false;
        }
    }
    public void PointerDown()
    {
        PointerD = true;
    }
    public void PointerUp()
    {
        PointerU = true;
    }
    public void LPointerDown()
    {
        LPointerD = true;
    }
    public void LPointerUp()
    {
        LPointerU = true;
    }
    /// <summary>
    /// This raises the same flag as PointerUp, so it clears IsClick and leaves RightClick
    /// untouched.
    /// </summary>
    public void Rightclick()
    {
        PointerU = true;
    }
}
