namespace MultiOne.Forms
{
    using System;
    using System.Windows.Forms;
    using CommLayer;
    using CommLayerInterface;
    using DeviceLayerInterface;
    using WeifenLuo.WinFormsUI.Docking;
    using FeaturesHandler;
    using Traceability;
    using Utility;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// This class is the parent class for the Userforms in the MultiOne User Interface.
    /// </summary>
    public class ParentUserForm : DockContent, IParentUserForm
    {
        #region COMMUNCATION RESULT
        /// <summary>
        /// Definition for the Indicating the result of a communication.
        /// </summary>
        public enum ComResult : int
        {
            /// <summary>
            /// Indicates a succesfull communication.
            /// </summary>
            Succes = 0,
            /// <summary>
            /// Indicates a failed communication.
            /// </summary>
            Failed = 1,
            /// <summary>
            /// Indicates a communication with warnings.
            /// </summary>
            Warning = 2,
            OK = Succes,
            Success = Succes,
            Fail = Failed
        }
        #endregion COMMUNCATION RESULT

        protected readonly Preferences _preferences;
        protected ICommunicationManager _commManager;
        protected IDeviceLayer _devLayer;

        /// <summary>
        /// These events are static, so one subscription receives reports from every tab, with the
        /// raising form as sender.
        /// </summary>
        public static event EventHandler<CommunicationStatusEventArgs> CommunicationStatusEvent;
        public static event EventHandler<HighLevelLoggingEventArgs> HighLevelLoggingEvent;
        public static event EventHandler StateChanged;
        internal event EventHandler InitializedEvent;
        private Timer _autoReadTimer = new Timer();
        // Windows message constants
        private const int PARENT_NOTIFY = 0x210;
        private const int LEFT_BUTTON_CLICK = 513;

        private ReadWriteStatus _state;
        private readonly FocusDelegate _focusDelegate;
        private readonly global::Logging.ILogging _logger;
        private bool _autoReadEnabled;

        /// <summary>
        /// Initializes a new instance of the ParentUserForm class.
        /// </summary>
        public ParentUserForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize a new instance of the ParentUserForm class.
        /// </summary>
        /// <param name="deviceLayer">The device layer</param>
        /// <param name="commManager">The communication manager</param>
        /// <param name="preferences">class to get the preferences directly</param>
        /// <param name="focusDelegate">delegate to invoke when ParentuserForm have focus</param>
        /// <param name="logger">The logger</param>
        public ParentUserForm(IDeviceLayer deviceLayer, ICommunicationManager commManager, Preferences preferences, FocusDelegate focusDelegate = null, global::Logging.ILogging logger = null)
        {
            InitializeComponent();
            _commManager = commManager;
            _devLayer = deviceLayer;
            _preferences = preferences;
            // Set through the property so StateChanged rules apply. Since _state already starts as
            // its default, this raises no event unless Idle differs from that default.
            Status = ReadWriteStatus.Idle;
            _autoReadTimer.Tick += AutoReadTimerTick;
            _focusDelegate = focusDelegate;
            _logger = logger;
        }

        /// <summary>
        /// Gets or sets the ReadWriteStatus
        /// </summary>
        public ReadWriteStatus Status
        {
            get
            {
                CheckDisposedStatus();
                return _state;
            }

            set
            {
                CheckDisposedStatus();
                // StateChanged fires only on a real change. It is static and shared by all tabs,
                // so handlers tell tabs apart by the sender.
                if (value == _state) return;
                _state = value;

                if (StateChanged != null)
                {
                    Threading.ExecuteAction(() => StateChanged(this, new EventArgs()), this);
                }
            }
        }

        /// <summary>
        /// Invokes the focus delegate if valid
        /// </summary>
        public void InvokeFocusDelegate()
        {
            // This returns quietly instead of throwing, because it runs from focus and
            // window-message handlers that can arrive during or after disposal.
            if (IsDisposed || Disposing) return;
            _focusDelegate?.Invoke(this);
        }

        /// <summary>
        /// Starting a read action.
        /// </summary>
        public virtual void Read()
        {
            CheckDisposedStatus();
        }

        /// <summary>
        /// Checks whether a read is possible on the current tab.
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CanRead()
        {
            CheckDisposedStatus();
            return false;
        }

        /// <summary>
        /// Starting a auto read action. Used for doing a read upon a communication failure.
        /// </summary>
        public virtual void AutoRead()
        {
            CheckDisposedStatus();
            // The flag stays set after this read and is cleared only by StopAutoReadTimer.
            _autoReadEnabled = true;
            Read();
        }

        /// <summary>
        /// Starting a write action.
        /// </summary>
        public virtual void Write()
        {
            CheckDisposedStatus();
        }

        /// <summary>
        /// Starting a write netorksettings action.
        /// </summary>
        public virtual void WriteNetwork()
        {
            CheckDisposedStatus();
        }

