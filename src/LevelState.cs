/*
 * Shows one button of the level-select grid and forwards its clicks to the owning Levels, which
 * sets its number, its levels back-reference and its state. Each look (locked, ready, current) is
 * made by switching the same five images on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelState : MonoBehaviour
{
    [Header("Number")] public int numberLevel;
    public Text numberLevelText;
    public Image bgImage;
    public Image bgLockImage;

    [Header("State Image")]
    public Image readyImage;

    public Image currentImage;
    public Image lockImage;

    [Header("State")]
    public bool isLock;

    public Levels levels;
    public bool isLevel = true;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(SelectLevel);
    }

    /// <summary>
    /// Sets both the stored number and the label. Levels passes the button's position in its list,
    /// and SelectLevel later uses that number as the list index.
    /// </summary>
    public void SetNumberLevel(int numberLevel)
    {
        this.numberLevel = numberLevel;
        numberLevelText.text = numberLevel.ToString();
    }

    /// <summary>
    /// Changes only the label; numberLevel is left unchanged.
    /// </summary>
    public void SetNumberLevel(string numberLevel)
    {
        numberLevelText.text = numberLevel;
    }

    /// <summary>
    /// Clearing isLock lets Levels.SelectLevel load this entry, and the button then shows the
    /// current look.
    /// </summary>
    public void Unlock()
    {
        isLock = false;
        CurrentState();
    }

    /// <summary>
    /// Only the look changes here; isLock keeps its value.
    /// </summary>
    public void LockState()
    {
        bgImage.gameObject.SetActive(false);
        bgLockImage.gameObject.SetActive(true);
        readyImage.gameObject.SetActive(false);
        currentImage.gameObject.SetActive(false);
        lockImage.gameObject.SetActive(true);
    }

    public void ReadyState()
    {
        bgImage.gameObject.SetActive(true);
        bgLockImage.gameObject.SetActive(false);
        readyImage.gameObject.SetActive(true);
        currentImage.gameObject.SetActive(false);
        lockImage.gameObject.SetActive(false);
    }

    private void CurrentState()
    {
        bgImage.gameObject.SetActive(true);
        bgLockImage.gameObject.SetActive(false);
        readyImage.gameObject.SetActive(false);
        currentImage.gameObject.SetActive(true);
        lockImage.gameObject.SetActive(false);
    }

    public void SelectLevel()
    {
        levels.SelectLevel(numberLevel);
    }
}
