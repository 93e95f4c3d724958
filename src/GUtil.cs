/*
 * Static helpers for a Unity game: random numbers, screen-shape checks, localized text lookup,
 * string and time conversions, hierarchy searches, prefab instantiation and raycasts. All
 * randomness here except the path-only InstancePrefab draws from one System.Random created on
 * first use through the Random property. The one- and two-argument InstancePrefab overloads funnel
 * into the three-argument one, and InstancePrefab<T> takes its result from GetSingletonComponent.
 * The static fields tempGUID and languageText only hold the latest value computed by NewGuid and
 * GetLanguageString.
 */
using Anima2D;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

public class GUtil
{


    /// <summary>
    /// Backing field for the Random property; it stays null until the first random call.
    /// </summary>
    private static Random random = null;
    /// <summary>
    /// Holds the last counter value read by NewGuid.
    /// </summary>
    private static int tempGUID;
    //随机生成指定范围内的整数 ,不包括右区间值
    public static int Range(int min, int max)
    {
        // Next excludes max, so Range(1, 4) yields 1, 2 or 3, and Range(5, 5) yields 5;
        // System.Random throws ArgumentOutOfRangeException when min exceeds max.
        return Random.Next(min, max);
    }
    /// <summary>
    /// 是否为iphonex
    /// </summary>
    /// <returns></returns>
    public static bool IsIphoneX() {
        // Exact pixel match only: portrait 1125x2436 returns true, while the same screen reported
        // as 2436x1125 in landscape returns false.
        if (Screen.height == 2436 && Screen.width == 1125) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否为iPad
    /// </summary>
    /// <returns></returns>
    public static bool IsIpad() {
        float a = Screen.height;
        float b = Screen.width;
        float c = 1080f;
        float d = 1920f;
        // Compares width/height with 1080/1920 = 0.5625 in floats to avoid integer division; a
        // 1536x2048 screen gives 0.75 and returns true, a 1125x2436 screen gives about 0.46 and
        // returns false.
        return b / a > c / d;
    }
    //随机生成指定范围内的浮点数 
    public static float Range(float min, float max)
    {
        // NextDouble lies in [0, 1), so the result lies in [min, max); with min 2, max 4 and a
        // draw of 0.5 it returns 3.
        return min + (max - min) * (float)Random.NextDouble();
    }
    /// <summary>
    /// 生成guid
    /// </summary>
    /// <returns></returns>
    public static string NewGuid()
    {     
        // Reads the stored counter (default 1), saves it plus one and returns that same
        // incremented value, so with nothing stored the first call stores and returns "2", and the
        // next returns "3".
        tempGUID = Pref3.GetInt("GUID", 1);
        Pref3.SetInt("GUID", tempGUID + 1);
        return (tempGUID+1).ToString();
    }
    /// <summary>
    /// Shared by every GetLanguageString call; it keeps only the last result.
    /// </summary>
    static string languageText = "";
    /// <summary>
    /// 获取语言信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetLanguageString(int id) {


        EasyExcelGenerated.language info = StaticDataHelper.me.GetLanguageinfo(id);
        // Language code 1 maps to English, 2 to Simplified Chinese, 3 to Traditional Chinese; any
        // other code falls back to English.
        switch (Datapool.me.Language)
        {
            case 1:
                languageText = info.English;
                break;
            case 2:
                languageText = info.SimplifiedChinese;
                break;
            case 3:
                languageText = info.TraditionalChinese;
                break;
            default:
                languageText = info.English;
                break;

        }
        return languageText;
    }
    /// <summary>
    /// 空判定
    /// </summary>
    /// <param name="obj"></param>
    public static void NullDebugError(System.Object obj)
    {
        if (obj == null)
        {
            // Only logs; a null argument does not stop the caller.
            Debug.LogError("Null");
        }
    }
    /// <summary>
    /// 设置枪图片
    /// </summary>
    /// <param name="id"></param>
    /// <param name="obj"></param>
    public static void SetGunImg(int id, Image img)
    {
        // Builds a Resources path such as "gunimg\gun3" for id 3; when no sprite loads,
        // Resources.Load gives null and the image's sprite is cleared.
        Sprite sprite = Resources.Load<Sprite>("gunimg\\gun" + id);
        img.sprite = sprite;
    }

