/*
 * Stand-in for the JVM behind Mono.Android: the table of the Java objects that the host knows, by handle.
 * A handle is the object itself (there are no separate local or global references). The host runs no Java
 * code: its objects are the peers that managed code creates, Java strings, class objects and the values of
 * static fields, which are stable (the same object, with the field's name as its text, on every read).
 */
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    internal static class JavaHeap
    {
        private sealed class JavaObject
        {
            public string ClassName;
            public string Text;
            public object Peer;
        }

        private static readonly Dictionary<IntPtr, JavaObject> _objects = new Dictionary<IntPtr, JavaObject>();
        private static readonly Dictionary<string, IntPtr> _statics = new Dictionary<string, IntPtr>();
        private static long _lastHandle = 0x1000;

        public static IntPtr New(string className, string text = null)
        {
            lock (_objects)
            {
                var handle = new IntPtr(++_lastHandle);
                _objects.Add(handle, new JavaObject { ClassName = className, Text = text });
                return handle;
            }
        }

        /// <summary>The class object of a JNI class name; the same object on every call.</summary>
        public static IntPtr Class(string className)
        {
            return Static("java/lang/Class", className, className.Replace('/', '.'));
        }

        /// <summary>
        /// The value of a static object field, e.g. "EAN_13.Lcom/renrino/dms/payload/Payload$BasicRepresentation;":
        /// an object of the field's type whose text is the field's name, as a Java enum constant's is.
        /// </summary>
        public static IntPtr StaticField(string className, string encodedMember)
        {
            int dot = encodedMember.IndexOf('.');
            string name = encodedMember.Substring(0, dot);
            string type = encodedMember.Substring(dot + 1);
            string fieldClass = type.StartsWith("L") ? type.Substring(1, type.Length - 2) : type;
            return Static(fieldClass, className + "." + encodedMember, name);
        }

        private static IntPtr Static(string className, string key, string text)
        {
            lock (_objects)
            {
                if (!_statics.TryGetValue(key, out IntPtr handle))
                {
                    handle = New(className, text);
                    _statics.Add(key, handle);
                }
                return handle;
            }
        }

        public static void Bind(IntPtr handle, object peer)
        {
            lock (_objects)
            {
                Get(handle).Peer = peer;
            }
        }

        public static object PeerOf(IntPtr handle)
        {
            lock (_objects)
            {
                return Get(handle).Peer;
            }
        }

        public static string ClassOf(IntPtr handle)
        {
            lock (_objects)
            {
                return Get(handle).ClassName;
            }
        }

        /// <summary>What Java's toString gives: a string's or constant's text, else class@hash.</summary>
        public static string TextOf(IntPtr handle)
        {
            lock (_objects)
            {
                var value = Get(handle);
                return value.Text ?? value.ClassName.Replace('/', '.') + "@" + handle.ToString("x");
            }
        }

        /// <summary>Drops an object that its owner let go of; stable objects stay.</summary>
        public static void Delete(IntPtr handle)
        {
            lock (_objects)
            {
                if (!_statics.ContainsValue(handle))
                    _objects.Remove(handle);
            }
        }

        private static JavaObject Get(IntPtr handle)
        {
            if (!_objects.TryGetValue(handle, out JavaObject value))
                throw new ArgumentException("0x" + handle.ToString("x") + " is no Java object of this host.", nameof(handle));
            return value;
        }

        public static NotSupportedException NotSupported(string javaMember)
        {
            return new NotSupportedException(javaMember + " is Java code, and this host runs none.");
        }
    }
}
