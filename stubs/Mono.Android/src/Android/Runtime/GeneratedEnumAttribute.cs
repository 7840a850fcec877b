/*
 * Stand-in for Mono.Android's GeneratedEnumAttribute: marks a bound parameter of an enum type.
 */
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
