/*
 * Shows four drop-down lists, labelled Red, Purple, Green and Yellow, each picking one byte-keyed
 * scene setting from the same dictionary. InitializeComboBoxes binds every list to its own copy of
 * the entries and has to run before the byte properties are read, because their getters throw
 * while nothing is selected. Each list's SelectedIndexChanged, wired in InitializeComponent, is
 * raised again as the matching public event. ConfiguringAllowed enables or disables the table
 * panel that holds every list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikLcu2071Control : UserControl
    {
        #region Class Variables
        /// <summary>
        /// Starts true to match tlpMain, which the designer leaves enabled, so the setter's change
        /// check stays in step with the panel.
        /// </summary>
        private bool _configuringAllowed = true;
        #endregion


        #region Constructor
        public ZentevikLcu2071Control()
        {
            InitializeComponent();
        }
        #endregion


        #region Events
        /// <summary>
        /// Each one carries this control as sender and EventArgs.Empty, so handlers read the new
        /// value back through the matching property.
        /// </summary>
        public event EventHandler RedSceneSettingChanged;
        public event EventHandler PurpleSceneSettingChanged;
        public event EventHandler GreenSceneSettingChanged;
        public event EventHandler YellowSceneSettingChanged;
        #endregion


        #region Public Properties
        /// <summary>
        /// The unboxing cast works because ValueMember names the byte Key of a
        /// KeyValuePair&lt;byte, string&gt;. With no selection (SelectedIndex -1) the getter throws
        /// IndexOutOfRangeException and returns no default.
        /// </summary>
        public byte RedSceneSetting
        {
            get
            {
                CheckDisposedStatus();
                if (cboRed.SelectedIndex > -1)
                {
                    return (byte)cboRed.SelectedValue;
                }
                throw new IndexOutOfRangeException(@"No item was selected");
            }
            set
            {
                CheckDisposedStatus();
                // The selection change is handed to Threading.ExecuteAction with this control. If
                // the index moves, the combo box's SelectedIndexChanged then raises
                // RedSceneSettingChanged.
                Threading.ExecuteAction(() =>
                {
                    cboRed.SelectedValue = value;
                }, this);
            }
        }
        public byte PurpleSceneSetting
        {
            get
            {
                CheckDisposedStatus();
                if (cboPurple.SelectedIndex > -1)
                {
                    return (byte)cboPurple.SelectedValue;
                }
                throw new IndexOutOfRangeException("No item was selected");
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboPurple.SelectedValue = value;
                }, this);
            }
        }
        public byte GreenSceneSetting
        {
            get
            {
                CheckDisposedStatus();
                if (cboGreen.SelectedIndex > -1)
                {
                    return (byte)cboGreen.SelectedValue;
                }
                throw new IndexOutOfRangeException("No item was selected");
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboGreen.SelectedValue = value;
                }, this);
            }
        }
        public byte YellowSceneSetting
        {
            get
            {
                CheckDisposedStatus();
                if (cboYellow.SelectedIndex > -1)
                {
                    return (byte)cboYellow.SelectedValue;
                }
                throw new IndexOutOfRangeException("No item was selected");
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboYellow.SelectedValue = value;
                }, this);
            }
        }

        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();
                // Only a real change touches the panel. Disabling tlpMain disables all four lists
                // and their labels together, because they are its children.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    
                    Threading.ExecuteAction(() =>
                    {
                        tlpMain.Enabled = value;
                    }, this);
                }
            }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Expects a non-empty dictionary: First() throws InvalidOperationException on an empty
        /// one, after cboRed has already been bound. Every list starts on the first entry in
        /// enumeration order, so {3:"A", 7:"B"} selects key 3 in all four.
        /// </summary>
        public void InitializeComboBoxes(Dictionary<byte, string> sceneSettings)
        {
                // Both member names are set before DataSource, so the binding uses Key as the
                // value and Value as the display text from the start.
                cboRed.ValueMember = "Key";
            cboRed.DisplayMember = "Value";
            // A separate ToList per list gives each its own data source, so the four selections
            // don't share one binding position and move together.
            cboRed.DataSource = sceneSettings.ToList();
            cboRed.SelectedValue = sceneSettings.First().Key;

                cboPurple.ValueMember = "Key";
            cboPurple.DisplayMember = "Value";
            cboPurple.DataSource = sceneSettings.ToList();
            cboPurple.SelectedValue = sceneSettings.First().Key;

                cboGreen.ValueMember = "Key";
            cboGreen.DisplayMember = "Value";
            cboGreen.DataSource = sceneSettings.ToList();
            cboGreen.SelectedValue = sceneSettings.First().Key;

                cboYellow.ValueMember = "Key";
            cboYellow.DisplayMember = "Value";
            cboYellow.DataSource = sceneSettings.ToList();
            cboYellow.SelectedValue = sceneSettings.First().Key;
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Every public property calls this first. On a disposed control it throws
        /// ObjectDisposedException naming the concrete type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
        #endregion


        #region Event Handler
        private void OnRedSceneSettingChanged(object sender, EventArgs e)
        {
            RedSceneSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPurpleSceneSettingChanged(object sender, EventArgs e)
        {
            PurpleSceneSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnGreenSceneSettingChanged(object sender, EventArgs e)
        {
            GreenSceneSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnYellowSceneSettingChanged(object sender, EventArgs e)
        {
            YellowSceneSettingChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
