/*
 * Low-level helpers that let managed code work directly on native vector-like buffers and objects
 * in unmanaged memory. They cover element lookup by base address plus index times a fixed stride,
 * iterator words that hold a container or element address, sized allocation and release, and
 * delete helpers that destroy contents before optionally freeing the block. Every buffer is read
 * through its first 8-byte word, which holds the address of element 0, and allocator and data
 * views are the same address reinterpreted. The casts show the nesting: a gene string is torn down
 * and moved as a string-variant buffer, and a string variant as an int buffer. The remaining
 * helpers serve the genetic-search population and individuals, random seeding, beam and slab
 * records, and a small choice of factors picked from h / b and fyk.
 */
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Binds the C runtime free under the name delete; free takes only a pointer, which arrives as
    /// its first argument, and the Delete helpers below pass the object's byte size alongside it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "free")]
    internal static extern unsafe void delete(void* pointer, ulong size);

    /// <summary>
    /// Unsized binding to the same free, for callers that hold only the pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "free")]
    internal static extern unsafe void delete(void* pointer);

    /// <summary>
    /// Stores the gene string buffer's own address, not an element address, in the iterator's first
    /// 8 bytes and returns the iterator so the call can be chained.
    /// </summary>
    internal static unsafe std.Block05.NativeBlock05* InitGeneStringIterator(std.Block05.NativeBlock05* iterator, std.GeneStringBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe void ReleaseGeneStringBuffer(std.GeneStringBuffer* buffer)
    {
        // Release is handed entirely to TidyGeneStringBuffer; nothing else is done here.
        TidyGeneStringBuffer(buffer);
    }

    /// <summary>
    /// Returns a pointer into the buffer's storage without copying the element, so writes through
    /// it change the buffer in place.
    /// </summary>
    internal static unsafe StringVariant* GetStringVariantAtAlt(std.StringVariantBuffer* buffer, ulong _Pos)
    {
        // Element 0's address is the buffer's first word; adding _Pos times the 24-byte element
        // size gives element _Pos, e.g. _Pos = 3 lands 72 bytes past the start. No bound check is
        // made, so _Pos must be below the element count.
        long address = (long)(_Pos * 24uL) + *(long*)buffer;
        return (StringVariant*)address;
    }

    /// <summary>
    /// Pairs with InitStringVariantIterator: the iterator's first word must already hold the owning
    /// buffer's address, which is read back and used as the allocator for default-filling _Count
    /// elements at _Dest.
    /// </summary>
    internal static unsafe StringVariant* CopyStringVariantsN(std.Block09.NativeBlock09* iterator, StringVariant* _Dest, ulong _Count)
    {
        // The stored word is the container's address, so it is cast back to the buffer type rather
        // than to an element pointer.
        std.StringVariantBuffer* buffer = (std.StringVariantBuffer*)*(long*)iterator;
        return UninitializedDefaultFillStringVariants(_Dest, _Count, (std.StringVariantAllocator*)buffer, default);
    }

    /// <summary>
    /// Must run before CopyStringVariantsN, which reads this stored container address back.
    /// </summary>
    internal static unsafe std.Block09.NativeBlock09* InitStringVariantIterator(std.Block09.NativeBlock09* iterator, std.StringVariantBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Same lookup as the 24-byte case but with a 4-byte int stride.
    /// </summary>
    internal static unsafe int* GetIntAtAlt(std.IntBuffer* buffer, ulong _Pos)
    {
        // For _Pos = 5 the result is 20 bytes past element 0; the position is not checked.
        long address = (long)(_Pos * 4uL) + *(long*)buffer;
        return (int*)address;
    }

    /// <summary>
    /// Copies the buffer's first word, the address of element 0, into the iterator, giving a begin
    /// position.
    /// </summary>
    internal static unsafe std.IntIterator* CopyIntBufferIterator(std.IntBuffer* buffer, std.IntIterator* iterator)
    {
        *(long*)iterator = *(long*)buffer;
        return iterator;
    }

    /// <summary>
    /// Const counterpart of CopyIntBufferIterator, with the same single-word copy.
    /// </summary>
    internal static unsafe std.IntConstIterator* CopyIntBufferConstIterator(std.IntBuffer* buffer, std.IntConstIterator* iterator)
    {
        *(long*)iterator = *(long*)buffer;
        return iterator;
    }

    /// <summary>
    /// The iterator records the int buffer itself, not an element, in its first word.
    /// </summary>
    internal static unsafe std.ao.__l2.aml* InitIntBufferIterator(std.ao.__l2.aml* iterator, std.IntBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Unsigned elements share the 4-byte stride of the int lookup, e.g. _Pos = 2 gives 8 bytes
    /// past element 0.
    /// </summary>
    internal static unsafe uint* GetUIntAt(std.UIntBuffer* buffer, ulong _Pos)
    {
        long address = (long)(_Pos * 4uL) + *(long*)buffer;
        return (uint*)address;
    }

    /// <summary>
    /// Reinterprets the buffer's address, so dereferencing the result yields the first-element
    /// address stored there; nothing is read at call time.
    /// </summary>
    internal static unsafe GeneString** AsGeneStringPointerPointer(std.GeneStringBufferBase* buffer)
    {
        return (GeneString**)buffer;
    }

    /// <summary>
    /// The allocator view is the same address as the buffer; no data is touched by the cast.
    /// </summary>
    internal static unsafe std.GeneStringAllocator* AsGeneStringAllocator(std.GeneStringBufferBase* buffer)
    {
        return (std.GeneStringAllocator*)buffer;
    }

    /// <summary>
    /// Default-fills _Count gene strings into uninitialized storage at _Dest, using the buffer's
    /// address as the allocator.
    /// </summary>
    internal static unsafe GeneString* CopyGeneStrings(std.GeneStringBuffer* buffer, GeneString* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillGeneStrings(_Dest, _Count, (std.GeneStringAllocator*)buffer, default);
    }

    /// <summary>
    /// Same reinterpretation as the gene string view, for string-variant buffers.
    /// </summary>
    internal static unsafe StringVariant** AsStringVariantPointerPointer(std.StringVariantBufferBase* buffer)
    {
        return (StringVariant**)buffer;
    }

    /// <summary>
    /// String-variant counterpart of CopyGeneStrings, with the same default fill at _Dest.
    /// </summary>
    internal static unsafe StringVariant* CopyStringVariants(std.StringVariantBuffer* buffer, StringVariant* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillStringVariants(_Dest, _Count, (std.StringVariantAllocator*)buffer, default);
    }

    /// <summary>
    /// Moves the iterator by _Off elements scaled by the 4-byte int size: _Off = 3 adds 12 bytes,
    /// _Off = -1 subtracts 4. The new position is not checked against any container.
    /// </summary>
    internal static unsafe std.IntIterator* AdvanceIntIterator(std.IntIterator* iterator, long _Off)
    {
        *(long*)iterator = *(long*)iterator + _Off * 4L;
        return iterator;
    }

    /// <summary>
    /// Stores _Parg as the position; _Pvector is ignored, so the iterator keeps no link to its
    /// container.
    /// </summary>
    internal static unsafe std.IntIterator* InitIntIterator(std.IntIterator* iterator, int* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)iterator = (long)_Parg;
        return iterator;
    }

    /// <summary>
    /// Const counterpart of AdvanceIntIterator with the same 4-byte scaling.
    /// </summary>
    internal static unsafe std.IntConstIterator* AdvanceIntConstIterator(std.IntConstIterator* iterator, long _Off)
    {
        *(long*)iterator = *(long*)iterator + _Off * 4L;
        return iterator;
    }

    /// <summary>
    /// Const counterpart of InitIntIterator; _Pvector is likewise ignored.
    /// </summary>
    internal static unsafe std.IntConstIterator* InitIntConstIterator(std.IntConstIterator* iterator, int* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)iterator = (long)_Parg;
        return iterator;
    }

    internal static unsafe uint** AsUIntPointerPointer(std.UIntBufferBase* buffer)
    {
        return (uint**)buffer;
    }

    /// <summary>
    /// Block24AV and the gene string allocator share one address, so this cast reads nothing.
    /// </summary>
    internal static unsafe std.GeneStringAllocator* AsGeneStringAllocatorFromBlock(std.Block24AV* buffer)
    {
        return (std.GeneStringAllocator*)buffer;
    }

    internal static unsafe std.GeneStringBufferData* AsGeneStringBufferData(std.GeneStringBufferBase* buffer)
    {
        return (std.GeneStringBufferData*)buffer;
    }

    /// <summary>
    /// Empty body: the buffer is left unchanged.
    /// </summary>
    internal static unsafe void ResetGeneStringAllocator(std.GeneStringBufferBase* buffer)
    {
    }

    /// <summary>
    /// The allocator argument is not used; release goes through DeallocateStorage with the same
    /// 24-byte element size that AllocateGeneStrings uses, and the sizes must stay in step.
    /// </summary>
    internal static unsafe void DeallocateGeneStrings(std.GeneStringAllocator* allocator, GeneString* _Ptr, ulong _Count)
    {
        DeallocateStorage(_Ptr, _Count, 24uL);
    }

    internal static unsafe std.StringVariantBufferData* AsStringVariantBufferData(std.StringVariantBufferBase* buffer)
    {
        return (std.StringVariantBufferData*)buffer;
    }

    /// <summary>
    /// Same address as the buffer, viewed as its allocator.
    /// </summary>
    internal static unsafe std.StringVariantAllocator* AsStringVariantAllocator(std.StringVariantBufferBase* buffer)
    {
        return (std.StringVariantAllocator*)buffer;
    }

    internal static unsafe std.UIntBufferData* AsUIntBufferData(std.UIntBufferBase* buffer)
    {
        return (std.UIntBufferData*)buffer;
    }

    internal static unsafe std.GeneStringBufferData* AsGeneStringBufferDataFromBlock(std.Block24AV* buffer)
    {
        return (std.GeneStringBufferData*)buffer;
    }

    internal static unsafe std.StringVariantBufferData* AsStringVariantBufferDataFromBlock(std.Block24AL* buffer)
    {
        return (std.StringVariantBufferData*)buffer;
    }

    internal static unsafe std.StringVariantAllocator* AsStringVariantAllocatorFromBlock(std.Block24AL* buffer)
    {
        return (std.StringVariantAllocator*)buffer;
    }

    /// <summary>
    /// The lg object is read as unsigned-buffer data at the same address.
    /// </summary>
    internal static unsafe std.UIntBufferData* AsUIntBufferDataFromLg(std.lg* allocator)
    {
        return (std.UIntBufferData*)allocator;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest through CopyIntElements, passing iterator as the result slot
    /// and returning it so the caller reads the end position from it.
    /// </summary>
    internal static unsafe std.IntConstIterator* CopyIntRange(std.IntConstIterator* iterator, std.IntIterator _First, std.IntIterator _Last, std.IntConstIterator _Dest)
    {
        CopyIntElements(iterator, _First, _Last, _Dest);
        return iterator;
    }

    /// <summary>
    /// Empty body; the tag only selects an overload.
    /// </summary>
    internal static void ResetTag(std.DefaultTagSuffix tag)
    {
    }

    /// <summary>
    /// Identity pass-through of the pointer.
    /// </summary>
    internal static unsafe std.IntBufferData* ForwardIntBufferData(std.IntBufferData* _Val)
    {
        return _Val;
    }

    internal static unsafe std.IntBufferData* ForwardIntBufferDataAlt(std.IntBufferData* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Default-fills _Count gene strings at _First; the allocator is passed on unchanged.
    /// </summary>
    internal static unsafe GeneString* FillGeneStrings(GeneString* _First, ulong _Count, std.GeneStringAllocator* _Al)
    {
        return UninitializedDefaultFillGeneStrings(_First, _Count, _Al, default);
    }

    /// <summary>
    /// String-variant counterpart of FillGeneStrings.
    /// </summary>
    internal static unsafe StringVariant* FillStringVariants(StringVariant* _First, ulong _Count, std.StringVariantAllocator* _Al)
    {
        return UninitializedDefaultFillStringVariants(_First, _Count, _Al, default);
    }

    /// <summary>
    /// Empty body: elements in [first, last) are left as they are.
    /// </summary>
    internal static unsafe void ConstructGeneStringRange(std.GeneStringBuffer* buffer, GeneString* first, GeneString* last)
    {
    }

    /// <summary>
    /// Copies [_First, _Last) into uninitialized storage at _Dest, with the buffer's address acting
    /// as the allocator.
    /// </summary>
    internal static unsafe void CopyGeneStringRange(std.GeneStringBuffer* buffer, GeneString* _First, GeneString* _Last, GeneString* _Dest)
    {
        UninitializedCopyGeneStrings(_First, _Last, _Dest, (std.GeneStringAllocator*)buffer);
    }

    /// <summary>
    /// Returns a constant cap; the buffer is not read. The same value is used by the other 24-byte
    /// element caps in this file.
    /// </summary>
    internal static unsafe ulong GetGeneStringMaxSize(std.GeneStringBuffer* buffer)
    {
        return 768614336404564650uL;
    }

    internal static unsafe GeneString* AllocateGeneStrings(std.GeneStringAllocator* allocator, ulong _Count)
    {
        // Allocates _Count elements of 24 bytes each. The element size here must match the one
        // passed to DeallocateStorage on release, and the 24-byte stride used when indexing.
        return (GeneString*)AllocateStorage(_Count, 24uL, true);
    }

    internal static unsafe std.GeneStringAllocator* ForwardGeneStringAllocator(std.GeneStringAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Empty body: the string variants in the range are not touched.
    /// </summary>
    internal static unsafe void ConstructStringVariantRange(std.StringVariantBuffer* buffer, StringVariant* first, StringVariant* last)
    {
    }

    /// <summary>
    /// String-variant counterpart of CopyGeneStringRange.
    /// </summary>
    internal static unsafe void CopyStringVariantRange(std.StringVariantBuffer* buffer, StringVariant* _First, StringVariant* _Last, StringVariant* _Dest)
    {
        UninitializedCopyStringVariants(_First, _Last, _Dest, (std.StringVariantAllocator*)buffer);
    }

    /// <summary>
    /// Same constant cap as the gene string case, matching the shared 24-byte element size.
    /// </summary>
    internal static unsafe ulong GetStringVariantMaxSize(std.StringVariantBuffer* buffer)
    {
        return 768614336404564650uL;
    }

    /// <summary>
    /// Allocates 24-byte elements; DeallocateStringVariants must release with the same size.
    /// </summary>
    internal static unsafe StringVariant* AllocateStringVariants(std.StringVariantAllocator* allocator, ulong _Count)
    {
        return (StringVariant*)AllocateStorage(_Count, 24uL, true);
    }

    /// <summary>
    /// The allocator is unused; the 24-byte size matches AllocateStringVariants.
    /// </summary>
    internal static unsafe void DeallocateStringVariants(std.StringVariantAllocator* allocator, StringVariant* _Ptr, ulong _Count)
    {
        DeallocateStorage(_Ptr, _Count, 24uL);
    }

    /// <summary>
    /// Empty body: the ints in [first, last) are left as they are.
    /// </summary>
    internal static unsafe void ConstructIntRange(std.IntBuffer* buffer, int* first, int* last)
    {
    }

    /// <summary>
    /// Allocator-level form of the same constant cap; the allocator is not read.
    /// </summary>
    internal static unsafe ulong GetGeneStringMaxSizeAlt(std.GeneStringAllocator* allocator)
    {
        return 768614336404564650uL;
    }

    internal static unsafe std.GeneStringAllocator* AsGeneStringAllocatorAlt(std.GeneStringBufferBase* buffer)
    {
        return (std.GeneStringAllocator*)buffer;
    }

    /// <summary>
    /// The tag is ignored; behaviour is identical to CopyGeneStringRange.
    /// </summary>
    internal static unsafe void CopyGeneStringRangeTagged(std.GeneStringBuffer* buffer, GeneString* _First, GeneString* _Last, GeneString* _Dest, std.DefaultTagSuffix tag)
    {
        UninitializedCopyGeneStrings(_First, _Last, _Dest, (std.GeneStringAllocator*)buffer);
    }

    internal static unsafe ulong GetStringVariantMaxSizeAlt(std.StringVariantAllocator* allocator)
    {
        return 768614336404564650uL;
    }

    internal static unsafe std.StringVariantAllocator* AsStringVariantAllocatorAlt(std.StringVariantBufferBase* buffer)
    {
        return (std.StringVariantAllocator*)buffer;
    }

    /// <summary>
    /// Empty body: nothing in the buffer changes.
    /// </summary>
    internal static unsafe void ResetStringVariantAllocator(std.StringVariantBufferBase* buffer)
    {
    }

    /// <summary>
    /// The tag is ignored; behaviour is identical to CopyStringVariantRange.
    /// </summary>
    internal static unsafe void CopyStringVariantRangeTagged(std.StringVariantBuffer* buffer, StringVariant* _First, StringVariant* _Last, StringVariant* _Dest, std.DefaultTagSuffix tag)
    {
        UninitializedCopyStringVariants(_First, _Last, _Dest, (std.StringVariantAllocator*)buffer);
    }

    internal static unsafe std.GeneStringAllocator* AsGeneStringAllocatorFromBlockAlt(std.Block24AV* buffer)
    {
        return (std.GeneStringAllocator*)buffer;
    }

    internal static unsafe std.StringVariantAllocator* AsStringVariantAllocatorFromBlockAlt(std.Block24AL* buffer)
    {
        return (std.StringVariantAllocator*)buffer;
    }

    internal static unsafe GeneString* ForwardGeneString(GeneString* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe StringVariant* ForwardStringVariant(StringVariant* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Reads the iterator's stored address and returns it as the element pointer, with no null or
    /// range check.
    /// </summary>
    internal static unsafe int* DerefIntIterator(std.IntIterator* _Iter)
    {
        return (int*)*(long*)_Iter;
    }

    internal static unsafe int* DerefIntConstIterator(std.IntConstIterator* _Iter)
    {
        return (int*)*(long*)_Iter;
    }

    /// <summary>
    /// Overwrites the iterator's stored address with _Right and returns the iterator for chaining.
    /// </summary>
    internal static unsafe std.IntConstIterator* AssignIntConstIterator(std.IntConstIterator* _Iter, int* _Right)
    {
        *(long*)_Iter = (long)_Right;
        return _Iter;
    }

    /// <summary>
    /// Destroys a gene string by tidying it as a string-variant buffer; the allocator is unused and
    /// the 24-byte slot itself stays allocated.
    /// </summary>
    internal static unsafe void DestroyGeneString(std.GeneStringAllocator* allocator, GeneString* _Ptr)
    {
        TidyStringVariantBuffer((std.StringVariantBuffer*)_Ptr);
    }

    internal static unsafe GeneString* ForwardGeneStringPtr(GeneString* _Src)
    {
        return _Src;
    }

    internal static unsafe std._Unused_parameter* ForwardUnusedParameter(std._Unused_parameter* parameter, std.DefaultTagSuffix* tag)
    {
        return parameter;
    }

    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest.
    /// </summary>
    internal static unsafe GeneString** AssignGeneStringPointer(GeneString** _Dest, GeneString* _Src)
    {
        *(long*)_Dest = (long)_Src;
        return _Dest;
    }

    internal static unsafe StringVariant* ForwardStringVariantPtr(StringVariant* _Src)
    {
        return _Src;
    }

    internal static unsafe StringVariant** AssignStringVariantPointer(StringVariant** _Dest, StringVariant* _Src)
    {
        *(long*)_Dest = (long)_Src;
        return _Dest;
    }

    /// <summary>
    /// Returns tag unchanged; first and last are not read.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardIteratorTag(std._Really_trivial_ptr_iterator_tag* tag, int** first, int** last)
    {
        return tag;
    }

    /// <summary>
    /// Tears the contents down first and then frees the 24-byte block only when bit 0 of flags is
    /// set: flags = 1 frees it, flags = 0 or 2 only clears the contents. The pointer is returned
    /// either way and must not be dereferenced after a free.
    /// </summary>
    internal static unsafe void* DeleteGeneString(GeneString* value, uint flags)
    {
        TidyStringVariantBuffer((std.StringVariantBuffer*)value);
        if ((flags & 1) != 0)
        {
            delete(value, 24uL);
        }

        return value;
    }

    /// <summary>
    /// Clears the gene string's contents without freeing its own slot.
    /// </summary>
    internal static unsafe void DestroyGeneStringValue(GeneString* value)
    {
        TidyStringVariantBuffer((std.StringVariantBuffer*)value);
    }

    /// <summary>
    /// Destruction of a string-variant buffer is only its tidy step.
    /// </summary>
    internal static unsafe void DestroyStringVariantBuffer(std.StringVariantBuffer* buffer)
    {
        TidyStringVariantBuffer(buffer);
    }

    internal static unsafe GeneString* ForwardGeneStringArg(GeneString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe StringVariant* ForwardStringVariantArg(StringVariant* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardIteratorTagAlt(std._Really_trivial_ptr_iterator_tag* tag, int** first, int** last)
    {
        return tag;
    }

    /// <summary>
    /// A string variant's contents are released as an int buffer; the allocator is unused.
    /// </summary>
    internal static unsafe void DestroyStringVariant(std.StringVariantAllocator* allocator, StringVariant* _Ptr)
    {
        TidyIntBuffer((std.IntBuffer*)_Ptr);
    }

    /// <summary>
    /// Transfers contents from source into _Ptr through MoveStringVariantBuffer; what source holds
    /// afterwards depends on that function.
    /// </summary>
    internal static unsafe void MoveGeneString(std.GeneStringAllocator* allocator, GeneString* _Ptr, GeneString* source)
    {
        MoveStringVariantBuffer((std.StringVariantBuffer*)_Ptr, (std.StringVariantBuffer*)source);
    }

    /// <summary>
    /// String-variant counterpart of MoveGeneString, moving through the int-buffer layout.
    /// </summary>
    internal static unsafe void MoveStringVariant(std.StringVariantAllocator* allocator, StringVariant* _Ptr, StringVariant* source)
    {
        MoveIntBuffer((std.IntBuffer*)_Ptr, (std.IntBuffer*)source);
    }

    /// <summary>
    /// Same two-step pattern as DeleteGeneString: tidy as an int buffer, then free the 24-byte
    /// block only if bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteStringVariant(StringVariant* value, uint flags)
    {
        TidyIntBuffer((std.IntBuffer*)value);
        if ((flags & 1) != 0)
        {
            delete(value, 24uL);
        }

        return value;
    }

    /// <summary>
    /// Assignment reuses the move path, so source is treated as movable, and target is returned for
    /// chaining.
    /// </summary>
    internal static unsafe GeneString* AssignGeneString(GeneString* target, GeneString* source)
    {
        MoveStringVariantBuffer((std.StringVariantBuffer*)target, (std.StringVariantBuffer*)source);
        return target;
    }

    /// <summary>
    /// Assignment of string variants also goes through the int-buffer move.
    /// </summary>
    internal static unsafe StringVariant* AssignStringVariant(StringVariant* target, StringVariant* source)
    {
        MoveIntBuffer((std.IntBuffer*)target, (std.IntBuffer*)source);
        return target;
    }

    /// <summary>
    /// Clears the variant's int-buffer contents; the variant's own slot is not freed.
    /// </summary>
    internal static unsafe void DestroyStringVariantRef(StringVariant* value)
    {
        TidyIntBuffer((std.IntBuffer*)value);
    }

    internal static unsafe std.StringVariantAllocator* ForwardStringVariantAllocator(std.StringVariantAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe std.IntAllocator* ForwardIntAllocator(std.IntAllocator* value)
    {
        return value;
    }

    /// <summary>
    /// Empty body: nothing is exchanged between the two allocators.
    /// </summary>
    internal static unsafe void SwapStringVariantAllocator(std.StringVariantBufferBase* allocator, std.StringVariantBufferBase* _Right)
    {
    }

    /// <summary>
    /// Empty body: nothing is exchanged between the two int buffer bases.
    /// </summary>
    internal static unsafe void SwapIntBufferBase(std.IntBufferBase* value, std.IntBufferBase* _Right)
    {
    }

    internal static unsafe GeneString* ForwardGeneStringRef(GeneString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe StringVariant* ForwardStringVariantRef(StringVariant* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.StringVariantAllocator* ForwardStringVariantAllocatorRef(std.StringVariantAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.StringVariantBuffer* ForwardStringVariantBufferRef(std.StringVariantBuffer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.IntAllocator* ForwardIntAllocatorRef(std.IntAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.IntBuffer* ForwardIntBufferRef(std.IntBuffer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.StringVariantAllocator* ForwardStringVariantAllocatorRefAlt(std.StringVariantAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the first 4 bytes of the population as its size, so that field must stay at offset 0
    /// of GAPopulation.
    /// </summary>
    internal static unsafe uint GetPopulationSize(GAPopulation* population)
    {
        return *(uint*)population;
    }

    /// <summary>
    /// Destroys the individual through DestroyGaIndividual, then frees its 88-byte block only when
    /// bit 0 of flags is set; the pointer is returned either way.
    /// </summary>
    internal static unsafe void* DeleteIndividual(GAIndividual* individual, uint flags)
    {
        DestroyGaIndividual(individual);
        if ((flags & 1) != 0)
        {
            delete(individual, 88uL);
        }

        return individual;
    }

    /// <summary>
    /// Same pattern for a population, with a 112-byte block.
    /// </summary>
    internal static unsafe void* DeletePopulation(GAPopulation* population, uint flags)
    {
        DestroyGaPopulation(population);
        if ((flags & 1) != 0)
        {
            delete(population, 112uL);
        }

        return population;
    }

    /// <summary>
    /// Clearing is delegated entirely to TidyUIntBuffer.
    /// </summary>
    internal static unsafe void ClearUIntBuffer(std.UIntBuffer* buffer)
    {
        TidyUIntBuffer(buffer);
    }

    /// <summary>
    /// Returns the first argument; _Al is not read.
    /// </summary>
    internal static unsafe std.UIntAllocator* ForwardUIntAllocator(std.UIntAllocator* allocator, std.UIntAllocator* _Al)
    {
        return allocator;
    }

    internal static unsafe uint** AsUIntPointerPointerAlt(std.UIntBufferBase* buffer)
    {
        return (uint**)buffer;
    }

    /// <summary>
    /// Same address as the buffer, viewed as its allocator.
    /// </summary>
    internal static unsafe std.UIntAllocator* AsUIntAllocatorAlt(std.UIntBufferBase* buffer)
    {
        return (std.UIntAllocator*)buffer;
    }

    internal static unsafe std.UIntAllocator* AsUIntAllocatorFromLgAlt(std.lg* allocator)
    {
        return (std.UIntAllocator*)allocator;
    }

    internal static unsafe std.UIntBufferData* AsUIntBufferDataAlt(std.UIntBufferBase* buffer)
    {
        return (std.UIntBufferData*)buffer;
    }

    internal static unsafe std.UIntAllocator* AsUIntAllocatorFromBase(std.UIntBufferBase* buffer)
    {
        return (std.UIntAllocator*)buffer;
    }

    /// <summary>
    /// Empty body: the buffer is left unchanged.
    /// </summary>
    internal static unsafe void ResetUIntAllocator(std.UIntBufferBase* buffer)
    {
    }

    /// <summary>
    /// Empty body: the unsigned values in the range are left as they are.
    /// </summary>
    internal static unsafe void ConstructUIntRange(std.UIntBuffer* buffer, uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// Constant cap for 4-byte elements; the buffer is not read. GetUIntAllocatorMaxSize and
    /// GetBeamDirectionMaxSize return the same value.
    /// </summary>
    internal static unsafe ulong GetUIntMaxSize(std.UIntBuffer* buffer)
    {
        return 4611686018427387903uL;
    }

    /// <summary>
    /// Allocates 4-byte elements; DeallocateUInts must release with the same size.
    /// </summary>
    internal static unsafe uint* AllocateUInts(std.UIntAllocator* allocator, ulong _Count)
    {
        return (uint*)AllocateStorage(_Count, 4uL, true);
    }

    /// <summary>
    /// The allocator is unused; the 4-byte size matches AllocateUInts.
    /// </summary>
    internal static unsafe void DeallocateUInts(std.UIntAllocator* allocator, uint* _Ptr, ulong _Count)
    {
        DeallocateStorage(_Ptr, _Count, 4uL);
    }

    internal static unsafe std.UIntBufferData* AsUIntBufferDataFromLgAlt(std.lg* allocator)
    {
        return (std.UIntBufferData*)allocator;
    }

    internal static unsafe std.UIntAllocator* AsUIntAllocatorFromLgBase(std.lg* allocator)
    {
        return (std.UIntAllocator*)allocator;
    }

    internal static unsafe ulong GetUIntAllocatorMaxSize(std.UIntAllocator* allocator)
    {
        return 4611686018427387903uL;
    }

    /// <summary>
    /// Empty body: nothing is constructed in [_First, _Last).
    /// </summary>
    internal static unsafe void ConstructUIntRangeWithAllocator(uint* _First, uint* _Last, std.UIntAllocator* _Al)
    {
    }

    internal static unsafe GAIndividual** ForwardIndividualPointer(GAIndividual** _Src)
    {
        return _Src;
    }

    internal static unsafe uint* ForwardUIntPointer(uint* _Src)
    {
        return _Src;
    }

    internal static unsafe std.UIntAllocator* ForwardUIntAllocatorRef(std.UIntAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Empty body; the tag only selects an overload.
    /// </summary>
    internal static unsafe void ConstructUIntRangeTagged(uint* first, uint* last, std.UIntAllocator* allocator, std.DefaultTagSuffix tag)
    {
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardIteratorTagUInt(std._Really_trivial_ptr_iterator_tag* tag, uint** first, uint** last)
    {
        return tag;
    }

    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest.
    /// </summary>
    internal static unsafe uint** AssignUIntPointer(uint** _Dest, uint* _Src)
    {
        *(long*)_Dest = (long)_Src;
        return _Dest;
    }

    /// <summary>
    /// Exchanges the two stored 8-byte addresses through a temporary; when _Left and _Right are the
    /// same slot, its value is unchanged.
    /// </summary>
    internal static unsafe void SwapIndividualPointers(GAIndividual** _Left, GAIndividual** _Right)
    {
        long saved = *(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = saved;
    }

    internal static unsafe GAIndividual** ForwardIndividualPointerRef(GAIndividual** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identical exchange to SwapIndividualPointers.
    /// </summary>
    internal static unsafe void SwapIndividualPointersAlt(GAIndividual** _Left, GAIndividual** _Right)
    {
        long saved = *(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = saved;
    }

    internal static unsafe GAIndividual*** ForwardIndividualPointerPointer(GAIndividual*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns tag unchanged; first and last are not read.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardIteratorTagIndividual(std._Really_trivial_ptr_iterator_tag* tag, GAIndividual*** first, GAIndividual*** last)
    {
        return tag;
    }

    /// <summary>
    /// Compares the pointed-to ints but returns a pointer, with the left one winning ties. Example:
    /// *_Left = 5, *_Right = 5 gives _Left; *_Left = 7, *_Right = 3 gives _Right.
    /// </summary>
    internal static unsafe int* MinIntPointer(int* _Left, int* _Right)
    {
        return (*_Right >= *_Left) ? _Left : _Right;
    }

    /// <summary>
    /// Also favours _Left on a tie. Example: *_Left = 3, *_Right = 7 gives _Right; equal values
    /// give _Left.
    /// </summary>
    internal static unsafe int* MaxIntPointer(int* _Left, int* _Right)
    {
        return (*_Left >= *_Right) ? _Left : _Right;
    }

    /// <summary>
    /// _time64 returns seconds since the Unix epoch and, when _Time is not null, also stores that
    /// value there.
    /// </summary>
    internal static unsafe long GetCurrentTime(long* _Time)
    {
        return _time64(_Time);
    }

    internal static unsafe void SeedRandom(std.mt19937_64* engine, ulong _X0)
    {
        // Seeds the engine through SeedMersenneTwister with the fixed multiplier constant. The same _X0 therefore
        // reproduces the same sequence, which keeps a genetic search run repeatable.
        SeedMersenneTwister((std.mersenne_twister*)engine, _X0, 6364136223846793005uL);
    }

    /// <summary>
    /// Destroys the beam through DestroyMultiSpanBeam, then frees its 4832-byte block only when bit
    /// 0 of flags is set. That size matches the stride used by GetMultiSpanBeamAt.
    /// </summary>
    internal static unsafe void* DeleteMultiSpanBeam(SgEngine.MultiSpanCompositeBeam* beam, uint flags)
    {
        DestroyMultiSpanBeam(beam);
        if ((flags & 1) != 0)
        {
            delete(beam, 4832uL);
        }

        return beam;
    }

    /// <summary>
    /// Empty body: this overload frees nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    internal static ulong ForwardLength(ulong _Len)
    {
        return _Len;
    }

    /// <summary>
    /// index is an int, but it is multiplied by a long constant, so the product is computed in 64
    /// bits. Index 2 gives 144 bytes past the list's first element, and no check is made on index.
    /// </summary>
    internal static unsafe SgEngine.TopfloorType* GetTopfloorAt(SgEngine.SgTopfloorList* list, int index)
    {
        long address = index * 72L + *(long*)list;
        return (SgEngine.TopfloorType*)address;
    }

    /// <summary>
    /// Slab records use a 112-byte stride, the same as GetSlabTypeAt.
    /// </summary>
    internal static unsafe SgEngine.SlabType* GetSlabAt(SgEngine.SgCompositeSlabList* list, int index)
    {
        long address = index * 112L + *(long*)list;
        return (SgEngine.SlabType*)address;
    }

    /// <summary>
    /// Returns 0 without reading tables, as do the B and C variants.
    /// </summary>
    internal static unsafe int GetDefaultCodeValueA(SgEngine.CodeTables* tables)
    {
        return 0;
    }

    internal static unsafe int GetDefaultCodeValueB(SgEngine.CodeTables* tables)
    {
        return 0;
    }

    internal static unsafe int GetDefaultCodeValueC(SgEngine.CodeTables* tables)
    {
        return 0;
    }

    /// <summary>
    /// The tables address is reinterpreted directly, so the steel profile list sits at offset 0 of
    /// the code tables.
    /// </summary>
    internal static unsafe SgEngine.SgSteelProfileList* AsSteelProfileList(SgEngine.CodeTables* tables)
    {
        return (SgEngine.SgSteelProfileList*)tables;
    }

    /// <summary>
    /// Stores the tables address in the beam's first 8 bytes, overwriting whatever was there
    /// before.
    /// </summary>
    internal static unsafe void SetBeamCodeTables(SgEngine.MultiSpanCompositeBeam* beam, SgEngine.CodeTables* tables)
    {
        *(long*)beam = (long)tables;
    }

    /// <summary>
    /// Chooses one of four results from two tests: whether h / b exceeds 1.2, and whether fyk
    /// equals exactly 460.0. For h = 300, b = 150 the ratio is 2.0, so the result is 0.21, or 0.13
    /// when fyk is 460. A ratio of 1.2 or less gives 0.34, or 0.21 when fyk is 460.
    /// </summary>
    internal static double GetShearFactor(double h, double b, double fyk)
    {
        // The negated comparisons send a NaN ratio (h = b = 0) down the not-greater branch, while
        // b = 0 with positive h gives +Infinity and the upper branch. fyk is compared exactly, so
        // 460.0001 counts as not 460.
        return (!(h / b > 1.2)) ? ((!(fyk == 460.0)) ? 0.34 : 0.21) : ((!(fyk == 460.0)) ? 0.21 : 0.13);
    }

    /// <summary>
    /// Same two tests as GetShearFactor, but the literals are floats widened to double, so the
    /// threshold is 1.2000000476837158 and the results carry float rounding. A ratio at or below
    /// the threshold gives about 0.49 (0.21 when fyk is 460); a ratio above it gives about 0.34
    /// (0.13 when fyk is 460).
    /// </summary>
    internal static double GetShearFactorSingle(double h, double b, double fyk)
    {
        // A double ratio of exactly 1.2 is below the widened threshold and takes the first branch
        // here, as it does in GetShearFactor. Only ratios between 1.2 and 1.2000000476837158 fall
        // on different sides in the two methods.
        return (!(h / b > (double)1.2000000476837158f)) ? ((!(fyk == 460.0)) ? 0.49000000953674316 : 0.20999999344348907)
            : ((!(fyk == 460.0)) ? 0.3400000035762787 : 0.12999999523162842);
    }

    /// <summary>
    /// No strength value is involved. h / b above 2.0 gives about 0.34, otherwise about 0.21. For h
    /// = 400, b = 180 the ratio is 2.22, giving 0.34; for h = 300, b = 150 the ratio is exactly
    /// 2.0, which is not above 2.0, so the result is 0.21.
    /// </summary>
    internal static double GetSimpleShearFactor(double h, double b)
    {
        return (!(h / b > 2.0)) ? 0.20999999344348907 : 0.3400000035762787;
    }

    /// <summary>
    /// Empty body: the decoder is left unchanged.
    /// </summary>
    internal static unsafe void ResetBuildingDecoder(SgEngine.SgBuildingDecoder* decoder)
    {
    }

    /// <summary>
    /// Release is delegated entirely to TidyColumnDesignValueTable.
    /// </summary>
    internal static unsafe void ReleaseColumnDesignValueTable(std.ColumnDesignValueTable* list)
    {
        TidyColumnDesignValueTable(list);
    }

    internal static unsafe void ReleaseColumnDesignValueBuffer(std.ColumnDesignValueBuffer* list)
    {
        TidyColumnDesignValueBuffer(list);
    }

    internal static unsafe std.ColumnDesignValueAllocator* ForwardColumnDesignValue(std.ColumnDesignValueAllocator* value)
    {
        return value;
    }

    /// <summary>
    /// Pairs with InitGeoBarIterator, whose stored container address is read back here and used as
    /// the allocator for default-filling _Count bars at _Dest.
    /// </summary>
    internal static unsafe SgEngine.GeoBar* CopyGeoBars(std.Block06.NativeBlock06* iterator, SgEngine.GeoBar* _Dest, ulong _Count)
    {
        std.GeoBarBuffer* list = (std.GeoBarBuffer*)*(long*)iterator;
        return UninitializedDefaultFillGeoBars(_Dest, _Count, (std.GeoBarAllocator*)list, default);
    }

    /// <summary>
    /// Must run before CopyGeoBars, which reads this stored container address back.
    /// </summary>
    internal static unsafe std.Block06.NativeBlock06* InitGeoBarIterator(std.Block06.NativeBlock06* iterator, std.GeoBarBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe void ReleaseGeoBarList(std.GeoBarBuffer* list)
    {
        TidyGeoBarBuffer(list);
    }

    /// <summary>
    /// Floor types use a 4-byte stride, e.g. _Pos = 3 gives 12 bytes past element 0.
    /// </summary>
    internal static unsafe SgEngine.FloorType* GetFloorTypeAt(std.FloorTypeBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 4uL) + *(long*)list;
        return (SgEngine.FloorType*)address;
    }

    internal static unsafe std.Block16.NativeBlock16* InitFloorTypeIterator(std.Block16.NativeBlock16* iterator, std.FloorTypeBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe void ReleaseFloorTypes(std.FloorTypeBuffer* list)
    {
        TidyFloorTypeBuffer(list);
    }

    /// <summary>
    /// Same stored-container pattern as CopyGeoBars, for geo bar variants set up by
    /// InitGeoBarVariantIterator.
    /// </summary>
    internal static unsafe SgEngine.GeoBarVariant* CopyGeoBarVariants(std.Block07.NativeBlock07* iterator, SgEngine.GeoBarVariant* _Dest, ulong _Count)
    {
        std.GeoBarVariantBuffer* list = (std.GeoBarVariantBuffer*)*(long*)iterator;
        return UninitializedDefaultFillGeoBarVariants(_Dest, _Count, (std.GeoBarVariantAllocator*)list, default);
    }

    internal static unsafe std.Block07.NativeBlock07* InitGeoBarVariantIterator(std.Block07.NativeBlock07* iterator, std.GeoBarVariantBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Steel columns use a 136-byte stride, so _Pos = 2 gives 272 bytes past element 0; the
    /// position is not checked.
    /// </summary>
    internal static unsafe SgEngine.SteelColumn* GetSteelColumnAt(std.SteelColumnBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 136uL) + *(long*)list;
        return (SgEngine.SteelColumn*)address;
    }

    /// <summary>
    /// Reads the buffer address stored by InitSteelColumnIterator and default-fills _Count columns
    /// at _Dest.
    /// </summary>
    internal static unsafe SgEngine.SteelColumn* CopySteelColumns(std.Block15.NativeBlock15* iterator, SgEngine.SteelColumn* _Dest, ulong _Count)
    {
        std.SteelColumnBuffer* list = (std.SteelColumnBuffer*)*(long*)iterator;
        return UninitializedDefaultFillSteelColumns(_Dest, _Count, (std.SteelColumnAllocator*)list, default);
    }

    internal static unsafe std.Block15.NativeBlock15* InitSteelColumnIterator(std.Block15.NativeBlock15* iterator, std.SteelColumnBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// The 4832-byte stride matches the block size freed by DeleteMultiSpanBeam; _Pos = 1 lands
    /// 4832 bytes past element 0.
    /// </summary>
    internal static unsafe SgEngine.MultiSpanCompositeBeam* GetMultiSpanBeamAt(std.MultiSpanBeamBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 4832uL) + *(long*)list;
        return (SgEngine.MultiSpanCompositeBeam*)address;
    }

    /// <summary>
    /// Reads the buffer address stored by InitMultiSpanBeamIterator and default-fills _Count beams
    /// at _Dest.
    /// </summary>
    internal static unsafe SgEngine.MultiSpanCompositeBeam* CopyMultiSpanBeams(std.Block13.NativeBlock13* iterator, SgEngine.MultiSpanCompositeBeam* _Dest, ulong _Count)
    {
        std.MultiSpanBeamBuffer* list = (std.MultiSpanBeamBuffer*)*(long*)iterator;
        return UninitializedDefaultFillMultiSpanBeams(_Dest, _Count, (std.MultiSpanBeamAllocator*)list, default);
    }

    internal static unsafe std.Block13.NativeBlock13* InitMultiSpanBeamIterator(std.Block13.NativeBlock13* iterator, std.MultiSpanBeamBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Single-span beams use an 872-byte stride, e.g. _Pos = 2 gives 1744 bytes past element 0.
    /// </summary>
    internal static unsafe SgEngine.SingleSpanCompositeBeam* GetSingleSpanBeamAt(std.SingleSpanBeamBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 872uL) + *(long*)list;
        return (SgEngine.SingleSpanCompositeBeam*)address;
    }

    /// <summary>
    /// Reads the buffer address stored by InitSingleSpanBeamIterator and default-fills _Count beams
    /// at _Dest.
    /// </summary>
    internal static unsafe SgEngine.SingleSpanCompositeBeam* CopySingleSpanBeams(std.Block14.NativeBlock14* iterator, SgEngine.SingleSpanCompositeBeam* _Dest, ulong _Count)
    {
        std.SingleSpanBeamBuffer* list = (std.SingleSpanBeamBuffer*)*(long*)iterator;
        return UninitializedDefaultFillSingleSpanBeams(_Dest, _Count, (std.SingleSpanBeamAllocator*)list, default);
    }

    internal static unsafe std.Block14.NativeBlock14* InitSingleSpanBeamIterator(std.Block14.NativeBlock14* iterator, std.SingleSpanBeamBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// IntMinMax entries use an 8-byte stride.
    /// </summary>
    internal static unsafe SgEngine.IntMinMax* GetIntMinMaxAt(std.IntMinMaxBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 8uL) + *(long*)list;
        return (SgEngine.IntMinMax*)address;
    }

    /// <summary>
    /// Reads the buffer address stored by InitIntMinMaxIterator and default-fills _Count entries at
    /// _Dest.
    /// </summary>
    internal static unsafe SgEngine.IntMinMax* CopyIntMinMaxs(std.Block08.NativeBlock08* iterator, SgEngine.IntMinMax* _Dest, ulong _Count)
    {
        std.IntMinMaxBuffer* list = (std.IntMinMaxBuffer*)*(long*)iterator;
        return UninitializedDefaultFillIntMinMaxs(_Dest, _Count, (std.IntMinMaxAllocator*)list, default);
    }

    internal static unsafe std.Block08.NativeBlock08* InitIntMinMaxIterator(std.Block08.NativeBlock08* iterator, std.IntMinMaxBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Beam directions use a 4-byte stride, matching the element size in AllocateBeamDirections.
    /// </summary>
    internal static unsafe SgEngine.BeamDirection* GetBeamDirectionAt(std.BeamDirectionBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 4uL) + *(long*)list;
        return (SgEngine.BeamDirection*)address;
    }

    /// <summary>
    /// Appends the value _Val points to at the end of the list through PushBackBeamDirection.
    /// </summary>
    internal static unsafe void AddBeamDirection(std.BeamDirectionBuffer* list, SgEngine.BeamDirection* _Val)
    {
        PushBackBeamDirection(list, _Val);
    }

    /// <summary>
    /// Appends the int _Val points to through PushBackInt.
    /// </summary>
    internal static unsafe void AddIntValue(std.IntBuffer* buffer, int* _Val)
    {
        PushBackInt(buffer, _Val);
    }

    /// <summary>
    /// Like the other iterator initializers, this one records the pointer buffer itself, not an
    /// element.
    /// </summary>
    internal static unsafe std.Block02.NativeBlock02* InitSteelColumnPtrIterator(std.Block02.NativeBlock02* iterator, std.SteelColumnPtrBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe std.at.__l2.amz* InitMultiSpanBeamPtrIterator(std.at.__l2.amz* iterator, std.MultiSpanBeamPtrBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe std.Block01.NativeBlock01* InitSingleSpanBeamPtrIterator(std.Block01.NativeBlock01* iterator, std.SingleSpanBeamPtrBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe std.Block04.NativeBlock04* InitSteelTypePtrIterator(std.Block04.NativeBlock04* iterator, std.SteelTypePtrBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    internal static unsafe std.Block03.NativeBlock03* InitProfileTypePtrIterator(std.Block03.NativeBlock03* iterator, std.ProfileTypePtrBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Same 4-byte computation as GetUIntAt.
    /// </summary>
    internal static unsafe uint* GetUIntAtAlt(std.UIntBuffer* buffer, ulong _Pos)
    {
        long address = (long)(_Pos * 4uL) + *(long*)buffer;
        return (uint*)address;
    }

    internal static unsafe std.aq.__l2.ane* InitUIntBufferIterator(std.aq.__l2.ane* iterator, std.UIntBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// 112-byte stride, the same as GetSlabAt.
    /// </summary>
    internal static unsafe SgEngine.SlabType* GetSlabTypeAt(std.SlabTypeBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 112uL) + *(long*)list;
        return (SgEngine.SlabType*)address;
    }

    /// <summary>
    /// 72-byte stride, the same as GetTopfloorAt.
    /// </summary>
    internal static unsafe SgEngine.TopfloorType* GetTopfloorTypeAt(std.TopfloorTypeBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 72uL) + *(long*)list;
        return (SgEngine.TopfloorType*)address;
    }

    /// <summary>
    /// Profile types use a 320-byte stride.
    /// </summary>
    internal static unsafe SgEngine.ProfileType* GetProfileTypeAt(std.ProfileTypeBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 320uL) + *(long*)list;
        return (SgEngine.ProfileType*)address;
    }

    internal static unsafe std.ar.__l2.cu* InitDoubleBufferIterator(std.ar.__l2.cu* iterator, std.DoubleBuffer* _This)
    {
        *(long*)iterator = (long)_This;
        return iterator;
    }

    /// <summary>
    /// Release is delegated entirely to TidyDoubleBuffer.
    /// </summary>
    internal static unsafe void ReleaseDoubleList(std.DoubleBuffer* list)
    {
        TidyDoubleBuffer(list);
    }

    internal static unsafe std.DoubleAllocator* ForwardDoubleAllocatorRef(std.DoubleAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Steel types use a 48-byte stride, e.g. _Pos = 2 gives 96 bytes past element 0.
    /// </summary>
    internal static unsafe SgEngine.SteelType* GetSteelTypeAt(std.SteelTypeBuffer* list, ulong _Pos)
    {
        long address = (long)(_Pos * 48uL) + *(long*)list;
        return (SgEngine.SteelType*)address;
    }

    internal static unsafe std.ColumnDesignValueBufferAllocator* AsColumnDesignValueBufferAllocator(std.ColumnDesignValueTableBase* buffer)
    {
        return (std.ColumnDesignValueBufferAllocator*)buffer;
    }

    /// <summary>
    /// Empty body: the table base is left unchanged.
    /// </summary>
    internal static unsafe void ResetColumnDesignValueTableBase(std.ColumnDesignValueTableBase* buffer)
    {
    }

    /// <summary>
    /// Unlike the default-fill helpers, this one copies *_Val into each of _Count uninitialized
    /// slots at _Dest, with the table's address acting as the allocator.
    /// </summary>
    internal static unsafe std.ColumnDesignValueBuffer* FillColumnDesignValueBuffers(std.ColumnDesignValueTable* list, std.ColumnDesignValueBuffer* _Dest, ulong _Count, std.ColumnDesignValueBuffer* _Val)
    {
        return UninitializedFillColumnDesignValueBuffers(_Dest, _Count, _Val, (std.ColumnDesignValueBufferAllocator*)list, default);
    }

    /// <summary>
    /// Same constant cap as the other 24-byte element types; the table is not read.
    /// </summary>
    internal static unsafe ulong GetColumnDesignValueBufferMaxSize(std.ColumnDesignValueTable* list)
    {
        return 768614336404564650uL;
    }

    internal static unsafe void DeallocateColumnDesignValueBuffers(std.ColumnDesignValueBufferAllocator* allocator, std.ColumnDesignValueBuffer* _Ptr, ulong _Count)
    {
        // These elements are 24 bytes each, matching AllocateColumnDesignValueBuffers.
        DeallocateStorage(_Ptr, _Count, 24uL);
    }

    /// <summary>
    /// Default-fills _Count design values at _Dest, using the buffer's address as the allocator.
    /// </summary>
    internal static unsafe SgEngine.ColumnDesignValue* CopyColumnDesignValues(std.ColumnDesignValueBuffer* list, SgEngine.ColumnDesignValue* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillColumnDesignValues(_Dest, _Count, (std.ColumnDesignValueAllocator*)list, default);
    }

    internal static unsafe SgEngine.GeoBar* CopyGeoBarsAlt(std.GeoBarBuffer* list, SgEngine.GeoBar* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillGeoBars(_Dest, _Count, (std.GeoBarAllocator*)list, default);
    }

    internal static unsafe SgEngine.FloorType** AsFloorTypePointerPointer(std.FloorTypeBufferBase* buffer)
    {
        return (SgEngine.FloorType**)buffer;
    }

    internal static unsafe SgEngine.FloorType** AsFloorTypePointerPointerAlt(std.FloorTypeBufferBase* buffer)
    {
        return (SgEngine.FloorType**)buffer;
    }

    /// <summary>
    /// Empty body: the buffer is left unchanged.
    /// </summary>
    internal static unsafe void ResetFloorTypeBuffer(std.FloorTypeBufferBase* buffer)
    {
    }

    /// <summary>
    /// Empty body: the floor types in the range are left as they are.
    /// </summary>
    internal static unsafe void ConstructFloorTypeRange(std.FloorTypeBuffer* list, SgEngine.FloorType* _First, SgEngine.FloorType* _Last)
    {
    }

    internal static unsafe SgEngine.GeoBarVariant* FillGeoBarVariants(std.GeoBarVariantBuffer* list, SgEngine.GeoBarVariant* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillGeoBarVariants(_Dest, _Count, (std.GeoBarVariantAllocator*)list, default);
    }

    internal static unsafe SgEngine.SteelColumn** AsSteelColumnPointerPointer(std.SteelColumnBufferBase* buffer)
    {
        return (SgEngine.SteelColumn**)buffer;
    }

    internal static unsafe SgEngine.SteelColumn* FillSteelColumns(std.SteelColumnBuffer* list, SgEngine.SteelColumn* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillSteelColumns(_Dest, _Count, (std.SteelColumnAllocator*)list, default);
    }

    internal static unsafe SgEngine.MultiSpanCompositeBeam** AsMultiSpanBeamPointerPointer(std.MultiSpanBeamBufferBase* buffer)
    {
        return (SgEngine.MultiSpanCompositeBeam**)buffer;
    }

    internal static unsafe SgEngine.MultiSpanCompositeBeam** AsMultiSpanBeamPointerPointerAlt(std.MultiSpanBeamBufferBase* buffer)
    {
        return (SgEngine.MultiSpanCompositeBeam**)buffer;
    }

    internal static unsafe SgEngine.MultiSpanCompositeBeam* FillMultiSpanBeams(std.MultiSpanBeamBuffer* list, SgEngine.MultiSpanCompositeBeam* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillMultiSpanBeams(_Dest, _Count, (std.MultiSpanBeamAllocator*)list, default);
    }

    internal static unsafe SgEngine.SingleSpanCompositeBeam** AsSingleSpanBeamPointerPointer(std.SingleSpanBeamBufferBase* buffer)
    {
        return (SgEngine.SingleSpanCompositeBeam**)buffer;
    }

    /// <summary>
    /// Empty body: the buffer is left unchanged.
    /// </summary>
    internal static unsafe void ResetSingleSpanBuffer(std.SingleSpanBeamBufferBase* buffer)
    {
    }

    internal static unsafe SgEngine.SingleSpanCompositeBeam* FillSingleSpanBeams(std.SingleSpanBeamBuffer* list, SgEngine.SingleSpanCompositeBeam* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillSingleSpanBeams(_Dest, _Count, (std.SingleSpanBeamAllocator*)list, default);
    }

    /// <summary>
    /// A constant cap distinct from the 24-byte and 4-byte caps; the list is not read.
    /// </summary>
    internal static unsafe ulong GetSingleSpanMaxSize(std.SingleSpanBeamBuffer* list)
    {
        return 21154523020309118uL;
    }

    internal static unsafe SgEngine.IntMinMax** AsIntMinMaxPointerPointer(std.IntMinMaxBufferBase* buffer)
    {
        return (SgEngine.IntMinMax**)buffer;
    }

    internal static unsafe SgEngine.IntMinMax** AsIntMinMaxPointerPointerAlt(std.IntMinMaxBufferBase* buffer)
    {
        return (SgEngine.IntMinMax**)buffer;
    }

    /// <summary>
    /// Empty body: the buffer is left unchanged.
    /// </summary>
    internal static unsafe void ResetIntMinMaxBuffer(std.IntMinMaxBufferBase* buffer)
    {
    }

    /// <summary>
    /// Empty body: entries in the range are left as they are.
    /// </summary>
    internal static unsafe void ConstructIntMinMaxRange(std.IntMinMaxBuffer* list, SgEngine.IntMinMax* _First, SgEngine.IntMinMax* _Last)
    {
    }

    internal static unsafe SgEngine.IntMinMax* FillIntMinMaxs(std.IntMinMaxBuffer* list, SgEngine.IntMinMax* _Dest, ulong _Count)
    {
        return UninitializedDefaultFillIntMinMaxs(_Dest, _Count, (std.IntMinMaxAllocator*)list, default);
    }

    internal static unsafe SgEngine.BeamDirection** AsBeamDirectionPointerPointer(std.BeamDirectionBufferBase* buffer)
    {
        return (SgEngine.BeamDirection**)buffer;
    }

    internal static unsafe SgEngine.BeamDirection** AsBeamDirectionPointerPointerAlt(std.BeamDirectionBufferBase* buffer)
    {
        return (SgEngine.BeamDirection**)buffer;
    }

    internal static unsafe std.BeamDirectionAllocator* AsBeamDirectionAllocator(std.BeamDirectionBufferBase* buffer)
    {
        return (std.BeamDirectionAllocator*)buffer;
    }

    internal static unsafe void ResetBeamDirectionBuffer(std.BeamDirectionBufferBase* buffer)
    {
    }

    internal static unsafe void ConstructBeamDirectionRange(std.BeamDirectionBuffer* list, SgEngine.BeamDirection* _First, SgEngine.BeamDirection* _Last)
    {
    }

    /// <summary>
    /// Same constant as the unsigned-int cap, both for 4-byte elements.
    /// </summary>
    internal static unsafe ulong GetBeamDirectionMaxSize(std.BeamDirectionBuffer* list)
    {
        return 4611686018427387903uL;
    }

    /// <summary>
    /// Allocates 4-byte elements; DeallocateBeamDirections must release with the same size.
    /// </summary>
    internal static unsafe SgEngine.BeamDirection* AllocateBeamDirections(std.BeamDirectionAllocator* allocator, ulong _Count)
    {
        return (SgEngine.BeamDirection*)AllocateStorage(_Count, 4uL, true);
    }

    internal static unsafe void DeallocateBeamDirections(std.BeamDirectionAllocator* allocator, SgEngine.BeamDirection* _Ptr, ulong _Count)
    {
        DeallocateStorage(_Ptr, _Count, 4uL);
    }

    /// <summary>
    /// The table base's first word is read as the address of its first inner double buffer.
    /// </summary>
    internal static unsafe std.DoubleBuffer** AsDoubleBufferPointerPointer(std.DoubleTableBase* buffer)
    {
        return (std.DoubleBuffer**)buffer;
    }

    internal static unsafe double** AsDoublePointerPointer(std.DoubleBufferBase* buffer)
    {
        return (double**)buffer;
    }

    internal static unsafe void ResetDoubleBuffer(std.DoubleBufferBase* buffer)
    {
    }

    internal static unsafe SgEngine.SlabType** AsSlabTypePointerPointer(std.SlabTypeBufferBase* buffer)
    {
        return (SgEngine.SlabType**)buffer;
    }

    internal static unsafe SgEngine.TopfloorType** AsTopfloorTypePointerPointer(std.TopfloorTypeBufferBase* buffer)
    {
        return (SgEngine.TopfloorType**)buffer;
    }

    internal static unsafe SgEngine.ProfileType** AsProfileTypePointerPointer(std.ProfileTypeBufferBase* buffer)
    {
        return (SgEngine.ProfileType**)buffer;
    }

    internal static unsafe void ConstructDoubleRange(std.DoubleBuffer* list, double* _First, double* _Last)
    {
    }

    /// <summary>
    /// Copies *_Val into each of _Count uninitialized doubles at _Dest, with the list's address
    /// acting as the allocator.
    /// </summary>
    internal static unsafe double* FillDoubles(std.DoubleBuffer* list, double* _Dest, ulong _Count, double* _Val)
    {
        return UninitializedFillDoubles(_Dest, _Count, _Val, (std.DoubleAllocator*)list, default);
    }

    internal static unsafe SgEngine.SteelType** AsSteelTypePointerPointer(std.SteelTypeBufferBase* buffer)
    {
        return (SgEngine.SteelType**)buffer;
    }

    internal static unsafe std.ColumnDesignValueAllocator* AsColumnDesignValueAllocator(std.ColumnDesignValueBufferBase* buffer)
    {
        return (std.ColumnDesignValueAllocator*)buffer;
    }

    /// <summary>
    /// Empty body: the buffer is left unchanged.
    /// </summary>
    internal static unsafe void ResetColumnDesignBuffer(std.ColumnDesignValueBufferBase* buffer)
    {
    }

    internal static unsafe std.ColumnDesignValueBufferAllocator* AsColumnDesignValueBufferAllocatorFromBlock(std.Block24AS* buffer)
    {
        return (std.ColumnDesignValueBufferAllocator*)buffer;
    }

    /// <summary>
    /// Allocator-level form of the same constant cap; the allocator is not read.
    /// </summary>
    internal static unsafe ulong GetColumnDesignValueBufferMaxSizeAlt(std.ColumnDesignValueBufferAllocator* allocator)
    {
        return 768614336404564650uL;
    }

    internal static unsafe std.ColumnDesignValueBuffer** AsColumnDesignValueBufferPointerPointer(std.ColumnDesignValueTableBase* buffer)
    {
        return (std.ColumnDesignValueBuffer**)buffer;
    }

    internal static unsafe std.ColumnDesignValueBufferAllocator* AsColumnDesignValueBufferAllocatorFromBase(std.ColumnDesignValueTableBase* buffer)
    {
        return (std.ColumnDesignValueBufferAllocator*)buffer;
    }

    /// <summary>
    /// Allocates 24-byte inner buffers, the size DeallocateColumnDesignValueBuffers releases with.
    /// </summary>
    internal static unsafe std.ColumnDesignValueBuffer* AllocateColumnDesignValueBuffers(std.ColumnDesignValueBufferAllocator* allocator, ulong _Count)
    {
        return (std.ColumnDesignValueBuffer*)AllocateStorage(_Count, 24uL, true);
    }

    /// <summary>
    /// Empty body: the design values in the range are left as they are.
    /// </summary>
    internal static unsafe void ConstructColumnDesignRange(std.ColumnDesignValueBuffer* list, SgEngine.ColumnDesignValue* _First, SgEngine.ColumnDesignValue* _Last)
    {
    }
}
