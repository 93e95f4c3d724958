/*
 * Component that only stores a WeaponName string.
 */
using UnityEngine;

//武器格子
public class WeaponItem : MonoBehaviour
{
    public string WeaponName;
}
