/*
 * Stand-in for MvvmCross' static entry point Mvx: Mvx.IoCProvider is the container that
 * MvxIoCProvider.Initialize() set up (MvxSingleton<IMvxIoCProvider>.Instance).
 */
using MvvmCross.Base;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider => MvxSingleton<IMvxIoCProvider>.Instance;
    }
}
