/*
 * Plain data object with one integer field, FireIndexNumber.
 */
using UnityEngine;

public class EnemyHited
{
    public int FireIndexNumber;
}
