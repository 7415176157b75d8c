/*
 * Scene helpers: they reload the active scene, advance LevelSelector to the next level and then
 * reload, or load a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public void RelaodLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void LoadNextLevel()
    {
        LevelSelector.Instance.NextLevel();
        RelaodLevel();
    }

    public void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }
}
