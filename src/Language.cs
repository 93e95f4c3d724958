/*
 * On Awake, unless the preference key iseveryplay already exists, sets Datapool.me.IsEveryPlay to
 * 1 for an English system language or 0 for Simplified Chinese, leaving it unchanged otherwise.
 */
using UnityEngine;

public class Language : MonoBehaviour {

    private void Awake()
    {
        Init();
    }


    // Use this for initialization
    void Start ()
    {

    }

	void Init()
    {
        if(Pref3.HasKey("iseveryplay"))
        {
            return;
        }

        if (Application.systemLanguage == SystemLanguage.English)
        {
            Datapool.me.IsEveryPlay = 1;
        }
        else if(Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            Datapool.me.IsEveryPlay = 0;
        }
    }
}
