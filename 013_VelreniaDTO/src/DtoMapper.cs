/*
 * Holds one mapping per model and DTO type pair and uses it to convert single values and arrays,
 * passing itself to each mapping so nested members can be converted through the same registry.
 * Static reflection helpers build a delta of two object graphs, keeping values that differ and
 * leaving unchanged array elements at their default, except value type elements, which keep their
 * value. They also rebuild a full object from an
 * earlier object plus a delta. GetDelta and ApplyDelta test the same cases in the same order
 * (null, type mismatch, string, value type, array, then instance fields), so a delta made by one
 * is read back by the other.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velrenia.DTO {
	public sealed class DtoMapper {
		/// <summary>
		/// Keyed by the closed IDtoMapping interface type, so each model and DTO pair has at most
		/// one mapping; registering the same pair again replaces it.
		/// </summary>
		readonly Dictionary<Type, object> mappings = new Dictionary<Type, object>();

		public void RegisterDtoMapping<ModelType, DtoType>(IDtoMapping<ModelType, DtoType> mapping) => mappings[typeof(IDtoMapping<ModelType, DtoType>)] = mapping;
		public DtoType MapToDto<ModelType, DtoType>(ModelType model) => GetDtoMapping<ModelType, DtoType>().MapToDto(model, this);
		public ModelType MapToModel<ModelType, DtoType>(DtoType dto) => GetDtoMapping<ModelType, DtoType>().MapToModel(dto, this);
		/// <summary>
		/// Copies the sequence into a list so its count is known before the result array is sized.
		/// </summary>
		public DtoType[] MapToDto<ModelType, DtoType>(IEnumerable<ModelType> model, bool mapEmptyArrayToNull) => MapToDto<ModelType, DtoType>(new List<ModelType>(model), mapEmptyArrayToNull);
		public DtoType[] MapToDto<ModelType, DtoType>(IList<ModelType> model, bool mapEmptyArrayToNull) {
			// A null list always gives null; an empty list gives null only when
			// mapEmptyArrayToNull is set, otherwise a zero-length array.
			if (model == null) { return null; }
			if (model.Count == 0) { return mapEmptyArrayToNull ? null : new DtoType[0]; }
			// The mapping is looked up only after the null and empty checks, so those inputs never
			// throw for a missing registration.
			var mapping = GetDtoMapping<ModelType, DtoType>();
			var dto = new DtoType[model.Count];
			for (var i = 0; i < model.Count; i++) {
				dto[i] = mapping.MapToDto(model[i], this);
			}
			return dto;
		}
		public ModelType[] MapToModel<ModelType, DtoType>(DtoType[] dto, bool mapNullToEmptyArray) {
			// Mirrors MapToDto: null becomes an empty array only when mapNullToEmptyArray is set,
			// and an empty array always stays empty, so a null sent for an empty list can be read
			// back as empty.
			if (dto == null) { return mapNullToEmptyArray ? new ModelType[0] : null; }
			if (dto.Length == 0) { return new ModelType[0]; }
			var mapping = GetDtoMapping<ModelType, DtoType>();
			var types = new ModelType[dto.Length];
			for (var i = 0; i < dto.Length; i++) {
				types[i] = mapping.MapToModel(dto[i], this);
			}
			return types;
		}
		IDtoMapping<ModelType, DtoType> GetDtoMapping<ModelType, DtoType>() {
			var key = typeof(IDtoMapping<ModelType, DtoType>);
			object value;
			if (mappings.TryGetValue(key, out value)) { return (IDtoMapping<ModelType, DtoType>)value; }
			// Only the exact registered pair matches; base types or interfaces of the model or DTO
			// type are not tried.
			throw new NotSupportedException("No mapping exists from model type '" + typeof(ModelType).Name + "' to DTO type '" + typeof(DtoType).Name + "'");
		}

		public static DtoType GetDelta<DtoType>(DtoType before, DtoType after) => GetDelta(before, after, GetDeltaOptions.Default);
		public static DtoType GetDelta<DtoType>(DtoType before, DtoType after, GetDeltaOptions options) {
			bool hasChanges;
			var delta = (DtoType)GetDelta(before, after, options, out hasChanges);
			// When nothing changed, the complete after value is returned instead of the delta, so
			// the caller never gets an object whose unchanged array elements were left at their
			// default.
			return hasChanges ? delta : after;
		}
		public static object GetDelta(object before, object after, out bool hasChanges) => GetDelta(before, after, GetDeltaOptions.Default, out hasChanges);
		public static object GetDelta(object before, object after, GetDeltaOptions options, out bool hasChanges) {
			if (before == null && after == null) {
				// both null, no changes
				hasChanges = false;
				return null;
			}
			if (before == null || after == null) {
				// one of them is null, assume things have changed
				hasChanges = true;
				return after;
			}
			// The runtime type of after decides, so an instance of a derived type compared with
			// its base type counts as changed and is sent whole.
			var type = after.GetType();
			if (before.GetType() != type) {
				// they're not the same type, don't risk matching them up, just assume things have changed
				hasChanges = true;
				return after;
			}
			if (type == typeof(string)) {
				// string is a value type as far as we're concerned
				hasChanges = !string.Equals((string)before, (string)after, StringComparison.Ordinal);
				return after;
			}
			var typeInfo = type.GetTypeInfo();
			if (typeInfo.IsValueType) {
				// ask the object to compare itself using Object.Equals (that's why our DTOs need to override Equals)
				hasChanges = !Equals(before, after);
				return after;
			}
			if (type.IsArray) { 
				// we can't reference assign the new array if any of its elements have changed
				return GetDelta(type, (Array)before, (Array)after, options, out hasChanges);
			}
			// it's a reference value data type, make sure we walk the entire object chain
			try {
				// assume nothing has changed to start (we'll prove otherwise lower down)
				hasChanges = false;
				// Activator.CreateInstance needs a parameterless constructor; if it or any field
				// read or write throws, the catch treats the whole object as changed and returns
				// after as it is.
				var delta = Activator.CreateInstance(type);
				// Walks the instance fields declared on the runtime type and its base types, including
				// private fields and auto-property backing fields.
				for (var declaringType = typeInfo; declaringType != null; declaringType = declaringType.BaseType?.GetTypeInfo())
				foreach (var fieldInfo in declaringType.DeclaredFields) {
					if (fieldInfo.IsStatic) { continue; }
					bool fieldHasChanges;
					var delta_fieldValue = GetDelta(fieldInfo.GetValue(before), fieldInfo.GetValue(after), options, out fieldHasChanges);
					// Every field is written into the delta whether or not it changed: strings and
					// value types carry their after value, while nested objects and arrays carry
					// their own delta.
					fieldInfo.SetValue(delta, delta_fieldValue);
					if (fieldHasChanges) {
						// something has changed, record that 
						hasChanges = fieldHasChanges;
					}
				}
				return delta;
			} catch {
				hasChanges = true;
				return after;
			}
		}
		/// <summary>
		/// Example: before [a,b,c] and after [a,x,c,d] with a and c equal: the lengths differ so
		/// hasChanges starts true, and the result is [default, delta of b and x, default, d].
		/// </summary>
		static Array GetDelta(Type typeOfArray, Array before, Array after, GetDeltaOptions options, out bool hasChanges) {
			// create the new (delta) version of the array
			hasChanges = before.Length != after.Length;
			// if the options dictate that we should use values of unchanged array elements, we'll have to always obtain their value  ourselves below
			var alwaysUseValue = options?.UseValueWhenArrayElementsAreEqual != null && options.UseValueWhenArrayElementsAreEqual(typeOfArray);
			// Sized to the after array, so a shorter array is carried by its length alone and the
			// extra trailing elements of before are dropped.
			var delta = Array.CreateInstance(typeOfArray.GetElementType(), after.Length);
			var count = Math.Min(before.Length, after.Length);
			for (var i = 0; i < count; i++) {
				bool elementHasChanges;
				var delta_element = GetDelta(before.GetValue(i), after.GetValue(i), options, out elementHasChanges);
				if (elementHasChanges) {
					// something in the element changed
					delta.SetValue(delta_element, i);
					// something has changed, record that
					hasChanges = true;
				} else if (alwaysUseValue || typeOfArray.GetElementType().GetTypeInfo().IsValueType) {
					// a value type element can't be left at null, so an unchanged one keeps its value
					delta.SetValue(delta_element, i);
				}
				// if element has not changed, we can save bandwidth by leaving this as the default value (null on most platforms, might be worth putting down number of array elements when serializing) and re-populating it from the original value when applying the delta
			}
			// apply the remaining new items unconditionally
			for (var i = count; i < after.Length; i++) {
				delta.SetValue(after.GetValue(i), i);
			}
			return delta;
		}

		public static DtoType ApplyDelta<DtoType>(DtoType before, DtoType delta) => (DtoType)ApplyDelta((object)before, (object)delta);
		/// <summary>
		/// Rebuilds the full value by walking before and delta together; for strings, value types,
		/// a null before or a type mismatch, the delta's value is taken as it is.
		/// </summary>
		public static object ApplyDelta(object before, object delta) {
			if (delta == null) {
				// this can be expected because, when using array element comparison to generate the delta, two different array elements can end up the same, sytems are configured to reduce bandwidth by representing the unchanged element as null
				return null;
			}
			if (before == null) {
				// they no longer match
				return delta;
			}
			var type = delta.GetType();
			if (before.GetType() != type) {
				// they're not the same type, don't risk matching them up, just assume things have changed
				return delta;
			}
			if (type == typeof(string)) {
				return delta;
			}
			var typeInfo = type.GetTypeInfo();
			if (typeInfo.IsValueType) {
				return delta;
			}
			if (type.IsArray) {
				return ApplyDelta(type.GetElementType(), (Array)before, (Array)delta);
			}
			// it's a reference value data type, make sure we walk the entire object chain
			var rehydrated = Activator.CreateInstance(type);
			for (var declaringType = typeInfo; declaringType != null; declaringType = declaringType.BaseType?.GetTypeInfo())
			foreach (var fieldInfo in declaringType.DeclaredFields) {
				if (fieldInfo.IsStatic) { continue; }
				fieldInfo.SetValue(rehydrated, ApplyDelta(fieldInfo.GetValue(before), fieldInfo.GetValue(delta)));
			}
			return rehydrated;
		}
		/// <summary>
		/// Example: before [a,b,c] with delta [null, d1, null, d] gives [a, ApplyDelta(b, d1), c,
		/// d]; a null delta element stands for unchanged and restores the original.
		/// </summary>
		static Array ApplyDelta(Type elementType, Array before, Array delta) {
			// Sized from the delta, which GetDelta sized from the after array, so the rebuilt
			// array has after's length.
			var rehydrated = Array.CreateInstance(elementType, delta.Length);
			var count = Math.Min(before.Length, rehydrated.Length);
			for (var i = 0; i < count; i++) {
				var originalValue = before.GetValue(i);
				var deltaValue = delta.GetValue(i);
				if (deltaValue == null) {
					rehydrated.SetValue(originalValue, i);
				} else {
					rehydrated.SetValue(ApplyDelta(originalValue, deltaValue), i);
				}
			}
			// apply the remaining new items unconditionally
			for (var i = count; i < delta.Length; i++) {
				rehydrated.SetValue(delta.GetValue(i), i);
			}
			return rehydrated;
		}
	}
}
