/*
 * Edits the OWP passwords by keeping four password fields, four verify fields, and either one
 * on/off flag or a per-feature selection in step between OwpViewModel and one ZentevikOwpControl.
 * View model changes arrive through OnPropertyChanged, which routes a property name to the
 * matching UpdateX method, and through FeatureEnabledChanged, which refreshes the flag or
 * selection. Each control change event writes its one field back to the view model. Turning
 * protection off, or deselecting every feature, empties all eight fields in the view model.
 * PutValuesInView pushes everything at once with FireEvents off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utility;
using FeatureGenerics.ViewModel;
using FeatureOwp;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// OWP feature view.
    /// </summary>
    internal class OwpView : ViewBase
    {
        /// <summary>
        /// Binds four password fields, four verify fields and the protection on/off state between
        /// the view model and one ZentevikOwpControl, which AddControls creates once.
        /// </summary>
        private readonly OwpViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created once in AddControls; it is null before then, which UpdateEnabled and
        /// DisposeControls check for.
        /// </summary>
        private ZentevikOwpControl _control;

        internal OwpView(OwpViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            // Subscribed before the control exists, so UpdateEnabled's null check covers a
            // notification that arrives first; DisposeControls detaches it.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            // The view model handler is always detached, but the control handlers are detached
            // only if AddControls created the control.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if(_control != null)
            {
                _control.Password0Changed -= Password0Changed;
                _control.Password1Changed -= Password1Changed;
                _control.Password2Changed -= Password2Changed;
                _control.Password3Changed -= Password3Changed;
                _control.Verify0Changed -= Verify0Changed;
                _control.Verify1Changed -= Verify1Changed;
                _control.Verify2Changed -= Verify2Changed;
                _control.Verify3Changed -= Verify3Changed;
                _control.FeatureEnabledChanged -= ZentevikOwpControlEnabledChanged;
            }
            return true;
        }


        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications that arrive before the view's handle is created are skipped here; the
            // initial state was already pushed by PutValuesInView from AddControls during
            // construction.
            if(Created)
            {
                Threading.ExecuteAction(() =>
                {
                    UpdateOnPropertyChanged(e);
                }, this);
            }
        }

        protected override sealed void PutValuesInView()
        {
            if(_control == null)
            {
                return;
            }
            // With FireEvents false, filling the fields does not raise the PasswordN or VerifyN
            // change events, so their handlers do not copy the same values back into the view
            // model.
            _control.FireEvents = false;
            UpdateEnabled();
            // UpdatePassword0 overwrites the shared message with its own, and 1 to 3 recompute it
            // as the first non-empty message in index order. Example: messages empty, empty, "x",
            // "y" show "x". The verify fields follow the same rule.
            UpdatePassword0();
            UpdatePassword1();
            UpdatePassword2();
            UpdatePassword3();
            UpdateVerify0();
            UpdateVerify1();
            UpdateVerify2();
            UpdateVerify3();
            _control.FireEvents = true;
        }

        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // SetUpdateState brackets the single-field update, and InvokeViewUpdateCompleted is
            // called only after the state has been reset.
            SetUpdateState(true);
            UpdateField(e.PropertyName);
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        private void AddControls()
        {
            if(!Controls.Contains(_control))
            {
                // Each view model feature becomes a control entry carrying its id, the short name
                // from FeatureSet.GetOwpExtendedShortNameByFeatureId and its selection at this
                // moment; later selection changes reach the control through UpdateEnabled.
                var zentevikOwpControlFeatures =
                    _viewModel.Features
                              .Select(f => new ZentevikOwpControlFeature(f.FeatureId,
                                                                        FeatureSet.GetOwpExtendedShortNameByFeatureId(f.FeatureId),
                                                                        f.Selected))
                              .ToList();
                _control = new ZentevikOwpControl(zentevikOwpControlFeatures);
                _control.Dock = DockStyle.Top;
                Controls.Add(_control);
                // Handlers are attached before PutValuesInView, which depends on FireEvents being
                // off, not on late subscription, to keep the initial fill from echoing back.
                _control.Password0Changed += Password0Changed;
                _control.Password1Changed += Password1Changed;
                _control.Password2Changed += Password2Changed;
                _control.Password3Changed += Password3Changed;
                _control.Verify0Changed += Verify0Changed;
                _control.Verify1Changed += Verify1Changed;
                _control.Verify2Changed += Verify2Changed;
                _control.Verify3Changed += Verify3Changed;
                _control.FeatureEnabledChanged += ZentevikOwpControlEnabledChanged;
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void UpdateField(string propertyName)
        {
            // Any other property name is ignored here; the enabled state reaches the control
            // through ViewModelFeatureEnabledChanged instead.
            switch(propertyName)
            {
                case "Password0":
                    UpdatePassword0();
                    break;
                case "Password1":
                    UpdatePassword1();
                    break;
                case "Password2":
                    UpdatePassword2();
                    break;
                case "Password3":
                    UpdatePassword3();
                    break;
                case "Verify0":
                    UpdateVerify0();
                    break;
                case "Verify1":
                    UpdateVerify1();
                    break;
                case "Verify2":
                    UpdateVerify2();
                    break;
                case "Verify3":
                    UpdateVerify3();
                    break;
            }
        }

        private void UpdatePassword0()
        {
            _control.Password0 = _viewModel.Password0.Value;
            _control.Password0ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Password0.Status);
            _control.PasswordValueStatusMessage = _viewModel.Password0.StatusMessage;
        }

        /// <summary>
        /// Also runs alone from UpdateField, as do 2 and 3. The shared message is recomputed as the
        /// first non-empty message of the four password fields in index order.
        /// </summary>
        private void UpdatePassword1()
        {
            _control.Password1 = _viewModel.Password1.Value;
            _control.Password1ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Password1.Status);
            _control.PasswordValueStatusMessage = FirstPasswordStatusMessage();
        }

        /// <summary>
        /// Returns the first status message that is neither null nor empty, checking Password0 to
        /// Password3 in order. If all four are null or empty, it returns Password0's own message,
        /// which overwrites whatever was shown before. Example: null, "", null, "" returns null
        /// from Password0.
        /// </summary>
        private string FirstPasswordStatusMessage()
        {
            var messages = new[]
            {
                _viewModel.Password0.StatusMessage,
                _viewModel.Password1.StatusMessage,
                _viewModel.Password2.StatusMessage,
                _viewModel.Password3.StatusMessage
            };
            return messages.FirstOrDefault(m => !String.IsNullOrEmpty(m)) ?? messages[0];
        }

        private void UpdatePassword2()
        {
            _control.Password2 = _viewModel.Password2.Value;
            _control.Password2ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Password2.Status);
            _control.PasswordValueStatusMessage = FirstPasswordStatusMessage();
        }

        private void UpdatePassword3()
        {
            _control.Password3 = _viewModel.Password3.Value;
            _control.Password3ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Password3.Status);
            _control.PasswordValueStatusMessage = FirstPasswordStatusMessage();
        }

        private void UpdateVerify0()
        {
            _control.Verify0 = _viewModel.Verify0.Value;
            _control.Verify0ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Verify0.Status);
            _control.VerifyPasswordValueStatusMessage = _viewModel.Verify0.StatusMessage;
        }

        /// <summary>
        /// Same rule as UpdatePassword1, applied to the shared verify message.
        /// </summary>
        private void UpdateVerify1()
        {
            _control.Verify1 = _viewModel.Verify1.Value;
            _control.Verify1ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Verify1.Status);
            _control.VerifyPasswordValueStatusMessage = FirstVerifyStatusMessage();
        }

        /// <summary>
        /// Uses the same selection rule as FirstPasswordStatusMessage, applied to Verify0 through
        /// Verify3, and its result feeds the shared verify message.
        /// </summary>
        private string FirstVerifyStatusMessage()
        {
            var messages = new[]
            {
                _viewModel.Verify0.StatusMessage,
                _viewModel.Verify1.StatusMessage,
                _viewModel.Verify2.StatusMessage,
                _viewModel.Verify3.StatusMessage
            };
            return messages.FirstOrDefault(m => !String.IsNullOrEmpty(m)) ?? messages[0];
        }

        private void UpdateVerify2()
        {
            _control.Verify2 = _viewModel.Verify2.Value;
            _control.Verify2ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Verify2.Status);
            _control.VerifyPasswordValueStatusMessage = FirstVerifyStatusMessage();
        }

        private void UpdateVerify3()
        {
            _control.Verify3 = _viewModel.Verify3.Value;
            _control.Verify3ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Verify3.Status);
            _control.VerifyPasswordValueStatusMessage = FirstVerifyStatusMessage();
        }
        
        private void UpdateEnabled()
        {
            if(_control == null)
            {
                return;
            }
            // With HasEnabled the single FeatureEnabled flag is mirrored; otherwise
            // EnabledFeatures receives only the ids of selected features. Example: three features
            // with Selected true, false, true give a two-id list.
            if(_viewModel.HasEnabled)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                return;
            }
            _control.EnabledFeatures = _viewModel.Features.Where(x => x.Selected)
                                .Select(f => f.FeatureId)
                                .ToList();
        }

        private void ZentevikOwpControlEnabledChanged(object sender, EventArgs e)
        {
            // This mirrors UpdateEnabled in the other direction. Clearing happens only when
            // protection ends, either because the flag was turned off or because no feature is
            // left selected in list mode; passwords stay while at least one feature remains
            // selected.
            if(_viewModel.HasEnabled)
            {
                _viewModel.FeatureEnabled = _control.FeatureEnabled;
                if(!_viewModel.FeatureEnabled)
                {
                    ClearPasswordFields();
                }
                return;
            }
            _viewModel.SetEnabledFeatures(_control.EnabledFeatures, false);
            if(!_control.EnabledFeatures.Any())
            {
                ClearPasswordFields();
            }
        }

        private void ClearPasswordFields()
        {
            // Only the view model parameters are emptied here; the control's fields follow only if
            // the view model raises change notifications that OnPropertyChanged routes to
            // UpdateField.
            _viewModel.Password0.Value = String.Empty;
            _viewModel.Password1.Value = String.Empty;
            _viewModel.Password2.Value = String.Empty;
            _viewModel.Password3.Value = String.Empty;
            _viewModel.Verify0.Value = String.Empty;
            _viewModel.Verify1.Value = String.Empty;
            _viewModel.Verify2.Value = String.Empty;
            _viewModel.Verify3.Value = String.Empty;
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void InitializePrivileges()
        {
            if(_control != null)
            {
                // Editing is enabled only if the privileges adapter grants ConfigurationModify on
                // Feature.Owp; this is read once, after the initial values are in place.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Owp,
                                                                                    FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Each of the eight change handlers copies exactly one field from the control into the
        /// matching view model parameter; statuses and messages are never copied back.
        /// </summary>
        private void Password0Changed(object sender, EventArgs e)
        {
            _viewModel.Password0.Value = _control.Password0;
        }

        private void Password1Changed(object sender, EventArgs e)
        {
            _viewModel.Password1.Value = _control.Password1;
        }

        private void Password2Changed(object sender, EventArgs e)
        {
            _viewModel.Password2.Value = _control.Password2;
        }

        private void Password3Changed(object sender, EventArgs e)
        {
            _viewModel.Password3.Value = _control.Password3;
        }

        private void Verify0Changed(object sender, EventArgs e)
        {
            _viewModel.Verify0.Value = _control.Verify0;
        }

        private void Verify1Changed(object sender, EventArgs e)
        {
            _viewModel.Verify1.Value = _control.Verify1;
        }

        private void Verify2Changed(object sender, EventArgs e)
        {
            _viewModel.Verify2.Value = _control.Verify2;
        }

        private void Verify3Changed(object sender, EventArgs e)
        {
            _viewModel.Verify3.Value = _control.Verify3;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OwpView
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Name = "OwpView";
            this.Size = new System.Drawing.Size(413, 289);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
