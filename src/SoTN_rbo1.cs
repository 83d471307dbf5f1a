/*
 * Runs one per-call update of an entity whose address arrives in A0 and is kept in S1, branching
 * on the halfword at +44. State 0 builds a linked chain of child entities from a table. States 2
 * and 3 spawn batches of entities on a countdown and animate the parts. State 4 steps through a
 * five-entry jump table, and state 255 nudges +86 up or down. Most paths end in one tail that
 * clears byte +168 on listed slots and keeps +62 in step with the shared word at 2149056512 +
 * 1584. Child slots are addressed as S1 plus 188 times an index.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// Expects A0 to hold the entity's base address. S0 to S5 and RA are saved in a 128-byte
        /// stack frame and restored from the same slots at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801923A8(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.SP = c.SP - 128u;
            // S1 is saved before A0 overwrites it. The other saved registers go to +96 through
            // +120 of the frame.
            psm.WriteU32(c.SP + 100u, c.S1);
            c.S1 = c.A0;
            // A1 gets the shared word that the tail reconciles with +62. It is passed to FntPrint
            // together with the data address built in A0.
            c.A1 = 2149056512;
            c.A1 = psm.ReadU32(c.A1 + 1584u);
            c.A0 = 2149122048;
            c.A0 = c.A0 + 7652u;
            psm.WriteU32(c.SP + 120u, c.RA);
            psm.WriteU32(c.SP + 116u, c.S5);
            psm.WriteU32(c.SP + 112u, c.S4);
            psm.WriteU32(c.SP + 108u, c.S3);
            psm.WriteU32(c.SP + 104u, c.S2);
            psm.WriteU32(c.SP + 96u, c.S0);
            c.RA = 2149131232;
            SoTN_main.FntPrint(c, m);
            // Bit 256 of the word at +52 steers toward state 4: unless +44 already equals 4,
            // func_80194630 is called with 4 and +44 is read again, so the dispatch below uses
            // whatever value it now holds. The same bit later makes the tail skip the +62
            // reconciliation.
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                c.V1 = psm.ReadU16(c.S1 + 44u);
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                    goto L7;
                }
                c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                c.A0 = 4;
                c.RA = 2149131276;
                func_80194630(c, m);
            }
            c.V1 = psm.ReadU16(c.S1 + 44u);
            c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
        // Dispatch on +44, a zero-extended halfword, so the signed compares act as unsigned ones.
        // 0 goes to L74, 1 to L73, 2 and 3 to L19, 4 to L32, 255 to L43, and any other value goes
        // straight to the tail L237.
        L7:
            if (c.V0 == 0u)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0u) goto L19;
                if (c.V1 == 0u)
                {
                    c.V0 = 1;
                    goto L74;
                }
                c.V0 = 1;
                // Only 0 or 1 reach this point, and 0 has already branched away, so this test
                // never jumps to the tail.
                if (c.V1 != c.V0) goto L237;
                goto L73;
            }
            c.V0 = 4;
            if (c.V1 == c.V0)
            {
                c.V0 = 255;
                goto L32;
            }
            c.V0 = 255;
            if (c.V1 != c.V0) goto L237;
            goto L43;
        L74:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1172u;
            // S5 starts as the entity itself and then follows each new child, so every child's +96
            // points at the one created before it.
            c.S5 = c.S1;
            c.RA = 2149131372;
            RBO1_InitializeEntity(c, m);
            c.V0 = 20;
            psm.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = (uint)(short)psm.ReadU16(c.S1 + 62u);
            c.V1 = (uint)(short)psm.ReadU16(c.S1 + 62u);
            c.A0 = (uint)(short)psm.ReadU16(c.S1 + 86u);
            c.At = 2149056512;
            psm.WriteU32(c.At + 1588u, 0u);
            psm.WriteU32(c.S1 + 132u, c.V0);
            c.At = 2149056512;
            psm.WriteU32(c.At + 1584u, c.V1);
            c.At = 2149056512;
            // Two-level lookup keyed by +86, which is 20 here. The byte at 2149056512 + 2256 + 20
            // selects a 4-byte record in the table at 2149056512 + 2188. Its first two bytes are
            // sign-extended into +16 and +18, and the last two are copied as-is into +70 and +71.
            c.At = c.At + c.A0;
            c.V0 = psm.ReadU8(c.At + 2256u);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 2188u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = psm.ReadU8(c.V1);
            // Shifting left and then arithmetically right by 24 sign-extends the byte, so 0xFF is
            // stored as the halfword −1.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            psm.WriteU16(c.S1 + 16u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = psm.ReadU8(c.V1 + 1u);
            c.S4 = 2149056512;
            c.S4 = c.S4 + 1596u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            psm.WriteU16(c.S1 + 18u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = psm.ReadU8(c.V1 + 2u);
            psm.WriteU8(c.S1 + 70u, (byte)(c.V0 & 0xFFu));
            c.V0 = psm.ReadU8(c.V1 + 3u);
            psm.WriteU8(c.S1 + 71u, (byte)(c.V0 & 0xFFu));
            // S4 walks 12-byte records at 2149056512 + 1596, ending at one whose first halfword is
            // zero; S3 points 8 bytes into the same record. With an empty table no child is made
            // and S5 stays equal to S1.
            c.V0 = (uint)(short)psm.ReadU16(c.S4);
            c.V1 = psm.ReadU16(c.S4);
            if (c.V0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.S3 = c.S4 + 8u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Computes index × 188: (3v << 4) − v is 47v, then × 4. Index 1 gives S1 +
                    // 188, and index 24 gives S1 + 4512 as used after the loop.
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.S1 + c.V0;
                    c.A0 = 23;
                    c.A1 = c.S0;
                    c.RA = 2149131572;
                    RBO1_CreateEntityFromCurrentEntity(c, m);
                    // Record layout: +0 is the child slot index, +2 a slot index whose address
                    // goes to the child's +160, and +4 is copied to +158. +8 is added to the
                    // parent's +36 to form the child's +36, and +10 goes to +172. The child's +48
                    // receives its 0-based position in the table.
                    c.V0 = psm.ReadU16(c.S3 - 4u);
                    psm.WriteU16(c.S0 + 158u, (ushort)(c.V0 & 0xFFFFu));
                    c.V1 = (uint)(short)psm.ReadU16(c.S3 - 6u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S1 + c.V0;
                    psm.WriteU32(c.S0 + 160u, c.V0);
                    c.V0 = psm.ReadU16(c.S3 + 2u);
                    // S4 is advanced before the termination test, so the test reads the next
                    // record's first halfword.
                    c.S4 = c.S4 + 12u;
                    psm.WriteU16(c.S0 + 48u, (ushort)(c.S2 & 0xFFFFu));
                    psm.WriteU16(c.S0 + 172u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = psm.ReadU16(c.S1 + 36u);
                    c.V1 = psm.ReadU16(c.S3);
                    c.S2 = c.S2 + 1u;
                    psm.WriteU32(c.S0 + 96u, c.S5);
                    c.S5 = c.S0;
                    c.V0 = c.V0 + c.V1;
                    psm.WriteU16(c.S5 + 36u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = (uint)(short)psm.ReadU16(c.S4);
                    c.V1 = psm.ReadU16(c.S4);
                    if (c.V0 == 0u) break;
                    c.S3 = c.S3 + 12u;
                }
                c.S3 = c.S3 + 12u;
            }
            // The parent's +96 is set to the last child, or to itself when none was made, closing
            // the chain. Slot 24 is then created with code 24, and its +160 (S1 + 4672) is pointed
            // back at S1.
            c.A0 = 24;
            c.A1 = c.S1 + 4512u;
            psm.WriteU32(c.S1 + 96u, c.S5);
            c.RA = 2149131696;
            RBO1_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 1;
            psm.WriteU32(c.S1 + 4672u, c.S1);
            c.RA = 2149131708;
            // After func_80194630 is called with 1, execution runs on into the state 1 code.
            func_80194630(c, m);
        L73:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1776u;
            c.RA = 2149131724;
            RBO1_polarPlacePartsList(c, m);
            c.V0 = 2149187584;
            c.V0 = psm.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto L160;
            goto L237;
        L19:
            c.V0 = (uint)(short)psm.ReadU16(c.S1 + 128u);
            long product;
            if (c.V0 != 0u)
            {
                c.A0 = 2005;
            }
            else
            {
                c.A0 = 2005;
                // Before spawning, the routine whose address is stored at 2147745792 − 14372 is
                // called through Dispatcher.Call with A0 = 2005. State 2 later calls the same
                // pointer with 2242.
                c.V0 = 2147745792;
                c.V0 = psm.ReadU32(c.V0 - 14372u);
                c.S2 = 0u;
                c.RA = 2149131792;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 2149056512;
                c.V1 = psm.ReadU32(c.V1 + 1588u);
                c.V0 = 384;
                // The batch size is the word at 2149056512 + 1588 plus 2, which is 2 after state 0
                // zeroes it. If the size is not positive, only the countdown is reset.
                c.S3 = c.V1 + 2u;
                if ((int)c.S3 <= 0)
                {
                    psm.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
                }
                else
                {
                    psm.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
                    // Each pass asks RBO1_AllocEntity for an entity with bounds S4 and S4 + 4512.
                    // A zero result skips setup but still counts, so S2 always runs from 0 to S3 −
                    // 1.
                    c.S4 = 2148007936;
                    c.S4 = c.S4 - 28200u;
                    c.A0 = c.S4;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S4 + 4512u;
                        c.RA = 2149131836;
                        RBO1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 25;
                        }
                        else
                        {
                            c.A0 = 25;
                            c.A1 = c.S0;
                            c.RA = 2149131856;
                            RBO1_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = 4096;
                            // The divide leaves LO and HI unchanged for a zero divisor and calls
                            // Bios.Break for a zero divisor or for −2147483648 / −1. S3 is
                            // positive here, so LO is simply 4096 / S3.
                            if (c.S3 != 0u)
                            {
                                if (c.V0 == 2147483648u && c.S3 == 0xFFFFFFFFu)
                                {
                                    c.LO = 2147483648;
                                    c.HI = 0u;
                                }
                                else
                                {
                                    c.LO = (uint)((int)c.V0 / (int)c.S3);
                                    c.HI = (uint)((int)c.V0 % (int)c.S3);
                                }
                            }
                            if (c.S3 == 0u)
                            {
                                Bios.Break(c, m);
                            }
                            c.At = 0xFFFFFFFF;
                            if (c.S3 != c.At)
                            {
                                c.At = 2147483648;
                            }
                            else
                            {
                                c.At = 2147483648;
                                if (c.V0 == c.At)
                                {
                                    Bios.Break(c, m);
                                }
                            }
                            c.V0 = c.LO;
                            // Child i gets +30 = i × (4096 / S3), +48 = i & 1, +6 = (i / 2) × 64,
                            // +160 = parent and +36 copied from the parent. Its +2 is the parent's
                            // +2 plus 192 for odd i and minus 192 for even i. With S3 = 4, +30 is
                            // 0, 1024, 2048, 3072, +6 is 0, 0, 64, 64, and the +2 offset
                            // alternates −192, +192.
                            product = (long)(int)c.V0 * (long)(int)c.S2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V1 = c.S2 & 1u;
                            psm.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFFu));
                            psm.WriteU32(c.S0 + 160u, c.S1);
                            // Adding the sign bit before the arithmetic shift makes the halving
                            // round toward zero; S2 is never negative here, so it is a plain i /
                            // 2.
                            c.V0 = c.S2 >> 31;
                            c.V0 = c.S2 + c.V0;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            c.V0 = c.V0 << 6;
                            psm.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFFu));
                            c.V0 = c.LO;
                            if (c.V1 == 0u)
                            {
                                psm.WriteU16(c.S0 + 30u, (ushort)(c.V0 & 0xFFFFu));
                            }
                            else
                            {
                                psm.WriteU16(c.S0 + 30u, (ushort)(c.V0 & 0xFFFFu));
                                c.V0 = psm.ReadU16(c.S1 + 2u);
                                c.V0 = c.V0 + 192u;
                                goto L20;
                            }
                            c.V0 = psm.ReadU16(c.S1 + 2u);
                            c.V0 = c.V0 - 192u;
                        L20:
                            psm.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0xFFFFu));
                            c.V0 = psm.ReadU16(c.S1 + 36u);
                            psm.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
                        }
                        c.S2 = c.S2 + 1u;
                        c.V0 = ((int)c.S2 < (int)c.S3) ? 1u : 0u;
                        if (c.V0 == 0u) break;
                        c.A0 = c.S4;
                    }
                    c.A0 = c.S4;
                }
            }
            // Runs every call in states 2 and 3: decrements the countdown, then state 2 falls
            // through and state 3 jumps to L21. Both call func_80194574 with list 2149056512 +
            // 1804, a second table (+2000 versus +1904) and 0, then re-place the +1776 parts list.
            c.S2 = 2149056512;
            c.S2 = c.S2 + 1804u;
            c.V0 = psm.ReadU16(c.S1 + 128u);
            c.V1 = psm.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 - 1u;
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S2;
                    goto L21;
                }
                c.A0 = c.S2;
                goto L237;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2112u;
            c.A1 = c.S1;
            c.RA = 2149132084;
            RBO1_AnimateEntity(c, m);
            c.A0 = c.S2;
            c.A1 = 2149056512;
            c.A1 = c.A1 + 2000u;
            c.A2 = 0u;
            c.RA = 2149132104;
            func_80194574(c, m);
            c.A0 = c.S2;
            c.RA = 2149132112;
            RBO1_polarPlacePartsWithAngvel(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1776u;
            c.RA = 2149132128;
            RBO1_polarPlacePartsList(c, m);
            // In state 2, if either low bit of byte +72 is set, the pointer routine runs with 2242
            // and func_80194630 is called with 3.
            c.V0 = psm.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) goto L237;
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 14372u);
            c.A0 = 2242;
            c.RA = 2149132168;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 3;
            c.RA = 2149132176;
            func_80194630(c, m);
            goto L237;
        L21:
            c.A1 = 2149056512;
            c.A1 = c.A1 + 1904u;
            c.A2 = 0u;
            c.RA = 2149132200;
            func_80194574(c, m);
            c.A0 = c.S2;
            c.RA = 2149132208;
            RBO1_polarPlacePartsWithAngvel(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1776u;
            c.RA = 2149132224;
            RBO1_polarPlacePartsList(c, m);
            // In state 3, func_80194630 is called with 2 only when halfwords +180 and +176 are
            // both zero.
            c.V0 = psm.ReadU16(c.S1 + 180u);
            if (c.V0 != 0u) goto L237;
            c.V0 = psm.ReadU16(c.S1 + 176u);
            if (c.V0 != 0u) goto L237;
        L160:
            c.A0 = 2;
            c.RA = 2149132264;
            func_80194630(c, m);
            goto L237;
        L32:
            c.V1 = psm.ReadU16(c.S1 + 46u);
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L237;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At + 7684u);
            { uint target = c.V0; if (target == 2149132316) goto L254; else if (target == 2149132376) goto L287; else if (target == 2149132620) goto L447; else if (target == 2149132800) goto L501; else if (target == 2149132944) goto L574; else ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return; }
        L254:
            c.V1 = 2149187584;
            c.V1 = psm.ReadU32(c.V1 + 7964u);
            c.V0 = 0xFFFFFFFF;
            c.At = 2149056512;
            psm.WriteU32(c.At + 1584u, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 46u);
            psm.WriteU16(c.S1 + 60u, (ushort)0);
            c.V1 = c.V1 | 2u;
            c.At = 2149187584;
            psm.WriteU32(c.At + 7964u, c.V1);
            c.V1 = psm.ReadU8(c.S1 + 25u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
            c.V1 = c.V1 | 4u;
            psm.WriteU8(c.S1 + 25u, (byte)(c.V1 & 0xFFu));
        L287:
            c.RA = 2149132384;
            func_80198910(c, m);
            c.V0 = psm.ReadU32(c.S1 + 12u);
            c.V1 = 2147745792;
            c.V1 = psm.ReadU32(c.V1 - 13928u);
            c.V0 = c.V0 + 1024u;
            psm.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 30u);
            c.V1 = c.V1 & 7u;
            c.V0 = c.V0 + 1u;
            if (c.V1 != 0u) goto L318;
            psm.WriteU16(c.S1 + 30u, (ushort)(c.V0 & 0xFFFFu));
            c.A0 = 1620;
            c.RA = 2149132432;
            RBO1_PlaySfxPositional(c, m);
            goto L317;
        L318:
            psm.WriteU16(c.S1 + 30u, (ushort)(c.V0 & 0xFFFFu));
        L317:
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u)
            {
                c.A0 = 2147942400;
                c.A0 = c.A0 + 28312u;
                c.A1 = c.A0 + 31584u;
                c.RA = 2149132472;
                RBO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 29;
                }
                else
                {
                    c.A0 = 29;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149132496;
                    RBO1_CreateEntityFromEntity(c, m);
                    c.RA = 2149132504;
                    // The routine at 2149142852 is called twice and only its V0 result is used.
                    // Its low 4 bits are subtracted from the child's +6, and its low 6 bits minus
                    // 32 (−32 to +31) are added to the child's +2.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                    c.V1 = psm.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 & 15u;
                    c.V1 = c.V1 - c.V0;
                    psm.WriteU16(c.S0 + 6u, (ushort)(c.V1 & 0xFFFFu));
                    c.RA = 2149132524;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                    c.V1 = psm.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 63u;
                    c.V1 = c.V1 - 32u;
                    c.V1 = c.V1 + c.V0;
                    psm.WriteU16(c.S0 + 2u, (ushort)(c.V1 & 0xFFFFu));
                    c.V0 = psm.ReadU16(c.S1 + 36u);
                    c.V0 = c.V0 + 1u;
                    psm.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
                }
                c.RA = 2149132568;
                func_80194714(c, m);
            }
            // The step ends once the parent's signed +6 plus the signed halfword at 2147942400 +
            // 12434 plus 24 reaches 449. Then +128 is set to 128, RBO1_PlaySfxPositional runs with
            // 1989, and +46 advances. For example, 400 + 30 + 24 = 454 ends the step, while 400 +
            // 20 + 24 = 444 does not.
            c.V1 = 2147942400;
            c.V1 = (uint)(short)psm.ReadU16(c.V1 + 12434u);
            c.V0 = (uint)(short)psm.ReadU16(c.S1 + 6u);
            c.V1 = c.V1 + 24u;
            c.V0 = c.V0 + c.V1;
            c.V0 = (((int)c.V0 < 449)) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = 1989;
                goto L237;
            }
            c.A0 = 1989;
            c.V0 = 128;
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149132612;
            RBO1_PlaySfxPositional(c, m);
            goto L408;
        L447:
            c.V0 = 2147745792;
            c.V0 = psm.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u)
            {
                c.A0 = 1620;
                c.RA = 2149132652;
                RBO1_PlaySfxPositional(c, m);
                c.S2 = 0u;
                c.S3 = 2147942400;
                c.S3 = c.S3 + 28312u;
                c.A0 = c.S3;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 31584u;
                    c.RA = 2149132676;
                    RBO1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.S2 = c.S2 + 1u;
                    }
                    else
                    {
                        c.S2 = c.S2 + 1u;
                        c.A0 = 29;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149132704;
                        RBO1_CreateEntityFromEntity(c, m);
                        c.RA = 2149132712;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                        c.V0 = c.V0 & 127u;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - 1024u;
                        psm.WriteU16(c.S0 + 30u, (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = psm.ReadU16(c.S1 + 36u);
                        c.V0 = 3;
                        psm.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = c.V1 + 1u;
                        psm.WriteU16(c.S0 + 36u, (ushort)(c.V1 & 0xFFFFu));
                    }
                    c.V0 = ((int)c.S2 < 12) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
            }
            // +128 counts this step down from the 128 set when the previous step ended, testing
            // only its low 16 bits. At zero it is reloaded with 64 and +46 advances.
            c.V0 = psm.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V1 = 64;
                goto L237;
            }
            c.V1 = 64;
            c.V0 = psm.ReadU16(c.S1 + 46u);
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 0xFFFFu));
            goto L407;
        L501:
            c.V0 = (uint)(short)psm.ReadU16(c.S1 + 128u);
            c.V0 = (((int)c.V0 < 48)) ? 1u : 0u;
            if (c.V0 != 0u) goto L529;
            goto L531;
        L529:
            psm.WriteU16(c.S1 + 86u, (ushort)0);
        L531:
            c.A0 = 2147942400;
            c.A0 = c.A0 + 28312u;
            c.A1 = c.A0 + 31584u;
            c.RA = 2149132840;
            RBO1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 29;
            }
            else
            {
                c.A0 = 29;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149132864;
                RBO1_CreateEntityFromEntity(c, m);
                c.V0 = psm.ReadU16(c.S1 + 36u);
                c.V1 = 4;
                psm.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFFu));
                c.V1 = psm.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 16u;
                psm.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
                psm.WriteU16(c.S0 + 6u, (ushort)(c.V1 & 0xFFFFu));
            }
            c.V0 = psm.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            psm.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L237;
        L408:
            c.V0 = psm.ReadU16(c.S1 + 46u);
        L407:
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
            goto L237;
        L574:
            c.V0 = 2149187584;
            c.V0 = psm.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 | 4u;
            c.At = 2149187584;
            psm.WriteU32(c.At + 7964u, c.V0);
            goto L237;
        L43:
            c.A1 = (uint)(short)psm.ReadU16(c.S1 + 86u);
            c.A0 = 2149122048;
            c.A0 = c.A0 + 7668u;
            c.RA = 2149132996;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472;
            c.V0 = psm.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u)
            {
                // While bit 128 stays set with its latch up, this jumps to the tail, so bit 32 is
                // not examined on that call.
                c.V0 = psm.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) goto L237;
                c.V0 = psm.ReadU16(c.S1 + 86u);
                c.V1 = psm.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                psm.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFFu));
                psm.WriteU16(c.S1 + 48u, (ushort)(c.V1 & 0xFFFFu));
            }
            else
            {
                psm.WriteU16(c.S1 + 48u, (ushort)0);
            }
            c.V0 = 2148073472;
            c.V0 = psm.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u)
            {
                c.V0 = psm.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = psm.ReadU16(c.S1 + 86u);
                    c.V1 = psm.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    psm.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFFu));
                    psm.WriteU16(c.S1 + 46u, (ushort)(c.V1 & 0xFFFFu));
                }
            }
            else
            {
                psm.WriteU16(c.S1 + 46u, (ushort)0);
            }
        L237:
            c.S2 = 2149056512;
            c.S2 = c.S2 + 1776u;
            goto L778;
        L776:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.S0 = c.S1 + c.V1;
            c.S2 = c.S2 + 2u;
            psm.WriteU8(c.S0 + 168u, (byte)0);
        L778:
            c.V0 = (uint)(short)psm.ReadU16(c.S2);
            c.V1 = psm.ReadU16(c.S2);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 << 16;
                goto L776;
            }
            c.V0 = c.V1 << 16;
            // Skipped when bit 256 of +52 is set. Otherwise a negative shared word is first
            // replaced by 1, so the −1 stored in state 4's first step would become 1 here.
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) goto L783;
            c.V0 = 2149056512;
            c.V0 = psm.ReadU32(c.V0 + 1584u);
            if ((int)c.V0 >= 0) goto L787;
            c.V0 = 1;
            c.At = 2149056512;
            psm.WriteU32(c.At + 1584u, c.V0);
        L787:
            c.V1 = 2149056512;
            c.V1 = psm.ReadU32(c.V1 + 1584u);
            c.V0 = psm.ReadU32(c.S1 + 132u);
            // If the shared word no longer equals the copy in +132 and +44 is not 3, func_80194630
            // is called with 3 before merging.
            if (c.V1 == c.V0) goto L793;
            c.V0 = 3;
            c.V1 = psm.ReadU16(c.S1 + 44u);
            if (c.V1 == c.V0) goto L793;
            c.A0 = 3;
            c.RA = 2149133304;
            func_80194630(c, m);
        L793:
            c.A0 = (uint)(short)psm.ReadU16(c.S1 + 62u);
            c.V1 = psm.ReadU32(c.S1 + 132u);
            c.V0 = 2149056512;
            c.V0 = psm.ReadU32(c.V0 + 1584u);
            c.S3 = c.A0 - c.V1;
            c.V0 = c.S3 + c.V0;
            c.At = 2149056512;
            psm.WriteU32(c.At + 1584u, c.V0);
            c.V0 = 2149056512;
            // Only the low halfword of the shared word goes into +62, and +132 receives its
            // sign-extended form. The shared word itself keeps all 32 bits.
            c.V0 = psm.ReadU16(c.V0 + 1584u);
            psm.WriteU16(c.S1 + 62u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            psm.WriteU32(c.S1 + 132u, c.V0);
        L783:
            c.RA = psm.ReadU32(c.SP + 120u);
            c.S5 = psm.ReadU32(c.SP + 116u);
            c.S4 = psm.ReadU32(c.SP + 112u);
            c.S3 = psm.ReadU32(c.SP + 108u);
            c.S2 = psm.ReadU32(c.SP + 104u);
            c.S1 = psm.ReadU32(c.SP + 100u);
            c.S0 = psm.ReadU32(c.SP + 96u);
            c.SP = c.SP + 128u;
        }
    }
}
