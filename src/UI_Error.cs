/*
 * Shows stacked error messages from a fixed pool of Animation objects. Show takes the first
 * inactive pooled text, appends it to TextAnimList, sets the message and slides it to row index
 * times -95. It then plays the text's clip and hands the text to ErrorTextHide. DeleteTextInList
 * plays the fade-out, moves the row up out of the stack, removes it and slides the remaining rows
 * up to close the gap. Each text alternates between the AlphaIn and AlphaOut clips.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Error : MonoBehaviour {

    /// <summary>
    /// 时间动画
    /// </summary>
    public Animation[] TextList;

    /// <summary>
    /// Order in this list is display order: row i sits at y = i * -95, so the third row sits at
    /// -190.
    /// </summary>
    public List<Animation> TextAnimList;

    /// <summary>
    /// 淡入动画
    /// </summary>
    public AnimationClip AlphaIn;

    /// <summary>
    /// 淡出动画
    /// </summary>
    public AnimationClip AlphaOut;

    public Animator anim;

    Tween tweener;

    /// <summary>
    /// 显示文本
    /// </summary>
    public Text txt;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Pressing Space shows a sample message.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Show("错误信息");
        }
	}


    /// <summary>
    /// 显示错误信息
    /// </summary>
    public void Show(string info)
    {
        // When every pooled text is active, the message is dropped.
        if (GetAnimObj() != null)
        {
            Animation animation = GetAnimObj();
            this.TextAnimList.Add(animation);

            int index = -1;

            // Rows are matched by GameObject name, so pooled names must be unique. With unique
            // names this finds the entry just added, at Count - 1.
            for (int i = 0; i < TextAnimList.Count; i++)
            {
                if (this.TextAnimList[i].gameObject.name.Equals(animation.gameObject.name))
                {
                    index = i;
                    break;
                }
            }

            this.TextAnimList[index].GetComponent<Text>().text = info;
            this.TextAnimList[index].gameObject.SetActive(true);
            tweener = this.TextAnimList[index].GetComponent<RectTransform>().DOAnchorPosY(index * -95, 0.3f);
            this.TextAnimList[index].Play();
            // Play uses the clip set earlier, normally AlphaIn. Switching to AlphaOut afterwards
            // means the next Play, in DeleteTextInList, fades the text out.
            this.TextAnimList[index].clip = this.AlphaOut;
            this.TextAnimList[index].GetComponent<ErrorTextHide>().AutoHide();
        }
    }


    /// <summary>
    /// TextName must be in the list. If it is not, index stays -1 and the indexing below throws.
    /// </summary>
    public void DeleteTextInList(string TextName)
    {
        int index = -1;
        for (int i = 0; i < this.TextAnimList.Count; i++)
        {
            if (this.TextAnimList[i].gameObject.name.Equals(TextName))
            {
                index = i;
                break;
            }
        }

        this.TextAnimList[index].Play();
        this.TextAnimList[index].clip = this.AlphaIn;
        // Moves the leaving row to y 110, above the first row at 0.
        this.TextAnimList[index].GetComponent<RectTransform>().DOAnchorPosY(110,0.5f);
        this.TextAnimList.RemoveAt(index);
        // Closes the gap. For example, removing row 0 of three moves the other two from -95 and
        // -190 to 0 and -95.
        for (int i = 0; i < this.TextAnimList.Count; i++)
        {
            this.TextAnimList[i].GetComponent<RectTransform>().DOAnchorPosY(i*-95 , 0.5f);
        }
    }

    void HideTxt()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Returns the first inactive entry in TextList order, or null when every entry is active.
    /// </summary>
    Animation GetAnimObj()
    {
        for (int i = 0; i < this.TextList.Length; i++)
        {
            if (!this.TextList[i].gameObject.activeInHierarchy)
            {
                return this.TextList[i];
            }
        }
        return null;
    }
}
