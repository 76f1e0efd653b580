/*
 * Binds a tunable-white view model to one of two WinForms controls, picked by the view model's
 * FeatureVersion. Version 1 gets the full control, which adds power-on, system-failure, coolest
 * and warmest Tc fields; any other version gets the reduced control. The constructor builds the
 * control, wires its change events, loads its option lists, writes every parameter's status,
 * message and value into it, and then applies the configuration-modify privilege. Values reach the
 * control through the Update methods that PutValuesInView calls with the control's events
 * suspended. Edits come back through the ControlOnChanged handlers, which parse or cast the
 * control's value into the matching view-model parameter, and DisposeControls detaches those same
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FeatureTunableWhite;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Every method below branches on _viewModel.FeatureVersion and uses only the matching control
    /// field, while the other field stays null. FeatureVersion must therefore keep the value it had
    /// at construction: the Update and handler methods dereference the chosen field without a null
    /// check.
    /// </summary>
    internal class TunableWhiteView : ViewBase
    {
         /// <summary>
         /// Source of every displayed value, status message and Min/Max bound, and target of every
         /// edit; its FeatureVersion decides which control field is used throughout.
         /// </summary>
         private readonly TunableWhiteViewModel _viewModel;
        /// <summary>
        /// Read only in InitializePrivileges, to decide whether the control accepts configuration
        /// edits.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Control used when FeatureVersion is not 1. It has no power-on, system-failure, coolest
        /// or warmest Tc fields, so the updates and handlers for those are never run or attached
        /// for it.
        /// </summary>
        private LordeMex.Features.ZentevikFlexTuneWithoutDALI209 _controlwithoutDALI209;
        /// <summary>
        /// Control used when FeatureVersion is 1; it stays null until AddControls creates it.
        /// </summary>
        private LordeMex.Features.ZentevikTunableWhiteControl _control;
       
        /// <summary>
        /// The fields are assigned before AddControls runs, because AddControls and everything it
        /// calls read _viewModel.FeatureVersion and _privileges; reordering these lines would make
        /// them dereference null.
        /// </summary>
        internal TunableWhiteView(TunableWhiteViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Detaches the handlers from whichever control AddControls built for the current
        /// FeatureVersion, using the same event lists, so the control no longer calls back into
        /// this view. If that control was never created, nothing is detached. Returns true on every
        /// path.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_viewModel.FeatureVersion == 1 && _control != null)
            {
                _control.ChangedLedStringConfiguration -= ControlOnChangedLedStringConfiguration;
                _control.ChangedCoolRatedCurrent -= ControlOnChangedCoolRatedCurrent;
                _control.ChangedWarmRatedCurrent -= ControlOnChangedWarmRatedCurrent;
                _control.ChangedCoolX -= ControlOnChangedCoolX;
                _control.ChangedWarmX -= ControlOnChangedWarmX;
                _control.ChangedCoolY -= ControlOnChangedCoolY;
                _control.ChangedWarmY -= ControlOnChangedWarmY;
                _control.ChangedCoolTc -= ControlOnChangedCoolTc;
                _control.ChangedWarmTc -= ControlOnChangedWarmTc;
                _control.ChangedCoolRatedLumen -= ControlOnChangedCoolRatedLumen;
                _control.ChangedWarmRatedLumen -= ControlOnChangedWarmRatedLumen;
                _control.ChangedLightOutputOverTcRange -= ControlOnChangedLightOutputOverTcRange;
                _control.ChangedCoolLedLm -= ControlOnChangedCoolLedLm;
                _control.ChangedWarmLedLm -= ControlOnChangedWarmLedLm;
                _control.ChangedCoolLedAoc -= ControlOnChangedCoolLedAoc;
                _control.ChangedWarmLedAoc -= ControlOnChangedWarmLedAoc;
                _control.ChangedPowerOnTc -= ControlOnChangedPowerOnTc;
                _control.ChangedSystemFailureTc -= ControlOnChangedSystemFailureTc;
                _control.ChangedTcCoolest -= ControlOnChangedTcCoolest;
                _control.ChangedTcWarmest -= ControlOnChangedTcWarmest;
                _control.ChangedTcOffset -= ControlOnChangedTcOffset;                
            }
            else if (_viewModel.FeatureVersion != 1 && _controlwithoutDALI209 != null)
            {
                
                _controlwithoutDALI209.ChangedLedStringConfiguration -= ControlOnChangedLedStringConfiguration;
                _controlwithoutDALI209.ChangedCoolRatedCurrent -= ControlOnChangedCoolRatedCurrent;
                _controlwithoutDALI209.ChangedWarmRatedCurrent -= ControlOnChangedWarmRatedCurrent;
                _controlwithoutDALI209.ChangedCoolX -= ControlOnChangedCoolX;
                _controlwithoutDALI209.ChangedWarmX -= ControlOnChangedWarmX;
                _controlwithoutDALI209.ChangedCoolY -= ControlOnChangedCoolY;
                _controlwithoutDALI209.ChangedWarmY -= ControlOnChangedWarmY;
                _controlwithoutDALI209.ChangedCoolTc -= ControlOnChangedCoolTc;
                _controlwithoutDALI209.ChangedWarmTc -= ControlOnChangedWarmTc;
                _controlwithoutDALI209.ChangedCoolRatedLumen -= ControlOnChangedCoolRatedLumen;
                _controlwithoutDALI209.ChangedWarmRatedLumen -= ControlOnChangedWarmRatedLumen;
                _controlwithoutDALI209.ChangedLightOutputOverTcRange -= ControlOnChangedLightOutputOverTcRange;
                _controlwithoutDALI209.ChangedCoolLedLm -= ControlOnChangedCoolLedLm;
                _controlwithoutDALI209.ChangedWarmLedLm -= ControlOnChangedWarmLedLm;
                _controlwithoutDALI209.ChangedCoolLedAoc -= ControlOnChangedCoolLedAoc;
                _controlwithoutDALI209.ChangedWarmLedAoc -= ControlOnChangedWarmLedAoc;
                _controlwithoutDALI209.ChangedTcOffset -= ControlOnChangedTcOffset;
            }
            return true;
        }

        /// <summary>
        /// Copies every view-model parameter into the active control. The null check turns the call
        /// into a no-op if it runs before AddControls has created the control. Events are suspended
        /// first, so the property setters below do not raise Changed events that would send the
        /// same values straight back into the view model through the ControlOnChanged handlers;
        /// they are resumed at the end.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                if (_control == null)
                {
                    return;
                }
                _control.SuspendEvents();
            }
            else
            {
                if (_controlwithoutDALI209 == null)
                {
                    return;
                }
                _controlwithoutDALI209.SuspendEvents();
            }
           
            // In this order, UpdateCoolTc and UpdateWarmTc push the Min/Max bounds of the
            // version-1 Tc fields before UpdateTcCoolest through UpdateSystemFailureTc write their
            // values. The rated current and rated lumen updates likewise refresh the AOC bounds
            // before UpdateCoolLedAoc and UpdateWarmLedAoc write the AOC values.
            UpdateLedStringConfiguration();
            UpdateCoolRatedCurrent();
            UpdateWarmRatedCurrent();
            UpdateCoolX();
            UpdateWarmX();
            UpdateCoolY();
            UpdateWarmY();
            UpdateCoolTc();
            UpdateWarmTc();
            UpdateCoolRatedLumen();
            UpdateWarmRatedLumen();
            UpdateLightOutputOverTcRange();
            UpdateCoolLedLm();
            UpdateWarmLedLm();
            UpdateCoolLedAoc();
            UpdateWarmLedAoc();
            // These four fields exist only on the version-1 control; each of these methods also
            // checks the version on its own.
            if (_viewModel.FeatureVersion == 1)
            {
                UpdateTcCoolest();
                UpdateTcWarmest();
                UpdatePowerOnTc();
                UpdateSystemFailureTc();
            }
            UpdateTcOffset();

            // Resumes events on the same control that was suspended above. If any Update call
            // throws, this line is not reached and that control's events stay suspended.
            if (_viewModel.FeatureVersion == 1)
            {
                _control.ResumeEvents();
            }
            else
            {
                _controlwithoutDALI209.ResumeEvents();
            }
        }

        /// <summary>
        /// Creates the control for the current FeatureVersion, docks it at the top, subscribes each
        /// of its Changed events to the matching handler and adds it to Controls. If the field's
        /// control is already in Controls, the method returns at once, so a repeat call neither
        /// adds handlers twice nor re-runs Init, PutValuesInView or InitializePrivileges.
        /// </summary>
        private void AddControls()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                if (Controls.Contains(_control))
                {
                    return;
                }
                // DockStyle.Top stretches the control across the view's width at its own height;
                // the AutoScroll set in InitializeComponent lets the user scroll when the control
                // is taller than the view.
                _control = new LordeMex.Features.ZentevikTunableWhiteControl
                {
                    Dock = DockStyle.Top
                };

                // Handlers are attached before Init and PutValuesInView fill the control, and both
                // of those wrap their writes in SuspendEvents/ResumeEvents. The version-1 control
                // also gets the PowerOnTc, SystemFailureTc, TcWarmest and TcCoolest handlers,
                // which DisposeControls detaches only for this control.
                _control.ChangedLedStringConfiguration += ControlOnChangedLedStringConfiguration;
                _control.ChangedCoolRatedCurrent += ControlOnChangedCoolRatedCurrent;
                _control.ChangedWarmRatedCurrent += ControlOnChangedWarmRatedCurrent;
                _control.ChangedCoolX += ControlOnChangedCoolX;
                _control.ChangedWarmX += ControlOnChangedWarmX;
                _control.ChangedCoolY += ControlOnChangedCoolY;
                _control.ChangedWarmY += ControlOnChangedWarmY;
                _control.ChangedCoolTc += ControlOnChangedCoolTc;
                _control.ChangedWarmTc += ControlOnChangedWarmTc;
                _control.ChangedCoolRatedLumen += ControlOnChangedCoolRatedLumen;
                _control.ChangedWarmRatedLumen += ControlOnChangedWarmRatedLumen;
                _control.ChangedLightOutputOverTcRange += ControlOnChangedLightOutputOverTcRange;
                _control.ChangedCoolLedLm += ControlOnChangedCoolLedLm;
                _control.ChangedWarmLedLm += ControlOnChangedWarmLedLm;
                _control.ChangedCoolLedAoc += ControlOnChangedCoolLedAoc;
                _control.ChangedWarmLedAoc += ControlOnChangedWarmLedAoc;
                _control.ChangedPowerOnTc += ControlOnChangedPowerOnTc;
                _control.ChangedSystemFailureTc += ControlOnChangedSystemFailureTc;
                _control.ChangedTcWarmest += ControlOnChangedTcWarmest;
                _control.ChangedTcOffset += ControlOnChangedTcOffset;
                _control.ChangedTcCoolest += ControlOnChangedTcCoolest;                
                Controls.Add(_control);
            }
            else
            {
                if (Controls.Contains(_controlwithoutDALI209))
                    return;
                // Same steps for the reduced control, with only the events it exposes;
                // DisposeControls detaches exactly this set.
                _controlwithoutDALI209 = new LordeMex.Features.ZentevikFlexTuneWithoutDALI209()
                {
                    Dock = DockStyle.Top
                };

                _controlwithoutDALI209.ChangedLedStringConfiguration += ControlOnChangedLedStringConfiguration;
                _controlwithoutDALI209.ChangedCoolRatedCurrent += ControlOnChangedCoolRatedCurrent;
                _controlwithoutDALI209.ChangedWarmRatedCurrent += ControlOnChangedWarmRatedCurrent;
                _controlwithoutDALI209.ChangedCoolX += ControlOnChangedCoolX;
                _controlwithoutDALI209.ChangedWarmX += ControlOnChangedWarmX;
                _controlwithoutDALI209.ChangedCoolY += ControlOnChangedCoolY;
                _controlwithoutDALI209.ChangedWarmY += ControlOnChangedWarmY;
                _controlwithoutDALI209.ChangedCoolTc += ControlOnChangedCoolTc;
                _controlwithoutDALI209.ChangedWarmTc += ControlOnChangedWarmTc;
                _controlwithoutDALI209.ChangedCoolRatedLumen += ControlOnChangedCoolRatedLumen;
                _controlwithoutDALI209.ChangedWarmRatedLumen += ControlOnChangedWarmRatedLumen;
                _controlwithoutDALI209.ChangedLightOutputOverTcRange += ControlOnChangedLightOutputOverTcRange;
                _controlwithoutDALI209.ChangedCoolLedLm += ControlOnChangedCoolLedLm;
                _controlwithoutDALI209.ChangedWarmLedLm += ControlOnChangedWarmLedLm;
                _controlwithoutDALI209.ChangedCoolLedAoc += ControlOnChangedCoolLedAoc;
                _controlwithoutDALI209.ChangedWarmLedAoc += ControlOnChangedWarmLedAoc;
                _controlwithoutDALI209.ChangedTcOffset += ControlOnChangedTcOffset;
                Controls.Add(_controlwithoutDALI209);
            }            
            // Init loads the option lists before PutValuesInView writes the LedStringConfiguration
            // and LightOutputOverTcRange values. Privileges are applied last, once the control
            // holds its data.
            Init();
            PutValuesInView();
            InitializePrivileges();
        }
        /// <summary>
        /// Loads the configuration-method list and the light-output-over-Tc list from the view
        /// model into the active control, with events suspended around the writes. Returns without
        /// doing anything if that control has not been created.
        /// </summary>
        private void Init()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                if (_control == null)
                {
                    return;
                }
                _control.SuspendEvents();

                _control.SetConfigurationMethodList(_viewModel.ConfigurationMethodList);
                _control.SetLightOutputOverTcList(_viewModel.LightOutputOverTcList);
                
                _control.ResumeEvents();
            }
            else
            {
                if (_controlwithoutDALI209 == null)
                {
                    return;
                }

                _controlwithoutDALI209.SuspendEvents();

                _controlwithoutDALI209.SetConfigurationMethodList(_viewModel.ConfigurationMethodList);
                _controlwithoutDALI209.SetLightOutputOverTcList(_viewModel.LightOutputOverTcList);
                _controlwithoutDALI209.ResumeEvents();
            }         
        }

        #region Update values

        /// <summary>
        /// Each Update method follows one pattern: map the parameter's status to a border status
        /// through ViewUtility.ParameterStatusToBorderStatus, copy its status message, then write
        /// the value. None of them checks the control for null; they are reached only through
        /// PutValuesInView, which has already done that check.
        /// </summary>
        private void UpdateLedStringConfiguration()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.LedStringConfigurationStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ConfigurationMethod.Status);
                _control.LedStringConfigurationMessage = _viewModel.ConfigurationMethod.StatusMessage;
                // The configuration method value is assigned as it is, with no text formatting,
                // unlike the numeric text fields below.
                _control.LedStringConfiguration = _viewModel.ConfigurationMethod.Value;
            }
            else
            {
                _controlwithoutDALI209.LedStringConfigurationStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ConfigurationMethod.Status);
                _controlwithoutDALI209.LedStringConfigurationMessage = _viewModel.ConfigurationMethod.StatusMessage;
                _controlwithoutDALI209.LedStringConfiguration = _viewModel.ConfigurationMethod.Value;
            }                                 
        }

        /// <summary>
        /// Shows the cool rated current as invariant-culture text, so 700 becomes "700" whatever
        /// the user's locale; ControlOnChangedCoolRatedCurrent parses the text back.
        /// </summary>
        private void UpdateCoolRatedCurrent()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolRatedCurrentStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolRatedCurrent.Status);
                _control.CoolRatedCurrentMessage = _viewModel.CoolRatedCurrent.StatusMessage;
                _control.CoolRatedCurrent = _viewModel.CoolRatedCurrent.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.CoolRatedCurrentStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolRatedCurrent.Status);
                _controlwithoutDALI209.CoolRatedCurrentMessage = _viewModel.CoolRatedCurrent.StatusMessage;
                _controlwithoutDALI209.CoolRatedCurrent = _viewModel.CoolRatedCurrent.Value.ToString(CultureInfo.InvariantCulture);
            }

            // Writes the cool and warm AOC Min/Max again once the rated current is in place; the
            // same refresh follows every rated current and rated lumen update.
            UpdateLightLevelConfigurationMinMax();
        }

        private void UpdateWarmRatedCurrent()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmRatedCurrentStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmRatedCurrent.Status);
                _control.WarmRatedCurrentMessage = _viewModel.WarmRatedCurrent.StatusMessage;
                _control.WarmRatedCurrent = _viewModel.WarmRatedCurrent.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.WarmRatedCurrentStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmRatedCurrent.Status);
                _controlwithoutDALI209.WarmRatedCurrentMessage = _viewModel.WarmRatedCurrent.StatusMessage;
                _controlwithoutDALI209.WarmRatedCurrent = _viewModel.WarmRatedCurrent.Value.ToString(CultureInfo.InvariantCulture);
            }                              
            // Same AOC bound refresh as in UpdateCoolRatedCurrent.
            UpdateLightLevelConfigurationMinMax();
        }

        /// <summary>
        /// The stored coordinate is an integer scaled by XYMultiplyFactor, and dividing it as a
        /// double gives the decimal shown: if the factor were 1000, a stored 380 would display as
        /// "0.38". Status and message are always written, but the text only when
        /// ConfigurationMethod.Value is 0; for any other method the box keeps whatever text it
        /// already had.
        /// </summary>
        private void UpdateCoolX()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolXStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolX.Status);
                _control.CoolXMessage = _viewModel.CoolX.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _control.CoolX =
                        ((_viewModel.CoolX.Value/((double) _viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                _controlwithoutDALI209.CoolXStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolX.Status);
                _controlwithoutDALI209.CoolXMessage = _viewModel.CoolX.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _controlwithoutDALI209.CoolX =
                        ((_viewModel.CoolX.Value / ((double)_viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }            
        }

        /// <summary>
        /// Same scaling and ConfigurationMethod 0 condition as UpdateCoolX, applied to the warm x
        /// coordinate.
        /// </summary>
        private void UpdateWarmX()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmXStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmX.Status);
                _control.WarmXMessage = _viewModel.WarmX.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _control.WarmX =
                        ((_viewModel.WarmX.Value/((double) _viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                _controlwithoutDALI209.WarmXStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmX.Status);
                _controlwithoutDALI209.WarmXMessage = _viewModel.WarmX.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _controlwithoutDALI209.WarmX =
                        ((_viewModel.WarmX.Value / ((double)_viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }            
        }

        /// <summary>
        /// Same scaling and ConfigurationMethod 0 condition as UpdateCoolX, applied to the cool y
        /// coordinate.
        /// </summary>
        private void UpdateCoolY()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolYStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolY.Status);
                _control.CoolYMessage = _viewModel.CoolY.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _control.CoolY =
                       ((_viewModel.CoolY.Value / ((double)_viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                _controlwithoutDALI209.CoolYStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolY.Status);
                _controlwithoutDALI209.CoolYMessage = _viewModel.CoolY.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _controlwithoutDALI209.CoolY =
                       ((_viewModel.CoolY.Value / ((double)_viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }            
        }

        /// <summary>
        /// Same scaling and ConfigurationMethod 0 condition as UpdateCoolX, applied to the warm y
        /// coordinate.
        /// </summary>
        private void UpdateWarmY()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmYStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmY.Status);
                _control.WarmYMessage = _viewModel.WarmY.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _control.WarmY =
                        ((_viewModel.WarmY.Value/((double) _viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                _controlwithoutDALI209.WarmYStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmY.Status);
                _controlwithoutDALI209.WarmYMessage = _viewModel.WarmY.StatusMessage;

                if (_viewModel.ConfigurationMethod.Value == 0)
                {
                    _controlwithoutDALI209.WarmY = ((_viewModel.WarmY.Value / ((double)_viewModel.XYMultiplyFactor))).ToString(CultureInfo.InvariantCulture);
                }
            }          
        }

        /// <summary>
        /// Shows TcPhysicalCoolest in the cool Tc box as invariant text. Because the extra Tc
        /// bounds are pushed only after comparing the coolest and warmest physical values, both
        /// this method and UpdateWarmTc end by re-checking that comparison.
        /// </summary>
        private void UpdateCoolTc()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcPhysicalCoolest.Status);
                _control.CoolTcMessage = _viewModel.TcPhysicalCoolest.StatusMessage;
                _control.CoolTc = _viewModel.TcPhysicalCoolest.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.CoolTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcPhysicalCoolest.Status);
                _controlwithoutDALI209.CoolTcMessage = _viewModel.TcPhysicalCoolest.StatusMessage;
                _controlwithoutDALI209.CoolTc = _viewModel.TcPhysicalCoolest.Value.ToString(CultureInfo.InvariantCulture);
            }
                                   
            // Runs after the new cool value is written; whether any bounds change depends on the
            // comparison in UpdateAdditionalColorConfiguration.
            UpdateAdditionalColorConfiguration();
        }

        private void UpdateWarmTc()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcPhysicalWarmest.Status);
                _control.WarmTcMessage = _viewModel.TcPhysicalWarmest.StatusMessage;               
                _control.WarmTc = _viewModel.TcPhysicalWarmest.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.WarmTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcPhysicalWarmest.Status);
                _controlwithoutDALI209.WarmTcMessage = _viewModel.TcPhysicalWarmest.StatusMessage;
                _controlwithoutDALI209.WarmTc = _viewModel.TcPhysicalWarmest.Value.ToString(CultureInfo.InvariantCulture);
            }


            // Same bound re-check as in UpdateCoolTc, run after the warm value is written.
            UpdateAdditionalColorConfiguration();
        }

        /// <summary>
        /// Pushes Min and Max for PowerOnTc, TcWarmest, TcCoolest and SystemFailureTc only when
        /// TcPhysicalCoolest is strictly greater than TcPhysicalWarmest. With coolest 400 and
        /// warmest 200 the bounds are written; with both at 250, or with coolest below warmest, it
        /// returns and the control keeps its earlier bounds. Both helpers act only for
        /// FeatureVersion 1.
        /// </summary>
        private void UpdateAdditionalColorConfiguration()
        {
            // Update TcWarmest and TcCoolest min-max bounds
            if (_viewModel.TcPhysicalCoolest.Value <= _viewModel.TcPhysicalWarmest.Value)
                return; //Lower TC values correspond to a warmer color temperature

            // Lower bounds for all four fields are written before any upper bound.
            UpdateAdditionalColorConfigurationMin();
            UpdateAdditionalColorConfigurationMax();            
        }

        /// <summary>
        /// Writes the cool rated lumen as invariant text, then refreshes the AOC bounds as the
        /// rated current updates do.
        /// </summary>
        private void UpdateCoolRatedLumen()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolRatedLumenStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolRatedLm.Status);
                _control.CoolRatedLumenMessage = _viewModel.CoolRatedLm.StatusMessage;
                _control.CoolRatedLumen = _viewModel.CoolRatedLm.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.CoolRatedLumenStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolRatedLm.Status);
                _controlwithoutDALI209.CoolRatedLumenMessage = _viewModel.CoolRatedLm.StatusMessage;
                _controlwithoutDALI209.CoolRatedLumen = _viewModel.CoolRatedLm.Value.ToString(CultureInfo.InvariantCulture);
            }

            UpdateLightLevelConfigurationMinMax();
        }

        /// <summary>
        /// Warm counterpart of UpdateCoolRatedLumen, ending with the same AOC bound refresh.
        /// </summary>
        private void UpdateWarmRatedLumen()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmRatedLumenStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmRatedLm.Status);
                _control.WarmRatedLumenMessage = _viewModel.WarmRatedLm.StatusMessage;
                _control.WarmRatedLumen = _viewModel.WarmRatedLm.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.WarmRatedLumenStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmRatedLm.Status);
                _controlwithoutDALI209.WarmRatedLumenMessage = _viewModel.WarmRatedLm.StatusMessage;
                _controlwithoutDALI209.WarmRatedLumen = _viewModel.WarmRatedLm.Value.ToString(CultureInfo.InvariantCulture);
            }          
            UpdateLightLevelConfigurationMinMax();
        }

        /// <summary>
        /// The value is assigned directly rather than formatted; Init has already loaded
        /// LightOutputOverTcList into the control.
        /// </summary>
        private void UpdateLightOutputOverTcRange()
        {
            if (_viewModel.FeatureVersion == 1)
            {                
                _control.LightOutputOverTcRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightOutputOverTc.Status);
                _control.LightOutputOverTcRangeMessage = _viewModel.LightOutputOverTc.StatusMessage;
                _control.LightOutputOverTcRange = _viewModel.LightOutputOverTc.Value;
            }
            else
            {
                _controlwithoutDALI209.LightOutputOverTcRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightOutputOverTc.Status);
                _controlwithoutDALI209.LightOutputOverTcRangeMessage = _viewModel.LightOutputOverTc.StatusMessage;
                _controlwithoutDALI209.LightOutputOverTcRange = _viewModel.LightOutputOverTc.Value;
            }
        }

        /// <summary>
        /// Invariant-culture text that ControlOnChangedCoolLedLm parses back as a ushort.
        /// </summary>
        private void UpdateCoolLedLm()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolLedLmStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolLedLm.Status);
                _control.CoolLedLmMessage = _viewModel.CoolLedLm.StatusMessage;
                _control.CoolLedLm = _viewModel.CoolLedLm.Value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _controlwithoutDALI209.CoolLedLmStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolLedLm.Status);
                _controlwithoutDALI209.CoolLedLmMessage = _viewModel.CoolLedLm.StatusMessage;
                _controlwithoutDALI209.CoolLedLm = _viewModel.CoolLedLm.Value.ToString(CultureInfo.InvariantCulture);
            }          
        }

        /// <summary>
        /// Invariant-culture text that ControlOnChangedWarmLedLm parses back as a ushort.
        /// </summary>
        private void UpdateWarmLedLm()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmLedLmStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmLedLm.Status);
                _control.WarmLedLmMessage = _viewModel.WarmLedLm.StatusMessage;
                _control.WarmLedLm = _viewModel.WarmLedLm.Value.ToString(CultureInfo.InvariantCulture); 
            }
            else
            {
                _controlwithoutDALI209.WarmLedLmStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmLedLm.Status);
                _controlwithoutDALI209.WarmLedLmMessage = _viewModel.WarmLedLm.StatusMessage;
                _controlwithoutDALI209.WarmLedLm = _viewModel.WarmLedLm.Value.ToString(CultureInfo.InvariantCulture);
            }            
        }

        /// <summary>
        /// Writes the cool AOC value directly. Its Min/Max were already set by
        /// UpdateLightLevelConfigurationMinMax through the rated current and lumen updates earlier
        /// in PutValuesInView.
        /// </summary>
        private void UpdateCoolLedAoc()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolLedAocStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolAOC.Status);
                _control.CoolLedAocMessage = _viewModel.CoolAOC.StatusMessage;
                _control.CoolLedAoc = _viewModel.CoolAOC.Value;
            }
            else
            {
                _controlwithoutDALI209.CoolLedAocStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CoolAOC.Status);
                _controlwithoutDALI209.CoolLedAocMessage = _viewModel.CoolAOC.StatusMessage;
                _controlwithoutDALI209.CoolLedAoc = _viewModel.CoolAOC.Value;
            }            
        }

        /// <summary>
        /// Warm counterpart of UpdateCoolLedAoc, with bounds also set earlier in PutValuesInView.
        /// </summary>
        private void UpdateWarmLedAoc()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.WarmLedAocStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmAOC.Status);
                _control.WarmLedAocMessage = _viewModel.WarmAOC.StatusMessage;
                _control.WarmLedAoc = _viewModel.WarmAOC.Value;
            }
            else
            {
                _controlwithoutDALI209.WarmLedAocStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WarmAOC.Status);
                _controlwithoutDALI209.WarmLedAocMessage = _viewModel.WarmAOC.StatusMessage;
                _controlwithoutDALI209.WarmLedAoc = _viewModel.WarmAOC.Value;
            }                                    
        }

        /// <summary>
        /// Does nothing unless FeatureVersion is 1, since the reduced control has no power-on Tc
        /// field; its bounds come from UpdateAdditionalColorConfiguration.
        /// </summary>
        private void UpdatePowerOnTc()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.PowerOnTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.PowerOnTc.Status);
                _control.PowerOnTcMessage = _viewModel.PowerOnTc.StatusMessage;
                _control.PowerOnTc = _viewModel.PowerOnTc.Value;
            }
        }

        /// <summary>
        /// Version-1 only, like UpdatePowerOnTc; its bounds come from
        /// UpdateAdditionalColorConfiguration.
        /// </summary>
        private void UpdateSystemFailureTc()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.SystemFailureTcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SystemFailureTc.Status);
                _control.SystemFailureTcMessage = _viewModel.SystemFailureTc.StatusMessage;
                _control.SystemFailureTc = _viewModel.SystemFailureTc.Value;
            }
        }

        /// <summary>
        /// Version-1 only; written after UpdateCoolTc and UpdateWarmTc, which may already have
        /// pushed its Min/Max.
        /// </summary>
        private void UpdateTcCoolest()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.TcCoolestStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcCoolest.Status);
                _control.TcCoolestMessage = _viewModel.TcCoolest.StatusMessage;
                _control.TcCoolest = _viewModel.TcCoolest.Value;
            }
        }

        /// <summary>
        /// Version-1 only; written after UpdateCoolTc and UpdateWarmTc, which may already have
        /// pushed its Min/Max.
        /// </summary>
        private void UpdateTcWarmest()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.TcWarmestStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcWarmest.Status);
                _control.TcWarmestMessage = _viewModel.TcWarmest.StatusMessage;
                _control.TcWarmest = _viewModel.TcWarmest.Value;                
            }
        }

        /// <summary>
        /// Runs for both control types and is the last value PutValuesInView writes.
        /// </summary>
        private void UpdateTcOffset()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.TcOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcOffset.Status);
                _control.TcOffsetMessage = _viewModel.TcOffset.StatusMessage;
                _control.TcOffset = _viewModel.TcOffset.Value;                
            }
            else
            {
                _controlwithoutDALI209.TcOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TcOffset.Status);
                _controlwithoutDALI209.TcOffsetMessage = _viewModel.TcOffset.StatusMessage;
                _controlwithoutDALI209.TcOffset = _viewModel.TcOffset.Value;
            }
           
        }
        
        /// <summary>
        /// Copies each version-1 Tc parameter's Min into the control; it is reached only through
        /// UpdateAdditionalColorConfiguration once its comparison passes.
        /// </summary>
        private void UpdateAdditionalColorConfigurationMin()
        {
            if(_viewModel.FeatureVersion == 1)
            {
                _control.PowerOnTcMin = _viewModel.PowerOnTc.Min;
                _control.TcWarmestMin = _viewModel.TcWarmest.Min;
                _control.TcCoolestMin = _viewModel.TcCoolest.Min;
                _control.SystemFailureTcMin = _viewModel.SystemFailureTc.Min;
            }
        }

        /// <summary>
        /// Copies each version-1 Tc parameter's Max into the control, right after the matching Min
        /// values.
        /// </summary>
        private void UpdateAdditionalColorConfigurationMax()
        {
            if(_viewModel.FeatureVersion == 1)
            {
                _control.PowerOnTcMax = _viewModel.PowerOnTc.Max;
                _control.TcWarmestMax = _viewModel.TcWarmest.Max;
                _control.TcCoolestMax = _viewModel.TcCoolest.Max;
                _control.SystemFailureTcMax = _viewModel.SystemFailureTc.Max;
            }
        }

        /// <summary>
        /// Copies the cool and warm AOC Min and Max into the active control. PutValuesInView
        /// reaches it through each rated current and rated lumen update, so the AOC limits match
        /// what the view model reports at that point.
        /// </summary>
        private void UpdateLightLevelConfigurationMinMax()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _control.CoolAocLedMin = _viewModel.CoolAOC.Min;
                _control.CoolAocLedMax = _viewModel.CoolAOC.Max;
                _control.WarmAocLedMin = _viewModel.WarmAOC.Min;
                _control.WarmAocLedMax = _viewModel.WarmAOC.Max;
            }
            else
            {
                _controlwithoutDALI209.CoolAocLedMin = _viewModel.CoolAOC.Min;
                _controlwithoutDALI209.CoolAocLedMax = _viewModel.CoolAOC.Max;
                _controlwithoutDALI209.WarmAocLedMin = _viewModel.WarmAOC.Min;
                _controlwithoutDALI209.WarmAocLedMax = _viewModel.WarmAOC.Max;
            }            
        }
        #endregion

        #region privileges

        /// <summary>
        /// Enables or disables editing on the active control depending on whether the privileges
        /// adapter allows ConfigurationModify on the TunableWhite feature. The check runs once,
        /// from AddControls, and returns early if no control exists.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_viewModel.FeatureVersion == 1)
            {
                if (_control == null)
                {
                    return;
                }
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.TunableWhite, FeatureOperation.ConfigurationModify);
            }
            else
            {
                if (_controlwithoutDALI209 == null)
                {
                    return;
                }

                _controlwithoutDALI209.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.TunableWhite, FeatureOperation.ConfigurationModify);
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Handlers ignore sender and read the new value from the control field that matches
        /// FeatureVersion. Here the configuration value is narrowed to a byte; in C#'s default
        /// unchecked context a value above 255 keeps only its low eight bits.
        /// </summary>
        private void ControlOnChangedLedStringConfiguration(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.ConfigurationMethod.Value = (byte)_control.LedStringConfiguration;
            }
            else
            {
                _viewModel.ConfigurationMethod.Value = (byte)_controlwithoutDALI209.LedStringConfiguration;
                
            }           
        }

        /// <summary>
        /// Reverses the display scaling. The text is parsed with the invariant culture, so a dot is
        /// the decimal separator, then multiplied by XYMultiplyFactor and rounded before being
        /// stored as a ushort. If the factor were 1000, "0.3125" would give 312.5, which
        /// Math.Round's default to-even rule turns into 312. Text that does not parse leaves CoolX
        /// unchanged.
        /// </summary>
        private void ControlOnChangedCoolX(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                double val;
                if (Double.TryParse(_control.CoolX, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.CoolX.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }
            else
            {
                double val;
                if (Double.TryParse(_controlwithoutDALI209.CoolX, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.CoolX.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }                     
        }

        /// <summary>
        /// Same invariant parse, scaling and rounding as ControlOnChangedCoolX, stored into WarmX;
        /// unparsable text leaves it unchanged.
        /// </summary>
        private void ControlOnChangedWarmX(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                double val;
                if (Double.TryParse(_control.WarmX, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.WarmX.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }
            else
            {
                double val;
                if (Double.TryParse(_controlwithoutDALI209.WarmX, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.WarmX.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }           
        }

        /// <summary>
        /// Same invariant parse, scaling and rounding as ControlOnChangedCoolX, stored into CoolY.
        /// </summary>
        private void ControlOnChangedCoolY(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                double val;
                if (Double.TryParse(_control.CoolY, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.CoolY.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }
            else
            {
                double val;
                if (Double.TryParse(_controlwithoutDALI209.CoolY, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.CoolY.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }
                                
        }

        /// <summary>
        /// Same invariant parse, scaling and rounding as ControlOnChangedCoolX, stored into WarmY.
        /// </summary>
        private void ControlOnChangedWarmY(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                double val;
                if (Double.TryParse(_control.WarmY, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.WarmY.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }
            else
            {
                double val;
                if (Double.TryParse(_controlwithoutDALI209.WarmY, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    _viewModel.WarmY.Value = (ushort)Math.Round(val * _viewModel.XYMultiplyFactor);
                }
            }                                
        }

        /// <summary>
        /// Parses the text as an Int32 with the current culture's default integer rules; an empty
        /// or non-numeric entry is ignored and TcPhysicalCoolest keeps its value. This handler does
        /// not re-run UpdateAdditionalColorConfiguration, so the extra Tc bounds in the control
        /// change only on a later PutValuesInView.
        /// </summary>
        private void ControlOnChangedCoolTc(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                int val;
                if (Int32.TryParse(_control.CoolTc, out val))
                {
                    _viewModel.TcPhysicalCoolest.Value = val;
                }
            }
            else
            {
                int val;
                if (Int32.TryParse(_controlwithoutDALI209.CoolTc, out val))
                {
                    _viewModel.TcPhysicalCoolest.Value = val;
                }
            }          
        }

        /// <summary>
        /// Same Int32 parsing as ControlOnChangedCoolTc, stored into TcPhysicalWarmest; invalid
        /// text is ignored.
        /// </summary>
        private void ControlOnChangedWarmTc(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                int val;
                if (Int32.TryParse(_control.WarmTc, out val))
                {
                    _viewModel.TcPhysicalWarmest.Value = val;
                }
            }
            else
            {
                int val;
                if (Int32.TryParse(_controlwithoutDALI209.WarmTc, out val))
                {
                    _viewModel.TcPhysicalWarmest.Value = val;
                }
            }

                                
        }

        /// <summary>
        /// Same Int32 parsing as the Tc handlers; invalid text leaves CoolRatedLm unchanged, and
        /// the AOC bounds in the control are not refreshed here.
        /// </summary>
        private void ControlOnChangedCoolRatedLumen(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                Int32 val;
                if (Int32.TryParse(_control.CoolRatedLumen, out val))
                {
                    _viewModel.CoolRatedLm.Value = val;
                }
            }
            else
            {
                Int32 val;
                if (Int32.TryParse(_controlwithoutDALI209.CoolRatedLumen, out val))
                {
                    _viewModel.CoolRatedLm.Value = val;
                }
            }          
        }

        /// <summary>
        /// Warm counterpart of ControlOnChangedCoolRatedLumen, stored into WarmRatedLm.
        /// </summary>
        private void ControlOnChangedWarmRatedLumen(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                Int32 val;
                if (Int32.TryParse(_control.WarmRatedLumen, out val))
                {
                    _viewModel.WarmRatedLm.Value = val;
                }
            }
            else
            {
                Int32 val;
                if (Int32.TryParse(_controlwithoutDALI209.WarmRatedLumen, out val))
                {
                    _viewModel.WarmRatedLm.Value = val;
                }
            }

                           
        }

        /// <summary>
        /// Parses the rated current as an Int32. The AOC bounds shown by the control are refreshed
        /// only by the Update methods, not by this handler.
        /// </summary>
        private void ControlOnChangedCoolRatedCurrent(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                Int32 val;
                if (Int32.TryParse(_control.CoolRatedCurrent, out val))
                {
                    _viewModel.CoolRatedCurrent.Value = val;
                }
            }
            else
            {
                Int32 val;
                if (Int32.TryParse(_controlwithoutDALI209.CoolRatedCurrent, out val))
                {
                    _viewModel.CoolRatedCurrent.Value = val;
                }
            }           
        }

        /// <summary>
        /// Warm counterpart of ControlOnChangedCoolRatedCurrent, stored into WarmRatedCurrent.
        /// </summary>
        private void ControlOnChangedWarmRatedCurrent(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                Int32 val;
                if (Int32.TryParse(_control.WarmRatedCurrent, out val))
                {
                    _viewModel.WarmRatedCurrent.Value = val;
                }
            }
            else
            {
                Int32 val;
                if (Int32.TryParse(_controlwithoutDALI209.WarmRatedCurrent, out val))
                {
                    _viewModel.WarmRatedCurrent.Value = val;
                }
            }                         
        }

        /// <summary>
        /// Narrows the control's selection to a byte before storing it, with no parsing step that
        /// could fail.
        /// </summary>
        private void ControlOnChangedLightOutputOverTcRange(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.LightOutputOverTc.Value = (byte)_control.LightOutputOverTcRange;
            }
            else
            {
                _viewModel.LightOutputOverTc.Value = (byte)_controlwithoutDALI209.LightOutputOverTcRange;
            }                                
        }

        /// <summary>
        /// UInt16.TryParse rejects negative numbers and anything above 65535, so such entries leave
        /// CoolLedLm unchanged instead of wrapping.
        /// </summary>
        private void ControlOnChangedCoolLedLm(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                ushort val;
                if (UInt16.TryParse(_control.CoolLedLm, out val))
                {
                    _viewModel.CoolLedLm.Value = val;
                }
            }
            else
            {
                ushort val;
                if (UInt16.TryParse(_controlwithoutDALI209.CoolLedLm, out val))
                {
                    _viewModel.CoolLedLm.Value = val;
                }
            }
                             
        }

        /// <summary>
        /// Same UInt16 parsing as ControlOnChangedCoolLedLm, stored into WarmLedLm.
        /// </summary>
        private void ControlOnChangedWarmLedLm(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                ushort val;
                if (UInt16.TryParse(_control.WarmLedLm, out val))
                {
                    _viewModel.WarmLedLm.Value = val;
                }
            }
            else
            {
                ushort val;
                if (UInt16.TryParse(_controlwithoutDALI209.WarmLedLm, out val))
                {
                    _viewModel.WarmLedLm.Value = val;
                }
            }                          
        }

        /// <summary>
        /// Casts the control's AOC value straight to ushort; with no parsing step, every event
        /// writes a value.
        /// </summary>
        private void ControlOnChangedCoolLedAoc(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.CoolAOC.Value = (ushort)_control.CoolLedAoc;
            }
            else
            {
                _viewModel.CoolAOC.Value = (ushort)_controlwithoutDALI209.CoolLedAoc;
            }                                
        }

        /// <summary>
        /// Warm counterpart of ControlOnChangedCoolLedAoc, with the same direct ushort cast.
        /// </summary>
        private void ControlOnChangedWarmLedAoc(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.WarmAOC.Value = (ushort)_control.WarmLedAoc;
            }
            else
            {
                _viewModel.WarmAOC.Value = (ushort)_controlwithoutDALI209.WarmLedAoc;
            }           
        }
        
        /// <summary>
        /// Attached only to the version-1 control, and the version check repeats that rule before
        /// the ushort cast.
        /// </summary>
        private void ControlOnChangedPowerOnTc(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.PowerOnTc.Value = (ushort)_control.PowerOnTc;
            }
        }

        /// <summary>
        /// Version-1 only, like ControlOnChangedPowerOnTc, storing the system-failure Tc as a
        /// ushort.
        /// </summary>
        private void ControlOnChangedSystemFailureTc(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.SystemFailureTc.Value = (ushort)_control.SystemFailureTc;
            }
        }

        /// <summary>
        /// Version-1 only; stores the control's coolest Tc as a ushort.
        /// </summary>
        private void ControlOnChangedTcCoolest(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.TcCoolest.Value = (ushort)_control.TcCoolest;
            }
        }

        /// <summary>
        /// Version-1 only; stores the control's warmest Tc as a ushort.
        /// </summary>
        private void ControlOnChangedTcWarmest(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.TcWarmest.Value = (ushort)_control.TcWarmest;
            }
        }

        /// <summary>
        /// Narrowed to short, a signed type, so the offset can be negative; both control types
        /// raise this event.
        /// </summary>
        private void ControlOnChangedTcOffset(object sender, EventArgs e)
        {
            if (_viewModel.FeatureVersion == 1)
            {
                _viewModel.TcOffset.Value = (short)_control.TcOffset;
            }
            else
            {
                _viewModel.TcOffset.Value = (short)_controlwithoutDALI209.TcOffset;
            }            
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TunableWhiteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "TunableWhiteView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
