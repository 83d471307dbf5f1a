using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te4
    {
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D6EF8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 40-byte frame saves S0 to S3 at +16..+28 and RA at +32, which LeaveSmallFrame
            // restores.
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            // The step is the halfword at +44. Any step of 12 or more does nothing this frame. A
            // step below 12 picks a 4-byte handler address from the table at base + step*4 - 8376.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 12u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                LeaveSmallFrame();
                return;
            }

            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 8376u);
            switch (c.V0)
            {
                case 2149412672u: Spawn(); break;
                case 2149412832u: Drift(); break;
                case 2149412972u: Burst(); break;
                case 2149413080u: Glow(); break;
                case 2149413120u: Seek(); break;
                case 2149413384u: Fade(); break;
                case 2149413428u: LeaveSmallFrame(); break;
                case 2149414096u: Init(); break;
                case 2149414128u: Idle(); break;
                case 2149414172u: Orbit(); break;
                case 2149414636u: Recoil(); break;
                case 2149414824u: Dive(); break;
                case 2149415372u: Sweep(); break;
                case 2149416020u: Grab(); break;
                case 2149416500u: Jump(); break;
                case 2149416888u: Fall(); break;
                case 2149417084u: LeaveLargeFrame(); break;
                // Table entries that match none of the handlers above go through the dispatcher.
                default: Dispatcher.Call(c, m, c.V0); break;
            }

            void LeaveSmallFrame()
            {
                c.RA = a.ReadU32(c.SP + 32u);
                c.S3 = a.ReadU32(c.SP + 28u);
                c.S2 = a.ReadU32(c.SP + 24u);
                c.S1 = a.ReadU32(c.SP + 20u);
                c.S0 = a.ReadU32(c.SP + 16u);
                c.SP = c.SP + 40u;
            }

            void LeaveLargeFrame()
            {
                c.RA = a.ReadU32(c.SP + 44u);
                c.S4 = a.ReadU32(c.SP + 40u);
                c.S3 = a.ReadU32(c.SP + 36u);
                c.S2 = a.ReadU32(c.SP + 32u);
                c.S1 = a.ReadU32(c.SP + 28u);
                c.S0 = a.ReadU32(c.SP + 24u);
                c.SP = c.SP + 48u;
            }

            void Animate(uint table, uint entity, uint returnAddress)
            {
                c.A0 = 2149056512u + table;
                c.A1 = entity;
                c.RA = returnAddress;
                TE4_AnimateEntity(c, m);
            }

            void Move(uint returnAddress)
            {
                c.RA = returnAddress;
                func_801C2B70(c, m);
            }

            // SetStep does not leave the frame, so code after it still runs in the same call.
            void SetStep(uint step, uint returnAddress)
            {
                c.A0 = step;
                c.RA = returnAddress;
                func_801C3650(c, m);
            }

            // Removes the object in S1 and restores the small frame. Nothing may follow a call to
            // this.
            void DestroySelf()
            {
                c.A0 = c.S1;
                c.RA = 2149413428u;
                TE4_DestroyEntity(c, m);
                LeaveSmallFrame();
            }

            void NextState()
            {
                c.V0 = a.ReadU16(c.S1 + 44u) + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                LeaveSmallFrame();
            }

            void Spawn()
            {
                c.A0 = 2149056512u + 2780u;
                c.RA = 2149412688u;
                TE4_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 48u);
                // A nonzero +48 marks a child made by Drift or Fall. Such a child clears +60 and
                // skips straight to step 8 instead of drifting.
                if (c.V0 != 0u)
                {
                    c.V0 = 8u;
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    LeaveSmallFrame();
                    return;
                }

                c.V0 = a.ReadU32(c.S1 + 52u);
                c.V1 = 2147483648u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 52u, c.V0);
                c.RA = 2149412736u;
                Random_te4(c, m);
                // Five random bits times 16 plus 256 give an angle from 256 to 752 in steps of 16.
                // Its negation is stored at +30.
                c.V0 = (c.V0 & 31u) << 4;
                c.A0 = c.V0 + 256u;
                c.S2 = c.A0;
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = 0u - c.A0;
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // When +20 is 0 the angle becomes 2048 minus itself (2048 is half of the 4096-unit
                // circle), so 256 turns into 1792 and the drift is mirrored.
                if (c.V1 == 0u)
                {
                    c.V0 = 2048u;
                    c.S2 = c.V0 - c.A0;
                }

                // Only the low 16 bits, sign-extended, are passed on as the angle.
                c.S0 = (uint)((int)(c.S2 << 16) >> 16);
                c.A0 = c.S0;
                c.RA = 2149412792u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Velocity is the cosine times 56. At angle 0 rcos gives 4096, so +8 gets 229376.
                c.V1 = c.V0 * 56u;
                a.WriteU32(c.S1 + 8u, c.V1);
                c.RA = 2149412816u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 * 56u;
                a.WriteU32(c.S1 + 12u, c.V1);
                Drift();
            }

            void Drift()
            {
                Move(2149412840u);
                Animate(9312u, c.S1, 2149412856u);
                c.V0 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // While the object's y (+6) is above the halfword at base+11918, its y velocity
                // drops by 2048 each frame.
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU32(c.S1 + 12u) - 2048u;
                    a.WriteU32(c.S1 + 12u, c.V0);
                }

                // Flag bit 256 in +52 ends the drift. A kind-2 child is created and marked with
                // +48 = 1, and this object is destroyed whether or not allocation succeeded.
                c.V0 = a.ReadU32(c.S1 + 52u) & 256u;
                if (c.V0 == 0u)
                {
                    LeaveSmallFrame();
                    return;
                }

                c.A0 = 2148007936u - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149412936u;
                TE4_AllocEntity(c, m);
                c.S3 = c.V0;
                c.A0 = 2u;
                if (c.S3 != 0u)
                {
                    c.A1 = c.S1;
                    c.A2 = c.S3;
                    c.RA = 2149412960u;
                    TE4_CreateEntityFromEntity(c, m);
                    c.V0 = 1u;
                    a.WriteU16(c.S3 + 48u, (ushort)c.V0);
                }

                DestroySelf();
            }

            void Burst()
            {
                c.V0 = 33119u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 80u;
                a.WriteU8(c.S1 + 108u, (byte)0);
                a.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.RA = 2149413004u;
                Random_te4(c, m);
                // Shifting left 20 and then arithmetically right 16 takes the low 12 bits of the
                // random value as a signed number times 16. This gives angles from -32768 to
                // 32752.
                c.S0 = (uint)((int)(c.V0 << 20) >> 16);
                c.A0 = c.S0;
                c.RA = 2149413020u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // (cos << 7) >> 12 is cos/32 rounded down, so 4096 gives 128. This position jump,
                // like the one for y below, is at most 128 units.
                c.V0 = (uint)((int)(c.V0 << 7) >> 12);
                c.V1 = a.ReadU16(c.S1 + 2u) + c.V0;
                a.WriteU16(c.S1 + 2u, (ushort)c.V1);
                c.RA = 2149413048u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)(c.V0 << 7) >> 12);
                c.A0 = a.ReadU16(c.S1 + 44u) + 1u;
                c.V1 = a.ReadU16(c.S1 + 6u) + c.V0;
                a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                a.WriteU16(c.S1 + 44u, (ushort)c.A0);
                Glow();
            }

            void Glow()
            {
                // +108 rises by 2 per frame. Starting from the 0 set in Burst, it reaches 32 after
                // 16 frames and the step then advances.
                c.V0 = (uint)(a.ReadU8(c.S1 + 108u) < 32u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    NextState();
                    return;
                }

                c.V0 = a.ReadU8(c.S1 + 108u) + 2u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                LeaveSmallFrame();
            }

            void Seek()
            {
                // +156 holds the target object, whose +2, +6 and byte +134 are read below.
                c.S3 = a.ReadU32(c.S1 + 156u);
                c.A0 = c.S1;
                c.A1 = c.S3;
                c.RA = 2149413136u;
                TE4_GetAngleBetweenEntities(c, m);
                // The turn helper receives 64, the heading stored at +160 and the sign-extended
                // angle to the target. Its result becomes the new heading.
                c.A0 = 64u;
                c.V0 = c.V0 << 16;
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 160u);
                c.A2 = (uint)((int)c.V0 >> 16);
                c.RA = 2149413156u;
                TE4_GetNormalizedAngle(c, m);
                c.S2 = c.V0;
                c.S0 = (uint)((int)(c.V0 << 16) >> 16);
                c.A0 = c.S0;
                c.RA = 2149413180u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Velocity is the heading's cosine and sine times 64, so 4096 gives 262144.
                c.V0 = c.V0 << 6;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149413196u;
                SoTN_main.rsin(c, m);
                c.V1 = a.ReadU32(c.S1 + 8u);
                c.V0 = c.V0 << 6;
                a.WriteU32(c.S1 + 12u, c.V0);
                a.WriteU16(c.S1 + 160u, (ushort)c.S2);
                // +20 becomes 1 when moving toward positive x and 0 otherwise.
                if ((int)c.V1 > 0)
                {
                    c.V0 = 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S1 + 20u, (ushort)0);
                }

                Move(2149413240u);
                Animate(9312u, c.S1, 2149413256u);
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 2u);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 - c.V1;
                // Each square is a 64-bit product split into HI/LO, but only the low 32 bits of
                // each are added before the square root.
                long dx2 = (long)(int)c.V0 * (int)c.V0;
                c.LO = (uint)dx2;
                c.HI = (uint)(dx2 >> 32);
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 6u);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                c.A1 = c.LO;
                c.V0 = c.V0 - c.V1;
                long dy2 = (long)(int)c.V0 * (int)c.V0;
                c.LO = (uint)dy2;
                c.HI = (uint)(dy2 >> 32);
                c.A0 = c.A1 + c.LO;
                c.RA = 2149413312u;
                SoTN_main.SquareRoot0(c, m);
                c.V1 = c.V0;
                // The distance is divided by 4 with rounding toward zero (3 is added first when
                // negative) and stored in a byte, which wraps above 1023. For example 100 gives
                // 25.
                c.V0 = (uint)((int)((int)c.V1 < 0 ? c.V1 + 3u : c.V1) >> 2);
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                // Within 16 units of the target the object is destroyed. Otherwise it waits while
                // the target's byte +134 is nonzero, and moves on to the fading step once that
                // byte is zero.
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    DestroySelf();
                    return;
                }

                c.V0 = a.ReadU8(c.S3 + 134u);
                if (c.V0 != 0u)
                {
                    LeaveSmallFrame();
                    return;
                }

                NextState();
            }

            void Fade()
            {
                // Adding 248 to a byte subtracts 8. For example 40 becomes 32 and the object
                // stays, but 0 becomes 248 and 4 becomes 252. Both are at least 241, so the object
                // is destroyed once the value falls below 8.
                c.V0 = a.ReadU8(c.S1 + 108u) + 248u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = (uint)(a.ReadU8(c.S1 + 108u) < 241u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    LeaveSmallFrame();
                    return;
                }

                DestroySelf();
            }

            void ToStep3()
            {
                SetStep(3u, 2149416880u);
                LeaveLargeFrame();
            }

            void ToStep5()
            {
                SetStep(5u, 2149415944u);
                LeaveLargeFrame();
            }

            void NextSubStep()
            {
                c.V0 = a.ReadU16(c.S2 + 46u) + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                LeaveLargeFrame();
            }

            // Decrements the timer at +128. Whenever the new value's low 4 bits are 0 (every 16
            // frames), the sub-step at +46 goes back one, so Sweep re-aims. When the timer hits 0
            // the object goes to step 3.
            void CountDown()
            {
                c.V0 = a.ReadU16(c.S2 + 128u) - 1u;
                c.V1 = c.V0 << 16;
                c.S3 = (uint)((int)c.V1 >> 16);
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = c.S3 & 15u;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S2 + 46u) - 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                if (c.S3 != 0u)
                {
                    LeaveLargeFrame();
                    return;
                }

                ToStep3();
            }

            // Expects the ratan2 angle in V0. For rcos/rsin results, (x*11 << 14) >> 12 equals
            // x*44, so angle 0 gives x velocity 180224 and y velocity 0.
            void AimAt(uint cosReturn, uint sinReturn)
            {
                c.S0 = (uint)((int)(c.V0 << 16) >> 16);
                c.A0 = c.S0;
                c.RA = cosReturn;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = (uint)((int)(c.V0 * 11u << 14) >> 12);
                a.WriteU32(c.S2 + 8u, c.V1);
                c.RA = sinReturn;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)((int)(c.V0 * 11u << 14) >> 12);
                a.WriteU32(c.S2 + 12u, c.V1);
            }

            // Each call scales velocity by 1 - 2^-shift per axis; with shift 3, 524288 becomes
            // 458752. Arithmetic shifts round toward negative infinity, so 7 with shift 3 never
            // shrinks while -1 goes to 0. The method also decrements the timer at +128 and leaves
            // timer << 16 in V0, which is zero only when the low 16 bits are zero. Callers branch
            // on that.
            void Brake(int shiftX, int shiftY)
            {
                c.V0 = a.ReadU32(c.S2 + 8u);
                c.V1 = a.ReadU32(c.S2 + 12u);
                c.V0 = c.V0 - (uint)((int)c.V0 >> shiftX);
                c.A0 = (uint)((int)c.V1 >> shiftY);
                a.WriteU32(c.S2 + 8u, c.V0);
                c.V1 = c.V1 - c.A0;
                a.WriteU32(c.S2 + 12u, c.V1);
                c.V0 = a.ReadU16(c.S2 + 128u) - 1u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
            }

            void Init()
            {
                c.A0 = 2149056512u + 2804u;
                c.RA = 2149414112u;
                TE4_InitializeEntity(c, m);
                // Step 2 is Idle.
                SetStep(2u, 2149414120u);
                LeaveLargeFrame();
            }

            void Idle()
            {
                Animate(9468u, c.S2, 2149414144u);
                c.RA = 2149414152u;
                TE4_GetDistanceToPlayerX(c, m);
                // A distance result below 128 starts circling (step 3).
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    ToStep3();
                    return;
                }

                LeaveLargeFrame();
            }

            void Orbit()
            {
                // The 192-frame timer is set once, on the first frame of this step.
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 192u;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                Animate(9468u, c.S2, 2149414220u);
                Move(2149414228u);
                c.RA = 2149414236u;
                // Bit 0 of this call's result sets the facing flag at +20 on every frame.
                Dispatcher.Call(c, m, 2149329708u);
                // +138 is an orbit angle. The target sits cos*80/4096 away in x and -|sin*80/4096|
                // in y from the point at base+11914/11918, so it never has a larger y than that
                // point. The angle advances by 8 per frame, completing 4096 in 512 frames.
                c.S0 = (uint)(short)a.ReadU16(c.S2 + 138u);
                c.S3 = c.V0 & 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.S3);
                c.A0 = c.S0;
                c.RA = 2149414256u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 * 80u;
                c.S1 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 2149414280u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 * 80u;
                c.S0 = (uint)((int)c.V1 >> 12);
                if ((int)c.S0 > 0)
                {
                    c.S0 = 0u - c.S0;
                }

                c.V0 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                c.V1 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.S1 = c.S1 + c.V0;
                c.S0 = c.S0 + c.V1;
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 2149414352u;
                SoTN_main.ratan2(c, m);
                c.S0 = (uint)((int)(c.V0 << 16) >> 16);
                c.A0 = c.S0;
                c.RA = 2149414368u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Speed toward the orbit target is fixed at cos*16 (4096 gives 65536), whatever
                // the distance.
                c.V0 = (uint)((int)(c.V0 << 16) >> 12);
                a.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149414388u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)(c.V0 << 16) >> 12);
                a.WriteU32(c.S2 + 12u, c.V0);
                c.V1 = a.ReadU16(c.S2 + 138u) + 8u;
                a.WriteU16(c.S2 + 138u, (ushort)c.V1);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V1 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                c.S3 = a.ReadU16(2147942400u + 11932u);
                c.A0 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                c.S1 = c.V1 - c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.S0 = c.A0 - c.V0;
                // These checks run only when the halfword at base+11932 differs from the facing
                // flag. Bit 1024 of the word at base+10720, together with |dx| < 64 and |dy| < 32,
                // requests step 8. Any of bits 6144, with dy + 12 below 80 as unsigned (dy from
                // -12 to 67), requests step 9. Both SetStep calls can happen in one frame, with
                // step 9's coming later.
                if (c.S3 != c.V1)
                {
                    c.S4 = a.ReadU32(2147942400u + 10720u);
                    c.V0 = c.S4 & 1024u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = (int)c.S1 >= 0 ? c.S1 : 0u - c.S1;
                        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = (int)c.S0 >= 0 ? c.S0 : 0u - c.S0;
                            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.S4 & 6144u;
                                SetStep(8u, 2149414544u);
                            }
                        }
                    }

                    c.V0 = c.S4 & 6144u;
                    c.S0 = c.S0 + 12u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)(c.S0 < 80u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            SetStep(9u, 2149414576u);
                        }
                    }
                }

                // SetStep above does not leave, so this timer check still runs in the same frame.
                // When the 192 frames run out, the object goes to step 5 if the facing flag equals
                // the base+11932 halfword, and to step 4 otherwise.
                c.V0 = a.ReadU16(c.S2 + 128u) - 1u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    LeaveLargeFrame();
                    return;
                }

                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 == c.S3)
                {
                    ToStep5();
                    return;
                }

                SetStep(4u, 2149414628u);
                LeaveLargeFrame();
            }

            void Recoil()
            {
                c.V0 = a.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.RA = 2149414660u;
                    Dispatcher.Call(c, m, 2149329708u);
                    c.V0 = c.V0 & 1u;
                    a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    // The x velocity is +524288 or -524288 depending on facing. In step 9 it is
                    // replaced by a straight y velocity of -262144. Braking then lasts 32 frames,
                    // by 1/8 in x and 1/16 in y, before step 3.
                    c.V0 = a.ReadU16(c.S2 + 20u) != 0u ? 524288u : 4294443008u;
                    a.WriteU32(c.S2 + 8u, c.V0);
                    c.V1 = a.ReadU16(c.S2 + 44u);
                    c.V0 = 4294705152u;
                    if (c.V1 == 9u)
                    {
                        a.WriteU32(c.S2 + 8u, 0u);
                        a.WriteU32(c.S2 + 12u, c.V0);
                    }

                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V1 = 32u;
                    a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                Animate(9468u, c.S2, 2149414752u);
                Move(2149414760u);
                Brake(3, 4);
                if (c.V0 != 0u)
                {
                    LeaveLargeFrame();
                    return;
                }

                ToStep3();
            }

            void Dive()
            {
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 != 1u)
                {
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0)
                        {
                            LeaveLargeFrame();
                            return;
                        }

                        Glide();
                        return;
                    }

                    if (c.V1 != 0u)
                    {
                        LeaveLargeFrame();
                        return;
                    }

                    c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                    c.V1 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                    c.V0 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                    c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                    // Aims from 24 units past the object's y toward the point at base+11914/11918.
                    c.A0 = c.V0 - (c.A0 + 24u);
                    c.A1 = c.V1 - c.A1;
                    c.RA = 2149414924u;
                    SoTN_main.ratan2(c, m);
                    AimAt(2149414940u, 2149414976u);
                    c.V1 = a.ReadU32(c.S2 + 8u);
                    c.V0 = 80u;
                    // The timer is 80, and facing is 0 when moving toward positive x, the opposite
                    // of the convention in Seek.
                    a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                    if ((int)c.V1 > 0)
                    {
                        a.WriteU16(c.S2 + 20u, (ushort)0);
                    }
                    else
                    {
                        c.V0 = 1u;
                        a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    }

                    c.V0 = a.ReadU16(c.S2 + 46u) + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                Animate(9468u, c.S2, 2149415068u);
                Move(2149415076u);
                c.A0 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.S1 = c.A0 - c.V1;
                c.V0 = c.V0 + 24u;
                c.V1 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                c.A0 = a.ReadU32(c.S2 + 8u);
                c.S0 = c.V1 - c.V0;
                // S1 and S0 become how far the tracked point lies behind the direction of travel,
                // measured in x with a 4-unit bias and in y from y+24. A positive value means the
                // point has been passed.
                c.S1 = (int)c.A0 > 0 ? 0u - (c.S1 - 4u) : c.S1 + 4u;
                c.V0 = a.ReadU32(c.S2 + 12u);
                if ((int)c.V0 > 0)
                {
                    c.S0 = 0u - c.S0;
                }

                c.V0 = (uint)(short)a.ReadU16(c.S2 + 128u);
                c.V1 = c.V0;
                // A zero timer is only stepped down to -1 here. Otherwise, overshooting by 33 or
                // more on either axis switches to braking (sub-step 2) with a 64-frame timer.
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = (uint)((int)c.S1 < 33 ? 1 : 0);
                    c.V1 = 64u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)((int)c.S0 < 33 ? 1 : 0);
                    }

                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S2 + 46u);
                        a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    }
                }

                if ((int)c.S0 < 0)
                {
                    c.S0 = 0u - c.S0;
                }

                c.V0 = (uint)((int)c.S0 < 6 ? 1 : 0);
                if ((int)c.S1 < 0)
                {
                    c.S1 = 0u - c.S1;
                }

                uint closeY = c.V0;
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                // Only when |S0| < 6 and |S1| < 4 together does the object move to step 6.
                if (closeY != 0u && c.V0 != 0u)
                {
                    SetStep(6u, 2149415276u);
                }

                LeaveLargeFrame();
            }

            void Glide()
            {
                Animate(9468u, c.S2, 2149415300u);
                Move(2149415308u);
                // Brakes by 1/16 on both axes until the 64-frame timer ends, then goes to step 3.
                Brake(4, 4);
                if (c.V0 != 0u)
                {
                    LeaveLargeFrame();
                    return;
                }

                ToStep3();
            }

            void Sweep()
            {
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 != 1u)
                {
                    if (c.V0 == 0u)
                    {
                        c.V0 = 3u;
                        if (c.V1 == 2u)
                        {
                            Approach();
                            return;
                        }

                        if (c.V1 != c.V0)
                        {
                            LeaveLargeFrame();
                            return;
                        }

                        Hover();
                        return;
                    }

                    if (c.V1 != 0u)
                    {
                        LeaveLargeFrame();
                        return;
                    }

                    c.V0 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                    c.S1 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                    c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                    c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                    // Aims at the point 80 units toward negative y from the tracked point and
                    // starts a 512-frame timer.
                    c.S0 = c.V0 - 80u;
                    c.A0 = c.S0 - c.A0;
                    c.A1 = c.S1 - c.A1;
                    c.RA = 2149415480u;
                    SoTN_main.ratan2(c, m);
                    AimAt(2149415496u, 2149415532u);
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V1 = 512u;
                    a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                Animate(9468u, c.S2, 2149415596u);
                Move(2149415604u);
                c.V0 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.V0 - c.V1;
                // dx is taken along the facing direction, negated when +20 is 0. Once it turns
                // positive, the object moves on to sub-step 2.
                if (c.A0 == 0u)
                {
                    c.S1 = 0u - c.S1;
                }

                if ((int)c.S1 > 0)
                {
                    NextSubStep();
                    return;
                }

                CountDown();
            }

            void Approach()
            {
                c.S1 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                c.V0 = (uint)(short)a.ReadU16(2147942400u + 11918u);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.S0 = c.V0 - 24u;
                // Re-aims at 64 units before the tracked point on the facing side and 24 toward
                // negative y, then hovers.
                c.S1 = c.V1 != 0u ? c.S1 - 64u : c.S1 + 64u;
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 2149415776u;
                SoTN_main.ratan2(c, m);
                AimAt(2149415792u, 2149415828u);
                c.V0 = a.ReadU16(c.S2 + 46u) + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                Hover();
            }

            void Hover()
            {
                Animate(9468u, c.S2, 2149415884u);
                Move(2149415892u);
                c.V0 = (uint)(short)a.ReadU16(2147942400u + 11914u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.V0 - c.V1;
                if (c.A0 == 0u)
                {
                    c.S1 = 0u - c.S1;
                }

                // The object keeps hovering while the point is less than 65 units past it along
                // facing. Farther than that, it switches to step 5.
                c.V0 = (uint)((int)c.S1 < 65 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    CountDown();
                    return;
                }

                ToStep5();
            }

            void Grab()
            {
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 != 0u)
                {
                    if (c.V1 != c.V0)
                    {
                        LeaveLargeFrame();
                        return;
                    }

                    Hold();
                    return;
                }

                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S0 = 2147942400u + 11912u;
                // The x offset from the tracked point is +8 when facing and -8 otherwise. It is
                // doubled to ±16 when the halfword at base+11912+20 differs from the facing flag.
                // The y offset is -24.
                c.V0 = c.V0 != 0u ? 8u : 4294967288u;
                a.WriteU16(c.S2 + 140u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V1 != c.V0)
                {
                    c.V0 = (uint)a.ReadU16(c.S2 + 140u) << 1;
                    a.WriteU16(c.S2 + 140u, (ushort)c.V0);
                }

                // Any bit of the word at base+10720 under mask 1103364096|247 requests step 3. The
                // setup below runs regardless.
                c.V1 = 1103364096u;
                c.V0 = 4294967272u;
                a.WriteU16(c.S2 + 142u, (ushort)c.V0);
                c.V0 = a.ReadU32(2147942400u + 10720u);
                c.V1 = c.V1 | 247u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    SetStep(3u, 2149416156u);
                }

                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 32u;
                a.WriteU16(c.S2 + 60u, (ushort)0);
                // +136 allows 32 changes before step 7.
                a.WriteU16(c.S2 + 136u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                Hold();
            }

            void Hold()
            {
                Animate(9468u, c.S2, 2149416196u);
                c.V1 = a.ReadU16(c.S2 + 140u);
                c.A0 = a.ReadU16(c.S2 + 142u);
                // Each frame the position is pinned to the tracked point plus the offsets,
                // ignoring velocity.
                c.V0 = a.ReadU16(2147942400u + 11914u) + c.V1;
                a.WriteU16(c.S2 + 2u, (ushort)c.V0);
                // When the low 4 bits of the word at 2147745792-14252 are zero (every 16th value),
                // a kind-79 child is created, provided allocation succeeds.
                c.V1 = a.ReadU32(2147745792u - 14252u) & 15u;
                c.V0 = a.ReadU16(2147942400u + 11918u) + c.A0;
                a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                if (c.V1 == 0u)
                {
                    c.A0 = 2148007936u - 11512u;
                    c.A1 = 2148007936u - 5496u;
                    c.RA = 2149416276u;
                    TE4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 79u;
                    if (c.S0 != 0u)
                    {
                        c.A1 = c.S0;
                        c.RA = 2149416296u;
                        TE4_CreateEntityFromCurrentEntity(c, m);
                    }
                }

                c.V0 = a.ReadU32(2147745792u - 14252u);
                c.V1 = 1u;
                c.At = 2147942400u;
                // base+10672 gets 1 on every held frame. base+10664 gets 0 when that counter is
                // even, and a random pick of 128 or 32 when it is odd.
                a.WriteU32(c.At + 10672u, c.V1);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.RA = 2149416336u;
                    Random_te4(c, m);
                    c.V0 = (c.V0 & 1u) != 0u ? 128u : 32u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 10664u, c.V0);
                }
                else
                {
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 10664u, 0u);
                }

                c.V0 = a.ReadU16(2148073472u + 28480u);
                c.V1 = a.ReadU32(c.S2 + 132u);
                // The top 4 bits of the halfword at 2148073472+28480 are compared with last
                // frame's value at +132. Each change uses up one count in +136, and reaching 0
                // requests step 7. +132 is refreshed every frame.
                c.S3 = c.V0 & 61440u;
                if (c.S3 != c.V1)
                {
                    c.V0 = a.ReadU16(c.S2 + 136u) - 1u;
                    a.WriteU16(c.S2 + 136u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0u)
                    {
                        c.V1 = 1103364096u;
                        SetStep(7u, 2149416452u);
                    }
                }

                c.V1 = 1103364096u;
                a.WriteU32(c.S2 + 132u, c.S3);
                c.V0 = a.ReadU32(2147942400u + 10720u);
                c.V1 = c.V1 | 247u;
                c.V0 = c.V0 & c.V1;
                // The same mask as in Grab also requests step 7.
                if (c.V0 != 0u)
                {
                    SetStep(7u, 2149416492u);
                }

                LeaveLargeFrame();
            }

            void Jump()
            {
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 != 1u)
                {
                    if (c.V0 == 0u)
                    {
                        c.V0 = 3u;
                        if (c.V1 == 2u)
                        {
                            Turn();
                            return;
                        }

                        if (c.V1 != c.V0)
                        {
                            LeaveLargeFrame();
                            return;
                        }

                        Land();
                        return;
                    }

                    if (c.V1 != 0u)
                    {
                        LeaveLargeFrame();
                        return;
                    }

                    c.RA = 2149416576u;
                    Dispatcher.Call(c, m, 2149329708u);
                    c.V0 = c.V0 & 1u;
                    a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    // x velocity is ±262144 from bit 0 and y velocity is -163840, with a 48-frame
                    // timer. Braking is by 1/8 on both axes.
                    c.V0 = a.ReadU16(c.S2 + 20u) != 0u ? 262144u : 4294705152u;
                    a.WriteU32(c.S2 + 8u, c.V0);
                    c.V0 = 4294770688u | 32768u;
                    a.WriteU32(c.S2 + 12u, c.V0);
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V1 = 48u;
                    a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                // Once the timer is below 40, 3 is written to +60 on every frame.
                bool nearEnd = (short)a.ReadU16(c.S2 + 128u) < 40;
                c.V0 = 3u;
                if (nearEnd)
                {
                    a.WriteU16(c.S2 + 60u, (ushort)c.V0);
                }

                Animate(9468u, c.S2, 2149416680u);
                Move(2149416688u);
                Brake(3, 3);
                if (c.V0 != 0u)
                {
                    LeaveLargeFrame();
                    return;
                }

                NextSubStep();
            }

            void Turn()
            {
                c.RA = 2149416772u;
                Dispatcher.Call(c, m, 2149329708u);
                // Facing becomes the inverse of bit 0. x velocity is -163840 when facing is 1 and
                // 163840 otherwise, while y velocity keeps whatever braking left.
                c.V0 = (c.V0 & 1u) ^ 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 20u) != 0u ? 4294770688u : 131072u;
                c.V0 = c.V0 | 32768u;
                a.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 46u) + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                Land();
            }

            void Land()
            {
                Animate(9468u, c.S2, 2149416844u);
                Move(2149416852u);
                c.RA = 2149416860u;
                TE4_GetDistanceToPlayerX(c, m);
                // The object keeps landing while the distance result is below 97, and goes to step
                // 3 otherwise.
                c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    LeaveLargeFrame();
                    return;
                }

                ToStep3();
            }

            void Fall()
            {
                c.V1 = a.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 != 0u)
                {
                    if (c.V1 != c.V0)
                    {
                        LeaveLargeFrame();
                        return;
                    }
                }
                else
                {
                    // On entry +25 is set to 4, +60 is cleared, velocity is zeroed and the timer
                    // is set to 48.
                    c.V0 = 4u;
                    a.WriteU8(c.S2 + 25u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V1 = 48u;
                    a.WriteU16(c.S2 + 60u, (ushort)0);
                    a.WriteU32(c.S2 + 8u, 0u);
                    a.WriteU32(c.S2 + 12u, 0u);
                    a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }

                Animate(9468u, c.S2, 2149416976u);
                // +30 grows by 64 per frame, 3072 over the 48 frames.
                c.V0 = a.ReadU16(c.S2 + 30u) + 64u;
                a.WriteU16(c.S2 + 30u, (ushort)c.V0);
                Move(2149416996u);
                // The 2048 added here comes after Move, so it takes effect next frame. After 48
                // frames y velocity is 98304.
                c.V0 = a.ReadU32(c.S2 + 12u) + 2048u;
                c.V1 = a.ReadU16(c.S2 + 128u) - 1u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                a.WriteU32(c.S2 + 12u, c.V0);
                // At timer 0 a kind-2 child marked with +48 = 1 is spawned as in Drift, and the
                // object is destroyed whatever the allocation result.
                if (c.V1 == 0u)
                {
                    c.A0 = 2148007936u - 11512u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149417044u;
                    TE4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 2u;
                    if (c.S0 != 0u)
                    {
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149417068u;
                        TE4_CreateEntityFromEntity(c, m);
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    }

                    c.A0 = c.S2;
                    c.RA = 2149417084u;
                    TE4_DestroyEntity(c, m);
                }

                LeaveLargeFrame();
            }
        }
#endif
    }
}
