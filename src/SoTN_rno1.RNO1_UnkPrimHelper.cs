/*
 * Static routines that work on a chain of records, each linked to the next through the word at
 * offset 0 and carrying a flag byte at +43. The search helpers look for nodes whose flag is zero,
 * and the others set or toggle it. RNO1_UnkPrimHelper reads position, step, size, angle, depth and
 * scale fields from the linked record, builds a GTE transform through the SoTN_main matrix calls,
 * and projects a centred rectangle into four 12-byte-spaced vertex slots. RNO1_UpdateAnimation
 * steps a 5-byte-entry table using an index at +19 and a countdown at +31, which
 * RNO1_PrimResetNext clears. Arguments arrive in A0/A1 and results return in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_UnkPrimHelper(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            // Reserves a 144-byte frame. S0-S2 and RA are saved at +128..+140 and restored before
            // return, and S0 holds the record pointer for the whole routine.
            cpu.SP = cpu.SP - 144u;
            ram.WriteU32(cpu.SP + 128u, cpu.S0);
            cpu.S0 = cpu.A0;
            ram.WriteU32(cpu.SP + 140u, cpu.RA);
            ram.WriteU32(cpu.SP + 136u, cpu.S2);
            ram.WriteU32(cpu.SP + 132u, cpu.S1);
            // Copies 8 bytes from the fixed address 0x801A5E20 to SP+120 using unaligned
            // left/right word pairs. That copy is the angle vector later passed to RotMatrix.
            cpu.A1 = 2149187584u /*0x801A0000*/;
            cpu.A1 = cpu.A1 + 0x5E20u;
            cpu.V0 = ram.ReadWordLeft(cpu.V0, cpu.A1 + 3u);
            cpu.V0 = ram.ReadWordRight(cpu.V0, cpu.A1);
            cpu.V1 = ram.ReadWordLeft(cpu.V1, cpu.A1 + 7u);
            cpu.V1 = ram.ReadWordRight(cpu.V1, cpu.A1 + 4u);
            ram.WriteWordLeft(cpu.SP + 123u, cpu.V0);
            ram.WriteWordRight(cpu.SP + 120u, cpu.V0);
            ram.WriteWordLeft(cpu.SP + 127u, cpu.V1);
            ram.WriteWordRight(cpu.SP + 124u, cpu.V1);
            // Bit 0x8 of the flag byte enables a fixed-point step on the linked record (the word
            // at +0) before the transform is built.
            cpu.V0 = ram.ReadU8(cpu.S0 + 43u);
            cpu.V0 = cpu.V0 & 8u;
            cpu.A1 = cpu.SP + 120u;
            if (cpu.V0 != 0u) {
                // The halfwords at +20 and +22 are staged at SP+18 and SP+16, so the word at SP+16
                // reads as (v20 << 16) | v22. Adding the word at +12 and writing the halves back
                // makes +20 the integer part and +22 the fraction. Example: v20=3, v22=0xFFFF and
                // a step of 1 give v20=4, v22=0.
                cpu.V0 = ram.ReadU32(cpu.S0);
                cpu.V0 = ram.ReadU16(cpu.V0 + 20u);
                ram.WriteU16(cpu.SP + 18u, (ushort)cpu.V0);
                cpu.V0 = ram.ReadU32(cpu.S0);
                cpu.V0 = ram.ReadU16(cpu.V0 + 22u);
                ram.WriteU16(cpu.SP + 16u, (ushort)cpu.V0);
                cpu.V1 = ram.ReadU32(cpu.S0);
                cpu.V0 = ram.ReadU32(cpu.SP + 16u);
                cpu.V1 = ram.ReadU32(cpu.V1 + 12u);
                cpu.V0 = cpu.V0 + cpu.V1;
                ram.WriteU32(cpu.SP + 16u, cpu.V0);
                cpu.V1 = ram.ReadU32(cpu.S0);
                cpu.V0 = ram.ReadU16(cpu.SP + 18u);
                ram.WriteU16(cpu.V1 + 20u, (ushort)cpu.V0);
                cpu.V1 = ram.ReadU32(cpu.S0);
                cpu.V0 = ram.ReadU16(cpu.SP + 16u);
                ram.WriteU16(cpu.V1 + 22u, (ushort)cpu.V0);
                // The word at +8 advances by the word at +16, so its upper half at +10 is the
                // integer value later used as the Y screen offset.
                cpu.V1 = ram.ReadU32(cpu.S0);
                cpu.V0 = ram.ReadU32(cpu.V1 + 8u);
                cpu.A0 = ram.ReadU32(cpu.V1 + 16u);
                cpu.V0 = cpu.V0 + cpu.A0;
                ram.WriteU32(cpu.V1 + 8u, cpu.V0);
            }
            // The byte at +42 of the linked record becomes a gray level written into three colour
            // bytes of each vertex slot (+4, +16, +28, +40). For example, 0x80 is stored as
            // halfword 0x8080 followed by byte 0x80.
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.A0 = cpu.A1;
            cpu.V1 = ram.ReadU8(cpu.V0 + 42u);
            cpu.S1 = cpu.SP + 88u;
            cpu.V0 = cpu.V1 << 8;
            cpu.V0 = cpu.V1 | cpu.V0;
            ram.WriteU16(cpu.S0 + 40u, (ushort)cpu.V0);
            ram.WriteU16(cpu.S0 + 28u, (ushort)cpu.V0);
            ram.WriteU16(cpu.S0 + 16u, (ushort)cpu.V0);
            ram.WriteU16(cpu.S0 + 4u, (ushort)cpu.V0);
            ram.WriteU8(cpu.S0 + 42u, (byte)cpu.V1);
            ram.WriteU8(cpu.S0 + 30u, (byte)cpu.V1);
            ram.WriteU8(cpu.S0 + 18u, (byte)cpu.V1);
            ram.WriteU8(cpu.S0 + 6u, (byte)cpu.V1);
            // The translation vector at SP+40 is {0, 0, 1024 - (short)+24}; for example, +24 = 256
            // gives z = 768.
            ram.WriteU32(cpu.SP + 40u, 0u);
            ram.WriteU32(cpu.SP + 44u, 0u);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.A1 = cpu.S1;
            cpu.V1 = (uint)(short)ram.ReadU16(cpu.V0 + 24u);
            cpu.V0 = 1024u /*0x400*/;
            cpu.V0 = cpu.V0 - cpu.V1;
            ram.WriteU32(cpu.SP + 48u, cpu.V0);
            // RotMatrix takes the angles at SP+120 in A0 and fills the 32-byte matrix at S1 =
            // SP+88.
            cpu.RA = 2149280976u /*0x801B6CD0*/;
            SoTN_main.RotMatrix(cpu, mem);
            cpu.V0 = ram.ReadU8(cpu.S0 + 43u);
            cpu.V0 = cpu.V0 & 32u;
            // Bit 0x20 applies extra X and Y rotations from the sign-extended halfwords at +44 and
            // +46, which are also kept at SP+32 and SP+34.
            if (cpu.V0 != 0u) {
                cpu.V0 = ram.ReadU32(cpu.S0);
                cpu.A0 = ram.ReadU16(cpu.V0 + 44u);
                cpu.A1 = cpu.S1;
                ram.WriteU16(cpu.SP + 32u, (ushort)cpu.A0);
                cpu.V0 = ram.ReadU32(cpu.S0);
                cpu.A0 = cpu.A0 << 16;
                cpu.V0 = ram.ReadU16(cpu.V0 + 46u);
                cpu.A0 = (uint)((int)cpu.A0 >> 16);
                ram.WriteU16(cpu.SP + 34u, (ushort)cpu.V0);
                cpu.RA = 2149281040u /*0x801B6D10*/;
                SoTN_main.RotMatrixX(cpu, mem);
                cpu.A0 = (uint)(short)ram.ReadU16(cpu.SP + 34u);
                cpu.A1 = cpu.S1;
                cpu.RA = 2149281052u /*0x801B6D1C*/;
                SoTN_main.RotMatrixY(cpu, mem);
            }
            // Z rotation from the sign-extended halfword at +26 is applied on every call, after
            // the optional X and Y rotations.
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = ram.ReadU16(cpu.V0 + 26u);
            cpu.A1 = cpu.S1;
            cpu.A0 = cpu.V0 << 16;
            cpu.A0 = (uint)((int)cpu.A0 >> 16);
            ram.WriteU16(cpu.SP + 36u, (ushort)cpu.V0);
            cpu.RA = 2149281084u /*0x801B6D3C*/;
            SoTN_main.RotMatrixZ(cpu, mem);
            // TransMatrix copies the vector at S2 = SP+40 into the matrix. It must run before the
            // scale step, because that step overwrites SP+40..SP+48 with the scale vector.
            cpu.A0 = cpu.S1;
            cpu.S2 = cpu.SP + 40u;
            cpu.A1 = cpu.S2;
            cpu.RA = 2149281100u /*0x801B6D4C*/;
            SoTN_main.TransMatrix(cpu, mem);
            // Bit 0x10 scales by {(short)+32, (short)+34, 4096}, where 4096 is 1.0 in 4.12 fixed
            // point so Z is unchanged; for example, +32 = 0x800 halves X.
            cpu.V0 = ram.ReadU8(cpu.S0 + 43u);
            cpu.V0 = cpu.V0 & 16u;
            cpu.A0 = cpu.S1;
            if (cpu.V0 != 0u) {
                cpu.V0 = ram.ReadU32(cpu.S0);
                cpu.V0 = (uint)(short)ram.ReadU16(cpu.V0 + 32u);
                ram.WriteU32(cpu.SP + 40u, cpu.V0);
                cpu.V0 = ram.ReadU32(cpu.S0);
                cpu.A1 = cpu.S2;
                cpu.V1 = (uint)(short)ram.ReadU16(cpu.V0 + 34u);
                cpu.V0 = 4096u /*0x1000*/;
                ram.WriteU32(cpu.SP + 48u, cpu.V0);
                ram.WriteU32(cpu.SP + 44u, cpu.V1);
                cpu.RA = 2149281168u /*0x801B6D90*/;
                SoTN_main.ScaleMatrix(cpu, mem);
            }
            // The finished matrix is loaded into the GTE as rotation and translation, and the
            // projection distance is fixed at 1024. The screen offset comes from the integer parts
            // +20 and +10 of the two positions.
            cpu.A0 = cpu.S1;
            cpu.RA = 2149281176u /*0x801B6D98*/;
            SoTN_main.SetRotMatrix(cpu, mem);
            cpu.A0 = cpu.S1;
            cpu.RA = 2149281184u /*0x801B6DA0*/;
            SoTN_main.SetTransMatrix(cpu, mem);
            cpu.A0 = 1024u /*0x400*/;
            cpu.RA = 2149281192u /*0x801B6DA8*/;
            SoTN_main.SetGeomScreen(cpu, mem);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.A0 = (uint)(short)ram.ReadU16(cpu.V0 + 20u);
            cpu.A1 = (uint)(short)ram.ReadU16(cpu.V0 + 10u);
            cpu.RA = 2149281216u /*0x801B6DC0*/;
            SoTN_main.SetGeomOffset(cpu, mem);
            // Builds four corner vectors at SP+56, +64, +72 and +80, each an x, y, z halfword
            // triple with z = 0. With w = (short)+28 and h = (short)+30, the corners are
            // (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2).
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = (uint)(short)ram.ReadU16(cpu.V0 + 28u);
            cpu.V0 = 0u - cpu.V0;
            // Adding the sign bit before the arithmetic shift makes the halving round toward zero.
            // For example, w = 5 gives -2 and 2, so an odd size spans one unit less.
            cpu.V1 = cpu.V0 >> 31;
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            ram.WriteU16(cpu.SP + 56u, (ushort)cpu.V0);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = (uint)(short)ram.ReadU16(cpu.V0 + 30u);
            ram.WriteU16(cpu.SP + 60u, (ushort)0);
            cpu.V0 = 0u - cpu.V0;
            cpu.V1 = cpu.V0 >> 31;
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            ram.WriteU16(cpu.SP + 58u, (ushort)cpu.V0);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = ram.ReadU16(cpu.V0 + 28u);
            cpu.V0 = cpu.V0 << 16;
            cpu.V1 = (uint)((int)cpu.V0 >> 16);
            cpu.V0 = cpu.V0 >> 31;
            cpu.V1 = cpu.V1 + cpu.V0;
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            ram.WriteU16(cpu.SP + 64u, (ushort)cpu.V1);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = (uint)(short)ram.ReadU16(cpu.V0 + 30u);
            ram.WriteU16(cpu.SP + 68u, (ushort)0);
            cpu.V0 = 0u - cpu.V0;
            cpu.V1 = cpu.V0 >> 31;
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            ram.WriteU16(cpu.SP + 66u, (ushort)cpu.V0);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = (uint)(short)ram.ReadU16(cpu.V0 + 28u);
            cpu.V0 = 0u - cpu.V0;
            cpu.V1 = cpu.V0 >> 31;
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            ram.WriteU16(cpu.SP + 72u, (ushort)cpu.V0);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V1 = ram.ReadU16(cpu.V0 + 30u);
            ram.WriteU16(cpu.SP + 76u, (ushort)0);
            cpu.V1 = cpu.V1 << 16;
            cpu.V0 = (uint)((int)cpu.V1 >> 16);
            cpu.V1 = cpu.V1 >> 31;
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            ram.WriteU16(cpu.SP + 74u, (ushort)cpu.V0);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V0 = ram.ReadU16(cpu.V0 + 28u);
            cpu.V0 = cpu.V0 << 16;
            cpu.V1 = (uint)((int)cpu.V0 >> 16);
            cpu.V0 = cpu.V0 >> 31;
            cpu.V1 = cpu.V1 + cpu.V0;
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            ram.WriteU16(cpu.SP + 80u, (ushort)cpu.V1);
            cpu.V0 = ram.ReadU32(cpu.S0);
            cpu.V1 = ram.ReadU16(cpu.V0 + 30u);
            ram.WriteU16(cpu.SP + 84u, (ushort)0);
            cpu.V1 = cpu.V1 << 16;
            cpu.V0 = (uint)((int)cpu.V1 >> 16);
            cpu.V1 = cpu.V1 >> 31;
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            ram.WriteU16(cpu.SP + 82u, (ushort)cpu.V0);
            uint vertexXY;
            uint vertexZ;
            uint screenXY;
            // Each corner is loaded into GTE registers 0 and 1 and run through Rtps(12, false).
            // The screen XY read back from data register 14 is stored at +8, +20, +32 and +44 of
            // the record, the word after each colour slot.
            cpu.V0 = cpu.SP + 56u;
            vertexXY = ram.ReadU32(cpu.V0);
            Gte.Write(0, vertexXY);
            vertexZ = ram.ReadU32(cpu.V0 + 4u);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            cpu.V0 = cpu.S0 + 8u;
            screenXY = Gte.Read(14);
            ram.WriteU32(cpu.V0, screenXY);
            cpu.V0 = cpu.SP + 64u;
            vertexXY = ram.ReadU32(cpu.V0);
            Gte.Write(0, vertexXY);
            vertexZ = ram.ReadU32(cpu.V0 + 4u);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            cpu.V0 = cpu.S0 + 20u;
            screenXY = Gte.Read(14);
            ram.WriteU32(cpu.V0, screenXY);
            cpu.V0 = cpu.SP + 72u;
            vertexXY = ram.ReadU32(cpu.V0);
            Gte.Write(0, vertexXY);
            vertexZ = ram.ReadU32(cpu.V0 + 4u);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            cpu.V0 = cpu.S0 + 32u;
            screenXY = Gte.Read(14);
            ram.WriteU32(cpu.V0, screenXY);
            cpu.V0 = cpu.SP + 80u;
            vertexXY = ram.ReadU32(cpu.V0);
            Gte.Write(0, vertexXY);
            vertexZ = ram.ReadU32(cpu.V0 + 4u);
            Gte.Write(1, vertexZ);
            Gte.Rtps(12, false);
            cpu.V0 = cpu.S0 + 44u;
            screenXY = Gte.Read(14);
            ram.WriteU32(cpu.V0, screenXY);
            // Restores the saved registers and releases the frame.
            cpu.RA = ram.ReadU32(cpu.SP + 140u);
            cpu.S2 = ram.ReadU32(cpu.SP + 136u);
            cpu.S1 = ram.ReadU32(cpu.SP + 132u);
            cpu.S0 = ram.ReadU32(cpu.SP + 128u);
            cpu.SP = cpu.SP + 144u;
        }

        /// <summary>
        /// Advances an animation on the record at A1 using the table at A0. Each 5-byte entry holds
        /// a duration byte and two little-endian halfwords, a base and an extent. The byte at +19
        /// is the entry index and the byte at +31 the countdown. V0 returns 0 on a restart or a
        /// 0xFF entry, 0x81 when a new entry is loaded, and 1 while the current entry is held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_UpdateAnimation(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            cpu.SP = cpu.SP - 8u;
            cpu.T0 = cpu.A0;
            cpu.A3 = cpu.A1;
            // The entry offset is index*5 truncated to a byte, so index 3 reads offset 15 and
            // index 52 wraps to offset 4.
            cpu.V0 = ram.ReadU8(cpu.A3 + 19u);
            cpu.A2 = 0u;
            cpu.V1 = cpu.V0 << 2;
            cpu.V1 = cpu.V1 + cpu.V0;
            cpu.V1 = cpu.V1 & 0xFFu;
            cpu.V0 = ram.ReadU8(cpu.A3 + 31u);
            cpu.A1 = cpu.T0 + cpu.V1;
            // A countdown of 0 means the current entry has run out, so the entry at the index is
            // read.
            if (cpu.V0 == 0u) {
                cpu.V1 = ram.ReadU8(cpu.A1);
                cpu.V0 = 255u /*0xFF*/;
                // A duration of 0 ends the table. The index restarts, the countdown is taken from
                // the first entry's duration, entry 0 is applied and the index is left at 1. This
                // path returns before the decrement, so entry 0 then lasts one call longer than
                // its duration.
                if (cpu.V1 == 0u) {
                    ram.WriteU8(cpu.A3 + 19u, (byte)0);
                    ram.WriteU8(cpu.A3 + 31u, (byte)0);
                    cpu.V0 = ram.ReadU8(cpu.T0);
                    ram.WriteU8(cpu.A3 + 31u, (byte)cpu.V0);
                    cpu.V0 = 0u;
                    cpu.A1 = ram.ReadU8(cpu.T0 + 4u);
                    cpu.A0 = ram.ReadU8(cpu.T0 + 1u);
                    cpu.A2 = ram.ReadU8(cpu.T0 + 3u);
                    cpu.V1 = ram.ReadU8(cpu.T0 + 2u);
                    cpu.A1 = cpu.A1 << 8;
                    cpu.A2 = cpu.A2 + cpu.A1;
                    cpu.V1 = cpu.V1 << 8;
                    cpu.A0 = cpu.A0 + cpu.V1;
                    // The extent is stored at SP so its low and high bytes can be read separately.
                    // The halfwords at +12, +24, +36 and +48 become base, base + low byte, base +
                    // (high byte << 8) and base + extent. For example, base 0x1020 with extent
                    // 0x0810 gives 0x1020, 0x1030, 0x1820 and 0x1830, and any carry out of the low
                    // byte spills into the high byte.
                    ram.WriteU16(cpu.SP, (ushort)cpu.A2);
                    cpu.A2 = cpu.A0 + cpu.A2;
                    ram.WriteU16(cpu.A3 + 12u, (ushort)cpu.A0);
                    cpu.V1 = ram.ReadU8(cpu.SP);
                    cpu.A1 = ram.ReadU8(cpu.A3 + 19u);
                    cpu.V1 = cpu.A0 + cpu.V1;
                    ram.WriteU16(cpu.A3 + 24u, (ushort)cpu.V1);
                    cpu.V1 = ram.ReadU8(cpu.SP + 1u);
                    cpu.A1 = cpu.A1 + 1u;
                    ram.WriteU16(cpu.A3 + 48u, (ushort)cpu.A2);
                    ram.WriteU8(cpu.A3 + 19u, (byte)cpu.A1);
                    cpu.V1 = cpu.V1 << 8;
                    cpu.A0 = cpu.A0 + cpu.V1;
                    ram.WriteU16(cpu.A3 + 36u, (ushort)cpu.A0);
                    cpu.SP = cpu.SP + 8u;
                    return;
                }
                cpu.A2 = 128u /*0x80*/;
                // A duration of 0xFF halts the animation: nothing is changed, the countdown is not
                // decremented, and 0 is returned.
                if (cpu.V1 == cpu.V0) {
                    cpu.V0 = 0u;
                    cpu.SP = cpu.SP + 8u;
                    return;
                }
                // Otherwise the entry's duration becomes the countdown and its base and extent are
                // applied as above. A2 = 128 marks that a new entry was loaded.
                cpu.V0 = ram.ReadU8(cpu.A1);
                cpu.A1 = cpu.A1 + 1u;
                ram.WriteU8(cpu.A3 + 31u, (byte)cpu.V0);
                cpu.V1 = ram.ReadU8(cpu.A1);
                cpu.A0 = ram.ReadU8(cpu.A1 + 1u);
                cpu.A1 = cpu.A1 + 2u;
                cpu.V0 = ram.ReadU8(cpu.A1 + 1u);
                cpu.A1 = ram.ReadU8(cpu.A1);
                cpu.V0 = cpu.V0 << 8;
                cpu.A1 = cpu.A1 + cpu.V0;
                cpu.A0 = cpu.A0 << 8;
                cpu.V1 = cpu.V1 + cpu.A0;
                ram.WriteU16(cpu.SP, (ushort)cpu.A1);
                cpu.A1 = cpu.V1 + cpu.A1;
                ram.WriteU16(cpu.A3 + 12u, (ushort)cpu.V1);
                cpu.V0 = ram.ReadU8(cpu.SP);
                cpu.A0 = ram.ReadU8(cpu.A3 + 19u);
                cpu.V0 = cpu.V1 + cpu.V0;
                ram.WriteU16(cpu.A3 + 24u, (ushort)cpu.V0);
                cpu.V0 = ram.ReadU8(cpu.SP + 1u);
                cpu.A0 = cpu.A0 + 1u;
                ram.WriteU16(cpu.A3 + 48u, (ushort)cpu.A1);
                ram.WriteU8(cpu.A3 + 19u, (byte)cpu.A0);
                cpu.V0 = cpu.V0 << 8;
                cpu.V1 = cpu.V1 + cpu.V0;
                ram.WriteU16(cpu.A3 + 36u, (ushort)cpu.V1);
            }
            // In the shared tail V0 = A2 | 1 and the countdown drops by one, so an entry with
            // duration d is held for d calls in total.
            cpu.V0 = cpu.A2 | 1u;
            cpu.V1 = ram.ReadU8(cpu.A3 + 31u);
            cpu.V0 = cpu.V0 & 0xFFu;
            cpu.V1 = cpu.V1 - 1u;
            ram.WriteU8(cpu.A3 + 31u, (byte)cpu.V1);
            cpu.SP = cpu.SP + 8u;
        }

        /// <summary>
        /// Walks the chain from A0 through the next pointer at +0. V0 returns the first node whose
        /// byte +43 is 0, or 0 if A0 is null or no such node exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_FindFirstUnkPrim(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            if (cpu.A0 == 0u) {
                cpu.V0 = 0u;
                return;
            }
            cpu.V0 = 0u;
            while (true) {
                Interrupts.Poll(cpu, mem);
                cpu.V0 = ram.ReadU8(cpu.A0 + 43u);
                if (cpu.V0 == 0u) {
                    cpu.V0 = cpu.A0;
                    return;
                }
                cpu.V0 = cpu.A0;
                cpu.A0 = ram.ReadU32(cpu.A0);
                if (cpu.A0 == 0u) {
                    break;
                }
                cpu.V0 = 0u;
            }
            cpu.V0 = 0u;
        }

        /// <summary>
        /// Searches the chain for the first run of n consecutive nodes whose byte +43 is 0, where n
        /// is the low byte of A1, and returns the run's first node or 0. With n = 1 it returns the
        /// first zero-flag node, as RNO1_FindFirstUnkPrim does. With n = 0 nothing matches, because
        /// the run counter starts at 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_FindFirstUnkPrim2(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            if (cpu.A0 == 0u) {
                cpu.V0 = 0u;
                return;
            }
            cpu.V0 = 0u;
            cpu.T0 = cpu.A1 & 0xFFu;
            while (true) {
                Interrupts.Poll(cpu, mem);
                cpu.V0 = ram.ReadU8(cpu.A0 + 43u);
                cpu.V1 = 1u;
                if (cpu.V0 == 0u) {
                    // A3 remembers the candidate start and V1 counts the run. The inner loop
                    // extends the run until it reaches n, hits a nonzero flag or runs off the
                    // list.
                    cpu.V0 = (uint)((int)cpu.V1 < (int)cpu.T0 ? 1 : 0);
                    cpu.A3 = cpu.A0;
                    if (cpu.V0 != 0u) {
                        cpu.A2 = cpu.A1 & 0xFFu;
                        do {
                            Interrupts.Poll(cpu, mem);
                            cpu.A0 = ram.ReadU32(cpu.A0);
                            // If the chain ends mid-run, no later run can exist, so 0 is returned
                            // at once.
                            if (cpu.A0 == 0u) {
                                cpu.V0 = 0u;
                                return;
                            }
                            cpu.V0 = 0u;
                            cpu.V0 = ram.ReadU8(cpu.A0 + 43u);
                            if (cpu.V0 != 0u) {
                                break;
                            }
                            cpu.V1 = cpu.V1 + 1u;
                            cpu.V0 = (uint)((int)cpu.V1 < (int)cpu.A2 ? 1 : 0);
                        } while (cpu.V0 != 0u);
                    }
                    if (cpu.V1 == cpu.T0) {
                        cpu.V0 = cpu.A3;
                        return;
                    }
                    cpu.V0 = cpu.A3;
                }
                // After a broken run, A0 is the nonzero node that stopped it, so the step moves
                // past it. For example, with n = 3 and flags 0,0,1,0,0,0 the result is the fourth
                // node.
                cpu.A0 = ram.ReadU32(cpu.A0);
                if (cpu.A0 == 0u) {
                    break;
                }
                cpu.V0 = 0u;
            }
            cpu.V0 = 0u;
        }

        /// <summary>
        /// Flips byte +43 of the node at A0 between 0 and 1, then walks up to A1 nodes. A node with
        /// flag 0 gets bit 0x8 of its halfword +50 set and any other has it cleared, and the
        /// following node's flag becomes 1 if the current one was 0, otherwise 0. V0 returns the
        /// node after the processed ones, the start node if A1 &lt;= 0, or 0 if the chain ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_PrimToggleVisibility(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            cpu.V0 = ram.ReadU8(cpu.A0 + 43u);
            cpu.SP = cpu.SP - 8u;
            if (cpu.V0 == 0u) {
                cpu.V0 = 1u;
                ram.WriteU8(cpu.A0 + 43u, (byte)cpu.V0);
            } else {
                ram.WriteU8(cpu.A0 + 43u, (byte)0);
            }
            cpu.V1 = 0u;
            // The count is compared as signed, so a zero or negative A1 only toggles the first
            // node.
            if ((int)cpu.A1 > 0) {
                while (true) {
                    Interrupts.Poll(cpu, mem);
                    cpu.V0 = ram.ReadU8(cpu.A0 + 43u);
                    cpu.A2 = 0u;
                    if (cpu.V0 == 0u) {
                        cpu.V0 = ram.ReadU16(cpu.A0 + 50u);
                        cpu.A2 = 1u;
                        cpu.V0 = cpu.V0 | 8u;
                    } else {
                        cpu.V0 = ram.ReadU16(cpu.A0 + 50u);
                        cpu.V0 = cpu.V0 & 0xFFF7u;
                    }
                    ram.WriteU16(cpu.A0 + 50u, (ushort)cpu.V0);
                    cpu.A0 = ram.ReadU32(cpu.A0);
                    cpu.V1 = cpu.V1 + 1u;
                    // When the chain ends, the pending flag write is skipped and 0 is returned.
                    if (cpu.A0 == 0u) {
                        Interrupts.Poll(cpu, mem);
                        cpu.V0 = 0u;
                        cpu.SP = cpu.SP + 8u;
                        return;
                    }
                    // Example with A1 = 2 and a start flag of 0: the flag becomes 1, node 0 has
                    // bit 0x8 cleared and node 1's flag set to 0. Node 1 then has bit 0x8 set and
                    // node 2's flag set to 1, and node 2 is returned.
                    cpu.V0 = (uint)((int)cpu.V1 < (int)cpu.A1 ? 1 : 0);
                    if (cpu.V0 == 0u) {
                        break;
                    }
                    ram.WriteU8(cpu.A0 + 43u, (byte)cpu.A2);
                }
                ram.WriteU8(cpu.A0 + 43u, (byte)cpu.A2);
            }
            cpu.V0 = cpu.A0;
            cpu.SP = cpu.SP + 8u;
        }

        /// <summary>
        /// Clears the node's animation index (+19), countdown (+31) and flag (+43), so the next
        /// RNO1_UpdateAnimation call starts from entry 0. It then zeroes the fields of the linked
        /// record that RNO1_UnkPrimHelper reads: positions and steps at +8..+22, depth +24, Z angle
        /// +26, size +28/+30, scale +32/+34 and byte +42, plus bytes +36, +37 and +40. The word at
        /// +0 must point to a record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_PrimResetNext(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU8(cpu.A0 + 19u, (byte)0);
            ram.WriteU8(cpu.A0 + 31u, (byte)0);
            ram.WriteU8(cpu.A0 + 43u, (byte)0);
            ram.WriteU16(cpu.V0 + 20u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 22u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 10u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 8u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 14u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 12u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 18u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 16u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 24u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 26u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 28u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 30u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU8(cpu.V0 + 36u, (byte)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU8(cpu.V0 + 37u, (byte)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU8(cpu.V0 + 40u, (byte)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU8(cpu.V0 + 42u, (byte)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 32u, (ushort)0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 34u, (ushort)0);
        }

        /// <summary>
        /// Resets the node with RNO1_PrimResetNext, then sets its flag +43 to 8, the bit 0x8 that
        /// RNO1_UnkPrimHelper tests before its fixed-point step. The linked record gets flag 1,
        /// byte +7 = 2 and halfword +50 = 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_UnkPolyFunc2(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            // S0 is saved because it carries the node pointer across the call to
            // RNO1_PrimResetNext.
            cpu.SP = cpu.SP - 24u;
            ram.WriteU32(cpu.SP + 16u, cpu.S0);
            ram.WriteU32(cpu.SP + 20u, cpu.RA);
            cpu.S0 = cpu.A0;
            cpu.RA = 2149282564u /*0x801B7304*/;
            RNO1_PrimResetNext(cpu, mem);
            cpu.V1 = ram.ReadU32(cpu.S0);
            cpu.V0 = 8u;
            ram.WriteU8(cpu.S0 + 43u, (byte)cpu.V0);
            cpu.V0 = 1u;
            ram.WriteU8(cpu.V1 + 43u, (byte)cpu.V0);
            cpu.V1 = ram.ReadU32(cpu.S0);
            cpu.V0 = 2u;
            ram.WriteU8(cpu.V1 + 7u, (byte)cpu.V0);
            cpu.V1 = ram.ReadU32(cpu.S0);
            cpu.V0 = 10u;
            ram.WriteU16(cpu.V1 + 50u, (ushort)cpu.V0);
            cpu.RA = ram.ReadU32(cpu.SP + 20u);
            cpu.S0 = ram.ReadU32(cpu.SP + 16u);
            cpu.SP = cpu.SP + 24u;
        }

        /// <summary>
        /// Clears flag +43 on both the node at A0 and its linked record, and sets halfword +50 to 8
        /// on both. It also sets byte +7 of the linked record to 4. With flag 0 the node is again
        /// found by RNO1_FindFirstUnkPrim.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B7344(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            cpu.V0 = ram.ReadU32(cpu.A0);
            cpu.A1 = 8u;
            ram.WriteU8(cpu.A0 + 43u, (byte)0);
            ram.WriteU16(cpu.A0 + 50u, (ushort)cpu.A1);
            ram.WriteU8(cpu.V0 + 43u, (byte)0);
            cpu.V1 = ram.ReadU32(cpu.A0);
            cpu.V0 = 4u;
            ram.WriteU8(cpu.V1 + 7u, (byte)cpu.V0);
            cpu.V0 = ram.ReadU32(cpu.A0);
            ram.WriteU16(cpu.V0 + 50u, (ushort)cpu.A1);
        }

        /// <summary>
        /// Subtracts the low byte of A1 from the three bytes at each of +4, +16, +28 and +40 of the
        /// record at A0, the slots RNO1_UnkPrimHelper fills with gray, clamping at 0. V0 is 1 if
        /// any byte was at least the amount and 0 if every byte was below it. For example, amount
        /// 16 turns 20 into 4 and reports 1, while 10 becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_PrimDecreaseBrightness(CpuContext cpu, IMemory mem) {
            PSMemory ram = (PSMemory)mem;
            cpu.A2 = 0u;
            cpu.A0 = cpu.A0 + 4u;
            cpu.T0 = 0u;
            cpu.A1 = cpu.A1 & 0xFFu;
            while (true) {
                Interrupts.Poll(cpu, mem);
                cpu.V1 = cpu.A0;
                cpu.A3 = cpu.A0 + 3u;
                do {
                    Interrupts.Poll(cpu, mem);
                    cpu.V0 = ram.ReadU8(cpu.V1);
                    cpu.V0 = cpu.V0 - cpu.A1;
                    // A byte equal to the amount reaches exactly 0 but still counts as remaining,
                    // so V0 drops to 0 only on the call after everything hits 0. An amount of 0
                    // always returns 1.
                    if ((int)cpu.V0 < 0) {
                        cpu.V0 = 0u;
                    } else {
                        cpu.A2 = cpu.A2 | 1u;
                    }
                    ram.WriteU8(cpu.V1, (byte)cpu.V0);
                    cpu.V1 = cpu.V1 + 1u;
                    cpu.V0 = (uint)((int)cpu.V1 < (int)cpu.A3 ? 1 : 0);
                } while (cpu.V0 != 0u);
                cpu.T0 = cpu.T0 + 1u;
                cpu.V0 = (uint)((int)cpu.T0 < 4 ? 1 : 0);
                if (cpu.V0 == 0u) {
                    break;
                }
                // The slots are 12 bytes apart, and T0 counts the four of them.
                cpu.A0 = cpu.A0 + 12u;
            }
            cpu.A0 = cpu.A0 + 12u;
            cpu.V0 = cpu.A2;
        }

    }
}
