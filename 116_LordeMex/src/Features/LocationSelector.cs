/*
 * Shows a dialog where the user enters latitude and longitude as degrees, minutes and seconds with
 * N/S and E/W choices, plus a time zone and a daylight saving flag, and computes a "midnight
 * shift" in minutes from them. The constructor fills the controls from a LocationViewModel.
 * Key-press handlers filter characters. The Validating handlers clip each box and call
 * CalculateMidnightLineFromCoordinates, which writes the inputs and the resulting MidnightLine
 * back into the view model. OK re-runs the calculation without writing anything and closes only on
 * success. The view model is the shared state: its MidnightShiftChanged flag is captured and
 * cleared on open, and Cancel restores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Utility.Types;

namespace LordeMex.Features
{
  internal class LocationSelector:System.Windows.Forms.Form
  {
    /// <summary>
    /// Backspace character; HandleKeyPress lets it through so the user can erase digits in the
    /// filtered boxes.
    /// </summary>
    private const char DELETE = '\b';
    /// <summary>
    /// Set at the start of Dispose; from then on the LocationVm getter throws
    /// ObjectDisposedException.
    /// </summary>
    private bool _disposed;
    private TableLayoutPanel tableLayoutPanel1;
    private TextBox tbLongtitudeDeg;
    private TextBox tbLatitudeDeg;
    private TextBox tbLatitudeMin;
    private TextBox tbLatitudeSec;
    private TextBox tbLongtitudeSec;
    private TextBox tbLongtitudeMin;
    private ZentevikButton OK_Button;
    private ZentevikButton cancel_Button;
    private TextBox tbTimeZone;
    private readonly LocationViewModel _locationVm;
    private ZentevikCheckBox chkDayLightSaving;
    /// <summary>
    /// Copy of the view model's MidnightShiftChanged taken before the constructor clears it, so
    /// CancelButtonClick can set it back.
    /// </summary>
    private readonly bool _midnightShiftChanged;
    /// <summary>
    /// Fixed origin for the shift: the calculated midnight minus this value, in whole minutes,
    /// becomes MidnightLine. For example, a result of 1970-01-02 00:30 gives 30, and 1970-01-01
    /// 23:15 gives -45.
    /// </summary>
    private readonly DateTime _referenceMidnight = new DateTime(1970, 1, 2, 0, 0, 0);

    internal LocationSelector(LocationViewModel viewModel)
    {
      // Must run first, because every following call writes into controls created here.
      InitializeComponent();
      _locationVm = viewModel;

      SetText();
      SetToolTips();
      
      InitCoordinates();
      InitTimeZone();
      InitDaylightSaving(viewModel.DaylightSavingChecked);
      InitCardinalButtons();

      // Read before the flag is reset below, otherwise Cancel could not restore it.
      _midnightShiftChanged = LocationVm.MidnightShiftChanged;

      // When the flag is set, the stored MidnightLine is shown at once and both flags are cleared.
      // OK and Cancel later set MidnightShiftLocationChanged again, and Cancel also restores
      // MidnightShiftChanged.
      if (LocationVm.MidnightShiftChanged)
      {
        lblMidnightValue.Text = LocationVm.MidnightLine.ToString(CultureInfo.InvariantCulture);
        LocationVm.MidnightShiftChanged = false;
        LocationVm.MidnightShiftLocationChanged = false;
      }
    }

    /// <summary>
    /// Every handler and Get* method reads the view model through this getter, so any use after
    /// Dispose throws instead of touching stale state.
    /// </summary>
    internal LocationViewModel LocationVm
    {
      get 
      {
        CheckDisposedStatus();
        return _locationVm; 
      }
    }

    /// <summary>
    /// Marks the form disposed before anything else, then disposes each direct child control and
    /// the tooltip before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      _disposed = true;

      foreach (Control c in Controls)
      {
        c.Dispose();
      }

      _toolTip.Dispose();

      base.Dispose(disposing);
    }

    private void CheckDisposedStatus()
    {
      if (_disposed)
      {
        throw new ObjectDisposedException(GetType().Name);
      }
    }

    /// <summary>
    /// Any value other than West checks East, and any value other than North checks South, so one
    /// button of each pair is always selected.
    /// </summary>
    private void InitCardinalButtons()
    {
      if (LocationVm.LongitudeCar == LocationViewModel.CardinalDirections.West)
      {
        radWest.Checked = true;
      }
      else
      {
        radEast.Checked = true;
      }

      if (LocationVm.LatitudeCar == LocationViewModel.CardinalDirections.North)
      {
        radNorth.Checked = true;
      }
      else
      {
        radSouth.Checked = true;
      }
    }

    private void InitDaylightSaving(bool isChecked)
    {
      chkDayLightSaving.Checked = isChecked;
    }

    /// <summary>
    /// Invariant culture writes "." as the decimal separator, matching how GetTimeZoneFromTextbox
    /// and TimeZoneValidating parse the text back.
    /// </summary>
    private void InitTimeZone()
    {
      tbTimeZone.Text = LocationVm.TimeZone.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Written with invariant culture so Convert.ToDecimal in the Get*FromTextboxes methods reads
    /// the same text back.
    /// </summary>
    private void InitCoordinates()
    {
      tbLongtitudeDeg.Text = LocationVm.LongitudeDeg.ToString(CultureInfo.InvariantCulture);
      tbLongtitudeMin.Text = LocationVm.LongitudeMin.ToString(CultureInfo.InvariantCulture);
      tbLongtitudeSec.Text = LocationVm.LongitudeSec.ToString(CultureInfo.InvariantCulture);
      tbLatitudeDeg.Text = LocationVm.LatitudeDeg.ToString(CultureInfo.InvariantCulture);
      tbLatitudeMin.Text = LocationVm.LatitudeMin.ToString(CultureInfo.InvariantCulture);
      tbLatitudeSec.Text = LocationVm.LatitudeSec.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// RemoveAll clears earlier tooltip texts. The degree, minute and second boxes of one axis
    /// share a single text.
    /// </summary>
    private void SetToolTips()
    {
      _toolTip.RemoveAll();
      _toolTip.SetToolTip(tbTimeZone, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_time_zone_for_your_custom_location);
      _toolTip.SetToolTip(tbLatitudeDeg, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_latitude_for_your_custom_location);
      _toolTip.SetToolTip(tbLatitudeMin, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_latitude_for_your_custom_location);
      _toolTip.SetToolTip(tbLatitudeSec, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_latitude_for_your_custom_location);
      _toolTip.SetToolTip(tbLongtitudeDeg, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_longtitude_for_your_custom_location);
      _toolTip.SetToolTip(tbLongtitudeMin, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_longtitude_for_your_custom_location);
      _toolTip.SetToolTip(tbLongtitudeSec, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_Select_a_longtitude_for_your_custom_location);
      _toolTip.SetToolTip(chkDayLightSaving, Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_SetToolTips_EnableDisableDST);
    }

    private void SetText()
    {
      Text = Widgets.Features.LocationSelectorStrings.Title;
      lblLatitude.Text = Widgets.Features.LocationSelectorStrings.CoordinatesLatitude;
      lblLatitudeDeg.Text = Widgets.Features.LocationSelectorStrings.CoordinatesDegree;
      lblLatitudeMin.Text = Widgets.Features.LocationSelectorStrings.CoordinatesMinutes;
      lblLatitudeSeconds.Text = Widgets.Features.LocationSelectorStrings.CoordinatesSeconds;
      lblLongitude.Text = Widgets.Features.LocationSelectorStrings.CoordinatesLongitude;
      lblLongitudeDeg.Text = Widgets.Features.LocationSelectorStrings.CoordinatesDegree;
      lblLongitudeMin.Text = Widgets.Features.LocationSelectorStrings.CoordinatesMinutes;
      lblLongitudeSeconds.Text = Widgets.Features.LocationSelectorStrings.CoordinatesSeconds;
      lblMidnightShift.Text = Widgets.Features.LocationSelectorStrings.MidnightShift;
      lblTimeZone.Text = Widgets.Features.LocationSelectorStrings.Timezone;
      OK_Button.Text = Widgets.Features.LocationSelectorStrings.ButtonOk;
      cancel_Button.Text = Widgets.Features.LocationSelectorStrings.ButtonCancel;
      chkDayLightSaving.LabelText = Widgets.Features.LocationSelectorStrings.DaylightSaving;
      lblCustomLocation.Text = Widgets.Features.LocationSelectorStrings.FromCoordinates;
    }

    /// <summary>
    /// The dialog stays open after the error message if the calculation fails. Coordinates are not
    /// written here; the Validating handlers have already stored them.
    /// </summary>
    private void OkButtonClick(object sender, EventArgs e)
    {
      if (ValidateMidnightShiftCalculation())
      {
        LocationVm.MidnightShiftLocationChanged = true;
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Reads all three values with validating set to true, so the view model is not modified.
    /// Returns whether CalculateMidpoint succeeded and shows a message box when it did not.
    /// </summary>
    private bool ValidateMidnightShiftCalculation()
    {
      decimal locationLongitude;
      GetLocationLongitude(out locationLongitude, true);

      decimal locationLatitude;
      GetLocationLatitude(out locationLatitude, true);

      decimal timeZone;
      GetTimeZone(out timeZone, true);

      DateTime midnight;

      bool result = false;

      if (!Utility.Calculation.CalculateMidpoint(locationLatitude, locationLongitude, timeZone, out midnight, chkDayLightSaving.Checked))
      {
        ZentevikMessageBox.Show(Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_ValidateMidnightShiftCalcualtion_Midpoint_shift_could_not_be_calculated_for_this_location_);
      }
      else
      {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Parses the three longitude boxes with invariant culture into one PolarCoordinate;
    /// GetLatitudeFromTextboxes does the same for latitude.
    /// </summary>
    private PolarCoordinate GetLongitudeFromTextboxes()
    {
      return new PolarCoordinate(
          Convert.ToDecimal(tbLongtitudeDeg.Text, CultureInfo.InvariantCulture),
          Convert.ToDecimal(tbLongtitudeMin.Text, CultureInfo.InvariantCulture),
          Convert.ToDecimal(tbLongtitudeSec.Text, CultureInfo.InvariantCulture));
    }

    private PolarCoordinate GetLatitudeFromTextboxes()
    {
      return new PolarCoordinate(
          Convert.ToDecimal(tbLatitudeDeg.Text, CultureInfo.InvariantCulture),
          Convert.ToDecimal(tbLatitudeMin.Text, CultureInfo.InvariantCulture),
          Convert.ToDecimal(tbLatitudeSec.Text, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Recalculation path run after every edit. The checks short-circuit in the order latitude,
    /// longitude, time zone, so at most one range message appears. Each value that passes is
    /// already written to the view model before a later one fails. If the calculation fails, the
    /// label falls back to the stored MidnightLine.
    /// </summary>
    private void CalculateMidnightLineFromCoordinates()
    {
      decimal locationLongitude;
      decimal locationLatitude;
      decimal timeZone;

      if (!GetLocationLatitude(out locationLatitude, false) || 
        !GetLocationLongitude(out locationLongitude, false) || 
        !GetTimeZone(out timeZone, false))
      {
        return;
      }

      DateTime midnight;

      if (!Utility.Calculation.CalculateMidpoint(
        locationLatitude, 
        locationLongitude, 
        timeZone, 
        out midnight, 
        chkDayLightSaving.Checked))
      {
        lblMidnightValue.Text = LocationVm.MidnightLine.ToString(CultureInfo.InvariantCulture);
      }
      else
      {
        // Stores the minutes between the calculated midnight and _referenceMidnight, truncated
        // toward zero by the int cast.
        LocationVm.MidnightLine = (int)(midnight - _referenceMidnight).TotalMinutes;
        lblMidnightValue.Text = LocationVm.MidnightLine.ToString(CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Converts the D/M/S boxes to one decimal and range-checks the unsigned magnitude (0 to 180).
    /// It then negates the value for West, taken from the view model rather than the radio buttons.
    /// The D/M/S parts are written back only when validating is false.
    /// </summary>
    private bool GetLocationLongitude(out decimal locationLongitude, bool validating)
    {
      PolarCoordinate longitudeFromInput = GetLongitudeFromTextboxes();
      locationLongitude = longitudeFromInput.ToSingleDecimal();
      if (locationLongitude > 180 || locationLongitude < 0)
      {
        ZentevikMessageBox.Show(Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_ValidateMidnightShiftCalcualtion_Longitude_should_be_less_than_180_and_greater_than_or_equal_to_0);
        return false;
      }
      if (LocationVm.LongitudeCar == LocationViewModel.CardinalDirections.West)
      {
        locationLongitude = -locationLongitude;
      }
      if (!validating)
      {
        LocationVm.LongitudeDeg = longitudeFromInput.Degrees;
        LocationVm.LongitudeMin = longitudeFromInput.Minutes;
        LocationVm.LongitudeSec = longitudeFromInput.Seconds;
      }
      return true;
    }

    /// <summary>
    /// Same as GetLocationLongitude, with a 0 to 90 range and South negated.
    /// </summary>
    private bool GetLocationLatitude(out decimal locationLatitude, bool validating)
    {
      PolarCoordinate latitudeFromInput = GetLatitudeFromTextboxes();
      locationLatitude = latitudeFromInput.ToSingleDecimal();
      if (locationLatitude > 90 || locationLatitude < 0)
      {
        ZentevikMessageBox.Show(Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_ValidateMidnightShiftCalcualtion_Latitude_should_be_between_less_than_90_and_greater_than_or_equal_to_0);
        return false;
      }
      if (LocationVm.LatitudeCar == LocationViewModel.CardinalDirections.South)
      {
        locationLatitude = -locationLatitude;
      }
      if (!validating)
      {
        LocationVm.LatitudeDeg = latitudeFromInput.Degrees;
        LocationVm.LatitudeMin = latitudeFromInput.Minutes;
        LocationVm.LatitudeSec = latitudeFromInput.Seconds;
      }
      return true;
    }

    /// <summary>
    /// Unparseable text comes back as 0 from GetTimeZoneFromTextbox, so it passes the range check.
    /// Values outside -12 to 12 show a message and return false.
    /// </summary>
    private bool GetTimeZone(out decimal timeZone, bool validating)
    {
      timeZone = GetTimeZoneFromTextbox();
      if (timeZone > 12 || timeZone < -12)
      {
        ZentevikMessageBox.Show(Widgets.Features.ZentevikDynadimmerStrings.LocationSelector_ValidateMidnightShiftCalcualtion_TimeZone_Larger_12_Smaller_12_Hours);
        return false;
      }
      if (!validating)
      {
        LocationVm.TimeZone = Convert.ToDecimal(timeZone);
      }
      return true;
    }

    /// <summary>
    /// NumberStyles.Number accepts a leading sign and "." decimals. Anything else, such as "-"
    /// alone, yields 0.
    /// </summary>
    private decimal GetTimeZoneFromTextbox()
    {
      decimal timeZone;
      if (decimal.TryParse(tbTimeZone.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out timeZone))
      {
        return timeZone;
      }
      return 0;
    }

    /// <summary>
    /// Degree boxes accept only digits and backspace.
    /// </summary>
    private void DegreesKeyPressed(object sender, KeyPressEventArgs e)
    {
      HandleKeyPress(e, new char[] { });
    }

    private void TimeZoneKeyPressed(object sender, KeyPressEventArgs e)
    {
      // The time zone also accepts minus, comma and period. TimeZoneValidating turns a comma into
      // a period before parsing.
      HandleKeyPress(e, new [] { '-', ',', '.'});
    }

    private void MinuteSecondKeyPressed(object sender, KeyPressEventArgs e)
    {
      HandleKeyPress(e, new char[] { });
    }

    /// <summary>
    /// Empty becomes "0". Otherwise a comma becomes a period so invariant parsing reads "5,5" as
    /// 5.5, and the value is clipped: "13.5" becomes "12", while unparseable text such as "--"
    /// becomes "0". Every path ends with a recalculation.
    /// </summary>
    private void TimeZoneValidating(object sender, CancelEventArgs e)
    {
      TextBox timeZoneTextBox = (TextBox)sender;
      if (timeZoneTextBox.Text == string.Empty)
      {
        timeZoneTextBox.Text = "0";
        CalculateMidnightLineFromCoordinates();
        return;
      }
      timeZoneTextBox.Text = timeZoneTextBox.Text.Replace(',', '.');
      double timezone;
      timeZoneTextBox.Text = 
        double.TryParse(timeZoneTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out timezone) ? 
        Utility.Validation.Clip(timezone, -12.0, 12.0).ToString(CultureInfo.InvariantCulture) : "0";
      CalculateMidnightLineFromCoordinates();
    }

    private void MinuteSecondValidating(object sender, CancelEventArgs e)
    {
      // Minutes and seconds are clipped to 0 to 59.
      ValidateInput((TextBox)sender, 0, 59);
      CalculateMidnightLineFromCoordinates();
    }

    private void LogitudeDegreeValidating(object sender, CancelEventArgs e)
    {
      // Longitude degrees are clipped to 0 to 179; with at most 59' 59" this keeps the total under
      // the 180 limit in GetLocationLongitude.
      ValidateInput((TextBox)sender, 0, 179);
      CalculateMidnightLineFromCoordinates();
    }

    private void LatitudeDegreeValidating(object sender, CancelEventArgs e)
    {
      // Latitude degrees are clipped to 0 to 89, so the total stays under the 90 limit in
      // GetLocationLatitude.
      ValidateInput((TextBox)sender, 0, 89);
      CalculateMidnightLineFromCoordinates();
    }

    /// <summary>
    /// Handled = true swallows the key. A rejected key also calls Validate(), so the current box's
    /// Validating handler runs and the midnight shift is recalculated.
    /// </summary>
    private void HandleKeyPress(KeyPressEventArgs e, IEnumerable<char> allowedChars)
    {
      e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != DELETE && !allowedChars.Contains(e.KeyChar);
      if (e.Handled) 
      {
        Validate();
      }
    }

    /// <summary>
    /// A null box is ignored, and empty text becomes "0". Parsed values are clipped, for example
    /// "75" in a minute box becomes "59" and "9999" in a degree box becomes the degree maximum.
    /// Text that does not parse becomes "0".
    /// </summary>
    private void ValidateInput(TextBox tb, int minValue, int maxValue)
    {
      if (tb == null) 
      {
        return;
      }
      if (string.IsNullOrEmpty(tb.Text))
      {
        tb.Text = "0";
        return;
      }
      // "0" is already in every range used here, so it skips parsing.
      if (tb.Text == "0")
      {
        return;
      }
      int value;
      if (int.TryParse(tb.Text, out value))
      {
        value = Utility.Validation.Clip(value, minValue, maxValue);
        tb.Text = value.ToString(CultureInfo.InvariantCulture);
      }
      else
      {
        tb.Text = "0";
      }
    }

    /// <summary>
    /// The calculation reads chkDayLightSaving.Checked directly, so storing the flag afterwards
    /// does not change the result.
    /// </summary>
    private void DaylightSavingCheckedChangedEvent(object sender, EventArgs e)
    {
      CalculateMidnightLineFromCoordinates();
      LocationVm.DaylightSavingChecked = chkDayLightSaving.Checked;
    }

    /// <summary>
    /// Sets MidnightShiftLocationChanged just as OK does, and restores MidnightShiftChanged only if
    /// it was set when the dialog opened. Values already written by the Validating handlers are not
    /// rolled back here.
    /// </summary>
    private void CancelButtonClick(object sender, EventArgs e)
    {
      LocationVm.MidnightShiftLocationChanged = true; 
      if (_midnightShiftChanged)
      {
        LocationVm.MidnightShiftChanged = true;
      }

      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// The hemispheres are stored in the view model before recalculating, because
    /// GetLocationLatitude and GetLocationLongitude read the sign from there. If neither button of
    /// a pair is checked, the previous value stays.
    /// </summary>
    private void CardinalDirectionChangedEvent(object sender, EventArgs e)
    {
      if (radNorth.Checked)
      {
        LocationVm.LatitudeCar = LocationViewModel.CardinalDirections.North;
      }
      else if (radSouth.Checked)
      {
        LocationVm.LatitudeCar = LocationViewModel.CardinalDirections.South;
      }

      if (radEast.Checked)
      {
        LocationVm.LongitudeCar = LocationViewModel.CardinalDirections.East;
      }
      else if (radWest.Checked)
      {
        LocationVm.LongitudeCar = LocationViewModel.CardinalDirections.West;
      }
      CalculateMidnightLineFromCoordinates();
    }
    
    private ZentevikLabel lblLongitudeDeg;
    private ZentevikLabel lblLatitudeDeg;
    private ZentevikLabel lblLongitudeMin;
    private ZentevikLabel lblLatitudeMin;
    private ZentevikLabel lblLongitudeSeconds;
    private ZentevikLabel lblLatitudeSeconds;
    private ZentevikLabel lblLongitude;
    private ZentevikLabel lblLatitude;
    private ZentevikLabel lblTimeZone;
    private ZentevikLabel lblMidnightShift;
    private ZentevikLabel lblMidnightValue;
    private ZentevikRadioButton radNorth;
    private ZentevikRadioButton radSouth;
    private TableLayoutPanel tableLayoutPanelDirectionNS;
    private TableLayoutPanel tableLayoutPanelDirectionEW;
    private ZentevikRadioButton radEast;
    private ZentevikRadioButton radWest;
    private ZentevikLabel lblCustomLocation;
    /// <summary>
    /// Created with the form and disposed in Dispose; SetToolTips fills it.
    /// </summary>
    private readonly ToolTip _toolTip = new ToolTip();

    #region WindowsFormsDesigner

    /// <summary>
    /// Builds a 10-column by 9-row table layout and wires the KeyPress and Validating handlers to
    /// each box. MaxLength 4 on degree boxes, 2 on minute and second boxes and 5 on the time zone
    /// bounds the text those handlers see. Enter maps to OK and Escape to Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.lblLatitude = new LordeMex.ZentevikLabel();
      this.tbLatitudeDeg = new System.Windows.Forms.TextBox();
      this.lblLatitudeDeg = new LordeMex.ZentevikLabel();
      this.tbLatitudeMin = new System.Windows.Forms.TextBox();
      this.lblLatitudeMin = new LordeMex.ZentevikLabel();
      this.tbLatitudeSec = new System.Windows.Forms.TextBox();
      this.lblLatitudeSeconds = new LordeMex.ZentevikLabel();
      this.tableLayoutPanelDirectionNS = new System.Windows.Forms.TableLayoutPanel();
      this.radNorth = new LordeMex.ZentevikRadioButton();
      this.radSouth = new LordeMex.ZentevikRadioButton();
      this.lblLongitude = new LordeMex.ZentevikLabel();
      this.tbLongtitudeDeg = new System.Windows.Forms.TextBox();
      this.lblLongitudeDeg = new LordeMex.ZentevikLabel();
      this.tbLongtitudeMin = new System.Windows.Forms.TextBox();
      this.lblLongitudeMin = new LordeMex.ZentevikLabel();
      this.tbLongtitudeSec = new System.Windows.Forms.TextBox();
      this.lblLongitudeSeconds = new LordeMex.ZentevikLabel();
      this.tableLayoutPanelDirectionEW = new System.Windows.Forms.TableLayoutPanel();
      this.radEast = new LordeMex.ZentevikRadioButton();
      this.radWest = new LordeMex.ZentevikRadioButton();
      this.lblTimeZone = new LordeMex.ZentevikLabel();
      this.tbTimeZone = new System.Windows.Forms.TextBox();
      this.chkDayLightSaving = new LordeMex.ZentevikCheckBox();
      this.lblMidnightShift = new LordeMex.ZentevikLabel();
      this.lblMidnightValue = new LordeMex.ZentevikLabel();
      this.OK_Button = new LordeMex.ZentevikButton();
      this.cancel_Button = new LordeMex.ZentevikButton();
      this.lblCustomLocation = new LordeMex.ZentevikLabel();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanelDirectionNS.SuspendLayout();
      this.tableLayoutPanelDirectionEW.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 10;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 137F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
      this.tableLayoutPanel1.Controls.Add(this.lblLatitude, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.tbLatitudeDeg, 2, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblLatitudeDeg, 3, 2);
      this.tableLayoutPanel1.Controls.Add(this.tbLatitudeMin, 4, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblLatitudeMin, 5, 2);
      this.tableLayoutPanel1.Controls.Add(this.tbLatitudeSec, 6, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblLatitudeSeconds, 7, 2);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelDirectionNS, 8, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblLongitude, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.tbLongtitudeDeg, 2, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblLongitudeDeg, 3, 3);
      this.tableLayoutPanel1.Controls.Add(this.tbLongtitudeMin, 4, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblLongitudeMin, 5, 3);
      this.tableLayoutPanel1.Controls.Add(this.tbLongtitudeSec, 6, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblLongitudeSeconds, 7, 3);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelDirectionEW, 8, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblTimeZone, 1, 4);
      this.tableLayoutPanel1.Controls.Add(this.tbTimeZone, 2, 4);
      this.tableLayoutPanel1.Controls.Add(this.chkDayLightSaving, 4, 4);
      this.tableLayoutPanel1.Controls.Add(this.lblMidnightShift, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.lblMidnightValue, 3, 6);
      this.tableLayoutPanel1.Controls.Add(this.OK_Button, 6, 8);
      this.tableLayoutPanel1.Controls.Add(this.cancel_Button, 8, 8);
      this.tableLayoutPanel1.Controls.Add(this.lblCustomLocation, 1, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 9;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(554, 301);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // lblLatitude
      // 
      this.lblLatitude.AutoSize = true;
      this.lblLatitude.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLatitude.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLatitude.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLatitude.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLatitude.Location = new System.Drawing.Point(27, 62);
      this.lblLatitude.Name = "lblLatitude";
      this.lblLatitude.Size = new System.Drawing.Size(131, 31);
      this.lblLatitude.TabIndex = 101;
      this.lblLatitude.Text = "Latitude";
      this.lblLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbLatitudeDeg
      // 
      this.tbLatitudeDeg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbLatitudeDeg.Location = new System.Drawing.Point(164, 65);
      this.tbLatitudeDeg.MaxLength = 4;
      this.tbLatitudeDeg.Name = "tbLatitudeDeg";
      this.tbLatitudeDeg.Size = new System.Drawing.Size(51, 20);
      this.tbLatitudeDeg.TabIndex = 3;
      this.tbLatitudeDeg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DegreesKeyPressed);
      this.tbLatitudeDeg.Validating += new System.ComponentModel.CancelEventHandler(this.LatitudeDegreeValidating);
      // 
      // lblLatitudeDeg
      // 
      this.lblLatitudeDeg.AutoSize = true;
      this.lblLatitudeDeg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLatitudeDeg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLatitudeDeg.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLatitudeDeg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLatitudeDeg.Location = new System.Drawing.Point(221, 62);
      this.lblLatitudeDeg.Name = "lblLatitudeDeg";
      this.lblLatitudeDeg.Size = new System.Drawing.Size(28, 31);
      this.lblLatitudeDeg.TabIndex = 103;
      this.lblLatitudeDeg.Text = "deg";
      this.lblLatitudeDeg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbLatitudeMin
      // 
      this.tbLatitudeMin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbLatitudeMin.Location = new System.Drawing.Point(255, 65);
      this.tbLatitudeMin.MaxLength = 2;
      this.tbLatitudeMin.Name = "tbLatitudeMin";
      this.tbLatitudeMin.Size = new System.Drawing.Size(54, 20);
      this.tbLatitudeMin.TabIndex = 4;
      this.tbLatitudeMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinuteSecondKeyPressed);
      this.tbLatitudeMin.Validating += new System.ComponentModel.CancelEventHandler(this.MinuteSecondValidating);
      // 
      // lblLatitudeMin
      // 
      this.lblLatitudeMin.AutoSize = true;
      this.lblLatitudeMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLatitudeMin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLatitudeMin.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLatitudeMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLatitudeMin.Location = new System.Drawing.Point(315, 62);
      this.lblLatitudeMin.Name = "lblLatitudeMin";
      this.lblLatitudeMin.Size = new System.Drawing.Size(33, 31);
      this.lblLatitudeMin.TabIndex = 105;
      this.lblLatitudeMin.Text = "min";
      this.lblLatitudeMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbLatitudeSec
      // 
      this.tbLatitudeSec.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbLatitudeSec.Location = new System.Drawing.Point(354, 65);
      this.tbLatitudeSec.MaxLength = 2;
      this.tbLatitudeSec.Name = "tbLatitudeSec";
      this.tbLatitudeSec.Size = new System.Drawing.Size(51, 20);
      this.tbLatitudeSec.TabIndex = 5;
      this.tbLatitudeSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinuteSecondKeyPressed);
      this.tbLatitudeSec.Validating += new System.ComponentModel.CancelEventHandler(this.MinuteSecondValidating);
      // 
      // lblLatitudeSeconds
      // 
      this.lblLatitudeSeconds.AutoSize = true;
      this.lblLatitudeSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLatitudeSeconds.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLatitudeSeconds.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLatitudeSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLatitudeSeconds.Location = new System.Drawing.Point(411, 62);
      this.lblLatitudeSeconds.Name = "lblLatitudeSeconds";
      this.lblLatitudeSeconds.Size = new System.Drawing.Size(29, 31);
      this.lblLatitudeSeconds.TabIndex = 111;
      this.lblLatitudeSeconds.Text = "s";
      this.lblLatitudeSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tableLayoutPanelDirectionNS
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelDirectionNS, 2);
      this.tableLayoutPanelDirectionNS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
      this.tableLayoutPanelDirectionNS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
      this.tableLayoutPanelDirectionNS.Controls.Add(this.radNorth, 0, 0);
      this.tableLayoutPanelDirectionNS.Controls.Add(this.radSouth, 1, 0);
      this.tableLayoutPanelDirectionNS.Location = new System.Drawing.Point(446, 65);
      this.tableLayoutPanelDirectionNS.Name = "tableLayoutPanelDirectionNS";
      this.tableLayoutPanelDirectionNS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
      this.tableLayoutPanelDirectionNS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
      this.tableLayoutPanelDirectionNS.Size = new System.Drawing.Size(108, 21);
      this.tableLayoutPanelDirectionNS.TabIndex = 118;
      // 
      // radNorth
      // 
      this.radNorth.Checked = false;
      this.radNorth.ChildTag = null;
      this.radNorth.Font = new System.Drawing.Font("Verdana", 8F);
      this.radNorth.LabelText = "N";
      this.radNorth.Location = new System.Drawing.Point(3, 3);
      this.radNorth.Name = "radNorth";
      this.radNorth.ParentTag = null;
      this.radNorth.Size = new System.Drawing.Size(36, 14);
      this.radNorth.TabIndex = 0;
      this.radNorth.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.radNorth.CheckChangedEvent += new System.EventHandler(this.CardinalDirectionChangedEvent);
      // 
      // radSouth
      // 
      this.radSouth.Checked = false;
      this.radSouth.ChildTag = null;
      this.radSouth.Font = new System.Drawing.Font("Verdana", 8F);
      this.radSouth.LabelText = "S";
      this.radSouth.Location = new System.Drawing.Point(45, 3);
      this.radSouth.Name = "radSouth";
      this.radSouth.ParentTag = null;
      this.radSouth.Size = new System.Drawing.Size(45, 14);
      this.radSouth.TabIndex = 0;
      this.radSouth.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.radSouth.CheckChangedEvent += new System.EventHandler(this.CardinalDirectionChangedEvent);
      // 
      // lblLongitude
      // 
      this.lblLongitude.AutoSize = true;
      this.lblLongitude.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLongitude.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLongitude.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLongitude.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLongitude.Location = new System.Drawing.Point(27, 93);
      this.lblLongitude.Name = "lblLongitude";
      this.lblLongitude.Size = new System.Drawing.Size(131, 31);
      this.lblLongitude.TabIndex = 107;
      this.lblLongitude.Text = "Longitude";
      this.lblLongitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbLongtitudeDeg
      // 
      this.tbLongtitudeDeg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbLongtitudeDeg.Location = new System.Drawing.Point(164, 96);
      this.tbLongtitudeDeg.MaxLength = 4;
      this.tbLongtitudeDeg.Name = "tbLongtitudeDeg";
      this.tbLongtitudeDeg.Size = new System.Drawing.Size(51, 20);
      this.tbLongtitudeDeg.TabIndex = 6;
      this.tbLongtitudeDeg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DegreesKeyPressed);
      this.tbLongtitudeDeg.Validating += new System.ComponentModel.CancelEventHandler(this.LogitudeDegreeValidating);
      // 
      // lblLongitudeDeg
      // 
      this.lblLongitudeDeg.AutoSize = true;
      this.lblLongitudeDeg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLongitudeDeg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLongitudeDeg.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLongitudeDeg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLongitudeDeg.Location = new System.Drawing.Point(221, 93);
      this.lblLongitudeDeg.Name = "lblLongitudeDeg";
      this.lblLongitudeDeg.Size = new System.Drawing.Size(28, 31);
      this.lblLongitudeDeg.TabIndex = 106;
      this.lblLongitudeDeg.Text = "deg";
      this.lblLongitudeDeg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbLongtitudeMin
      // 
      this.tbLongtitudeMin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbLongtitudeMin.Location = new System.Drawing.Point(255, 96);
      this.tbLongtitudeMin.MaxLength = 2;
      this.tbLongtitudeMin.Name = "tbLongtitudeMin";
      this.tbLongtitudeMin.Size = new System.Drawing.Size(54, 20);
      this.tbLongtitudeMin.TabIndex = 7;
      this.tbLongtitudeMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinuteSecondKeyPressed);
      this.tbLongtitudeMin.Validating += new System.ComponentModel.CancelEventHandler(this.MinuteSecondValidating);
      // 
      // lblLongitudeMin
      // 
      this.lblLongitudeMin.AutoSize = true;
      this.lblLongitudeMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLongitudeMin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLongitudeMin.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLongitudeMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLongitudeMin.Location = new System.Drawing.Point(315, 93);
      this.lblLongitudeMin.Name = "lblLongitudeMin";
      this.lblLongitudeMin.Size = new System.Drawing.Size(33, 31);
      this.lblLongitudeMin.TabIndex = 104;
      this.lblLongitudeMin.Text = "min";
      this.lblLongitudeMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbLongtitudeSec
      // 
      this.tbLongtitudeSec.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbLongtitudeSec.Location = new System.Drawing.Point(354, 96);
      this.tbLongtitudeSec.MaxLength = 2;
      this.tbLongtitudeSec.Name = "tbLongtitudeSec";
      this.tbLongtitudeSec.Size = new System.Drawing.Size(51, 20);
      this.tbLongtitudeSec.TabIndex = 8;
      this.tbLongtitudeSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinuteSecondKeyPressed);
      this.tbLongtitudeSec.Validating += new System.ComponentModel.CancelEventHandler(this.MinuteSecondValidating);
      // 
      // lblLongitudeSeconds
      // 
      this.lblLongitudeSeconds.AutoSize = true;
      this.lblLongitudeSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblLongitudeSeconds.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblLongitudeSeconds.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblLongitudeSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblLongitudeSeconds.Location = new System.Drawing.Point(411, 93);
      this.lblLongitudeSeconds.Name = "lblLongitudeSeconds";
      this.lblLongitudeSeconds.Size = new System.Drawing.Size(29, 31);
      this.lblLongitudeSeconds.TabIndex = 112;
      this.lblLongitudeSeconds.Text = "s";
      this.lblLongitudeSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tableLayoutPanelDirectionEW
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelDirectionEW, 2);
      this.tableLayoutPanelDirectionEW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
      this.tableLayoutPanelDirectionEW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
      this.tableLayoutPanelDirectionEW.Controls.Add(this.radEast, 0, 0);
      this.tableLayoutPanelDirectionEW.Controls.Add(this.radWest, 1, 0);
      this.tableLayoutPanelDirectionEW.Location = new System.Drawing.Point(446, 96);
      this.tableLayoutPanelDirectionEW.Name = "tableLayoutPanelDirectionEW";
      this.tableLayoutPanelDirectionEW.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
      this.tableLayoutPanelDirectionEW.Size = new System.Drawing.Size(108, 21);
      this.tableLayoutPanelDirectionEW.TabIndex = 0;
      // 
      // radEast
      // 
      this.radEast.Checked = false;
      this.radEast.ChildTag = null;
      this.radEast.Font = new System.Drawing.Font("Verdana", 8F);
      this.radEast.LabelText = "E";
      this.radEast.Location = new System.Drawing.Point(3, 3);
      this.radEast.Name = "radEast";
      this.radEast.ParentTag = null;
      this.radEast.Size = new System.Drawing.Size(36, 14);
      this.radEast.TabIndex = 0;
      this.radEast.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.radEast.CheckChangedEvent += new System.EventHandler(this.CardinalDirectionChangedEvent);
      // 
      // radWest
      // 
      this.radWest.Checked = false;
      this.radWest.ChildTag = null;
      this.radWest.Font = new System.Drawing.Font("Verdana", 8F);
      this.radWest.LabelText = "W";
      this.radWest.Location = new System.Drawing.Point(45, 3);
      this.radWest.Name = "radWest";
      this.radWest.ParentTag = null;
      this.radWest.Size = new System.Drawing.Size(45, 14);
      this.radWest.TabIndex = 0;
      this.radWest.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.radWest.CheckChangedEvent += new System.EventHandler(this.CardinalDirectionChangedEvent);
      // 
      // lblTimeZone
      // 
      this.lblTimeZone.AutoSize = true;
      this.lblTimeZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblTimeZone.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblTimeZone.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblTimeZone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblTimeZone.Location = new System.Drawing.Point(27, 124);
      this.lblTimeZone.Name = "lblTimeZone";
      this.lblTimeZone.Size = new System.Drawing.Size(131, 31);
      this.lblTimeZone.TabIndex = 108;
      this.lblTimeZone.Text = "Time zone";
      this.lblTimeZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbTimeZone
      // 
      this.tbTimeZone.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbTimeZone.Location = new System.Drawing.Point(164, 127);
      this.tbTimeZone.MaxLength = 5;
      this.tbTimeZone.Name = "tbTimeZone";
      this.tbTimeZone.Size = new System.Drawing.Size(51, 20);
      this.tbTimeZone.TabIndex = 9;
      this.tbTimeZone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimeZoneKeyPressed);
      this.tbTimeZone.Validating += new System.ComponentModel.CancelEventHandler(this.TimeZoneValidating);
      // 
      // chkDayLightSaving
      // 
      this.chkDayLightSaving.Checked = false;
      this.chkDayLightSaving.ChildTag = null;
      this.tableLayoutPanel1.SetColumnSpan(this.chkDayLightSaving, 3);
      this.chkDayLightSaving.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkDayLightSaving.Font = new System.Drawing.Font("Verdana", 8F);
      this.chkDayLightSaving.LabelText = "Daylight saving";
      this.chkDayLightSaving.Location = new System.Drawing.Point(255, 127);
      this.chkDayLightSaving.Name = "chkDayLightSaving";
      this.chkDayLightSaving.ParentTag = null;
      this.chkDayLightSaving.Size = new System.Drawing.Size(150, 25);
      this.chkDayLightSaving.TabIndex = 117;
      this.chkDayLightSaving.WidgetStatus = LordeMex.BorderStatus.Valid;
      this.chkDayLightSaving.CheckChangedEvent += new System.EventHandler(this.DaylightSavingCheckedChangedEvent);
      // 
      // lblMidnightShift
      // 
      this.lblMidnightShift.AutoSize = true;
      this.lblMidnightShift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.tableLayoutPanel1.SetColumnSpan(this.lblMidnightShift, 2);
      this.lblMidnightShift.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblMidnightShift.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblMidnightShift.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblMidnightShift.Location = new System.Drawing.Point(27, 186);
      this.lblMidnightShift.Name = "lblMidnightShift";
      this.lblMidnightShift.Size = new System.Drawing.Size(188, 31);
      this.lblMidnightShift.TabIndex = 115;
      this.lblMidnightShift.Text = "Calculated midnight shift (min):";
      this.lblMidnightShift.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblMidnightValue
      // 
      this.lblMidnightValue.AutoSize = true;
      this.lblMidnightValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.tableLayoutPanel1.SetColumnSpan(this.lblMidnightValue, 2);
      this.lblMidnightValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblMidnightValue.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblMidnightValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblMidnightValue.Location = new System.Drawing.Point(221, 186);
      this.lblMidnightValue.Name = "lblMidnightValue";
      this.lblMidnightValue.Size = new System.Drawing.Size(88, 31);
      this.lblMidnightValue.TabIndex = 116;
      this.lblMidnightValue.Text = "Unknown";
      this.lblMidnightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // OK_Button
      // 
      this.OK_Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
      this.OK_Button.BorderColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel1.SetColumnSpan(this.OK_Button, 2);
      this.OK_Button.FocusRectangleEnabled = true;
      this.OK_Button.Font = new System.Drawing.Font("Verdana", 8F);
      this.OK_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
      this.OK_Button.ImageBorderColor = System.Drawing.Color.DarkBlue;
      this.OK_Button.ImageBorderEnabled = true;
      this.OK_Button.ImageDropShadow = true;
      this.OK_Button.ImageFocused = null;
      this.OK_Button.ImageInactive = null;
      this.OK_Button.ImageMouseOver = null;
      this.OK_Button.ImageNormal = null;
      this.OK_Button.ImagePressed = null;
      this.OK_Button.InnerBorderColor = System.Drawing.Color.LightGray;
      this.OK_Button.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
      this.OK_Button.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
      this.OK_Button.Location = new System.Drawing.Point(354, 251);
      this.OK_Button.Name = "OK_Button";
      this.OK_Button.OffsetPressedContent = true;
      this.OK_Button.Pressed = false;
      this.OK_Button.Size = new System.Drawing.Size(75, 26);
      this.OK_Button.StretchImage = false;
      this.OK_Button.TabIndex = 10;
      this.OK_Button.Text = "OK";
      this.OK_Button.TextDropShadow = false;
      this.OK_Button.UseVisualStyleBackColor = true;
      this.OK_Button.Click += new System.EventHandler(this.OkButtonClick);
      // 
      // cancel_Button
      // 
      this.cancel_Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
      this.cancel_Button.BorderColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel1.SetColumnSpan(this.cancel_Button, 2);
      this.cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancel_Button.FocusRectangleEnabled = true;
      this.cancel_Button.Font = new System.Drawing.Font("Verdana", 8F);
      this.cancel_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
      this.cancel_Button.ImageBorderColor = System.Drawing.Color.DarkBlue;
      this.cancel_Button.ImageBorderEnabled = true;
      this.cancel_Button.ImageDropShadow = true;
      this.cancel_Button.ImageFocused = null;
      this.cancel_Button.ImageInactive = null;
      this.cancel_Button.ImageMouseOver = null;
      this.cancel_Button.ImageNormal = null;
      this.cancel_Button.ImagePressed = null;
      this.cancel_Button.InnerBorderColor = System.Drawing.Color.LightGray;
      this.cancel_Button.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
      this.cancel_Button.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
      this.cancel_Button.Location = new System.Drawing.Point(446, 251);
      this.cancel_Button.Name = "cancel_Button";
      this.cancel_Button.OffsetPressedContent = true;
      this.cancel_Button.Pressed = false;
      this.cancel_Button.Size = new System.Drawing.Size(75, 26);
      this.cancel_Button.StretchImage = false;
      this.cancel_Button.TabIndex = 11;
      this.cancel_Button.Text = "Cancel";
      this.cancel_Button.TextDropShadow = false;
      this.cancel_Button.UseVisualStyleBackColor = true;
      this.cancel_Button.Click += new System.EventHandler(this.CancelButtonClick);
      // 
      // lblCustomLocation
      // 
      this.lblCustomLocation.AutoSize = true;
      this.lblCustomLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.lblCustomLocation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblCustomLocation.Font = new System.Drawing.Font("Verdana", 8F);
      this.lblCustomLocation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
      this.lblCustomLocation.Location = new System.Drawing.Point(27, 31);
      this.lblCustomLocation.Name = "lblCustomLocation";
      this.lblCustomLocation.Size = new System.Drawing.Size(131, 31);
      this.lblCustomLocation.TabIndex = 119;
      this.lblCustomLocation.Text = "From coordinates";
      this.lblCustomLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // LocationSelector
      // 
      this.AcceptButton = this.OK_Button;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.cancel_Button;
      this.ClientSize = new System.Drawing.Size(554, 301);
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LocationSelector";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Calculate midnight shift";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanelDirectionNS.ResumeLayout(false);
      this.tableLayoutPanelDirectionEW.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
