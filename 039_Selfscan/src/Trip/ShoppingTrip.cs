/*
 * Represents one customer's session at a store and turns barcodes and item references into item
 * definitions, caching definitions resolved by reference in Definitions. Barcode lookups either
 * build a virtual definition locally or fall through to the reference lookup, which checks the
 * cache, then asks the store's item data source, drops container packagings whose container cannot
 * be resolved, and caches the result. The update methods later re-fetch cached definitions, by
 * expiry or by Id, and copy the fetched fields into the existing objects, bumping Version.
 * ParseBarcode falls back to a plain ItemBarcode when the store's parser rejects the input.
 */
using System;
using System.Collections.Generic;
using VELRENIA.Data;
using Selfscan.Attributes;
using Selfscan.Barcodes;
using Selfscan.Items;

namespace Selfscan.Trip
{
    public sealed class ShoppingTrip : IShoppingTripInfo
    {
        #region constructors

        internal ShoppingTrip(string id, Store store, string customerId, string priceLine, DateTime started)
        {
            Id = id;
            Store = store;
            CustomerId = customerId;
            PriceLine = priceLine;
            Started = started;
            Definitions = new Dictionary<ItemReference, ItemDefinition>();
        }

        /// <summary>
        /// Generates a new GUID string as the id and stamps the start with local time from
        /// DateTime.Now.
        /// </summary>
        public ShoppingTrip(Store store, string customerId, string priceLine) : 
            this(Guid.NewGuid().ToString(), store, customerId, priceLine, DateTime.Now) { }

        #endregion

        #region properties

        public string Id { get; private set; }

        public DateTime Started { get; private set; }

        public string CustomerId { get; private set; }

        public string PriceLine { get; private set; }


        public Store Store { get; private set; }


        /// <summary>
        /// Only the reference-based GetItemDefinition adds entries; locally built virtual
        /// definitions are not stored here.
        /// </summary>
        public IDictionary<ItemReference, ItemDefinition> Definitions { get; private set; }

        #endregion

        #region item data source selectors

        /// <summary>
        /// Picks how to build the definition from the barcode's Type value, defaulting to
        /// ItemConstructionType.Default. Unknown and Virtual build a definition locally and return
        /// Success without checking anything else; any other type looks up the barcode's Referrer
        /// as an Identity reference.
        /// </summary>
        internal GetItemDefinitionResult GetItemDefinition(DateTime moment, ItemBarcode barcode, string unknownItemDescription, out ItemDefinition definition)
        {
            switch (barcode.GetValueOrDefault("Type", ItemConstructionType.Default))
            {
                // Unknown items use the Referrer as id unless the barcode carries an Id, and
                // prefer the caller's unknownItemDescription over the raw barcode text as
                // description.
                case ItemConstructionType.Unknown:
                    definition = CreateVirtualItemDefinition(
                        barcode.GetValueOrDefault("Id", barcode.Referrer),
                        barcode.Referrer,
                        barcode.GetValueOrDefault("Description", unknownItemDescription ?? barcode.ScanData.BarcodeString),
                        barcode.GetValueOrDefault("UseItemDataResource", 0),
                        moment);
                    return GetItemDefinitionResult.Success;
                // Without an Id value on the barcode each scan gets a fresh GUID, so two scans of
                // the same virtual barcode yield different ids.
                case ItemConstructionType.Virtual:
                    definition = CreateVirtualItemDefinition(
                        barcode.GetValueOrDefault("Id", Guid.NewGuid().ToString()),
                        barcode.Referrer,
                        barcode.GetValueOrDefault("Description", barcode.ScanData.BarcodeString),
                        barcode.GetValueOrDefault("UseItemDataResource", 0),
                        moment);
                    return GetItemDefinitionResult.Success;
                default:
                    return GetItemDefinition(moment,
                        new ItemReference(Items.ItemReferenceType.Identity, barcode.Referrer),
                        out definition);
            }
        }

