/*
 * Provides low-level unmanaged helpers that work on raw pointers. They find elements in buffers
 * whose first 8 bytes hold the address of the element storage, view one block layout as another at
 * the same address, and pair Allocate and Deallocate helpers that forward to AllocateStorage and
 * DeallocateStorage with a fixed element size. Element lookup reads the storage address from the
 * buffer header and adds index times a fixed stride, so each stride has to match the real element
 * size. Memory from an Allocate helper goes back through the matching Deallocate helper with the
 * same count, because both pass the same element size. Many members have empty bodies or return
 * their argument unchanged, and one helper turns a NextRandom draw into a double by dividing by
 * 2^64.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SgEngine;

internal partial class Module1
{
    /// <summary>
    /// Returns the pointer it receives without reading or changing the FloorShape.
    /// </summary>
    internal static unsafe FloorShape* FloorShapeIdentity(FloorShape* self) => self;

    /// <summary>
    /// Empty body: calling it frees nothing and leaves the FloorShape unchanged.
    /// </summary>
    internal static unsafe void ReleaseFloorShape(FloorShape* self)
    {
    }

    /// <summary>
    /// Passes self unchanged to __ExceptionPtrDestroy; no null check is made here.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Delegates to __ExceptionPtrCopy with self as the target and _Rhs as the source, then returns
    /// self so calls can be chained; neither pointer is checked for null.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Returns long.MaxValue, which is 2^63 - 1.
    /// </summary>
    internal static long MaxLongValue() => 9223372036854775807L;

    /// <summary>
    /// Allocates nothing: it returns _Where as is and ignores _Size, so the storage at _Where has
    /// to be supplied by the caller.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong _Size, void* _Where) => _Where;

    /// <summary>
    /// Copies one signed byte, reading from _Right and writing to _Left.
    /// </summary>
    internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Compares the two ints the pointers address, not the pointers themselves; the U1 attribute
    /// marshals the bool as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIntsEqual(int* _Left, int* _Right) => *_Left == *_Right;

    internal static int NegativeOneInt() => -1;

    /// <summary>
    /// Empty body, so releasing a _Container_base0 does no work.
    /// </summary>
    internal static unsafe void ReleaseContainerBase(std._Container_base0* self)
    {
    }

    /// <summary>
    /// Ignores other and writes zero into the first 8 bytes of self, so the target never shares the
    /// source's first field; returns self for chaining.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base12* ResetContainerBase(std._Container_base12* self, std._Container_base12* other)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Copies the first 8 bytes of _Parent into the first 8 bytes of self; with a null _Parent,
    /// self keeps its old contents rather than being cleared.
    /// </summary>
    internal static unsafe void BindIteratorToParent(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)self = *(long*)_Parent;
        }
    }

    /// <summary>
    /// Returns self without reading other, so nothing is copied.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ew* CopyEwState(std.ew* self, std.ew* other) => self;

    /// <summary>
    /// Reads the first pointer-sized field of the decoder and returns it as the CodeTables pointer;
    /// self is dereferenced, so it must not be null.
    /// </summary>
    internal static unsafe CodeTables* GetCodeTables(SgBuildingDecoder* self) => *(CodeTables**)self;

    /// <summary>
    /// Reads the storage address from the first 8 bytes of the buffer and adds _Pos * 24, the
    /// distance between GeneStrings. With storage at 4096 and _Pos = 3, the result is 4096 + 72 =
    /// 4168. There is no bounds check, so _Pos has to be below the element count.
    /// </summary>
    internal static unsafe GeneString* GetGeneStringAt(std.GeneStringBuffer* self, ulong _Pos) => (GeneString*)((long)(_Pos * 24uL) + *(long*)self);

    /// <summary>
    /// Same lookup with a 24-byte stride per StringVariant; _Pos = 2 lands 48 bytes past the
    /// storage start.
    /// </summary>
    internal static unsafe StringVariant* GetStringVariantAt(std.StringVariantBuffer* self, ulong _Pos) => (StringVariant*)((long)(_Pos * 24uL) + *(long*)self);

    /// <summary>
    /// Each table entry is itself a 24-byte buffer header, so this returns an inner
    /// ColumnDesignValueBuffer that GetColumnDesignValueAt can index in turn.
    /// </summary>
    internal static unsafe std.ColumnDesignValueBuffer* GetColumnDesignValueBufferAt(std.ColumnDesignValueTable* self, ulong _Pos) => (std.ColumnDesignValueBuffer*)((long)(_Pos * 24uL) + *(long*)self);

    /// <summary>
    /// Uses a 48-byte stride, so _Pos = 5 gives an offset of 240. Together with
    /// GetColumnDesignValueBufferAt this gives two-level access: first the inner buffer, then the
    /// value inside it.
    /// </summary>
    internal static unsafe ColumnDesignValue* GetColumnDesignValueAt(std.ColumnDesignValueBuffer* self, ulong _Pos) => (ColumnDesignValue*)((long)(_Pos * 48uL) + *(long*)self);

    /// <summary>
    /// GeoBar elements sit 456 bytes apart, so _Pos = 2 is 912 bytes past the start; a stride that
    /// differs from the real GeoBar size would read across element boundaries.
    /// </summary>
    internal static unsafe GeoBar* GetGeoBarAt(std.GeoBarBuffer* self, ulong _Pos) => (GeoBar*)((long)(_Pos * 456uL) + *(long*)self);

    /// <summary>
    /// 272-byte stride per GeoBarVariant; _Pos = 3 gives an offset of 816.
    /// </summary>
    internal static unsafe GeoBarVariant* GetGeoBarVariantAt(std.GeoBarVariantBuffer* self, ulong _Pos) => (GeoBarVariant*)((long)(_Pos * 272uL) + *(long*)self);

    /// <summary>
    /// 4-byte stride, one int per slot; _Pos = 10 gives an offset of 40.
    /// </summary>
    internal static unsafe int* GetIntAt(std.IntBuffer* self, ulong _Pos) => (int*)((long)(_Pos * 4uL) + *(long*)self);

    /// <summary>
    /// Forwards the buffer unchanged to TidyIntBuffer.
    /// </summary>
    internal static unsafe void ClearIntStorage(std.IntBuffer* self) => TidyIntBuffer(self);

    /// <summary>
    /// Slots hold 8-byte pointers, so the result is the address of the slot, not of the
    /// SteelColumn; dereference it once to reach the column. _Pos = 4 gives an offset of 32.
    /// </summary>
    internal static unsafe SteelColumn** GetSteelColumnPtrAt(std.SteelColumnPtrBuffer* self, ulong _Pos) => (SteelColumn**)((long)(_Pos * 8uL) + *(long*)self);

    /// <summary>
    /// Forwards the buffer unchanged to TidySteelColumnPtrBuffer.
    /// </summary>
    internal static unsafe void ClearSteelColumnStorage(std.SteelColumnPtrBuffer* self) => TidySteelColumnPtrBuffer(self);

    /// <summary>
    /// Same 8-byte slot lookup for MultiSpanCompositeBeam pointers; it returns the slot address.
    /// </summary>
    internal static unsafe MultiSpanCompositeBeam** GetMultiSpanBeamPtrAt(std.MultiSpanBeamPtrBuffer* self, ulong _Pos) => (MultiSpanCompositeBeam**)((long)(_Pos * 8uL) + *(long*)self);

    /// <summary>
    /// Forwards the buffer unchanged to TidyMultiSpanBeamPtrBuffer.
    /// </summary>
    internal static unsafe void ClearMultiSpanBeamStorage(std.MultiSpanBeamPtrBuffer* self) => TidyMultiSpanBeamPtrBuffer(self);

    /// <summary>
    /// Same 8-byte slot lookup for SingleSpanCompositeBeam pointers; _Pos = 1 is 8 bytes past the
    /// start.
    /// </summary>
    internal static unsafe SingleSpanCompositeBeam** GetSingleSpanBeamPtrAt(std.SingleSpanBeamPtrBuffer* self, ulong _Pos) => (SingleSpanCompositeBeam**)((long)(_Pos * 8uL) + *(long*)self);

    /// <summary>
    /// Forwards the buffer unchanged to TidySingleSpanBeamPtrBuffer.
    /// </summary>
    internal static unsafe void ClearSingleSpanBeamStorage(std.SingleSpanBeamPtrBuffer* self) => TidySingleSpanBeamPtrBuffer(self);

    /// <summary>
    /// Same 8-byte slot lookup for SteelType pointers.
    /// </summary>
    internal static unsafe SteelType** GetSteelTypePtrAt(std.SteelTypePtrBuffer* self, ulong _Pos) => (SteelType**)((long)(_Pos * 8uL) + *(long*)self);

    /// <summary>
    /// Forwards the buffer unchanged to TidySteelTypePtrBuffer.
    /// </summary>
    internal static unsafe void ClearSteelTypeStorage(std.SteelTypePtrBuffer* self) => TidySteelTypePtrBuffer(self);

    /// <summary>
    /// Same 8-byte slot lookup for ProfileType pointers.
    /// </summary>
    internal static unsafe ProfileType** GetProfileTypePtrAt(std.ProfileTypePtrBuffer* self, ulong _Pos) => (ProfileType**)((long)(_Pos * 8uL) + *(long*)self);

    /// <summary>
    /// Forwards the buffer unchanged to TidyProfileTypePtrBuffer.
    /// </summary>
    internal static unsafe void ClearProfileTypeStorage(std.ProfileTypePtrBuffer* self) => TidyProfileTypePtrBuffer(self);

    /// <summary>
    /// 8-byte stride for doubles; _Pos = 7 gives an offset of 56.
    /// </summary>
    internal static unsafe double* GetDoubleAt(std.DoubleBuffer* self, ulong _Pos) => (double*)((long)(_Pos * 8uL) + *(long*)self);

    /// <summary>
    /// Empty body: releasing the pair does no work.
    /// </summary>
    internal static unsafe void ReleaseStringPair(std.ByteStringPair* self)
    {
    }

    /// <summary>
    /// Empty body: releasing the block does no work.
    /// </summary>
    internal static unsafe void ReleaseBlock32Z(std.Block32Z* self)
    {
    }

    /// <summary>
    /// Empty body: releasing the string value does no work.
    /// </summary>
    internal static unsafe void ReleaseStringValue(std.ByteStringValue* self)
    {
    }

    /// <summary>
    /// Views the buffer base as a pointer to its first field, the storage address that the indexers
    /// read; no offset is added.
    /// </summary>
    internal static unsafe ColumnDesignValue** ColumnDesignValueFirstPtr(std.ColumnDesignValueBufferBase* self) => (ColumnDesignValue**)self;

    /// <summary>
    /// Same first-field view for the GeneString buffer base.
    /// </summary>
    internal static unsafe GeneString** GeneStringFirstPtr(std.GeneStringBufferBase* self) => (GeneString**)self;

    /// <summary>
    /// Same first-field view for the StringVariant buffer base.
    /// </summary>
    internal static unsafe StringVariant** StringVariantFirstPtr(std.StringVariantBufferBase* self) => (StringVariant**)self;

    /// <summary>
    /// Same first-field view for the table base; the field points at the inner buffer headers.
    /// </summary>
    internal static unsafe std.ColumnDesignValueBuffer** ColumnDesignValueBufferFirstPtr(std.ColumnDesignValueTableBase* self) => (std.ColumnDesignValueBuffer**)self;

    /// <summary>
    /// Same first-field view for the GeoBar buffer base.
    /// </summary>
    internal static unsafe GeoBar** GeoBarFirstPtr(std.GeoBarBufferBase* self) => (GeoBar**)self;

    /// <summary>
    /// Same cast as GeoBarFirstPtr and gives the same address.
    /// </summary>
    internal static unsafe GeoBar** GeoBarFirstPtrAlt(std.GeoBarBufferBase* self) => (GeoBar**)self;

    /// <summary>
    /// Same first-field view for the GeoBarVariant buffer base.
    /// </summary>
    internal static unsafe GeoBarVariant** GeoBarVariantFirstPtr(std.GeoBarVariantBufferBase* self) => (GeoBarVariant**)self;

    /// <summary>
    /// Returns self without copying anything from _Al, so no allocator state moves across.
    /// </summary>
    internal static unsafe std.IntAllocator* InitIntAllocator(std.IntAllocator* self, std.IntAllocator* _Al) => self;

    /// <summary>
    /// Views the base's first field as the int storage pointer.
    /// </summary>
    internal static unsafe int** IntFirstPtr(std.IntBufferBase* self) => (int**)self;

    /// <summary>
    /// Same cast as IntFirstPtr.
    /// </summary>
    internal static unsafe int** IntFirstPtrAlt(std.IntBufferBase* self) => (int**)self;

    /// <summary>
    /// Returns the same address as IntFirstPtr, typed as the allocator.
    /// </summary>
    internal static unsafe std.IntAllocator* IntAllocatorFromPair(std.IntBufferBase* self) => (std.IntAllocator*)self;

    /// <summary>
    /// Returns self without copying anything from _Al.
    /// </summary>
    internal static unsafe std.SteelColumnPtrAllocator* InitSteelColumnPtrAllocator(std.SteelColumnPtrAllocator* self, std.SteelColumnPtrAllocator* _Al) => self;

    /// <summary>
    /// Views the base's first field as the address of the SteelColumn pointer slots.
    /// </summary>
    internal static unsafe SteelColumn*** SteelColumnFirstPtr(std.SteelColumnPtrBufferBase* self) => (SteelColumn***)self;

    /// <summary>
    /// Same cast as SteelColumnFirstPtr.
    /// </summary>
    internal static unsafe SteelColumn*** SteelColumnFirstPtrAlt(std.SteelColumnPtrBufferBase* self) => (SteelColumn***)self;

    /// <summary>
    /// Returns the same address as SteelColumnFirstPtr, typed as the allocator.
    /// </summary>
    internal static unsafe std.SteelColumnPtrAllocator* SteelColumnPtrAllocatorFromPair(std.SteelColumnPtrBufferBase* self) => (std.SteelColumnPtrAllocator*)self;

    /// <summary>
    /// Returns self without copying anything from _Al.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrAllocator* InitMultiSpanBeamPtrAllocator(std.MultiSpanBeamPtrAllocator* self, std.MultiSpanBeamPtrAllocator* _Al) => self;

    /// <summary>
    /// Views the base's first field as the address of the MultiSpanCompositeBeam pointer slots.
    /// </summary>
    internal static unsafe MultiSpanCompositeBeam*** MultiSpanBeamFirstPtr(std.MultiSpanBeamPtrBufferBase* self) => (MultiSpanCompositeBeam***)self;

    /// <summary>
    /// Same cast as MultiSpanBeamFirstPtr.
    /// </summary>
    internal static unsafe MultiSpanCompositeBeam*** MultiSpanBeamFirstPtrAlt(std.MultiSpanBeamPtrBufferBase* self) => (MultiSpanCompositeBeam***)self;

    /// <summary>
    /// Returns the base address typed as the allocator.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrAllocator* MultiSpanBeamPtrAllocatorFromPair(std.MultiSpanBeamPtrBufferBase* self) => (std.MultiSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Returns self without copying anything from _Al.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrAllocator* InitSingleSpanBeamPtrAllocator(std.SingleSpanBeamPtrAllocator* self, std.SingleSpanBeamPtrAllocator* _Al) => self;

    /// <summary>
    /// Views the base's first field as the address of the SingleSpanCompositeBeam pointer slots.
    /// </summary>
    internal static unsafe SingleSpanCompositeBeam*** SingleSpanBeamFirstPtr(std.SingleSpanBeamPtrBufferBase* self) => (SingleSpanCompositeBeam***)self;

    /// <summary>
    /// Same cast as SingleSpanBeamFirstPtr.
    /// </summary>
    internal static unsafe SingleSpanCompositeBeam*** SingleSpanBeamFirstPtrAlt(std.SingleSpanBeamPtrBufferBase* self) => (SingleSpanCompositeBeam***)self;

    /// <summary>
    /// Returns the base address typed as the allocator.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrAllocator* SingleSpanBeamPtrAllocatorFromPair(std.SingleSpanBeamPtrBufferBase* self) => (std.SingleSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Returns self without copying anything from _Al.
    /// </summary>
    internal static unsafe std.SteelTypePtrAllocator* InitSteelTypePtrAllocator(std.SteelTypePtrAllocator* self, std.SteelTypePtrAllocator* _Al) => self;

    /// <summary>
    /// Views the base's first field as the address of the SteelType pointer slots.
    /// </summary>
    internal static unsafe SteelType*** SteelTypeFirstPtr(std.SteelTypePtrBufferBase* self) => (SteelType***)self;

    /// <summary>
    /// Same cast as SteelTypeFirstPtr.
    /// </summary>
    internal static unsafe SteelType*** SteelTypeFirstPtrAlt(std.SteelTypePtrBufferBase* self) => (SteelType***)self;

    /// <summary>
    /// Returns the base address typed as the allocator.
    /// </summary>
    internal static unsafe std.SteelTypePtrAllocator* SteelTypePtrAllocatorFromPair(std.SteelTypePtrBufferBase* self) => (std.SteelTypePtrAllocator*)self;

    /// <summary>
    /// Returns self without copying anything from _Al.
    /// </summary>
    internal static unsafe std.ProfileTypePtrAllocator* InitProfileTypePtrAllocator(std.ProfileTypePtrAllocator* self, std.ProfileTypePtrAllocator* _Al) => self;

    /// <summary>
    /// Views the base's first field as the address of the ProfileType pointer slots.
    /// </summary>
    internal static unsafe ProfileType*** ProfileTypeFirstPtr(std.ProfileTypePtrBufferBase* self) => (ProfileType***)self;

    /// <summary>
    /// Same cast as ProfileTypeFirstPtr.
    /// </summary>
    internal static unsafe ProfileType*** ProfileTypeFirstPtrAlt(std.ProfileTypePtrBufferBase* self) => (ProfileType***)self;

    /// <summary>
    /// Returns the base address typed as the allocator.
    /// </summary>
    internal static unsafe std.ProfileTypePtrAllocator* ProfileTypePtrAllocatorFromPair(std.ProfileTypePtrBufferBase* self) => (std.ProfileTypePtrAllocator*)self;

    /// <summary>
    /// Views the base's first field as the double storage pointer that GetDoubleAt reads.
    /// </summary>
    internal static unsafe double** DoubleFirstPtr(std.DoubleBufferBase* self) => (double**)self;

    /// <summary>
    /// Returns the base address typed as kb, the type DoubleAllocatorFromBlock also returns.
    /// </summary>
    internal static unsafe std.kb* DoubleAllocatorFromPair(std.DoubleBufferBase* self) => (std.kb*)self;

    /// <summary>
    /// Empty body: releasing _Bxty does no work.
    /// </summary>
    internal static unsafe void ReleaseBxty(std.ByteStringValue._Bxty* self)
    {
    }

    /// <summary>
    /// Returns self without copying anything from _Al.
    /// </summary>
    internal static unsafe std.ByteAllocator* InitByteAllocator(std.ByteAllocator* self, std.ByteAllocator* _Al) => self;

    /// <summary>
    /// Views the pair's address as the string value, with no offset.
    /// </summary>
    internal static unsafe std.ByteStringValue* StringValueFromPair(std.ByteStringPair* self) => (std.ByteStringValue*)self;

    /// <summary>
    /// Same cast as StringValueFromPair.
    /// </summary>
    internal static unsafe std.ByteStringValue* StringValueFromPairAlt(std.ByteStringPair* self) => (std.ByteStringValue*)self;

    /// <summary>
    /// Views the same pair address as the byte allocator, so allocator and value share a start
    /// address.
    /// </summary>
    internal static unsafe std.ByteAllocator* ByteAllocatorFromPair(std.ByteStringPair* self) => (std.ByteAllocator*)self;

    /// <summary>
    /// Same cast as ByteAllocatorFromPair.
    /// </summary>
    internal static unsafe std.ByteAllocator* ByteAllocatorFromPairAlt(std.ByteStringPair* self) => (std.ByteAllocator*)self;

    /// <summary>
    /// Empty body; the pair is neither read nor changed.
    /// </summary>
    internal static unsafe void NoOpStringPair(std.ByteStringPair* self)
    {
    }

    /// <summary>
    /// Returns 2^63 - 1 as an unsigned value whatever self is.
    /// </summary>
    internal static unsafe ulong MaxUlongSizeValue(std.ByteString* self) => 9223372036854775807uL;

    /// <summary>
    /// Returns the pointer whose value is larger; on a tie the &gt;= test picks _Left.
    /// </summary>
    internal static unsafe ulong* MaxUlongPtrAlt(ulong* _Left, ulong* _Right) => *_Left >= *_Right ? _Left : _Right;

    /// <summary>
    /// The element size passed here (1) must match the one later passed to DeallocateStorage in DeallocateBytes.
    /// </summary>
    internal static unsafe sbyte* AllocateBytes(std.ByteAllocator* self, ulong _Count) => (sbyte*)AllocateStorage(_Count, 1uL, true);

    /// <summary>
    /// _Count should equal the count passed to AllocateBytes for this pointer, because
    /// DeallocateStorage receives it along with the element size.
    /// </summary>
    internal static unsafe void DeallocateBytes(std.ByteAllocator* self, sbyte* _Ptr, ulong _Count)
    {
        DeallocateStorage(_Ptr, _Count, 1uL);
    }

    /// <summary>
    /// Views the buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.ColumnDesignValueBufferData* ColumnDesignValuePairBase(std.ColumnDesignValueBufferBase* self) => (std.ColumnDesignValueBufferData*)self;

    /// <summary>
    /// Views the GeneString buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.GeneStringBufferData* GeneStringPairBase(std.GeneStringBufferBase* self) => (std.GeneStringBufferData*)self;

    /// <summary>
    /// Views the StringVariant buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.StringVariantBufferData* StringVariantPairBase(std.StringVariantBufferBase* self) => (std.StringVariantBufferData*)self;

    /// <summary>
    /// Views the table base as its data part at the same address.
    /// </summary>
    internal static unsafe std.ColumnDesignValueTableData* ColumnDesignValueTablePairBase(std.ColumnDesignValueTableBase* self) => (std.ColumnDesignValueTableData*)self;

    /// <summary>
    /// Views the GeoBar buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.GeoBarBufferData* GeoBarPairBase(std.GeoBarBufferBase* self) => (std.GeoBarBufferData*)self;

    /// <summary>
    /// Same cast as GeoBarPairBase.
    /// </summary>
    internal static unsafe std.GeoBarBufferData* GeoBarPairBaseAlt(std.GeoBarBufferBase* self) => (std.GeoBarBufferData*)self;

    /// <summary>
    /// Views the GeoBarVariant buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.GeoBarVariantBufferData* GeoBarVariantPairBase(std.GeoBarVariantBufferBase* self) => (std.GeoBarVariantBufferData*)self;

    /// <summary>
    /// Views the Block24AP block as an IntAllocator at the same address.
    /// </summary>
    internal static unsafe std.IntAllocator* IntAllocatorFromBlock(std.Block24AP* self) => (std.IntAllocator*)self;

    /// <summary>
    /// Views the int buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.IntBufferData* IntPairBase(std.IntBufferBase* self) => (std.IntBufferData*)self;

    /// <summary>
    /// Same cast as IntPairBase.
    /// </summary>
    internal static unsafe std.IntBufferData* IntPairBaseAlt(std.IntBufferBase* self) => (std.IntBufferData*)self;

    /// <summary>
    /// Same result as IntAllocatorFromPair.
    /// </summary>
    internal static unsafe std.IntAllocator* IntAllocatorFromPairAlt(std.IntBufferBase* self) => (std.IntAllocator*)self;

    /// <summary>
    /// Empty body; the base is not touched.
    /// </summary>
    internal static unsafe void NoOpIntPair(std.IntBufferBase* self)
    {
    }

    /// <summary>
    /// Empty body: destroying a range of ints runs no per-element code, and _First and _Last are
    /// not read.
    /// </summary>
    internal static unsafe void DestroyIntBufferRange(std.IntBuffer* self, int* _First, int* _Last)
    {
    }

    /// <summary>
    /// 4611686018427387903 is ulong.MaxValue / 4 rounded down (2^62 - 1), the most 4-byte ints
    /// whose total size fits in a 64-bit byte count.
    /// </summary>
    internal static unsafe ulong MaxIntCount(std.IntBuffer* self) => 4611686018427387903uL;

    /// <summary>
    /// Requests _Count elements of 4 bytes each, so 100 ints are requested as count 100 with
    /// element size 4; free them with DeallocateInts.
    /// </summary>
    internal static unsafe int* AllocateInts(std.IntAllocator* self, ulong _Count) => (int*)AllocateStorage(_Count, 4uL, true);

    internal static unsafe void DeallocateInts(std.IntAllocator* self, int* _Ptr, ulong _Count)
    {
        // Passes the same element size of 4 as AllocateInts, so the count and size match the
        // original request.
        DeallocateStorage(_Ptr, _Count, 4uL);
    }

    /// <summary>
    /// Views the Block24AG block as the SteelColumn pointer allocator at the same address.
    /// </summary>
    internal static unsafe std.SteelColumnPtrAllocator* SteelColumnPtrAllocatorFromBlock(std.Block24AG* self) => (std.SteelColumnPtrAllocator*)self;

    /// <summary>
    /// Views the buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.SteelColumnPtrBufferData* SteelColumnPairBase(std.SteelColumnPtrBufferBase* self) => (std.SteelColumnPtrBufferData*)self;

    /// <summary>
    /// Same cast as SteelColumnPairBase.
    /// </summary>
    internal static unsafe std.SteelColumnPtrBufferData* SteelColumnPairBaseAlt(std.SteelColumnPtrBufferBase* self) => (std.SteelColumnPtrBufferData*)self;

    /// <summary>
    /// Same result as SteelColumnPtrAllocatorFromPair.
    /// </summary>
    internal static unsafe std.SteelColumnPtrAllocator* SteelColumnPtrAllocatorFromPairAlt(std.SteelColumnPtrBufferBase* self) => (std.SteelColumnPtrAllocator*)self;

    /// <summary>
    /// Empty body; the base is not touched.
    /// </summary>
    internal static unsafe void NoOpSteelColumnPair(std.SteelColumnPtrBufferBase* self)
    {
    }

    /// <summary>
    /// Empty body: only pointer slots live in the range, and nothing is done to them or to the
    /// columns they point to.
    /// </summary>
    internal static unsafe void DestroySteelColumnBufferRange(std.SteelColumnPtrBuffer* self, SteelColumn** _First, SteelColumn** _Last)
    {
    }

    /// <summary>
    /// 2305843009213693951 is ulong.MaxValue / 8 rounded down (2^61 - 1), the most 8-byte pointers
    /// whose total size fits in a 64-bit byte count.
    /// </summary>
    internal static unsafe ulong MaxSteelColumnPtrCount(std.SteelColumnPtrBuffer* self) => 2305843009213693951uL;

    /// <summary>
    /// Requests _Count slots of 8 bytes; free them with DeallocateSteelColumnPtrs.
    /// </summary>
    internal static unsafe SteelColumn** AllocateSteelColumnPtrs(std.SteelColumnPtrAllocator* self, ulong _Count) => (SteelColumn**)AllocateStorage(_Count, 8uL, true);

    internal static unsafe void DeallocateSteelColumnPtrs(std.SteelColumnPtrAllocator* self, SteelColumn** _Ptr, ulong _Count)
    {
        // Uses element size 8, matching AllocateSteelColumnPtrs.
        DeallocateStorage(_Ptr, _Count, 8uL);
    }

    /// <summary>
    /// Views the Block24Z block as the MultiSpanCompositeBeam pointer allocator.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrAllocator* MultiSpanBeamPtrAllocatorFromBlock(std.Block24Z* self) => (std.MultiSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Views the buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrBufferData* MultiSpanBeamPairBase(std.MultiSpanBeamPtrBufferBase* self) => (std.MultiSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same cast as MultiSpanBeamPairBase.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrBufferData* MultiSpanBeamPairBaseAlt(std.MultiSpanBeamPtrBufferBase* self) => (std.MultiSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same result as MultiSpanBeamPtrAllocatorFromPair.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrAllocator* MultiSpanBeamPtrAllocatorFromPairAlt(std.MultiSpanBeamPtrBufferBase* self) => (std.MultiSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Empty body; the base is not touched.
    /// </summary>
    internal static unsafe void NoOpMultiSpanBeamPair(std.MultiSpanBeamPtrBufferBase* self)
    {
    }

    /// <summary>
    /// Empty body; neither the slots nor the beams they point to are changed.
    /// </summary>
    internal static unsafe void DestroyMultiSpanBeamBufferRange(std.MultiSpanBeamPtrBuffer* self, MultiSpanCompositeBeam** _First, MultiSpanCompositeBeam** _Last)
    {
    }

    /// <summary>
    /// Same 2^61 - 1 limit as for the other 8-byte pointer buffers.
    /// </summary>
    internal static unsafe ulong MaxMultiSpanBeamPtrCount(std.MultiSpanBeamPtrBuffer* self) => 2305843009213693951uL;

    /// <summary>
    /// Requests _Count slots of 8 bytes; free them with DeallocateMultiSpanBeamPtrs.
    /// </summary>
    internal static unsafe MultiSpanCompositeBeam** AllocateMultiSpanBeamPtrs(std.MultiSpanBeamPtrAllocator* self, ulong _Count) => (MultiSpanCompositeBeam**)AllocateStorage(_Count, 8uL, true);

    internal static unsafe void DeallocateMultiSpanBeamPtrs(std.MultiSpanBeamPtrAllocator* self, MultiSpanCompositeBeam** _Ptr, ulong _Count)
    {
        // Uses element size 8, matching AllocateMultiSpanBeamPtrs.
        DeallocateStorage(_Ptr, _Count, 8uL);
    }

    /// <summary>
    /// Views the Block24AD block as the SingleSpanCompositeBeam pointer allocator.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrAllocator* SingleSpanBeamPtrAllocatorFromBlock(std.Block24AD* self) => (std.SingleSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Views the buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrBufferData* SingleSpanBeamPairBase(std.SingleSpanBeamPtrBufferBase* self) => (std.SingleSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same cast as SingleSpanBeamPairBase.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrBufferData* SingleSpanBeamPairBaseAlt(std.SingleSpanBeamPtrBufferBase* self) => (std.SingleSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same result as SingleSpanBeamPtrAllocatorFromPair.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrAllocator* SingleSpanBeamPtrAllocatorFromPairAlt(std.SingleSpanBeamPtrBufferBase* self) => (std.SingleSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Empty body; the base is not touched.
    /// </summary>
    internal static unsafe void NoOpSingleSpanBeamPair(std.SingleSpanBeamPtrBufferBase* self)
    {
    }

    /// <summary>
    /// Empty body; neither the slots nor the beams they point to are changed.
    /// </summary>
    internal static unsafe void DestroySingleSpanBeamBufferRange(std.SingleSpanBeamPtrBuffer* self, SingleSpanCompositeBeam** _First, SingleSpanCompositeBeam** _Last)
    {
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte slots.
    /// </summary>
    internal static unsafe ulong MaxSingleSpanBeamPtrCount(std.SingleSpanBeamPtrBuffer* self) => 2305843009213693951uL;

    /// <summary>
    /// Requests _Count slots of 8 bytes; free them with DeallocateSingleSpanBeamPtrs.
    /// </summary>
    internal static unsafe SingleSpanCompositeBeam** AllocateSingleSpanBeamPtrs(std.SingleSpanBeamPtrAllocator* self, ulong _Count) => (SingleSpanCompositeBeam**)AllocateStorage(_Count, 8uL, true);

    internal static unsafe void DeallocateSingleSpanBeamPtrs(std.SingleSpanBeamPtrAllocator* self, SingleSpanCompositeBeam** _Ptr, ulong _Count)
    {
        // Uses element size 8, matching AllocateSingleSpanBeamPtrs.
        DeallocateStorage(_Ptr, _Count, 8uL);
    }

    /// <summary>
    /// Views the Block24AI block as the SteelType pointer allocator.
    /// </summary>
    internal static unsafe std.SteelTypePtrAllocator* SteelTypePtrAllocatorFromBlock(std.Block24AI* self) => (std.SteelTypePtrAllocator*)self;

    /// <summary>
    /// Views the buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.SteelTypePtrBufferData* SteelTypePairBase(std.SteelTypePtrBufferBase* self) => (std.SteelTypePtrBufferData*)self;

    /// <summary>
    /// Same cast as SteelTypePairBase.
    /// </summary>
    internal static unsafe std.SteelTypePtrBufferData* SteelTypePairBaseAlt(std.SteelTypePtrBufferBase* self) => (std.SteelTypePtrBufferData*)self;

    /// <summary>
    /// Same result as SteelTypePtrAllocatorFromPair.
    /// </summary>
    internal static unsafe std.SteelTypePtrAllocator* SteelTypePtrAllocatorFromPairAlt(std.SteelTypePtrBufferBase* self) => (std.SteelTypePtrAllocator*)self;

    /// <summary>
    /// Empty body; the base is not touched.
    /// </summary>
    internal static unsafe void NoOpSteelTypePair(std.SteelTypePtrBufferBase* self)
    {
    }

    /// <summary>
    /// Empty body; neither the slots nor the SteelTypes are changed.
    /// </summary>
    internal static unsafe void DestroySteelTypeBufferRange(std.SteelTypePtrBuffer* self, SteelType** _First, SteelType** _Last)
    {
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte slots.
    /// </summary>
    internal static unsafe ulong MaxSteelTypePtrCount(std.SteelTypePtrBuffer* self) => 2305843009213693951uL;

    /// <summary>
    /// Requests _Count slots of 8 bytes; free them with DeallocateSteelTypePtrs.
    /// </summary>
    internal static unsafe SteelType** AllocateSteelTypePtrs(std.SteelTypePtrAllocator* self, ulong _Count) => (SteelType**)AllocateStorage(_Count, 8uL, true);

    internal static unsafe void DeallocateSteelTypePtrs(std.SteelTypePtrAllocator* self, SteelType** _Ptr, ulong _Count)
    {
        // Uses element size 8, matching AllocateSteelTypePtrs.
        DeallocateStorage(_Ptr, _Count, 8uL);
    }

    /// <summary>
    /// Views the Block24AB block as the ProfileType pointer allocator.
    /// </summary>
    internal static unsafe std.ProfileTypePtrAllocator* ProfileTypePtrAllocatorFromBlock(std.Block24AB* self) => (std.ProfileTypePtrAllocator*)self;

    /// <summary>
    /// Views the buffer base as its data part at the same address.
    /// </summary>
    internal static unsafe std.ProfileTypePtrBufferData* ProfileTypePairBase(std.ProfileTypePtrBufferBase* self) => (std.ProfileTypePtrBufferData*)self;

    /// <summary>
    /// Same cast as ProfileTypePairBase.
    /// </summary>
    internal static unsafe std.ProfileTypePtrBufferData* ProfileTypePairBaseAlt(std.ProfileTypePtrBufferBase* self) => (std.ProfileTypePtrBufferData*)self;

    /// <summary>
    /// Same result as ProfileTypePtrAllocatorFromPair.
    /// </summary>
    internal static unsafe std.ProfileTypePtrAllocator* ProfileTypePtrAllocatorFromPairAlt(std.ProfileTypePtrBufferBase* self) => (std.ProfileTypePtrAllocator*)self;

    /// <summary>
    /// Empty body; the base is not touched.
    /// </summary>
    internal static unsafe void NoOpProfileTypePair(std.ProfileTypePtrBufferBase* self)
    {
    }

    /// <summary>
    /// Empty body; neither the slots nor the ProfileTypes are changed.
    /// </summary>
    internal static unsafe void DestroyProfileTypeBufferRange(std.ProfileTypePtrBuffer* self, ProfileType** _First, ProfileType** _Last)
    {
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte slots.
    /// </summary>
    internal static unsafe ulong MaxProfileTypePtrCount(std.ProfileTypePtrBuffer* self) => 2305843009213693951uL;

    /// <summary>
    /// Requests _Count slots of 8 bytes; free them with DeallocateProfileTypePtrs.
    /// </summary>
    internal static unsafe ProfileType** AllocateProfileTypePtrs(std.ProfileTypePtrAllocator* self, ulong _Count) => (ProfileType**)AllocateStorage(_Count, 8uL, true);

    internal static unsafe void DeallocateProfileTypePtrs(std.ProfileTypePtrAllocator* self, ProfileType** _Ptr, ulong _Count)
    {
        // Uses element size 8, matching AllocateProfileTypePtrs.
        DeallocateStorage(_Ptr, _Count, 8uL);
    }

    /// <summary>
    /// Views the Block24AM block as kb at the same address, the type DoubleAllocatorFromPair also
    /// returns.
    /// </summary>
    internal static unsafe std.kb* DoubleAllocatorFromBlock(std.Block24AM* self) => (std.kb*)self;

    /// <summary>
    /// Views the Block32Z block as the string value at the same address.
    /// </summary>
    internal static unsafe std.ByteStringValue* StringValueFromBlock(std.Block32Z* self) => (std.ByteStringValue*)self;

    /// <summary>
    /// Same cast as StringValueFromBlock.
    /// </summary>
    internal static unsafe std.ByteStringValue* StringValueFromBlockAlt(std.Block32Z* self) => (std.ByteStringValue*)self;

    /// <summary>
    /// Views the same Block32Z address as the byte allocator.
    /// </summary>
    internal static unsafe std.ByteAllocator* ByteAllocatorFromBlock(std.Block32Z* self) => (std.ByteAllocator*)self;

    /// <summary>
    /// Same cast as ByteAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.ByteAllocator* ByteAllocatorFromBlockAlt(std.Block32Z* self) => (std.ByteAllocator*)self;

    /// <summary>
    /// Each element is one byte, so the limit is the full ulong.MaxValue.
    /// </summary>
    internal static unsafe ulong MaxByteCount(std.ByteAllocator* allocator) => ulong.MaxValue;

    /// <summary>
    /// Views the Block24V block as the ColumnDesignValue buffer data.
    /// </summary>
    internal static unsafe std.ColumnDesignValueBufferData* ColumnDesignValuePairBaseFromBlock(std.Block24V* self) => (std.ColumnDesignValueBufferData*)self;

    /// <summary>
    /// Views the Block24AV block as the GeneString buffer data.
    /// </summary>
    internal static unsafe std.GeneStringBufferData* GeneStringPairBaseFromBlock(std.Block24AV* self) => (std.GeneStringBufferData*)self;

    /// <summary>
    /// Views the Block24AL block as the StringVariant buffer data.
    /// </summary>
    internal static unsafe std.StringVariantBufferData* StringVariantPairBaseFromBlock(std.Block24AL* self) => (std.StringVariantBufferData*)self;

    /// <summary>
    /// Views the Block24AS block as the table data.
    /// </summary>
    internal static unsafe std.ColumnDesignValueTableData* ColumnDesignValueTablePairBaseFromBlock(std.Block24AS* self) => (std.ColumnDesignValueTableData*)self;

    /// <summary>
    /// Views the Block24W block as the GeoBar buffer data.
    /// </summary>
    internal static unsafe std.GeoBarBufferData* GeoBarPairBaseFromBlock(std.Block24W* self) => (std.GeoBarBufferData*)self;

    /// <summary>
    /// Same cast as GeoBarPairBaseFromBlock.
    /// </summary>
    internal static unsafe std.GeoBarBufferData* GeoBarPairBaseFromBlockAlt(std.Block24W* self) => (std.GeoBarBufferData*)self;

    /// <summary>
    /// Views the Block24X block as the GeoBarVariant buffer data.
    /// </summary>
    internal static unsafe std.GeoBarVariantBufferData* GeoBarVariantPairBaseFromBlock(std.Block24X* self) => (std.GeoBarVariantBufferData*)self;

    /// <summary>
    /// Views the Block24AP block as the int buffer data; IntAllocatorFromBlock returns the same
    /// address.
    /// </summary>
    internal static unsafe std.IntBufferData* IntPairBaseFromBlock(std.Block24AP* self) => (std.IntBufferData*)self;

    /// <summary>
    /// Same cast as IntPairBaseFromBlock.
    /// </summary>
    internal static unsafe std.IntBufferData* IntPairBaseFromBlockAlt(std.Block24AP* self) => (std.IntBufferData*)self;

    /// <summary>
    /// Same result as IntAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.IntAllocator* IntAllocatorFromBlockAlt(std.Block24AP* self) => (std.IntAllocator*)self;

    /// <summary>
    /// Same 2^62 - 1 limit as MaxIntCount, here taken from the allocator.
    /// </summary>
    internal static unsafe ulong MaxIntCountAlt(std.IntAllocator* allocator) => 4611686018427387903uL;

    /// <summary>
    /// Views the Block24AG block as the SteelColumn pointer buffer data.
    /// </summary>
    internal static unsafe std.SteelColumnPtrBufferData* SteelColumnPairBaseFromBlock(std.Block24AG* self) => (std.SteelColumnPtrBufferData*)self;

    /// <summary>
    /// Same cast as SteelColumnPairBaseFromBlock.
    /// </summary>
    internal static unsafe std.SteelColumnPtrBufferData* SteelColumnPairBaseFromBlockAlt(std.Block24AG* self) => (std.SteelColumnPtrBufferData*)self;

    /// <summary>
    /// Same result as SteelColumnPtrAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.SteelColumnPtrAllocator* SteelColumnPtrAllocatorFromBlockAlt(std.Block24AG* self) => (std.SteelColumnPtrAllocator*)self;

    /// <summary>
    /// Same 2^61 - 1 limit as MaxSteelColumnPtrCount.
    /// </summary>
    internal static unsafe ulong MaxSteelColumnCount(std.SteelColumnPtrAllocator* allocator) => 2305843009213693951uL;

    /// <summary>
    /// Views the Block24Z block as the MultiSpanCompositeBeam pointer buffer data.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrBufferData* MultiSpanBeamPairBaseFromBlock(std.Block24Z* self) => (std.MultiSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same cast as MultiSpanBeamPairBaseFromBlock.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrBufferData* MultiSpanBeamPairBaseFromBlockAlt(std.Block24Z* self) => (std.MultiSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same result as MultiSpanBeamPtrAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.MultiSpanBeamPtrAllocator* MultiSpanBeamPtrAllocatorFromBlockAlt(std.Block24Z* self) => (std.MultiSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Same 2^61 - 1 limit as MaxMultiSpanBeamPtrCount.
    /// </summary>
    internal static unsafe ulong MaxMultiSpanBeamCount(std.MultiSpanBeamPtrAllocator* allocator) => 2305843009213693951uL;

    /// <summary>
    /// Views the Block24AD block as the SingleSpanCompositeBeam pointer buffer data.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrBufferData* SingleSpanBeamPairBaseFromBlock(std.Block24AD* self) => (std.SingleSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same cast as SingleSpanBeamPairBaseFromBlock.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrBufferData* SingleSpanBeamPairBaseFromBlockAlt(std.Block24AD* self) => (std.SingleSpanBeamPtrBufferData*)self;

    /// <summary>
    /// Same result as SingleSpanBeamPtrAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.SingleSpanBeamPtrAllocator* SingleSpanBeamPtrAllocatorFromBlockAlt(std.Block24AD* self) => (std.SingleSpanBeamPtrAllocator*)self;

    /// <summary>
    /// Same 2^61 - 1 limit as MaxSingleSpanBeamPtrCount.
    /// </summary>
    internal static unsafe ulong MaxSingleSpanBeamCount(std.SingleSpanBeamPtrAllocator* allocator) => 2305843009213693951uL;

    /// <summary>
    /// Views the Block24AI block as the SteelType pointer buffer data.
    /// </summary>
    internal static unsafe std.SteelTypePtrBufferData* SteelTypePairBaseFromBlock(std.Block24AI* self) => (std.SteelTypePtrBufferData*)self;

    /// <summary>
    /// Same cast as SteelTypePairBaseFromBlock.
    /// </summary>
    internal static unsafe std.SteelTypePtrBufferData* SteelTypePairBaseFromBlockAlt(std.Block24AI* self) => (std.SteelTypePtrBufferData*)self;

    /// <summary>
    /// Same result as SteelTypePtrAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.SteelTypePtrAllocator* SteelTypePtrAllocatorFromBlockAlt(std.Block24AI* self) => (std.SteelTypePtrAllocator*)self;

    /// <summary>
    /// Same 2^61 - 1 limit as MaxSteelTypePtrCount.
    /// </summary>
    internal static unsafe ulong MaxSteelTypeCount(std.SteelTypePtrAllocator* allocator) => 2305843009213693951uL;

    /// <summary>
    /// Views the Block24AB block as the ProfileType pointer buffer data.
    /// </summary>
    internal static unsafe std.ProfileTypePtrBufferData* ProfileTypePairBaseFromBlock(std.Block24AB* self) => (std.ProfileTypePtrBufferData*)self;

    /// <summary>
    /// Same cast as ProfileTypePairBaseFromBlock.
    /// </summary>
    internal static unsafe std.ProfileTypePtrBufferData* ProfileTypePairBaseFromBlockAlt(std.Block24AB* self) => (std.ProfileTypePtrBufferData*)self;

    /// <summary>
    /// Same result as ProfileTypePtrAllocatorFromBlock.
    /// </summary>
    internal static unsafe std.ProfileTypePtrAllocator* ProfileTypePtrAllocatorFromBlockAlt(std.Block24AB* self) => (std.ProfileTypePtrAllocator*)self;

    /// <summary>
    /// Same 2^61 - 1 limit as MaxProfileTypePtrCount.
    /// </summary>
    internal static unsafe ulong MaxProfileTypeCount(std.ProfileTypePtrAllocator* allocator) => 2305843009213693951uL;

    /// <summary>
    /// Returns _Right only when its value is strictly smaller, so a tie returns _Left; if either
    /// value is NaN the comparison is false and _Left is returned.
    /// </summary>
    internal static unsafe double* MinDoublePtr(double* _Left, double* _Right) => *_Right < *_Left ? _Right : _Left;

    /// <summary>
    /// Returns _Right only when _Left's value is strictly smaller; a tie or a NaN gives _Left.
    /// </summary>
    internal static unsafe double* MaxDoublePtr(double* _Left, double* _Right) => *_Left < *_Right ? _Right : _Left;

    /// <summary>
    /// Returns _Right only when _Left's value is strictly smaller, so a tie gives _Left.
    /// </summary>
    internal static unsafe ulong* MaxUlongPtr(ulong* _Left, ulong* _Right) => *_Left < *_Right ? _Right : _Left;

    /// <summary>
    /// Returns the byte pointer it receives.
    /// </summary>
    internal static unsafe sbyte* IdentityBytePtr(sbyte* _Ptr) => _Ptr;

    /// <summary>
    /// Returns the handle it receives.
    /// </summary>
    internal static unsafe sbyte** IdentityByteHandle(sbyte** _Val) => _Val;

    /// <summary>
    /// Empty body; neither the allocator nor _Ptr is read.
    /// </summary>
    internal static unsafe void NoOpByteHandle(std.ByteAllocator* allocator, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Copies the 8-byte pointer stored at value into the slot at _Ptr; the allocator is not used.
    /// </summary>
    internal static unsafe void CopyByteHandle(std.ByteAllocator* allocator, sbyte** _Ptr, sbyte** value)
    {
        *(long*)_Ptr = *(long*)value;
    }

    /// <summary>
    /// Empty body: the int range is not touched and the allocator is not used.
    /// </summary>
    internal static unsafe void DestroyIntRange(int* _First, int* _Last, std.IntAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: the pointer slots and the columns they point to are not touched.
    /// </summary>
    internal static unsafe void DestroySteelColumnRange(SteelColumn** _First, SteelColumn** _Last, std.SteelColumnPtrAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: the pointer slots and the beams are not touched.
    /// </summary>
    internal static unsafe void DestroyMultiSpanBeamRange(MultiSpanCompositeBeam** _First, MultiSpanCompositeBeam** _Last, std.MultiSpanBeamPtrAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: the pointer slots and the beams are not touched.
    /// </summary>
    internal static unsafe void DestroySingleSpanBeamRange(SingleSpanCompositeBeam** _First, SingleSpanCompositeBeam** _Last, std.SingleSpanBeamPtrAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: the pointer slots and the SteelTypes are not touched.
    /// </summary>
    internal static unsafe void DestroySteelTypeRange(SteelType** _First, SteelType** _Last, std.SteelTypePtrAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: the pointer slots and the ProfileTypes are not touched.
    /// </summary>
    internal static unsafe void DestroyProfileTypeRange(ProfileType** _First, ProfileType** _Last, std.ProfileTypePtrAllocator* _Al)
    {
    }

    /// <summary>
    /// Returns self.
    /// </summary>
    internal static unsafe std.ByteStringValue._Bxty* IdentityBxty(std.ByteStringValue._Bxty* self) => self;

    internal static unsafe std.IntAllocator* IdentityIntAllocator(std.IntAllocator* _Arg) => _Arg;

    internal static unsafe std.SteelColumnPtrAllocator* IdentitySteelColumnPtrAllocator(std.SteelColumnPtrAllocator* _Arg) => _Arg;

    internal static unsafe std.MultiSpanBeamPtrAllocator* IdentityMultiSpanBeamPtrAllocator(std.MultiSpanBeamPtrAllocator* _Arg) => _Arg;

    internal static unsafe std.SingleSpanBeamPtrAllocator* IdentitySingleSpanBeamPtrAllocator(std.SingleSpanBeamPtrAllocator* _Arg) => _Arg;

    internal static unsafe std.SteelTypePtrAllocator* IdentitySteelTypePtrAllocator(std.SteelTypePtrAllocator* _Arg) => _Arg;

    internal static unsafe std.ProfileTypePtrAllocator* IdentityProfileTypePtrAllocator(std.ProfileTypePtrAllocator* _Arg) => _Arg;

    internal static unsafe std.ByteAllocator* IdentityByteAllocator(std.ByteAllocator* _Arg) => _Arg;

    /// <summary>
    /// Returns the handle it receives.
    /// </summary>
    internal static unsafe sbyte** IdentityByteHandleArg(sbyte** _Arg) => _Arg;

    /// <summary>
    /// Empty body: nothing is copied from [first, last) and the allocator is not used.
    /// </summary>
    internal static unsafe void UninitializedCopyInts(int* first, int* last, std.IntAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Empty body: no SteelColumn pointers are copied.
    /// </summary>
    internal static unsafe void UninitializedCopySteelColumns(SteelColumn** first, SteelColumn** last, std.SteelColumnPtrAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Empty body: no MultiSpanCompositeBeam pointers are copied.
    /// </summary>
    internal static unsafe void UninitializedCopyMultiSpanBeams(MultiSpanCompositeBeam** first, MultiSpanCompositeBeam** last, std.MultiSpanBeamPtrAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Empty body: no SingleSpanCompositeBeam pointers are copied.
    /// </summary>
    internal static unsafe void UninitializedCopySingleSpanBeams(SingleSpanCompositeBeam** first, SingleSpanCompositeBeam** last, std.SingleSpanBeamPtrAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Empty body: no SteelType pointers are copied.
    /// </summary>
    internal static unsafe void UninitializedCopySteelTypes(SteelType** first, SteelType** last, std.SteelTypePtrAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Empty body: no ProfileType pointers are copied.
    /// </summary>
    internal static unsafe void UninitializedCopyProfileTypes(ProfileType** first, ProfileType** last, std.ProfileTypePtrAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Both branches add 2^31, and uint addition wraps, so the top bit is flipped: 5 becomes
    /// 2147483653, and 2147483653 wraps back to 5.
    /// </summary>
    internal static uint FlipUintSignBit(uint _Uval) => _Uval < 2147483648u ? _Uval + 2147483648u : _Uval + 2147483648u;

    /// <summary>
    /// Gives the same result as FlipUintSignBit; the tag is not read.
    /// </summary>
    internal static uint FlipUintSignBitWithTag(uint _Uval, std.DefaultTagSuffix tag) => _Uval < 2147483648u ? _Uval + 2147483648u : _Uval + 2147483648u;

    internal static ulong MaxUlongValue() => ulong.MaxValue;

    internal static ulong ZeroUlong() => 0uL;

    /// <summary>
    /// Builds a double from NextRandom draws by adding them as base-2^64 digits and dividing by the
    /// final weight.
    /// </summary>
    internal static unsafe double ComputeExtendedPrecisionDouble(std.mt19937_64* _Gx)
    {
        // log2(1.8446744073709552E+19) is log2(2^64) = 64, and 53 / 64 = 0.828..., whose ceiling
        // is 1, so a single 64-bit draw covers the 53 significand bits of a double.
        int digits = (int)Math.Ceiling(53uL / log2(1.8446744073709552E+19));
        // Makes sure at least one draw is taken even if the ceiling came out below 1.
        int count = digits >= 1 ? digits : 1;
        // sum collects the weighted draws, and factor starts at 1 as the weight of the first draw.
        double sum = 0.0;
        double factor = 1.0;
        for (int remaining = count; remaining > 0; --remaining)
        {
            // Each new draw from NextRandom is scaled by the weight reached so far and added to the
            // running sum. Draws are therefore packed from the lowest 64-bit word upward.
            sum = (NextRandom((std.mersenne_twister*)_Gx) - 0.0) * factor + sum;
            // After the single pass factor is 2^64, which then serves as the divisor.
            factor *= 1.8446744073709552E+19;
        }
        // Dividing by the final weight scales the result down by 2^64; a draw of 2^63 gives 0.5,
        // and a draw of 0 gives 0.
        return sum / factor;
    }

    /// <summary>
    /// Returns the int pointer it receives.
    /// </summary>
    internal static unsafe int* IdentityIntPtr(int* _Src) => _Src;

    /// <summary>
    /// Returns self without reading first or last.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* IteratorTagForIntPtrs(std._Really_trivial_ptr_iterator_tag* self, int** first, int** last) => self;

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest so calls can be chained.
    /// </summary>
    internal static unsafe int** AssignIntPtr(int** _Dest, int* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the pointer it receives.
    /// </summary>
    internal static unsafe SteelColumn** IdentitySteelColumnPtr(SteelColumn** _Src) => _Src;

    /// <summary>
    /// Returns self without reading first or last.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* IteratorTagForSteelColumnPtrs(std._Really_trivial_ptr_iterator_tag* self, SteelColumn*** first, SteelColumn*** last) => self;

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe SteelColumn*** AssignSteelColumnPtr(SteelColumn*** _Dest, SteelColumn** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the pointer it receives.
    /// </summary>
    internal static unsafe MultiSpanCompositeBeam** IdentityMultiSpanBeamPtr(MultiSpanCompositeBeam** _Src) => _Src;

    /// <summary>
    /// Returns self without reading first or last.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* IteratorTagForMultiSpanBeamPtrs(std._Really_trivial_ptr_iterator_tag* self, MultiSpanCompositeBeam*** first, MultiSpanCompositeBeam*** last) => self;

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe MultiSpanCompositeBeam*** AssignMultiSpanBeamPtr(MultiSpanCompositeBeam*** _Dest, MultiSpanCompositeBeam** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the pointer it receives.
    /// </summary>
    internal static unsafe SingleSpanCompositeBeam** IdentitySingleSpanBeamPtr(SingleSpanCompositeBeam** _Src) => _Src;

    /// <summary>
    /// Returns self without reading first or last.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* IteratorTagForSingleSpanBeamPtrs(std._Really_trivial_ptr_iterator_tag* self, SingleSpanCompositeBeam*** first, SingleSpanCompositeBeam*** last) => self;

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe SingleSpanCompositeBeam*** AssignSingleSpanBeamPtr(SingleSpanCompositeBeam*** _Dest, SingleSpanCompositeBeam** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the pointer it receives.
    /// </summary>
    internal static unsafe SteelType** IdentitySteelTypePtr(SteelType** _Src) => _Src;

    /// <summary>
    /// Returns self without reading first or last.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* IteratorTagForSteelTypePtrs(std._Really_trivial_ptr_iterator_tag* self, SteelType*** first, SteelType*** last) => self;

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe SteelType*** AssignSteelTypePtr(SteelType*** _Dest, SteelType** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the pointer it receives.
    /// </summary>
    internal static unsafe ProfileType** IdentityProfileTypePtr(ProfileType** _Src) => _Src;

    /// <summary>
    /// Returns self without reading first or last.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* IteratorTagForProfileTypePtrs(std._Really_trivial_ptr_iterator_tag* self, ProfileType*** first, ProfileType*** last) => self;

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe ProfileType*** AssignProfileTypePtr(ProfileType*** _Dest, ProfileType** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Reads the first 8 bytes of the block as a long; SetLongValue writes the same field.
    /// </summary>
    internal static unsafe long GetLongValue(Eigen.@internal.Block8C* self) => *(long*)self;

    /// <summary>
    /// Writes value into the first 8 bytes and returns self for chaining.
    /// </summary>
    internal static unsafe Eigen.@internal.Block8C* SetLongValue(Eigen.@internal.Block8C* self, long value)
    {
        *(long*)self = value;
        return self;
    }

    /// <summary>
    /// Returns self without storing v.
    /// </summary>
    internal static unsafe Eigen.@internal.pa* InitPaWithLong(Eigen.@internal.pa* self, long v) => self;

    /// <summary>
    /// Empty body; the long is neither read nor written.
    /// </summary>
    internal static unsafe void NoOpLongPtr(long* value)
    {
    }

    internal static long ZeroLong() => 0L;

    /// <summary>
    /// Copies one double, the first 8 bytes, from other to self and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.@internal.Block8B* CopyDoubleWrapper(Eigen.@internal.Block8B* self, Eigen.@internal.Block8B* other)
    {
        *(double*)self = *(double*)other;
        return self;
    }

    /// <summary>
    /// Returns self without reading other, so nothing is copied.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.aaf* CopyAafState(Eigen.aaf* self, Eigen.aaf* other) => self;

    /// <summary>
    /// Copies the first 8 bytes of other into self and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.aao* CopyAaoState(Eigen.aao* self, Eigen.aao* other)
    {
        *(long*)self = *(long*)other;
        return self;
    }

    /// <summary>
    /// Copies the first 8 bytes of other into self and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.abm* CopyAbmState(Eigen.abm* self, Eigen.abm* other)
    {
        *(long*)self = *(long*)other;
        return self;
    }

    /// <summary>
    /// Returns 0 whatever self holds.
    /// </summary>
    internal static unsafe long ZeroLongFromAaf(Eigen.aaf* self) => 0L;

    /// <summary>
    /// Returns 0 whatever self holds.
    /// </summary>
    internal static unsafe long ZeroLongFromAafAlt(Eigen.aaf* self) => 0L;

    /// <summary>
    /// Returns 0 and does not read self, unlike ReadLongFromAbm.
    /// </summary>
    internal static unsafe long ZeroLongFromAbm(Eigen.abm* self) => 0L;

    /// <summary>
    /// Reads the first 8 bytes of self, the same field CopyAbmState copies.
    /// </summary>
    internal static unsafe long ReadLongFromAbm(Eigen.abm* self) => *(long*)self;

    /// <summary>
    /// Returns self after the copy so assignments can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.aal* CopyAalState(Eigen.aal* self, Eigen.aal* other)
    {
        // Both objects are viewed through the same acc layout, and AssignAcc performs the member-wise
        // copy.
        Eigen.@internal.acc* target = (Eigen.@internal.acc*)self;
        AssignAcc(target, (Eigen.@internal.acc*)other);
        return self;
    }

    /// <summary>
    /// Copies through the acc layout with AssignAcc, as CopyAalState does, and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.abt* CopyAbtState(Eigen.abt* self, Eigen.abt* other)
    {
        Eigen.@internal.acc* target = (Eigen.@internal.acc*)self;
        AssignAcc(target, (Eigen.@internal.acc*)other);
        return self;
    }

    /// <summary>
    /// Returns self after the copy so assignments can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.aat* CopyAatState(Eigen.aat* self, Eigen.aat* other)
    {
        // Both objects are viewed as ace, and AssignAce performs the copy.
        Eigen.@internal.ace* target = (Eigen.@internal.ace*)self;
        AssignAce(target, (Eigen.@internal.ace*)other);
        return self;
    }

    /// <summary>
    /// Copies through the ace layout with AssignAce, as CopyAatState does, and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe Eigen.abw* CopyAbwState(Eigen.abw* self, Eigen.abw* other)
    {
        Eigen.@internal.ace* target = (Eigen.@internal.ace*)self;
        AssignAce(target, (Eigen.@internal.ace*)other);
        return self;
    }

    /// <summary>
    /// Empty body; neither base is touched.
    /// </summary>
    internal static unsafe void NoOpContainerBase(std._Container_base0* self, std._Container_base0* other)
    {
    }

    /// <summary>
    /// Empty body; the iterator is not bound to the container.
    /// </summary>
    internal static unsafe void NoOpIteratorBase(std._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Same computation as GetGeneStringAt: the stored storage address plus _Pos * 24.
    /// </summary>
    internal static unsafe GeneString* GetGeneStringAtAlias(std.GeneStringBuffer* self, ulong _Pos) => (GeneString*)((long)(_Pos * 24uL) + *(long*)self);

    /// <summary>
    /// Nothing is copied from an existing sequence: the GeneStrings at _Dest are filled by
    /// UninitializedDefaultFillGeneStrings, and its return value is passed through. _Dest needs
    /// room for _Count elements spaced 24 bytes apart, as GetGeneStringAt expects.
    /// </summary>
    internal static unsafe GeneString* CopyGeneStrings(std.Block05.NativeBlock05* self, GeneString* _Dest, ulong _Count)
    {
        // The first field of self points to the GeneString buffer whose allocator is used.
        std.GeneStringBuffer* buffer = *(std.GeneStringBuffer**)self;
        // _Count GeneStrings are default-constructed at _Dest; the tag only selects the overload.
        std.AllocatorTag _Ignore_bounds = default(std.AllocatorTag);
        // The buffer pointer is cast straight to the allocator type, so the allocator is taken to
        // start at the buffer's own address.
        return UninitializedDefaultFillGeneStrings(_Dest, _Count, (std.GeneStringAllocator*)buffer, _Ignore_bounds);
    }
}
