/*
 * Wraps a native privileges library behind the managed privileges adapter interface. Nearly every
 * member forwards straight to a P/Invoke export. The exceptions are the methods that return native
 * memory, which copy the data into managed arrays, strings or dictionaries and then release it
 * with the matching native free function. At construction a managed callback is registered with
 * the library. Each time the library reports a privileges change, the callback raises
 * PrivilegesChanged with the reported bool. The finalizer unregisters that callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using PrivilegesWrapper;
using ILicenseManager = PrivilegesWrapper.IPrivilegesAdapter;
using LuminaireFeature = PrivilegesWrapper.Feature;
using PluginKind = PrivilegesWrapper.Plugin;
using PluginState = PrivilegesWrapper.PluginOperation;
using ActivationStatus = PrivilegesWrapper.LicenseGenuineResult;
using OperationResult = PrivilegesWrapper.ProxyResult;
using ResultEventArgs = PrivilegesWrapper.PrivilegesInitEventArgs;
using NativeDetailsBuffer = PrivilegesWrapper.DisplayableDetails;
using NativeNameDetails = PrivilegesWrapper.Detail;

internal class PrivilegesNative : ILicenseManager
{
    /// <summary>
    /// None of the imports below read this constant; each attribute repeats the library name as a
    /// literal, so renaming the library means editing every attribute.
    /// </summary>
    private const string DLL = "PrivilegesWin32.dll";

    /// <summary>
    /// Holds the callback delegate handed to native code, keeping it reachable for the instance's
    /// lifetime; a delegate held only in a local could be collected while the library still calls
    /// its function pointer.
    /// </summary>
    private readonly PrivilegesChangedHandler _eventHandler;

    /// <summary>
    /// Backing store for the PrivilegesChanged event; it is swapped with compare-and-exchange in
    /// the accessors and read once per raise in OnPrivilegesChanged.
    /// </summary>
    private EventHandler<ResultEventArgs> _privilegesChanged;

    /// <summary>
    /// Cdecl matches the calling convention of every import here, so the native side can call this
    /// delegate's function pointer directly.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void PrivilegesChangedHandler(bool result);

    /// <summary>
    /// The Create* exports and DisposeLicense are public statics that this class never calls
    /// itself; callers invoke them directly on the type.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateCliLicense")]
    public static extern void CreateCliLicense(string guid);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateWorkflowLicense")]
    public static extern void CreateWorkflowLicense();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateEngineeringLicense")]
    public static extern void CreateEngineeringLicense(string guid);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateDevelopmentLicense")]
    public static extern void CreateDevelopmentLicense(string guid);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DisposeLicense")]
    public static extern void DisposeLicense();

    /// <summary>
    /// Debug entry points are exposed as public statics alongside the adapter members rather than
    /// through the interface instance.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DebugAddOperationOnFeatureWin32")]
    public static extern void DebugAddOperationOnFeature(FeatureOperation operation, LuminaireFeature feature);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DebugAddOperationOnPluginWin32")]
    public static extern void DebugAddOperationOnPlugin(PluginState operation, PluginKind plugin);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DebugActivateWin32")]
    public static extern void DebugActivate();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "HookToPrivilegesChangedEventWin32")]
    private static extern void HookToPrivilegesChangedEvent(PrivilegesChangedHandler func);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "UnHookToPrivilegesChangedEventWin32")]
    private static extern void UnHookToPrivilegesChangedEvent(PrivilegesChangedHandler func);

    /// <summary>
    /// MarshalAs I1 reads the return as a one-byte bool; without it the marshaller would expect a
    /// four-byte Win32 BOOL.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", EntryPoint = "GetIsActivatedWin32", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool GetIsActivatedNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetIsDeactivatedByUserWin32")]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool GetIsDeactivatedByUserNative();

    /// <summary>
    /// No MarshalAs here, so the argument uses the default four-byte BOOL marshalling, unlike the
    /// I1-returning imports.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetIsDeactivatedByUserWin32")]
    private static extern void SetIsDeactivatedByUserNative(bool value);

    /// <summary>
    /// The native side receives the array as a pointer to its first element, so the count is passed
    /// separately.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetDisplayableLicenseDetailsFeaturesToSkipWin32")]
    private static extern void SetFeaturesToSkipNative(LuminaireFeature[] features, int numberOfFeaturesToSkip);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetDisplayableLicenseDetailsPluginsToSkipWin32")]
    private static extern void SetPluginsToSkipNative(PluginKind[] plugins, int numberOfPluginsToSkip);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ForceUpdateWin32")]
    private static extern void ForceUpdateNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeActivateWin32")]
    private static extern bool DeActivateNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "UpdateProxySettings32")]
    private static extern OperationResult UpdateProxySettingsNative(string address);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetIsLicenseGenuineWin32")]
    private static extern ActivationStatus GetIsLicenseGenuineNative(bool forceCheck);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OperationAllowedOnFeatureWin32")]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool OperationAllowedOnFeatureNative(LuminaireFeature feature, FeatureOperation operation);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OperationAllowedOnPluginWin32")]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool OperationAllowedOnPluginNative(PluginKind plugin, PluginState operation);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShowAllowedOnFeatureWin32")]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool ShowAllowedOnFeatureNative(LuminaireFeature feature);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShowAllowedOnPluginWin32")]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool ShowAllowedOnPluginNative(PluginKind plugin);

    /// <summary>
    /// Returns a native int array and writes its element count to the out parameter; the buffer is
    /// released with FreeIntArrayPointerNative.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetProfileVisibilityWin32")]
    private static extern IntPtr GetProfileVisibilityNative(out int arrayLength);

    /// <summary>
    /// These three return a pointer to a DisplayableDetails block that ReadDetails walks and then
    /// releases with FreeDisplayableDetailsNative.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDisplayablePrivilegesWin32")]
    private static extern IntPtr GetDisplayablePrivilegesNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDisplayablePluginPrivilegesWin32")]
    private static extern IntPtr GetDisplayablePluginPrivilegesNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDisplayableLicenseDetailsWin32")]
    private static extern IntPtr GetDisplayableLicenseDetailsNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "GetDisplayableBackdoorCodeWin32")]
    private static extern IntPtr GetDisplayableBackdoorCodeNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "GetDisplayablePluginBackdoorCodeWin32")]
    private static extern IntPtr GetDisplayablePluginBackdoorCodeNative();

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetOrderNumberWin32")]
    private static extern IntPtr GetOrderNumberNative();

    /// <summary>
    /// Each free export matches one allocation kind: details blocks, char strings and int arrays
    /// must go back through their own function.
    /// </summary>
    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeDisplayableDetailsWin32")]
    private static extern void FreeDisplayableDetailsNative(IntPtr properties);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeCharPointerWin32")]
    private static extern void FreeCharPointerNative(IntPtr backdoorCode);

    [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeIntArrayPointerWin32")]
    private static extern void FreeIntArrayPointerNative(IntPtr profileVisibilityPtr);

    /// <summary>
    /// Every instance registers its own callback, so creating several instances hooks the library
    /// several times.
    /// </summary>
    internal PrivilegesNative()
    {
        _eventHandler = OnPrivilegesChanged;
        HookToPrivilegesChangedEvent(_eventHandler);
    }

    /// <summary>
    /// Unhooking runs on the finalizer thread, so the native side keeps calling this instance's
    /// callback until the object is finalized.
    /// </summary>
    ~PrivilegesNative()
    {
        UnHookToPrivilegesChangedEvent(_eventHandler);
    }

    /// <summary>
    /// No caching: every read goes to the native library.
    /// </summary>
    public bool IsActivated => GetIsActivatedNative();

    public bool IsDeactivatedByUser
    {
        get
        {
            return GetIsDeactivatedByUserNative();
        }
        set
        {
            SetIsDeactivatedByUserNative(value);
        }
    }

    /// <summary>
    /// Both accessors use a lock-free retry loop. Each pass reads a snapshot, builds a new delegate
    /// and publishes it only if the field still holds that snapshot. If threads adding A and B
    /// race, one compare-exchange fails and returns the list the other stored. That thread then
    /// combines again from that list, so both handlers end up subscribed.
    /// </summary>
    public event EventHandler<ResultEventArgs> PrivilegesChanged
    {
        add
        {
            EventHandler<ResultEventArgs> current = _privilegesChanged;
            EventHandler<ResultEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref _privilegesChanged, combined, previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler<ResultEventArgs> current = _privilegesChanged;
            EventHandler<ResultEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref _privilegesChanged, reduced, previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// ToArray yields the contiguous buffer the native call needs, and the count passed equals its
    /// length; a null list throws before any native call.
    /// </summary>
    public void SetDisplayableLicenseDetailsFeaturesToSkip(List<LuminaireFeature> featuresToSkip)
    {
        SetFeaturesToSkipNative(featuresToSkip.ToArray(), featuresToSkip.Count);
    }

    public void SetDisplayableLicenseDetailsPluginsToSkip(List<PluginKind> pluginsToSkip)
    {
        PluginKind[] array = pluginsToSkip.ToArray();
        SetPluginsToSkipNative(array, pluginsToSkip.Count);
    }

    public void ForceUpdate()
    {
        ForceUpdateNative();
    }

    public bool DeActivate()
    {
        return DeActivateNative();
    }

    public OperationResult UpdateProxySettings(string address)
    {
        return UpdateProxySettingsNative(address);
    }

    public ActivationStatus IsLicenseGenuine(bool forceCheck)
    {
        return GetIsLicenseGenuineNative(forceCheck);
    }

    public bool OperationAllowedOnFeature(LuminaireFeature feature, FeatureOperation operation)
    {
        return OperationAllowedOnFeatureNative(feature, operation);
    }

    public bool OperationAllowedOnPlugin(PluginKind plugin, PluginState operation)
    {
        return OperationAllowedOnPluginNative(plugin, operation);
    }

    public bool ShowAllowedOnFeature(LuminaireFeature feature)
    {
        return ShowAllowedOnFeatureNative(feature);
    }

    public bool ShowAllowedOnPlugin(PluginKind plugin)
    {
        return ShowAllowedOnPluginNative(plugin);
    }

    /// <summary>
    /// A null pointer or a zero length returns early with a new array sized by
    /// ConstantTable.GetInt(0), with nothing copied.
    /// </summary>
    public int[] GetProfileVisibility()
    {
        int length;
        IntPtr pointer = GetProfileVisibilityNative(out length);
        if (pointer == IntPtr.Zero || length == 0)
        {
            return new int[ConstantTable.GetInt(0)];
        }
        int[] features = new int[length];
        // The copy must finish before the free on the next line, because the pointer is invalid
        // once the native buffer is released.
        Marshal.Copy(pointer, features, ConstantTable.GetInt(0), length);
        FreeIntArrayPointerNative(pointer);
        return features;
    }

    /// <summary>
    /// All three displayable-details getters hand their pointer to ReadDetails, which is
    /// responsible for freeing it.
    /// </summary>
    public Dictionary<string, string> GetDisplayablePrivileges()
    {
        IntPtr pointer = GetDisplayablePrivilegesNative();
        return ReadDetails(pointer);
    }

    public Dictionary<string, string> GetDisplayablePluginPrivileges()
    {
        IntPtr pointer = GetDisplayablePluginPrivilegesNative();
        return ReadDetails(pointer);
    }

    public Dictionary<string, string> GetDisplayableLicenseDetails()
    {
        IntPtr pointer = GetDisplayableLicenseDetailsNative();
        return ReadDetails(pointer);
    }

    /// <summary>
    /// The text is copied into a managed string before the native buffer is freed, and the buffer
    /// is freed before the null check. A null pointer therefore still reaches FreeCharPointerNative
    /// before the exception is thrown.
    /// </summary>
    public string GetDisplayableBackdoorCode()
    {
        IntPtr pointer = GetDisplayableBackdoorCodeNative();
        string text = Marshal.PtrToStringAnsi(pointer);
        FreeCharPointerNative(pointer);
        if (text == null)
        {
            throw new ContextMarshalException(StringTable.lu(15476));
        }
        return text;
    }

    public string GetDisplayablePluginBackdoorCode()
    {
        IntPtr pointer = GetDisplayablePluginBackdoorCodeNative();
        string text = Marshal.PtrToStringAnsi(pointer);
        FreeCharPointerNative(pointer);
        if (text == null)
        {
            throw new ContextMarshalException(StringTable.lu(15776));
        }
        return text;
    }

    /// <summary>
    /// Follows the same copy, free, then check order as the two code getters above.
    /// </summary>
    public string GetOrderNumber()
    {
        IntPtr pointer = GetOrderNumberNative();
        string text = Marshal.PtrToStringAnsi(pointer);
        FreeCharPointerNative(pointer);
        if (text == null)
        {
            throw new ContextMarshalException(StringTable.lu(15769));
        }
        return text;
    }

    /// <summary>
    /// Reads a header holding NumberOfDetails and a pointer to a contiguous array of Detail
    /// structs, then copies each name and value pair into a new dictionary. On every path shown,
    /// the native block is freed before returning or throwing.
    /// </summary>
    private Dictionary<string, string> ReadDetails(IntPtr pointer)
    {
        object detailsObject = Marshal.PtrToStructure(pointer, typeof(NativeDetailsBuffer));
        if (detailsObject == null)
        {
            FreeDisplayableDetailsNative(pointer);
            throw new ContextMarshalException(StringTable.lu(15870));
        }
        NativeDetailsBuffer buffer = (NativeDetailsBuffer)detailsObject;
        int number = buffer.NumberOfDetails;
        Dictionary<string, string> details = new Dictionary<string, string>();
        IntPtr hasNext = buffer.Details;
        // The loop runs once per entry in NumberOfDetails; a count of zero yields an empty
        // dictionary after the free.
        for (int index = ConstantTable.GetInt(0); index < number; index += ConstantTable.GetInt(1))
        {
            object detailObj = Marshal.PtrToStructure(hasNext, typeof(NativeNameDetails));
            if (detailObj == null)
            {
                FreeDisplayableDetailsNative(pointer);
                throw new ContextMarshalException(StringTable.lu(15661));
            }
            NativeNameDetails detail = (NativeNameDetails)detailObj;
            // Dictionary.Add throws ArgumentException when two entries share a Name, which ends
            // the read at that entry.
            details.Add(detail.Name, detail.Details);
            // The cursor advances by the marshalled size of one Detail. If that size were 16,
            // three entries would be read at Details, Details+16 and Details+32. ToInt64 keeps the
            // arithmetic correct for 64-bit addresses.
            hasNext = (IntPtr)(hasNext.ToInt64() + Marshal.SizeOf(typeof(NativeNameDetails)));
        }
        FreeDisplayableDetailsNative(pointer);
        return details;
    }

    /// <summary>
    /// Called by the native library through the registered function pointer, possibly on a thread
    /// other than the one that subscribed.
    /// </summary>
    private void OnPrivilegesChanged(bool result)
    {
        // Copying the field to a local means a concurrent unsubscribe cannot null it between the
        // check and the invoke.
        EventHandler<ResultEventArgs> privilegesChanged = _privilegesChanged;
        if (privilegesChanged == null)
        {
            return;
        }
        privilegesChanged(this, new ResultEventArgs(result));
    }
}
