/*
 * Parses a store configuration barcode made of KEY=value lines into a StoreData, filling the
 * server URI, store ID, authentication fields and certificate thumbprint. Keys are matched without
 * regard to case. The result counts as usable only when both a server URI and a store ID are
 * present.
 */
using System;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Mobile.Models;
using Velrenia.MyScan.Shared;

namespace Velrenia.MyScan.Mobile.Services
{
    public class StoreDataParser
    {
        public static bool TryParseStoreDataFromBarcodeData(Barcode barcode, out StoreData store)
        {
            // store is always non-null on return, even when the method returns false.
            store = new StoreData();

            // Splitting on each character separately turns CRLF into an extra empty entry, which
            // the length check below skips.
            var lines = barcode.BarcodeString.Split(new char[] { '\r', '\n' });

            foreach (var line in lines)
            {
                // The limit of two keeps '=' inside values: "KEY=a=b" yields key "KEY" and value
                // "a=b". Lines without '=' are ignored.
                var values = line.Split(new char[] { '='}, 2);
                if (values.Length == 2)
                {
                    var property = values[0];
                    var value = values[1];

                    // Two key names both set ServerUri; for any repeated key the last matching
                    // line wins.
                    if (property.Equals(AppConstants.QRSoapEndPointKey, StringComparison.OrdinalIgnoreCase) ||
                        property.Equals(AppConstants.QRServerUriKey, StringComparison.OrdinalIgnoreCase))
                    {
                        store.ServerUri = value;
                    }
                    else if (property.Equals(AppConstants.QRStoreNumberKey, StringComparison.OrdinalIgnoreCase))
                    {
                        store.StoreId = value;
                    }
                    else if (property.Equals(AppConstants.QRAuthenticationTypeKey, StringComparison.OrdinalIgnoreCase))
                    {
                        store.AuthenticationType = value;
                    }
                    else if (property.Equals(AppConstants.QRAuthenticationUserKey, StringComparison.OrdinalIgnoreCase))
                    {
                        store.AuthenticationUser = value;
                    }
                    else if (property.Equals(AppConstants.QRAuthenticationPasswordKey, StringComparison.OrdinalIgnoreCase))
                    {
                        store.AuthenticationPassword = value;
                    }
                    else if (property.Equals(AppConstants.QRServerCertificateThumbprintKey, StringComparison.OrdinalIgnoreCase))
                    {
                        store.ServerCertificateThumbprint = value;
                    }
                }
            }

            // The default applies only when no server key line exists; an explicit empty value
            // stays empty and makes the result false.
            if (store.ServerUri == null)
            {
                store.ServerUri = "https://selfscan-prod.example:8295/SelfscanEnginePlugin";
            }

            return ((string.IsNullOrEmpty(store.ServerUri) == false) && (string.IsNullOrEmpty(store.StoreId) == false));
        }
    }
}
