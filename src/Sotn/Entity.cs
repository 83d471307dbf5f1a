using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Sotn;

/// <summary>
/// Field offsets of a 188-byte entity record, as the recompiled routines use them.
/// </summary>
public static class Layout
{
    /// <summary>The halfword id at +38; a nonzero id marks the slot as taken.</summary>
    public const uint EntityId = 38;
    /// <summary>The update routine's address at +40.</summary>
    public const uint Update = 40;
    /// <summary>The 16-bit step at +44.</summary>
    public const uint Step = 44;
    /// <summary>The flags word at +52.</summary>
    public const uint Flags = 52;
}

/// <summary>Bits of the flags word at +52.</summary>
[Flags]
public enum EntityFlags : uint
{
    /// <summary>Flag 0x4000000 exempts the entity from the off-screen check.</summary>
    KeepAliveOffCamera = 0x0400_0000,
    /// <summary>Flag 0x08000000 adds the scroll step back, so the entity keeps its place on the screen.</summary>
    PosCameraLocked = 0x0800_0000,
}

public static class Engine
{
    public enum EntityIds : ushort
    {
        /// <summary>
        /// An id for an entity whose update routine is set directly: while +40 holds a routine the
        /// id picks none, and being nonzero it keeps the slot taken.
        /// </summary>
        Prim = 1,
    }
}

/// <summary>A view of one entity record in the running game's memory.</summary>
public readonly record struct Entity(uint Addr)
{
    public const uint Size = 188;

    private static IMemory Memory => Runtime.Mem ?? throw new InvalidOperationException("The game is not running.");

    /// <summary>False for the empty view returned when no slot is free.</summary>
    public bool IsValid => Addr != 0;

    public uint Update
    {
        get => Memory.ReadU32(Addr + Layout.Update);
        set => Memory.WriteU32(Addr + Layout.Update, value);
    }

    public ushort Step => Memory.ReadU16(Addr + Layout.Step);

    public EntityFlags FlagBits
    {
        get => (EntityFlags)Memory.ReadU32(Addr + Layout.Flags);
        set => Memory.WriteU32(Addr + Layout.Flags, (uint)value);
    }
}

/// <summary>
/// The 256 entity records, 188 bytes apart from 0x800733D8; the stage's slots run from 0x800762D8
/// up to, but not including, 0x8007EFD8.
/// </summary>
public static class Entities
{
    public const uint First = 0x800733D8, StageFirst = 0x800762D8, End = 0x8007EFD8;

    public static IEnumerable<Entity> All()
    {
        for (uint address = First; address < End; address += Entity.Size) yield return new Entity(address);
    }

    /// <summary>The first stage slot whose id at +38 is zero, or an invalid entity.</summary>
    public static Entity GetFreeStage()
    {
        var memory = Runtime.Mem ?? throw new InvalidOperationException("The game is not running.");
        for (uint address = StageFirst; address < End; address += Entity.Size)
            if (memory.ReadU16(address + Layout.EntityId) == 0) return new Entity(address);
        return default;
    }
}
