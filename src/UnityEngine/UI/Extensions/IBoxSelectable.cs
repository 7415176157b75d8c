/*
 * Contract for objects with selected and pre-selected flags that also expose a Transform.
 */
namespace UnityEngine.UI.Extensions {
    public interface IBoxSelectable {
        bool selected {
            get; set;
        }

        bool preSelected {
            get; set;
        }

        Transform transform {
            get;
        }
    }
}
