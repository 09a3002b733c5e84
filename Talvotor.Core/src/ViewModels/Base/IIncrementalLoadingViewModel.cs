using MvvmCross.Commands;

namespace Talvotor.Core.ViewModels.Base;

/// <summary>
/// A list screen that loads its next page when the list is scrolled to the end.
/// </summary>
public interface IIncrementalLoadingViewModel
{
    bool CanLoadMore { get; }
    IMvxCommand LoadMoreCommand { get; }
}
