using System;
using System.Collections.Generic;
using Velrenia.ParameterIdentification;

namespace Velrenia.ParametersService
{
    /// <summary>
    /// Class that implements IAppParameters interface.
    /// </summary>
    public class AppParameters : IAppParameters
    {
        private readonly IDictionary<string, string> _parametersDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppParameters"/> class.
        /// </summary>
        public AppParameters()
        {
            _parametersDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppParameters"/> class.
        /// </summary>
        /// <param name="parameters">The application parameters.</param>
        /// <exception cref="ArgumentNullException">parameters is null.</exception>
        public AppParameters(Dictionary<string, string> parameters)
        {
            _parametersDictionary = new Dictionary<string, string>(parameters, StringComparer.OrdinalIgnoreCase)
                                    ?? throw new ArgumentNullException(nameof(parameters));
        }

        /// <inheritdoc/>
        public bool TryGet(string key, out string value)
        {
            return _parametersDictionary.TryGetValue(key, out value);
        }
    }
}
