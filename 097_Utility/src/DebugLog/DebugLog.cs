/*
 * Writes debug lines to a log file in the application data folder, but only when a settings file
 * is present there at first use; otherwise every call does nothing. The single instance reads that
 * XML once into a set of filters. Plain messages are always queued and written. Communication
 * messages are read through dynamic members and reduced to a string record. They are written only
 * when at least one filter matches. Enqueue and OutputLog share one lock, and every write drains
 * the queue with AppendAllText.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Utility.DebugLog
{
    /// <summary>
    /// 設定ファイルがある場合のみ、アプリケーションのデータ フォルダをルートとしたパスにログを出力する。
    /// </summary>
    public sealed class DebugLog
    {
        #region シングルトン
        private static object _sync = new object();
        /// <summary>
        /// Built by the static initializer, so the getter's lock is only entered if this field is
        /// null.
        /// </summary>
        private static DebugLog _instance = new DebugLog();

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        public static DebugLog Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_sync)
                    {
                        if (_instance == null)
                        {
                            _instance = new DebugLog();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// Set once in the constructor. When false, the queue and settings stay null, and every
        /// public path stops before touching them.
        /// </summary>
        private readonly bool _isEnble;
        private readonly string _logPath;
        private Queue<string> _logQueue;
        private Settings _settings;

        /// <summary>
        /// The settings file is checked only here, so creating or deleting it later has no effect
        /// until the process restarts.
        /// </summary>
        private DebugLog()
        {
            _logPath = string.Empty;

            // 設定ファイルがある場合のみログを有効にする
            var settingsPath = AssemblyInfo.GetApplicationDataPath() + @"\Current.settings.xml";
            if (File.Exists(settingsPath))
            {
                _isEnble = true;
                _logPath = AssemblyInfo.GetApplicationDataPath() + @"\current.log";
                _settings = this.BindSettings(settingsPath);
                _logQueue = new Queue<string>();
            }
        }

        /// <summary>
        /// デバッグログを出力する
        /// </summary>
        /// <param name="message">出力するメッセージ</param>
        public void AddLog(string message)
        {
            // Enqueue returns whether logging is on, so the file write is skipped when it is off.
            if (this.Enqueue(message))
            {
                this.OutputLog();
            }
        }

        public void AddCommunicationMessageLog(dynamic message)
        {
            // Stops before CreateMessage, so a disabled logger never reads members of the dynamic
            // argument.
            if (!_isEnble)
            {
                return;
            }

            // OpCodes通信ログの場合
            Message msg = this.CreateMessage(message);
            // The message is logged only if some filter matches. A settings file with no Setting
            // elements therefore logs no communication messages, though AddLog still writes.
            if (this._settings.IsValid(msg))
            {
                if (this.Enqueue(this.GetCommuninicationMessage(message)))
                {
                    this.OutputLog();
                }
            }
        }

        /// <summary>
        /// Returns the enabled flag, so callers can use one call to both queue the line and decide
        /// whether to write.
        /// </summary>
        private bool Enqueue(string msg)
        {
            if (_isEnble)
            {
                lock (_sync)
                {
                    _logQueue.Enqueue(msg);
                }
            }

            return _isEnble;
        }

        /// <summary>
        /// ログ ファイルを出力する。
        /// </summary>
        private void OutputLog()
        {
            // The lock uses the same object as the singleton creation. Draining the whole queue
            // under the lock writes lines one at a time. Enqueue takes the same lock, so the
            // Queue is never touched without it.
            lock (_sync)
            {
                while (true)
                {
                    if (_logQueue.Count <= 0)
                    {
                        break;
                    }

                    var msg = _logQueue.Dequeue();
                    // Each entry is appended as is; communication lines carry their own newline,
                    // and AddLog text gets none added.
                    System.IO.File.AppendAllText(_logPath, msg);
                }
            }
        }

        /// <summary>
        /// Formats quoted "Key": "value" pairs separated by commas, ending with Environment.NewLine
        /// so each message takes one line of the file.
        /// </summary>
        private string GetCommuninicationMessage(dynamic message)
        {
            var builder = new StringBuilder();

            builder.Append(string.Format(@"""Time"": ""{0}""", message.TimeStamp.ToString("yyyy/MM/dd HH:mm:ss.fff")));
            builder.Append(string.Format(@", ""TransactionId"": ""{0}""", message.TransactionId));
            builder.Append(string.Format(@", ""Result"": ""{0}""", message.Result));
            builder.Append(string.Format(@", ""Type"": ""{0}""", message.Type));
            builder.Append(string.Format(@", ""DataClass"": ""{0}""", message.DC));
            builder.Append(string.Format(@", ""Addr"": ""{0}""", message.Addr));
            builder.Append(string.Format(@", ""DataType"": ""{0}""", message.DataType));
            builder.Append(string.Format(@", ""Node"": ""{0}""", message.Node));
            builder.Append(string.Format(@", ""NrOfBytes"": ""{0}""", message.NrOfBytes));
            // Bytes become uppercase two-digit hex with no separator; for example, bytes 10 and
            // 255 give "0AFF". A null array gives empty quotes, because Format writes null as
            // empty.
            builder.Append(string.Format(@", ""RawData"": ""{0}""", message.RawData == null ? null : string.Join("", ((IEnumerable<byte>)message.RawData).Select(x => x.ToString("X2")))));
            // Numbers are joined with single spaces; for example, 1, 2 and 3 give "1 2 3".
            builder.Append(string.Format(@", ""RawDataNumber"": ""{0}""", message.RawDataNumber == null ? null : string.Join(" ", message.RawDataNumber)));
            builder.Append(Environment.NewLine);

            return builder.ToString();
        }

        private Settings BindSettings(string settings)
        {
            var doc = new XmlDocument();
            doc.Load(settings);

            // The double slash selects every Setting element at any depth, and each becomes one
            // filter.
            var setNodes = doc.SelectNodes("//Setting");

            var filters = new List<Message>();

            foreach (XmlNode node in setNodes)
            {
                // A missing child element leaves that field null, which IsMatch treats as matching
                // any value.
                var setting = new Message()
                {
                    TimeStamp = node.SelectSingleNode("TimeStamp")?.InnerText,
                    TransactionId = node.SelectSingleNode("TransactionId")?.InnerText,
                    Result = node.SelectSingleNode("Result")?.InnerText,
                    Type = node.SelectSingleNode("Type")?.InnerText,
                    DC = node.SelectSingleNode("DC")?.InnerText,
                    Addr = node.SelectSingleNode("Addr")?.InnerText,
                    DataType = node.SelectSingleNode("DataType")?.InnerText,
                    Node = node.SelectSingleNode("Node")?.InnerText,
                    NrOfBytes = node.SelectSingleNode("NrOfBytes")?.InnerText
                };

                filters.Add(setting);
            }

            return new Settings() { Filters = filters.ToArray() };
        }

        /// <summary>
        /// Each field is turned into the same string form the filters hold. TimeStamp uses
        /// millisecond format, so a TimeStamp filter must match to the millisecond.
        /// </summary>
        private Message CreateMessage(dynamic msg)
        {
            var message = new Message();
            // デフォルトでは、System.Object型として認識され、dynamic型指定で回避できる。
            // ※動的型の使用目的は、"異なるバージョンのAPIとの操作が容易にできる"、"動的言語ランタイムと相互運用が容易に行える"、"Officeのオートメーション系のレイヤーのコードが簡潔に書ける"
            message.TimeStamp = msg.TimeStamp.ToString("yyyy/MM/dd HH:mm:ss.fff");
            message.TransactionId = msg.TransactionId.ToString();
            message.Result = msg.Result.ToString();
            message.Type = msg.Type.ToString();
            message.DC = msg.DC.ToString();
            message.Addr = msg.Addr.ToString();
            // Only DataType is null-conditional, so a null DataType becomes a null field. That
            // null matches only a filter whose DataType is empty or absent.
            message.DataType = msg.DataType?.ToString();
            message.Node = msg.Node.ToString();
            message.NrOfBytes = msg.NrOfBytes.ToString();

            return message;
        }

        internal class Settings
        {
            public Message[] Filters { get; set; }

            /// <summary>
            /// Filters are ORed: true as soon as one filter matches, false for an empty array.
            /// </summary>
            public bool IsValid(Message m)
            {
                return Filters.FirstOrDefault(x => x.IsMatch(m)) != null;
            }
        }

        internal class Message
        {
            public string TimeStamp { get; set; }

            public string TransactionId { get; set; }

            public string Result { get; set; }

            public string Type { get; set; }

            public string DC { get; set; }

            public string Addr { get; set; }

            public string DataType { get; set; }

            public string Node { get; set; }

            public string NrOfBytes { get; set; }

            /// <summary>
            /// Every field is ANDed. For example, a filter with only DC "D" and Node "1" matches
            /// any message with those two values, and fails on Node "2".
            /// </summary>
            public bool IsMatch(Message m)
            {
                var ret = true;

                ret &= this.IsMatch(m.DC, this.DC);
                ret &= this.IsMatch(m.Node, this.Node);
                ret &= this.IsMatch(m.TimeStamp, this.TimeStamp);
                ret &= this.IsMatch(m.TransactionId, this.TransactionId);
                ret &= this.IsMatch(m.Addr, this.Addr);
                ret &= this.IsMatch(m.DataType, this.DataType);
                ret &= this.IsMatch(m.Result, this.Result);
                ret &= this.IsMatch(m.NrOfBytes, this.NrOfBytes);

                return ret;
            }
            private bool IsMatch(string val1, string val2)
            {
                // An empty or missing filter value is a wildcard. Otherwise the values are
                // compared with ordinal, case-sensitive string equality.
                if (string.IsNullOrEmpty(val2))
                {
                    return true;
                }
                else
                {
                    return val1 == val2;
                }
            }
        }
    }
}
