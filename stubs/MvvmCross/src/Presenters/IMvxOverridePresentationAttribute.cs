/*
 * Stand-in for MvvmCross.Presenters.IMvxOverridePresentationAttribute: a view that decides at run time
 * how the presenter shows it, instead of the presentation attribute on its class.
 */
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    public interface IMvxOverridePresentationAttribute
    {
        MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request);
    }
}
