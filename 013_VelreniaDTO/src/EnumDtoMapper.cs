/*
 * Maps an enum to text using a table filled through Add; implementing IEnumerable plus an Add
 * method lets the table be filled with collection-initializer syntax. Values are widened to ulong
 * from the enum's underlying type, so one pair of dictionaries serves any base type. For a Flags
 * enum, a value with no direct entry is split into registered parts joined with ", ", and text is
 * split on commas and ORed back. An optional default value maps to null, and null maps back to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Velrenia.DTO {
	public sealed class EnumDtoMapper<EnumType> : IEnumerable, IDtoMapping<EnumType, string> where EnumType : struct {
		/// <summary>
		/// Widens each underlying type to ulong; signed values are sign-extended, so an int -1
		/// becomes 18446744073709551615, and Add and lookups use the same widening.
		/// </summary>
		readonly static Dictionary<Type, Func<object, ulong>> converters = new Dictionary<Type, Func<object, ulong>>() {
			{ typeof(sbyte), o => (ulong)(sbyte)o },
			{ typeof(short), o => (ulong)(short)o },
			{ typeof(int), o => (ulong)(int)o },
			{ typeof(long), o => (ulong)(long)o },
			{ typeof(byte), o => (byte)o },
			{ typeof(ushort), o => (ushort)o },
			{ typeof(uint), o => (uint)o },
			{ typeof(char), o => (char)o },
			{ typeof(ulong), o => (ulong)o },
		};

		readonly Func<object, ulong> converter;
		readonly Type underlyingType;
		readonly bool flags;
		readonly ulong defaultValue;
		readonly bool mapDefaultToNull;
		readonly Dictionary<ulong, string> forward = new Dictionary<ulong, string>();
		readonly Dictionary<string, ulong> reverse = new Dictionary<string, ulong>();

		public EnumDtoMapper() {
			underlyingType = Enum.GetUnderlyingType(typeof(EnumType));
			// Throws KeyNotFoundException if the underlying type is not one of the table's
			// entries.
			converter = converters[underlyingType];
			flags = typeof(EnumType).GetTypeInfo().IsDefined(typeof(FlagsAttribute), false);
			defaultValue = 0;
			mapDefaultToNull = false;
		}
		public EnumDtoMapper(EnumType defaultValue) {
			underlyingType = Enum.GetUnderlyingType(typeof(EnumType));
			converter = converters[underlyingType];
			flags = typeof(EnumType).GetTypeInfo().IsDefined(typeof(FlagsAttribute), false);
			// This value maps to null in MapToDto; with the parameterless constructor, null still
			// maps back to zero, but zero itself is looked up in the table.
			this.defaultValue = converter(defaultValue);
			mapDefaultToNull = true;
		}

		/// <summary>
		/// Reusing a value or a text overwrites only that direction, so two texts for one value
		/// both map back to it while the value maps forward to the last one added.
		/// </summary>
		public void Add(EnumType enumValue, string representation) {
			var unsigned = converter(enumValue);
			forward[unsigned] = representation;
			reverse[representation] = unsigned;
		}
		public string MapToDto(EnumType model, DtoMapper mapper) {
			var value = converter(model);
			if (mapDefaultToNull && value == defaultValue) { return null; }
			string representation;
			if (forward.TryGetValue(value, out representation)) {
				return representation;
			}
			if (!flags) { throw new NotSupportedException("No mapping exists for '" + typeof(EnumType).Name + "." + model.ToString() + "'"); }
			// if we had a match, it would have matched above, so we're looking for multiple representations/matches
			var representations = new List<string>();
			var keys = new List<ulong>(forward.Keys);
			// Largest keys first, so a combined entry claims its bits before its parts; e.g.
			// Read=1, Write=2, ReadWrite=3, Exec=4 and value 7 take Exec, then ReadWrite, and
			// after reversing give "ReadWrite, Exec".
			keys.Sort((a, b) => b.CompareTo(a));
			foreach (var k in keys) {
				// With keys sorted descending, reaching 0 means every non-zero key was tried and
				// some bits stayed unmatched, so the loop ends and the exception below is thrown.
				if (k == 0) {
					// exhausted data matches, uh oh
					break;
				}
				if ((value & k) == k) {
					// this representation is part of what we're converting
					representations.Add(forward[k]);
					// record that, so as not to match it twice
					value &= ~k;
				}
				if (value == 0 && representations.Count > 0) {
					// we've matched everything
					representations.Reverse();
					return string.Join(", ", representations.ToArray());
				}
			}
			throw new NotSupportedException("No mapping exists for '" + typeof(EnumType).Name + "." + model.ToString() + "'");
		}
		public EnumType MapToModel(string dto, DtoMapper mapper) {
			// Null always maps to defaultValue, which is zero unless a default was passed to the
			// constructor.
			if (dto == null) {
				return (EnumType)Enum.ToObject(typeof(EnumType), defaultValue);
			}
			ulong value;
			if (flags) {
				value = 0;
				// Each comma-separated part must equal an added text after trimming, so
				// "ReadWrite, Exec" ORs 3 and 4 into 7; for a non-flags enum the whole string must
				// match exactly, without trimming.
				foreach (var representation in dto.Split(new[] { ',' })) {
					value |= MapToModel(representation.Trim());
				}
			} else {
				value = MapToModel(dto);
			}
			return (EnumType)Enum.ToObject(typeof(EnumType), value);
		}
		ulong MapToModel(string dto) {
			ulong result;
			if (!reverse.TryGetValue(dto, out result)) { throw new NotSupportedException("No mapping exists for '" + typeof(EnumType).Name + "." + dto + "'"); }
			return result;
		}
		/// <summary>
		/// Yields KeyValuePair&lt;EnumType, string&gt; items in dictionary order, for each value
		/// that has a forward entry.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			foreach (var pair in forward) {
				var key = (EnumType)Enum.ToObject(typeof(EnumType), pair.Key);
				yield return new KeyValuePair<EnumType, string>(key, pair.Value);
			}
		}
	}
}
