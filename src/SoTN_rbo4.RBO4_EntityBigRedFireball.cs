/*
 * Runs a fireball entity on each call and splits a textured quad into smaller quads.
 * RBO4_EntityBigRedFireball takes an entity pointer in A0. When the halfword at +0x2C is zero it
 * sets up the entity and derives a velocity from an angle at +0x80 and a speed byte at +0x85 using
 * rsin and rcos. On every call it may shrink that velocity, calls func_8019C5D8, animates the
 * entity and destroys it when animation returns zero. func_801A1404_rbo4 turns four vertex
 * pointers and a template primitive into a 3x3 grid with averaged coordinates and UVs, then
 * projects each of the four sub-quads with RotTransPers4 and either recurses with a smaller depth
 * or copies the sub-quad into the next node of an output chain.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityBigRedFireball(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 0x20-byte frame and saves S1, RA and S0; the restores at the end must use the
        // same offsets (0x14, 0x18, 0x10).
        c.SP = c.SP - 0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        // S1 keeps the entity pointer for the whole method, so A0 can be reused for call
        // arguments.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        // A zero halfword at +0x2C selects the setup branch; otherwise only the per-call part
        // below runs.
        c.V0 = (uint)a.ReadU16(c.S1 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x8018_0000;
            c.A0 = c.A0 + 0x478;
            c.RA = 0x801A_1260;
            // Initialization runs first, so the field writes that follow replace anything it may
            // have stored at those offsets.
            RBO4_InitializeEntity(c, m);
            c.V1 = (uint)(byte)a.ReadU8(c.S1 + 0x18);
            c.V0 = 0x2;
            a.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x81B6;
            a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            c.V0 = 0x70;
            a.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            c.V0 = 0xC0;
            a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = (uint)(byte)a.ReadU8(c.S1 + 0x19);
            // The flag bytes at +0x18 and +0x19 are merged with OR, so bits already set there
            // survive.
            c.V1 = c.V1 | 0x30;
            a.WriteU8(c.S1 + 0x18, (byte)c.V1);
            c.V1 = (uint)(byte)a.ReadU8(c.S1 + 0x84);
            c.V0 = c.V0 | 0xC;
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x1;
            // Mode byte +0x84 picks the adjustment: 1 may lower the speed byte and turn the angle,
            // 2 offsets the angle by speed, and any other value leaves both alone.
            if (c.V1 == c.V0) {
                c.V0 = 0x2;
                c.V0 = (uint)(byte)a.ReadU8(c.S1 + 0x85);
                c.V0 = c.V0 < 0x4 ? 1u : 0u;
                // This is the upper half of the 0x2AAAAAAB multiplier used below. The lower half
                // is ORed in after the branch, so every path must set this half first.
                c.A0 = 0x2AAA_0000;
                // For a speed of 4 or more, the speed drops by 3 and the angle turns by 0x800.
                // Adding 0xFD and truncating to a byte subtracts 3: 5 becomes 0x102, which is
                // stored as 2.
                if (c.V0 == 0) {
                    c.V0 = (uint)(byte)a.ReadU8(c.S1 + 0x85);
                    c.V1 = (uint)a.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 + 0xFD;
                    c.V1 = c.V1 - 0x800;
                    a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                    a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                }
            } else {
                c.V0 = 0x2;
                c.A0 = 0x2AAA_0000;
                // The angle grows by speed*192. With +0x85 = 2: (2<<1)+2 = 6, and shifting left by
                // 6 gives 384 (0x180).
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(byte)a.ReadU8(c.S1 + 0x85);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = (uint)a.ReadU16(c.S1 + 0x80);
                    c.V1 = c.V1 << 6;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                }
            }
            // The magnitude is speed*320 divided by 24. Keeping HI of the product with 0x2AAAAAAB
            // divides by 6, the >>2 divides by 4 more, and subtracting the sign bit rounds
            // negatives toward zero. For speed 3: 960 gives HI 160, so the result is 40.
            c.V0 = (uint)(byte)a.ReadU8(c.S1 + 0x85);
            c.A0 = c.A0 | 0xAAAB;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            long speed = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)speed;
            c.HI = (uint)(speed >> 32);
            c.V0 = (uint)a.ReadU16(c.S1 + 0x80);
            // The angle is wrapped to 12 bits and copied into +0x1E, then sign-extended for rsin;
            // after the mask it is never negative.
            c.V0 = c.V0 & 0xFFF;
            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            c.V1 = (uint)((int)c.V1 >> 31);
            a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            // S0 holds the magnitude across both the rsin and rcos calls.
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 0x801A_134C;
            SoTN_main.rsin(c, m);
            long velX = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)velX;
            c.HI = (uint)(velX >> 32);
            // The angle is reloaded from memory for rcos instead of reusing A0 after the rsin
            // call.
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x80);
            c.V0 = c.LO;
            // The horizontal component is magnitude times sine, keeping the low 32 bits of the
            // product, stored as a word at +0x8.
            a.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801A_1360;
            SoTN_main.rcos(c, m);
            long velY = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)velY;
            c.HI = (uint)(velY >> 32);
            c.V0 = c.LO;
            // The vertical component uses cosine and is negated, so a positive cosine gives a
            // negative word at +0xC.
            c.V0 = 0 - c.V0;
            a.WriteU32(c.S1 + 0xC, c.V0);
        }
        // Once the halfword at +0x50 reaches 13, each call scales both velocity words by 3/4. It
        // divides by 4 rounding toward zero (adding 3 before the arithmetic shift when negative),
        // then multiplies by 3. Example: -10 gives -7>>2 = -2, then -6; 10 gives 2, then 6.
        c.V0 = (uint)a.ReadU16(c.S1 + 0x50);
        c.V0 = c.V0 < 0xD ? 1u : 0u;
        if (c.V0 == 0) {
            c.V1 = a.ReadU32(c.S1 + 0x8);
            if ((int)c.V1 < 0) {
                c.V1 = c.V1 + 0x3;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = a.ReadU32(c.S1 + 0xC);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 0x8, c.V0);
            if ((int)c.A0 < 0) {
                c.A0 = c.A0 + 0x3;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 0xC, c.V0);
        }
        // RA is loaded with the resume address before each call, since the callee may save it.
        c.RA = 0x801A_13CC;
        func_8019C5D8(c, m);
        c.A0 = 0x8018_0000;
        c.A0 = c.A0 + 0x10B8;
        c.A1 = c.S1;
        c.RA = 0x801A_13DC;
        // AnimateEntity receives a table address in A0 and the entity in A1. A zero result in V0
        // destroys the entity, and no entity field is touched after that.
        RBO4_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 0x801A_13EC;
            DestroyEntity_rbo4(c, m);
        }
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1404_rbo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 0x80-byte frame. The caller's extra arguments sit just above it, so SP+0x90,
        // +0x98 and +0x9C are the caller's SP+0x10, +0x18 and +0x1C: T5 is the template primitive,
        // T3 the current output node and T4 the workspace. The depth at SP+0x94 is read later.
        c.SP = c.SP - 0x80;
        c.T0 = c.A0;
        c.T3 = a.ReadU32(c.SP + 0x98);
        c.T4 = a.ReadU32(c.SP + 0x9C);
        c.T5 = a.ReadU32(c.SP + 0x90);
        c.T1 = c.A1;
        a.WriteU32(c.SP + 0x7C, c.RA);
        a.WriteU32(c.SP + 0x78, c.FP);
        a.WriteU32(c.SP + 0x74, c.S7);
        a.WriteU32(c.SP + 0x70, c.S6);
        a.WriteU32(c.SP + 0x6C, c.S5);
        a.WriteU32(c.SP + 0x68, c.S4);
        a.WriteU32(c.SP + 0x64, c.S3);
        a.WriteU32(c.SP + 0x60, c.S2);
        a.WriteU32(c.SP + 0x5C, c.S1);
        a.WriteU32(c.SP + 0x58, c.S0);
        // With no output node there is nothing to fill, so the method returns 0 at once.
        if (c.T3 == 0) goto L_801A1908;
        // Each level uses 0x90 bytes of workspace: a 0x34-byte primitive at T2, a 3x3 grid of
        // 8-byte vertices at S5 (T2+0x34), and a 3x3 grid of 2-byte UV pairs at S6 (T2+0x7C). T4
        // then moves to T2+0x90 for the next level.
        c.T2 = c.T4;
        c.T4 = c.T4 + 0x34;
        c.S5 = c.T4;
        c.T4 = c.T4 + 0x48;
        // Copies the four corner vertices, 8 bytes each, into grid slots 0, 2, 6 and 8. The
        // left/right word pairs allow unaligned source pointers.
        c.V0 = a.ReadWordLeft(c.V0, c.T0 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.T0 + 0x0);
        c.V1 = a.ReadWordLeft(c.V1, c.T0 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.T0 + 0x4);
        a.WriteWordLeft(c.S5 + 0x3, c.V0);
        a.WriteWordRight(c.S5 + 0x0, c.V0);
        a.WriteWordLeft(c.S5 + 0x7, c.V1);
        a.WriteWordRight(c.S5 + 0x4, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.T1 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.T1 + 0x0);
        c.V1 = a.ReadWordLeft(c.V1, c.T1 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.T1 + 0x4);
        a.WriteWordLeft(c.S5 + 0x13, c.V0);
        a.WriteWordRight(c.S5 + 0x10, c.V0);
        a.WriteWordLeft(c.S5 + 0x17, c.V1);
        a.WriteWordRight(c.S5 + 0x14, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A2 + 0x0);
        c.V1 = a.ReadWordLeft(c.V1, c.A2 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.A2 + 0x4);
        a.WriteWordLeft(c.S5 + 0x33, c.V0);
        a.WriteWordRight(c.S5 + 0x30, c.V0);
        a.WriteWordLeft(c.S5 + 0x37, c.V1);
        a.WriteWordRight(c.S5 + 0x34, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A3 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A3 + 0x0);
        c.V1 = a.ReadWordLeft(c.V1, c.A3 + 0x7);
        c.V1 = a.ReadWordRight(c.V1, c.A3 + 0x4);
        a.WriteWordLeft(c.S5 + 0x43, c.V0);
        a.WriteWordRight(c.S5 + 0x40, c.V0);
        a.WriteWordLeft(c.S5 + 0x47, c.V1);
        a.WriteWordRight(c.S5 + 0x44, c.V1);
        c.S6 = c.T4;
        c.T4 = c.T4 + 0x14;
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 0x30;
        // Each missing slot is the rounded average (a+b+1)>>1 of two neighbours, per component.
        // Slot 1 comes from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, slot 5 from 2 and
        // 8, and centre slot 4 from 3 and 5, so slot 4 must be computed last. Example: x values 10
        // and 15 give 13.
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x0);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x10);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x12);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x2);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x8, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x4);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x14);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.S5 + 0xA, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x30);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x40);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0xC, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x32);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x42);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.S5 + 0x38, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x34);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x44);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x3A, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x30);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.S5 + 0x3C, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x2);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x32);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x18, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x4);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x34);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.S5 + 0x1A, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x1C, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x10);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x40);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x42);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x12);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x28, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x14);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x44);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.S5 + 0x2A, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x18);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x28);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x2C, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x2A);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x1A);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU16(c.S5 + 0x20, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 0x2C);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x1;
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x1C);
        c.A0 = (uint)((int)(c.A0) >> 1);
        a.WriteU16(c.S5 + 0x22, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU16(c.S5 + 0x24, (ushort)c.V0);
        // Corner UV pairs are read from the template at +0xC, +0x18, +0x24 and +0x30 and stored in
        // UV slots 0, 2, 6 and 8.
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0xC);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0xD);
        a.WriteU8(c.S6 + 0x0, (byte)c.V0);
        a.WriteU8(c.S6 + 0x1, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0x18);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0x19);
        a.WriteU8(c.S6 + 0x4, (byte)c.V0);
        a.WriteU8(c.S6 + 0x5, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0x24);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0x25);
        a.WriteU8(c.S6 + 0xC, (byte)c.V0);
        a.WriteU8(c.S6 + 0xD, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 0x30);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 0x31);
        a.WriteU8(c.S6 + 0x10, (byte)c.V0);
        a.WriteU8(c.S6 + 0x11, (byte)c.V1);
        // UV midpoints use the same slot order and rounding, working on unsigned bytes.
        c.V0 = (uint)(byte)a.ReadU8(c.S6 + 0x0);
        c.V1 = (uint)(byte)a.ReadU8(c.S6 + 0x4);
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0x5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = (uint)(byte)a.ReadU8(c.S6 + 0x1);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU8(c.S6 + 0x2, (byte)c.V0);
        c.V0 = (uint)(byte)a.ReadU8(c.S6 + 0xC);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0x10);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU8(c.S6 + 0x3, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU8(c.S6 + 0xE, (byte)c.V0);
        c.V0 = (uint)(byte)a.ReadU8(c.S6 + 0xD);
        c.V1 = (uint)(byte)a.ReadU8(c.S6 + 0x11);
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0xC);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = (uint)(byte)a.ReadU8(c.S6 + 0x0);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU8(c.S6 + 0xF, (byte)c.V0);
        c.V0 = (uint)(byte)a.ReadU8(c.S6 + 0x1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0xD);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU8(c.S6 + 0x6, (byte)c.V1);
        c.V1 = (uint)(byte)a.ReadU8(c.S6 + 0x4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0x10);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU8(c.S6 + 0x7, (byte)c.V0);
        c.V0 = (uint)(byte)a.ReadU8(c.S6 + 0x5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0x11);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU8(c.S6 + 0xA, (byte)c.V1);
        c.V1 = (uint)(byte)a.ReadU8(c.S6 + 0x6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0xA);
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU8(c.S6 + 0xB, (byte)c.V0);
        c.V0 = (uint)(byte)a.ReadU8(c.S6 + 0x7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)(byte)a.ReadU8(c.S6 + 0xB);
        c.V1 = (uint)((int)(c.V1) >> 1);
        a.WriteU8(c.S6 + 0x8, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)(c.V0) >> 1);
        a.WriteU8(c.S6 + 0x9, (byte)c.V0);
        // Copies the 0x34-byte template into T2: 16-byte blocks until A2 reaches T5+0x30, then one
        // final word.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2 + 0x0);
            c.V1 = a.ReadU32(c.A2 + 0x4);
            c.A0 = a.ReadU32(c.A2 + 0x8);
            c.A1 = a.ReadU32(c.A2 + 0xC);
            a.WriteU32(c.A3 + 0x0, c.V0);
            a.WriteU32(c.A3 + 0x4, c.V1);
            a.WriteU32(c.A3 + 0x8, c.A0);
            a.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 0x10;
        } while (true);
        c.A3 = c.A3 + 0x10;
        c.V0 = a.ReadU32(c.A2 + 0x0);
        a.WriteU32(c.A3 + 0x0, c.V0);
        // S4 walks a table holding four 16-bit grid indices per sub-quad, 8 bytes per entry.
        // SP+0x30 counts the four sub-quads, and SP+0x38 marks where the emit copy from T2 stops
        // before its final word.
        c.S4 = 0x8018_0000;
        c.S4 = c.S4 + 0x1228;
        a.WriteU32(c.SP + 0x30, 0u);
        c.T6 = c.T2 + 0x30;
        a.WriteU32(c.SP + 0x38, c.T6);
        L_801A1788:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.S0 = (uint)(short)a.ReadU16(c.S4 + 0x0);
        c.S4 = c.S4 + 0x2;
        c.S1 = (uint)(short)a.ReadU16(c.S4 + 0x0);
        c.S4 = c.S4 + 0x2;
        c.S2 = (uint)(short)a.ReadU16(c.S4 + 0x0);
        c.S4 = c.S4 + 0x2;
        c.S3 = (uint)(short)a.ReadU16(c.S4 + 0x0);
        c.S4 = c.S4 + 0x2;
        // These are the stack arguments for RotTransPers4: four output positions inside the
        // primitive at T2+0x8, +0x14, +0x20 and +0x2C, plus two scratch words at SP+0x28 and
        // SP+0x2C.
        c.V0 = c.T2 + 0x8;
        a.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = c.T2 + 0x14;
        a.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = c.T2 + 0x20;
        a.WriteU32(c.SP + 0x18, c.V0);
        c.V0 = c.T2 + 0x2C;
        a.WriteU32(c.SP + 0x1C, c.V0);
        c.V0 = c.SP + 0x28;
        a.WriteU32(c.SP + 0x20, c.V0);
        c.V0 = c.SP + 0x2C;
        a.WriteU32(c.SP + 0x24, c.V0);
        // T2, T3 and T4 are saved to the stack and reloaded after the call instead of being relied
        // on to survive it.
        a.WriteU32(c.SP + 0x48, c.T2);
        a.WriteU32(c.SP + 0x4C, c.T3);
        a.WriteU32(c.SP + 0x50, c.T4);
        // Multiplying an index by 8 turns a grid slot into a vertex pointer; indices are read as
        // signed halfwords.
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;
        a.WriteU32(c.SP + 0x40, c.T0);
        a.WriteU32(c.SP + 0x44, c.T1);
        c.RA = 0x801A_1868;
        SoTN_main.RotTransPers4(c, m);
        // Multiplying an index by 2 selects the matching UV pair, which is copied into the
        // primitive's four UV slots.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = a.ReadU32(c.SP + 0x48);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)a.ReadU8(c.S0 + 0x0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 0x1);
        a.WriteU8(c.T2 + 0xC, (byte)c.V1);
        a.WriteU8(c.T2 + 0xD, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S1 + 0x0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 0x1);
        a.WriteU8(c.T2 + 0x18, (byte)c.V1);
        a.WriteU8(c.T2 + 0x19, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S2 + 0x0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 0x1);
        a.WriteU8(c.T2 + 0x24, (byte)c.V1);
        a.WriteU8(c.T2 + 0x25, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S3 + 0x0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 0x1);
        a.WriteU8(c.T2 + 0x30, (byte)c.V1);
        a.WriteU8(c.T2 + 0x31, (byte)c.A0);
        // The RotTransPers4 result is kept in V1; at depth 1, a zero or negative value skips
        // emitting this sub-quad.
        c.V1 = c.V0;
        c.V0 = 0x1;
        c.T0 = a.ReadU32(c.SP + 0x40);
        c.T1 = a.ReadU32(c.SP + 0x44);
        c.T3 = a.ReadU32(c.SP + 0x4C);
        c.T6 = a.ReadU32(c.SP + 0x94);
        c.T4 = a.ReadU32(c.SP + 0x50);
        c.A0 = c.T1;
        // Depth 1 emits the sub-quad; any other depth recurses.
        if (c.T6 != c.V0) goto L_801A1910;
        c.A3 = c.T3;
        if ((int)(c.V1) <= 0) goto L_801A19DC;
        // The output node's first word is read before the 0x34-byte copy and written back after
        // it, so it still links to the next node. That next node then becomes the current one.
        c.T0 = a.ReadU32(c.T3 + 0x0);
        c.A2 = c.T2;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2 + 0x0);
            c.V1 = a.ReadU32(c.A2 + 0x4);
            c.A0 = a.ReadU32(c.A2 + 0x8);
            c.A1 = a.ReadU32(c.A2 + 0xC);
            a.WriteU32(c.A3 + 0x0, c.V0);
            a.WriteU32(c.A3 + 0x4, c.V1);
            a.WriteU32(c.A3 + 0x8, c.A0);
            a.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            c.T6 = a.ReadU32(c.SP + 0x38);
            if (c.A2 == c.T6) break;
            c.A3 = c.A3 + 0x10;
        } while (true);
        c.A3 = c.A3 + 0x10;
        c.V0 = a.ReadU32(c.A2 + 0x0);
        a.WriteU32(c.A3 + 0x0, c.V0);
        a.WriteU32(c.T3 + 0x0, c.T0);
        c.T3 = c.T0;
        // A null next node ends the whole method with 0, even if sub-quads remain.
        if (c.T3 != 0) goto L_801A19DC;
        L_801A1908:
        c.V0 = 0;
        goto L_801A1A18;
        L_801A1910:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = a.ReadU32(c.SP + 0x94);
        c.A3 = c.S7;
        a.WriteU32(c.SP + 0x10, c.T2);
        a.WriteU32(c.SP + 0x18, c.T3);
        a.WriteU32(c.SP + 0x1C, c.T4);
        a.WriteU32(c.SP + 0x48, c.T2);
        a.WriteU32(c.SP + 0x50, c.T4);
        c.V0 = c.T6 - 0x1;
        a.WriteU32(c.SP + 0x14, c.V0);
        c.RA = 0x801A_1988;
        // Dispatches to 0x801A1404, the address in this method's name. The returned V0, the next
        // unused node, replaces T3.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A_1404);
        c.T3 = c.V0;
        c.T4 = a.ReadU32(c.SP + 0x50);
        c.T2 = a.ReadU32(c.SP + 0x48);
        L_801A19DC:
        c.T6 = a.ReadU32(c.SP + 0x30);
        c.T6 = c.T6 + 0x1;
        c.V0 = ((int)(c.T6) < 0x4) ? 1u : 0u;
        a.WriteU32(c.SP + 0x30, c.T6);
        if (c.V0 != 0) goto L_801A1788;
        // After all four sub-quads, the method returns the next unused output node.
        c.V0 = c.T3;
        L_801A1A18:
        c.RA = a.ReadU32(c.SP + 0x7C);
        c.FP = a.ReadU32(c.SP + 0x78);
        c.S7 = a.ReadU32(c.SP + 0x74);
        c.S6 = a.ReadU32(c.SP + 0x70);
        c.S5 = a.ReadU32(c.SP + 0x6C);
        c.S4 = a.ReadU32(c.SP + 0x68);
        c.S3 = a.ReadU32(c.SP + 0x64);
        c.S2 = a.ReadU32(c.SP + 0x60);
        c.S1 = a.ReadU32(c.SP + 0x5C);
        c.S0 = a.ReadU32(c.SP + 0x58);
        c.SP = c.SP + 0x80;
    }
}
