namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeDefaults
{
	/// <inheritdoc />
	public class ActiLumeGeneralDaliPhilipsDefaults_1_0 : IActiLumeGeneralDeviceSpecificDefaults
	{
		/// <inheritdoc />
		public int Region => 0;

		/// <inheritdoc />
		public int Mode => 2;

		/// <inheritdoc />
		public int CalibratedSetpoint => 1500;

		/// <inheritdoc />
		public int Configuration => 2;

		/// <inheritdoc />
		public bool SendHvacMessages => false;

		/// <inheritdoc />
		public int OccupancySharing => 2;

		/// <inheritdoc />
		public int FadeTime => 2;

		/// <inheritdoc />
		public int IrChannel => 0;

		/// <inheritdoc />
		public bool BurnIn => false;

		/// <inheritdoc />
		public bool WalkTest => false;
	}
}
