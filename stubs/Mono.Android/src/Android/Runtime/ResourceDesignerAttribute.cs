/*
 * Stand-in for Mono.Android's ResourceDesignerAttribute: names a part's Resource class (its
 * Resource.designer.cs), through which the resource table finds the part's resource ids.
 */
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }
}
