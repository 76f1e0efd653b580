// Stand-in for Philips.CPP.Client.DataDownload and DataDownloadResponse (CPP client SDK). A query
// "<data set>?startIndex=<n>&numberOfItems=<m>" reads the items of <folder>/<data set>/*.json (see LocalStore)
// and answers one page { "TotalItems": all items, "LastItemIndex": index after the page, "<data set>": [items] }
// as UTF-8, in chunks of chunkSize bytes, one callback per chunk; the last one carries the complete flag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Philips.CPP.Client
{
    public class DataDownload
    {
        private readonly ICallbackHandler _callbackHandler;

        public DataDownload(ICallbackHandler callbackHandler)
        {
            _callbackHandler = callbackHandler;
        }

        public Error DownloadData(string query, uint chunkSize)
        {
            var client = ICPClient.Current;
            if (client == null || !client.SignedOn)
                return Error.ICP_ERROR_NOT_SIGNED_ON;
            if (string.IsNullOrEmpty(query) || chunkSize == 0)
                return Error.ICP_ERROR_INVALID_INPUT;

            var parts = query.Split(new[] { '?' }, 2);
            var dataSet = parts[0].Trim();
            var arguments = (parts.Length > 1 ? parts[1] : string.Empty).Split('&')
                .Select(a => a.Split(new[] { '=' }, 2)).Where(a => a.Length == 2)
                .ToDictionary(a => a[0].Trim(), a => a[1].Trim(), StringComparer.OrdinalIgnoreCase);
            int startIndex, numberOfItems;
            if (dataSet.Length == 0 || dataSet.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                !TryGet(arguments, "startIndex", out startIndex) || !TryGet(arguments, "numberOfItems", out numberOfItems))
                return Error.ICP_ERROR_INVALID_INPUT;

            byte[] page;
            try
            {
                var folder = Path.Combine(LocalStore.Folder, dataSet);
                var files = Directory.Exists(folder)
                    ? Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal).ToList()
                    : new List<string>();
                var items = files.Skip(startIndex).Take(numberOfItems).Select(f => File.ReadAllText(f).Trim()).ToList();
                var text = string.Format(CultureInfo.InvariantCulture, "{{\"TotalItems\":{0},\"LastItemIndex\":{1},\"{2}\":[{3}]}}",
                    files.Count, startIndex + items.Count, dataSet, string.Join(",", items));
                page = Encoding.UTF8.GetBytes(text);
            }
            catch (IOException)
            {
                return Error.ICP_ERROR_IO;
            }

            for (int offset = 0; offset < page.Length; offset += (int)chunkSize)
            {
                var chunk = page.Skip(offset).Take((int)chunkSize).ToArray();
                var last = offset + chunk.Length >= page.Length;
                ICPClient.Answer(_callbackHandler, Command.DataDownload, Error.ICP_SUCCESS, new DataDownloadResponse(chunk, last));
            }
            return Error.ICP_SUCCESS;
        }

        private static bool TryGet(Dictionary<string, string> arguments, string name, out int value)
        {
            value = 0;
            string text;
            return arguments.TryGetValue(name, out text) &&
                   int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value >= 0;
        }
    }

    public class DataDownloadResponse
    {
        public DataDownloadResponse(byte[] data, bool isDownloadComplete)
        {
            GetData = data;
            GetIsDownloadCompleteFlag = isDownloadComplete;
        }

        public byte[] GetData { get; private set; }

        public bool GetIsDownloadCompleteFlag { get; private set; }
    }
}
