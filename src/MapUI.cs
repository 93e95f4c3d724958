using UnityEngine;
using UnityEngine.UI;

public class MapUI : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Close()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Resets only the first active Board on this object or its children.
    /// </summary>
    public void CreateMap()
    {

        this.GetComponentInChildren<Board>().ResetData();


    }

}
