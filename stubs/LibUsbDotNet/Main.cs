// Stand-in for LibUsbDotNet's LibUsbDotNet and LibUsbDotNet.Main namespaces: EVDARIA names them in
// `using`s only; nothing from them is called.
namespace LibUsbDotNet
{
    internal static class NamespaceMarker { }
}

namespace LibUsbDotNet.Main
{
    internal static class NamespaceMarker { }
}
