using System;
using System.Collections.Generic;

namespace Velrenia.ParameterIdentification.ParametersLogic
{
    /// <summary>
    /// Represents the serializable parameter information
    /// </summary>
   [Serializable]
    public class ProgramParameterInfo
    {
        /// <summary> 
        /// Represents a program or store derived parameter
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Represents the type of the program parameter
        /// </summary>
        public ProgramParameterType Type { get; set; }
    }

    [Serializable]
    public class SequenceProgramParameterDetails
    {
        public string ParameterValue { get; set; }

        /// <summary>
        /// Database name of the sequence parameter
        /// </summary>
        public string DatabaseName { get; set; }
    }

    [Serializable]
    public class SequenceProgramParameterInfo : ProgramParameterInfo
    { 
        public Dictionary<int, SequenceProgramParameterDetails> RawSequenceParameters { get; set; }
    }
}
