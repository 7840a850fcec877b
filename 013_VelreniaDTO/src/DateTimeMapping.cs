/*
 * Turns a DateTime into a fixed year-to-second digit string and parses it back with invariant
 * culture, dropping fractions of a second.
 */
using System;
using System.Globalization;

namespace Velrenia.DTO {
	public sealed class DateTimeMapping : IDtoMapping<DateTime, string> {
		const string Format = "yyyyMMddHHmmss";
		public string MapToDto(DateTime model, DtoMapper mapper) => model.ToString(Format, CultureInfo.InvariantCulture);
		public DateTime MapToModel(string dto, DtoMapper mapper) => DateTime.ParseExact(dto, Format, CultureInfo.InvariantCulture);
	}
}
