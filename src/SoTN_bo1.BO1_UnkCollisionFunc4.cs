/*
 * Five routines that act on records in emulated memory through the CpuContext registers and
 * PSMemory. Each saves the callee-saved registers it uses in a stack frame and restores them
 * before returning. Results go back in V0. BO1_UnkCollisionFunc4 makes two probe calls around a
 * record whose pointer is stored at 0x80070000 - 0x3c48, adjusts that record, and returns a code
 * byte. The next two routines treat the u16 at +44 of the entity in A0 as a state: zero runs
 * setup, nonzero runs a per-call update that can destroy the entity. BO1_MakeExplosions allocates
 * up to six entities, passing the same stored pointer to each one's setup call.
 */
#pragma warning disable CS0164 // gotos

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo1 {
    /// <summary>
    /// The low two bits of A0 pick one of four probe variants. The routine returns a byte in V0
    /// built as S0 + S2 + S4 + S5. S0 is a direction code (0 to 3), S2 is 0, 64 or 128 from the
    /// probe outcome, and S4 and S5 come from flag bits of the first probe's result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_UnkCollisionFunc4(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        // Of the 88-byte frame, bytes +16 upward are the result buffer that each probe call fills
        // through A2. Bytes +56 to +83 hold the saved registers.
        c.SP -= 88;
        psm.WriteU32((c.SP + 56), c.S0);
        c.S0 = c.A0;
        psm.WriteU32((c.SP + 80), c.RA);
        psm.WriteU32((c.SP + 76), c.S5);
        psm.WriteU32((c.SP + 72), c.S4);
        psm.WriteU32((c.SP + 68), c.S3);
        psm.WriteU32((c.SP + 64), c.S2);
        psm.WriteU32((c.SP + 60), c.S1);
        c.RA = 0x801AA7B8;
        // A0 still holds the caller's argument here, because S0 took a copy before this call.
        Dispatcher.Call(c, m, 0x801A8D6C);
        // S1 stays 0 unless a probe reports a hit, so on a miss no flag bits are added to the
        // return code.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // The case is picked from V1: 0 goes to L0, 1 falls through to the code after the if
        // chain, 2 goes to L5 and 3 goes to L6. V1 can only be 0 to 3.
        c.S0 = c.S0 & 3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == c.S1) {
                    c.A2 = (c.SP + 16);
                    goto L0;
                } else {
                    c.A2 = (c.SP + 16);
                    c.V0 = c.S1 & 0x8000;
                    goto L12;
                }
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto L5;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.A2 = (c.SP + 16);
                goto L6;
            }
            c.A2 = (c.SP + 16);
            c.V0 = c.S1 & 0x8000;
            goto L12;
        L0:
            c.A3 = 0;
            c.V0 = 0x80070000;
            // P, the record pointer, is read again from this address before every use. Its signed
            // u16s at +2 and +6 become the probe arguments A0 and A1. Its words at +0, +4, +8 and
            // +12 are adjusted below.
            c.V0 = psm.ReadU32(c.V0 - 0x3c48);
            c.S3 = 0x80040000;
            // S3 holds the address of a function pointer. Each probe reads the pointer from it
            // again just before the call.
            c.S3 = c.S3 - 0x3844;
            c.A1 = psm.ReadU16((c.V0 + 6));
            c.A0 = (uint)(short)psm.ReadU16((c.V0 + 2));
            c.A1 = c.A1 + 3;
            // The nudged value is written back into P, so it persists whatever the probe returns.
            psm.WriteU16((c.V0 + 6), (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = psm.ReadU32(c.S3);
            // The shift pair sign-extends the low 16 bits. For example, P+6 = 0xFFFE plus 3 is
            // stored as 0x0001 and is passed as 1.
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801AA848;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psm.ReadU32((c.SP + 16));
            if (c.V0 == 0) {
                c.A2 = (c.SP + 16);
            } else {
                c.A2 = (c.SP + 16);
                c.A3 = 0;
                c.V0 = 0x80070000;
                c.V0 = psm.ReadU32(c.V0 - 0x3c48);
                // On a hit, S1 keeps the low half of the first result. P+6 is then moved by the
                // u16 at SP+40, and the second probe runs 4 below that.
                c.S1 = psm.ReadU16((c.SP + 16));
                c.V1 = psm.ReadU16((c.SP + 40));
                c.A1 = psm.ReadU16((c.V0 + 6));
                c.A0 = (uint)(short)psm.ReadU16((c.V0 + 2));
                c.A1 = c.A1 + c.V1;
                psm.WriteU16((c.V0 + 6), (ushort)c.A1);
                c.A1 = c.A1 - 4;
                c.A1 = c.A1 << 16;
                c.V0 = psm.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801AA894;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 2;
                // If bit 2 of the second result is clear, the code jumps to L12 with S2 = 0, so
                // the return is just the case number plus flag values. For case 0 with S1 =
                // 0x8000, that gives 0 + 4 = 4.
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 0x8000;
                    goto L12;
                }
                c.V0 = c.S1 & 0x8000;
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3c48);
                c.V0 = psm.ReadU32((c.V1 + 8));
                // With bit 2 set, S2 becomes 64 and the sign of P+8 picks S0. P+8 is then cleared
                // and P+12 receives -|P+8|. For example, P+8 = 5 gives S0 = 2 and P+12 = -5.
                if ((int)c.V0 <= 0) {
                    c.S2 = 64;
                } else {
                    c.S2 = 64;
                    c.S0 = 2;
                    goto L4;
                }
                c.S0 = 3;
                c.V0 = 0 - c.V0;
                psm.WriteU32((c.V1 + 8), c.V0);
                goto L3;
            }
            // On a miss, S2 becomes 128 and P+8 is subtracted from P+0. P+8 is then cleared and
            // P+12 receives |P+8|. For example, P+8 = -6 gives S0 = 2, adds 6 to P+0, and sets
            // P+12 = 6.
            c.A0 = 0x80070000;
            c.A0 = psm.ReadU32(c.A0 - 0x3c48);
            c.S2 = 128;
            c.V0 = psm.ReadU32(c.A0);
            c.V1 = psm.ReadU32((c.A0 + 8));
            c.A1 = psm.ReadU32((c.A0 + 8));
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                psm.WriteU32(c.A0, c.V0);
            } else {
                psm.WriteU32(c.A0, c.V0);
                c.S0 = 3;
                goto L1;
            }
            c.S0 = 2;
            c.V0 = 0 - c.A1;
            psm.WriteU32((c.A0 + 8), c.V0);
            goto L1;
        }
        // Case 1 mirrors case 0. It nudges P+6 by -3, uses the half at SP+48, and runs the second
        // probe 4 above. The signs are swapped: a hit with bit 2 sets P+12 to |P+8|, and a miss
        // (L2) sets it to -|P+8|.
        c.A2 = (c.SP + 16);
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = psm.ReadU16((c.V0 + 6));
        c.A0 = (uint)(short)psm.ReadU16((c.V0 + 2));
        c.A1 = c.A1 - 3;
        psm.WriteU16((c.V0 + 6), (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = psm.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AA954;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU32((c.SP + 16));
        if (c.V0 == 0) {
            c.A2 = (c.SP + 16);
            goto L2;
        }
        c.A2 = (c.SP + 16);
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.S1 = psm.ReadU16((c.SP + 16));
        c.V1 = psm.ReadU16((c.SP + 48));
        c.A1 = psm.ReadU16((c.V0 + 6));
        c.A0 = (uint)(short)psm.ReadU16((c.V0 + 2));
        c.A1 = c.A1 + c.V1;
        psm.WriteU16((c.V0 + 6), (ushort)c.A1);
        c.A1 = c.A1 + 4;
        c.A1 = c.A1 << 16;
        c.V0 = psm.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AA9A0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU32((c.SP + 16));
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = psm.ReadU32(c.V1 - 0x3c48);
        c.V0 = psm.ReadU32((c.V1 + 8));
        if ((int)c.V0 <= 0) {
            c.S2 = 64;
        } else {
            c.S2 = 64;
            c.S0 = 2;
            goto L1;
        }
        c.S0 = 3;
        c.V0 = 0 - c.V0;
        psm.WriteU32((c.V1 + 8), c.V0);
    // This is the shared tail for paths that already fixed the sign. It moves P+8 into P+12
    // unchanged and zeroes P+8.
    L1:
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.V1 = psm.ReadU32((c.V0 + 8));
        psm.WriteU32((c.V0 + 8), 0);
        psm.WriteU32((c.V0 + 12), c.V1);
        goto L11;
    L2:
        c.A0 = 0x80070000;
        c.A0 = psm.ReadU32(c.A0 - 0x3c48);
        c.S2 = 128;
        c.V0 = psm.ReadU32(c.A0);
        c.V1 = psm.ReadU32((c.A0 + 8));
        c.A1 = psm.ReadU32((c.A0 + 8));
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            psm.WriteU32(c.A0, c.V0);
        } else {
            psm.WriteU32(c.A0, c.V0);
            c.S0 = 3;
            goto L3;
        }
        c.S0 = 2;
        c.V0 = 0 - c.A1;
        psm.WriteU32((c.A0 + 8), c.V0);
    L3:
        c.V1 = 0x80070000;
        c.V1 = psm.ReadU32(c.V1 - 0x3c48);
        c.V0 = psm.ReadU32((c.V1 + 8));
    L4:
        psm.WriteU32((c.V1 + 8), 0);
        c.V0 = 0 - c.V0;
        psm.WriteU32((c.V1 + 12), c.V0);
        goto L11;
    L5:
        c.A2 = (c.SP + 16);
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = psm.ReadU16((c.V0 + 2));
        c.A1 = (uint)(short)psm.ReadU16((c.V0 + 6));
        c.A0 = c.A0 + 3;
        psm.WriteU16((c.V0 + 2), (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = psm.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AAA94;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU32((c.SP + 16));
        if (c.V0 == 0) {
            c.A2 = (c.SP + 16);
        } else {
            c.A2 = (c.SP + 16);
            c.A3 = 0;
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU32(c.V0 - 0x3c48);
            c.S1 = psm.ReadU16((c.SP + 16));
            c.V1 = psm.ReadU16((c.SP + 36));
            c.A0 = psm.ReadU16((c.V0 + 2));
            c.A1 = (uint)(short)psm.ReadU16((c.V0 + 6));
            c.A0 = c.A0 + c.V1;
            psm.WriteU16((c.V0 + 2), (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = psm.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AAAE0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psm.ReadU32((c.SP + 16));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 - 0x3c48);
            c.V0 = psm.ReadU32((c.V1 + 12));
            if ((int)c.V0 <= 0) {
                c.S2 = 64;
            } else {
                c.S2 = 64;
                c.S0 = 0;
                goto L10;
            }
            c.S0 = 1;
            c.V0 = 0 - c.V0;
            psm.WriteU32((c.V1 + 12), c.V0);
            goto L9;
        }
        c.A0 = 0x80070000;
        c.A0 = psm.ReadU32(c.A0 - 0x3c48);
        c.S2 = 128;
        c.V0 = psm.ReadU32((c.A0 + 4));
        c.V1 = psm.ReadU32((c.A0 + 12));
        c.A1 = psm.ReadU32((c.A0 + 12));
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            psm.WriteU32((c.A0 + 4), c.V0);
        } else {
            psm.WriteU32((c.A0 + 4), c.V0);
            c.S0 = 1;
            goto L7;
        }
        c.S0 = 0;
        c.V0 = 0 - c.A1;
        psm.WriteU32((c.A0 + 12), c.V0);
        goto L7;
    L6:
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = psm.ReadU16((c.V0 + 2));
        c.A1 = (uint)(short)psm.ReadU16((c.V0 + 6));
        c.A0 = c.A0 - 3;
        psm.WriteU16((c.V0 + 2), (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = psm.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AAB9C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU32((c.SP + 16));
        if (c.V0 == 0) {
            c.A2 = (c.SP + 16);
            goto L8;
        }
        c.A2 = (c.SP + 16);
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.S1 = psm.ReadU16((c.SP + 16));
        c.V1 = psm.ReadU16((c.SP + 44));
        c.A0 = psm.ReadU16((c.V0 + 2));
        c.A1 = (uint)(short)psm.ReadU16((c.V0 + 6));
        c.A0 = c.A0 + c.V1;
        psm.WriteU16((c.V0 + 2), (ushort)c.A0);
        c.A0 = c.A0 + 4;
        c.A0 = c.A0 << 16;
        c.V0 = psm.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AABE8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = psm.ReadU32((c.SP + 16));
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = psm.ReadU32(c.V1 - 0x3c48);
        c.V0 = psm.ReadU32((c.V1 + 12));
        if ((int)c.V0 <= 0) {
            c.S2 = 64;
        } else {
            c.S2 = 64;
            c.S0 = 0;
            goto L7;
        }
        c.S0 = 1;
        c.V0 = 0 - c.V0;
        psm.WriteU32((c.V1 + 12), c.V0);
    L7:
        c.V0 = 0x80070000;
        c.V0 = psm.ReadU32(c.V0 - 0x3c48);
        c.V1 = psm.ReadU32((c.V0 + 12));
        psm.WriteU32((c.V0 + 12), 0);
        psm.WriteU32((c.V0 + 8), c.V1);
        goto L11;
    L8:
        c.A0 = 0x80070000;
        c.A0 = psm.ReadU32(c.A0 - 0x3c48);
        c.S2 = 128;
        c.V0 = psm.ReadU32((c.A0 + 4));
        c.V1 = psm.ReadU32((c.A0 + 12));
        c.A1 = psm.ReadU32((c.A0 + 12));
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            psm.WriteU32((c.A0 + 4), c.V0);
        } else {
            psm.WriteU32((c.A0 + 4), c.V0);
            c.S0 = 1;
            goto L9;
        }
        c.S0 = 0;
        c.V0 = 0 - c.A1;
        psm.WriteU32((c.A0 + 12), c.V0);
    L9:
        c.V1 = 0x80070000;
        c.V1 = psm.ReadU32(c.V1 - 0x3c48);
        c.V0 = psm.ReadU32((c.V1 + 12));
    L10:
        psm.WriteU32((c.V1 + 12), 0);
        c.V0 = 0 - c.V0;
        psm.WriteU32((c.V1 + 8), c.V0);
    L11:
        c.V0 = c.S1 & 0x8000;
    L12:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x1000;
        } else {
            c.V0 = c.S1 & 0x1000;
            c.S4 = 4;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x2000;
        } else {
            c.V0 = c.S1 & 0x2000;
            c.S4 = 8;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x800;
        } else {
            c.V0 = c.S1 & 0x800;
            c.S4 = 12;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x4000;
        } else {
            c.V0 = c.S1 & 0x4000;
            c.S5 = 32;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16;
        }
        c.V0 = c.S4 + c.V0;
        // Worked example: case 0, a hit with bit 2, P+8 = -2 and S1 = 0x8000 | 0x4000 give 3 + 64
        // + 4 + 16 = 87. A case 0 miss with P+8 = 5 gives 3 + 128 = 131.
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        c.RA = psm.ReadU32((c.SP + 80));
        c.S5 = psm.ReadU32((c.SP + 76));
        c.S4 = psm.ReadU32((c.SP + 72));
        c.S3 = psm.ReadU32((c.SP + 68));
        c.S2 = psm.ReadU32((c.SP + 64));
        c.S1 = psm.ReadU32((c.SP + 60));
        c.S0 = psm.ReadU32((c.SP + 56));
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// This is a two-state handler for the entity in A0. The first call runs setup, and later calls
    /// move the entity and count up until it is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_EntityIntenseExplosion(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        c.SP -= 24;
        psm.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        psm.WriteU32((c.SP + 20), c.RA);
        c.V0 = psm.ReadU16((c.S0 + 44));
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xaa4;
            c.RA = 0x801AAD40;
            BO1_InitializeEntity(c, m);
            // These are the setup defaults. Bits 4 to 7 of the u16 at +48 switch +22 to 33173 and
            // the byte at +24 from 48 to 16.
            c.V0 = 33136;
            psm.WriteU16((c.S0 + 22), (ushort)c.V0);
            c.V0 = 5;
            psm.WriteU16((c.S0 + 84), (ushort)c.V0);
            c.V0 = 1;
            psm.WriteU16((c.S0 + 86), (ushort)c.V0);
            c.V0 = psm.ReadU16((c.S0 + 48));
            c.V1 = 48;
            c.V0 = c.V0 & 0xF0;
            if (c.V0 == 0) {
                psm.WriteU8((c.S0 + 24), (byte)c.V1);
            } else {
                psm.WriteU8((c.S0 + 24), (byte)c.V1);
                c.V0 = 33173;
                psm.WriteU16((c.S0 + 22), (ushort)c.V0);
                c.V0 = 16;
                psm.WriteU8((c.S0 + 24), (byte)c.V0);
            }
            c.V0 = psm.ReadU16((c.S0 + 48));
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0) {
                // A nonzero high byte of +48 replaces +36, and 8 is then added either way. For
                // example, +48 = 0x0310 gives +22 = 33173, +24 = 16 and +36 = 11.
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                psm.WriteU16((c.S0 + 36), (ushort)c.V0);
            }
            c.V0 = psm.ReadU16((c.S0 + 36));
            c.V0 = c.V0 + 8;
            psm.WriteU16((c.S0 + 36), (ushort)c.V0);
        } else {
            // Each update call increments the counter at +82 and lowers the word at +4 by 16384.
            // The u16 at +86 goes up only when the new count is even.
            c.V0 = psm.ReadU16((c.S0 + 82));
            c.V0 = c.V0 + 1;
            psm.WriteU16((c.S0 + 82), (ushort)c.V0);
            c.V0 = psm.ReadU32((c.S0 + 4));
            c.V1 = psm.ReadU16((c.S0 + 82));
            c.V0 = c.V0 - 16384;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                psm.WriteU32((c.S0 + 4), c.V0);
            } else {
                psm.WriteU32((c.S0 + 4), c.V0);
                c.V0 = psm.ReadU16((c.S0 + 86));
                c.V0 = c.V0 + 1;
                psm.WriteU16((c.S0 + 86), (ushort)c.V0);
            }
            c.V0 = (uint)(short)psm.ReadU16((c.S0 + 82));
            // The entity is destroyed once the counter, read as signed, reaches 37. Starting from
            // 0, that happens on the 37th update, after +4 has dropped by 606208 and +86 has risen
            // 18 times.
            c.V0 = (int)c.V0 < 37 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801AADFC;
                DestroyEntity_bo1(c, m);
            }
        }
        c.RA = psm.ReadU32((c.SP + 20));
        c.S0 = psm.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// This is the same two-state pattern. Setup runs while +44 is zero, and after that each call
    /// plays an animation until it ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_InitializeUnkEntity(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        c.SP -= 24;
        psm.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        psm.WriteU32((c.SP + 20), c.RA);
        c.V0 = psm.ReadU16((c.S0 + 44));
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xaa4;
            c.RA = 0x801AAE40;
            BO1_InitializeEntity(c, m);
            c.V0 = 240;
            psm.WriteU8((c.S0 + 108), (byte)c.V0);
            c.V0 = 416;
            psm.WriteU16((c.S0 + 26), (ushort)c.V0);
            psm.WriteU16((c.S0 + 28), (ushort)c.V0);
            c.V0 = 8;
            psm.WriteU16((c.S0 + 84), (ushort)c.V0);
            c.V0 = 1;
            psm.WriteU16((c.S0 + 86), (ushort)c.V0);
            // The u16 at +36 is raised by 16. The u16 at +22 is copied from +48 when that is
            // nonzero, or set to 33120 otherwise.
            c.V0 = psm.ReadU16((c.S0 + 36));
            c.V1 = psm.ReadU16((c.S0 + 48));
            c.V0 = c.V0 + 16;
            if (c.V1 == 0) {
                psm.WriteU16((c.S0 + 36), (ushort)c.V0);
            } else {
                psm.WriteU16((c.S0 + 36), (ushort)c.V0);
                c.V0 = psm.ReadU16((c.S0 + 48));
                psm.WriteU16((c.S0 + 22), (ushort)c.V0);
                goto L0;
            }
            c.V0 = 33120;
            psm.WriteU16((c.S0 + 22), (ushort)c.V0);
        L0:
            c.V0 = psm.ReadU16((c.S0 + 44));
            c.V0 = c.V0 + 1;
            psm.WriteU16((c.S0 + 44), (ushort)c.V0);
        } else {
            c.RA = 0x801AAEA8;
            // A0 is still the entity pointer here. The animation call gets the data at 0x801816A8
            // and the entity, and a zero result destroys the entity.
            Dispatcher.Call(c, m, 0x801A8D6C);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x16a8;
            c.A1 = c.S0;
            c.RA = 0x801AAEB8;
            BO1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801AAEC8;
                DestroyEntity_bo1(c, m);
            }
        }
        c.RA = psm.ReadU32((c.SP + 20));
        c.S0 = psm.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// A0 is an id, A1 a source entity and A2 a destination entity. The destination is filled from
    /// the id and from fields copied off the source.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_MakeEntityFromId(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        c.SP -= 32;
        psm.WriteU32((c.SP + 24), c.S2);
        c.S2 = c.A1;
        psm.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A2;
        psm.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        psm.WriteU32((c.SP + 28), c.RA);
        c.A0 = c.S1;
        c.RA = 0x801AAF04;
        // The destination is destroyed first, so every write below comes after that call.
        DestroyEntity_bo1(c, m);
        psm.WriteU16((c.S1 + 38), (ushort)c.S0);
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        // The id's low 16 bits index a table of words at 0x801809F4. For example, id 3 reads
        // 0x80180A00. The id is not range-checked here, so callers must pass one that lies inside
        // the table.
        c.V0 = psm.ReadU32((c.At + 0x9f4));
        psm.WriteU32((c.S1 + 40), c.V0);
        c.V0 = psm.ReadU16((c.S2 + 2));
        psm.WriteU16((c.S1 + 2), (ushort)c.V0);
        c.V0 = psm.ReadU16((c.S2 + 6));
        psm.WriteU16((c.S1 + 6), (ushort)c.V0);
        c.V0 = psm.ReadU16((c.S2 + 90));
        psm.WriteU16((c.S1 + 90), (ushort)c.V0);
        c.V0 = psm.ReadU16((c.S2 + 36));
        c.V1 = 0xCD000000;
        psm.WriteU16((c.S1 + 36), (ushort)c.V0);
        c.V0 = psm.ReadU16((c.S2 + 84));
        c.V1 = c.V1 | 0x2000;
        // The word at +52 is always 0xCD002000, built in two steps. Positions and the other copied
        // u16 fields come directly from the source.
        psm.WriteU32((c.S1 + 52), c.V1);
        psm.WriteU16((c.S1 + 84), (ushort)c.V0);
        c.V1 = psm.ReadU16((c.S2 + 22));
        c.V0 = c.V1 & 0x8000;
        // If bit 0x8000 of the source's +22 is set, the destination's +22 comes from the source's
        // +106; otherwise it copies +22 itself.
        if (c.V0 != 0) {
            c.V0 = psm.ReadU16((c.S2 + 106));
            psm.WriteU16((c.S1 + 22), (ushort)c.V0);
        } else {
            psm.WriteU16((c.S1 + 22), (ushort)c.V1);
        }
        c.RA = psm.ReadU32((c.SP + 28));
        c.S2 = psm.ReadU32((c.SP + 24));
        c.S1 = psm.ReadU32((c.SP + 20));
        c.S0 = psm.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_MakeExplosions(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        c.SP -= 48;
        psm.WriteU32((c.SP + 40), c.RA);
        psm.WriteU32((c.SP + 36), c.S5);
        psm.WriteU32((c.SP + 32), c.S4);
        psm.WriteU32((c.SP + 28), c.S3);
        psm.WriteU32((c.SP + 24), c.S2);
        psm.WriteU32((c.SP + 20), c.S1);
        psm.WriteU32((c.SP + 16), c.S0);
        c.RA = 0x801AAFC8;
        Random_bo1(c, m);
        // Two random values are drawn once and shared by all six entities. S4 is 0 to 3. S3 is (r
        // & 15) * 256 - 2048, so it ranges from -2048 to 1792; for example, r & 15 = 11 gives 768.
        c.S4 = c.V0 & 3;
        c.RA = 0x801AAFD0;
        Random_bo1(c, m);
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x27a8;
        // S2 is the allocation range start 0x8007D858, and the range ends 0x1780 bytes later. S5 =
        // 6 is the base used to number the entities.
        c.S5 = 6;
        c.A0 = c.S2;
    L0:
        Interrupts.Poll(c, m);
        c.A1 = c.S2 + 0x1780;
        c.RA = 0x801AAFF8;
        BO1_AllocEntity(c, m);
        c.S0 = c.V0;
        // A failed allocation only skips that pass, so there are always six attempts, but fewer
        // than six entities may be made.
        if (c.S0 != 0) {
            c.A0 = 2;
            c.A1 = 0x80070000;
            c.A1 = psm.ReadU32(c.A1 - 0x3c48);
            c.A2 = c.S0;
            c.RA = 0x801AB014;
            Dispatcher.Call(c, m, 0x801A7C8C);
            c.V0 = c.S5 - c.S1;
            // The byte at +133 counts down from 6 for the first entity to 1 for the sixth.
            psm.WriteU8((c.S0 + 133), (byte)c.V0);
            psm.WriteU16((c.S0 + 128), (ushort)c.S3);
            psm.WriteU8((c.S0 + 132), (byte)c.S4);
        } else {
            c.A0 = 2;
        }
        c.S1 = c.S1 + 1;
        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
        if (c.V0 != 0) {
            // A0 is reloaded on each pass because the calls above may overwrite argument
            // registers.
            c.A0 = c.S2;
            goto L0;
        }
        c.A0 = c.S2;
        c.RA = psm.ReadU32((c.SP + 40));
        c.S5 = psm.ReadU32((c.SP + 36));
        c.S4 = psm.ReadU32((c.SP + 32));
        c.S3 = psm.ReadU32((c.SP + 28));
        c.S2 = psm.ReadU32((c.SP + 24));
        c.S1 = psm.ReadU32((c.SP + 20));
        c.S0 = psm.ReadU32((c.SP + 16));
        c.SP = c.SP + 48;
    }
}
