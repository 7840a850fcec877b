/*
 * Stand-in for Mono.Android's Android.Resource (Android's android.R): the framework's resource ids that the
 * app and the stand-ins use.
 */
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Content = 16908290;
            public const int Message = 16908299;
            public const int Progress = 16908301;
            public const int Title = 16908310;
        }

        public sealed class Style
        {
            public const int ThemeLightNoTitleBarFullscreen = 16973835;
        }
    }
}
