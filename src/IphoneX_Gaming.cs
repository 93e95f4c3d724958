/*
 * On iPhone X devices, lowers this RectTransform's top edge by 150 units in Awake by shifting
 * offsetMax down. Other devices are left unchanged.
 */
using UnityEngine;

public class IphoneX_Gaming : MonoBehaviour
{
    private RectTransform rect;
	void Awake ()
    {
        rect = GetComponent<RectTransform>();
        if(GUtil.IsIphoneX())
        {
            Vector2 v2= GetComponent<RectTransform>().offsetMax;
            GetComponent<RectTransform>().offsetMax = v2 + new Vector2(0, -150);
        }
	}

	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
