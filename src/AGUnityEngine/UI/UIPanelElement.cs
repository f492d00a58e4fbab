using SynoRel.concurrent;
using SynoRel.observable;

namespace AGUnityEngine.UI
{
    /// <summary>
    /// The model of a UI panel: its fields are its entries, and the view shows it while it is
    /// showing.
    /// </summary>
    public class UIPanelElement : MutableMap<string, object>
    {
        /// <summary>
        /// Told true when the panel is shown and false when it is hidden.
        /// </summary>
        public Procedure<bool> onEnable;

        public bool isShowing { get; private set; }

        public void showPanel()
        {
            isShowing = true;
            onEnable.dispatch(true);
        }

        public void hidePanel()
        {
            isShowing = false;
            onEnable.dispatch(false);
        }
    }
}