    //随机true或false
    public static bool RandomBool()
    {
        // Next(0, 2) returns 0 or 1 and Convert.ToBoolean maps 1 to true, giving even odds.
        return Convert.ToBoolean(Random.Next(0, 2));
    }

    //播放声音
    public static void playSound(string name)
    {
        // The name is relative to the "sound/" folder, so "shot" plays "sound/shot".
        SoundManager.Me.Play("sound/" + name);
    }
    /// <summary>
    /// 获取Tuner数据表中的某一个值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tableName">表名</param>
    /// <param name="index">值的索引</param>
    /// <returns></returns>
    public static T GetStruct<T>(string tableName, int index) where T : Tuner.Data.ITDStruct, new()
    {
        // Looks up the table by name on TDRoot.me and returns the row at index.
        return Tuner.Data.TDRoot.me.getTable(tableName).GetStruct<T>(index);
    }
    /// <summary>
    /// 获取Tuner数据表中的所有值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public static T[] GetAllStruct<T>(string tableName) where T : Tuner.Data.ITDStruct, new()
    {
        // Same table lookup as GetStruct, but returns every row.
        return Tuner.Data.TDRoot.me.getTable(tableName).GetAllStruct<T>();
    }
    /// <summary>
    /// 字符串转化为坐标数组[0]为x坐标，[1]为y坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Vector2 GetPos(string pos)
    {
        // Expects "x_y" with whole numbers: "3_5" gives (3, 5); Convert.ToInt32 throws
        // FormatException on "3.5_5", a string without '_' throws IndexOutOfRangeException, and
        // parts after the second are ignored.
        string[] posArray = pos.Split('_');
        return new Vector2(Convert.ToInt32(posArray[0]), Convert.ToInt32(posArray[1]));
    }
    /// <summary>
    /// Vector2转化为字符串
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static string GetPos(Vector2 pos)
    {
        // Components print through float.ToString, so (3.5, 2) becomes "3.5_2", which
        // GetPos(string) cannot parse; only whole-number vectors round-trip.
        return pos.x + "_" + pos.y;
    }
    /// <summary>
    /// Same "x_y" format as the Vector2 overload, so (3, 5) gives "3_5".
    /// </summary>
    public static string GetPos(int x, int y)
    {
        return x + "_" + y;
    }

