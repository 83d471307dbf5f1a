using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_8010FAF4_dra, which nothing defines
    /// <summary>
    /// Runs one crouch tick. S0 collects request bits that the tail at L_ApplyFlags acts on: 0x20
    /// calls func_8010E470_dra, 0x2 and 0x4 may change the animation and step, 0x1 runs the
    /// direction check and the second table, 0x8 runs func_8010FAF4_dra, and 0x8000 marks the tick
    /// as handled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayerStepCrouch(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 0x2F20);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
        // This frame holds S0, S1 and RA. They are read back at L_Return, so the 0x20 size here
        // must match the one added back at the end.
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = 0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = c.V1 & 0x20;
        c.V0 = c.V0 & 0x40;
        // S1 is 1 when bit 0x20 of the word at 0x80072F20 is set, otherwise 0. The step table
        // lookup later adds it to the value written into 0x3484.
        c.S1 = (0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x2F66);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 == 0) {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
                c.V0 = c.V0 & 0x4000;
                if (c.V0 != 0) {
                    // Scans four records of 0x24 bytes at offsets 0, 0x24, 0x48 and 0x6C from
                    // 0x80072BD0. The first record with bit 0x40 set stores 8 in 0x2F0E and ends
                    // the tick.
                    c.A0 = 0;
                    c.V1 = 0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.At = 0x80070000u;
                        c.At = c.At + c.V1;
                        c.V0 = mem.ReadU32(c.At + 0x2BD0);
                        c.V0 = c.V0 & 0x40;
                        c.A0 = c.A0 + 1;
                        if (c.V0 != 0) goto L_StoreLockTimer;
                        c.V0 = ((int)c.A0 < 4) ? 1u : 0u;
                        if (c.V0 == 0) break;
                        c.V1 = c.V1 + 0x24;
                    }
                    c.V1 = c.V1 + 0x24;
                }
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x2F92);
                // When 0x2F92 is zero, func_8010E83C(1) takes over and the rest of the crouch
                // logic is skipped.
                if (c.V0 == 0) {
                    c.A0 = 1;
                    c.RA = 0x80113274u;
                    func_8010E83C(c, m);
                    goto L_Return;
                }
            }
        }
        c.A0 = 0x100C;
        c.RA = 0x80113284u;
        func_8010FDF8(c, m);
        // A nonzero result ends the tick before deceleration and step selection.
        if (c.V0 != 0) goto L_Return;
        c.A0 = 0x2000;
        c.RA = 0x80113294u;
        DecelerateX_dra(c, m);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F68);
        // When 0x2F68 is set and 0x3484 holds 0x11, 0x3484 becomes 0x65 and the two timers are
        // loaded with 0x342A = 2 and 0x3428 = 3.
        if (c.V0 != 0) {
            c.V0 = 0x11;
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x3484;
            c.V1 = mem.ReadU8(c.A0);
            if (c.V1 != c.V0) {
                c.V0 = 0x65;
                goto L_SelectStep;
            }
            c.V0 = 0x65;
            mem.WriteU8(c.A0, (byte)(c.V0 & 0xFF));
            c.V0 = 0x2;
            c.At = 0x80070000u;
            mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x3;
            c.At = 0x80070000u;
            mem.WriteU16(c.At + 0x3428, (ushort)(c.V0 & 0xFFFF));
            goto L_SelectStep;
        }
        c.V0 = 0x11;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU8(c.V1 + 0x3484);
        c.V0 = 0x65;
        // When 0x2F68 is clear, a leftover 0x65 is switched back to animation 0x11.
        if (c.V1 == c.V0) {
            c.A0 = 0x11;
            c.RA = 0x80113300u;
            SetPlayerAnim(c, m);
        }
    // S0 is still 0 here. A step of 0x5E or more goes straight to the flag tail with no bits set,
    // so nothing happens beyond the restore.
    L_SelectStep:
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3406);
        c.V0 = (c.V1 < 0x5E) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_8011386C;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x800E0000u;
        c.At = c.At + c.V0;
        // Entries are 4 bytes wide, so step 3 reads the entry at 0x800E175C.
        c.V0 = mem.ReadU32(c.At + 0x1750);
        switch (c.V0)
        {
            case 0x80113330u:
                goto L_80113330;
            case 0x80113414u:
                goto L_80113414;
            case 0x801134C0u:
                goto L_801134C0;
            case 0x801134F0u:
                goto L_801134F0;
            case 0x80113518u:
                goto L_80113518;
            case 0x80113668u:
                goto L_80113668;
            case 0x80113748u:
                goto L_80113748;
            case 0x80113784u:
                goto L_80113784;
            case 0x80113848u:
                goto L_80113848;
            case 0x8011386Cu:
                goto L_8011386C;
            case 0x80113940u:
                goto L_80113940;
            case 0x80113964u:
                goto L_80113964;
        }
        // Table entries that match no local label are run through the dispatcher.
        Dispatcher.Call(c, m, c.V0);
        return;
    L_80113330:
        c.V0 = 0x800B0000u;
        c.V0 = mem.ReadU32(c.V0 - 0x308C);
        if (c.V0 != 0) {
            c.V0 = c.V0 - 1;
            c.At = 0x800B0000u;
            mem.WriteU32(c.At - 0x308C, c.V0);
            c.S0 = 6;
            goto L_8011386C;
        }
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x7448);
        // This is a signed compare, so a negative value also skips the spawn.
        c.V0 = ((int)c.V0 < 0x19) ? 1u : 0u;
        c.S0 = 6;
        if (c.V0 != 0) goto L_8011386C;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F68);
        if (c.V0 != 0) {
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        c.V0 = c.S0 & 0x20;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
        // The offset is +12 when 0x33EC is zero and -12 (0xFFFFFFF4) otherwise.
        c.S0 = 0xC;
        if (c.V0 != 0) {
            c.S0 = 0xFFFFFFF4u;
        }
        c.A1 = 0xD0000u;
        c.A1 = c.A1 | 0x4;
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33DA);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x33DE);
        // Both halfwords are shifted only for the spawn call and restored right after it. S0
        // survives the call, so the same offset is subtracted again: 100 becomes 88 and then 100.
        c.V0 = c.S0 + c.V0;
        c.V1 = c.V1 + 0x2;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DA, (ushort)(c.V0 & 0xFFFF));
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DE, (ushort)(c.V1 & 0xFFFF));
        c.A2 = 0;
        c.RA = 0x801133D8u;
        CreateEntFactoryFromEntity_dra(c, m);
        // After a spawn the countdown is 0x60, so the next spawn comes at least 96 calls later.
        c.V0 = 0x60;
        c.At = 0x800B0000u;
        mem.WriteU32(c.At - 0x308C, c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x33DA);
        c.V0 = c.V0 - 0x2;
        c.V1 = c.V1 - c.S0;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DE, (ushort)(c.V0 & 0xFFFF));
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DA, (ushort)(c.V1 & 0xFFFF));
        // S0 = 6 requests flag handling for bits 0x2 and 0x4.
        c.S0 = 6;
        goto L_8011386C;
    L_80113414:
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
        c.V0 = c.V0 & 0x4000;
        if (c.V0 == 0) {
            // S1 is reused as a pointer to 0x3428. Its earlier 0/1 value is not needed here
            // because every path after this point returns directly.
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x3428;
            c.V0 = mem.ReadU16(c.S1);
            c.V0 = (c.V0 < 0x4) ? 1u : 0u;
            c.S0 = 1;
            // Below 4, and with 0x3484 not 0x65, only the bit-0x1 handling runs.
            if (c.V0 != 0) {
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU8(c.V1 + 0x3484);
                c.V0 = 0x65;
                if (c.V1 != c.V0) {
                    c.V0 = c.S0 & 0x20;
                    goto L_ApplyFlags;
                }
                c.V0 = c.S0 & 0x20;
            }
            c.A0 = 0x13;
            c.RA = 0x80113464u;
            SetPlayerAnim(c, m);
            c.V0 = 0x2;
            c.At = 0x80070000u;
            mem.WriteU16(c.At + 0x3406, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1, (ushort)(c.V0 & 0xFFFF));
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x2F92);
            c.V0 = 0x1;
            // Afterwards 0x3428 is 0 when 0x2F92 is 1, 1 when it is 2, and stays 2 for any other
            // value.
            if (c.V1 == c.V0) {
                mem.WriteU16(c.S1, (ushort)0);
            }
            c.V0 = 0x2;
            if (c.V1 != c.V0) goto L_Return;
            mem.WriteU16(c.S1, (ushort)(c.S0 & 0xFFFF));
            goto L_Return;
        }
        c.V0 = 0x65;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU8(c.V1 + 0x3484);
        if (c.V1 != c.V0) {
            c.V0 = c.S0 & 0x20;
            goto L_CheckStepTimer;
        }
        c.V0 = c.S0 & 0x20;
        c.At = 0x80070000u;
        // With bit 0x4000 held and 0x3484 at 0x65, the step resets to 0. S0 is 0, so the flag tail
        // does nothing.
        mem.WriteU16(c.At + 0x3406, (ushort)0);
        goto L_ApplyFlags;
    L_801134C0:
        c.A0 = 0x1;
        c.A1 = 0x1;
        c.RA = 0x801134CCu;
        func_8010DFF0(c, m);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x2F92);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x3428);
        if (c.V1 != c.V0) goto L_CheckStepTimer;
        goto L_SetStandFlag;
    L_801134F0:
        c.A0 = 0x1;
        c.A1 = 0x1;
        c.RA = 0x801134FCu;
        func_8010DFF0(c, m);
    L_CheckStepTimer:
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x342A);
        // The compare is signed: only a negative 0x342A sets bit 0x20.
        if ((int)c.V0 >= 0) {
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        c.V0 = c.S0 & 0x20;
    L_SetStandFlag:
        c.S0 = 0x20;
        goto L_8011386C;
    L_80113518:
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
        c.V0 = c.V0 & 0x4000;
        c.S0 = 1;
        // While bit 0x4000 is set, func_8010E470_dra gets the word at 0x33E0, then the bit-0x1
        // handling follows.
        if (c.V0 != 0) {
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 + 0x33E0);
            c.A0 = 0;
            c.RA = 0x80113540u;
            func_8010E470_dra(c, m);
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F92);
        c.A0 = 0x1;
        if (c.V0 != 0) {
            c.A1 = 0x1;
            c.RA = 0x80113564u;
            func_8010DFF0(c, m);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x2F92);
            c.V0 = 0x1;
            // For 0x2F92 values 1 to 4, 0x3428 is capped at 0x2F92 - 1 and 0x342A becomes 3 when
            // the cap applies. Example: with 0x2F92 = 3 and 0x3428 = 5, the result is 0x3428 = 2
            // and 0x342A = 3.
            if (c.V1 == c.V0) {
                c.V0 = 0x3;
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x3428, (ushort)0);
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x3428;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 == 0) {
                    c.V0 = 0x3;
                    goto L_8011386C;
                }
                c.V0 = 0x3;
                mem.WriteU16(c.V1, (ushort)(c.S0 & 0xFFFF));
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x3428;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = (c.V0 < 0x2) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 0x20;
                    goto L_ApplyFlags;
                }
                c.V0 = 0x2;
                mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x3;
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = 0x4;
            if (c.V1 == c.V0) {
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x3428;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = (c.V0 < 0x3) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 0x20;
                    goto L_ApplyFlags;
                }
                c.V0 = 0x3;
                mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
        }
        // This is reached for 0x2F92 values 0 or above 4. The value 0 skips func_8010DFF0.
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x342A);
        if ((int)c.V0 >= 0) {
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        c.V0 = c.S0 & 0x20;
        c.A0 = 0;
        c.RA = 0x80113660u;
        func_8010E570_dra(c, m);
        c.V0 = c.S0 & 0x20;
        goto L_ApplyFlags;
    L_80113668:
        c.A0 = 0x1;
        c.A1 = 0x1;
        c.RA = 0x80113674u;
        func_8010DFF0(c, m);
        c.A0 = 0x80070000u;
        c.A0 = c.A0 + 0x3428;
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F74);
        // This compare is unsigned against the halfword at 0x2F74. Only 0x3428 values 0 and 1 go
        // on to the direction check.
        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = (c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = c.S0 & 0x20;
            c.RA = 0x801136A8u;
            CheckMoveDirection_dra(c, m);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
            c.V0 = c.V0 & 0x4000;
            if (c.V0 != 0) {
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x2F92);
            if (c.V0 != 0) {
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            // This is reached only when bit 0x4000 is clear and 0x2F92 is zero.
            c.V0 = 0x24;
            c.At = 0x80070000u;
            mem.WriteU16(c.At + 0x3404, (ushort)0);
            c.At = 0x80070000u;
            mem.WriteU8(c.At + 0x3484, (byte)(c.V0 & 0xFF));
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        // Once 0x3428 reaches 0x2F74, bit 0x8000 of 0x2F66 is cleared and S0 = 0xE requests bits
        // 0x2, 0x4 and 0x8.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F66);
        c.V0 = c.V0 & 0x7FFF;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x2F66, (ushort)(c.V0 & 0xFFFF));
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 0x7;
        c.S0 = 0xE;
        // Only a 0x3428 value of 7 checks whether 0x2EE8 and 0x2EF8 share any bit. Sharing sets
        // 0x342A = 2; sharing none adds bit 0x20.
        if (c.V1 != c.V0) goto L_8011386C;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 0x2EF8);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0) {
            c.V0 = 0x2;
            goto L_SetRecoverFlags;
        }
        c.V0 = 0x2;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.S0 & 0x20;
        goto L_ApplyFlags;
    L_80113748:
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3428);
        c.V0 = 0x6;
        c.A0 = 0x1;
        // At 0x3428 = 6 with shared bits between 0x2EE8 and 0x2EF8, 0x342A is set to 2 before the
        // common update.
        if (c.V1 != c.V0) goto L_UpdateCrouchAnim;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 + 0x2EF8);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0) {
            c.V0 = 0x2;
            goto L_UpdateCrouchAnim;
        }
        c.V0 = 0x2;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x342A, (ushort)(c.V0 & 0xFFFF));
    L_80113784:
        c.A0 = 0x1;
    L_UpdateCrouchAnim:
        c.A1 = 0x1;
        c.RA = 0x80113790u;
        func_8010DFF0(c, m);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x3428);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F74);
        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
        if (c.V0 != 0) {
            // Only 0x3428 values below 3 go on to the direction check.
            c.V0 = (c.V1 < 0x3) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = c.S0 & 0x20;
            c.RA = 0x801137C0u;
            CheckMoveDirection_dra(c, m);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
            c.V0 = c.V0 & 0x4000;
            if (c.V0 != 0) {
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x2F92);
            if (c.V0 != 0) {
                c.V0 = c.S0 & 0x20;
                goto L_ApplyFlags;
            }
            // The step value is used as a byte index into the table at 0x800B05C7.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x3406);
            c.At = 0x800B0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 0x5C7);
            c.At = 0x80070000u;
            mem.WriteU16(c.At + 0x3404, (ushort)0);
            // If the table byte is N, 0x3484 receives N when S1 is 0 and N + 1 when S1 is 1.
            c.V0 = c.V0 + c.S1;
            c.At = 0x80070000u;
            mem.WriteU8(c.At + 0x3484, (byte)(c.V0 & 0xFF));
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2F66);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x342A);
        c.V0 = c.V0 & 0x7FFF;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x2F66, (ushort)(c.V0 & 0xFFFF));
        // S0 is 0xE when 0x342A is non-negative, and 0x2E when it is negative.
        c.S0 = 0xE;
        if ((int)c.V1 >= 0) goto L_8011386C;
        c.S0 = 0x2E;
        goto L_8011386C;
    L_80113848:
        c.A0 = 0x1;
        c.A1 = 0x1;
        c.RA = 0x80113854u;
        func_8010DFF0(c, m);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x342A);
        if ((int)c.V0 >= 0) {
            c.V0 = c.S0 & 0x20;
            goto L_ApplyFlags;
        }
        c.V0 = c.S0 & 0x20;
    L_SetRecoverFlags:
        c.S0 = 0x2E;
    L_8011386C:
        c.V0 = c.S0 & 0x20;
    L_ApplyFlags:
        c.A0 = 0;
        if (c.V0 != 0) {
            c.A1 = 0;
            c.RA = 0x80113880u;
            func_8010E470_dra(c, m);
            // Each flag action that fires sets 0x8000, which later lets bit 0x8 run.
            c.S0 = c.S0 | 0x8000;
        }
        c.V0 = c.S0 & 0x2;
        if (c.V0 != 0) {
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x2F6C);
            // Bit 0x2 acts only when 0x2F6C is nonzero. It then sets animation 0x14 and step 0.
            if (c.V0 != 0) {
                c.A0 = 0x14;
                c.RA = 0x801138ACu;
                SetPlayerAnim(c, m);
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x3406, (ushort)0);
                c.S0 = c.S0 | 0x8000;
            }
        }
        c.V0 = c.S0 & 0x4;
        if (c.V0 != 0) {
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
            c.V0 = c.V0 & 0x4000;
            // Bit 0x4 acts only while bit 0x4000 of 0x2EE8 is clear. It then sets animation 0x13
            // and step 2.
            if (c.V0 == 0) {
                c.A0 = 0x13;
                c.RA = 0x801138E4u;
                SetPlayerAnim(c, m);
                c.V0 = 0x2;
                c.At = 0x80070000u;
                mem.WriteU16(c.At + 0x3406, (ushort)(c.V0 & 0xFFFF));
                c.S0 = c.S0 | 0x8000;
            }
        }
        c.V0 = c.S0 & 0x1;
        if (c.V0 == 0) {
            c.V0 = c.S0 & 0x8000;
            goto L_TestHandled;
        }
        c.V0 = c.S0 & 0x8000;
        c.RA = 0x80113908u;
        CheckMoveDirection_dra(c, m);
        // A zero result from CheckMoveDirection_dra skips the second table.
        if (c.V0 == 0) {
            c.V0 = c.S0 & 0x8000;
            goto L_TestHandled;
        }
        c.V0 = c.S0 & 0x8000;
        c.V1 = 0x80070000u;
        // Only the low byte of 0x2F92 indexes this table, and values of 5 or more skip it.
        c.V1 = mem.ReadU8(c.V1 + 0x2F92);
        c.V0 = (c.V1 < 0x5) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_CheckHandled;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x800E0000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x18C8);
        switch (c.V0)
        {
            case 0x80113940u:
                goto L_80113940;
            case 0x80113964u:
                goto L_80113964;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_80113940:
        c.A0 = 0;
        c.RA = 0x80113948u;
        func_8010E6AC_dra(c, m);
        c.S0 = c.S0 | 0x8000;
        goto L_CheckHandled;
    L_StoreLockTimer:
        c.V0 = 0x8;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x2F0E, (ushort)(c.V0 & 0xFFFF));
        goto L_Return;
    L_80113964:
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
        c.V0 = c.V0 & 0xA000;
        // Either bit 0x8000 or bit 0x2000 of 0x2EEC starts step 5 with animation 0xF6 and speed
        // 0xC000.
        if (c.V0 != 0) {
            c.V0 = 0x5;
            c.At = 0x80070000u;
            mem.WriteU16(c.At + 0x3406, (ushort)(c.V0 & 0xFFFF));
            c.A0 = 0xF6;
            c.RA = 0x8011398Cu;
            SetPlayerAnim(c, m);
            c.A0 = 0xC000;
            c.RA = 0x80113994u;
            SetSpeedX_dra(c, m);
            c.S0 = c.S0 | 0x8000;
        }
    L_CheckHandled:
        c.V0 = c.S0 & 0x8000;
    L_TestHandled:
        if (c.V0 == 0) {
            c.V0 = c.S0 & 0x8;
            goto L_Return;
        }
        c.V0 = c.S0 & 0x8;
        if (c.V0 != 0) {
            c.RA = 0x801139B4u;
            func_8010FAF4_dra(c, m);
        }
    L_Return:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
