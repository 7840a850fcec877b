namespace Velrenia.ParameterIdentification
{
    public enum ConfigurableDomain
    {
        /// <summary>
        /// The parameter wasen't smart configurable
        /// </summary>        
        NotDefined = 0,

        /// <summary>
        /// All modules that are running in Selfscan are allowed to read (and write) it
        /// </summary>        
        Selfscan = 1,

        /// <summary>
        /// All modules that are running in Rescan are allowed to read (and write) it
        /// </summary>        
        Rescan = 2,

        /// <summary>
        /// The parameter can be (read/) written in VPS and in VPS Helper
        /// </summary>        
        Device = 3,

        /// <summary>
        /// The parameter can be (read/) written in VPS and in Hostess
        /// </summary>        
        Hostess = 4,

        /// <summary>
        /// The parameter can be (read/) written in VPS, Hostess and VPS Helper
        /// </summary>        
        Customer = 5,

        /// <summary>
        /// The parameter can be (read/) written only in VPS        
        /// </summary>        
        Management = 6,   

        /// <summary>
        /// The parameter is set per store
        /// </summary>
        Store = 7,

        /// <summary>
        /// The parameter is read from the remote configuration (the store's server)
        /// </summary>
        RemoteConfig = 8,

        /// <summary>
        /// The parameter is read from the device's own configuration
        /// </summary>
        DeviceConfig = 9,

        /// <summary>
        /// The parameter is read from the device's configuration, else from the remote configuration
        /// </summary>
        DeviceElseRemoteConfig = 10,
    }
}
