using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using RuntimeMem = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_te4
    {
        /// <summary>
        /// Moves the signed 16-bit value at A0 one step of A2 toward A1. V0 is 1 once the value
        /// lands on A1, else 0. Arrival needs the distance to be strictly below A2, so a step of
        /// zero or less never reports it. Example: 10 toward 0 by 4 gives 6, then 2, then a snap to
        /// 0 with V0 = 1. From 4 by 4 it writes 0 but returns 0, and only the next call returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_StepTowards(CpuContext c, RuntimeMem m)
        {
            var ram = (PSMemory)m;

            // Load signed current value from *a0
            c.V1 = (uint)(short)(ram.ReadU16(c.A0));

            // Small stack frame, no register saves needed for this function.
            c.SP -= 0x10;

            c.V0 = c.V1 - c.A1;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }

            c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);

            if (c.V0 == 0)
            {
                c.A3 = c.V1;
            }
            else
            {
                c.A3 = c.V1;

                // Distance within threshold -> snap directly to target and return success.
                ram.WriteU16(c.A0, (ushort)(c.A1));
                c.V0 = 0x00000001u;
                goto L_Done;
            }

            // If target < current, step downward: newV0 = current - A2
            c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A3 - c.A2;
            }
            else
            {
                c.V0 = c.A3 - c.A2;
                ram.WriteU16(c.A0, (ushort)c.V0);
            }

            // Reads the value again after a possible downward write. A step is only taken when the
            // distance is at least A2, so the value cannot pass the target, and at most one of the
            // two writes happens per call.
            c.V0 = (uint)(short)(ram.ReadU16(c.A0));
            c.V1 = c.V0;

            // If signed current < target, step upward: newV0 = currentV1 + A2
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + c.A2;
            }
            else
            {
                c.V0 = c.V1 + c.A2;
                ram.WriteU16(c.A0, (ushort)(c.V0));
            }

            // Target not reached yet.
            c.V0 = 0x00000000u;

        L_Done:
            c.SP += 0x10;
        }

