using UnityEngine;

public class MatchIpadUI : MonoBehaviour
{
    public Vector3 TargetScale;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Runs on every enable. It only scales up on iPad and never restores the scale otherwise.
    /// </summary>
    private void OnEnable()
    {
        if (GUtil.IsIpad())
            transform.localScale = TargetScale;
    }
}
