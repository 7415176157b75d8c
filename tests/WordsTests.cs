/*
 * Checks Words lookups across languages after only Host.Reset, with no scene loaded. The assembly
 * attribute turns off parallel test runs, since all tests share the static host and log.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WordsTests
{
    [Fact]
    public void GetWordsReadsTheCurrentLanguageTableAndMarksMissingKeys()
    {
        Host.Reset();
        Words.SetLocalization("RU");
        Assert.Equal("Привет", Words.GetWords("Hello"));
        // A key missing from the table returns ERROR!, and EN lists only Hello.
        Assert.Equal("ERROR!", Words.GetWords("Goodbye"));
        Assert.Equal(SystemLanguage.Russian, Words.GetSystemLanguage());
        Words.SetLocalization("EN");
        Assert.Equal(new[] { "Hello" }, Words.GetKeys());
        Assert.Equal("Hello", Words.GetWords("Hello"));
        Words.SetLocalization("RU");
        Assert.Equal("Привет", Words.GetWords("Hello"));
    }
}
