// The Resource class that the Android build generates from Resources/, kept by hand here with only
// the ids and layouts that the code and the layouts use.
namespace CalveRix
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int drawer_layout = 0x7f080001;
            public const int nav_view = 0x7f080002;
            public const int nav_message = 0x7f080003;
            public const int nav_mission = 0x7f080004;
            public const int nav_exit = 0x7f080005;
            public const int lblMessage = 0x7f080006;
            public const int txtLogin = 0x7f080007;
            public const int txtPassword = 0x7f080008;
            public const int btnLogin = 0x7f080009;
        }

        public partial class Layout
        {
            public const int ActivityMain = 0x7f0b0001;
            public const int ActivityMessage = 0x7f0b0002;
            public const int ActivityMission = 0x7f0b0003;
            public const int ActivityLogin = 0x7f0b0004;
        }
    }
}
