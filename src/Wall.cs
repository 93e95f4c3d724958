using UnityEngine;

/// <summary>
/// Marker component; its Start and Update bodies are empty.
/// </summary>
public class Wall : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
