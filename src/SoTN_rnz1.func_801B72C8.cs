using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B72C8(CpuContext c, IMemory m) {
        // The cast requires m to be a PSMemory; any other IMemory makes it throw
        // InvalidCastException before anything is written.
        PSMemory a = (PSMemory)m;
        // Reserves 32 bytes of stack and saves S1, RA and S0 at +20, +24 and +16; every path ends
        // at L_801B73E4, which reloads them and pops the frame.
        c.SP -= 32u;
        a.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the entity pointer for the whole function, because A0 is overwritten by the
        // argument setup of each call.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        // The halfword at +44 picks the step: 0 runs the setup below, 1 jumps to L_801B7344 with
        // V1 = 16 as the counter limit, and any other value returns at once.
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V1 = 16;
                goto L_801B7344;
            } else {
                c.V1 = 16;
            }

            goto L_801B73E4;
        }

        c.A0 = 4;
        c.V0 = 2147745792;
        // $v0 = 0x80040000
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149282580;
        Dispatcher.Call(c, m, c.V0);
        // Shifting left then arithmetic right by 16 sign-extends the low halfword, so a result of
        // 0xFFFF becomes uint.MaxValue and fails the check below, sending the entity to
        // DestroyEntity_rnz1.
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S0 == c.V0) {
            goto L_801B73E0;
        }

        c.A0 = 2149056512;
        // $a0 = 0x80180000
        c.A0 = c.A0 + 2844;
        c.RA = 2149282616;
        RNZ1_InitializeEntity(c, m);
        // A0 and A1 are loaded here for RNZ1_GetAngleBetweenEntities further down; nothing in
        // between touches them, so they reach that call intact.
        c.A0 = c.S1;
        c.A1 = 2147942400;
        // $a1 = 0x80070000
        c.A1 = c.A1 + 13272;
        // Shift-and-add computes S0 * 52: 3*S0, then 12*S0, then 13*S0, then 52*S0. Slot 3 gives
        // 156, the byte offset of that slot's 52-byte record.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8;
        c.At = 2148007936;
        // $at = 0x80080000
        c.At = c.At + c.V0;
        a.WriteU16(c.At + 28702, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        // The slot index is kept at +100 because S0 is reused for the angle next; the update step
        // reads it back to find the record.
        a.WriteU32(c.S1 + 100, c.S0);
        a.WriteU16(c.S1 + 84, 0);
        // Bit 23 is ORed into the word at +52, keeping all its other bits.
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52, c.V0);
        c.RA = 2149282692;
        RNZ1_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
        c.A0 = 2147942400;
        // $a0 = 0x80070000
        c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274);
        // A2 is 1 when the signed halfword at +6 is below 113. V1 compares the signed +2 with the
        // halfword at 0x80070000 + 13274.
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0) {
            c.A1 = c.A2 ^ 1u;
        } else {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }

        c.V0 = c.A1 & 65535;
        if (c.V0 != 0) {
            c.RA = 2149282756;
            Random_rnz1(c, m);
            // Random & 7 gives 0..7; doubling turns it into a byte offset into eight halfwords at
            // 0x80180000 + 7516. A1 = 1 subtracts the picked entry from the angle, A1 = 0 adds it.
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            // $at = 0x80180000
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 7516);
            c.V0 = c.S0 - c.V0;
        } else {
            c.RA = 2149282792;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            // $at = 0x80180000
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 7516);
            c.V0 = c.V0 + c.S0;
        }

        // The offset angle goes to +124, +128 starts at 1024, +126 and the counter at +130 reset
        // via +126/+60 writes; +130 itself is not reset here.
        a.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 1024;
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
        a.WriteU16(c.S1 + 126, 0);
        a.WriteU16(c.S1 + 60, 0);
        goto L_801B73E4;
    L_801B7344:
        c.V0 = a.ReadU16(c.S1 + 130);
        // The counter at +130 rises by one each update. Only on the update where its sign-extended
        // value equals exactly 16 is +60 set to 1; later values skip the write.
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            a.WriteU16(c.S1 + 60, (ushort)c.V0);
        }

        // A nonzero byte at +72 ends the entity. If the halfword at 0x80070000 + 12150 is zero, it
        // is first set to 1 and 0x80070000 + 12152 to 8. Both arms fall through into L_801B73E0.
        c.V0 = a.ReadU8(c.S1 + 72);
        if (c.V0 == 0) {
            goto L_801B738C;
        }

        c.V1 = 2147942400;
        // $v1 = 0x80070000
        c.V1 = c.V1 + 12150;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            a.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8;
            c.At = 2147942400;
            // $at = 0x80070000
            a.WriteU16(c.At + 12152, (ushort)c.V0);
        }

    L_801B73E0:
        c.A0 = c.S1;
        c.RA = 2149282944;
        DestroyEntity_rnz1(c, m);
        goto L_801B73E4;
    L_801B738C:
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S1 + 28);
            c.V0 = c.V0 + 16;
            a.WriteU16(c.S1 + 28, (ushort)c.V0);
            a.WriteU16(c.S1 + 26, (ushort)c.V0);
        }

        c.V0 = a.ReadU16(c.S1 + 126);
        // +126 rises by 2 per update from 0 and stops at 512, which takes 256 updates.
        c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 2;
            a.WriteU16(c.S1 + 126, (ushort)c.V0);
        }

        c.V0 = a.ReadU16(c.S1 + 128);
        // +128 rises by 4 per update from its starting 1024 and stops at 2048, also after 256
        // updates.
        c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 4;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
        }

        c.A1 = 2147942400;
        // $a1 = 0x80070000
        c.A1 = c.A1 + 13272;
        c.A0 = c.S1;
        c.RA = 2149283080;
        RNZ1_GetAngleBetweenEntities(c, m);
        // RNZ1_GetNormalizedAngle receives +126, the current +124 and the low 16 bits of the fresh
        // angle. Its result replaces +124 and goes with +128 into RNZ1_UnkEntityFunc0.
        c.A0 = a.ReadU16(c.S1 + 126);
        c.A1 = a.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 65535;
        c.RA = 2149283096;
        RNZ1_GetNormalizedAngle(c, m);
        c.A1 = a.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 65535;
        a.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 2149283112;
        RNZ1_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 2149283120;
        func_801B066C(c, m);
        c.A0 = 2149056512;
        // $a0 = 0x80180000
        c.A0 = c.A0 + 7628;
        c.V1 = a.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        // This rebuilds 52*slot from the index at +100. The base 0x80080000 + 28652 makes S0 point
        // at the start of the slot's record, where setup wrote at offset 50.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        // $v1 = 0x80080000
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = 2149283172;
        RNZ1_AnimateEntity(c, m);
        c.V0 = 24;
        a.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 404;
        a.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 86);
        c.V1 = 2149056512;
        // $v1 = 0x80180000
        c.V1 = c.V1 + 7532;
        // The halfword at +86 picks a 16-byte entry: (n*8 - 8) halfwords, doubled to bytes. For
        // example, n = 3 gives 16 halfwords, which is byte 32 of the table at 0x80180000 + 7532.
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 65535;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        c.V1 = a.ReadU16(c.S1 + 2);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        // The first two entry halfwords are added to the entity's +2 and +6 and each is stored in
        // two record fields. The next two are added to record +8 and +10, which were just written,
        // so they are offsets from the first pair.
        a.WriteU16(c.S0 + 32, (ushort)c.V1);
        a.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S1 + 6);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 22, (ushort)c.V1);
        a.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 8);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 44, (ushort)c.V1);
        a.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 10);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 46, (ushort)c.V1);
        a.WriteU16(c.S0 + 34, (ushort)c.V1);
        // The four trailing bytes come from the low byte of each remaining halfword, stepping by
        // 2, and each is copied into two record fields.
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        a.WriteU8(c.S0 + 36, (byte)c.V1);
        a.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        a.WriteU8(c.S0 + 25, (byte)c.V1);
        a.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V1 = a.ReadU8(c.V0);
        a.WriteU8(c.S0 + 48, (byte)c.V1);
        a.WriteU8(c.S0 + 24, (byte)c.V1);
        c.V0 = a.ReadU8(c.V0 + 2);
        a.WriteU8(c.S0 + 49, (byte)c.V0);
        a.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = a.ReadU16(c.S1 + 36);
        a.WriteU16(c.S0 + 38, (ushort)c.V0);
        a.WriteU16(c.S0 + 50, 0);

    L_801B73E4:
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityEnemyBlood(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves 40 bytes and saves S0–S4 and RA; every exit reaches L_801B7E6C, which restores
        // them.
        c.SP = c.SP - 40;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36, c.RA);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        // Step 0 spawns the records, step 1 goes to L_801B7CE8 for the per-update work, and any
        // other value returns immediately.
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L_801B7E6C;
            }

            goto L_801B7CE8;
        }

        c.A0 = 17;
        c.V0 = 2147745792;
        // $v0 = 0x80040000
        c.V0 = a.ReadU32(c.V0 - 14368);
        c.A1 = 12;
        c.RA = 2149283508;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        // Same sign-extension as the setup step elsewhere: a -1 result means no slot, and the
        // entity is destroyed at L_801B7C94.
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S2 == c.V0) {
            goto L_801B7C94;
        }

        c.A0 = 2149056512;
        // $a0 = 0x80180000
        c.A0 = c.A0 + 2844;
        c.S3 = 768;
        c.RA = 2149283544;
        RNZ1_InitializeEntity(c, m);
        c.A0 = 2148007936;
        // $a0 = 0x80080000
        c.A0 = c.A0 + 28702;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        a.WriteU32(c.S1 + 100, c.S2);
        // S2 counts the 12 records filled by the loop, while S3 starts at 768 and falls by 64 per
        // record down to 64.
        c.S2 = 12;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // +48 chooses the spread. When it is nonzero the angle is S3 + 3264, running 4032 down to
        // 3328; when it is zero it is 2880 - S3, running 2112 up to 2816.
        c.S4 = a.ReadU16(c.S1 + 48);
        c.V0 = 1;
        a.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 48;
        a.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 8;
        a.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 192;
        a.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        a.WriteU16(c.S1 + 84, 0);
        a.WriteU8(c.S1 + 70, 0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52, c.V0);

    L_801B7B88:
        Interrupts.Poll(c, m);
        c.RA = 2149283652;
        Random_rnz1(c, m);
        c.V0 = c.V0 & 7;
        c.V1 = a.ReadU16(c.S1 + 2);
        c.V0 = c.V0 - 5;
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 - 42, (ushort)c.V1);
        c.RA = 2149283676;
        Random_rnz1(c, m);
        c.V1 = 4;
        c.V0 = c.V0 & 7;
        c.A0 = a.ReadU16(c.S1 + 6);
        c.V0 = c.V0 - 5;
        a.WriteU32(c.S0 - 34, 0);
        a.WriteU32(c.S0 - 30, 0);
        a.WriteU8(c.S0 - 38, (byte)c.V1);
        a.WriteU8(c.S0 - 37, (byte)c.V1);
        c.A0 = c.A0 + c.V0;
        if (c.S4 == 0) {
            a.WriteU16(c.S0 - 40, (ushort)c.A0);
        } else {
            a.WriteU16(c.S0 - 40, (ushort)c.A0);
            c.RA = 2149283728;
            Random_rnz1(c, m);
            c.A0 = c.S3 + 3264;
            goto L_801B7BE0;
        }

        c.RA = 2149283744;
        Random_rnz1(c, m);
        c.A0 = 2880;
        c.A0 = c.A0 - c.S3;
    L_801B7BE0:
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 4;
        c.A1 = c.V0 + 384;
        c.RA = 2149283768;
        RNZ1_UnkEntityFunc0(c, m);
        // The entity words at +8 and +12 are read after RNZ1_UnkEntityFunc0 and copied into record
        // +24 and +28.
        c.V0 = a.ReadU32(c.S1 + 8);
        a.WriteU32(c.S0 - 26, c.V0);
        c.V0 = a.ReadU32(c.S1 + 12);
        c.A0 = a.ReadU32(c.S0 - 26);
        // Adding 63 to a negative value before the arithmetic shift makes the division by 64 round
        // toward zero. For example, -100 becomes -37 >> 6 = -1 instead of -2. The negated quotient
        // goes to record +40.
        if ((int)c.A0 >= 0) {
            a.WriteU32(c.S0 - 22, c.V0);
        } else {
            a.WriteU32(c.S0 - 22, c.V0);
            c.A0 = c.A0 + 63;
        }

        // 715784192 | 43691 is 715827883. Taking the high word of the product and shifting right
        // by 3 divides record +28 by 48. Subtracting the sign bit rounds toward zero. For example,
        // 4800 gives 800 >> 3 = 100, so record +44 gets 3072 - 100 = 2972.
        c.V0 = 715784192;
        c.V1 = a.ReadU32(c.S0 - 22);
        c.V0 = c.V0 | 43691;
        long b = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)b;
        c.HI = (uint)(b >> 32);
        c.S3 = c.S3 - 64;
        c.S2 = c.S2 - 1;
        c.V0 = (uint)((int)c.A0 >> 6);
        c.V0 = 0 - c.V0;
        c.V1 = (uint)((int)c.V1 >> 31);
        a.WriteU32(c.S0 - 10, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 - c.V1;
        c.V0 = 0 - c.V0;
        c.V0 = c.V0 + 3072;
        a.WriteU32(c.S0 - 6, c.V0);
        c.RA = 2149283872;
        Random_rnz1(c, m);
        c.V0 = c.V0 & 7;
        c.V0 = c.V0 + 7;
        // The same random 7..14 goes into record +34 and +32. The update loop counts +32 down and
        // reloads it from +34.
        a.WriteU16(c.S0 - 16, (ushort)c.V0);
        a.WriteU16(c.S0 - 18, (ushort)c.V0);
        c.V0 = 128;
        a.WriteU8(c.S0 - 46, (byte)c.V0);
        c.V0 = 16;
        a.WriteU8(c.S0 - 44, (byte)c.V0);
        a.WriteU8(c.S0 - 45, 0);
        c.V1 = a.ReadU16(c.S1 + 36);
        c.V0 = 2;
        a.WriteU16(c.S0, (ushort)c.V0);
        if (c.S2 == 0) {
            a.WriteU16(c.S0 - 12, (ushort)c.V1);
        } else {
            a.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.S0 = c.S0 + 52;
            goto L_801B7B88;
        }

        // After the loop, the word at entity +8 becomes 81920 with -512 at +128 when +48 is
        // nonzero. When +48 is zero these are -81920 and 512. +12 is cleared in both cases.
        if (c.S4 == 0) {
            c.V0 = 65536;
        } else {
            c.V0 = 65536;
            c.V0 = c.V0 | 16384;
            a.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 4294966784;
            goto L_801B7CC0;
        }

        c.V0 = 4294836224;
        c.V0 = c.V0 | 49152;
        a.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 512;
    L_801B7CC0:
        a.WriteU32(c.S1 + 128, c.V0);
        a.WriteU32(c.S1 + 12, 0);
        goto L_801B7E6C;
    L_801B7CE8:
        c.V0 = a.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        a.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            goto L_801B7E2C;
        }

    L_801B7C94:
        c.A0 = c.S1;
        c.RA = 2149284024;
        DestroyEntity_rnz1(c, m);
        goto L_801B7E6C;
    L_801B7E2C:
        c.V0 = a.ReadU16(c.S1 + 60);
        if (c.V0 == 0) {
            c.V1 = 33554432;
        } else {
            c.V1 = 33554432;
            c.V0 = 2147942400;
            // $v0 = 0x80070000
            c.V0 = a.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = a.ReadU32(c.S1 + 8);
                c.V1 = a.ReadU32(c.S1 + 128);
                c.S0 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149284096;
                func_801B066C(c, m);
                c.V0 = a.ReadU16(c.S1 + 2);
                // S0 becomes the size of the change in +2 across func_801B066C. Bit 15 of the
                // difference, moved to the sign bit, decides whether it is negated.
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0 - c.V1;
                }

                c.V0 = a.ReadU16(c.S1 + 124);
                // While +124 is at least 17, the change builds up in +126. +70 gets half of it and
                // +71 a quarter plus 8, both cut to a byte. Below 17, +60 is cleared instead.
                c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    a.WriteU16(c.S1 + 126, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 126);
                    c.V1 = a.ReadU16(c.S1 + 126);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8;
                    a.WriteU8(c.S1 + 70, (byte)c.V0);
                    a.WriteU8(c.S1 + 71, (byte)c.V1);
                } else {
                    a.WriteU16(c.S1 + 60, 0);
                }

                c.V0 = a.ReadU8(c.S1 + 72);
                if (c.V0 == 0) {
                    goto L_801B7ECC;
                }

                c.V1 = 2147942400;
                // $v1 = 0x80070000
                c.V1 = c.V1 + 12150;
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 != 0) {
                    c.A0 = 60;
                } else {
                    c.A0 = 60;
                    c.V0 = 1;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 2147745792;
                    c.V1 = a.ReadU32(c.V1 - 14236);
                    c.V0 = 8;
                    c.At = 2147942400;
                    // $at = 0x80070000
                    a.WriteU16(c.At + 12152, (ushort)c.V0);
                    c.A1 = 4;
                    c.RA = 2149284272;
                    // This call only happens when the halfword at 0x80070000 + 12150 was zero. A
                    // nonzero result doubles the 8 just stored at 0x80070000 + 12152 to 16.
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0) {
                        c.V0 = 2147942400;
                        // $v0 = 0x80070000
                        c.V0 = a.ReadU16(c.V0 + 12152);
                        c.V0 = c.V0 << 1;
                        c.At = 2147942400;
                        // $at = 0x80070000
                        a.WriteU16(c.At + 12152, (ushort)c.V0);
                    }
                }

                c.V1 = 2147942400;
                // $v1 = 0x80070000
                c.V1 = c.V1 + 12080;
                // The word at 0x80070000 + 12080 is incremented each time this branch runs,
                // whether or not the call above was made.
                c.V0 = a.ReadU32(c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU32(c.V1, c.V0);
            }

            a.WriteU16(c.S1 + 60, 0);
        }

    L_801B7ECC:
        c.A0 = 2148007936;
        // $a0 = 0x80080000
        c.A0 = c.A0 + 28684;
        c.V1 = a.ReadU32(c.S1 + 100);
        c.S2 = 12;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // A2 = record base + 32 for the first record. In this loop A2 - 24 is +8, A2 + 8 is +40,
        // and A2 - 16 is the word at +16.
        c.A2 = c.V0 + c.A0;

    L_801B7EF8:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU16(c.A2 - 24);
        c.V1 = a.ReadU16(c.A2 - 22);
        c.A0 = a.ReadU32(c.A2 + 8);
        c.A1 = a.ReadU32(c.A2 + 12);
        a.WriteU16(c.A2 - 14, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A2 - 8);
        a.WriteU16(c.A2 - 10, (ushort)c.V1);
        c.V1 = a.ReadU32(c.A2 - 4);
        // Per record, +24 += +40 and +28 += +44, then the word at +16 += +24 and the word at +20
        // += +28, so +40 and +44 change the rates that feed +16 and +20.
        c.V0 = c.V0 + c.A0;
        a.WriteU32(c.A2 - 8, c.V0);
        c.V0 = a.ReadU32(c.A2 - 16);
        c.A0 = a.ReadU32(c.A2 - 8);
        c.V1 = c.V1 + c.A1;
        a.WriteU32(c.A2 - 4, c.V1);
        c.V1 = a.ReadU32(c.A2 - 12);
        c.A1 = a.ReadU32(c.A2 - 4);
        c.V0 = c.V0 + c.A0;
        a.WriteU32(c.A2 - 16, c.V0);
        c.A0 = a.ReadU16(c.A2 - 14);
        c.V0 = a.ReadU16(c.A2);
        c.V1 = c.V1 + c.A1;
        a.WriteU32(c.A2 - 12, c.V1);
        c.V1 = a.ReadU16(c.A2 - 10);
        c.V0 = c.V0 - 1;
        a.WriteU16(c.A2, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        a.WriteU16(c.A2 - 24, (ushort)c.A0);
        if (c.V0 != 0) {
            a.WriteU16(c.A2 - 22, (ushort)c.V1);
        } else {
            a.WriteU16(c.A2 - 22, (ushort)c.V1);
            // When the +32 countdown hits zero and byte +12 is nonzero, bytes +12 and +13 drop by
            // one, using +255 as -1 in a byte. If the new +12 is even, +8 and +10 rise by 1.
            // Starting from 4, that happens at 2 and at 0.
            c.V0 = a.ReadU8(c.A2 - 20);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.A2 - 19);
                c.V1 = a.ReadU8(c.A2 - 20);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 + 255;
                a.WriteU8(c.A2 - 20, (byte)c.V1);
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    a.WriteU8(c.A2 - 19, (byte)c.V0);
                } else {
                    a.WriteU8(c.A2 - 19, (byte)c.V0);
                    c.V0 = a.ReadU16(c.A2 - 24);
                    c.V1 = a.ReadU16(c.A2 - 22);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.A2 - 24, (ushort)c.V0);
                    a.WriteU16(c.A2 - 22, (ushort)c.V1);
                }

                c.V0 = a.ReadU16(c.A2 + 2);
                a.WriteU16(c.A2, (ushort)c.V0);
            }
        }

        c.S2 = c.S2 - 1;
        if (c.S2 == 0) {
            goto L_801B7FF0;
        }

        c.A2 = c.A2 + 52;
        goto L_801B7EF8;
    L_801B7FF0:
        c.A2 = c.A2 + 52;
    L_801B7E6C:
        c.RA = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityRoomForeground(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V1 = a.ReadU16(c.S0 + 48);
        c.A0 = a.ReadU16(c.S0 + 44);
        // S1 = 0x80180000 + 7664 + 20*(+48): 5*n, then 20*n. For example, +48 = 2 gives entry
        // offset 40. Both branch arms set S1 identically.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512;
        // $v1 = 0x80180000
        c.V1 = c.V1 + 7664;
        // Setup runs only while +44 is 0. RNZ1_InitializeEntity is called before the entry fields
        // are copied, so the copied values overwrite whatever it set.
        if (c.A0 != 0) {
            c.S1 = c.V0 + c.V1;
        } else {
            c.S1 = c.V0 + c.V1;
            c.A0 = 2149056512;
            // $a0 = 0x80180000
            c.A0 = c.A0 + 2916;
            c.RA = 2149284692;
            RNZ1_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1);
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2);
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4);
            a.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 8);
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 10);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = a.ReadU32(c.S1 + 12);
            // The entry word at +12 replaces the entity word at +52 only when it is nonzero;
            // otherwise +52 keeps its earlier value.
            if (c.V0 != 0) {
                a.WriteU32(c.S0 + 52, c.V0);
            }

            c.V0 = a.ReadU16(c.S0 + 48);
            // For +48 of 5 or more, +30 is set to 2048 and bit 2 is ORed into +25 after the entry
            // byte was stored there, so that bit survives.
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 2048;
            } else {
                c.V1 = 2048;
                c.V0 = a.ReadU8(c.S0 + 25);
                a.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = c.V0 | 4;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
            }
        }

        // The entry word at +16 is passed to RNZ1_AnimateEntity on every call, including the
        // first, so the entry must stay valid for the entity's lifetime.
        c.A0 = a.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 2149284832;
        RNZ1_AnimateEntity(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