#endif

    /// <summary>
    /// Spawns an entity factory with 0x10004 at a temporary offset and restores the offset
    /// afterwards. Bits in A0: 0x1 adds func_80102CD8(3) and sound 0x644, and 0x2 clears the words
    /// at 0x33E0 and 0x33E4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801139CC(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;
        c.V0 = mem.ReadU16(0x80070000u + 0x33EC);
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 16, c.S0);
        // The offset is +3 when 0x33EC is zero and -3 otherwise.
        c.S0 = 3;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 24, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 24, c.RA);
            c.S0 = 0xFFFFFFFDu;
        }
        c.A1 = 0x00010000;
        c.A1 = c.A1 | 0x00000004;
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x33DA);
        // The offset is -22 on 0x33DE and S0 on 0x33DA. Example: 0x33DE = 200 and 0x33DA = 50 with
        // S0 = -3 give 178 and 47 for the call, then 200 and 50 again.
        c.V0 = c.V0 - 22;
        c.V1 = c.S0 + c.V1;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DE, (ushort)(c.V0 & 0xFFFF));
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DA, (ushort)(c.V1 & 0xFFFF));
        c.A2 = 0;
        c.RA = 0x80113A34u;
        CreateEntFactoryFromEntity_dra(c, m);
        c.V0 = mem.ReadU16(0x80070000u + 0x33DE);
        c.V1 = mem.ReadU16(0x80070000u + 0x33DA);
        c.V0 = c.V0 + 22;
        c.V1 = c.V1 - c.S0;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DE, (ushort)(c.V0 & 0xFFFF));
        // A0 was kept in S1 because the spawn call replaces A0.
        c.V0 = c.S1 & 0x1;
        c.At = 0x80070000u;
        mem.WriteU16(c.At + 0x33DA, (ushort)(c.V1 & 0xFFFF));
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x2;
        }
        else
        {
            c.V0 = c.S1 & 0x2;
            c.A0 = 0x3;
            c.RA = 0x80113A70u;
            func_80102CD8(c, m);
            c.A0 = 0x644;
            c.RA = 0x80113A78u;
            PlaySfx(c, m);
            c.V0 = c.S1 & 0x2;
        }
        if (c.V0 != 0)
        {
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x33E0, 0u);
            c.At = 0x80070000u;
            mem.WriteU32(c.At + 0x33E4, 0u);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
