/*
 * Helpers for a chain of records linked through their first word, run on an emulated CPU context.
 * Arguments arrive in A0/A1 and results leave in V0, and the emulated stack holds saved registers
 * and scratch space. Byte 0x2B of each record is a flag: the search routines look for zero, the
 * toggle routine alternates it, and the reset and init routines set it. Four 12-byte groups,
 * starting at record offset 4, hold three colour bytes, then a projected screen XY word, then a
 * 16-bit value. UnkPrimHelper_st0 fills the colours and XY words from the linked record's fields,
 * UpdateAnimation_st0 writes the 16-bit values, and PrimDecreaseBrightness_st0 fades the colours.
 */
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using Recompiled;

namespace Recompiled;

public static partial class SoTN_st0 {
    /// <summary>
    /// Takes a record in A0 (kept in S0) and reads parameters from the record R its first word
    /// links to. It may first apply a motion step to R, then copies R's brightness byte into the
    /// record's colour groups. It then builds a GTE rotation, translation and optional scale matrix
    /// from R, sets the screen offset from R, and projects four rectangle corners into the record's
    /// four XY words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        // The 0x90-byte frame holds saved S0-S2/RA at 0x80-0x8C and a 32-bit sum at 0x10. Angles
        // sit at 0x20-0x24 and a vector at 0x28-0x30. Four corner vectors take 0x38-0x57, the
        // matrix 0x58, and an 8-byte rotation input 0x78. Registers are restored in the matching
        // slots before returning.
        context.SP -= 0x90;
        mem.WriteU32(context.SP + 0x80, context.S0);
        context.S0 = context.A0;
        mem.WriteU32(context.SP + 0x8C, context.RA);
        mem.WriteU32(context.SP + 0x88, context.S2);
        mem.WriteU32(context.SP + 0x84, context.S1);
        // Copies 8 bytes from a fixed address to SP+0x78 with left/right partial-word pairs, so
        // neither side needs 4-byte alignment; this copy is the rotation input passed to
        // RotMatrix.
        context.A1 = 0x801A0000;
        context.A1 += 0x7D3C;
        context.V0 = mem.ReadWordLeft(context.V0, context.A1 + 3);
        context.V0 = mem.ReadWordRight(context.V0, context.A1);
        context.V1 = mem.ReadWordLeft(context.V1, context.A1 + 7);
        context.V1 = mem.ReadWordRight(context.V1, context.A1 + 4);
        mem.WriteWordLeft(context.SP + 0x7B, context.V0);
        mem.WriteWordRight(context.SP + 0x78, context.V0);
        mem.WriteWordLeft(context.SP + 0x7F, context.V1);
        mem.WriteWordRight(context.SP + 0x7C, context.V1);
        // Bit 8 of the record's flag byte enables a motion step on R before the matrix is built.
        context.V0 = mem.ReadU8(context.S0 + 0x2B);
        context.V0 = context.V0 & 8;
        if (context.V0 == 0) {
            context.A1 = context.SP + 0x78;
        } else {
            context.A1 = context.SP + 0x78;
            // R+0x14 is placed at SP+0x12 and R+0x16 at SP+0x10, so the word at SP+0x10 reads them
            // as one 32-bit value with +0x14 as the high half. The word at R+0xC is added and the
            // halves are written back. Example: +0x14=5, +0x16=0x8000, +0xC=0x8000 gives
            // 0x00058000+0x8000=0x00060000, so +0x14 becomes 6 and +0x16 becomes 0.
            context.V0 = mem.ReadU32(context.S0);
            context.V0 = mem.ReadU16(context.V0 + 0x14);
            mem.WriteU16(context.SP + 0x12, (ushort)(context.V0));
            context.V0 = mem.ReadU32(context.S0);
            context.V0 = mem.ReadU16(context.V0 + 0x16);
            mem.WriteU16(context.SP + 0x10, (ushort)(context.V0));
            context.V1 = mem.ReadU32(context.S0);
            context.V0 = mem.ReadU32(context.SP + 0x10);
            context.V1 = mem.ReadU32(context.V1 + 0xC);
            context.V0 = context.V0 + context.V1;
            mem.WriteU32(context.SP + 0x10, context.V0);
            context.V1 = mem.ReadU32(context.S0);
            context.V0 = mem.ReadU16(context.SP + 0x12);
            mem.WriteU16(context.V1 + 0x14, (ushort)(context.V0));
            context.V1 = mem.ReadU32(context.S0);
            context.V0 = mem.ReadU16(context.SP + 0x10);
            mem.WriteU16(context.V1 + 0x16, (ushort)(context.V0));
            // Same step on whole words: R+8 grows by R+0x10, wrapping at 32 bits.
            context.V1 = mem.ReadU32(context.S0);
            context.V0 = mem.ReadU32(context.V1 + 8);
            context.A0 = mem.ReadU32(context.V1 + 0x10);
            context.V0 = context.V0 + context.A0;
            mem.WriteU32(context.V1 + 8, context.V0);
        }
        // Both branches leave A1 at SP+0x78, which becomes A0 here, so the flag only decides
        // whether motion is applied.
        context.V0 = mem.ReadU32(context.S0);
        context.A0 = context.A1;
        // The brightness byte at R+0x2A is written as a duplicated halfword plus a byte into each
        // group at +4, +0x10, +0x1C and +0x28, so all three colour bytes match. For example, 0x80
        // writes 0x8080 and then 0x80.
        context.V1 = mem.ReadU8(context.V0 + 0x2A);
        context.S1 = context.SP + 0x58;
        context.V0 = context.V1 << 8;
        context.V0 = context.V1 | context.V0;
        mem.WriteU16(context.S0 + 0x28, (ushort)(context.V0));
        mem.WriteU16(context.S0 + 0x1C, (ushort)(context.V0));
        mem.WriteU16(context.S0 + 0x10, (ushort)(context.V0));
        mem.WriteU16(context.S0 + 0x04, (ushort)(context.V0));
        mem.WriteU8(context.S0 + 0x2A, (byte)(context.V1));
        mem.WriteU8(context.S0 + 0x1E, (byte)(context.V1));
        mem.WriteU8(context.S0 + 0x12, (byte)(context.V1));
        mem.WriteU8(context.S0 + 0x06, (byte)(context.V1));
        // Translation vector (0, 0, 0x400 minus signed R+0x18). For example, R+0x18=0x100 gives
        // z=0x300, and a negative value pushes z above 0x400. RotMatrix builds into S1 (SP+0x58),
        // which all later matrix calls share.
        mem.WriteU32(context.SP + 0x28, 0);
        mem.WriteU32(context.SP + 0x2C, 0);
        context.V0 = mem.ReadU32(context.S0);
        context.A1 = context.S1;
        context.V1 = (uint)(short)mem.ReadU16(context.V0 + 0x18);
        context.V0 = 0x400;
        context.V0 = context.V0 - context.V1;
        mem.WriteU32(context.SP + 0x30, context.V0);
        context.RA = 0x801BD1EC;
        SoTN_main.RotMatrix(context, memory);
        context.V0 = mem.ReadU8(context.S0 + 0x2B);
        context.V0 = context.V0 & 0x20;
        // Bit 0x20 adds X and Y rotations by R+0x2C and R+0x2E. Shifting left 16 and
        // arithmetically right 16 sign-extends the angle. The Y angle is kept on the stack across
        // the RotMatrixX call and reread signed afterwards.
        if (context.V0 != 0) {
            context.V0 = mem.ReadU32(context.S0);
            context.A0 = mem.ReadU16(context.V0 + 0x2C);
            context.A1 = context.S1;
            mem.WriteU16(context.SP + 0x20, (ushort)(context.A0));
            context.V0 = mem.ReadU32(context.S0);
            context.A0 = context.A0 << 16;
            context.V0 = mem.ReadU16(context.V0 + 0x2E);
            context.A0 = (uint)((int)context.A0 >> 16);
            mem.WriteU16(context.SP + 0x22, (ushort)(context.V0));
            context.RA = 0x801BD22C;
            SoTN_main.RotMatrixX(context, memory);
            context.A0 = (uint)(short)mem.ReadU16(context.SP + 0x22);
            context.A1 = context.S1;
            context.RA = 0x801BD238;
            SoTN_main.RotMatrixY(context, memory);
        }
        // The Z rotation by signed R+0x1A is always applied, after any X and Y rotations.
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = mem.ReadU16(context.V0 + 0x1A);
        context.A1 = context.S1;
        context.A0 = context.V0 << 16;
        context.A0 = (uint)((int)context.A0 >> 16);
        mem.WriteU16(context.SP + 0x24, (ushort)(context.V0));
        context.RA = 0x801BD258;
        SoTN_main.RotMatrixZ(context, memory);
        context.A0 = context.S1;
        // S2 keeps the vector address across calls. TransMatrix receives the matrix and SP+0x28
        // before that buffer is reused below.
        context.S2 = context.SP + 0x28;
        context.A1 = context.S2;
        context.RA = 0x801BD268;
        SoTN_main.TransMatrix(context, memory);
        // Bit 0x10 overwrites the same stack vector with (signed R+0x20, signed R+0x22, 0x1000)
        // and passes it to ScaleMatrix. This must stay after the TransMatrix call, which already
        // received the translation in this buffer.
        context.V0 = mem.ReadU8(context.S0 + 0x2B);
        context.V0 = context.V0 & 0x10;
        if (context.V0 == 0) {
            context.A0 = context.S1;
        } else {
            context.A0 = context.S1;
            context.V0 = mem.ReadU32(context.S0);
            context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x20);
            mem.WriteU32(context.SP + 0x28, context.V0);
            context.V0 = mem.ReadU32(context.S0);
            context.A1 = context.S2;
            context.V1 = (uint)(short)mem.ReadU16(context.V0 + 0x22);
            context.V0 = 0x1000;
            mem.WriteU32(context.SP + 0x30, context.V0);
            mem.WriteU32(context.SP + 0x2C, context.V1);
            context.RA = 0x801BD2AC;
            SoTN_main.ScaleMatrix(context, memory);
        }
        // Loads the finished matrix into the GTE, sets the projection distance to 0x400, and sets
        // the screen offset to signed R+0x14 for x and R+0xA for y. R+0x14 is the half the motion
        // step advances.
        context.A0 = context.S1;
        context.RA = 0x801BD2B4;
        SoTN_main.SetRotMatrix(context, memory);
        context.A0 = context.S1;
        context.RA = 0x801BD2BC;
        SoTN_main.SetTransMatrix(context, memory);
        context.A0 = 0x400;
        context.RA = 0x801BD2C4;
        SoTN_main.SetGeomScreen(context, memory);
        context.V0 = mem.ReadU32(context.S0);
        context.A0 = (uint)(short)mem.ReadU16(context.V0 + 0x14);
        context.A1 = (uint)(short)mem.ReadU16(context.V0 + 0xA);
        context.RA = 0x801BD2DC;
        SoTN_main.SetGeomOffset(context, memory);
        // Builds the four corner vectors from width w=signed R+0x1C and height h=signed R+0x1E,
        // each with z written as 0. Halving adds the sign bit before the arithmetic shift so it
        // rounds toward zero. For w=65: -65 gives -64>>1=-32 and 65 gives 32. Corner order is
        // (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2), (w/2,h/2).
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x1C);
        context.V0 = 0 - context.V0;
        context.V1 = context.V0 >> 31;
        context.V0 = context.V0 + context.V1;
        context.V0 = (uint)((int)context.V0 >> 1);
        mem.WriteU16(context.SP + 0x38, (ushort)(context.V0));
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x1E);
        mem.WriteU16(context.SP + 0x3C, (ushort)(0));
        context.V0 = 0 - context.V0;
        context.V1 = context.V0 >> 31;
        context.V0 = context.V0 + context.V1;
        context.V0 = (uint)((int)context.V0 >> 1);
        mem.WriteU16(context.SP + 0x3A, (ushort)(context.V0));
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = mem.ReadU16(context.V0 + 0x1C);
        context.V0 = context.V0 << 16;
        context.V1 = (uint)((int)context.V0 >> 16);
        context.V0 = context.V0 >> 31;
        context.V1 = context.V1 + context.V0;
        context.V1 = (uint)((int)context.V1 >> 1);
        mem.WriteU16(context.SP + 0x40, (ushort)(context.V1));
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x1E);
        mem.WriteU16(context.SP + 0x44, (ushort)(0));
        context.V0 = 0 - context.V0;
        context.V1 = context.V0 >> 31;
        context.V0 = context.V0 + context.V1;
        context.V0 = (uint)((int)context.V0 >> 1);
        mem.WriteU16(context.SP + 0x42, (ushort)(context.V0));
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x1C);
        context.V0 = 0 - context.V0;
        context.V1 = context.V0 >> 31;
        context.V0 = context.V0 + context.V1;
        context.V0 = (uint)((int)context.V0 >> 1);
        mem.WriteU16(context.SP + 0x48, (ushort)(context.V0));
        context.V0 = mem.ReadU32(context.S0);
        context.V1 = mem.ReadU16(context.V0 + 0x1E);
        mem.WriteU16(context.SP + 0x4C, (ushort)(0));
        context.V1 = context.V1 << 16;
        context.V0 = (uint)((int)context.V1 >> 16);
        context.V1 = context.V1 >> 31;
        context.V0 = context.V0 + context.V1;
        context.V0 = (uint)((int)context.V0 >> 1);
        mem.WriteU16(context.SP + 0x4A, (ushort)(context.V0));
        context.V0 = mem.ReadU32(context.S0);
        context.V0 = mem.ReadU16(context.V0 + 0x1C);
        context.V0 = context.V0 << 16;
        context.V1 = (uint)((int)context.V0 >> 16);
        context.V0 = context.V0 >> 31;
        context.V1 = context.V1 + context.V0;
        context.V1 = (uint)((int)context.V1 >> 1);
        mem.WriteU16(context.SP + 0x50, (ushort)(context.V1));
        context.V0 = mem.ReadU32(context.S0);
        context.V1 = mem.ReadU16(context.V0 + 0x1E);
        mem.WriteU16(context.SP + 0x54, (ushort)(0));
        context.V1 = context.V1 << 16;
        context.V0 = (uint)((int)context.V1 >> 16);
        context.V1 = context.V1 >> 31;
        context.V0 = context.V0 + context.V1;
        context.V0 = (uint)((int)context.V0 >> 1);
        mem.WriteU16(context.SP + 0x52, (ushort)(context.V0));
        // Each projection loads the vector's xy word into GTE data register 0 and its z word into
        // register 1, then runs RTPS and reads the screen XY from register 14. The results go to
        // record offsets 8, 0x14, 0x20 and 0x2C, each right after a colour group.
        context.V0 = context.SP + 0x38;
        uint gte_u385 = mem.ReadU32(context.V0);
        Gte.Write(0, gte_u385);
        uint gte_u386 = mem.ReadU32(context.V0 + 4);
        Gte.Write(1, gte_u386);
        Gte.Rtps(12, false);
        context.V0 = context.S0 + 8;
        uint gte_u387 = Gte.Read(14);
        mem.WriteU32(context.V0, gte_u387);
        context.V0 = context.SP + 0x40;
        uint gte_u388 = mem.ReadU32(context.V0);
        Gte.Write(0, gte_u388);
        uint gte_u389 = mem.ReadU32(context.V0 + 4);
        Gte.Write(1, gte_u389);
        Gte.Rtps(12, false);
        context.V0 = context.S0 + 0x14;
        uint gte_u390 = Gte.Read(14);
        mem.WriteU32(context.V0, gte_u390);
        context.V0 = context.SP + 0x48;
        uint gte_u391 = mem.ReadU32(context.V0);
        Gte.Write(0, gte_u391);
        uint gte_u392 = mem.ReadU32(context.V0 + 4);
        Gte.Write(1, gte_u392);
        Gte.Rtps(12, false);
        context.V0 = context.S0 + 0x20;
        uint gte_u393 = Gte.Read(14);
        mem.WriteU32(context.V0, gte_u393);
        context.V0 = context.SP + 0x50;
        uint gte_u394 = mem.ReadU32(context.V0);
        Gte.Write(0, gte_u394);
        uint gte_u395 = mem.ReadU32(context.V0 + 4);
        Gte.Write(1, gte_u395);
        Gte.Rtps(12, false);
        context.V0 = context.S0 + 0x2C;
        uint gte_u396 = Gte.Read(14);
        mem.WriteU32(context.V0, gte_u396);
        // Restores the saved registers and frees the frame; no result is returned in V0.
        context.RA = mem.ReadU32(context.SP + 0x8C);
        context.S2 = mem.ReadU32(context.SP + 0x88);
        context.S1 = mem.ReadU32(context.SP + 0x84);
        context.S0 = mem.ReadU32(context.SP + 0x80);
        context.SP += 0x90;
    }

    /// <summary>
    /// Steps a frame animation. A0 is a table of 5-byte entries (duration, 16-bit base, second
    /// 16-bit value), and A1 an object whose byte +0x13 is the next entry index and byte +0x1F a
    /// countdown. Returns 1 while counting down, 0x81 when a new entry is loaded, and 0 on restart
    /// or at an 0xFF terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateAnimation_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        context.SP -= 8;
        context.T0 = context.A0;
        context.A3 = context.A1;
        // The entry offset is index*5 masked to 8 bits. Index 3 gives 15, but index 52 gives
        // 260&0xFF=4, so entries past 51 alias earlier bytes.
        context.V0 = mem.ReadU8(context.A3 + 0x13);
        context.A2 = 0;
        context.V1 = context.V0 << 2;
        context.V1 = context.V1 + context.V0;
        context.V1 = context.V1 & 0xFF;
        context.V0 = mem.ReadU8(context.A3 + 0x1F);
        bool tick = true;
        // With a nonzero countdown the code only reaches the tick below: it decrements the
        // countdown and returns (0|1)=1.
        if (context.V0 != 0) {
            context.A1 = context.T0 + context.V1;
        } else {
            context.A1 = context.T0 + context.V1;
            context.V1 = mem.ReadU8(context.A1);
            // A duration byte of 0 ends the table. The index and countdown are cleared, entry 0's
            // duration and values are loaded, and the index becomes 1. This call returns 0 without
            // decrementing.
            if (context.V1 == 0) {
                context.V0 = 0xFF;
                mem.WriteU8(context.A3 + 0x13, (byte)(0));
                mem.WriteU8(context.A3 + 0x1F, (byte)(0));
                context.V0 = mem.ReadU8(context.T0);
                mem.WriteU8(context.A3 + 0x1F, (byte)(context.V0));
                context.V0 = 0;
                context.A1 = mem.ReadU8(context.T0 + 4);
                context.A0 = mem.ReadU8(context.T0 + 1);
                context.A2 = mem.ReadU8(context.T0 + 3);
                context.V1 = mem.ReadU8(context.T0 + 2);
                context.A1 = context.A1 << 8;
                context.A2 = context.A2 + context.A1;
                context.V1 = context.V1 << 8;
                context.A0 = context.A0 + context.V1;
                // The second value is spilled to SP+0 so its low and high bytes can be read
                // separately from little-endian memory. With base u, low lo and high hi, the code
                // sets +0xC=u, +0x18=u+lo, +0x24=u+hi*256 and +0x30=u+lo+hi*256. For example,
                // u=0x2010 and lo=hi=0x0F give 0x2010, 0x201F, 0x2F10 and 0x2F1F.
                mem.WriteU16(context.SP + 0, (ushort)(context.A2));
                context.A2 = context.A0 + context.A2;
                mem.WriteU16(context.A3 + 0xC, (ushort)(context.A0));
                context.V1 = mem.ReadU8(context.SP + 0);
                context.A1 = mem.ReadU8(context.A3 + 0x13);
                context.V1 = context.A0 + context.V1;
                mem.WriteU16(context.A3 + 0x18, (ushort)(context.V1));
                context.V1 = mem.ReadU8(context.SP + 1);
                context.A1 = context.A1 + 1;
                mem.WriteU16(context.A3 + 0x30, (ushort)(context.A2));
                mem.WriteU8(context.A3 + 0x13, (byte)(context.A1));
                context.V1 = context.V1 << 8;
                context.A0 = context.A0 + context.V1;
                mem.WriteU16(context.A3 + 0x24, (ushort)(context.A0));
                tick = false;
            } else {
                // An 0xFF duration returns 0 and changes nothing, so later calls with the
                // countdown at 0 stop here again.
                context.V0 = 0xFF;
                if (context.V1 != context.V0) {
                    // A normal entry loads the same fields and advances the index, then falls into
                    // the tick. The countdown therefore holds duration-1 and the return is
                    // (0x80|1)&0xFF=0x81. For a duration of 4, the next three calls return 1 (3 to
                    // 0), and the call after reads the following entry.
                    context.A2 = 0x80;
                    context.V0 = mem.ReadU8(context.A1);
                    context.A1 = context.A1 + 1;
                    mem.WriteU8(context.A3 + 0x1F, (byte)(context.V0));
                    context.V1 = mem.ReadU8(context.A1);
                    context.A0 = mem.ReadU8(context.A1 + 1);
                    context.A1 = context.A1 + 2;
                    context.V0 = mem.ReadU8(context.A1 + 1);
                    context.A1 = mem.ReadU8(context.A1);
                    context.V0 = context.V0 << 8;
                    context.A1 = context.A1 + context.V0;
                    context.A0 = context.A0 << 8;
                    context.V1 = context.V1 + context.A0;
                    mem.WriteU16(context.SP + 0, (ushort)(context.A1));
                    context.A1 = context.V1 + context.A1;
                    mem.WriteU16(context.A3 + 0xC, (ushort)(context.V1));
                    context.V0 = mem.ReadU8(context.SP + 0);
                    context.A0 = mem.ReadU8(context.A3 + 0x13);
                    context.V0 = context.V1 + context.V0;
                    mem.WriteU16(context.A3 + 0x18, (ushort)(context.V0));
                    context.V0 = mem.ReadU8(context.SP + 1);
                    context.A0 = context.A0 + 1;
                    mem.WriteU16(context.A3 + 0x30, (ushort)(context.A1));
                    mem.WriteU8(context.A3 + 0x13, (byte)(context.A0));
                    context.V0 = context.V0 << 8;
                    context.V1 = context.V1 + context.V0;
                    mem.WriteU16(context.A3 + 0x24, (ushort)(context.V1));
                } else {
                    context.A2 = 0x80;
                    context.V0 = 0;
                    tick = false;
                }
            }
        }
        // The tick runs for the countdown case and the normal-entry case; the restart and
        // terminator paths skip it.
        if (tick) {
            context.V0 = context.A2 | 1;
            context.V1 = mem.ReadU8(context.A3 + 0x1F);
            context.V0 = context.V0 & 0xFF;
            context.V1 = context.V1 - 1;
            mem.WriteU8(context.A3 + 0x1F, (byte)(context.V1));
        }
        context.SP += 8;
    }

    /// <summary>
    /// Walks the chain from A0 and returns the first record whose byte 0x2B is zero, or 0 if the
    /// head is null or the chain ends first. Interrupts are polled on every step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        if (context.A0 == 0) {
            context.V0 = 0;
            return;
        }
        context.V0 = 0;
        while (true) {
            Interrupts.Poll(context, memory);
            context.V0 = mem.ReadU8(context.A0 + 0x2B);
            if (context.V0 == 0) {
                context.V0 = context.A0;
                return;
            }
            context.V0 = context.A0;
            context.A0 = mem.ReadU32(context.A0);
            if (context.A0 == 0) {
                break;
            }
            context.V0 = 0;
        }
        context.V0 = 0;
    }

    /// <summary>
    /// Returns the first record of a run of N consecutive chain records with byte 0x2B zero, where
    /// N is the low byte of A1; returns 0 if no such run exists. For flags [0,1,0,0,0] and N=3, the
    /// third record is returned. N=1 behaves like FindFirstUnkPrim_st0, and N=0 always yields 0
    /// because a run is counted from 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstUnkPrim2_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        if (context.A0 == 0) {
            context.V0 = 0;
            return;
        }
        context.V0 = 0;
        context.T0 = context.A1 & 0xFF;
        while (true) {
            Interrupts.Poll(context, memory);
            context.V0 = mem.ReadU8(context.A0 + 0x2B);
            if (context.V0 != 0) {
                context.V1 = 1;
            } else {
                context.V1 = 1;
                // V1 is the run length so far, counting the current record, and A3 remembers where
                // the run began.
                context.V0 = (uint)((int)context.V1 < (int)context.T0 ? 1 : 0);
                if (context.V0 == 0) {
                    context.A3 = context.A0;
                } else {
                    context.A3 = context.A0;
                    context.A2 = context.A1 & 0xFF;
                    // Extends the run one link at a time. If the chain ends mid-run the result is
                    // 0, and a nonzero flag stops the run short.
                    do {
                        Interrupts.Poll(context, memory);
                        context.A0 = mem.ReadU32(context.A0);
                        if (context.A0 == 0) {
                            context.V0 = 0;
                            return;
                        }
                        context.V0 = 0;
                        context.V0 = mem.ReadU8(context.A0 + 0x2B);
                        if (context.V0 != 0) {
                            break;
                        }
                        context.V1 = context.V1 + 1;
                        context.V0 = (uint)((int)context.V1 < (int)context.A2 ? 1 : 0);
                    } while (context.V0 != 0);
                }
                // A short run resumes from the record that broke it, and the advance below steps
                // past that record since its flag is nonzero.
                if (context.V1 == context.T0) {
                    context.V0 = context.A3;
                    return;
                }
                context.V0 = context.A3;
            }
            context.A0 = mem.ReadU32(context.A0);
            if (context.A0 == 0) {
                break;
            }
            context.V0 = 0;
        }
        context.V0 = 0;
    }

    /// <summary>
    /// Flips byte 0x2B of the record in A0 between 0 and 1, then walks A1 records. Each record gets
    /// bit 8 of halfword +0x32 set when its flag is 0 and cleared otherwise, and the following
    /// record's flag is set to the opposite value, so flags alternate along the chain. Returns the
    /// record after the last one processed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimToggleVisibility_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        context.V0 = mem.ReadU8(context.A0 + 0x2B);
        if (context.V0 == 0) {
            context.SP -= 8;
            context.V0 = 1;
            mem.WriteU8(context.A0 + 0x2B, (byte)(context.V0));
        } else {
            context.SP -= 8;
            mem.WriteU8(context.A0 + 0x2B, (byte)(0));
        }
        // A count of zero or less (signed) does only the toggle and returns the record itself.
        if ((int)context.A1 <= 0) {
            context.V1 = 0;
        } else {
            context.V1 = 0;
            while (true) {
                Interrupts.Poll(context, memory);
                context.V0 = mem.ReadU8(context.A0 + 0x2B);
                // A2 becomes the flag handed to the next record: 1 after a zero flag, 0 after a
                // nonzero one.
                if (context.V0 == 0) {
                    context.A2 = 0;
                    context.V0 = mem.ReadU16(context.A0 + 0x32);
                    context.A2 = 1;
                    context.V0 = context.V0 | 8;
                } else {
                    context.A2 = 0;
                    context.V0 = mem.ReadU16(context.A0 + 0x32);
                    context.V0 = context.V0 & 0xFFF7;
                }
                mem.WriteU16(context.A0 + 0x32, (ushort)(context.V0));
                context.A0 = mem.ReadU32(context.A0);
                // Reaching the end of the chain returns 0, even when this was the last record the
                // count needed.
                if (context.A0 == 0) {
                    context.V1 = context.V1 + 1;
                    Interrupts.Poll(context, memory);
                    context.V0 = 0;
                    context.SP += 8;
                    return;
                }
                context.V1 = context.V1 + 1;
                context.V0 = (uint)((int)context.V1 < (int)context.A1 ? 1 : 0);
                if (context.V0 == 0) {
                    break;
                }
                mem.WriteU8(context.A0 + 0x2B, (byte)(context.A2));
            }
            // The record after the last processed one receives its alternated flag, but its +0x32
            // bit is left as it was; this record is returned. For example, count 2 with the first
            // flag toggled to 0 gives record 1 the bit set and record 2 flag 1 with the bit
            // cleared. Record 3 gets flag 0 and is returned.
            mem.WriteU8(context.A0 + 0x2B, (byte)(context.A2));
        }
        context.V0 = context.A0;
        context.SP += 8;
    }

    /// <summary>
    /// Clears bytes 0x13, 0x1F and 0x2B of the record in A0; these are the offsets
    /// UpdateAnimation_st0 uses for index and countdown and the search routines test. It then
    /// zeroes the motion, offset, size, angle and scale halfwords and bytes 0x24, 0x25, 0x28 and
    /// 0x2A of the linked record, which UnkPrimHelper_st0 reads. The word at A0 must hold a
    /// writable record address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimResetNext_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU8(context.A0 + 0x13, (byte)(0));
        mem.WriteU8(context.A0 + 0x1F, (byte)(0));
        mem.WriteU8(context.A0 + 0x2B, (byte)(0));
        mem.WriteU16(context.V0 + 0x14, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x16, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0xA, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x8, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0xE, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0xC, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x12, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x10, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x18, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x1A, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x1C, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x1E, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU8(context.V0 + 0x24, (byte)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU8(context.V0 + 0x25, (byte)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU8(context.V0 + 0x28, (byte)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU8(context.V0 + 0x2A, (byte)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x20, (ushort)(0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x22, (ushort)(0));
    }

    /// <summary>
    /// Resets the record in A0 through PrimResetNext_st0, then sets its flag to 8 (the bit that
    /// enables the motion step in UnkPrimHelper_st0). It also sets the linked record's flag to 1,
    /// its byte +7 to 2 and its +0x32 to 0xA. The reset has to come first because it clears the
    /// flag written here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc2_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        context.SP -= 0x18;
        mem.WriteU32(context.SP + 0x10, context.S0);
        mem.WriteU32(context.SP + 0x14, context.RA);
        context.S0 = context.A0;
        context.RA = 0x801BD820;
        PrimResetNext_st0(context, memory);
        context.V1 = mem.ReadU32(context.S0);
        context.V0 = 8;
        mem.WriteU8(context.S0 + 0x2B, (byte)(context.V0));
        context.V0 = 1;
        mem.WriteU8(context.V1 + 0x2B, (byte)(context.V0));
        context.V1 = mem.ReadU32(context.S0);
        context.V0 = 2;
        mem.WriteU8(context.V1 + 0x7, (byte)(context.V0));
        context.V1 = mem.ReadU32(context.S0);
        context.V0 = 0xA;
        mem.WriteU16(context.V1 + 0x32, (ushort)(context.V0));
        context.RA = mem.ReadU32(context.SP + 0x14);
        context.S0 = mem.ReadU32(context.SP + 0x10);
        context.SP += 0x18;
    }

    /// <summary>
    /// Clears the flags of both the record in A0 and its linked record, so the search routines can
    /// return them. It sets +0x32 of both to 8 and the linked record's byte +7 to 4, reading the
    /// link before writing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPolyFunc0_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        context.V0 = mem.ReadU32(context.A0);
        context.A1 = 8;
        mem.WriteU8(context.A0 + 0x2B, (byte)(0));
        mem.WriteU16(context.A0 + 0x32, (ushort)(context.A1));
        mem.WriteU8(context.V0 + 0x2B, (byte)(0));
        context.V1 = mem.ReadU32(context.A0);
        context.V0 = 4;
        mem.WriteU8(context.V1 + 0x7, (byte)(context.V0));
        context.V0 = mem.ReadU32(context.A0);
        mem.WriteU16(context.V0 + 0x32, (ushort)(context.A1));
    }

    /// <summary>
    /// Lowers the three colour bytes in each of the four 12-byte groups starting at A0+4 by the low
    /// byte of A1, clamping at zero. Returns 1 if any byte was at least the amount beforehand, else
    /// 0. Amount 0 always returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_st0(CpuContext context, IMemory memory) {
        PSMemory mem = (PSMemory)memory;
        context.A2 = 0;
        context.A0 = context.A0 + 4;
        context.T0 = 0;
        context.A1 = context.A1 & 0xFF;
        while (true) {
            Interrupts.Poll(context, memory);
            context.V1 = context.A0;
            context.A3 = context.A0 + 3;
            do {
                Interrupts.Poll(context, memory);
                context.V0 = mem.ReadU8(context.V1);
                context.V0 = context.V0 - context.A1;
                // The byte is read unsigned, so a result below zero shows as a negative int. For
                // an amount of 0x10, 0x08 becomes 0 without setting the flag, while 0x10 becomes 0
                // and does set it.
                if ((int)context.V0 < 0) {
                    context.V0 = 0;
                } else {
                    context.A2 = context.A2 | 1;
                }
                mem.WriteU8(context.V1, (byte)(context.V0));
                context.V1 = context.V1 + 1;
                context.V0 = (uint)((int)context.V1 < (int)context.A3 ? 1 : 0);
            } while (context.V0 != 0);
            context.T0 = context.T0 + 1;
            context.V0 = (uint)((int)context.T0 < 4 ? 1 : 0);
            if (context.V0 == 0) {
                break;
            }
            // Moves to the next group; the fourth byte of each group is never touched.
            context.A0 = context.A0 + 0xC;
        }
        // A0 is advanced once more after the loop, but only A2 forms the result.
        context.A0 = context.A0 + 0xC;
        context.V0 = context.A2;
    }
}
