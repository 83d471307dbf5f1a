/*
 * Runs one update of a multi-part entity whose address arrives in A0. A 16-bit state at offset 44
 * picks a handler through a jump table, a 16-bit step at offset 46 orders the work inside a
 * handler, and a 16-bit countdown at offset 164 paces it. The entity spawns child records every
 * 188 bytes after itself, links them into a chain and keeps their facing flag (offset 20) matched
 * to its own. It drives them through func_801C8F9C, func_801C8DC8 and the limb helpers further
 * down. Paths that finish normally end in one of two tails that copy the facing flag before
 * restoring saved registers; the destroy path skips that copy.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Takes the entity address in A0 and keeps it in S2 for the whole call. The callee-saved
        /// registers it uses are stored first, so the calls below are free to reuse them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8FD0(CpuContext c, IMemory m)
        {
            // Every access goes through the PSMemory view of m, and the cast throws
            // InvalidCastException if m is any other IMemory.
            var mem = (PSMemory)m;
            // S2 is saved before anything else because it is overwritten with the entity address
            // right after. The other saves only need to come before the first call.
            c.SP = c.SP - 80;
            mem.WriteU32(c.SP + 64, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 72, c.RA);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // This runs when bit 256 of the flags word at offset 52 is set and the state is still
            // below 22. It pushes the entity into state 22; once the state is 22 or more, this
            // block is skipped on later updates.
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V0 = (uint)((c.V0 < 22) ? 1 : 0);
                if (c.V0 != 0)
                {
                    // func_801C8F9C is handed 21 first and the state is written afterwards. So the
                    // state holds 22 whatever that call left at offset 44.
                    c.A0 = 21;
                    c.RA = 0x801C901C;
                    func_801C8F9C(c, m);
                    c.V0 = 22;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.S1 = c.S2;
                    // S0 counts from 9 down past 0, so halfword 60 is cleared on ten records.
                    // These are the entity itself and the nine 188-byte records after it, S2
                    // through S2+1692.
                    c.S0 = 9;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU16(c.S1 + 60, (ushort)0);
                        c.S0 = c.S0 - 1;
                        if ((int)c.S0 < 0)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 188;
                    }
                    c.S1 = c.S1 + 188;
                }
            }
            // States 0–22 index 4-byte entries of a table at 0x801C0000 − 14732; for example,
            // state 5 reads the entry at offset 20. A state of 23 or more skips every handler and
            // only runs the common tail.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = (uint)((c.V1 < 23) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 14732);
                // Each table entry is matched against handler label addresses. An entry matching
                // none is handed to the dispatcher, and this method then returns at once, with no
                // tail and no register restore.
                switch (c.V0)
                {
                    case 2149355624: goto L_801C9068;
                    case 2149355788: goto L_801C910C;
                    case 2149355888: goto L_801C9170;
                    case 2149356280: goto L_801C92F8;
                    case 2149356376: goto L_801C9358;
                    case 2149356732: goto L_801C94BC;
                    case 2149356868: goto L_801C9544;
                    case 2149356944: goto L_801C9590;
                    case 2149357452: goto L_801C978C;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }

                // Initialises the entity from the descriptor at 2149056512+2048. It stores the
                // inverse of bit 0 of TE5_GetSideToPlayer's result as the facing flag at 20, so a
                // result of 0 gives facing 1 and a result of 1 gives 0.
                L_801C9068:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2048;
                c.RA = 0x801C9078;
                TE5_InitializeEntity(c, m);
                c.RA = 0x801C9080;
                TE5_GetSideToPlayer(c, m);
                // A0–A2 hold the arguments of the first TE5_CreateEntityFromEntity call. The field
                // writes in between leave them untouched: 160 at 36, 10 at 86, 12 in bytes 70 and
                // 71, and 16 at 62.
                c.A0 = 23;
                c.A1 = c.S2;
                c.A2 = c.S2 + 188;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V0 = 160;
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
                c.V0 = 10;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                c.V0 = 12;
                mem.WriteU8(c.S2 + 70, (byte)c.V0);
                mem.WriteU8(c.S2 + 71, (byte)c.V0);
                c.V0 = 16;
                mem.WriteU16(c.S2 + 62, (ushort)c.V0);
                // Spawns five children with ids 23, 24, 26, 27 and 28 into the records at offsets
                // 188, 752, 1316, 1692 and 1504. Later code reaches these through fixed offsets
                // from S2, for example 1316 for the attached part the second tail positions.
                c.RA = 0x801C90C0;
                TE5_CreateEntityFromEntity(c, m);
                c.A0 = 24;
                c.A1 = c.S2;
                c.A2 = c.S2 + 752;
                c.RA = 0x801C90D0;
                TE5_CreateEntityFromEntity(c, m);
                c.A0 = 26;
                c.A1 = c.S2;
                c.A2 = c.S2 + 1316;
                c.RA = 0x801C90E0;
                TE5_CreateEntityFromEntity(c, m);
                c.A0 = 27;
                c.A1 = c.S2;
                c.A2 = c.S2 + 1692;
                c.RA = 0x801C90F0;
                TE5_CreateEntityFromEntity(c, m);
                c.A0 = 28;
                c.A1 = c.S2;
                c.A2 = c.S2 + 1504;
                c.RA = 0x801C9100;
                TE5_CreateEntityFromEntity(c, m);
                // Starts the countdown at 164 at 2.
                c.V0 = 2;
                mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                goto L_801C978C;

                // Decrements the countdown and leaves through the tail until it reaches zero. The
                // shift by 16 tests only the low half, so a countdown already at 0 wraps to 0xFFFF
                // and waits 65535 more updates.
                L_801C910C:
                c.V0 = mem.ReadU16(c.S2 + 164);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L_801C978C;
                }
                // Links records 0–8: each gets a pointer back to the entity at offset 92 and a
                // pointer to the next record at 96. S0 runs 1..9, nine passes, which leaves S1 on
                // the tenth record at S2+1692.
                c.S1 = c.S2;
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.S1 + 188;
                    mem.WriteU32(c.S1 + 92, c.S2);
                    mem.WriteU32(c.S1 + 96, c.V0);
                    c.S1 = c.V0;
                    c.V0 = (uint)(((int)c.S0 < 9) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                // These two steps cancel and leave S0 unchanged.
                c.S0 = c.S0 + 1;
                c.S0 = c.S0 - 1;
                c.A0 = 16;
                // The tenth record points back to the entity through both 92 and 96, closing the
                // chain into a ring. The entity's own offset 92 is then zeroed, so only children
                // carry the back pointer.
                mem.WriteU32(c.S1 + 92, c.S2);
                mem.WriteU32(c.S1 + 96, c.S2);
                mem.WriteU32(c.S2 + 92, 0);
                c.RA = 0x801C9168;
                func_801C8F9C(c, m);
                goto L_801C978C;

                // Only while step 46 is 0, the countdown is set to 64 and the step becomes 1.
                // Later updates in this state skip that setup.
                L_801C9170:
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 != 0)
                {
                    c.V1 = 64;
                }
                else
                {
                    c.V1 = 64;
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    mem.WriteU16(c.S2 + 164, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                // Byte 920 chooses the record func_801C8DC8 checks: the one at 1128 when it is
                // nonzero, the one at 940 when it is zero. The second argument is 0 here and 1 in
                // the state further down.
                c.V0 = mem.ReadU8(c.S2 + 920);
                if (c.V0 != 0)
                {
                    c.S0 = c.S2 + 1128;
                }
                else
                {
                    c.S0 = c.S2 + 1128;
                    c.S0 = c.S2 + 940;
                }
                c.A0 = c.S0;
                c.A1 = 0;
                c.RA = 0x801C91B0;
                func_801C8DC8(c, m);
                // A nonzero result resets the countdown to 32. If the countdown was still running,
                // it first stores 19 in byte 169 and calls func_801C8F9C(21). Since the countdown
                // is now 32, the check below decrements and leaves, so the distance logic is
                // reached only with S0 equal to 0.
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 164);
                    if (c.V0 == 0)
                    {
                        c.V0 = 19;
                    }
                    else
                    {
                        c.V0 = 19;
                        mem.WriteU8(c.S2 + 169, (byte)c.V0);
                        c.A0 = 21;
                        c.RA = 0x801C91D8;
                        func_801C8F9C(c, m);
                    }
                    c.V0 = 32;
                    mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                }
                // The countdown is read signed. Any nonzero value is decremented and the update
                // ends; only a countdown of exactly 0 lets the rest of this state run.
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 164);
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                    goto L_801C978C;
                }
                // The distance checks run only when func_801C1A2C returns a signed value under 64.
                // Otherwise control goes straight to ChooseNextState with S0 still 0.
                c.RA = 0x801C9204;
                func_801C1A2C(c, m);
                c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                if (c.V0 != 0)
                {
                    // S1 is the signed X at offset 2 minus the signed global halfword at
                    // 0x80070000+11914. It is negated when the facing flag is nonzero. Example: X
                    // 100, global 150, facing 0 gives S1 = −50.
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                    c.V1 = 2147942400;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 11914);
                    c.A0 = mem.ReadU16(c.S2 + 20);
                    if (c.A0 == 0)
                    {
                        c.S1 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.S1 = c.V0 - c.V1;
                        c.S1 = 0 - c.S1;
                    }
                    // The low 16 bits of S1 are compared unsigned with 65456, which holds only for
                    // S1 from −79 to −1. The −50 example gives 0xFFCE, so the countdown becomes 16
                    // and S0 becomes 1.
                    c.V1 = c.S1 & 65535;
                    c.V0 = 65456;
                    c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 16;
                    }
                    else
                    {
                        c.V0 = 16;
                        c.S0 = 1;
                        mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                    }
                    // With S0 still 0, a signed S1 of 97 or more calls func_801C8F9C(17). The call
                    // is skipped when the state is already 17.
                    if (c.S0 == 0)
                    {
                        c.V0 = (uint)(((int)c.S1 < 97) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V1 = mem.ReadU16(c.S2 + 44);
                            c.V0 = 17;
                            if (c.V1 != c.V0)
                            {
                                c.A0 = 17;
                                c.RA = 0x801C9278;
                                func_801C8F9C(c, m);
                            }
                        }
                    }
                    // Halfword 160 is a second timer. While it is 0 and S1 is 0–79 as unsigned (a
                    // negative S1 never qualifies), it is set to 128, func_801C2584(20) is called
                    // and the update ends. A positive value is decremented, and a negative one is
                    // reset to 128.
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 160);
                    if (c.V1 != 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = (uint)((c.S1 < 80) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 128;
                            goto ChooseNextState;
                        }
                        c.V0 = 128;
                        mem.WriteU16(c.S2 + 160, (ushort)c.V0);
                        c.A0 = 20;
                        c.RA = 0x801C92A0;
                        func_801C2584(c, m);
                        goto L_801C978C;
                    }
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1;
                        c.V0 = 128;
                    }
                    mem.WriteU16(c.S2 + 160, (ushort)c.V0);
                }
                // S0 is nonzero here only through the −79..−1 case. Then the countdown becomes 32,
                // byte 169 gets 19 and func_801C8F9C(21) is called. Separately, a nonzero halfword
                // at 68 sets the countdown to 64 and calls func_801C8F9C(18), so both calls can
                // happen in one update.
                ChooseNextState:
                if (c.S0 == 0)
                {
                    c.A0 = 21;
                }
                else
                {
                    c.A0 = 21;
                    c.V0 = 32;
                    mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                    c.V0 = 19;
                    mem.WriteU8(c.S2 + 169, (byte)c.V0);
                    c.RA = 0x801C92D4;
                    func_801C8F9C(c, m);
                }
                c.V0 = mem.ReadU16(c.S2 + 68);
                if (c.V0 == 0)
                {
                    c.V0 = 64;
                    goto L_801C978C;
                }
                c.V0 = 64;
                mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                c.A0 = 18;
                c.RA = 0x801C92F0;
                func_801C8F9C(c, m);
                goto L_801C978C;

                // Byte 356 picks the record at 376 (zero) or 564 (nonzero), which is passed to
                // func_801C8DC8 with 1. The countdown drops every update, and reaching zero forces
                // S0 to 1 even if the call returned 0.
                L_801C92F8:
                c.V0 = mem.ReadU8(c.S2 + 356);
                if (c.V0 == 0)
                {
                    c.S0 = c.S2 + 376;
                }
                else
                {
                    c.S0 = c.S2 + 564;
                }
                c.A0 = c.S0;
                c.A1 = 1;
                c.RA = 0x801C9320;
                func_801C8DC8(c, m);
                c.V1 = mem.ReadU16(c.S2 + 164);
                c.V1 = c.V1 - 1;
                mem.WriteU16(c.S2 + 164, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0)
                {
                    c.S0 = c.V0;
                }
                else
                {
                    c.S0 = c.V0;
                    c.S0 = 1;
                }
                if (c.S0 == 0)
                {
                    c.V0 = 24;
                    goto L_801C978C;
                }
                // On a nonzero S0 the countdown becomes 24. WriteStateAndCall then stores 16 in
                // byte 169 and calls func_801C8F9C(21).
                c.V0 = 24;
                c.A0 = 21;
                mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                c.V0 = 16;
                goto WriteStateAndCall;

                // Step 46 selects the path: step 1 goes straight to the animation, step 0 runs the
                // setup first, and step 2 goes to ReleaseArm with 10 in V0. Any other step only
                // runs the tail.
                L_801C9358:
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_801C978C;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 10;
                            goto ReleaseArm;
                        }
                        c.V0 = 10;
                        goto L_801C978C;
                    }
                    // Setup uses the record at 564 when byte 356 is nonzero, otherwise the one at
                    // 376. The entity's Y at 6 becomes that record's Y minus 22, for example 200
                    // gives 178. X moves +12 when the facing flag is 0 and −12 otherwise.
                    c.V0 = mem.ReadU8(c.S2 + 356);
                    if (c.V0 != 0)
                    {
                        c.S0 = c.S2 + 564;
                    }
                    else
                    {
                        c.S0 = c.S2 + 564;
                        c.S0 = c.S2 + 376;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S2 + 20);
                    c.V0 = c.V0 - 22;
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S2 + 6, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S2 + 6, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 2);
                        c.V0 = c.V0 - 12;
                        goto StoreOffsetX;
                    }
                    c.V0 = mem.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 + 12;
                    StoreOffsetX:
                    mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                    // Sets byte 171 to 1 and clears halfwords 80 and 82, which the check after the
                    // animation reads back together as one 32-bit word. Then the step advances to
                    // 1.
                    c.V1 = mem.ReadU16(c.S2 + 46);
                    c.V0 = 1;
                    mem.WriteU8(c.S2 + 171, (byte)c.V0);
                    mem.WriteU16(c.S2 + 82, (ushort)0);
                    mem.WriteU16(c.S2 + 80, (ushort)0);
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                }
                // Animates with the descriptor at 2149056512+5680. A return of 0 advances the
                // step, so a step-1 entity reaches ReleaseArm on the next update.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 5680;
                c.A1 = c.S2;
                c.RA = 0x801C9404;
                TE5_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                // When the word at 80 equals exactly 2, the facing flag is toggled. X then moves
                // 12 the other way: −12 when the new flag is nonzero and +12 when it is 0, which
                // cancels the setup's shift.
                c.V1 = mem.ReadU32(c.S2 + 80);
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L_801C978C;
                }
                c.V0 = mem.ReadU16(c.S2 + 20);
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 - 12;
                    mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                    goto L_801C978C;
                }
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 12;
                mem.WriteU16(c.S2 + 2, (ushort)c.V0);
                goto L_801C978C;

                // Writes the 10 carried in V0 to halfword 86 and copies the entity's X into the
                // record picked by byte 356. It sets the countdown to 32 and clears byte 171, then
                // falls into WriteStateAndCall with 16 for byte 169 and 21 for the call.
                ReleaseArm:
                c.V1 = mem.ReadU8(c.S2 + 356);
                if (c.V1 != 0)
                {
                    mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                    c.S0 = c.S2 + 376;
                    goto AlignArmX;
                }
                c.S0 = c.S2 + 564;
                AlignArmX:
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.A0 = 21;
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = 32;
                mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.S2 + 171, (byte)0);
                // Two branches share this tail. The jumping code sets V0 to the value for byte 169
                // and A0 to the argument for func_801C8F9C.
                WriteStateAndCall:
                mem.WriteU8(c.S2 + 169, (byte)c.V0);
                c.RA = 0x801C94B4;
                func_801C8F9C(c, m);
                goto L_801C978C;

                // Step 0 waits for byte 926 to become nonzero, then writes 20 to halfword 796,
                // calls func_801C8F9C(20) and sets step 1. Step 1 runs CheckPlayerRange, and other
                // steps only run the tail.
                L_801C94BC:
                c.V1 = mem.ReadU16(c.S2 + 46);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 20;
                        goto CheckPlayerRange;
                    }
                    c.V0 = 20;
                    goto L_801C978C;
                }
                c.V0 = mem.ReadU8(c.S2 + 926);
                if (c.V0 == 0)
                {
                    c.V0 = 20;
                    goto L_801C978C;
                }
                c.V0 = 20;
                c.A0 = 20;
                mem.WriteU16(c.S2 + 796, (ushort)c.V0);
                c.RA = 0x801C94F8;
                func_801C8F9C(c, m);
                c.V0 = 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L_801C978C;

                // Does nothing while halfword 1360 equals 20. Otherwise S1 is X minus the same
                // global halfword, here without the facing negation. An unsigned S1 of 0–79 calls
                // func_801C8F9C(20); anything else, including every negative S1, calls it with 16.
                CheckPlayerRange:
                c.V1 = mem.ReadU16(c.S2 + 1360);
                if (c.V1 == c.V0)
                {
                    goto L_801C978C;
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                c.V1 = 2147942400;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 11914);
                c.S1 = c.V0 - c.V1;
                c.V0 = (uint)((c.S1 < 80) ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto CallState16;
                }
                c.A0 = 20;
                c.RA = 0x801C953C;
                func_801C8F9C(c, m);
                goto L_801C978C;

                // At the countdown's end, byte 169 supplies the argument for func_801C8F9C,
                // falling back to 16 when it is 0. The other handlers fill it with 19 or 16.
                L_801C9544:
                c.V0 = mem.ReadU16(c.S2 + 164);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L_801C978C;
                }
                c.A0 = mem.ReadU8(c.S2 + 169);
                if (c.A0 != 0)
                {
                    c.RA = 0x801C9578;
                    func_801C8F9C(c, m);
                    goto L_801C978C;
                }
                CallState16:
                c.A0 = 16;
                c.RA = 0x801C9588;
                func_801C8F9C(c, m);
                goto L_801C978C;

                // Steps 0–5 index a second table at 0x801C0000 − 14636, and a step of 6 or more
                // only runs the tail. The case list also names labels placed after the common
                // tail, such as L_801C9810.
                L_801C9590:
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 0x801C0000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At - 14636);
                    switch (c.V0)
                    {
                        case 2149356988: goto L_801C95BC;
                        case 2149357016: goto L_801C95D8;
                        case 2149357236: goto L_801C96B4;
                        case 2149357264: goto L_801C96D0;
                        case 2149357280: goto L_801C96E0;
                        case 2149357364: goto L_801C9734;
                        case 2149357584: goto L_801C9810;
                        case 2149357988: goto L_801C99A4;
                        case 2149358300: goto L_801C9ADC;
                        case 2149358372: goto L_801C9B24;
                        case 2149358956: goto L_801C9D6C;
                        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                    }

                    // Writes 22 to halfword 1360, sets the countdown to 64 and advances the step.
                    // It then falls through into the spawning code in the same update.
                    L_801C95BC:
                    c.V0 = 22;
                    mem.WriteU16(c.S2 + 1360, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V1 = 64;
                    mem.WriteU16(c.S2 + 164, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                    // A child is spawned only when the low three bits of the countdown are 0, so
                    // once every eight updates.
                    L_801C95D8:
                    c.V0 = mem.ReadU16(c.S2 + 164);
                    c.V0 = c.V0 & 7;
                    if (c.V0 == 0)
                    {
                        // When the global halfword at 0x80070000+11932 is nonzero, the new X is X
                        // + 16 − (rand & 63), a range of X−47..X+16. Otherwise it is X − 16 +
                        // (rand & 63), a range of X−16..X+47.
                        c.S1 = (uint)(short)mem.ReadU16(c.S2 + 2);
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 11932);
                        c.S3 = (uint)(short)mem.ReadU16(c.S2 + 6);
                        if (c.V0 != 0)
                        {
                            c.RA = 0x801C960C;
                            Random_te5(c, m);
                            c.V1 = c.S1 + 16;
                            c.V0 = c.V0 & 63;
                            c.S1 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.RA = 0x801C9624;
                            Random_te5(c, m);
                            c.V1 = c.S1 - 16;
                            c.V0 = c.V0 & 63;
                            c.S1 = c.V1 + c.V0;
                        }
                        // The new Y is Y − 16 + (rand & 31), a range of Y−16..Y+15.
                        c.RA = 0x801C9638;
                        Random_te5(c, m);
                        c.V1 = c.S3 - 16;
                        c.V0 = c.V0 & 31;
                        c.S3 = c.V1 + c.V0;
                        // TE5_AllocEntity gets the range from 2148007936 − 11512 to 6016 bytes
                        // further. A zero result skips the spawn but not the countdown. A spawned
                        // child gets 1 at 48, the random position, and this entity's halfword 36
                        // plus 2.
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 11512;
                        c.A1 = c.A0 + 6016;
                        c.RA = 0x801C9654;
                        TE5_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            c.A0 = 2;
                            c.A1 = c.S0;
                            c.RA = 0x801C9668;
                            TE5_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = 1;
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S2 + 36);
                            mem.WriteU16(c.S0 + 2, (ushort)c.S1);
                            mem.WriteU16(c.S0 + 6, (ushort)c.S3);
                            c.V0 = c.V0 + 2;
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                        }
                    }
                    // When the countdown reaches zero, func_801C8F9C(22) is called and the step is
                    // set to 2 directly.
                    c.V0 = mem.ReadU16(c.S2 + 164);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        goto L_801C978C;
                    }
                    c.A0 = 22;
                    c.RA = 0x801C96A8;
                    func_801C8F9C(c, m);
                    c.V0 = 2;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                    goto L_801C978C;

                    // Waits until halfword 1354 is 0, then advances the step through StoreStep.
                    L_801C96B4:
                    c.V0 = mem.ReadU16(c.S2 + 1354);
                    if (c.V0 != 0)
                    {
                        goto L_801C978C;
                    }
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    goto StoreStep;

                    // Sets byte 172 to 1 and advances the step.
                    L_801C96D0:
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V1 = 1;
                    mem.WriteU8(c.S2 + 172, (byte)c.V1);
                    goto AdvanceStep;

                    // Allocates one entity in the same range. On success it is created from this
                    // entity with id 2, given 3 at 48 and a copy of halfword 36. Either way the
                    // countdown becomes 8 and the step advances.
                    L_801C96E0:
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 11512;
                    c.A1 = c.A0 + 6016;
                    c.RA = 0x801C96F0;
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else
                    {
                        c.A0 = 2;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801C9708;
                        TE5_CreateEntityFromEntity(c, m);
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 36);
                        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V1 = 8;
                    mem.WriteU16(c.S2 + 164, (ushort)c.V1);
                    AdvanceStep:
                    c.V0 = c.V0 + 1;
                    StoreStep:
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                    goto L_801C978C;

                    // Acts only on updates where the low two bits of the word at 0x80040000 −
                    // 14252 are 0. Each such update decrements the countdown. At zero, halfword 86
                    // is cleared and the routine at 0x801C16F0 is called on the entity and the
                    // next eight records, nine calls as S0 runs 0..8.
                    L_801C9734:
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14252);
                    c.V0 = c.V0 & 3;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S2 + 164);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S2 + 164, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0)
                        {
                            mem.WriteU16(c.S2 + 86, (ushort)0);
                            c.S1 = c.S2;
                            c.S0 = 0;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A0 = c.S1;
                                c.RA = 0x801C977C;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
                                c.S0 = c.S0 + 1;
                                c.V0 = (uint)(((int)c.S0 < 9) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                c.S1 = c.S1 + 188;
                            }
                            c.S1 = c.S1 + 188;
                        }
                    }
                }
            }
            // Copies the facing flag into offset 20 of the records at 188 and 752 (entity offsets
            // 208 and 772). It then restores the saved registers and releases the 80-byte frame.
            L_801C978C:
            c.V0 = mem.ReadU16(c.S2 + 20);
            c.V1 = mem.ReadU16(c.S2 + 20);
            mem.WriteU16(c.S2 + 208, (ushort)c.V0);
            mem.WriteU16(c.S2 + 772, (ushort)c.V1);
            c.RA = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 80;
            return;

            // Sets halfword 86 to 9 and halfword 36 to 160, bytes 70 and 71 to 8 and 10, and
            // halfwords 16 and 18 to −8 (0xFFF8) and 8. Two id-25 children fill records 188 and
            // 376. The first gets 0 and the second 1 at its offset 48 (entity offsets 236 and
            // 424).
            L_801C9810:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2048;
            c.RA = 0x801C9820;
            TE5_InitializeEntity(c, m);
            c.A0 = 25;
            c.A1 = c.S2;
            c.A2 = c.S2 + 188;
            c.V0 = 9;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 160;
            mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 10;
            mem.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 4294967288;
            mem.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.RA = 0x801C9860;
            TE5_CreateEntityFromEntity(c, m);
            c.A0 = 25;
            c.A1 = c.S2;
            c.A2 = c.S2 + 376;
            mem.WriteU16(c.S2 + 236, (ushort)0);
            c.RA = 0x801C9874;
            TE5_CreateEntityFromEntity(c, m);
            c.A0 = 4;
            c.V0 = 1;
            mem.WriteU16(c.S2 + 424, (ushort)c.V0);
            // Calls the function whose address is stored at 0x80040000 − 14668 with A0 4 and A1 6,
            // and sign-extends the low 16 bits of its result. A result of −1 sends the entity to
            // DestroySelf.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14668);
            c.A1 = 6;
            c.RA = 0x801C9894;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto DestroySelf;
            }
            // Multiplies the index by 52 through shifts and adds (2a, 3a, 12a, 13a, 52a), so index
            // 3 gives 156. Adding 2148007936 + 27292 gives the first chain node. The index is
            // stored at 100, the node at 124, and bit 0x800000 is set in the flags word at 52.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 27292;
            c.S0 = c.V0 + c.V1;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 5600;
            c.A2 = 0;
            c.T1 = 18;
            c.T0 = 514;
            c.A3 = 162;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S2 + 100, c.A1);
            mem.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            // Walks six nodes through the link word at each node's offset 0. Each node gets 18,
            // 514 and 162 in halfwords 26, 14 and 38, plus eight bytes from the table at
            // 2149056512+5600 in pairs 12/13, 24/25, 36/37 and 48/49. A0 advances eight bytes per
            // node, 48 in all.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 26, (ushort)c.T1);
                mem.WriteU16(c.S0 + 14, (ushort)c.T0);
                mem.WriteU16(c.S0 + 38, (ushort)c.A3);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                c.A2 = c.A2 + 1;
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                c.A0 = c.A0 + 1;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V0 = (uint)(((int)c.A2 < 6) ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 1;
            }
            c.A0 = c.A0 + 1;
            // Sets both three-halfword groups, at 128 and 134, to 384, −128 (0xFF80) and 256. It
            // then sets the state to 21 and goes to the second tail.
            c.A0 = 384;
            c.V1 = 4294967168;
            c.V0 = 256;
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
            mem.WriteU16(c.S2 + 138, (ushort)c.V0);
            c.V0 = 21;
            mem.WriteU16(c.S2 + 128, (ushort)c.A0);
            mem.WriteU16(c.S2 + 130, (ushort)c.V1);
            mem.WriteU16(c.S2 + 134, (ushort)c.A0);
            mem.WriteU16(c.S2 + 136, (ushort)c.V1);
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_801C9D6C;

            // Byte 168 chooses the lead. With 0, S3 and S0 are record 188 and group 128, and S4
            // and S1 are record 376 and group 134; a nonzero value swaps both pairs. Byte 171 is
            // cleared on both paths.
            L_801C99A4:
            c.V0 = mem.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                mem.WriteU8(c.S2 + 171, (byte)0);
            }
            else
            {
                mem.WriteU8(c.S2 + 171, (byte)0);
                c.S3 = c.S2 + 188;
                c.S0 = c.S2 + 128;
                c.S4 = c.S2 + 376;
                c.S1 = c.S2 + 134;
                goto UpdateLimbs;
            }
            c.S3 = c.S2 + 376;
            c.S0 = c.S2 + 134;
            c.S4 = c.S2 + 188;
            c.S1 = c.S2 + 128;
            // States 16–21 index a third table at 0x801C0000 − 14516. The unsigned subtraction
            // turns states below 16 into large values, so they skip the table just like states
            // above 21.
            UpdateLimbs:
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = c.V0 - 16;
            c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 14516);
                switch (c.V0)
                {
                    case 2149358088: goto L_801C9A08;
                    case 2149358140: goto L_801C9A3C;
                    case 2149358188: goto L_801C9A6C;
                    case 2149358212: goto L_801C9A84;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }

                // Passes the records and groups in A0–A3, plus a fifth argument in the outgoing
                // slot at SP+16. That argument points to the halfword pair {10, 16} at SP+72. The
                // result goes to S5, which decides below whether the lead swaps.
                L_801C9A08:
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S4;
                c.A3 = c.S1;
                c.V0 = 10;
                mem.WriteU16(c.SP + 72, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU16(c.SP + 74, (ushort)c.V0);
                c.V0 = c.SP + 72;
                mem.WriteU32(c.SP + 16, c.V0);
                c.RA = 0x801C9A34;
                func_801C877C(c, m);
                c.S5 = c.V0;
                goto L_801C9A84;

                // Same call, with the pair {8, 8} as the fifth argument.
                L_801C9A3C:
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S4;
                c.A3 = c.S1;
                c.V0 = 8;
                mem.WriteU16(c.SP + 72, (ushort)c.V0);
                mem.WriteU16(c.SP + 74, (ushort)c.V0);
                c.V0 = c.SP + 72;
                mem.WriteU32(c.SP + 16, c.V0);
                c.RA = 0x801C9A64;
                func_801C877C(c, m);
                c.S5 = c.V0;
                goto L_801C9A84;

                // Calls func_801C8A98 with the same four register arguments and no fifth.
                L_801C9A6C:
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S4;
                c.A3 = c.S1;
                c.RA = 0x801C9A80;
                func_801C8A98(c, m);
                c.S5 = c.V0;
            }
            // func_801C7FE4 gets the lead record, the entity, the lead group's third halfword
            // (S0+4) and the chain head from 124. Its result becomes A3 of the routine at
            // 0x801C81BC, called with the entity, the other record and the other group.
            // func_801C8EA0(3) follows.
            L_801C9A84:
            c.A0 = c.S3;
            c.A1 = c.S2;
            c.A3 = mem.ReadU32(c.S2 + 124);
            c.A2 = c.S0 + 4;
            c.RA = 0x801C9A98;
            func_801C7FE4(c, m);
            c.A0 = c.S2;
            c.A1 = c.S4;
            c.A2 = c.S1;
            c.A3 = c.V0;
            c.RA = 0x801C9AAC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C81BC);
            c.A0 = 3;
            c.RA = 0x801C9AB4;
            func_801C8EA0(c, m);
            // A nonzero S5 sets byte 174, clears byte 170 and toggles byte 168, so the lead pair
            // swaps on the next update. A zero S5 only clears 174.
            if (c.S5 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = mem.ReadU8(c.S2 + 168);
                mem.WriteU8(c.S2 + 174, (byte)c.V0);
                mem.WriteU8(c.S2 + 170, (byte)0);
                c.V1 = c.V1 ^ 1;
                mem.WriteU8(c.S2 + 168, (byte)c.V1);
                goto L_801C9D6C;
            }
            mem.WriteU8(c.S2 + 174, (byte)0);
            goto L_801C9D6C;

            // Step 0 just advances to 1. Later steps set byte 171, clear halfword 86 and set bit 8
            // in halfword 50 of every node in the chain from 124; a head of 0 skips the walk.
            L_801C9ADC:
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto LoadAndAdvanceStep;
            }
            c.V0 = 1;
            c.S0 = mem.ReadU32(c.S2 + 124);
            mem.WriteU8(c.S2 + 171, (byte)c.V0);
            if (c.S0 == 0)
            {
                mem.WriteU16(c.S2 + 86, (ushort)0);
                goto L_801C9D6C;
            }
            mem.WriteU16(c.S2 + 86, (ushort)0);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto L_801C9D6C;

            // Uses the same lead selection by byte 168, then step 46 picks the path. Step 0 runs
            // RelaxLimbs, step 1 the check after this block, step 2 SpawnPiece and step 3
            // ShatterChain; other steps only run the tail.
            L_801C9B24:
            c.V0 = mem.ReadU8(c.S2 + 168);
            if (c.V0 != 0)
            {
                c.S3 = c.S2 + 376;
            }
            else
            {
                c.S3 = c.S2 + 376;
                c.S3 = c.S2 + 188;
                c.S0 = c.S2 + 128;
                c.S4 = c.S2 + 376;
                c.S1 = c.S2 + 134;
                goto LimbStep;
            }
            c.S0 = c.S2 + 134;
            c.S4 = c.S2 + 188;
            c.S1 = c.S2 + 128;
            LimbStep:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = c.S0 + 2;
                        goto RelaxLimbs;
                    }
                    c.A0 = c.S0 + 2;
                    goto L_801C9D6C;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto SpawnPiece;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L_801C9D6C;
                }
                goto ShatterChain;

                // Calls TE5_StepTowards with an address, a target and an amount. The lead group's
                // second and third halfwords get −1536 and −1024 with 48 each. The other group's
                // three halfwords get 1024, −768 and −1280 with 80, 56 and 56. The lead group's
                // first halfword is left alone.
                RelaxLimbs:
                c.A1 = 4294965760;
                c.A2 = 48;
                mem.WriteU8(c.S2 + 171, (byte)0);
                c.RA = 0x801C9BA8;
                TE5_StepTowards(c, m);
                c.S0 = c.S0 + 4;
                c.A0 = c.S0;
                c.A1 = 4294966272;
                c.A2 = 48;
                c.RA = 0x801C9BBC;
                TE5_StepTowards(c, m);
                c.A0 = c.S1;
                c.A1 = 1024;
                c.A2 = 80;
                c.RA = 0x801C9BCC;
                TE5_StepTowards(c, m);
                c.A0 = c.S1 + 2;
                c.A1 = 4294966528;
                c.A2 = 56;
                c.RA = 0x801C9BDC;
                TE5_StepTowards(c, m);
                c.A0 = c.S1 + 4;
                c.A1 = 4294966016;
                c.A2 = 56;
                c.RA = 0x801C9BEC;
                TE5_StepTowards(c, m);
                // S0 now points at the lead group's third halfword, so func_801C7FE4 receives the
                // same A2 as in the state 16–21 path.
                c.A0 = c.S3;
                c.A1 = c.S2;
                c.A3 = mem.ReadU32(c.S2 + 124);
                c.A2 = c.S0;
                c.RA = 0x801C9C00;
                func_801C7FE4(c, m);
                c.A0 = c.S2;
                c.A1 = c.S4;
                c.A2 = c.S1;
                c.A3 = c.V0;
                c.RA = 0x801C9C14;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C81BC);
                c.A0 = 3;
                c.RA = 0x801C9C1C;
                func_801C8EA0(c, m);
                // Calls the function stored at 0x80040000 − 14664 with X, Y + 24, a result word at
                // SP+24 and 0. When bit 0 of that word is set, the function at 0x80040000 − 14660
                // is called with 1 and the step advances.
                c.A2 = c.SP + 24;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14664);
                c.A1 = c.A1 + 24;
                c.RA = 0x801C9C40;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 24);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L_801C9D6C;
                }
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14660);
                c.A0 = 1;
                c.RA = 0x801C9C68;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto LoadAndAdvanceStep;
            }
            // For step 1, when the byte 16 bytes before the entity is nonzero, byte 172 is set to
            // 1 and the step advances. Otherwise nothing changes.
            c.V0 = mem.ReadU8(c.S2 - 16);
            if (c.V0 == 0)
            {
                c.V1 = 1;
                goto L_801C9D6C;
            }
            c.V1 = 1;
            c.V0 = mem.ReadU16(c.S2 + 46);
            mem.WriteU8(c.S2 + 172, (byte)c.V1);
            goto AdvanceLoadedStep;

            // Clears halfword 86 and spawns one id-2 child with 3 at 48 and a copy of halfword 36.
            // The step advances whether or not allocation succeeded.
            SpawnPiece:
            mem.WriteU16(c.S2 + 86, (ushort)0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C9CA0;
            TE5_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801C9CB8;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = 3;
                mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 36);
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            }
            LoadAndAdvanceStep:
            c.V0 = mem.ReadU16(c.S2 + 46);
            AdvanceLoadedStep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L_801C9D6C;

            // Each chain node whose halfword 50 lacks bit 8 gets one entity, placed at the node's
            // halfwords 8 and 10 with 1 at 48. The node's 50 is then set to exactly 8, even if
            // allocation failed, and nodes already marked are skipped. The entity then destroys
            // itself.
            ShatterChain:
            c.S0 = mem.ReadU32(c.S2 + 124);
            if (c.S0 != 0)
            {
                c.S3 = 2148007936;
                c.S3 = c.S3 - 11512;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S3;
                    }
                    else
                    {
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 6016;
                        c.RA = 0x801C9D14;
                        TE5_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 2;
                        }
                        else
                        {
                            c.A0 = 2;
                            c.A1 = c.S1;
                            c.RA = 0x801C9D28;
                            TE5_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                            c.V1 = mem.ReadU16(c.S0 + 10);
                            c.V0 = 1;
                            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                            mem.WriteU16(c.S1 + 6, (ushort)c.V1);
                        }
                        c.V0 = 8;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Passes the entity to the routine at 0x801C16F0 and jumps past the second tail, so no
            // facing is copied on this path.
            DestroySelf:
            c.A0 = c.S2;
            c.RA = 0x801C9D64;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
            goto RestoreFrame;

            // Copies facing into records 188, 376 and 1316 (entity offsets 208, 396 and 1336).
            // While byte 171 is 0, it also calls func_801C7C70 and places record 1316 relative to
            // the entity.
            L_801C9D6C:
            c.V0 = mem.ReadU16(c.S2 + 20);
            c.V1 = mem.ReadU16(c.S2 + 20);
            c.A0 = mem.ReadU16(c.S2 + 20);
            c.A1 = mem.ReadU8(c.S2 + 171);
            mem.WriteU16(c.S2 + 208, (ushort)c.V0);
            mem.WriteU16(c.S2 + 396, (ushort)c.V1);
            if (c.A1 != 0)
            {
                mem.WriteU16(c.S2 + 1336, (ushort)c.A0);
            }
            else
            {
                mem.WriteU16(c.S2 + 1336, (ushort)c.A0);
                // A2 is 864 in states 16 and 17 (state − 16 below 2, unsigned) and 816 otherwise.
                // func_801C7C70 receives the entity, 34, that value and record 564.
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 16;
                c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A2 = 816;
                }
                else
                {
                    c.A2 = 816;
                    c.A2 = 864;
                }
                c.A0 = c.S2;
                c.A1 = 34;
                c.A3 = c.S2 + 564;
                c.RA = 0x801C9DB8;
                func_801C7C70(c, m);
                // Record 1316 goes to X + 1 when facing is 0 and X − 1 otherwise, at Y + 6; for
                // example, X 100 with facing 1 gives 99.
                c.V1 = mem.ReadU16(c.S2 + 2);
                c.V0 = mem.ReadU16(c.S2 + 20);
                c.S1 = c.S2 + 1316;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S2 + 1318, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S2 + 1318, (ushort)c.V1);
                    c.V0 = c.V1 - 1;
                    goto StoreAttachedX;
                }
                c.V0 = c.V1 + 1;
                StoreAttachedX:
                mem.WriteU16(c.S2 + 1318, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 6);
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            // Reloads RA and S0–S5 from the slots at SP+80 through SP+104, then releases 112 bytes
            // of stack.
            RestoreFrame:
            c.RA = mem.ReadU32(c.SP + 104);
            c.S5 = mem.ReadU32(c.SP + 100);
            c.S4 = mem.ReadU32(c.SP + 96);
            c.S3 = mem.ReadU32(c.SP + 92);
            c.S2 = mem.ReadU32(c.SP + 88);
            c.S1 = mem.ReadU32(c.SP + 84);
            c.S0 = mem.ReadU32(c.SP + 80);
            c.SP = c.SP + 112;
        }
    }
}
