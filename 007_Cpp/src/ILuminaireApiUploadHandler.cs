using System;
using Utility.EventArgs;

namespace Cpp
{
    /// <summary>
    /// Uploads luminaire data through the started CPP client.
    /// </summary>
    public interface ILuminaireApiUploadHandler
    {
        event EventHandler<ResultEventArgs> LuminaireUploadDone;

        void UploadData(string payload);
    }
}
