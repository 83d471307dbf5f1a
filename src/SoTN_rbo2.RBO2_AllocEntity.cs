/*
 * Helper routines that work on a register context and memory: arguments arrive in A0–A3, the
 * result leaves in V0, and saved registers are spilled to a stack frame below SP. Most of them
 * read or write fields of the record whose address is stored at the fixed global 2147942400 −
 * 15432. They find a free 188-byte slot, look up and scale signed table values, compute angles
 * through ratan2 in 8-bit and 16-bit forms, step a value toward a target, set record fields, and
 * probe a path of points through a function pointer. Every routine that calls another saves RA,
 * and any S register it uses, on entry and restores them before returning. Before each call, RA is
 * set to a fixed value that serves as the return address the callee sees.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_AllocEntity(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = (c.S0 < c.A1 ? 1u : 0u);
        if (c.V0 == 0u) { M.WriteU32(c.SP + 20u, c.RA);
        } else { M.WriteU32(c.SP + 20u, c.RA);
            do {
                // Called on every pass, so that a long scan still lets pending interrupts be
                // serviced.
                Interrupts.Poll(c, m);
                c.V0 = M.ReadU16(c.S0 + 38u);
                if (c.V0 == 0u) { c.A0 = c.S0;
                    c.RA = 2149209912u;
                    Dispatcher.Call(c, m, (uint)2149207704);
                    // The result is the slot address itself, which overwrites whatever the
                    // dispatched routine left in V0.
                    c.V0 = c.S0;
                    goto L0;
                }
                // S0 holds the scan pointer, so it is saved on entry and restored at L0.
                c.S0 = c.S0 + 188u;
                c.V0 = (c.S0 < c.A1 ? 1u : 0u);
            } while (c.V0 != 0u); }
        c.V0 = 0u;
        L0:
        c.RA = M.ReadU32(c.SP + 20u);
        c.S0 = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5768(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Uses the low byte of A0 as an index into a table of signed halfwords at 2149056512 +
        // 4148, two bytes per entry. It returns that entry times the low 16 bits of A1,
        // sign-extended; V0 gets the low 32 bits of the product and HI gets the upper bits.
        // Example: A0 = 0x103 reads the entry at base + 4148 + 6.
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)((short)M.ReadU16(c.At + 4148u));
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        {
            // Computes the product in 64 bits and splits it into LO and HI, matching a signed
            // multiply.
            long _p = (long)((int)c.V0) * (long)((int)c.A1);
            c.LO = (uint)_p;
            c.HI = (uint)(_p >> 32);
            c.V0 = c.LO;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5794_rbo2(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Performs the same signed table lookup as func_801A5768, but returns the raw entry
        // without multiplying it.
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)((short)M.ReadU16(c.At + 4148u));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_SetEntityVelocityFromAngle(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Makes two scaled lookups with the same signed 16-bit factor from A1. The first uses
        // index A0 & 255 and is stored as a word at +8 of the global record. The second uses index
        // (A0 − 64) & 255 and is stored at +12. Example: A0 = 80 gives indices 80 and 16, while A0
        // = 10 wraps to 202 for the second.
        c.SP = c.SP - 32u;
        M.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255u;
        M.WriteU32(c.SP + 20u, c.S1);
        // The factor is kept sign-extended in S1, because func_801A5768 leaves S registers alone
        // but the A registers must be reloaded for the second call.
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        M.WriteU32(c.SP + 24u, c.RA);
        c.A1 = c.S1;
        c.RA = 2149210072u;
        func_801A5768(c, m);
        // Uses the full original A0 held in S0; masking afterwards gives the same index as
        // subtracting from the low byte.
        c.S0 = c.S0 - 64u;
        c.A0 = c.S0 & 255u;
        c.V1 = 2147942400u;
        c.V1 = M.ReadU32(c.V1 - 15432u);
        c.A1 = c.S1;
        M.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149210100u;
        func_801A5768(c, m);
        c.V1 = 2147942400u;
        c.V1 = M.ReadU32(c.V1 - 15432u);
        M.WriteU32(c.V1 + 12u, c.V0);
        c.RA = M.ReadU32(c.SP + 24u);
        c.S1 = M.ReadU32(c.SP + 20u);
        c.S0 = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_Ratan2Shifted(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Sign-extends the low 16 bits of both arguments and swaps them, so ratan2 receives A1
        // first and A0 second.
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149210168u;
        SoTN_main.ratan2(c, m);
        // Converts the ratan2 result to a byte: it shifts arithmetically right by 4, adds 64, and
        // keeps the low 8 bits. Example: 1024 → 64 → 128, and −1024 → −64 → 0.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64u;
        c.V0 = c.V0 & 255u;
        c.RA = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Takes the X difference (halfword +2) and the Y difference (halfword +6) of record A1
        // minus record A0. Each is truncated to signed 16 bits and passed on as A0 = dx, A1 = dy,
        // so ratan2 sees (dy, dx). Example: X values 100 in A0 and 90 in A1 give dx = −10.
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.RA);
        c.V0 = M.ReadU16(c.A1 + 2u);
        c.A2 = M.ReadU16(c.A0 + 2u);
        c.A1 = M.ReadU16(c.A1 + 6u);
        c.V1 = M.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149210248u;
        RBO2_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_GetAnglePointToEntityShifted(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Works like RBO2_GetAngleBetweenEntitiesShifted, except that the differences are the
        // point (A0, A1) minus the position of the global record.
        c.V0 = 2147942400u;
        c.V0 = M.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.RA);
        c.V1 = M.ReadU16(c.V0 + 2u);
        c.V0 = M.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149210320u;
        RBO2_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_AdjustValueWithinThreshold(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Moves the byte value A1 toward the target A2 by the step A0, taking the shorter way
        // around 256. The difference A2 − A1 is read as a signed byte to find both direction and
        // distance. If the step is below the distance, the result is A1 ± step; otherwise it is
        // the target itself. Example: A1 = 250, A2 = 10, A0 = 8 gives a difference byte of 16,
        // which is positive, so the result is 258 & 255 = 2.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        // Bit 7 of the difference is tested by shifting it into the sign bit; a negative byte
        // distance is negated to get its magnitude.
        if ((int)c.V0 < 0) { c.A1 = c.A2;
            c.V0 = 0u - c.A2;
            goto L0;
        } else { c.A1 = c.A2; }
        c.V0 = c.A1;
        L0:
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        c.V0 = (c.V0 < c.V1 ? 1u : 0u);
        if (c.V0 == 0u) { c.V0 = c.A1 << 24;
        } else { c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        // Reached when the step equals or exceeds the distance, so the value lands on the target
        // exactly.
        c.V0 = c.T0 & 255u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A593C_rbo2(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Multiplies rcos and then rsin of the low 16 bits of A0 by the sign-extended low 16 bits
        // of A1. Each product is divided by 16, rounding toward zero, and stored as a word at +8
        // and +12 of the global record.
        c.SP = c.SP - 32u;
        M.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        M.WriteU32(c.SP + 20u, c.S1);
        // The angle is kept in S1 so that A0 can be reloaded for rsin after rcos returns.
        c.S1 = c.A0 & 65535u;
        M.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149210460u;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        {
            long _p = (long)((int)c.V0) * (long)((int)c.S0);
            c.LO = (uint)_p;
            c.HI = (uint)(_p >> 32);
        }
        c.V1 = 2147942400u;
        c.V1 = M.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0) { c.A0 = c.S1;
        } else { c.A0 = c.S1;
            // Adding 15 to a negative product before the arithmetic shift makes it round toward
            // zero. Example: −40 becomes −25 >> 4 = −2, where a plain shift would give −3.
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        M.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149210508u;
        SoTN_main.rsin(c, m);
        {
            long _p = (long)((int)c.V0) * (long)((int)c.S0);
            c.LO = (uint)_p;
            c.HI = (uint)(_p >> 32);
        }
        c.V1 = 2147942400u;
        c.V1 = M.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) { c.V0 = c.V0 + 15u; }
        c.V0 = (uint)((int)c.V0 >> 4);
        M.WriteU32(c.V1 + 12u, c.V0);
        c.RA = M.ReadU32(c.SP + 24u);
        c.S1 = M.ReadU32(c.SP + 20u);
        c.S0 = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_Ratan2(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Performs the same argument sign-extension and swap as RBO2_Ratan2Shifted, but returns
        // the raw ratan2 angle masked to 16 bits.
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149210596u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_GetAngleBetweenEntities(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Reads the positions as signed halfwords and passes dy = Y(A1) − Y(A0) first and dx
        // second straight to ratan2; it returns the full 16-bit angle.
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.RA);
        c.A2 = (uint)((short)M.ReadU16(c.A1 + 2u));
        c.V1 = (uint)((short)M.ReadU16(c.A1 + 6u));
        c.V0 = (uint)((short)M.ReadU16(c.A0 + 6u));
        c.A1 = (uint)((short)M.ReadU16(c.A0 + 2u));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149210652u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_GetAnglePointToEntity(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Computes the point (A0, A1) minus the global record's position, truncated to signed 16
        // bits, and passes it to ratan2 as (dy, dx). The result is kept to 16 bits.
        c.V0 = 2147942400u;
        c.V0 = M.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.RA);
        c.V1 = M.ReadU16(c.V0 + 2u);
        c.A2 = M.ReadU16(c.V0 + 6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149210724u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_GetNormalizedAngle(CpuContext c, IMemory m) {
        // Angle version of RBO2_AdjustValueWithinThreshold on a 4096 circle, where bit 11 of the
        // difference marks the backward direction. Example: current 100, target 4000, step 50
        // gives a difference of 3900, which has bit 11 set. The distance is (2048 − 3900) & 2047 =
        // 196, so the result is 100 − 50 = 50.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048u;
        if (c.V0 == 0u) { c.A1 = c.A2;
        } else { c.A1 = c.A2;
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            // Turns a difference with bit 11 set into the distance going the other way around. For
            // example, −100 becomes 100.
            c.V0 = c.V0 & 2047u;
            goto L0;
        }
        c.V0 = c.A1;
        L0:
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        c.V0 = (c.V0 < c.V1 ? 1u : 0u);
        if (c.V0 == 0u) { c.V0 = c.A1 & 2048u;
        } else { c.V0 = c.A1 & 2048u;
            if (c.V0 == 0u) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            // Only 16 bits are kept, so a step past zero is not wrapped into 0–4095.
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5AD8(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Stores the low byte of A0 in halfword +44 of the global record and clears +46, +80 and
        // +82.
        c.V0 = 2147942400u;
        c.V0 = M.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        M.WriteU16(c.V0 + 44u, (ushort)c.A0);
        M.WriteU16(c.V0 + 46u, (ushort)0u);
        M.WriteU16(c.V0 + 80u, (ushort)0u);
        M.WriteU16(c.V0 + 82u, (ushort)0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5AF8(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Like func_801A5AD8, but sets halfword +46 and leaves +44 unchanged.
        c.V0 = 2147942400u;
        c.V0 = M.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        M.WriteU16(c.V0 + 46u, (ushort)c.A0);
        M.WriteU16(c.V0 + 80u, (ushort)0u);
        M.WriteU16(c.V0 + 82u, (ushort)0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_EntityExplosionSpawn(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // If the low 16 bits of A1 are nonzero, they are passed as A0 to RBO2_PlaySfxPositional
        // first. If the low 16 bits of A0 equal 255, the global record is then handed to the same
        // dispatch address that RBO2_AllocEntity uses, and nothing else is written. Otherwise the
        // record's fields are reset as shown below.
        c.SP = c.SP - 24u;
        M.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535u;
        if (c.A0 == 0u) { M.WriteU32(c.SP + 20u, c.RA);
        } else { M.WriteU32(c.SP + 20u, c.RA);
            c.RA = 2149210932u;
            RBO2_PlaySfxPositional(c, m);
        }
        c.V1 = c.S0 & 65535u;
        c.V0 = 255u;
        if (c.V1 != c.V0) { c.V0 = 2u;
        } else { c.V0 = 2u;
            c.A0 = 2147942400u;
            c.A0 = M.ReadU32(c.A0 - 15432u);
            c.RA = 2149210964u;
            Dispatcher.Call(c, m, (uint)2149207704);
            goto L0; }
        c.V1 = 2147942400u;
        c.V1 = M.ReadU32(c.V1 - 15432u);
        M.WriteU8(c.V1 + 25u, (byte)0u);
        c.A0 = 2147942400u;
        c.A0 = M.ReadU32(c.A0 - 15432u);
        // Sets halfword +38 to 2, which is nonzero, so a scan like RBO2_AllocEntity's would pass
        // over this record.
        M.WriteU16(c.V1 + 38u, (ushort)c.V0);
        c.V0 = 2149187584u;
        c.V0 = c.V0 + 28972u;
        M.WriteU32(c.V1 + 40u, c.V0);
        // Stores the original A0 value in halfword +48.
        M.WriteU16(c.V1 + 48u, (ushort)c.S0);
        M.WriteU16(c.V1 + 86u, (ushort)0u);
        M.WriteU16(c.A0 + 44u, (ushort)0u);
        M.WriteU16(c.A0 + 46u, (ushort)0u);
        L0:
        c.RA = M.ReadU32(c.SP + 20u);
        c.S0 = M.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_InitializeEntity(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // A0 points to five halfwords, which are copied in turn to +84, +86, +90 and +22 of the
        // global record. The fifth goes to +58 and also selects a 40-byte entry in the table whose
        // base pointer is stored at 2147745792 − 14328. Example: an index of 3 gives offset 3 × 5
        // × 8 = 120.
        c.A1 = 2147942400u;
        c.A1 = M.ReadU32(c.A1 - 15432u);
        c.V0 = M.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        M.WriteU16(c.A1 + 84u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        M.WriteU16(c.A1 + 86u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        M.WriteU16(c.A1 + 90u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.A0);
        M.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V1 = M.ReadU16(c.A0 + 2u);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        M.WriteU16(c.A1 + 58u, (ushort)c.V1);
        c.V1 = 2147745792u;
        c.V1 = M.ReadU32(c.V1 - 14328u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = M.ReadU16(c.V0 + 4u);
        M.WriteU16(c.A1 + 62u, (ushort)c.V1);
        c.V1 = M.ReadU16(c.V0 + 6u);
        M.WriteU16(c.A1 + 64u, (ushort)c.V1);
        c.V1 = M.ReadU16(c.V0 + 8u);
        M.WriteU16(c.A1 + 66u, (ushort)c.V1);
        c.V1 = M.ReadU16(c.V0 + 12u);
        M.WriteU16(c.A1 + 60u, (ushort)c.V1);
        // Bytes +34 and +35 and word +36 of the table entry fill +70, +71 and +52 of the record.
        c.V1 = M.ReadU8(c.V0 + 34u);
        M.WriteU8(c.A1 + 70u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = M.ReadU32(c.A0 - 15432u);
        c.V1 = M.ReadU8(c.V0 + 35u);
        M.WriteU8(c.A0 + 71u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = M.ReadU32(c.A0 - 15432u);
        c.V0 = M.ReadU32(c.V0 + 36u);
        M.WriteU32(c.A0 + 52u, c.V0);
        c.V0 = M.ReadU16(c.A0 + 44u);
        c.V1 = M.ReadU16(c.A0 + 36u);
        M.WriteU16(c.A0 + 16u, (ushort)0u);
        M.WriteU16(c.A0 + 18u, (ushort)0u);
        M.WriteU16(c.A0 + 46u, (ushort)0u);
        // Halfword +44 is incremented on both paths below.
        c.V0 = c.V0 + 1u;
        if (c.V1 != 0u) { M.WriteU16(c.A0 + 44u, (ushort)c.V0);
            return;
        }
        M.WriteU16(c.A0 + 44u, (ushort)c.V0);
        // Only when halfword +36 was zero is it set to the halfword at 2148073472 + 29704, minus
        // 12.
        c.V0 = 2148073472u;
        c.V0 = M.ReadU16(c.V0 + 29704u);
        c.V0 = c.V0 - 12u;
        M.WriteU16(c.A0 + 36u, (ushort)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5CA4(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Raises halfword +44 of the record at A0 from 0 to 1 and leaves any nonzero value
        // unchanged.
        c.V0 = M.ReadU16(c.A0 + 44u);
        if (c.V0 == 0u) { c.V0 = M.ReadU16(c.A0 + 44u);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.A0 + 44u, (ushort)c.V0); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkCollisionFunc(CpuContext c, IMemory m) { PSMemory M=(PSMemory)m;
        // Walks up to A1 offset pairs from A0, starting at the global record's position, and calls
        // the function pointer stored at 2147745792 − 14404 for each point reached. V0 is 2 when a
        // probe's result word has bit value 2 set and either bit value 32768 is clear or the probe
        // is not the first one. V0 is 0 if every probe passes or the count is at most 0. When word
        // +8 of the record is zero, no probes are made.
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = M.ReadU32(c.A1 - 15432u);
        c.SP = c.SP - 88u;
        M.WriteU32(c.SP + 80u, c.RA);
        M.WriteU32(c.SP + 76u, c.S5);
        M.WriteU32(c.SP + 72u, c.S4);
        M.WriteU32(c.SP + 68u, c.S3);
        M.WriteU32(c.SP + 64u, c.S2);
        M.WriteU32(c.SP + 60u, c.S1);
        M.WriteU32(c.SP + 56u, c.S0);
        c.S4 = M.ReadU32(c.A1 + 8u);
        if (c.S4 == 0u) { c.S0 = c.A0;
        } else { c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = M.ReadU16(c.A1 + 2u);
            c.S3 = M.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0) { c.S2 = 0u;
            } else { c.S2 = 0u;
                c.S5 = c.V0;
                do {
                    Interrupts.Poll(c, m);
                    // The sign of word +8 picks whether each X offset is added or subtracted. Y
                    // offsets are always added.
                    if ((int)c.S4 < 0) {
                        c.V0 = M.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = M.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    // The offsets accumulate, so each probe is relative to the previous one.
                    // Example: starting at X = 100 with +8 positive, the pairs (8, 0) and (8, 4)
                    // probe at X = 92 and then X = 84, with Y raised by 4.
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // A2 points to a stack buffer at SP + 16 that the callee fills, and its first
                    // word is tested after the call.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = M.ReadU16(c.S0);
                    c.V0 = 2147745792u;
                    c.V0 = M.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149211516u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = M.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0u) { c.S0 = c.S0 + 2u;
                    } else { c.S0 = c.S0 + 2u;
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S2 << 16;
                        } else {
                            c.V0 = c.S2 << 16;
                            // With bit 32768 set, a hit on the first probe (index 0) is ignored
                            // and the walk continues.
                            if (c.V0 == 0u) {
                                c.V0 = c.S2 + 1u;
                                goto L0;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        c.V0 = 2u;
                        goto L1; }
                    c.V0 = c.S2 + 1u;
                    L0:
                    c.S2 = c.V0;
                    // The counter is compared as a signed 16-bit value against the count.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.S5 ? 1u : 0u);
                } while (c.V0 != 0u); } c.V0 = 0u; }
        L1:
        c.RA = M.ReadU32(c.SP + 80u);
        c.S5 = M.ReadU32(c.SP + 76u);
        c.S4 = M.ReadU32(c.SP + 72u);
        c.S3 = M.ReadU32(c.SP + 68u);
        c.S2 = M.ReadU32(c.SP + 64u);
        c.S1 = M.ReadU32(c.SP + 60u);
        c.S0 = M.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }
}
