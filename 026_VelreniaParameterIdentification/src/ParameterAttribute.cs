using System;

namespace Velrenia.ParameterIdentification
{
    /// <summary>
    /// Base of the attributes that mark a member as a parameter read from the parameters service.
    /// The name is the key under which the server delivers the value.
    /// </summary>
    public abstract class ParameterAttribute : ConfigurableAttribute
    {
        protected ParameterAttribute(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Marks a member as a program parameter.
    /// </summary>
    public class ProgramParameterAttribute : ParameterAttribute
    {
        public ProgramParameterAttribute(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Marks a member as a store parameter.
    /// </summary>
    public class ProgramStoreParameterAttribute : ParameterAttribute
    {
        public ProgramStoreParameterAttribute(string name)
            : base(name)
        {
        }
    }
}
