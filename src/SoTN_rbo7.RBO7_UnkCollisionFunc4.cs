/*
 * Entity routines that run on a CPU register context and emulated memory using MIPS register
 * conventions: arguments arrive in A0–A3, results return in V0, and each method reserves a stack
 * frame under SP, saves the S registers and RA it uses, and restores them before returning. Most
 * of them find the current entity through the pointer stored at 0x8006C3B8 and read or write fixed
 * offsets in entity records. The collision routine probes terrain through a function pointer and
 * adjusts position and velocity. The single-entity routines run a two-phase state keyed on the
 * halfword at +44 and hand finished entities to the routine at 0x801992EC. The spawning routines
 * fill freshly allocated records from a source entity.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo7 {
    /// Function: RBO7_UnkCollisionFunc4
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_UnkCollisionFunc4(CpuContext c, IMemory m) {
        // Takes a direction code in A0, of which only the low two bits are used, and returns in V0
        // the byte S0 + S2 + S4 + S5. S0 is the final direction code, S2 is 128 after a free move,
        // 64 after a bounce and 0 otherwise, and S4 and S5 come from flag bits of the first
        // probe's result. The 88-byte frame holds a collision result buffer at SP+16 and the saved
        // registers at SP+56..80.
        PSMemory ps = (PSMemory)m;
        c.SP -= 88u;
        ps.WriteU32((c.SP + 56u), c.S0);
        // The direction is parked in S0 because func_801996A0 is called next and A0 is not
        // preserved across calls.
        c.S0 = c.A0;
        ps.WriteU32((c.SP + 80u), c.RA);
        ps.WriteU32((c.SP + 76u), c.S5);
        ps.WriteU32((c.SP + 72u), c.S4);
        ps.WriteU32((c.SP + 68u), c.S3);
        ps.WriteU32((c.SP + 64u), c.S2);
        ps.WriteU32((c.SP + 60u), c.S1);
        c.RA = 0x8019DA50u;
        func_801996A0(c, m);
        // S2, S4, S5 and S1 start at zero, so any part of the result that no branch sets adds
        // nothing. S1 stays zero on a free move because it is only loaded when the first probe
        // hits.
        c.S2 = 0u;
        c.S4 = 0u;
        c.S5 = 0u;
        c.S0 = (c.S0 & 3u);
        c.V1 = (c.S0 & 255u);
        c.S1 = 0u;
        // A2 points at the result buffer that the probe fills; A0 and A1 carry the probe X and Y,
        // and A3 is always 0.
        c.A2 = (c.SP + 16u);
        if (c.V1 == 0u) {
            c.A3 = 0u;
            // The entity's halfwords +2 and +6 are the upper halves of the 32-bit X and Y words at
            // +0 and +4, which the velocity helpers update.
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            // S3 holds the address of a function pointer at 0x8003C7BC; the pointer is re-read
            // from memory before each probe call rather than kept in a register.
            c.S3 = 0x80040000u;
            c.S3 -= 14404u;
            c.A1 = ps.ReadU16((c.V0 + 6u));
            c.A0 = (uint)(int)((short)ps.ReadU16((c.V0 + 2u)));
            // Direction 0 adds 3 to Y and stores it back before probing at the new spot.
            c.A1 += 3u;
            ps.WriteU16((c.V0 + 6u), (ushort)(c.A1));
            // Shifting left, then arithmetic-right by 16, sign-extends the new Y into a 32-bit
            // argument; for example, Y 0xFFFE (-2) plus 3 is 0x10001, which becomes 1.
            c.A1 = (c.A1 << 16);
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019DAE0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // A zero first result word means the probe point hit nothing.
            c.V0 = ps.ReadU32((c.SP + 16u));
            // A2 is set again because the probe call may have overwritten it.
            c.A2 = (c.SP + 16u);
            if (c.V0 == 0u) {
                // When nothing is hit, the X velocity is applied and then moved into Y; the
                // helpers set S0 and S2 for the return value.
                MoveByVelocityX(c, ps);
                VelocityXToY(c, ps);
            } else {
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32((c.V0 - 15432u));
                // On a hit, S1 keeps the low halfword of the result flags for the bit tests after
                // the switch, and Y is corrected by the halfword at buffer offset 24 (SP+40).
                c.S1 = ps.ReadU16((c.SP + 16u));
                c.V1 = ps.ReadU16((c.SP + 40u));
                c.A1 = ps.ReadU16((c.V0 + 6u));
                c.A0 = (uint)(int)((short)ps.ReadU16((c.V0 + 2u)));
                c.A1 += c.V1;
                ps.WriteU16((c.V0 + 6u), (ushort)(c.A1));
                // The second probe is made 4 units back from the corrected Y, on the opposite side
                // of the first probe's +3 step.
                c.A1 -= 4u;
                c.A1 = (c.A1 << 16);
                c.V0 = ps.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8019DB2Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32((c.SP + 16u));
                // Only bit 1 of the second result triggers the bounce; otherwise S0 keeps the
                // original direction and S2 stays 0.
                c.V0 = (c.V0 & 2u);
                if (c.V0 != 0u) {
                    BounceVelocityX(c, ps);
                    ReflectVelocityXToY(c, ps);
                }
            }
        } else if (c.V1 == 1u) {
            // Direction 1 mirrors direction 0 on Y. It steps by -3, takes its correction from
            // buffer offset 32 (SP+48) and makes the second probe at +4, and its X-to-Y velocity
            // transfers use the opposite sign choices.
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.S3 = 0x80040000u;
            c.S3 -= 14404u;
            c.A1 = ps.ReadU16((c.V0 + 6u));
            c.A0 = (uint)(int)((short)ps.ReadU16((c.V0 + 2u)));
            c.A1 -= 3u;
            ps.WriteU16((c.V0 + 6u), (ushort)(c.A1));
            c.A1 = (c.A1 << 16);
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019DBECu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32((c.SP + 16u));
            c.A2 = (c.SP + 16u);
            if (c.V0 == 0u) {
                MoveByVelocityX(c, ps);
                ReflectVelocityXToY(c, ps);
            } else {
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32((c.V0 - 15432u));
                c.S1 = ps.ReadU16((c.SP + 16u));
                c.V1 = ps.ReadU16((c.SP + 48u));
                c.A1 = ps.ReadU16((c.V0 + 6u));
                c.A0 = (uint)(int)((short)ps.ReadU16((c.V0 + 2u)));
                c.A1 += c.V1;
                ps.WriteU16((c.V0 + 6u), (ushort)(c.A1));
                c.A1 += 4u;
                c.A1 = (c.A1 << 16);
                c.V0 = ps.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8019DC38u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32((c.SP + 16u));
                c.V0 = (c.V0 & 2u);
                if (c.V0 != 0u) {
                    BounceVelocityX(c, ps);
                    VelocityXToY(c, ps);
                }
            }
        } else if (c.V1 == 2u) {
            // Directions 2 and 3 do the same on the X axis. X is stepped by +3 or -3 and written
            // to +2, Y is passed unchanged, the corrections come from buffer offsets 20 (SP+36)
            // and 28 (SP+44), and bit 0 of the second result selects the bounce.
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.S3 = 0x80040000u;
            c.S3 -= 14404u;
            c.A0 = ps.ReadU16((c.V0 + 2u));
            c.A1 = (uint)(int)((short)ps.ReadU16((c.V0 + 6u)));
            c.A0 += 3u;
            ps.WriteU16((c.V0 + 2u), (ushort)(c.A0));
            c.A0 = (c.A0 << 16);
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019DD2Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32((c.SP + 16u));
            c.A2 = (c.SP + 16u);
            if (c.V0 == 0u) {
                MoveByVelocityY(c, ps);
                VelocityYToX(c, ps);
            } else {
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32((c.V0 - 15432u));
                c.S1 = ps.ReadU16((c.SP + 16u));
                c.V1 = ps.ReadU16((c.SP + 36u));
                c.A0 = ps.ReadU16((c.V0 + 2u));
                c.A1 = (uint)(int)((short)ps.ReadU16((c.V0 + 6u)));
                c.A0 += c.V1;
                ps.WriteU16((c.V0 + 2u), (ushort)(c.A0));
                c.A0 -= 4u;
                c.A0 = (c.A0 << 16);
                c.V0 = ps.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019DD78u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32((c.SP + 16u));
                c.V0 = (c.V0 & 1u);
                if (c.V0 != 0u) {
                    BounceVelocityY(c, ps);
                    ReflectVelocityYToX(c, ps);
                }
            }
        } else if (c.V1 == 3u) {
            // Direction 3 steps X by -3, and its free move reflects the Y velocity into X with its
            // sign flipped.
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.S3 = 0x80040000u;
            c.S3 -= 14404u;
            c.A0 = ps.ReadU16((c.V0 + 2u));
            c.A1 = (uint)(int)((short)ps.ReadU16((c.V0 + 6u)));
            c.A0 -= 3u;
            ps.WriteU16((c.V0 + 2u), (ushort)(c.A0));
            c.A0 = (c.A0 << 16);
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019DE34u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32((c.SP + 16u));
            c.A2 = (c.SP + 16u);
            if (c.V0 == 0u) {
                MoveByVelocityY(c, ps);
                ReflectVelocityYToX(c, ps);
            } else {
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU32((c.V0 - 15432u));
                c.S1 = ps.ReadU16((c.SP + 16u));
                c.V1 = ps.ReadU16((c.SP + 44u));
                c.A0 = ps.ReadU16((c.V0 + 2u));
                c.A1 = (uint)(int)((short)ps.ReadU16((c.V0 + 6u)));
                c.A0 += c.V1;
                ps.WriteU16((c.V0 + 2u), (ushort)(c.A0));
                c.A0 += 4u;
                c.A0 = (c.A0 << 16);
                c.V0 = ps.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019DE80u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32((c.SP + 16u));
                c.V0 = (c.V0 & 1u);
                if (c.V0 != 0u) {
                    BounceVelocityY(c, ps);
                    VelocityYToX(c, ps);
                }
            }
        }
        // Flag bits from the first hit choose S4 and S5, and later tests win: 0x2000 overrides
        // 0x1000 and 0x8000 to give S4 = 12, and 0x4000 overrides 0x800 to give S5 = 16.
        c.V0 = (c.S1 & 32768u);
        if (c.V0 != 0u) {
            c.S4 = 4u;
        }
        c.V0 = (c.S1 & 4096u);
        if (c.V0 != 0u) {
            c.S4 = 8u;
        }
        c.V0 = (c.S1 & 8192u);
        if (c.V0 != 0u) {
            c.S4 = 12u;
        }
        c.V0 = (c.S1 & 2048u);
        if (c.V0 != 0u) {
            c.S5 = 32u;
        }
        c.V0 = (c.S1 & 16384u);
        if (c.V0 != 0u) {
            c.S5 = 16u;
        }
        // For example, direction 0 with a hit, flags 0x8800 and no bounce gives S0 0, S2 0, S4 4
        // and S5 32, so V0 = 36. A free move in direction 2 with a positive Y velocity gives 1 +
        // 128 = 129.
        c.V0 = (c.S0 + c.S2);
        c.V0 = (c.S4 + c.V0);
        c.S0 = (c.S5 + c.V0);
        c.V0 = (c.S0 & 255u);
        // This restores the caller's S registers and RA; V0 already holds the result.
        c.RA = ps.ReadU32((c.SP + 80u));
        c.S5 = ps.ReadU32((c.SP + 76u));
        c.S4 = ps.ReadU32((c.SP + 72u));
        c.S3 = ps.ReadU32((c.SP + 68u));
        c.S2 = ps.ReadU32((c.SP + 64u));
        c.S1 = ps.ReadU32((c.SP + 60u));
        c.S0 = ps.ReadU32((c.SP + 56u));
        c.SP += 88u;

        // Subtracts the X velocity at +8 from the 32-bit X at +0 and sets S2 to 128. A positive
        // velocity gives direction 3; zero or negative gives direction 2 and negates the stored
        // velocity. For example, -0x8000 adds 0x8000 to X and leaves +0x8000.
        static void MoveByVelocityX(CpuContext c, PSMemory ps) {
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU32((c.A0 - 15432u));
            c.S2 = 128u;
            c.V0 = ps.ReadU32(c.A0);
            c.V1 = ps.ReadU32((c.A0 + 8u));
            c.A1 = ps.ReadU32((c.A0 + 8u));
            c.V0 -= c.V1;
            ps.WriteU32(c.A0, c.V0);
            if ((int)(c.A1) > 0) {
                c.S0 = 3u;
            } else {
                c.S0 = 2u;
                c.V0 = (0u - c.A1);
                ps.WriteU32((c.A0 + 8u), c.V0);
            }
        }

        // Works like MoveByVelocityX but on Y (+4 and +12), giving direction code 1 for a positive
        // velocity and 0 otherwise.
        static void MoveByVelocityY(CpuContext c, PSMemory ps) {
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU32((c.A0 - 15432u));
            c.S2 = 128u;
            c.V0 = ps.ReadU32((c.A0 + 4u));
            c.V1 = ps.ReadU32((c.A0 + 12u));
            c.A1 = ps.ReadU32((c.A0 + 12u));
            c.V0 -= c.V1;
            ps.WriteU32((c.A0 + 4u), c.V0);
            if ((int)(c.A1) > 0) {
                c.S0 = 1u;
            } else {
                c.S0 = 0u;
                c.V0 = (0u - c.A1);
                ps.WriteU32((c.A0 + 12u), c.V0);
            }
        }

        // Sets S2 to 64. A non-positive X velocity is negated and gives direction 3; a positive
        // one is left as is and gives direction 2. Zero stays zero and still yields 3.
        static void BounceVelocityX(CpuContext c, PSMemory ps) {
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = ps.ReadU32((c.V1 + 8u));
            c.S2 = 64u;
            if ((int)(c.V0) <= 0) {
                c.S0 = 3u;
                c.V0 = (0u - c.V0);
                ps.WriteU32((c.V1 + 8u), c.V0);
            } else {
                c.S0 = 2u;
            }
        }

        // The Y counterpart: a non-positive velocity at +12 is negated and gives direction 1, and
        // a positive one gives direction 0.
        static void BounceVelocityY(CpuContext c, PSMemory ps) {
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = ps.ReadU32((c.V1 + 12u));
            c.S2 = 64u;
            if ((int)(c.V0) <= 0) {
                c.S0 = 1u;
                c.V0 = (0u - c.V0);
                ps.WriteU32((c.V1 + 12u), c.V0);
            } else {
                c.S0 = 0u;
            }
        }

        // Moves the X velocity into Y unchanged and clears X.
        static void VelocityXToY(CpuContext c, PSMemory ps) {
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.V1 = ps.ReadU32((c.V0 + 8u));
            ps.WriteU32((c.V0 + 8u), 0u);
            ps.WriteU32((c.V0 + 12u), c.V1);
        }

        // Moves the Y velocity into X unchanged and clears Y.
        static void VelocityYToX(CpuContext c, PSMemory ps) {
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.V1 = ps.ReadU32((c.V0 + 12u));
            ps.WriteU32((c.V0 + 12u), 0u);
            ps.WriteU32((c.V0 + 8u), c.V1);
        }

        // Like VelocityXToY but stores the negated value; for example, X velocity 0x10000 becomes
        // Y velocity -0x10000.
        static void ReflectVelocityXToY(CpuContext c, PSMemory ps) {
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = ps.ReadU32((c.V1 + 8u));
            ps.WriteU32((c.V1 + 8u), 0u);
            c.V0 = (0u - c.V0);
            ps.WriteU32((c.V1 + 12u), c.V0);
        }

        // Clears the Y velocity and stores its negation as the X velocity.
        static void ReflectVelocityYToX(CpuContext c, PSMemory ps) {
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = ps.ReadU32((c.V1 + 12u));
            ps.WriteU32((c.V1 + 12u), 0u);
            c.V0 = (0u - c.V0);
            ps.WriteU32((c.V1 + 8u), c.V0);
        }
    }

    /// Function: RBO7_EntityIntenseExplosion
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityIntenseExplosion(CpuContext c, IMemory m) {
        // Takes the entity in A0 and runs two phases keyed on the halfword at +44. When it is
        // zero, setup runs through RBO7_InitializeEntity with the data at 0x801803CC; otherwise a
        // per-call timer advances.
        PSMemory ps = (PSMemory)m;
        c.SP -= 24u;
        ps.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        ps.WriteU32((c.SP + 20u), c.RA);
        c.V0 = ps.ReadU16((c.S0 + 44u));
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 += 972u;
            c.RA = 0x8019DFD8u;
            RBO7_InitializeEntity(c, m);
            // These are the default values for +22 and the byte at +24. Any bit of 0xF0 set in the
            // parameter at +48 switches both to an alternate pair.
            c.V0 = 33136u;
            ps.WriteU16((c.S0 + 22u), (ushort)(c.V0));
            c.V0 = 5u;
            ps.WriteU16((c.S0 + 84u), (ushort)(c.V0));
            c.V0 = 1u;
            ps.WriteU16((c.S0 + 86u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((c.S0 + 48u));
            c.V1 = 48u;
            c.V0 = (c.V0 & 240u);
            ps.WriteU8((c.S0 + 24u), (byte)(c.V1));
            if (c.V0 != 0u) {
                c.V0 = 33173u;
                ps.WriteU16((c.S0 + 22u), (ushort)(c.V0));
                c.V0 = 16u;
                ps.WriteU8((c.S0 + 24u), (byte)(c.V0));
            }
            // When the high byte of +48 is nonzero, it replaces +36 before 8 is added; for
            // example, +48 = 0x0320 stores 3 and then 11.
            c.V0 = ps.ReadU16((c.S0 + 48u));
            c.V0 = (c.V0 & 65280u);
            c.V0 = (c.V0 >> 8);
            if (c.V0 != 0u) {
                ps.WriteU16((c.S0 + 36u), (ushort)(c.V0));
            }
            c.V0 = ps.ReadU16((c.S0 + 36u));
            c.V0 += 8u;
            ps.WriteU16((c.S0 + 36u), (ushort)(c.V0));
        } else {
            // Each call increments the counter at +82 and subtracts 0x4000 from the 32-bit Y at
            // +4, which is one quarter of a unit of its upper halfword.
            c.V0 = ps.ReadU16((c.S0 + 82u));
            c.V0 += 1u;
            ps.WriteU16((c.S0 + 82u), (ushort)(c.V0));
            c.V0 = ps.ReadU32((c.S0 + 4u));
            c.V1 = ps.ReadU16((c.S0 + 82u));
            c.V0 -= 0x4000u;
            c.V1 &= 1u;
            ps.WriteU32((c.S0 + 4u), c.V0);
            // +86 advances only when the new count is even, so it moves half as often as +82.
            if (c.V1 == 0u) {
                c.V0 = ps.ReadU16((c.S0 + 86u));
                c.V0 += 1u;
                ps.WriteU16((c.S0 + 86u), (ushort)(c.V0));
            }
            // Once the counter, read as a signed halfword, is 37 or more, the entity is passed in
            // A0 to the routine at 0x801992EC.
            c.V0 = (uint)(int)((short)ps.ReadU16((c.S0 + 82u)));
            c.V0 = ((int)(c.V0) < 37 ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x8019E094u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801992ECu);
            }
        }
        c.RA = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
    }

    /// Function: RBO7_InitializeUnkEntity
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_InitializeUnkEntity(CpuContext c, IMemory m) {
        // When the step at +44 is zero, this initializes fields and increments the step. Later
        // calls run func_801996A0 and RBO7_AnimateEntity with the data at 0x80181164, and they
        // pass the entity to 0x801992EC when the animation call returns 0.
        PSMemory ps = (PSMemory)m;
        c.SP -= 24u;
        ps.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        ps.WriteU32((c.SP + 20u), c.RA);
        c.V0 = ps.ReadU16((c.S0 + 44u));
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 += 972u;
            c.RA = 0x8019E0D8u;
            RBO7_InitializeEntity(c, m);
            // The initial values are byte +108 = 240, +26 and +28 both 416, +84 = 8 and +86 = 1,
            // and +36 is raised by 16.
            c.V0 = 240u;
            ps.WriteU8((c.S0 + 108u), (byte)(c.V0));
            c.V0 = 416u;
            ps.WriteU16((c.S0 + 26u), (ushort)(c.V0));
            ps.WriteU16((c.S0 + 28u), (ushort)(c.V0));
            c.V0 = 8u;
            ps.WriteU16((c.S0 + 84u), (ushort)(c.V0));
            c.V0 = 1u;
            ps.WriteU16((c.S0 + 86u), (ushort)(c.V0));
            c.V0 = ps.ReadU16((c.S0 + 36u));
            c.V1 = ps.ReadU16((c.S0 + 48u));
            c.V0 += 16u;
            ps.WriteU16((c.S0 + 36u), (ushort)(c.V0));
            // +22 takes the parameter at +48 when it is nonzero, otherwise the default 33120.
            if (c.V1 != 0u) {
                c.V0 = ps.ReadU16((c.S0 + 48u));
                ps.WriteU16((c.S0 + 22u), (ushort)(c.V0));
            } else {
                c.V0 = 33120u;
                ps.WriteU16((c.S0 + 22u), (ushort)(c.V0));
            }
            // Incrementing +44 makes the next call take the animation branch.
            c.V0 = ps.ReadU16((c.S0 + 44u));
            c.V0 += 1u;
            ps.WriteU16((c.S0 + 44u), (ushort)(c.V0));
        } else {
            c.RA = 0x8019E140u;
            func_801996A0(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 4452u;
            c.A1 = c.S0;
            c.RA = 0x8019E150u;
            RBO7_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x8019E160u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801992ECu);
            }
        }
        c.RA = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP += 24u;
    }

    /// Function: RBO7_MakeEntityFromId
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_MakeEntityFromId(CpuContext c, IMemory m) {
        // Takes an id in A0, a source entity in A1 and a destination entity in A2, and keeps them
        // in S0, S2 and S1 across the call below.
        PSMemory ps = (PSMemory)m;
        c.SP -= 32u;
        ps.WriteU32((c.SP + 24u), c.S2);
        c.S2 = c.A1;
        ps.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A2;
        ps.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        ps.WriteU32((c.SP + 28u), c.RA);
        // The destination goes to 0x801992EC before any of its fields are written, so the
        // assignments below come after whatever that routine does to it.
        c.A0 = c.S1;
        c.RA = 0x8019E19Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801992ECu);
        // The id is stored at +38, and its low 16 bits index a table of words at 0x80180338; for
        // example, id 5 reads the word at 0x8018034C into +40.
        ps.WriteU16((c.S1 + 38u), (ushort)(c.S0));
        c.S0 = (c.S0 & 65535u);
        c.S0 = (c.S0 << 2);
        c.At = 0x80180000u;
        c.At += c.S0;
        c.V0 = ps.ReadU32((c.At + 824u));
        ps.WriteU32((c.S1 + 40u), c.V0);
        // The position halfwords +2 and +6 and the fields +90, +36 and +84 are copied from the
        // source.
        c.V0 = ps.ReadU16((c.S2 + 2u));
        ps.WriteU16((c.S1 + 2u), (ushort)(c.V0));
        c.V0 = ps.ReadU16((c.S2 + 6u));
        ps.WriteU16((c.S1 + 6u), (ushort)(c.V0));
        c.V0 = ps.ReadU16((c.S2 + 90u));
        ps.WriteU16((c.S1 + 90u), (ushort)(c.V0));
        c.V0 = ps.ReadU16((c.S2 + 36u));
        // +52 receives the constant 0xCD002000, which is 3439329280 with bit 0x2000 set.
        c.V1 = 3439329280u;
        ps.WriteU16((c.S1 + 36u), (ushort)(c.V0));
        c.V0 = ps.ReadU16((c.S2 + 84u));
        c.V1 |= 8192u;
        ps.WriteU32((c.S1 + 52u), c.V1);
        ps.WriteU16((c.S1 + 84u), (ushort)(c.V0));
        // When bit 0x8000 of the source's +22 is set, the destination's +22 takes the source's
        // +106 instead.
        c.V1 = ps.ReadU16((c.S2 + 22u));
        c.V0 = (c.V1 & 32768u);
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16((c.S2 + 106u));
            ps.WriteU16((c.S1 + 22u), (ushort)(c.V0));
        } else {
            ps.WriteU16((c.S1 + 22u), (ushort)(c.V1));
        }
        c.RA = ps.ReadU32((c.SP + 28u));
        c.S2 = ps.ReadU32((c.SP + 24u));
        c.S1 = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP += 32u;
    }

    /// Function: RBO7_MakeExplosions
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_MakeExplosions(CpuContext c, IMemory m) {
        // Spawns up to six entities from the current entity, and all of them share one random pair
        // chosen up front.
        PSMemory ps = (PSMemory)m;
        c.SP -= 48u;
        ps.WriteU32((c.SP + 40u), c.RA);
        ps.WriteU32((c.SP + 36u), c.S5);
        ps.WriteU32((c.SP + 32u), c.S4);
        ps.WriteU32((c.SP + 28u), c.S3);
        ps.WriteU32((c.SP + 24u), c.S2);
        ps.WriteU32((c.SP + 20u), c.S1);
        ps.WriteU32((c.SP + 16u), c.S0);
        c.RA = 0x8019E260u;
        Random_rbo7(c, m);
        // S4 is a random value from 0 to 3. S3 is (random & 15) * 256 - 2048, ranging from -2048
        // to 1792 in steps of 256; for example, 15 gives 1792 and 0 gives -2048, stored as
        // halfword 0xF800.
        c.S4 = (c.V0 & 3u);
        c.RA = 0x8019E268u;
        Random_rbo7(c, m);
        c.V0 = (c.V0 & 15u);
        c.V0 = (c.V0 << 8);
        c.S3 = (c.V0 - 2048u);
        c.S1 = 0u;
        // S2 is the start of the slot range searched, 0x8007D858, and the end is passed as S2 +
        // 6016; S5 = 6 is used to number the spawned entities.
        c.S2 = 0x80080000u;
        c.S2 -= 10152u;
        c.S5 = 6u;
        c.A0 = c.S2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = (c.S2 + 6016u);
            c.RA = 0x8019E290u;
            // RBO7_AllocEntity returns a slot in V0 or 0, and a failed allocation still uses up
            // one of the six passes.
            RBO7_AllocEntity(c, m);
            c.S0 = c.V0;
            // A0 = 2 is the first argument to RBO7_CreateEntityFromEntity, with the current entity
            // as A1 and the new slot as A2.
            c.A0 = 2u;
            if (c.S0 != 0u) {
                c.A1 = 0x80070000u;
                c.A1 = ps.ReadU32((c.A1 - 15432u));
                c.A2 = c.S0;
                c.RA = 0x8019E2ACu;
                RBO7_CreateEntityFromEntity(c, m);
                // Byte +133 counts down 6, 5, … 1 across passes, while +128 and +132 get the
                // shared random values.
                c.V0 = c.S5 - c.S1;
                ps.WriteU8((c.S0 + 133u), (byte)(c.V0));
                ps.WriteU16((c.S0 + 128u), (ushort)(c.S3));
                ps.WriteU8((c.S0 + 132u), (byte)(c.S4));
            }
            c.S1 += 1u;
            // The signed compare ends the loop after six passes, with S1 running from 0 to 5.
            c.V0 = ((int)(c.S1) < (int)(6u) ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
            // A0 is reloaded each pass because the calls may overwrite it.
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = ps.ReadU32((c.SP + 40u));
        c.S5 = ps.ReadU32((c.SP + 36u));
        c.S4 = ps.ReadU32((c.SP + 32u));
        c.S3 = ps.ReadU32((c.SP + 28u));
        c.S2 = ps.ReadU32((c.SP + 24u));
        c.S1 = ps.ReadU32((c.SP + 20u));
        c.S0 = ps.ReadU32((c.SP + 16u));
        c.SP += 48u;
    }
}
