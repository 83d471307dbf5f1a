/*
 * Builds a small chain of points from the object reached through the global pointer at 0x80070000
 * − 15432, and writes them into two linked records and two blocks inside that object. The inputs
 * are the object's position (halfwords 2 and 6), a row index (byte 137), a flip flag (halfword 20)
 * and an angle (halfword 144); the index picks a 14-byte row of the table at 0x80190000 + 4500.
 * Points are reached by stepping along directions returned by rcos/rsin. The first record comes
 * from A0; the link at its offset 0 leads to the second, which reuses two of the first record's
 * corners. Two radius/angle pairs from the row then place points at object offsets 564 and 1316.
 * The link read from the second record is returned in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B30AC(CpuContext c, IMemory m)
    {
        // The cast requires the memory object to be a PSMemory; any other IMemory implementation
        // makes it throw InvalidCastException.
        PSMemory mem = (PSMemory)m;
        // Holds the full 64-bit signed result of each multiply so that LO and HI are filled the
        // way a MIPS mult leaves them; only LO is used afterwards.
        long product;
        // The object pointer is reread from this global word before each group of reads rather
        // than kept in a register.
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32((uint)(int)(c.V1 - 15432));
        // Reserves a 112-byte frame: RA and the callee-saved registers go at 72..108, and offsets
        // 16..64 hold halfword coordinates that must survive the rcos/rsin calls.
        c.SP -= 112;
        mem.WriteU32((uint)(int)(c.SP + 84), c.S3);
        // S3 keeps the first record pointer, which leaves A0 free to carry angle arguments.
        c.S3 = c.A0;
        mem.WriteU32((uint)(int)(c.SP + 108), c.RA);
        mem.WriteU32((uint)(int)(c.SP + 104), c.FP);
        mem.WriteU32((uint)(int)(c.SP + 100), c.S7);
        mem.WriteU32((uint)(int)(c.SP + 96), c.S6);
        mem.WriteU32((uint)(int)(c.SP + 92), c.S5);
        mem.WriteU32((uint)(int)(c.SP + 88), c.S4);
        mem.WriteU32((uint)(int)(c.SP + 80), c.S2);
        mem.WriteU32((uint)(int)(c.SP + 76), c.S1);
        mem.WriteU32((uint)(int)(c.SP + 72), c.S0);
        // S2/S5 start as the halfwords at offsets 2 and 6, the base point for everything below.
        c.S2 = mem.ReadU16((uint)(int)(c.V1 + 2));
        c.A0 = mem.ReadU8((uint)(int)(c.V1 + 137));
        c.S5 = mem.ReadU16((uint)(int)(c.V1 + 6));
        c.V1 = mem.ReadU16((uint)(int)(c.V1 + 20));
        // The row offset is index × 14, computed as ((i << 3) − i) << 1; index 3 gives (24 − 3) ×
        // 2 = 42.
        c.V0 = c.A0 << 3;
        c.V0 -= c.A0;
        c.V0 <<= 1;
        c.A0 = 2149056512u;
        c.A0 += 4500;
        // The row's first halfword shifts x: it is subtracted when the flag is set and added
        // otherwise. In both branches S4 ends up at the row's byte 2.
        if (c.V1 != 0)
        {
            c.S4 = c.V0 + c.A0;
            c.V0 = mem.ReadU16((uint)(int)c.S4);
            c.S4 += 2;
            c.V0 = c.S2 - c.V0;
        }
        else
        {
            c.S4 = c.V0 + c.A0;
            c.V0 = mem.ReadU16((uint)(int)c.S4);
            c.S4 += 2;
            c.V0 = c.S2 + c.V0;
        }
        c.S2 = c.V0;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32((uint)(int)(c.V0 - 15432));
        // Unrotated points are kept here: sp+64 and sp+56 hold the start y, sp+32 holds x moved 32
        // one way and sp+24 holds x moved 8 the other way. The flag swaps the two directions.
        mem.WriteU16((uint)(int)(c.SP + 64), (ushort)(c.S5));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 64));
        mem.WriteU16((uint)(int)(c.SP + 32), (ushort)(c.S2));
        c.V0 = mem.ReadU16((uint)(int)(c.V0 + 20));
        if (c.V0 != 0)
        {
            mem.WriteU16((uint)(int)(c.SP + 56), (ushort)(c.T0));
            c.T0 = mem.ReadU16((uint)(int)(c.SP + 32));
            c.T0 += 32;
            mem.WriteU16((uint)(int)(c.SP + 32), (ushort)(c.T0));
            c.T0 = c.S2 - 8;
        }
        else
        {
            mem.WriteU16((uint)(int)(c.SP + 56), (ushort)(c.T0));
            c.T0 = c.S2;
            c.T0 -= 32;
            mem.WriteU16((uint)(int)(c.SP + 32), (ushort)(c.T0));
            c.T0 = c.S2 + 8;
        }
        mem.WriteU16((uint)(int)(c.SP + 24), (ushort)(c.T0));
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32((uint)(int)(c.A0 - 15432));
        // Halves the signed angle at offset 144, rounding toward zero: the sign bit is added
        // before the arithmetic shift, so −3 gives (−3 + 1) >> 1 = −1 and not −2.
        c.V0 = mem.ReadU16((uint)(int)(c.A0 + 144));
        c.V0 <<= 16;
        c.V1 = (uint)(((int)c.V0) >> 16);
        c.V0 >>= 31;
        c.V1 += c.V0;
        c.V1 = (uint)(((int)c.V1) >> 1);
        c.V0 = mem.ReadU16((uint)(int)(c.A0 + 20));
        // When flipped, the angle becomes 2048 − half, sign-extended to 16 bits. S1 keeps that
        // base angle, and S0 gets a 1024 offset (subtracted when flipped, added otherwise) for the
        // sideways step.
        if (c.V0 != 0)
        {
            c.S1 = c.V1;
            c.S0 = 2048;
            c.S0 -= c.V1;
            c.S1 = c.S0;
            c.S0 <<= 16;
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.S0 -= 1024;
        }
        else
        {
            c.S1 = c.V1;
            c.S0 = c.V1 + 1024;
        }
        c.A0 = c.S0;
        c.RA = 2149265888u;
        // rcos/rsin take the angle in A0 and return in V0; the code relies on S0 and S1 surviving
        // each call.
        SoTN_main.rcos(c, m);
        // (v << 4) >> 12 scales the result by 16/4096, so a return of 4096 moves x by 16. The sine
        // term is negated before being added to y, which makes this a 16-unit step along the
        // offset angle.
        c.V0 <<= 4;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.S2 += c.V0;
        c.A0 = c.S0;
        c.RA = 2149265908u;
        SoTN_main.rsin(c, m);
        c.V0 <<= 4;
        c.V0 = (uint)-(int)c.V0;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.S5 += c.V0;
        // S7/FP snapshot this point. From it, 8 units along the base angle gives sp+16/sp+48, and
        // then S7/FP step 32 units the opposite way.
        c.S7 = c.S2;
        c.FP = c.S5;
        // Sign-extending means an angle above 0x7FFF reaches rcos as a negative value.
        c.S0 = c.S1 << 16;
        c.S0 = (uint)(((int)c.S0) >> 16);
        c.A0 = c.S0;
        c.RA = 2149265948u;
        SoTN_main.rcos(c, m);
        c.V0 <<= 3;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.V0 = c.S7 + c.V0;
        c.A0 = c.S0;
        mem.WriteU16((uint)(int)(c.SP + 16), (ushort)(c.V0));
        c.RA = 2149265972u;
        SoTN_main.rsin(c, m);
        c.V0 <<= 3;
        c.V0 = (uint)-(int)c.V0;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.V0 = c.FP + c.V0;
        c.A0 = c.S0;
        mem.WriteU16((uint)(int)(c.SP + 48), (ushort)(c.V0));
        c.RA = 2149266000u;
        SoTN_main.rcos(c, m);
        c.V0 <<= 5;
        c.V0 = (uint)-(int)c.V0;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.S7 += c.V0;
        c.A0 = c.S0;
        c.RA = 2149266024u;
        SoTN_main.rsin(c, m);
        c.V0 <<= 5;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32((uint)(int)(c.V1 - 15432));
        c.FP += c.V0;
        c.V0 = mem.ReadU16((uint)(int)(c.V1 + 20));
        // This pass uses the full angle at offset 144 without halving. Its 32-unit sideways step
        // adds to the already-moved S2/S5, putting the point 48 units from the start.
        c.S1 = mem.ReadU16((uint)(int)(c.V1 + 144));
        if (c.V0 != 0)
        {
            c.S0 = c.S1 << 16;
            c.S0 = 2048;
            c.S0 -= c.S1;
            c.S1 = c.S0;
            c.S0 <<= 16;
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.S0 -= 1024;
        }
        else
        {
            c.S0 = c.S1 << 16;
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.S0 += 1024;
        }
        c.A0 = c.S0;
        c.RA = 2149266104u;
        SoTN_main.rcos(c, m);
        c.V0 <<= 5;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.S2 += c.V0;
        c.A0 = c.S0;
        c.RA = 2149266124u;
        SoTN_main.rsin(c, m);
        c.V0 <<= 5;
        c.V0 = (uint)-(int)c.V0;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.S5 += c.V0;
        // S6 and sp+40 hold the 48-unit point. S2/S1 become 8 units forward from it, and S5
        // becomes the x of the point 32 units back.
        c.S6 = c.S2;
        c.S0 = c.S1 << 16;
        c.S0 = (uint)(((int)c.S0) >> 16);
        c.A0 = c.S0;
        mem.WriteU16((uint)(int)(c.SP + 40), (ushort)(c.S5));
        c.RA = 2149266164u;
        SoTN_main.rcos(c, m);
        c.S2 = c.V0 << 3;
        c.S2 = (uint)(((int)c.S2) >> 12);
        c.S2 = c.S6 + c.S2;
        c.A0 = c.S0;
        c.RA = 2149266184u;
        SoTN_main.rsin(c, m);
        c.S1 = c.V0 << 3;
        c.S1 = (uint)-(int)c.S1;
        c.S1 = (uint)(((int)c.S1) >> 12);
        c.S1 = c.S5 + c.S1;
        c.A0 = c.S0;
        c.RA = 2149266208u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 <<= 5;
        c.V0 = (uint)-(int)c.V0;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.S5 = c.S6 + c.V0;
        c.RA = 2149266232u;
        SoTN_main.rsin(c, m);
        c.A3 = 20;
        c.A2 = 523;
        c.S6 = c.S5;
        c.V0 <<= 5;
        // For the first record, halfwords 26 and 14 get 20 and 523. Its byte pairs at 12, 24, 36
        // and 48 take row bytes 2 and 4, with +40 added at 12/36 and +32 added at 37/49.
        mem.WriteU16((uint)(int)(c.S3 + 26), (ushort)(c.A3));
        mem.WriteU16((uint)(int)(c.S3 + 14), (ushort)(c.A2));
        c.V1 = mem.ReadU8((uint)(int)(c.S4));
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.A0 = c.V1 + 40;
        mem.WriteU8((uint)(int)(c.S3 + 48), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 24), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 36), (byte)(c.A0));
        mem.WriteU8((uint)(int)(c.S3 + 12), (byte)(c.A0));
        // Adds the sine term without negation, which completes the 32-back point (S6, sp+40).
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 40));
        c.V1 = mem.ReadU8((uint)(int)(c.S4 + 2));
        c.T0 += c.V0;
        mem.WriteU16((uint)(int)(c.SP + 40), (ushort)(c.T0));
        // The x/y halfword pairs at 12-byte stride (8/10, 20/22, 32/34, 44/46) get the corners
        // (S2,S1), (S6,sp+40), (sp+16,sp+48) and (S7,FP).
        mem.WriteU16((uint)(int)(c.S3 + 8), (ushort)(c.S2));
        mem.WriteU16((uint)(int)(c.S3 + 20), (ushort)(c.S6));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 16));
        mem.WriteU16((uint)(int)(c.S3 + 44), (ushort)(c.S7));
        mem.WriteU16((uint)(int)(c.S3 + 10), (ushort)(c.S1));
        mem.WriteU16((uint)(int)(c.S3 + 32), (ushort)(c.T0));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 40));
        c.A0 = 2149384192u;
        c.A0 -= 6804;
        mem.WriteU16((uint)(int)(c.S3 + 22), (ushort)(c.T0));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 48));
        c.V0 = c.V1 + 32;
        mem.WriteU16((uint)(int)(c.S3 + 46), (ushort)(c.FP));
        mem.WriteU8((uint)(int)(c.S3 + 13), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 25), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 37), (byte)(c.V0));
        mem.WriteU8((uint)(int)(c.S3 + 49), (byte)(c.V0));
        mem.WriteU16((uint)(int)(c.S3 + 34), (ushort)(c.T0));
        // Halfword 38 gets the global halfword at 0x801D0000 − 6804 minus 1, and halfword 50 gets
        // 2.
        c.V0 = mem.ReadU16((uint)(int)(c.A0));
        c.A1 = 2;
        mem.WriteU16((uint)(int)(c.S3 + 50), (ushort)(c.A1));
        c.V0 -= 1;
        mem.WriteU16((uint)(int)(c.S3 + 38), (ushort)(c.V0));
        // Follows the link at offset 0 to the second record, so at least two records must be
        // chained from A0.
        c.S3 = mem.ReadU32((uint)(int)(c.S3));
        mem.WriteU16((uint)(int)(c.S3 + 26), (ushort)(c.A3));
        mem.WriteU16((uint)(int)(c.S3 + 14), (ushort)(c.A2));
        // The second record uses the same byte layout, except that row byte 4 gets +32 at 13/25
        // and +48 at 37/49.
        c.V0 = mem.ReadU8((uint)(int)(c.S4));
        c.V1 = c.V0 + 40;
        mem.WriteU8((uint)(int)(c.S3 + 48), (byte)(c.V0));
        mem.WriteU8((uint)(int)(c.S3 + 24), (byte)(c.V0));
        mem.WriteU8((uint)(int)(c.S3 + 36), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 12), (byte)(c.V1));
        c.V0 = mem.ReadU8((uint)(int)(c.S4 + 2));
        c.V1 = c.V0 + 32;
        c.V0 = c.V0 + 48;
        mem.WriteU8((uint)(int)(c.S3 + 13), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 25), (byte)(c.V1));
        mem.WriteU8((uint)(int)(c.S3 + 37), (byte)(c.V0));
        mem.WriteU8((uint)(int)(c.S3 + 49), (byte)(c.V0));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 16));
        c.S0 = 2147942400u;
        c.S0 = mem.ReadU32((uint)(int)(c.S0 - 15432));
        // Its first two corners repeat the first record's last two (sp+16/sp+48 and S7/FP). Its
        // last two are the unrotated points saved near the start.
        mem.WriteU16((uint)(int)(c.S3 + 8), (ushort)(c.T0));
        mem.WriteU16((uint)(int)(c.S3 + 20), (ushort)(c.S7));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 24));
        mem.WriteU16((uint)(int)(c.S3 + 32), (ushort)(c.T0));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 32));
        mem.WriteU16((uint)(int)(c.S3 + 44), (ushort)(c.T0));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 48));
        mem.WriteU16((uint)(int)(c.S3 + 10), (ushort)(c.T0));
        mem.WriteU16((uint)(int)(c.S3 + 22), (ushort)(c.FP));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 56));
        mem.WriteU16((uint)(int)(c.S3 + 34), (ushort)(c.T0));
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 64));
        // S4 moves to row byte 6, the first signed radius (at S4) and angle-offset (at S4+2) pair.
        c.S4 += 4;
        mem.WriteU16((uint)(int)(c.S3 + 46), (ushort)(c.T0));
        c.V0 = mem.ReadU16((uint)(int)(c.A0));
        mem.WriteU16((uint)(int)(c.S3 + 50), (ushort)(c.A1));
        c.V0 -= 1;
        mem.WriteU16((uint)(int)(c.S3 + 38), (ushort)(c.V0));
        c.S3 = mem.ReadU32((uint)(int)(c.S3));
        // S1 is now the raw angle at offset 144, neither halved nor flipped.
        c.V0 = mem.ReadU16((uint)(int)(c.S0 + 20));
        c.S1 = mem.ReadU16((uint)(int)(c.S0 + 144));
        if (c.V0 != 0)
        {
            // The placement angle is sext(angle) + the row's offset. Then x = S5 ± (radius × cos)
            // >> 12, subtracting when flipped, and it is stored at object offset 566. For example,
            // radius 16 with cos 4096 moves x by 16.
            c.S2 = c.S0 + 564;
            c.A0 = c.S1 << 16;
            c.V0 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4 + 2)));
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A0 += c.V0;
            c.RA = 2149266656u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4)));
            // Only the low 32 bits of the product are shifted, so radius × trig must fit in 32
            // bits to keep the result exact.
            product = ((long)(int)c.V1) * ((long)(int)(c.V0));
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.V0) >> 12);
            c.V0 = c.S5 - c.V0;
        }
        else
        {
            c.S2 = c.S0 + 564;
            c.A0 = c.S1 << 16;
            c.V0 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4 + 2)));
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A0 += c.V0;
            c.RA = 2149266608u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4)));
            product = ((long)(int)c.V1) * ((long)(int)(c.V0));
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.V0) >> 12);
            c.V0 = c.S5 + c.V0;
        }
        mem.WriteU16((uint)(int)(c.S0 + 566), (ushort)(c.V0));
        c.A0 = c.S1 << 16;
        c.V0 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4 + 2)));
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.A0 += c.V0;
        c.RA = 2149266704u;
        // Here y = sp+40 − (radius × sin) >> 12, with the product negated before the shift,
        // written at offset 570 (564 + 6).
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4)));
        product = ((long)(int)c.V1) * ((long)(int)(c.V0));
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 40));
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32((uint)(int)(c.V1 - 15432));
        c.V0 = c.LO;
        c.V0 = (uint)-(int)c.V0;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.V0 = c.T0 + c.V0;
        mem.WriteU16((uint)(int)(c.S2 + 6), (ushort)(c.V0));
        // Offset 600 (564 + 36) gets the same global halfword as record halfword 38, lowered by 2
        // unless object byte 137 equals 2.
        c.V1 = mem.ReadU8((uint)(int)(c.V1 + 137));
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU16((uint)(int)(c.V0 - 6804));
            mem.WriteU16((uint)(int)(c.S2 + 36), (ushort)(c.V0));
        }
        else
        {
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU16((uint)(int)(c.V0 - 6804));
            c.V0 = (uint)(((int)c.V0) - 2);
            mem.WriteU16((uint)(int)(c.S2 + 36), (ushort)(c.V0));
        }
        // The second placement uses row bytes 10 and 12 and the same base x, since S6 still equals
        // S5. It writes x at 1318 and y at 1322.
        c.S0 = 2147942400u;
        c.S0 = mem.ReadU32((uint)(int)(c.S0 - 15432));
        c.S4 += 4;
        c.V0 = mem.ReadU16((uint)(int)(c.S0 + 20));
        if (c.V0 != 0)
        {
            c.S2 = c.S0 + 1316;
            c.A0 = c.S1 << 16;
            c.V0 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4 + 2)));
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A0 += c.V0;
            c.RA = 2149266896u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4)));
            product = ((long)(int)c.V1) * ((long)(int)(c.V0));
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.V0) >> 12);
            c.V0 = c.S6 - c.V0;
        }
        else
        {
            c.S2 = c.S0 + 1316;
            c.A0 = c.S1 << 16;
            c.V0 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4 + 2)));
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A0 += c.V0;
            c.RA = 2149266848u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4)));
            product = ((long)(int)c.V1) * ((long)(int)(c.V0));
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.V0) >> 12);
            c.V0 = c.S6 + c.V0;
        }
        mem.WriteU16((uint)(int)(c.S0 + 1318), (ushort)(c.V0));
        c.A0 = c.S1 << 16;
        c.V0 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4 + 2)));
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.A0 += c.V0;
        c.RA = 2149266944u;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)(mem.ReadU16((uint)(int)(c.S4)));
        product = ((long)(int)c.V1) * ((long)(int)(c.V0));
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T0 = mem.ReadU16((uint)(int)(c.SP + 40));
        // The link read from the second record is returned, so a caller can continue filling the
        // chain from there.
        c.V0 = c.S3;
        c.V1 = c.LO;
        c.V1 = (uint)-(int)c.V1;
        c.V1 = (uint)(((int)c.V1) >> 12);
        c.V1 = c.T0 + c.V1;
        mem.WriteU16((uint)(int)(c.S2 + 6), (ushort)(c.V1));
        // Restores the registers saved on entry, then releases the 112-byte frame.
        c.RA = mem.ReadU32((uint)(int)(c.SP + 108));
        c.FP = mem.ReadU32((uint)(int)(c.SP + 104));
        c.S7 = mem.ReadU32((uint)(int)(c.SP + 100));
        c.S6 = mem.ReadU32((uint)(int)(c.SP + 96));
        c.S5 = mem.ReadU32((uint)(int)(c.SP + 92));
        c.S4 = mem.ReadU32((uint)(int)(c.SP + 88));
        c.S3 = mem.ReadU32((uint)(int)(c.SP + 84));
        c.S2 = mem.ReadU32((uint)(int)(c.SP + 80));
        c.S1 = mem.ReadU32((uint)(int)(c.SP + 76));
        c.S0 = mem.ReadU32((uint)(int)(c.SP + 72));
        c.SP += 112;
        return;
    }
}