    //随机true或false，不均匀
    public static bool RandomBool(float probability)
    {
        // NextDouble is below 1, so probability 0 never returns true, 1 or more always does, and
        // 0.3 returns true about 30% of the time.
        if ((float)Random.NextDouble() < probability)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private static Random Random
    {
        get
        {
            // Created once and then reused, so every caller shares one random sequence.
            if (random == null)
            {
                random = new Random();
            }
            return random;
        }
    }

    public static DateTime GetTimeFromBinaryString(string str)
    {
        // Pairs with GetTimeBinaryString, since ToBinary and FromBinary keep the DateTime's Kind;
        // long.Parse throws on an empty or non-numeric string.
        return DateTime.FromBinary(long.Parse(str));
    }
    //获取时间字符串
    public static string GetTimeBinaryString(DateTime dt)
    {
        return dt.ToBinary().ToString();
    }
    //安全计算a和b的差值
    public static float Distance(float a, float b)
    {
        // The order of the arguments does not matter: Distance(3, -2) and Distance(-2, 3) both
        // give 5.
        return Mathf.Abs(a - b);
    }

    //激活物体
    public static void ShowGameObject(GameObject go)
    {
        // Checks activeInHierarchy, not activeSelf, so under an inactive parent the object is set
        // active yet stays hidden until the parent is shown; null is ignored.
        if ((go != null) && !go.activeInHierarchy)
        {
            go.SetActive(true);
        }
    }

    //隐藏物体
    public static void HideGameObject(GameObject go)
    {
        // Under an inactive parent activeInHierarchy is already false, so nothing changes and the
        // object's own active flag stays true.
        if ((go != null) && go.activeInHierarchy)
        {
            go.SetActive(false);
        }
    }
    //判断float的正负性,转化为-1和0还是1
    public static float Normalized(float a)
    {
        // Returns the sign of a: 2.5 gives 1, -0.1 gives -1, and 0 or NaN gives 0 because both
        // comparisons are false for NaN.
        if (a > 0)
        {
            return 1;
        }
        else if(a<0)
        {
            return -1;
        }
        return 0;
    }
    //获取所有Child
    public static List<GameObject> GetAllChild(Transform trans)
    {
        List<GameObject> childs = new List<GameObject>();

        // Direct children only, in sibling order; grandchildren are not included.
        foreach (Transform child in trans)
        {
            childs.Add(child.gameObject);
        }
        return childs;
    }

    /// <summary>
    /// Walks depth-first in pre-order, appending each child before its own descendants; the list is
    /// not cleared, so results are added to whatever the caller passes in.
    /// </summary>
    public static void GetAllChildRecursive(Transform trans, List<GameObject> list)
    {

        foreach (Transform child in trans)
        {
            list.Add(child.gameObject);

            if (child.childCount != 0)
            {
                GetAllChildRecursive(child, list);
            }

        }
    }
    /// <summary>
    /// 坐标转换
    /// </summary>
    /// <param name="worldCamera"></param>
    /// <param name="worldTarget"></param>
    /// <param name="UICamera"></param>
    /// <param name="CanvasRect"></param>
    /// <returns></returns>
    public static Vector3 GetUguiWorldPostion(Camera worldCamera, Vector3 worldTarget, Camera UICamera, RectTransform CanvasRect)
    {

        // Projects the world point to screen pixels with worldCamera, then casts that screen point
        // onto the plane of CanvasRect through UICamera, giving the world position where a UI
        // element overlays the target; ViewportPoint holds screen pixels, not viewport
        // coordinates.
        Vector2 ViewportPoint = RectTransformUtility.WorldToScreenPoint(worldCamera, worldTarget);
        Vector3 WorldPoint = Vector3.zero;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(CanvasRect, ViewportPoint, UICamera, out WorldPoint);
        return WorldPoint;
    }
    //查找指定GamObject
    public static GameObject FindGameObjectInChildren(string gameObjectName, Transform trans)
    {
        // A null root returns null instead of throwing.
        if (trans == null)
        {
            return null;
        }

        // Each child's name is compared before its subtree is searched, so the first match in that
        // depth-first order wins; trans itself is never compared.
        foreach (Transform child in trans)
        {
            if (child.name == gameObjectName)
            {
                return child.gameObject;
            }

            GameObject go = FindGameObjectInChildren(gameObjectName, child);

            if (go != null)
            {
                return go;
            }
        }

        return null;
    }
    /// <summary>
    /// 动态实例化预制体
    /// </summary>
    /// <param name="path">预制体路径</param>
    /// <param name="pos">实例化物体位置</param>
    /// <param name="rot">实例化物体朝向</param>
    /// <returns></returns>
    public static GameObject InstancePrefab(string path, Vector3 pos, Quaternion rot)
    {
        // Resources.Load returns null for an unknown path, and the as-cast gives null for a
        // non-GameObject asset, so both cases return null here instead of throwing.
        GameObject gameObj = Resources.Load(path) as GameObject;
        if (gameObj != null)
        {
            return GameObject.Instantiate(gameObj, pos, rot);
        }
        return null;
    }

    public static GameObject InstancePrefab(string path, Vector3 pos)
    {
        return InstancePrefab(path, pos, Quaternion.identity);
    }

    public static GameObject InstancePrefab(string path)
    {
        // Integer UnityEngine.Random.Range excludes 100, so a runs from 5 to 99 and the object
        // lands at equal coordinates from (5005, 5005, 5005) to (5099, 5099, 5099), away from the
        // origin.
        int a = UnityEngine.Random.Range(5, 100);
        return InstancePrefab(path, new Vector3(5000 + a, 5000 + a, 5000 + a), Quaternion.identity);
    }

    /// <summary>
    /// 射线射击
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="ScreenPos">鼠标屏幕位置</param>
    /// <param name="hitInfo">RaycastHit</param>
    /// <param name="cam">射线发射源</param>
    /// <param name="dis">射线射击距离</param>
    /// <returns></returns>
    public static T GetRayCast<T>(Vector2 ScreenPos, out RaycastHit hitInfo, Camera cam, float dis = 1000f) where T : MonoBehaviour
    {
        T component = default(T);
        hitInfo = default(RaycastHit);
        // RaycastAll does not sort hits by distance, so the first hit in array order whose object
        // carries T is returned, not necessarily the nearest; with no match, both the component
        // and hitInfo stay default.
        RaycastHit[] array = Physics.RaycastAll(cam.ScreenPointToRay(ScreenPos), dis);
        for (int i = 0; i < array.Length; i++)
        {
            RaycastHit Hitinfo = array[i];
            component = Hitinfo.collider.gameObject.GetComponent<T>();
            if (component != null)
            {
                hitInfo = Hitinfo;
                break;
            }
        }

        return component;
    }
    /// <summary>
    /// 射线击中所有物体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="ray">从相机得来</param>
    /// <param name="dis">射线射击距离</param>
    /// <returns></returns>
    public static T[] GetRayCastAll<T>(Ray ray, float dis = 100000f) where T : MonoBehaviour
    {
        List<T> list = new List<T>();
        // Collects one T per hit collider, the first T on that object, and skips colliders without
        // one; the order follows the unsorted RaycastAll array.
        RaycastHit[] array = Physics.RaycastAll(ray, dis);
        for (int i = 0; i < array.Length; i++)
        {
            RaycastHit Hitinfo = array[i];
            T component = Hitinfo.collider.gameObject.GetComponent<T>();
            if (component != null)
            {
                list.Add(component);
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// 实例化预制物体，并获得物体脚本
    /// </summary>
    /// <typeparam name="T">脚本</typeparam>
    /// <param name="path">预制物体路径</param>
    /// <param name="name">实例化物体名字</param>
    /// <param name="parent">实例化物体父物体变换</param>
    /// <param name="position">实例化物体位置</param>
    /// <returns></returns>
    public static T InstancePrefab<T>(string path, string name, UnityEngine.Transform parent, UnityEngine.Vector3 position) where T : MonoBehaviour
    {
        Debug.Log(path);
        GameObject gameObj = Resources.Load(path) as GameObject;

        if (gameObj != null)
        {
            GameObject go = GameObject.Instantiate(gameObj);
            // Setting parent keeps the world transform, and the next line then places the object
            // at position in world space, not relative to parent.
            go.transform.parent = parent;
            go.transform.position = position;
            go.name = name;
            // The prefab's own T is returned when present; otherwise a new T is added.
            return GetSingletonComponent<T>(go);
        }
        Debug.Log("null");
        return null;



    }

    /// <summary>
    /// 创建新物体并赋予对应的脚本
    /// </summary>
    /// <typeparam name="T">脚本</typeparam>
    /// <param name="name">物体名字</param>
    /// <returns></returns>
    public static T InstanceBehaviour<T>(string name) where T : MonoBehaviour
    {
        // The new object sits at the world origin under the scene root.
        GameObject gameObject = new GameObject(name);
        return gameObject.AddComponent<T>();
    }
    /// <summary>
    /// 创建新物体并赋予对应的脚本
    /// </summary>
    /// <typeparam name="T">脚本</typeparam>
    /// <param name="name">物体名字</param>
    /// <param name="parent">物体父物体</param>
    /// <returns></returns>
    public static T InstanceBehaviour<T>(string name, Transform parent) where T : MonoBehaviour
    {
        GameObject gameObject = new GameObject(name);
        // Assigning parent keeps the world position, so the object stays at the world origin
        // rather than moving to the parent's position.
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }
    /// <summary>
    /// 创建新物体并赋予对应的脚本
    /// </summary>
    /// <typeparam name="T">脚本</typeparam>
    /// <param name="name">物体名字</param>
    /// <param name="parent">物体父物体</param>
    /// <param name="position">实例化物体位置</param>
    /// <returns></returns>
    public static T InstanceBehaviour<T>(string name, Transform parent, Vector3 position) where T : MonoBehaviour
    {
        GameObject gameObject = new GameObject(name);
        // The position is set in world space before parenting, and parenting keeps it, so the
        // object ends at position in world coordinates.
        gameObject.transform.position = position;
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }
    /// <summary>
    /// 单例组件化
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    /// <returns></returns>
    public static T GetSingletonComponent<T>(GameObject go) where T : Component
    {
        // Adds T only when the object has none, so repeated calls return the same component.
        T script = go.GetComponent<T>();
        if (script == null)
            script = go.AddComponent<T>();
        return script;
    }
    /// <summary>
    /// 坐标轴旋转
    /// </summary>
    /// <param name="x"></param>
    /// <param name="z"></param>
    /// <param name="angel"></param>
    /// <returns></returns>
    public static Vector3 pointYaxisRotate(float x, float z, float angel)
    {
        // Converts degrees to radians, then rotates (x, z) about the Y axis in the same direction
        // as Quaternion.Euler(0, angel, 0): (1, 0) at 90 gives (0, 0, -1). The returned y is
        // always 0.
        float rad = angel * Mathf.PI / 180;
        float cos = Mathf.Cos(rad);
        float sin = Mathf.Sin(rad);
        float out_x = x * cos + z * sin;
        float out_z = z * cos - x * sin;

        return new Vector3(out_x, 0, out_z);
    }
    /// <summary>
    /// 毫秒秒数转换 特别注意：1毫秒=10000Ticks
    /// 剩余时间几天几小时几分几秒
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string ConvertTimeToString(long time)
    {
        string strime = "";
        // The input is in milliseconds and one millisecond is 10000 ticks, so 90061000 ms becomes
        // 1 day, 1 hour, 1 minute and 1 second and the result is "1天1时1分1秒".
        long ticks = time * 10000;
        TimeSpan ts = new TimeSpan(ticks);
        // Zero parts are skipped, so 3600000 ms yields "1时"; anything under one second yields an
        // empty string, and leftover milliseconds are dropped.
        if (ts.Days != 0)
        {
            strime += ts.Days + "天";
        }
        if (ts.Hours != 0)
        {
            strime += ts.Hours + "时";
        }
        if (ts.Minutes != 0)
        {
            strime += ts.Minutes + "分";
        }
        if (ts.Seconds != 0)
        {
            strime += ts.Seconds + "秒";
        }

        return strime;
    }

    /// <summary>
    /// 此脚本为不重复脚本，重复挂载脚本防止
    /// </summary>
    /// <param name="gameObject"></param>
    public static void AddNoRepeatComponent<T>(GameObject gameObject) where T : MonoBehaviour
    {
        // Same check as GetSingletonComponent, but the component is not returned.
        if (gameObject.GetComponent<T>() == null)
        {
            gameObject.AddComponent<T>();
        }
    }


}
