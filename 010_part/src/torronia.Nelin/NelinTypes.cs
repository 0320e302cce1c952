using System.Runtime.InteropServices;

namespace torronia.Nelin
{
    // Records of the Fortran module NELINTYPES (names in Core's DebugGlobalInfo). Core addresses them only by byte
    // offset; each is as large as the offsets it is addressed at imply.

    /// <summary>NELINTYPES!TIO (not addressed).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct f { public fixed int v[1]; }

    /// <summary>NELINTYPES!TMGNEL: ints at +0..+12; +0 = 1 for the material-nonlinear calculation.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct h { public fixed int v[4]; }

    /// <summary>NELINTYPES!TELPAR: int at +0; BEAM hands on to BEAM0 when it is nonzero.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct o { public fixed int v[1]; }

    /// <summary>NELINTYPES!TCONTR: ints at +0 (number of elements) and +12.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct w { public fixed int v[4]; }

    /// <summary>NELINTYPES!TEXTRA: int at +0.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct aa { public fixed int v[1]; }

    /// <summary>NELINTYPES!TMPP: int at +4.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ab { public fixed int v[2]; }

    /// <summary>NELINTYPES!TITS: int at +0, 1 with temperature curvature.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ac { public fixed int v[1]; }

    /// <summary>NELINTYPES!TMITWIRKUNG: int at +0.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ad { public fixed int v[1]; }

    /// <summary>NELINTYPES!TDCEL: doubles at +0..+48.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct af { public fixed double v[7]; }

    /// <summary>NELINTYPES!TDCELP: doubles at +0..+16.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ag { public fixed double v[3]; }

    /// <summary>NELINTYPES!TDBET: doubles at +0..+80.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ah { public fixed double v[11]; }

    /// <summary>NELINTYPES!TPOPR: element properties A, It, Iy, Iz, E, G, thermal expansion coefficient.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ai { public fixed double v[7]; }

    /// <summary>NELINTYPES!TDUZINA: element length (bending), element length (axial).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ak { public fixed double v[2]; }

    /// <summary>NELINTYPES!TEM (not addressed).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct al { public fixed int v[1]; }

    /// <summary>NELINTYPES!TNEWB (not addressed).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct am { public fixed int v[1]; }

    /// <summary>NELINTYPES!TNELIN (not addressed).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct an { public fixed int v[1]; }

    /// <summary>NELINTYPES!TDBETX: 7 blocks of 100 doubles (concrete properties per concrete number).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ao { public fixed double v[700]; }

    /// <summary>NELINTYPES!TDCELX: 4 x 100 doubles at +0, blocks of 100 doubles at +4000 and +4800.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ap { public fixed double v[700]; }

    /// <summary>NELINTYPES!TDCELPX: 3 blocks of 100 doubles.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct aq { public fixed double v[300]; }

    /// <summary>NELINTYPES!TCONC_PROP (not addressed).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ar { public fixed int v[1]; }

    /// <summary>NELINTYPES!TNOD: start node and end node number (1-based) of the element.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct au { public fixed int v[2]; }

    /// <summary>NELINTYPES!TTRANS: 3 x 3 direction cosines, column by column the local x, y and z axis in global terms.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct av { public fixed double v[9]; }

    /// <summary>NELINTYPES!TPOMAK: element deformations: elongation, twist, end rotations about local y (start, end)
    /// and about local z (start, end), rotations measured from the chord.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct aw { public fixed double v[6]; }
}
