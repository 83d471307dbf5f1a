/*
 * Three entity update routines, plus func_801C1408_rcat, work on an emulated register set
 * (CpuContext) and memory (PSMemory), reading and writing entity fields at fixed byte offsets.
 * EntitySalomeEffects, EntitySalomeMagicOrb and EntitySalomeSkull take the entity address in A0
 * and keep it in a saved register, push a stack frame for the registers they overwrite, and branch
 * on the halfword state at +44. They run setup through InitializeEntity_rcat and then call
 * AnimateEntity_rcat, usually followed by MoveEntity_rcat. EntitySalomeEffects copies position
 * fields from memory at fixed negative offsets before the entity, so it depends on that data being
 * laid out as it reads it. func_801C1408_rcat resumes the orb logic from registers its caller has
 * already set.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    // Function: EntitySalomeEffects
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySalomeEffects(CpuContext c, IMemory m)
    {
        // The cast is needed because the byte, halfword and word accessors are on PSMemory. The
        // 24-byte frame saves S0 at +16 and RA at +20, and the common exit label restores both.
        var ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        // State at +44 selects the path: 1 goes straight to the per-frame update, 0 runs setup
        // first, 2 and 8 jump to their own labels, and any other value returns. The value is
        // unsigned, so once 1 is ruled out the less-than-2 test only admits 0, and the nonzero
        // check inside that branch never jumps.
        c.V1 = ps.ReadU16(c.S0 + 44u);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L_8015DACC;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 8;
                    goto L_8015DA54;
                }
                c.V0 = 8;
                if (c.V1 == c.V0)
                {
                    c.V0 = 56;
                    goto L_8015D9E4;
                }
                c.V0 = 56;
                goto L_8015DACC;
            }
            // Setup for state 0 marks +60 with 2, then chooses a variant by the halfword at +48.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4216u;
            c.RA = 2149323256u;
            SoTN_rcat.InitializeEntity_rcat(c, m);
            c.A0 = 2u;
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V1 = 48;
            ps.WriteU16(c.S0 + 60u, (ushort)c.A0);
            // A nonzero +48 moves the entity straight to state 2 with +60 cleared and skips this
            // frame's update. Otherwise it sets bytes +24, +25, +70 and +71 and falls into the
            // state 1 update in the same call.
            if (c.V0 == 0u)
            {
                ps.WriteU8(c.S0 + 24u, (byte)c.V1);
            }
            else
            {
                ps.WriteU8(c.S0 + 24u, (byte)c.V1);
                ps.WriteU8(c.S0 + 24u, (byte)c.V1);
                ps.WriteU16(c.S0 + 60u, (ushort)0);
                ps.WriteU16(c.S0 + 44u, (ushort)c.A0);
                goto L_8015DACC;
            }
            c.V0 = 8;
            ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 20;
            ps.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 4294967279u;
            ps.WriteU8(c.S0 + 71u, (byte)c.V1);
            // The low 16 bits of 4294967279 are 0xFFEF, so +16 receives -17 as a signed halfword.
            ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8672u;
        c.A1 = c.S0;
        c.RA = 2149323340u;
        SoTN_rcat.AnimateEntity_rcat(c, m);
        // These unsigned additions wrap, so the reads come from 168, 186 and 182 bytes before the
        // entity, plus one byte 54 bytes before it. The first three are copied into +20, +2 and
        // +6, and the byte decides whether +108 ramps up or down.
        c.V0 = ps.ReadU16(c.S0 + 4294967128u);
        c.V1 = ps.ReadU16(c.S0 + 4294967110u);
        c.A0 = ps.ReadU16(c.S0 + 4294967114u);
        c.A1 = ps.ReadU8(c.S0 + 4294967242u);
        ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
        if (c.A1 == 0u)
        {
            ps.WriteU16(c.S0 + 6u, (ushort)c.A0);
        }
        else
        {
            ps.WriteU16(c.S0 + 6u, (ushort)c.A0);
            // The flag at +135 makes sound 1733 play only once while that byte stays nonzero. The
            // other branch clears the flag so the sound can play again.
            c.V0 = ps.ReadU8(c.S0 + 135u);
            if (c.V0 == 0u)
            {
                c.A0 = 1733;
                c.RA = 2149323396u;
                SoTN_rcat.PlaySfxPositional_rcat(c, m);
                c.V0 = 1;
                ps.WriteU8(c.S0 + 135u, (byte)c.V0);
            }
            // +108 rises by 16 per frame as a byte and is clamped. 112 becomes 128 and stays,
            // while 128 becomes 144, fails the below-129 test and is reset to 128.
            c.V0 = ps.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 16u;
            ps.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 108u);
            c.V1 = 2;
            c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
            if (c.V0 != 0)
            {
                ps.WriteU16(c.S0 + 60u, (ushort)c.V1);
                goto L_8015DACC;
            }
            ps.WriteU16(c.S0 + 60u, (ushort)c.V1);
            c.V0 = ((uint)(128));
            ps.WriteU8(c.S0 + 108u, (byte)c.V0);
            goto L_8015DACC;
        }
        // Adding 240 to a byte subtracts 16 modulo 256, so +108 drops by 16 per frame, for example
        // from 128 to 112. A value that is not a multiple of 16 wraps past zero: 8 becomes 248.
        // Once it reads zero, +86 is cleared too.
        c.V0 = ps.ReadU8(c.S0 + 108u);
        ps.WriteU8(c.S0 + 135u, (byte)0);
        if (c.V0 == 0u)
        {
            ps.WriteU16(c.S0 + 60u, (ushort)0);
        }
        else
        {
            ps.WriteU16(c.S0 + 60u, (ushort)0);
            c.V0 = ps.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 240u;
            ps.WriteU8(c.S0 + 108u, (byte)c.V0);
            goto L_8015DACC;
        }
        ps.WriteU16(c.S0 + 86u, (ushort)0);
        goto L_8015DACC;
    L_8015DA54:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8812u;
        c.A1 = c.S0;
        c.RA = 2149323512u;
        SoTN_rcat.AnimateEntity_rcat(c, m);
        c.V0 = ps.ReadU16(c.S0 + 4294966940u);
        c.V1 = ps.ReadU16(c.S0 + 4294966922u);
        c.A0 = ps.ReadU16(c.S0 + 4294966926u);
        
        ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 20u);
        ps.WriteU16(c.S0 + 6u, (ushort)c.A0);
        // The signed halfword 290 bytes back indexes 4-byte entries at base + 8820, each holding
        // an x offset and then a y offset. For index 3 they sit at base + 8832 and base + 8834.
        c.A0 = ((uint)((int)(short)ps.ReadU16(c.S0 + 4294967006u)));
        // A nonzero +20 subtracts the x offset instead of adding it, which mirrors it. The y
        // offset is always added, and the stored results wrap to 16 bits.
        if (c.V0 == 0u)
        {
            ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
        }
        else
        {
            ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
            c.V0 = c.A0 << 2;
            c.V1 = ps.ReadU16(c.S0 + 2u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 8820u);
            c.V1 = c.V1 - c.V0;
            goto L_8015DB0C;
        }
        c.V0 = c.A0 << 2;
        c.V1 = ps.ReadU16(c.S0 + 2u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 8820u);
        c.V1 = c.V1 + c.V0;
    L_8015DB0C:
        ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
        c.V0 = c.A0 << 2;
        c.V1 = ps.ReadU16(c.S0 + 6u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 8822u);
        c.V1 = c.V1 + c.V0;
        ps.WriteU16(c.S0 + 6u, (ushort)c.V1);
        goto L_8015DACC;
    L_8015D9E4:
        c.V1 = ps.ReadU16(c.S0 + 4294966940u);
        c.A0 = ps.ReadU16(c.S0 + 4294966922u);
        c.A1 = ps.ReadU16(c.S0 + 4294966926u);
        
        ps.WriteU8(c.S0 + 25u, (byte)0);
        ps.WriteU8(c.S0 + 24u, (byte)0);
        ps.WriteU16(c.S0 + 86u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
        ps.WriteU16(c.S0 + 2u, (ushort)c.A0);
        ps.WriteU16(c.S0 + 6u, (ushort)c.A1);
    L_8015DACC:
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    // Function: EntitySalomeMagicOrb
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySalomeMagicOrb(CpuContext c, IMemory m)
    {
        // The 32-byte frame saves S0, S1 and RA. S1 holds the entity for the whole call, and S0
        // keeps the angle alive across the rcos call.
        var ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);
        // Only while state +44 is zero: run setup, then get the angle between the entity at
        // 2147942400 + 13272 and this one.
        c.V0 = ps.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4228u;
            c.RA = 2149323752u;
            SoTN_rcat.InitializeEntity_rcat(c, m);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 13272u;
            c.A1 = c.S1;
            c.RA = 2149323768u;
            SoTN_rcat.GetAngleBetweenEntities_rcat(c, m);
            c.S0 = ((uint)((int)(short)c.V0));
            c.A0 = c.S0;
            c.RA = 2149323784u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The conversion keeps only the low 16 bits, negates them and arithmetic-shifts right
            // by 12, giving minus sixteen times the signed halfword. A result of 4096 becomes
            // 0x10000000, then 0xF0000000, then -65536 for the x velocity at +8; rsin's result
            // goes through the same steps into +12.
            c.V0 = ((uint)(c.V0 << 16));
            c.V0 = 0u - c.V0;
            c.V0 = ((uint)(((int)(c.V0)) >> 12));
            ps.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149323808u;
            SoTN_main.rsin(c, m);
            c.V0 = ((uint)(c.V0 << 16));
            c.V0 = 0u - c.V0;
            c.V0 = ((uint)(((int)(c.V0)) >> 12));
            ps.WriteU32(c.S1 + 12u, c.V0);
        }
        // Every frame the orb animates and moves, then is destroyed if the byte at +72 is nonzero
        // or bit 0x100 of the word at +52 is set.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8680u;
        c.A1 = c.S1;
        c.RA = 2149323840u;
        SoTN_rcat.AnimateEntity_rcat(c, m);
        c.RA = 2149323848u;
        SoTN_rcat.MoveEntity_rcat(c, m);
        c.V0 = ps.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                goto L_8015DBEC;
            }
        }
        c.A0 = c.S1;
        c.RA = 2149323892u;
        SoTN_rcat.DestroyEntity_rcat(c, m);
    L_8015DBEC:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Function: func_801C1408
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1408_rcat(CpuContext c, IMemory m)
    {
        // This enters the orb logic partway and has no prologue. It expects V0 to hold rcos
        // output, S0 the angle, S1 the entity, and a 32-byte frame already pushed with S0, S1 and
        // RA at +16, +20 and +24, because it restores those and pops 32 bytes.
        var ps = (PSMemory)m;
        c.A0 = c.S0;
        c.V0 = ((uint)(c.V0 << 16));
        c.V0 = 0u - c.V0;
        c.V0 = ((uint)(((int)(c.V0)) >> 12));
        ps.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149323808u;
        SoTN_main.rsin(c, m);
        c.V0 = ((uint)(c.V0 << 16));
        c.V0 = 0u - c.V0;
        c.V0 = ((uint)(((int)(c.V0)) >> 12));
        ps.WriteU32(c.S1 + 12u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8680u;
        c.A1 = c.S1;
        c.RA = 2149323840u;
        SoTN_rcat.AnimateEntity_rcat(c, m);
        c.RA = 2149323848u;
        SoTN_rcat.MoveEntity_rcat(c, m);
        c.V0 = ps.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                goto L_8015DBEC;
            }
        }
        c.A0 = c.S1;
        c.RA = 2149323892u;
        SoTN_rcat.DestroyEntity_rcat(c, m);
    L_8015DBEC:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Function: EntitySalomeSkull
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySalomeSkull(CpuContext c, IMemory m)
    {
        // The 72-byte frame saves registers at +56 through +68. From +16 up is a scratch record
        // filled by the routine called through a stored pointer; bit 0 of its first word is
        // tested, and halfwords at +36, +40, +44 and +48 serve as position corrections.
        var ps = (PSMemory)m;
        c.SP = c.SP - 72u;
        ps.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 68u, c.RA);
        ps.WriteU32(c.SP + 64u, c.S2);
        ps.WriteU32(c.SP + 60u, c.S1);
        // When bit 0x100 of +52 is set, the entity replaces itself. AllocEntity_rcat gets a start
        // address and an end 6016 bytes later; a nonzero result is filled by
        // CreateEntityFromEntity_rcat with 2 from this entity and gets +48 set to 1. This entity
        // is destroyed either way.
        c.V0 = ps.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149323976u;
            SoTN_rcat.AllocEntity_rcat(c, m);
            c.S1 = ((uint)(c.V0));
            if (c.S1 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149324000u;
                SoTN_rcat.CreateEntityFromEntity_rcat(c, m);
                c.V0 = 1;
                ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            c.A0 = c.S0;
            c.RA = 2149324016u;
            SoTN_rcat.DestroyEntity_rcat(c, m);
            goto L_8015E1D8;
        }
        // State +44: 1 runs the airborne update, 0 runs setup and then that update, 2 runs the
        // bouncing update, and anything else returns.
        c.V1 = ps.ReadU16(c.S0 + 44u);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L_8015E1D8;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 != c.V0)
                    goto L_8015E1D8;
                goto L_8015DE18;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4240u;
            c.RA = 2149324100u;
            SoTN_rcat.InitializeEntity_rcat(c, m);
            // The x velocity at +8 starts at 65536|16384 = 81920 when +20 is nonzero, otherwise at
            // 0xFFFEC000 = -81920. The y velocity at +12 starts at 0xFFFF0000 = -65536.
            c.V0 = ps.ReadU16(c.S0 + 20u);
            if (c.V0 == 0u)
            {
                {
                    c.V0 = ((uint)(65536));
                }
            }
            else
            {
                c.V0 = ((uint)(65536));
                c.V0 = c.V0 | 16384u;
                goto L_8015DCD4;
            }
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 49152u;
        L_8015DCD4:
            ps.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = 4294901760u;
            ps.WriteU32(c.S0 + 12u, c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8692u;
        c.A1 = c.S0;
        c.RA = 2149324160u;
        SoTN_rcat.AnimateEntity_rcat(c, m);
        c.RA = 2149324168u;
        SoTN_rcat.MoveEntity_rcat(c, m);
        // 6144 is added to the y velocity each frame. The code then probes (x, y + 2), taken
        // sign-extended from +2 and +6, through the routine whose address is stored at 2147745792
        // - 14404, with A2 pointing at the scratch record and A3 zero.
        c.A2 = c.SP + 16u;
        c.A3 = ((uint)(0));
        c.V0 = ps.ReadU32(c.S0 + 12u);
        c.A0 = ((uint)((int)(short)ps.ReadU16(c.S0 + 2u)));
        c.A1 = ((uint)((int)(short)ps.ReadU16(c.S0 + 6u)));
        c.V0 = c.V0 + 6144u;
        ps.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 2u;
        c.RA = 2149324216u;
        
        
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        // A clear bit 0 in the result advances the state by one; a set bit leaves it unchanged.
        if (c.V0 != 0u)
        {
            goto L_8015E1D8;
        }
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_8015E1D8;
    L_8015DE18:
        c.V0 = ps.ReadU8(c.S0 + 156u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8692u;
        if (c.V0 != 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8712u;
        }
        c.A1 = c.S0;
        c.RA = 2149324292u;
        SoTN_rcat.AnimateEntity_rcat(c, m);
        c.RA = 2149324300u;
        SoTN_rcat.MoveEntity_rcat(c, m);
        c.S1 = ((uint)((int)(short)ps.ReadU16(c.S0 + 2u)));
        c.S2 = ((uint)((int)(short)ps.ReadU16(c.S0 + 6u)));
        c.V0 = ps.ReadU32(c.S0 + 12u);
        c.V1 = ps.ReadU32(c.S0 + 8u);
        // The y velocity again gains 6144. The sign of the x velocity decides the side probe: (x +
        // 8, y) when positive, (x - 8, y) when zero or negative.
        c.V0 = c.V0 + 6144u;
        if ((int)c.V1 <= 0)
        {
            ps.WriteU32(c.S0 + 12u, c.V0);
        }
        else
        {
            ps.WriteU32(c.S0 + 12u, c.V0);
            c.A0 = c.S1 + 8u;
            c.A1 = c.S2;
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A3 = ((uint)(0));
            c.RA = 2149324360u;
            
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L_8015DFD0;
            }
            // On a side hit, sound 1702 plays, x is adjusted by scratch +36 (right probe) or +44
            // (left probe), and the x velocity is negated.
            c.A2 = c.SP + 16u;
            c.A0 = 1702;
            c.RA = 2149324388u;
            
            SoTN_rcat.PlaySfxPositional_rcat(c, m);
            c.V0 = ps.ReadU16(c.S0 + 2u);
            c.A0 = ps.ReadU16(c.SP + 36u);
            goto L_8015DFB4;
        }
        c.A0 = c.S1 - 8u;
        c.A1 = c.S2;
        c.A2 = c.SP + 16u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14404u);
        c.A3 = ((uint)(0));
        c.RA = 2149324436u;
        
        
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.A2 = c.SP + 16u;
            goto L_8015DFD0;
        }
        c.A2 = c.SP + 16u;
        c.A0 = 1702;
        c.RA = 2149324464u;
        
        
        SoTN_rcat.PlaySfxPositional_rcat(c, m);
        c.V0 = ps.ReadU16(c.S0 + 2u);
        c.A0 = ps.ReadU16(c.SP + 44u);
    L_8015DFB4:
        c.V1 = ps.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 + c.A0;
        c.V1 = 0u - c.V1;
        ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
        ps.WriteU32(c.S0 + 8u, c.V1);
        c.A2 = c.SP + 16u;
    L_8015DFD0:
        c.A3 = ((uint)(0));
        c.V0 = ((uint)((int)(short)ps.ReadU16(c.S0 + 6u)));
        c.S1 = ((uint)((int)(short)ps.ReadU16(c.S0 + 2u)));
        c.S2 = c.V0 + 8u;
        c.A0 = c.S1;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14404u);
        c.A1 = c.S2;
        c.RA = 2149324536u;
        
        
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            c.A0 = 1702;
            c.RA = 2149324564u;
            SoTN_rcat.PlaySfxPositional_rcat(c, m);
            // On a hit, the sound plays, the y velocity is negated and y is adjusted by scratch
            // +40. Then an eighth is removed, with a +7 bias so negative values round toward zero:
            // -20000 gives (-20000 + 7) >> 3 = -2500, so the new velocity is -17500.
            c.V0 = ps.ReadU32(c.S0 + 12u);
            c.V1 = ps.ReadU16(c.SP + 40u);
            c.A0 = 0u - c.V0;
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.A1 = c.A0;
            ps.WriteU32(c.S0 + 12u, c.A0);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0)
            {
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.A1 = c.A0 + 7u;
            }
            c.V0 = ((uint)((int)(c.A1) >> 3));
            c.V1 = ps.ReadU8(c.S0 + 156u);
            c.V0 = c.A0 - c.V0;
            // The first bounce, with bit 0 of +156 still clear, also zeroes the halfwords at +80
            // and +82. Every bounce then sets that bit.
            if (c.V1 != 0u)
            {
                ps.WriteU32(c.S0 + 12u, c.V0);
            }
            else
            {
                ps.WriteU32(c.S0 + 12u, c.V0);
                ps.WriteU16(c.S0 + 80u, (ushort)0);
                ps.WriteU16(c.S0 + 82u, (ushort)0);
            }
            c.V0 = ps.ReadU8(c.S0 + 156u);
            c.V1 = ps.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 | 1u;
            // Once the new y velocity's magnitude is below 16384, bit 0x100 of +52 is set, so the
            // next call spawns the replacement entity and destroys this one. At 17500 it keeps
            // bouncing.
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.V1 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V1 == 0)
            {
                ps.WriteU8(c.S0 + 156u, (byte)c.V0);
            }
            else
            {
                ps.WriteU8(c.S0 + 156u, (byte)c.V0);
                c.V0 = ps.ReadU32(c.S0 + 52u);
                c.V0 = c.V0 | 256u;
                ps.WriteU32(c.S0 + 52u, c.V0);
            }
        }
        c.V0 = ps.ReadU32(c.S0 + 12u);
        // Only while the y velocity is negative, the code probes (x, y - 8), using S2 - 16 from
        // the earlier y + 8. A hit plays the sound, zeroes the y velocity and adjusts y by scratch
        // +48.
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.A1 = c.S2 - 16u;
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A3 = ((uint)(0));
            c.RA = 2149324728u;
            
            
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.A0 = 1702;
                c.RA = 2149324756u;
                
                SoTN_rcat.PlaySfxPositional_rcat(c, m);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V1 = ps.ReadU16(c.SP + 48u);
                ps.WriteU32(c.S0 + 12u, 0u);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
        }
    L_8015E1D8:
        c.RA = ps.ReadU32(c.SP + 68u);
        c.S2 = ps.ReadU32(c.SP + 64u);
        c.S1 = ps.ReadU32(c.SP + 60u);
        c.S0 = ps.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
}
