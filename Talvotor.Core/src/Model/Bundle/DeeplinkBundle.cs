/*
 * Bundle pairing a deeplink scheme with its key-value data, which goes to MvxBundle as given and
 * may be null.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.Model.Bundle;

public class DeeplinkBundle : MvxBundle
{
    public DeeplinkBundle()
    {
    }

    public DeeplinkBundle(string scheme, IDictionary<string, string>? data)
        : base(data)
    {
        Scheme = scheme;
    }

    public string Scheme { get; set; }
}
