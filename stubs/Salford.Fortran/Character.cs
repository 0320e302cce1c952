// Stand-in for the Salford FTN95 .NET runtime (Salford.Fortran): the CHARACTER argument type, passed by pointer
// together with its length (the `_length_of_..._` argument). One byte, the first character.
namespace Salford.Fortran
{
    public struct Character
    {
        public byte Value;
    }
}
