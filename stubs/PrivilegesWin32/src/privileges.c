/*
 * Stand-in for the licence library PrivilegesWin32.dll (native exports P/Invoked by
 * 083 PrivilegeProvider and 115 PrivilegesNative). It always refuses: not activated, not
 * genuine, no feature or plug-in shown or allowed, no licence details, and the debug and
 * license-creation entry points grant nothing. Only the entry points called are here.
 */
#include <stdbool.h>
#include <stdlib.h>
#include <string.h>

/* LicenseGenuineResult.ProductNeedsToBeActivated (110 PrivilegesWrapper/LicenseGenuineResult.cs). */
#define PRODUCT_NEEDS_TO_BE_ACTIVATED 4
/* ProxyResult.Ok (110 PrivilegesWrapper/ProxyResult.cs). */
#define PROXY_OK 0

typedef void (*privileges_changed_handler)(int result);

/* DisplayableDetails / Detail (110 PrivilegesWrapper). */
struct detail { char *name; char *details; };
struct displayable_details { struct detail *details; int number_of_details; };

static int deactivated_by_user;
static privileges_changed_handler changed_handler;
static char *proxy_address;
static int features_to_skip;
static int plugins_to_skip;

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

bool OperationAllowedOnPluginWin32(int plugin, int operation)
{
    (void)plugin;
    (void)operation;
    return false;
}

bool ShowAllowedOnPluginWin32(int plugin)
{
    (void)plugin;
    return false;
}

bool GetIsActivatedWin32(void)
{
    return false;
}

int GetIsLicenseGenuineWin32(int forceCheck)
{
    (void)forceCheck;
    return PRODUCT_NEEDS_TO_BE_ACTIVATED;
}

bool GetIsDeactivatedByUserWin32(void)
{
    return deactivated_by_user != 0;
}

void SetIsDeactivatedByUserWin32(int value)
{
    deactivated_by_user = value;
}

/* Nothing is activated, so there is nothing to deactivate. */
int DeActivateWin32(void)
{
    return 0;
}

/* Nothing changes on a forced update: the licence stays refused, and no event is raised. */
void ForceUpdateWin32(void)
{
}

int UpdateProxySettings32(const char *address)
{
    free(proxy_address);
    proxy_address = address ? strdup(address) : NULL;
    return PROXY_OK;
}

void SetDisplayableLicenseDetailsFeaturesToSkipWin32(const int *features, int count)
{
    (void)features;
    features_to_skip = count;
}

void SetDisplayableLicenseDetailsPluginsToSkipWin32(const int *plugins, int count)
{
    (void)plugins;
    plugins_to_skip = count;
}

void HookToPrivilegesChangedEventWin32(privileges_changed_handler handler)
{
    changed_handler = handler;
}

void UnHookToPrivilegesChangedEventWin32(privileges_changed_handler handler)
{
    if (changed_handler == handler)
        changed_handler = NULL;
}

/* No feature is visible in any profile: an empty list. */
int *GetProfileVisibilityWin32(int *arrayLength)
{
    *arrayLength = 0;
    return NULL;
}

/* No licence, so no details: an empty block (freed by FreeDisplayableDetailsWin32). */
static struct displayable_details *no_details(void)
{
    struct displayable_details *block = calloc(1, sizeof *block);
    return block;
}

struct displayable_details *GetDisplayablePrivilegesWin32(void) { return no_details(); }
struct displayable_details *GetDisplayablePluginPrivilegesWin32(void) { return no_details(); }
struct displayable_details *GetDisplayableLicenseDetailsWin32(void) { return no_details(); }

/* No codes and no order number without a licence: empty strings (freed by FreeCharPointerWin32). */
char *GetDisplayableBackdoorCodeWin32(void) { return strdup(""); }
char *GetDisplayablePluginBackdoorCodeWin32(void) { return strdup(""); }
char *GetOrderNumberWin32(void) { return strdup(""); }

void FreeDisplayableDetailsWin32(struct displayable_details *block)
{
    if (block == NULL)
        return;
    for (int i = 0; i < block->number_of_details; i++)
    {
        free(block->details[i].name);
        free(block->details[i].details);
    }
    free(block->details);
    free(block);
}

void FreeCharPointerWin32(char *text) { free(text); }
void FreeIntArrayPointerWin32(int *array) { free(array); }

/* Creating a licence object grants nothing here; the library keeps refusing. */
void CreateCliLicense(const char *guid) { (void)guid; }
void CreateWorkflowLicense(void) { }
void CreateEngineeringLicense(const char *guid) { (void)guid; }
void CreateDevelopmentLicense(const char *guid) { (void)guid; }
void DisposeLicense(void) { }

/* Debug grants are refused too: nothing passes the licence. */
void DebugAddOperationOnFeatureWin32(int operation, int feature) { (void)operation; (void)feature; }
void DebugAddOperationOnPluginWin32(int operation, int plugin) { (void)operation; (void)plugin; }
void DebugActivateWin32(void) { }
