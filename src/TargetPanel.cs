/*
 * Keeps this object's world position on its target RectTransform. It snaps once on enable, then
 * follows every frame while both are active in the hierarchy; with no target it stays where it was
 * placed.
 */
using UnityEngine;

public class TargetPanel : MonoBehaviour
{
    public RectTransform target;

    private void OnEnable()
    {
        if (target != null)
            this.transform.position = target.transform.position;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            if (target.gameObject.activeInHierarchy == true && this.gameObject.activeInHierarchy == true)
                this.transform.position = target.transform.position;
        }

    }
}
