/*
 * Shows coded-light PWM settings as two tables built from a view model. One table holds the offset
 * rows for the selected percentage and the other holds the duty-cycle and calibration values.
 * PutValuesInView reads the selected percentage from the control, marshalling that read onto the
 * UI thread when needed, and rebuilds both tables. It also rolls many parameters up into one
 * status and one message per table. After that, only the control's offset selection event is
 * handled, and it rebuilds just the offset table. The view model is only read, never written.
 */
using PrivilegesWrapper;
using System;
using System.Data;
using System.Windows.Forms;
using FeatureCodedLightPwm;
using FeatureGenerics.ViewModel;
using LordeMex.Features;

namespace MultiOne.Features.View
{
    internal class CodedLightPwmView : ViewBase
    {
        private readonly CodedLightPwmViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikCodedLightPwmControl _control;
        
        /// <summary>
        /// The fields are assigned before AddControls so that PutValuesInView and
        /// InitializePrivileges can use them.
        /// </summary>
        internal CodedLightPwmView(CodedLightPwmViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Removes the one handler that AddControls attached, if the control was created.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.OffsetPercentChanged -= SelectedOffsetChanged;
            }

            return true;
        }


        /// <summary>
        /// Returns early if the control does not exist yet.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // The selected percentage is a control property. When called off the UI thread it is
            // read through Invoke, using the standard Windows Forms thread check.
            int offsetPercent = InvokeRequired ?
                (int)Invoke(new Func<int>(() => { return _control.SelectedOffsetPercent; }))
                : _control.SelectedOffsetPercent;
            SetOffsetTable(offsetPercent);
            _control.OffsetTableStatus = ViewUtility.ParameterStatusToBorderStatus(GetOffsetsStatus());
            _control.OffsetTableStatusMessage = GetOffsetStatusMessage();
            SetConfigTable();
            _control.ConfigTableStatus = ViewUtility.ParameterStatusToBorderStatus(GetConfigStatus());
            _control.ConfigTableStatusMessage = GetConfigStatusMessage();
        }

        /// <summary>
        /// Skips creation if the control is already in Controls. The handler is attached after the
        /// first fill, so the fill does not trigger SelectedOffsetChanged through this
        /// subscription.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikCodedLightPwmControl()
                {
                    Dock = DockStyle.Fill
                };

                Controls.Add(_control);

                PutValuesInView();
                InitializePrivileges();
                _control.OffsetPercentChanged += SelectedOffsetChanged;
            }
        }

        /// <summary>
        /// Combines the ten offset sets into one status. The result is Valid only when all ten are
        /// valid. If even one is not, for example Offset30Percent, the result is Uninitialized
        /// rather than an invalid state.
        /// </summary>
        private ParameterStatus GetOffsetsStatus()
        {
            ParameterStatus status = ParameterStatus.Uninitialized;

            if (_viewModel.Offset10Percent.IsValid 
                && _viewModel.Offset20Percent.IsValid
                && _viewModel.Offset30Percent.IsValid
                && _viewModel.Offset40Percent.IsValid
                && _viewModel.Offset50Percent.IsValid
                && _viewModel.Offset60Percent.IsValid
                && _viewModel.Offset70Percent.IsValid
                && _viewModel.Offset80Percent.IsValid
                && _viewModel.Offset90Percent.IsValid
                && _viewModel.Offset100Percent.IsValid)
            {
                status = ParameterStatus.Valid;
            }

            return status;
        }

        /// <summary>
        /// Joins the ten status messages in order from 10 to 100 percent with no separator. Empty
        /// messages add nothing, so one failing set produces just its own text.
        /// </summary>
        private string GetOffsetStatusMessage()
        {
            string offsetStatusMessage =
                _viewModel.Offset10Percent.StatusMessage
                + _viewModel.Offset20Percent.StatusMessage
                + _viewModel.Offset30Percent.StatusMessage
                + _viewModel.Offset40Percent.StatusMessage
                + _viewModel.Offset50Percent.StatusMessage
                + _viewModel.Offset60Percent.StatusMessage
                + _viewModel.Offset70Percent.StatusMessage
                + _viewModel.Offset80Percent.StatusMessage
                + _viewModel.Offset90Percent.StatusMessage
                + _viewModel.Offset100Percent.StatusMessage;
            return offsetStatusMessage;
        }

        /// <summary>
        /// Works like GetOffsetsStatus, but over the ten duty cycles plus reference voltage and
        /// calibrated LED current. All twelve must be valid to get Valid; anything else gives
        /// Uninitialized.
        /// </summary>
        private ParameterStatus GetConfigStatus()
        {
            ParameterStatus status = ParameterStatus.Uninitialized;

            if (_viewModel.DutyCycle10Percent.IsValid 
                && _viewModel.DutyCycle20Percent.IsValid
                && _viewModel.DutyCycle30Percent.IsValid
                && _viewModel.DutyCycle40Percent.IsValid
                && _viewModel.DutyCycle50Percent.IsValid
                && _viewModel.DutyCycle60Percent.IsValid
                && _viewModel.DutyCycle70Percent.IsValid
                && _viewModel.DutyCycle80Percent.IsValid
                && _viewModel.DutyCycle90Percent.IsValid
                && _viewModel.DutyCycle100Percent.IsValid
                && _viewModel.ReferenceVoltage.IsValid
                && _viewModel.CalibratedLedCurrent.IsValid)
            {
                status = ParameterStatus.Valid;
            }

            return status;
        }

        /// <summary>
        /// Joins the twelve messages in the same order as the rows in SetConfigTable.
        /// </summary>
        private string GetConfigStatusMessage()
        {
            string configStatusMessage =
                _viewModel.DutyCycle10Percent.StatusMessage
                + _viewModel.DutyCycle20Percent.StatusMessage
                + _viewModel.DutyCycle30Percent.StatusMessage
                + _viewModel.DutyCycle40Percent.StatusMessage
                + _viewModel.DutyCycle50Percent.StatusMessage
                + _viewModel.DutyCycle60Percent.StatusMessage
                + _viewModel.DutyCycle70Percent.StatusMessage
                + _viewModel.DutyCycle80Percent.StatusMessage
                + _viewModel.DutyCycle90Percent.StatusMessage
                + _viewModel.DutyCycle100Percent.StatusMessage
                + _viewModel.ReferenceVoltage.StatusMessage
                + _viewModel.CalibratedLedCurrent.StatusMessage;
            return configStatusMessage;
        }

        /// <summary>
        /// Adds one row per Offset, with five values in the same order as the columns created in
        /// SetOffsetTable. Each value has to fit the short column type. An empty list adds no rows.
        /// </summary>
        private void FillDataTableValue(DataTable offsetTable, ParameterList<Offset> parameters)
        {
            foreach (Offset offset in parameters)
            {
                offsetTable.Rows.Add(
                    new object[] 
                    {
                        offset.MinusOne.Value,
                        offset.MinusH.Value,
                        offset.Zero.Value,
                        offset.PlusH.Value,
                        offset.PlusOne.Value
                    });
            }
        }

        /// <summary>
        /// Only the configuration privilege applies here, because this view has no enable switch.
        /// </summary>
        private void InitializePrivileges()
        {
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedLightPwm, FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Builds a new table on every call, so rows from the previously selected percentage never
        /// carry over.
        /// </summary>
        private void SetOffsetTable(int offsetPercent)
        {
            DataTable offsetTable = new DataTable("Offset");
            offsetTable.Columns.Add(CodedLightPwmViewStrings.OffsetToMinusOne, typeof(short));
            offsetTable.Columns.Add(CodedLightPwmViewStrings.OffsetToMinusH, typeof(short));
            offsetTable.Columns.Add(CodedLightPwmViewStrings.OffsetToZero, typeof(short));
            offsetTable.Columns.Add(CodedLightPwmViewStrings.OffsetToPlusH, typeof(short));
            offsetTable.Columns.Add(CodedLightPwmViewStrings.OffsetToPlusOne, typeof(short));

            // Only the ten values 10, 20 and so on up to 100 match a case. Any other value, such
            // as 0 or 35, leaves the table with its five columns but no rows, and that empty table
            // is still passed to the control.
            switch (offsetPercent)
            {
                case 10:
                    FillDataTableValue(offsetTable, _viewModel.Offset10Percent.Parameters);
                    break;
                case 20:
                    FillDataTableValue(offsetTable, _viewModel.Offset20Percent.Parameters);
                    break;
                case 30:
                    FillDataTableValue(offsetTable, _viewModel.Offset30Percent.Parameters);
                    break;
                case 40:
                    FillDataTableValue(offsetTable, _viewModel.Offset40Percent.Parameters);
                    break;
                case 50:
                    FillDataTableValue(offsetTable, _viewModel.Offset50Percent.Parameters);
                    break;
                case 60:
                    FillDataTableValue(offsetTable, _viewModel.Offset60Percent.Parameters);
                    break;
                case 70:
                    FillDataTableValue(offsetTable, _viewModel.Offset70Percent.Parameters);
                    break;
                case 80:
                    FillDataTableValue(offsetTable, _viewModel.Offset80Percent.Parameters);
                    break;
                case 90:
                    FillDataTableValue(offsetTable, _viewModel.Offset90Percent.Parameters);
                    break;
                case 100:
                    FillDataTableValue(offsetTable, _viewModel.Offset100Percent.Parameters);
                    break;
            }

            _control.SetOffsetTable(offsetTable);
        }

        /// <summary>
        /// Builds twelve rows, each holding a label, a value in a ushort column and a unit. The row
        /// order matches the order used in GetConfigStatusMessage.
        /// </summary>
        private void SetConfigTable()
        {
            DataTable configTable = new DataTable("config");
            configTable.Columns.Add(CodedLightPwmViewStrings.ConfigName, typeof(string));
            configTable.Columns.Add(CodedLightPwmViewStrings.ConfigData, typeof(ushort));
            configTable.Columns.Add(CodedLightPwmViewStrings.ConfigUnit, typeof(string));
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle10Percent, _viewModel.DutyCycle10Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle20Percent, _viewModel.DutyCycle20Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle30Percent, _viewModel.DutyCycle30Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle40Percent, _viewModel.DutyCycle40Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle50Percent, _viewModel.DutyCycle50Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle60Percent, _viewModel.DutyCycle60Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle70Percent, _viewModel.DutyCycle70Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle80Percent, _viewModel.DutyCycle80Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle90Percent, _viewModel.DutyCycle90Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.DutyCycle100Percent, _viewModel.DutyCycle100Percent.Value, CodedLightPwmViewStrings.DutyCycleUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.RefVol, _viewModel.ReferenceVoltage.Value, CodedLightPwmViewStrings.ReferenceVoltageUnit });
            configTable.Rows.Add(new object[] { CodedLightPwmViewStrings.CaliLedCurrent, _viewModel.CalibratedLedCurrent.Value, CodedLightPwmViewStrings.CalibratedLedCurrentUnit });
            _control.SetConfigTable(configTable);
        }

        /// <summary>
        /// Rebuilds only the offset table for the new selection. Statuses and messages stay as
        /// PutValuesInView last set them.
        /// </summary>
        private void SelectedOffsetChanged(object sender, EventArgs e)
        {
            SetOffsetTable(_control.SelectedOffsetPercent);
        }

        /// <summary>
        /// Sets the layout for the view itself. Unlike the injector view, it does not set
        /// AutoScroll or Margin.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CodedLightPwmView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CodedLightPwmView";
            Size = new System.Drawing.Size(676, 576);
            ResumeLayout(false);
        }
    }
}
