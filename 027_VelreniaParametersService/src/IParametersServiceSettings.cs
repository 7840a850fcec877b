/*
 * Holds a program name, marked required through data annotations, and a store id with no
 * validation attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace Velrenia.ParametersService
{
    public interface IParametersServiceSettings
    {
        [Required(ErrorMessage = "ProgramName is required.")]
        string ProgramName { get; set; }
        string StoreId { get; set; }
    }
}
