/*
 * Shows one level of the catalogue and, when a row is chosen, opens the next level or a product
 * listing. Prepare stores the category id, title and root catalogue name from the chosen row.
 * Initialize then loads that level from the catalogue service, and a null Id stands for the top
 * level.
 */
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Catalogue;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.OfferProducts;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Catalogue;

public abstract class CatalogueViewModel : CatalogueSearchViewModel, IMvxViewModel<CatalogueItemVM>
{
    private string? RootCatalogue;

    public virtual string? Id { get; private set; }
    public bool IsRoot => Id == null;

    private MvxObservableCollection<CatalogueItemVM>? _items;

    public MvxObservableCollection<CatalogueItemVM>? Items
    {
        get => _items;
        set => SetProperty(ref _items, value);
    }

    public IMvxCommand<CatalogueItemVM>? SelectionChangedCommand { get; private set; }
    private ICatalogueVmService? _catalogueVmService;
    /// <summary>
    /// Hides the base class's property and caches the service; code in the base class still
    /// resolves the service through its own property on each use.
    /// </summary>
    public ICatalogueVmService CatalogueVmService => _catalogueVmService ??= Mvx.IoCProvider.Resolve<ICatalogueVmService>();

    public CatalogueViewModel()
    {
        Title = CatalogueResources.Title;

        Items = new MvxObservableCollection<CatalogueItemVM>();

        InitializeCommands();
    }

    private void InitializeCommands()
    {
        SelectionChangedCommand = new MvxAsyncCommand<CatalogueItemVM>(SelectionChangedExecute);
    }

    private async Task SelectionChangedExecute(CatalogueItemVM item)
    {
        if (item.IsFolder)
        {
            await NavigationService.Navigate<CatalogueInnerViewModel, CatalogueItemVM>(item, null);
        }
        else
        {
            await NavigationService.Navigate<ProductsListingViewModel, CatalogueItemVM>(item, null);
        }
    }

    public override Task Initialize()
    {
        // The base task is not awaited; its subscription is set up before it returns, and
        // Initialize reports the task from Load.
        base.Initialize();

        return Load();
    }

    private async Task Load()
    {
        IsLoading = true;

        // Id stays null if Prepare was not called, which IsRoot reports as the root.
        var catalogueItems = await CatalogueVmService.LoadItemsFor(Id, RootCatalogue);

        Items = new MvxObservableCollection<CatalogueItemVM>(catalogueItems);

        IsLoading = false;
    }

    public void Prepare(CatalogueItemVM parameter)
    {
        Id = parameter.CategoryId;
        Title = parameter.Name;
        RootCatalogue = parameter.FullCatalogueName;
    }
}

public class CatalogueRootViewModel : CatalogueViewModel
{
}


public class CatalogueInnerViewModel : CatalogueViewModel
{
}
