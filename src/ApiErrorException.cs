/*
 * Wraps an API ErrorResult in an exception whose message comes from ErrorMessages.GetMessage,
 * keeping the result itself available through Result.
 */
using System;
using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
    public class ApiErrorException : Exception {
        private readonly ErrorResult _result;

        public ApiErrorException(ErrorResult errorResult) : base(BuildMessage(errorResult)) {
            _result = errorResult;
        }

        public ErrorResult Result {
            get { return _result; }
        }

        private static string BuildMessage(ErrorResult errorResult) {
            return ErrorMessages.GetMessage(errorResult);
        }
    }
}
