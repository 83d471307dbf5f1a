/*
 * Helpers that work on fixed-layout records in emulated memory, several of them through the object
 * pointer held in the global word at 0x80070000 - 15432. They find a free 188-byte slot, look up a
 * 256-entry table of signed halfwords and scale the result into the words at offsets 8 and 12,
 * compute angles with SoTN_main.ratan2, step a byte or 12-bit value toward a target, and set or
 * reset the halfwords at offsets 44 and 46. Arguments arrive in A0–A3 of the CpuContext and
 * results return in V0. Methods that call others first save RA and the S registers they use in a
 * frame made by lowering SP, and restore them before returning. Routines reached by address go
 * through Dispatcher.Call, and both loops call Interrupts.Poll on every pass.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// Scans 188-byte slots from A0 up to, but not including, A1 (unsigned compare) for one whose
    /// halfword at +38 is zero. It passes that slot in A0 to the routine at 0x801C93A0 and returns
    /// the slot address, or returns 0 if none is free. For example, A0 = 0x1000 and A1 = 0x1178
    /// checks only 0x1000 and 0x10BC. When A0 &gt;= A1, the loop never runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.V0 = (c.S0 < c.A1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            // RA is stored on both paths so that the restore at the end always finds it, whichever
            // way the branch went.
            mem.WriteU32((c.SP + 20), c.RA);
        }
        else
        {
            mem.WriteU32((c.SP + 20), c.RA);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((c.S0 + 38));
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C9C40;
                    // The call clobbers registers but not S0, which is why the slot address is
                    // copied from S0 into V0 afterward.
                    Dispatcher.Call(c, m, 0x801C93A0);
                    c.V0 = c.S0;
                    goto L0;
                }
                c.S0 += 188;
                c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        c.V0 = 0;
        L0:
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Returns the signed halfword from the table at 0x80180000 + 5236, indexed by the low byte of
    /// A0, multiplied by the sign-extended low 16 bits of A1. For example, A0 = 0x140 uses index
    /// 0x40 (byte offset 0x80), and A1 = 0x18000 acts as -32768.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = (c.A0 & 0xFF);
        c.A0 <<= 1;
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = (uint)(short)mem.ReadU16((c.At + 5236));
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        {
            // The full 64-bit product goes to LO/HI as a signed multiply would, but only the low
            // 32 bits are returned.
            long _h0 = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)_h0;
            c.HI = (uint)(_h0 >> 32);
        };
        c.V0 = (uint)c.LO;
    }

    /// <summary>
    /// Same table lookup as GetSineScaled_dai without the multiply. The result is sign-extended to
    /// 32 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = (c.A0 & 0xFF);
        c.A0 <<= 1;
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = (uint)(short)mem.ReadU16((c.At + 5236));
    }

    /// <summary>
    /// Writes two scaled table values into the global object: the value for angle byte A0 goes to
    /// +8, and the value for A0 - 64 goes to +12. Since the index wraps at 256, subtracting 64
    /// shifts the second lookup by a quarter of the table. For example, A0 = 0x40 reads indices
    /// 0x40 and 0x00.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.A0 = (c.S0 & 0xFF);
        mem.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        mem.WriteU32((c.SP + 24), c.RA);
        c.A1 = c.S1;
        c.RA = 0x801C9CE0;
        GetSineScaled_dai(c, m);
        c.S0 -= 64;
        c.A0 = (c.S0 & 0xFF);
        // The global pointer is reloaded after each call instead of being kept in a register
        // across it.
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        c.A1 = c.S1;
        mem.WriteU32((c.V1 + 8), c.V0);
        c.RA = 0x801C9CFC;
        GetSineScaled_dai(c, m);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        mem.WriteU32((c.V1 + 12), c.V0);
        c.RA = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 32;
    }

    /// <summary>
    /// Calls ratan2 with the sign-extended low halves of A1 and A0 swapped, so ratan2 sees (A1,
    /// A0). It then maps the result onto a byte: result &gt;&gt; 4 (arithmetic) + 64, masked to
    /// 0xFF. For example, 1024 becomes 64 + 64 = 128, and -512 becomes -32 + 64 = 32.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.A1 <<= 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C9D40;
        // SoTN_main.ratan2
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 += 64;
        c.V0 = (c.V0 & 0xFF);
        c.RA = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Computes the difference between the halfwords at +2 and +6 of the record at A1 and those of
    /// the record at A0, each cut to a signed 16-bit value. These go to Ratan2Shifted_dai as (dx,
    /// dy), and the swap there makes ratan2 receive (dy, dx). Returns a byte angle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.V0 = mem.ReadU16((c.A1 + 2));
        c.A2 = mem.ReadU16((c.A0 + 2));
        c.A1 = mem.ReadU16((c.A1 + 6));
        c.V1 = mem.ReadU16((c.A0 + 6));
        c.V0 -= c.A2;
        c.A1 -= c.V1;
        c.V0 <<= 16;
        c.A1 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C9D90;
        Ratan2Shifted_dai(c, m);
        c.V0 = (c.V0 & 0xFF);
        c.RA = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Like GetAngleBetweenEntitiesShifted_dai, but the vector runs from the global object's +2/+6
    /// halfwords to the point (A0, A1).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 - 15432));
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.V1 = mem.ReadU16((c.V0 + 2));
        c.V0 = mem.ReadU16((c.V0 + 6));
        c.A0 -= c.V1;
        c.A1 -= c.V0;
        c.A0 <<= 16;
        c.A1 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C9DD8;
        Ratan2Shifted_dai(c, m);
        c.V0 = (c.V0 & 0xFF);
        c.RA = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Moves byte value A1 toward byte target A2 by step A0, treating values as wrapping at 256.
    /// The low byte of A2 - A1 gives the direction (bit 7) and the distance. If the step is smaller
    /// than the distance, it returns A1 ± A0 masked to a byte. Otherwise it returns the target's
    /// low byte. For example, A0 = 4, A1 = 250, A2 = 10 gives difference -240, whose low byte is 16
    /// (bit 7 clear), so the result is 254, moving up through the wrap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_dai(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 -= c.A1;
        c.V0 = c.A2 << 24;
        // Shifting left by 24 puts bit 7 of the difference in the sign position. A negative
        // difference is negated so that V0's low byte holds the distance.
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0 - c.A2;
            goto L0;
        }
        c.V0 = c.A1;
        L0:
        c.V1 = (c.V0 & 0xFF);
        c.V0 = (c.A0 & 0xFF);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A1 << 24;
        }
        else
        {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = (c.V0 & 0xFF);
            return;
        }
        // Reached when the step covers the whole distance: the value lands exactly on the target
        // rather than overshooting.
        c.V0 = (c.T0 & 0xFF);
    }

    /// <summary>
    /// Scales the value returned by SoTN_main.rcos for the 16-bit angle A0 by the sign-extended A1,
    /// divides by 16, and stores it at the global object's +8. It does the same with SoTN_main.rsin
    /// into +12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A1;
        mem.WriteU32((c.SP + 20), c.S1);
        c.S1 = (c.A0 & 0xFFFF);
        mem.WriteU32((c.SP + 24), c.RA);
        c.A0 = c.S1;
        c.RA = 0x801C9E64;
        SoTN_main.rcos(c, m);
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        {
            long _h0 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_h0;
            c.HI = (uint)(_h0 >> 32);
        };
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift makes the divide by 16 truncate toward zero.
            // For example, -17 becomes -2 >> 4 = -1, where a plain shift would give -2.
            c.V0 += 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32((c.V1 + 8), c.V0);
        c.RA = 0x801C9E94;
        SoTN_main.rsin(c, m);
        {
            long _h1 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_h1;
            c.HI = (uint)(_h1 >> 32);
        };
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 += 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32((c.V1 + 12), c.V0);
        c.RA = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 32;
    }

    /// <summary>
    /// Like Ratan2Shifted_dai, including the argument swap, but it returns ratan2's result masked
    /// to 16 bits with no shift or offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.A1 <<= 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C9EEC;
        // SoTN_main.ratan2
        SoTN_main.ratan2(c, m);
        c.V0 = (c.V0 & 0xFFFF);
        c.RA = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Passes the signed coordinate differences straight to ratan2 as (A0 = dy, A1 = dx), with no
    /// swap helper. The differences are taken on sign-extended halfwords and are not cut back to 16
    /// bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.A2 = (uint)(short)mem.ReadU16((c.A1 + 2));
        c.V1 = (uint)(short)mem.ReadU16((c.A1 + 6));
        c.V0 = (uint)(short)mem.ReadU16((c.A0 + 6));
        c.A1 = (uint)(short)mem.ReadU16((c.A0 + 2));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801C9F24;
        // SoTN_main.ratan2
        SoTN_main.ratan2(c, m);
        c.V0 = (c.V0 & 0xFFFF);
        c.RA = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Computes the vector from the global object's +2/+6 halfwords to the point (A0, A1), cuts
    /// each part to 16 signed bits, and passes it to ratan2 as (dy, dx). Returns the low 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 - 15432));
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.V1 = mem.ReadU16((c.V0 + 2));
        c.A2 = mem.ReadU16((c.V0 + 6));
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 <<= 16;
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C9F6C;
        // SoTN_main.ratan2
        SoTN_main.ratan2(c, m);
        c.V0 = (c.V0 & 0xFFFF);
        c.RA = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// The 16-bit counterpart of AdjustValueWithinThreshold_dai for angles where bit 11 (2048) of
    /// A2 - A1 selects the direction. When that bit is set, the distance is (2048 - diff) &amp;
    /// 2047. For example, A1 = 100, A2 = 4000, A0 = 16 gives diff 3900, distance 196, and result
    /// 100 - 16 = 84, moving down toward the target.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_dai(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 -= c.A1;
        c.V0 = (c.A2 & 2048);
        if (c.V0 == 0)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 2048;
            c.V0 -= c.A2;
            c.V0 = (c.V0 & 2047);
            goto L0;
        }
        // When bit 11 is clear, the distance is the difference itself, compared after masking to
        // 16 bits.
        c.V0 = c.A1;
        L0:
        c.V1 = (c.V0 & 0xFFFF);
        c.V0 = (c.A0 & 0xFFFF);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A1 & 2048;
        }
        else
        {
            c.V0 = c.A1 & 2048;
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = (c.V0 & 0xFFFF);
            return;
        }
        c.V0 = (c.T0 & 0xFFFF);
    }

    /// <summary>
    /// Stores the low byte of A0 in the global object's halfword at +44 and clears +46, +80 and
    /// +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 - 15432));
        c.A0 = (c.A0 & 0xFF);
        mem.WriteU16((c.V0 + 44), (ushort)(c.A0));
        mem.WriteU16((c.V0 + 46), (ushort)(0));
        mem.WriteU16((c.V0 + 80), (ushort)(0));
        mem.WriteU16((c.V0 + 82), (ushort)(0));
    }

    /// <summary>
    /// Same as SetStep_dai, but sets +46 and leaves +44 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((c.V0 - 15432));
        c.A0 = (c.A0 & 0xFF);
        mem.WriteU16((c.V0 + 46), (ushort)(c.A0));
        mem.WriteU16((c.V0 + 80), (ushort)(0));
        mem.WriteU16((c.V0 + 82), (ushort)(0));
    }

    /// <summary>
    /// Plays a positional sound through PlaySfxPositional_dai when A1's low 16 bits are nonzero. If
    /// A0's low 16 bits equal 0xFF, it passes the global object to the routine at 0x801C93A0 (the
    /// same routine AllocEntity_dai calls on a free slot) and stops there. Otherwise it rewrites
    /// the global object: +38 = 2, +40 = address 0x801D0000 - 18892, +48 = A0, and +25, +86, +44,
    /// +46 cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.A0 = (c.A1 & 0xFFFF);
        if (c.A0 == 0)
        {
            mem.WriteU32((c.SP + 20), c.RA);
        }
        else
        {
            mem.WriteU32((c.SP + 20), c.RA);
            c.RA = 0x801CA03C;
            PlaySfxPositional_dai(c, m);
        }
        c.V1 = (c.S0 & 0xFFFF);
        c.V0 = 0xFF;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x00000002;
        }
        else
        {
            c.V0 = 0x00000002;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32((c.A0 - 15432));
            c.RA = 0x801CA05C;
            Dispatcher.Call(c, m, 0x801C93A0);
            goto L0;
        }
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 - 15432));
        mem.WriteU8((c.V1 + 25), (byte)(0));
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((c.A0 - 15432));
        // Writes the nonzero value 2 at offset 38, the offset AllocEntity_dai tests for zero.
        mem.WriteU16((c.V1 + 38), (ushort)(c.V0));
        c.V0 = 0x801D0000;
        c.V0 -= 18892;
        mem.WriteU32((c.V1 + 40), c.V0);
        mem.WriteU16((c.V1 + 48), (ushort)(c.S0));
        mem.WriteU16((c.V1 + 86), (ushort)(0));
        mem.WriteU16((c.A0 + 44), (ushort)(0));
        mem.WriteU16((c.A0 + 46), (ushort)(0));
        L0:
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Fills the global object from five consecutive halfwords at A0, stored at +84, +86, +90, +22
    /// and +58. The fifth is also an index into an array of 40-byte records whose base is read from
    /// 0x80040000 - 14328. Fields of the selected record are copied to +62, +64, +66, +60, +70, +71
    /// and +52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32((c.A1 - 15432));
        c.V0 = mem.ReadU16((c.A0));
        c.A0 += 2;
        mem.WriteU16((c.A1 + 84), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.A0));
        c.A0 += 2;
        mem.WriteU16((c.A1 + 86), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.A0));
        c.A0 += 2;
        mem.WriteU16((c.A1 + 90), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.A0));
        mem.WriteU16((c.A1 + 22), (ushort)(c.V0));
        c.V1 = mem.ReadU16((c.A0 + 2));
        // Computes (index * 4 + index) << 3 = index * 40. For example, index 3 selects byte offset
        // 120.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        mem.WriteU16((c.A1 + 58), (ushort)(c.V1));
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32((c.V1 - 14328));
        c.V0 <<= 3;
        c.V0 += c.V1;
        c.V1 = mem.ReadU16((c.V0 + 4));
        mem.WriteU16((c.A1 + 62), (ushort)(c.V1));
        c.V1 = mem.ReadU16((c.V0 + 6));
        mem.WriteU16((c.A1 + 64), (ushort)(c.V1));
        c.V1 = mem.ReadU16((c.V0 + 8));
        mem.WriteU16((c.A1 + 66), (ushort)(c.V1));
        c.V1 = mem.ReadU16((c.V0 + 12));
        mem.WriteU16((c.A1 + 60), (ushort)(c.V1));
        c.V1 = mem.ReadU8((c.V0 + 34));
        mem.WriteU8((c.A1 + 70), (byte)(c.V1));
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((c.A0 - 15432));
        c.V1 = mem.ReadU8((c.V0 + 35));
        mem.WriteU8((c.A0 + 71), (byte)(c.V1));
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((c.A0 - 15432));
        c.V0 = mem.ReadU32((c.V0 + 36));
        mem.WriteU32((c.A0 + 52), c.V0);
        c.V0 = mem.ReadU16((c.A0 + 44));
        c.V1 = mem.ReadU16((c.A0 + 36));
        mem.WriteU16((c.A0 + 16), (ushort)(0));
        mem.WriteU16((c.A0 + 18), (ushort)(0));
        mem.WriteU16((c.A0 + 46), (ushort)(0));
        // +44 is always incremented and +16, +18, +46 are cleared. +36 is filled from the halfword
        // at 0x80090000 + 29704 minus 12 only when +36 was zero.
        c.V0 += 1;
        if (c.V1 != 0)
        {
            mem.WriteU16((c.A0 + 44), (ushort)(c.V0));
            return;
        }
        mem.WriteU16((c.A0 + 44), (ushort)(c.V0));
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16((c.V0 + 29704));
        c.V0 -= 12;
        mem.WriteU16((c.A0 + 36), (ushort)(c.V0));
    }

    /// <summary>
    /// Increments the halfword at +44 of the record at A0 only while it is zero, so it moves from 0
    /// to 1 once and then stays put.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = mem.ReadU16((c.A0 + 44));
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16((c.A0 + 44));
            c.V0 += 1;
            mem.WriteU16((c.A0 + 44), (ushort)(c.V0));
        }
    }

    /// <summary>
    /// Walks A1 (sign-extended) pairs of halfword offsets at A0, starting from the global object's
    /// +2/+6 halfwords. The x offset is subtracted when the word at +8 is positive and added when
    /// it is negative; the y offset is always added. Positions carry forward, so with start (100,
    /// 50), word +8 positive, and pairs (4, 8), (4, 8), the probes are (96, 58) and (92, 66).
    /// Returns 2 on a blocking result and 0 after the last pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_dai(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32((c.A1 - 15432));
        c.SP -= 88;
        mem.WriteU32((c.SP + 80), c.RA);
        mem.WriteU32((c.SP + 76), c.S5);
        mem.WriteU32((c.SP + 72), c.S4);
        mem.WriteU32((c.SP + 68), c.S3);
        mem.WriteU32((c.SP + 64), c.S2);
        mem.WriteU32((c.SP + 60), c.S1);
        mem.WriteU32((c.SP + 56), c.S0);
        c.S4 = mem.ReadU32((c.A1 + 8));

        // When the word at +8 is zero, the list is not read and no probe is made.
        if (c.S4 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = mem.ReadU16((c.A1 + 2));
            c.S3 = mem.ReadU16((c.A1 + 6));
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.S5 = c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                if ((int)c.S4 < 0)
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 += 2;
                    c.V0 = c.S1 + c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 += 2;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A1 = mem.ReadU16(c.S0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14404));
                c.A1 = c.S3 + c.A1;
                c.S3 = c.A1;
                c.A1 <<= 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801CA284;
                // The probe routine's address is read from the word at 0x80040000 - 14404. It gets
                // x in A0, y in A1, A2 pointing at the scratch word at SP + 16 where its result is
                // read back, and A3 = 0.
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V1 = mem.ReadU32((c.SP + 16));
                c.V0 = c.V1 & 2;
                if (c.V0 == 0)
                {
                    c.S0 += 2;
                }
                else
                {
                    c.S0 += 2;
                    // With bit 1 of the result set, the walk stops and returns 2. The exception is
                    // when bit 15 is also set on the first pair (counter S2 still 0): that probe
                    // is passed over and the walk continues.
                    c.V0 = c.V1 & 0x8000;
                if (c.V0 == 0)
                {
                    c.V0 = c.S2 << 16;
                }
                else
                {
                    c.V0 = c.S2 << 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S2 + 1;
                        goto L0;
                    }
                    else
                    {
                        c.V0 = c.S2 + 1;
                    }
                }
                c.V0 = 0x00000002;
                goto L1;
                }
                c.V0 = c.S2 + 1;
                L0:
                c.S2 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                } while (c.V0 != 0);
            }
            c.V0 = 0;
        }
        L1:
        c.RA = mem.ReadU32((c.SP + 80));
        c.S5 = mem.ReadU32((c.SP + 76));
        c.S4 = mem.ReadU32((c.SP + 72));
        c.S3 = mem.ReadU32((c.SP + 68));
        c.S2 = mem.ReadU32((c.SP + 64));
        c.S1 = mem.ReadU32((c.SP + 60));
        c.S0 = mem.ReadU32((c.SP + 56));
        c.SP += 88;
    }
}
