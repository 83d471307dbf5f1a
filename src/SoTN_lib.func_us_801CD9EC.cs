/*
 * Runs per-frame logic for two entities held in emulated memory, each addressed by the pointer
 * passed in A0 and kept in S1 for the whole call. Both methods branch on the u16 step at offset
 * 44. The first one scatters the entity at a random angle, moves it each frame, and reads state
 * from the entity whose address is stored at offset 140. The second one walks a jump table of
 * handlers that test collision, player distance, animation end and timers, and some of those
 * handlers spawn children. Both save S registers and RA on a 32-byte frame and restore them before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

using u8 = byte;
using s8 = sbyte;
using u16 = ushort;
using s16 = short;
using u32 = uint;
using s32 = int;

public static partial class SoTN_lib {
    /// <summary>
    /// Step 0 initializes and scatters the entity. Step 1 adds the word at 12 to the word at 4, and
    /// destroys the entity once the s16 at 82 is negative. Any step that does not destroy the
    /// entity ends with an indirect call and a possible update of the byte at 24.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CD9EC(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 32;
        // The frame holds S0 at 16, S1 at 20, S2 at 24 and RA at 28, and the epilogue reloads the
        // same slots.
        ps.WriteU32(c.SP + 20, (uint)c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 28, (uint)c.RA);
        ps.WriteU32(c.SP + 24, (uint)c.S2);
        ps.WriteU32(c.SP + 16, (uint)c.S0);
        c.V1 = (u16)ps.ReadU16(c.S1 + 44);
        // S2 keeps the word at offset 140 as an address, and that entity's u16 at 44 later decides
        // whether the byte at 24 is updated.
        c.S2 = ps.ReadU32(c.S1 + 140);
        // Step 0 falls into initialization, step 1 jumps to the movement code, and every other
        // step goes straight to the shared indirect call with A0 = 0.
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.A0 = 0;
                goto L_801CDA24;
            }
            c.A0 = 0;
            goto L_801CDA70;
        }
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2240;
        c.RA = 2149374516U;
        InitializeEntity_lib(c, m);
        c.V1 = 2149580800U;
        // Flag word 52 first gets these bits set and is then masked with the A0 constant, so bits
        // cleared by the mask end up clear whatever they were before.
        c.V1 = c.V1 | 8192;
        c.A0 = 3758030848U;
        c.V0 = (u32)ps.ReadU32(c.S1 + 52);
        c.A0 = c.A0 | 65535U;
        c.V0 = c.V0 | c.V1;
        c.V1 = (u32)ps.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & c.A0;
        // A parameter at 48 below 128 selects one address for the word at 76, and 128 or more
        // selects the other.
        c.V1 = c.V1 < 128 ? 1U : 0U;
        if (c.V1 == 0) {
            ps.WriteU32(c.S1 + 52, (uint)c.V0);
        } else {
            ps.WriteU32(c.S1 + 52, (uint)c.V0);
            c.V0 = 2149056512U;
            c.V0 = c.V0 + 11012;
            ps.WriteU32(c.S1 + 76, (uint)c.V0);
            goto L_801CDA44;
        }
        c.V0 = 2149056512U;
        c.V0 = c.V0 + 11084;
        ps.WriteU32(c.S1 + 76, (uint)c.V0);
    L_801CDA44:
        c.V0 = 4294901760U;
        ps.WriteU16(c.S1 + 60, 0);
        ps.WriteU32(c.S1 + 12, (uint)c.V0);
        c.RA = 2149374604U;
        SoTN_main.rand(c, m);
        // Masking with 2047 limits the random angle to 0..2047, and the same angle is passed to
        // both rcos and rsin.
        c.S0 = c.V0 & 2047U;
        c.A0 = (u32)c.S0;
        c.RA = 2149374616U;
        SoTN_main.rcos(c, m);
        c.A0 = (u32)c.S0;
        c.V1 = (u32) (c.V0 << 4);
        c.V0 = (u32) (c.V0 << 5);
        c.V0 = c.V0 + c.V1;
        c.V1 = (u32)ps.ReadU32(c.S1 + 0);
        // The shifts multiply the cosine by 192, since (v<<4)+(v<<5) is 48v and <<2 gives 192v.
        // For a result of 4096 the word at 0 grows by 786432.
        c.V0 = (u32) (c.V0 << 2);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.S1 + 0, (uint)c.V0);
        c.RA = 2149374652U;
        SoTN_main.rsin(c, m);
        c.V1 = (u32) (c.V0 << 4);
        c.V0 = (u32) (c.V0 << 5);
        c.V0 = c.V0 + c.V1;
        c.V1 = (u32)ps.ReadU32(c.S1 + 4);
        c.V0 = (u32) (c.V0 << 2);
        c.V1 = c.V1 - c.V0;
        ps.WriteU32(c.S1 + 4, (uint)c.V1);
        goto L_801CDA90;
    L_801CDA24:
        c.V0 = (u32)ps.ReadU32(c.S1 + 4);
        c.V1 = (u32)ps.ReadU32(c.S1 + 12);
        c.A0 = (u32)(s16)ps.ReadU16(c.S1 + 82);
        c.V0 = c.V0 + c.V1;
        // When the s16 at 82 is negative the entity is destroyed and the function returns without
        // the indirect call or the byte-24 update.
        if ((s32)c.A0 >= 0) {
            ps.WriteU32(c.S1 + 4, (uint)c.V0);
        } else {
            ps.WriteU32(c.S1 + 4, (uint)c.V0);
            c.A0 = (u32)c.S1;
            c.RA = 2149374716U;
            DestroyEntity_lib(c, m);
            goto L_801CDA9C;
        }
    L_801CDA90:
        c.A0 = 0;
    L_801CDA70:
        c.V0 = 2147745792U;
        c.V0 = (u32)ps.ReadU32(c.V0 - 14396U);
        c.A1 = 0U;
        c.RA = 2149374748U;
        // The call target is read from a fixed memory word each time, and that routine runs with
        // A0 and A1 both 0.
        Dispatcher.Call(c, m, c.V0);
        c.V1 = (u32)ps.ReadU16(c.S2 + 44);
        c.V0 = 4;
        if (c.V1 == c.V0) {
            c.V0 = (u32)ps.ReadU16(c.S1 + 130);
            // The u16 at 130 is decremented before its low bit is tested, so odd results write 16
            // and even ones write 48. Going from 5 to 4 writes 48.
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = c.V0 & 1U;
            if (c.V0 != 0) {
                c.V0 = 16;
            } else {
                c.V0 = 16;
                c.V0 = 48;
            }
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
        }
    L_801CDA9C:
        c.RA = (u32)ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// A flag check at 52 can end the entity early by spawning a child and destroying itself.
    /// Otherwise the step at 44 is dispatched through a table, and most paths finish by reloading
    /// hitbox fields from a per-state table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityThornweed_lib(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 32;
        ps.WriteU32(c.SP + 20, (uint)c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24, (uint)c.RA);
        ps.WriteU32(c.SP + 16, (uint)c.S0);
        c.V0 = (u32)ps.ReadU32(c.S1 + 52);
        // When bit 256 is set and the step is below 6, the entity either moves to step 6
        // (parameter and byte 134 both nonzero) or is replaced by a child.
        c.V0 = c.V0 & 256U;
        if (c.V0 != 0) {
            c.V0 = (u32)ps.ReadU16(c.S1 + 44);
            c.V0 = c.V0 < 6 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = (u32)ps.ReadU16(c.S1 + 48);
                if (c.V0 != 0) {
                    c.V0 = (u32)ps.ReadU8(c.S1 + 134);
                    if (c.V0 != 0) {
                        c.A0 = 6;
                        c.RA = 2149374928U;
                        SetStep_lib(c, m);
                        goto L_801CDAA0;
                    }
                }
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149374952U;
                // AllocEntity_lib gets a start address and that start plus 6016 as its range. A
                // zero result skips the child setup but still makes the indirect call with A0 =
                // 1681 and destroys this entity.
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                    goto L_801CDB18;
                }
                c.A0 = 2;
                c.A1 = (u32)c.S1;
                c.A2 = (u32)c.S0;
                c.RA = 2149374976U;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = (u32)ps.ReadU16(c.S0 + 6);
                ps.WriteU16(c.S0 + 48, (ushort)0);
                // The child gets parameter 0, and its u16 at 6 is lowered by 4; the store itself
                // is shared at L_801CDB10.
                c.V0 = c.V0 - 4;
                goto L_801CDB10;
            }
        }
    L_801CDAA0:
        c.V1 = (u32)ps.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 7 ? 1U : 0U;
        if (c.V0 == 0) {
            c.V0 = (u32) (c.V1 << 2);
            goto L_801CDB20;
        }
        c.V0 = (u32) (c.V1 << 2);
        c.At = 2149253120U;
        c.At = c.At + c.V0;
        // Each table word is an address, and the switch maps the known addresses to local labels.
        // Any other address is called through Dispatcher, and the function returns right after.
        c.V0 = (u32)ps.ReadU32(c.At - 9144);
        switch (c.V0) {
            case 2149375036U: goto L_801CDAD4;
            case 2149375088U: goto L_801CDB04;
            case 2149375132U: goto L_801CDB38;
            case 2149375168U: goto L_801CDB54;
            case 2149375228U: goto L_801CDB90;
            case 2149375404U: goto L_801CDBE8;
            case 2149375588U: goto L_801CDB20;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_801CDAD4:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2252;
        c.RA = 2149375052U;
        InitializeEntity_lib(c, m);
        c.V0 = (u32)ps.ReadU16(c.S1 + 48);
        // The u16 at 86 later selects the hitbox entry: 1 when the parameter is 0, otherwise 9.
        if (c.V0 == 0) {
            c.V0 = 9;
        } else {
            c.V0 = 9;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            goto L_801CDB20;
        }
        c.V0 = 1;
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        goto L_801CDB20;
    L_801CDB04:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 11136;
        c.RA = 2149375104U;
        UnkCollisionFunc3_lib(c, m);
        // Only bit 0 of the collision helper's result is used, and when it is set the entity moves
        // to step 2.
        c.V0 = c.V0 & 1U;
        if (c.V0 == 0) {
            goto L_801CDB20;
        }
        c.A0 = 2;
        c.RA = 2149375124U;
        SetStep_lib(c, m);
        goto L_801CDB20;
    L_801CDB38:
        c.RA = 2149375140U;
        GetDistanceToPlayerX_lib(c, m);
        // The comparison is signed, so negative distances also move to step 3, while exactly 80
        // does not.
        c.V0 = (s32)c.V0 < 80 ? 1U : 0U;
        if (c.V0 == 0) {
            goto L_801CDB20;
        }
        c.A0 = 3;
        c.RA = 2149375160U;
        SetStep_lib(c, m);
        goto L_801CDB20;
    L_801CDB54:
        c.V0 = (u32)ps.ReadU16(c.S1 + 48);
        c.V0 = (u32) (c.V0 << 2);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        // The animation script is the word at 11228 + 4 × parameter.
        c.A0 = (u32)ps.ReadU32(c.At + 11228);
        c.A1 = (u32)c.S1;
        c.RA = 2149375200U;
        AnimateEntity_lib(c, m);
        // When AnimateEntity_lib returns zero, the u16 at 128 is armed with 64 and the step
        // becomes 4; a nonzero result keeps animating.
        if (c.V0 != 0) {
            c.V0 = 64;
            goto L_801CDB20;
        } else {
            c.V0 = 64;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = 4;
            c.RA = 2149375220U;
            SetStep_lib(c, m);
            goto L_801CDB20;
        }
    L_801CDB90:
        c.V0 = (u32)ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.V0 = (u32)ps.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                c.V0 = (u32)ps.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S1 + 128, (ushort)c.V0);
                // Shifting by 16 tests only the low 16 bits, so the spawn happens on the pass that
                // reaches 0; starting from 64, that is the 64th pass.
                c.V0 = (u32) (c.V0 << 16);
                if (c.V0 != 0) {
                    c.A0 = 59;
                    goto L_801CDBD8;
                } else {
                    c.A0 = 59;
                    c.A1 = (u32)c.S1;
                    c.V0 = (u32)ps.ReadU16(c.S1 + 46);
                    // This child is built at offset 188 inside this entity, not from
                    // AllocEntity_lib. After that, bit 0 of a fixed helper's result goes to 208,
                    // 158 goes to 58, and byte 134 becomes 1, which the flag check at the top
                    // reads.
                    c.A2 = (u32)(c.S1 + 188);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                    c.RA = 2149375312U;
                    CreateEntityFromEntity_lib(c, m);
                    c.RA = 2149375320U;
                    Dispatcher.Call(c, m, 25624U + 2149303692U);
                    c.V0 = c.V0 & 1U;
                    ps.WriteU16(c.S1 + 208, (ushort)c.V0);
                    c.V0 = 158;
                    ps.WriteU16(c.S1 + 58, (ushort)c.V0);
                    c.V0 = 1;
                    ps.WriteU8(c.S1 + 134, (byte)c.V0);
                    goto L_801CDBD8;
                }
            } else {
                c.V0 = (u32)ps.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        }
    L_801CDBD8:
        c.V0 = (u32)ps.ReadU16(c.S1 + 48);
        c.V0 = (u32) (c.V0 << 2);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        // A second script table at 11236, indexed by 4 × parameter, runs on every pass whether or
        // not the spawn happened.
        c.A0 = (u32)ps.ReadU32(c.At + 11236);
        c.A1 = (u32)c.S1;
        c.RA = 2149375396U;
        AnimateEntity_lib(c, m);
        goto L_801CDB20;
    L_801CDBE8:
        c.V0 = (u32)ps.ReadU16(c.S1 + 46);
        // On the first pass (substep 0), the byte timer at 108 is set to 128, bits are set at 240
        // and 25, the u16 at 60 is cleared, and the substep becomes 1.
        if (c.V0 != 0) {
            c.V0 = 128;
        } else {
            c.V0 = 128;
            c.A0 = (u32)ps.ReadU16(c.S1 + 46);
            ps.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = (u32)ps.ReadU32(c.S1 + 240);
            c.V1 = (u32)ps.ReadU8(c.S1 + 25);
            ps.WriteU16(c.S1 + 60, (ushort)0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 | 256U;
            c.V1 = c.V1 | 8U;
            ps.WriteU32(c.S1 + 240, (uint)c.V0);
            ps.WriteU8(c.S1 + 25, (byte)c.V1);
            ps.WriteU16(c.S1 + 46, (ushort)c.A0);
            goto L_801CDBF4;
        }
    L_801CDBF4:
        c.V0 = (u32)ps.ReadU8(c.S1 + 108);
        c.V0 = c.V0 - 1;
        // The timer is decremented before the test, so starting from 128 the replacement happens
        // on the 128th pass, counting the first.
        ps.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = c.V0 & 255U;
        if (c.V0 != 0) {
            goto L_801CDB20;
        }
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149375508U;
        AllocEntity_lib(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
            goto L_801CDB18;
        }
        c.A0 = 2;
        c.A1 = (u32)c.S1;
        c.A2 = (u32)c.S0;
        c.RA = 2149375532U;
        CreateEntityFromEntity_lib(c, m);
        c.V0 = (u32)ps.ReadU16(c.S0 + 6);
        c.V1 = 2;
        // This child gets parameter 2 and its u16 at 6 lowered by 12.
        ps.WriteU16(c.S0 + 48, (ushort)c.V1);
        c.V0 = c.V0 - 12;
    L_801CDB10: ;
        ps.WriteU16(c.S0 + 6, (ushort)c.V0);
    L_801CDB18:
        c.V0 = 2147745792U;
        c.V0 = (u32)ps.ReadU32(c.V0 - 14372U);
        c.A0 = 1681;
        c.RA = 2149375572U;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = (u32)(s32)(c.S1);
        c.RA = 2149375580U;
        DestroyEntity_lib(c, m);
        goto L_801CDBA8;
    L_801CDB20:
        c.V0 = (u32)(s16)ps.ReadU16(c.S1 + 86);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.V0 = (u32)ps.ReadU8(c.At + 11288);
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 11244;
        c.V0 = (u32) (c.V0 << 2);
        c.V1 = c.V0 + c.V1;
        c.V0 = (u32)ps.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = (u32) (c.V0 << 24);
        // Shifting left by 24 and then arithmetically right by 24 sign-extends the byte, so 0xF8
        // stores -8 at 16; the next byte goes to 18 the same way.
        c.V0 = (u32)((s32)c.V0 >> 24);
        ps.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = (u32)ps.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = (u32) (c.V0 << 24);
        c.V0 = (u32)((s32)c.V0 >> 24);
        ps.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = (u32)ps.ReadU8(c.V1);
        // The last two bytes of the entry are copied unsigned into the bytes at 70 and 71.
        ps.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = (u32)ps.ReadU8(c.V1 + 1);
        ps.WriteU8(c.S1 + 71, (byte)c.V0);
    L_801CDBA8:
        c.RA = (u32)ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
