/*
 * Shows a transaction's details and is reached either with a transaction from the history list or
 * with a wheel-of-fortune win result. Each Prepare overload fills Transaction, and
 * BackgroundInitialize loads more only when that transaction has an id, so a win result, which
 * gets a null id, is shown as it was built.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using Talvotor.Core.Implementations.MvvmCross;
using Talvotor.Core.Services.Transactions;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Transactions.Details.Items;
using Talvotor.Core.ViewModels.Transactions.Main.Items;
using Talvotor.Core.Model.Navigation.Parameters;


namespace Talvotor.Core.ViewModels.Transactions.Details;

public class TransactionDetailsViewModel : BaseViewModel, IMvxViewModel<TransactionItemVm>, 
    IMvxViewModel<WheelOfFortuneWinResultParameter>
{
    /// <summary>
    /// Resolved from the IoC container on every access, so the container must be set up before
    /// initialization runs.
    /// </summary>
    private static ITransactionsVmService TransactionsService => Mvx.IoCProvider!.Resolve<ITransactionsVmService>();
    
    private MvxObservableCollection<TransactionDetailsItemVm> _transactionDetailsItems = new();
    public MvxObservableCollection<TransactionDetailsItemVm> TransactionDetailsItems
    {
        get => _transactionDetailsItems;
        set => SetProperty(ref _transactionDetailsItems, value);
    }

    private TransactionItemVm _transaction;
    public TransactionItemVm Transaction
    {
        get => _transaction;
        set => SetProperty(ref _transaction, value);
    }
    
    public void Prepare(TransactionItemVm parameter) => Transaction = parameter;
    
    public void Prepare(WheelOfFortuneWinResultParameter parameter)
    {
        Transaction = new TransactionItemVm
        {
            TransactionId = null,
            IsLottery = true,
            BonusCharge = Convert.ToInt32(parameter.Bonuses),
            Description = parameter.Description
        };
    }
    
    protected override async Task BackgroundInitialize()
    {
        IsLoading = true;
        
        // A lottery entry is replaced by a new item built from the wheel details, carrying only
        // the bonus count, the description and the lottery flag; any other entry keeps its
        // Transaction, and its receipt lines replace the whole collection.
        if (Transaction.TransactionId is { } transactionId)
        {
            if (Transaction.IsLottery)
            {
                var response = await TransactionsService.GetWheelOfFortuneTransactionHistoryDetails(transactionId);

                Transaction = new TransactionItemVm
                {
                    BonusCharge = Convert.ToInt32(response.ResultValue),
                    Description = response.Description,
                    IsLottery = true
                };
            }
            else
            {
                var response = await TransactionsService.GetTransactionHistoryDetails(transactionId);

                TransactionDetailsItems.ReplaceWith(response.Select(t => new TransactionDetailsItemVm(t)));
            }
        }
        
        IsLoading = false;
    }
}
