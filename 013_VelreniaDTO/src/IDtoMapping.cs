/*
 * Two-way conversion contract; the mapper is passed in so nested values convert too.
 */
namespace Velrenia.DTO {
	public interface IDtoMapping<ModelType, DtoType> {
		DtoType MapToDto(ModelType model, DtoMapper mapper);
		ModelType MapToModel(DtoType dto, DtoMapper mapper);
	}
}
