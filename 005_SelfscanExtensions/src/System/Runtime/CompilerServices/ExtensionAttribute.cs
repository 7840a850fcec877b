/*
 * Lets the compiler build extension methods where the target framework lacks this attribute.
 */
namespace System.Runtime.CompilerServices
{
  using System;
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method)]
  public sealed class ExtensionAttribute : Attribute
  {
    public ExtensionAttribute()
    {
    }
  }
}
