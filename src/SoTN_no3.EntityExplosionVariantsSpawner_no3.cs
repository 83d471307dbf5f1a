/*
 * Runs a group of guest routines against the register file in CpuContext and guest memory in
 * PSMemory. Two spawners each place a run of child records beside a parent record, and two update
 * routines then drive those children frame by frame. Another routine sets up and moves a linked
 * chain of records hanging off one entity, and the last applies per-frame motion to a shared
 * object and checks it against a looked-up value. Each routine lowers SP to reserve a frame, saves
 * the callee-saved registers it uses, and restores them and SP before returning. Arguments arrive
 * in A0–A3 and in stack slots above the caller's frame, and results come back in V0. The update
 * routines use the halfword at offset 0x2C as a step counter: zero means first call, and setup
 * raises it so later calls take the running branch.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {
    /// <summary>
    /// Creates up to A1-low-byte children next to the parent in A0. Frame is 0x40, so SP+0x50, 0x54
    /// and 0x58 are the caller's fifth, sixth and seventh arguments. Example: count 3, A3 = 4,
    /// parent halfword 2 = 100, seventh argument 8 gives children with halfword 2 of 104, 112 and
    /// 120.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_no3(CpuContext c, IMemory memory) {
        PSMemory m = (PSMemory)memory;
        c.SP -= 0x40u;
        // Fifth argument; it is added to the parent's halfword at 6 below to give FP, the value
        // written to every child's offset 6.
        c.V1 = m.ReadU32(c.SP + 0x50u);
        // Save regs
        m.WriteU32(c.SP + 0x24u, c.S3);
        // Parent address moves to S3 because A0 is reused for each call's result.
        c.S3 = c.A0;
        m.WriteU32(c.SP + 0x18u, c.S0);
        c.S0 = 0x0u;
        m.WriteU32(c.SP + 0x28u, c.S4);
        c.S4 = c.A1;
        m.WriteU32(c.SP + 0x34u, c.S7);
        m.WriteU32(c.SP + 0x3Cu, c.RA);
        m.WriteU32(c.SP + 0x38u, c.FP);
        m.WriteU32(c.SP + 0x30u, c.S6);
        m.WriteU32(c.SP + 0x2Cu, c.S5);
        m.WriteU32(c.SP + 0x20u, c.S2);
        m.WriteU32(c.SP + 0x1Cu, c.S1);
        // Loading params
        c.V0 = m.ReadU16(c.S3 + 6u);
        // Sixth argument, low byte only; S2 + S0 is each child's index into the tables read below
        // and in the update routine.
        c.S2 = m.ReadU8(c.SP + 0x54u);
        c.FP = c.V0 + c.V1;
        c.V0 = m.ReadU16(c.S3 + 2u);
        c.V1 = m.ReadU32(c.SP + 0x58u);
        // A0 is the first child's offset-2 value: the parent's halfword at 2 plus A3.
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFFu;
        c.S7 = c.A2;
        // The count is masked to a byte, so it is never negative; only zero skips the loop.
        if ((int)c.V0 > 0) {
            // S5 = 0x8007A958, and A1 below is S5 + 0x1780 = 0x8007C0D8; both bounds go to the
            // routine at 0x801C54D4 on every pass.
            c.S5 = 0x80080000u;
            c.S5 -= 0x56A8u;
            // Seventh argument sign-extended from its low 16 bits, so 0xFFF8 becomes -8 and
            // children step backwards.
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, memory);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780u;
                c.RA = 0x801C8D04u;
                // A zero V0 means no child this pass; the index and S1 still advance, so that
                // child's position is skipped, not reused.
                Dispatcher.Call(c, memory, 0x801C54D4u);
                c.A0 = c.V0;
                c.V0 = 0x14u;
                if (c.A0 != 0u) {
                    m.WriteU16(c.A0 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x801D0000u;
                    c.V0 -= 0x7164u;
                    m.WriteU32(c.A0 + 0x28u, c.V0);
                    // The low byte of A2 is kept at offset 0x30; the update routine uses it to
                    // index the tables at 0x80182668 and 0x8018266C.
                    c.V0 = c.S7 & 0xFFu;
                    m.WriteU16(c.A0 + 0x30u, (ushort)c.V0);
                    // Byte at 0x94 is the child's table index; the update routine scales it by 4
                    // into the word table at 0x80182650.
                    c.V0 = c.S2 + c.S0;
                    m.WriteU8(c.A0 + 0x94u, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    // Doubled for the halfword table at 0x80182618; with S2 = 1 and S0 = 2 the
                    // index is 3, the byte offset 6, and the read comes from 0x8018261E.
                    c.V0 = c.V0 << 1;
                    m.WriteU16(c.A0 + 0x02u, (ushort)c.S1);
                    m.WriteU16(c.A0 + 0x06u, (ushort)c.FP);
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V1 = m.ReadU16(c.At + 0x2618u);
                    c.V0 = 3u;
                    m.WriteU8(c.A0 + 0x19u, (byte)c.V0);
                    // The same table halfword goes to both 0x1A and 0x1C.
                    m.WriteU16(c.A0 + 0x1Au, (ushort)c.V1);
                    m.WriteU16(c.A0 + 0x1Cu, (ushort)c.V1);
                    // Each child's halfword at 0x24 is one more than the parent's.
                    c.V0 = m.ReadU16(c.S3 + 0x24u);
                    c.V0 = c.V0 + 1;
                    m.WriteU16(c.A0 + 0x24u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S4 & 0xFFu;
                // Signed compare of the next index with the count ends the loop after the last
                // child.
                c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
                if (c.V0 == 0u) break;
                // S1 only advances when another child follows.
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        // Restore regs
        c.RA = m.ReadU32(c.SP + 0x3Cu);
        c.FP = m.ReadU32(c.SP + 0x38u);
        c.S7 = m.ReadU32(c.SP + 0x34u);
        c.S6 = m.ReadU32(c.SP + 0x30u);
        c.S5 = m.ReadU32(c.SP + 0x2Cu);
        c.S4 = m.ReadU32(c.SP + 0x28u);
        c.S3 = m.ReadU32(c.SP + 0x24u);
        c.S2 = m.ReadU32(c.SP + 0x20u);
        c.S1 = m.ReadU32(c.SP + 0x1Cu);
        c.S0 = m.ReadU32(c.SP + 0x18u);
        c.SP += 0x40u;
    }

    /// <summary>
    /// Same pattern as the routine above with a 0x38 frame: SP+0x48 and SP+0x50 are the caller's
    /// fifth and seventh arguments. Each child gets 0x15 at 0x26, and its own loop index at 0x30 in
    /// place of a table value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_no3(CpuContext c, IMemory memory) {
        PSMemory m = (PSMemory)memory;
        c.SP -= 0x38u;
        c.V1 = m.ReadU32(c.SP + 0x48u);
        // Save regs
        m.WriteU32(c.SP + 0x20u, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 0x18u, c.S0);
        m.WriteU32(c.SP + 0x34u, c.RA);
        m.WriteU32(c.SP + 0x30u, c.S6);
        m.WriteU32(c.SP + 0x2Cu, c.S5);
        m.WriteU32(c.SP + 0x28u, c.S4);
        m.WriteU32(c.SP + 0x24u, c.S3);
        m.WriteU32(c.SP + 0x1Cu, c.S1);
        // Loading params
        c.V0 = m.ReadU16(c.S2 + 6u);
        c.S3 = c.A1;
        // S6 is the parent's halfword at 6 plus the fifth argument, written to every child.
        c.S6 = c.V0 + c.V1;
        c.V0 = m.ReadU16(c.S2 + 2u);
        c.V1 = m.ReadU32(c.SP + 0x50u);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFFu;
        c.S0 = 0x0u;
        if ((int)c.V0 > 0) {
            c.S4 = 0x80080000u;
            c.S4 -= 0x56A8u;
            c.V0 = c.V1 << 16;
            // Step between children, sign-extended from the low 16 bits of the seventh argument.
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, memory);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780u;
                c.RA = 0x801C8E24u;
                Dispatcher.Call(c, memory, 0x801C54D4u);
                c.V1 = c.V0;
                c.V0 = 0x15u;
                if (c.V1 != 0u) {
                    m.WriteU16(c.V1 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x801D0000u;
                    c.V0 -= 0x7074u;
                    m.WriteU32(c.V1 + 0x28u, c.V0);
                    m.WriteU16(c.V1 + 0x02u, (ushort)c.S1);
                    m.WriteU16(c.V1 + 0x06u, (ushort)c.S6);
                    // The loop index, not A2, goes to 0x30, so the update routine picks per-child
                    // table entries by position in the run.
                    m.WriteU16(c.V1 + 0x30u, (ushort)c.S0);
                    c.V0 = m.ReadU16(c.S2 + 0x24u);
                    c.V0 = c.V0 + 1;
                    m.WriteU16(c.V1 + 0x24u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S3 & 0xFFu;
                c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        // Restore regs
        c.RA = m.ReadU32(c.SP + 0x34u);
        c.S6 = m.ReadU32(c.SP + 0x30u);
        c.S5 = m.ReadU32(c.SP + 0x2Cu);
        c.S4 = m.ReadU32(c.SP + 0x28u);
        c.S3 = m.ReadU32(c.SP + 0x24u);
        c.S2 = m.ReadU32(c.SP + 0x20u);
        c.S1 = m.ReadU32(c.SP + 0x1Cu);
        c.S0 = m.ReadU32(c.SP + 0x18u);
        c.SP += 0x38u;
    }

    /// <summary>
    /// Per-frame update for the children made by the first spawner; A0 is the child record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_no3(CpuContext c, IMemory memory) {
        PSMemory m = (PSMemory)memory;
        c.SP -= 0x18u;
        c.A2 = c.A0;
        m.WriteU32(c.SP + 0x10u, c.RA);
        c.V0 = m.ReadU16(c.A2 + 0x2Cu);
        // The upper flag bits are loaded before the branch but only stored on the setup path,
        // together with 0x2000.
        c.A0 = 0x0C000000u;
        if (c.V0 == 0u) {
            c.A0 = c.A0 | 0x2000u;
            c.V0 = m.ReadU8(c.A2 + 0x94u);
            c.V1 = m.ReadU16(c.A2 + 0x2Cu);
            // Byte 0x94 scaled by 4 selects a word from the table at 0x80182650, stored at 0xC as
            // the per-frame amount.
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.A1 = m.ReadU32(c.At + 0x2650u);
            c.V1 = c.V1 + 1;
            m.WriteU32(c.A2 + 0x34u, c.A0);
            c.A0 = m.ReadU16(c.A2 + 0x30u);
            c.V0 = 0x8195u;
            m.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
            c.V0 = 0x2u;
            m.WriteU16(c.A2 + 0x54u, (ushort)c.V0);
            m.WriteU32(c.A2 + 0xCu, c.A1);
            c.At = 0x80180000u;
            // Offset 0x30 is used unscaled here because the table at 0x80182668 holds bytes; its
            // entry seeds 0x56.
            c.At += c.A0;
            c.A0 = m.ReadU8(c.At + 0x2668u);
            c.V0 = 0x10u;
            m.WriteU8(c.A2 + 0x18u, (byte)c.V0);
            // Raising 0x2C from 0 to 1 sends every later call to the running branch.
            m.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
            m.WriteU16(c.A2 + 0x56u, (ushort)c.A0);
        } else {
            c.V0 = m.ReadU16(c.A2 + 0x52u);
            c.A0 = m.ReadU32(c.A2 + 0xCu);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.A2 + 0x52u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.A2 + 0x4u);
            c.V1 = m.ReadU16(c.A2 + 0x52u);
            // Each frame the word at 4 drops by the word at 0xC.
            c.V0 = c.V0 - c.A0;
            // Bit 0 of the already-incremented counter: 0x56 advances on counts 2, 4, 6 and so on,
            // once every two frames.
            c.V1 = c.V1 & 1u;
            m.WriteU32(c.A2 + 0x4u, c.V0);
            if (c.V1 == 0u) {
                c.V0 = m.ReadU16(c.A2 + 0x56u);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.A2 + 0x56u, (ushort)c.V0);
            }
            c.V0 = m.ReadU16(c.A2 + 0x30u);
            c.V1 = (uint)(short)m.ReadU16(c.A2 + 0x52u);
            // Doubled because 0x8018266C holds halfwords; its entry is this child's lifetime.
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = m.ReadU16(c.At + 0x266Cu);
            // The record is destroyed once the counter exceeds the limit: with a limit of 10 it
            // happens on the call that takes 0x52 to 11.
            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.A2;
                c.RA = 0x801C8F7Cu;
                DestroyEntity_no3(c, memory);
            }
        }
        // restore state
        c.RA = m.ReadU32(c.SP + 0x10u);
        c.SP += 0x18u;
    }

    /// <summary>
    /// Per-frame update for the children of the second spawner; A1 holds the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_no3(CpuContext c, IMemory memory) {
        PSMemory m = (PSMemory)memory;
        c.SP -= 0x18u;
        c.A1 = c.A0;
        m.WriteU32(c.SP + 0x10u, c.RA);
        c.V0 = m.ReadU16(c.A1 + 0x2Cu);
        // Setup branch: fixed values for 0x34, 0x16, 0x54, 0x56, 0x18 and 0x19, then table values
        // picked by 0x30.
        if (c.V0 == 0u) {
            c.V0 = 0x0C000000u;
            c.V0 = c.V0 | 0x2000u;
            m.WriteU32(c.A1 + 0x34u, c.V0);
            c.V0 = 0x8195u;
            m.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
            c.V0 = 0x5u;
            m.WriteU16(c.A1 + 0x54u, (ushort)c.V0);
            c.V0 = 0x1u;
            m.WriteU16(c.A1 + 0x56u, (ushort)c.V0);
            c.V0 = 0x10u;
            m.WriteU8(c.A1 + 0x18u, (byte)c.V0);
            c.V0 = m.ReadU16(c.A1 + 0x30u);
            c.V1 = 0x3u;
            m.WriteU8(c.A1 + 0x19u, (byte)c.V1);
            c.V1 = m.ReadU16(c.A1 + 0x30u);
            // Offset 0x30 doubled indexes the halfword table at 0x80182628, and scaled by 4 the
            // word table at 0x80182638.
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = m.ReadU16(c.At + 0x2628u);
            c.V1 = c.V1 << 2;
            m.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
            m.WriteU16(c.A1 + 0x1Cu, (ushort)c.V0);
            c.V0 = m.ReadU16(c.A1 + 0x2Cu);
            c.At = 0x80180000u;
            c.At += c.V1;
            c.V1 = m.ReadU32(c.At + 0x2638u);
            c.V0 = c.V0 + 1;
            // Moving 0x2C to 1 makes later calls take the running branch.
            m.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
            m.WriteU32(c.A1 + 0xCu, c.V1);
        } else {
            c.V0 = 0x0C000000u;
            // Running branch: the same counter, motion and half-rate 0x56 step as the explosion
            // update.
            c.V0 = m.ReadU16(c.A1 + 0x52u);
            c.A0 = m.ReadU32(c.A1 + 0xCu);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.A1 + 0x52u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.A1 + 0x4u);
            c.V1 = m.ReadU16(c.A1 + 0x52u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            m.WriteU32(c.A1 + 0x4u, c.V0);
            if (c.V1 == 0u) {
                c.V0 = m.ReadU16(c.A1 + 0x56u);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.A1 + 0x56u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)m.ReadU16(c.A1 + 0x52u);
            // Fixed lifetime: the record is destroyed on the call where the counter reaches 37.
            c.V0 = ((int)(c.V0) < 37) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 0x801C9070u;
                DestroyEntity_no3(c, memory);
            }
        }
        // restore state
        c.RA = m.ReadU32(c.SP + 0x10u);
        c.SP += 0x18u;
    }

    /// <summary>
    /// Drives an entity whose state is the halfword at 0x2C: 0 runs setup, 1 runs the per-frame
    /// step, and any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_no3(CpuContext c, IMemory memory) {
        PSMemory m = (PSMemory)memory;
        c.SP -= 0x38u;
        m.WriteU32(c.SP + 0x2Cu, c.S1);
        c.S1 = c.A0;
        m.WriteU32(c.SP + 0x30u, c.RA);
        m.WriteU32(c.SP + 0x28u, c.S0);
        c.V1 = m.ReadU16(c.S1 + 0x2Cu);
        c.V0 = 0x1u;
        if (c.V1 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xAC4u;
            c.RA = 0x801C90C4u;
            // InitializeEntity_no3 is given the address 0x80180AC4 in A0.
            InitializeEntity_no3(c, memory);
            c.A0 = 0x2u;
            c.V0 = 0x80040000u;
            // Loads a code address from 0x8003C7B8 and calls it with A0 = 2 and A1 = 1; the 16-bit
            // signed result is an index, with -1 treated as no result.
            c.V0 = m.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x801C90DCu;
            Dispatcher.Call(c, memory, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // The shifts and adds compute index × 52 (0x34): ((3a) × 4 + a) × 4. Index 2 gives
                // 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.S0 = c.V0 + c.V1;
                c.V0 = m.ReadU32(c.S1 + 0x34u);
                c.V1 = 0x800000u;
                // The index is kept at 0x64 for the call made before destruction, and the first
                // record's address at 0x7C.
                m.WriteU32(c.S1 + 0x64u, c.A0);
                m.WriteU16(c.S1 + 0x3Cu, (ushort)0x0u);
                m.WriteU32(c.S1 + 0x7Cu, c.S0);
                c.V0 = c.V0 | c.V1;
                m.WriteU32(c.S1 + 0x34u, c.V0);
                if (c.S0 != 0u) {
                    c.A0 = 0x40u;
                    c.A2 = 0xFFu;
                    c.A1 = 0x10u;
                    // Follows the chain through the word at offset 0 of each record until a zero
                    // link, copying the entity's halfwords 2 and 6 into each record and setting
                    // its fixed bytes.
                    do {
                        Interrupts.Poll(c, memory);
                        c.V0 = m.ReadU16(c.S1 + 0x2u);
                        m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                        m.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.S1 + 0x6u);
                        m.WriteU8(c.S0 + 0x4u, (byte)c.A0);
                        m.WriteU8(c.S0 + 0x10u, (byte)0x0u);
                        m.WriteU8(c.S0 + 0x5u, (byte)c.A0);
                        m.WriteU8(c.S0 + 0x11u, (byte)0x0u);
                        m.WriteU8(c.S0 + 0x6u, (byte)c.A2);
                        m.WriteU8(c.S0 + 0x12u, (byte)c.A1);
                        m.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                        m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.S0 + 0x32u);
                        c.V1 = m.ReadU16(c.S1 + 0x24u);
                        // Bits 0x37 are ORed into each record's 0x32, so other bits already there
                        // are kept.
                        c.V0 = c.V0 | 0x37u;
                        c.V1 = c.V1 + 1;
                        m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                        m.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
                        c.S0 = m.ReadU32(c.S0 + 0x0u);
                    } while (c.S0 != 0u);
                }
            }
        } else if (c.V1 == c.V0) {
            // Only the first record in the chain is touched per frame.
            c.S0 = m.ReadU32(c.S1 + 0x7Cu);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2674u;
            c.A1 = 0x0u;
            c.RA = 0x801C91B0u;
            // CheckColliderOffsets_no3 gets 0x80182674 and 0; only the low byte of its result is
            // tested.
            CheckColliderOffsets_no3(c, memory);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 != 0u) {
                c.V0 = m.ReadU16(c.S0 + 0x16u);
                c.V0 = c.V0 + 2u;
                m.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S1 + 0x2Eu);
                c.A0 = c.S1;
                // Offset 0x2E works as a one-shot latch: the call to 0x801C8C84, with A1 = 1, A2 =
                // 2, A3 = 0 and stack arguments 0, 3 and 0, runs at most once until 0x2E is
                // cleared.
                if (c.V0 == 0u) {
                    c.A1 = 0x1u;
                    c.V0 = 0x3u;
                    c.A2 = 0x2u;
                    c.A3 = 0x0u;
                    m.WriteU32(c.SP + 0x10u, 0x0u);
                    m.WriteU32(c.SP + 0x14u, c.V0);
                    m.WriteU32(c.SP + 0x18u, 0x0u);
                    c.RA = 0x801C91FCu;
                    Dispatcher.Call(c, memory, 0x801C8C84u);
                    c.V0 = 0x1u;
                    m.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                }
            } else {
                c.V0 = m.ReadU32(c.S1 + 0xCu);
                c.V1 = m.ReadU32(c.S1 + 0x4u);
                // The word at 0xC grows by 0x400 each frame and the new value is added to the word
                // at 4, so the change per frame keeps growing.
                c.V0 = c.V0 + 0x400u;
                c.V1 = c.V1 + c.V0;
                m.WriteU32(c.S1 + 0xCu, c.V0);
                m.WriteU32(c.S1 + 0x4u, c.V1);
                c.V0 = (uint)(short)m.ReadU16(c.S0 + 0xAu);
                c.V1 = (uint)(short)m.ReadU16(c.S0 + 0x16u);
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                // If the record's 0x16 trails 0xA by 9 or more, it is pulled to 0xA − 8; with 0xA
                // = 100 and 0x16 = 80 the new 0x16 is 92.
                c.V0 = ((int)(c.V0) < 9) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = c.A0 - 0x8u;
                } else {
                    c.V0 = c.A0 - 0x8u;
                    m.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                }
            }
            c.V0 = m.ReadU16(c.S1 + 0x2u);
            // Record 0x16 is read before 0xA is refreshed, but the comparison below uses the
            // entity's new halfword at 6.
            c.V1 = (uint)(short)m.ReadU16(c.S0 + 0x16u);
            m.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 0x2u);
            m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 0x6u);
            m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
            // When the entity's signed halfword at 6 is below the record's 0x16, the code address
            // at 0x8003C7B4 is called with the index saved at 0x64, and then the entity is
            // destroyed.
            if (c.V0 != 0u) {
                c.A0 = m.ReadU32(c.S1 + 0x64u);
                c.V0 = 0x80040000u;
                c.V0 = m.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x801C9290u;
                Dispatcher.Call(c, memory, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801C9298u;
                DestroyEntity_no3(c, memory);
            }
        }
        // restore state
        c.RA = m.ReadU32(c.SP + 0x30u);
        c.S1 = m.ReadU32(c.SP + 0x2Cu);
        c.S0 = m.ReadU32(c.SP + 0x28u);
        c.SP += 0x38u;
    }

    /// <summary>
    /// Moves the object pointed to by the word at 0x8006C3B8, then probes a lookup and returns 1 in
    /// V0 only when a bounce is applied and its result stays above -0x10000; otherwise it returns
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_no3(CpuContext c, IMemory memory) {
        PSMemory m = (PSMemory)memory;
        c.SP -= 0x40u;
        m.WriteU32(c.SP + 0x38u, c.S0);
        m.WriteU32(c.SP + 0x3Cu, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801C92C4u;
        // FallEntity_no3 runs first on the same A0; S0 keeps A0 so it is still available after
        // that call.
        FallEntity_no3(c, memory);
        c.A1 = 0x80070000u;
        c.A1 = m.ReadU32(c.A1 - 0x3C48u);
        // Adds the word at 8 to the word at 0 and the word at 0xC to the word at 4.
        c.V0 = m.ReadU32(c.A1 + 0x0u);
        c.V1 = m.ReadU32(c.A1 + 0x8u);
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.A1 + 0x0u, c.V0);
        c.V0 = m.ReadU32(c.A1 + 0x4u);
        c.V1 = m.ReadU32(c.A1 + 0xCu);
        c.A0 = m.ReadU32(c.A1 + 0xCu);
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.A1 + 0x4u, c.V0);
        // A negative word at 0xC skips the probe and returns 0.
        if ((int)c.A0 < 0) {
            c.V0 = 0x0u;
        } else {
            c.A2 = c.SP + 0x10u;
            c.A3 = 0x0u;
            // The halfwords at 2 and 6 lie inside the words at 0 and 4 that were just updated.
            // They are added to the entity's halfwords at 0 and 2, sign-extended, and passed with
            // the frame buffer at SP+0x10 to the code address stored at 0x8003C7BC.
            c.A0 = m.ReadU16(c.A1 + 0x2u);
            c.A1 = m.ReadU16(c.A1 + 0x6u);
            c.V0 = m.ReadU16(c.S0 + 0x0u);
            c.V1 = m.ReadU16(c.S0 + 0x2u);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3844u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C933Cu;
            Dispatcher.Call(c, memory, c.V0);
            c.V0 = m.ReadU32(c.SP + 0x10u);
            // Only bit 0 of the buffer's first word decides whether a bounce is applied.
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u) {
                c.V0 = 0x0u;
            } else {
                c.V0 = 0x0u;
                c.A0 = 0x80070000u;
                // The object pointer is loaded again because A1 was overwritten for the call.
                c.A0 = m.ReadU32(c.A0 - 0x3C48u);
                c.A1 = m.ReadU16(c.SP + 0x28u);
                c.V0 = m.ReadU16(c.A0 + 0x6u);
                c.V1 = m.ReadU32(c.A0 + 0xCu);
                c.V0 = c.V0 + c.A1;
                // Negates 0xC and halves it, rounding toward zero: adding the sign bit before the
                // shift makes -3 become -1, not -2.
                c.V1 = 0x0u - c.V1;
                m.WriteU16(c.A0 + 0x6u, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 0xFFFF0000u;
                // With 0x30000 the new value is -0x18000, which is not above -0x10000, so V0 = 0;
                // with 0x10000 it is -0x8000, so V0 = 1.
                c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                m.WriteU32(c.A0 + 0xCu, c.V1);
                if (c.V0 == 0u) {
                    c.V0 = 0x0u;
                } else {
                    c.V0 = 0x1u;
                }
            }
        }
        // restore state
        c.RA = m.ReadU32(c.SP + 0x3Cu);
        c.S0 = m.ReadU32(c.SP + 0x38u);
        c.SP += 0x40u;
    }
}
