namespace LordeMex.Features
{
    public partial class ZentevikCctMultiChannelControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpCctMultiChannel = new System.Windows.Forms.TableLayoutPanel();
            this.lblCctCurveValueTitle = new LordeMex.ZentevikLabel();
            this.lblCctValueTitle = new LordeMex.ZentevikLabel();
            this.lblColdEfficacyTitle = new LordeMex.ZentevikLabel();
            this.lblColdPercentageTitle = new LordeMex.ZentevikLabel();
            this.lblMaxCctValueTitle = new LordeMex.ZentevikLabel();
            this.lblMinCct = new LordeMex.ZentevikLabel();
            this.lblNumberOfCurvesTitle = new LordeMex.ZentevikLabel();
            this.lblWarmEfficacyTitle = new LordeMex.ZentevikLabel();
            this.lblWarmPercentageTitle = new LordeMex.ZentevikLabel();
            this.nudCctCurveValue01 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue02 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue03 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue04 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue05 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue06 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue07 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue08 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue09 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue10 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue11 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue12 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue13 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue14 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue15 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue16 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue17 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue18 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue19 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue20 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue21 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue22 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue23 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue24 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue25 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue26 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue27 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue28 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue29 = new LordeMex.ZentevikNumericUpDown();
            this.nudCctCurveValue30 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue01 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue02 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue03 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue04 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue05 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue06 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue07 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue08 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue09 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue10 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue11 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue12 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue13 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue14 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue15 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue16 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue17 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue18 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue19 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue20 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue21 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue22 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue23 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue24 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue25 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue26 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue27 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue28 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue29 = new LordeMex.ZentevikNumericUpDown();
            this.nudColdValue30 = new LordeMex.ZentevikNumericUpDown();
            this.nudNumberOfCurves = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue01 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue02 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue03 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue04 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue05 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue06 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue07 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue08 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue09 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue10 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue11 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue12 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue13 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue14 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue15 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue16 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue17 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue18 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue19 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue20 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue21 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue22 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue23 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue24 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue25 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue26 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue27 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue28 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue29 = new LordeMex.ZentevikNumericUpDown();
            this.nudWarmValue30 = new LordeMex.ZentevikNumericUpDown();
            this.sldCctValue = new LordeMex.ZentevikSlider();
            this.sldColdEfficacy = new LordeMex.ZentevikSlider();
            this.sldMaxCctValue = new LordeMex.ZentevikSlider();
            this.sldMinCctValue = new LordeMex.ZentevikSlider();
            this.sldWarmEfficacy = new LordeMex.ZentevikSlider();
            this.pnlNeededForScrollBar = new System.Windows.Forms.Panel();
            this.lblMinCctValueTitle = new LordeMex.ZentevikLabel();
            this.tlpCctMultiChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfCurves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue30)).BeginInit();
            this.pnlNeededForScrollBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpCctMultiChannel
            // 
            this.tlpCctMultiChannel.AutoSize = true;
            this.tlpCctMultiChannel.ColumnCount = 4;
            this.tlpCctMultiChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 373F));
            this.tlpCctMultiChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 373F));
            this.tlpCctMultiChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 373F));
            this.tlpCctMultiChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCctMultiChannel.Controls.Add(this.lblCctCurveValueTitle, 0, 9);
            this.tlpCctMultiChannel.Controls.Add(this.lblCctValueTitle, 0, 3);
            this.tlpCctMultiChannel.Controls.Add(this.lblColdEfficacyTitle, 0, 5);
            this.tlpCctMultiChannel.Controls.Add(this.lblColdPercentageTitle, 2, 9);
            this.tlpCctMultiChannel.Controls.Add(this.lblMaxCctValueTitle, 0, 2);
            this.tlpCctMultiChannel.Controls.Add(this.lblMinCct, 0, 1);
            this.tlpCctMultiChannel.Controls.Add(this.lblNumberOfCurvesTitle, 0, 7);
            this.tlpCctMultiChannel.Controls.Add(this.lblWarmEfficacyTitle, 0, 4);
            this.tlpCctMultiChannel.Controls.Add(this.lblWarmPercentageTitle, 1, 9);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue01, 0, 10);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue02, 0, 11);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue03, 0, 12);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue04, 0, 13);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue05, 0, 14);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue06, 0, 15);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue07, 0, 16);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue08, 0, 17);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue09, 0, 18);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue10, 0, 19);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue11, 0, 20);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue12, 0, 21);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue13, 0, 22);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue14, 0, 23);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue15, 0, 24);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue16, 0, 25);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue17, 0, 26);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue18, 0, 27);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue19, 0, 28);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue20, 0, 29);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue21, 0, 30);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue22, 0, 31);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue23, 0, 32);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue24, 0, 33);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue25, 0, 34);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue26, 0, 35);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue27, 0, 36);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue28, 0, 37);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue29, 0, 38);
            this.tlpCctMultiChannel.Controls.Add(this.nudCctCurveValue30, 0, 39);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue01, 2, 10);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue02, 2, 11);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue03, 2, 12);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue04, 2, 13);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue05, 2, 14);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue06, 2, 15);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue07, 2, 16);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue08, 2, 17);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue09, 2, 18);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue10, 2, 19);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue11, 2, 20);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue12, 2, 21);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue13, 2, 22);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue14, 2, 23);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue15, 2, 24);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue16, 2, 25);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue17, 2, 26);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue18, 2, 27);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue19, 2, 28);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue20, 2, 29);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue21, 2, 30);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue22, 2, 31);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue23, 2, 32);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue24, 2, 33);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue25, 2, 34);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue26, 2, 35);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue27, 2, 36);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue28, 2, 37);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue29, 2, 38);
            this.tlpCctMultiChannel.Controls.Add(this.nudColdValue30, 2, 39);
            this.tlpCctMultiChannel.Controls.Add(this.nudNumberOfCurves, 1, 7);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue01, 1, 10);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue02, 1, 11);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue03, 1, 12);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue04, 1, 13);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue05, 1, 14);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue06, 1, 15);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue07, 1, 16);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue08, 1, 17);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue09, 1, 18);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue10, 1, 19);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue11, 1, 20);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue12, 1, 21);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue13, 1, 22);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue14, 1, 23);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue15, 1, 24);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue16, 1, 25);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue17, 1, 26);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue18, 1, 27);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue19, 1, 28);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue20, 1, 29);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue21, 1, 30);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue22, 1, 31);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue23, 1, 32);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue24, 1, 33);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue25, 1, 34);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue26, 1, 35);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue27, 1, 36);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue28, 1, 37);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue29, 1, 38);
            this.tlpCctMultiChannel.Controls.Add(this.nudWarmValue30, 1, 39);
            this.tlpCctMultiChannel.Controls.Add(this.sldCctValue, 1, 3);
            this.tlpCctMultiChannel.Controls.Add(this.sldColdEfficacy, 1, 5);
            this.tlpCctMultiChannel.Controls.Add(this.sldMaxCctValue, 1, 2);
            this.tlpCctMultiChannel.Controls.Add(this.sldMinCctValue, 1, 1);
            this.tlpCctMultiChannel.Controls.Add(this.sldWarmEfficacy, 1, 4);
            this.tlpCctMultiChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCctMultiChannel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpCctMultiChannel.Location = new System.Drawing.Point(0, 0);
            this.tlpCctMultiChannel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.tlpCctMultiChannel.Name = "tlpCctMultiChannel";
            this.tlpCctMultiChannel.RowCount = 41;
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCctMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCctMultiChannel.Size = new System.Drawing.Size(2189, 2568);
            this.tlpCctMultiChannel.TabIndex = 1;
            // 
            // lblCctCurveValueTitle
            // 
            this.lblCctCurveValueTitle.AutoSize = true;
            this.lblCctCurveValueTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCctCurveValueTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCctCurveValueTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCctCurveValueTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCctCurveValueTitle.Location = new System.Drawing.Point(8, 708);
            this.lblCctCurveValueTitle.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblCctCurveValueTitle.Name = "lblCctCurveValueTitle";
            this.lblCctCurveValueTitle.Size = new System.Drawing.Size(357, 60);
            this.lblCctCurveValueTitle.TabIndex = 51;
            this.lblCctCurveValueTitle.Text = "CCT curve value [K]";
            this.lblCctCurveValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCctValueTitle
            // 
            this.lblCctValueTitle.AutoSize = true;
            this.lblCctValueTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCctValueTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCctValueTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCctValueTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCctValueTitle.Location = new System.Drawing.Point(11, 230);
            this.lblCctValueTitle.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.lblCctValueTitle.Name = "lblCctValueTitle";
            this.lblCctValueTitle.Size = new System.Drawing.Size(351, 78);
            this.lblCctValueTitle.TabIndex = 6;
            this.lblCctValueTitle.Text = "CCT value:";
            this.lblCctValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblColdEfficacyTitle
            // 
            this.lblColdEfficacyTitle.AutoSize = true;
            this.lblColdEfficacyTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblColdEfficacyTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColdEfficacyTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblColdEfficacyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblColdEfficacyTitle.Location = new System.Drawing.Point(11, 426);
            this.lblColdEfficacyTitle.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.lblColdEfficacyTitle.Name = "lblColdEfficacyTitle";
            this.lblColdEfficacyTitle.Size = new System.Drawing.Size(351, 78);
            this.lblColdEfficacyTitle.TabIndex = 8;
            this.lblColdEfficacyTitle.Text = "Cold efficacy:";
            this.lblColdEfficacyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblColdPercentageTitle
            // 
            this.lblColdPercentageTitle.AutoSize = true;
            this.lblColdPercentageTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblColdPercentageTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColdPercentageTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblColdPercentageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblColdPercentageTitle.Location = new System.Drawing.Point(754, 708);
            this.lblColdPercentageTitle.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblColdPercentageTitle.Name = "lblColdPercentageTitle";
            this.lblColdPercentageTitle.Size = new System.Drawing.Size(357, 60);
            this.lblColdPercentageTitle.TabIndex = 53;
            this.lblColdPercentageTitle.Text = "Cold [%]";
            this.lblColdPercentageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMaxCctValueTitle
            // 
            this.lblMaxCctValueTitle.AutoSize = true;
            this.lblMaxCctValueTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxCctValueTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxCctValueTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxCctValueTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxCctValueTitle.Location = new System.Drawing.Point(11, 132);
            this.lblMaxCctValueTitle.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.lblMaxCctValueTitle.Name = "lblMaxCctValueTitle";
            this.lblMaxCctValueTitle.Size = new System.Drawing.Size(351, 78);
            this.lblMaxCctValueTitle.TabIndex = 4;
            this.lblMaxCctValueTitle.Text = "Max CCT value:";
            this.lblMaxCctValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinCct
            // 
            this.lblMinCct.AutoSize = true;
            this.lblMinCct.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinCct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinCct.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinCct.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinCct.Location = new System.Drawing.Point(11, 34);
            this.lblMinCct.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.lblMinCct.Name = "lblMinCct";
            this.lblMinCct.Size = new System.Drawing.Size(351, 78);
            this.lblMinCct.TabIndex = 15;
            this.lblMinCct.Text = "Min CCT value:";
            this.lblMinCct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfCurvesTitle
            // 
            this.lblNumberOfCurvesTitle.AutoSize = true;
            this.lblNumberOfCurvesTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblNumberOfCurvesTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumberOfCurvesTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblNumberOfCurvesTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblNumberOfCurvesTitle.Location = new System.Drawing.Point(8, 562);
            this.lblNumberOfCurvesTitle.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblNumberOfCurvesTitle.Name = "lblNumberOfCurvesTitle";
            this.lblNumberOfCurvesTitle.Size = new System.Drawing.Size(357, 98);
            this.lblNumberOfCurvesTitle.TabIndex = 30;
            this.lblNumberOfCurvesTitle.Text = "Total number of CCT curve entries:";
            this.lblNumberOfCurvesTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblWarmEfficacyTitle
            // 
            this.lblWarmEfficacyTitle.AutoSize = true;
            this.lblWarmEfficacyTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblWarmEfficacyTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmEfficacyTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmEfficacyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblWarmEfficacyTitle.Location = new System.Drawing.Point(11, 328);
            this.lblWarmEfficacyTitle.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.lblWarmEfficacyTitle.Name = "lblWarmEfficacyTitle";
            this.lblWarmEfficacyTitle.Size = new System.Drawing.Size(351, 78);
            this.lblWarmEfficacyTitle.TabIndex = 7;
            this.lblWarmEfficacyTitle.Text = "Warm efficacy:";
            this.lblWarmEfficacyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmPercentageTitle
            // 
            this.lblWarmPercentageTitle.AutoSize = true;
            this.lblWarmPercentageTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblWarmPercentageTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmPercentageTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmPercentageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblWarmPercentageTitle.Location = new System.Drawing.Point(381, 708);
            this.lblWarmPercentageTitle.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblWarmPercentageTitle.Name = "lblWarmPercentageTitle";
            this.lblWarmPercentageTitle.Size = new System.Drawing.Size(357, 60);
            this.lblWarmPercentageTitle.TabIndex = 52;
            this.lblWarmPercentageTitle.Text = "Warm [%]";
            this.lblWarmPercentageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudCctCurveValue01
            // 
            this.nudCctCurveValue01.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue01.Location = new System.Drawing.Point(8, 775);
            this.nudCctCurveValue01.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue01.Name = "nudCctCurveValue01";
            this.nudCctCurveValue01.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue01.TabIndex = 6;
            this.nudCctCurveValue01.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue01.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue02
            // 
            this.nudCctCurveValue02.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue02.Location = new System.Drawing.Point(8, 835);
            this.nudCctCurveValue02.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue02.Name = "nudCctCurveValue02";
            this.nudCctCurveValue02.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue02.TabIndex = 9;
            this.nudCctCurveValue02.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue02.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue03
            // 
            this.nudCctCurveValue03.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue03.Location = new System.Drawing.Point(8, 895);
            this.nudCctCurveValue03.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue03.Name = "nudCctCurveValue03";
            this.nudCctCurveValue03.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue03.TabIndex = 12;
            this.nudCctCurveValue03.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue03.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue04
            // 
            this.nudCctCurveValue04.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue04.Location = new System.Drawing.Point(8, 955);
            this.nudCctCurveValue04.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue04.Name = "nudCctCurveValue04";
            this.nudCctCurveValue04.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue04.TabIndex = 15;
            this.nudCctCurveValue04.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue04.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue05
            // 
            this.nudCctCurveValue05.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue05.Location = new System.Drawing.Point(8, 1015);
            this.nudCctCurveValue05.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue05.Name = "nudCctCurveValue05";
            this.nudCctCurveValue05.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue05.TabIndex = 18;
            this.nudCctCurveValue05.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue05.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue06
            // 
            this.nudCctCurveValue06.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue06.Location = new System.Drawing.Point(8, 1075);
            this.nudCctCurveValue06.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue06.Name = "nudCctCurveValue06";
            this.nudCctCurveValue06.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue06.TabIndex = 21;
            this.nudCctCurveValue06.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue06.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue07
            // 
            this.nudCctCurveValue07.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue07.Location = new System.Drawing.Point(8, 1135);
            this.nudCctCurveValue07.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue07.Name = "nudCctCurveValue07";
            this.nudCctCurveValue07.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue07.TabIndex = 24;
            this.nudCctCurveValue07.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue07.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue08
            // 
            this.nudCctCurveValue08.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue08.Location = new System.Drawing.Point(8, 1195);
            this.nudCctCurveValue08.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue08.Name = "nudCctCurveValue08";
            this.nudCctCurveValue08.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue08.TabIndex = 27;
            this.nudCctCurveValue08.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue08.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue09
            // 
            this.nudCctCurveValue09.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue09.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue09.Location = new System.Drawing.Point(8, 1255);
            this.nudCctCurveValue09.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue09.Name = "nudCctCurveValue09";
            this.nudCctCurveValue09.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue09.TabIndex = 30;
            this.nudCctCurveValue09.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue09.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue10
            // 
            this.nudCctCurveValue10.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue10.Location = new System.Drawing.Point(8, 1315);
            this.nudCctCurveValue10.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue10.Name = "nudCctCurveValue10";
            this.nudCctCurveValue10.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue10.TabIndex = 33;
            this.nudCctCurveValue10.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue10.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue11
            // 
            this.nudCctCurveValue11.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue11.Location = new System.Drawing.Point(8, 1375);
            this.nudCctCurveValue11.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue11.Name = "nudCctCurveValue11";
            this.nudCctCurveValue11.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue11.TabIndex = 98;
            this.nudCctCurveValue11.Visible = false;
            this.nudCctCurveValue11.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue11.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue12
            // 
            this.nudCctCurveValue12.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue12.Location = new System.Drawing.Point(8, 1435);
            this.nudCctCurveValue12.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue12.Name = "nudCctCurveValue12";
            this.nudCctCurveValue12.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue12.TabIndex = 39;
            this.nudCctCurveValue12.Visible = false;
            this.nudCctCurveValue12.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue12.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue13
            // 
            this.nudCctCurveValue13.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue13.Location = new System.Drawing.Point(8, 1495);
            this.nudCctCurveValue13.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue13.Name = "nudCctCurveValue13";
            this.nudCctCurveValue13.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue13.TabIndex = 42;
            this.nudCctCurveValue13.Visible = false;
            this.nudCctCurveValue13.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue13.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue14
            // 
            this.nudCctCurveValue14.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue14.Location = new System.Drawing.Point(8, 1555);
            this.nudCctCurveValue14.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue14.Name = "nudCctCurveValue14";
            this.nudCctCurveValue14.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue14.TabIndex = 45;
            this.nudCctCurveValue14.Visible = false;
            this.nudCctCurveValue14.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue14.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue15
            // 
            this.nudCctCurveValue15.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue15.Location = new System.Drawing.Point(8, 1615);
            this.nudCctCurveValue15.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue15.Name = "nudCctCurveValue15";
            this.nudCctCurveValue15.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue15.TabIndex = 48;
            this.nudCctCurveValue15.Visible = false;
            this.nudCctCurveValue15.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue15.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue16
            // 
            this.nudCctCurveValue16.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue16.Location = new System.Drawing.Point(8, 1675);
            this.nudCctCurveValue16.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue16.Name = "nudCctCurveValue16";
            this.nudCctCurveValue16.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue16.TabIndex = 51;
            this.nudCctCurveValue16.Visible = false;
            this.nudCctCurveValue16.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue16.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue17
            // 
            this.nudCctCurveValue17.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue17.Location = new System.Drawing.Point(8, 1735);
            this.nudCctCurveValue17.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue17.Name = "nudCctCurveValue17";
            this.nudCctCurveValue17.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue17.TabIndex = 54;
            this.nudCctCurveValue17.Visible = false;
            this.nudCctCurveValue17.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue17.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue18
            // 
            this.nudCctCurveValue18.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue18.Location = new System.Drawing.Point(8, 1795);
            this.nudCctCurveValue18.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue18.Name = "nudCctCurveValue18";
            this.nudCctCurveValue18.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue18.TabIndex = 57;
            this.nudCctCurveValue18.Visible = false;
            this.nudCctCurveValue18.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue18.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue19
            // 
            this.nudCctCurveValue19.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue19.Location = new System.Drawing.Point(8, 1855);
            this.nudCctCurveValue19.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue19.Name = "nudCctCurveValue19";
            this.nudCctCurveValue19.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue19.TabIndex = 60;
            this.nudCctCurveValue19.Visible = false;
            this.nudCctCurveValue19.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue19.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue20
            // 
            this.nudCctCurveValue20.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue20.Location = new System.Drawing.Point(8, 1915);
            this.nudCctCurveValue20.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue20.Name = "nudCctCurveValue20";
            this.nudCctCurveValue20.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue20.TabIndex = 63;
            this.nudCctCurveValue20.Visible = false;
            this.nudCctCurveValue20.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue20.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue21
            // 
            this.nudCctCurveValue21.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue21.Location = new System.Drawing.Point(8, 1975);
            this.nudCctCurveValue21.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue21.Name = "nudCctCurveValue21";
            this.nudCctCurveValue21.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue21.TabIndex = 66;
            this.nudCctCurveValue21.Visible = false;
            this.nudCctCurveValue21.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue21.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue22
            // 
            this.nudCctCurveValue22.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue22.Location = new System.Drawing.Point(8, 2035);
            this.nudCctCurveValue22.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue22.Name = "nudCctCurveValue22";
            this.nudCctCurveValue22.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue22.TabIndex = 69;
            this.nudCctCurveValue22.Visible = false;
            this.nudCctCurveValue22.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue22.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue23
            // 
            this.nudCctCurveValue23.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue23.Location = new System.Drawing.Point(8, 2095);
            this.nudCctCurveValue23.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue23.Name = "nudCctCurveValue23";
            this.nudCctCurveValue23.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue23.TabIndex = 72;
            this.nudCctCurveValue23.Visible = false;
            this.nudCctCurveValue23.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue23.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue24
            // 
            this.nudCctCurveValue24.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue24.Location = new System.Drawing.Point(8, 2155);
            this.nudCctCurveValue24.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue24.Name = "nudCctCurveValue24";
            this.nudCctCurveValue24.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue24.TabIndex = 75;
            this.nudCctCurveValue24.Visible = false;
            this.nudCctCurveValue24.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue24.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue25
            // 
            this.nudCctCurveValue25.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue25.Location = new System.Drawing.Point(8, 2215);
            this.nudCctCurveValue25.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue25.Name = "nudCctCurveValue25";
            this.nudCctCurveValue25.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue25.TabIndex = 78;
            this.nudCctCurveValue25.Visible = false;
            this.nudCctCurveValue25.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue25.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue26
            // 
            this.nudCctCurveValue26.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue26.Location = new System.Drawing.Point(8, 2275);
            this.nudCctCurveValue26.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue26.Name = "nudCctCurveValue26";
            this.nudCctCurveValue26.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue26.TabIndex = 81;
            this.nudCctCurveValue26.Visible = false;
            this.nudCctCurveValue26.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue26.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue27
            // 
            this.nudCctCurveValue27.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue27.Location = new System.Drawing.Point(8, 2335);
            this.nudCctCurveValue27.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue27.Name = "nudCctCurveValue27";
            this.nudCctCurveValue27.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue27.TabIndex = 84;
            this.nudCctCurveValue27.Visible = false;
            this.nudCctCurveValue27.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue27.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue28
            // 
            this.nudCctCurveValue28.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue28.Location = new System.Drawing.Point(8, 2395);
            this.nudCctCurveValue28.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue28.Name = "nudCctCurveValue28";
            this.nudCctCurveValue28.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue28.TabIndex = 87;
            this.nudCctCurveValue28.Visible = false;
            this.nudCctCurveValue28.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue28.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue29
            // 
            this.nudCctCurveValue29.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue29.Location = new System.Drawing.Point(8, 2455);
            this.nudCctCurveValue29.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue29.Name = "nudCctCurveValue29";
            this.nudCctCurveValue29.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue29.TabIndex = 90;
            this.nudCctCurveValue29.Visible = false;
            this.nudCctCurveValue29.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue29.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudCctCurveValue30
            // 
            this.nudCctCurveValue30.BackColor = System.Drawing.Color.White;
            this.nudCctCurveValue30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudCctCurveValue30.Location = new System.Drawing.Point(8, 2515);
            this.nudCctCurveValue30.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudCctCurveValue30.Name = "nudCctCurveValue30";
            this.nudCctCurveValue30.Size = new System.Drawing.Size(357, 38);
            this.nudCctCurveValue30.TabIndex = 93;
            this.nudCctCurveValue30.Visible = false;
            this.nudCctCurveValue30.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudCctCurveValue30.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue01
            // 
            this.nudColdValue01.BackColor = System.Drawing.Color.White;
            this.nudColdValue01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue01.Location = new System.Drawing.Point(754, 775);
            this.nudColdValue01.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue01.Name = "nudColdValue01";
            this.nudColdValue01.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue01.TabIndex = 8;
            this.nudColdValue01.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue01.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue02
            // 
            this.nudColdValue02.BackColor = System.Drawing.Color.White;
            this.nudColdValue02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue02.Location = new System.Drawing.Point(754, 835);
            this.nudColdValue02.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue02.Name = "nudColdValue02";
            this.nudColdValue02.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue02.TabIndex = 11;
            this.nudColdValue02.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue02.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue03
            // 
            this.nudColdValue03.BackColor = System.Drawing.Color.White;
            this.nudColdValue03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue03.Location = new System.Drawing.Point(754, 895);
            this.nudColdValue03.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue03.Name = "nudColdValue03";
            this.nudColdValue03.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue03.TabIndex = 14;
            this.nudColdValue03.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue03.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue04
            // 
            this.nudColdValue04.BackColor = System.Drawing.Color.White;
            this.nudColdValue04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue04.Location = new System.Drawing.Point(754, 955);
            this.nudColdValue04.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue04.Name = "nudColdValue04";
            this.nudColdValue04.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue04.TabIndex = 17;
            this.nudColdValue04.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue04.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue05
            // 
            this.nudColdValue05.BackColor = System.Drawing.Color.White;
            this.nudColdValue05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue05.Location = new System.Drawing.Point(754, 1015);
            this.nudColdValue05.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue05.Name = "nudColdValue05";
            this.nudColdValue05.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue05.TabIndex = 20;
            this.nudColdValue05.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue05.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue06
            // 
            this.nudColdValue06.BackColor = System.Drawing.Color.White;
            this.nudColdValue06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue06.Location = new System.Drawing.Point(754, 1075);
            this.nudColdValue06.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue06.Name = "nudColdValue06";
            this.nudColdValue06.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue06.TabIndex = 23;
            this.nudColdValue06.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue06.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue07
            // 
            this.nudColdValue07.BackColor = System.Drawing.Color.White;
            this.nudColdValue07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue07.Location = new System.Drawing.Point(754, 1135);
            this.nudColdValue07.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue07.Name = "nudColdValue07";
            this.nudColdValue07.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue07.TabIndex = 26;
            this.nudColdValue07.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue07.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue08
            // 
            this.nudColdValue08.BackColor = System.Drawing.Color.White;
            this.nudColdValue08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue08.Location = new System.Drawing.Point(754, 1195);
            this.nudColdValue08.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue08.Name = "nudColdValue08";
            this.nudColdValue08.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue08.TabIndex = 29;
            this.nudColdValue08.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue08.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue09
            // 
            this.nudColdValue09.BackColor = System.Drawing.Color.White;
            this.nudColdValue09.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue09.Location = new System.Drawing.Point(754, 1255);
            this.nudColdValue09.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue09.Name = "nudColdValue09";
            this.nudColdValue09.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue09.TabIndex = 32;
            this.nudColdValue09.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue09.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue10
            // 
            this.nudColdValue10.BackColor = System.Drawing.Color.White;
            this.nudColdValue10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue10.Location = new System.Drawing.Point(754, 1315);
            this.nudColdValue10.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue10.Name = "nudColdValue10";
            this.nudColdValue10.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue10.TabIndex = 35;
            this.nudColdValue10.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue10.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue11
            // 
            this.nudColdValue11.BackColor = System.Drawing.Color.White;
            this.nudColdValue11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue11.Location = new System.Drawing.Point(754, 1375);
            this.nudColdValue11.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue11.Name = "nudColdValue11";
            this.nudColdValue11.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue11.TabIndex = 97;
            this.nudColdValue11.Visible = false;
            this.nudColdValue11.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue11.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue12
            // 
            this.nudColdValue12.BackColor = System.Drawing.Color.White;
            this.nudColdValue12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue12.Location = new System.Drawing.Point(754, 1435);
            this.nudColdValue12.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue12.Name = "nudColdValue12";
            this.nudColdValue12.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue12.TabIndex = 41;
            this.nudColdValue12.Visible = false;
            this.nudColdValue12.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue12.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue13
            // 
            this.nudColdValue13.BackColor = System.Drawing.Color.White;
            this.nudColdValue13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue13.Location = new System.Drawing.Point(754, 1495);
            this.nudColdValue13.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue13.Name = "nudColdValue13";
            this.nudColdValue13.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue13.TabIndex = 44;
            this.nudColdValue13.Visible = false;
            this.nudColdValue13.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue13.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue14
            // 
            this.nudColdValue14.BackColor = System.Drawing.Color.White;
            this.nudColdValue14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue14.Location = new System.Drawing.Point(754, 1555);
            this.nudColdValue14.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue14.Name = "nudColdValue14";
            this.nudColdValue14.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue14.TabIndex = 47;
            this.nudColdValue14.Visible = false;
            this.nudColdValue14.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue14.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue15
            // 
            this.nudColdValue15.BackColor = System.Drawing.Color.White;
            this.nudColdValue15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue15.Location = new System.Drawing.Point(754, 1615);
            this.nudColdValue15.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue15.Name = "nudColdValue15";
            this.nudColdValue15.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue15.TabIndex = 50;
            this.nudColdValue15.Visible = false;
            this.nudColdValue15.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue15.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue16
            // 
            this.nudColdValue16.BackColor = System.Drawing.Color.White;
            this.nudColdValue16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue16.Location = new System.Drawing.Point(754, 1675);
            this.nudColdValue16.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue16.Name = "nudColdValue16";
            this.nudColdValue16.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue16.TabIndex = 53;
            this.nudColdValue16.Visible = false;
            this.nudColdValue16.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue16.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue17
            // 
            this.nudColdValue17.BackColor = System.Drawing.Color.White;
            this.nudColdValue17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue17.Location = new System.Drawing.Point(754, 1735);
            this.nudColdValue17.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue17.Name = "nudColdValue17";
            this.nudColdValue17.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue17.TabIndex = 56;
            this.nudColdValue17.Visible = false;
            this.nudColdValue17.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue17.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue18
            // 
            this.nudColdValue18.BackColor = System.Drawing.Color.White;
            this.nudColdValue18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue18.Location = new System.Drawing.Point(754, 1795);
            this.nudColdValue18.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue18.Name = "nudColdValue18";
            this.nudColdValue18.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue18.TabIndex = 59;
            this.nudColdValue18.Visible = false;
            this.nudColdValue18.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue18.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue19
            // 
            this.nudColdValue19.BackColor = System.Drawing.Color.White;
            this.nudColdValue19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue19.Location = new System.Drawing.Point(754, 1855);
            this.nudColdValue19.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue19.Name = "nudColdValue19";
            this.nudColdValue19.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue19.TabIndex = 62;
            this.nudColdValue19.Visible = false;
            this.nudColdValue19.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue19.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue20
            // 
            this.nudColdValue20.BackColor = System.Drawing.Color.White;
            this.nudColdValue20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue20.Location = new System.Drawing.Point(754, 1915);
            this.nudColdValue20.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue20.Name = "nudColdValue20";
            this.nudColdValue20.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue20.TabIndex = 65;
            this.nudColdValue20.Visible = false;
            this.nudColdValue20.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue20.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue21
            // 
            this.nudColdValue21.BackColor = System.Drawing.Color.White;
            this.nudColdValue21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue21.Location = new System.Drawing.Point(754, 1975);
            this.nudColdValue21.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue21.Name = "nudColdValue21";
            this.nudColdValue21.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue21.TabIndex = 68;
            this.nudColdValue21.Visible = false;
            this.nudColdValue21.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue21.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue22
            // 
            this.nudColdValue22.BackColor = System.Drawing.Color.White;
            this.nudColdValue22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue22.Location = new System.Drawing.Point(754, 2035);
            this.nudColdValue22.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue22.Name = "nudColdValue22";
            this.nudColdValue22.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue22.TabIndex = 71;
            this.nudColdValue22.Visible = false;
            this.nudColdValue22.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue22.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue23
            // 
            this.nudColdValue23.BackColor = System.Drawing.Color.White;
            this.nudColdValue23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue23.Location = new System.Drawing.Point(754, 2095);
            this.nudColdValue23.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue23.Name = "nudColdValue23";
            this.nudColdValue23.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue23.TabIndex = 74;
            this.nudColdValue23.Visible = false;
            this.nudColdValue23.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue23.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue24
            // 
            this.nudColdValue24.BackColor = System.Drawing.Color.White;
            this.nudColdValue24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue24.Location = new System.Drawing.Point(754, 2155);
            this.nudColdValue24.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue24.Name = "nudColdValue24";
            this.nudColdValue24.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue24.TabIndex = 77;
            this.nudColdValue24.Visible = false;
            this.nudColdValue24.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue24.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue25
            // 
            this.nudColdValue25.BackColor = System.Drawing.Color.White;
            this.nudColdValue25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue25.Location = new System.Drawing.Point(754, 2215);
            this.nudColdValue25.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue25.Name = "nudColdValue25";
            this.nudColdValue25.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue25.TabIndex = 80;
            this.nudColdValue25.Visible = false;
            this.nudColdValue25.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue25.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue26
            // 
            this.nudColdValue26.BackColor = System.Drawing.Color.White;
            this.nudColdValue26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue26.Location = new System.Drawing.Point(754, 2275);
            this.nudColdValue26.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue26.Name = "nudColdValue26";
            this.nudColdValue26.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue26.TabIndex = 83;
            this.nudColdValue26.Visible = false;
            this.nudColdValue26.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue26.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue27
            // 
            this.nudColdValue27.BackColor = System.Drawing.Color.White;
            this.nudColdValue27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue27.Location = new System.Drawing.Point(754, 2335);
            this.nudColdValue27.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue27.Name = "nudColdValue27";
            this.nudColdValue27.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue27.TabIndex = 86;
            this.nudColdValue27.Visible = false;
            this.nudColdValue27.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue27.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue28
            // 
            this.nudColdValue28.BackColor = System.Drawing.Color.White;
            this.nudColdValue28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue28.Location = new System.Drawing.Point(754, 2395);
            this.nudColdValue28.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue28.Name = "nudColdValue28";
            this.nudColdValue28.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue28.TabIndex = 89;
            this.nudColdValue28.Visible = false;
            this.nudColdValue28.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue28.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue29
            // 
            this.nudColdValue29.BackColor = System.Drawing.Color.White;
            this.nudColdValue29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue29.Location = new System.Drawing.Point(754, 2455);
            this.nudColdValue29.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue29.Name = "nudColdValue29";
            this.nudColdValue29.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue29.TabIndex = 92;
            this.nudColdValue29.Visible = false;
            this.nudColdValue29.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue29.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudColdValue30
            // 
            this.nudColdValue30.BackColor = System.Drawing.Color.White;
            this.nudColdValue30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudColdValue30.Location = new System.Drawing.Point(754, 2515);
            this.nudColdValue30.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudColdValue30.Name = "nudColdValue30";
            this.nudColdValue30.Size = new System.Drawing.Size(357, 38);
            this.nudColdValue30.TabIndex = 95;
            this.nudColdValue30.Visible = false;
            this.nudColdValue30.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudColdValue30.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudNumberOfCurves
            // 
            this.nudNumberOfCurves.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudNumberOfCurves.BackColor = System.Drawing.Color.White;
            this.nudNumberOfCurves.Location = new System.Drawing.Point(381, 592);
            this.nudNumberOfCurves.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudNumberOfCurves.Name = "nudNumberOfCurves";
            this.nudNumberOfCurves.Size = new System.Drawing.Size(267, 38);
            this.nudNumberOfCurves.TabIndex = 5;
            this.nudNumberOfCurves.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudNumberOfCurves.ValueChanged += new System.EventHandler(this.NumberOfCurvesValueChangedEvent);
            // 
            // nudWarmValue01
            // 
            this.nudWarmValue01.BackColor = System.Drawing.Color.White;
            this.nudWarmValue01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue01.Location = new System.Drawing.Point(381, 775);
            this.nudWarmValue01.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue01.Name = "nudWarmValue01";
            this.nudWarmValue01.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue01.TabIndex = 7;
            this.nudWarmValue01.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue01.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue02
            // 
            this.nudWarmValue02.BackColor = System.Drawing.Color.White;
            this.nudWarmValue02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue02.Location = new System.Drawing.Point(381, 835);
            this.nudWarmValue02.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue02.Name = "nudWarmValue02";
            this.nudWarmValue02.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue02.TabIndex = 10;
            this.nudWarmValue02.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue02.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue03
            // 
            this.nudWarmValue03.BackColor = System.Drawing.Color.White;
            this.nudWarmValue03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue03.Location = new System.Drawing.Point(381, 895);
            this.nudWarmValue03.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue03.Name = "nudWarmValue03";
            this.nudWarmValue03.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue03.TabIndex = 13;
            this.nudWarmValue03.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue03.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue04
            // 
            this.nudWarmValue04.BackColor = System.Drawing.Color.White;
            this.nudWarmValue04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue04.Location = new System.Drawing.Point(381, 955);
            this.nudWarmValue04.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue04.Name = "nudWarmValue04";
            this.nudWarmValue04.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue04.TabIndex = 16;
            this.nudWarmValue04.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue04.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue05
            // 
            this.nudWarmValue05.BackColor = System.Drawing.Color.White;
            this.nudWarmValue05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue05.Location = new System.Drawing.Point(381, 1015);
            this.nudWarmValue05.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue05.Name = "nudWarmValue05";
            this.nudWarmValue05.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue05.TabIndex = 19;
            this.nudWarmValue05.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue05.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue06
            // 
            this.nudWarmValue06.BackColor = System.Drawing.Color.White;
            this.nudWarmValue06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue06.Location = new System.Drawing.Point(381, 1075);
            this.nudWarmValue06.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue06.Name = "nudWarmValue06";
            this.nudWarmValue06.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue06.TabIndex = 22;
            this.nudWarmValue06.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue06.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue07
            // 
            this.nudWarmValue07.BackColor = System.Drawing.Color.White;
            this.nudWarmValue07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue07.Location = new System.Drawing.Point(381, 1135);
            this.nudWarmValue07.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue07.Name = "nudWarmValue07";
            this.nudWarmValue07.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue07.TabIndex = 25;
            this.nudWarmValue07.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue07.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue08
            // 
            this.nudWarmValue08.BackColor = System.Drawing.Color.White;
            this.nudWarmValue08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue08.Location = new System.Drawing.Point(381, 1195);
            this.nudWarmValue08.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue08.Name = "nudWarmValue08";
            this.nudWarmValue08.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue08.TabIndex = 28;
            this.nudWarmValue08.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue08.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue09
            // 
            this.nudWarmValue09.BackColor = System.Drawing.Color.White;
            this.nudWarmValue09.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue09.Location = new System.Drawing.Point(381, 1255);
            this.nudWarmValue09.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue09.Name = "nudWarmValue09";
            this.nudWarmValue09.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue09.TabIndex = 31;
            this.nudWarmValue09.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue09.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue10
            // 
            this.nudWarmValue10.BackColor = System.Drawing.Color.White;
            this.nudWarmValue10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue10.Location = new System.Drawing.Point(381, 1315);
            this.nudWarmValue10.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue10.Name = "nudWarmValue10";
            this.nudWarmValue10.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue10.TabIndex = 34;
            this.nudWarmValue10.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue10.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue11
            // 
            this.nudWarmValue11.BackColor = System.Drawing.Color.White;
            this.nudWarmValue11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue11.Location = new System.Drawing.Point(381, 1375);
            this.nudWarmValue11.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue11.Name = "nudWarmValue11";
            this.nudWarmValue11.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue11.TabIndex = 96;
            this.nudWarmValue11.Visible = false;
            this.nudWarmValue11.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue11.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue12
            // 
            this.nudWarmValue12.BackColor = System.Drawing.Color.White;
            this.nudWarmValue12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue12.Location = new System.Drawing.Point(381, 1435);
            this.nudWarmValue12.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue12.Name = "nudWarmValue12";
            this.nudWarmValue12.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue12.TabIndex = 40;
            this.nudWarmValue12.Visible = false;
            this.nudWarmValue12.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue12.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue13
            // 
            this.nudWarmValue13.BackColor = System.Drawing.Color.White;
            this.nudWarmValue13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue13.Location = new System.Drawing.Point(381, 1495);
            this.nudWarmValue13.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue13.Name = "nudWarmValue13";
            this.nudWarmValue13.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue13.TabIndex = 43;
            this.nudWarmValue13.Visible = false;
            this.nudWarmValue13.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue13.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue14
            // 
            this.nudWarmValue14.BackColor = System.Drawing.Color.White;
            this.nudWarmValue14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue14.Location = new System.Drawing.Point(381, 1555);
            this.nudWarmValue14.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue14.Name = "nudWarmValue14";
            this.nudWarmValue14.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue14.TabIndex = 46;
            this.nudWarmValue14.Visible = false;
            this.nudWarmValue14.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue14.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue15
            // 
            this.nudWarmValue15.BackColor = System.Drawing.Color.White;
            this.nudWarmValue15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue15.Location = new System.Drawing.Point(381, 1615);
            this.nudWarmValue15.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue15.Name = "nudWarmValue15";
            this.nudWarmValue15.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue15.TabIndex = 49;
            this.nudWarmValue15.Visible = false;
            this.nudWarmValue15.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue15.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue16
            // 
            this.nudWarmValue16.BackColor = System.Drawing.Color.White;
            this.nudWarmValue16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue16.Location = new System.Drawing.Point(381, 1675);
            this.nudWarmValue16.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue16.Name = "nudWarmValue16";
            this.nudWarmValue16.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue16.TabIndex = 52;
            this.nudWarmValue16.Visible = false;
            this.nudWarmValue16.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue16.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue17
            // 
            this.nudWarmValue17.BackColor = System.Drawing.Color.White;
            this.nudWarmValue17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue17.Location = new System.Drawing.Point(381, 1735);
            this.nudWarmValue17.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue17.Name = "nudWarmValue17";
            this.nudWarmValue17.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue17.TabIndex = 55;
            this.nudWarmValue17.Visible = false;
            this.nudWarmValue17.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue17.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue18
            // 
            this.nudWarmValue18.BackColor = System.Drawing.Color.White;
            this.nudWarmValue18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue18.Location = new System.Drawing.Point(381, 1795);
            this.nudWarmValue18.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue18.Name = "nudWarmValue18";
            this.nudWarmValue18.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue18.TabIndex = 58;
            this.nudWarmValue18.Visible = false;
            this.nudWarmValue18.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue18.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue19
            // 
            this.nudWarmValue19.BackColor = System.Drawing.Color.White;
            this.nudWarmValue19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue19.Location = new System.Drawing.Point(381, 1855);
            this.nudWarmValue19.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue19.Name = "nudWarmValue19";
            this.nudWarmValue19.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue19.TabIndex = 61;
            this.nudWarmValue19.Visible = false;
            this.nudWarmValue19.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue19.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue20
            // 
            this.nudWarmValue20.BackColor = System.Drawing.Color.White;
            this.nudWarmValue20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue20.Location = new System.Drawing.Point(381, 1915);
            this.nudWarmValue20.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue20.Name = "nudWarmValue20";
            this.nudWarmValue20.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue20.TabIndex = 64;
            this.nudWarmValue20.Visible = false;
            this.nudWarmValue20.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue20.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue21
            // 
            this.nudWarmValue21.BackColor = System.Drawing.Color.White;
            this.nudWarmValue21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue21.Location = new System.Drawing.Point(381, 1975);
            this.nudWarmValue21.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue21.Name = "nudWarmValue21";
            this.nudWarmValue21.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue21.TabIndex = 67;
            this.nudWarmValue21.Visible = false;
            this.nudWarmValue21.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue21.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue22
            // 
            this.nudWarmValue22.BackColor = System.Drawing.Color.White;
            this.nudWarmValue22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue22.Location = new System.Drawing.Point(381, 2035);
            this.nudWarmValue22.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue22.Name = "nudWarmValue22";
            this.nudWarmValue22.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue22.TabIndex = 70;
            this.nudWarmValue22.Visible = false;
            this.nudWarmValue22.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue22.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue23
            // 
            this.nudWarmValue23.BackColor = System.Drawing.Color.White;
            this.nudWarmValue23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue23.Location = new System.Drawing.Point(381, 2095);
            this.nudWarmValue23.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue23.Name = "nudWarmValue23";
            this.nudWarmValue23.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue23.TabIndex = 73;
            this.nudWarmValue23.Visible = false;
            this.nudWarmValue23.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue23.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue24
            // 
            this.nudWarmValue24.BackColor = System.Drawing.Color.White;
            this.nudWarmValue24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue24.Location = new System.Drawing.Point(381, 2155);
            this.nudWarmValue24.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue24.Name = "nudWarmValue24";
            this.nudWarmValue24.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue24.TabIndex = 76;
            this.nudWarmValue24.Visible = false;
            this.nudWarmValue24.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue24.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue25
            // 
            this.nudWarmValue25.BackColor = System.Drawing.Color.White;
            this.nudWarmValue25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue25.Location = new System.Drawing.Point(381, 2215);
            this.nudWarmValue25.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue25.Name = "nudWarmValue25";
            this.nudWarmValue25.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue25.TabIndex = 79;
            this.nudWarmValue25.Visible = false;
            this.nudWarmValue25.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue25.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue26
            // 
            this.nudWarmValue26.BackColor = System.Drawing.Color.White;
            this.nudWarmValue26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue26.Location = new System.Drawing.Point(381, 2275);
            this.nudWarmValue26.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue26.Name = "nudWarmValue26";
            this.nudWarmValue26.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue26.TabIndex = 82;
            this.nudWarmValue26.Visible = false;
            this.nudWarmValue26.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue26.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue27
            // 
            this.nudWarmValue27.BackColor = System.Drawing.Color.White;
            this.nudWarmValue27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue27.Location = new System.Drawing.Point(381, 2335);
            this.nudWarmValue27.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue27.Name = "nudWarmValue27";
            this.nudWarmValue27.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue27.TabIndex = 85;
            this.nudWarmValue27.Visible = false;
            this.nudWarmValue27.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue27.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue28
            // 
            this.nudWarmValue28.BackColor = System.Drawing.Color.White;
            this.nudWarmValue28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue28.Location = new System.Drawing.Point(381, 2395);
            this.nudWarmValue28.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue28.Name = "nudWarmValue28";
            this.nudWarmValue28.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue28.TabIndex = 88;
            this.nudWarmValue28.Visible = false;
            this.nudWarmValue28.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue28.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue29
            // 
            this.nudWarmValue29.BackColor = System.Drawing.Color.White;
            this.nudWarmValue29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue29.Location = new System.Drawing.Point(381, 2455);
            this.nudWarmValue29.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue29.Name = "nudWarmValue29";
            this.nudWarmValue29.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue29.TabIndex = 91;
            this.nudWarmValue29.Visible = false;
            this.nudWarmValue29.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue29.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // nudWarmValue30
            // 
            this.nudWarmValue30.BackColor = System.Drawing.Color.White;
            this.nudWarmValue30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudWarmValue30.Location = new System.Drawing.Point(381, 2515);
            this.nudWarmValue30.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.nudWarmValue30.Name = "nudWarmValue30";
            this.nudWarmValue30.Size = new System.Drawing.Size(357, 38);
            this.nudWarmValue30.TabIndex = 94;
            this.nudWarmValue30.Visible = false;
            this.nudWarmValue30.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudWarmValue30.ValueChanged += new System.EventHandler(this.CctCurveValueChangedEvent);
            // 
            // sldCctValue
            // 
            this.sldCctValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpCctMultiChannel.SetColumnSpan(this.sldCctValue, 3);
            this.sldCctValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sldCctValue.InnerMaxValue = ushort.MaxValue;
            this.sldCctValue.InnerMinValue = 1;
            this.sldCctValue.Location = new System.Drawing.Point(394, 237);
            this.sldCctValue.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this.sldCctValue.Maximum = 65535;
            this.sldCctValue.Minimum = 1;
            this.sldCctValue.Name = "sldCctValue";
            this.sldCctValue.Size = new System.Drawing.Size(1774, 64);
            this.sldCctValue.TabIndex = 2;
            this.sldCctValue.Unit = "K";
            this.sldCctValue.Value = 1;
            this.sldCctValue.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.sldCctValue.ValueChangedEvent += new System.EventHandler(this.CctValueSliderValueChangedEvent);
            // 
            // sldColdEfficacy
            // 
            this.sldColdEfficacy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpCctMultiChannel.SetColumnSpan(this.sldColdEfficacy, 3);
            this.sldColdEfficacy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sldColdEfficacy.InnerMaxValue = ushort.MaxValue;
            this.sldColdEfficacy.InnerMinValue = 1;
            this.sldColdEfficacy.Location = new System.Drawing.Point(394, 433);
            this.sldColdEfficacy.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this.sldColdEfficacy.Maximum = 65535;
            this.sldColdEfficacy.Minimum = 1;
            this.sldColdEfficacy.Name = "sldColdEfficacy";
            this.sldColdEfficacy.Size = new System.Drawing.Size(1774, 64);
            this.sldColdEfficacy.TabIndex = 4;
            this.sldColdEfficacy.Unit = "";
            this.sldColdEfficacy.Value = 1;
            this.sldColdEfficacy.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.sldColdEfficacy.ValueChangedEvent += new System.EventHandler(this.ColdEfficacyValueSliderValueChangedEvent);
            // 
            // sldMaxCctValue
            // 
            this.sldMaxCctValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpCctMultiChannel.SetColumnSpan(this.sldMaxCctValue, 3);
            this.sldMaxCctValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sldMaxCctValue.InnerMaxValue = ushort.MaxValue;
            this.sldMaxCctValue.InnerMinValue = 1;
            this.sldMaxCctValue.Location = new System.Drawing.Point(394, 139);
            this.sldMaxCctValue.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this.sldMaxCctValue.Maximum = 65535;
            this.sldMaxCctValue.Minimum = 1;
            this.sldMaxCctValue.Name = "sldMaxCctValue";
            this.sldMaxCctValue.Size = new System.Drawing.Size(1774, 64);
            this.sldMaxCctValue.TabIndex = 1;
            this.sldMaxCctValue.Unit = "K";
            this.sldMaxCctValue.Value = 1;
            this.sldMaxCctValue.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.sldMaxCctValue.ValueChangedEvent += new System.EventHandler(this.MaxCctValueSliderValueChangedEvent);
            // 
            // sldMinCctValue
            // 
            this.sldMinCctValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpCctMultiChannel.SetColumnSpan(this.sldMinCctValue, 3);
            this.sldMinCctValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sldMinCctValue.InnerMaxValue = ushort.MaxValue;
            this.sldMinCctValue.InnerMinValue = 1;
            this.sldMinCctValue.Location = new System.Drawing.Point(394, 41);
            this.sldMinCctValue.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this.sldMinCctValue.Maximum = 65535;
            this.sldMinCctValue.Minimum = 1;
            this.sldMinCctValue.Name = "sldMinCctValue";
            this.sldMinCctValue.Size = new System.Drawing.Size(1774, 64);
            this.sldMinCctValue.TabIndex = 0;
            this.sldMinCctValue.Unit = "K";
            this.sldMinCctValue.Value = 1;
            this.sldMinCctValue.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.sldMinCctValue.ValueChangedEvent += new System.EventHandler(this.MinCctValueSliderValueChangedEvent);
            // 
            // sldWarmEfficacy
            // 
            this.sldWarmEfficacy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpCctMultiChannel.SetColumnSpan(this.sldWarmEfficacy, 3);
            this.sldWarmEfficacy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sldWarmEfficacy.InnerMaxValue = ushort.MaxValue;
            this.sldWarmEfficacy.InnerMinValue = 1;
            this.sldWarmEfficacy.Location = new System.Drawing.Point(394, 335);
            this.sldWarmEfficacy.Margin = new System.Windows.Forms.Padding(21, 17, 21, 17);
            this.sldWarmEfficacy.Maximum = 65535;
            this.sldWarmEfficacy.Minimum = 1;
            this.sldWarmEfficacy.Name = "sldWarmEfficacy";
            this.sldWarmEfficacy.Size = new System.Drawing.Size(1774, 64);
            this.sldWarmEfficacy.TabIndex = 3;
            this.sldWarmEfficacy.Unit = "";
            this.sldWarmEfficacy.Value = 1;
            this.sldWarmEfficacy.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.sldWarmEfficacy.ValueChangedEvent += new System.EventHandler(this.WarmEfficacyValueSliderValueChangedEvent);
            // 
            // pnlNeededForScrollBar
            // 
            this.pnlNeededForScrollBar.AutoScroll = true;
            this.pnlNeededForScrollBar.BackColor = System.Drawing.Color.White;
            this.pnlNeededForScrollBar.Controls.Add(this.tlpCctMultiChannel);
            this.pnlNeededForScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNeededForScrollBar.Location = new System.Drawing.Point(0, 0);
            this.pnlNeededForScrollBar.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.pnlNeededForScrollBar.Name = "pnlNeededForScrollBar";
            this.pnlNeededForScrollBar.Size = new System.Drawing.Size(2232, 2554);
            this.pnlNeededForScrollBar.TabIndex = 2;
            // 
            // lblMinCctValueTitle
            // 
            this.lblMinCctValueTitle.AutoSize = true;
            this.lblMinCctValueTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinCctValueTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinCctValueTitle.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinCctValueTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinCctValueTitle.Location = new System.Drawing.Point(4, 94);
            this.lblMinCctValueTitle.Margin = new System.Windows.Forms.Padding(4);
            this.lblMinCctValueTitle.Name = "lblMinCctValueTitle";
            this.lblMinCctValueTitle.Size = new System.Drawing.Size(777, 397);
            this.lblMinCctValueTitle.TabIndex = 5;
            this.lblMinCctValueTitle.Text = "Min CCT value";
            this.lblMinCctValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ZentevikCctMultiChannelControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlNeededForScrollBar);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "ZentevikCctMultiChannelControl";
            this.Size = new System.Drawing.Size(2232, 2554);
            this.tlpCctMultiChannel.ResumeLayout(false);
            this.tlpCctMultiChannel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCctCurveValue30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColdValue30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfCurves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWarmValue30)).EndInit();
            this.pnlNeededForScrollBar.ResumeLayout(false);
            this.pnlNeededForScrollBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
