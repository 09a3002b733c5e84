// Stand-in for MvvmCross (not served here): the view model base with its navigation and view lifecycle.
namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        protected MvxViewModel()
        {
        }

        #region View lifecycle (called by the views)
        public virtual void ViewCreated()
        {
        }

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewDisappearing()
        {
        }

        /// <summary>
        /// MvvmCross also has ViewAppeared and ViewDisappeared; absent here.
        /// </summary>
        public virtual void ViewDestroy(bool viewFinishing = true)
        {
        }
        #endregion

        #region Navigation lifecycle (called by the loader)
        public virtual void Prepare()
        {
        }

        public virtual Task Initialize() => Task.CompletedTask;
        #endregion

        #region Save/Restore state (no view state is saved or restored on this host)
        protected virtual void SaveStateToBundle(IMvxBundle bundle)
        {
        }

        protected virtual void ReloadFromBundle(IMvxBundle state)
        {
        }
        #endregion
    }
}
