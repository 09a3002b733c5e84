/*
 * Wraps one catalogue image for a selectable list. The image is fixed at construction, while
 * Selected raises change notifications when toggled.
 */
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Core.ViewModels.Offers
{
    public class ProductImageItemViewModel : BaseViewModel
    {
        public Image Image { get; }

        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set { SetProperty(ref _selected, value); }
        }

        public ProductImageItemViewModel(Image image)
        {
            Image = image;
        }
    }
}
