using System;

namespace VELRENIA.General.Serialization
{
    /// <summary>
    /// Delegate used type resolution.
    /// </summary>
    public delegate Type TypeResolveDelegate(string nTypeName);
}
