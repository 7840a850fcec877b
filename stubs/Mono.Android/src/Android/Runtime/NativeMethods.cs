/*
 * Stand-in for the Android runtime's side of Java calling managed code: when Java code calls a method that a
 * managed peer implements (a listener, an overridden binding method), the runtime calls the native callback
 * that the method's [Register] connector gives, with the JNIEnv, the object's handle and the arguments.
 * Stand-ins for Java code (the reader SDK) call managed peers through here. The binding's connectors name
 * the assembly the binding was first built as; the connector type is looked up in the interface's assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
    public static class NativeMethods
    {
        private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object CallFromJava(IJavaObject target, string name, string signature, params IntPtr[] args)
        {
            var type = target.GetType();
            var method = type.GetInterfaces().SelectMany(i => i.GetMethods())
                .Concat(Ancestors(type).SelectMany(t => t.GetMethods(Declared)))
                .FirstOrDefault(m => m.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == name && r.Signature == signature)
                ?? throw new MissingMethodException(JNIEnv.GetJniName(type).Replace('/', '.'), name + signature);

            string[] connector = method.GetCustomAttribute<RegisterAttribute>().Connector.Split(':', ',');
            var connectorType = connector.Length > 1 ? method.DeclaringType.Assembly.GetType(connector[1].Trim(), true) : method.DeclaringType;
            var getHandler = connectorType.GetMethod(connector[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var handler = (Delegate)getHandler.Invoke(null, null);

            var arguments = new object[] { IntPtr.Zero, target.Handle }.Concat(args.Cast<object>()).ToArray();
            try
            {
                return handler.DynamicInvoke(arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static System.Collections.Generic.IEnumerable<Type> Ancestors(Type type)
        {
            for (; type != null; type = type.BaseType)
                yield return type;
        }
    }
}
