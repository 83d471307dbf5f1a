/*
 * Updates per-entity state held at fixed offsets of an entity block passed in A0. func_801739A0
 * installs a table word at offset 76 and resets the halfwords at 80 and 82, but only when that
 * word changes; the other routines call it with table indices. The step routine branches on the
 * halfword at 38, taking a first-pass path while 126 is zero. The spawner fills a free slot of a
 * three-slot array from a source entity. The frame selector picks indices from the magnitudes of
 * the words at 8 and 12, with hysteresis kept in the halfword at 128.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_005
{
    /// <summary>
    /// A1 is scaled by 4 to index a word table at 0x80172B34, so index 0xE reads 0x80172B6C. If the
    /// entry equals what is already at 76, nothing is written and the halfwords at 80 and 82 are
    /// left as they are, so calling it every frame with the same index does not reset them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801739A0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        c.A1 = c.A1 << 2;
        c.V0 = memory.ReadU32(c.A0 + 76);
        c.At = 0x80170000;
        c.At = c.At + c.A1;
        c.V1 = memory.ReadU32(c.At + 11060);
        if (c.V0 != c.V1) {
            memory.WriteU32(c.A0 + 76, c.V1);
            memory.WriteU16(c.A0 + 80, (ushort)0);
            memory.WriteU16(c.A0 + 82, (ushort)0);
        }
        return;
    }


    /// <summary>
    /// Returns without touching the context or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801739D4(CpuContext c, IMemory m)
    {
        return;
    }


    /// <summary>
    /// Keeps S0 and RA in a 0x18-byte frame, and S0 holds the entity pointer throughout. On the
    /// first pass, while 126 is zero, only steps 0xD1, 0xD8 and 0xD9 do any work.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_005_ExecuteAbilityInitialize_tt_002(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        c.SP = c.SP - 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 126);
        if (c.V0 != 0) {
            c.V0 = 0xD8;
        }
        else {
            // Traced through: 0xD8 falls through to the setup at l0, 0xD1 jumps there directly,
            // 0xD9 goes to l3, and any other step skips to l6.
            c.V0 = 0xD8;
            c.V1 = memory.ReadU16(c.S0 + 38);
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 0xD9) ? 1u : 0u;
            }
            else {
                c.V0 = (c.V1 < 0xD9) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0xD1;
                }
                else {
                    c.V0 = 0xD1;
                    if (c.V1 == c.V0) {
                        c.V0 = 0xC020000;
                        goto l0;
                    }
                    c.V0 = 0xC020000;
                    goto l6;
                }
                c.V0 = 0xD9;
                if (c.V1 != c.V0) {
                    goto l6;
                }
                goto l3;
            }
            // Setup path: sets the word at 52, installs table entry 0xE, then seeds the halfword
            // at 132 from rand.
            c.V0 = 0xC020000;
l0:
            memory.WriteU32(c.S0 + 52, c.V0);
            c.A0 = c.S0;
            c.A1 = 0xE;
            c.RA = 0x80173A4C;
            func_801739A0(c, m);

            c.RA = 0x80173A54;
            SoTN_main.rand(c, m);

            c.V1 = c.V0;
            // Adding 0xFFF before the arithmetic shift makes division by 4096 truncate toward
            // zero, so the result is a signed remainder: 5000 gives 5000-4096=904, and -5000 gives
            // -5000+4096=-904.
            if ((int)c.V1 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 12);
            }
            else {
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.V1 + 0xFFF;
                c.V0 = (uint)((int)c.V0 >> 12);
            }
            c.V0 = c.V0 << 0xC;
            c.V0 = c.V1 - c.V0;
            memory.WriteU16(c.S0 + 132, (ushort)c.V0);
            // Initialises 136 to 8, 134 to 0 and 138 to 0x20. The counter read from 44 is
            // incremented and stored at l4.
            c.V0 = 8;
            memory.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V1 = 0x20;
            memory.WriteU16(c.S0 + 134, (ushort)0);
            memory.WriteU16(c.S0 + 138, (ushort)c.V1);
            goto l4;
        }
        // Later passes: steps 0xD1 through 0xDB become indices 0 to 10. Smaller steps wrap to
        // large unsigned values and, like larger ones, go to l6. For example, 0xD3 gives index 2,
        // which reads 0x80173684+8.
        c.V0 = memory.ReadU16(c.S0 + 38);
        c.V1 = c.V0 - 0xD1;
        c.V0 = (c.V1 < 0xB) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto l6;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x80170000;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At + 13956);
        // Known table targets map to labels. Any other target is handed to Dispatcher.Call, and
        // the method returns right after it.
        uint jumpcase0 = c.V0;
        if (jumpcase0 <= 0x80173AC8) {
            if (jumpcase0 == 0x80173AC0) {
                goto l1;
            }
            if (jumpcase0 == 0x80173AC8) {
                goto l2;
            }
        }
        else {
            if (jumpcase0 == 0x80173AE8) {
                goto l3;
            }
            if (jumpcase0 == 0x80173AFC) {
                goto l6;
            }
        }
        Dispatcher.Call(c, m, c.V0); return;
// Stores 0x78 at 150, then continues into l2's work.
l1:
        c.V0 = 0x78;
        memory.WriteU16(c.S0 + 150, (ushort)c.V0);
l2:
        c.A0 = c.S0;
        c.A1 = 0xE;
        c.V0 = 0xC020000;
        memory.WriteU32(c.S0 + 52, c.V0);
        c.RA = 0x80173ADC;
        func_801739A0(c, m);
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto l5;
l3:
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V1 = 0xC020000;
        memory.WriteU32(c.S0 + 52, c.V1);
l4:
        c.V0 = c.V0 + 1;
l5:
        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
l6:
        c.V0 = memory.ReadU16(c.S0 + 38);
        c.At = 0x80180000;
        memory.WriteU32(c.At - 27864, 0);
        memory.WriteU16(c.S0 + 126, (ushort)c.V0);
        c.RA = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }


    /// <summary>
    /// Takes a source entity in A0, a value for 38 in A1 and a value for 48 in A2. S0 through S3
    /// and RA are saved in a 0x28-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80173B20(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        c.SP = c.SP - 0x28;
        memory.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        memory.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A2;
        c.A0 = 0;
        memory.WriteU32(c.SP + 0x10, c.S0);
        // Slots start at 0x80073784 and are 188 bytes apart, so the scan visits 0x80073784,
        // 0x80073840 and 0x800738FC. A slot counts as free when its halfword at 38 is zero.
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x3784;
        memory.WriteU32(c.SP + 0x20, c.RA);
        // Interrupts.Poll runs on every iteration. If all three slots are occupied, the loop
        // breaks and the method returns without writing anything.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = c.S0;
            c.V0 = memory.ReadU16(c.V1 + 38);
            if (c.V0 == 0) {
                c.A0 = c.A0 + 1;
                goto l0;
            }
            c.A0 = c.A0 + 1;
            c.V0 = (c.A0 < 3) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S0 = c.V1 + 188;
        }
        c.S0 = c.V1 + 188;
        goto l1;
l0:
        c.A0 = c.S0;
        c.RA = 0x80173B80;
        DestroyEntity_tt_005(c, m);
        memory.WriteU16(c.S0 + 38, (ushort)c.S2);
        c.V0 = memory.ReadU16(c.S1 + 36);
        memory.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V1 = memory.ReadU16(c.S1 + 20);
        c.V0 = 0x4000000;
        memory.WriteU32(c.S0 + 52, c.V0);
        memory.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V0 = memory.ReadU32(c.S1);
        memory.WriteU32(c.S0, c.V0);
        c.V0 = memory.ReadU32(c.S1 + 4);
        memory.WriteU32(c.S0 + 140, c.S1);
        memory.WriteU16(c.S0 + 48, (ushort)c.S3);
        memory.WriteU32(c.S0 + 4, c.V0);
l1:
        c.RA = memory.ReadU32(c.SP + 0x20);
        c.S3 = memory.ReadU32(c.SP + 0x1C);
        c.S2 = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
        return;
    }


    /// <summary>
    /// Compares the absolute values of the signed words at 12 and 8. Whichever is larger decides
    /// which thresholds apply. Mode 1 or 2 is stored at 128.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_005_SelectAnimationFrame(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        c.SP = c.SP - 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.A1 = memory.ReadU32(c.S0 + 12);
        c.V0 = memory.ReadU32(c.S0 + 8);
        if ((int)c.A1 >= 0) {
            c.A0 = c.A1;
        }
        else {
            c.A0 = c.A1;
            c.A0 = 0x0 - c.A0;
        }
        if ((int)c.V0 >= 0) {
            c.V1 = c.V0;
        }
        else {
            c.V1 = c.V0;
            c.V1 = 0x0 - c.V1;
        }
        // When |12| is larger: above 0x10000 the mode becomes 2 with index 0xB, or 0xC if 12 is
        // negative. At or below 0x7FFF the mode is cleared, installing 0x29 from mode 1 or 0xE
        // from mode 2. In between, nothing changes. For example, 12=0x12000 with 8=0 installs 0xB.
        c.V0 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0x7FFF;
        }
        else {
            c.V0 = 0x7FFF;
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x10000;
            }
            else {
                c.V0 = 0x10000;
                c.V1 = memory.ReadU16(c.S0 + 128);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = 2;
                }
                else {
                    c.V0 = 2;
                    memory.WriteU16(c.S0 + 128, (ushort)0);
                    c.A0 = c.S0;
                    c.A1 = 0x29;
                    c.RA = 0x80173C44;
                    func_801739A0(c, m);
                    goto l3;
                }
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    goto l3;
                }
                c.A0 = c.S0;
                memory.WriteU16(c.S0 + 128, (ushort)0);
                c.A1 = 0xE;
                c.RA = 0x80173C60;
                func_801739A0(c, m);
                goto l3;
            }
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            if (c.V0 == 0) {
                goto l3;
            }
            if ((int)c.A1 < 0) {
                c.V0 = 2;
            }
            else {
                c.V0 = 2;
                memory.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.A0 = c.S0;
                c.A1 = 0xB;
                c.RA = 0x80173C8C;
                func_801739A0(c, m);
                goto l3;
            }
            memory.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 0xC;
            c.RA = 0x80173CA4;
            func_801739A0(c, m);
            goto l3;
        }
        // When |8| is at least |12|: above 0x9000, mode 0 becomes 1 with index 0xF, and mode 2 is
        // cleared with 0xE, so reaching mode 1 takes a second call. Below 0x6000, mode 1 is
        // cleared with 0x29 and mode 2 with 0xE. From 0x6000 to 0x9000 the mode is kept.
        c.V0 = 0x9000;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V1 = memory.ReadU16(c.S0 + 128);
            if (c.V1 != 0) {
                c.V0 = 2;
                goto l0;
            }
            c.V0 = 2;
            c.V0 = 1;
            memory.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 0xF;
            goto l1;
        }
        c.V0 = ((int)c.V1 < 0x6000) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 1;
            goto l2;
        }
        c.V0 = 1;
        c.V1 = memory.ReadU16(c.S0 + 128);
        if (c.V1 != c.V0) {
            c.V0 = 2;
        }
        else {
            c.V0 = 2;
            memory.WriteU16(c.S0 + 128, (ushort)0);
            c.A0 = c.S0;
            c.A1 = 0x29;
            goto l1;
        }
l0:
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            goto l2;
        }
        c.A0 = c.S0;
        memory.WriteU16(c.S0 + 128, (ushort)0);
        c.A1 = 0xE;
l1:
        c.RA = 0x80173D24;
        func_801739A0(c, m);
l2:
        c.A0 = memory.ReadU32(c.S0 + 8);
        c.V0 = 0x8000;
        if ((int)c.A0 >= 0) {
            c.V1 = c.A0;
        }
        else {
            c.V1 = c.A0;
            c.V1 = 0x0 - c.V1;
        }
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0) {
            if ((int)c.A0 < 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                goto l3;
            }
            memory.WriteU16(c.S0 + 20, (ushort)0);
        }
l3:
        c.RA = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }
}
