/*
 * Declares reading transaction history by offset and count, and details of one transaction by id,
 * with a separate call for wheel of fortune ones.
 */
using Talvotor.API.Models.Cabinet;

namespace Talvotor.Core.Services.Transactions;

public interface ITransactionsVmService
{
    Task<List<Transaction>> GetTransactionHistory(int offset, int count, CancellationToken? token = null);
    Task<List<TransactionDetailsItem>> GetTransactionHistoryDetails(long transactionId, CancellationToken? token = null);
    Task<WheelOfFortuneTransactionDetails> GetWheelOfFortuneTransactionHistoryDetails(long transactionId, CancellationToken? token = null);
}
