/*
 * Fills this container with one gun item for each id from 1 to Contant.gunNumber, built from the
 * ui/gunitem prefab, and refreshes the existing items whenever the container is re-enabled. Only
 * gun 1 gets a FindTargetPanel, with id 9.
 */
using UnityEngine;

public class Gun_Content : MonoBehaviour {

    public bool isShouldHideIcon = false;

    void OnEnable()
    {
        if (transform.childCount > 0)
        {
            Refush();
        }
    }

	void Start () {
	}

    public void InitGuns()
    {
        var gun = CreateGun(1);
        var findtarPanel = gun.AddComponent<FindTargetPanel>();
        findtarPanel.id = 9;

		for (int i = 2; i <= Contant.gunNumber; ++i)
        {
            Datapool.me.GetGunHave(i);
            CreateGun(i);
        }
    }
    public GameObject CreateGun(int id)
    {
        var obj = GUtil.InstancePrefab("ui/gunitem");
        //显示在菜单上的枪    
        obj.transform.parent = this.transform;
        // Reparenting through transform.parent keeps the world scale, so the local scale is reset
        // to 1 to match the container.
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.position = Vector3.zero;
        var ui = obj.GetComponent<UI_GunItem>();
        ui.id = id;
        ui.Init();
        return obj;
    }

    public void Refush()
    {
        var gunitems = GetComponentsInChildren<UI_GunItem>();
        foreach(var item in gunitems)
        {
            item.Refush();
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
