/*
 * Per-frame update routines for four entities, each taking the entity's address in A0 and working
 * on PSMemory through reads and writes at fixed field offsets. Each routine reserves a frame on
 * the emulated stack and keeps the entity pointer in a saved S register. Before returning it
 * restores those registers and SP, so callers see them unchanged. The halfword at offset 44 acts
 * as a step counter, and zero means the entity still needs InitializeEntity_no3. Two routines
 * obtain a slot index through an indirect call, turn it into a 52-byte record address stored at
 * offset 124, and update that record on later frames. Entities are removed with DestroyEntity_no3
 * when a slot can't be had or their own end condition is met.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219  // Variable is assigned but its value is never used
#pragma warning disable CS0414
#pragma warning disable SYSLIB1045

namespace Recompiled;

public static partial class SoTN_no3
{
    /// <summary>
    /// On its first frame the fire spit sets up the entity and, when offset 48 is nonzero, claims a
    /// record and fills both the record and the structure it points to. On every frame with offset
    /// 48 set it steps that structure's fields. On all frames it advances a tick counter and asks
    /// the routine at 0x801c4d94 whether to keep the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMermanFireSpit_no3(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;

        // Reserves 32 bytes of stack and saves S1, RA and S0 at offsets 20, 24 and 16; the
        // epilogue reloads them from the same slots, so these offsets must stay paired.
        c.SP -= 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        // S1 holds the entity pointer for the rest of the routine because A0 is overwritten for
        // every call's arguments.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);

        c.V0 = ps.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u; // 2149056512
            c.A0 += 0xb48u; // 2888
            c.RA = 0x801d3f6cu; // 2149400428
            InitializeEntity_no3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 36u);
            c.V1 = ps.ReadU16(c.S1 + 48u);
            ps.WriteU16(c.S1 + 86u, 0);
            ps.WriteU16(c.S1 + 60u, 0);
            // Offset 36 is raised by 4 on both paths below; only the record setup depends on
            // offset 48.
            c.V0 += 4u;
            // With offset 48 zero no record is claimed, and control jumps straight to the tick
            // counter, skipping both the setup and the per-frame record update.
            if (c.V1 == 0u) {
                ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                goto L0;
            }
            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.A0 = 4u;
            c.V0 = 0x80040000u; // 2147745792
            // Loads a function address stored in memory and calls it indirectly with A0 = 4 and A1
            // = 2; the V0 it returns is used as a signed 16-bit slot index.
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 0x801d3fa0u; // 2149400480
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
            // 0xFFFF becomes -1, the failure value tested next, which destroys the entity via L1.
            c.V0 <<= 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u; // -1
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto L1;
            }
            // Multiplies the index by 52 using shifts and adds. For index 3 the steps give 6, 9,
            // 36, 39 and 156, which is 3 × 52; the result offsets into a table of 52-byte records
            // at 0x80086fec.
            c.V0 = c.A1 << 1;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V1 = 0x80080000u; // 2148007936
            c.V1 += 0x6fec; // 28652
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = 0x800000u; // 8388608
            // The index goes to offset 100 and the record address to 124, which is read back on
            // each later frame; bit 0x800000 is set in the flag word at 52.
            ps.WriteU32(c.S1 + 100u, c.A1);
            ps.WriteU32(c.S1 + 124u, c.S0);
            c.V0 |= c.V1;
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 0x801d3ff0u; // 2149400560
            // UnkPolyFunc2_no3 receives the record address in A0; S0 still holds that address for
            // the writes that follow.
            UnkPolyFunc2_no3(c, m);
            // Byte 12 is written as 0 and read back into A0, and byte 24 as 32 into A1, so bytes
            // 36 and 48 later receive those same values, 0 and 32.
            ps.WriteU8(c.S0 + 12u, 0);
            c.A0 = ps.ReadU8(c.S0 + 12u);
            c.V1 = 32u; // 0x20
            ps.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.A1 = ps.ReadU8(c.S0 + 24u);
            c.V0 = 26u; // 0x1a
            ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 511u; // 0x1ff
            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
            // The record's first word points to a second structure, reread before most writes. Its
            // halfwords 28 and 30 get 64, halfword 24 gets 0 and byte 42 gets 96.
            c.V0 = ps.ReadU32(c.S0);
            ps.WriteU8(c.S0 + 37u, (byte)c.V1);
            ps.WriteU8(c.S0 + 49u, (byte)c.V1);
            c.V1 = 64u; // 0x40
            ps.WriteU8(c.S0 + 13u, 0);
            ps.WriteU8(c.S0 + 25u, 0);
            ps.WriteU8(c.S0 + 36u, (byte)c.A0);
            ps.WriteU8(c.S0 + 48u, (byte)c.A1);
            ps.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            ps.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V0 = ps.ReadU32(c.S0);
            ps.WriteU16(c.V0 + 24u, 0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = 96u; // 0x60
            ps.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V1 = ps.ReadU32(c.S0);
            // Copies the entity's halfwords at offsets 2 and 6 into that structure's offsets 20
            // and 10.
            c.V0 = ps.ReadU16(c.S1 + 2u);
            ps.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.S1 + 6u);
            ps.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 36u);
            c.V1 = 6u; // 0x6
            ps.WriteU16(c.S0 + 50u, (ushort)c.V1);
            // Offset 36 was raised by 4 above, so subtracting 4 stores the entity's value from
            // before that increase at record offset 38; record offset 50 is set to 6.
            c.V0 -= 4u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
        }
        // The per-frame record update also runs on the setup frame itself.
        c.V0 = ps.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u) {
            c.S0 = ps.ReadU32(c.S1 + 124u);
            c.A0 = c.S0;
            c.RA = 0x801d40acu; // 2149400748
            // After UnkPrimHelper_no3 is given the record address, the linked structure's byte 42
            // drops by 4 (adding 252 wraps modulo 256) and its halfword 24 drops by 128.
            UnkPrimHelper_no3(c, m);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU8(c.V1 + 42u);
            c.V0 += 252u; // 0xfc
            ps.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.V1 + 24u);
            c.V0 -= 128u; // 0x80
            ps.WriteU16(c.V1 + 24u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU8(c.V0 + 42u);
            // Once byte 42 is below 16, the record's offset 50 becomes 8. Starting from 96 with no
            // other writer, the 21st update leaves 96 - 84 = 12. V0 is set to 8 on both paths but
            // written only on this one.
            c.V0 = c.V0 < 16u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 8u; // 0x8
            } else {
                c.V0 = 8u; // 0x8
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            }
        }
// The byte counter at offset 132 ticks every frame and wraps at 256. When its low two bits become
// 0, every fourth frame, halfword 6 is incremented: from 3 the counter reaches 4, and 4 & 3 is 0.
L0:
        c.V0 = ps.ReadU8(c.S1 + 132u);
        c.V0 += 1u;
        ps.WriteU8(c.S1 + 132u, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S1 + 132u);
        c.V0 &= 3u; // 0x3
        if (c.V0 == 0u) {
            c.V0 = ps.ReadU16(c.S1 + 6u);
            c.V0 += 1u;
            ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
        }
        // Calls the routine at 0x801c4d94 with a table address in A0 and the entity in A1; a
        // nonzero V0 keeps the entity, and zero falls through to DestroyEntity_no3.
        c.A0 = 0x80180000u; // 2149056512
        c.A0 += 0x39a0u; // 14752
        c.A1 = c.S1;
        c.RA = 0x801d4140u; // 2149400896
        Dispatcher.Call(c, m, 0x801c4d94u); // 2149338516
        if (c.V0 != 0u) {
            goto L2;
        }
// Also reached from a failed slot claim, before anything was stored at offset 124.
L1:
        c.A0 = c.S1;
        c.RA = 0x801d4150u; // 2149400912
        DestroyEntity_no3(c, m);
L2:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>
    /// The medium water splash runs in two phases. Its first frame only initializes and picks a
    /// signed value for offset 8. Later frames run the 0x801c4d94 routine and move the entity. Once
    /// flag bit 0x100 appears at offset 52, the splash spawns a follow-up entity and destroys
    /// itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMediumWaterSplash_no3(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;

        c.SP -= 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);

        c.V0 = ps.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u; // 2149056512
            c.A0 += 0xb54u; // 2900
            c.RA = 0x801d419cu; // 2149400988
            InitializeEntity_no3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 20u);
            // Offset 8 gets -0x20000 when halfword 20 is zero and +0x20000 otherwise; both paths
            // clear offset 86, and the nonzero path goes straight to the epilogue.
            if (c.V0 == 0u) {
                ps.WriteU16(c.S1 + 86u, 0);
            } else {
                ps.WriteU16(c.S1 + 86u, 0);
                c.V0 = 131072u; // 0x20000
                ps.WriteU32(c.S1 + 8u, c.V0);
                goto L0;
            }
            c.V0 = 4294836224u; // -0x20000
            ps.WriteU32(c.S1 + 8u, c.V0);
        } else {
            c.A0 = 0x80180000u; // 2149056512
            c.A0 += 0x3994u; // 14740
            c.A1 = c.S1;
            c.RA = 0x801d41d4u; // 2149401044
            // Its V0 result is not tested here; MoveEntity_no3 runs in any case.
            Dispatcher.Call(c, m, 0x801c4d94u); // 2149338516
            c.RA = 0x801d41dcu; // 2149401052
            MoveEntity_no3(c, m);
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V0 &= 256u; // 0x100
            // When bit 0x100 is set, a new entity slot is requested from 0x801c54d4 with two
            // addresses 6016 bytes apart in A0 and A1.
            if (c.V0 != 0u) {
                c.A0 = 0x80080000u; // 2148007936
                c.A0 -= 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801d4200u; // 2149401088
                Dispatcher.Call(c, m, 0x801c54d4u); // 2149340372
                c.S0 = c.V0;
                // Zero means no slot was returned. The splash is destroyed either way, but only
                // with a slot is a new entity made from it with A0 = 2 and its offset 48 cleared.
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801d4218u; // 2149401112
                    CreateEntityFromEntity_no3(c, m);
                    ps.WriteU16(c.S0 + 48u, (ushort)0);
                }
                c.A0 = c.S1;
                c.RA = 0x801d4224u; // 2149401124
                DestroyEntity_no3(c, m);
            }
        }
L0:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>
    /// The merman water splash has three steps, chosen by the halfword at 44. Step 0 initializes.
    /// Step 1 claims a record, fills its chained nodes from tables and spawns seven children. Step
    /// 2 animates the nodes until none is active. Any other step returns unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMermanWaterSplash_no3(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;

        c.SP -= 64u;
        ps.WriteU32(c.SP + 44u, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 56u, c.RA);
        ps.WriteU32(c.SP + 52u, c.S5);
        ps.WriteU32(c.SP + 48u, c.S4);
        ps.WriteU32(c.SP + 40u, c.S2);
        ps.WriteU32(c.SP + 36u, c.S1);
        ps.WriteU32(c.SP + 32u, c.S0);

        // V1 is an unsigned halfword, so the signed test against 2 only separates 0 and 1 from
        // larger values. Step 1 continues below this if, step 0 initializes, and step 2 jumps to
        // L0.
        c.V1 = ps.ReadU16(c.S3 + 44u);
        c.V0 = 1u; // 0x1
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L2;
                }
            } else {
                c.V0 = 2u; // 0x2
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L0;
            }
            c.A0 = 0x80180000u; // 2149056512
            c.A0 += 0xadcu; // 2780
            c.RA = 0x801d42acu; // 2149401260
            InitializeEntity_no3(c, m);
            goto L2;
        }
        // This is the same indirect slot request as in the fire spit, but with A0 = 1 and A1 = 4;
        // a result that sign-extends to -1 destroys the entity through L1.
        c.A0 = 1u; // 0x1
        c.V0 = 0x80040000u; // 2147745792
        c.V0 = ps.ReadU32(c.V0 - 14408u);
        c.A1 = 4u; // 0x4
        c.RA = 0x801d42ccu; // 2149401292
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u; // -1
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L1;
        }
        // Index × 52 into the record table; for example, index 2 gives offset 104.
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 0x80080000u; // 2148007936
        c.V1 += 0x6fec; // 28652
        c.A1 = c.V0 + c.V1;
        c.S1 = 0u;
        c.V0 = ps.ReadU32(c.S3 + 52u);
        c.V1 = 0x800000u; // 8388608
        ps.WriteU32(c.S3 + 100u, c.A0);
        ps.WriteU32(c.S3 + 124u, c.A1);
        c.V0 |= c.V1;
        // A zero address skips the node loop; otherwise each node reached by following the first
        // word is filled.
        if (c.A1 == 0u) {
            ps.WriteU32(c.S3 + 52u, c.V0);
        } else {
            ps.WriteU32(c.S3 + 52u, c.V0);
            c.T1 = 64u; // 0x40
            c.T2 = 160u; // 0xa0
            c.T0 = 2u; // 0x2
            c.A2 = 0u;
            c.A3 = 0x80180000u; // 2149056512
            c.A3 += 0x39e8u; // 14824
            // For each node, bytes 4 and 5 get 64, byte 6 gets 160, and bytes 12 and 13 get 2.
            // Offset 8 is the entity's offset 2 plus the next halfword of the table at A3, and
            // offset 10 is the entity's offset 6 minus 12.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU8(c.A1 + 4u, (byte)c.T1);
                ps.WriteU8(c.A1 + 5u, (byte)c.T1);
                ps.WriteU8(c.A1 + 6u, (byte)c.T2);
                ps.WriteU8(c.A1 + 12u, (byte)c.T0);
                ps.WriteU8(c.A1 + 13u, (byte)c.T0);
                c.V0 = ps.ReadU16(c.S3 + 2u);
                c.V1 = ps.ReadU16(c.A3);
                c.V0 += c.V1;
                ps.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S3 + 6u);
                c.V0 -= 12u;
                ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
                // Two words per node come from the table at 0x801839c0, indexed by A2 in 8-byte
                // steps. Each word is split into its halfwords through the stack slot: the first
                // feeds offsets 22 and 46, the second 32 and 44.
                c.At = 0x80180000u; // 2149056512
                c.At += c.A2;
                c.V0 = ps.ReadU32(c.At + 14784u);
                ps.WriteU32(c.SP + 24u, c.V0);
                c.V0 = ps.ReadU16(c.SP + 26u);
                ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.SP + 24u);
                c.A3 += 2u;
                ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
                c.At = 0x80180000u; // 2149056512
                c.At += c.A2;
                c.V0 = ps.ReadU32(c.At + 14788u);
                c.V1 = 1u; // 0x1
                ps.WriteU32(c.SP + 28u, c.V0);
                c.V0 = ps.ReadU16(c.SP + 30u);
                c.A2 += 8u;
                ps.WriteU16(c.A1 + 32u, (ushort)c.V0);
                // Computes S1 modulo 2 with signed rounding toward zero, so byte 31 is 1 on odd
                // nodes: for S1 = 3, (3 + 0) >> 1 = 1, doubled to 2, and 3 - 2 = 1.
                c.V0 = c.S1 >> 31;
                c.V0 = c.S1 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 <<= 1;
                c.A0 = ps.ReadU16(c.SP + 28u);
                c.V0 = c.S1 - c.V0;
                // Byte 19 = 0 marks the node active for step 2, and byte 43 = 1 arms its one-time
                // nudge. Offset 50 gets 51, and offset 38 gets the entity's offset 36 plus 2.
                ps.WriteU8(c.A1 + 19u, (byte)0);
                ps.WriteU8(c.A1 + 43u, (byte)c.V1);
                ps.WriteU8(c.A1 + 31u, (byte)c.V0);
                ps.WriteU16(c.A1 + 44u, (ushort)c.A0);
                c.V1 = ps.ReadU16(c.S3 + 36u);
                c.V0 = 51u; // 0x33
                ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.V1 += 2u;
                ps.WriteU16(c.A1 + 38u, (ushort)c.V1);
                // Each node's first word links to the next node; zero ends the chain.
                c.A1 = ps.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                c.S1 += 1u;
            }
            // S1 restarts at 0 as the index for the child loop.
            c.S1 += 1u;
            c.S1 = 0u; // 0x0
        }
        // The child loop runs seven times, S1 = 0 to 6. The halfword table at S2, the word table
        // at S4 and the byte table at 0x801839f4 advance on every pass, even without a slot, so
        // child i always gets entry i.
        c.S5 = 0x80080000u; // 2148007936
        c.S5 -= 8648u;
        c.S4 = 0x80180000u; // 2149056512
        c.S4 += 0x3a0cu; // 14860
        c.S2 = 0x80180000u; // 2149056512
        c.S2 += 0x39fcu; // 14844
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 4512u;
            c.RA = 0x801d442cu; // 2149401644
            Dispatcher.Call(c, m, 0x801c54d4u); // 2149340372
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 61u; // 0x3d
            } else {
                c.A0 = 61u; // 0x3d
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 0x801d4444u; // 2149401668
                // Each child is made with A0 = 61. Its offset 48 gets table byte S1, its offset 2
                // is shifted by the S2 halfword, offset 8 takes the S4 word, and offset 36 is the
                // parent's offset 36 plus 1.
                CreateEntityFromEntity_no3(c, m);
                c.At = 0x80180000u; // 2149056512
                c.At += c.S1;
                c.V0 = ps.ReadU8(c.At + 14836u);
                ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 2u);
                c.V1 = ps.ReadU16(c.S2);
                c.V0 += c.V1;
                ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S4);
                ps.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = ps.ReadU16(c.S3 + 36u);
                c.V0 += 1u;
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            c.S4 += 4u;
            c.S1 += 1u;
            c.V0 = (int)c.S1 < 7 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.S2 += 2u;
        }
        c.S2 += 2u;
        // Clears bytes 132 and 134 and moves to step 2 for the next frame.
        c.V0 = ps.ReadU16(c.S3 + 44u);
        ps.WriteU8(c.S3 + 132u, (byte)0);
        ps.WriteU8(c.S3 + 134u, (byte)0);
        c.V0 += 1u;
        ps.WriteU16(c.S3 + 44u, (ushort)c.V0);
        goto L2;
// In step 2, the eight halfwords of each node whose byte 19 is zero are paired on the stack into
// four 32-bit words, updated, and written back.
L0:
        c.A1 = ps.ReadU32(c.S3 + 124u);
        if (c.A1 == 0u) {
            c.A3 = 0u;
        } else {
            c.A3 = 0u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A1 + 19u);
                if (c.V0 == 0u) {
                    c.V0 = ps.ReadU16(c.A1 + 8u);
                    ps.WriteU16(c.SP + 18u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 20u);
                    ps.WriteU16(c.SP + 16u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 10u);
                    // The word built from offsets 20 and 8 has the one from 46 and 22 added. The
                    // word from 34 and 10 has the one from 44 and 32 added. That last word is then
                    // increased by 8192.
                    c.V1 = ps.ReadU32(c.SP + 16u);
                    ps.WriteU16(c.SP + 22u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 34u);
                    ps.WriteU16(c.SP + 20u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 22u);
                    c.A0 = ps.ReadU32(c.SP + 20u);
                    ps.WriteU16(c.SP + 26u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 46u);
                    ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 32u);
                    c.A2 = ps.ReadU32(c.SP + 24u);
                    ps.WriteU16(c.SP + 30u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A1 + 44u);
                    // Bit 0 of A3 records that at least one node was still active this frame.
                    c.A3 |= 1u; // 0x1
                    ps.WriteU16(c.SP + 28u, (ushort)c.V0);
                    c.V0 = ps.ReadU32(c.SP + 28u);
                    c.V1 += c.A2;
                    ps.WriteU32(c.SP + 16u, c.V1);
                    c.A0 += c.V0;
                    c.V0 += 8192u;
                    ps.WriteU32(c.SP + 20u, c.A0);
                    // Only when the increased word is positive as a signed value, and the node is
                    // odd (byte 31) and armed (byte 43), is the word from 46 and 22 moved by
                    // 16384. It is increased when the node's new x at stack offset 18 is greater
                    // than the entity's offset 2, and decreased otherwise, including when they are
                    // equal. Byte 43 is then cleared, so this happens once.
                    if ((int)c.V0 <= 0) {
                        ps.WriteU32(c.SP + 28u, c.V0);
                    } else {
                        ps.WriteU32(c.SP + 28u, c.V0);
                        c.V0 = ps.ReadU8(c.A1 + 31u);
                        if (c.V0 != 0u) {
                            c.V0 = ps.ReadU8(c.A1 + 43u);
                            if (c.V0 != 0u) {
                                c.V1 = (uint)(short)ps.ReadU16(c.SP + 18u);
                                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 2u);
                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = c.A2 + 16384u;
                                } else {
                                    c.V0 = c.A2 + 16384u;
                                    c.V0 = c.A2 - 16384u;
                                }
                                ps.WriteU32(c.SP + 24u, c.V0);
                                ps.WriteU8(c.A1 + 43u, (byte)0);
                            }
                        }
                    }
                    // Offset 10 is read before this frame's write-back, sign-extended and masked
                    // with 0xFF00. Any value outside 0 to 255 sets byte 19 to 1, which ends
                    // updates for that node, and sets bit 8 of offset 50.
                    c.V0 = (uint)(short)ps.ReadU16(c.A1 + 10u);
                    c.V0 &= 65280u;
                    if (c.V0 == 0u) {
                        c.V0 = 1u; // 0x1
                    } else {
                        c.V0 = 1u; // 0x1
                        c.V1 = ps.ReadU16(c.A1 + 50u);
                        ps.WriteU8(c.A1 + 19u, (byte)c.V0);
                        c.V1 |= 8u;
                        ps.WriteU16(c.A1 + 50u, (ushort)c.V1);
                    }
                    // Writes the four updated words back as halfwords to the same eight offsets
                    // they were read from.
                    c.V0 = ps.ReadU16(c.SP + 18u);
                    ps.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 16u);
                    ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 22u);
                    ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 20u);
                    ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 30u);
                    ps.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 28u);
                    ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 26u);
                    ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.SP + 24u);
                    ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
                }
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // If no node was active, including when the chain is empty, the entity is destroyed;
        // otherwise the routine returns.
        c.V0 = c.A3 & 255u;
        if (c.V0 != 0u) {
            goto L2;
        }
L1:
        c.A0 = c.S3;
        c.RA = 0x801d4640u; // 2149402176
        DestroyEntity_no3(c, m);
L2:
        c.RA = ps.ReadU32(c.SP + 56u);
        c.S5 = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP += 64u;
    }

    /// <summary>
    /// The merman jump-air entity uses the same initialization argument as the fire spit, then sets
    /// flag 0x2000 at offset 52, raises offset 36 by 4 and clears offsets 86 and 60. Every frame it
    /// calls MoveEntity_no3 and then adds 0x2800 to the word at offset 12. It destroys the entity
    /// when the 0x801c4d94 routine returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMerman2JumpAir_no3(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;

        c.SP -= 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);

        c.V0 = ps.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u; // 2149056512
            c.A0 += 0xb48u; // 2888
            c.RA = 0x801d4698u; // 2149402264
            InitializeEntity_no3(c, m);
            c.V0 = ps.ReadU32(c.S0 + 52u);
            c.V1 = ps.ReadU16(c.S0 + 36u);
            ps.WriteU16(c.S0 + 86u, 0);
            ps.WriteU16(c.S0 + 60u, 0);
            c.V0 |= 8192u;
            c.V1 += 4u;
            ps.WriteU32(c.S0 + 52u, c.V0);
            ps.WriteU16(c.S0 + 36u, (ushort)c.V1);
        }
        c.RA = 0x801d46c0u; // 2149402304
        MoveEntity_no3(c, m);
        c.A0 = 0x80180000u; // 2149056512
        c.A0 += 0x39a8u; // 14760
        c.V0 = ps.ReadU32(c.S0 + 12u);
        c.A1 = c.S0;
        c.V0 += 10240u; // 0x2800
        ps.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 0x801d46dcu; // 2149402332
        Dispatcher.Call(c, m, 0x801c4d94u); // 2149338516
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 0x801d46ecu; // 2149402348
            DestroyEntity_no3(c, m);
        }
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
}
