/*
 * Gradient options: four directions, and a global or local mode.
 */
namespace UnityEngine.UI.Extensions {
    public enum GradientDir {
        Vertical,
        Horizontal,
        DiagonalLeftToRight,
        DiagonalRightToLeft
    }

    public enum GradientMode {
        Global,
        Local
    }
}
