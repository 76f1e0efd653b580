using System.Collections.Generic;
using System.Windows.Forms;

namespace LordeMex.Features
{
	/// <summary>
	/// This is a Zentevik control for aux power supply output voltage.
	/// </summary> 
	public partial class ZentevikAuxPowerSupplyControl : UserControl
	{
		#region Fields - Private

		bool _configuringAllowed = true;

		/// <summary> Decorator for aux power supply output voltage </summary>
		readonly ZentevikStatusDecorator _decoratorAuxSupplyVoltage;

		bool _holdEvents;

		/// <summary>
		/// Last value written through the setter; it is not updated when the user changes the
		/// selection.
		/// </summary>
		byte _auxSupplyVoltage;

		BorderStatus _auxSupplyVoltageStatus;

		string _auxSupplyVoltageMessage;

		List<KeyValuePair<byte, string>> _auxSupplyVoltageList;

		#endregion

		#region Properties - Public

		public List<KeyValuePair<byte, string>> AuxSupplyVoltageList
		{
			get
			{
				CheckDisposedStatus();

				return _auxSupplyVoltageList;
			}

			set
			{
				CheckDisposedStatus();

				_auxSupplyVoltageList = value;

				Utility.Threading.ExecuteAction(() => { cboAuxSupplyVoltage.DataSource = value; }, this);
			}
		}

		public byte AuxSupplyVoltage
		{
			get
			{
				CheckDisposedStatus();

				// Returns the selected index, not the list key, so keys only match when the list
				// is ordered 0, 1, 2 and so on; a cleared selection of -1 becomes 255.
				return (byte)cboAuxSupplyVoltage.SelectedIndex;
			}

			set
			{
				CheckDisposedStatus();

				// Compared with the current selection, so setting the same value again after a
				// user change reselects it.
				if (AuxSupplyVoltage != value)
				{
					_auxSupplyVoltage = value;

					// The value is used as an index into the list and must be below its item
					// count.
					Utility.Threading.ExecuteAction(() => { cboAuxSupplyVoltage.SelectedIndex = value; }, this);
				}
			}
		}

		public BorderStatus AuxSupplyVoltageStatus
		{
			get
			{
				CheckDisposedStatus();

				// Reads from the combo box, while the setter compares against a cached copy that
				// can differ from it.
				return cboAuxSupplyVoltage.WidgetStatus;
			}

			set
			{
				CheckDisposedStatus();

				if (_auxSupplyVoltageStatus != value)
				{
					_auxSupplyVoltageStatus = value;

					Utility.Threading.ExecuteAction(() => { cboAuxSupplyVoltage.WidgetStatus = value; }, this);
				}
			}
		}

		public string AuxSupplyVoltageStatusMessage
		{
			get
			{
				CheckDisposedStatus();

				return _decoratorAuxSupplyVoltage.StatusMessage; ;
			}

			set
			{
				CheckDisposedStatus();

				if (_auxSupplyVoltageMessage != value)
				{
					_auxSupplyVoltageMessage = value;

					Utility.Threading.ExecuteAction(() => { _decoratorAuxSupplyVoltage.StatusMessage = value; }, this);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the user controls can be setup by the application (currently all controls).
		/// </summary>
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

				if (_configuringAllowed != value)
				{
					_configuringAllowed = value;

					// Enables or disables the whole layout panel, the label included.
					Utility.Threading.ExecuteAction(() => { tlpMain.Enabled = value; }, this);
				}
			}
		}

		#endregion

		#region Events - Public

		/// <summary> Triggered when the AOC Charge Aux Supply Voltage changed </summary>
		public event System.EventHandler ChangedAuxSupplyVoltage;

		#endregion

		#region Constructor - Public

		public ZentevikAuxPowerSupplyControl()
		{
			InitializeComponent();

			_decoratorAuxSupplyVoltage = new ZentevikStatusDecorator(cboAuxSupplyVoltage);

			_auxSupplyVoltageList = new List<KeyValuePair<byte, string>>();

			// Binding an empty list first means later DataSource assignments replace it;
			// ValueMember and DisplayMember name the KeyValuePair properties.
			cboAuxSupplyVoltage.DataSource = AuxSupplyVoltageList;

			cboAuxSupplyVoltage.ValueMember = "Key";

			cboAuxSupplyVoltage.DisplayMember = "Value";

		}

		#endregion

		#region Method - Public

		public void SuspendEvent()
		{
			CheckDisposedStatus();

			_holdEvents = true;
		}

		public void ResumeEvents()
		{
			CheckDisposedStatus();

			_holdEvents = false;
		}

		/// <summary>
		/// Disposes the status decorator and the control.
		/// </summary>
		/// <param name="disposing">true if managed objects should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			_decoratorAuxSupplyVoltage.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Method - Private

		/// <summary>
		/// This method checks for the disposed status of the control.
		/// </summary>
		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new System.ObjectDisposedException(GetType().Name);
			}
		}

		private void OnChangedAuxSupplyVoltage()
		{
			// While held, selection changes, including those caused by rebinding the list, raise
			// no event.
			if (_holdEvents)
			{
				return;
			}

			ChangedAuxSupplyVoltage?.Invoke(this, System.EventArgs.Empty);
		}

		private void AuxSupplyVoltageChangedEvent(object sender, System.EventArgs e)
		{
			OnChangedAuxSupplyVoltage();
		}

		#endregion
	}
}
