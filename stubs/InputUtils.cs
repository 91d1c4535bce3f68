// Stands in for InputUtils: its glyph packs, rebind buttons and remap container.
using System.Collections.Generic;
using System.Linq;
using LethalCompanyInputUtils.Components;
using LethalCompanyInputUtils.Glyphs;
using TMPro;
using UnityEngine;

namespace LethalCompanyInputUtils
{
    public static class LcInputActionApi
    {
        public static RemapContainerController ContainerInstance;

        internal static void PanelOpened()
        {
            if (ContainerInstance != null)
                return;

            GameObject Child(string name, GameObject parent)
            {
                var child = new GameObject(name);
                child.transform.SetParent(parent.transform);
                return child;
            }

            var container = new GameObject("Remap Container");
            Child("Rebind Button", container).AddComponent<RebindButton>();
            GameObject priority = Child("Priority", container);
            Child("Info Slot", priority);
            Child("Label", priority).AddComponent<LocaleResolver>();
            ContainerInstance = container.AddComponent<RemapContainerController>();
            ContainerInstance.overridePriorityDropdown = Child("Dropdown", priority).AddComponent<TMP_Dropdown>();
            ContainerInstance.overridePriorityDropdown.AddOptions(new List<string> { "Prefer Local" });
        }
    }
}

namespace LethalCompanyInputUtils.Glyphs
{
    public class ControllerGlyph : ScriptableObject
    {
        public string[] validGamepadTypes;

        // The connected gamepad's type, null for none
        public static string ConnectedGamepad;

        public static ControllerGlyph MouseGlyphs { get; } = Pack("Mouse");

        public static List<ControllerGlyph> Instances { get; } = new List<ControllerGlyph>
        {
            MouseGlyphs, Pack("Xbox", "XInputController"), Pack("DualSense", "DualSenseGamepadHID"),
        };

        private static ControllerGlyph Pack(string name, params string[] types) => new ControllerGlyph { name = name, validGamepadTypes = types };

        public static ControllerGlyph GetBestMatching()
        {
            return Instances.FirstOrDefault(glyph => glyph.validGamepadTypes.Contains(ConnectedGamepad)) ?? Instances[0];
        }
    }
}

namespace LethalCompanyInputUtils.Components
{
    public class RemapContainerController : MonoBehaviour
    {
        public TMP_Dropdown overridePriorityDropdown;
    }

    public class LocaleResolver : MonoBehaviour
    {
    }

    public class RebindButton : MonoBehaviour
    {
        private static readonly List<RebindButton> Buttons = new List<RebindButton>();

        public ControllerGlyph glyphs;

        private void OnEnable()
        {
            Buttons.Add(this);
            ReloadGlyphs();
        }

        public static void ReloadGlyphs()
        {
            foreach (RebindButton button in Buttons)
                button.glyphs = ControllerGlyph.GetBestMatching();
        }
    }
}
