/*
 * Outcome of a cancel request, reduced to a Success flag; CreateForSuccess sets it true and
 * CreateForError false.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class CancelResponseData
    {
        internal static CancelResponseData CreateForError()
        {
            return new CancelResponseData(false);
        }

        internal static CancelResponseData CreateForSuccess()
        {
            return new CancelResponseData(true);
        }

        private CancelResponseData(bool success)
        {
            Success = success;
        }

        public bool Success { get; }
    }
}
