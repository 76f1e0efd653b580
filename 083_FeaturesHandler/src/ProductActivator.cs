global using FeatureCode = PrivilegesWrapper.Feature;
global using PrivilegeKind = PrivilegesWrapper.FeatureOperation;
using System.Runtime.InteropServices;

/// <summary>
/// Licence gate of the features: asks the licence library (PrivilegesWin32, the library 115
/// PrivilegesNative and 110 IPrivilegesAdapter ask) whether a feature is shown and which
/// operations are allowed on it.
/// </summary>
internal interface IProductActivator
{
	bool IsFeatureEnabled(FeatureCode feature);

	bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation);
}

/// <summary>
/// The licence library's answer for this installation (PrivilegesNative's ShowAllowedOnFeature and
/// OperationAllowedOnFeature entry points).
/// </summary>
internal class PrivilegeProvider : IProductActivator
{
	[DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OperationAllowedOnFeatureWin32")]
	[return: MarshalAs(UnmanagedType.I1)]
	private static extern bool OperationAllowedOnFeatureNative(FeatureCode feature, PrivilegeKind operation);

	[DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShowAllowedOnFeatureWin32")]
	[return: MarshalAs(UnmanagedType.I1)]
	private static extern bool ShowAllowedOnFeatureNative(FeatureCode feature);

	public bool IsFeatureEnabled(FeatureCode feature)
	{
		return ShowAllowedOnFeatureNative(feature);
	}

	public bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation)
	{
		return OperationAllowedOnFeatureNative(feature, operation);
	}
}
