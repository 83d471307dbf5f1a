/*
 * Runs one update of a seven-step state machine for the entity whose pointer arrives in A0 and
 * stays in S3, keeping the step in the halfword at +44 and a per-step counter at +124. Step 0 gets
 * a list index from an indirect routine, stores it at +100 and fills four linked 52-byte records
 * from that index with a randomly bent chain of points. Steps 1 and 2 then visit one record per
 * call, clearing and later setting bit 3 of its +50 halfword; step 2 also prepares an eight-entry
 * table. Step 3 calls RicCreateEntFactoryFromEntity once per table entry, steps 4 and 5 count
 * down, and step 6 destroys the entity. Every call that does not end the entity runs a shared tail
 * that redraws the first record as a square around the entity while +126 is set.
 */
namespace Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

public static partial class SoTN_ric {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RicEntityAguneaCircle(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Reserves 72 bytes and saves every callee-saved register, RA and FP, because the steps
        // below use S0-S7 and FP as scratch; S3 holds the entity pointer for the rest of the call.
        c.SP = c.SP - 72u;
        mem.WriteU32(c.SP + 44u, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.FP);
        mem.WriteU32(c.SP + 60u, c.S7);
        mem.WriteU32(c.SP + 56u, c.S6);
        mem.WriteU32(c.SP + 52u, c.S5);
        mem.WriteU32(c.SP + 48u, c.S4);
        mem.WriteU32(c.SP + 40u, c.S2);
        mem.WriteU32(c.SP + 36u, c.S1);
        mem.WriteU32(c.SP + 32u, c.S0);
        // The step at +44 selects the work. Any value of 7 or more skips every step and goes
        // straight to the shared tail.
        c.V1 = mem.ReadU16(c.S3 + 44u);
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Looks up a code address in a word table indexed by step times 4 and branches on it;
            // an address that is not one of the seven known ones is called through the dispatcher
            // and the method returns at once.
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 27664u);
            switch (c.V0) {
                case 2148995008u: goto L_80188404;
                case 2148995572u: goto L_80188634;
                case 2148995708u: goto L_801886BC;
                case 2148996084u: goto L_80188964;
                case 2148996188u: goto L_80188A38;
                case 2148996236u: goto L_80188AE4;
                case 2148996292u: goto L_80188B74;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L_80188404: 
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 4u;
            c.RA = 2148995032u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            // A result of -1 means no index was given. It is still stored at +100, the entity is
            // destroyed, a global halfword is set to 1, and the call ends without the shared tail.
            if (c.V0 != c.V1) {
                mem.WriteU32(c.S3 + 100u, c.V0);
            } else {
                mem.WriteU32(c.S3 + 100u, c.V0);
                c.A0 = c.S3;
                c.RA = 2148995060u;
                SoTN_ric.DestroyEntity_ric(c, m);
                c.V0 = 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 12142u, (ushort)c.V0);
                goto L_80188BC4;
            }
            // Sets the word at +52 and copies a global halfword into the entity's +2 halfword,
            // which is the anchor for all the horizontal values below.
            c.V0 = 75759616u;
            mem.WriteU32(c.S3 + 52u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            mem.WriteU16(c.S3 + 2u, (ushort)(c.V0));
            // Computes index*52 as ((3*index)*4 + index)*4, so each record is 52 bytes past the
            // previous one; for example index 3 gives 156 bytes past the list base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 13278u);
            c.S1 = c.V0 + c.A0;
            // Stores a global halfword minus 32 at +6. FP becomes that value divided by 4, rounded
            // toward zero by adding 3 first when negative; 96 gives 64 and FP 16, while -6 gives
            // -3/4 = 0 rather than -2.
            c.V1 = c.V1 - 32u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 >= 0) {
                mem.WriteU16(c.S3 + 6u, (ushort)(c.V1));
            } else {
                mem.WriteU16(c.S3 + 6u, (ushort)(c.V1));
                c.V0 = c.V0 + 3u;
            }
            c.FP = (uint)((int)c.V0 >> 2);
            // S4 and S5 carry the current point, starting at the +2 value and 0. Each record
            // starts at the previous point and ends at a new one, so the four records form one
            // connected chain.
            c.S4 = mem.ReadU16(c.S3 + 2u);
            c.S5 = 0u;
            c.S2 = 0u;
            c.S7 = 208u;
            c.S6 = 224u;
            c.V0 = 26u;
            do {
                Interrupts.Poll(c, m);
                // Each record gets fixed halfwords at +26 and +14, its start point in the pairs at
                // +8/+10 and +32/+34 (x minus and plus 8), and later its end point in the pairs at
                // +20/+22 and +44/+46.
                mem.WriteU16(c.S1 + 26u, (ushort)(c.V0));
                c.V0 = 404u;
                mem.WriteU16(c.S1 + 14u, (ushort)(c.V0));
                c.V0 = c.S4 - 8u;
                mem.WriteU16(c.S1 + 8u, (ushort)(c.V0));
                c.V0 = c.S4 + 8u;
                mem.WriteU16(c.S1 + 32u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                mem.WriteU16(c.S1 + 34u, (ushort)(c.S5));
                // The fourth record (S2 equal to 3) ends exactly at the entity's +2/+6 values,
                // with a narrower x spread of 4. The first three end at a random offset.
                if (c.V0 == 0u) {
                    mem.WriteU16(c.S1 + 10u, (ushort)(c.S5));
                    c.S4 = mem.ReadU16(c.S3 + 2u);
                    c.S5 = mem.ReadU16(c.S3 + 6u);
                    c.V0 = c.S4 - 4u;
                    mem.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                    c.V0 = c.S4 + 4u;
                    mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                } else {
                    mem.WriteU16(c.S1 + 10u, (ushort)(c.S5));
                    c.RA = 2148995248u;
                    // Takes rand modulo 256 by subtracting the value rounded down to a multiple of
                    // 256, then adds 896, so the angle passed to rcos and rsin lies between 896
                    // and 1151.
                    SoTN_main.rand(c, m);
                    if ((int)c.V0 >= 0) {
                        c.S0 = c.V0;
                    } else {
                        c.S0 = c.V0;
                        c.S0 = c.V0 + 255u;
                    }
                    c.S0 = (uint)((int)c.S0 >> 8);
                    c.S0 = c.S0 << 8;
                    c.S0 = c.V0 - c.S0;
                    c.S0 = c.S0 + 896u;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2148995292u;
                    SoTN_main.rcos(c, m);
                    // The cosine times FP, shifted right 12, moves the x value, and the sine times
                    // FP moves the y value. Both offsets therefore scale with the length derived
                    // from +6.
                    long muldiv_82 = (long)(int)c.V0 * (long)(int)c.FP;
                    c.LO = (uint)muldiv_82;
                    c.HI = (uint)(muldiv_82 >> 32);
                    c.A0 = c.S0;
                    c.S0 = c.LO;
                    c.S0 = (uint)((int)c.S0 >> 12);
                    c.S0 = c.S4 + c.S0;
                    c.RA = 2148995316u;
                    SoTN_main.rsin(c, m);
                    long muldiv_94 = (long)(int)c.V0 * (long)(int)c.FP;
                    c.LO = (uint)muldiv_94;
                    c.HI = (uint)(muldiv_94 >> 32);
                    c.S4 = c.S0;
                    c.V0 = c.S0 - 8u;
                    c.S0 = c.S0 + 8u;
                    mem.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                    mem.WriteU16(c.S1 + 44u, (ushort)(c.S0));
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.S5 = c.S5 + c.V0;
                }
                mem.WriteU16(c.S1 + 46u, (ushort)(c.S5));
                mem.WriteU16(c.S1 + 22u, (ushort)(c.S5));
                c.RA = 2148995392u;
                SoTN_main.rand(c, m);
                // The high word of rand times this constant, minus the sign bit, is used as a
                // quotient and multiplied back by 6 and subtracted, leaving the remainder. Times
                // 16, that gives 0, 16 up to 80. For example, remainder 2 gives 32, so +36 and +12
                // get byte 32-112 and +48 and +24 get 32-96, both wrapped to 8 bits.
                c.V1 = 715784192u;
                c.V1 = c.V1 | 43691u;
                long muldiv_122 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)muldiv_122;
                c.HI = (uint)(muldiv_122 >> 32);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 4;
                c.V1 = c.V0 - 112u;
                c.V0 = c.V0 - 96u;
                mem.WriteU8(c.S1 + 36u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 12u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 48u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 24u, (byte)(c.V0));
                c.RA = 2148995464u;
                // A random bit decides which pair of bytes gets 208 and which gets 224, so either
                // order is equally likely.
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    mem.WriteU8(c.S1 + 25u, (byte)(c.S7));
                    mem.WriteU8(c.S1 + 13u, (byte)(c.S7));
                    mem.WriteU8(c.S1 + 49u, (byte)(c.S6));
                    mem.WriteU8(c.S1 + 37u, (byte)(c.S6));
                } else {
                    mem.WriteU8(c.S1 + 25u, (byte)(c.S6));
                    mem.WriteU8(c.S1 + 13u, (byte)(c.S6));
                    mem.WriteU8(c.S1 + 49u, (byte)(c.S7));
                    mem.WriteU8(c.S1 + 37u, (byte)(c.S7));
                }
                c.S2 = c.S2 + 1u;
                c.V0 = 194u;
                mem.WriteU16(c.S1 + 38u, (ushort)(c.V0));
                c.V0 = 520u;
                mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                // The next record is read from the first word of the current one; this means the
                // four records are reached through that link rather than by adjacent addresses.
                c.S1 = mem.ReadU32(c.S1);
                if (c.V0 != 0u) {
                    c.V0 = 26u;
                    continue;
                }
                break;
            } while (true);
            // After the chain is built, +176 is set to 26 and RicSetSubweaponParams runs on the
            // entity before the step advances to 1.
            c.V0 = 26u;
            c.A0 = c.S3;
            mem.WriteU16(c.S3 + 176u, (ushort)(c.V0));
            c.RA = 2148995560u;
            SoTN_ric.RicSetSubweaponParams(c, m);
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_801889B0;
            L_80188634: 
            c.S2 = 0u;
            c.V0 = mem.ReadU32(c.S3 + 100u);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            if ((int)c.A0 <= 0) {
                c.S1 = c.V1 + c.V0;
            } else {
                c.S1 = c.V1 + c.V0;
                c.V1 = c.A0;
                do {
                    Interrupts.Poll(c, m);
                    c.S1 = mem.ReadU32(c.S1);
                    c.S2 = c.S2 + 1u;
                    c.V0 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.V0 = mem.ReadU16(c.S1 + 50u);
            // Clears bit 3 of the record's +50 halfword. The mask 65527 keeps every other bit.
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // After four calls, with the counter at 1, 2, 3 and 4, the counter returns to 0 and
            // the step advances through the shared increment.
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L_80188BE4;
            }
            c.V0 = mem.ReadU16(c.S3 + 44u);
            mem.WriteU16(c.S3 + 124u, (ushort)(0));
            goto L_80188C84;
            L_801886BC: 
            c.S2 = 0u;
            c.V0 = mem.ReadU32(c.S3 + 100u);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            if ((int)c.A0 <= 0) {
                c.S1 = c.V1 + c.V0;
            } else {
                c.S1 = c.V1 + c.V0;
                c.V1 = c.A0;
                do {
                    Interrupts.Poll(c, m);
                    c.S1 = mem.ReadU32(c.S1);
                    c.S2 = c.S2 + 1u;
                    c.V0 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            // The first record (counter 0) is rewritten into a fixed shape. It sets +126 to 1, so
            // the shared tail starts redrawing it, with half-size +128 at 2 and level +130 at 100.
            if (c.V0 != 0u) {
                c.V0 = 565u;
            } else {
                c.V0 = 565u;
                mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
                c.V0 = 26u;
                mem.WriteU16(c.S1 + 26u, (ushort)(c.V0));
                c.V0 = 415u;
                mem.WriteU16(c.S1 + 14u, (ushort)(c.V0));
                c.V0 = 63u;
                mem.WriteU8(c.S1 + 48u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 24u, (byte)(c.V0));
                c.V0 = 192u;
                c.V1 = 255u;
                mem.WriteU8(c.S1 + 25u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 13u, (byte)(c.V0));
                c.V0 = 127u;
                mem.WriteU8(c.S1 + 41u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 40u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 29u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 28u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 17u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 16u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 5u, (byte)(c.V0));
                mem.WriteU8(c.S1 + 4u, (byte)(c.V0));
                c.V0 = 1u;
                mem.WriteU8(c.S1 + 36u, (byte)(0));
                mem.WriteU8(c.S1 + 12u, (byte)(0));
                mem.WriteU8(c.S1 + 49u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 37u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 42u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 30u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 18u, (byte)(c.V1));
                mem.WriteU8(c.S1 + 6u, (byte)(c.V1));
                mem.WriteU16(c.S3 + 126u, (ushort)(c.V0));
                c.V0 = 2u;
                mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
                c.V0 = 100u;
                mem.WriteU16(c.S3 + 130u, (ushort)(c.V0));
                goto L_80188754;
            }
            // Each later record grows the tail's half-size by 2 and gets bit 3 of +50 set again.
            c.V0 = mem.ReadU16(c.S3 + 128u);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 50u);
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            L_80188754: 
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                // S2 is set to 7 on both paths; the table fill below counts down from this value.
                c.S2 = 7u;
                goto L_80188BE4;
            }
            // Writes 7, 6 down to 0 at descending word addresses ending 28 bytes below the start.
            // This leaves words 0 to 7 in order at the table that A1 points to next.
            c.S2 = 7u;
            c.V0 = 2148990976u;
            c.V0 = c.V0 + 22732u;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.V0, c.S2);
                c.S2 = c.S2 - 1u;
                if ((int)c.S2 < 0) {
                    break;
                }
                c.V0 = c.V0 - 4u;
            } while (true);
            c.V0 = c.V0 - 4u;
            c.A1 = 2148990976u;
            c.A1 = c.A1 + 22704u;
            c.A0 = 8u;
            c.RA = 2148996048u;
            // Hands the eight-entry table and the count 8 to AguneaShuffleParams, resets the
            // counter and calls the routine at another global pointer with A0 1637 before
            // advancing to step 3.
            SoTN_ric.AguneaShuffleParams(c, m);
            mem.WriteU16(c.S3 + 124u, (ushort)(0));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1637u;
            c.RA = 2148996072u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_801889B0;
            L_80188964: 
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            c.A0 = c.S3;
            c.V0 = c.V0 << 2;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 22704u);
            c.A2 = 0u;
            c.A1 = c.A1 << 16;
            c.A1 = c.A1 | 68u;
            c.RA = 2148996124u;
            SoTN_ric.RicCreateEntFactoryFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 128u;
                goto L_80188BE4;
            }
            // After the eighth entry, bytes +70 and +71 become 128, the counter is reset and the
            // step advances. The 128 loaded before the branch is unused when more entries remain.
            c.V0 = 128u;
            c.V1 = mem.ReadU16(c.S3 + 44u);
            mem.WriteU8(c.S3 + 70u, (byte)(c.V0));
            mem.WriteU8(c.S3 + 71u, (byte)(c.V0));
            mem.WriteU16(c.S3 + 124u, (ushort)(0));
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V1));
            goto L_80188BE4;
            L_80188A38: 
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L_80188BE4;
            }
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_801889B0;
            L_80188AE4: 
            c.V0 = mem.ReadU16(c.S3 + 128u);
            c.V1 = mem.ReadU16(c.S3 + 130u);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 - 10u;
            mem.WriteU16(c.S3 + 130u, (ushort)(c.V1));
            c.V1 = c.V1 << 16;
            if ((int)c.V1 > 0) {
                mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
                goto L_80188BE4;
            }
            mem.WriteU16(c.S3 + 128u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 44u);
            mem.WriteU8(c.S3 + 70u, (byte)(0));
            mem.WriteU8(c.S3 + 71u, (byte)(0));
            // Shared step advance. Paths that jump to the second label have already added 1, and
            // the paths that arrive at the first label add it here.
            L_80188C84: 
            c.V0 = c.V0 + 1u;
            L_801889B0: 
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
            goto L_80188BE4;
            L_80188B74: 
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 12142u, (ushort)(c.V0));
            c.A0 = c.S3;
            c.RA = 2148996312u;
            SoTN_ric.DestroyEntity_ric(c, m);
            goto L_80188BC4;
        }
        L_80188BE4: 
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126u);
        if (c.V0 != 0u) {
            c.A1 = 2148007936u;
            c.A1 = c.A1 + 28652u;
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.A0 = mem.ReadU16(c.S3 + 128u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S3 + 2u);
            c.S1 = c.V0 + c.A1;
            // With half-size h from +128, the four pairs are set to corners around the +2/+6
            // point: x-h at +8 and +32, x+h at +20 and +44, y-h at +10 and +22, y+h at +34 and
            // +46.
            c.V1 = c.V1 - c.A0;
            mem.WriteU16(c.S1 + 32u, (ushort)(c.V1));
            mem.WriteU16(c.S1 + 8u, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S3 + 2u);
            c.V1 = mem.ReadU16(c.S3 + 128u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 6u);
            c.V1 = mem.ReadU16(c.S3 + 128u);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 10u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S3 + 6u);
            c.V1 = mem.ReadU16(c.S3 + 128u);
            c.A0 = 1374355456u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 34u, (ushort)(c.V0));
            // Computes 127*v/100, with v the signed +130 value, through a multiply-high and a
            // shift by 5 with sign correction. At v 100 this gives 127, matching the byte step 2
            // wrote, and at 50 it gives 63.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 130u);
            c.A0 = c.A0 | 34079u;
            c.V1 = c.V0 << 7;
            c.V1 = c.V1 - c.V0;
            long muldiv_16 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)muldiv_16;
            c.HI = (uint)(muldiv_16 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.V1;
            mem.WriteU8(c.S1 + 41u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 40u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 29u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 28u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 17u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 16u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 5u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 4u, (byte)(c.V0));
            // The same scaling applied to 255 feeds the four remaining bytes, for example 255 at v
            // 100 and 127 at v 50, so both sets fade together as step 5 lowers v.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 130u);
            c.V1 = c.V0 << 8;
            c.V1 = c.V1 - c.V0;
            long muldiv_28 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)muldiv_28;
            c.HI = (uint)(muldiv_28 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.V1;
            mem.WriteU8(c.S1 + 42u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 30u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 18u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 6u, (byte)(c.V0));
        }
        L_80188BC4: 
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
