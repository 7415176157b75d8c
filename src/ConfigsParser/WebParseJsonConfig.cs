/*
 * Reads the project and build configs from text resources and hands out what they hold. A call to
 * isParseEnd while ProjectInfoInside._loaded is false parses both files. It stores the languages
 * in ProjectInfoInside and the build settings in buildParams, then sets the flag so later calls
 * skip parsing. The callback runs synchronously in both cases.
 */
using System;
using System.Linq;
using UnityEngine;

namespace ConfigsParser
{
    /// <summary>
    /// Читает оба конфига (TypeJson) из текстовых ресурсов и сообщает, когда они прочитаны
    /// </summary>
    public static class WebParseJsonConfig
    {
        /// <summary>
        /// Null until isParseEnd has parsed, so GetBuildParams returns null before that.
        /// </summary>
        static BuildParams buildParams;

        /// <summary>
        /// Calls back once both configs are read; at once when they already are.
        /// </summary>
        public static void isParseEnd(Action callback)
        {
            if (!ProjectInfoInside._loaded)
            {
                JSONObject projectInfo = Read(TypeJson.ProjectInfo);
                ProjectInfoInside.availableLanguages = Strings(projectInfo.GetField("availableLanguages"));

                JSONObject build = Read(TypeJson.BuildParams);
                buildParams = new BuildParams
                {
                    hasBanner = build.GetField("hasBanner").b,
                    build_type = build.GetField("build_type").str,
                    unlock = build.GetField("unlock").b,
                    language = Strings(build.GetField("language"))
                };

                ProjectInfoInside._loaded = true;
                ParserTweeker.Log("Configs parsed");
            }

            callback();
        }

        public static ProjectInfo GetProjectInfo()
        {
            // Each call gives a new object, and every copy shares the one languages array.
            return new ProjectInfo { availableLanguages = ProjectInfoInside.availableLanguages };
        }

        public static BuildParams GetBuildParams()
        {
            return buildParams;
        }

        static JSONObject Read(TypeJson type)
        {
            // The resource is named after the enum value, e.g. TypeJson.BuildParams loads
            // "BuildParams".
            return new JSONObject(Resources.Load(type.ToString()).ToString());
        }

        static string[] Strings(JSONObject array)
        {
            return array.list.Select(item => item.str).ToArray();
        }
    }
}
