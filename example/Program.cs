/*
 * Runs the plugin against the stubs. It loads the plugin, poses a Steam-mapped DualSense and opens
 * the keybind panel. It then prints the icon menu and the glyph picks before and after choosing
 * the icons named by the first argument.
 */
using System;
using System.Linq;
using LethalCompanyInputUtils;
using LethalCompanyInputUtils.Components;
using LethalCompanyInputUtils.Glyphs;
using TMPro;
using UnityEngine;

namespace CorrectControllerIcon.Example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            new GameObject("BepInEx_Manager").AddComponent<Plugin>();
            // A DualSense, which Steam Input shows as Xbox
            ControllerGlyph.ConnectedGamepad = "XInputController";
            PrintPicks();

            new GameObject("KepRemapPanel").AddComponent<KepRemapPanel>();
            GameObject container = LcInputActionApi.ContainerInstance.gameObject;
            // Index 1 skips the priority dropdown, which comes first in the depth-first search
            // below the container.
            TMP_Dropdown icons = container.GetComponentsInChildren<TMP_Dropdown>(true)[1];
            Console.WriteLine($"Menu offers {string.Join(", ", icons.options)}; shows {icons.options[icons.value]}");

            // No argument, or one naming no option, gives -1 and leaves the menu as it was.
            int picked = icons.options.IndexOf("Icons: " + args.FirstOrDefault());
            if (picked >= 0)
                icons.value = picked;

            Console.WriteLine($"Menu shows {icons.options[icons.value]}; rebind button shows {container.GetComponentInChildren<RebindButton>(true).glyphs.name}");
            PrintPicks();
        }

        private static void PrintPicks()
        {
            // Saved and restored so the no-gamepad probe leaves the caller's gamepad in place.
            string? gamepad = ControllerGlyph.ConnectedGamepad;
            Console.Write($"InputUtils picks {ControllerGlyph.GetBestMatching().name}");
            ControllerGlyph.ConnectedGamepad = null;
            Console.WriteLine($", with no gamepad {ControllerGlyph.GetBestMatching().name}");
            ControllerGlyph.ConnectedGamepad = gamepad;
        }
    }
}
