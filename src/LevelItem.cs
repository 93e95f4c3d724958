/*
 * Button handler for one level tile. It loads LevelId into the level detail page, shows that page
 * in place of the section select, disables the section close button and creates the player figure
 * for the detail view.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    public int LevelId;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    public void Btn_OpenLevelDetailPage()
    {
        //打开和刷新关卡详细界面的数据
        Startup.me.UI_LevelSelect.LevelDetail.Init(LevelId);
        Startup.me.UI_LevelSelect.LevelDetail.gameObject.SetActive(true);
        Startup.me.UI_LevelSelect.SectionSelect.gameObject.SetActive(false);
        Startup.me.UI_LevelSelect.SectionSelect.ArrowOut();
        Startup.me.UI_LevelSelect.SectionSelect.BtnClose.interactable = false;
        //创建玩家
        Startup.me.CreateUIPlayer2(new Vector3(1.3f,31f),new Vector3(170, 170, 170),Startup.me.LevelRoleImgParent);
    }
}
