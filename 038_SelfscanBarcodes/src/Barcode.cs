using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using Selfscan.Attributes;


namespace Selfscan.Barcodes
{
    /// <summary>
    /// Provides a base class for scanned barcodes.
    /// </summary>
    public abstract class Barcode : AttributeCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Barcode"/> class.
        /// </summary>
        public Barcode()
        {
            ScanData = new AimBarcode(string.Empty);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Barcode"/> class.
        /// </summary>
        /// <param name="scanData">The scanned barcode data.</param>
        /// <param name="referrer">The kiosk/vendor pickup/etc id the barcode should be printed on.</param>
        /// <param name="attributes">The attributes associated with the barcode.</param>
        protected Barcode(AimBarcode scanData, string referrer, AttributeCollection attributes)
        {
            this.SetValues(scanData, referrer, attributes);
        }


        internal void SetValues(AimBarcode scanData, string referrer, AttributeCollection attributes)
        {
            ScanData = scanData;
            Referrer = referrer;
            AddCollection(attributes);

            OnBeforeAssignProperties();
            foreach (var prop in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var setMethod = prop.GetSetMethod(false);
                if (setMethod == null)
                {
                    continue;
                }

                foreach (BarcodeFieldAttribute attrib in prop.GetCustomAttributes(typeof(BarcodeFieldAttribute), true))
                {
                    var name = attrib.Name ?? prop.Name;

                    string value;
                    if (TryGetValue(name, out value))
                    {
                        object deserializedValue;
                        if (!AttributeFormatter.TryDeserializeAttribute(value, prop.PropertyType, out deserializedValue))
                        {
                            throw new BarcodeParseException("Error casting value '" + value + "' for field '" + name + "' to '" + prop.PropertyType.Name + "'");
                        }
                        setMethod.Invoke(this, new[] { deserializedValue });
                    }
                }
            }
        }

        internal IDictionary<string, string> GetValues()
        {
            var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var prop in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var getMethod = prop.GetGetMethod(false);
                if (getMethod == null)
                {
                    continue;
                }

                foreach (BarcodeFieldAttribute attrib in prop.GetCustomAttributes(typeof(BarcodeFieldAttribute), true))
                {
                    var name = attrib.Name ?? prop.Name;

                    var value = getMethod.Invoke(this, new object[] { });

                    if (value != null)
                    {
                        var serializedValue = AttributeFormatter.SerializeAttribute(value);
                        dict[name] = serializedValue;
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Called just before the <see cref="BarcodeFieldAttribute"/> properties are assigned.
        /// </summary>
        protected virtual void OnBeforeAssignProperties()
        {
        }

        /// <summary>
        /// Gets the scanned barcode.
        /// </summary>
        public AimBarcode ScanData { get; private set; }

        /// <summary>
        /// Gets the kiosk/vendor pickup/etc id the barcode should be printed on.
        /// </summary>
        public string Referrer { get; private set; }

        /// <summary>
        /// Converts the object to a string.
        /// </summary>
        /// <returns>
        /// The object cast to a string.
        /// </returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(ScanData.BarcodeString);
            sb.Append(' ');
            sb.Append('(');
            sb.Append("Referrer=");
            sb.Append(Referrer);
            foreach (var attr in (IEnumerable<KeyValuePair<string, IList<string>>>)this)
            {
                foreach (var value in attr.Value)
                {
                    sb.Append(',');
                    sb.Append(' ');
                    sb.Append(attr.Key);
                    sb.Append('=');
                    sb.Append(value);
                }
            }
            sb.Append(')');
            return sb.ToString();
        }
    }
}