#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        /// <summary>
        /// Per-frame update for one enemy. The step is the halfword at +0x2C and the sub-step is at
        /// +0x2E; func_801C3650 is called with A0 = the next step's number wherever the step
        /// changes. Steps are: 0 setup, 1 shared update only, 2 wait for range, 3 pick a point and
        /// chase it, 4 a five-part table sequence, 5 a decaying dash, 6 removal, 0xFF debug. Any
        /// other value only runs the shared update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D152C(CpuContext c, RuntimeMem m)
        {
            var ram = (PSMemory)m;

            // S0–S4 and RA are restored at L_Exit.
            c.SP -= 0x28;
            ram.WriteU32(c.SP + 0x0018, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 0x0024, c.RA);
            ram.WriteU32(c.SP + 0x0020, c.S4);
            ram.WriteU32(c.SP + 0x001C, c.S3);
            ram.WriteU32(c.SP + 0x0014, c.S1);
            ram.WriteU32(c.SP + 0x0010, c.S0);

            c.V0 = ram.ReadU32(c.S2 + 0x00000034);
            c.V0 = (c.V0 & 0x00000100);

            // Flag 0x100 in the flags word at +0x34 sends the entity to step 6 unless it is
            // already there. The same flag also skips the movement block at L_Update.
            if (c.V0 == 0)
            {
                c.V0 = 0x00000006;
            }
            else
            {
                c.V0 = 0x00000006;
                c.V1 = ram.ReadU16(c.S2 + 0x0000002C);
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x00000004;
                    goto L_SelectStep;
                }
                c.V0 = 0x00000004;
                c.A0 = 0x00000006;
                c.RA = 0x801D1578;
                func_801C3650(c, m);
            }
            // Read again because the call above may have changed the step.
            c.V1 = ram.ReadU16(c.S2 + 0x0000002C);
            c.V0 = 0x00000004;

        L_SelectStep:
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x00000005 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 0x00000005 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x00000002;
                }
                else
                {
                    c.A0 = 0x00000002;
                    if (c.V1 == c.A0)
                    {
                        c.V0 = (uint)((int)c.V1 < 0x00000003 ? 1 : 0);
                        goto L_Step2;
                    }
                    c.V0 = (uint)((int)c.V1 < 0x00000003 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        goto L_Step3;
                    }
                    if (c.V1 != 0)
                    {
                        goto L_Update;
                    }
                    goto L_Init;
                }
                c.V0 = 0x00000006;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 0x00000006 ? 1 : 0);
                    goto L_Step6;
                }
                c.V0 = (uint)((int)c.V1 < 0x00000006 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x000000FF;
                    goto L_Step5;
                }
                c.V0 = 0x000000FF;
                if (c.V1 != c.V0)
                {
                    goto L_Update;
                }
                goto L_StepDebug;

            L_Init:
                c.A0 = 0x80180000;
                // Setup data at 0x80180A40.
                c.A0 = c.A0 + 0x00000A40;
                c.RA = 0x801D15E4;
                TE4_InitializeEntity(c, m);
                c.A0 = 0x00000001;
                c.V0 = 0x00000001;
                ram.WriteU16(c.S2 + 0x00000056, (ushort)(c.V0));
                c.V0 = 0x0000000B;
                ram.WriteU16(c.S2 + 0x00000012, (ushort)(c.V0));
                // Calls the function whose address is stored at 0x8003C6B4 with A0 = 1 and A1 = 1.
                // Its result is used as a signed 16-bit index.
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x0000394C);
                c.A1 = 0x00000001;
                c.RA = 0x801D160C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 0x00000010;
                c.A3 = (uint)((int)c.V0 >> 0x00000010);
                // A result of -1 means no index; the entity is removed and the rest of the frame
                // is skipped.
                c.V0 = 0xFFFFFFFF;
                if (c.A3 != c.V0)
                {
                    c.V0 = c.A3 << 0x00000001;
                }
                else
                {
                    c.V0 = c.A3 << 0x00000001;
                    c.A0 = c.S2;
                    c.RA = 0x801D1628;
                    TE4_DestroyEntity(c, m);
                    goto L_Exit;
                }
                // Computes index times 52 (0x34): 3x, then <<2 gives 12x, +x gives 13x, <<2 gives
                // 52x. Index 2 gives 0x80086A9C + 104 = 0x80086B04, the record kept at +0x7C.
                c.V0 = c.V0 + c.A3;
                c.V0 = c.V0 << 0x00000002;
                c.V0 = c.V0 + c.A3;
                c.V0 = c.V0 << 0x00000002;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x00006A9C;
                c.A2 = c.V0 + c.V1;
                // The two children go in the two 0xBC-byte slots that follow this entity, at +0xBC
                // and +0x178.
                c.A0 = 0x0000003B;
                c.A1 = c.S2 + 0x000000BC;
                c.V0 = ram.ReadU32(c.S2 + 0x00000034);
                c.V1 = 0x00800000;
                ram.WriteU32(c.S2 + 0x00000064, c.A3);
                ram.WriteU32(c.S2 + 0x0000007C, c.A2);
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S2 + 0x00000034, c.V0);
                c.V0 = 0x00000002;
                ram.WriteU8(c.A2 + 0x0000000D, (byte)(c.V0));
                ram.WriteU8(c.A2 + 0x0000000C, (byte)(c.V0));
                c.V0 = 0x000000C0;
                ram.WriteU8(c.A2 + 0x00000006, (byte)(c.V0));
                ram.WriteU8(c.A2 + 0x00000005, (byte)(c.V0));
                ram.WriteU8(c.A2 + 0x00000004, (byte)(c.V0));
                c.V0 = 0x000000C0;
                ram.WriteU16(c.A2 + 0x00000026, (ushort)(c.V0));
                c.V0 = 0x0000000A;
                ram.WriteU16(c.A2 + 0x00000032, (ushort)(c.V0));
                c.RA = 0x801D169C;
                TE4_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 0x0000003C;
                c.V0 = ram.ReadU16(c.S2 + 0x00000024);
                c.A1 = c.S2 + 0x00000178;
                c.V0 = c.V0 - 0x00000001;
                // +0xE0 is the first child's +0x24 (0xBC + 0x24) and is set one below this
                // entity's +0x24 after that child is created. +0x19C (0x178 + 0x24) gets one above
                // it for the second child.
                ram.WriteU16(c.S2 + 0x000000E0, (ushort)(c.V0));
                c.RA = 0x801D16B4;
                TE4_CreateEntityFromCurrentEntity(c, m);
                c.V0 = ram.ReadU16(c.S2 + 0x00000024);
                c.A0 = 0x00000002;
                c.V0 = c.V0 + 0x00000001;
                ram.WriteU16(c.S2 + 0x0000019C, (ushort)(c.V0));
                c.RA = 0x801D16C8;
                func_801C3650(c, m);
                goto L_Update;

            L_Step2:
                c.RA = 0x801D16D8;
                // Waits until the distance is under 80, then sets the radius at +0xA2 to 0x20 and
                // enters step 3.
                TE4_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 0x00000050 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000020;
                    goto L_Update;
                }
                c.V0 = 0x00000020;
                ram.WriteU16(c.S2 + 0x000000A2, (ushort)(c.V0));
                goto L_SetStep3;

            // Sub-step 0 picks 1 to 4 chase legs into +0x94 and falls into sub-step 1. Sub-step 1
            // picks a new point and turn rate, 2 turns, 3 chases, and other values only run the
            // shared update.
            L_Step3:
                c.V1 = ram.ReadU16(c.S2 + 0x0000002E);
                c.V0 = 0x00000001;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 0x00000002 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 0x00000002 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_Update;
                        }
                    }
                    else
                    {
                        if (c.V1 == c.A0)
                        {
                            c.V0 = 0x00000003;
                            goto L_Step3Turn;
                        }
                        c.V0 = 0x00000003;
                        if (c.V1 != c.V0)
                        {
                            goto L_Update;
                        }
                        goto L_Step3Chase;
                    }

                    c.RA = 0x801D1734;
                    Random_te4(c, m);
                    c.V0 = c.V0 & 0x00000003;
                    c.V1 = ram.ReadU16(c.S2 + 0x0000002E);
                    c.V0 = c.V0 + 0x00000001;
                    ram.WriteU16(c.S2 + 0x00000094, (ushort)(c.V0));
                    ram.WriteU16(c.S2 + 0x00000084, (ushort)(0));
                    c.V1 = c.V1 + 0x00000001;
                    ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V1));
                }
                c.RA = 0x801D1758;
                Random_te4(c, m);
                // The angle is the random value times 4 plus 0x200. rcos and rsin use a 4096
                // scale, so each offset is (v * 96) >> 12, at most 96 either way.
                c.V0 = c.V0 << 0x00000002;
                c.S1 = c.V0 + 0x00000200;
                c.A0 = c.S1;
                c.RA = 0x801D1768;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 0x00000001;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 0x00000005;
                c.S4 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S1;
                c.RA = 0x801D1780;
                SoTN_main.rsin(c, m);

                // S4 = ((cos * 3) << 5) >> 12
                {
                    long prod = (long)(int)c.S4 * (long)(int)c.S4;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V1 = c.V0 << 0x00000001;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 0x00000005;
                // Takes the first square out of LO before the second product overwrites it.
                c.A1 = c.LO;
                c.V1 = 0 - c.V1;
                c.S3 = (uint)((int)c.V1 >> 12);

                // S3 = negated form of ((sin * 3) << 5) >> 12
                {
                    long prod = (long)(int)c.S3 * (long)(int)c.S3;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                // The chosen point is the halfwords at 0x80072E8A and 0x80072E8E plus the offset,
                // stored at +0x08 and +0x0A of the record at +0x7C.
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x00002E8A);
                c.A2 = ram.ReadU32(c.S2 + 0x0000007C);
                c.V0 = c.V0 + c.S4;
                ram.WriteU16(c.A2 + 0x00000008, (ushort)(c.V0));
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x00002E8E);
                c.V0 = c.V0 + c.S3;
                ram.WriteU16(c.A2 + 0x0000000A, (ushort)(c.V0));
                c.A0 = c.LO;
                c.A0 = c.A1 + c.A0;
                c.RA = 0x801D17D4;
                SoTN_main.SquareRoot0(c, m);

                // The offset's length, given S4's sign, becomes the turn-rate target at +0x9C.
                // +0x80 = 0x80 caps the chase at 128 calls.
                if ((int)c.S4 >= 0)
                {
                    c.S0 = c.V0;
                }
                else
                {
                    c.S0 = c.V0;
                    c.S0 = 0 - c.S0;
                }
                c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
                c.V1 = 0x00000080;
                ram.WriteU16(c.S2 + 0x0000009C, (ushort)(c.S0));
                ram.WriteU16(c.S2 + 0x00000080, (ushort)(c.V1));
                c.V0 = c.V0 + 0x00000001;
                ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V0));

            // Turns +0x9E toward +0x9C at 4 per call, then starts the chase.
            L_Step3Turn:
                c.A0 = c.S2 + 0x0000009E;
                c.A1 = (uint)(short)(ram.ReadU16(c.S2 + 0x0000009C));
                c.A2 = 0x00000004;
                c.RA = 0x801D1808;
                TE4_StepTowards(c, m);
                if (c.V0 == 0)
                {
                    goto L_Update;
                }
                c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
                c.V0 = c.V0 + 0x00000001;
                goto L_StoreSubStep;

            L_Step3Chase:
                c.RA = 0x801D1824;
                func_801C2B70(c, m);
                // When the 128-call budget runs out, goes back to sub-step 1 for a new point.
                c.V0 = ram.ReadU16(c.S2 + 0x00000080);
                c.V0 = c.V0 - 0x00000001;
                ram.WriteU16(c.S2 + 0x00000080, (ushort)(c.V0));
                c.V0 = c.V0 << 0x00000010;
                if (c.V0 != 0)
                {
                    c.V0 = 0x00000001;
                }
                else
                {
                    c.V0 = 0x00000001;
                    ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V0));
                }
                c.A2 = ram.ReadU32(c.S2 + 0x0000007C);
                // dx and dy use the upper halfwords of the 32-bit positions at +0x00 and +0x04.
                c.V0 = (uint)(short)(ram.ReadU16(c.S2 + 0x00000002));
                c.V1 = (uint)(short)(ram.ReadU16(c.A2 + 0x00000008));
                c.S4 = c.V1 - c.V0;
                {
                    long prod = (long)(int)c.S4 * (long)(int)c.S4;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V1 = (uint)(short)(ram.ReadU16(c.A2 + 0x0000000A));
                c.V0 = (uint)(short)(ram.ReadU16(c.S2 + 0x00000006));
                c.A1 = c.LO;
                c.S3 = c.V1 - c.V0;
                {
                    long prod = (long)(int)c.S3 * (long)(int)c.S3;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.A0 = c.LO;
                c.A0 = c.A1 + c.A0;
                c.RA = 0x801D1880;
                SoTN_main.SquareRoot0(c, m);
                // Speed is twice the distance, capped at 48.
                c.S0 = c.V0 << 0x00000001;
                c.V0 = (uint)((int)c.S0 < 0x00000031 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = c.S3;
                }
                else
                {
                    c.A0 = c.S3;
                    c.S0 = 0x00000030;
                }
                c.A1 = c.S4;
                c.RA = 0x801D189C;
                SoTN_main.ratan2(c, m);
                c.S1 = c.V0;
                c.A0 = c.S1;
                c.RA = 0x801D18A8;
                SoTN_main.rcos(c, m);
                {
                    // Velocity is speed times rcos/rsin of ratan2(dy, dx). Straight along x at the
                    // cap, vx = 48 * 4096 = 0x30000.
                    long prod = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.A0 = c.S1;
                c.V0 = c.LO;
                ram.WriteU32(c.S2 + 0x00000008, (c.V0));
                c.RA = 0x801D18BC;
                SoTN_main.rsin(c, m);
                {
                    long prod = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V0 = c.LO;
                ram.WriteU32(c.S2 + 0x0000000C, (c.V0));
                // Below speed 6 the leg ends: back to sub-step 1 with one fewer leg in +0x94, and
                // after the last leg, step 4.
                c.V0 = (uint)((int)c.S0 < 0x00000006 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 0x00000001;
                }
                else
                {
                    c.V1 = 0x00000001;
                    c.V0 = ram.ReadU16(c.S2 + 0x00000094);
                    ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V1));
                    c.V0 = c.V0 - 0x00000001;
                    ram.WriteU16(c.S2 + 0x00000094, (ushort)(c.V0));
                    c.V0 = c.V0 << 0x00000010;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x00000004;
                        c.RA = 0x801D18F8;
                        func_801C3650(c, m);
                    }
                }

                // The turn rate eases toward the speed, negated when dx < 0. The negation comes
                // after the velocity writes, so those use the magnitude.
                if ((int)c.S4 >= 0)
                {
                    c.A0 = c.S2 + 0x0000009E;
                }
                else
                {
                    c.A0 = c.S2 + 0x0000009E;
                    c.S0 = 0 - c.S0;
                }
                c.A1 = c.S0;
                c.A2 = 0x00000004;
                c.RA = 0x801D1910;
                TE4_StepTowards(c, m);
                // Either of the low two bits of the byte at +0x48 switches to step 5 after this
                // call's movement.
                c.V0 = ram.ReadU8(c.S2 + 0x00000048);
                c.V0 = (c.V0 & 0x00000003);
                if (c.V0 == 0)
                {
                    goto L_Update;
                }
                c.A0 = 0x00000005;
                c.RA = 0x801D192C;
                func_801C3650(c, m);
                goto L_Update;
            }

            // Step 4 dispatches on the sub-step through the word table at 0x801BDE1C. The unsigned
            // compare sends sub-steps 5 and up to the shared update.
            c.V1 = ram.ReadU16(c.S2 + 0x0000002E);
            c.V0 = (c.V1 < 0x00000005u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 0x00000002;
                goto L_Update;
            }
            c.V0 = c.V1 << 0x00000002;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At - 0x000021E4);
            // Table-dispatched jump address.
            uint caseAddr = c.V0;

            if (caseAddr <= 0x801D1994u)
            {
                if (caseAddr == 0x801D1960u)
                {
                    goto L_Step4Case0;
                }
                if (caseAddr == 0x801D1994u)
                {
                    goto L_Step4Case1;
                }
            }
            else
            {
                if (caseAddr == 0x801D1A0Cu)
                {
                    goto L_Step4Case2;
                }
                if (caseAddr == 0x801D1A54u)
                {
                    goto L_Step4Case3;
                }
                if (caseAddr == 0x801D1A8Cu)
                {
                    goto L_Step4Case4;
                }
            }

            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;

        // Sub-step 0 sets +0x86 to 1, clears velocity and eases the turn rate to 0x80 at 4 per
        // call while +0x196 spins.
        L_Step4Case0:
            c.A0 = c.S2 + 0x0000009E;
            c.A1 = 0x00000080;
            c.A2 = 0x00000004;
            c.V0 = 0x00000001;
            ram.WriteU8(c.S2 + 0x00000086, (byte)(c.V0));
            ram.WriteU32(c.S2 + 0x00000008, (0));
            ram.WriteU32(c.S2 + 0x0000000C, (0));
            c.RA = 0x801D1980;
            TE4_StepTowards(c, m);
            if (c.V0 == 0)
            {
                goto L_Step4Spin;
            }
            c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
            c.V0 = c.V0 + 0x00000001;
            goto L_Step4Advance;

        L_Step4Case1:
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x00002E88;
            c.A0 = c.S2;
            c.RA = 0x801D19A4;
            // Angles are 12-bit. When the angle to the entity at 0x80072E88 is within 32 of the
            // facing at +0x1E, the turn rate is zeroed at once; otherwise it eases to 0 at 1 per
            // call.
            TE4_GetAngleBetweenEntities(c, m);
            c.V1 = ram.ReadU16(c.S2 + 0x0000001E);
            c.S1 = c.V0 & 0x00000FFF;
            c.V1 = c.V1 & 0x00000FFF;
            c.S1 = c.S1 - c.V1;
            if ((int)c.S1 >= 0)
            {
                c.V0 = c.S1;
            }
            else
            {
                c.V0 = c.S1;
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 0x00000020 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S2 + 0x0000009E;
            }
            else
            {
                c.A0 = c.S2 + 0x0000009E;
                ram.WriteU16(c.S2 + 0x0000009E, (ushort)(0));
            }
            c.A1 = 0x00000000;
            c.A2 = 0x00000001;
            c.RA = 0x801D19DC;
            TE4_StepTowards(c, m);
            if (c.V0 == 0)
            {
                c.V1 = 0x00000020;
                goto L_Step4Spin;
            }
            c.V1 = 0x00000020;
            c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
            ram.WriteU16(c.S2 + 0x00000080, (ushort)(c.V1));
            c.V0 = c.V0 + 0x00000001;

        L_Step4Advance:
            ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V0));

        // +0x196 is the second child's +0x1E (0x178 + 0x1E). Adding 0x100 per call, masked to 12
        // bits, makes a full 4096 turn in 16 calls.
        L_Step4Spin:
            c.V0 = ram.ReadU16(c.S2 + 0x00000196);
            c.V0 = c.V0 + 0x00000100;
            c.V0 = c.V0 & 0x00000FFF;
            ram.WriteU16(c.S2 + 0x00000196, (ushort)(c.V0));
            goto L_Update;

        // Swings +0x196 toward a quarter turn (0x400) behind +0x1E at 0xC0 per call for the 32
        // calls in +0x80, then plays sound 0x796.
        L_Step4Case2:
            c.A0 = c.S2 + 0x00000196;
            c.A1 = (uint)(short)(ram.ReadU16(c.S2 + 0x0000001E));
            c.A2 = 0x000000C0;
            c.A1 = c.A1 - 0x00000400;
            c.A1 = c.A1 & 0x00000FFF;
            c.RA = 0x801D1A24;
            TE4_StepTowards(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0x00000080);
            c.V0 = c.V0 - 0x00000001;
            ram.WriteU16(c.S2 + 0x00000080, (ushort)(c.V0));
            c.V0 = c.V0 << 0x00000010;
            if (c.V0 != 0)
            {
                goto L_Update;
            }
            c.A0 = 0x00000796;
            c.RA = 0x801D1A48;
            TE4_PlaySfxPositional(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
            c.V0 = c.V0 + 0x00000001;
            goto L_StoreSubStep;

        // Grows the radius by 8 per call until it passes 160. From 0x20 this takes 17 calls and
        // ends at 168.
        L_Step4Case3:
            c.V0 = ram.ReadU16(c.S2 + 0x000000A2);
            c.V0 = c.V0 + 0x00000008;
            ram.WriteU16(c.S2 + 0x000000A2, (ushort)(c.V0));
            c.V0 = c.V0 << 0x00000010;
            c.V0 = (uint)((int)c.V0 >> 0x00000010);
            c.V0 = (uint)((int)c.V0 < 0x000000A1 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_Update;
            }
            c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
            ram.WriteU8(c.S2 + 0x00000086, (byte)(0));
            c.V0 = c.V0 + 0x00000001;

        L_StoreSubStep:
            ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V0));
            goto L_Update;

        // Shrinks the radius back to 0x20 at 1 per call, then returns to step 3. From 168 that is
        // 136 steps plus the arrival call.
        L_Step4Case4:
            c.A0 = c.S2 + 0x000000A2;
            c.A1 = 0x00000020;
            c.A2 = 0x00000001;
            c.RA = 0x801D1A9C;
            TE4_StepTowards(c, m);
            if (c.V0 != 0)
            {
                goto L_SetStep3;
            }
            goto L_Update;

        L_Step5:
            c.V1 = ram.ReadU16(c.S2 + 0x0000002E);
            if (c.V1 == 0)
            {
                c.V0 = 0x00000001;
            }
            else
            {
                c.V0 = 0x00000001;
                if (c.V1 != c.V0)
                {
                    goto L_Update;
                }
                goto L_Step5Move;
            }

            // A nonzero +0x14 gives vx = +0x20000, zero gives -0x20000. 24 calls of decay follow.
            c.V0 = ram.ReadU16(c.S2 + 0x00000014);
            if (c.V0 != 0)
            {
                c.V0 = 0x00020000;
            }
            else
            {
                c.V0 = 0xFFFE0000;
            }
            ram.WriteU32(c.S2 + 0x00000008, (c.V0));
            c.A0 = 0x00000797;
            c.V0 = 0x00000018;
            ram.WriteU16(c.S2 + 0x00000080, (ushort)(c.V0));
            c.V0 = 0x00000002;
            ram.WriteU32(c.S2 + 0x0000000C, (0));
            ram.WriteU16(c.S2 + 0x00000056, (ushort)(c.V0));
            c.RA = 0x801D1B08;
            TE4_PlaySfxPositional(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
            c.V0 = c.V0 + 0x00000001;
            ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V0));

        L_Step5Move:
            c.RA = 0x801D1B20;
            func_801C2B70(c, m);
            c.V1 = ram.ReadU32(c.S2 + 0x00000008);

            // The +31 bias makes the arithmetic shift round toward zero, like a signed division by
            // 32, so each call removes 1/32 of the velocity. Example: vx = -33 gives (-33 + 31) >>
            // 5 = -1, leaving -32; without the bias -33 >> 5 is -2, leaving -31.
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0x0000001F;
            }
            c.V0 = (uint)((int)c.V0 >> 0x00000005);
            c.A0 = ram.ReadU32(c.S2 + 0x0000000C);
            c.V0 = c.V1 - c.V0;
            ram.WriteU32(c.S2 + 0x00000008, (c.V0));

            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 0x0000001F;
            }
            c.V0 = (uint)((int)c.V0 >> 0x00000005);
            c.V1 = ram.ReadU16(c.S2 + 0x00000080);
            c.V0 = c.A0 - c.V0;
            ram.WriteU32(c.S2 + 0x0000000C, (c.V0));
            c.V1 = c.V1 - 0x00000001;
            ram.WriteU16(c.S2 + 0x00000080, (ushort)(c.V1));
            c.V1 = c.V1 << 0x00000010;
            if (c.V1 != 0)
            {
                c.V0 = 0x00000001;
                goto L_Update;
            }
            // After the 24 calls, +0x56 goes back to 1 and the chase step resumes.
            c.V0 = 0x00000001;
            ram.WriteU16(c.S2 + 0x00000056, (ushort)(c.V0));

        L_SetStep3:
            c.A0 = 0x00000003;
            c.RA = 0x801D1B80;
            func_801C3650(c, m);
            goto L_Update;

        // Removal. If TE4_AllocEntity returns nonzero for the range 0x8007D308 to 0x8007EA88
        // (0x1780 bytes, 32 slots of 0xBC), a type-2 entity is made from this one with its +0x30
        // set to 2. Flag 0x2000 goes into +0x1AC, the second child's +0x34.
        L_Step6:
            ram.WriteU16(c.S2 + 0x0000003C, (ushort)(0));

            c.A0 = 0x00000798;
            c.RA = 0x801D1B94;
            TE4_PlaySfxPositional(c, m);

            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x00002CF8;
            c.A1 = c.A0 + 0x00001780;
            c.RA = 0x801D1BA4;
            TE4_AllocEntity(c, m);

            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x00000002;
            }
            else
            {
                c.A0 = 0x00000002;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801D1BBC;
                TE4_CreateEntityFromEntity(c, m);
                c.V0 = 0x00000002;
                ram.WriteU16(c.S0 + 0x00000030, (ushort)(c.V0));
            }

            c.V0 = ram.ReadU32(c.S2 + 0x000001AC);
            c.A0 = c.S2;
            c.V0 = c.V0 | 0x00002000;
            ram.WriteU32(c.A0 + 0x000001AC, (c.V0));
            c.RA = 0x801D1BD8;
            // The removed entity skips L_Update.
            TE4_DestroyEntity(c, m);
            goto L_Exit;

        // Prints +0x56 and edits it: bit 0x80 of the halfword at 0x80096F48 raises it and bit 0x20
        // lowers it. +0x30 and +0x2E latch each bit so a held bit counts once, and they clear when
        // the bit is off.
        L_StepDebug:
            c.A1 = (uint)(short)(ram.ReadU16(c.S2 + 0x00000056));
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 0x000021F4;
            c.RA = 0x801D1BF4;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = ram.ReadU16(c.V0 + 0x00006F48);
            c.V0 = c.V0 & 0x00000080;
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU16(c.S2 + 0x00000030);
                if (c.V0 != 0)
                {
                    goto L_Update;
                }
                c.V0 = ram.ReadU16(c.S2 + 0x00000056);
                c.V1 = ram.ReadU16(c.S2 + 0x00000030);
                c.V0 = c.V0 + 0x00000001;
                c.V1 = c.V1 | 0x00000001;
                ram.WriteU16(c.S2 + 0x00000056, (ushort)(c.V0));
                ram.WriteU16(c.S2 + 0x00000030, (ushort)(c.V1));
            }
            else
            {
                ram.WriteU16(c.S2 + 0x00000030, (ushort)(0));
            }

            c.V0 = 0x80090000;
            c.V0 = ram.ReadU16(c.V0 + 0x00006F48);
            c.V0 = c.V0 & 0x00000020;
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU16(c.S2 + 0x0000002E);
                if (c.V0 == 0)
                {
                    c.V0 = ram.ReadU16(c.S2 + 0x00000056);
                    c.V1 = ram.ReadU16(c.S2 + 0x0000002E);
                    c.V0 = c.V0 - 0x00000001;
                    c.V1 = c.V1 | 0x00000001;
                    ram.WriteU16(c.S2 + 0x00000056, (ushort)(c.V0));
                    ram.WriteU16(c.S2 + 0x0000002E, (ushort)(c.V1));
                }
            }
            else
            {
                ram.WriteU16(c.S2 + 0x0000002E, (ushort)(0));
            }

        // Shared update, skipped while flag 0x100 is set. It adds the turn rate at +0x9E to the
        // angle at +0x1E and writes the point at radius +0xA2 along that angle to +0x200/+0x204,
        // the second child's +0x88/+0x8C. Radius 0x20 at angle 0 adds (32 * 4096) << 4 = 0x200000,
        // which is 32 in the upper halfword.
        L_Update:
            c.V0 = ram.ReadU32(c.S2 + 0x00000034);
            c.V0 = c.V0 & 0x00000100;

            if (c.V0 == 0)
            {
                c.S4 = ram.ReadU32(c.S2 + 0x00000000);
                c.V1 = ram.ReadU16(c.S2 + 0x0000001E);
                c.V0 = ram.ReadU16(c.S2 + 0x0000009E);
                c.S3 = ram.ReadU32(c.S2 + 0x00000004);
                c.S0 = (uint)(short)(ram.ReadU16(c.S2 + 0x000000A2));
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V1 << 0x00000010;
                c.S1 = (uint)((int)c.V0 >> 0x00000010);
                c.A0 = c.S1;
                ram.WriteU16(c.S2 + 0x0000001E, (ushort)(c.V1));
                c.RA = 0x801D1CC4;
                SoTN_main.rcos(c, m);

                {
                    long prod = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }

                c.A0 = c.S1;
                c.V0 = c.LO;
                c.V0 = c.V0 << 0x00000004;
                c.S4 = c.S4 + c.V0;

                c.RA = 0x801D1CDC;
                SoTN_main.rsin(c, m);

                {
                    long prod = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }

                c.A0 = c.S2 + 0x00000196;
                // The second child's angle follows a quarter turn behind at 16 per call.
                c.A1 = c.S1 - 0x00000400;
                c.A1 = c.A1 & 0x00000FFF;
                c.A2 = 0x00000010;
                c.V0 = c.LO;
                c.V0 = c.V0 << 0x00000004;
                c.S3 = c.S3 + c.V0;
                c.RA = 0x801D1D00;
                TE4_StepTowards(c, m);

                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x000037AC);

                ram.WriteU32(c.S2 + 0x00000200, (c.S4));
                // When the low four bits of the word at 0x8003C854 are zero and the step isn't 5,
                // a type-0x3D entity is made with +0x80 pointing back here and +0x24 one above
                // this entity's.
                c.V0 = c.V0 & 0x0000000F;

                if (c.V0 != 0)
                {
                    ram.WriteU32(c.S2 + 0x00000204, (c.S3));
                }
                else
                {
                    ram.WriteU32(c.S2 + 0x00000204, (c.S3));
                    c.V1 = ram.ReadU16(c.S2 + 0x0000002C);
                    c.V0 = 0x00000005;
                    if (c.V1 != c.V0)
                    {
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x00002CF8;
                        c.A1 = c.A0 + 0x00001780;
                        c.RA = 0x801D1D38;
                        TE4_AllocEntity(c, m);

                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 0x0000003D;
                        }
                        else
                        {
                            c.A0 = 0x0000003D;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 0x801D1D50;
                            TE4_CreateEntityFromEntity(c, m);
                            ram.WriteU32(c.S0 + 0x00000080, (c.S2));
                            c.V0 = ram.ReadU16(c.S2 + 0x00000024);
                            c.V0 = c.V0 + 0x00000001;
                            ram.WriteU16(c.S0 + 0x00000024, (ushort)(c.V0));
                        }
                    }
                }
            }

        L_Exit:
            c.RA = ram.ReadU32(c.SP + 0x24);
            c.S4 = ram.ReadU32(c.SP + 0x20);
            c.S3 = ram.ReadU32(c.SP + 0x1C);
            c.S2 = ram.ReadU32(c.SP + 0x18);
            c.S1 = ram.ReadU32(c.SP + 0x14);
            c.S0 = ram.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
        }
#endif
    }
}
