// Stand-in for Philips.CPP.Client.ICallbackHandler (CPP client SDK): receives the answer of each request.
namespace Philips.CPP.Client
{
    public interface ICallbackHandler
    {
        void Callback(Command commandId, Error status, int messageId, object responseObj);
    }
}
