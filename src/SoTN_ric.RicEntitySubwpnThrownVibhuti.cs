/*
 * Updates an entity through two call-driven steps and dims colour bytes, working on a CpuContext
 * register set and the memory behind IMemory. Arguments arrive in A0/A1 and results leave in V0.
 * The entity update switches on a step halfword at entity+0x2C. Step 0 gets an index, seeds a
 * linked list of 0x34-byte nodes with random velocities and sets the step to 1. Step 1 moves the
 * nodes each call until a countdown runs out. Other code is reached through Dispatcher.Call on
 * function pointers read from fixed addresses, or through direct static calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric {
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S3 for the whole call. RA and S0–S6 are
    /// spilled to a 0x58-byte frame and restored at label00_2, which every path reaches. Step
    /// values other than 0 and 1 just return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnThrownVibhuti(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP -= 0x58;
        p.WriteU32(c.SP+0x44, c.S3);
        c.S3 = c.A0 & 0xFFFFFFFF;
        p.WriteU32(c.SP+0x54, c.RA);
        p.WriteU32(c.SP+0x50, c.S6);
        p.WriteU32(c.SP+0x4C, c.S5);
        p.WriteU32(c.SP+0x48, c.S4);
        p.WriteU32(c.SP+0x40, c.S2);
        p.WriteU32(c.SP+0x3C, c.S1);
        p.WriteU32(c.SP+0x38, c.S0);
        c.V1 = p.ReadU16(c.S3+0x2C);
        if (c.V1 == 0) {
            c.V0 = 1;
            goto label00_0;
        }
        c.V0 = 1;
        if (c.V1 == c.V0) {
            goto label00_1;
        }
        goto label00_2;

        label00_0:
        c.A0 = 17;
        // Calls through the word at 0x80040000-0x3820 with A0=17 and A1=13. The low 16 bits of the
        // result are sign-extended, so a returned 0xFFFF equals -1; that stores -1 at entity+0x64
        // and destroys the entity.
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3820);
        c.A1 = 13;
        c.RA = 0x8016C21C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1) {
            p.WriteU32(c.S3+0x64, c.V0);
            goto label00_3;
        }
        p.WriteU32(c.S3+0x64, c.V0);
        c.A0 = c.S3;
        c.V0 = 0x08800000;
        p.WriteU32(c.S3+0x34, c.V0);
        c.V0 = 8;
        p.WriteU16(c.S3+0xB0, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x8016C248;
        Recompiled.SoTN_ric.RicSetSubweaponParams(c, m);
        c.V0 = 4;
        p.WriteU8(c.S3+0x47, (byte)(c.V0 & 0xFF));
        p.WriteU8(c.S3+0x46, (byte)(c.V0 & 0xFF));
        c.V0 = 0x80;
        p.WriteU16(c.S3+0x7C, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU16(c.S3+0x6);
        c.V1 = p.ReadU32(c.S3+0x64);
        c.V0 = (uint)((int)c.V0 - 0xF);
        p.WriteU16(c.S3+0x6, (ushort)(c.V0 & 0xFFFF));
        // entity+0x64 indexes a table of 0x34-byte nodes at 0x80086FEC: index*3, *4, +index, *4
        // gives index*52. For example, index 2 gives 0x68, so the node is at 0x80087054.
        c.V0 = c.V1 << 1;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.A0 = 0x80070000;
        // X at entity+0x2 moves by 0xD: subtracted when the halfword at 0x800733EC is nonzero,
        // added when it is zero. Both branches compute the same S2.
        c.A0 = p.ReadU16(c.A0 + 0x33EC);
        if (c.A0 == 0) {
            goto label00_4;
        }
        c.S2 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = p.ReadU16(c.S3+0x2);
        c.V0 = (uint)((int)c.V0 - 0xD);
        goto label00_5;

        label00_4:
        c.S2 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = p.ReadU16(c.S3+0x2);
        c.V0 = (uint)((int)c.V0 + 0xD);

        label00_5:
        p.WriteU16(c.S3+0x2, (ushort)(c.V0 & 0xFFFF));
        // S6/S5 hold the adjusted entity X/Y, so every node starts at one point. S4=2 goes to the
        // first node's +0x32 here and to each following node at the loop bottom.
        c.S4 = 2;
        c.S6 = p.ReadU16(c.S3+0x2);
        c.S5 = p.ReadU16(c.S3+0x6);
        p.WriteU16(c.S2+0x32, (ushort)(c.S4 & 0xFFFF));

        label00_6:
        Interrupts.Poll(c, m);
        // Walks the list by the link word at node+0. A node with a nonzero link gets full setup;
        // the first node whose link is zero is the tail, handled at label00_7. Every node, tail
        // included, gets (halfword at 0x800733FC) - 1 at +0x26.
        c.V0 = 0x80070000;
        c.V0 = p.ReadU16(c.V0 + 0x33FC);
        c.V1 = p.ReadU32(c.S2+0x0);
        c.V0 = (uint)((int)c.V0 - 1);
        if (c.V1 == 0) {
            p.WriteU16(c.S2+0x26, (ushort)(c.V0 & 0xFFFF));
            goto label00_7;
        }
        p.WriteU16(c.S2+0x26, (ushort)(c.V0 & 0xFFFF));
        p.WriteU16(c.S2+0x12, (ushort)(c.S6 & 0xFFFF));
        p.WriteU16(c.S2+0x16, (ushort)(c.S5 & 0xFFFF));
        p.WriteU16(c.S2+0x14, (ushort)0);
        // The code treats halfwords +0x12/+0x16 as the integer parts of the 32-bit positions at
        // +0x10/+0x14.
        p.WriteU16(c.S2+0x10, (ushort)0);
        c.RA = 0x8016C310;
        SoTN_main.rand(c, m);
        // S0 = (rand & 0xFF) + 0x100 gives an angle argument in 0x100..0x1FF for rcos/rsin. S1 =
        // (rand & 0xFF) + 0x80 gives a magnitude in 0x80..0x17F.
        c.S0 = c.V0 & 0xFF;
        c.S0 += 0x100;
        c.RA = 0x8016C31C;
        SoTN_main.rand(c, m);
        c.A0 = c.S0 & 0xFFFFFFFF;
        c.S1 = c.V0 & 0xFF;
        c.S1 += 0x80;
        c.RA = 0x8016C32C;
        SoTN_main.rcos(c, m);
        // X velocity = ((rcos(S0) << 4) * S1 >> 9) + 0x8000, later scaled by 3/2. For example, if
        // rcos gave 0x800 and S1 = 0x80: 0x8000*0x80 = 0x400000, >>9 = 0x2000, +0x8000 = 0xA000,
        // then 0xA000*3>>1 = 0xF000 at +0x18.
        c.V0 = c.V0 << 4;
        long t0 = (long)(int)c.V0 * (long)(int)c.S1;
        c.LO = (uint)(t0 & 0xFFFFFFFF);
        c.HI = (uint)((t0 >> 32) & 0xFFFFFFFF);
        c.A0 = c.S0 & 0xFFFFFFFF;
        c.V1 = 0x8000;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 9);
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        p.WriteU32(c.S2+0x18, c.V0);
        c.RA = 0x8016C350;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 4;
        long t1 = (long)(int)c.V0 * (long)(int)c.S1;
        c.LO = (uint)(t1 & 0xFFFFFFFF);
        c.HI = (uint)((t1 >> 32) & 0xFFFFFFFF);
        c.V1 = p.ReadU32(c.S2+0x18);
        c.V0 = c.V1 << 1;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V1 = (uint)((int)c.V0 >> 1);
        p.WriteU32(c.S2+0x18, c.V1);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 9);
        // Y velocity at +0x1C is the negated (rsin(S0)<<4)*S1>>9, so its sign is opposite to
        // rsin's.
        c.V0 = (uint)(0 - c.V0);
        p.WriteU32(c.S2+0x1C, c.V0);
        // A nonzero halfword at entity+0x14 negates the stored X velocity; on the zero path +0x18
        // keeps its computed value.
        c.V0 = p.ReadU16(c.S3+0x14);
        if (c.V0 == 0) {
            goto label00_8;
        }
        c.V0 = (uint)(0 - c.V1);
        p.WriteU32(c.S2+0x18, c.V0);
        goto label00_9;

        label00_8:
        c.V0 = (uint)(0 - c.V1);

        label00_9:
        c.V1 = p.ReadU16(c.S2+0x16);
        c.V0 = 1;
        // +0x24 = 1 marks the node as moving; step 1 runs its motion only while this stays
        // nonzero. Y is reduced by 4 before its copy goes to +0xA.
        p.WriteU16(c.S2+0x24, (ushort)(c.V0 & 0xFFFF));
        c.V1 = (uint)((int)c.V1 - 4);
        p.WriteU16(c.S2+0x16, (ushort)(c.V1 & 0xFFFF));
        c.V1 = p.ReadU16(c.S2+0x12);
        c.A0 = p.ReadU16(c.S2+0x16);
        c.V0 = 0xFF;
        p.WriteU8(c.S2+0x4, (byte)(c.V0 & 0xFF));
        p.WriteU8(c.S2+0x5, (byte)(c.V0 & 0xFF));
        p.WriteU8(c.S2+0x6, (byte)(c.V0 & 0xFF));
        p.WriteU8(c.S2+0xC, (byte)(c.S4 & 0xFF));
        p.WriteU8(c.S2+0xD, (byte)(c.S4 & 0xFF));
        p.WriteU16(c.S2+0x8, (ushort)(c.V1 & 0xFFFF));
        p.WriteU16(c.S2+0xA, (ushort)(c.A0 & 0xFFFF));
        c.S2 = p.ReadU32(c.S2+0x0);
        p.WriteU16(c.S2+0x32, (ushort)(c.S4 & 0xFFFF));
        goto label00_6;

        label00_7:
        Interrupts.Poll(c, m);
        // The tail gets no setup: +0xC and the +0x8/+0xA copy are cleared and bit 3 of +0x32 is
        // removed. Then a call goes through the word at 0x80040000-0x3824 with A0=0x60C, and the
        // step becomes 1.
        c.V0 = p.ReadU16(c.S2+0x32);
        p.WriteU8(c.S2+0xC, (byte)0);
        p.WriteU16(c.S2+0x8, (ushort)0);
        p.WriteU16(c.S2+0xA, (ushort)0);
        c.V0 = c.V0 & 0xFFF7;
        p.WriteU16(c.S2+0x32, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x60C;
        c.RA = 0x8016C3F0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU16(c.S3+0x2C);
        c.V0 = (uint)((int)c.V0 + 1);
        p.WriteU16(c.S3+0x2C, (ushort)(c.V0 & 0xFFFF));
        goto label00_2;

        // S1 is the X offset for the horizontal probe: -2 when entity+0x14 is nonzero, else 2.
        label00_1:
        c.V0 = p.ReadU16(c.S3+0x14);
        if (c.V0 == 0) {
            goto label00_10;
        }
        c.S1 = 2;
        c.S1 = 4294967294;
        goto label00_11;

        label00_10:
        c.S1 = 2;

        // The countdown at entity+0x7C starts at 0x80. The 128th step-1 call brings it to zero and
        // destroys the entity without touching the nodes, so 127 calls run the node loop. S0
        // counts nodes from 0.
        label00_11:
        c.V0 = p.ReadU16(c.S3+0x7C);
        c.V0 = (uint)((int)c.V0 - 1);
        p.WriteU16(c.S3+0x7C, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        if (c.V0 == 0) {
            c.S0 = 0;
            goto label00_3;
        }
        c.S0 = 0;

        c.V0 = p.ReadU32(c.S3+0x64);
        c.V1 = c.V0 << 1;
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        c.V1 = c.V1 << 2;
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.S2 = (uint)((int)c.V1 + (int)c.V0);

        // Integer X/Y are reloaded from the +0x8/+0xA copy saved on the previous pass. Nodes with
        // +0x24 cleared skip motion.
        label00_15:
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU32(c.S2+0x0);
        if (c.V0 == 0) {
            goto label00_14;
        }
        c.V0 = p.ReadU16(c.S2+0x8);
        c.V1 = p.ReadU16(c.S2+0xA);
        c.A0 = (uint)(short)p.ReadU16(c.S2+0x24);
        p.WriteU16(c.S2+0x12, (ushort)(c.V0 & 0xFFFF));
        if (c.A0 == 0) {
            p.WriteU16(c.S2+0x16, (ushort)(c.V1 & 0xFFFF));
            goto label00_16;
        }
        p.WriteU16(c.S2+0x16, (ushort)(c.V1 & 0xFFFF));
        // With a nonzero X velocity, the velocity is added to the 32-bit X. A probe is then called
        // through the word at 0x80040000-0x3844 with A0 = X + S1, A1 = Y, A2 = a result buffer at
        // SP+0x10 and A3 = 0. Bit 1 of the first result word zeroes the X velocity.
        c.V1 = p.ReadU32(c.S2+0x18);
        if (c.V1 == 0) {
            c.A2 = c.SP+0x10;
            goto label00_17;
        }
        c.A2 = c.SP+0x10;
        c.A3 = 0;
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = p.ReadU32(c.S2+0x10);
        c.A1 = (uint)(short)p.ReadU16(c.S2+0x16);
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        p.WriteU32(c.S2+0x10, c.V0);
        c.V0 = (uint)(short)p.ReadU16(c.S2+0x12);
        c.V1 = 0x80040000;
        c.V1 = p.ReadU32(c.V1 - 0x3844);
        c.A0 = (uint)((int)c.V0 + (int)c.A0);
        c.RA = 0x8016C4F4;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = p.ReadU32(c.SP+0x10);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            goto label00_17;
        }
        p.WriteU32(c.S2+0x18, 0);

        // Y gains the Y velocity, then the velocity grows by 0x1800 and is capped at 0x40000. For
        // example, 0x3F000 + 0x1800 = 0x40800 is clamped to 0x40000.
        label00_17:
        c.V0 = p.ReadU32(c.S2+0x14);
        c.A0 = p.ReadU32(c.S2+0x1C);
        c.V1 = p.ReadU32(c.S2+0x1C);
        c.V0 = (uint)((int)c.V0 + (int)c.A0);
        c.V1 = (uint)((int)c.V1 + 0x1800);
        p.WriteU32(c.S2+0x14, c.V0);
        c.V0 = 0x40000;
        p.WriteU32(c.S2+0x1C, c.V1);
        c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V1 == 0) {
            goto label00_18;
        }
        p.WriteU32(c.S2+0x1C, c.V0);

        // Only a positive Y velocity gets the second probe, at the node's own X/Y. Bit 0 of the
        // result stops the node: +0x24 = 0 and bytes +0xC/+0xD = 3.
        label00_18:
        c.V0 = p.ReadU32(c.S2+0x1C);
        if ((int)c.V0 <= 0) {
            c.A2 = c.SP+0x10;
            goto label00_16;
        }
        c.A2 = c.SP+0x10;
        c.A0 = (uint)(short)p.ReadU16(c.S2+0x12);
        c.A1 = (uint)(short)p.ReadU16(c.S2+0x16);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3844);
        c.A3 = 0;
        c.RA = 0x8016C568;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP+0x10);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto label00_16;
        }
        // Multiplying by 0x55555556, taking HI and subtracting S0's sign bit gives S0/3 truncated,
        // so the next steps yield S0 % 3. For example, S0 = 5 gives HI = 1 and 5 - 3 = 2. Y
        // becomes Y + the halfword at SP+0x28 (inside the probe's buffer) - 1 - S0 % 3.
        c.V0 = 0x55550000;
        c.V0 = c.V0 | 0x5556;
        long t2 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)(t2 & 0xFFFFFFFF);
        c.HI = (uint)((t2 >> 32) & 0xFFFFFFFF);
        c.A0 = p.ReadU16(c.S2+0x16);
        p.WriteU16(c.S2+0x24, (ushort)0);
        c.V1 = p.ReadU16(c.SP+0x28);
        c.V0 = 3;
        p.WriteU8(c.S2+0xD, (byte)(c.V0 & 0xFF));
        p.WriteU8(c.S2+0xC, (byte)(c.V0 & 0xFF));
        c.V0 = (uint)((int)c.S0 >> 31);
        c.A0 = (uint)((int)c.A0 + (int)c.V1);
        c.A0 = (uint)((int)c.A0 - 1);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 - (int)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = (uint)((int)c.S0 - (int)c.V0);
        c.A0 = (uint)((int)c.A0 - (int)c.V0);
        p.WriteU16(c.S2+0x16, (ushort)(c.A0 & 0xFFFF));

        // Only the node whose index equals countdown & 7 is copied into the entity, so countdown
        // 0x7D selects node 5. Bit 3 of node +0x32 sets entity bytes +0x46/+0x47 to 0 or 4. Entity
        // +0x12 becomes 0 while the node moves and 0xFFFA (-6) once it has stopped.
        label00_16:
        c.V0 = p.ReadU16(c.S3+0x7C);
        c.V0 = c.V0 & 7;
        if (c.V0 != c.S0) {
            goto label00_24;
        }
        c.V0 = p.ReadU16(c.S2+0x12);
        p.WriteU16(c.S3+0x2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU16(c.S2+0x16);
        p.WriteU16(c.S3+0x6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = p.ReadU16(c.S2+0x32);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0) {
            goto label00_21;
        }
        p.WriteU8(c.S3+0x47, (byte)0);
        p.WriteU8(c.S3+0x46, (byte)0);
        goto label00_22;

        label00_21:
        c.V0 = 4;
        p.WriteU8(c.S3+0x47, (byte)(c.V0 & 0xFF));
        p.WriteU8(c.S3+0x46, (byte)(c.V0 & 0xFF));

        label00_22:
        c.V0 = (uint)(short)p.ReadU16(c.S2+0x24);
        if (c.V0 == 0) {
            goto label00_23;
        }
        c.V0 = 4294967290;
        p.WriteU16(c.S3+0x12, (ushort)0);
        goto label00_24;

        label00_23:
        c.V0 = 4294967290;
        p.WriteU16(c.S3+0x12, (ushort)(c.V0 & 0xFFFF));

        // Node +0x32 is set to 8 in two cases: entity byte +0x48 is nonzero and the index equals
        // (countdown + 1) & 7, or the index equals countdown - 1 without masking.
        label00_24:
        c.V0 = p.ReadU8(c.S3+0x48);
        if (c.V0 == 0) {
            goto label00_25;
        }
        c.V0 = (uint)(short)p.ReadU16(c.S3+0x7C);
        c.V0 = (uint)((int)c.V0 + 1);
        c.V0 = c.V0 & 7;
        if (c.V0 != c.S0) {
            goto label00_25;
        }
        c.V0 = 8;
        p.WriteU16(c.S2+0x32, (ushort)(c.V0 & 0xFFFF));

        label00_25:
        c.V0 = (uint)(short)p.ReadU16(c.S3+0x7C);
        c.V0 = (uint)((int)c.V0 - 1);
        if (c.V0 != c.S0) {
            goto label00_26;
        }
        c.V0 = 8;
        p.WriteU16(c.S2+0x32, (ushort)(c.V0 & 0xFFFF));

        // Current X/Y are saved to +0x8/+0xA for the next call's reload. The walk then follows the
        // link and S0 increments.
        label00_26:
        c.V0 = p.ReadU16(c.S2+0x12);
        c.V1 = p.ReadU16(c.S2+0x16);
        p.WriteU16(c.S2+0x8, (ushort)(c.V0 & 0xFFFF));
        p.WriteU16(c.S2+0xA, (ushort)(c.V1 & 0xFFFF));
        c.S2 = p.ReadU32(c.S2+0x0);
        c.S0 = (uint)((int)c.S0 + 1);
        goto label00_15;

        label00_14:
        Interrupts.Poll(c, m);
        // The tail is cleared here just as in step 0.
        c.V0 = p.ReadU16(c.S2+0x32);
        p.WriteU8(c.S2+0xC, (byte)0);
        p.WriteU16(c.S2+0x8, (ushort)0);
        p.WriteU16(c.S2+0xA, (ushort)0);
        c.V0 = c.V0 & 0xFFF7;
        p.WriteU16(c.S2+0x32, (ushort)(c.V0 & 0xFFFF));
        goto label00_12;

        // Reached when the first call returns -1 or the countdown reaches zero.
        label00_3:
        c.A0 = c.S3;
        c.RA = 0x8016C43C;
        Recompiled.SoTN_ric.DestroyEntity_ric(c, m);
        goto label00_2;

        // Runs only after a full walk, so +0x48 is nonzero on a call only if it was set since the
        // previous walk.
        label00_12:
        p.WriteU8(c.S3+0x48, (byte)0);

        label00_2:
        c.RA = p.ReadU32(c.SP+0x54);
        c.S6 = p.ReadU32(c.SP+0x50);
        c.S5 = p.ReadU32(c.SP+0x4C);
        c.S4 = p.ReadU32(c.SP+0x48);
        c.S3 = p.ReadU32(c.SP+0x44);
        c.S2 = p.ReadU32(c.SP+0x40);
        c.S1 = p.ReadU32(c.SP+0x3C);
        c.S0 = p.ReadU32(c.SP+0x38);
        c.SP += 0x58;
    }
    /// <summary>
    /// Subtracts A1 from three consecutive bytes in four groups spaced 0xC apart, starting at A0+4
    /// (offsets 4-6, 0x10-0x12, 0x1C-0x1E, 0x28-0x2A). A byte ending below 0x10 is set to 0x10. Any
    /// byte left at 0x10 or above sets bit 0 of A2, returned in V0, so V0 = 0 means every byte was
    /// floored. For example, 0x30 with A1 = 0x28 gives 0x08, which is stored as 0x10 without
    /// setting the flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrimDecreaseBrightness_ric(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.A2 = 0;
        c.A0 = (uint)((int)c.A0 + 4);
        c.T0 = 0;
        c.T1 = 0x10;

        label00:
        Interrupts.Poll(c, m);
        c.V1 = c.A0;
        c.A3 = (uint)((int)c.A0 + 3);

        label01:
        Interrupts.Poll(c, m);
        c.V0 = p.ReadU8(c.V1+0x0);
        c.V0 = (uint)((int)c.V0 - (int)c.A1);
        p.WriteU8(c.V1+0x0, (byte)(c.V0 & 0xFF));
        c.V0 = p.ReadU8(c.V1+0x0);
        c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
        if (c.V0 == 0) {
            goto label02;
        }
        p.WriteU8(c.V1+0x0, (byte)(c.T1 & 0xFF));
        goto label03;

        label02:
        c.A2 = c.A2 | 1;

        label03:
        c.V1 = (uint)((int)c.V1 + 1);
        c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
        if (c.V0 != 0) {
            goto label01;
        }
        c.T0 = (uint)((int)c.T0 + 1);
        c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
        if (c.V0 == 0) {
            goto label04;
        }
        c.A0 = (uint)((int)c.A0 + 0xC);
        goto label00;

        label04:
        c.A0 = (uint)((int)c.A0 + 0xC);
        c.V0 = c.A2 & 255;
    }
    /// <summary>
    /// Runs the widescreen pre-hook first. When PreHook.Run returns false the implementation is
    /// skipped; otherwise RicEntitySubwpnAgunea_Impl runs with the same context.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnAgunea(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.RicEntitySubwpnAguneaWide, c, m)) return;
        Recompiled.SoTN_ric.RicEntitySubwpnAgunea_Impl(c, m);
    }
}
