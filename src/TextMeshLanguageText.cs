/*
 * Fills a TextMesh with the string for langId in the current language. It subscribes to
 * Datapool.me.OnLanguageChanged in Awake and unsubscribes in OnDestroy. There is no OnEnable
 * refresh, so the text changes only on that event or when a caller invokes SetText.
 */
using UnityEngine;
using DG.Tweening;

public class TextMeshLanguageText : MonoBehaviour {

    TextMesh txt;
    //文本ID对应表index
    public int langId;
    /// <summary>
    /// Tracks the language group (1 English, 2 Chinese) like the UI variants do, but no font is
    /// assigned from it.
    /// </summary>
    public int fontid;

    private void Awake()
    {
        txt = GetComponent<TextMesh>();

        Datapool.me.OnLanguageChanged += SetText;
    }

    void OnDestroy()
    {
        Datapool.me.OnLanguageChanged -= SetText;
    }

    public void SetText()
    {
        // An id of 0 or below, or a missing TextMesh, leaves the text as it is.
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
                    }
                    break;
                case 2:
                    tempStr = info.SimplifiedChinese;
                    if (fontid != 2)
                    {
                        fontid = 2;
                    }
                    break;
                case 3:
                    tempStr = info.TraditionalChinese;
                    if (fontid != 2)
                    {
                        fontid = 2;

                    }
                    break;
                default:
                    tempStr = info.English;
                    break;

            }
        }
        return tempStr;
    }


    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
}
