/*
 * Runs a combat room as a sequence of enemy waves. Init loads one wave per entry of enemyPathList
 * by instantiating every prefab under a resource path and sorting its EnemyCreator and
 * ShellCreator components into a Wave, and LevelBegin starts wave 0. Each OnEnemyDie call counts a
 * kill. Once the current wave's kill target is reached, the next wave starts, or after the last
 * wave Clear makes the room passable and schedules Done.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level_Wave : Room
{
    /// <summary>
    /// Kill target and kills so far for the wave that is running; CreateEnemy resets both when a
    /// wave starts.
    /// </summary>
    [HideInInspector]
    public int WaveEnemyCount;
    [HideInInspector]
    public int WaveEnemyDieCount;
    public string[] enemyPathList = new string[]{ "roomenemy/room" };
    public int[] enemyPathStartIdList = new int[]{ 1 };
    public int[] enemyPathEndIdList = new int[] { 1 };
    public List<Wave> WaveList = new List<Wave>();

    /// <summary>
    /// Counted enemies summed over every loaded wave, and kills summed over all waves.
    /// </summary>
    public int AllCount;
    public int CurrentCount;
    List<EnemyCreator> CreatorList = new List<EnemyCreator>();
    EnemyCreator tempEnemyCreator;

    int currentWave;
    Wave tempWave;
    ShellCreator tempShellCreator;
    GameObject tempCreatorObject;
    public override void LevelBegin()
    {
        currentWave = 0;
        CreateEnemy(currentWave);

        Startup.me.taijie.StartHide();
        Startup.me.UI_Progress.SetActive(true);
    }

    public override void Init()
    {
        base.Init();
        for (int i = 0; i < enemyPathList.Length; i++)
        {
            // enemyPathStartIdList and enemyPathEndIdList are read at the same index as
            // enemyPathList, so they must be at least as long. The resource path is the prefix
            // followed by what GUtil.Range returns for the start id and the end id plus one.
            LoadWave(enemyPathList[i] + GUtil.Range(enemyPathStartIdList[i], enemyPathEndIdList[i] + 1));
        }
    }

    public void LoadWave(string path)
    {
        tempWave = new Wave();
        Object[] _obj = Resources.LoadAll(path);
        for (int i = 0; i < _obj.Length; i++)
        {
            tempCreatorObject = Instantiate(_obj[i]) as GameObject;
            tempEnemyCreator = tempCreatorObject.GetComponent<EnemyCreator>();
            tempShellCreator = tempCreatorObject.GetComponent<ShellCreator>();
            if (tempShellCreator) { tempWave.ShellList.Add(tempShellCreator); }
            if (tempEnemyCreator)
            {
                tempWave.CreatorList.Add(tempEnemyCreator);
                tempEnemyCreator.level = this;
                // Only creators flagged IsCount add their maxCount to the kill target; counted
                // creators with maxCount 3 and 2 give a wave target of 5.
                if(tempEnemyCreator.IsCount)
                {
                    tempWave.EnemyCount += tempEnemyCreator.maxCount;
                }
                if(tempEnemyCreator.IsBoss)
                {
                    tempWave.IsBoss = true;
                }
            }
        }
        AllCount += tempWave.EnemyCount;
        WaveList.Add(tempWave);
    }


    public void CreateEnemy(int waveIndex)
    {
        WaveEnemyCount = 0;
        WaveEnemyDieCount = 0;

        tempWave = WaveList[waveIndex];

        if (tempWave.IsBoss)
        {
            Startup.me.UI_BossWaring.SetActive(true);
        }
        else
        {
            Startup.me.UI_BossWaring.SetActive(false);
        }

        for (int i = 0; i < tempWave.CreatorList.Count; i++)
        {
            if(tempWave.CreatorList[i].IsCount)
            {
                WaveEnemyCount += tempWave.CreatorList[i].maxCount;
            }
            
            tempWave.CreatorList[i].Begin();
        }
        for (int i = 0; i < tempWave.ShellList.Count; i++)
        {
            tempWave.ShellList[i].Begin();
        }
    }

    public override void OnEnemyDie()
    {
        WaveEnemyDieCount+=1;
        CurrentCount+=1;
        // With a target of 5, the fifth kill in the wave advances. Init loaded one wave per
        // enemyPathList entry, so reaching that length means the last wave is finished.
        if(WaveEnemyDieCount>=WaveEnemyCount)
        {
            currentWave += 1;
            if(currentWave>=enemyPathList.Length)
            {
                Clear();
            }
            else
            {
                CreateEnemy(currentWave);
            } 
        }
    }

    public void Clear()
    {
        LevelManager.me.ShowDoneText();
        Invoke("Done", 1.2f);
        Invoke("HideLevelupUI", 1.4f);
        Startup.me.UI_Progress.SetActive(false);
        if (LevelManager.me.OnRoomClear != null)
        {
            LevelManager.me.OnRoomClear();
        }
        // A later EnterRoom then opens the doors instead of starting the waves again.
        IsCanPass = true;

        tempEnemyCreator = null;
        WaveEnemyCount = 0;
        WaveEnemyDieCount = 0;

        Datapool.me.TempPassRoom+=1;
    }

    public void HideLevelupUI()
    {
        Startup.me.UI_title_levelUp.SetActive(false);
    }


}
