/*
 * Adds an Allow rule for the well-known world SID (Everyone) to an existing directory's access
 * list, granting Modify rights that its children inherit. Null or empty paths, and paths that name
 * a file, return without any change.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Utility
{
    public static class FilePermissions
    {
        public static void GrantEveryoneAccess(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                return;
            }

            // If the full path is a file, don't add the permissions
            if (File.Exists(fullPath))
            {
                return;
            }

            // AddAccessRule changes only the in-memory security object, so the rule takes effect
            // only when SetAccessControl writes it back.
            var dInfo = new DirectoryInfo(fullPath);
            {
                var fSecurity = dInfo.GetAccessControl();

                // ObjectInherit and ContainerInherit pass the rule to files and subfolders.
                // NoPropagateInherit stops it at the direct children, so grandchildren do not
                // inherit it.
                fSecurity.AddAccessRule(new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.WorldSid,
                        null),
                    FileSystemRights.Modify,
                    InheritanceFlags.ObjectInherit |
                    InheritanceFlags.ContainerInherit,
                    PropagationFlags.NoPropagateInherit,
                    AccessControlType.Allow));
                dInfo.SetAccessControl(fSecurity);
            }
        }
    }
}
