/*
 * Stand-in for Mono.Android's JNIEnv: the JNI functions that the bindings call. Strings, references and
 * classes of the host's objects (see JavaHeap) work; the host runs no Java code, so creating Java objects,
 * looking up and calling Java methods and Java arrays throw NotSupportedException naming what was asked.
 */
using System;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        private const string JavaString = "java/lang/String";

        public static IntPtr NewString(string text)
        {
            return text == null ? IntPtr.Zero : JavaHeap.New(JavaString, text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return null;
            if (JavaHeap.ClassOf(value) != JavaString)
                throw new InvalidCastException(GetClassNameFromInstance(value) + " is not a java.lang.String.");
            string text = JavaHeap.TextOf(value);
            if (transfer != JniHandleOwnership.DoNotTransfer)
                DeleteLocalRef(value);
            return text;
        }

        public static void DeleteLocalRef(IntPtr value)
        {
            if (value != IntPtr.Zero)
                JavaHeap.Delete(value);
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            return JavaHeap.Class(JavaHeap.ClassOf(jobject));
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            return JavaHeap.ClassOf(jobject).Replace('/', '.');
        }

        /// <summary>The Java name of a managed type: its [Register] name, else its full name.</summary>
        public static string GetJniName(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            return register?.Name ?? type.FullName.Replace('.', '/').Replace('+', '$');
        }

        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            throw JavaHeap.NotSupported("JNI NewGlobalRef");
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
            throw JavaHeap.NotSupported("JNI DeleteGlobalRef");
        }

        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            throw JavaHeap.NotSupported("java.lang.Class.isInstance");
        }

        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature)
        {
            throw JavaHeap.NotSupported(JavaHeap.TextOf(jclass) + "." + name + signature);
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod)
        {
            throw JavaHeap.NotSupported(GetClassNameFromInstance(jobject) + " method");
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            throw JavaHeap.NotSupported(GetClassNameFromInstance(jobject) + " method");
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
        {
            throw JavaHeap.NotSupported(GetClassNameFromInstance(jobject) + " method");
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            throw JavaHeap.NotSupported(GetClassNameFromInstance(jobject) + " method");
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod)
        {
            throw JavaHeap.NotSupported(GetClassNameFromInstance(jobject) + " method");
        }

        public static IntPtr StartCreateInstance(string jniClassName, string signature)
        {
            throw JavaHeap.NotSupported(jniClassName.Replace('/', '.') + ".<init>" + signature);
        }

        public static void FinishCreateInstance(IntPtr jobject, string signature)
        {
            throw JavaHeap.NotSupported(GetClassNameFromInstance(jobject) + ".<init>" + signature);
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            throw JavaHeap.NotSupported("Java array of " + typeof(T).Name);
        }

        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType)
        {
            throw JavaHeap.NotSupported("Java array of " + elementType.Name);
        }

        public static void CopyArray<T>(IntPtr source, T[] destination)
        {
            throw JavaHeap.NotSupported("Java array of " + typeof(T).Name);
        }

        public static void CopyArray<T>(T[] source, IntPtr destination)
        {
            throw JavaHeap.NotSupported("Java array of " + typeof(T).Name);
        }
    }
}
