// Stand-in for MvvmCross (not served here): the core application that registers its services and its app start.
namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Registers TAppStart as the IMvxAppStart singleton, built on first resolve so its services may be registered later.
        /// </summary>
        protected void RegisterCustomAppStart<TAppStart>() where TAppStart : class, IMvxAppStart =>
            Mvx.IoCProvider!.LazyConstructAndRegisterSingleton<IMvxAppStart, TAppStart>();
    }
}
