using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te4
{
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
    /// <summary>
    /// Per-frame update of the entity whose address arrives in A0 and is kept in S1. The halfword
    /// at +44 selects the state and the halfword at +46 the substep inside it. Every state that
    /// does not destroy the entity ends at L38, which refreshes the hitbox fields from +86.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C9C40(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // This is an 88-byte frame. RA and S0–S5 sit at SP+56..SP+80 and are restored in the same
        // slots at L39. SP+16..SP+55 is scratch for the call made in state 5.
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 56u, c.S0);
        // This check runs only in a nonzero state, and only once: the byte at +134 latches it. It
        // takes the halfword behind the pointer at this fixed address and halves it rounding
        // toward zero, then compares the signed halfword at +62 against that.
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S1 + 134u);
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14588u);
                c.V0 = mem.ReadU16(c.V0 + 10164u);
                // Halving rounds toward zero because the sign bit is added before the shift. For
                // example, 35 becomes (35+0)>>1 = 17, and -35 becomes (-35+1)>>1 = -17.
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    // Setting +134 both stops this check from firing again and switches the later
                    // states to their alternate timers, speeds and spawn types.
                    mem.WriteU8(c.S1 + 134u, (byte)c.V0);
                    c.A0 = 15u;
                    c.RA = 2149358792u;
                    func_801C3650(c, m);
                }
            }
        }
        // If bit 0x100 of the flags at +52 is set and the state is still below 15, the entity
        // plays sound 1920, clears +60 and forces state 15. The comparison is unsigned, so states
        // 15, 16 and 255 are left alone.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 < 15u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 1920u;
                c.RA = 2149358840u;
                TE4_PlaySfxPositional(c, m);
                mem.WriteU16(c.S1 + 60u, (ushort)0);
                c.A0 = 15u;
                goto L0;
            }
        }
        // If the byte 1348 bytes before this entity is nonzero, any state below 5 is forced to 9.
        // State 5 and above are unaffected.
        c.V0 = mem.ReadU8(c.S1 - 1348u);
        if (c.V0 == 0u)
        {
            goto L1;
        }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = 9u;
            goto L1;
        }
        c.A0 = 9u;
        L0:
        c.RA = 2149358896u;
        func_801C3650(c, m);
        L1:
        c.V1 = mem.ReadU16(c.S1 + 44u);
        // S0 stays 6 all the way to L34, where it bounds the counter at +133. Reassigning S0 on
        // that path changes how many cycles state 15 runs.
        c.S0 = 6u;
        if (c.V1 == c.S0)
        {
            c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 3u;
            }
            else
            {
                c.A0 = 3u;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    goto L4;
                }
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 2u;
                        goto L2;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L38;
                    }
                    goto L3;
                }
                c.V0 = 4u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 5u;
                    goto L6;
                }
                c.V0 = 5u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 1u;
                    goto L10;
                }
                c.V0 = 1u;
                goto L38;
            }
            c.V0 = 15u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                goto L31;
            }
            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 9u;
                    goto L16;
                }
                c.V0 = 9u;
                if (c.V1 != c.V0)
                {
                    goto L38;
                }
                goto L20;
            }
            c.V0 = 16u;
            if (c.V1 == c.V0)
            {
                c.V0 = 255u;
                goto L35;
            }
            c.V0 = 255u;
            if (c.V1 != c.V0)
            {
                goto L38;
            }
            goto L37;
            // State 0 runs once. It initialises the entity from its table, creates a type 26
            // entity in the slot 188 bytes after this one, and gives that entity a +36 value four
            // above this one's. Then it moves to state 2.
            L2:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2396u;
            c.RA = 2149359076u;
            TE4_InitializeEntity(c, m);
            c.A0 = 26u;
            c.A1 = c.S1 + 188u;
            c.RA = 2149359088u;
            TE4_CreateEntityFromCurrentEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 36u);
            c.A0 = 2u;
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.S1 + 224u, (ushort)c.V0);
            c.RA = 2149359108u;
            func_801C3650(c, m);
            goto L38;
            // State 2 animates in place until the player is less than 64 units away along X, then
            // enters state 3.
            L3:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6580u;
            c.A1 = c.S1;
            c.RA = 2149359132u;
            TE4_AnimateEntity(c, m);
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 1666u;
                c.RA = 2149359156u;
                TE4_PlaySfxPositional(c, m);
            }
            c.RA = 2149359164u;
            TE4_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L30;
            }
            goto L38;
            // State 3 flies toward a point 32 units above the target whose coordinates are the
            // halfwords at 11914 and 11918 of this fixed block. Substep 0 aims and sets the timer,
            // substep 1 accelerates, and substep 2 brakes.
            L4:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.S0 = 1u;
            if (c.V1 == c.S0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L38;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L38;
                    }
                    goto L5;
                }
                c.RA = 2149359252u;
                // The low bit of this routine's result, inverted, becomes the facing flag at +20.
                // The same pattern recurs in every state that re-aims.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 11918u);
                c.S3 = 2147942400u;
                c.S3 = (uint)(short)mem.ReadU16(c.S3 + 11914u);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                c.S5 = c.V0 - 32u;
                // ratan2 takes dy in A0 and dx in A1. The angle it returns is stored at +140 and
                // stays fixed for the rest of the substep.
                c.A0 = c.S5 - c.A0;
                c.A1 = c.S3 - c.A1;
                c.RA = 2149359304u;
                SoTN_main.ratan2(c, m);
                c.V1 = mem.ReadU8(c.S1 + 134u);
                mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
                c.V0 = 96u;
                mem.WriteU32(c.S1 + 136u, 0u);
                // The timer at +128 is 96 frames, or 48 once +134 is set.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.V0 = 48u;
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 134u);
            if (c.V0 == 0u)
            {
                c.V1 = 131072u;
            }
            else
            {
                c.V1 = 131072u;
                c.V1 = 262144u;
            }
            // Speed at +136 grows by 2560 per frame up to a cap of 131072, or 262144 with +134
            // set. The cap is reached after 52 or 103 frames.
            c.V0 = mem.ReadU32(c.S1 + 136u);
            c.V0 = c.V0 + 2560u;
            mem.WriteU32(c.S1 + 136u, c.V0);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.S1 + 136u, c.V1);
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
            c.S4 = mem.ReadU32(c.S1 + 136u);
            c.RA = 2149359420u;
            SoTN_main.rcos(c, m);
            // rcos and rsin return 4096 for 1.0, so the >>12 scales speed by the unit vector. For
            // example, speed 131072 at angle 0 gives X velocity 131072*4096>>12 = 131072 and Y
            // velocity 0.
            long cosTerm = (long)(int)c.S4 * (long)(int)c.V0;
            c.LO = (uint)cosTerm;
            c.HI = (uint)(cosTerm >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149359444u;
            SoTN_main.rsin(c, m);
            long sinTerm = (long)(int)c.S4 * (long)(int)c.V0;
            c.LO = (uint)sinTerm;
            c.HI = (uint)(sinTerm >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149359464u;
            func_801C2B70(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6580u;
            c.A1 = c.S1;
            c.RA = 2149359480u;
            TE4_AnimateEntity(c, m);
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 1666u;
                c.RA = 2149359504u;
                TE4_PlaySfxPositional(c, m);
            }
            c.RA = 2149359512u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
            c.V0 = c.V0 & 1u;
            c.V1 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            // The timer is tested after <<16 so that only the stored 16 bits count. Reaching zero
            // sends L26 to L27, which advances the substep.
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            goto L26;
            // Braking: each frame velocity loses a truncated 1/32 of itself. For example, 131072
            // becomes 126976. Values between -31 and 31 no longer shrink.
            L5:
            c.RA = 2149359552u;
            func_801C2B70(c, m);
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                // Adding 31 before the arithmetic shift makes negative values round toward zero
                // like positive ones. For example, (-100+31)>>5 = -3 = trunc(-100/32).
                c.V0 = c.V1;
                c.V0 = c.V1 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A0 = mem.ReadU32(c.S1 + 12u);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 8u, c.V0);
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A0 - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6600u;
            c.A1 = c.S1;
            c.RA = 2149359628u;
            TE4_AnimateEntity(c, m);
            // When the braking animation finishes, the entity moves to state 4. The next line
            // still compares +80 against S0, which holds 1 from the start of state 3.
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
                c.RA = 2149359644u;
                func_801C3650(c, m);
            }
            c.V0 = mem.ReadU32(c.S1 + 80u);
            if (c.V0 != c.S0)
            {
                goto L38;
            }
            goto L9;
            // State 4 flies toward a point 96 units left or right of the target X, chosen by a
            // second call's low bit, and 128 units above the target Y. While moving it drops type
            // 27 entities.
            L6:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L38;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L38;
                    }
                    goto L8;
                }
                c.RA = 2149359736u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
                c.S2 = 2147942400u;
                c.S2 = c.S2 + 11912u;
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.S3 = 2147942400u;
                c.S3 = (uint)(short)mem.ReadU16(c.S3 + 11914u);
                c.RA = 2149359772u;
                // This is a second, separate call, used here only to choose the side of the
                // offset.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.S3 = c.S3 + 96u;
                }
                else
                {
                    c.S3 = c.S3 - 96u;
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                c.S5 = c.V0 - 128u;
                c.A0 = c.S5 - c.A0;
                c.A1 = c.S3 - c.A1;
                c.RA = 2149359824u;
                SoTN_main.ratan2(c, m);
                c.V1 = mem.ReadU8(c.S1 + 134u);
                mem.WriteU16(c.S1 + 140u, (ushort)c.V0);
                c.V0 = 80u;
                mem.WriteU32(c.S1 + 136u, 0u);
                // The timer is 80 frames, or 40 with +134 set.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.V0 = 40u;
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 134u);
            if (c.V0 == 0u)
            {
                c.V1 = 131072u;
            }
            else
            {
                c.V1 = 131072u;
                c.V1 = 262144u;
            }
            c.V0 = mem.ReadU32(c.S1 + 136u);
            c.V0 = c.V0 + 2560u;
            mem.WriteU32(c.S1 + 136u, c.V0);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.S1 + 136u, c.V1);
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
            c.S4 = mem.ReadU32(c.S1 + 136u);
            c.RA = 2149359940u;
            SoTN_main.rcos(c, m);
            long cosTerm2 = (long)(int)c.S4 * (long)(int)c.V0;
            c.LO = (uint)cosTerm2;
            c.HI = (uint)(cosTerm2 >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149359964u;
            SoTN_main.rsin(c, m);
            long sinTerm2 = (long)(int)c.S4 * (long)(int)c.V0;
            c.LO = (uint)sinTerm2;
            c.HI = (uint)(sinTerm2 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149359984u;
            func_801C2B70(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6652u;
            c.A1 = c.S1;
            c.RA = 2149360000u;
            TE4_AnimateEntity(c, m);
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 1666u;
                c.RA = 2149360024u;
                TE4_PlaySfxPositional(c, m);
            }
            // Spawns happen when the timer is a multiple of 16, or of 8 with +134 set. The timer
            // value is tested before this frame's decrement.
            c.V0 = mem.ReadU8(c.S1 + 134u);
            if (c.V0 == 0u)
            {
                c.V1 = 15u;
            }
            else
            {
                c.V1 = 15u;
                c.V1 = 7u;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149360080u;
                // The arguments are the start and end of the slot range searched. A zero result
                // means no free slot, and then nothing is spawned this frame.
                TE4_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0u)
                {
                    c.A0 = 27u;
                }
                else
                {
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 2149360104u;
                    TE4_CreateEntityFromEntity(c, m);
                    // The spawned entity starts 2 units higher and 12 units to the facing side.
                    // The +30 value (544 or 1504) follows the facing flag, and its +36 is one
                    // above this entity's.
                    c.V0 = mem.ReadU16(c.S2 + 6u);
                    c.V0 = c.V0 - 2u;
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 544u;
                    }
                    else
                    {
                        c.V1 = 544u;
                        c.V0 = mem.ReadU16(c.S2 + 2u);
                        mem.WriteU16(c.S2 + 30u, (ushort)c.V1);
                        c.V0 = c.V0 + 12u;
                        goto L7;
                    }
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    c.V1 = 1504u;
                    mem.WriteU16(c.S2 + 30u, (ushort)c.V1);
                    c.V0 = c.V0 - 12u;
                    L7:
                    mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 36u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto L38;
            }
            goto L27;
            // Substep 2 brakes like state 3. When the animation ends it enters state 5, but with
            // +134 set the second call replaces that with state 8.
            L8:
            c.RA = 2149360232u;
            func_801C2B70(c, m);
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A0 = mem.ReadU32(c.S1 + 12u);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 8u, c.V0);
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A0 - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6600u;
            c.A1 = c.S1;
            c.RA = 2149360308u;
            TE4_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 5u;
                c.RA = 2149360324u;
                func_801C3650(c, m);
                c.V0 = mem.ReadU8(c.S1 + 134u);
                if (c.V0 != 0u)
                {
                    c.A0 = 8u;
                    c.RA = 2149360348u;
                    func_801C3650(c, m);
                }
            }
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L38;
            }
            L9:
            c.A0 = 1666u;
            c.RA = 2149360372u;
            TE4_PlaySfxPositional(c, m);
            goto L38;
            // State 5 drops straight down. On entry V0 holds 1 and A0 holds 3, and these are
            // compared against the substep. Reordering the comparisons above breaks that.
            L10:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 9u;
                        goto L11;
                    }
                    c.V0 = 9u;
                    goto L38;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    goto L12;
                }
                if (c.V1 != c.A0)
                {
                    goto L38;
                }
                goto L13;
                L11:
                c.V1 = mem.ReadU16(c.S1 + 46u);
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                // The substep 0 entry sets +86 to 9 and zeroes both velocities.
                mem.WriteU32(c.S1 + 8u, 0u);
                mem.WriteU32(c.S1 + 12u, 0u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.RA = 2149360480u;
            func_801C2B70(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12u);
            // Y velocity grows by 6144 per frame with no cap. Substep 2 begins once the halfword
            // at 11918 is less than 48 units beyond this entity's Y.
            c.V0 = c.V0 + 6144u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 11918u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
            c.S5 = c.V1 - c.V0;
            c.V0 = (uint)((int)c.S5 < 48 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L27;
            }
            goto L38;
            L12:
            c.RA = 2149360544u;
            func_801C2B70(c, m);
            // The routine whose address is stored at this fixed location is called with X, Y+28, a
            // result buffer at SP+16 and 0. If bit 0 of the buffer's first word is set, Y is
            // shifted by the halfword 24 bytes into the buffer and the substep advances.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + 6144u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 + 28u;
            c.RA = 2149360592u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L38;
            }
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            goto L38;
            // Substep 3 waits for the animation to finish, then enters state 6.
            L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6692u;
            c.A1 = c.S1;
            c.RA = 2149360660u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L38;
            }
            c.A0 = 6u;
            c.RA = 2149360676u;
            func_801C3650(c, m);
            goto L38;
        }
        // State 6: substep 0 re-aims the facing, and substep 1 plays an animation, then sets the
        // timer to 64, or 128 with +134 set.
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L38;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L38;
                }
                goto L14;
            }
            c.RA = 2149360752u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
            c.V0 = c.V0 & 1u;
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6704u;
        c.A1 = c.S1;
        c.RA = 2149360792u;
        TE4_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 64u;
            goto L38;
        }
        c.V0 = 64u;
        c.V1 = mem.ReadU8(c.S1 + 134u);
        if (c.V1 == 0u)
        {
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            goto L27;
        }
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = 128u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        goto L27;
        // Substep 2 spawns every 16 frames. The type is 28 with +134 set and 27 otherwise. Each
        // spawn starts 6 units higher and 16 units to the facing side, with +30 set to 0 or 2048.
        // When the timer ends, the entity returns to state 3.
        L14:
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 & 15u;
        if (c.V0 == 0u)
        {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 23544u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149360864u;
            TE4_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 != 0u)
            {
                c.V0 = mem.ReadU8(c.S1 + 134u);
                if (c.V0 != 0u)
                {
                    c.A0 = 28u;
                }
                else
                {
                    c.A0 = 28u;
                    c.A0 = 27u;
                }
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149360908u;
                TE4_CreateEntityFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 - 6u;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                if (c.V0 == 0u)
                {
                    c.V1 = 2048u;
                }
                else
                {
                    c.V1 = 2048u;
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    mem.WriteU16(c.S2 + 30u, (ushort)0);
                    c.V0 = c.V0 + 16u;
                    goto L15;
                }
                c.V0 = mem.ReadU16(c.S2 + 2u);
                mem.WriteU16(c.S2 + 30u, (ushort)c.V1);
                c.V0 = c.V0 - 16u;
                L15:
                mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
            }
        }
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            goto L38;
        }
        goto L30;
        // State 8: substep 0 waits for an animation, substep 1 spawns once and launches, and
        // substep 2 brakes until the timer ends and then enters state 5.
        L16:
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L38;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L38;
                }
                goto L19;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6720u;
            c.A1 = c.S1;
            c.RA = 2149361100u;
            TE4_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L38;
            }
            goto L27;
        }
        c.S0 = 2148007936u;
        c.S0 = c.S0 - 23544u;
        c.A0 = c.S0;
        c.S2 = c.S0 + 6016u;
        c.A1 = c.S2;
        c.RA = 2149361140u;
        // The first allocation only checks that a slot exists, and its result is discarded. The
        // second call, over the same range, supplies the slot that is used.
        TE4_AllocEntity(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.RA = 2149361156u;
            TE4_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0u)
            {
                c.A0 = 28u;
            }
            else
            {
                c.A0 = 28u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149361180u;
                TE4_CreateEntityFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 - 2u;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                if (c.V0 == 0u)
                {
                    c.V1 = 544u;
                }
                else
                {
                    c.V1 = 544u;
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    mem.WriteU16(c.S2 + 30u, (ushort)c.V1);
                    c.V0 = c.V0 + 12u;
                    goto L17;
                }
                c.V0 = mem.ReadU16(c.S2 + 2u);
                c.V1 = 1504u;
                mem.WriteU16(c.S2 + 30u, (ushort)c.V1);
                c.V0 = c.V0 - 12u;
                L17:
                mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
            }
        }
        c.V0 = mem.ReadU16(c.S1 + 20u);
        // 4294836224 is -131072. Y velocity is always set to it. X velocity is -131072 when the
        // facing flag is set and +131072 otherwise.
        c.V1 = 4294836224u;
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.S1 + 12u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S1 + 12u, c.V1);
            mem.WriteU32(c.S1 + 8u, c.V1);
            goto L18;
        }
        c.V0 = 131072u;
        mem.WriteU32(c.S1 + 8u, c.V0);
        L18:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.V1 = 32u;
        // The timer is 32 frames. The code then falls into L19, so braking starts in the same
        // frame.
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        // Braking here is a truncated 1/16 per frame. For example, 131072 becomes 122880.
        L19:
        c.RA = 2149361324u;
        func_801C2B70(c, m);
        c.V1 = mem.ReadU32(c.S1 + 8u);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.A0 = mem.ReadU32(c.S1 + 12u);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 8u, c.V0);
        if ((int)c.A0 >= 0)
        {
            c.V0 = c.A0;
        }
        else
        {
            c.V0 = c.A0;
            c.V0 = c.A0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.A0 - c.V0;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0u)
        {
            goto L38;
        }
        c.A0 = 5u;
        c.RA = 2149361416u;
        func_801C3650(c, m);
        goto L38;
        // State 9 selects its substep handler through a word table in memory, indexed by the
        // substep times 4. Substeps 5 and above do nothing this frame.
        L20:
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L38;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 9004u);
        // Every address the table can hold needs a case here, or the default branch takes over.
        switch (c.V0)
        {
            case 2149361468u:
                goto L21;
            case 2149361520u:
                goto L23;
            case 2149361784u:
                goto L24;
            case 2149361924u:
                goto L25;
            case 2149362140u:
                goto L29;
            case 2149365348u:
                goto L40;
            case 2149365624u:
                goto L41;
            case 2149365772u:
                goto L42;
            case 2149365988u:
                goto L44;
            case 2149366116u:
                goto L45;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
        // State 9 works on the entity 1504 bytes before this one. Its X is at -1502, its Y at
        // -1498, its word at -1492 and its byte at -1348. The facing flag is 1 when that entity's
        // X is greater than this one's.
        L21:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 - 1502u);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.S3 = c.V1 - c.V0;
        if ((int)c.S3 <= 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            goto L22;
        }
        mem.WriteU16(c.S1 + 20u, (ushort)0);
        L22:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        mem.WriteU32(c.S1 + 136u, 0u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        // Substep 1 chases a point 28 units above the other entity. Speed at +136 grows by 32768
        // per frame.
        L23:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 - 1502u);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.S2 = c.S1 - 1504u;
        c.S3 = c.V1 - c.V0;
        c.A1 = c.S3;
        c.V0 = (uint)(short)mem.ReadU16(c.S1 - 1498u);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 - 28u;
        c.S5 = c.V0 - c.V1;
        c.A0 = c.S5;
        c.RA = 2149361564u;
        SoTN_main.ratan2(c, m);
        // The cap works because any speed greater than 229375 is replaced by 229376. That limit is
        // reached after 7 frames.
        c.A1 = 196608u;
        c.A1 = c.A1 | 32767u;
        c.A0 = 32768u;
        c.V1 = mem.ReadU32(c.S1 + 136u);
        c.S0 = c.V0;
        c.V1 = c.V1 + c.A0;
        c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        if (c.A1 == 0u)
        {
            mem.WriteU32(c.S1 + 136u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S1 + 136u, c.V1);
            c.V0 = 196608u;
            c.V0 = c.V0 | 32768u;
            mem.WriteU32(c.S1 + 136u, c.V0);
        }
        // The angle is sign-extended from 16 bits before rcos and rsin use it.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S4 = mem.ReadU32(c.S1 + 136u);
        c.A0 = c.S0;
        c.RA = 2149361632u;
        SoTN_main.rcos(c, m);
        long cosTerm3 = (long)(int)c.S4 * (long)(int)c.V0;
        c.LO = (uint)cosTerm3;
        c.HI = (uint)(cosTerm3 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149361656u;
        SoTN_main.rsin(c, m);
        long sinTerm3 = (long)(int)c.S4 * (long)(int)c.V0;
        c.LO = (uint)sinTerm3;
        c.HI = (uint)(sinTerm3 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.RA = 2149361676u;
        func_801C2B70(c, m);
        // Once both |dx| and |dy| are below 8, the entity sets +157, stops, and advances.
        if ((int)c.S3 >= 0)
        {
            c.V0 = c.S3;
        }
        else
        {
            c.V0 = c.S3;
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if ((int)c.S5 >= 0)
            {
                c.V0 = c.S5;
            }
            else
            {
                c.V0 = c.S5;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                mem.WriteU8(c.S1 + 157u, (byte)c.V0);
                mem.WriteU32(c.S1 + 8u, 0u);
                mem.WriteU32(c.S1 + 12u, 0u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
        }
        // If the byte 156 bytes into the other entity is 0, the chase is abandoned: +157 is
        // cleared and the entity moves to state 4.
        c.V0 = mem.ReadU8(c.S2 + 156u);
        if (c.V0 != 0u)
        {
            goto L38;
        }
        mem.WriteU8(c.S1 + 157u, (byte)0);
        c.A0 = 4u;
        c.RA = 2149361776u;
        func_801C3650(c, m);
        goto L38;
        // Substep 2 climbs, with Y velocity falling by 2560 per frame to a floor of -131072. It
        // writes its own X and Y+28 into the other entity each frame.
        L24:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6672u;
        c.A1 = c.S1;
        c.RA = 2149361800u;
        TE4_AnimateEntity(c, m);
        c.V1 = mem.ReadU32(c.S1 + 80u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 1666u;
            c.RA = 2149361824u;
            TE4_PlaySfxPositional(c, m);
        }
        c.RA = 2149361832u;
        func_801C2B70(c, m);
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.V1 = 4294836224u;
        c.V0 = c.V0 - 2560u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.S1 + 12u, c.V1);
        }
        c.V1 = mem.ReadU16(c.S1 + 2u);
        c.V0 = 1u;
        mem.WriteU8(c.S1 + 157u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        mem.WriteU16(c.S1 - 1502u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 + 28u;
        // Only when this entity's own signed Y goes negative does it stop, set a 96-frame timer
        // and advance. L28 adds 1 to the substep already loaded in V0.
        if ((int)c.V1 >= 0)
        {
            mem.WriteU16(c.S1 - 1498u, (ushort)c.V0);
            goto L38;
        }
        mem.WriteU16(c.S1 - 1498u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.V1 = 96u;
        mem.WriteU32(c.S1 + 8u, 0u);
        mem.WriteU32(c.S1 + 12u, 0u);
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        goto L28;
        // Substep 3 steers X by ±2560 per frame, clamped to ±131072, and keeps writing its
        // position into the other entity. It also zeroes the other entity's word at -1492 and the
        // +157 flag.
        L25:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6672u;
        c.A1 = c.S1;
        c.RA = 2149361940u;
        TE4_AnimateEntity(c, m);
        c.V1 = mem.ReadU32(c.S1 + 80u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 1666u;
            c.RA = 2149361964u;
            TE4_PlaySfxPositional(c, m);
        }
        c.RA = 2149361972u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329708u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 - 2560u;
        }
        else
        {
            c.V0 = mem.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 + 2560u;
        }
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = mem.ReadU32(c.S1 + 8u);
        c.V1 = 4294836224u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.S1 + 8u, c.V1);
        }
        c.V0 = mem.ReadU32(c.S1 + 8u);
        c.V1 = 131072u;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.S1 + 8u, c.V1);
        }
        c.RA = 2149362068u;
        func_801C2B70(c, m);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = mem.ReadU16(c.S1 + 128u);
        mem.WriteU32(c.S1 - 1492u, 0u);
        mem.WriteU8(c.S1 + 157u, (byte)0);
        mem.WriteU16(c.S1 - 1502u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        c.V0 = c.V0 + 28u;
        mem.WriteU16(c.S1 - 1498u, (ushort)c.V0);
        L26:
        if (c.V1 != 0u)
        {
            goto L38;
        }
        L27:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        L28:
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto L38;
        // Substep 4 clears +157 and returns to state 3.
        L29:
        mem.WriteU8(c.S1 + 157u, (byte)0);
        L30:
        c.A0 = 3u;
        c.RA = 2149362152u;
        func_801C3650(c, m);
        goto L38;
        // State 15: substep 0 sets +86 to 9 and stops the entity. Substep 1 calls func_801C3670(2)
        // once func_801C2C10 reports bit 0.
        L31:
        c.V1 = mem.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 9u;
                    goto L32;
                }
                c.V0 = 9u;
                goto L38;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto L33;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                goto L38;
            }
            goto L34;
            L32:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            mem.WriteU32(c.S1 + 8u, 0u);
            mem.WriteU32(c.S1 + 12u, 0u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6564u;
        c.RA = 2149362268u;
        func_801C2C10(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            goto L38;
        }
        c.A0 = 2u;
        c.RA = 2149362288u;
        func_801C3670(c, m);
        goto L38;
        // When this animation ends, the counter at +133 is reset. If flag 0x100 of +52 is set, the
        // entity enters state 16.
        L33:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6740u;
        c.A1 = c.S1;
        c.RA = 2149362312u;
        TE4_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            c.A0 = 3u;
            goto L38;
        }
        c.A0 = 3u;
        mem.WriteU8(c.S1 + 133u, (byte)0);
        c.RA = 2149362328u;
        func_801C3670(c, m);
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            goto L38;
        }
        c.A0 = 16u;
        c.RA = 2149362356u;
        func_801C3650(c, m);
        goto L38;
        L34:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6752u;
        c.A1 = c.S1;
        c.RA = 2149362380u;
        TE4_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L38;
        }
        // Each time this animation ends, +133 goes up by one, and +22 becomes +133 plus the
        // halfword at 2402 of the table block. When +133 reaches 6, the low 4 flag bits are
        // cleared and the entity enters state 4.
        c.V0 = mem.ReadU8(c.S1 + 133u);
        c.V0 = c.V0 + 1u;
        mem.WriteU8(c.S1 + 133u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 133u);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU16(c.V1 + 2402u);
        c.A0 = mem.ReadU8(c.S1 + 133u);
        c.V0 = c.V0 + c.V1;
        if (c.A0 != c.S0)
        {
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            goto L38;
        }
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        c.A0 = 4u;
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 4294967280u;
        c.V0 = c.V0 & c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 2149362456u;
        func_801C3650(c, m);
        goto L38;
        // State 16: substep 0 plays an animation, then sets a 96-frame timer, sets +86 to 31,
        // clears the low 4 flag bits and sets +22 from the table.
        L35:
        c.V1 = mem.ReadU16(c.S1 + 46u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L38;
            }
            goto L36;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6760u;
        c.A1 = c.S1;
        c.RA = 2149362512u;
        TE4_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 96u;
            goto L38;
        }
        c.V0 = 96u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = 31u;
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 4294967280u;
        c.V0 = c.V0 & c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU16(c.V1 + 2402u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
        goto L38;
        // Every 8 frames it spawns a type 2 entity from a different slot range. The spawn sits 28
        // units lower, offset in X by -32..+31 from the random value's low 6 bits, with +48 set to
        // 2.
        L36:
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u)
        {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149362612u;
            TE4_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149362636u;
                TE4_CreateEntityFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 + 28u;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.RA = 2149362656u;
                Random_te4(c, m);
                c.V1 = mem.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 & 63u;
                c.V1 = c.V1 - 32u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S2 + 2u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 36u);
                c.V1 = 2u;
                mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
            }
        }
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            goto L38;
        }
        // When the timer ends, the entity is destroyed. The jump to L39 skips the hitbox writes at
        // L38.
        c.A0 = c.S1;
        c.RA = 2149362732u;
        TE4_DestroyEntity(c, m);
        goto L39;
        // State 255 prints +86 with FntPrint. On each new press of bit 128 of this input word, +86
        // goes up by one; on each new press of bit 32, it goes down by one.
        L37:
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 - 9020u;
        c.RA = 2149362760u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 28488u);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u)
        {
            // +48 and +46 serve as press latches in this state. One is set on a press and cleared
            // on release, so holding a button changes +86 only once.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u)
            {
                goto L38;
            }
            c.V0 = mem.ReadU16(c.S1 + 86u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.S1 + 48u, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 28488u);
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 86u);
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
        }
        else
        {
            mem.WriteU16(c.S1 + 46u, (ushort)0);
        }
        // +86 selects a byte in the table at 6820. That byte indexes 4-byte records at 6772, so
        // byte value 3 means the record at 6772+12. The first two record bytes are sign-extended
        // into +16 and +18, and the last two are copied to +70 and +71.
        L38:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 6820u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 6772u;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 1u);
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        L39:
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
        return;
        // The particle handlers work on the entity in S2. Substep 0 initialises it, picks an
        // animation by +48, and obtains an index from the routine at the fixed pointer. An index
        // of -1 destroys the particle.
        L40:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2432u;
        c.RA = 2149365364u;
        TE4_InitializeEntity(c, m);
        c.V0 = mem.ReadU16(c.S2 + 48u);
        if (c.V0 == 0u)
        {
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 6936u;
            mem.WriteU32(c.S2 + 76u, c.V0);
        }
        else
        {
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 7008u;
            mem.WriteU32(c.S2 + 76u, c.V0);
        }
        c.A0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14668u);
        c.A1 = 1u;
        c.RA = 2149365432u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        if (c.V0 == c.V1)
        {
            mem.WriteU32(c.S2 + 100u, c.V0);
            goto L46;
        }
        mem.WriteU32(c.S2 + 100u, c.V0);
        c.V1 = mem.ReadU32(c.S2 + 100u);
        c.A0 = mem.ReadU16(c.S2 + 2u);
        c.V0 = 3u;
        mem.WriteU8(c.S2 + 25u, (byte)c.V0);
        c.V0 = 256u;
        mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
        // The shifts and adds compute index*52: ((i*3)<<2 + i)<<2. For example, index 2 gives the
        // record 104 bytes past the base. L48 relies on the same formula.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 27292u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52u, c.V0);
        // The record stores the particle's starting X and Y at +8 and +10 and keeps them as the
        // orbit center.
        mem.WriteU16(c.A1 + 8u, (ushort)c.A0);
        c.V0 = mem.ReadU16(c.S2 + 6u);
        c.V1 = 10u;
        mem.WriteU16(c.A1 + 50u, (ushort)c.V1);
        mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 48u);
        if (c.V0 != 0u)
        {
            c.V0 = 16384u;
        }
        else
        {
            c.V0 = 16384u;
            c.V0 = 14336u;
            mem.WriteU32(c.S2 + 132u, c.V0);
            c.V0 = 8192u;
            mem.WriteU32(c.S2 + 136u, c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
            goto L47;
        }
        mem.WriteU32(c.S2 + 132u, c.V0);
        c.V0 = 6144u;
        mem.WriteU32(c.S2 + 136u, c.V0);
        c.V0 = 4294967286u;
        mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 148u, (ushort)c.V1);
        goto L47;
        // Substep 1 advances the orbit angle at +124 by +146 and the bob angle at +126 by 64. A
        // press of bit 128 on this input word doubles the step and enters substep 2.
        L41:
        c.V0 = mem.ReadU16(c.S2 + 124u);
        c.A0 = mem.ReadU16(c.S2 + 146u);
        c.V1 = mem.ReadU16(c.S2 + 126u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 + 64u;
        mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 126u, (ushort)c.V1);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 28484u);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            mem.WriteU16(c.S2 + 128u, (ushort)0);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
        }
        // When |step| exceeds the limit at +148, the step moves one unit toward zero per frame.
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            c.A0 = c.A1;
            goto L47;
        }
        c.A0 = c.A1;
        if ((int)c.A1 <= 0)
        {
            c.V0 = c.A0 - 1u;
        }
        else
        {
            c.V0 = c.A0 - 1u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            goto L47;
        }
        c.V0 = c.A0 + 1u;
        mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
        goto L47;
        // Substep 2: while +128 is below 4096, it grows by 32 per frame (128 frames) and the radii
        // gain rsin>>4. After that it grows by 64 per frame (64 frames) and the radii lose
        // rsin>>5, using the value from before the increment.
        L42:
        c.V0 = mem.ReadU16(c.S2 + 124u);
        c.V1 = mem.ReadU16(c.S2 + 146u);
        c.S0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 126u);
        c.V1 = mem.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 + 64u;
        mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
        c.V0 = (uint)((int)c.S0 < 4096 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.V0 = c.V1 + 32u;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.RA = 2149365832u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S2 + 132u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 132u, c.V0);
            c.RA = 2149365856u;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU32(c.S2 + 136u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 136u, c.V0);
            goto L43;
        }
        c.V0 = c.V1 + 64u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.RA = 2149365888u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = mem.ReadU32(c.S2 + 132u);
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = c.V1 - c.V0;
        mem.WriteU32(c.S2 + 132u, c.V1);
        c.RA = 2149365912u;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32(c.S2 + 136u);
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = c.V1 - c.V0;
        mem.WriteU32(c.S2 + 136u, c.V1);
        // At exactly 8192, the particle returns to substep 1 and its step is halved, rounding
        // toward zero. For example, -21 becomes -10.
        L43:
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 128u);
        c.V0 = 8192u;
        if (c.V1 != c.V0)
        {
            c.A0 = 0u;
            goto L48;
        }
        c.A0 = 0u;
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V1 = mem.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 - 1u;
        c.V1 = c.V1 << 16;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
        goto L48;
        // Substep 3 scales the particle, with the argument masked to 0..2047 and +144 growing by
        // 128 per frame. At 4096 (32 frames from zero), the scales reset to 256, the substep is
        // copied back from +46, and the step becomes -2 times itself.
        L44:
        c.S0 = mem.ReadU16(c.S2 + 144u);
        c.S0 = c.S0 & 2047u;
        c.A0 = c.S0;
        c.RA = 2149366008u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 256u;
        mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
        c.RA = 2149366028u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 6);
        c.A0 = 256u;
        c.A0 = c.A0 - c.V0;
        c.V1 = mem.ReadU16(c.S2 + 144u);
        c.V0 = 4096u;
        mem.WriteU16(c.S2 + 26u, (ushort)c.A0);
        c.V1 = c.V1 + 128u;
        mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if (c.V1 != c.V0)
        {
            c.A0 = 0u;
            goto L48;
        }
        c.A0 = 0u;
        c.V0 = mem.ReadU16(c.S2 + 46u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
        c.A0 = 256u;
        mem.WriteU16(c.S2 + 28u, (ushort)c.A0);
        mem.WriteU16(c.S2 + 26u, (ushort)c.A0);
        c.V1 = 0u - c.V1;
        c.V1 = c.V1 << 1;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
        goto L47;
        // Substep 4: the particle falls freely. The word at +4 gains the Y velocity and the
        // velocity grows by 1024 per frame. The scale base at +150 shrinks by one per frame but
        // not below 96.
        L45:
        c.S0 = mem.ReadU16(c.S2 + 144u);
        c.S0 = c.S0 & 2047u;
        c.A0 = c.S0;
        c.RA = 2149366136u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = mem.ReadU16(c.S2 + 150u);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S2 + 28u, (ushort)c.V1);
        c.RA = 2149366160u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 6);
        c.V1 = mem.ReadU16(c.S2 + 150u);
        c.A0 = mem.ReadU32(c.S2 + 12u);
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
        c.V1 = mem.ReadU32(c.S2 + 4u);
        c.V0 = mem.ReadU16(c.S2 + 144u);
        c.V1 = c.V1 + c.A0;
        mem.WriteU32(c.S2 + 4u, c.V1);
        c.V1 = mem.ReadU32(c.S2 + 12u);
        c.V0 = c.V0 + 128u;
        mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 150u);
        c.V1 = c.V1 + 1024u;
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.S2 + 12u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S2 + 12u, c.V1);
            c.V0 = 96u;
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
        }
        // On frames where +130 is even (tested before L48 increments it), a second entity is taken
        // from the routine at this pointer. It sits at this particle's position ±16 (random low 5
        // bits minus 16) and its +36 is two above.
        c.V0 = mem.ReadU16(c.S2 + 130u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            c.A0 = 224u;
        }
        else
        {
            c.A0 = 224u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14648u);
            c.A1 = 256u;
            c.RA = 2149366292u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.S0 = c.V0;
            if (c.S0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149366312u;
                TE4_DestroyEntity(c, m);
                c.V0 = 2u;
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 + 1884u);
                mem.WriteU16(c.S0 + 48u, (ushort)0);
                mem.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 36u);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.RA = 2149366356u;
                SoTN_main.rand(c, m);
                c.V1 = mem.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 & 31u;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 - 16u;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.RA = 2149366380u;
                SoTN_main.rand(c, m);
                c.A0 = 16u;
                c.V1 = mem.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 & 31u;
                mem.WriteU8(c.S0 + 24u, (byte)c.A0);
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 - 16u;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
        }
        // The particle is destroyed once its signed Y reaches 257.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.A0 = 0u;
            goto L48;
        }
        c.A0 = 0u;
        L46:
        c.A0 = c.S2;
        c.RA = 2149366436u;
        TE4_DestroyEntity(c, m);
        goto L49;
        L47:
        c.A0 = 0u;
        // A0 is 0 on every path into this call.
        L48:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14656u);
        c.A1 = 0u;
        c.RA = 2149366468u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 130u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
        c.V0 = c.V0 & 7u;
        // Every 8th frame, the routine at this address is called with 1 when +48 is set and 0
        // otherwise.
        if (c.V0 == 0u)
        {
            c.V0 = mem.ReadU16(c.S2 + 48u);
            if (c.V0 != 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.A0 = 0u;
            }
            c.RA = 2149366524u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149364060u);
        }
        // Substep 4 skips the orbit, so its free fall is not overwritten.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = 4u;
        if (c.V1 != c.V0)
        {
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 124u);
            c.A0 = c.S0;
            c.RA = 2149366552u;
            SoTN_main.rcos(c, m);
            c.V1 = mem.ReadU32(c.S2 + 132u);
            // X = center + ((rcos(+124)*+132)>>8<<4)>>16. For example, cos 4096 and radius 16384
            // give 64.
            long cosTerm4 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)cosTerm4;
            c.HI = (uint)(cosTerm4 >> 32);
            c.A0 = c.S0;
            c.S1 = c.LO;
            c.S1 = (uint)((int)c.S1 >> 8);
            c.S1 = c.S1 << 4;
            c.RA = 2149366584u;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU32(c.S2 + 136u);
            // The Y offset is the negated sine term minus rsin(+126)<<5. For example, sin 4096
            // with radius 6144, plus a full bob, gives (-1572864-131072)>>16 = -26. The bob alone
            // moves the particle by at most 2.
            long sinTerm4 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)sinTerm4;
            c.HI = (uint)(sinTerm4 >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 126u);
            c.S0 = c.LO;
            c.S0 = (uint)((int)c.S0 >> 8);
            c.S0 = 0u - c.S0;
            c.S0 = c.S0 << 4;
            c.RA = 2149366620u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.S0 = c.S0 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.A1 + 8u);
            c.S1 = (uint)((int)c.S1 >> 16);
            c.V0 = c.V0 + c.S1;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A1 + 10u);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.V0 = c.V0 + c.S0;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
        }
        L49:
        c.RA = mem.ReadU32(c.SP + 44u);
        c.S2 = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP = c.SP + 48u;
    }
#endif
}
