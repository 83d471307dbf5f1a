/*
 * Recompiled routines that work on a singly linked chain of records in emulated memory, where each
 * record's first word points to the next record and its byte at +43 holds flag bits. Arguments
 * arrive in A0 and A1, results leave in V0, and SP frames with saved S0–S2 and RA follow the
 * register convention that callers rely on. RNO0_UnkPrimHelper advances values in the linked
 * record, loads a rotation, translation and optional scale into the geometry unit, then projects
 * four corner points into the record's 12-byte groups, whose three-byte runs
 * RNO0_PrimDecreaseBrightness later lowers. The search and toggle routines walk the chain by that
 * first word, RNO0_UpdateAnimation steps a five-byte frame table, and the reset and setup routines
 * zero or seed the fields the other routines read.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Runtime;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
#pragma warning disable 000, 164, 219

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Takes the record in A0 and repeatedly reads its linked record through the first word;
        /// the 144-byte frame holds an angle copy at SP+120, a matrix at SP+88, a vector at SP+40
        /// and four corner vectors from SP+56 to SP+87.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UnkPrimHelper(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The saved S0, S1, S2 and RA occupy the top 16 bytes of the frame and are reloaded
            // from the same slots at the end, so the slot offsets and frame size must change
            // together.
            c.SP = c.SP - 144;
            mem.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140, c.RA);
            mem.WriteU32(c.SP + 136, c.S2);
            mem.WriteU32(c.SP + 132, c.S1);
            // Copies eight bytes from the fixed address 0x801B0000 + 25120 to SP+120 using
            // left/right word pairs, which tolerate an address not aligned to four; this copy is
            // the angle input to RotMatrix below.
            c.A1 = 2149253120; // 0x801B0000
            c.A1 = c.A1 + 25120;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.SP + 123, c.V0);
            mem.WriteWordRight(c.SP + 120, c.V0);
            mem.WriteWordLeft(c.SP + 127, c.V1);
            mem.WriteWordRight(c.SP + 124, c.V1);
            // Flag bit 8 in this record's byte +43 enables the step that advances two 32-bit sums
            // in the linked record; A1 = SP+120 is set on both paths because it becomes
            // RotMatrix's angle argument.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                c.A1 = c.SP + 120;
                // Treats the halfword at +20 as the high half and +22 as the low half of one
                // 32-bit value assembled at SP+16, adds the word at +12, then splits it back, so a
                // carry out of +22 reaches +20. Example: +20 = 100, +22 = 0x8000, word at +12 =
                // 0x18000 gives 0x648000 + 0x18000 = 0x660000, so +20 becomes 102 and +22 becomes
                // 0.
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 20);
                mem.WriteU16(c.SP + 18, (ushort)(c.V0));
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 22);
                mem.WriteU16(c.SP + 16, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V1 = mem.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 18);
                mem.WriteU16(c.V1 + 20, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 16);
                mem.WriteU16(c.V1 + 22, (ushort)(c.V0));
                c.V1 = mem.ReadU32(c.S0);
                // The word at +8, whose halves are +8 (low) and +10 (high), gets the word at +16
                // added directly, giving the same carry behaviour on that pair.
                c.V0 = mem.ReadU32(c.V1 + 8);
                c.A0 = mem.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            // S1 = SP+88 is the matrix buffer passed to every matrix call below.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            // Copies the byte at linked+42 into three consecutive bytes of each of the four
            // 12-byte groups at +4, +16, +28 and +40 of this record; the halfword store writes the
            // byte doubled (0x80 gives 0x8080) and the byte store fills the third slot.
            c.V1 = mem.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 4, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 42, (byte)(c.V1));
            mem.WriteU8(c.S0 + 30, (byte)(c.V1));
            mem.WriteU8(c.S0 + 18, (byte)(c.V1));
            mem.WriteU8(c.S0 + 6, (byte)(c.V1));
            // The translation vector at SP+40 starts as (0, 0, 1024 minus the signed halfword at
            // linked+24); for example +24 = 200 gives 824.
            mem.WriteU32(c.SP + 40, 0);
            mem.WriteU32(c.SP + 44, 0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(int)(short)mem.ReadU16(c.V0 + 24);
            c.V0 = 1024;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48, c.V0);
            // RA is loaded with the address each call returns to, as every call here does;
            // RotMatrix takes the angle copy in A0 and the matrix at SP+88 in A1.
            c.RA = 0x801D37B4;
            SoTN_main.RotMatrix(c, m);
            // Flag bit 32 adds X and Y rotations by the signed halfwords at linked+44 and
            // linked+46 to the same matrix, ahead of the Z rotation that is always applied.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32, (ushort)(c.A0));
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 34, (ushort)(c.V0));
                c.RA = 0x801D37F4;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 34);
                c.A1 = c.S1;
                c.RA = 0x801D3800;
                SoTN_main.RotMatrixY(c, m);
            }
            // The Z angle is the signed halfword at linked+26; the left-then-arithmetic-right
            // shift pair sign-extends it, so 0xFFFF becomes -1.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.RA = 0x801D3820;
            SoTN_main.RotMatrixZ(c, m);
            // TransMatrix must run before the optional scale step, because that step overwrites
            // SP+40 to SP+48 with the scale vector.
            c.A0 = c.S1;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 0x801D3830;
            SoTN_main.TransMatrix(c, m);
            // Flag bit 16 scales the matrix by the signed halfwords at linked+32 and linked+34 on
            // X and Y and by 4096 on Z, which is 1.0 in the 4.12 fixed point the geometry library
            // uses.
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 16;
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 32);
                c.V0 = (uint)(int)(short)c.V0;
                mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = mem.ReadU16(c.V0 + 34);
                c.V1 = (uint)(int)(short)c.V1;
                c.V0 = 4096;
                mem.WriteU32(c.SP + 48, c.V0);
                mem.WriteU32(c.SP + 44, c.V1);
                c.RA = 0x801D3874;
                SoTN_main.ScaleMatrix(c, m);
            }
            // Loads the finished matrix and translation into the geometry unit and sets a
            // projection distance of 1024; the screen offset comes from the signed whole parts at
            // linked+20 and linked+10 advanced above, and these settings stay in force for the
            // four projections that follow.
            c.A0 = c.S1;
            c.RA = 0x801D387C;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D3884;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024;
            c.RA = 0x801D388C;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU16(c.V0 + 20);
            c.A0 = (uint)(int)(short)c.A0;
            c.A1 = mem.ReadU16(c.V0 + 10);
            c.A1 = (uint)(int)(short)c.A1;
            c.RA = 0x801D38A4;
            SoTN_main.SetGeomOffset(c, m);
            // Builds four corners with Z = 0 at SP+56, +64, +72 and +80: (-w/2, -h/2), (w/2,
            // -h/2), (-w/2, h/2), (w/2, h/2), with w and h the signed halfwords at linked+28 and
            // linked+30. Halving adds the sign bit before the arithmetic shift, so it rounds
            // toward zero: w = 5 gives -5 + 1 = -4, shifted to -2, and 5 shifts to 2.
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = (uint)(int)(short)c.V0;
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 56, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 30);
            c.V0 = (uint)(int)(short)c.V0;
            mem.WriteU16(c.SP + 60, 0);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 58, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 64, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 30);
            c.V0 = (uint)(int)(short)c.V0;
            mem.WriteU16(c.SP + 68, 0);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 66, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = (uint)(int)(short)c.V0;
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 72, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 76, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 74, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 80, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 84, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 82, (ushort)(c.V0));
            // Each corner runs the same sequence: its X/Y word into data register 0 and its Z word
            // into register 1, a single-point perspective transform, then the screen X/Y from
            // register 14 stored at +8, +20, +32 or +44, four bytes past the matching run copied
            // from linked+42.
            c.V0 = c.SP + 56;
            {
                var T0 = mem.ReadU32(c.V0);
                Gte.Write(0, T0);
            };

            {
                var T0 = mem.ReadU32(c.V0 + 4);
                Gte.Write(1, T0);
            };

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            {
                var T0 = Gte.Read(14);
                mem.WriteU32(c.V0, T0);
            };

            c.V0 = c.SP + 64;
            {
                var T0 = mem.ReadU32(c.V0);
                Gte.Write(0, T0);
            };

            {
                var T0 = mem.ReadU32(c.V0 + 4);
                Gte.Write(1, T0);
            };

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            {
                var T0 = Gte.Read(14);
                mem.WriteU32(c.V0, T0);
            };

            c.V0 = c.SP + 72;
            {
                var T0 = mem.ReadU32(c.V0);
                Gte.Write(0, T0);
            };

            {
                var T0 = mem.ReadU32(c.V0 + 4);
                Gte.Write(1, T0);
            };

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            {
                var T0 = Gte.Read(14);
                mem.WriteU32(c.V0, T0);
            };

            c.V0 = c.SP + 80;
            {
                var T0 = mem.ReadU32(c.V0);
                Gte.Write(0, T0);
            };

            {
                var T0 = mem.ReadU32(c.V0 + 4);
                Gte.Write(1, T0);
            };

            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            {
                var T0 = Gte.Read(14);
                mem.WriteU32(c.V0, T0);
            };

            c.RA = mem.ReadU32(c.SP + 140);
            c.S2 = mem.ReadU32(c.SP + 136);
            c.S1 = mem.ReadU32(c.SP + 132);
            c.S0 = mem.ReadU32(c.SP + 128);
            c.SP = c.SP + 144;
        }

        /// <summary>
        /// Steps the record in A1 through the frame table in A0, whose five-byte entries are a
        /// duration byte, then two little-endian halfwords, a base and a size. Byte +19 is the next
        /// entry index and byte +31 the remaining countdown. V0 returns 1 when a running countdown
        /// was decremented, 129 when a new entry was loaded, and 0 when the table restarted or hit
        /// a 255 entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UpdateAnimation(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8(c.A3 + 19);
            c.A2 = 0;
            // The entry offset is index × 5 kept to 8 bits, so index 3 reads offset 15 and index
            // 52 wraps to offset 4.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255;
            c.V0 = mem.ReadU8(c.A3 + 31);
            // countDown marks the paths that decrement byte +31 at the end; the restart and 255
            // paths skip it.
            bool countDown = true;
            if (c.V0 != 0)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1);
                c.V0 = 255;
                // A zero duration ends the table: index and countdown restart, the countdown takes
                // entry 0's duration byte, entry 0's values are written and the index is left at
                // 1, with no decrement on this call.
                if (c.V1 == 0)
                {
                    mem.WriteU8(c.A3 + 19, (byte)(c.V1));
                    mem.WriteU8(c.A3 + 31, (byte)(c.V1));
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.A3 + 31, (byte)(c.V0));
                    c.V0 = 0;
                    c.A1 = mem.ReadU8(c.T0 + 4);
                    c.A0 = mem.ReadU8(c.T0 + 1);
                    c.A2 = mem.ReadU8(c.T0 + 3);
                    c.V1 = mem.ReadU8(c.T0 + 2);
                    // Splits the size through SP+0 and SP+1: +12 gets base, +24 base plus the low
                    // byte, +36 base plus the high byte shifted back up, and +48 base plus the
                    // full size. Example: base 0x1000, size 0x0810 gives 0x1000, 0x1010, 0x1800
                    // and 0x1810.
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.SP, (ushort)(c.A2));
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16(c.A3 + 12, (ushort)(c.A0));
                    c.V1 = mem.ReadU8(c.SP);
                    c.A1 = mem.ReadU8(c.A3 + 19);
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 24, (ushort)(c.V1));
                    c.V1 = mem.ReadU8(c.SP + 1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU16(c.A3 + 48, (ushort)(c.A2));
                    mem.WriteU8(c.A3 + 19, (byte)(c.A1));
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 36, (ushort)(c.A0));
                    countDown = false;
                }
                else if (c.V1 == c.V0)
                {
                    // A duration of 255 writes nothing and leaves the countdown at zero, so every
                    // later call lands here and returns 0 until the record's index or countdown
                    // changes.
                    c.A2 = 128;
                    c.V0 = 0;
                    countDown = false;
                }
                else
                {
                    // Any other duration loads this entry into the countdown and the four
                    // halfwords, with the same layout as the restart path, and advances the index.
                    c.A2 = 128;
                    c.V0 = mem.ReadU8(c.A1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU8(c.A3 + 31, (byte)(c.V0));
                    c.V1 = mem.ReadU8(c.A1);
                    c.A0 = mem.ReadU8(c.A1 + 1);
                    c.A1 = c.A1 + 2;
                    c.V0 = mem.ReadU8(c.A1 + 1);
                    c.A1 = mem.ReadU8(c.A1);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.SP, (ushort)(c.A1));
                    c.A1 = c.V1 + c.A1;
                    mem.WriteU16(c.A3 + 12, (ushort)(c.V1));
                    c.V0 = mem.ReadU8(c.SP);
                    c.A0 = mem.ReadU8(c.A3 + 19);
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 24, (ushort)(c.V0));
                    c.V0 = mem.ReadU8(c.SP + 1);
                    c.A0 = c.A0 + 1;
                    mem.WriteU16(c.A3 + 48, (ushort)(c.A1));
                    mem.WriteU8(c.A3 + 19, (byte)(c.A0));
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 36, (ushort)(c.V1));
                }
            }
            if (countDown)
            {
                // The countdown byte is decremented on both the plain and loading paths, so a
                // duration of 3 keeps an entry for three calls, the loading call included.
                c.V0 = c.A2 | 1;
                c.V1 = mem.ReadU8(c.A3 + 31);
                c.V0 = c.V0 & 255;
                c.V1 = c.V1 - 1;
                mem.WriteU8(c.A3 + 31, (byte)(c.V1));
            }
            c.SP = c.SP + 8;
        }

        /// <summary>
        /// Walks the chain from A0 through each record's first word and returns in V0 the first
        /// record whose byte +43 is zero, or 0 when A0 is null or no record qualifies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_FindFirstUnkPrim(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
        }

        /// <summary>
        /// Returns in V0 the first record starting a run of A1 &amp; 255 consecutive zero-flagged
        /// records, following first-word links; 0 comes back for a null start, when the chain ends
        /// first, or for a count of 0, since a run's length starts at 1 and never equals 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_FindFirstUnkPrim2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            if (c.A0 == 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.T0 = c.A1 & 255;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                // A nonzero flag skips this record; a zero flag starts a candidate run at A3 with
                // length 1.
                if (c.V0 != 0)
                {
                    c.V1 = 1;
                }
                else
                {
                    c.V1 = 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                    c.A3 = c.A0;
                    if (c.V0 != 0)
                    {
                        c.A2 = c.A1 & 255;
                        // Extends the run while following records have a zero flag; a nonzero flag
                        // leaves A0 on that record, so the outer step resumes after it. Example
                        // with count 3 and flags 1,0,0,1,0,0,0: the run from the second record
                        // stops at length 2, and the fifth record is returned.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0);
                            // Reaching the chain's end mid-run returns 0 even if a shorter run was
                            // found.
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
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                        }
                        while (c.V0 != 0);
                    }
                    // A run counts only at exactly the requested length; with a count of 1 the
                    // first zero-flagged record is returned directly.
                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0);
                if (c.A0 == 0)
                {
                    break;
                }
                c.V0 = 0;
            }
            c.V0 = 0;
        }

        /// <summary>
        /// Flips byte +43 of the record in A0 (zero becomes 1, any other value becomes 0), then for
        /// A1 records from there sets bit 8 of the halfword at +50 where the flag is zero, clears
        /// it otherwise, and gives each next record the opposite flag, so flags alternate. V0 is
        /// the record after the last processed one, whose flag is set but whose +50 is untouched;
        /// it is A0 when A1 is zero or negative, and 0 when the chain ends first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_PrimToggleVisibility(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 43);
            if (c.V0 == 0)
            {
                c.SP = c.SP - 8;
                c.V0 = 1;
                mem.WriteU8(c.A0 + 43, (byte)(c.V0));
            }
            else
            {
                c.SP = c.SP - 8;
                mem.WriteU8(c.A0 + 43, (byte)(0));
            }
            if ((int)c.A1 <= 0)
            {
                c.V1 = 0;
            }
            else
            {
                c.V1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 43);
                    if (c.V0 == 0)
                    {
                        c.A2 = 0;
                        c.V0 = mem.ReadU16(c.A0 + 50);
                        c.A2 = 1;
                        c.V0 = c.V0 | 8;
                    }
                    else
                    {
                        c.A2 = 0;
                        c.V0 = mem.ReadU16(c.A0 + 50);
                        // 65527 is 0xFFF7, every bit but 8.
                        c.V0 = c.V0 & 65527;
                    }
                    mem.WriteU16(c.A0 + 50, (ushort)(c.V0));
                    c.A0 = mem.ReadU32(c.A0);
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V1 + 1;
                        Interrupts.Poll(c, m);
                        c.V0 = 0;
                        c.SP = c.SP + 8;
                        return;
                    }
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    // The opposite flag goes into the next record before the loop reads it back.
                    // Example with A1 = 2 and a starting flag of 1: the first record becomes 0
                    // with bit 8 set, the second gets 1 with bit 8 cleared, and the third gets 0
                    // and is returned.
                    mem.WriteU8(c.A0 + 43, (byte)(c.A2));
                }
                mem.WriteU8(c.A0 + 43, (byte)(c.A2));
            }
            c.V0 = c.A0;
            c.SP = c.SP + 8;
        }

        /// <summary>
        /// Clears this record's bytes +19, +31 and +43, the offsets RNO0_UpdateAnimation uses for
        /// index and countdown plus the flag byte, then zeroes fields of the linked record,
        /// including the sums, depth, sizes, angle and scale values RNO0_UnkPrimHelper reads. The
        /// link word is re-read before each store but never written, so it must point at a valid
        /// record on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_PrimResetNext(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.A0 + 19, (byte)(0));
            mem.WriteU8(c.A0 + 31, (byte)(0));
            mem.WriteU8(c.A0 + 43, (byte)(0));
            mem.WriteU16(c.V0 + 20, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 22, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 10, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 8, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 14, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 12, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 18, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 16, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 24, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 26, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 28, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 30, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 36, (byte)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 37, (byte)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 40, (byte)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 42, (byte)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 32, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 34, (ushort)(0));
        }

        /// <summary>
        /// Resets the record in A0 through RNO0_PrimResetNext, then sets its flag to 8, which in
        /// RNO0_UnkPrimHelper enables only the per-call advance of the linked sums; the linked
        /// record gets 1 at +43, 2 at +7 and 10 at +50, a value containing the bit 8 that
        /// RNO0_PrimToggleVisibility sets and clears. S0 keeps A0 across the call, so it is saved
        /// with RA in a 24-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UnkPolyFunc2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            mem.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801D3DE8;
            RNO0_PrimResetNext(c, m);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 8;
            mem.WriteU8(c.S0 + 43, (byte)(c.V0));
            c.V0 = 1;
            mem.WriteU8(c.V1 + 43, (byte)(c.V0));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 2;
            mem.WriteU8(c.V1 + 7, (byte)(c.V0));
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 10;
            mem.WriteU16(c.V1 + 50, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Without any reset, clears byte +43 of the record in A0 and of its linked record, sets
        /// the halfword at +50 of both to 8, and sets the linked record's byte +7 to 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D3E28(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            c.A1 = 8;
            mem.WriteU8(c.A0 + 43, (byte)(0));
            mem.WriteU16(c.A0 + 50, (ushort)(c.A1));
            mem.WriteU8(c.V0 + 43, (byte)(0));
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 4;
            mem.WriteU8(c.V1 + 7, (byte)(c.V0));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 50, (ushort)(c.A1));
        }

        /// <summary>
        /// Subtracts A1 &amp; 255 from each of the three bytes at +4, +16, +28 and +40 of the
        /// record in A0, the runs RNO0_UnkPrimHelper fills from linked+42, clamping results below
        /// zero to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_PrimDecreaseBrightness(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A2 = 0;
            c.A0 = c.A0 + 4;
            c.T0 = 0;
            c.A1 = c.A1 & 255;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 3;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 = c.V0 - c.A1;
                    // Bytes and amount are at most 255, so the signed test on the unsigned
                    // difference is exact; for example 0x10 minus 0x20 is -16 and stores 0.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0;
                    }
                    else
                    {
                        // V0 ends as 1 if any byte was at least the amount, including one that
                        // lands exactly on 0, and 0 only when all twelve were already below it;
                        // with amount 8 and every byte 8, one call stores zeros and returns 1 and
                        // the next returns 0, while an amount of 0 always returns 1.
                        c.A2 = c.A2 | 1;
                    }
                    mem.WriteU8(c.V1, (byte)(c.V0));
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                }
                while (c.V0 != 0);
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 12;
            }
            c.A0 = c.A0 + 12;
            c.V0 = c.A2;
        }
    }
}
