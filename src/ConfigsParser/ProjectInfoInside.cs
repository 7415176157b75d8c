/*
 * Static holder for project settings: available languages, resolutions, banner method and position
 * (an x/y string pair), orientation and a loaded flag, all set from outside this class.
 */
namespace ConfigsParser
{
    /// <summary>
    /// Внутренняя структура информации о проекте
    /// </summary>
    static class ProjectInfoInside
    {
        public struct banPos
        {
            public string x;
            public string y;
        }

        public static string[] availableLanguages;
        public static string[] resolutions;
        public static string bannerMethod;
        public static banPos bannerPosition;
        public static string orientation;
        public static bool _loaded;
    }
}
