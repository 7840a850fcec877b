/*
 * Pairs a reference type with a code, dropping the code for None, and compares references field by
 * field.
 */
namespace Selfscan.Items
{
	public struct ItemReference
	{
		static readonly ItemReference none = new ItemReference(ItemReferenceType.None, null);
		public static ItemReference None
		{
			get { return none; }
		}

		public ItemReference(ItemReferenceType type, string value) : this()
		{
			Type = type;
			// Nulling the code makes every None reference equal to None, whatever value was passed
			// in.
			Value = type == ItemReferenceType.None ? null : value;
		}

		public ItemReferenceType Type { get; private set; }
		public string Value { get; private set; }

		public static bool operator ==(ItemReference x, ItemReference y)
		{
			return x.Equals(y);
		}

		public static bool operator !=(ItemReference x, ItemReference y)
		{
			return !x.Equals(y);
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Hashes only the code, so null codes give 0; equal references share their code, so
			// the hash matches equality.
			return Value == null ? 0 : Value.GetHashCode();
		}
	}
}
