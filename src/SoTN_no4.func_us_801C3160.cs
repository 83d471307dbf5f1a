/*
 * Three per-call update routines for objects that each own a chain of 52-byte records, linked
 * through a next pointer at record offset 0. On the first call, when the halfword at +44 is zero,
 * each routine runs InitializeEntity_no4. It then calls a routine reached through a pointer read
 * from a global. That routine returns a 16-bit record index, or -1, in which case the object is
 * destroyed. Otherwise the index is stored at +100, the record address at +124 and bit 0x800000 is
 * set in the word at +52. In a record, the halfword at +50 equal to 8 marks it idle. Later calls
 * spawn into idle records first and then advance and fade every busy record in the same call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_no4 {
    /// <summary>
    /// The object arrives in A0 and is kept in S4. Its halfword at +48 chooses between two spawn
    /// modes. Records are spawned only while the signed global halfword at 2147942400+12434 is
    /// below 240. Each busy record then moves by 16.16 fixed-point velocities and fades until its
    /// lifetime at +14 runs out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C3160(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 72-byte frame saves ten registers at +32..+68, and both exits restore them from the
        // same slots. S4 is saved before anything else because it is immediately overwritten with
        // the object pointer.
        c.SP = c.SP - 72u;
        a.WriteU32(c.SP + 48u, c.S4);
        c.S4 = c.A0;
        a.WriteU32(c.SP + 68u, c.RA);
        a.WriteU32(c.SP + 64u, c.FP);
        a.WriteU32(c.SP + 60u, c.S7);
        a.WriteU32(c.SP + 56u, c.S6);
        a.WriteU32(c.SP + 52u, c.S5);
        a.WriteU32(c.SP + 44u, c.S3);
        a.WriteU32(c.SP + 40u, c.S2);
        a.WriteU32(c.SP + 36u, c.S1);
        a.WriteU32(c.SP + 32u, c.S0);
        // The mode halfword is copied to stack +16 on both paths because T2 is not kept across the
        // calls below; every later mode test rereads that stack copy.
        c.T2 = a.ReadU16(c.S4 + 48u);
        c.V0 = a.ReadU16(c.S4 + 44u);
        if(c.V0 != 0u) {
            a.WriteU16(c.SP + 16u, (ushort)c.T2);
        } else {
            a.WriteU16(c.SP + 16u, (ushort)c.T2);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3004u;
            c.RA = 2149331380u;
            InitializeEntity_no4(c, m);
            // Clearing +84 follows InitializeEntity_no4, so it is not overwritten by it.
            a.WriteU16(c.S4 + 84u, (ushort)0);
            c.T2 = a.ReadU16(c.SP + 16u);
            // A0 is 1 in both modes; the second argument is 8 when the mode is nonzero and 128
            // when it is zero.
            if(c.T2 != 0u) {
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 8u;
            } else {
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 128u;
            }
            c.RA = 2149331436u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetically right by 16 sign-extends the low half of the
            // result, so 0xFFFF is treated as -1.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // On -1 the object is destroyed and the routine returns at once, so no record fields
            // are written and the per-call part below does not run.
            if(c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S4;
                c.RA = 2149331464u;
                DestroyEntity_no4(c, m);
                c.RA = a.ReadU32(c.SP + 68u);
                c.FP = a.ReadU32(c.SP + 64u);
                c.S7 = a.ReadU32(c.SP + 60u);
                c.S6 = a.ReadU32(c.SP + 56u);
                c.S5 = a.ReadU32(c.SP + 52u);
                c.S4 = a.ReadU32(c.SP + 48u);
                c.S3 = a.ReadU32(c.SP + 44u);
                c.S2 = a.ReadU32(c.SP + 40u);
                c.S1 = a.ReadU32(c.SP + 36u);
                c.S0 = a.ReadU32(c.SP + 32u);
                c.SP = c.SP + 72u;
                return;
            }
            // These shifts and adds multiply the index by 52. For example, index 3 goes 6, 9, 36,
            // 39, 156 = 52*3, and the result is added to the base 2148007936+28652.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S4 + 100u, c.A0);
            a.WriteU32(c.S4 + 124u, c.S1);
            c.V0 = c.V0 | c.V1;
            // With a null head the chain walk is skipped; the +52 flag word is written on both
            // paths.
            if(c.S1 == 0u) {
                a.WriteU32(c.S4 + 52u, c.V0);
            } else {
                a.WriteU32(c.S4 + 52u, c.V0);
                c.V1 = 108u;
                c.V0 = 8u;
                // Every record in the chain gets +38 = 108 and +50 = 8, so all of them start idle
                // and can be claimed by the spawn loop.
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S1 + 38u, (ushort)c.V1);
                    a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.S1 = a.ReadU32(c.S1);
                } while(c.S1 != 0u);
            }
        }
        // The per-call part runs on every call, including the first. FP is the signed global at
        // +12430 and is used in the horizontal spawn position. The counter at +128 increments with
        // 16-bit wrap.
        c.S1 = a.ReadU32(c.S4 + 124u);
        c.FP = 2147942400u;
        c.FP = (uint)(short)a.ReadU16(c.FP + 12430u);
        c.V0 = a.ReadU16(c.S4 + 128u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S4 + 128u, (ushort)c.V0);
        c.V0 = (uint)((int)c.V1 < 240 ? 1 : 0);
        if(c.V0 != 0u) {
            c.T2 = a.ReadU16(c.SP + 16u);
            // A nonzero mode spawns one record per call from a base of 214. A zero mode spawns
            // four from a base of 176. In both, S3 = base - V1; for example, mode zero with V1 =
            // 100 gives S3 = 76.
            if(c.T2 != 0u) {
                c.S6 = 1u;
                c.V0 = 214u;
            } else {
                c.S6 = 1u;
                c.S6 = 4u;
                c.V0 = 176u;
            }
            c.S3 = c.V0 - c.V1;
            if(c.S6 == 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.V0 = 256u;
                // S7 = 256 - FP is the horizontal origin for mode zero, and S5 = 2 is the busy
                // state written into each spawned record.
                c.S7 = c.V0 - c.FP;
                c.S5 = 2u;
                do {
                    Interrupts.Poll(c, m);
                    // S1 is not reset between outer passes, so each pass resumes the scan at the
                    // record last spawned. That record's +50 is now 2, so it is not matched again.
                    // Once the chain end is reached, the remaining passes find nothing.
                    if(c.S1 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.S1 + 50u);
                            c.T2 = 8u;
                            if(c.V0 == c.T2) {
                                c.T2 = a.ReadU16(c.SP + 16u);
                                if(c.T2 == 0u) {
                                    c.RA = 2149331708u;
                                    rand(c, m);
                                    // Mode zero sets +10 to S3 plus rand() & 31, giving 0..31
                                    // below the base row.
                                    c.S0 = c.V0 & 31u;
                                    c.V0 = c.S3 + c.S0;
                                    a.WriteU16(c.S1 + 10u, (ushort)c.V0);
                                    c.RA = 2149331724u;
                                    rand(c, m);
                                    // Multiplying by 0x66666667, shifting HI right by 4 and
                                    // subtracting the sign bit gives rand()/40 truncated. The code
                                    // below uses this to form rand() % 40; for example, 1234 gives
                                    // q = 30 and a remainder of 1234 - 1200 = 34.
                                    c.V1 = 1717960704u;
                                    c.V1 = c.V1 | 26215u;
                                    long b = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)b;
                                    c.HI = (uint)(b >> 32);
                                    // The +24 step 0xFFFE0000 is -2.0 in 16.16, so +8 drops by 2
                                    // each call. +28 starts at 0, the lifetime at +14 is 16 calls,
                                    // and both bytes at +12/+13 are 2.
                                    c.V1 = 4294836224u;
                                    a.WriteU32(c.S1 + 24u, c.V1);
                                    c.V1 = 16u;
                                    a.WriteU16(c.S1 + 14u, (ushort)c.V1);
                                    c.V1 = (uint)((int)c.V0 >> 31);
                                    a.WriteU8(c.S1 + 13u, (byte)c.S5);
                                    a.WriteU8(c.S1 + 12u, (byte)c.S5);
                                    a.WriteU32(c.S1 + 28u, 0u);
                                    c.A0 = c.HI;
                                    c.A0 = (uint)((int)c.A0 >> 4);
                                    c.A0 = c.A0 - c.V1;
                                    c.V1 = c.A0 << 2;
                                    c.V1 = c.V1 + c.A0;
                                    c.V1 = c.V1 << 3;
                                    c.V0 = c.V0 - c.V1;
                                    // +8 = S7 - (rand % 40) - S0. For example, FP = 100, remainder
                                    // 34 and S0 = 5 give 256 - 100 - 34 - 5 = 117.
                                    c.V0 = c.S7 - c.V0;
                                    c.V0 = c.V0 - c.S0;
                                    a.WriteU16(c.S1 + 8u, (ushort)c.V0);
                                } else {
                                    c.RA = 2149331820u;
                                    rand(c, m);
                                    // Nonzero mode sets +10 to S3 + (rand & 3) and +8 to 1806 +
                                    // (rand & 3) - FP, using separate rand calls. It uses a +24
                                    // step of 0x14000 (1.25 per call), an initial +28 of (rand &
                                    // 31) << 11 (0..0xF800, under 1.0), bytes +12/+13 = 1 and a
                                    // lifetime of 8.
                                    c.V0 = c.V0 & 3u;
                                    c.V0 = c.S3 + c.V0;
                                    a.WriteU16(c.S1 + 10u, (ushort)c.V0);
                                    c.RA = 2149331836u;
                                    rand(c, m);
                                    c.V1 = 65536u;
                                    c.V1 = c.V1 | 16384u;
                                    c.V0 = c.V0 & 3u;
                                    c.V0 = c.V0 + 1806u;
                                    c.V0 = c.V0 - c.FP;
                                    a.WriteU16(c.S1 + 8u, (ushort)c.V0);
                                    a.WriteU32(c.S1 + 24u, c.V1);
                                    c.RA = 2149331868u;
                                    rand(c, m);
                                    c.V0 = c.V0 & 31u;
                                    c.V0 = c.V0 << 11;
                                    a.WriteU32(c.S1 + 28u, c.V0);
                                    c.V0 = 1u;
                                    c.T2 = 8u;
                                    a.WriteU8(c.S1 + 13u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 12u, (byte)c.V0);
                                    a.WriteU16(c.S1 + 14u, (ushort)c.T2);
                                }
                                // Shared setup sets bytes +4..+6 to 128 and clears the low halves
                                // +16/+20, so the fractions start at zero. It sets +44 = 0x4000,
                                // which is added to +28 each call, and marks the record busy. The
                                // break limits each outer pass to one spawn.
                                c.V0 = 128u;
                                a.WriteU8(c.S1 + 5u, (byte)c.V0);
                                a.WriteU8(c.S1 + 6u, (byte)c.V0);
                                a.WriteU8(c.S1 + 4u, (byte)c.V0);
                                c.V0 = 16384u;
                                a.WriteU16(c.S1 + 20u, (ushort)0);
                                a.WriteU16(c.S1 + 16u, (ushort)0);
                                a.WriteU32(c.S1 + 44u, c.V0);
                                a.WriteU32(c.S1 + 40u, 0u);
                                a.WriteU16(c.S1 + 50u, (ushort)c.S5);
                                break;
                            }
                            c.S1 = a.ReadU32(c.S1);
                        } while(c.S1 != 0u);
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = (uint)((int)c.S2 < (int)c.S6 ? 1 : 0);
                } while(c.V0 != 0u);
            }
        }
        // The update walk touches only records whose +50 is not 8, including those spawned earlier
        // in this same call.
        c.S1 = a.ReadU32(c.S4 + 124u);
        if(c.S1 == 0u) {
            c.T0 = 8u;
        } else {
            c.T0 = 8u;
            c.T1 = 65535u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 50u);
                if(c.V0 != c.T0) {
                    // Positions +8/+10 are copied into the high halves +18/+22 of the words at
                    // +16/+20. Those words then get the velocities at +24/+28 added, and the new
                    // high halves are written back as positions, which keeps the fractional low
                    // halves between calls.
                    c.V0 = a.ReadU16(c.S1 + 10u);
                    c.A3 = a.ReadU8(c.S1 + 5u);
                    c.V1 = a.ReadU16(c.S1 + 8u);
                    c.A2 = a.ReadU16(c.S1 + 14u);
                    c.A0 = a.ReadU32(c.S1 + 28u);
                    c.A1 = a.ReadU32(c.S1 + 24u);
                    a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.S1 + 20u);
                    // Bytes +4..+6 all become the old +5 minus 8, wrapping as a byte.
                    c.A3 = c.A3 - 8u;
                    a.WriteU16(c.S1 + 18u, (ushort)c.V1);
                    c.V1 = a.ReadU32(c.S1 + 16u);
                    // Adding 0xFFFF decrements the 16-bit lifetime, and a masked result of zero
                    // returns the record to idle. Mode zero starts at 16 with 128 in the bytes, so
                    // it goes idle on its 16th update with the bytes at 0. Nonzero mode starts at
                    // 8 and goes idle with the bytes at 64.
                    c.A2 = c.A2 + c.T1;
                    a.WriteU16(c.S1 + 14u, (ushort)c.A2);
                    c.A2 = c.A2 & 65535u;
                    a.WriteU8(c.S1 + 5u, (byte)c.A3);
                    a.WriteU8(c.S1 + 6u, (byte)c.A3);
                    a.WriteU8(c.S1 + 4u, (byte)c.A3);
                    c.V1 = c.V1 + c.A1;
                    a.WriteU32(c.S1 + 16u, c.V1);
                    c.A1 = a.ReadU16(c.S1 + 18u);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU32(c.S1 + 20u, c.V0);
                    c.V0 = a.ReadU32(c.S1 + 28u);
                    c.V1 = a.ReadU32(c.S1 + 44u);
                    c.A0 = a.ReadU16(c.S1 + 22u);
                    // Adding +44 to +28 after +28 was already applied means the new vertical
                    // velocity takes effect on the next call.
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S1 + 28u, c.V0);
                    a.WriteU16(c.S1 + 8u, (ushort)c.A1);
                    if(c.A2 != 0u) {
                        a.WriteU16(c.S1 + 10u, (ushort)c.A0);
                    } else {
                        a.WriteU16(c.S1 + 10u, (ushort)c.A0);
                        a.WriteU16(c.S1 + 50u, (ushort)c.T0);
                    }
                }
                c.S1 = a.ReadU32(c.S1);
            } while(c.S1 != 0u);
        }
        c.RA = a.ReadU32(c.SP + 68u);
        c.FP = a.ReadU32(c.SP + 64u);
        c.S7 = a.ReadU32(c.SP + 60u);
        c.S6 = a.ReadU32(c.SP + 56u);
        c.S5 = a.ReadU32(c.SP + 52u);
        c.S4 = a.ReadU32(c.SP + 48u);
        c.S3 = a.ReadU32(c.SP + 44u);
        c.S2 = a.ReadU32(c.SP + 40u);
        c.S1 = a.ReadU32(c.SP + 36u);
        c.S0 = a.ReadU32(c.SP + 32u);
        c.SP = c.SP + 72u;
    }

    /// <summary>
    /// This routine uses the same first-call setup with a second argument of 64, and each record
    /// gets +38 = 155. While the global at +12434 is below 240, each call spawns at most one record
    /// from a table row selected by the object's +48. Records then step horizontally by a
    /// whole-unit velocity and fade by 8 per call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C34EC(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48u, c.RA);
        a.WriteU32(c.SP + 44u, c.S7);
        a.WriteU32(c.SP + 40u, c.S6);
        a.WriteU32(c.SP + 36u, c.S5);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.S1 + 44u);
        if(c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3004u;
            c.RA = 2149332280u;
            InitializeEntity_no4(c, m);
            c.A0 = 1u;
            // The +84 clear sits between the two calls here, after InitializeEntity_no4 and before
            // the indexed call.
            a.WriteU16(c.S1 + 84u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 64u;
            c.RA = 2149332308u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A -1 result destroys the object and returns immediately, and the per-call spawning
            // and update are skipped.
            if(c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                c.A0 = c.S1;
                c.RA = 2149332336u;
                DestroyEntity_no4(c, m);
                c.RA = a.ReadU32(c.SP + 48u);
                c.S7 = a.ReadU32(c.SP + 44u);
                c.S6 = a.ReadU32(c.SP + 40u);
                c.S5 = a.ReadU32(c.SP + 36u);
                c.S4 = a.ReadU32(c.SP + 32u);
                c.S3 = a.ReadU32(c.SP + 28u);
                c.S2 = a.ReadU32(c.SP + 24u);
                c.S1 = a.ReadU32(c.SP + 20u);
                c.S0 = a.ReadU32(c.SP + 16u);
                c.SP = c.SP + 56u;
                return;
            } else {
                c.V0 = c.A0 << 1;
            }
            // This is the same multiply by 52 into the base at 2148007936+28652 as the first
            // routine.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if(c.S0 == 0u) {
                a.WriteU32(c.S1 + 52u, c.V0);
            } else {
                a.WriteU32(c.S1 + 52u, c.V0);
                // Each record in the chain is marked idle with +38 = 155 before any spawning.
                c.V1 = 155u;
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while(c.S0 != 0u);
            }
        }
        c.V1 = a.ReadU16(c.S1 + 48u);
        c.S0 = a.ReadU32(c.S1 + 124u);
        c.S6 = 2147942400u;
        c.S6 = (uint)(short)a.ReadU16(c.S6 + 12430u);
        // Rows are 10 bytes at 2149056512+5448, computed as (4*p + p)*2; for example, p = 2 starts
        // at offset 20. The five halfwords are read in order into S7, S4, S2 (sign-extended), S3
        // and S5.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 5448u;
        c.V0 = c.V0 + c.V1;
        c.S7 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.S4 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.S2 = (uint)(short)a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.S3 = a.ReadU16(c.V0);
        c.S5 = a.ReadU16(c.V0 + 2u);
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = (uint)((int)c.V1 < 240 ? 1 : 0);
        if(c.V0 != 0u) {
            if(c.S0 == 0u) {
                // The row's third halfword minus the global V1 gives the vertical base S2,
                // computed once before the scan.
                c.S2 = c.S2 - c.V1;
            } else {
                c.S2 = c.S2 - c.V1;
                c.V1 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    // Only the first idle record found is initialized, and the break ends the
                    // scan, so at most one record spawns per call.
                    if(c.V0 == c.V1) {
                        Interrupts.Poll(c, m);
                        c.V0 = 128u;
                        a.WriteU8(c.S0 + 5u, (byte)c.V0);
                        a.WriteU8(c.S0 + 6u, (byte)c.V0);
                        a.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.RA = 2149332364u;
                        rand(c, m);
                        // The divisor is the row's fourth halfword, sign-extended. When it is
                        // nonzero, HI receives rand() % divisor, truncated toward zero, and LO the
                        // quotient. For the single case 0x80000000 / -1 the pair is set to
                        // 0x80000000 and 0 instead.
                        c.V1 = c.S3 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        if(c.V1 != 0u) {
                            if(c.V0 == 2147483648u && c.V1 == 4294967295u) {
                                c.LO = 2147483648u;
                                c.HI = 0u;
                            } else {
                                c.LO = (uint)((int)c.V0 / (int)c.V1);
                                c.HI = (uint)((int)c.V0 % (int)c.V1);
                            }
                        }
                        // A zero divisor calls Bios.Break and leaves HI unchanged from before. The
                        // -1 and 0x80000000 pair also calls Bios.Break.
                        if(c.V1 == 0u) {
                            Bios.Break(c, m);
                        }
                        c.At = 4294967295u;
                        if(c.V1 != c.At) {
                            c.At = 2147483648u;
                        } else {
                            c.At = 2147483648u;
                            if(c.V0 == c.At) {
                                Bios.Break(c, m);
                            }
                        }
                        // +10 = S2 + remainder. For example, a row value of 50 with V1 = 30 gives
                        // S2 = 20, and rand 107 with divisor 10 gives 20 + 7 = 27.
                        c.V1 = c.HI;
                        c.V1 = c.S2 + c.V1;
                        a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        c.RA = 2149332432u;
                        rand(c, m);
                        // A second rand is reduced modulo the row's second halfword with the same
                        // divide and break checks; its remainder spreads the horizontal spawn
                        // position.
                        c.V1 = c.S4 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        if(c.V1 != 0u) {
                            if(c.V0 == 2147483648u && c.V1 == 4294967295u) {
                                c.LO = 2147483648u;
                                c.HI = 0u;
                            } else {
                                c.LO = (uint)((int)c.V0 / (int)c.V1);
                                c.HI = (uint)((int)c.V0 % (int)c.V1);
                            }
                        }
                        if(c.V1 == 0u) {
                            Bios.Break(c, m);
                        }
                        c.At = 4294967295u;
                        if(c.V1 != c.At) {
                            c.At = 2147483648u;
                        } else {
                            c.At = 2147483648u;
                            if(c.V0 == c.At) {
                                Bios.Break(c, m);
                            }
                        }
                        c.V1 = c.HI;
                        c.V0 = 2u;
                        a.WriteU8(c.S0 + 13u, (byte)c.V0);
                        a.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = 2u;
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        // +8 = row first halfword - global at +12430 + remainder. The +24 word is
                        // zeroed before its high half +26 takes S5, so the step is exactly S5
                        // whole units per call with no fraction.
                        c.V0 = c.S7 - c.S6;
                        a.WriteU16(c.S0 + 20u, (ushort)0);
                        a.WriteU16(c.S0 + 16u, (ushort)0);
                        a.WriteU32(c.S0 + 24u, 0u);
                        a.WriteU16(c.S0 + 26u, (ushort)c.S5);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        break;
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while(c.S0 != 0u);
            }
        }
        c.S0 = a.ReadU32(c.S1+124u);
        if(c.S0 == 0u) {
            c.A1 = 8u;
        } else {
            c.A1 = 8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 50u);
                if(c.V0 != c.A1) {
                    // Only the horizontal pair moves: +8 goes into +18, the +24 word is added to
                    // the +16 word, and the new +18 becomes +8. For example, S5 = 3 moves +8 by 3
                    // per call.
                    c.V0 = a.ReadU16(c.S0 + 8u);
                    c.A0 = a.ReadU32(c.S0 + 24u);
                    a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S0 + 16u);
                    c.V0 = a.ReadU8(c.S0 + 4u);
                    c.V1 = c.V1 + c.A0;
                    a.WriteU32(c.S0 + 16u, c.V1);
                    c.A0 = a.ReadU16(c.S0 + 18u);
                    // Adding 248 and storing a byte subtracts 8 modulo 256, and +4 is reread after
                    // the store so the test sees the wrapped value. Starting from 128, the first
                    // update gives 120 and the 16th gives 0, which is below 8, so the record goes
                    // idle.
                    c.V0 = c.V0 + 248u;
                    a.WriteU8(c.S0 + 4u, (byte)c.V0);
                    c.V1 = a.ReadU8(c.S0 + 4u);
                    a.WriteU8(c.S0 + 5u, (byte)c.V0);
                    a.WriteU8(c.S0 + 6u, (byte)c.V0);
                    c.V1 = (uint)(c.V1 < 8u ? 1 : 0);
                    if(c.V1 != 0u) {
                        a.WriteU16(c.S0 + 8u, (ushort)c.A0);
                        a.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    } else {
                        a.WriteU16(c.S0 + 8u, (ushort)c.A0);
                    }
                }
                c.S0 = a.ReadU32(c.S0);
            } while(c.S0 != 0u);
        }
        c.RA = a.ReadU32(c.SP + 48u);
        c.S7 = a.ReadU32(c.SP + 44u);
        c.S6 = a.ReadU32(c.SP + 40u);
        c.S5 = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 56u;
    }

    /// <summary>
    /// This routine drives a single record, with no chain walk. Each call writes six global
    /// halfwords from one random value and cycles a 0..13 counter into +14. It then shows or hides
    /// the record depending on which of two ranges the global at +12430 falls in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C37C8(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44u);
        if(c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3004u;
            c.RA = 2149332984u;
            InitializeEntity_no4(c, m);
            // The indexed call gets A0 = 4 and A1 = 1, and the returned index selects the one
            // record configured below.
            c.A0 = 4u;
            a.WriteU16(c.S0 + 84u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149333012u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if(c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S0;
                c.RA = 2149333040u;
                DestroyEntity_no4(c, m);
                c.RA = a.ReadU32(c.SP + 20u);
                c.S0 = a.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return;
            }
            // This multiplies the index by 52, as in the other routines.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // The counter at +132 starts at 0. The record gets bytes +13/+25 = 1, bytes +37/+49 =
            // 127, +26 = 15, +38 = 156, and +50 = 8 until the visibility test sets it.
            a.WriteU32(c.S0 + 132u, 0u);
            a.WriteU32(c.S0 + 100u, c.A0);
            a.WriteU32(c.S0 + 124u, c.A2);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 15u;
            a.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU8(c.A2 + 25u, (byte)c.V0);
            a.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 127u;
            a.WriteU8(c.A2 + 49u, (byte)c.V0);
            a.WriteU8(c.A2 + 37u, (byte)c.V0);
            c.V0 = 156u;
            a.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU16(c.A2 + 50u, (ushort)c.V0);
        }
        c.RA = 2149333160u;
        rand(c, m);
        // rand() & 31 gives V0 in 0..31 and A0 = V0 - 16 in -16..15. For example, 20 writes 468,
        // 72, 388, 1348, 684 and 116 to the six globals.
        c.V0 = c.V0 & 31u;
        c.A0 = c.V0 - 16u;
        c.V1 = c.V0 + 448u;
        c.At = 2149056512u;
        a.WriteU16(c.At + 4502u, (ushort)c.V1);
        c.V1 = 76u;
        c.V1 = c.V1 - c.A0;
        c.At = 2149056512u;
        a.WriteU16(c.At + 4504u, (ushort)c.V1);
        c.V1 = c.V0 + 368u;
        c.At = 2149056512u;
        a.WriteU16(c.At + 4514u, (ushort)c.V1);
        c.V1 = c.V0 + 1328u;
        c.At = 2149056512u;
        a.WriteU16(c.At + 4472u, (ushort)c.V1);
        c.V1 = 688u;
        c.V1 = c.V1 - c.A0;
        c.V0 = c.V0 + 96u;
        c.At = 2149056512u;
        a.WriteU16(c.At + 4474u, (ushort)c.V1);
        c.At = 2149056512u;
        a.WriteU16(c.At + 4484u, (ushort)c.V0);
        // The counter is incremented and reset when it reaches 14, so it runs 1..13 then 0. +14
        // then gets 160 plus that value, which is 160..173.
        c.V0 = a.ReadU32(c.S0 + 132u);
        c.V0 = c.V0 + 1u;
        a.WriteU32(c.S0 + 132u, c.V0);
        c.V0 = (uint)((int)c.V0 < 14 ? 1 : 0);
        if(c.V0 == 0u) {
            a.WriteU32(c.S0 + 132u, 0u);
        }
        c.A2 = a.ReadU32(c.S0 + 124u);
        c.V0 = a.ReadU32(c.S0 + 132u);
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)a.ReadU16(c.A0 + 12430u);
        c.A1 = 2147942400u;
        c.A1 = (uint)(short)a.ReadU16(c.A1 + 12434u);
        c.A3 = c.V0 + 160u;
        bool onScreen = false;
        // Below 648, V1 = 536 - A0, bytes +12/+36 get 17 and bytes +24/+48 get 128. From 648 up to
        // 1239, V1 = 1128 - A0 and the 17/128 pair is swapped. At 1240 and above the record is
        // hidden. In both ranges it shows only when V1 is below 256, signed, so negative values
        // also show; for example, A0 = 400 gives V1 = 136, while A0 = 200 gives 336 and hides it.
        c.V0 = (uint)((int)c.A0 < 648 ? 1 : 0);
        if(c.V0 == 0u) {
            c.V0 = 536u;
            c.V0 = (uint)((int)c.A0 < 1240 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 1128u;
            } else {
                c.V0 = 1128u;
                c.V1 = c.V0 - c.A0;
                c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.V0 = 128u;
                } else {
                    c.V0 = 128u;
                    a.WriteU8(c.A2 + 36u, (byte)c.V0);
                    a.WriteU8(c.A2 + 12u, (byte)c.V0);
                    c.V0 = 17u;
                    onScreen = true;
                }
            }
        } else {
            c.V0 = 536u;
            c.V1 = c.V0 - c.A0;
            c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 17u;
            } else {
                c.V0 = 17u;
                a.WriteU8(c.A2 + 36u, (byte)c.V0);
                a.WriteU8(c.A2 + 12u, (byte)c.V0);
                c.V0 = 128u;
                onScreen = true;
            }
        }
        // The four coordinate pairs sit 12 bytes apart. Left edges +8/+32 get V1 and right edges
        // +20/+44 get V1 + 111. Tops +10/+22 get 176 - A1 and bottoms +34/+46 add 127. For
        // example, A0 = 400 and A1 = 50 give horizontal 136/247 and vertical 126/253.
        if(onScreen) {
            a.WriteU8(c.A2 + 48u, (byte)c.V0);
            a.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.A0 = c.V1 + 111u;
            c.V0 = 176u;
            c.V0 = c.V0 - c.A1;
            c.A1 = c.V0 + 127u;
            a.WriteU16(c.A2 + 22u, (ushort)c.V0);
            a.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = 19u;
            a.WriteU16(c.A2 + 14u, (ushort)c.A3);
            a.WriteU16(c.A2 + 32u, (ushort)c.V1);
            a.WriteU16(c.A2 + 8u, (ushort)c.V1);
            a.WriteU16(c.A2 + 44u, (ushort)c.A0);
            a.WriteU16(c.A2 + 20u, (ushort)c.A0);
            a.WriteU16(c.A2 + 46u, (ushort)c.A1);
            a.WriteU16(c.A2 + 34u, (ushort)c.A1);
        } else {
            c.V0 = 8u;
        }
        // +50 becomes 19 when the record is shown and 8 when it is hidden, so a hidden record is
        // rewritten every call.
        a.WriteU16(c.A2 + 50u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
