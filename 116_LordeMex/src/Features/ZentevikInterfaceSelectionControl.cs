/*
 * Lets the user pick a dimming interface from a combo box and, while DALI is selected, a
 * logarithmic or linear dimming curve. The combo items come from a dictionary that maps each
 * display name to a fixed numeric id. That dictionary is rebuilt whenever one of the three
 * capability flags changes, and optional entries appear only while their flag is set. Public
 * properties translate between interface ids and combo positions, and route control writes through
 * Threading.ExecuteAction with this control. Every public property accessor throws
 * ObjectDisposedException once the control is disposed, and user changes are reported through two
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
  public partial class ZentevikInterfaceSelectionControl : UserControl
  {
    /// <summary>
    /// Keys become the combo items in the order they are added; values are the ids returned by
    /// SelectedDimInterfaceId.
    /// </summary>
    private readonly Dictionary<string, int> _interfaces = new Dictionary<string, int>();
    private readonly ZentevikStatusDecorator _interfaceDecorator;

    private readonly ZentevikStatusDecorator _dimmingCurveDecorator;
    private bool _hasAmpDim;
    private bool _has1To10V;
    private bool _hasLineSwitch;

    /// <summary>
    /// Holds a combo position, not an interface id; -1 means nothing is selected.
    /// </summary>
    private int _selectedInterface = -1;

    private bool _configuringAllowed = true;

    public ZentevikInterfaceSelectionControl()
    {
      InitializeComponent();
      BackColor = ColorScheme.GeneralColors.BackgroundColor1;
      InitInterfacesComboBox();
      interfacesComboBoxSelection.LabelText = "Interface";

      _interfaceDecorator = new ZentevikStatusDecorator(interfacesComboBoxSelection);
      _dimmingCurveDecorator = new ZentevikStatusDecorator(dimCurveGroupBox);
    }

    public event EventHandler InterFacesSelectionChanged;
    public event EventHandler InterFacesDimmingCurveChanged;

    public int SelectedDimmingCurve
    {
      get
      {
        CheckDisposedStatus();
        // Any state other than logarithmic checked reads as 1 (linear).
        return logarithmicRadioButton.Checked ? 0 : 1;
      }
      set
      {
        CheckDisposedStatus();
        // Only 0 selects logarithmic; any other value, such as 2, selects linear. Both buttons are
        // set explicitly rather than relying on one unchecking the other.
        if (value == 0)
        {
          Threading.ExecuteAction(() => { logarithmicRadioButton.Checked = true; }, this);
          Threading.ExecuteAction(() => { linearRadioButton.Checked = false; }, this);
        }
        else
        {
          Threading.ExecuteAction(() => { linearRadioButton.Checked = true; }, this);
          Threading.ExecuteAction(() => { logarithmicRadioButton.Checked = false; }, this);
        }
      }
    }

    public BorderStatus SelectedDimmingCurveStatus
    {
      get
      {
        CheckDisposedStatus();
        return dimCurveGroupBox.WidgetStatus;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => { dimCurveGroupBox.WidgetStatus = value; }, this);
      }
    }

    public string SelectedDimmingCurveStatusMessage
		{
      get
      {
        CheckDisposedStatus();
        return _dimmingCurveDecorator.StatusMessage;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => { _dimmingCurveDecorator.StatusMessage = value; }, this);
      }
		}

    public int SelectedDimInterfaceId
    {
      get
      {
        CheckDisposedStatus();
        // Relies on _interfaces enumerating in insertion order so the combo index matches the
        // dictionary position. A SelectedIndex of -1 (nothing selected) returns -1.
        if (interfacesComboBoxSelection.SelectedIndex < 0) return -1;
        return _interfaces.ElementAt(interfacesComboBoxSelection.SelectedIndex).Value;
      }
      set
      {
        CheckDisposedStatus();
        // The id is converted to a combo position. For example, with only AmpDim enabled the list
        // is DALI(0), Dynadimmer(2), No dimming(3), AmpDim(4), so id 4 maps to position 3. An
        // unknown id clears the stored position but leaves the visible selection untouched.
        if (_interfaces.Values.Contains(value))
        {
          _selectedInterface = IndexOf(value);
          InitSelectedInterface();
        }
        else
        {
          _selectedInterface = -1;
        }
      }
    }

    public string SelectedDimInterface
    {
      get
      {
        CheckDisposedStatus();
        return interfacesComboBoxSelection.SelectedItem;
      }
    }

    public BorderStatus SelectedDimInterfaceStatus
    {
      get
      {
        CheckDisposedStatus();
        return interfacesComboBoxSelection.WidgetStatus;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => { interfacesComboBoxSelection.WidgetStatus = value; }, this);
      }
    }

    public string SelectedDimInterfaceIdStatusMessage
		{
      get
      {
        CheckDisposedStatus();
        return _interfaceDecorator.StatusMessage;
      }
      set
      {
        CheckDisposedStatus();
        Threading.ExecuteAction(() => { _interfaceDecorator.StatusMessage = value; }, this);
      }
		}

    public bool HasAmpDim
    {
      get
      {
        CheckDisposedStatus();
        return _hasAmpDim;
      }
      set
      {
        CheckDisposedStatus();
        _hasAmpDim = value;
        // The list is rebuilt after the flag is stored; this setter does not reapply
        // _selectedInterface to the new list.
        Threading.ExecuteAction(InitInterfacesComboBox, this);
      }
    }

    public bool Has1To10V
    {
      get
      {
        CheckDisposedStatus();
        return _has1To10V;
      }
      set
      {
        CheckDisposedStatus();
        _has1To10V = value;
        Threading.ExecuteAction(InitInterfacesComboBox, this);
      }
    }

    public bool HasLineSwitch
    {
      get
      {
        CheckDisposedStatus();
        return _hasLineSwitch;
      }
      set
      {
        CheckDisposedStatus();
        _hasLineSwitch = value;
        Threading.ExecuteAction(InitInterfacesComboBox, this);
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
        // Only a real change triggers an update; the whole outer layout panel, combo and curve box
        // alike, is enabled or disabled.
        if (_configuringAllowed != value)
        {
          _configuringAllowed = value;
          Threading.ExecuteAction(ExecuteUpdates, this);
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The decorators wrap child controls, so they are disposed before the base control tears
      // those children down.
      _dimmingCurveDecorator.Dispose();
      _interfaceDecorator.Dispose();
      base.Dispose(disposing);
    }

    private void CheckDisposedStatus()
    {
      if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
    }

    private void InitInterfacesComboBox()
    {
      // Clearing first lets the list be rebuilt repeatedly without Dictionary.Add throwing on a
      // key that is already present.
      _interfaces.Clear();
      _interfaces.Add("DALI", 0);
      // Ids stay fixed while positions shift. With every flag set, the positions run DALI 0, 1-10V
      // 1, Dynadimmer 2, No dimming 3, AmpDim 4, LineSwitch 5.
      if(_has1To10V) _interfaces.Add("1-10V", 1);
      _interfaces.Add("Dynadimmer", 2);
      _interfaces.Add("No dimming", 3);
      if (_hasAmpDim) _interfaces.Add("AmpDim", 4);
      if (_hasLineSwitch) _interfaces.Add("LineSwitch", 5);
      interfacesComboBoxSelection.Values = _interfaces.Keys.ToList();
    }

    private void InitSelectedInterface()
    {
      Threading.ExecuteAction(() => { interfacesComboBoxSelection.SelectedIndex = _selectedInterface; }, this);
    }

    private void ExecuteUpdates()
    {
      tableLayoutPanel1.Enabled = _configuringAllowed;
    }

    private void InterfacesComboBoxSelection1SelectionChanged(object sender, EventArgs e)
    {
      // The curve choice is only relevant to DALI, so the group box is hidden for every other
      // item.
      dimCurveGroupBox.Visible = interfacesComboBoxSelection.SelectedItem == "DALI";
      // Stores the combo position; SelectedDimInterfaceId maps it back to an id on demand.
      _selectedInterface = interfacesComboBoxSelection.SelectedIndex;
      OnInterFacesSelectionChanged();
    }

    private void ZentevikRadioButton1CheckChangedEvent(object sender, EventArgs e)
    {
      // A curve change also raises the selection event, so listeners subscribed only to
      // InterFacesSelectionChanged still see curve edits.
      OnInterFacesSelectionChanged();
      OnInterFacesDimmingCurveChanged();
    }

    /// <summary>
    /// Linear scan over dictionary order; it returns the combo position holding the id, or -1 if
    /// the id is absent.
    /// </summary>
    private int IndexOf(int value)
    {
      for (int i = 0; i < _interfaces.Count; i++)
      {
        if (_interfaces.ElementAt(i).Value == value)
          return i;
      }
      return -1;
    }

    private void OnInterFacesDimmingCurveChanged()
    {
      InterFacesDimmingCurveChanged?.Invoke(this, new EventArgs());
    }

    private void OnInterFacesSelectionChanged()
    {
      InterFacesSelectionChanged?.Invoke(this, new EventArgs());
    }
  }
}
