// Part of the Philips CPP client SDK stand-in (Philips.CPP.Client): the local folder that takes the place of
// the platform's data (environment variable EVDARIA_CPP_DIR, default <LocalApplicationData>/EVDARIA/Cpp).
// Downloads read <folder>/<data set>/*.json (one item each, in file name order); uploads land in
// <folder>/Uploads/<stream name>/.
using System;
using System.IO;

namespace Philips.CPP.Client
{
    public static class LocalStore
    {
        public const string FolderVariable = "EVDARIA_CPP_DIR";

        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable(FolderVariable);
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EVDARIA", "Cpp");
                return folder;
            }
        }
    }
}
