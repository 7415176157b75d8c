// Stand-in for the ad SDK's config reader: the build type from the build's config text asset
// Resources/BuildParams, or null when there is none.
using UnityEngine;

namespace AMConfigsParser
{
    public class AMBuildParams
    {
        public string build_type;
    }

    public static class AMParseJsonConfig
    {
        public static AMBuildParams GetAMBuildParams()
        {
            var asset = Resources.Load("BuildParams");
            return asset == null ? null : new AMBuildParams { build_type = new JSONObject(asset.ToString()).GetField("build_type")?.str };
        }
    }
}
