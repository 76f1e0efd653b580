namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeDefaults
{
	/// <inheritdoc />
	public partial class ActiLumeSceneDaliPhilipsDefaults_1_0 : IActiLumeSceneDeviceSpecificDefaults
	{
	}
}
