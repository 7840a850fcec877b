using System.Reflection;

namespace Velrenia.ParameterIdentification.ParametersLogic
{
    /// <summary>
    /// Stores the class instance together with its member information
    /// </summary>
    public class ClassInfo
    {
        #region Public Data Members
               
        public MemberInfo info;

        public object classInstance;

        #endregion Public Data Members
    }
}
