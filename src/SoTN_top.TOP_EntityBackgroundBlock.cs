/*
 * Four routines that update game entities held in emulated memory. Each takes the entity address
 * in c.A0, reads and writes fixed byte offsets of that record through PSMemory, and returns any
 * result in c.V0. Three of them run a small state machine keyed on the halfword at entity +44,
 * calling InitializeEntity_top with a per-routine data address while it is zero; two of them pick
 * a table row with the halfword at +48. TOP_EntityLockCamera uses PlayerIsWithinHitbox_top to test
 * the entity's box against halfwords at a fixed global address, then eases four words in a shared
 * global block toward per-row targets over several calls. The routines other than the hitbox test
 * reserve a 32-byte frame below c.SP, save the S values they reuse and c.RA there, and reload them
 * before returning.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_top
{
    /// <summary>
    /// Background block entity (TOP variant)
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TOP_EntityBackgroundBlock(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 32-byte frame; S1 and S0 are saved at +20 and +16 and RA at +24, and reloaded
        // from the same slots at the end, because S1 and S0 are reused to hold the entity and the
        // table row.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // S1 holds the entity for the whole routine; the halfword at +48 is the row index and the
        // halfword at +44 is the step tested below.
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.A0 = mem.ReadU16(c.S1 + 44u);
        // Shift by 2, add the original, shift by 2 again gives index*20, the row size: index 3
        // gives offset 60, so the row starts 2684 bytes past the fixed base.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 2624u;
        // Both branches put the same row address in S0, so it is set before the shared animation
        // call; only step zero runs the setup.
        if (c.A0 != 0u) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            // Setup runs only while the step halfword is zero: InitializeEntity_top gets a fixed
            // data address, then the row's fields are copied into the entity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2536u;
            c.RA = 2149223552u;
            InitializeEntity_top(c, m);
            // Row layout as copied: halfwords at 0, 2, 4 and 6 go to entity +84, +36, +90 and +22;
            // bytes at 8 and 10 go to +25 and +24; row bytes 9 and 11 are not read.
            c.V0 = mem.ReadU16(c.S0);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 4u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 8u);
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 10u);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            // The word at row +12 overwrites entity +52 only when nonzero, so a zero in the row
            // keeps whatever +52 holds after initialization.
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if (c.V0 != 0u) {
                mem.WriteU32(c.S1 + 52u, c.V0);
            }
        }
        // On every call, whatever the step, the word at row +16 goes in A0 and the entity in A1 to
        // AnimateEntity_top.
        c.A0 = mem.ReadU32(c.S0 + 16u);
        c.A1 = c.S1;
        c.RA = 2149223656u;
        AnimateEntity_top(c, m);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// PlayerIsWithinHitbox (TOP variant)
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerIsWithinHitbox_top(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;

        // X axis
        c.V0 = 2147942400u;
        // X test: the halfword at fixed address +13274 minus the entity's halfword at +2,
        // truncated to signed 16 bits, so the distance wraps; values 10 and 65530 give -65520,
        // whose low 16 bits are 16.
        c.V0 = mem.ReadU16(c.V0 + 13274u);
        c.V1 = mem.ReadU16(c.A0 + 2u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The absolute value is taken, then sign-extended to 16 bits again before the compare.
        if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; }
        c.V0 = c.V0 << 16;
        // The byte at +70 is the half-width; the entity is rejected only when it is strictly less
        // than the distance, so a distance of 20 passes with +70 = 20 and fails with 19.
        c.V1 = mem.ReadU8(c.A0 + 70u);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        // Returns 0 in V0 without testing Y.
        if (c.V1 != 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;

        // Y axis
        c.V1 = 2147942400u;
        // Y test mirrors X with the halfword at +13278, the entity's +6 and the half-height byte
        // at +71.
        c.V1 = mem.ReadU16(c.V1 + 13278u);
        c.V0 = mem.ReadU16(c.A0 + 6u);
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 < 0) { c.V1 = 0u - c.V1; }
        c.V1 = c.V1 << 16;
        c.V0 = mem.ReadU8(c.A0 + 71u);
        c.V1 = (uint)((int)c.V1 >> 16);
        // V0 ends as 1 when the Y distance is at most the byte at +71, so the result is 1 only
        // when both axes are in range.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V0 = c.V0 ^ 1u;
    }

    /// <summary>
    /// EntityLockCamera (TOP variant)
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TOP_EntityLockCamera(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1, S2 and RA, reloaded in the same slots before
        // returning.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        // S2 points at a global block at +12420 from the fixed base; its halfwords at +10 and +14
        // are read as current values, and its words at +60, +64, +68 and +72 are the four values
        // this routine sets and eases.
        c.S2 = 2147942400u;
        c.S2 = c.S2 + 12420u;
        // While +48 is zero, the function pointer stored at a fixed address is called through
        // Dispatcher.Call with 14 and 0; a nonzero return changes +48 to 3.
        if (c.V0 != 0u) {
            c.A0 = 14u;
        } else {
            c.A0 = 14u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272u);
            c.A1 = 0u;
            c.RA = 2149223876u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
        }
        // If +48 is 1, the same call with the same arguments changes it to 4 on a nonzero return;
        // a 3 just set above is not 1, so at most one rewrite happens per call.
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            c.A0 = 14u;
        } else {
            c.A0 = 14u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272u);
            c.A1 = 0u;
            c.RA = 2149223924u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
        }
        // The current +48 value goes in A1 to SoTN_main.FntPrint with a fixed address in A0.
        c.A1 = mem.ReadU16(c.S0 + 48u);
        c.A0 = 2149253120u;
        c.A0 = c.A0 - 30488u;
        c.RA = 2149223956u;
        SoTN_main.FntPrint(c, m);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // S1 keeps the +48 row index for the table lookups below.
        c.S1 = mem.ReadU16(c.S0 + 48u);
        // Setup while the step halfword at +44 is zero: sets +60 to 1 and sizes the box from two
        // byte tables indexed by the row.
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2524u;
            c.RA = 2149223988u;
            InitializeEntity_top(c, m);
            c.V0 = 1u;
            c.V1 = c.S1 & 0xFFFFu;
            mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // The byte at +2720+row picks the box shape: zero gives +124 = 0, +70 fixed at 20 and
            // +71 from the byte at +2712+row; nonzero stores that byte in +124, fixes +71 at 20
            // and takes +70 from the +2712 table. Row bytes 1 and 48 give +124 = 1, +70 = 48, +71
            // = 20.
            c.V0 = mem.ReadU8(c.At + 2720u);
            if (c.V0 == 0u) {
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                c.V0 = 20u;
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 2712u);
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            } else {
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU8(c.At + 2712u);
                c.V0 = 20u;
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
                mem.WriteU8(c.S0 + 70u, (byte)c.V1);
            }
            // +136 is set to 2, a value the side computation below never yields (only 0 or 4), so
            // the first entry into the box always applies the row's targets.
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
        }
        c.A0 = c.S0;
        c.RA = 2149224096u;
        PlayerIsWithinHitbox_top(c, m);
        // Leaving the box also resets +136 to 2, so re-entering on either side applies the targets
        // again.
        if (c.V0 == 0u) {
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
        } else {
            c.V0 = 2u;
            c.RA = 2149224112u;
            // GetSideToPlayer_top's result in V0 is reduced to 0 or 4: bit 1 shifted left once
            // when +124 is nonzero, bit 0 shifted left twice otherwise.
            GetSideToPlayer_top(c, m);
            c.V1 = mem.ReadU16(c.S0 + 124u);
            if (c.V1 != 0u) {
                c.V0 = c.V0 & 0x0002u;
                c.A0 = c.V0 << 1;
            } else {
                c.V0 = c.V0 & 0x0001u;
                c.A0 = c.V0 << 2;
            }
            c.V1 = mem.ReadU16(c.S0 + 136u);
            c.V0 = c.A0 & 0xFFFFu;
            // Nothing changes while the side matches the one stored in +136.
            if (c.V0 == c.V1) {
                c.V0 = c.S1 << 3;
            } else {
                c.V0 = c.S1 << 3;
                // Each row has eight halfwords from +2728: four for side 0, then four for side 4.
                // Row 2 on side 4 gives 4 + 16 = 20 halfwords, byte offset 40, so V1 is base +
                // 2768.
                c.S1 = c.A0 + c.V0;
                c.V0 = c.S1 & 0xFFFFu;
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 2728u;
                c.V1 = c.V0 + c.V1;
                c.V0 = 16u;
                // Stores the new side, clears the pending-bit mask at +126 and starts a 16-call
                // countdown at +138.
                mem.WriteU16(c.S0 + 136u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 126u, (ushort)0);
                mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                // First value, compared with the global halfword at +10: if it differs and +124 is
                // nonzero, bit 0 is set and word +60 takes the current value so it can be eased;
                // otherwise +60 takes the target at once. The target is kept at +128 either way.
                c.S1 = mem.ReadU16(c.S2 + 10u);
                c.V0 = mem.ReadU16(c.V1);
                c.A0 = c.S1 & 0xFFFFu;
                if (c.A0 != c.V0) {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 60u, c.A0);
                    } else {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 60u, c.V0);
                    }
                } else {
                    mem.WriteU32(c.S2 + 60u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
                // Second value uses the global halfword at +14 minus 4, eased with bit 1 only when
                // +124 is zero; its target is kept at +130.
                c.V0 = mem.ReadU16(c.S2 + 14u);
                c.V1 = c.V1 + 2u;
                c.A0 = c.V0 - 4u;
                c.V0 = mem.ReadU16(c.V1);
                c.A1 = c.A0 & 0xFFFFu;
                if (c.A1 != c.V0) {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 0x0002u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 64u, c.A1);
                    } else {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 64u, c.V0);
                    }
                } else {
                    mem.WriteU32(c.S2 + 64u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                // Third value compares the +10 value plus 256, eased with bit 2 when +124 is
                // nonzero, target at +132; with +10 = 100 and a target of 400, 356 differs from
                // 400 and easing starts at 356.
                c.S1 = c.S1 + 256u;
                mem.WriteU16(c.S0 + 130u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);
                c.A1 = c.S1 & 0xFFFFu;
                if (c.A1 != c.V0) {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 0x0004u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 68u, c.A1);
                    } else {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 68u, c.V0);
                    }
                } else {
                    mem.WriteU32(c.S2 + 68u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                // Fourth value compares the +14 value minus 4 plus 256, eased with bit 3 when +124
                // is zero, target at +134.
                c.A0 = c.A0 + 256u;
                mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);
                c.A0 = c.A0 & 0xFFFFu;
                if (c.A0 != c.V0) {
                    c.V0 = mem.ReadU16(c.S0 + 124u);
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 | 0x0008u;
                        mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                        mem.WriteU32(c.S2 + 72u, c.A0);
                    } else {
                        c.V0 = mem.ReadU16(c.V1);
                        mem.WriteU32(c.S2 + 72u, c.V0);
                    }
                } else {
                    mem.WriteU32(c.S2 + 72u, c.V0);
                }
                c.V0 = mem.ReadU16(c.V1);
                mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            }
        }
        // While any bit of +126 is set, each call decrements the countdown; this also runs in the
        // call that set it, so calls 1 to 15 step and call 16 snaps, and a gap over 15 × 2 = 30 is
        // closed by the snap.
        c.V0 = mem.ReadU16(c.S0 + 126u);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S0 + 138u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            // Countdown reached zero: all four words take their sign-extended targets and the mask
            // is cleared, ending any easing still running.
            if (c.V0 == 0u) {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128u);
                mem.WriteU32(c.S2 + 60u, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 130u);
                mem.WriteU32(c.S2 + 64u, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 132u);
                mem.WriteU32(c.S2 + 68u, c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 134u);
                mem.WriteU32(c.S2 + 72u, c.V0);
                mem.WriteU16(c.S0 + 126u, (ushort)0);
            } else {
                // Easing for word +60: diff = target - current; adding the sign bit before halving
                // rounds the half toward zero, and shifting left 15 then arithmetically right 16
                // keeps it as signed 16 bits.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 128u);
                c.A0 = mem.ReadU32(c.S2 + 60u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A nonzero half moves the word 2 toward the target; a zero half (diff -1, 0 or 1)
                // sets it to the target and clears bit 0. From 356 toward 400 it steps to 358; at
                // 398 the diff 2 halves to 1 and the step lands on 400.
                if (c.V0 != 0u) {
                    if ((int)c.V0 > 0) {
                        c.V0 = c.A0 + 2u;
                    } else {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 60u, c.V0);
                } else {
                    mem.WriteU32(c.S2 + 60u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xFFFEu;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
                // Same easing for +64 against +130, clearing bit 1; words not being eased already
                // equal their target, so they are only rewritten with it.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 130u);
                c.A0 = mem.ReadU32(c.S2 + 64u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 > 0) {
                        c.V0 = c.A0 + 2u;
                    } else {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 64u, c.V0);
                } else {
                    mem.WriteU32(c.S2 + 64u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xFFFDu;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
                // Same easing for +68 against +132, clearing bit 2.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 132u);
                c.A0 = mem.ReadU32(c.S2 + 68u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 > 0) {
                        c.V0 = c.A0 + 2u;
                    } else {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 68u, c.V0);
                } else {
                    mem.WriteU32(c.S2 + 68u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xFFFBu;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
                // Same easing for +72 against +134, clearing bit 3.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 134u);
                c.A0 = mem.ReadU32(c.S2 + 72u);
                c.V0 = c.A1 - c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 15;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u) {
                    if ((int)c.V0 > 0) {
                        c.V0 = c.A0 + 2u;
                    } else {
                        c.V0 = c.A0 - 2u;
                    }
                    mem.WriteU32(c.S2 + 72u, c.V0);
                } else {
                    mem.WriteU32(c.S2 + 72u, c.A1);
                    c.V0 = mem.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 & 0xFFF7u;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
            }
        }
        // The word at +60 goes in A1 to SoTN_main.FntPrint with another fixed address in A0.
        c.A1 = mem.ReadU32(c.S2 + 60u);
        c.A0 = 2149253120u;
        c.A0 = c.A0 - 30472u;
        c.RA = 2149225012u;
        SoTN_main.FntPrint(c, m);
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// func_us_801A9250 (TOP variant)
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801A9250_top(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 32-byte frame and saves S0, S1 and RA, reloaded before returning.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        // Prints the step halfword at +44, then the signed halfword at fixed address +13274, the
        // same halfword PlayerIsWithinHitbox_top uses for its X test.
        c.A1 = mem.ReadU16(c.S0 + 44u);
        c.A0 = 2149253120u;
        c.A0 = c.A0 - 30460u;
        c.RA = 2149225080u;
        SoTN_main.FntPrint(c, m);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 13274u;
        c.A1 = (uint)(short)mem.ReadU16(c.S1);
        c.A0 = 2149253120u;
        c.A0 = c.A0 - 30448u;
        c.RA = 2149225108u;
        SoTN_main.FntPrint(c, m);
        // Step 1: while that halfword, read signed, is below 8 (65535 counts as -1), the
        // dispatched pointer is called with 14 and 0 on each call.
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)(short)mem.ReadU16(c.S1);
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            c.A0 = 14u;
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14272u);
                c.A1 = 0u;
                c.RA = 2149225232u;
                Dispatcher.Call(c, m, c.V0);
                // Only a zero return acts here: it writes 32768 and 10 to two global words, adds 4
                // to the word at +12464, subtracts 1024 from a word in another fixed block and
                // advances the step to 2.
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.A0 = 2147942400u;
                    c.A0 = c.A0 + 12464u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = mem.ReadU32(c.A0);
                    c.V1 = 10u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V1);
                    c.V0 = c.V0 + 4u;
                    mem.WriteU32(c.A0, c.V0);
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU32(c.V0 + 29680u);
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 - 1024u;
                    c.V1 = c.V1 + 1u;
                    c.At = 2148073472u;
                    mem.WriteU32(c.At + 29680u, c.V0);
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                }
            }
        } else {
            // Steps are unsigned halfwords, so below 2 here means step 0, which calls
            // InitializeEntity_top with the same data address as TOP_EntityBackgroundBlock; this
            // routine itself does not advance step 0.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2536u;
                    c.RA = 2149225184u;
                    InitializeEntity_top(c, m);
                }
            } else {
                c.V0 = 2u;
                // Step 2 rewrites 32768 and 10 to the two global words on every call; any step
                // above 2 does nothing.
                if (c.V1 == c.V0) {
                    c.V0 = 32768u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 10u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V0);
                } else {
                    c.V0 = 32768u;
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
