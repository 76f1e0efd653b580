using System;

namespace Scheduler
{
    public partial class ScheduleFileHandler
    {
        /// <summary>
        /// A .mos file is read back decrypted, any other file as plain XML.
        /// </summary>
        private Func<string, Type, object> GetFileReadSchedule(string filePath)
        {
            if (GetExtension(filePath) == FileExtension.Mos)
            {
                return _fileAccessor.DeserializeEncryptedXmlFile;
            }

            return _fileAccessor.DeserializeXmlFile;
        }
    }
}
