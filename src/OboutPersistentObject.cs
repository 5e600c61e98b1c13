using System.Web.UI;

namespace Obout.Interface
{
    /// <summary>
    /// Base class of the settings objects (css settings and client-side events). Each keeps its
    /// values in its own ViewState.
    /// </summary>
    public class OboutPersistentObject
    {
        private StateBag viewState;

        /// <summary>
        /// Gets the state bag that the derived settings read and write.
        /// </summary>
        protected StateBag ViewState
        {
            get
            {
                if (viewState == null)
                {
                    viewState = new StateBag();
                }
                return viewState;
            }
        }
    }
}
