/*
 * Declares an attribute that can be placed several times on one class, field or property, with
 * each instance describing one configuration setting through plain string metadata and a
 * ConfigurableDomain scope. Because Inherited is false, a derived class does not pick up these
 * marks from its base class.
 */
using System;

namespace Velrenia.ParameterIdentification
{
  /// <summary>
  /// Configurable attribute that defines new configuration parameters
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
  public class ConfigurableAttribute : Attribute
  {
    /// <summary>
    /// Constructor of the class. The name of the attribute must be defined using the second constructor.
    /// </summary>
    public ConfigurableAttribute() { }

    /// <summary>
    /// Constructor defining the name of the configurable attribute that also is the path in the hierarchy 
    /// of configurations starting at the root of the assembly
    /// </summary>
    public ConfigurableAttribute(string name)
    {
      // Name has a private setter, so this constructor is the only way to give it a value.
      // Attribute usage cannot assign it as a named argument, and the parameterless constructor
      // leaves it null. The string is stored as given, and its path form is not checked.
      Name = name;
    }

    /// <summary>
    /// Name of the configurable attribute that also defines the path in the hierarchy of configurations from the root of 
    /// the assembly, for example "MyLevelOne/MyLevelTwo/Variable".
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Assembly version of when the configuration attribute was added, major to minor, e.g. 18.4.0, 18.4.1
    /// </summary>
    public string AddedInVersion { get; set; }

    /// <summary>
    /// Default value of this configuration attribute.
    /// </summary>
    public string DefaultValue { get; set; }

    /// <summary>
    /// Description of this configuration attribute.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Defines possible values, on the format "Value1:Description1,Value2:Description2"
    /// </summary>
    public string PossibleValues { get; set; }

    /// <summary>
    /// Defines the domain for this configuration, for more info see <see cref="ConfigurableDomain"/>.
    /// </summary>
    public ConfigurableDomain Domain { get; set; }
  }
}
