/*
 * Two routines run on an emulated CPU context, with every register in c and all data in the
 * PSMemory behind m, and each spills the callee-saved registers it uses to a frame below c.SP and
 * restores them before returning. EntityBigRedFireball_rtop runs per call for one entity record at
 * A0. On the first call it sets up the record and derives a velocity from an angle and a speed
 * byte. Each call may then damp that velocity, move and animate the entity, and destroy it when
 * animation returns zero. UnkRecursivePrimFunc1_rtop splits a quad given by four vertex records
 * into four sub-quads per level, recursing to a depth passed on the stack. At the last level it
 * passes each sub-quad through SoTN_main.RotTransPers4 and writes it into a chain of 52-byte
 * destination entries, returning the next destination or 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop {
    /// <summary>
    /// The entity pointer arrives in A0 and is kept in S1 for the whole call, because the called
    /// helpers receive other values in A0. S1 and S0 are callee-saved, so they are spilled to the
    /// 32-byte frame together with RA.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // A zero halfword at +44 marks a record that has not been set up yet. Any other value
        // jumps straight to the per-call part at L_tag_115, so the setup block runs only while +44
        // is still zero.
        c.V0 = mem.ReadU16(c.S1 + 44);
        if (c.V0 != 0) goto L_tag_115;
        // A0 is built from a high and a low half into a fixed address that is passed to
        // InitializeEntity_rtop. RA is set to the return address the called code expects.
        c.A0 = 2149056512 /* Hi: 0x80180000 */;
        c.A0 += 1376; /* Lo: 0x560 */
        c.RA = 0x801aa954;
        InitializeEntity_rtop(c, m);

        // Byte +24 is read before the constant fields are written and is only OR-ed with 48
        // afterwards, so its existing bits are kept. Byte +25 gets 12 OR-ed in the same way.
        c.V1 = mem.ReadU8(c.S1 + 24);
        c.V0 = 2;
        mem.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V0 = 33206;
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = 112;
        mem.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = 192;
        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 25);
        c.V1 |= 48;
        mem.WriteU8(c.S1 + 24, (byte)c.V1);
        // Byte +132 chooses how the angle at +128 is adjusted: 1 and 2 have their own branches,
        // and any other value leaves the angle unchanged. A0 gets the high half of the divide
        // constant on every path, because L_tag_2 only ORs in the low half.
        c.V1 = mem.ReadU8(c.S1 + 132);
        c.V0 |= 12;
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 1;
        if (c.V1 == c.V0) goto L_tag_42;
        c.V0 = 2;
        c.A0 = 715784192 /* Hi: 0x2aaa0000 */;
        if (c.V1 == c.V0) goto L_tag_44;
        goto L_tag_2;
    L_tag_42:
        c.V0 = mem.ReadU8(c.S1 + 133);
        c.V0 = c.V0 < 4 ? 1U : 0U;
        c.A0 = 715784192 /* Hi: 0x2aaa0000 */;
        if (c.V0 != 0) goto L_tag_2;
        c.V0 = mem.ReadU8(c.S1 + 133);
        c.V1 = mem.ReadU16(c.S1 + 128);
        c.V0 += 253;
        c.V1 -= 2048;
        mem.WriteU8(c.S1 + 133, (byte)c.V0);
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto L_tag_2;
    L_tag_44:
        c.V0 = mem.ReadU8(c.S1 + 133);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V1 <<= 6;
        c.V0 += c.V1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
    L_tag_2:
        c.V0 = mem.ReadU8(c.S1 + 133);
        c.A0 |= 43691;
        c.V1 = c.V0 << 2;
        c.V1 += c.V0;
        c.V1 <<= 6;
        long multTemp_v0_v1 = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)(multTemp_v0_v1 >> 0);
        c.HI = (uint)(multTemp_v0_v1 >> 32);
        // The angle is wrapped to 0..4095 and also copied to +30. rsin receives it sign-extended
        // from the stored halfword.
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 &= 4095;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128);
        c.V1 = (uint)((int)c.V1 >> 31);
        mem.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.S0 = c.HI;
        c.S0 = (uint)((int)c.S0 >> 2);
        c.S0 -= c.V1;
        c.RA = 0x801aaa40;
        SoTN_main.rsin(c, m);
        // The word at +8 gets S0 times rsin(angle).
        long multTemp_s0_v0 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)(multTemp_s0_v0 >> 0);
        c.HI = (uint)(multTemp_s0_v0 >> 32);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128);
        c.V0 = c.LO;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x801aaa54;
        SoTN_main.rcos(c, m);
        // The word at +12 gets the negation of S0 times rcos(angle). A0 was reloaded from +128
        // before rcos rather than reused after rsin.
        long multTemp_s0_v01 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)(multTemp_s0_v01 >> 0);
        c.HI = (uint)(multTemp_s0_v01 >> 32);
        c.V0 = c.LO;
        c.V0 = 0U - c.V0;
        mem.WriteU32(c.S1 + 12, c.V0);
    L_tag_115:
        c.V0 = mem.ReadU16(c.S1 + 80);
        c.V0 = c.V0 < 13 ? 1U : 0U;
        if (c.V0 != 0) goto L_tag_131;
        c.V1 = mem.ReadU32(c.S1 + 8);
        if ((int)c.V1 < 0) {
            c.V1 += 3;
        }
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V0 = c.V1 << 1;
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V0 += c.V1;
        mem.WriteU32(c.S1 + 8, c.V0);
        if ((int)c.A0 >= 0) goto L_tag_128;
        c.A0 += 3;
    L_tag_128:
        c.V1 = (uint)((int)c.A0 >> 2);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        mem.WriteU32(c.S1 + 12, c.V0);
    L_tag_131:
        c.RA = 0x801aaac0;
        // The entity is moved first and then animated, with a second fixed address in A0 and the
        // record in A1. A zero result from AnimateEntity_rtop sends the record to
        // DestroyEntity_rtop.
        MoveEntity_rtop(c, m);

        c.A0 = 2149056512 /* Hi: 0x80180000 */;
        c.A0 += 4492; /* Lo: 0x118C */
        c.A1 = c.S1;
        c.RA = 0x801aaad0;
        AnimateEntity_rtop(c, m);
        if (c.V0 != 0) goto L_tag_139;
        c.A0 = c.S1;
        c.RA = 2149231328;
        DestroyEntity_rtop(c, m);
    L_tag_139:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }


    /// <summary>
    /// A0..A3 point to four 8-byte vertex records, each holding three signed halfwords. The
    /// caller's stack supplies a template entry with UV bytes, a depth, the destination pointer and
    /// a scratch buffer, which are read at SP+144, +148, +152 and +156 once the 128-byte frame
    /// exists. V0 returns the next destination, or 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 128;
        c.T0 = c.A0;
        c.T3 = mem.ReadU32(c.SP + 152);
        c.T4 = mem.ReadU32(c.SP + 156);
        c.T5 = mem.ReadU32(c.SP + 144);
        c.T1 = c.A1;
        mem.WriteU32(c.SP + 124, c.RA);
        mem.WriteU32(c.SP + 120, c.FP);
        mem.WriteU32(c.SP + 116, c.S7);
        mem.WriteU32(c.SP + 112, c.S6);
        mem.WriteU32(c.SP + 108, c.S5);
        mem.WriteU32(c.SP + 104, c.S4);
        mem.WriteU32(c.SP + 100, c.S3);
        mem.WriteU32(c.SP + 96, c.S2);
        mem.WriteU32(c.SP + 92, c.S1);
        mem.WriteU32(c.SP + 88, c.S0);
        // With a zero destination pointer the call returns 0 at once.
        if (c.T3 == 0) goto L_tag_1;
        // Scratch layout: 52 bytes at T2 hold the entry being built, and a 3x3 grid of 8-byte
        // vertices sits at S5 = T2+52. A 3x3 grid of 2-byte UV pairs sits at S6 = T2+124, and T4 =
        // T2+144 is left as the scratch start for the next level down.
        c.T2 = c.T4;
        c.T4 += 52;
        c.S5 = c.T4;
        c.T4 += 72;
        // Left and right word pairs copy each 8-byte vertex record without needing aligned
        // addresses. The four corners land in grid slots 0, 2, 6 and 8, at offsets 0, 16, 48 and
        // 64.
        c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.T0);
        c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4);
        mem.WriteWordLeft(c.S5 + 3, c.V0);
        mem.WriteWordRight(c.S5, c.V0);
        mem.WriteWordLeft(c.S5 + 7, c.V1);
        mem.WriteWordRight(c.S5 + 4, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.T1);
        c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4);
        mem.WriteWordLeft(c.S5 + 19, c.V0);
        mem.WriteWordRight(c.S5 + 16, c.V0);
        mem.WriteWordLeft(c.S5 + 23, c.V1);
        mem.WriteWordRight(c.S5 + 20, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A2);
        c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);
        mem.WriteWordLeft(c.S5 + 51, c.V0);
        mem.WriteWordRight(c.S5 + 48, c.V0);
        mem.WriteWordLeft(c.S5 + 55, c.V1);
        mem.WriteWordRight(c.S5 + 52, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A3);
        c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7);
        c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4);
        mem.WriteWordLeft(c.S5 + 67, c.V0);
        mem.WriteWordRight(c.S5 + 64, c.V0);
        mem.WriteWordLeft(c.S5 + 71, c.V1);
        mem.WriteWordRight(c.S5 + 68, c.V1);
        c.S6 = c.T4;
        c.T4 += 20;
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 48;
        // Edge and centre vertices are componentwise averages rounded up with (a+b+1)>>1: slot 1
        // from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, and slot 5 from 2 and 8. Slot 4
        // comes from 3 and 5, so those two must be filled first. For 3 and 6 this gives 5; for -3
        // and -6 it gives -4.
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 16);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 18);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 8, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 20);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 10, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 48);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 64);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 50);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 56, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 52);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 58, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 48);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 60, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 50);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 24, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 52);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 26, (ushort)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 28, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 16);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 64);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 18);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 40, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 20);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 42, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 24);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 40);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 44, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 42);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 26);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 32, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 44);
        c.A0 += c.V0;
        c.A0 += 1;
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 28);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S5 + 34, (ushort)c.A0);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 36, (ushort)c.V0);
        // The template's bytes at +12, +24, +36 and +48 supply the four corner UV pairs, which
        // fill UV slots 0, 2, 6 and 8.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 12);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 13);
        mem.WriteU8(c.S6, (byte)c.V0);
        mem.WriteU8(c.S6 + 1, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 24);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 25);
        mem.WriteU8(c.S6 + 4, (byte)c.V0);
        mem.WriteU8(c.S6 + 5, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 36);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 37);
        mem.WriteU8(c.S6 + 12, (byte)c.V0);
        mem.WriteU8(c.S6 + 13, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 48);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 49);
        mem.WriteU8(c.S6 + 16, (byte)c.V0);
        mem.WriteU8(c.S6 + 17, (byte)c.V1);
        // UV midpoints use the same rounding on unsigned bytes in the same slot pattern. The
        // centre, bytes +8 and +9, is taken from slots 3 and 5 last.
        c.V0 = mem.ReadU8(c.S6);
        c.V1 = mem.ReadU8(c.S6 + 4);
        c.A0 = mem.ReadU8(c.S6 + 5);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = mem.ReadU8(c.S6 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 2, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 12);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S6 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 3, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 14, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 13);
        c.V1 = mem.ReadU8(c.S6 + 17);
        c.A0 = mem.ReadU8(c.S6 + 12);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = mem.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 15, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 1);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S6 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 6, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S6 + 4);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S6 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 7, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 5);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S6 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 10, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S6 + 6);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S6 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 11, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 7);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S6 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 8, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 9, (byte)c.V0);
    // The first 52 bytes of the template are copied into the working entry at T2: three 16-byte
    // blocks until A2 reaches template+48, then one more word. Interrupts.Poll runs at the top of
    // every loop pass.
    L_tag_3:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 8);
        c.A1 = mem.ReadU32(c.A2 + 12);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        mem.WriteU32(c.A3 + 12, c.A1);
        c.A2 += 16;
        if (c.A2 == c.T0) goto L_tag_165;
        c.A3 += 16;
        goto L_tag_3;
    L_tag_165:
        c.A3 += 16;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        // S4 walks a fixed table holding four halfword grid indices per sub-quad. The sub-quad
        // counter lives at SP+48 and the inner copy's end address, T2+48, at SP+56, because
        // registers are reused across the calls below.
        c.S4 = 2149056512 /* Hi: 0x80180000 */;
        c.S4 += 4860; /* Lo: 0x12FC */
        mem.WriteU32(c.SP + 48, 0);
        c.T6 = c.T2 + 48;
        mem.WriteU32(c.SP + 56, c.T6);
    L_tag_0:
        Interrupts.Poll(c, m);
        // Each pass reads the next four indices and scales each by 8 into a vertex address. For
        // example, indices 0, 1, 3 and 4 would address S5+0, +8, +24 and +32.
        c.S0 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 += 2;
        c.S1 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 += 2;
        c.S2 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 += 2;
        c.S3 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 += 2;
        // Stack arguments for SoTN_main.RotTransPers4 are four output addresses inside the entry
        // (T2+8, +20, +32, +44) and two scratch words at SP+40 and SP+44. T2, T3 and T4 are parked
        // at SP+72..80 and the vertex pointers at SP+64/68, then reloaded after the call.
        c.V0 = c.T2 + 8;
        mem.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.T2 + 20;
        mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.T2 + 32;
        mem.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.T2 + 44;
        mem.WriteU32(c.SP + 28, c.V0);
        c.V0 = c.SP + 40;
        mem.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 44;
        mem.WriteU32(c.SP + 36, c.V0);
        mem.WriteU32(c.SP + 72, c.T2);
        mem.WriteU32(c.SP + 76, c.T3);
        mem.WriteU32(c.SP + 80, c.T4);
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
        mem.WriteU32(c.SP + 64, c.T0);
        mem.WriteU32(c.SP + 68, c.T1);
        c.RA = 0x801aaf5c;
        SoTN_main.RotTransPers4(c, m);

        // The same indices times 2 select UV pairs from S6, which are written to the entry's UV
        // bytes at +12, +24, +36 and +48.
        c.S0 <<= 1;
        c.S0 += c.S6;
        c.S1 <<= 1;
        c.S1 += c.S6;
        c.S2 <<= 1;
        c.S2 += c.S6;
        c.S3 <<= 1;
        c.T2 = mem.ReadU32(c.SP + 72);
        c.S3 += c.S6;
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S0 + 1);
        mem.WriteU8(c.T2 + 12, (byte)c.V1);
        mem.WriteU8(c.T2 + 13, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S1 + 1);
        mem.WriteU8(c.T2 + 24, (byte)c.V1);
        mem.WriteU8(c.T2 + 25, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S2 + 1);
        mem.WriteU8(c.T2 + 36, (byte)c.V1);
        mem.WriteU8(c.T2 + 37, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S3 + 1);
        mem.WriteU8(c.T2 + 48, (byte)c.V1);
        mem.WriteU8(c.T2 + 49, (byte)c.A0);
        // V1 keeps RotTransPers4's result. The depth at SP+148 decides between recursing (any
        // value other than 1) and emitting at the last level.
        c.V1 = c.V0;
        c.V0 = 1;
        c.T0 = mem.ReadU32(c.SP + 64);
        c.T1 = mem.ReadU32(c.SP + 68);
        c.T3 = mem.ReadU32(c.SP + 76);
        c.T6 = mem.ReadU32(c.SP + 148);
        c.T4 = mem.ReadU32(c.SP + 80);
        if (c.T6 != c.V0) goto L_tag_27;
        c.A0 = c.T1;
        c.A3 = c.T3;
        // At the last level, a result of zero or less drops this sub-quad without using a
        // destination entry.
        if ((int)c.V1 <= 0) goto L_tag_13;
        // The destination's first word holds the next entry's address. It is saved, the 52-byte
        // entry is copied over, and the word is written back, so the chain survives and T3
        // advances to the next entry. A zero next pointer makes the whole call return 0.
        c.T0 = mem.ReadU32(c.T3);
        c.A2 = c.T2;
    L_tag_5:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 8);
        c.A1 = mem.ReadU32(c.A2 + 12);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        mem.WriteU32(c.A3 + 12, c.A1);
        c.A2 += 16;
        c.T6 = mem.ReadU32(c.SP + 56);
        if (c.A2 == c.T6) goto L_tag_9;
        c.A3 += 16;
        goto L_tag_5;
    L_tag_9:
        c.A3 += 16;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0) goto L_tag_13;
    L_tag_1:
        c.V0 = 0;
        goto L_tag_21;
    L_tag_27:
        c.A0 = c.T1;
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = mem.ReadU32(c.SP + 148);
        c.A3 = c.S7;
        mem.WriteU32(c.SP + 16, c.T2);
        mem.WriteU32(c.SP + 24, c.T3);
        mem.WriteU32(c.SP + 28, c.T4);
        mem.WriteU32(c.SP + 72, c.T2);
        mem.WriteU32(c.SP + 80, c.T4);
        c.V0 = c.T6 - 1;
        mem.WriteU32(c.SP + 20, c.V0);
        c.RA = 0x801ab07c;
        UnkRecursivePrimFunc1_rtop(c, m);

        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 80);
        c.T2 = mem.ReadU32(c.SP + 72);
    L_tag_13:
        c.T6 = mem.ReadU32(c.SP + 48);
        c.T6 += 1;
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if (c.V0 != 0) goto L_tag_17;
        mem.WriteU32(c.SP + 48, c.T6);
        c.V0 = c.T3;
    L_tag_21:
        c.RA = mem.ReadU32(c.SP + 124);
        c.FP = mem.ReadU32(c.SP + 120);
        c.S7 = mem.ReadU32(c.SP + 116);
        c.S6 = mem.ReadU32(c.SP + 112);
        c.S5 = mem.ReadU32(c.SP + 108);
        c.S4 = mem.ReadU32(c.SP + 104);
        c.S3 = mem.ReadU32(c.SP + 100);
        c.S2 = mem.ReadU32(c.SP + 96);
        c.S1 = mem.ReadU32(c.SP + 92);
        c.S0 = mem.ReadU32(c.SP + 88);
        c.SP += 128;
        return;

    L_tag_17:
        mem.WriteU32(c.SP + 48, c.T6);
        goto L_tag_0;
    }
}
