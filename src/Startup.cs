/*
 * Keeps one MonoBehaviour alive across scene loads that boots the game, holds inspector references
 * to many UI pages, and routes navigation, pausing, battle start and restart, revival, sound
 * lookup and in-app purchases. Awake stores the instance in the static me field and hooks scene
 * loading. Start loads the "game" scene, and every load of that scene calls PreLoad, which does
 * its work only once, and InitGame. Pages reached by scrolling the main view arm flags that Update
 * polls until the target building is near the camera and its opening animation has played far
 * enough to fire AnimatorCallBack.
 */
using DG.Tweening;
using EasyExcelGenerated;
using EasyMobile;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Startup : MonoBehaviour
{
    public GameObject VideoMask1;
    public GameObject VideoMask2;

    public GameObject BattleParticle;
    public Font font_zh;
    public Font font_zh_Border;
    public Font font_en;
    public Font font_en_Border;
    public Shader shaderGUItext;
    public Shader shaderSpritesDefault;
    //SoundEffect
    public static Startup me;
    /// <summary>
    /// Sound table rows keyed by their ID, filled once by PreLoad; playSound and StopSound ignore
    /// any ID missing from it.
    /// </summary>
    public Dictionary<int, sound> SoundStructMap = new Dictionary<int, sound>();
    //Rate
    public float Counting = 4f;
    /// <summary>
    /// Fraction of the building's opening animation (layer 0 normalized time) that Update waits for
    /// before calling AnimatorCallBack; with 0.7 the callback fires once 70 percent of the clip has
    /// played.
    /// </summary>
    public float animPercent = 0.7f;
    /// <summary>
    /// Duration in seconds of each half of a mask transition, so a full fade in and out of
    /// UIChangeMask takes 0.4 seconds with the default.
    /// </summary>
    public float UIChangeMaskFadeTime = 0.2f;
    /// <summary>
    /// Story id played by the Y key in Update.
    /// </summary>
    public int testStoryId = 1;
    /// <summary>
    /// Plays the movie named after the id plus the .mp4 extension, so 3 becomes "3.mp4", on a black
    /// background with the player controls hidden.
    /// </summary>
    public void PlayVideo(int videoid)
    {
        Handheld.PlayFullScreenMovie(videoid + ".mp4", Color.black, FullScreenMovieControlMode.Hidden);
    }

    public void RefushGunList()
    {
        gunContent.Refush();
    }

    /// <summary>
    /// Erases everything held by Pref3 and then exits the application.
    /// </summary>
    public void DeleteAll()
    {
        Pref3.DeleteAll();
        Application.Quit();
    }
    
    /// <summary>
    /// Runs before Start and prepares the state the rest of the class relies on: the static me
    /// reference, the scene-load hook and a RealTimeInvoke component; GamdPause later schedules its
    /// tick sounds through RealTimeInvoke.me.
    /// </summary>
    void Awake()
    {
        this.gameObject.AddComponent<RealTimeInvoke>();

        LoadingUI.SetActive(true);
        StringCache1.Init();
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Sprites/Default");
        
        // This object and each entry of DontDestoryList are kept, so they are not unloaded when
        // Start or RestartGame loads the "game" scene.
        DontDestroyOnLoad(this.gameObject);
        me = this;
        SceneManager.sceneLoaded += OnLoadCallback;
        for (int n = 0; n < DontDestoryList.Length; n++)
        {
            DontDestroyOnLoad(DontDestoryList[n]);
        }
        // Initializes the EasyMobile runtime only if it is not initialized yet, so it is not set
        // up twice.
        if (!RuntimeManager.IsInitialized())
        {
            RuntimeManager.Init();
        }
    }
    /// <summary>
    /// Purchase events are hooked while the component is enabled and released in OnDisable, so a
    /// disabled instance receives no purchase callbacks.
    /// </summary>
    void OnEnable()
    {
        InAppPurchasing.PurchaseCompleted += PurchaseingCompleteHandle;
        InAppPurchasing.PurchaseFailed += PurchaseingFailedHandle;
    }

    void OnDisable()
    {
        InAppPurchasing.PurchaseCompleted -= PurchaseingCompleteHandle;
        InAppPurchasing.PurchaseFailed -= PurchaseingFailedHandle;
    }

    /// <summary>
    /// Any failed purchase, whatever the product, is reported to buyDiamond the same way.
    /// </summary>
    void PurchaseingFailedHandle(IAPProduct product)
    {
        buyDiamond.PurchaseFailed();
    }


    /// <summary>
    /// Maps the completed product's name to the matching BuyDiamond method; a name outside the
    /// seven listed ones matches no case and grants nothing.
    /// </summary>
    void PurchaseingCompleteHandle(IAPProduct product)
    {
        var name = product.Name;
        switch (name)
        {
            case "60_gems":
                buyDiamond.BuyDiamond60();
                break;
            case "310_gems":
                buyDiamond.BuyDiamond310();
                break;
            case "640_gems":
                buyDiamond.BuyDiamond640();
                break;
            case "1080_gems":
                buyDiamond.BuyDiamond1080();
                break;
            case "2160_gems":
                buyDiamond.BuyDiamond2160();
                break;
            case "3980_gems":
                buyDiamond.BuyDiamond3980();
                break;
            case "10240_gems":
                buyDiamond.BuyDiamond10240();
                break;
        }
    }

    public void OnPurchaseClicked(int id)
    {
        // The loading page is shown before the store call; the outcome arrives later through
        // PurchaseingCompleteHandle or PurchaseingFailedHandle.
        buyDiamond.loadingPage.SetActive(true);
        // Button ids 1 to 7 map to the product names in ascending gem order, for example id 3 buys
        // "640_gems"; any other id starts no purchase, although the loading page is already
        // active.
        switch (id)
        {
            case 1:
                InAppPurchasing.Purchase("60_gems");
                break;
            case 2:
                InAppPurchasing.Purchase("310_gems");
                break;
            case 3:
                InAppPurchasing.Purchase("640_gems");
                break;
            case 4:
                InAppPurchasing.Purchase("1080_gems");
                break;
            case 5:
                InAppPurchasing.Purchase("2160_gems");
                break;
            case 6:
                InAppPurchasing.Purchase("3980_gems");
                break;
            case 7:
                InAppPurchasing.Purchase("10240_gems");
                break;
        }
    }

    public void OpenBuchangPage()
    {
        BuChangPage.SetActive(true);
    }
    /// <summary>
    /// 协同过程创建一个渐变消失的ui白光
    /// </summary>
    /// <returns>The show player die flash effect.</returns>
    IEnumerator DoShowPlayerDieFlashEffect()
    {
        // Three flash sprites run back to back at this object's position: the first, scaled to 20,
        // fades over 0.05 s and is deactivated; the second shrinks to 18 over 0.05 s and is
        // deactivated; after 0.17 s the third starts a 0.4 s fade, so the whole effect lasts about
        // 0.67 s.
        GameObject effect1 = GUtil.InstancePrefab("effect/flash_effect_img", this.transform.position);
        effect1.transform.localScale = new Vector3(20f, 20f, 20f);
        ShortcutExtensions43.DOFade(effect1.GetComponent<SpriteRenderer>(), 0f, 0.05f);
        yield return new WaitForSeconds(0.05f);
        effect1.gameObject.SetActive(false);

        GameObject effect2 = GUtil.InstancePrefab("effect/flash_effect_img", this.transform.position);
        effect2.transform.DOScale(new Vector3(18f, 18f, 18f), 0.05f);
        yield return new WaitForSeconds(0.05f);
        effect2.gameObject.SetActive(false);

        GameObject effect3 = GUtil.InstancePrefab("effect/flash_effect_img", this.transform.position);
        yield return new WaitForSeconds(0.17f);
        ShortcutExtensions43.DOFade(effect3.GetComponent<SpriteRenderer>(), 0f, 0.4f);
    }
    /// <summary>
    /// 开启协同来创建特效
    /// </summary>
    public void ShowPlayerDIeFlashEffect()
    {
        StartCoroutine(DoShowPlayerDieFlashEffect());
    }

    void Start()
    {
        Application.targetFrameRate = 60;
        //Load and Initialize Datapool
        SceneManager.LoadScene("game");
        // SceneManager.LoadScene applies on the following frame, so this reset and the coin and
        // diamond creation run before OnLoadCallback handles the "game" scene.
        Datapool.me.Reset();
        this.CoinEffectController.CreateCoin();
        this.CoinEffectController.CreateDimond();

        // Starts the analytics session, then registers an account keyed by the device id and marks
        // it anonymous.
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "TalkingData");
        TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);
    }
    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="soundId">声音文件ID</param>
    /// <param name="acount">声音片段数目，比如枪声就需要</param>
    /// <param name="loop">是否循环</param>
    /// <param name="value">音量大小</param>
    public void playSound(int soundId, int acount = 0, bool loop = false, float value = 1f)
	{
        // Unknown IDs do nothing. A non-zero Loop in the table forces looping even when loop is
        // false, and the final volume is the table volume times value, so 0.8 and 0.5 give 0.4;
        // pitch comes from the table and acount is passed through unchanged.
        if (SoundStructMap.ContainsKey(soundId))
        {
            bool l = SoundStructMap[soundId].Loop != 0;
            // The clip key "sound/" plus PathId is the same key PreLoad loads and StopSound stops,
            // so all three must keep this prefix.
            SoundManager.Me.Play("sound/" + SoundStructMap[soundId].PathId, loop || l, SoundStructMap[soundId].volume * value, SoundStructMap[soundId].pitch, acount);
        }
    }

    /// <summary>
    /// Stops the clip under the same "sound/" plus PathId key playSound uses; IDs absent from
    /// SoundStructMap are ignored.
    /// </summary>
    public void StopSound(int soundId, int acount = 0)
    {
        if (SoundStructMap.ContainsKey(soundId))
        {
            SoundManager.Me.Stop("sound/" + SoundStructMap[soundId].PathId, acount);
        }
    }

    /// <summary>
    /// World position of the last tap, rewritten on each click to place the tap effect.
    /// </summary>
    Vector3 pointworldPoint;
    
    void Update()
    {

        // While the level is not paused, each left click or touch spawns the pooled "effect/point"
        // at the tap's world x and y, with z forced to 0.
        if (Input.GetMouseButtonDown(0) && !LevelManager.me.IsPause)
        {
            pointworldPoint = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            Singleton<ObjectPool>.me.InstancePrefab("effect/point", new Vector3(pointworldPoint.x, pointworldPoint.y, 0));
        }

        // The W key runs TestButton and the Y key plays story testStoryId.
        if (Input.GetKeyDown(KeyCode.W))
        {
            TestButton();
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            ConversationController.me.PlayStory(testStoryId);
        }
        // Ticks the object pool, resource root and event manager singletons once per frame from
        // this component.
        Singleton<ObjectPool>.me.Update();
        Singleton<Tuner.Resource.TResRoot>.me.Update();
        Singleton<TunerEventMgr>.me.Update();

        // Resume countdown armed by GamdPause. The shown number is the whole seconds left,
        // truncated: with Counting 4 it reads 3 for the first second, then 2, then 1, and reaches
        // 0 once under one second remains, about 3 seconds in, which closes the countdown and
        // resumes the level.
        if(isStartCounting)
        {
            // realtimeSinceStartup is not affected by Time.timeScale, so the countdown advances in
            // real seconds.
            CountingText.text = ((int)(timer - Time.realtimeSinceStartup)).ToString();
            // The value is read back from the text just written, so the check uses the same
            // truncated number the player sees.
            if(int.Parse(CountingText.text) <= 0)
            {
                isStartCounting = false;
                CountingText.gameObject.SetActive(false);
                PauseMask.SetActive(false);
                PauseMenuPage.SetActive(true);
                LevelManager.me.Resume();
            }
        }
        
        // Second stage of the building approach: once layer 0's animation reaches animPercent of
        // its length, AnimatorCallBack runs and the flag is cleared so it does not repeat.
        if (IsCanStartGetAnimTime)
        {
            if (CurrentPlayBuilding.GetCurrentAnimatorStateInfo(0).normalizedTime >= animPercent)
            {
                IsCanStartGetAnimTime = false;
                if (AnimatorCallBack != null)
                {
                    AnimatorCallBack();
                }
            }
        }
        // First stage: NewStartGame, OpenSelectUI and OpenEquipmentUI set IsStartCaluDistant while
        // the main view scrolls. When the building and the main camera are within 10 units in x
        // and y, the "open" trigger fires and the check above takes over; since that check comes
        // earlier in Update, the first callback check happens on the next frame.
        if (IsStartCaluDistant && Vector2.Distance(CurrentPlayBuilding.transform.position, mainCamera.transform.position) <= 10)
        {
            CurrentPlayBuilding.SetTrigger("open");
            IsCanStartGetAnimTime = true;
            IsStartCaluDistant = false;
        }
    }

    /// <summary>
    /// Adds one stone package item with id 1101040101 per call.
    /// </summary>
    public void TestButton()
    {
        for (int i = 0; i < 1; i++)
        {
            Datapool.me.AddPackageItem(E_PackageType.stone, 1101040101, 1);
        }
    }

    /// <summary>
    /// Plays sound 37; GamdPause schedules it three times, once for each countdown number.
    /// </summary>
    void TickSound()
    {
        playSound(37);
    }

    /// <summary>
    /// Acts as a toggle. When the level is already paused it does not resume at once: it hides the
    /// pause menu, shows the countdown and leaves the resume to Update when the count reaches 0.
    /// Otherwise it shows the pause mask and pauses the level.
    /// </summary>
    public void GamdPause()
    {
        if (LevelManager.me.IsPause)
        {
            PauseMenuPage.SetActive(false);
            CountingText.gameObject.SetActive(true);
            // Sets the real-time moment the countdown ends; Update subtracts the current real time
            // from it each frame.
            timer = Time.realtimeSinceStartup + Counting;
            isStartCounting = true;
            // Ticks at 0, 1 and 2 seconds line up with the displayed 3, 2 and 1.
            RealTimeInvoke.me.AddInvoke("TickSound", 0f, this.gameObject);
            RealTimeInvoke.me.AddInvoke("TickSound", 1f, this.gameObject);
            RealTimeInvoke.me.AddInvoke("TickSound", 2f, this.gameObject);
            return;
        }
        PauseMask.SetActive(true);
        LevelManager.me.Pause();
    }

    /// <summary>
    /// Resumes the level first, then hides the pause mask and hands over to the victory page's
    /// try-again action before restoring the main background track.
    /// </summary>
    public void PausePageReStart()
    {
        LevelManager.me.Resume();
        PauseMask.SetActive(false);
        UI_VictoryClearup.Btn_VictoryTryAgain();
        SoundManager.Me.PlayBgm("bgm/bg", true);
    }

    /// <summary>
    /// Leaves a battle from the pause menu: the level resumes, the player object is deactivated,
    /// the fail page is shown with 0 and 0, and the mission is reported to analytics as failed with
    /// the reason "exit".
    /// </summary>
    public void PausePageGiveUp()
    {
        LevelManager.me.Resume();
        PauseMask.SetActive(false);
        Player.me.gameObject.SetActive(false);
        UI_FailClearup.ShowClearUpPage(0f, 0f);
        TDGAMission.OnFailed(Datapool.me.LevelInfo, "exit");
    }

    /// <summary>
    /// Objects kept across scene loads together with this one; Awake applies DontDestroyOnLoad to
    /// each entry.
    /// </summary>
    public GameObject[] DontDestoryList;

    public GameObject UI_title_levelUp;
    public GameObject UI_Gaming;
    public UI_Relive UI_Relive;
    public GameObject UI_Prepare;
    public GameObject UI_Progress;
    public GameObject UI_BossWaring;
    public GameObject UI_BossProgress;
    public UI_Setting UI_Setting;
    public UI_VictoryClearup UI_VictoryClearup;
    public UI_FailClearup UI_FailClearup;
    public DropCommonDetail DropCommonDetail;
    public DropStoneDetail DropStoneDetail;
    public UI_GunList UI_GunList;
    public GameObject UI_Box;
    public GameObject UI_CoinBar;
    public UI_Error ErrorInfo;
    public Gun_Content gunContent;
    public EquipmentPage UI_Equipment;
    public UI_LevelSelect UI_LevelSelect;
    public MainViewMove MainViewMove;
    public AnimationClip BottomButtonMoveIn;
    public AnimationClip BottomButtonMoveOut;
    public Taijie taijie;
    Tween tweener;
    public Camera mainCamera;
    public Camera UiCamera;
    public UI_Select UI_Select;
    public GameObject UI_BlodWaring;
    public Canvas UICanvas;
    public UpGradePage UpGradePage;
    public GameObject UI_GunCompose;
    public UI_Shop UI_Shop;
    public UI_Achievement UI_Achievement;
    public UI_Travern UI_Tavern;
    public Physics2DRaycaster Physics2DRaycaster;
    public GameObject NewEquimentIcon;
    public GameObject PauseMask;
    public bool isGoToTavern;
    public GameObject PauseMenuPage;
    public bool isStartCounting;
    public Text CountingText;
    /// <summary>
    /// Real time, in seconds since startup, at which the resume countdown reaches zero; written by
    /// GamdPause.
    /// </summary>
    float timer;
    public Transform EquiPageRoleImgParent;
    public Transform LevelRoleImgParent;
    public HeadPop HeadPop;
    public GameObject LoadingUI;
    public GoodsDetail GoodsDetail;
    [HideInInspector]
    public MainPageBuildingClick MainPageBuildingClick;

    /// <summary>
    /// Runs once from Update when CurrentPlayBuilding's animation passes animPercent; each
    /// scrolling navigation method sets it to its own page-opening method.
    /// </summary>
    public Action AnimatorCallBack;
    /// <summary>
    /// Assigned by ShowUIChangeAnim just before the rotating mask is displayed.
    /// </summary>
    public Action UIChangeMaskCallBack;

    /// <summary>
    /// Gate for the animation-progress check in Update; only the distance check sets it, so the two
    /// stages run in order.
    /// </summary>
    bool IsCanStartGetAnimTime = false;
    /// <summary>
    /// Gate for the building-distance check in Update; set by the navigation methods and cleared
    /// once the building comes within range.
    /// </summary>
    bool IsStartCaluDistant = false;
    [HideInInspector]
    public Animator CurrentPlayBuilding;

    public Transform DialogNode;
    public UI_BattleMsg BattleMsg;

    public GameObject UI_ConverCoin;

    public GameObject UI_SignUp;

    /// <summary>
    /// Camera x positions saved by StartGame before the battle recentres both cameras, and restored
    /// by RestartGame.
    /// </summary>
    float LastMainCameraPosX;
    float LastUICameraPosX;

    public GameObject LevelTitle;

    public GameObject BlockClickMask;

    public UIChangAnimRot UIChangAnimRot;

    public bool isOpenUI = false;

    //new
    public Image UIChangeMask;

    public RectTransform MainPageButton;
    public RectTransform SignIcon;

    public CoinEffectController CoinEffectController;
    public GameObject PhonePage;
    public StartUI startUI;

    public GameObject ShopNewIcon;
    public GameObject GunCanComposeIcon;
    public GameObject AchievementIcon;
    public GameObject BloodWarning;

    public GameObject RateGamePage;


    public RectTransform ReliveAdTip;

    /// <summary>
    /// UIPlayer1's x recorded by SetUIPlayerState; CheckUIPlayerIsMove compares against it.
    /// </summary>
    float LastUIPlayerPosX;
    public CameraEffectCtrl MainCameraEffect;
    public CameraEffectCtrl UICameraEffect;

    public GameObject BuChangPage;
    public GameObject BuChangBtn;

    public BuyDiamond buyDiamond;

    #region player


    GameObject tempPlayerGo;
    GameObject tempUIPlayerGo;
    [HideInInspector]
    public UIPlayer UIPlayer1;
    [HideInInspector]
    public GameObject UIPlayer2;

    GameObject tempGunFront;
    GameObject tempGunBack;
    #endregion

    //Preload
    bool preloaded = false;

    /// <summary>
    /// Only the "game" scene is handled. On iPad the main camera is lowered to y -0.95, keeping its
    /// x and z, and then the game is set up. Because RestartGame reloads this scene, this also runs
    /// on every restart, not only at launch.
    /// </summary>
    void OnLoadCallback(Scene scene, LoadSceneMode sceneMode)
    {
        if (scene.name == "game")
        {
            if (GUtil.IsIpad())
            {

                UnityEngine.Vector3 oldmainCameraPos = mainCamera.transform.position;
                oldmainCameraPos.y = -0.95f;
                mainCamera.transform.position = oldmainCameraPos;
            }

            CheckLoadingDone();
        }
    }

    /// <summary>
    /// 快速进入战斗页面
    /// </summary>
    public void QuicklyEnterBattlefield()
    {
        // Fades the mask in over UIChangeMaskFadeTime and opens level select in OnUIChangeAnimEnd
        // once the mask is opaque, so the page switch happens behind it.
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(OnUIChangeAnimEnd);
    }

    public void OnUIChangeAnimEnd()
    {
        UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));

        int passLevelNum = 0;

        // Picks the level after the highest one passed, capped at 60: 12 passed gives 13, and 60
        // or more gives 60.
        if(PlayerDataInfo.me.PassLevelNumber < 60)
        {
            passLevelNum = PlayerDataInfo.me.PassLevelNumber + 1;
        }
        else
        {
            passLevelNum = 60;
        }

        // The level table row supplies the region and section that level select jumps to.
        EasyExcelGenerated.level temp = StaticDataHelper.me.GetLevelData(passLevelNum);
        
        int regio = temp.Region;

        int section = temp.Section;

        UI_LevelSelect.gameObject.SetActive(true);

        UI_LevelSelect.RegioSelect.QuicklyEnterRegio(regio);

        UI_LevelSelect.SectionSelect.QuicklyEnterSection(section, passLevelNum);

        // Building clicks stay off while the page is open.
        Physics2DRaycaster.enabled = false;

        LateHideBuilding();
    }


    /// <summary>
    /// Starts the scroll-to-building navigation for level select: clicks are blocked, manual
    /// scrolling is off, the content tweens to x -1534 over 0.6 s, and Update waits for the
    /// level-select building before calling OnScrollBgMoveComplete.
    /// </summary>
    public void NewStartGame()
    {
        BlockClickMask.SetActive(true);
        isGoToTavern = false;

        MainViewMove.scrollRect.enabled = false;

        UI_LevelSelect.RegioSelect.RollToLastPlanet();
        MainViewMove.ScrollConten.DOAnchorPosX(-1534, 0.6f);
        Physics2DRaycaster.enabled = false;
        CurrentPlayBuilding = MainPageBuildingClick.LevelSelectAnim;

        AnimatorCallBack = OnScrollBgMoveComplete;

        IsStartCaluDistant = true;
    }

    /// <summary>
    /// Runs as AnimatorCallBack: fades the mask in, and once it is opaque starts fading it out
    /// while swapping the preparation screen for level select and hiding the building.
    /// </summary>
    public void OnScrollBgMoveComplete()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(() =>
        {
            UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
            UI_Prepare.SetActive(false);
            UI_LevelSelect.gameObject.SetActive(true);
            LateHideBuilding();
        });
    }
    /// <summary>
    /// Builds the battle: the main-screen character is hidden, a battle player prefab for the
    /// selected actor is created at (-1, -4.2) with the selected gun sprite, level data and
    /// attributes are reset or recomputed, the weapon is equipped and the level is entered; the
    /// cameras then move to the origin after their x positions are saved for RestartGame.
    /// </summary>
    public void StartGame(int levelid)
    {
        //创建角色在左侧
        UIPlayer1.gameObject.SetActive(false);
        tempPlayerGo = GUtil.InstancePrefab("player/player_" + PlayerDataInfo.me.SelectActorId, new Vector3(-1f, -4.2f, 0f));
        InitPlayer(tempPlayerGo);


        //set up player
        Player.me.transform.parent = null;

        //重置关卡数据
        Datapool.me.ClearLevelDrop();

        // Level id 0 is treated as level 1, and this normalized id is what CurrentOpenLevel stores
        // at the end.
        if (levelid == 0)
        {
            levelid = 1;
        }
        GUtil.playSound("start2");
        SoundManager.Me.PlayBgm("bgm/bg1", true);
        Datapool.me.Score = 0;
        me.UI_Prepare.SetActive(false);
        UI_CoinBar.SetActive(false);
        LevelManager.me.startBg.SetActive(false);

        HeadPop.gameObject.SetActive(true);

        // The selected-gun data must be refreshed before GetPlayerAttribute and the
        // selectGunLevelData read below.
        Datapool.me.UpdateSelectGunData();
        // The player's fight values: the selected gun, role, stones and equipment.
        Player.me.AttrData = Datapool.me.GetPlayerAttribute();
        // Health and shield start full; Hp is truncated to an int, so 120.7 gives 120 for both
        // MaxHp and Hp.
        Player.me.MaxHp = Player.me.Hp = (int)Player.me.AttrData.Hp;
        Player.me.MaxShield = Player.me.Shield = Player.me.AttrData.Shield;
        Player.me.ShieldRecover = Player.me.AttrData.ShieldRecoverTime;
        Player.me.InitStone();

        // The weapon prefab path is "Weapon/" plus the gun level data's prefab name.
        Player.me.Equip("Weapon/" + Datapool.me.selectGunLevelData.GunPrefab);


        //进入关卡的方式
        LevelManager.me.EnterLevel(levelid);
        me.UI_Gaming.SetActive(true);

        // Saved before both cameras move to (0, 0, -10); RestartGame restores these x values with
        // y set to 0.
        LastMainCameraPosX = mainCamera.transform.position.x;
        LastUICameraPosX = UiCamera.transform.position.x;
        mainCamera.transform.position = new Vector3(0, 0, -10f);
        UiCamera.transform.position = new Vector3(0, 0, -10f);

        UI_Prepare.GetComponent<PrepareUI>().mission.MoveUI();
        Datapool.me.CurrentOpenLevel = levelid;
    }

    /// <summary>
    /// Returns from battle to the main screen by reloading the "game" scene. The loading screen
    /// shown here is hidden again by InitGame once OnLoadCallback runs for the reloaded scene.
    /// </summary>
    public void RestartGame()
    {
        LoadingUI.SetActive(true);

        //延时事件初始
        Singleton<TunerEventMgr>.me.Clear();

        LevelManager.me.ResetPause();
        UI_Gaming.SetActive(false);
        UI_Prepare.SetActive(true);
        Datapool.me.Reset();
        Datapool.me.ReStartGame = 1;
        me.UI_BossProgress.SetActive(false);
        HeadPop.gameObject.SetActive(false);

        // Cameras return to the x positions StartGame saved, with y forced to 0.
        mainCamera.transform.position = new Vector3(LastMainCameraPosX, 0, -10f);
        UiCamera.transform.position = new Vector3(LastUICameraPosX, 0, -10f);

        SceneManager.LoadScene("game");
        // The object pool is cleared after the scene load is requested; the load itself applies on
        // the next frame.
        Singleton<ObjectPool>.me.Clear();
    }

    /// <summary>
    /// PreLoad does its work only on the first call, while InitGame runs on every load of the
    /// "game" scene.
    /// </summary>
    void CheckLoadingDone()
    {
        PreLoad();
        InitGame();
    }

    /// <summary>
    /// Resets the main screen on each load: start UI, building labels, the preparation screen and a
    /// fresh UIPlayer1 for the selected actor; hiding LoadingUI here ends the loading screen shown
    /// in Awake and RestartGame.
    /// </summary>
    public void InitGame()
    {
        startUI.Begin();
        MainPageBuildingClick.SetBudingText();
        UI_Prepare.SetActive(true);
        LoadingUI.SetActive(false);
        CreateUIPlayer1();
    }

    /// <summary>
    /// On the very first entry it writes the starting inventory and runs the intro chain; on later
    /// entries it replays story 27 only if the "PlayStoryStart" flag is still false. Both paths
    /// then refresh time-based data, guns and achievements and slide the main buttons and coin bar
    /// into place over 0.5 s.
    /// </summary>
    public void EnterGame()
    {
        SoundManager.Me.PlayBgm("bgm/bg", true);
        if (Datapool.me.IsFirstEnterGame == 0)
        {
            /*酒馆的一些操作*/
            Datapool.me.IsFirstEnterGame = 1;
            // Starting inventory: 500 Coin, 0 Coin2, role 1, and gun 1 selected and owned at level
            // 1 with star 2; the gun data is refreshed so later reads see gun 1.
            Datapool.me.Coin = 500;
            Datapool.me.Coin2 = 0;
            Datapool.me.SetRoleHave(1);
            Datapool.me.SelectGunId = 1;
            Datapool.me.SetGunHave(1);
            Datapool.me.SetGunLevel(1, 1);
            Datapool.me.SetGunStar(1, 2);
            Datapool.me.UpdateSelectGunData();
            Datapool.me.UpdatePart1 = 20;
            OpenTavern();
            // The intro runs with the mask canvas off, footsteps muted and the music paused;
            // AfterSecondVideo turns each of these back on.
            UIChangeMask.GetComponent<Canvas>().enabled = false;
            Datapool.me.isPlayFootsteps = false;


            SoundManager.Me.PauseBgm();
            CreateUIPlayer1();
            // Pref3 is flushed after all first-entry values have been set.
            Pref3.Flush();
            UI_CoinBar.SetActive(false);
            PlayVideo(1);
            VideoMask1.SetActive(false);

            // The intro continues from the phone page: HidePhonePagePlayVideo plays story 171 or
            // 173, then PlayVideo3, story 1, PlaySecondVideo, story 3 and finally
            // AfterSecondVideo.
            PhonePage.SetActive(true);


        }
        else
        {
            // On later entries story 27 plays only while the "PlayStoryStart" flag in Pref3 is
            // false; the same key is set as the conversation's storageKey before the story starts.
            if (!Pref3.GetBool("PlayStoryStart", false))
            {
                ConversationController.me.storageKey = "PlayStoryStart";
                ConversationController.me.PlayStory(27);
            }
        }

        
        // Both video masks are hidden on every entry, including after the first-entry branch.
        VideoMask1.SetActive(false);
        VideoMask2.SetActive(false);
        TimeCompare.me.CheckTimeUpdateData();

        gunContent.InitGuns();

        UI_Achievement.InitAllItem();

        
        MainPageButton.DOAnchorPosY(0,0.5f);
        SignIcon.DOAnchorPosY(-100f,0.5f);
        UI_CoinBar.GetComponent<RectTransform>().DOAnchorPosY(0, 0.5f);
    }

    /// <summary>
    /// Plays movie 2, then story 3 over the room image, continuing with AfterSecondVideo.
    /// </summary>
    public void PlaySecondVideo()
    {
        PlayVideo(2);
        ConversationController.me.RoomImg.SetActive(true);
        ConversationController.me.PlayStory(3, AfterSecondVideo);

    }

    /// <summary>
    /// Last step of the intro: restores what EnterGame turned off for it, lets the tavern finish
    /// its mask animation, and plays story 27 under the "PlayStoryStart" storage key.
    /// </summary>
    public void AfterSecondVideo()
    {
        ConversationController.me.RoomImg.SetActive(false);
        UIChangeMask.GetComponent<Canvas>().enabled = true;
        SoundManager.Me.ContinueBgm();
        UI_CoinBar.SetActive(true);
        Datapool.me.isPlayFootsteps = true;
        UI_Tavern.OnMaskAnimCallBack();

        ConversationController.me.storageKey = "PlayStoryStart";
        ConversationController.me.PlayStory(27);
    }
    
    /// <summary>
    /// The phone choice picks story 171 when answered and 173 otherwise; both continue to
    /// PlayVideo3.
    /// </summary>
    public void HidePhonePagePlayVideo(bool IsAnswer)
    {
        PhonePage.SetActive(false);

        if (IsAnswer)
        {
            ConversationController.me.PlayStory(171, PlayVideo3);
        }
        else
        {
            ConversationController.me.PlayStory(173, PlayVideo3);
        }
    }
    
    /// <summary>
    /// Plays movie 3, then story 1, which continues to PlaySecondVideo.
    /// </summary>
    public void PlayVideo3()
    {
        PlayVideo(3);
        VideoMask2.SetActive(false);
        ConversationController.me.PlayStory(1, PlaySecondVideo);
    }

    /// <summary>
    /// Replaces the main-screen character: any previous one is destroyed before a new prefab for
    /// the selected actor is created at (0, -3.34), so only one exists at a time; InitPlayer then
    /// sets its gun sprites.
    /// </summary>
    public void CreateUIPlayer1()
    {
        if (UIPlayer1 != null)
            Destroy(UIPlayer1.gameObject);
        tempUIPlayerGo = GUtil.InstancePrefab("UI_Player/uiplayer_" + PlayerDataInfo.me.SelectActorId, new Vector3(0f, -3.34f, 0f));
        UIPlayer1 = tempUIPlayerGo.GetComponent<UIPlayer>();
        InitPlayer(tempUIPlayerGo);
    }

    /// <summary>
    /// Same replacement rule as CreateUIPlayer1 for the second display character, which is parented
    /// under the given transform and placed with a local position and scale.
    /// </summary>
    public void CreateUIPlayer2(Vector3 pos, Vector3 scale, Transform parent)
    {
        if (UIPlayer2 != null)
            Destroy(UIPlayer2.gameObject);
        UIPlayer2 = GUtil.InstancePrefab("UI_Player/uiplayer2_" + PlayerDataInfo.me.SelectActorId);
        InitPlayer(UIPlayer2);


        // Position and scale are applied after parenting, so they are relative to parent;
        // OpenEquipmentUI passes (171, -380, 0) and 157.
        UIPlayer2.transform.SetParent(parent);
        UIPlayer2.transform.localPosition = pos;
        UIPlayer2.transform.localScale = scale;
        
    }

    /// <summary>
    /// Puts the selected gun's small sprite on the playerGo children named "gun_front" and
    /// "gunback"; the sprite name joins the gun id and its star, so gun 1 with star 2 uses
    /// "gunimg_small/GUN1_2". GetComponent is called on both children without a check, so each
    /// needs a SpriteRenderer.
    /// </summary>
    public void InitPlayer(GameObject playerGo)
    {
        int childGunLevel = Datapool.me.GetGunStar(Datapool.me.SelectGunId);
        int selectGunId = Datapool.me.SelectGunId;

        Sprite GunSprite =  Singleton<ObjectPool>.me.GetSprite("gunimg_small/GUN" + selectGunId + "_" + childGunLevel);

        tempGunFront = GUtil.FindGameObjectInChildren("gun_front", playerGo.transform);
        tempGunFront.GetComponent<SpriteRenderer>().sprite = GunSprite;

        tempGunBack = GUtil.FindGameObjectInChildren("gunback", playerGo.transform);
        tempGunBack.GetComponent<SpriteRenderer>().sprite = GunSprite;
    }

    public void ShowMessage(string str)
    {
        me.ErrorInfo.Show(str);
    }

    public void ConvertCoin()
    {
        UI_ConverCoin.SetActive(true);
    }

    public void SignIn()
    {
        UI_SignUp.SetActive(true);
    }

    /// <summary>
    /// Returns at once if Pref3 already has the "iseveryplay" key. Otherwise English sets
    /// IsEveryPlay to 1, Simplified Chinese sets it to 0, and any other language leaves it
    /// unchanged.
    /// </summary>
    void InitRecordingType()
    {
        if (Pref3.HasKey("iseveryplay"))
            return;
        var language = Application.systemLanguage;
        switch (language)
        {
            case SystemLanguage.English:
                Datapool.me.IsEveryPlay = 1;
                break;
            case SystemLanguage.ChineseSimplified:
                Datapool.me.IsEveryPlay = 0;
                break;
        }
    }
    public void ReLiveAd()
    {
        OnReLiveAdCallBack();
    }

    /// <summary>
    /// Sets StopShowAd to 1 before reviving; ClearUp reads this flag.
    /// </summary>
    public void OnReLiveAdCallBack()
    {
        Datapool.me.StopShowAd = 1;
        Relive();
    }

    public void OpenBuyDimondPage()
    {

        UI_Shop.BuyDimondDialog.SetActive(true);
    }

    /// <summary>
    /// Walks the main-screen character into the tavern. Scrolling and clicks are blocked; if the
    /// content is left of x 1550 it first tweens to 1560 over 0.7 s, otherwise the walk starts at
    /// once. The character is flipped horizontally with x scale -1.
    /// </summary>
    public void OpenTavern()
    {
        MainViewMove.scrollRect.enabled = false;
        BlockClickMask.SetActive(true);
        if (MainViewMove.ScrollConten.anchoredPosition.x <1550)
        {
            MainViewMove.ScrollConten.DOAnchorPosX(1560, 0.7f).OnComplete(MovePlayerToTavernDoor);
        }
        else
        {
            MovePlayerToTavernDoor();
        }

        CurrentPlayBuilding = MainPageBuildingClick.RoleDoorAnim;

        UIPlayer1.transform.localScale = new Vector3(-1f, 1f, 1f);

        Physics2DRaycaster.enabled = false;
    }

    /// <summary>
    /// Runs the character to x -18.8 at the main view's speed, keeping y and z. The mover's
    /// completion handler is switched from MainViewMove.OnStop to DoPlayerStop for this walk.
    /// </summary>
    public void MovePlayerToTavernDoor()
    {
        isGoToTavern = true;
        UIPlayer1.ToRun();
        UIPlayer1.GetComponent<MoveToTargetBySpeed>().DOMove(new Vector3(-18.8f, UIPlayer1.transform.position.y, UIPlayer1.transform.position.z), MainViewMove.Speed);
        UIPlayer1.GetComponent<MoveToTargetBySpeed>().OnComplete -= MainViewMove.OnStop;
        UIPlayer1.GetComponent<MoveToTargetBySpeed>().OnComplete += DoPlayerStop;
    }
    /// <summary>
    /// Unsubscribes itself first, so it handles only this one arrival; then idles the character,
    /// opens the tavern door and calls MovePlayer 1.7 s later.
    /// </summary>
    public void DoPlayerStop()
    {
        UIPlayer1.GetComponent<MoveToTargetBySpeed>().OnComplete -= DoPlayerStop;
        UIPlayer1.ToIdle();
        MainViewMove.isRunning = false;

        MainPageBuildingClick.RoleDoorAnim.SetTrigger("open");
        Invoke("MovePlayer", 1.7f);
    }

    /// <summary>
    /// Moves the character to x -22 over 0.8 s, idling when it arrives, and 0.4 s in calls
    /// OnAnimEndOpenTavern, so the mask starts while the character is still walking.
    /// </summary>
    public void MovePlayer()
    {
        isOpenUI = false;

        UIPlayer1.transform.DOMoveX(-22f, 0.8f).OnComplete(()=> 
        {
            UIPlayer1.ToIdle();
        });
        UIPlayer1.ToRun();
        Invoke("OnAnimEndOpenTavern", 0.4f);
    }

    /// <summary>
    /// Stores OnAnimEndOpenTavern as the mask callback and shows the rotating mask at the
    /// character's x, keeping the mask's own y and z.
    /// </summary>
    public void ShowUIChangeAnim()
    {
        UIChangeMaskCallBack = OnAnimEndOpenTavern;
        UIChangAnimRot.DisPlayMask(new Vector3(UIPlayer1.transform.position.x, UIChangAnimRot.transform.position.y, UIChangAnimRot.transform.position.z));
    }

    /// <summary>
    /// Fades the mask in and, once opaque, fades it out while showing the tavern and hiding the
    /// building. If IsFirstEnterGame is still 0 when this runs, the tavern object is deactivated
    /// right away.
    /// </summary>
    public void OnAnimEndOpenTavern()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(() =>
        {
            UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
            UI_Tavern.gameObject.SetActive(true);
            LateHideBuilding();
        });
        if (Datapool.me.IsFirstEnterGame == 0)
        {
            UI_Tavern.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Opens achievements with the mask pattern: clicks and building clicks are blocked, the mask
    /// fades in, and OnAnimEndOpenAchievement swaps pages behind it. OpenSettingPage and
    /// OpenShopPage follow the same steps.
    /// </summary>
    public void OpenAchievementPage()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(OnAnimEndOpenAchievement);
        isGoToTavern = false;
        BlockClickMask.SetActive(true);
        Physics2DRaycaster.enabled = false;
    }

    /// <summary>
    /// Starts the fade-out, activates the page and hides the building, so the fade-out runs while
    /// the page is already visible.
    /// </summary>
    public void OnAnimEndOpenAchievement()
    {
        UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
        UI_Achievement.gameObject.SetActive(true);
        LateHideBuilding();
    }

    public void OpenSettingPage()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(OnAnimEndOpenSetting);
        isGoToTavern = false;
        BlockClickMask.SetActive(true);
        Physics2DRaycaster.enabled = false;
    }

    public void OnAnimEndOpenSetting()
    {
        UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
        UI_Setting.gameObject.SetActive(true);
        LateHideBuilding();
    }

    public void OpenShopPage()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(OnAnimEndOpenShop);
        isGoToTavern = false;
        BlockClickMask.SetActive(true);
        Physics2DRaycaster.enabled = false;
    }

    /// <summary>
    /// Also hides ShopNewIcon when the shop opens.
    /// </summary>
    public void OnAnimEndOpenShop()
    {
        UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
        ShopNewIcon.SetActive(false);
        UI_Shop.gameObject.SetActive(true);
        LateHideBuilding();
    }

    public void BottomButtonIn()
    {
    }

    /// <summary>
    /// Scroll-to-building navigation for the gun list, like NewStartGame but tweening to x 1283,
    /// waiting for the gun-list building, and setting gunContent.isShouldHideIcon.
    /// </summary>
    public void OpenSelectUI()
    {
        BlockClickMask.SetActive(true);
        isGoToTavern = false;
        MainViewMove.scrollRect.enabled = false;
        MainViewMove.ScrollConten.DOAnchorPosX(1283, 0.6f);
        CurrentPlayBuilding = MainPageBuildingClick.GunListAnim;
        Physics2DRaycaster.enabled = false;
        AnimatorCallBack = OnSelectUIMoveComplete;

        IsStartCaluDistant = true;
        gunContent.isShouldHideIcon = true;
    }

    /// <summary>
    /// Once the mask is opaque, hides the compose marker and swaps the preparation screen for the
    /// gun list.
    /// </summary>
    public void OnSelectUIMoveComplete()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(() =>
        {
            UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
            GunCanComposeIcon.SetActive(false);
            UI_Prepare.SetActive(false);
            UI_GunList.gameObject.SetActive(true);
            LateHideBuilding();
        });
    }

    /// <summary>
    /// Invokes MainPageBuildingClick's OpenOneLevelPage delegate when one is set, then hides the
    /// preparation screen; each page-opening callback above ends with this call.
    /// </summary>
    public void LateHideBuilding()
    {
        if (MainPageBuildingClick.OpenOneLevelPage != null)
        {
            MainPageBuildingClick.OpenOneLevelPage();
        }
        UI_Prepare.SetActive(false);
    }

    /// <summary>
    /// Runs when the character has stopped: clears isOpenUI, triggers the current building's door
    /// if one is set, and shows the rotating mask 0.4 s later.
    /// </summary>
    public void PlayerArrivalTargetPos()
    {
        isOpenUI = false;

        if (CurrentPlayBuilding != null)
        {
            CurrentPlayBuilding.SetTrigger("open");
        }
        Invoke("ShowUIChangeMask", 0.4f);
    }

    public void ShowUIChangeMask()
    {
        UIChangAnimRot.DisPlayMask(new Vector3(UIPlayer1.transform.position.x, UIChangAnimRot.transform.position.y, UIChangAnimRot.transform.position.z));
    }

    /// <summary>
    /// Treats the character as arrived only when its x exactly equals the value SetUIPlayerState
    /// recorded, meaning it has not moved since.
    /// </summary>
    public void CheckUIPlayerIsMove()
    {
        if (UIPlayer1.transform.position.x == LastUIPlayerPosX)
        {
            PlayerArrivalTargetPos();
        }
    }

    /// <summary>
    /// Stops the character's movement, blocks clicks and records its x for CheckUIPlayerIsMove.
    /// </summary>
    public void SetUIPlayerState()
    {
        isOpenUI = true;
        UIPlayer1.GetComponent<MoveToTargetBySpeed>().Stop();
        LastUIPlayerPosX = UIPlayer1.transform.position.x;
        BlockClickMask.SetActive(true);
    }

    /// <summary>
    /// Scroll-to-building navigation for equipment: tweens to x -36, waits for the equipment-bag
    /// building, and first creates the second display character under EquiPageRoleImgParent.
    /// </summary>
    public void OpenEquipmentUI()
    {
        BlockClickMask.SetActive(true);
        isGoToTavern = false;
        MainViewMove.scrollRect.enabled = false;
        MainViewMove.ScrollConten.DOAnchorPosX(-36, 0.6f);
        CurrentPlayBuilding = MainPageBuildingClick.EquipmentBagAnim;
        Physics2DRaycaster.enabled = false;
        //创建玩家2 出现在右侧

        CreateUIPlayer2(new Vector3(171f, -380f, 0), new Vector3(157f, 157f, 157f), EquiPageRoleImgParent);

        AnimatorCallBack = OnEquimentMoveComplete;

        IsStartCaluDistant = true;
    }

    /// <summary>
    /// Swaps the preparation screen for the equipment page once the mask is opaque.
    /// </summary>
    public void OnEquimentMoveComplete()
    {
        UIChangeMask.gameObject.SetActive(true);
        UIChangeMask.DOFade(1f, UIChangeMaskFadeTime).OnComplete(() =>
        {
            UIChangeMask.DOFade(0f, UIChangeMaskFadeTime).OnComplete(() => UIChangeMask.gameObject.SetActive(false));
            UI_Prepare.SetActive(false);
            UI_Equipment.gameObject.SetActive(true);
            LateHideBuilding();
        });
    }
    /*======================
     -----战斗界面------
     *=====================*/
    public void OnReliveBuy()
    {
        // With ads removed the player revives at once. Otherwise a tip slides to y 0 over 0.5 s
        // and HideTip runs 1.5 s after it arrives; IsNeedShowAd is set to 1 and the player revives
        // without waiting for the tip.
        if (Datapool.me.RemoveAd == 1)
        {
            Relive();
            return;
        }

        ReliveAdTip.gameObject.SetActive(true);
        ReliveAdTip.DOAnchorPosY(0, 0.5f).OnComplete(()=> 
        {
            Invoke("HideTip",1.5f);
        });

        Datapool.me.IsNeedShowAd = 1;

        Relive();
    }

    /// <summary>
    /// Slides the tip back down to y -75 over 0.5 s and deactivates it when done.
    /// </summary>
    void HideTip()
    {
        ReliveAdTip.DOAnchorPosY(-75, 0.5f).OnComplete(()=> 
        {
            ReliveAdTip.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// A diamond revive costs 6 Coin2: with 10 the balance drops to 4 and the player revives; with
    /// 5 nothing changes and no revive happens.
    /// </summary>
    public void OnReliveDiamond()
    {
        if (Datapool.me.Coin2 >= 6)
        {
            Datapool.me.Coin2 -= 6;
        }
        else
        {
            return;
        }

        Relive();
    }

    /// <summary>
    /// Shared by every revive path: hides the revive page, then revives the player and the level.
    /// </summary>
    void Relive()
    {
        UI_Relive.gameObject.SetActive(false);
        Player.me.Relive();
        LevelManager.me.ReLive();
    }

	/// <summary>
	/// Declining revival hides the page and runs the end-of-run step.
	/// </summary>
	public void GiveUpRelive()
    {
        UI_Relive.gameObject.SetActive(false);
        ClearUp();
    }
    /// <summary>
    /// Copies the current Score into TopScore and calls StopRecording unless StopShowAd is 1.
    /// </summary>
    public void ClearUp()
    {
        Datapool.me.TopScore = Datapool.me.Score;
        if (Datapool.me.StopShowAd != 1)
            StopRecording();
    }
    public void StopRecording()
    {
    }

    /// <summary>
    /// Cancels this component's pending Invoke calls, such as MovePlayer, OnAnimEndOpenTavern,
    /// ShowUIChangeMask and HideTip.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke();
    }

    /*======================
     -----Everyplay------
     *=====================*/
    public void OnStopRecording()
    {
    }
    public void OnFinishPreview(string activityType)
    {

    }

    #region PreLoad
    /// <summary>
    /// Loads the sound table, the background tracks and one instance of each battle prefab. The
    /// preloaded flag limits this to the first "game" scene load; without it, Dictionary.Add would
    /// throw on the repeated sound IDs after a restart.
    /// </summary>
    public void PreLoad()
    {
        if (preloaded)
            return;
        preloaded = true;

        // Each sound row is stored by ID and its clip loaded under the "sound/" plus PathId key
        // that playSound and StopSound use; two rows with the same ID would make Add throw.
        IList<sound> soundList = StaticDataHelper.me.GetSoundinfo();
        for (int i = 0 ; i < soundList.Count; ++i){
            sound data = soundList[i];
            SoundStructMap.Add(data.ID, data);
            SoundManager.Me.Load("sound/" + data.PathId);
        }

        // The track names match the bgm/bg and bgm/bg1 tracks played by EnterGame,
        // PausePageReStart and StartGame.
        SoundManager.Me.LoadBgm("bg");
        SoundManager.Me.LoadBgm("bg1");

        // Each prefab below is instantiated once, and a DestoryOnAwake component is added to that
        // instance.
        GUtil.InstancePrefab("bullet/bullet").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/enemybomb/enemy1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/enemybomb/enemy3").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/enemybomb/enemy4").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/enemybomb/enemy5").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/enemybomb/enemy6").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/enemybomb/enemy7").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/broken").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/bullet_bomb").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/explosion").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/hit").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/1_1/1_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/bee_boss_1").AddComponent<DestoryOnAwake>();

        GUtil.InstancePrefab("enemy/beeHomeLeft").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/5_1/5_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/4_1/4_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/3_1/3_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/2_1/2_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/fire_0").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/8_1/8_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/6_1/6_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/shells_0").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy/7_1/7_1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy_bullet/beewithgunbullet").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy_bullet/spiderbullet").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("enemy_extra/bee_bomb").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("function/BG").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("function/enemy_intro").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("function/warning").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/coin1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/coin2").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/coin3").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item1").AddComponent<DestoryOnAwake>();

        GUtil.InstancePrefab("Item/item3").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item4").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item5").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item_gun1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item_gun2").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item_gun3").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("Item/item_gun4").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg2").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg3").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg4").AddComponent<DestoryOnAwake>();

        GUtil.InstancePrefab("levelbg/bg5").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg6").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg7").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg8").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg9").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg10").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg11").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg12").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg13").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg14").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/bg_powerUp").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("levelbg/boss1").AddComponent<DestoryOnAwake>();
        GUtil.InstancePrefab("effect/flash_effect_img").AddComponent<DestoryOnAwake>();
    }
    #endregion
}
