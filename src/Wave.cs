/*
 * Plain data for one wave: its enemy count, a boss flag, and the enemy and shell creators it uses.
 */
using System.Collections.Generic;
using UnityEngine;

//当前波怪
//管理一波的时间、怪物、生成器
public class Wave
{
    public int EnemyCount; //一波怪的数目
    public bool IsBoss;
    public List<EnemyCreator> CreatorList = new List<EnemyCreator>(); //一波怪的生成器
    public List<ShellCreator> ShellList = new List<ShellCreator>();
}
