using UnityEngine;

public class ZalreLixLogoAnimEndEvent : MonoBehaviour
{
    public StartUI startUI;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Animation event hook. It does nothing.
    /// </summary>
    public void AnimEnd()
    {

    }

}
