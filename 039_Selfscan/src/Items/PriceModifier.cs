namespace Selfscan.Items
{
	/// <summary>
	///   Specifies a price modifier.
	/// </summary>
	public sealed class PriceModifier : IPriceModifier
	{
		/// <summary>
		///   Constructs a new instance of <see cref="PriceModifier" /> class.
		/// </summary>
		/// <param name="category">Price modifier category.</param>
		/// <param name="type">The price type.</param>
		/// <param name="value">The value of the price modifier.</param>
		/// <param name="pricePriority">Priority for overallocating price modifiers (lower is higher priority), deallocation is always in the oposite order.</param>
		public PriceModifier(PriceCategory category, PriceType type, decimal value, int pricePriority = 99)
		{
			Category = category;
			Type = type;
			Value = value;
			PricePriority = pricePriority;
		}

		/// <summary>
		///   Gets the price modifier category.
		/// </summary>
		public PriceCategory Category
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the price type.
		/// </summary>
		public PriceType Type
		{
			get;
			private set;
		}

		/// <summary>
		///   Gets the value of the price modifier.
		/// </summary>
		public decimal Value
		{
			get;
			internal set;
		}

		/// <summary>
		///   Gets the priority for overallocating price modifiers (lower is higher priority), deallocation is always in the oposite order.
		/// </summary>
		public int PricePriority
		{
			get;
		}

		/// <summary>
		///   Creates a copy of the current modifier.
		/// </summary>
		/// <returns>Copy of the current modifier.</returns>
		public PriceModifier Copy()
		{
			return new PriceModifier(Category, Type, Value, PricePriority);
		}

		/// <summary>
		///   Scales the modifier value by the specified scalar.
		/// </summary>
		/// <param name="scale">The scaling factor.</param>
		/// <returns>The scaled modifier.</returns>
		/// <remarks>
		///   Only scales value for those types of modifies which have an item quantity context.
		/// </remarks>
		public PriceModifier Scale(decimal scale)
		{
			// Did we gain anything from scaling?
			if (scale == decimal.One)
				return this;

			switch (Type)
			{
				case PriceType.Off:
				case PriceType.Special:
					return new PriceModifier(Category, Type, Value * scale, PricePriority);
			}

			return this;
		}
	}
}
