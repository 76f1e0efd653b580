using System;

namespace FeatureGenerics.ViewModel
{
	public abstract class Parameter : ICloneable, IEquatable<Parameter>
	{
		/// <summary> This event triggers an update of the items on change </summary>
		public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

		protected ParameterStatus _status;
		protected string _message;
		protected bool _canClip;

		public abstract bool IsValid { get; }

		public abstract bool Equals(Parameter other);
		public abstract void Copy(Parameter other);
		public abstract object Clone();
		public abstract void Clip();

		public abstract void Validate();
		public abstract SerializedFeatureItemData Serialize();

		/// <summary>
		///		CTor
		/// </summary>
		/// <param name="name">The Identifier</param>
		/// <param name="readableName">If used, a readable name is shown to the user</param>
		protected Parameter(string name, string readableName = "")
		{
			_status = default;
			_message = string.Empty;
			_canClip = false;

			Name = name;
			// Falls back to the identifier when readableName is null or empty, so ReadableName is
			// never empty unless name is.
			ReadableName = string.IsNullOrEmpty(readableName) ? name : readableName;
		}

		/// <summary>
		///		Current status; undefined while no status is set or the value is invalid
		/// </summary>
		public ParameterStatus Status
		{
			get
			{
				// Both conditions must hold: a status left at its default, or any status on a
				// value that fails IsValid, reads back as Undefined, so callers cannot see the
				// stored status then.
				if (_status != default && IsValid)
					return _status;

				return ParameterStatus.Undefined;
			}
			set
			{
				// Setting the same status again raises no event, so handlers that set Status do
				// not loop.
				if (_status == value)
					return;

				_status = value;
				InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Status);
			}
		}

		/// <summary>
		///		Communicates the status of the element to the user
		/// </summary>
		public virtual string StatusMessage
		{
			get { return _message; }
			set
			{
				if (_message != value)
				{
					_message = value;
					InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.StatusMessage);
				}
			}
		}

		/// <summary>
		///     If not null, indicates the unit for any of their possible values for the user
		/// </summary>
		public string Unit { get; set; }

		/// <summary>
		///		Unique identifier
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		///		Readable name, to show for the user
		/// </summary>
		public string ReadableName { get; set; }

		protected void InvokeParameterChanged(ParameterChangedEventArgs.PropertyName propertyName)
		{
			// Copying the event to a local first means a subscriber removed on another thread
			// between the null check and the call cannot cause a null dereference.
			var handler = ParameterChanged;
		
			// Every notification carries the current _canClip flag alongside the changed property.
			handler?.Invoke(this, new ParameterChangedEventArgs(propertyName, 
				_canClip)); 
		}
	}
}
