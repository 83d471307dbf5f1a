/*
 * Runs one update of an entity state machine whose record pointer arrives in A0 and stays in S2
 * for the whole call. The halfword at +44 selects a handler from a jump table at 0x801C0000+256,
 * and one handler reads a second table at 0x801C0000+296 keyed by the halfword at +46. The
 * handlers move the entity with the signed word at +8, run collision and movement checks, and pick
 * the next handler by distance and facing. One handler builds a linked list of drawing records
 * from a data table, and a later pass walks that list before the entity is freed. Most paths
 * finish in a shared block that writes the box fields at +70, +71, +16 and +18 before the saved
 * registers are restored.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
namespace Recompiled;

public static partial class SoTN_dai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCornerGuard(CpuContext c, IMemory m) {
    PSMemory ps1mem = (PSMemory) m;
    // Reserves an 80-byte frame. RA and S0–S5 are saved at SP+48..72 and restored at L_Return.
    // SP+16..24 hold the extra arguments for the call at 0x801CD3C0.
    c.SP = c.SP - 80;
    ps1mem.WriteU32(c.SP + 56, c.S2);
    c.S2 = c.A0;
    ps1mem.WriteU32(c.SP + 72, c.RA);
    ps1mem.WriteU32(c.SP + 68, c.S5);
    ps1mem.WriteU32(c.SP + 64, c.S4);
    ps1mem.WriteU32(c.SP + 60, c.S3);
    ps1mem.WriteU32(c.SP + 52, c.S1);
    ps1mem.WriteU32(c.SP + 48, c.S0);
    // If bit 0x100 of the flag word at +52 is set and the step at +44 is below 8, SetStep_dai(8)
    // runs first. The step is then read again, so the jump below already sees the new value.
    c.V0 = ps1mem.ReadU32(c.S2 + 52);
    c.V0 = c.V0 & 256;
    if (c.V0 != 0) {
        c.V0 = ps1mem.ReadU16(c.S2 + 44);
        c.V0 = (uint)((c.V0 < 8) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 8;
            c.RA = 0x801D1258;
            SetStep_dai(c, m);
        }
    }
    c.V1 = ps1mem.ReadU16(c.S2 + 44);
    // Unsigned compare, so steps 9 and above skip the table and go straight to L_DefaultHitbox.
    // For a step below 9, the table word at 0x801C0000+256+step*4 is a handler address. For
    // example, step 3 reads 0x801C010C.
    c.V0 = (uint)((c.V1 < 9) ? 1 : 0);
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = ps1mem.ReadU32(c.At + 256);
        switch (c.V0) {
            case 0x801D1284: goto L_801D1284;
            case 0x801D12A8: goto L_801D12A8;
            case 0x801D12E8: goto L_801D12E8;
            case 0x801D1328: goto L_801D1328;
            case 0x801D1368: goto L_801D1368;
            case 0x801D1490: goto L_801D1490;
            case 0x801D14F8: goto L_801D14F8;
            case 0x801D162C: goto L_801D162C;
            case 0x801D1814: goto L_801D1814;
            default:
                // A table entry that is not among the listed addresses is called through the
                // dispatcher, and this method returns right after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
L_801D1284:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2528;
        c.RA = 0x801D1294;
        InitializeEntity_dai(c, m);
        c.V0 = 1;
        ps1mem.WriteU16(c.S2 + 86, (ushort)c.V0);
        c.A0 = 40;
        c.A1 = c.S2 + 188;
        c.RA = 0x801D12A8;
        CreateEntityFromCurrentEntity_dai(c, m);
L_801D12A8:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7052;
        c.RA = 0x801D12B8;
        UnkCollisionFunc3_dai(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        c.RA = 0x801D12CC;
        Random_dai(c, m);
        c.A0 = 2;
        c.V0 = c.V0 & 1;
        ps1mem.WriteU8(c.S2 + 132, (byte)c.V0);
        ps1mem.WriteU8(c.S2 + 133, (byte)c.V0);
        c.RA = 0x801D12E0;
        SetStep_dai(c, m);
        c.V0 = 7;
        goto L_ApplyHitbox;
L_801D12E8:
        c.V0 = 1;
        ps1mem.WriteU16(c.S2 + 86, (ushort)c.V0);
        c.RA = 0x801D12F4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0);
        c.V0 = (uint)(((int) c.V0 < 96) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        c.RA = 0x801D1308;
        GetSideToPlayer_dai(c, m);
        // Compares bit 0 of GetSideToPlayer_dai with the stored side at +132. A mismatch leads to
        // step 3. A match leads to step 5 when the side is 1 and to step 4 when it is 0.
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        c.A0 = c.V0 & 1;
        if (c.A0 != c.V1) {
            goto L_SetStep3;
        }
        if (c.A0 != 0) {
            goto L_SetStep5;
        }
        goto L_SetStep4;
L_801D1328:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7148;
        c.A1 = c.S2;
        c.RA = 0x801D1338;
        AnimateEntity_dai(c, m);
        if (c.V0 != 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        c.RA = 0x801D1348;
        GetSideToPlayer_dai(c, m);
        c.V0 = c.V0 & 1;
        ps1mem.WriteU8(c.S2 + 132, (byte)c.V0);
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        if (c.V1 != 0) {
            ps1mem.WriteU8(c.S2 + 133, (byte)c.V0);
            goto L_SetStep5;
        }
        ps1mem.WriteU8(c.S2 + 133, (byte)c.V0);
        goto L_SetStep4;
L_801D1368:
        c.V0 = ps1mem.ReadU16(c.S2 + 46);
        if (c.V0 != 0) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.A0 = ps1mem.ReadU8(c.S2 + 132);
            c.V1 = ps1mem.ReadU8(c.S2 + 133);
            if (c.A0 == c.V1) {
                ps1mem.WriteU32(c.S2 + 8, c.V0);
            } else {
                ps1mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 4294901760;
                c.V0 = c.V0 | 16384;
                ps1mem.WriteU32(c.S2 + 8, c.V0);
            }
            c.RA = 0x801D13A0;
            // Random_dai & 3, doubled, picks one of four halfwords at 0x80180000+7084 as the
            // countdown at +128. For example, 2 selects offset 7088. The substep is then raised so
            // this setup does not run again.
            Random_dai(c, m);
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 << 1;
            c.V1 = ps1mem.ReadU16(c.S2 + 46);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps1mem.ReadU16(c.At + 7084);
            c.V1 = c.V1 + 1;
            ps1mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            ps1mem.WriteU16(c.S2 + 46, (ushort)c.V1);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7164;
        c.A1 = c.S2;
        c.RA = 0x801D13D4;
        AnimateEntity_dai(c, m);
        // Animates with the data at 7164, then runs UnkCollisionFunc2_dai with 7068 and
        // CornerGuardCheckMovement with 7076.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7068;
        c.RA = 0x801D13E4;
        UnkCollisionFunc2_dai(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7076;
        c.RA = 0x801D13F4;
        CornerGuardCheckMovement(c, m);
        // A zero result from CornerGuardCheckMovement undoes this frame's motion. It subtracts +8
        // from the word at +0 and zeroes +8.
        if (c.V0 == 0) {
            c.V0 = ps1mem.ReadU32(c.S2);
            c.V1 = ps1mem.ReadU32(c.S2 + 8);
            ps1mem.WriteU32(c.S2 + 8, 0);
            c.V0 = c.V0 - c.V1;
            ps1mem.WriteU32(c.S2, c.V0);
        }
        // When +132 and +133 differ and the value from 0x801C96A0 is 97 or more, +8 is reset to
        // 0x8000 and +133 is copied from +132, so the two match again.
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        c.V0 = ps1mem.ReadU8(c.S2 + 133);
        if (c.V1 != c.V0) {
            c.RA = 0x801D142C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0);
            c.V0 = (uint)(((int) c.V0 < 97) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 32768;
            } else {
                c.V0 = 32768;
                c.V1 = ps1mem.ReadU8(c.S2 + 132);
                ps1mem.WriteU32(c.S2 + 8, c.V0);
                ps1mem.WriteU8(c.S2 + 133, (byte)c.V1);
            }
        }
        // The countdown is sign-extended. A nonzero value is decremented at L_DecrementTimer and
        // ends the frame.
        c.V0 = (uint)(short)ps1mem.ReadU16(c.S2 + 128);
        if (c.V0 != 0) {
            c.V1 = c.V0;
            goto L_DecrementTimer;
        }
        c.V1 = c.V0;
        c.RA = 0x801D145C;
        // When the countdown is 0, a value from 0x801C96A0 below 48 calls SetStep_dai(6). The
        // facing test still runs afterwards, and a side change then sets step 3 as well.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0);
        c.V0 = (uint)(((int) c.V0 < 48) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 6;
            c.RA = 0x801D1470;
            SetStep_dai(c, m);
        }
        c.RA = 0x801D1478;
        GetSideToPlayer_dai(c, m);
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        c.A0 = c.V0 & 1;
        if (c.A0 == c.V1) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        goto L_SetStep3;
L_801D1490:
        c.V0 = ps1mem.ReadU16(c.S2 + 46);
        if (c.V0 == 0) {
            c.A0 = 1645;
            c.RA = 0x801D14A8;
            PlaySfxPositional_dai(c, m);
            c.V0 = ps1mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            ps1mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7176;
        c.A1 = c.S2;
        c.RA = 0x801D14C8;
        // When the animation with 7176 ends, a facing change leads to step 3. Otherwise the code
        // falls into L_SetStep4.
        AnimateEntity_dai(c, m);
        if (c.V0 != 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        c.RA = 0x801D14D8;
        GetSideToPlayer_dai(c, m);
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        c.A0 = c.V0 & 1;
        if (c.A0 != c.V1) {
            goto L_SetStep3;
        }
L_SetStep4:
        c.A0 = 4;
        c.RA = 0x801D14F0;
        SetStep_dai(c, m);
        c.V0 = 7;
        goto L_ApplyHitbox;
L_801D14F8:
        c.V0 = ps1mem.ReadU16(c.S2 + 46);
        if (c.V0 != 0) {
            c.V0 = 4294901760;
        } else {
            c.V0 = 4294901760;
            c.A0 = ps1mem.ReadU8(c.S2 + 132);
            c.V1 = ps1mem.ReadU8(c.S2 + 133);
            c.V0 = c.V0 | 16384;
            if (c.A0 == c.V1) {
                ps1mem.WriteU32(c.S2 + 8, c.V0);
            } else {
                ps1mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 32768;
                ps1mem.WriteU32(c.S2 + 8, c.V0);
            }
            c.RA = 0x801D152C;
            Random_dai(c, m);
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 << 1;
            c.V1 = ps1mem.ReadU16(c.S2 + 46);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ps1mem.ReadU16(c.At + 7084);
            c.V1 = c.V1 + 1;
            ps1mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            ps1mem.WriteU16(c.S2 + 46, (ushort)c.V1);
        }
        // Animates with the data at 7092, then runs the same collision and movement checks as
        // L_801D1368, including undoing motion on a zero result.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7092;
        c.A1 = c.S2;
        c.RA = 0x801D1560;
        AnimateEntity_dai(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7068;
        c.RA = 0x801D1570;
        UnkCollisionFunc2_dai(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7076;
        c.RA = 0x801D1580;
        CornerGuardCheckMovement(c, m);
        if (c.V0 == 0) {
            c.V0 = ps1mem.ReadU32(c.S2);
            c.V1 = ps1mem.ReadU32(c.S2 + 8);
            ps1mem.WriteU32(c.S2 + 8, 0);
            c.V0 = c.V0 - c.V1;
            ps1mem.WriteU32(c.S2, c.V0);
        }
        // When +132 and +133 differ and the value from 0x801C96A0 is 97 or more, +8 is reset to
        // 0xFFFF4000 and +133 is copied from +132.
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        c.V0 = ps1mem.ReadU8(c.S2 + 133);
        if (c.V1 != c.V0) {
            c.RA = 0x801D15B8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0);
            c.V0 = (uint)(((int) c.V0 < 97) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 4294901760;
            } else {
                c.V0 = 4294901760;
                c.V1 = ps1mem.ReadU8(c.S2 + 132);
                c.V0 = c.V0 | 16384;
                ps1mem.WriteU32(c.S2 + 8, c.V0);
                ps1mem.WriteU8(c.S2 + 133, (byte)c.V1);
            }
        }
        // When the countdown reaches 0, a value from 0x801C96A0 below 96 calls SetStep_dai(7). A
        // later side change then sets step 3.
        c.V0 = (uint)(short)ps1mem.ReadU16(c.S2 + 128);
        if (c.V0 != 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.RA = 0x801D15EC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0);
            c.V0 = (uint)(((int) c.V0 < 96) ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 7;
                c.RA = 0x801D1600;
                SetStep_dai(c, m);
            }
            c.RA = 0x801D1608;
            GetSideToPlayer_dai(c, m);
            c.V1 = ps1mem.ReadU8(c.S2 + 132);
            c.A0 = c.V0 & 1;
            if (c.A0 == c.V1) {
                c.V0 = 7;
                goto L_ApplyHitbox;
            }
            c.V0 = 7;
            goto L_SetStep3;
        }
L_DecrementTimer:
        c.V0 = c.V1 - 1;
        ps1mem.WriteU16(c.S2 + 128, (ushort)c.V0);
        goto L_DefaultHitbox;
L_801D162C:
        c.V1 = ps1mem.ReadU16(c.S2 + 46);
        c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_DefaultHitbox;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = ps1mem.ReadU32(c.At + 296);
        switch (c.V0) {
            case 0x801D1658: goto L_801D1658;
            case 0x801D1680: goto L_801D1680;
            case 0x801D16A8: goto L_801D16A8;
            case 0x801D1778: goto L_801D1778;
            case 0x801D17B8: goto L_801D17B8;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
L_801D1658:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7104;
        c.A1 = c.S2;
        c.RA = 0x801D1668;
        AnimateEntity_dai(c, m);
        if (c.V0 != 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        c.A0 = 1;
        c.RA = 0x801D1678;
        SetSubStep_dai(c, m);
        c.V0 = 7;
        goto L_ApplyHitbox;
L_801D1680:
        c.A0 = 1735;
        c.V0 = 4294770688;
        ps1mem.WriteU32(c.S2 + 8, c.V0);
        c.RA = 0x801D1690;
        PlaySfxPositional_dai(c, m);
        c.A0 = 1558;
        c.RA = 0x801D1698;
        PlaySfxPositional_dai(c, m);
        c.V0 = ps1mem.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;
        ps1mem.WriteU16(c.S2 + 46, (ushort)c.V0);
L_801D16A8:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7068;
        c.RA = 0x801D16B8;
        UnkCollisionFunc2_dai(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7076;
        c.RA = 0x801D16C8;
        CornerGuardCheckMovement(c, m);
        if (c.V0 == 0) {
            c.V0 = ps1mem.ReadU32(c.S2);
            c.V1 = ps1mem.ReadU32(c.S2 + 8);
            ps1mem.WriteU32(c.S2 + 8, 0);
            c.V0 = c.V0 - c.V1;
            ps1mem.WriteU32(c.S2, c.V0);
        }
        // Takes +8 minus +8/16, rounded toward zero (adding 15 before the shift does this for
        // negative values). For example, -196608 minus -12288 gives -184320.
        c.A0 = ps1mem.ReadU32(c.S2 + 8);
        if ((int) c.A0 >= 0) {
            c.V1 = c.A0;
        } else {
            c.V1 = c.A0;
            c.V1 = c.A0 + 15;
        }
        c.V1 = (uint)((int) c.V1 >> 4);
        // The extra call only runs when the low three bits of the word at 0x80040000-13928 are
        // zero and |+8| is above 49152. For example, -184320 qualifies and -40000 does not.
        c.V0 = 0x80040000;
        c.V0 = ps1mem.ReadU32(c.V0 - 13928);
        c.V1 = c.A0 - c.V1;
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) {
            ps1mem.WriteU32(c.S2 + 8, c.V1);
        } else {
            ps1mem.WriteU32(c.S2 + 8, c.V1);
            if ((int) c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            c.V0 = 49152;
            c.V0 = (uint)(((int) c.V0 < (int) c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S2;
            } else {
                c.A0 = c.S2;
                // Arguments for 0x801CD3C0: the entity, 1, 1 and 12 in A0–A3, and 8, 5 and 1 at
                // SP+16, SP+20 and SP+24.
                c.A1 = 1;
                c.A2 = 1;
                c.V0 = 8;
                ps1mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 5;
                ps1mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = 1;
                c.A3 = 12;
                ps1mem.WriteU32(c.SP + 24, c.V0);
                c.RA = 0x801D1758;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD3C0);
            }
        }
        // The animation at 7124 must return 0 before L_NextSubStep moves on. Until then the decay
        // above repeats every frame.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7124;
        c.A1 = c.S2;
        c.RA = 0x801D1768;
        AnimateEntity_dai(c, m);
        if (c.V0 != 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        goto L_NextSubStep;
L_801D1778:
        c.V1 = ps1mem.ReadU32(c.S2 + 8);
        if ((int) c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 7;
        }
        c.V0 = (uint)((int) c.V0 >> 3);
        c.V0 = c.V1 - c.V0;
        ps1mem.WriteU32(c.S2 + 8, c.V0);
        if ((int) c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (uint)(((int) c.V0 < 16384) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
        goto L_NextSubStep;
L_801D17B8:
        c.RA = 0x801D17C0;
        // A facing change goes to step 3. Otherwise, when the value from 0x801C96A0 is below 64,
        // +133 is set to the opposite of +132 before step 5.
        GetSideToPlayer_dai(c, m);
        c.V1 = ps1mem.ReadU8(c.S2 + 132);
        c.A0 = c.V0 & 1;
        if (c.A0 == c.V1) {
            goto L_CheckPlayerDistance;
        }
L_SetStep3:
        c.A0 = 3;
        c.RA = 0x801D17D8;
        SetStep_dai(c, m);
        c.V0 = 7;
        goto L_ApplyHitbox;
L_CheckPlayerDistance:
        c.RA = 0x801D17E8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C96A0);
        c.V0 = (uint)(((int) c.V0 < 64) ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = ps1mem.ReadU8(c.S2 + 132);
            c.V0 = c.V0 ^ 1;
            ps1mem.WriteU8(c.S2 + 133, (byte)c.V0);
        }
L_SetStep5:
        c.A0 = 5;
        c.RA = 0x801D180C;
        SetStep_dai(c, m);
        c.V0 = 7;
        goto L_ApplyHitbox;
L_801D1814:
        c.V1 = ps1mem.ReadU16(c.S2 + 46);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 7;
                goto L_UpdateDeathPrims;
            }
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        // The signed value at +86 picks a word at 0x801C0000-17852 + value*4. That word is the
        // address of the layout table, which S1 walks.
        c.V0 = (uint)(short)ps1mem.ReadU16(c.S2 + 86);
        c.A0 = 4;
        c.V0 = c.V0 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.S1 = ps1mem.ReadU32(c.At - 17852);
        c.S5 = 0x80180000;
        // S5 keeps the halfword at 0x80180000+2534 for use inside the loop.
        c.S5 = ps1mem.ReadU16(c.S5 + 2534);
        c.A1 = (uint)(short)ps1mem.ReadU16(c.S1);
        c.V0 = 0x80040000;
        // Calls the function whose address is stored at 0x80040000-14408, with A0=4 and A1 = twice
        // the first signed halfword of the table. Its low 16 bits, sign-extended, give a record
        // index, and -1 sends the entity to L_Destroy.
        c.V0 = ps1mem.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 << 1;
        c.RA = 0x801D186C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int) c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_Destroy;
        }
        // Computes the address 0x80080000+28652 + index*52, built as ((2i+i)*4+i)*4. For example,
        // index 3 gives 156 bytes. The index is stored at +100 and the address at +124.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V1 = ps1mem.ReadU16(c.S2 + 90);
        c.S1 = c.S1 + 4;
        ps1mem.WriteU32(c.S2 + 100, c.A0);
        ps1mem.WriteU32(c.S2 + 124, c.S0);
        // Turns bit 0 of the halfword at +90 into 127 or 0 (S4) and bit 1 into 127 or 0 (S3).
        // These values are added to the byte pairs written below.
        c.S4 = c.V1 & 1;
        c.V0 = c.S4 << 7;
        c.S4 = c.V0 - c.S4;
        c.V1 = c.V1 & 2;
        c.S3 = (uint)((0 < c.V1) ? 1 : 0);
        c.V0 = c.S3 << 7;
        c.S3 = c.V0 - c.S3;
        c.V0 = ps1mem.ReadU32(c.S2 + 52);
        c.V1 = 8388608;
        // Sets bit 0x800000 in the flag word at +52 before the list is walked.
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0) {
            ps1mem.WriteU32(c.S2 + 52, c.V0);
        } else {
            ps1mem.WriteU32(c.S2 + 52, c.V0);
            while (true) {
                // One iteration per record. The word at S0 points to a companion structure whose
                // halfwords at +20, +10, +28 and +30 receive the layout values.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801D18E4;
                UnkPolyFunc2_dai(c, m);
                c.V0 = ps1mem.ReadU32(c.S0);
                // The companion's +20 starts from the entity halfword at +2. The next table
                // halfword is subtracted from it when the entity halfword at +20 is nonzero, and
                // added when it is zero.
                c.V1 = ps1mem.ReadU16(c.S2 + 2);
                ps1mem.WriteU16(c.V0 + 20, (ushort)c.V1);
                c.V0 = ps1mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = ps1mem.ReadU32(c.S0);
                    c.A0 = ps1mem.ReadU16(c.S1);
                    c.V1 = ps1mem.ReadU16(c.V0 + 20);
                    c.S1 = c.S1 + 2;
                    c.V1 = c.V1 - c.A0;
                } else {
                    c.V0 = ps1mem.ReadU32(c.S0);
                    c.A0 = ps1mem.ReadU16(c.S1);
                    c.V1 = ps1mem.ReadU16(c.V0 + 20);
                    c.S1 = c.S1 + 2;
                    c.V1 = c.V1 + c.A0;
                }
                ps1mem.WriteU16(c.V0 + 20, (ushort)c.V1);
                c.A0 = ps1mem.ReadU16(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = ps1mem.ReadU16(c.S2 + 6);
                c.V1 = ps1mem.ReadU32(c.S0);
                c.V0 = c.V0 + c.A0;
                ps1mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                c.V1 = ps1mem.ReadU32(c.S0);
                // +28 is a size from the table. +20 is then moved by half of it, rounded toward
                // zero (the sign bit is added before the shift), in the same direction as the
                // offset above.
                c.V0 = ps1mem.ReadU16(c.S1);
                ps1mem.WriteU16(c.V1 + 28, (ushort)c.V0);
                c.V0 = ps1mem.ReadU16(c.S2 + 20);
                if (c.V0 == 0) {
                    c.S1 = c.S1 + 2;
                } else {
                    c.S1 = c.S1 + 2;
                    c.A0 = ps1mem.ReadU32(c.S0);
                    c.V0 = ps1mem.ReadU16(c.A0 + 28);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int) c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ps1mem.ReadU16(c.A0 + 20);
                    c.V1 = (uint)((int) c.V1 >> 1);
                    c.V0 = c.V0 - c.V1;
                    goto L_StoreOffsetX;
                }
                c.A0 = ps1mem.ReadU32(c.S0);
                c.V0 = ps1mem.ReadU16(c.A0 + 28);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int) c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = ps1mem.ReadU16(c.A0 + 20);
                c.V1 = (uint)((int) c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
L_StoreOffsetX:
                ps1mem.WriteU16(c.A0 + 20, (ushort)c.V0);
                // +30 comes from the table without advancing S1, and +10 grows by half of it. The
                // following +6 step skips that halfword and two more bytes.
                c.V1 = ps1mem.ReadU32(c.S0);
                c.V0 = ps1mem.ReadU16(c.S1);
                ps1mem.WriteU16(c.V1 + 30, (ushort)c.V0);
                c.A0 = ps1mem.ReadU32(c.S0);
                c.V0 = ps1mem.ReadU16(c.A0 + 30);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int) c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = ps1mem.ReadU16(c.A0 + 10);
                c.V1 = (uint)((int) c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                ps1mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                // Reads three bytes, two table bytes apart, plus S4 or S3. A nonzero +20 stores
                // the first byte into +48/+24 and the third into +36/+12. A zero +20 swaps those
                // two targets.
                c.V0 = ps1mem.ReadU16(c.S2 + 20);
                if (c.V0 == 0) {
                    c.S1 = c.S1 + 6;
                } else {
                    c.S1 = c.S1 + 6;
                    c.V0 = ps1mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 + c.S4;
                    ps1mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    ps1mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = ps1mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 + c.S3;
                    ps1mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    ps1mem.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = ps1mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 2;
                    c.V0 = c.V0 + c.S4;
                    ps1mem.WriteU8(c.S0 + 36, (byte)c.V0);
                    ps1mem.WriteU8(c.S0 + 12, (byte)c.V0);
                    goto L_StoreLastUV;
                }
                c.V0 = ps1mem.ReadU8(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 + c.S4;
                ps1mem.WriteU8(c.S0 + 36, (byte)c.V0);
                ps1mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = ps1mem.ReadU8(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 + c.S3;
                ps1mem.WriteU8(c.S0 + 25, (byte)c.V0);
                ps1mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = ps1mem.ReadU8(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 + c.S4;
                ps1mem.WriteU8(c.S0 + 48, (byte)c.V0);
                ps1mem.WriteU8(c.S0 + 24, (byte)c.V0);
L_StoreLastUV:
                c.V0 = ps1mem.ReadU8(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 + c.S3;
                ps1mem.WriteU8(c.S0 + 49, (byte)c.V0);
                ps1mem.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 18;
                ps1mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                ps1mem.WriteU16(c.S0 + 14, (ushort)c.S5);
                c.V1 = ps1mem.ReadU16(c.S2 + 36);
                c.V0 = 2;
                ps1mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V1 = c.V1 + 2;
                ps1mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                // The next record comes from dereferencing the first word twice, and a zero ends
                // the walk. S1 moves 20 bytes inside an iteration and 2 more before the next one
                // or after the loop.
                c.S0 = ps1mem.ReadU32(c.S0);
                c.S0 = ps1mem.ReadU32(c.S0);
                if (c.S0 == 0) break;
                c.S1 = c.S1 + 2;
            }
            c.S1 = c.S1 + 2;
        }
        c.A0 = c.S2 + 188;
        c.RA = 0x801D1AEC;
        // Passes the data at +188 to 0x801C93A0. AllocEntity_dai is then given the range from
        // 0x80080000-10152 to 6016 bytes past it.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.V0 = ps1mem.ReadU32(c.S2 + 52);
        // ORs 0x80200000 into the flags at +52 and clears the halfword at +60.
        c.V1 = 2149580800;
        ps1mem.WriteU16(c.S2 + 60, (ushort)0);
        c.V0 = c.V0 | c.V1;
        ps1mem.WriteU32(c.S2 + 52, c.V0);
        c.RA = 0x801D1B10;
        AllocEntity_dai(c, m);
        c.S0 = c.V0;
        // A null result from AllocEntity_dai skips the spawn. Otherwise kind 2 is created from
        // this entity and the new entity's +48 is set to 2.
        if (c.S0 == 0) {
            c.A0 = 2;
        } else {
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801D1B28;
            CreateEntityFromEntity_dai(c, m);
            c.V0 = 2;
            ps1mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        c.A0 = 1742;
        // Clears +86 and plays sound 1742. L_NextSubStep then moves the substep from 0 to 1, which
        // selects the update pass on the next frame.
        ps1mem.WriteU16(c.S2 + 86, (ushort)0);
        c.RA = 0x801D1B3C;
        PlaySfxPositional_dai(c, m);
L_NextSubStep:
        c.V0 = ps1mem.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;
        ps1mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto L_DefaultHitbox;
L_UpdateDeathPrims:
        c.S0 = ps1mem.ReadU32(c.S2 + 124);
        if (c.S0 == 0) {
            c.A0 = 0;
        } else {
            c.A0 = 0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps1mem.ReadU8(c.S0 + 43);
                c.V0 = c.V0 & 8;
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801D1B7C;
                    CornerGuardDeath(c, m);
                    c.A0 = 1;
                }
                c.S0 = ps1mem.ReadU32(c.S0);
                c.S0 = ps1mem.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // If any record was handled, the entity stays and gets its box. Otherwise L_Destroy passes
        // the entity to 0x801C93A0 and skips the box writes.
        if (c.A0 != 0) {
            c.V0 = 7;
            goto L_ApplyHitbox;
        }
        c.V0 = 7;
L_Destroy:
        c.A0 = c.S2;
        c.RA = 0x801D1BA8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C93A0);
        goto L_Return;
    }
L_DefaultHitbox:
    c.V0 = 7;
L_ApplyHitbox:
    ps1mem.WriteU8(c.S2 + 70, (byte)c.V0);
    c.V0 = 22;
    ps1mem.WriteU8(c.S2 + 71, (byte)c.V0);
    c.V0 = ps1mem.ReadU16(c.S2 + 86);
    c.V1 = 2;
    ps1mem.WriteU16(c.S2 + 16, (ushort)0);
    // An unsigned subtract tests 10 <= +86 <= 13. For example, 12 gives 2 and takes the branch,
    // while 5 wraps to a large value and does not.
    c.V0 = c.V0 - 10;
    c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
    if (c.V0 == 0) {
        ps1mem.WriteU16(c.S2 + 18, (ushort)c.V1);
    } else {
        ps1mem.WriteU16(c.S2 + 18, (ushort)c.V1);
        // In that range the box becomes 17 and 9, with +16 set to -6 and +18 set to 12.
        c.V0 = 17;
        ps1mem.WriteU8(c.S2 + 70, (byte)c.V0);
        c.V0 = 9;
        ps1mem.WriteU8(c.S2 + 71, (byte)c.V0);
        c.V0 = 4294967290;
        ps1mem.WriteU16(c.S2 + 16, (ushort)c.V0);
        c.V0 = 12;
        ps1mem.WriteU16(c.S2 + 18, (ushort)c.V0);
    }
L_Return:
    c.RA = ps1mem.ReadU32(c.SP + 72);
    c.S5 = ps1mem.ReadU32(c.SP + 68);
    c.S4 = ps1mem.ReadU32(c.SP + 64);
    c.S3 = ps1mem.ReadU32(c.SP + 60);
    c.S2 = ps1mem.ReadU32(c.SP + 56);
    c.S1 = ps1mem.ReadU32(c.SP + 52);
    c.S0 = ps1mem.ReadU32(c.SP + 48);
    c.SP = c.SP + 80;
    }
}
