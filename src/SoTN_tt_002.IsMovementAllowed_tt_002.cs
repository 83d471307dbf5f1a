/*
 * Three static routines read fixed addresses in emulated memory through a PSMemory cast of the
 * IMemory argument and leave their answer in the V0 register of the CpuContext. A dispatch table
 * then maps absolute entry addresses inside the overlay range to handlers, these three among them.
 * The first tests two signed words against flag bits and then compares two pairs of halfwords. The
 * second scans a table of 128 fixed-size records for one that passes a set of field checks, and
 * the third maps a word range and a halfword to 0, 1 or 2. They hold no state of their own,
 * callers read V0 after each call, and only the first reads A0 as an input.
 */
#pragma warning disable CS0219, CS0168, CS1718, CS8981

using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_002
{
    /// <summary>
    /// Leaves 1 or 0 in V0; the cast to PSMemory throws InvalidCastException if the caller passes
    /// another IMemory type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void IsMovementAllowed_tt_002(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 2147942400u;
        // The word is tested as signed: a negative value checks flag bit 1 in the word at offset
        // 12064, a positive one checks bit 2, and zero checks neither; a clear bit makes the
        // result 1 at once.
        c.V0 = ps.ReadU32(c.V0 + 13284u);
        if ((int)(c.V0) < 0)
        {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }
            c.V0 = 1u;
            // Re-reading the word means the positive test below sees the current memory value;
            // while it stays negative that test fails and control moves on to the second word.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 13284u);
        }
        if ((int)(c.V0) > 0)
        {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }
            c.V0 = 1u;
        }
        c.V0 = 2147942400u;
        // The second word follows the same pattern with bit 8 for negative and bit 4 for positive,
        // so four flag bits cover both signs of both words.
        c.V0 = ps.ReadU32(c.V0 + 13280u);
        if ((int)(c.V0) < 0)
        {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }
            c.V0 = 1u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 13280u);
        }
        if ((int)(c.V0) > 0)
        {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 4u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                return;
            }
            c.V0 = 1u;
        }
        // A0 is the caller's argument; zero skips the halfword comparisons and yields 0.
        if (c.A0 == 0u)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V1 = 2147942400u;
        // Each halfword pair is compared, and any mismatch yields 1; the first pair must also be
        // zero for the second pair to be checked.
        c.V1 = ps.ReadU16(c.V1 + 12144u);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU16(c.V0 + 13316u);
        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
            return;
        }
        if (c.V1 != 0u)
        {
            c.V0 = 1u;
            return;
        }
        c.V0 = 1u;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 12146u);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU16(c.V0 + 13318u);
        if (c.V1 != c.V0)
        {
            c.V0 = 1u;
            return;
        }
        // With the second pair equal, zero yields 0 and any other value yields 1 unless it is 4,
        // so both 3 gives 1 and both 4 gives 0.
        if (c.V1 == 0u)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V0 = c.V1 ^ 4u;
        c.V0 = 0u < c.V0 ? 1u : 0u;
    }

    /// <summary>
    /// Walks 128 records spaced 188 bytes apart, reading fields at offsets from -60 up to 0
    /// relative to A0. It stops with V0 set to 1 at the first record that passes every check, or
    /// else ends with V0 set to 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckAllEntitiesValid_tt_002(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A1 = 0u;
        c.A2 = 2097152u;
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25366u;
        while (true)
        {
            // Interrupts are polled once per record, before that record's fields are read.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.A0 - 24u);
            // A record is considered only when the halfwords at -24 and -2 are nonzero and the
            // 2097152 mask bit in the word at -10 is clear.
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.A0 - 2u);
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU32(c.A0 - 10u);
                    c.V0 = c.V0 & c.A2;
                    if (c.V0 == 0u)
                    {
                        // The halfword at -60 is sign-extended; values below -16 fall through
                        // without further checks, as do values of 273 or more, so only -16 through
                        // 272 reach the next test, e.g. -20 is skipped while 100 goes on.
                        c.V1 = (uint)(short)ps.ReadU16(c.A0 - 60u);
                        c.V0 = (int)c.V1 < -16 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = (int)c.V1 < 273 ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = (int)c.V1 < 273 ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                // The halfword at -56 must lie in 0 through 240, and the halfword
                                // at A0 must be below 28672 as a signed value, so a raw 32768
                                // reads as -32768 and passes.
                                c.V1 = (uint)(short)ps.ReadU16(c.A0 - 56u);
                                c.V0 = (int)c.V1 < 241 ? 1u : 0u;
                                if (c.V0 != 0u && (int)(c.V1) >= 0)
                                {
                                    c.V0 = (uint)(short)ps.ReadU16(c.A0);
                                    c.V0 = (int)c.V0 < 28672 ? 1u : 0u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 1u;
                                        return;
                                    }
                                    c.V0 = 1u;
                                }
                            }
                        }
                    }
                }
            }
            c.A1 = c.A1 + 1u;
            // The counter A1 runs from 0 to 127; after the 128th record the loop breaks.
            c.V0 = (int)c.A1 < 128 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 = c.A0 + 188u;
        }
        c.A0 = c.A0 + 188u;
        // Reaching here means no record passed, so V0 is 0.
        c.V0 = 0u;
    }

    /// <summary>
    /// Reads a word and a halfword from two fixed addresses and leaves 0, 1 or 2 in V0; it also
    /// overwrites V1 and, on one path, A0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ServantUnk0_tt_002(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = ps.ReadU32(c.V0 + 29856u);
        // Subtracting 32 and comparing unsigned below 21 accepts exactly 32 through 52: 40 becomes
        // 8 and passes, while 10 wraps to a huge value and fails.
        c.V0 = c.V0 - 32u;
        c.V0 = c.V0 < 21u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 34u;
        }
        else
        {
            c.V0 = 34u;
            c.V1 = 2147745792u;
            // In range, halfword 34 gives 1, 32 gives 0, and anything else gives 2 through the
            // shifted not-equal test, e.g. 33 gives 1 shifted to 2.
            c.V1 = ps.ReadU16(c.V1 - 14584u);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 ^ 32u;
                c.V0 = 1u;
                return;
            }
            c.V0 = c.V1 ^ 32u;
            c.V0 = 0u < c.V0 ? 1u : 0u;
            c.V0 = c.V0 << 1;
            return;
        }
        c.A0 = 2147745792u;
        // Out of range the results for 34 and 32 swap: 34 gives 0, 32 gives 1, and other values
        // still give 2.
        c.A0 = ps.ReadU16(c.A0 - 14584u);
        if (c.A0 == c.V0)
        {
            c.V1 = 32u;
            c.V0 = 0u;
            return;
        }
        c.V1 = 32u;
        if (c.A0 == c.V1)
        {
            c.V0 = 1u;
            return;
        }
        c.V0 = 1u;
        c.V0 = 2u;
    }

}

