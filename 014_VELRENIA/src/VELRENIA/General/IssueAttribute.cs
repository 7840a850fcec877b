/*
 * Attribute holding an integer issue id. It may appear several times on one class, field or
 * property, and it is not inherited.
 */
using System;

namespace VELRENIA.General
{
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property,
        AllowMultiple = true,
        Inherited = false)]
    public class IssueAttribute : Attribute
    {
        public IssueAttribute(int issueId)
        {
            IssueId = issueId;
        }

        public int IssueId { get; private set; }
    }
}
