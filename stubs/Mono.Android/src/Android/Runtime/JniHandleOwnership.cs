/*
 * Stand-in for Mono.Android's JniHandleOwnership: whether a peer takes over the reference it is given.
 */
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }
}
