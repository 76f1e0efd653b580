namespace MultiOne.Features.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using FeatureClo;
    using FeatureCloMultiChannel;
    using FeatureGenerics.ViewModel;
    using LordeMex;
    using LordeMex.Features;
    using PrivilegesWrapper;
    using Utility;

    /// <summary>
    /// Formulier die bediend kan worden om alles m.b.t. het apparaat aan/uit te kunnen schakelen
    /// </summary>
    internal class CloMultiChannelView : ViewBase
    {
        private readonly CloMultiChannelViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikCloMultiChannelControl _control;
        private readonly ZentevikCloMultiChannelControlV2 _control2;
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloMultiChannelView"/> class
        /// </summary>
        /// <param name="viewModel">Datamodel van de CloMultiChannel welke in het scherm geladen moet worden</param>
        /// <param name="privileges">Privileges voor toegang tot functies</param>
        internal CloMultiChannelView(CloMultiChannelViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            this.InitializeComponent();

            this._viewModel = viewModel;
            this._privileges = privileges;

            if (this._viewModel.FeatureVersion == 2)
            {
                this._control2 = new ZentevikCloMultiChannelControlV2
                {
                    Dock = DockStyle.Fill
                };

                this.Height = this._control2.Height;

                this.Controls.Add(this._control2);
            }
            else
            {
                this._control = new ZentevikCloMultiChannelControl
                {
                    Dock = DockStyle.Fill
                };

                this.Height = this._control.Height;

                this.Controls.Add(this._control);
            }

            this.PutValuesInView();
            this.InitializePrivileges();

            this._viewModel.FeatureEnabledChanged += this.ViewModelOnFeatureEnabledChanged;
            if (this._viewModel.FeatureVersion == 2)
            {
                this._control2.NumberOfActiveChannelsChangedEvent += this.NumberOfActiveChannelsChangedEvent;
                this._control2.EnabledChangedEvent += this.EnabledChangedEvent;
                this._control2.ValuesDataGridChangedEvent += this.ValuesDataGridChangedEvent;
            }
            else
            {
                this._control.NumberOfActiveChannelsChangedEvent += this.NumberOfActiveChannelsChangedEvent;
                this._control.EnabledChangedEvent += this.EnabledChangedEvent;
                this._control.ValuesDataGridChangedEvent += this.ValuesDataGridChangedEvent;
            }
        }

        /// <summary>
        /// Dispose controls
        /// </summary>
        /// <returns>True if successful.</returns>
        protected override bool DisposeControls()
        {
            this._viewModel.FeatureEnabledChanged -= this.ViewModelOnFeatureEnabledChanged;

            if (this._viewModel.FeatureVersion == 2)
            {
                if (this._control2 != null)
                {
                    this._control2.NumberOfActiveChannelsChangedEvent -= this.NumberOfActiveChannelsChangedEvent;
                    this._control2.EnabledChangedEvent -= this.EnabledChangedEvent;
                    this._control2.ValuesDataGridChangedEvent -= this.ValuesDataGridChangedEvent;
                }
            }
            else if (this._control != null)
            {
                this._control.NumberOfActiveChannelsChangedEvent -= this.NumberOfActiveChannelsChangedEvent;
                this._control.EnabledChangedEvent -= this.EnabledChangedEvent;
                this._control.ValuesDataGridChangedEvent -= this.ValuesDataGridChangedEvent;
            }
            
            return true;
        }

        /// <summary>
        /// Executed when viewModel is replaced.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="eventArgs">Parameter describing the event</param>
        protected override void OnViewModelReplaced(object sender, EventArgs eventArgs)
        {
            if (this.Created)
            {
                Threading.ExecuteAction(this.UpdateOnViewModelReplaced, this);
            }
        }

        /// <summary>
        /// Plaats de waarden in de view
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            bool isVersionTwo = this._viewModel.FeatureVersion == 2;
            List<string> valuesStatusMessage = new ();
            List<BorderStatus> valuesStatus = new ();
            List<List<DataGridScene>> container = new ();
            List<ContainerParameter<CLOScene>> cloChannels = isVersionTwo
                ? [
                    this._viewModel.ChannelOneSchedule,
                    this._viewModel.ChannelTwoSchedule,
                ]
                : [
                    this._viewModel.ChannelOneSchedule,
                    this._viewModel.ChannelTwoSchedule,
                    this._viewModel.ChannelThreeSchedule,
                    this._viewModel.ChannelFourSchedule,
                    this._viewModel.ChannelFiveSchedule,
                    this._viewModel.ChannelSixSchedule,
                ];

            // Create lists of all DataGrid values
            valuesStatusMessage.Add(this._viewModel.NumberOfActiveChannels.StatusMessage);
            valuesStatus.Add(ViewUtility.ParameterStatusToBorderStatus(this._viewModel.NumberOfActiveChannels.Status));
            cloChannels.ForEach(x =>
            {
                container.Add([.. x.Parameters.Select(y => new DataGridScene(y.WorkingHours.Value, y.DimLevel.Value))]);
                valuesStatusMessage.Add(x.StatusMessage);
                valuesStatus.Add(ViewUtility.ParameterStatusToBorderStatus(x.Status));
            });

            if (isVersionTwo)
            {
                this._control2.SuspendEvents();
                this._control2.IsEnabled = this._viewModel.FeatureEnabled;
                this._control2.MaxNumberOfChannels = this._viewModel.MaxNumberOfChannels;
                this._control2.MinNumberOfChannels = this._viewModel.MinNumberOfChannels;
                this._control2.NumberOfActiveChannels = this._viewModel.NumberOfActiveChannels.Value;
                this._control2.CloChannelValues = container;
                this._control2.SetStatusMessage(valuesStatusMessage);
                this._control2.SetBorderStatus(valuesStatus);
                this._control2.ResumeEvents();
                return;
            }
            
            this._control.SuspendEvents();
            this._control.IsEnabled = this._viewModel.FeatureEnabled;
            this._control.MaxNumberOfChannels = this._viewModel.MaxNumberOfChannels;
            this._control.MinNumberOfChannels = this._viewModel.MinNumberOfChannels;
            this._control.NumberOfActiveChannels = this._viewModel.NumberOfActiveChannels.Value;
            this._control.CloChannelValues = container;
            this._control.SetStatusMessage(valuesStatusMessage);
            this._control.SetBorderStatus(valuesStatus);
            this._control.ResumeEvents();
        }

        /// <summary>
        /// Wordt aangeroepen wanneer het model moet worden ver/bijgewerkt
        /// </summary>
        private void UpdateOnViewModelReplaced()
        {
            this.SetUpdateState(true);

            this._viewModel.SuspendEvents();
            this.PutValuesInView();
            this._viewModel.ResumeEvents();

            this.SetUpdateState(false);

            this.InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Wordt aangeroepen wanneer de feature aan/uit gezet wordt in de DataModel
        /// </summary>
        /// <param name="sender">zie .NET-documentatie van corresponderende EventHandler</param>
        /// <param name="eventArgs">zie .NET-documentatie van corresponderende EventHandler</param>
        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            if (this._viewModel.FeatureVersion == 2)
            {
                this._control2.IsEnabled = this._viewModel.FeatureEnabled;
                return;
            }

            this._control.IsEnabled = this._viewModel.FeatureEnabled;
        }

        private void NumberOfActiveChannelsChangedEvent(object sender, EventArgs e)
        {
            if (this._viewModel.FeatureVersion == 2)
            {
                this._viewModel.NumberOfActiveChannels.Value = this._control2.NumberOfActiveChannels;
                this.Height = this._control2.Height;
                return;
            }

            this._viewModel.NumberOfActiveChannels.Value = this._control.NumberOfActiveChannels;
            this.Height = this._control.Height;
        }

        private void EnabledChangedEvent(object sender, EventArgs e)
        {
            if (this._viewModel.FeatureVersion == 2)
            {
                this._viewModel.FeatureEnabled = this._control2.IsEnabled;
                return;
            }

            this._viewModel.FeatureEnabled = this._control.IsEnabled;
        }

        private void ValuesDataGridChangedEvent(object sender, EventArgs eventArgs)
        {
            bool isVersionTwo = this._viewModel.FeatureVersion == 2;
            List<ContainerParameter<CLOScene>> cloChannels = isVersionTwo
                ? [
                    this._viewModel.ChannelOneSchedule,
                    this._viewModel.ChannelTwoSchedule,
                ]
                : [
                    this._viewModel.ChannelOneSchedule,
                    this._viewModel.ChannelTwoSchedule,
                    this._viewModel.ChannelThreeSchedule,
                    this._viewModel.ChannelFourSchedule,
                    this._viewModel.ChannelFiveSchedule,
                    this._viewModel.ChannelSixSchedule,
                ];
            var container = isVersionTwo ? this._control2.CloChannelValues : this._control.CloChannelValues;
            var maxNumberOfChannels = isVersionTwo ? this._control2.MaxNumberOfChannels : this._control.MaxNumberOfChannels;

            for (var d = 0; d < maxNumberOfChannels; d++)
            {
                var dataGridscenes = container[d];
                for (var i = 0; i < dataGridscenes.Count; i++)
                {
                    cloChannels[d].Parameters[i].WorkingHours.Value = dataGridscenes[i].WorkingHour;
                    cloChannels[d].Parameters[i].DimLevel.Value = dataGridscenes[i].DimLevel;
                }
            }

            this._viewModel.ValidateAndCorrect();
        }

        /// <summary>
        /// Zet de priviliges
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._viewModel.FeatureVersion == 2)
            {
                this._control2.EnablingAllowed = this._privileges.OperationAllowedOnFeature(Feature.CloMultiChannel, FeatureOperation.EnabledModify);
                this._control2.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.CloMultiChannel, FeatureOperation.ConfigurationModify);
                return;
            }

            this._control.EnablingAllowed = this._privileges.OperationAllowedOnFeature(Feature.CloMultiChannel, FeatureOperation.EnabledModify);
            this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.CloMultiChannel, FeatureOperation.ConfigurationModify);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