        /// <summary>
        /// A cache miss with no data source, or an exception while creating the context, returns
        /// DataSourceUnavailable; any other non-Success result from the source is passed through
        /// unchanged.
        /// </summary>
        internal GetItemDefinitionResult GetItemDefinition(DateTime moment, ItemReference reference, out ItemDefinition definition)
        {
            ItemDefinition temp;
            IDataAccessContext context;

            if (Definitions.TryGetValue(reference, out temp))
            {
                definition = temp;
                return GetItemDefinitionResult.Success;
            }

            if (Store.ItemDataSource == null)
            {
                definition = null;
                return GetItemDefinitionResult.DataSourceUnavailable;
            }

            try
            {
                context = Store.ItemDataSource.CreateContext();
            }
            catch
            {
                // On a cache miss TryGetValue left temp at its default, so definition comes back
                // null.
                definition = temp;
                return GetItemDefinitionResult.DataSourceUnavailable;
            }

            // One context serves both the item lookup and each container lookup, and is disposed
            // once all of them finish.
            using (context)
            {
                GetItemDefinitionResult helper = Store.ItemDataSource.GetItemDefinition(context, this, moment, reference, out temp);

                if (helper != GetItemDefinitionResult.Success)
                {
                    definition = temp;
                    return helper;
                }

                // Keeps a Container or FullContainerItem packaging only if it names a container
                // reference and that container resolves. Example: an item with a unit packaging
                // and a Container packaging whose reference type is None ends up with only the
                // unit packaging.
                List<Packaging> whitelist = new List<Packaging>();

                foreach (Packaging e in temp.Packagings)
                {
                    ItemDefinition container;

                    if (e.Type == PackageType.Container || e.Type == PackageType.FullContainerItem)
                        if (e.ContainerReference.Type == ItemReferenceType.None ||
                            Store.ItemDataSource.GetItemDefinition(context, this, moment, e.ContainerReference, out container) != GetItemDefinitionResult.Success)
                            continue;

                    whitelist.Add(e);
                }

                temp.Packagings = whitelist.ToArray();
            }

            // The reference the caller asked with replaces whatever the source set, so the cache
            // key matches the definition's Reference, which the update methods later re-fetch by.
            temp.Reference = reference;

            // Later lookups with an equal key return this same object, so in-place updates reach
            // every holder.
            Definitions.Add(reference, temp);

            definition = temp;

            return GetItemDefinitionResult.Success;
        }


        /// <summary>
        /// Builds a definition with a random GUID Id and the identity as an Identity reference, and
        /// sets AllowDuplication to false and AllowedDiscount to None.
        /// </summary>
        static ItemDefinition CreateUnknownItemDefinition(string identity, string description)
        {
            ItemDefinition definition = new ItemDefinition();

            definition.Id = Guid.NewGuid().ToString();

            definition.Identity = identity;
            definition.Descriptions = new[] { new ItemDescription(description) };

            definition.Reference = new ItemReference(ItemReferenceType.Identity, identity);

            definition.Attributes.SetValue("AllowDuplication", false);
            definition.Attributes.SetValue("AllowedDiscount", AllowedDiscount.None);

            return definition;
        }

        /// <summary>
        /// When useItemDataResource is positive and the identity resolves through the reference
        /// lookup, that resolved definition is returned and id and description are ignored;
        /// otherwise a new uncached definition is built. Example: useItemDataResource 0 skips the
        /// lookup entirely.
        /// </summary>
        ItemDefinition CreateVirtualItemDefinition(string id, string identity, string description, int useItemDataResource, DateTime moment)
        {
            ItemDefinition definition = new ItemDefinition();

            ItemReference itemDataReference = new ItemReference(ItemReferenceType.Identity, identity);
            ItemDefinition resourceDefinition;

            if (useItemDataResource > 0 && GetItemDefinition(moment, itemDataReference, out resourceDefinition)
                == GetItemDefinitionResult.Success)
                return resourceDefinition;

            definition.Id = id;

            definition.Identity = identity;
            definition.Descriptions = new[] { new ItemDescription(description) };

            definition.Reference = new ItemReference(ItemReferenceType.Identity, identity);

            return definition;
        }

