using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled{
    public static partial class SoTN_te2{
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityBlade(CpuContext c, IMemory m){
            PSMemory M = (PSMemory)m;
            c.SP = c.SP - 144;
            M.WriteU32(c.SP + 128, c.S2);
            // S2 holds the current entity for the whole routine, and every offset and part slot
            // below is relative to it.
            c.S2 = c.A0;
            M.WriteU32(c.SP + 140, c.RA);
            M.WriteU32(c.SP + 136, c.S4);
            M.WriteU32(c.SP + 132, c.S3);
            M.WriteU32(c.SP + 124, c.S1);
            M.WriteU32(c.SP + 120, c.S0);
            // Odd states whose +72 has either of its low two bits set call func_801D60E4 with 14
            // before the state dispatch runs.
            c.V0 = M.ReadU16(c.S2 + 44);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = M.ReadU8(c.S2 + 72);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.A0 = 14;
                    c.RA = 0x801D8C8C;
                    func_801D60E4(c, m);
                }
            }
            // With flag 256 in +52 and state below 24: once slot 13's or slot 10's +136 is nonzero
            // (2580 = 13·188+136, 2016 = 10·188+136), this plays 0x7C6 and calls func_801D60E4
            // with 24. The below-24 test stops it repeating in state 24 and later.
            c.V0 = M.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.V0 = M.ReadU16(c.S2 + 44);
                c.V0 = (c.V0 < 24) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = M.ReadU16(c.S2 + 2580);
                    // Slot 10 is read only when slot 13's +136 is zero; either one being set is
                    // enough.
                    if (c.V0 == 0) {
                        c.V0 = M.ReadU16(c.S2 + 2016);
                    }
                    if (c.V0 != 0) {
                        c.A0 = 0x000007C6;
                        c.RA = 0x801D8CDC;
                        TE2_PlaySfxPositional(c, m);
                        c.A0 = 24;
                        c.RA = 0x801D8CE4;
                        func_801D60E4(c, m);
                    }
                }
            }
            // States 0 to 24 index the jump table of words at 0x801C0000+5092. States 25 and up go
            // straight to the common tail.
            c.V1 = M.ReadU16(c.S2 + 44);
            c.V0 = (c.V1 < 25) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = M.ReadU32(c.At + 5092);
                switch (c.V0) {
                    case 0x801D8D10: goto L_801D8D10;
                    case 0x801D8D38: goto L_801D8D38;
                    case 0x801D8D78: goto L_801D8D78;
                    case 0x801D8E9C: goto L_801D8E9C;
                    case 0x801D8EAC: goto L_801D8EAC;
                    case 0x801D8FA8: goto L_801D8FA8;
                    case 0x801D90E4: goto L_801D90E4;
                    case 0x801D9358: goto L_801D9358;
                    case 0x801D9554: goto L_801D9554;
                    case 0x801D9648: goto L_801D9648;
                    case 0x801D96C8: goto L_801D96C8;
                    case 0x801D9794: goto L_801D9794;
                    case 0x801D9A28: goto L_801D9A28;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                L_801D8D10:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2728;
                c.RA = 0x801D8D20;
                TE2_InitializeEntity(c, m);
                // First frame sets +70 and +71 to 6, clears +86 and copies +48 into facing +20,
                // then falls straight into the wait step.
                c.V1 = M.ReadU16(c.S2 + 48);
                c.V0 = 6;
                M.WriteU16(c.S2 + 86, 0);
                M.WriteU8(c.S2 + 70, (byte)c.V0);
                M.WriteU8(c.S2 + 71, (byte)c.V0);
                M.WriteU16(c.S2 + 20, (ushort)c.V1);
                L_801D8D38:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10940;
                c.RA = 0x801D8D48;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61AC);
                c.V0 = c.V0 & 1;
                // Stays in this state until the check returns bit 0 set. Then it faces the player
                // using the inverted side result and advances the state.
                if (c.V0 == 0) goto L_801D9A28;
                c.RA = 0x801D8D5C;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = M.ReadU16(c.S2 + 44);
                c.V0 = c.V0 ^ 1;
                M.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                M.WriteU16(c.S2 + 44, (ushort)c.V1);
                goto L_801D9A28;
                L_801D8D78:
                c.S4 = 0x80180000;
                c.S4 = c.S4 + 10956;
                // The signed copy decides termination. The unsigned copy in V1 is sign-extended
                // again inside the loop, so a zero slot index ends the table before anything is
                // spawned.
                c.V0 = (uint)(short)M.ReadU16(c.S4);
                c.V1 = M.ReadU16(c.S4);
                if (c.V0 == 0) {
                    c.S3 = c.S2;
                } else {
                    c.S3 = c.S2;
                    // S1 runs 8 bytes ahead of S4, so S1-6, S1-4, S1-2 and S1 read fields +2
                    // through +8 of the current record. Both must advance by 10 together or the
                    // fields drift out of step.
                    c.S1 = c.S4 + 8;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        // The shifts compute ((3·i)·16 − i)·4 = 188·i, so part slot i lies 188·i
                        // bytes after this entity. For example, slot 5 is at 940, slot 15 at 2820
                        // and slot 16 at 3008.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S2 + c.V0;
                        c.A0 = 0x00000032;
                        c.A1 = c.S0;
                        c.RA = 0x801D8DC0;
                        TE2_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = M.ReadU16(c.S1 - 4);
                        M.WriteU16(c.S0 + 158, (ushort)c.V0);
                        c.V1 = (uint)(short)M.ReadU16(c.S1 - 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S2 + c.V0;
                        M.WriteU32(c.S0 + 160, c.V0);
                        c.V0 = M.ReadU16(c.S1 - 2);
                        c.V0 = c.V0 + 512;
                        M.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = M.ReadU16(c.S2 + 36);
                        c.V1 = M.ReadU16(c.S1);
                        c.S4 = c.S4 + 10;
                        // Each new part's +96 points to the part made before it, and the first
                        // part's +96 points to this entity itself. S3 then moves on to the new
                        // part. Every part's +92 points back to this entity.
                        M.WriteU32(c.S0 + 96, c.S3);
                        c.S3 = c.S0;
                        M.WriteU32(c.S3 + 92, c.S2);
                        c.V0 = c.V0 + c.V1;
                        M.WriteU16(c.S3 + 36, (ushort)c.V0);
                        c.V0 = (uint)(short)M.ReadU16(c.S4);
                        c.V1 = M.ReadU16(c.S4);
                        if (c.V0 == 0) break;
                        c.S1 = c.S1 + 10;
                    }
                    c.S1 = c.S1 + 10;
                }
                // Slots 15 and 16 are spawned apart from the table. Each gets +160 pointing at
                // slot 5 or slot 8 (940, 1504), +158 = 12 and +48 = 19. Their +36 is this entity's
                // +36 plus 3 for slot 15 and minus 4 for slot 16.
                c.A0 = 0x00000037;
                c.A1 = c.S2 + 2820;
                // This entity's +96 points to the last part made, so the +96 links form a ring
                // through all table parts. A zero +92 marks this entity as the head.
                M.WriteU32(c.S2 + 96, c.S3);
                M.WriteU32(c.S2 + 92, 0);
                c.RA = 0x801D8E44;
                TE2_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 0x00000037;
                c.A1 = c.S2 + 3008;
                c.S1 = 12;
                c.V0 = c.S2 + 940;
                M.WriteU32(c.S2 + 2980, c.V0);
                c.V0 = M.ReadU16(c.S2 + 36);
                c.S0 = 19;
                M.WriteU16(c.S2 + 2978, (ushort)c.S1);
                M.WriteU16(c.S2 + 2868, (ushort)c.S0);
                c.V0 = c.V0 + 3;
                M.WriteU16(c.S2 + 2856, (ushort)c.V0);
                c.RA = 0x801D8E74;
                TE2_CreateEntityFromCurrentEntity(c, m);
                c.V1 = M.ReadU16(c.S2 + 44);
                c.V0 = c.S2 + 1504;
                M.WriteU32(c.S2 + 3168, c.V0);
                c.V0 = M.ReadU16(c.S2 + 36);
                M.WriteU16(c.S2 + 3166, (ushort)c.S1);
                M.WriteU16(c.S2 + 3056, (ushort)c.S0);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 - 4;
                M.WriteU16(c.S2 + 3044, (ushort)c.V0);
                // The state advances only after all parts exist, then falls through into the next
                // case.
                M.WriteU16(c.S2 + 44, (ushort)c.V1);
                // Reached after spawning: calls func_801D6124 and func_801D60E4 with 5, then falls
                // into the stance step.
                L_801D8E9C:
                c.RA = 0x801D8EA4;
                func_801D6124(c, m);
                c.A0 = 5;
                c.RA = 0x801D8EAC;
                func_801D60E4(c, m);
                L_801D8EAC:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11296;
                c.V1 = M.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11272;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11480;
                c.A2 = 0;
                c.RA = 0x801D8EE0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D8EE8;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D8EF0;
                func_801D88FC(c, m);
                c.RA = 0x801D8EF8;
                func_801D8A3C(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D8F08;
                TE2_polarPlacePartsList(c, m);
                // When +176 is below 2, the step check is skipped and control goes to the tail.
                c.V0 = M.ReadU16(c.S2 + 176);
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 9;
                    goto L_801D9A28;
                }
                // 9 is stored at SP+40 and read back as a halfword, then added to the tested
                // part's +6 when its +136 fires.
                c.V0 = 9;
                M.WriteU32(c.SP + 40, c.V0);
                // S1+6 holds the slot index of the part tested this step, and S0 is that part's
                // record, found with the 188-byte stride.
                c.V1 = (uint)(short)M.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801D8F48;
                func_801D5F48(c, m);
                c.V0 = M.ReadU16(c.S0 + 136);
                if (c.V0 == 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S0 + 6);
                c.V1 = M.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                M.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = M.ReadU8(c.S2 + 132);
                c.V0 = c.V0 ^ 1;
                M.WriteU8(c.S2 + 132, (byte)c.V0);
                c.RA = 0x801D8F80;
                func_801D6124(c, m);
                c.A1 = M.ReadU16(c.S2 + 20);
                c.A0 = c.S0;
                c.RA = 0x801D8F8C;
                func_801D601C(c, m);
                c.A0 = c.S0;
                M.WriteU16(c.S2 + 136, (ushort)c.V0);
                c.RA = 0x801D8F98;
                func_801D8A74(c, m);
                // A nonzero result from func_801D8A74 is passed to func_801D60E4; a zero result
                // stays in this state.
                if (c.V0 != 0) goto L_801D9774;
                goto L_801D9A28;
                L_801D8FA8:
                c.V0 = M.ReadU16(c.S2 + 46);
                // Substep 0 runs once: it sets +176 to 1 and moves +46 to 1.
                if (c.V0 != 0) {
                    c.V1 = 1;
                } else {
                    c.V1 = 1;
                    c.V0 = M.ReadU16(c.S2 + 46);
                    M.WriteU16(c.S2 + 176, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    M.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11336;
                c.V1 = M.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11320;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11536;
                c.A2 = 0;
                c.RA = 0x801D8FFC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D9004;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D900C;
                func_801D88FC(c, m);
                c.RA = 0x801D9014;
                func_801D8A3C(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D9024;
                TE2_polarPlacePartsList(c, m);
                c.V0 = M.ReadU16(c.S2 + 176);
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 9;
                    goto L_801D9A28;
                }
                c.V0 = 9;
                M.WriteU32(c.SP + 40, c.V0);
                c.V1 = (uint)(short)M.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801D9064;
                func_801D5F48(c, m);
                c.V0 = M.ReadU16(c.S0 + 136);
                if (c.V0 == 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S0 + 6);
                c.V1 = M.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                M.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = M.ReadU8(c.S2 + 132);
                c.V0 = c.V0 ^ 1;
                M.WriteU8(c.S2 + 132, (byte)c.V0);
                c.RA = 0x801D909C;
                func_801D6124(c, m);
                c.A1 = M.ReadU16(c.S2 + 20);
                c.A0 = c.S0;
                // This variant first tests the opposite facing and calls func_801D60E4 with 6 if
                // that reports nonzero, then runs the normal-facing test.
                c.A1 = c.A1 ^ 1;
                c.RA = 0x801D90AC;
                func_801D601C(c, m);
                if (c.V0 != 0) {
                    c.A0 = 6;
                    c.RA = 0x801D90BC;
                    func_801D60E4(c, m);
                }
                c.A1 = M.ReadU16(c.S2 + 20);
                c.A0 = c.S0;
                c.RA = 0x801D90C8;
                func_801D601C(c, m);
                c.A0 = c.S2;
                M.WriteU16(c.S2 + 136, (ushort)c.V0);
                c.RA = 0x801D90D4;
                func_801D8A74(c, m);
                if (c.V0 != 0) goto L_801D9774;
                goto L_801D9A28;
                L_801D90E4:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11296;
                c.A1 = M.ReadU8(c.S2 + 132);
                c.A0 = 1;
                if (c.A1 == c.A0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11272;
                }
                // Substep at +46: 0 and 1 play animations, 2 sets up the +8/+12 values, and 3 runs
                // them. Anything above 3 only places the parts.
                c.V1 = M.ReadU16(c.S2 + 46);
                if (c.V1 == c.A0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 != 0) goto L_801D9344;
                    } else {
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.V0 = 3;
                            goto L_801D9218;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0) goto L_801D9344;
                        goto L_801D9258;
                    }
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11184;
                    if (c.A1 == c.A0) {
                        c.S1 = 0x80180000;
                        c.S1 = c.S1 + 11152;
                    }
                    c.A0 = c.S1;
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 12188;
                    c.A2 = 0;
                    c.RA = 0x801D9174;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                    c.A0 = c.S1;
                    c.RA = 0x801D917C;
                    func_801D5D0C(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801D9184;
                    func_801D88FC(c, m);
                    c.RA = 0x801D918C;
                    func_801D8A3C(c, m);
                    // Substep 0 always moves on. +46 goes from 0 to 1, and if +176 and +180 are
                    // both zero this frame it is incremented once more, so 2 is written.
                    c.V0 = M.ReadU16(c.S2 + 176);
                    if (c.V0 == 0) {
                        c.V0 = M.ReadU16(c.S2 + 180);
                        if (c.V0 == 0) {
                            c.V0 = M.ReadU16(c.S2 + 46);
                            c.V0 = c.V0 + 1;
                            M.WriteU16(c.S2 + 46, (ushort)c.V0);
                        }
                    }
                    c.V0 = M.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    goto L_801D9340;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11736;
                c.A2 = 0;
                c.RA = 0x801D91DC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D91E4;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D91EC;
                func_801D88FC(c, m);
                c.RA = 0x801D91F4;
                func_801D8A3C(c, m);
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) goto L_801D9344;
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9344;
                c.V0 = M.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                goto L_801D9340;
                L_801D9218:
                c.V0 = M.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = 0x00020000;
                } else {
                    c.V0 = 0x00020000;
                    c.V0 = 0xFFFD0000;
                }
                c.V0 = c.V0 | 0x00008000;
                M.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0xFFFF0000;
                M.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801D9248;
                func_801D6124(c, m);
                c.V0 = M.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                L_801D9258:
                c.RA = 0x801D9260;
                func_801C610C(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11768;
                c.V0 = M.ReadU32(c.S2 + 12);
                c.A2 = 0;
                // +12 grows by 5632 on each frame of substep 3. Starting from 0xFFFF0000 it passes
                // zero on the 12th frame, since 11·5632 = 61952 and 12·5632 = 67584 > 65536.
                c.V0 = c.V0 + 5632;
                M.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801D9280;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D9288;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D9290;
                func_801D62F8(c, m);
                c.RA = 0x801D9298;
                func_801D8A3C(c, m);
                c.A1 = c.SP + 16;
                c.V1 = (uint)(short)M.ReadU16(c.S1 + 6);
                c.V0 = 9;
                M.WriteU32(c.SP + 40, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801D92C8;
                func_801D5F48(c, m);
                c.V0 = M.ReadU16(c.S0 + 136);
                if (c.V0 == 0) goto L_801D9344;
                // 0x646 plays only on a frame when the tested part's +136 is set.
                c.A0 = 0x00000646;
                c.RA = 0x801D92E0;
                TE2_PlaySfxPositional(c, m);
                c.V0 = M.ReadU16(c.S0 + 6);
                c.V1 = M.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                M.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = M.ReadU8(c.S2 + 132);
                c.V0 = c.V0 ^ 1;
                M.WriteU8(c.S2 + 132, (byte)c.V0);
                c.RA = 0x801D9308;
                func_801D6124(c, m);
                c.A1 = M.ReadU16(c.S2 + 20);
                c.A0 = c.S0;
                c.RA = 0x801D9314;
                func_801D601C(c, m);
                c.A0 = c.S0;
                M.WriteU16(c.S2 + 136, (ushort)c.V0);
                c.RA = 0x801D9320;
                func_801D8A74(c, m);
                // With a nonzero result the substep is left as it is and func_801D60E4 takes the
                // result; otherwise +46 returns to 1.
                if (c.V0 != 0) {
                    c.A0 = c.V0;
                    c.RA = 0x801D9330;
                    func_801D60E4(c, m);
                    goto L_801D9344;
                }
                c.V0 = 1;
                L_801D9340:
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                L_801D9344:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D9350;
                TE2_polarPlacePartsList(c, m);
                goto L_801D9A28;
                L_801D9358:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11184;
                c.V0 = M.ReadU8(c.S2 + 132);
                c.S0 = 1;
                if (c.V0 == c.S0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11152;
                }
                c.V1 = M.ReadU16(c.S2 + 46);
                if (c.V1 == c.S0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = 1;
                            goto L_801D93C0;
                        }
                        c.V0 = 1;
                        goto L_801D9A28;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L_801D9464;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.A0 = c.S1;
                        goto L_801D94F0;
                    }
                    c.A0 = c.S1;
                    goto L_801D9A28;
                    L_801D93C0:
                    c.V1 = M.ReadU16(c.S2 + 46);
                    // Substep 0 raises +141 on slots 15 and 16 (2961 and 3149 are their base plus
                    // 141) and clears this entity's own +141. Substep 2 clears theirs again.
                    M.WriteU8(c.S2 + 2961, (byte)c.V0);
                    M.WriteU8(c.S2 + 3149, (byte)c.V0);
                    M.WriteU8(c.S2 + 141, 0);
                    c.V1 = c.V1 + 1;
                    M.WriteU16(c.S2 + 46, (ushort)c.V1);
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 12100;
                c.A2 = 0;
                c.RA = 0x801D93E8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D93F0;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D93F8;
                func_801D88FC(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D9408;
                TE2_polarPlacePartsList(c, m);
                // A nonzero +72 on slot 16 (3080 = 16·188+72) latches this entity's +141 to 1 for
                // the rest of the substep.
                c.V0 = M.ReadU8(c.S2 + 3080);
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    M.WriteU8(c.S2 + 141, (byte)c.V0);
                }
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) goto L_801D9A28;
                // When the animation ends, a set +141 moves straight to substep 3 and skips 2;
                // otherwise it goes to 2.
                c.V0 = M.ReadU8(c.S2 + 141);
                if (c.V0 == 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    M.WriteU16(c.S2 + 46, (ushort)c.V0);
                    goto L_801D9A28;
                }
                c.V0 = 2;
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L_801D9A28;
                L_801D9464:
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 12148;
                c.A2 = 0;
                c.RA = 0x801D9474;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D947C;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D9484;
                func_801D88FC(c, m);
                c.V0 = M.ReadU16(c.S2 + 176);
                // 0x66A plays on the frame when +176 equals 1 while +180 is zero.
                if (c.V0 == c.S0) {
                    c.V0 = M.ReadU16(c.S2 + 180);
                    if (c.V0 == 0) {
                        c.A0 = 0x0000066A;
                        c.RA = 0x801D94AC;
                        TE2_PlaySfxPositional(c, m);
                    }
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D94BC;
                TE2_polarPlacePartsList(c, m);
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 46);
                M.WriteU8(c.S2 + 2961, 0);
                M.WriteU8(c.S2 + 3149, 0);
                goto L_801D9948;
                L_801D94F0:
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11392;
                c.A2 = 0;
                c.RA = 0x801D94FC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D9504;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D950C;
                func_801D88FC(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D951C;
                TE2_polarPlacePartsList(c, m);
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto L_801D9A28;
                }
                c.A0 = c.S2;
                // Shared exit, with A0 set by the caller. A nonzero result from func_801D8A74 goes
                // to func_801D60E4; a zero result calls it with 5.
                L_801D953C:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x801D9544;
                func_801D8A74(c, m);
                if (c.V0 != 0) goto L_801D9774;
                goto L_801D9784;
                L_801D9554:
                c.V0 = M.ReadU16(c.S2 + 46);
                // Sound 0x7C4 plays only once, on substep 0, which then moves to 1.
                if (c.V0 == 0) {
                    c.A0 = 0x000007C4;
                    c.RA = 0x801D956C;
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = M.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    M.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11244;
                c.V1 = M.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11216;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 12300;
                c.A2 = 0;
                c.RA = 0x801D95B0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D95B8;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D95C0;
                func_801D88FC(c, m);
                c.RA = 0x801D95C8;
                func_801D8A3C(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D95D8;
                TE2_polarPlacePartsList(c, m);
                // The part named at S1+10 has +141 held at 1 while the animation runs and cleared
                // when it ends.
                c.V1 = (uint)(short)M.ReadU16(c.S1 + 10);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = 1;
                M.WriteU8(c.S0 + 141, (byte)c.V0);
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto L_801D9A28;
                }
                c.A0 = c.S2;
                c.V1 = (uint)(short)M.ReadU16(c.S1 + 10);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                M.WriteU8(c.S0 + 141, 0);
                goto L_801D953C;
                L_801D9648:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11296;
                c.V1 = M.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11272;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11832;
                c.A2 = 0;
                c.RA = 0x801D967C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D9684;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D968C;
                func_801D88FC(c, m);
                c.RA = 0x801D9694;
                func_801D8A3C(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D96A4;
                TE2_polarPlacePartsList(c, m);
                // Only +180 gates the end here. On finishing, it clears +136 and flips facing
                // before the shared exit.
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto L_801D9A28;
                }
                c.A0 = c.S2;
                c.V0 = M.ReadU16(c.S2 + 20);
                M.WriteU16(c.S2 + 136, 0);
                c.V0 = c.V0 ^ 1;
                M.WriteU16(c.S2 + 20, (ushort)c.V0);
                goto L_801D953C;
                L_801D96C8:
                c.V0 = M.ReadU16(c.S2 + 46);
                if (c.V0 == 0) {
                    // Sound 0x7C5 plays only once, on substep 0, which then moves to 1.
                    c.A0 = 0x000007C5;
                    c.RA = 0x801D96E0;
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = M.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    M.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11184;
                c.V1 = M.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11152;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 12392;
                c.A2 = 0;
                c.RA = 0x801D9724;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D972C;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D9734;
                func_801D88FC(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D9744;
                TE2_polarPlacePartsList(c, m);
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) goto L_801D9A28;
                c.A0 = c.S2;
                c.RA = 0x801D976C;
                func_801D8A74(c, m);
                if (c.V0 == 0) goto L_801D9784;
                L_801D9774:
                c.A0 = c.V0;
                c.RA = 0x801D977C;
                func_801D60E4(c, m);
                goto L_801D9A28;
                L_801D9784:
                c.A0 = 5;
                c.RA = 0x801D978C;
                func_801D60E4(c, m);
                goto L_801D9A28;
                L_801D9794:
                c.V1 = M.ReadU16(c.S2 + 46);
                c.V0 = (c.V1 < 6) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L_801D9A28;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = M.ReadU32(c.At + 5196);
                switch (c.V0) {
                    case 0x801D97C0: goto L_801D97C0;
                    case 0x801D9814: goto L_801D9814;
                    case 0x801D98AC: goto L_801D98AC;
                    case 0x801D992C: goto L_801D992C;
                    case 0x801D995C: goto L_801D995C;
                    case 0x801D99C4: goto L_801D99C4;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                L_801D97C0:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11116;
                while (true) {
                    c.V0 = (uint)(short)M.ReadU16(c.S1);
                    c.V1 = M.ReadU16(c.S1);
                    if (c.V0 == 0) break;
                    c.V0 = c.V1 << 16;
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 2;
                    c.S0 = c.S2 + c.V1;
                    c.S1 = c.S1 + 2;
                    M.WriteU16(c.S0 + 60, 0);
                }
                c.V0 = c.V1 << 16;
                c.V0 = M.ReadU16(c.S2 + 46);
                M.WriteU16(c.S2 + 60, 0);
                c.V0 = c.V0 + 1;
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                L_801D9814:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11184;
                c.V1 = M.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 11152;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 12540;
                c.A2 = 0;
                c.RA = 0x801D9848;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D9850;
                func_801D5D0C(c, m);
                c.A0 = c.S1;
                c.RA = 0x801D9858;
                func_801D88FC(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D9868;
                TE2_polarPlacePartsList(c, m);
                // 0x644 plays when +176 equals 3 and +180 is zero.
                c.V1 = M.ReadU16(c.S2 + 176);
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = M.ReadU16(c.S2 + 180);
                    if (c.V0 == 0) {
                        c.A0 = 0x00000644;
                        c.RA = 0x801D9890;
                        TE2_PlaySfxPositional(c, m);
                    }
                }
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                // Carries +180 into the shared zero test, so the substep advances only when +180
                // is also zero.
                goto L_801D993C;
                L_801D98AC:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11352;
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 12580;
                c.A2 = 0;
                c.RA = 0x801D98C8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S1;
                c.RA = 0x801D98D0;
                TE2_polarPlacePartsWithAngvel(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 11116;
                c.RA = 0x801D98E0;
                TE2_polarPlacePartsList(c, m);
                c.V0 = M.ReadU16(c.S2 + 176);
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 180);
                if (c.V0 != 0) goto L_801D9A28;
                // End of substep 2: plays sound 0x627, sets slot 15's +140 to 1 and its +156 and
                // +30 (2976, 2850) to 1024, and starts a 32-frame count in +128.
                c.A0 = 0x00000627;
                c.RA = 0x801D9908;
                TE2_PlaySfxPositional(c, m);
                c.V0 = 1;
                M.WriteU8(c.S2 + 2960, (byte)c.V0);
                c.V0 = 1024;
                M.WriteU16(c.S2 + 2976, (ushort)c.V0);
                M.WriteU16(c.S2 + 2850, (ushort)c.V0);
                c.V0 = M.ReadU16(c.S2 + 46);
                c.V1 = 32;
                M.WriteU16(c.S2 + 128, (ushort)c.V1);
                goto L_801D9948;
                L_801D992C:
                c.V0 = M.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1;
                M.WriteU16(c.S2 + 128, (ushort)c.V0);
                // Shifting left by 16 tests only the low halfword, so the count behaves as a
                // ushort. Starting from 32 it reaches zero on the 32nd frame.
                c.V0 = c.V0 << 16;
                L_801D993C:
                if (c.V0 != 0) goto L_801D9A28;
                c.V0 = M.ReadU16(c.S2 + 46);
                L_801D9948:
                c.V0 = c.V0 + 1;
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L_801D9A28;
                L_801D995C:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11116;
                c.V0 = (uint)(short)M.ReadU16(c.S1);
                c.V1 = M.ReadU16(c.S1);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 16;
                } else {
                    c.V0 = c.V1 << 16;
                    c.A0 = 24;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S2 + c.V1;
                        c.S1 = c.S1 + 2;
                        // Every listed part gets +44 = 24 and +46 = 0. After the loop, +128 is set
                        // to 64 for the final countdown.
                        M.WriteU16(c.S0 + 44, (ushort)c.A0);
                        M.WriteU16(c.S0 + 46, 0);
                        c.V0 = (uint)(short)M.ReadU16(c.S1);
                        c.V1 = M.ReadU16(c.S1);
                        if (c.V0 == 0) break;
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = M.ReadU16(c.S2 + 46);
                c.V1 = 64;
                M.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                M.WriteU16(c.S2 + 46, (ushort)c.V0);
                L_801D99C4:
                c.V0 = 0x80040000;
                c.V0 = M.ReadU32(c.V0 - 14252);
                c.V0 = c.V0 & 0x00000007;
                if (c.V0 == 0) {
                    c.RA = 0x801D99E4;
                    Random_te2(c, m);
                    c.V0 = c.V0 & 0x00000001;
                    if (c.V0 == 0) {
                        c.A0 = 0x00000653;
                    } else {
                        c.A0 = 0x00000653;
                        c.A0 = 0x00000657;
                    }
                    c.RA = 0x801D99FC;
                    TE2_PlaySfxPositional(c, m);
                }
                c.V0 = M.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 1;
                M.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                // After 64 frames the entity is destroyed. Both outcomes jump past the tail, so
                // the parts and globals are not touched on these frames.
                if (c.V0 != 0) goto L_801D9AB0;
                c.A0 = c.S2;
                c.RA = 0x801D9A20;
                TE2_DestroyEntity(c, m);
                goto L_801D9AB0;
            }
            // Common tail for every state. Each listed part gets +168 cleared and this entity's
            // facing (+20) copied, so the parts follow the body each frame. The list at 11116
            // holds 16-bit slot indices ending at zero.
            L_801D9A28:
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 11116;
            while (true) {
                c.V0 = (uint)(short)M.ReadU16(c.S1);
                c.V1 = M.ReadU16(c.S1);
                if (c.V0 == 0) break;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = M.ReadU16(c.S2 + 20);
                c.S1 = c.S1 + 2;
                M.WriteU8(c.S0 + 168, 0);
                M.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            // Publishes this entity's +176 and +180 to two globals on every pass through the tail;
            // the final death countdown exits past this.
            c.V0 = M.ReadU16(c.S2 + 176);
            c.At = 0x80070000;
            M.WriteU32(c.At - 15808, c.V0);
            c.V0 = M.ReadU16(c.S2 + 180);
            c.At = 0x80070000;
            M.WriteU32(c.At - 15800, c.V0);
            L_801D9AB0:
            c.RA = M.ReadU32(c.SP + 140);
            c.S4 = M.ReadU32(c.SP + 136);
            c.S3 = M.ReadU32(c.SP + 132);
            c.S2 = M.ReadU32(c.SP + 128);
            c.S1 = M.ReadU32(c.SP + 124);
            c.S0 = M.ReadU32(c.SP + 120);
            c.SP = c.SP + 144;
        }
#endif
    }
}
