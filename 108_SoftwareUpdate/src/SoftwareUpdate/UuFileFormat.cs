/*
 * Holds a file's content as an ordered list of tag entries, each with a tag kind, a size and raw
 * bytes.
 */
using SoftwareUpdateInterface;
using System.Collections.Generic;

namespace SoftwareUpdate
{
    public class UuFileFormat
    {
        public UuFileFormat()
        {
            this.Tags = new List<UuTags>();
        }

        public List<UuTags> Tags { get; set; }
    }

    public class UuTags
    {
        /// <summary>
        /// Defaults give an empty Key entry with size 0 and a non-null, zero-length value.
        /// </summary>
        public UuTags()
        {
            Tag = UuFileTags.Key;
            Size = 0;
            Value = new byte[0];
        }

        public UuFileTags Tag { get; set; }
        public int Size { get; set; }
        public byte[] Value { get; set; }
    }
}
