/*
 * Contract for a data-access source that returns InfoItems matching identifiers, filtered by
 * accepted languages and info types.
 */
namespace Selfscan.Extensions
{
  using System.Collections.Generic;

  using VELRENIA.Data;

  public interface IInfoProvider : IDataAccess
  {
    IEnumerable<InfoItem> GetInformation(IDataAccessContext context, IList<string> acceptedLanguages, IList<InfoType> acceptedInfoTypes, params InfoIdentifier[] identifiers);
  }

}
