/*
 * Channels a colour picker can address: RGBA components plus hue, saturation and value.
 */
namespace UnityEngine.UI.Extensions.ColorPicker {
    public enum ColorValues {
        R,
        G,
        B,
        A,
        Hue,
        Saturation,
        Value
    }
}
