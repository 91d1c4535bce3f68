/*
 * Loads the mod: binds the Icons setting with Auto as default, reacts when it changes, and applies
 * the Harmony patches.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using LethalCompanyInputUtils;

namespace CorrectControllerIcon
{

        [BepInPlugin(modGUID, modName, modVersion)]
        [BepInDependency("com.rune580.LethalCompanyInputUtils", BepInDependency.DependencyFlags.HardDependency)]
        public class Plugin : BaseUnityPlugin
        {
            public const string modGUID = "dev.seldatec.CorrectControllerIcon";
            public const string modName = "CorrectControllerIcon";
            public const string modVersion = "0.1.0";

            internal static readonly Harmony _harmony = new Harmony(modGUID);
            internal static ManualLogSource Log = BepInEx.Logging.Logger.CreateLogSource(modGUID);

            internal static ConfigEntry<ControllerIcons> Icons = null!;

        private void Awake()
        {
            Icons = this.Config.Bind("General", "Icons", ControllerIcons.Auto, "Which controller's buttons are shown. Auto leaves it to InputUtils, which sees every controller as Xbox while Steam Input is on. Also set from the top right corner of the keybind menu.");

            // Fires for every entry in this config, so other entries are ignored; an Icons change,
            // including one made from the dropdown, reloads InputUtils' glyphs and resyncs the
            // dropdown.
            this.Config.SettingChanged += (sender, args) =>
            {
                if (args.ChangedSetting != Icons)
                    return;

                LethalCompanyInputUtils.Components.RebindButton.ReloadGlyphs();
                IconChoice.UpdateLabel();
            };

            Log.LogInfo($"Plugin {MyPluginInfo.PLUGIN_GUID} is loaded!");
            // Applies every HarmonyPatch class in this assembly, here IconChoice's glyph and panel
            // postfixes.
            _harmony.PatchAll();
        }
    }
}
