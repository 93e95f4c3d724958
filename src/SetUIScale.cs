/*
 * Each time the object is enabled, sets its X scale to 1 when Datapool.me.Language is 2 and to
 * TargetScalX otherwise; Y and Z stay at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUIScale : MonoBehaviour
{
    public float TargetScalX = 1f;

    void OnEnable()
    {
        if (Datapool.me.Language == 2)
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            this.transform.localScale = new Vector3(TargetScalX, 1, 1);
        }
       
    }

    void Start()
    {

    }
}
