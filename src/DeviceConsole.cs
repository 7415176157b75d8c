using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The console overlay's logic: turns log messages into rows under CreateUIPanel.LogContainer and
/// keeps the settings that the overlay's panel edits.
/// </summary>
public class DeviceConsole : MonoBehaviour
{
    /// <summary>
    /// The five log types (the panel's left column), then "filter" and "active" (the right column).
    /// </summary>
    public static Dictionary<string, bool> SETLOG = Load("SETLOG", new Dictionary<string, bool>
    {
        { LogType.Log.ToString(), true },
        { LogType.Warning.ToString(), true },
        { LogType.Error.ToString(), true },
        { LogType.Exception.ToString(), true },
        { LogType.Assert.ToString(), true },
        { "filter", false },
        { "active", false }
    });

    /// <summary>
    /// Filter texts; while "filter" is on, only messages that contain an enabled one are shown.
    /// </summary>
    public static Dictionary<string, bool> SETFIL = Load("SETFIL", new Dictionary<string, bool>());

    void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void HandleLog(string condition, string stackTrace, LogType type)
    {
        if (!SETLOG[type.ToString()])
            return;
        if (SETLOG["filter"] && !SETFIL.Any(f => f.Value && condition.Contains(f.Key)))
            return;

        GameObject row = CreateUIPanel.LogItem(TypeIndex(type));
        row.transform.SetParent(CreateUIPanel.LogContainer.transform);
        Text[] texts = row.GetComponentsInChildren<Text>();
        texts[0].text = condition;
        texts[0].raycastTarget = SETLOG["active"];
        texts[1].text = stackTrace;
        // The stack trace stays hidden until the row is tapped.
        texts[1].enabled = false;
    }

    /// <summary>
    /// LogItem's colours: Log 1, Warning 2, Error 3, Exception 4, Assert 5.
    /// </summary>
    static int TypeIndex(LogType type)
    {
        switch (type)
        {
            case LogType.Warning: return 2;
            case LogType.Error: return 3;
            case LogType.Exception: return 4;
            case LogType.Assert: return 5;
            default: return 1;
        }
    }

    public static void SaveLog()
    {
        Save("SETLOG", SETLOG);
        Save("SETFIL", SETFIL);
    }

    static void Save(string key, Dictionary<string, bool> settings)
    {
        JSONObject json = new JSONObject();
        foreach (KeyValuePair<string, bool> setting in settings)
        {
            json.AddField(setting.Key, setting.Value ? 1 : 0);
        }
        PlayerPrefs.SetString(key, json.ToString());
    }

    /// <summary>
    /// Saved settings replace the defaults, key by key.
    /// </summary>
    static Dictionary<string, bool> Load(string key, Dictionary<string, bool> settings)
    {
        if (PlayerPrefs.HasKey(key))
        {
            JSONObject json = new JSONObject(PlayerPrefs.GetString(key));
            for (int i = 0; i < json.keys.Count; i++)
            {
                settings[json.keys[i]] = json.list[i].i == 1;
            }
        }
        return settings;
    }
}
