// Stand-in for Philips.CPP.Client.DataCollectionServices and MetadataNameValuePair (CPP client SDK): an
// upload lands in <folder>/Uploads/<stream name>/ (see LocalStore) as a .dat file with the data and a .meta
// file with the metadata set before it (one "name=value" line each).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Philips.CPP.Client
{
    public class MetadataNameValuePair
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class DataCollectionServices
    {
        private readonly ICallbackHandler _callbackHandler;
        private List<MetadataNameValuePair> _metadata = new List<MetadataNameValuePair>();

        public DataCollectionServices(ICallbackHandler callbackHandler)
        {
            _callbackHandler = callbackHandler;
        }

        public List<MetadataNameValuePair> SetMetadataList
        {
            set { _metadata = value ?? new List<MetadataNameValuePair>(); }
        }

        public Error UploadData(string dataId, string streamName, byte[] data, uint dataSize, uint chunkSize, uint offset)
        {
            var client = ICPClient.Current;
            if (client == null || !client.SignedOn)
                return Error.ICP_ERROR_NOT_SIGNED_ON;
            var length = Math.Min(dataSize, chunkSize);
            if (string.IsNullOrEmpty(streamName) || streamName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                data == null || (long)offset + length > data.Length)
                return Error.ICP_ERROR_INVALID_INPUT;
            try
            {
                var folder = Path.Combine(LocalStore.Folder, "Uploads", streamName);
                Directory.CreateDirectory(folder);
                var name = Path.Combine(folder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N"));
                File.WriteAllBytes(name + ".dat", data.Skip((int)offset).Take((int)length).ToArray());
                File.WriteAllLines(name + ".meta", _metadata.Select(m => m.Name + "=" + m.Value));
            }
            catch (IOException)
            {
                return Error.ICP_ERROR_IO;
            }
            ICPClient.Answer(_callbackHandler, Command.DataCollection, Error.ICP_SUCCESS, null);
            return Error.ICP_SUCCESS;
        }
    }
}
