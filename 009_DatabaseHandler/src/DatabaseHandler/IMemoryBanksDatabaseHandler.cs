/*
 * Declares a handler that checks memory bank support by id and version and reads named parameter
 * values.
 */
using System;
using DatabaseHandler;
using System.Data.SQLite;

using Utility;


namespace DatabaseHandler
{
    public interface IMemoryBanksDatabaseHandler
    {
        /// <summary>
        /// Not inherited from IDisposable, so this type cannot appear in a using statement.
        /// </summary>
        void Dispose();

        bool CheckIfMemoryBankIsSupported(Int32 memoryBankId, Int32 memoryBankMajorVersion, Int32 memoryBankMinorVersion);

        MemoryBanksDatabaseHandler.ParameterValues GetParameterValues(Int32 memoryBankId, Int32 memoryBankMajorVersion, Int32 memoryBankMinorVersion, String parameterName);

        MemoryBanksDatabaseHandler.ParameterValues GetParameterValues(Int32 memoryBankId, Int32 memoryBankMajorVersion, String parameterName);

        void ValidateDatabaseConnection();        
}
}
