namespace Velrenia.MyScan.Core.Wall
{
    public enum WallInfoResultType
    {
        Success,
        /// <summary>
        /// Either unknown error, permission exception or failed to parse SelfscanMachine file.
        /// </summary>
        Fail,
        DeviceNotOnPower
    }
}
