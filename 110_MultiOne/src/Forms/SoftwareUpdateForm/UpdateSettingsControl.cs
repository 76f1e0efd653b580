using System.Linq;
using System.Windows.Forms;
using DeviceLayerInterface;
using LordeMex;
using SoftwareUpdateInterface;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    /// <summary>
    /// Settings of an update before it starts: how many attempts each device gets
    /// (ISoftwareUpdateViewModel.NumberOfAttempts). The access level password is asked through the
    /// executor's own access level form when a selected device is not yet initialized.
    /// </summary>
    internal class UpdateSettingsControl : UserControl
    {
        private readonly IDeviceLayer _deviceLayer;
        private readonly ISoftwareUpdateExecutor _executor;
        private readonly TextBox _attempts = new TextBox { Width = 60 };
        private bool _passwordEnabled;

        internal UpdateSettingsControl(IDeviceLayer deviceLayer, ISoftwareUpdateExecutor executor)
        {
            _deviceLayer = deviceLayer;
            _executor = executor;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            layout.Controls.Add(new ZentevikLabel { Text = SoftwareUpdateFormStrings.NumberOfAttemptsText, AutoSize = true });
            layout.Controls.Add(_attempts);
            Controls.Add(layout);
            _attempts.Text = (executor?.ViewModel.NumberOfAttempts ?? 1).ToString();
        }

        /// <summary>A password is asked when a selected device is not initialized yet.</summary>
        internal void CheckIfPasswordShouldBeEnabled()
        {
            _passwordEnabled = _executor != null && _executor.ViewModel.Devices.Any(device => !device.Initialized);
        }

        internal void UpdatePasswordEnabledState()
        {
            if (_passwordEnabled)
                _passwordEnabled = !_executor.ShowAccessLevelForm();
        }

        /// <summary>True and stored when the number of attempts is a whole number of at least one.</summary>
        internal bool CheckTextFieldsValid()
        {
            if (!int.TryParse(_attempts.Text, out int attempts) || attempts < 1)
                return false;
            _executor.ViewModel.NumberOfAttempts = attempts;
            return true;
        }
    }
}
