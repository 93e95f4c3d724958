/*
 * Pulls a pickup toward the player once HitMagnet is called, moving it each frame by Speed along
 * the straight line to the player's current position.
 */
using UnityEngine;

//吸铁石道具
//当吸铁石效果正在生效的时候
//禁止掉落物上面移动的脚本
public class ActionMagnet : MonoBehaviour
{
    private bool IsMagnetOn; //吸铁石效果是否生效
    [Tooltip("吸铁石吸取时的移动速度")]
    public float Speed = 10f; 

    void Start()
    {
        IsMagnetOn = false;
    }

    void Update()
    {
        if (IsMagnetOn)
        {
            // Movement pauses while the player object is inactive, but the flag stays set.
            if (Player.me.gameObject.activeInHierarchy)
                transform.Translate((Player.me.transform.position - transform.position).normalized * Speed * Time.deltaTime, Space.World);
        }
    }

    //当吸铁石效果生效的时候
    public void HitMagnet()
    {
        IsMagnetOn = true;
        //禁止掉落物的移动脚本
        gameObject.SendMessage("StopTween", SendMessageOptions.DontRequireReceiver);
    }
}
