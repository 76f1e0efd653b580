using System;
using System.Windows.Forms;
using LordeMex;
using SoftwareUpdateInterface;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    /// <summary>
    /// Lists the details of the loaded update file (ISoftwareUpdateViewModel.UpdateFileDetails),
    /// one name and value per row, refreshed when the view model changes.
    /// </summary>
    internal class FileDetailsControl : UserControl
    {
        private readonly ISoftwareUpdateExecutor _executor;
        private readonly TableLayoutPanel _details = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };

        internal FileDetailsControl(ISoftwareUpdateExecutor executor)
        {
            _executor = executor;
            AutoSize = true;
            Controls.Add(_details);
            if (_executor != null)
                _executor.ViewModel.ViewModelChanged += (sender, args) => Utility.Threading.ExecuteAction(ShowDetails, this);
            ShowDetails();
        }

        private void ShowDetails()
        {
            _details.Controls.Clear();
            if (_executor?.ViewModel.UpdateFileDetails == null)
                return;
            foreach (var detail in _executor.ViewModel.UpdateFileDetails)
            {
                _details.Controls.Add(new ZentevikLabel { Text = detail.Key, AutoSize = true });
                _details.Controls.Add(new ZentevikLabel { Text = detail.Value, AutoSize = true });
            }
        }
    }
}
