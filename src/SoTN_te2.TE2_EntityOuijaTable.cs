using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{
#if false // Left out of the build (see README): needs TE2_GetDistanceToPlayerY, which nothing defines
    /// <summary>
    /// Per-frame update for the table. The entity pointer arrives in A0 and stays in S0. S0, S1, S2
    /// and RA are saved in a 32-byte frame and restored only at the shared exit label, so every
    /// path must end there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityOuijaTable(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 20u, c.S1);
        // Bit 256 of the flags word at +52 selects the destroyed path. The writes at +240 and +428
        // land on +52 of the part slots at +188 and +376 (188+52, 376+52), so both parts get bit
        // 8192 before the table destroys itself.
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = 2u;
        }
        else {
            c.V0 = 2u;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149424756u;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
            // AllocEntity can return zero. Only the child spawn is skipped then; the sound and the
            // self-destroy still run.
            if (c.S1 == 0u) {
                c.A0 = 2u;
            }
            else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149424780u;
                TE2_CreateEntityFromEntity(c, m);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            c.A0 = 1668u;
            c.RA = 2149424796u;
            TE2_PlaySfxPositional(c, m);
            c.A0 = c.S0;
            c.V0 = a.ReadU32(c.A0 + 240u);
            c.V1 = a.ReadU32(c.A0 + 428u);
            c.V0 = c.V0 | 8192u;
            c.V1 = c.V1 | 8192u;
            a.WriteU32(c.A0 + 240u, c.V0);
            a.WriteU32(c.A0 + 428u, c.V1);
            c.RA = 2149424828u;
            TE2_DestroyEntity(c, m);
            goto loc_801C7C20_ouija;
        }
        // The halfword at +44 is the state. 0 initialises, 1 spawns the parts, 2 waits for the
        // player, 3 attacks, and 255 is the debug stepper. State 4 and all other values do
        // nothing.
        c.V1 = a.ReadU16(c.S0 + 44u);
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                    goto loc_801C7B64_ouija;
                }
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto loc_801C7C20_ouija;
                }
                goto loc_801C7B88_ouija;
            }
            c.V0 = 4u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                goto loc_801C7C20_ouija;
            }
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 255u;
                goto loc_801C7C14_ouija;
            }
            c.V0 = 255u;
            if (c.V1 != c.V0) {
                goto loc_801C7C20_ouija;
            }
            goto loc_801C7D54_ouija;
            loc_801C7B64_ouija:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2752u;
            c.RA = 2149424936u;
            TE2_InitializeEntity(c, m);
            c.V0 = 5u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            goto loc_801C7C20_ouija;
            loc_801C7B88_ouija:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12636u;
            c.RA = 2149424972u;
            // State 1 advances only when bit 0 of this call's result is set. Otherwise the step
            // repeats next frame and no parts are spawned yet.
            Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = 57u;
                goto loc_801C7C20_ouija;
            }
            // Parts occupy three 188-byte slots at +188, +376 and +564. Each slot's fields are
            // written after its create call so they replace what was copied from the table. +48 of
            // each part gets 0, 1, 2 as its subtype, and +136 (188+136 = 324) gets the table
            // pointer.
            c.A0 = 57u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 188u;
            c.RA = 2149424996u;
            TE2_CreateEntityFromEntity(c, m);
            c.A0 = 57u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 376u;
            c.V0 = a.ReadU16(c.S0 + 190u);
            c.V1 = a.ReadU16(c.S0 + 194u);
            c.S1 = c.S0 + 564u;
            a.WriteU16(c.S0 + 236u, (ushort)0);
            a.WriteU32(c.S0 + 324u, c.S0);
            // The first part's position at +190/+194 (slot +2/+6) is shifted by -4 and -16. The
            // second part's is shifted by +2 and -20.
            c.V0 = c.V0 - 4u;
            c.V1 = c.V1 - 16u;
            a.WriteU16(c.S0 + 190u, (ushort)c.V0);
            a.WriteU16(c.S0 + 194u, (ushort)c.V1);
            c.RA = 2149425048u;
            TE2_CreateEntityFromEntity(c, m);
            c.A0 = 57u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.V0 = a.ReadU16(c.S0 + 378u);
            c.V1 = a.ReadU16(c.S0 + 382u);
            c.S2 = 1u;
            a.WriteU16(c.S0 + 424u, (ushort)c.S2);
            a.WriteU32(c.S0 + 512u, c.S0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 - 20u;
            a.WriteU16(c.S0 + 378u, (ushort)c.V0);
            a.WriteU16(c.S0 + 382u, (ushort)c.V1);
            c.RA = 2149425100u;
            TE2_CreateEntityFromEntity(c, m);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 612u, (ushort)c.V0);
            // A nonzero +48 on the table puts the third part 24 above the table's +2 value and
            // sets its +20 to 1. Zero puts it 24 below.
            if (c.V1 == 0u) {
                a.WriteU32(c.S0 + 700u, c.S0);
            }
            else {
                a.WriteU32(c.S0 + 700u, c.S0);
                c.V0 = a.ReadU16(c.S0 + 566u);
                a.WriteU16(c.S0 + 584u, (ushort)c.S2);
                c.V0 = c.V0 + 24u;
                goto loc_801C7D4C_ouija;
            }
            c.V0 = a.ReadU16(c.S0 + 566u);
            c.V0 = c.V0 - 24u;
            loc_801C7D4C_ouija:
            a.WriteU16(c.S0 + 566u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // Advancing only after all three creates means a failed frame never spawns a partial
            // set.
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto loc_801C7C20_ouija;
        }
        c.RA = 2149425192u;
        TE2_GetDistanceToPlayerX(c, m);
        // The part at +376 gets its +132 (508) set to 1 and the part at +188 gets its +132 (320)
        // set to 1 only when the player is closer than 80 on X and 64 on Y. The parts wait on that
        // flag.
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0u) {
            goto loc_801C7C20_ouija;
        }
        c.RA = 2149425212u;
        TE2_GetDistanceToPlayerY(c, m);
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 == 0u) {
            goto loc_801C7C20_ouija;
        }
        c.RA = 2149425232u;
        TE2_GetSideToPlayer(c, m);
        c.A0 = 3u;
        // The table's +20 gets the inverted low bit from GetSideToPlayer.
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU32(c.S0 + 508u, c.V0);
        a.WriteU32(c.S0 + 320u, c.V0);
        c.RA = 2149425264u;
        TE2_SetBlueExplode(c, m);
        goto loc_801C7C20_ouija;
        loc_801C7C14_ouija:
        c.V0 = a.ReadU16(c.S0 + 46u);
        // +46 guards the first frame of state 3. The 128-frame timer at +128 is loaded only once.
        if (c.V0 != 0u) {
            c.V1 = 128u;
        }
        else {
            c.V1 = 128u;
            c.V0 = a.ReadU16(c.S0 + 46u);
            a.WriteU16(c.S0 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12668u;
        c.A1 = c.S0;
        c.RA = 2149425320u;
        TE2_AnimateEntity(c, m);
        if (c.V0 == 0u) {
            c.RA = 2149425336u;
            TE2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12628u;
        c.RA = 2149425364u;
        TE2_UnkCollisionFunc2(c, m);
        c.V0 = a.ReadU16(c.S0 + 20u);
        // +8 gets +32768 when +20 is nonzero and -32768 (4294934528) otherwise.
        if (c.V0 != 0u) {
            c.V0 = 32768u;
        }
        else {
            c.V0 = 32768u;
            c.V0 = 4294934528u;
        }
        a.WriteU32(c.S0 + 8u, c.V0);
        c.V0 = a.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S0 + 128u, (ushort)c.V0);
        // Shifting left by 16 tests only the halfword. A read of 0 minus 1 gives 0xFFFFFFFF, which
        // is nonzero, not a stop.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V0 = 192u;
            goto loc_801C7C20_ouija;
        }
        c.V0 = 192u;
        // Every 192 frames one part is told to launch by setting its +144. Then the table's +144
        // is flipped, so the parts at +188 and +376 take turns. The first launch goes to the part
        // at +376.
        c.V1 = a.ReadU32(c.S0 + 144u);
        if (c.V1 == 0u) {
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
        }
        else {
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.S1 = c.S0 + 188u;
            goto loc_801C7CF8_ouija;
        }
        c.S1 = c.S0 + 376u;
        loc_801C7CF8_ouija:
        c.V0 = 1u;
        a.WriteU32(c.S1 + 144u, c.V0);
        c.V0 = a.ReadU32(c.S0 + 144u);
        c.V0 = c.V0 ^ 1u;
        a.WriteU32(c.S0 + 144u, c.V0);
        goto loc_801C7C20_ouija;
        loc_801C7D54_ouija:
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 86u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 + 5220u;
        c.RA = 2149425492u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(c.V0 + 28488u);
        c.V0 = c.V0 & 128u;
        // Bit 128 of the halfword at this fixed address raises +86 by one per press. +48 latches
        // so a held bit does not repeat until it clears.
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 != 0u) {
                goto loc_801C7C20_ouija;
            }
            c.V0 = a.ReadU16(c.S0 + 86u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
        }
        else {
            a.WriteU16(c.S0 + 48u, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(c.V0 + 28488u);
        c.V0 = c.V0 & 32u;
        // Bit 32 lowers +86 the same way, with +46 as its latch.
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 46u);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S0 + 86u);
                c.V1 = a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                a.WriteU16(c.S0 + 46u, (ushort)c.V1);
            }
        }
        else {
            a.WriteU16(c.S0 + 46u, (ushort)0);
        }
        loc_801C7C20_ouija:
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
#endif
#if false // Left out of the build (see README): needs TE2_CalcPlayerAngle, which nothing defines
    /// <summary>
    /// Per-frame update for one table part. A0 is held in S1, and +136 is the parent table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityOuijaTableComponent(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        // While the state is below 8, the part calls SetBlueExplode with 8 whenever the parent's
        // +38 is no longer 56.
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 56u;
        }
        else {
            c.V0 = 56u;
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.V1 = a.ReadU16(c.S0 + 38u);
            if (c.V1 != c.V0) {
                c.A0 = 8u;
                c.RA = 2149425744u;
                TE2_SetBlueExplode(c, m);
            }
        }
        // States 0 to 16 index a 4-byte table at +5236. The known targets run inline below, and
        // any other target goes through the dispatcher. States 17 and above do nothing this frame.
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 5236u);
            uint stateHandler = c.V0;
            if (stateHandler <= 2149425940u) {
                if (stateHandler == 2149425788u) {
                    goto ouija_component_off_wrap_0;
                }
                if (stateHandler == 2149425916u) {
                    goto ouija_component_off_wrap_1;
                }
                if (stateHandler == 2149425940u) {
                    goto ouija_component_off_wrap_2;
                }
            }
            else if (stateHandler <= 2149426396u) {
                if (stateHandler == 2149426196u) {
                    goto ouija_component_off_wrap_3;
                }
                if (stateHandler == 2149426396u) {
                    goto ouija_component_off_wrap_4;
                }
            }
            else {
                if (stateHandler == 2149426580u) {
                    goto ouija_component_off_wrap_5;
                }
                if (stateHandler == 2149426840u) {
                    goto loc_801C80A8_ouija_component;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            ouija_component_off_wrap_0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2764u;
            c.RA = 2149425804u;
            TE2_InitializeEntity(c, m);
            // The subtype at +48 picks +86: 0 gives 10, 1 gives 12, 2 gives 14 and 3 gives 15.
            // Subtypes 2 and 3 also clear +60 and jump straight to state 16.
            c.V1 = a.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 10u;
                        goto loc_801C7E88_ouija_component;
                    }
                    c.V0 = 10u;
                    goto loc_801C80A8_ouija_component;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto loc_801C7E78_ouija_component;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 15u;
                    goto loc_801C7E8C_ouija_component;
                }
                c.V0 = 15u;
                goto loc_801C80A8_ouija_component;
                loc_801C7E88_ouija_component:
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                goto loc_801C80A8_ouija_component;
            }
            c.V0 = 12u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            loc_801C7E78_ouija_component:
            c.V0 = 14u;
            loc_801C7E8C_ouija_component:
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S1 + 60u, (ushort)0);
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            ouija_component_off_wrap_1:
            c.V0 = a.ReadU32(c.S1 + 132u);
            if (c.V0 == 0u) {
                c.V0 = 2u;
                goto loc_801C80A8_ouija_component;
            }
            c.V0 = 2u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            ouija_component_off_wrap_2:
            c.RA = 2149425948u;
            // Glide step: steers toward a point on an ellipse around the parent and moves to state
            // 3 once within 1 on both axes.
            TE2_CalcPlayerAngle(c, m);
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 142u);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.S2 = (uint)(short)a.ReadU16(c.S0 + 2u);
            // The orbit centre is 32 below the parent's +6 value.
            c.S3 = c.V0 - 32u;
            c.RA = 2149425972u;
            SoTN_main.rcos(c, m);
            // (rcos*8)>>12. A full 4096 gives 8, so the vertical radius is 8.
            c.V0 = c.V0 << 3;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 142u);
            c.S3 = c.S3 + c.V0;
            c.RA = 2149425992u;
            SoTN_main.rsin(c, m);
            // (rsin*9*2)>>12. A full 4096 gives 18, so the horizontal radius is 18.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.S2 = c.S2 + c.V1;
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.S2 = c.S2 - c.V0;
            c.S3 = c.S3 - c.V1;
            c.A0 = c.S3;
            c.A1 = c.S2;
            c.RA = 2149426040u;
            SoTN_main.ratan2(c, m);
            // Keeps the low 16 bits, sign-extended, as the angle passed to rcos and rsin.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149426056u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (rcos*3<<15)>>12 equals rcos*24. A full 4096 gives 98304 in +8. +12 is computed the
            // same way from rsin.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 15;
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149426084u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 15;
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V1 = (uint)((int)c.V1 >> 12);
            // The phase at +142 steps 48 per frame, up when +48 is nonzero and down when it is
            // zero. The orbit direction therefore differs by subtype.
            if (c.V0 == 0u) {
                a.WriteU32(c.S1 + 12u, c.V1);
            }
            else {
                a.WriteU32(c.S1 + 12u, c.V1);
                c.V0 = a.ReadU16(c.S1 + 142u);
                c.V0 = c.V0 + 48u;
                goto loc_801C7FE0_ouija_component;
            }
            c.V0 = a.ReadU16(c.S1 + 142u);
            c.V0 = c.V0 - 48u;
            loc_801C7FE0_ouija_component:
            a.WriteU16(c.S1 + 142u, (ushort)c.V0);
            if ((int)c.S2 >= 0) {
                c.V0 = c.S2;
            }
            else {
                c.V0 = c.S2;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
                goto loc_801C80A8_ouija_component;
            }
            if ((int)c.S3 >= 0) {
                c.V0 = c.S3;
            }
            else {
                c.V0 = c.S3;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
                goto loc_801C80A8_ouija_component;
            }
            c.V0 = 3u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            ouija_component_off_wrap_3:
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 142u);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.S2 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.S3 = c.V0 - 32u;
            c.RA = 2149426220u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 3;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 142u);
            c.S3 = c.S3 + c.V0;
            c.RA = 2149426240u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.S2 = c.S2 + c.V1;
            a.WriteU16(c.S1 + 2u, (ushort)c.S2);
            if (c.V0 == 0u) {
                a.WriteU16(c.S1 + 6u, (ushort)c.S3);
            }
            else {
                a.WriteU16(c.S1 + 6u, (ushort)c.S3);
                c.V0 = a.ReadU16(c.S1 + 142u);
                c.V0 = c.V0 + 48u;
                goto loc_801C808C_ouija_component;
            }
            c.V0 = a.ReadU16(c.S1 + 142u);
            c.V0 = c.V0 - 48u;
            loc_801C808C_ouija_component:
            a.WriteU16(c.S1 + 142u, (ushort)c.V0);
            // Launches only when the table sets this part's +144. The part aims at the entity at
            // this fixed address.
            c.V0 = a.ReadU32(c.S1 + 144u);
            if (c.V0 == 0u) {
                goto loc_801C80A8_ouija_component;
            }
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 11912u;
            c.A0 = c.S1;
            c.RA = 2149426336u;
            TE2_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149426352u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // <<18 then >>12 multiplies by 64. A full 4096 gives 262144, faster than the glide
            // speed.
            c.V0 = c.V0 << 18;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149426372u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 18;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 4u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            ouija_component_off_wrap_4:
            c.V0 = a.ReadU32(c.S1 + 144u);
            // While launched, bit 128 of the byte at +72 ends the launch. Any other nonzero value
            // stops the part in place.
            c.V1 = a.ReadU8(c.S1 + 72u);
            if (c.V0 != 0u) {
                c.V0 = c.V1 & 128u;
                if (c.V0 != 0u) {
                    a.WriteU32(c.S1 + 144u, 0u);
                }
                else if (c.V1 != 0u) {
                    a.WriteU32(c.S1 + 8u, 0u);
                    a.WriteU32(c.S1 + 12u, 0u);
                }
            }
            c.RA = 2149426456u;
            TE2_CalcPlayerAngle(c, m);
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            }
            else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 8u, c.V0);
            if ((int)c.A0 >= 0) {
                c.V1 = c.A0;
            }
            else {
                c.V1 = c.A0;
                c.V1 = c.A0 + 31u;
            }
            c.V1 = (uint)((int)c.V1 >> 5);
            c.V1 = c.A0 - c.V1;
            c.V0 = a.ReadU32(c.S1 + 8u);
            // Only when both |+8| and |+12| are at most 32767 does the part clear +144 and return
            // to state 2.
            c.A0 = 32767u;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU32(c.S1 + 12u, c.V1);
                goto loc_801C80A8_ouija_component;
            }
            a.WriteU32(c.S1 + 12u, c.V1);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            }
            else {
                c.V0 = c.V1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2u;
                goto loc_801C80A8_ouija_component;
            }
            c.V0 = 2u;
            a.WriteU32(c.S1 + 144u, 0u);
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            ouija_component_off_wrap_5:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V1 = 4u;
                        goto loc_801C84EC_ouija_component;
                    }
                    c.V1 = 4u;
                    goto loc_801C80A8_ouija_component;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto loc_801C80A8_ouija_component;
                }
                goto loc_801C8560_ouija_component;
                loc_801C84EC_ouija_component:
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 60u, (ushort)0);
                a.WriteU32(c.S1 + 8u, 0u);
                a.WriteU32(c.S1 + 12u, 0u);
                a.WriteU8(c.S1 + 25u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            // Step 1 turns +30 by 64 per frame until bit 0 of the call's result is set. Then it
            // sets a 32-frame timer, bumps +86 and plays sound 1572.
            c.V0 = a.ReadU16(c.S1 + 30u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12652u;
            c.V0 = c.V0 + 64u;
            a.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.RA = 2149426692u;
            Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = 1572u;
                goto loc_801C80A8_ouija_component;
            }
            c.A0 = 1572u;
            c.V0 = a.ReadU16(c.S1 + 86u);
            c.V1 = 32u;
            a.WriteU8(c.S1 + 25u, (byte)0);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.RA = 2149426732u;
            TE2_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto loc_801C80A8_ouija_component;
            loc_801C8560_ouija_component:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149426796u;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                }
                else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149426820u;
                    TE2_CreateEntityFromEntity(c, m);
                    a.WriteU16(c.S0 + 48u, (ushort)0);
                }
                c.A0 = 1670u;
                c.RA = 2149426832u;
                TE2_PlaySfxPositional(c, m);
                c.A0 = c.S1;
                c.RA = 2149426840u;
                TE2_DestroyEntity(c, m);
            }
        }
        loc_801C80A8_ouija_component:
        c.RA = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
#endif
}
