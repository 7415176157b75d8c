/*
 * Holds one build's settings, which WebParseJsonConfig fills from the BuildParams config.
 */
namespace ConfigsParser
{
    /// <summary>
    /// Параметры билда
    /// </summary>
    public class BuildParams
    {
        public bool hasBanner;
        public string build_type;
        public bool unlock;
        public string[] language;
    }
}
