/*
 * Shows a localized string on the sibling Text component and swaps its font to match the current
 * language. Awake caches the Text and OnEnable refreshes it. From Start until OnDestroy the script
 * also refreshes on every Datapool.me.OnLanguageChanged event, even while disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageText : MonoBehaviour {

    Text txt;
    //文本ID对应表index
    public int langId;
    /// <summary>
    /// Last font applied: 1 for English, 2 for the Chinese font that Simplified and Traditional
    /// share; it skips reassigning the font while the language stays in the same group.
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
        // A langId of 0 or below leaves the text untouched.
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
                        txt.font = Startup.me.font_en;
                    }
                    break;
                case 2:
                    tempStr = info.SimplifiedChinese;
                    if (fontid != 2)
                    {
                        fontid = 2;
                        txt.font = Startup.me.font_zh;
                    }
                    break;
                case 3:
                    tempStr = info.TraditionalChinese;
                    if (fontid != 2)
                    {
                        fontid = 2;
                        txt.font = Startup.me.font_zh;

                    }
                    break;
                default:
                    tempStr = info.English;
                    break;

            }
        }
        // An id with no table row gives an empty string; an unknown language code gives English
        // text without touching the font.
        return tempStr;
    }

    void Update()
    {
        
    }
}
