/*
 * Modal transactions screen using its layout.
 */
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Transactions.Main;

namespace Talvotor.Android.Views.Transactions;

public class TransactionsFragment() : BaseModalFragment<TransactionsViewModel>(Resource.Layout.fragment_transactions, int.MinValue);
