using System;
using Selfscan.Barcodes;
using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Container for parameters that are passed to item validation rules.
	/// </summary>
	public sealed class ItemValidationParameters
	{
		/// <summary>
		///   Constructs a new instance of <see cref="ItemValidationParameters" /> class.
		/// </summary>
		/// <param name="ticket">Ticket the item is to be added to.</param>
		/// <param name="barcode">Scanned item barcode.</param>
		/// <param name="item">Item being added to the ticket.</param>
		/// <param name="scanned">Timestamp for when the item barcode was scanned.</param>
		/// <param name="quantity">Quantity of the items. If <see langword="null" />, the quantity is not body-scanned.</param>
		/// <param name="packaging">Packaging scanned with the item.</param>
		public ItemValidationParameters(Ticket ticket, ItemBarcode barcode, Item item, DateTime scanned, int? quantity, Packaging packaging)
		{
			Ticket = ticket;
			Barcode = barcode;
			Item = item;
			Scanned = scanned;
			Quantity = quantity;
			Packaging = packaging;
		}

		/// <summary>
		///   Gets the ticket the item is to be added to.
		/// </summary>
		public Ticket Ticket
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the scanned item barcode.
		/// </summary>
		public ItemBarcode Barcode
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the item being added to the ticket.
		/// </summary>
		public Item Item
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the timestamp for when the item barcode was scanned.
		/// </summary>
		public DateTime Scanned
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the quantity of the items. If <see langword="null" />, the quantity is not body-scanned.
		/// </summary>
		public int? Quantity
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the packaging scanned with the item.
		/// </summary>
		public Packaging Packaging
		{
			get;
			private set;
		}
	}
}
