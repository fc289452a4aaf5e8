/*
 * Moves this object onto the target's position each frame, after all Update calls.
 */
using UnityEngine;

public class TargetMinimap : MonoBehaviour
{
    public Transform Target;

    void LateUpdate()
    {
        this.transform.position = Target.position;
    }
}
