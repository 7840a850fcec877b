/*
 * Stand-in for MvvmCross.Base.MvxSingleton<T>: the one live instance of a framework service; a new
 * instance replaces the one before it.
 */
namespace MvvmCross.Base
{
    public abstract class MvxSingleton<TInterface>
        where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        protected MvxSingleton()
        {
            Instance = this as TInterface;
        }
    }
}
