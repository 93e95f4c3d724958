using UnityEngine;

/// <summary>
/// Marks a hit object as an RPG (rocket) effect. Condition4 takes a double hit as its trigger only
/// when the hitting object carries this mark with IsDispatchEvent set; clear it on an effect whose
/// double hits must not trigger a stone.
/// </summary>
public class RpgEffect : MonoBehaviour
{
    public bool IsDispatchEvent = true;
}
