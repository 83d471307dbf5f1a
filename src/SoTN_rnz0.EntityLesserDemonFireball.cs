/*
 * Runs one frame of the entity passed in A0, choosing the work by the halfword step at +44: step 0
 * initializes, step 1 updates, and any other step returns at once. Initialization calls a function
 * pointer with arguments 2 and 60 and treats its 16-bit result as an index into an array of
 * 52-byte records linked through their first word. It then fills the head record and the next
 * three records from the entity's +2 and +6 values; a result of -1 instead hands the entity to a
 * routine at a fixed address. Each update animates and moves the entity, re-anchors the head
 * record and passes later flagged records to RainbowHelper.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Recompiled from rnz0 EntityLesserDemonFireball.
/// </summary>
public static partial class SoTN_rnz0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLesserDemonFireball(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // The 32-byte frame saves S0, S1, S2 and RA, which the shared epilogue at L6 restores on
        // every path; S1 then holds the entity for the rest of the call.
        c.SP -= 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        // Step 0 falls through to initialization, step 1 jumps to the update at L3, and any other
        // value goes straight to the epilogue.
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L6;
            goto L3;
        }
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2640;
        c.RA = 2149308440U;
        InitializeEntity_rnz0(c, m);
        c.V0 = 1;
        // Writes 1 at +25 and 384 at +26, then sets the top bit of the word at +52 without
        // disturbing its other bits.
        a.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 384;
        c.V1 = 2147483648U;
        a.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.A0 = a.ReadU16(c.S1 + 20);
        c.V0 = c.V0 | c.V1;
        // The halfword at +20 picks the sign of the value written at +8: nonzero gives 327680 (5
        // << 16), and zero gives 4294639616, the 32-bit two's-complement form of -327680.
        if (c.A0 == 0)
        {
            a.WriteU32(c.S1 + 52, c.V0);
        }
        else
        {
            a.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 327680;
            goto L0;
        }
        c.V0 = 4294639616U;
        L0:
        a.WriteU32(c.S1 + 8, c.V0);
        c.A0 = 2;
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 60;
        c.RA = 2149308520U;
        Dispatcher.Call(c, m, c.V0);
        // The left shift followed by an arithmetic right shift sign-extends the low 16 bits, so
        // 0xFFFF becomes -1 and is caught by the comparison below.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295U;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // Multiplies the index by 52 using shifts and adds: ((i*2 + i)*4 + i)*4 = 52i, so
            // index 3 gives offset 156 into the record array.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // Stores the index at +100 and the head record's address at +124; the update path and
            // the set-up at L1 read the head back from +124.
            a.WriteU32(c.S1 + 100, c.A0);
            a.WriteU32(c.S1 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                a.WriteU32(c.S1 + 52, c.V0);
                goto L1;
            }
            a.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 8;
            // Walks the chain through each record's first word until a zero link, clearing +43 and
            // +12 and writing 8 at +50 on every record, the head included.
            a.WriteU8(c.S0 + 43, (byte)0);
            while (true)
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                a.WriteU8(c.S0 + 12, (byte)0);
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0) goto L1;
                a.WriteU8(c.S0 + 43, (byte)0);
            }
        }
        // Reached only when the result was -1: the entity is passed to the routine at a fixed
        // address, and the frame ends.
        c.A0 = c.S1;
        c.RA = 2149308644U;
        Dispatcher.Call(c, m, 2149253148U);
        goto L6;
        L1:
        c.S0 = a.ReadU32(c.S1 + 124);
        c.V0 = 4;
        a.WriteU8(c.S0 + 43, (byte)c.V0);
        a.WriteU8(c.S0 + 7, (byte)c.V0);
        c.V0 = 26;
        a.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 361;
        a.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 224;
        a.WriteU8(c.S0 + 36, (byte)c.V0);
        a.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 255;
        a.WriteU8(c.S0 + 48, (byte)c.V0);
        a.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = 64;
        a.WriteU8(c.S0 + 25, (byte)c.V0);
        a.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = 95;
        a.WriteU8(c.S0 + 49, (byte)c.V0);
        a.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2);
        a.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 8);
        c.V1 = a.ReadU16(c.S0 + 8);
        a.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 8);
        c.V1 = c.V1 - 16;
        a.WriteU16(c.S0 + 32, (ushort)c.V1);
        c.V0 = c.V0 + 16;
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6);
        c.A0 = 96;
        a.WriteU8(c.S0 + 6, (byte)c.A0);
        a.WriteU8(c.S0 + 5, (byte)c.A0);
        a.WriteU8(c.S0 + 4, (byte)c.A0);
        a.WriteU8(c.S0 + 42, (byte)c.A0);
        a.WriteU8(c.S0 + 41, (byte)c.A0);
        a.WriteU16(c.S0 + 22, (ushort)c.V0);
        a.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 22);
        c.V1 = a.ReadU16(c.S0 + 22);
        c.V0 = c.V0 + 14;
        c.V1 = c.V1 - 14;
        a.WriteU16(c.S0 + 10, (ushort)c.V0);
        a.WriteU16(c.S0 + 46, (ushort)c.V1);
        a.WriteU8(c.S0 + 40, (byte)c.A0);
        c.V0 = a.ReadU16(c.S1 + 20);
        // The halfword at +20 swaps the two byte triples: nonzero writes 192 to +16..+18 and 16 to
        // +28..+30, and zero writes the reverse.
        if (c.V0 == 0)
        {
            c.V0 = 192;
        }
        else
        {
            c.V0 = 192;
            a.WriteU8(c.S0 + 18, (byte)c.V0);
            a.WriteU8(c.S0 + 17, (byte)c.V0);
            a.WriteU8(c.S0 + 16, (byte)c.V0);
            c.V0 = 16;
            goto L2;
        }
        c.V0 = 16;
        a.WriteU8(c.S0 + 18, (byte)c.V0);
        a.WriteU8(c.S0 + 17, (byte)c.V0);
        a.WriteU8(c.S0 + 16, (byte)c.V0);
        c.V0 = 192;
        L2:
        a.WriteU8(c.S0 + 30, (byte)c.V0);
        a.WriteU8(c.S0 + 29, (byte)c.V0);
        a.WriteU8(c.S0 + 28, (byte)c.V0);
        c.A0 = 0;
        c.A3 = 2048;
        c.A2 = 2;
        // The head gets 55 at +50 and the entity's +36 value plus 4 at +38; S0 then moves to the
        // first record after the head.
        c.V0 = a.ReadU16(c.S1 + 36);
        c.V1 = 55;
        a.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = c.V0 + 4;
        a.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.S0 = a.ReadU32(c.S1 + 124);
        c.A1 = 3;
        c.S0 = a.ReadU32(c.S0);
        // Fills exactly the three records after the head, with A0 counting i from 0 to 2.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                a.WriteU16(c.S0 + 44, (ushort)0);
            }
            else
            {
                // +44 is 0 when the entity's +20 is nonzero and 2048 otherwise.
                a.WriteU16(c.S0 + 44, (ushort)c.A3);
            }
            a.WriteU16(c.S0 + 46, (ushort)0);
            c.V0 = a.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                // Each record's +8 and +20 sit 15 below or above the entity's +2 value, on the
                // side chosen by +20.
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - 15;
            }
            else
            {
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + 15;
            }
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            // The offset 2i - 2 staggers the three records: with an entity +6 value of 100, they
            // get 98, 100 and 102 at +10 and +22.
            c.V1 = c.A0 << 1;
            c.V0 = a.ReadU16(c.S1 + 6);
            c.A0 = c.A0 + 1;
            // +43 = 2 sets the bit that the update loop tests, so these records reach
            // RainbowHelper, and +12 = 0 starts each one in state 0.
            a.WriteU8(c.S0 + 43, (byte)c.A2);
            a.WriteU8(c.S0 + 36, (byte)c.A1);
            a.WriteU8(c.S0 + 12, (byte)0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
        }
        while (c.V0 != 0);
        goto L6;
        L3:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 7220;
        c.A1 = c.S1;
        c.RA = 2149309112U;
        AnimateEntity_rnz0(c, m);
        c.RA = 2149309120U;
        MoveEntity_rnz0(c, m);
        c.V0 = a.ReadU16(c.S1 + 20);
        c.S0 = a.ReadU32(c.S1 + 124);
        // With +20 nonzero, the head's +8 and +44 follow the entity and +20 leads by 16. +32 is
        // pulled up to +8 - 112 only when the signed gap from +20 reaches 129, which caps the gap
        // at 128. Example: x = 200 gives +20 = 216; a +32 of 80 leaves a gap of 136, so +32
        // becomes 88.
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S1 + 2);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 32);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.A0 = a.ReadU16(c.S0 + 8);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = c.A0 + 16;
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0 - 112;
                goto L5;
            }
            c.V0 = c.A0 - 112;
            a.WriteU16(c.S0 + 32, (ushort)c.V0);
            goto L5;
        }
        // In the mirror case, +32 trails at x - 16, and +20 is pulled back to x + 112 once it lies
        // 129 or more past +32.
        c.V0 = a.ReadU16(c.S1 + 2);
        a.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.A0 = a.ReadU16(c.S0 + 8);
        a.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 20);
        c.V1 = c.A0 - 16;
        a.WriteU16(c.S0 + 32, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V0 - c.V1;
        c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A0 + 112;
            goto L5;
        }
        c.V0 = c.A0 + 112;
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        goto L5;
        L4:
        Interrupts.Poll(c, m);
        // Records after the head with bit 1 of +43 set are passed to RainbowHelper; the head
        // itself is skipped because L5 advances before the first test.
        c.V0 = a.ReadU8(c.S0 + 43);
        c.V0 = c.V0 & 2;
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149309288U;
            RainbowHelper(c, m);
        }
        L5:
        c.S0 = a.ReadU32(c.S0);
        if (c.S0 != 0) goto L4;
        L6:
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
