/*
 * Stand-in for MvvmCross.Binding.MvxBindingMode: which way a binding carries values between the view
 * model and the view.
 */
namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}
