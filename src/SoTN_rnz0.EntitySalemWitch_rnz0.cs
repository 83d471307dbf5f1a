/*
 * Runs one frame of a state machine for the entity record whose address arrives in A0 and stays in
 * S1 for the whole call. The halfword at offset 44 selects the state handler, and most handlers
 * step through sub-steps kept in the halfword at offset 46. Two checks at the top may call SetStep
 * before the state is read. Handlers set the words at 8 and 12 before calling MoveEntity, play
 * animations through AnimateEntity, play sounds, spawn child entities and change state through
 * SetStep or SetSubStep, and they use offset 128 as a frame counter. Most paths end at a shared
 * tail that keeps the X halfword at offset 2 within bounds read from globals, then restore S0, S1,
 * RA and SP.
 */
#nullable disable
#pragma warning disable CS0164
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rnz0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySalemWitch_rnz0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves an 80-byte stack frame. S1, RA and S0 are saved at offsets 68, 72 and 64 and
        // restored at the end, because the calls below overwrite RA and this method reuses S0 and
        // S1 as its own registers. The bytes at SP+16 serve as the result buffer for the pointer
        // call in sub-step 1 of state 7.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 68, c.S1);
        // S1 holds the entity address for the rest of the method, and every field access is made
        // relative to it. This leaves A0 free to carry arguments to the callees.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 64, c.S0);
        // This branch fires only when the state at offset 44 is odd and one of the two low bits of
        // the byte at offset 72 is set. The odd states handled below are 3, 5, 7, 33 and 255, so
        // any of them can be sent to state 10 here.
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.S1 + 72);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0)
            {
                c.A0 = 10;
                c.RA = 2149326968u;
                SetStep_rnz0(c, m);
            }
        }
        // Bit 256 of the flag word at offset 52 sends any state below 16 to state 16. This check
        // runs after the one above, so when both conditions hold, SetStep(16) is the later call.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 < 16 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 16;
                c.RA = 2149327016u;
                SetStep_rnz0(c, m);
            }
        }
        // The state is read again here rather than reused, so any change made by the SetStep calls
        // above is seen by this dispatch in the same frame. The comparison tree sends 0, 3, 4, 5,
        // 6, 7, 8, 10, 16, 32, 33 and 255 to handlers. Any other value, such as 1, 2 or 9, goes
        // straight to the shared X clamp. State 7 takes the first branch and continues after the
        // else block.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 7u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 8 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 8 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 5 ? 1u : 0u;
                    goto L4;
                }
                c.V0 = (int)c.V1 < 5 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    // On the path to states 5 and 6, S0 is set to 5. This method does not write S0
                    // again before sub-step 3 of state 6, which compares the word at offset 80
                    // against it.
                    c.S0 = 5;
                }
                else
                {
                    c.S0 = 5;
                    if (c.V1 == 0)
                    {
                        c.V0 = 3;
                        goto L0;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        goto L33;
                    }
                    goto L1;
                }
                if (c.V1 == c.S0)
                {
                    c.V0 = 6;
                    goto L2;
                }
                c.V0 = 6;
                if (c.V1 != c.V0)
                {
                    goto L33;
                }
                goto L11;
            }
            c.V0 = 16;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 17 ? 1u : 0u;
                goto L24;
            }
            c.V0 = (int)c.V1 < 17 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                if (c.V1 == c.V0)
                {
                    c.V0 = 10;
                    goto L14;
                }
                c.V0 = 10;
                if (c.V1 != c.V0)
                {
                    goto L33;
                }
                goto L21;
            }
            c.V0 = 33;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 34 ? 1u : 0u;
                goto L30;
            }
            c.V0 = (int)c.V1 < 34 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 32;
            }
            else
            {
                c.V0 = 32;
                if (c.V1 != c.V0)
                {
                    goto L33;
                }
                goto L29;
            }
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                goto L33;
            }
            goto L32;
        L0:
            c.A0 = 2149056512u;
            c.A0 = (uint)((int)c.A0 + 2796);
            c.RA = 2149327220u;
            InitializeEntity_rnz0(c, m);
            c.A0 = 56;
            c.A1 = c.S1 + 188;
            c.V0 = 10;
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.RA = 2149327240u;
            CreateEntityFromCurrentEntity_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.A0 = 3;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 224, (ushort)c.V0);
            c.RA = 2149327260u;
            SetStep_rnz0(c, m);
            goto L33;
        L1:
            c.RA = 2149327276u;
            // State 3 waits until GetDistanceToPlayerX returns below 160 and GetDistanceToPlayerY
            // returns below 112, both as signed compares. Only then does L23 set state 5;
            // otherwise the frame ends at the clamp.
            GetDistanceToPlayerX_rnz0(c, m);
            c.V0 = (int)c.V0 < 160 ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L33;
            }
            c.RA = 2149327296u;
            GetDistanceToPlayerY_rnz0(c, m);
            c.V0 = (int)c.V0 < 112 ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L23;
            }
            goto L33;
        L2:
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 != 0)
            {
                c.V1 = 1;
            }
            else
            {
                c.V1 = 1;
                c.V0 = mem.ReadU16(c.S1 + 46);
                mem.WriteU32(c.S1 + 8, 0u);
                mem.WriteU32(c.S1 + 12, 0u);
                mem.WriteU8(c.S1 + 135, 0);
                mem.WriteU16(c.S1 + 86, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.RA = 2149327368u;
            MoveEntity_rnz0(c, m);
            c.RA = 2149327376u;
            SalemWitchTrySpawnShadow_rnz0(c, m);
            // The halfword at 130 grows by 32 each frame and is stored unmasked; only the copy
            // masked to 12 bits in S0 is used as the angle. At 4096 units per turn, one full
            // circle takes 128 frames.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + 32;
            c.S0 = c.V0 & 4095;
            c.A0 = c.S0;
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.RA = 2149327404u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // rcos and rsin return values scaled so that 4096 means 1.0. Shifting by 3 puts the
            // words at 8 and 12 in the range -32768 to 32768. For example, angle 0 gives 4096 << 3
            // = 32768 at offset 8.
            c.V0 = c.V0 << 3;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149327420u;
            SoTN_main.rsin(c, m);
            // The value at offset 12 is biased by 8192: the bias is added when the byte at 135 is
            // nonzero and subtracted when it is zero. The first store in each branch is
            // overwritten by the store at L3.
            c.V1 = mem.ReadU8(c.S1 + 135);
            c.V0 = c.V0 << 3;
            if (c.V1 == 0)
            {
                mem.WriteU32(c.S1 + 12, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 12, c.V0);
                c.V0 = c.V0 + 8192u;
                goto L3;
            }
            c.V0 = c.V0 - 8192u;
        L3:
            mem.WriteU32(c.S1 + 12, c.V0);
            // Every 32 frames, when offset 130 is a multiple of 1024, the player distance is
            // checked. S0 holds the address of a global record for the comparison at 266.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 & 1023;
            if (c.V0 == 0)
            {
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 13272u;
                c.RA = 2149327488u;
                GetDistanceToPlayerX_rnz0(c, m);
                // Closer than 104 with the two halfwords different sets byte 132 to 1 and moves to
                // state 7. At 89 or farther with them equal, byte 132 is cleared and state 7 is
                // set. The two cases need opposite results of the comparison, so at most one of
                // them fires in a frame.
                c.V0 = (int)c.V0 < 104 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V1 = 2147942400u;
                    // This fixed address equals S0 + 20, so both checks compare the same global
                    // halfword against this entity's offset 20.
                    c.V1 = mem.ReadU16(c.V1 + 13292);
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        mem.WriteU8(c.S1 + 132, (byte)c.V0);
                        c.A0 = 7;
                        c.RA = 2149327536u;
                        SetStep_rnz0(c, m);
                    }
                }
                c.RA = 2149327544u;
                GetDistanceToPlayerX_rnz0(c, m);
                c.V0 = (int)c.V0 < 89 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 20);
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V1 == c.V0)
                    {
                        mem.WriteU8(c.S1 + 132, 0);
                        c.A0 = 7;
                        c.RA = 2149327588u;
                        SetStep_rnz0(c, m);
                    }
                }
            }
            // Once per full turn, when offset 130 is a multiple of 4096, byte 135 is chosen from
            // the signed Y halfword at offset 6. It becomes 1 when Y is below 96 and 0 otherwise,
            // which sets the sign of the 8192 bias for the next turn.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 & 4095;
            if (c.V0 != 0)
            {
                goto L8;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6);
            c.V0 = (int)c.V0 < 96 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU8(c.S1 + 135, (byte)c.V0);
                goto L8;
            }
            mem.WriteU8(c.S1 + 135, 0);
            goto L8;
        L4:
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU16(c.S1 + 46);
                c.V0 = mem.ReadU16(c.S1 + 20);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
            c.RA = 2149327692u;
            MoveEntity_rnz0(c, m);
            c.RA = 2149327700u;
            SalemWitchTrySpawnShadow_rnz0(c, m);
            // Both words at 8 and 12 lose a sixteenth each frame. Adding 15 before the arithmetic
            // shift makes negative values divide toward zero, just like positive ones. For
            // example, 320 becomes 300, and -320 becomes -300 because (-320 + 15) >> 4 is -20.
            c.V1 = mem.ReadU32(c.S1 + 8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A0 = mem.ReadU32(c.S1 + 12);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 8, c.V0);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.A0 - c.V0;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7668;
            c.A1 = c.S1;
            c.RA = 2149327776u;
            // While AnimateEntity returns nonzero for the animation data at this address, state 4
            // continues. A zero return moves to state 5 through L23.
            AnimateEntity_rnz0(c, m);
            if (c.V0 != 0)
            {
                goto L33;
            }
            goto L23;
        }
        // State 7 runs its sub-steps from offset 46. Sub-step 0 clears the word at 12, loads
        // offset 128 with 16 plus the low five bits of Random (16 to 47), advances to 1, and runs
        // the sub-step 1 code in the same frame. Sub-steps 2 and 3 go to L9 and L10, and any
        // higher value ends at the clamp.
        c.V1 = mem.ReadU16(c.S1 + 46);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L33;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    goto L9;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L33;
                }
                goto L10;
            }
            mem.WriteU32(c.S1 + 12, 0u);
            c.RA = 2149327872u;
            Random_rnz0(c, m);
            c.V0 = c.V0 & 31;
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
        }
        c.RA = 2149327904u;
        MoveEntity_rnz0(c, m);
        c.RA = 2149327912u;
        SalemWitchTrySpawnShadow_rnz0(c, m);
        // Byte 133 chooses the target stored at offset 140 and the distance kept in S0. When it is
        // nonzero, the target is the signed halfword at 13278, which is offset 6 of the global
        // record used in state 5, and the distance is 96. When it is zero, they are the fixed 80
        // and 64.
        c.V0 = mem.ReadU8(c.S1 + 133);
        if (c.V0 == 0)
        {
            c.S0 = 96;
        }
        else
        {
            c.S0 = 96;
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            mem.WriteU32(c.S1 + 140, c.V0);
            goto L5;
        }
        c.V0 = 80;
        mem.WriteU32(c.S1 + 140, c.V0);
        c.S0 = 64;
    L5:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.V0 = mem.ReadU32(c.S1 + 140);
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 > 0) {
            c.V0 = 4294934528u;
        } else {
            c.V0 = 4294934528u;
            c.V0 = 32768u;
        }
        mem.WriteU32(c.S1 + 12, c.V0);
        // Offset 86 gets 5 when byte 132 is set and 3 when it is clear.
        c.V0 = mem.ReadU8(c.S1 + 132);
        if (c.V0 != 0)
        {
            c.V0 = 5u;
        }
        else
        {
            c.V0 = 5u;
            c.V0 = 3u;
        }
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        // The word at 8 moves by 3072 per frame, toward 81920 when offset 20 equals byte 132 and
        // toward -81920 otherwise, and is clamped at those values. 4294836224 | 49152 is the
        // unsigned form of -81920. Starting from 0, 26 steps reach 79872, and the 27th would give
        // 82944, which is cut to 81920.
        c.V1 = mem.ReadU16(c.S1 + 20);
        c.V0 = mem.ReadU8(c.S1 + 132);
        if (c.V1 == c.V0)
        {
            c.V1 = 4294836224u;
        }
        else
        {
            c.V1 = 4294836224u;
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V1 = c.V1 | 49152;
            c.V0 = c.V0 - 3072u;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L6;
            }
            mem.WriteU32(c.S1 + 8, c.V1);
            goto L6;
        }
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(c.S1 + 8);
        c.V1 = c.V1 | 16383;
        c.V0 = c.V0 + 3072u;
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0)
        {
            mem.WriteU32(c.S1 + 8, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384;
            mem.WriteU32(c.S1 + 8, c.V0);
        }
    L6:
        c.V0 = mem.ReadU8(c.S1 + 132);
        if (c.V0 == 0)
        {
            c.RA = 2149328132u;
            GetDistanceToPlayerX_rnz0(c, m);
            c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 2u;
                c.RA = 2149328152u;
                SetSubStep_rnz0(c, m);
            }
            c.V0 = mem.ReadU8(c.S1 + 132);
            if (c.V0 == 0)
            {
                goto L7;
            }
        }
        c.RA = 2149328176u;
        GetDistanceToPlayerX_rnz0(c, m);
        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 2u;
            c.RA = 2149328196u;
            SetSubStep_rnz0(c, m);
        }
    L7:
        c.S0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.V0 = mem.ReadU32(c.S1 + 8);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        if ((int)c.V0 > 0)
        {
            c.S0 = c.S0 + 24u;
        }
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16u;
        }
        else
        {
            c.A2 = c.SP + 16u;
            c.S0 = c.S0 - 24u;
        }
        c.A0 = c.S0;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149328256u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        // Only the 16 stored bits are tested, because the shift by 16 drops the upper bits. A
        // counter of 0 therefore wraps to 65535 instead of reaching zero. When the counter does
        // reach zero, sub-step 3 is set.
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            c.A0 = 3u;
            c.RA = 2149328316u;
            SetSubStep_rnz0(c, m);
        }
    L8:
        c.RA = 2149328324u;
        // States 5 and 7 share this ending. Bit 0 of the value returned by the routine at this
        // address is compared with offset 20, and a mismatch sends the entity to state 4, which
        // toggles offset 20.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028u);
        c.V1 = mem.ReadU16(c.S1 + 20);
        c.V0 = c.V0 & 1u;
        if (c.V1 == c.V0)
        {
            goto L33;
        }
        c.A0 = 4u;
        c.RA = 2149328348u;
        SetStep_rnz0(c, m);
        goto L33;
    L9:
        c.RA = 2149328364u;
        MoveEntity_rnz0(c, m);
        c.RA = 2149328372u;
        SalemWitchTrySpawnShadow_rnz0(c, m);
        c.V1 = mem.ReadU32(c.S1 + 8);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = mem.ReadU32(c.S1 + 8);
        c.V1 = 4u;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 8192 ? 1 : 0);
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S1 + 86, (ushort)c.V1);
            goto L33;
        }
        mem.WriteU16(c.S1 + 86, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S1 + 132);
        c.A0 = 1u;
        c.V0 = c.V0 ^ 1u;
        mem.WriteU8(c.S1 + 132, (byte)c.V0);
        c.RA = 2149328456u;
        SetSubStep_rnz0(c, m);
        goto L33;
    L10:
        c.RA = 2149328472u;
        MoveEntity_rnz0(c, m);
        c.RA = 2149328480u;
        SalemWitchTrySpawnShadow_rnz0(c, m);
        c.V1 = mem.ReadU32(c.S1 + 8);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = mem.ReadU32(c.S1 + 8);
        c.V1 = 4u;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 8192 ? 1 : 0);
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S1 + 86, (ushort)c.V1);
            goto L33;
        }
        mem.WriteU16(c.S1 + 86, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S1 + 133);
        if (c.V0 == 0)
        {
            c.A0 = 8u;
        }
        else
        {
            c.A0 = 8u;
            c.A0 = 6u;
        }
        c.RA = 2149328572u;
        SetStep_rnz0(c, m);
        c.V0 = mem.ReadU8(c.S1 + 133);
        c.V0 = c.V0 ^ 1u;
        mem.WriteU8(c.S1 + 133, (byte)c.V0);
        goto L33;
    L11:
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V1 = mem.ReadU16(c.S1 + 46);
        c.A0 = c.V0 + 1u;
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            mem.WriteU16(c.S1 + 128, (ushort)c.A0);
        }
        else
        {
            mem.WriteU16(c.S1 + 128, (ushort)c.A0);
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L33;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L12;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L33;
                }
                goto L13;
            }
            c.A0 = 1846u;
            c.RA = 2149328680u;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0)
        {
            c.A0 = 1572u;
            c.RA = 2149328724u;
            PlaySfxPositional_rnz0(c, m);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7700;
        goto L17;
    L12:
        c.V0 = c.A0 & 15;
        if (c.V0 == 0)
        {
            c.A0 = 1556u;
            c.RA = 2149328760u;
            PlaySfxPositional_rnz0(c, m);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7768;
        c.A1 = c.S1;
        c.RA = 2149328776u;
        AnimateEntity_rnz0(c, m);
        if (c.V0 != 0)
        {
            goto L33;
        }
        c.A0 = 3u;
        c.RA = 2149328792u;
        SetSubStep_rnz0(c, m);
        goto L33;
    L13:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7820;
        c.A1 = c.S1;
        c.RA = 2149328816u;
        AnimateEntity_rnz0(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 5u;
            c.RA = 2149328832u;
            SetStep_rnz0(c, m);
        }
        c.V0 = mem.ReadU32(c.S1 + 80);
        if (c.V0 != c.S0)
        {
            goto L33;
        }
        c.A0 = 1635u;
        c.RA = 2149328856u;
        PlaySfxPositional_rnz0(c, m);
        // The routine at 2149255308 takes two addresses 6016 bytes apart and returns an address in
        // V0. A zero result skips the spawn; otherwise the result is the target record passed to
        // CreateEntityFromEntity.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149328872u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 57u;
            goto L33;
        }
        c.A0 = 57u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149328896u;
        CreateEntityFromEntity_rnz0(c, m);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 24;
        }
        else
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 24;
        }
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        goto L33;
    L14:
        c.V1 = mem.ReadU16(c.S1 + 46);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L33;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 20704);
        uint target = c.V0;
        if (target <= 2149329020u)
        {
            if (target == 2149328996u)
            {
                goto L15;
            }
            if (target == 2149329020u)
            {
                goto L16;
            }
        }
        else
        {
            if (target == 2149329060u)
            {
                goto L18;
            }
            if (target == 2149329144u)
            {
                goto L19;
            }
            if (target == 2149329180u)
            {
                goto L20;
            }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    L15:
        c.A0 = 1846u;
        c.RA = 2149329004u;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
    L16:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7840;
    L17:
        c.A1 = c.S1;
        c.RA = 2149329036u;
        AnimateEntity_rnz0(c, m);
        if (c.V0 != 0)
        {
            goto L33;
        }
        c.A0 = 2u;
        c.RA = 2149329052u;
        SetSubStep_rnz0(c, m);
        goto L33;
    L18:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149329076u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 58u;
        }
        else
        {
            c.A0 = 58u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149329100u;
            CreateEntityFromEntity_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V1 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 - 32u;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            mem.WriteU16(c.S0 + 6, (ushort)c.V1);
        }
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V1 = 64u;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
    L19:
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L33;
        }
        goto L27;
    L20:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7868;
        c.A1 = c.S1;
        c.RA = 2149329196u;
        AnimateEntity_rnz0(c, m);
        if (c.V0 != 0)
        {
            goto L33;
        }
        goto L23;
    L21:
        c.V1 = mem.ReadU16(c.S1 + 46);
        if (c.V1 == 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L33;
            }
            goto L22;
        }
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 4294901760u;
        }
        mem.WriteU32(c.S1 + 8, c.V0);
        c.A0 = 1847u;
        c.V0 = 24u;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = 6u;
        mem.WriteU32(c.S1 + 12, 0u);
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.RA = 2149329304u;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
    L22:
        c.RA = 2149329328u;
        MoveEntity_rnz0(c, m);
        c.RA = 2149329336u;
        SalemWitchTrySpawnShadow_rnz0(c, m);
        c.V1 = mem.ReadU32(c.S1 + 8);
        // This uses the same rounding as the sixteenth decay, with 31 and a shift of 5. For
        // example, 640 becomes 620, and -640 becomes -620 because (-640 + 31) >> 5 is -20.
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 31u;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 8, c.V0);
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = c.A0 + 31u;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.A0 - c.V0;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
            goto L33;
        }
    L23:
        c.A0 = 5u;
        c.RA = 2149329428u;
        SetStep_rnz0(c, m);
        goto L33;
    L24:
        c.V1 = mem.ReadU16(c.S1 + 46);
        c.V0 = 1u;
        if (c.V1 != c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 16u;
                    goto L25;
                }
                c.V0 = 16u;
                goto L33;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L33;
            }
            goto L28;
        L25:
            c.V1 = mem.ReadU16(c.S1 + 20);
            mem.WriteU16(c.S1 + 232, (ushort)c.V0);
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 60, (ushort)0);
            }
            else
            {
                mem.WriteU16(c.S1 + 60, (ushort)0);
                c.V0 = 65536u;
                goto L26;
            }
            c.V0 = 4294901760u;
        L26:
            mem.WriteU32(c.S1 + 8, c.V0);
            c.A0 = 1848u;
            c.V0 = 16u;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 6u;
            mem.WriteU32(c.S1 + 12, 0u);
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.RA = 2149329560u;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.RA = 2149329584u;
        MoveEntity_rnz0(c, m);
        c.A0 = mem.ReadU32(c.S1 + 8);
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = c.A0 + 31u;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.A0 - c.V0;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
            goto L33;
        }
    L27:
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        goto L33;
    L28:
        c.A0 = 1627u;
        c.RA = 2149329668u;
        PlaySfxPositional_rnz0(c, m);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149329684u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 2u;
            goto L31;
        }
        c.A0 = 2u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149329708u;
        CreateEntityFromEntity_rnz0(c, m);
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        goto L31;
    L29:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2796;
        c.RA = 2149329736u;
        InitializeEntity_rnz0(c, m);
        c.V0 = 48u;
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 96u;
        mem.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = mem.ReadU16(c.S1 + 48);
        mem.WriteU16(c.S1 + 60, (ushort)0);
        c.V0 = c.V0 | 8192;
        mem.WriteU32(c.S1 + 52, c.V0);
        mem.WriteU16(c.S1 + 86, (ushort)c.V1);
    L30:
        c.V0 = mem.ReadU8(c.S1 + 108);
        c.V0 = c.V0 + 252u;
        mem.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 108);
        c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L34;
        }
    L31:
        c.A0 = c.S1;
        c.RA = 2149329828u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
        goto L34;
    L32:
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.A0 = 2149253120u;
        c.A0 = c.A0 - 20720;
        c.RA = 2149329856u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848);
        // Bit 128 raises offset 86 by one and bit 32 lowers it. Offsets 48 and 46 latch the two
        // bits, so a held bit changes the value only once, and clearing a bit clears its latch.
        // While bit 128 stays latched, the jump to L33 also skips the bit-32 check.
        c.V0 = c.V0 & 128;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 != 0)
            {
                goto L33;
            }
            c.V0 = mem.ReadU16(c.S1 + 86);
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            mem.WriteU16(c.S1 + 48, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.S1 + 48, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 86);
                c.V1 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
        }
        else
        {
            mem.WriteU16(c.S1 + 46, (ushort)0);
        }
    L33:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 8);
        if ((int)c.V0 > 0)
        {
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12488);
            c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L34;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12488);
            c.V0 = c.V0 - c.V1;
        }
        else
        {
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12480);
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L34;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12480);
            c.V0 = c.V0 - c.V1;
        }
        mem.WriteU16(c.S1 + 2, (ushort)c.V0);
    L34:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 80;
    }
}
