namespace FeaturesHandler
{
    #region Namespaces

    using FeatureGenerics;
    using FeaturesHandler.DataHandler;
    using System;
    using System.Collections.Generic;
    using FeatureGenerics.DataHandler;
    #endregion

    /// <summary>
    /// One facade over all the script handlers of a feature. The actions run asynchronously and
    /// report back through the Done events.
    /// </summary>
    public interface IFeatureDataHandlerFacade
    {
        /// <summary>
        /// Gets the script handlers.
        /// </summary>
        /// <value>The script handlers.</value>
        List<IScriptDataHandler> ScriptHandlers { get; }
		/// <summary>
		/// Gets a value indicating whether this instance can read.
		/// </summary>
		/// <value><c>true</c> if this instance can read; otherwise, <c>false</c>.</value>
		bool CanRead { get; }

		/// <summary>
		/// Gets a value indicating whether this instance can write.
		/// </summary>
		/// <value><c>true</c> if this instance can write; otherwise, <c>false</c>.</value>
		bool CanWrite { get; }

		/// <summary>
		/// Gets a value indicating whether this instance can load.
		/// </summary>
		/// <value><c>true</c> if this instance can load; otherwise, <c>false</c>.</value>
		bool CanLoad { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can save.
        /// </summary>
        /// <value><c>true</c> if this instance can save; otherwise, <c>false</c>.</value>
        bool CanSave { get; }

		/// <summary>
		/// Gets a value indicating whether this instance can reset.
		/// </summary>
		/// <value><c>true</c> if this instance can reset; otherwise, <c>false</c>.</value>
		bool CanReset { get; }
        /// <summary>
        /// Occurs when [read done].
        /// </summary>
        event EventHandler<FeatureGenerics.ResultEventArgs> ReadDone;
        /// <summary>
        /// Occurs when [write done].
        /// </summary>
        event EventHandler<FeatureGenerics.ResultEventArgs> WriteDone;
        /// <summary>
        /// Occurs when [verify done].
        /// </summary>
        event EventHandler<FeatureGenerics.ResultEventArgs> VerifyDone;
        /// <summary>
        /// Occurs when [high level logging].
        /// </summary>
        event EventHandler<HighLevelLoggingEventArgs> HighLevelLogging;
        /// <summary>
        /// Occurs when [error message].
        /// </summary>
        event EventHandler<FeatureGenerics.ResultEventArgs> ErrorMessage;
        /// <summary>
        /// Reads this instance.
        /// </summary>
        void Read();
		/// <summary>
		/// Writes this instance.
		/// </summary>
		void Write();
        /// <summary>
        /// Resets the device.
        /// </summary>
        void Reset();
        /// <summary>
        /// Writes the and verify.
        /// </summary>
        void WriteAndVerify();

        /// <summary>
        /// Verifies this instance.
        /// </summary>
        void Verify();
        /// <summary>
        /// Gets the feature data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns><c>true</c> if data could be start otherwise, <c>false</c>.</returns>
        bool GetFeatureData(out List<FeatureData> data);
        /// <summary>
        /// Sets the feature data.
        /// </summary>
        /// <param name="data">The data.</param>
        bool SetFeatureData(FeatureData data, bool skipValidateAndCorrect);
        /// <summary>
        /// Determines whether the data is valid for saving.
        /// </summary>
        /// <returns><c>true</c> if the data is valid for saving; otherwise, <c>false</c>.</returns>
        bool IsDataValidForSaving();
    }
}
