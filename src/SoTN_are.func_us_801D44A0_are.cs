/*
 * Updates one object whose base address arrives in A0 and is kept in S1. A zero halfword at
 * S1+0x2C triggers a one-time setup pass; any other value runs a pose update. Setup gets a record
 * index through a function pointer, then links the object to a 52-byte record at 0x80086FEC plus
 * the record that one points to, or destroys the object if no index comes back. The update feeds
 * angles and offsets through func_801CD78C_are, builds a rotation and translation, projects a
 * fixed 8-byte vector with RotTransPers, and passes the screen point to func_us_801D2424_are once
 * per linked record. Both exits undo the 152-byte entry frame through RestoreSavedRegisters.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_are
    {
        /// <summary>
        /// Follows the MIPS calling convention by hand. Arguments go in A0–A3, with further ones in
        /// the stack slots from SP+16, and results come back in V0. RA is set to a return address
        /// before each call, and S0–S3 and RA are saved in the frame so the caller gets them back
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D44A0_are(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame is 152 bytes, and the saved registers sit at SP+128..SP+147.
            // RestoreSavedRegisters reads the same offsets, so changing either side means changing
            // both.
            c.SP -= 152;
            mem.WriteU32(c.SP + 132, (uint)(c.S1));
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 144, (uint)(c.RA));
            mem.WriteU32(c.SP + 140, (uint)(c.S3));
            mem.WriteU32(c.SP + 136, (uint)(c.S2));
            mem.WriteU32(c.SP + 128, (uint)(c.S0));
            // Copies 8 bytes from 0x801B5864 to SP+104 using left/right word pairs, which accept
            // an unaligned source. SP+104 is later the vector passed to RotTransPers.
            c.A1 = 0x801B0000;
            c.A1 = c.A1 + 0x5864;
            c.V0 = mem.ReadWordLeft((uint)(c.V0), c.A1 + 3);
            c.V0 = mem.ReadWordRight((uint)(c.V0), c.A1);
            c.V1 = mem.ReadWordLeft((uint)(c.V1), c.A1 + 7);
            c.V1 = mem.ReadWordRight((uint)(c.V1), c.A1 + 4);
            mem.WriteWordLeft(c.SP + 107, (uint)(c.V0));
            mem.WriteWordRight(c.SP + 104, (uint)(c.V0));
            mem.WriteWordLeft(c.SP + 111, (uint)(c.V1));
            mem.WriteWordRight(c.SP + 108, (uint)(c.V1));
            // S2 holds S1-0x234 only as the first argument of the update path's first
            // func_801CD78C_are call. The setup path overwrites it with 0xC.
            c.S2 = c.S1 - 0x234;
            // Computes (signed halfword at S1+0xB0 - 0x800) / 2, rounded toward zero, by adding
            // the sign bit (1 for negatives) before the arithmetic shift. For 0x7FF the difference
            // is -1, which becomes 0 and shifts to 0, where a bare shift would give -1.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0xB0);
            // The halfword at S1-0x220 is copied to S1+0x14. That value later picks the sign of
            // every position offset and whether the matrix is also turned about Y.
            c.V1 = mem.ReadU16(c.S1 - 0x220);
            c.V0 = c.V0 - 0x800;
            mem.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
            c.V1 = unchecked((uint)((int)c.V0) >> 31);
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = unchecked((uint)((int)c.V0 >> 1));
            // Both branches store the halved value at S1+0x1E before diverging on whether S1+0x2C
            // is zero.
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
                // Setup calls InitializeEntity_are with 0x80180C54, then writes fixed values into
                // the object. S1+0x56 becomes 2, and bit 0x4 is set in the byte at S1+0x19.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC54;
                c.S3 = 2;
                c.RA = 0x801D2434; InitializeEntity_are(c, m);
                c.A0 = 0x2;
                c.V0 = 0x7FFE;
                mem.WriteU16(c.S1 + 0x3E, (ushort)(c.V0));
                c.V0 = 0x780;
                mem.WriteU16(c.S1 + 0xB0, (ushort)(c.V0));
                c.V0 = 0xB1;
                mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.S1 + 0x19);
                c.S2 = 0xC;
                mem.WriteU16(c.S1 + 0x56, (ushort)(c.S3));
                mem.WriteU8(c.S1 + 0x46, (byte)(c.S2));
                mem.WriteU8(c.S1 + 0x47, (byte)(c.S2));
                c.V0 = c.V0 | 0x4;
                mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                // Calls through the word at 0x8003C7B8 (0x80040000 - 0x3848) with A0 = 2 and A1 =
                // 2. The low 16 bits of the result, sign-extended, are the record index.
                c.V0 = unchecked((uint)((int)0x80040000));
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x2;
                c.RA = 0x801D2480;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = c.V0 << 0x10;
                c.A0 = unchecked((uint)((int)c.V0 >> 0x10));
                // An index of -1 destroys the object and returns without any further setup.
                c.V0 = 0xFFFFFFFF;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 0x1;
                }
                else
                {
                    c.V0 = c.A0 << 0x1;
                    c.A0 = c.S1;
                    c.RA = 0x801D249C;
                    DestroyEntity_are(c, m);
                    RestoreSavedRegisters(c, mem);
                    return;
                }
                // Multiplies the index by 52: 2i + i = 3i, shifted to 12i, plus i gives 13i,
                // shifted to 52i. Index 3 gives 156, so S0 = 0x80086FEC + 156 = 0x80087088.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 0x2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 0x2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V1 = 0x80 << 0x10;
                c.T0 = 0x4;
                c.A3 = 0x13;
                c.A2 = 0x38;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.A1 = 0x10;
                // The index is kept at S1+0x64 and the record address at S1+0x7C, which the update
                // path reads back. Bit 0x800000 (0x80 << 16) is then set in the word at S1+0x34.
                mem.WriteU32(c.S1 + 0x64, (uint)(c.A0));
                c.A0 = 0xC0;
                mem.WriteU32(c.S1 + 0x7C, (uint)(c.S0));
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 0x34, (uint)(c.V0));
                c.V0 = 0x227;
                // The 0x227 written to S0+0xE matches the default the update path writes back to
                // this record when bit 0x8000 of S1+0x16 is clear.
                mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
                c.V0 = 0x37;
                mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                c.V0 = 0x3F;
                mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                c.V0 = 0x5;
                mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                c.V0 = 0x30;
                mem.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                c.V0 = 0x40;
                c.V1 = 0x80;
                mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                c.V0 = 0xB4;
                mem.WriteU8(c.S0 + 0x7, (byte)(c.T0));
                mem.WriteU16(c.S0 + 0x1A, (ushort)(c.A3));
                mem.WriteU8(c.S0 + 0xD, (byte)(0));
                mem.WriteU8(c.S0 + 0x25, (byte)(c.S2));
                mem.WriteU8(c.S0 + 0x30, (byte)(c.A2));
                mem.WriteU8(c.S0 + 0x31, (byte)(c.A1));
                mem.WriteU8(c.S0 + 0x5, (byte)(c.A0));
                mem.WriteU8(c.S0 + 0x6, (byte)(c.V1));
                mem.WriteU8(c.S0 + 0x10, (byte)(c.V1));
                mem.WriteU8(c.S0 + 0x11, (byte)(0));
                mem.WriteU8(c.S0 + 0x12, (byte)(c.A0));
                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.S3));
                // The record's first word points at a second record. That record is filled the
                // same way, with 0x226 at +0xE, which is again the update path's default for it.
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = 0x226;
                mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
                c.V0 = 0x50;
                mem.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                mem.WriteU8(c.S0 + 0x18, (byte)(c.V0));
                c.V0 = 0x20;
                mem.WriteU8(c.S0 + 0x7, (byte)(c.T0));
                mem.WriteU16(c.S0 + 0x1A, (ushort)(c.A3));
                mem.WriteU8(c.S0 + 0xD, (byte)(c.A1));
                mem.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                mem.WriteU8(c.S0 + 0x24, (byte)(c.A2));
                mem.WriteU8(c.S0 + 0x25, (byte)(c.A1));
                mem.WriteU8(c.S0 + 0x30, (byte)(c.A2));
                mem.WriteU8(c.S0 + 0x31, (byte)(c.V0));
                c.V0 = 0xB5;
                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x180;
                mem.WriteU16(c.S0 + 0x32, (ushort)(c.S3));
                mem.WriteU8(c.S0 + 0x4, (byte)(c.V1));
                mem.WriteU8(c.S0 + 0x11, (byte)(c.V1));
                mem.WriteU8(c.S0 + 0x1E, (byte)(c.V1));
                mem.WriteU8(c.S0 + 0x29, (byte)(c.A0));
                mem.WriteU8(c.S0 + 0x28, (byte)(c.A0));
                // Seeds halfwords the update path reads: S1+0x80 = 0x180, S1+0x94 = 0x100, S1+0x96
                // = 0xFE40 (-0x1C0 as signed 16-bit) and S1+0x98 = 0x200. The setup call ends here
                // without running the update.
                mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                c.V0 = 0x100;
                mem.WriteU16(c.S1 + 0x94, (ushort)(c.V0));
                c.V0 = 0xFFFFFE40;
                mem.WriteU16(c.S1 + 0x96, (ushort)(c.V0));
                c.V0 = 0x200;
                mem.WriteU16(c.S1 + 0x98, (ushort)(c.V0));
                RestoreSavedRegisters(c, mem);
                return;
            }
            // Each func_801CD78C_are call in the update passes an address in A0, a small signed
            // constant in A1, a sign-extended halfword of the object in A2 and an address in A3.
            c.A0 = c.S2;
            c.A1 = 0x10;
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0xB0);
            c.A3 = c.S1;
            c.RA = 0x801D25EC;
            func_801CD78C_are(c, m);
            // When S1+0x2C holds 9, rcos of the angle at S1+0x82, shifted left 4, is added to the
            // word at S1+0 if S1+0x14 is zero, and subtracted otherwise.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x9;
            if (c.V1 == c.V0)
            {
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
                c.RA = 0x801D2608;
                SoTN_main.rcos(c, m);
                c.V1 = mem.ReadU16(c.S1 + 0x14);
                if (c.V1 == 0)
                {
                    c.A0 = c.V0 << 0x4;
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = c.A0 + c.V0;
                }
                else
                {
                    c.A0 = c.V0 << 0x4;
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = c.V0 - c.A0;
                }
                mem.WriteU32(c.S1, (uint)(c.V0));
            }
            // These two calls are driven by S1+0x98, with A3 = S1+0x2F0 and then S1+0x3AC. Each of
            // those blocks' halfword at +0x1E (S1+0x30E, S1+0x3CA) gets S1+0x98 - 0x200. The first
            // store happens before the second call and the other after it.
            c.A0 = c.S1;
            c.A1 = 0x8;
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0x98);
            c.A3 = c.S1 + 0x2F0;
            c.RA = 0x801D2648;
            func_801CD78C_are(c, m);
            c.A0 = c.S1;
            c.A1 = 0x12;
            c.A3 = c.S1 + 0x3AC;
            c.V0 = mem.ReadU16(c.S1 + 0x98);
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0x98);
            c.V0 = c.V0 - 0x200;
            mem.WriteU16(c.S1 + 0x30E, (ushort)(c.V0));
            c.RA = 0x801D2668;
            func_801CD78C_are(c, m);
            // Offsets the signed halfwords at S1+2 and S1+6. If S1+0x56 is 2, the pair moves by
            // ±0xC and -6; otherwise by ∓0xA and +6. S1+0x14 flips the sign of the first offset.
            // For example, S1+0x56 = 2 and S1+0x14 = 0 turn (100, 50) into (112, 44).
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
            c.V0 = mem.ReadU16(c.S1 + 0x98);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x6);
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
            c.V0 = c.V0 - 0x200;
            mem.WriteU16(c.S1 + 0x3CA, (ushort)(c.V0));
            c.V0 = 0x2;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 == 0)
                {
                    c.A1 = c.A1 - 0x6;
                    c.A0 = c.A0 + 0xC;
                }
                else
                {
                    c.A1 = c.A1 - 0x6;
                    c.A0 = c.A0 - 0xC;
                }
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 == 0)
                {
                    c.A1 = c.A1 + 0x6;
                    c.A0 = c.A0 - 0xA;
                }
                else
                {
                    c.A1 = c.A1 + 0x6;
                    c.A0 = c.A0 + 0xA;
                }
            }
            // The results go into the upper halves of the little-endian words at SP+32 and SP+36.
            // The state-9 step below adds to the whole word, so a carry from the lower half can
            // reach them.
            mem.WriteU16(c.SP + 34, (ushort)(c.A0));
            mem.WriteU16(c.SP + 38, (ushort)(c.A1));
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x9;
            // The same state-9 step as above, at double scale: rcos shifted left 5 is added to or
            // subtracted from the word at SP+32.
            if (c.V1 == c.V0)
            {
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
                c.RA = 0x801D26EC;
                SoTN_main.rcos(c, m);
                c.V1 = mem.ReadU16(c.S1 + 0x14);
                if (c.V1 == 0)
                {
                    c.A0 = c.V0 << 0x5;
                    c.V0 = mem.ReadU32(c.SP + 32);
                    c.V0 = c.A0 + c.V0;
                }
                else
                {
                    c.A0 = c.V0 << 0x5;
                    c.V0 = mem.ReadU32(c.SP + 32);
                    c.V0 = c.V0 - c.A0;
                }
                mem.WriteU32(c.SP + 32, (uint)(c.V0));
            }
            // The pair is copied to S1+0x234 and S1+0x238 before the call below, which gets SP+32
            // as both A0 and A3.
            c.A0 = c.SP + 32;
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0x96);
            c.V0 = mem.ReadU32(c.SP + 32);
            c.A1 = 0xFFFFFFFD;
            mem.WriteU32(c.S1 + 0x234, (uint)(c.V0));
            c.V0 = mem.ReadU32(c.SP + 36);
            c.A3 = c.A0;
            mem.WriteU32(c.S1 + 0x238, (uint)(c.V0));
            c.RA = 0x801D273C;
            func_801CD78C_are(c, m);
            // Builds a three-halfword angle vector at SP+48: X from S1+0x94, Y = 0, and Z from
            // S1+0x96. In state 9 the Z entry also gains rcos(S1+0x82) arithmetic-shifted right 5.
            c.V0 = mem.ReadU16(c.S1 + 0x94);
            mem.WriteU16(c.SP + 50, (ushort)(0));
            mem.WriteU16(c.SP + 48, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x96);
            mem.WriteU16(c.SP + 52, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x9;
            if (c.V1 == c.V0)
            {
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
                c.RA = 0x801D2770;
                SoTN_main.rcos(c, m);
                c.V1 = mem.ReadU16(c.SP + 52);
                c.V0 = unchecked((uint)((int)c.V0 >> 0x5));
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.SP + 52, (ushort)(c.V1));
            }
            // Starts the matrix at SP+72 from the vector at 0x80182D38, then applies the X and Z
            // angles in that order. Matrix products do not commute, so reordering these calls
            // changes the result.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2D38;
            c.S0 = c.SP + 72;
            c.A1 = c.S0;
            c.RA = 0x801D2794;
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 48);
            c.A1 = c.S0;
            c.RA = 0x801D27A0;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 52);
            c.A1 = c.S0;
            c.RA = 0x801D27AC;
            SoTN_main.RotMatrixZ(c, m);
            // A nonzero S1+0x14 also rotates about Y by 0x800; this is the same flag that chose
            // the offset signs.
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.A0 = 0x800;
                c.A1 = c.S0;
                c.RA = 0x801D27C8;
                SoTN_main.RotMatrixY(c, m);
            }
            // Writes the translation (0, 0, 0x400) at SP+56, then installs the matrix with
            // SetRotMatrix and SetTransMatrix. The projection distance is set to 0x400, and the
            // screen offset comes from the upper halves at SP+34 and SP+38.
            c.A0 = c.S0;
            c.A1 = c.SP + 56;
            c.V0 = 0x400;
            mem.WriteU32(c.SP + 56, 0);
            mem.WriteU32(c.SP + 60, 0);
            mem.WriteU32(c.SP + 64, (uint)(c.V0));
            c.RA = 0x801D27E4;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801D27EC;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801D27F4;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x801D27FC;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
            c.A1 = (uint)(short)mem.ReadU16(c.SP + 38);
            c.RA = 0x801D280C;
            SoTN_main.SetGeomOffset(c, m);
            // RotTransPers projects the 8-byte vector copied at entry, writing screen x and y
            // halfwords to SP+112 and SP+114. SP+116 and SP+120 receive its other two outputs.
            c.A0 = c.SP + 104;
            c.A1 = c.SP + 112;
            c.A2 = c.SP + 116;
            c.A3 = c.SP + 120;
            c.RA = 0x801D2820;
            SoTN_main.RotTransPers(c, m);
            // The projected x and y become the upper halves of the words at SP+40 and SP+44.
            // func_us_801D2424_are then gets SP+32, the Z angle, 4 and SP+40 in registers, and the
            // Z angle, 4 and the first record (from S1+0x7C) in the stack slots at SP+16..SP+27.
            c.A0 = c.SP + 32;
            c.A2 = 0x4;
            c.V0 = mem.ReadU16(c.SP + 112);
            c.V1 = (uint)(short)mem.ReadU16(c.SP + 114);
            c.A1 = (uint)(short)mem.ReadU16(c.SP + 52);
            c.A3 = c.SP + 40;
            mem.WriteU16(c.SP + 42, (ushort)(c.V0));
            mem.WriteU16(c.SP + 46, (ushort)(c.V1));
            c.S0 = mem.ReadU32(c.S1 + 0x7C);
            c.V0 = 0x4;
            mem.WriteU32(c.SP + 16, (uint)(c.A1));
            mem.WriteU32(c.SP + 20, (uint)(c.V0));
            mem.WriteU32(c.SP + 24, (uint)(c.S0));
            c.RA = 0x801D2858;
            func_us_801D2424_are(c, m);
            // If bit 0x8000 of S1+0x16 is set, its low 12 bits go to the first record's +0xE.
            // Otherwise the setup default 0x227 is written again.
            c.V1 = mem.ReadU16(c.S1 + 0x16);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0xFFF;
            }
            else
            {
                c.V0 = c.V1 & 0xFFF;
                c.V0 = 0x227;
            }
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
            // S0 moves to the second record through the link word. The projected point replaces
            // the upper halves at SP+34 and SP+38 before two more func_801CD78C_are calls using
            // S1+0x80.
            c.A0 = c.SP + 32;
            c.A1 = 0xFFFFFFFB;
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 112);
            c.V1 = (uint)(short)mem.ReadU16(c.SP + 114);
            c.A3 = c.A0;
            mem.WriteU16(c.SP + 34, (ushort)(c.V0));
            mem.WriteU16(c.SP + 38, (ushort)(c.V1));
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
            c.S2 = c.S1 + 0x178;
            c.RA = 0x801D28A0;
            func_801CD78C_are(c, m);
            c.A0 = c.SP + 32;
            c.A1 = 0x1A;
            c.A2 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
            c.A3 = c.S2;
            c.RA = 0x801D28B4;
            func_801CD78C_are(c, m);
            // S1+0x196 (0x178 + 0x1E) gets S1+0x80 - 0x600. S3 keeps the signed S1+0x80 as the
            // base of the angle passed on below.
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.S3 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 - 0x600;
            mem.WriteU16(c.S1 + 0x196, (ushort)(c.V0));
            c.V0 = 0x9;
            // In state 9, c = rcos(S1+0x82) is multiplied by 13 (2c + c = 3c, shifted to 12c, plus
            // c) and then by 16, giving 208c. That amount is added to or subtracted from the word
            // at S1+0x178, so c = 100 moves it by 20800.
            if (c.V1 == c.V0)
            {
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
                c.RA = 0x801D28E0;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 0x1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 0x2;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 == 0)
                {
                    c.A0 = c.V1 << 0x4;
                    c.V0 = mem.ReadU32(c.S1 + 0x178);
                    c.V0 = c.A0 + c.V0;
                }
                else
                {
                    c.A0 = c.V1 << 0x4;
                    c.V0 = mem.ReadU32(c.S1 + 0x178);
                    c.V0 = c.V0 - c.A0;
                }
                mem.WriteU32(c.S1 + 0x178, (uint)(c.V0));
                // The 208c amount, arithmetic-shifted right 16, is the first ratan2 argument and
                // 0x1A the second; the result is added to S3. Before the call, S1+0x82 advances by
                // the old S1+0x84 and S1+0x86 grows by 2. S1+0x84 then becomes the new S1+0x86
                // halved as a signed 16-bit value, so 0x10 becomes 0x12 and then 9.
                c.A0 = unchecked((uint)((int)c.A0 >> 0x10));
                c.A1 = 0x1A;
                c.V0 = mem.ReadU16(c.S1 + 0x82);
                c.A2 = mem.ReadU16(c.S1 + 0x84);
                c.V1 = mem.ReadU16(c.S1 + 0x86);
                c.V0 = c.V0 + c.A2;
                c.V1 = c.V1 + 0x2;
                mem.WriteU16(c.S1 + 0x86, (ushort)(c.V1));
                c.V1 = c.V1 << 0x10;
                c.V1 = unchecked((uint)((int)c.V1 >> 0x11));
                mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0x84, (ushort)(c.V1));
                c.RA = 0x801D2950;
                SoTN_main.ratan2(c, m);
                c.S3 = c.S3 + c.V0;
            }
            // S3 is truncated and sign-extended to 16 bits. func_us_801D2424_are gets SP+32, that
            // angle, 8 and S1+0x178 in registers, and the angle, 8 and the second record in the
            // stack slots.
            c.A0 = c.SP + 32;
            c.A1 = c.S3 << 0x10;
            c.A1 = unchecked((uint)((int)c.A1 >> 0x10));
            c.A2 = 0x8;
            c.A3 = c.S2;
            c.V0 = 0x8;
            mem.WriteU32(c.SP + 16, (uint)(c.A1));
            mem.WriteU32(c.SP + 20, (uint)(c.V0));
            mem.WriteU32(c.SP + 24, (uint)(c.S0));
            c.RA = 0x801D297C;
            func_us_801D2424_are(c, m);
            // The same choice as for the first record, with 0x226 as the default.
            c.A0 = mem.ReadU16(c.S1 + 0x16);
            c.V0 = c.A0 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = c.A0 & 0xFFF;
            }
            else
            {
                c.V0 = c.A0 & 0xFFF;
                c.V0 = 0x226;
            }
            mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0));
            RestoreSavedRegisters(c, mem);
        }

        /// <summary>
        /// Reverses the entry sequence: loads RA and S0–S3 from the offsets used at entry and pops
        /// 152 bytes. It runs once on each exit path, leaving RA as the caller's return address.
        /// </summary>
        private static void RestoreSavedRegisters(CpuContext c, PSMemory mem)
        {
            c.RA = mem.ReadU32(c.SP + 144);
            c.S3 = mem.ReadU32(c.SP + 140);
            c.S2 = mem.ReadU32(c.SP + 136);
            c.S1 = mem.ReadU32(c.SP + 132);
            c.S0 = mem.ReadU32(c.SP + 128);
            c.SP = c.SP + 152;
        }

    }
}
