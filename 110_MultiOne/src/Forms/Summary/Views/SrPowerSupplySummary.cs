/*
 * Builds a summary view of a power supply view model with a fixed "Enabled" row and one generated
 * label row for each optional setting the view model reports. The constructor first creates the
 * designer controls, then builds the dynamic rows and only after that fills the "Enabled" text.
 * UpdateFormatLayout unhooks the generator's events, disposes the old dynamic controls, resets the
 * table and asks the generator to build new controls from CreateDynamicContent.
 * CreateDynamicContent also sets the view's height as a side effect. DisposeControls repeats the
 * same teardown without rebuilding.
 */
namespace MultiOne.Forms.Summary.Views
{
    using System.Linq;
    using System.Windows.Forms;

    using FeatureSrPowerSupply;
    using MultiOne.Features;


    /// <summary>  
    /// Summary information
    /// </summary> 
    internal partial class SrPowerSupplySummary : SummaryBase
    {
        /// <summary>
        /// Height with no optional rows; each optional row adds FIELD_HEIGHT, which is also the row
        /// height given to the generator.
        /// </summary>
        private const int MIN_HEIGHT = 60;
        private const int FIELD_HEIGHT = 20;
        private readonly SrPowerSupplyViewModel _viewModel;
        private readonly CustomControlGenerator _customControlGenerator;

        internal SrPowerSupplySummary(SrPowerSupplyViewModel viewModel)
            : base(viewModel)
        {
            // Must run first, because the fields used below, such as tlpDynamicItems and
            // enabledLabel, are created here.
            this.InitializeComponent();
            this._viewModel = viewModel;
            this.ViewType = SummaryViewType.RowLayout;

            this._customControlGenerator = new CustomControlGenerator();

            this.UpdateFormatLayout();

            this.InitValues();
        }

        protected sealed override bool DisposeControls()
        {
            // Events are unhooked from the view model before the controls they update are
            // disposed; the method always reports true.
            this._customControlGenerator.UnhookEvents(this._viewModel);
            // ToList takes a copy, so removing controls does not change the collection being
            // enumerated.
            foreach (Control c in this.tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                this.tlpDynamicItems.Controls.Remove(c);
                c.Dispose();
            }

            return true;
        }

        protected sealed override void InitValues()
        {
            // Only the fixed row is set here; the dynamic rows get their text from the generator.
            this.enabledLabel.Text = this._viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
        }

        private void UpdateFormatLayout()
        {
            this.tlpDynamicItems.SuspendLayout();

            // Handlers from an earlier build are removed before new ones are hooked, so each build
            // leaves one set on the view model.
            this._customControlGenerator.UnhookEvents(this._viewModel);
            foreach (Control c in this.tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                this.tlpDynamicItems.Controls.Remove(c);
                c.Dispose();
            }

            this.tlpDynamicItems.Controls.Clear();
            // Leaves zero rows and a single 100% row style, so the generator starts from an empty
            // table.
            this.tlpDynamicItems.RowStyles.Clear();
            this.tlpDynamicItems.RowCount = 0;
            this.tlpDynamicItems.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            this._customControlGenerator.GenerateCustomControls(this.tlpDynamicItems, this.CreateDynamicContent(), FIELD_HEIGHT);
            this._customControlGenerator.HookEvents(this._viewModel);

            this.tlpDynamicItems.ResumeLayout();
            this.tlpDynamicItems.PerformLayout();
        }

        private ControlContentFormat CreateDynamicContent()
        {
            ControlContentFormat contentFormat = new ControlContentFormat(this._viewModel);

            // For example, with only current select and heartbeat present, the height is 60 + 20 +
            // 20 = 100.
            int height = MIN_HEIGHT;

            if (this._viewModel.HasCurrentSelect)
            {
                // Each item is a Label whose first text is formatted from the current value. The
                // first lambda returns the view model value and the second maps its Value to Yes
                // or No.
                contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(SummaryStrings.SrPsuCurrentSelect, this._viewModel.CurrentSelect), 
                     () => {
                         return this._viewModel.CurrentSelect;
                     },
                     () => {
                         return this._viewModel.CurrentSelect.Value ? SummaryStrings.Yes : SummaryStrings.No;
                     }));

                height += FIELD_HEIGHT;
            }

            if (this._viewModel.HasAutoDisable)
            {
                contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(SummaryStrings.SrPsuAutoDisable, this._viewModel.AutoDisable),
                    () => {
                        return this._viewModel.AutoDisable;
                    },
                    () => {
                        return this._viewModel.AutoDisable.Value ? SummaryStrings.Yes : SummaryStrings.No;
                    }));

                height += FIELD_HEIGHT;
            }

            if (this._viewModel.HasHeartBeat)
            {
                contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(SummaryStrings.SrPsuHeartbeat, this._viewModel.HeartBeat),
                    () => {
                        return this._viewModel.HeartBeat;
                    },
                    () => {
                        return this._viewModel.HeartBeat.Value ? SummaryStrings.Yes : SummaryStrings.No;
                    }));

                height += FIELD_HEIGHT;
            }

            if (this._viewModel.HasLastGasp)
            {
                contentFormat.Items.Add(new ControlContentItem<string>(typeof(Label), string.Format(SummaryStrings.SrPsuLastGasp, this._viewModel.LastGasp),
                    () =>
                    {
                        return this._viewModel.LastGasp;
                    },
                    () =>
                    {
                        return this._viewModel.LastGasp.Value ? SummaryStrings.Yes : SummaryStrings.No;
                    }));

                height += FIELD_HEIGHT;
            }

            // Sets the whole view's height, so building the content also resizes the control.
            this.Height = height;

            return contentFormat;
        }
    }
}
