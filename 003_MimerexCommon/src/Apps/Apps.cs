/*
 * Reads the Apps_Enabled database property as a boolean on every access.
 */
using Mimerex.API.Common;

namespace Mimerex.Apps
{
    public static class Apps
    {
        public static bool AreAppsEnabled => DbProperty.Get<bool>("Apps_Enabled");
    }
}
