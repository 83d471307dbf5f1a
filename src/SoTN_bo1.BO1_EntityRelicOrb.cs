/*
 * Runs one frame of a state machine for the entity record whose address arrives in A0. The step
 * halfword at +44 selects one of ten 32-bit code addresses from a fixed table, and a comparison
 * tree jumps to the matching block in this method. The blocks claim a free slot, request a chain
 * of 52-byte records linked through their word at +0, render byte strings into a scratch buffer
 * through BO1_BlitChar, hand that buffer to LoadTPage, move and dim records over fixed frame
 * counts, or destroy the entity. Several blocks advance the step when they finish. Blocks ending
 * at the per-frame tail also run BO1_BlinkItem while the step is below 2, spawn short-lived
 * records further along the chain, and fade them. A second group of blocks works through the
 * record held in S0 and uses its fields at +124 to +134.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Takes the CPU state c and memory m. The S1-based blocks keep the entity record in S1,
        /// and the record index stored at +100 links every block to the same record chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityRelicOrb(CpuContext c, IMemory m)
        {
            // Every access below goes through PSMemory, so m must be that type, otherwise the cast
            // throws InvalidCastException.
            PSMemory a = (PSMemory)m;
            // Reserves an 80-byte frame. S0 is saved at 48, S1 at 52, S2–S5 at 56–68 and RA at 72,
            // and the S1-based exit at L23 reloads them from these slots.
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 52u, c.S1);
            // S1 is saved first and then receives the entity address, which the S1-based blocks
            // use for all their field accesses.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S5);
            a.WriteU32(c.SP + 64u, c.S4);
            a.WriteU32(c.SP + 60u, c.S3);
            a.WriteU32(c.SP + 56u, c.S2);
            a.WriteU32(c.SP + 48u, c.S0);
            // V0 holds the parameter halfword at +48 and V1 holds the step at +44. The parameter's
            // top bit is masked off, so S4 ranges from 0 to 32767 and indexes the per-parameter
            // tables used later.
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.S4 = c.V0 & 32767u;
            }
            else
            {
                c.S4 = c.V0 & 32767u;
                // For steps 1 to 4, a nonzero byte at +72 rewrites the step as 5 and rereads it,
                // so the table lookup uses entry 5. Step 0 and steps of 5 or more skip this check.
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                    goto L0;
                }
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                c.V0 = a.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 44u);
                }
            }
            // V0 is 1 only when the step can index the ten-entry table. Steps 10 and above skip
            // every block and go straight to the per-frame tail at L19.
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
L0:
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L19;
            }
            // Each table entry is a 32-bit address, so the step is scaled by 4. For example, step
            // 3 reads the word at the base plus 3144 + 12.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 3144u);
            uint stateDispatch_1 = c.V0;
            // The known addresses are compared, not called, so each matching block runs inline in
            // this method's frame and with its registers.
            if (stateDispatch_1 <= 2149244940u)
            {
                if (stateDispatch_1 <= 2149244116u)
                {
                    if (stateDispatch_1 == 2149243556u)
                    {
                        goto L1;
                    }
                    if (stateDispatch_1 == 2149244020u)
                    {
                        goto L5;
                    }
                    if (stateDispatch_1 == 2149244116u)
                    {
                        goto L6;
                    }
                }
                else
                {
                    if (stateDispatch_1 == 2149244564u)
                    {
                        goto L10;
                    }
                    if (stateDispatch_1 == 2149244764u)
                    {
                        goto L11;
                    }
                    if (stateDispatch_1 == 2149244940u)
                    {
                        goto L12;
                    }
                }
            }
            else
            {
                if (stateDispatch_1 <= 2149246548u)
                {
                    if (stateDispatch_1 == 2149245316u)
                    {
                        goto L16;
                    }
                    if (stateDispatch_1 == 2149245668u)
                    {
                        goto L19;
                    }
                    if (stateDispatch_1 == 2149246548u)
                    {
                        goto L24;
                    }
                }
                else
                {
                    if (stateDispatch_1 <= 2149247252u)
                    {
                        if (stateDispatch_1 == 2149246776u)
                        {
                            goto L25;
                        }
                        if (stateDispatch_1 == 2149247252u)
                        {
                            goto L27;
                        }
                    }
                    else
                    {
                        if (stateDispatch_1 == 2149247468u)
                        {
                            goto L28;
                        }
                        if (stateDispatch_1 == 2149247728u)
                        {
                            goto L31;
                        }
                    }
                }
            }
            // A table value that matches none of the known addresses is passed to Dispatcher.Call,
            // and the method returns right after that call.
            Dispatcher.Call(c, m, c.V0);
            return;
// Setup block. If bit 0 is set in the byte for S4 in the table at the base + 31076, the entity
// goes straight to DestroyEntity_bo1 at L17 and none of the setup runs.
L1:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto L17;
            }
            // BO1_InitializeEntity receives the address of a fixed initialiser record in A0. The
            // writes that follow assume S1 still holds the entity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2712u;
            c.S0 = 0u;
            c.RA = 2149243604u;
            BO1_InitializeEntity(c, m);
            // S5 is the base of a 31-entry halfword slot table. The loop stops at the first zero
            // entry and leaves S0 at its index, or leaves S0 at 31 when every entry is nonzero.
            c.S5 = 2149253120u;
            c.S5 = c.S5 + 9084u;
            c.V0 = c.S0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Shifting S0 left by 16 and then arithmetically right by 15 sign-extends the
                // 16-bit index and doubles it into a byte offset. For example, index 5 gives
                // offset 10.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = a.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    goto L2;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
L2:
            c.V0 = c.S0 << 16;
            // S3 is the slot index as a signed 16-bit value. A value of 31 means no zero entry was
            // found; the step is then reset to 0 and the method returns.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                // Calls the routine whose address is stored below the base, with A0 = 4 and A1 =
                // 7. Its sign-extended 16-bit result S2 indexes the 52-byte record table. A result
                // of −1 also resets the step to 0 and returns.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 2149243704u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L3;
                }
                c.V1 = 8388608u;
            }
            // After either failure the step is 0, so the next call reads table entry 0 again and
            // retries the whole setup.
            a.WriteU16(c.S1 + 44u, (ushort)0);
            goto L23;
L3:
            c.V0 = a.ReadU32(c.S1 + 52u);
            a.WriteU32(c.S1 + 100u, c.S2);
            a.WriteU16(c.S1 + 140u, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16u;
            a.WriteU16(c.V0, (ushort)c.V1);
            // Reads a pointer to a table of 16-byte entries and selects entry S4. Its halfwords at
            // +8 and +10 go in A0 and A1, with the slot index in A2, to the routine whose address
            // is stored at the base − 14292.
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14256u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = a.ReadU16(c.V0 + 8u);
            c.A1 = a.ReadU16(c.V0 + 10u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149243812u;
            Dispatcher.Call(c, m, c.V0);
            // Builds S2 × 52 from shifts and adds: 2·S2 + S2 = 3·S2, times 4 gives 12·S2, plus S2
            // gives 13·S2, times 4 gives 52·S2. For example, index 10 gives offset 520 into the
            // record table at the base + 28652. The same sequence recurs wherever +100 is turned
            // into a record address.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            // The chain is walked by reading each record's pointer word at +0 until it reads 0.
            // The zero check here only guards the first record.
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 26u;
                // The first record's values come from the slot index S0. T1 = S0 + 464. T0 and A1
                // hold (S0 & 7)·16 ORed with 1 or 15. A0 and V1 hold (S0 & 24)·2 ORed with 129 or
                // 143. For slot 10 this gives T1 = 474, T0 = 33, A1 = 47, A0 = 145 and V1 = 159.
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Only the first record (A3 = 0) gets these values and +50 = 6. Every later
                    // record gets +50 = 8 instead, and every record gets +38 = 126.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        a.WriteU16(c.A2 + 50u, (ushort)c.T3);
                        goto L4;
                    }
                    a.WriteU16(c.A2 + 26u, (ushort)c.T2);
                    a.WriteU16(c.A2 + 14u, (ushort)c.T1);
                    a.WriteU8(c.A2 + 36u, (byte)c.T0);
                    a.WriteU8(c.A2 + 12u, (byte)c.T0);
                    a.WriteU8(c.A2 + 48u, (byte)c.A1);
                    a.WriteU8(c.A2 + 24u, (byte)c.A1);
                    a.WriteU8(c.A2 + 25u, (byte)c.A0);
                    a.WriteU8(c.A2 + 13u, (byte)c.A0);
                    a.WriteU8(c.A2 + 49u, (byte)c.V1);
                    a.WriteU8(c.A2 + 37u, (byte)c.V1);
                    a.WriteU16(c.A2 + 50u, (ushort)c.V0);
L4:
                    c.V0 = 126u;
                    a.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    // Moves to the next record through the pointer word; a zero pointer ends the
                    // walk.
                    c.A2 = a.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Sets the starting motion state. +12 starts at 16384, the per-frame delta at +148 is
            // −512 (stored as the unsigned value 4294966784), and +144 is a 64-frame countdown. +4
            // gets the low halfword 32768. The step at +44 is not written on this path.
            c.V0 = 4294934528u;
            a.WriteU16(c.S1 + 4u, (ushort)c.V0);
            c.V0 = 16384u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            a.WriteU16(c.S1 + 144u, (ushort)c.V0);
            c.V0 = 4294966784u;
            a.WriteU32(c.S1 + 148u, c.V0);
            goto L19;
// Oscillation block. Each call adds the delta at +148 to the 32-bit value at +12 and counts +144
// down by one. When the countdown reaches 0 it is reset to 64 and the delta is negated.
L5:
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V1 = a.ReadU16(c.S1 + 144u);
            c.A0 = a.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                a.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                // Worked example: starting from 16384 with a delta of −512, +12 reaches −16384
                // after 64 frames and returns to 16384 after 128.
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                a.WriteU16(c.S1 + 144u, (ushort)c.V1);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 148u, c.V0);
            }
            // Calls the fixed routine at 2149223788 through the dispatcher. It then writes 16
            // again into the slot entry whose index was stored at +140, the same value the setup
            // block wrote there.
            c.RA = 2149244084u;
            Dispatcher.Call(c, m, 2149223788u);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 9084u, (ushort)c.V1);
            goto L19;
// Text setup block. S0 is the masked parameter. It is passed with 8192 to the routine whose
// address is stored at the base − 14264.
L6:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 2149244144u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto L7;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.V0 = a.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                a.WriteU8(c.At + 31076u, (byte)c.V0);
            }
            c.A1 = 0u;
// Sets bit 16 (65536) of the flags at +52. Clears the area given by the halfwords 0, 256, 64 and
// 16, written at SP+32, +34, +36 and +38, by calling ClearImage with the remaining arguments zero.
L7:
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.SP + 32u, (ushort)0);
            a.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149244260u;
            SoTN_main.ClearImage(c, m);
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            // A2 addresses the record at +100 itself, not the record its pointer word leads to.
            // The loop configures exactly three records along the chain.
            c.V1 = a.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The first record gets fixed values: +7 = 6, +8 = +26 = 16, +10 = 160, +14 = 417,
                // +24 = 240, +38 = 510 and +50 = 8. The next two records get 128 in all four of
                // +8/+20/+32/+44, 167 in all four of +10/+22/+34/+46, zero in their byte triplets,
                // +38 = 509 and +50 = 17.
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    a.WriteU8(c.A2 + 7u, (byte)c.V0);
                    c.V0 = 160u;
                    a.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = 240u;
                    a.WriteU8(c.A2 + 24u, (byte)c.V0);
                    c.V0 = 417u;
                    a.WriteU16(c.A2 + 14u, (ushort)c.V0);
                    c.V0 = 510u;
                    a.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    a.WriteU16(c.A2 + 26u, (ushort)c.T0);
                    a.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    a.WriteU8(c.A2 + 12u, (byte)0);
                    a.WriteU8(c.A2 + 13u, (byte)0);
                    a.WriteU8(c.A2 + 25u, (byte)c.T0);
                    goto L9;
                }
                a.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.A2 + 44u, (ushort)c.A0);
                a.WriteU16(c.A2 + 32u, (ushort)c.A0);
                a.WriteU16(c.A2 + 20u, (ushort)c.A0);
                a.WriteU16(c.A2 + 8u, (ushort)c.A0);
                a.WriteU16(c.A2 + 46u, (ushort)c.A1);
                a.WriteU16(c.A2 + 34u, (ushort)c.A1);
                a.WriteU16(c.A2 + 22u, (ushort)c.A1);
                a.WriteU16(c.A2 + 10u, (ushort)c.A1);
                a.WriteU8(c.A2 + 40u, (byte)0);
                a.WriteU8(c.A2 + 28u, (byte)0);
                a.WriteU8(c.A2 + 16u, (byte)0);
                a.WriteU8(c.A2 + 4u, (byte)0);
                a.WriteU8(c.A2 + 41u, (byte)0);
                a.WriteU8(c.A2 + 29u, (byte)0);
                a.WriteU8(c.A2 + 17u, (byte)0);
                a.WriteU8(c.A2 + 5u, (byte)0);
                a.WriteU8(c.A2 + 42u, (byte)0);
                a.WriteU8(c.A2 + 30u, (byte)0);
                a.WriteU8(c.A2 + 18u, (byte)0);
                // Record 1 gets 128 in its bytes at +6, +18, +30 and +42. Record 2 gets 128 at +5,
                // +17, +29 and +41 instead. This is the only difference between them.
                if (c.A3 != c.V0)
                {
                    a.WriteU8(c.A2 + 6u, (byte)0);
                }
                else
                {
                    a.WriteU8(c.A2 + 6u, (byte)0);
                    a.WriteU8(c.A2 + 42u, (byte)c.A0);
                    a.WriteU8(c.A2 + 30u, (byte)c.A0);
                    a.WriteU8(c.A2 + 18u, (byte)c.A0);
                    a.WriteU8(c.A2 + 6u, (byte)c.A0);
                    goto L8;
                }
                a.WriteU8(c.A2 + 41u, (byte)c.A0);
                a.WriteU8(c.A2 + 29u, (byte)c.A0);
                a.WriteU8(c.A2 + 17u, (byte)c.A0);
                a.WriteU8(c.A2 + 5u, (byte)c.A0);
L8:
                c.V0 = 509u;
                a.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 17u;
L9:
                a.WriteU16(c.A2 + 50u, (ushort)c.V0);
                c.A2 = a.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            // Advances the step by one through the shared store at L15.
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L15;
// Clears 3072 bytes of the scratch buffer at the base − 4124. A3 counts down from 3071, and the
// loop stops when it goes negative, right after the write for count 0.
L10:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 4124u;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            // A0 starts at a string pointer read from the base + 6632. The halfword at SP+40
            // starts at 0, is passed to BO1_BlitChar by address, and is later copied to +126.
            c.A0 = a.ReadU32(c.A0 + 6632u);
            c.A3 = 3071u;
            a.WriteU16(c.SP + 40u, (ushort)0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU8(c.V0, (byte)0);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.SP + 40u, (ushort)0);
            c.S2 = c.S4 << 4;
            // Renders bytes until a zero byte, with BO1_BlitChar returning the next read address
            // in V0. At the first zero, S0 changes from 0 to 1 and A0 moves to the string pointer
            // at +0 of entry S4 in the 16-byte table. Two strings are therefore drawn back to
            // back, and the second zero ends the loop.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = a.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                // The buffer base goes in A2 and 192 in A3. The 3072 bytes cleared above equal 192
                // × 16.
                c.A3 = 192u;
                c.RA = 2149244684u;
                BO1_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Hands the buffer to LoadTPage with A1–A3 zero and 256, 384 and 16 in the stack
            // argument slots at SP+16, +20 and +24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            a.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149244736u;
            SoTN_main.LoadTPage(c, m);
            // Clears the frame counter at +124 and stores the halfword accumulated at SP+40 in
            // +126, which the hold block reads later. Then advances the step.
            c.V0 = a.ReadU16(c.S1 + 44u);
            a.WriteU16(c.S1 + 124u, (ushort)0);
            c.V1 = a.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 126u, (ushort)c.V1);
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L19;
// Stretch block. Starts at the record after the one at +100 and adjusts two records on each of
// eight frames. Record 0 moves +22 by −4 and +46 by +2, and moves +32 down and +44 up by 3 each.
// Record 1 moves +22 by −2 and +46 by +4, and moves +8 down and +20 up by 3 each.
L11:
            c.V1 = a.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 28652u);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 == 0u)
                {
                    c.A0 = a.ReadU16(c.A2 + 22u);
                    c.A1 = a.ReadU16(c.A2 + 46u);
                    c.V0 = a.ReadU16(c.A2 + 32u);
                    c.V1 = a.ReadU16(c.A2 + 44u);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 44u, (ushort)c.V1);
                }
                else
                {
                    c.A0 = a.ReadU16(c.A2 + 22u);
                    c.A1 = a.ReadU16(c.A2 + 46u);
                    c.V0 = a.ReadU16(c.A2 + 8u);
                    c.V1 = a.ReadU16(c.A2 + 20u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 20u, (ushort)c.V1);
                }
                // Both records copy the new +22 into +10 and the new +46 into +34, so each pair of
                // halfwords stays equal.
                a.WriteU16(c.A2 + 22u, (ushort)c.A0);
                a.WriteU16(c.A2 + 10u, (ushort)c.A0);
                a.WriteU16(c.A2 + 46u, (ushort)c.A1);
                a.WriteU16(c.A2 + 34u, (ushort)c.A1);
                c.A2 = a.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            goto L14;
// The frame counter A1 = +124 drives this block. V1 = 12·(A1 + 1), T1 = 128 − V1 and T0 = 128 +
// V1. A0 = 120·A1, passed through a signed multiply by a fixed constant, then an add, a right
// shift by 2 and a sign correction. At A1 = 0 this gives V1 = 12, T1 = 116, T0 = 140 and A0 = 0.
L12:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = a.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            // A0 = (A1·16 − A1)·8, which is 120·A1; for example, frame 2 gives 240 before the
            // scaling below.
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            {
            // Only HI of this signed 64-bit product is used below; LO is not read in this block.
            long multHiLo_1 = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)multHiLo_1;
            c.HI = (uint)(multHiLo_1 >> 32);
            }
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = a.ReadU32(c.S1 + 100u);
            // The doubled counter indexes four halfword tables at the base + 6636, 6652, 6668 and
            // 6684. Each value read from them has 167 added before it is stored.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            // Like the stretch block, this one starts at the record after the one at +100 and
            // handles three records.
            c.A2 = a.ReadU32(c.At + 28652u);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The first record gets 104 + A0 at +32 and 152 − A0 at +44, with T1 at +20 and T0
                // at +8, and lowers bytes +42/+30 by 16. Later records swap these pairs, read the
                // other two tables, and lower +17/+5 by 16 instead. At A0 = 0 the two values are
                // 104 and 152.
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 104u;
                }
                else
                {
                    c.V0 = c.A0 + 104u;
                    a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    a.WriteU16(c.A2 + 20u, (ushort)c.T1);
                    a.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = a.ReadU16(c.At + 6652u);
                    c.V0 = c.V0 + 167u;
                    a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.A2 + 42u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU16(c.At + 6636u);
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    a.WriteU8(c.A2 + 42u, (byte)c.V0);
                    a.WriteU8(c.A2 + 30u, (byte)c.V0);
                    goto L13;
                }
                a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                a.WriteU16(c.A2 + 44u, (ushort)c.T1);
                a.WriteU16(c.A2 + 32u, (ushort)c.T0);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = a.ReadU16(c.At + 6668u);
                c.V0 = c.V0 + 167u;
                a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                a.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.A2 + 17u);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = a.ReadU16(c.At + 6684u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                a.WriteU8(c.A2 + 17u, (byte)c.V0);
                a.WriteU8(c.A2 + 5u, (byte)c.V0);
L13:
                a.WriteU16(c.A2 + 46u, (ushort)c.V1);
                a.WriteU16(c.A2 + 34u, (ushort)c.V1);
                // Follows the pointer word. The loop always makes three passes whether or not the
                // chain is longer.
                c.A2 = a.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
// Shared counter for the two eight-frame blocks. +124 is incremented; when it reaches 8 it is
// reset to 0 and the step advances, otherwise the step is unchanged.
L14:
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1)
            {
                goto L19;
            }
            c.V0 = a.ReadU16(c.S1 + 44u);
            a.WriteU16(c.S1 + 124u, (ushort)0);
            c.V0 = c.V0 + 1u;
L15:
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L19;
// Hold block. The record at +100 gets +50 = 0 and +8 = 128 minus the halfword stored at +126. +124
// counts calls; starting from 0, calls 1 to 96 continue and the 97th destroys the entity.
L16:
            c.V1 = a.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            a.WriteU16(c.A2 + 50u, (ushort)0);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L19;
            }
// Passes the entity in A0 to DestroyEntity_bo1 and leaves through L23, skipping the per-frame
// tail.
L17:
            c.A0 = c.S1;
            c.RA = 2149245420u;
            DestroyEntity_bo1(c, m);
            goto L23;
// Configures the record found at L19 whose +50 was 8. It gets +26 = 26, +14 = 433, 16 at +48/+24,
// 80 at +25/+13, 0 at +36/+12 and 96 at +49/+37.
L18:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 26u;
            a.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 433u;
            a.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.A2 + 48u, (byte)c.V0);
            a.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.V0 = 80u;
            a.WriteU8(c.A2 + 25u, (byte)c.V0);
            a.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 96u;
            a.WriteU8(c.A2 + 36u, (byte)0);
            a.WriteU8(c.A2 + 12u, (byte)0);
            a.WriteU8(c.A2 + 49u, (byte)c.V0);
            a.WriteU8(c.A2 + 37u, (byte)c.V0);
            // The low 3 bits of the spawn count at +130 pick one of eight entries in two halfword
            // tables at the base + 6700 and + 6716. These offsets are added to the entity's
            // halfwords at +2 and +6.
            c.V1 = a.ReadU16(c.S1 + 130u);
            c.S0 = a.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At + 6700u);
            // +8/+32 get the sum − 6 and +20/+44 get the sum + 6. For example, an entity +2 of 100
            // with a table value of 4 gives 98 and 110. The second sum feeds +10/+22 and +34/+46
            // the same way.
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            a.WriteU16(c.A2 + 32u, (ushort)c.A0);
            a.WriteU16(c.A2 + 8u, (ushort)c.A0);
            a.WriteU16(c.A2 + 44u, (ushort)c.V0);
            a.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.S0 = a.ReadU16(c.S1 + 6u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU16(c.At + 6716u);
            // All twelve triplet bytes start at 128 and the fade loop lowers them by 6 per frame.
            // +19 is cleared as that loop's age counter, and +50 = 55 keeps the scan from picking
            // this record again.
            c.V0 = 128u;
            a.WriteU8(c.A2 + 40u, (byte)c.V0);
            a.WriteU8(c.A2 + 28u, (byte)c.V0);
            a.WriteU8(c.A2 + 16u, (byte)c.V0);
            a.WriteU8(c.A2 + 4u, (byte)c.V0);
            a.WriteU8(c.A2 + 41u, (byte)c.V0);
            a.WriteU8(c.A2 + 29u, (byte)c.V0);
            a.WriteU8(c.A2 + 17u, (byte)c.V0);
            a.WriteU8(c.A2 + 5u, (byte)c.V0);
            a.WriteU8(c.A2 + 42u, (byte)c.V0);
            a.WriteU8(c.A2 + 30u, (byte)c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            a.WriteU16(c.A2 + 22u, (ushort)c.A0);
            a.WriteU16(c.A2 + 10u, (ushort)c.A0);
            a.WriteU16(c.A2 + 46u, (ushort)c.V1);
            a.WriteU16(c.A2 + 34u, (ushort)c.V1);
            a.WriteU8(c.A2 + 18u, (byte)c.V0);
            a.WriteU8(c.A2 + 6u, (byte)c.V0);
            c.V0 = 127u;
            a.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            a.WriteU8(c.A2 + 19u, (byte)0);
            a.WriteU16(c.A2 + 50u, (ushort)c.V0);
            goto L20;
// Per-frame tail. While the step is below 2, BO1_BlinkItem runs with the entity and a halfword
// read below the base, and the spawn timer runs. Steps of 2 or more go straight to the fade loop
// at L22.
L19:
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L22;
            }
            c.A1 = 2147745792u;
            c.A1 = a.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 2149245704u;
            BO1_BlinkItem(c, m);
            // Follows three pointer words from the record at +100, with A3 counting 2, 1, 0, and
            // lands on the fourth record of the chain.
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = a.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // +128 is a countdown that L21 decrements while it is nonzero. At 0, up to four
            // records from here are checked for +50 = 8, and the first match is configured at L18.
            // Either way, L20 reloads the countdown with 4 and increments +130, so a spawn is
            // attempted on every fifth call.
            c.V0 = a.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto L21;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto L18;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = a.ReadU32(c.A2);
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
L20:
            c.V0 = a.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 130u, (ushort)c.V0);
            goto L22;
L21:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
// Fade loop. Walks from the fourth record to a zero pointer word. Each record whose +50 is not 8
// is moved and dimmed, and its age byte +19 is incremented.
L22:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = a.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.A2 + 50u);
                    if (c.V0 != c.A3)
                    {
                        // When age & 3 is nonzero, +22 and +46 drop by 1 and +10/+34 take their
                        // previous values. When age & 3 is zero, +46/+34 drop by 2, +32 rises by 1
                        // and +44 drops by 1, and +8/+20 take the former +32/+44 values.
                        c.V0 = a.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = a.ReadU16(c.A2 + 22u);
                            c.A0 = a.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            a.WriteU16(c.A2 + 10u, (ushort)c.V1);
                            a.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 34u, (ushort)c.A0);
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.A2 + 46u);
                            c.V1 = a.ReadU16(c.A2 + 32u);
                            c.A0 = a.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            a.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 34u, (ushort)c.V0);
                            c.V0 = c.V1 + 1u;
                            a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            a.WriteU16(c.A2 + 8u, (ushort)c.V1);
                            a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 20u, (ushort)c.A0);
                        }
                        // Every triplet byte loses 6 on each pass. Once the incremented age
                        // reaches 17 the record gets +50 = 8 again and can be reused. Starting
                        // from 128, seventeen passes leave 26.
                        c.V1 = a.ReadU8(c.A2 + 40u);
                        c.A0 = a.ReadU8(c.A2 + 41u);
                        c.V0 = a.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        a.WriteU8(c.A2 + 19u, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A2 + 42u);
                        c.A1 = a.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        a.WriteU8(c.A2 + 40u, (byte)c.V1);
                        a.WriteU8(c.A2 + 28u, (byte)c.V1);
                        a.WriteU8(c.A2 + 16u, (byte)c.V1);
                        a.WriteU8(c.A2 + 4u, (byte)c.V1);
                        a.WriteU8(c.A2 + 41u, (byte)c.A0);
                        a.WriteU8(c.A2 + 29u, (byte)c.A0);
                        a.WriteU8(c.A2 + 17u, (byte)c.A0);
                        a.WriteU8(c.A2 + 5u, (byte)c.A0);
                        c.V0 = c.V0 - 6u;
                        c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                        a.WriteU8(c.A2 + 42u, (byte)c.V0);
                        a.WriteU8(c.A2 + 30u, (byte)c.V0);
                        a.WriteU8(c.A2 + 18u, (byte)c.V0);
                        if (c.A1 != 0u)
                        {
                            a.WriteU8(c.A2 + 6u, (byte)c.V0);
                        }
                        else
                        {
                            a.WriteU8(c.A2 + 6u, (byte)c.V0);
                            a.WriteU16(c.A2 + 50u, (ushort)c.A3);
                        }
                    }
                    c.A2 = a.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
// Exit for the S1-based blocks: restores RA and S0–S5 from the frame and releases the 80 bytes.
L23:
            c.RA = a.ReadU32(c.SP + 72u);
            c.S5 = a.ReadU32(c.SP + 68u);
            c.S4 = a.ReadU32(c.SP + 64u);
            c.S3 = a.ReadU32(c.SP + 60u);
            c.S2 = a.ReadU32(c.SP + 56u);
            c.S1 = a.ReadU32(c.SP + 52u);
            c.S0 = a.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;
// The blocks from here on address their record through S0, not S1. They use +124 as a byte
// pointer, +128 and +130 as two counts, and +134 as a frame counter. This block calls
// BO1_InitializeEntity with the same initialiser record as the setup block.
L24:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2712u;
            c.RA = 2149246564u;
            BO1_InitializeEntity(c, m);
            // Sets bit 16 and toggles bit 27 (134217728) of the flags at +52. Defaults +48 to 96
            // when it is 0, and the final block compares its counter with that value.
            c.V1 = 65536u;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.A0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Requests records with A0 = 4 and A1 = 3. A result of −1 clears the step and exits.
            // Otherwise the index is stored at +100, bit 23 is set at +52, and every record in the
            // chain gets +50 = 8.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149246628u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                a.WriteU16(c.S0 + 44u, (ushort)0);
                goto L32;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = a.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Reads two bytes from the pointer at +124 into +128 and +130, then advances the
            // pointer by 2, so it now points at the bytes the rendering block draws. The step is
            // not written here.
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.V0 = a.ReadU8(c.A0);
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 124u);
            c.V1 = a.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            a.WriteU32(c.S0 + 124u, c.V0);
            a.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L32;
// Clears the area given by the halfwords 0, 384, 64 and the value at +130, written at SP+32 to
// +38. Then places the chain's records around the halfwords at +2 and +6 of the S0 record.
L25:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.SP + 32u, (ushort)0);
            a.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            a.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149246824u;
            SoTN_main.ClearImage(c, m);
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The first record's +8 is +2 − +128/2 and its +10 is +6 − +130/2. It gets +24
                    // = +128, +25 = +130 and +50 = 8. Later records get +8/+32 at +2 − +128/2 − 4
                    // and +20/+44 at +2 + +128/2 + 4. For example, +2 = 128 with +128 = 64 gives
                    // 96, 92 and 164.
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        a.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 128u);
                        c.V1 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = a.ReadU16(c.S0 + 130u);
                        c.V1 = a.ReadU16(c.S0 + 6u);
                        a.WriteU8(c.A1 + 12u, (byte)0);
                        a.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        a.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = a.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        a.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L26;
                    }
                    a.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = a.ReadU16(c.S0 + 128u);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S0 + 128u);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    a.WriteU8(c.A1 + 40u, (byte)0);
                    a.WriteU8(c.A1 + 28u, (byte)0);
                    a.WriteU8(c.A1 + 16u, (byte)0);
                    a.WriteU8(c.A1 + 4u, (byte)0);
                    a.WriteU8(c.A1 + 41u, (byte)0);
                    a.WriteU8(c.A1 + 29u, (byte)0);
                    a.WriteU8(c.A1 + 17u, (byte)0);
                    a.WriteU8(c.A1 + 5u, (byte)0);
                    a.WriteU8(c.A1 + 42u, (byte)0);
                    a.WriteU8(c.A1 + 30u, (byte)0);
                    a.WriteU8(c.A1 + 18u, (byte)0);
                    a.WriteU8(c.A1 + 6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Record 1 puts all four of its +10/+22/+34/+46 at +6 − +130/2 − 4 and lights
                    // bytes +6/+18/+30/+42. Later records use +6 + +130/2 + 4 and light
                    // +5/+17/+29/+41.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = a.ReadU16(c.S0 + 130u);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        a.WriteU8(c.A1 + 42u, (byte)c.A0);
                        a.WriteU8(c.A1 + 30u, (byte)c.A0);
                        a.WriteU8(c.A1 + 18u, (byte)c.A0);
                        a.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = a.ReadU16(c.S0 + 130u);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        a.WriteU8(c.A1 + 41u, (byte)c.A0);
                        a.WriteU8(c.A1 + 29u, (byte)c.A0);
                        a.WriteU8(c.A1 + 17u, (byte)c.A0);
                        a.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
L26:
                    c.A1 = a.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Advances the step through the shared store at L30.
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L30;
// Clears (+128 / 2) · +130 bytes of the scratch buffer and recomputes the product on each pass.
// For example, 64 and 16 give 512 bytes. A product of 0 or less clears nothing.
L27:
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V1 = a.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            {
            long multHiLo_2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)multHiLo_2;
            c.HI = (uint)(multHiLo_2 >> 32);
            }
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                a.WriteU16(c.SP + 40u, (ushort)0);
            }
            else
            {
                a.WriteU16(c.SP + 40u, (ushort)0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU8(c.S1, (byte)0);
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    {
                    long multHiLo_3 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)multHiLo_3;
                    c.HI = (uint)(multHiLo_3 >> 32);
                    }
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Renders bytes from the +124 pointer until a zero byte. A byte equal to 1 resets
            // SP+40 to 0 and moves the write position to the buffer base + +128·8, which is 512
            // bytes in for a value of 64. Every such byte moves to that same position. Any other
            // byte goes to BO1_BlitChar with half of +128 in A3.
            c.S3 = 1u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    a.WriteU16(c.SP + 40u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = a.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149247412u;
                BO1_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Calls LoadTPage with the buffer, A1–A3 zero (A1 was cleared when the loop exited),
            // and 384, +128 and +130 in the stack slots. L29 then clears +134 and advances the
            // step.
            c.A0 = c.S2;
            c.V0 = 384u;
            a.WriteU32(c.SP + 16u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149247460u;
            SoTN_main.LoadTPage(c, m);
            goto L29;
// Eight-frame block. +134 counts frames, and each record after the first is offset by ((+130 + 8)
// · +134) / 8. The division rounds toward zero because 7 is added before the arithmetic shift when
// the product is negative. With +130 = 16, frame 3 gives 9.
L28:
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU32(c.At + 28652u);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Record 0 sets +34/+46 to +10 plus the offset and lowers bytes +18/+6 by 16.
                    // Later records set +10/+22 to +34 minus the offset and lower +41/+29 by 16.
                    if (c.A2 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S0 + 130u);
                        c.V1 = a.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                        long multHiLo_4 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)multHiLo_4;
                        c.HI = (uint)(multHiLo_4 >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = a.ReadU16(c.A1 + 10u);
                        c.A0 = a.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        a.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        a.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        a.WriteU8(c.A1 + 18u, (byte)c.A0);
                        a.WriteU8(c.A1 + 6u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.S0 + 130u);
                        c.V1 = a.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                        long multHiLo_5 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)multHiLo_5;
                        c.HI = (uint)(multHiLo_5 >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = a.ReadU16(c.A1 + 34u);
                        c.A0 = a.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        a.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        a.WriteU8(c.A1 + 41u, (byte)c.A0);
                        a.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = a.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // When the counter reaches 8, L29 resets it and advances the step. Otherwise the
            // method leaves through L32.
            c.V1 = a.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto L32;
            }
L29:
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
L30:
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L32;
// Final block. Clears +50 of the record at +100 and increments +134 on each call. The S0 record is
// destroyed once +134 exceeds +48; starting from 0 with the default 96, that is the 97th call.
L31:
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 134u);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149247816u;
                DestroyEntity_bo1(c, m);
            }
// Exit path for the S0-based blocks.
L32:
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
