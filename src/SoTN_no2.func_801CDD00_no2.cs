/*
 * Moves and positions parts that live in a table of 188-byte entries, whose base pointer is read
 * from a fixed global word. Callers pass zero-terminated lists of 16-bit part indices, where 255
 * marks a slot to skip. Each index i becomes the address base + 188*i through the shift-and-add
 * sequence 3i, 48i, 47i, 188i. func_801CDD00 sets an entry's target at +164 and its per-step
 * increment at +166 from the wrapped distance to the angle at +156. The list walkers then add that
 * step to +156 and pass the entry to polarPlacePart, while per-slot counters at base+176 and
 * base+180 step through timed 8-byte records. Two helpers call a function pointer and turn bits it
 * returns into small flag values.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no2 {
    /// <summary>
    /// func_801CDD00 @ 0x801CDD00. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDD00_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A0 is the part entry, and +156 holds its current angle as an unsigned halfword.
        c.V0 = mem.ReadU16(c.A0 + 156);
        // The difference to the target A1 is sign-extended from its low 16 bits, so the
        // comparisons below see a signed halfword.
        c.T0 = c.A1 - c.V0;
        c.V0 = c.T0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A difference of 2049 or more is taken the other way round by subtracting 4096. For
        // example, current 100 and target 4000 give 3900, which becomes -196.
        c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
        c.A3 = c.T0;
        if (c.V0 == 0) {
            c.A3 = c.T0 - 4096;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Anything below -2048 gets 4096 added, so the distance lands in -2048..2048. For example,
        // current 4000 and target 100 give -3900, which becomes 196.
        c.V0 = (uint)(((int)c.V0 < -2048) ? 1 : 0);
        // A2 is the number of steps, taken as a signed halfword.
        c.V1 = c.A2 << 16;
        if (c.V0 != 0) {
            c.A3 = c.A3 + 4096;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        // Signed division with MIPS semantics: LO gets the quotient truncated toward zero and HI
        // gets the remainder. With a zero divisor, LO and HI keep their old values.
        if (c.V1 != 0) {
            if (c.V0 == 2147483648 && c.V1 == 4294967295) {
                c.LO = 2147483648;
                c.HI = 0;
            } else {
                c.LO = (uint)((int)c.V0 / (int)c.V1);
                c.HI = (uint)((int)c.V0 % (int)c.V1);
            }
        }
        // A zero divisor raises the break trap through the BIOS, the same way a division by zero
        // traps on the hardware.
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 4294967295;
        if (c.V1 != c.At) {
            c.At = 2147483648;
        } else {
            c.At = 2147483648;
            if (c.V0 == c.At) {
                Bios.Break(c, m);
            }
        }
        // The target is stored unchanged at +164 and the quotient becomes the step at +166. With
        // -196 and A2 = 8, the step is -24, so eight steps move only -192 and the remainder is
        // lost.
        c.V0 = c.LO;
        mem.WriteU16(c.A0 + 164, (ushort)c.A1);
        mem.WriteU16(c.A0 + 166, (ushort)c.V0);
    }
    /// <summary>
    /// func_801CDD80 @ 0x801CDD80. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDD80_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // S0 to S2 and RA go into a 48-byte frame, because the loop keeps its cursors in
        // callee-saved registers across calls to func_801CDD00.
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 32, c.S0);
        mem.WriteU32(c.SP + 40, c.S2);
        // A1 points at a record whose first halfword is the shared step count and whose word at +4
        // points to a list of targets. S1 walks that target list in step with the index list.
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 44, c.RA);
        mem.WriteU32(c.SP + 36, c.S1);
        c.S1 = mem.ReadU32(c.S2 + 4);
        c.S0 = c.A0;
        while (true) {
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V1 = mem.ReadU16(c.S0);
            // A zero index ends the list, so index 0 can never name a part.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 16;
                break;
            }
            c.V0 = c.V1 << 16;
            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 255;
            c.S0 = c.S0 + 2;
            // Index 255 skips the call, but S1 still advances below, so the skipped slot consumes
            // one target and the two lists stay aligned.
            if (c.V1 != c.V0) {
                // A0 = base + 188*index: 2i+i gives 3i, <<4 gives 48i, -i gives 47i, and <<2 gives
                // 188i. Index 2 gives base+376.
                c.A0 = c.V1 << 1;
                c.A0 = c.A0 + c.V1;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V1;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.A1 = (uint)(short)mem.ReadU16(c.S1);
                c.A2 = (uint)(short)mem.ReadU16(c.S2);
                c.A0 = c.A0 + c.V0;
                // RA is loaded with the emulated return address before each call, because callees
                // save and restore it.
                c.RA = 2149356544;
                func_801CDD00_no2(c, m);
            }
            c.S1 = c.S1 + 2;
        }
        c.RA = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
    }
    /// <summary>
    /// func_801CDE10 @ 0x801CDE10. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDE10_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The only call here is Poll, so RA is not saved. A1 serves as the list cursor.
        c.A1 = c.A0;
        c.V0 = (uint)(short)mem.ReadU16(c.A1);
        c.V1 = mem.ReadU16(c.A1);
        c.SP = c.SP - 16;
        // An empty list, whose first halfword is 0, does nothing.
        if (c.V0 != 0) {
            c.A3 = 255;
            c.A2 = 2147942400;
            c.A2 = mem.ReadU32(c.A2 - 15432);
            c.V0 = c.V1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.A1 = c.A1 + 2;
                // Every listed entry except 255 advances by one step: +156 += +166, truncated to
                // 16 bits.
                if (c.V1 != c.A3) {
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A2;
                    c.V1 = mem.ReadU16(c.V0 + 156);
                    c.A0 = mem.ReadU16(c.V0 + 166);
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.V0 + 156, (ushort)c.V1);
                }
                // The next halfword is read before the loop test, so the terminator is never used
                // as an index.
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.V1 = mem.ReadU16(c.A1);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.SP = c.SP + 16;
    }
    /// <summary>
    /// polarPlacePartsWithAngvel. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void polarPlacePartsWithAngvel_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S1);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V1 = mem.ReadU16(c.S0);
        // S1 holds the 255 skip marker across the calls to polarPlacePart, so it is saved in the
        // frame.
        c.S1 = 255;
        if (c.V0 != 0) {
            c.V0 = c.V1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S0 = c.S0 + 2;
                if (c.V0 != c.S1) {
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 - 15432);
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    // This is the same per-step add as func_801CDE10, after which A0 (the entry
                    // address) goes to polarPlacePart with the updated angle.
                    c.V0 = mem.ReadU16(c.A0 + 156);
                    c.V1 = mem.ReadU16(c.A0 + 166);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 156, (ushort)c.V0);
                    c.RA = 2149356820;
                    polarPlacePart_no2(c, m);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                c.V1 = mem.ReadU16(c.S0);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.RA = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
    }
    /// <summary>
    /// func_801CDF1C @ 0x801CDF1C. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDF1C_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A2 selects a slot, and S1 = 2*slot indexes two halfword arrays in the table: +176 holds
        // the slot's current record number and +180 its remaining count.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2 << 1;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.V0 + 176);
        c.V0 = mem.ReadU16(c.V0 + 180);
        c.V1 = c.V1 << 3;
        // S0 = A1 + 8*record, so records are 8 bytes long and begin with their duration.
        c.S0 = c.A1 + c.V1;
        // A zero count means the record is being entered. A routine at a fixed address is called
        // with A1 = the record (A0 and A2 pass through), and the record's first halfword then
        // becomes the new count.
        if (c.V0 == 0) {
            c.A1 = c.S0;
            c.RA = 2149356920;
            Dispatcher.Call(c, m, 2149356448);
            // The table pointer is reloaded after the call because V0 is not kept across it.
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = c.S1 + c.V0;
            mem.WriteU16(c.V0 + 180, (ushort)c.V1);
        }
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A2 = c.S1 + c.V0;
        c.V0 = mem.ReadU16(c.A2 + 180);
        // The count drops on every call, including the one that loaded it. A duration of 3
        // therefore lasts three calls: it is loaded as 3, then becomes 2, 1 and 0.
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.A2 + 180, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 == 0) {
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
            if (c.V0 == 0) {
                mem.WriteU16(c.A2 + 176, 0);
            } else {
                c.V0 = mem.ReadU16(c.A2 + 176);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A2 + 176, (ushort)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// func_801CDFD8 @ 0x801CDFD8. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CDFD8_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // A0 is a part entry whose own halfword at +180 serves here as a countdown.
        c.V0 = mem.ReadU16(c.S1 + 180);
        c.S0 = c.A1;
        // On a zero countdown the motion is re-planned. func_801CDD00 recomputes the step toward
        // the stored target at +164 over A1 steps (it writes +164 back unchanged), and A1 becomes
        // the new countdown.
        if (c.V0 == 0) {
            c.A2 = c.S0 << 16;
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 164);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149357100;
            func_801CDD00_no2(c, m);
            mem.WriteU16(c.S1 + 180, (ushort)c.S0);
        }
        c.A0 = c.S1;
        c.V0 = mem.ReadU16(c.S1 + 180);
        c.V1 = mem.ReadU16(c.A0 + 156);
        c.A1 = mem.ReadU16(c.A0 + 166);
        // Each call uses one count, advances the angle by the step, and places the part. With A1 =
        // 8, a new step is computed every eighth call, each time from the angle reached so far.
        c.V0 = c.V0 - 1;
        c.V1 = c.V1 + c.A1;
        mem.WriteU16(c.A0 + 180, (ushort)c.V0);
        mem.WriteU16(c.A0 + 156, (ushort)c.V1);
        c.RA = 2149357140;
        polarPlacePart_no2(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// func_801CE04C @ 0x801CE04C. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE04C_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        // The function pointer at a fixed global is called with A0 = the signed halfword at +2, A1
        // = (+6 plus the halfword at A1+24) sign-extended from 16 bits, A2 = the A1 buffer, and A3
        // = 0.
        c.A2 = c.S0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        c.A1 = mem.ReadU16(c.S1 + 6);
        c.V0 = mem.ReadU16(c.S0 + 24);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149357236;
        Dispatcher.Call(c, m, c.V0);
        // The first word left in the buffer is classified: bit 0 clear gives 0, and bit 0 set
        // gives 1 unless bit 15 is also set.
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V1 & 1;
        c.S0 = 0;
        if (c.V0 != 0) {
            c.V0 = c.V1 & 32768;
            c.S0 = 1;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 16384;
                // With bit 15 set, bit 14 and the table's halfword at +20 choose the result. Bit
                // 14 set gives 2 when that halfword is 0 and 4 otherwise; bit 14 clear gives the
                // reverse.
                bool upper = c.V0 != 0;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.V0 = mem.ReadU16(c.V0 + 20);
                if (upper) {
                    c.S0 = (c.V0 == 0) ? 2u : 4u;
                } else {
                    c.S0 = (c.V0 == 0) ? 4u : 2u;
                }
            }
        }
        // The classification is stored in the entity's halfword at +136.
        mem.WriteU16(c.S1 + 136, (ushort)c.S0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// func_801CE120 @ 0x801CE120. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE120_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 80-byte frame leaves SP+16 free as the buffer that the callback fills.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 60, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S3);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 56, c.S0);
        // The probe column is 64 to the positive side of the signed halfword at +2 when A1 is
        // nonzero, and 64 to the negative side otherwise. S2 is the halfword at +6 plus 9.
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
        c.S0 = (uint)(short)mem.ReadU16(c.A0 + 2);
        c.S2 = c.V0 + 9;
        if (c.A1 != 0) {
            c.S0 = c.S0 + 64;
        } else {
            c.S0 = c.S0 - 64;
        }
        // The first probe is 6 below S2. If bit 0 is set in the first word it returns, 2 is ORed
        // into the result.
        c.A0 = c.S0;
        c.A1 = c.S2 - 6;
        c.A2 = c.SP + 16;
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.V0 = mem.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 2149357468;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        c.A0 = c.S0;
        if (c.V0 != 0) {
            c.S1 = c.S1 | 2;
        }
        // The second probe is 6 above S2. Here it is bit 0 being clear that ORs in 4.
        c.A1 = c.S2 + 6;
        c.A2 = c.SP + 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 2149357516;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.S1 = c.S1 | 4;
        }
        // The result is returned in V0 and is 0, 2, 4 or 6. For example, if both probes return bit
        // 0 set, the result is 2.
        c.V0 = c.S1;
        c.RA = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
    }
    /// <summary>
    /// func_801CE1E8 @ 0x801CE1E8. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE1E8_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A0 is stored at table +44, and the halfwords at +46, +80 and +82 are cleared.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A1 = 0;
        c.V1 = c.V0;
        mem.WriteU16(c.V1 + 44, (ushort)c.A0);
        mem.WriteU16(c.V1 + 46, 0);
        mem.WriteU16(c.V1 + 80, 0);
        mem.WriteU16(c.V1 + 82, 0);
        // Four passes, stepping V1 by 2, clear the halfwords from +176 to +186. Slots 0 to 3 of
        // func_801CDF1C therefore restart at record 0 with a zero count, so their next call enters
        // record 0.
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.V1 + 176, 0);
            mem.WriteU16(c.V1 + 180, 0);
            c.A1 = c.A1 + 1;
            c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
            if (c.V0 == 0) break;
            c.V1 = c.V1 + 2;
        }
        c.V1 = c.V1 + 2;
    }
    /// <summary>
    /// func_801CE228 @ 0x801CE228. Recovered from sotn (leaf).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE228_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // This clears the same four slot pairs as func_801CE1E8, but leaves +44 through +82
        // untouched.
        c.A0 = 0;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.V1 + 176, 0);
            mem.WriteU16(c.V1 + 180, 0);
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(((int)c.A0 < 4) ? 1 : 0);
            if (c.V0 == 0) break;
            c.V1 = c.V1 + 2;
        }
        c.V1 = c.V1 + 2;
    }
    /// <summary>
    /// polarPlacePartsList. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void polarPlacePartsList_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 36, c.RA);
        while (true) {
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V1 = mem.ReadU16(c.S0);
            // Zero ends the list. This walker has no 255 skip, so every nonzero index is turned
            // into an entry address.
            if (c.V0 == 0) {
                c.V1 = c.V1 << 16;
                break;
            }
            c.V1 = c.V1 << 16;
            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = c.V0 << 2;
            c.A0 = c.V0 + c.V1;
            // Entries whose byte at +168 is nonzero are skipped. The cursor advances before the
            // call, so S0 already points at the next index.
            c.V0 = mem.ReadU8(c.A0 + 168);
            c.S0 = c.S0 + 2;
            if (c.V0 == 0) {
                c.RA = 2149357768;
                polarPlacePart_no2(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 40;
    }
    /// <summary>
    /// func_801CE2CC @ 0x801CE2CC. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE2CC_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S1);
        // The halfwords at +2 and then +0 are each turned into entry addresses and passed, in that
        // order, to a routine at a fixed address through the dispatcher.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 2149357868;
        Dispatcher.Call(c, m, 2149355324);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 2149357912;
        Dispatcher.Call(c, m, 2149355324);
        // The halfwords at +4 and +6 go straight to polarPlacePart. None of these four fixed slots
        // is checked for 0 or 255.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 2149357956;
        polarPlacePart_no2(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6);
        // S0 moves to +8, where a zero-terminated list with 255 skips begins.
        c.S0 = c.S0 + 8;
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 2149358000;
        polarPlacePart_no2(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V1 = mem.ReadU16(c.S0);
        c.S1 = 255;
        if (c.V0 != 0) {
            c.V0 = c.V1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S0 = c.S0 + 2;
                if (c.V0 != c.S1) {
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 - 15432);
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 2149358068;
                    polarPlacePart_no2(c, m);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                c.V1 = mem.ReadU16(c.S0);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.RA = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
    }
    /// <summary>
    /// func_801CE3FC @ 0x801CE3FC. Recovered from sotn.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CE3FC_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 36, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 40, c.S2);
        c.S2 = 0;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.S1;
        mem.WriteU32(c.SP + 44, c.RA);
        // The first four halfwords are placed unconditionally with no 0 or 255 check, and S2
        // counts the four passes.
        do {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S2 = c.S2 + 1;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 2149358188;
            polarPlacePart_no2(c, m);
            c.V0 = (uint)(((int)c.S2 < 4) ? 1 : 0);
        } while (c.V0 != 0);
        // S1 still points at the start of the array, so +8 is the first halfword after the four
        // fixed entries. From there the loop works like polarPlacePartsWithAngvel but does not
        // advance any angle.
        c.S1 = c.S1 + 8;
        c.V0 = (uint)(short)mem.ReadU16(c.S1);
        c.V1 = mem.ReadU16(c.S1);
        c.S0 = 255;
        if (c.V0 != 0) {
            c.V0 = c.V1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = c.S1 + 2;
                if (c.V0 != c.S0) {
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 - 15432);
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 2149358272;
                    polarPlacePart_no2(c, m);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S1);
                c.V1 = mem.ReadU16(c.S1);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.RA = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
    }
}
}
