/*
 * Runs one step of a per-entity state machine each time it is called. The 16-bit value at offset
 * 0x2C picks a code address from a jump table. Each case then does one kind of work: it waits on
 * the counter at 0x8C, steers the entity toward a computed point, spawns or destroys entities, or
 * calls function pointers read from fixed memory, and then usually raises the state by one. The
 * entity pointer arrives in A0 and is kept in S2 for the first group of cases and in S0 for the
 * later group. Positions, angles and distances are passed between steps through words just below
 * 0x80180000, which later cases read back. Most paths end with ServantUpdateAnim_tt_002 on the
 * same table at 0x80172B14, but the cases that reset the state to zero skip it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_002
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateServantUseLifeApple(CpuContext c, IMemory rdram)
    {
        // The memory is cast to PSMemory so the typed ReadU8/U16/U32 and Write calls below can be
        // used.
        var m = (PSMemory)rdram;
        // Opens a 0x20-byte frame that holds RA and S0 to S2 so they can be restored at
        // label_801753C8; S2 then keeps the entity pointer across every callee.
        c.SP = c.SP - 0x20u;
        m.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 0x1Cu, c.RA);
        m.WriteU32(c.SP + 0x14u, c.S1);
        m.WriteU32(c.SP + 0x10u, c.S0);
        c.V1 = m.ReadU16(c.S2 + 0x2Cu);
        // States 0x5C and above have no table entry and go straight to the animation update
        // without changing anything.
        c.V0 = c.V1 < 0x5Cu ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto label_801753B4;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x80170000u;
        c.At = c.At + c.V0;
        // Each table word is 4 bytes at 0x801736A8 + state*4; for example, state 5 reads the word
        // at 0x801736BC. The switch then turns that address back into a label.
        c.V0 = m.ReadU32(c.At + 0x36A8u);
        switch (c.V0)
        {
            case 0x80174F50u: goto label_80174F50;
            case 0x80174F60u: goto label_80174F60;
            case 0x80174F94u: goto label_80174F94;
            case 0x80174FB8u: goto label_80174FB8;
            case 0x80174FF0u: goto label_80174FF0;
            case 0x801751A0u: goto label_801751A0;
            case 0x801751DCu: goto label_801751DC;
            case 0x80175210u: goto label_80175210;
            case 0x8017524Cu: goto label_8017524C;
            case 0x80175288u: goto label_80175288;
            case 0x80175314u: goto label_80175314;
            case 0x80175348u: goto label_80175348;
            case 0x8017537Cu: goto label_8017537C;
            case 0x801753B4u: goto label_801753B4;
            case 0x80175474u: goto label_80175474;
            case 0x80175490u: goto label_80175490;
            case 0x8017556Cu: goto label_8017556C;
            case 0x80175648u: goto label_80175648;
            case 0x801756D0u: goto label_801756D0;
            default:
                {
                    // A table word with no matching label is run through the dispatcher as a code
                    // address, and the method returns right after.
                    Dispatcher.Call(c, rdram, c.V0);
                    return;
                }
        }

    // Initialises the entity, clears the 0x8C counter and falls to the animation update with the
    // state unchanged.
    label_80174F50:
        c.A0 = c.S2;
        c.RA = 0x80174F58u;
        ExecuteAbilityInitialize_tt_002(c, rdram);
        m.WriteU16(c.S2 + 0x8Cu, (ushort)0);
        goto label_801753B4;
    // The counter is sign-extended from 16 bits and compared with 0x19, so the state only moves on
    // once the counter reaches 25; until then only the animation update runs.
    label_80174F60:
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x19 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        // This path raises the state and then falls into the next case in the same call, so one
        // call can move the state by more than one.
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
    label_80174F94:
        c.V0 = 0x80090000u;
        // If the byte at 0x80097A1C is zero, the state is set directly to 0x5A. Otherwise it is
        // raised again and control falls through to the check below.
        c.V0 = m.ReadU8(c.V0 + 0x7A1Cu);
        if (c.V0 == 0)
        {
            c.V0 = 0x5Au;
            goto label_801753AC;
        }
        c.V0 = 0x5Au;
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
    label_80174FB8:
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x7420u;
        c.V0 = m.ReadU32(c.A1);
        // While the word at 0x80097420 is nonzero, this case waits. Once it is zero, the case sets
        // it to 0xFFF, decrements the byte at 0x80097A1C and advances the state.
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        c.A0 = 0x80090000u;
        c.A0 = c.A0 + 0x7A1Cu;
        c.V0 = m.ReadU8(c.A0);
        c.V1 = 0xFFFu;
        m.WriteU32(c.A1, c.V1);
        c.V0 = c.V0 - 1u;
        m.WriteU8(c.A0, (byte)c.V0);
        goto label_801753A4;
    label_80174FF0:
        c.A0 = m.ReadU16(c.S2 + 0x84u);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x33DAu);
        c.V1 = m.ReadU16(c.S2 + 0x84u);
        c.A0 = c.A0 << 16;
        c.A1 = (uint)((int)c.A0 >> 16);
        // Adding the sign bit before the arithmetic shift at the rcos call divides the signed
        // angle by two, rounding toward zero; for example, -3 becomes -1.
        c.A0 = c.A0 >> 31;
        c.A0 = c.A1 + c.A0;
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CD4u, c.V0);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x33DEu);
        // The stored angle moves on by 0x10 per call and wraps within 12 bits, so 256 calls cover
        // 0 to 0xFFF.
        c.V1 = c.V1 + 0x10u;
        c.V0 = c.V0 - 0x20u;
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CD0u, c.V0);
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x88u);
        c.V1 = c.V1 & 0xFFFu;
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CCCu, c.A1);
        m.WriteU16(c.S2 + 0x84u, (ushort)c.V1);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CC4u, c.V0);
        c.A0 = (uint)((int)c.A0 >> 1);
        c.RA = 0x80175054u;
        SoTN_main.rcos(c, rdram);
        c.V1 = 0x80180000u;
        c.V1 = m.ReadU32(c.V1 - 0x6CC4u);
        // The 64-bit product mirrors the HI/LO pair. Only LO is used, shifted right by 12 to
        // remove rcos's 4096 = 1.0 scale. Target X = baseX + cos(angle/2)*radius/4096.
        long cosProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)cosProduct;
        c.HI = (uint)(cosProduct >> 32);
        c.A0 = 0x80180000u;
        // rsin gets the full angle stored at 0x80180000-0x6CCC, not the halved one used for rcos.
        c.A0 = m.ReadU32(c.A0 - 0x6CCCu);
        c.V1 = 0x80180000u;
        c.V1 = m.ReadU32(c.V1 - 0x6CD4u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CDCu, c.V0);
        c.RA = 0x80175090u;
        SoTN_main.rsin(c, rdram);
        c.V1 = 0x80180000u;
        c.V1 = m.ReadU32(c.V1 - 0x6CC4u);
        // The radius is halved with the same sign-bit rounding, so Y = baseY -
        // sin(angle)*(radius/2)/4096, stored at 0x80180000-0x6CD8.
        c.A0 = c.V1 >> 31;
        c.V1 = c.V1 + c.A0;
        c.V1 = (uint)((int)c.V1 >> 1);
        long sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)sinProduct;
        c.HI = (uint)(sinProduct >> 32);
        c.A1 = 0x80180000u;
        // The halfword reads take the low 16 bits of the stored words and sign-extend them as the
        // target coordinates.
        c.A1 = (uint)(short)m.ReadU16(c.A1 - 0x6CDCu);
        c.V1 = 0x80180000u;
        c.V1 = m.ReadU32(c.V1 - 0x6CD0u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CD8u, c.V1);
        c.A2 = 0x80180000u;
        c.A2 = (uint)(short)m.ReadU16(c.A2 - 0x6CD8u);
        c.A0 = c.S2;
        c.RA = 0x801750E0u;
        // The angle from the entity to the target point overwrites the word that held the path
        // angle.
        CalculateAngleToEntity_tt_002(c, rdram);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CCCu, c.V0);
        c.A0 = 0x80180000u;
        c.A0 = (uint)(short)m.ReadU16(c.A0 - 0x6CCCu);
        c.A1 = (uint)(short)m.ReadU16(c.S2 + 0x86u);
        c.A2 = 0x180u;
        c.RA = 0x80175104u;
        // Moves the current heading at 0x86 toward the target angle, with 0x180 passed as the
        // third argument. The result becomes the new heading.
        StepAngleTowards_tt_002(c, rdram);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CC8u, c.A0);
        c.V0 = 0x80180000u;
        c.V0 = m.ReadU16(c.V0 - 0x6CC8u);
        m.WriteU16(c.S2 + 0x86u, (ushort)c.V0);
        c.RA = 0x80175124u;
        SoTN_main.rsin(c, rdram);
        // The velocity is derived from the heading: Y at 0xC = -rsin*32 and X at 0x8 = rcos*32.
        // For example, heading 0 gives X velocity 4096*32 = 0x20000 and Y velocity 0.
        c.V0 = c.V0 << 5;
        c.A0 = 0x80180000u;
        c.A0 = m.ReadU32(c.A0 - 0x6CC8u);
        c.V0 = 0u - c.V0;
        m.WriteU32(c.S2 + 0xCu, c.V0);
        c.RA = 0x8017513Cu;
        SoTN_main.rcos(c, rdram);
        c.A0 = c.S2;
        c.V0 = c.V0 << 5;
        m.WriteU32(c.S2 + 0x8u, c.V0);
        c.RA = 0x8017514Cu;
        SelectAnimationFrame(c, rdram);
        c.A0 = c.S2;
        c.A1 = 0x80180000u;
        c.A1 = m.ReadU32(c.A1 - 0x6CDCu);
        c.A2 = 0x80180000u;
        c.A2 = m.ReadU32(c.A2 - 0x6CD8u);
        // Adds the velocity words to the position words at 0x0 and 0x4.
        c.V0 = m.ReadU32(c.S2);
        c.A3 = m.ReadU32(c.S2 + 0x8u);
        c.V1 = m.ReadU32(c.S2 + 0x4u);
        c.T0 = m.ReadU32(c.S2 + 0xCu);
        c.V0 = c.V0 + c.A3;
        c.V1 = c.V1 + c.T0;
        m.WriteU32(c.S2, c.V0);
        m.WriteU32(c.S2 + 0x4u, c.V1);
        c.RA = 0x80175184u;
        // The distance to the target is saved at 0x80180000-0x6CC4, and the state only advances
        // once it drops below 2.
        CalculateDistance_tt_002(c, rdram);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CC4u, c.V0);
        c.V0 = (int)c.V0 < 2 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        goto label_801753A4;
    label_801751A0:
        c.A0 = c.S2;
        c.V0 = 0x80070000u;
        // Copies the halfword at 0x800733EC into offset 0x14 and sets animation frame 0x13. If the
        // word at 0x801792DC is 6, the routine at 0x8003C7DC is called with the word from
        // 0x80172BD4. The state advances on either path.
        c.V0 = m.ReadU16(c.V0 + 0x33ECu);
        c.A1 = 0x13u;
        m.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
        c.RA = 0x801751B8u;
        SetAnimationFrame_tt_002(c, rdram);
        c.V1 = 0x80180000u;
        c.V1 = m.ReadU32(c.V1 - 0x6D24u);
        c.V0 = 6u;
        if (c.V1 != c.V0)
        {
            goto label_801753A4;
        }
        c.A0 = 0x80170000u;
        c.A0 = m.ReadU32(c.A0 + 0x2BD4u);
        goto label_80175394;
    label_801751DC:
        c.V1 = m.ReadU16(c.S2 + 0x50u);
        c.V0 = 0xAu;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        c.V1 = 0x80180000u;
        c.V1 = m.ReadU32(c.V1 - 0x6D24u);
        c.V0 = 3u;
        if (c.V1 != c.V0)
        {
            goto label_801753A4;
        }
        c.A0 = 0x80170000u;
        c.A0 = m.ReadU32(c.A0 + 0x2BD4u);
        goto label_80175394;
    label_80175210:
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // After 61 calls, this creates an event entity with 0xDF, clears the counter and advances.
        // The next case does the same with 0xDD.
        c.V0 = (int)c.V0 < 0x3D ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        c.A1 = 0xDFu;
        c.A2 = 0u;
        c.RA = 0x80175240u;
        CreateEventEntity_Local(c, rdram);
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
        m.WriteU16(c.S2 + 0x8Cu, (ushort)0);
        goto label_801753A8;
    label_8017524C:
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x3D ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        c.A1 = 0xDDu;
        c.A2 = 0u;
        c.RA = 0x8017527Cu;
        CreateEventEntity_Local(c, rdram);
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
        m.WriteU16(c.S2 + 0x8Cu, (ushort)0);
        goto label_801753A8;
    label_80175288:
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Waits 91 calls. If SearchForEntityInRange_tt_002 finds something with arguments 1 and
        // 0x29, the word at 0x800973FC is cleared.
        c.V0 = (int)c.V0 < 0x5B ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        c.A0 = 1u;
        c.A1 = 0x29u;
        c.RA = 0x801752B8u;
        SearchForEntityInRange_tt_002(c, rdram);
        if (c.V0 == 0)
        {
            c.S1 = 8u;
        }
        else
        {
            c.S1 = 8u;
            c.At = 0x80090000u;
            m.WriteU32(c.At + 0x73FCu, 0u);
        }
        // Destroys 56 entity slots of 0xBC bytes each, starting at 0x800739B8. S1 counts from 8 up
        // to 0x3F, so the last slot is 0x800739B8 + 55*0xBC.
        c.S0 = 0x80070000u;
        c.S0 = c.S0 + 0x39B8u;
        while (true)
        {
            Interrupts.Poll(c, rdram);
            c.A0 = c.S0;
            c.RA = 0x801752D8u;
            DestroyEntity_tt_002(c, rdram);
            c.S1 = c.S1 + 1u;
            c.V0 = (int)c.S1 < 0x40 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.S0 = c.S0 + 0xBCu;
        }
        c.S0 = c.S0 + 0xBCu;
        // Copies the words at 0x80097BA4 and 0x80097BB4 into 0x80097BA0 and 0x80097BB0, then
        // resets the counter and advances.
        c.V0 = 0x80090000u;
        c.V0 = m.ReadU32(c.V0 + 0x7BA4u);
        c.V1 = 0x80090000u;
        c.V1 = m.ReadU32(c.V1 + 0x7BB4u);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7BA0u, c.V0);
        c.At = 0x80090000u;
        m.WriteU32(c.At + 0x7BB0u, c.V1);
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
        m.WriteU16(c.S2 + 0x8Cu, (ushort)0);
        goto label_801753A8;
    label_80175314:
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x5B ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        c.At = 0x80090000u;
        // Clears the word that the 0xFFF case waits on and sets.
        m.WriteU32(c.At + 0x7420u, 0u);
        goto label_801753A4;
    label_80175348:
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x3D ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S2;
            goto label_801753B8;
        }
        c.A0 = c.S2;
        // After 61 calls, writes 0xD1 to offset 0x26 and sets the state back to 0, leaving without
        // the animation update.
        c.V0 = 0xD1u;
        m.WriteU16(c.S2 + 0x26u, (ushort)c.V0);
        m.WriteU16(c.S2 + 0x2Cu, (ushort)0);
        goto label_801753C8;
    label_8017537C:
        c.A0 = c.S2;
        c.A1 = 0x20u;
        c.RA = 0x80175388u;
        SetAnimationFrame_tt_002(c, rdram);
        c.A0 = 0x80170000u;
        c.A0 = m.ReadU32(c.A0 + 0x2BDCu);
    // Calls the routine whose address is stored at 0x8003C7DC, with A0 already set by the case
    // that jumped here.
    label_80175394:
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.RA = 0x801753A4u;
        Dispatcher.Call(c, rdram, c.V0);
    // Shared tail: reload the state, add one and store it, then run the animation update with the
    // table at 0x80172B14.
    label_801753A4:
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
    label_801753A8:
        c.V0 = c.V0 + 1u;
    label_801753AC:
        m.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
    label_801753B4:
        c.A0 = c.S2;
    label_801753B8:
        c.A2 = 0x80170000u;
        c.A2 = c.A2 + 0x2B14u;
        c.A1 = 0u;
        c.RA = 0x801753C8u;
        ServantUpdateAnim_tt_002(c, rdram);
    // Restores RA and S0 to S2 and releases the frame.
    label_801753C8:
        c.RA = m.ReadU32(c.SP + 0x1Cu);
        c.S2 = m.ReadU32(c.SP + 0x18u);
        c.S1 = m.ReadU32(c.SP + 0x14u);
        c.S0 = m.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
        return;
    // The cases from here on work on the entity in S0 and end at label_80175700, which runs
    // CheckForValidAbility before the animation update.
    label_80175474:
        c.A0 = c.S0;
        c.RA = 0x8017547Cu;
        ExecuteAbilityInitialize_tt_002(c, rdram);
        c.A0 = c.S0;
        c.A1 = 0xEu;
        c.RA = 0x80175488u;
        SetAnimationFrame_tt_002(c, rdram);
        goto label_80175700;
    label_80175490:
        c.A1 = 0x80180000u;
        c.A1 = (uint)(short)m.ReadU16(c.A1 - 0x6CDCu);
        c.A2 = 0x80180000u;
        c.A2 = (uint)(short)m.ReadU16(c.A2 - 0x6CD8u);
        c.A0 = c.S0;
        c.RA = 0x801754A8u;
        CalculateAngleToEntity_tt_002(c, rdram);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CCCu, c.V0);
        c.A0 = 0x80180000u;
        c.A0 = (uint)(short)m.ReadU16(c.A0 - 0x6CCCu);
        c.A1 = (uint)(short)m.ReadU16(c.S0 + 0x86u);
        c.A2 = 0x180u;
        c.RA = 0x801754CCu;
        StepAngleTowards_tt_002(c, rdram);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CC8u, c.A0);
        c.V0 = 0x80180000u;
        c.V0 = m.ReadU16(c.V0 - 0x6CC8u);
        m.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
        c.RA = 0x801754ECu;
        SoTN_main.rsin(c, rdram);
        c.V0 = c.V0 << 5;
        c.A0 = 0x80180000u;
        c.A0 = m.ReadU32(c.A0 - 0x6CC8u);
        c.V0 = 0u - c.V0;
        m.WriteU32(c.S0 + 0xCu, c.V0);
        c.RA = 0x80175504u;
        SoTN_main.rcos(c, rdram);
        c.A0 = c.S0;
        c.V0 = c.V0 << 5;
        m.WriteU32(c.S0 + 0x8u, c.V0);
        c.RA = 0x80175514u;
        SelectAnimationFrame(c, rdram);
        c.A0 = c.S0;
        c.A1 = 0x80180000u;
        c.A1 = m.ReadU32(c.A1 - 0x6CDCu);
        c.A2 = 0x80180000u;
        c.A2 = m.ReadU32(c.A2 - 0x6CD8u);
        c.V0 = m.ReadU32(c.S0);
        c.A3 = m.ReadU32(c.S0 + 0x8u);
        c.V1 = m.ReadU32(c.S0 + 0x4u);
        c.T0 = m.ReadU32(c.S0 + 0xCu);
        c.V0 = c.V0 + c.A3;
        c.V1 = c.V1 + c.T0;
        m.WriteU32(c.S0, c.V0);
        m.WriteU32(c.S0 + 0x4u, c.V1);
        c.RA = 0x8017554Cu;
        CalculateDistance_tt_002(c, rdram);
        c.At = 0x80180000u;
        m.WriteU32(c.At - 0x6CC4u, c.V0);
        c.V0 = (int)c.V0 < 2 ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto label_80175700;
        }
        c.V0 = m.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        goto label_801756C8;
    label_8017556C:
        c.V0 = 0x80070000u;
        c.V0 = m.ReadU16(c.V0 + 0x33ECu);
        m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        c.V0 = 0x80090000u;
        // The byte at 0x80097A1D chooses between two paths. If it is zero, the case sets frame
        // 0x10, calls through 0x8003C7DC with the word at 0x80172BD8, clears the counter and skips
        // two states.
        c.V0 = m.ReadU8(c.V0 + 0x7A1Du);
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.A1 = 0x17u;
            c.RA = 0x80175598u;
            SetAnimationFrame_tt_002(c, rdram);
            c.RA = 0x801755A0u;
            SoTN_main.rand(c, rdram);
            c.V1 = c.V0;
            // Takes the signed remainder of rand() by 256: negatives get 0xFF added before the
            // shift so the quotient truncates toward zero. For example, 0x1234 gives 0x34.
            if ((int)c.V1 >= 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = c.V1 + 0xFFu;
            }
            c.A1 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A1 << 8;
            c.A1 = c.V1 - c.V0;
            c.V1 = 0x80170000u;
            c.V1 = c.V1 + 0x2BE4u;
            // Scans 8-byte entries from 0x80172BE4 until one has a first word at least as large as
            // the remainder. The second word of that entry is then passed to the routine at
            // 0x8003C7DC.
            while (true)
            {
                Interrupts.Poll(c, rdram);
                c.V0 = m.ReadU32(c.V1);
                c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A2 = c.A0 << 3;
                    break;
                }
                c.A2 = c.A0 << 3;
                c.V1 = c.V1 + 0x8u;
                c.A0 = c.A0 + 1u;
            }
            c.At = 0x80170000u;
            c.At = c.At + c.A2;
            c.A0 = m.ReadU32(c.At + 0x2BE8u);
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3824u);
            c.RA = 0x80175604u;
            Dispatcher.Call(c, rdram, c.V0);
            c.V0 = m.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto label_801756C8;
        }
        c.A1 = 0x10u;
        c.RA = 0x80175618u;
        SetAnimationFrame_tt_002(c, rdram);
        c.A0 = 0x80170000u;
        c.A0 = m.ReadU32(c.A0 + 0x2BD8u);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.RA = 0x80175634u;
        Dispatcher.Call(c, rdram, c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x2Cu);
        m.WriteU16(c.S0 + 0x8Cu, (ushort)0);
        c.V0 = c.V0 + 2u;
        m.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        goto label_80175700;
    label_80175648:
        c.V1 = m.ReadU16(c.S0 + 0x50u);
        c.V0 = 0x5u;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            goto label_80175700;
        }
        c.A0 = c.S0;
        c.A1 = 0x30000u;
        c.A1 = c.A1 | 0x37u;
        c.A2 = 0u;
        c.V1 = 0x80090000u;
        c.V1 = c.V1 + 0x7A1Du;
        c.V0 = m.ReadU8(c.V1);
        c.A3 = 0x80040000u;
        c.A3 = m.ReadU32(c.A3 - 0x380Cu);
        c.V0 = c.V0 - 1u;
        m.WriteU8(c.V1, (byte)c.V0);
        c.RA = 0x80175684u;
        Dispatcher.Call(c, rdram, c.A3);
        c.A0 = c.S0;
        c.A1 = 0xDFu;
        c.A2 = 1u;
        c.RA = 0x80175694u;
        // Next it spawns event entity 0xDF with 1, calls through 0x8003C7DC with 0x675 and through
        // 0x8003C7C0 with 4, then clears the counter and advances.
        CreateEventEntity_Local(c, rdram);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x675u;
        c.RA = 0x801756A8u;
        Dispatcher.Call(c, rdram, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x3840u);
        c.A0 = 4u;
        c.RA = 0x801756BCu;
        Dispatcher.Call(c, rdram, c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x2Cu);
        m.WriteU16(c.S0 + 0x8Cu, (ushort)0);
        c.V0 = c.V0 + 1u;
    label_801756C8:
        m.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        goto label_80175700;
    label_801756D0:
        c.V0 = m.ReadU16(c.S0 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S0 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x3D ? 1u : 0u;
        // After 61 calls, this case writes 0xD1 to offset 0x26, resets the state to 0 and skips
        // both the ability check and the animation update.
        if (c.V0 != 0)
        {
            c.V0 = 0xD1u;
        }
        else
        {
            c.V0 = 0xD1u;
            m.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x2Cu, (ushort)0);
            goto label_8017571C;
        }
    label_80175700:
        c.A0 = c.S0;
        c.RA = 0x80175708u;
        CheckForValidAbility(c, rdram);
        c.A0 = c.S0;
        c.A2 = 0x80170000u;
        c.A2 = c.A2 + 0x2B14u;
        c.A1 = 0u;
        c.RA = 0x8017571Cu;
        ServantUpdateAnim_tt_002(c, rdram);
    // Restores RA and S0 from offsets 0x14 and 0x10 and releases 0x18 bytes of stack.
    label_8017571C:
        c.RA = m.ReadU32(c.SP + 0x14u);
        c.S0 = m.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
}
