using Selfscan.Tickets.View;

namespace Selfscan.Items
{
	/// <summary>
	///   Container for information related to a price check message.
	/// </summary>
	public sealed class PriceCheckResponse
	{
		internal PriceCheckResponse(GetItemDefinitionResult result, Snapshot ticketSnapshot)
		{
			Result = result;
			PriceCheck = ticketSnapshot;
		}

		/// <summary>
		///   Gets the result of the operation.
		/// </summary>
		public GetItemDefinitionResult Result
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets a price check.
		/// </summary>
		public Snapshot PriceCheck
		{
			get;
			private set;
		}
	}
}