        /// <summary>
        /// Checks whether a write is possible on the current tab.
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CanWrite()
        {
            CheckDisposedStatus();
            return false;
        }

        /// <summary>
        /// Checks whether a write network action is possible on the current tab.
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CanWriteNetwork()
        {
            CheckDisposedStatus();
            return false;
        }

        /// <summary>
        /// Starting a reset action on the current feature.
        /// </summary>
        public virtual void Reset()
        {
            CheckDisposedStatus();
        }

        /// <summary>
        /// Checks wether a reset is possible on the current tab.
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CanReset()
        {
            CheckDisposedStatus();
            return false;
        }

        /// <summary>
        /// Checks whether a save is possible on the current tab
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CanSave()
        {
            CheckDisposedStatus();
            return false;
        }

        /// <summary>
        /// Saves the data in the current tab to database.
        /// </summary>
        public virtual void SaveToFile(bool saveAs)
        {
            CheckDisposedStatus();
        }

        /// <summary>
        /// Checks whether a load is possible on the current tab.
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CanLoad()
        {
            CheckDisposedStatus();
            return false;
        }

        /// <summary>
        /// Loades data from the database of the currrent tab to the usermask
        /// </summary>
        public virtual void LoadFromFile()
        {
            CheckDisposedStatus();
        }

        /// <summary>
        /// Sets the access level
        /// </summary>
        /// <param name="accessLevelId">The access level</param>
        public virtual void SetAccessLevel(int accessLevelId)
        {
            CheckDisposedStatus();
        }

