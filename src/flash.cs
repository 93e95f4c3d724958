/*
 * Blinks the sprite by having Show and Hide schedule each other with Invoke: visible for showtime,
 * hidden for hidetime, so a cycle lasts 0.4 seconds by default. Start begins hidden, and OnDestroy
 * cancels the pending call.
 */
using UnityEngine;

public class flash : MonoBehaviour {

    public float showtime = 0.2f;

    public float hidetime = 0.2f;

    private SpriteRenderer render;

    void Awake()
    {
        render = GetComponent<SpriteRenderer>();
    }

	// Use this for initialization
	void Start () {
        Hide();
	}

    public void Show()
    {
        Invoke("Hide", showtime);
        render.enabled = true;
    }

    public void Hide()
    {
        Invoke("Show", hidetime);
        render.enabled = false;
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        CancelInvoke();
    }
}
