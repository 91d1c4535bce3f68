/*
 * Adds an icon dropdown to InputUtils' remap menu and makes glyph lookups follow the Icons
 * setting. When the remap panel is enabled, PanelPatch builds the dropdown once by cloning the
 * priority dropdown's row, then syncs its selection. Picking an option writes the setting, and
 * Plugin's change handler reloads glyphs and resyncs the label.
 */
using LethalCompanyInputUtils.Components;
using LethalCompanyInputUtils.Glyphs;
using HarmonyLib;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections.Generic;

namespace CorrectControllerIcon
{
    [HarmonyPatch]
    internal static class IconChoice
    {
        private const string ObjectName = "CorrectControllerIconChoice";

        /// <summary>
        /// Set by Create and read by UpdateLabel; stays null until a usable priority dropdown has
        /// been cloned.
        /// </summary>
        private static TMP_Dropdown? icons;

        // InputUtils' own priority dropdown, so the menu looks like what it belongs to
        private static void Create(RemapContainerController container)
        {
            TMP_Dropdown? priority = container.overridePriorityDropdown;
            // The whole parent row is cloned, so a dropdown sitting directly under the container
            // leaves nothing separate to copy.
            if (priority == null || priority.transform.parent == container.transform)
            {
                Plugin.Log.LogWarning("InputUtils' dropdown is not where it used to be, the icon choice is only in the config.");
                return;
            }

            GameObject dropdownObject = Object.Instantiate(priority.transform.parent.gameObject, container.transform);
            // PanelPatch finds this name and skips building a second copy.
            dropdownObject.name = ObjectName;

            foreach (LocaleResolver resolver in dropdownObject.GetComponentsInChildren<LocaleResolver>(true))
                Object.DestroyImmediate(resolver);

            Transform? info = dropdownObject.transform.Find("Info Slot");
            if (info != null)
                info.gameObject.SetActive(false);

            // Anchored to the container's top right corner with a right-middle pivot, then moved
            // 15 units left and 45 up.
            RectTransform rect = (RectTransform)dropdownObject.transform;
            var corner = new Vector2(1f, 1f);
            rect.anchorMax = corner;
            rect.anchorMin = corner;
            rect.pivot = new Vector2(1f, 0.5f);
            rect.anchoredPosition = new Vector2(-15f, 45f);

            icons = dropdownObject.GetComponentInChildren<TMP_Dropdown>(true);
            // A fresh event drops any handlers serialized on the cloned priority dropdown.
            icons.onValueChanged = new TMP_Dropdown.DropdownEvent();
            icons.ClearOptions();

            // Options follow enum order, so each index equals its value: index 2 is "Icons:
            // PlayStation" and casts back to PlayStation.
            var options = new List<string>();
            foreach (var value in System.Enum.GetValues(typeof(ControllerIcons)))
                options.Add("Icons: " + value);

            icons.AddOptions(options);
            icons.onValueChanged.AddListener(value => Plugin.Icons.Value = (ControllerIcons)value);
        }

        internal static void UpdateLabel()
        {
            if (icons != null)
                icons.SetValueWithoutNotify((int)Plugin.Icons.Value);
        }

        [HarmonyPatch(typeof(ControllerGlyph), nameof(ControllerGlyph.GetBestMatching))]
        [HarmonyPostfix]
        private static void GlyphPatch(ref ControllerGlyph __result)
        {
            // A mouse result is kept; for Auto, or when no pack matches, Choice.Glyphs is null and
            // the original result stays.
            if (__result != null && __result == ControllerGlyph.MouseGlyphs)
                return;

            ControllerGlyph? glyphs = Choice.Glyphs;
            if (glyphs != null)
                __result = glyphs;
        }

        [HarmonyPatch(typeof(KepRemapPanel), "OnEnable")]
        [HarmonyPostfix]
        private static void PanelPatch()
        {
            RemapContainerController? container = LethalCompanyInputUtils.LcInputActionApi.ContainerInstance;
            if (container == null)
                return;

            if (container.transform.Find(ObjectName) == null)
                Create(container);

            UpdateLabel();
        }
    }
}
