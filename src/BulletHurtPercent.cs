using UnityEngine;

/// <summary>
/// Damage multiplier for a bullet; 1 keeps full damage.
/// </summary>
public class BulletHurtPercent : MonoBehaviour
{
    public float percent = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
