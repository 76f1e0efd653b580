using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of the ComBox settings: luminaire, switching, photocell levels, lamp and driver data, each with its status.
    /// </summary>
    public class ZentevikComBoxControl : ZentevikFeatureFieldsControl
    {
        public ZentevikComBoxControl()
        {
            AddNumeric(nameof(IntelligentLuminair), 0, 65535);
            AddCombo(nameof(Switching));
            AddNumeric(nameof(PhotocellOnLevel), 0, 65535);
            AddNumeric(nameof(PhotocellOffLevel), 0, 65535);
            AddNumeric(nameof(LampLifeTime), 0, 65535);
            AddNumeric(nameof(DimmingInterface), 0, 65535);
            AddNumeric(nameof(NumberOfDrivers), 0, 65535);
            AddNumeric(nameof(NumberOfLamps), 0, 65535);
            AddNumeric(nameof(LampTechnology), 0, 65535);
            AddNumeric(nameof(LuxLumGain), 0, 65535);
        }

        public int IntelligentLuminair { get { return Get<int>(nameof(IntelligentLuminair)); } set { Set(nameof(IntelligentLuminair), value); } }
        public BorderStatus IntelligentLuminairStatus { get { return GetStatus(nameof(IntelligentLuminair)); } set { SetStatus(nameof(IntelligentLuminair), value); } }
        public string IntelligentLuminairStatusMessage { get { return GetMessage(nameof(IntelligentLuminair)); } set { SetMessage(nameof(IntelligentLuminair), value); } }
        public int Switching { get { return Get<int>(nameof(Switching)); } set { Set(nameof(Switching), value); } }
        public BorderStatus SwitchingStatus { get { return GetStatus(nameof(Switching)); } set { SetStatus(nameof(Switching), value); } }
        public string SwitchingStatusMessage { get { return GetMessage(nameof(Switching)); } set { SetMessage(nameof(Switching), value); } }
        public int PhotocellOnLevel { get { return Get<int>(nameof(PhotocellOnLevel)); } set { Set(nameof(PhotocellOnLevel), value); } }
        public BorderStatus PhotocellOnLevelStatus { get { return GetStatus(nameof(PhotocellOnLevel)); } set { SetStatus(nameof(PhotocellOnLevel), value); } }
        public string PhotocellOnLevelStatusMessage { get { return GetMessage(nameof(PhotocellOnLevel)); } set { SetMessage(nameof(PhotocellOnLevel), value); } }
        public int PhotocellOffLevel { get { return Get<int>(nameof(PhotocellOffLevel)); } set { Set(nameof(PhotocellOffLevel), value); } }
        public BorderStatus PhotocellOffLevelStatus { get { return GetStatus(nameof(PhotocellOffLevel)); } set { SetStatus(nameof(PhotocellOffLevel), value); } }
        public string PhotocellOffLevelStatusMessage { get { return GetMessage(nameof(PhotocellOffLevel)); } set { SetMessage(nameof(PhotocellOffLevel), value); } }
        public int LampLifeTime { get { return Get<int>(nameof(LampLifeTime)); } set { Set(nameof(LampLifeTime), value); } }
        public BorderStatus LampLifeTimeStatus { get { return GetStatus(nameof(LampLifeTime)); } set { SetStatus(nameof(LampLifeTime), value); } }
        public string LampLifeTimeStatusMessage { get { return GetMessage(nameof(LampLifeTime)); } set { SetMessage(nameof(LampLifeTime), value); } }
        public int DimmingInterface { get { return Get<int>(nameof(DimmingInterface)); } set { Set(nameof(DimmingInterface), value); } }
        public BorderStatus DimmingInterfaceStatus { get { return GetStatus(nameof(DimmingInterface)); } set { SetStatus(nameof(DimmingInterface), value); } }
        public string DimmingInterfaceStatusMessage { get { return GetMessage(nameof(DimmingInterface)); } set { SetMessage(nameof(DimmingInterface), value); } }
        public int NumberOfDrivers { get { return Get<int>(nameof(NumberOfDrivers)); } set { Set(nameof(NumberOfDrivers), value); } }
        public BorderStatus NumberOfDriversStatus { get { return GetStatus(nameof(NumberOfDrivers)); } set { SetStatus(nameof(NumberOfDrivers), value); } }
        public string NumberOfDriversStatusMessage { get { return GetMessage(nameof(NumberOfDrivers)); } set { SetMessage(nameof(NumberOfDrivers), value); } }
        public int NumberOfLamps { get { return Get<int>(nameof(NumberOfLamps)); } set { Set(nameof(NumberOfLamps), value); } }
        public BorderStatus NumberOfLampsStatus { get { return GetStatus(nameof(NumberOfLamps)); } set { SetStatus(nameof(NumberOfLamps), value); } }
        public string NumberOfLampsStatusMessage { get { return GetMessage(nameof(NumberOfLamps)); } set { SetMessage(nameof(NumberOfLamps), value); } }
        public int LampTechnology { get { return Get<int>(nameof(LampTechnology)); } set { Set(nameof(LampTechnology), value); } }
        public BorderStatus LampTechnologyStatus { get { return GetStatus(nameof(LampTechnology)); } set { SetStatus(nameof(LampTechnology), value); } }
        public string LampTechnologyStatusMessage { get { return GetMessage(nameof(LampTechnology)); } set { SetMessage(nameof(LampTechnology), value); } }
        public int LuxLumGain { get { return Get<int>(nameof(LuxLumGain)); } set { Set(nameof(LuxLumGain), value); } }
        public BorderStatus LuxLumGainStatus { get { return GetStatus(nameof(LuxLumGain)); } set { SetStatus(nameof(LuxLumGain), value); } }
        public string LuxLumGainStatusMessage { get { return GetMessage(nameof(LuxLumGain)); } set { SetMessage(nameof(LuxLumGain), value); } }

        public void InitializeSwitchingComboBox(Dictionary<int, string> options) { SetOptions(nameof(Switching), options); }
        public void SetIntelligentLuminairMin(int value) { SetMinimum(nameof(IntelligentLuminair), value); }
        public void SetPhotocellOnLevelMin(int value) { SetMinimum(nameof(PhotocellOnLevel), value); }
        public void SetPhotocellOffLevelMin(int value) { SetMinimum(nameof(PhotocellOffLevel), value); }
        public void SetLampLifeTimeMin(int value) { SetMinimum(nameof(LampLifeTime), value); }
        public void SetDimmingInterfaceMin(int value) { SetMinimum(nameof(DimmingInterface), value); }
        public void SetNumberOfDriversMin(int value) { SetMinimum(nameof(NumberOfDrivers), value); }
        public void SetNumberOfLampsMin(int value) { SetMinimum(nameof(NumberOfLamps), value); }
        public void SetLampTechnologyMin(int value) { SetMinimum(nameof(LampTechnology), value); }
        public void SetLuxLumGainMin(int value) { SetMinimum(nameof(LuxLumGain), value); }
        public void SetIntelligentLuminairMax(int value) { SetMaximum(nameof(IntelligentLuminair), value); }
        public void SetPhotocellOnLevelMax(int value) { SetMaximum(nameof(PhotocellOnLevel), value); }
        public void SetPhotocellOffLevelMax(int value) { SetMaximum(nameof(PhotocellOffLevel), value); }
        public void SetLampLifeTimeMax(int value) { SetMaximum(nameof(LampLifeTime), value); }
        public void SetDimmingInterfaceMax(int value) { SetMaximum(nameof(DimmingInterface), value); }
        public void SetNumberOfDriversMax(int value) { SetMaximum(nameof(NumberOfDrivers), value); }
        public void SetNumberOfLampsMax(int value) { SetMaximum(nameof(NumberOfLamps), value); }
        public void SetLampTechnologyMax(int value) { SetMaximum(nameof(LampTechnology), value); }
        public void SetLuxLumGainMax(int value) { SetMaximum(nameof(LuxLumGain), value); }
    }
}
