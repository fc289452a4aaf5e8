using UnityEngine;

public class TargetMinimap : MonoBehaviour
{
    public Transform Target;

    void LateUpdate()
    {
        this.transform.position = new Vector3(Target.position.x, Target.position.y, Target.position.z);
    }
}
