/*
 * Returns a list of error info entries and takes no arguments.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Errors
{
    public interface IErrorService
    {
        IList<ErrorInfo> GetErrorInfo();
    }
}
