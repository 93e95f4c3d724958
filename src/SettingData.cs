/*
 * MonoBehaviour whose only member is a static SettingData field named me.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingData : MonoBehaviour {
    public static SettingData me;
}
