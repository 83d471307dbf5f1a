/*
 * Manages chains of records linked through the word at offset 0, each with a status byte at 0x2B
 * and a halfword at 0x32; arguments arrive in A0 and A1 and results leave in V0.
 * FindFirstUnkPrim_no3 and FindFirstUnkPrim2_no3 search a chain for records whose status byte is
 * zero, and PrimToggleVisibility_no3 flips that byte along a run. PrimResetNext_no3,
 * UnkPolyFunc0_no3 and UnkPolyFunc2_no3 clear or preset a record and the one it links to.
 * UnkPrimHelper_no3 reads fields of the linked record, builds a matrix through SoTN_main and
 * projects four corners with Gte into four 12-byte slots of the record itself. The same slots hold
 * the three bytes per corner that PrimDecreaseBrightness_no3 lowers, while UpdateAnimation_no3
 * steps a record through a table of 5-byte frames using its bytes at 0x13 and 0x1F.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.SP -= 0x90;
            mem.WriteU32(c.SP + 0x80, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x8C, c.RA);
            mem.WriteU32(c.SP + 0x88, c.S2);
            mem.WriteU32(c.SP + 0x84, c.S1);
            // The 8 bytes at 0x801B77CC are copied into the frame at SP+0x78 with left/right
            // partial-word reads and writes, which work for any alignment; A1 keeps the copy's
            // address until it becomes RotMatrix's first argument.
            c.A1 = 0x801B0000u;
            c.A1 += 0x77CC;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            mem.WriteWordLeft(c.SP + 0x7B, c.V0);
            mem.WriteWordRight(c.SP + 0x78, c.V0);
            mem.WriteWordLeft(c.SP + 0x7F, c.V1);
            mem.WriteWordRight(c.SP + 0x7C, c.V1);
            // Bit 0x8 of the record's flag byte enables a motion step on the linked record before
            // anything else reads its fields.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x8u;
            c.A1 = c.SP + 0x78;
            if (c.V0 == 0) goto L_80051794;
            // The halfwords at 0x16 (low) and 0x14 (high) are packed into one 32-bit word on the
            // stack, the word at 0xC is added, and the halves are written back, so a carry out of
            // 0x16 lands in 0x14. Example: 0x14=1, 0x16=0xFFFF, 0xC=1 gives
            // 0x0001FFFF+1=0x00020000, leaving 0x14=2 and 0x16=0.
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x14);
            mem.WriteU16(c.SP + 0x12, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x16);
            mem.WriteU16(c.SP + 0x10, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V1 = mem.ReadU32(c.V1 + 0xC);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.SP + 0x12);
            mem.WriteU16(c.V1 + 0x14, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.SP + 0x10);
            mem.WriteU16(c.V1 + 0x16, (ushort)(c.V0));
            // The word at 0x10 of the linked record is added to its word at 0x8, with plain 32-bit
            // wraparound.
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU32(c.V1 + 0x8);
            c.A0 = mem.ReadU32(c.V1 + 0x10);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.V1 + 0x8, c.V0);
            L_80051794:
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A0 = c.A1;
            // The byte at 0x2A of the linked record is copied into three bytes at each of offsets
            // 0x4, 0x10, 0x1C and 0x28 of this record; the halfword write fills the first two
            // bytes and the byte write the third, so 0x40 becomes 0x4040 followed by 0x40.
            c.V1 = mem.ReadU8(c.V0 + 0x2A);
            c.S1 = c.SP + 0x58;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 0x28, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x1C, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x10, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 0x4, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 0x2A, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x1E, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x12, (byte)(c.V1));
            mem.WriteU8(c.S0 + 0x6, (byte)(c.V1));
            // A three-word vector at SP+0x28 is built as (0, 0, 0x400 minus the sign-extended
            // halfword at 0x18), and S1 points at the matrix buffer at SP+0x58 that the following
            // calls fill and read.
            mem.WriteU32(c.SP + 0x28, 0);
            mem.WriteU32(c.SP + 0x2C, 0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x18);
            c.V0 = 0x400;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 0x30, c.V0);
            // RotMatrix receives the copied 8 bytes at SP+0x78 in A0 and the matrix buffer in A1.
            c.RA = 0x801D69AC;
            SoTN_main.RotMatrix(c, m);
            // Bit 0x20 adds RotMatrixX and RotMatrixY steps with the sign-extended halfwords at
            // 0x2C and 0x2E of the linked record; both are also kept at SP+0x20 and SP+0x22, and
            // the second call reads its argument back from SP+0x22.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 == 0) goto L_8005481C;
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A0 = mem.ReadU16(c.V0 + 0x2C);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 0x20, (ushort)(c.A0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.V0 + 0x2E);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.RA = 0x801D69EC;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22);
            c.A1 = c.S1;
            c.RA = 0x801D69F8;
            SoTN_main.RotMatrixY(c, m);
            L_8005481C:
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            // RotMatrixZ always runs, after the optional X and Y steps, with the sign-extended
            // halfword at 0x1A; TransMatrix then takes the vector at SP+0x28, which S2 keeps
            // pointing at.
            c.V0 = mem.ReadU16(c.V0 + 0x1A);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.RA = 0x801D6A18;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 0x28;
            c.A1 = c.S2;
            c.RA = 0x801D6A28;
            SoTN_main.TransMatrix(c, m);
            // Bit 0x10 reuses the SP+0x28 vector, after TransMatrix has consumed it, as
            // (sign-extended 0x20, sign-extended 0x22, 0x1000) for ScaleMatrix on the same matrix.
            c.V0 = mem.ReadU8(c.S0 + 0x2B);
            c.V0 = c.V0 & 0x10u;
            if (c.V0 == 0) goto L_800544C4;
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20);
            mem.WriteU32(c.SP + 0x28, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22);
            c.V0 = 0x1000;
            mem.WriteU32(c.SP + 0x30, c.V0);
            mem.WriteU32(c.SP + 0x2C, c.V1);
            c.RA = 0x801D6A6C;
            SoTN_main.ScaleMatrix(c, m);
            L_800544C4:
            c.A0 = c.S1;
            // The finished matrix is loaded as both rotation and translation, the screen distance
            // is set to 0x400, and the offset comes from the sign-extended halfwords at 0x14 and
            // 0xA of the linked record; all of these must be in place before the projections
            // below.
            c.RA = 0x801D6A74;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D6A7C;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x801D6A84;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x14);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0xA);
            c.RA = 0x801D6A9C;
            SoTN_main.SetGeomOffset(c, m);
            // Four 8-byte vectors at SP+0x38, 0x40, 0x48 and 0x50 get x and y of plus or minus
            // half the halfwords w at 0x1C and h at 0x1E, with z halfword 0, in the order
            // (-w/2,-h/2), (+w/2,-h/2), (-w/2,+h/2), (+w/2,+h/2). Halving adds the sign bit before
            // the arithmetic shift, so it rounds toward zero: 5 gives 2 and -5 gives -2, not -3.
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)(int)c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x38, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x3C, 0);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)(int)c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x3A, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(int)c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x40, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x44, 0);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)(int)c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x42, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)(int)c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x48, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x4C, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)(int)c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x4A, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = mem.ReadU16(c.V0 + 0x1C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(int)c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x50, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            c.V1 = mem.ReadU16(c.V0 + 0x1E);
            mem.WriteU16(c.SP + 0x54, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)(int)c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x52, (ushort)(c.V0));
            // Each vector's first word goes to Gte data register 0 and its second to register 1,
            // Rtps projects it with the settings loaded above, and register 14 is stored at
            // offsets 8, 20, 32 and 44 of the record, one per 12-byte slot in the same order as
            // the vectors.
            c.V0 = c.SP + 0x38;
            uint rtps_vxy0 = mem.ReadU32(c.V0 + 0x0);
            Gte.Write(0, rtps_vxy0);
            uint rtps_vz0 = mem.ReadU32(c.V0 + 0x4);
            Gte.Write(1, rtps_vz0);
            Gte.Rtps(0xc, false);
            c.V0 = c.S0 + 8;
            uint u32 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0, u32);
            c.V0 = c.SP + 0x40;
            uint rtps_vxy02 = mem.ReadU32(c.V0 + 0x0);
            Gte.Write(0, rtps_vxy02);
            uint rtps_vz02 = mem.ReadU32(c.V0 + 0x4);
            Gte.Write(1, rtps_vz02);
            Gte.Rtps(0xc, false);
            c.V0 = c.S0 + 20;
            uint u322 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0, u322);
            c.V0 = c.SP + 0x48;
            uint rtps_vxy03 = mem.ReadU32(c.V0 + 0x0);
            Gte.Write(0, rtps_vxy03);
            uint rtps_vz03 = mem.ReadU32(c.V0 + 0x4);
            Gte.Write(1, rtps_vz03);
            Gte.Rtps(0xc, false);
            c.V0 = c.S0 + 32;
            uint u323 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0, u323);
            c.V0 = c.SP + 0x50;
            uint rtps_vxy04 = mem.ReadU32(c.V0 + 0x0);
            Gte.Write(0, rtps_vxy04);
            uint rtps_vz04 = mem.ReadU32(c.V0 + 0x4);
            Gte.Write(1, rtps_vz04);
            Gte.Rtps(0xc, false);
            c.V0 = c.S0 + 44;
            uint u324 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0, u324);
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S2 = mem.ReadU32(c.SP + 0x88);
            c.S1 = mem.ReadU32(c.SP + 0x84);
            c.S0 = mem.ReadU32(c.SP + 0x80);
            c.SP = c.SP + 0x90;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.SP -= 0x8;
            c.T0 = c.A0;
            c.A3 = c.A1;
            // The entry offset is index*5 truncated to 8 bits, so indices above 51 wrap: index 52
            // gives 260 & 0xFF = 4.
            c.V0 = mem.ReadU8(c.A3 + 0x13);
            c.A2 = 0x0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 0xFF;
            c.V0 = mem.ReadU8(c.A3 + 0x1F);
            c.A1 = c.T0 + c.V1;
            // A running countdown skips the table entirely and is only decremented, returning 1
            // because A2 is still 0.
            if (c.V0 != 0) goto L_80052D18;
            c.V1 = mem.ReadU8(c.A1 + 0x0);
            c.V0 = 0xFF;
            // A duration byte of 0 restarts from entry 0; 0xFF leaves every field alone and
            // returns 0, so the record stays on its current frame.
            if (c.V1 == 0) goto L_80052D04;
            if (c.V1 != c.V0) goto L_80052CEC;
            c.A2 = 0x80;
            c.V0 = 0x0;
            goto L_80052D2C;
            L_80052CEC:
            c.A2 = 0x80;
            // Loads a new frame: the duration becomes the countdown (decremented at once below),
            // the first halfword goes to 0xC, 0x18 gets first + low byte of the second halfword,
            // 0x24 gets first + (its high byte << 8), and 0x30 gets first + the whole second
            // halfword. Example: bytes 3,0x10,0,8,4 give 0xC=0x10, 0x18=0x18, 0x24=0x410,
            // 0x30=0x418, countdown 2 and V0 0x81.
            c.V0 = mem.ReadU8(c.A1 + 0x0);
            c.A1 = c.A1 + 0x1;
            mem.WriteU8(c.A3 + 0x1F, (byte)(c.V0));
            c.V1 = mem.ReadU8(c.A1 + 0x0);
            c.A0 = mem.ReadU8(c.A1 + 0x1);
            c.A1 = c.A1 + 0x2;
            c.V0 = mem.ReadU8(c.A1 + 0x1);
            c.A1 = mem.ReadU8(c.A1 + 0x0);
            c.V0 = c.V0 << 8;
            c.A1 = c.A1 + c.V0;
            c.A0 = c.A0 << 8;
            c.V1 = c.V1 + c.A0;
            // The second halfword is stored on the stack only so its low and high bytes can be
            // read back separately at SP+0 and SP+1.
            mem.WriteU16(c.SP + 0x0, (ushort)(c.A1));
            c.A1 = c.V1 + c.A1;
            mem.WriteU16(c.A3 + 0xC, (ushort)(c.V1));
            c.V0 = mem.ReadU8(c.SP + 0x0);
            c.A0 = mem.ReadU8(c.A3 + 0x13);
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A3 + 0x18, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.SP + 0x1);
            c.A0 = c.A0 + 0x1;
            mem.WriteU16(c.A3 + 0x30, (ushort)(c.A1));
            mem.WriteU8(c.A3 + 0x13, (byte)(c.A0));
            c.V0 = c.V0 << 8;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A3 + 0x24, (ushort)(c.V1));
            goto L_80052D18;
            L_80052D04:
            mem.WriteU8(c.A3 + 0x13, 0);
            // Restart clears index and countdown, then loads entry 0 the same way, except the
            // countdown takes entry 0's duration without being decremented and the index ends at
            // 1; V0 is 0.
            mem.WriteU8(c.A3 + 0x1F, 0);
            c.V0 = mem.ReadU8(c.T0 + 0x0);
            mem.WriteU8(c.A3 + 0x1F, (byte)(c.V0));
            c.V0 = 0x0;
            c.A1 = mem.ReadU8(c.T0 + 0x4);
            c.A0 = mem.ReadU8(c.T0 + 0x1);
            c.A2 = mem.ReadU8(c.T0 + 0x3);
            c.V1 = mem.ReadU8(c.T0 + 0x2);
            c.A1 = c.A1 << 8;
            c.A2 = c.A2 + c.A1;
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.SP + 0x0, (ushort)(c.A2));
            c.A2 = c.A0 + c.A2;
            mem.WriteU16(c.A3 + 0xC, (ushort)(c.A0));
            c.V1 = mem.ReadU8(c.SP + 0x0);
            c.A1 = mem.ReadU8(c.A3 + 0x13);
            c.V1 = c.A0 + c.V1;
            mem.WriteU16(c.A3 + 0x18, (ushort)(c.V1));
            c.V1 = mem.ReadU8(c.SP + 0x1);
            c.A1 = c.A1 + 0x1;
            mem.WriteU16(c.A3 + 0x30, (ushort)(c.A2));
            mem.WriteU8(c.A3 + 0x13, (byte)(c.A1));
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.A3 + 0x24, (ushort)(c.A0));
            goto L_80052D2C;
            // V0 is A2 with bit 0 set: 1 from the countdown-only path, 0x81 after a new frame. The
            // countdown byte is decremented with 8-bit wraparound.
            L_80052D18:
            c.V0 = c.A2 | 0x1;
            c.V1 = mem.ReadU8(c.A3 + 0x1F);
            c.V0 = c.V0 & 0xFF;
            c.V1 = c.V1 - 0x1;
            mem.WriteU8(c.A3 + 0x1F, (byte)(c.V1));
            L_80052D2C:
            c.SP = c.SP + 0x8;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = c.A0;
            if (c.A0 == 0) goto L_80051A40;
            c.V0 = 0;
            L_80051988:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 0x2B);
            if (c.V0 != 0) goto L_800519A4;
            c.V0 = c.A0;
            goto L_80051A44;
            L_800519A4:
            c.V0 = c.A0;
            c.A0 = mem.ReadU32(c.A0 + 0x0);
            if (c.A0 == 0) goto L_80051A40;
            c.V0 = 0;
            goto L_80051988;
            L_80051A40:
            c.V0 = 0;
            L_80051A44:
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = c.A0;
            if (c.A0 == 0) goto L_80051A40;
            c.V0 = 0;
            c.T0 = c.A1 & 0xFF;
            L_800519E4:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 0x2B);
            c.V1 = 0x1;
            if (c.V0 != 0) goto L_80051A30;
            // A3 remembers the run's first record while V1 counts its length.
            c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
            c.A3 = c.A0;
            if (c.V0 == 0) goto L_80051A1C;
            c.A2 = c.A1 & 0xFF;
            L_80051A0C:
            Interrupts.Poll(c, m);
            // A null link inside a run ends the whole search with 0, since no longer run can
            // follow.
            c.A0 = mem.ReadU32(c.A0 + 0x0);
            if (c.A0 == 0) goto L_80051A40;
            c.V0 = 0;
            c.V0 = mem.ReadU8(c.A0 + 0x2B);
            if (c.V0 != 0) goto L_80051A1C;
            c.V1 = c.V1 + 0x1;
            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
            if (c.V0 != 0) goto L_80051A0C;
            // When the run broke on a nonzero record, scanning resumes at the record after it.
            // Example with count 3 and bytes 0,0,1,0,0,0: the run breaks at the third record,
            // scanning restarts at the fourth, and the fourth is returned.
            L_80051A1C:
            if (c.V1 == c.T0) goto L_80051A3C;
            c.V0 = c.A3;
            L_80051A30:
            c.A0 = mem.ReadU32(c.A0 + 0x0);
            if (c.A0 == 0) goto L_80051A40;
            c.V0 = 0;
            goto L_800519E4;
            L_80051A3C:
            c.V0 = c.A3;
            goto L_80051A44;
            L_80051A40:
            c.V0 = 0;
            L_80051A44:
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = mem.ReadU8(c.A0 + 0x2B);
            if (c.V0 == 0) goto L_80051B90;
            c.SP -= 0x8;
            mem.WriteU8(c.A0 + 0x2B, (byte)(0));
            goto L_80051BB4;
            L_80051ADC:
            Interrupts.Poll(c, m);
            c.V0 = 0;
            goto L_80051BDC;
            L_80051B90:
            c.SP -= 0x8;
            c.V0 = 0x1;
            mem.WriteU8(c.A0 + 0x2B, (byte)(c.V0));
            L_80051BB4:
            c.V1 = 0;
            // Counts of zero or less apply only the flip and return A0 in V0.
            if ((int)c.A1 <= 0) goto L_80051BC0;
            L_80051ACC:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0 + 0x2B);
            if (c.V0 == 0) goto L_80051B00;
            c.A2 = 0x0;
            c.V0 = mem.ReadU16(c.A0 + 0x32);
            c.V0 = c.V0 & 0xFFF7;
            goto L_80051B18;
            L_80051B00:
            c.V0 = mem.ReadU16(c.A0 + 0x32);
            c.A2 = 0x1;
            c.V0 = c.V0 | 0x8;
            L_80051B18:
            mem.WriteU16(c.A0 + 0x32, (ushort)(c.V0));
            c.A0 = mem.ReadU32(c.A0 + 0x0);
            c.V1 = c.V1 + 0x1;
            // A null link ends the walk with V0 = 0, even if fewer than A1 records were visited.
            if (c.A0 == 0) goto L_80051ADC;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) goto L_80051B5C;
            mem.WriteU8(c.A0 + 0x2B, (byte)(c.A2));
            goto L_80051ACC;
            L_80051B5C:
            mem.WriteU8(c.A0 + 0x2B, (byte)(c.A2));
            L_80051BC0:
            c.V0 = c.A0;
            L_80051BDC:
            c.SP = c.SP + 0x8;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU8(c.A0 + 0x13, (byte)(0));
            mem.WriteU8(c.A0 + 0x1F, (byte)(0));
            mem.WriteU8(c.A0 + 0x2B, (byte)(0));
            mem.WriteU16(c.V0 + 0x14, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x16, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0xA, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x8, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0xE, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0xC, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x12, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x10, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x18, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x1A, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x1C, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x1E, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU8(c.V0 + 0x24, (byte)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU8(c.V0 + 0x25, (byte)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU8(c.V0 + 0x28, (byte)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU8(c.V0 + 0x2A, (byte)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x20, (ushort)(0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x22, (ushort)(0));
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801D6FE0;
            Dispatcher.Call(c, m, 0x801D6EEC);
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = 0x8;
            mem.WriteU8(c.S0 + 0x2B, (byte)(c.V0));
            c.V0 = 0x1;
            mem.WriteU8(c.V1 + 0x2B, (byte)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = 0x2;
            mem.WriteU8(c.V1 + 0x7, (byte)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0x0);
            c.V0 = 0xA;
            mem.WriteU16(c.V1 + 0x32, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.V0 = mem.ReadU32(c.A0 + 0x0);
            c.A1 = 0x8;
            mem.WriteU8(c.A0 + 0x2B, (byte)(0));
            mem.WriteU16(c.A0 + 0x32, (ushort)(c.A1));
            mem.WriteU8(c.V0 + 0x2B, (byte)(0));
            c.V1 = mem.ReadU32(c.A0 + 0x0);
            c.V0 = 0x4;
            mem.WriteU8(c.V1 + 0x7, (byte)(c.V0));
            c.V0 = mem.ReadU32(c.A0 + 0x0);
            mem.WriteU16(c.V0 + 0x32, (ushort)(c.A1));
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;

            c.A2 = 0;
            c.A0 = c.A0 + 0x4;
            c.T0 = 0;
            c.A1 = c.A1 & 0xFF;
            L_80051C14:
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 0x3;
            L_80051C38:
            Interrupts.Poll(c, m);
            // An exact 0 still sets the flag: 0x10 minus 0x10 stores 0 and returns 1, while 0x05
            // minus 0x10 stores 0 without setting it. An amount of 0 therefore always returns 1.
            c.V0 = mem.ReadU8(c.V1 + 0x0);
            c.V0 = c.V0 - c.A1;
            if ((int)c.V0 >= 0) goto L_80051C58;
            c.V0 = 0x0;
            goto L_80051C5C;
            L_80051C58:
            c.A2 = c.A2 | 0x1;
            L_80051C5C:
            mem.WriteU8(c.V1 + 0x0, (byte)(c.V0));
            c.V1 = c.V1 + 0x1;
            c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
            if (c.V0 != 0) goto L_80051C38;
            // T0 counts the four groups, and A0 steps 0xC bytes to the next one.
            c.T0 = c.T0 + 0x1;
            c.V0 = (uint)((int)c.T0 < 0x4 ? 1 : 0);
            if (c.V0 == 0) goto L_80051C80;
            c.A0 = c.A0 + 0xC;
            goto L_80051C14;
            L_80051C80:
            c.A0 = c.A0 + 0xC;
            c.V0 = c.A2;
            return;
        }
    }
}
