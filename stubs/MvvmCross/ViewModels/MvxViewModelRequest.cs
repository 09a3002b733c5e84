// Stand-in for MvvmCross (not served here): what navigation asks the presenter to show.
namespace MvvmCross.ViewModels
{
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, IMvxBundle? presentationBundle = null)
        {
            ViewModelType = viewModelType;
            PresentationValues = presentationBundle?.Data;
        }

        public Type ViewModelType { get; }

        /// <summary>
        /// The presentation bundle's data, for the presenter.
        /// </summary>
        public IDictionary<string, string>? PresentationValues { get; }
    }

    /// <summary>
    /// A request that carries the view model navigation has already built and prepared.
    /// </summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance, IMvxBundle? presentationBundle = null)
            : base(viewModelInstance.GetType(), presentationBundle)
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; }
    }
}
