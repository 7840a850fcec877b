/*
 * Holds the result of one successful parse: the scanned AimBarcode, the referrer text computed by
 * the matching format, and the parsed field values as attributes inherited from
 * AbstractAttributeCollection. BarcodeFormat creates instances through the parameterless
 * constructor and then fills them with SetValues. The implicit conversion to
 * ReadOnlyAttributeCollection lets the attributes be handed to an evaluation context when a
 * barcode string is generated back from them.
 */
using System.Linq;
using System.Text;
using Velrenia.Barcodes.Aim;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan.Barcodes
{
	public class Barcode : AbstractAttributeCollection
	{
		public Barcode()
		{
			AimBarcode = new AimBarcode(string.Empty);
			Referrer = string.Empty;
		}
		public Barcode(AimBarcode aimBarcode)
		{
			AimBarcode = aimBarcode;
			Referrer = AimBarcode.BarcodeString;
		}
		protected Barcode(AimBarcode aimBarcode, string referrer, AttributeCollection attributes)
		{
			AimBarcode = aimBarcode;
			Referrer = referrer;
			Add((ReadOnlyAttributeCollection)attributes);
		}
		internal void SetValues(AimBarcode scanData, string referrer, AttributeCollection attributes)
		{
			AimBarcode = scanData;
			Referrer = referrer;
			Add((ReadOnlyAttributeCollection)attributes);
		}
		public static implicit operator ReadOnlyAttributeCollection(Barcode attributes)
		{
			return new ReadOnlyAttributeCollection(attributes);
		}
		public AimBarcode AimBarcode
		{
			get;
			private set;
		}
		public string Referrer
		{
			get;
			private set;
		}
		/// <summary>
		/// Example: barcode string X, referrer R and attribute a with values 1 and 2 give "X
		/// (Referrer=R, a=1, a=2)"; each value of a multi-valued attribute becomes its own pair.
		/// </summary>
		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append(AimBarcode.BarcodeString);
			stringBuilder.Append(' ');
			stringBuilder.Append('(');
			stringBuilder.Append("Referrer=");
			stringBuilder.Append(Referrer);
			foreach (var attribute in this)
			{
				foreach (string value in attribute.Value)
				{
					stringBuilder.Append(',');
					stringBuilder.Append(' ');
					stringBuilder.Append(attribute.Key);
					stringBuilder.Append('=');
					stringBuilder.Append(value);
				}
			}
			stringBuilder.Append(')');
			return stringBuilder.ToString();
		}
	}
}
