/*
 * Servant logic that runs against an emulated CPU context and guest memory: each method takes its
 * arguments in c.A0 to c.A3, returns in c.V0 and reaches shared data through fixed guest
 * addresses. func_us_80173AA0 scans a 128-slot array of 188-byte records for a target and keeps a
 * round-robin cursor across calls, while CheckEntityValid_tt_004 applies a similar bounds test to
 * one entity. CheckSwordLevel and TT_004_ServantInit both refresh the word at 2149056512-31156
 * through a routine pointer. Each then divides that word by 10 to pick a 12-byte table row, and
 * the row's low two bits decide calls to func_us_80172420. TT_004_ServantInit also uploads 48
 * halfwords with LoadImage, resets and places the servant entity, and builds a GTE matrix.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_tt_004
{
    /// <summary>
    /// Two-phase target picker that leaves a record's base address in c.V0, or 0. Phase one checks
    /// 128 records of 188 bytes. The first passing record without bit 524288 in its word at +52
    /// gets that bit and is returned at once. Passing records that already have the bit are counted
    /// in c.T1 and flagged in a 128-word table at 2149056512-31932. If phase one returns nothing
    /// and c.T1 is nonzero, phase two walks that table from a saved cursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80173AA0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.T1 = 0u;
        // c.T0 is the base of the current record and c.A0 points 52 bytes into it, so reads at
        // c.A0-14, -50, -46, +8 and +10 are record offsets 38, 2, 6, 60 and 62.
        c.T0 = 2147942400u;
        c.T0 = c.T0 + 25304u;
        c.A3 = 0u;
        c.T3 = 2097152u;
        c.T2 = 524288u;
        c.A0 = c.T0 + 52u;
        c.A2 = 2149056512u;
        c.A2 = c.A2 - 31932u;
        while (true) { Interrupts.Poll(c, m);
            // Each slot is cleared on every call, so phase two only sees records flagged during
            // this call.
            mem.WriteU32((c.A2 + 0u), 0u);
            c.V0 = mem.ReadU16(c.A0 - 14u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.A0 + 8u);
                if (c.V0 != 0u)
                {
                    c.A1 = mem.ReadU32(c.A0 + 0u);
                    // A record with bit 2097152 set in its word at +52 is skipped outright.
                    c.V0 = c.A1 & c.T3;
                    if (c.V0 == 0u)
                    {
                        c.V1 = (uint)(short)mem.ReadU16(c.A0 - 50u);
                        // The signed halfword at +2 must lie in -16..272; below -16 this branch
                        // only computes a flag and nothing further happens.
                        c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                // The signed halfword at +6 must lie in 0..240.
                                c.V1 = (uint)(short)mem.ReadU16(c.A0 - 46u);
                                c.V0 = (uint)((int)c.V1 < 241 ? 1 : 0);
                                if (c.V0 != 0u)
                                {
                                    if ((int)c.V1 >= 0)
                                    {
                                        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10u);
                                        // The value at +62 must be below 28672; unlike
                                        // CheckEntityValid_tt_004, no lower bound of 1 is applied
                                        // here.
                                        c.V0 = (uint)((int)c.V0 < 28672 ? 1 : 0);
                                        if (c.V0 == 0u)
                                        {
                                            c.V0 = c.A1 & c.T2;
                                        }
                                        else
                                        {
                                            c.V0 = c.A1 & c.T2;
                                            if (c.V0 != 0u)
                                            {
                                                c.T1 = c.T1 + 1u;
                                            }
                                            else
                                            {
                                                // First passing unmarked record: set bit 524288 so
                                                // later calls treat it as marked, and return its
                                                // base address.
                                                c.T1 = c.T1 + 1u;
                                                c.V0 = c.A1 | c.T2;
                                                mem.WriteU32((c.A0 + 0u), c.V0);
                                                c.V0 = c.T0;
                                                return;
                                            }
                                            // Passing record that is already marked: flag its slot
                                            // for phase two.
                                            c.V0 = 1u;
                                            mem.WriteU32((c.A2 + 0u), c.V0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            c.A2 = c.A2 + 4u;
            c.A3 = c.A3 + 1u;
            // 188 is the record stride; c.A3 counts slots 0..127.
            c.A0 = c.A0 + 188u;
            c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.T0 = c.T0 + 188u;
        }
            c.T0 = c.T0 + 188u;
        // Phase two runs only if at least one marked record passed; otherwise c.V0 ends as 0.
        if (c.T1 != 0u)
        {
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 - 29816u);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 127u;
            }
            c.A0 = (uint)((int)c.V0 >> 7);
            c.V0 = c.A0 << 7;
            c.A0 = c.V1 - c.V0;
            c.A3 = 0u;
            c.A1 = 2149056512u;
            c.A1 = c.A1 - 31932u;
            c.A2 = 2147942400u;
            c.A2 = c.A2 + 25304u;
            // c.V0 holds slot*4, the byte offset of the slot in the flag table.
            c.V0 = c.A0 << 2;
            while (true) { Interrupts.Poll(c, m);
                c.V0 = c.V0 + c.A1;
                c.V0 = mem.ReadU32(c.V0 + 0u);
                if (c.V0 == 0u)
                {
                    c.V1 = c.A0 + 1u;
                }
                else
                {
                    c.V1 = c.A0 + 1u;
                    // Turns the slot index into an address: ((i*3)<<4 - i)<<2 = 188*i, so slot 5
                    // gives base + 940.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.V0 + c.A2;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.A0 + 128u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 7);
                    c.V0 = c.V0 << 7;
                    // Stores (slot+1) mod 128 as the cursor, so the next call starts after the
                    // record returned now; slot 127 wraps to 0.
                    c.V0 = c.V1 - c.V0;
                    c.At = 2149056512u;
                    mem.WriteU32((c.At - 29816u), c.V0);
                    c.V0 = c.T0;
                    return;
                }
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.A0 + 128u;
                }
                // Steps to the next slot modulo 128; with at most 128 steps, every slot is
                // examined once starting from the cursor.
                c.A0 = (uint)((int)c.V0 >> 7);
                c.V0 = c.A0 << 7;
                c.A0 = c.V1 - c.V0;
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.A0 << 2;
            }
            c.V0 = c.A0 << 2;
        }
        // No record found in either phase.
        c.V0 = 0u;
    }

    /// <summary>
    /// Sets c.V0 to 1 for the entity at c.A0 only if all of these hold: its halfword at +60 is
    /// nonzero, the signed halfword at +2 is in -16..272, the one at +6 is in 0..240, and the one
    /// at +62 is in 1..28671. Every other case yields 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckEntityValid_tt_004(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.A0 + 60u);
        if (c.V0 == 0u)
        {
            c.V0 = 0u;
            return;
        }
            c.V0 = 0u;
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
        c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 0u;
            return;
        }
            c.V0 = 0u;
        c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 0u;
            return;
        }
            c.V0 = 0u;
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);
        c.V0 = (uint)((int)c.V1 < 241 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if ((int)c.V1 < 0)
            {
                c.V0 = 0u;
                return;
            }
            c.V0 = 0u;
            // c.A0 is overwritten with the +62 value, so a caller cannot rely on it keeping the
            // entity address.
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 62u);
            c.V0 = (uint)((int)c.A0 < 28672 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(0 < (int)c.A0 ? 1 : 0);
                return;
            }
            c.V0 = (uint)(0 < (int)c.A0 ? 1 : 0);
        }
            c.V0 = 0u;
    }

    /// <summary>
    /// Needs a nonzero halfword at +44 of the entity in c.A0, which is kept in c.S1. It refreshes
    /// the word at 2149056512-31156 and acts only when it differs from the copy at
    /// 2149056512-31144. It records the new value and reads the flags of row value/10 in a table of
    /// 12-byte rows at 2148990976+168. Bits 0 and 1 call func_us_80172420 with 0 or 1 whenever
    /// SearchForEntityInRange_tt_004 returns 0 for 218 or 219. A value of exactly 50 triggers a
    /// one-shot call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckSwordLevel(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 32-byte frame saving c.S0, c.S1 and c.RA, which are restored at the shared exit on every
        // path.
        c.SP = c.SP - 32u;
        mem.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 24u), c.RA);
        mem.WriteU32((c.SP + 16u), c.S0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u)
        {
            c.A1 = 0u;
        }
        else
        {
            c.A1 = 0u;
            c.S0 = 2149056512u;
            c.S0 = c.S0 - 31156u;
            c.A2 = 0u;
            c.V0 = 2147745792u;
            // Calls the routine whose address is stored at 2147745792-14220, with the entity in
            // c.A0, zeros in c.A1 and c.A2, and the level word's address in c.A3.
            c.V0 = mem.ReadU32(c.V0 - 14220u);
            c.A3 = c.S0;
            c.RA = 2149006588u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 31144u);
            c.S0 = mem.ReadU32(c.S0 + 0u);
            // If the value is unchanged there is nothing to do.
            if (c.V0 == c.S0)
            {
                c.V0 = 1717960704u;
            }
            else
            {
                c.V0 = 1717960704u;
                c.V0 = c.V0 | 26215u;
                // Multiplying by 1717986919 and taking HI>>2 minus the sign bit divides by 10
                // toward zero; (q*3)<<2 then scales to a 12-byte row. Example: 37 gives q = 3, row
                // offset 36, and flags read from 2148990976+204.
                long mult0 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)mult0;
                c.HI = (uint)(mult0 >> 32);
                c.V0 = (uint)((int)c.S0 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 168u);
                c.At = 2149056512u;
                // The new value is stored before the searches, so the next call reacts only to a
                // further change.
                mem.WriteU32((c.At - 31144u), c.S0);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 218u;
                    c.RA = 2149006688u;
                    // A zero result for 218 leads to func_us_80172420(entity, 0).
                    SearchForEntityInRange_tt_004(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 1717960704u;
                        c.A0 = c.S1;
                        c.A1 = 0u;
                        c.RA = 2149006708u;
                        func_us_80172420(c, m);
                    }
                }
                    c.V1 = 1717960704u;
                c.V0 = 2149056512u;
                // The value is read and divided again because the calls above overwrite c.V0 and
                // c.V1.
                c.V0 = mem.ReadU32(c.V0 - 31156u);
                c.V1 = c.V1 | 26215u;
                long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult1;
                c.HI = (uint)(mult1 >> 32);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 168u);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 219u;
                    c.RA = 2149006792u;
                    SearchForEntityInRange_tt_004(c, m);
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.RA = 2149006808u;
                        func_us_80172420(c, m);
                    }
                }
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 - 31156u);
                // Only an exact value of 50 passes.
                c.V0 = 50u;
                if (c.V1 == c.V0)
                {
                    c.S0 = 2147745792u;
                    c.S0 = c.S0 - 16452u;
                    // The byte at 2147745792-16452 acts as a done flag: the routine stored at
                    // 2147745792-14260 is called with 126 and 0 only while the byte is zero, and
                    // the byte is then set to 1.
                    c.V0 = mem.ReadU8(c.S0 + 0u);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 126u;
                    }
                    else
                    {
                        c.A0 = 126u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14260u);
                        c.A1 = 0u;
                        c.RA = 2149006872u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1u;
                        mem.WriteU8((c.S0 + 0u), (byte)c.V0);
                    }
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// The mode is in c.A0 and kept in c.S1. Modes 1 and 3 first call ProcessEvent_tt_004(0, 1).
    /// Mode 3 stops there; every other mode runs the full setup of the entity at 2147942400+14024.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_004_ServantInit(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 40-byte frame: c.S0 to c.S2 and c.RA are saved at +24 to +36, and SP+16..23 holds the
        // rectangle passed to LoadImage.
        c.SP = c.SP - 40u;
        mem.WriteU32((c.SP + 28u), c.S1);
        c.S1 = c.A0;
        c.V0 = 1u;
        mem.WriteU32((c.SP + 36u), c.RA);
        mem.WriteU32((c.SP + 32u), c.S2);
        if (c.S1 == c.V0)
        {
            mem.WriteU32((c.SP + 24u), c.S0);
        }
        else
        {
            mem.WriteU32((c.SP + 24u), c.S0);
            c.V0 = 3u;
        }
        if (c.S1 == c.V0)
        {
            c.A0 = 0u;
            c.A1 = 1u;
            c.RA = 2149006960u;
            ProcessEvent_tt_004(c, m);
            c.V0 = 3u;
        }
        if (c.S1 != c.V0)
        {
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 14024u;
            c.V1 = 2147942400u;
            c.V1 = c.V1 - 3124u;
            c.A1 = 2148990976u;
            c.A1 = c.A1 + 64u;
            c.A0 = 0u;
            while (true) { Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1 + 0u);
                c.A1 = c.A1 + 2u;
                c.A0 = c.A0 + 1u;
                mem.WriteU16((c.V1 + 0u), (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 2u;
            }
            c.V1 = c.V1 + 2u;
            c.V1 = 2147942400u;
            c.V1 = c.V1 - 3092u;
            c.A1 = 2148990976u;
            c.A1 = c.A1 + 472u;
            c.A0 = 0u;
            while (true) { Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1 + 0u);
                c.A1 = c.A1 + 2u;
                c.A0 = c.A0 + 1u;
                mem.WriteU16((c.V1 + 0u), (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 32 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 2u;
            }
            c.V1 = c.V1 + 2u;
            // The rectangle at SP+16 is x 0, y 244, width 48, height 1, matching the 48 halfwords
            // LoadImage uploads from 2147942400-3124.
            c.A0 = c.SP + 16u;
            c.A1 = 2147942400u;
            c.A1 = c.A1 - 3124u;
            c.V0 = 244u;
            mem.WriteU16((c.SP + 18u), (ushort)c.V0);
            c.V0 = 48u;
            mem.WriteU16((c.SP + 20u), (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16((c.SP + 16u), 0);
            mem.WriteU16((c.SP + 22u), (ushort)c.V0);
            c.RA = 2149007120u;
            SoTN_main.LoadImage(c, m);
            c.A0 = c.S0;
            c.RA = 2149007128u;
            // The entity is reset before any of its fields are filled in.
            DestroyEntity_tt_004(c, m);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13308u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 13292u);
            // Field +36 gets the halfword at 2147942400+13308 minus 2. Field +20 gets (halfword at
            // +13292 + 1) & 1, the inverse of its low bit: 0 gives 1 and 1 gives 0.
            c.V0 = c.V0 - 2u;
            c.V1 = c.V1 + 1u;
            c.V1 = c.V1 & 1u;
            mem.WriteU16((c.S0 + 36u), (ushort)c.V0);
            c.V0 = 1u;
            if (c.S1 != c.V0)
            {
                mem.WriteU16((c.S0 + 20u), (ushort)c.V1);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU16(c.V0 - 14584u);
                c.V1 = 209u;
                c.V0 = c.V0 & 32u;
                // With bit 32 clear, +0 is the word at 2147942400+13272 plus 1835008 (28 in the
                // upper halfword) when the halfword at +13292 is nonzero, or minus 1835008 when it
                // is zero. +4 is the word at +13276 minus 1835008.
                if (c.V0 == 0u)
                {
                    mem.WriteU16((c.S0 + 38u), (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 13292u);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 13272u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1835008u;
                    }
                    else
                    {
                        c.V0 = 1835008u;
                        c.V0 = 4293132288u;
                    }
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU32((c.S0 + 0u), c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 13276u);
                    c.V1 = 4293132288u;
                    c.V0 = c.V0 + c.V1;
                }
                else
                {
                    mem.WriteU16((c.S0 + 38u), (ushort)c.V1);
                    c.RA = 2149007296u;
                    // With bit 32 set, +0 is 12582912 or 4194304 (upper halfword 192 or 64)
                    // depending on ServantUnk0_tt_004's result, and +4 is 9437184 (144).
                    ServantUnk0_tt_004(c, m);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 12582912u;
                    }
                    else
                    {
                        c.V0 = 4194304u;
                    }
                    mem.WriteU32((c.S0 + 0u), c.V0);
                    c.V0 = 9437184u;
                }
            }
            else
            {
                mem.WriteU16((c.S0 + 20u), (ushort)c.V1);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14584u);
                c.V0 = c.V0 & 96u;
                // For mode 1, +38 is 216 when bits 32 and 64 of the word at 2147745792-14584 are
                // both clear, otherwise 209.
                if (c.V0 == 0u)
                {
                    c.V1 = 209u;
                    c.V0 = 216u;
                    mem.WriteU16((c.S0 + 38u), (ushort)c.V0);
                }
                else
                {
                    c.V1 = 209u;
                    c.A0 = 2147745792u;
                    c.A0 = c.A0 - 16452u;
                    c.V0 = mem.ReadU8(c.A0 + 0u);
                    c.V0 = c.V0 - 1u;
                    // Unsigned (b - 1) < 2 holds only when b is 1 or 2, and such a byte becomes 4;
                    // a b of 0 wraps to a large value and fails the test.
                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16((c.S0 + 38u), (ushort)c.V1);
                    }
                    else
                    {
                        mem.WriteU16((c.S0 + 38u), (ushort)c.V1);
                        c.V0 = 4u;
                        mem.WriteU8((c.A0 + 0u), (byte)c.V0);
                    }
                }
                // Mode 1 fixes +0 at 8388608 and +4 at 4292870144, whose upper halfwords are 128
                // and -32.
                c.V0 = 8388608u;
                mem.WriteU32((c.S0 + 0u), c.V0);
                c.V0 = 4292870144u;
            }
            mem.WriteU32((c.S0 + 4u), c.V0);
            c.A0 = c.S0;
            c.A1 = 0u;
            c.S2 = 1717960704u;
            c.S1 = 2149056512u;
            c.S1 = c.S1 - 31156u;
            c.A2 = 0u;
            // The upper halfwords of the position words are read back from +2 and +6. Each has 128
            // subtracted and is multiplied by 32, then stored at 2148990976+128 and +132 after
            // +136 is cleared. Example: 160 gives 1024.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.At = 2148990976u;
            mem.WriteU32((c.At + 136u), 0u);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 - 128u;
            c.V0 = c.V0 - 128u;
            c.V0 = c.V0 << 5;
            c.At = 2148990976u;
            mem.WriteU32((c.At + 132u), c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14220u);
            c.V1 = c.V1 << 5;
            c.At = 2148990976u;
            mem.WriteU32((c.At + 128u), c.V1);
            c.A3 = c.S1;
            c.RA = 2149007472u;
            // Same refresh as in CheckSwordLevel, with the entity in c.A0 and the level word's
            // address in c.A3.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 0u);
            c.S2 = c.S2 | 26215u;
            // Same divide-by-10 row lookup as in CheckSwordLevel. Here bit 0 calls
            // func_us_80172420 directly without a search, and c.S2 keeps the multiplier across
            // that call.
            long mult0 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)mult0;
            c.HI = (uint)(mult0 >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 168u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 0u;
                c.RA = 2149007548u;
                func_us_80172420(c, m);
            }
            // The value is re-read because the call above overwrites c.V0.
            c.V0 = mem.ReadU32(c.S1 + 0u);
            long mult1 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)mult1;
            c.HI = (uint)(mult1 >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 168u);
            // Bit 1 of the same row calls func_us_80172420 with 1, again without a search.
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.A1 = 1u;
                c.RA = 2149007628u;
                func_us_80172420(c, m);
            }
            c.A0 = 2148990976u;
            c.A0 = c.A0 + 112u;
            c.S0 = 2149056512u;
            c.S0 = c.S0 - 29868u;
            c.A1 = c.S0;
            c.RA = 2149007652u;
            // RotMatrix fills the matrix at 2149056512-29868 from the angles at 2148990976+112,
            // then TransMatrix sets that same matrix's translation from the vector at
            // 2148990976+96.
            SoTN_main.RotMatrix(c, m);
            c.A1 = 2148990976u;
            c.A1 = c.A1 + 96u;
            c.A0 = c.S0;
            c.RA = 2149007668u;
            SoTN_main.TransMatrix(c, m);
            c.At = 2149056512u;
            // Setup finishes by clearing the four words from 2149056512-29832 to -29820.
            mem.WriteU32((c.At - 29824u), 0u);
            c.At = 2149056512u;
            mem.WriteU32((c.At - 29820u), 0u);
            c.At = 2149056512u;
            mem.WriteU32((c.At - 29828u), 0u);
            c.At = 2149056512u;
            mem.WriteU32((c.At - 29832u), 0u);
        }
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }
}
