// Stand-in for the Philips CPP client SDK (Philips.CPP.Client): result codes and the command a callback answers.
namespace Philips.CPP.Client
{
    public enum Error
    {
        ICP_SUCCESS = 0,
        ICP_ERROR_NOT_INITIALIZED,
        ICP_ERROR_NOT_PROVISIONED,
        ICP_ERROR_NOT_SIGNED_ON,
        ICP_ERROR_INVALID_INPUT,
        ICP_ERROR_IO,
        ICP_ERROR_CONNECTION
    }

    public enum Command
    {
        KeyProvisioning,
        SignOn,
        DataDownload,
        DataCollection
    }
}
