using UnityEngine;

public class QuicklyEnterButtonEffect : MonoBehaviour {
    public Animator effect;
    // Start is called before the first frame update
    void Start() {

    }

    /// <summary>
    /// Hide is meant to be called when the animation ends, presumably from an animation event.
    /// </summary>
    public void ShowEffect() {
        effect.gameObject.SetActive(true);
        effect.SetTrigger("PlayEffect");
    }

    /// <summary>
    /// 特效结束后触发
    /// </summary>
    public void Hide() {
        effect.gameObject.SetActive(false);
    }


}
