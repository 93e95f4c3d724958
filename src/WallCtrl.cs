/*
 * One side of a room: either a doorway made of wall1 and an animated door, or the solid wall2. Two
 * colliders go with it, and only one of the closed and open versions is active at a time. hasDoor,
 * set by Init, decides whether Open, Close and CollderOpen act on the door.
 */
using DG.Tweening;
using UnityEngine;


public class WallCtrl : MonoBehaviour {
    public GameObject wall1;
    public GameObject wall2;
    public Animator door;
    public GameObject collder_wall_Close;
    public GameObject collder_wall_Open;

    public bool hasDoor;

    /// <summary>
    /// Always resets to the closed collider; close also fires the door's closing trigger, whether
    /// or not the side has a door.
    /// </summary>
    public void Init(bool ishasDoor,bool close)
    {
        hasDoor = ishasDoor;
        if(ishasDoor)
        {
            wall1.SetActive(true);
            door.gameObject.SetActive(true);
            wall2.SetActive(false);
        }
        else
        {
            wall1.SetActive(false);
            door.gameObject.SetActive(false);
            wall2.SetActive(true);
        }
        collder_wall_Close.SetActive(true);
        collder_wall_Open.SetActive(false);
        if (close)
        {
            door.SetTrigger("closing");
        }
    }

    public void Open()
    {
        if (hasDoor&&door)
        {
            door.SetTrigger("open");
        }
    }

    public void Close()
    {
        if (hasDoor)
        {
            door.SetTrigger("close");
        }
    }

    public void CollderOpen()
    {
        if (hasDoor)
        {
            collder_wall_Close.SetActive(false);
            collder_wall_Open.SetActive(true);
        }
        else
        {
            collder_wall_Close.SetActive(true);
            collder_wall_Open.SetActive(false);
        }
    }

    /// <summary>
    /// Both branches activate the closed collider, so the result is the same with or without a
    /// door.
    /// </summary>
    public void CollderClose()
    {
        if (hasDoor)
        {
            collder_wall_Close.SetActive(true);
            collder_wall_Open.SetActive(false);
        }
        else
        {
            collder_wall_Close.SetActive(true);
            collder_wall_Open.SetActive(false);
        }
    }
}
