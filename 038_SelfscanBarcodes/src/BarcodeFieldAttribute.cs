/*
 * Marks a property with an optionally named barcode field, and can be applied several times per
 * property.
 */
using System;

namespace Selfscan.Barcodes {
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
  public sealed class BarcodeFieldAttribute : Attribute {
    public BarcodeFieldAttribute() { }

    public BarcodeFieldAttribute(string name) => this.Name = name;

    public string Name { get; private set; }
  }
}
