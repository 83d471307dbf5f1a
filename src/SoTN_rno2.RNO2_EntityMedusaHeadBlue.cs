/*
 * Runs one entity's per-frame update and a set of helpers over a chain of records linked through
 * the word at offset 0. In these records the bytes at +19, +31 and +43 act as a frame index, a
 * hold timer and a flag. The helpers find the first free record or the first run of free records,
 * flip flags and a bit at +50 along a run, and step a table-driven animation of four halfwords.
 * They also project a record's four corners through the geometry hardware using values kept in the
 * record it links to, which PrimResetNext zeroes. Arguments and results pass through CpuContext
 * registers (A0, A1 in, V0 out).
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>Function RNO2_EntityMedusaHeadBlue</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityMedusaHeadBlue(CpuContext c, IMemory m)
        {
            // Sets up a 32-byte stack frame with S0 at SP+16, S1 at SP+20 and RA at SP+24, which
            // the block at label_lbl_801c1924 restores. Any new exit must go through that block.
            // S0 keeps the entity pointer from A0 for the whole call.
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V0 = mem.ReadU32(c.S0 + 52);
            // S1 becomes a fixed base address that the setup branch reads at +2, +6 and +20.
            c.S1 = 2147942400;
            c.S1 += 13272;
            // When bit 0x100 of the word at +52 is set, RNO2_EntityExplosionSpawn is called with
            // A0 and A1 both zero, and all other work for this frame is skipped.
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.A1 = 0;
                c.RA = 2149364544;
                RNO2_EntityExplosionSpawn(c, m);
                goto label_lbl_801c1924;
            }
            // The halfword at +44 picks the path: zero runs the one-time setup in the else branch,
            // nonzero runs the per-frame movement.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
            {
                // AnimateEntity receives a fixed table address in A0 and the entity in A1.
                c.A0 = 2149056512;
                c.A0 += 9080;
                c.A1 = c.S0;
                c.RA = 2149364584;
                RNO2_AnimateEntity(c, m);
                c.V0 = mem.ReadU32(c.S0 + 12);
                // The halfword at +86 advances by 2 only while the signed word at +12 is above
                // zero.
                if ((int)(c.V0) > 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 86);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                // Adds the signed halfword at +128 to the word at +12 and stores the sum on both
                // branches. The negative branch only negates V1 so the bound test below works on
                // the magnitude.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128);
                c.V1 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0;
                if ((int)(c.V1) >= 0)
                {
                    mem.WriteU32(c.S0 + 12, c.V1);
                }
                else
                {
                    mem.WriteU32(c.S0 + 12, c.V1);
                    c.V1 = 0u - c.V1;
                }
                // The bound is 131072|32767 = 163839. Example: with +12 at 160000 and +128 at
                // 10240, the sum 170240 exceeds it, so +128 becomes -10240 and the next frame
                // brings +12 back to 160000.
                c.V0 = 131072;
                c.V0 = c.V0 | 32767;
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V0 = 0u - c.V0;
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                }
                c.RA = 2149364692;
                func_801BA4BC(c, m);
            }
            else
            {
                // Setup passes base+2464 to InitializeEntity, or base+2452 when the halfword at
                // +48 is zero.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.A0 = 2149056512;
                c.A0 += 2464;
                if (c.V0 == 0)
                {
                    c.A0 = 2149056512;
                    c.A0 += 2452;
                }
                c.RA = 2149364736;
                RNO2_InitializeEntity(c, m);
                // Copies the halfword at S1+6 into the entity, then picks an 8-byte record from
                // the signed halfword at S1+2. A value below 80 selects record 1 and a value of
                // 177 or more selects record 0. Values in between use (halfword at S1+20 plus 1) &
                // 1, unless rand's low two bits are zero, in which case that halfword times 8 is
                // the offset.
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
                c.V0 = (uint)((int)(c.A0) < 80 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 0;
                }
                else
                {
                    // Paths that jump to label_lbl_801c18F8 shift V1 by 3 there. Paths that jump
                    // to label_lbl_801c1888 have already shifted, so V1 = 1 ends as offset 8.
                    c.V1 = 0;
                    c.V1 = 1;
                    goto label_lbl_801c18F8;
                }
                c.V0 = (uint)((int)(c.A0) < 177 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 << 3;
                    goto label_lbl_801c1888;
                }
                c.V1 = c.V1 << 3;
                c.RA = 2149364796;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0)
                {
                    c.V1 = mem.ReadU16(c.S1 + 20);
                    c.V1 = c.V1 << 3;
                    goto label_lbl_801c1888;
                }
                c.V0 = mem.ReadU16(c.S1 + 20);
                c.V0 = c.V0 + 1;
                c.V1 = c.V0 & 1;
            label_lbl_801c18F8:
                c.V1 = c.V1 << 3;
            label_lbl_801c1888:
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU16(c.At + 9092);
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU32(c.At + 9088);
                mem.WriteU32(c.S0 + 8, c.V0);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU16(c.At + 9094);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.RA = 2149364900;
                Random_rno2(c, m);
                // Random_rno2's low 4 bits n give a start value of 163840 - (n*5 << 12), which is
                // 163840 - n*20480. For n=3 this is 163840 - 61440 = 102400.
                c.A0 = 131072;
                c.A0 = c.A0 | 32768;
                c.V0 = c.V0 & 15;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 12;
                c.A0 = c.A0 - c.V1;
                // The start velocity points back toward zero. A positive start gets -10240
                // (4294957056 as 32 bits), and zero or negative gets +10240. n=8 gives exactly 0
                // and so +10240, while n=15 gives -143360.
                if ((int)(c.A0) <= 0)
                {
                    mem.WriteU32(c.S0 + 12, c.A0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 12, c.A0);
                    c.V0 = 4294957056;
                    goto label_lbl_801c1910;
                }
                c.V0 = 10240;
            label_lbl_801c1910:
                mem.WriteU16(c.S0 + 128, (ushort)c.V0);
            }
        label_lbl_801c1924:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>Function RNO2_UnkPrimHelper</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_UnkPrimHelper(CpuContext c, IMemory m)
        {
            // Uses a 144-byte frame. S0-S2 and RA are saved at SP+128..140. SP+88 holds a 32-byte
            // matrix, SP+120 an 8-byte angle vector, SP+40..48 a three-word vector and SP+56..87
            // four 8-byte corner vectors.
            PSMemory mem = (PSMemory)m;
            c.SP -= 144;
            mem.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140, c.RA);
            mem.WriteU32(c.SP + 136, c.S2);
            mem.WriteU32(c.SP + 132, c.S1);
            // Copies 8 bytes from a fixed address into SP+120 with paired left/right word loads
            // and stores, which work at any alignment. This vector is the angle input RotMatrix
            // reads through A0.
            c.A1 = 2149253120;
            c.A1 = c.A1 + 8280;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.SP + 123, c.V0);
            mem.WriteWordRight(c.SP + 120, c.V0);
            mem.WriteWordLeft(c.SP + 127, c.V1);
            mem.WriteWordRight(c.SP + 124, c.V1);
            // S0 is the record and P, the word at S0+0, is the record it links to. With bit 8 of
            // S0+43 set, x advances as 16.16 with the integer at P+20 and the fraction at P+22, so
            // the halves are rebuilt as a word at SP+16, have the word at P+12 added, and are
            // split back. Example: 100 and 0xC000 plus 0x8000 gives 0x00650000, so P+20 becomes
            // 101 and P+22 becomes 0.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                c.A1 = c.SP + 120;
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU16(c.V0 + 20);
                mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU16(c.V0 + 22);
                mem.WriteU16(c.SP + 16, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V1 = mem.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU16(c.SP + 18);
                mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU16(c.SP + 16);
                mem.WriteU16(c.V1 + 22, (ushort)c.V0);
                // y is an ordinary word at P+8 with its integer half at P+10, advanced by the word
                // at P+16.
                c.V1 = mem.ReadU32(c.S0 + 0);
                c.V0 = mem.ReadU32(c.V1 + 8);
                c.A0 = mem.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            // The byte at P+42 fills three bytes in each 12-byte block at +4, +16, +28 and +40.
            // Bytes +7, +19, +31 and +43 are never written, so the index, timer and flag survive.
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A0 = c.A1;
            c.V1 = mem.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
            mem.WriteU16(c.S0 + 4, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42, (byte)c.V1);
            mem.WriteU8(c.S0 + 30, (byte)c.V1);
            mem.WriteU8(c.S0 + 18, (byte)c.V1);
            mem.WriteU8(c.S0 + 6, (byte)c.V1);
            // The vector (0, 0, 1024 minus signed P+24) at SP+40 becomes the translation passed to
            // TransMatrix.
            mem.WriteU32(c.SP + 40, 0);
            mem.WriteU32(c.SP + 44, 0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 24);
            c.V0 = 1024;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48, c.V0);
            c.RA = 2149365276;
            // RotMatrix fills the matrix at SP+88 from the angles at SP+120. S1 keeps that matrix
            // address for every later matrix call.
            SoTN_main.RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 32;
            // Bit 32 adds X and Y rotations from the signed halfwords at P+44 and P+46. The Z
            // rotation from P+26 is always applied after them.
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46);
                c.A0 = (uint)((int)(c.A0) >> 16);
                mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.RA = 2149365340;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
                c.A1 = c.S1;
                c.RA = 2149365352;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            mem.WriteU16(c.SP + 36, (ushort)c.V0);
            c.RA = 2149365384;
            SoTN_main.RotMatrixZ(c, m);
            // TransMatrix must read SP+40 before the scale branch reuses that buffer, so these two
            // steps cannot swap.
            c.A0 = c.S1;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 2149365400;
            SoTN_main.TransMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 16;
            // Bit 16 scales the matrix by (signed P+32, signed P+34, 4096). 4096 is unit scale in
            // the matrix's fixed-point format, so the third axis is unchanged.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
                mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
                c.V0 = 4096;
                mem.WriteU32(c.SP + 48, c.V0);
                mem.WriteU32(c.SP + 44, c.V1);
                c.RA = 2149365468;
                SoTN_main.ScaleMatrix(c, m);
            }
            // These geometry settings must be loaded before the Rtps calls below. They are
            // rotation, translation, projection distance 1024, and a screen offset built from the
            // integer x at P+20 and the integer y at P+10.
            c.A0 = c.S1;
            c.RA = 2149365476;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149365484;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024;
            c.RA = 2149365492;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 20);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 10);
            c.RA = 2149365516;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0);
            // Corners come from a width at P+28 and a height at P+30, each negated where needed
            // and halved toward zero by adding the sign bit before an arithmetic shift. For
            // example, -31 becomes -30 and then -15, while 31 becomes 15. The order is
            // (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2), (w/2,h/2), all with z 0.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            mem.WriteU16(c.SP + 56, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 60, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            mem.WriteU16(c.SP + 58, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)(c.V1) >> 1);
            mem.WriteU16(c.SP + 64, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 68, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            mem.WriteU16(c.SP + 66, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 28);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            mem.WriteU16(c.SP + 72, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 76, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)(c.V1) >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            mem.WriteU16(c.SP + 74, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)(c.V1) >> 1);
            mem.WriteU16(c.SP + 80, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 84, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)(c.V1) >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            mem.WriteU16(c.SP + 82, (ushort)c.V0);
            // Each corner's two words go into data registers 0 and 1, Rtps projects it, and
            // register 14 (the newest screen xy) is stored at S0+8, +20, +32 or +44, next to each
            // color block.
            c.V0 = c.SP + 56;
            {
                uint addr = c.V0;
                uint data = mem.ReadU32(addr);
                Gte.Write(0, data);
            }

            {
                uint addr = c.V0 + 4;
                uint data = mem.ReadU32(addr);
                Gte.Write(1, data);
            }

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            {
                uint data = Gte.Read(14);
                mem.WriteU32(c.V0, data);
            }

            c.V0 = c.SP + 64;
            {
                uint addr = c.V0;
                uint data = mem.ReadU32(addr);
                Gte.Write(0, data);
            }

            {
                uint addr = c.V0 + 4;
                uint data = mem.ReadU32(addr);
                Gte.Write(1, data);
            }

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            {
                uint data = Gte.Read(14);
                mem.WriteU32(c.V0, data);
            }

            c.V0 = c.SP + 72;
            {
                uint addr = c.V0;
                uint data = mem.ReadU32(addr);
                Gte.Write(0, data);
            }

            {
                uint addr = c.V0 + 4;
                uint data = mem.ReadU32(addr);
                Gte.Write(1, data);
            }

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            {
                uint data = Gte.Read(14);
                mem.WriteU32(c.V0, data);
            }

            c.V0 = c.SP + 80;
            {
                uint addr = c.V0;
                uint data = mem.ReadU32(addr);
                Gte.Write(0, data);
            }

            {
                uint addr = c.V0 + 4;
                uint data = mem.ReadU32(addr);
                Gte.Write(1, data);
            }

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            {
                uint data = Gte.Read(14);
                mem.WriteU32(c.V0, data);
            }

            // Restores the registers from the same offsets the prologue used and releases the
            // 144-byte frame.
            c.RA = mem.ReadU32(c.SP + 140);
            c.S2 = mem.ReadU32(c.SP + 136);
            c.S1 = mem.ReadU32(c.SP + 132);
            c.S0 = mem.ReadU32(c.SP + 128);
            c.SP += 144;
            return;
        }

        /// <summary>Function RNO2_UpdateAnimation</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_UpdateAnimation(CpuContext c, IMemory m)
        {
            // A0 points to a table of 5-byte frames and A1 to the record. The 8-byte frame
            // provides a halfword at SP+0, which is read back bytewise to split a value.
            PSMemory mem = (PSMemory)m;
            c.SP -= 8;

            c.T0 = c.A0;
            c.A3 = c.A1;
            // The table offset is the index byte at +19 times 5, masked to 8 bits. Index 3 gives
            // 15, and index 52 gives 260 & 255 = 4.
            c.V0 = mem.ReadU8(c.A3 + 19);
            c.A2 = 0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255;
            // While the timer at +31 is nonzero, the call only decrements it and returns 1 (A2 is
            // 0, OR 1).
            c.V0 = mem.ReadU8(c.A3 + 31);
            if (c.V0 != 0)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                // A duration byte of 0 restarts from frame 0. A duration of 255 returns 0 and
                // leaves both index and timer untouched, holding the current frame.
                c.V1 = mem.ReadU8(c.A1);
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                }
                else
                {
                    c.V0 = 255;
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 128;
                    }
                    else
                    {
                        c.A2 = 128;
                        c.V0 = 0;
                        goto label_lbl_801CBDA4;
                    }
                    // Frame bytes are duration, a base halfword (bytes 1-2), then bytes 3 and 4.
                    // The base goes to +12, base plus byte 3 to +24, base plus (byte 4 << 8) to
                    // +36 and base plus both to +48, each truncated to 16 bits. Example: base
                    // 0x1020 with bytes 0x10, 0x08 gives 0x1020, 0x1030, 0x1820, 0x1830.
                    c.V0 = mem.ReadU8(c.A1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU8(c.A3 + 31, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1);
                    c.A0 = mem.ReadU8(c.A1 + 1);
                    c.A1 = c.A1 + 2;
                    c.V0 = mem.ReadU8(c.A1 + 1);
                    c.A1 = mem.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.SP + 0, (ushort)c.A1);
                    c.A1 = c.V1 + c.A1;
                    mem.WriteU16(c.A3 + 12, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 0);
                    c.A0 = mem.ReadU8(c.A3 + 19);
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 24, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 1);
                    c.A0 = c.A0 + 1;
                    mem.WriteU16(c.A3 + 48, (ushort)c.A1);
                    mem.WriteU8(c.A3 + 19, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 36, (ushort)c.V1);
                    // Falls into the decrement with A2 = 128, so it returns 129 with the timer at
                    // duration-1. A frame of duration d is therefore current for d calls: one
                    // returning 129 and d-1 returning 1.
                    goto label_lbl_801CBD98;
                }
                // Restart clears the index and timer, loads frame 0 the same way and sets the
                // index to 1. It returns 0 (V0 cleared below) and jumps past the decrement, so
                // frame 0's timer keeps its full duration.
                mem.WriteU8(c.A3 + 19, (byte)0);
                mem.WriteU8(c.A3 + 31, (byte)0);
                c.V0 = mem.ReadU8(c.T0 + 0);
                mem.WriteU8(c.A3 + 31, (byte)c.V0);
                c.V0 = 0;
                c.A1 = mem.ReadU8(c.T0 + 4);
                c.A0 = mem.ReadU8(c.T0 + 1);
                c.A2 = mem.ReadU8(c.T0 + 3);
                c.V1 = mem.ReadU8(c.T0 + 2);
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.SP + 0, (ushort)c.A2);
                c.A2 = c.A0 + c.A2;
                mem.WriteU16(c.A3 + 12, (ushort)c.A0);
                c.V1 = mem.ReadU8(c.SP + 0);
                c.A1 = mem.ReadU8(c.A3 + 19);
                c.V1 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 24, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.SP + 1);
                c.A1 = c.A1 + 1;
                mem.WriteU16(c.A3 + 48, (ushort)c.A2);
                mem.WriteU8(c.A3 + 19, (byte)c.A1);
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.A3 + 36, (ushort)c.A0);
                goto label_lbl_801CBDA4;
            }
        label_lbl_801CBD98:
            c.V0 = c.A2 | 1;
            c.V1 = mem.ReadU8(c.A3 + 31);
            c.V0 = c.V0 & 255;
            c.V1 = c.V1 - 1;
            mem.WriteU8(c.A3 + 31, (byte)c.V1);
        label_lbl_801CBDA4:
            c.SP += 8;
            return;
        }

        /// <summary>Function RNO2_FindFirstUnkPrim</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_FindFirstUnkPrim(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Follows the word at +0 from A0 and returns the first record whose byte at +43 is
            // zero. It returns 0 for a null A0 or when no record qualifies. Interrupts.Poll runs
            // once per visited record.
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            for (; ; )
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0 + 0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
            return;
        }

        /// <summary>Function func_801CBA58_rno2</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CBA58_rno2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Returns the first record that starts a run of consecutive zero-flag records (byte
            // +43) whose length is the low byte of A1. It returns 0 if no run exists, if the chain
            // ends inside a candidate run, or if the count is 0, since the tally starts at 1.
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.T0 = c.A1 & 255;
            for (; ; )
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 != 0)
                {
                    c.V1 = 1;
                }
                else
                {
                    c.V1 = 1;
                    // The current record counts as 1. For counts above 1, links are followed until
                    // the tally reaches the count or a flagged record breaks the run.
                    c.V0 = (uint)((int)(c.V1) < (int)(c.T0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 255;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0 + 0);
                            if (c.A0 == 0)
                            {
                                c.V0 = 0;
                                return;
                            }
                            c.V0 = 0;
                            c.V0 = mem.ReadU8(c.A0 + 43);
                            if (c.V0 != 0)
                            {
                                break;
                            }
                            c.V1 = c.V1 + 1;
                            c.V0 = (uint)((int)(c.V1) < (int)(c.A2) ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    // A complete run returns its start, A3. Otherwise the scan resumes after the
                    // flagged record that broke the run. Example with count 3: free, free, used,
                    // free, free, free stops at 2, skips the used record and returns the fourth
                    // record.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0 + 0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
            return;
        }

        /// <summary>Function RNO2_PrimToggleVisibility</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_PrimToggleVisibility(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Flips the first record's flag byte at +43: zero becomes 1 and any nonzero value
            // becomes 0.
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.SP -= 8;
                goto label_lbl_801CBB24;
            }
            c.SP -= 8;
            mem.WriteU8(c.A0 + 43, (byte)0);
            goto label_lbl_801CBB44;
        label_lbl_801CBB80:
            Interrupts.Poll(c, m);
            c.V0 = 0;
            goto label_lbl_801CBB94;
        label_lbl_801CBB24:
            c.V0 = 1;
            mem.WriteU8(c.A0 + 43, (byte)c.V0);
        label_lbl_801CBB44:
            if ((int)(c.A1) <= 0)
            {
                c.V1 = 0;
            }
            else
            {
                c.V1 = 0;
                for (; ; )
                {
                    Interrupts.Poll(c, m);
                    // For each of the A1 records, a zero flag sets bit 8 of the halfword at +50
                    // and makes A2 = 1. A nonzero flag clears that bit (65527 keeps every other
                    // bit) and makes A2 = 0.
                    c.V0 = mem.ReadU8(c.A0 + 43);
                    if (c.V0 == 0)
                    {
                        c.A2 = 0;
                    }
                    else
                    {
                        c.A2 = 0;
                        c.V0 = mem.ReadU16(c.A0 + 50);
                        c.V0 = c.V0 & 65527;
                        goto label_lbl_801CBAD4;
                    }
                    c.V0 = mem.ReadU16(c.A0 + 50);
                    c.A2 = 1;
                    c.V0 = c.V0 | 8;
                label_lbl_801CBAD4:
                    mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0 + 0);
                    // If the chain ends before the count is reached, the method returns 0 through
                    // label_lbl_801CBB80.
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V1 + 1;
                        goto label_lbl_801CBB80;
                    }
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)(c.V1) < (int)(c.A1) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    // A2 is written into the next record's flag on both the continue and break
                    // paths, so flags alternate along the run starting from the first record's new
                    // value.
                    mem.WriteU8(c.A0 + 43, (byte)c.A2);
                }
                mem.WriteU8(c.A0 + 43, (byte)c.A2);
            }
            // Returns the record after the last one processed. Example with A1=2 over R0, R1, R2:
            // R0 is flipped, R0 and R1 get their +50 bit updated, R1 and R2 get flags, and R2 is
            // returned.
            c.V0 = c.A0;
        label_lbl_801CBB94:
            c.SP += 8;
            return;
        }

        /// <summary>Function RNO2_PrimResetNext</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_PrimResetNext(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Clears this record's index (+19), timer (+31) and flag (+43). In the record its word
            // at +0 points to, it zeroes the fields UnkPrimHelper reads: x at +20/+22, the words
            // at +8, +12 and +16, the halfwords at +24 to +34, and the bytes at +36, +37, +40 and
            // +42. The halfwords at +44 and +46 keep their values.
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU8(c.A0 + 19, (byte)0);
            mem.WriteU8(c.A0 + 31, (byte)0);
            mem.WriteU8(c.A0 + 43, (byte)0);
            mem.WriteU16(c.V0 + 20, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 22, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 10, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 8, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 14, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 12, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 18, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 16, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 24, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 26, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 28, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 30, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU8(c.V0 + 36, (byte)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU8(c.V0 + 37, (byte)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU8(c.V0 + 40, (byte)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU8(c.V0 + 42, (byte)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 32, (ushort)0);
            c.V0 = mem.ReadU32(c.A0 + 0);
            mem.WriteU16(c.V0 + 34, (ushort)0);
            return;
        }
    }
}
