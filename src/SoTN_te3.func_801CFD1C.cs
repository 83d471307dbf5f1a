#nullable enable

using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_te3 {
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
    /// <summary>
    /// Runs once per frame for the entity passed in A0, which stays in S2 throughout. RA and S0-S5
    /// are saved in a 176-byte frame, and SP+16..SP+115 holds a rect and a DRAWENV copy. Every path
    /// ends at block_96, which restores these registers. Paths that jump there directly skip the
    /// hitbox update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CFD1C(CpuContext c, IMemory m) {
        // This throws InvalidCastException if m is not a PSMemory.
        var ps = (PSMemory)m;
        c.SP = (uint)(c.SP - 176ul);
        ps.WriteU32(c.SP + 152u, c.S2);
        c.S2 = c.A0;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 10720u);
        c.V1 = 262144u;
        ps.WriteU32(c.SP + 168u, c.RA);
        ps.WriteU32(c.SP + 164u, c.S5);
        ps.WriteU32(c.SP + 160u, c.S4);
        ps.WriteU32(c.SP + 156u, c.S3);
        ps.WriteU32(c.SP + 148u, c.S1);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0u) {
            ps.WriteU32(c.SP + 144u, c.S0);
        } else {
            ps.WriteU32(c.SP + 144u, c.S0);
            // While global bit 0x40000 is set, any state below 9 is passed to func_801BEB38 as 9.
            // States 9, 10 and 255 are left alone.
            c.V0 = ps.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 < 9 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = 9u;
                c.RA = 2149383536u;
                func_801BEB38(c, m);
            }
        }
        // Flag 0x100 at +52 sends any state below 10 to func_801BEB38 as 10, and +60 is cleared
        // first. Because this runs after the check for 9, 10 is passed last when both apply.
        c.V0 = ps.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 < 10 ? 1u : 0u;
            if (c.V0 != 0u) {
                ps.WriteU16(c.S2 + 60u, (ushort)(0u));
                c.A0 = 10u;
                c.RA = 2149383588u;
                func_801BEB38(c, m);
            }
        }
        // +130 is a signed countdown that only moves while nonzero. State 7 loads it with 384, and
        // state 3 passes 7 once it reaches 0.
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 130u);
        if (c.V0 == 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1u;
            ps.WriteU16(c.S2 + 130u, (ushort)(c.V0));
        }
        // This dispatches on the state at +44. Only 0, 1, 2, 3, 5, 6, 7, 9, 10 and 255 have
        // handlers; any other value, such as 4 or 8, gets only the hitbox update.
        c.V1 = ps.ReadU16(c.S2 + 44u);
        c.V0 = 5u;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 6 ? 1u : 0u;
            goto block_67;
        } else {
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 < 2 ? 1u : 0u;
                    goto block_31;
                }
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto block_94;
                    }
                    goto block_32;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto block_42;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto block_94;
                }
                goto block_53;
            }
            c.V0 = 9u;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 10 ? 1u : 0u;
                goto block_79;
            }
            c.V0 = c.V1 < 10 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                if (c.V1 == c.V0) {
                    c.V0 = 7u;
                    goto block_76;
                }
                c.V0 = 7u;
                if (c.V1 != c.V0) {
                    goto block_94;
                }
                goto block_77;
            }
            c.V0 = 10u;
            if (c.V1 == c.V0) {
                c.V0 = 255u;
                goto block_87;
            }
            c.V0 = 255u;
            if (c.V1 != c.V0) {
                goto block_94;
            }
            goto block_90;
        }
        block_32:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2624u;
        c.RA = 2149383784u;
        TE3_InitializeEntity(c, m);
        c.A0 = 57u;
        c.A1 = c.S2 + 188u;
        // The companion entity (id 57) goes into the slot at +188. State 7 writes its state and
        // step, and state 10 destroys it.
        c.RA = 2149383796u;
        TE3_CreateEntityFromCurrentEntity(c, m);
        c.V0 = ps.ReadU16(c.S2 + 62u);
        // This halves +62, rounding toward zero: the sign bit is added before the arithmetic
        // shift, so -7 gives -3, not -4. State 2 compares +62 against this half.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16(c.S2 + 136u, (ushort)(c.V1));
        // State 0 falls into the state 1 check in the same frame.
        block_31:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8868u;
        c.RA = 2149383844u;
        TE3_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto block_94;
        }
        c.RA = 2149383864u;
        TE3_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        goto block_89;
        // Step 0 arms a 64-frame timer at +128. If +62 is below the half stored at +136, the
        // entity faces the player and the timer is cut to 32.
        block_42:
        c.V0 = ps.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u) {
            c.V0 = 64u;
        } else {
            c.V0 = 64u;
            ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 46u);
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 62u);
            c.A0 = (uint)(short)ps.ReadU16(c.S2 + 136u);
            c.V0 = c.V0 + 1u;
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
            } else {
                ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                c.RA = 2149383936u;
                TE3_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                c.V0 = 32u;
                ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            }
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8928u;
        c.A1 = c.S2;
        c.RA = 2149383972u;
        TE3_AnimateEntity(c, m);
        c.V0 = ps.ReadU16(c.S2 + 128u);
        c.V1 = (uint)(short)ps.ReadU16(c.S2 + 62u);
        c.A0 = (uint)(short)ps.ReadU16(c.S2 + 136u);
        // The decremented timer is written on both branches, and the code below uses it. With +62
        // below half, facing tracks the player every frame and 5 is passed when the timer reaches
        // 0.
        c.V0 = c.V0 - 1u;
        c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
        if (c.V1 == 0u) {
            ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        } else {
            ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            c.RA = 2149384008u;
            TE3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 ^ 1u;
            if (c.V1 != 0u) {
                ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                goto block_94;
            }
            ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
            c.A0 = 5u;
            c.RA = 2149384036u;
            func_801BEB38(c, m);
            goto block_94;
        }
        // At a count of 32 the facing flag at +20 flips. Whenever it equals the side value from
        // TE3_GetSideToPlayer, 3 is passed. When the timer runs out, the step returns to 0 and the
        // cycle restarts at 64.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 32u;
        if (c.V0 == c.V1) {
            c.V0 = ps.ReadU16(c.S2 + 20u);
            c.V0 = c.V0 ^ 1u;
            ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        }
        c.S0 = ps.ReadU16(c.S2 + 20u);
        c.RA = 2149384092u;
        TE3_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        if (c.S0 == c.V0) {
            c.A0 = 3u;
            c.RA = 2149384116u;
            func_801BEB38(c, m);
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
        if (c.V0 != 0u) {
            goto block_94;
        }
        ps.WriteU16(c.S2 + 46u, (ushort)(0u));
        goto block_94;
        block_53:
        c.V1 = ps.ReadU16(c.S2 + 46u);
        c.V0 = c.V1 < 7 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto block_94;
        }
        c.V0 = c.V1 << 2;
        // The step indexes a table of code addresses, 4 bytes per entry. Steps 7 and above do
        // nothing.
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At - 27820u);
        switch (c.V0) {
            case 2149384184u: goto block_55;
            case 2149384248u: goto block_57;
            case 2149384280u: goto block_59;
            case 2149384352u: goto block_61;
            case 2149384460u: goto block_62;
            case 2149384640u: goto block_65;
            case 2149384688u: goto block_66;
            default: {
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
        block_55:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8984u;
        c.A1 = c.S2;
        c.RA = 2149384200u;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            c.A0 = 1u;
            goto block_94;
        }
        c.A0 = 1u;
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)ps.ReadU16(c.V1 + 11074u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 - 32u;
        // +156 holds +6 plus the global halfword minus 32. Later steps compare against it and move
        // +6 one unit per frame until the difference is 0.
        ps.WriteU32(c.S2 + 156u, c.V0);
        c.RA = 2149384240u;
        Dispatcher.Call(c, m, 2149313368u);
        goto block_94;
        block_57:
        c.V0 = 4294705152u;
        // +12 starts at -262144 (0xFFFC0000) and gains 12288 per frame, so it turns positive on
        // the 22nd frame.
        ps.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = ps.ReadU16(c.S2 + 46u);
        c.V1 = 26u;
        ps.WriteU32(c.S2 + 8u, 0u);
        ps.WriteU16(c.S2 + 86u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        block_59:
        c.RA = 2149384288u;
        func_801BE058(c, m);
        c.V0 = ps.ReadU32(c.S2 + 12u);
        c.A0 = (uint)(short)ps.ReadU16(c.S2 + 6u);
        c.A1 = c.V0 + 12288u;
        ps.WriteU32(c.S2 + 12u, c.A1);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 11074u);
        c.V1 = ps.ReadU32(c.S2 + 156u);
        c.S3 = c.A0 + c.V0;
        c.S3 = c.S3 - c.V1;
        // The step ends once the difference reaches 0 or below, or once +12 turns positive,
        // whichever comes first.
        if ((int)c.S3 > 0 && (int)c.A1 <= 0) {
            goto block_94;
        }
        c.V0 = ps.ReadU16(c.S2 + 46u);
        c.V0 = c.V0 + 1u;
        goto block_86;
        block_61:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8972u;
        c.A1 = c.S2;
        c.RA = 2149384368u;
        TE3_AnimateEntity(c, m);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)ps.ReadU16(c.V1 + 11074u);
        c.A0 = ps.ReadU32(c.S2 + 156u);
        c.S3 = c.V0 + c.V1;
        c.S3 = c.S3 - c.A0;
        // At a difference of 0, a 128-frame timer is armed, +12 is zeroed and the step advances.
        // Otherwise +6 moves one unit toward the target.
        if (c.S3 == 0u) {
            c.V1 = ps.ReadU16(c.S2 + 46u);
            c.V0 = 128u;
            ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
            ps.WriteU32(c.S2 + 12u, 0u);
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V1));
            goto block_94;
        }
        if ((int)c.S3 < 0) {
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            goto block_94;
        }
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S2 + 6u, (ushort)(c.V0));
        goto block_94;
        block_62:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8972u;
        c.A1 = c.S2;
        c.RA = 2149384476u;
        TE3_AnimateEntity(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8860u;
        c.RA = 2149384492u;
        TE3_UnkCollisionFunc2(c, m);
        c.S5 = c.V0;
        c.V0 = c.S5 & 0x80u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S2 + 20u);
            c.V0 = c.V0 ^ 1u;
            ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        }
        // Bit 0x80 from TE3_UnkCollisionFunc2 flips facing first. +8 is then 0xC000 (49152) when
        // facing is set, and -49152 (0xFFFF4000) otherwise.
        c.V0 = ps.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
            c.V0 = 49152u;
        } else {
            c.V0 = 49152u;
            c.V0 = 4294901760u;
            c.V0 = c.V0 | 16384u;
        }
        ps.WriteU32(c.S2 + 8u, c.V0);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 130u);
        if (c.V0 == 0u) {
            c.A0 = 7u;
            c.RA = 2149384576u;
            func_801BEB38(c, m);
            c.V0 = 1u;
            ps.WriteU8(c.S2 + 133u, (byte)(c.V0));
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
        if (c.V0 != 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 1u;
            // This compares the whole collision result with 1, not just bit 0.
            if (c.S5 != c.V0) {
                goto block_94;
            }
            c.A0 = 5u;
            c.RA = 2149384620u;
            Dispatcher.Call(c, m, 2149313368u);
            goto block_94;
        }
        c.V0 = c.V1 - 1u;
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        goto block_94;
        block_65:
        c.V0 = 28u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8868u;
        ps.WriteU16(c.S2 + 86u, (ushort)(c.V0));
        c.RA = 2149384660u;
        TE3_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto block_94;
        }
        c.A0 = 6u;
        c.RA = 2149384680u;
        Dispatcher.Call(c, m, 2149313368u);
        goto block_94;
        block_66:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9000u;
        c.A1 = c.S2;
        c.RA = 2149384704u;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            goto block_94;
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 130u);
        if (c.V0 != 0u) {
            goto block_89;
        }
        c.A0 = 7u;
        c.RA = 2149384736u;
        func_801BEB38(c, m);
        ps.WriteU8(c.S2 + 133u, (byte)(0u));
        goto block_94;
        block_67:
        c.V1 = ps.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto block_94;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto block_73;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto block_94;
                }
                goto block_75;
            }
            // +8 becomes 0x1C000 (114688), or -114688 when facing is 0. +12 becomes -327680, which
            // turns positive on the 27th frame at 12288 per frame. Step 1 runs in the same frame.
            c.V0 = ps.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) {
                c.V0 = 65536u;
            } else {
                c.V0 = 65536u;
                c.V0 = c.V0 | 49152u;
                goto block_70;
            }
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 16384u;
            block_70:
            ps.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = 4294639616u;
            ps.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 46u);
            c.V1 = 26u;
            ps.WriteU16(c.S2 + 86u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        c.RA = 2149384884u;
        func_801BE058(c, m);
        c.V0 = ps.ReadU32(c.S2 + 12u);
        c.V0 = c.V0 + 12288u;
        if ((int)c.V0 <= 0) {
            ps.WriteU32(c.S2 + 12u, c.V0);
            goto block_94;
        }
        ps.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = ps.ReadU16(c.S2 + 46u);
        // +132 cycles 2, 1, 0 over successive times +12 turns positive. At 0 it is reloaded with
        // 2, otherwise it is decremented, and the step advances either way.
        c.V1 = ps.ReadU8(c.S2 + 132u);
        c.V0 = c.V0 + 1u;
        if (c.V1 != 0u) {
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        } else {
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
            c.V0 = 2u;
            ps.WriteU8(c.S2 + 132u, (byte)(c.V0));
            goto block_94;
        }
        c.V0 = ps.ReadU8(c.S2 + 132u);
        c.V0 = c.V0 - 1u;
        ps.WriteU8(c.S2 + 132u, (byte)(c.V0));
        goto block_94;
        block_73:
        c.V0 = 28u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8868u;
        ps.WriteU16(c.S2 + 86u, (ushort)(c.V0));
        c.RA = 2149384976u;
        TE3_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto block_94;
        }
        c.A0 = 3u;
        c.RA = 2149384996u;
        Dispatcher.Call(c, m, 2149313368u);
        goto block_94;
        block_75:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9000u;
        c.A1 = c.S2;
        c.RA = 2149385020u;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            goto block_94;
        }
        c.RA = 2149385036u;
        TE3_GetSideToPlayer(c, m);
        c.A0 = 0u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        ps.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        c.RA = 2149385056u;
        Dispatcher.Call(c, m, 2149313368u);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 130u);
        if (c.V0 == 0u) {
            c.A0 = 7u;
            c.RA = 2149385080u;
            func_801BEB38(c, m);
            ps.WriteU8(c.S2 + 133u, (byte)(0u));
        }
        // The distance check runs after the +130 check, so when both apply, 6 is passed after 7.
        c.RA = 2149385092u;
        TE3_GetDistanceToPlayerX(c, m);
        c.V0 = (int)c.V0 < 72 ? 1u : 0u;
        if (c.V0 == 0u) {
            goto block_94;
        }
        c.A0 = 6u;
        c.RA = 2149385112u;
        func_801BEB38(c, m);
        goto block_94;
        block_76:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8884u;
        c.A1 = c.S2;
        c.RA = 2149385136u;
        TE3_AnimateEntity(c, m);
        goto block_83;
        block_77:
        c.V1 = ps.ReadU16(c.S2 + 46u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto block_94;
            }
            goto block_80;
        }
        c.V0 = 2u;
        // 232 and 234 are 188+44 and 188+46, the state and step of the entity at +188 created in
        // state 0. Its offsets 80 and 82 are cleared too.
        ps.WriteU16(c.S2 + 232u, (ushort)(c.V0));
        c.V0 = ps.ReadU16(c.S2 + 46u);
        c.V1 = 128u;
        ps.WriteU16(c.S2 + 234u, (ushort)(0u));
        ps.WriteU16(c.S2 + 268u, (ushort)(0u));
        ps.WriteU16(c.S2 + 270u, (ushort)(0u));
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        block_80:
        c.V0 = ps.ReadU8(c.S2 + 133u);
        if (c.V0 != 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8972u;
            c.A1 = c.S2;
            c.RA = 2149385248u;
            TE3_AnimateEntity(c, m);
        }
        c.V0 = ps.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.A0 = 2u;
            goto block_94;
        }
        c.A0 = 2u;
        c.V0 = 384u;
        // +130 = 384 starts a 384-frame countdown. With +133 set, 3 is passed after 2, and the
        // step is then written as 5. Because this write comes after the call, 5 is what +46 holds
        // at frame end.
        ps.WriteU16(c.S2 + 130u, (ushort)(c.V0));
        c.RA = 2149385288u;
        func_801BEB38(c, m);
        c.V0 = ps.ReadU8(c.S2 + 133u);
        if (c.V0 == 0u) {
            goto block_94;
        }
        c.A0 = 3u;
        c.RA = 2149385312u;
        func_801BEB38(c, m);
        c.V0 = 5u;
        ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        goto block_94;
        block_79:
        c.V1 = ps.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto block_94;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto block_94;
                }
                goto block_82;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8868u;
            c.RA = 2149385400u;
            TE3_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto block_94;
            }
            c.V0 = ps.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto block_86;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8948u;
        c.A1 = c.S2;
        c.RA = 2149385440u;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            goto block_94;
        }
        c.A0 = 2u;
        c.RA = 2149385456u;
        Dispatcher.Call(c, m, 2149313368u);
        goto block_94;
        block_82:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8964u;
        c.A1 = c.S2;
        c.RA = 2149385480u;
        TE3_AnimateEntity(c, m);
        // Step 2 keeps animating while global bit 0x40000 is still set, and passes 2 only once it
        // clears.
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 10720u);
        c.V1 = 262144u;
        c.V0 = c.V0 & c.V1;
        block_83:
        if (c.V0 != 0u) {
            goto block_94;
        }
        block_89:
        c.A0 = 2u;
        c.RA = 2149385512u;
        func_801BEB38(c, m);
        goto block_94;
        block_87:
        c.V1 = ps.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto block_94;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto block_93;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto block_94;
                }
                goto block_91;
            }
            c.A0 = c.S2 + 188u;
            c.RA = 2149385596u;
            TE3_DestroyEntity(c, m);
            // +86 values 13..22 are reset to 1. The unsigned subtract wraps values below 13, so
            // they fail the test.
            c.V0 = ps.ReadU16(c.S2 + 86u);
            c.V0 = c.V0 - 13u;
            c.V0 = c.V0 < 10 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = 4u;
            } else {
                c.A0 = 4u;
                c.V0 = 1u;
                ps.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            }
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14668u);
            c.A1 = 8u;
            c.RA = 2149385648u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // -1 means no index was returned. The state then goes back to 0 and the frame ends
            // without the hitbox update. Next frame reruns initialisation, which recreates the
            // entity at +188 destroyed above.
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                ps.WriteU16(c.S2 + 44u, (ushort)(0u));
                goto block_96;
            }
            c.V0 = c.V0 + c.A0;
            // This multiplies the index by 52: ((2i+i)*4+i)*4 = 52i, so records are 52 bytes
            // apart. For example, index 3 gives base+156.
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            ps.WriteU32(c.S2 + 100u, c.A0);
            ps.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14600u);
            c.A0 = c.S0;
            c.RA = 2149385748u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            // A zero result ends in self-destruction through block_88. A nonzero result is the
            // target passed to SetDrawEnv below.
            if (c.T1 == 0u) {
                c.V0 = 7u;
                goto block_88;
            }
            c.V0 = 7u;
            ps.WriteU8(c.S0 + 7u, (byte)(c.V0));
            c.V0 = 15u;
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.A3 = c.SP + 24u;
            } else {
                c.A3 = c.SP + 24u;
                c.V0 = 19u;
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            }
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15820u);
            ps.WriteU16(c.S0 + 50u, (ushort)(0u));
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            // This copies 92 bytes from the template (global pointer + 4) to SP+24: five 16-byte
            // rounds in the loop, then 12 more bytes after it. 92 bytes is the size of a libgpu
            // DRAWENV, the struct SetDrawEnv reads.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2);
                c.V1 = ps.ReadU32(c.A2 + 4u);
                c.A0 = ps.ReadU32(c.A2 + 8u);
                c.A1 = ps.ReadU32(c.A2 + 12u);
                ps.WriteU32(c.A3, c.V0);
                ps.WriteU32(c.A3 + 4u, c.V1);
                ps.WriteU32(c.A3 + 8u, c.A0);
                ps.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A2 + 4u);
            c.A0 = ps.ReadU32(c.A2 + 8u);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.A3 + 4u, c.V1);
            ps.WriteU32(c.A3 + 8u, c.A0);
            c.S1 = 1u;
            // Byte 24 of the copy is the DRAWENV isbg flag, so this first pass clears the
            // background. The second pass writes 0 here and 0 to dtd at byte 22.
            ps.WriteU8(c.SP + 48u, (byte)(c.S1));
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.S3 = 256u;
            } else {
                c.S3 = 256u;
                c.S3 = 384u;
            }
            c.V0 = 128u;
            ps.WriteU16(c.SP + 16u, (ushort)(0u));
            // The clip rect (0, S3, 128, 128) is built at SP+16, and the lwl/lwr pairs move it
            // into the first 8 bytes of the template. S3 is 256, or 384 when +48 is nonzero.
            ps.WriteU16(c.SP + 18u, (ushort)(c.S3));
            ps.WriteU16(c.SP + 20u, (ushort)(c.V0));
            ps.WriteU16(c.SP + 22u, (ushort)(c.V0));
            c.V0 = ps.ReadWordLeft(c.V0, c.SP + 19u);
            c.V0 = ps.ReadWordRight(c.V0, c.SP + 16u);
            c.V1 = ps.ReadWordLeft(c.V1, c.SP + 23u);
            c.V1 = ps.ReadWordRight(c.V1, c.SP + 20u);
            ps.WriteWordLeft(c.SP + 27u, c.V0);
            ps.WriteWordRight(c.SP + 24u, c.V0);
            ps.WriteWordLeft(c.SP + 31u, c.V1);
            ps.WriteWordRight(c.SP + 28u, c.V1);
            c.A0 = c.T1;
            c.A1 = c.SP + 24u;
            c.V0 = 256u;
            // Bytes 8..11 of the template are the drawing offset, set to (0, 256).
            ps.WriteU16(c.SP + 32u, (ushort)(0u));
            ps.WriteU16(c.SP + 34u, (ushort)(c.V0));
            c.RA = 2149385988u;
            SoTN_main.SetDrawEnv(c, m);
            // Records are chained through their first word, and each such read steps to the next
            // one. Four records are set up in turn, then every remaining record in the chain gets
            // 8 at +50.
            c.S0 = ps.ReadU32(c.S0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14600u);
            c.A0 = c.S0;
            c.RA = 2149386012u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u) {
                c.V0 = 7u;
                goto block_88;
            }
            c.V0 = 7u;
            ps.WriteU8(c.S0 + 7u, (byte)(c.V0));
            c.V0 = 18u;
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.S3 = 127u;
            } else {
                c.S3 = 127u;
                c.V0 = 22u;
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            }
            c.V0 = 2048u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            c.S0 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                ps.WriteU32(c.S2 + 164u, c.S0);
            } else {
                ps.WriteU32(c.S2 + 164u, c.S0);
                c.S3 = 255u;
            }
            // S3 - 112 is the first row: 127 gives 15, and 255 gives 143.
            c.V1 = c.S3 - 112u;
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 7u, (byte)(c.V0));
            c.V0 = 272u;
            ps.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = 63u;
            ps.WriteU8(c.S0 + 48u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = c.S3;
            ps.WriteU8(c.S0 + 36u, (byte)(0u));
            ps.WriteU8(c.S0 + 12u, (byte)(0u));
            ps.WriteU8(c.S0 + 25u, (byte)(c.V1));
            ps.WriteU8(c.S0 + 13u, (byte)(c.V1));
            ps.WriteU8(c.S0 + 49u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 37u, (byte)(c.V0));
            // The four x/y pairs (8/10, 20/22, 32/34, 44/46) span x-32..x+32 and y-72..y+40 around
            // +2/+6, a 64-by-112 box. The byte pairs beside them span u 0..63 and the 112 rows
            // ending at S3.
            c.V0 = ps.ReadU16(c.S2 + 2u);
            c.V1 = c.V0 - 32u;
            c.V0 = c.V0 + 32u;
            ps.WriteU16(c.S0 + 32u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 8u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 6u);
            c.V1 = c.V0 + 40u;
            c.V0 = c.V0 - 72u;
            ps.WriteU16(c.S0 + 46u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 34u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            c.V1 = ps.ReadU16(c.S2 + 36u);
            c.V0 = 2u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V1));
            c.S0 = ps.ReadU32(c.S0);
            ps.WriteU8(c.S0 + 7u, (byte)(c.S1));
            c.V1 = ps.ReadU16(c.S2 + 48u);
            c.V0 = 128u;
            ps.WriteU8(c.S0 + 12u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 13u, (byte)(c.V0));
            c.V0 = 17u;
            ps.WriteU16(c.S0 + 8u, (ushort)(0u));
            ps.WriteU8(c.S0 + 6u, (byte)(0u));
            ps.WriteU8(c.S0 + 5u, (byte)(0u));
            ps.WriteU8(c.S0 + 4u, (byte)(0u));
            c.V1 = 0u < c.V1 ? 1u : 0u;
            c.S3 = c.V1 << 7;
            ps.WriteU16(c.S0 + 10u, (ushort)(c.S3));
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 21u;
            } else {
                c.V0 = 21u;
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            }
            c.V0 = 81u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            c.S0 = ps.ReadU32(c.S0);
            if (c.S0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.V1 = ps.ReadU16(c.S2 + 48u);
            c.V0 = 16u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S2 + 36u, (ushort)(c.V0));
            } else {
                ps.WriteU16(c.S2 + 36u, (ushort)(c.V0));
                c.V0 = 20u;
                ps.WriteU16(c.S2 + 36u, (ushort)(c.V0));
            }
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.S3 = 128u;
            } else {
                c.S3 = 128u;
                c.S3 = 256u;
            }
            // 0xF7FFFFFF clears only bit 0x08000000 of the flags at +52.
            c.A1 = 4160684032u;
            c.A1 = c.A1 | 65535u;
            c.V0 = 32u;
            // +2 becomes 32 and +6 becomes S3 - 40, which is 88, or 216 when +48 is nonzero.
            ps.WriteU16(c.S2 + 2u, (ushort)(c.V0));
            c.V0 = c.S3 - 40u;
            ps.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            c.A0 = 2149056512u;
            c.A0 = ps.ReadU16(c.A0 + 2630u);
            c.V1 = ps.ReadU16(c.S2 + 46u);
            c.V0 = ps.ReadU32(c.S2 + 52u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & c.A1;
            ps.WriteU16(c.S2 + 22u, (ushort)(c.A0));
            ps.WriteU32(c.S2 + 52u, c.V0);
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V1));
            goto block_94;
        }
        // Step 1 reuses the record stored at +124 and passes its word at offset 16 to SetDrawEnv,
        // with the same clip. It then sets +156 to 40 and the timer to 16, and step 2 runs in the
        // same frame.
        c.A3 = c.SP + 24u;
        c.S0 = ps.ReadU32(c.S2 + 124u);
        c.V0 = 7u;
        ps.WriteU16(c.S2 + 86u, (ushort)(0u));
        ps.WriteU8(c.S0 + 7u, (byte)(c.V0));
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15820u);
        c.T1 = ps.ReadU32(c.S0 + 16u);
        c.A2 = c.V0 + 4u;
        c.T0 = c.V0 + 84u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A2 + 4u);
            c.A0 = ps.ReadU32(c.A2 + 8u);
            c.A1 = ps.ReadU32(c.A2 + 12u);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.A3 + 4u, c.V1);
            ps.WriteU32(c.A3 + 8u, c.A0);
            ps.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = ps.ReadU32(c.A2);
        c.V1 = ps.ReadU32(c.A2 + 4u);
        c.A0 = ps.ReadU32(c.A2 + 8u);
        ps.WriteU32(c.A3, c.V0);
        ps.WriteU32(c.A3 + 4u, c.V1);
        ps.WriteU32(c.A3 + 8u, c.A0);
        ps.WriteU8(c.SP + 48u, (byte)(0u));
        ps.WriteU8(c.SP + 46u, (byte)(0u));
        c.V0 = ps.ReadU16(c.S2 + 48u);
        if (c.V0 == 0u) {
            c.S3 = 256u;
        } else {
            c.S3 = 256u;
            c.S3 = 384u;
        }
        c.V0 = 128u;
        ps.WriteU16(c.SP + 16u, (ushort)(0u));
        ps.WriteU16(c.SP + 18u, (ushort)(c.S3));
        ps.WriteU16(c.SP + 20u, (ushort)(c.V0));
        ps.WriteU16(c.SP + 22u, (ushort)(c.V0));
        c.V0 = ps.ReadWordLeft(c.V0, c.SP + 19u);
        c.V0 = ps.ReadWordRight(c.V0, c.SP + 16u);
        c.V1 = ps.ReadWordLeft(c.V1, c.SP + 23u);
        c.V1 = ps.ReadWordRight(c.V1, c.SP + 20u);
        ps.WriteWordLeft(c.SP + 27u, c.V0);
        ps.WriteWordRight(c.SP + 24u, c.V0);
        ps.WriteWordLeft(c.SP + 31u, c.V1);
        ps.WriteWordRight(c.SP + 28u, c.V1);
        c.A0 = c.T1;
        c.A1 = c.SP + 24u;
        c.V0 = 256u;
        ps.WriteU16(c.SP + 32u, (ushort)(0u));
        ps.WriteU16(c.SP + 34u, (ushort)(c.V0));
        c.RA = 2149386676u;
        SoTN_main.SetDrawEnv(c, m);
        c.V0 = 15u;
        ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        c.V0 = ps.ReadU16(c.S2 + 48u);
        if (c.V0 == 0u) {
            c.V1 = 16u;
        } else {
            c.V1 = 16u;
            c.V0 = 19u;
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        }
        c.V0 = 40u;
        ps.WriteU16(c.S0 + 50u, (ushort)(0u));
        ps.WriteU32(c.S2 + 156u, c.V0);
        c.V0 = ps.ReadU16(c.S2 + 46u);
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        block_93:
        c.S0 = ps.ReadU32(c.S2 + 164u);
        c.RA = 2149386748u;
        Random_te3(c, m);
        c.V1 = 2147745792u;
        c.V1 = ps.ReadU32(c.V1 - 14252u);
        c.S3 = ps.ReadU32(c.S2 + 156u);
        // The id-2 spawn happens only when the low 4 bits of the global word are 0, one value in
        // 16. The id-53 spawn below is tried every frame. S4 (0..63) spreads their x: record x +
        // S4, and entity x - 32..x + 31.
        c.V1 = c.V1 & 15u;
        if (c.V1 != 0u) {
            c.S4 = c.V0 & 63u;
        } else {
            c.S4 = c.V0 & 63u;
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 23944u;
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 5496u;
            c.RA = 2149386796u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S1 = c.V0;
            // A zero pointer from the routine at that fixed address skips this spawn.
            if (c.S1 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.RA = 2149386816u;
                TE3_CreateEntityFromCurrentEntity(c, m);
                c.V0 = ps.ReadU16(c.S0 + 8u);
                c.V0 = c.V0 + c.S4;
                ps.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 34u);
                c.V1 = 3u;
                ps.WriteU16(c.S1 + 48u, (ushort)(c.V1));
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 - 48u;
                ps.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            }
        }
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 23944u;
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 5496u;
        c.RA = 2149386880u;
        Dispatcher.Call(c, m, 2149312360u);
        c.S1 = c.V0;
        if (c.S1 == 0u) {
            c.A0 = 53u;
        } else {
            c.A0 = 53u;
            c.A1 = c.S1;
            c.RA = 2149386900u;
            TE3_CreateEntityFromCurrentEntity(c, m);
            c.V0 = ps.ReadU16(c.S2 + 2u);
            c.V1 = c.S4 - 32u;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            c.V1 = ps.ReadU16(c.S2 + 6u);
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            c.V0 = 16u;
            ps.WriteU16(c.S1 + 20u, (ushort)(c.S5));
            ps.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            c.V1 = c.V1 + c.S3;
            c.V1 = c.V1 + 4u;
            ps.WriteU16(c.S1 + 6u, (ushort)(c.V1));
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 20u;
            } else {
                c.V0 = 20u;
                ps.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            }
        }
        c.V0 = ps.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V1 = 2u;
            goto block_94;
        }
        c.V1 = 2u;
        // Every 2 frames (16 for the first), +156 drops by 2. Starting at 40, it first falls below
        // -40 (at -42) after about 96 frames. Then a 64-frame timer is armed for step 3.
        c.V0 = ps.ReadU32(c.S2 + 156u);
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V1));
        c.V0 = c.V0 - 2u;
        ps.WriteU32(c.S2 + 156u, c.V0);
        c.V0 = (int)c.V0 < -40 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V1 = 64u;
            goto block_94;
        }
        c.V1 = 64u;
        c.V0 = ps.ReadU16(c.S2 + 46u);
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        block_86:
        ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        goto block_94;
        block_91:
        c.V0 = ps.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto block_94;
        }
        // This is reached when a call in step 0 returns zero or when step 3's 64-frame timer ends.
        // The entity destroys itself and skips the hitbox update.
        block_88:
        c.A0 = c.S2;
        c.RA = 2149387084u;
        TE3_DestroyEntity(c, m);
        goto block_96;
        block_90:
        c.A1 = (uint)(short)ps.ReadU16(c.S2 + 86u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 - 27836u;
        c.RA = 2149387112u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = ps.ReadU16(c.V0 + 28488u);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S2 + 48u);
            if (c.V0 != 0u) {
                goto block_94;
            }
            c.V0 = ps.ReadU16(c.S2 + 86u);
            c.V1 = ps.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            ps.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            ps.WriteU16(c.S2 + 48u, (ushort)(c.V1));
        } else {
            ps.WriteU16(c.S2 + 48u, (ushort)(0u));
        }
        c.V0 = 2148073472u;
        c.V0 = ps.ReadU16(c.V0 + 28488u);
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S2 + 86u);
                c.V1 = ps.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                ps.WriteU16(c.S2 + 86u, (ushort)(c.V0));
                ps.WriteU16(c.S2 + 46u, (ushort)(c.V1));
            }
        } else {
            ps.WriteU16(c.S2 + 46u, (ushort)(0u));
        }
        block_94:
        c.V0 = ps.ReadU16(c.S2 + 86u);
        c.V0 = c.V0 - 15u;
        c.V0 = c.V0 < 4 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 4294967278u;
        } else {
            c.V0 = 4294967278u;
            ps.WriteU16(c.S2 + 16u, (ushort)(c.V0));
            c.V0 = 17u;
            ps.WriteU16(c.S2 + 18u, (ushort)(c.V0));
            c.V0 = 22u;
            ps.WriteU8(c.S2 + 70u, (byte)(c.V0));
            goto block_95;
        }
        c.V0 = 0xFFFFFFFFu;
        ps.WriteU16(c.S2 + 16u, (ushort)(c.V0));
        c.V0 = 1u;
        ps.WriteU16(c.S2 + 18u, (ushort)(c.V0));
        c.V0 = 19u;
        ps.WriteU8(c.S2 + 70u, (byte)(c.V0));
        c.V0 = 38u;
        block_95:
        ps.WriteU8(c.S2 + 71u, (byte)(c.V0));
        block_96:
        c.RA = ps.ReadU32(c.SP + 168u);
        c.S5 = ps.ReadU32(c.SP + 164u);
        c.S4 = ps.ReadU32(c.SP + 160u);
        c.S3 = ps.ReadU32(c.SP + 156u);
        c.S2 = ps.ReadU32(c.SP + 152u);
        c.S1 = ps.ReadU32(c.SP + 148u);
        c.S0 = ps.ReadU32(c.SP + 144u);
        c.SP = c.SP + 176u;
    }
#endif
}
