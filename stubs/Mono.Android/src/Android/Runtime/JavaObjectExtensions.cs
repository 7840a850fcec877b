/*
 * Stand-in for Mono.Android's JavaCast: the peer of a Java object as another of its Java types; here the
 * peers are the objects themselves, so it is a checked cast.
 */
namespace Android.Runtime
{
    public static class JavaObjectExtensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return (TResult)instance;
        }
    }
}
