/*
 * Keeps a grid of Cell components in sync with the rooms in LevelManager.me.RoomList. Awake
 * indexes the cells by GUtil.GetPos of their coordinates. ResetData repaints the cells from the
 * room list each time the board is enabled and each time LevelManager raises OnEnterDoor, which is
 * subscribed only while the board is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class Board : MonoBehaviour {

    public List<Cell> CellList = new List<Cell>();

    public Dictionary<string, Cell> cellMap = new Dictionary<string, Cell>();

    public Sprite normal;
    public Sprite empty;

    void Awake()
    {
        for (int i = 0; i < CellList.Count; i++)
        {
            // Dictionary.Add throws if two cells in CellList share the same coordinates, so each
            // position must appear only once.
            cellMap.Add(GUtil.GetPos(CellList[i].x, CellList[i].y), CellList[i]);
        }
    }

    // Use this for initialization
    void Start () {
	
	}

    public void OnEnable()
    {
        // Awake has already run for this object, so cellMap is filled before this first repaint.
        ResetData();
        LevelManager.me.OnEnterDoor += OnEnterDoor;
    }

    public void OnDisable()
    {
        LevelManager.me.OnEnterDoor -= OnEnterDoor;
    }

    public void OnEnterDoor()
    {
        ResetData();
    }
    // Update is called once per frame
    void Update () {
	
	}

    public void Clear()
    {
        for (int i = 0; i < CellList.Count; i++)
        {
            CellList[i].Clear();
        }
    }

    public void ResetData()
    {
        // Clearing first matters because SetDoor only switches doors on, and cells with no room
        // are never visited by the loop below.
        Clear();

        for (int i = 0; i < LevelManager.me.RoomList.Count; i++)
        {
            // The indexer throws if a room's coordinates have no matching cell in cellMap.
            cellMap[GUtil.GetPos(LevelManager.me.RoomList[i].x, LevelManager.me.RoomList[i].y)].SetType(LevelManager.me.RoomList[i].roomType);
            cellMap[GUtil.GetPos(LevelManager.me.RoomList[i].x, LevelManager.me.RoomList[i].y)].SetDoor(LevelManager.me.RoomList[i].Up != null,
                                                                             LevelManager.me.RoomList[i].Right != null,
                                                                             LevelManager.me.RoomList[i].Down != null,
                                                                             LevelManager.me.RoomList[i].Left != null);
            if (LevelManager.me.RoomList[i] == LevelManager.me.currentRoom)
            {
                cellMap[GUtil.GetPos(LevelManager.me.RoomList[i].x, LevelManager.me.RoomList[i].y)].Select(true);
            }
            else
            {
                cellMap[GUtil.GetPos(LevelManager.me.RoomList[i].x, LevelManager.me.RoomList[i].y)].Select(false);
            }
        }
    }
}
