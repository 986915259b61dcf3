/*
 * Names the x or y axis to toggle; x is the zero default.
 */
namespace Zalvevex
{
    public enum ToggleAxis
    {
        x,
        y
    }
}
