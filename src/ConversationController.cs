/*
 * Plays chains of story dialogs from static data. PlayStory loads a node and grants its award,
 * then, after an optional delay, shows it as typed text, an image box or a black caption. A click,
 * the mask centre, Skip or a timer moves on to NextId, and a NextId of 0 ends the chain in Close.
 * World raycasts and region scrolling stay off from PlayStory until Close. The click handlers
 * share dialog, tweener and CurrentPlayText, so a first click completes the typing and a second
 * advances. storageKey names a Pref3 flag stored once a story counts as shown, and CheckCondition
 * starts at most one pending story per call.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EasyExcelGenerated;
public class ConversationController : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the instance that woke, and other code reaches the controller through it.
    /// </summary>
    public static ConversationController me;
    public GameObject RoomImg;
    public GameObject ImgDialog;
    public Text ImgDialog_Content;
    public Image ImgDialog_Img;
    public Transform TextDialog;
    public Text TextDialog_Content;
    public Image BlackDialog;
    public Text BlackDialog_Text;
    public GuideClick GuideFunction;

    public GameObject SkipBtn;


    /// <summary>
    /// This is the guide rect id of the mask now shown, or 0 when no guide mask is up.
    /// ClickMaskCenter passes it to GuideFunction.
    /// </summary>
    public int CurrentMaskRectId;


    /// <summary>
    /// These are the story id and minimum PassLevelNumber for the first guide checked in
    /// CheckCondition. The three pairs below work the same way for the later guides.
    /// </summary>
    public int gun_update_StoryId;
    public int gun_update_Level;

    public int equipment_StoryId;
    public int equipment_Level;

    public int gun_evolution_StoryId;
    public int gun_evolution_Level;

    public int stone_mosaic_StoryId;
    public int stone_mosaic_Level;

    /// <summary>
    /// Close runs this callback and then clears it, unless the callback itself replaced it with one
    /// of a different method name.
    /// </summary>
    private System.Action onstoryend;/// 剧情结束做的事情
    private EasyExcelGenerated.dialog dialog;
    /// <summary>
    /// This is true while clicks through the mask advance the story. Black caption nodes set it
    /// false so that only their timer advances.
    /// </summary>
    private bool IsConversationing;

    /// <summary>
    /// This is the typewriter tween of the text on screen. While it plays, a click completes the
    /// text instead of advancing.
    /// </summary>
    private Tweener tweener;

    private Text CurrentPlayText;


    void Awake()
    {
        me = this;
    }

    public void PlayStory(int storyID, System.Action callback)
    {
        // The callback is stored before playing so that Close can run it after the last node.
        // PlayStory(int) alone leaves any earlier callback in place.
        onstoryend = callback;
        PlayStory(storyID);
    }
    void Update()
    {
        if (IsConversationing)
        {
            if (Input.GetMouseButtonUp(0))
            {
                Vector3 clickPos = Input.mousePosition;
                // Only clicks that ConversationMask lets through are handled here.
                if (ConversationMask.me.CheckThrowMask(clickPos))
                {
                    
                    if (tweener != null && tweener.IsPlaying())
                    {
                        // Kill(false) stops the tween without completing it, so the full localized
                        // text is written by hand and this click is used up.
                        tweener.Kill(false);
                        CurrentPlayText.text = GUtil.GetLanguageString(dialog.Content);
                        return;
                    }
                    PlayNextStory();
                }
            }
        }

    }

    /// <summary>
    /// 点击遮罩中心，要求直接到下一句
    /// </summary>
    public void ClickMaskCenter()
    {
        // This uses the same two-step click as Update. Before advancing, it runs the guide
        // function for CurrentMaskRectId, because PlayNextStory leads to HideMask, which resets
        // that id to 0.
        if (tweener != null && tweener.IsPlaying())
        {
            tweener.Kill(false);
            CurrentPlayText.text = GUtil.GetLanguageString(dialog.Content);
            return;
        }
        GuideFunction.CallGuideFunction(CurrentMaskRectId);
        PlayNextStory();
    }

    public void StartDelay()
    {
        // The transparent mask covers the DelayTime wait before a node appears. ShowDialog removes
        // it again through StopDelay.
        ConversationMask.me.ShowTransparentMask();
    }
    public void StopDelay()
    {
        ConversationMask.me.HideTransparentMask();
    }

    public void Skip()
    {
        // This walks NextId for up to 100 nodes and grants each later node's award, since
        // PlayStory already gave the current node's award. For a chain 10 → 11 → 12 where 12 has
        // NextId 0, nodes 11 and 12 pay out, the loop stops, and Close ends the story.
        for (var i = 0; i < 100; i++)
        {
            if (dialog.NextId == 0)
                break;

            dialog = StaticDataHelper.me.GetStoryData(dialog.NextId);
            // Award holds the literal text null when a node gives nothing; otherwise it is JSON
            // for GiveGoods.
            if (!dialog.Award.Equals("null"))
                GiveGoods(dialog.Award);

        }
        Close();
    }
    public void PlayStory(int storyID)
    {
        IsConversationing = true;
        // These stay disabled for the whole story, and only Close turns them back on.
        Startup.me.Physics2DRaycaster.enabled = false;
        Startup.me.UI_LevelSelect.RegioSelect.regioRoll.IsCanRoll = false;

        dialog = StaticDataHelper.me.GetStoryData(storyID);

        // Every node resets all panels and the mask, so each ShowDialog starts from a blank
        // screen.
        ImgDialog.SetActive(false);
        BlackDialog.gameObject.SetActive(false);
        TextDialog.gameObject.SetActive(false);
        SkipBtn.SetActive(false);
        HideMask();

        if (!dialog.Award.Equals("null"))
        {
            // The award is granted on entering the node. StoragePlayingStory then writes and
            // clears storageKey, so a story that pays out is recorded at once and Close finds no
            // key left.
            GiveGoods(dialog.Award);
            StoragePlayingStory();
        }

        // DelayTime is in seconds. During the wait the transparent mask is shown, and ShowDialog
        // is called by name through Invoke.
        if (dialog.DelayTime == 0)
            ShowDialog();
        else
        {
            StartDelay();
            Invoke("ShowDialog", dialog.DelayTime);
        }

    }

    public void HideMask()
    {
        CurrentMaskRectId = 0;
        ConversationMask.me.HidePanel();
    }

    public void ShowMask(int id)
    {
        CurrentMaskRectId = id;
        ConversationMask.me.ShowGuideMask(id);
    }

    public void ShowDialog()
    {
        Startup.me.UI_Prepare.GetComponent<PrepareUI>().FunctionBoard.SetActive(true);
        // MaskType selects a guide mask around HitRectId, a full-screen mask, or none. Any other
        // value leaves the mask hidden, as PlayStory left it.
        E_ConversationMaskType MaskType = (E_ConversationMaskType)dialog.MaskType;
        StopDelay();
        switch (MaskType)
        {
            case E_ConversationMaskType.guide:
                ShowMask(dialog.HitRectId);
                break;
            case E_ConversationMaskType.fullscreen:
                ConversationMask.me.ShowFullScreenMask();
                break;
            case E_ConversationMaskType.none:
                break;
        }



        E_DialogType DialogType = (E_DialogType)dialog.DialogType;
        E_ConversationMaskType ConversationType = (E_ConversationMaskType)dialog.MaskType;

        // Text and image nodes fade out any black caption left from an earlier node. Black nodes
        // turn off click advancing because ShowBlackDialog schedules the next node itself. Unknown
        // types are shown as image nodes.
        switch (DialogType)
        {
            case E_DialogType.text:
                SetBlackDialogAlpha();
                ShowTextDialog();
                break;
            case E_DialogType.img:
                SetBlackDialogAlpha();
                ShowImgDialog();
                break;
            case E_DialogType.black:
                IsConversationing = false;
                ShowBlackDialog();
                break;
            default:
                SetBlackDialogAlpha();
                ShowImgDialog();
                break;
        }


    }

    public void ShowImgDialog()
    {
        Startup.me.UI_Prepare.GetComponent<PrepareUI>().FunctionBoard.SetActive(false);

        ImgDialog.SetActive(true);
        ImgDialog_Content.text = "";
        CurrentPlayText = ImgDialog_Content;
        // The text types out over 0.3 seconds, and CurrentPlayText lets the click handlers fill in
        // the full text early.
        tweener = ImgDialog_Content.DOText(GUtil.GetLanguageString(dialog.Content), 0.3f);
        // RoleImgPath is a Resources path, and the sprite is shown at its native pixel size.
        ImgDialog_Img.sprite = Resources.Load<Sprite>(dialog.RoleImgPath);
        ImgDialog_Img.SetNativeSize();
        SkipBtn.SetActive(true);

    }

    public void ShowTextDialog()
    {
        TextDialog.gameObject.SetActive(true);

        TextDialog_Content.text = "";
        CurrentPlayText = TextDialog_Content;
        tweener = TextDialog_Content.DOText(GUtil.GetLanguageString(dialog.Content), 0.3f);
    }

    public void ShowBlackDialog()
    {
        BlackDialog.gameObject.SetActive(true);
        // If the black panel is already fully opaque from a previous black node, only the caption
        // fades out and back in with the new text. Otherwise the panel first fades in over 0.3
        // seconds, then the caption fades in over 0.5.
        if (BlackDialog.color.a == 1)
        {
            BlackDialog_Text.DOFade(0, 0.1f).OnComplete(
                () =>
                {
                    BlackDialog_Text.text = GUtil.GetLanguageString(dialog.Content);
                    BlackDialog_Text.DOFade(1, 0.5f);
                }
            );
        }
        else
        {
            BlackDialog_Text.DOFade(0, 0.1f);
            BlackDialog.DOFade(1, 0.3f).OnComplete(
                () =>
                {
                    BlackDialog_Text.text = GUtil.GetLanguageString(dialog.Content);
                    BlackDialog_Text.DOFade(1, 0.5f);
                }
            );
        }

        // BlackDelayTime counts from this call, with the fades running inside that time.
        Invoke("PlayNextStory", dialog.BlackDelayTime);


    }

    /// <summary>
    /// Fades out the black panel and clears its caption if either is still visible, so a text or
    /// image node after a black one is not covered.
    /// </summary>
    public void SetBlackDialogAlpha()
    {
        if (BlackDialog.color.a != 0)
            BlackDialog.DOFade(0, 0.1f);
        if (BlackDialog_Text.color.a != 0)
        {
            BlackDialog_Text.text = "";
            BlackDialog_Text.DOFade(0, 0.1f);
        }
    }

    public void GiveGoods(string json)
    {
        // json must be an object. coin and coin2 are plain amounts, while part, glasses,
        // safecover, clothing and stone are lists of entries with id and number. For
        // {"coin":50,"stone":[{"id":4,"number":2}]}, Coin grows by 50 and two of stone 4 are added
        // to the package, each with a message.
        Dictionary<string, object> dt = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;

        if (dt.ContainsKey("coin"))
        {
            int coinNumber = System.Convert.ToInt32(dt["coin"]);
            // Zero or negative amounts are skipped without a message, but the list entries below
            // have no such check.
            if (coinNumber > 0)
            {
                Datapool.me.Coin += coinNumber;
                Startup.me.ShowMessage(GUtil.GetLanguageString(21) + coinNumber + GUtil.GetLanguageString(381));
            }
        }

        if (dt.ContainsKey("coin2"))
        {
            int coinNumber = System.Convert.ToInt32(dt["coin2"]);
            if (coinNumber > 0)
            {
                Datapool.me.Coin2 += coinNumber;
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(384) + coinNumber + GUtil.GetLanguageString(381));
            }
        }

        if (dt.ContainsKey("part"))
        {
            var iList = dt["part"] as List<object>;
            for (var i = 0; i < iList.Count; i++)
            {
                var coind = iList[i] as Dictionary<string, object>;
                var id = System.Convert.ToInt32(coind["id"]);
                var number = System.Convert.ToInt32(coind["number"]);
                // Each kind takes its display name from its own table: parts from part data,
                // glasses, safecover and clothing from equipment data, and stones from
                // GetStoreData.
                var base_data = StaticDataHelper.me.GetPartData(id);
                Datapool.me.AddPackageItem(E_PackageType.part, id, number);
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(base_data.Name) + number + GUtil.GetLanguageString(381));
            }
        }


        if (dt.ContainsKey("glasses"))
        {
            var iList = dt["glasses"] as List<object>;
            for (var i = 0; i < iList.Count; i++)
            {
                var coind = iList[i] as Dictionary<string, object>;
                var id = System.Convert.ToInt32(coind["id"]);
                var number = System.Convert.ToInt32(coind["number"]);
                var base_data = StaticDataHelper.me.GetEquipmentData(id);
                Datapool.me.AddPackageItem(E_PackageType.glasses, id, number);
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(base_data.Name) + number + GUtil.GetLanguageString(381));
            }
        }

        if (dt.ContainsKey("safecover"))
        {
            var iList = dt["safecover"] as List<object>;
            for (var i = 0; i < iList.Count; i++)
            {
                var coind = iList[i] as Dictionary<string, object>;
                var id = System.Convert.ToInt32(coind["id"]);
                var number = System.Convert.ToInt32(coind["number"]);
                var base_data = StaticDataHelper.me.GetEquipmentData(id);
                Datapool.me.AddPackageItem(E_PackageType.safecover, id, number);
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(base_data.Name) + number + GUtil.GetLanguageString(381));
            }
        }

        if (dt.ContainsKey("clothing"))
        {
            var iList = dt["clothing"] as List<object>;
            for (var i = 0; i < iList.Count; i++)
            {
                var coind = iList[i] as Dictionary<string, object>;
                var id = System.Convert.ToInt32(coind["id"]);
                var number = System.Convert.ToInt32(coind["number"]);
                var base_data = StaticDataHelper.me.GetEquipmentData(id);
                Datapool.me.AddPackageItem(E_PackageType.clothing, id, number);
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(base_data.Name) + number + GUtil.GetLanguageString(381));
            }
        }

        if (dt.ContainsKey("stone"))
        {
            var iList = dt["stone"] as List<object>;
            for (var i = 0; i < iList.Count; i++)
            {
                var coind = iList[i] as Dictionary<string, object>;
                var id = System.Convert.ToInt32(coind["id"]);
                var number = System.Convert.ToInt32(coind["number"]);
                var base_data = StaticDataHelper.me.GetStoreData(id);
                Datapool.me.AddPackageItem(E_PackageType.stone, id, number);
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(base_data.Name) + number + GUtil.GetLanguageString(381));
            }
        }
        // Pref3 is flushed once, after every key has been handled.
        Pref3.Flush();

    }

    public void HideDialog()
    {
        // This leaves the black panel and SkipBtn as they are, and Close hides SkipBtn itself.
        HideMask();
        ImgDialog.SetActive(false);
        TextDialog.gameObject.SetActive(false);
        Startup.me.UI_Prepare.GetComponent<PrepareUI>().FunctionBoard.SetActive(true);
    }

    public void PlayNextStory()
    {

        // A NextId of 0 marks the last node of a chain.
        if (dialog.NextId != 0)
        {
            PlayStory(dialog.NextId);
        }
        else
            Close();
    }

    public void Close()
    {
        bool IsOver = true;

        Startup.me.Physics2DRaycaster.enabled = true;
        Startup.me.UI_LevelSelect.RegioSelect.regioRoll.IsCanRoll = true;
        IsConversationing = false;
        HideDialog();
        if (onstoryend != null)
        {
            // Close remembers the callback's method name, runs it, and compares. The same name
            // means nothing replaced it, so it is cleared and storageKey is left unwritten. A
            // different name means a new PlayStory(id, callback) replaced it, so that one is kept
            // and the key is stored now. With no callback, the key is stored as well.
            string methodName = this.onstoryend.Method.Name;
            this.onstoryend();
            IsOver = true;
            if (methodName == this.onstoryend.Method.Name)
            {
                this.onstoryend = null;
                IsOver = false;
            }
        }


        if (IsOver)
            StoragePlayingStory();

        SkipBtn.SetActive(false);
        Startup.me.playSound(57);
    }
    /// <summary>
    /// This Pref3 key is set true once the current story counts as shown, and an empty value means
    /// nothing to store. CheckCondition sets it just before calling PlayStory.
    /// </summary>
    public string storageKey = "";

    public void StoragePlayingStory()
    {
        if (!string.IsNullOrEmpty(storageKey))
        {
            Pref3.SetBool(storageKey, true);
            Pref3.Flush();
        }
        // The key is cleared even when empty, so each key is written at most once.
        storageKey = "";

    }
    public void CheckCondition()
    {
        // Each passed level has its own flag; for example, PassLevelNumber 7 gives
        // Outlevelstroyshowed7. If that level's StoryOut is not 0, it takes precedence over all
        // guides.
        var key = "Outlevelstroyshowed" + PlayerDataInfo.me.PassLevelNumber;
        if (!Pref3.GetBool(key, false))
        {
            ///当前关卡已经通过，出战剧情
            var data = StaticDataHelper.me.GetLevelData(PlayerDataInfo.me.PassLevelNumber);
            if (data.StoryOut != 0)
            {
                ConversationController.me.storageKey = key;
                ConversationController.me.PlayStory(data.StoryOut);
                return;
            }
        }



        // 出发之前的条件检查
        //1.枪械升级解锁

        int key_gunPackageType = 0;
        // Guides are checked in the fixed order 0 to 3 under keys hasGuideShowed_0 to
        // hasGuideShowed_3. Each needs its flag unset, PassLevelNumber at least its level, and a
        // matching drop. Only the first match plays before returning, so later guides wait for a
        // later call. For example, PassLevelNumber 5, gun_update_Level 3 and a
        // LevelDrop_UpdatePart1Number of 1 start gun_update_StoryId.
        if (!Pref3.GetBool("hasGuideShowed_" + key_gunPackageType, false))
        {
            if (PlayerDataInfo.me.PassLevelNumber >= gun_update_Level)
            {
                if (Datapool.me.LevelDrop_UpdatePart1Number > 0 || Datapool.me.LevelDrop_UpdatePart2Number > 0 || Datapool.me.LevelDrop_UpdatePart3Number > 0)
                {
                    // The flag is only written once the story is recorded, through an award node
                    // or Close, so until then this guide can be offered again.
                    me.storageKey = "hasGuideShowed_" + key_gunPackageType;
                    PlayStory(gun_update_StoryId);
                    return;
                }
            }
        }


        //2   装备佩戴解锁
        int key_equipmentPackageType = 1;
        if (!Pref3.GetBool("hasGuideShowed_" + key_equipmentPackageType, false))
        {
            if (PlayerDataInfo.me.PassLevelNumber >= equipment_Level)
            {
                if (Datapool.me.DropGlassPackageIndexList.Count > 0 || Datapool.me.DropSaveCoverPackageIndexList.Count > 0 || Datapool.me.DropClosingPackageIndexList.Count > 0)
                {
                    me.storageKey = "hasGuideShowed_" + key_equipmentPackageType;
                    PlayStory(equipment_StoryId);
                    return;
                }
            }
        }

        //3  枪械进化解锁
        int key_gunPackage2Type = 2;
        if (!Pref3.GetBool("hasGuideShowed_" + key_gunPackage2Type, false))
        {
            if (PlayerDataInfo.me.PassLevelNumber >= gun_evolution_Level)
            {
                if (Datapool.me.DropPartList.Count > 0)
                {
                    me.storageKey = "hasGuideShowed_" + key_gunPackage2Type;
                    PlayStory(gun_evolution_StoryId);
                    return;
                }
            }
        }

        //4   砂浆升级解锁
        int key_stonePackageType = 3;

        if (!Pref3.GetBool("hasGuideShowed_" + key_stonePackageType, false))
        {
            if (PlayerDataInfo.me.PassLevelNumber >= stone_mosaic_Level)
            {
                if (Datapool.me.DropStonePackageIndexList.Count > 0)
                {
                    me.storageKey = "hasGuideShowed_" + key_stonePackageType;
                    PlayStory(stone_mosaic_StoryId);
                    return;
                }
            }
        }
    }
}
