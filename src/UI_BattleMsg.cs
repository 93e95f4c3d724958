/*
 * Shows battle messages from a fixed pool of RectTransforms stacked downward from
 * firstMsgItemPosY. ShowMsg and ShowMsgWithoutIcon take the first inactive pool object, fill it,
 * append it to MoveMsgList and tell it to MoveIn at its list index. Each item later calls
 * DeleteMoveMsgItem when it hides, and the remaining messages slide up to close the gap. Objects
 * are matched by GameObject name throughout, so pool entries need distinct names.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 战场战斗消息显示控制脚本
/// </summary>
public class UI_BattleMsg : MonoBehaviour {
    /// <summary>
    /// 消息池
    /// </summary>
    public RectTransform[] MsgList;
    /// <summary>
    /// 正在播放的消息对象列表
    /// </summary>
    List<RectTransform> MoveMsgList = new List<RectTransform>();


    public float padding = 10f;

    public int firstMsgItemPosY = 0;

    public float BgMoveYTime = 0.06f;
    public float ContentMoveXTime = 10.15f;

    public float StartMoveOut = 2.3f;
    public float moveOutTime = 0.2f;

	void Start () {
	}

    //显示战斗消息 content:消息内容 iconPath：奖励图片路径
    public void ShowMsg(string content, string iconPath)
    {
        // When every pool object is active, the message is dropped.
        if (GetFreeMsgObj() == null)
        {
            return;
        }
        RectTransform UI = GetFreeMsgObj();
        //初始化消息控件
        UI.GetComponent<UI_BattleMsgItem>().Init(content, iconPath);

        //将消息加入队列
        MoveMsgList.Add(UI);

        //根据消息队列中的位置加上偏移，使其时间长度的同步
        int index = GetIndex(UI.name);
        UI.GetComponent<UI_BattleMsgItem>().MoveIn(index);
    }

    public void ShowMsgWithoutIcon(string content)
    {
        if (GetFreeMsgObj() == null)
        {
            return;
        }
        RectTransform UI = GetFreeMsgObj();
        //初始化消息控件
        UI.GetComponent<UI_BattleMsgItem>().InitWithoutIcon(content);

        //将消息加入队列
        MoveMsgList.Add(UI);

        //根据消息队列中的位置加上偏移，使其时间长度的同步
        int index = GetIndex(UI.name);
        UI.GetComponent<UI_BattleMsgItem>().MoveIn(index);
    }

    public void DeleteMoveMsgItem(string name)
    {
        //控件从队列移除
        for (int i = 0; i < MoveMsgList.Count;++i )
        {
            if(MoveMsgList[i].name.Equals(name))
            {
                MoveMsgList.RemoveAt(i);
                break;
            }
        }


        for (int i = 0; i < MoveMsgList.Count; ++i)
        {
            // Slot i sits at firstMsgItemPosY - i * (height + padding). Example: with
            // firstMsgItemPosY 0, height 40 and padding 10, index 2 moves to -100 over 0.2
            // seconds.
            MoveMsgList[i].DOAnchorPosY(firstMsgItemPosY - i * MoveMsgList[i].sizeDelta.y - i * padding, 0.2f);
        }
    }


    private int GetIndex(string name)
    {
        //根据队列位置添加偏移
        for (int i = 0; i < MoveMsgList.Count; ++i)
        {
            // Returns the first entry with a matching name, or -1 when none matches.
            if (MoveMsgList[i].name.Equals(name))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// 获取未播放过的战斗消息控件
    /// </summary>
    /// <returns></returns>
    private RectTransform GetFreeMsgObj()
    {
        for (int i = 0; i < MsgList.Length; ++i)
        {
            // An inactive object counts as free. Items deactivate themselves at the end of their
            // hide, which returns them to the pool.
            if (!MsgList[i].gameObject.activeInHierarchy)
            {
                return MsgList[i];
            }
        }
        return null;
    }
}
