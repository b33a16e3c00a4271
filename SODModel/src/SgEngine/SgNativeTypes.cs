// The engine's own native types, kept opaque: only their sizes (element strides, delete sizes) are relied on.
using System.Runtime.InteropServices;

namespace SgEngine
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct BeamDirection { }
    // The tables' first field is the GCHandle of the managed SgDatabaseTables that the load filled.
    [StructLayout(LayoutKind.Sequential, Size = 520)] internal struct CodeTables { internal System.IntPtr handle; }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct ColumnDesignValue { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FloorShape { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct FloorType { }
    [StructLayout(LayoutKind.Sequential, Size = 456)] internal struct GeoBar { }
    [StructLayout(LayoutKind.Sequential, Size = 272)] internal struct GeoBarVariant { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntMinMax { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MaterialScore { }
    // Spans in mm under one uniform load in N/mm, held in the block itself.
    [StructLayout(LayoutKind.Sequential, Size = 4832)] public unsafe struct MultiSpanCompositeBeam { internal int nofSpans; internal double load; internal fixed double spans[600]; }
    [StructLayout(LayoutKind.Sequential, Size = 320)] internal struct ProfileType { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SgBuildingDecoder { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SgCompositeSlabList { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SgDatabase { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SgSteelProfileList { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SgTopfloorList { }
    [StructLayout(LayoutKind.Sequential, Size = 872)] internal struct SingleSpanCompositeBeam { }
    [StructLayout(LayoutKind.Sequential, Size = 112)] internal struct SlabType { }
    [StructLayout(LayoutKind.Sequential, Size = 136)] internal struct SteelColumn { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct SteelType { }
    [StructLayout(LayoutKind.Sequential, Size = 72)] internal struct TopfloorType { }
}

[StructLayout(LayoutKind.Sequential, Size = 248)] internal struct GACustomOperation { }
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct GAIndividual { }
// The master's first field is the GCHandle of the last run's recorded solutions, the seed of a next run.
[StructLayout(LayoutKind.Sequential, Size = 192)] internal struct GAMaster { internal System.IntPtr handle; }
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct GAPopulation { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct GeneString { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct StringVariant { }
