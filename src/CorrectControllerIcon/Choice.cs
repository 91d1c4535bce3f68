/*
 * Picks which InputUtils glyph pack should replace the one it would choose, based on the Icons
 * setting. Glyphs returns null for Auto; otherwise it scans the registered packs, skipping null
 * entries and the mouse pack, and returns the first whose PlayStation test matches the setting, or
 * null if none does.
 */
using LethalCompanyInputUtils.Glyphs;
using UnityEngine;

namespace CorrectControllerIcon
{
    internal static class Choice
    {
        internal static bool PlayStation => Plugin.Icons.Value == ControllerIcons.PlayStation;

        // The pack InputUtils offers which draws the configured controller
        internal static ControllerGlyph? Glyphs
        {
            get
            {
                if (Plugin.Icons.Value == ControllerIcons.Auto)
                    return null;

                foreach (ControllerGlyph glyph in ControllerGlyph.Instances)
                {
                    if (glyph == null || glyph == ControllerGlyph.MouseGlyphs)
                        continue;

                    // For Xbox this takes the first pack that fails the test, so the order of
                    // Instances decides which one wins.
                    if (IsPlayStation(glyph) == PlayStation)
                        return glyph;
                }

                return null;
            }
        }

        /// <summary>
        /// A pack counts as PlayStation when its name or any of its gamepad types contains "dual",
        /// ignoring case.
        /// </summary>
        private static bool IsPlayStation(ControllerGlyph glyph)
        {
            if (glyph.name.IndexOf("dual", System.StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            foreach (string type in glyph.validGamepadTypes)
            {
                if (type.IndexOf("Dual", System.StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }

            return false;
        }
    }
}
