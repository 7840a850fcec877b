/*
 * Aggregates every settings group as one object. The constructor creates all fourteen groups, plus
 * the nested ItemBarcodeDefinitions and TicketSettings objects, so none of them is null after
 * construction. TakeMe, OnlineMonitor, UriSettings and DeviceSettings have no setter, so the
 * instance created here is the only one those properties can hold. Their own properties can still
 * be changed. The other ten properties can be replaced after construction.
 */
using Velrenia.ParametersService;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public sealed class Parameters
    {
        public Parameters()
        {
            CommandServerParameters = new();
            TakeMeParameters = new();
            BarcodeParameters = new()
            {
                ItemBarcodeDefinitions = new()
            };
            // TicketSettings has no initializer of its own in OfflineTicketProcessorParameters, so
            // it is created here.
            OfflineTicketProcessorParameters = new()
            {
                TicketSettings = new()
            };
            AppParameters = new();
            RescanParameters = new();
            MyPromoParameters = new();
            IpcParameters = new();
            PassThroughParameters = new();
            StatusParameters = new();
            MessageServiceParameters = new();
            OnlineMonitorParameters = new();
            UriSettingsParameters = new();
            DeviceSettingsParameters = new();
        }

        public CommandServerParameters CommandServerParameters { get; set; }

        public TakeMeParameters TakeMeParameters { get; }

        public BarcodeParameters BarcodeParameters { get; set; }

        public OfflineTicketProcessorParameters OfflineTicketProcessorParameters { get; set; }

        public AppParameters AppParameters { get; set; }

        public RescanParameters RescanParameters { get; set; }

        public MyPromoParameters MyPromoParameters { get; set; }

        public IpcParameters IpcParameters { get; set; }

        public PassThroughParameters PassThroughParameters { get; set; }

        public StatusParameters StatusParameters { get; set; }

        public MessageServiceParameters MessageServiceParameters { get; set; }

        public OnlineMonitorParameters OnlineMonitorParameters { get; }

        public UriSettingsParameters UriSettingsParameters { get; }

        public DeviceSettingsParameters DeviceSettingsParameters { get; }
    }
}
