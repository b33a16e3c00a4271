// Stand-ins for the STL types of the native code: opaque, sized where the code relies on the size.
using System.Runtime.InteropServices;

namespace std
{
    internal struct _Container_base0 { }
    /// <summary>
    /// Empty in this stub. In the MSVC library, _Container_base12 holds a pointer to its container
    /// proxy.
    /// </summary>
    internal struct _Container_base12 { }
    internal struct _Iterator_base0 { }
    /// <summary>
    /// Empty in this stub. In MSVC, _Iterator_base12 holds two pointers, the proxy and the next
    /// iterator.
    /// </summary>
    internal struct _Iterator_base12 { }
    internal struct _Really_trivial_ptr_iterator_tag { }
    internal struct _Unused_parameter { }
    internal struct AllocatorTag { }
    internal struct ao { internal struct __l2 { internal struct aml { } } }
    internal struct aox { }
    internal struct aph { }
    internal struct aq { internal struct __l2 { internal struct ane { } } }
    internal struct aqc { }
    internal struct ar { internal struct __l2 { internal struct cu { } } }
    internal struct at { internal struct __l2 { internal struct amz { } } }
    internal struct BeamDirectionAllocator { }
    internal struct BeamDirectionBuffer { }
    internal struct BeamDirectionBufferBase { }
    internal struct Block01 { internal struct NativeBlock01 { } }
    internal struct Block02 { internal struct NativeBlock02 { } }
    internal struct Block03 { internal struct NativeBlock03 { } }
    internal struct Block04 { internal struct NativeBlock04 { } }
    internal struct Block05 { internal struct NativeBlock05 { } }
    internal struct Block06 { internal struct NativeBlock06 { } }
    internal struct Block07 { internal struct NativeBlock07 { } }
    internal struct Block08 { internal struct NativeBlock08 { } }
    internal struct Block09 { internal struct NativeBlock09 { } }
    internal struct Block10 { internal struct NativeBlock10 { } }
    internal struct Block11 { internal struct NativeBlock11 { } }
    internal struct Block12 { internal struct NativeBlock12 { } }
    internal struct Block13 { internal struct NativeBlock13 { } }
    internal struct Block14 { internal struct NativeBlock14 { } }
    internal struct Block15 { internal struct NativeBlock15 { } }
    internal struct Block16 { internal struct NativeBlock16 { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Block16D { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AB { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AD { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AG { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AI { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AL { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AM { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AP { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AQ { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AS { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AT { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24AV { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24V { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24W { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24X { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Block24Z { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Block32Z { }
    internal struct ByteAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ByteString { }
    internal struct ByteStringAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ByteStringBuffer { }
    internal struct ByteStringBufferBase { }
    internal struct ByteStringBufferData { }
    internal struct ByteStringEqualTo { }
    internal struct ByteStringHash { }
    internal struct ByteStringPair { }
    internal struct ByteStringValue { internal struct _Bxty { } }
    internal struct ColumnDesignValueAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ColumnDesignValueBuffer { }
    internal struct ColumnDesignValueBufferAllocator { }
    internal struct ColumnDesignValueBufferBase { }
    internal struct ColumnDesignValueBufferData { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ColumnDesignValueTable { }
    internal struct ColumnDesignValueTableBase { }
    internal struct ColumnDesignValueTableData { }
    internal struct cz { }
    internal struct DefaultTagSuffix { }
    internal struct DoubleAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct DoubleBuffer { }
    internal struct DoubleBufferAllocator { }
    internal struct DoubleBufferBase { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct DoubleTable { }
    internal struct DoubleTableAllocator { }
    internal struct DoubleTableBase { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct DoubleTableBuffer { }
    internal struct DoubleTableBufferBase { }
    internal struct DoubleTableBufferData { }
    internal struct DoubleTableData { }
    internal struct ew { }
    internal struct exception_ptr { }
    internal struct FloorTypeBuffer { }
    internal struct FloorTypeBufferBase { }
    internal struct forward_iterator_tag { }
    internal struct GeneStringAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct GeneStringBuffer { }
    internal struct GeneStringBufferBase { }
    internal struct GeneStringBufferData { }
    internal struct GeoBarAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct GeoBarBuffer { }
    internal struct GeoBarBufferBase { }
    internal struct GeoBarBufferData { }
    internal struct GeoBarVariantAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct GeoBarVariantBuffer { }
    internal struct GeoBarVariantBufferBase { }
    internal struct GeoBarVariantBufferData { }
    internal struct gn { }
    internal struct gz { }
    internal struct ha { }
    internal struct hb { }
    internal struct hj { }
    internal struct ia { internal struct _Sentry_base { } internal struct sentry { } }
    internal struct ih { }
    internal struct il { }
    internal struct IntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct IntBuffer { }
    internal struct IntBufferBase { }
    internal struct IntBufferData { }
    internal struct IntConstIterator { }
    internal struct IntIterator { }
    internal struct IntMinMaxAllocator { }
    internal struct IntMinMaxBuffer { }
    internal struct IntMinMaxBufferBase { }
    internal struct kb { }
    internal struct ke { }
    internal struct lg { }
    internal struct lo { }
    internal struct lp { }
    internal struct lq { }
    internal struct lr { }
    internal struct ls { }
    internal struct mersenne_twister { }
    internal struct mn { }
    internal struct mo { }
    internal struct mp { }
    internal struct mq { }
    internal struct ms { }
    internal struct mt { }
    /// <summary>
    /// Empty in this stub, whereas the C++ std::mt19937_64 carries a state of 312 64-bit words plus
    /// an index.
    /// </summary>
    internal struct mt19937_64 { }
    internal struct MultiSpanBeamAllocator { }
    internal struct MultiSpanBeamBuffer { }
    internal struct MultiSpanBeamBufferBase { }
    internal struct MultiSpanBeamPtrAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct MultiSpanBeamPtrBuffer { }
    internal struct MultiSpanBeamPtrBufferBase { }
    internal struct MultiSpanBeamPtrBufferData { }
    internal struct ProfileTypeBuffer { }
    internal struct ProfileTypeBufferBase { }
    internal struct ProfileTypePtrAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ProfileTypePtrBuffer { }
    internal struct ProfileTypePtrBufferBase { }
    internal struct ProfileTypePtrBufferData { }
    internal struct random_access_iterator_tag { }
    internal struct SingleSpanBeamAllocator { }
    internal struct SingleSpanBeamBuffer { }
    internal struct SingleSpanBeamBufferBase { }
    internal struct SingleSpanBeamPtrAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct SingleSpanBeamPtrBuffer { }
    internal struct SingleSpanBeamPtrBufferBase { }
    internal struct SingleSpanBeamPtrBufferData { }
    internal struct SlabTypeBuffer { }
    internal struct SlabTypeBufferBase { }
    internal struct SteelColumnAllocator { }
    internal struct SteelColumnBuffer { }
    internal struct SteelColumnBufferBase { }
    internal struct SteelColumnPtrAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct SteelColumnPtrBuffer { }
    internal struct SteelColumnPtrBufferBase { }
    internal struct SteelColumnPtrBufferData { }
    internal struct SteelTypeBuffer { }
    internal struct SteelTypeBufferBase { }
    internal struct SteelTypePtrAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct SteelTypePtrBuffer { }
    internal struct SteelTypePtrBufferBase { }
    internal struct SteelTypePtrBufferData { }
    internal struct StringVariantAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct StringVariantBuffer { }
    internal struct StringVariantBufferBase { }
    internal struct StringVariantBufferData { }
    internal struct TopfloorTypeBuffer { }
    internal struct TopfloorTypeBufferBase { }
    internal struct UIntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct UIntBuffer { }
    internal struct UIntBufferBase { }
    internal struct UIntBufferData { }
    internal struct WideCharAllocator { }
    internal struct WideStringValue { internal struct _Bxty { } }
}
