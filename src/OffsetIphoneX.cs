using UnityEngine;

public class OffsetIphoneX : MonoBehaviour
{

    RectTransform trans;

    void Awake()
    {
        // The top edge moves down only on devices GUtil reports as notched; other screens keep the
        // layout.
        if (GUtil.IsIphoneX())
        {
            trans = GetComponent<RectTransform>();
            Vector2 offset = trans.offsetMax;

            // Lowers the top inset by 86 units, for example an offsetMax.y of 0 becomes -86.
            offset.y -= 86;

            trans.offsetMax = offset;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
