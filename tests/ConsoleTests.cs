/*
 * Checks the in-game log console. Logged lines become rows in CreateUIPanel.LogContainer, tinted
 * by their log type, and the settings panel switches types, stack display and text filters, which
 * Save writes to PlayerPrefs. DeviceConsole.SETLOG and SETFIL are static and outlive a test, so
 * Defaults resets them first and again at the end of the second test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConsoleTests
{
    static GameObject LastRow => CreateUIPanel.LogContainer.transform.GetChild(CreateUIPanel.LogContainer.transform.childCount - 1).gameObject;
    static Text[] Texts(GameObject row) => row.GetComponentsInChildren<Text>();

    static void Defaults()
    {
        // Every setting is switched on except filter and active, so all types show, no text filter
        // applies and a row click opens nothing.
        foreach (var key in DeviceConsole.SETLOG.Keys.ToList()) DeviceConsole.SETLOG[key] = key != "filter" && key != "active";
        DeviceConsole.SETFIL.Clear();
    }

    [Fact]
    public void LogLinesBecomeRowsOfTheirTypeAndActiveRowsShowTheirStack()
    {
        Defaults();
        Play.Menu();
        Debug.LogWarning("careful");
        var row = LastRow;
        Assert.Equal("careful", Texts(row)[0].text);
        Assert.Equal((Color)new Color32(255, 255, 0, 70), row.GetComponent<Image>().color);
        // With active off, clicking the row does nothing, and its second Text, the stack, stays
        // hidden.
        Assert.False(Host.Click(row));
        Assert.False(Texts(row)[1].enabled);

        Play.Do("click BtnSetting", "click active", "click BtnClose");
        Debug.LogError("broken");
        row = LastRow;
        Assert.Equal((Color)new Color32(255, 0, 0, 70), row.GetComponent<Image>().color);
        Assert.True(Host.Click(row));
        Assert.True(Texts(row)[1].enabled);
        Assert.Contains("ConsoleTests", Texts(row)[1].text);
    }

    [Fact]
    public void TypesAndFiltersChooseTheRowsAndSaveKeepsTheSettings()
    {
        Defaults();
        Play.Menu();
        Play.Do("click BtnSetting", "click Warning", "click filter", "type InputField keep");
        int rows = CreateUIPanel.LogContainer.transform.childCount;
        Debug.LogWarning("keep this warning");
        Debug.Log("drop this");
        Debug.Log("keep this");
        // Of the three lines, only one adds a row. The warning is dropped by its unticked type,
        // and "drop this" is dropped by the "keep" filter.
        Assert.Equal(rows + 1, CreateUIPanel.LogContainer.transform.childCount);
        Assert.Equal("keep this", Texts(LastRow)[0].text);

        // Typing a second word keeps both. SETFIL saves each word with 1, and SETLOG saves the
        // unticked Warning as 0.
        Play.Do("type InputField filter", "click BtnSave");
        Assert.Contains("\"Warning\":0", PlayerPrefs.GetString("SETLOG"));
        Assert.Equal("{\"keep\":1,\"filter\":1}", PlayerPrefs.GetString("SETFIL"));
        Defaults();
    }
}
