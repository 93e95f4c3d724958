/*
 * Fills the text fields each time the object is enabled, using gun and leveldata, which must be
 * assigned before activation. Values use the f1 format with one decimal place, so 3 shows as 3.0.
 * The level follows the gun name after a plus sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GunMaxLevel : MonoBehaviour {
    public Text GunName;
    public Text Attribute1Desc;
    public Text Attribute2Desc;
    public Text Attribute3Desc;
    public Text Attribute4Desc;
    public Text Attribute5Desc;
    public int level;
    public EasyExcelGenerated.gun gun;
    public GunLevelInfo leveldata;

    public void OnEnable()
    {
        GunName.text = gun.Name + "  +" + level + "  终极";
        Attribute1Desc.text = leveldata.Desc3 + "     " + leveldata.Desc3Number.ToString("f1") ;
        Attribute2Desc.text = leveldata.Desc5 + "     " + leveldata.Desc5Number.ToString("f1");
        Attribute3Desc.text = "装填时间     " + leveldata.ReLoadTime.ToString("f1");
        Attribute4Desc.text = leveldata.Desc4 + "     " + leveldata.Desc4Number.ToString("f1"); 
    }

    // Use this for initialization
    void Start () {
		
	}
}
