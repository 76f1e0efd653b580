using System;
using System.Windows.Forms;

namespace LordeMex
{
	#region Class - SceneEditEventArgs

	/// <summary>
	/// Event arguments for the scene edit event.
	/// </summary> 
	public class SceneEditEventArgs : EventArgs
	{
		#region Properties - Public

		/// <summary>
		/// Current scene number 
		/// </summary>
		public int SceneNumber { get; set; }

		/// <summary>
		/// Total scene count  
		/// </summary>
		public int SceneCount { get; set; }

		#endregion

		#region Contructor - Public

		/// <summary>
		/// Intializes a new instance of this class. 
		/// </summary> 
		public SceneEditEventArgs() { }

		#endregion
	}
	#endregion

	#region Class - DemoEventArgs

	/// <summary>
	/// Event arguments for the demo mode event.
	/// </summary> 
	public class DemoEventArgs : EventArgs
	{
		#region Properties - Public

		/// <summary>
		/// Gets or sets the light level for demo mode operation. 
		/// </summary>
		public int LightLevel { get; set; } 
		#endregion

		#region Contructor - Public

		/// <summary>
		/// Intializes a new instance of this class. 
		/// </summary> 
		public DemoEventArgs() { }

		#endregion
	}
	#endregion
}  
