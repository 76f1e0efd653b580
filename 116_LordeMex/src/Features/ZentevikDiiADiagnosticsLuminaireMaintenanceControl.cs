/*
 * Shows three numeric entry fields in a fixed table of label, text box and unit, and exposes each
 * field's text, border status and status message as properties. Each text box has its own
 * ZentevikStatusDecorator, which holds the message, while the border status lives on the text box
 * itself. When a text box validates, its handler raises the matching changed event so the owner
 * can read the new text. Every public accessor first checks that the control is not disposed, and
 * status, message and enabled-state writes are passed to Threading.ExecuteAction with this
 * control, while text writes go straight to the text box.
 */
namespace LordeMex.Features
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Utility;

    public partial class ZentevikDiiADiagnosticsLuminaireMaintenanceControl: UserControl
    {
        /// <summary>
        /// These three events are raised from the Validating handler of the matching text box, so
        /// they fire when focus leaves the field, not on each keystroke, and also when the text is
        /// unchanged.
        /// </summary>
        public event EventHandler RatedLuminaireChanged;
        public event EventHandler InternalControlGearChanged;
        public event EventHandler RatedMedianLightSourceStartChanged;
        /// <summary>
        /// One decorator per text box; each holds the status message for its field and is disposed
        /// in Dispose.
        /// </summary>
        readonly ZentevikStatusDecorator _decoratorRatedMedianUsefulLifeOfLuminaire;
        readonly ZentevikStatusDecorator _decoratorInternalControlGearReferenceTemperature;
        readonly ZentevikStatusDecorator _decoratorRatedMedianUsefulLightSourceStarts;
        /// <summary>
        /// Starts false, but the designer leaves the table enabled, so until this is first set,
        /// the fields stay editable.
        /// </summary>
        bool _configuringAllowed;

        public ZentevikDiiADiagnosticsLuminaireMaintenanceControl()
        {
            // InitializeComponent must run first, since each decorator is built around a text box
            // it creates; before it the text box fields are null.
            InitializeComponent();
            _decoratorRatedMedianUsefulLifeOfLuminaire = new ZentevikStatusDecorator(RatedMedianzentevikNumericTextbox);
            _decoratorInternalControlGearReferenceTemperature = new ZentevikStatusDecorator(InternalControlzentevikNumericTextbox);
            _decoratorRatedMedianUsefulLightSourceStarts = new ZentevikStatusDecorator(RatedMedianUsefulLightzentevikNumericTextbox);
        }

        /// <summary>
        /// Multiplies the current rated-life text in place, e.g. "1500" with factor 1000 becomes
        /// "1500000". Empty text is left as is; text that Convert.ToInt32 cannot parse throws
        /// FormatException, and a product beyond Int32 range throws OverflowException. The result
        /// is assigned in code, so it may be longer than the box's MaxLength of 6, which only
        /// limits typing.
        /// </summary>
        public void SetRatedMedianUsefulLifeOfLuminaireMultiplyFactor(int multiplyFactor)
        {
            if (RatedMedianzentevikNumericTextbox.Text != string.Empty)
            {
                RatedMedianzentevikNumericTextbox.Text = (Convert.ToInt32(RatedMedianzentevikNumericTextbox.Text) * multiplyFactor).ToString();
            }
        }

        /// <summary>
        /// Same rule for the light-source-starts box: "20000" times 5 gives "100000"; empty text is
        /// skipped, and unparsable or overflowing values throw.
        /// </summary>
        public void SetRatedMedianUsefulLightSourceStartsMultiplyFactor(int multiplyFactor)
        {
            if (RatedMedianUsefulLightzentevikNumericTextbox.Text != string.Empty)
            {
                RatedMedianUsefulLightzentevikNumericTextbox.Text = (Convert.ToInt32(RatedMedianUsefulLightzentevikNumericTextbox.Text) * multiplyFactor).ToString();
            }
        }

        public string RatedMedianUsefulLifeOfLuminaire
        {
            get
            {
                CheckDisposedStatus();

                return RatedMedianzentevikNumericTextbox.Text;
            }

            set
            {
                CheckDisposedStatus();

                // Writes straight to the text box rather than through Threading.ExecuteAction; a
                // null value throws NullReferenceException from ToString.
                RatedMedianzentevikNumericTextbox.Text = value.ToString();
            }
        }

        public BorderStatus RatedMedianUsefulLifeOfLuminaireStatus
        {
            get
            {
                CheckDisposedStatus();

                return RatedMedianzentevikNumericTextbox.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => RatedMedianzentevikNumericTextbox.WidgetStatus = value, this);
            }
        }

        public string RatedMedianUsefulLifeOfLuminaireMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorRatedMedianUsefulLifeOfLuminaire.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();

                // The message is kept on the decorator built around this text box in the
                // constructor, not on the text box.
                Threading.ExecuteAction(() => _decoratorRatedMedianUsefulLifeOfLuminaire.StatusMessage = value, this);
            }
        }

        public string InternalControlGearReferenceTemperature
        {
            get
            {
                CheckDisposedStatus();

                return InternalControlzentevikNumericTextbox.Text;
            }

            set
            {
                CheckDisposedStatus();

                InternalControlzentevikNumericTextbox.Text = value.ToString();
            }
        }

        public BorderStatus InternalControlGearReferenceTemperatureStatus
        {
            get
            {
                CheckDisposedStatus();

                return InternalControlzentevikNumericTextbox.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => InternalControlzentevikNumericTextbox.WidgetStatus = value, this);
            }
        }

        public string InternalControlGearReferenceTemperatureMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorInternalControlGearReferenceTemperature.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => _decoratorInternalControlGearReferenceTemperature.StatusMessage = value, this);
            }
        }

        public string RatedMedianUsefulLightSourceStarts
        {
            get
            {
                CheckDisposedStatus();

                return RatedMedianUsefulLightzentevikNumericTextbox.Text;
            }

            set
            {
                CheckDisposedStatus();

                RatedMedianUsefulLightzentevikNumericTextbox.Text = value.ToString();
            }
        }

        public BorderStatus RatedMedianUsefulLightSourceStartsStatus
        {
            get
            {
                CheckDisposedStatus();

                return RatedMedianUsefulLightzentevikNumericTextbox.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => RatedMedianUsefulLightzentevikNumericTextbox.WidgetStatus = value, this);
            }
        }

        public string RatedMedianUsefulLightSourceStartsMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorRatedMedianUsefulLightSourceStarts.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => _decoratorRatedMedianUsefulLightSourceStarts.StatusMessage = value, this);
            }
        }

        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();

                return _configuringAllowed;
            }

            set
            {
                CheckDisposedStatus();

                // Only a change of the field or the table's state touches the UI, so repeated sets
                // with the same value do no cross-thread work.
                if (_configuringAllowed != value || tlpDiiADiagnosticsLuminaireMaintenance.Enabled != value)
                {
                    _configuringAllowed = value;
                    // Disabling the table also disables every control inside it, so none of the
                    // three text boxes can be edited.
                    Threading.ExecuteAction(() => tlpDiiADiagnosticsLuminaireMaintenance.Enabled = value, this);
                }
            }
        }

        /// <summary>
        /// Releases the three decorators before the base call disposes the child text boxes they
        /// wrap; this runs whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _decoratorRatedMedianUsefulLifeOfLuminaire.Dispose();
            _decoratorInternalControlGearReferenceTemperature.Dispose();
            _decoratorRatedMedianUsefulLightSourceStarts.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Guard at the start of every public accessor: once disposed, any read or write throws
        /// ObjectDisposedException naming the concrete type.
        /// </summary>
        void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Never sets e.Cancel, so focus always leaves the field; the owner is only told to re-read
        /// RatedMedianUsefulLifeOfLuminaire.
        /// </summary>
        void RatedLuminaireValidating(object sender, CancelEventArgs e)
        {
            RatedLuminaireChanged?.Invoke(this, new EventArgs());
        }

        void InternalControlGearValidating(object sender, CancelEventArgs e)
        {
            InternalControlGearChanged?.Invoke(this, new EventArgs());
        }

        void RatedMedianLightSourceStartValidating(object sender, CancelEventArgs e)
        {
            RatedMedianLightSourceStartChanged?.Invoke(this, new EventArgs());
        }
    }
}
