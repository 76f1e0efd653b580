namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder with no validation. Each property stores and returns its backing field as
    /// given, and unset values stay 0 or false.
    /// </summary>
    public class ActiLumeSceneData
    {
		private int _sceneNumber;
		private bool _isTriggeredByServer;
		private bool _needsRecall;

		internal int Level
		{
			get { return _sceneNumber; } 
			set { _sceneNumber = value; }
		}

		internal bool IsEnabled
		{
			get { return _isTriggeredByServer; }
			set { _isTriggeredByServer = value; }
		}

		internal bool IsActive
		{
			get { return _needsRecall; }
			set { _needsRecall = value; }
		}


	}

}
