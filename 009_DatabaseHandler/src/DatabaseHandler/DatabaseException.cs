/*
 * Exception type that wraps an inner exception with a descriptive message.
 */
using System;

namespace DatabaseHandler {
    public class DatabaseException: Exception {
        public DatabaseException(string message, Exception inner): base(message, inner) {
        }
    }
}
