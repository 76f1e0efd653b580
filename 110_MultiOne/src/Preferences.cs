/*
 * Holds the persisted user settings as an XML-serializable object. Public properties and the
 * Version attribute are written, while members marked XmlIgnore, such as ProxyChanged and the
 * derived SelectedProtocol, are not. Most flags have initializers, so a new instance already has
 * usable values. CommunicationMode stores the protocol choice: SelectedProtocol converts it to the
 * communication layer's type on each read, and changing it raises CommunicationModeChanged.
 */
using System;

namespace MultiOne
{
    [Serializable]
    public class Preferences
    {
        #region constants

        /// <summary>
        /// The version stamped on every new instance through the _version initializer; here it is
        /// 3.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private static int _preferenceVersion = 3;

        #endregion
        
        #region fields
        private CommunicationMode _communicationMode;
        /// <summary>
        /// Reading a file back sets this through the Version setter, so Version reflects the file;
        /// for example, XML saved with Version="2" reads back as 2, not 3.
        /// </summary>
        private int _version = _preferenceVersion;

        #endregion

        internal event EventHandler CommunicationModeChanged;

        #region properties
        /// <summary>
        /// Not persisted. SavePreferences checks it after a successful write to decide whether to
        /// raise ProxyPreferenceChanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ProxyChanged { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Version")]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public ShowConnectionSettings ShowConnectionSettingsWindow { get; set; }

        
        public bool ShowActiLumeConfigWarning { get; set; } = true;

        
        public bool ShowLampSelectionWarning { get; set; } = true;

        
        public bool ShowModeSelectorWindow { get; set; } = true;

        
        public bool ShowFirmwareUpdateCloseInformation { get; set; } = true;

        
        public bool ShowDiagnosticsExportCloseInformation { get; set; } = true;

        public bool WriteAndVerify { get; set; } = true;

        
        public MainForm.ApplicationMode ApplicationMode { get; set; }

        
        public bool UseCustomMbFile { get; set; }

        
        public string LastCustomMbFile { get; set; }

        
        public bool AutomaticScan { get; set; }

        
        public bool PlaySoundAfterFeatureWrite { get; set; }

        
        public bool PlaySoundAfterFeatureRead { get; set; }

        
        public bool PreventSleepMode { get; set; }

        
        public ScanMethod ScanMethod { get; set; }

        
        public ushort? ProxyPort { get; set; }

        
        public string ProxyAddress { get; set; }

        
        public bool ProxyEnabled { get; set; }

        
        public bool SaveDaliConfiguration { get; set; }

        
        public bool StartMaximized { get; set; }

        public string EcoUserName { get; set; }

        public string EcoPassword { get; set; }

        public string EcoToken { get; set; }

        /// <summary>
        /// The setter raises CommunicationModeChanged only when the value actually differs, so
        /// assigning the current mode again notifies nobody.
        /// </summary>
        public CommunicationMode CommunicationMode
        {
            get { return _communicationMode; }
            set
            {
                if (_communicationMode != value)
                {
                    _communicationMode = value;
                    InvokeCommunicationModeChanged();
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CommLayerInterface.CommType SelectedProtocol
        {
            get
            {
                return ConvertToCommType(CommunicationMode);
            }
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Any mode other than NFC maps to DALI, so SelectedProtocol is always one of those two.
        /// </summary>
        internal CommLayerInterface.CommType ConvertToCommType(CommunicationMode mode)
        {
            switch (mode)
            {
                case CommunicationMode.DALI:
                    return CommLayerInterface.CommType.COMM_ID_DALI;
                case CommunicationMode.NFC:
                    return CommLayerInterface.CommType.COMM_ID_NFC;
                default:
                    return CommLayerInterface.CommType.COMM_ID_DALI;
            }
        }

        /// <summary>
        /// Inverse mapping with the same fallback: any comm type other than DALI or NFC becomes
        /// DALI, so a round trip preserves only those two.
        /// </summary>
        internal CommunicationMode ConvertToCommunicationMode(CommLayerInterface.CommType commType)
        {
            switch (commType)
            {
                case CommLayerInterface.CommType.COMM_ID_DALI:
                    return CommunicationMode.DALI;
                case CommLayerInterface.CommType.COMM_ID_NFC:
                    return CommunicationMode.NFC;
                default:
                    return CommunicationMode.DALI;
            }
        }

        private void InvokeCommunicationModeChanged()
        {
            CommunicationModeChanged?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
