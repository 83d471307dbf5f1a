/*
 * Helpers that work on fixed-layout records in emulated memory through MIPS-style CpuContext
 * registers. Arguments arrive in A0–A3 and results leave in V0, and every method that calls out
 * first saves RA and any S registers it uses in a frame carved from SP, restoring them before it
 * returns. Most methods act on the record whose address is stored at the fixed location 2147942400
 * - 15432, writing fields such as +8/+12, +44/+46 and +80/+82. The angle helpers sign-extend
 * differences of the halfwords at +2 and +6 and pass them to ratan2, either directly or through
 * Dispatcher, then mask the result. AllocEntity_rare hands out 188-byte slots whose halfword at
 * +38 is zero; EntityExplosionSpawn_rare sets that field to 2, and UnkCollisionFunc_rare checks a
 * chain of offset points with a function pointer read from memory.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime;

namespace Recompiled;

public static partial class SoTN_rare {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AllocEntity_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        // S0 is the slot cursor, so the caller's S0 and RA are saved at SP+16/+20 and restored at
        // L0 on every exit path.
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);

        if (c.V0 == 0) {
            memory.WriteU32(c.SP + 20, c.RA);
            goto L0;
        }

        memory.WriteU32(c.SP + 20, c.RA);

        do {
          ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU16(c.S0 + 38u);

            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 2149230584u;
                Dispatcher.Call(c, m, 2149228376u);
                // V0 is loaded after the call so that the slot address, not whatever the routine
                // left in V0, is returned.
                c.V0 = c.S0;
                goto L0;
            }

            c.S0 = (uint)(c.S0 + 188ul);
            c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
        } while (c.V0 != 0);

        // Leaving the loop without a hit means no slot in the range had +38 clear.
        c.V0 = 0u;
        L0:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSineScaled_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.A0 = (uint)(c.A0 & 255ul);
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)memory.ReadU16((uint)(c.At + 3812ul));
        // The shift pair keeps only the low 16 bits as a signed value: 0x0001FFFF becomes -1.
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        {
            long result = (long)(int)c.V0 * (int)c.A1;
                c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V0 = c.LO;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSine_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.A0 = (uint)(c.A0 & 255ul);
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)memory.ReadU16((uint)(c.At + 3812ul));
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 32ul);
        memory.WriteU32(c.SP + 16, c.S0);
        // GetSineScaled_rare overwrites A0 and A1, so the index and magnitude are kept in S0/S1
        // across both calls.
        c.S0 = c.A0;
        c.A0 = (uint)(c.S0 & 255ul);
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        memory.WriteU32(c.SP + 24, c.RA);
        c.A1 = c.S1;
        c.RA = 2149230744u;

        Recompiled.SoTN_rare.GetSineScaled_rare(c, m);

        c.S0 = (uint)(c.S0 - 64ul);
        c.A0 = (uint)(c.S0 & 255ul);
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((uint)(c.V1 - 15432ul));
        c.A1 = c.S1;
        memory.WriteU32((uint)(c.V1 + 8ul), c.V0);
        c.RA = 2149230772u;

        Recompiled.SoTN_rare.GetSineScaled_rare(c, m);

        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((uint)(c.V1 - 15432ul));
        memory.WriteU32((uint)(c.V1 + 12ul), c.V0);
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 32ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149230840u;

        Recompiled.SoTN_main.ratan2(c, m);

        // An arithmetic shift keeps negative results negative, so the +64 and the mask wrap them
        // into 0..255.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = (uint)(c.V0 + 64ul);
        c.V0 = (uint)(c.V0 & 255ul);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.RA);
        c.V0 = memory.ReadU16(c.A1 + 2u);
        c.A2 = memory.ReadU16(c.A0 + 2u);
        c.A1 = memory.ReadU16(c.A1 + 6u);
        c.V1 = memory.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149230920u;
        Dispatcher.Call(c, m, 2149230812u);

        c.V0 = (uint)(c.V0 & 255ul);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((uint)(c.V0 - 15432ul));
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.RA);
        c.V1 = memory.ReadU16(c.V0 + 2u);
        c.V0 = memory.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149230992u;
        Dispatcher.Call(c, m, 2149230812u);

        c.V0 = (uint)(c.V0 & 255ul);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_rare(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting left by 24 moves bit 7 of the difference into the sign bit, so the test treats
        // the difference as a signed byte.
        c.V0 = c.A2 << 24;

        if ((int)c.V0 < 0) {
            c.A1 = c.A2;
            c.V0 = (uint)(0ul - c.A2);
            goto L0;
        }

        c.A1 = c.A2;
        c.V0 = c.A1;
        L0:
        c.V1 = (uint)(c.V0 & 255ul);
        c.V0 = (uint)(c.A0 & 255ul);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);

        // When the step is at least the gap, the result snaps to the target instead of
        // overshooting it.
        if (c.V0 == 0) {
            c.V0 = c.A1 << 24;
            goto L1;
        }

        c.V0 = c.A1 << 24;

        // A clear sign bit means the target is ahead, so the step is added; a set bit subtracts
        // it.
        if ((int)c.V0 >= 0) {
            c.V0 = c.A3 + c.A0;
            goto L2;
        }

        c.V0 = c.A3 + c.A0;
        c.V0 = c.A3 - c.A0;
        L2:
        c.V0 = (uint)(c.V0 & 255ul);
        return;

        L1:
        c.V0 = (uint)(c.T0 & 255ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 32ul);
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = (uint)(c.A0 & 65535ul);
        memory.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 2149231132u;

        Recompiled.SoTN_main.rcos(c, m);

        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        {
            long result = (long)(int)c.V0 * (int)c.S0;
                c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((uint)(c.V1 - 15432ul));
        c.V0 = c.LO;

        // For negative products, adding 15 before the arithmetic shift makes the division by 16
        // truncate toward zero. Example: -33 gives -18 >> 4 = -2, whereas -33 >> 4 would give -3.
        if ((int)c.V0 >= 0) {
            c.A0 = c.S1;
            goto L0;
        }

        c.A0 = c.S1;
        c.V0 = (uint)(c.V0 + 15ul);
        L0:
        c.V0 = (uint)((int)c.V0 >> 4);
        memory.WriteU32((uint)(c.V1 + 8ul), c.V0);
        c.RA = 2149231180u;

        Recompiled.SoTN_main.rsin(c, m);

        {
            long result = (long)(int)c.V0 * (int)c.S0;
                c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((uint)(c.V1 - 15432ul));
        c.V0 = c.LO;

        if ((int)c.V0 >= 0) {
            goto L1;
        }

        c.V0 = (uint)(c.V0 + 15ul);
        L1:
        c.V0 = (uint)((int)c.V0 >> 4);
        memory.WriteU32((uint)(c.V1 + 12ul), c.V0);
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 32ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149231268u;

        Recompiled.SoTN_main.ratan2(c, m);

        c.V0 = (uint)(c.V0 & 65535ul);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.RA);
        c.A2 = (uint)(short)memory.ReadU16(c.A1 + 2u);
        c.V1 = (uint)(short)memory.ReadU16(c.A1 + 6u);
        c.V0 = (uint)(short)memory.ReadU16(c.A0 + 6u);
        c.A1 = (uint)(short)memory.ReadU16(c.A0 + 2u);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149231324u;

        Recompiled.SoTN_main.ratan2(c, m);

        c.V0 = (uint)(c.V0 & 65535ul);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((uint)(c.V0 - 15432ul));
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.RA);
        c.V1 = memory.ReadU16(c.V0 + 2u);
        c.A2 = memory.ReadU16(c.V0 + 6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149231396u;

        Recompiled.SoTN_main.ratan2(c, m);

        c.V0 = (uint)(c.V0 & 65535ul);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_rare(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = (uint)(c.A2 & 2048ul);

        if (c.V0 == 0) {
            c.A1 = c.A2;
            c.V0 = c.A1;
            goto L0;
        }

        c.A1 = c.A2;
        // For a negative 12-bit difference, (2048 - diff) & 2047 equals its magnitude because 4096
        // is a multiple of 2048. Example: diff 3900 gives -1852 & 2047 = 196.
        c.V0 = 2048u;
        c.V0 = c.V0 - c.A2;
        c.V0 = (uint)(c.V0 & 2047ul);
        L0:
        c.V1 = (uint)(c.V0 & 65535ul);
        c.V0 = (uint)(c.A0 & 65535ul);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);

        if (c.V0 == 0) {
            c.V0 = (uint)(c.A1 & 2048ul);
            goto L1;
        }

        c.V0 = (uint)(c.A1 & 2048ul);

        if (c.V0 == 0) {
            c.V0 = c.A3 + c.A0;
            goto L2;
        }

        c.V0 = c.A3 + c.A0;
        c.V0 = c.A3 - c.A0;
        L2:
        c.V0 = (uint)(c.V0 & 65535ul);
        return;

        L1:
        c.V0 = (uint)(c.T0 & 65535ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetStep_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((uint)(c.V0 - 15432ul));
        c.A0 = (uint)(c.A0 & 255ul);
        memory.WriteU16((uint)(c.V0 + 44ul), (ushort)c.A0);
        memory.WriteU16((uint)(c.V0 + 46ul), (ushort)0);
        memory.WriteU16((uint)(c.V0 + 80ul), (ushort)0);
        memory.WriteU16((uint)(c.V0 + 82ul), (ushort)0);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSubStep_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((uint)(c.V0 - 15432ul));
        c.A0 = (uint)(c.A0 & 255ul);
        memory.WriteU16((uint)(c.V0 + 46ul), (ushort)c.A0);
        memory.WriteU16((uint)(c.V0 + 80ul), (ushort)0);
        memory.WriteU16((uint)(c.V0 + 82ul), (ushort)0);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = (uint)(c.SP - 24ul);
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = (uint)(c.A1 & 65535ul);

        if (c.A0 == 0) {
            memory.WriteU32(c.SP + 20, c.RA);
            goto L0;
        }

        memory.WriteU32(c.SP + 20, c.RA);
        c.RA = 2149231604u;
        Dispatcher.Call(c, m, 2149253148u);

        L0:
        c.V1 = (uint)(c.S0 & 65535ul);
        c.V0 = 255u;

        if (c.V1 != c.V0) {
            c.V0 = 2u;
            goto L2;
        }

        c.V0 = 2u;
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32((uint)(c.A0 - 15432ul));
        c.RA = 2149231636u;
        Dispatcher.Call(c, m, 2149228376u);

        goto L1;

        // This path writes 0 to byte +25, 2 to +38 (so AllocEntity_rare treats the slot as taken),
        // the constant address 2149253120 - 15892 to +40 and S0 to +48. It also clears +86, +44
        // and +46.
        L2:
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((uint)(c.V1 - 15432ul));
        memory.WriteU8((uint)(c.V1 + 25ul), (byte)0);
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32((uint)(c.A0 - 15432ul));
        memory.WriteU16((uint)(c.V1 + 38ul), (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = (uint)(c.V0 - 15892ul);
        memory.WriteU32((uint)(c.V1 + 40ul), c.V0);
        memory.WriteU16((uint)(c.V1 + 48ul), (ushort)c.S0);
        memory.WriteU16((uint)(c.V1 + 86ul), (ushort)0);
        memory.WriteU16((uint)(c.A0 + 44ul), (ushort)0);
        memory.WriteU16((uint)(c.A0 + 46ul), (ushort)0);
        L1:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24ul);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeEntity_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = memory.ReadU32((uint)(c.A1 - 15432ul));
        c.V0 = memory.ReadU16(c.A0);
        c.A0 = (uint)(c.A0 + 2ul);
        memory.WriteU16((uint)(c.A1 + 84ul), (ushort)c.V0);
        c.V0 = memory.ReadU16(c.A0);
        c.A0 = (uint)(c.A0 + 2ul);
        memory.WriteU16((uint)(c.A1 + 86ul), (ushort)c.V0);
        c.V0 = memory.ReadU16(c.A0);
        c.A0 = (uint)(c.A0 + 2ul);
        memory.WriteU16((uint)(c.A1 + 90ul), (ushort)c.V0);
        c.V0 = memory.ReadU16(c.A0);
        memory.WriteU16((uint)(c.A1 + 22ul), (ushort)c.V0);
        c.V1 = memory.ReadU16(c.A0 + 2u);
        // The index is multiplied by 5 and then by 8, giving a 40-byte stride. Example: index 3
        // selects byte offset 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        memory.WriteU16((uint)(c.A1 + 58ul), (ushort)c.V1);
        c.V1 = 2147745792u;
        c.V1 = memory.ReadU32((uint)(c.V1 - 14328ul));
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = memory.ReadU16(c.V0 + 4u);
        memory.WriteU16((uint)(c.A1 + 62ul), (ushort)c.V1);
        c.V1 = memory.ReadU16(c.V0 + 6u);
        memory.WriteU16((uint)(c.A1 + 64ul), (ushort)c.V1);
        c.V1 = memory.ReadU16(c.V0 + 8u);
        memory.WriteU16((uint)(c.A1 + 66ul), (ushort)c.V1);
        c.V1 = memory.ReadU16(c.V0 + 12u);
        memory.WriteU16((uint)(c.A1 + 60ul), (ushort)c.V1);
        c.V1 = memory.ReadU8(c.V0 + 34u);
        memory.WriteU8((uint)(c.A1 + 70ul), (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32((uint)(c.A0 - 15432ul));
        c.V1 = memory.ReadU8(c.V0 + 35u);
        memory.WriteU8((uint)(c.A0 + 71ul), (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32((uint)(c.A0 - 15432ul));
        c.V0 = memory.ReadU32(c.V0 + 36u);
        memory.WriteU32((uint)(c.A0 + 52ul), c.V0);
        c.V0 = memory.ReadU16((uint)(c.A0 + 44ul));
        c.V1 = memory.ReadU16((uint)(c.A0 + 36ul));
        memory.WriteU16((uint)(c.A0 + 16ul), (ushort)0);
        memory.WriteU16((uint)(c.A0 + 18ul), (ushort)0);
        memory.WriteU16((uint)(c.A0 + 46ul), (ushort)0);
        c.V0 = (uint)(c.V0 + 1ul);

        // A nonzero +36 is kept. A zero +36 is filled from the halfword at 2148073472 + 29704
        // minus 12.
        if (c.V1 != 0) {
            memory.WriteU16((uint)(c.A0 + 44ul), (ushort)c.V0);
            return;
        }

        memory.WriteU16((uint)(c.A0 + 44ul), (ushort)c.V0);
        c.V0 = 2148073472u;
        c.V0 = memory.ReadU16((uint)(c.V0 + 29704ul));
        c.V0 = (uint)(c.V0 - 12ul);
        memory.WriteU16((uint)(c.A0 + 36ul), (ushort)c.V0);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDummy_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = memory.ReadU16((uint)(c.A0 + 44ul));

        if (c.V0 == 0) {
            c.V0 = memory.ReadU16((uint)(c.A0 + 44ul));
            c.V0 = (uint)(c.V0 + 1ul);
            memory.WriteU16((uint)(c.A0 + 44ul), (ushort)c.V0);
        }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_rare(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = memory.ReadU32((uint)(c.A1 - 15432ul));
        c.SP = (uint)(c.SP - 88ul);
        memory.WriteU32((uint)(c.SP + 80ul), c.RA);
        memory.WriteU32((uint)(c.SP + 76ul), c.S5);
        memory.WriteU32((uint)(c.SP + 72ul), c.S4);
        memory.WriteU32((uint)(c.SP + 68ul), c.S3);
        memory.WriteU32((uint)(c.SP + 64ul), c.S2);
        memory.WriteU32((uint)(c.SP + 60ul), c.S1);
        memory.WriteU32((uint)(c.SP + 56ul), c.S0);
        c.S4 = memory.ReadU32((uint)(c.A1 + 8ul));

        // A zero word at +8 returns 0 without reading the offset list.
        if (c.S4 == 0) {
            c.S0 = c.A0;
            goto L5;
        }

        c.S0 = c.A0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = memory.ReadU16(c.A1 + 2u);
        c.S3 = memory.ReadU16(c.A1 + 6u);

        if ((int)c.V0 <= 0) {
            c.S2 = 0u;
            goto L5;
        }

        c.S2 = 0u;
        c.S5 = c.V0;

        do {
          ZalriVel.Runtime.Interrupts.Poll(c, m);
          // The sign of the +8 word decides whether the first offset of each pair is added to or
          // subtracted from the first coordinate; the second offset is always added. Example: +8
          // positive, start 100 and offsets 4, 4 check 96 and then 92.
          if ((int)c.S4 < 0) {
            c.V0 = memory.ReadU16(c.S0);
            c.S0 = (uint)(c.S0 + 2ul);
            c.V0 = c.S1 + c.V0;
            goto L2;
        }

        c.V0 = memory.ReadU16(c.S0);
        c.S0 = (uint)(c.S0 + 2ul);
        c.V0 = c.S1 - c.V0;
        L2:
        c.S1 = c.V0;
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // A3 = 0 and A2 = SP+16, the scratch word whose flags are tested after the call. The
        // pointer is read again on every iteration.
        c.A2 = (uint)(c.SP + 16ul);
        c.A3 = 0u;
        c.A1 = memory.ReadU16(c.S0);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14404ul));
        c.A1 = c.S3 + c.A1;
        c.S3 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149232188u;
        Dispatcher.Call(c, m, c.V0);

        c.V1 = memory.ReadU32(c.SP + 16);
        c.V0 = (uint)(c.V1 & 2ul);

        if (c.V0 == 0) {
            c.S0 = (uint)(c.S0 + 2ul);
            goto L0;
        }

        c.S0 = (uint)(c.S0 + 2ul);
        c.V0 = (uint)(c.V1 & 32768ul);

        if (c.V0 == 0) {
            c.V0 = c.S2 << 16;
            goto L3;
        }

        c.V0 = c.S2 << 16;

        // With bit 15 set, only the first pair (counter 0) is allowed to continue; any later pair
        // returns 2.
        if (c.V0 == 0) {
            c.V0 = c.S2 + 1u;
            goto L0;
        }

        c.V0 = c.S2 + 1u;

        L3:
        c.V0 = 2u;
        goto L1;

        L0:
        c.V0 = c.S2 + 1u;
        c.S2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The counter is compared as a signed 16-bit value against the count, so a count of zero
        // or less ends before the first call.
        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
        } while (c.V0 != 0);

        L5:
        c.V0 = 0u;
        L1:
        c.RA = memory.ReadU32(c.SP + 80);
        c.S5 = memory.ReadU32(c.SP + 76);
        c.S4 = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP = (uint)(c.SP + 88ul);
    }
}
