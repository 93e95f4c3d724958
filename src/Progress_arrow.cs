using UnityEngine;

/// <summary>
/// Slides an arrow along a 256-unit bar by the current wave's progress, while the room is an
/// enemy-type Level_Wave. Disabling the object returns the arrow to the left end and keeps its y.
/// </summary>
public class Progress_arrow : MonoBehaviour {

    RectTransform trans;

	// Use this for initialization
	void Awake () {
        trans = this.GetComponent<RectTransform>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (LevelManager.me.currentRoom.roomType == E_RoomType.enemy)
        {
            if (LevelManager.me.currentRoom is Level_Wave)
            {
                float proportion = (float)(LevelManager.me.currentRoom as Level_Wave).CurrentCount / (float)(LevelManager.me.currentRoom as Level_Wave).AllCount;

                // Mathf.Lerp clamps the proportion to 0..1. For example, 0.25 gives x = -64 and 1
                // gives 128.
                trans.anchoredPosition = new Vector2(Mathf.Lerp(-128, 128, proportion), trans.anchoredPosition.y);
            }
            else
            {
                return;
            }
        }
	}

    void OnDisable()
    {
        this.trans.anchoredPosition = new Vector2(-128, trans.anchoredPosition.y);
    }
}
