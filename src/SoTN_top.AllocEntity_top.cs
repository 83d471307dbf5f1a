/*
 * Entity helper routines that work on a CpuContext register set and a PSMemory image: each method
 * takes its inputs in A0–A3 and returns its result in V0. Methods that make calls first carve a
 * frame from SP, save RA and any S registers they change, load RA with a constant before each
 * call, and restore everything before returning. Many of them act on the structure whose address
 * is held in the word at 2147942400 - 15432; they read that word again at each use and write
 * fields at fixed byte offsets. The angle helpers form coordinate differences and pass them to
 * SoTN_main.ratan2, rcos and rsin, or read the signed table that GetSine_top uses. The Shifted
 * variants reduce angles to 0–255, while the others keep 16 bits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_top
{

    /// <summary>
    /// Scans slots 188 bytes apart from the address in A0 up to, but not including, A1. It returns
    /// in V0 the first slot whose halfword at +38 is zero, after passing that slot to
    /// DestroyEntity_top. V0 is 0 when no slot qualifies or when A0 is not below A1 (unsigned
    /// compare). For example, with A1 = A0 + 376, only A0 and A0 + 188 are tested.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_top(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException unless the memory object is a PSMemory.
        PSMemory psm = (PSMemory)m;
        // The 24-byte frame holds S0 at SP+16 and RA at SP+20; both are restored on every path.
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
        if (c.V0 == 0) {
            psm.WriteU32(c.SP + 20u, c.RA);
        } else {
            psm.WriteU32(c.SP + 20u,c.RA);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = psm.ReadU16(c.S0 + 38u);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 2149257960u;
                    SoTN_top.DestroyEntity_top(c, m);
                    // The slot address is returned from S0, not from whatever DestroyEntity_top
                    // left in V0.
                    c.V0 = c.S0;
                    goto L0;
                }
                c.S0 = c.S0 + 188u;
                c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // Reached only when the loop runs out of slots; the found-slot path jumps past it to L0,
        // so V0 keeps the slot address.
        c.V0 = 0;
        L0: ;
        c.RA = psm.ReadU32(c.SP + 20u);
        c.S0 = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Reads a signed 16-bit entry of a 256-entry table at 2149056512 + 4684, selected by the low 8
    /// bits of A0. It multiplies that entry by the low 16 bits of A1 taken as signed and returns
    /// the low 32 bits of the product, with the full product left in HI/LO. For example, A0 = 0x1FF
    /// selects entry 255 at byte offset 510, and A1 = 0xFFFF multiplies by -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)psm.ReadU16(c.At + 4684u);
        c.A1 = c.A1 << 16;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword of A1.
        c.A1 = (uint)((int)c.A1 >> 16);
        long arg30 = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)arg30;
        c.HI = (uint)(arg30 >> 32);
        c.V0 = c.LO;
    }

    /// <summary>
    /// Same lookup as GetSineScaled_top without the multiply: V0 is the entry for A0 &amp; 255,
    /// sign-extended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)psm.ReadU16(c.At + 4684u);
    }

    /// <summary>
    /// Writes two products into the structure addressed by the word at 2147942400 - 15432, both
    /// using the speed in the low 16 bits of A1. GetSineScaled_top of angle A0 &amp; 255 goes to
    /// +8, and of the angle minus 64 (wrapped to 0–255) goes to +12. Angle 0 uses entries 0 and
    /// 192; angle 64 uses entries 64 and 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 32u;
        psm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255u;
        psm.WriteU32(c.SP + 20u, c.S1);
        // The sign-extended speed is kept in S1 because A1 is reloaded for each of the two calls.
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        psm.WriteU32(c.SP + 24u, c.RA);
        c.A1 = c.S1;
        c.RA = 2149258120u;
        SoTN_top.GetSineScaled_top(c, m);
        // S0 still holds the full A0, so the result wraps: (0 - 64) & 255 = 192.
        c.S0 = c.S0 - 64u;
        c.A0 = c.S0 & 255u;
        c.V1 = 2147942400u;
        // The structure pointer is read again after each call rather than held in a register
        // across it.
        c.V1 = psm.ReadU32(c.V1 - 15432u);
        c.A1 = c.S1;
        psm.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149258148u;
        SoTN_top.GetSineScaled_top(c, m);
        c.V1 = 2147942400u;
        c.V1 = psm.ReadU32(c.V1 - 15432u);
        psm.WriteU32(c.V1 + 12u, c.V0);
        c.RA = psm.ReadU32(c.SP + 24u);
        c.S1 = psm.ReadU32(c.SP + 20u);
        c.S0 = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sign-extends the low halfwords of A0 and A1 and passes them to ratan2 swapped, so the A1
    /// value goes first. The result is shifted arithmetically right by 4, offset by 64 and wrapped
    /// to 0–255. A ratan2 result of 1024 gives 64 + 64 = 128, and -1024 gives -64 + 64 = 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149258216u;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64u;
        c.V0 = c.V0 & 255u;
        c.RA = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns the 0–255 angle from the structure at A0 to the one at A1. The differences of their
    /// halfwords at +2 and at +6 (second minus first) are each truncated to signed 16 bits and go
    /// to Ratan2Shifted_top as A0 and A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.RA);
        c.V0 = psm.ReadU16(c.A1 + 2u);
        c.A2 = psm.ReadU16(c.A0 + 2u);
        c.A1 = psm.ReadU16(c.A1 + 6u);
        c.V1 = psm.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149258296u;
        SoTN_top.Ratan2Shifted_top(c, m);
        // Ratan2Shifted_top already masks to 8 bits, so this mask leaves the value unchanged.
        c.V0 = c.V0 & 255u;
        c.RA = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Like GetAngleBetweenEntitiesShifted_top, but measured from the structure addressed by the
    /// word at 2147942400 - 15432 to the point (A0, A1). The differences are the point's values
    /// minus that structure's halfwords at +2 and +6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = psm.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.RA);
        c.V1 = psm.ReadU16(c.V0 + 2u);
        c.V0 = psm.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149258368u;
        SoTN_top.Ratan2Shifted_top(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the 8-bit value in A1 toward the target in A2 by the step in A0 and returns the result
    /// wrapped to 0–255. Bit 7 of target minus current picks the direction, so the step goes the
    /// shorter way round 256. A step not below the distance returns the target itself. Example:
    /// current 250, target 5, step 3 gives a difference whose low byte is 11 with bit 7 clear; 3
    /// &lt; 11, so V0 = 253.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_top(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting left by 24 moves bit 7 of the difference into the sign bit for the test.
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0) {
            c.A1 = c.A2;
        } else {
            c.A1 = c.A2;
            // Negating gives the distance in the other direction; only its low 8 bits are
            // compared.
            c.V0 = 0u - c.A2;
            goto L0;
        }
        c.V0 = c.A1;
        L0: ;
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        // Unsigned compare of step against distance, both cut to 8 bits; an equal step falls
        // through to returning the target.
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A1 << 24;
        } else {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                // This overwrites the preceding add: a negative direction subtracts the step.
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        c.V0 = c.T0 & 255u;
    }

    /// <summary>
    /// Takes an angle in the low 16 bits of A0 and a speed in the low 16 bits of A1. It stores
    /// rcos(angle) * speed / 16 at +8 and rsin(angle) * speed / 16 at +12 of the structure
    /// addressed by the word at 2147942400 - 15432, keeping only the low 32 bits of each product.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 32u;
        psm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        psm.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0 & 65535u;
        psm.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149258508u;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        long arg0 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)arg0;
        c.HI = (uint)(arg0 >> 32);
        c.V1 = 2147942400u;
        c.V1 = psm.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            // Adding 15 to a negative product before the shift makes the division by 16 round
            // toward zero: -17 becomes -2 >> 4 = -1, where -17 >> 4 alone gives -2.
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        psm.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149258556u;
        SoTN_main.rsin(c, m);
        long arg1 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)arg1;
        c.HI = (uint)(arg1 >> 32);
        c.V1 = 2147942400u;
        c.V1 = psm.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        // The same round-toward-zero correction, applied to the sine product.
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        psm.WriteU32(c.V1 + 12u, c.V0);
        c.RA = psm.ReadU32(c.SP + 24u);
        c.S1 = psm.ReadU32(c.SP + 20u);
        c.S0 = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Same swap and sign extension as Ratan2Shifted_top, but ratan2's result is only masked to 16
    /// bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149258644u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns the 16-bit ratan2 angle from the structure at A0 to the one at A1. ratan2 gets the
    /// difference of their halfwords at +6 first and of those at +2 second; the fields are
    /// sign-extended and the differences are not truncated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.RA);
        c.A2 = (uint)(short)psm.ReadU16(c.A1 + 2u);
        c.V1 = (uint)(short)psm.ReadU16(c.A1 + 6u);
        c.V0 = (uint)(short)psm.ReadU16(c.A0 + 6u);
        c.A1 = (uint)(short)psm.ReadU16(c.A0 + 2u);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149258700u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns the 16-bit ratan2 angle from the structure addressed by the word at 2147942400 -
    /// 15432 to the point (A0, A1). Both differences are truncated to signed 16 bits, and the one
    /// from A1 goes to ratan2 first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = psm.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.RA);
        c.V1 = psm.ReadU16(c.V0 + 2u);
        c.A2 = psm.ReadU16(c.V0 + 6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149258772u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Same stepping as AdjustValueWithinThreshold_top, but on 16-bit values with the direction
    /// taken from bit 11 of target minus current. When that bit is set, the distance is (2048 -
    /// difference) &amp; 2047 and the step is subtracted; otherwise the distance is the raw
    /// difference and the step is added. Example: current 0, target 3000, step 16 gives distance
    /// 1096, so V0 = (0 - 16) &amp; 65535 = 65520.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_top(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048u;
        if (c.V0 == 0) {
            c.A1 = c.A2;
        } else {
            c.A1 = c.A2;
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047u;
            goto L0;
        }
        c.V0 = c.A1;
        L0: ;
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        // Unsigned 16-bit compare; a zero difference gives distance 0, so the target is returned.
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A1 & 2048u;
        } else {
            c.V0 = c.A1 & 2048u;
            if (c.V0 == 0) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
    }

    /// <summary>
    /// Stores A0 &amp; 255 as the halfword at +44 of the structure addressed by the word at
    /// 2147942400 - 15432, and clears the halfwords at +46, +80 and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = psm.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        psm.WriteU16(c.V0 + 44u, (ushort)c.A0);
        psm.WriteU16(c.V0 + 46u, (ushort)0);
        psm.WriteU16(c.V0 + 80u, (ushort)0);
        psm.WriteU16(c.V0 + 82u, (ushort)0);
    }

    /// <summary>
    /// Like SetStep_top but leaves +44 alone: it writes A0 &amp; 255 to +46 and clears +80 and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = psm.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        psm.WriteU16(c.V0 + 46u, (ushort)c.A0);
        psm.WriteU16(c.V0 + 80u, (ushort)0);
        psm.WriteU16(c.V0 + 82u, (ushort)0);
    }

    /// <summary>
    /// Calls PlaySfxPositional_top with the low 16 bits of A1 when they are nonzero. It then
    /// destroys the structure addressed by the word at 2147942400 - 15432 when the low 16 bits of
    /// A0 equal 255. Otherwise it writes fixed values into that structure and stores A0 at +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 24u;
        psm.WriteU32(c.SP + 16u, c.S0);
        // A0 is kept in S0 because the sound call takes its own A0.
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535u;
        if (c.A0 == 0) {
            psm.WriteU32(c.SP + 20u, c.RA);
        } else {
            psm.WriteU32(c.SP + 20u,c.RA);
            c.RA = 2149258980u;
            SoTN_top.PlaySfxPositional_top(c,m);
        }
        c.V1 = c.S0 & 65535u;
        c.V0 = 255u;
        if (c.V1 != c.V0) {
            c.V0 = 2u;
        } else {
            // V0 is set before the call, but DestroyEntity_top may change it, so this path's
            // return value is not fixed here.
            c.V0 = 2u;
            c.A0 = 2147942400u;
            c.A0 = psm.ReadU32(c.A0 - 15432u);
            c.RA = 2149259012u;
            SoTN_top.DestroyEntity_top(c, m);
            goto L0;
        }
        c.V1 = 2147942400u;
        c.V1 = psm.ReadU32(c.V1 - 15432u);
        psm.WriteU8(c.V1 + 25u, (byte)0);
        c.A0 = 2147942400u;
        c.A0 = psm.ReadU32(c.A0 - 15432u);
        psm.WriteU16(c.V1 + 38u, (ushort)c.V0);
        c.V0 = 2149253120u;
        // The word at +40 receives the fixed address 2149253120 + 11484.
        c.V0 = c.V0 + 11484u;
        psm.WriteU32(c.V1 + 40u, c.V0);
        psm.WriteU16(c.V1 + 48u, (ushort)c.S0);
        psm.WriteU16(c.V1 + 86u, (ushort)0);
        psm.WriteU16(c.A0 + 44u, (ushort)0);
        psm.WriteU16(c.A0 + 46u, (ushort)0);
        L0: ;
        c.RA = psm.ReadU32(c.SP + 20u);
        c.S0 = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Fills the structure addressed by the word at 2147942400 - 15432 from five halfwords at A0
    /// and from a 40-byte record chosen by the fifth halfword. The first four go to +84, +86, +90
    /// and +22; the fifth is stored at +58 and also used as the index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = psm.ReadU32(c.A1 - 15432u);
        c.V0 = psm.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        psm.WriteU16(c.A1 + 84u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        psm.WriteU16(c.A1 + 86u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        psm.WriteU16(c.A1 + 90u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.A0);
        psm.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V1 = psm.ReadU16(c.A0 + 2u);
        // Index times 5 and then times 8 gives the record offset: index 3 selects byte 120 of the
        // table whose base is the word at 2147745792 - 14328.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        psm.WriteU16(c.A1 + 58u, (ushort)c.V1);
        c.V1 = 2147745792u;
        c.V1 = psm.ReadU32(c.V1 - 14328u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = psm.ReadU16(c.V0 + 4u);
        psm.WriteU16(c.A1 + 62u, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.V0 + 6u);
        psm.WriteU16(c.A1 + 64u, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.V0 + 8u);
        psm.WriteU16(c.A1 + 66u, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.V0 + 12u);
        psm.WriteU16(c.A1 + 60u, (ushort)c.V1);
        c.V1 = psm.ReadU8(c.V0 + 34u);
        psm.WriteU8(c.A1 + 70u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = psm.ReadU32(c.A0 - 15432u);
        c.V1 = psm.ReadU8(c.V0 + 35u);
        psm.WriteU8(c.A0 + 71u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = psm.ReadU32(c.A0 - 15432u);
        c.V0 = psm.ReadU32(c.V0 + 36u);
        psm.WriteU32(c.A0 + 52u, c.V0);
        c.V0 = psm.ReadU16(c.A0 + 44u);
        c.V1 = psm.ReadU16(c.A0 + 36u);
        psm.WriteU16(c.A0 + 16u, (ushort)0);
        psm.WriteU16(c.A0 + 18u, (ushort)0);
        psm.WriteU16(c.A0 + 46u, (ushort)0);
        // The halfword at +44 is read before the clears and written back plus one.
        c.V0 = c.V0 + 1u;
        // A nonzero halfword at +36 is kept; only zero is replaced, with the halfword at
        // 2148073472 + 29704 minus 12.
        if (c.V1 != 0) {
            psm.WriteU16(c.A0 + 44u, (ushort)c.V0);
        } else {
            psm.WriteU16(c.A0 + 44u, (ushort)c.V0);
            c.V0 = 2148073472u;
            c.V0 = psm.ReadU16(c.V0 + 29704u);
            c.V0 = c.V0 - 12u;
            psm.WriteU16(c.A0 + 36u, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Sets the halfword at +44 of the structure at A0 to 1 when it is zero, so later calls leave
    /// it unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = psm.ReadU16(c.A0 + 44u);
        if (c.V0 == 0) {
            c.V0 = psm.ReadU16(c.A0 + 44u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.A0 + 44u, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Walks A1 pairs of signed halfword offsets at A0, starting from the halfwords at +2 and +6 of
    /// the structure addressed by the word at 2147942400 - 15432. For each probe point it calls the
    /// routine whose address is the word at 2147745792 - 14404, which fills a buffer at SP+16. It
    /// returns 2 once a result has bit 1 set, except that a result with bit 15 also set is skipped
    /// on the first pair. It returns 0 when all pairs pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_top(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = psm.ReadU32(c.A1 - 15432u);
        // The 88-byte frame saves RA and S0–S5 at SP+56 to SP+80; SP+16 upward is the called
        // routine's result buffer.
        c.SP = c.SP - 88u;
        psm.WriteU32(c.SP + 80u, c.RA);
        psm.WriteU32(c.SP + 76u, c.S5);
        psm.WriteU32(c.SP + 72u, c.S4);
        psm.WriteU32(c.SP + 68u, c.S3);
        psm.WriteU32(c.SP + 64u, c.S2);
        psm.WriteU32(c.SP + 60u, c.S1);
        psm.WriteU32(c.SP + 56u, c.S0);
        c.S4 = psm.ReadU32(c.A1 + 8u);
        // When the word at +8 is zero, no point is probed.
        if (c.S4 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = psm.ReadU16(c.A1 + 2u);
            c.S3 = psm.ReadU16(c.A1 + 6u);
            // A count of zero or less returns 0 without probing.
            if ((int)c.V0 <= 0) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.S5 = c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    // The sign of the word at +8 decides whether the first offset of each pair is
                    // added to or subtracted from the +2 coordinate.
                    if ((int)c.S4 < 0) {
                        c.V0 = psm.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = psm.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    // S1 and S3 keep the moved position, so each pair applies to the previous
                    // probe. From (100, 50) with the word at +8 positive, pairs (8, 4) and (8, 4)
                    // probe (92, 54) and then (84, 58).
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = psm.ReadU16(c.S0);
                    c.V0 = 2147745792u;
                    c.V0 = psm.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149259564u;
                    // The target address comes from memory, so the call goes through
                    // Dispatcher.Call.
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = psm.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0) {
                        c.S0 = c.S0 + 2u;
                    } else {
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                        } else {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1u;
                                goto L0;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        c.V0 = 2u;
                        goto L1;
                    }
                    c.V0 = c.S2 + 1u;
                    L0: ;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Signed compare of the low 16 bits of the pair counter against the count.
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.V0 = 0u;
        }
        L1: ;
        c.RA = psm.ReadU32(c.SP + 80u);
        c.S5 = psm.ReadU32(c.SP + 76u);
        c.S4 = psm.ReadU32(c.SP + 72u);
        c.S3 = psm.ReadU32(c.SP + 68u);
        c.S2 = psm.ReadU32(c.SP + 64u);
        c.S1 = psm.ReadU32(c.SP + 60u);
        c.S0 = psm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }
}
