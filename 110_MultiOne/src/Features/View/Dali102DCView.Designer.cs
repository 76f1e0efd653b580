using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FeatureDali102DC;
using Dali102DCViewModelDefaults = FeatureDali102.Dali102ViewModelDefaults;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
	internal class Dali102DCView: ViewBase
	{
		private readonly Dali102DCViewModel _viewModel;
		private readonly IPrivilegesAdapter _privileges;
		private ZentevikDali102DCControl _control;

		internal Dali102DCView(Dali102DCViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
		{
			_viewModel = viewModel;
			_privileges = privileges;
			InitializeComponent();
			AddControls();
		}


        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ChangedPowerOnLevel -= ControlOnChangedPowerOnLevel;
                _control.ChangedSystemFailureLevel -= ControlOnChangedSystemFailureLevel;
                _control.ChangedMinLevel -= ControlOnChangedMinLevel;
                _control.ChangedMaxLevel -= ControlOnChangedMaxLevel;
                _control.ChangedFadeTime -= ControlOnChangedFadeTime;
                _control.ChangedFadeRate -= ControlOnChangedFadeRate;
                _control.ChangedExtendedFadeTimeBase -= ControlOnChangedExtendedFadeTimeBase;
                _control.ChangedExtendedFadeTimeMultiplier -= ControlOnChangedExtendedFadeTimeMultiplier;
                _control.ChangedOperatingMode -= OnControlOnChangedOperatingMode;
                _control.ChangedShortAddress -= ControlOnChangedShortAddress;
                _control.ChangedScenes -= ControlOnChangedScenes;
                _control.ChangedGearGroups -= ControlOnChangedGearGroups;
                _control.ChangedPowerOnLevel2 -= ControlOnChangedPowerOnLevel2;
                _control.ChangedSystemFailureLevel2 -= ControlOnChangedSystemFailureLevel2;
                _control.ChangedMinLevel2 -= ControlOnChangedMinLevel2;
                _control.ChangedMaxLevel2 -= ControlOnChangedMaxLevel2;
                _control.ChangedFadeTime2 -= ControlOnChangedFadeTime2;
                _control.ChangedFadeRate2 -= ControlOnChangedFadeRate2;
                _control.ChangedExtendedFadeTimeBase2 -= ControlOnChangedExtendedFadeTimeBase2;
                _control.ChangedExtendedFadeTimeMultiplier2 -= ControlOnChangedExtendedFadeTimeMultiplier2;
                _control.ChangedOperatingMode2 -= OnControlOnChangedOperatingMode2;
                _control.ChangedShortAddress2 -= ControlOnChangedShortAddress2;
                _control.ChangedScenes2 -= ControlOnChangedScenes2;
                _control.ChangedGearGroups2 -= ControlOnChangedGearGroups2;
            }
            return true;
        }

        protected override sealed void PutValuesInView()
		{
	            if (_control == null)
	                return;
	            _control.SuspentEvents();
	            UpdatePowerOnLevel();
	            UpdateSystemFailureLevel();
	            UpdateMaxLevel();
	            UpdateMinLevel();
	            UpdateComboBoxes();
	            UpdateOthers();
	            UpdateScenes();
	            UpdateGroups();
	            UpdatePowerOnLevel2();
	            UpdateSystemFailureLevel2();
	            UpdateMaxLevel2();
	            UpdateMinLevel2();
	            UpdateComboBoxes2();
	            UpdateOthers2();
	            UpdateScenes2();
	            UpdateGroups2();
	            _control.ResumeEvents();

        }

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (Created)
			{
				Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
			}
		}

		private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
		{
		    SetUpdateState(true);
		    _control.SuspentEvents();
            if (e.PropertyName == FeatureSet.Dali102DC.PowerOnLevel_1)
		        UpdatePowerOnLevel();
		    if (e.PropertyName == FeatureSet.Dali102DC.SystemFailureLevel_1)
		        UpdateSystemFailureLevel();
		    if (e.PropertyName == FeatureSet.Dali102DC.MaxLevel_1)
		        UpdateMaxLevel();
		    if (e.PropertyName == FeatureSet.Dali102DC.MinLevel_1)
		        UpdateMinLevel();
		    if (e.PropertyName == FeatureSet.Dali102DC.ShortAddress_1 || e.PropertyName == FeatureSet.Dali102DC.OperatingMode_1)
		        UpdateOthers();
		    if (e.PropertyName == FeatureSet.Dali102DC.FadeTime_1 ||
		        e.PropertyName == FeatureSet.Dali102DC.FadeRate_1 || e.PropertyName == FeatureSet.Dali102DC.ExtendedFadeTimeBase_1 ||
		        e.PropertyName == FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_1)
		        UpdateComboBoxes();
            if (e.PropertyName.Contains("Scene"))
		        UpdateScenes();
		    if (e.PropertyName.Contains("Group"))
		        UpdateGroups();
            if (e.PropertyName == FeatureSet.Dali102DC.PowerOnLevel_2)
                UpdatePowerOnLevel2();
		    if (e.PropertyName == FeatureSet.Dali102DC.SystemFailureLevel_2)
		        UpdateSystemFailureLevel2();
		    if (e.PropertyName == FeatureSet.Dali102DC.MaxLevel_2)
		        UpdateMaxLevel2();
		    if (e.PropertyName == FeatureSet.Dali102DC.MinLevel_2)
		        UpdateMinLevel2();
		    if (e.PropertyName == FeatureSet.Dali102DC.ShortAddress_2 || e.PropertyName == FeatureSet.Dali102DC.OperatingMode_2)
		        UpdateOthers2();
		    if (e.PropertyName == FeatureSet.Dali102DC.FadeTime_2 ||
		        e.PropertyName == FeatureSet.Dali102DC.FadeRate_2 || e.PropertyName == FeatureSet.Dali102DC.ExtendedFadeTimeBase_2 ||
		        e.PropertyName == FeatureSet.Dali102DC.ExtendedFadeTimeMultiplier_2)
		        UpdateComboBoxes2();
            if (e.PropertyName.Contains("Scene2"))
		        UpdateScenes2();
		    if (e.PropertyName.Contains("Group2"))
		        UpdateGroups2();
		    _control.ResumeEvents();
		    SetUpdateState(false);
            InvokeViewUpdateCompleted();
		}

		private void AddControls()
		{
			if (Controls.Contains(_control))
				return;

			_control = new ZentevikDali102DCControl { Dock = DockStyle.Top };
			_control.ChangedPowerOnLevel += ControlOnChangedPowerOnLevel;
			_control.ChangedSystemFailureLevel += ControlOnChangedSystemFailureLevel;
			_control.ChangedMinLevel += ControlOnChangedMinLevel;
			_control.ChangedMaxLevel += ControlOnChangedMaxLevel;
			_control.ChangedFadeTime += ControlOnChangedFadeTime;
			_control.ChangedFadeRate += ControlOnChangedFadeRate;
			_control.ChangedExtendedFadeTimeBase += ControlOnChangedExtendedFadeTimeBase;
			_control.ChangedExtendedFadeTimeMultiplier += ControlOnChangedExtendedFadeTimeMultiplier;
			_control.ChangedOperatingMode += OnControlOnChangedOperatingMode;
			_control.ChangedShortAddress += ControlOnChangedShortAddress;
			_control.ChangedScenes += ControlOnChangedScenes;
			_control.ChangedGearGroups += ControlOnChangedGearGroups;
		  _control.ChangedPowerOnLevel2 += ControlOnChangedPowerOnLevel2;
            _control.ChangedSystemFailureLevel2 += ControlOnChangedSystemFailureLevel2;
            _control.ChangedMinLevel2 += ControlOnChangedMinLevel2;
            _control.ChangedMaxLevel2 += ControlOnChangedMaxLevel2;
            _control.ChangedFadeTime2 += ControlOnChangedFadeTime2;
            _control.ChangedFadeRate2 += ControlOnChangedFadeRate2;
            _control.ChangedExtendedFadeTimeBase2 += ControlOnChangedExtendedFadeTimeBase2;
            _control.ChangedExtendedFadeTimeMultiplier2 += ControlOnChangedExtendedFadeTimeMultiplier2;
            _control.ChangedOperatingMode2 += OnControlOnChangedOperatingMode2;
            _control.ChangedShortAddress2 += ControlOnChangedShortAddress2;
            _control.ChangedScenes2 += ControlOnChangedScenes2;
            _control.ChangedGearGroups2 += ControlOnChangedGearGroups2;

            Controls.Add(_control);

            _control.SuspentEvents();
            _control.FadeTimeConfigurations(Dali102DCViewModelDefaults.DefaultConfigurations);
            _control.FadeRateConfigurations(Dali102DCViewModelDefaults.FadeRateConfigurations);
            _control.ExtendedFadeTimeBaseConfigurations(Dali102DCViewModelDefaults.DefaultConfigurations);
            _control.ExtendedFadeTimeMuliplierConfigurations(Dali102DCViewModelDefaults.ExtendedFadeTimeMultiplierConfigurations);
            _control.FadeTime2Configurations(Dali102DCViewModelDefaults.DefaultConfigurations);
            _control.FadeRate2Configurations(Dali102DCViewModelDefaults.FadeRateConfigurations);
            _control.ExtendedFadeTimeBase2Configurations(Dali102DCViewModelDefaults.DefaultConfigurations);
            _control.ExtendedFadeTimeMuliplier2Configurations(Dali102DCViewModelDefaults.ExtendedFadeTimeMultiplierConfigurations);
            _control.ResumeEvents();

            PutValuesInView();
		    InitializePrivileges();
		}

		private void UpdatePowerOnLevel()
		{
			_control.PowerOnLevelMax = _viewModel.PowerOnLevel.Max-1; // take care of Rest value
			_control.PowerOnLevelMin = (int)_viewModel.PowerOnLevel.Min;
			_control.PowerOnLevelStatus = _viewModel.PowerOnLevel.Status.ParameterStatusToBorderStatus();
			_control.PowerOnLevelStatusMessage = _viewModel.PowerOnLevel.StatusMessage;
			_control.PowerOnLevel = (int)_viewModel.PowerOnLevel.Value;
		}

		private void UpdatePowerOnLevel2()
		{
			_control.PowerOnLevelMax2 = _viewModel.PowerOnLevel_2.Max-1; // take care of Rest value
			_control.PowerOnLevelMin2 = (int)_viewModel.PowerOnLevel_2.Min;
			_control.PowerOnLevelStatus2 = _viewModel.PowerOnLevel_2.Status.ParameterStatusToBorderStatus();
			_control.PowerOnLevelStatusMessage2 = _viewModel.PowerOnLevel_2.StatusMessage;
			_control.PowerOnLevel2 = (int)_viewModel.PowerOnLevel_2.Value;
		}

        private void UpdateSystemFailureLevel()
        {
            _control.SystemFailureLevelMax = _viewModel.SystemFailureLevel.Max-1; // take care of Rest value
            _control.SystemFailureLevelMin = (int)_viewModel.SystemFailureLevel.Min;
            _control.SystemFailureLevelStatus = _viewModel.SystemFailureLevel.Status.ParameterStatusToBorderStatus();
            _control.SystemFailureLevelStatusMessage = _viewModel.SystemFailureLevel.StatusMessage;
            _control.SystemFailureLevel = (int)_viewModel.SystemFailureLevel.Value;
        }

	    private void UpdateSystemFailureLevel2()
	    {
	        _control.SystemFailureLevelMax2 = _viewModel.SystemFailureLevel_2.Max-1; // take care of Rest value
	        _control.SystemFailureLevelMin2 = (int)_viewModel.SystemFailureLevel_2.Min;
	        _control.SystemFailureLevelStatus2 = _viewModel.SystemFailureLevel_2.Status.ParameterStatusToBorderStatus();
	        _control.SystemFailureLevelStatusMessage2 = _viewModel.SystemFailureLevel_2.StatusMessage;
	        _control.SystemFailureLevel2 = (int)_viewModel.SystemFailureLevel_2.Value;
	    }

		private void UpdateMaxLevel()
		{
			_control.MaxLevelMax = (int)_viewModel.MaxLevel.Max;
			_control.MaxLevelMin = (int)_viewModel.MaxLevel.Min;
			_control.MaxLevelStatus = _viewModel.MaxLevel.Status.ParameterStatusToBorderStatus();
			_control.MaxLevelStatusMessage = _viewModel.MaxLevel.StatusMessage;
			_control.MaxLevelMinInner = (int)_viewModel.MinLevel.Value;
			_control.MinLevelMaxInner = (int)_viewModel.MaxLevel.Value;
			_control.MaxLevel = (int)_viewModel.MaxLevel.Value;
		}

	    private void UpdateMaxLevel2()
	    {
	        _control.MaxLevelMax2 = (int)_viewModel.MaxLevel_2.Max;
	        _control.MaxLevelMin2 = (int)_viewModel.MaxLevel_2.Min;
	        _control.MaxLevelStatus2 = _viewModel.MaxLevel_2.Status.ParameterStatusToBorderStatus();
	        _control.MaxLevelStatusMessage2 = _viewModel.MaxLevel_2.StatusMessage;
	        _control.MaxLevelMinInner2 = (int)_viewModel.MinLevel_2.Value;
	        _control.MinLevelMaxInner2 = (int)_viewModel.MaxLevel_2.Value;
	        _control.MaxLevel2 = (int)_viewModel.MaxLevel_2.Value;
	    }
        
        private void UpdateMinLevel()
		{
			_control.MinLevelMax = (int)_viewModel.MinLevel.Max;
			_control.MinLevelMin = (int)_viewModel.MinLevel.Min;
			_control.MinLevelStatus = _viewModel.MinLevel.Status.ParameterStatusToBorderStatus();
			_control.MinLevelStatusMessage = _viewModel.MinLevel.StatusMessage;
			_control.MinLevelMaxInner = (int)_viewModel.MaxLevel.Value;
			_control.MaxLevelMinInner = (int)_viewModel.MinLevel.Value;
			_control.MinLevel = (int)_viewModel.MinLevel.Value;
		}

        private void UpdateMinLevel2()
        {
            _control.MinLevelMax2 = (int)_viewModel.MinLevel_2.Max;
            _control.MinLevelMin2 = (int)_viewModel.MinLevel_2.Min;
            _control.MinLevelStatus2 = _viewModel.MinLevel_2.Status.ParameterStatusToBorderStatus();
            _control.MinLevelStatusMessage2 = _viewModel.MinLevel_2.StatusMessage;
            _control.MinLevelMaxInner2 = (int)_viewModel.MaxLevel_2.Value;
            _control.MaxLevelMinInner2 = (int)_viewModel.MinLevel_2.Value;
            _control.MinLevel2 = (int)_viewModel.MinLevel_2.Value;
        }


	    private void UpdateComboBoxes()
		{
			_control.FadeTime = (int)_viewModel.FadeTime.Value;
			_control.FadeTimeStatus = _viewModel.FadeTime.Status.ParameterStatusToBorderStatus();
			_control.FadeTimeStatusMessage = _viewModel.FadeTime.StatusMessage;

			_control.FadeRate = (int)_viewModel.FadeRate.Value;
			_control.FadeRateStatus = _viewModel.FadeRate.Status.ParameterStatusToBorderStatus();
			_control.FadeRateStatusMessage = _viewModel.FadeRate.StatusMessage;

			_control.ExtendedFadeTimeBase = (int)_viewModel.ExtendedFadeTimeBase.Value;
			_control.ExtendedFadeTimeBaseStatus = _viewModel.ExtendedFadeTimeBase.Status.ParameterStatusToBorderStatus();
			_control.ExtendedFadeTimeBaseStatusMessage = _viewModel.ExtendedFadeTimeBase.StatusMessage;

			_control.ExtendedFadeTimeMultiplier = (int)_viewModel.ExtendedFadeTimeMultiplier.Value;
			_control.ExtendedFadeTimeMultiplierStatus = _viewModel.ExtendedFadeTimeMultiplier.Status.ParameterStatusToBorderStatus();
			_control.ExtendedFadeTimeMultiplierStatusMessage = _viewModel.ExtendedFadeTimeMultiplier.StatusMessage;
		}

        private void UpdateComboBoxes2()
        {
            _control.FadeTime2 = (int)_viewModel.FadeTime_2.Value;
            _control.FadeTimeStatus2 = _viewModel.FadeTime_2.Status.ParameterStatusToBorderStatus();
            _control.FadeTimeStatusMessage2 = _viewModel.FadeTime_2.StatusMessage;

            _control.FadeRate2 = (int)_viewModel.FadeRate_2.Value;
            _control.FadeRateStatus2 = _viewModel.FadeRate_2.Status.ParameterStatusToBorderStatus();
            _control.FadeRateStatusMessage2 = _viewModel.FadeRate_2.StatusMessage;

            _control.ExtendedFadeTimeBase2 = (int)_viewModel.ExtendedFadeTimeBase_2.Value;
            _control.ExtendedFadeTimeBaseStatus2 = _viewModel.ExtendedFadeTimeBase_2.Status.ParameterStatusToBorderStatus();
            _control.ExtendedFadeTimeBaseStatusMessage2 = _viewModel.ExtendedFadeTimeBase_2.StatusMessage;

            _control.ExtendedFadeTimeMultiplier2 = (int)_viewModel.ExtendedFadeTimeMultiplier_2.Value;
            _control.ExtendedFadeTimeMultiplierStatus2 = _viewModel.ExtendedFadeTimeMultiplier_2.Status.ParameterStatusToBorderStatus();
            _control.ExtendedFadeTimeMultiplierStatusMessage2 = _viewModel.ExtendedFadeTimeMultiplier_2.StatusMessage;
        }

	    private void UpdateOthers()
		{
			_control.OperatingMode = _viewModel.OperatingMode.Value;
			_control.OperatingModeMax = _viewModel.OperatingMode.Max;
			_control.OperatingModeStatus = _viewModel.OperatingMode.Status.ParameterStatusToBorderStatus();
			_control.OperatingModeStatusMessage = _viewModel.OperatingMode.StatusMessage;

			_control.ShortAddress = _viewModel.ShortAddress.Value;
			_control.ShortAddressMax = _viewModel.ShortAddress.Max;
			_control.ShortAddressStatus = _viewModel.ShortAddress.Status.ParameterStatusToBorderStatus();
			_control.ShortAddressStatusMessage = _viewModel.ShortAddress.StatusMessage;
		}

        private void UpdateOthers2()
        {
            _control.OperatingMode2 = _viewModel.OperatingMode_2.Value;
            _control.OperatingModeMax2 = _viewModel.OperatingMode_2.Max;
            _control.OperatingModeStatus2 = _viewModel.OperatingMode_2.Status.ParameterStatusToBorderStatus();
            _control.OperatingModeStatusMessage2 = _viewModel.OperatingMode_2.StatusMessage;

            _control.ShortAddress2 = _viewModel.ShortAddress_2.Value;
            _control.ShortAddressMax2 = _viewModel.ShortAddress_2.Max;
            _control.ShortAddressStatus2 = _viewModel.ShortAddress_2.Status.ParameterStatusToBorderStatus();
            _control.ShortAddressStatusMessage2 = _viewModel.ShortAddress_2.StatusMessage;
        }

        private void UpdateGroups()
		{
			_control.GroupStatus = _viewModel.GearGroupsStatus.ParameterStatusToBorderStatus();
			_control.GroupStatusMessage = _viewModel.GearGroupsStatusMessage;

			_control.Group0 = _viewModel.GearGroup0;
			_control.Group1 = _viewModel.GearGroup1; 
			_control.Group2 = _viewModel.GearGroup2;
			_control.Group3 = _viewModel.GearGroup3; 
			_control.Group4 = _viewModel.GearGroup4; 
			_control.Group5 = _viewModel.GearGroup5; 
			_control.Group6 = _viewModel.GearGroup6; 
			_control.Group7 = _viewModel.GearGroup7; 
			_control.Group8 = _viewModel.GearGroup8; 
			_control.Group9 = _viewModel.GearGroup9; 
			_control.Group10 = _viewModel.GearGroup10; 
			_control.Group11 = _viewModel.GearGroup11; 
			_control.Group12 = _viewModel.GearGroup12; 
			_control.Group13 = _viewModel.GearGroup13; 
			_control.Group14 = _viewModel.GearGroup14; 
			_control.Group15 = _viewModel.GearGroup15;
		}

        private void UpdateGroups2()
        {
            _control.GroupStatus2 = _viewModel.GearGroupsStatus2.ParameterStatusToBorderStatus();
            _control.GroupStatusMessage2 = _viewModel.GearGroupsStatusMessage2;

            _control.Group0_2 = _viewModel.GearGroup0_2;
            _control.Group1_2 = _viewModel.GearGroup1_2;
            _control.Group2_2 = _viewModel.GearGroup2_2;
            _control.Group3_2 = _viewModel.GearGroup3_2;
            _control.Group4_2 = _viewModel.GearGroup4_2;
            _control.Group5_2 = _viewModel.GearGroup5_2;
            _control.Group6_2 = _viewModel.GearGroup6_2;
            _control.Group7_2 = _viewModel.GearGroup7_2;
            _control.Group8_2 = _viewModel.GearGroup8_2;
            _control.Group9_2 = _viewModel.GearGroup9_2;
            _control.Group10_2 = _viewModel.GearGroup10_2;
            _control.Group11_2 = _viewModel.GearGroup11_2;
            _control.Group12_2 = _viewModel.GearGroup12_2;
            _control.Group13_2 = _viewModel.GearGroup13_2;
            _control.Group14_2 = _viewModel.GearGroup14_2;
            _control.Group15_2 = _viewModel.GearGroup15_2;
        }

		private void UpdateScenes()
		{
			_control.InitializeSceneDefaults((int)_viewModel.Scene0.Max, (int)_viewModel.Scene0.Min);
			_control.ScenesStatus = _viewModel.SceneParameterStatus().ParameterStatusToBorderStatus();
			_control.ScenesStatusMessage = _viewModel.SceneStatusMessage();

			_control.Scene0 = _viewModel.Scene0.Value;
			_control.Scene1 = _viewModel.Scene1.Value;
			_control.Scene2 = _viewModel.Scene2.Value; 
			_control.Scene3 = _viewModel.Scene3.Value; 
			_control.Scene4 = _viewModel.Scene4.Value; 
			_control.Scene5 = _viewModel.Scene5.Value; 
			_control.Scene6 = _viewModel.Scene6.Value; 
			_control.Scene7 = _viewModel.Scene7.Value; 
			_control.Scene8 = _viewModel.Scene8.Value; 
			_control.Scene9 = _viewModel.Scene9.Value; 
			_control.Scene10 = _viewModel.Scene10.Value;
			_control.Scene11 = _viewModel.Scene11.Value;
			_control.Scene12 = _viewModel.Scene12.Value;
			_control.Scene13 = _viewModel.Scene13.Value;
			_control.Scene14 = _viewModel.Scene14.Value;
			_control.Scene15 = _viewModel.Scene15.Value;
		}

        private void UpdateScenes2()
        {
            _control.InitializeSceneDefaults((int)_viewModel.Scene0_2.Max, (int)_viewModel.Scene0_2.Min);
            _control.ScenesStatus2 = _viewModel.SceneParameterStatus().ParameterStatusToBorderStatus();
            _control.ScenesStatusMessage2 = _viewModel.SceneStatusMessage();

            _control.Scene0_2 = _viewModel.Scene0_2.Value;
            _control.Scene1_2 = _viewModel.Scene1_2.Value;
            _control.Scene2_2 = _viewModel.Scene2_2.Value;
            _control.Scene3_2 = _viewModel.Scene3_2.Value;
            _control.Scene4_2 = _viewModel.Scene4_2.Value;
            _control.Scene5_2 = _viewModel.Scene5_2.Value;
            _control.Scene6_2 = _viewModel.Scene6_2.Value;
            _control.Scene7_2 = _viewModel.Scene7_2.Value;
            _control.Scene8_2 = _viewModel.Scene8_2.Value;
            _control.Scene9_2 = _viewModel.Scene9_2.Value;
            _control.Scene10_2 = _viewModel.Scene10_2.Value;
            _control.Scene11_2 = _viewModel.Scene11_2.Value;
            _control.Scene12_2 = _viewModel.Scene12_2.Value;
            _control.Scene13_2 = _viewModel.Scene13_2.Value;
            _control.Scene14_2 = _viewModel.Scene14_2.Value;
            _control.Scene15_2 = _viewModel.Scene15_2.Value;
        }

		private void InitializePrivileges()
		{
			if (_control == null)
				return;

			_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Dali102DC, FeatureOperation.ConfigurationModify);
		}

        #region Control Event handler

		private void ControlOnChangedGearGroups(object sender, PropertyEventArgs dali102EventArgs)
		{
			switch (dali102EventArgs.Name)
			{
				case "chkGroup0":
					_viewModel.GearGroup0 = _control.Group0;
					break;

				case "chkGroup1":
					_viewModel.GearGroup1 = _control.Group1;
					break;

				case "chkGroup2":
					_viewModel.GearGroup2 = _control.Group2;
					break;

				case "chkGroup3":
					_viewModel.GearGroup3 = _control.Group3;
					break;

				case "chkGroup4":
					_viewModel.GearGroup4 = _control.Group4;
					break;

				case "chkGroup5":
					_viewModel.GearGroup5 = _control.Group5;
					break;

				case "chkGroup6":
					_viewModel.GearGroup6 = _control.Group6;
					break;

				case "chkGroup7":
					_viewModel.GearGroup7 = _control.Group7;
					break;

				case "chkGroup8":
					_viewModel.GearGroup8 = _control.Group8;
					break;

				case "chkGroup9":
					_viewModel.GearGroup9 = _control.Group9;
					break;

				case "chkGroup10":
					_viewModel.GearGroup10 = _control.Group10;
					break;

				case "chkGroup11":
					_viewModel.GearGroup11 = _control.Group11;
					break;

				case "chkGroup12":
					_viewModel.GearGroup12 = _control.Group12;
					break;

				case "chkGroup13":
					_viewModel.GearGroup13 = _control.Group13;
					break;

				case "chkGroup14":
					_viewModel.GearGroup14 = _control.Group14;
					break;

				case "chkGroup15":
					_viewModel.GearGroup15 = _control.Group15;
					break;
			}
		}

        private void ControlOnChangedGearGroups2(object sender, PropertyEventArgs dali102DCEventArgs)
        {
            switch (dali102DCEventArgs.Name)
            {
                case "chkGroup0_2":
                    _viewModel.GearGroup0_2 = _control.Group0_2;
                    break;

                case "chkGroup1_2":
                    _viewModel.GearGroup1_2 = _control.Group1_2;
                    break;

                case "chkGroup2_2":
                    _viewModel.GearGroup2_2 = _control.Group2_2;
                    break;

                case "chkGroup3_2":
                    _viewModel.GearGroup3_2 = _control.Group3_2;
                    break;

                case "chkGroup4_2":
                    _viewModel.GearGroup4_2 = _control.Group4_2;
                    break;

                case "chkGroup5_2":
                    _viewModel.GearGroup5_2 = _control.Group5_2;
                    break;

                case "chkGroup6_2":
                    _viewModel.GearGroup6_2 = _control.Group6_2;
                    break;

                case "chkGroup7_2":
                    _viewModel.GearGroup7_2 = _control.Group7_2;
                    break;

                case "chkGroup8_2":
                    _viewModel.GearGroup8_2 = _control.Group8_2;
                    break;

                case "chkGroup9_2":
                    _viewModel.GearGroup9_2 = _control.Group9_2;
                    break;

                case "chkGroup10_2":
                    _viewModel.GearGroup10_2 = _control.Group10_2;
                    break;

                case "chkGroup11_2":
                    _viewModel.GearGroup11_2 = _control.Group11_2;
                    break;

                case "chkGroup12_2":
                    _viewModel.GearGroup12_2 = _control.Group12_2;
                    break;

                case "chkGroup13_2":
                    _viewModel.GearGroup13_2 = _control.Group13_2;
                    break;

                case "chkGroup14_2":
                    _viewModel.GearGroup14_2 = _control.Group14_2;
                    break;

                case "chkGroup15_2":
                    _viewModel.GearGroup15_2 = _control.Group15_2;
                    break;
            }
        }

        private void ControlOnChangedScenes(object sender, PropertyEventArgs dali102DCEventArgs)
		{
			switch (dali102DCEventArgs.Name)
			{
			    case "nudScene0":
			        _viewModel.Scene0.Value = _control.Scene0;
					break;

				case "nudScene1":
					_viewModel.Scene1.Value = _control.Scene1;
					break;

				case "nudScene2":
					_viewModel.Scene2.Value = _control.Scene2;
					break;

				case "nudScene3":
					_viewModel.Scene3.Value = _control.Scene3;
					break;

				case "nudScene4":
					_viewModel.Scene4.Value = _control.Scene4;
					break;

				case "nudScene5":
					_viewModel.Scene5.Value = _control.Scene5;
					break;

				case "nudScene6":
					_viewModel.Scene6.Value = _control.Scene6;
					break;

				case "nudScene7":
					_viewModel.Scene7.Value = _control.Scene7;
					break;

				case "nudScene8":
					_viewModel.Scene8.Value = _control.Scene8;
					break;

				case "nudScene9":
					_viewModel.Scene9.Value = _control.Scene9;
				    break;
                
                case "nudScene10":
					_viewModel.Scene10.Value = _control.Scene10;
					break;

				case "nudScene11":
					_viewModel.Scene11.Value = _control.Scene11;
					break;

				case "nudScene12":
					_viewModel.Scene12.Value = _control.Scene12;
					break;

				case "nudScene13":
					_viewModel.Scene13.Value = _control.Scene13;
					break;

				case "nudScene14":
					_viewModel.Scene14.Value = _control.Scene14;
					break;

				case "nudScene15":
					_viewModel.Scene15.Value = _control.Scene15;
					break;
			}
		}

        private void ControlOnChangedScenes2(object sender, PropertyEventArgs dali102DCEventArgs)
        {
            switch (dali102DCEventArgs.Name)
            {
                case "nudScene0_2":
                    _viewModel.Scene0_2.Value = _control.Scene0_2;
                    break;

                case "nudScene1_2":
                    _viewModel.Scene1_2.Value = _control.Scene1_2;
                    break;

                case "nudScene2_2":
                    _viewModel.Scene2_2.Value = _control.Scene2_2;
                    break;

                case "nudScene3_2":
                    _viewModel.Scene3_2.Value = _control.Scene3_2;
                    break;

                case "nudScene4_2":
                    _viewModel.Scene4_2.Value = _control.Scene4_2;
                    break;

                case "nudScene5_2":
                    _viewModel.Scene5_2.Value = _control.Scene5_2;
                    break;

                case "nudScene6_2":
                    _viewModel.Scene6_2.Value = _control.Scene6_2;
                    break;

                case "nudScene7_2":
                    _viewModel.Scene7_2.Value = _control.Scene7_2;
                    break;

                case "nudScene8_2":
                    _viewModel.Scene8_2.Value = _control.Scene8_2;
                    break;

                case "nudScene9_2":
                    _viewModel.Scene9_2.Value = _control.Scene9_2;
                    break;

                case "nudScene10_2":
                    _viewModel.Scene10_2.Value = _control.Scene10_2;
                    break;

                case "nudScene11_2":
                    _viewModel.Scene11_2.Value = _control.Scene11_2;
                    break;

                case "nudScene12_2":
                    _viewModel.Scene12_2.Value = _control.Scene12_2;
                    break;

                case "nudScene13_2":
                    _viewModel.Scene13_2.Value = _control.Scene13_2;
                    break;

                case "nudScene14_2":
                    _viewModel.Scene14_2.Value = _control.Scene14_2;
                    break;

                case "nudScene15_2":
                    _viewModel.Scene15_2.Value = _control.Scene15_2;
                    break;
            }
        }

        private void ControlOnChangedShortAddress(object sender, EventArgs args)
		{
			_viewModel.ShortAddress.Value = _control.ShortAddress;
		}

        private void ControlOnChangedShortAddress2(object sender, EventArgs args)
        {
            _viewModel.ShortAddress_2.Value = _control.ShortAddress2;
        }

	    private void OnControlOnChangedOperatingMode(object sender, EventArgs args)
		{
			_viewModel.OperatingMode.Value = _control.OperatingMode;
		}

        private void OnControlOnChangedOperatingMode2(object sender, EventArgs args)
        {
            _viewModel.OperatingMode_2.Value = _control.OperatingMode2;
        }

        private void ControlOnChangedExtendedFadeTimeMultiplier(object sender, EventArgs args)
		{
			_viewModel.ExtendedFadeTimeMultiplier.Value = (byte)_control.ExtendedFadeTimeMultiplier;
		}

        private void ControlOnChangedExtendedFadeTimeMultiplier2(object sender, EventArgs args)
        {
            _viewModel.ExtendedFadeTimeMultiplier_2.Value = (byte)_control.ExtendedFadeTimeMultiplier2;
        }

	    private void ControlOnChangedExtendedFadeTimeBase(object sender, EventArgs args)
		{
			_viewModel.ExtendedFadeTimeBase.Value = (byte)_control.ExtendedFadeTimeBase;
		}

        private void ControlOnChangedExtendedFadeTimeBase2(object sender, EventArgs args)
        {
            _viewModel.ExtendedFadeTimeBase_2.Value = (byte)_control.ExtendedFadeTimeBase2;
        }
 
        private void ControlOnChangedFadeRate(object sender, EventArgs args)
		{
			_viewModel.FadeRate.Value = (byte)_control.FadeRate;
		}

        private void ControlOnChangedFadeRate2(object sender, EventArgs args)
        {
            _viewModel.FadeRate_2.Value = (byte)_control.FadeRate2;
        }

		private void ControlOnChangedFadeTime(object sender, EventArgs args)
		{
			_viewModel.FadeTime.Value = (byte)_control.FadeTime;
		}

        private void ControlOnChangedFadeTime2(object sender, EventArgs args)
        {
            _viewModel.FadeTime_2.Value = (byte)_control.FadeTime2;
        }

		private void ControlOnChangedMaxLevel(object sender, EventArgs args)
		{
			_viewModel.MaxLevel.Value = (byte)_control.MaxLevel;
		}

        private void ControlOnChangedMaxLevel2(object sender, EventArgs args)
        {
            _viewModel.MaxLevel_2.Value = (byte)_control.MaxLevel2;
        }

		private void ControlOnChangedMinLevel(object sender, EventArgs args)
		{
			_viewModel.MinLevel.Value = (byte)_control.MinLevel;
		}

        private void ControlOnChangedMinLevel2(object sender, EventArgs args)
        {
            _viewModel.MinLevel_2.Value = (byte)_control.MinLevel2;
        }

		private void ControlOnChangedSystemFailureLevel(object sender, EventArgs args)
		{
			_viewModel.SystemFailureLevel.Value = (byte)_control.SystemFailureLevel;
		}

		private void ControlOnChangedSystemFailureLevel2(object sender, EventArgs args)
		{
			_viewModel.SystemFailureLevel_2.Value = (byte)_control.SystemFailureLevel2;
		}

        private void ControlOnChangedPowerOnLevel(object sender, EventArgs args)
        {
            _viewModel.PowerOnLevel.Value = (byte)_control.PowerOnLevel;
        }

        private void ControlOnChangedPowerOnLevel2(object sender, EventArgs args)
        {
            _viewModel.PowerOnLevel_2.Value = (byte)_control.PowerOnLevel2;
        }       

	    #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Dali102DCView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Dali102DCView";
            this.Size = new System.Drawing.Size(70, 70);
            this.ResumeLayout(false);

        }
	}
}
