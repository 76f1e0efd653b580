using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    partial class Dali102DCSummary
    {
        /// <summary>
        /// Two group boxes inside the summary group: channel 1 values on the left, channel 2 values
        /// (the *2 labels) on the right, one row per setting.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.lblGroup1_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene1_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup0_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene0_Value2 = new LordeMex.ZentevikLabel();
            this.lblShortAddressValue2 = new LordeMex.ZentevikLabel();
            this.lblFadeRateValue2 = new LordeMex.ZentevikLabel();
            this.lblOperatingModeValue2 = new LordeMex.ZentevikLabel();
            this.lblMaxLevelValue2 = new LordeMex.ZentevikLabel();
            this.lblExtendedFadeTimeMultiplierValue2 = new LordeMex.ZentevikLabel();
            this.lblMinLevelValue2 = new LordeMex.ZentevikLabel();
            this.lblExtendedFadeTimeBaseValue2 = new LordeMex.ZentevikLabel();
            this.lblSystemFailureLevelValue2 = new LordeMex.ZentevikLabel();
            this.lblFadeTimeValue2 = new LordeMex.ZentevikLabel();
            this.lblPowerOnLevelValue2 = new LordeMex.ZentevikLabel();
            this.lblScene2_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene3_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene4_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene5_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene6_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene7_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup2_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup3_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup4_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup5_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup6_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup7_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene8_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene9_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene10_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene11_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene12_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene13_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene14_Value2 = new LordeMex.ZentevikLabel();
            this.lblScene15_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup8_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup9_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup10_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup11_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup12_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup13_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup14_Value2 = new LordeMex.ZentevikLabel();
            this.lblGroup15_Value2 = new LordeMex.ZentevikLabel();
            this.grpDali102DC = new LordeMex.ZentevikGroupBox();
            this.lblGroup1Value = new LordeMex.ZentevikLabel();
            this.lblScene1Value = new LordeMex.ZentevikLabel();
            this.lblGroup0Value = new LordeMex.ZentevikLabel();
            this.lblScene0Value = new LordeMex.ZentevikLabel();
            this.lblShortAddressValue = new LordeMex.ZentevikLabel();
            this.lblFadeRateValue = new LordeMex.ZentevikLabel();
            this.lblOperatingModeValue = new LordeMex.ZentevikLabel();
            this.lblMaxLevelValue = new LordeMex.ZentevikLabel();
            this.lblExtendedFadeTimeMutiplierValue = new LordeMex.ZentevikLabel();
            this.lblMinLevelValue = new LordeMex.ZentevikLabel();
            this.lblExtendedFadeTimeBaseValue = new LordeMex.ZentevikLabel();
            this.lblSystemFailureLevelValue = new LordeMex.ZentevikLabel();
            this.lblFadeTimeValue = new LordeMex.ZentevikLabel();
            this.lblPowerOnLevelValue = new LordeMex.ZentevikLabel();
            this.lblScene2Value = new LordeMex.ZentevikLabel();
            this.lblScene3Value = new LordeMex.ZentevikLabel();
            this.lblScene4Value = new LordeMex.ZentevikLabel();
            this.lblScene5Value = new LordeMex.ZentevikLabel();
            this.lblScene6Value = new LordeMex.ZentevikLabel();
            this.lblScene7Value = new LordeMex.ZentevikLabel();
            this.lblGroup2Value = new LordeMex.ZentevikLabel();
            this.lblGroup3Value = new LordeMex.ZentevikLabel();
            this.lblGroup4Value = new LordeMex.ZentevikLabel();
            this.lblGroup5Value = new LordeMex.ZentevikLabel();
            this.lblGroup6Value = new LordeMex.ZentevikLabel();
            this.lblGroup7Value = new LordeMex.ZentevikLabel();
            this.lblScene8Value = new LordeMex.ZentevikLabel();
            this.lblScene9Value = new LordeMex.ZentevikLabel();
            this.lblScene10Value = new LordeMex.ZentevikLabel();
            this.lblScene11Value = new LordeMex.ZentevikLabel();
            this.lblScene12Value = new LordeMex.ZentevikLabel();
            this.lblScene13Value = new LordeMex.ZentevikLabel();
            this.lblScene14Value = new LordeMex.ZentevikLabel();
            this.lblScene15Value = new LordeMex.ZentevikLabel();
            this.lblGroup8Value = new LordeMex.ZentevikLabel();
            this.lblGroup9Value = new LordeMex.ZentevikLabel();
            this.lblGroup10Value = new LordeMex.ZentevikLabel();
            this.lblGroup11Value = new LordeMex.ZentevikLabel();
            this.lblGroup12Value = new LordeMex.ZentevikLabel();
            this.lblGroup13Value = new LordeMex.ZentevikLabel();
            this.lblGroup14Value = new LordeMex.ZentevikLabel();
            this.lblGroup15Value = new LordeMex.ZentevikLabel();
            this.zentevikLabel1 = new LordeMex.ZentevikLabel();
            this.zentevikLabel2 = new LordeMex.ZentevikLabel();
            this.zentevikGroupBox2 = new LordeMex.ZentevikGroupBox();
            this.lblGroup1Value.Name = "Group1";
            this.lblScene1Value.Name = "Scene1";
            this.lblGroup0Value.Name = "Group0";
            this.lblScene0Value.Name = "Scene0";
            this.lblShortAddressValue.Name = "ShortAddress";
            this.lblFadeRateValue.Name = "FadeRate";
            this.lblOperatingModeValue.Name = "OperatingMode";
            this.lblMaxLevelValue.Name = "MaxLevel";
            this.lblExtendedFadeTimeMutiplierValue.Name = "ExtendedFadeTimeMutiplier";
            this.lblMinLevelValue.Name = "MinLevel";
            this.lblExtendedFadeTimeBaseValue.Name = "ExtendedFadeTimeBase";
            this.lblSystemFailureLevelValue.Name = "SystemFailureLevel";
            this.lblFadeTimeValue.Name = "FadeTime";
            this.lblPowerOnLevelValue.Name = "PowerOnLevel";
            this.lblScene2Value.Name = "Scene2";
            this.lblScene3Value.Name = "Scene3";
            this.lblScene4Value.Name = "Scene4";
            this.lblScene5Value.Name = "Scene5";
            this.lblScene6Value.Name = "Scene6";
            this.lblScene7Value.Name = "Scene7";
            this.lblGroup2Value.Name = "Group2";
            this.lblGroup3Value.Name = "Group3";
            this.lblGroup4Value.Name = "Group4";
            this.lblGroup5Value.Name = "Group5";
            this.lblGroup6Value.Name = "Group6";
            this.lblGroup7Value.Name = "Group7";
            this.lblScene8Value.Name = "Scene8";
            this.lblScene9Value.Name = "Scene9";
            this.lblScene10Value.Name = "Scene10";
            this.lblScene11Value.Name = "Scene11";
            this.lblScene12Value.Name = "Scene12";
            this.lblScene13Value.Name = "Scene13";
            this.lblScene14Value.Name = "Scene14";
            this.lblScene15Value.Name = "Scene15";
            this.lblGroup8Value.Name = "Group8";
            this.lblGroup9Value.Name = "Group9";
            this.lblGroup10Value.Name = "Group10";
            this.lblGroup11Value.Name = "Group11";
            this.lblGroup12Value.Name = "Group12";
            this.lblGroup13Value.Name = "Group13";
            this.lblGroup14Value.Name = "Group14";
            this.lblGroup15Value.Name = "Group15";
            this.zentevikLabel1.Name = "zentevikLabel1";
            this.lblGroup1_Value2.Name = "Group1";
            this.lblScene1_Value2.Name = "Scene1";
            this.lblGroup0_Value2.Name = "Group0";
            this.lblScene0_Value2.Name = "Scene0";
            this.lblShortAddressValue2.Name = "ShortAddress";
            this.lblFadeRateValue2.Name = "FadeRate";
            this.lblOperatingModeValue2.Name = "OperatingMode";
            this.lblMaxLevelValue2.Name = "MaxLevel";
            this.lblExtendedFadeTimeMultiplierValue2.Name = "ExtendedFadeTimeMultiplier";
            this.lblMinLevelValue2.Name = "MinLevel";
            this.lblExtendedFadeTimeBaseValue2.Name = "ExtendedFadeTimeBase";
            this.lblSystemFailureLevelValue2.Name = "SystemFailureLevel";
            this.lblFadeTimeValue2.Name = "FadeTime";
            this.lblPowerOnLevelValue2.Name = "PowerOnLevel";
            this.lblScene2_Value2.Name = "Scene2";
            this.lblScene3_Value2.Name = "Scene3";
            this.lblScene4_Value2.Name = "Scene4";
            this.lblScene5_Value2.Name = "Scene5";
            this.lblScene6_Value2.Name = "Scene6";
            this.lblScene7_Value2.Name = "Scene7";
            this.lblGroup2_Value2.Name = "Group2";
            this.lblGroup3_Value2.Name = "Group3";
            this.lblGroup4_Value2.Name = "Group4";
            this.lblGroup5_Value2.Name = "Group5";
            this.lblGroup6_Value2.Name = "Group6";
            this.lblGroup7_Value2.Name = "Group7";
            this.lblScene8_Value2.Name = "Scene8";
            this.lblScene9_Value2.Name = "Scene9";
            this.lblScene10_Value2.Name = "Scene10";
            this.lblScene11_Value2.Name = "Scene11";
            this.lblScene12_Value2.Name = "Scene12";
            this.lblScene13_Value2.Name = "Scene13";
            this.lblScene14_Value2.Name = "Scene14";
            this.lblScene15_Value2.Name = "Scene15";
            this.lblGroup8_Value2.Name = "Group8";
            this.lblGroup9_Value2.Name = "Group9";
            this.lblGroup10_Value2.Name = "Group10";
            this.lblGroup11_Value2.Name = "Group11";
            this.lblGroup12_Value2.Name = "Group12";
            this.lblGroup13_Value2.Name = "Group13";
            this.lblGroup14_Value2.Name = "Group14";
            this.lblGroup15_Value2.Name = "Group15";
            this.zentevikLabel2.Name = "zentevikLabel2";
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.zentevikGroupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.zentevikGroupBox2, 1, 0);
            this.zentevikGroupBox1.Dock = DockStyle.Fill;
            this.zentevikGroupBox2.Dock = DockStyle.Fill;
            this.zentevikGroupBox1.Controls.Add(NewValueTable(this.lblGroup1Value, this.lblScene1Value, this.lblGroup0Value, this.lblScene0Value, this.lblShortAddressValue, this.lblFadeRateValue, this.lblOperatingModeValue, this.lblMaxLevelValue, this.lblExtendedFadeTimeMutiplierValue, this.lblMinLevelValue, this.lblExtendedFadeTimeBaseValue, this.lblSystemFailureLevelValue, this.lblFadeTimeValue, this.lblPowerOnLevelValue, this.lblScene2Value, this.lblScene3Value, this.lblScene4Value, this.lblScene5Value, this.lblScene6Value, this.lblScene7Value, this.lblGroup2Value, this.lblGroup3Value, this.lblGroup4Value, this.lblGroup5Value, this.lblGroup6Value, this.lblGroup7Value, this.lblScene8Value, this.lblScene9Value, this.lblScene10Value, this.lblScene11Value, this.lblScene12Value, this.lblScene13Value, this.lblScene14Value, this.lblScene15Value, this.lblGroup8Value, this.lblGroup9Value, this.lblGroup10Value, this.lblGroup11Value, this.lblGroup12Value, this.lblGroup13Value, this.lblGroup14Value, this.lblGroup15Value, this.zentevikLabel1));
            this.zentevikGroupBox2.Controls.Add(NewValueTable(this.lblGroup1_Value2, this.lblScene1_Value2, this.lblGroup0_Value2, this.lblScene0_Value2, this.lblShortAddressValue2, this.lblFadeRateValue2, this.lblOperatingModeValue2, this.lblMaxLevelValue2, this.lblExtendedFadeTimeMultiplierValue2, this.lblMinLevelValue2, this.lblExtendedFadeTimeBaseValue2, this.lblSystemFailureLevelValue2, this.lblFadeTimeValue2, this.lblPowerOnLevelValue2, this.lblScene2_Value2, this.lblScene3_Value2, this.lblScene4_Value2, this.lblScene5_Value2, this.lblScene6_Value2, this.lblScene7_Value2, this.lblGroup2_Value2, this.lblGroup3_Value2, this.lblGroup4_Value2, this.lblGroup5_Value2, this.lblGroup6_Value2, this.lblGroup7_Value2, this.lblScene8_Value2, this.lblScene9_Value2, this.lblScene10_Value2, this.lblScene11_Value2, this.lblScene12_Value2, this.lblScene13_Value2, this.lblScene14_Value2, this.lblScene15_Value2, this.lblGroup8_Value2, this.lblGroup9_Value2, this.lblGroup10_Value2, this.lblGroup11_Value2, this.lblGroup12_Value2, this.lblGroup13_Value2, this.lblGroup14_Value2, this.lblGroup15_Value2, this.zentevikLabel2));
            this.grpDali102DC.Dock = DockStyle.Fill;
            this.grpDali102DC.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.grpDali102DC);
            this.Height = 920;
            this.ResumeLayout(false);
        }

        /// <summary>Each value label under a caption made from its name (lblFadeRateValue: FadeRate).</summary>
        private static TableLayoutPanel NewValueTable(params ZentevikLabel[] values)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            foreach (ZentevikLabel value in values)
            {
                table.Controls.Add(new ZentevikLabel { AutoSize = true, Text = value.Name.Length > 0 ? value.Name : string.Empty });
                value.AutoSize = true;
                table.Controls.Add(value);
            }
            return table;
        }
    }
}
