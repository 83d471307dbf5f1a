using System;
namespace Recompiled
{
    public static partial class SoTN_te2
    {
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
        /// <summary>
        /// Per-frame update for the parent entity passed in A0, which stays in S2 throughout. The
        /// step at +0x2C picks the behaviour and the sub-step at +0x2E orders the work inside a
        /// step. Parts live at S2 + index*188, so part 3 is at S2+0x234.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityHammer(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory Rdram = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The stack frame is 0x80 bytes. S0–S4 and RA are saved at 0x68..0x7C and restored at
            // L_epilogue, because they hold locals across the calls.
            c.SP = (c.SP - 0x80);
            Rdram.WriteU32((c.SP + 0x70), c.S2);
            c.S2 = c.A0;
            Rdram.WriteU32((c.SP + 0x7C), c.RA);
            Rdram.WriteU32((c.SP + 0x78), c.S4);
            Rdram.WriteU32((c.SP + 0x74), c.S3);
            Rdram.WriteU32((c.SP + 0x6C), c.S1);
            Rdram.WriteU32((c.SP + 0x68), c.S0);
            // This runs only on odd steps. If the low two bits of byte +0x48 are non-zero,
            // func_801D60E4 is given 12 before the step dispatch below.
            c.V0 = Rdram.ReadU16(c.S2 + 0x2C);
            c.V0 = (c.V0 & 1);
            if (c.V0 != 0)
            {
                c.V0 = Rdram.ReadU8(c.S2 + 0x48);
                c.V0 = (c.V0 & 3);
                var temp_v0 = c.V0;
                if (temp_v0 != 0)
                {
                    {
                        c.A0 = 12;
                        c.RA = 0x801D65E8;
                        func_801D60E4(c, m);
                        goto after_0;
                    }
                }
            }
        after_0:
            c.V0 = Rdram.ReadU32(c.S2 + 0x34);
            c.V0 = (c.V0 & 0x100);
            if (c.V0 != 0)
            {
                c.V0 = Rdram.ReadU16(c.S2 + 0x2C);
                c.V0 = (c.V0 < 0x18) ? 1 : 0u;
                var temp_v0_2 = c.V0;
                if (temp_v0_2 != 0)
                {
                    {
                        c.A0 = 1979;
                        c.RA = 0x801D6618;
                        TE2_PlaySfxPositional(c, m);
                        c.A0 = 24;
                        c.RA = 0x801D6620;
                        func_801D60E4(c, m);
                        goto after_1;
                    }
                }
            }
        after_1:
            c.V1 = Rdram.ReadU16(c.S2 + 0x2C);
            c.V0 = (c.V1 < 0x19) ? 1 : 0u;
            var temp_v0_3 = c.V0;
            if (temp_v0_3 == 0)
            {
                c.V0 = (c.V1 << 2);
                goto L_801D70C4;
            }
            c.V0 = (c.V1 << 2);
            c.At = 0x801C0000;
            c.At = (c.At + c.V0);
            c.V0 = Rdram.ReadU32((uint)((c.At + 0x124C)));
            uint jump_target = c.V0;
            // Table targets are matched against the known labels by address ranges. An entry that
            // matches none is passed to the dispatcher, and this function returns from there.
            if (jump_target <= 0x801D68DC)
            {
                if (jump_target <= 0x801D66B0)
                {
                    if (jump_target == 0x801D664C) goto L_801D664C;
                    if (jump_target == 0x801D6670) goto L_801D6670;
                    if (jump_target == 0x801D66B0) goto L_801D66B0;
                }
                else
                {
                    if (jump_target == 0x801D67A8) goto L_801D67A8;
                    if (jump_target == 0x801D67D0) goto L_801D67D0;
                    if (jump_target == 0x801D68DC) goto L_801D68DC;
                }
            }
            else if (jump_target <= 0x801D6EA0)
            {
                if (jump_target == 0x801D69D0) goto L_801D69D0;
                if (jump_target == 0x801D6BEC) goto L_801D6BEC;
                if (jump_target == 0x801D6EA0) goto L_801D6EA0;
            }
            else
            {
                if (jump_target == 0x801D6F20) goto L_801D6F20;
                if (jump_target == 0x801D6FCC) goto L_801D6FCC;
                if (jump_target == 0x801D70C4) goto L_801D70C4;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_801D664C:
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0xA78);
            c.RA = 0x801D665C;
            TE2_InitializeEntity(c, m);
            c.V0 = 3;
            Rdram.WriteU16(c.S2 + 0x56, (UInt16)(c.V0));
            c.V0 = 6;
            Rdram.WriteU8(c.S2 + 0x46, (byte)(c.V0));
            Rdram.WriteU8(c.S2 + 0x47, (byte)(c.V0));
        L_801D6670:
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x2050);
            c.RA = 0x801D6680;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = (c.V0 & 1);
            if (c.V0 == 0)
            {
                goto L_801D70C4;
            }
            c.RA = 0x801D6694;
            // Facing at +0x14 is bit 0 of the side-to-player result inverted, so it only ever
            // holds 0 or 1.
            TE2_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1);
            c.V1 = Rdram.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 ^ 1;
            Rdram.WriteU16(c.S2 + 0x14, (UInt16)(c.V0));
            c.V1 = (c.V1 + 1);
            Rdram.WriteU16(c.S2 + 0x2C, (UInt16)(c.V1));
            goto L_801D70C4;
        L_801D66B0:
            c.S4 = 0x80180000;
            c.S4 = (c.S4 + 0x2060);
            // The same halfword is read signed for the zero test and unsigned as the index. The
            // index is sign-extended again at the top of the loop.
            c.V0 = (uint)((int)(short)Rdram.ReadU16(c.S4 + 0x0));
            c.V1 = Rdram.ReadU16(c.S4 + 0x0);
            if (c.V0 == 0)
            {
                c.S3 = c.S2;
            }
            else
            {
                c.S3 = c.S2;
                c.S1 = c.S4 + 0x8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = (c.V1 << 16);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    // This computes index*188 as ((i*3)<<4 - i)<<2. For example, part 2 sits at
                    // S2+0x178.
                    c.V0 = c.V1 << 1;
                    c.V0 = (c.V0 + c.V1);
                    c.V0 = (c.V0 << 4);
                    c.V0 = (c.V0 - c.V1);
                    c.V0 = (c.V0 << 2);
                    c.S0 = (c.S2 + c.V0);
                    c.A0 = 50;
                    c.A1 = c.S0;
                    c.RA = 0x801D66F8;
                    TE2_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = Rdram.ReadU16(c.S1 + 0xFFFFFFFC);
                    Rdram.WriteU16(c.S0 + 0x9E, (UInt16)(c.V0));
                    c.V1 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0xFFFFFFFA));
                    c.V0 = (c.V1 << 1);
                    c.V0 = (c.V0 + c.V1);
                    c.V0 = (c.V0 << 4);
                    c.V0 = (c.V0 - c.V1);
                    c.V0 = (c.V0 << 2);
                    c.V0 = (c.S2 + c.V0);
                    Rdram.WriteU32(c.S0 + 0xA0, c.V0);
                    c.V0 = Rdram.ReadU16(c.S1 + 0xFFFFFFFE);
                    Rdram.WriteU16(c.S0 + 0x30, (UInt16)(c.V0));
                    c.V0 = Rdram.ReadU16(c.S2 + 0x24);
                    c.V1 = Rdram.ReadU16(c.S1 + 0x0);
                    c.S4 = (c.S4 + 0xA);
                    // Each new part's +0x60 points to the part created before it, or to the parent
                    // for the first one. Its +0x5C points to the parent.
                    Rdram.WriteU32(c.S0 + 0x60, c.S3);
                    c.S3 = c.S0;
                    Rdram.WriteU32(c.S3 + 0x5C, c.S2);
                    c.V0 = (c.V0 + c.V1);
                    Rdram.WriteU16(c.S3 + 0x24, (UInt16)(c.V0));
                    c.V0 = (uint)((int)(short)Rdram.ReadU16(c.S4 + 0x0));
                    c.V1 = Rdram.ReadU16(c.S4 + 0x0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = (c.S1 + 0xA);
                } while (true);
                c.S1 = (c.S1 + 0xA);
            }
            // Part 15 (S2+0xB04 = 15*188) is created separately with 51. It gets +0x9E = 12, +0xA0
            // pointing to part 5 (S2+0x3AC), +0x30 = 18, and +0x24 set to the parent's +0x24 plus
            // 3.
            c.A0 = 51;
            c.A1 = (c.S2 + 0xB04);
            // The parent's +0x60 gets the last part, which closes the +0x60 chain into a ring.
            // With an empty table it points at the parent itself. The parent's +0x5C is cleared.
            Rdram.WriteU32(c.S2 + 0x60, c.S3);
            Rdram.WriteU32(c.S2 + 0x5C, 0u);
            c.RA = 0x801D6778;
            TE2_CreateEntityFromCurrentEntity(c, m);
            c.V1 = Rdram.ReadU16(c.S2 + 0x2C);
            c.V0 = 12;
            Rdram.WriteU16(c.S2 + 0xBA2, (UInt16)(c.V0));
            c.V0 = (c.S2 + 0x3AC);
            Rdram.WriteU32(c.S2 + 0xBA4, c.V0);
            c.V0 = 18;
            Rdram.WriteU16(c.S2 + 0xB34, (UInt16)(c.V0));
            c.V0 = Rdram.ReadU16(c.S2 + 0x24);
            // The step advances here, then execution falls through into the next step's setup on
            // the same frame.
            c.V1 = (c.V1 + 1);
            c.V0 = (c.V0 + 3);
            Rdram.WriteU16(c.S2 + 0xB28, (UInt16)(c.V0));
            Rdram.WriteU16(c.S2 + 0x2C, (UInt16)(c.V1));
        L_801D67A8:
            c.RA = 0x801D67B0;
            func_801D6124(c, m);
            c.A0 = 5;
            c.V0 = 256;
            // These offsets are field +0x9C of parts 4, 5 and 15 (0x38C = 4*188+0x9C, 0x448 =
            // 5*188+0x9C, 0xBA0 = 15*188+0x9C).
            Rdram.WriteU16(c.S2 + 0x38C, (UInt16)(c.V0));
            c.V0 = 1664;
            Rdram.WriteU16(c.S2 + 0x448, (UInt16)(c.V0));
            c.V0 = 704;
            Rdram.WriteU16(c.S2 + 0xBA0, (UInt16)(c.V0));
            c.RA = 0x801D67D0;
            func_801D60E4(c, m);
        L_801D67D0:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21A8);
            c.V0 = Rdram.ReadU8(c.S2 + 0x84);
            c.S3 = 1;
            var temp_v0_8 = c.V0;
            var temp_v1 = c.S3;
            if (temp_v0_8 == temp_v1)
            {
                {
                    c.S1 = 0x80180000;
                    c.S1 = (c.S1 + 0x2190);
                }
            }
            // Every state uses the same order: 0x801D5E18 with the list, an animation data address
            // and 0; then func_801D5D0C and func_801D61C8 on the list; then polarPlacePartsList on
            // the full list at 0x801820F8.
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x228C);
            c.A2 = 0;
            c.RA = 0x801D6804;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D680C;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6814;
            func_801D61C8(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6824;
            TE2_polarPlacePartsList(c, m);
            // Nothing more happens in this state until +0xB0 reaches 2.
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            c.V0 = (c.V0 < 2) ? 1 : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 9;
                goto L_801D70C4;
            }
            c.V0 = 9;
            // The 9 is stored on the stack and read back after func_801D5F48, which is passed
            // SP+0x10. So the amount added to the part's +0x6 is whatever sits at SP+0x28 after
            // that call.
            Rdram.WriteU32(c.SP + 0x28, c.V0);
            // The list's halfword at +6 names the part to test, found at S2 + index*188.
            c.V1 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0x6));
            c.A1 = c.SP + 0x10;
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 4);
            c.V0 = (c.V0 - c.V1);
            c.V0 = (c.V0 << 2);
            c.S0 = (c.S2 + c.V0);
            c.A0 = c.S0;
            c.RA = 0x801D6864;
            func_801D5F48(c, m);
            // A non-zero +0x88 on that part ends this stride. The part's +0x6 is raised, +0x84
            // flips to the other list, and func_801D63C8 runs on the part.
            c.V0 = Rdram.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.V0 = Rdram.ReadU16(c.S0 + 0x6);
                c.V1 = Rdram.ReadU16(c.SP + 0x28);
                c.V0 = (c.V0 + c.V1);
                Rdram.WriteU16(c.S0 + 0x6, (UInt16)(c.V0));
                c.V0 = Rdram.ReadU8(c.S2 + 0x84);
                c.V0 = c.V0 ^ 1;
                Rdram.WriteU8(c.S2 + 0x84, (byte)(c.V0));
                c.RA = 0x801D689C;
                func_801D6124(c, m);
                c.A0 = c.S0;
                c.RA = 0x801D68A4;
                func_801D63C8(c, m);
                goto L_801D70C4;
            }
            // Otherwise, func_801D60E4 gets 8 only when +0xB0 is exactly 2 and +0xB4 is exactly 1.
            c.V1 = Rdram.ReadU16(c.S2 + 0xB0);
            if (c.V1 != c.V0)
            {
                goto L_801D70C4;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != c.S3)
            {
                goto L_801D70C4;
            }
            c.A0 = 8;
            c.RA = 0x801D68D4;
            func_801D60E4(c, m);
            goto L_801D70C4;
        L_801D68DC:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21A8);
            c.V1 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = 1;
            var temp_v1_6 = c.V1;
            var temp_v0_15 = c.V0;
            if (temp_v1_6 == temp_v0_15)
            {
                {
                    c.S1 = 0x80180000;
                    c.S1 = (c.S1 + 0x2190);
                }
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x22C4);
            c.A2 = 0;
            c.RA = 0x801D6910;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6918;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6920;
            func_801D61C8(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6930;
            TE2_polarPlacePartsList(c, m);
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            c.V0 = (c.V0 < 2) ? 1 : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 9;
                goto L_801D70C4;
            }
            c.V0 = 9;
            Rdram.WriteU32(c.SP + 0x28, c.V0);
            c.V1 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0x6));
            c.A1 = c.SP + 0x10;
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 4);
            c.V0 = (c.V0 - c.V1);
            c.V0 = (c.V0 << 2);
            c.S0 = (c.S2 + c.V0);
            c.A0 = c.S0;
            c.RA = 0x801D6970;
            func_801D5F48(c, m);
            c.V0 = Rdram.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0)
            {
                goto L_801D70C4;
            }
            c.V0 = Rdram.ReadU16(c.S0 + 0x6);
            c.V1 = Rdram.ReadU16(c.SP + 0x28);
            c.V0 = (c.V0 + c.V1);
            Rdram.WriteU16(c.S0 + 0x6, (UInt16)(c.V0));
            c.V0 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = c.V0 ^ 1;
            Rdram.WriteU8(c.S2 + 0x84, (byte)(c.V0));
            c.RA = 0x801D69A8;
            func_801D6124(c, m);
            // After contact, func_801D601C gets the part and the inverted facing. A zero result
            // goes to func_801D63C8 on the parent; any other result hands 5 to func_801D60E4.
            c.A1 = Rdram.ReadU16(c.S2 + 0x14);
            c.A0 = c.S0;
            c.A1 = c.A1 ^ 1;
            c.RA = 0x801D69B8;
            func_801D601C(c, m);
            if (c.V0 == 0)
            {
                goto L_finish_state;
            }
            c.A0 = 5;
            c.RA = 0x801D69C8;
            func_801D60E4(c, m);
            goto L_801D70C4;
        L_801D69D0:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21A8);
            c.A1 = Rdram.ReadU8(c.S2 + 0x84);
            c.A0 = 1;
            var temp_a1 = c.A1;
            var temp_a0 = c.A0;
            if (temp_a1 == temp_a0)
            {
                {
                    c.S1 = 0x80180000;
                    c.S1 = (c.S1 + 0x2190);
                }
            }
            // Sub-steps 0 and 1 play animations until +0xB0 and +0xB4 are both 0. Sub-step 2 sets
            // the velocity once and falls into 3, and 3 repeats the swing. Any other value only
            // places the parts.
            c.V1 = Rdram.ReadU16(c.S2 + 0x2E);
            if (c.V1 == c.A0)
            {
                // Sub-step 1 uses the list chosen above with the data at 0x80182374.
                c.V0 = ((int)c.V1 < 2) ? 1 : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1 : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_place_parts;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L_set_velocity;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        goto L_place_parts;
                    }
                    goto L_swing;
                }
                // Sub-step 0 picks between 0x80182134 and 0x80182118 using the same +0x84 test.
                c.S1 = 0x80180000;
                c.S1 = (c.S1 + 0x2134);
                if (c.A1 == c.A0)
                {
                    c.S1 = 0x80180000;
                    c.S1 = (c.S1 + 0x2118);
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = (c.A1 + 0x222C);
                c.A2 = 0;
                c.RA = 0x801D6A60;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D6A68;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D6A70;
                func_801D61C8(c, m);
                c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
                if (c.V0 != 0)
                {
                    goto L_place_parts;
                }
                c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
                goto L_check_anim_done;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x2374);
            c.A2 = 0;
            c.RA = 0x801D6AA0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6AA8;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6AB0;
            func_801D61C8(c, m);
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0)
            {
                goto L_place_parts;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
        L_check_anim_done:
            if (c.V0 != 0)
            {
                goto L_place_parts;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0x2E);
            c.V0 = (c.V0 + 1);
            Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V0));
            goto L_place_parts;
        L_set_velocity:
            c.V0 = Rdram.ReadU16(c.S2 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.V0 = 0xFFFE0000;
            }
            Rdram.WriteU32(c.S2 + 0x8, c.V0);
            c.V0 = 0xFFFF0000;
            c.V0 = (c.V0 | 0x4000);
            Rdram.WriteU32(c.S2 + 0xC, c.V0);
            c.RA = 0x801D6B0C;
            func_801D6124(c, m);
            c.V0 = Rdram.ReadU16(c.S2 + 0x2E);
            c.V0 = (c.V0 + 1);
            Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V0));
        L_swing:
            c.RA = 0x801D6B24;
            func_801C610C(c, m);
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x239C);
            c.V0 = Rdram.ReadU32(c.S2 + 0xC);
            c.A2 = 0;
            c.V0 = c.V0 + 0x6000;
            Rdram.WriteU32(c.S2 + 0xC, c.V0);
            c.RA = 0x801D6B44;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6B4C;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6B54;
            func_801D62F8(c, m);
            // The contact test here stores 10 and raises the part's +0x6 by that value plus 1, so
            // by 11 if the stored 10 is unchanged.
            c.A1 = c.SP + 0x10;
            c.V1 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0x6));
            c.V0 = 10;
            Rdram.WriteU32(c.SP + 0x28, c.V0);
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 4);
            c.V0 = (c.V0 - c.V1);
            c.V0 = (c.V0 << 2);
            c.S0 = (c.S2 + c.V0);
            c.A0 = c.S0;
            c.RA = 0x801D6B84;
            func_801D5F48(c, m);
            c.V0 = Rdram.ReadU16(c.S0 + 0x88);
            if (c.V0 != 0)
            {
                c.A0 = 1606;
                c.RA = 0x801D6B9C;
                TE2_PlaySfxPositional(c, m);
                c.V0 = Rdram.ReadU16(c.S0 + 0x6);
                c.V1 = Rdram.ReadU16(c.SP + 0x28);
                c.V0 = (c.V0 + 1);
                c.V0 = (c.V0 + c.V1);
                Rdram.WriteU16(c.S0 + 0x6, (UInt16)(c.V0));
                c.V0 = Rdram.ReadU8(c.S2 + 0x84);
                c.V0 = c.V0 ^ 1;
                Rdram.WriteU8(c.S2 + 0x84, (byte)(c.V0));
                c.RA = 0x801D6BC4;
                func_801D6124(c, m);
                c.A0 = c.S0;
                // The sub-step goes back to 1, not 0, so the next frame plays the sub-step 1
                // animation instead of recomputing the velocity.
                c.V0 = 1;
                Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V0));
                c.RA = 0x801D6BD4;
                func_801D63C8(c, m);
            }
        L_place_parts:
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6BE4;
            TE2_polarPlacePartsList(c, m);
            goto L_801D70C4;
        L_801D6BEC:
            c.V1 = Rdram.ReadU16(c.S2 + 0x2E);
            c.V0 = (c.V1 < 5) ? 1 : 0u;
            var temp_v0_41 = c.V0;
            if (temp_v0_41 == 0)
            {
                c.V0 = (c.V1 << 2);
                goto L_801D70C4;
            }
            c.V0 = (c.V1 << 2);
            c.At = 0x801C0000;
            c.At = (c.At + c.V0);
            c.V0 = Rdram.ReadU32((uint)((c.At + 0x12B4)));
            uint jump_target_2 = c.V0;
            if (jump_target_2 <= 0x801D6C28)
            {
                if (jump_target_2 == 0x801D6C18) goto L_801D6C18;
                if (jump_target_2 == 0x801D6C28) goto L_801D6C28;
            }
            else
            {
                if (jump_target_2 == 0x801D6CE4) goto L_801D6CE4;
                if (jump_target_2 == 0x801D6E18) goto L_801D6E18;
                if (jump_target_2 == 0x801D6FBC) goto L_finish_state;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // This advances the sub-step and then falls through into L_801D6C28 on the same frame.
        L_801D6C18:
            c.V0 = Rdram.ReadU16(c.S2 + 0x2E);
            c.V0 = (c.V0 + 1);
            Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V0));
        L_801D6C28:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21D8);
            c.V1 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = 1;
            var temp_v1_13 = c.V1;
            var temp_v0_42 = c.V0;
            if (temp_v1_13 != temp_v0_42)
            {
                // S3 is part 8 (S2+0x5E0 = 8*188) on both branches. Only the list changes with
                // +0x84.
                c.S3 = (c.S2 + 0x5E0);
            }
            else
            {
                c.S3 = (c.S2 + 0x5E0);
                c.S1 = 0x80180000;
                c.S1 = (c.S1 + 0x21C0);
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x2510);
            c.A2 = 0;
            c.RA = 0x801D6C5C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6C64;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6C6C;
            func_801D61C8(c, m);
            // Part 7 is at S2+0x524 (7*188). Part 15's first two words are copied into part 8
            // before func_801D59C4 runs with parts 7 and 8. Both parts are then passed to
            // func_801D5ED4 with 16; the next state passes 2.
            c.S0 = (c.S2 + 0x524);
            c.A0 = c.S0;
            c.V0 = Rdram.ReadU32(c.S2 + 0xB04);
            c.V1 = Rdram.ReadU32(c.S2 + 0xB08);
            c.A1 = (uint)c.S3;
            Rdram.WriteU32(c.S2 + 0x5E0, c.V0);
            Rdram.WriteU32(c.S2 + 0x5E4, c.V1);
            c.RA = 0x801D6C8C;
            func_801D59C4(c, m);
            c.A0 = c.S0;
            c.A1 = 16;
            c.RA = 0x801D6C98;
            func_801D5ED4(c, m);
            c.A0 = c.S3;
            c.A1 = 16;
            c.RA = 0x801D6CA4;
            func_801D5ED4(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6CB4;
            TE2_polarPlacePartsList(c, m);
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
            // Sound 1977 plays once, on the frame when both +0xB0 and +0xB4 are 0, just before the
            // sub-step advances.
            c.A0 = 1977;
            c.RA = 0x801D6CDC;
            TE2_PlaySfxPositional(c, m);
            goto L_advance_substep;
        L_801D6CE4:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21D8);
            c.V1 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = 1;
            var temp_v1_14 = c.V1;
            var temp_v0_47 = c.V0;
            if (temp_v1_14 != temp_v0_47)
            {
                c.S3 = (c.S2 + 0x5E0);
            }
            else
            {
                c.S3 = (c.S2 + 0x5E0);
                c.S1 = 0x80180000;
                c.S1 = (c.S1 + 0x21C0);
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x2520);
            c.A2 = 0;
            c.RA = 0x801D6D18;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6D20;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6D28;
            func_801D61C8(c, m);
            c.S0 = (c.S2 + 0x524);
            c.A0 = c.S0;
            c.V0 = Rdram.ReadU32(c.S2 + 0xB04);
            c.V1 = Rdram.ReadU32(c.S2 + 0xB08);
            c.A1 = (uint)c.S3;
            Rdram.WriteU32(c.S2 + 0x5E0, c.V0);
            Rdram.WriteU32(c.S2 + 0x5E4, c.V1);
            c.RA = 0x801D6D48;
            func_801D59C4(c, m);
            c.A0 = c.S0;
            c.A1 = 2;
            c.RA = 0x801D6D54;
            func_801D5ED4(c, m);
            c.A0 = c.S3;
            c.A1 = 2;
            c.RA = 0x801D6D60;
            func_801D5ED4(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6D70;
            TE2_polarPlacePartsList(c, m);
            // When +0xB0 is 4 and +0xB4 is 0, +0x84 flips. V1 is reread but is still 4, so the
            // test for 6 below fails on that frame.
            c.V1 = Rdram.ReadU16(c.S2 + 0xB0);
            c.V0 = 4;
            if (c.V1 != c.V0)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
                if (c.V0 != 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    c.V0 = Rdram.ReadU8(c.S2 + 0x84);
                    c.V0 = c.V0 ^ 1;
                    Rdram.WriteU8(c.S2 + 0x84, (byte)(c.V0));
                    c.V1 = Rdram.ReadU16(c.S2 + 0xB0);
                    c.V0 = 6;
                }
            }
            // When +0xB0 is 6 and +0xB4 is 0, sound 1625 plays and the function pointer stored at
            // 0x8003C6BC is called with 1.
            if (c.V1 == c.V0)
            {
                c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
                if (c.V0 == 0)
                {
                    c.A0 = 1625;
                    c.RA = 0x801D6DC8;
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = 0x80040000;
                    c.V0 = Rdram.ReadU32(c.V0 - 0x3944);
                    c.A0 = 1;
                    c.RA = 0x801D6DDC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
            // At the end, the list flips once more as the sub-step advances.
            c.V1 = Rdram.ReadU16(c.S2 + 0x2E);
            c.V0 = Rdram.ReadU8(c.S2 + 0x84);
            c.V1 = (c.V1 + 1);
            c.V0 = c.V0 ^ 1;
            Rdram.WriteU8(c.S2 + 0x84, (byte)(c.V0));
            Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V1));
            goto L_801D70C4;
        L_801D6E18:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21D8);
            c.V1 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = 1;
            var temp_v1_16 = c.V1;
            var temp_v0_58 = c.V0;
            if (temp_v1_16 == temp_v0_58)
            {
                {
                    c.S1 = 0x80180000;
                    c.S1 = (c.S1 + 0x21C0);
                }
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x2510);
            c.A2 = 0;
            c.RA = 0x801D6E4C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6E54;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6E5C;
            func_801D61C8(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6E6C;
            TE2_polarPlacePartsList(c, m);
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
        L_advance_substep:
            c.V0 = Rdram.ReadU16(c.S2 + 0x2E);
            c.V0 = (c.V0 + 1);
            Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V0));
            goto L_801D70C4;
        L_801D6EA0:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x21A8);
            c.V1 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = 1;
            var temp_v1_18 = c.V1;
            var temp_v0_68 = c.V0;
            if (temp_v1_18 == temp_v0_68)
            {
                {
                    c.S1 = 0x80180000;
                    c.S1 = (c.S1 + 0x2190);
                }
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x23D4);
            c.A2 = 0;
            c.RA = 0x801D6ED4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6EDC;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6EE4;
            func_801D61C8(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6EF4;
            TE2_polarPlacePartsList(c, m);
            // Only +0xB4 is checked here. Once it is 0, the facing at +0x14 flips and
            // func_801D63C8 runs on the parent.
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0)
            {
                c.A0 = c.S2;
                goto L_801D70C4;
            }
            c.A0 = c.S2;
            c.V0 = Rdram.ReadU16(c.S2 + 0x14);
            c.V0 = c.V0 ^ 1;
            Rdram.WriteU16(c.S2 + 0x14, (UInt16)(c.V0));
            c.RA = 0x801D6F18;
            func_801D63C8(c, m);
            goto L_801D70C4;
        L_801D6F20:
            c.V0 = Rdram.ReadU16(c.S2 + 0x2E);
            // Sound 1978 plays only on the first frame, because the sub-step moves off 0 right
            // after.
            if (c.V0 == 0)
            {
                c.A0 = 1978;
                c.RA = 0x801D6F38;
                TE2_PlaySfxPositional(c, m);
                c.V0 = Rdram.ReadU16(c.S2 + 0x2E);
                c.V0 = (c.V0 + 1);
                Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.V0));
            }
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x2134);
            c.V1 = Rdram.ReadU8(c.S2 + 0x84);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.S1 = 0x80180000;
                c.S1 = (c.S1 + 0x2118);
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = (c.A1 + 0x25B4);
            c.A2 = 0;
            c.RA = 0x801D6F7C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D6F84;
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6F8C;
            func_801D61C8(c, m);
            c.A0 = 0x80180000;
            c.A0 = (c.A0 + 0x20F8);
            c.RA = 0x801D6F9C;
            TE2_polarPlacePartsList(c, m);
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0)
            {
                goto L_801D70C4;
            }
        // This is the shared exit for states whose animation has finished: func_801D63C8 runs on
        // the parent.
        L_finish_state:
            c.A0 = c.S2;
            c.RA = 0x801D6FC4;
            func_801D63C8(c, m);
            goto L_801D70C4;
        L_801D6FCC:
            c.V1 = Rdram.ReadU16(c.S2 + 0x2E);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L_801D70C4;
                }
                goto L_fall_update;
            }
            // Every part in the zero-terminated halfword list at 0x801820F8 gets +0x3C and +0x2E
            // cleared and +0x2C set to 24.
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x20F8);
            c.V0 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0x0));
            c.V1 = Rdram.ReadU16(c.S1 + 0x0);
            if (c.V0 == 0)
            {
                c.A0 = 24;
            }
            else
            {
                c.A0 = 24;
                c.V0 = (c.V1 << 16);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = (c.V0 << 1);
                    c.V1 = (c.V1 + c.V0);
                    c.V1 = (c.V1 << 4);
                    c.V1 = (c.V1 - c.V0);
                    c.V1 = (c.V1 << 2);
                    c.S0 = (c.S2 + c.V1);
                    c.S1 = (c.S1 + 0x2);
                    Rdram.WriteU16(c.S0 + 0x3C, (UInt16)0);
                    Rdram.WriteU16(c.S0 + 0x2C, (UInt16)(c.A0));
                    Rdram.WriteU16(c.S0 + 0x2E, (UInt16)0);
                    c.V0 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0x0));
                    c.V1 = Rdram.ReadU16(c.S1 + 0x0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = (c.V1 << 16);
                } while (true);
                c.V0 = (c.V1 << 16);
            }
            c.A0 = Rdram.ReadU16(c.S2 + 0x2E);
            // Vertical speed starts at -0x20000, +0x3C is cleared, and bit 31 of the flags at
            // +0x34 is set.
            c.V0 = 0xFFFE0000;
            Rdram.WriteU32(c.S2 + 0xC, c.V0);
            c.V0 = Rdram.ReadU32(c.S2 + 0x34);
            c.V1 = 0x80000000;
            Rdram.WriteU16(c.S2 + 0x3C, (UInt16)0);
            c.A0 = (c.A0 + 1);
            c.V0 = (c.V0 | c.V1);
            Rdram.WriteU32(c.S2 + 0x34, c.V0);
            Rdram.WriteU16(c.S2 + 0x2E, (UInt16)(c.A0));
        L_fall_update:
            c.RA = 0x801D7074;
            // After func_801C610C, +0xC grows by 0x3000 each frame. Starting from -0x20000, it is
            // still negative after 10 frames (-0x2000) and becomes +0x1000 after 11.
            func_801C610C(c, m);
            c.V0 = Rdram.ReadU32(c.S2 + 0xC);
            // A sound plays only when the low three bits of the word at 0x8003C854 are 0, so for
            // at most one in eight of its values. Bit 0 of Random_te2 chooses between 1623 and
            // 1619.
            c.V1 = 0x80040000;
            c.V1 = Rdram.ReadU32(c.V1 - 0x37AC);
            c.V0 = (c.V0 + 0x3000);
            c.V1 = (c.V1 & 7);
            if (c.V1 != 0)
            {
                Rdram.WriteU32(c.S2 + 0xC, c.V0);
                // This state returns straight to the epilogue. It skips the shared part update and
                // the copies of +0xB0 and +0xB4.
                goto L_epilogue;
            }
            Rdram.WriteU32(c.S2 + 0xC, c.V0);
            c.RA = 0x801D7098;
            Random_te2(c, m);
            c.V0 = (c.V0 & 1);
            if (c.V0 != 0)
            {
                c.A0 = 1623;
                c.RA = 0x801D70AC;
                TE2_PlaySfxPositional(c, m);
                goto L_epilogue;
            }
            c.A0 = 1619;
            c.RA = 0x801D70BC;
            TE2_PlaySfxPositional(c, m);
            goto L_epilogue;
        L_801D70C4:
            c.S1 = 0x80180000;
            c.S1 = (c.S1 + 0x20F8);
            goto L_reset_loop_check;
        L_reset_loop_body:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (c.V0 + c.V1);
            c.V0 = (c.V0 << 4);
            c.V0 = (c.V0 - c.V1);
            c.V0 = (c.V0 << 2);
            c.S0 = (c.S2 + c.V0);
            c.V0 = Rdram.ReadU16(c.S2 + 0x14);
            c.S1 = (c.S1 + 0x2);
            Rdram.WriteU8(c.S0 + 0xA8, (byte)(0));
            Rdram.WriteU16(c.S0 + 0x14, (UInt16)(c.V0));
        L_reset_loop_check:
            c.V0 = (uint)((int)(short)Rdram.ReadU16(c.S1 + 0x0));
            c.V1 = Rdram.ReadU16(c.S1 + 0x0);
            if (c.V0 != 0)
            {
                goto L_reset_loop_body;
            }
            // +0xB0 and +0xB4 are copied out as 32-bit words to 0x8006C240 and 0x8006C248.
            c.V0 = Rdram.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000;
            Rdram.WriteU32(c.At - 0x3DC0, c.V0);
            c.V0 = Rdram.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000;
            Rdram.WriteU32(c.At - 0x3DB8, c.V0);
        L_epilogue:
            c.RA = Rdram.ReadU32(c.SP + 0x7C);
            c.S4 = Rdram.ReadU32(c.SP + 0x78);
            c.S3 = Rdram.ReadU32(c.SP + 0x74);
            c.S2 = Rdram.ReadU32(c.SP + 0x70);
            c.S1 = Rdram.ReadU32(c.SP + 0x6C);
            c.S0 = Rdram.ReadU32(c.SP + 0x68);
            c.SP = (c.SP + 0x80);
        }
#endif
    }
}
