/*
 * Two per-frame update routines for entities that each own a linked chain of 52-byte records,
 * obtained from an allocator called through a function pointer. When the halfword at entity offset
 * 44 is zero, a routine runs RNO4_InitializeEntity and requests records; it destroys the entity if
 * the allocator returns -1. Otherwise it stores the chain head at entity offset 124 and marks
 * every record idle with the value 8 at record offset 50. On that call and on every later call, a
 * spawn pass turns idle records active using rand() and two signed globals at 0x80070000+12430 and
 * +12434. An update pass then advances each active record until it sets itself idle again.
 * Arguments pass in A0/A1 and results in V0, and the S registers and RA are saved on the stack
 * frame and restored before return.
 */
#pragma warning disable CS0164, CS0219, CS8981
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_rno4 {
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S2. Each call can start up to four records
    /// while the global at 0x80070000+12434 is below 304, then moves every active record with 16.16
    /// fixed-point velocities until its countdown at offset 14 reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C65F8(CpuContext c, IMemory m) {
        /* PERF: cast once to the concrete type so the bus / timing / exn_pending
         * fields on every memory accessor are direct, non-virtual reads instead
         * of full IMemory interface dispatch on every load and store. */
        var ps = (PSMemory)m;
        // Reserves a 48-byte frame with S0–S6 and RA in slots 16–44. They are reloaded at L0,
        // which is also where the destroy path jumps, so the frame is unwound on both exits.
        c.SP -= (uint)48;
        ps.WriteU32((uint)(c.SP + (uint)(24)), (uint)c.S2);
        c.S2 = c.A0;
        ps.WriteU32((uint)(c.SP + (uint)(44)), (uint)c.RA);
        ps.WriteU32((uint)(c.SP + (uint)(40)), (uint)c.S6);
        ps.WriteU32((uint)(c.SP + (uint)(36)), (uint)c.S5);
        ps.WriteU32((uint)(c.SP + (uint)(32)), (uint)c.S4);
        ps.WriteU32((uint)(c.SP + (uint)(28)), (uint)c.S3);
        ps.WriteU32((uint)(c.SP + (uint)(20)), (uint)c.S1);
        ps.WriteU32((uint)(c.SP + (uint)(16)), (uint)c.S0);
        // A zero halfword at entity+44 selects setup. After setup the code falls through into the
        // per-frame passes in the same call instead of returning.
        c.V0 = (uint)ps.ReadU16((uint)(c.S2 + (uint)(44)));
        if ((uint)(c.V0) == 0)
        {
            c.A0 = 2149056512;
            c.A0 += 2828;
            c.RA = 2149344832;
            SoTN_rno4.RNO4_InitializeEntity(c, m);
            c.A0 = 1;
            ps.WriteU16((uint)(c.S2 + (uint)(84)), (ushort)0);
            c.V0 = 2147745792;
            // Loads a function pointer from 0x80040000-14408 and calls it through the dispatcher
            // with A0=1 and A1=128. The V0 result is sign-extended from 16 bits, so a low halfword
            // of 0xFFFF becomes -1 and makes the entity destroy itself.
            c.V0 = (uint)ps.ReadU32((uint)(c.V0 - (uint)(14408)));
            c.A1 = 128;
            c.RA = 2149344860;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if ((uint)(c.A0) != c.V0)
            {
                // V0 = 2*index is computed on both branches, but only the success path goes on to
                // use it.
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S2;
                c.RA = 2149344888;
                SoTN_rno4.DestroyEntity_rno4(c, m);
                goto L0;
            }
            // Scales the index by 52 in steps: 2i+i = 3i, <<2 gives 12i, +i gives 13i, and <<2
            // gives 52i. For example, index 3 gives 156, so the head is the fourth 52-byte record
            // past 0x800A0000+28652.
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = (uint)ps.ReadU32((uint)(c.S2 + (uint)(52)));
            c.V1 = 8388608;
            // The index is kept at entity+100 and the head pointer at entity+124. Every later pass
            // re-reads the chain from offset 124.
            ps.WriteU32((uint)(c.S2 + (uint)(100)), (uint)c.A0);
            ps.WriteU32((uint)(c.S2 + (uint)(124)), (uint)c.S0);
            // Bit 0x800000 is set in the entity word at offset 52 on both branches.
            c.V0 |= c.V1;
            if ((uint)(c.S0) == 0)
            {
                ps.WriteU32((uint)(c.S2 + (uint)(52)), (uint)c.V0);
            }
            else
            {
                ps.WriteU32((uint)(c.S2 + (uint)(52)), (uint)c.V0);
                // Each record, linked through the word at record offset 0 until a zero link, gets
                // 108 at offset 38 and the idle marker 8 at offset 50.
                c.V1 = 108;
                c.V0 = 8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ps.WriteU16((uint)(c.S0 + (uint)(38)), (ushort)c.V1);
                    ps.WriteU16((uint)(c.S0 + (uint)(50)), (ushort)c.V0);
                    c.S0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(0)));
                } while ((uint)(c.S0) != 0);
            }
        }
        // S6 holds the sign-extended halfword at 0x80070000+12430 and V1 the one at +12434. The
        // entity+128 counter simply increments here and wraps at 16 bits.
        c.S0 = (uint)ps.ReadU32((uint)(c.S2 + (uint)(124)));
        c.S6 = 2147942400;
        c.S6 = (uint)(short)ps.ReadU16((uint)(c.S6 + (uint)(12430)));
        c.V0 = (uint)ps.ReadU16((uint)(c.S2 + (uint)(128)));
        c.V1 = 2147942400;
        c.V1 = (uint)(short)ps.ReadU16((uint)(c.V1 + (uint)(12434)));
        c.V0 += 1;
        ps.WriteU16((uint)(c.S2 + (uint)(128)), (ushort)c.V0);
        // Spawning happens only while the second global is below 304, compared signed. S5 = 80
        // minus that value is the base for offset 10, and S4=128 and S3=2 are constants written
        // into each new record.
        c.V0 = (uint)((int)c.V1 < (int)304 ? 1 : 0);
        if ((uint)(c.V0) != 0)
        {
            c.S5 = 80;
            c.S5 -= c.V1;
            c.S1 = 0;
            c.S4 = 128;
            c.S3 = 2;
            // Four passes, with S1 running 0..3. Each pass activates at most the first idle record
            // it finds (the break ends the inner scan), so up to four records start per call. S1
            // is added to offset 8, so records started in the same call differ by one there.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if ((uint)(c.S0) != 0)
                {
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(50)));
                        c.V0 = 8;
                        if ((uint)(c.V1) == c.V0)
                        {
                            ps.WriteU8((uint)(c.S0 + (uint)(5)), (byte)c.S4);
                            ps.WriteU8((uint)(c.S0 + (uint)(6)), (byte)c.S4);
                            ps.WriteU8((uint)(c.S0 + (uint)(4)), (byte)c.S4);
                            c.RA = 2149345088;
                            // Multiplying by 0x2E8BA2E9, shifting HI right by 1 and subtracting
                            // the sign bit gives the quotient q of rand()/11. Subtracting 11q
                            // below leaves the remainder 0..10.
                            SoTN_main.rand(c, m);
                            c.V1 = 780861440;
                            c.V1 |= 41705;
                            long prodA0 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)prodA0;
                            c.HI = (uint)(prodA0 >> 32);
                            c.V1 = (uint)((int)c.V0 >> 31);
                            c.A0 = c.HI;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.A0 -= c.V1;
                            // 11q is built as ((2q+q)<<2) - q. Example: rand 100 gives q 9 and 11q
                            // 99, so the remainder is 1, and <<2 turns it into 4.
                            c.V1 = c.A0 << 1;
                            c.V1 += c.A0;
                            c.V1 <<= 2;
                            c.V1 -= c.A0;
                            c.V0 -= c.V1;
                            c.V0 <<= 2;
                            // Offset 8 = 4*(rand%11) - (S6 - 277) + S1. With remainder 1, S6 = 300
                            // and S1 = 0, this is 4 - 23 = -19, stored as a 16-bit value.
                            c.V1 = c.S6 - 277;
                            c.V0 -= c.V1;
                            c.V0 += c.S1;
                            ps.WriteU16((uint)(c.S0 + (uint)(8)), (ushort)c.V0);
                            c.RA = 2149345160;
                            SoTN_main.rand(c, m);
                            // rand()&7 minus 4 gives -4..3, which is added to 80 minus the second
                            // global for offset 10.
                            c.V0 &= 7;
                            c.V0 -= 4;
                            c.V0 = c.S5 + c.V0;
                            ps.WriteU16((uint)(c.S0 + (uint)(10)), (ushort)c.V0);
                            // Clears the halfwords at 16 and 20, the fractional halves of the
                            // 16.16 words there; the update pass fills their upper halves from
                            // offsets 8 and 10. Offset 28 starts at 0x40000 (4.0) and offset 24 at
                            // 0.
                            c.V0 = 262144;
                            ps.WriteU16((uint)(c.S0 + (uint)(20)), (ushort)0);
                            ps.WriteU16((uint)(c.S0 + (uint)(16)), (ushort)0);
                            ps.WriteU8((uint)(c.S0 + (uint)(13)), (byte)c.S3);
                            ps.WriteU8((uint)(c.S0 + (uint)(12)), (byte)c.S3);
                            ps.WriteU32((uint)(c.S0 + (uint)(28)), (uint)c.V0);
                            ps.WriteU32((uint)(c.S0 + (uint)(24)), (uint)0);
                            c.RA = 2149345208;
                            SoTN_main.rand(c, m);
                            // Offset 44 = 16384 - (rand()&0xFF0), which lies between 12304 and
                            // 16384. It is subtracted from offset 28 on every update.
                            c.V0 &= 4080;
                            c.V1 = 16384;
                            c.V1 -= c.V0;
                            ps.WriteU32((uint)(c.S0 + (uint)(44)), (uint)c.V1);
                            c.RA = 2149345228;
                            SoTN_main.rand(c, m);
                            // Offset 40 = (rand()&0x1F00) - 3968, which lies between -3968 and
                            // 3968. It is subtracted from offset 24 on every update.
                            c.V0 &= 7936;
                            c.V0 -= 3968;
                            ps.WriteU32((uint)(c.S0 + (uint)(40)), (uint)c.V0);
                            // Offset 14 = 32 is the update countdown. The value 2 at offset 50
                            // replaces the idle marker 8, so the update pass picks the record up.
                            c.V0 = 32;
                            ps.WriteU16((uint)(c.S0 + (uint)(14)), (ushort)c.V0);
                            ps.WriteU16((uint)(c.S0 + (uint)(50)), (ushort)c.S3);
                            break;
                        }
                        c.S0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(0)));
                    } while ((uint)(c.S0) != 0);
                }
                c.S1 += 1;
                c.V0 = (uint)((int)c.S1 < (int)4 ? 1 : 0);
            } while ((uint)(c.V0) != 0);
        }
        // Update pass. Only records whose offset 50 is not 8 are moved, and nothing runs when the
        // head is zero.
        c.S0 = (uint)ps.ReadU32((uint)(c.S2 + (uint)(124)));
        if ((uint)(c.S0) == 0)
        {
            c.A3 = 8;
        }
        else
        {
            c.A3 = 8;
            c.T0 = 65535;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(50)));
                if ((uint)(c.V0) != c.A3)
                {
                    // The old offsets 10 and 8 are copied to 22 and 18, the upper halfwords of the
                    // little-endian words at 20 and 16. The 16.16 positions therefore resume from
                    // the integer values currently at offsets 8 and 10.
                    c.V0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(10)));
                    c.V1 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(8)));
                    c.A1 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(14)));
                    c.A2 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(28)));
                    c.A0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(24)));
                    ps.WriteU16((uint)(c.S0 + (uint)(22)), (ushort)c.V0);
                    c.V0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(28)));
                    ps.WriteU16((uint)(c.S0 + (uint)(18)), (ushort)c.V1);
                    c.V1 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(44)));
                    // Adding 65535 and masking to 16 bits decrements the countdown at offset 14.
                    // Starting from 32, it reaches 0 on the 32nd update.
                    c.A1 += c.T0;
                    ps.WriteU16((uint)(c.S0 + (uint)(14)), (ushort)c.A1);
                    // Offset 28 loses offset 44 each update, and offset 20 loses the pre-update
                    // offset 28. That position first moves by 4.0, then slows and reverses once
                    // offset 28 goes negative; the first update gives 0x40000 - 0x4000 = 0x3C000
                    // at most.
                    c.V0 -= c.V1;
                    ps.WriteU32((uint)(c.S0 + (uint)(28)), (uint)c.V0);
                    c.V0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(20)));
                    c.V1 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(16)));
                    c.V0 -= c.A2;
                    // Offset 16 gains the pre-update offset 24, and then offset 24 loses offset
                    // 40.
                    c.V1 += c.A0;
                    ps.WriteU32((uint)(c.S0 + (uint)(16)), (uint)c.V1);
                    // The new integer parts, the upper halfwords at 18 and 22, are written back to
                    // offsets 8 and 10.
                    c.A2 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(18)));
                    c.A1 &= 65535;
                    ps.WriteU32((uint)(c.S0 + (uint)(20)), (uint)c.V0);
                    c.V0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(24)));
                    c.V1 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(40)));
                    c.A0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(22)));
                    c.V0 -= c.V1;
                    ps.WriteU32((uint)(c.S0 + (uint)(24)), (uint)c.V0);
                    ps.WriteU16((uint)(c.S0 + (uint)(8)), (ushort)c.A2);
                    // When the decremented countdown is zero, the record is marked idle (8) so a
                    // later spawn pass can reuse it.
                    if ((uint)(c.A1) != 0)
                    {
                        ps.WriteU16((uint)(c.S0 + (uint)(10)), (ushort)c.A0);
                    }
                    else
                    {
                        ps.WriteU16((uint)(c.S0 + (uint)(10)), (ushort)c.A0);
                        ps.WriteU16((uint)(c.S0 + (uint)(50)), (ushort)c.A3);
                    }
                }
                c.S0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(0)));
            } while ((uint)(c.S0) != 0);
        }
        L0:
        c.RA = (uint)ps.ReadU32((uint)(c.SP + (uint)(44)));
        c.S6 = (uint)ps.ReadU32((uint)(c.SP + (uint)(40)));
        c.S5 = (uint)ps.ReadU32((uint)(c.SP + (uint)(36)));
        c.S4 = (uint)ps.ReadU32((uint)(c.SP + (uint)(32)));
        c.S3 = (uint)ps.ReadU32((uint)(c.SP + (uint)(28)));
        c.S2 = (uint)ps.ReadU32((uint)(c.SP + (uint)(24)));
        c.S1 = (uint)ps.ReadU32((uint)(c.SP + (uint)(20)));
        c.S0 = (uint)ps.ReadU32((uint)(c.SP + (uint)(16)));
        c.SP += (uint)48;
    }
    /// <summary>
    /// Same setup as the routine above, but it requests records with A0=4 and A1=32 and writes
    /// different constants. The per-frame part cycles a counter 0..12 that indexes a halfword
    /// table, starts at most one idle record per call, and fades active records out over 15
    /// updates.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C68E0(CpuContext c, IMemory m) {
        /* PERF: cast once to the concrete type so the bus / timing / exn_pending
         * fields on every memory accessor are direct, non-virtual reads instead
         * of full IMemory interface dispatch on every load and store. */
        var ps = (PSMemory)m;
        // A 32-byte frame holds S0, S1, S2 and RA. S1 keeps the entity pointer until the update
        // pass reuses the register.
        c.SP -= (uint)32;
        ps.WriteU32((uint)(c.SP + (uint)(20)), (uint)c.S1);
        c.S1 = c.A0;
        ps.WriteU32((uint)(c.SP + (uint)(28)), (uint)c.RA);
        ps.WriteU32((uint)(c.SP + (uint)(24)), (uint)c.S2);
        ps.WriteU32((uint)(c.SP + (uint)(16)), (uint)c.S0);
        c.V0 = (uint)ps.ReadU16((uint)(c.S1 + (uint)(44)));
        // A non-zero entity+44 skips setup and goes straight to L2. The setup path reaches L2 by
        // falling through after its initialisation loop.
        if ((uint)(c.V0) != 0) goto L2;
        c.A0 = 2149056512;
        c.A0 += 2828;
        c.RA = 2149345560;
        SoTN_rno4.RNO4_InitializeEntity(c, m);
        c.A0 = 4;
        ps.WriteU16((uint)(c.S1 + (uint)(84)), (ushort)0);
        c.V0 = 2147745792;
        c.V0 = (uint)ps.ReadU32((uint)(c.V0 - (uint)(14408)));
        c.A1 = 32;
        c.RA = 2149345588;
        // Same indirect allocator call as above. A -1 result destroys the entity and jumps to L4
        // to unwind the frame.
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if ((uint)(c.A0) != c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L1;
        }
        c.V0 = c.A0 << 1;
        c.A0 = c.S1;
        c.RA = 2149345616;
        SoTN_rno4.DestroyEntity_rno4(c, m);
        goto L4;
        // L0 is entered only from the scan after L2, with S0 on the first idle record and V1 = 80
        // minus the global at 0x80070000+12434. That value goes into the halfwords at 10, 22, 34
        // and 46, and the block ends by jumping to L3.
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)(c.V1);
        ps.WriteU16((uint)(c.S0 + (uint)(46)), (ushort)c.V0);
        ps.WriteU16((uint)(c.S0 + (uint)(34)), (ushort)c.V0);
        ps.WriteU16((uint)(c.S0 + (uint)(22)), (ushort)c.V0);
        ps.WriteU16((uint)(c.S0 + (uint)(10)), (ushort)c.V0);
        c.RA = 2149345648;
        SoTN_main.rand(c, m);
        // rand()&3 minus 9 gives -9..-6.
        c.V0 &= 3;
        // The entity+128 counter, 0..12 after the reset at L2, selects a halfword from the table
        // at 0x80180000+5240 at two bytes per entry.
        c.V1 = (uint)(short)ps.ReadU16((uint)(c.S1 + (uint)(128)));
        c.V0 -= 9;
        c.V1 <<= 1;
        c.At = 2149056512;
        c.At += c.V1;
        c.A0 = (uint)ps.ReadU16((uint)(c.At + (uint)(5240)));
        // Bytes 4–6 and 16–18 start at 255 and bytes 28–30 and 40–42 at 128. The update pass
        // lowers both groups and checks byte 4 to decide when the record ends.
        c.V1 = 255;
        ps.WriteU8((uint)(c.S0 + (uint)(18)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(17)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(16)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(6)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(5)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(4)), (byte)(byte)c.V1);
        c.V1 = 128;
        ps.WriteU8((uint)(c.S0 + (uint)(42)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(41)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(40)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(30)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(29)), (byte)(byte)c.V1);
        ps.WriteU8((uint)(c.S0 + (uint)(28)), (byte)(byte)c.V1);
        // Offset 8 = 4*table - (S2 - 273) + (-9..-6); for example, table 10, S2 300 and a rand
        // part of -7 give 40 - 27 - 7 = 6. Offset 32 gets the same value, and offsets 20 and 44
        // get that value plus 18, read back from the 16-bit store so wrap-around stays consistent.
        c.V1 = c.S2 - 273;
        ps.WriteU8((uint)(c.S0 + (uint)(19)), (byte)(byte)0);
        c.A0 <<= 2;
        c.A0 -= c.V1;
        c.A0 += c.V0;
        ps.WriteU16((uint)(c.S0 + (uint)(8)), (ushort)c.A0);
        c.V1 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(8)));
        // 119 at offset 50 marks the record active, since the update pass treats any value other
        // than 8 as active.
        c.V0 = 119;
        ps.WriteU16((uint)(c.S0 + (uint)(50)), (ushort)c.V0);
        ps.WriteU16((uint)(c.S0 + (uint)(32)), (ushort)c.A0);
        c.V1 += 18;
        ps.WriteU16((uint)(c.S0 + (uint)(20)), (ushort)c.V1);
        ps.WriteU16((uint)(c.S0 + (uint)(44)), (ushort)c.V1);
        goto L3;
        // Setup continues with the same 52*index arithmetic: the head goes to entity+124, the
        // index to +100, and bit 0x800000 is set at +52.
        L1:
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 2148007936;
        c.V1 += 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = (uint)ps.ReadU32((uint)(c.S1 + (uint)(52)));
        c.V1 = 8388608;
        ps.WriteU32((uint)(c.S1 + (uint)(100)), (uint)c.A0);
        ps.WriteU32((uint)(c.S1 + (uint)(124)), (uint)c.S0);
        c.V0 |= c.V1;
        if ((uint)(c.S0) == 0)
        {
            ps.WriteU32((uint)(c.S1 + (uint)(52)), (uint)c.V0);
        }
        else
        {
            ps.WriteU32((uint)(c.S1 + (uint)(52)), (uint)c.V0);
            // Every record gets the same constants: 353 at 14, 26 at 26, 157 at 38 and the idle
            // marker 8 at 50. The byte pairs are 12/13 = 0/124, 24/25 = 30/124, 36/37 = 0/96 and
            // 48/49 = 30/96.
            c.T0 = 353;
            c.A3 = 26;
            c.A0 = 30;
            c.V1 = 124;
            c.V0 = 96;
            c.A2 = 157;
            c.A1 = 8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU16((uint)(c.S0 + (uint)(14)), (ushort)c.T0);
                ps.WriteU16((uint)(c.S0 + (uint)(26)), (ushort)c.A3);
                ps.WriteU8((uint)(c.S0 + (uint)(36)), (byte)(byte)0);
                ps.WriteU8((uint)(c.S0 + (uint)(12)), (byte)(byte)0);
                ps.WriteU8((uint)(c.S0 + (uint)(48)), (byte)(byte)c.A0);
                ps.WriteU8((uint)(c.S0 + (uint)(24)), (byte)(byte)c.A0);
                ps.WriteU8((uint)(c.S0 + (uint)(25)), (byte)(byte)c.V1);
                ps.WriteU8((uint)(c.S0 + (uint)(13)), (byte)(byte)c.V1);
                ps.WriteU8((uint)(c.S0 + (uint)(49)), (byte)(byte)c.V0);
                ps.WriteU8((uint)(c.S0 + (uint)(37)), (byte)(byte)c.V0);
                ps.WriteU16((uint)(c.S0 + (uint)(38)), (ushort)c.A2);
                ps.WriteU16((uint)(c.S0 + (uint)(50)), (ushort)c.A1);
                c.S0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(0)));
            } while ((uint)(c.S0) != 0);
        }
        // S2 and A0 take the sign-extended globals at 0x80070000+12430 and +12434. The entity+128
        // counter is incremented and reset to 0 when it reaches 13, so 12 is followed by 0.
        L2:
        c.S0 = (uint)ps.ReadU32((uint)(c.S1 + (uint)(124)));
        c.S2 = 2147942400;
        c.S2 = (uint)(short)ps.ReadU16((uint)(c.S2 + (uint)(12430)));
        c.V0 = (uint)ps.ReadU16((uint)(c.S1 + (uint)(128)));
        c.A0 = 2147942400;
        c.A0 = (uint)(short)ps.ReadU16((uint)(c.A0 + (uint)(12434)));
        c.V0 += 1;
        ps.WriteU16((uint)(c.S1 + (uint)(128)), (ushort)c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)13 ? 1 : 0);
        if ((uint)(c.V0) != 0)
        {
            c.V0 = (uint)((int)c.A0 < (int)384 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.A0 < (int)384 ? 1 : 0);
            ps.WriteU16((uint)(c.S1 + (uint)(128)), (ushort)0);
        }
        // A spawn is tried only while the second global is below 384. The scan stops at the first
        // record whose offset 50 is 8 and jumps to L0, so at most one record starts per call.
        if ((uint)(c.V0) != 0)
        {
            c.V1 = 80;
            if ((uint)(c.S0) == 0)
            {
                c.V1 -= c.A0;
            }
            else
            {
                c.V1 -= c.A0;
                c.A0 = 8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(50)));
                    if ((uint)(c.V0) == c.A0) goto L0;
                    c.S0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(0)));
                } while ((uint)(c.S0) != 0);
            }
        }
        // Update pass over the whole chain. S1 is reused as the idle constant 8 because the entity
        // pointer is no longer needed.
        L3:
        c.S0 = (uint)ps.ReadU32((uint)(c.S1 + (uint)(124)));
        if ((uint)(c.S0) == 0)
        {
            c.S1 = 8;
        }
        else
        {
            c.S1 = 8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(50)));
                if ((uint)(c.V0) != c.S1)
                {
                    // Offset 34 grows by 1, plus another 1 when rand()&7 is non-zero (7 of 8
                    // values), and the result is copied to offset 46. Offsets 10 and 22 do not
                    // change.
                    c.V0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(34)));
                    c.V0 += 1;
                    ps.WriteU16((uint)(c.S0 + (uint)(34)), (ushort)c.V0);
                    c.RA = 2149346100;
                    SoTN_main.rand(c, m);
                    c.V0 &= 7;
                    if ((uint)(c.V0) != 0)
                    {
                        c.V0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(34)));
                        c.V0 += 1;
                        ps.WriteU16((uint)(c.S0 + (uint)(34)), (ushort)c.V0);
                    }
                    c.A0 = (uint)ps.ReadU16((uint)(c.S0 + (uint)(34)));
                    c.V1 = (uint)ps.ReadU8((uint)(c.S0 + (uint)(19)));
                    c.V0 = (uint)ps.ReadU8((uint)(c.S0 + (uint)(18)));
                    // Byte 19 counts updates. Adding 240 to byte 18 lowers it by 16 modulo 256,
                    // and adding 248 to byte 42 lowers it by 8; the results go to bytes 4–6/16–18
                    // and 28–30/40–42.
                    c.V1 += 1;
                    ps.WriteU8((uint)(c.S0 + (uint)(19)), (byte)(byte)c.V1);
                    c.V1 = (uint)ps.ReadU8((uint)(c.S0 + (uint)(42)));
                    c.V0 += 240;
                    ps.WriteU8((uint)(c.S0 + (uint)(18)), (byte)(byte)c.V0);
                    ps.WriteU8((uint)(c.S0 + (uint)(17)), (byte)(byte)c.V0);
                    ps.WriteU8((uint)(c.S0 + (uint)(16)), (byte)(byte)c.V0);
                    ps.WriteU8((uint)(c.S0 + (uint)(6)), (byte)(byte)c.V0);
                    ps.WriteU8((uint)(c.S0 + (uint)(5)), (byte)(byte)c.V0);
                    ps.WriteU8((uint)(c.S0 + (uint)(4)), (byte)(byte)c.V0);
                    c.V0 = (uint)ps.ReadU8((uint)(c.S0 + (uint)(4)));
                    ps.WriteU16((uint)(c.S0 + (uint)(46)), (ushort)c.A0);
                    c.V1 += 248;
                    ps.WriteU8((uint)(c.S0 + (uint)(42)), (byte)(byte)c.V1);
                    // Byte 4 is read back unsigned after the fade. Starting from 255 it reaches 15
                    // on the 15th update (255 - 15*16), which is below 17, so the record is marked
                    // idle. At that point bytes 28–30 hold 128 - 15*8 = 8 and have not wrapped.
                    c.V0 = (uint)((int)c.V0 < (int)17 ? 1 : 0);
                    ps.WriteU8((uint)(c.S0 + (uint)(41)), (byte)(byte)c.V1);
                    ps.WriteU8((uint)(c.S0 + (uint)(40)), (byte)(byte)c.V1);
                    ps.WriteU8((uint)(c.S0 + (uint)(30)), (byte)(byte)c.V1);
                    ps.WriteU8((uint)(c.S0 + (uint)(29)), (byte)(byte)c.V1);
                    if ((uint)(c.V0) == 0)
                    {
                        ps.WriteU8((uint)(c.S0 + (uint)(28)), (byte)(byte)c.V1);
                    }
                    else
                    {
                        ps.WriteU8((uint)(c.S0 + (uint)(28)), (byte)(byte)c.V1);
                        ps.WriteU16((uint)(c.S0 + (uint)(50)), (ushort)c.S1);
                    }
                }
                c.S0 = (uint)ps.ReadU32((uint)(c.S0 + (uint)(0)));
            } while ((uint)(c.S0) != 0);
        }
        // Single exit for both the destroy path and normal completion: it restores RA and S0–S2
        // and pops the 32-byte frame.
        L4:
        c.RA = (uint)ps.ReadU32((uint)(c.SP + (uint)(28)));
        c.S2 = (uint)ps.ReadU32((uint)(c.SP + (uint)(24)));
        c.S1 = (uint)ps.ReadU32((uint)(c.SP + (uint)(20)));
        c.S0 = (uint)ps.ReadU32((uint)(c.SP + (uint)(16)));
        c.SP += (uint)32;
    }
}