        /// <summary>
        /// Copies field by field into the existing object instead of replacing it, so anything
        /// holding the cached instance sees the new data; Reference is left as it was and Version
        /// rises by one per copy.
        /// </summary>
        static void UpdateItemDefinition(ItemDefinition current, ItemDefinition updated)
        {
            current.AdditionalItems = updated.AdditionalItems;
            current.Attributes = updated.Attributes;
            current.Department = updated.Department;
            current.DepositItems = updated.DepositItems;
            current.Descriptions = updated.Descriptions;
            current.Expires = updated.Expires;
            current.GrossPrice = updated.GrossPrice;
            current.Identity = updated.Identity;
            current.Packagings = updated.Packagings;
            current.PriceModifiers = updated.PriceModifiers;
            current.Id = updated.Id;
            current.SoftlinkAll = updated.SoftlinkAll;
            current.SoftlinkChoice = updated.SoftlinkChoice;
            current.Version++;
        }

        #endregion

        #region item data update

        /// <summary>
        /// Refreshes each cached definition whose Expires is not after moment, so Expires equal to
        /// moment counts as outdated. Returns true if at least one refresh succeeded, false with no
        /// data source or nothing outdated.
        /// </summary>
        public bool UpdateItemDefinitions(DateTime moment)
        {
            List<ItemDefinition> outdated;
            bool update;

            if (Store.ItemDataSource == null)
                return false;

            // Outdated entries are gathered before any context is opened, so no context is created
            // when nothing needs refreshing.
            outdated = new List<ItemDefinition>();

            foreach (ItemDefinition i in Definitions.Values)
                if (!(i.Expires > moment))
                    outdated.Add(i);

            if (outdated.Count == 0)
                return false;

            update = false;

            using (IDataAccessContext context = Store.ItemDataSource.CreateContext())
            {
                foreach (ItemDefinition i in outdated)
                    if (UpdateItemDefinition(context, i, moment))
                        update = true;
            }

            return update;
        }

        /// <summary>
        /// Refreshes one definition in its own context by its stored Reference; the definition does
        /// not have to be in the cache.
        /// </summary>
        public bool UpdateItemDefinition(ItemDefinition definition, DateTime moment)
        {
            if (Store.ItemDataSource == null)
                return false;

            using (IDataAccessContext context = Store.ItemDataSource.CreateContext())
            {
                return UpdateItemDefinition(context, definition, moment);
            }
        }

        /// <summary>
        /// Refreshes every cached definition whose Id matches ordinally, so several references
        /// sharing an Id are all refreshed. A null or empty id returns false before a context is
        /// opened.
        /// </summary>
        public bool UpdateItemDefinitions(string id, DateTime moment)
        {
            if (Store.ItemDataSource == null)
                return false;

            if (String.IsNullOrEmpty(id))
                return false;

            using (IDataAccessContext context = Store.ItemDataSource.CreateContext())
            {
                bool update = false;

                // Only the definition objects change here, not the dictionary, so the enumeration
                // over Values carries on.
                foreach (ItemDefinition i in Definitions.Values)
                    if (id.Equals(i.Id, StringComparison.Ordinal))
                        if (UpdateItemDefinition(context, i, moment))
                            update = true;

                return update;
            }
        }

        /// <summary>
        /// Any non-Success result from the source leaves current untouched and returns false.
        /// </summary>
        bool UpdateItemDefinition(IDataAccessContext context, ItemDefinition current, DateTime moment)
        {
            ItemDefinition fetched;

            if (Store.ItemDataSource.GetItemDefinition(context, this, moment, current.Reference, out fetched) != GetItemDefinitionResult.Success)
                return false;

            UpdateItemDefinition(current, fetched);

            return true;
        }

        #endregion

        #region utility methods

        /// <summary>
        /// A failed parse still yields a Barcode: a plain ItemBarcode wrapping the raw text.
        /// </summary>
        public Barcode ParseBarcode(string rawBarcode)
        {
            Barcode parsed;

            if (!Store.Barcodes.TryParse(rawBarcode, out parsed))
                parsed = new ItemBarcode(rawBarcode);

            return parsed;
        }

        #endregion
    }
}
