/*
 * On iPhone X devices, limits this camera's viewport to the bottom 96.5% of the screen height.
 */
using UnityEngine;

public class IphoneXUICamera : MonoBehaviour
{
    void Awake()
    {
        if (GUtil.IsIphoneX())
        {
            GetComponent<Camera>().rect = new Rect(0, 0, 1, 0.965f);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
