/*
 * Runs one entity's per-frame update and fills linked 52-byte-stride record chains with vertex
 * words, all through a shared CpuContext register set and PSMemory. Arguments arrive in A0–A2,
 * results come back in V0, and each method spills and restores the S registers and RA it uses.
 * func_801AA238 picks one of two animation scripts from a flag read out of a table. When that flag
 * turns on, it also spawns up to five jittered children. The three drawing routines fetch vertex
 * words through byte indices, write them only when NormalClip returns a positive value, and return
 * the next unused link. func_801AA988 spawns entities from a table that ends in -1, and does so
 * only once.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Entity update; A0 is the entity base, kept in S1. The halfword at +0x2c is the state: 0
        /// runs initialisation, 1 runs the spawn check, and any other value goes straight to
        /// animation. S4 becomes 1 unless the looked-up table halfword equals 1. S4 picks the
        /// animation script and is saved at +0x7c for the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA238(CpuContext c, IMemory m)
        {
            var x = (PSMemory)m;
            // Reserve a 0x28-byte frame and save RA and S0–S4 so they can be restored unchanged
            // before returning.
            c.SP -= 0x28;
            x.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            x.WriteU32(c.SP + 0x24, c.RA);
            x.WriteU32(c.SP + 0x20, c.S4);
            x.WriteU32(c.SP + 0x1C, c.S3);
            x.WriteU32(c.SP + 0x18, c.S2);
            x.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = (uint)x.ReadU16(c.S1 + 0x30);
            c.A0 = 0x1;
            c.V0 += 0x40;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 4;
            c.V1 -= c.V0;
            c.V1 <<= 2;
            c.At = 0x80070000;
            c.At += c.V1;
            c.V0 = (uint)x.ReadU16(c.At + 0x33fe);
            c.V1 = (uint)x.ReadU16(c.S1 + 0x2c);
            // After the XOR with 1, V0 is zero only when the table halfword was exactly 1. Both
            // branches below turn this into the S4 flag.
            c.V0 ^= 0x1;
            // State 0: set up the entity with the data at 0x80180648 and seed two fields. The
            // state halfword itself is not changed here.
            if (c.V1 == 0)
            {
                c.S4 = (0u < c.V0) ? 1u : 0u;
                c.A0 = 0x80180000;
                c.A0 += 0x648;
                c.RA = 0x801AA2B4;
                BO0_InitializeEntity(c, m);
                // Only the low 16 bits are stored, so +0x54 receives 0x8002.
                c.V0 = 0xFFFF8002u;
                x.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x0080;
                x.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            }
            else
            {
                c.S4 = (0u < c.V0) ? 1u : 0u;
                // State 1: compare this frame's flag with the one saved at +0x7c on the previous
                // call.
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)(short)x.ReadU16(c.S1 + 0x7c);

                    // The burst below runs only on a change from 0 to 1. A flag that stays 1
                    // across calls spawns nothing more.
                    if (c.V0 == 0)
                    {
                        if (c.S4 == 0x0)
                        {
                            c.S2 = 0x0;
                        }
                        else
                        {
                            c.S2 = 0x0;
                            c.S3 = 0x80080000;
                            c.S3 -= 0x27a8;
                            // Clear both halfwords at +0x50 and +0x52 before the burst starts.
                            x.WriteU16(c.S1 + 0x52, (ushort)(0x0));
                            x.WriteU16(c.S1 + 0x50, (ushort)(0x0));
                            c.A0 = c.S3;
                            // Exactly five attempts are made. S2 advances whether or not a slot
                            // was obtained, so fewer than five children appear when the routine at
                            // 0x801BFD64 returns zero.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.S3 + 0x1780;
                                c.RA = 0x801AA2FC;
                                // Called with A0 = S3 and A1 = S3 + 0x1780. A nonzero V0 is taken
                                // as the new child's base address.
                                Dispatcher.Call(c, m, 0x801BFD64);
                                c.S0 = c.V0;
                                if (c.S0 != 0)
                                {
                                    c.S2 += 0x1;
                                    c.A0 = 0x6;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801AA318;
                                    // Passes 6, the parent entity and the child to the routine at
                                    // 0x801BE7C8 before the child's fields are adjusted.
                                    Dispatcher.Call(c, m, 0x801BE7C8);
                                    c.RA = 0x801AA320;
                                    // Each rand result is masked to 0–15 and then reduced by 8,
                                    // giving an offset from -8 to +7. For example, a result of
                                    // 0x1234 masks to 4, which nudges the child's halfword at +0x2
                                    // by -4. A second draw does the same to +0x6.
                                    SoTN_main.rand(c, m);
                                    c.V1 = (uint)x.ReadU16(c.S0 + 0x2);
                                    c.V0 = c.V0 & 0xF;
                                    c.V1 -= 0x8;
                                    c.V1 += c.V0;
                                    x.WriteU16(c.S0 + 0x2, (ushort)(c.V1));
                                    c.RA = 0x801AA338;
                                    SoTN_main.rand(c, m);
                                    c.V1 = 0x10;
                                    c.A0 = (uint)x.ReadU16(c.S0 + 0x6);
                                    c.V0 = c.V0 & 0xF;
                                    x.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
                                    c.A0 -= 0x8;
                                    c.A0 += c.V0;
                                    x.WriteU16(c.S0 + 0x6, (ushort)(c.A0));
                                }
                                else
                                {
                                    c.S2 += 0x1;
                                }

                                // Signed test: the loop exits once S2 reaches 5.
                                c.V0 = (uint)(((int)c.S2 < 0x5) ? 1 : 0);
                                if (c.V0 == 0x0)
                                {
                                    break;
                                }

                                c.A0 = c.S3;
                            }

                            c.A0 = c.S3;
                        }
                    }
                }
            }

            // Choose the animation script: 0x801808B4 when the flag is set, otherwise 0x801808A8.
            if (c.S4 != 0x0)
            {
                c.A0 = 0x80180000;
                c.A0 += 0x8B4;
            }
            else
            {
                c.A0 = 0x80180000;
                c.A0 += 0x8A8;
            }

            c.A1 = c.S1;
            c.RA = 0x801AA388;
            BO0_AnimateEntity(c, m);
            x.WriteU16(c.S1 + 0x7c, (ushort)(c.S4));
            c.RA = x.ReadU32(c.SP + 0x24);
            c.S4 = x.ReadU32(c.SP + 0x20);
            c.S3 = x.ReadU32(c.SP + 0x1C);
            c.S2 = x.ReadU32(c.SP + 0x18);
            c.S1 = x.ReadU32(c.SP + 0x14);
            c.S0 = x.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
        }

        /// <summary>
        /// Fills two linked records from one face record at A1, using the halfword and byte at A2.
        /// Vertex words come from a word table at 0x1F800000, indexed by the face's bytes. The
        /// second record reuses vertices 0 and 1, the word of index byte 4, and the midpoint of
        /// vertices 0 and 1. On return, V0 holds the link following the second record, or A0
        /// unchanged when the clip test fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA3B0_bo0(CpuContext c, IMemory m)
        {
            var x = (PSMemory)m;
            c.SP -= 0x30;
            x.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            x.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            x.WriteU32(c.SP + 0x24, c.S5);
            c.S5 = c.A2;
            x.WriteU32(c.SP + 0x18, c.S2);
            // S2 is the base of the word table. Each index byte is multiplied by 4, so index 5
            // reads the word at 0x1F800014.
            c.S2 = 0x1F800000;
            x.WriteU32(c.SP + 0x2C, c.RA);
            x.WriteU32(c.SP + 0x28, c.S6);
            x.WriteU32(c.SP + 0x20, c.S4);
            x.WriteU32(c.SP + 0x1C, c.S3);
            c.V0 = (uint)x.ReadU8(c.S1);
            c.A1 = (uint)x.ReadU8(c.S1 + 0x1);
            c.V1 = (uint)x.ReadU8(c.S1 + 0x2);
            c.V0 <<= 2;
            c.V0 += c.S2;
            c.A1 <<= 2;
            c.A1 += c.S2;
            c.V1 <<= 2;
            c.V1 += c.S2;
            c.S4 = (uint)x.ReadU32(c.V0);
            c.S3 = (uint)x.ReadU32(c.A1);
            c.S6 = (uint)x.ReadU32(c.V1);
            c.A0 = c.S4;
            c.A1 = c.S3;
            c.A2 = c.S6;
            c.RA = 0x801AA424;
            // The three vertex words from index bytes 0–2 are tested first. All writes below
            // happen only when the result is positive.
            SoTN_main.NormalClip(c, m);

            if ((int)c.V0 > 0x0)
            {
                c.A1 = 0xF;
                c.V1 = (uint)x.ReadU8(c.S1 + 0x3);
                c.V0 = (uint)x.ReadU8(c.S1 + 0x4);
                c.V1 <<= 2;
                c.V1 += c.S2;
                c.V0 <<= 2;
                c.V0 += c.S2;
                c.A0 = (uint)x.ReadU32(c.V1);
                c.T0 = (uint)x.ReadU32(c.V0);
                c.A3 = 0x6;
                // First record: fixed bytes and halfwords are written, along with vertices 0, 1
                // and 2 at +0x8, +0x14 and +0x20 and the word of index byte 3 at +0x2c.
                x.WriteU16(c.S0 + 0x1a, (ushort)(c.A1)); // 0x001A
                c.V1 = (uint)x.ReadU16(c.S5);
                c.V0 = 0x4;
                x.WriteU8(c.S0 + 0x24, (byte)(c.V0)); // 0x0024
                x.WriteU8(c.S0 + 0xc, (byte)(c.V0)); // 0x000C
                c.V0 = 0x7c;
                x.WriteU8(c.S0 + 0x30, (byte)(c.V0)); // 0x0030
                x.WriteU8(c.S0 + 0x18, (byte)(c.V0)); // 0x0018
                c.V0 = 0x3;
                x.WriteU8(c.S0 + 0x19, (byte)(c.V0)); // 0x0019
                x.WriteU8(c.S0 + 0xd, (byte)(c.V0)); // 0x000D
                c.V0 = 0x9e;
                x.WriteU8(c.S0 + 0x31, (byte)(c.V0)); // 0x0031
                x.WriteU8(c.S0 + 0x25, (byte)(c.V0)); // 0x0025
                x.WriteU32(c.S0 + 0x8, (uint)c.S4); // 0x0008
                x.WriteU32(c.S0 + 0x14, (uint)c.S3); // 0x0014
                x.WriteU32(c.S0 + 0x20, (uint)c.S6); // 0x0020
                x.WriteU16(c.S0 + 0x32, (ushort)(c.A3)); // 0x0032
                x.WriteU16(c.S0 + 0xe, (ushort)(c.V1)); // 0x000E
                x.WriteU32(c.S0 + 0x2c, (uint)c.A0); // 0x002C
                // One byte from A2+2 is copied into bytes +4..+6. The whole word at +4, including
                // byte +7, is then copied to +0x10, +0x1c and +0x28.
                c.V0 = (uint)x.ReadU8(c.S5 + 0x2);
                x.WriteU8(c.S0 + 0x6, (byte)(c.V0)); // 0x0006
                x.WriteU8(c.S0 + 0x5, (byte)(c.V0)); // 0x0005
                x.WriteU8(c.S0 + 0x4, (byte)(c.V0)); // 0x0004
                c.V0 = (uint)x.ReadU32(c.S0 + 0x4);
                c.V1 = (uint)x.ReadU32(c.S0 + 0x4);
                c.A0 = (uint)x.ReadU32(c.S0 + 0x4);
                x.WriteU32(c.S0 + 0x10, (uint)c.V0); // 0x0010
                x.WriteU32(c.S0 + 0x1c, (uint)c.V1); // 0x001C
                x.WriteU32(c.S0 + 0x28, (uint)c.A0); // 0x0028
                // Follow the link word at offset 0 to reach the second record.
                c.S0 = (uint)x.ReadU32(c.S0 + 0x0);
                x.WriteU16(c.S0 + 0x1a, (ushort)(c.A1)); // 0x001A
                c.V0 = (uint)x.ReadU16(c.S5);
                x.WriteU16(c.S0 + 0xe, (ushort)(c.V0)); // 0x000E
                // Read the second record's link early; it becomes the return value in V0.
                c.V0 = (uint)x.ReadU32(c.S0 + 0x0);
                c.A0 = 0xfe;
                x.WriteU8(c.S0 + 0xc, (byte)(c.A0)); // 0x000C
                x.WriteU8(c.S0 + 0x30, (byte)(c.A0)); // 0x0030
                x.WriteU32(c.S0 + 0x8, c.S4); // 0x0008
                // Reads back the low halfwords of the words just written. Vertex 0's low half
                // comes from +0x8 and vertex 1's from +0x2c; their high halves come from +0xa and
                // +0x2e further down.
                c.A0 = (uint)(short)x.ReadU16(c.S0 + 0x8);
                x.WriteU32(c.S0 + 0x2c, c.S3); // 0x002C
                c.A2 = (uint)(short)x.ReadU16(c.S0 + 0x2c);
                c.A1 = 0xac;
                x.WriteU8(c.S0 + 0xd, (byte)(c.A1)); // 0x000D
                x.WriteU8(c.S0 + 0x25, (byte)(c.A1)); // 0x0025
                x.WriteU8(c.S0 + 0x31, (byte)(c.A1)); // 0x0031
                c.A1 = (uint)(short)x.ReadU16(c.S0 + 0x2e);
                c.V1 = 0xc2;
                x.WriteU8(c.S0 + 0x18, (byte)(c.V1)); // 0x0018
                x.WriteU8(c.S0 + 0x24, (byte)(c.V1)); // 0x0024
                c.V1 = 0x6c;
                x.WriteU8(c.S0 + 0x19, (byte)(c.V1)); // 0x0019
                x.WriteU32(c.S0 + 0x14, c.T0); // 0x0014
                x.WriteU16(c.S0 + 0x32, (ushort)(c.A3)); // 0x0032
                // Signed halving that rounds toward zero: adding the sign bit before the
                // arithmetic shift does this. For example, -3 + 0 = -3, plus 1 gives -2, and the
                // shift gives -1 rather than -2. The halved values become the midpoint halves at
                // +0x20 and +0x22.
                c.A0 += c.A2;
                c.V1 = c.A0 >> 31;
                c.A0 += c.V1;
                c.V1 = (uint)(short)x.ReadU16(c.S0 + 0xa);
                c.A0 = (uint)((int)c.A0 >> 1);
                x.WriteU16(c.S0 + 0x20, (ushort)(c.A0)); // 0x0020
                c.V1 += c.A1;
                c.A0 = c.V1 >> 31;
                c.V1 += c.A0;
                c.V1 = (uint)((int)c.V1 >> 1);
                x.WriteU16(c.S0 + 0x22, (ushort)(c.V1)); // 0x0022
                c.V1 = (uint)x.ReadU8(c.S5 + 0x2);
                x.WriteU8(c.S0 + 0x6, (byte)(c.V1)); // 0x0006
                x.WriteU8(c.S0 + 0x5, (byte)(c.V1)); // 0x0005
                x.WriteU8(c.S0 + 0x4, (byte)(c.V1)); // 0x0004
                c.V1 = (uint)x.ReadU32(c.S0 + 0x4);
                c.A0 = (uint)x.ReadU32(c.S0 + 0x4);
                c.A1 = (uint)x.ReadU32(c.S0 + 0x4);
                x.WriteU32(c.S0 + 0x10, (uint)c.V1); // 0x0010
                x.WriteU32(c.S0 + 0x1c, (uint)c.A0); // 0x001C
                x.WriteU32(c.S0 + 0x28, (uint)c.A1); // 0x0028
            }
            else
            {
                // Clip test failed: nothing is written, and V0 returns the original record
                // unchanged.
                c.A1 = 0xF;
                c.V0 = c.S0;
            }

            c.RA = x.ReadU32(c.SP + 0x2C);
            c.S6 = x.ReadU32(c.SP + 0x28);
            c.S5 = x.ReadU32(c.SP + 0x24);
            c.S4 = x.ReadU32(c.SP + 0x20);
            c.S3 = x.ReadU32(c.SP + 0x1C);
            c.S2 = x.ReadU32(c.SP + 0x18);
            c.S1 = x.ReadU32(c.SP + 0x14);
            c.S0 = x.ReadU32(c.SP + 0x10);
            c.SP += 0x30;
        }

        /// <summary>
        /// Splits a four-vertex face into two linked records along the midpoints of vertices 0–1
        /// and vertices 2–3. A1 is the face record and A2 the halfword-and-byte source. The first
        /// record keeps vertices 0 and 2 plus both midpoints. The second keeps vertices 1 and 3
        /// plus the same midpoints. V0 returns the next link, or A0 when the clip test fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA5C0_bo0(CpuContext c, IMemory m)
        {
            var x = (PSMemory)m;
            c.SP -= 0x38;
            x.WriteU32(c.SP + 0x20, c.S0);
            c.S0 = c.A0;
            x.WriteU32(c.SP + 0x24, c.S1);
            c.S1 = c.A1;
            x.WriteU32(c.SP + 0x30, c.RA);
            x.WriteU32(c.SP + 0x2C, c.S3);
            x.WriteU32(c.SP + 0x28, c.S2);
            c.V0 = (uint)x.ReadU8(c.S1);
            c.S2 = 0x1F800000;
            c.V0 <<= 2;
            c.V0 += c.S2;
            c.A0 = (uint)x.ReadU32(c.V0);
            // The vertex words are kept in the stack frame at +0x10..+0x1c so that their 16-bit
            // halves can be read back separately.
            x.WriteU32(c.SP + 0x10, (uint)c.A0);
            c.V0 = (uint)x.ReadU8(c.S1 + 0x1);
            c.V0 <<= 2;
            c.V0 += c.S2;
            c.A1 = (uint)x.ReadU32(c.V0);
            x.WriteU32(c.SP + 0x14, (uint)c.A1);
            c.V0 = (uint)x.ReadU8(c.S1 + 0x2);
            c.S3 = c.A2;
            c.V0 <<= 2;
            c.V0 += c.S2;
            c.A2 = (uint)x.ReadU32(c.V0);
            x.WriteU32(c.SP + 0x18, (uint)c.A2);
            c.RA = 0x801AA634;
            SoTN_main.NormalClip(c, m);

            if ((int)c.V0 > 0x0)
            {
                c.T6 = 0xF;
                c.T4 = 0x4;
                c.V0 = (uint)x.ReadU8(c.S1 + 0x3);
                c.T3 = 0x7c;
                c.V0 <<= 2;
                c.V0 += c.S2;
                c.V0 = (uint)x.ReadU32(c.V0);
                c.T2 = 0x3;
                x.WriteU16(c.S0 + 0x1a, (ushort)(c.T6)); // 0x001A
                x.WriteU32(c.SP + 0x1C, (uint)c.V0);
                c.V1 = (uint)x.ReadU16(c.S3);
                c.T1 = 0x9e;
                x.WriteU8(c.S0 + 0x24, (byte)(c.T4)); // 0x0024
                x.WriteU8(c.S0 + 0xc, (byte)(c.T4)); // 0x000C
                x.WriteU8(c.S0 + 0x30, (byte)(c.T3)); // 0x0030
                x.WriteU8(c.S0 + 0x18, (byte)(c.T3)); // 0x0018
                x.WriteU8(c.S0 + 0x19, (byte)(c.T2)); // 0x0019
                x.WriteU8(c.S0 + 0xd, (byte)(c.T2)); // 0x000D
                x.WriteU8(c.S0 + 0x31, (byte)(c.T1)); // 0x0031
                x.WriteU8(c.S0 + 0x25, (byte)(c.T1)); // 0x0025
                c.V0 = (uint)x.ReadU32(c.SP + 0x10);
                x.WriteU32(c.S0 + 0x8, (uint)c.V0); // 0x0008
                c.V0 = (uint)x.ReadU32(c.SP + 0x18);
                x.WriteU32(c.S0 + 0x20, (uint)c.V0); // 0x0020
                // Midpoints are computed one halfword at a time, with a sign-bit correction added
                // before the halving. Only the low 16 bits are stored, so the unsigned shift gives
                // the same result as a signed one. For example, -3 + 0 becomes 0xFFFFFFFD; adding
                // 1 gives 0xFFFFFFFE, and shifting gives 0x7FFFFFFF, which stores as 0xFFFF (-1).
                c.T0 = (uint)(short)x.ReadU16(c.SP + 0x10);
                c.V0 = (uint)(short)x.ReadU16(c.SP + 0x14);
                x.WriteU16(c.S0 + 0xe, (ushort)(c.V1)); // 0x000E
                c.A3 = (uint)(short)x.ReadU16(c.SP + 0x18);
                c.T0 += c.V0;
                c.V0 = c.T0 >> 31;
                c.T0 += c.V0;
                c.V0 = (uint)(short)x.ReadU16(c.SP + 0x1C);
                c.T0 >>= 1;
                x.WriteU16(c.S0 + 0x14, (ushort)(c.T0)); // 0x0014
                c.A3 += c.V0;
                c.V0 = c.A3 >> 31;
                c.A3 += c.V0;
                c.A3 >>= 1;
                x.WriteU16(c.S0 + 0x2c, (ushort)(c.A3)); // 0x002C
                c.A0 = (uint)(short)x.ReadU16(c.SP + 0x12);
                c.V0 = (uint)(short)x.ReadU16(c.SP + 0x16);
                c.A0 += c.V0;
                c.V0 = c.A0 >> 31;
                c.A0 += c.V0;
                c.A0 >>= 1;
                x.WriteU16(c.S0 + 0x16, (ushort)(c.A0)); // 0x0016
                c.V1 = (uint)(short)x.ReadU16(c.SP + 0x1A);
                c.V0 = (uint)(short)x.ReadU16(c.SP + 0x1E);
                c.T5 = 0x6;
                x.WriteU16(c.S0 + 0x32, (ushort)(c.T5)); // 0x0032
                c.V1 += c.V0;
                c.V0 = c.V1 >> 31;
                c.V1 += c.V0;
                c.V1 >>= 1;
                x.WriteU16(c.S0 + 0x2e, (ushort)(c.V1)); // 0x002E
                // Byte A2+4 is copied into bytes +4..+6, and the word at +4 is then copied into
                // three later slots.
                c.V0 = (uint)x.ReadU8(c.S3 + 0x4);
                x.WriteU8(c.S0 + 0x6, (byte)(c.V0)); // 0x0006
                x.WriteU8(c.S0 + 0x5, (byte)(c.V0)); // 0x0005
                x.WriteU8(c.S0 + 0x4, (byte)(c.V0)); // 0x0004
                c.V0 = (uint)x.ReadU32(c.S0 + 0x4);
                c.A1 = (uint)x.ReadU32(c.S0 + 0x4);
                c.A2 = (uint)x.ReadU32(c.S0 + 0x4);
                x.WriteU32(c.S0 + 0x10, (uint)c.V0); // 0x0010
                x.WriteU32(c.S0 + 0x1c, (uint)c.A1); // 0x001C
                x.WriteU32(c.S0 + 0x28, (uint)c.A2); // 0x0028
                // Move to the linked second record, which reuses the fixed bytes held in T1–T6.
                c.S0 = (uint)x.ReadU32(c.S0 + 0x0);
                x.WriteU16(c.S0 + 0x1a, (ushort)(c.T6)); // 0x001A
                c.A1 = (uint)x.ReadU16(c.S3);
                x.WriteU8(c.S0 + 0x24, (byte)(c.T4)); // 0x0024
                x.WriteU8(c.S0 + 0xc, (byte)(c.T4)); // 0x000C
                x.WriteU8(c.S0 + 0x30, (byte)(c.T3)); // 0x0030
                x.WriteU8(c.S0 + 0x18, (byte)(c.T3)); // 0x0018
                x.WriteU8(c.S0 + 0x19, (byte)(c.T2)); // 0x0019
                x.WriteU8(c.S0 + 0xd, (byte)(c.T2)); // 0x000D
                x.WriteU8(c.S0 + 0x31, (byte)(c.T1)); // 0x0031
                x.WriteU8(c.S0 + 0x25, (byte)(c.T1)); // 0x0025
                c.V0 = (uint)x.ReadU32(c.SP + 0x14);
                x.WriteU32(c.S0 + 0x14, (uint)c.V0); // 0x0014
                c.V0 = (uint)x.ReadU32(c.SP + 0x1C);
                // The midpoint halves computed above are written again, this time in the second
                // record's first and third vertex slots.
                x.WriteU16(c.S0 + 0x8, (ushort)(c.T0)); // 0x0008
                x.WriteU16(c.S0 + 0x20, (ushort)(c.A3)); // 0x0020
                x.WriteU16(c.S0 + 0xa, (ushort)(c.A0)); // 0x000A
                x.WriteU16(c.S0 + 0x22, (ushort)(c.V1)); // 0x0022
                x.WriteU16(c.S0 + 0x32, (ushort)(c.T5)); // 0x0032
                x.WriteU16(c.S0 + 0xe, (ushort)(c.A1)); // 0x000E
                x.WriteU32(c.S0 + 0x2c, (uint)c.V0); // 0x002C
                c.V0 = (uint)x.ReadU8(c.S3 + 0x4);
                x.WriteU8(c.S0 + 0x6, (byte)(c.V0)); // 0x0006
                x.WriteU8(c.S0 + 0x5, (byte)(c.V0)); // 0x0005
                x.WriteU8(c.S0 + 0x4, (byte)(c.V0)); // 0x0004
                c.V0 = (uint)x.ReadU32(c.S0 + 0x4);
                x.WriteU32(c.S0 + 0x10, (uint)c.V0); // 0x0010
                c.V1 = (uint)x.ReadU32(c.S0 + 0x4);
                // The second record's link is the value returned in V0.
                c.V0 = (uint)x.ReadU32(c.S0 + 0x0);
                c.A0 = (uint)x.ReadU32(c.S0 + 0x4);
                x.WriteU32(c.S0 + 0x1c, (uint)c.V1); // 0x001C
                x.WriteU32(c.S0 + 0x28, (uint)c.A0); // 0x0028
            }
            else
            {
                // Clip test failed: V0 returns A0 unchanged, and no record is touched.
                c.T6 = 0xF;
                c.V0 = c.S0;
            }

            c.RA = x.ReadU32(c.SP + 0x30);
            c.S3 = x.ReadU32(c.SP + 0x2C);
            c.S2 = x.ReadU32(c.SP + 0x28);
            c.S1 = x.ReadU32(c.SP + 0x24);
            c.S0 = x.ReadU32(c.SP + 0x20);
            c.SP += 0x38;
        }

        /// <summary>
        /// Tests the first face record's indices 0–2 with NormalClip. If the result is positive, it
        /// fills four linked records from the four face records that follow. Each of those face
        /// records supplies four index bytes into the word table at 0x1F800000. A2 supplies the
        /// halfword and the replicated byte. V0 returns the link after the fourth record, or A0
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_DrawRoof(CpuContext c, IMemory m)
        {
            var x = (PSMemory)m;
            c.SP -= 0x20;
            x.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            x.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            x.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A2;
            c.A1 = 0x1F800000;
            x.WriteU32(c.SP + 0x1C, c.RA);
            c.A0 = (uint)x.ReadU8(c.S1 + 0x0);
            c.V1 = (uint)x.ReadU8(c.S1 + 0x1);
            c.V0 = (uint)x.ReadU8(c.S1 + 0x2);
            c.A0 <<= 2;
            c.A0 += c.A1;
            c.V1 <<= 2;
            c.V1 += c.A1;
            c.V0 <<= 2;
            c.V0 += c.A1;
            c.A0 = (uint)x.ReadU32(c.A0);
            c.A1 = (uint)x.ReadU32(c.V1);
            c.A2 = (uint)x.ReadU32(c.V0);
            c.RA = 0x801AA860;
            SoTN_main.NormalClip(c, m);

            if ((int)c.V0 > 0x0)
            {
                c.V0 = c.S0;
                // Skip the record used only for the clip test; the drawn faces start at the next
                // one.
                c.S1 += 0x4;
                c.A3 = 0x0;
                c.T3 = 0x82;
                c.T2 = 0xbe;
                c.T1 = 0x6c;
                c.T0 = 0xa4;
                c.A2 = 0x1F800000;
                // A1 runs three bytes ahead of S1. A1-2, A1-1 and A1 therefore address index bytes
                // 1–3 of the current face record, and both pointers step by 4 per pass.
                c.A1 = c.S1 + 0x3;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 0xF;
                    x.WriteU16(c.S0 + 0x1a, (ushort)(c.V0)); // 0x001A
                    c.V0 = (uint)x.ReadU16(c.S2);
                    x.WriteU8(c.S0 + 0x24, (byte)(c.T3)); // 0x0024
                    x.WriteU8(c.S0 + 0xc, (byte)(c.T3)); // 0x000C
                    x.WriteU8(c.S0 + 0x30, (byte)(c.T2)); // 0x0030
                    x.WriteU8(c.S0 + 0x18, (byte)(c.T2)); // 0x0018
                    x.WriteU8(c.S0 + 0x19, (byte)(c.T1)); // 0x0019
                    x.WriteU8(c.S0 + 0xd, (byte)(c.T1)); // 0x000D
                    x.WriteU8(c.S0 + 0x31, (byte)(c.T0)); // 0x0031
                    x.WriteU8(c.S0 + 0x25, (byte)(c.T0)); // 0x0025
                    x.WriteU16(c.S0 + 0xe, (ushort)(c.V0)); // 0x000E
                    c.V0 = (uint)x.ReadU8(c.S1 + 0x0);
                    c.V0 <<= 2;
                    c.V0 += c.A2;
                    c.V0 = (uint)x.ReadU32(c.V0);
                    x.WriteU32(c.S0 + 0x8, (uint)c.V0); // 0x0008
                    c.V0 = (uint)x.ReadU8(c.A1 - 0x2);
                    c.V0 <<= 2;
                    c.V0 += c.A2;
                    c.V0 = (uint)x.ReadU32(c.V0);
                    x.WriteU32(c.S0 + 0x14, (uint)c.V0); // 0x0014
                    c.V0 = (uint)x.ReadU8(c.A1 - 0x1);
                    c.V0 <<= 2;
                    c.V0 += c.A2;
                    c.V0 = (uint)x.ReadU32(c.V0);
                    x.WriteU32(c.S0 + 0x20, (uint)c.V0); // 0x0020
                    c.V0 = (uint)x.ReadU8(c.A1 + 0x0);
                    // A3 counts filled records; the loop ends after the fourth.
                    c.A3 += 0x1;
                    c.V0 <<= 2;
                    c.V0 += c.A2;
                    c.V1 = (uint)x.ReadU32(c.V0);
                    c.V0 = 0x6;
                    x.WriteU16(c.S0 + 0x32, (ushort)(c.V0)); // 0x0032
                    x.WriteU32(c.S0 + 0x2c, (uint)c.V1); // 0x002C
                    c.V0 = (uint)x.ReadU8(c.S2 + 0x2);
                    c.S1 += 0x4;
                    x.WriteU8(c.S0 + 0x6, (byte)(c.V0)); // 0x0006
                    x.WriteU8(c.S0 + 0x5, (byte)(c.V0)); // 0x0005
                    x.WriteU8(c.S0 + 0x4, (byte)(c.V0)); // 0x0004
                    c.V0 = (uint)x.ReadU32(c.S0 + 0x4);
                    c.V1 = (uint)x.ReadU32(c.S0 + 0x4);
                    c.A0 = (uint)x.ReadU32(c.S0 + 0x4);
                    x.WriteU32(c.S0 + 0x10, (uint)c.V0); // 0x0010
                    c.V0 = (uint)(((int)c.A3 < 0x4) ? 1 : 0);
                    x.WriteU32(c.S0 + 0x1c, (uint)c.V1); // 0x001C
                    x.WriteU32(c.S0 + 0x28, (uint)c.A0); // 0x0028
                    // Advance to the linked record. After the last pass, S0 is the link returned
                    // in V0.
                    c.S0 = (uint)x.ReadU32(c.S0 + 0x0);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }

                    c.A1 += 0x4;
                }

                c.A1 += 0x4;
                c.V0 = c.S0;
            }
            else
            {
                c.V0 = c.S0;
            }

            c.RA = x.ReadU32(c.SP + 0x1C);
            c.S2 = x.ReadU32(c.SP + 0x18);
            c.S1 = x.ReadU32(c.SP + 0x14);
            c.S0 = x.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        /// <summary>
        /// One-shot spawner: A0 is the entity base. While its halfword at +0x2c is 0, it walks the
        /// halfword triples at 0x801809F4 and spawns one entity per triple. It then increments
        /// +0x2c so later calls do nothing. Spawning stops at the -1 sentinel or when no slot is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AA988_bo0(CpuContext c, IMemory m)
        {
            var x = (PSMemory)m;
            c.SP -= 0x28;
            x.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A0;
            x.WriteU32(c.SP + 0x24, c.RA);
            x.WriteU32(c.SP + 0x20, c.S4);
            x.WriteU32(c.SP + 0x1C, c.S3);
            x.WriteU32(c.SP + 0x14, c.S1);
            x.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = (uint)x.ReadU16(c.S2 + 0x2c);
            if (c.V0 == 0x0)
            {
                c.V0 = 0xFFFFFFFFu;
                c.S0 = 0x80180000;
                c.S0 += 0x9F4;
                // A table that begins with -1, compared as a signed halfword, spawns nothing.
                // +0x2c is still incremented.
                c.V1 = (uint)(short)x.ReadU16(c.S0 + 0x0);
                if (c.V1 != c.V0)
                {
                    c.S4 = 0x80080000;
                    c.S4 -= 0x27a8;
                    c.S3 = 0x80070000;
                    c.S3 += 0x308E;
                    c.A0 = c.S4;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S4 + 0x1780;
                        c.RA = 0x801AA9EC;
                        // Same slot request as in the entity update: A0 = 0x80080000 - 0x27a8 and
                        // A1 = A0 + 0x1780. A zero V0 ends the walk early.
                        Dispatcher.Call(c, m, 0x801BFD64);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 0x1E;
                            break;
                        }

                        c.A0 = 0x1E;
                        c.A1 = c.S1;
                        c.RA = 0x801AAA00;
                        // Passes 0x1E and the new slot to the routine at 0x801BE754 before its
                        // fields are set.
                        Dispatcher.Call(c, m, 0x801BE754);
                        // Each table coordinate is stored relative to a halfword in memory. The
                        // first value has the halfword at 0x8007308E subtracted; the second has
                        // the one at 0x80073092 subtracted. For example, a table value of 0x100
                        // with 0x40 stored there gives 0xC0 at +0x2. The third table value is
                        // copied to +0x30 unchanged.
                        c.V0 = (uint)x.ReadU16(c.S0 + 0x0);
                        c.V1 = (uint)x.ReadU16(c.S3 + 0x0);
                        c.S0 += 0x2;
                        c.V0 -= c.V1;
                        x.WriteU16(c.S1 + 0x2, (ushort)(c.V0)); // 0x0002
                        c.V0 = (uint)x.ReadU16(c.S0 + 0x0);
                        c.V1 = (uint)x.ReadU16(c.S3 + 0x4);
                        c.S0 += 0x2;
                        c.V0 -= c.V1;
                        x.WriteU16(c.S1 + 0x6, (ushort)(c.V0)); // 0x0006
                        c.V0 = (uint)x.ReadU16(c.S0 + 0x0);
                        c.S0 += 0x2;
                        x.WriteU16(c.S1 + 0x30, (ushort)(c.V0)); // 0x0030
                        // Peek at the next triple's first halfword. A value of -1 ends the walk,
                        // so every spawned triple was complete.
                        c.V1 = (uint)(short)x.ReadU16(c.S0 + 0x0);
                        c.V0 = 0xFFFFFFFFu;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = c.S4;
                            break;
                        }

                        c.A0 = c.S4;
                    }
                }

                // Runs whenever the state was 0, so this whole block executes only once per entity
                // until +0x2c is reset elsewhere.
                c.V0 = (uint)x.ReadU16(c.S2 + 0x2c);
                c.V0 += 0x1;
                x.WriteU16(c.S2 + 0x2c, (ushort)(c.V0)); // 0x002C
            }
            else
            {
                c.V0 = 0xFFFFFFFFu;
            }

            c.RA = x.ReadU32(c.SP + 0x24);
            c.S4 = x.ReadU32(c.SP + 0x20);
            c.S3 = x.ReadU32(c.SP + 0x1C);
            c.S2 = x.ReadU32(c.SP + 0x18);
            c.S1 = x.ReadU32(c.SP + 0x14);
            c.S0 = x.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
        }
    }
}
