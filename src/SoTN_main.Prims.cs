/*
 * Fills in the GPU packet header for the sprite, tile, fill and line primitives at address A0.
 * Each setter stores only the packet's word count and its command byte. Colour, vertex and texture
 * fields are left for the caller to write. None of the setters reads memory, calls another routine
 * or depends on call order. V0 is left holding the last value written rather than a result.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_main
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSprt8(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Like the SetPoly setters: the word count goes to byte 3 of the tag and the command to byte 7;
        // the open-ended lines also get their 0x55555555 terminator word after the last vertex.
        c.V0 = 3;
        // Word count 3 is the number of words after the tag: colour and command at +4, position at
        // +8, and texture coordinates with palette at +0xC.
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        // 0x74 is the GPU's 8 by 8 textured sprite command. Writing the whole byte also clears its
        // low flag bits for semi-transparency and raw texture.
        c.V0 = 0x74;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSprt16(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 3;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x7C;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSprt(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // The free-size sprite needs one word more than SetSprt8, its width and height at +0x10,
        // so the count is 4.
        c.V0 = 4;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x64;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetTile1(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Tiles carry no texture word, so colour at +4 and position at +8 give a count of 2.
        // SetTile's size word at +0x10 raises the count to 3.
        c.V0 = 2;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x68;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetTile8(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x70;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetTile16(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x78;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetTile(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 3;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x60;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetBlockFill(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // A fill carries three words after the tag: colour, top-left corner and size.
        c.V0 = 3;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x02;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLineF2(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 3;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x40;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLineG2(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // The shaded two-point line puts a colour before each vertex, giving 4 words against
        // SetLineF2's 3.
        c.V0 = 4;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x50;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLineF3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 5;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x48;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
        // The terminator lands right after the third vertex at +0x10. Counting the terminator, 5
        // words follow the tag, so the caller's packet must span 0x18 bytes.
        c.V0 = 0x55555555;
        memory.WriteU32(c.A0 + 0x14, c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLineG3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 7;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x58;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
        // Colour and vertex pairs fill +4 to +0x18 and the terminator sits at +0x1C, which makes 7
        // words.
        c.V0 = 0x55555555;
        memory.WriteU32(c.A0 + 0x1C, c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLineF4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 6;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x4C;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
        // The four vertices sit at +8 to +0x14 and the terminator at +0x18, which makes 6 words.
        c.V0 = 0x55555555;
        memory.WriteU32(c.A0 + 0x18, c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLineG4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 9;
        memory.WriteU8(c.A0 + 3, (byte)c.V0);
        c.V0 = 0x5C;
        memory.WriteU8(c.A0 + 7, (byte)c.V0);
        // Four colour and vertex pairs run up to +0x20 and the terminator sits at +0x24. That
        // gives a count of 9 and a packet of 0x28 bytes.
        c.V0 = 0x55555555;
        memory.WriteU32(c.A0 + 0x24, c.V0);
    }
}
