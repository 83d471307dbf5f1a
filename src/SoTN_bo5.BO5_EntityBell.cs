/*
 * Runs one update of an entity that owns a linked chain of drawing records, taking the entity
 * pointer in A0. On its first call it sets the entity up, reserves records through a dispatched
 * call, and writes their fixed fields; if any reservation fails the entity is destroyed. On every
 * call it moves the value at +0x84 toward the target at +0x8C with a damped spring and clamps it.
 * It bends a strip of quads along a chain of segments by that value, then projects three
 * four-point shapes at the chain's end with GTE routines. Finally it runs a small state machine at
 * +0x80 from globals, with a cooldown at +0x9C. Entity fields, globals and fixed slots in the
 * 320-byte stack frame carry state between the steps.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_bo5 {
    /// <summary>
    /// Entry point: reserves a 320-byte frame, saves the callee-saved registers, FP and RA at its
    /// top, runs UpdateBell, then restores them all and releases the frame. UpdateBell keeps its
    /// scratch data in this frame, so it must only run between the push and the pop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_EntityBell(CpuContext c, IMemory m) {
        // m must be a PSMemory; any other IMemory makes this cast throw before SP changes.
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 320;
        // S5 has to be saved before it is overwritten with A0, because UpdateBell reads every
        // entity field through S5.
        mem.WriteU32(c.SP + 300, c.S5);
        c.S5 = c.A0;
        mem.WriteU32(c.SP + 316, c.RA);
        mem.WriteU32(c.SP + 312, c.FP);
        mem.WriteU32(c.SP + 308, c.S7);
        mem.WriteU32(c.SP + 304, c.S6);
        mem.WriteU32(c.SP + 296, c.S4);
        mem.WriteU32(c.SP + 292, c.S3);
        mem.WriteU32(c.SP + 288, c.S2);
        mem.WriteU32(c.SP + 284, c.S1);
        mem.WriteU32(c.SP + 280, c.S0);
        UpdateBell(c, m, mem);
        // The hex offsets 0x118..0x13C are the same slots as the decimal offsets 280..316 used by
        // the saves, so every register comes back to its entry value.
        c.RA = mem.ReadU32(c.SP + 0x13C);
        c.FP = mem.ReadU32(c.SP + 0x138);
        c.S7 = mem.ReadU32(c.SP + 0x134);
        c.S6 = mem.ReadU32(c.SP + 0x130);
        c.S5 = mem.ReadU32(c.SP + 0x12C);
        c.S4 = mem.ReadU32(c.SP + 0x128);
        c.S3 = mem.ReadU32(c.SP + 0x124);
        c.S2 = mem.ReadU32(c.SP + 0x120);
        c.S1 = mem.ReadU32(c.SP + 0x11C);
        c.S0 = mem.ReadU32(c.SP + 0x118);
        c.SP = c.SP + 0x140;
    }

    /// <summary>
    /// Body of the update, run with S5 as the entity pointer. Every early return still ends in the
    /// caller's register restore. Stack slots it uses: 0x28..0x83 for a 92-byte draw-environment
    /// buffer, 0x88..0x8F for a rectangle, 0x90 and 0xA8 for rotation data, 200 and 0xCC as
    /// projection outputs, and 208..256 for the segment chain.
    /// </summary>
    private static void UpdateBell(CpuContext c, IMemory m, PSMemory mem) {
        // A zero halfword at +0x2C selects the setup branch; any other value skips straight to the
        // per-call update at the spring step.
        c.V0 = mem.ReadU16(c.S5 + 0x2C);
        if (c.V0 == 0) {
            // A0 = 0x80180484 is the only argument given to BO5_InitializeEntity.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x484;
            c.RA = 0x801A04E0;
            SoTN_bo5.BO5_InitializeEntity(c, m);
            // The halfword at 0x80097408 is read here and again later; +0x24 gets it plus 8.
            c.A1 = 0x80090000;
            c.A1 = mem.ReadU16(c.A1 + 0x7408);
            c.V1 = mem.ReadU16(c.S5 + 0x30);
            c.A0 = 4;
            // Clears the sound cooldown at +0x9C so the first trigger is not delayed.
            mem.WriteU32(c.S5 + 0x9C, 0);
            // Picks a 6-byte record of three signed halfwords from the table at 0x801806B4 by the
            // index at +0x30. For index 2: 2*6 = 12, giving 0x801806C0.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x6B4;
            c.S0 = c.V0 + c.V1;
            c.A1 = c.A1 + 8;
            mem.WriteU16(c.S5 + 0x24, (ushort)(c.A1));
            // Record halfword 0 becomes the segment count in FP. Halfword 4 is kept in SP+224 and
            // written later to field 0x26 of the records.
            c.FP = (uint)(short)(0xFFFF & mem.ReadU16(c.S0));
            c.T2 = (uint)(short)(0xFFFF & mem.ReadU16(c.S0 + 4));
            c.V0 = 0x80040000;
            // Calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = count
            // + 6. The low 16 bits of the result, sign-extended, are an index, and -1 means
            // failure.
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = c.FP + 6;
            mem.WriteU32(c.SP + 224, c.T2);
            c.RA = 0x801A0530;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                // On failure +0x2C is left at zero, so the next call runs setup again.
                mem.WriteU16(c.S5 + 0x2C, (ushort)(0));
                return;
            }
            // Computes index*0x34 through shifts and adds: for index 3, ((3*2+3)*4+3)*4 = 156 =
            // 0x9C. This gives the first record at 0x80086FEC + 0x9C.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S3 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S5 + 0x34);
            c.V1 = 0x800000;
            // Stores the index at +0x64 and the first record's address at +0x7C; the per-call part
            // reads +0x7C to walk the chain again.
            mem.WriteU32(c.S5 + 0x64, c.A0);
            mem.WriteU32(c.S5 + 0x7C, c.S3);
            // Sets bit 0x800000 in the word at +0x34 and keeps all other bits.
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S5 + 0x34, c.V0);
            // Record halfword 2, sign-extended, is kept at SP+216; it is the step length used with
            // rsin/rcos below.
            c.S0 = (uint)(short)(0xFFFF & mem.ReadU16(c.S0 + 2));
            c.V0 = 0xF;
            mem.WriteU32(c.SP + 216, c.S0);
            // Fills the first record with fixed values: halfwords 0x1A and 0xE, and bytes 0xC/0xD,
            // 0x18/0x19, 0x24/0x25 and 0x30/0x31.
            mem.WriteU16(c.S3 + 0x1A, (ushort)(c.V0));
            c.V0 = 0x76;
            mem.WriteU16(c.S3 + 0xE, (ushort)(c.V0));
            c.V0 = 0x60;
            mem.WriteU8(c.S3 + 0x24, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0xC, (byte)(c.V0));
            c.V0 = 0x80;
            mem.WriteU8(c.S3 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0x18, (byte)(c.V0));
            c.V0 = 0x18;
            mem.WriteU8(c.S3 + 0x19, (byte)(0));
            mem.WriteU8(c.S3 + 0xD, (byte)(0));
            mem.WriteU8(c.S3 + 0x31, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0x25, (byte)(c.V0));
            // Fields 0x8 and 0x20 get the halfword at +0x2 minus 0x10, and 0x14 and 0x2C get it
            // plus 0x10. With +0x2 = 0x80 these are 0x70 and 0x90.
            c.V0 = mem.ReadU16(c.S5 + 0x2);
            c.V1 = c.V0 - 0x10;
            c.V0 = c.V0 + 0x10;
            mem.WriteU16(c.S3 + 0x20, (ushort)(c.V1));
            mem.WriteU16(c.S3 + 0x8, (ushort)(c.V1));
            mem.WriteU16(c.S3 + 0x2C, (ushort)(c.V0));
            mem.WriteU16(c.S3 + 0x14, (ushort)(c.V0));
            // Fields 0xA and 0x16 get +0x6 minus 10. Fields 0x22 and 0x2E get that value read back
            // as a halfword plus 0x18.
            c.A0 = mem.ReadU16(c.S5 + 0x6);
            c.T2 = mem.ReadU32(c.SP + 224);
            c.A0 = c.A0 - 0xA;
            mem.WriteU16(c.S3 + 0x16, (ushort)(c.A0));
            c.V1 = mem.ReadU16(c.S3 + 0x16);
            c.V0 = c.T2 - 1;
            mem.WriteU16(c.S3 + 0x26, (ushort)(c.V0));
            c.V0 = 2;
            mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            mem.WriteU16(c.S3 + 0xA, (ushort)(c.A0));
            c.V1 = c.V1 + 0x18;
            mem.WriteU16(c.S3 + 0x2E, (ushort)(c.V1));
            mem.WriteU16(c.S3 + 0x22, (ushort)(c.V1));
            // Word 0 of each record links to the next record; S3 follows this link after each
            // record is filled.
            c.S3 = mem.ReadU32(c.S3);
            // A count of zero or less skips the loop. Otherwise S4 starts at 1 and the body runs
            // while S4 < count before each increment, so it runs exactly count times. With count =
            // 3 it runs for S4 = 1, 2, 3.
            if ((int)c.FP <= 0) {
                c.S4 = 0;
            } else {
                c.S4 = 0;
                c.T1 = 0xF;
                c.T0 = 0x76;
                c.A2 = 0x78;
                c.A1 = 0x80;
                c.A0 = 0x41;
                // The byte for 0x25/0x31 is the low byte of the step length plus 0x41.
                c.V1 = c.S0 + 0x41;
                c.A3 = 2;
                c.S4 = c.S4 + 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S3 + 0x1A, (ushort)(c.T1));
                    mem.WriteU16(c.S3 + 0xE, (ushort)(c.T0));
                    mem.WriteU8(c.S3 + 0x24, (byte)(c.A2));
                    mem.WriteU8(c.S3 + 0xC, (byte)(c.A2));
                    mem.WriteU8(c.S3 + 0x30, (byte)(c.A1));
                    mem.WriteU8(c.S3 + 0x18, (byte)(c.A1));
                    mem.WriteU8(c.S3 + 0x19, (byte)(c.A0));
                    mem.WriteU8(c.S3 + 0xD, (byte)(c.A0));
                    mem.WriteU8(c.S3 + 0x31, (byte)(c.V1));
                    mem.WriteU8(c.S3 + 0x25, (byte)(c.V1));
                    // Unlike the first record, these records get the SP+224 value itself in field
                    // 0x26, not that value minus 1.
                    c.T2 = mem.ReadU16(c.SP + 224);
                    c.V0 = (uint)((int)c.S4 < (int)c.FP ? 1 : 0);
                    mem.WriteU16(c.S3 + 0x32, (ushort)(c.A3));
                    mem.WriteU16(c.S3 + 0x26, (ushort)(c.T2));
                    c.S3 = mem.ReadU32(c.S3);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S4 = c.S4 + 1;
                }
                c.S4 = c.S4 + 1;
            }
            // One more record follows with its own fixed bytes, then the loop below fills two
            // records with the values in T1..A3.
            c.S4 = 0;
            c.T1 = 0xF;
            c.T0 = 0x75;
            c.A2 = 0xB1;
            c.A1 = 0xE0;
            c.A0 = 1;
            c.V1 = 0x61;
            c.A3 = 2;
            c.V0 = 0xF;
            mem.WriteU16(c.S3 + 0x1A, (ushort)(c.V0));
            c.V0 = 0x76;
            mem.WriteU16(c.S3 + 0xE, (ushort)(c.V0));
            c.V0 = 0x60;
            mem.WriteU8(c.S3 + 0x24, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0xC, (byte)(c.V0));
            c.V0 = 0x80;
            mem.WriteU8(c.S3 + 0x30, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0x18, (byte)(c.V0));
            c.V0 = 0x24;
            mem.WriteU8(c.S3 + 0x19, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0xD, (byte)(c.V0));
            c.V0 = 0x3E;
            mem.WriteU8(c.S3 + 0x31, (byte)(c.V0));
            mem.WriteU8(c.S3 + 0x25, (byte)(c.V0));
            c.T2 = mem.ReadU16(c.SP + 224);
            c.V0 = 2;
            mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            mem.WriteU16(c.S3 + 0x26, (ushort)(c.T2));
            c.S3 = mem.ReadU32(c.S3);
            c.S4 = c.S4 + 1;
            // S4 enters the loop at 1 and the loop stops when S4 < 2 is false, so the body runs
            // twice.
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S3 + 0x1A, (ushort)(c.T1));
                mem.WriteU16(c.S3 + 0xE, (ushort)(c.T0));
                mem.WriteU8(c.S3 + 0x24, (byte)(c.A2));
                mem.WriteU8(c.S3 + 0xC, (byte)(c.A2));
                mem.WriteU8(c.S3 + 0x30, (byte)(c.A1));
                mem.WriteU8(c.S3 + 0x18, (byte)(c.A1));
                mem.WriteU8(c.S3 + 0x19, (byte)(c.A0));
                mem.WriteU8(c.S3 + 0xD, (byte)(c.A0));
                mem.WriteU8(c.S3 + 0x31, (byte)(c.V1));
                mem.WriteU8(c.S3 + 0x25, (byte)(c.V1));
                c.T2 = mem.ReadU16(c.SP + 224);
                c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                mem.WriteU16(c.S3 + 0x32, (ushort)(c.A3));
                mem.WriteU16(c.S3 + 0x26, (ushort)(c.T2));
                c.S3 = mem.ReadU32(c.S3);
                if (c.V0 == 0) {
                    break;
                }
                c.S4 = c.S4 + 1;
            }
            c.S4 = c.S4 + 1;
            c.S4 = c.S4 - 1;
            // Copies 92 bytes, starting 4 bytes past the pointer stored at 0x8006C37C, into
            // SP+0x28. The loop moves five 16-byte blocks, stopping when A2 reaches base+0x54, and
            // the tail moves the last 12 bytes.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C84);
            c.A3 = c.SP + 0x28;
            c.A2 = c.V0 + 0x4;
            c.T0 = c.V0 + 0x54;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 0x4);
                c.A0 = mem.ReadU32(c.A2 + 0x8);
                c.A1 = mem.ReadU32(c.A2 + 0xC);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 0x4, c.V1);
                mem.WriteU32(c.A3 + 0x8, c.A0);
                mem.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 0x4);
            c.A0 = mem.ReadU32(c.A2 + 0x8);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 0x4, c.V1);
            mem.WriteU32(c.A3 + 0x8, c.A0);
            // S2 keeps the address 0x8003C7FC. The function stored there is called twice below,
            // each time with the current record in A0.
            c.S2 = 0x80040000;
            c.S2 = c.S2 - 0x3804;
            c.V0 = mem.ReadU32(c.S2);
            c.A0 = c.S3;
            c.RA = 0x801A07B8;
            Dispatcher.Call(c, m, c.V0);
            // A zero result means the first call failed; T1 is otherwise passed to SetDrawEnv as
            // its first argument.
            c.T1 = c.V0;
            // allocated becomes true only when both dispatched calls return nonzero; otherwise the
            // entity is destroyed.
            bool allocated = false;
            if (c.T1 == 0) {
                c.S1 = 7;
            } else {
                c.S1 = 7;
                c.V0 = 0x100;
                // Sets byte 7 of the current record to 7 and zeroes buffer bytes 0x30, 0x3E and
                // 0x40..0x43. It then builds a rectangle of halfwords (0, 0x14, 0x100, 0xCF) at
                // SP+0x88.
                mem.WriteU8(c.S3 + 0x7, (byte)(c.S1));
                mem.WriteU16(c.SP + 0x8C, (ushort)(c.V0));
                c.V0 = 0x14;
                mem.WriteU16(c.SP + 0x8A, (ushort)(c.V0));
                c.V0 = 0xCF;
                mem.WriteU8(c.SP + 0x40, (byte)(0));
                mem.WriteU8(c.SP + 0x41, (byte)(0));
                mem.WriteU8(c.SP + 0x42, (byte)(0));
                mem.WriteU8(c.SP + 0x43, (byte)(0));
                mem.WriteU8(c.SP + 0x3E, (byte)(0));
                mem.WriteU16(c.SP + 0x30, (ushort)(0));
                mem.WriteU16(c.SP + 0x88, (ushort)(0));
                mem.WriteU16(c.SP + 0x8E, (ushort)(c.V0));
                // The unaligned left/right word pairs copy the 8-byte rectangle at SP+0x88 over
                // the first 8 bytes of the buffer at SP+0x28.
                c.V0 = mem.ReadWordLeft(c.V0, c.SP + 0x8B);
                c.V0 = mem.ReadWordRight(c.V0, c.SP + 0x88);
                c.V1 = mem.ReadWordLeft(c.V1, c.SP + 0x8F);
                c.V1 = mem.ReadWordRight(c.V1, c.SP + 0x8C);
                mem.WriteWordLeft(c.SP + 0x2B, c.V0);
                mem.WriteWordRight(c.SP + 0x28, c.V0);
                mem.WriteWordLeft(c.SP + 0x2F, c.V1);
                mem.WriteWordRight(c.SP + 0x2C, c.V1);
                c.A0 = c.T1;
                c.A1 = c.SP + 0x28;
                c.RA = 0x801A0828;
                SoTN_main.SetDrawEnv(c, m);
                c.S0 = 0x80090000;
                c.S0 = c.S0 + 0x7408;
                c.V0 = mem.ReadU16(c.S0);
                c.V1 = 0x1008;
                // The record gets 0x1008 in field 0x32 and the 0x80097408 halfword minus 1 in
                // field 0x26, and S3 moves on to the next record.
                mem.WriteU16(c.S3 + 0x32, (ushort)(c.V1));
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S3 + 0x26, (ushort)(c.V0));
                c.S3 = mem.ReadU32(c.S3);
                c.V0 = mem.ReadU32(c.S2);
                c.A0 = c.S3;
                c.RA = 0x801A0858;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0) {
                    c.V1 = 0x808;
                    allocated = true;
                } else {
                    c.V1 = 0x808;
                }
            }
            // The entity is destroyed if either call returned zero, and nothing else runs this
            // call.
            if (!allocated) {
                c.A0 = c.S5;
                c.RA = 0x801A0868;
                DestroyEntity_bo5(c, m);
                return;
            }
            // On success the next record gets byte 7 = 7, field 0x32 = 0x808, and the 0x80097408
            // halfword plus 1 in field 0x26.
            mem.WriteU8(c.S3 + 0x7, (byte)(c.S1));
            c.V0 = mem.ReadU16(c.S0);
            mem.WriteU16(c.S3 + 0x32, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 0x26, (ushort)(c.V0));
        }
        // Spring step. The value at +0x84 first has the velocity at +0x88 added. The velocity then
        // loses 0x4000 if the target at +0x8C is below the new value, or gains 0x4000 if the new
        // value is below the target. From value 0, velocity 0 and target 0x140000, velocity
        // becomes 0x4000 before damping.
        c.V0 = mem.ReadU32(c.S5 + 0x84);
        c.A0 = mem.ReadU32(c.S5 + 0x88);
        c.V1 = mem.ReadU32(c.S5 + 0x8C);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0) {
            mem.WriteU32(c.S5 + 0x84, c.V0);
        } else {
            mem.WriteU32(c.S5 + 0x84, c.V0);
            c.V0 = mem.ReadU32(c.S5 + 0x88);
            c.V0 = c.V0 - 0x4000;
            mem.WriteU32(c.S5 + 0x88, c.V0);
        }
        c.V0 = mem.ReadU32(c.S5 + 0x84);
        c.V1 = mem.ReadU32(c.S5 + 0x8C);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S5 + 0x88);
            c.V0 = c.V0 + 0x4000;
            mem.WriteU32(c.S5 + 0x88, c.V0);
        }
        // Damping removes one eighth of the velocity, rounded toward zero: 7 is added to negatives
        // before the shift. 0x4000 becomes 0x3800, and -9 becomes -9 - ((-9+7)>>3) = -8.
        c.V1 = mem.ReadU32(c.S5 + 0x88);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 0x7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S5 + 0x88, c.V0);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        // When both |velocity| and |value - target| are below 0x6000, the value snaps to the
        // target and the velocity becomes zero, so the motion settles exactly.
        c.V0 = (uint)((int)c.V0 < 0x6000 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S5 + 0x84);
            c.V1 = mem.ReadU32(c.S5 + 0x8C);
            c.V0 = c.V0 - c.V1;
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 0x6000 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S5 + 0x8C);
                mem.WriteU32(c.S5 + 0x88, 0);
                mem.WriteU32(c.S5 + 0x84, c.V0);
            }
        }
        // Clamps the value at +0x84 to the range -0x400000..0x400000, so its integer half stays
        // within ±0x40.
        c.V0 = mem.ReadU32(c.S5 + 0x84);
        c.V1 = 0x400000;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.S5 + 0x84, c.V1);
        }
        c.V0 = mem.ReadU32(c.S5 + 0x84);
        c.V1 = 0xFFC00000;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.S5 + 0x84, c.V1);
        }
        // Looks up the same 6-byte table record again, because nothing from setup is kept in
        // registers across calls.
        c.V1 = mem.ReadU16(c.S5 + 0x30);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x6B4;
        c.S0 = c.V0 + c.V1;
        c.V0 = 0x80070000;
        // If bit 2 of the word at 0x80072F2C is set, SP+224 becomes record halfword 4 minus 0xAD
        // plus the word at 0x80097408. Otherwise it is halfword 4 alone.
        c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
        c.T2 = (uint)(short)(0xFFFF & mem.ReadU16(c.S0 + 4));
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 224, c.T2);
        } else {
            mem.WriteU32(c.SP + 224, c.T2);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 0x7408);
            c.V0 = c.T2 - 0xAD;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.SP + 224, c.V0);
        }
        // SP+0xD0 (decimal 208) holds the angle of the previous segment. Zeroing it makes the
        // first segment head at angle 0.
        mem.WriteU16(c.SP + 0xD0, (ushort)(0));
        c.FP = (uint)(short)(0xFFFF & mem.ReadU16(c.S0));
        c.S0 = (uint)(short)(0xFFFF & mem.ReadU16(c.S0 + 2));
        // S7 and S6 start as the signed halfwords at +0x2 and +0x6 and are moved along the chain.
        // Slots 232/240 and 248/256 hold the two edge points of the previous segment, starting 4
        // units to each side of +0x2.
        c.S7 = (uint)(short)(0xFFFF & mem.ReadU16(c.S5 + 0x2));
        c.S6 = (uint)(short)(0xFFFF & mem.ReadU16(c.S5 + 0x6));
        mem.WriteU32(c.SP + 216, c.S0);
        c.S3 = mem.ReadU32(c.S5 + 0x7C);
        c.T2 = c.S7 - 4;
        mem.WriteU32(c.SP + 232, c.T2);
        c.T2 = c.S7 + 4;
        mem.WriteU32(c.SP + 248, c.T2);
        c.T2 = mem.ReadU32(c.SP + 224);
        mem.WriteU32(c.SP + 240, c.S6);
        mem.WriteU32(c.SP + 256, c.S6);
        // The first record only gets field 0x26 refreshed here; the segment quads start at the
        // next record.
        c.V0 = c.T2 - 1;
        mem.WriteU16(c.S3 + 0x26, (ushort)(c.V0));
        c.S3 = mem.ReadU32(c.S3);
        // Do-while from S4 = 0 that increments before testing S4 < count, so it runs count times
        // when count is positive.
        if ((int)c.FP <= 0) {
            c.S4 = 0;
        } else {
            c.S4 = 0;
            do {
                Interrupts.Poll(c, m);
                // Advances the chain point by the step length along the previous angle. S7
                // decreases by (len*rsin)>>12 and S6 increases by (len*rcos)>>12, since rsin/rcos
                // return values scaled by 4096.
                c.T2 = mem.ReadU16(c.SP + 0xD0);
                c.S0 = c.T2 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801A0A24;
                SoTN_main.rsin(c, m);
                c.T2 = mem.ReadU32(c.SP + 216);
                c.LO = (uint)((long)(int)c.T2 * (long)(int)c.V0);
                c.HI = (uint)(((long)(int)c.T2 * (long)(int)c.V0) >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S7 = c.S7 - c.V0;
                c.RA = 0x801A0A44;
                SoTN_main.rcos(c, m);
                c.T2 = mem.ReadU32(c.SP + 216);
                c.LO = (uint)((long)(int)c.T2 * (long)(int)c.V0);
                c.HI = (uint)(((long)(int)c.T2 * (long)(int)c.V0) >> 32);
                c.V1 = c.LO;
                // Splits the value at +0x84 evenly across the segments. The count is positive
                // inside this loop, so neither Bios.Break call below is reached.
                c.V0 = mem.ReadU32(c.S5 + 0x84);
                if (c.FP != 0) {
                    if (c.V0 == 0x80000000 && c.FP == 0xFFFFFFFF) {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.FP);
                        c.HI = (uint)((int)c.V0 % (int)c.FP);
                    }
                }
                if (c.FP == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.FP != c.At) {
                    c.At = 0x80000000;
                } else {
                    c.At = 0x80000000;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                // The angle of segment S4 is (value / count) * S4 >> 16, rounded toward zero by
                // adding 0xFFFF to negatives. With value 0x300000 and count 3 the angles are 0x10,
                // 0x20 and 0x30; -0x18000 gives -1.
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.S4);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.S4) >> 32);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S0 = c.LO;
                if ((int)c.S0 >= 0) {
                    c.S6 = c.S6 + c.V1;
                } else {
                    c.S6 = c.S6 + c.V1;
                    c.V0 = 0xFFFF;
                    c.S0 = c.S0 + c.V0;
                }
                c.S0 = (uint)((int)c.S0 >> 16);
                // Two edge points lie at angle ±0x400 (a quarter of rsin's 4096-unit circle). Each
                // is offset 4 units from the new chain point: (rsin*4)>>12 and (rcos*4)>>12.
                c.S1 = c.S0 + 0x400;
                c.A0 = c.S1;
                mem.WriteU16(c.SP + 208, (ushort)(c.S0));
                c.RA = 0x801A0AC0;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.S2 = c.V0 << 2;
                c.S2 = (uint)((int)c.S2 >> 12);
                c.S2 = c.S7 - c.S2;
                c.RA = 0x801A0AD4;
                SoTN_main.rcos(c, m);
                c.S0 = c.S0 - 0x400;
                c.A0 = c.S0;
                c.S1 = c.V0 << 2;
                c.S1 = (uint)((int)c.S1 >> 12);
                c.S1 = c.S6 + c.S1;
                c.RA = 0x801A0AEC;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.S0 = c.V0 << 2;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.S0 = c.S7 - c.S0;
                c.RA = 0x801A0B00;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S6 + c.V0;
                // Each quad takes the previous edge points for vertices 0x8/0xA and 0x14/0x16 and
                // the new ones for 0x20/0x22 and 0x2C/0x2E. The new points are saved for the next
                // segment so neighbouring quads share an edge.
                c.T2 = mem.ReadU16(c.SP + 232);
                c.S4 = c.S4 + 1;
                mem.WriteU16(c.S3 + 0x8, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 240);
                mem.WriteU32(c.SP + 232, c.S2);
                mem.WriteU16(c.S3 + 0xA, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 248);
                mem.WriteU32(c.SP + 240, c.S1);
                mem.WriteU16(c.S3 + 0x14, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 256);
                mem.WriteU32(c.SP + 248, c.S0);
                mem.WriteU16(c.S3 + 0x16, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 232);
                mem.WriteU32(c.SP + 256, c.V0);
                c.V0 = 2;
                mem.WriteU16(c.S3 + 0x20, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 240);
                mem.WriteU16(c.S3 + 0x22, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 248);
                mem.WriteU16(c.S3 + 0x2C, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 256);
                mem.WriteU16(c.S3 + 0x2E, (ushort)(c.T2));
                c.T2 = mem.ReadU16(c.SP + 224);
                mem.WriteU16(c.S3 + 0x26, (ushort)(c.T2));
                mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S4 < (int)c.FP ? 1 : 0);
                c.S3 = mem.ReadU32(c.S3);
            } while (c.V0 != 0);
        }
        // Puts the GTE projection's screen offset at the chain's end point (S7, S6), with screen
        // distance 0x400.
        c.A0 = 0x400;
        c.RA = 0x801A0B98;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = c.S7;
        c.A1 = c.S6;
        c.RA = 0x801A0BA4;
        SoTN_main.SetGeomOffset(c, m);
        // Builds a rotation vector (0, 0, last segment angle) at SP+0x90 and turns it into a
        // matrix at SP+0xA8. The translation from 0x801806CC is added, and both are loaded into
        // the GTE.
        c.A0 = c.SP + 0x90;
        c.S0 = c.SP + 0xA8;
        c.T2 = mem.ReadU16(c.SP + 208);
        c.A1 = c.S0;
        mem.WriteU16(c.SP + 0x90, (ushort)(0));
        mem.WriteU16(c.SP + 0x92, (ushort)(0));
        mem.WriteU16(c.SP + 0x94, (ushort)(c.T2));
        c.RA = 0x801A0BC4;
        SoTN_main.RotMatrix(c, m);
        c.A1 = 0x80180000;
        c.A1 = c.A1 + 0x6CC;
        c.A0 = c.S0;
        c.RA = 0x801A0BD4;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801A0BDC;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801A0BE4;
        SoTN_main.SetTransMatrix(c, m);
        // Three shapes are projected. Each takes four vertex-pointer words from a 16-byte step of
        // the table at 0x80180684.
        c.S1 = 0x80180000;
        c.S1 = c.S1 + 0x684;
        c.S4 = 0;
        c.S2 = c.SP + 200;
        c.S0 = c.S1 + 12;
        c.V0 = c.S3 + 8;
        while (true) {
            Interrupts.Poll(c, m);
            // Slots SP+16..0x24 hold RotTransPers4's stack arguments: the four vertex outputs in
            // the current record, then the SP+200 and SP+0xCC outputs.
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.S3 + 0x14;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = c.S3 + 0x20;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = c.S3 + 0x2C;
            mem.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = c.SP + 0xCC;
            mem.WriteU32(c.SP + 0x20, c.S2);
            mem.WriteU32(c.SP + 0x24, c.V0);
            c.A1 = mem.ReadU32(c.S0 - 8);
            c.A2 = mem.ReadU32(c.S0 - 4);
            c.A3 = mem.ReadU32(c.S0);
            c.S0 = c.S0 + 0x10;
            c.A0 = mem.ReadU32(c.S1);
            c.S1 = c.S1 + 0x10;
            c.S4 = c.S4 + 1;
            c.RA = 0x801A0C44;
            SoTN_main.RotTransPers4(c, m);
            c.T2 = mem.ReadU16(c.SP + 224);
            c.V0 = 2;
            mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            // S4 is incremented before the call and the loop stops when S4 < 3 is false, so
            // exactly three records are filled.
            c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
            mem.WriteU16(c.S3 + 0x26, (ushort)(c.T2));
            c.S3 = mem.ReadU32(c.S3);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S3 + 8;
        }
        c.V0 = c.S3 + 8;
        c.V1 = 0x80070000;
        // Reads the signed halfwords at 0x800733DA and 0x800733DE, used below against the chain
        // end in S7 and S6.
        c.V1 = (uint)(short)(0xFFFF & mem.ReadU16(c.V1 + 0x33DA));
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)(0xFFFF & mem.ReadU16(c.V0 + 0x33DE));
        mem.WriteU32(c.SP + 240, c.S6);
        c.V0 = c.V0 - 0x7C;
        c.V0 = c.S6 - c.V0;
        c.V0 = 0xFFFF & c.V0;
        // This unsigned 16-bit test checks that S6 is in the range [Y-0x7C, Y-0x7C+0x4F], where Y
        // is the 0x800733DE value. With Y = 0x100, S6 = 0x90 passes (0xC) and S6 = 0x80 fails
        // (wraps to 0xFFFC).
        c.V0 = (uint)(c.V0 < 0x50 ? 1 : 0);
        bool inRange = false;
        if (c.V0 == 0) {
            c.S7 = c.V1 - c.S7;
        } else {
            c.S7 = c.V1 - c.S7;
            if ((int)c.S7 >= 0) {
                c.V0 = c.S7;
            } else {
                c.V0 = c.S7;
                c.V0 = 0 - c.V0;
            }
            // The second branch also needs |0x800733DA value - S7| below 0x18; S7 keeps that
            // difference for later.
            c.V0 = (uint)((int)c.V0 < 0x18 ? 1 : 0);
            if (c.V0 == 0) {
                c.A3 = c.SP + 0x28;
            } else {
                // Rebuilds the 92-byte buffer the same way as in setup. The first argument to
                // SetDrawEnv is word 0x10 of the current record.
                c.A3 = c.SP + 0x28;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C84);
                c.T1 = mem.ReadU32(c.S3 + 0x10);
                c.A2 = c.V0 + 0x4;
                c.T0 = c.V0 + 0x54;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A2);
                    c.V1 = mem.ReadU32(c.A2 + 0x4);
                    c.A0 = mem.ReadU32(c.A2 + 0x8);
                    c.A1 = mem.ReadU32(c.A2 + 0xC);
                    mem.WriteU32(c.A3, c.V0);
                    mem.WriteU32(c.A3 + 0x4, c.V1);
                    mem.WriteU32(c.A3 + 0x8, c.A0);
                    mem.WriteU32(c.A3 + 0xC, c.A1);
                    c.A2 = c.A2 + 0x10;
                    if (c.A2 == c.T0) {
                        break;
                    }
                    c.A3 = c.A3 + 0x10;
                }
                c.A3 = c.A3 + 0x10;
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 0x4);
                c.A0 = mem.ReadU32(c.A2 + 0x8);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 0x4, c.V1);
                mem.WriteU32(c.A3 + 0x8, c.A0);
                // The rectangle depends on S6 (kept at SP+0xF0): (0, S6+0x78, 0x100, 0x57-S6).
                // With S6 = 0x20 it is (0, 0x98, 0x100, 0x37).
                c.T2 = mem.ReadU32(c.SP + 0xF0);
                c.V0 = 0x100;
                mem.WriteU8(c.SP + 0x40, (byte)(0));
                mem.WriteU16(c.SP + 0x30, (ushort)(0));
                mem.WriteU16(c.SP + 0x88, (ushort)(0));
                mem.WriteU16(c.SP + 0x8C, (ushort)(c.V0));
                c.V0 = c.T2 + 0x78;
                mem.WriteU16(c.SP + 0x8A, (ushort)(c.V0));
                c.V0 = 0x57;
                c.V0 = c.V0 - c.T2;
                mem.WriteU16(c.SP + 0x8E, (ushort)(c.V0));
                c.V0 = mem.ReadWordLeft(c.V0, c.SP + 0x8B);
                c.V0 = mem.ReadWordRight(c.V0, c.SP + 0x88);
                c.V1 = mem.ReadWordLeft(c.V1, c.SP + 0x8F);
                c.V1 = mem.ReadWordRight(c.V1, c.SP + 0x8C);
                mem.WriteWordLeft(c.SP + 0x2B, c.V0);
                mem.WriteWordRight(c.SP + 0x28, c.V0);
                mem.WriteWordLeft(c.SP + 0x2F, c.V1);
                mem.WriteWordRight(c.SP + 0x2C, c.V1);
                c.A0 = c.T1;
                c.A1 = c.SP + 0x28;
                c.RA = 0x801A0D58;
                SoTN_main.SetDrawEnv(c, m);
                // The current record gets 0x1000 in field 0x32 and the 0x80097408 halfword minus 1
                // in field 0x26; the next record gets 0x800 in field 0x32.
                c.A0 = 1;
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                c.V1 = 0x1000;
                mem.WriteU16(c.S3 + 0x32, (ushort)(c.V1));
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S3 + 0x26, (ushort)(c.V0));
                c.S3 = mem.ReadU32(c.S3);
                c.V0 = 0x800;
                mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
                c.V0 = 0x80040000;
                // Calls the functions stored at 0x8003C824 with (1, 1) and at 0x8003C820 with (1,
                // 0x20).
                c.V0 = mem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 1;
                c.RA = 0x801A0D94;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801A0DAC;
                Dispatcher.Call(c, m, c.V0);
                // Sets bits 0x100008 in the word at 0x80072F2C. If bits 0 and 1 of the result are
                // both clear, 2 is written to 0x80072EFC and 0 to 0x80072EF4.
                c.A0 = 0x100000;
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x2F2C;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = c.A0 | 0x8;
                c.V0 = c.V0 | c.A0;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.V0 = 0x38;
                } else {
                    c.V0 = 0x38;
                    c.V0 = 2;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EFC, c.V0);
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x2EF4, 0);
                    c.V0 = 0x38;
                }
                inRange = true;
            }
        }
        // Outside the range, the current and next records get 8 in field 0x32 instead, and S3
        // moves one record on.
        if (!inRange) {
            c.V0 = 8;
            mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            c.S3 = mem.ReadU32(c.S3);
            mem.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            c.V0 = 0x38;
        }
        // Both branches leave 0x38 in V0, which becomes byte +0x46. Byte +0x47 becomes 0x40 and
        // halfword +0x3C becomes 1.
        mem.WriteU8(c.S5 + 0x46, (byte)(c.V0));
        c.V0 = 0x40;
        mem.WriteU8(c.S5 + 0x47, (byte)(c.V0));
        c.V0 = mem.ReadU16(c.S5 + 0x6);
        c.V1 = 1;
        mem.WriteU16(c.S5 + 0x3C, (ushort)(c.V1));
        c.V1 = mem.ReadU8(c.S5 + 0x47);
        // +0x12 ends up as byte +0x47 plus (S6 - (+0x6 + 8)). With S6 = 0x90 and +0x6 = 0x60: 0x28
        // + 0x40 = 0x68.
        c.T2 = mem.ReadU32(c.SP + 0xF0);
        c.V0 = c.V0 + 8;
        c.V0 = c.T2 - c.V0;
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S5 + 0x12, (ushort)(c.V0));
        mem.WriteU16(c.S5 + 0x12, (ushort)(c.V1));
        // State machine on the word at +0x80. A1 records whether this call requests the sound
        // played below.
        c.V1 = mem.ReadU32(c.S5 + 0x80);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A1 = 0;
            c.A0 = 0x80070000;
            c.A0 = (uint)(short)(0xFFFF & mem.ReadU16(c.A0 + 0x33DA));
            c.V1 = (uint)(short)(0xFFFF & mem.ReadU16(c.S5 + 0x2));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x2F20);
            c.V0 = c.V0 & 1;
            // State 1, bit 0 of 0x80072F20 set: the spring target becomes 0x140000 toward the side
            // where the 0x800733DA value lies, or -0x140000 when that difference is zero or less.
            if (c.V0 != 0) {
                c.S7 = c.A0 - c.V1;
                if ((int)c.S7 <= 0) {
                    c.V0 = 0x140000;
                    c.V0 = 0xFFEC0000;
                    mem.WriteU32(c.S5 + 0x8C, c.V0);
                } else {
                    c.V0 = 0x140000;
                    mem.WriteU32(c.S5 + 0x8C, c.V0);
                }
            } else {
                // State 1, bit 0 clear: returns to state 0, kicks the velocity by ±0xA0000 using
                // the same sign rule, and requests the sound.
                c.S7 = c.A0 - c.V1;
                c.A1 = 1;
                if ((int)c.S7 <= 0) {
                    mem.WriteU32(c.S5 + 0x80, 0);
                    c.V0 = 0xFFF60000;
                    mem.WriteU32(c.S5 + 0x88, c.V0);
                } else {
                    mem.WriteU32(c.S5 + 0x80, 0);
                    c.V0 = 0xA0000;
                    mem.WriteU32(c.S5 + 0x88, c.V0);
                }
            }
        } else {
            c.A1 = 0;
            // State 0 always resets the target to zero. It reacts only when (Y+8 - S6) & 0xFFFF <
            // 0x80 and |X - S7| < 0x38, with X and Y the two 0x800733xx halfwords.
            if (c.V1 == 0) {
                c.V0 = 2;
                mem.WriteU32(c.S5 + 0x8C, 0);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)(0xFFFF & mem.ReadU16(c.A0 + 0x33DA));
                c.V1 = (uint)(short)(0xFFFF & mem.ReadU16(c.S5 + 0x2));
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)(0xFFFF & mem.ReadU16(c.V0 + 0x33DE));
                c.T2 = mem.ReadU32(c.SP + 0xF0);
                c.V0 = c.V0 + 8;
                c.V0 = c.V0 - c.T2;
                c.V0 = 0xFFFF & c.V0;
                c.V0 = (uint)(c.V0 < 0x80 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S7 = c.A0 - c.V1;
                } else {
                    c.S7 = c.A0 - c.V1;
                    if ((int)c.S7 >= 0) {
                        c.V0 = c.S7;
                    } else {
                        c.V0 = c.S7;
                        c.V0 = 0 - c.V0;
                    }
                    c.V0 = (uint)((int)c.V0 < 0x38 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x2F20);
                        c.V0 = c.V0 & 1;
                        // Bit 0 of 0x80072F20 moves to state 1 with a velocity kick of ±0xA0000,
                        // signed like S7.
                        if (c.V0 != 0) {
                            c.A1 = 1;
                            if ((int)c.S7 <= 0) {
                                mem.WriteU32(c.S5 + 0x80, c.A1);
                                c.V0 = 0xFFF60000;
                            } else {
                                mem.WriteU32(c.S5 + 0x80, c.A1);
                                c.V0 = 0xA0000;
                            }
                            mem.WriteU32(c.S5 + 0x88, c.V0);
                        }
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x2F20);
                        // Bit 1 moves to state 2 with a ±0x80000 kick of the opposite sign to the
                        // bit 0 case. If both bits are set, this later write wins.
                        c.V0 = c.V0 & 2;
                        if (c.V0 == 0) {
                            c.V0 = 2;
                        } else {
                            c.V0 = 2;
                            c.A1 = 1;
                            if ((int)c.S7 <= 0) {
                                mem.WriteU32(c.S5 + 0x80, c.V0);
                                c.V0 = 0x80000;
                                mem.WriteU32(c.S5 + 0x88, c.V0);
                            } else {
                                mem.WriteU32(c.S5 + 0x80, c.V0);
                                c.V0 = 0xFFF80000;
                                mem.WriteU32(c.S5 + 0x88, c.V0);
                            }
                        }
                    }
                }
            } else {
                c.V0 = 2;
                // State 2 also resets the target to zero. Once bit 1 of 0x80072F20 clears, it
                // returns to state 0 and requests the sound. Other state values change nothing.
                if (c.V1 == c.V0) {
                    mem.WriteU32(c.S5 + 0x8C, 0);
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x2F20);
                    c.V0 = c.V0 & 2;
                    if (c.V0 == 0) {
                        c.A1 = 1;
                        mem.WriteU32(c.S5 + 0x80, 0);
                    }
                }
            }
        }
        // Cooldown: a nonzero +0x9C is decremented. At zero, a pending request calls the function
        // stored at 0x8003C7DC with 0x7BC and reloads 0x40. The sound can therefore fire at most
        // once every 65 calls.
        c.V0 = mem.ReadU32(c.S5 + 0x9C);
        if (c.V0 != 0) {
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.S5 + 0x9C, c.V0);
        } else {
            c.V0 = c.V0 - 1;
            if (c.A1 != 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x7BC;
                c.RA = 0x801A0FD4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x40;
                mem.WriteU32(c.S5 + 0x9C, c.V0);
            }
        }
    }
}
