/*
 * Handles the main-page buildings. It registers itself on Startup.me in Awake, forwards building
 * taps to Startup.me screens, and shows or hides three of the buildings. While enabled it
 * subscribes to the static OpenOneLevelPage and CloseOneLevelPage actions, so any code invoking
 * them hides or shows those buildings. ShowBuilding and HideBuilding never toggle RoleDoor.
 */
using UnityEngine;

public class MainPageBuildingClick : MonoBehaviour
{
    //建筑物
    public GameObject GunListBuilding;
    public GameObject EquimentBagBuilding;
    public GameObject LevelSelectBuilding;
    public GameObject RoleDoor;

    //建筑物动画
    public Animator GunListAnim;
    public Animator EquipmentBagAnim;
    public Animator LevelSelectAnim;
    public Animator RoleDoorAnim;

    public TextMeshLanguageText[] BuildingText;

    public static System.Action OpenOneLevelPage;
    public static System.Action CloseOneLevelPage;

    private void Awake()
    {
        Startup.me.MainPageBuildingClick = this;
    }

    // Start is called before the first frame update
    void Start()
    {

        // Overwrites the Animator fields with components from the building objects, replacing any
        // values set in the Inspector.
        GunListAnim = GunListBuilding.GetComponent<Animator>();
        EquipmentBagAnim = EquimentBagBuilding.GetComponent<Animator>();
        LevelSelectAnim = LevelSelectBuilding.GetComponent<Animator>();
        RoleDoorAnim = RoleDoor.GetComponent<Animator>();

        // A ReStartGame value of 1 is consumed once here: it is reset to 0, the building texts are
        // refreshed and the buildings are hidden.
        if (Datapool.me.ReStartGame == 1)
        {
            Datapool.me.ReStartGame = 0;
            SetBudingText();
            HideBuilding();
        }



    }

    private void OnEnable()
    {
        // The actions are static and outlive this instance. Removing the handlers in OnDisable
        // keeps a disabled instance from being called and stops re-enabling from adding them
        // twice.
        OpenOneLevelPage += HideBuilding;
        CloseOneLevelPage += ShowBuilding;
    }

    private void OnDisable()
    {
            OpenOneLevelPage -= HideBuilding;
            CloseOneLevelPage -= ShowBuilding;
    }

    public void GunLiskClick()
    {
        Startup.me.OpenSelectUI();
    }

    public void EquimentClick()
    {
        Startup.me.OpenEquipmentUI();
    }

    public void LevelClick()
    {
        Startup.me.NewStartGame();
    }

    public void TavernClick()
    {


        Startup.me.OpenTavern();
    }

    public void ShowBuilding()
    {
        GunListBuilding.SetActive(true);
        EquimentBagBuilding.SetActive(true);
        LevelSelectBuilding.SetActive(true);
    }

    public void HideBuilding()
    {
        GunListBuilding.SetActive(false);
        EquimentBagBuilding.SetActive(false);
        LevelSelectBuilding.SetActive(false);
    }

    public void SetBudingText()
    {
        for (int i = 0; i < BuildingText.Length; i++)
        {
            BuildingText[i].SetText();
        }
    }



}
