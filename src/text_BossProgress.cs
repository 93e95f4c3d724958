using UnityEngine;
using UnityEngine.UI;
public class text_BossProgress : MonoBehaviour {

    Image img;

	// Use this for initialization
	void Awake () {
        img = this.GetComponent<Image>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Fill follows the boss HP ratio every frame.
        this.img.fillAmount = Datapool.me.BossHp / Datapool.me.BossMaxHp;
	}

    void OnDisable()
    {
        // Shown full again once disabled, ready for the next boss.
        this.img.fillAmount = 1;
    }
}
