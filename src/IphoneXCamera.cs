/*
 * On iPhone X devices, sets this camera's orthographic size to 11.7 in Awake.
 */
using UnityEngine;

public class IphoneXCamera : MonoBehaviour
{
    void Awake()
    {
        if(GUtil.IsIphoneX())
        {
            GetComponent<Camera>().orthographicSize = 11.7f;
        }
    }

	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
