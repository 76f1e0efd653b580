// Stand-in for IO.Swagger.Client.ApiException (generated Component Cloud client): the error a call reports.
using System;

namespace IO.Swagger.Client
{
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; set; }
    }
}
