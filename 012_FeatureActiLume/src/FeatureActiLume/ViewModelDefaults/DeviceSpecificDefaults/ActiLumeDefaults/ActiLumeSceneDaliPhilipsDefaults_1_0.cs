namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeDefaults
{
	/// <inheritdoc />
	public class ActiLumeSceneDaliPhilipsDefaults_1_0 : IActiLumeSceneDeviceSpecificDefaults
	{
	}
}
