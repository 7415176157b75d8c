/*
 * Chooses the localization the Words table uses, based on the device language and a list of
 * supported language codes. Awake stores the instance in a static field and converts the device's
 * SystemLanguage to a two-letter code. SetWords then sets that code if it is supported, or English
 * otherwise. SetWords works only after Awake has run in the loaded scene; before that it logs an
 * error and leaves the localization unchanged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class WordsSelectLanguage : MonoBehaviour
{
    public Language SelectLanguage;

    public enum Language
    {
        System,
        English,
        German,
        Italian,
        Spanish,
        Portuguese,
        Polish,
        French,
        Chinese,
        Japanese,
        Russian,
        Korean,
        Turkish,
        Indian,
        Danish,
        Norwegian,
        Macedonian,
        Faroese
    }

    /// <summary>
    /// The most recently awakened instance, used by the static SetWords; a second component in the
    /// scene replaces the first.
    /// </summary>
    static WordsSelectLanguage single;
    /// <summary>
    /// Stays "undefined" when the device language has no mapping, and "undefined" only matches a
    /// supported entry with that exact text.
    /// </summary>
    string deviceLocalization = "undefined";
    SystemLanguage deviceLanguage;

    const string MULTI = "MULTI";


    void Awake()
    {
        single = this;

        deviceLanguage = Application.systemLanguage;
        deviceLocalization = ConvertToLocalizationFromLanguage(deviceLanguage);
    }

    public static void SetWords(string[] supportedLanguage)
    {
        if (single == null)
        {
            Debug.LogError("Add a script \"WordsSelectLanguage.cs\" in start scene!");
            return;
        }

        single._SetWords(supportedLanguage);
    }

    private void _SetWords(string[] supportedLanguage)
    {
        // Worked case: device RU with supported {EN, RU} sets RU. With supported {DE} it sets EN,
        // even though EN is not in the list. With an empty list nothing changes.
        if (BuildSupportLocalization(deviceLocalization, supportedLanguage))
        {
            Words.SetLocalization(deviceLocalization);
            return;
        }

        if (supportedLanguage.Length > 0)
        {
            Words.SetLocalization("EN");
        }
    }

    private bool BuildSupportLocalization(string nLocalization, string[] nSupportedLocalization)
    {
        // Exact, case-sensitive string comparison, so "en" does not match "EN".
        return nSupportedLocalization.Any(tBuildLocalization => nLocalization == tBuildLocalization);
    }

    private string ConvertToLocalizationFromLanguage(SystemLanguage sLanguage)
    {
        switch (sLanguage)
        {
            case SystemLanguage.English: return "EN";
            case SystemLanguage.German: return "DE";
            case SystemLanguage.Italian: return "IT";
            case SystemLanguage.Spanish: return "ES";
            case SystemLanguage.Portuguese: return "PT";
            case SystemLanguage.Polish: return "PL";
            case SystemLanguage.French: return "FR";
            case SystemLanguage.Chinese: return "ZH";
            // Simplified and Traditional Chinese both map to ZH, the same code Words uses for
            // Chinese.
            case SystemLanguage.ChineseSimplified: return "ZH";
            case SystemLanguage.ChineseTraditional: return "ZH";
            case SystemLanguage.Japanese: return "JA";
            case SystemLanguage.Russian: return "RU";
            case SystemLanguage.Korean: return "KO";
            case SystemLanguage.Turkish: return "TR";
            case SystemLanguage.Norwegian: return "NB";
            case SystemLanguage.Danish: return "DA";
            default: return "undefined";
        }
    }

    private string ConvertToSelectedLocalization(string language)
    {
        switch (language)
        {
            case "English": return "EN";
            case "German": return "DE";
            case "Italian": return "IT";
            case "Spanish": return "ES";
            case "Portuguese": return "PT";
            case "Polish": return "PL";
            case "French": return "FR";
            case "Chinese": return "ZH";
            case "Japanese": return "JA";
            case "Russian": return "RU";
            case "Korean": return "KO";
            case "Turkish": return "TR";
            case "Danish": return "DA";
            case "Norwegian": return "NB";
        }

        // Names with no case here, such as "System", "Indian", "Macedonian" or "Faroese", and any
        // name with different casing, return "undefined".
        return "undefined";
    }
}
