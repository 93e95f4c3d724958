/*
 * Same localization flow as LanguageText, but with the bordered font variants from Startup.me: the
 * text comes from the language table by langId, and the font follows the language group. OnEnable
 * runs after Awake, so txt is cached before the first refresh. The OnLanguageChanged subscription
 * only begins in Start, and removing it in OnDestroy is harmless even if Start never ran.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageText_Border : MonoBehaviour {

    Text txt;
    //文本ID对应表index
    public int langId;
    /// <summary>
    /// Records whether the English (1) or Chinese (2) bordered font is set, so switching between
    /// Simplified and Traditional leaves the font alone.
    /// </summary>
    public int fontid;


    private void Awake()
    {
        txt = GetComponent<Text>();
    }

    void Start () {
        Datapool.me.OnLanguageChanged += SetText;
    }

    void OnDestroy()
    {
        Datapool.me.OnLanguageChanged -= SetText;
    }

    void OnEnable()
    {
        SetText();
    }

    void SetText()
    {
        if (langId > 0 && txt!=null)
        {
            txt.text = GetLanguageText(langId);
        }
    }

    public string GetLanguageText(int id)
    {
        string tempStr = "";
        EasyExcelGenerated.language info = StaticDataHelper.me.GetLanguageinfo(id);
        if (info != null)
        {
            switch (Datapool.me.Language)
            {
                case 1:
                    tempStr = info.English;
                    if (fontid != 1)
                    {
                        fontid = 1;
                        txt.font = Startup.me.font_en_Border;
                    }
                    break;
                case 2:
                    tempStr = info.SimplifiedChinese;
                    if (fontid != 2)
                    {
                        fontid = 2;
                        txt.font = Startup.me.font_zh_Border;
                    }
                    break;
                case 3:
                    tempStr = info.TraditionalChinese;
                    if (fontid != 2)
                    {
                        fontid = 2;
                        txt.font = Startup.me.font_zh_Border;

                    }
                    break;
                default:
                    tempStr = info.English;
                    break;

            }
        }
        // Empty when the id has no table row.
        return tempStr;
    }
    void Update () {
        
	}
}
