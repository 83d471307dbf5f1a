/*
 * Updates one entity per call; its pointer arrives in A0 and is kept in S2. On the first call,
 * when the halfword at +44 is zero, it initializes the entity and gets a slot index from a
 * dispatched call. It then sets up a chain of 52-byte records linked by the word at offset 0, or
 * destroys the entity if the index is -1. Every call advances four entity counters, stages vertex
 * and lookup data at offsets from the 528482304 base, and loads a rotation matrix and projection
 * settings. Two passes of eight rows follow; each nonzero cell in a row is projected and its
 * screen positions go into the next record. Records left over are given 8 at +50, and every exit
 * restores the saved registers through RestoreRegisters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
public static partial class SoTN_top
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityClouds_top(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves a 72-byte frame. RestoreRegisters reads back these same slots, so the offsets
        // in both places must stay matched.
        c.SP = c.SP - 72u;
        // S2 must be saved before it is overwritten with the entity pointer. Reversing these two
        // lines would lose the caller's S2.
        mem.WriteU32(c.SP + 40u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.FP);
        mem.WriteU32(c.SP + 60u, c.S7);
        mem.WriteU32(c.SP + 56u, c.S6);
        mem.WriteU32(c.SP + 52u, c.S5);
        mem.WriteU32(c.SP + 48u, c.S4);
        mem.WriteU32(c.SP + 44u, c.S3);
        mem.WriteU32(c.SP + 36u, c.S1);
        mem.WriteU32(c.SP + 32u, c.S0);
        // A nonzero halfword at +44 means setup has already happened, so this call goes straight
        // to the per-call work.
        c.V0 = mem.ReadU16(c.S2 + 44u);
        if (c.V0 != 0u)
        {
            // S3 holds the base address on both branches; RotMatrix later writes its output matrix
            // there.
            c.S3 = 528482304u;
        }
        else
        {
            c.S3 = 528482304u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2488u;
            c.RA = 2149297224u;
            InitializeEntity_top(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Loads a function pointer from a fixed word and calls it through the dispatcher with
            // A0 = 4 and A1 = 112. The result comes back in V0.
            c.V0 = mem.ReadU32(c.V0 - 14368u);
            c.A1 = 112u;
            c.RA = 2149297248u;
            Dispatcher.Call(c, m, ((uint)(c.V0)));
            // The shift pair sign-extends the low 16 bits, so a returned 0xFFFF becomes -1 and
            // selects the destroy path.
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = 0xffffffffu;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                // With no slot, the entity is destroyed and the function returns at once, skipping
                // all drawing work.
                c.A0 = c.S2;
                c.RA = 2149297276u;
                DestroyEntity_top(c, m);
                RestoreRegisters();
                return;
            }
            // Multiplies the index by 52 in steps: 3*i, then 12*i, then 13*i, then 52*i. For index
            // 3 this gives 156 bytes past the record table at 2148007936 + 28652.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T2 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The index is stored at +100 and the record pointer at +124; the pointer is read back
            // on every later call.
            mem.WriteU32(c.S2 + 100u, c.A0);
            mem.WriteU32(c.S2 + 124u, c.T2);
            // Sets bit 0x800000 in the flags word at +52 and leaves its other bits as they were.
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 15u;
            // Fills the first record with fixed values. Several halfwords are written in pairs
            // (+8/+32, +20/+44, +34/+46), the same pairs rewritten on each call.
            mem.WriteU16(c.T2 + 26u, ((ushort)(c.V0)));
            c.V0 = 70u;
            mem.WriteU16(c.T2 + 14u, ((ushort)(c.V0)));
            c.V0 = 101u;
            mem.WriteU8(c.T2 + 48u, ((byte)(c.V0)));
            mem.WriteU8(c.T2 + 24u, ((byte)(c.V0)));
            c.V0 = 128u;
            mem.WriteU8(c.T2 + 25u, ((byte)(c.V0)));
            mem.WriteU8(c.T2 + 13u, ((byte)(c.V0)));
            c.V0 = 251u;
            c.V1 = 75u;
            mem.WriteU8(c.T2 + 49u, ((byte)(c.V0)));
            mem.WriteU8(c.T2 + 37u, ((byte)(c.V0)));
            c.V0 = 176u;
            mem.WriteU16(c.T2 + 44u, ((ushort)(c.V0)));
            mem.WriteU16(c.T2 + 20u, ((ushort)(c.V0)));
            c.V0 = 123u;
            mem.WriteU16(c.T2 + 46u, ((ushort)(c.V0)));
            mem.WriteU16(c.T2 + 34u, ((ushort)(c.V0)));
            c.V0 = 4u;
            mem.WriteU8(c.T2 + 36u, ((byte)(0u)));
            mem.WriteU8(c.T2 + 12u, ((byte)(0u)));
            mem.WriteU16(c.T2 + 32u, ((ushort)(c.V1)));
            mem.WriteU16(c.T2 + 8u, ((ushort)(c.V1)));
            mem.WriteU16(c.T2 + 22u, ((ushort)(0u)));
            mem.WriteU16(c.T2 + 10u, ((ushort)(0u)));
            // Sets the entity's +158 to 75 and +162 to 0. With the 101 and 123 offsets added
            // later, these reproduce the 75/176 and 0/123 pairs written just above.
            mem.WriteU16(c.S2 + 158u, ((ushort)(c.V1)));
            mem.WriteU16(c.S2 + 162u, ((ushort)(0u)));
            mem.WriteU16(c.T2 + 38u, ((ushort)(c.V0)));
            mem.WriteU16(c.T2 + 50u, ((ushort)(0u)));
            // Follows the link at offset 0. Every later record gets 15 at +26, 512 at +14 and 8 at
            // +50, and a zero link ends the walk.
            c.T2 = mem.ReadU32(c.T2);
            if (c.T2 != 0)
            {
                c.A0 = 15u;
                c.V1 = 512u;
                c.V0 = 8u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.T2 + 26u, ((ushort)(c.A0)));
                    mem.WriteU16(c.T2 + 14u, ((ushort)(c.V1)));
                    mem.WriteU16(c.T2 + 50u, ((ushort)(c.V0)));
                    c.T2 = mem.ReadU32(c.T2);
                    if (c.T2 == 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                c.A0 = 15u;
            }
            c.S3 = 528482304u;
        }
        c.S0 = 528482304u;
        c.S0 = c.S0 | 32u;
        c.S7 = 528482304u;
        c.S7 = c.S7 | 96u;
        c.A2 = 528482304u;
        c.A2 = c.A2 | 128u;
        c.T8 = 2149056512u;
        c.T8 = c.T8 + 7164u;
        c.S4 = 0u;
        c.V1 = 196608u;
        // Adds to four entity words on each call: +132 by 196608, +136 and +140 by 524288, and
        // +144 by 262144. The additions wrap as unsigned values.
        c.V0 = mem.ReadU32(c.S2 + 132u);
        c.A0 = 524288u;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 132u, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 140u);
        c.V1 = mem.ReadU32(c.S2 + 136u);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 140u, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 144u);
        c.V1 = c.V1 + c.A0;
        mem.WriteU32(c.S2 + 136u, c.V1);
        c.V1 = 262144u;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 144u, c.V0);
        c.A1 = 2149056512u;
        c.A1 = c.A1 + 7236u;
        // Each group of four left/right accesses copies 8 bytes as two 32-bit halves that need not
        // be word aligned. The four groups fill base+96 through base+127; S7 later takes three
        // vertices from +0..+20 and one vector from +24.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.S7 + 3u, c.V0);
        mem.WriteWordRight(c.S7, c.V0);
        mem.WriteWordLeft(c.S7 + 7u, c.V1);
        mem.WriteWordRight(c.S7 + 4u, c.V1);
        c.A1 = 2149056512u;
        c.A1 = c.A1 + 7244u;
        c.A0 = 528482304u;
        c.A0 = c.A0 | 104u;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.A0 + 3u, c.V0);
        mem.WriteWordRight(c.A0, c.V0);
        mem.WriteWordLeft(c.A0 + 7u, c.V1);
        mem.WriteWordRight(c.A0 + 4u, c.V1);
        c.A1 = 2149056512u;
        c.A1 = c.A1 + 7252u;
        c.A0 = 528482304u;
        c.A0 = c.A0 | 112u;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.A0 + 3u, c.V0);
        mem.WriteWordRight(c.A0, c.V0);
        mem.WriteWordLeft(c.A0 + 7u, c.V1);
        mem.WriteWordRight(c.A0 + 4u, c.V1);
        c.A1 = 2149056512u;
        c.A1 = c.A1 + 7260u;
        c.A0 = 528482304u;
        c.A0 = c.A0 | 120u;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.A0 + 3u, c.V0);
        mem.WriteWordRight(c.A0, c.V0);
        mem.WriteWordLeft(c.A0 + 7u, c.V1);
        mem.WriteWordRight(c.A0 + 4u, c.V1);
        c.V1 = 24u;
        c.V0 = 40u;
        c.At = 2147745792u;
        // Writes the byte triplet 24, 0, 40 to two fixed locations.
        mem.WriteU8(c.At - 13531u, ((byte)(c.V1)));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13530u, ((byte)(0u)));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13529u, ((byte)(c.V0)));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17177u, ((byte)(c.V1)));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17178u, ((byte)(0u)));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17179u, ((byte)(c.V0)));
        // Copies 36 signed halfwords from the table at 2149056512 + 7164 into sign-extended words
        // starting at base+128. These words are later read as 16-byte entries chosen by a cell's
        // byte.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.S4 = c.S4 + 1u;
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.T8));
            c.T8 = c.T8 + 2u;
            mem.WriteU32(c.A2, c.V0);
            c.V0 = (((int)(c.S4) < (int)(36)) ? 1u : 0u);
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 = c.A2 + 4u;
        }
        c.A2 = c.A2 + 4u;
        c.S1 = 528482304u;
        c.S1 = c.S1 | 512u;
        c.V0 = 4u;
        c.At = 528482304u;
        // Sets bytes 3 and 7 of the 8-byte block at base+512 (S1) to 4. The other six bytes of
        // that block are recomputed for each row.
        mem.WriteU8(c.At + 515u, ((byte)(c.V0)));
        c.At = 528482304u;
        mem.WriteU8(c.At + 519u, ((byte)(c.V0)));
        // Sets the projection distance to 320 and the screen offset to 128,160. RotMatrix then
        // builds a matrix at S3 from the data at +7412, and SetRotMatrix loads it. All of this
        // must happen before the Rtps and Rtpt calls below.
        c.A0 = 320u;
        c.RA = 2149297916u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = 128u;
        c.A1 = 160u;
        c.RA = 2149297928u;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7412u;
        c.A1 = c.S3;
        c.RA = 2149297944u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S3;
        c.RA = 2149297952u;
        SoTN_main.SetRotMatrix(c, m);
        // S6 and S5 step 8 bytes per pass through the table at +7396. The word at S6 points to
        // eight 8-byte rows of cell bytes, and the halfwords at S5 feed the transform input and
        // the record's +38 field.
        c.S6 = 2149056512u;
        c.S6 = c.S6 + 7396u;
        c.V0 = 2147745792u;
        // Bit 0 of this fixed word picks 70 or 71 for the first record's +14. The same bit later
        // picks between 72/73 and 74/75.
        c.V0 = mem.ReadU32(c.V0 - 13928u);
        c.T2 = mem.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            c.T8 = c.S2 + 134u;
            c.V0 = 71u;
        }
        else
        {
            c.T8 = c.S2 + 134u;
            c.V0 = 70u;
        }
        mem.WriteU16(c.T2 + 14u, ((ushort)(c.V0)));
        // Positions the first record from +158 and +162, with 101 and 123 added for the second
        // coordinate of each pair.
        c.V0 = mem.ReadU16(c.S2 + 158u);
        mem.WriteU16(c.T2 + 32u, ((ushort)(c.V0)));
        mem.WriteU16(c.T2 + 8u, ((ushort)(c.V0)));
        c.V0 = mem.ReadU16(c.S2 + 158u);
        c.S4 = 0u;
        c.V0 = c.V0 + 101u;
        mem.WriteU16(c.T2 + 44u, ((ushort)(c.V0)));
        mem.WriteU16(c.T2 + 20u, ((ushort)(c.V0)));
        c.V0 = mem.ReadU16(c.S2 + 162u);
        c.FP = 8u;
        mem.WriteU16(c.T2 + 22u, ((ushort)(c.V0)));
        mem.WriteU16(c.T2 + 10u, ((ushort)(c.V0)));
        c.V0 = mem.ReadU16(c.S2 + 162u);
        c.S5 = c.S6 + 4u;
        c.V0 = c.V0 + 123u;
        mem.WriteU16(c.T2 + 46u, ((ushort)(c.V0)));
        mem.WriteU16(c.T2 + 34u, ((ushort)(c.V0)));
        // T2 moves to the second record, which receives the first projected cell.
        c.T2 = mem.ReadU32(c.T2);
        while (true)
        {
            Interrupts.Poll(c, m);
            // T7 is the sum of the signed halfword at entity+2 and the one at T8, reduced to its
            // signed remainder by 2048. Adding 2047 before the shift makes the division truncate
            // toward zero. For example, 5000 becomes 904 and -3000 becomes -952.
            c.V1 = unchecked((uint)(short)mem.ReadU16(c.S2 + 2u));
            c.V0 = unchecked((uint)(short)mem.ReadU16(c.T8));
            c.T7 = c.V1 + c.V0;
            if ((int)(c.T7) >= 0)
            {
                c.V0 = c.T7;
            }
            else
            {
                c.V0 = c.T7;
                c.V0 = c.T7 + 2047u;
            }
            c.V0 = unchecked((uint)((int)(c.V0) >> 11));
            c.V0 = c.V0 << 11;
            c.T7 = c.T7 - c.V0;
            c.V0 = 832u;
            // A2 is the signed halfword at S5 plus (832 - a fixed signed halfword) shifted right
            // by 3. For example, if the fixed value is 32, the added amount is 800 >> 3 = 100.
            c.A2 = unchecked((uint)(short)mem.ReadU16(c.S5));
            c.V1 = 2147942400u;
            c.V1 = unchecked((uint)(short)mem.ReadU16(c.V1 + 12434u));
            c.A3 = mem.ReadU16(c.S5 + 2u);
            c.V0 = c.V0 - c.V1;
            c.V0 = unchecked((uint)((int)(c.V0) >> 3));
            c.A2 = c.A2 + c.V0;
            // Parks the halfword at S5+2 at SP+16 so that each filled record can copy it into +38.
            mem.WriteU32(c.SP + 16u, c.A3);
            Gte.WriteControl(6, c.A2, 2149298152u);
            c.T9 = 0u;
            c.S3 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The multiply by a fixed constant, taking HI plus T3 and shifting by 7 minus the
                // sign, yields T3/224 truncated toward zero. The next lines rebuild the quotient
                // times 224 as (q*8-q)*32 and subtract it to get the remainder. For T3 = 500 this
                // gives q = 2 and remainder 52.
                c.T3 = mem.ReadU16(c.T8 + 4u);
                c.V0 = 2454257664u;
                c.V0 = c.V0 | 9363u;
                long product = unchecked((long)(int)c.T3 * (long)(int)c.V0);
                c.LO = unchecked((uint)product);
                c.HI = unchecked((uint)(product >> 32));
                // S3 equals 224*T9, so GTE control 7 receives 224*T9 + 576 - remainder.
                c.A2 = c.S3 + 576u;
                c.V0 = unchecked((uint)((int)(c.T3) >> 31));
                c.V1 = c.HI;
                c.V1 = c.V1 + c.T3;
                c.V1 = unchecked((uint)((int)(c.V1) >> 7));
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 5;
                c.V0 = c.T3 - c.V0;
                c.A2 = c.A2 - c.V0;
                Gte.WriteControl(7, c.A2, 2149298224u);
                // The row index is (T9 + quotient) reduced to its signed remainder by 8, using the
                // same biased shift as above.
                c.V1 = c.T9 + c.V1;
                if ((int)(c.V1) >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 7u;
                }
                c.T3 = unchecked((uint)((int)(c.V0) >> 3));
                c.V0 = c.T3 << 3;
                c.T3 = c.V1 - c.V0;
                // A2 becomes 224*T9 - remainder, the input to three linear ramps: byte = (983040 -
                // k*A2) >> 12 with k equal to 475, 512 and 402. A second set subtracts 106400,
                // 114688 and 90048 before the shift. When A2 is 0 the bytes are 240, 240, 240 and
                // 214, 212, 218.
                c.A2 = c.A2 - 576u;
                c.V0 = c.A2 << 4;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.A2;
                c.A3 = 983040u;
                c.T1 = c.A3 - c.V0;
                c.A1 = 4294836224u;
                c.A1 = c.A1 | 24672u;
                c.T0 = unchecked((uint)((int)(c.T1) >> 12));
                c.A1 = c.T1 + c.A1;
                c.V0 = c.A2 << 9;
                c.T1 = c.A3 - c.V0;
                c.A0 = 4294836224u;
                c.A0 = c.A0 | 16384u;
                c.A3 = unchecked((uint)((int)(c.T1) >> 12));
                c.A0 = c.T1 + c.A0;
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 1;
                // A3 is spilled at SP+24 so the register can be reused; its low byte is read back
                // at 391 as byte 1.
                mem.WriteU32(c.SP + 24u, c.A3);
                c.A3 = 983040u;
                c.T1 = c.A3 - c.V0;
                c.V1 = 4294836224u;
                c.V1 = c.V1 | 41024u;
                // Sets up the scan. T6 is a position starting at T7, T4 is a cell index from 0 to
                // 7, and T5 is the step, -1 at first. Each step moves T4 by T5, masked to 7, and
                // T6 by T5*256.
                c.T6 = c.T7;
                c.T4 = 0u;
                c.T5 = 0xffffffffu;
                c.A2 = mem.ReadU32(c.S6);
                c.A1 = unchecked((uint)((int)(c.A1) >> 12));
                mem.WriteU8(c.S1, ((byte)(c.T0)));
                mem.WriteU8(c.S1 + 4u, ((byte)(c.A1)));
                c.A0 = unchecked((uint)((int)(c.A0) >> 12));
                c.V0 = unchecked((uint)((int)(c.T1) >> 12));
                c.V1 = c.T1 + c.V1;
                c.A3 = mem.ReadU8(c.SP + 24u);
                c.V1 = unchecked((uint)((int)(c.V1) >> 12));
                mem.WriteU8(c.S1 + 2u, ((byte)(c.V0)));
                c.V0 = c.T3 << 3;
                mem.WriteU8(c.S1 + 5u, ((byte)(c.A0)));
                mem.WriteU8(c.S1 + 6u, ((byte)(c.V1)));
                // A0 points at the chosen 8-byte row: the row pointer from S6 plus the row index
                // times 8.
                c.A0 = c.V0 + c.A2;
                mem.WriteU8(c.S1 + 1u, ((byte)(c.A3)));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.T4 = c.T4 + c.T5;
                    bool restart = false;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.T4 = c.T4 & 7u;
                        c.V0 = c.A0 + c.T4;
                        // A zero byte is an empty cell; T6 still advances, but no record is used.
                        c.A2 = mem.ReadU8(c.V0);
                        c.V0 = c.T5 << 8;
                        if (c.A2 != 0)
                        {
                            c.T6 = c.T6 + c.V0;
                            // The position T6 goes into GTE control 5. The vector at S7+24 is then
                            // projected with Rtps, and its XY is read from register 14 into S0+44.
                            Gte.WriteControl(5, c.T6, 2149298480u);
                            c.V0 = c.S7 + 24u;
                            uint vectorXy = mem.ReadU32(c.V0);
                            Gte.Write(0, vectorXy);
                            uint vectorZ = mem.ReadU32(c.V0 + 4u);
                            Gte.Write(1, vectorZ);
                            Gte.Rtps(12, false);
                            c.V1 = 528482304u;
                            c.V1 = c.V1 | 128u;
                            c.V0 = 21u;
                            // 21 is written to +50 first and replaced by FP (8) on each rejection
                            // path below.
                            mem.WriteU16(c.T2 + 50u, ((ushort)(c.V0)));
                            // Selects the 16-byte entry at base+128 + byte*16; for example, byte 1
                            // selects base+144. Its halfwords at +0, +4, +8 and +12 go into the
                            // record.
                            c.V0 = c.A2 << 4;
                            c.V1 = c.V0 + c.V1;
                            c.V0 = mem.ReadU16(c.V1);
                            mem.WriteU16(c.T2 + 12u, ((ushort)(c.V0)));
                            c.V0 = c.S0 + 44u;
                            uint projectedXy = Gte.Read(14);
                            mem.WriteU32(c.V0, projectedXy);
                            uint vertex0Xy = mem.ReadU32(c.S7);
                            Gte.Write(0, vertex0Xy);
                            uint vertex0Z = mem.ReadU32(c.S7 + 4u);
                            Gte.Write(1, vertex0Z);
                            uint vertex1Xy = mem.ReadU32(c.S7 + 8u);
                            Gte.Write(2, vertex1Xy);
                            uint vertex1Z = mem.ReadU32(c.S7 + 12u);
                            Gte.Write(3, vertex1Z);
                            uint vertex2Xy = mem.ReadU32(c.S7 + 16u);
                            Gte.Write(4, vertex2Xy);
                            uint vertex2Z = mem.ReadU32(c.S7 + 20u);
                            Gte.Write(5, vertex2Z);
                            Gte.Rtpt(12, false);
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0 + 46u));
                            // The Y tested here comes from the Rtps projection saved at S0+46. A
                            // negative Y ends this row.
                            if ((int)(c.V0) < 0)
                            {
                                mem.WriteU16(c.T2 + 50u, ((ushort)(c.FP)));
                                break;
                            }
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0 + 44u));
                            // If X is negative during the leftward scan, the scan turns right: T5
                            // = 1, T6 = T7-256 and T4 = 7. The next step then lands on index 0 at
                            // position T7. During the rightward scan a negative X only skips the
                            // cell.
                            if ((int)(c.V0) < 0)
                            {
                                if ((int)(c.T5) < 0)
                                {
                                    mem.WriteU16(c.T2 + 50u, ((ushort)(c.FP)));
                                    c.T5 = c.T5 + 2u;
                                    c.T6 = c.T7 - 256u;
                                    c.T4 = 7u;
                                    restart = true;
                                    break;
                                }
                                mem.WriteU16(c.T2 + 50u, ((ushort)(c.FP)));
                                restart = true;
                                break;
                            }
                            // A byte below 5 selects 74 + bit, otherwise 72 + bit, where the bit
                            // is bit 0 of the fixed word.
                            c.V0 = (((int)(c.A2) < (int)(5)) ? 1u : 0u);
                            if (c.V0 != 0)
                            {
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU16(c.V0 - 13928u);
                                c.V0 = c.V0 & 1u;
                                c.V0 = c.V0 + 74u;
                            }
                            else
                            {
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU16(c.V0 - 13928u);
                                c.V0 = c.V0 & 1u;
                                c.V0 = c.V0 + 72u;
                            }
                            mem.WriteU16(c.T2 + 14u, ((ushort)(c.V0)));
                            c.V0 = mem.ReadU16(c.V1 + 4u);
                            mem.WriteU16(c.T2 + 24u, ((ushort)(c.V0)));
                            c.V0 = mem.ReadU16(c.V1 + 8u);
                            mem.WriteU16(c.T2 + 36u, ((ushort)(c.V0)));
                            // Saves the three Rtpt screen XY values to S0+8, +20 and +32 before
                            // the range test.
                            uint screen0 = Gte.Read(12);
                            mem.WriteU32(c.S0 + 8u, screen0);
                            uint screen1 = Gte.Read(13);
                            mem.WriteU32(c.S0 + 20u, screen1);
                            uint screen2 = Gte.Read(14);
                            mem.WriteU32(c.S0 + 32u, screen2);
                            // If the third X is 257 or more, the rightward scan ends the row,
                            // while the leftward scan skips the cell and continues.
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S0 + 32u));
                            c.V0 = (((int)(c.V0) < (int)(257)) ? 1u : 0u);
                            if (c.V0 == 0)
                            {
                                if ((int)(c.T5) > 0)
                                {
                                    mem.WriteU16(c.T2 + 50u, ((ushort)(c.FP)));
                                    break;
                                }
                                mem.WriteU16(c.T2 + 50u, ((ushort)(c.FP)));
                                c.T4 = c.T4 + c.T5;
                                continue;
                            }
                            // Fills the record with the four screen XY values (the fourth from
                            // Rtps), S1's two words duplicated into +4/+16 and +28/+40, and the
                            // parked halfword in +38.
                            c.V0 = mem.ReadU16(c.V1 + 12u);
                            mem.WriteU16(c.T2 + 48u, ((ushort)(c.V0)));
                            c.V0 = mem.ReadU32(c.S0 + 8u);
                            mem.WriteU32(c.T2 + 8u, c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 20u);
                            mem.WriteU32(c.T2 + 20u, c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 32u);
                            mem.WriteU32(c.T2 + 32u, c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 44u);
                            mem.WriteU32(c.T2 + 44u, c.V0);
                            c.V0 = mem.ReadU32(c.S1);
                            mem.WriteU32(c.T2 + 16u, c.V0);
                            mem.WriteU32(c.T2 + 4u, c.V0);
                            c.V0 = mem.ReadU32(c.S1 + 4u);
                            c.A3 = mem.ReadU16(c.SP + 16u);
                            mem.WriteU16(c.T2 + 38u, ((ushort)(c.A3)));
                            mem.WriteU32(c.T2 + 40u, c.V0);
                            mem.WriteU32(c.T2 + 28u, c.V0);
                            // When the chain runs out, the function returns at once, leaving any
                            // remaining cells and rows unprocessed.
                            c.T2 = mem.ReadU32(c.T2);
                            if (c.T2 == 0)
                            {
                                c.T4 = c.T4 + c.T5;
                                RestoreRegisters();
                                return;
                            }
                            c.T4 = c.T4 + c.T5;
                            continue;
                        }
                        c.T6 = c.T6 + c.V0;
                        restart = true;
                        break;
                    }
                    if (restart)
                    {
                        continue;
                    }
                    break;
                }
                // Eight rows per pass; S3 grows by 224 per row, feeding the 224*T9 terms above.
                c.T9 = c.T9 + 1u;
                c.V0 = (((int)(c.T9) < (int)(8)) ? 1u : 0u);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S3 = c.S3 + 224u;
            }
            c.S3 = c.S3 + 224u;
            // Runs two passes, with S5, S6 and T8 each stepping 8 bytes per pass.
            c.S4 = c.S4 + 1u;
            c.S5 = c.S5 + 8u;
            c.S6 = c.S6 + 8u;
            c.V0 = (((int)(c.S4) < (int)(2)) ? 1u : 0u);
            if (c.V0 == 0)
            {
                break;
            }
            c.T8 = c.T8 + 8u;
        }
        c.T8 = c.T8 + 8u;
        // Every record from T2 to the end of the chain gets 8 at +50.
        if (c.T2 == 0)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.T2 + 50u, ((ushort)(c.V0)));
                c.T2 = mem.ReadU32(c.T2);
                if (c.T2 == 0)
                {
                    break;
                }
            }
        }
        RestoreRegisters();

        // Reloads the registers saved in the prologue and releases the 72-byte frame. All three
        // exits rely on it.
        void RestoreRegisters()
        {
            c.RA = mem.ReadU32(c.SP + 68u);
            c.FP = mem.ReadU32(c.SP + 64u);
            c.S7 = mem.ReadU32(c.SP + 60u);
            c.S6 = mem.ReadU32(c.SP + 56u);
            c.S5 = mem.ReadU32(c.SP + 52u);
            c.S4 = mem.ReadU32(c.SP + 48u);
            c.S3 = mem.ReadU32(c.SP + 44u);
            c.S2 = mem.ReadU32(c.SP + 40u);
            c.S1 = mem.ReadU32(c.SP + 36u);
            c.S0 = mem.ReadU32(c.SP + 32u);
            c.SP = c.SP + 72u;
        }
    }
}
}
