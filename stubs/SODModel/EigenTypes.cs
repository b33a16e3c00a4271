// Stand-ins for the Eigen types of the native code: opaque, sized where the code relies on the size.
using System.Runtime.InteropServices;

namespace Eigen
{
    internal struct aaf { }
    internal struct aal { }
    internal struct aao { }
    internal struct aat { }
    internal struct abm { }
    internal struct abt { }
    internal struct abw { }
}

namespace Eigen.@internal
{
    internal struct acc { }
    internal struct ace { }
    internal struct pa { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Block8B { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Block8C { }
}
