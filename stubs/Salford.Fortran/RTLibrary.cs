// Stand-in for the Salford FTN95 .NET runtime (Salford.Fortran): RTLibrary.Allocate/DeAllocate, the Fortran
// ALLOCATE/DEALLOCATE of unmanaged memory from the process heap.
using System;
using System.Runtime.InteropServices;

namespace Salford.Fortran
{
    public static class RTLibrary
    {
        /// <summary>Allocates <paramref name="size"/> bytes; the pointer passed in is the array's old value.</summary>
        public static unsafe void* Allocate(int size, int flags, void* current)
        {
            return (void*)Marshal.AllocHGlobal(size > 0 ? size : 1);
        }

        /// <summary>Frees memory handed out by <see cref="Allocate"/>.</summary>
        public static unsafe void DeAllocate(void* memory, int flags)
        {
            Marshal.FreeHGlobal((IntPtr)memory);
        }
    }
}
