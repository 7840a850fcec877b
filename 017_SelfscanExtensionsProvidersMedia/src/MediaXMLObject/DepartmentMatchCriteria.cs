/*
 * Criterion for departments. Its Priority lives in a static field, so all instances share one
 * value, Int32.MaxValue until set, and XML skips it.
 */
using System;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class DepartmentMatchCriteria : PropertyMatchingCriteria
    {
        private static int priority = Int32.MaxValue;

        [XmlIgnore]
        public override int Priority { get => priority; set => priority = value; }

        public DepartmentMatchCriteria()
        {
            this.MatchDefinition = PropertyMatchDefinition.department;
        }
    }
}
