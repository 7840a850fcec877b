namespace Velrenia.Logging {
    public enum LogLevel {
        Debug = -2,
        Verbose = -1,
        Information = 0,
        Warning = 1,
        Error = 2,
        Fatal = 3
    }
}
