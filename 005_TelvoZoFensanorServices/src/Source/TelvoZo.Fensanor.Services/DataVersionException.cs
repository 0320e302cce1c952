using System;

namespace TelvoZo.Fensanor.Services
{
    public class DataVersionException : Exception { }
}
