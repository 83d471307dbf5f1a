/*
 * Four entity routines that run on MIPS-style register state in CpuContext and on emulated memory
 * through PSMemory. Each routine takes an entity address in A0, saves the registers it changes in
 * a frame below SP, and restores them before it returns. Three of them are state machines driven
 * by the u16 step at entity +0x2c, and they reach shared routines by address through
 * Dispatcher.Call, with 0x801992EC used by the first, second and fourth. RBO7_EntityMessageBox
 * runs across calls and keeps its state in the entity between them: the record index at +0x64, two
 * size bytes at +0x80 and +0x82, and a frame counter at +0x86. RBO7_CheckColliderOffsets returns
 * in V0 a bitmask built from one probe call per offset pair.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    /// <summary>
    /// At step 0 it reads the id in u16 +0x30 and tests bit (id &amp; 7) of byte 0x8003BEEC + (id
    /// &gt;&gt; 3). A set bit sends the entity to 0x801992EC and no handler runs. A clear bit picks
    /// a handler for +0xb8 from a table and rewrites +0x30. Every later call runs the handler at
    /// +0xb8. In steps 1–4, a nonzero byte at +0x48 sets that bit and moves the step to 5, so this
    /// happens once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityHeartDrop(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x18;
        c.A2 = c.A0;
        ram.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = ram.ReadU16(c.A2 + 0x2c);
        if (c.V0 != 0x0)
        {
            c.V0 = c.V0 < 0x5 ? 1u : 0u;
            goto L0;
        }

        c.V0 = c.V0 < 0x5 ? 1u : 0u;
        c.V0 = ram.ReadU16(c.A2 + 0x30);
        c.V1 = c.V0;
        c.A0 = c.V1 & 0xFFFF;
        c.V0 = c.A0 >> 0x3;
        // +0x30 is overwritten further down, so the id is kept at +0xb4; the bit-setting path at
        // L0 reads it back from there.
        ram.WriteU16(c.A2 + 0xB4, (ushort)(c.V1));
        // The address is 0x80040000 - 0x4114 + (id >> 3) = 0x8003BEEC + id/8. For example, id 0x1B
        // tests bit 3 of 0x8003BEEF.
        c.At = 0x80040000;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU8(c.At - 0x4114);
        c.V1 = c.V1 & 0x7;
        c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0x0)
        {
            c.V0 = c.A0 << 0x1;
            goto L2;
        }

        c.V0 = c.A0 << 0x1;
        c.A0 = c.A2;
        // The bit is already set, so the entity goes to 0x801992EC and control jumps to the
        // epilogue at L1.
        c.RA = 0x8019CAE4;
        Dispatcher.Call(c, m, 0x801992EC);
        goto L1;
        L2:
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        // The table at 0x80180564 holds one u16 per id.
        c.V1 = ram.ReadU16(c.At + 0x564);
        c.V0 = c.V1 < 0x80 ? 1u : 0u;
        // Values below 0x80 select handler 0x8019AD0C. Values of 0x80 and above select 0x8019B720
        // and lose 0x80. For example, 0x85 gives handler 0x8019B720 and +0x30 = 0x8005.
        if (c.V0 != 0x0)
        {
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 0x52F4;
            ram.WriteU32(c.A2 + 0xb8, c.V0);
        }
        else
        {
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 0x48E0;
            ram.WriteU32(c.A2 + 0xb8, c.V0);
            c.V1 = c.V1 - 0x80;
        }

        // +0x30 becomes the (possibly reduced) table value plus 0x8000, and the new handler is
        // then called in this same call.
        c.V0 = 0x8000;
        c.V0 = c.V1 + c.V0;
        ram.WriteU16(c.A2 + 0x30, (ushort)(c.V0));
        goto L4;
        L0:
        c.V1 = ram.ReadU16(c.A2 + 0xb4);
        if (c.V0 != 0x0)
        {
            c.V0 = ram.ReadU8(c.A2 + 0x48);
            // A zero +0x48 leaves the bit and the step unchanged; only the handler runs.
            if (c.V0 == 0x0)
            {
                c.A1 = c.V1 >> 0x3;
                goto L4;
            }

            // This sets bit (id & 7) in the same byte array that step 0 tests, so a later step-0
            // pass for this id takes the 0x801992EC path.
            c.A1 = c.V1 >> 0x3;
            c.A0 = c.V1 & 0x7;
            c.V0 = 0x1;
            c.At = 0x80040000;
            c.At = c.At + c.A1;
            c.V1 = ram.ReadU8(c.At - 0x4114);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.V0 = 0x5;
            c.At = 0x80040000;
            c.At = c.At + c.A1;
            ram.WriteU8(c.At - 0x4114, (byte)(c.V1));
            ram.WriteU16(c.A2 + 0x2c, (ushort)(c.V0));
        }

        L4:
        c.V0 = ram.ReadU32(c.A2 + 0xb8);
        c.A0 = c.A2;
        c.RA = 0x8019CB94;
        Dispatcher.Call(c, m, c.V0);
        L1:
        c.RA = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }
    
    /// <summary>
    /// Steps 0–4 each pick a handler through the address table at 0x801935B0 (step*4), and step 5
    /// and up does nothing. In the comments below, w is the byte at +0x80 and h the byte at +0x82.
    /// The text pointer lives at +0x7c, the frame counter at +0x86, and the frame limit at +0x30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityMessageBox(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x50;
        ram.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x48, c.RA);
        ram.WriteU32(c.SP + 0x44, c.S3);
        ram.WriteU32(c.SP + 0x40, c.S2);
        ram.WriteU32(c.SP + 0x3c, c.S1);
        c.V1 = ram.ReadU16(c.S0 + 0x2c);
        // Steps 5 and above skip the table and return.
        c.V0 = c.V1 < 0x5 ? 1u : 0u;
        if (c.V0 == 0x0)
        {
            c.V0 = c.V1 << 0x2;
            goto L9;
        }

        c.V0 = c.V1 << 0x2;
        c.At = 0x80190000;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At + 0x35B0);
        uint s0 = c.V0;
        // The table entry is compared with the five known step handlers, and any other value is
        // called by address.
        if (s0 <= 0x8019CCD0)
        {
            if (s0 == 0x8019CBEC)
            {
                goto L0;
            }

            if (s0 == 0x8019CCD0)
            {
                goto L1;
            }
        }
        else
        {
            if (s0 == 0x8019CEAC)
            {
                goto L2;
            }

            if (s0 == 0x8019CF84)
            {
                goto L3;
            }

            if (s0 == 0x8019D088)
            {
                goto L4;
            }
        }

        Dispatcher.Call(c, m, c.V0);
        return;
        L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 960;
        c.RA = 0x8019CBFC;
        RBO7_InitializeEntity(c, m);
        c.V1 = 0x10000;
        c.V0 = ram.ReadU32(c.S0 + 0x34);
        c.A0 = ram.ReadU16(c.S0 + 0x30);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        // A zero +0x30 defaults to 0x60, the limit that step 4 compares its counter against.
        if (c.A0 != 0x0)
        {
            ram.WriteU32(c.S0 + 0x34, c.V0);
            goto L6;
        }

        ram.WriteU32(c.S0 + 0x34, c.V0);
        c.V0 = 0x60;
        ram.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
        L6:
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x3;
        c.RA = 0x8019CC3C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 0x10;
        c.A0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 0x1;
            ram.WriteU16(c.S0 + 0x2c, (ushort)(0));
            goto L9;
        }

        // The shift-add chain computes index*52 as ((i*3)<<2 + i)<<2. For example, index 2 gives
        // record 0x80086FEC + 0x68 = 0x80087054.
        c.V0 = c.A0 << 0x1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000;
        ram.WriteU32(c.S0 + 0x64, c.A0);
        c.V0 = c.V0 | c.V1;
        // The record heads a chain linked through its first word, and each node gets u16 +0x32 = 8
        // until a zero link is reached.
        if (c.A1 == 0x0)
        {
            ram.WriteU32(c.S0 + 0x34, c.V0);
            goto L13;
        }

        ram.WriteU32(c.S0 + 0x34, c.V0);
        c.V0 = 0x8;
        L12:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
        c.A1 = ram.ReadU32(c.A1);
        if (c.A1 != 0x0)
        {
            goto L12;
        }

        L13:
        c.A0 = ram.ReadU32(c.S0 + 0x7c);
        c.V0 = ram.ReadU8(c.A0);
        ram.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
        c.V0 = ram.ReadU32(c.S0 + 0x7c);
        c.V1 = ram.ReadU8(c.A0 + 0x1);
        c.V0 = c.V0 + 0x2;
        ram.WriteU32(c.S0 + 0x7c, c.V0);
        ram.WriteU16(c.S0 + 0x82, (ushort)(c.V1));
        goto L9;
        L1:
        c.A0 = c.SP + 0x20;
        c.A1 = 0x0;
        c.A2 = 0x0;
        c.V0 = 0x180;
        ram.WriteU16(c.SP + 0x22, (ushort)(c.V0));
        c.V0 = 0x40;
        ram.WriteU16(c.SP + 0x20, (ushort)(0));
        ram.WriteU16(c.SP + 0x24, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.S0 + 0x82);
        c.A3 = 0x0;
        ram.WriteU16(c.SP + 0x26, (ushort)(c.V0));
        c.RA = 0x8019CD00;
        SoTN_main.ClearImage(c, m);
        // The chain is walked from the record itself with the same 52-byte stride as step 0, and
        // A2 counts nodes to choose each node's setup.
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0x0;
        if (c.A1 == 0x0)
        {
            goto L11;
        }

        c.A2 = 0x0;
        c.A0 = 0x80;
        L10:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        if (c.A2 != 0x0)
        {
            c.V0 = 0x3;
            goto L15;
        }

        // Node 0 gets type byte 6 and position (x - w/2, y - h/2), taken from entity u16 +2 and
        // +6. It also gets w and h at +0x18/+0x19.
        c.V0 = 0x3;
        c.V0 = 0x6;
        ram.WriteU8(c.A1 + 0x0007, (byte)(c.V0));
        c.V0 = 0x10;
        ram.WriteU16(c.A1 + 0x001A, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.V1 = ram.ReadU16(c.S0 + 0x0002);
        c.V0 = c.V0 >> 0x1;
        c.V1 = c.V1 - c.V0;
        ram.WriteU16(c.A1 + 0x0008, (ushort)(c.V1));
        c.V0 = ram.ReadU16(c.S0 + 0x82);
        c.V1 = ram.ReadU16(c.S0 + 0x0006);
        ram.WriteU8(c.A1 + 0x000C, (byte)(0));
        ram.WriteU8(c.A1 + 0x000D, (byte)(c.A0));
        c.V0 = c.V0 >> 0x1;
        c.V1 = c.V1 - c.V0;
        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V1));
        c.V0 = ram.ReadU8(c.S0 + 0x80);
        ram.WriteU8(c.A1 + 0x18, (byte)(c.V0));
        c.V1 = ram.ReadU8(c.S0 + 0x82);
        c.V0 = 0x1A1;
        ram.WriteU16(c.A1 + 0x000E, (ushort)(c.V0));
        c.V0 = 0x1FD;
        ram.WriteU16(c.A1 + 0x0026, (ushort)(c.V0));
        c.V0 = 0x8;
        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
        ram.WriteU8(c.A1 + 0x0019, (byte)(c.V1));
        goto L20;
        L15:
        ram.WriteU8(c.A1 + 0x0007, (byte)(c.V0));
        c.V1 = ram.ReadU16(c.S0 + 0x80);
        c.V0 = ram.ReadU16(c.S0 + 0x0002);
        c.V1 = c.V1 >> 0x1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 0x4;
        ram.WriteU16(c.A1 + 0x0020, (ushort)(c.V0));
        ram.WriteU16(c.A1 + 0x0008, (ushort)(c.V0));
        c.V1 = ram.ReadU16(c.S0 + 0x80);
        c.V0 = ram.ReadU16(c.S0 + 0x0002);
        ram.WriteU8(c.A1 + 0x0028, (byte)(0));
        ram.WriteU8(c.A1 + 0x001C, (byte)(0));
        ram.WriteU8(c.A1 + 0x0010, (byte)(0));
        ram.WriteU8(c.A1 + 0x0004, (byte)(0));
        ram.WriteU8(c.A1 + 0x0029, (byte)(0));
        ram.WriteU8(c.A1 + 0x001D, (byte)(0));
        ram.WriteU8(c.A1 + 0x0011, (byte)(0));
        ram.WriteU8(c.A1 + 0x0005, (byte)(0));
        ram.WriteU8(c.A1 + 0x002A, (byte)(0));
        ram.WriteU8(c.A1 + 0x001E, (byte)(0));
        ram.WriteU8(c.A1 + 0x0012, (byte)(0));
        ram.WriteU8(c.A1 + 0x0006, (byte)(0));
        c.V1 = c.V1 >> 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x4;
        ram.WriteU16(c.A1 + 0x002C, (ushort)(c.V0));
        ram.WriteU16(c.A1 + 0x0014, (ushort)(c.V0));
        c.V0 = 0x1;
        // Node 1 sets the third byte of each group to 0x80 and puts all four y values at y - h/2 -
        // 4. Nodes 2 and later set the second byte and use y + h/2 + 4, so each node starts flat
        // and step 3 opens it out.
        if (c.A2 == c.V0)
        {
            c.V1 = ram.ReadU16(c.S0 + 0x82);
            c.V0 = ram.ReadU16(c.S0 + 0x0006);
            ram.WriteU8(c.A1 + 0x002A, (byte)(c.A0));
            ram.WriteU8(c.A1 + 0x001E, (byte)(c.A0));
            ram.WriteU8(c.A1 + 0x0012, (byte)(c.A0));
            ram.WriteU8(c.A1 + 0x0006, (byte)(c.A0));
            c.V1 = c.V1 >> 0x1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 0x4;
            goto L16;
        }

        c.V1 = ram.ReadU16(c.S0 + 0x82);
        c.V0 = ram.ReadU16(c.S0 + 0x0006);
        ram.WriteU8(c.A1 + 0x0029, (byte)(c.A0));
        ram.WriteU8(c.A1 + 0x001D, (byte)(c.A0));
        ram.WriteU8(c.A1 + 0x0011, (byte)(c.A0));
        ram.WriteU8(c.A1 + 0x0005, (byte)(c.A0));
        c.V1 = c.V1 >> 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x4;
        L16:
        ram.WriteU16(c.A1 + 0x002E, (ushort)(c.V0));
        ram.WriteU16(c.A1 + 0x0022, (ushort)(c.V0));
        ram.WriteU16(c.A1 + 0x0016, (ushort)(c.V0));
        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V0));
        c.V0 = 0x1fc;
        ram.WriteU16(c.A1 + 0x0026, (ushort)(c.V0));
        c.V0 = 0x11;
        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
        L20:
        c.A1 = ram.ReadU32(c.A1);
        if (c.A1 == 0x0)
        {
            c.A2 = c.A2 + 1;
            goto L11;
        }

        c.A2 = c.A2 + 1;
        goto L10;
        L11:
        c.V0 = ram.ReadU16(c.S0 + 0x2c);
        c.V0 = c.V0 + 0x1;
        goto L7;
        L2:
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.V1 = ram.ReadU16(c.S0 + 0x82);
        c.V0 = c.V0 >> 0x1;
        c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
        c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x101C;
        c.S1 = c.S2;
        c.A0 = ram.ReadU32(c.S0 + 0x7c);
        c.A2 = 0x0;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            ram.WriteU16(c.SP + 0x28, (ushort)(0));
        }
        else
        {
            ram.WriteU16(c.SP + 0x28, (ushort)(0));
            L30:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ram.WriteU8(c.S1, (byte)(0));
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.V1 = ram.ReadU16(c.S0 + 0x82);
            c.V0 = c.V0 >> 0x1;
            c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
            c.A2 = c.A2 + 1;
            c.V0 = c.LO;
            c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0x0)
            {
                c.S1 = c.S1 + 1;
                goto L30;
            }

            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }

        // In the text loop, byte 0 ends the text, byte 1 starts a new row, and any other byte goes
        // to RBO7_BlitChar.
        c.S3 = 0x1;
        L35:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0);
        if (c.V0 == 0x0)
        {
            c.A1 = 0x0;
            goto L22;
        }

        c.A1 = 0x0;
        // Byte 1 clears the column word and sets the row start to buffer + w*8, which is a fixed
        // offset from the buffer rather than one advanced per row.
        if (c.V0 == c.S3)
        {
            c.A1 = c.SP + 0x28;
            c.V0 = ram.ReadU16(c.S0 + 0x80);
            c.A0 = c.A0 + 1;
            ram.WriteU16(c.SP + 0x28, (ushort)(0));
            c.V0 = c.V0 << 0x3;
            c.S1 = c.S2 + c.V0;
            goto L35;
        }

        // BlitChar receives the text pointer, the column word's address, the row start and w/2,
        // and returns the next text pointer in V0.
        c.A1 = c.SP + 0x28;
        c.A3 = ram.ReadU16(c.S0 + 0x80);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 0x1;
        c.RA = 0x8019CF4C;
        RBO7_BlitChar(c, m);
        c.A0 = c.V0;
        goto L35;
        L22:
        c.A0 = c.S2;
        c.V0 = 0x180;
        ram.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.A2 = 0x0;
        ram.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x82);
        c.A3 = 0x0;
        ram.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x8019CF7C;
        SoTN_main.LoadTPage(c, m);
        goto L24;
        L3:
        c.V0 = ram.ReadU16(c.S0 + 0x86);
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = ram.ReadU32(c.At + 0x6FEC);
        c.A2 = 0x0;
        if (c.A1 == 0x0)
        {
            goto L25;
        }

        L26:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        if (c.A2 == 0x0)
        {
            c.V0 = ram.ReadU16(c.S0 + 0x82);
            c.V1 = ram.ReadU16(c.S0 + 0x0086);
            c.V0 = c.V0 + 0x8;
            // The offset is (h+8)*t/8, with 7 added to negative products so the shift rounds
            // toward zero. For example, h 0x20 at t 1 gives 5, and the offset reaches h+8 at t 8.
            c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0x0)
            {
                c.V0 = c.V0 + 0x7;
            }

            c.V0 = (uint)((int)c.V0 >> 0x3);
            c.V1 = ram.ReadU16(c.A1 + 0x000A);
            c.A0 = ram.ReadU8(c.A1 + 0x0012);
            c.V1 = c.V1 + c.V0;
            // Subtracting 0x10 per frame from the 0x80 that step 1 wrote brings these bytes to 0
            // after 8 frames.
            c.A0 = c.A0 - 0x10;
            ram.WriteU16(c.A1 + 0x002e, (ushort)(c.V1));
            ram.WriteU16(c.A1 + 0x0022, (ushort)(c.V1));
            ram.WriteU8(c.A1 + 0x0012, (byte)(c.A0));
            ram.WriteU8(c.A1 + 0x0006, (byte)(c.A0));
        }
        else
        {
            // Later nodes move +0x16/+0xA away from +0x22 by the same offset and reduce their
            // second bytes the same way.
            c.V0 = ram.ReadU16(c.S0 + 0x82);
            c.V1 = ram.ReadU16(c.S0 + 0x0086);
            c.V0 = c.V0 + 0x8;
            c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
            c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0x0)
            {
                c.V0 = c.V0 + 0x7;
            }

            c.V0 = (uint)((int)c.V0 >> 0x3);
            c.V1 = ram.ReadU16(c.A1 + 0x0022);
            c.A0 = ram.ReadU8(c.A1 + 0x0029);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 0x10;
            ram.WriteU16(c.A1 + 0x0016, (ushort)(c.V1));
            ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V1));
            ram.WriteU8(c.A1 + 0x0029, (byte)(c.A0));
            ram.WriteU8(c.A1 + 0x001D, (byte)(c.A0));
        }

        c.A1 = ram.ReadU32(c.A1);
        if (c.A1 != 0x0)
        {
            c.A2 = c.A2 + 0x1;
            goto L26;
        }

        c.A2 = c.A2 + 0x1;
        L25:
        c.V1 = ram.ReadU16(c.S0 + 0x86);
        c.V0 = 0x8;
        // The step stays at 3 until the counter equals 8.
        if (c.V1 != c.V0)
        {
            goto L9;
        }

        L24:
        c.V0 = ram.ReadU16(c.S0 + 0x2c);
        ram.WriteU16(c.S0 + 0x86, (ushort)(0));
        c.V0 = c.V0 + 0x1;
        L7:
        ram.WriteU16(c.S0 + 0x2c, (ushort)(c.V0));
        goto L9;
        L4:
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 0x1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        ram.WriteU16(c.At + 0x701E, (ushort)(0));
        c.V0 = ram.ReadU16(c.S0 + 0x86);
        c.V0 = c.V0 + 0x1;
        ram.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
        c.V1 = ram.ReadU16(c.S0 + 0x86);
        c.V0 = ram.ReadU16(c.S0 + 0x30);
        // Once the counter exceeds the +0x30 limit, the entity goes to 0x801992EC; with the 0x60
        // default, that happens when the counter reaches 0x61.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0x0)
        {
            c.A0 = c.S0;
            c.RA = 0x8019D0E0;
            Dispatcher.Call(c, m, 0x801992EC);
        }

        L9:
        c.RA = ram.ReadU32(c.SP + 0x48);
        c.S3 = ram.ReadU32(c.SP + 0x44);
        c.S2 = ram.ReadU32(c.SP + 0x40);
        c.S1 = ram.ReadU32(c.SP + 0x3c);
        c.S0 = ram.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x50;
        return;
    }

    /// <summary>
    /// This walks s16 (x, y) pairs at A0 until the 0x00FF terminator. Each pair is probed with the
    /// routine at 0x8003C7BC, using coordinates relative to u16 +2 and +6 of the structure pointed
    /// to by 0x8006C3B8 and a result word at SP+0x10. The mask shifts left for each pair, and bit 0
    /// is set when bit 0 of the result word is set. For example, results 1, 0, 1 give 0b101 = 5.
    /// Only the low byte is returned, so with more than eight pairs the earliest results drop out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CheckColliderOffsets(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x58;
        ram.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x4c, c.S1);
        c.S1 = 0x0;
        ram.WriteU32(c.SP + 0x50, c.S2);
        c.S2 = c.A1;
        c.V0 = 0xff;
        ram.WriteU32(c.SP + 0x54, c.RA);
        goto L2;
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // A nonzero low byte of A1 adds the x offset and zero subtracts it, while the y offset is
        // always added.
        if (c.V0 == 0x0)
        {
            c.S1 = c.S1 << 0x1;
            goto L1;
        }

        c.S1 = c.S1 << 0x1;
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        c.V0 = ram.ReadU16(c.V0 + 0x2);
        c.S0 = c.S0 + 0x2;
        c.V0 = c.V0 + c.A0;
        goto L3;
        L1:
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        c.V1 = ram.ReadU16(c.S0 + 0x0000);
        c.V0 = ram.ReadU16(c.V0 + 0x0002);
        c.S0 = c.S0 + 0x2;
        c.V0 = c.V0 - c.V1;
        L3:
        c.A0 = c.V0;
        // Both coordinates are truncated and sign-extended to 16 bits before the call.
        c.A0 = c.A0 << 0x10;
        c.A0 = (uint)((int)c.A0 >> 0x10);
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        c.A2 = c.SP + 0x0010;
        c.A1 = ram.ReadU16(c.V0 + 0x0006);
        c.V0 = ram.ReadU16(c.S0 + 0x0000);
        c.A3 = 0x0;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3844);
        c.A1 = (uint)((int)c.A1 >> 0x10);
        c.RA = 0x8019D1A4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 0x0010);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0x0)
        {
            c.S0 = c.S0 + 0x2;
            c.V0 = 0xff;
            goto L2;
        }

        c.S0 = c.S0 + 0x2;
        c.S1 = c.S1 | 0x1;
        c.V0 = 0xff;
        L2:
        c.V1 = (uint)(short)(ram.ReadU16(c.S0 + 0x0000));
        c.A0 = ram.ReadU16(c.S0 + 0x0000);
        if (c.V1 != c.V0)
        {
            c.V0 = c.S2 & 0xff;
            goto L0;
        }

        c.V0 = c.S2 & 0xff;
        c.V0 = c.S1 & 0xff;
        c.RA = ram.ReadU32(c.SP + 0x0054);
        c.S2 = ram.ReadU32(c.SP + 0x0050);
        c.S1 = ram.ReadU32(c.SP + 0x004c);
        c.S0 = ram.ReadU32(c.SP + 0x0048);
        c.SP = c.SP + 0x58;
        return;
    }

    /// <summary>
    /// Step 0 initializes from 0x801803F0 and saves u16 +0x26 of the entity at +0x80 into +0x8c.
    /// Steps 0 and 1 then run the per-frame body, and any other step returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityUnkId13(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        c.SP -= 0x20;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x18, c.RA);
        ram.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = ram.ReadU16(c.S0 + 0x2c);
        if (c.V1 == 0x0)
        {
            c.V0 = 0x1;
            goto L0;
        }

        c.V0 = 0x1;
        if (c.V1 != c.V0)
        {
            goto L1;
        }

        goto L2;
        L0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1008;
        c.RA = 0x8019D234;
        RBO7_InitializeEntity(c, m);
        c.V0 = ram.ReadU32(c.S0 + 0x80);
        c.V0 = ram.ReadU16(c.V0 + 0x26);
        ram.WriteU16(c.S0 + 0x8c, (ushort)(c.V0));
        L2:
        c.V0 = ram.ReadU8(c.S0 + 0x0007c);
        c.V1 = c.V0 + 0x1;
        c.V0 = (uint)(c.V0 < 0x5 ? 1 : 0);
        if (c.V0 != 0x0)
        {
            ram.WriteU8(c.S0 + 0x0007c, (byte)(c.V1));
            goto L3;
        }

        ram.WriteU8(c.S0 + 0x0007c, (byte)(c.V1));
        // AllocEntity gets 0x8007D858 and 0x8007EFD8. A zero result skips the child setup, but the
        // counter is still reset.
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x8019D270;
        RBO7_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0x0)
        {
            c.A0 = 0x2;
            goto L4;
        }

        c.A0 = 0x2;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x8019D288;
        RBO7_CreateEntityFromEntity(c, m);
        // The child gets +0x26 = 2, handler 0x8019B580 at +0x28, and this entity's +0x30.
        c.V0 = 0x2;
        ram.WriteU16(c.S1 + 0x0026, (ushort)(c.V0));
        c.V0 = 0x801A0000;
        c.V0 = c.V0 - 0x4a80;
        ram.WriteU32(c.S1 + 40, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 48);
        ram.WriteU16(c.S1 + 48, (ushort)(c.V0));
        L4:
        ram.WriteU8(c.S0 + 124, (byte)(0));
        L3:
        c.V0 = ram.ReadU32(c.S0 + 128);
        c.V1 = ram.ReadU32(c.S0 + 128);
        c.V0 = ram.ReadU16(c.V0 + 2);
        ram.WriteU16(c.S0 + 2, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.V1 + 6);
        c.V1 = ram.ReadU32(c.S0 + 128);
        ram.WriteU16(c.S0 + 6, (ushort)(c.V0));
        c.V1 = ram.ReadU16(c.V1 + 38);
        c.V0 = ram.ReadU16(c.S0 + 140);
        // When that entity's +0x26 no longer matches the value saved in step 0, this entity is
        // passed to 0x801992EC.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x8019D2E8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149159660u);
        }

        L1:
        c.RA = ram.ReadU32(c.SP + 0x18);
        c.S1 = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }
}
