/*
 * Stand-in for MvvmCross.Presenters.Attributes.MvxBasePresentationAttribute: the base of the
 * attributes that tell the presenter how to show a view (activity, fragment, dialog).
 */
using System;

namespace MvvmCross.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class MvxBasePresentationAttribute : Attribute
    {
        public Type ViewType { get; set; }

        public Type ViewModelType { get; set; }
    }
}
