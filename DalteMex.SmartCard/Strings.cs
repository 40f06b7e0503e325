/*
 * Fixed UI texts: MainViewModel starts Hint at EnterCode and swaps in ChooseDevice, CodeAccepted
 * or CodeRejected; the tests compare shown labels with them.
 */
namespace DalteMex.SmartCard
{
    /// <summary>The texts the app shows.</summary>
    public static class Strings
    {
        public const string Devices = "Devices";
        public const string NoDevice = "No device";
        public const string EnterCode = "Enter your code";
        public const string ChooseDevice = "Choose a device first";
        public const string CodeAccepted = "Code accepted";
        public const string CodeRejected = "Code rejected";
    }
}
