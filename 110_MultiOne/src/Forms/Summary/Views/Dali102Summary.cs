/*
 * Shows a read-only summary of one device's settings in a group box: ten labelled settings, then
 * sixteen scene values beside sixteen group values, in a five-column table. The constructor builds
 * every control through InitializeComponent, which styles each label with InitLabel. Only after
 * that does it call InitValues, which copies the view model's values into the value labels.
 */
using FeatureDali102;
using LordeMex;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
	internal class Dali102Summary : SummaryBase
	{
		const int MASK = 0xFF;

		/// <summary>
		/// Source of every displayed value, read when InitValues runs.
		/// </summary>
		private readonly Dali102ViewModel _viewModel;

		/// <summary>
		/// Value labels: InitializeComponent creates and places them, and InitValues sets their
		/// text.
		/// </summary>
		private ZentevikLabel lblGroup1Value;
		private ZentevikLabel lblScene1Value;
		private ZentevikLabel lblGroup0Value;
		private ZentevikLabel lblScene0Value;
		private ZentevikLabel lblShortAddressValue;
		private ZentevikLabel lblFadeRateValue;
		private ZentevikLabel lblOperatingModeValue;
		private ZentevikLabel lblMaxLevelValue;
		private ZentevikLabel lblExtendedFadeTimeMutiplierValue;
		private ZentevikLabel lblMinLevelValue;
		private ZentevikLabel lblExtendedFadeTimeBaseValue;
		private ZentevikLabel lblSystemFailureLevelValue;
		private ZentevikLabel lblFadeTimeValue;
		private ZentevikLabel lblPowerOnLevelValue;
		private ZentevikLabel lblScene2Value;
		private ZentevikLabel lblScene3Value;
		private ZentevikLabel lblScene4Value;
		private ZentevikLabel lblScene5Value;
		private ZentevikLabel lblScene6Value;
		private ZentevikLabel lblScene7Value;
		private ZentevikLabel lblGroup2Value;
		private ZentevikLabel lblGroup3Value;
		private ZentevikLabel lblGroup4Value;
		private ZentevikLabel lblGroup5Value;
		private ZentevikLabel lblGroup6Value;
		private ZentevikLabel lblGroup7Value;
		private ZentevikLabel lblScene8Value;
		private ZentevikLabel lblScene9Value;
		private ZentevikLabel lblScene10Value;
		private ZentevikLabel lblScene11Value;
		private ZentevikLabel lblScene12Value;
		private ZentevikLabel lblScene13Value;
		private ZentevikLabel lblScene14Value;
		private ZentevikLabel lblScene15Value;
		private ZentevikLabel lblGroup8Value;
		private ZentevikLabel lblGroup9Value;
		private ZentevikLabel lblGroup10Value;
		private ZentevikLabel lblGroup11Value;
		private ZentevikLabel lblGroup12Value;
		private ZentevikLabel lblGroup13Value;
		private ZentevikLabel lblGroup14Value;
		private ZentevikLabel lblGroup15Value;
		private ZentevikGroupBox grpDali102;

		internal Dali102Summary(Dali102ViewModel viewModel) : base(viewModel)
		{
			// Must run first, because every label field is null until it is created here and
			// InitValues writes to them.
			InitializeComponent();

			_viewModel = viewModel;
			ViewType = SummaryViewType.RowLayout;

			// Replaces the fixed "Dali102" title set in InitializeComponent, so it must come after
			// that call.
			this.grpDali102.Text = FeatureSet.Dali102.ShortName;

			InitValues();
		}

		protected sealed override void InitValues()
		{
			// A value equal to MASK shows SummaryStrings.DoNothing instead of a number: 255 gives
			// that text, 254 gives "254". The next line applies the same check to the system
			// failure level; no other field gets it.
			this.lblPowerOnLevelValue.Text = (_viewModel.PowerOnLevel.Value == MASK) ? SummaryStrings.DoNothing : _viewModel.PowerOnLevel.Value.ToString();
			this.lblSystemFailureLevelValue.Text = (_viewModel.SystemFailureLevel.Value == MASK) ? SummaryStrings.DoNothing : _viewModel.SystemFailureLevel.Value.ToString();
			// The remaining settings and every scene show the plain ToString of their Value, with
			// no special case for 255.
			this.lblMinLevelValue.Text = _viewModel.MinLevel.Value.ToString();
			this.lblMaxLevelValue.Text = _viewModel.MaxLevel.Value.ToString();
			this.lblFadeRateValue.Text = _viewModel.FadeRate.Value.ToString();
			this.lblFadeTimeValue.Text = _viewModel.FadeTime.Value.ToString();
			this.lblExtendedFadeTimeBaseValue.Text = _viewModel.ExtendedFadeTimeBase.Value.ToString();
			this.lblExtendedFadeTimeMutiplierValue.Text = _viewModel.ExtendedFadeTimeMultiplier.Value.ToString();
			this.lblOperatingModeValue.Text = _viewModel.OperatingMode.Value.ToString();
			this.lblShortAddressValue.Text = _viewModel.ShortAddress.Value.ToString();

			this.lblScene0Value.Text = _viewModel.Scene0.Value.ToString();
			this.lblScene1Value.Text = _viewModel.Scene1.Value.ToString();
			this.lblScene2Value.Text = _viewModel.Scene2.Value.ToString();
			this.lblScene3Value.Text = _viewModel.Scene3.Value.ToString();
			this.lblScene4Value.Text = _viewModel.Scene4.Value.ToString();
			this.lblScene5Value.Text = _viewModel.Scene5.Value.ToString();
			this.lblScene6Value.Text = _viewModel.Scene6.Value.ToString();
			this.lblScene7Value.Text = _viewModel.Scene7.Value.ToString();
			this.lblScene8Value.Text = _viewModel.Scene8.Value.ToString();
			this.lblScene9Value.Text = _viewModel.Scene9.Value.ToString();
			this.lblScene10Value.Text = _viewModel.Scene10.Value.ToString();
			this.lblScene11Value.Text = _viewModel.Scene11.Value.ToString();
			this.lblScene12Value.Text = _viewModel.Scene12.Value.ToString();
			this.lblScene13Value.Text = _viewModel.Scene13.Value.ToString();
			this.lblScene14Value.Text = _viewModel.Scene14.Value.ToString();
			this.lblScene15Value.Text = _viewModel.Scene15.Value.ToString();

			// Groups call ToString on the GearGroup members themselves rather than on a Value
			// property, so their text is whatever that type's ToString returns.
			this.lblGroup0Value.Text = _viewModel.GearGroup0.ToString();
			this.lblGroup1Value.Text = _viewModel.GearGroup1.ToString();
			this.lblGroup2Value.Text = _viewModel.GearGroup2.ToString();
			this.lblGroup3Value.Text = _viewModel.GearGroup3.ToString();
			this.lblGroup4Value.Text = _viewModel.GearGroup4.ToString();
			this.lblGroup5Value.Text = _viewModel.GearGroup5.ToString();
			this.lblGroup6Value.Text = _viewModel.GearGroup6.ToString();
			this.lblGroup7Value.Text = _viewModel.GearGroup7.ToString();
			this.lblGroup8Value.Text = _viewModel.GearGroup8.ToString();
			this.lblGroup9Value.Text = _viewModel.GearGroup9.ToString();
			this.lblGroup10Value.Text = _viewModel.GearGroup10.ToString();
			this.lblGroup11Value.Text = _viewModel.GearGroup11.ToString();
			this.lblGroup12Value.Text = _viewModel.GearGroup12.ToString();
			this.lblGroup13Value.Text = _viewModel.GearGroup13.ToString();
			this.lblGroup14Value.Text = _viewModel.GearGroup14.ToString();
			this.lblGroup15Value.Text = _viewModel.GearGroup15.ToString();
		}

		/// <summary>
		/// Applies the style shared by every label in the table and sets its name, text, designer
		/// bounds and tab index. With Dock set to Fill, the label fills the table cell it is added
		/// to, so the cell decides its placement. Each call creates a new Font.
		/// </summary>
		private static void InitLabel(ZentevikLabel label, string name, string text, int x, int y, int width, int height, int tabIndex)
		{
			label.AutoSize = true;
			label.BackColor = Color.FromArgb(255, 255, 255);
			label.Dock = DockStyle.Fill;
			label.Font = new Font("Verdana", 8f);
			label.ForeColor = Color.FromArgb(75, 75, 75);
			label.Location = new Point(x, y);
			label.Name = name;
			label.Size = new Size(width, height);
			label.TabIndex = tabIndex;
			label.Text = text;
			label.TextAlign = ContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// Columns 0 and 2 hold captions, columns 1 and 3 hold values, and the last column takes
		/// the remaining width. Row 0 is an 8-pixel gap, and rows 1 to 5 hold two setting pairs
		/// each, with row 3 at 30 pixels. Row 6 is a 10-pixel gap. Scene N and group N share row N
		/// + 7, so scene 15 lands on row 22. Value labels read "placeholder" until InitValues runs.
		/// Layout stays suspended while the controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblGroup1Value = new ZentevikLabel();
			this.lblScene1Value = new ZentevikLabel();
			this.lblGroup0Value = new ZentevikLabel();
			this.lblScene0Value = new ZentevikLabel();
			this.lblShortAddressValue = new ZentevikLabel();
			this.lblFadeRateValue = new ZentevikLabel();
			this.lblOperatingModeValue = new ZentevikLabel();
			this.lblMaxLevelValue = new ZentevikLabel();
			this.lblExtendedFadeTimeMutiplierValue = new ZentevikLabel();
			this.lblMinLevelValue = new ZentevikLabel();
			this.lblExtendedFadeTimeBaseValue = new ZentevikLabel();
			this.lblSystemFailureLevelValue = new ZentevikLabel();
			this.lblFadeTimeValue = new ZentevikLabel();
			this.lblPowerOnLevelValue = new ZentevikLabel();
			this.lblScene2Value = new ZentevikLabel();
			this.lblScene3Value = new ZentevikLabel();
			this.lblScene4Value = new ZentevikLabel();
			this.lblScene5Value = new ZentevikLabel();
			this.lblScene6Value = new ZentevikLabel();
			this.lblScene7Value = new ZentevikLabel();
			this.lblGroup2Value = new ZentevikLabel();
			this.lblGroup3Value = new ZentevikLabel();
			this.lblGroup4Value = new ZentevikLabel();
			this.lblGroup5Value = new ZentevikLabel();
			this.lblGroup6Value = new ZentevikLabel();
			this.lblGroup7Value = new ZentevikLabel();
			this.lblScene8Value = new ZentevikLabel();
			this.lblScene9Value = new ZentevikLabel();
			this.lblScene10Value = new ZentevikLabel();
			this.lblScene11Value = new ZentevikLabel();
			this.lblScene12Value = new ZentevikLabel();
			this.lblScene13Value = new ZentevikLabel();
			this.lblScene14Value = new ZentevikLabel();
			this.lblScene15Value = new ZentevikLabel();
			this.lblGroup8Value = new ZentevikLabel();
			this.lblGroup9Value = new ZentevikLabel();
			this.lblGroup10Value = new ZentevikLabel();
			this.lblGroup11Value = new ZentevikLabel();
			this.lblGroup12Value = new ZentevikLabel();
			this.lblGroup13Value = new ZentevikLabel();
			this.lblGroup14Value = new ZentevikLabel();
			this.lblGroup15Value = new ZentevikLabel();
			this.grpDali102 = new ZentevikGroupBox();
			TableLayoutPanel tpl1 = new TableLayoutPanel();
			ZentevikLabel lblFadeRate = new ZentevikLabel();
			ZentevikLabel lblMaxLevel = new ZentevikLabel();
			ZentevikLabel lblMinLevel = new ZentevikLabel();
			ZentevikLabel lblSystemFailureLevel = new ZentevikLabel();
			ZentevikLabel lblPowerOnLevel = new ZentevikLabel();
			ZentevikLabel lblFadeTime = new ZentevikLabel();
			ZentevikLabel lblExtendedFadeTimeBase = new ZentevikLabel();
			ZentevikLabel lblExtendedFadeTimeMutiplier = new ZentevikLabel();
			ZentevikLabel lblOperatingMode = new ZentevikLabel();
			ZentevikLabel lblShortAddress = new ZentevikLabel();
			ZentevikLabel lblScene0 = new ZentevikLabel();
			ZentevikLabel lblScene1 = new ZentevikLabel();
			ZentevikLabel lblScene2 = new ZentevikLabel();
			ZentevikLabel lblScene3 = new ZentevikLabel();
			ZentevikLabel lblScene4 = new ZentevikLabel();
			ZentevikLabel lblScene5 = new ZentevikLabel();
			ZentevikLabel lblScene6 = new ZentevikLabel();
			ZentevikLabel lblScene7 = new ZentevikLabel();
			ZentevikLabel lblGroup8 = new ZentevikLabel();
			ZentevikLabel lblGroup9 = new ZentevikLabel();
			ZentevikLabel lblGroup10 = new ZentevikLabel();
			ZentevikLabel lblGroup11 = new ZentevikLabel();
			ZentevikLabel lblGroup12 = new ZentevikLabel();
			ZentevikLabel lblGroup13 = new ZentevikLabel();
			ZentevikLabel lblGroup14 = new ZentevikLabel();
			ZentevikLabel lblGroup15 = new ZentevikLabel();
			ZentevikLabel lblScene8 = new ZentevikLabel();
			ZentevikLabel lblGroup0 = new ZentevikLabel();
			ZentevikLabel lblScene9 = new ZentevikLabel();
			ZentevikLabel lblGroup1 = new ZentevikLabel();
			ZentevikLabel lblScene10 = new ZentevikLabel();
			ZentevikLabel lblGroup2 = new ZentevikLabel();
			ZentevikLabel lblScene11 = new ZentevikLabel();
			ZentevikLabel lblGroup3 = new ZentevikLabel();
			ZentevikLabel lblScene12 = new ZentevikLabel();
			ZentevikLabel lblGroup4 = new ZentevikLabel();
			ZentevikLabel lblScene13 = new ZentevikLabel();
			ZentevikLabel lblGroup5 = new ZentevikLabel();
			ZentevikLabel lblScene14 = new ZentevikLabel();
			ZentevikLabel lblGroup6 = new ZentevikLabel();
			ZentevikLabel lblScene15 = new ZentevikLabel();
			ZentevikLabel lblGroup7 = new ZentevikLabel();
			tpl1.SuspendLayout();
			this.grpDali102.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpl1
			// 
			tpl1.ColumnCount = 5;
			tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
			tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 164f));
			tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 51f));
			tpl1.ColumnStyles.Add(new ColumnStyle());
			tpl1.Controls.Add(this.lblGroup1Value, 3, 8);
			tpl1.Controls.Add(this.lblScene1Value, 1, 8);
			tpl1.Controls.Add(this.lblGroup0Value, 3, 7);
			tpl1.Controls.Add(this.lblScene0Value, 1, 7);
			tpl1.Controls.Add(this.lblShortAddressValue, 3, 5);
			tpl1.Controls.Add(this.lblFadeRateValue, 1, 5);
			tpl1.Controls.Add(lblFadeRate, 0, 5);
			tpl1.Controls.Add(this.lblOperatingModeValue, 3, 4);
			tpl1.Controls.Add(this.lblMaxLevelValue, 1, 4);
			tpl1.Controls.Add(lblMaxLevel, 0, 4);
			tpl1.Controls.Add(this.lblExtendedFadeTimeMutiplierValue, 3, 3);
			tpl1.Controls.Add(this.lblMinLevelValue, 1, 3);
			tpl1.Controls.Add(lblMinLevel, 0, 3);
			tpl1.Controls.Add(this.lblExtendedFadeTimeBaseValue, 3, 2);
			tpl1.Controls.Add(this.lblSystemFailureLevelValue, 1, 2);
			tpl1.Controls.Add(lblSystemFailureLevel, 0, 2);
			tpl1.Controls.Add(this.lblFadeTimeValue, 3, 1);
			tpl1.Controls.Add(this.lblPowerOnLevelValue, 1, 1);
			tpl1.Controls.Add(lblPowerOnLevel, 0, 1);
			tpl1.Controls.Add(this.lblScene2Value, 1, 9);
			tpl1.Controls.Add(this.lblScene3Value, 1, 10);
			tpl1.Controls.Add(this.lblScene4Value, 1, 11);
			tpl1.Controls.Add(lblFadeTime, 2, 1);
			tpl1.Controls.Add(lblExtendedFadeTimeBase, 2, 2);
			tpl1.Controls.Add(lblExtendedFadeTimeMutiplier, 2, 3);
			tpl1.Controls.Add(lblOperatingMode, 2, 4);
			tpl1.Controls.Add(lblShortAddress, 2, 5);
			tpl1.Controls.Add(lblScene0, 0, 7);
			tpl1.Controls.Add(lblScene1, 0, 8);
			tpl1.Controls.Add(lblScene2, 0, 9);
			tpl1.Controls.Add(lblScene3, 0, 10);
			tpl1.Controls.Add(lblScene4, 0, 11);
			tpl1.Controls.Add(lblScene5, 0, 12);
			tpl1.Controls.Add(lblScene6, 0, 13);
			tpl1.Controls.Add(lblScene7, 0, 14);
			tpl1.Controls.Add(this.lblScene5Value, 1, 12);
			tpl1.Controls.Add(this.lblScene6Value, 1, 13);
			tpl1.Controls.Add(this.lblScene7Value, 1, 14);
			tpl1.Controls.Add(this.lblGroup2Value, 3, 9);
			tpl1.Controls.Add(this.lblGroup3Value, 3, 10);
			tpl1.Controls.Add(this.lblGroup4Value, 3, 11);
			tpl1.Controls.Add(this.lblGroup5Value, 3, 12);
			tpl1.Controls.Add(this.lblGroup6Value, 3, 13);
			tpl1.Controls.Add(this.lblGroup7Value, 3, 14);
			tpl1.Controls.Add(lblGroup8, 2, 15);
			tpl1.Controls.Add(lblGroup9, 2, 16);
			tpl1.Controls.Add(lblGroup10, 2, 17);
			tpl1.Controls.Add(lblGroup11, 2, 18);
			tpl1.Controls.Add(lblGroup12, 2, 19);
			tpl1.Controls.Add(lblGroup13, 2, 20);
			tpl1.Controls.Add(lblGroup14, 2, 21);
			tpl1.Controls.Add(lblGroup15, 2, 22);
			tpl1.Controls.Add(this.lblScene8Value, 1, 15);
			tpl1.Controls.Add(this.lblScene9Value, 1, 16);
			tpl1.Controls.Add(this.lblScene10Value, 1, 17);
			tpl1.Controls.Add(this.lblScene11Value, 1, 18);
			tpl1.Controls.Add(this.lblScene12Value, 1, 19);
			tpl1.Controls.Add(this.lblScene13Value, 1, 20);
			tpl1.Controls.Add(this.lblScene14Value, 1, 21);
			tpl1.Controls.Add(this.lblScene15Value, 1, 22);
			tpl1.Controls.Add(this.lblGroup8Value, 3, 15);
			tpl1.Controls.Add(this.lblGroup9Value, 3, 16);
			tpl1.Controls.Add(this.lblGroup10Value, 3, 17);
			tpl1.Controls.Add(this.lblGroup11Value, 3, 18);
			tpl1.Controls.Add(this.lblGroup12Value, 3, 19);
			tpl1.Controls.Add(this.lblGroup13Value, 3, 20);
			tpl1.Controls.Add(this.lblGroup14Value, 3, 21);
			tpl1.Controls.Add(this.lblGroup15Value, 3, 22);
			tpl1.Controls.Add(lblScene8, 0, 15);
			tpl1.Controls.Add(lblGroup0, 2, 7);
			tpl1.Controls.Add(lblScene9, 0, 16);
			tpl1.Controls.Add(lblGroup1, 2, 8);
			tpl1.Controls.Add(lblScene10, 0, 17);
			tpl1.Controls.Add(lblGroup2, 2, 9);
			tpl1.Controls.Add(lblScene11, 0, 18);
			tpl1.Controls.Add(lblGroup3, 2, 10);
			tpl1.Controls.Add(lblScene12, 0, 19);
			tpl1.Controls.Add(lblGroup4, 2, 11);
			tpl1.Controls.Add(lblScene13, 0, 20);
			tpl1.Controls.Add(lblGroup5, 2, 12);
			tpl1.Controls.Add(lblScene14, 0, 21);
			tpl1.Controls.Add(lblGroup6, 2, 13);
			tpl1.Controls.Add(lblScene15, 0, 22);
			tpl1.Controls.Add(lblGroup7, 2, 14);
			tpl1.Dock = DockStyle.Fill;
			tpl1.Location = new Point(3, 16);
			tpl1.Name = "tpl1";
			tpl1.RowCount = 24;
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
			for (int row = 0; row < 16; row++)
			{
				tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			}
			tpl1.RowStyles.Add(new RowStyle());
			tpl1.Size = new Size(427, 456);
			tpl1.TabIndex = 0;
			// 
			// labels
			// 
			InitLabel(this.lblGroup1Value, "lblGroup1Value", "placeholder", 379, 148, 45, 20, 31);
			InitLabel(this.lblScene1Value, "lblScene1Value", "placeholder", 135, 148, 74, 20, 29);
			InitLabel(this.lblGroup0Value, "lblGroup0Value", "placeholder", 379, 128, 45, 20, 27);
			InitLabel(this.lblScene0Value, "lblScene0Value", "placeholder", 135, 128, 74, 20, 25);
			InitLabel(this.lblShortAddressValue, "lblShortAddressValue", "placeholder", 379, 98, 45, 20, 23);
			InitLabel(this.lblFadeRateValue, "lblFadeRateValue", "placeholder", 135, 98, 74, 20, 21);
			InitLabel(lblFadeRate, "lblFadeRate", "Fade rate:", 3, 98, 126, 20, 20);
			InitLabel(this.lblOperatingModeValue, "lblOperatingModeValue", "placeholder", 379, 78, 45, 20, 19);
			InitLabel(this.lblMaxLevelValue, "lblMaxLevelValue", "placeholder", 135, 78, 74, 20, 17);
			InitLabel(lblMaxLevel, "lblMaxLevel", "Max level:", 3, 78, 126, 20, 16);
			InitLabel(this.lblExtendedFadeTimeMutiplierValue, "lblExtendedFadeTimeMutiplierValue", "placeholder", 379, 48, 45, 30, 15);
			InitLabel(this.lblMinLevelValue, "lblMinLevelValue", "placeholder", 135, 48, 74, 30, 13);
			InitLabel(lblMinLevel, "lblMinLevel", "Min level:", 3, 48, 126, 30, 12);
			InitLabel(this.lblExtendedFadeTimeBaseValue, "lblExtendedFadeTimeBaseValue", "placeholder", 379, 28, 45, 20, 11);
			InitLabel(this.lblSystemFailureLevelValue, "lblSystemFailureLevelValue", "placeholder", 135, 28, 74, 20, 9);
			InitLabel(lblSystemFailureLevel, "lblSystemFailureLevel", "System failure level:", 3, 28, 126, 20, 8);
			InitLabel(this.lblFadeTimeValue, "lblFadeTimeValue", "placeholder", 379, 8, 45, 20, 7);
			InitLabel(this.lblPowerOnLevelValue, "lblPowerOnLevelValue", "placeholder", 135, 8, 74, 20, 5);
			InitLabel(lblPowerOnLevel, "lblPowerOnLevel", "Power on level:", 3, 8, 126, 20, 0);
			InitLabel(this.lblScene2Value, "lblScene2Value", "placeholder", 135, 168, 74, 20, 33);
			InitLabel(this.lblScene3Value, "lblScene3Value", "placeholder", 135, 188, 74, 20, 34);
			InitLabel(this.lblScene4Value, "lblScene4Value", "placeholder", 135, 208, 74, 20, 35);
			InitLabel(lblFadeTime, "lblFadeTime", "FadeTime:", 215, 8, 158, 20, 24);
			InitLabel(lblExtendedFadeTimeBase, "lblExtendedFadeTimeBase", "Extended fade time base:", 215, 28, 158, 20, 28);
			InitLabel(lblExtendedFadeTimeMutiplier, "lblExtendedFadeTimeMutiplier", "Extended fade time multiplier:", 215, 48, 158, 30, 32);
			InitLabel(lblOperatingMode, "lblOperatingMode", "Operating mode:", 215, 78, 158, 20, 45);
			InitLabel(lblShortAddress, "lblShortAddress", "Short address:", 215, 98, 158, 20, 46);
			InitLabel(lblScene0, "lblScene0", "Scene 0:", 3, 128, 126, 20, 47);
			InitLabel(lblScene1, "lblScene1", "Scene 1:", 3, 148, 126, 20, 48);
			InitLabel(lblScene2, "lblScene2", "Scene 2:", 3, 168, 126, 20, 49);
			InitLabel(lblScene3, "lblScene3", "Scene 3:", 3, 188, 126, 20, 50);
			InitLabel(lblScene4, "lblScene4", "Scene 4:", 3, 208, 126, 20, 51);
			InitLabel(lblScene5, "lblScene5", "Scene 5:", 3, 228, 126, 20, 52);
			InitLabel(lblScene6, "lblScene6", "Scene 6:", 3, 248, 126, 20, 53);
			InitLabel(lblScene7, "lblScene7", "Scene 7:", 3, 268, 126, 20, 54);
			InitLabel(this.lblScene5Value, "lblScene5Value", "placeholder", 135, 228, 74, 20, 55);
			InitLabel(this.lblScene6Value, "lblScene6Value", "placeholder", 135, 248, 74, 20, 56);
			InitLabel(this.lblScene7Value, "lblScene7Value", "placeholder", 135, 268, 74, 20, 57);
			InitLabel(this.lblGroup2Value, "lblGroup2Value", "placeholder", 379, 168, 45, 20, 58);
			InitLabel(this.lblGroup3Value, "lblGroup3Value", "placeholder", 379, 188, 45, 20, 59);
			InitLabel(this.lblGroup4Value, "lblGroup4Value", "placeholder", 379, 208, 45, 20, 60);
			InitLabel(this.lblGroup5Value, "lblGroup5Value", "placeholder", 379, 228, 45, 20, 61);
			InitLabel(this.lblGroup6Value, "lblGroup6Value", "placeholder", 379, 248, 45, 20, 62);
			InitLabel(this.lblGroup7Value, "lblGroup7Value", "placeholder", 379, 268, 45, 20, 63);
			InitLabel(lblGroup8, "lblGroup8", "Group 8:", 215, 288, 158, 20, 71);
			InitLabel(lblGroup9, "lblGroup9", "Group 9:", 215, 308, 158, 20, 72);
			InitLabel(lblGroup10, "lblGroup10", "Group 10:", 215, 328, 158, 20, 73);
			InitLabel(lblGroup11, "lblGroup11", "Group 11:", 215, 348, 158, 20, 74);
			InitLabel(lblGroup12, "lblGroup12", "Group 12:", 215, 368, 158, 20, 75);
			InitLabel(lblGroup13, "lblGroup13", "Group 13:", 215, 388, 158, 20, 76);
			InitLabel(lblGroup14, "lblGroup14", "Group 14:", 215, 408, 158, 20, 77);
			InitLabel(lblGroup15, "lblGroup15", "Group 15:", 215, 428, 158, 20, 78);
			InitLabel(this.lblScene8Value, "lblScene8Value", "placeholder", 135, 288, 74, 20, 79);
			InitLabel(this.lblScene9Value, "lblScene9Value", "placeholder", 135, 308, 74, 20, 80);
			InitLabel(this.lblScene10Value, "lblScene10Value", "placeholder", 135, 328, 74, 20, 81);
			InitLabel(this.lblScene11Value, "lblScene11Value", "placeholder", 135, 348, 74, 20, 82);
			InitLabel(this.lblScene12Value, "lblScene12Value", "placeholder", 135, 368, 74, 20, 83);
			InitLabel(this.lblScene13Value, "lblScene13Value", "placeholder", 135, 388, 74, 20, 84);
			InitLabel(this.lblScene14Value, "lblScene14Value", "placeholder", 135, 408, 74, 20, 85);
			InitLabel(this.lblScene15Value, "lblScene15Value", "placeholder", 135, 428, 74, 20, 86);
			InitLabel(this.lblGroup8Value, "lblGroup8Value", "placeholder", 379, 288, 45, 20, 87);
			InitLabel(this.lblGroup9Value, "lblGroup9Value", "placeholder", 379, 308, 45, 20, 88);
			InitLabel(this.lblGroup10Value, "lblGroup10Value", "placeholder", 379, 328, 45, 20, 89);
			InitLabel(this.lblGroup11Value, "lblGroup11Value", "placeholder", 379, 348, 45, 20, 90);
			InitLabel(this.lblGroup12Value, "lblGroup12Value", "placeholder", 379, 368, 45, 20, 91);
			InitLabel(this.lblGroup13Value, "lblGroup13Value", "placeholder", 379, 388, 45, 20, 92);
			InitLabel(this.lblGroup14Value, "lblGroup14Value", "placeholder", 379, 408, 45, 20, 93);
			InitLabel(this.lblGroup15Value, "lblGroup15Value", "placeholder", 379, 428, 45, 20, 94);
			InitLabel(lblScene8, "lblScene8", "Scene 8:", 3, 288, 126, 20, 37);
			InitLabel(lblGroup0, "lblGroup0", "Group 0:", 215, 128, 158, 20, 64);
			InitLabel(lblScene9, "lblScene9", "Scene 9:", 3, 308, 126, 20, 38);
			InitLabel(lblGroup1, "lblGroup1", "Group 1:", 215, 148, 158, 20, 65);
			InitLabel(lblScene10, "lblScene10", "Scene 10:", 3, 328, 126, 20, 39);
			InitLabel(lblGroup2, "lblGroup2", "Group 2:", 215, 168, 158, 20, 66);
			InitLabel(lblScene11, "lblScene11", "Scene 11:", 3, 348, 126, 20, 40);
			InitLabel(lblGroup3, "lblGroup3", "Group 3:", 215, 188, 158, 20, 67);
			InitLabel(lblScene12, "lblScene12", "Scene 12:", 3, 368, 126, 20, 41);
			InitLabel(lblGroup4, "lblGroup4", "Group 4:", 215, 208, 158, 20, 68);
			InitLabel(lblScene13, "lblScene13", "Scene 13:", 3, 388, 126, 20, 42);
			InitLabel(lblGroup5, "lblGroup5", "Group 5:", 215, 228, 158, 20, 69);
			InitLabel(lblScene14, "lblScene14", "Scene 14:", 3, 408, 126, 20, 43);
			InitLabel(lblGroup6, "lblGroup6", "Group 6:", 215, 248, 158, 20, 70);
			InitLabel(lblScene15, "lblScene15", "Scene 15:", 3, 428, 126, 20, 44);
			InitLabel(lblGroup7, "lblGroup7", "Group 7:", 215, 268, 158, 20, 65);
			// 
			// grpDali102
			// 
			this.grpDali102.Controls.Add(tpl1);
			this.grpDali102.Dock = DockStyle.Fill;
			this.grpDali102.Font = new Font("Verdana", 8f, FontStyle.Bold);
			this.grpDali102.Location = new Point(0, 0);
			this.grpDali102.Name = "grpDali102";
			this.grpDali102.Size = new Size(433, 475);
			this.grpDali102.TabIndex = 0;
			this.grpDali102.TabStop = false;
			this.grpDali102.Text = "Dali102";
			this.grpDali102.WidgetStatus = BorderStatus.Normal;
			// 
			// Dali102Summary
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grpDali102);
			this.Name = "Dali102Summary";
			this.Size = new Size(433, 475);
			tpl1.ResumeLayout(false);
			tpl1.PerformLayout();
			this.grpDali102.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
