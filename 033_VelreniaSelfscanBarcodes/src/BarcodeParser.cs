/*
 * Keeps registered formats in three priority buckets and tries them against a scan. External GS1
 * data is extracted first, then formats are tried from High to Low priority and in insertion order
 * within a bucket; the first format whose barcode type fits and whose TryParse succeeds wins. All
 * TryParse overloads funnel into the Type and AimBarcode overload, where typeof(object) admits
 * every format.
 */
using AIMetadata = Selfscan.Barcodes.ExternalData.GS1.AIDefinition;
using AIValue = Selfscan.Barcodes.ExternalData.GS1.AIValue;
using System;
using System.Collections.Generic;
using System.Reflection;
using Velrenia.Barcodes.Aim;
using Velrenia.Selfscan.Barcodes.ExternalData;

namespace Velrenia.Selfscan.Barcodes
{
	public sealed class BarcodeParser : IBarcodeParser
	{
		/// <summary>
		/// The constructor creates all three buckets, and format priorities are only ever Low,
		/// Normal or High, so indexing never misses.
		/// </summary>
		private readonly Dictionary<BarcodePriority, List<BarcodeFormat>> formats = new Dictionary<BarcodePriority, List<BarcodeFormat>>();
		public BarcodeParser()
		{
			formats[BarcodePriority.Low] = new List<BarcodeFormat>();
			formats[BarcodePriority.Normal] = new List<BarcodeFormat>();
			formats[BarcodePriority.High] = new List<BarcodeFormat>();
		}
		public void AddFormat<BarcodeType>(string representation) where BarcodeType : Barcode, new()
		{
			// Throws for an invalid representation, unlike BarcodeFormat.TryCreate which reports
			// false.
			var format = new BarcodeFormat<BarcodeType>(representation);
			AddFormat(format);
		}
		public void AddFormat(BarcodeFormat format)
		{
			formats[format.Priority].Add(format);
		}
		/// <summary>
		/// Removes only the first format whose original text matches ordinally, searching Low to
		/// High; returning right after Remove keeps the loop from enumerating the changed list.
		/// </summary>
		public bool RemoveFormat(string representation)
		{
			for (var priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
			{
				foreach (var format in formats[(BarcodePriority)priority])
				{
					if (!format.OriginalString.Equals(representation, StringComparison.Ordinal)) continue;
					formats[(BarcodePriority) priority].Remove(format);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Yields Low to High, the reverse of the order in which TryParse tries formats.
		/// </summary>
		public IEnumerable<BarcodeFormat> GetFormats()
		{
			for (var priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
			{
				foreach (var format in formats[(BarcodePriority)priority])
				{
					yield return format;
				}
			}
		}
		public IEnumerable<BarcodeFormat<BarcodeType>> GetFormats<BarcodeType>() where BarcodeType : Barcode, new()
		{
			for (var priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
			{
				foreach (var format in formats[(BarcodePriority)priority])
				{
					if (format.BarcodeType != typeof(BarcodeType)) continue;
					yield return (BarcodeFormat<BarcodeType>)format;
				}
			}
		}
		/// <summary>
		/// Walks each list backwards so RemoveAt does not shift entries not yet visited. Matching
		/// uses the exact type, while TryParse also accepts formats of derived types.
		/// </summary>
		public void RemoveFormats<BarcodeType>() where BarcodeType : Barcode, new()
		{
			for (var priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
			{
				var formatsInPriority = formats[(BarcodePriority)priority];
				for (var index = formatsInPriority.Count - 1; index >= 0; index--)
				{
					if (formatsInPriority[index].BarcodeType != typeof(BarcodeType))
						continue;
					formatsInPriority.RemoveAt(index);
				}
			}
		}
		public bool RemoveFormat(BarcodeFormat format)
		{
			for (var priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
			{
				if (formats[(BarcodePriority) priority].Remove(format))
				{
					return true;
				}
			}
			return false;
		}
		public bool TryParse(string barcodeString, out Barcode barcode)
		{
			return TryParse(typeof(object), barcodeString, out barcode);
		}
		public bool TryParse<BarcodeType>(string barcodeString, out BarcodeType barcode) where BarcodeType : Barcode, new()
		{
			return TryParse(new AimBarcode(barcodeString), out barcode);
		}
		public bool TryParse(AimBarcode aimBarcode, out Barcode barcode)
		{
			return TryParse(typeof(object), aimBarcode, out barcode);
		}
		public bool TryParse<BarcodeType>(AimBarcode aimBarcode, out BarcodeType barcode) where BarcodeType : Barcode, new()
		{
			Barcode parsedBarcode;
			if (TryParse(typeof(BarcodeType), aimBarcode, out parsedBarcode))
			{
				barcode = (BarcodeType)parsedBarcode;
				return true;
			}
			barcode = default(BarcodeType);
			return false;
		}
		public bool TryParse(Type barcodeType, string barcodeString, out Barcode barcode)
		{
			return TryParse(barcodeType, new AimBarcode(barcodeString), out barcode);
		}
		public bool TryParse(Type barcodeType, AimBarcode aimBarcode, out Barcode barcode)
		{
			string bareBarcodeString;
			// GS1 extraction happens once; the same identifier and external data are passed to
			// every format tried.
			var externalData = GetExternalData(aimBarcode, out bareBarcodeString);
			var type = barcodeType.GetTypeInfo();
			for (var priority = (int)BarcodePriority.High; priority >= (int)BarcodePriority.Low; priority--)
			{
				foreach (var format in formats[(BarcodePriority)priority])
				{
					if (!type.IsAssignableFrom(format.BarcodeType.GetTypeInfo()) || !format.TryParse(this, bareBarcodeString, externalData, aimBarcode, out barcode))
						continue;
					return true;
				}
			}
			barcode = null;
			return false;
		}
		/// <summary>
		/// For a GS1 scan the identifier matched against masks is the GTIN value, or empty when
		/// there is none, in which case only an empty mask can match; any other scan uses the raw
		/// barcode string with no external data.
		/// </summary>
		internal static IExternalData GetExternalData(AimBarcode aimBarcode, out string identifier)
		{
			IDictionary<AIMetadata, AIValue> aiValues;
			if (Gs1BarcodeParser.TryParse(aimBarcode, out aiValues))
			{
				AIValue gtin;
				if (aiValues.TryGetValue(AIMetadata.GTIN, out gtin)) {
					identifier = gtin.Value;
				} else {
					identifier = string.Empty;
				}
				return new Gs1BarcodeData(aiValues);
			}
			identifier = aimBarcode.BarcodeString;
			return new NoBarcodeData();
		}
	}
}
