/*
 * Backs the coupons screen with two tab pages, active coupons first and archived second, and loads
 * both when the view model initialises in the background. The abstract base holds the pages, a
 * login command and an authorisation flag. The root and inner subclasses add nothing, and only the
 * root carries the Deeplink attribute. BackgroundInitialize addresses the pages by index, so it
 * depends on the order in which the constructor adds them.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Attributes;
using Talvotor.Core.Extensions;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.Services.Coupons;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Coupons.Pages;
using Talvotor.Core.ViewModels.Coupons.Pages.Abstract;

using CouponsLocalization = Talvotor.Core.Localization.Coupons;

namespace Talvotor.Core.ViewModels.Coupons
{
    [Deeplink("disclist")]
    public class CouponsRootViewModel : CouponsBaseViewModel
    {
        public CouponsRootViewModel()
            : base()
        {
        }
    }

    public class CouponsInnerViewModel : CouponsBaseViewModel
    {
        public CouponsInnerViewModel()
            : base()
        {
        }
    }

    public abstract class CouponsBaseViewModel : BaseViewModel, IMvxViewModel<DeeplinkBundle>
    {
        private MvxObservableCollection<CouponsPageBaseViewModel> _pages;
        public IMvxCommand AuthCommand { get; private set; }
        public MvxObservableCollection<CouponsPageBaseViewModel> Pages
        {
            get => _pages;
            set => SetProperty(ref _pages, value);
        }

        /// <summary>
        /// True when the stored customer token is neither null nor empty. It is computed on each
        /// read, so the property itself raises no change notification.
        /// </summary>
        public bool IsAuthorized => !string.IsNullOrEmpty(AppSettings.CustomerToken);

        public CouponsBaseViewModel()
        {
            Title = CouponsLocalization.CouponsResources.Title;

            Pages = new()
            {
                new CouponsActivePageViewModel(),
                new CouponsArchivePageViewModel(),
            };

            AuthCommand = new MvxCommand(() => NavigationService.ChangePresentation(new LoginPresentationHint()));
        }

        public void Prepare(DeeplinkBundle parameter)
        {
        }

        protected override async Task BackgroundInitialize()
        {
            // Both page loads start before anything is awaited, so they run at the same time, and
            // WhenAll finishes only when both have finished.
            var activeCouponsTask = Pages[0].LoadCoupons();
            var archivedCouponsTask = Pages[1].LoadCoupons();

            IsLoading = true;

            await Task.WhenAll(activeCouponsTask, archivedCouponsTask);

            IsLoading = false;
        }
    }
}
