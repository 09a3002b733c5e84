/*
 * Acts as a modal search screen driven by a scanned code. Setting Code also sets the inherited
 * SearchText. Each time SearchItems is assigned, the first result is opened through
 * SearchSelectionChangedCommand, or an item-not-found alert is shown if there are no results.
 */
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.ViewModels.Catalogue;
using MvvmCross.ViewModels;
using Microsoft.Maui.ApplicationModel;

namespace Talvotor.Core.ViewModels.CodeScanner;


public class CodeScannerViewModel : CatalogueSearchViewModel
{
    private string _code;

    public string Code
    {
        get => _code;
        set => SearchText = _code = value;
    }

    public override MvxObservableCollection<Catalogue.Items.CatalogueSearchItemVM> SearchItems
    {
        get => base.SearchItems;
        // A null or empty assignment also leads to the alert, through OpenProduct.
        set
        {
            base.SearchItems = value;
            OpenProduct();
        }
    }

    public override bool IsModal => true;

    public CodeScannerViewModel()
    {

    }

    /// <summary>
    /// Opens the text as a URI in the system browser on the main thread; a string that the Uri
    /// constructor rejects throws, and the exception is caught and ignored.
    /// </summary>
    public void OpenUrl(string text)
    {
        InvokeOnMainThread(() =>
        {
            try
            {
                Browser.OpenAsync(new Uri(text));
            }
            catch (Exception)
            {

            }
        });
    }

    private void OpenProduct()
    {
        var firstItem = this.SearchItems?.FirstOrDefault();

        if (firstItem is not null)
        {
            SearchSelectionChangedCommand?.Execute(firstItem);
        }
        else
        {
            UserDialogs.Alert(Localization.CodeScanner.CodeScannerResources.ItemNotFound);
        }
    }
}