/// <summary>
/// Registers the overlay's routines by absolute entry address; every key lies between Base and Base
/// plus Size, and each maps to the C# method that runs that routine.
/// </summary>
public sealed class Tt_002DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "tt_002";
    public int LbaStart { get; } = 29402;

    public uint Base { get; } = 0x80170000u;
    public uint Size { get; } = 0xA000u;

    /// <summary>
    /// The dictionary is built once per instance and exposed only as a read-only interface, with
    /// keys listed in ascending address order.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<CpuContext, IMemory>>
    {
        [0x80173994u] = SoTN_tt_002.SetAnimationFrame_tt_002,
        [0x801739C8u] = SoTN_tt_002.unused_39C8,
        [0x801739D0u] = SoTN_tt_002.ExecuteAbilityInitialize_tt_002,
        [0x80173B14u] = SoTN_tt_002.CreateEventEntity_Local,
        [0x80173BD0u] = SoTN_tt_002.SelectAnimationFrame,
        [0x80173D60u] = SoTN_tt_002.CheckForValidAbility,
        [0x801746E8u] = SoTN_tt_002.TT_002_ServantInit,
        [0x80174998u] = SoTN_tt_002.TT_002_UpdateServantDefault,
        [0x80174F0Cu] = SoTN_tt_002.UpdateServantUseLifeApple,
        [0x801753E4u] = SoTN_tt_002.UpdateServantUseHammer,
        [0x80175730u] = SoTN_tt_002.UpdateServantUseUncurse,
        [0x80175A78u] = SoTN_tt_002.UpdateServantUseAntivenom,
        [0x80175DBCu] = SoTN_tt_002.UpdateServantUseElementalResist,
        [0x80176178u] = SoTN_tt_002.UpdateServantUsePotion,
        [0x80176504u] = SoTN_tt_002.UpdateServantAdditionalInit_tt_002,
        [0x80176B6Cu] = SoTN_tt_002.UpdateSubEntityWings,
        [0x80176C98u] = SoTN_tt_002.UpdateServantSitOnShoulder,
        [0x80177380u] = SoTN_tt_002.UpdateServantOfferHint,
        [0x80177958u] = SoTN_tt_002.UpdateEntitySetRoomSpecialState,
        [0x80177AC4u] = SoTN_tt_002.UpdateSubEntityUseLifeApple,
        [0x80177F64u] = SoTN_tt_002.UpdateServantSfxPassthrough_tt_002,
        [0x80177F84u] = SoTN_tt_002.UpdateSubEntityUseItem,
        [0x8017865Cu] = SoTN_tt_002.ServantUpdateAnim_tt_002,
        [0x80178804u] = SoTN_tt_002.DestroyEntity_tt_002,
        [0x80178870u] = SoTN_tt_002.AccumulateTowardZero_tt_002,
        [0x801788A8u] = SoTN_tt_002.SearchForEntityInRange_tt_002,
        [0x80178928u] = SoTN_tt_002.CalculateAngleToEntity_tt_002,
        [0x8017896Cu] = SoTN_tt_002.StepAngleTowards_tt_002,
        [0x801789E0u] = SoTN_tt_002.CalculateDistance_tt_002,
        [0x80178A30u] = SoTN_tt_002.ProcessSfxState_tt_002,
        [0x80178B68u] = SoTN_tt_002.func_80178B68,
        [0x80178BCCu] = SoTN_tt_002.func_80178BCC,
        [0x80178BE8u] = SoTN_tt_002.func_80178BE8,
        [0x80178C08u] = SoTN_tt_002.ProcessEvent_tt_002,
        [0x80178FDCu] = SoTN_tt_002.CreateEventEntity_tt_002,
        [0x80179098u] = SoTN_tt_002.IsMovementAllowed_tt_002,
        [0x801791B0u] = SoTN_tt_002.CheckAllEntitiesValid_tt_002,
        [0x8017925Cu] = SoTN_tt_002.ServantUnk0_tt_002,
    };
}
