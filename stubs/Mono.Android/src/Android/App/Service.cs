/*
 * Stand-in for Mono.Android's Android.App.Service: the base of a service, which hands a binder to the clients
 * that bind to it.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : Context
    {
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Service()
        {
        }

        public virtual void OnCreate()
        {
        }

        public abstract IBinder OnBind(Intent intent);
    }
}
