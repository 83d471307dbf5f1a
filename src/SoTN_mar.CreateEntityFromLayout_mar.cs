using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Routines this stage calls that no file of it holds. The layout routines are the same as their twins in the
/// other stages, but those read each stage's own entity table (here 2149056512 + 780, as in
/// CreateEntityFromEntity_mar) and layout cursors (here 2149187584 − 23968 horizontal and − 23964 vertical,
/// with their direction flags at − 23960 and − 23956, as InitRoomEntities_mar and CreateEntitiesAbove_mar set
/// them), so they are written with this stage's addresses. func_8018E818/87C/898 are entries into the digit loop
/// of EntityDamageDisplay_mar, written from that routine's own body; HitDetection_mar is the hook wrapper of
/// HitDetection_mar_Impl.
/// </summary>
public static partial class SoTN_mar
{
    /// <summary>
    /// Fills the entity at A0 from the layout entry at A1: the id (low 10 bits of +4) to +38 and its update
    /// routine from the stage table to +40, x and y (+0, +2) relative to the camera, +8 to +48, the high byte
    /// of +6 to +50 and bits 10–12 of +4 to +104. The entity is cleared first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 2149116796;
        DestroyEntity_mar(c, m);
        c.V0 = p.ReadU16(c.S1 + 4);
        c.V0 = c.V0 & 1023;
        p.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 38);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At + 780);
        p.WriteU32(c.S0 + 40, c.V0);
        c.V0 = p.ReadU16(c.S1 + 0);
        c.V1 = 2147942400;
        c.V1 = p.ReadU16(c.V1 + 12430);
        c.V0 = c.V0 - c.V1;
        p.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 2);
        c.V1 = 2147942400;
        c.V1 = p.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 - c.V1;
        p.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 8);
        p.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 6);
        c.V0 = c.V0 >> 8;
        p.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7;
        p.WriteU16(c.S0 + 104, (ushort)c.V0);
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_mar(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false, the recompiled body is skipped.
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
        CreateEntityWhenInVerticalRange_mar_Impl(c, m);
    }

    /// <summary>
    /// Creates the layout entry at A0 when its signed y (+2) lies in [camera y − 64, camera y + 288], the
    /// lower end clamped to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_mar_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V1 = 2147942400;
        c.V1 = p.ReadU16(c.V1 + 12434);
        c.A1 = c.A0;
        p.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.A2 = c.V1 + 288;
        if ((int)c.V0 < 0)
        {
            c.A0 = 0;
        }
        c.V1 = (uint)(short)p.ReadU16(c.A1 + 2);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                CreateEntityFromLayoutSlot_mar(c, m, 2149117228);
            }
        }
        c.RA = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_mar(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false, the recompiled body is skipped.
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
        CreateEntityWhenInHorizontalRange_mar_Impl(c, m);
    }

    /// <summary>
    /// Creates the layout entry at A0 when its signed x (+0) lies in [camera x − 64, camera x + 320], the
    /// lower end clamped to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_mar_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V1 = 2147942400;
        c.V1 = p.ReadU16(c.V1 + 12430);
        c.A1 = c.A0;
        p.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.A2 = c.V1 + 320;
        if ((int)c.V0 < 0)
        {
            c.A0 = 0;
        }
        c.V1 = (uint)(short)p.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                CreateEntityFromLayoutSlot_mar(c, m, 2149117508);
            }
        }
        c.RA = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// The spawn rule both range checks share, for the layout entry at A1. The top three bits of +4 pick it:
    /// 0 fills the slot (0x800762D8 + 188 × byte +6) only while its +38 is zero, 0xA000 always overwrites it,
    /// and any other value creates nothing. <paramref name="ra"/> is the caller's return address for the call.
    /// </summary>
    private static void CreateEntityFromLayoutSlot_mar(CpuContext c, IMemory m, uint ra)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = p.ReadU16(c.A1 + 4);
        c.V1 = c.V0 & 57344;
        if (c.V1 != 0 && c.V1 != 40960) return;
        // Slot = 0x800762D8 + ((3b << 4) − b) << 2 = 188b; slot 3 is 0x8007650C.
        c.V0 = p.ReadU8(c.A1 + 6);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400;
        c.V0 = c.V0 + 25304;
        c.A0 = c.A0 + c.V0;
        if (c.V1 == 0)
        {
            c.V0 = p.ReadU16(c.A0 + 38);
            if (c.V0 != 0) return;
        }
        c.RA = ra;
        CreateEntityFromLayout_mar(c, m);
    }

    /// <summary>
    /// Moves the horizontal cursor forward in 10-byte steps to the first entry whose x (+0) is at least the
    /// signed 16-bit A0. The 0xFFFE start marker is stepped over; 0xFFFF, read unsigned, ends the walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A1 = 65534;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149187584;
            c.V1 = p.ReadU32(c.V1 - 23968);
            c.V0 = p.ReadU16(c.V1);
            if (c.V0 != c.A1 && (int)c.V0 >= (int)c.A0) break;
            c.V0 = c.V1 + 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23968, c.V0);
        }
    }

    /// <summary>
    /// Moves the horizontal cursor back to the last entry whose x is at most the signed 16-bit A0, or onto
    /// the 0xFFFE start marker. The 0xFFFF end marker is stepped over.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A3 = 65535;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.A2 = 65534;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584;
            c.A1 = p.ReadU32(c.A1 - 23968);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            if (c.V1 != c.A3 && (c.V0 == 0 || c.V1 == c.A2)) break;
            c.V0 = c.A1 - 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23968, c.V0);
        }
    }

    /// <summary>
    /// Offers every layout entry with x at most the edge A0 to CreateEntityWhenInVerticalRange_mar, leaving the
    /// horizontal cursor on the first entry beyond it (or on 0xFFFF). The flag byte at −23960 is 1 after a
    /// leftward walk; then the cursor is first re-sought from the edge minus the low 16 bits of the word at
    /// 0x80097908 and the flag is cleared. Entries whose removal bit is set are skipped, as in
    /// CreateEntitiesAbove_mar.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 2149187584;
        c.V0 = p.ReadU8(c.V0 - 23960);
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24, c.RA);
        p.WriteU32(c.SP + 20, c.S1);
        if (c.V0 != 0)
        {
            c.A0 = 2148073472;
            c.A0 = p.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149117748;
            FindFirstEntityToTheRight_mar(c, m);
            c.At = 2149187584;
            p.WriteU8(c.At - 23960, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)(((int)c.V0) >> 16);
        c.S1 = 2148073472;
        c.S1 = c.S1 + 29736;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584;
            c.A1 = p.ReadU32(c.A1 - 23968);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V1 == 65535 || c.V0 != 0) break;
            if (!LayoutEntryRemoved_mar(c, m))
            {
                c.A0 = c.A1;
                c.RA = 2149117884;
                CreateEntityWhenInVerticalRange_mar(c, m);
            }
            c.V0 = 2149187584;
            c.V0 = p.ReadU32(c.V0 - 23968);
            c.V0 = c.V0 + 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23968, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Mirror of CreateEntitiesToTheRight_mar: the edge A0 is clamped to 0, entries with x at least the edge
    /// are offered walking backward, and the walk stops at the first entry left of it or at 0xFFFE. A flag of
    /// 0 at −23960 means the cursor was last placed by a rightward walk, so it is re-sought leftward and the
    /// flag set to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        p.WriteU32(c.SP + 24, c.RA);
        p.WriteU32(c.SP + 20, c.S1);
        if ((int)c.A0 < 0)
        {
            c.S0 = 0;
        }
        c.V0 = 2149187584;
        c.V0 = p.ReadU8(c.V0 - 23960);
        if (c.V0 == 0)
        {
            c.A0 = 2148073472;
            c.A0 = p.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149118020;
            FindFirstEntityToTheLeft_mar(c, m);
            c.V0 = 1;
            c.At = 2149187584;
            p.WriteU8(c.At - 23960, (byte)c.V0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)(((int)c.V0) >> 16);
        c.S1 = 2148073472;
        c.S1 = c.S1 + 29736;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584;
            c.A1 = p.ReadU32(c.A1 - 23968);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V1 == 65534 || c.V0 != 0) break;
            if (!LayoutEntryRemoved_mar(c, m))
            {
                c.A0 = c.A1;
                c.RA = 2149118160;
                CreateEntityWhenInVerticalRange_mar(c, m);
            }
            c.V0 = 2149187584;
            c.V0 = p.ReadU32(c.V0 - 23968);
            c.V0 = c.V0 - 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23968, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// The removal-bit test of the layout walks for the entry at A1, with S1 at the bit table 0x80097428:
    /// the high byte n of +6 selects bit (n−1)&amp;31 of word (n−1)>>5; n = 0 has no bit.
    /// </summary>
    private static bool LayoutEntryRemoved_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = p.ReadU16(c.A1 + 6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255;
        c.V1 = c.A0 & 255;
        c.V0 = 255;
        if (c.V1 == c.V0)
        {
            c.V1 = c.V1 >> 5;
            return false;
        }
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31;
        c.V0 = 1;
        c.V1 = p.ReadU32(c.V1);
        c.V0 = c.V0 << (int)(c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        return c.V0 != 0;
    }

    /// <summary>
    /// Same walk as FindFirstEntityToTheRight_mar, on y (+2) with the vertical cursor at −23964.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A1 = 65534;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149187584;
            c.V1 = p.ReadU32(c.V1 - 23964);
            c.V0 = p.ReadU16(c.V1 + 2);
            if (c.V0 != c.A1 && (int)c.V0 >= (int)c.A0) break;
            c.V0 = c.V1 + 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23964, c.V0);
        }
    }

    /// <summary>
    /// Same walk as FindFirstEntityToTheLeft_mar, on y (+2) with the vertical cursor at −23964.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A3 = 65535;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.A2 = 65534;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584;
            c.A1 = p.ReadU32(c.A1 - 23964);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            if (c.V1 != c.A3 && (c.V0 == 0 || c.V1 == c.A2)) break;
            c.V0 = c.A1 - 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23964, c.V0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_mar(CpuContext c, IMemory m)
    {
        // The stage's hit detection runs only when the widescreen hook returns true.
        if (PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) HitDetection_mar_Impl(c, m);
    }

    /// <summary>
    /// Entry into the digit loop of EntityDamageDisplay_mar where a piece takes its digit (label_F4_328 there,
    /// also the rest of func_8018E810_mar): the digit at S0 + 128 + (A0 &amp; 0xFFFF) picks its texture bytes,
    /// then the piece is finished by func_8018E87C.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8018E818(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 65535u & c.A0;
        c.V0 = c.S0 + c.V0;
        c.V0 = a.ReadU8(128u + c.V0);
        c.V0 = c.V0 << 3;
        if (c.V0 != 0u) {
            c.A1 = 24u + c.V0;
            c.V0 = 30u + c.V0;
            a.WriteU8(36u + c.A3, (byte) c.A1);
            a.WriteU8(12u + c.A3, (byte) c.A1);
        } else {
            c.V0 = 104u;
            a.WriteU8(36u + c.A3, (byte) c.V0);
            a.WriteU8(12u + c.A3, (byte) c.V0);
            c.V0 = 110u;
        }
        a.WriteU8(48u + c.A3, (byte) c.V0);
        a.WriteU8(24u + c.A3, (byte) c.V0);
        c.T0 = 4u + c.T0;
        c.A0 = 1u + c.A0;
        c.V0 = 64u;
        a.WriteU8(25u + c.A3, (byte) c.V0);
        a.WriteU8(13u + c.A3, (byte) c.V0);
        c.V0 = 73u;
        a.WriteU8(49u + c.A3, (byte) c.V0);
        a.WriteU8(37u + c.A3, (byte) c.V0);
        func_8018E87C(c, m);
    }

    /// <summary>
    /// Finishes the piece at A3 (label_FC_440 of EntityDamageDisplay_mar): +26 = 26, +38 = 504, +50 = 8, then
    /// follows its link word to the next piece and goes on at func_8018E898.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8018E87C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 26u;
        a.WriteU16(26u + c.A3, (ushort)c.V0);
        c.V0 = 504u;
        a.WriteU16(38u + c.A3, (ushort)c.V0);
        c.V0 = 8u;
        a.WriteU16(50u + c.A3, (ushort)c.V0);
        c.A3 = a.ReadU32(0u + c.A3);
        func_8018E898(c, m);
    }

    /// <summary>
    /// The loop test of EntityDamageDisplay_mar's digit loop (label_11c_6f0 there): a nonzero A3 goes back to
    /// the loop head func_8018E758; otherwise the timer at +132 becomes 64, the step at +44 and the counter at
    /// +46 advance (+46 from 0), and the routine's frame is closed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8018E898(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 65535u & c.T2;
        if (c.A3 != 0u) {
            func_8018E758(c, m);
            return;
        }
        c.V0 = a.ReadU16(44u + c.S0);
        c.V1 = 64u;
        a.WriteU16(46u + c.S0, (ushort) 0u);
        a.WriteU16(132u + c.S0, (ushort)c.V1);
        c.V0 = 1u + c.V0;
        a.WriteU16(44u + c.S0, (ushort)c.V0);
        c.V0 = a.ReadU16(46u + c.S0);
        c.V0 = 1u + c.V0;
        a.WriteU16(46u + c.S0, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 32u);
    }
}
