/*
 * Tests the plugin with xUnit against the stubs, loading it once through a static initializer that
 * also routes console output into Log so log lines can be checked. The tests share static state
 * (the gamepad type, the icon setting and the stub's container), so each test sets what it relies
 * on.
 */
using System;
using System.IO;
using HarmonyLib;
using LethalCompanyInputUtils;
using LethalCompanyInputUtils.Components;
using LethalCompanyInputUtils.Glyphs;
using TMPro;
using UnityEngine;
using Xunit;

namespace CorrectControllerIcon.Tests
{
    public class PluginTests
    {
        private const string SteamDualSense = "XInputController";

        private static readonly StringWriter Log = new StringWriter();
        /// <summary>
        /// Declared after Log because static fields initialise in text order and Start writes
        /// through Log; it keeps the setting as loaded, before any test changes it.
        /// </summary>
        private static readonly ControllerIcons BoundIcons = Start();

        // Once, as the mod loader does, so the patches are applied once
        private static ControllerIcons Start()
        {
            Console.SetOut(Log);
            new GameObject("BepInEx_Manager").AddComponent<Plugin>();
            return Plugin.Icons.Value;
        }

        private static void OpenPanel() => new GameObject("KepRemapPanel").AddComponent<KepRemapPanel>();

        private static RemapContainerController OpenNewPanel()
        {
            // Auto first, so every new panel starts from the same setting.
            Plugin.Icons.Value = ControllerIcons.Auto;
            // Null lets the stub's PanelOpened build a new container instead of returning early.
            LcInputActionApi.ContainerInstance = null!;
            OpenPanel();
            return LcInputActionApi.ContainerInstance;
        }

        [Fact]
        public void LoadingBindsAutoAndPatches()
        {
            Assert.Equal(ControllerIcons.Auto, BoundIcons);
            Assert.Contains("Plugin CorrectControllerIcon is loaded!", Log.ToString());
            Assert.True(Harmony.HasAnyPatches(Plugin.modGUID));
        }

        /// <summary>
        /// Rows give the connected type, the setting and the expected pack: Auto keeps the pack
        /// matching the gamepad, a choice overrides it, and no gamepad stays on Mouse.
        /// </summary>
        [Theory]
        [InlineData(SteamDualSense, ControllerIcons.PlayStation, "DualSense")]
        [InlineData("DualSenseGamepadHID", ControllerIcons.Xbox, "Xbox")]
        [InlineData("DualSenseGamepadHID", ControllerIcons.Auto, "DualSense")]
        [InlineData(null, ControllerIcons.PlayStation, "Mouse")]
        public void IconChoiceReplacesInputUtilsPick(string? gamepad, ControllerIcons icons, string pack)
        {
            ControllerGlyph.ConnectedGamepad = gamepad;
            Plugin.Icons.Value = icons;

            Assert.Equal(pack, ControllerGlyph.GetBestMatching().name);
        }

        [Fact]
        public void OpeningThePanelAddsOneIconChoiceThatWritesTheSetting()
        {
            RemapContainerController container = OpenNewPanel();
            // A second opening finds the container already set, so the choice must not be added
            // twice.
            OpenPanel();
            GameObject choice = container.transform.Find("CorrectControllerIconChoice").gameObject;
            TMP_Dropdown icons = choice.GetComponentInChildren<TMP_Dropdown>(true);
            bool priorityChanged = false;
            container.overridePriorityDropdown.onValueChanged.AddListener(_ => priorityChanged = true);
            // Index 2 is "Icons: PlayStation", which should reach the setting without touching the
            // priority dropdown.
            icons.value = 2;

            Assert.Equal(2, container.gameObject.GetComponentsInChildren<TMP_Dropdown>(true).Length);
            Assert.Equal(new[] { "Icons: Auto", "Icons: Xbox", "Icons: PlayStation" }, icons.options);
            Assert.False(choice.transform.Find("Info Slot").gameObject.activeSelf);
            Assert.Empty(choice.GetComponentsInChildren<LocaleResolver>(true));
            Assert.Equal(ControllerIcons.PlayStation, Plugin.Icons.Value);
            Assert.False(priorityChanged);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WithoutAUsablePriorityDropdownThereIsOnlyAWarning(bool dropdownInContainer)
        {
            var container = new GameObject("Remap Container").AddComponent<RemapContainerController>();
            if (dropdownInContainer)
            {
                var dropdown = new GameObject("Dropdown");
                dropdown.transform.SetParent(container.transform);
                container.overridePriorityDropdown = dropdown.AddComponent<TMP_Dropdown>();
            }

            LcInputActionApi.ContainerInstance = container;
            // Only log text written after this point is searched, so warnings from earlier tests
            // can't pass the assertion.
            int logged = Log.ToString().Length;
            OpenPanel();

            Assert.Contains("InputUtils' dropdown is not where it used to be", Log.ToString().Substring(logged));
            Assert.Null(container.transform.Find("CorrectControllerIconChoice"));
        }

        [Fact]
        public void ChangingTheSettingReloadsGlyphsAndShowsIt()
        {
            ControllerGlyph.ConnectedGamepad = SteamDualSense;
            RemapContainerController container = OpenNewPanel();
            bool notified = false;
            TMP_Dropdown icons = container.gameObject.GetComponentsInChildren<TMP_Dropdown>(true)[1];
            icons.onValueChanged.AddListener(_ => notified = true);
            // Set from code, not the menu: the button should get DualSense glyphs and the menu
            // should move to index 2 without raising its change event.
            Plugin.Icons.Value = ControllerIcons.PlayStation;

            Assert.Equal("DualSense", container.gameObject.GetComponentInChildren<RebindButton>(true).glyphs.name);
            Assert.Equal(2, icons.value);
            Assert.False(notified);
        }
    }
}
