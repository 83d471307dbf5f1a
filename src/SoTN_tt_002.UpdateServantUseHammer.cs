/*
 * Two per-frame state machines drive the entity whose address arrives in A0, and both follow the
 * same pattern. Each saves S0 and RA in a 24-byte frame and derives a target point from halfwords
 * near 0x8007_0000. It then runs the step chosen by the halfword state at entity+44 through a
 * table of code addresses. Scratch words at 0x8018_0000 minus 27868, 27864, 27852, 27848 and 27844
 * carry the target, the angles and the distance between the steps and the helper calls. Early
 * states fly the entity toward the target, middle states play animations and call routines through
 * function pointers read near 0x8004_0000, and a frame counter returns the state to 0. Unless a
 * step clears updateAnim or the table entry is unmatched, the frame ends with CheckForValidAbility
 * followed by ServantUpdateAnim_tt_002.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_002
{
    /// <summary>
    /// Runs one frame of a five-state machine for the entity at A0, kept in the halfword at
    /// entity+44; state 5 or higher only gets the closing animation update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateServantUseHammer(CpuContext c, IMemory m)
    {
        // The cast requires the memory passed in to be a PSMemory; every read and write below goes
        // through it.
        var p = (PSMemory)m;
        // Opens a 24-byte stack frame; S0 and RA are saved at SP+16 and SP+20 and restored at the
        // end, so helper calls that change them do not disturb the caller.
        c.SP -= 24u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.V1 = 0x8007_0000u;
        c.V1 = p.ReadU16(c.V1 + 13292u);
        // 0xFFFF_FFE8 truncates to the halfword 0xFFE8, which reads back signed as -24; this is
        // the default horizontal offset from the reference point.
        c.V0 = 0xFFFF_FFE8u;
        p.WriteU32(c.SP + 20u, c.RA);
        c.At = 0x8018_0000u;
        p.WriteU16(c.At - 27840u, (ushort)c.V0);
        // Both branches copy A0 into S0; they differ only in the offset, which becomes +24 when
        // the halfword at 0x8007_0000+13292 is zero, putting the target on the other side.
        if (c.V1 != 0u)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = 0x18u;
            c.At = 0x8018_0000u;
            p.WriteU16(c.At - 27840u, (ushort)c.V0);
        }

        // Target X is the signed halfword at 0x8007_0000+13274 plus the offset; for example 100
        // with offset -24 stores 76 at 0x8018_0000-27868.
        c.V0 = 0x8007_0000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13274u);
        c.V1 = 0x8018_0000u;
        c.V1 = (uint)(short)p.ReadU16(c.V1 - 27840u);
        c.V0 = c.V0 + c.V1;
        c.At = 0x8018_0000u;
        p.WriteU32(c.At - 27868u, c.V0);
        // Target Y is the signed halfword at +13278 less 24, stored at 0x8018_0000-27864; the
        // flight step reads both targets again.
        c.V0 = 0x8007_0000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13278u);
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 24u;
        c.At = 0x8018_0000u;
        p.WriteU32(c.At - 27864u, c.V0);
        // Only states 0 to 4 index the table; the state is multiplied by 4 because each entry is a
        // 32-bit code address, so state 3 reads the word at 0x8017_0000+14360+12.
        c.V0 = c.V1 < 5u ? 1u : 0u;
        var inTable = c.V0 != 0u;
        c.V0 = c.V1 << 2;
        // updateAnim starts true and is cleared only by the step that returns the state to 0.
        var updateAnim = true;
        if (inTable)
        {
            c.At = 0x8017_0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 14360u);
            // The loaded entry is compared against known code addresses; an entry matching none of
            // them is called through Dispatcher, and the method returns right after.
            switch (c.V0)
            {
                // State 0 calls ExecuteAbilityInitialize_tt_002 and then sets animation 0xE; this
                // code does not advance the state itself.
                case 0x8017_5474u:
                    c.A0 = c.S0;
                    c.RA = 0x8017_547Cu;
                    SoTN_tt_002.ExecuteAbilityInitialize_tt_002(c, m);
                    c.A0 = c.S0;
                    c.A1 = 0xEu;
                    c.RA = 0x8017_5488u;
                    SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                    break;
                // State 1 flies toward the target: it gets the angle to the target, turns the
                // heading toward it, turns the heading into a velocity and applies it to the
                // position words, then advances once the distance falls below 2.
                case 0x8017_5490u:
                    c.A1 = 0x8018_0000u;
                    c.A1 = (uint)(short)p.ReadU16(c.A1 - 27868u);
                    c.A2 = 0x8018_0000u;
                    c.A2 = (uint)(short)p.ReadU16(c.A2 - 27864u);
                    c.A0 = c.S0;
                    c.RA = 0x8017_54A8u;
                    // The returned angle is sign-extended from 16 bits before it is stored at
                    // -27852.
                    SoTN_tt_002.CalculateAngleToEntity_tt_002(c, m);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)(short)(c.V0 >> 16);
                    c.At = 0x8018_0000u;
                    p.WriteU32(c.At - 27852u, c.V0);
                    c.A0 = 0x8018_0000u;
                    c.A0 = (uint)(short)p.ReadU16(c.A0 - 27852u);
                    c.A1 = (uint)(short)p.ReadU16(c.S0 + 134u);
                    c.A2 = 0x180u;
                    c.RA = 0x8017_54CCu;
                    // StepAngleTowards_tt_002 gets the wanted angle in A0, the current heading
                    // from entity+134 in A1 and 0x180 in A2; its result becomes the new heading at
                    // +134 and at -27848.
                    SoTN_tt_002.StepAngleTowards_tt_002(c, m);
                    c.A0 = c.V0 << 16;
                    c.A0 = (uint)(short)(c.A0 >> 16);
                    c.At = 0x8018_0000u;
                    p.WriteU32(c.At - 27848u, c.A0);
                    c.V0 = 0x8018_0000u;
                    c.V0 = p.ReadU16(c.V0 - 27848u);
                    p.WriteU16(c.S0 + 134u, (ushort)c.V0);
                    c.RA = 0x8017_54ECu;
                    // rsin receives the new heading still in A0; multiplying by 32 and negating
                    // gives the vertical velocity at +12, so a positive sine makes the word at +4
                    // decrease.
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 5;
                    c.A0 = 0x8018_0000u;
                    c.A0 = p.ReadU32(c.A0 - 27848u);
                    // uint.MaxValue - v + 1 is two's complement negation; for example 0x20000
                    // becomes 0xFFFE_0000.
                    c.V0 = uint.MaxValue - c.V0 + 1u;
                    p.WriteU32(c.S0 + 12u, c.V0);
                    c.RA = 0x8017_5504u;
                    // A0 is reloaded from -27848 before rcos because rsin need not preserve it;
                    // rcos of angle 0 returns 4096, which shifts to 0x20000 at +8.
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 5;
                    p.WriteU32(c.S0 + 8u, c.V0);
                    c.RA = 0x8017_5514u;
                    SoTN_tt_002.SelectAnimationFrame(c, m);
                    c.A0 = c.S0;
                    c.A1 = 0x8018_0000u;
                    c.A1 = p.ReadU32(c.A1 - 27868u);
                    c.A2 = 0x8018_0000u;
                    c.A2 = p.ReadU32(c.A2 - 27864u);
                    // The velocities are added after SelectAnimationFrame, so the frame is chosen
                    // from the new velocity before the words at +0 and +4 move.
                    c.V0 = p.ReadU32(c.S0 + 0u);
                    c.A3 = p.ReadU32(c.S0 + 8u);
                    c.V1 = p.ReadU32(c.S0 + 4u);
                    c.T0 = p.ReadU32(c.S0 + 12u);
                    c.V0 = c.V0 + c.A3;
                    c.V1 = c.V1 + c.T0;
                    p.WriteU32(c.S0 + 0u, c.V0);
                    p.WriteU32(c.S0 + 4u, c.V1);
                    c.RA = 0x8017_554Cu;
                    // CalculateDistance_tt_002 takes the entity in A0 and the full target words in
                    // A1 and A2; the result is kept at -27844, and a signed value under 2 advances
                    // the state.
                    SoTN_tt_002.CalculateDistance_tt_002(c, m);
                    c.At = 0x8018_0000u;
                    p.WriteU32(c.At - 27844u, c.V0);
                    c.V0 = (int)c.V0 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = p.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    break;
                // State 2 copies the halfword at 0x8007_0000+13292 into entity+20, then branches
                // on the byte at 0x8009_0000+31261.
                case 0x8017_556Cu:
                    c.V0 = 0x8007_0000u;
                    c.V0 = p.ReadU16(c.V0 + 13292u);
                    p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 0x8009_0000u;
                    c.V0 = p.ReadU8(c.V0 + 31261u);
                    c.A0 = c.S0;
                    if (c.V0 != 0u)
                    {
                        c.A1 = 0x17u;
                        c.RA = 0x8017_5598u;
                        SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                        c.RA = 0x8017_55A0u;
                        // With the byte nonzero, animation 0x17 is set and the rand result modulo
                        // 256 is found by a signed shift divide; adding 0xFF to a negative value
                        // first makes the shift round toward zero.
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        if ((int)c.V1 >= 0)
                        {
                            c.A0 = 0u;
                        }
                        else
                        {
                            c.A0 = 0u;
                            c.V0 = c.V1 + 0xFFu;
                        }

                        // Example: rand 1000 gives 1000>>8 = 3, 3<<8 = 768, and a remainder of 232
                        // in A1.
                        c.A1 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.A1 << 8;
                        c.A1 = c.V1 - c.V0;
                        // Walks the 8-byte entries at 0x8017_0000+11236, skipping each whose first
                        // word is below the remainder; the first entry whose word is at least the
                        // remainder stops the scan, with its offset in A2.
                        c.V1 = 0x8017_0000u;
                        c.V1 = c.V1 + 11236u;
                        while (true)
                        {
                            // Interrupts.Poll runs on each pass, so interrupt handling keeps going
                            // during the scan.
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU32(c.V1 + 0u);
                            c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.A2 = c.A0 << 3;
                                break;
                            }

                            c.A2 = c.A0 << 3;
                            c.V1 = c.V1 + 8u;
                            c.A0 = c.A0 + 1u;
                        }

                        // The chosen entry's second word, at +11240, is passed to the function
                        // pointer read from 0x8004_0000-14372, and the state advances to 3.
                        c.At = 0x8017_0000u;
                        c.At = c.At + c.A2;
                        c.A0 = p.ReadU32(c.At + 11240u);
                        c.V0 = 0x8004_0000u;
                        c.V0 = p.ReadU32(c.V0 - 14372u);
                        c.RA = 0x8017_5604u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = p.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    }

                    // With the byte zero, animation 0x10 is set and the same pointer gets the word
                    // at +11224. The counter at +140 is cleared and the state jumps by 2, straight
                    // to the counting state 4.
                    c.A1 = 0x10u;
                    c.RA = 0x8017_5618u;
                    SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                    c.A0 = 0x8017_0000u;
                    c.A0 = p.ReadU32(c.A0 + 11224u);
                    c.V0 = 0x8004_0000u;
                    c.V0 = p.ReadU32(c.V0 - 14372u);
                    c.RA = 0x8017_5634u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU16(c.S0 + 44u);
                    p.WriteU16(c.S0 + 140u, (ushort)0);
                    c.V0 = c.V0 + 2u;
                    p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;
                // State 3 waits until the halfword at entity+80 equals 5; until then it only falls
                // through to the animation update.
                case 0x8017_5648u:
                    c.V1 = p.ReadU16(c.S0 + 80u);
                    c.V0 = 5u;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.S0;
                        break;
                    }

                    // Once that happens, the byte at 0x8009_0000+31261 is decremented and the
                    // pointer at 0x8004_0000-14348 is called with the entity in A0, 0x30037 in A1
                    // and 0 in A2.
                    c.A0 = c.S0;
                    c.A1 = 0x30000u;
                    c.A1 = c.A1 | 0x37u;
                    c.A2 = 0u;
                    c.V1 = 0x8009_0000u;
                    c.V1 = c.V1 + 31261u;
                    c.V0 = p.ReadU8(c.V1 + 0u);
                    c.A3 = 0x8004_0000u;
                    c.A3 = p.ReadU32(c.A3 - 14348u);
                    c.V0 = c.V0 - 1u;
                    p.WriteU8(c.V1 + 0u, (byte)c.V0);
                    c.RA = 0x8017_5684u;
                    Dispatcher.Call(c, m, c.A3);
                    c.A0 = c.S0;
                    c.A1 = 0xDFu;
                    c.A2 = 1u;
                    c.RA = 0x8017_5694u;
                    // An event entity is created with 0xDF and 1. The pointer at -14372 is then
                    // called with 0x675 and the pointer at -14400 with 4, before the counter is
                    // cleared and the state moves to 4.
                    SoTN_tt_002.CreateEventEntity_Local(c, m);
                    c.V0 = 0x8004_0000u;
                    c.V0 = p.ReadU32(c.V0 - 14372u);
                    c.A0 = 0x675u;
                    c.RA = 0x8017_56A8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x8004_0000u;
                    c.V0 = p.ReadU32(c.V0 - 14400u);
                    c.A0 = 4u;
                    c.RA = 0x8017_56BCu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU16(c.S0 + 44u);
                    p.WriteU16(c.S0 + 140u, (ushort)0);
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;
                // State 4 counts frames in entity+140; the sign-extended count stays below 0x3D
                // for 60 frames. On the 61st increment from 0 it writes 0xD1 to +38, resets the
                // state to 0 and skips the animation update.
                case 0x8017_56D0u:
                    c.V0 = p.ReadU16(c.S0 + 140u);
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S0 + 140u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)(short)(c.V0 >> 16);
                    c.V0 = (int)c.V0 < 0x3D ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0xD1u;
                    }
                    else
                    {
                        c.V0 = 0xD1u;
                        p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        p.WriteU16(c.S0 + 44u, (ushort)0u);
                        updateAnim = false;
                    }
                    break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // ServantUpdateAnim_tt_002 gets 0 in A1 and 0x8017_0000+11028 in A2, after
        // CheckForValidAbility has run on the same entity.
        if (updateAnim)
        {
            c.A0 = c.S0;
            c.RA = 0x8017_5708u;
            SoTN_tt_002.CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.A2 = 0x8017_0000u;
            c.A2 = c.A2 + 11028u;
            c.A1 = 0u;
            c.RA = 0x8017_571Cu;
            SoTN_tt_002.ServantUpdateAnim_tt_002(c, m);
        }

        // Restores the RA and S0 saved at entry and releases the frame.
        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Works like UpdateServantUseHammer but with seven states, a table at 0x8017_0000+14384, and
    /// the byte at 0x8009_0000+31259 in place of the one at +31261.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateServantUseUncurse(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The prologue and the target computation match the hammer routine and write the same
        // scratch words at 0x8018_0000.
        c.SP -= 24u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.V1 = 0x8007_0000u;
        c.V1 = p.ReadU16(c.V1 + 13292u);
        c.V0 = 0xFFFF_FFE8u;
        p.WriteU32(c.SP + 20u, c.RA);
        c.At = 0x8018_0000u;
        p.WriteU16(c.At - 27840u, (ushort)c.V0);
        if (c.V1 != 0u)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = 0x18u;
            c.At = 0x8018_0000u;
            p.WriteU16(c.At - 27840u, (ushort)c.V0);
        }

        c.V0 = 0x8007_0000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13274u);
        c.V1 = 0x8018_0000u;
        c.V1 = (uint)(short)p.ReadU16(c.V1 - 27840u);
        c.V0 = c.V0 + c.V1;
        c.At = 0x8018_0000u;
        p.WriteU32(c.At - 27868u, c.V0);
        c.V0 = 0x8007_0000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13278u);
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 24u;
        c.At = 0x8018_0000u;
        p.WriteU32(c.At - 27864u, c.V0);
        // States 0 to 6 index the table here; state 7 or higher skips straight to the animation
        // update.
        c.V0 = c.V1 < 7u ? 1u : 0u;
        var inTable = c.V0 != 0u;
        c.V0 = c.V1 << 2;
        var updateAnim = true;
        if (inTable)
        {
            c.At = 0x8017_0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 14384u);
            switch (c.V0)
            {
                // States 0 and 1 repeat the hammer routine's initialize and flight steps, with the
                // same helpers, scratch words and distance threshold of 2.
                case 0x8017_57C0u:
                    c.A0 = c.S0;
                    c.RA = 0x8017_57C8u;
                    SoTN_tt_002.ExecuteAbilityInitialize_tt_002(c, m);
                    c.A0 = c.S0;
                    c.A1 = 0xEu;
                    c.RA = 0x8017_57D4u;
                    SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                    break;
                case 0x8017_57DCu:
                    c.A1 = 0x8018_0000u;
                    c.A1 = (uint)(short)p.ReadU16(c.A1 - 27868u);
                    c.A2 = 0x8018_0000u;
                    c.A2 = (uint)(short)p.ReadU16(c.A2 - 27864u);
                    c.A0 = c.S0;
                    c.RA = 0x8017_57F4u;
                    SoTN_tt_002.CalculateAngleToEntity_tt_002(c, m);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)(short)(c.V0 >> 16);
                    c.At = 0x8018_0000u;
                    p.WriteU32(c.At - 27852u, c.V0);
                    c.A0 = 0x8018_0000u;
                    c.A0 = (uint)(short)p.ReadU16(c.A0 - 27852u);
                    c.A1 = (uint)(short)p.ReadU16(c.S0 + 134u);
                    c.A2 = 0x180u;
                    c.RA = 0x8017_5818u;
                    SoTN_tt_002.StepAngleTowards_tt_002(c, m);
                    c.A0 = c.V0 << 16;
                    c.A0 = (uint)(short)(c.A0 >> 16);
                    c.At = 0x8018_0000u;
                    p.WriteU32(c.At - 27848u, c.A0);
                    c.V0 = 0x8018_0000u;
                    c.V0 = p.ReadU16(c.V0 - 27848u);
                    p.WriteU16(c.S0 + 134u, (ushort)c.V0);
                    c.RA = 0x8017_5838u;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 5;
                    c.A0 = 0x8018_0000u;
                    c.A0 = p.ReadU32(c.A0 - 27848u);
                    c.V0 = uint.MaxValue - c.V0 + 1u;
                    p.WriteU32(c.S0 + 12u, c.V0);
                    c.RA = 0x8017_5850u;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 5;
                    p.WriteU32(c.S0 + 8u, c.V0);
                    c.RA = 0x8017_5860u;
                    SoTN_tt_002.SelectAnimationFrame(c, m);
                    c.A0 = c.S0;
                    c.A1 = 0x8018_0000u;
                    c.A1 = p.ReadU32(c.A1 - 27868u);
                    c.A2 = 0x8018_0000u;
                    c.A2 = p.ReadU32(c.A2 - 27864u);
                    c.V0 = p.ReadU32(c.S0 + 0u);
                    c.A3 = p.ReadU32(c.S0 + 8u);
                    c.V1 = p.ReadU32(c.S0 + 4u);
                    c.T0 = p.ReadU32(c.S0 + 12u);
                    c.V0 = c.V0 + c.A3;
                    c.V1 = c.V1 + c.T0;
                    p.WriteU32(c.S0 + 0u, c.V0);
                    p.WriteU32(c.S0 + 4u, c.V1);
                    c.RA = 0x8017_5898u;
                    SoTN_tt_002.CalculateDistance_tt_002(c, m);
                    c.At = 0x8018_0000u;
                    p.WriteU32(c.At - 27844u, c.V0);
                    c.V0 = (int)c.V0 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = p.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    break;
                // In state 2, a zero byte at +31259 sets animation 0x14 and jumps straight to
                // state 5.
                case 0x8017_58B8u:
                    c.V0 = 0x8009_0000u;
                    c.V0 = p.ReadU8(c.V0 + 31259u);
                    c.A0 = 1u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        c.A1 = 0x14u;
                        c.RA = 0x8017_58D8u;
                        SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                        c.V0 = 5u;
                        p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    }

                    // Otherwise A0, set to 1 before the test, and 0x27 in A1 go to
                    // SearchForEntityInRange_tt_002. A nonzero result writes 0xD1 to +38, resets
                    // the state to 0 and skips the animation update.
                    c.A1 = 0x27u;
                    c.RA = 0x8017_58E8u;
                    SoTN_tt_002.SearchForEntityInRange_tt_002(c, m);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0xD1u;
                        p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        p.WriteU16(c.S0 + 44u, (ushort)0);
                        updateAnim = false;
                        break;
                    }

                    // When nothing is found, animation 0x12 is set. The pointer at -14372 is
                    // called with the word at +11212 only when the word at 0x8018_0000-27940
                    // equals 6, and then the state advances.
                    c.V0 = 0xD1u;
                    c.A0 = c.S0;
                    c.A1 = 0x12u;
                    c.RA = 0x8017_58FCu;
                    SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                    c.V1 = 0x8018_0000u;
                    c.V1 = p.ReadU32(c.V1 - 27940u);
                    c.V0 = 6u;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x8017_0000u;
                        c.A0 = p.ReadU32(c.A0 + 11212u);
                        c.V0 = 0x8004_0000u;
                        c.V0 = p.ReadU32(c.V0 - 14372u);
                        c.RA = 0x8017_592Cu;
                        Dispatcher.Call(c, m, c.V0);
                    }

                    c.V0 = p.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;
                // State 3 stores in entity+20 the inverse of the halfword at 0x8007_0000+13292 (1
                // when it is zero, else 0), unlike the direct copy in state 5, then waits for
                // entity+80 to equal 0xB.
                case 0x8017_5938u:
                    c.V0 = 0x8007_0000u;
                    c.V0 = p.ReadU16(c.V0 + 13292u);
                    c.V1 = p.ReadU16(c.S0 + 80u);
                    c.V0 = c.V0 < 1u ? 1u : 0u;
                    p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 0xBu;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 3u;
                        break;
                    }

                    // Here the pointer call with the +11212 word happens only when the word at
                    // -27940 equals 3, not 6 as in state 2.
                    c.V0 = 3u;
                    c.V1 = 0x8018_0000u;
                    c.V1 = p.ReadU32(c.V1 - 27940u);
                    if (c.V1 != c.V0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.A0 = 0x8017_0000u;
                        c.A0 = p.ReadU32(c.A0 + 11212u);
                        c.V0 = 0x8004_0000u;
                        c.V0 = p.ReadU32(c.V0 - 14372u);
                        c.RA = 0x8017_5988u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S0;
                    }

                    // The byte at +31259 is decremented and the pointer at 0x8004_0000-14348 gets
                    // 0x10037 in A1 and 0 in A2. An event entity is then created with 0xDF and 4,
                    // the counter is cleared and the state moves to 4.
                    c.A1 = 0x10000u;
                    c.A1 = c.A1 | 0x37u;
                    c.A2 = 0u;
                    c.V1 = 0x8009_0000u;
                    c.V1 = c.V1 + 31259u;
                    c.V0 = p.ReadU8(c.V1 + 0u);
                    c.A3 = 0x8004_0000u;
                    c.A3 = p.ReadU32(c.A3 - 14348u);
                    c.V0 = c.V0 - 1u;
                    p.WriteU8(c.V1 + 0u, (byte)c.V0);
                    c.RA = 0x8017_59B8u;
                    Dispatcher.Call(c, m, c.A3);
                    c.A0 = c.S0;
                    c.A1 = 0xDFu;
                    c.A2 = 4u;
                    c.RA = 0x8017_59C8u;
                    SoTN_tt_002.CreateEventEntity_Local(c, m);
                    c.V0 = p.ReadU16(c.S0 + 44u);
                    p.WriteU16(c.S0 + 140u, (ushort)0);
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;
                // State 4 is the same 61-frame count as in the hammer routine, ending with 0xD1 at
                // +38, state 0 and no animation update.
                case 0x8017_59D0u:
                    c.V0 = p.ReadU16(c.S0 + 140u);
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S0 + 140u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)(short)(c.V0 >> 16);
                    c.V0 = (int)c.V0 < 0x3D ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0xD1u;
                        break;
                    }

                    c.V0 = 0xD1u;
                    p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    p.WriteU16(c.S0 + 44u, (ushort)0);
                    updateAnim = false;
                    break;
                // State 5 copies the halfword at 0x8007_0000+13292 into +20 and waits for
                // entity+80 to equal 0x20. It then calls the pointer at -14372 with the word at
                // +11224, clears the counter and advances to state 6.
                case 0x8017_5A00u:
                    c.V0 = 0x8007_0000u;
                    c.V0 = p.ReadU16(c.V0 + 13292u);
                    c.V1 = p.ReadU16(c.S0 + 80u);
                    p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 0x20u;
                    if (c.V1 != c.V0)
                    {
                        break;
                    }

                    c.A0 = 0x8017_0000u;
                    c.A0 = p.ReadU32(c.A0 + 11224u);
                    c.V0 = 0x8004_0000u;
                    c.V0 = p.ReadU32(c.V0 - 14372u);
                    c.RA = 0x8017_5A38u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU16(c.S0 + 44u);
                    p.WriteU16(c.S0 + 140u, (ushort)0);
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // As in the hammer routine, this is skipped only when a step has just returned the state
        // to 0.
        if (updateAnim)
        {
            c.A0 = c.S0;
            c.RA = 0x8017_5A50u;
            SoTN_tt_002.CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.A2 = 0x8017_0000u;
            c.A2 = c.A2 + 11028u;
            c.A1 = 0u;
            c.RA = 0x8017_5A64u;
            SoTN_tt_002.ServantUpdateAnim_tt_002(c, m);
        }

        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
