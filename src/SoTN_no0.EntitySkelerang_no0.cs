/*
 * Runs one update of the entity whose record address arrives in A0, reading and writing its fields
 * through PSMemory at fixed offsets from that address. Two checks come first and may call
 * SetStep_no0. One applies when the step halfword at 0x2C is odd and the GetDistanceToPlayer
 * results are small. The other applies when bit 0x100 of the word at 0x34 is set and the step is
 * below 10. The step then picks a handler from a table of code addresses. Paths that stay in this
 * method end at a shared tail that derives fields 0x10, 0x12, 0x46 and 0x47 from the signed
 * halfword at 0x56.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkelerang_no0(CpuContext c, IMemory m) {
        // S1 holds the entity address for the whole call, so helper calls that overwrite A0 and V0
        // do not lose it. RA, S0, S1, S2 and S3 are saved in a 40-byte frame and restored at the
        // end.
        var p = (PSMemory)m;
        c.SP -= 40u;
        p.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x20u, c.RA);
        p.WriteU32(c.SP + 0x1Cu, c.S3);
        p.WriteU32(c.SP + 0x18u, c.S2);
        p.WriteU32(c.SP + 0x10u, c.S0);
        // Only odd step values take this check. Both distances are compared as signed ints. For
        // example, Y 20 and X 60 pass, and SetStep_no0 is called with 8. Y 32 stops the check
        // before X is read.
        c.V0 = (uint)p.ReadU16(c.S1 + 0x2Cu);
        c.V0 &= 0x1u;
        if (c.V0 != 0u) {
            c.RA = 0x801D1954u;
            GetDistanceToPlayerY_no0(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 != 0u) {
                c.RA = 0x801D1968u;
                GetDistanceToPlayerX_no0(c, m);
                c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 0x00000008u;
                    c.RA = 0x801D197Cu;
                    SetStep_no0(c, m);
                }
            }
        }
        // This check runs whatever the first check did. It only acts when the step read now is
        // below 10. The sound-like call at 0x801CC658 gets 0x62B in A0 either way, but the call
        // itself only happens on the lower branch.
        c.V0 = p.ReadU32(c.S1 + 0x34u);
        c.V0 &= 0x100u;
        if (c.V0 != 0u) {
            c.V0 = (uint)p.ReadU16(c.S1 + 0x2Cu);
            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 0x0000062Bu;
            } else {
                c.A0 = 0x0000062Bu;
                // Clears the halfword at 0x3C. Then it destroys the child slot at S1+0xBC. Then it
                // writes 4 into offset 0x2C of the slots at 0x178 and 0x234 (0x1A4 = 0x178+0x2C,
                // 0x260 = 0x234+0x2C).
                p.WriteU16(c.S1 + 0x3Cu, 0);
                c.RA = 0x801D19ACu;
                Dispatcher.Call(c, m, 0x801CC658u);
                c.A0 = c.S1 + 0xBCu;
                c.RA = 0x801D19B4u;
                DestroyEntity_no0(c, m);
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56u);
                c.V1 = 0x00000004u;
                p.WriteU16(c.S1 + 0x1A4u, (ushort)c.V1);
                p.WriteU16(c.S1 + 0x260u, (ushort)c.V1);
                // The next step depends on the signed value at 0x56. Below 40 it is 12 (0xC),
                // otherwise it is 10 (0xA). For example, 0x56 = 39 gives step 12.
                c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 0x0000000Cu;
                } else {
                    c.A0 = 0x0000000Cu;
                    c.A0 = 0x0000000Au;
                }
                c.RA = 0x801D19DCu;
                SetStep_no0(c, m);
            }
        }
        // The step is read again, because either check above may have changed it. Values of 17 or
        // more skip the table and go straight to the tail.
        c.V1 = (uint)p.ReadU16(c.S1 + 0x2Cu);
        c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Each table entry is 4 bytes. Step 5, for example, reads the word at 0x801C15C8 + 20
            // = 0x801C15DC. The word read is a code address that the switch maps to a label.
            c.At = 0x801C0000u;
            c.At += c.V0;
            c.V0 = (uint)p.ReadU32(c.At + 0x15C8u);
            switch (c.V0) {
                // A table word that matches no label is passed to Dispatcher.Call, and the method
                // returns without reaching the tail.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
                case 0x801D1A08u: {
                    goto L0;
                }
                case 0x801D1A70u: {
                    goto L1;
                }
                case 0x801D1A94u: {
                    goto L2;
                }
                case 0x801D1AE8u: {
                    goto L3;
                }
                case 0x801D1B08u: {
                    goto L4;
                }
                case 0x801D1BB4u: {
                    goto L6;
                }
                case 0x801D1C4Cu: {
                    goto L7;
                }
                case 0x801D1C84u: {
                    goto L8;
                }
                case 0x801D1CD0u: {
                    goto L10;
                }
                case 0x801D1DA4u: {
                    goto L14;
                }
                case 0x801D1DE4u: {
                    goto L15;
                }
                case 0x801D1ED4u: {
                    goto L16;
                }
                case 0x801D1F98u: {
                    goto L19;
                }
                case 0x801D203Cu: {
                    goto L20;
                }
            }
            // Initializes the entity from the data at 0x80180B6C. It then fills three child slots,
            // each 0xBC bytes apart, at S1+0xBC, +0x178 and +0x234. The first is created with id
            // 0x30; the other two with id 0x2F.
            L0: ;
            c.A0 = 0x80180000u;
            c.A0 += 0xB6Cu;
            c.RA = 0x801D1A18u;
            InitializeEntity_no0(c, m);
            c.A0 = 0x00000030u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBCu;
            c.RA = 0x801D1A28u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 0x0000002Fu;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0x178u;
            c.RA = 0x801D1A38u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 0x0000002Fu;
            c.A1 = c.S1;
            // 0x1A8 and 0x18C are offsets 0x30 and 0x14 inside the slot at 0x178. That slot gets
            // 0x30 cleared and 0x14 copied from the parent's 0x30.
            c.V0 = (uint)p.ReadU16(c.S1 + 0x30u);
            c.A2 = c.S1 + 0x234u;
            p.WriteU16(c.S1 + 0x1A8u, 0);
            p.WriteU16(c.S1 + 0x18Cu, (ushort)c.V0);
            c.RA = 0x801D1A54u;
            CreateEntityFromEntity_no0(c, m);
            // 0x264 and 0x248 are offsets 0x30 and 0x14 of the slot at 0x234. That slot's 0x30
            // becomes 1. Its 0x14, and the parent's own 0x14, both take the parent's 0x30.
            c.V1 = (uint)p.ReadU16(c.S1 + 0x30u);
            c.A0 = (uint)p.ReadU16(c.S1 + 0x30u);
            c.V0 = 0x00000001u;
            p.WriteU16(c.S1 + 0x264u, (ushort)c.V0);
            p.WriteU16(c.S1 + 0x248u, (ushort)c.V1);
            p.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
            goto L20;
            // Only bit 0 of the collision helper's result matters. When it is set, control joins
            // L5, which sets step 3.
            L1: ;
            c.A0 = 0x80180000u;
            c.A0 += 0x1E94u;
            c.RA = 0x801D1A80u;
            UnkCollisionFunc3_no0(c, m);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u) {
                goto L5;
            }
            goto L20;
            // 0x56 is set to 1 on both branches. When bit 0x100 of the halfword at 0x6 is set,
            // nothing else happens this call.
            L2: ;
            c.V0 = (uint)p.ReadU16(c.S1 + 0x6u);
            c.V1 = 0x00000001u;
            c.V0 &= 0x100u;
            if (c.V0 != 0u) {
                p.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
                goto L20;
            }
            p.WriteU16(c.S1 + 0x56u, (ushort)c.V1);
            c.RA = 0x801D1AB0u;
            GetDistanceToPlayerX_no0(c, m);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L20;
            }
            // GetSideToPlayer bit 0 is inverted and then compared with the facing value at 0x14.
            // For example, side 0 gives 1, so step 5 is only set while 0x14 holds 1.
            c.RA = 0x801D1AC4u;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 0x1u;
            c.V1 = (uint)p.ReadU16(c.S1 + 0x14u);
            c.V0 = c.V0 ^ 0x1u;
            if (c.V0 != c.V1) {
                goto L20;
            }
            c.A0 = 0x00000005u;
            c.RA = 0x801D1AE0u;
            SetStep_no0(c, m);
            goto L20;
            // The routine at 0x801C7930 is called with a data address in A0 and the entity in A1.
            // A nonzero result keeps the current step; zero goes to L9, which sets step 4.
            L3: ;
            c.A0 = 0x80180000u;
            c.A0 += 0x1EC8u;
            c.A1 = c.S1;
            c.RA = 0x801D1AF8u;
            Dispatcher.Call(c, m, 0x801C7930u);
            if (c.V0 != 0u) {
                goto L20;
            }
            goto L9;
            // The sub-state at 0x2E is 0 only on the first call in this step. That first call
            // clears the counter at 0x84 and moves 0x2E to 1.
            L4: ;
            c.V0 = (uint)p.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 == 0u) {
                c.V0 = (uint)p.ReadU16(c.S1 + 0x2Eu);
                p.WriteU16(c.S1 + 0x84u, 0);
                c.V0 += 1u;
                p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            }
            // Each zero result from 0x801C7930 adds one to 0x84. The checks below only run when
            // the signed counter equals exactly 3.
            c.A0 = 0x80180000u;
            c.A0 += 0x1EDCu;
            c.A1 = c.S1;
            c.RA = 0x801D1B38u;
            Dispatcher.Call(c, m, 0x801C7930u);
            if (c.V0 == 0u) {
                c.V0 = (uint)p.ReadU16(c.S1 + 0x84u);
                c.V0 += 1u;
                p.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x84u);
            c.V0 = 0x00000003u;
            if (c.V1 != c.V0) {
                goto L20;
            }
            // The counter restarts at 0. Passing X < 144, Y < 144 and the facing test sets step 4.
            // Failing any of them falls into L5 and sets step 3.
            p.WriteU16(c.S1 + 0x84u, 0);
            c.RA = 0x801D1B68u;
            GetDistanceToPlayerX_no0(c, m);
            c.V0 = (uint)((int)c.V0 < 144 ? 1 : 0);
            if (c.V0 != 0u) {
                c.RA = 0x801D1B7Cu;
                GetDistanceToPlayerY_no0(c, m);
                c.V0 = (uint)((int)c.V0 < 144 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.RA = 0x801D1B90u;
                    GetSideToPlayer_no0(c, m);
                    c.V0 = c.V0 & 0x1u;
                    c.V1 = (uint)p.ReadU16(c.S1 + 0x14u);
                    c.V0 = c.V0 ^ 0x1u;
                    if (c.V0 == c.V1) {
                        goto L9;
                    }
                }
            }
            L5: ;
            c.A0 = 0x00000003u;
            c.RA = 0x801D1BACu;
            SetStep_no0(c, m);
            goto L20;
            // A zero result from 0x801C7930 sets step 6. The check on 0x56 below still runs in the
            // same call.
            L6: ;
            c.A0 = 0x80180000u;
            c.A0 += 0x1F00u;
            c.A1 = c.S1;
            c.RA = 0x801D1BC4u;
            Dispatcher.Call(c, m, 0x801C7930u);
            if (c.V0 == 0u) {
                c.A0 = 0x00000006u;
                c.RA = 0x801D1BD4u;
                SetStep_no0(c, m);
            }
            // Only when the signed 0x56 is exactly 30 does this block run. It calls 0x801CC658
            // with 0x69E and repositions the three children.
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56u);
            c.V0 = 0x0000001Eu;
            if (c.V1 != c.V0) {
                goto L20;
            }
            c.A0 = 0x0000069Eu;
            c.RA = 0x801D1BECu;
            Dispatcher.Call(c, m, 0x801CC658u);
            // The slot at 0xBC takes its offsets 0x2 and 0x6 (0xBE, 0xC2) from the halfwords at
            // 0x800733DA and 0x800733DE.
            c.V0 = 0x80070000u;
            c.V0 = (uint)p.ReadU16(c.V0 + 0x33DAu);
            c.A0 = (uint)p.ReadU16(c.S1 + 0x1A4u);
            c.A1 = (uint)p.ReadU16(c.S1 + 0x2u);
            c.V1 = (uint)p.ReadU16(c.S1 + 0x260u);
            c.A2 = (uint)p.ReadU16(c.S1 + 0x6u);
            p.WriteU16(c.S1 + 0xBEu, (ushort)c.V0);
            c.A3 = 0x80070000u;
            c.A3 = (uint)p.ReadU16(c.A3 + 0x33DEu);
            // The slots at 0x178 and 0x234 copy the parent's 0x2 and 0x6 (0x17A/0x17E and
            // 0x236/0x23A). Their steps at 0x1A4 and 0x260 each go up by one. Their 0x56 fields
            // (0x1CE, 0x28A) become 0x2B.
            c.V0 = (uint)p.ReadU16(c.S1 + 0x6u);
            c.A0 += 1u;
            p.WriteU16(c.S1 + 0x17Au, (ushort)c.A1);
            c.A1 = (uint)p.ReadU16(c.S1 + 0x2u);
            c.V1 += 1u;
            p.WriteU16(c.S1 + 0x1A4u, (ushort)c.A0);
            p.WriteU16(c.S1 + 0x23Au, (ushort)c.A2);
            p.WriteU16(c.S1 + 0x260u, (ushort)c.V1);
            p.WriteU16(c.S1 + 0x17Eu, (ushort)c.V0);
            c.V0 = 0x0000002Bu;
            p.WriteU16(c.S1 + 0x1CEu, (ushort)c.V0);
            p.WriteU16(c.S1 + 0x236u, (ushort)c.A1);
            p.WriteU16(c.S1 + 0x28Au, (ushort)c.V0);
            p.WriteU16(c.S1 + 0xC2u, (ushort)c.A3);
            goto L20;
            // Proceeds only when both child slot steps at 0x1A4 and 0x260 equal 3. Both are then
            // reset to 1, and step 7 is set.
            L7: ;
            c.V1 = (uint)p.ReadU16(c.S1 + 0x1A4u);
            c.V0 = 0x00000003u;
            if (c.V1 != c.V0) {
                goto L20;
            }
            c.V0 = (uint)p.ReadU16(c.S1 + 0x260u);
            if (c.V0 != c.V1) {
                c.A0 = 0x00000007u;
                goto L20;
            }
            c.A0 = 0x00000007u;
            c.V0 = 0x00000001u;
            p.WriteU16(c.S1 + 0x1A4u, (ushort)c.V0);
            p.WriteU16(c.S1 + 0x260u, (ushort)c.V0);
            c.RA = 0x801D1C7Cu;
            SetStep_no0(c, m);
            goto L20;
            // After 0x801C7930 returns zero, 0x84 is incremented and sign-extended from 16 bits.
            // Below 3 the step becomes 4 (L9). At 3 or more it becomes 9 (L13). For example, 2
            // becomes 3 and selects step 9.
            L8: ;
            c.A0 = 0x80180000u;
            c.A0 += 0x1F34u;
            c.A1 = c.S1;
            c.RA = 0x801D1C94u;
            Dispatcher.Call(c, m, 0x801C7930u);
            if (c.V0 != 0u) {
                goto L20;
            }
            c.V0 = (uint)p.ReadU16(c.S1 + 0x84u);
            c.V0 += 1u;
            p.WriteU16(c.S1 + 0x84u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L13;
            }
            L9: ;
            c.A0 = 0x00000004u;
            c.RA = 0x801D1CC8u;
            SetStep_no0(c, m);
            goto L20;
            L10: ;
            c.V1 = (uint)p.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x00000001u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L20;
                    }
                } else {
                    c.V0 = 0x00000002u;
                    if (c.V1 != c.V0) {
                        goto L20;
                    }
                    goto L12;
                }
                c.A0 = 0x80180000u;
                c.A0 += 0x1F38u;
                c.A1 = c.S1;
                c.RA = 0x801D1D1Cu;
                Dispatcher.Call(c, m, 0x801C7930u);
                if (c.V0 != 0u) {
                    goto L20;
                }
                goto L11;
            }
            // The result of this call is ignored. The sub-state only stays at 1 while X < 81 and Y
            // < 49. For example, X 90 advances it at once.
            c.A0 = 0x80180000u;
            c.A0 += 0x1F60u;
            c.A1 = c.S1;
            c.RA = 0x801D1D3Cu;
            Dispatcher.Call(c, m, 0x801C7930u);
            c.RA = 0x801D1D44u;
            GetDistanceToPlayerX_no0(c, m);
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
            if (c.V0 != 0u) {
                c.RA = 0x801D1D58u;
                GetDistanceToPlayerY_no0(c, m);
                c.V0 = (uint)((int)c.V0 < 49 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L20;
                }
            }
            // Advancing the sub-state also clears the halfwords at 0x50 and 0x52.
            L11: ;
            c.V0 = (uint)p.ReadU16(c.S1 + 0x2Eu);
            p.WriteU16(c.S1 + 0x50u, 0);
            p.WriteU16(c.S1 + 0x52u, 0);
            c.V0 += 1u;
            p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            goto L20;
            // Sub-state 2 runs the table at 0x80181F4C. A zero result sets step 9.
            L12: ;
            c.A0 = 0x80180000u;
            c.A0 += 0x1F4Cu;
            c.A1 = c.S1;
            c.RA = 0x801D1D8Cu;
            Dispatcher.Call(c, m, 0x801C7930u);
            if (c.V0 != 0u) {
                goto L20;
            }
            L13: ;
            c.A0 = 0x00000009u;
            c.RA = 0x801D1D9Cu;
            SetStep_no0(c, m);
            goto L20;
            L14: ;
            // AllocEntity_no0 receives the range 0x8007D858 to 0x8007EFD8 (A0 plus 0x1780). A zero
            // return skips the new entity, but this entity is still destroyed at L18.
            c.A0 = 0x80080000u;
            c.A0 -= 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1DB4u;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x00000002u;
                goto L18;
            }
            c.A0 = 0x00000002u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1DCCu;
            CreateEntityFromEntity_no0(c, m);
            // The new id-2 entity gets 0x30 set to 2 and 24 added to its 0x6.
            c.V0 = (uint)p.ReadU16(c.S0 + 0x6u);
            c.V1 = 0x00000002u;
            p.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
            c.V0 += 24u;
            p.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            goto L18;
            // Makes eight attempts, with S2 running from 0 to 7. A failed allocation only skips
            // that index, and Interrupts.Poll runs on every pass.
            L15: ;
            c.S2 = 0u;
            c.S3 = 0x80080000u;
            c.S3 -= 0x27A8u;
            c.A0 = c.S3;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 0x1780u;
                c.RA = 0x801D1DFCu;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 0x0000002Eu;
                } else {
                    c.A0 = 0x0000002Eu;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D1E14u;
                    MakeEntityFromId_no0(c, m);
                    // Each piece gets 0x88002000 in its flag word and 0 at 0x3C. It gets 0x56 =
                    // 0x2C+S2 (44 to 51), 0x30 = S2, step 14 at 0x2C, and 16 at 0x84. Its 0x14 is
                    // copied from the parent.
                    c.V0 = 0x88000000u;
                    c.V0 |= 0x2000u;
                    p.WriteU32(c.S0 + 0x34u, c.V0);
                    c.V0 = c.S2 + 0x2Cu;
                    p.WriteU16(c.S0 + 0x3Cu, 0);
                    p.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                    p.WriteU16(c.S0 + 0x30u, (ushort)c.S2);
                    c.V0 = (uint)p.ReadU16(c.S1 + 0x14u);
                    p.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    c.RA = 0x801D1E3Cu;
                    GetSideToPlayer_no0(c, m);
                    // 0xA gets a random value from 0 to 3, negated when the side bit is 0. 0xE
                    // gets -2 minus a random 0 to 3, giving -2 to -5 as a 16-bit value.
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 == 0u) {
                        c.RA = 0x801D1E50u;
                        Random_no0(c, m);
                        c.V0 &= 0x3u;
                        c.V0 = 0u - c.V0;
                    } else {
                        c.RA = 0x801D1E64u;
                        Random_no0(c, m);
                        c.V0 &= 0x3u;
                    }
                    p.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                    c.RA = 0x801D1E70u;
                    Random_no0(c, m);
                    c.V0 &= 0x3u;
                    c.V1 = 0xFFFFFFFEu;
                    c.V1 -= c.V0;
                    c.V0 = 0x00000010u;
                    p.WriteU16(c.S0 + 0x84u, (ushort)c.V0);
                    c.V0 = 0x0000000Eu;
                    p.WriteU16(c.S0 + 0xEu, (ushort)c.V1);
                    p.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                }
                c.S2 += 1u;
                c.V0 = (uint)((int)c.S2 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S3;
            }
            // After the loop, one more id-2 entity is created with 0x30 = 2, and then this entity
            // is destroyed.
            c.A0 = c.S3;
            c.A0 = 0x80080000u;
            c.A0 -= 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1EB0u;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x00000002u;
                goto L18;
            }
            c.A0 = 0x00000002u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1EC8u;
            CreateEntityFromEntity_no0(c, m);
            c.V0 = 0x00000002u;
            p.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            goto L18;
            // Each call adds 0x3000 to the word at 0xC and counts 0x84 down. The shift tests only
            // its low 16 bits, so a piece set to 16 finishes on its sixteenth call.
            L16: ;
            c.RA = 0x801D1EDCu;
            MoveEntity_no0(c, m);
            c.V0 = (uint)p.ReadU32(c.S1 + 0xCu);
            c.V1 = (uint)p.ReadU16(c.S1 + 0x84u);
            c.V0 += 0x3000u;
            c.V1 -= 1u;
            p.WriteU16(c.S1 + 0x84u, (ushort)c.V1);
            c.V1 <<= 16;
            if (c.V1 != 0u) {
                p.WriteU32(c.S1 + 0xCu, c.V0);
                goto L20;
            }
            p.WriteU32(c.S1 + 0xCu, c.V0);
            c.A0 = 0x80080000u;
            c.A0 -= 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1F0Cu;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x00000002u;
            } else {
                c.A0 = 0x00000002u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D1F24u;
                CreateEntityFromEntity_no0(c, m);
                // The offset table at 0x80181EA4 holds 4-byte entries of two halfwords, indexed by
                // the parent's byte at 0x30. For example, index 3 reads 0x80181EB0 and 0x80181EB2.
                // The first entry is subtracted from the new entity's 0x2 when 0x14 is nonzero and
                // added when it is zero.
                c.V0 = (uint)p.ReadU16(c.S1 + 0x14u);
                c.A0 = p.ReadU8(c.S1 + 0x30u);
                if (c.V0 == 0u) {
                    c.V0 = c.A0 << 2;
                } else {
                    c.V0 = c.A0 << 2;
                    c.V1 = (uint)p.ReadU16(c.S0 + 0x2u);
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = (uint)p.ReadU16(c.At + 0x1EA4u);
                    c.V1 -= c.V0;
                    goto L17;
                }
                c.V1 = (uint)p.ReadU16(c.S0 + 0x2u);
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = (uint)p.ReadU16(c.At + 0x1EA4u);
                c.V1 += c.V0;
                L17: ;
                p.WriteU16(c.S0 + 0x2u, (ushort)c.V1);
                c.V0 = c.A0 << 2;
                c.V1 = (uint)p.ReadU16(c.S0 + 0x6u);
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = (uint)p.ReadU16(c.At + 0x1EA6u);
                c.V1 += c.V0;
                p.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
            }
            // Every path that reaches L18 removes this entity, whether or not an allocation
            // succeeded.
            L18: ;
            c.A0 = c.S1;
            c.RA = 0x801D1F90u;
            DestroyEntity_no0(c, m);
            goto L20;
            // Prints the signed 0x56 using the format at 0x801C15B8. The halfword at 0x80097498
            // then adjusts 0x56.
            L19: ;
            c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x56u);
            c.A0 = 0x801C0000u;
            c.A0 += 0x15B8u;
            c.RA = 0x801D1FACu;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = (uint)p.ReadU16(c.V0 + 0x7498u);
            c.V0 &= 0x80u;
            if (c.V0 != 0u) {
                // 0x30 acts as a latch. Bit 0x80 raises 0x56 by one only on the first call after
                // the bit becomes set, and clearing the bit clears the latch.
                c.V0 = (uint)p.ReadU16(c.S1 + 0x30u);
                if (c.V0 != 0u) {
                    goto L20;
                }
                c.V0 = (uint)p.ReadU16(c.S1 + 0x56u);
                c.V1 = (uint)p.ReadU16(c.S1 + 0x30u);
                c.V0 += 1u;
                c.V1 |= 0x1u;
                p.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                p.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
            } else {
                p.WriteU16(c.S1 + 0x30u, 0);
            }
            c.V0 = 0x80090000u;
            c.V0 = (uint)p.ReadU16(c.V0 + 0x7498u);
            c.V0 &= 0x20u;
            if (c.V0 != 0u) {
                // The same latch scheme uses 0x2E, so bit 0x20 lowers 0x56 by one once each time
                // it becomes set.
                c.V0 = (uint)p.ReadU16(c.S1 + 0x2Eu);
                if (c.V0 == 0u) {
                    c.V0 = (uint)p.ReadU16(c.S1 + 0x56u);
                    c.V1 = (uint)p.ReadU16(c.S1 + 0x2Eu);
                    c.V0 -= 1u;
                    c.V1 |= 0x1u;
                    p.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                    p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
                }
            } else {
                p.WriteU16(c.S1 + 0x2Eu, 0);
            }
        }
        L20: ;
        // A signed 0x56 below 40 stores 0 at 0x10, 2 at 0x12, 5 at byte 0x46 and 0x15 at byte
        // 0x47. At 40 or more it stores 0xFFFF, 0x10, 8 and 8. For example, 39 takes the first
        // set.
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56u);
        c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 0x00000002u;
        } else {
            c.V0 = 0x00000002u;
            c.V0 = 0xFFFFFFFFu;
            p.WriteU16(c.S1 + 0x10u, (ushort)c.V0);
            c.V0 = 0x00000010u;
            p.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
            c.V0 = 0x00000008u;
            p.WriteU8(c.S1 + 0x46u, (byte)c.V0);
            goto L21;
        }
        p.WriteU16(c.S1 + 0x12u, (ushort)c.V0);
        c.V0 = 0x00000005u;
        p.WriteU8(c.S1 + 0x46u, (byte)c.V0);
        c.V0 = 0x00000015u;
        p.WriteU16(c.S1 + 0x10u, 0);
        L21: ;
        p.WriteU8(c.S1 + 0x47u, (byte)c.V0);
        // Restores the registers saved on entry and releases the 40-byte frame.
        c.RA = (uint)p.ReadU32(c.SP + 0x20u);
        c.S3 = (uint)p.ReadU32(c.SP + 0x1Cu);
        c.S2 = (uint)p.ReadU32(c.SP + 0x18u);
        c.S1 = (uint)p.ReadU32(c.SP + 0x14u);
        c.S0 = (uint)p.ReadU32(c.SP + 0x10u);
        c.SP += 40u;
    }
}
