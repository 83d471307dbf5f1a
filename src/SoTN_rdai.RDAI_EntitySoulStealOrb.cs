/*
 * Three per-frame routines that each take an entity record in A0 and branch on the halfword at
 * offset 44: step 0 does setup, step 1 (in the first two) runs the frame update, and any other
 * step does nothing. Each one works on a CpuContext register file and on an IMemory cast to
 * PSMemory. Each saves RA and the S registers it uses in a stack frame below SP, and every exit
 * path restores them. The first two get an index from a function pointer read from memory, where
 * -1 means failure. They store that index at entity offset 100 and use it on later frames to find
 * their 52-byte records in the table near 0x80080000. The third picks a 20-byte descriptor using
 * offset 48 and animates from it on every call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_rdai {
    /// <summary>
    /// Runs one frame for the entity at A0. Step 0 gets an index and sets offset 124 to the angle
    /// toward the point at 0x80070000+13272, shifted by a random amount. Step 1 re-aims toward that
    /// point each frame and rebuilds the indexed record around the entity. When byte 72 becomes
    /// nonzero it sets a pair of globals and destroys itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntitySoulStealOrb(CpuContext c, IMemory m) { 
        PSMemory mem = (PSMemory)m;
        // 32-byte frame: S0 at +16, S1 at +20, RA at +24. S1 keeps the entity pointer for the
        // whole body, because A0 is reused as an argument for each call.
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // Step field: 0 falls into setup, 1 jumps to Block_6, and any other value jumps straight
        // to the restore.
        c.V1 = mem.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                // 16 is the frame count that Block_6 compares the incremented counter at offset
                // 130 against.
                c.V1 = 16;
                goto Block_6;
            }
            c.V1 = 16;
            goto Block_38;
        }
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 1;
        c.RA = 0x801beaa0;
        // Calls through the pointer stored at 0x80040000-0x3848 with A0 = 4 and A1 = 1. The result
        // is sign-extended from 16 bits, so 0xFFFF becomes -1 and goes to DestroyEntity_rdai
        // without any setup.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffff;
        if (c.S0 == c.V0) {
            goto Block_1;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2036;
        c.RA = 0x801beac4;
        RDAI_InitializeEntity(c, m);
        c.A0 = c.S1;
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 13272;
        // Index times 52 done with shifts: (i*2+i)*4+i = 13i, then *4 = 52i. For i = 3 the
        // halfword written is at 0x80080000+28702+156.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        // This halfword is offset 50 from the base that the update uses (28652 + 52i), and the
        // update writes 0 there every frame.
        mem.WriteU16(c.At + 28702, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        // The index is kept at offset 100, so step 1 can rebuild the record address from it.
        mem.WriteU32(c.S1 + 100, c.S0);
        mem.WriteU16(c.S1 + 84, (ushort)0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        c.RA = 0x801beb10;
        // A0 is the entity and A1 the point at 0x80070000+13272; the returned angle is kept in S0.
        RDAI_GetAngleBetweenEntities(c, m);
        c.S0 = c.V0;
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.A0 = 0x80070000;
        c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274);
        // A2 = 1 when the signed halfword at offset 6 is below 113. V1 then tests whether offset 2
        // is below the signed halfword at 0x80070000+13274.
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        // If offset 2 is not below that reference, A1 = A2 XOR 1; otherwise A1 = A2. For example,
        // offset 6 = 100 (A2 = 1) with offset 2 below the reference gives A1 = 1, so the random
        // amount is subtracted.
        if (c.V1 == 0) {
            c.A1 = c.A2 ^ 1;
        } else {
            c.A1 = c.A2 ^ 1;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xffff;
        if (c.V0 != 0) {
            c.RA = 0x801beb50;
            Random_rdai(c, m);
            // Random_rdai & 7 picks one of eight halfwords in the table at 0x80180000+6056 (byte
            // offset 0 to 14). This arm subtracts the entry from the angle and the other arm adds
            // it.
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 6056);
            c.V0 = c.S0 - c.V0;
        } else {
            c.RA = 0x801beb74;
            Random_rdai(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 6056);
            c.V0 = c.V0 + c.S0;
        }
        // Sets up the values the update feeds back: 124 is the angle, 128 starts at 0x400 and 126
        // at 0, and offset 60 stays 0 until the frame counter reaches 16.
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 0x400;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        mem.WriteU16(c.S1 + 126, (ushort)0);
        mem.WriteU16(c.S1 + 60, (ushort)0);
        goto Block_38;
    Block_6:
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            mem.WriteU16(c.S1 + 60, (ushort)c.V0);
        }
        // When byte 72 is nonzero, the halfword at 0x80070000+12150 is set to 1 and 12152 to 8,
        // but only if 12150 was still 0. The entity is destroyed in both cases.
        c.V0 = mem.ReadU8(c.S1 + 72);
        if (c.V0 == 0) {
            goto Block_16;
        }
        c.V1 = 0x80070000;
        c.V1 = c.V1 + 12150;
        c.V0 = mem.ReadU16(c.V1);
        if (c.V0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            mem.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 12152, (ushort)c.V0);
        }
    // Shared destroy path, also reached from step 0 when the index call returns -1.
    Block_1:
        c.A0 = c.S1;
        c.RA = 0x801bec0c;
        DestroyEntity_rdai(c, m);
        goto Block_38;
    Block_16:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S1 + 28);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 28, (ushort)c.V0);
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        }
        // Offset 126 grows by 2 until it reaches 512, and offset 128 grows by 4 until it reaches
        // 2048. From 0, offset 126 reaches 512 after 256 update frames.
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S1 + 126, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        c.A1 = 0x80070000;
        c.A1 = c.A1 + 13272;
        c.A0 = c.S1;
        c.RA = 0x801bec94;
        // Re-aims every frame. The new angle to the reference point, the current angle at 124 and
        // the value at 126 go to RDAI_GetNormalizedAngle. Its result replaces offset 124 and is
        // passed, together with offset 128, to RDAI_UnkEntityFunc0.
        RDAI_GetAngleBetweenEntities(c, m);
        c.A0 = mem.ReadU16(c.S1 + 126);
        c.A1 = mem.ReadU16(c.S1 + 124);
        c.A2 = c.V0 & 0xffff;
        c.RA = 0x801beca4;
        RDAI_GetNormalizedAngle(c, m);
        c.A1 = mem.ReadU16(c.S1 + 128);
        c.A0 = c.V0 & 0xffff;
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 0x801becb4;
        RDAI_UnkEntityFunc0(c, m);
        c.A0 = c.S1;
        c.RA = 0x801becbc;
        // Calls the routine at 0x801b7df8 with the entity in A0. EntityEnemyBlood reads offset 2
        // before and after this same call to measure how far it moved.
        Dispatcher.Call(c, m, 0x801b7df8);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 6168;
        // S0 = 0x80080000+28652+52*index. This is 50 bytes below the base used in setup, so S0+50
        // is the halfword set to 8 there.
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801becf0;
        // RDAI_AnimateEntity receives the table at 0x80180000+6168 in A0 and the entity in A1. S0
        // is callee-saved, so it still points at the record afterwards.
        RDAI_AnimateEntity(c, m);
        c.V0 = 24;
        mem.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 404;
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        // Frame f at offset 86 selects an 8-halfword row of the table at 0x80180000+6072, at byte
        // offset ((f*8-8)&0xffff)*2. So f = 1 reads offset 0 and f = 3 reads offset 32, while f =
        // 0 wraps to offset 0x1FFF0.
        c.V0 = mem.ReadU16(c.S1 + 86);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 6072;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8;
        c.V0 = c.V0 & 0xffff;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 2);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        // The first two row entries are added to entity offsets 2 and 6, and each sum is written
        // to two record fields. The next two entries are added on top of those sums, so +44/+20
        // and +46/+34 include both offsets.
        mem.WriteU16(c.S0 + 32, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S1 + 6);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        mem.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 8);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 10);
        c.A0 = mem.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
        mem.WriteU16(c.S0 + 34, (ushort)c.V1);
        // The last four entries are read as single bytes at their even addresses. Each is copied
        // into a pair of record byte fields while V0 still steps by 2.
        c.V1 = mem.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        mem.WriteU8(c.S0 + 36, (byte)c.V1);
        mem.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0);
        c.V0 = c.V0 + 2;
        mem.WriteU8(c.S0 + 25, (byte)c.V1);
        mem.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0);
        mem.WriteU8(c.S0 + 48, (byte)c.V1);
        mem.WriteU8(c.S0 + 24, (byte)c.V1);
        c.V0 = mem.ReadU8(c.V0 + 2);
        mem.WriteU8(c.S0 + 49, (byte)c.V0);
        mem.WriteU8(c.S0 + 37, (byte)c.V0);
        // Entity offset 36 is mirrored to record+38, and record+50 is cleared every frame.
        c.V0 = mem.ReadU16(c.S1 + 36);
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        mem.WriteU16(c.S0 + 50, (ushort)0);
    // Single exit: restores S0, S1 and RA and releases the 32-byte frame.
    Block_38:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Runs one frame for twelve particle records held in consecutive 52-byte slots obtained from
    /// one index call. Setup seeds each particle near the entity with a random angle, speed and
    /// timer. The update counts offset 124 down from 0x30, moves every particle, and destroys the
    /// entity when the count reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityEnemyBlood(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // 40-byte frame saving S0–S4 and RA. S1 is the entity, S0 the current record end, S2 the
        // loop count, S3 the angle step and S4 offset 48.
        c.SP -= 40;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 36, c.RA);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto Block_21;
            }
            goto Block_12;
        }
        c.A0 = 0x11;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3820);
        c.A1 = 0xc;
        c.RA = 0x801bee40;
        // Calls the pointer at 0x80040000-0x3820 with A0 = 0x11 and A1 = 0xc. A result of -1 after
        // sign extension destroys the entity.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffff;
        if (c.S2 == c.V0) {
            goto Block_13;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2036;
        c.S3 = 0x300;
        c.RA = 0x801bee64;
        RDAI_InitializeEntity(c, m);
        // S0 = 0x80080000+28702+52*index. Each particle's fields are addressed downward from S0
        // (S0-46 up to S0).
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 28702;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        mem.WriteU32(c.S1 + 100, c.S2);
        c.S2 = 0xc;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // A nonzero offset 48 selects the angles S3+3264 and a positive push on offset 8. Zero
        // selects 2880-S3 and a negative push.
        c.S4 = mem.ReadU16(c.S1 + 48);
        c.V0 = 1;
        mem.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 0x30;
        // Offset 124 = 0x30 is the number of update frames before destruction. Offset 60 = 1
        // enables the block guarded by it in the update.
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = 8;
        mem.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 0xc0;
        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        mem.WriteU16(c.S1 + 84, (ushort)0);
        mem.WriteU8(c.S1 + 70, (byte)0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        // One pass per particle, with S2 counting 12 down to 0. S3 starts at 0x300 and drops by 64
        // per pass, down to 64 on the twelfth.
        while (true) {
            Interrupts.Poll(c, m);
            c.RA = 0x801beed0;
            Random_rdai(c, m);
            c.V0 = c.V0 & 7;
            c.V1 = mem.ReadU16(c.S1 + 2);
            // (rand&7)-5 gives an offset from -5 to +2 around entity offset 2; the next draw does
            // the same around offset 6.
            c.V0 = c.V0 - 5;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 - 42, (ushort)c.V1);
            c.RA = 0x801beee8;
            Random_rdai(c, m);
            c.V1 = 4;
            c.V0 = c.V0 & 7;
            c.A0 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 - 5;
            mem.WriteU32(c.S0 - 34, 0);
            mem.WriteU32(c.S0 - 30, 0);
            mem.WriteU8(c.S0 - 38, (byte)c.V1);
            mem.WriteU8(c.S0 - 37, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            if (c.S4 == 0) {
                mem.WriteU16(c.S0 - 40, (ushort)c.A0);
            } else {
                mem.WriteU16(c.S0 - 40, (ushort)c.A0);
                c.RA = 0x801bef1c;
                Random_rdai(c, m);
                c.A0 = c.S3 + 3264;
                goto Block_0;
            }
            c.RA = 0x801bef2c;
            Random_rdai(c, m);
            // For S4 = 0 the angle is 2880 - S3: 2112 for the first particle up to 2816 for the
            // twelfth. The other arm runs from 4032 down to 3328.
            c.A0 = 2880;
            c.A0 = c.A0 - c.S3;
        Block_0:
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 4;
            // A1 = (rand&15)*16 + 384, a value from 384 to 624 in steps of 16, passed with the
            // angle to RDAI_UnkEntityFunc0.
            c.A1 = c.V0 + 384;
            c.RA = 0x801bef44;
            RDAI_UnkEntityFunc0(c, m);
            // The words at entity offsets 8 and 12 after that call are copied to S0-26 and S0-22.
            // The update adds these to S0-34 and S0-30 each frame.
            c.V0 = mem.ReadU32(c.S1 + 8);
            mem.WriteU32(c.S0 - 26, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.A0 = mem.ReadU32(c.S0 - 26);
            // An arithmetic shift rounds toward minus infinity, so 63 is added to a negative value
            // first to make the divide by 64 truncate toward zero. S0-10 gets -(x/64); for
            // example, x = -640 gives 10.
            if ((int)c.A0 >= 0) {
                mem.WriteU32(c.S0 - 22, c.V0);
            } else {
                mem.WriteU32(c.S0 - 22, c.V0);
                c.A0 = c.A0 + 63;
            }
            // Multiply-high by 0x2AAAAAAB divides by 6, and HI>>3 divides by 48; subtracting the
            // sign bit rounds toward zero. So S0-6 = 3072 - y/48; for example, y = 480 gives HI =
            // 80, 80>>3 = 10, result 3062.
            c.V0 = 0x2aaa0000;
            c.V1 = mem.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 0xaaab;
            long product = (long)(int)(c.V1) * (long)(int)(c.V0);
            c.LO = (uint)(product);
            c.HI = (uint)(product >> 32);
            c.S3 = c.S3 - 64;
            c.S2 = c.S2 - 1;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU32(c.S0 - 10, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 + 3072;
            mem.WriteU32(c.S0 - 6, c.V0);
            c.RA = 0x801befac;
            Random_rdai(c, m);
            // The timer at S0-18 and its reload value at S0-16 both get 7 to 14.
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 + 7;
            mem.WriteU16(c.S0 - 16, (ushort)c.V0);
            mem.WriteU16(c.S0 - 18, (ushort)c.V0);
            c.V0 = 0x80;
            mem.WriteU8(c.S0 - 46, (byte)c.V0);
            c.V0 = 0x10;
            mem.WriteU8(c.S0 - 44, (byte)c.V0);
            mem.WriteU8(c.S0 - 45, (byte)0);
            c.V1 = mem.ReadU16(c.S1 + 36);
            c.V0 = 2;
            // S0 itself gets 2 and S0-12 copies entity offset 36. On the last pass the loop exits
            // before advancing S0.
            mem.WriteU16(c.S0, (ushort)c.V0);
            if (c.S2 == 0) {
                mem.WriteU16(c.S0 - 12, (ushort)c.V1);
                break;
            }
            mem.WriteU16(c.S0 - 12, (ushort)c.V1);
            c.S0 = c.S0 + 52;
        }
        // With offset 48 nonzero, offset 8 = 0x14000 and the word at 128 = -512; otherwise 8 =
        // -0x14000 and 128 = 0x200. Offset 12 is cleared. The update adds 128 to 8, so the push
        // shrinks toward zero.
        if (c.S4 == 0) {
            c.V0 = 0x10000;
        } else {
            c.V0 = 0x10000;
            c.V0 = c.V0 | 0x4000;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0xfffffe00;
            goto Block_20;
        }
        c.V0 = 0xfffe0000;
        c.V0 = c.V0 | 0xc000;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 0x200;
    Block_20:
        mem.WriteU32(c.S1 + 128, c.V0);
        mem.WriteU32(c.S1 + 12, 0);
        goto Block_21;
    Block_12:
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 0xffff;
        if (c.V0 != 0) {
            goto Block_17;
        }
    Block_13:
        c.A0 = c.S1;
        c.RA = 0x801bf044;
        DestroyEntity_rdai(c, m);
        goto Block_21;
    Block_17:
        c.V0 = mem.ReadU16(c.S1 + 60);
        if (c.V0 == 0) {
            c.V1 = 0x2000000;
        } else {
            c.V1 = 0x2000000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                // Adds the word at 128 to offset 8 and calls the routine at 0x801b7df8. It then
                // takes |old offset 2 - new offset 2|, using the 16-bit sign from the <<16 test;
                // for example, a move from 100 to 96 gives 4.
                c.V0 = mem.ReadU32(c.S1 + 8);
                c.V1 = mem.ReadU32(c.S1 + 128);
                c.S0 = mem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801bf08c;
                Dispatcher.Call(c, m, 0x801b7df8);
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0 - c.V1;
                }
                // While offset 124 is 17 or more, the distance accumulates in 126, byte 70 = 126/2
                // and byte 71 = 126/4 + 8 (126 = 40 gives 20 and 18). Below 17, offset 60 is
                // cleared instead.
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 126);
                    c.V0 = c.S0 + c.V0;
                    mem.WriteU16(c.S1 + 126, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 126);
                    c.V1 = mem.ReadU16(c.S1 + 126);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8;
                    mem.WriteU8(c.S1 + 70, (byte)c.V0);
                    mem.WriteU8(c.S1 + 71, (byte)c.V1);
                } else {
                    mem.WriteU16(c.S1 + 60, (ushort)0);
                }
                // With byte 72 set, if 12150 is still 0 this sets it to 1 and puts 8 in 12152. It
                // then calls the pointer at 0x80040000-0x379c with A0 = 0x3c and A1 = 4, doubling
                // 12152 to 16 on a nonzero result. The word at 12080 is then incremented and
                // offset 60 cleared. With byte 72 zero, the jump skips that clear, so this block
                // runs again next frame.
                c.V0 = mem.ReadU8(c.S1 + 72);
                if (c.V0 == 0) {
                    goto Block_19;
                }
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 12150;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 != 0) {
                    c.A0 = 0x3c;
                } else {
                    c.A0 = 0x3c;
                    c.V0 = 1;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x379c);
                    c.V0 = 8;
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 12152, (ushort)c.V0);
                    c.A1 = 4;
                    c.RA = 0x801bf13c;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 12152);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80070000;
                        mem.WriteU16(c.At + 12152, (ushort)c.V0);
                    }
                }
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 12080;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU32(c.V1, c.V0);
            }
            mem.WriteU16(c.S1 + 60, (ushort)0);
        }
    Block_19:
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 28684;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.S2 = 0xc;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        while (true) {
            Interrupts.Poll(c, m);
            // A2-8 and A2-4 gain A2+8 and A2+12, then A2-16 and A2-12 gain those updated words.
            // The positions are first stored into A2-14 and A2-10, which overlap the words at
            // A2-16 and A2-12, and read back after the sums as the new positions.
            c.V0 = mem.ReadU16(c.A2 - 24);
            c.V1 = mem.ReadU16(c.A2 - 22);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU16(c.A2 - 14, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.A2 - 8);
            mem.WriteU16(c.A2 - 10, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.A2 - 8, c.V0);
            c.V0 = mem.ReadU32(c.A2 - 16);
            c.A0 = mem.ReadU32(c.A2 - 8);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.A2 - 4, c.V1);
            c.V1 = mem.ReadU32(c.A2 - 12);
            c.A1 = mem.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.A2 - 16, c.V0);
            c.A0 = mem.ReadU16(c.A2 - 14);
            c.V0 = mem.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.A2 - 12, c.V1);
            c.V1 = mem.ReadU16(c.A2 - 10);
            // The timer at A2 counts down. When it reaches zero and byte A2-20 is nonzero, bytes
            // A2-20 and A2-19 both drop by 1, and on each even new A2-20 both positions move by
            // +1. The timer then reloads from A2+2. Starting from 4, A2-20 goes 3 (no move), 2
            // (move), 1 (no move), 0 (move).
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            mem.WriteU16(c.A2 - 24, (ushort)c.A0);
            if (c.V0 != 0) {
                mem.WriteU16(c.A2 - 22, (ushort)c.V1);
            } else {
                mem.WriteU16(c.A2 - 22, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.A2 - 20);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.A2 - 19);
                    c.V1 = mem.ReadU8(c.A2 - 20);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 255;
                    mem.WriteU8(c.A2 - 20, (byte)c.V1);
                    c.V1 = c.V1 & 1;
                    if (c.V1 != 0) {
                        mem.WriteU8(c.A2 - 19, (byte)c.V0);
                    } else {
                        mem.WriteU8(c.A2 - 19, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.A2 - 24);
                        c.V1 = mem.ReadU16(c.A2 - 22);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.A2 - 24, (ushort)c.V0);
                        mem.WriteU16(c.A2 - 22, (ushort)c.V1);
                    }
                    c.V0 = mem.ReadU16(c.A2 + 2);
                    mem.WriteU16(c.A2, (ushort)c.V0);
                }
            }
            // Twelve passes, advancing A2 by 52 bytes each, matching the records from setup.
            c.S2 = c.S2 - 1;
            if (c.S2 == 0) {
                break;
            }
            c.A2 = c.A2 + 52;
        }
        c.A2 = c.A2 + 52;
    Block_21:
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
    /// <summary>
    /// Copies a 20-byte descriptor chosen by offset 48 into the entity on step 0. On every call,
    /// including the first, it animates the entity from that descriptor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityRoomForeground(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        // Descriptor address = 0x80180000+6204 + 20*offset48, computed as ((n*4)+n)*4; n = 3 gives
        // +60. S1 holds it across both calls.
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.A0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 6204;
        // Setup runs only when offset 44 is 0. It passes the table at 0x80180000+2108 to
        // RDAI_InitializeEntity, then overrides fields from the descriptor.
        if (c.A0 != 0) {
            c.S1 = c.V0 + c.V1;
        } else {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2108;
            c.RA = 0x801bf2e0;
            RDAI_InitializeEntity(c, m);
            // Descriptor halfwords 0, 2, 4 and 6 go to entity offsets 84, 36, 90 and 22. The bytes
            // at 8 and 10 go to bytes 25 and 24.
            c.V0 = mem.ReadU16(c.S1);
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2);
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 4);
            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 8);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 10);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            // A zero word at descriptor+12 leaves offset 52 unchanged.
            c.V0 = mem.ReadU32(c.S1 + 12);
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 52, c.V0);
            }
            // Offset 48 is read again after the init call; values of 5 and up also set offset 30
            // to 0x800 and bit 4 of byte 25.
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 0x800;
            } else {
                c.V1 = 0x800;
                c.V0 = mem.ReadU8(c.S0 + 25);
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = c.V0 | 4;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
            }
        }
        // Descriptor word 16 is passed in A0 to RDAI_AnimateEntity, with the entity in A1.
        c.A0 = mem.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801bf36c;
        RDAI_AnimateEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
