/*
 * Runs one frame of an entity's behaviour state machine for the entity record whose address
 * arrives in A0. It dispatches on the step halfword at +0x2C and, within most steps, on the
 * sub-step halfword at +0x2E. Step 0 sets the entity up and goes to step 3, which waits for the
 * player to come within range and then moves to step 5. Step 5 bobs in place and branches to step
 * 7, which moves, turns and brakes before handing over to step 6, 7 or 8. Steps 6 and 8 spawn
 * children and return to step 5, and step 16 breaks the sprite into a grid of linked records that
 * fall apart until the entity destroys itself. Callee-saved registers go into a 0x38-byte stack
 * frame, and the labelled exits restore them at done.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rcat
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityFrozenHalf(CpuContext c, IMemory m)
    {
        // The cast requires the runtime memory object to be a PSMemory; any other IMemory throws
        // InvalidCastException here.
        var memory = (PSMemory)m;
        // Bit 0 of this global word picks the value written to +0x16 below. For example, a word
        // ending in 0x3 has bit 0 set and gives 0x200, while one ending in 0x2 gives 0x201.
        c.V0 = memory.ReadU32(0x80040000 - 13928);
        // Opens a 0x38-byte frame and spills RA and S0–S4 at offsets 0x20–0x34; done reloads them
        // from the same offsets and pops the frame.
        c.SP = c.SP - 0x38;
        memory.WriteU32(c.SP + 0x24, c.S1);
        // The entity pointer moves to S1 so it survives the calls below, because A0 is reused as
        // an argument for every call.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 0x34, c.RA);
        memory.WriteU32(c.SP + 0x30, c.S4);
        memory.WriteU32(c.SP + 0x2C, c.S3);
        memory.WriteU32(c.SP + 0x28, c.S2);
        c.V0 = c.V0 & 0x1;
        memory.WriteU32(c.SP + 0x20, c.S0);
        c.V0 = c.V0 != 0 ? 0x200u : 0x201u;
        memory.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        // Passes the current step and then the sub-step, each to FntPrint with its own format
        // address in A0.
        c.A1 = memory.ReadU16(c.S1 + 0x2C);
        c.A0 = 0x801B0000 - 2096;
        // RA is loaded with the resume address before each call, the same convention that done
        // relies on when it reloads RA from the frame.
        c.RA = 0x801BF02C;
        SoTN_main.FntPrint(c, m);
        c.A1 = memory.ReadU16(c.S1 + 0x2E);
        c.A0 = 0x801B0000 - 2084;
        c.RA = 0x801BF040;
        SoTN_main.FntPrint(c, m);
        // When the step is odd and either of the two low bits of byte +0x48 is set, the step is
        // forced to 10. For example, step 5 with +0x48 = 0x02 switches to step 10.
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU8(c.S1 + 0x48);
            c.V0 = c.V0 & 0x3;
            if (c.V0 != 0)
            {
                c.A0 = 10;
                c.RA = 0x801BF070;
                SetStep_rcat(c, m);
            }
        }
        // Flag 0x100 in word +0x34 with any step below 16 plays sound 0x76B, destroys the child
        // held at +0x88 and enters step 16. The "< 16" test keeps step 16 and the debug step 0xFF
        // from restarting themselves, and this check runs after the step-10 override, so step 16
        // is requested last.
        c.V0 = memory.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 < 16 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 0x76B;
                c.RA = 0x801BF0A0;
                PlaySfxPositional_rcat(c, m);
                // +0x88 is only dereferenced when it is non-zero. It holds the child remembered by
                // steps 6 and 8.
                c.A0 = memory.ReadU32(c.S1 + 0x88);
                if (c.A0 != 0)
                {
                    c.RA = 0x801BF0B8;
                    DestroyEntity_rcat(c, m);
                }
                c.A0 = 16;
                c.RA = 0x801BF0C0;
                SetStep_rcat(c, m);
            }
        }
        // The step is read again rather than reused, so a step requested just above is handled in
        // this same call. Steps 0, 3, 5, 6, 7, 8, 10, 16 and 0xFF have handlers; any other value
        // goes straight to done.
        c.V1 = memory.ReadU16(c.S1 + 0x2C);
        if ((int)c.V1 < 8)
        {
            c.V0 = 1;
            if (c.V1 == 7) goto step7;
            if (c.V1 == 3) goto step3;
            if (c.V1 == 0) goto stepInit;
            if (c.V1 == 6) goto step6;
            if (c.V1 == 5)
            {
                c.V0 = 6;
                goto step5;
            }
            goto done;
        }
        if (c.V1 == 10)
        {
            c.V0 = 1;
            goto step10;
        }
        if ((int)c.V1 < 11)
        {
            c.V0 = 8;
            if (c.V1 == 8) goto step8;
            goto done;
        }
        c.V0 = 0xFF;
        if (c.V1 == 16) goto step16;
        if (c.V1 == 0xFF) goto stepDebug;
        goto done;

    // Initialises the entity from the table at 0x80181030, sets byte +0x18 to 0x30, builds a
    // type-0x23 entity in the record 0xBC bytes past this one, and then waits in step 3.
    stepInit:
        c.A0 = 0x80180000 + 0x1030;
        c.RA = 0x801BF164;
        InitializeEntity_rcat(c, m);
        c.V0 = 0x30;
        memory.WriteU8(c.S1 + 0x18, (byte)c.V0);
        c.A0 = 0x23;
        c.A1 = c.S1;
        c.A2 = c.A1 + 0xBC;
        c.RA = 0x801BF17C;
        CreateEntityFromEntity_rcat(c, m);
        c.A0 = 3;
        c.RA = 0x801BF184;
        SetStep_rcat(c, m);
        goto done;

    step3:
        c.RA = 0x801BF194;
        // Bit 0 of the result from the routine at 0x801B76D8 becomes the facing flag at +0x14.
        // Steps 3, 5, 7 and 10 refresh it the same way.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B76D8);
        c.V0 = c.V0 & 0x1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        c.RA = 0x801BF1A0;
        GetDistanceToPlayerX_rcat(c, m);
        // The distance is compared as a signed value, so a result of 95 or below moves to step 5
        // and 96 or above keeps waiting.
        c.V0 = (int)c.V0 < 96 ? 1u : 0u;
        if (c.V0 != 0) goto setStep5;
        goto done;

    step5:
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        // On the first frame of step 5, sub-step 0 clears both velocity words and moves to
        // sub-step 1, so later frames skip this reset.
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            memory.WriteU32(c.S1 + 0x8, 0);
            memory.WriteU32(c.S1 + 0xC, 0);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        c.RA = 0x801BF1E0;
        MoveEntity_rcat(c, m);
        c.RA = 0x801BF1E8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B76D8);
        c.V1 = memory.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 & 0x1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        // The angle at +0x82 grows by 0x20 each frame, and its low 12 bits feed rsin. One full
        // turn of 0x1000 therefore takes 128 frames.
        c.V1 = c.V1 + 0x20;
        c.A0 = c.V1 & 0xFFF;
        c.S0 = c.A0;
        memory.WriteU16(c.S1 + 0x82, (ushort)c.V1);
        c.RA = 0x801BF208;
        SoTN_main.rsin(c, m);
        c.V1 = memory.ReadU8(c.S1 + 0x87);
        // The rsin result is scaled by 16 and stored in +0xC, then biased by +0x2000 or −0x2000
        // according to latch byte +0x87. For example, a result of 100 becomes 1600, and then
        // 0x2640 when the latch is set. The first store is overwritten by the biased one.
        c.V0 = c.V0 << 4;
        memory.WriteU32(c.S1 + 0xC, c.V0);
        c.V0 = c.V1 != 0 ? c.V0 + 0x2000 : c.V0 - 0x2000;
        memory.WriteU32(c.S1 + 0xC, c.V0);
        c.A0 = 0x80180000 + 0x2080;
        c.A1 = c.S1;
        c.RA = 0x801BF238;
        AnimateEntity_rcat(c, m);
        // S0 still holds the masked angle after AnimateEntity. Angles 0x601–0xFFF clear +0x50 and
        // +0x52 and set +0x56 to 1 on each such frame.
        if ((int)c.S0 >= 0x601)
        {
            memory.WriteU16(c.S1 + 0x50, (ushort)0);
            memory.WriteU16(c.S1 + 0x52, (ushort)0);
            memory.WriteU16(c.S1 + 0x56, (ushort)1);
        }
        c.V0 = memory.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 & 0x3FF;
        // The distance checks run only when the low 10 bits of the angle are zero, which is every
        // 32 frames at 0x20 per frame.
        if (c.V0 == 0)
        {
            // S0 is set so that S0+0x14 is the same global halfword read at 0x800733EC just below,
            // and both tests compare it with this entity's facing.
            c.S0 = 0x80070000 + 13272;
            c.RA = 0x801BF274;
            GetDistanceToPlayerX_rcat(c, m);
            c.V0 = (int)c.V0 < 104 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V1 = memory.ReadU16(0x80070000 + 13292);
                c.V0 = memory.ReadU16(c.S1 + 0x14);
                // A player within 103 whose global halfword differs from this facing sets +0x84 to
                // 1 and requests step 7.
                if (c.V1 != c.V0)
                {
                    c.V0 = 1;
                    memory.WriteU8(c.S1 + 0x84, (byte)c.V0);
                    c.A0 = 7;
                    c.RA = 0x801BF2A4;
                    SetStep_rcat(c, m);
                }
            }
            c.RA = 0x801BF2AC;
            GetDistanceToPlayerX_rcat(c, m);
            c.V0 = (int)c.V0 < 81 ? 1u : 0u;
            // A distance of 81 or more with an equal halfword sets +0x84 to 0 and also requests
            // step 7. For example, a distance of 90 with an equal value takes this branch.
            if (c.V0 == 0)
            {
                c.V1 = memory.ReadU16(c.S0 + 0x14);
                c.V0 = memory.ReadU16(c.S1 + 0x14);
                if (c.V1 == c.V0)
                {
                    memory.WriteU8(c.S1 + 0x84, (byte)0);
                    c.A0 = 7;
                    c.RA = 0x801BF2D8;
                    SetStep_rcat(c, m);
                }
            }
        }
        c.V0 = memory.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 & 0xFFF;
        // Once per full 0x1000 turn, latch +0x87 is set when the signed Y at +0x6 is below 96.
        // That latch chooses the sign of the bias for the next cycle.
        if (c.V0 != 0) goto done;
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x6);
        c.V0 = (int)c.V0 < 96 ? 1u : 0u;
        memory.WriteU8(c.S1 + 0x87, (byte)c.V0);
        c.V0 = 1;
        goto done;

    step7:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        // Sub-steps 0 and 1 move, 2 turns and 3 brakes; any higher sub-step does nothing.
        if (c.V1 >= 2)
        {
            c.V0 = 2;
            if (c.V1 == 2) goto step7Turn;
            c.V0 = 3;
            if (c.V1 == 3) goto step7Brake;
            goto done;
        }
        c.V0 = 1;
        // Sub-step 0 clears the vertical velocity, starts a 0x40-frame countdown at +0x80 and
        // moves on to sub-step 1.
        if (c.V1 == 0)
        {
            c.V1 = 0x40;
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            memory.WriteU32(c.S1 + 0xC, 0);
            memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        c.RA = 0x801BF374;
        MoveEntity_rcat(c, m);
        c.RA = 0x801BF37C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B76D8);
        c.V1 = memory.ReadU8(c.S1 + 0x84);
        c.V0 = c.V0 & 0x1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        // The frame value at +0x56 is 11 while +0x84 is set and 9 otherwise.
        c.V0 = c.V1 != 0 ? 11u : 9u;
        memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        c.V1 = memory.ReadU16(c.S1 + 0x14);
        c.V0 = memory.ReadU8(c.S1 + 0x84);
        // While the facing equals +0x84, horizontal speed +0x8 rises by 0x1000 per frame up to
        // 0x10000. For example, 0xF000 becomes 0x10000, and 0x10000 would become 0x11000 but is
        // clamped back to 0x10000.
        if (c.V1 == c.V0)
        {
            c.V1 = memory.ReadU32(c.S1 + 0x8);
            c.V0 = 0xFFFF;
            c.V1 = c.V1 + 0x1000;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            memory.WriteU32(c.S1 + 0x8, c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 0x10000;
                memory.WriteU32(c.S1 + 0x8, c.V0);
            }
        }
        else
        {
            // Otherwise speed falls by 0x1000 per frame, and any value not above −0x10000
            // (0xFFFF0000 as signed) is clamped to −0x10000.
            c.V1 = 0xFFFF0000;
            c.V0 = memory.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 0x1000;
            memory.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 == 0)
            {
                memory.WriteU32(c.S1 + 0x8, c.V1);
            }
        }
        c.V0 = memory.ReadU8(c.S1 + 0x84);
        // With +0x84 clear, a distance below 72 requests the turn sub-step. +0x84 is then re-read,
        // and if it is still 0 the far check below is skipped.
        if (c.V0 == 0)
        {
            c.RA = 0x801BF40C;
            GetDistanceToPlayerX_rcat(c, m);
            c.V0 = (int)c.V0 < 72 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 2;
                c.RA = 0x801BF420;
                SetSubStep_rcat(c, m);
            }
            c.V0 = memory.ReadU8(c.S1 + 0x84);
            if (c.V0 == 0) goto step7Countdown;
        }
        c.RA = 0x801BF438;
        GetDistanceToPlayerX_rcat(c, m);
        // A distance of 113 or more also requests the turn.
        c.V0 = (int)c.V0 < 113 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A0 = 2;
            c.RA = 0x801BF44C;
            SetSubStep_rcat(c, m);
        }
    // Only the low 16 bits of the countdown are tested through the shift. It reaches 0 after 64
    // frames and requests braking, and this call comes after any turn request made above on the
    // same frame.
    step7Countdown:
        c.V0 = memory.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto done;
        c.A0 = 3;
        c.RA = 0x801BF470;
        SetSubStep_rcat(c, m);
        goto done;

    step7Turn:
        c.RA = 0x801BF480;
        MoveEntity_rcat(c, m);
        c.A0 = memory.ReadU32(c.S1 + 0x8);
        // Subtracts one eighth of the speed, adding 7 before the arithmetic shift so negative
        // speeds round toward zero. For example, −0x10000 gives a step of −0x2000 and a result of
        // −0xE000, and −9 gives a step of −1 and a result of −8.
        c.V0 = (int)c.A0 >= 0 ? c.A0 : c.A0 + 7;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = memory.ReadU8(c.S1 + 0x84);
        c.V0 = c.A0 - c.V0;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.A0 = 0x80180000 + 0x20A0;
        // The turn animation table depends on +0x84.
        if (c.V1 != 0)
        {
            c.A0 = 0x80180000 + 0x20BC;
        }
        c.A1 = c.S1;
        c.RA = 0x801BF4C0;
        AnimateEntity_rcat(c, m);
        c.T0 = c.V0;
        // A0 is set to 1 before the test so that, once the animation returns 0, the flipped +0x84
        // goes with a return to sub-step 1.
        c.A0 = 1;
        if (c.T0 != 0) goto done;
        c.V0 = memory.ReadU8(c.S1 + 0x84);
        c.V0 = c.V0 ^ 1;
        memory.WriteU8(c.S1 + 0x84, (byte)c.V0);
        c.RA = 0x801BF4E0;
        SetSubStep_rcat(c, m);
        goto done;

    step7Brake:
        c.RA = 0x801BF4F0;
        MoveEntity_rcat(c, m);
        c.A0 = memory.ReadU32(c.S1 + 0x8);
        // Braking removes one sixteenth of the speed per frame, using the same round-toward-zero
        // adjustment with +15.
        c.V0 = (int)c.A0 >= 0 ? c.A0 : c.A0 + 15;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = memory.ReadU8(c.S1 + 0x84);
        c.V0 = c.A0 - c.V0;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.A0 = 0x80180000 + 0x2094;
        if (c.V1 != 0)
        {
            c.A0 = 0x80180000 + 0x20AC;
        }
        c.A1 = c.S1;
        c.RA = 0x801BF530;
        AnimateEntity_rcat(c, m);
        c.T0 = c.V0;
        if (c.T0 != 0) goto done;
        // When the brake animation ends, +0x85 decides the next step and is then toggled, so
        // successive brakes alternate. While it is set, the signed X at +0x2 with a zero high byte
        // gives step 8 and any other value gives step 7. For example, 0x0050 gives 8, while 0x0120
        // or 0xFFF0 gives 7. While it is clear, the next step is 6.
        c.V0 = memory.ReadU8(c.S1 + 0x85);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x2);
            c.V0 = c.V0 & 0xFF00;
            c.A0 = c.V0 == 0 ? 8u : 7u;
        }
        else
        {
            c.A0 = 6;
        }
        c.RA = 0x801BF574;
        SetStep_rcat(c, m);
        c.V0 = memory.ReadU8(c.S1 + 0x85);
        c.V0 = c.V0 ^ 1;
        memory.WriteU8(c.S1 + 0x85, (byte)c.V0);
        goto done;

    step6:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        // Sub-step 2 counts down and sub-step 1 waits on the child. Sub-steps 3 and above do
        // nothing, and the 14 loaded into V1 there goes unused.
        if (c.V1 >= 2)
        {
            c.V0 = 2;
            if (c.V1 == 2)
            {
                c.V1 = 14;
                goto step6Cooldown;
            }
            c.V1 = 14;
            goto done;
        }
        c.V0 = 1;
        if (c.V1 == 1) goto step6Wait;
        // Searches the slot range starting at 0x80075758 and spanning 6016 bytes. If nothing is
        // free, the child reference is cleared and the entity returns to step 5.
        c.A0 = 0x80080000 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801BF5D4;
        AllocEntity_rcat(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            memory.WriteU32(c.S1 + 0x88, 0);
            goto setStep5;
        }
        c.A0 = 0x6B0;
        c.RA = 0x801BF5E8;
        PlaySfxPositional_rcat(c, m);
        c.A0 = 36;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801BF5F8;
        CreateEntityFromEntity_rcat(c, m);
        // The new type-36 child sits 16 units ahead of this entity's facing and 16 units up in Y,
        // and copies the facing.
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 + 16;
        }
        else
        {
            c.V0 = memory.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 16;
        }
        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        c.V0 = c.V0 - 16;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        // The child is remembered in +0x88 for sub-step 1, +0x56 is set to 13, and the sub-step
        // advances to 1.
        memory.WriteU32(c.S1 + 0x88, c.S0);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V1 = 13;
        memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
        goto advanceSubStep;

    step6Wait:
        c.S0 = memory.ReadU32(c.S1 + 0x88);
        c.V0 = memory.ReadU32(c.S0 + 0x34);
        c.V0 = c.V0 & 0x100;
        // If the child carries the same 0x100 flag tested on this entity, the reference is dropped
        // and the entity goes back to step 5.
        if (c.V0 != 0)
        {
            memory.WriteU32(c.S1 + 0x88, 0);
            goto setStep5;
        }
        c.V0 = memory.ReadU8(c.S0 + 0x19);
        c.V0 = c.V0 & 0x1;
        // The wait lasts while bit 0 of the child's byte +0x19 is set. When it clears, two sounds
        // play, the reference is released and a 32-frame countdown starts in sub-step 2.
        if (c.V0 != 0) goto done;
        c.A0 = 0x76C;
        c.RA = 0x801BF6A0;
        PlaySfxPositional_rcat(c, m);
        c.A0 = 0x6B0;
        c.RA = 0x801BF6A8;
        PlaySfxPositional_rcat(c, m);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V1 = 32;
        memory.WriteU32(c.S1 + 0x88, 0);
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        goto advanceSubStep;

    step6Cooldown:
        c.V0 = memory.ReadU16(c.S1 + 0x80);
        // Each cooldown frame writes 14 to +0x56. When the 16-bit countdown reaches 0, the entity
        // returns to step 5.
        memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto done;
        goto setStep5;

    step8:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        // Sub-steps 0–5 index a table of handler addresses at 0x801AF7F8 with a stride of 4. Any
        // larger value does nothing.
        c.V0 = c.V1 << 2;
        if (c.V1 >= 6) goto done;
        c.At = 0x801B0000 + c.V0;
        c.V0 = memory.ReadU32(c.At - 2056);
        // An entry matching one of these addresses jumps to its label, which includes the step-16
        // handlers. Any other entry is called through Dispatcher.Call and the method returns right
        // after it.
        switch (c.V0)
        {
            case 0x801BF70C: goto step8Rise;
            case 0x801BF730: goto step8Wind;
            case 0x801BF768: goto step8Breath;
            case 0x801BF81C: goto step8Spawn;
            case 0x801BF888: goto step8WaitSpawn;
            case 0x801BF8B4: goto step8Recover;
            case 0x801BF9C0: goto step16Start;
            case 0x801BFA10: goto step16Slide;
            case 0x801BFA58: goto step16Shatter;
            case 0x801BFCE4: goto step16Fade;
            case 0x801BFD58: goto step16Scatter;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }

    step8Rise:
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x6);
        c.V0 = 1;
        memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        c.V0 = c.V1 - 1;
        c.V1 = (int)c.V1 < 96 ? 1u : 0u;
        if (c.V1 != 0) goto nextSubStep;
        memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        goto done;

    step8Wind:
        c.A0 = 0x80180000 + 0x20CC;
        c.A1 = c.S1;
        c.RA = 0x801BF740;
        AnimateEntity_rcat(c, m);
        // The entity stays here until AnimateEntity returns 0. It then plays two sounds, starts a
        // 64-frame countdown and advances.
        if (c.V0 != 0) goto done;
        c.A0 = 0x76D;
        c.RA = 0x801BF750;
        PlaySfxPositional_rcat(c, m);
        c.A0 = 0x672;
        c.RA = 0x801BF758;
        PlaySfxPositional_rcat(c, m);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V1 = 64;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        goto advanceSubStep;

    step8Breath:
        c.V0 = memory.ReadU32(0x80040000 - 13928);
        c.V0 = c.V0 & 0x2;
        if (c.V0 != 0)
        {
            c.A0 = 0x80080000 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801BF790;
            AllocEntity_rcat(c, m);
            c.S0 = c.V0;
            c.A0 = 39;
            if (c.S0 != 0)
            {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801BF7A8;
                CreateEntityFromEntity_rcat(c, m);
                c.V0 = memory.ReadU16(0x80040000 - 13928);
                c.V0 = c.V0 & 0x1;
                // The child's +0x30 copies bit 0 of the global word and selects how its horizontal
                // speed is drawn.
                memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 0x6);
                c.V1 = memory.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 - 32;
                memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                if (c.V1 != 0)
                {
                    // With +0x30 set, the speed is rand() − 0x4000; otherwise it is 2·rand() −
                    // 0x8000. For example, a rand of 0x1000 gives −0x3000 in the first case and
                    // −0x6000 in the second.
                    c.RA = 0x801BF7F0;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 - 0x4000;
                }
                else
                {
                    c.RA = 0x801BF7D8;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 << 1;
                    c.V1 = 0xFFFF8000;
                    c.V0 = c.V0 + c.V1;
                }
                memory.WriteU32(c.S0 + 0x8, c.V0);
            }
        }
        // The countdown set in the wind-up sub-step ends the breath after 64 frames.
        c.V0 = memory.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto done;
        goto nextSubStep;

    step8Spawn:
        c.A0 = 0x80080000 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801BF82C;
        AllocEntity_rcat(c, m);
        c.S0 = c.V0;
        c.A0 = 37;
        // A failed allocation skips straight to sub-step 5 with the reference cleared.
        if (c.S0 == 0) goto step8DropSpawn;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801BF844;
        CreateEntityFromEntity_rcat(c, m);
        // The type-37 child is placed 40 units up, copies the facing, and gets +0x24 one less than
        // this entity's. It is kept in +0x88, and the sub-step advances before the sound plays.
        c.V0 = memory.ReadU16(c.S0 + 0x6);
        c.V0 = c.V0 - 40;
        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.A0 = 0x6B1;
        memory.WriteU32(c.S1 + 0x88, c.S0);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        c.RA = 0x801BF888;
        PlaySfxPositional_rcat(c, m);
    // The wait also runs on the spawn frame. It holds while the child's +0x26 still reads 37 (the
    // type it was created with), then drops the reference and moves to sub-step 5.
    step8WaitSpawn:
        c.S0 = memory.ReadU32(c.S1 + 0x88);
        c.V1 = memory.ReadU16(c.S0 + 0x26);
        c.V0 = 37;
        if (c.V1 == c.V0) goto done;
    step8DropSpawn:
        memory.WriteU32(c.S1 + 0x88, 0);
        c.A0 = 5;
        c.RA = 0x801BF8AC;
        SetSubStep_rcat(c, m);
        goto done;

    step8Recover:
        c.A0 = 0x80180000 + 0x20DC;
        c.A1 = c.S1;
        c.RA = 0x801BF8C4;
        AnimateEntity_rcat(c, m);
        if (c.V0 != 0) goto done;
        // When the recovery animation finishes, the entity returns to step 5.
        goto setStep5;

    step10:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 = 1;
        if (c.V1 == 1) goto step10Slide;
        // Sub-step 0 sets up the slide and falls into it on the same frame. Sub-step 1 continues
        // the slide, and any other sub-step does nothing.
        if (c.V1 != 0) goto done;
        c.RA = 0x801BF8FC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B76D8);
        c.V0 = c.V0 & 0x1;
        memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        // The speed starts at +0x10000 or −0x10000 depending on the refreshed facing. The slide
        // lasts 16 frames, with +0xC cleared and +0x56 set to 12.
        c.V0 = c.V0 != 0 ? 0x10000u : 0xFFFF0000;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = 16;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V1 = 12;
        memory.WriteU32(c.S1 + 0xC, 0);
        memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
    step10Slide:
        c.RA = 0x801BF94C;
        MoveEntity_rcat(c, m);
        c.A0 = memory.ReadU32(c.S1 + 0x8);
        // Each frame removes one thirty-second of the speed, rounding toward zero. For example,
        // 0x10000 becomes 0xF800.
        c.V0 = (int)c.A0 >= 0 ? c.A0 : c.A0 + 31;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = memory.ReadU16(c.S1 + 0x80);
        c.V0 = c.A0 - c.V0;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.V1 = c.V1 - 1;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) goto done;
    // Shared exit used by steps 6, 8 and 10 to go back to the bobbing state.
    setStep5:
        c.A0 = 5;
        c.RA = 0x801BF98C;
        SetStep_rcat(c, m);
        goto done;

    step16:
        c.V1 = memory.ReadU16(c.S1 + 0x2E);
        // Sub-steps 0–4 index a second table at 0x801AF810, and the same address-matching switch
        // follows.
        c.V0 = c.V1 << 2;
        if (c.V1 >= 5) goto done;
        c.At = 0x801B0000 + c.V0;
        c.V0 = memory.ReadU32(c.At - 2032);
        switch (c.V0)
        {
            case 0x801BF9C0: goto step16Start;
            case 0x801BFA10: goto step16Slide;
            case 0x801BFA58: goto step16Shatter;
            case 0x801BFCE4: goto step16Fade;
            case 0x801BFD58: goto step16Scatter;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }

    step16Start:
        c.V0 = 16;
        memory.WriteU16(c.S1 + 0xE8, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S1 + 0xF0);
        c.V1 = memory.ReadU16(c.S1 + 0x14);
        memory.WriteU16(c.S1 + 0x3C, (ushort)0);
        c.V0 = c.V0 | 0x2000;
        memory.WriteU32(c.S1 + 0xF0, c.V0);
        c.V0 = c.V1 != 0 ? 0x10000u : 0xFFFF0000;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = 16;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V1 = 12;
        memory.WriteU32(c.S1 + 0xC, 0);
        memory.WriteU16(c.S1 + 0x56, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
    step16Slide:
        c.RA = 0x801BFA18;
        MoveEntity_rcat(c, m);
        c.A0 = memory.ReadU32(c.S1 + 0x8);
        c.V0 = (int)c.A0 >= 0 ? c.A0 : c.A0 + 31;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = memory.ReadU16(c.S1 + 0x80);
        c.V0 = c.A0 - c.V0;
        memory.WriteU32(c.S1 + 0x8, c.V0);
        c.V1 = c.V1 - 1;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) goto done;
        goto nextSubStep;

    step16Shatter:
        c.A0 = 4;
        // Calls the routine whose address is stored in the global word at 0x8003C7B8, with A0 = 4
        // and A1 = 0x200. The low 16 bits of the result are taken as a signed record index, and −1
        // destroys the entity immediately.
        c.V0 = memory.ReadU32(0x80040000 - 14408);
        c.A1 = 0x200;
        c.RA = 0x801BFA70;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 == 0xFFFFFFFF)
        {
            c.V0 = c.A0 << 1;
            goto destroySelf;
        }
        // Computes the index times 52 ((a·3·4 + a)·4) and adds the base 0x80086FEC. For example,
        // index 2 gives base + 0x68. The index is kept at +0x64, the record address at +0x7C, and
        // flag 0x800000 is set in +0x34.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000 + 28652;
        c.A3 = c.V0 + c.V1;
        c.T2 = (uint)(short)memory.ReadU16(c.S1 + 0x2);
        c.T9 = (uint)(short)memory.ReadU16(c.S1 + 0x6);
        c.V0 = memory.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000;
        memory.WriteU32(c.S1 + 0x64, c.A0);
        memory.WriteU32(c.S1 + 0x7C, c.A3);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = 0x12;
        memory.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
        c.V0 = 0x200;
        memory.WriteU16(c.A3 + 0xE, (ushort)c.V0);
        // The first record gets byte pairs 0xA0 and 0x80, swapped by facing. It also gets X bounds
        // x−15 and x+17, Y bounds y−21 and y+27, value 0x33 at +0x32, and +0x26 copied from the
        // entity's +0x24. The first word of each record links to the next.
        c.V0 = memory.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0xA0;
            memory.WriteU8(c.A3 + 0x24, (byte)c.V0);
            memory.WriteU8(c.A3 + 0xC, (byte)c.V0);
            c.V0 = 0x80;
        }
        else
        {
            c.V0 = 0x80;
            memory.WriteU8(c.A3 + 0x24, (byte)c.V0);
            memory.WriteU8(c.A3 + 0xC, (byte)c.V0);
            c.V0 = 0xA0;
        }
        memory.WriteU8(c.A3 + 0x30, (byte)c.V0);
        memory.WriteU8(c.A3 + 0x18, (byte)c.V0);
        c.V1 = c.T2 - 15;
        c.A0 = c.T2 + 17;
        c.A1 = c.T9 - 21;
        c.A2 = c.T9 + 27;
        c.T8 = 0;
        c.S4 = 0xFFFFFFE5;
        c.S3 = 48;
        c.S2 = 46;
        c.V0 = 48;
        memory.WriteU8(c.A3 + 0x19, (byte)0);
        memory.WriteU8(c.A3 + 0xD, (byte)0);
        memory.WriteU8(c.A3 + 0x31, (byte)c.V0);
        memory.WriteU8(c.A3 + 0x25, (byte)c.V0);
        memory.WriteU16(c.A3 + 0x20, (ushort)c.V1);
        memory.WriteU16(c.A3 + 0x8, (ushort)c.V1);
        memory.WriteU16(c.A3 + 0x2C, (ushort)c.A0);
        memory.WriteU16(c.A3 + 0x14, (ushort)c.A0);
        memory.WriteU16(c.A3 + 0x16, (ushort)c.A1);
        memory.WriteU16(c.A3 + 0xA, (ushort)c.A1);
        memory.WriteU16(c.A3 + 0x2E, (ushort)c.A2);
        memory.WriteU16(c.A3 + 0x22, (ushort)c.A2);
        c.V1 = memory.ReadU16(c.S1 + 0x24);
        c.V0 = 0x33;
        memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
        memory.WriteU16(c.A3 + 0x26, (ushort)c.V1);
        c.A3 = memory.ReadU32(c.A3);
        // Fills 24 rows of 16 records each, walking the linked chain without a null check. Each
        // record covers a 2×2 cell of the box x−15..x+17 by y−21..y+27: rows step Y down by 2 and
        // columns step X by 2. Interrupts are polled on every pass.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = c.S2;
            c.T7 = c.S3;
            c.V0 = c.T9 - c.S4;
            c.T6 = c.V0;
            c.T5 = c.V0 - 2;
            c.T1 = 0xFFFFFFF1;
            c.T0 = 0;
            c.T4 = 0xFFFFFF82;
            c.T3 = 0xFFFFFF80;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x12;
                memory.WriteU16(c.A3 + 0x1A, (ushort)c.V0);
                c.V0 = 0x200;
                memory.WriteU16(c.A3 + 0xE, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x14);
                // The byte values written at +0xC/+0x24 and +0x18/+0x30 run 0xA0−col and 0x9E−col
                // when facing is set, or 0x80+col and 0x82+col otherwise, which mirrors the grid.
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFFFFA0 - c.T0;
                    c.V1 = 0xFFFFFF9E - c.T0;
                    memory.WriteU8(c.A3 + 0x24, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0xC, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x30, (byte)c.V1);
                    memory.WriteU8(c.A3 + 0x18, (byte)c.V1);
                }
                else
                {
                    c.V0 = c.T3;
                    memory.WriteU8(c.A3 + 0x24, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0xC, (byte)c.V0);
                    c.V0 = c.T4;
                    memory.WriteU8(c.A3 + 0x30, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x18, (byte)c.V0);
                }
                c.V1 = c.T2 + c.T1;
                c.A0 = c.V1 + 2;
                c.T1 = c.T1 + 2;
                c.T0 = c.T0 + 2;
                c.T4 = c.T4 + 2;
                // Bytes 4–6 are set to 0x60, and the word at +0x4 is copied into +0x10, +0x1C and
                // +0x28. Each record also gets +0x2B = 0x50, +0x32 = 0xA, and +0x26 one above the
                // entity's +0x24.
                c.V0 = 0x60;
                memory.WriteU8(c.A3 + 0x6, (byte)c.V0);
                memory.WriteU8(c.A3 + 0x5, (byte)c.V0);
                memory.WriteU8(c.A3 + 0x4, (byte)c.V0);
                c.V0 = memory.ReadU32(c.A3 + 0x4);
                c.A1 = memory.ReadU32(c.A3 + 0x4);
                c.A2 = memory.ReadU32(c.A3 + 0x4);
                memory.WriteU8(c.A3 + 0x19, (byte)c.S0);
                memory.WriteU8(c.A3 + 0xD, (byte)c.S0);
                memory.WriteU8(c.A3 + 0x31, (byte)c.T7);
                memory.WriteU8(c.A3 + 0x25, (byte)c.T7);
                memory.WriteU16(c.A3 + 0x20, (ushort)c.V1);
                memory.WriteU16(c.A3 + 0x8, (ushort)c.V1);
                memory.WriteU16(c.A3 + 0x2C, (ushort)c.A0);
                memory.WriteU16(c.A3 + 0x14, (ushort)c.A0);
                memory.WriteU16(c.A3 + 0x16, (ushort)c.T5);
                memory.WriteU16(c.A3 + 0xA, (ushort)c.T5);
                memory.WriteU16(c.A3 + 0x2E, (ushort)c.T6);
                memory.WriteU16(c.A3 + 0x22, (ushort)c.T6);
                memory.WriteU32(c.A3 + 0x10, c.V0);
                c.V0 = 0x50;
                memory.WriteU32(c.A3 + 0x1C, c.A1);
                memory.WriteU32(c.A3 + 0x28, c.A2);
                memory.WriteU8(c.A3 + 0x2B, (byte)c.V0);
                c.V1 = memory.ReadU16(c.S1 + 0x24);
                c.V0 = 0xA;
                memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                // T1 goes from −13 to 17 in steps of 2, so the inner loop runs 16 times. The outer
                // loop stops after T8 reaches 24.
                c.V0 = (int)c.T1 < 17 ? 1u : 0u;
                c.V1 = c.V1 + 1;
                memory.WriteU16(c.A3 + 0x26, (ushort)c.V1);
                c.A3 = memory.ReadU32(c.A3);
                if (c.V0 == 0) break;
                c.T3 = c.T3 + 2;
            }
            c.T3 = c.T3 + 2;
            c.S4 = c.S4 + 2;
            c.S3 = c.S3 - 2;
            c.T8 = c.T8 + 1;
            c.V0 = (int)c.T8 < 24 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.S2 = c.S2 - 2;
        }
        c.S2 = c.S2 - 2;
        c.V0 = 8;
        // Any records left in the chain after the grid get +0x32 = 8.
        while (c.A3 != 0)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
            c.A3 = memory.ReadU32(c.A3);
        }
        c.A0 = 0x6B0;
        c.V0 = 1;
        // Clears +0x56, sets a 1-frame timer, zeroes the released-row count at +0x8C, plays a
        // sound, and advances to the fade sub-step.
        memory.WriteU16(c.S1 + 0x56, (ushort)0);
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        memory.WriteU32(c.S1 + 0x8C, 0);
        c.RA = 0x801BFCD0;
        PlaySfxPositional_rcat(c, m);
    nextSubStep:
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
    advanceSubStep:
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        goto done;

    step16Fade:
        c.V0 = memory.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.T0 = 1;
        if (c.V0 != 0) goto step16Update;
        c.A3 = memory.ReadU32(c.S1 + 0x7C);
        c.V0 = 6;
        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = memory.ReadU8(c.A3 + 0x31);
        c.V1 = memory.ReadU16(c.A3 + 0x2E);
        c.V0 = c.V0 - 2;
        c.V1 = c.V1 - 2;
        memory.WriteU8(c.A3 + 0x31, (byte)c.V0);
        memory.WriteU8(c.A3 + 0x25, (byte)c.V0);
        memory.WriteU16(c.A3 + 0x2E, (ushort)c.V1);
        memory.WriteU16(c.A3 + 0x22, (ushort)c.V1);
        c.V0 = memory.ReadU32(c.S1 + 0x8C);
        c.V0 = c.V0 + 1;
        memory.WriteU32(c.S1 + 0x8C, c.V0);
        // After 23 rows have been released, the sub-step moves on to scatter.
        c.V0 = (int)c.V0 < 23 ? 1u : 0u;
        if (c.V0 != 0) goto step16Update;
        c.V0 = memory.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
    step16Scatter:
        c.T0 = 1;
    step16Update:
        c.V0 = memory.ReadU32(c.S1 + 0x8C);
        // The update starts at the record after the first, so the shrinking first record is never
        // moved. It visits 16 × (+0x8C) records; for example, 3 released rows means 48 records.
        c.A3 = memory.ReadU32(c.S1 + 0x7C);
        c.V0 = c.V0 << 4;
        c.A3 = memory.ReadU32(c.A3);
        c.T8 = 0;
        if ((int)c.V0 > 0)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.A3 + 0x4);
                // A record whose byte +0x4 is 0 has faded out and only gets +0x32 = 8.
                if (c.V0 == 0)
                {
                    c.V0 = 8;
                    memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                }
                else
                {
                    c.T0 = 0;
                    // X is kept in 8.8 fixed point from +0x8 plus the fraction byte +0x1F. Y moves
                    // by +0x2B·16 − 1024 per frame; for example, +0x2B = 0x50 gives a net +0x100
                    // (one pixel), and once it decays to 0 the move is −4 pixels.
                    c.V0 = (uint)(short)memory.ReadU16(c.A3 + 0x8);
                    c.V1 = memory.ReadU8(c.A3 + 0x1F);
                    c.T2 = c.V0 << 8;
                    c.T2 = c.T2 + c.V1;
                    c.V0 = (uint)(short)memory.ReadU16(c.A3 + 0xA);
                    c.V1 = memory.ReadU16(c.S1 + 0x14);
                    c.T9 = c.V0 << 8;
                    c.V0 = memory.ReadU8(c.A3 + 0x2B);
                    c.A0 = c.T9 - 1024;
                    c.V0 = c.V0 << 4;
                    c.T9 = c.A0 + c.V0;
                    bool mirrored = c.V1 != 0;
                    c.V1 = memory.ReadU8(c.A3 + 0xC);
                    // Horizontal drift is (+0xC − 144)·24, added or subtracted according to
                    // facing. For example, 0xA0 gives 384, which is 1.5 pixels per frame.
                    c.V1 = c.V1 - 144;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.T2 = mirrored ? c.T2 - c.V0 : c.T2 + c.V0;
                    c.V1 = memory.ReadU8(c.A3 + 0x2B);
                    c.V0 = (uint)((int)c.T2 >> 8);
                    memory.WriteU16(c.A3 + 0x8, (ushort)c.V0);
                    c.V0 = (uint)((int)c.T9 >> 8);
                    memory.WriteU8(c.A3 + 0x1F, (byte)c.T2);
                    memory.WriteU16(c.A3 + 0xA, (ushort)c.V0);
                    // +0x2B falls by 2 per frame, because adding 254 to a byte subtracts 2. It
                    // starts at 0x50, which is even, so it lands exactly on 0 and stays there.
                    if (c.V1 != 0)
                    {
                        c.V0 = memory.ReadU8(c.A3 + 0x2B);
                        c.V0 = c.V0 + 254;
                        memory.WriteU8(c.A3 + 0x2B, (byte)c.V0);
                    }
                    c.A0 = memory.ReadU16(c.A3 + 0x8);
                    c.A1 = memory.ReadU16(c.A3 + 0x8);
                    c.A2 = memory.ReadU16(c.A3 + 0xA);
                    c.V1 = memory.ReadU16(c.A3 + 0xA);
                    c.V0 = 55;
                    memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                    c.V0 = memory.ReadU8(c.A3 + 0x4);
                    c.A0 = c.A0 + 2;
                    c.V1 = c.V1 + 2;
                    // The value at +0x4 drops by 2 per frame from 0x60, so a record fades in 48
                    // frames, and the new value is copied to all three colour groups.
                    c.V0 = c.V0 + 254;
                    memory.WriteU8(c.A3 + 0x4, (byte)c.V0);
                    memory.WriteU16(c.A3 + 0x20, (ushort)c.A1);
                    memory.WriteU16(c.A3 + 0x2C, (ushort)c.A0);
                    memory.WriteU16(c.A3 + 0x14, (ushort)c.A0);
                    memory.WriteU16(c.A3 + 0x16, (ushort)c.A2);
                    memory.WriteU16(c.A3 + 0x2E, (ushort)c.V1);
                    memory.WriteU16(c.A3 + 0x22, (ushort)c.V1);
                    memory.WriteU8(c.A3 + 0x6, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x5, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x2A, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x29, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x28, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x1E, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x1D, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x1C, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x12, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x11, (byte)c.V0);
                    memory.WriteU8(c.A3 + 0x10, (byte)c.V0);
                }
                c.A3 = memory.ReadU32(c.A3);
                c.V0 = memory.ReadU32(c.S1 + 0x8C);
                c.T8 = c.T8 + 1;
                c.V0 = c.V0 << 4;
                c.V0 = (int)c.T8 < (int)c.V0 ? 1u : 0u;
            } while (c.V0 != 0);
        }
        // If any released record is still visible, the entity survives this frame.
        if (c.T0 == 0) goto done;
    destroySelf:
        c.A0 = c.S1;
        c.RA = 0x801BFEC4;
        DestroyEntity_rcat(c, m);
        goto done;

    stepDebug:
        c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
        c.A0 = 0x801B0000 - 2072;
        c.RA = 0x801BFEE0;
        SoTN_main.FntPrint(c, m);
        c.V0 = memory.ReadU16(0x80090000 + 29848);
        c.V0 = c.V0 & 0x80;
        // Bit 0x80 raises +0x56 by one only on the first frame it is seen. +0x30 is the latch, and
        // it is cleared once the bit drops.
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0) goto done;
            c.V0 = memory.ReadU16(c.S1 + 0x56);
            c.V1 = memory.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 0x1;
            memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            memory.WriteU16(c.S1 + 0x30, (ushort)c.V1);
        }
        else
        {
            memory.WriteU16(c.S1 + 0x30, (ushort)0);
        }
        c.V0 = memory.ReadU16(0x80090000 + 29848);
        c.V0 = c.V0 & 0x20;
        // Bit 0x20 lowers +0x56 the same way, using +0x2E as its latch.
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x56);
                c.V1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 0x1;
                memory.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                memory.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
            }
        }
        else
        {
            memory.WriteU16(c.S1 + 0x2E, (ushort)0);
        }

    done:
        c.RA = memory.ReadU32(c.SP + 0x34);
        c.S4 = memory.ReadU32(c.SP + 0x30);
        c.S3 = memory.ReadU32(c.SP + 0x2C);
        c.S2 = memory.ReadU32(c.SP + 0x28);
        c.S1 = memory.ReadU32(c.SP + 0x24);
        c.S0 = memory.ReadU32(c.SP + 0x20);
        c.SP = c.SP + 0x38;
    }
}
