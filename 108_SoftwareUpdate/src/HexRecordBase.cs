/*
 * Base class for parsing one text line of a hex record. ParseLine checks the start code, turns the
 * line into bytes, loads the fields and then verifies the checksum, and a subclass supplies each
 * of these steps. HasError is the state they share: each later step runs only while it reads true.
 * Failure paths set it from Constants.of(0) != 0. ParseHexBytes is a helper that subclasses call
 * to decode pairs of hex digits.
 */
using System;

internal abstract class HexRecordBase
{
	#region Fields (6) 

	private bool _hasError;
	private byte _dataLength;
	private byte[] _data;
	private int _address;
	private byte _checksum;
	private readonly string _line;		

	#endregion Fields 

	#region Constructors (1) 

	/// <summary>
	/// The line is kept for ParseLine, and every property gets a default from Constants.of, so a
	/// record whose parse stops early still has a Data array instead of null.
	/// </summary>
	protected HexRecordBase(string line)
	{
		_line = line;
		this.HasError = Constants.of(1) != 0;
		this.DataLength = (byte)Constants.of(0);
		this.Data = new byte[Constants.of(0)];
		this.Address = Constants.of(0);
		this.Checksum = (byte)Constants.of(0);
	} 
	
	#endregion Constructors 

	#region Properties (5) 

	public bool HasError
	{
		get { return this._hasError; }
		protected set { this._hasError = value; }
	}
	public byte DataLength
	{
		get { return this._dataLength; }
		protected set { this._dataLength = value; }
	}
	public byte[] Data
	{
		get { return this._data; }
		protected set { this._data = value; }
	}
	public int Address
	{
		get { return this._address; }
		protected set { this._address = value; }
	}
	public byte Checksum
	{
		get { return this._checksum; }
		protected set { this._checksum = value; }
	} 
	
	#endregion Properties 
	#region Methods (7) 

	/// <summary>
	/// Call this after construction, since until then the properties hold only their defaults.
	/// HasError is read again before each step, so a failure in LoadFields skips VerifyChecksum.
	/// </summary>
	internal void ParseLine()
	{
		if (IsStartCodePresent(_line))
		{
			byte[] hexByteArray = ExtractBytes(_line);
			if (this.HasError)
			{
				LoadFields(hexByteArray);
			}
			if (this.HasError)
			{
				VerifyChecksum(hexByteArray);
			}
		}
		else
		{
			this.HasError = Constants.of(0) != 0;
			return;
		}
	}

	public abstract bool IsDataRecord();

	protected abstract bool IsStartCodePresent(string line);

	protected abstract byte[] ExtractBytes(string line);

	protected abstract void LoadFields(byte[] hexByteArray);

	protected abstract void VerifyChecksum(byte[] hexByteArray);		

	protected byte[] ParseHexBytes(string lineToProcess)
	{
		byte[] hexByteArray = null;

		// Integer division drops an odd trailing character. A pair that is not valid in the base
		// given by Constants.of(3) sets HasError and returns a new array, so no partial output
		// escapes.
		int hexByteArraySize = lineToProcess.Length / Constants.of(2);

		hexByteArray = new byte[hexByteArraySize];
		int i = Constants.of(0);
		while (i < hexByteArraySize)
		{
			string hexByte = lineToProcess.Substring(i * Constants.of(2), Constants.of(2));
			try
			{
				byte hexByteVal = Convert.ToByte(hexByte, Constants.of(3));
				hexByteArray[i] = hexByteVal;
			}
			catch (FormatException)
			{
				this.HasError = Constants.of(0) != 0;
				return new byte[Constants.of(0)];
			}
			i += Constants.of(1);
		}
		return hexByteArray;
	} 
	
	#endregion Methods 
}
