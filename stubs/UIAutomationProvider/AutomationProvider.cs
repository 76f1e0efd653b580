// Stand-in for the Windows UI Automation provider assembly (System.Windows.Automation.Provider),
// which Mono lacks. Only the members ZentevikCheckBox (116) uses. No UI Automation host runs here:
// a window has no host provider, and a provider handed back to a request is not marshalled.
namespace System.Windows.Automation.Provider
{
    [Flags]
    public enum ProviderOptions
    {
        ClientSideProvider = 1,
        ServerSideProvider = 2,
        NonClientAreaProvider = 4,
        OverrideProvider = 8,
        ProviderOwnsSetFocus = 16,
        UseComThreading = 32
    }

    public interface IRawElementProviderSimple
    {
        ProviderOptions ProviderOptions { get; }

        IRawElementProviderSimple HostRawElementProvider { get; }

        object GetPatternProvider(int patternId);

        object GetPropertyValue(int propertyId);
    }

    public interface IToggleProvider
    {
        ToggleState ToggleState { get; }

        void Toggle();
    }

    public static class AutomationInteropProvider
    {
        public static IRawElementProviderSimple HostProviderFromHandle(IntPtr hwnd)
        {
            return null;
        }

        public static IntPtr ReturnRawElementProvider(IntPtr hwnd, IntPtr wParam, IntPtr lParam, IRawElementProviderSimple el)
        {
            return IntPtr.Zero;
        }
    }
}
