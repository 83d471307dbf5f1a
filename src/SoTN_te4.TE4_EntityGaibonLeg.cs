/*
 * Per-frame update routines for entity records, each taking register context c and memory m, with
 * the record address arriving in A0 and kept in S0 (or S1) across calls. Each method lowers SP to
 * reserve a stack frame, saves RA and the S registers it uses there, and restores them before
 * leaving, so every early exit jumps to the final restore block rather than returning.
 * TE4_EntityGaibonLeg mirrors fields of the record 188 bytes before it. The two projectile
 * routines step through a halfword at +44, and the larger one also creates further records each
 * time a global's low bits are clear. func_801CB15C_te4 and func_801CB1F8 obtain records through a
 * function pointer read from a global and fill them from tables or a linked record at +0x8C.
 */
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;
namespace Recompiled;

public static partial class SoTN_te4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityGaibonLeg(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // The cast gives typed access for reads and writes, while callees still receive the
        // original m.
        var a = (ZalriVel.Runtime.Memory.PSMemory)m;
        // 24-byte frame: S0 is saved at SP+16 and RA at SP+20, and both are reloaded in the same
        // slots at the end.
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        // A zero halfword at +44 marks a record that has not run yet, so it is initialized once
        // from the data at 0x80180000+2396 before the copy below runs.
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 += 2396;
            c.RA = 0x801CAD90;
            TE4_InitializeEntity(c, m);
            a.WriteU16(c.S0 + 60, 0);
        }
        // Offsets -186, -182, -168, -166 and -102 are +2, +6, +20, +22 and +86 of the record at
        // S0-188, so this record mirrors the same fields of the one just before it.
        c.V1 = a.ReadU16(c.S0 - 166);
        c.V0 = a.ReadU16(c.S0 - 168);
        c.A0 = a.ReadU16(c.S0 - 186);
        c.A1 = a.ReadU16(c.S0 - 182);
        a.WriteU16(c.S0 + 22, (ushort)c.V1);
        c.V1 = ((uint)(short)a.ReadU16(c.S0 - 102));
        // +86 is cleared first and keeps zero unless the preceding record's +86 falls in one of
        // the ranges tested below.
        a.WriteU16(c.S0 + 86, 0);
        a.WriteU16(c.S0 + 2, (ushort)c.A0);
        c.A0 = c.S0 - 188;
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        // Unsigned subtraction turns the range check 32..34 into one compare, and negative values
        // wrap to huge numbers and fail it. For example 33 gives 1 < 3, so 38 is written.
        c.V0 = c.V1 - 32;
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        if (c.V0 == 0) {
            // +6 gets the copied value on both paths, so the branch only decides what goes into
            // +86.
            a.WriteU16(c.S0 + 6, (ushort)c.A1);
        } else {
            a.WriteU16(c.S0 + 6, (ushort)c.A1);
            c.V0 = 38;
            goto L0;
        }
        // Exactly 35 maps to 39.
        c.V0 = 35;
        if (c.V1 != c.V0) {
            c.V0 = c.V1 - 36;
        } else {
            c.V0 = c.V1 - 36;
            c.V0 = 39;
            goto L0;
        }
        // 36 and 37 give 0 or 1 here and map to 40. Any other value jumps past the write, leaving
        // +86 at zero.
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 40;
            goto L1;
        }

        c.V0 = 40;
        L0:
        a.WriteU16(c.S0 + 86, (ushort)c.V0);
        L1:
        c.V1 = a.ReadU16(c.A0 + 38);
        c.V0 = 25;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801CAE10;
            TE4_DestroyEntity(c, m);
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntitySmallGaibonProjectile(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        // With bit 0x100 of the flag word at +52 set, the projectile stops its normal work: +40
        // gets a fixed address, +38 becomes 2 and +25, +44 and +48 are cleared.
        c.V0 = a.ReadU32(c.S0 + 52);
        c.V0 &= 0x100;
        if (c.V0 != 0) {
            c.V0 = 0x801C0000;
            c.V0 += 19608;
            a.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 2;
            a.WriteU8(c.S0 + 25, 0);
            a.WriteU16(c.S0 + 44, 0);
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            a.WriteU16(c.S0 + 48, 0);
        } else {
            // Step 0 falls through to initialization, step 1 jumps to the move-and-animate call at
            // L0, and any other step returns at once.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 0x80180000;
            c.A0 += 2408;
            c.RA = 0x801CAE9C;
            TE4_InitializeEntity(c, m);
            // The angle at +30 is sign-extended because rcos and rsin take it in A0 and return in
            // V0.
            c.A0 = ((uint)(short)a.ReadU16(c.S0 + 30));
            c.V0 = 2;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 192;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.RA = 0x801CAEC4;
            SoTN_main.rcos(c, m);
            // The result is multiplied by 5 as (v<<2)+v, shifted left 15 and then
            // arithmetic-shifted right 12, a net factor of 40 that keeps the sign. For example
            // 4096 becomes 20480, then 671088640, then 163840 stored at +8.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 15;
            c.A0 = ((uint)(short)a.ReadU16(c.S0 + 30));
            c.V1 = (uint)(((int)c.V1) >> 12);
            a.WriteU32(c.S0 + 8, c.V1);
            c.RA = 0x801CAEE0;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 15;
            // +30 is read again before being changed, so both rcos and rsin saw the same angle.
            // The angle then drops by 1024.
            c.V0 = a.ReadU16(c.S0 + 30);
            c.V1 = (uint)(((int)c.V1) >> 12);
            a.WriteU32(c.S0 + 12, c.V1);
            c.V1 = 33206;
            a.WriteU16(c.S0 + 22, (ushort)c.V1);
            c.V0 -= 1024;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
            L0:
            c.RA = 0x801CAF10;
            // Runs on every step-1 frame, and right after initialization, followed by animation
            // with the table at 0x80180000+6864.
            func_801C2B70(c, m);
            c.A0 = 0x80180000;
            c.A0 += 6864;
            c.A1 = c.S0;
            c.RA = 0x801CAF20;
            TE4_AnimateEntity(c, m);
        }
        L1:
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityLargeGaibonProjectile(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m;
        // 32-byte frame holding S0, S1 and RA. S1 keeps the newly created record across the calls
        // below.
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V0 = a.ReadU32(c.S0 + 52);
        c.V0 &= 0x100;
        // Same flag-0x100 handling as the small projectile, except that +48 is set to 1 instead of
        // 0.
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.V0 = 0x801C0000;
            c.V0 += 19608;
            a.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 2;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU8(c.S0 + 25, 0);
            a.WriteU16(c.S0 + 44, 0);
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            goto L1;
        }
        // V1 is a zero-extended halfword. Step 1 goes to the move/animate/spawn block, step 0 to
        // initialization, step 2 to L0, and any other step returns.
        c.V1 = a.ReadU16(c.S0 + 44);
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L1;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A1 = c.S0;
                    goto L0;
                }
                c.A1 = c.S0;
                goto L1;
            }
            c.A0 = 0x80180000;
            c.A0 += 2420;
            c.RA = 0x801CAFD0;
            TE4_InitializeEntity(c, m);
            // +48 picks between two setups. Zero sets up a moving projectile. A nonzero value,
            // which records created below receive, sets up the step-2 variant.
            c.V0 = a.ReadU16(c.S0 + 48);
            if (c.V0 != 0) {
                c.V0 = 14;
            } else {
                c.V0 = 14;
                c.A0 = ((uint)(short)a.ReadU16(c.S0 + 30));
                c.V0 = 2;
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 4;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.RA = 0x801CAFF8;
                SoTN_main.rcos(c, m);
                // Factor 7 is built as (v<<3)-v, then shifted as in the small projectile for a net
                // factor of 56. For example 4096 gives 28672, then 939524096, then 229376.
                c.V1 = c.V0 << 3;
                c.V1 -= c.V0;
                c.V1 <<= 15;
                c.A0 = ((uint)(short)a.ReadU16(c.S0 + 30));
                c.V1 = (uint)(((int)c.V1) >> 12);
                a.WriteU32(c.S0 + 8, c.V1);
                c.RA = 0x801CB014;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 -= c.V0;
                c.V1 <<= 15;
                c.V0 = a.ReadU16(c.S0 + 30);
                c.V1 = (uint)(((int)c.V1) >> 12);
                a.WriteU32(c.S0 + 12, c.V1);
                c.V1 = 33206;
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 -= 1024;
                a.WriteU16(c.S0 + 30, (ushort)c.V0);
                goto L1;
            }
            // This branch sets +44 to 2 itself, so later frames go straight to L0. It also sets
            // bit 0x2000 in the flag word at +52.
            c.V1 = a.ReadU32(c.S0 + 52);
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 121;
            a.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = 13;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 256;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            // The byte at +108 starts at 128 and +26 at 256, and both shrink in L0.
            c.V0 = 128;
            a.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 33267;
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 48;
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 2;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 60, 0);
            c.V1 |= 0x2000;
            a.WriteU32(c.S0 + 52, c.V1);
            goto L1;
        }
        c.RA = 0x801CB098;
        func_801C2B70(c, m);
        c.A0 = 0x80180000;
        c.A0 += 6876;
        c.A1 = c.S0;
        c.RA = 0x801CB0A8;
        TE4_AnimateEntity(c, m);
        c.V0 = 0x80040000;
        // Creation happens only on frames where the low two bits of this global word are zero, for
        // example values 0, 4 and 8.
        c.V0 = a.ReadU32(c.V0 - 14252);
        c.V0 &= 3;
        if (c.V0 != 0) {
            goto L1;
        }
        // A0 and A1 pass an address range of 6016 bytes to TE4_AllocEntity. A zero result means
        // nothing was found, and the method just returns.
        c.A0 = 0x80080000;
        c.A0 -= 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801CB0D0;
        TE4_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 28;
            goto L1;
        }
        c.A0 = 28;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801CB0E8;
        // The new record is built from this one with id 28. It is then marked with +48 = 1, copies
        // the angle at +30, and gets +36 one higher than this record's.
        TE4_CreateEntityFromEntity(c, m);
        c.V0 = 1;
        a.WriteU16(c.S1 + 48, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 30);
        a.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 36);
        c.V0 += 1;
        a.WriteU16(c.S1 + 36, (ushort)c.V0);
        goto L1;
        // Each step-2 frame adds 254 to the byte at +108, which wraps to subtract 2, and subtracts
        // 4 from +26. For example 128 and 256 become 126 and 252 after one frame.
        L0:
        c.A0 = 0x80180000;
        c.A0 += 6892;
        c.V0 = a.ReadU8(c.S0 + 108);
        c.V1 = a.ReadU16(c.S0 + 26);
        c.V0 += 254;
        c.V1 -= 4;
        a.WriteU8(c.S0 + 108, (byte)c.V0);
        a.WriteU16(c.S0 + 26, (ushort)c.V1);
        c.RA = 0x801CB134;
        TE4_AnimateEntity(c, m);
        // A zero return from animation ends the record.
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801CB144;
            TE4_DestroyEntity(c, m);
        }
        L1:
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CB15C_te4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m;
        // 32-byte frame. S1 holds the incoming A0, which is stored later at +48 of the new record.
        c.SP -= 0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        c.A0 = 0xE0;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 14648);
        c.A1 = 0x100;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801CB184;
        // Calls the function whose address is stored at 0x80040000-14648 with A0 0xE0 and A1
        // 0x100. Its V0 result is used as a record address, and zero means none.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            // V0 is zero before the branch, so a failed call returns 0. Otherwise V0 ends up
            // holding the new record's address.
            c.V0 = 0;
        } else {
            c.V0 = 0;
            c.A0 = c.S0;
            c.RA = 0x801CB198;
            TE4_DestroyEntity(c, m);
            c.V0 = 0x1F;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 0x80180000;
            c.V0 = a.ReadU32(c.V0 + 2000);
            c.V1 = 0x80070000;
            // The word at 0x80070000-15764 is used as a record address. It is stored at +140, and
            // its first eight bytes and its +20 halfword are copied into the new record.
            c.V1 = a.ReadU32(c.V1 - 15764);
            a.WriteU16(c.S0 + 48, (ushort)c.S1);
            a.WriteU32(c.S0 + 40, c.V0);
            a.WriteU32(c.S0 + 140, c.V1);
            c.V0 = a.ReadU32(c.V1);
            a.WriteU32(c.S0 + 0, c.V0);
            c.V0 = a.ReadU32(c.V1 + 4);
            a.WriteU32(c.S0 + 4, c.V0);
            c.V1 = a.ReadU16(c.V1 + 20);
            c.V0 = c.S0;
            a.WriteU16(c.V0 + 20, (ushort)c.V1);
        }
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CB1F8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP -= 0x30;
        a.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x2C, c.RA);
        a.WriteU32(c.SP + 0x28, c.S4);
        a.WriteU32(c.SP + 0x24, c.S3);
        a.WriteU32(c.SP + 0x20, c.S2);
        a.WriteU32(c.SP + 0x1C, c.S1);
        // A zero step at +0x2C means setup. The 8-byte entry indexed by +0x30 in the table at
        // 0x80181B08 is read; for example index 2 reads 0x80181B18.
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        c.V1 = a.ReadU16(c.S0 + 0x30);
        if (c.V0 != 0) {
            c.V1 <<= 3;
        } else {
            c.V1 <<= 3;
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU8(c.At + 0x1B08);
            // The low byte of the entry's first halfword goes to +0x1A, later used as each spawned
            // record's id. The high byte of that halfword is kept in +0x6A.
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU8(c.At + 0x1B0A);
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B0C);
            // Low 7 bits give the per-burst count at +0x1E and the reload period at +0x20. Bit
            // 0x80 of the period halfword also preloads the timer at +0x42.
            c.V0 &= 0x7F;
            a.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B0E);
            c.A0 = c.V0 & 0x7F;
            a.WriteU16(c.S0 + 0x20, (ushort)c.A0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B0E);
            c.V0 &= 0x80;
            if (c.V0 != 0) {
                a.WriteU16(c.S0 + 0x42, (ushort)c.A0);
            }
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B0E);
            // Shifting left 16 and then arithmetic right 24 yields bits 8..15 sign-extended. For
            // example 0xFE05 becomes -2.
            c.V0 <<= 16;
            c.V0 = (uint)(((int)c.V0) >> 24);
            a.WriteU16(c.S0 + 0x3E, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B0C);
            c.V0 <<= 16;
            c.V0 = (uint)(((int)c.V0) >> 24);
            a.WriteU16(c.S0 + 0x44, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B0C);
            c.V0 >>= 7;
            c.V0 &= 1;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = a.ReadU16(c.At + 0x1B08);
            c.V0 &= 0xFF00;
            a.WriteU16(c.S0 + 0x6A, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = a.ReadU16(c.At + 0x1B0A);
            a.WriteU16(c.S0 + 0x22, (ushort)0);
            c.V1 <<= 16;
            c.V1 = (uint)(((int)c.V1) >> 24);
            a.WriteU16(c.S0 + 0x10, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x44);
            c.V0 += 1;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            // The mode at +0x44 is acted on here. Mode 0 sets bit 0x8000000 in the flag word at
            // +0x34, mode 2 copies eight bytes from the record at +0x8C, and other modes do
            // nothing.
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
                goto L2;
            }
            c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V1 = 0x8000000;
                    goto L0;
                }
                c.V1 = 0x8000000;
                goto L2;
            }
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L2;
            }
            goto L1;
            L0:
            c.V0 = a.ReadU32(c.S0 + 0x34);
            c.V0 |= c.V1;
            a.WriteU32(c.S0 + 0x34, c.V0);
            goto L2;
        }
        // After setup, only mode 2 acts each frame, keeping the first eight bytes in step with the
        // record at +0x8C.
        c.V1 = a.ReadU16(c.S0 + 0x44);
        if ((int)c.V1 < 0) {
            c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
            goto L2;
        }
        c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 2;
            goto L2;
        }
        c.V0 = 2;
        if (c.V1 != c.V0) {
            goto L2;
        }
        L1:
        c.S1 = a.ReadU32(c.S0 + 0x8C);
        c.V0 = a.ReadU32(c.S1);
        a.WriteU32(c.S0 + 0x0, c.V0);
        c.V0 = a.ReadU32(c.S1 + 0x4);
        a.WriteU32(c.S0 + 0x4, c.V0);
        L2:
        c.V0 = a.ReadU16(c.S0 + 0x42);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = a.ReadU16(c.S0 + 0x42);
            c.V0 -= 1;
            a.WriteU16(c.S0 + 0x42, (ushort)c.V0);
            c.V0 &= 0xFFFF;
            if (c.V0 != 0) {
                goto L5;
            }
            c.V0 = a.ReadU16(c.S0 + 0x20);
            a.WriteU16(c.S0 + 0x42, (ushort)c.V0);
        }
        // S3 is the per-burst count and S2 the index within the burst. A count of zero or less
        // skips spawning but still reloads the timer.
        c.S3 = ((uint)(short)a.ReadU16(c.S0 + 0x1E));
        if ((int)c.S3 > 0) {
            c.S4 = 1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ((uint)(short)a.ReadU16(c.S0 + 0x3E));
                // +0x3E picks which address range is passed to the allocator call: 0 passes
                // 0xA0..0xC0, 1 passes 0xE0..0x100.
                if (c.V0 != 0) {
                    c.A0 = 0xA0;
                } else {
                    c.A0 = 0xA0;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14648);
                    c.A1 = 0xC0;
                    c.RA = 0x801CB434;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.S1 = c.V0;
                    c.V0 = ((uint)(short)a.ReadU16(c.S0 + 0x3E));
                }
                if (c.V0 != c.S4) {
                    c.A0 = 0xE0;
                } else {
                    c.A0 = 0xE0;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14648);
                    c.A1 = 0x100;
                    c.RA = 0x801CB45C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.S1 = c.V0;
                }
                // On a failed allocation the method returns before the timer reload, so a zero
                // timer retries next frame. If +0x10 is 1, the spawner also destroys itself.
                if (c.S1 != 0) {
                    goto L4;
                }
                c.V0 = ((uint)(short)a.ReadU16(c.S0 + 0x10));
                if (c.V0 != c.S4) {
                    goto L5;
                }
                L3:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801CB480;
                TE4_DestroyEntity(c, m);
                goto L5;
                L4:
                c.A0 = c.S1;
                c.RA = 0x801CB490;
                TE4_DestroyEntity(c, m);
                // The new record takes its id from +0x1A, the word at +0x28 from the table at
                // 0x80180754 indexed by that id times 4, and copies the position words and the
                // link at +0x8C.
                c.V0 = a.ReadU16(c.S0 + 0x1A);
                a.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                c.V0 = ((uint)(short)a.ReadU16(c.S0 + 0x1A));
                if (c.V0 == 0) {
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                    }
                }
                c.V0 = a.ReadU16(c.S1 + 0x26);
                c.V0 <<= 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 0x754);
                a.WriteU32(c.S1 + 0x28, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x6A);
                a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x8C);
                a.WriteU32(c.S1 + 0x8C, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x0);
                a.WriteU32(c.S1 + 0x0, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x4);
                a.WriteU32(c.S1 + 0x4, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x14);
                a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x32);
                // With +0x32 set, the new record's +0x30 offset comes from the running total at
                // +0x22. Otherwise it comes from the index within the current burst.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V1 = a.ReadU16(c.S0 + 0x22);
                    c.V0 = c.V0 + c.V1;
                } else {
                    c.V0 = a.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 + c.S2;
                }
                a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                // +0x22 counts every record spawned since setup. When it reaches the signed limit
                // at +0x1C, the spawner destroys itself; for example a count of 2 and a limit of 5
                // ends it on the fifth spawn.
                c.V0 = a.ReadU16(c.S0 + 0x22);
                c.V1 = ((uint)(short)a.ReadU16(c.S0 + 0x1C));
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                if (c.V0 == c.V1) {
                    c.S2 += 1;
                    goto L3;
                }

                c.S2 += 1;
                c.V0 = (uint)((int)c.S2 < (int)c.S3 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // A completed burst restarts the timer from the period, so the next spawn waits that many
        // frames.
        c.V0 = a.ReadU16(c.S0 + 0x20);
        a.WriteU16(c.S0 + 0x42, (ushort)c.V0);
        L5:
        c.RA = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
    }
}
