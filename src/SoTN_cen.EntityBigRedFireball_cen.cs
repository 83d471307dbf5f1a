/*
 * Two routines that run MIPS-style code on a shared CpuContext register set and a PSMemory address
 * space. Each lowers SP, saves RA and the callee-saved registers it uses, and restores them before
 * returning. One is a per-frame fireball handler: when the halfword at entity+44 is zero it
 * initializes the entity and derives a heading and speed from two entity bytes, then turns them
 * into X/Y velocity through rsin and rcos. On every call it may slow the fireball, moves it, and
 * passes it to DestroyEntity_cen when a dispatched check returns zero. The other recursively
 * splits a quad into a 3x3 grid of vertices and texture pairs, projects the four sub-quads with
 * RotTransPers4, and either copies each finished 52-byte record into a chain of output slots or
 * recurses one level deeper.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cen
    {
        /// <summary>
        /// Takes the entity address in A0 and keeps it in S1 for the whole call, because S1 is
        /// callee-saved and outlives the calls to InitializeEntity_cen, rsin, rcos, MoveEntity_cen
        /// and the dispatched routine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBigRedFireball_cen(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;

            // Opens a 32-byte frame and saves S1, RA and S0 at SP+20, +24 and +16; the epilogue
            // reads them back from the same slots, so these offsets must stay matched.
            c.SP -= 32;
            psm.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 24u, c.RA);
            psm.WriteU32(c.SP + 16u, c.S0);
            // A zero halfword at entity+44 selects the setup branch; any other value skips
            // straight to the slow-down check and movement.
            c.V0 = psm.ReadU16(c.S1 + 44);

            if (c.V0 == 0)
            {
                // A0 = 0x80180000 + 1052 is the one argument passed to InitializeEntity_cen; RA is
                // loaded with the return address as a jump-and-link would.
                c.A0 = 0x80180000u;
                c.A0 += 1052;
                c.RA = 0x801992ACu;
                InitializeEntity_cen(c, m);
                // The flag byte at +24 is read before the fixed stores so its other bits survive;
                // it later gains bits 0x30, and the byte at +25 gains bits 0xC, with all other
                // bits kept.
                c.V1 = psm.ReadU8(c.S1 + 24);
                c.V0 = 0x2;
                psm.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 0x81B6;
                psm.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 0x70;
                psm.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 0xC0;
                psm.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.S1 + 25);
                c.V1 = c.V1 | 0x30;
                psm.WriteU8(c.S1 + 24, (byte)c.V1);
                // Byte +132 picks the heading adjustment: 1 and 2 each change the angle at +128,
                // any other value leaves it alone.
                c.V1 = psm.ReadU8(c.S1 + 132);
                c.V0 = c.V0 | 0xC;
                psm.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 0x1;

                if (c.V1 == c.V0)
                {
                    c.V0 = psm.ReadU8(c.S1 + 133);
                    // In mode 1, a byte +133 of 4 or more is lowered by 3 (adding 253 wraps modulo
                    // 256 in the byte store) and the angle at +128 is turned by 2048, half of the
                    // 0..4095 range the later mask keeps; values 0..3 change nothing.
                    c.V0 = (uint)((int)c.V0 < (int)0x4 ? 1 : 0);
                    // A0 gets the upper half of the division multiplier in every path; the lower
                    // half 0xAAAB is ORed in after the branches.
                    c.A0 = 0x2AAA0000u;

                    if (c.V0 == 0)
                    {
                        c.V0 = psm.ReadU8(c.S1 + 133);
                        c.V1 = psm.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 + 253;
                        c.V1 = c.V1 - 2048;
                        psm.WriteU8(c.S1 + 133, (byte)c.V0);
                        psm.WriteU16(c.S1 + 128, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    c.A0 = 0x2AAA0000u;
                    if (c.V1 == c.V0)
                    {
                        // In mode 2 the angle grows by byte133 * 192, built as ((b << 1) + b) <<
                        // 6; for b = 2 that adds 384 before the 12-bit mask.
                        c.V0 = psm.ReadU8(c.S1 + 133);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = psm.ReadU16(c.S1 + 128);
                        c.V1 = c.V1 << 6;
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU16(c.S1 + 128, (ushort)c.V0);
                    }
                }

                // Speed numerator V1 = byte133 * 320, built as ((b << 2) + b) << 6; for b = 3 it
                // is 960.
                c.V0 = psm.ReadU8(c.S1 + 133);
                c.A0 = c.A0 | 0xAAAB;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                {
                    // A signed multiply by 0x2AAAAAAB keeps the high word, about V1 / 6; the later
                    // shift right by 2 and sign correction give V1 / 24 rounded toward zero. For
                    // 960 the high word is 160, so the speed is 40.
                    long _mr1 = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)_mr1;
                    c.HI = (uint)(_mr1 >> 32);
                }
                // The angle is wrapped to 0..4095 and stored back, and the same value is copied to
                // halfword +30; the sign-extended reload feeds rsin in A0.
                c.V0 = psm.ReadU16(c.S1 + 128);
                c.V0 = c.V0 & 0xFFF;
                psm.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = (uint)(short)psm.ReadU16(c.S1 + 128);
                // V1 becomes 0 or all ones from the numerator's sign; subtracting it from the
                // shifted quotient adds 1 for negative numerators, so the division truncates
                // toward zero.
                c.V1 = (uint)((int)c.V1 >> 31);
                psm.WriteU16(c.S1 + 30, (ushort)c.V0);
                // HI is taken before rsin runs because the call would replace the multiply result;
                // S0 carries the speed across both trig calls.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x80199398u;
                SoTN_main.rsin(c, m);
                {
                    // X velocity at +8 is the low word of speed * rsin(angle).
                    long _mr1 = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)_mr1;
                    c.HI = (uint)(_mr1 >> 32);
                }
                c.A0 = (uint)(short)psm.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                psm.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 0x801993ACu;
                // Y velocity at +12 is -(speed * rcos(angle)), so the cosine term is stored with
                // its sign flipped.
                SoTN_main.rcos(c, m);
                {
                    long _mr1 = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)_mr1;
                    c.HI = (uint)(_mr1 >> 32);
                }
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                psm.WriteU32(c.S1 + 12u, c.V0);
            }
            // Every call with halfword +80 at 13 or more scales both velocities by 3/4, so the
            // fireball keeps slowing while that holds; below 13 they are left alone.
            c.V0 = psm.ReadU16(c.S1 + 80);
            c.V0 = (uint)((int)c.V0 < (int)0xD ? 1 : 0);

            if (c.V0 == 0)
            {
                // Adding 3 before the arithmetic shift makes the divide by 4 truncate toward zero:
                // -5 gives -2 >> 2 = -1, times 3 = -3; 400 gives 100, then 300.
                c.V1 = psm.ReadU32(c.S1 + 8u);
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = psm.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + c.V1;
                // The new X velocity is stored in both arms; only the rounding bias for Y depends
                // on Y's sign.
                if ((int)c.A0 < 0)
                {
                    psm.WriteU32(c.S1 + 8u, c.V0);
                    c.A0 = c.A0 + 3;
                }
                else
                {
                    psm.WriteU32(c.S1 + 8u, c.V0);
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                psm.WriteU32(c.S1 + 12u, c.V0);
            }
            // Movement runs after the velocity update, so this call already uses the scaled
            // values.
            c.RA = 0x80199418u;
            MoveEntity_cen(c, m);
            // The routine at 0x80194394 is reached through Dispatcher.Call with A0 = 0x80180000 +
            // 0x1014 and A1 = the entity; a zero result in V0 sends the entity to
            // DestroyEntity_cen, any nonzero result keeps it.
            c.A0 = 0x80180000u;
            c.A0 += 0x1014;
            c.A1 = c.S1;
            c.RA = 0x80199428u;
            Dispatcher.Call(c, m, 0x80194394u);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x80199438u;
                DestroyEntity_cen(c, m);
            }
            // Restores RA, S1 and S0 from the frame and pops its 32 bytes.
            c.RA = psm.ReadU32(c.SP + 24);
            c.S1 = psm.ReadU32(c.SP + 20);
            c.S0 = psm.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Recursive quad splitter. A0..A3 point at four 8-byte corner vertices; caller stack words
        /// give a 52-byte template record, a level count, the head of an output slot chain and a
        /// scratch buffer. V0 returns the next unused output slot, or 0 when the chain is empty on
        /// entry or used up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc1_cen(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;

            // Opens a 128-byte frame; the caller's stack arguments now sit at SP+144..156, so T5 =
            // template, T3 = slot head and T4 = scratch are loaded from there before the saves.
            c.SP -= 128;
            c.T0 = c.A0;
            c.T3 = psm.ReadU32(c.SP + 152);
            c.T4 = psm.ReadU32(c.SP + 156);
            c.T5 = psm.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            psm.WriteU32(c.SP + 124, c.RA);
            psm.WriteU32(c.SP + 120, c.FP);
            psm.WriteU32(c.SP + 116, c.S7);
            psm.WriteU32(c.SP + 112, c.S6);
            psm.WriteU32(c.SP + 108, c.S5);
            psm.WriteU32(c.SP + 104, c.S4);
            psm.WriteU32(c.SP + 100, c.S3);
            psm.WriteU32(c.SP + 96, c.S2);
            psm.WriteU32(c.SP + 92, c.S1);

            // A slot head of 0 returns 0 at once without touching the buffers; S0 is saved in both
            // arms because the epilogue restores it unconditionally.
            if (c.T3 == 0)
            {
                psm.WriteU32(c.SP + 88, c.S0);
                c.V0 = 0;
            }
            else
            {
                psm.WriteU32(c.SP + 88, c.S0);
                // Scratch layout from base T2: bytes 0..51 hold this level's copy of the template,
                // 52..123 (S5) a 3x3 grid of 8-byte vertices, 124..141 (S6) a 3x3 grid of 2-byte
                // texture pairs, and 144 onward goes to the next level, so each level needs 144
                // bytes past its own base.
                c.T2 = c.T4;
                c.T4 = c.T4 + 52;
                c.S5 = c.T4;
                c.T4 = c.T4 + 72;
                // Corners are copied with unaligned word pairs, so A0..A3 need no 4-byte
                // alignment; they fill grid cells 0, 2, 6 and 8 at offsets 0, 16, 48 and 64.
                c.V0 = psm.ReadWordLeft(c.V0, c.T0 + 3u);
                c.V0 = psm.ReadWordRight(c.V0, c.T0 + 0u);
                c.V1 = psm.ReadWordLeft(c.V1, c.T0 + 7u);
                c.V1 = psm.ReadWordRight(c.V1, c.T0 + 4u);
                psm.WriteWordLeft(c.S5 + 3, c.V0);
                psm.WriteWordRight(c.S5 + 0, c.V0);
                psm.WriteWordLeft(c.S5 + 7, c.V1);
                psm.WriteWordRight(c.S5 + 4, c.V1);
                c.V0 = psm.ReadWordLeft(c.V0, c.T1 + 3u);
                c.V0 = psm.ReadWordRight(c.V0, c.T1 + 0u);
                c.V1 = psm.ReadWordLeft(c.V1, c.T1 + 7u);
                c.V1 = psm.ReadWordRight(c.V1, c.T1 + 4u);
                psm.WriteWordLeft(c.S5 + 19, c.V0);
                psm.WriteWordRight(c.S5 + 16, c.V0);
                psm.WriteWordLeft(c.S5 + 23, c.V1);
                psm.WriteWordRight(c.S5 + 20, c.V1);
                c.V0 = psm.ReadWordLeft(c.V0, c.A2 + 3u);
                c.V0 = psm.ReadWordRight(c.V0, c.A2 + 0u);
                c.V1 = psm.ReadWordLeft(c.V1, c.A2 + 7u);
                c.V1 = psm.ReadWordRight(c.V1, c.A2 + 4u);
                psm.WriteWordLeft(c.S5 + 51, c.V0);
                psm.WriteWordRight(c.S5 + 48, c.V0);
                psm.WriteWordLeft(c.S5 + 55, c.V1);
                psm.WriteWordRight(c.S5 + 52, c.V1);
                c.V0 = psm.ReadWordLeft(c.V0, c.A3 + 3u);
                c.V0 = psm.ReadWordRight(c.V0, c.A3 + 0u);
                c.V1 = psm.ReadWordLeft(c.V1, c.A3 + 7u);
                c.V1 = psm.ReadWordRight(c.V1, c.A3 + 4u);
                psm.WriteWordLeft(c.S5 + 67, c.V0);
                psm.WriteWordRight(c.S5 + 64, c.V0);
                psm.WriteWordLeft(c.S5 + 71, c.V1);
                psm.WriteWordRight(c.S5 + 68, c.V1);
                // T0 = template + 48 is the stop address for the 16-byte copy loop; A3 starts at
                // the scratch base.
                c.S6 = c.T4;
                c.T4 = c.T4 + 20;
                c.A3 = c.T2;
                c.A2 = c.T5;
                c.T0 = c.A2 + 48;
                // Edge cells average their halfwords as (a + b + 1) >> 1 with an arithmetic shift,
                // rounding halves up: 3 and 6 give 5, -3 and 0 give -1. Cell 1 uses cells 0 and 2,
                // cell 7 uses 6 and 8, cell 3 uses 0 and 6, cell 5 uses 2 and 8; only the first
                // three halfwords of each cell are averaged.
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 0);
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 16);
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 18);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 2);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 8, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 4);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 20);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU16(c.S5 + 10, (ushort)c.V1);
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 48);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 64);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 12, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 50);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 66);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU16(c.S5 + 56, (ushort)c.V1);
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 52);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 68);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 58, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 0);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 48);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU16(c.S5 + 60, (ushort)c.V1);
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 2);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 50);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 24, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 4);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 52);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU16(c.S5 + 26, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 28, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 16);
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 64);
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 66);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 18);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 40, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 20);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 68);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU16(c.S5 + 42, (ushort)c.V1);
                // The centre cell 4 (offset 32) averages cells 3 and 5, so both must be written
                // before this point.
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 24);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 40);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 44, (ushort)c.V0);
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 42);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 26);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU16(c.S5 + 32, (ushort)c.V1);
                c.V1 = (uint)(short)psm.ReadU16(c.S5 + 44);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1;
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 28);
                c.A0 = (uint)((int)c.A0 >> 1);
                psm.WriteU16(c.S5 + 34, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU16(c.S5 + 36, (ushort)c.V0);
                // The template's byte pairs at offsets 12, 24, 36 and 48 become texture-grid cells
                // 0, 2, 6 and 8 (offsets 0, 4, 12, 16).
                c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 12);
                c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 13);
                psm.WriteU8(c.S6 + 0, (byte)c.V0);
                psm.WriteU8(c.S6 + 1, (byte)c.V1);
                c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 24);
                c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 25);
                psm.WriteU8(c.S6 + 4, (byte)c.V0);
                psm.WriteU8(c.S6 + 5, (byte)c.V1);
                c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 36);
                c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 37);
                psm.WriteU8(c.S6 + 12, (byte)c.V0);
                psm.WriteU8(c.S6 + 13, (byte)c.V1);
                c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 48);
                c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 49);
                psm.WriteU8(c.S6 + 16, (byte)c.V0);
                psm.WriteU8(c.S6 + 17, (byte)c.V1);
                // Texture pairs follow the same midpoint rule on unsigned bytes, so sums up to 511
                // still round into 0..255; cells 1, 7, 3 and 5 come from the corner pairs, then
                // cell 4 from cells 3 and 5.
                c.V0 = psm.ReadU8(c.S6 + 0);
                c.V1 = psm.ReadU8(c.S6 + 4);
                c.A0 = psm.ReadU8(c.S6 + 5);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = psm.ReadU8(c.S6 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU8(c.S6 + 2, (byte)c.V0);
                c.V0 = psm.ReadU8(c.S6 + 12);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = psm.ReadU8(c.S6 + 16);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU8(c.S6 + 3, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU8(c.S6 + 14, (byte)c.V0);
                c.V0 = psm.ReadU8(c.S6 + 13);
                c.V1 = psm.ReadU8(c.S6 + 17);
                c.A0 = psm.ReadU8(c.S6 + 12);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = psm.ReadU8(c.S6 + 0);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU8(c.S6 + 15, (byte)c.V0);
                c.V0 = psm.ReadU8(c.S6 + 1);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = psm.ReadU8(c.S6 + 13);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU8(c.S6 + 6, (byte)c.V1);
                c.V1 = psm.ReadU8(c.S6 + 4);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = psm.ReadU8(c.S6 + 16);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU8(c.S6 + 7, (byte)c.V0);
                c.V0 = psm.ReadU8(c.S6 + 5);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = psm.ReadU8(c.S6 + 17);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU8(c.S6 + 10, (byte)c.V1);
                c.V1 = psm.ReadU8(c.S6 + 6);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = psm.ReadU8(c.S6 + 10);
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU8(c.S6 + 11, (byte)c.V0);
                c.V0 = psm.ReadU8(c.S6 + 7);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = psm.ReadU8(c.S6 + 11);
                c.V1 = (uint)((int)c.V1 >> 1);
                psm.WriteU8(c.S6 + 8, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                psm.WriteU8(c.S6 + 9, (byte)c.V0);

                // Copies the 52-byte template to the scratch base in three 16-byte blocks,
                // stopping when A2 reaches template + 48; the last word follows the loop.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = psm.ReadU32(c.A2 + 0);
                    c.V1 = psm.ReadU32(c.A2 + 4);
                    c.A0 = psm.ReadU32(c.A2 + 8);
                    c.A1 = psm.ReadU32(c.A2 + 12);
                    psm.WriteU32(c.A3 + 0, c.V0);
                    psm.WriteU32(c.A3 + 4, c.V1);
                    psm.WriteU32(c.A3 + 8, c.A0);
                    psm.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 != c.T0)
                    {
                        c.A3 = c.A3 + 16;
                    }
                    else
                    {
                        break;
                    }
                } while (true);

                c.A3 = c.A3 + 16;
                c.V0 = psm.ReadU32(c.A2 + 0);
                psm.WriteU32(c.A3 + 0, c.V0);
                // S4 walks a table at 0x80180000 + 4484 holding four signed halfword grid indices
                // per sub-quad, eight bytes a row; it is restarted on every call, so each level
                // reads the same four rows.
                c.S4 = 0x80180000u;
                c.S4 = c.S4 + 4484;
                // SP+48 counts finished sub-quads up to 4; SP+56 keeps the record end scratch base
                // + 48 for the output copy.
                psm.WriteU32(c.SP + 48, 0);
                c.T6 = c.T2 + 48;
                psm.WriteU32(c.SP + 56, c.T6);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = (uint)(short)psm.ReadU16(c.S4 + 0);
                    c.S4 = c.S4 + 2;
                    c.S1 = (uint)(short)psm.ReadU16(c.S4 + 0);
                    c.S4 = c.S4 + 2;
                    c.S2 = (uint)(short)psm.ReadU16(c.S4 + 0);
                    c.S4 = c.S4 + 2;
                    c.S3 = (uint)(short)psm.ReadU16(c.S4 + 0);
                    c.S4 = c.S4 + 2;
                    // Stack arguments for RotTransPers4: screen-position outputs at record offsets
                    // 8, 20, 32 and 44, then frame words SP+40 and SP+44 for its remaining two
                    // outputs.
                    c.V0 = c.T2 + 8;
                    psm.WriteU32(c.SP + 16, c.V0);
                    c.V0 = c.T2 + 20;
                    psm.WriteU32(c.SP + 20, c.V0);
                    c.V0 = c.T2 + 32;
                    psm.WriteU32(c.SP + 24, c.V0);
                    c.V0 = c.T2 + 44;
                    psm.WriteU32(c.SP + 28, c.V0);
                    c.V0 = c.SP + 40;
                    psm.WriteU32(c.SP + 32, c.V0);
                    c.V0 = c.SP + 44;
                    psm.WriteU32(c.SP + 36, c.V0);
                    // T2, T3 and T4 are parked in the frame because the call may change
                    // temporaries; they are reloaded after it.
                    psm.WriteU32(c.SP + 72, c.T2);
                    psm.WriteU32(c.SP + 76, c.T3);
                    psm.WriteU32(c.SP + 80, c.T4);
                    // Each grid index times 8 becomes a vertex address inside S5; the first two
                    // are also kept at SP+64 and SP+68.
                    c.V0 = (uint)(c.S0 << 3);
                    c.T1 = c.S5 + c.V0;
                    c.A0 = c.T1;
                    c.V0 = (uint)(c.S1 << 3);
                    c.T0 = c.S5 + c.V0;
                    c.A1 = c.T0;
                    c.V0 = (uint)(c.S2 << 3);
                    c.FP = c.S5 + c.V0;
                    c.A2 = c.FP;
                    c.V0 = (uint)(c.S3 << 3);
                    c.S7 = c.S5 + c.V0;
                    c.A3 = c.S7;
                    psm.WriteU32(c.SP + 64, c.T0);
                    psm.WriteU32(c.SP + 68, c.T1);
                    c.RA = 0x801998B4u;
                    SoTN_main.RotTransPers4(c, m);
                    // The same indices times 2 address the texture grid; the four pairs land at
                    // record offsets 12/13, 24/25, 36/37 and 48/49, where the template's pairs
                    // came from.
                    c.S0 = c.S0 << 1;
                    c.S0 = c.S0 + c.S6;
                    c.S1 = c.S1 << 1;
                    c.S1 = c.S1 + c.S6;
                    c.S2 = c.S2 << 1;
                    c.S2 = c.S2 + c.S6;
                    c.S3 = c.S3 << 1;
                    c.T2 = psm.ReadU32(c.SP + 72);
                    c.S3 = c.S3 + c.S6;
                    c.V1 = (uint)(sbyte)psm.ReadU8(c.S0 + 0);
                    c.A0 = (uint)(sbyte)psm.ReadU8(c.S0 + 1);
                    psm.WriteU8(c.T2 + 12, (byte)c.V1);
                    psm.WriteU8(c.T2 + 13, (byte)c.A0);
                    c.V1 = (uint)(sbyte)psm.ReadU8(c.S1 + 0);
                    c.A0 = (uint)(sbyte)psm.ReadU8(c.S1 + 1);
                    psm.WriteU8(c.T2 + 24, (byte)c.V1);
                    psm.WriteU8(c.T2 + 25, (byte)c.A0);
                    c.V1 = (uint)(sbyte)psm.ReadU8(c.S2 + 0);
                    c.A0 = (uint)(sbyte)psm.ReadU8(c.S2 + 1);
                    psm.WriteU8(c.T2 + 36, (byte)c.V1);
                    psm.WriteU8(c.T2 + 37, (byte)c.A0);
                    c.V1 = (uint)(sbyte)psm.ReadU8(c.S3 + 0);
                    c.A0 = (uint)(sbyte)psm.ReadU8(c.S3 + 1);
                    psm.WriteU8(c.T2 + 48, (byte)c.V1);
                    psm.WriteU8(c.T2 + 49, (byte)c.A0);
                    // V0 still holds RotTransPers4's result because nothing after the call writes
                    // V0; it moves to V1 and V0 becomes 1 for the level test.
                    c.V1 = c.V0;
                    c.V0 = 0x1;
                    c.T0 = psm.ReadU32(c.SP + 64);
                    c.T1 = psm.ReadU32(c.SP + 68);
                    c.T3 = psm.ReadU32(c.SP + 76);
                    c.T6 = psm.ReadU32(c.SP + 148);
                    c.T4 = psm.ReadU32(c.SP + 80);
                    // At level count 1 the sub-quad is emitted only when that result is above
                    // zero; zero or below skips it and keeps the current slot for the next one.
                    if (c.T6 == c.V0)
                    {
                        c.A0 = c.T1;
                        if ((int)c.V1 > 0)
                        {
                            c.A3 = c.T3;
                            // The first word of each output slot holds the next slot's address; it
                            // is read before the 52-byte copy overwrites it, written back
                            // afterwards, and T3 then advances to it.
                            c.T0 = psm.ReadU32(c.T3 + 0);
                            c.A2 = c.T2;
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = psm.ReadU32(c.A2 + 0);
                                c.V1 = psm.ReadU32(c.A2 + 4);
                                c.A0 = psm.ReadU32(c.A2 + 8);
                                c.A1 = psm.ReadU32(c.A2 + 12);
                                psm.WriteU32(c.A3 + 0, c.V0);
                                psm.WriteU32(c.A3 + 4, c.V1);
                                psm.WriteU32(c.A3 + 8, c.A0);
                                psm.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16;
                                c.T6 = psm.ReadU32(c.SP + 56);
                                if (c.A2 != c.T6)
                                {
                                    c.A3 = c.A3 + 16;
                                }
                                else
                                {
                                    break;
                                }
                            } while (true);
                            c.A3 = c.A3 + 16;
                            c.V0 = psm.ReadU32(c.A2 + 0);
                            psm.WriteU32(c.A3 + 0, c.V0);
                            psm.WriteU32(c.T3 + 0, c.T0);
                            c.T3 = c.T0;
                            // A next address of 0 means the chain is used up: the loop stops
                            // early, returns 0 and leaves the remaining sub-quads unprocessed.
                            if (c.T3 == 0)
                            {
                                c.V0 = 0;
                                break;
                            }
                        }
                        else
                        {
                            c.A3 = c.T3;
                        }
                    }
                    else
                    {
                        // Above level 1 the sub-quad recurses with its four grid vertices, this
                        // level's record as template, level count minus 1, the current slot head
                        // and scratch base + 144; a count of 3 reaches up to 4 * 4 * 4 = 64
                        // sub-quads.
                        c.A0 = c.T1;
                        c.A1 = c.T0;
                        c.A2 = c.FP;
                        c.T6 = psm.ReadU32(c.SP + 148);
                        c.A3 = c.S7;
                        psm.WriteU32(c.SP + 16, c.T2);
                        psm.WriteU32(c.SP + 24, c.T3);
                        psm.WriteU32(c.SP + 28, c.T4);
                        psm.WriteU32(c.SP + 72, c.T2);
                        psm.WriteU32(c.SP + 80, c.T4);
                        c.V0 = c.T6 - 0x1;
                        psm.WriteU32(c.SP + 20, c.V0);
                        c.RA = 0x801999D4u;
                        UnkRecursivePrimFunc1_cen(c, m);
                        // The inner call's V0 is the next free slot, which becomes this level's
                        // head for the remaining sub-quads.
                        c.T3 = c.V0;
                        c.T4 = psm.ReadU32(c.SP + 80);
                        c.T2 = psm.ReadU32(c.SP + 72);
                    }
                    c.T6 = psm.ReadU32(c.SP + 48);
                    c.T6 = c.T6 + 0x1;
                    // After the fourth sub-quad the current slot head is returned in V0.
                    c.V0 = (uint)((int)c.T6 < (int)0x4 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        psm.WriteU32(c.SP + 48, c.T6);
                    }
                    else
                    {
                        psm.WriteU32(c.SP + 48, c.T6);
                        c.V0 = c.T3;
                        break;
                    }
                }
            }
            // Restores RA, FP and S7 down to S0 from the slots filled on entry and pops the
            // 128-byte frame.
            c.RA = psm.ReadU32(c.SP + 124);
            c.FP = psm.ReadU32(c.SP + 120);
            c.S7 = psm.ReadU32(c.SP + 116);
            c.S6 = psm.ReadU32(c.SP + 112);
            c.S5 = psm.ReadU32(c.SP + 108);
            c.S4 = psm.ReadU32(c.SP + 104);
            c.S3 = psm.ReadU32(c.SP + 100);
            c.S2 = psm.ReadU32(c.SP + 96);
            c.S1 = psm.ReadU32(c.SP + 92);
            c.S0 = psm.ReadU32(c.SP + 88);
            c.SP += 128;
        }
    }
}
