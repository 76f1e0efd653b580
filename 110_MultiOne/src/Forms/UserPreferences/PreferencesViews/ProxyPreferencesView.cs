/*
 * Hosts a ProxyPreferences edit control and binds it to a ProxyPreferencesViewModel in both
 * directions through events. Edits in the control (enabled flag, address, port and port validity)
 * are copied into the view model. Requests from the view model (validate inputs, show a message,
 * show a waiting form, connection check finished) are forwarded to the control. A connection check
 * starts when the control raises CheckConnection; the view model then requests a waiting form that
 * carries its check routine, and completion comes back through CheckConnectionCompleted.
 */
using System;
using System.Windows.Forms;
using MultiOne.Forms.UserPreferences.PreferencesControls;
using MultiOne.Forms.UserPreferences.PreferencesViewModels;

namespace MultiOne.Forms.UserPreferences.PreferencesViews
{
    internal class ProxyPreferencesView : UserControl
    {
        private readonly ProxyPreferencesViewModel _proxyPreferencesViewModel;
        private ProxyPreferences _proxyPreferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyPreferencesView"/> class.
        /// </summary>
        /// <param name="proxyPreferencesViewModel">The proxy preferences View Model.</param>
        internal ProxyPreferencesView(ProxyPreferencesViewModel proxyPreferencesViewModel)
        {
            InitializeComponent();
            _proxyPreferencesViewModel = proxyPreferencesViewModel;
            _proxyPreferencesViewModel.ProxyInputShouldBeChecked += OnProxyInputCheckRequested;
            _proxyPreferencesViewModel.ShowMessage += ProxyPreferencesViewModelOnShowMessage;
            _proxyPreferencesViewModel.ShowWaitingForm += ProxyPreferencesViewModelOnShowWaitingForm;
            _proxyPreferencesViewModel.CheckConnectionCompleted += ProxyPreferencesViewModelOnCheckConnectionCompleted;
            AddControls();
            _proxyPreferencesViewModel.ProxyControlVisited = true;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The view model is passed in from outside, so its events are unsubscribed here as
            // well. Otherwise it would keep a reference to this view and call its handlers after
            // disposal.
            if (_proxyPreferences != null)
            {
                _proxyPreferences.ProxyEnabledChanged -= OnProxyEnabledChanged;
                _proxyPreferences.ProxyAddressChanged -= OnProxyAddressChanged;
                _proxyPreferences.ProxyPortChanged -= OnProxyPortChanged;
                _proxyPreferences.ProxyPortBecomeValid -= OnProxyPortValueBecomeValid;
                _proxyPreferences.CheckConnection -= ProxyPreferencesOnCheckConnection;
                _proxyPreferences.ProxyPortBecomeInvalid -= OnProxyPortValueBecomeInvalid;
            }

            _proxyPreferencesViewModel.ProxyInputShouldBeChecked -= OnProxyInputCheckRequested;
            _proxyPreferencesViewModel.ShowMessage -= ProxyPreferencesViewModelOnShowMessage;
            _proxyPreferencesViewModel.ShowWaitingForm -= ProxyPreferencesViewModelOnShowWaitingForm;
            _proxyPreferencesViewModel.CheckConnectionCompleted -= ProxyPreferencesViewModelOnCheckConnectionCompleted;
            base.Dispose(disposing);
        }

        private void AddControls()
        {
            // On a new view the field is still null, which the collection does not contain, so the
            // control is created on the first call. A repeated call finds it already added and
            // does nothing.
            if (!Controls.Contains(_proxyPreferences))
            {
                _proxyPreferences = new ProxyPreferences();
                _proxyPreferences.Dock = DockStyle.Fill;
                Controls.Add(_proxyPreferences);
                // ProxyPortBecomeValid is attached before InitializeControl so that any validity
                // result raised by the validation run there reaches the view model. The other
                // handlers are attached afterwards, so change events fired while the loaded values
                // are filled in are not copied back.
                _proxyPreferences.ProxyPortBecomeValid += OnProxyPortValueBecomeValid;

                InitializeControl();

                _proxyPreferences.ProxyEnabledChanged += OnProxyEnabledChanged;
                _proxyPreferences.ProxyAddressChanged += OnProxyAddressChanged;
                _proxyPreferences.ProxyPortChanged += OnProxyPortChanged;
                _proxyPreferences.CheckConnection += ProxyPreferencesOnCheckConnection;
                _proxyPreferences.ProxyPortBecomeInvalid += OnProxyPortValueBecomeInvalid;
            }
        }

