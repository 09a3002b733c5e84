/*
 * Lets the user filter cities by typing into a search view. Each text change is written to
 * CityViewModel.SearchText and runs its SearchCommand at once. Handlers are attached in
 * OnViewCreated and detached in OnDestroyView, so _searchView holds a reference only while the
 * view exists. The inner EditText of the search view is found by walking its children, then
 * recoloured from colour resources and given the hint. The fragment is presented modally, and its
 * menu button is titled Choose.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base;
using Talvotor.Core.Localization;
using Talvotor.Core.ViewModels.Cabinet;

namespace Talvotor.Android.Views.Cabinet;

public class CityFragment : NextFragment<CityViewModel>
{
    /// <summary>
    /// Set in OnViewCreated and cleared in OnDestroyView after its handlers are removed, so events
    /// stop reaching the fragment once its view is gone.
    /// </summary>
    private SearchView? _searchView;

    public CityFragment() : base(Resource.Layout.fragment_city_filter)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        _searchView = view.FindViewById<SearchView>(Resource.Id.homePageSearchView)!;
        _searchView.SetQueryHint("Поиск");
        _searchView.QueryTextSubmit += OnSubmitSearching;
        _searchView.QueryTextChange += OnQueryTextChanged;
       
        var editText = FindEditText(_searchView);
        if (editText != null)
        {
            var color = ContextCompat.GetColor(Context, Resource.Color.text_secondary);
            editText.SetTextColor(new Color(color));
            color = ContextCompat.GetColor(Context, Resource.Color.text_disabled);
            editText.SetHintTextColor(new Color(color));
            editText.Hint = "Поиск";
        }
    }

    public override void OnDestroyView()
    {
        if (_searchView != null)
        {
            _searchView.QueryTextSubmit -= OnSubmitSearching;
            _searchView.QueryTextChange -= OnQueryTextChanged;
            _searchView = null;
        }

        base.OnDestroyView();
    }

    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();
        NextButton?.SetTitle(CommonResources.Choose);
    }

    /// <summary>
    /// Submitting reruns the search on the SearchText that the change handler already stored, then
    /// drops focus and hides the keyboard.
    /// </summary>
    private void OnSubmitSearching(object? sender, EventArgs ev)
    {
        ViewModel!.SearchCommand.Execute();
        _searchView!.ClearFocus();
        HideKeyboard();
    }

    private void OnQueryTextChanged(object sender, SearchView.QueryTextChangeEventArgs ev)
    {
        ViewModel!.SearchText = ev.NewText;
        ViewModel!.SearchCommand.Execute();
    }

    /// <summary>
    /// Depth-first search. It returns the first direct EditText child, or descends into the first
    /// child that is a ViewGroup and returns whatever that branch yields, so siblings after that
    /// group are not checked.
    /// </summary>
    private static EditText? FindEditText(ViewGroup viewGroup)
    {
        for (var i = 0; i < viewGroup.ChildCount; i++)
        {
            var child = viewGroup.GetChildAt(i);
            if (child is EditText editText) return editText;
            if (child is ViewGroup group) return FindEditText(group);
        }

        return null;
    }

    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new ModalFragmentPresentationAttribute(false);
}
