using System;
using System.Linq;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static string table for the current localization, read from the Resources text asset
/// WORDS/&lt;code&gt; and built on first lookup.
/// </summary>
public class Words : MonoBehaviour
{

    // Слова на конкретном языке
    static string[] words;
    // Dictonary слов
    static Dictionary<string, string> dWords;

    //event Output
    /// <summary>
    /// A delegate for void functions (For Editor)
    /// </summary>
    public delegate void VoidDelegate();
    /// <summary>
    /// Unity event that raise after "SetLocalization" function.
    /// </summary>
    public static event VoidDelegate onLanguageChanged = () => { };

    #region Variables
    /// <summary>
    /// Current localization.
    /// </summary>
    static string loc = "EN";
    #endregion // Variables

    #region Functions

    #region SystemLanguage
    public static SystemLanguage GetSystemLanguage()
    {
        // Codes without a case, "undefined" included, report English.
        switch (loc)
        {
            case "EN":
                return SystemLanguage.English;
            case "DE":
                return SystemLanguage.German;
            case "IT":
                return SystemLanguage.Italian;
            case "ES":
                return SystemLanguage.Spanish;
            case "PT":
                return SystemLanguage.Portuguese;
            case "PL":
                return SystemLanguage.Polish;
            case "FR":
                return SystemLanguage.French;
            case "ZH":
                return SystemLanguage.Chinese;
            case "JA":
                return SystemLanguage.Japanese;
            case "RU":
                return SystemLanguage.Russian;
            case "KO":
                return SystemLanguage.Korean;
            case "TR":
                return SystemLanguage.Turkish;
            case "DA":
                return SystemLanguage.Danish;
            case "NB":
                return SystemLanguage.Norwegian;
            default:
                return SystemLanguage.English;
        }
    }
    #endregion // SystemLanguage

    /// <summary>
    /// Editor function. Reparse TextAsset with words for the next use. 
    /// </summary>
    public static void ReParse()
    {
        Generate();
    }

    /// <summary>
    /// Get locazation.
    /// </summary>
    public static string GetLocalization()
    {
        return loc;
    }

    public static string[] GetKeys()
    {
        // SetLocalization drops the table. It is rebuilt here when null, or by ReParse.
        if (dWords == null)
            Generate();
        string[] keys = new string[dWords.Count];
        int index = 0;

        foreach (string s in dWords.Keys)
        {
            keys[index] = s;
            index++;
        }

        return keys;
    }

    private static void Generate()
    {
        // Replaces the whole table. Only the file for the current loc is read.
        dWords = new Dictionary<string, string>();
        if (loc == "undefined") loc = "EN";
        
        string path = "WORDS/" + loc;
        TextAsset t = (TextAsset)Resources.Load(path, typeof(TextAsset));

        // A missing file leaves an empty table, so every lookup returns "ERROR!".
        if (t != null)
        {
            string[] lines = t.text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                try
                {
                    char[] sepChars = new char[] { '\'' };
                    string values = string.Empty;

                    // Segments from index 3 on are rejoined with the apostrophes that split them,
                    // except the closing one. 'Hello' = 'Hi, it's me' splits into 6 parts and
                    // gives key Hello, value Hi, it's me.
                    for (int j = 3; j < lines[i].Split(sepChars).Length; j++)
                    {
                        values += lines[i].Split(sepChars)[j];
                        if (j < lines[i].Split(sepChars).Length - 2)
                        {
                            values += "'";
                        }
                    }

                    // Lines without an apostrophe and duplicate keys throw here and are skipped.
                    // The first entry for a key wins.
                    dWords.Add(lines[i].Split(sepChars)[1], values);
                }
                catch (Exception) { }
            }
        }
    }

    /// <summary>
    /// Returns string by key from TextAsset with words.
    /// </summary>
    public static string GetWords(string key)
    {
        if (dWords == null)
            Generate();

        // A null key makes ContainsKey throw; the catch turns that into "ERROR!" too.
        try
        {
            if (dWords.ContainsKey(key))
            {
                return dWords[key];
            }
            else
            {
                //Исключение клавиатурных символов, для которых локализация не нужна.
                if (key != string.Empty && key != " " && key != "\n")
                {
                    Debug.Log("No translate to key " + key);
                }
                // Callers get the literal "ERROR!", never null, for a missing key.
                return "ERROR!";
            }
        }
        catch (Exception) 
        {
            Debug.Log("Unexcepted error! Can't get translate for " + key);
            return "ERROR!"; 
        }
    }
    #endregion

    //Examples
    public static string example0;
    public static string example1 { get { return GetWords("Hello"); } set { } }

    public static void SetLocalization(string nLocalization)
    {
        loc = nLocalization;
        dWords = null;
        // Handlers run synchronously after loc changes; the next lookup reads the new table.
        onLanguageChanged();
    }
}
