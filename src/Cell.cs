/*
 * Draws one square of the map: a background sprite taken from the owning Board, a text label, four
 * door images and a player marker. Board drives it by calling Clear, then SetType, SetDoor and
 * Select for each cell that has a room. A cell left untouched after Clear stays blank.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cell : MonoBehaviour {

    public int x;
    public int y;

    public Board board;

    public Image img;
    public Text txt;

    public Image door_up;
    public Image door_right;
    public Image door_down;
    public Image door_left;
    public Image Player;
    // Use this for initialization
    void Awake()
    {
        door_up.gameObject.SetActive(false);
        door_right.gameObject.SetActive(false);
        door_down.gameObject.SetActive(false);
        door_left.gameObject.SetActive(false);
    }

    void Start () {
		
	}

    public void Clear()
    {
        // Resets the cell to the empty look and hides every door and the marker; apart from Awake,
        // this is the only place doors get hidden.
        img.sprite = board.empty;
        txt.text = "";
        door_up.gameObject.SetActive(false);
        door_right.gameObject.SetActive(false);
        door_down.gameObject.SetActive(false);
        door_left.gameObject.SetActive(false);
        this.Player.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void Select(bool isselect)
    {
        this.Player.gameObject.SetActive(isselect);
    }

    public void SetType(E_RoomType levelType)
    {
        if (!img)
        {
            Debug.Log("img null");
        }
        if (!board)
        {
            Debug.Log("board null");
        }

        // Every room type gets the normal sprite, and the switch only chooses the label. Enemy or
        // unlisted types keep whatever text is already there, which is empty after Clear.
        img.sprite = board.normal;
        switch (levelType)
        {
            case E_RoomType.enemy:
              break;
            case E_RoomType.Boss:
                txt.text = "头";
                break;
            case E_RoomType.portal:
                txt.text = "门";
                break;
            case E_RoomType.skillpoint:
                txt.text = "宝";
                break;
        }
    }

    /// <summary>
    /// A false argument leaves that door as it was rather than hiding it.
    /// </summary>
    public void SetDoor(bool up, bool right, bool down, bool left)
    {
        if (up)
        {
            door_up.gameObject.SetActive(true);
        }
        if(right)
        {
            door_right.gameObject.SetActive(true);
        }
        if (down)
        {
            door_down.gameObject.SetActive(true);
        }
        if (left)
        {
            door_left.gameObject.SetActive(true);
        }
    }
}
