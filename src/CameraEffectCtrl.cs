using UnityEngine;

/// <summary>
/// Screen effects of a camera. The game only keeps a reference to the one on each camera
/// (Startup.MainCameraEffect and Startup.UICameraEffect) and drives no effect through it.
/// </summary>
public class CameraEffectCtrl : MonoBehaviour
{
}
