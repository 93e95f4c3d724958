/*
 * Groups the four WallCtrl sides of a room background so Room can close them together or open
 * chosen ones.
 */
using UnityEngine;

public class WallCtrlList : MonoBehaviour
{
    public WallCtrl top;
    public WallCtrl right;
    public WallCtrl bottom;
    public WallCtrl left;

    /// <summary>
    /// Handles the top, right and left sides. For each side whose flag is true and which has a
    /// door, the open collider is enabled and LevelManager's door and arrow objects for that side
    /// are shown. The side's open animation is then triggered.
    /// </summary>
    public void Open(bool hasup, bool hasright, bool hasdown, bool hasleft)
    {
        if (hasup)
        {
            if(top.hasDoor)
            {
                if(hasup)
                {
                    top.CollderOpen();
                }
                LevelManager.me.door_up.SetActive(true);
                LevelManager.me.Arrow_up.SetActive(true);
            }
            top.Open();
        }
        if (hasright)
        {
            if(right.hasDoor)
            {
                if(hasright)
                {
                    right.CollderOpen();
                }
                LevelManager.me.door_right.SetActive(true);
                LevelManager.me.Arrow_right.SetActive(true);
            }
            right.Open();
        }
        if (hasleft)
        {
            if(left.hasDoor)
            {
                if (hasleft)
                {
                    left.CollderOpen();
                }
                LevelManager.me.door_left.SetActive(true);
                LevelManager.me.Arrow_left.SetActive(true);
            }
            left.Open();
        }
    }

    /// <summary>
    /// Triggers the close animation on every side that has a door.
    /// </summary>
    public void Close()
    {
        top.Close();
        right.Close();
        bottom.Close();
        left.Close();
    }

    public void CollderClose()
    {
        top.CollderClose();
        right.CollderClose();
        bottom.CollderClose();
        left.CollderClose();
    }
}
