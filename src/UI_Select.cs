using UnityEngine;

public class UI_Select : MonoBehaviour {

	// Use this for initialization
	void Start () {
 
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Closes through the shared Startup reference rather than through this object directly.
    /// </summary>
    public void Close()
    {
        Startup.me.UI_Select.gameObject.SetActive(false);
    }

    /// <summary>
    /// 升级
    /// </summary>
    public void Upgrade()
    {
    }


    public void Select()
    {

    }

    /// <summary>
    /// 购买
    /// </summary>
    public void Buy()
    {
    }

    public void Photo()
    {
    }
}
