/*
 * Reuses WheelHistoryItem unchanged under a Cabinet name and adds no members.
 */
using Talvotor.API.Models.WheelOfFortune.History;

namespace Talvotor.API.Models.Cabinet
{
    public class WheelOfFortuneTransactionDetails : WheelHistoryItem
    {
    }
}
