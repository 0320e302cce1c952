/*
 * Exception subclass whose only constructor passes a message to Exception.
 */
using System;

namespace TelvoZo.Fensanor.Services
{
    public class DataVersionException : Exception
    {
        public DataVersionException(string message) : base(message) { }
    }
}
