using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of the DALI part 209 colour temperature settings: power-on and system-failure CCT, coolest and warmest CCT, CCT step and the 16 scenes (an empty text is a masked value).
    /// </summary>
    public class ZentevikDali209Control : ZentevikFeatureFieldsControl
    {
        public ZentevikDali209Control()
        {
            AddText(nameof(PowerOnCCT));
            AddText(nameof(SystemFailureCCT));
            AddText(nameof(CCTCoolest));
            AddText(nameof(CCTWarmest));
            AddNumeric(nameof(CCTStep), 0, 65535);
            AddText(nameof(Scene0));
            AddText(nameof(Scene1));
            AddText(nameof(Scene2));
            AddText(nameof(Scene3));
            AddText(nameof(Scene4));
            AddText(nameof(Scene5));
            AddText(nameof(Scene6));
            AddText(nameof(Scene7));
            AddText(nameof(Scene8));
            AddText(nameof(Scene9));
            AddText(nameof(Scene10));
            AddText(nameof(Scene11));
            AddText(nameof(Scene12));
            AddText(nameof(Scene13));
            AddText(nameof(Scene14));
            AddText(nameof(Scene15));
        }

        public event EventHandler ChangedPowerOnCCT { add { GetField(nameof(PowerOnCCT)).Changed += value; } remove { GetField(nameof(PowerOnCCT)).Changed -= value; } }
        public event EventHandler ChangedSystemFailureCCT { add { GetField(nameof(SystemFailureCCT)).Changed += value; } remove { GetField(nameof(SystemFailureCCT)).Changed -= value; } }
        public event EventHandler ChangedCCTCoolest { add { GetField(nameof(CCTCoolest)).Changed += value; } remove { GetField(nameof(CCTCoolest)).Changed -= value; } }
        public event EventHandler ChangedCCTWarmest { add { GetField(nameof(CCTWarmest)).Changed += value; } remove { GetField(nameof(CCTWarmest)).Changed -= value; } }
        public event EventHandler ChangedCCTStep { add { GetField(nameof(CCTStep)).Changed += value; } remove { GetField(nameof(CCTStep)).Changed -= value; } }
        public event EventHandler ChangedScenes { add { GetField(nameof(Scene0)).Changed += value; GetField(nameof(Scene1)).Changed += value; GetField(nameof(Scene2)).Changed += value; GetField(nameof(Scene3)).Changed += value; GetField(nameof(Scene4)).Changed += value; GetField(nameof(Scene5)).Changed += value; GetField(nameof(Scene6)).Changed += value; GetField(nameof(Scene7)).Changed += value; GetField(nameof(Scene8)).Changed += value; GetField(nameof(Scene9)).Changed += value; GetField(nameof(Scene10)).Changed += value; GetField(nameof(Scene11)).Changed += value; GetField(nameof(Scene12)).Changed += value; GetField(nameof(Scene13)).Changed += value; GetField(nameof(Scene14)).Changed += value; GetField(nameof(Scene15)).Changed += value; } remove { GetField(nameof(Scene0)).Changed -= value; GetField(nameof(Scene1)).Changed -= value; GetField(nameof(Scene2)).Changed -= value; GetField(nameof(Scene3)).Changed -= value; GetField(nameof(Scene4)).Changed -= value; GetField(nameof(Scene5)).Changed -= value; GetField(nameof(Scene6)).Changed -= value; GetField(nameof(Scene7)).Changed -= value; GetField(nameof(Scene8)).Changed -= value; GetField(nameof(Scene9)).Changed -= value; GetField(nameof(Scene10)).Changed -= value; GetField(nameof(Scene11)).Changed -= value; GetField(nameof(Scene12)).Changed -= value; GetField(nameof(Scene13)).Changed -= value; GetField(nameof(Scene14)).Changed -= value; GetField(nameof(Scene15)).Changed -= value; } }

        public string PowerOnCCT { get { return Get<string>(nameof(PowerOnCCT)); } set { Set(nameof(PowerOnCCT), value); } }
        public BorderStatus PowerOnCCTStatus { get { return GetStatus(nameof(PowerOnCCT)); } set { SetStatus(nameof(PowerOnCCT), value); } }
        public string PowerOnCCTStatusMessage { get { return GetMessage(nameof(PowerOnCCT)); } set { SetMessage(nameof(PowerOnCCT), value); } }
        public string SystemFailureCCT { get { return Get<string>(nameof(SystemFailureCCT)); } set { Set(nameof(SystemFailureCCT), value); } }
        public BorderStatus SystemFailureCCTStatus { get { return GetStatus(nameof(SystemFailureCCT)); } set { SetStatus(nameof(SystemFailureCCT), value); } }
        public string SystemFailureCCTStatusMessage { get { return GetMessage(nameof(SystemFailureCCT)); } set { SetMessage(nameof(SystemFailureCCT), value); } }
        public string CCTCoolest { get { return Get<string>(nameof(CCTCoolest)); } set { Set(nameof(CCTCoolest), value); } }
        public BorderStatus CCTCoolestStatus { get { return GetStatus(nameof(CCTCoolest)); } set { SetStatus(nameof(CCTCoolest), value); } }
        public string CCTCoolestStatusMessage { get { return GetMessage(nameof(CCTCoolest)); } set { SetMessage(nameof(CCTCoolest), value); } }
        public string CCTWarmest { get { return Get<string>(nameof(CCTWarmest)); } set { Set(nameof(CCTWarmest), value); } }
        public BorderStatus CCTWarmestStatus { get { return GetStatus(nameof(CCTWarmest)); } set { SetStatus(nameof(CCTWarmest), value); } }
        public string CCTWarmestStatusMessage { get { return GetMessage(nameof(CCTWarmest)); } set { SetMessage(nameof(CCTWarmest), value); } }
        public int CCTStep { get { return Get<int>(nameof(CCTStep)); } set { Set(nameof(CCTStep), value); } }
        public BorderStatus CCTStepStatus { get { return GetStatus(nameof(CCTStep)); } set { SetStatus(nameof(CCTStep), value); } }
        public string CCTStepStatusMessage { get { return GetMessage(nameof(CCTStep)); } set { SetMessage(nameof(CCTStep), value); } }
        public string Scene0 { get { return Get<string>(nameof(Scene0)); } set { Set(nameof(Scene0), value); } }
        public BorderStatus Scene0Status { get { return GetStatus(nameof(Scene0)); } set { SetStatus(nameof(Scene0), value); } }
        public string Scene0StatusMessage { get { return GetMessage(nameof(Scene0)); } set { SetMessage(nameof(Scene0), value); } }
        public string Scene1 { get { return Get<string>(nameof(Scene1)); } set { Set(nameof(Scene1), value); } }
        public BorderStatus Scene1Status { get { return GetStatus(nameof(Scene1)); } set { SetStatus(nameof(Scene1), value); } }
        public string Scene1StatusMessage { get { return GetMessage(nameof(Scene1)); } set { SetMessage(nameof(Scene1), value); } }
        public string Scene2 { get { return Get<string>(nameof(Scene2)); } set { Set(nameof(Scene2), value); } }
        public BorderStatus Scene2Status { get { return GetStatus(nameof(Scene2)); } set { SetStatus(nameof(Scene2), value); } }
        public string Scene2StatusMessage { get { return GetMessage(nameof(Scene2)); } set { SetMessage(nameof(Scene2), value); } }
        public string Scene3 { get { return Get<string>(nameof(Scene3)); } set { Set(nameof(Scene3), value); } }
        public BorderStatus Scene3Status { get { return GetStatus(nameof(Scene3)); } set { SetStatus(nameof(Scene3), value); } }
        public string Scene3StatusMessage { get { return GetMessage(nameof(Scene3)); } set { SetMessage(nameof(Scene3), value); } }
        public string Scene4 { get { return Get<string>(nameof(Scene4)); } set { Set(nameof(Scene4), value); } }
        public BorderStatus Scene4Status { get { return GetStatus(nameof(Scene4)); } set { SetStatus(nameof(Scene4), value); } }
        public string Scene4StatusMessage { get { return GetMessage(nameof(Scene4)); } set { SetMessage(nameof(Scene4), value); } }
        public string Scene5 { get { return Get<string>(nameof(Scene5)); } set { Set(nameof(Scene5), value); } }
        public BorderStatus Scene5Status { get { return GetStatus(nameof(Scene5)); } set { SetStatus(nameof(Scene5), value); } }
        public string Scene5StatusMessage { get { return GetMessage(nameof(Scene5)); } set { SetMessage(nameof(Scene5), value); } }
        public string Scene6 { get { return Get<string>(nameof(Scene6)); } set { Set(nameof(Scene6), value); } }
        public BorderStatus Scene6Status { get { return GetStatus(nameof(Scene6)); } set { SetStatus(nameof(Scene6), value); } }
        public string Scene6StatusMessage { get { return GetMessage(nameof(Scene6)); } set { SetMessage(nameof(Scene6), value); } }
        public string Scene7 { get { return Get<string>(nameof(Scene7)); } set { Set(nameof(Scene7), value); } }
        public BorderStatus Scene7Status { get { return GetStatus(nameof(Scene7)); } set { SetStatus(nameof(Scene7), value); } }
        public string Scene7StatusMessage { get { return GetMessage(nameof(Scene7)); } set { SetMessage(nameof(Scene7), value); } }
        public string Scene8 { get { return Get<string>(nameof(Scene8)); } set { Set(nameof(Scene8), value); } }
        public BorderStatus Scene8Status { get { return GetStatus(nameof(Scene8)); } set { SetStatus(nameof(Scene8), value); } }
        public string Scene8StatusMessage { get { return GetMessage(nameof(Scene8)); } set { SetMessage(nameof(Scene8), value); } }
        public string Scene9 { get { return Get<string>(nameof(Scene9)); } set { Set(nameof(Scene9), value); } }
        public BorderStatus Scene9Status { get { return GetStatus(nameof(Scene9)); } set { SetStatus(nameof(Scene9), value); } }
        public string Scene9StatusMessage { get { return GetMessage(nameof(Scene9)); } set { SetMessage(nameof(Scene9), value); } }
        public string Scene10 { get { return Get<string>(nameof(Scene10)); } set { Set(nameof(Scene10), value); } }
        public BorderStatus Scene10Status { get { return GetStatus(nameof(Scene10)); } set { SetStatus(nameof(Scene10), value); } }
        public string Scene10StatusMessage { get { return GetMessage(nameof(Scene10)); } set { SetMessage(nameof(Scene10), value); } }
        public string Scene11 { get { return Get<string>(nameof(Scene11)); } set { Set(nameof(Scene11), value); } }
        public BorderStatus Scene11Status { get { return GetStatus(nameof(Scene11)); } set { SetStatus(nameof(Scene11), value); } }
        public string Scene11StatusMessage { get { return GetMessage(nameof(Scene11)); } set { SetMessage(nameof(Scene11), value); } }
        public string Scene12 { get { return Get<string>(nameof(Scene12)); } set { Set(nameof(Scene12), value); } }
        public BorderStatus Scene12Status { get { return GetStatus(nameof(Scene12)); } set { SetStatus(nameof(Scene12), value); } }
        public string Scene12StatusMessage { get { return GetMessage(nameof(Scene12)); } set { SetMessage(nameof(Scene12), value); } }
        public string Scene13 { get { return Get<string>(nameof(Scene13)); } set { Set(nameof(Scene13), value); } }
        public BorderStatus Scene13Status { get { return GetStatus(nameof(Scene13)); } set { SetStatus(nameof(Scene13), value); } }
        public string Scene13StatusMessage { get { return GetMessage(nameof(Scene13)); } set { SetMessage(nameof(Scene13), value); } }
        public string Scene14 { get { return Get<string>(nameof(Scene14)); } set { Set(nameof(Scene14), value); } }
        public BorderStatus Scene14Status { get { return GetStatus(nameof(Scene14)); } set { SetStatus(nameof(Scene14), value); } }
        public string Scene14StatusMessage { get { return GetMessage(nameof(Scene14)); } set { SetMessage(nameof(Scene14), value); } }
        public string Scene15 { get { return Get<string>(nameof(Scene15)); } set { Set(nameof(Scene15), value); } }
        public BorderStatus Scene15Status { get { return GetStatus(nameof(Scene15)); } set { SetStatus(nameof(Scene15), value); } }
        public string Scene15StatusMessage { get { return GetMessage(nameof(Scene15)); } set { SetMessage(nameof(Scene15), value); } }

        /// <summary>Sets the range of the CCT step.</summary>
        public void InitializeCCTStepDefaults(int maximum, int minimum, Control control)
        {
            Utility.Threading.ExecuteAction(() => { SetMaximum(nameof(CCTStep), maximum); SetMinimum(nameof(CCTStep), minimum); }, control);
        }

        public void SuspentEvents()
        {
            SuspendEvents();
        }
    }
}
