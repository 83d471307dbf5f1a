/*
 * Animates a chain of thirteen 188-byte records and a matching linked list of drawing entries,
 * plus the state handler that sets them up and tears them down. func_801A5338 runs a state machine
 * kept in halfwords at +44 and +46 of the record passed in A0. Its setup state wires the records
 * together and fills the drawing entries. Its running states call func_801A516C, func_801A51E4 and
 * func_801A4FB8 in that order to smooth, then re-space, then draw the chain. Those three helpers
 * take no argument and work on the record whose address is stored at a fixed global location. Each
 * helper walks the chain with a 188-byte stride from that record.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3
{
    // Function: func_801A4FB8
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A4FB8(CpuContext c, IMemory m)
    {
        // Turns each neighbouring pair of chain records into a strip of quads: twelve passes each
        // write a primitive's four halfword coordinate pairs, and consecutive primitives share an
        // edge.
        PSMemory a = (PSMemory)m;
        // Loads the chain's first record from the fixed global pointer; word +0 and word +4 of
        // each record are the two coordinates used below.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        // Saves S0–S6 and RA in a 48-byte frame below SP, restored at the end, because the trig
        // calls below clobber registers.
        c.SP = c.SP - 48u;
        a.WriteU32(c.SP + 40u, c.S6);
        c.S6 = 0u;
        a.WriteU32(c.SP + 44u, c.RA);
        a.WriteU32(c.SP + 36u, c.S5);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // S5 and S4 address words 0 and 4 of the next record and move on by 188 each pass.
        c.S5 = c.V0 + 188u;
        c.S4 = c.V0 + 192u;
        c.S2 = a.ReadU32(c.V0 + 0);
        c.S3 = a.ReadU32(c.V0 + 4);
        // The record's word at +124 heads the primitive list, linked through word +0 of each
        // entry.
        c.S1 = a.ReadU32(c.V0 + 124);
        c.V0 = c.S2;
        // Seeds the first primitive's +20/+22 and +44/+46 pairs with the low halves of the first
        // record's raw words; later primitives get these pairs from the previous pass.
        a.WriteU16(c.S1 + 44u, (ushort)(c.V0));
        a.WriteU16(c.S1 + 20u, (ushort)(c.V0));
        c.V0 = c.S3;
        a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
        c.V0 = 8;
        a.WriteU16(c.S1 + 50u, (ushort)(c.V0));
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = a.ReadU32(c.S4 + 0);
            c.A1 = a.ReadU32(c.S5 + 0);
            // The next record's offset from the current one is passed as (dy, dx) to ratan2,
            // giving the direction of the link.
            c.A0 = c.A0 - c.S3;
            c.A1 = c.A1 - c.S2;
            c.RA = 2149208112u;
            SoTN_main.ratan2(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V1 = a.ReadU16(c.V1 + 48u);
            // The first record's halfword +48 picks the side: the angle is turned by +1024 when it
            // is zero and by −1024 otherwise.
            if (c.V1 == 0u)
            {
                c.S0 = c.V0 + 1024u;
            }
            else
            {
                c.S0 = c.V0 - 1024u;
            }
            // Sign-extends the turned angle to 16 bits before it goes to rcos and rsin.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            // Midpoint of the two records, rounded toward zero, keeping only bits above 16: raw
            // 0x00100000 and 0x00140000 sum to 0x00240000, and >>17 gives 18.
            c.V1 = a.ReadU32(c.S5 + 0);
            c.A0 = c.S0;
            c.V1 = c.S2 + c.V1;
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU32(c.S4 + 0);
            c.S2 = (uint)((int)c.V1 >> 17);
            c.V0 = c.S3 + c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.S3 = (uint)((int)c.V0 >> 17);
            c.RA = 2149208208u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (rcos << 4) >> 12 scales the cosine down by 256, so a result of 4096 becomes an
            // offset of 16; the sine is scaled the same way below.
            c.V0 = c.V0 << 4;
            c.S0 = (uint)((int)c.V0 >> 12);
            c.RA = 2149208224u;
            SoTN_main.rsin(c, m);
            c.V1 = c.S2 + c.S0;
            c.V0 = c.V0 << 4;
            c.A0 = (uint)((int)c.V0 >> 12);
            // Writes the midpoint plus the offset to +8/+10 and the midpoint minus the offset to
            // +32/+34 of the current primitive.
            a.WriteU16(c.S1 + 8u, (ushort)(c.V1));
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = c.S3 + c.A0;
            a.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = c.S2 - c.S0;
            a.WriteU16(c.S1 + 32u, (ushort)(c.V0));
            c.V0 = c.S3 - c.A0;
            a.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            // If the low four bits of the first record's word +52 are set, the first record's
            // halfword +22 masked to 12 bits goes into +14; otherwise the constant 517 does.
            c.V0 = a.ReadU32(c.V1 + 52u);
            c.V0 = c.V0 & 15u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.V1 + 22u);
                c.V0 = c.V0 & 4095u;
            }
            else
            {
                c.V0 = 517u;
            }
            a.WriteU16(c.S1 + 14u, (ushort)(c.V0));
            c.S6 = c.S6 + 1u;
            // Steps to the next primitive and writes the same two points into its +20/+22 and
            // +44/+46 pairs, so the next quad starts where this one ends.
            c.S1 = a.ReadU32(c.S1 + 0);
            c.V0 = c.S2 + c.S0;
            a.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = c.S3 + c.A0;
            a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.V0 = c.S2 - c.S0;
            a.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            c.V0 = c.S3 - c.A0;
            a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            // The next record's raw words become the current point for the following pass.
            c.S3 = a.ReadU32(c.S4 + 0);
            c.S4 = c.S4 + 188u;
            c.S2 = a.ReadU32(c.S5 + 0);
            // S6 counts passes; the loop exits after the twelfth, having used records 0 through
            // 12.
            c.V0 = (int)c.S6 < 12 ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.S5 = c.S5 + 188u;
        } while (true);
        c.S5 = c.S5 + 188u;
        c.V0 = 8;
        // S1 now addresses the primitive after the twelfth, and its +50 gets the same value 8
        // written to the first primitive.
        a.WriteU16(c.S1 + 50u, (ushort)(c.V0));
        c.RA = a.ReadU32(c.SP + 44u);
        c.S6 = a.ReadU32(c.SP + 40u);
        c.S5 = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }

    // Function: func_801A516C
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A516C(CpuContext c, IMemory m)
    {
        // Smooths the chain in place: each of records 1 to 11 is pulled toward the average of its
        // neighbours, using the already-updated value of the record before it.
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.T0 = 0u;
        // A2/A3 carry the previous record's words; records 0 and 12 are only read.
        c.A1 = c.V0 + 188u;
        c.A2 = a.ReadU32(c.V0 + 0);
        c.A3 = a.ReadU32(c.V0 + 4);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.T0 = c.T0 + 1u;
            // Averages the previous record (new value) with the following record (still old),
            // using an arithmetic shift.
            c.V1 = a.ReadU32(c.A1 + 188);
            c.V0 = a.ReadU32(c.A1 + 192);
            c.V1 = c.A2 + c.V1;
            c.A2 = (uint)((int)c.V1 >> 1);
            c.V0 = c.A3 + c.V0;
            c.A3 = (uint)((int)c.V0 >> 1);
            c.V0 = a.ReadU32(c.A1 + 0);
            c.V1 = a.ReadU32(c.A1 + 4);
            // New value = avg + (avg − cur) >> 2: neighbours 0 and 8 give avg 4; cur 0 becomes 5
            // and cur 8 becomes 3.
            c.A0 = c.A2 - c.V0;
            c.V1 = c.A3 - c.V1;
            c.V0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.V0 + c.A2;
            c.V0 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V0 + c.A3;
            c.A2 = c.A0;
            c.A3 = c.V1;
            // Stores the result and keeps it in A2/A3 as the previous value for the next record.
            a.WriteU32(c.A1 + 0, c.A2);
            a.WriteU32(c.A1 + 4, c.A3);
            // T0 is incremented before the test, so exactly 11 records are rewritten.
            c.V0 = (int)c.T0 < 11 ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.A1 = c.A1 + 188u;
        } while (true);
        c.A1 = c.A1 + 188u;
    }

    // Function: func_801A51E4
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A51E4(CpuContext c, IMemory m)
    {
        // Re-spaces records 1 to 11 outward from record 0. Each record keeps its direction from
        // the record before it, plus a cosine wobble, and is pulled to at most 32 whole units away
        // from that record.
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 56u;
        a.WriteU32(c.SP + 48u, c.FP);
        c.FP = 0u;
        a.WriteU32(c.SP + 52u, c.RA);
        a.WriteU32(c.SP + 44u, c.S7);
        a.WriteU32(c.SP + 40u, c.S6);
        a.WriteU32(c.SP + 36u, c.S5);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // S6 addresses word +0 of each record and S3 its halfword +30; S3 − 26 is word +4.
        c.S6 = c.V0 + 188u;
        c.S3 = c.V0 + 218u;
        c.S5 = a.ReadU32(c.V0 + 0);
        c.S4 = a.ReadU32(c.V0 + 4);
        // The first record's halfword +130 is the starting wobble phase, advanced by 384 per link
        // so the wobble varies along the chain.
        c.S7 = a.ReadU16(c.V0 + 130u);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Offset from the already-placed previous record, passed to ratan2 as (dy, dx).
            c.S0 = a.ReadU32(c.S6 + 0);
            c.S1 = a.ReadU32(c.S3 - 26u);
            c.S0 = c.S0 - c.S5;
            c.S1 = c.S1 - c.S4;
            c.A0 = c.S1;
            c.A1 = c.S0;
            c.RA = 2149208652u;
            SoTN_main.ratan2(c, m);
            // The wobble is rcos(phase) >> 4, at most ±256 for rcos results within ±4096, added to
            // the link angle.
            c.A0 = c.S7 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.S2 = c.V0;
            c.RA = 2149208668u;
            SoTN_main.rcos(c, m);
            // Squares the upper 16 bits of each offset and takes the square root of their sum as
            // the whole-unit distance.
            c.S0 = (uint)((int)c.S0 >> 16);
            long b = (long)(int)c.S0 * (long)(int)c.S0; c.LO = (uint)b; c.HI = (uint)(b >> 32);
            c.V1 = c.LO;
            c.S1 = (uint)((int)c.S1 >> 16);
            long e = (long)(int)c.S1 * (long)(int)c.S1; c.LO = (uint)e; c.HI = (uint)(e >> 32);
            c.V0 = c.V0 << 8;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.S0 = c.S2 + c.V0;
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.RA = 2149208716u;
            SoTN_main.SquareRoot0(c, m);
            c.S1 = c.V0;
            // Distances of 33 or more are clamped to 32; S2 keeps the wobbled angle in both
            // branches.
            c.V0 = (int)c.S1 < 33 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.S2 = c.S0;
            }
            else
            {
                c.S2 = c.S0;
                c.S1 = 32;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149208752u;
            SoTN_main.rcos(c, m);
            // New word = previous + (dist × rcos) << 4: dist 40 clamps to 32, and if rcos returns
            // 4096 this adds 32 << 16.
            long f = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)f; c.HI = (uint)(f >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.S5 + c.V0;
            c.S5 = c.V0;
            a.WriteU32(c.S6 + 0, c.S5);
            c.RA = 2149208784u;
            SoTN_main.rsin(c, m);
            long g = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)g; c.HI = (uint)(g >> 32);
            // FP counts links; S7 advances the wobble phase by 384.
            c.S7 = c.S7 + 384u;
            c.FP = c.FP + 1u;
            c.S6 = c.S6 + 188u;
            // The wobbled angle is stored in the record's halfword +30.
            a.WriteU16(c.S3 + 0, (ushort)(c.S2));
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.S4 + c.V0;
            c.S4 = c.V0;
            // The sine term sets word +4 the same way; S5/S4 carry this record forward as the next
            // one's anchor.
            a.WriteU32(c.S3 - 26u, c.S4);
            c.V0 = (int)c.FP < 11 ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.S3 = c.S3 + 188u;
        } while (true);
        c.S3 = c.S3 + 188u;
        c.RA = a.ReadU32(c.SP + 52u);
        c.FP = a.ReadU32(c.SP + 48u);
        c.S7 = a.ReadU32(c.SP + 44u);
        c.S6 = a.ReadU32(c.SP + 40u);
        c.S5 = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 56u;
    }

    // Function: func_801A5338
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A5338(CpuContext c, IMemory m)
    {
        // Handles one call for the record in A0: state 0 builds the chain, 1 waits, 2 animates,
        // and 3 animates while its sub-state at +46 fades out and destroys the records.
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 32u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 28u, c.S1);
        a.WriteU32(c.SP + 24u, c.S0);
        // When halfword +48 is nonzero and bit value 2 of a global word is set, flag 256 is ORed
        // into word +52.
        c.V0 = a.ReadU16(c.S2 + 48u);
        if (c.V0 != 0)
        {
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 3400u);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V0 = c.V0 | 256u;
                a.WriteU32(c.S2 + 52u, c.V0);
            }
        }
        // With flag 256 set and state 2, func_801AA75C is called with 3 and the state is read
        // again.
        c.V0 = a.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.S1 = 1;
            c.V1 = a.ReadU16(c.S2 + 44u);
        }
        else
        {
            c.S1 = 1u;
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = 3u;
                c.RA = 2149209012u;
                func_801AA75C(c, m);
                c.V1 = a.ReadU16(c.S2 + 44u);
            }
        }
        bool runTimer = false;
        bool destroySelf = false;
        // State 1 goes straight to the timer block.
        if (c.V1 == c.S1)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            runTimer = true;
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            c.S0 = 2u;
            if (c.V0 != 0u)
            {
                // State 0: initialise the record, then get an index from the routine whose address
                // is stored globally, called with 4 and 13.
                if (c.V1 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1536u;
                    c.RA = 2149209092u;
                    BO3_InitializeEntity(c, m);
                    c.A0 = 4u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 13u;
                    c.RA = 2149209116u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    // An index of −1 (after sign-extending 16 bits) destroys the record without
                    // setting anything up.
                    if (c.A1 == c.V0)
                    {
                        // Entry address = table base + index × 52, built as ((2i + i) << 2 + i) <<
                        // 2; index 2 gives an offset of 104.
                        c.V0 = c.A1 << 1;
                        destroySelf = true;
                    }
                    else
                    {
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A0 = c.V0 + c.V1;
                        c.S1 = 0u;
                        c.T5 = 19u;
                        c.T4 = 517u;
                        c.T1 = 96u;
                        c.T0 = 127u;
                        c.T3 = 136u;
                        c.T2 = 2u;
                        c.A3 = 4294967281u;
                        c.A2 = uint.MaxValue;
                        // Saves the index at +100 and the entry pointer at +124, where
                        // func_801A4FB8 reads its primitive list, and ORs 8388608 into +52.
                        c.V0 = a.ReadU32(c.S2 + 52u);
                        c.V1 = 8388608u;
                        a.WriteU32(c.S2 + 100u, c.A1);
                        a.WriteU32(c.S2 + 124u, c.A0);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.S2 + 52u, c.V0);
                        // Fills 13 linked entries. Bytes +12/+36 start at 255 and bytes +24/+48 at
                        // 241, both falling by 14 per entry, so the last entry gets 87 and 73; the
                        // other fields get fixed values.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = c.A3;
                            c.A3 = c.A3 - 14u;
                            c.V0 = c.A2;
                            c.S1 = c.S1 + 1u;
                            a.WriteU8(c.A0 + 36u, (byte)(c.V0));
                            a.WriteU8(c.A0 + 12u, (byte)(c.V0));
                            c.V0 = (int)c.S1 < 13 ? 1u : 0u;
                            a.WriteU16(c.A0 + 26u, (ushort)(c.T5));
                            a.WriteU16(c.A0 + 14u, (ushort)(c.T4));
                            a.WriteU8(c.A0 + 25u, (byte)(c.T1));
                            a.WriteU8(c.A0 + 13u, (byte)(c.T1));
                            a.WriteU8(c.A0 + 49u, (byte)(c.T0));
                            a.WriteU8(c.A0 + 37u, (byte)(c.T0));
                            a.WriteU8(c.A0 + 48u, (byte)(c.V1));
                            a.WriteU8(c.A0 + 24u, (byte)(c.V1));
                            a.WriteU16(c.A0 + 38u, (ushort)(c.T3));
                            a.WriteU16(c.A0 + 50u, (ushort)(c.T2));
                            c.A0 = a.ReadU32(c.A0 + 0);
                            if (c.V0 == 0u) break;
                            c.A2 = c.A2 - 14u;
                        } while (true);
                        c.A2 = c.A2 - 14u;
                        bool alreadyDone = false;
                        // When +48 is zero, a nonzero global byte (ORed with 1 on the way out of
                        // state 3) destroys the record instead of building the chain.
                        c.V0 = a.ReadU16(c.S2 + 48u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.S2 + 188u;
                        }
                        else
                        {
                            c.V0 = c.S2 + 188u;
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU8(c.V0 - 16719u);
                            alreadyDone = c.V0 != 0u;
                            c.V0 = c.S2 + 188u;
                        }
                        if (alreadyDone)
                        {
                            destroySelf = true;
                        }
                        else
                        {
                            // Links the record to the one after it through +96 and clears +92.
                            c.S0 = c.V0;
                            c.S1 = 0u;
                            a.WriteU32(c.S2 + 96u, c.S0);
                            a.WriteU32(c.S2 + 92u, 0u);
                            c.A0 = 59u;
                            // For each of the next 11 records, calls the fixed routine with 59,
                            // the record and the child. The child then gets +92 = this record, +96
                            // = the following record and +48 cycling 0,1,2,3.
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = 2149209372u;
                                Dispatcher.Call(c, m, 2149223920u);
                                c.V1 = c.S1 & 3u;
                                c.S1 = c.S1 + 1u;
                                c.V0 = c.S0 + 188u;
                                a.WriteU32(c.S0 + 92u, c.S2);
                                a.WriteU32(c.S0 + 96u, c.V0);
                                a.WriteU16(c.S0 + 48u, (ushort)(c.V1));
                                c.S0 = c.V0;
                                c.V0 = (int)c.S1 < 11 ? 1u : 0u;
                                if (c.V0 == 0u) break;
                                c.A0 = 59u;
                            } while (true);
                            c.A0 = 59u;
                            // The record at 12 × 188 = 2256 bytes is set up with 60, and its +92
                            // and +96 both point back here.
                            c.A0 = 60u;
                            c.A1 = c.S2;
                            c.A2 = c.S2 + 2256u;
                            c.RA = 2149209428u;
                            Dispatcher.Call(c, m, 2149223920u);
                            // The last record copies +48, and its +36 is this record's +36 plus 1.
                            // The timer +128 = 48 × (+48), so +48 = 2 gives 96.
                            c.V0 = a.ReadU16(c.S2 + 48u);
                            c.V1 = a.ReadU16(c.S2 + 48u);
                            a.WriteU16(c.S2 + 2304u, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S2 + 36u);
                            a.WriteU32(c.S2 + 2348u, c.S2);
                            a.WriteU32(c.S2 + 2352u, c.S2);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S2 + 2292u, (ushort)(c.V0));
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                            runTimer = true;
                        }
                    }
                }
            }
            else if (c.V1 == c.S0)
            {
                c.V0 = 3u;
                c.RA = 2149209616u;
                func_801A516C(c, m);
                c.RA = 2149209624u;
                func_801A51E4(c, m);
                c.RA = 2149209632u;
                func_801A4FB8(c, m);
                c.V0 = a.ReadU16(c.S2 + 130u);
                c.V0 = c.V0 + 64u;
                a.WriteU16(c.S2 + 130u, (ushort)(c.V0));
            }
            else
            {
                c.V0 = 3u;
                // State 3 runs the same helpers and advances the phase by 128, twice as fast.
                if (c.V1 == c.V0)
                {
                    c.RA = 2149209660u;
                    func_801A516C(c, m);
                    c.RA = 2149209668u;
                    func_801A51E4(c, m);
                    c.RA = 2149209676u;
                    func_801A4FB8(c, m);
                    c.V0 = a.ReadU16(c.S2 + 130u);
                    c.V1 = a.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 128u;
                    bool countDown = false;
                    if (c.V1 == c.S1)
                    {
                        a.WriteU16(c.S2 + 130u, (ushort)(c.V0));
                        countDown = true;
                    }
                    else
                    {
                        a.WriteU16(c.S2 + 130u, (ushort)(c.V0));
                        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            // Sub-state 0 sets the fade counter +132 to 11 and the timer to 1, so
                            // the first step happens in this same call, then moves to sub-state 1.
                            c.V0 = 11u;
                            if (c.V1 == 0u)
                            {
                                c.V1 = a.ReadU16(c.S2 + 48u);
                                a.WriteU8(c.S2 + 132u, (byte)(c.V0));
                                c.V0 = 1u;
                                if (c.V1 != 0u)
                                {
                                    a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                                }
                                else
                                {
                                    a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                                    // Only when +48 is zero: sets bit 1 of the global byte tested
                                    // in state 0 and clears bit values 2, 4 and 8 (mask 65521) in
                                    // a global halfword.
                                    c.V0 = 2147745792u;
                                    c.V0 = c.V0 - 16719u;
                                    c.V1 = a.ReadU8(c.V0);
                                    c.A0 = 2149056512u;
                                    c.A0 = a.ReadU16(c.A0 + 3174u);
                                    c.V1 = c.V1 | 1u;
                                    c.A0 = c.A0 & 65521u;
                                    a.WriteU8(c.V0, (byte)(c.V1));
                                    c.At = 2149056512u;
                                    a.WriteU16(c.At + 3174u, (ushort)(c.A0));
                                }
                                c.V0 = a.ReadU16(c.S2 + 46u);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                                countDown = true;
                            }
                        }
                        else
                        {
                            // Sub-state 2 destroys the 12 records after this one, then the record
                            // itself.
                            bool destroyChain = c.V1 == c.S0;
                            c.S0 = c.S2 + 188u;
                            if (destroyChain)
                            {
                                c.S1 = 0u;
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = c.S0;
                                    c.RA = 2149209968u;
                                    DestroyEntity_bo3(c, m);
                                    c.S1 = c.S1 + 1u;
                                    c.V0 = (int)c.S1 < 12 ? 1u : 0u;
                                    if (c.V0 == 0u) break;
                                    c.S0 = c.S0 + 188u;
                                } while (true);
                                c.S0 = c.S0 + 188u;
                                destroySelf = true;
                            }
                        }
                    }
                    // Each time the timer reaches zero it is reset to 16 and one step of the fade
                    // runs.
                    if (countDown)
                    {
                        c.V0 = a.ReadU16(c.S2 + 128u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        c.S0 = c.S2 + 188u;
                        if (c.V0 == 0u)
                        {
                            // With count n > 0 this walks n + 1 links from the entry at +124 and
                            // lands S0 on record n + 1. For n = 11 that is the twelfth entry and
                            // record 12; each step moves one closer to the head.
                            c.S1 = 0u;
                            c.A0 = a.ReadU32(c.S2 + 124u);
                            c.V1 = a.ReadU8(c.S2 + 132u);
                            c.V0 = 16u;
                            if ((int)c.V1 <= 0)
                            {
                                a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                            }
                            else
                            {
                                a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A0 = a.ReadU32(c.A0 + 0);
                                    c.S1 = c.S1 + 1u;
                                    c.V0 = (int)c.S1 < (int)c.V1 ? 1u : 0u;
                                    if (c.V0 == 0u) break;
                                    c.S0 = c.S0 + 188u;
                                } while (true);
                                c.S0 = c.S0 + 188u;
                            }
                            c.A0 = a.ReadU32(c.A0 + 0);
                            c.V0 = 8u;
                            a.WriteU16(c.A0 + 50u, (ushort)(c.V0));
                            c.V0 = 1u;
                            // The selected entry's +50 gets 8 and the matching record's byte +133
                            // gets 1.
                            a.WriteU8(c.S0 + 133u, (byte)(c.V0));
                            // When the counter reaches zero, sub-state 2 takes over on the next
                            // call.
                            c.V0 = a.ReadU8(c.S2 + 132u);
                            c.V0 = c.V0 - 1u;
                            a.WriteU8(c.S2 + 132u, (byte)(c.V0));
                            c.V0 = c.V0 & 255u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = a.ReadU16(c.S2 + 46u);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                            }
                        }
                    }
                }
            }
        }
        // Timer block for state 1 and for the call that just finished setup.
        if (runTimer)
        {
            c.V0 = a.ReadU16(c.S2 + 48u);
            // With +48 nonzero, +134 stays 1 while +128 counts down; at zero +134 is cleared and
            // func_801AA75C is called with 2.
            if (c.V0 != 0)
            {
                c.V1 = 1u;
                c.V0 = a.ReadU16(c.S2 + 128u);
                a.WriteU8(c.S2 + 134u, (byte)(c.V1));
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    a.WriteU8(c.S2 + 134u, (byte)(0));
                    c.A0 = 2u;
                    c.RA = 2149209600u;
                    func_801AA75C(c, m);
                }
            }
            else
            {
                // With +48 zero, the wait ends once BO3_GetDistanceToPlayerX returns less than 192
                // (signed). This also ORs 14 into the global halfword cleared in state 3.
                c.V1 = 1u;
                c.V0 = 1u;
                a.WriteU8(c.S2 + 134u, (byte)(c.V0));
                c.RA = 2149209504u;
                BO3_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 192 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    a.WriteU8(c.S2 + 134u, (byte)(0));
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU16(c.V0 + 3174u);
                    c.V0 = c.V0 | 14u;
                    c.At = 2149056512u;
                    a.WriteU16(c.At + 3174u, (ushort)(c.V0));
                    c.A0 = 2u;
                    c.RA = 2149209552u;
                    func_801AA75C(c, m);
                }
            }
        }
        // Reached from a −1 index, the set global byte, or the end of sub-state 2.
        if (destroySelf)
        {
            c.A0 = c.S2;
            c.RA = 2149209992u;
            DestroyEntity_bo3(c, m);
        }
        c.RA = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }
}
