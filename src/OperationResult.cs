using System;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// Represents the result of an operation.
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Instances come only from Success or Fail, so a failure always carries a non-empty
        /// message.
        /// </summary>
        private OperationResult(bool success, string error)
        {
            IsSuccess = success;
            ErrorMessage = error;
        }

        /// <summary>
        /// Gets a value indicating whether the operation succeeded.
        /// </summary>
        public bool IsSuccess { get; }

        /// <summary>
        /// Gets the error message when the operation fails.
        /// </summary>
        public string ErrorMessage { get; }

        /// <summary>
        /// Creates a successful result.
        /// </summary>
        /// <returns>Success result.</returns>
        public static OperationResult Success()
        {
            // A success carries an empty message, never null.
            return new OperationResult(true, string.Empty);
        }

        /// <summary>
        /// Creates a failure result.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <returns>Failure result.</returns>
        public static OperationResult Fail(string message)
        {
            // A null or empty message throws, so callers cannot build a failure with no
            // explanation.
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentException("失败时必须提供错误消息", nameof(message));
            }

            return new OperationResult(false, message);
        }
    }
}
