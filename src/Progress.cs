using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fills an Image by the share of the current wave that is done, while the room is an enemy-type
/// Level_Wave. In other rooms the fill is left as it was, and disabling the object resets it to
/// empty.
/// </summary>
public class Progress : MonoBehaviour {

    Image img;

	// Use this for initialization
	void Awake () {
        img = this.GetComponent<Image>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (LevelManager.me.currentRoom.roomType == E_RoomType.enemy)
        {
            if (LevelManager.me.currentRoom is Level_Wave)
            {
                // For example, CurrentCount 3 and AllCount 12 give a fill of 0.25.
                this.img.fillAmount = (float)(LevelManager.me.currentRoom as Level_Wave).CurrentCount / (float)(LevelManager.me.currentRoom as Level_Wave).AllCount;
            }
            else
            {
                return;
            }
        }
	}

    void OnDisable()
    {
        this.img.fillAmount = 0;
    }
}
