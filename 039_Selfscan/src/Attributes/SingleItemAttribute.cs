namespace Selfscan.Attributes
{
  /// <summary>
  /// An attribute of an item that holds one value, read from the attribute collection that owns it.
  /// </summary>
  /// <typeparam name="T">The type of the value.</typeparam>
  public sealed class SingleItemAttribute<T>
  {
    private readonly AttributeCollection owner;
    private readonly string name;
    private readonly T defaultValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="SingleItemAttribute{T}"/> class.
    /// </summary>
    /// <param name="owner">The attribute collection that holds the value.</param>
    /// <param name="name">The attribute name.</param>
    /// <param name="defaultValue">The value when the attribute is missing or is not of type <typeparamref name="T"/>.</param>
    public SingleItemAttribute(AttributeCollection owner, string name, T defaultValue = default(T))
    {
      this.owner = owner;
      this.name = name;
      this.defaultValue = defaultValue;
    }

    /// <summary>
    /// Gets the value of the attribute, the last one where the attribute holds several.
    /// </summary>
    public T Value
    {
      get
      {
        return this.owner.GetValueOrDefault(this.name, this.defaultValue);
      }
    }
  }
}
