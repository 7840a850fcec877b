/*
 * Create reads the setting flag on every call, not once at construction, and each variant is
 * cached in its own field after first use; New is the only way to build the factory.
 */
using System;
using Selfscan.Settings;

namespace Selfscan.Tickets.Calculation
{
    internal class GetAndScalePriceComponentsFactory : IGetAndScalePriceComponentsFactory
    {
        private readonly TicketSettings _settings;
        private DefaultGetAndScalePriceComponents _defaultGetAndScalePriceComponents;
        private CoopGetAndScalePriceComponents _coopGetAndScalePriceComponents;

        private GetAndScalePriceComponentsFactory(TicketSettings settings)
        {
            _settings = settings;
        }

        public static IGetAndScalePriceComponentsFactory New(TicketSettings settings)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            return new GetAndScalePriceComponentsFactory(settings);
        }

        public IGetAndScalePriceComponents Create()
        {
            // The cast gives both branches a common interface type, and each ?? assignment builds
            // its variant only while that field is still null.
            return (_settings.LowestPriceType34ComponentCalculation)
                ? (IGetAndScalePriceComponents)(_coopGetAndScalePriceComponents = _coopGetAndScalePriceComponents ?? new CoopGetAndScalePriceComponents())
                : _defaultGetAndScalePriceComponents = _defaultGetAndScalePriceComponents ?? new DefaultGetAndScalePriceComponents();
        }
    }
}
