/*
 * Lets the user pick one update file and passes it to the executor given at construction. A Browse
 * click opens a dialog filtered by the executor's accepted types, and a confirmed choice goes to
 * LoadFile, which shows the file name and asks the executor to load it, reporting failures in an
 * error box.
 */
using System;
using System.Windows.Forms;
using LordeMex;
using SoftwareUpdateInterface;
using Utility;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    /// <summary>
    /// Shows the data from selected file
    /// </summary>
    internal partial class SelectedFileControl : UserControl
    {
        /// <summary>
        /// May be null; the dialog then has no filter, and LoadFile refuses to load anything.
        /// </summary>
        private readonly ISoftwareUpdateExecutor _executor;

        /// <summary>
        /// Constructor. Initializes a new instance of the SelectedFileControl class.
        /// </summary>
        /// <param name="executor"></param>
        internal SelectedFileControl(ISoftwareUpdateExecutor executor)
        {
            _executor = executor;

            InitializeComponent();
        }

        /// <summary>
        /// Write-only; setting it after disposal throws ObjectDisposedException instead of touching
        /// a disposed button.
        /// </summary>
        internal bool BrowseButtonVisible
        {
            set
            {
                CheckDisposedStatus();
                btnBrowse.Visible = value;
            }
        }

        /// <summary>
        /// Raise ObjectDisposedException exeption if control is already disposed
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void LoadFile(string fileName)
        {
            // A missing executor is reported with a plain message box, and the method returns
            // before the label changes.
            if (null == _executor)
            {
                MessageBox.Show("Control not correctly initialized. Handler missing");
                return;
            }

            // Set before the load attempt, so the chosen name stays shown even when loading fails.
            lblFileName.Text = fileName;

            try
            {
                _executor.LoadFromFile(fileName);
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException is caught first so it gets the fixed load-error text;
                // any other exception shows its own message instead.
                Threading.ExecuteAction(() =>
                                            ZentevikMessageBox.Show(this,
                                                SoftwareUpdateFormStrings.LoadFileError,
                                                SoftwareUpdateFormStrings.ErrorTitle, MessageBoxButtons.OK,
                                                MessageBoxIcon.Error), this);

            }
            catch (Exception ex)
            {
                Threading.ExecuteAction(() =>
                                            ZentevikMessageBox.Show(this, ex.Message,
                                                SoftwareUpdateFormStrings.ErrorTitle, MessageBoxButtons.OK,
                                                MessageBoxIcon.Error), this);
            }
        }

        private void ShowOpenDialog()
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                if (_executor != null)
                {
                    // A new dialog's filter is empty, so appending here sets it to exactly the
                    // executor's accepted types.
                    openDialog.Filter += _executor.GetAcceptedFileTypes;
                }
                openDialog.RestoreDirectory = true;
                openDialog.Multiselect = false;

                // Cancelling the dialog leaves the label and the executor untouched.
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    LoadFile(openDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Get data from file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBrowseClick(object sender, EventArgs e)
        {
            ShowOpenDialog();
        }
    }
}
