using UnityEngine;

/// <summary>
/// Sets the explosion damage percent from the selected gun level.
/// </summary>
public class RPG_BaoZhaPercentInit : MonoBehaviour
{
    void Awake()
    {
        BulletHurtPercent bullet = GetComponent<BulletHurtPercent>();
        // Objects without BulletHurtPercent are left as they are.
        if (bullet!=null)
        {
            bullet.percent = Datapool.me.selectGunLevelData.Desc4Number;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
