/*
 * Wraps the cabinet service's transaction history calls. Each call passes the customer token and
 * device id from AppSettings and goes through the base class's Intercept. Whenever Intercept
 * yields null, the caller gets an empty list or a default details object, so these methods never
 * return null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Cabinet;
using Talvotor.API.Services.Cabinet;
using Talvotor.Core.ViewModels.Base.Services;
using MvvmCross;

namespace Talvotor.Core.Services.Transactions;

public class TransactionsVmService : BaseVMService, ITransactionsVmService
{
    /// <summary>
    /// Resolved on every access instead of being cached, so each call uses whatever the IoC
    /// container returns at that moment.
    /// </summary>
    private static ICabinetService CabinetService => Mvx.IoCProvider.Resolve<ICabinetService>();

    public async Task<List<Transaction>> GetTransactionHistory(int offset, int count, CancellationToken? token) =>
        await Intercept(
                        () => CabinetService.GetTransactionHistory(AppSettings.CustomerToken, AppSettings.DeviceId, offset, count, token)) ??
        new List<Transaction>();

    public async Task<List<TransactionDetailsItem>> GetTransactionHistoryDetails(long transactionId, CancellationToken? token = null) =>
        await Intercept(
                        () => CabinetService.GetTransactionHistoryDetails(AppSettings.CustomerToken, AppSettings.DeviceId, transactionId, token)) ??
        new List<TransactionDetailsItem>();

    /// <summary>
    /// Unlike the list methods, the fallback here is a default-constructed details object whose
    /// members keep their default values.
    /// </summary>
    public async Task<WheelOfFortuneTransactionDetails> GetWheelOfFortuneTransactionHistoryDetails(long transactionId, CancellationToken? token = null) =>
        await Intercept(
            () => CabinetService.GetWheelOfFortuneTransactionHistoryDetails(
                AppSettings.CustomerToken, AppSettings.DeviceId, transactionId, token)) ?? new WheelOfFortuneTransactionDetails();
}
