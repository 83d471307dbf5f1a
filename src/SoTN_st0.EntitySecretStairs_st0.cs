/*
 * Runs one step of a MIPS-style routine over a CpuContext register file and PSMemory.
 * EntitySecretStairs_st0 takes an entity address in A0, keeps it in S2, and picks code through an
 * address table at 0x801A7ACC, indexed by the step halfword at entity+44. Its steps spawn three
 * child records 0xBC bytes apart, patch halfwords through a 0xFFFF-terminated list at 0x801808B0,
 * and move an entity toward positions from a table at 0x801808A0. The code from L_801ab104 works
 * on S0, walks a linked chain of records from S0+124, and ends by destroying the entity.
 * EntityStageTitleFadeout runs a PreHook before its _Impl body.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_st0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySecretStairs_st0(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException unless m is a PSMemory.
        PSMemory ps = (PSMemory)m;
        c.SP -= 40;
        ps.WriteU32(c.SP + 24, c.S2);
        // S2 holds the entity base across the calls below, because S2 itself was saved above.
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 32, c.RA);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 20, c.S1);
        ps.WriteU32(c.SP + 16, c.S0);
        c.V1 = ps.ReadU16(c.S2 + 44);
        // The compare is unsigned, so any step from 5 to 65535 returns at once, including step 15,
        // which L_checkFlag writes.
        c.V0 = c.V1 < 5 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_return;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At += c.V0;
        // The step is scaled by 4 to index 32-bit table entries. For example, step 2 reads the
        // word at 0x801A7ACC + 8.
        c.V0 = ps.ReadU32(c.At + 0x7ACC);
        // The word read is an address. Listed addresses jump to a local label, and any other
        // address is handed to Dispatcher.Call.
        switch (c.V0) {
            case 0x801AACFC: goto L_801aacfc;
            case 0x801AAE84: goto L_801aae84;
            case 0x801AAEB4: goto L_801aaeb4;
            case 0x801AAEDC: goto L_801aaedc;
            case 0x801AAF28: goto L_801aaf28;
            case 0x801AB104: goto L_801ab104;
            case 0x801AB20C: goto L_801ab20c;
            case 0x801AB268: goto L_801ab268;
            case 0x801AB2EC: goto L_801ab2ec;
            case 0x801AB344: goto L_801ab344;
            case 0x801AB3D4: goto L_801ab3d4;
            case 0x801AB4E4: goto L_801ab4e4;
            default: break;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L_801aacfc:
        c.A0 = 0x80180000 + 0x628;
        // Before each call, RA is loaded with the address that follows the call site, as a MIPS
        // jal would do.
        c.RA = 0x801AAD0C;
        InitializeEntity_st0(c, m);
        c.V1 = ps.ReadU16(c.S2 + 48);
        c.V0 = 1;
        // Halfword +86 becomes 1 here. It becomes 2 below when +48 equals 3.
        ps.WriteU16(c.S2 + 86, (ushort)(c.V0));
        // A zero at +48 sets byte +132 to 1 and spawns the children.
        if (c.V1 == 0) {
            c.V0 = 1;
            ps.WriteU8(c.S2 + 132, (byte)(c.V0));
            c.S0 = c.S2 + 0xBC;
            c.S1 = 0;
            // S1 runs 0, 1, 2, and each child at S2+0xBC, +0x178 and +0x234 gets S1+1 (1, 2, 3) at
            // its +48. When S1 reaches 3 the loop breaks, so exactly three creations happen.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 41;
                c.A1 = c.S0;
                c.RA = 0x801AAD38;
                CreateEntityFromCurrentEntity_st0(c, m);
                c.V0 = c.S1 + 1;
                ps.WriteU16(c.S0 + 48, (ushort)(c.V0));
                c.S1 = c.V0;
                c.V0 = (int)c.S1 < 3 ? 1u : 0;
                if (c.V0 == 0) break;
                c.S0 += 0xBC;
            }
            c.S0 += 0xBC;
            goto L_checkFlag;
        }
        c.V1 = ps.ReadU16(c.S2 + 48);
        c.V0 = 3;
        // For a nonzero +48, byte +132 is cleared before +48 is tested against 3.
        ps.WriteU8(c.S2 + 132, (byte)(0));
        if (c.V1 == c.V0) {
            c.A1 = 0x80180000 + 0x8B0;
            c.V0 = ps.ReadU16(c.S2 + 36);
            c.V1 = 2;
            ps.WriteU16(c.S2 + 86, (ushort)(c.V1));
            c.V0 += 1;
            ps.WriteU16(c.S2 + 36, (ushort)(c.V0));
            // Each list entry is 4 bytes: a halfword index, then a halfword value. A first index
            // of 0xFFFF means the list is empty and nothing is written.
            c.V1 = ps.ReadU16(c.A1);
            c.V0 = 0xFFFF;
            c.A3 = 0xFFFF;
            if (c.V1 == c.V0) goto L_checkFlag;
            c.A2 = 0x80180000;
            // The word at 0x8018089C is read once before the loop and picks the mode for the whole
            // list.
            c.A2 = ps.ReadU32(c.A2 + 0x89C);
            do {
                Interrupts.Poll(c, m);
                // The target is the word at 0x80073084 plus index*2. For example, entry (10, v)
                // writes at base+20: 0 when the word was zero, otherwise v.
                if (c.A2 == 0) {
                    c.V0 = ps.ReadU16(c.A1);
                    c.V1 = 0x80070000;
                    c.V1 = ps.ReadU32(c.V1 + 0x3084);
                    c.V0 <<= 1;
                    c.V0 += c.V1;
                    ps.WriteU16(c.V0, (ushort)(0));
                } else {
                    c.V0 = ps.ReadU16(c.A1);
                    c.V1 = 0x80070000;
                    c.V1 = ps.ReadU32(c.V1 + 0x3084);
                    c.A0 = ps.ReadU16(c.A1 + 2);
                    c.V0 <<= 1;
                    c.V0 += c.V1;
                    ps.WriteU16(c.V0, (ushort)(c.A0));
                }
                c.A1 += 4;
                c.V0 = ps.ReadU16(c.A1);
            } while (c.V0 != c.A3);
            goto L_checkFlag;
        }
        // For any other nonzero +48, +48 is subtracted from +36. For example, 5 - 2 gives 3.
        c.V0 = ps.ReadU16(c.S2 + 36);
        c.V1 = ps.ReadU16(c.S2 + 48);
        c.V0 -= c.V1;
        ps.WriteU16(c.S2 + 36, (ushort)(c.V0));
        L_checkFlag:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 + 0x89C);
        c.V1 = 0xFFFFFE00;
        if (c.V0 != 0) {
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x308E);
            // The 0x801808A0 table has 4-byte entries of two signed halfwords indexed by +48. For
            // example, +48 = 2 reads 0x801808A8 and 0x801808AA.
            c.V1 <<= 2;
            c.At = 0x80180000;
            c.At += c.V1;
            c.S0 = (uint)(short)ps.ReadU16(c.At + 0x8A0);
            c.At = 0x80180000;
            c.At += c.V1;
            c.S1 = (uint)(short)ps.ReadU16(c.At + 0x8A2);
            c.V0 = c.S0 - c.V0;
            ps.WriteU16(c.S2 + 2, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 0x3092);
            c.V1 = 15;
            ps.WriteU16(c.S2 + 44, (ushort)(c.V1));
            c.V0 = c.S1 - c.V0;
            ps.WriteU16(c.S2 + 6, (ushort)(c.V0));
            goto L_return;
        }
        c.V0 = ps.ReadU8(c.S2 + 25);
        // V1 still holds 0xFFFFFE00, so +30 becomes 0xFE00. The step at L_801aaeb4 counts up from
        // that value.
        ps.WriteU16(c.S2 + 30, (ushort)(c.V1));
        // Bit 2 of byte +25 is set. L_801aaeb4 clears the whole byte later.
        c.V0 |= 4;
        ps.WriteU8(c.S2 + 25, (byte)(c.V0));
        goto L_return;
        L_801aae84:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 + 0x89C);
        if (c.V0 == 0) goto L_return;
        L_playOpenSound:
        Interrupts.Poll(c, m);
        c.V0 = 0x80040000;
        // The word at 0x80040000 - 0x3824 is a function address. It is called with A0 = 0x642, and
        // then the step advances.
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x642;
        c.RA = 0x801AAEAC;
        Dispatcher.Call(c, m, c.V0);
        goto L_nextStep;
        L_801aaeb4:
        c.V0 = ps.ReadU16(c.S2 + 30);
        c.V0 += 16;
        ps.WriteU16(c.S2 + 30, (ushort)(c.V0));
        c.V0 <<= 16;
        if (c.V0 != 0) goto L_return;
        c.V0 = ps.ReadU16(c.S2 + 44);
        ps.WriteU8(c.S2 + 25, (byte)(0));
        goto L_storeStep;
        L_801aaedc:
        c.V0 = ps.ReadU8(c.S2 + 132);
        if (c.V0 != 0) goto L_playOpenSound;
        // S2-186 and S2-182 are +2 and +6 of the record 0xBC bytes before this one, so the entity
        // copies that record's position.
        c.V1 = ps.ReadU16(c.S2 - 182);
        c.V0 = ps.ReadU16(c.S2 - 186);
        ps.WriteU16(c.S2 + 6, (ushort)(c.V1));
        c.V1 = ps.ReadU16(c.S2 + 48);
        ps.WriteU16(c.S2 + 2, (ushort)(c.V0));
        c.V0 = 3;
        if (c.V1 != c.V0) goto L_return;
        // When +48 is 3, both copied coordinates are also offset by 0x10.
        c.V0 = ps.ReadU16(c.S2 + 2);
        c.V1 = ps.ReadU16(c.S2 + 6);
        c.V0 += 0x10;
        c.V1 += 0x10;
        ps.WriteU16(c.S2 + 2, (ushort)(c.V0));
        ps.WriteU16(c.S2 + 6, (ushort)(c.V1));
        goto L_return;
        L_801aaf28:
        c.V0 = ps.ReadU16(c.S2 + 48);
        c.V1 = ps.ReadU16(c.S2 + 46);
        c.V0 <<= 2;
        c.At = 0x80180000;
        c.At += c.V0;
        c.S0 = (uint)(short)ps.ReadU16(c.At + 0x8A0);
        c.At = 0x80180000;
        c.At += c.V0;
        c.S1 = (uint)(short)ps.ReadU16(c.At + 0x8A2);
        c.V0 = 1;
        if (c.V1 != 0) {
            if (c.V1 != c.V0) goto L_return;
            goto L_moveToTarget;
        }
        // The deltas are target minus (global halfword + entity position). The Y delta goes in A0
        // and the X delta in A1 for ratan2.
        c.A1 = 0x80070000;
        c.A1 = (uint)(short)ps.ReadU16(c.A1 + 0x308E);
        c.V1 = (uint)(short)ps.ReadU16(c.S2 + 2);
        c.A0 = 0x80070000;
        c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x3092);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6);
        c.V1 = c.A1 + c.V1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.S1 - c.A0;
        c.A1 = c.S0 - c.V1;
        c.RA = 0x801AAF90;
        SoTN_main.ratan2(c, m);
        // The angle is sign-extended from 16 bits and kept in S0 for rsin, since the rcos call may
        // overwrite A0.
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801AAFA0;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // (x<<1)+x, then <<2, gives 12x. For example, a cosine of 100 stores 1200 in the word at
        // +8, and the sine gets the same treatment into +12.
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        ps.WriteU32(c.S2 + 8, c.V1);
        c.RA = 0x801AAFB8;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V0 = ps.ReadU16(c.S2 + 46);
        c.V1 <<= 2;
        ps.WriteU32(c.S2 + 12, c.V1);
        // Incrementing +46 to 1 makes later calls take L_moveToTarget.
        c.V0 += 1;
        ps.WriteU16(c.S2 + 46, (ushort)(c.V0));
        goto L_return;
        L_moveToTarget:
        c.RA = 0x801AAFE0;
        MoveEntity_st0(c, m);
        c.S3 = 0x80070000 + 0x308E;
        // Only X is compared: the step stays until the target X equals the global X plus position
        // +2.
        c.V1 = (uint)(short)ps.ReadU16(c.S3);
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
        c.V1 += c.V0;
        if (c.S0 != c.V1) goto L_return;
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        // On arrival, the same function-pointer call is made with A0 = 0x64F. After that, +2 and
        // +6 are snapped to exact target-relative values.
        c.A0 = 0x64F;
        c.RA = 0x801AB014;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S3);
        c.V0 = c.S0 - c.V0;
        ps.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0 + 0x3092);
        c.V1 = ps.ReadU16(c.S2 + 0x30);
        c.V0 = c.S1 - c.V0;
        ps.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
        c.V0 = 3;
        if (c.V1 != c.V0) {
            c.V0 = 1;
            // 0x140 is 0xBC + 132, so this sets byte +132 of the next record. That record's
            // L_801aaedc check then follows it.
            ps.WriteU8(c.S2 + 0x140, (byte)(c.V0));
            goto L_nextStep;
        }
        // When +48 is 3, the list is applied with its values, and the 0x8018089C flag is not
        // checked.
        c.V0 = 1;
        c.A1 = 0x80180000 + 0x8B0;
        c.V1 = ps.ReadU16(c.A1);
        c.V0 = 0xFFFF;
        if (c.V1 != c.V0) {
            c.A2 = 0xFFFF;
            do {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A0 = ps.ReadU16(c.A1 + 2);
                c.A1 += 4;
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 + 0x3084);
                c.V0 <<= 1;
                c.V0 += c.V1;
                ps.WriteU16(c.V0, (ushort)(c.A0));
                c.V0 = ps.ReadU16(c.A1);
            } while (c.V0 != c.A2);
        }
        L_nextStep:
        c.V0 = ps.ReadU16(c.S2 + 0x2C);
        // L_801aaeb4 enters here with V0 already holding the step, so both entries add one to +44.
        L_storeStep:
        c.V0 += 1;
        ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
        L_return:
        c.RA = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 40;
        return;
        L_801ab104:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 + 0x908);
        if (c.V0 != 0) goto L_destroy;
        c.A0 = 0x80180000 + 0x5D4;
        c.RA = 0x801AB128;
        InitializeEntity_st0(c, m);
        c.A0 = 3;
        c.V0 = 0x80040000;
        // The function at 0x80040000 - 0x3848 is called with A0 = 3 and A1 = 5. A sign-extended
        // result of -1 leads to destruction.
        c.V0 = ps.ReadU32(c.V0 - 0x3848);
        c.A1 = 5;
        c.RA = 0x801AB140;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_destroy;
        }
        // Index*52 is built as ((3i)<<2 + i)<<2. For example, index 2 gives 0x80086FEC + 104.
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 0x80080000 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        // The index goes to +100, the record address to +124, and bit 0x800000 is set in the word
        // at +52.
        ps.WriteU32(c.S0 + 100, c.A0);
        ps.WriteU32(c.S0 + 124, c.A2);
        c.V0 |= c.V1;
        ps.WriteU32(c.S0 + 52, c.V0);
        if (c.A2 != 0) {
            c.V0 = 8;
            // Each record's first word links to the next, and the walk stops at zero. Every record
            // in the chain gets 8 at +50.
            do {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.A2 + 50, (ushort)(c.V0));
                c.A2 = ps.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        c.A2 = ps.ReadU32(c.S0 + 124);
        ps.WriteU8(c.A2 + 6, (byte)(0));
        ps.WriteU8(c.A2 + 5, (byte)(0));
        ps.WriteU8(c.A2 + 4, (byte)(0));
        // The word at +4 is read after bytes 4–6 change and is copied to +16, +28 and +40. This
        // pattern repeats in each step below.
        c.V1 = ps.ReadU32(c.A2 + 4);
        c.A0 = ps.ReadU32(c.A2 + 4);
        c.A1 = ps.ReadU32(c.A2 + 4);
        c.V0 = 256;
        ps.WriteU16(c.A2 + 44, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 20, (ushort)(c.V0));
        c.V0 = 240;
        ps.WriteU16(c.A2 + 46, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 34, (ushort)(c.V0));
        c.V0 = 509;
        ps.WriteU16(c.A2 + 38, (ushort)(c.V0));
        c.V0 = 32;
        ps.WriteU16(c.A2 + 32, (ushort)(0));
        ps.WriteU16(c.A2 + 8, (ushort)(0));
        ps.WriteU16(c.A2 + 22, (ushort)(0));
        ps.WriteU16(c.A2 + 10, (ushort)(0));
        ps.WriteU16(c.A2 + 50, (ushort)(0));
        ps.WriteU32(c.A2 + 16, c.V1);
        ps.WriteU32(c.A2 + 28, c.A0);
        ps.WriteU32(c.A2 + 40, c.A1);
        // +136 starts at 32. L_801ab4e4 counts it down.
        ps.WriteU16(c.S0 + 136, (ushort)(c.V0));
        L_801ab20c:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 + 0x908);
        // While the word at 0x80180908 is zero, this step does nothing. Once it is set, bytes 4–6
        // of the first record become 247 and the step advances.
        if (c.V0 == 0) {
            c.V0 = 247;
            goto L_returnFadeout;
        }
        c.V0 = 247;
        c.A2 = ps.ReadU32(c.S0 + 124);
        ps.WriteU8(c.A2 + 6, (byte)(c.V0));
        ps.WriteU8(c.A2 + 5, (byte)(c.V0));
        ps.WriteU8(c.A2 + 4, (byte)(c.V0));
        c.V1 = ps.ReadU32(c.A2 + 4);
        c.A0 = ps.ReadU32(c.A2 + 4);
        c.A1 = ps.ReadU32(c.A2 + 4);
        c.V0 = 81;
        ps.WriteU16(c.A2 + 50, (ushort)(c.V0));
        ps.WriteU32(c.A2 + 16, c.V1);
        ps.WriteU32(c.A2 + 28, c.A0);
        ps.WriteU32(c.A2 + 40, c.A1);
        c.V0 = ps.ReadU16(c.S0 + 44);
        c.V0 += 1;
        ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        goto L_returnFadeout;
        L_801ab268:
        c.A2 = ps.ReadU32(c.S0 + 124);
        c.A2 = ps.ReadU32(c.A2);
        ps.WriteU8(c.A2 + 6, (byte)(0));
        ps.WriteU8(c.A2 + 5, (byte)(0));
        ps.WriteU8(c.A2 + 4, (byte)(0));
        c.V1 = ps.ReadU32(c.A2 + 4);
        c.A0 = ps.ReadU32(c.A2 + 4);
        c.A1 = ps.ReadU32(c.A2 + 4);
        c.V0 = 192;
        ps.WriteU16(c.A2 + 38, (ushort)(c.V0));
        c.V0 = 256;
        ps.WriteU16(c.A2 + 44, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 20, (ushort)(c.V0));
        c.V0 = 240;
        ps.WriteU16(c.A2 + 46, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 34, (ushort)(c.V0));
        c.V0 = 208;
        ps.WriteU16(c.A2 + 50, (ushort)(0));
        ps.WriteU16(c.A2 + 32, (ushort)(0));
        ps.WriteU16(c.A2 + 8, (ushort)(0));
        ps.WriteU16(c.A2 + 22, (ushort)(0));
        ps.WriteU16(c.A2 + 10, (ushort)(0));
        ps.WriteU32(c.A2 + 16, c.V1);
        ps.WriteU32(c.A2 + 28, c.A0);
        ps.WriteU32(c.A2 + 40, c.A1);
        c.At = 0x80070000;
        ps.WriteU16(c.At + 0x33FC, (ushort)(c.V0));
        c.V0 = ps.ReadU16(c.S0 + 44);
        c.V0 += 1;
        ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        L_801ab2ec:
        c.V0 = 208;
        c.At = 0x80070000;
        ps.WriteU16(c.At + 0x33FC, (ushort)(c.V0));
        c.A2 = ps.ReadU32(c.S0 + 124);
        c.V0 = ps.ReadU8(c.A2 + 4);
        // Adding 248 to the byte subtracts 8 modulo 256. Starting at 247, it gives 239, 231, … 7,
        // and then 255, which fails the < 249 test, resets the byte to 0 and sets the step to 5.
        c.V0 += 248;
        ps.WriteU8(c.A2 + 4, (byte)(c.V0));
        c.V1 = ps.ReadU8(c.A2 + 4);
        c.V0 = c.V1 < 249 ? 1u : 0;
        if (c.V0 != 0) {
            c.V0 = c.V1;
            goto L_storeColor;
        }
        c.V0 = 8;
        ps.WriteU8(c.A2 + 4, (byte)(0));
        ps.WriteU16(c.A2 + 50, (ushort)(c.V0));
        c.A2 = ps.ReadU32(c.A2);
        c.V0 = 5;
        ps.WriteU16(c.A2 + 50, (ushort)(0));
        ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        goto L_returnFadeout;
        L_801ab344:
        c.V1 = 0x80070000 + 0x33FC;
        c.V0 = 208;
        ps.WriteU16(c.V1, (ushort)(c.V0));
        c.A2 = ps.ReadU32(c.S0 + 124);
        c.A2 = ps.ReadU32(c.A2);
        c.V0 = ps.ReadU8(c.A2 + 4);
        // This fades the second record down by 8 per call. On the wrap, it copies the halfword at
        // 0x80097408 to 0x800733FC and sets the step to 1.
        c.V0 += 248;
        ps.WriteU8(c.A2 + 4, (byte)(c.V0));
        c.V0 = ps.ReadU8(c.A2 + 4);
        c.V0 = c.V0 < 249 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = 8;
            ps.WriteU8(c.A2 + 4, (byte)(0));
            ps.WriteU16(c.A2 + 50, (ushort)(c.V0));
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 0x7408);
            ps.WriteU16(c.V1, (ushort)(c.V0));
            c.V0 = 1;
            ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
        c.V0 = ps.ReadU8(c.A2 + 4);
        L_storeColor:
        ps.WriteU8(c.A2 + 6, (byte)(c.V0));
        ps.WriteU8(c.A2 + 5, (byte)(c.V0));
        c.V0 = ps.ReadU32(c.A2 + 4);
        c.V1 = ps.ReadU32(c.A2 + 4);
        c.A0 = ps.ReadU32(c.A2 + 4);
        ps.WriteU32(c.A2 + 16, c.V0);
        ps.WriteU32(c.A2 + 28, c.V1);
        ps.WriteU32(c.A2 + 40, c.A0);
        goto L_returnFadeout;
        L_801ab3d4:
        c.A2 = ps.ReadU32(c.S0 + 124);
        if (c.A2 != 0) {
            c.A3 = 240;
            c.T1 = 176;
            c.T0 = 85;
            c.A1 = 255;
            do {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.A2 + 6, (byte)(c.A1));
                ps.WriteU8(c.A2 + 5, (byte)(c.A1));
                ps.WriteU8(c.A2 + 4, (byte)(c.A1));
                c.V0 = ps.ReadU32(c.A2 + 4);
                c.V1 = ps.ReadU32(c.A2 + 4);
                c.A0 = ps.ReadU32(c.A2 + 4);
                ps.WriteU16(c.A2 + 22, (ushort)(0));
                ps.WriteU16(c.A2 + 10, (ushort)(0));
                ps.WriteU16(c.A2 + 46, (ushort)(c.A3));
                ps.WriteU16(c.A2 + 34, (ushort)(c.A3));
                ps.WriteU16(c.A2 + 38, (ushort)(c.T1));
                ps.WriteU16(c.A2 + 50, (ushort)(c.T0));
                ps.WriteU32(c.A2 + 16, c.V0);
                ps.WriteU32(c.A2 + 28, c.V1);
                ps.WriteU32(c.A2 + 40, c.A0);
                c.A2 = ps.ReadU32(c.A2);
            } while (c.A2 != 0);
            c.A2 = ps.ReadU32(c.S0 + 124);
        }
        ps.WriteU16(c.A2 + 32, (ushort)(0));
        ps.WriteU16(c.A2 + 8, (ushort)(0));
        c.A2 = ps.ReadU32(c.A2);
        c.A0 = 255;
        ps.WriteU8(c.A2 + 6, (byte)(c.A0));
        ps.WriteU8(c.A2 + 5, (byte)(c.A0));
        ps.WriteU8(c.A2 + 4, (byte)(c.A0));
        c.V0 = ps.ReadU32(c.A2 + 4);
        ps.WriteU8(c.A2 + 18, (byte)(0));
        ps.WriteU8(c.A2 + 17, (byte)(0));
        ps.WriteU8(c.A2 + 16, (byte)(0));
        c.V1 = ps.ReadU32(c.A2 + 16);
        ps.WriteU32(c.A2 + 28, c.V0);
        ps.WriteU32(c.A2 + 40, c.V1);
        c.A2 = ps.ReadU32(c.A2);
        c.V0 = 256;
        ps.WriteU16(c.A2 + 44, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 20, (ushort)(c.V0));
        c.A2 = ps.ReadU32(c.A2);
        ps.WriteU8(c.A2 + 6, (byte)(0));
        ps.WriteU8(c.A2 + 5, (byte)(0));
        ps.WriteU8(c.A2 + 4, (byte)(0));
        c.V0 = ps.ReadU32(c.A2 + 4);
        ps.WriteU8(c.A2 + 18, (byte)(c.A0));
        ps.WriteU8(c.A2 + 17, (byte)(c.A0));
        ps.WriteU8(c.A2 + 16, (byte)(c.A0));
        c.V1 = ps.ReadU32(c.A2 + 16);
        ps.WriteU32(c.A2 + 28, c.V0);
        ps.WriteU32(c.A2 + 40, c.V1);
        c.A0 = 0x80070000;
        // Both edge words +128 and +132 start at the signed halfword read from 0x800733DA, and
        // +136 is reset to 32.
        c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x33DA);
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = 32;
        ps.WriteU16(c.S0 + 136, (ushort)(c.V0));
        c.V1 += 1;
        ps.WriteU32(c.S0 + 132, c.A0);
        ps.WriteU32(c.S0 + 128, c.A0);
        ps.WriteU16(c.S0 + 44, (ushort)(c.V1));
        L_801ab4e4:
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 136);
        c.V1 = c.V0;
        if (c.V0 != 0) {
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S0 + 136, (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 == 0) {
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU16(c.V0 + 0x7408);
                c.At = 0x80070000;
                ps.WriteU16(c.At + 0x33FC, (ushort)(c.V0));
            }
        }
        c.A0 = ps.ReadU32(c.S0 + 128);
        c.A1 = ps.ReadU32(c.S0 + 132);
        c.A2 = ps.ReadU32(c.S0 + 124);
        // Each call moves the left edge down by 4 and the right edge up by 4. The edges are
        // written to the first four records, with offsets of +64 and -64.
        c.A0 -= 4;
        c.A1 += 4;
        c.V0 = c.A0;
        ps.WriteU16(c.A2 + 44, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 20, (ushort)(c.V0));
        c.A2 = ps.ReadU32(c.A2);
        c.V1 = c.A0 + 64;
        ps.WriteU16(c.A2 + 32, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 8, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 44, (ushort)(c.V1));
        ps.WriteU16(c.A2 + 20, (ushort)(c.V1));
        c.A2 = ps.ReadU32(c.A2);
        c.V0 = c.A1;
        ps.WriteU16(c.A2 + 32, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 8, (ushort)(c.V0));
        c.A2 = ps.ReadU32(c.A2);
        c.V1 = c.A1 - 64;
        ps.WriteU16(c.A2 + 44, (ushort)(c.V0));
        ps.WriteU16(c.A2 + 20, (ushort)(c.V0));
        // The step finishes only when left < -64 and right ≥ 321. Starting both at 160, the 57th
        // call gives -68 and 388.
        c.V0 = (int)c.A0 < -64 ? 1u : 0;
        ps.WriteU16(c.A2 + 32, (ushort)(c.V1));
        ps.WriteU16(c.A2 + 8, (ushort)(c.V1));
        if (c.V0 == 0) goto L_storeEdges;
        c.V0 = (int)c.A1 < 321 ? 1u : 0;
        if (c.V0 != 0) goto L_storeEdges;
        c.A2 = ps.ReadU32(c.S0 + 124);
        c.V0 = 8;
        // Before the PreventEntityFromRespawning_st0 and DestroyEntity_st0 calls, 8 is written to
        // +50 of each chained record.
        while (c.A2 != 0) {
            Interrupts.Poll(c, m);
            ps.WriteU16(c.A2 + 50, (ushort)(c.V0));
            c.A2 = ps.ReadU32(c.A2);
        }
        c.A0 = c.S0;
        c.RA = 0x801AB5B8;
        PreventEntityFromRespawning_st0(c, m);
        L_destroy:
        c.A0 = c.S0;
        c.RA = 0x801AB5C0;
        DestroyEntity_st0(c, m);
        goto L_returnFadeout;
        L_storeEdges:
        ps.WriteU32(c.S0 + 128, c.A0);
        ps.WriteU32(c.S0 + 132, c.A1);
        L_returnFadeout:
        c.RA = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageTitleFadeout(CpuContext c, IMemory m) {
        // When the hook returns false, EntityStageTitleFadeout_Impl is skipped entirely.
        if (!PreHook.Run(WidescreenPatch.TitleFadeoutWideHook, c, m)) {
            return;
        }
        EntityStageTitleFadeout_Impl(c, m);
    }
}
