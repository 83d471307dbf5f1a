/*
 * Runs one step of a per-frame state machine for the entity whose pointer arrives in A0 and is
 * kept in S0 for the whole call. A step number at entity offset 44 picks a handler through an
 * address table; values of 7 or more skip the handlers. The handlers turn the entity toward a
 * target point, move it and choose slots and animation frames. They also count frames and call
 * routines through function pointers held in globals. Most paths end by calling
 * CheckForValidAbility and ServantUpdateAnim_tt_002, but paths that reset the step to 0 skip both
 * calls. S0 and RA are saved in a 40-byte stack frame and restored at the end.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_002
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateServantUsePotion(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 40U;
        mem.WriteU32(c.SP + 32U, c.S0);
        // The horizontal offset written to the global is -24 (the ushort 0xFFE8) when the halfword
        // flag read here is nonzero, and 24 when the flag is zero. The two target-point
        // computations below use this offset.
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU16(c.V1 + 13292U);
        c.V0 = 4294967272U;
        mem.WriteU32(c.SP + 36U, c.RA);
        c.At = 2149056512U;
        mem.WriteU16(c.At - 27840U, (ushort)(c.V0));
        if (c.V1 != 0U)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = 24U;
            c.At = 2149056512U;
            mem.WriteU16(c.At - 27840U, (ushort)(c.V0));
        }
        // Target X is a global halfword plus the signed offset, so 100 becomes 76 when the flag is
        // set. The result is stored as a 32-bit word whose low halfword L1 reads back.
        c.V0 = 2147942400U;
        c.V0 = (uint)(c.V0 + 13274U);
        c.V0 = (uint)(short)mem.ReadU16(c.V0);
        c.V1 = 2149056512U;
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.V1 - 27840U));
        c.V0 = c.V0 + c.V1;
        c.At = 2149056512U;
        mem.WriteU32((uint)(c.At - 27868U), c.V0);
        // Target Y is another global halfword minus 24, with no dependence on the flag.
        c.V0 = 2147942400U;
        c.V0 = (uint)(c.V0 + 13278U);
        c.V0 = (uint)(short)mem.ReadU16(c.V0);
        c.V1 = mem.ReadU16((uint)(c.S0 + 44U));
        c.V0 = (uint)(c.V0 + 4294967272U);
        c.At = 2149056512U;
        mem.WriteU32((uint)(c.At - 27864U), c.V0);
        // The step is read as an unsigned value, so any step of 7 or more goes straight to the
        // common tail without running a handler.
        c.V0 = c.V1 < 7U ? 1U : 0U;
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2148990976U;
            c.At = c.At + c.V0;
            // The table holds one word per step at a 4-byte stride. A target that is not listed in
            // the switch is handed to Dispatcher.Call, and the method returns at once.
            c.V0 = mem.ReadU32((uint)(c.At + 14480U));
            switch (c.V0)
            {
                case 2149016320U: goto L2;
                case 2149016668U: goto L5;
                case 2149016716U: goto L7;
                case 2149016100U: goto L1;
                case 2149016484U: goto L4;
                case 2149016072U: goto L0;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            {
                // Initializes the entity, sets animation frame 14 and leaves the step unchanged.
                c.A0 = c.S0;
                c.RA = 2149016080U;
                ExecuteAbilityInitialize_tt_002(c, m);
                c.A0 = c.S0;
                c.A1 = 14U;
                c.RA = 2149016092U;
                SetAnimationFrame_tt_002(c, m);
                goto L10;
            }
            L1:
            c.A1 = 2149056512U;
            c.A1 = (uint)(c.A1 - 27868U);
            c.A1 = (uint)(short)mem.ReadU16(c.A1);
            c.A2 = 2149056512U;
            c.A2 = (uint)(c.A2 - 27864U);
            c.A2 = (uint)(short)mem.ReadU16(c.A2);
            c.A0 = c.S0;
            c.RA = 2149016124U;
            CalculateAngleToEntity_tt_002(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            c.At = 2149056512U;
            mem.WriteU32((uint)(c.At - 27852U), c.V0);
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 - 27852U);
            c.A0 = (uint)(short)mem.ReadU16(c.A0);
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 134U));
            c.A2 = 384U;
            c.RA = 2149016160U;
            StepAngleTowards_tt_002(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)(((int)(c.A0)) >> 16);
            c.At = 2149056512U;
            mem.WriteU32((uint)(c.At - 27848U), c.A0);
            c.V0 = 2149056512U;
            c.V0 = (uint)(c.V0 - 27848U);
            c.V0 = mem.ReadU16(c.V0);
            mem.WriteU16((uint)(c.S0 + 134U), (ushort)(c.V0));
            c.RA = 2149016192U;
            // A0 still holds the stepped angle. Velocity Y is minus sine times 32 and goes to
            // offset 12.
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 - 27848U);
            c.A0 = mem.ReadU32(c.A0);
            c.V0 = 0U - c.V0;
            mem.WriteU32((uint)(c.S0 + 12U), c.V0);
            c.RA = 2149016216U;
            // A0 is reloaded from the stored word, and velocity X is cosine times 32 at offset 8.
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            mem.WriteU32((uint)(c.S0 + 8U), c.V0);
            c.RA = 2149016232U;
            SelectAnimationFrame(c, m);
            c.A0 = c.S0;
            c.A1 = 2149056512U;
            c.A1 = mem.ReadU32((uint)(c.A1 - 27868U));
            c.A2 = 2149056512U;
            c.A2 = mem.ReadU32((uint)(c.A2 - 27864U));
            // Position words at offsets 0 and 4 advance by the velocities before the distance to
            // the target is measured.
            c.V0 = mem.ReadU32(c.S0);
            c.A3 = mem.ReadU32((uint)(c.S0 + 8U));
            c.V1 = mem.ReadU32((uint)(c.S0 + 4U));
            c.T0 = mem.ReadU32((uint)(c.S0 + 12U));
            c.V0 = c.V0 + c.A3;
            c.V1 = c.V1 + c.T0;
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32((uint)(c.S0 + 4U), c.V1);
            c.RA = 2149016288U;
            CalculateDistance_tt_002(c, m);
            c.At = 2149056512U;
            mem.WriteU32((uint)(c.At - 27844U), c.V0);
            // The comparison is signed, so only a distance of 0 or 1 advances the step. A larger
            // distance keeps moving next call.
            c.V0 = ((int)(c.V0)) < 2 ? 1U : 0U;
            if (c.V0 == 0U)
            {
                goto L10;
            }
            c.V0 = mem.ReadU16((uint)(c.S0 + 44U));
            c.V0 = (uint)(c.V0 + 1U);
            goto L9;
            L2:
            c.V1 = mem.ReadU16((uint)(c.S0 + 48U));
            c.V0 = c.V1 << 2;
            c.At = 2148990976U;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.At + 9412U));
            c.At = 2148073472U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8((uint)(c.At + 31114U));
            c.A0 = 2148990976U;
            c.A0 = (uint)(c.A0 + 9412U);
            if (c.V0 != 0U)
            {
                c.V0 = c.V1 < 1U ? 1U : 0U;
            }
            else
            {
                // With an empty count, slot 0 becomes 1 and any other slot becomes 0. The new
                // slot's count is then checked.
                c.V0 = c.V1 < 1U ? 1U : 0U;
                mem.WriteU16((uint)(c.S0 + 48U), (ushort)(c.V0));
                c.V0 = mem.ReadU16((uint)(c.S0 + 48U));
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)(short)mem.ReadU16(c.V0);
                c.At = 2148073472U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8((uint)(c.At + 31114U));
                if (c.V0 != 0U)
                {
                    c.A0 = 1U;
                    goto L3;
                }
                // Both slots are empty: the code sets animation frame 20 and jumps to step 5.
                c.A0 = 1U;
                c.A0 = c.S0;
                c.A1 = 20U;
                c.RA = 2149016432U;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = 5U;
                goto L9;
            }
            c.A0 = 1U;
            L3:
            c.A1 = 39U;
            c.RA = 2149016452U;
            // Finding an entity with argument 39 leads to L6, which resets the step. Otherwise the
            // code sets frame 18 and the step advances by one.
            SearchForEntityInRange_tt_002(c, m);
            if (c.V0 != 0U)
            {
                c.V0 = 209U;
                goto L6;
            }
            c.V0 = 209U;
            c.A0 = c.S0;
            c.A1 = 18U;
            c.RA = 2149016472U;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = mem.ReadU16((uint)(c.S0 + 44U));
            c.V0 = (uint)(c.V0 + 1U);
            goto L9;
            L4:
            c.V0 = 2147942400U;
            c.V0 = (uint)(c.V0 + 13292U);
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = mem.ReadU16((uint)(c.S0 + 80U));
            c.V0 = c.V0 < 1U ? 1U : 0U;
            mem.WriteU16((uint)(c.S0 + 20U), (ushort)(c.V0));
            c.V0 = 11U;
            if (c.V1 != c.V0)
            {
                goto L10;
            }
            // Calls the routine whose address is in one global, passing an argument read from
            // another global.
            c.A0 = 2148990976U;
            c.A0 = (uint)(c.A0 + 11216U);
            c.A0 = mem.ReadU32(c.A0);
            c.V0 = 2147745792U;
            c.V0 = (uint)(c.V0 - 14372U);
            c.V0 = mem.ReadU32(c.V0);
            c.RA = 2149016544U;
            Dispatcher.Call(c, m, c.V0);
            // Decrements the byte count of the current slot. The count wraps from 0 to 255 because
            // the result is written back as a byte.
            c.V0 = mem.ReadU16((uint)(c.S0 + 48U));
            c.V0 = c.V0 << 2;
            c.At = 2148990976U;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.At + 9412U));
            c.At = 2148073472U;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8((uint)(c.At + 31114U));
            c.A0 = c.S0;
            c.V0 = (uint)(c.V0 - 1U);
            c.At = 2148073472U;
            c.At = c.At + c.V1;
            mem.WriteU8((uint)(c.At + 31114U), (byte)(c.V0));
            // The second pointer call receives the slot's second halfword shifted into the upper
            // 16 bits ORed with 55, and A2 = 0. An event entity with arguments 223 and 2 follows.
            c.V0 = mem.ReadU16((uint)(c.S0 + 48U));
            c.A2 = 0U;
            c.V0 = c.V0 << 2;
            c.At = 2148990976U;
            c.At = c.At + c.V0;
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.At + 9414U));
            c.V0 = 2147745792U;
            c.V0 = (uint)(c.V0 - 14348U);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = c.A1 << 16;
            c.A1 = c.A1 | 55U;
            c.RA = 2149016644U;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S0;
            c.A1 = 223U;
            c.A2 = 2U;
            c.RA = 2149016660U;
            CreateEventEntity_Local(c, m);
            goto L8;
            L5:
            c.V0 = mem.ReadU16((uint)(c.S0 + 140U));
            c.V0 = (uint)(c.V0 + 1U);
            mem.WriteU16((uint)(c.S0 + 140U), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = ((int)(c.V0)) < 61 ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.V0 = 209U;
                goto L10;
            }
            c.V0 = 209U;
            L6:
            mem.WriteU16((uint)(c.S0 + 38U), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 44U), (ushort)(0U));
            goto L11;
            L7:
            c.V0 = 2147942400U;
            c.V0 = (uint)(c.V0 + 13292U);
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = mem.ReadU16((uint)(c.S0 + 80U));
            mem.WriteU16((uint)(c.S0 + 20U), (ushort)(c.V0));
            c.V0 = 32U;
            if (c.V1 != c.V0)
            {
                goto L10;
            }
            c.A0 = 2148990976U;
            c.A0 = (uint)(c.A0 + 11224U);
            c.A0 = mem.ReadU32(c.A0);
            c.V0 = 2147745792U;
            c.V0 = (uint)(c.V0 - 14372U);
            c.V0 = mem.ReadU32(c.V0);
            c.RA = 2149016772U;
            Dispatcher.Call(c, m, c.V0);
            L8:
            c.V0 = mem.ReadU16((uint)(c.S0 + 44U));
            mem.WriteU16((uint)(c.S0 + 140U), (ushort)(0U));
            c.V0 = (uint)(c.V0 + 1U);
            L9:
            mem.WriteU16((uint)(c.S0 + 44U), (ushort)(c.V0));
        }
        L10:
        c.A0 = c.S0;
        c.RA = 2149016796U;
        CheckForValidAbility(c, m);
        c.A0 = c.S0;
        c.A2 = 2148990976U;
        c.A2 = (uint)(c.A2 + 11028U);
        c.A1 = 0U;
        c.RA = 2149016816U;
        ServantUpdateAnim_tt_002(c, m);
        L11:
        c.RA = mem.ReadU32(c.SP + 36U);
        c.S0 = mem.ReadU32(c.SP + 32U);
        c.SP = c.SP + 40;
    }
}
