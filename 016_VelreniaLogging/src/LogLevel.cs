namespace Velrenia.Logging {
    public enum LogLevel {
        Debug = -2,
        Verbose = -1,
        Information = 0,
        Warning = 1,
        Error = 2,
        Fatal = 3,

        // Other names the parts use for the levels above
        Debug2 = Debug,
        Trace = Verbose,
        TApp = Verbose,
        DialogService = Verbose,
        Info = Information,
        ERROR = Error,
        Critical = Fatal
    }
}
