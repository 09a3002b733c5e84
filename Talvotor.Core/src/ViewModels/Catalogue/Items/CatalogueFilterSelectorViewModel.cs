/*
 * Lets the user tick filter values on a picker screen and returns the ticked ones to the caller.
 * Prepare works on clones of the passed elements, so toggling here leaves the caller's elements
 * untouched. Done then returns the selected clones through the navigation result.
 */
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Catalogue.Items;

public class CatalogueFilterSelectorViewModel : BaseViewModel<CatalogueFilterSelectorBundle>, IResultSettingViewModel<IEnumerable<CatalogueFilterItemElementVM>>
{
    private IMvxCommand? _selectionChangedCommand;
    private IMvxCommand? _doneCommand;
    private MvxObservableCollection<CatalogueFilterItemElementVM>? _items;

    public IMvxCommand SelectionChangedCommand => 
        _selectionChangedCommand ??= new MvxCommand<CatalogueFilterItemElementVM>(OnSelectionChangedExecute);

    public IMvxCommand DoneCommand => 
        _doneCommand ??= new MvxAsyncCommand(OnDoneExecute);

    public MvxObservableCollection<CatalogueFilterItemElementVM>? Items
    {
        get => _items;
        set => SetProperty(ref _items, value);
    }

    private void OnSelectionChangedExecute(CatalogueFilterItemElementVM item)
    {
        item.IsSelected = !item.IsSelected;
    }

    private async Task OnDoneExecute()
    {
        // Where is lazy, so the receiver sees each clone's selection as it stands when it
        // enumerates the result.
        IEnumerable<CatalogueFilterItemElementVM> result = Items!.Where(item => item.IsSelected);
        await NavigationService.CloseSettingResult<CatalogueFilterSelectorViewModel, IEnumerable<CatalogueFilterItemElementVM>>(this, result);
    }

    public override void Prepare(CatalogueFilterSelectorBundle bundle)
    {
        Title = bundle.Title;

        // Ordering on !IsSelected puts selected items first, because false sorts before true;
        // within each group the passed order is kept.
        Items = new MvxObservableCollection<CatalogueFilterItemElementVM>(bundle.FilterItemElements
            .Select(SetupItem)
            .OrderBy(item => !item.IsSelected));
    }

    private CatalogueFilterItemElementVM SetupItem(CatalogueFilterItemElementVM item)
    {
        return item.Clone();
    }
}

/// <summary>
/// A single filter value row. RemoveElementCommand exists only when the row is built from a
/// FilterValue with a remove callback, and is null after the parameterless constructor.
/// </summary>
public class CatalogueFilterItemElementVM : MvxNotifyPropertyChanged
{
    private Action<CatalogueFilterItemElementVM>? _removeElement;

    private IMvxCommand? _revomeElementCommand;
    public IMvxCommand? RemoveElementCommand => _revomeElementCommand;

    internal FilterValue? FilterValue { get; private set; }


    private string? _name;

    public string? Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    private bool _isSelected;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public CatalogueFilterItemElementVM()
    {
    }

    internal CatalogueFilterItemElementVM(FilterValue filterValue, Action<CatalogueFilterItemElementVM> removeBrand)
    {
        FilterValue = filterValue;

        Name = filterValue.ValueName;

        _removeElement = removeBrand;
        // The command passes this element to the callback, so the owner knows which one to remove.
        _revomeElementCommand = new MvxCommand(() => { _removeElement?.Invoke(this); });
    }

    public CatalogueFilterItemElementVM Clone()
    {
        var newItem = new CatalogueFilterItemElementVM();

        newItem.Name = Name;
        newItem.IsSelected = IsSelected;
        newItem.FilterValue = FilterValue;

        // The clone's command calls the source's callback with the clone itself; the clone's own
        // _removeElement field is left unset.
        newItem._revomeElementCommand = new MvxCommand(() => { _removeElement?.Invoke(newItem); });

        return newItem;
    }
}
