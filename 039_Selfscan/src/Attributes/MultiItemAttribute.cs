using System.Collections.Generic;

namespace Selfscan.Attributes
{
  /// <summary>
  /// An attribute of an item that holds several values, read from the attribute collection that owns it.
  /// </summary>
  /// <typeparam name="T">The type of the values.</typeparam>
  public sealed class MultiItemAttribute<T>
  {
    private readonly AttributeCollection owner;
    private readonly string name;

    /// <summary>
    /// Initializes a new instance of the <see cref="MultiItemAttribute{T}"/> class.
    /// </summary>
    /// <param name="owner">The attribute collection that holds the values.</param>
    /// <param name="name">The attribute name.</param>
    public MultiItemAttribute(AttributeCollection owner, string name)
    {
      this.owner = owner;
      this.name = name;
    }

    /// <summary>
    /// Gets the values of the attribute in the order they were added; values that are not of type <typeparamref name="T"/> are left out.
    /// </summary>
    public IList<T> Values
    {
      get
      {
        var values = new List<T>();
        if (!this.owner.ContainsKey(this.name))
        {
          return values.AsReadOnly();
        }

        foreach (var text in this.owner[this.name])
        {
          object value;
          if (AttributeFormatter.TryDeserializeAttribute(text, typeof(T), out value))
          {
            values.Add((T)value);
          }
        }
        return values.AsReadOnly();
      }
    }
  }
}
