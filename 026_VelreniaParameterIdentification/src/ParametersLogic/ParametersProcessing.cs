using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Velrenia.ParameterIdentification.ParametersLogic
{
    /// <summary>
    /// Prepares the parameters received from the server before they are applied.
    /// </summary>
    public static class ParametersProcessing
    {
        private static readonly Regex _sequenceName = new Regex(@"^(.*\D)(\d+)$");

        /// <summary>
        /// Joins the parameters whose names end with a number (Name1, Name2, ...) into one sequence parameter "Name",
        /// whose value lists the values in the order of their numbers, separated by the separator.
        /// </summary>
        /// <param name="parameters">The received parameters; changed in place.</param>
        /// <param name="separator">The separator between the values of the sequence.</param>
        public static void Process(Dictionary<string, ProgramParameterInfo> parameters, string separator)
        {
            var sequences = parameters.Keys
                .Select(key => new { Key = key, Match = _sequenceName.Match(key) })
                .Where(entry => entry.Match.Success)
                .GroupBy(entry => entry.Match.Groups[1].Value, StringComparer.OrdinalIgnoreCase)
                .ToList();

            foreach (var sequence in sequences)
            {
                var details = new Dictionary<int, SequenceProgramParameterDetails>();
                ProgramParameterType type = ProgramParameterType.Program;
                foreach (var entry in sequence.OrderBy(entry => int.Parse(entry.Match.Groups[2].Value)))
                {
                    var info = parameters[entry.Key];
                    type = info.Type;
                    details[int.Parse(entry.Match.Groups[2].Value)] = new SequenceProgramParameterDetails
                    {
                        ParameterValue = info.Value,
                        DatabaseName = entry.Key
                    };
                    parameters.Remove(entry.Key);
                }

                parameters[sequence.Key] = new SequenceProgramParameterInfo
                {
                    Value = string.Join(separator, details.Values.Select(detail => detail.ParameterValue)),
                    Type = type,
                    RawSequenceParameters = details
                };
            }
        }

        /// <summary>
        /// Logs the received parameters, and the parameters of the objects that the server did not send.
        /// </summary>
        /// <param name="log">Writes one message.</param>
        /// <param name="parameters">The received parameters.</param>
        /// <param name="objects">The objects whose members receive the parameters.</param>
        public static void LogParameters(Action<string> log, Dictionary<string, ProgramParameterInfo> parameters, object[] objects)
        {
            foreach (var parameter in parameters)
            {
                log($"Parameter {parameter.Key} = {parameter.Value.Value}");
            }

            foreach (var obj in objects)
            {
                foreach (var member in obj.GetType().GetAttributeMembers<ParameterAttribute>())
                {
                    if (!parameters.ContainsKey(member.Key))
                    {
                        log($"Parameter {member.Key} not received; {obj.GetType().Name}.{member.Value.Name} keeps its default");
                    }
                }
            }
        }
    }
}
