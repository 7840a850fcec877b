/*
 * Marks classes, fields and properties as settings that can be configured at run time. It only
 * carries descriptive metadata: a name, the version it was added in, a default, a description,
 * possible values (all as strings) and the process domain it belongs to. AllowMultiple lets one
 * member carry several instances. Inherited = false means subclasses do not pick up a class-level
 * attribute through inheritance.
 */
using System;

namespace VELRENIA.General
{
    /// <summary>
    /// This is the declarative attribute that can be applied to a positional object member
    /// that you would like to be considered for run-time configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ConfigurableAttribute : Attribute
    {
        /// <summary>
        /// With this constructor Name stays null, because its setter is private and can only be
        /// reached through the string constructor.
        /// </summary>
        public ConfigurableAttribute()
        {
        }

        /// <summary>
        /// Name is fixed at construction; the other values are set as named arguments in the
        /// attribute usage.
        /// </summary>
        public ConfigurableAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Gets the name of the configuration entity.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets or sets the version of the product this configurable entity was added in.
        /// </summary>
        public string AddedInVersion { get; set; }

        /// <summary>
        /// Gets or sets the default value for this option.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets a descriptive description to expose in the Management Community UI.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the possible values for this option.
        /// </summary>
        public string PossibleValues { get; set; }

        /// <summary>
        /// Defines which processes have access to this configurable entity
        /// </summary>
        public ConfigurableDomain Domain { get; set; }

        /// <summary>
        /// This enum is used to denote the process in which the 
        /// decorated class will be used.
        /// </summary>
        public enum ConfigurableDomain
        {
            /// <summary>
            /// Available to the selfscan process.
            /// </summary>
            Selfscan        = 0,

            /// <summary>
            /// Available to the rescan process.
            /// </summary>
            Rescan          = 1,

            /// <summary>
            /// Available to the device controller process.
            /// </summary>
            Device          = 2,

            /// <summary>
            /// Available to the controller process.
            /// </summary>
            Customer        = 3,

            /// <summary>
            /// An attribute that never sets Domain reports Selfscan (value 0), not NotDefined.
            /// </summary>
            NotDefined      = 4
        }
    }
}
