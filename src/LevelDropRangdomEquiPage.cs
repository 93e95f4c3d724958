/*
 * Fills a popup showing the three equipment kinds that can drop at random from a level, all
 * labelled with the given level. Init writes the level into each text, loads one sprite tier per
 * 10-level band from Resources, resizes the images to their sprites and activates the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDropRangdomEquiPage : MonoBehaviour
{
    public Text Equi1LevelText;
    public Text Equi2LevelText;
    public Text Equi3LevelText;

    public Image Equip1Img;
    public Image Equip2Img;
    public Image Equip3Img;
    void Start()
    {
    }

    public void Init(int levelId)
    {
       
        Equi1LevelText.text = levelId.ToString();
        Equi2LevelText.text = levelId.ToString();
        Equi3LevelText.text = levelId.ToString();

        // Bands are 1–10, 11–20 and so on up to 51–60, so levelId 15 loads the tier-2 sprites
        // glass2, dun2 and clothing2. Outside 1–60 no branch runs and the images keep the sprites
        // from the previous call.
        if(levelId >= 1 && levelId <= 10)
        {
            Equip1Img.sprite = Resources.Load<Sprite>("equiment/glass1");
            Equip2Img.sprite = Resources.Load<Sprite>("equiment/dun1");
            Equip3Img.sprite = Resources.Load<Sprite>("equiment/clothing1");
        }
        else if(levelId >= 11 &&  levelId <= 20)
        {
            Equip1Img.sprite = Resources.Load<Sprite>("equiment/glass2");
            Equip2Img.sprite = Resources.Load<Sprite>("equiment/dun2");
            Equip3Img.sprite = Resources.Load<Sprite>("equiment/clothing2");
        }
        else if(levelId >= 21 && levelId <= 30)
        {
            Equip1Img.sprite = Resources.Load<Sprite>("equiment/glass3");
            Equip2Img.sprite = Resources.Load<Sprite>("equiment/dun3");
            Equip3Img.sprite = Resources.Load<Sprite>("equiment/clothing3");
        }
        else if(levelId >= 31 && levelId <= 40)
        {
            Equip1Img.sprite = Resources.Load<Sprite>("equiment/glass4");
            Equip2Img.sprite = Resources.Load<Sprite>("equiment/dun4");
            Equip3Img.sprite = Resources.Load<Sprite>("equiment/clothing4");
        }
        else if(levelId >= 41 && levelId <= 50)
        {
            Equip1Img.sprite = Resources.Load<Sprite>("equiment/glass5");
            Equip2Img.sprite = Resources.Load<Sprite>("equiment/dun5");
            Equip3Img.sprite = Resources.Load<Sprite>("equiment/clothing5");
        }
        else if(levelId >= 51 && levelId <= 60)
        {
            Equip1Img.sprite = Resources.Load<Sprite>("equiment/glass6");
            Equip2Img.sprite = Resources.Load<Sprite>("equiment/dun6");
            Equip3Img.sprite = Resources.Load<Sprite>("equiment/clothing6");
        }

        // Native size follows the sprites just loaded, so it must come after the band selection.
        Equip1Img.SetNativeSize();
        Equip2Img.SetNativeSize();
        Equip3Img.SetNativeSize();

        // Activation happens here, so callers only call Init; LevelDropItemInfo.OnPointerUp hides
        // the page again.
        this.gameObject.SetActive(true);
    }
}
