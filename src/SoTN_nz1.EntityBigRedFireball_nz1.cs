/*
 * Runs two routines on emulated MIPS CPU state, passing arguments in A0–A3 and in stack slots from
 * SP+16 upward, spilling saved registers to a private frame and restoring them before return. The
 * first updates the entity record at A0 each call. On first use it sets the record up and turns an
 * angle and a speed into a velocity with rsin and rcos. It may scale that velocity to three
 * quarters, then moves and animates the entity and destroys it when animation returns zero. The
 * second builds a 3x3 grid of vertices and byte pairs from four corners and projects each of the
 * four sub-quads with RotTransPers4. It then either recurses one level lower or copies the result
 * into the next record of a linked output chain.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;

public static partial class SoTN_nz1
{
    /// <summary>
    /// A0 points at the entity record, which is kept in S1 for the whole call because S1 is
    /// callee-saved and was spilled in the prologue, so it survives every call below. All effects
    /// are writes into that record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_nz1(CpuContext c, IMemory mIn) {
		PSMemory m = (PSMemory)mIn;
        // 32-byte frame: S0 at +16, S1 at +20, RA at +24, read back from the same slots at the
        // end.
        c.SP = c.SP - 32;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        m.WriteU32(c.SP + 24, c.RA);
        m.WriteU32(c.SP + 16, c.S0);
        // A zero halfword at entity+44 selects the setup branch; with a non-zero value only the
        // code after it runs.
        c.V0 = m.ReadU16(c.S1 + 44);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB40;
            c.RA = 0x801B4B64;
            InitializeEntity_nz1(c, mIn);
            // Bytes +24 and +25 are OR-ed with 0x30 and 0xC rather than stored, so bits already
            // set after InitializeEntity_nz1 are kept.
            c.V1 = m.ReadU8(c.S1 + 24);
            c.V0 = 2;
            m.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = 0x81B6;
            m.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.V0 = 0x70;
            m.WriteU8(c.S1 + 108, (byte)(c.V0));
            c.V0 = 0xC0;
            m.WriteU16(c.S1 + 36, (ushort)(c.V0));
            c.V0 = m.ReadU8(c.S1 + 25);
            c.V1 = c.V1 | 0x30;
            m.WriteU8(c.S1 + 24, (byte)(c.V1));
            // Byte +132 picks how the angle at +128 is adjusted: 1 goes to _L0, 2 to _L1, anything
            // else straight to _L2. A0 gets the upper half of the division constant on every path
            // because _L2 completes it.
            c.V1 = m.ReadU8(c.S1 + 132);
            c.V0 = c.V0 | 0xC;
            m.WriteU8(c.S1 + 25, (byte)(c.V0));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 2;
                goto _L0;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.A0 = 0x2AAA0000;
                goto _L1;
            }
            c.A0 = 0x2AAA0000;
            goto _L2;
        // Case 1: when byte +133 is 4 or more it is lowered by 3 (adding 0xFD wraps modulo 256)
        // and the angle drops by 0x800; for example 5 becomes 2. Smaller values are left alone.
        _L0:
            c.V0 = m.ReadU8(c.S1 + 133);
            c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 0x2AAA0000;
                goto _L2;
            }
            c.A0 = 0x2AAA0000;
            c.V0 = m.ReadU8(c.S1 + 133);
            c.V1 = m.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 0xFD;
            c.V1 = c.V1 - 0x800;
            m.WriteU8(c.S1 + 133, (byte)(c.V0));
            m.WriteU16(c.S1 + 128, (ushort)(c.V1));
            goto _L2;
        // Case 2: the angle grows by byte +133 times 192 (x*3, then <<6); for example 2 adds 384.
        _L1:
            c.V0 = m.ReadU8(c.S1 + 133);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = m.ReadU16(c.S1 + 128);
            c.V1 = c.V1 << 6;
            c.V0 = c.V0 + c.V1;
            m.WriteU16(c.S1 + 128, (ushort)(c.V0));
        // V1 becomes byte +133 times 320. Multiplying by 0x2AAAAAAB, keeping HI, shifting it right
        // by 2 and subtracting the sign bit divides by 24 with truncation toward zero. So S0 =
        // (+133 * 320) / 24; for example 3 gives 960 and then 40.
        _L2:
            c.V0 = m.ReadU8(c.S1 + 133);
            c.A0 = c.A0 | 0xAAAB;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            {
                long tmp64 = (long)((int)(c.V1)) * (long)((int)(c.A0));
                c.LO = (uint)tmp64;
                c.HI = (uint)(tmp64 >> 32);
            }
            // The angle is wrapped to 0..0xFFF and also copied to +30. Since the mask clears bit
            // 15, the sign extension passed to rsin and rcos always yields a non-negative
            // argument.
            c.V0 = m.ReadU16(c.S1 + 128);
            c.V0 = c.V0 & 0xFFF;
            m.WriteU16(c.S1 + 128, (ushort)(c.V0));
            c.A0 = (uint)(short)(m.ReadU16(c.S1 + 128));
            c.V1 = (uint)(((int)c.V1) >> 31);
            m.WriteU16(c.S1 + 30, (ushort)(c.V0));
            c.S0 = c.HI;
            c.S0 = (uint)(((int)c.S0) >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 0x801B4C50;
            // rsin's result in V0 is multiplied by the speed in S0, and the low 32 bits are stored
            // at +8 with no shift. S0 keeps its value across the call because it is callee-saved.
            SoTN_main.rsin(c, mIn);
            {
                long tmp64 = (long)((int)(c.S0)) * (long)((int)(c.V0));
                c.LO = (uint)tmp64;
                c.HI = (uint)(tmp64 >> 32);
            }
            c.A0 = (uint)(short)(m.ReadU16(c.S1 + 128));
            c.V0 = c.LO;
            m.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801B4C64;
            // The rcos product is negated before it is stored at +12, so a positive cosine gives a
            // negative value there.
            SoTN_main.rcos(c, mIn);
            {
                long tmp64 = (long)((int)(c.S0)) * (long)((int)(c.V0));
                c.LO = (uint)tmp64;
                c.HI = (uint)(tmp64 >> 32);
            }
            c.V0 = c.LO;
            c.V0 = 0 - c.V0;
            m.WriteU32(c.S1 + 12, c.V0);
        }
        // When halfword +80 is 13 or more, both +8 and +12 are cut to three quarters on every
        // call. Adding 3 to a negative value before the arithmetic shift makes the divide by 4
        // truncate toward zero: -10 becomes -7, >>2 gives -2, times 3 gives -6. For 10, >>2 gives
        // 2 and times 3 gives 6.
        c.V0 = m.ReadU16(c.S1 + 80);
        c.V0 = (uint)(c.V0 < 0xDU ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = m.ReadU32(c.S1 + 8);
            if ((int)(c.V1) < 0) {
                c.V1 = c.V1 + 3;
            }
            c.V1 = (uint)(((int)c.V1) >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = m.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            // The new +8 is stored on both branches; only the +3 adjustment of +12 depends on its
            // sign.
            if ((int)(c.A0) >= 0) {
                m.WriteU32(c.S1 + 8, c.V0);
                goto _L3;
            }
            m.WriteU32(c.S1 + 8, c.V0);
            c.A0 = c.A0 + 3;
        _L3:
            c.V1 = (uint)(((int)c.A0) >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            m.WriteU32(c.S1 + 12, c.V0);
        }
        c.RA = 0x801B4CD0;
        // Movement runs after the velocity is settled, so this call's scaling already applies.
        MoveEntity_nz1(c, mIn);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1B74;
        c.A1 = c.S1;
        c.RA = 0x801B4CE0;
        // AnimateEntity_nz1 gets address 0x80181B74 in A0 and the entity in A1. A zero in V0 makes
        // the entity be passed to DestroyEntity_nz1.
        AnimateEntity_nz1(c, mIn);
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 0x801B4CF0;
            DestroyEntity_nz1(c, mIn);
        }
        c.RA = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
		return;
    }
    
    /// <summary>
    /// A0–A3 point at four 8-byte corner vertices. The stack arguments are a 0x34-byte source
    /// record, the remaining depth, the current output record and scratch memory. V0 returns the
    /// output record to use next, or 0 when the output pointer was null on entry or the chain ran
    /// out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_nz1(CpuContext c, IMemory mIn) {
		PSMemory m = (PSMemory)mIn;
        // After the 128-byte frame is taken, the caller's stack arguments sit at SP+144 (source
        // record), +148 (depth), +152 (output record) and +156 (scratch).
        c.SP = c.SP - 128;
        c.T0 = c.A0;
        c.T3 = m.ReadU32(c.SP + 152);
        c.T4 = m.ReadU32(c.SP + 156);
        c.T5 = m.ReadU32(c.SP + 144);
        c.T1 = c.A1;
        m.WriteU32(c.SP + 124, c.RA);
        m.WriteU32(c.SP + 120, c.FP);
        m.WriteU32(c.SP + 116, c.S7);
        m.WriteU32(c.SP + 112, c.S6);
        m.WriteU32(c.SP + 108, c.S5);
        m.WriteU32(c.SP + 104, c.S4);
        m.WriteU32(c.SP + 100, c.S3);
        m.WriteU32(c.SP + 96, c.S2);
        m.WriteU32(c.SP + 92, c.S1);
        // A null output record ends the call at once with V0 = 0. S0 is stored on both paths so
        // the shared restore at _L4 stays valid.
        if (c.T3 == 0) {
            m.WriteU32(c.SP + 88, c.S0);
            goto _L1;
        }
        m.WriteU32(c.SP + 88, c.S0);
        // Scratch layout from T2 is a 0x34-byte working record, then a 0x48-byte grid of nine
        // 8-byte vertices at S5, then a 0x14-byte grid of nine byte pairs at S6. The scratch
        // passed to the recursive call starts right after these, so each level uses 0x90 bytes.
        c.T2 = c.T4;
        c.T4 = c.T4 + 0x34;
        c.S5 = c.T4;
        c.T4 = c.T4 + 0x48;
        // The left/right word reads copy each 8-byte corner without needing alignment. Corners
        // land in grid slots 0, 2, 6 and 8 (offsets 0, 0x10, 0x30, 0x40), leaving the edge and
        // centre slots to be computed.
        c.V0 = m.ReadWordLeft(c.V0, c.T0 + 3);
        c.V0 = m.ReadWordRight(c.V0, c.T0);
        c.V1 = m.ReadWordLeft(c.V1, c.T0 + 7);
        c.V1 = m.ReadWordRight(c.V1, c.T0 + 4);
        m.WriteWordLeft(c.S5 + 3, c.V0);
        m.WriteWordRight(c.S5, c.V0);
        m.WriteWordLeft(c.S5 + 7, c.V1);
        m.WriteWordRight(c.S5 + 4, c.V1);
        c.V0 = m.ReadWordLeft(c.V0, c.T1 + 3);
        c.V0 = m.ReadWordRight(c.V0, c.T1);
        c.V1 = m.ReadWordLeft(c.V1, c.T1 + 7);
        c.V1 = m.ReadWordRight(c.V1, c.T1 + 4);
        m.WriteWordLeft(c.S5 + 0x13, c.V0);
        m.WriteWordRight(c.S5 + 0x10, c.V0);
        m.WriteWordLeft(c.S5 + 0x17, c.V1);
        m.WriteWordRight(c.S5 + 0x14, c.V1);
        c.V0 = m.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = m.ReadWordRight(c.V0, c.A2);
        c.V1 = m.ReadWordLeft(c.V1, c.A2 + 7);
        c.V1 = m.ReadWordRight(c.V1, c.A2 + 4);
        m.WriteWordLeft(c.S5 + 0x33, c.V0);
        m.WriteWordRight(c.S5 + 0x30, c.V0);
        m.WriteWordLeft(c.S5 + 0x37, c.V1);
        m.WriteWordRight(c.S5 + 0x34, c.V1);
        c.V0 = m.ReadWordLeft(c.V0, c.A3 + 3);
        c.V0 = m.ReadWordRight(c.V0, c.A3);
        c.V1 = m.ReadWordLeft(c.V1, c.A3 + 7);
        c.V1 = m.ReadWordRight(c.V1, c.A3 + 4);
        m.WriteWordLeft(c.S5 + 0x43, c.V0);
        m.WriteWordRight(c.S5 + 0x40, c.V0);
        m.WriteWordLeft(c.S5 + 0x47, c.V1);
        m.WriteWordRight(c.S5 + 0x44, c.V1);
        c.S6 = c.T4;
        c.T4 = c.T4 + 0x14;
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 0x30;
        // Each computed slot gets three signed 16-bit components as the rounded average (a + b +
        // 1) >> 1; 3 and 4 give 4, while -3 and -4 give -3. Slots 1, 7, 3 and 5 are edge
        // midpoints. The centre, slot 4, is averaged from slots 3 and 5, so it must come last.
        c.V0 = (uint)(short)(m.ReadU16(c.S5));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x10));
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x12));
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 2));
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 8, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 4));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x14));
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.S5 + 10, (ushort)(c.V1));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x30));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x40));
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 12, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 0x32));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x42));
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.S5 + 0x38, (ushort)(c.V1));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x34));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x44));
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 0x3A, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x30));
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.S5 + 0x3C, (ushort)(c.V1));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 2));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x32));
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 0x18, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 4));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x34));
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.S5 + 0x1A, (ushort)(c.V1));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 0x1C, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 0x10));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x40));
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x42));
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x12));
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 0x28, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 0x14));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x44));
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.S5 + 0x2A, (ushort)(c.V1));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x18));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x28));
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 0x2C, (ushort)(c.V0));
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 0x2A));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)(m.ReadU16(c.S5 + 0x1A));
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU16(c.S5 + 0x20, (ushort)(c.V1));
        c.V1 = (uint)(short)(m.ReadU16(c.S5 + 0x2C));
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)(m.ReadU16(c.S5 + 0x1C));
        c.A0 = (uint)(((int)c.A0) >> 1);
        m.WriteU16(c.S5 + 0x22, (ushort)(c.A0));
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU16(c.S5 + 0x24, (ushort)(c.V0));
        // The byte pairs at offsets 0xC, 0x18, 0x24 and 0x30 of the source record fill pair slots
        // 0, 2, 6 and 8 of the S6 grid. The sign extension is dropped again by the byte store.
        c.V0 = (uint)(sbyte)(m.ReadU8(c.T5 + 0xC));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.T5 + 0xD));
        m.WriteU8(c.S6, (byte)(c.V0));
        m.WriteU8(c.S6 + 1, (byte)(c.V1));
        c.V0 = (uint)(sbyte)(m.ReadU8(c.T5 + 0x18));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.T5 + 0x19));
        m.WriteU8(c.S6 + 4, (byte)(c.V0));
        m.WriteU8(c.S6 + 5, (byte)(c.V1));
        c.V0 = (uint)(sbyte)(m.ReadU8(c.T5 + 0x24));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.T5 + 0x25));
        m.WriteU8(c.S6 + 0xC, (byte)(c.V0));
        m.WriteU8(c.S6 + 0xD, (byte)(c.V1));
        c.V0 = (uint)(sbyte)(m.ReadU8(c.T5 + 0x30));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.T5 + 0x31));
        m.WriteU8(c.S6 + 0x10, (byte)(c.V0));
        m.WriteU8(c.S6 + 0x11, (byte)(c.V1));
        // The same midpoint scheme runs on unsigned bytes: edges first, then the centre pair at +8
        // and +9 from pairs 3 and 5.
        c.V0 = m.ReadU8(c.S6);
        c.V1 = m.ReadU8(c.S6 + 4);
        c.A0 = m.ReadU8(c.S6 + 5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = m.ReadU8(c.S6 + 1);
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU8(c.S6 + 2, (byte)(c.V0));
        c.V0 = m.ReadU8(c.S6 + 0xC);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = m.ReadU8(c.S6 + 0x10);
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU8(c.S6 + 3, (byte)(c.V1));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU8(c.S6 + 0xE, (byte)(c.V0));
        c.V0 = m.ReadU8(c.S6 + 0xD);
        c.V1 = m.ReadU8(c.S6 + 0x11);
        c.A0 = m.ReadU8(c.S6 + 0xC);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = m.ReadU8(c.S6);
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU8(c.S6 + 0xF, (byte)(c.V0));
        c.V0 = m.ReadU8(c.S6 + 1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = m.ReadU8(c.S6 + 0xD);
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU8(c.S6 + 6, (byte)(c.V1));
        c.V1 = m.ReadU8(c.S6 + 4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = m.ReadU8(c.S6 + 0x10);
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU8(c.S6 + 7, (byte)(c.V0));
        c.V0 = m.ReadU8(c.S6 + 5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = m.ReadU8(c.S6 + 0x11);
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU8(c.S6 + 0xA, (byte)(c.V1));
        c.V1 = m.ReadU8(c.S6 + 6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = m.ReadU8(c.S6 + 0xA);
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU8(c.S6 + 0xB, (byte)(c.V0));
        c.V0 = m.ReadU8(c.S6 + 7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = m.ReadU8(c.S6 + 0xB);
        c.V1 = (uint)(((int)c.V1) >> 1);
        m.WriteU8(c.S6 + 8, (byte)(c.V1));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)(((int)c.V0) >> 1);
        m.WriteU8(c.S6 + 9, (byte)(c.V0));
        // Copies the 0x34-byte source record to T2 in three 16-byte passes until A2 reaches
        // source+0x30, then copies the last word.
        while (true) {
            Interrupts.Poll(c, mIn);
            c.V0 = m.ReadU32(c.A2);
            c.V1 = m.ReadU32(c.A2 + 4);
            c.A0 = m.ReadU32(c.A2 + 8);
            c.A1 = m.ReadU32(c.A2 + 0xC);
            m.WriteU32(c.A3, c.V0);
            m.WriteU32(c.A3 + 4, c.V1);
            m.WriteU32(c.A3 + 8, c.A0);
            m.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 0x10;
        }
        c.A3 = c.A3 + 0x10;
        c.V0 = m.ReadU32(c.A2);
        m.WriteU32(c.A3, c.V0);
        // S4 walks a table of signed 16-bit grid indices at 0x80181CE4, four per sub-quad. The
        // counter at SP+48 runs from 0 to 3, so sixteen entries are read.
        c.S4 = 0x80180000;
        c.S4 = c.S4 + 0x1CE4;
        m.WriteU32(c.SP + 48, 0);
        // SP+56 holds the end address used by the record copy at the emitting level.
        c.T6 = c.T2 + 0x30;
        m.WriteU32(c.SP + 56, c.T6);
    _L0:
        Interrupts.Poll(c, mIn);
        c.S0 = (uint)(short)(m.ReadU16(c.S4));
        c.S4 = c.S4 + 2;
        c.S1 = (uint)(short)(m.ReadU16(c.S4));
        c.S4 = c.S4 + 2;
        c.S2 = (uint)(short)(m.ReadU16(c.S4));
        c.S4 = c.S4 + 2;
        c.S3 = (uint)(short)(m.ReadU16(c.S4));
        c.S4 = c.S4 + 2;
        // Six outgoing stack arguments for RotTransPers4: four addresses inside the working record
        // (offsets 8, 0x14, 0x20, 0x2C) and two words in this frame at SP+40 and SP+44. T0–T4 are
        // spilled to SP+64..80 so their values survive the call.
        c.V0 = c.T2 + 8;
        m.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.T2 + 0x14;
        m.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.T2 + 0x20;
        m.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.T2 + 0x2C;
        m.WriteU32(c.SP + 28, c.V0);
        c.V0 = c.SP + 40;
        m.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 44;
        m.WriteU32(c.SP + 36, c.V0);
        m.WriteU32(c.SP + 72, c.T2);
        m.WriteU32(c.SP + 76, c.T3);
        m.WriteU32(c.SP + 80, c.T4);
        // Grid index times 8 turns each table entry into a vertex address. FP and S7 keep the last
        // two addresses for the recursive call.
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
        m.WriteU32(c.SP + 64, c.T0);
        m.WriteU32(c.SP + 68, c.T1);
        c.RA = 0x801B516C;
        SoTN_main.RotTransPers4(c, mIn);
        // Index times 2 addresses the matching byte pair. It is written into the working record at
        // the same offsets the source record used.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = m.ReadU32(c.SP + 72);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)(m.ReadU8(c.S0));
        c.A0 = (uint)(sbyte)(m.ReadU8(c.S0 + 1));
        m.WriteU8(c.T2 + 0xC, (byte)(c.V1));
        m.WriteU8(c.T2 + 0xD, (byte)(c.A0));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.S1));
        c.A0 = (uint)(sbyte)(m.ReadU8(c.S1 + 1));
        m.WriteU8(c.T2 + 0x18, (byte)(c.V1));
        m.WriteU8(c.T2 + 0x19, (byte)(c.A0));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.S2));
        c.A0 = (uint)(sbyte)(m.ReadU8(c.S2 + 1));
        m.WriteU8(c.T2 + 0x24, (byte)(c.V1));
        m.WriteU8(c.T2 + 0x25, (byte)(c.A0));
        c.V1 = (uint)(sbyte)(m.ReadU8(c.S3));
        c.A0 = (uint)(sbyte)(m.ReadU8(c.S3 + 1));
        m.WriteU8(c.T2 + 0x30, (byte)(c.V1));
        m.WriteU8(c.T2 + 0x31, (byte)(c.A0));
        // V1 keeps RotTransPers4's return value, and the depth is reread from the caller's
        // argument slot.
        c.V1 = c.V0;
        c.V0 = 1;
        c.T0 = m.ReadU32(c.SP + 64);
        c.T1 = m.ReadU32(c.SP + 68);
        c.T3 = m.ReadU32(c.SP + 76);
        c.T6 = m.ReadU32(c.SP + 148);
        c.T4 = m.ReadU32(c.SP + 80);
        // A depth other than 1 recurses. At depth 1 the sub-quad is emitted only when the returned
        // value is positive; otherwise it is skipped and the output pointer is unchanged.
        if (c.T6 != c.V0) {
            c.A0 = c.T1;
            goto _L2;
        }
        c.A0 = c.T1;
        if ((int)(c.V1) <= 0) {
            c.A3 = c.T3;
            goto _L3;
        }
        c.A3 = c.T3;
        // The output record's first word is saved before the copy and written back after it, so it
        // survives as the link to the next record. That link becomes the new output pointer, and a
        // zero link ends the whole call with 0.
        c.T0 = m.ReadU32(c.T3);
        c.A2 = c.T2;
        while (true) {
            Interrupts.Poll(c, mIn);
            c.V0 = m.ReadU32(c.A2);
            c.V1 = m.ReadU32(c.A2 + 4);
            c.A0 = m.ReadU32(c.A2 + 8);
            c.A1 = m.ReadU32(c.A2 + 0xC);
            m.WriteU32(c.A3, c.V0);
            m.WriteU32(c.A3 + 4, c.V1);
            m.WriteU32(c.A3 + 8, c.A0);
            m.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            c.T6 = m.ReadU32(c.SP + 56);
            if (c.A2 == c.T6) break;
            c.A3 = c.A3 + 0x10;
        }
        c.A3 = c.A3 + 0x10;
        c.V0 = m.ReadU32(c.A2);
        m.WriteU32(c.A3, c.V0);
        m.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0) goto _L3;
    _L1:
        c.V0 = 0;
        goto _L4;
    // Recursive call on this sub-quad's four vertices, with the working record as source, depth
    // minus 1, the current output record and the scratch past this level's area. Its return value
    // replaces T3, so emission continues in the record it returns.
    _L2:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = m.ReadU32(c.SP + 148);
        c.A3 = c.S7;
        m.WriteU32(c.SP + 16, c.T2);
        m.WriteU32(c.SP + 24, c.T3);
        m.WriteU32(c.SP + 28, c.T4);
        m.WriteU32(c.SP + 72, c.T2);
        m.WriteU32(c.SP + 80, c.T4);
        c.V0 = c.T6 - 1;
        m.WriteU32(c.SP + 20, c.V0);
        c.RA = 0x801B528C;
        UnkRecursivePrimFunc1_nz1(c, mIn);
        c.T3 = c.V0;
        c.T4 = m.ReadU32(c.SP + 80);
        c.T2 = m.ReadU32(c.SP + 72);
    // Moves to the next of the four sub-quads. After the fourth, V0 returns the output pointer as
    // it now stands.
    _L3:
        c.T6 = m.ReadU32(c.SP + 48);
        c.T6 = c.T6 + 1;
        c.V0 = (uint)((int)(c.T6) < 4 ? 1 : 0);
        if (c.V0 != 0) {
            m.WriteU32(c.SP + 48, c.T6);
            goto _L0;
        }
        m.WriteU32(c.SP + 48, c.T6);
        c.V0 = c.T3;
    _L4:
        c.RA = m.ReadU32(c.SP + 124);
        c.FP = m.ReadU32(c.SP + 120);
        c.S7 = m.ReadU32(c.SP + 116);
        c.S6 = m.ReadU32(c.SP + 112);
        c.S5 = m.ReadU32(c.SP + 108);
        c.S4 = m.ReadU32(c.SP + 104);
        c.S3 = m.ReadU32(c.SP + 100);
        c.S2 = m.ReadU32(c.SP + 96);
        c.S1 = m.ReadU32(c.SP + 92);
        c.S0 = m.ReadU32(c.SP + 88);
        c.SP = c.SP + 128;
		return;
    }
}
