/*
 * Saves a Schedule, either encrypted or as XML, through an injected file accessor, and loads one
 * back from a path. Load reads with a reader chosen for the path. If that read throws
 * InvalidOperationException, Load reads the file as a bare list of items and wraps them in a new
 * Schedule. Every loaded schedule is then upgraded, has its memory bank details parsed and has its
 * command names updated, in that order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FileHandler;
using Utility;

namespace Scheduler
{
    public partial class ScheduleFileHandler
    {
        private readonly INonStaticFileAccessor _fileAccessor;

        public ScheduleFileHandler(INonStaticFileAccessor fileAccessor)
        {
            _fileAccessor = fileAccessor;
        }

        public void SaveToFile(string filePath, Schedule scheduleToSave, FileExtension fileExtension)
        {
            // Only Mos goes through encryption; Xml and any other value write plain XML.
            if (fileExtension == FileExtension.Mos)
            {
                SaveEncryptedScheduleToFile(filePath, scheduleToSave);
                return;
            }

            SaveScheduleToXmlFile(filePath, scheduleToSave);
        }

        /// <summary>
        /// The finally block also runs when the fallback read throws; loadedSchedule stays null,
        /// the post-processing is skipped and the exception propagates to the caller.
        /// </summary>
        public Schedule Load(string filePath, bool showMemoryBankDetails, Dictionary<int, string> commandsDictionary)
        {
            Func<string, Type, object> readSchedule = GetFileReadSchedule(filePath);

            Schedule loadedSchedule = null;

            try
            {
                loadedSchedule = (Schedule)readSchedule(filePath, typeof(Schedule));
                loadedSchedule.ShowMemoryBankDetails = showMemoryBankDetails;
                loadedSchedule.CommandsDictionary = commandsDictionary;
            }
            catch (InvalidOperationException)
            {
                // The items are wrapped in a schedule tagged FileVersion 0, and Upgrade in the
                // finally block then runs on it.
                var items = (List<ScheduleItem>)_fileAccessor.Load(filePath, typeof(List<ScheduleItem>));
                loadedSchedule = new Schedule(showMemoryBankDetails, commandsDictionary) { FileVersion = 0 };
                foreach (var item in items)
                {
                    loadedSchedule.ScheduleItems.AddLast(item);
                }
            }
            finally
            {
                if (loadedSchedule != null)
                {
                    loadedSchedule.Upgrade();
                    loadedSchedule.ParseMemoryBankDetails();
                    loadedSchedule.UpdateCommandNames();
                }
            }

            return loadedSchedule;
        }

        /// <summary>
        /// The comparison is case-sensitive: "plan.mos" gives Mos, while "plan.MOS" and "plan.txt"
        /// both give Xml, and a path with no extension throws FileFormatException.
        /// </summary>
        private FileExtension GetExtension(string filePath)
        {
            var fileExtension = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(fileExtension))
            {
                throw new FileFormatException();
            }

            fileExtension = fileExtension.Replace(".", string.Empty);

            if (!fileExtension.Equals(FileExtension.Mos.ToString().ToLower(CultureInfo.InvariantCulture)))
            {
                return FileExtension.Xml;
            }

            return FileExtension.Mos;
        }

        private void SaveScheduleToXmlFile(string filePath, Schedule schedule)
        {
            _fileAccessor.SaveObjectToXml(filePath, schedule, schedule.GetType());
        }

        private void SaveEncryptedScheduleToFile(string filePath, Schedule schedule)
        {
            _fileAccessor.SerializeObjectAndEncrypt(schedule, filePath);
        }

        /// <summary>
        /// Lowercasing Mos.ToString() in GetExtension gives "mos" whichever alias name is returned
        /// for the shared value.
        /// </summary>
        public enum FileExtension
        {
            Xml = 0,

            Mos = 1,

            // Spellings the scheduler form uses for the same extensions.
            xml = Xml,
            mos = Mos,
        }
    }
}
