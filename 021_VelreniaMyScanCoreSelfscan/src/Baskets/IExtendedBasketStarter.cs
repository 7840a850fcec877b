using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    ///     Provides ways starting a new or continuing an existing basket, optionally with a first item
    /// </summary>
    public interface IExtendedBasketStarter
    {
        /// <summary>
        ///     This method is called to tell something is aborting the basket start process
        /// </summary>
        /// <param name="startData"> StartData to use when continuing or starting a new basket</param>
        void AbortStart(BasketStartData startData);

        /// <summary>
        ///     Starts a new basket or check if there is a basket to continue (given some context data), optionally with a first
        ///     item
        /// </summary>
        /// <param name="startData"> StartData to use when continuing or starting a new basket</param>
        void StartBegin(BasketStartData startData);

        /// <summary>
        ///     Completes a new basket or check if there is a basket to continue (given some context data), optionally with a first
        ///     item
        /// </summary>
        /// <param name="startData"> StartData to use when continuing or starting a new basket</param>
        void StartEnd(BasketStartData startData);
    }
}
