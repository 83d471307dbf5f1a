/*
 * Moves and reshapes a chain of ten linked records hanging from a base record B, whose address is
 * the word at 0x8006C3B8 (0x80070000 - 0x3C48). Each record's first word points to the next
 * record, and its list head is the word at B+0x7C. func_us_801D4FCC_no0 lays the records out along
 * an angle, func_us_801D4E94_no0 limits each link's length, and func_us_801D5074_no0 pulls each
 * record toward its neighbours. func_us_801D51EC_no0 expands each point into four corner pairs,
 * which func_us_801D4E30_no0 averages back into the point. Several routines call the routine whose
 * pointer is stored at 0x8003C7BC; when bit 0 of the stack record it fills is set, its halfword at
 * offset 24 adjusts a coordinate, and func_us_801D4CAC_no0 runs a per-record state machine keyed
 * on the halfword at +44.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0 {
    /// <summary>
    /// Takes a record pointer in A0 and keeps it in S0 for the whole body, saving the caller's S0
    /// and RA at SP+56 and SP+60 of a 0x40-byte frame; SP+16 onward is the result record for the
    /// pointer call. The halfword at +44 picks the state: 0 runs setup, 0x10 moves and bounces,
    /// 0x11 sets flags, and 1 or any other value does nothing beyond the first copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D4CAC_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x40;
        mem.WriteU32((uint)(c.SP + 56), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + 60), c.RA);
        // Runs in every state: the halfword 0x688 bytes below the record is copied to +20 before
        // the state is examined.
        c.V0 = mem.ReadU16((uint)(c.S0 - 0x688));
        c.V1 = mem.ReadU16((uint)(c.S0 + 44));
        mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            // V1 came from an unsigned 16-bit read, so the signed test below 2 admits only 0 and
            // 1. Since 1 was taken above, this branch runs only for state 0.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xB90;
                    c.RA = 0x801D4D18;
                    // S0 is a saved register, so the record pointer survives the call. This method
                    // never writes +44 in state 0.
                    InitializeEntity_no0(c, m);
                    c.V0 = 0x16;
                    mem.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
                    c.V0 = 0xB7;
                    mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                    c.V0 = 0x7FFF;
                    mem.WriteU16((uint)(c.S0 + 62), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 6));
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16((uint)(c.V1 + 0x3092));
                    // +172 becomes the halfword at +6 plus the halfword at 0x80073092; state 0x10
                    // later compares against this limit.
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16((uint)(c.S0 + 172), (ushort)c.V0);
                }
            } else {
                c.V0 = 0x10;
                if (c.V1 == c.V0) {
                    c.V0 = 0x11;
                    // The word at +12 is added to the word at +4, then +12 grows by 0x6000 per
                    // call. Example: +4 = 0x00100000 and +12 = 0 leave +4 unchanged and set +12 =
                    // 0x6000; the next call moves +4 to 0x00106000.
                    c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                    c.A0 = mem.ReadU32((uint)(c.S0 + 12));
                    c.V1 = mem.ReadU32((uint)(c.S0 + 12));
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU32((uint)(c.S0 + 4), c.V0);
                    c.V1 = c.V1 + 0x6000;
                    // The halfword at +6 lies inside the word at +4 and is read after that word
                    // was rewritten, so it sees the moved value.
                    c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                    mem.WriteU32((uint)(c.S0 + 12), c.V1);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)mem.ReadU16((uint)(c.V1 + 0x3092));
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 172));
                    c.V1 = c.A1 + c.V1;
                    // While +6 plus the global halfword stays below +172, nothing else happens. At
                    // or past the limit, the pointer routine is called.
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A1 = c.A1 + 10;
                    } else {
                        c.A1 = c.A1 + 10;
                        // Arguments: A0 = signed halfword at +2, A1 = +6 plus 10, A2 = stack
                        // result record, A3 = 0.
                        c.A2 = (uint)(c.SP + 16);
                        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 2));
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3844));
                        c.A3 = 0;
                        c.RA = 0x801D4DA4;
                        Dispatcher.Call(c, m, (uint)c.V0);
                        c.V0 = mem.ReadU32((uint)(c.SP + 16));
                        c.V0 = c.V0 & 1;
                        // When bit 0 is set, +12 is negated and halved toward zero, +128 counts
                        // the bounce, and +6 takes the adjustment at SP+40. Example: +12 = 3
                        // becomes -3; adding the sign bit gives -2, and the shift gives -1.
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32((uint)(c.S0 + 12));
                            c.V0 = 0 - c.V0;
                            c.V1 = c.V0 >> 0x1F;
                            c.V0 = c.V0 + c.V1;
                            c.V1 = mem.ReadU16((uint)(c.S0 + 6));
                            c.V0 = (uint)((int)c.V0 >> 1);
                            mem.WriteU32((uint)(c.S0 + 12), c.V0);
                            c.V0 = mem.ReadU16((uint)(c.S0 + 128));
                            c.A0 = mem.ReadU16((uint)(c.SP + 40));
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                            mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V1);
                        }
                        // The bounce count is read signed; four or more switch the state to 0x11.
                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 128));
                        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x11;
                        } else {
                            c.V0 = 0x11;
                            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                        }
                    }
                } else {
                    c.V0 = 0x11;
                    if (c.V1 == c.V0) {
                        // State 0x11 clears the halfword at +60 and sets the top two bits of the
                        // word at +52, on every call that reaches it.
                        c.V1 = 0xC0000000;
                        c.V0 = mem.ReadU32((uint)(c.S0 + 52));
                        mem.WriteU16((uint)(c.S0 + 60), (ushort)0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32((uint)(c.S0 + 52), c.V0);
                    } else {
                        c.V1 = 0xC0000000;
                    }
                }
            }
        }
        c.RA = mem.ReadU32((uint)(c.SP + 60));
        c.S0 = mem.ReadU32((uint)(c.SP + 56));
        c.SP = c.SP + 0x40;
    }

    /// <summary>
    /// Walks ten records from the list head at B+0x7C. Each record's +8 becomes the average of its
    /// signed halfwords at +8 and +20, and +10 the average of +10 and +34, rounded toward zero.
    /// After func_us_801D51EC_no0 these pairs hold x-3 and x+3, so the centre comes back exactly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D4E30_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3C48));
        c.A2 = 0;
        c.A1 = mem.ReadU32((uint)(c.V0 + 0x7C));
        // A2 counts from 1; the test after each record stops once the tenth record is done.
        c.A2 = c.A2 + 1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 + 8));
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 + 20));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.A1 + 34));
            c.V1 = c.V1 + c.V0;
            // Adding the sign bit before the arithmetic shift makes the halving round toward zero:
            // -5 becomes -4, then -2.
            c.V0 = c.V1 >> 0x1F;
            c.V1 = c.V1 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 + 10));
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16((uint)(c.A1 + 8), (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V0 >> 0x1F;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16((uint)(c.A1 + 10), (ushort)c.V0);
            c.V0 = (uint)((int)c.A2 < 10 ? 1 : 0);
            // The next pointer is loaded after the writes and only the count ends the walk, so the
            // list must hold at least ten records.
            c.A1 = mem.ReadU32((uint)c.A1);
            if (c.V0 == 0) {
                break;
            }
            c.A2 = c.A2 + 1;
        }
        c.A2 = c.A2 + 1;
        c.A2 = c.A2 - 1;
    }

    /// <summary>
    /// Limits the length of each link in the chain, working from B's position to the tail.
    /// Positions are in 1/256 units: the signed halfword at +8 shifted left 8 plus the byte at +31,
    /// and likewise +10 with +43. A0 is added to every second-axis delta before the length check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D4E94_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3C48));
        c.SP = c.SP - 0x38;
        mem.WriteU32((uint)(c.SP + 44), c.S7);
        c.S7 = c.A0;
        mem.WriteU32((uint)(c.SP + 40), c.S6);
        c.S6 = 0;
        mem.WriteU32((uint)(c.SP + 48), c.RA);
        mem.WriteU32((uint)(c.SP + 36), c.S5);
        mem.WriteU32((uint)(c.SP + 32), c.S4);
        mem.WriteU32((uint)(c.SP + 28), c.S3);
        mem.WriteU32((uint)(c.SP + 24), c.S2);
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.S2 = mem.ReadU32((uint)(c.V0 + 0x7C));
        c.V1 = mem.ReadU32((uint)c.V0);
        c.V0 = mem.ReadU32((uint)(c.V0 + 4));
        // S5/S4 start as the words at B+0 and B+4 shifted right 8. After each record they take
        // that record's corrected position, so each link is measured from the already corrected
        // predecessor.
        c.S5 = (uint)((int)c.V1 >> 8);
        c.S4 = (uint)((int)c.V0 >> 8);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 8));
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 10));
            c.S1 = c.V0 << 8;
            c.S0 = c.V1 << 8;
            c.V0 = mem.ReadU8((uint)(c.S2 + 31));
            c.V1 = mem.ReadU8((uint)(c.S2 + 43));
            c.S1 = c.S1 + c.V0;
            c.S0 = c.S0 + c.V1;
            c.S1 = c.S1 - c.S5;
            c.S0 = c.S0 - c.S4;
            c.S0 = c.S0 + c.S7;
            c.A0 = 0 - c.S1;
            c.A1 = c.S0;
            c.RA = 0x801D4F18;
            // The angle comes from the negated first delta and the second delta; V0 returns it,
            // and S3 keeps it for the sin and cos calls.
            SoTN_main.ratan2(c, m);
            // Only the low 32 bits of each square are kept, so very large deltas wrap.
            long lMultHILO = ((long)(int)c.S1 * (long)(int)c.S1);
            c.LO = (uint)lMultHILO;
            c.HI = (uint)((ulong)(lMultHILO) >> 32);
            c.V1 = c.LO;
            long lMultHILO2 = ((long)(int)c.S0 * (long)(int)c.S0);
            c.LO = (uint)lMultHILO2;
            c.HI = (uint)((ulong)(lMultHILO2) >> 32);
            c.S3 = c.V0;
            c.V0 = c.LO;
            c.V1 = c.V1 + c.V0;
            // A link whose squared length is at most 0x400000 (length 0x800, eight whole units)
            // keeps its delta. A longer one is replaced by a step built from the angle.
            c.V0 = 0x400000;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.S6 = c.S6 + 1;
            } else {
                c.S6 = c.S6 + 1;
                c.A0 = c.S3;
                c.RA = 0x801D4F50;
                SoTN_main.rsin(c, m);
                // The sin and cos results are multiplied by 8 and shifted right 4, which halves
                // them with an arithmetic shift; the sin term is negated.
                c.V0 = c.V0 << 3;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.S1 = 0 - c.V0;
                c.A0 = c.S3;
                c.RA = 0x801D4F64;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 3;
                c.S0 = (uint)((int)c.V0 >> 4);
            }
            c.S5 = c.S5 + c.S1;
            c.S4 = c.S4 + c.S0;
            c.V0 = (uint)((int)c.S5 >> 8);
            mem.WriteU16((uint)(c.S2 + 8), (ushort)c.V0);
            c.V0 = (uint)((int)c.S4 >> 8);
            mem.WriteU16((uint)(c.S2 + 10), (ushort)c.V0);
            c.V0 = (uint)((int)c.S6 < 10 ? 1 : 0);
            // The low byte of each 1/256 value goes to the fraction bytes, and the rest goes to
            // the halfwords.
            mem.WriteU8((uint)(c.S2 + 31), (byte)c.S5);
            mem.WriteU8((uint)(c.S2 + 43), (byte)c.S4);
            c.S2 = mem.ReadU32((uint)c.S2);
            if (c.V0 == 0) {
                break;
            }
        }
        c.RA = mem.ReadU32((uint)(c.SP + 48));
        c.S7 = mem.ReadU32((uint)(c.SP + 44));
        c.S6 = mem.ReadU32((uint)(c.SP + 40));
        c.S5 = mem.ReadU32((uint)(c.SP + 36));
        c.S4 = mem.ReadU32((uint)(c.SP + 32));
        c.S3 = mem.ReadU32((uint)(c.SP + 28));
        c.S2 = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 0x38;
    }

    /// <summary>
    /// Places ten records on a straight line starting at B's halfwords at +2 and +6, stepping along
    /// the angle in the halfword at B+0x84. The angle never changes in the loop, so every step is
    /// the same: the first coordinate drops by rsin*8&gt;&gt;12 and the second rises by
    /// rcos*8&gt;&gt;12. Only +8 and +10 are written; the fraction bytes keep their old values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D4FCC_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3C48));
        c.SP = c.SP - 0x58;
        mem.WriteU32((uint)(c.SP + 72), c.S4);
        c.S4 = 0;
        mem.WriteU32((uint)(c.SP + 80), c.RA);
        mem.WriteU32((uint)(c.SP + 76), c.S5);
        mem.WriteU32((uint)(c.SP + 68), c.S3);
        mem.WriteU32((uint)(c.SP + 64), c.S2);
        mem.WriteU32((uint)(c.SP + 60), c.S1);
        mem.WriteU32((uint)(c.SP + 56), c.S0);
        c.S3 = (uint)(short)mem.ReadU16((uint)(c.V0 + 2));
        c.S2 = (uint)(short)mem.ReadU16((uint)(c.V0 + 6));
        c.S1 = mem.ReadU32((uint)(c.V0 + 0x7C));
        c.S5 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x84));
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D5010;
            SoTN_main.rsin(c, m);
            c.A0 = c.S5;
            // Example: an rsin result of 2048 gives 16384>>12 = 4. S0 holds this step across the
            // rcos call because it is a saved register.
            c.S0 = c.V0 << 3;
            c.S0 = (uint)((int)c.S0 >> 0xC);
            c.RA = 0x801D5020;
            SoTN_main.rcos(c, m);
            c.S3 = c.S3 - c.S0;
            c.V0 = c.V0 << 3;
            c.V0 = (uint)((int)c.V0 >> 0xC);
            // The running values S3/S2 carry on from record to record, so the tenth record ends
            // ten steps from the start.
            c.S2 = c.S2 + c.V0;
            c.S4 = c.S4 + 1;
            c.V0 = (uint)((int)c.S4 < 10 ? 1 : 0);
            mem.WriteU16((uint)(c.S1 + 8), (ushort)c.S3);
            mem.WriteU16((uint)(c.S1 + 10), (ushort)c.S2);
            c.S1 = mem.ReadU32((uint)c.S1);
            if (c.V0 == 0) {
                break;
            }
        }
        c.RA = mem.ReadU32((uint)(c.SP + 80));
        c.S5 = mem.ReadU32((uint)(c.SP + 76));
        c.S4 = mem.ReadU32((uint)(c.SP + 72));
        c.S3 = mem.ReadU32((uint)(c.SP + 68));
        c.S2 = mem.ReadU32((uint)(c.SP + 64));
        c.S1 = mem.ReadU32((uint)(c.SP + 60));
        c.S0 = mem.ReadU32((uint)(c.SP + 56));
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// Smooths the chain in one forward pass, in 1/256 units. For each record, M is the average of
    /// the already updated previous point and the next record's old point, and the record moves
    /// halfway toward M. Example: previous 0, next 200 and current 300 give M = 100, then
    /// (300-100)/2 + 100 = 200. A0 is added to the second coordinate of the first nine results.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D5074_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T5 = c.A0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3C48));
        c.T4 = 0;
        c.T1 = mem.ReadU32((uint)(c.V0 + 0x7C));
        c.V1 = mem.ReadU32((uint)c.V0);
        c.V0 = mem.ReadU32((uint)(c.V0 + 4));
        // The chain's fixed start is the words at B+0 and B+4 shifted right 8.
        c.T3 = (uint)((int)c.V1 >> 8);
        c.T2 = (uint)((int)c.V0 >> 8);
        while (true) {
            Interrupts.Poll(c, m);
            c.T4 = c.T4 + 1;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.T1 + 8));
            c.V1 = mem.ReadU8((uint)(c.T1 + 31));
            // A0 is the next record. It supplies the far neighbour and then becomes the current
            // record.
            c.A0 = mem.ReadU32((uint)c.T1);
            c.A3 = c.V0 << 8;
            c.A3 = c.A3 + c.V1;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.T1 + 10));
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.A0 + 10));
            c.T0 = c.V0 << 8;
            c.V0 = mem.ReadU8((uint)(c.T1 + 43));
            c.A2 = c.V1 << 8;
            c.T0 = c.T0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 8));
            c.V1 = mem.ReadU8((uint)(c.A0 + 43));
            c.A1 = c.V0 << 8;
            c.V0 = mem.ReadU8((uint)(c.A0 + 31));
            c.A2 = c.A2 + c.V1;
            c.A1 = c.A1 + c.V0;
            c.V0 = c.A1 + c.T3;
            c.V1 = c.V0 >> 0x1F;
            c.V0 = c.V0 + c.V1;
            c.A1 = (uint)((int)c.V0 >> 1);
            c.V0 = c.A2 + c.T2;
            c.V1 = c.V0 >> 0x1F;
            c.V0 = c.V0 + c.V1;
            c.A2 = (uint)((int)c.V0 >> 1);
            c.A3 = c.A3 - c.A1;
            c.T0 = c.T0 - c.A2;
            c.V0 = c.A3 >> 0x1F;
            c.V0 = c.A3 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.T3 = c.V0 + c.A1;
            c.V0 = c.T0 >> 0x1F;
            c.V0 = c.T0 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.T2 = c.V0 + c.A2;
            c.T2 = c.T2 + c.T5;
            c.V0 = (uint)((int)c.T3 >> 8);
            mem.WriteU16((uint)(c.T1 + 8), (ushort)c.V0);
            c.V0 = (uint)((int)c.T2 >> 8);
            mem.WriteU16((uint)(c.T1 + 10), (ushort)c.V0);
            mem.WriteU8((uint)(c.T1 + 31), (byte)c.T3);
            mem.WriteU8((uint)(c.T1 + 43), (byte)c.T2);
            // T4 was incremented first, so the loop handles records one to nine; the tenth is
            // handled below.
            c.V0 = (uint)((int)c.T4 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.T1 = c.A0;
        }
        // T1 is now the tenth record. Its far neighbour is the words at B+0x2F0 and B+0x2F4, and
        // it gets no A0 offset.
        c.T1 = c.A0;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.T1 + 8));
        c.V1 = mem.ReadU8((uint)(c.T1 + 31));
        c.A3 = c.V0 << 8;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.T1 + 10));
        c.A3 = c.A3 + c.V1;
        c.T0 = c.V0 << 8;
        c.V0 = mem.ReadU8((uint)(c.T1 + 43));
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((uint)(c.V1 - 0x3C48));
        c.T0 = c.T0 + c.V0;
        // These words contain the halfwords that func_us_801D5384_no0 writes at B+0x2F2 and
        // B+0x2F6.
        c.V0 = mem.ReadU32((uint)(c.V1 + 0x2F0));
        c.V1 = mem.ReadU32((uint)(c.V1 + 0x2F4));
        c.A1 = (uint)((int)c.V0 >> 8);
        c.A2 = (uint)((int)c.V1 >> 8);
        c.V0 = c.A1 + c.T3;
        c.V1 = c.V0 >> 0x1F;
        c.V0 = c.V0 + c.V1;
        c.A1 = (uint)((int)c.V0 >> 1);
        c.V0 = c.A2 + c.T2;
        c.V1 = c.V0 >> 0x1F;
        c.V0 = c.V0 + c.V1;
        c.A2 = (uint)((int)c.V0 >> 1);
        c.A3 = c.A3 - c.A1;
        c.T0 = c.T0 - c.A2;
        c.V0 = c.A3 >> 0x1F;
        c.V0 = c.A3 + c.V0;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.T3 = c.V0 + c.A1;
        c.V0 = c.T0 >> 0x1F;
        c.V0 = c.T0 + c.V0;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.T2 = c.V0 + c.A2;
        c.V0 = (uint)((int)c.T3 >> 8);
        mem.WriteU16((uint)(c.T1 + 8), (ushort)c.V0);
        c.V0 = (uint)((int)c.T2 >> 8);
        mem.WriteU16((uint)(c.T1 + 10), (ushort)c.V0);
        mem.WriteU8((uint)(c.T1 + 31), (byte)c.T3);
        mem.WriteU8((uint)(c.T1 + 43), (byte)c.T2);
    }

    /// <summary>
    /// Turns the point at +8/+10 of each of ten records into the corners of a 6-unit square:
    /// (+8,+10) = (x-3,y-3), (+20,+22) = (x+3,y-3), (+32,+34) = (x-3,y+3), (+44,+46) = (x+3,y+3).
    /// The centre is overwritten, so a second call without func_us_801D4E30_no0 in between builds
    /// the square around x-3, y-3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D51EC_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3C48));
        c.A3 = 0;
        c.A2 = mem.ReadU32((uint)(c.V0 + 0x7C));
        c.A3 = c.A3 + 1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.A2 + 8));
            c.V1 = mem.ReadU16((uint)(c.A2 + 10));
            // The reads are unsigned and the writes keep 16 bits, so values wrap modulo 0x10000;
            // for example, 1 - 3 stores 0xFFFE.
            c.A0 = c.V0 - 3;
            c.V0 = c.V0 + 3;
            c.A1 = c.V1 - 3;
            c.V1 = c.V1 + 3;
            mem.WriteU16((uint)(c.A2 + 44), (ushort)c.V0);
            mem.WriteU16((uint)(c.A2 + 20), (ushort)c.V0);
            c.V0 = (uint)((int)c.A3 < 10 ? 1 : 0);
            mem.WriteU16((uint)(c.A2 + 32), (ushort)c.A0);
            mem.WriteU16((uint)(c.A2 + 8), (ushort)c.A0);
            mem.WriteU16((uint)(c.A2 + 22), (ushort)c.A1);
            mem.WriteU16((uint)(c.A2 + 10), (ushort)c.A1);
            mem.WriteU16((uint)(c.A2 + 46), (ushort)c.V1);
            mem.WriteU16((uint)(c.A2 + 34), (ushort)c.V1);
            c.A2 = mem.ReadU32((uint)c.A2);
            if (c.V0 == 0) {
                break;
            }
            c.A3 = c.A3 + 1;
        }
        c.A3 = c.A3 + 1;
        c.A3 = c.A3 - 1;
    }

    /// <summary>
    /// For each of ten records, calls the routine whose pointer is stored at 0x8003C7BC with A0 =
    /// +8, A1 = +10 plus 3, A2 = the result record at SP+16 and A3 = 0. When the returned word has
    /// bit 0 set, the halfword at SP+40 (offset 24 in the result) is added to +10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D5250_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3C48));
        c.SP = c.SP - 0x48;
        mem.WriteU32((uint)(c.SP + 60), c.S1);
        c.S1 = 0;
        mem.WriteU32((uint)(c.SP + 64), c.RA);
        mem.WriteU32((uint)(c.SP + 56), c.S0);
        c.S0 = mem.ReadU32((uint)(c.V0 + 0x7C));
        c.A2 = (uint)(c.SP + 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.A3 = 0;
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 10));
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((uint)(c.V0 - 0x3844));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 8));
            c.A1 = c.A1 + 3;
            c.RA = 0x801D5290;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.S1 = c.S1 + 1;
            } else {
                c.S1 = c.S1 + 1;
                c.V0 = mem.ReadU16((uint)(c.S0 + 10));
                c.V1 = mem.ReadU16((uint)(c.SP + 40));
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
            }
            // Only the count ends the walk; the next pointer is not checked.
            c.S0 = mem.ReadU32((uint)c.S0);
            c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            // A2 is reloaded each pass because the call may change argument registers.
            c.A2 = (uint)(c.SP + 16);
        }
        c.A2 = (uint)(c.SP + 16);
        c.RA = mem.ReadU32((uint)(c.SP + 64));
        c.S1 = mem.ReadU32((uint)(c.SP + 60));
        c.S0 = mem.ReadU32((uint)(c.SP + 56));
        c.SP = c.SP + 0x48;
    }

    /// <summary>
    /// Returns in V0 either an angle from ratan2 or 0. S1 is the signed halfword at B-0x22E minus
    /// (B+6 plus 6), and S0 is B+0x2F2 minus B+2. With r = SquareRoot0(6400 - S1*S1), V0 is 0 when
    /// |S0| &lt;= r; otherwise S0 is clamped to r with its sign and V0 = ratan2(-S0, S1).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D52E0_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((uint)(c.V1 - 0x3C48));
        c.SP = c.SP - 0x20;
        mem.WriteU32((uint)(c.SP + 24), c.RA);
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V1 + 6));
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.V1 - 0x22E));
        c.V0 = c.V0 + 6;
        c.S1 = c.A0 - c.V0;
        // Only the low 32 bits of the square are used.
        long lMultHILO = ((long)(int)c.S1 * (long)(int)c.S1);
        c.LO = (uint)lMultHILO;
        c.HI = (uint)((ulong)(lMultHILO) >> 32);
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.V1 + 0x2F2));
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V1 + 2));
        c.S0 = c.A0 - c.V0;
        c.V0 = 0x1900;
        c.A0 = c.LO;
        c.A0 = c.V0 - c.A0;
        c.RA = 0x801D532C;
        SoTN_main.SquareRoot0(c, m);
        c.V1 = c.V0;
        // V0 takes the absolute value of S0 for the comparison, while S0 keeps its sign.
        if ((int)c.S0 >= 0) {
            c.V0 = c.S0;
        } else {
            c.V0 = c.S0;
            c.V0 = 0 - c.V0;
        }
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            // A positive S0 clamps to r; zero or negative clamps to -r.
            if ((int)c.S0 > 0) {
                c.S0 = c.V1;
            } else {
                c.S0 = c.V1;
                c.S0 = 0 - c.V1;
            }
            c.A0 = 0 - c.S0;
            c.A1 = c.S1;
            c.RA = 0x801D536C;
            SoTN_main.ratan2(c, m);
        } else {
            c.V0 = 0;
        }
        c.RA = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Sets B+0x2F2 and B+0x2F6 to the midpoints of (+8,+20) and (+10,+34) in the record pointed to
    /// by B+0xA0; with func_us_801D51EC_no0's corners, that is the centre. It then calls the
    /// routine at 0x8003C7BC at that point, and when bit 0 is set it adds the halfword at SP+40 to
    /// B+0x2F6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D5384_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x40;
        mem.WriteU32((uint)(c.SP + 56), c.S0);
        c.S0 = 0x80070000;
        c.S0 = mem.ReadU32((uint)(c.S0 - 0x3C48));
        c.A2 = (uint)(c.SP + 16);
        mem.WriteU32((uint)(c.SP + 60), c.RA);
        c.V1 = mem.ReadU32((uint)(c.S0 + 0xA0));
        c.A3 = 0;
        c.A1 = (uint)(short)mem.ReadU16((uint)(c.V1 + 10));
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V1 + 0x22));
        c.A0 = (uint)(short)mem.ReadU16((uint)(c.V1 + 8));
        c.A1 = c.A1 + c.V0;
        c.V0 = c.A1 >> 0x1F;
        c.A1 = c.A1 + c.V0;
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V1 + 0x14));
        c.A1 = (uint)((int)c.A1 >> 1);
        mem.WriteU16((uint)(c.S0 + 0x2F6), (ushort)c.A1);
        c.A0 = c.A0 + c.V0;
        c.V0 = c.A0 >> 0x1F;
        c.A0 = c.A0 + c.V0;
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16((uint)(c.S0 + 0x2F2), (ushort)c.A0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3844));
        // Only the call's argument is 10 past the midpoint; the stored value stays the plain
        // midpoint unless it is adjusted below.
        c.A1 = c.A1 + 10;
        c.RA = 0x801D53F0;
        Dispatcher.Call(c, m, (uint)c.V0);
        c.V0 = mem.ReadU32((uint)(c.SP + 16));
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16((uint)(c.S0 + 0x2F6));
            c.V1 = mem.ReadU16((uint)(c.SP + 40));
            c.V0 = c.V0 + c.V1;
            mem.WriteU16((uint)(c.S0 + 0x2F6), (ushort)c.V0);
        }
        c.RA = mem.ReadU32((uint)(c.SP + 60));
        c.S0 = mem.ReadU32((uint)(c.SP + 56));
        c.SP = c.SP + 0x40;
    }
}
