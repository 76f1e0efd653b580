using System.Runtime.InteropServices;

namespace MultiOneWorkflowCore
{
    /// <summary>
    /// Creates the workflow licence in the licence library (PrivilegesWin32), as the main program
    /// does for its workflow profile, and tells whether the licence is activated.
    /// </summary>
    public static class WorkflowLicenseFactory
    {
        [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateWorkflowLicense")]
        private static extern void CreateWorkflowLicense();

        [DllImport("PrivilegesWin32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetIsActivatedWin32")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool GetIsActivated();

        public static bool CreateLicense()
        {
            CreateWorkflowLicense();
            return GetIsActivated();
        }
    }
}
