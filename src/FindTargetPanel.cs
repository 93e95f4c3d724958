/*
 * At Start, finds the child named TargetPanel plus id under ConversationMask and sets that
 * TargetPanel's target to this RectTransform.
 */
using UnityEngine;

public class FindTargetPanel : MonoBehaviour
{
    public int id = 9;

    void Awake()
    {

    }
    void Start()
    {
        GUtil.FindGameObjectInChildren("TargetPanel" + id, ConversationMask.me.gameObject.transform).GetComponent<TargetPanel>().target = GetComponent<RectTransform>();
    }

    void Update()
    {

    }
}
