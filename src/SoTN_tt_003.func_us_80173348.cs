using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        /// <summary>
        /// Per-frame update for the effect object passed in A0. The stage is kept at 0x2C: 0 sets
        /// up, 1 grows, 2 waits, and 2 ends in removal. Other values only redraw. Every path but
        /// removal falls through to the drawing code at L_801736D0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80173348(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 holds the object pointer for the whole routine. Every exit must pass through
            // L_80173C34 so that S0 and RA are restored.
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x18, c.S0);// SW        S0, 0x0018(SP)
            c.S0 = c.A0;// OR        S0, A0, R0
            mem.WriteU32(c.SP + 0x1C, c.RA);// SW        RA, 0x001C(SP)
            // Copies two words from the object pointed to at 0x8C into 0x0 and 0x4 each frame, so
            // the effect stays on that object's position.
            c.V0 = mem.ReadU32(c.S0 + 0x8C);// LW        V0, 0x008C(S0)
            c.V1 = mem.ReadU32(c.S0 + 0x8C);// LW        V1, 0x008C(S0)
            c.V0 = mem.ReadU32(c.V0);// LW        V0, 0x0000(V0)
            mem.WriteU32(c.S0, c.V0);// SW        V0, 0x0000(S0)
            c.V0 = mem.ReadU32(c.V1 + 0x4);// LW        V0, 0x0004(V1)
            c.V1 = mem.ReadU16(c.S0 + 0x2C);// LHU       V1, 0x002C(S0)
            mem.WriteU32(c.S0 + 0x4, c.V0);// SW        V0, 0x0004(S0)
            c.V0 = 0x1;// ORI       V0, R0, 0x0001
            // Stage 1 is tested first. Stage 0 sets up. A negative stage, or one above 2, goes
            // straight to drawing.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 0x2)? 1 : 0);// SLTI      V0, V1, 0x0002
                goto L_80173414;
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 0x2)? 1 : 0);// SLTI      V0, V1, 0x0002
                if (c.V0 != 0)
                {
                    if (c.V1 == 0x0)
                    {
                        goto L_80173398;
                    }
                    c.A0 = 0x4;// ORI       A0, R0, 0x0004
                    goto L_801736D0;
                }
                else
                {
                    c.V0 = 0x2;// ORI       V0, R0, 0x0002
                    if (c.V1 != c.V0)
                        goto L_801736D0;
                    goto L_80173464;
                }
            }
        L_80173398:
            c.A0 = 0x4;// ORI       A0, R0, 0x0004
            // Indirect call through the pointer stored at 0x8003C7B8, with A0=4 and A1=2. The
            // result is used as a primitive index.
            c.V0 = 0x80040000;// LUI       V0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 0x3848);// LW        V0, -0x3848(V0)
            c.A1 = 0x2;// ORI       A1, R0, 0x0002
            c.RA = 0x801733C4;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits, so a result whose low half is 0xFFFF counts as -1. The
            // object then removes itself without drawing.
            c.V0 = c.V0 << 16;// SLL       V0, V0, 16
            c.V0 = (uint)((int)c.V0 >> 16);// SRA       V0, V0, 16
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1)
            {
                mem.WriteU32(c.S0 + 0x64, c.V0);// SW        V0, 0x0064(S0)
                goto L_801735A4;
            }
            mem.WriteU32(c.S0 + 0x64, c.V0);// SW        V0, 0x0064(S0)
            c.V0 = 0x04800000;// LUI       V0, 0x0480
            c.V1 = mem.ReadU32(c.S0 + 0x64);// LW        V1, 0x0064(S0)
            c.A0 = 0x1A;// ORI       A0, R0, 0x001A
            mem.WriteU32(c.S0 + 0x34, c.V0);// SW        V0, 0x0034(S0)
            // Turns the index into a byte offset in the 52-byte-stride table at 0x80086FEC:
            // ((3n)*4 + n)*4 = 52n. For example, index 3 gives 0x80086FEC + 156.
            c.V0 = c.V1 << 1;// SLL       V0, V1, 1
            c.V0 = c.V0 + c.V1;// ADDU      V0, V0, V1
            c.V0 = c.V0 << 2;// SLL       V0, V0, 2
            c.V0 = c.V0 + c.V1;// ADDU      V0, V0, V1
            c.V0 = c.V0 << 2;// SLL       V0, V0, 2
            c.V1 = 0x80080000;// LUI       V1, 0x8008
            c.V1 = c.V1 + 0x6FEC;// ADDIU     V1, V1, 0x6FEC
            c.A2 = c.V0 + c.V1;// ADDU      A2, V0, V1
            c.V0 = 0x146;// ORI       V0, R0, 0x0146
            // A0 still holds 0x1A here, and both primitives receive it at 0x1A.
            mem.WriteU16(c.A2 + 0x1A, (ushort)c.A0);// SH        A0, 0x001A(A2)
            mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);// SH        V0, 0x000E(A2)
            c.V1 = mem.ReadU16(c.S0 + 0x24);// LHU       V1, 0x0024(S0)
            c.V0 = 0x35;// ORI       V0, R0, 0x0035
            mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);// SH        V0, 0x0032(A2)
            c.V0 = 0x80;// ORI       V0, R0, 0x0080
            mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);// SB        V0, 0x002A(A2)
            mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);// SB        V0, 0x001E(A2)
            mem.WriteU8(c.A2 + 0x12, (byte)c.V0);// SB        V0, 0x0012(A2)
            mem.WriteU8(c.A2 + 0x6, (byte)c.V0);// SB        V0, 0x0006(A2)
            mem.WriteU8(c.A2 + 0x29, (byte)c.V0);// SB        V0, 0x0029(A2)
            mem.WriteU8(c.A2 + 0x1D, (byte)c.V0);// SB        V0, 0x001D(A2)
            mem.WriteU8(c.A2 + 0x11, (byte)c.V0);// SB        V0, 0x0011(A2)
            mem.WriteU8(c.A2 + 0x5, (byte)c.V0);// SB        V0, 0x0005(A2)
            mem.WriteU8(c.A2 + 0x28, (byte)c.V0);// SB        V0, 0x0028(A2)
            mem.WriteU8(c.A2 + 0x1C, (byte)c.V0);// SB        V0, 0x001C(A2)
            mem.WriteU8(c.A2 + 0x10, (byte)c.V0);// SB        V0, 0x0010(A2)
            mem.WriteU8(c.A2 + 0x4, (byte)c.V0);// SB        V0, 0x0004(A2)
            c.V1 = c.V1 + 0x1;// ADDIU     V1, V1, 0x0001
            mem.WriteU16(c.A2 + 0x26, (ushort)c.V1);// SH        V1, 0x0026(A2)
            // The second primitive is the one whose address is stored at +0 of the first. All
            // writes after this go to it.
            c.A2 = mem.ReadU32(c.A2 + 0x0);// LW        A2, 0x0000(A2)
            c.V0 = 0x145;// ORI       V0, R0, 0x0145
            mem.WriteU16(c.A2 + 0x1A, (ushort)c.A0);// SH        A0, 0x001A(A2)
            mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);// SH        V0, 0x000E(A2)
            // 0x24 is reread, so both primitives get the object's 0x24 plus one, not plus two.
            c.V1 = mem.ReadU16(c.S0 + 0x24);// LHU       V1, 0x0024(S0)
            c.V0 = 0x435;// ORI       V0, R0, 0x0435
            mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);// SH        V0, 0x0032(A2)
            c.V0 = 0x3F;// ORI       V0, R0, 0x003F
            mem.WriteU8(c.A2 + 0x30, (byte)c.V0);// SB        V0, 0x0030(A2)
            mem.WriteU8(c.A2 + 0x18, (byte)c.V0);// SB        V0, 0x0018(A2)
            c.V0 = 0xC0;// ORI       V0, R0, 0x00C0
            mem.WriteU8(c.A2 + 0x19, (byte)c.V0);// SB        V0, 0x0019(A2)
            mem.WriteU8(c.A2 + 0xD, (byte)c.V0);// SB        V0, 0x000D(A2)
            c.V0 = 0xFF;// ORI       V0, R0, 0x00FF
            mem.WriteU8(c.A2 + 0x24, (byte)0);// SB        R0, 0x0024(A2)
            mem.WriteU8(c.A2 + 0xC, (byte)0);// SB        R0, 0x000C(A2)
            mem.WriteU8(c.A2 + 0x31, (byte)c.V0);// SB        V0, 0x0031(A2)
            mem.WriteU8(c.A2 + 0x25, (byte)c.V0);// SB        V0, 0x0025(A2)
            c.V1 = c.V1 + 0x1;// ADDIU     V1, V1, 0x0001
            mem.WriteU16(c.A2 + 0x26, (ushort)c.V1);// SH        V1, 0x0026(A2)
            // Clears the colour row (0x7C) and the size counter (0x7E). V0 holds stage 0, so the
            // increment below moves to stage 1 and the object still draws on this frame.
            mem.WriteU16(c.S0 + 0x7C, (ushort)0);// SH        R0, 0x007C(S0)
            c.V0 = mem.ReadU16(c.S0 + 0x2C);// LHU       V0, 0x002C(S0)
            mem.WriteU16(c.S0 + 0x7E, (ushort)0);// SH        R0, 0x007E(S0)
            goto L_801734EC;
        L_80173414:
            c.V1 = 0x66660000;// LUI       V1, 0x6666
            c.V0 = mem.ReadU16(c.S0 + 0x80);// LHU       V0, 0x0080(S0)
            c.V1 = c.V1 | 0x6667;// ORI       V1, V1, 0x6667
            c.V0 = c.V0 + 0x1;// ADDIU     V0, V0, 0x0001
            c.A0 = c.V0 << 16;// SLL       A0, V0, 16
            c.A1 = (uint)((int)c.A0 >> 16);// SRA       A1, A0, 16
            {
                // Signed 64-bit product standing in for MULT. HI takes the upper 32 bits.
                long s_mul = (long)(int)c.A1 * (long)(int)c.V1;
                c.LO = (uint)s_mul;
                c.HI = (uint)(s_mul >> 32);
            }
            // A0 is 0 or -1, from the sign of the counter. Subtracting it rounds the quotient
            // toward zero. Together with HI>>2 this gives counter/10: for 23, HI=9, 9>>2=2, and
            // 23-20 leaves remainder 3.
            c.A0 = (uint)((int)c.A0 >> 31);
            mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);// SH        V0, 0x0080(S0)
            c.V1 = c.HI;// MFHI      V1
            c.V1 = (uint)((int)c.V1 >> 2);// SRA       V1, V1, 2
            c.V1 = c.V1 - c.A0;// SUBU      V1, V1, A0
            c.V0 = c.V1 << 2;// SLL       V0, V1, 2
            c.V0 = c.V0 + c.V1;// ADDU      V0, V0, V1
            c.V0 = c.V0 << 1;// SLL       V0, V0, 1
            c.A1 = c.A1 - c.V0;// SUBU      A1, A1, V0
            // Only the low 16 bits of the remainder matter, so the row advances when the 16-bit
            // counter is a multiple of 10.
            c.A1 = c.A1 << 16;// SLL       A1, A1, 16
            if (c.A1 != 0)
                goto L_801734AC;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7C);// LH        V0, 0x007C(S0)
            c.V1 = c.V0;// OR        V1, V0, R0
            c.V0 = (uint)(((int)c.V0 < 0x2)? 1 : 0);// SLTI      V0, V0, 0x0002
            // Once 0x7C is 2 or more, the sum is not stored, so the colour row stops at 2.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 0x1;
            }
            else
            {
                c.V0 = c.V1 + 0x1;// ADDIU     V0, V1, 0x0001
                mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);// SH        V0, 0x007C(S0)
            }
        L_801734AC:
            c.V0 = mem.ReadU16(c.S0 + 0x7E);// LHU       V0, 0x007E(S0)
            // The size counter grows by 8 each frame. Stage 1 ends once it reaches 0x100, which
            // takes 32 frames starting from 0.
            c.V0 = c.V0 + 0x8;// ADDIU     V0, V0, 0x0008
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);// SH        V0, 0x007E(S0)
            c.V0 = c.V0 << 16;// SLL       V0, V0, 16
            c.V0 = (uint)((int)c.V0 >> 16);// SRA       V0, V0, 16
            c.V0 = (uint)(((int)c.V0 < 0x100)? 1 : 0);// SLTI      V0, V0, 0x0100
            if (c.V0 != 0)
                goto L_801736D0;
            c.V0 = mem.ReadU16(c.S0 + 0x2C);// LHU       V0, 0x002C(S0)
        L_801734EC:
            c.V0 = c.V0 + 0x1;// ADDIU     V0, V0, 0x0001
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);// SH        V0, 0x002C(S0)
            goto L_801736D0;
        L_80173464:
            c.V0 = mem.ReadU16(c.S0 + 0x80);// LHU       V0, 0x0080(S0)
            c.V0 = c.V0 + 0x1;// ADDIU     V0, V0, 0x0001
            mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);// SH        V0, 0x0080(S0)
            c.V0 = c.V0 << 16;// SLL       V0, V0, 16
            c.V0 = (uint)((int)c.V0 >> 16);// SRA       V0, V0, 16
            // 0x80 is not reset between stages, so this limit of 51 counts the frames spent in
            // stage 1 as well. The object is removed on the frame the count reaches 0x33.
            c.V0 = (uint)(((int)c.V0 < 0x33)? 1 : 0);// SLTI      V0, V0, 0x0033
            if (c.V0 != 0)
            {
                c.A0 = c.S0;// OR        A0, S0, R0
                goto L_801736D0;
            }
            // Spawns the follow-up object with the current object, 0xDC and 0, then falls into
            // removal without drawing.
            c.A0 = c.S0;// OR        A0, S0, R0
            c.A1 = 0xDC;// ORI       A1, R0, 0x00DC
            c.A2 = 0x0;// OR        A2, R0, R0
            c.RA = 0x8017358C;
            CreateEventEntity_tt_003(c, m);
        L_801735A4:
            c.A0 = c.S0;// OR        A0, S0, R0
            c.RA = 0x80173594;// JAL       0x801778F8
            Dispatcher.Call(c, m, 0x801778F8);
            goto L_80173C34;

        L_801736D0:
            c.V0 = mem.ReadU16(c.S0 + 0x14);// LHU       V0, 0x0014(S0)
            // Centre x is the signed upper half of the word at 0x0. It is shifted 6 to the right
            // when 0x14 is nonzero and 6 to the left when it is zero.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x2);// LH        V1, 0x0002(S0)
            if (c.V0 != 0)
            {
                c.A3 = c.V1 + 0x6;// ADDIU     A3, V1, 0x0006
            }
            else
            {
                c.A3 = c.V1 + 0x6;// ADDIU     A3, V1, 0x0006
                c.A3 = c.V1 - 0x6;// ADDIU     A3, V1, 0xFFFA
            }
            c.A0 = 0x80080000;// LUI       A0, 0x8008
            c.A0 = c.A0 + 0x6FEC;// ADDIU     A0, A0, 0x6FEC
            c.V1 = mem.ReadU32(c.S0 + 0x64);// LW        V1, 0x0064(S0)
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);// LH        A1, 0x0006(S0)
            c.V0 = c.V1 << 1;// SLL       V0, V1, 1
            c.V0 = c.V0 + c.V1;// ADDU      V0, V0, V1
            c.V0 = c.V0 << 2;// SLL       V0, V0, 2
            c.V0 = c.V0 + c.V1;// ADDU      V0, V0, V1
            // Colour rows are 16 bytes apart from 0x80171BF4, indexed by 0x7C. Bytes at +0, +4, +8
            // and +12 of the row go into pairs of colour fields of the first primitive.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x7C);// LH        V1, 0x007C(S0)
            c.V0 = c.V0 << 2;// SLL       V0, V0, 2
            c.V1 = c.V1 << 4;// SLL       V1, V1, 4
            c.At = 0x80170000;// LUI       AT, 0x8017
            c.At = c.At + c.V1;// ADDU      AT, AT, V1
            c.V1 = mem.ReadU8(c.At + 0x1BF4);// LBU       V1, 0x1BF4(AT)
            c.A2 = c.V0 + c.A0;// ADDU      A2, V0, A0
            mem.WriteU8(c.A2 + 0x24, (byte)c.V1);// SB        V1, 0x0024(A2)
            mem.WriteU8(c.A2 + 0xC, (byte)c.V1);// SB        V1, 0x000C(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7C);// LH        V0, 0x007C(S0)
            c.V0 = c.V0 << 4;// SLL       V0, V0, 4
            c.At = 0x80170000;// LUI       AT, 0x8017
            c.At = c.At + c.V0;// ADDU      AT, AT, V0
            c.V0 = mem.ReadU8(c.At + 0x1BF8);// LBU       V0, 0x1BF8(AT)
            mem.WriteU8(c.A2 + 0x30, (byte)c.V0);// SB        V0, 0x0030(A2)
            mem.WriteU8(c.A2 + 0x18, (byte)c.V0);// SB        V0, 0x0018(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7C);// LH        V0, 0x007C(S0)
            c.V0 = c.V0 << 4;// SLL       V0, V0, 4
            c.At = 0x80170000;// LUI       AT, 0x8017
            c.At = c.At + c.V0;// ADDU      AT, AT, V0
            c.V0 = mem.ReadU8(c.At + 0x1BFC);// LBU       V0, 0x1BFC(AT)
            mem.WriteU8(c.A2 + 0x19, (byte)c.V0);// SB        V0, 0x0019(A2)
            mem.WriteU8(c.A2 + 0xD, (byte)c.V0);// SB        V0, 0x000D(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7C);// LH        V0, 0x007C(S0)
            c.V0 = c.V0 << 4;// SLL       V0, V0, 4
            c.At = 0x80170000;// LUI       AT, 0x8017
            c.At = c.At + c.V0;// ADDU      AT, AT, V0
            c.V0 = mem.ReadU8(c.At + 0x1C00);// LBU       V0, 0x1C00(AT)
            mem.WriteU8(c.A2 + 0x31, (byte)c.V0);// SB        V0, 0x0031(A2)
            mem.WriteU8(c.A2 + 0x25, (byte)c.V0);// SB        V0, 0x0025(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);
            // In both branches y is lowered by 12. For a negative counter, adding 15 makes >>4
            // round toward zero, for example -20 gives -1.
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A1 - 0x0C;// ADDIU     A1, A1, 0xFFF4
            }
            else
            {
                c.A1 = c.A1 - 0x0C;// ADDIU     A1, A1, 0xFFF4
                c.V0 = c.V0 + 0xF;// ADDIU     V0, V0, 0x000F
            }
            c.V0 = (uint)((int)c.V0 >> 4);// SRA       V0, V0, 4
            c.V0 = c.A3 - c.V0;// SUBU      V0, A3, V0
            // First quad half-size = 0x7E/16, so it grows from 0 to a 32x32 square. At 0x7E=128
            // the corners are centre ±8.
            mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);// SH        V0, 0x0020(A2)
            mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);// SH        V0, 0x0008(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);// SRA       V0, V0, 4
            c.V0 = c.A3 + c.V0;// ADDU      V0, A3, V0
            mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);// SH        V0, 0x002C(A2)
            mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);// SH        V0, 0x0014(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);// SRA       V0, V0, 4
            c.V0 = c.A1 - c.V0;// SUBU      V0, A1, V0
            mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);// SH        V0, 0x0016(A2)
            mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);// SH        V0, 0x000A(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);// SRA       V0, V0, 4
            c.V0 = c.A1 + c.V0;// ADDU      V0, A1, V0
            mem.WriteU16(c.A2 + 0x2E, (ushort)c.V0);// SH        V0, 0x002E(A2)
            mem.WriteU16(c.A2 + 0x22, (ushort)c.V0);// SH        V0, 0x0022(A2)
            c.V1 = mem.ReadU16(c.S0 + 0x7E);// LHU       V1, 0x007E(S0)
            // The rest of the drawing goes to the linked second primitive.
            c.A2 = mem.ReadU32(c.A2 + 0x0);// LW        A2, 0x0000(A2)
            c.V1 = c.V1 << 16;// SLL       V1, V1, 16
            c.V0 = (uint)((int)c.V1 >> 16);// SRA       V0, V1, 16
            // Adding the sign bit before the shift halves toward zero. All twelve colour bytes
            // become 0x7E/2, so 0x7E=256 gives 0x80.
            c.V1 = c.V1 >> 31;// SRL       V1, V1, 31
            c.V0 = c.V0 + c.V1;// ADDU      V0, V0, V1
            c.V0 = c.V0 >> 1;// SRL       V0, V0, 1
            mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);// SB        V0, 0x002A(A2)
            mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);// SB        V0, 0x001E(A2)
            mem.WriteU8(c.A2 + 0x12, (byte)c.V0);// SB        V0, 0x0012(A2)
            mem.WriteU8(c.A2 + 0x6, (byte)c.V0);// SB        V0, 0x0006(A2)
            mem.WriteU8(c.A2 + 0x29, (byte)c.V0);// SB        V0, 0x0029(A2)
            mem.WriteU8(c.A2 + 0x1D, (byte)c.V0);// SB        V0, 0x001D(A2)
            mem.WriteU8(c.A2 + 0x11, (byte)c.V0);// SB        V0, 0x0011(A2)
            mem.WriteU8(c.A2 + 0x5, (byte)c.V0);// SB        V0, 0x0005(A2)
            mem.WriteU8(c.A2 + 0x28, (byte)c.V0);// SB        V0, 0x0028(A2)
            mem.WriteU8(c.A2 + 0x1C, (byte)c.V0);// SB        V0, 0x001C(A2)
            mem.WriteU8(c.A2 + 0x10, (byte)c.V0);// SB        V0, 0x0010(A2)
            mem.WriteU8(c.A2 + 0x4, (byte)c.V0);// SB        V0, 0x0004(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            // V1 stays 0x100 for the next four corners. Half-size = (256-0x7E)/8 shrinks from 32
            // to 0 as the first quad grows, and is 16 at 0x7E=128.
            c.V1 = 0x100;// ORI       V1, R0, 0x0100
            c.V0 = c.V1 - c.V0;// SUBU      V0, V1, V0
            // This is only negative once 0x7E is above 256. Adding 7 then makes >>3 round toward
            // zero.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x7;// ADDIU     V0, V0, 0x0007
            }
            c.V0 = (uint)((int)c.V0 >> 3);// SRA       V0, V0, 3
            c.V0 = c.A3 - c.V0;// SUBU      V0, A3, V0
            mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);// SH        V0, 0x0020(A2)
            mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);// SH        V0, 0x0008(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            c.V0 = c.V1 - c.V0;// SUBU      V0, V1, V0
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x7;// ADDIU     V0, V0, 0x0007
            }
            c.V0 = (uint)((int)c.V0 >> 3);// SRA       V0, V0, 3
            c.V0 = c.A3 + c.V0;// ADDU      V0, A3, V0
            mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);// SH        V0, 0x002C(A2)
            mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);// SH        V0, 0x0014(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            c.V0 = c.V1 - c.V0;// SUBU      V0, V1, V0
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x7;// ADDIU     V0, V0, 0x0007
            }
            c.V0 = (uint)((int)c.V0 >> 3);// SRA       V0, V0, 3
            c.V0 = c.A1 - c.V0;// SUBU      V0, A1, V0
            mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);// SH        V0, 0x0016(A2)
            mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);// SH        V0, 0x000A(A2)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);// LH        V0, 0x007E(S0)
            c.V0 = c.V1 - c.V0;// SUBU      V0, V1, V0
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x7;// ADDIU     V0, V0, 0x0007
            }
            c.V0 = (uint)((int)c.V0 >> 3);// SRA       V0, V0, 3
            c.V0 = c.A1 + c.V0;// ADDU      V0, A1, V0
            mem.WriteU16(c.A2 + 0x2E, (ushort)c.V0);// SH        V0, 0x002E(A2)
            mem.WriteU16(c.A2 + 0x22, (ushort)c.V0);// SH        V0, 0x0022(A2)

        L_80173C34:
            c.RA = mem.ReadU32(c.SP + 0x1C);// LW        RA, 0x001C(SP)
            c.S0 = mem.ReadU32(c.SP + 0x18);// LW        S0, 0x0018(SP)
            c.SP = c.SP + 0x20;// ADDIU     SP, SP, 0x0020
        }

    }
}
