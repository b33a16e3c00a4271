internal partial class Module1
{
    /// <summary>
    /// Returns the tag pointer it was given and never reads first or last, so the range arguments
    /// serve only to pick this overload by pointer type. PassThroughSteelIterator,
    /// PassThroughProfileIterator, PassThroughUintIterator, PassThroughDoubleIterator,
    /// PassThroughColumnIterator and PassThroughDoubleCursor work the same way for their own
    /// element types.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughBeamIterator(std._Really_trivial_ptr_iterator_tag* tag, SgEngine.SingleSpanCompositeBeam*** first, SgEngine.SingleSpanCompositeBeam*** last)
    {
        return tag; 
    }
    
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughSteelIterator(std._Really_trivial_ptr_iterator_tag* tag, SgEngine.SteelType*** first, SgEngine.SteelType*** last)
    {
        return tag; 
    }
    
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughProfileIterator(std._Really_trivial_ptr_iterator_tag* tag, SgEngine.ProfileType*** first, SgEngine.ProfileType*** last)
    {
        return tag; 
    }
    
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughUintIterator(std._Really_trivial_ptr_iterator_tag* tag, uint** first, uint** last)
    {
        return tag; 
    }
    
    /// <summary>
    /// Returns _Src unchanged and copies no double, so writes through the result land in the
    /// caller's own storage.
    /// </summary>
    internal static unsafe double* IdentityDoublePtr(double* _Src)
    {
    	return (_Src);
    }
    
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughDoubleIterator(std._Really_trivial_ptr_iterator_tag* tag, double** first, double** last)
    {
        return tag; 
    }
    
    /// <summary>
    /// Writes _Src into the slot at _Dest and then returns _Dest itself, so a caller can keep
    /// working on the same slot. _Dest must point to writable storage. AssignColumnPointer and
    /// AssignDoubleBufferPointer follow the same pattern.
    /// </summary>
    internal static unsafe double** AssignDoublePointer(double** _Dest, double* _Src)
    {
    	*_Dest = _Src;
    	return (_Dest);
    }
    
    internal static unsafe ColumnDesignValueBuffer* IdentityColumnDesignValueBufferPtr(ColumnDesignValueBuffer* _Val)
    {
    	return (_Val);
    }
    
    /// <summary>
    /// A default forward_iterator_tag is built only to select the forward-iterator overload of
    /// AssignColumnDesignValueRange and carries no data. The half-open range [_First, _Last) is
    /// handed over as given, including an empty range where _First equals _Last.
    /// </summary>
    internal static unsafe void CopyColumnRange(ColumnDesignValueBuffer* self, SgEngine.ColumnDesignValue* _First, SgEngine.ColumnDesignValue* _Last)
    {
        std.forward_iterator_tag ignored = default(std.forward_iterator_tag);
        AssignColumnDesignValueRange(self, _First, _Last, ignored);
    }
    
    /// <summary>
    /// The empty body means a swap along this path exchanges no allocator state.
    /// NoOpColumnDesignValueAllocatorSwapWithTag behaves the same way.
    /// </summary>
    internal static unsafe void NoOpColumnDesignValueAllocatorSwap(ColumnDesignValueAllocator* _Left, ColumnDesignValueAllocator* _Right)
    {
    }
    
    /// <summary>
    /// TidyColumnDesignValueBuffer always runs first, and then bit 0 of flags alone decides whether
    /// delete also receives self, with 24. For example, flags 1 tidies and frees, flags 0 only
    /// tidies, and flags 2 also only tidies because other bits are ignored. self is returned in
    /// every case, so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteColumnDesignValueBuffer(ColumnDesignValueBuffer* self, uint flags)
    {
    	TidyColumnDesignValueBuffer(self);
    	if ((flags & 1) != 0)
    		delete(self, 24ul);
        return self; 
    }
    
    /// <summary>
    /// Uses the same order as the other Delete* helpers: DestroySingleSpanBeam clears the contents
    /// before delete can run, so an object is never freed with its contents still live. Here delete
    /// receives 872.
    /// </summary>
    internal static unsafe void* DeleteSingleSpanBeam(SgEngine.SingleSpanCompositeBeam* self, uint flags)
    {
    	DestroySingleSpanBeam(self);
    	if ((flags & 1) != 0)
    		delete(self, 872ul);
        return self; 
    }
    
    /// <summary>
    /// GeoBar form of the same two-step delete, with 456 passed to delete. With flags 0 the storage
    /// stays in place for the caller.
    /// </summary>
    internal static unsafe void* DeleteGeoBar(SgEngine.GeoBar* self, uint flags)
    {
        DestroyGeoBar(self);
        if ((flags & 1) != 0)
            delete(self, 456ul);
        return self; 
    }
    
    /// <summary>
    /// Forwards directly to TidyGeoBarVariantBuffer. The five Release* helpers after it do the
    /// same, each for its own buffer type.
    /// </summary>
    internal static unsafe void ReleaseGeoBarVariantBuffer(std.GeoBarVariantBuffer* self)
    {
    	TidyGeoBarVariantBuffer(self);
    }
    
    internal static unsafe void ReleaseSteelColumnBuffer(std.SteelColumnBuffer* self)
    {
    	TidySteelColumnBuffer(self);
    }
    
    internal static unsafe void ReleaseMultiSpanBeamBuffer(std.MultiSpanBeamBuffer* self)
    {
    	TidyMultiSpanBeamBuffer(self);
    }
    
    internal static unsafe void ReleaseSingleSpanBeamBuffer(std.SingleSpanBeamBuffer* self)
    {
    	TidySingleSpanBeamBuffer(self);
    }
    
    internal static unsafe void ReleaseIntMinMaxBuffer(std.IntMinMaxBuffer* self)
    {
    	TidyIntMinMaxBuffer(self);
    }
    
    internal static unsafe void ReleaseBeamDirectionBuffer(std.BeamDirectionBuffer* self)
    {
    	TidyBeamDirectionBuffer(self);
    }
    
    /// <summary>
    /// std.gn is cast to std.UIntBuffer and tidied as one. That cast only holds while gn begins
    /// with the UIntBuffer layout. ReleaseAox relies on the same cast for std.aox.
    /// </summary>
    internal static unsafe void ReleaseGn(std.gn* self)
    {
    	TidyUIntBuffer((std.UIntBuffer*)(self));
    }
    
    /// <summary>
    /// Shaped like a copy constructor, but it ignores _Al and returns self, so no state moves from
    /// _Al. PassThroughDoubleBufferAllocator, PassThroughDoubleAllocator and
    /// PassThroughWideCharAllocator behave identically.
    /// </summary>
    internal static unsafe ColumnDesignValueAllocator* PassThroughColumnDesignValueAllocator(ColumnDesignValueAllocator* self, ColumnDesignValueAllocator* _Al)
    {
    	return (self);
    }
    
    internal static unsafe void ReleaseAox(std.aox* self)
    {
    	TidyUIntBuffer((std.UIntBuffer*)(self));
    }
    
    /// <summary>
    /// Leaves the aox untouched, as does NoOpAoxReset. Releasing the storage goes through
    /// ReleaseAox instead.
    /// </summary>
    internal static unsafe void NoOpAoxCleanup(std.aox* self)
    {// do nothing at all
    }
    
    internal static unsafe void NoOpAoxReset(std.aox* self)
    {// do nothing at all
    }
    
    /// <summary>
    /// The Identity* helpers return their argument unchanged and copy nothing. Because of that, the
    /// result aliases the caller's object.
    /// </summary>
    internal static unsafe SgEngine.GeoBar* IdentityGeoBar(SgEngine.GeoBar* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SgEngine.GeoBarVariant* IdentityGeoBarVariant(SgEngine.GeoBarVariant* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe ColumnDesignValueBuffer* IdentityColumnDesignValueBuffer(ColumnDesignValueBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe double* IdentityDouble(double* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SgEngine.SingleSpanCompositeBeam* IdentitySingleSpanBeam(SgEngine.SingleSpanCompositeBeam* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    /// <summary>
    /// The allocator argument is never read, and the single-argument DestroyGeoBarVariant does the
    /// work, so every allocator instance gives the same result. DestroySteelColumn and
    /// DestroyMultiSpanBeam follow this shape.
    /// </summary>
    internal static unsafe void DestroyGeoBarVariant(GeoBarVariantAllocator* allocator, SgEngine.GeoBarVariant* _Ptr)
    {// destroy a GeoBarVariant
    	DestroyGeoBarVariant(_Ptr);
    }
    
    internal static unsafe void DestroySteelColumn(SteelColumnAllocator* allocator, SgEngine.SteelColumn* _Ptr)
    {// destroy a SteelColumn
    	DestroySteelColumn(_Ptr);
    }
    
    internal static unsafe void DestroyMultiSpanBeam(MultiSpanBeamAllocator* allocator, SgEngine.MultiSpanCompositeBeam* _Ptr)
    {// destroy a MultiSpanCompositeBeam
    	DestroyMultiSpanBeam(_Ptr);
    }
    
    /// <summary>
    /// Copy-constructs into the raw slot _Ptr from source without consulting the allocator. Unlike
    /// ConstructSteelColumn, there is no catch here, so an exception from CopyGeoBar reaches the
    /// caller directly. ConstructGeoBarVariant has the same shape.
    /// </summary>
    internal static unsafe void ConstructGeoBar(GeoBarAllocator* allocator, SgEngine.GeoBar* _Ptr, SgEngine.GeoBar* source)
    {// construct a GeoBar from source
    	CopyGeoBar(_Ptr, source);
    }
    
    internal static unsafe void ConstructGeoBarVariant(GeoBarVariantAllocator* allocator, SgEngine.GeoBarVariant* _Ptr, SgEngine.GeoBarVariant* source)
    {// construct a GeoBarVariant from source
    	CopyGeoBarVariant(_Ptr, source);
    }
    
    internal static unsafe void ConstructSteelColumn(SteelColumnAllocator* allocator, SgEngine.SteelColumn* _Ptr, SgEngine.SteelColumn* source)
    {// construct a SteelColumn from source
    	// p keeps the target address so the catch block can still name the slot after an exception
    	// thrown part-way through the copy.
    	SgEngine.SteelColumn* p = _Ptr;
    	try
    	{ 
    		CopySteelColumn(_Ptr, source);
    	}
    	catch
    	{	// release partially constructed object, and rethrow exception
    		// delete receives p and _Ptr, which hold the same address. The bare throw then
    		// rethrows the original exception with its stack intact, so callers see the copy
    		// failure itself.
    		delete(p, _Ptr);
    		throw;
    	}
    }
    
    internal static unsafe void ConstructMultiSpanBeam(MultiSpanBeamAllocator* allocator, SgEngine.MultiSpanCompositeBeam* _Ptr, SgEngine.MultiSpanCompositeBeam* source)
    {// construct a MultiSpanCompositeBeam from source
    	// Mirrors ConstructSteelColumn for MultiSpanCompositeBeam: the same copy, and the same
    	// release-and-rethrow when CopyMultiSpanBeam throws.
    	SgEngine.MultiSpanCompositeBeam* p = _Ptr;
    	try
    	{ 
    		CopyMultiSpanBeam(_Ptr, source);
    	}
    	catch
    	{// release partially constructed object, and rethrow exception
    		delete(p, _Ptr);
    		throw;
    	}
    }
    
    /// <summary>
    /// Returns _Src as is; nothing is converted despite the pointer name.
    /// </summary>
    internal static unsafe SgEngine.ColumnDesignValue* IdentityColumnDesignValue(SgEngine.ColumnDesignValue* _Src)
    {	// convert pointer to _Src
    	return (_Src);
    }
    
    /// <summary>
    /// Tag-taking form of the empty swap. The AllocatorTag value is only an overload selector and
    /// is never read.
    /// </summary>
    internal static unsafe void NoOpColumnDesignValueAllocatorSwapWithTag(ColumnDesignValueAllocator* left, ColumnDesignValueAllocator* right, AllocatorTag tag)
    {
    }
    
    /// <summary>
    /// The GeoBarVariant contents are destroyed first, and delete, given 272, runs only when bit 0
    /// of flags is set.
    /// </summary>
    internal static unsafe void* DeleteGeoBarVariant(SgEngine.GeoBarVariant* self, uint flags)
    {
        DestroyGeoBarVariant(self);
        if ((flags & 1) != 0)
            delete(self, 272ul);
        return self; 
    }
    
    /// <summary>
    /// Same two-step delete for SteelColumn, with 136 passed to delete when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteSteelColumn(SgEngine.SteelColumn* self, uint flags)
    {
    	DestroySteelColumn(self);
    	if ((flags & 1) != 0)
    		delete(self, 136ul);
        return self; 
    }
    
    /// <summary>
    /// Returns self for operator-&gt; style access. The five Identity*Allocator helpers after it
    /// and the five *PtrAllocatorAlt helpers do exactly the same.
    /// </summary>
    internal static unsafe GeoBarVariantAllocator* IdentityGeoBarVariantAllocator(GeoBarVariantAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe SteelColumnAllocator* IdentitySteelColumnAllocator(SteelColumnAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe MultiSpanBeamAllocator* IdentityMultiSpanBeamAllocator(MultiSpanBeamAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe SingleSpanBeamAllocator* IdentitySingleSpanBeamAllocator(SingleSpanBeamAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe IntMinMaxAllocator* IdentityIntMinMaxAllocator(IntMinMaxAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe BeamDirectionAllocator* IdentityBeamDirectionAllocator(BeamDirectionAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe std.SteelColumnPtrAllocator* IdentitySteelColumnPtrAllocatorAlt(std.SteelColumnPtrAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe std.MultiSpanBeamPtrAllocator* IdentityMultiSpanBeamPtrAllocatorAlt(std.MultiSpanBeamPtrAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe std.SingleSpanBeamPtrAllocator* IdentitySingleSpanBeamPtrAllocatorAlt(std.SingleSpanBeamPtrAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe std.SteelTypePtrAllocator* IdentitySteelTypePtrAllocatorAlt(std.SteelTypePtrAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    internal static unsafe std.ProfileTypePtrAllocator* IdentityProfileTypePtrAllocatorAlt(std.ProfileTypePtrAllocator* self)
    {// return pointer for operator->
    	return (self);
    }
    
    /// <summary>
    /// All DoubleTable teardown is delegated to TidyDoubleTable; nothing else is released here.
    /// </summary>
    internal static unsafe void DestroyDoubleTable(std.DoubleTable* self)
    {
    	TidyDoubleTable(self);
    }
    
    internal static unsafe std.DoubleBufferAllocator* PassThroughDoubleBufferAllocator(std.DoubleBufferAllocator* self, std.DoubleBufferAllocator* _Al)
    {
    	return (self);
    }
    
    /// <summary>
    /// Reads the start of DoubleTableBase as the slot holding the first DoubleBuffer pointer,
    /// casting through DoubleBufferAllocator. This only holds while that pointer sits at offset 0
    /// of the base.
    /// </summary>
    internal static unsafe std.DoubleBuffer** DoubleBufferFirstPtr(std.DoubleTableBase* self)
    {
        return (std.DoubleBuffer**)((std.DoubleBufferAllocator*)self);
    }
    
    /// <summary>
    /// The same address is reinterpreted as the allocator. DoubleBufferAllocatorFromBaseAlt,
    /// DoubleBufferAllocatorFromBlock and DoubleBufferAllocatorFromBlockAlt return the same kind of
    /// cast, so allocator, data and base all share one address.
    /// </summary>
    internal static unsafe std.DoubleBufferAllocator* DoubleBufferAllocatorFromBase(std.DoubleTableBase* self)
    {
    	return ((std.DoubleBufferAllocator*)(self));
    }
    
    internal static unsafe DoubleAllocator* PassThroughDoubleAllocator(DoubleAllocator* self, DoubleAllocator* _Al)
    {
    	return (self);
    }
    
    /// <summary>
    /// Assigning one buffer base to another copies nothing at this level. The NoOp*BufferBaseAssign
    /// helpers that follow, including NoOpDoubleBufferBaseAssign, are equally empty.
    /// </summary>
    internal static unsafe void NoOpGeoBarVariantBufferBaseAssign(std.GeoBarVariantBufferBase* self, std.GeoBarVariantBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpSteelColumnBufferBaseAssign(std.SteelColumnBufferBase* self, std.SteelColumnBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpMultiSpanBeamBufferBaseAssign(std.MultiSpanBeamBufferBase* self, std.MultiSpanBeamBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpSingleSpanBeamBufferBaseAssign(std.SingleSpanBeamBufferBase* self, std.SingleSpanBeamBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpIntMinMaxBufferBaseAssign(std.IntMinMaxBufferBase* self, std.IntMinMaxBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpBeamDirectionBufferBaseAssign(std.BeamDirectionBufferBase* self, std.BeamDirectionBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpSteelColumnPtrBufferBaseAssign(std.SteelColumnPtrBufferBase* self, std.SteelColumnPtrBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpMultiSpanBeamPtrBufferBaseAssign(std.MultiSpanBeamPtrBufferBase* self, std.MultiSpanBeamPtrBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpSingleSpanBeamPtrBufferBaseAssign(std.SingleSpanBeamPtrBufferBase* self, std.SingleSpanBeamPtrBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpSteelTypePtrBufferBaseAssign(std.SteelTypePtrBufferBase* self, std.SteelTypePtrBufferBase* _Right)
    {
    }
    
    internal static unsafe void NoOpProfileTypePtrBufferBaseAssign(std.ProfileTypePtrBufferBase* self, std.ProfileTypePtrBufferBase* _Right)
    {
    }
    
    internal static unsafe std.DoubleBufferAllocator* DoubleBufferAllocatorFromBlock(Block24AT* self)
    {
    	return ((std.DoubleBufferAllocator*)(self));
    }
    
    /// <summary>
    /// Reinterprets the base as DoubleTableData at the same address, so the data block must also
    /// start at offset 0. DoubleTableDataFromBlock does the same starting from Block24AT.
    /// </summary>
    internal static unsafe std.DoubleTableData* DoubleTableDataFromBase(std.DoubleTableBase* self)
    {
        return (std.DoubleTableData*)((std.DoubleBufferAllocator*)self);
    }
    
    internal static unsafe std.DoubleBufferAllocator* DoubleBufferAllocatorFromBaseAlt(std.DoubleTableBase* self)
    {
        return ((std.DoubleBufferAllocator*)(self));
    }
    
    /// <summary>
    /// Releasing the table base does nothing here; element cleanup goes through DestroyDoubleTable.
    /// </summary>
    internal static unsafe void NoOpDoubleTableBaseRelease(std.DoubleTableBase* self)
    {
    }
    
    internal static unsafe void NoOpDoubleBufferBaseAssign(std.DoubleBufferBase* self, std.DoubleBufferBase* _Right)
    {
    }
    
    /// <summary>
    /// A fixed ceiling that does not depend on self. MaxDoubleBufferCountAlt returns the identical
    /// value, so both limits agree.
    /// </summary>
    internal static unsafe ulong MaxDoubleBufferCount(std.DoubleTable* self)
    {	// return maximum possible length of sequence
    	return (768614336404564650UL);
    }
    
    /// <summary>
    /// Passes _Count together with 24, the same stride GetDoubleBufferAt steps by, to
    /// AllocateStorage. For _Count 4 that covers 96 bytes at that stride. The block comes back as
    /// raw slots, so each element still has to be constructed.
    /// </summary>
    internal static unsafe std.DoubleBuffer* AllocateDoubleBuffers(std.DoubleBufferAllocator* self, ulong _Count)
    {	// attempt to allocate storage for _Count elements
    	return (std.DoubleBuffer*)(AllocateStorage(_Count, 24ul, true));
    }
    
    /// <summary>
    /// Give this the _Count that AllocateDoubleBuffers received, since DeallocateStorage is told
    /// both the count and the 24 per element.
    /// </summary>
    internal static unsafe void DeallocateDoubleBuffers(std.DoubleBufferAllocator* self, std.DoubleBuffer* _Ptr, ulong _Count)
    {	// deallocate storage for _Count elements at _Ptr
    	DeallocateStorage(_Ptr, _Count, 24ul);
    }
    
    internal static unsafe std.DoubleTableData* DoubleTableDataFromBlock(Block24AT* self)
    {
        return (std.DoubleTableData*)((std.DoubleBufferAllocator*)self);
    }
    
    internal static unsafe std.DoubleBufferAllocator* DoubleBufferAllocatorFromBlockAlt(Block24AT* self)
    {
        return ((std.DoubleBufferAllocator*)(self));
    }
    
    internal static unsafe ulong MaxDoubleBufferCountAlt(std.DoubleBufferAllocator* allocator)
    {	// return maximum possible length of sequence
    	return (768614336404564650UL);
    }
    
    /// <summary>
    /// The Forward* helpers return their argument untouched. Nothing is copied or moved, so the
    /// result aliases the caller's object.
    /// </summary>
    internal static unsafe SgEngine.GeoBar* ForwardGeoBar(SgEngine.GeoBar* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SgEngine.GeoBarVariant* ForwardGeoBarVariant(SgEngine.GeoBarVariant* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SgEngine.SteelColumn* ForwardSteelColumn(SgEngine.SteelColumn* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SgEngine.MultiSpanCompositeBeam* ForwardMultiSpanBeam(SgEngine.MultiSpanCompositeBeam* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe ColumnDesignValueAllocator* ForwardColumnDesignValueAllocator(ColumnDesignValueAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe GeoBarVariantAllocator* ForwardGeoBarVariantAllocator(GeoBarVariantAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.GeoBarVariantBuffer* ForwardGeoBarVariantBuffer(std.GeoBarVariantBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SteelColumnAllocator* ForwardSteelColumnAllocator(SteelColumnAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SteelColumnBuffer* ForwardSteelColumnBuffer(std.SteelColumnBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe MultiSpanBeamAllocator* ForwardMultiSpanBeamAllocator(MultiSpanBeamAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.MultiSpanBeamBuffer* ForwardMultiSpanBeamBuffer(std.MultiSpanBeamBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SingleSpanBeamAllocator* ForwardSingleSpanBeamAllocator(SingleSpanBeamAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SingleSpanBeamBuffer* ForwardSingleSpanBeamBuffer(std.SingleSpanBeamBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe IntMinMaxAllocator* ForwardIntMinMaxAllocator(IntMinMaxAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.IntMinMaxBuffer* ForwardIntMinMaxBuffer(std.IntMinMaxBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe BeamDirectionAllocator* ForwardBeamDirectionAllocator(BeamDirectionAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.BeamDirectionBuffer* ForwardBeamDirectionBuffer(std.BeamDirectionBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SteelColumnPtrAllocator* ForwardSteelColumnPtrAllocator(std.SteelColumnPtrAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SteelColumnPtrBuffer* ForwardSteelColumnPtrBuffer(std.SteelColumnPtrBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.MultiSpanBeamPtrAllocator* ForwardMultiSpanBeamPtrAllocator(std.MultiSpanBeamPtrAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.MultiSpanBeamPtrBuffer* ForwardMultiSpanBeamPtrBuffer(std.MultiSpanBeamPtrBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SingleSpanBeamPtrAllocator* ForwardSingleSpanBeamPtrAllocator(std.SingleSpanBeamPtrAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SingleSpanBeamPtrBuffer* ForwardSingleSpanBeamPtrBuffer(std.SingleSpanBeamPtrBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SteelTypePtrAllocator* ForwardSteelTypePtrAllocator(std.SteelTypePtrAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.SteelTypePtrBuffer* ForwardSteelTypePtrBuffer(std.SteelTypePtrBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.ProfileTypePtrAllocator* ForwardProfileTypePtrAllocator(std.ProfileTypePtrAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.ProfileTypePtrBuffer* ForwardProfileTypePtrBuffer(std.ProfileTypePtrBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    /// <summary>
    /// Moves [_First, _Last) into uninitialized slots starting at _Dest through
    /// UninitializedMoveDoubleBuffers, with the table itself cast to serve as the
    /// DoubleBufferAllocator. The return value is whatever that routine yields.
    /// </summary>
    internal static unsafe std.DoubleBuffer* MoveDoubleBufferRange(std.DoubleTable* self, std.DoubleBuffer* _First, std.DoubleBuffer* _Last, std.DoubleBuffer* _Dest)
    {// copy [_First, _Last) to raw array at _Dest
    	return (UninitializedMoveDoubleBuffers(_First, _Last, _Dest, (std.DoubleBufferAllocator*)self));
    }
    
    internal static unsafe DoubleAllocator* ForwardDoubleAllocator(DoubleAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.DoubleBuffer* ForwardDoubleBuffer(std.DoubleBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    /// <summary>
    /// Pointer arithmetic scales _Off by the size of ColumnDesignValue, so an _Off of 3 advances
    /// three whole elements and a negative _Off steps back. Nothing checks that the result stays
    /// inside the buffer.
    /// </summary>
    internal static unsafe void AdvanceColumnPointer(SgEngine.ColumnDesignValue** _Where, long _Off)
    {	// increment pointer by integer
    	*_Where += _Off;
    }
    
    /// <summary>
    /// Like the other pass-through tag helpers, it returns tag and leaves the column range unread.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughColumnIterator(std._Really_trivial_ptr_iterator_tag* tag, SgEngine.ColumnDesignValue** first, SgEngine.ColumnDesignValue** last)
    {
        return tag; 
    }
    
    internal static unsafe SgEngine.ColumnDesignValue** AssignColumnPointer(SgEngine.ColumnDesignValue** _Dest, SgEngine.ColumnDesignValue* _Src)
    {
    	*_Dest = _Src;
    	return (_Dest);
    }
    
    internal static unsafe GeoBarVariantAllocator* ForwardGeoBarVariantAllocatorRef(GeoBarVariantAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SteelColumnAllocator* ForwardSteelColumnAllocatorRef(SteelColumnAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe MultiSpanBeamAllocator* ForwardMultiSpanBeamAllocatorRef(MultiSpanBeamAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe SingleSpanBeamAllocator* ForwardSingleSpanBeamAllocatorRef(SingleSpanBeamAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe IntMinMaxAllocator* ForwardIntMinMaxAllocatorRef(IntMinMaxAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe BeamDirectionAllocator* ForwardBeamDirectionAllocatorRef(BeamDirectionAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.DoubleBufferAllocator* ForwardDoubleBufferAllocatorRef(std.DoubleBufferAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe DoubleAllocator* ForwardDoubleAllocatorRefAlt(DoubleAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    /// <summary>
    /// Performs the same step as AdvanceColumnPointer; the random_access_iterator_tag only chooses
    /// this overload.
    /// </summary>
    internal static unsafe void AdvanceColumnPointerTagged(SgEngine.ColumnDesignValue** _Where, long _Off, std.random_access_iterator_tag tag)
    {	// increment pointer by integer
    	*_Where += _Off;
    }
    
    /// <summary>
    /// Returns _Src unchanged; ForwardDoubleBufferPtr and ForwardDoubleBufferTarget do the same.
    /// </summary>
    internal static unsafe std.DoubleBuffer* ForwardDoubleBufferSource(std.DoubleBuffer* _Src)
    {	// convert pointer to _Src
    	return (_Src);
    }
    
    internal static unsafe std.DoubleBuffer* ForwardDoubleBufferPtr(std.DoubleBuffer* _Ptr)
    {// convert pointer to _Ptr
    	return (_Ptr);
    }
    
    internal static unsafe std.DoubleBuffer** AssignDoubleBufferPointer(std.DoubleBuffer** _Dest, std.DoubleBuffer* _Src)
    {
    	*_Dest = _Src;
    	return (_Dest);
    }
    
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughDoubleCursor(std._Really_trivial_ptr_iterator_tag* tag, double** first, double** last)
    {
        return tag; 
    }
    
    /// <summary>
    /// The allocator is ignored. TidyDoubleBuffer clears the element's contents, but the slot
    /// itself stays allocated for its owning buffer.
    /// </summary>
    internal static unsafe void DestroyDoubleBufferElement(std.DoubleBufferAllocator* allocator, std.DoubleBuffer* _Ptr)
    {// destroy a Value
    	TidyDoubleBuffer(_Ptr);
    }
    
    /// <summary>
    /// TidyDoubleBuffer always runs; delete with 24 follows only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteDoubleBuffer(std.DoubleBuffer* self, uint flags)
    {
    	TidyDoubleBuffer(self);
        if ((flags & 1) != 0)
            delete(self, 24ul);
        return self; 
    }
    
    /// <summary>
    /// Same release-and-rethrow shape as ConstructSteelColumn, here around CopyDoubleBuffer.
    /// </summary>
    internal static unsafe void ConstructDoubleBuffer(std.DoubleBufferAllocator* allocator, std.DoubleBuffer* _Ptr, std.DoubleBuffer* source)
    {// construct an element from source
    	std.DoubleBuffer* p = _Ptr;
    	try
    	{ 
    		CopyDoubleBuffer(_Ptr, source);
    	}
    	catch
    	{
    		// release partially constructed object, and rethrow exception
    		delete(p, _Ptr);
    		throw;
    	}
    }
    
    internal static unsafe std.DoubleBuffer* ForwardDoubleBufferTarget(std.DoubleBuffer* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    /// <summary>
    /// Copies a single UTF-16 code unit, so a surrogate pair needs two calls.
    /// </summary>
    internal static unsafe void CopyWideChar(char* _Left, char* _Right)
    {	// copy to _Left from _Right
    	*_Left = *_Right;
    }
    
    /// <summary>
    /// memmove copes with overlapping source and destination and returns its destination, so the
    /// result is _First1 cast back to sbyte*. A _Count of 0 moves nothing.
    /// </summary>
    internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
    {	// copy _Count bytes
    	return ((sbyte*)(memmove(_First1, _First2, _Count)));
    }
    
    /// <summary>
    /// Keeps only the low 8 bits as a signed byte: 65 gives 65, 200 gives -56, and -1 stays -1.
    /// </summary>
    internal static unsafe sbyte NarrowMetaToSbyte(int* _Meta)
    {	// convert eof to char_type
    	return ((sbyte)(*_Meta));
    }
    
    /// <summary>
    /// The value goes through byte before widening, so negative chars map into 128..255. For
    /// example, sbyte -1 reads as 255 and never as -1, which keeps real data apart from the -1 end
    /// marker that ReadByteFromFile checks.
    /// </summary>
    internal static unsafe int ReadByteValue(sbyte* _Ch)
    {	// convert char_type to int_type
    	return ((byte)(*_Ch));
    }
    
    /// <summary>
    /// Maps -1 to 0 and passes every other value through unchanged; 65 stays 65.
    /// </summary>
    internal static unsafe int ReadMetaOrEof(int* _Meta)
    {	// convert eof to int_type
    	return *_Meta == -1 ? 0 : *_Meta;
    }
    
    /// <summary>
    /// fgetc returns -1 at end of file or on error, and only then is false returned, with *_Byte
    /// left untouched. Any other result, 0..255, is narrowed, so 255 is stored as -1 and the call
    /// still succeeds.
    /// </summary>
    internal static unsafe bool ReadByteFromFile(sbyte* _Byte, _iobuf* _File)
    {	// get a byte from _File
    	int _Meta = fgetc(_File);
    	if (_Meta == -1)
    		return (false);
    	*_Byte = (sbyte)(_Meta);
    	return (true);
    }
    
    /// <summary>
    /// fputc writes the byte as an unsigned char and returns that value. Writing -1 therefore
    /// returns 255 and counts as success; only fputc's own -1 failure result gives false.
    /// </summary>
    internal static unsafe bool WriteByteToFile(sbyte _Byte, _iobuf* _File)
    {	// put a byte to _File
    	return (fputc(_Byte, _File) != -1);
    }
    
    /// <summary>
    /// The byte cast turns -1 into 255, because ungetc refuses to push back the value -1 itself.
    /// false comes back only when ungetc reports -1.
    /// </summary>
    internal static unsafe bool UngetByteFromFile(sbyte* _Byte, _iobuf* _File)
    {	// put _Byte back to input
    	return (ungetc((byte)(*_Byte), _File) != -1);
    }
    
    /// <summary>
    /// The first 8 bytes of SgDatabase are read as the CodeTables pointer with no null check, so a
    /// handle cleared by ClearSgDatabaseHandle yields null.
    /// </summary>
    internal static unsafe SgEngine.CodeTables* GetCodeTables(SgEngine.SgDatabase* self)
    {// return pointer for operator->
    	return (*(SgEngine.CodeTables**)self);
    }
    
    /// <summary>
    /// SgBuildingDecoder keeps its CodeTables pointer at offset 0 as well. Storing a new pointer
    /// here neither frees nor destroys the one it replaces.
    /// </summary>
    internal static unsafe void SetCodeTables(SgEngine.SgBuildingDecoder* self, SgEngine.CodeTables* codeTables)
    {
        // store pointer to tables
    	*(SgEngine.CodeTables**)self = codeTables;
    }
    
    /// <summary>
    /// _localtime64 returns a tm that the C runtime owns and reuses, so copy any needed fields
    /// before the next call. It returns null for a time it cannot convert.
    /// </summary>
    internal static unsafe tm* LocalTimeFromUnix(long* _Time)
    {	// convert to calendar time and adjust to local
    	return (_localtime64(_Time));
    }
    
    /// <summary>
    /// _time64 returns the seconds since the Unix epoch and, when _Time is not null, also writes
    /// that value to *_Time.
    /// </summary>
    internal static unsafe long CurrentUnixTime(long* _Time)
    {	// get calendar time
    	return (_time64(_Time));
    }
    
    /// <summary>
    /// Hands self to fjs and does nothing else.
    /// </summary>
    internal static unsafe void ShutdownGaMaster(GAMaster* self)
    {
        fjs(self);
    }
    
    /// <summary>
    /// Reads the first 4 bytes of the individual as an int and reinterprets the bits as uint, so -1
    /// becomes 4294967295 while 7 stays 7.
    /// </summary>
    internal static unsafe uint ReadIndividualKey(GAIndividual* self)
    {
        return (uint)*(int*)self;
    }
    
    /// <summary>
    /// Passes the constant 3 with mat and matScore to hmt; self is never read.
    /// </summary>
    internal static unsafe void ApplyCustomMaterialScore(GACustomOperation* self, SgEngine.MaterialScore* mat, c.ex* matScore)
    {
        hmt(3, mat, matScore);
    }
    
    /// <summary>
    /// DestroySgDatabaseContents releases the CodeTables the handle points to before the handle
    /// itself is deleted with 8 when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteSgDatabase(SgEngine.SgDatabase* self, uint flags)
    {
        DestroySgDatabaseContents(self);
        if ((flags & 1) != 0)
            delete(self, 8ul);
        return self;
    }
    
    /// <summary>
    /// Contents are destroyed first; delete, with 192, runs only for flags with bit 0 set.
    /// </summary>
    internal static unsafe void* DeleteGaMaster(GAMaster* self, uint flags)
    {
        DestroyGaMasterContents(self);
        if ((flags & 1) != 0)
            delete(self, 192ul);
        return self;
    }
    
    /// <summary>
    /// Same two-step delete for GACustomOperation, passing 248 to delete when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteGaCustomOperation(GACustomOperation* self, uint flags)
    {
        DestroyGaCustomOperation(self);
        if ((flags & 1) != 0)
            delete(self, 248ul);
        return self;
    }
    
    /// <summary>
    /// Two positions compare equal exactly when their first 8 bytes, the stored node pointers,
    /// match.
    /// </summary>
    internal static unsafe bool GzEquals(std.gz* self, std.gz* _Right)
    {	// check if *this == _Right
    	return (*(long*)self == *(long*)_Right);
    }
    
    /// <summary>
    /// Adds 16 bytes to the stored node pointer to reach the ha inside the node, so a node at 4096
    /// yields 4112. NodeHeaderOf and NodeHeaderOfCz use the same offset.
    /// </summary>
    internal static unsafe std.ha* NodeHeaderAddress(std.gz* self)
    {	// return reference for operator*
    	return ((std.ha*)(*(long*)self + 16));
    }
    
    /// <summary>
    /// InsertKeyNode performs the insertion, and the same _Where pointer is handed back. Any
    /// position information therefore comes from what InsertKeyNode stores through _Where.
    /// </summary>
    internal static unsafe std.gz* InsertKeyValue(std.hb* self, std.gz* _Where, std.ByteString* _Keyval)
    {	// insert and return insertion location
    	InsertKeyNode(self,_Where,_Keyval);
    	return _Where;
    }
    
    /// <summary>
    /// Releasing an ih does nothing; NoOpIlRelease and NoOpWideStringValueRelease are likewise
    /// empty.
    /// </summary>
    internal static unsafe void NoOpIhRelease(std.ih* self)
    {// do nothing at all
    }
    
    internal static unsafe void NoOpIlRelease(std.il* self)
    {// do nothing at all
    }
    
    internal static unsafe void NoOpWideStringValueRelease(std.WideStringValue* self)
    {// do nothing at all
    }
    
    internal static unsafe std.ha* ForwardHa(std.ha* _Val)
    {	// return reference
    	return (_Val);
    }
    
    internal static unsafe std.ha* NodeHeaderOf(std.gz* self)
    {	// return reference for operator*
    	return ((std.ha*)(*(long*)self + 16));
    }
    
    /// <summary>
    /// Copies the 8-byte node pointer from ke into _Val and returns _Val, so both now refer to the
    /// same node. CopyKeToCz does the same into a cz.
    /// </summary>
    internal static unsafe std.gz* CopyKeNode(std.ke* self, std.gz* _Val)
    {	// copy constructor
    	*(long*)_Val = *(long*)self;
    	return (_Val);
    }
    
    internal static unsafe void NoOpWideStringBxtyRelease(std.WideStringValue._Bxty* self)
    {// do nothing at all
    }
    
    /// <summary>
    /// Reinterprets the ih at the same address as a WideStringValue, so the string value must sit
    /// at offset 0. The Alt form and the il versions do the same.
    /// </summary>
    internal static unsafe std.WideStringValue* ReinterpretIhAsWideStringValue(std.ih* self)
    {// return pointer for operator->
    	return ((std.WideStringValue*)(self));
    }
    
    /// <summary>
    /// Returns the sbyte pointer kept in the first 8 bytes; ReadAphString reads std.aph the same
    /// way.
    /// </summary>
    internal static unsafe sbyte* ReadStringPointer(std.aqc* self)
    {// return stored pointer
    	return (*(sbyte**)self);
    }
    
    /// <summary>
    /// Inequality is decided purely by the stored node pointers; EqualsCz is its exact complement.
    /// </summary>
    internal static unsafe bool NotEqualsCz(std.cz* self, std.cz* _Right)
    {	// check if *this != _Right
    	return (*(long*)self != *(long*)_Right);
    }
    
    internal static unsafe std.ha* NodeHeaderOfCz(std.cz* self)
    {	// return reference for operator*
    	return ((std.ha*)(*(long*)self + 16));
    }
    
    /// <summary>
    /// Only the node pointer is written, and _List is ignored, so the resulting position holds no
    /// reference to its list. SetCzNodeAndList and SetLrNodeAndList behave identically.
    /// </summary>
    internal static unsafe std.gz* SetNodeAndList(std.gz* to, std.lo* _Pnode, std.lp* _List)
    {	// construct from node pointer and list pointer
    	*(std.lo**)to = _Pnode;
    	return to;
    }
    
    /// <summary>
    /// Exposes the lq's first 8 bytes as the lo pointer slot, so writes through the result change
    /// the lq itself.
    /// </summary>
    internal static unsafe std.lo** ReinterpretLqAsLo(std.lq* self)
    {// return reference to operator*
    	return ((std.lo**)(self));
    }
    
    internal static unsafe std.lp* ReinterpretLqAsLp(std.lq* self)
    {// return pointer to operator->
    	return ((std.lp*)self);
    }
    
    /// <summary>
    /// Negates ByteStringsEqual; the ls object is not consulted for the comparison.
    /// </summary>
    internal static unsafe bool KeyNotEquals(std.ls* self, std.ByteString* _Keyval1, std.ByteString* _Keyval2)
    {
    	return (!ByteStringsEqual(_Keyval1,_Keyval2));
    }
    
    internal static unsafe std.WideStringValue* ReinterpretIlAsWideStringValue(std.il* self)
    {// return pointer for operator->
    	return ((std.WideStringValue*)(self));
    }
    
    internal static unsafe std.WideCharAllocator* PassThroughWideCharAllocator(std.WideCharAllocator* self, std.WideCharAllocator* _Al)
    {	// copy constructor
    	return (self);
    }
    
    internal static unsafe std.WideStringValue* ReinterpretIhAsWideStringValueAlt(std.ih* self)
    {
        return ((std.WideStringValue*)(self));
    }
    
    /// <summary>
    /// The wide-char allocator is taken to live at the same address as the ih; the il forms further
    /// down make the same assumption.
    /// </summary>
    internal static unsafe std.WideCharAllocator* ReinterpretIhAsWideCharAllocator(std.ih* self)
    {
        return ((std.WideCharAllocator*)(self));
    }
    
    internal static unsafe std.WideCharAllocator* ReinterpretIhAsWideCharAllocatorAlt(std.ih* self)
    {
        return ((std.WideCharAllocator*)(self));
    }
    
    internal static unsafe void NoOpIhCleanup(std.ih* self)
    {// do nothing at all
    }
    
    internal static unsafe sbyte* ReadAphString(std.aph* self)
    {	// return pointer to object
    	return (*(sbyte**)self);
    }
    
    /// <summary>
    /// Stores _Parg at offset 0 and ignores _Pstring. Only the pointer is kept, not the text, so
    /// the key text must outlive this target. AssignAphPointer works the same way.
    /// </summary>
    internal static unsafe std.aqc* AssignAqcString(std.aqc* target, sbyte* _Parg, std._Container_base0* _Pstring)
    {
    	*(sbyte**)target = _Parg; // store reference to key value
    	return (target);
    }
    
    /// <summary>
    /// Uses 2 per element, matching AllocateWideChars, so free a block with the same _Count it was
    /// allocated with.
    /// </summary>
    internal static unsafe void DeallocateWideBuffer(std.WideCharAllocator* to, char* _Ptr, ulong _Count)
    {// deallocate storage for _Count elements
    	DeallocateStorage(_Ptr, _Count, 2ul);
    }
    
    internal static unsafe std.lp* ReinterpretBlock16DAsLp(Block16D* self)
    {// return pointer to operator->
    	return (((std.lp*)self));
    }
    
    internal static unsafe bool EqualsCz(std.cz* self, std.cz* _Right)
    {	// check if *this == _Right
    	return (*(long*)self == *(long*)_Right);
    }
    
    internal static unsafe std.cz* SetCzNodeAndList(std.cz* to, std.lo* _Pnode, std.lp* _List)
    {	// construct from node pointer and list pointer
    	*(std.lo**)to = _Pnode;
    	return to;
    }
    
    /// <summary>
    /// Reinterprets the ls as its ByteStringEqualTo at the same address; equality then goes through
    /// ByteStringsEqual.
    /// </summary>
    internal static unsafe std.ByteStringEqualTo* ReinterpretLsAsByteStringEqualTo(std.ls* self)
    {
    	return ((std.ByteStringEqualTo*)self);
    }
    
    /// <summary>
    /// The ls object is read as a ByteStringHash at the same address, and the hash value itself
    /// comes from HashByteString.
    /// </summary>
    internal static unsafe ulong KeyHashOf(std.ls* self, std.ByteString* _Keyval)
    {
    	return HashByteString((std.ByteStringHash*)self, _Keyval);
    }
    
    internal static unsafe bool KeyEqualsWithEqualTo(std.ByteStringEqualTo* self, std.ByteString* _Left, std.ByteString* _Right)
    {
    	return (ByteStringsEqual(_Left,_Right));
    }
    
    internal static unsafe std.WideStringValue* ReinterpretIlAsWideStringValueAlt(std.il* self)
    {
        return (std.WideStringValue*)((std.ih*)self);
    }
    
    internal static unsafe std.WideCharAllocator* ReinterpretIlAsWideCharAllocator(std.il* self)
    {
        return ((std.WideCharAllocator*)(self));
    }
    
    internal static unsafe std.WideCharAllocator* ReinterpretIlAsWideCharAllocatorAlt(std.il* self)
    {
        return ((std.WideCharAllocator*)(self));
    }
    
    internal static unsafe std.aph* AssignAphPointer(std.aph* target, sbyte* _Parg, std._Container_base0* _Pstring)
    {
    	*(sbyte**)target = _Parg; // store reference to key value
    	return (target);
    }
    
    /// <summary>
    /// A fixed upper bound that does not depend on self; MaxWideCharCount returns a bound one
    /// larger.
    /// </summary>
    internal static unsafe ulong MaxHjCount(std.hj* self)
    {	// return maximum possible length of sequence
    	return (9223372036854775806UL);
    }
    
    /// <summary>
    /// Passes _Count with 2 per char to AllocateStorage, the size of a C# char, so 10 chars take 20
    /// bytes.
    /// </summary>
    internal static unsafe char* AllocateWideChars(std.WideCharAllocator* to, ulong _Count)
    {// allocate storage for _Count elements
    	return ((char*)AllocateStorage(_Count, 2ul, true));
    }
    
    /// <summary>
    /// Takes the base pointer from self's first 8 bytes and adds _Pos * 8, so _Pos 5 gives base +
    /// 40. Nothing checks _Pos against the number of nodes.
    /// </summary>
    internal static unsafe std.mo* NodeAtIndex(std.mn* self, ulong _Pos)
    {// return pointer to node at given offset
    	return (((std.mo*)(((long)(_Pos * 8) + *(long*)self))));
    }
    
    internal static unsafe std.lr* SetLrNodeAndList(std.lr* to, std.lo* _Pnode, std.lp* _List)
    {	// construct from node pointer and list pointer
    	*(std.lo**)to = _Pnode;
    	return to;
    }
    
    internal static unsafe std.cz* CopyKeToCz(std.ke* self, std.cz* _Val)
    {	// copy constructor
    	*(long*)_Val = *(long*)self;
    	return (_Val);
    }
    
    /// <summary>
    /// These reinterpret helpers return the same address under another type, so each target type
    /// must begin at offset 0 of its source.
    /// </summary>
    internal static unsafe std.mq* ReinterpretMpAsMq(std.mp* self)
    {// return pointer to operator->
    	return (((std.mq*)self));
    }
    
    internal static unsafe std.ByteStringEqualTo* ReinterpretMqAsByteStringEqualTo(std.mq* self)
    {// return pointer to operator->
    	return (((std.ByteStringEqualTo*)self));
    }
    
    internal static unsafe std.ByteStringHash* ReinterpretLsAsByteStringHash(std.ls* self)
    {// return pointer to operator->
    	return (((std.ByteStringHash*)self));
    }
    
    internal static unsafe ulong MaxWideCharCount(std.WideCharAllocator* allocator)
    {	// return maximum possible length of sequence
    	return (9223372036854775807UL);
    }
    
    internal static unsafe std.mo** ReinterpretMsAsMoPtr(std.ms* self)
    {// return reference to operator*
    	return ((std.mo**)(self));
    }
    
    internal static unsafe std.ByteStringHash* ReinterpretMpAsByteStringHash(std.mp* self)
    {// return pointer to operator->
    	return (((std.ByteStringHash*)self));
    }
    
    internal static unsafe std.mt* ReinterpretMsAsMt(std.ms* self)
    {// return pointer to operator->
    	return (((std.mt*)self));
    }
    
    internal static unsafe std.mt* ReinterpretBlock24AQAsMt(Block24AQ* self)
    {// return pointer to operator->
    	return (((std.mt*)self));
    }
    
    internal static void NoOpPlaceholder()
    {// do nothing at all
    }
    
    internal static unsafe std.ha* ForwardHaValue(std.ha* _Val)
    {	// return reference
    	return (_Val);
    }
    
    internal static unsafe std.lp* ForwardLp(std.lp* _Val)
    {	// return reference
    	return (_Val);
    }
    
    internal static unsafe std.ByteString* CastHaToByteString(std.ha* _Val)
    {	// return reference
    	return (((std.ByteString*)_Val));
    }
    
    internal static unsafe char* ForwardCharPtr(char* _Ptr)
    {// convert pointer to _Ptr
    	return (_Ptr);
    }
    
    internal static unsafe char** ForwardCharPtrPtr(char** _Ptr)
    {// convert pointer to _Ptr
    	return (_Ptr);
    }
    
    /// <summary>
    /// A char pointer needs no teardown, so destroying one does nothing.
    /// </summary>
    internal static unsafe void NoOpWideCharPtrAssign(std.WideCharAllocator* allocator, char** _Ptr)
    {// destroy a char_type
    }
    
    internal static unsafe std.ByteStringValue* ForwardByteStringValue(std.ByteStringValue* _Val)
    {	// return reference
    	return (_Val);
    }
    
    internal static unsafe sbyte* ForwardSbytePtr(sbyte* _Ptr)
    {	// convert pointer to _Ptr
    	return (_Ptr);
    }
    
    /// <summary>
    /// Copies the pointer itself, not the characters, so both slots then refer to the same text.
    /// </summary>
    internal static unsafe void AssignCharPtr(std.WideCharAllocator* allocator, char** _Ptr, char** source)
    {	// construct a value from source
    	*_Ptr = *source;
    }
    
    /// <summary>
    /// Equality is decided entirely by ByteStringsEqual; the parameter names carry no meaning here.
    /// </summary>
    internal static unsafe bool KeyEqualsByteString(std.ByteString* _Normal, std.ByteString* _Iterator)
    {
    	return (ByteStringsEqual(_Normal,_Iterator));
    }
    
    internal static unsafe std.ByteAllocator* ForwardByteAllocator(std.ByteAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.WideStringValue._Bxty* ForwardWideStringBxty(std.WideStringValue._Bxty* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe std.WideCharAllocator* ForwardWideCharAllocator(std.WideCharAllocator* _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    internal static unsafe char** ForwardCharPtrArg(char** _Arg)
    {// forward _Arg to overloaded function
    	return (_Arg);
    }
    
    /// <summary>
    /// Compares the two bytes being pointed at, not the pointers.
    /// </summary>
    internal static unsafe bool SbyteEquals(sbyte* _Left, sbyte* _Right)
    {	// return true if *_Left == *_Right
    	return (*_Left == *_Right);
    }
    
    /// <summary>
    /// Zeroes the 8-byte CodeTables slot, so a later DestroySgDatabaseContents finds null and skips
    /// deletion.
    /// </summary>
    internal static unsafe SgEngine.SgDatabase* ClearSgDatabaseHandle(SgEngine.SgDatabase* self)
    {	// initialize with null pointer
    	*(long*)self = 0L;
        return self;
    }
    
    /// <summary>
    /// When the slot is not null, the CodeTables are destroyed and then deleted with 520, the same
    /// value DeleteCodeTables uses. A null slot means nothing is released.
    /// </summary>
    internal static unsafe void DestroySgDatabaseContents(SgEngine.SgDatabase* self)
    {
    	SgEngine.CodeTables* pointer = *(SgEngine.CodeTables**)self;
    	if (pointer != null)
    	{
    		DestroyCodeTables(pointer);
    		delete(pointer, 520ul);
    	}
    }
    
    /// <summary>
    /// Same destroy-then-maybe-free order as the other Delete* helpers, using 520.
    /// </summary>
    internal static unsafe void* DeleteCodeTables(SgEngine.CodeTables* self, uint flags)
    {
    	DestroyCodeTables(self);
    	if ((flags & 1) != 0)
    		delete(self, 520ul);
        return self;
    }

    /// <summary>
    /// Takes the base from self's first 8 bytes and adds _Pos * 24, so _Pos 2 gives base + 48. The
    /// index is not range-checked.
    /// </summary>
    internal static unsafe std.DoubleTable* GetDoubleTableAt(std.DoubleTableBuffer* self, ulong _Pos)
    {// return reference to operator*
    	return ((std.DoubleTable*)(((long)(_Pos * 24) + *(long*)self)));
    }
    
    /// <summary>
    /// NativeBlock12's first 8 bytes must already hold the DoubleTableBuffer, set by
    /// InitDoubleTableBufferIterator. The work is a default fill of _Count fresh tables at _Ptr,
    /// with that buffer cast to serve as the allocator.
    /// </summary>
    internal static unsafe std.DoubleTable* CopyDoubleTables(NativeBlock12* self, std.DoubleTable* _Ptr, ulong _Count)
    {
    	std.DoubleTableBuffer* _This = *(std.DoubleTableBuffer**)self;
    	return UninitializedDefaultFillDoubleTables(_Ptr, _Count, (std.DoubleTableAllocator*)_This, default);
    }
    
    /// <summary>
    /// Stores _This at offset 0 and returns self; this must run before CopyDoubleTables reads the
    /// pointer back.
    /// </summary>
    internal static unsafe NativeBlock12* InitDoubleTableBufferIterator(NativeBlock12* self, std.DoubleTableBuffer* _This)
    {
    	*(std.DoubleTableBuffer**)self = _This;
    	return self;
    }
    
    internal static unsafe void ReleaseDoubleTableBuffer(std.DoubleTableBuffer* self)
    {
        TidyDoubleTableBuffer(self);
    }
    
    /// <summary>
    /// Steps by 32 bytes, so _Pos 3 gives base + 96. This matches the 32 that DeallocateByteStrings
    /// passes.
    /// </summary>
    internal static unsafe std.ByteString* GetByteStringAt(std.ByteStringBuffer* self, ulong _Pos)
    {// return reference to operator*
    	return ((std.ByteString*)(((long)(_Pos * 32) + *(long*)self)));
    }
    
    /// <summary>
    /// Reads the ByteStringBuffer that InitByteStringBufferIterator stored and default-fills _Count
    /// byte strings at _Ptr through it.
    /// </summary>
    internal static unsafe std.ByteString* CopyByteStrings(NativeBlock10* self, std.ByteString* _Ptr, ulong _Count)
    {
    	std.ByteStringBuffer* _This = *(std.ByteStringBuffer**)self;
    	return UninitializedDefaultFillByteStrings(_Ptr, _Count, (std.ByteStringAllocator*)_This, default);
    }
    
    internal static unsafe NativeBlock10* InitByteStringBufferIterator(NativeBlock10* self, std.ByteStringBuffer* _This)
    {
    	*(std.ByteStringBuffer**)self = _This;
    	return self;
    }
    
    internal static unsafe void ReleaseByteStringBuffer(std.ByteStringBuffer* self)
    {
        TidyByteStringBuffer(self);
    }
    
    /// <summary>
    /// Steps by 24 bytes from the table's first element pointer, the same stride
    /// AllocateDoubleBuffers uses.
    /// </summary>
    internal static unsafe std.DoubleBuffer* GetDoubleBufferAt(std.DoubleTable* self, ulong _Pos)
    {// return reference to operator*
    	return ((std.DoubleBuffer*)(((long)(_Pos * 24) + *(long*)self)));
    }
    
    /// <summary>
    /// Reads the table stored by InitDoubleTableIterator and default-fills _Count buffers at _Ptr,
    /// with that table serving as the allocator.
    /// </summary>
    internal static unsafe std.DoubleBuffer* CopyDoubleBuffers(NativeBlock11* self, std.DoubleBuffer* _Ptr, ulong _Count)
    {
    	std.DoubleTable* _This = *(std.DoubleTable**)self;
    	return UninitializedDefaultFillDoubleBuffers(_Ptr, _Count, (std.DoubleBufferAllocator*)_This, default);
    }
    
    internal static unsafe NativeBlock11* InitDoubleTableIterator(NativeBlock11* self, std.DoubleTable* _This)
    {
    	*(std.DoubleTable**)self = _This;
    	return self;
    }
    
    /// <summary>
    /// Casts the sentry to its _Sentry_base and tears that base down through DestroySentryBase.
    /// </summary>
    internal static unsafe void DestroySentry(std.ia.sentry* self)
    {
    	DestroySentryBase((std.ia._Sentry_base*)self);
    }
    
    internal static unsafe sbyte* ForwardSbyteVal(sbyte* _Val)
    {	// return reference
    	return (_Val);
    }
    
    /// <summary>
    /// Exposes offset 0 of the base as the first-element pointer slot; the Alt form is identical.
    /// </summary>
    internal static unsafe std.DoubleTable** DoubleTableFirstPtr(std.DoubleTableBufferBase* self)
    {
    	return ((std.DoubleTable**)(self));
    }
    
    internal static unsafe std.DoubleTable** DoubleTableFirstPtrAlt(std.DoubleTableBufferBase* self)
    {
        return ((std.DoubleTable**)(self));
    }
    
    internal static unsafe std.ByteString** ByteStringFirstPtr(std.ByteStringBufferBase* self)
    {
    	return ((std.ByteString**)(self));
    }
    
    /// <summary>
    /// Unlike CopyDoubleTables, this Alt form takes the buffer directly instead of reading it out
    /// of a NativeBlock12.
    /// </summary>
    internal static unsafe std.DoubleTable* CopyDoubleTablesAlt(std.DoubleTableBuffer* self, std.DoubleTable* _Ptr, ulong _Count)
    {	// copy _Count forward, return past end
    	return UninitializedDefaultFillDoubleTables(_Ptr, _Count, (std.DoubleTableAllocator*)self, default);
    }
    
    internal static unsafe std.ByteString* CopyByteStringsAlt(std.ByteStringBuffer* self, std.ByteString* _Ptr, ulong _Count)
    {	// copy _Count forward, return past end
    	return UninitializedDefaultFillByteStrings(_Ptr, _Count, (std.ByteStringAllocator*)self, default);
    }
    
    /// <summary>
    /// Copies _Val into each of the _Count raw slots starting at _First, with the table cast to
    /// serve as the allocator.
    /// </summary>
    internal static unsafe std.DoubleBuffer* FillDoubleBuffers(std.DoubleTable* self, std.DoubleBuffer* _First, ulong _Count, std.DoubleBuffer* _Val)
    {	// copy _Val to [_First, _First + _Count)
    	return UninitializedFillDoubleBuffers(_First, _Count, _Val, (std.DoubleBufferAllocator*)self, default);
    }
    
    internal static unsafe std.DoubleBuffer* CopyDoubleBuffersAlt(std.DoubleTable* self, std.DoubleBuffer* _Ptr, ulong _Count)
    {	// copy _Count forward, return past end
    	return UninitializedDefaultFillDoubleBuffers(_Ptr,_Count,(std.DoubleBufferAllocator*)self,default);
    }
    
    /// <summary>
    /// PushBackByte appends the byte, and self is returned so that appends can be chained.
    /// </summary>
    internal static unsafe std.ByteString* AppendCharToByteString(std.ByteString* self, sbyte _Ch)
    {
    	PushBackByte(self,_Ch);
    	return (self);
    }
    
    /// <summary>
    /// Returns the base reinterpreted as its data block at the same address; the Alt form matches
    /// it.
    /// </summary>
    internal static unsafe std.DoubleTableBufferData* DoubleTablePairBase(std.DoubleTableBufferBase* self)
    {
    	return ((std.DoubleTableBufferData*)(self));
    }
    
    internal static unsafe std.DoubleTableBufferData* DoubleTablePairBaseAlt(std.DoubleTableBufferBase* self)
    {
        return ((std.DoubleTableBufferData*)(self));
    }
    
    internal static unsafe std.DoubleTableAllocator* DoubleTableAllocatorFromPair(std.DoubleTableBufferBase* self)
    {
    	return ((std.DoubleTableAllocator*)(self));
    }
    
    internal static unsafe void NoOpDoubleTableBufferBaseRelease(std.DoubleTableBufferBase* self)
    {// do nothing at all
    }
    
    internal static unsafe std.ByteStringBufferData* ByteStringPairBase(std.ByteStringBufferBase* self)
    {
    	return ((std.ByteStringBufferData*)(self));
    }
    
    internal static unsafe std.ByteStringAllocator* ByteStringAllocatorFromPair(std.ByteStringBufferBase* self)
    {
    	return ((std.ByteStringAllocator*)(self));
    }
    
    internal static unsafe void NoOpByteStringBufferBaseRelease(std.ByteStringBufferBase* self)
    {// do nothing at all
    }
    
    /// <summary>
    /// The 24 here matches the stride GetDoubleTableAt uses, so pass the _Count the block was
    /// created with.
    /// </summary>
    internal static unsafe void DeallocateDoubleTables(std.DoubleTableAllocator* self, std.DoubleTable* _Ptr, ulong _Count)
    {// deallocate storage for _Count elements
    	DeallocateStorage(_Ptr, _Count, 24ul);
    }
    
    /// <summary>
    /// The 32 here matches GetByteStringAt's stride, so free with the count the block was created
    /// with.
    /// </summary>
    internal static unsafe void DeallocateByteStrings(std.ByteStringAllocator* self, std.ByteString* _Ptr, ulong _Count)
    {
    	DeallocateStorage(_Ptr, _Count, 32ul);
    }
}
