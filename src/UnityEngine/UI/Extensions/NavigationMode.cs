/*
 * Navigation modes: Auto or Manual.
 */
namespace UnityEngine.UI.Extensions {
    public enum NavigationMode {
        Auto,
        Manual
    }
}
