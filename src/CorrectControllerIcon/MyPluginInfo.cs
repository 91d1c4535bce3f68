namespace CorrectControllerIcon
{
    public static class MyPluginInfo
    {
        /// <summary>
        /// Differs from modGUID, which is what BepInEx registers the plugin under.
        /// </summary>
        public const string PLUGIN_GUID = "CorrectControllerIcon";
        public const string PLUGIN_NAME = "CorrectControllerIcon";
        public const string PLUGIN_VERSION = "0.1.0";
    }
}
