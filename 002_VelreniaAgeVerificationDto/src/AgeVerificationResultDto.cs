/*
 * Holds a result string and an optional estimated age, and prints a blank age when none is set.
 */
namespace Velrenia.AgeVerification.Dto
{
    public class AgeVerificationResultDto
    {
        public decimal? EstimatedAge { get; set; }
        public string Result { get; set; }

        public override string ToString()
        {
            return GetType().Name+": Result=" + Result + " EstimatedAge=" + (EstimatedAge.HasValue ? EstimatedAge.Value.ToString() : "");
        }
    }
}
