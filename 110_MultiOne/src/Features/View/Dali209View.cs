/*
 * Binds a Dali209 view model to one hosted ZentevikDali209Control and keeps the two in step in
 * both directions. The constructor builds the control in AddControls, subscribes its six change
 * events, fills it from the view model and applies the configuration privilege. Values flow into
 * the control through PutValuesInView, UpdateScenes and UpdateOthers, and back through the
 * handlers in OnEvents. In both directions, 65535 maps to an empty text box. View-model property
 * changes are ignored until the control is created; after that they only refresh the CCT step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FeatureDali209;
using LordeMex.Features;
using Utility;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal partial class Dali209View : ViewBase
    {
        /// <summary>
        /// Sentinel shared by every masked field. The view shows it as an empty box, and an empty
        /// box, or the exact text "65535", is stored as it. Convert.ToInt32 turns this long into
        /// int 65535 without overflow.
        /// </summary>
        private const long MASK_VALUE = 65535;
        /// <summary>
        /// Source of every value, status and status message shown, and target of every edit made in
        /// the control.
        /// </summary>
        private readonly Dali209ViewModel _viewModel;
        /// <summary>
        /// Queried only in InitializePrivileges, so the configure permission is read once, when the
        /// control is built.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created by AddControls during construction. The null checks elsewhere only matter if
        /// that step has not run.
        /// </summary>
        private ZentevikDali209Control _control;

        /// <summary>
        /// The fields must be assigned before AddControls, because AddControls calls
        /// PutValuesInView and InitializePrivileges, and these read _viewModel and _privileges.
        /// </summary>
        internal Dali209View(Dali209ViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Detaches exactly the six handlers that AddControls attached, so the control no longer
        /// calls back into this view or its view model. It returns true whether or not a control
        /// existed.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ChangedPowerOnCCT -= ControlOnChangedPowerOnCCT;
                _control.ChangedSystemFailureCCT -= ControlOnChangedSystemFailureCCT;
                _control.ChangedCCTCoolest -= ControlOnChangedCCTCoolest;
                _control.ChangedCCTWarmest -= ControlOnChangedCCTWarmest;
                _control.ChangedCCTStep -= OnControlOnChangedCCTStep;
                _control.ChangedScenes -= ControlOnChangedScenes;
            }
            return true;
        }

        /// <summary>
        /// Copies the four masked CCT fields, the CCT step and all sixteen scenes into the control.
        /// Each field gets its text, a border status converted by
        /// ViewUtility.ParameterStatusToBorderStatus, and a status message. The copying sits
        /// between SuspentEvents and ResumeEvents. The OnEvents handlers write straight back to the
        /// view model, so any change event raised by these assignments would send each value back
        /// again.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }
            _control.SuspentEvents();
            UpdateOthers();
            UpdateScenes();

            // For example, a PowerOnCCT of 2700 shows "2700", while 65535 shows an empty box. The
            // same mapping is used for the three CCT fields below and in UpdateScenes.
            _control.PowerOnCCT = _viewModel.PowerOnCCT.Value == MASK_VALUE ? String.Empty : _viewModel.PowerOnCCT.Value.ToString();
            // The status and message are copied even when the value is masked, so an empty box can
            // still carry a border status and a message.
            _control.PowerOnCCTStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.PowerOnCCT.Status);
            _control.PowerOnCCTStatusMessage = _viewModel.PowerOnCCT.StatusMessage;

            _control.SystemFailureCCT = _viewModel.SystemFailureCCT.Value == MASK_VALUE ? String.Empty : _viewModel.SystemFailureCCT.Value.ToString();
            _control.SystemFailureCCTStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SystemFailureCCT.Status);
            _control.SystemFailureCCTStatusMessage = _viewModel.SystemFailureCCT.StatusMessage;

            _control.CCTCoolest = _viewModel.CCTCoolest.Value == MASK_VALUE ? String.Empty : _viewModel.CCTCoolest.Value.ToString();
            _control.CCTCoolestStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CCTCoolest.Status);
            _control.CCTCoolestStatusMessage = _viewModel.CCTCoolest.StatusMessage;

            _control.CCTWarmest = _viewModel.CCTWarmest.Value == MASK_VALUE ? String.Empty : _viewModel.CCTWarmest.Value.ToString();
            _control.CCTWarmestStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CCTWarmest.Status);
            _control.CCTWarmestStatusMessage = _viewModel.CCTWarmest.StatusMessage;
            _control.ResumeEvents();
        }

        /// <summary>
        /// Created is the WinForms flag for an existing window handle. Change notifications that
        /// arrive before then are dropped, and the initial fill from AddControls covers that
        /// period.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Created)
            {
                return;
            }

            // Passes the update, together with this control, to Threading.ExecuteAction rather
            // than running it inline in the notifying call.
            Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
        }

        /// <summary>
        /// Assumes _control exists, which holds once the constructor has finished.
        /// SetUpdateState(true/false) brackets the work, and InvokeViewUpdateCompleted runs after
        /// it for every property name. So a name other than CCTStep still signals completion, even
        /// though nothing in the control changes.
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetUpdateState(true);
            _control.SuspentEvents();
            // Only the CCT step is refreshed on a property change. Other fields, such as the
            // scenes, are updated here only when PutValuesInView runs again.
            if (e.PropertyName == FeatureSet.Dali209.CCTStep)
            {
              UpdateOthers(); 
            }
            _control.ResumeEvents();
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// On the first call _control is null, Controls.Contains(null) is false, and the control is
        /// built. A later call with the control already hosted returns at once, so events are not
        /// subscribed twice.
        /// </summary>
        private void AddControls()
        {
            if (Controls.Contains(_control))
            {
                return;
            }
            // DockStyle.Top pins the control to the top edge of this scrollable view (AutoScroll
            // is set in InitializeComponent).
            _control = new ZentevikDali209Control() { Dock = DockStyle.Top };
            _control.ChangedPowerOnCCT += ControlOnChangedPowerOnCCT;
            _control.ChangedSystemFailureCCT += ControlOnChangedSystemFailureCCT;
            _control.ChangedCCTCoolest += ControlOnChangedCCTCoolest;
            _control.ChangedCCTWarmest += ControlOnChangedCCTWarmest;
            _control.ChangedCCTStep += OnControlOnChangedCCTStep;
            _control.ChangedScenes += ControlOnChangedScenes;
            // Handlers are attached before the control is added and filled. Any event raised
            // during the fill is suppressed by the SuspentEvents call in PutValuesInView.
            Controls.Add(_control);

            _control.SuspentEvents();
            _control.ResumeEvents();

            // PutValuesInView must follow the Controls.Add call and the _control assignment,
            // because it returns early while _control is null.
            PutValuesInView();

            // Runs last, so ConfiguringAllowed is set on a control that already holds its values.
            InitializePrivileges();
        }

        /// <summary>
        /// Sets the step range from the view model's Max and Min before the value is assigned, so
        /// the value is applied against the current range. This is called both from PutValuesInView
        /// and when the view model reports a CCTStep change.
        /// </summary>
        private void UpdateOthers()
        {
            _control.InitializeCCTStepDefaults(_viewModel.CCTStep.Max, _viewModel.CCTStep.Min, _control);
            // CCTStep is assigned as a number with no 65535 masking, unlike the text fields.
            _control.CCTStep = _viewModel.CCTStep.Value;
            _control.CCTStepStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CCTStep.Status);
            _control.CCTStepStatusMessage = _viewModel.CCTStep.StatusMessage;
        }

        /// <summary>
        /// Writes Scene0 to Scene15 with the same three-part pattern as the CCT fields: masked
        /// text, converted border status, and status message. For example, Scene3 = 65535 leaves
        /// box 3 empty, while Scene3 = 120 shows "120".
        /// </summary>
        private void UpdateScenes()
        {
            _control.Scene0 = _viewModel.Scene0.Value == MASK_VALUE ? String.Empty : _viewModel.Scene0.Value.ToString();
            _control.Scene0Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene0.Status);
            _control.Scene0StatusMessage = _viewModel.Scene0.StatusMessage;

            _control.Scene1 = _viewModel.Scene1.Value == MASK_VALUE ? String.Empty : _viewModel.Scene1.Value.ToString();
            _control.Scene1Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene1.Status);
            _control.Scene1StatusMessage = _viewModel.Scene1.StatusMessage;

            _control.Scene2 = _viewModel.Scene2.Value == MASK_VALUE ? String.Empty : _viewModel.Scene2.Value.ToString();
            _control.Scene2Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene2.Status);
            _control.Scene2StatusMessage = _viewModel.Scene2.StatusMessage;

            _control.Scene3 = _viewModel.Scene3.Value == MASK_VALUE ? String.Empty : _viewModel.Scene3.Value.ToString();
            _control.Scene3Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene3.Status);
            _control.Scene3StatusMessage = _viewModel.Scene3.StatusMessage;

            _control.Scene4 = _viewModel.Scene4.Value == MASK_VALUE ? String.Empty : _viewModel.Scene4.Value.ToString();
            _control.Scene4Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene4.Status);
            _control.Scene4StatusMessage = _viewModel.Scene4.StatusMessage;

            _control.Scene5 = _viewModel.Scene5.Value == MASK_VALUE ? String.Empty : _viewModel.Scene5.Value.ToString();
            _control.Scene5Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene5.Status);
            _control.Scene5StatusMessage = _viewModel.Scene5.StatusMessage;

            _control.Scene6 = _viewModel.Scene6.Value == MASK_VALUE ? String.Empty : _viewModel.Scene6.Value.ToString();
            _control.Scene6Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene6.Status);
            _control.Scene6StatusMessage = _viewModel.Scene6.StatusMessage;

            _control.Scene7 = _viewModel.Scene7.Value == MASK_VALUE ? String.Empty : _viewModel.Scene7.Value.ToString();
            _control.Scene7Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene7.Status);
            _control.Scene7StatusMessage = _viewModel.Scene7.StatusMessage;

            _control.Scene8 = _viewModel.Scene8.Value == MASK_VALUE ? String.Empty : _viewModel.Scene8.Value.ToString();
            _control.Scene8Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene8.Status);
            _control.Scene8StatusMessage = _viewModel.Scene8.StatusMessage;

            _control.Scene9 = _viewModel.Scene9.Value == MASK_VALUE ? String.Empty : _viewModel.Scene9.Value.ToString();
            _control.Scene9Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene9.Status);
            _control.Scene9StatusMessage = _viewModel.Scene9.StatusMessage;

            _control.Scene10 = _viewModel.Scene10.Value == MASK_VALUE ? String.Empty : _viewModel.Scene10.Value.ToString();
            _control.Scene10Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene10.Status);
            _control.Scene10StatusMessage = _viewModel.Scene10.StatusMessage;

            _control.Scene11 = _viewModel.Scene11.Value == MASK_VALUE ? String.Empty : _viewModel.Scene11.Value.ToString();
            _control.Scene11Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene11.Status);
            _control.Scene11StatusMessage = _viewModel.Scene11.StatusMessage;

            _control.Scene12 = _viewModel.Scene12.Value == MASK_VALUE ? String.Empty : _viewModel.Scene12.Value.ToString();
            _control.Scene12Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene12.Status);
            _control.Scene12StatusMessage = _viewModel.Scene12.StatusMessage;

            _control.Scene13 = _viewModel.Scene13.Value == MASK_VALUE ? String.Empty : _viewModel.Scene13.Value.ToString();
            _control.Scene13Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene13.Status);
            _control.Scene13StatusMessage = _viewModel.Scene13.StatusMessage;

            _control.Scene14 = _viewModel.Scene14.Value == MASK_VALUE ? String.Empty : _viewModel.Scene14.Value.ToString();
            _control.Scene14Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene14.Status);
            _control.Scene14StatusMessage = _viewModel.Scene14.StatusMessage;

            _control.Scene15 = _viewModel.Scene15.Value == MASK_VALUE ? String.Empty : _viewModel.Scene15.Value.ToString();
            _control.Scene15Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Scene15.Status);
            _control.Scene15StatusMessage = _viewModel.Scene15.StatusMessage;
        }

        /// <summary>
        /// Setting ConfiguringAllowed to the result of the ConfigurationModify check on
        /// Feature.Dali209 is the only privilege applied in this view.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }

            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Dali209, FeatureOperation.ConfigurationModify);
        }

        #region OnEvents

        /// <summary>
        /// Uses the event's Name to pick which of the sixteen scene boxes changed and writes only
        /// that scene back. A name that matches none of the "sceneNTextbox" cases is ignored.
        /// </summary>
        private void ControlOnChangedScenes(object sender, PropertyEventArgs dali209EventArgs)
        {
            switch (dali209EventArgs.Name)
            {
            // Three outcomes per box. Text "65535" stores 65535 and empties the box. Empty text
            // stores 65535. Any other text goes through Convert.ToInt32, so "120" stores 120. The
            // comparison is plain string equality, so "065535" takes the last branch: it stores
            // 65535 but leaves the text as typed. Text that Convert.ToInt32 cannot parse, or that
            // falls outside the int range, raises FormatException or OverflowException, and this
            // handler does not catch them.
            case "scene0Textbox":
                if (_control.Scene0 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene0.Value = Convert.ToInt32(MASK_VALUE);
                    // Emptying the box happens while events are live. If this assignment raises
                    // the scene event again, the empty-text branch stores the same 65535, so the
                    // stored value stays the same.
                    _control.Scene0 = String.Empty;
                }
                else if (_control.Scene0 == String.Empty)
                {
                    // An empty box is stored as the sentinel, so clearing a scene box and typing
                    // 65535 give the same view-model value.
                    _viewModel.Scene0.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    // Convert.ToInt32 accepts leading and trailing white space and a sign, so "
                    // 42" stores 42 and "-1" stores -1. The box keeps the text as typed.
                    _viewModel.Scene0.Value = Convert.ToInt32(_control.Scene0);
                }
                break;
            case "scene1Textbox":
                if (_control.Scene1 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene1.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene1 = String.Empty;
                }
                else if (_control.Scene1 == String.Empty)
                {
                    _viewModel.Scene1.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene1.Value = Convert.ToInt32(_control.Scene1);
                }
                break;
            case "scene2Textbox":
                if (_control.Scene2 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene2.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene2 = String.Empty;
                }
                else if (_control.Scene2 == String.Empty)
                {
                    _viewModel.Scene2.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene2.Value = Convert.ToInt32(_control.Scene2);
                }
                break;
            case "scene3Textbox":
                if (_control.Scene3 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene3.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene3 = String.Empty;
                }
                else if (_control.Scene3 == String.Empty)
                {
                    _viewModel.Scene3.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene3.Value = Convert.ToInt32(_control.Scene3);
                }
                break;
            case "scene4Textbox":
                if (_control.Scene4 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene4.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene4 = String.Empty;
                }
                else if (_control.Scene4 == String.Empty)
                {
                    _viewModel.Scene4.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene4.Value = Convert.ToInt32(_control.Scene4);
                }
                break;
            case "scene5Textbox":
                if (_control.Scene5 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene5.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene5 = String.Empty;
                }
                else if (_control.Scene5 == String.Empty)
                {
                    _viewModel.Scene5.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene5.Value = Convert.ToInt32(_control.Scene5);
                }
                break;
            case "scene6Textbox":
                if (_control.Scene6 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene6.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene6 = String.Empty;
                }
                else if (_control.Scene6 == String.Empty)
                {
                    _viewModel.Scene6.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene6.Value = Convert.ToInt32(_control.Scene6);
                }
                break;
            case "scene7Textbox":
                if (_control.Scene7 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene7.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene7 = String.Empty;
                }
                else if (_control.Scene7 == String.Empty)
                {
                    _viewModel.Scene7.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene7.Value = Convert.ToInt32(_control.Scene7);
                }
                break;
            case "scene8Textbox":
                if (_control.Scene8 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene8.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene8 = String.Empty;
                }
                else if (_control.Scene8 == String.Empty)
                {
                    _viewModel.Scene8.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene8.Value = Convert.ToInt32(_control.Scene8);
                }
                break;
            case "scene9Textbox":
                if (_control.Scene9 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene9.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene9 = String.Empty;
                }
                else if (_control.Scene9 == String.Empty)
                {
                    _viewModel.Scene9.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene9.Value = Convert.ToInt32(_control.Scene9);
                }
                break;
            case "scene10Textbox":
                if (_control.Scene10 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene10.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene10 = String.Empty;
                }
                else if (_control.Scene10 == String.Empty)
                {
                    _viewModel.Scene10.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene10.Value = Convert.ToInt32(_control.Scene10);
                }
                break;
            case "scene11Textbox":
                if (_control.Scene11 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene11.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene11 = String.Empty;
                }
                else if (_control.Scene11 == String.Empty)
                {
                    _viewModel.Scene11.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene11.Value = Convert.ToInt32(_control.Scene11);
                }
                break;
            case "scene12Textbox":
                if (_control.Scene12 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene12.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene12 = String.Empty;
                }
                else if (_control.Scene12 == String.Empty)
                {
                    _viewModel.Scene12.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene12.Value = Convert.ToInt32(_control.Scene12);
                }
                break;
            case "scene13Textbox":
                if (_control.Scene13 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene13.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene13 = String.Empty;
                }
                else if (_control.Scene13 == String.Empty)
                {
                    _viewModel.Scene13.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene13.Value = Convert.ToInt32(_control.Scene13);
                }
                break;
            case "scene14Textbox":
                if (_control.Scene14 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene14.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene14 = String.Empty;
                }
                else if (_control.Scene14 == String.Empty)
                {
                    _viewModel.Scene14.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene14.Value = Convert.ToInt32(_control.Scene14);
                }
                break;
            case "scene15Textbox":
                if (_control.Scene15 == MASK_VALUE.ToString())
                {
                    _viewModel.Scene15.Value = Convert.ToInt32(MASK_VALUE);
                    _control.Scene15 = String.Empty;
                }
                else if (_control.Scene15 == String.Empty)
                {
                    _viewModel.Scene15.Value = Convert.ToInt32(MASK_VALUE);
                }
                else
                {
                    _viewModel.Scene15.Value = Convert.ToInt32(_control.Scene15);
                }
                break;
            }
        }

        /// <summary>
        /// Copies the step straight into the view model with no sentinel handling. The resulting
        /// CCTStep change notification causes UpdateOthers to rewrite the range and value in the
        /// control.
        /// </summary>
        private void OnControlOnChangedCCTStep(object sender, EventArgs args)
        {
            _viewModel.CCTStep.Value = _control.CCTStep;
        }

        /// <summary>
        /// Same mapping as the scene boxes. "65535" stores 65535 and clears the box, empty text
        /// stores 65535, and "6500" stores 6500. Unparseable text throws from Convert.ToInt32.
        /// </summary>
        private void ControlOnChangedCCTCoolest(object sender, EventArgs args)
        {
            if (_control.CCTCoolest == MASK_VALUE.ToString())
            {
                _viewModel.CCTCoolest.Value = Convert.ToInt32(MASK_VALUE);
                // If clearing the box raises ChangedCCTCoolest again, the empty-text branch runs
                // and stores the same 65535.
                _control.CCTCoolest = string.Empty;
            }
            else if (_control.CCTCoolest == String.Empty)
            {
                _viewModel.CCTCoolest.Value = Convert.ToInt32(MASK_VALUE);
            }
            else
            {
                _viewModel.CCTCoolest.Value = Convert.ToInt32(_control.CCTCoolest);
            }
        }

        /// <summary>
        /// Mirrors ControlOnChangedCCTCoolest for the warmest limit. For example, "2700" stores
        /// 2700, while an empty box or "65535" stores 65535. This handler does not compare the
        /// warmest limit with the coolest one.
        /// </summary>
        private void ControlOnChangedCCTWarmest(object sender, EventArgs args)
        {
            if (_control.CCTWarmest == MASK_VALUE.ToString())
            {
                _viewModel.CCTWarmest.Value = Convert.ToInt32(MASK_VALUE);
                _control.CCTWarmest = string.Empty;
            }
            else if (_control.CCTWarmest == String.Empty)
            {
                _viewModel.CCTWarmest.Value = Convert.ToInt32(MASK_VALUE);
            }
            else
            {
                _viewModel.CCTWarmest.Value = Convert.ToInt32(_control.CCTWarmest);
            }
        }

        /// <summary>
        /// Writes the system-failure CCT back using the same three branches. Only text exactly
        /// equal to "65535" also clears the box. An empty box stores 65535 and stays empty.
        /// </summary>
        private void ControlOnChangedSystemFailureCCT(object sender, EventArgs args)
        {
            if (_control.SystemFailureCCT == MASK_VALUE.ToString())
            {
                _viewModel.SystemFailureCCT.Value = Convert.ToInt32(MASK_VALUE);
                _control.SystemFailureCCT = string.Empty;
            }
            else if (_control.SystemFailureCCT == String.Empty)
            {
                _viewModel.SystemFailureCCT.Value = Convert.ToInt32(MASK_VALUE);
            }
            else
            {
                _viewModel.SystemFailureCCT.Value = Convert.ToInt32(_control.SystemFailureCCT);
            }
        }

        /// <summary>
        /// Writes the power-on CCT back. "4000" stores 4000, and an empty box stores 65535, which
        /// PutValuesInView later shows as empty again. So masked values round-trip as empty text in
        /// both directions.
        /// </summary>
        private void ControlOnChangedPowerOnCCT(object sender, EventArgs args)
        {
            if (_control.PowerOnCCT == MASK_VALUE.ToString())
            {
                _viewModel.PowerOnCCT.Value = Convert.ToInt32(MASK_VALUE);
                _control.PowerOnCCT = string.Empty;
            }
            else if (_control.PowerOnCCT == String.Empty)
            {
                _viewModel.PowerOnCCT.Value = Convert.ToInt32(MASK_VALUE);
            }
            else
            {
                // The parsed number is stored as it is. Any range check on PowerOnCCT is left to
                // the view model and the control, since none is made here.
                _viewModel.PowerOnCCT.Value = Convert.ToInt32(_control.PowerOnCCT);
            }
        }
        #endregion
    }
}
