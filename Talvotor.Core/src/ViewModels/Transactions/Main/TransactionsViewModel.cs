/*
 * Shows the customer's transaction history in pages of ten. BackgroundInitialize loads the first
 * page and replaces the list, while LoadMoreCommand appends the next page using the current item
 * count as the offset. Each load sets CanLoadMore from whether a full page came back, and tapping
 * a row opens TransactionDetailsViewModel with that row.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Implementations.MvvmCross;
using Talvotor.Core.Services.Transactions;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Transactions.Main.Items;
using Talvotor.Core.ViewModels.Transactions.Details;
using Talvotor.Core.Localization.Transactions;

namespace Talvotor.Core.ViewModels.Transactions.Main;

/// <summary> Экран с транзакциями </summary>
public class TransactionsViewModel : BaseViewModel, IIncrementalLoadingViewModel
{
    private bool _canLoadMore = true;
    private const int LoadMoreTransactionsRequest = 10;
    
    private static ITransactionsVmService TransactionsService => Mvx.IoCProvider.Resolve<ITransactionsVmService>();
    
    public IMvxCommand LoadMoreCommand { get; init; }
    
    public IMvxCommand<TransactionItemVm> GoToTransactionDetails { get; init; }

    private MvxObservableCollection<TransactionItemVm> _transactions;
    public MvxObservableCollection<TransactionItemVm> Transactions
    {
        get => _transactions;
        set => SetProperty(ref _transactions, value);
    }

    /// <summary>
    /// A plain field without change notification; LoadMoreCommand's can-execute predicate reads it
    /// whenever the command is queried.
    /// </summary>
    public bool CanLoadMore
    {
        get => _canLoadMore;
        set => _canLoadMore = value;
    }

    private bool _loadingMore;
    public bool LoadingMore
    {
        get => _loadingMore;
        set => SetProperty(ref _loadingMore, value);
    }

    public TransactionsViewModel()
    {
        _transactions = new MvxObservableCollection<TransactionItemVm>();
        
        Title = TransactionsResources.Title;

        LoadMoreCommand = new MvxAsyncCommand(LoadMoreTransactions, () => CanLoadMore);
        // A null item is ignored rather than passed to navigation.
        GoToTransactionDetails = new MvxAsyncCommand<TransactionItemVm>(async (transactionItem) => {
            if (transactionItem != null)
            {
                await NavigationService.Navigate<TransactionDetailsViewModel, TransactionItemVm>(transactionItem);
            }
        });
    }

    protected override async Task BackgroundInitialize()
    {
        await LoadTransactions();
    }
    
    private async Task LoadTransactions()
    {
        IsLoading = true;
        
        var response = await TransactionsService.GetTransactionHistory( 0, LoadMoreTransactionsRequest);

        // A full page means more may follow: 10 returned keeps loading on, 7 returned turns it
        // off. An exact multiple of ten still allows one more request, which then returns fewer
        // items and stops.
        CanLoadMore = response.Count >= LoadMoreTransactionsRequest;

        Transactions.ReplaceWith(response.Select(t => new TransactionItemVm(t)));
        
        IsLoading = false;
    }
    
    /// <summary> Загрузка следующих 10 транзакций </summary>
    private async Task LoadMoreTransactions()
    {
        LoadingMore = true;
        
        // The offset is the number of items already shown, for example after two pages of ten the
        // request starts at 20.
        var response = await TransactionsService.GetTransactionHistory(Transactions.Count, LoadMoreTransactionsRequest);
        
        CanLoadMore = response.Count >= LoadMoreTransactionsRequest;
            
        Transactions.AddRange(response.Select(t => new TransactionItemVm(t)));
        
        LoadingMore = false;
    }
}
