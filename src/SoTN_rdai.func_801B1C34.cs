/*
 * Four entity routines each take an entity pointer in A0, keep it in S0 across calls, hold S0, RA
 * (and S1 where used) in a stack frame, and branch on the halfword step counter at entity offset
 * 0x2C. func_801B1C34 prints three values and, at step 1, tests a derived 16-bit position against
 * a limit picked through a jump table; on a match it writes that limit and may adjust a counter in
 * shared memory, then bumps the step so the trigger fires once. The other three, at step 0, call
 * RDAI_InitializeEntity, add 0x20 to the halfword at offset 0x6, request 52-byte records through a
 * function pointer stored at 0x8003C7B8, and destroy the entity when that returns -1.
 * func_801B20CC and func_801B225C then fill a linked chain of records with coordinates built from
 * the entity's position, while func_801B240C fills one record with fixed values and writes two
 * three-byte groups of constants.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai
{
    /// <summary>
    /// Runs every frame for one entity. Step 0 sets it up, step 1 runs a one-shot trigger, and any
    /// other step only prints. The three prints run on every step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B1C34(CpuContext c, IMemory m)
    {
        // The cast is explicit, so any IMemory that is not a PSMemory throws here.
        PSMemory memory = (PSMemory)m;
        // Opens a 0x20-byte frame: S0 at +0x10, S1 at +0x14, RA at +0x18, reloaded in the same
        // layout at L15.
        c.SP -= 0x20u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        // S0 keeps the entity pointer because the argument registers are rebuilt for each call
        // below.
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x18u, c.RA);
        memory.WriteU32(c.SP + 0x14u, c.S1);
        // S1 is the halfword at 0x30, sign-extended, so 0xFFFF becomes 0xFFFFFFFF and later fails
        // the unsigned below-15 index check.
        c.S1 = (uint)(short)memory.ReadU16(c.S0 + 0x30u);
        // Each print call takes a format address in A0 and one value in A1. A0 is rebuilt before
        // every call because argument registers are not kept across calls.
        c.A0 = 0x801B0000u;
        c.A0 += 0x1018u;
        c.A1 = c.S1;
        // RA is loaded with the address the call returns to, as the callee would see it.
        c.RA = 0x801B1C5Cu;
        SoTN_main.FntPrint(c, m);
        // The second and third prints show the words at 0x800730B0 and 0x800730B8, the same
        // counters some trigger handlers below increment and decrement.
        c.A1 = 0x80070000u;
        c.A1 = memory.ReadU32(c.A1 + 0x30B0u);
        c.A0 = 0x801B0000u;
        c.A0 += 0x1024u;
        c.RA = 0x801B1C74u;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x80070000u;
        c.A1 = memory.ReadU32(c.A1 + 0x30B8u);
        c.A0 = 0x801B0000u;
        c.A0 += 0x1030u;
        c.RA = 0x801B1C8Cu;
        SoTN_main.FntPrint(c, m);
        // A0 becomes halfword 0x800973F0 minus (halfword 0x80072F9C minus halfword 0x800733DA).
        // For example, 0x200 - (0x50 - 0x10) gives 0x1C0. The handlers use only its low 16 bits,
        // sign-extended.
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU16(c.V0 + 0x2F9Cu);
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU16(c.V1 + 0x33DAu);
        c.A0 = 0x80090000u;
        c.A0 = memory.ReadU16(c.A0 + 0x73F0u);
        c.V0 -= c.V1;
        // Step counter: 0 runs setup, 1 runs the trigger checks, and anything else goes straight
        // to the exit.
        c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V1 == 0u)
        {
            // A0 is computed in both branches so it is ready for the step 1 path. On step 0 the
            // setup argument replaces it.
            c.A0 -= c.V0;
        }
        else
        {
            c.A0 -= c.V0;
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L15;
            }

            goto L0;
        }

        // Step 0 setup passes 0x8018083C to RDAI_InitializeEntity, then sets 0x56 to 1, 0x54 to 0
        // and 0x24 to 0xB0. This path does not write the step counter itself.
        c.A0 = 0x80180000u;
        c.A0 += 0x83Cu;
        c.RA = 0x801B1CDCu;
        RDAI_InitializeEntity(c, m);
        c.V0 = 1u;
        memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
        c.V0 = 0xB0u;
        memory.WriteU16(c.S0 + 0x54u, (ushort)0);
        memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
        goto L15;

        // The trigger path takes the entity's halfword at 0x6 minus the halfword at 0x800733DE,
        // truncates the result to a signed 16-bit value, and makes it absolute.
        L0:
        c.V0 = memory.ReadU16(c.S0 + 0x6u);
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU16(c.V1 + 0x33DEu);
        c.V0 -= c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }

        // Because of the second sign extension, a difference of -0x8000 is still -0x8000 after
        // negation, so it counts as within range.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Only a distance below 0x30 continues. A difference of -0x20 becomes 0x20 and passes;
        // 0x30 exits.
        c.V0 = (uint)(((int)c.V0 < 0x30) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = 0x00040000u;
        }
        else
        {
            c.V1 = 0x00040000u;
            c.V0 = 0x80070000u;
            // When bit 0x40000 of the word at 0x80072F2C is set, the word at 0x800733E0 is cleared
            // and nothing else happens this frame.
            c.V0 = memory.ReadU32(c.V0 + 0x2F2Cu);
            c.V0 &= c.V1;
            if (c.V0 == 0u)
            {
                // The index check is unsigned, so negative parameters fail along with 15 and
                // above, and the method exits without a trigger.
                c.V0 = (uint)((c.S1 < 0xFu) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.S1 < 0xFu) ? 1 : 0);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x33E0u, 0u);
                goto L15;
            }

            if (c.V0 == 0u)
            {
                c.V0 = c.S1 << 0x2;
            }
            else
            {
                // Indices 0 to 14 read a word from 0x801B1040 + 4*S1. The switch matches that word
                // against the twelve handler addresses below.
                c.V0 = c.S1 << 0x2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 0x1040u);
                uint __selector = c.V0;
                switch (__selector)
                {
                    case 0x801B1D78u:
                    {
                        goto L1;
                    }

                    case 0x801B1DB4u:
                    {
                        goto L2;
                    }

                    case 0x801B1E04u:
                    {
                        goto L3;
                    }

                    case 0x801B1E54u:
                    {
                        goto L4;
                    }

                    case 0x801B1E90u:
                    {
                        goto L5;
                    }

                    case 0x801B1ECCu:
                    {
                        goto L6;
                    }

                    case 0x801B1F08u:
                    {
                        goto L7;
                    }

                    case 0x801B1F44u:
                    {
                        goto L8;
                    }

                    case 0x801B1F80u:
                    {
                        goto L9;
                    }

                    case 0x801B1FD0u:
                    {
                        goto L10;
                    }

                    case 0x801B200Cu:
                    {
                        goto L11;
                    }

                    case 0x801B205Cu:
                    {
                        goto L12;
                    }

                    default:
                    {
                        // A table value outside the twelve known addresses is run through the
                        // dispatcher as a jump target, and this method returns right after that
                        // call.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }

                // Handlers come in two shapes. L1, L5, L6, L8, L10 and L12 act only when both A0
                // and the word at 0x800973F0 are below their limit; the rest act only when both
                // are above theirs. A failed test exits with the step unchanged, so the test runs
                // again next frame.
                L1:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x180) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L15;
                }

                // The second test reads the full 32-bit word at 0x800973F0, not the halfword used
                // to build A0, and compares it as signed.
                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x180) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = 0x180u;
                    goto L15;
                }

                // Limit 0x180: the shared tail at L13 stores it at 0x800730C0 and increments the
                // counter at 0x800730B0. L10 does exactly the same.
                c.V1 = 0x180u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B0u);
                goto L13;

                // A0 = 0x281 or more passes. A value of exactly 0x280 exits, so the limit must be
                // strictly exceeded.
                L2:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = 0x280u;
                    goto L15;
                }

                // Stores 0x280 at 0x800730C8 and decrements the counter at 0x800730B8 before
                // bumping the step. L9 and L11 repeat this, and L3 does the same with 0x300.
                c.V1 = 0x280u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B8u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C8u, c.V1);
                c.V0 -= 0x1u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30B8u, c.V0);
                goto L14;

                L3:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x301) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x301) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = 0x300u;
                    goto L15;
                }

                c.V1 = 0x300u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B8u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C8u, c.V1);
                c.V0 -= 0x1u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30B8u, c.V0);
                goto L14;

                // Limit 0x480: stores it at 0x800730C8 but leaves both counters alone.
                L4:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x481) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x481) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x480u;
                    goto L15;
                }

                c.V0 = 0x480u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C8u, c.V0);
                goto L14;

                // Limit 0x80 from below: stores 0x80 at 0x800730C0 with no counter change. L6 and
                // L8 are identical.
                L5:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x80) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x80) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x80u;
                    goto L15;
                }

                c.V0 = 0x80u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C0u, c.V0);
                goto L14;

                L6:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x80) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x80) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x80u;
                    goto L15;
                }

                c.V0 = 0x80u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C0u, c.V0);
                goto L14;

                // Like L2 with 0x280, but without the counter decrement.
                L7:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x280u;
                    goto L15;
                }

                c.V0 = 0x280u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C8u, c.V0);
                goto L14;

                L8:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x80) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x80) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x80u;
                    goto L15;
                }

                c.V0 = 0x80u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C0u, c.V0);
                goto L14;

                L9:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = 0x280u;
                    goto L15;
                }

                c.V1 = 0x280u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B8u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C8u, c.V1);
                c.V0 -= 0x1u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30B8u, c.V0);
                goto L14;

                L10:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x180) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x180) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = 0x180u;
                    goto L15;
                }

                c.V1 = 0x180u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B0u);
                goto L13;

                L11:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x281) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = 0x280u;
                    goto L15;
                }

                c.V1 = 0x280u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B8u);
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C8u, c.V1);
                c.V0 -= 0x1u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30B8u, c.V0);
                goto L14;

                // Like L1 with the limit lowered to 0x100.
                L12:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    goto L15;
                }

                c.V0 = 0x80090000u;
                c.V0 = memory.ReadU32(c.V0 + 0x73F0u);
                c.V0 = (uint)(((int)c.V0 < 0x100) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = 0x100u;
                    goto L15;
                }

                c.V1 = 0x100u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x30B0u);

                // Shared tail for L1, L10 and L12: V1 holds the limit and V0 the counter read from
                // 0x800730B0.
                L13:
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30C0u, c.V1);
                c.V0 = c.V0 + 0x1u;
                c.At = 0x80070000u;
                memory.WriteU32(c.At + 0x30B0u, c.V0);

                // Moving the step from 1 to 2 makes every later frame skip the checks, so
                // whichever handler passes fires only once.
                L14:
                c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
                c.V0 = c.V0 + 0x1u;
                memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            }
        }

        // The exit path reloads RA, S1 and S0 from the frame and pops its 0x20 bytes.
        L15:
        c.RA = memory.ReadU32(c.SP + 0x18u);
        c.S1 = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }

    /// <summary>
    /// On step 0 only, builds an entity drawn with two linked 52-byte records; any later step just
    /// restores the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B20CC(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Frame of 0x18 bytes, holding S0 at +0x10 and RA at +0x14.
        c.SP = c.SP - 0x18u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            // Passes 0x80180818 to RDAI_InitializeEntity, the same value the two routines below
            // use.
            c.A0 = c.A0 + 0x818u;
            c.RA = 0x801B20FCu;
            RDAI_InitializeEntity(c, m);
            c.V0 = memory.ReadU16(c.S0 + 0x6u);
            c.A0 = 0x4u;
            // Adds 0x20 to the halfword at 0x6 before the records are placed, so the row values
            // below use the moved value.
            c.V0 = c.V0 + 0x20u;
            memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            // Calls through the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 2, a
            // request for two records. V0 comes back as a record index.
            c.V0 = memory.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x2u;
            c.RA = 0x801B2120u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            // A result of -1 after 16-bit sign extension means no records; the entity is destroyed
            // and the method exits.
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 0x1;
            }
            else
            {
                c.V0 = c.A1 << 0x1;
                c.A0 = c.S0;
                c.RA = 0x801B213Cu;
                DestroyEntity_rdai(c, m);
                goto L1;
            }

            // Index times 52, built as ((i*2 + i)*4 + i)*4. Index 3 gives 0x9C, so the first
            // record sits at 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            c.A3 = 0x0u;
            c.T3 = 0x0Fu;
            c.T2 = 0x43u;
            c.T1 = 0xA3u;
            c.T0 = 0xFFFFFFB0u;
            c.A2 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
            c.V0 = memory.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x00800000u;
            // Stores the index at 0x64 and the record address at 0x7C, and sets bit 0x00800000 in
            // the word at 0x34.
            memory.WriteU32(c.S0 + 0x64u, c.A1);
            memory.WriteU32(c.S0 + 0x7Cu, c.A0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S0 + 0x34u, c.V0);
            // Fills one record per pass for two passes, following the pointer in each record's
            // first word to the next record.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = 0x74u;
                memory.WriteU16(c.A0 + 0xEu, (ushort)c.V0);
                c.V0 = c.A2;
                memory.WriteU16(c.A0 + 0x1Au, (ushort)c.T3);
                c.V1 = memory.ReadU8(c.S0 + 0x30u);
                // A1 = 16 times the pass number, so the second record is 0x10 narrower and its
                // first byte value is 0x10 lower.
                c.A1 = c.A3 << 0x4;
                memory.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                memory.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                c.V0 = 0x73u;
                // Bytes +0xC/+0x24 get 0x73 - A1 - the low byte at entity 0x30, and +0x18/+0x30
                // get that plus T0. With a zero byte, pass 0 gives 0x73 and 0x23, and pass 1 gives
                // 0x63 and 0x23.
                c.V0 = c.V0 - c.A1;
                memory.WriteU8(c.A0 + 0x19u, (byte)c.T2);
                memory.WriteU8(c.A0 + 0xDu, (byte)c.T2);
                memory.WriteU8(c.A0 + 0x31u, (byte)c.T1);
                memory.WriteU8(c.A0 + 0x25u, (byte)c.T1);
                c.V0 = c.V0 - c.V1;
                c.V1 = c.V0 + c.T0;
                memory.WriteU8(c.A0 + 0x24u, (byte)c.V0);
                memory.WriteU8(c.A0 + 0xCu, (byte)c.V0);
                memory.WriteU8(c.A0 + 0x30u, (byte)c.V1);
                memory.WriteU8(c.A0 + 0x18u, (byte)c.V1);
                // A nonzero halfword at 0x30 extends the chain toward larger x (x, x+0x50,
                // x+0x90); zero extends it toward smaller x (x, x-0x50, x-0x90).
                c.V0 = memory.ReadU16(c.S0 + 0x30u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A2 + 0x50u;
                }
                else
                {
                    c.V0 = c.A2 + 0x50u;
                    c.A2 = c.V0 - c.A1;
                    goto L0;
                }

                c.V0 = c.A2 - 0x50u;
                c.A2 = c.V0 + c.A1;
                L0:
                c.A3 = c.A3 + 0x1u;
                c.V0 = c.A2;
                // The new x becomes this record's far edge at +0x14/+0x2C and the next pass's near
                // edge at +0x8/+0x20.
                memory.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
                memory.WriteU16(c.A0 + 0x14u, (ushort)c.V0);
                c.V1 = memory.ReadU16(c.S0 + 0x6u);
                c.V0 = 0xA0u;
                memory.WriteU16(c.A0 + 0x26u, (ushort)c.V0);
                c.V0 = 0x2u;
                memory.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
                // +0xA/+0x16 take the updated halfword at 0x6, and +0x22/+0x2E take 0x60 less.
                c.V0 = c.V1 - 0x60u;
                memory.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
                memory.WriteU16(c.A0 + 0x22u, (ushort)c.V0);
                c.V0 = (uint)(((int)c.A3 < 0x2) ? 1 : 0);
                memory.WriteU16(c.A0 + 0x16u, (ushort)c.V1);
                memory.WriteU16(c.A0 + 0xAu, (ushort)c.V1);
                // Follows the link in the record's first word before the loop test, so each pass
                // writes a different record.
                c.A0 = memory.ReadU32(c.A0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.T0 = c.T0 + 0x10u;
            }

            c.T0 = c.T0 + 0x10u;
        }

        L1:
        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// On step 0 only, builds a grid of records three columns wide and as many rows as the low four
    /// bits of the halfword at 0x30; later steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B225C(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Frame of 0x28 bytes: S0 at +0x18, S1 at +0x1C, RA at +0x20.
        c.SP = c.SP - 0x28u;
        memory.WriteU32(c.SP + 0x18u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x20u, c.RA);
        memory.WriteU32(c.SP + 0x1Cu, c.S1);
        c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x818u;
            c.RA = 0x801B2290u;
            RDAI_InitializeEntity(c, m);
            c.A0 = 0x4u;
            c.V0 = memory.ReadU16(c.S0 + 0x6u);
            c.V1 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 + 0x20u;
            // S1 is the row count, 0 to 15, and the request A1 is 3*S1. A value of 0x0102 at
            // offset 0x30 gives 2 rows and asks for 6 records.
            c.S1 = c.V1 & 0xFu;
            c.A1 = c.S1 << 0x1;
            memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3848u);
            c.A1 = c.A1 + c.S1;
            c.RA = 0x801B22C0u;
            // Same allocator call as in func_801B20CC, with A0 = 4 and A1 = 3 * rows. A -1 result
            // destroys the entity.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 0x1;
            }
            else
            {
                c.V0 = c.A1 << 0x1;
                c.A0 = c.S0;
                c.RA = 0x801B22DCu;
                DestroyEntity_rdai(c, m);
                goto L1;
            }

            // Same 52-byte record addressing from 0x80086FEC.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 0x34u);
            c.T5 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
            c.V1 = 0x00800000u;
            memory.WriteU32(c.S0 + 0x64u, c.A1);
            memory.WriteU32(c.S0 + 0x7Cu, c.A0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S0 + 0x34u, c.V0);
            // T0 starts at the updated, sign-extended halfword 0x6 and drops by 0x3D per row, so
            // rows stack toward smaller values.
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
            // With zero rows the allocator is still called and the index stored, but no record is
            // written.
            if (c.S1 == 0u)
            {
                c.T2 = 0x0u;
            }
            else
            {
                c.T2 = 0x0u;
                c.T4 = 0xC1u;
                c.T3 = 0xFEu;
                c.T0 = c.V0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each row has three columns 0x3D wide, starting from the x at entity 0x2. T1
                    // is the row's other edge, 0x3D below T0.
                    c.A3 = 0x0u;
                    c.T1 = c.T0 - 0x3Du;
                    c.A1 = c.T5;
                    c.A2 = c.A1;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = 0x0Fu;
                        memory.WriteU16(c.A0 + 0x1Au, (ushort)c.V0);
                        c.V0 = 0xC8u;
                        memory.WriteU16(c.A0 + 0xEu, (ushort)c.V0);
                        memory.WriteU8(c.A0 + 0x24u, (byte)c.T4);
                        memory.WriteU8(c.A0 + 0xCu, (byte)c.T4);
                        memory.WriteU8(c.A0 + 0x30u, (byte)c.T3);
                        memory.WriteU8(c.A0 + 0x18u, (byte)c.T3);
                        memory.WriteU8(c.A0 + 0x19u, (byte)c.T4);
                        memory.WriteU8(c.A0 + 0xDu, (byte)c.T4);
                        memory.WriteU8(c.A0 + 0x31u, (byte)c.T3);
                        memory.WriteU8(c.A0 + 0x25u, (byte)c.T3);
                        // Bit 0x100 of the halfword at 0x30 sets the column direction. When it is
                        // clear, columns run x..x-0x3D and onward, so x = 0x80 gives edges 0x80,
                        // 0x43, 0x06, -0x37. When it is set, they run x..x+0x3D, x+0x3D..x+0x7A,
                        // and so on.
                        c.V0 = memory.ReadU16(c.S0 + 0x30u);
                        c.V0 = c.V0 & 0x100u;
                        if (c.V0 == 0u)
                        {
                            c.V1 = c.A2 + 0x3Du;
                        }
                        else
                        {
                            c.V1 = c.A2 + 0x3Du;
                            c.V0 = c.A2;
                            goto L0;
                        }

                        c.V1 = c.A1 - 0x3Du;
                        c.V0 = c.A1;
                        L0:
                        memory.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                        memory.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                        memory.WriteU16(c.A0 + 0x2Cu, (ushort)c.V1);
                        memory.WriteU16(c.A0 + 0x14u, (ushort)c.V1);
                        c.A1 = c.A1 - 0x3Du;
                        c.A3 = c.A3 + 0x1u;
                        c.V0 = c.T0;
                        memory.WriteU16(c.A0 + 0x16u, (ushort)c.V0);
                        memory.WriteU16(c.A0 + 0xAu, (ushort)c.V0);
                        c.V0 = 0xA0u;
                        memory.WriteU16(c.A0 + 0x26u, (ushort)c.V0);
                        c.V0 = 0x2u;
                        memory.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
                        // Three passes fill one row. The first-word links carry on across rows, so
                        // the chain is walked row by row.
                        c.V0 = (uint)(((int)c.A3 < 0x3) ? 1 : 0);
                        memory.WriteU16(c.A0 + 0x2Eu, (ushort)c.T1);
                        memory.WriteU16(c.A0 + 0x22u, (ushort)c.T1);
                        c.A0 = memory.ReadU32(c.A0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }

                        c.A2 = c.A2 + 0x3Du;
                    }

                    c.A2 = c.A2 + 0x3Du;
                    c.T2 = c.T2 + 0x1u;
                    // The row loop runs S1 times, using a signed compare.
                    c.V0 = (uint)(((int)c.T2 < (int)c.S1) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.T0 = c.T0 - 0x3Du;
                }

                c.T0 = c.T0 - 0x3Du;
            }
        }

        L1:
        c.RA = memory.ReadU32(c.SP + 0x20u);
        c.S1 = memory.ReadU32(c.SP + 0x1Cu);
        c.S0 = memory.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x28u;
    }

    /// <summary>
    /// Handles steps 0 and 1. Step 0 sets up one record and then, like step 1, writes two
    /// three-byte groups; other steps return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B240C(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP -= 0x18u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V1 == 0u)
        {
            c.V0 = 0x1u;
        }
        else
        {
            c.V0 = 0x1u;
            // At step 1, A0 is set to 0x10 and control jumps straight to the byte writes at L0.
            if (c.V1 == c.V0)
            {
                c.A0 = 0x10u;
                goto L0;
            }

            c.A0 = 0x10u;
            goto L1;
        }

        c.A0 = 0x80180000u;
        c.A0 += 0x818u;
        c.RA = 0x801B244Cu;
        RDAI_InitializeEntity(c, m);
        c.V0 = memory.ReadU16(c.S0 + 0x6u);
        c.A0 = 0x3u;
        c.V0 = c.V0 + 0x20u;
        memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
        c.V0 = 0x80040000u;
        c.V0 = memory.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x1u;
        c.RA = 0x801B2470u;
        // Allocator call with A0 = 3 and A1 = 1 asks for one record. A -1 result destroys the
        // entity, as in the other setups.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.V1 != c.V0)
        {
            c.V0 = c.V1 << 0x1;
        }
        else
        {
            c.V0 = c.V1 << 0x1;
            c.A0 = c.S0;
            c.RA = 0x801B248Cu;
            DestroyEntity_rdai(c, m);
            goto L1;
        }

        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 0x2;
        // Stores the index at 0x64, the record address at 0x7C, and sets bit 0x00800000 at 0x34,
        // as above.
        memory.WriteU32(c.S0 + 0x64u, c.V1);
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.V0 = c.V0 + c.V1;
        c.V1 = memory.ReadU32(c.S0 + 0x34u);
        c.A0 = 0x00800000u;
        memory.WriteU32(c.S0 + 0x7Cu, c.V0);
        c.V1 = c.V1 | c.A0;
        memory.WriteU32(c.S0 + 0x34u, c.V1);
        c.V1 = 0x30u;
        // Bytes +4 to +6 get 0x30, 0x20 and 0x50. The whole word at +4 is then copied to +0x10,
        // +0x1C and +0x28, so those slots repeat the same four bytes.
        memory.WriteU8(c.V0 + 0x4u, (byte)c.V1);
        c.V1 = 0x20u;
        memory.WriteU8(c.V0 + 0x5u, (byte)c.V1);
        c.V1 = 0x50u;
        memory.WriteU8(c.V0 + 0x6u, (byte)c.V1);
        c.A0 = memory.ReadU32(c.V0 + 0x4u);
        c.A1 = memory.ReadU32(c.V0 + 0x4u);
        c.A2 = memory.ReadU32(c.V0 + 0x4u);
        // Unlike the two routines above, these halfwords are fixed values and do not depend on the
        // entity's position.
        c.V1 = 0x90u;
        memory.WriteU16(c.V0 + 0x14u, (ushort)c.V1);
        memory.WriteU16(c.V0 + 0x2Eu, (ushort)c.V1);
        memory.WriteU16(c.V0 + 0x22u, (ushort)c.V1);
        c.V1 = 0x5Eu;
        memory.WriteU16(c.V0 + 0x8u, (ushort)0);
        memory.WriteU16(c.V0 + 0xAu, (ushort)0);
        memory.WriteU16(c.V0 + 0x16u, (ushort)0);
        memory.WriteU16(c.V0 + 0x2Cu, (ushort)0);
        memory.WriteU16(c.V0 + 0x20u, (ushort)0);
        memory.WriteU16(c.V0 + 0x26u, (ushort)c.V1);
        memory.WriteU16(c.V0 + 0x32u, (ushort)0);
        memory.WriteU32(c.V0 + 0x10u, c.A0);
        memory.WriteU32(c.V0 + 0x1Cu, c.A1);
        memory.WriteU32(c.V0 + 0x28u, c.A2);
        c.A0 = 0x10u;
        // Writes 0x10, 0x08, 0x38 to 0x8003CB25 to 0x8003CB27, and the same three bytes to
        // 0x80054319 to 0x8005431B. This runs once after setup and again on every step 1 frame.
        L0:
        c.V1 = 0x8u;
        c.V0 = 0x38u;
        c.At = 0x80040000u;
        memory.WriteU8(c.At - 0x34DBu, (byte)c.A0);
        c.At = 0x80040000u;
        memory.WriteU8(c.At - 0x34DAu, (byte)c.V1);
        c.At = 0x80040000u;
        memory.WriteU8(c.At - 0x34D9u, (byte)c.V0);
        c.At = 0x80050000u;
        memory.WriteU8(c.At + 0x4319u, (byte)c.A0);
        c.At = 0x80050000u;
        memory.WriteU8(c.At + 0x431Au, (byte)c.V1);
        c.At = 0x80050000u;
        memory.WriteU8(c.At + 0x431Bu, (byte)c.V0);
        // Destroyed entities and steps above 1 reach here without the byte writes.
        L1:
        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
}
