/*
 * Edits two numbers, a lamp-failure power level and a minimum dim level, each on a ZentevikSlider
 * wrapped by a ZentevikStatusDecorator that holds its status message. Public properties forward
 * the value, border status, message and range to the sliders or decorators. Writes to value,
 * status and message go through Threading.ExecuteAction. The sliders' ValueChangedEvent handlers,
 * wired in InitializeComponent, raise PowerLimitChanged and MinimumLampDetectionDimLevelChanged
 * again. ConfiguringAllowed turns both sliders on or off through ConfigureAllowedUpdates, which
 * the constructor also calls once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Utility;

namespace LordeMex.Features
{
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    public partial class ZentevikSrBridgeLoadSpecificationControl : UserControl
    {
        #region Class Variables
        /// <summary>
        /// These are created in the constructor around the two sliders and released in Dispose.
        /// They hold the text behind both StatusMessage properties.
        /// </summary>
        private readonly ZentevikStatusDecorator _powerLimitStatusDecorator;
        private readonly ZentevikStatusDecorator _minDimLevelStatusDecorator;

        /// <summary>
        /// ConfigureAllowedUpdates copies this flag onto both sliders' Enabled state.
        /// </summary>
        private bool _configuringAllowed = true;
        #endregion


        #region Contructor
        public ZentevikSrBridgeLoadSpecificationControl()
        {
            // This call has to come first, because the sliders the decorators wrap only exist
            // after InitializeComponent has run.
            InitializeComponent();
            _powerLimitStatusDecorator = new ZentevikStatusDecorator(sldPowerLimit);
            _minDimLevelStatusDecorator = new ZentevikStatusDecorator(sldMinimumLampDetectionDimLevel);

            // Applies the initial true value, so the sliders' Enabled state and the field start in
            // agreement.
            ConfigureAllowedUpdates();
        }
        #endregion


        #region Events
        /// <summary>
        /// Each is raised from the matching slider's ValueChangedEvent, with this control as sender
        /// and a new empty EventArgs. Handlers read the value back through the property.
        /// </summary>
        public event EventHandler MinimumLampDetectionDimLevelChanged;
        public event EventHandler PowerLimitChanged;
        #endregion


        #region Public Properties
        /// <summary>
        /// The designer gives the power slider a range of 1 to 65535, unit W and a starting value
        /// of 1. MinimumPowerLimit or MaximumPowerLimit can change that range.
        /// </summary>
        public int PowerLimit
        {
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    sldPowerLimit.Value = value;
                }, this);
            }
            get
            {
                CheckDisposedStatus();
                return sldPowerLimit.Value;
            }
        }

        /// <summary>
        /// Forwards to the power slider's WidgetStatus, which the designer starts at Valid.
        /// </summary>
        public BorderStatus PowerLimitStatus
        {
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    sldPowerLimit.WidgetStatus = value;
                }, this);
            }
            get
            {
                CheckDisposedStatus();
                return sldPowerLimit.WidgetStatus;
            }
        }

        /// <summary>
        /// This text lives on the power limit decorator, not on the slider itself.
        /// </summary>
        public string PowerLimitStatusMessage
        {
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _powerLimitStatusDecorator.StatusMessage = value;
                }, this);
            }
            get
            {
                CheckDisposedStatus();
                return _powerLimitStatusDecorator.StatusMessage;
            }
        }

        /// <summary>
        /// Forwards the same way as PowerLimit, but to the dim level slider. The designer gives
        /// that slider a minimum of 1 and unit %, and leaves its maximum at the slider's default.
        /// </summary>
        public int MinimumLampDetectionDimLevel
        {
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    sldMinimumLampDetectionDimLevel.Value = value;
                }, this);
            }
            get
            {
                CheckDisposedStatus();
                return sldMinimumLampDetectionDimLevel.Value;
            }
        }
        public BorderStatus MinimumLampDetectionDimLevelStatus
        {
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    sldMinimumLampDetectionDimLevel.WidgetStatus = value;
                }, this);
            }
            get
            {
                CheckDisposedStatus();
                return sldMinimumLampDetectionDimLevel.WidgetStatus;
            }
        }

        public string MinimumLampDetectionDimLevelStatusMessage
        {
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _minDimLevelStatusDecorator.StatusMessage = value;
                }, this);
            }

            get
            {
                CheckDisposedStatus();
                return _minDimLevelStatusDecorator.StatusMessage;
            }
        }

        /// <summary>
        /// The range setters write the slider directly, without Threading.ExecuteAction, unlike the
        /// value, status and message setters.
        /// </summary>
        public int MinimumPowerLimit
        {
            get
            {
                CheckDisposedStatus();
                return sldPowerLimit.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                sldPowerLimit.Minimum = value;
            }
        }

        public int MaximumPowerLimit
        {
            get
            {
                CheckDisposedStatus();
                return sldPowerLimit.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                sldPowerLimit.Maximum = value;
            }
        }

        public int MinimumMinimumLampDetectionDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return sldMinimumLampDetectionDimLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                sldMinimumLampDetectionDimLevel.Minimum = value;
            }
        }

        public int MaximumMinimumLampDetectionDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return sldMinimumLampDetectionDimLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                sldMinimumLampDetectionDimLevel.Maximum = value;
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
                // Only a real change re-applies Enabled, and that update is handed to
                // Threading.ExecuteAction with this control.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ConfigureAllowedUpdates, this);
                }
            }
        }
        #endregion


        #region Protected Methods
        /// <summary>
        /// Disposes both decorators before base.Dispose tears down the child controls, which
        /// include the sliders the decorators wrap.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _minDimLevelStatusDecorator.Dispose();
            _powerLimitStatusDecorator.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Every public getter and setter calls this first. On a disposed control it throws
        /// ObjectDisposedException naming the concrete type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void PowerLimitSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokePowerLimitChanged();
        }
        /// <summary>
        /// Both sliders follow the one flag, while the labels and the note stay enabled.
        /// </summary>
        private void ConfigureAllowedUpdates()
        {
            sldPowerLimit.Enabled = _configuringAllowed;
            sldMinimumLampDetectionDimLevel.Enabled = _configuringAllowed;
        }

        private void MinDimLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeMinimumLampDetectionDimLevelChanged();
        }
        /// <summary>
        /// Subscribers get this composite control as sender, not the slider that changed.
        /// </summary>
        private void InvokePowerLimitChanged()
        {
            PowerLimitChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeMinimumLampDetectionDimLevelChanged()
        {
            MinimumLampDetectionDimLevelChanged?.Invoke(this, new EventArgs());
        }
        #endregion
    }
}
