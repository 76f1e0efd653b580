/*
 * Provides a WinForms control for entering a four-part numeric password and its four-part
 * confirmation, with either one "Enable" checkbox or, when features are given, a list of
 * per-feature checkboxes headed by a select-all box. The constructor drops the entry whose
 * FeatureId matches FeatureSet.Owp, lets the designer code build the fixed layout, and then adds
 * the feature checkboxes. Callers read and write the boxes and the status texts through properties
 * whose writes go through Threading.ExecuteAction. ExecuteUpdates re-syncs the checkboxes from the
 * feature list and enables the password boxes only while configuring is allowed and a feature is
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static LordeMex.ColorScheme;
using Utility;

namespace LordeMex.Features
{
	public partial class ZentevikOwpControl : UserControl
	{
		/// <summary>
		/// Serves both as the select-all box's label and as its Tag, and every lookup of that box
		/// compares Tag text against this string.
		/// </summary>
		const string SELECT_ALL = "(De)select all";

		/// <summary>
		/// Holds the caller's list by reference: it is shortened by RemoveOwpFeature and its
		/// Selected flags are written here, so the caller sees those changes. An empty list
		/// switches the control to single-checkbox mode.
		/// </summary>
		readonly List<ZentevikOwpControlFeature> _features;
		/// <summary>
		/// When features exist, the select-all box is added first, followed by one box per feature
		/// in list order; in single-checkbox mode the list stays empty.
		/// </summary>
		readonly List<ZentevikCheckBox> _checkboxes;
		bool _configuringAllowed = true;

		#region Constructors

		/// <summary>
		/// RemoveOwpFeature runs before InitializeFeatures so that no checkbox is built for that
		/// entry. If it was the only entry, the control falls back to the single "Enable" checkbox.
		/// InitializeComponent must come before InitializeFeatures, which uses the designer's
		/// panels.
		/// </summary>
		public ZentevikOwpControl(List<ZentevikOwpControlFeature> features)
		{
			_checkboxes = new List<ZentevikCheckBox>();
			_features = features;
			RemoveOwpFeature(_features);

			InitializeComponent();
			InitializeFeatures();
		}

        #endregion

        #region Events

        /// <summary>
        /// Each event belongs to one text box and is raised with this control as sender, and only
        /// while FireEvents is true.
        /// </summary>
        public event EventHandler Password0Changed;
		public event EventHandler Password1Changed;
		public event EventHandler Password2Changed;
		public event EventHandler Password3Changed;
		public event EventHandler Verify0Changed;
		public event EventHandler Verify1Changed;
		public event EventHandler Verify2Changed;
		public event EventHandler Verify3Changed;
		public event EventHandler FeatureEnabledChanged;

		#endregion

		#region Public properties

		/// <summary>
		/// Defaults to false, so no events are raised until the caller turns it on. While it is
		/// false, OnCheckBoxCheckChanged also skips writing Selected back to the features.
		/// </summary>
		public bool FireEvents { get; set; }

		/// <summary>
		/// Reads return the colour-scheme background whatever value is assigned.
		/// </summary>
		[DescriptionAttribute("BackColor")]
		[CategoryAttribute("Appearance")]
		public override Color BackColor
		{
			get
			{
				CheckDisposedStatus();
				return GeneralColors.BackgroundColor1;
			}
		}

		[Description("Configuring allowed")]
		[Category("Behavior")]
		[DefaultValue(true)]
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
				// ExecuteUpdates is scheduled only on a real change.
				if (_configuringAllowed != value)
				{
					_configuringAllowed = value;
					Threading.ExecuteAction(ExecuteUpdates, this);
				}
			}
		}

		/// <summary>
		/// In feature mode the result is true as soon as any checkbox is checked. The select-all
		/// box can only be checked when every feature box is also checked, so including it does not
		/// change the result.
		/// </summary>
		public bool FeatureEnabled
		{
			get
			{
				CheckDisposedStatus();
				if (_features.Any())
                {
					return _checkboxes.Any(c => c.Checked == true);
				}
				else
                {
					return chkEnabled.Checked;
				}
			}
			set
			{
				CheckDisposedStatus();

				// In feature mode the value passed in is ignored, and the setter only refreshes
				// the checkboxes and the enabled state.
				if (!_features.Any() && chkEnabled.Checked != value) Threading.ExecuteAction(delegate { chkEnabled.Checked = value; }, this);

				Threading.ExecuteAction(ExecuteUpdates, this);
			}
		}

		/// <summary>
		/// Returns the ids of selected features in list order.
		/// </summary>
		public List<string> EnabledFeatures
		{
			get
			{
				CheckDisposedStatus();
				return _features.Where(f => f.Selected == true).Select(f => f.FeatureId).ToList();
			}
			set
			{
				CheckDisposedStatus();
				List<string> values = value;

				// Sets Selected by membership, so ids that match no feature are ignored. For
				// example, with features A, B and C, setting ["B","X"] selects only B;
				// ExecuteUpdates then checks B's box and unchecks select-all.
				foreach (ZentevikOwpControlFeature feature in _features)
				{
					feature.Selected = values.Contains(feature.FeatureId);
				}

				Threading.ExecuteAction(ExecuteUpdates, this);
			}
		}

		/// <summary>
		/// The same pattern applies to all eight text properties: a write that changes the text
		/// raises the box's TextChanged, which reaches the matching Password/Verify event when
		/// FireEvents is set.
		/// </summary>
		public String Password0
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword0.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword0.Text != value) Threading.ExecuteAction(delegate { txtPassword0.Text = value; }, this);
			}
		}

		public String Password1
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword1.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword1.Text != value) Threading.ExecuteAction(delegate { txtPassword1.Text = value; }, this);
			}
		}

		public String Password2
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword2.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword2.Text != value) Threading.ExecuteAction(delegate { txtPassword2.Text = value; }, this);
			}
		}

		public String Password3
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword3.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword3.Text != value) Threading.ExecuteAction(delegate { txtPassword3.Text = value; }, this);
			}
		}

		public String Verify0
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify0.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify0.Text != value) Threading.ExecuteAction(delegate { txtVerify0.Text = value; }, this);
			}
		}

		public String Verify1
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify1.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify1.Text != value) Threading.ExecuteAction(delegate { txtVerify1.Text = value; }, this);
			}
		}

		public String Verify2
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify2.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify2.Text != value) Threading.ExecuteAction(delegate { txtVerify2.Text = value; }, this);
			}
		}

		public String Verify3
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify3.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify3.Text != value) Threading.ExecuteAction(delegate { txtVerify3.Text = value; }, this);
			}
		}

		/// <summary>
		/// This control never validates the digits itself; the caller assigns these border statuses
		/// and the messages below.
		/// </summary>
		public BorderStatus Password0ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword0.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword0.WidgetStatus != value) Threading.ExecuteAction(delegate { txtPassword0.WidgetStatus = value; }, this);
			}
		}

		public BorderStatus Password1ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword1.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword1.WidgetStatus != value) Threading.ExecuteAction(delegate { txtPassword1.WidgetStatus = value; }, this);
			}
		}

		public BorderStatus Password2ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword2.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword2.WidgetStatus != value) Threading.ExecuteAction(delegate { txtPassword2.WidgetStatus = value; }, this);
			}
		}

		public BorderStatus Password3ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtPassword3.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtPassword3.WidgetStatus != value) Threading.ExecuteAction(delegate { txtPassword3.WidgetStatus = value; }, this);
			}
		}

		public String PasswordValueStatusMessage
		{
			get
			{
				CheckDisposedStatus();
				return lblStatusPassword.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (lblStatusPassword.Text != value) Threading.ExecuteAction(delegate { lblStatusPassword.Text = value; }, this);
			}
		}

		public BorderStatus Verify0ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify0.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();
				if (txtVerify0.WidgetStatus != value) Threading.ExecuteAction(delegate { txtVerify0.WidgetStatus = value; }, this);
			}
		}

		public BorderStatus Verify1ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify1.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify1.WidgetStatus != value) Threading.ExecuteAction(delegate { txtVerify1.WidgetStatus = value; }, this);
			}
		}

		public BorderStatus Verify2ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify2.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify2.WidgetStatus != value) Threading.ExecuteAction(delegate { txtVerify2.WidgetStatus = value; }, this);
			}
		}

		public BorderStatus Verify3ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return txtVerify3.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();

				if (txtVerify3.WidgetStatus != value) Threading.ExecuteAction(delegate { txtVerify3.WidgetStatus = value; }, this);
			}
		}

		public String VerifyPasswordValueStatusMessage
		{
			get
			{
				CheckDisposedStatus();
				return lblStatusVerifyPassword.Text;
			}
			set
			{
				CheckDisposedStatus();

				if (lblStatusVerifyPassword.Text != value) Threading.ExecuteAction(delegate { lblStatusVerifyPassword.Text = value; }, this);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Called at the start of every public getter and setter, so use after disposal fails with
		/// ObjectDisposedException.
		/// </summary>
		void CheckDisposedStatus()
		{
			if (this.IsDisposed)
			{
				throw new ObjectDisposedException(this.GetType().Name);
			}
		}

		/// <summary>
		/// Each handler is detached before Checked is set and reattached afterwards. Without that,
		/// this programmatic sync would run the handlers, rewrite the features' Selected flags and
		/// raise FeatureEnabledChanged.
		/// </summary>
		void ExecuteUpdates()
		{
			if (_features.Any())
			{
				foreach (ZentevikCheckBox chk in _checkboxes)
				{
					if (chk == _checkboxes.First(c => c.Tag.ToString() == SELECT_ALL))
					{
						chk.CheckChangedEvent -= OnSelectAllCheckChanged;
						chk.Checked = _features.All(f => f.Selected == true);
						chk.CheckChangedEvent += OnSelectAllCheckChanged;
					}
					else
					{
						chk.CheckChangedEvent -= OnCheckBoxCheckChanged;
						// EnabledFeatures is recomputed for each checkbox; the Tag of each feature
						// box holds its FeatureId.
						chk.Checked = EnabledFeatures.Contains(chk.Tag.ToString());
						chk.CheckChangedEvent += OnCheckBoxCheckChanged;
					}
				}
			}

			// For example, with configuring allowed but no feature selected, FeatureEnabled is
			// false, so all eight password boxes are disabled.
			bool value = _configuringAllowed && FeatureEnabled;

			txtPassword0.Enabled = value;
			txtPassword1.Enabled = value;
			txtPassword2.Enabled = value;
			txtPassword3.Enabled = value;
			txtVerify0.Enabled = value;
			txtVerify1.Enabled = value;
			txtVerify2.Enabled = value;
			txtVerify3.Enabled = value;
		}

		/// <summary>
		/// The sender is matched by reference to one of the four boxes; any other sender raises
		/// nothing.
		/// </summary>
		void InvokePasswordChanged(object sender)
		{
			if (!FireEvents) return;

			if (sender == txtPassword0) Password0Changed?.Invoke(this, new EventArgs());
			else if (sender == txtPassword1) Password1Changed?.Invoke(this, new EventArgs());
			else if (sender == txtPassword2) Password2Changed?.Invoke(this, new EventArgs());
			else if (sender == txtPassword3) Password3Changed?.Invoke(this, new EventArgs());
		}

		void InvokeVerifyPasswordChanged(object sender)
		{
			if (!FireEvents) return;

			if (sender == txtVerify0) Verify0Changed?.Invoke(this, new EventArgs());
			else if (sender == txtVerify1) Verify1Changed?.Invoke(this, new EventArgs());
			else if (sender == txtVerify2) Verify2Changed?.Invoke(this, new EventArgs());
			else if (sender == txtVerify3) Verify3Changed?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// In feature mode, row 2 of the outer table, which holds chkEnabled, is collapsed to zero
		/// height. Row 0 of featureLayoutPanel already holds the heading label, so cols starts at 0
		/// and the pre-increments place select-all in row 1 and the features from row 2 on. For
		/// three features, four 20-pixel rows are added.
		/// </summary>
		void InitializeFeatures()
		{
			chkEnabled.Visible = !_features.Any();
			featureLayoutPanel.Visible = _features.Any();

			if (_features.Any())
			{
				int cols = 0;
				tableLayoutPanel1.RowStyles[2].Height = 0;

				ZentevikCheckBox chk = new ZentevikCheckBox
				{
					LabelText = SELECT_ALL,
					Tag = SELECT_ALL,
					Style = ZentevikCheckBox.DisplayStyle.White,
					Checked = _features.All(f => f.Selected == true)
				};

				chk.CheckChangedEvent += OnSelectAllCheckChanged;

				_checkboxes.Add(chk);
				featureLayoutPanel.Controls.Add(chk, 0, ++cols);
				featureLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20)); //add a row for the new checkbox

				foreach (ZentevikOwpControlFeature feature in _features)
				{
					ZentevikCheckBox checkbox = new ZentevikCheckBox
					{
						LabelText = feature.ShortName,
						Tag = feature.FeatureId,
						Style = ZentevikCheckBox.DisplayStyle.White,
						Checked = feature.Selected,
						Width = 300
					};

					checkbox.CheckChangedEvent += OnCheckBoxCheckChanged;

					_checkboxes.Add(checkbox);
					featureLayoutPanel.Controls.Add(checkbox, 0, ++cols);
					featureLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20)); //add a row for the new checkbox
				}
			}
		}

		void InvokeEnabledChanged()
		{
			if (!FireEvents) return;

			FeatureEnabledChanged?.Invoke(this, new EventArgs());
		}

		void OnPasswordChanged(object sender, EventArgs e)
		{
			InvokePasswordChanged(sender);
		}

		void OnVerifyPasswordChanged(object sender, EventArgs e)
		{
			InvokeVerifyPasswordChanged(sender);
		}

		/// <summary>
		/// The designer also wires chkEnabled to this handler. Its Tag is "", so the feature lookup
		/// is skipped, and because _features is empty in that mode the select-all step is skipped
		/// too.
		/// </summary>
		void OnCheckBoxCheckChanged(object sender, EventArgs e)
		{
            if (!FireEvents) return;

            ZentevikCheckBox checkbox = sender as ZentevikCheckBox;

			// First throws when no feature has this Tag as its id.
			if (!string.IsNullOrEmpty(checkbox.Tag as string)) _features.First(f => f.FeatureId == checkbox.Tag as string).Selected = checkbox.Checked;

			if (_features.Any())
            {
				// Re-derives select-all from the features with its handler detached, so this
				// update does not cascade to every box.
				ZentevikCheckBox selectAllCheckbox = _checkboxes.First(c => c.Tag.ToString() == SELECT_ALL);
				selectAllCheckbox.CheckChangedEvent -= OnSelectAllCheckChanged;
				selectAllCheckbox.Checked = _features.All(f => f.Selected == true);
				selectAllCheckbox.CheckChangedEvent += OnSelectAllCheckChanged;
			}

			InvokeEnabledChanged();
		}

		/// <summary>
		/// Unlike the per-feature handler, this one does not check FireEvents: it always copies the
		/// state to every feature box and Selected flag. Only the final event is gated.
		/// </summary>
		void OnSelectAllCheckChanged(object sender, EventArgs e)
		{
			ZentevikCheckBox chkSelectAll = sender as ZentevikCheckBox;

			foreach (ZentevikCheckBox chk in _checkboxes)
			{
				if (chk != _checkboxes.First(c => c.Tag.ToString() == SELECT_ALL))
				{
					chk.CheckChangedEvent -= OnCheckBoxCheckChanged;
					chk.Checked = chkSelectAll.Checked;
					_features.First(x => x.FeatureId == chk.Tag.ToString()).Selected = chkSelectAll.Checked;
					chk.CheckChangedEvent += OnCheckBoxCheckChanged;
				}
			}

			InvokeEnabledChanged();
		}

		/// <summary>
		/// Only digits and control characters such as Backspace get through; the designer caps each
		/// box at three characters. The 0-255 range is not checked here.
		/// </summary>
		void OnPasswordKeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		}

		/// <summary>
		/// The constructor passes _features itself, so the loop only records a match and removes it
		/// after enumeration ends; removing inside the loop would throw. When several entries
		/// match, only the last one is removed.
		/// </summary>
		void RemoveOwpFeature(IEnumerable<ZentevikOwpControlFeature> features)
		{
			ZentevikOwpControlFeature found = null;

			foreach (ZentevikOwpControlFeature zentevikOwpControlFeature in features.Where(zentevikOwpControlFeature => zentevikOwpControlFeature.FeatureId == FeatureSet.Owp.FeatureId))
			{
				found = zentevikOwpControlFeature;
			}

			if (found != null)
			{
				_features.Remove(found);
			}
		}

		#endregion
	}
}
