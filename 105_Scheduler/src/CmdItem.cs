/*
 * Holds one schedule command: its numeric id and data bytes are saved as XML attributes, while
 * name and group stay in memory only. The bytes reach XML through the Data string, which converts
 * between the byte array and space-separated decimal text in both directions.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Scheduler
{
    public class CmdItem : ScheduleItem
    {
        private string _cmdName = string.Empty;
        [XmlIgnore]
        public string CmdName { get { return _cmdName; } set { _cmdName = value; InvokePropertyChanged(this, new EventArgs()); } }

        private int _cmdId;
        [XmlAttribute(AttributeName = "CMD")]
        public int CmdId { get { return _cmdId; } set { _cmdId = value; InvokePropertyChanged(this, new EventArgs()); } }

        [XmlIgnore]
        public string CmdGroup { get; set; } = string.Empty;

        private byte[] _data = new byte[1];
        [XmlIgnore]
        public byte[] DataArray { get { return _data; } set { _data = value; InvokePropertyChanged(this, new EventArgs()); } }

        [XmlAttribute(AttributeName = "Data")]
        public string Data
        {
            get
            {
                StringBuilder datasb = new StringBuilder(string.Empty);
                // Writes each byte in decimal, separated by single spaces, so {1, 20, 255} becomes
                // "1 20 255".
                for (int q = 0; q < _data.Length; q += 1)
                {
                    if (q != 0)
                        datasb.Append(" ");
                    datasb.Append(_data[q]);
                }
                return datasb.ToString();
            }
            set
            {
                // Any token that is not a whole number from 0 to 255, including the single empty
                // token an empty string yields, keeps the old DataArray.
                string[] datastrings = value.Split(' ');
                byte[] datatemp = new byte[datastrings.Length];
                bool valid = true;
                for (int q = 0; q < datastrings.Length; q += 1)
                {
                    if (byte.TryParse(datastrings[q], out byte datatemp8))
                        datatemp[q] = datatemp8;
                    else
                        valid = false;
                }
                if (valid)
                    DataArray = datatemp;
                // The change event fires even when the input was rejected.
                InvokePropertyChanged(this, new EventArgs());
            }
        }

        public override string ToString()
        {
            return string.Format("{0} [{1}]", CmdName, Data);
        }
    }
}
