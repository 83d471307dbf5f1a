/*
 * Animates a ring of 32 linked records for one entity per call. The ring is driven by the step
 * halfword at entity offset 44. Step 0 requests the records through an indirect call, seeds each
 * node's corner bytes from rcos/rsin of sixteen evenly spaced angles, and sets the starting
 * scales. Steps 1 to 3 shrink the scales and, in step 3, the wave multiplier at +136; each step
 * advances the counter when its own limit is passed. Every call that keeps the entity then
 * rebuilds all 32 nodes' corner halfwords and wave bytes from the base point at entity offsets 2
 * and 6, the scales, and a phase that gains 0x40 per call. A six-halfword row, picked by bits 8 to
 * 14 of entity offset 48, supplies three divisors, two angle offsets and a per-node phase step.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_bo6 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO6_RicEntityShrinkingPowerUpRing(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 112-byte frame. S4 is stored before it is overwritten with the entity pointer
        // from A0, which stays in S4 for the whole call. RA, FP and S0 to S7 go to the top of the
        // frame, and offsets 16 to 64 hold locals.
        c.SP -= 112;
        a.WriteU32(c.SP + 88, c.S4);
        c.S4 = c.A0;
        a.WriteU32(c.SP + 108, c.RA);
        a.WriteU32(c.SP + 104, c.FP);
        a.WriteU32(c.SP + 100, c.S7);
        a.WriteU32(c.SP + 96, c.S6);
        a.WriteU32(c.SP + 92, c.S5);
        a.WriteU32(c.SP + 84, c.S3);
        a.WriteU32(c.SP + 80, c.S2);
        a.WriteU32(c.SP + 76, c.S1);
        a.WriteU32(c.SP + 72, c.S0);
        // Bits 8 to 14 of entity halfword 48 pick a 12-byte row at 0x80181CAC: index*3 then <<2
        // gives index*12, so index 5 lands 60 bytes past the base.
        c.V0 = a.ReadU16(c.S4 + 48);
        c.V0 &= 0x7F00;
        c.V0 >>= 8;
        c.V1 = c.V0;
        c.V1 <<= 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80180000;
        c.V0 += 0x1CAC;
        c.S5 = c.V1 + c.V0;
        // Row halfwords 6, 8, 0 and 2 are parked at SP+24, +32, +40 and +48, and row+4 goes to S6.
        // This frees S5 for reuse later; row+10 is read through S5 only during step 0.
        c.A2 = a.ReadU16(c.S5 + 6);
        c.V0 = 0x80070000;
        c.V0 = a.ReadU16(c.V0 + 0x62DA);
        c.S6 = a.ReadU16(c.S5 + 4);
        a.WriteU16(c.SP + 24, (ushort)(c.A2));
        c.A2 = a.ReadU16(c.S5 + 8);
        a.WriteU16(c.SP + 32, (ushort)(c.A2));
        c.A2 = a.ReadU16(c.S5 + 0);
        a.WriteU16(c.SP + 40, (ushort)(c.A2));
        c.A2 = a.ReadU16(c.S5 + 2);
        a.WriteU16(c.SP + 48, (ushort)(c.A2));
        // The base point at entity offsets 2 and 6 is copied from two global halfwords on every
        // call, before any step runs.
        a.WriteU16(c.S4 + 2, (ushort)(c.V0));
        c.V0 = 0x80070000;
        c.V0 = a.ReadU16(c.V0 + 0x62DE);
        c.V1 = a.ReadU16(c.S4 + 44);
        a.WriteU16(c.S4 + 6, (ushort)(c.V0));
        // Dispatch on the step halfword at entity+44: 1, 2 and 3 have their own blocks, 0 runs the
        // setup below, and any other value goes straight to the node update. The read is unsigned
        // 16-bit, so the signed <2 test leaves only 0 here.
        c.V0 = 1;
        if(c.V1 == c.V0) goto L_800E4D60;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if(c.V0 != 0) goto L_800E4CFC;
        c.V0 = 2;
        if(c.V1 == c.V0) goto L_800E4DA0;
        c.V0 = 3;
        if(c.V1 != c.V0) goto L_800E4F04;
        goto L_800E4E9C;
    L_800E4CFC:
        c.A0 = 4;
        if(c.V1 != 0) goto L_800E4F04;
    L_800E4D50:
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x20;
        c.RA  = 0x801BEB38;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        a.WriteU32(c.S4 + 100, c.V0);
        if(c.V0 == c.V1) goto L_800E507C;
        c.S1 = 0xF;
        c.V1 = a.ReadU32(c.S4 + 100);
        // Entity word 52 is set to 0x18800000 only here, during setup.
        c.V0 = 0x18800000;
        a.WriteU32(c.S4 + 52, c.V0);
        // index*52 is built as ((index*3)*4 + index)*4, so index 2 lands 104 bytes past the
        // 52-byte-record array at 0x80086FEC; S3 starts at that record.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S2 = c.V0 + c.V1;
        c.S3 = c.S2;
        // Walks 16 links from the first node (S1 counts 15 down to -1), leaving S2 16 nodes ahead
        // of S3. Each loop iteration polls the runtime's interrupts.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S2 = a.ReadU32(c.S2);
            c.S1--;
        } while((int)c.S1 >= 0);
        c.S1 = 0;
        // S0 = i<<24 followed by an arithmetic >>16 gives i*256 as the angle. The sixteen
        // iterations use angles 0, 256 ... 3840, and the last corner reaches 4096.
        c.S0 = c.S1 << 24;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA  = 0x801BEBA4;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (r<<1)>>8 is r/128. A rcos result of 4096 becomes 32, and +0x20 stores 64; a result
            // of -4096 stores 0, so the byte stays within 0..64 whenever the result is within
            // ±4096.
            c.V0 <<= 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 0x20;
            a.WriteU8(c.S3 + 12, (byte)(c.V0));
            c.RA  = 0x801BEBBC;
            SoTN_main.rsin(c, m);
            c.S1 += 1;
            c.S0 = c.S1 << 24;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 <<= 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            // The low byte stored is 0xDF - r/128: a rsin result of 0 gives 0xDF, and 4096 gives
            // 0xBF.
            c.V0 = 0 - c.V0;
            c.V0 -= 0x21;
            a.WriteU8(c.S3 + 13, (byte)(c.V0));
            c.RA  = 0x801BEBE4;
            SoTN_main.rcos(c, m);
            // The same conversion for angle (i+1)*256 fills bytes 24 and 25, so node i's second
            // corner equals node i+1's first corner.
            c.A0 = c.S0;
            c.V0 <<= 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 += 0x20;
            a.WriteU8(c.S3 + 24, (byte)(c.V0));
            c.RA  = 0x801BEBFC;
            SoTN_main.rsin(c, m);
            c.V0 <<= 1;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = 0 - c.V0;
            c.V0 -= 0x21;
            a.WriteU8(c.S3 + 25, (byte)(c.V0));
            // The partner node 16 links ahead gets the fixed point (0x20, 0xDF) at bytes 36/37 and
            // 48/49, which is the value the corner bytes take for a zero offset.
            c.V0 = 0x20;
            a.WriteU8(c.S2 + 48, (byte)(c.V0));
            a.WriteU8(c.S2 + 36, (byte)(c.V0));
            c.V0 = 0xDF;
            a.WriteU8(c.S2 + 49, (byte)(c.V0));
            a.WriteU8(c.S2 + 37, (byte)(c.V0));
            // Byte midpoints between node i's corners and that fixed point are written to both
            // nodes, so the partner's bytes 12/13 and 24/25 match node i's bytes 36/37 and 48/49.
            // For example, 64 and 0x20 give (64+32)>>1 = 48.
            c.V0 = a.ReadU8(c.S3 + 12);
            c.V1 = a.ReadU8(c.S2 + 36);
            c.V0 += c.V1;
            c.V0 >>= 1;
            a.WriteU8(c.S2 + 12, (byte)(c.V0));
            a.WriteU8(c.S3 + 36, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 13);
            c.V1 = a.ReadU8(c.S2 + 37);
            c.V0 += c.V1;
            c.V0 >>= 1;
            a.WriteU8(c.S2 + 13, (byte)(c.V0));
            a.WriteU8(c.S3 + 37, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 24);
            c.V1 = a.ReadU8(c.S2 + 48);
            c.V0 += c.V1;
            c.V0 >>= 1;
            a.WriteU8(c.S2 + 24, (byte)(c.V0));
            a.WriteU8(c.S3 + 48, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 25);
            c.V1 = a.ReadU8(c.S2 + 49);
            c.V0 += c.V1;
            c.V0 >>= 1;
            a.WriteU8(c.S2 + 25, (byte)(c.V0));
            a.WriteU8(c.S3 + 49, (byte)(c.V0));
            // Halfwords 14, 26, 38 and 50 get the same constants on both nodes; 38 is a global
            // halfword plus 2, re-read for every node.
            c.V0 = 0x1A;
            a.WriteU16(c.S3 + 26, (ushort)(c.V0));
            a.WriteU16(c.S2 + 26, (ushort)(c.V0));
            c.V0 = 0x15F;
            a.WriteU16(c.S3 + 14, (ushort)(c.V0));
            a.WriteU16(c.S2 + 14, (ushort)(c.V0));
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 0x62FC);
            c.V0 += 2;
            a.WriteU16(c.S3 + 38, (ushort)(c.V0));
            a.WriteU16(c.S2 + 38, (ushort)(c.V0));
            c.V0 = 0x37;
            a.WriteU16(c.S3 + 50, (ushort)(c.V0));
            a.WriteU16(c.S2 + 50, (ushort)(c.V0));
            // The loop test uses S1 after its increment, so the loop runs for i = 0 to 15. Both
            // cursors advance through the link word at offset 0, one node per iteration.
            c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
            c.S3 = a.ReadU32(c.S3);
            c.S2 = a.ReadU32(c.S2);
            c.S0 = c.S1 << 24;
        } while(c.V0 != 0);
        c.S0 = c.S1 << 24;
        // Starting values: 0x280 for the scales at +128 and +130, 0x240 for +132 and +134, 0xC0
        // for the wave multiplier at +136, and row+10 as the phase step at +138. The step moves to
        // 1 and the node update runs in this same call.
        c.V0 = 0x280;
        a.WriteU16(c.S4 + 130, (ushort)(c.V0));
        a.WriteU16(c.S4 + 128, (ushort)(c.V0));
        c.V0 = 0x240;
        a.WriteU16(c.S4 + 134, (ushort)(c.V0));
        a.WriteU16(c.S4 + 132, (ushort)(c.V0));
        c.A0 = a.ReadU16(c.S5 + 10);
        c.V1 = a.ReadU16(c.S4 + 44);
        c.V0 = 0xC0;
        a.WriteU16(c.S4 + 136, (ushort)(c.V0));
        c.V1 += 1;
        a.WriteU16(c.S4 + 138, (ushort)(c.A0));
        a.WriteU16(c.S4 + 44, (ushort)(c.V1));
        goto L_800E4F04;
    L_800E4D60:
        c.V0 = a.ReadU16(c.S4 + 126);
        c.V1 = a.ReadU16(c.S4 + 134);
        c.V0 += 0x40;
        c.V1 -= 0xA;
        a.WriteU16(c.S4 + 134, (ushort)(c.V1));
        c.V1 = c.V1 << 16;
        a.WriteU16(c.S4 + 126, (ushort)(c.V0));
        // Bit 15 of the updated halfword marks it negative. From 0x240 = 576 it takes 58 calls to
        // reach -4, which is clamped to 0; the countdown at +124 is then set to 0x20 and the step
        // becomes 2. By then +128 and +130 have dropped by 290, from 640 to 350.
        if((int)c.V1 < 0) {
            c.V0 = a.ReadU16(c.S4 + 44);
            c.V1 = 0x20;
            a.WriteU16(c.S4 + 134, 0);
            a.WriteU16(c.S4 + 124, (ushort)(c.V1));
            c.V0 += 1;
            a.WriteU16(c.S4 + 44, (ushort)(c.V0));
        }
        c.V0 = a.ReadU16(c.S4 + 134);
        c.V1 = a.ReadU16(c.S4 + 128);
        a.WriteU16(c.S4 + 132, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S4 + 130);
        c.V1 -= 5;
        a.WriteU16(c.S4 + 128, (ushort)(c.V1));
        c.V0 -= 5;
        a.WriteU16(c.S4 + 130, (ushort)(c.V0));
        goto L_800E4F04;
    L_800E4DA0:
        c.V0 = a.ReadU16(c.S4 + 126);
        c.V1 = a.ReadU16(c.S4 + 130);
        c.V0 += 0x40;
        a.WriteU16(c.S4 + 126, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S4 + 128);
        c.V1 -= 3;
        a.WriteU16(c.S4 + 130, (ushort)(c.V1));
        c.V1 = a.ReadU16(c.S4 + 124);
        c.V0 -= 6;
        c.V1 -= 1;
        a.WriteU16(c.S4 + 124, (ushort)(c.V1));
        // Only the low 16 bits of the decremented countdown are tested, so the 32 set in step 1
        // lasts 32 calls before the step becomes 3. Both exits store the new +128 before the node
        // update.
        c.V1 = c.V1 << 16;
        if(c.V1 == 0) goto L_800E4E94;
        a.WriteU16(c.S4 + 128, (ushort)(c.V0));
        goto L_800E4F04;
    L_800E4E94:
        a.WriteU16(c.S4 + 128, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S4 + 44);
        c.V0 += 1;
        a.WriteU16(c.S4 + 44, (ushort)(c.V0));
        goto L_800E4F04;
    L_800E4E9C:
        c.V0 = a.ReadU16(c.S4 + 126);
        c.V1 = a.ReadU16(c.S4 + 130);
        c.V0 += 0x40;
        a.WriteU16(c.S4 + 126, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S4 + 128);
        c.V1 -= 3;
        a.WriteU16(c.S4 + 130, (ushort)(c.V1));
        c.V1 = a.ReadU16(c.S4 + 136);
        c.V0 -= 6;
        c.V1 -= 0xC;
        a.WriteU16(c.S4 + 136, (ushort)(c.V1));
        // From 0xC0 = 192, +136 reaches 0 on the 16th call and is still drawn. The 17th call makes
        // it -12, which sets bit 15, and the entity is destroyed without a node update.
        c.V1 = c.V1 << 16;
        if((int)c.V1 >= 0) goto L_800E4F00;
        a.WriteU16(c.S4 + 128, (ushort)(c.V0));
    L_800E507C:
        c.A0 = c.S4;
        c.RA  = 0x801BEE08;
        DestroyEntity_bo6(c, m);
        goto L_800E5820;
    L_800E4F00:
        a.WriteU16(c.S4 + 128, (ushort)(c.V0));
    L_800E4F04:
        c.A2 = a.ReadU16(c.S4 + 138);
        a.WriteU16(c.SP + 56, (ushort)(c.A2));
        c.A2 = a.ReadU16(c.S4 + 2);
        c.S1 = 15;
        a.WriteU16(c.SP + 16, (ushort)(c.A2));
        // The cursors are rebuilt from the index at +100 exactly as in setup, with S2 again 16
        // links ahead of S3.
        c.V0 = a.ReadU32(c.S4 + 100);
        c.FP = a.ReadU16(c.S4 + 6);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.S2 = c.V1 + c.V0;
        c.S3 = c.S2;
        while(true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S2 = a.ReadU32(c.S2);
            c.S1--;
            if((int)c.S1 < 0) break;
            c.V0 = c.S6 << 16;
        }
        // Row halfwords 4, 6 and 8 are sign-extended into S7, S6 and S5, which serve as divisors
        // for the first, second and third byte of each wave group.
        c.V0 = c.S6 << 16;
        c.S1 = 0;
        c.A2 = a.ReadU16(c.SP + 24);
        c.S7 = (uint)((int)c.V0 >> 16);
        c.V0 = c.A2 << 16;
        c.A2 = a.ReadU16(c.SP + 32);
        c.S6 = (uint)((int)c.V0 >> 16);
        c.V0 = c.A2 << 16;
        c.S5 = (uint)((int)c.V0 >> 16);
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Node i's first corner x is (byte12 - 0x20) times the signed scale at +128, divided
            // by 256 toward zero, plus the base x. Adding 0xFF before the arithmetic shift rounds
            // negatives toward zero: -300 becomes -45, and >>8 gives -1 rather than -2.
            c.V0 = a.ReadU8(c.S3 + 12);
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 128);
            c.V0 -= 0x20;
            {long b = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)b; c.HI = (uint)((ulong)b >> 32);}
            c.V0 = c.LO;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.A2 = a.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A2 + c.V0;
            a.WriteU16(c.S3 + 8, (ushort)(c.V0));
            // The y offset uses byte - 0xE0, so a stored 0xDF gives -1; the result, scaled by
            // +130, is added to FP.
            c.V0 = a.ReadU8(c.S3 + 13);
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 130);
            c.V0 -= 0xE0;
            {long e = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)e; c.HI = (uint)((ulong)e >> 32);}
            c.V0 = c.LO;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP + c.V0;
            a.WriteU16(c.S3 + 10, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 24);
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 128);
            c.V0 -= 0x20;
            {long f = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)f; c.HI = (uint)((ulong)f >> 32);}
            c.V0 = c.LO;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.A2 = a.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A2 + c.V0;
            a.WriteU16(c.S3 + 20, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 25);
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 130);
            c.V0 -= 0xE0;
            {long g = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)g; c.HI = (uint)((ulong)g >> 32);}
            c.V0 = c.LO;
            // i+1 is kept in A2 and saved at SP+64, and S0 = (i+1)<<8 becomes the angle for the
            // partner's first corner.
            c.A2 = c.S1 + 1;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.S0 = c.A2 << 8;
            c.A0 = c.S0;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP + c.V0;
            a.WriteU32(c.SP + 64, c.A2);
            a.WriteU16(c.S3 + 22, (ushort)(c.V0));
            c.RA  = 0x801BEF4C;
            // The partner's corners at 32/34 and 44/46 come straight from rcos/rsin of angles
            // (i+1)*256 and (i+2)*256, scaled by +132 and +134, with y subtracted from FP.
            SoTN_main.rcos(c, m);
            c.V0 <<= 1;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 132);
            c.V0 = (uint)((int)c.V0 >> 8);
            {long h = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)h; c.HI = (uint)((ulong)h >> 32);}
            c.V0 = c.LO;
            c.A0 = c.S0;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.A2 = a.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A2 + c.V0;
            a.WriteU16(c.S2 + 32, (ushort)(c.V0));
            c.RA  = 0x801BEF80;
            SoTN_main.rsin(c, m);
            c.V0 <<= 1;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 134);
            c.V0 = (uint)((int)c.V0 >> 8);
            {long i = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)i; c.HI = (uint)((ulong)i >> 32);}
            c.V1 = c.LO;
            c.V0 = c.S1 + 2;
            if((int)c.V1 < 0) c.V1 = c.V1 + 0xFF;
            c.S0 = c.V0 << 8;
            c.A0 = c.S0;
            c.V0 = (uint)((int)c.V1 >> 8);
            c.V0 = c.FP - c.V0;
            a.WriteU16(c.S2 + 34, (ushort)(c.V0));
            c.RA  = 0x801BEFB8;
            SoTN_main.rcos(c, m);
            c.V0 <<= 1;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 132);
            c.V0 = (uint)((int)c.V0 >> 8);
            {long k = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)k; c.HI = (uint)((ulong)k >> 32);}
            c.V0 = c.LO;
            c.A0 = c.S0;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.A2 = a.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.A2 + c.V0;
            a.WriteU16(c.S2 + 44, (ushort)(c.V0));
            c.RA  = 0x801BEFEC;
            SoTN_main.rsin(c, m);
            c.V0 <<= 1;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 134);
            c.V0 = (uint)((int)c.V0 >> 8);
            {long l = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)l; c.HI = (uint)((ulong)l >> 32);}
            c.V0 = c.LO;
            if((int)c.V0 < 0) c.V0 = c.V0 + 0xFF;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.FP - c.V0;
            a.WriteU16(c.S2 + 46, (ushort)(c.V0));
            // Midpoints between node i's and the partner's corners go to partner 8/10 and node
            // 32/34, and to partner 20/22 and node 44/46. Adding the sign bit before the shift
            // rounds toward zero in the stored low halfword; for example, a sum of -3 stores -1.
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 8);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 32);
            c.V0 += c.V1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 >>= 1;
            a.WriteU16(c.S2 + 8, (ushort)(c.V0));
            a.WriteU16(c.S3 + 32, (ushort)(c.V0));
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 10);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 34);
            c.V0 += c.V1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 >>= 1;
            a.WriteU16(c.S2 + 10, (ushort)(c.V0));
            a.WriteU16(c.S3 + 34, (ushort)(c.V0));
            c.A2 = a.ReadU16(c.SP + 56);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 20);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 44);
            c.V1 = c.A2 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V0 + c.A0;
            {long n = (long)(int)c.S1 * (long)(int)c.V1; c.LO = (uint)n; c.HI = (uint)((ulong)n >> 32);}
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 >>= 1;
            a.WriteU16(c.S2 + 20, (ushort)(c.V0));
            a.WriteU16(c.S3 + 44, (ushort)(c.V0));
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 22);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 46);
            c.V0 += c.V1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 >>= 1;
            a.WriteU16(c.S2 + 22, (ushort)(c.V0));
            a.WriteU16(c.S3 + 46, (ushort)(c.V0));
            c.A0 = a.ReadU16(c.S4 + 126);
            c.S0 = c.LO;
            c.A0 = c.S0 + c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA  = 0x801BF0CC;
            SoTN_main.rsin(c, m);
            // Each wave byte is ((rsin(angle) + 0x1000) >> 7) * (+136) / divisor, with the angle
            // here being phase + i*step. For a rsin result of 0, 4096>>7 = 32; times 192 gives
            // 6144, and a divisor of 64 stores 96.
            c.V0 += 0x1000;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 136);
            c.V0 = (uint)((int)c.V0 >> 7);
            {long p = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)p; c.HI = (uint)((ulong)p >> 32);}
            c.V0 = c.LO;
            // A zero divisor leaves LO unchanged and calls Bios.Break. A divisor of -1 with
            // dividend 0x80000000 gives LO = 0x80000000 and also calls Bios.Break.
            if(c.S7 != 0) { if(c.V0 == 0x80000000u && c.S7 == 0xFFFFFFFF) { c.LO=0x80000000; c.HI=0; } else { c.LO=(uint)((int)c.V0/(int)c.S7); c.HI=(uint)((int)c.V0%(int)c.S7); } }
            if(c.S7 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if(c.S7 != c.At) c.At = 0x80000000;
            else { c.At = 0x80000000; if(c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            a.WriteU8(c.S3 + 28, (byte)(c.V0));
            a.WriteU8(c.S2 + 4, (byte)(c.V0));
            // The second and third bytes add row halfwords 0 and 2 (SP+40, SP+48) to the angle and
            // use divisors S6 and S5. The group is written to node bytes 28 to 30 and to partner
            // bytes 4 to 6.
            c.A0 = a.ReadU16(c.S4 + 126);
            c.A2 = a.ReadU16(c.SP + 40);
            c.A0 = c.A2 + c.A0;
            c.A0 = c.S0 + c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA  = 0x801BF140;
            SoTN_main.rsin(c, m);
            c.V0 += 0x1000;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 136);
            c.V0 = (uint)((int)c.V0 >> 7);
            {long q = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)q; c.HI = (uint)((ulong)q >> 32);}
            c.V0 = c.LO;
            if(c.S6 != 0) { if(c.V0 == 0x80000000u && c.S6 == 0xFFFFFFFF) { c.LO=0x80000000; c.HI=0; } else { c.LO=(uint)((int)c.V0/(int)c.S6); c.HI=(uint)((int)c.V0%(int)c.S6); } }
            if(c.S6 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if(c.S6 != c.At) c.At = 0x80000000;
            else { c.At = 0x80000000; if(c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            a.WriteU8(c.S3 + 29, (byte)(c.V0));
            a.WriteU8(c.S2 + 5, (byte)(c.V0));
            c.A0 = a.ReadU16(c.S4 + 126);
            c.A2 = a.ReadU16(c.SP + 48);
            c.A0 = c.A2 + c.A0;
            c.A0 = c.S0 + c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA  = 0x801BF1B4;
            SoTN_main.rsin(c, m);
            c.V0 += 0x1000;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 136);
            c.V0 = (uint)((int)c.V0 >> 7);
            {long r = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)r; c.HI = (uint)((ulong)r >> 32);}
            c.V0 = c.LO;
            if(c.S5 != 0) { if(c.V0 == 0x80000000u && c.S5 == 0xFFFFFFFF) { c.LO=0x80000000; c.HI=0; } else { c.LO=(uint)((int)c.V0/(int)c.S5); c.HI=(uint)((int)c.V0%(int)c.S5); } }
            if(c.S5 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if(c.S5 != c.At) c.At = 0x80000000;
            else { c.At = 0x80000000; if(c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            a.WriteU8(c.S3 + 30, (byte)(c.V0));
            a.WriteU8(c.S2 + 6, (byte)(c.V0));
            // The next group adds the phase step once more (SP+56) to each angle and is written to
            // node bytes 40 to 42 and partner bytes 16 to 18.
            c.A0 = a.ReadU16(c.S4 + 126);
            c.A2 = a.ReadU16(c.SP + 56);
            c.A0 = c.A2 + c.A0;
            c.A0 = c.S0 + c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA  = 0x801BF228;
            SoTN_main.rsin(c, m);
            c.V0 += 0x1000;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 136);
            c.V0 = (uint)((int)c.V0 >> 7);
            {long s = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)s; c.HI = (uint)((ulong)s >> 32);}
            c.V0 = c.LO;
            if(c.S7 != 0) { if(c.V0 == 0x80000000u && c.S7 == 0xFFFFFFFF) { c.LO=0x80000000; c.HI=0; } else { c.LO=(uint)((int)c.V0/(int)c.S7); c.HI=(uint)((int)c.V0%(int)c.S7); } }
            if(c.S7 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if(c.S7 != c.At) c.At = 0x80000000;
            else { c.At = 0x80000000; if(c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            a.WriteU8(c.S3 + 40, (byte)(c.V0));
            a.WriteU8(c.S2 + 16, (byte)(c.V0));
            c.A0 = a.ReadU16(c.S4 + 126);
            c.A2 = a.ReadU16(c.SP + 40);
            c.A0 = c.A2 + c.A0;
            c.A2 = a.ReadU16(c.SP + 56);
            c.A0 = c.A2 + c.A0;
            c.A0 = c.S0 + c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA  = 0x801BF2A8;
            SoTN_main.rsin(c, m);
            c.V0 += 0x1000;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 136);
            c.V0 = (uint)((int)c.V0 >> 7);
            {long v = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)v; c.HI = (uint)((ulong)v >> 32);}
            c.V0 = c.LO;
            if(c.S6 != 0) { if(c.V0 == 0x80000000u && c.S6 == 0xFFFFFFFF) { c.LO=0x80000000; c.HI=0; } else { c.LO=(uint)((int)c.V0/(int)c.S6); c.HI=(uint)((int)c.V0%(int)c.S6); } }
            if(c.S6 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if(c.S6 != c.At) c.At = 0x80000000;
            else { c.At = 0x80000000; if(c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            a.WriteU8(c.S3 + 41, (byte)(c.V0));
            a.WriteU8(c.S2 + 17, (byte)(c.V0));
            c.V0 = a.ReadU16(c.S4 + 126);
            c.A2 = a.ReadU16(c.SP + 48);
            c.V0 = c.A2 + c.V0;
            c.A2 = a.ReadU16(c.SP + 56);
            c.V0 = c.A2 + c.V0;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 16;
            c.A0 = (uint)((int)c.S0 >> 16);
            c.RA  = 0x801BF328;
            SoTN_main.rsin(c, m);
            c.V0 += 0x1000;
            c.V1 = (uint)(short)a.ReadU16(c.S4 + 136);
            c.V0 = (uint)((int)c.V0 >> 7);
            {long w = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)w; c.HI = (uint)((ulong)w >> 32);}
            c.V0 = c.LO;
            if(c.S5 != 0) { if(c.V0 == 0x80000000u && c.S5 == 0xFFFFFFFF) { c.LO=0x80000000; c.HI=0; } else { c.LO=(uint)((int)c.V0/(int)c.S5); c.HI=(uint)((int)c.V0%(int)c.S5); } }
            if(c.S5 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if(c.S5 != c.At) c.At = 0x80000000;
            else { c.At = 0x80000000; if(c.V0 == c.At) Bios.Break(c, m); }
            c.V0 = c.LO;
            // S1 is reloaded with i+1 from SP+64 before the loop test. The two byte groups not
            // written this iteration are cleared to 0 on each node.
            c.S1 = a.ReadU32(c.SP + 64);
            a.WriteU8(c.S3 + 42, (byte)(c.V0));
            a.WriteU8(c.S2 + 18, (byte)(c.V0));
            c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
            a.WriteU8(c.S3 + 18, 0);
            a.WriteU8(c.S3 + 17, 0);
            a.WriteU8(c.S3 + 16, 0);
            a.WriteU8(c.S3 + 6, 0);
            a.WriteU8(c.S3 + 5, 0);
            a.WriteU8(c.S3 + 4, 0);
            a.WriteU8(c.S2 + 42, 0);
            a.WriteU8(c.S2 + 41, 0);
            a.WriteU8(c.S2 + 40, 0);
            a.WriteU8(c.S2 + 30, 0);
            a.WriteU8(c.S2 + 29, 0);
            a.WriteU8(c.S2 + 28, 0);
            // Both cursors follow their link word, so after 16 iterations all 32 nodes have been
            // rewritten.
            c.S3 = a.ReadU32(c.S3);
            c.S2 = a.ReadU32(c.S2);
        } while(c.V0 != 0);
    L_800E5820:
        c.RA = a.ReadU32(c.SP + 108);
        c.FP = a.ReadU32(c.SP + 104);
        c.S7 = a.ReadU32(c.SP + 100);
        c.S6 = a.ReadU32(c.SP + 96);
        c.S5 = a.ReadU32(c.SP + 92);
        c.S4 = a.ReadU32(c.SP + 88);
        c.S3 = a.ReadU32(c.SP + 84);
        c.S2 = a.ReadU32(c.SP + 80);
        c.S1 = a.ReadU32(c.SP + 76);
        c.S0 = a.ReadU32(c.SP + 72);
        c.SP += 0x70;
    }
}
