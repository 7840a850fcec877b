/*
 * Wraps another IInfoProvider and keeps each answer it returns. A repeated request with the same
 * languages, info types and identifiers gets the stored items instead of a new call to the wrapped
 * provider. Keys hold sorted copies of their inputs, so argument order does not matter, and
 * entries last as long as the instance.
 */
namespace Selfscan.Extensions
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using VELRENIA.Data;

  public sealed class CachedInfoProvider : IInfoProvider
  {
    /// <summary>
    /// Maps each normalized request to the item array returned for it; entries are only added,
    /// never removed or replaced.
    /// </summary>
    private readonly Dictionary<InformationRequest, InfoItem[]> cache = new Dictionary<InformationRequest, InfoItem[]>();

    public CachedInfoProvider(IInfoProvider underlyingProvider)
    {
      this.UnderlyingProvider = underlyingProvider;
    }

    public IInfoProvider UnderlyingProvider { get; private set; }

    #region IInfoProvider Members

    /// <summary>
    /// The context is not part of the key, so a cached entry is returned whatever context a later
    /// call passes.
    /// </summary>
    public IEnumerable<InfoItem> GetInformation(IDataAccessContext context, IList<string> acceptedLanguages, IList<InfoType> acceptedInfoTypes, params InfoIdentifier[] identifiers)
    {
      InformationRequest key = new InformationRequest(acceptedLanguages, acceptedInfoTypes, identifiers);
      InfoItem[] items;
      if (!this.cache.TryGetValue(key, out items))
      {
        // The wrapped provider receives the key's sorted arrays, and its result is enumerated once
        // into an array, so a lazy sequence runs only on the first request; if it throws, nothing
        // is cached.
        items = new List<InfoItem>(this.UnderlyingProvider.GetInformation(context, key.AcceptedLanguages, key.AcceptedInfoTypes, key.Identifiers)).ToArray();
        this.cache.Add(key, items);
      }
      return items;
    }

    #endregion

    #region IDataAccess Members

    public IDataAccessContext CreateContext()
    {
      return this.UnderlyingProvider.CreateContext();
    }

    #endregion

    private sealed class InformationRequest
    {
      private readonly int hashCode;

      /// <summary>
      /// Sorting copies makes keys independent of order: languages ["fr","en"] and ["en","fr"] both
      /// become ["en","fr"] and compare equal.
      /// </summary>
      public InformationRequest(IEnumerable<string> acceptedLanguages, IEnumerable<InfoType> acceptedInfoTypes, IEnumerable<InfoIdentifier> identifiers)
      {
        List<string> langList = new List<string>(acceptedLanguages);
        langList.Sort();
        this.AcceptedLanguages = langList.ToArray();

        List<InfoType> typeList = new List<InfoType>(acceptedInfoTypes);
        typeList.Sort(this.InfoTypeComparer);
        this.AcceptedInfoTypes = typeList.ToArray();

        List<InfoIdentifier> idList = new List<InfoIdentifier>(identifiers);
        idList.Sort(this.InfoIdentifierComparer);
        this.Identifiers = idList.ToArray();
        // The hash uses only identifier values combined by XOR, so languages and types are checked
        // only in Equals; equal values cancel, for example Barcode "123" plus ItemReferenceId
        // "123" hashes to 0.
        int hash = 0;
        foreach (InfoIdentifier id in idList)
        {
          hash ^= id.Value.GetHashCode();
        }
        this.hashCode = hash;
      }

      private int InfoIdentifierComparer(InfoIdentifier x, InfoIdentifier y)
      {
        int typeRes = x.Type.CompareTo(y.Type);
        if (typeRes != 0)
        {
          return typeRes;
        }

        return x.Value.CompareTo(y.Value);
      }

      private int InfoTypeComparer(InfoType x, InfoType y)
      {
        return x.CompareTo(y);
      }

      private int LanguageComparer(string x, string y)
      {
        return x.CompareTo(y);
      }

      public string[] AcceptedLanguages { get; private set; }

      public InfoType[] AcceptedInfoTypes { get; private set; }

      public InfoIdentifier[] Identifiers { get; private set; }

      public override int GetHashCode()
      {
        return this.hashCode;
      }

      /// <summary>
      /// Requests match only when all three sorted arrays have equal length and every position
      /// compares as zero; string comparison is case-sensitive, so "en" and "EN" differ.
      /// </summary>
      public override bool Equals(object obj)
      {
        InformationRequest that = obj as InformationRequest;
        if (that == null)
        {
          return false;
        }

        if (!this.ArrayEquals(this.Identifiers, that.Identifiers, this.InfoIdentifierComparer))
        {
          return false;
        }

        if (!this.ArrayEquals(this.AcceptedLanguages, that.AcceptedLanguages, this.LanguageComparer))
        {
          return false;
        }

        if (!this.ArrayEquals(this.AcceptedInfoTypes, that.AcceptedInfoTypes, this.InfoTypeComparer))
        {
          return false;
        }

        return true;
      }

      private bool ArrayEquals<T>(T[] x, T[] y, Comparison<T> comparer)
      {
        if (x == null || y == null)
        {
          return false;
        }

        if (x.Length != y.Length)
        {
          return false;
        }

        for (int i = x.Length - 1; i >= 0; i--)
        {
          if (comparer(x[i], y[i]) != 0)
          {
            return false;
          }
        }

        return true;

      }
    }
  }
}
