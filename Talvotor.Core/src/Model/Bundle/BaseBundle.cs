/*
 * Base navigation bundle that passes MvxBundle's empty and dictionary constructors through to
 * derived bundles.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.Model.Bundle;

public class BaseBundle : MvxBundle
{
    public BaseBundle() : base()
    {
    }

    public BaseBundle(Dictionary<string, string> dictionary) : base(dictionary)
    {
    }
}