        /// <summary>
        /// The request carries the view model's check routine in Action, and the control receives
        /// it together with the header and text.
        /// </summary>
        private void ProxyPreferencesViewModelOnShowWaitingForm(object sender, ProxyEventArgs proxyEventArgs)
        {
            if (_proxyPreferences != null)
            {
                _proxyPreferences.ShowWaitingForm(proxyEventArgs.Action, proxyEventArgs.Header, proxyEventArgs.Text);
            }
        }

        private void ProxyPreferencesViewModelOnShowMessage(object sender, ProxyEventArgs proxyEventArgs)
        {
            if (_proxyPreferences != null)
            {
                // The view model's ShowMessageBox takes (message, header) and stores them as
                // Header and Text, while the control takes the header first.
                _proxyPreferences.ShowMessageBox(proxyEventArgs.Header, proxyEventArgs.Text);
            }
        }

        private void ProxyPreferencesViewModelOnCheckConnectionCompleted(object sender, EventArgs eventArgs)
        {
            if (_proxyPreferences != null)
            {
                _proxyPreferences.CheckConnectionCompleted();
            }
        }

        private void ProxyPreferencesOnCheckConnection(object sender, EventArgs eventArgs)
        {
            _proxyPreferencesViewModel.CheckConnection();
        }

        private void InitializeControl()
        {
            _proxyPreferences.ProxyEnabled = _proxyPreferencesViewModel.ProxyEnabled;
            _proxyPreferences.ProxyAddress = _proxyPreferencesViewModel.ProxyAddress;
            // The view model already holds the port as text, empty when no port was saved.
            _proxyPreferences.ProxyPort = Convert.ToString(_proxyPreferencesViewModel.ProxyPort);

            // Validation runs only when the loaded proxy is enabled. This matches ProxyTabValid,
            // which accepts any input while the proxy is disabled.
            if (_proxyPreferences.ProxyEnabled)
            {
                _proxyPreferences.ValidateProxyAddress();
                _proxyPreferences.ValidateProxyPort();
            }

            _proxyPreferences.HideProxyRestartWarning = _proxyPreferencesViewModel.HideProxyRestartWarning;
        }

        private void OnProxyPortChanged(object sender, EventArgs e)
        {
            // Whether this text is a valid port is tracked separately, through the BecomeValid and
            // BecomeInvalid handlers below.
            _proxyPreferencesViewModel.ProxyPort = _proxyPreferences.ProxyPort;
        }

        private void OnProxyAddressChanged(object sender, EventArgs e)
        {
            _proxyPreferencesViewModel.ProxyAddress = _proxyPreferences.ProxyAddress;
        }

        private void OnProxyEnabledChanged(object sender, EventArgs e)
        {
            _proxyPreferencesViewModel.ProxyEnabled = _proxyPreferences.ProxyEnabled;
        }

        private void OnProxyPortValueBecomeValid(object sender, EventArgs e)
        {
            // ProxyTabValid checks this flag for an enabled proxy, together with a non-empty
            // address.
            _proxyPreferencesViewModel.ProxyPortValueBecomeValid();
        }

        private void OnProxyPortValueBecomeInvalid(object sender, EventArgs e)
        {
            _proxyPreferencesViewModel.ProxyPortValueBecomeInvalid();
        }

        /// <summary>
        /// Raised when ProxyTabValid returns false, so the control re-runs its address and port
        /// validation.
        /// </summary>
        private void OnProxyInputCheckRequested(object sender, EventArgs e)
        {
            if (_proxyPreferences != null)
            {
                _proxyPreferences.ValidateProxyAddress();
                _proxyPreferences.ValidateProxyPort();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProxyPreferencesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProxyPreferencesView";
            this.Size = new System.Drawing.Size(368, 169);
            this.ResumeLayout(false);

        }
    }

}
