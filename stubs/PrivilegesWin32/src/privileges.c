/*
 * Stand-in for the licence library PrivilegesWin32.dll (native exports P/Invoked by
 * 083 PrivilegeProvider and 115 PrivilegesNative). It always refuses: no feature is shown,
 * no operation on a feature is allowed. Only the entry points called so far are here.
 */
#include <stdbool.h>

bool OperationAllowedOnFeatureWin32(int feature, int operation)
{
    (void)feature;
    (void)operation;
    return false;
}

bool ShowAllowedOnFeatureWin32(int feature)
{
    (void)feature;
    return false;
}
