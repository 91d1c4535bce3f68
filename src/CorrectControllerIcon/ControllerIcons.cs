/*
 * Setting values, whose order IconChoice uses as dropdown indexes.
 */
namespace CorrectControllerIcon
{
    public enum ControllerIcons
    {
        Auto,
        Xbox,
        PlayStation,
    }
}
