namespace Selfscan.Extensions
{
  using System.Collections.Generic;

  /// <summary>
  /// A collection of <see cref="InfoItem"/>s.
  /// </summary>
  public sealed class InfoCollection : IEnumerable<InfoItem>
  {
    private readonly List<InfoItem> infoItems = new List<InfoItem>();

    /// <summary>
    /// Constructs a new <see cref="InfoCollection"/> from an existing <see cref="IEnumerable{T}"/> of <see cref="InfoItem"/>s.
    /// </summary>
    /// <param name="items">An enumaration of InfoItems.</param>
    internal InfoCollection(IEnumerable<InfoItem> items)
    {
      this.infoItems.AddRange(items);
    }

    /// <summary>
    /// Allows the supplementary information to be indexed by <see cref="InfoType"/>
    /// </summary>
    /// <param name="type">The type of information to retrieve.</param>
    /// <returns>An enumeration of all <see cref="InfoItem"/>s with type == <paramref name="type"/>.</returns>
    public IEnumerable<InfoItem> this[InfoType type]
    {
      get
      {
        IEnumerable<InfoItem> items = this.Filter(type);
        foreach (InfoItem item in items)
        {
          yield return item;
        }
      }
    }

    /// <summary>
    /// Returns the total number of items in the collection.
    /// </summary>
    public int Count
    {
      get
      {
        return this.infoItems.Count;
      }
    }

    /// <summary>
    /// Returns true if any <see cref="InfoItem"/> is of type <paramref name="type"/>.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> to search for.</param>
    /// <returns><see langword="true"/> if any InfoItem is of type <paramref name="type"/>, otherwise <see langword="false"/>.</returns>
    public bool Contains(InfoType type)
    {
      foreach (InfoItem infoItem in this.infoItems)
      {
        if (infoItem.Type == type)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Performs as if you had called Filter(<paramref name="type"/>).FirstOrDefault() which will return null if the type isn't found.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> to search for.</param>
    /// <returns>The first <see cref="InfoItem"/> of type <paramref name="type"/> or <see langword="null" /> if the type isn't found.</returns>
    public InfoItem GetFirstOrNull(InfoType type)
    {
      foreach (InfoItem item in this.infoItems)
      {
        if (item.Type == type)
        {
          return item;
        }
      }
      return null;
    }

    /// <summary>
    /// Safely performs as if you had called Filter(<paramref name="type"/>).FirstOrDefault() without the risk of a NullReferenceException.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> to search for.</param>
    /// <param name="value">The value of the item to return or <see langword="null" />.</param>
    /// <returns><see langword="true" /> if the item was found, otherwise <see langword="false" />.</returns>
    public bool TryGetFirst(InfoType type, out InfoItem value)
    {
      foreach (InfoItem item in this.infoItems)
      {
        if (item.Type == type)
        {
          value = item;
          return true;
        }
      }
      value = null;
      return false;
    }

    /// <summary>
    /// Safely performs as if you had called Filter(<paramref name="type"/>).FirstOrDefault().Value without the risk of a NullReferenceException.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> to search for.</param>
    /// <param name="value">The value of the item to return or <see langword="null" />.</param>
    /// <returns><see langword="true" /> if the item was found, otherwise <see langword="false" />.</returns>
    public bool TryGetFirstValue(InfoType type, out string value)
    {
      InfoItem item;
      if (this.TryGetFirst(type, out item))
      {
        value = item.Value;
        return true;
      }
      else
      {
        value = null;
        return false;
      }
    }

    /// <summary>
    /// Performs as if you had called Filter(<paramref name="type"/>).FirstOrDefault().Value or returns the <paramref name="defaultValue" /> if the type isn't found.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> to search for.</param>
    /// <param name="defaultValue">The value to return if the item isn't found.</param>
    public string FirstOrDefault(InfoType type, string defaultValue)
    {
      //no linq for language, I want least consumer requirements possible...
      foreach (InfoItem item in this.infoItems)
      {
        if (item.Type == type)
        {
          return item.Value;
        }
      }
      return defaultValue;
    }

    /// <summary>
    /// Returns an enumeration of all <see cref="InfoItem" />s of type <paramref name="type" />.
    /// </summary>
    /// <param name="type">The <see cref="InfoType" /> to return.</param>
    /// <returns>An enumeration of all <see cref="InfoItem" />s of type <paramref name="type" /></returns>
    public IEnumerable<InfoItem> Filter(InfoType type)
    {
      foreach (InfoItem item in this.infoItems)
      {
        if (item.Type == type)
        {
          yield return item;
        }
      }
    }

    #region IEnumerable<InfoItem> Members

    public IEnumerator<InfoItem> GetEnumerator()
    {
      return this.infoItems.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.infoItems.GetEnumerator();
    }

    #endregion
  }

}
