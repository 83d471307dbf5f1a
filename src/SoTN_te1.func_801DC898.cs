/*
 * Two per-frame update routines for entity records in guest memory. A0 points at the record, and
 * all state lives in fields at fixed byte offsets from it. func_801DC898 sets the record up when
 * the step word at +44 is zero, then on every call copies two words from the record that +128
 * points to, grows +26/+28, and fades the +108 byte until it falls below 32, at which point it
 * destroys the entity. func_801DC96C picks a handler from a jump table indexed by step +44, with
 * +46 as a substep, and each case in that table runs into a shared tail that recomputes +16/+18
 * from a polar offset. Both follow MIPS conventions: callee-saved registers are spilled to a stack
 * frame, and RA is set before every call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DC898(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // A zero step at +44 means first run: the init data at 2149056512+2888 is applied and
            // the fields below get their starting values; later calls skip this block.
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2888u;
                c.RA = 2149435592u;
                TE1_InitializeEntity(c, m);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort) (c.V0));
                c.V0 = 48u;
                a.WriteU8(c.S0 + 24u, (byte) (c.V0));
                c.V0 = 256u;
                a.WriteU16(c.S0 + 28u, (ushort) (c.V0));
                a.WriteU16(c.S0 + 26u, (ushort) (c.V0));
                c.V0 = 128u;
                a.WriteU8(c.S0 + 108u, (byte) (c.V0));
                c.V0 = a.ReadU16(c.S0 + 22u);
                // +22 is raised by 2 and the +25 byte is OR-ed with 11, so these adjust whatever
                // TE1_InitializeEntity wrote rather than replacing it.
                c.V1 = a.ReadU8(c.S0 + 25u);
                c.V0 = c.V0 + 2u;
                c.V1 = c.V1 | 11u;
                a.WriteU16(c.S0 + 22u, (ushort) (c.V0));
                a.WriteU8(c.S0 + 25u, (byte) (c.V1));
            }

            // +128 holds a pointer; its first two words are copied into +0 and +4 of this entity
            // on every call, including the first.
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU32(c.V1);
            a.WriteU32(c.S0, c.V0);
            c.A0 = a.ReadU32(c.V1 + 4u);
            c.V0 = a.ReadU16(c.S0 + 26u);
            c.V1 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 6u;
            a.WriteU16(c.S0 + 26u, (ushort) (c.V0));
            c.V0 = a.ReadU16(c.S0 + 28u);
            // Adding 252 and keeping only the low byte is a wrapping subtract of 4. Starting from
            // 128, the value after the k-th call is 128-4k, so it first drops below 32 on the 25th
            // call (28). By then +26 and +28 have each grown by 6 per call, from 256 to 406.
            c.V1 = c.V1 + 252u;
            a.WriteU8(c.S0 + 108u, (byte) (c.V1));
            c.V1 = a.ReadU8(c.S0 + 108u);
            a.WriteU32(c.S0 + 4u, c.A0);
            c.V0 = c.V0 + 6u;
            c.V1 = (c.V1 < 32u) ? 1u : 0;
            // Both branches store the grown +28. Only the below-32 branch also calls
            // TE1_DestroyEntity on this entity.
            if (c.V1 == 0u)
            {
                a.WriteU16(c.S0 + 28u, (ushort) (c.V0));
            }
            else
            {
                a.WriteU16(c.S0 + 28u, (ushort) (c.V0));
                c.A0 = c.S0;
                c.RA = 2149435736u;
                TE1_DestroyEntity(c, m);
            }

            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DC96C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            // S0–S3 and RA are saved in a 40-byte frame because S0, S1 and S3 are used as scratch
            // across the calls below, and S2 holds the entity.
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU8(c.S2 + 176u);
            // +22 becomes 363 when the +176 byte is nonzero, otherwise 542.
            if (c.V0 != 0u)
            {
                c.V0 = 363u;
            }
            else
            {
                c.V0 = 363u;
                c.V0 = 542u;
            }

            a.WriteU16(c.S2 + 22u, (ushort) (c.V0));
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            // When bit 256 of the +52 flags is set and the step is below 16, the dispatched
            // routine is called with 16 before the step is read again at +44.
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V0 = (c.V0 < 16u) ? 1u : 0;
                if (c.V0 != 0u)
                {
                    c.A0 = 16u;
                    c.RA = 2149435856u;
                    Dispatcher.Call(c, m, 2149336440u);
                }
            }

            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = (c.V1 < 17u) ? 1u : 0;
            // Steps 0–16 index a 4-byte-entry table at 2149318656-4448. Each entry is a code
            // address matched to a label below, and any address not listed goes through
            // Dispatcher.Call. Steps of 17 and above skip straight to the shared tail.
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L11;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 4448u);
                switch (c.V0) {
                    case 2149435900u: goto L0;
                    case 2149436036u: goto L1;
                    case 2149436060u: goto L2;
                    case 2149436252u: goto L4;
                    case 2149436584u: goto L7;
                    case 2149436844u: goto L11;
                    default: Dispatcher.Call(c, m, c.V0); break;
                }
            }

            return;

            // Step 0: applies the init data at 2149056512+2900, sets +86 to +48 plus 1, and uses
            // +86 to index 4-byte records at 2149318656-6016. Bytes 0 and 1 are sign-extended into
            // +16 and +18, and bytes 2 and 3 go to +70 and +71. The step then becomes 1. The tail
            // runs on this same call and rewrites +16, +18, +70 and +71.
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2900u;
            c.RA = 2149435916u;
            TE1_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 6016u;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 86u, (ushort) (c.V0));
            c.V0 = a.ReadU8(c.S2 + 25u);
            c.V1 = (uint) ((short) (a.ReadU16(c.S2 + 86u)));
            c.V0 = c.V0 | 4u;
            c.V1 = c.V1 << 2;
            c.A0 = c.V1 + c.A0;
            a.WriteU8(c.S2 + 25u, (byte) (c.V0));
            c.V0 = a.ReadU8(c.A0);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint) ((int) (c.V0) >> 24);
            a.WriteU16(c.S2 + 16u, (ushort) (c.V0));
            c.V0 = a.ReadU8(c.A0);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint) ((int) (c.V0) >> 24);
            a.WriteU16(c.S2 + 18u, (ushort) (c.V0));
            c.V0 = a.ReadU8(c.A0);
            a.WriteU8(c.S2 + 70u, (byte) (c.V0));
            c.V1 = a.ReadU8(c.A0 + 1u);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 60u, (ushort) (0));
            a.WriteU16(c.S2 + 44u, (ushort) (c.V0));
            a.WriteU8(c.S2 + 71u, (byte) (c.V1));
            goto L11;

            L1:
            c.V0 = a.ReadU8(c.S2 + 150u);
            if (c.V0 == 0u)
            {
                goto L11;
            }

            a.WriteU8(c.S2 + 150u, (byte) (0));
            goto L3;

            L2:
            c.RA = 2149436068u;
            func_801C3A98(c, m);
            c.A0 = c.S2 + 30u;
            c.A1 = 0u;
            c.A2 = 8u;
            c.RA = 2149436084u;
            // The first argument points at this entity's +30 halfword. The arguments 0 and 8 are
            // the same kind of target and amount that the step-4 case passes with 256.
            func_801DBA8C(c, m);
            c.V1 = (uint) ((short) (a.ReadU16(c.S2 + 138u)));
            c.V0 = (uint) ((short) (a.ReadU16(c.S2 + 2u)));
            // dx = (short)+138 - (short)+2 and dy = (short)+142 - (short)+6. Their squares are
            // summed and passed to SquareRoot0, so S1 ends up as the distance from the entity's
            // +2/+6 to the point at +138/+142.
            c.S3 = c.V1 - c.V0;
            ulong mul0 = ((ulong) ((int) (c.S3)) * (ulong) ((int) (c.S3)));
            c.LO = (uint) (mul0);
            c.HI = (uint)((mul0) >> 32);
            c.V1 = (uint) ((short) (a.ReadU16(c.S2 + 142u)));
            c.V0 = (uint) ((short) (a.ReadU16(c.S2 + 6u)));
            c.A1 = c.LO;
            c.S0 = c.V1 - c.V0;
            ulong mul1 = ((ulong) ((int) (c.S0)) * (ulong) ((int) (c.S0)));
            c.LO = (uint) (mul1);
            c.HI = (uint)((mul1) >> 32);
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 2149436140u;
            SoTN_main.SquareRoot0(c, m);
            c.S1 = c.V0;
            c.V0 = ((int) (c.S1) < 57) ? 1u : 0;
            // The distance is clamped to 56. For example, dx=30, dy=40 gives 50, which is kept,
            // while dx=60, dy=80 gives 100, which becomes 56.
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.S1 = 56u;
            }

            // ratan2 gets dy in A0 and dx in A1, and its result is sign-extended to 16 bits before
            // it is used as the angle.
            c.A1 = c.S3;
            c.RA = 2149436168u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint) ((int) (c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = 2149436184u;
            SoTN_main.rcos(c, m);
            ulong mul2 = ((ulong) ((int) (c.S1)) * (ulong) ((int) (c.V0)));
            c.LO = (uint) (mul2);
            c.HI = (uint)((mul2) >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            // +8 and +12 receive distance*rcos and distance*rsin with no shift, so the clamped
            // length is scaled by the trig result as it stands.
            a.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149436204u;
            SoTN_main.rsin(c, m);
            ulong mul3 = ((ulong) ((int) (c.S1)) * (ulong) ((int) (c.V0)));
            c.LO = (uint) (mul3);
            c.HI = (uint)((mul3) >> 32);
            c.V1 = a.ReadU8(c.S2 + 150u);
            c.V0 = c.LO;
            // When the +150 flag is set, sound 1641 is played, the flag is cleared, and execution
            // falls into L3, which calls the dispatched routine with 3.
            if (c.V1 == 0u)
            {
                a.WriteU32(c.S2 + 12u, c.V0);
                goto L11;
            }

            a.WriteU32(c.S2 + 12u, c.V0);
            c.A0 = 1641u;
            c.RA = 2149436232u;
            TE1_PlaySfxPositional(c, m);
            a.WriteU8(c.S2 + 150u, (byte) (0));

            L3:
            c.A0 = 3u;
            c.RA = 2149436244u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L11;

            L4:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (c.V1 < 2) ? 1u : 0;
            }
            else
            {
                c.V0 = (c.V1 < 2) ? 1u : 0;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L11;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L5;
                    }

                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L11;
                    }

                    goto L6;
                }

                c.A1 = 2147942400u;
                c.A1 = c.A1 + 11912u;
                c.A0 = c.S2;
                c.RA = 2149436336u;
                TE1_GetAngleBetweenEntities(c, m);
                c.V1 = a.ReadU16(c.S2 + 46u);
                // 4096 is added to the returned angle, and the sum is stored in +144; substep 1
                // then starts on this same call.
                c.V0 = c.V0 + 4096u;
                a.WriteU16(c.S2 + 144u, (ushort) (c.V0));
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort) (c.V1));
            }

            // The target passed to func_801DBA8C is +144 minus a halfword from the table at
            // 2149318656-5916, indexed by +48, sign-extended to 16 bits, with 256 as the third
            // argument. A nonzero result advances the substep from 1 to 2 via L9.
            c.A0 = c.S2 + 30u;
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A1 = a.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 << 1;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At - 5916u);
            c.A2 = 256u;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint) ((int) (c.A1) >> 16);
            c.RA = 2149436404u;
            func_801DBA8C(c, m);
            if (c.V0 == 0u)
            {
                goto L11;
            }

            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto L9;

            L5:
            c.V0 = a.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 & 4095u;
            a.WriteU16(c.S2 + 144u, (ushort) (c.V0));
            c.V0 = a.ReadU16(c.S2 + 30u);
            c.A0 = (uint) ((short) (a.ReadU16(c.S2 + 144u)));
            c.V0 = c.V0 & 4095u;
            a.WriteU16(c.S2 + 30u, (ushort) (c.V0));
            c.RA = 2149436460u;
            SoTN_main.rcos(c, m);
            c.A0 = (uint) ((short) (a.ReadU16(c.S2 + 144u)));
            c.V0 = c.V0 << 6;
            a.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149436476u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 6;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 48u;
            a.WriteU16(c.S2 + 128u, (ushort) (c.V1));
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort) (c.V0));

            L6:
            c.RA = 2149436512u;
            func_801C3A98(c, m);
            // The countdown is tested only on its low 16 bits. Loaded with 48 in substep 2 and
            // decremented on that same call, it reaches zero on the 48th call overall, and the
            // dispatched routine is then called with 2.
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort) (c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u)
            {
                c.A0 = 2u;
                c.RA = 2149436548u;
                Dispatcher.Call(c, m, 2149336440u);
            }

            // Independently of the countdown, a (short)+6 of 225 or more also calls the dispatched
            // routine with 2.
            c.V0 = (uint) ((short) (a.ReadU16(c.S2 + 6u)));
            c.V0 = ((int) (c.V0) < 225) ? 1u : 0;
            if (c.V0 != 0u)
            {
                goto L11;
            }

            c.A0 = 2u;
            c.RA = 2149436576u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L11;

            L7:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (c.V1 < 2) ? 1u : 0;
            }
            else
            {
                c.V0 = (c.V1 < 2) ? 1u : 0;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 1617u;
                        goto L8;
                    }

                    c.A0 = 1617u;
                    goto L11;
                }

                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L11;
                }

                goto L10;

                L8:
                c.V1 = a.ReadU16(c.S2 + 48u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 - c.V0;
                c.V0 = a.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S0 + 130u, (ushort) (c.V0));
                a.WriteU16(c.S2 + 60u, (ushort) (0));
                // A0 still holds 1617 from the branch above, so that is the sound played.
                c.RA = 2149436700u;
                TE1_PlaySfxPositional(c, m);
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort) (c.V0));
            }

            c.RA = 2149436724u;
            func_801C3A98(c, m);
            // +12 grows by 8192 on every call in this phase.
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14252u);
            c.V0 = c.V0 + 8192u;
            c.V1 = c.V1 & 7u;
            // A new entity is spawned only when the low 3 bits of the global word at
            // 2147745792-14252 are zero, which is 1 value in 8. The allocation searches from
            // 2148007936-11512 to 6016 bytes past it. If the allocation returns null, nothing is
            // created.
            if (c.V1 != 0u)
            {
                a.WriteU32(c.S2 + 12u, c.V0);
            }
            else
            {
                a.WriteU32(c.S2 + 12u, c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149436768u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149436792u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = 1u;
                    a.WriteU16(c.S0 + 48u, (ushort) (c.V0));
                }
            }

            // Once (short)+6 reaches 321, +86 is cleared and the substep advances from 1 to 2.
            c.V0 = (uint) ((short) (a.ReadU16(c.S2 + 6u)));
            c.V0 = ((int) (c.V0) < 321) ? 1u : 0;
            if (c.V0 != 0u)
            {
                goto L11;
            }

            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 86u, (ushort) (0));
            c.V0 = c.V0 + 1u;

            L9:
            a.WriteU16(c.S2 + 46u, (ushort) (c.V0));
            goto L11;

            L10:
            a.WriteU16(c.S2 + 86u, (ushort) (0));

            L11:
            c.V0 = (uint) ((short) (a.ReadU16(c.S2 + 30u)));
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU8(c.S2 + 25u);
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S2 + 25u, (byte) (c.V0));
            }
            else
            {
                a.WriteU8(c.S2 + 25u, (byte) (0));
            }

            c.A0 = 2149318656u;
            c.A0 = c.A0 - 5948u;
            // +48 selects a 2-byte record at 2149318656-5948. Byte 0, sign-extended, is the
            // radius, and byte 1 is written to both +70 and +71. The angle is +30 plus the same
            // -5916 table halfword used in the step-4 case.
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.S0 = a.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 << 1;
            c.A0 = c.V0 + c.A0;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU16(c.At - 5916u);
            c.S1 = (uint) ((sbyte) (a.ReadU8(c.A0)));
            c.V0 = a.ReadU8(c.A0 + 1u);
            c.S0 = c.S0 + c.V1;
            c.S0 = c.S0 << 16;
            c.S0 = (uint) ((int) (c.S0) >> 16);
            c.A0 = c.S0;
            a.WriteU8(c.S2 + 71u, (byte) (c.V0));
            a.WriteU8(c.S2 + 70u, (byte) (c.V0));
            c.RA = 2149436956u;
            SoTN_main.rcos(c, m);
            ulong mul4 = ((ulong) ((int) (c.S1)) * (ulong) ((int) (c.V0)));
            c.LO = (uint) (mul4);
            c.HI = (uint)((mul4) >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            // Each product is shifted right by 12. For example, a radius of 16 with rcos returning
            // 4096 stores 16 in +16.
            c.V0 = (uint) ((int) (c.V0) >> 12);
            a.WriteU16(c.S2 + 16u, (ushort) (c.V0));
            c.RA = 2149436980u;
            SoTN_main.rsin(c, m);
            ulong mul5 = ((ulong) ((int) (c.S1)) * (ulong) ((int) (c.V0)));
            c.LO = (uint) (mul5);
            c.HI = (uint)((mul5) >> 32);
            c.V0 = c.LO;
            c.V0 = (uint) ((int) (c.V0) >> 12);
            a.WriteU16(c.S2 + 18u, (ushort) (c.V0));
            c.RA = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