        public void StartAutoReadTimer()
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                _autoReadTimer.Start();
            }, this);
        }

        public void SetAutoReadTick(int time)
        {
            CheckDisposedStatus();
            // Changing the interval leaves the timer stopped, and StartAutoReadTimer must be
            // called again. The Windows Forms timer rejects values below 1 with
            // ArgumentOutOfRangeException.
            _autoReadTimer.Stop();
            _autoReadTimer.Interval = time;
        }

        public void StopAutoReadTimer()
        {
            CheckDisposedStatus();
            // The flag must be cleared before the event is raised, or
            // InvokeCommunicationStatusEvent would restart the timer instead of sending the empty
            // success status.
            _autoReadEnabled = false;
            _autoReadTimer.Stop();
            InvokeCommunicationStatusEvent(string.Empty, ComResult.Succes);
        }

        /// <summary>
        /// Converts the current user type to a programmer type
        /// </summary>
        /// <returns>The corrosponding programmer type</returns>
        internal TraceabilityProgrammerType UserTypeToTraceabilityProgrammerType()
        {
            CheckDisposedStatus();

            // Only the EvdaRia and MultiOne profiles map to a programmer type. Any other profile
            // throws ArgumentOutOfRangeException.
            switch (ApplicationState.ApplicationType)
            {
                case ApplicationProfile.EvdaRia:
                    return TraceabilityProgrammerType.EvdaRiaConnect;
                case ApplicationProfile.MultiOne:
                    return TraceabilityProgrammerType.TCtCLO;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Checks whether an initialized event have been registered, and if so invokes it.
        /// </summary>
        protected void InvokeInitializedEvent()
        {
            InitializedEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Checks wether an event have been registered for a HighLevelLogging event, and if so invokes it.
        /// </summary>
        /// <param name="e">The logging data to pass on.</param>
        protected void InvokeHighLevelLogging(HighLevelLoggingEventArgs e)
        {
            HighLevelLoggingEvent?.Invoke(this, e);
            
        }

        /// <summary>
        /// Checks wether an event have been registered for a CommunicationStatus event, and if so invokes it.
        /// </summary>
        /// <param name="message">Short description of why the event happened.</param>
        /// <param name="result">ENUM describing the result of the communication (succes/fail)</param>
        protected void InvokeCommunicationStatusEvent(string message, ComResult result)
        {
            // While an auto-read is pending, every status report, including success, is held back
            // from listeners and only re-arms the timer. This repeats reads until
            // StopAutoReadTimer clears the flag.
            if (!_autoReadEnabled)
            {
                var args = new CommunicationStatusEventArgs { Message = message, Result = result };
                CommunicationStatusEvent?.Invoke(this, args);
            }
            else
            {
                StartAutoReadTimer();
            }
        }

        protected void LogMessage(string featureName, string message, ComResult result = ComResult.Succes, string sbParameters = null)
        {
            // The action label comes from the current Status. A write becomes "Writing and
            // Verifying" when the WriteAndVerify preference is set.
            var typeofCommunication = Status.ToString();
            if (Status.Equals(ReadWriteStatus.Writing) && _preferences.WriteAndVerify)
            { typeofCommunication = "Writing and Verifying"; }
            if (result.Equals(ComResult.Succes))
            {
                _logger.Info(typeofCommunication + "... " + featureName + "; Status:" + message + "; Params:" + sbParameters);
                return;
            }
            // Needs the logger and preferences passed to the full constructor. With the
            // parameterless constructor both are null.
            if (result.Equals(ComResult.Failed))
            {
                _logger.Error(typeofCommunication + "... " + featureName + "; Status:" + message + "; Params:" + sbParameters, null);
                return;
            }
            // A result outside the three ComResult values logs nothing.
            if (result.Equals(ComResult.Warning))
            {
                _logger.Warning(typeofCommunication + "... " + featureName + "; Status:" + message + "; Params:" + sbParameters);
                return;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // In Document state the base handler is skipped, so the Enter event and the focus
            // delegate do not fire for document tabs.
            if (DockState != DockState.Document)
            {
                base.OnEnter(e);
                InvokeFocusDelegate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // 0x210 is WM_PARENTNOTIFY and 513 is WM_LBUTTONDOWN, so a left click on any child
            // control reports focus even when that child handles the click itself. The message is
            // always passed on to the base handler afterwards.
            if (m.Msg == PARENT_NOTIFY)
            {
                if (m.WParam.ToInt32() == LEFT_BUTTON_CLICK)
                {
                    InvokeFocusDelegate();
                }
            }
            base.WndProc(ref m);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // The base handler is not called, so GotFocus subscribers on this form are not raised.
            // The focus delegate is reported only outside Document state.
            if (DockState != DockState.Document)
            {
                InvokeFocusDelegate();
            }
        }

        protected override void OnDockStateChanged(EventArgs e)
        {
            // When the tab leaves Document state, the focus handler is hooked on every ancestor up
            // to the top-level control. When it returns to Document state, it is unhooked along
            // the current parent chain.
            if (Parent != null)
            {
                if (DockState == DockState.Document)
                {
                    UnsubscribeParentFocusEvent(Parent);
                }
                else
                {
                    SubscribeParentFocusEvent(Parent);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The Tick handler is detached and the timer disposed before base disposal, so a
            // pending tick cannot call Read on a disposed form.
            _autoReadTimer.Tick -= AutoReadTimerTick;
            _autoReadTimer.Dispose();
            base.Dispose(disposing);
        }

        protected void PlayCommunicationDoneSound(bool playSuccessSound, ReadWriteStatus statusReadWrite)
        {
            if (UserWantsToHearSound(statusReadWrite))
            {
                PlaySound(playSuccessSound);
            }
        }

        private void PlaySound(bool playSuccessSound)
        {
            // A new Sound object is created for each call.
            IMakeSound makeSound = new Sound();
            if (playSuccessSound)
            {
                Threading.ExecuteAction(() => makeSound.Success(), this);
            }
            else
            {
                Threading.ExecuteAction(() => makeSound.Failure(), this);
            }
        }

        private bool UserWantsToHearSound(ReadWriteStatus typeofCommunication)
        {
            // Only Reading and Writing statuses can play a sound, and each has its own preference.
            // Every other status stays silent.
            return ((typeofCommunication == ReadWriteStatus.Reading) && _preferences.PlaySoundAfterFeatureRead) ||
                ((typeofCommunication == ReadWriteStatus.Writing) && _preferences.PlaySoundAfterFeatureWrite);
        }

        /// <summary>
        /// Only IsDisposed is checked, so members still work while Disposing is true. After
        /// disposal most members throw ObjectDisposedException.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void SubscribeParentFocusEvent(Control parent)
        {
            parent.GotFocus += ParentOnGotFocus;
            if (parent.Parent != null)
            {
                SubscribeParentFocusEvent(parent.Parent);
            }
        }

        private void UnsubscribeParentFocusEvent(Control parent)
        {
            parent.GotFocus -= ParentOnGotFocus;
            if (parent.Parent != null)
            {
                UnsubscribeParentFocusEvent(parent.Parent);
            }
        }

        private void ParentOnGotFocus(object sender, EventArgs eventArgs)
        {
            InvokeFocusDelegate();
        }

        private void AutoReadTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped before reading so one tick gives exactly one read. It runs
            // again only when the next status report comes while auto-read is still enabled.
            _autoReadTimer.Stop();
            Read();
        }

        /// <summary>
        /// Gets whether the form is still initializing.
        /// </summary>
        internal virtual bool IsInitializing
        {
            get
            {
                CheckDisposedStatus();
                return false;
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParentUserForm));
            SuspendLayout();
            // 
            // ParentUserForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            ClientSize = new System.Drawing.Size(292, 273);
            Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            HideOnClose = true;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "ParentUserForm";
            Text = "ParentForm";
            ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Specifies which test and if it succeeded or failed.
    /// </summary>
    public class CommunicationStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates a succesful or failed communication.
        /// </summary>
        public ParentUserForm.ComResult Result { get; set; }
        /// <summary>
        /// Short description of why the event happened.
        /// </summary>
        public string Message { get; set; }
    }
}
