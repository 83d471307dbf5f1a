/*
 * Helpers that work on fixed-layout records in emulated memory. Each method takes its arguments in
 * c.A0–c.A3 and returns in c.V0. Any method that calls another first saves RA and the S registers
 * it uses in a frame below c.SP, then reloads them before returning. Many methods reach their
 * target record through a pointer word stored at 0x80070000 - 15432 and use its halfwords at +2
 * and +6 as the operands for angle math and its words at +8 and +12 as outputs. The remaining
 * helpers scan record arrays, step one value toward another, copy initial fields from a source
 * block, and walk offset pairs through a function called by address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled;
public static partial class SoTN_bo7
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_AllocEntity(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
        if (c.V0 == 0) {
            _mem.WriteU32((c.SP + 20u), c.RA);
        } else {
            _mem.WriteU32((c.SP + 20u), c.RA);
            do {
                // Polling once per iteration lets pending interrupts run during a long scan.
                ZalriVel.Runtime.Interrupts.Poll((CpuContext)c, (IMemory)m);
                c.V0 = (uint)_mem.ReadU16(c.S0 + 38u);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    // Loads RA with the address this call returns to, as the callee expects.
                    // Because this overwrites the caller's RA, the copy saved at SP + 20 is
                    // reloaded on exit.
                    c.RA = 0x8019A300u; // L0x8019A300
                    DestroyEntity_bo7((CpuContext)c, m);
                    // S0 is saved and restored by the convention, so it still holds the found
                    // address after the call.
                    c.V0 = c.S0;
                    goto L0;
                }
                c.S0 = c.S0 + 188u; // (0xBC)
                c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.V0 = 0u;
        L0:
        c.RA = _mem.ReadU32((c.SP + 20u));
        c.S0 = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A330(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        // Entries are two bytes, so the index is doubled. For example, A0 = 0x140 keeps 0x40 and
        // reads at offset 128 into the table.
        c.A0 = c.A0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)_mem.ReadU16(c.At + 3308u);
        // The shift pair keeps only the low 16 bits of A1 and sign-extends them, so 0xFFFF acts as
        // -1.
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        {
            long _p = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)_p;
            c.HI = (uint)((long)_p >> 32);
        }
        c.V0 = c.LO;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A35C(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)_mem.ReadU16(c.At + 3308u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        _mem.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255u;
        _mem.WriteU32((c.SP + 20u), c.S1);
        // The sign-extended scale is kept in S1 so that it survives the first call and can be
        // passed again.
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        _mem.WriteU32((c.SP + 24u), c.RA);
        c.A1 = c.S1;
        c.RA = 0x8019A3A0u; // L0x8019A3A0
        func_8019A330((CpuContext)c, m);
        c.S0 = c.S0 - 64u; // (0x40)
        c.A0 = c.S0 & 255u;
        c.V1 = 0x80070000u;
        // The record pointer is read again before each store, rather than kept in a register
        // across the call.
        c.V1 = _mem.ReadU32(c.V1 - 15432u);
        c.A1 = c.S1;
        _mem.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 0x8019A3BCu; // L0x8019A3BC
        func_8019A330((CpuContext)c, m);
        c.V1 = 0x80070000u;
        c.V1 = _mem.ReadU32(c.V1 - 15432u);
        _mem.WriteU32(c.V1 + 12u, c.V0);
        c.RA = _mem.ReadU32((c.SP + 24u));
        c.S1 = _mem.ReadU32((c.SP + 20u));
        c.S0 = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_Ratan2Shifted(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x8019A400u; // L0x8019A400
        SoTN_main.ratan2((CpuContext)c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64u;
        c.V0 = c.V0 & 255u;
        c.RA = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.RA);
        c.V0 = (uint)_mem.ReadU16(c.A1 + 2u);
        c.A2 = (uint)_mem.ReadU16(c.A0 + 2u);
        c.A1 = (uint)_mem.ReadU16(c.A1 + 6u);
        c.V1 = (uint)_mem.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8019A450u; // L0x8019A450
        BO7_Ratan2Shifted((CpuContext)c, m);
        c.V0 = c.V0 & 255u;
        c.RA = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = (uint)(c.V0 - 15432u);
        c.V0 = _mem.ReadU32(c.V0);
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.RA);
        c.V1 = (uint)_mem.ReadU16(c.V0 + 2u);
        c.V0 = (uint)_mem.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8019A498u; // L0x8019A498
        BO7_Ratan2Shifted((CpuContext)c, m);
        c.V0 = c.V0 & 255u;
        c.RA = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting left 24 puts bit 7 of the difference in the sign bit. For example, current 250
        // and target 4 give diff -246, whose low byte 0x0A is non-negative, so the distance is 10
        // forward.
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0) {
            c.A1 = c.A2;
            c.V0 = c.A1;
        } else {
            c.A1 = c.A2;
            // For a negative difference the distance is its negation. For example, current 10 and
            // target 4 give diff -6 and distance 6.
            c.V0 = 0u - c.A2;
        }
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A1 << 24;
        } else {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0) {
                // Continuing the example, step 8 < distance 10 gives 250 + 8 = 258, which masks to
                // 2, crossing the wrap. A step of 12 would instead return the target 4.
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                // The negative direction subtracts the step. For example, 10 - 2 = 8 when stepping
                // toward 4.
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        c.V0 = c.T0 & 255u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_UnkEntityFunc0(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        _mem.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A1;
        _mem.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0 & 65535u;
        _mem.WriteU32((c.SP + 24u), c.RA);
        c.A0 = c.S1;
        c.RA = 0x8019A524u; // L0x8019A524
        SoTN_main.rcos((CpuContext)c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        {
            long _p = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_p;
            c.HI = (uint)((long)_p >> 32);
        }
        c.V1 = 0x80070000u;
        c.V1 = (uint)(c.V1 - 15432u);
        c.V1 = _mem.ReadU32(c.V1 + 0u);
        c.V0 = c.LO;
        // A negative product gets 15 added before the arithmetic shift, so the division rounds
        // toward zero. For example, -17 becomes -2 >> 4 = -1 instead of -17 >> 4 = -2.
        if ((int)c.V0 >= 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        _mem.WriteU32((c.V1 + 8u), c.V0);
        c.RA = 0x8019A554u; // L0x8019A554
        // S1 still holds the masked angle because it is saved by the convention across rcos. S0
        // likewise keeps the sign-extended scale for the second multiply.
        SoTN_main.rsin((CpuContext)c, m);
        {
            long _p = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)_p;
            c.HI = (uint)((long)_p >> 32);
        }
        c.V1 = 0x80070000u;
        c.V1 = (uint)(c.V1 - 15432u);
        c.V1 = _mem.ReadU32(c.V1 + 0u);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        _mem.WriteU32((c.V1 + 12u), c.V0);
        c.RA = _mem.ReadU32((c.SP + 24u));
        c.S1 = _mem.ReadU32((c.SP + 20u));
        c.S0 = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_Ratan2(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x8019A5ACu; // L0x8019A5AC
        SoTN_main.ratan2((CpuContext)c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_GetAngleBetweenEntities(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.RA);
        c.A2 = (uint)(short)_mem.ReadU16(c.A1 + 2u);
        c.V1 = (uint)(short)_mem.ReadU16(c.A1 + 6u);
        c.V0 = (uint)(short)_mem.ReadU16(c.A0 + 6u);
        c.A1 = (uint)(short)_mem.ReadU16(c.A0 + 2u);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x8019A5E4u; // L0x8019A5E4
        SoTN_main.ratan2((CpuContext)c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_GetAnglePointToEntity(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = (uint)(c.V0 - 15432u);
        c.V0 = _mem.ReadU32(c.V0);
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.RA);
        c.V1 = (uint)_mem.ReadU16(c.V0 + 2u);
        c.A2 = (uint)_mem.ReadU16(c.V0 + 6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x8019A62Cu; // L0x8019A62C
        SoTN_main.ratan2((CpuContext)c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_GetNormalizedAngle(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048u;
        if (c.V0 == 0) {
            c.A1 = c.A2;
            c.V0 = c.A1;
        } else {
            c.A1 = c.A2;
            // When bit 2048 of the difference is set, the distance is (2048 - diff) & 2047. For
            // example, current 300 and target 100 give diff -200, and 2248 & 2047 = 200.
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047u;
        }
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A1 & 2048u;
        } else {
            c.V0 = c.A1 & 2048u;
            if (c.V0 == 0) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                // Continuing the example, step 50 < 200 returns 300 - 50 = 250. Going from 100
                // toward 300 instead gives diff 200 with the bit clear, so the result is 150.
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A6A0(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = (uint)(c.V0 - 15432u);
        c.V0 = _mem.ReadU32(c.V0);
        c.A0 = c.A0 & 255u;
        _mem.WriteU16((c.V0 + 44u), (ushort)c.A0);
        _mem.WriteU16((c.V0 + 46u), 0);
        _mem.WriteU16((c.V0 + 80u), 0);
        _mem.WriteU16((c.V0 + 82u), 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A6C0(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = (uint)(c.V0 - 15432u);
        c.V0 = _mem.ReadU32(c.V0);
        c.A0 = c.A0 & 255u;
        _mem.WriteU16((c.V0 + 46u), (ushort)c.A0);
        _mem.WriteU16((c.V0 + 80u), 0);
        _mem.WriteU16((c.V0 + 82u), 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityExplosionSpawn(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        _mem.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        // A0 doubles as the argument to BO7_PlaySfxPositional, so the sound id is masked into it
        // before the test.
        c.A0 = c.A1 & 65535u;
        if (c.A0 == 0) {
            _mem.WriteU32((c.SP + 20u), c.RA);
        } else {
            _mem.WriteU32((c.SP + 20u), c.RA);
            c.RA = 0x8019A6FCu; // L0x8019A6FC
            BO7_PlaySfxPositional((CpuContext)c, m);
        }
        // S0 carries the caller's A0 across the possible sound call.
        c.V1 = c.S0 & 65535u;
        c.V0 = 255u;
        if (c.V1 != c.V0) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.A0 = 0x80070000u;
            c.A0 = (uint)(c.A0 - 15432u);
            c.A0 = _mem.ReadU32(c.A0 + 0u);
            c.RA = 0x8019A71Cu; // L0x8019A71C
            DestroyEntity_bo7((CpuContext)c, m);
            goto L0;
        }
        c.V1 = 0x80070000u;
        c.V1 = (uint)(c.V1 - 15432u);
        c.V1 = _mem.ReadU32(c.V1 + 0u);
        // The byte at +25 and the halfwords at +86, +44 and +46 are cleared in the same pass. A0
        // and V1 both hold the same record pointer here.
        _mem.WriteU8((c.V1 + 25u), 0);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(c.A0 - 15432u);
        c.A0 = _mem.ReadU32(c.A0 + 0u);
        _mem.WriteU16((c.V1 + 38u), (ushort)c.V0);
        c.V0 = 0x801A0000u;
        c.V0 = (uint)(c.V0 - 17164u);
        _mem.WriteU32((c.V1 + 40u), c.V0);
        _mem.WriteU16((c.V1 + 48u), (ushort)c.S0);
        _mem.WriteU16((c.V1 + 86u), 0);
        _mem.WriteU16((c.A0 + 44u), 0);
        _mem.WriteU16((c.A0 + 46u), 0);
        L0:
        c.RA = _mem.ReadU32((c.SP + 20u));
        c.S0 = _mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_InitializeEntity(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.A1 = 0x80070000u;
        c.A1 = (uint)(c.A1 - 15432u);
        c.A1 = _mem.ReadU32(c.A1 + 0u);
        c.V0 = (uint)_mem.ReadU16(c.A0 + 0u);
        c.A0 = c.A0 + 2u;
        _mem.WriteU16((c.A1 + 84u), (ushort)c.V0);
        c.V0 = (uint)_mem.ReadU16(c.A0 + 0u);
        c.A0 = c.A0 + 2u;
        _mem.WriteU16((c.A1 + 86u), (ushort)c.V0);
        c.V0 = (uint)_mem.ReadU16(c.A0 + 0u);
        c.A0 = c.A0 + 2u;
        _mem.WriteU16((c.A1 + 90u), (ushort)c.V0);
        c.V0 = (uint)_mem.ReadU16(c.A0 + 0u);
        _mem.WriteU16((c.A1 + 22u), (ushort)c.V0);
        c.V1 = (uint)_mem.ReadU16(c.A0 + 2u);
        // n * 5 * 8 = n * 40 is the table byte offset. For example, n = 3 reads entry fields
        // starting 120 bytes into the table.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        _mem.WriteU16((c.A1 + 58u), (ushort)c.V1);
        c.V1 = 0x80040000u;
        c.V1 = (uint)(c.V1 - 14328u);
        c.V1 = _mem.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = (uint)_mem.ReadU16(c.V0 + 4u);
        _mem.WriteU16((c.A1 + 62u), (ushort)c.V1);
        c.V1 = (uint)_mem.ReadU16(c.V0 + 6u);
        _mem.WriteU16((c.A1 + 64u), (ushort)c.V1);
        c.V1 = (uint)_mem.ReadU16(c.V0 + 8u);
        _mem.WriteU16((c.A1 + 66u), (ushort)c.V1);
        c.V1 = (uint)_mem.ReadU16(c.V0 + 12u);
        _mem.WriteU16((c.A1 + 60u), (ushort)c.V1);
        // Two single bytes (+34 and +35) and one word (+36) follow the halfword fields. The record
        // pointer is reloaded between these stores.
        c.V1 = (uint)_mem.ReadU8(c.V0 + 34u);
        _mem.WriteU8((c.A1 + 70u), (byte)c.V1);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(c.A0 - 15432u);
        c.A0 = _mem.ReadU32(c.A0 + 0u);
        c.V1 = (uint)_mem.ReadU8(c.V0 + 35u);
        _mem.WriteU8((c.A0 + 71u), (byte)c.V1);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(c.A0 - 15432u);
        c.A0 = _mem.ReadU32(c.A0 + 0u);
        c.V0 = _mem.ReadU32(c.V0 + 36u);
        _mem.WriteU32((c.A0 + 52u), c.V0);
        c.V0 = (uint)_mem.ReadU16(c.A0 + 44u);
        // +36 is read before anything is written, so the decision below uses its value on entry.
        c.V1 = (uint)_mem.ReadU16(c.A0 + 36u);
        _mem.WriteU16((c.A0 + 16u), 0);
        _mem.WriteU16((c.A0 + 18u), 0);
        _mem.WriteU16((c.A0 + 46u), 0);
        // +44 is incremented as a 16-bit value and written back on both paths.
        c.V0 = c.V0 + 1u;
        if (c.V1 != 0) {
            _mem.WriteU16((c.A0 + 44u), (ushort)c.V0);
            return;
        }
        _mem.WriteU16((c.A0 + 44u), (ushort)c.V0);
        // Only a zero +36 is replaced, and it is set to the halfword at 0x80090000 + 29704 minus
        // 12.
        c.V0 = 0x80090000u;
        c.V0 = (uint)_mem.ReadU16(c.V0 + 29704u);
        c.V0 = c.V0 - 12u;
        _mem.WriteU16((c.A0 + 36u), (ushort)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A86C(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.V0 = (uint)_mem.ReadU16(c.A0 + 44u);
        if (c.V0 == 0) {
            c.V0 = (uint)_mem.ReadU16(c.A0 + 44u);
            c.V0 = c.V0 + 1u;
            _mem.WriteU16((c.A0 + 44u), (ushort)c.V0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_UnkCollisionFunc(CpuContext c, IMemory m) {
        var _mem = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = (uint)(c.A1 - 15432u);
        c.A1 = _mem.ReadU32(c.A1 + 0u);
        c.SP = c.SP - 88u;
        _mem.WriteU32((c.SP + 80u), c.RA);
        _mem.WriteU32((c.SP + 76u), c.S5);
        _mem.WriteU32((c.SP + 72u), c.S4);
        _mem.WriteU32((c.SP + 68u), c.S3);
        _mem.WriteU32((c.SP + 64u), c.S2);
        _mem.WriteU32((c.SP + 60u), c.S1);
        _mem.WriteU32((c.SP + 56u), c.S0);
        c.S4 = _mem.ReadU32(c.A1 + 8u);
        if (c.S4 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = (uint)_mem.ReadU16(c.A1 + 2u);
            c.S3 = (uint)_mem.ReadU16(c.A1 + 6u);
            // A count of zero or less, taken as signed 16-bit, skips the loop and returns 0.
            if ((int)c.V0 <= 0) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.S5 = c.V0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll((CpuContext)c, (IMemory)m);
                    // When the +8 word is negative the first offset is added to the running value,
                    // otherwise subtracted. Offsets accumulate, so pairs (8, 0) and (8, 4) from a
                    // start of 100 with a negative word give 108, then 116.
                    if ((int)c.S4 < 0) {
                        c.V0 = (uint)_mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = (uint)_mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // A2 points to the stack scratch word that the called function fills and that
                    // is read back just after the call, with A3 = 0.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = (uint)_mem.ReadU16(c.S0);
                    c.V0 = 0x80040000u;
                    c.V0 = (uint)(c.V0 - 14404u);
                    c.V0 = _mem.ReadU32(c.V0 + 0u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x8019A944u; // L0x8019A944
                    // The callee is reached by the address stored in memory, so it is dispatched
                    // at run time instead of called by name.
                    Dispatcher.Call((CpuContext)c, (IMemory)m, c.V0);
                    c.V1 = _mem.ReadU32((c.SP + 16u));
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0) {
                        // Each pair advances S0 by 4 bytes in total: 2 after the first offset and
                        // 2 here.
                        c.S0 = c.S0 + 2u;
                    } else {
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                        } else {
                            c.V0 = c.S2 << 16;
                            // Bit 1 together with bit 15 is ignored only for the first pair (S2 =
                            // 0), where the walk continues. Any later such result, or bit 1
                            // without bit 15, ends the walk with 2.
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
                    L0:
                    c.S2 = c.V0;
                    // The counter is compared as a signed 16-bit value against the sign-extended
                    // count kept in S5.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.V0 = 0u;
        }
        L1:
        c.RA = _mem.ReadU32((c.SP + 80u));
        c.S5 = _mem.ReadU32((c.SP + 76u));
        c.S4 = _mem.ReadU32((c.SP + 72u));
        c.S3 = _mem.ReadU32((c.SP + 68u));
        c.S2 = _mem.ReadU32((c.SP + 64u));
        c.S1 = _mem.ReadU32((c.SP + 60u));
        c.S0 = _mem.ReadU32((c.SP + 56u));
        c.SP = c.SP + 88u;
    }

}
