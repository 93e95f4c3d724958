/*
 * Plays a short floating-text effect on a Canvas rendered by the UI camera. Start shows txt,
 * tweens local Y to 30 over 0.16s, and 0.24s later fadeout fades the text, scales it up and moves
 * it to Y 40.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;

public class Popup_num : MonoBehaviour {

    [HideInInspector]
    public int Health;

    public Text ShowText;

    Graphic gh;

    Canvas canvas;

    public string txt;
    public Vector3 target;

    void Awake() {

        // The text, graphic and canvas are all read from this same object.
        ShowText = this.GetComponent<Text>();
        this.gh = this.GetComponent<Graphic>();
        this.canvas = GetComponent<Canvas>();

        this.canvas.worldCamera = Startup.me.UiCamera;
    }

    void Start() {
        this.ShowText.text = this.txt;

        // DOLocalMoveY takes an end value, so the text moves to local Y 30, not by 30.
        this.transform.DOLocalMoveY(30, 0.16f);
        this.Invoke("fadeout", 0.24f);

    }

    void OnDestroy()
    {
        // Stops the scheduled fadeout so it cannot run on a destroyed object.
        this.CancelInvoke();
    }


    /// <summary>
    /// Runs three 0.2s tweens at once: alpha goes to 0, scale goes to 1.3 and local Y goes to 40.
    /// </summary>
    void fadeout()
    {
        gh.CrossFadeAlpha(0, 0.2f,false);
        this.transform.DOScale(1.3f,0.2f);
        this.transform.DOLocalMoveY(40, 0.2f);
    }

    void Update()
    {

    }
}
