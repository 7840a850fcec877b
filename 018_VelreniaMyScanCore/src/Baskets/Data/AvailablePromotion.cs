/*
 * A promotion for a basket item that only this assembly can create, adding no behaviour to
 * Promotion.
 */
namespace Velrenia.MyScan.Core.Baskets.Data
{
	/// <summary>
	/// A promotion that can be marked against an item.
	/// </summary>
	public sealed class AvailablePromotion : Promotion
	{
		#region Constructors

		/// <summary>
		/// All three descriptions pass straight to the Promotion base.
		/// </summary>
		internal AvailablePromotion(string id, string shortDescription, string longDescription) :
            base(id, shortDescription, longDescription)
		{
		}

		#endregion
	}
}
