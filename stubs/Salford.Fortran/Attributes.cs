// Stand-in for the Salford FTN95 .NET runtime (Salford.Fortran): the attributes the FTN95 compiler puts on
// the code it generates. They only hold their argument.
using System;

namespace Salford.Fortran
{
    /// <summary>Debug information on the Fortran types of a compiled module (encoded type names).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class DebugGlobalInfoAttribute : Attribute
    {
        public DebugGlobalInfoAttribute(byte[] info)
        {
            Info = info;
        }

        public byte[] Info { get; }
    }

    /// <summary>Passing kind of each argument of a compiled Fortran routine (one letter per argument).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SalfordArgumentInfoAttribute : Attribute
    {
        public SalfordArgumentInfoAttribute(string info)
        {
            Info = info;
        }

        public string Info { get; }
    }
}
