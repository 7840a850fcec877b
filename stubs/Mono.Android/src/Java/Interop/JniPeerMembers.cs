/*
 * Stand-in for Java.Interop's JniPeerMembers: the member table through which a binding class calls its Java
 * class. The host runs no Java code, so only the values of static fields (stable objects, see JavaHeap) and
 * the class object are there; every constructor, method and other field access throws NotSupportedException
 * naming the Java member.
 */
using System;

namespace Java.Interop
{
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }

        internal NotSupportedException NotSupported(string encodedMember)
        {
            return JavaHeap.NotSupported(JniPeerTypeName.Replace('/', '.') + "." + encodedMember);
        }
    }

    public sealed class JniType
    {
        public JniType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public JniObjectReference PeerReference
        {
            get { return new JniObjectReference(JavaHeap.Class(Name)); }
        }
    }

    public sealed unsafe class JniInstanceMethods
    {
        private readonly JniPeerMembers _members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            _members = members;
        }

        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            throw _members.NotSupported("<init>" + constructorSignature);
        }

        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported("<init>" + constructorSignature);
        }

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }
    }

    public sealed unsafe class JniStaticMethods
    {
        private readonly JniPeerMembers _members;

        internal JniStaticMethods(JniPeerMembers members)
        {
            _members = members;
        }

        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }

        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters)
        {
            throw _members.NotSupported(encodedMember);
        }
    }

    public sealed class JniInstanceFields
    {
        private readonly JniPeerMembers _members;

        internal JniInstanceFields(JniPeerMembers members)
        {
            _members = members;
        }

        public int GetInt32Value(string encodedMember, IJavaPeerable self)
        {
            throw _members.NotSupported(encodedMember);
        }

        public long GetInt64Value(string encodedMember, IJavaPeerable self)
        {
            throw _members.NotSupported(encodedMember);
        }

        public float GetSingleValue(string encodedMember, IJavaPeerable self)
        {
            throw _members.NotSupported(encodedMember);
        }

        public bool GetBooleanValue(string encodedMember, IJavaPeerable self)
        {
            throw _members.NotSupported(encodedMember);
        }

        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self)
        {
            throw _members.NotSupported(encodedMember);
        }

        public void SetValue(string encodedMember, IJavaPeerable self, int value)
        {
            throw _members.NotSupported(encodedMember);
        }

        public void SetValue(string encodedMember, IJavaPeerable self, long value)
        {
            throw _members.NotSupported(encodedMember);
        }

        public void SetValue(string encodedMember, IJavaPeerable self, float value)
        {
            throw _members.NotSupported(encodedMember);
        }

        public void SetValue(string encodedMember, IJavaPeerable self, bool value)
        {
            throw _members.NotSupported(encodedMember);
        }

        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value)
        {
            throw _members.NotSupported(encodedMember);
        }
    }

    public sealed class JniStaticFields
    {
        private readonly JniPeerMembers _members;

        internal JniStaticFields(JniPeerMembers members)
        {
            _members = members;
        }

        /// <summary>The field's value: a stable object of the field's type, named after the field.</summary>
        public JniObjectReference GetObjectValue(string encodedMember)
        {
            return new JniObjectReference(JavaHeap.StaticField(_members.JniPeerTypeName, encodedMember));
        }
    }
}
