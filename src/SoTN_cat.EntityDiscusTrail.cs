/*
 * Three per-frame entity routines that work on emulated memory through a register context:
 * arguments arrive in A0, and callee-saved registers plus RA are spilled to a frame carved from SP
 * and restored before each return. EntityDiscusTrail and EntityDiscusChain run
 * InitializeEntity_cat only while halfword +44 of their entity is zero. EntityDiscusTrail fades a
 * counter and destroys its entity when the counter runs low. EntityDiscusChain keeps a 52-byte
 * element's end points on the records 188 and 376 bytes before its entity. SpawnDeathParts steps
 * through halfword +46: step 0 spawns six children and fills a linked list of elements, and step 1
 * animates that list.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Entity address comes in A0 and stays in S0. Every call lowers byte +108 by 4 and adds
    /// halfword +140 to +30, and the entity is destroyed once that byte falls under 8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDiscusTrail(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 24-byte frame keeps S0 and RA across the InitializeEntity_cat and DestroyEntity_cat
        // calls, which would otherwise overwrite them.
        c.SP = (uint)(c.SP - 24);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + 20), c.RA);
        c.V0 = mem.ReadU16((uint)(c.S0 + 44));
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000 + 4620;
            c.RA = 0x801CBB54;
            InitializeEntity_cat(c, m);
            c.V0 = mem.ReadU8((uint)(c.S0 + 24));
            c.V1 = 48;
            // The fade byte starts at 48, or at 128 when halfword +48 is nonzero. With the
            // 4-per-call decrement that gives 11 calls (48-44=4) or 31 calls (128-124=4) before it
            // drops under 8.
            mem.WriteU8((uint)(c.S0 + 108), (byte)c.V1);
            c.V1 = mem.ReadU16((uint)(c.S0 + 48));
            // Sets bits 0x30 in byte +24 and bits 0x0C in byte +25; +60 is cleared between the
            // two.
            c.V0 = c.V0 | 48;
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
            c.V0 = mem.ReadU8((uint)(c.S0 + 25));
            mem.WriteU16((uint)(c.S0 + 60), 0);
            c.V0 = c.V0 | 12;
            if (c.V1 == 0)
            {
                mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
            }
            else
            {
                mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                c.V0 = 128;
                mem.WriteU8((uint)(c.S0 + 108), (byte)c.V0);
            }
            // Halfword +148 is sign-extended by shifting left 16 and arithmetic right 16, so the
            // test below is signed and negative values take the first branch.
            c.V0 = mem.ReadU16((uint)(c.S0 + 148));
            c.A0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.A0 >> 16);
            // Values of 22 or more store 541 into +22; smaller ones store 548 minus value/3.
            c.V0 = (uint)((int)c.V1 < 22 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x55550000;
            }
            else
            {
                c.V0 = 0x55550000;
                c.V0 = 541;
                goto L0_31;
            }
            // Multiplying by 0x55555556, keeping HI, then subtracting the sign word (A0>>31, which
            // is -1 for negatives) divides by 3 rounding toward zero. For 9, HI is 3 and
            // 548-3=545. For -6, HI is -3, and -3 minus -1 is -2, giving 550.
            c.V0 = c.V0 | 21846;
            {
                long pp = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)pp;
                c.HI = (uint)(pp >> 32);
            }
            c.V0 = (uint)((int)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)(c.V1 - c.V0);
            c.V0 = 548;
            c.V0 = (uint)(c.V0 - c.V1);
            L0_31: ;
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
        }
        // Adding 252 to a byte subtracts 4 modulo 256. The byte is read back after the store, so
        // the compare sees the wrapped 8-bit value.
        c.V0 = mem.ReadU8((uint)(c.S0 + 108));
        c.A0 = mem.ReadU16((uint)(c.S0 + 140));
        c.V0 = (uint)(c.V0 + 252);
        mem.WriteU8((uint)(c.S0 + 108), (byte)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S0 + 30));
        c.V1 = mem.ReadU8((uint)(c.S0 + 108));
        // The new +30 is stored in both branches, so it is written even on the frame that destroys
        // the entity.
        c.V0 = (uint)(c.V0 + c.A0);
        c.V1 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V1 == 0)
        {
            mem.WriteU16((uint)(c.S0 + 30), (ushort)c.V0);
        }
        else
        {
            mem.WriteU16((uint)(c.S0 + 30), (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801CBBFC;
            DestroyEntity_cat(c, m);
        }
        c.RA = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 24);
    }

    /// <summary>
    /// S2 points 188 bytes before this entity and S1 376 bytes before it. On setup the entity
    /// obtains a 52-byte element, and every frame that element's two end points are refreshed from
    /// those records.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDiscusChain(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = (uint)(c.SP - 32);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + 24), c.S2);
        // S2 and S1 are set before the init test so both paths share them; the 32-byte frame saves
        // S0 to S2 and RA.
        c.S2 = (uint)(c.S0 - 188);
        mem.WriteU32((uint)(c.SP + 28), c.RA);
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        c.V0 = mem.ReadU16((uint)(c.S0 + 44));
        if (c.V0 != 0)
        {
            c.S1 = (uint)(c.S0 - 376);
        }
        else
        {
            c.S1 = (uint)(c.S0 - 376);
            c.A0 = 0x80180000 + 4620;
            c.RA = 0x801CBC4C;
            InitializeEntity_cat(c, m);
            c.A0 = 2;
            // Offset -152 is +36 of the S2 record (-188+36). This entity's +36 becomes that value
            // plus one, wrapped to 16 bits.
            c.V1 = mem.ReadU16((uint)(c.S0 - 152));
            c.V0 = 15;
            mem.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 60), 0);
            c.V1 = (uint)((c.V1 + 1) & 0xFFFF);
            mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V1);
            // Indirect call through the address word at 0x80040000-14408 with A0=2 and A1=1. Its
            // result is sign-extended from 16 bits, and -1 jumps straight to DestroyEntity_cat,
            // skipping all the copy code.
            c.V0 = mem.ReadU32(0x80040000 - 14408);
            c.A1 = 1;
            c.RA = 0x801CBC7C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = (uint)(c.A0 << 1);
                goto L2;
            }
            // The shift-add chain computes index*52: 2a+a=3a, then <<2 is 12a, +a is 13a, and <<2
            // is 52a. For example, index 2 lands 104 bytes past 0x80080000+28652.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 28652);
            c.A1 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S0 + 52));
            c.V1 = 8388608;
            // The index goes to +100 and the element address to +124, which every later frame
            // reads back. Bit 0x800000 is set in word +52.
            mem.WriteU32((uint)(c.S0 + 100), c.A0);
            mem.WriteU32((uint)(c.S0 + 124), c.A1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((uint)(c.S0 + 52), c.V0);
            c.V0 = 64;
            // Element bytes 4-6 become 0 and 16-18 become 64. Halfword +50 gets 2, and +38 gets
            // this entity's +36 minus 2.
            mem.WriteU8((uint)(c.A1 + 6), (byte)0);
            mem.WriteU8((uint)(c.A1 + 5), (byte)0);
            mem.WriteU8((uint)(c.A1 + 4), (byte)0);
            mem.WriteU8((uint)(c.A1 + 18), (byte)c.V0);
            mem.WriteU8((uint)(c.A1 + 17), (byte)c.V0);
            mem.WriteU8((uint)(c.A1 + 16), (byte)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S0 + 36));
            c.V1 = 2;
            mem.WriteU16((uint)(c.A1 + 50), (ushort)c.V1);
            c.V0 = (uint)(c.V0 - 2);
            mem.WriteU16((uint)(c.A1 + 38), (ushort)c.V0);
        }
        // Each frame, the S2 record's halfwords +2/+6 are copied to this entity and to element
        // +8/+10, and the S1 record's to element +20/+22. This relies on +124 having been filled
        // on the setup frame.
        c.V0 = mem.ReadU16((uint)(c.S2 + 2));
        c.A1 = mem.ReadU32((uint)(c.S0 + 124));
        mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S2 + 6));
        c.V1 = mem.ReadU16((uint)(c.S0 + 2));
        mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
        mem.WriteU16((uint)(c.A1 + 8), (ushort)c.V1);
        c.V0 = mem.ReadU16((uint)(c.S0 + 6));
        mem.WriteU16((uint)(c.A1 + 10), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S1 + 2));
        mem.WriteU16((uint)(c.A1 + 20), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S1 + 6));
        mem.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
        c.V0 = mem.ReadU16((uint)(c.S1 + 20));
        // Byte +86 of S1 indexes 4-byte entries of halfword pairs at 0x80180000+9140 (index 3
        // reads +9152). The first halfword is subtracted from element +20 when S1's +20 is nonzero
        // and added otherwise.
        c.A0 = mem.ReadU8((uint)(c.S1 + 86));
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.A0 << 2);
        }
        else
        {
            c.V0 = (uint)(c.A0 << 2);
            c.V1 = mem.ReadU16((uint)(c.A1 + 20));
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = mem.ReadU16((uint)(c.At + 9140));
            c.V1 = (uint)(c.V1 - c.V0);
            goto L0_31;
        }
        c.V1 = mem.ReadU16((uint)(c.A1 + 20));
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V0);
        c.V0 = mem.ReadU16((uint)(c.At + 9140));
        c.V1 = (uint)(c.V1 + c.V0);
        L0_31: ;
        mem.WriteU16((uint)(c.A1 + 20), (ushort)c.V1);
        // The pair's second halfword, at +9142, is always added to element +22.
        c.V1 = (uint)(c.A0 << 2);
        c.V0 = mem.ReadU16((uint)(c.A1 + 22));
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.V1);
        c.A0 = mem.ReadU16((uint)(c.At + 9142));
        // Only the low two bits of the word at 0x80040000-13928 matter. When both are zero, bytes
        // 4-6 become 0 and 16-18 become 16; otherwise 4-6 become 64 and 16-18 become 0.
        c.V1 = mem.ReadU32(0x80040000 - 13928);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V1 = (uint)(c.V1 & 3);
        if (c.V1 != 0)
        {
            mem.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
        }
        else
        {
            mem.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
            c.V0 = 16;
            mem.WriteU8((uint)(c.A1 + 6), (byte)0);
            mem.WriteU8((uint)(c.A1 + 5), (byte)0);
            mem.WriteU8((uint)(c.A1 + 4), (byte)0);
            mem.WriteU8((uint)(c.A1 + 18), (byte)c.V0);
            mem.WriteU8((uint)(c.A1 + 17), (byte)c.V0);
            mem.WriteU8((uint)(c.A1 + 16), (byte)c.V0);
            goto L0_32;
        }
        c.V0 = 64;
        mem.WriteU8((uint)(c.A1 + 6), (byte)c.V0);
        mem.WriteU8((uint)(c.A1 + 5), (byte)c.V0);
        mem.WriteU8((uint)(c.A1 + 4), (byte)c.V0);
        mem.WriteU8((uint)(c.A1 + 18), (byte)0);
        mem.WriteU8((uint)(c.A1 + 17), (byte)0);
        mem.WriteU8((uint)(c.A1 + 16), (byte)0);
        L0_32: ;
        // The entity survives only while halfword +38 of the S2 record equals 47; any other value
        // falls through to DestroyEntity_cat.
        c.V1 = mem.ReadU16((uint)(c.S2 + 38));
        c.V0 = 47;
        if (c.V1 == c.V0)
        {
            goto L3;
        }
        L2: ;
        c.A0 = c.S0;
        c.RA = 0x801CBDF8;
        DestroyEntity_cat(c, m);
        L3: ;
        c.RA = mem.ReadU32((uint)(c.SP + 28));
        c.S2 = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 32);
    }

    /// <summary>
    /// The entity is the one whose address is held in the word at 0x80070000-15432, re-read after
    /// each call. Its halfword +46 selects the step: 0 spawns, 1 animates, and any other value
    /// returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SpawnDeathParts(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A2 = 0x80070000;
        c.A2 = mem.ReadU32((uint)(c.A2 - 15432));
        c.SP = (uint)(c.SP - 168);
        mem.WriteU32((uint)(c.SP + 160), c.RA);
        mem.WriteU32((uint)(c.SP + 156), c.S3);
        mem.WriteU32((uint)(c.SP + 152), c.S2);
        mem.WriteU32((uint)(c.SP + 148), c.S1);
        mem.WriteU32((uint)(c.SP + 144), c.S0);
        c.A1 = 0x801B0000;
        c.A1 = (uint)(c.A1 + 27412);
        // The unaligned left/right word pairs copy eight bytes from 0x801B0000+27412 to SP+96
        // regardless of alignment. That stack copy is later passed in A0 to RotMatrix.
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
        c.V0 = mem.ReadWordRight(c.V0, (uint)(c.A1 + 0));
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A1 + 7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.A1 + 4));
        mem.WriteWordLeft((uint)(c.SP + 99), c.V0);
        mem.WriteWordRight((uint)(c.SP + 96), c.V0);
        mem.WriteWordLeft((uint)(c.SP + 103), c.V1);
        mem.WriteWordRight((uint)(c.SP + 100), c.V1);
        c.V1 = mem.ReadU16((uint)(c.A2 + 46));
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L3;
            }
            goto L1;
        }
        mem.WriteU16((uint)(c.A2 + 86), 0);
        // S1 counts 5 down to 0 (six passes), and S2 steps 20, 16, …, 0 through halfword pairs at
        // 0x80180000+9356. The first pass therefore reads +9376 and +9378.
        c.S1 = 5;
        c.S3 = 0x80080000 - 10152;
        c.S2 = 20;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            c.A1 = (uint)(c.S3 + 6016);
            c.RA = 0x801CBE9C;
            // AllocEntity_cat gets the range S3 to S3+6016 in A0/A1. A zero result skips that
            // child, but both counters still advance.
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 50;
            }
            else
            {
                c.A0 = 50;
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
                c.A2 = c.S0;
                c.RA = 0x801CBEB8;
                // Calls the fixed address 0x801BDD90 with 50, the parent and the new child.
                Dispatcher.Call(c, m, 0x801BDD90);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.S2);
                c.A0 = mem.ReadU16((uint)(c.At + 9356));
                c.A3 = 0x80070000;
                c.A3 = mem.ReadU32((uint)(c.A3 - 15432));
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.S2);
                c.V0 = mem.ReadU16((uint)(c.At + 9358));
                // The X offset is the table value +16 and Y is +20. X is negated when the parent's
                // +20 is nonzero; for example, table X 4 gives +20 or -20.
                c.A1 = (uint)(c.A0 + 16);
                c.A0 = c.A1;
                c.V1 = mem.ReadU16((uint)(c.A3 + 20));
                if (c.V1 == 0)
                {
                    c.A2 = (uint)(c.V0 + 20);
                }
                else
                {
                    c.A2 = (uint)(c.V0 + 20);
                    c.A0 = (uint)(0 - c.A1);
                }
                c.V1 = mem.ReadU16((uint)(c.S0 + 6));
                c.V0 = mem.ReadU16((uint)(c.S0 + 2));
                // Each child gets its pass number (5..0) at +48, 17 at +44, bit 0x2000 in +52 and
                // the parent's +20 at +20.
                mem.WriteU16((uint)(c.S0 + 48), (ushort)c.S1);
                c.V1 = (uint)(c.V1 + c.A2);
                c.V0 = (uint)(c.A0 + c.V0);
                mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
                mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V1);
                c.A0 = mem.ReadU16((uint)(c.A3 + 20));
                c.V1 = mem.ReadU32((uint)(c.S0 + 52));
                c.V0 = 17;
                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                c.V1 = c.V1 | 8192;
                mem.WriteU32((uint)(c.S0 + 52), c.V1);
                mem.WriteU16((uint)(c.S0 + 20), (ushort)c.A0);
            }
            c.S1 = (uint)(c.S1 - 1);
            if ((int)c.S1 < 0)
            {
                break;
            }
            c.S2 = (uint)((c.S2 - 4) & 0xFFFFFFFF);
        }
        c.S2 = (uint)((c.S2 - 4) & 0xFFFFFFFF);
        // Indirect call with A0=3 and A1=8 returns a signed 16-bit index. On -1 the parent is
        // destroyed and the step stays at 0.
        c.A0 = 3;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
        c.A1 = 8;
        c.RA = 0x801CBF50;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == (uint)(int)c.V0)
        {
            c.V0 = (uint)(c.A1 << 1);
        }
        else
        {
            // Same stride as EntityDiscusChain: element = base + index*52, stored at parent +100
            // and +124.
            c.V0 = (uint)(c.A1 << 1);
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
            c.S1 = 0;
            c.V0 = mem.ReadU32((uint)(c.A0 + 52));
            c.V1 = 8388608;
            mem.WriteU32((uint)(c.A0 + 100), c.A1);
            mem.WriteU32((uint)(c.A0 + 124), c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                mem.WriteU32((uint)(c.A0 + 52), c.V0);
                goto L0_33;
            }
            mem.WriteU32((uint)(c.A0 + 52), c.V0);
            c.A2 = 32;
            c.T2 = 64;
            c.A1 = 192;
            c.T1 = 208;
            c.T0 = 1;
            c.A3 = 1075;
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 9392);
            // The word at offset 0 of each element links to the next, and setup walks the chain
            // until a zero link. Bytes 4-6 get 32,32,64 and bytes 28-30 get 192,192,208, each
            // triple then copied as a word to +16 and +40.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8((uint)(c.S0 + 4), (byte)c.A2);
                mem.WriteU8((uint)(c.S0 + 5), (byte)c.A2);
                mem.WriteU8((uint)(c.S0 + 6), (byte)c.T2);
                c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                mem.WriteU8((uint)(c.S0 + 28), (byte)c.A1);
                mem.WriteU8((uint)(c.S0 + 29), (byte)c.A1);
                mem.WriteU8((uint)(c.S0 + 30), (byte)c.T1);
                c.V1 = mem.ReadU32((uint)(c.S0 + 28));
                mem.WriteU32((uint)(c.S0 + 16), c.V0);
                mem.WriteU32((uint)(c.S0 + 40), c.V1);
                // S1 counts elements from 0 and indexes a byte table at +9408, whose value becomes
                // the delay in byte +12. A0 walks a halfword table from +9392, two bytes per
                // element, filling +36.
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.S1);
                c.V0 = mem.ReadU8((uint)(c.At + 9408));
                mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
                c.V0 = mem.ReadU16((uint)(c.A0));
                mem.WriteU8((uint)(c.S0 + 13), 0);
                // Bytes 13, 24 and 25 start at 0, 1 and 0; step 1 grows them as the quad's
                // vertical and horizontal extents.
                mem.WriteU8((uint)(c.S0 + 24), (byte)c.T0);
                mem.WriteU8((uint)(c.S0 + 25), 0);
                mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
                c.V0 = mem.ReadU16((uint)(c.V0 + 36));
                c.S1 = (uint)(c.S1 + 1);
                mem.WriteU16((uint)(c.S0 + 50), (ushort)c.A3);
                c.V0 = (uint)((c.V0 + 1) & 0xFFFF);
                // +50 gets 1075, and +38 gets the parent's +36 plus one.
                mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                c.S0 = mem.ReadU32((uint)c.S0);
                if (c.S0 == 0)
                {
                    break;
                }
                c.A0 = (uint)(c.A0 + 2);
            }
            c.A0 = (uint)(c.A0 + 2);
            goto L0_33;
        }
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
        c.RA = 0x801CC060;
        DestroyEntity_cat(c, m);
        goto L3;
        L0_33: ;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
        // Raising the step to 1 sends the next call to the animation block.
        c.V0 = mem.ReadU16((uint)(c.V1 + 46));
        c.V0 = (uint)(c.V0 + 1);
        mem.WriteU16((uint)(c.V1 + 46), (ushort)c.V0);
        goto L3;
        L1: ;
        // The list head comes from parent +124. Projection distance is 1024, and the screen offset
        // is the parent's signed X and Y+47, with Y sign-extended after the addition.
        c.S0 = mem.ReadU32((uint)(c.A2 + 124));
        c.A0 = 1024;
        c.RA = 0x801CC094;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
        c.A1 = mem.ReadU16((uint)(c.V0 + 6));
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 2));
        c.A1 = (uint)(c.A1 + 47);
        c.A1 = (uint)(c.A1 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801CC0B8;
        SoTN_main.SetGeomOffset(c, m);
        if (c.S0 == 0)
        {
            c.S1 = (uint)(c.SP + 64);
        }
        else
        {
            c.S1 = (uint)(c.SP + 64);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((uint)(c.S0 + 12));
                // A nonzero byte +12 is a countdown: it drops by one and the element is skipped
                // this frame.
                if (c.V0 == 0)
                {
                    c.A0 = (uint)(c.SP + 96);
                }
                else
                {
                    c.A0 = (uint)(c.SP + 96);
                    c.V0 = mem.ReadU8((uint)(c.S0 + 12));
                    c.V0 = (uint)(c.V0 - 1);
                    mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
                    goto L2;
                }
                // The matrix at SP+64 comes from RotMatrix on the eight bytes copied at entry. It
                // is then turned about Y by element +36, read back from SP+42, and translated by
                // (0,0,1024).
                mem.WriteU16((uint)(c.SP + 40), 0);
                c.V0 = mem.ReadU16((uint)(c.S0 + 36));
                c.A1 = c.S1;
                mem.WriteU16((uint)(c.SP + 44), 0);
                mem.WriteU16((uint)(c.SP + 42), (ushort)c.V0);
                c.RA = 0x801CC0FC;
                SoTN_main.RotMatrix(c, m);
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.SP + 42));
                c.A1 = c.S1;
                c.RA = 0x801CC108;
                SoTN_main.RotMatrixY(c, m);
                c.A0 = c.S1;
                c.A1 = (uint)(c.SP + 48);
                c.V0 = 1024;
                mem.WriteU32((uint)(c.SP + 48), 0);
                mem.WriteU32((uint)(c.SP + 52), 0);
                mem.WriteU32((uint)(c.SP + 56), c.V0);
                c.RA = 0x801CC124;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CC12C;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CC134;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = (uint)(c.SP + 104);
                c.A1 = (uint)(c.SP + 112);
                c.V1 = mem.ReadU8((uint)(c.S0 + 24));
                c.V0 = mem.ReadU8((uint)(c.S0 + 25));
                c.A2 = (uint)(c.SP + 120);
                // Four x,y,z vertices go to SP+104, 112, 120 and 128. X is b25-b24 or its
                // negation, y is -b13 for the first two and 0 for the others, and z is always -24.
                // For example, b24=1, b25=0, b13=30 gives x of -1/1 and a top y of -30.
                c.V0 = (uint)(c.V0 - c.V1);
                mem.WriteU16((uint)(c.SP + 120), (ushort)c.V0);
                mem.WriteU16((uint)(c.SP + 104), (ushort)c.V0);
                c.V1 = mem.ReadU8((uint)(c.S0 + 25));
                c.V0 = mem.ReadU8((uint)(c.S0 + 24));
                c.A3 = (uint)(c.SP + 128);
                c.V0 = (uint)(c.V0 - c.V1);
                mem.WriteU16((uint)(c.SP + 128), (ushort)c.V0);
                mem.WriteU16((uint)(c.SP + 112), (ushort)c.V0);
                c.V1 = mem.ReadU8((uint)(c.S0 + 13));
                c.V0 = 0xFFFFFFE8;
                mem.WriteU16((uint)(c.SP + 132), (ushort)c.V0);
                mem.WriteU16((uint)(c.SP + 124), (ushort)c.V0);
                mem.WriteU16((uint)(c.SP + 116), (ushort)c.V0);
                mem.WriteU16((uint)(c.SP + 108), (ushort)c.V0);
                c.V0 = c.S0 + 8;
                mem.WriteU16((uint)(c.SP + 130), 0);
                mem.WriteU16((uint)(c.SP + 122), 0);
                c.V1 = 0 - c.V1;
                mem.WriteU16((uint)(c.SP + 114), (ushort)c.V1);
                mem.WriteU16((uint)(c.SP + 106), (ushort)c.V1);
                // Stack arguments are the four output points at element +8, +20, +32 and +44, plus
                // two scratch words at SP+136 and SP+140.
                mem.WriteU32((uint)(c.SP + 16), c.V0);
                c.V0 = c.S0 + 20;
                mem.WriteU32((uint)(c.SP + 20), c.V0);
                c.V0 = c.S0 + 32;
                mem.WriteU32((uint)(c.SP + 24), c.V0);
                c.V0 = c.S0 + 44;
                mem.WriteU32((uint)(c.SP + 28), c.V0);
                c.V0 = (uint)(c.SP + 136);
                mem.WriteU32((uint)(c.SP + 32), c.V0);
                c.V0 = (uint)(c.SP + 140);
                mem.WriteU32((uint)(c.SP + 36), c.V0);
                c.RA = 0x801CC1CC;
                SoTN_main.RotAverage4(c, m);
                // A depth under 256 sets +38 to the parent's +36 plus 2; otherwise it is set to
                // the parent's +36 minus 2.
                c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
                    c.V0 = mem.ReadU16((uint)(c.V0 + 36));
                    c.V0 = (uint)(c.V0 + 2);
                }
                else
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
                    c.V0 = mem.ReadU16((uint)(c.V0 + 36));
                    c.V0 = (uint)(c.V0 - 2);
                }
                mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                c.V0 = mem.ReadU8((uint)(c.S0 + 13));
                // Byte +13 grows by 15 while under 241 (0, 15, …, 240, 255), reaching 255 on the
                // 17th growth frame. On that crossing, sound 1645 plays only if signed +36 is
                // negative.
                c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = mem.ReadU8((uint)(c.S0 + 24));
                    // Once +13 is full, byte +24 grows to 11, then +25 grows while it does not
                    // exceed +24. When +25 passes it (12 against 11), +50 is set to 8 and growth
                    // stops.
                    c.V0 = (uint)(c.V1 < 11 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU8((uint)(c.S0 + 25));
                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 8;
                        }
                        else
                        {
                            c.V0 = 8;
                            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                            goto L2;
                        }
                        c.V0 = mem.ReadU8((uint)(c.S0 + 25));
                        c.V0 = (uint)(c.V0 + 1);
                        mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU8((uint)(c.S0 + 24));
                        c.V0 = (uint)(c.V0 + 1);
                        mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
                    }
                }
                else
                {
                    c.V0 = mem.ReadU8((uint)(c.S0 + 13));
                    c.V0 = (uint)(c.V0 + 15);
                    mem.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)(c.S0 + 13));
                    c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 36));
                        if ((int)c.V0 < 0)
                        {
                            c.A0 = 1645;
                            c.RA = 0x801CC2B4;
                            SoTN_cat.PlaySfxPositional_cat(c, m);
                        }
                    }
                }
                L2: ;
                // Follows the link at offset 0; a zero link ends the loop.
                c.S0 = mem.ReadU32((uint)c.S0);
            } while (c.S0 != 0);
        }
        L3: ;
        c.RA = mem.ReadU32((uint)(c.SP + 160));
        c.S3 = mem.ReadU32((uint)(c.SP + 156));
        c.S2 = mem.ReadU32((uint)(c.SP + 152));
        c.S1 = mem.ReadU32((uint)(c.SP + 148));
        c.S0 = mem.ReadU32((uint)(c.SP + 144));
        c.SP = (uint)(c.SP + 168);
    }
}
