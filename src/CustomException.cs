using System;

namespace DalteTo
{
    /// <summary>
    /// Custom Exception to be thrown
    /// </summary>
    public class CustomException : Exception
    {
        /// <summary>
        /// Error Code
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// Constructor for CustomException
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        /// <param name="errorMsg">Error Message</param>
        public CustomException(int errorCode, string errorMsg)
            : base(errorMsg)
        {
            // The code is kept beside the message so callers can branch on it without parsing
            // text.
            this.ErrorCode = errorCode;
        }
    }
}
