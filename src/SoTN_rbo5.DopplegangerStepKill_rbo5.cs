/*
 * Runs per-call logic for the Doppleganger entity using emulated registers (CpuContext) and memory
 * (PSMemory): arguments go in A0 to A2, results come back in V0, and RA is set before each call.
 * DopplegangerStepKill_rbo5 is a state machine keyed by the halfword at 2147942400+25350. Each
 * call runs one case, which often advances that halfword, and then a shared tail adjusts the
 * halfword at +25334. Its cases share a mode word at 2149384192+13072, counters at +13064, +13068
 * and +13076, and a byte block that starts at 2148073472+32348. BatFormFinished_rbo5 returns 0 or
 * 1 in V0, func_8011690C_rbo5 moves the +25334 halfword toward a target by 16, and
 * CheckWingSmashInput_rbo5 reports one flag bit.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Runs one call of the kill sequence. The step halfword picks the case. Step 0 sets up
        /// state and picks a mode from the flags word at the address in A0. Step 1 adjusts the
        /// bytes at S0+24 to +38 and waits on +25386. Step 2 clears nibbles in a buffer saved by
        /// StoreImage. Step 16 arms an 80-call timer and step 17 counts it down. Step 18 waits on
        /// +25386. Step 128 ORs 4 into a word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DopplegangerStepKill_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var ma = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Saves S1, S0 and RA in a 32-byte frame. They are restored at L_rbo5_67, which every
            // path reaches.
            c.SP -= 32;
            ma.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
            // S1 keeps the first argument, because step 0 reads its flags word through it after A0
            // has been reused.
            c.S1 = (uint)(c.A0);
            c.A0 = 2147942400;
            c.A0 += 25329;
            c.V0 = 4;
            ma.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
            // S0 stays pointed at the byte block whose offsets +24 to +38 the cases rewrite.
            c.S0 = 2148073472;
            c.S0 += 32348;
            ma.WriteU32((uint)(c.SP + 24), (uint)(c.RA));
            // Stores 4 at 2147942400+25329 on every call, before any case is chosen.
            ma.WriteU8((uint)(c.A0), (byte)(c.V0));
            c.V1 = 2147942400;
            // The comparisons below send 0, 1, 2, 16, 17, 18 and 128 to their cases. The values 3
            // to 15, and anything above 18 other than 128, go straight to L_rbo5_52.
            c.V1 = ma.ReadU16((uint)(c.V1 + 25350));
            c.V0 = 16;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        goto L_rbo5_38;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            // For step 0, the low 16 bits of A1 are sign-extended (shifted left
                            // here, then arithmetically right at L_rbo5_15) and compared with 12.
                            c.V0 = (uint)((int)c.A1 << 16);
                            goto L_rbo5_15;
                        }
                        c.V0 = (uint)((int)c.A1 << 16);
                        goto L_rbo5_52;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A3 = 0;
                        goto L_rbo5_39;
                    }
                    c.A3 = 0;
                    goto L_rbo5_52;
                }
                // Only values of 17 and above reach this point; 17 goes to the timer case and 18
                // to L_rbo5_49.
                c.V0 = 18;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 18) ? 1u : 0u;
                    goto L_rbo5_49;
                }
                c.V0 = ((int)c.V1 < 18) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 5;
                    goto L_rbo5_46415;
                }
                c.V0 = 5;
                c.V0 = 128;
                if (c.V1 != c.V0) goto L_rbo5_52;
                goto L_rbo5_5;
            // Step 0 setup clears the words at +25312 and +25316 before anything else.
            L_rbo5_15:
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 12;
                c.At = 2147942400;
                ma.WriteU32((uint)(c.At + 25316), (uint)0);
                c.At = 2147942400;
                ma.WriteU32((uint)(c.At + 25312), (uint)0);
                // The entry scan runs only when the second argument's low half is 12; otherwise
                // setup continues directly.
                if (c.V0 != c.V1)
                {
                    c.V1 = c.A0 + 2983;
                }
                else
                {
                    c.V1 = c.A0 + 2983;
                    c.A0 = 16;
                    c.A1 = 32;
                    // Scans 48 entries of 188 bytes, with A0 counting from 16 to 63. If any
                    // entry's halfword at +38 is 32, control jumps to L_rbo5_2, which sets step 16
                    // and returns without the shared tail.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = ma.ReadU16((uint)(c.V1 + 38));
                        if (c.V0 == c.A1)
                        {
                            c.A0 = c.A0 + 1;
                            goto L_rbo5_2;
                        }
                        c.A0 = c.A0 + 1;
                        c.V0 = ((int)c.A0 < 64) ? 1u : 0u;
                        if (c.V0 == 0) break;
                        c.V1 = c.V1 + 188;
                    }
                    c.V1 = c.V1 + 188;
                }
                // Calls the routine whose address is stored at 2147745792-14372, with argument
                // 2022. L_rbo5_2 makes the same call.
                c.V0 = 2147745792;
                c.V0 = ma.ReadU32((uint)(c.V0 - 14372));
                c.A0 = 2022;
                c.RA = 2149347304;
                Dispatcher.Call(c, m, (uint)(c.V0));
                c.RA = 2149347312;
                func_us_801C68CC(c, m);
                c.RA = 2149347320;
                func_us_801C6950(c, m);
                // V0 becomes 0xFFFCC000, which is -212992 as a signed word. It is stored at
                // +25316, and step 1 later adds 5632 to it on each call.
                c.V0 = 4294705152;
                c.V0 = c.V0 | 49152;
                c.A0 = 4294836224;
                c.At = 2147942400;
                ma.WriteU32((uint)(c.At + 25316), (uint)(c.V0));
                // A0 becomes 0xFFFEC000 (-81920), the argument for the routine at address
                // 2149338144.
                c.A0 = c.A0 | 49152;
                c.RA = 2149347348;
                Dispatcher.Call(c, m, 2149338144);
                c.V0 = 192;
                c.At = 2147942400;
                ma.WriteU8((uint)(c.At + 25476), (byte)(c.V0));
                c.At = 2147942400;
                ma.WriteU16((uint)(c.At + 25334), (ushort)0);
                c.At = 2147942400;
                ma.WriteU16((uint)(c.At + 25338), (ushort)0);
                c.At = 2147942400;
                ma.WriteU16((uint)(c.At + 25336), (ushort)0);
                // Tests bits 0x8000, 0x4000 and 0x2000 of the flags word in that order, and the
                // first set bit wins. The mode word at 2149384192+13072 ends as 1, 2 or 3, or 0 if
                // none of the three is set.
                c.A0 = ma.ReadU32((uint)(c.S1));
                c.V0 = c.A0 & 32768;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 & 16384;
                }
                else
                {
                    c.V0 = c.A0 & 16384;
                    c.A0 = 3;
                    c.RA = 2149347412;
                    // Each branch passes its own number to func_80118C28_rbo5 (3, 9, 10 or 1). It
                    // then spawns two factories from the entity pointer at 2147942400-15432, with
                    // A2 set to zero.
                    func_80118C28_rbo5(c, m);
                    // A1 packs 79 in its upper halfword and 44 in its lower; the other branches
                    // use the same layout with their own values.
                    c.A1 = 5177344;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347436;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.A1 = 131072;
                    c.A1 = c.A1 | 51;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347460;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.V0 = 1;
                    c.At = 2149384192;
                    ma.WriteU32((uint)(c.At + 13072), (uint)c.V0);
                    c.V0 = 128;
                    goto L_rbo5_73;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 & 8192;
                }
                else
                {
                    c.V0 = c.A0 & 8192;
                    c.A0 = 9;
                    c.RA = 2149347496;
                    func_80118C28_rbo5(c, m);
                    c.A1 = 5832704;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347520;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.A1 = 65536;
                    c.A1 = c.A1 | 45;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347544;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.V0 = 2;
                    c.At = 2149384192;
                    ma.WriteU32((uint)(c.At + 13072), (uint)c.V0);
                    c.V0 = 128;
                    goto L_rbo5_73;
                }
                if (c.V0 != 0u)
                {
                    c.A0 = 10;
                    c.RA = 2149347580;
                    func_80118C28_rbo5(c, m);
                    c.A1 = 5898240;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347604;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.A1 = 46;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347624;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.V0 = 3;
                    c.At = 2149384192;
                    ma.WriteU32((uint)(c.At + 13072), (uint)c.V0);
                    c.V0 = 48;
                    c.At = 2147942400;
                    // Only mode 3 also writes 48 to the byte at 2147942400+25328.
                    ma.WriteU8((uint)(c.At + 25328), (byte)c.V0);
                    c.V0 = 128;
                }
                else
                {
                    c.A0 = 1;
                    c.RA = 2149347664;
                    func_80118C28_rbo5(c, m);
                    c.A1 = 5439488;
                    c.A1 = c.A1 | 44;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347688;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.A1 = 327680;
                    c.A1 = c.A1 | 49;
                    c.A0 = 2147942400;
                    c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
                    c.A2 = 0;
                    c.RA = 2149347712;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.At = 2149384192;
                    ma.WriteU32((uint)(c.At + 13072), (uint)0);
                    c.V0 = 128;
                }
            // Every mode arrives here with V0 = 128. That value is written to twelve bytes of the
            // block, +27 gets 1, and the step halfword goes from 0 to 1.
            L_rbo5_73:
                c.A0 = 2147942400;
                c.A0 = c.A0 + 25350;
                ma.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 38), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 33), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 34), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 32), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 29), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 30), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 28), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 26), (byte)(c.V0));
                ma.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
                c.V0 = ma.ReadU16((uint)(c.A0));
                c.V1 = 1;
                ma.WriteU8((uint)(c.S0 + 27), (byte)(c.V1));
                c.V0 = c.V0 + 1;
                ma.WriteU16((uint)(c.A0), (ushort)(c.V0));
                goto L_rbo5_52;
            // Step 1. In mode 0, the byte at 2148073472+32372 rises by one per call up to 248, and
            // the byte at +32373 falls by one per call down to 8. Both are then copied into the
            // bytes from +32374 to +32386.
            L_rbo5_38:
                c.V0 = 2149384192;
                c.V0 = ma.ReadU32((uint)(c.V0 + 13072));
                if (c.V0 != 0u)
                {
                    c.V0 = c.V0 - 1;
                }
                else
                {
                    c.V0 = c.V0 - 1;
                    c.V1 = 2148073472;
                    c.V1 = ma.ReadU8((uint)(c.V1 + 32372));
                    c.V0 = (c.V1 < 248) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 + 1;
                    }
                    else
                    {
                        c.V0 = c.V1 + 1;
                        c.At = 2148073472;
                        ma.WriteU8((uint)(c.At + 32372), (byte)(c.V0));
                    }
                    c.V1 = 2148073472;
                    c.V1 = ma.ReadU8((uint)(c.V1 + 32373));
                    c.V0 = (c.V1 < 9) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 - 1;
                    }
                    else
                    {
                        c.V0 = c.V1 - 1;
                        c.At = 2148073472;
                        ma.WriteU8((uint)(c.At + 32373), (byte)(c.V0));
                    }
                    c.V1 = 2148073472;
                    c.V1 = ma.ReadU8((uint)(c.V1 + 32372));
                    c.V0 = 2148073472;
                    c.V0 = ma.ReadU8((uint)(c.V0 + 32373));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32376), (byte)(c.V1));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32380), (byte)(c.V1));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32384), (byte)(c.V1));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32385), (byte)(c.V0));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32386), (byte)(c.V0));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32381), (byte)(c.V0));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32382), (byte)(c.V0));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32377), (byte)(c.V0));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32378), (byte)(c.V0));
                    c.At = 2148073472;
                    ma.WriteU8((uint)(c.At + 32374), (byte)(c.V0));
                    c.V0 = 2149384192;
                    c.V0 = ma.ReadU32((uint)(c.V0 + 13072));
                    c.V0 = c.V0 - 1;
                }
                // V0 holds the mode minus one, compared unsigned. Modes 1 and 2 give 0 or 1 and
                // pass. Mode 0 wraps to 0xFFFFFFFF and mode 3 gives 2, so both skip this block.
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // Lowers S0+25 by one per call down to 8, then copies it into the other eleven
                    // bytes that step 0 set to 128.
                    c.V0 = ma.ReadU8((uint)(c.S0 + 25));
                    c.V0 = (c.V0 < 9) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = ma.ReadU8((uint)(c.S0 + 25));
                        c.V0 = c.V0 - 1;
                        ma.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
                    }
                    c.V0 = ma.ReadU8((uint)(c.S0 + 25));
                    ma.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 38), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 33), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 34), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 29), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 30), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 26), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 28), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 32), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
                }
                c.V1 = 2149384192;
                c.V1 = ma.ReadU32((uint)(c.V1 + 13072));
                c.V0 = 3;
                // Mode 3 lowers S0+24 by one while it is below 248 and copies it into +26, +28,
                // +30, +32, +34, +36 and +38. It then raises S0+25 by one while it is below 248
                // and copies that into +29, +33 and +37.
                if (c.V1 == c.V0)
                {
                    c.V0 = ma.ReadU8((uint)(c.S0 + 24));
                    c.V0 = (c.V0 < 248) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = ma.ReadU8((uint)(c.S0 + 24));
                        c.V0 = c.V0 - 1;
                        ma.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
                    }
                    c.V1 = ma.ReadU8((uint)(c.S0 + 25));
                    c.V0 = ma.ReadU8((uint)(c.S0 + 24));
                    c.V1 = (c.V1 < 248) ? 1u : 0u;
                    ma.WriteU8((uint)(c.S0 + 26), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 30), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 34), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 38), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 28), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 32), (byte)(c.V0));
                    if (c.V1 == 0u)
                    {
                        ma.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
                    }
                    else
                    {
                        ma.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
                        c.V0 = ma.ReadU8((uint)(c.S0 + 25));
                        c.V0 = c.V0 + 1;
                        ma.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
                    }
                    c.V0 = ma.ReadU8((uint)(c.S0 + 25));
                    ma.WriteU8((uint)(c.S0 + 29), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 33), (byte)(c.V0));
                    ma.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
                }
                // Adds 5632 to the signed word at +25316, and sets it back to 4096 once the sum
                // passes 16384. Starting from step 0's -212992, the 40th call gives 12288 and the
                // 41st gives 17920, which is reset to 4096.
                c.V1 = 2147942400;
                c.V1 = c.V1 + 25316;
                c.V0 = ma.ReadU32((uint)(c.V1));
                c.V0 = c.V0 + 5632;
                ma.WriteU32((uint)(c.V1), (uint)(c.V0));
                c.V0 = ((int)c.V0 < 16385) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 4096;
                }
                else
                {
                    c.V0 = 4096;
                    ma.WriteU32((uint)(c.V1), (uint)(c.V0));
                }
                c.V0 = 2147942400;
                c.V0 = (uint)((short)ma.ReadU16((uint)(c.V0 + 25386)));
                // Step 1 finishes only on a call where the halfword at +25386 is negative; until
                // then it repeats.
                if ((int)c.V0 >= 0) goto L_rbo5_52;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8292;
                c.A1 = 2149384192;
                c.A1 = c.A1 + 14316;
                c.RA = 2149348320;
                // Saves data with StoreImage, using the address 2149056512+8292 and the buffer at
                // 2149384192+14316. The nibble counter at +13064 starts at 0, the call counter at
                // +13068 at 64, and the entity's halfword at offset 46 is incremented.
                SoTN_main.StoreImage(c, m);
                c.V0 = 2147942400;
                c.V0 = ma.ReadU32((uint)(c.V0 - 15432));
                c.V1 = ma.ReadU16((uint)(c.V0 + 46));
                c.A0 = 64;
                c.At = 2149384192;
                ma.WriteU32((uint)(c.At + 13064), (uint)0);
                c.At = 2149384192;
                ma.WriteU32((uint)(c.At + 13068), (uint)(c.A0));
                c.V1 = c.V1 + 1;
                ma.WriteU16((uint)(c.V0 + 46), (ushort)(c.V1));
                goto L_rbo5_52;
            // Step 2 clears 64 nibbles of the saved buffer per call (4 passes of 16). It then
            // hands the buffer to LoadImage with the same address used for StoreImage.
            L_rbo5_39:
                c.A1 = 2149384192;
                c.A1 = c.A1 + 14316;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = 2149384192;
                    c.V1 = ma.ReadU32((uint)(c.V1 + 13064));
                    c.A0 = 0;
                    // The nibble counter chooses where a pass starts. Bits 1 to 3 give a byte
                    // offset of 0 to 7, bits 4 to 7 add a multiple of 32 up to 480, and bit 0
                    // picks the nibble. Counter 0 starts at offset 0 and clears high nibbles;
                    // counter 35 starts at 1 + 64 = 65 and clears low nibbles.
                    c.V0 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V0 & 7;
                    c.A2 = c.V0 + c.A1;
                    c.V1 = c.V1 << 1;
                    c.V1 = c.V1 & 480;
                    c.A2 = c.A2 + c.V1;
                    // Touches 16 bytes in a 4 by 4 pattern: 8 bytes apart within a row and 512
                    // bytes between rows.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = 2149384192;
                        c.V0 = ma.ReadU32((uint)(c.V0 + 13064));
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.A0 & 3;
                        }
                        else
                        {
                            c.V0 = c.A0 & 3;
                            c.V1 = (uint)((int)c.A0 >> 2);
                            c.V1 = c.V1 << 9;
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V0 + c.A2;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = ma.ReadU8((uint)(c.V1));
                            c.V0 = c.V0 & 240;
                            goto L_rbo5_78;
                        }
                        c.V1 = (uint)((int)c.A0 >> 2);
                        c.V1 = c.V1 << 9;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 + c.A2;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ma.ReadU8((uint)(c.V1));
                        c.V0 = c.V0 & 15;
                    L_rbo5_78:
                        ma.WriteU8((uint)(c.V1), (byte)(c.V0));
                        c.A0 = c.A0 + 1;
                        c.V0 = ((int)c.A0 < 16) ? 1u : 0u;
                    } while (c.V0 != 0u);
                    c.V0 = 2149384192;
                    c.V0 = ma.ReadU32((uint)(c.V0 + 13064));
                    c.A3 = c.A3 + 1;
                    // Adding 35 modulo 256 visits every counter value once in 256 passes, because
                    // 35 is odd. So the 64 calls counted by +13068 clear both nibbles of every
                    // byte in the 2048 bytes from the buffer start exactly once.
                    c.V0 = c.V0 + 35;
                    c.V0 = c.V0 & 255;
                    c.At = 2149384192;
                    ma.WriteU32((uint)(c.At + 13064), (uint)(c.V0));
                    c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8292;
                c.RA = 2149348576;
                // A1 still holds the buffer address set before the loops, because neither loop
                // writes it.
                SoTN_main.LoadImage(c, m);
                c.V0 = 2149384192;
                c.V0 = ma.ReadU32((uint)(c.V0 + 13068));
                c.V0 = c.V0 - 1;
                c.At = 2149384192;
                ma.WriteU32((uint)(c.At + 13068), (uint)(c.V0));
                // When the call counter reaches 0, the word at +25316 and the byte S0+27 are
                // cleared and 128 is written to the entity's offset 46. Otherwise step 2 repeats
                // on the next call.
                if (c.V0 != 0u)
                {
                    c.V0 = 128;
                    goto L_rbo5_52;
                }
                c.V0 = 128;
                c.At = 2147942400;
                ma.WriteU32((uint)(c.At + 25316), (uint)0);
                ma.WriteU8((uint)(c.S0 + 27), (byte)0);
                c.V1 = 2147942400;
                c.V1 = ma.ReadU32((uint)(c.V1 - 15432));
                ma.WriteU16((uint)(c.V1 + 46), (ushort)(c.V0));
                goto L_rbo5_52;
            }
            // Step 16 arms the timer at 2149384192+13076 with 80 and moves to step 17.
            c.V0 = 80;
            c.At = 2149384192;
            ma.WriteU32((uint)(c.At + 13076), (uint)(c.V0));
            c.V0 = 17;
            c.At = 2147942400;
            ma.WriteU16((uint)(c.At + 25350), (ushort)(c.V0));
            goto L_rbo5_52;
        // Step 17 writes 5 to the halfword at 2149384192+17310 on each call, and reads the timer
        // before decrementing it.
        L_rbo5_46415:
            c.V1 = 2149384192;
            c.V1 = ma.ReadU32((uint)(c.V1 + 13076));
            c.At = 2149384192;
            ma.WriteU16((uint)(c.At + 17310), (ushort)(c.V0));
            // Rounds the timer toward zero to a multiple of 16 (the +15 bias handles negative
            // values) and compares the result with the timer minus 7. For a positive timer this
            // matches when the remainder mod 16 is 7: counting down from 80, that happens at 71,
            // 55, 39, 23 and 7, five times in all.
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - 7;
            if (c.V0 != c.V1)
            {
                c.V0 = 4096;
            }
            else
            {
                // On matching calls, the word at +17164 becomes 4096 and the routine stored at
                // 2147745792-14372 is called with 1544.
                c.V0 = 4096;
                c.V1 = 2147745792;
                c.V1 = ma.ReadU32((uint)(c.V1 - 14372));
                c.At = 2149384192;
                ma.WriteU32((uint)(c.At + 17164), (uint)(c.V0));
                c.A0 = 1544;
                c.RA = 2149348740;
                Dispatcher.Call(c, m, (uint)(c.V1));
            }
            c.V0 = 2149384192;
            c.V0 = ma.ReadU32((uint)(c.V0 + 13076));
            c.V0 = c.V0 - 1;
            c.At = 2149384192;
            ma.WriteU32((uint)(c.At + 13076), (uint)(c.V0));
            // After 80 calls the timer reaches 0. Animation 62 is set, a factory is spawned with 3
            // and 16 packed in A1, and the step moves to 18.
            if (c.V0 != 0u) goto L_rbo5_52;
            c.A0 = 62;
            c.RA = 2149348780;
            SetDopplegangerAnim_rbo5(c, m);
            c.A1 = 196608;
            c.A1 = c.A1 | 16;
            c.A0 = 2147942400;
            c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
            c.A2 = 0;
            c.RA = 2149348804;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.V0 = 2147942400;
            c.V0 = ma.ReadU16((uint)(c.V0 + 25350));
            c.V0 = c.V0 + 1;
            c.At = 2147942400;
            ma.WriteU16((uint)(c.At + 25350), (ushort)(c.V0));
            goto L_rbo5_52;
        // Step 18 waits for the halfword at +25386 to go negative. It then clears the byte at
        // 2148073472+32375 and writes 128 to the entity's offset 46; the step halfword is not
        // changed here.
        L_rbo5_49:
            c.V0 = 2147942400;
            c.V0 = (uint)((short)ma.ReadU16((uint)(c.V0 + 25386)));
            if ((int)c.V0 >= 0)
            {
                c.V0 = 128;
                goto L_rbo5_52;
            }
            c.V0 = 128;
            c.V1 = 2147942400;
            c.V1 = ma.ReadU32((uint)(c.V1 - 15432));
            c.At = 2148073472;
            ma.WriteU8((uint)(c.At + 32375), (byte)0);
            ma.WriteU16((uint)(c.V1 + 46), (ushort)(c.V0));
            goto L_rbo5_52;
        // Reached from the step 0 scan. Makes the 2022 call, sets step 16 and goes straight to the
        // epilogue, skipping the shared tail.
        L_rbo5_2:
            c.V0 = 2147745792;
            c.V0 = ma.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 2022;
            c.RA = 2149348900;
            Dispatcher.Call(c, m, (uint)(c.V0));
            c.V0 = 16;
            c.At = 2147942400;
            ma.WriteU16((uint)(c.At + 25350), (ushort)(c.V0));
            goto L_rbo5_67;
        // Step 128 ORs 4 into the word at 2149056512+1464, then falls into the shared tail.
        L_rbo5_5:
            c.V0 = 2149056512;
            c.V0 = ma.ReadU32((uint)(c.V0 + 1464));
            c.V0 = c.V0 | 4;
            c.At = 2149056512;
            ma.WriteU32((uint)(c.At + 1464), (uint)(c.V0));
        // Shared tail for every case except the L_rbo5_2 exit. It calls DecelerateX_rbo5 with
        // 1024, then adjusts +25334 only when the halfword at +25384 is 15 or more.
        L_rbo5_52:
            c.A0 = 1024;
            c.RA = 2149348952;
            DecelerateX_rbo5(c, m);
            c.A0 = 2147942400;
            c.A0 = c.A0 + 25384;
            c.V0 = ma.ReadU16((uint)(c.A0));
            c.V0 = (c.V0 < 15) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V1 = 65536;
            }
            else
            {
                c.V1 = 65536;
                // Reads +25384 as a whole word, which spans the halfword at +25386, and subtracts
                // an extra 256 from +25334 when the word equals 65558.
                c.V0 = ma.ReadU32((uint)(c.A0));
                c.V1 = c.V1 | 22;
                if (c.V0 == c.V1)
                {
                    c.V0 = 2147942400;
                    c.V0 = ma.ReadU16((uint)(c.V0 + 25334));
                    c.V0 = c.V0 - 256;
                    c.At = 2147942400;
                    ma.WriteU16((uint)(c.At + 25334), (ushort)(c.V0));
                }
                c.V0 = 2147942400;
                c.V0 = ma.ReadU16((uint)(c.V0 + 25334));
                // Subtracts 6, sign-extends the 16-bit result and raises it to -640 if it fell
                // below that. For example, -638 becomes -644 and is stored as -640.
                c.V0 = c.V0 - 6;
                c.At = 2147942400;
                ma.WriteU16((uint)(c.At + 25334), (ushort)(c.V0));
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < -640) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 4294966656;
                }
                else
                {
                    c.V0 = 4294966656;
                    c.At = 2147942400;
                    ma.WriteU16((uint)(c.At + 25334), (ushort)(c.V0));
                }
            }
        // Restores RA, S1 and S0 and pops the 32-byte frame.
        L_rbo5_67:
            c.RA = ma.ReadU32((uint)(c.SP + 24));
            c.S1 = ma.ReadU32((uint)(c.SP + 20));
            c.S0 = ma.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
        }

        /// <summary>
        /// Returns 0 in V0 when the step halfword is 0 or the value-8 bit of the word at
        /// 2149384192+17164 is clear. Otherwise it calls SetDopplegangerStep_rbo5 with 10 and
        /// SetDopplegangerAnim_rbo5 with 202. It also writes 6 at 2149056512+15258 and 33293 at
        /// 2147942400+25326, clears the halfwords at 2149384192+17318 and +17320, and spawns a
        /// factory with 33 and 44 packed in A1. Finally it halves the word at +25316 and returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BatFormFinished_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var ma = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = ma.ReadU16((uint)(c.V0 + 25350));
            c.SP -= 24;
            if (c.V0 == 0u)
            {
                ma.WriteU32((uint)(c.SP + 16), (uint)(c.RA));
            }
            else
            {
                ma.WriteU32((uint)(c.SP + 16), (uint)(c.RA));
                c.V0 = 2149384192;
                c.V0 = ma.ReadU32((uint)(c.V0 + 17164));
                c.V0 = c.V0 & 8;
                if (c.V0 != 0u) goto L_rbo5_44;
            }
            c.V0 = 0;
            goto L_rbo5_46;
        L_rbo5_44:
            c.A0 = 10;
            c.RA = 2149349156;
            SetDopplegangerStep_rbo5(c, m);
            c.A0 = 202;
            c.RA = 2149349164;
            SetDopplegangerAnim_rbo5(c, m);
            c.A1 = 2162688;
            c.A1 = c.A1 | 44;
            c.V0 = 6;
            c.At = 2149056512;
            ma.WriteU16((uint)(c.At + 15258), (ushort)(c.V0));
            c.V0 = 33293;
            c.A0 = 2147942400;
            c.A0 = ma.ReadU32((uint)(c.A0 - 15432));
            c.At = 2147942400;
            ma.WriteU16((uint)(c.At + 25326), (ushort)(c.V0));
            c.At = 2149384192;
            ma.WriteU16((uint)(c.At + 17318), (ushort)0);
            c.At = 2149384192;
            ma.WriteU16((uint)(c.At + 17320), (ushort)0);
            c.A2 = 0;
            c.RA = 2149349228;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.V1 = 2147942400;
            c.V1 = ma.ReadU32((uint)(c.V1 + 25316));
            c.V0 = 1;
            // The arithmetic shift rounds toward negative infinity, so -5 becomes -3 while 5
            // becomes 2.
            c.V1 = (uint)((int)c.V1 >> 1);
            c.At = 2147942400;
            ma.WriteU32((uint)(c.At + 25316), (uint)(c.V1));
        L_rbo5_46:
            c.RA = ma.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// Moves the signed halfword at 2147942400+25334 toward the 16-bit target in A0 by 16 per
        /// call, without passing it. For example, from 100 with target 120, one call gives 116 and
        /// the next gives 120 instead of 132. Equal values are left as they are, and a single call
        /// moves the value in one direction only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8011690C_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var ma = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A1 = 2147942400;
            c.A1 = c.A1 + 25334;
            c.V0 = (uint)((short)ma.ReadU16((uint)(c.A1)));
            // A2 keeps the raw argument, so a clamp stores the target's low 16 bits.
            c.A2 = (uint)(c.A0);
            c.A0 = (uint)((int)c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V1 = (uint)(c.V0);
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.SP = c.SP - 16;
            }
            else
            {
                c.SP = c.SP - 16;
                c.V0 = c.V1 + 16;
                ma.WriteU16((uint)(c.A1), (ushort)(c.V0));
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0u) goto L_rbo5_20506;
                ma.WriteU16((uint)(c.A1), (ushort)(c.A2));
            }
            c.V0 = (uint)((short)ma.ReadU16((uint)(c.A1)));
            c.V1 = (uint)(c.V0);
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 16;
            }
            else
            {
                c.V0 = c.V1 - 16;
                ma.WriteU16((uint)(c.A1), (ushort)(c.V0));
                c.V0 = (uint)((int)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    ma.WriteU16((uint)(c.A1), (ushort)(c.A2));
                }
            }
        L_rbo5_20506:
            c.SP = c.SP + 16;
        }

        /// <summary>
        /// Sets V0 to 1 if the value-128 bit of the word at 2149384192+17160 is set, and to 0
        /// otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckWingSmashInput_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var ma = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2149384192;
            c.V0 = ma.ReadU32((uint)(c.V0 + 17160));
            c.V0 = c.V0 & 128;
            c.V0 = (0u < c.V0) ? 1u : 0u;
        }
    }
}
