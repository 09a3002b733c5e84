/*
 * Bundle that records, as an enum, where phone entry was reached from; the base gets an empty
 * dictionary.
 */
using Talvotor.Core.Enums;

namespace Talvotor.Core.Model.Bundle;

public class PhoneEnterBundle : BaseBundle
{
    public CameFromConfirmCode CameFromConfirmCode { get; set; }
    public PhoneEnterBundle(CameFromConfirmCode code)
        : base(new Dictionary<string, string>())
    {
        CameFromConfirmCode = code;
    }
}
