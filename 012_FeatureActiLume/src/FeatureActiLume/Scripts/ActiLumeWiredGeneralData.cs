/*
 * Groups general settings as seven integer and four boolean values that code in the same assembly
 * sets and reads one at a time. Nothing links the values, so they can be set in any order, and a
 * new instance reads 0 and false until written.
 */
namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Mutable settings holder with no range checks. Each property reads and writes the private
    /// field of the same name.
    /// </summary>
    public class ActiLumeWiredGeneralData
    {
		/// <summary>
		/// Integer fields keep whatever value callers assign, negatives included.
		/// </summary>
		private int _configuration;
		private int _applicationMode;
		private int _irChannel;
		private int _region;
		private int _occupancySharing;
		/// <summary>
		/// Boolean flags start false, so a new object reports both local sensing modes off.
		/// </summary>
		private bool _localDaylightSensing;
		private bool _localPresenceSensing;
		private int _presenceSensorSensitivity;
		private int _calibratedSetpoint;
		private bool _sendHvacMessages;
		private bool _daliOccupancyReporting;


		/// <summary>
		/// The properties are internal while the class is public, so other assemblies can create
		/// the object but cannot read or change its values.
		/// </summary>
		internal int Configuration
		{
			get { return _configuration; }
			set { _configuration = value; }
		}
		internal int ApplicationMode
		{
			get { return _applicationMode; }
			set { _applicationMode = value; }
		}
		internal int IrChannel
		{
			get { return _irChannel; }
			set { _irChannel = value; }
		}
		internal int Region
		{
			get { return _region; }
			set { _region = value; }
		}
		internal int OccupancySharing
		{
			get { return _occupancySharing; }
			set { _occupancySharing = value; }
		}
		internal bool LocalDaylightSensing
		{
			get { return _localDaylightSensing; }
			set { _localDaylightSensing = value; }
		}
		internal bool LocalPresenceSensing
		{
			get { return _localPresenceSensing; }
			set { _localPresenceSensing = value; }
		}
		/// <summary>
		/// Sensitivity and setpoint are stored exactly as given, so any limit has to be applied
		/// before setting them.
		/// </summary>
		internal int PresenceSensorSensitivity
		{
			get { return _presenceSensorSensitivity; }
			set { _presenceSensorSensitivity = value; }
		}
		internal int CalibratedSetpoint
		{
			get { return _calibratedSetpoint; }
			set { _calibratedSetpoint = value; }
		}
		internal bool SendHvacMessages
		{
			get { return _sendHvacMessages; }
			set { _sendHvacMessages = value; }
		}
		internal bool DaliOccupancyReporting
		{
			get { return _daliOccupancyReporting; }
			set { _daliOccupancyReporting = value; }
		}
	}

}
