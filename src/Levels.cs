/*
 * Builds the list of level buttons from the children of every grid in order, numbers them, and
 * sets their locked, ready or current looks from PlayerPrefs flags. It publishes the level count
 * and the all-complete flag to LevelSelector. On a click it stores the chosen level and free mode
 * there, then loads the game scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Levels : MonoBehaviour
{
    public Transform[] grids;
    private bool isInit = false;
    public List<LevelState> levels = new List<LevelState>();

    void Start()
    {
    }

    public void Init()
    {
        // The body runs once, so the calls from SelectLevel reuse the list already built.
        if (isInit)
        {
            return;
        }

        // i counts across all grids, TRAIN entries included. For example, grids with 5 and 4
        // children number the second grid 5 to 8, and countLevels becomes 9.
        int i = 0;
        for (int j = 0; j < grids.Length; j++)
        {
            for (int k = 0; k < grids[j].childCount; k++)
            {
                levels.Add(grids[j].GetChild(k).GetComponent<LevelState>());
                if (levels[i].isLevel)
                {
                    levels[i].SetNumberLevel(i);
                }
                else
                {
                    levels[i].SetNumberLevel("TRAIN");
                }

                levels[i].levels = this;
                i++;
            }
        }

        LevelSelector.Instance.countLevels = i;

        LockState();
        isInit = true;
    }

    private void LockState()
    {
        bool isAllComplete = true;
        for (int i = 0; i < levels.Count; i++)
        {
            // A saved flag of 1 marks the entry as completed and unlocks the one after it. Any
            // entry without the flag makes isAllComplete false.
            if (PlayerPrefs.GetInt("level_ready_" + levels[i].numberLevel) == 1)
            {
                levels[i].ReadyState();
                if (i + 1 < levels.Count)
                {
                    levels[i + 1].Unlock();
                }
            }
            else
            {
                // An entry already unlocked by the completed one before it keeps its current look.
                if (levels[i].isLock)
                {
                    levels[i].LockState();
                }

                isAllComplete = false;
            }
        }

        LevelSelector.Instance.isAllComplete = isAllComplete;
    }

    public void SelectLevel(int numberLevel)
    {
        Init();

        // numberLevel is used as the list index, which matches the numbers given in Init. Clicks
        // on locked entries do nothing.
        if (!levels[numberLevel].isLock)
        {
            if (!levels[numberLevel].isLevel)
            {
                LevelSelector.Instance.IsFreeMode = true;
            }
            else
            {
                LevelSelector.Instance.IsFreeMode = false;
            }

            LevelSelector.Instance.numberLevel = numberLevel;
            SceneManager.LoadScene("scene");
        }
    }
}
