// Aliases for the std stand-in types that Module1.Allocators.cs names without the std prefix.
global using AllocatorTag = std.AllocatorTag;
global using BeamDirectionAllocator = std.BeamDirectionAllocator;
global using Block16D = std.Block16D;
global using Block24AQ = std.Block24AQ;
global using Block24AT = std.Block24AT;
global using ColumnDesignValueAllocator = std.ColumnDesignValueAllocator;
global using ColumnDesignValueBuffer = std.ColumnDesignValueBuffer;
global using DoubleAllocator = std.DoubleAllocator;
global using GeoBarAllocator = std.GeoBarAllocator;
global using GeoBarVariantAllocator = std.GeoBarVariantAllocator;
global using IntMinMaxAllocator = std.IntMinMaxAllocator;
global using MultiSpanBeamAllocator = std.MultiSpanBeamAllocator;
global using SingleSpanBeamAllocator = std.SingleSpanBeamAllocator;
global using SteelColumnAllocator = std.SteelColumnAllocator;
global using NativeBlock10 = std.Block10.NativeBlock10;
global using NativeBlock11 = std.Block11.NativeBlock11;
global using NativeBlock12 = std.Block12.NativeBlock12;
