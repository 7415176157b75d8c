/*
 * Marks the current level done by storing 1 under the PlayerPrefs key level_ready_<number>.
 */
using UnityEngine;

public class SaveProgress : MonoBehaviour {

    public void Save()
    {
        var currentLevel = LevelSelector.Instance.numberLevel;
        PlayerPrefs.SetInt("level_ready_" + currentLevel, 1);
    }
}
