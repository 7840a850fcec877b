namespace Velrenia.ParameterIdentification.ParametersLogic
{
    /// <summary>
    /// Enum to determine the type of parameter 
    /// </summary>
    public enum ProgramParameterType
    {

        /// <summary>
        /// Parameter Type Program
        /// </summary>
        Program = 0,

        /// <summary>
        /// Parameter will be treated as Store Parameter    
        /// </summary>
        Store = 1
    }
}
