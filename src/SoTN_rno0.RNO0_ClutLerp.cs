/*
 * Implements a group of stage routines that run on a shared CpuContext register file and emulated
 * PlayStation memory, using MIPS-style register conventions: arguments arrive in A0–A3, results
 * return in V0, and any S register a routine uses is saved to its own stack frame and restored
 * before return. RNO0_ClutLerp blends two 16-colour palettes step by step, uploads each blended
 * row with LoadImage and records the id that GetClut returns for it. The other routines compute a
 * positional sound call, set up or move entities, and maintain clock and cage state. Entities are
 * 188-byte records, and most routines treat the halfword at +44 as a step counter where zero means
 * first-time setup; several write fields of the following records too.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Builds S1 palette rows, each row a blend of the 16-entry palette at index A1 toward the
        /// one at index A2 by the fraction S0/S1. Each row is uploaded to the position held at A0
        /// (x) and A0+2 (y), one row lower per step. Each resulting id is stored in a halfword
        /// table starting at index S5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_ClutLerp(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // The 96-byte frame holds a 16-halfword colour buffer at SP+16..47, a four-halfword
            // rect (x, y, width, height) at SP+48..55, and the saved S0–S6 and RA at SP+64..92.
            c.SP = c.SP - 96;
            memory.WriteU32(c.SP + 84, c.S5);
            // SP+112 is the caller's SP+16, the first stack-passed argument; it is the first table
            // index written.
            c.S5 = memory.ReadU16(c.SP + 112);
            memory.WriteU32(c.SP + 72, c.S2);
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 64, c.S0);
            c.S0 = 0;
            memory.WriteU32(c.SP + 92, c.RA);
            memory.WriteU32(c.SP + 88, c.S6);
            memory.WriteU32(c.SP + 80, c.S4);
            memory.WriteU32(c.SP + 76, c.S3);
            memory.WriteU32(c.SP + 68, c.S1);
            c.V1 = memory.ReadU16(c.S2);
            // The rect width is 16 and its height is 1, so each upload is exactly one row of 16
            // colours.
            c.V0 = 16;
            memory.WriteU16(c.SP + 52, (ushort)c.V0);
            c.V0 = 1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535;
            // Each palette is 16 halfwords, 32 bytes, so shifting the 16-bit index left by 5 gives
            // its byte offset in the fixed table; S4 points at the source palette and S3 at the
            // target palette.
            c.A1 = c.A1 << 5;
            memory.WriteU16(c.SP + 54, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = c.V0 - 13364;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // A step count of zero or less uploads nothing and writes no table entry.
            if ((int)c.S1 <= 0)
            {
                memory.WriteU16(c.SP + 48, (ushort)c.V1);
            }
            else
            {
                memory.WriteU16(c.SP + 48, (ushort)c.V1);
                // Blend weights are 12-bit fixed point, so 4096 stands for a weight of 1.0.
                c.S6 = 4096;
                c.V0 = c.S0 << 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // This follows the MIPS divide rules, including its zero and overflow checks;
                    // here S1 is always positive, so neither Break branch is taken and LO receives
                    // t = (S0 << 12) / S1.
                    if (c.S1 != 0)
                    {
                        if (c.V0 == 2147483648 && c.S1 == 4294967295)
                        {
                            c.LO = c.V0;
                            c.HI = 0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0)
                    {
                        Bios.Break(c,m);
                    }
                    c.At = 4294967295;
                    if (c.S1 != c.At)
                    {
                        c.At = 2147483648;
                    }
                    else
                    {
                        c.At = 2147483648;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c,m);
                        }
                    }
                    // T5 weights the target colour and T6 = 4096 - T5 weights the source. For S1 =
                    // 4 the steps use t = 0, 1024, 2048, 3072, so row 0 is the pure source and the
                    // last row never fully reaches the target.
                    c.T5 = c.LO;
                    c.T4 = 0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Each 15-bit colour holds red in bits 0–4, green in bits 5–9 and blue in
                        // bits 10–14. Every channel is computed as (source × T6 + target × T5) >>
                        // 12.
                        c.A1 = memory.ReadU16(c.T2);
                        c.V0 = c.A1 & 31;
                        long MulResult = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)MulResult;
                        c.HI = (uint)(MulResult >> 32);
                        c.T0 = memory.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31;
                        long MulResult_2 = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)MulResult_2;
                        c.HI = (uint)(MulResult_2 >> 32);
                        c.A0 = memory.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31;
                        long MulResult_4 = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)MulResult_4;
                        c.HI = (uint)(MulResult_4 >> 32);
                        c.V1 = memory.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31;
                        long MulResult_6 = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)MulResult_6;
                        c.HI = (uint)(MulResult_6 >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31;
                        long MulResult_8 = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)MulResult_8;
                        c.HI = (uint)(MulResult_8 >> 32);
                        c.T3 = c.T3 + 2;
                        c.T2 = c.T2 + 2;
                        // Bit 15 of the result is set if either input entry has it set; it is not
                        // blended.
                        c.A1 = c.A1 & 32768;
                        c.T0 = c.T0 & 32768;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31;
                        long MulResult_10 = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)MulResult_10;
                        c.HI = (uint)(MulResult_10 >> 32);
                        c.T0 = c.SP + 16;
                        // Example red channel with source 31, target 0 and t = 1024: (31 × 3072 +
                        // 0) >> 12 = 95232 >> 12 = 23.
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // V1 is the buffer slot SP+16 + 2 × index, taken before T4 is incremented,
                        // so the store that follows writes the entry just computed.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        // The check comes before the store, so entries 0–14 are written inside the
                        // loop and entry 15 is written by the store after the break.
                        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        memory.WriteU16(c.V1, (ushort)c.A1);
                    }
                    memory.WriteU16(c.V1, (ushort)c.A1);
                    // Row y is the base y at A0+2 plus the step number, so successive steps land
                    // on successive rows.
                    c.A0 = c.SP + 48;
                    c.V0 = memory.ReadU16(c.S2 + 2);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    memory.WriteU16(c.SP + 50, (ushort)c.V0);
                    c.RA = 0x801C07A0;
                    // LoadImage receives the rect address in A0 and the colour buffer in A1; RA
                    // holds the return address used by the routine being called.
                    SoTN_main.LoadImage( c, m);
                    // GetClut is given the sign-extended x and y of the row just uploaded, and its
                    // V0 result is stored in the table.
                    c.A0 = (uint)(short)memory.ReadU16(c.SP + 48);
                    c.A1 = (uint)(short)memory.ReadU16(c.SP + 50);
                    c.RA = 0x801C07B0;
                    SoTN_main.GetClut( c, m);
                    // The table slot is index S5 + S0, two bytes per entry, at a fixed address. S0
                    // is incremented here, after it has already been used for the row y and the
                    // slot.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792;
                    c.At = c.At + c.V1;
                    memory.WriteU16(c.At - 16124, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // Restores every register saved on entry and pops the 96-byte frame, so the caller's S
            // registers survive the call.
            c.RA = memory.ReadU32(c.SP + 92);
            c.S6 = memory.ReadU32(c.SP + 88);
            c.S5 = memory.ReadU32(c.SP + 84);
            c.S4 = memory.ReadU32(c.SP + 80);
            c.S3 = memory.ReadU32(c.SP + 76);
            c.S2 = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
        /// <summary>
        /// Reads two signed halfwords at +2 and +6 from the record whose pointer is stored at a
        /// fixed address. From their distance to 128 it derives a pan value and a level, then calls
        /// a routine through a pointer stored at a fixed address, with A0 = sign-extended low half
        /// of the original A0, A1 = level and A2 = pan. If the level is zero or below, no call is
        /// made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_PlaySfxPositional(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 2);
            // A1 = x − 128 is kept signed; its magnitude drives the pan and its sign chooses the
            // pan direction.
            c.A1 = c.V0 - 128;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            // Pan = (|x − 128| − 32) >> 5 with an arithmetic shift. Example: x = 300 gives (172 −
            // 32) >> 5 = 4; x = 140 gives (12 − 32) >> 5 = −1.
            c.V0 = c.V0 - 32;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The pan is clamped to 0..8 on the 16-bit value, so −1 becomes 0 and anything from 9
            // up becomes 8.
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A2 = 8;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0;
            }
            // A left-of-centre x negates the clamped pan, giving an overall range of −8..8.
            if ((int)c.A1 < 0)
            {
                c.A2 = 0 - c.A2;
            }
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32(c.V1 - 15432);
            // The horizontal term is |x − 128| − 96. The vertical excess |y − 128| − 112 is added
            // only when it is positive.
            c.A1 = c.V0 - 96;
            c.V0 = (uint)(short)memory.ReadU16(c.V1 + 6);
            c.V0 = c.V0 - 128;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 - 112;
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The 16-bit distance is halved, and a negative distance counts as zero.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127;
            // Example: x = 300, y = 250 gives 76 + 10 = 86, halved to 43, so the level is 127 − 43
            // = 84. A centred source (x = 200, y = 128) gives distance −24, treated as 0, so the
            // level is 127.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14248);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801C08E8;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// On the entity's first step (step halfword at +44 is zero) it initialises the entity in
        /// A0. It then requests an index from a routine reached through a fixed pointer, fills the
        /// chain of records at that index, and resets the four following entity slots with fixed
        /// fields. When the step is nonzero it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C08F8(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 48;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 40, c.RA);
            memory.WriteU32(c.SP + 36, c.S5);
            memory.WriteU32(c.SP + 32, c.S4);
            memory.WriteU32(c.SP + 28, c.S3);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2652;
                c.RA = 0x801C093C;
                // Initialises the entity in S0 from the data block at the fixed address held in
                // A0.
                RNO0_InitializeEntity( c, m);
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14408);
                c.A1 = 9;
                c.RA = 0x801C0954;
                Dispatcher.Call(c, m, c.V0);
                // The returned value is sign-extended from 16 bits. A result of −1 skips the
                // record setup, but the following entity slots are still reset.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    // The shift-add sequence computes index × 52 (2a, 3a, 12a, 13a, 52a), the byte
                    // offset of the record in a fixed array.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.A0 = c.V0 + c.V1;
                    c.S1 = 4294967280;
                    c.V0 = memory.ReadU32(c.S0 + 52);
                    c.V1 = 8388608;
                    // The index is kept in the entity at +100, and bit 23 of the flags word at +52
                    // is set.
                    memory.WriteU32(c.S0 + 100, c.A1);
                    c.V0 = c.V0 | c.V1;
                    if (c.A0 == 0)
                    {
                        memory.WriteU32(c.S0 + 52, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.S0 + 52, c.V0);
                        c.T3 = 15;
                        c.T2 = 42;
                        c.T1 = 224;
                        c.T0 = 192;
                        c.A3 = 128;
                        c.A2 = 176;
                        c.A1 = 95;
                        c.V1 = 63;
                        // Walks a linked chain in which the word at offset 0 of each record points
                        // to the next, stopping at a null link. Each record gets the same constant
                        // bytes and halfwords, while the halfwords at +8/+32 get S1 and those at
                        // +20/+44 get S1 + 32.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = c.S1 + 32;
                            memory.WriteU16(c.A0 + 26, (ushort)c.T3);
                            memory.WriteU16(c.A0 + 14, (ushort)c.T2);
                            memory.WriteU8(c.A0 + 36, (byte)c.T1);
                            memory.WriteU8(c.A0 + 12, (byte)c.T1);
                            memory.WriteU8(c.A0 + 48, (byte)c.T0);
                            memory.WriteU8(c.A0 + 24, (byte)c.T0);
                            memory.WriteU8(c.A0 + 25, (byte)c.A3);
                            memory.WriteU8(c.A0 + 13, (byte)c.A3);
                            memory.WriteU8(c.A0 + 49, (byte)c.A2);
                            memory.WriteU8(c.A0 + 37, (byte)c.A2);
                            memory.WriteU16(c.A0 + 32, (ushort)c.S1);
                            memory.WriteU16(c.A0 + 8, (ushort)c.S1);
                            memory.WriteU16(c.A0 + 44, (ushort)c.V0);
                            memory.WriteU16(c.A0 + 20, (ushort)c.V0);
                            memory.WriteU16(c.A0 + 22, (ushort)c.A1);
                            memory.WriteU16(c.A0 + 10, (ushort)c.A1);
                            memory.WriteU16(c.A0 + 46, (ushort)c.V1);
                            memory.WriteU16(c.A0 + 34, (ushort)c.V1);
                            memory.WriteU16(c.A0 + 38, 0);
                            memory.WriteU16(c.A0 + 50, 0);
                            c.A0 = memory.ReadU32(c.A0);
                            if (c.A0 == 0)
                            {
                                break;
                            }
                            // Each successive record in the chain is shifted 30 further, starting
                            // at −16: −16, 14, 44, and so on.
                            c.S1 = c.S1 + 30;
                        }
                        c.S1 = c.S1 + 30;
                    }
                }
                // S2 walks the next entity slots (188 bytes apart) to clear them, and S0 walks the
                // same slots at offset +2 to refill them.
                c.S2 = c.S0 + 188;
                c.S1 = 4294967280;
                c.S5 = 22;
                c.S4 = 2149318656;
                c.S4 = c.S4 + 2720;
                c.S3 = 106;
                c.S0 = c.S0 + 190;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S2;
                    c.RA = 0x801C0A48;
                    // Each slot is cleared by DestroyEntity_rno0 before its fields are written, so
                    // the writes are not lost.
                    DestroyEntity_rno0( c, m);
                    // The four writes set offset 38 to 22, offset 40 to a fixed pointer, offset 6
                    // to 106, and offset 2 to S1.
                    memory.WriteU16(c.S0 + 36, (ushort)c.S5);
                    memory.WriteU32(c.S0 + 38, c.S4);
                    memory.WriteU16(c.S0 + 4, (ushort)c.S3);
                    memory.WriteU16(c.S0, (ushort)c.S1);
                    c.S0 = c.S0 + 188;
                    c.V0 = c.S1 + 96;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // S1 takes the values −16, 80, 176 and 272 and stops at 368, so exactly four
                    // slots are reset.
                    c.V0 = (uint)((int)c.V0 < 304 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 188;
                }
                c.S2 = c.S2 + 188;
            }
            c.RA = memory.ReadU32(c.SP + 40);
            c.S5 = memory.ReadU32(c.SP + 36);
            c.S4 = memory.ReadU32(c.SP + 32);
            c.S3 = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }
        /// <summary>
        /// On its first step it initialises the entity and sets its fields. On later steps it wraps
        /// the signed x halfword at +2 into the range −64..320 by adding or subtracting 384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0AA0(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 40;
            memory.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 36, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2736;
                c.RA = 0x801C0AD0;
                RNO0_InitializeEntity( c, m);
                c.A0 = 3758030848;
                // A0 = 0xDFFFFFFF, so the AND below clears only bit 29 of the flags word at +52.
                c.A0 = c.A0 | 65535;
                c.V0 = 4294934530;
                memory.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 3;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V1 = 2148073472;
                c.V1 = memory.ReadU16(c.V1 + 29704);
                c.V0 = 192;
                memory.WriteU16(c.S0 + 104, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S0 + 52);
                // The halfword at +36 is set to a value read from a fixed global address, minus
                // 84.
                c.V1 = c.V1 - 84;
                c.V0 = c.V0 & c.A0;
                memory.WriteU16(c.S0 + 36, (ushort)c.V1);
                memory.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2);
                c.V1 = c.V0;
                // Example: x = −70 becomes 314 and x = 330 becomes −54. Each bound is checked
                // once, after any earlier write, so each check shifts x by at most one period.
                c.V0 = (uint)((int)c.V0 < -64 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 384;
                }
                else
                {
                    c.V0 = c.V1 + 384;
                    memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 321 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 - 384;
                }
                else
                {
                    c.V0 = c.V1 - 384;
                    memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                }
            }
            c.RA = memory.ReadU32(c.SP + 36);
            c.S0 = memory.ReadU32(c.SP + 32);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Initialises the entity on its first step; on every later step it steers the entity. The
        /// current direction byte at +124 is moved toward a target byte at +125, and a new random
        /// target is chosen whenever the global counter's low 4 bits are zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0B5C(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 16, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2736;
                c.RA = 0x801C0B90;
                RNO0_InitializeEntity( c, m);
                c.A0 = 4160684032;
                // A0 = 0xF7FFFFFF, so only bit 27 of the flags word is cleared. The current
                // direction at +124 starts at 0.
                c.A0 = c.A0 | 65535;
                c.V1 = memory.ReadU32(c.S1 + 52);
                c.V0 = 4294934529;
                memory.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 5;
                memory.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 1;
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                memory.WriteU8(c.S1 + 124, 0);
                c.V1 = c.V1 & c.A0;
                memory.WriteU32(c.S1 + 52, c.V1);
            }
            else
            {
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14140);
                // Picks a new target only on every 16th value of the global counter word.
                c.V0 = c.V0 & 15;
                if (c.V0 == 0)
                {
                    c.RA = 0x801C0BE4;
                    Random_rno0( c,m);
                    // The random value is reduced to 0..7 and doubled to index two 8-entry signed
                    // halfword tables placed 16 bytes apart. The pair read from them is passed to
                    // a fixed-address routine whose low byte result becomes the target.
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.A0 = (uint)(short)memory.ReadU16(c.At + 6772);
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.A1 = (uint)(short)memory.ReadU16(c.At + 6788);
                    c.RA = 0x801C0C0C;
                    Dispatcher.Call(c, m, 2149298496);
                    memory.WriteU8(c.S1 + 125, (byte)c.V0);
                }
                c.A1 = memory.ReadU8(c.S1 + 124);
                c.A2 = memory.ReadU8(c.S1 + 125);
                c.A0 = 8;
                c.RA = 0x801C0C20;
                // A fixed-address routine receives A0 = 8, the current byte and the target byte;
                // its result becomes the new direction.
                Dispatcher.Call(c, m, 2149298568);
                c.S0 = c.V0;
                c.A0 = c.S0 & 255;
                c.A1 = 4;
                c.RA = 0x801C0C30;
                // Velocity is set from the low 8 bits of the new direction with A1 = 4, before
                // func_801BAAF0 runs. The new direction is saved to +124 only after both calls.
                RNO0_SetEntityVelocityFromAngle( c, m);
                c.RA = 0x801C0C38;
                func_801BAAF0( c, m);
                memory.WriteU8(c.S1 + 124, (byte)c.S0);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Advances the entity's frame counter at +136. It recomputes two signed angles and keeps
        /// each of them in the range −3599..3599 by taking the remainder by 3600. It also issues
        /// the sound routine through the fixed pointer when the counter's low 5 bits are zero, that
        /// is, on every 32nd call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0C54(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 136);
            c.V0 = c.V0 & 31;
            if (c.V0 != 0)
            {
                // Sound id 1543 is passed with A1 = 64 and A2 = 0, before the counter is
                // incremented, so counter values 0, 32, 64 and so on trigger it.
                c.A0 = 1543;
            }
            else
            {
                c.A0 = 1543;
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14248);
                c.A1 = 64;
                c.A2 = 0;
                c.RA = 0x801C0C8C;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = memory.ReadU16(c.S0 + 136);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.V1 = memory.ReadU16(c.S0 + 136);
            c.V0 = memory.ReadU32(c.S0 + 1072);
            // Counter × rate word at +1072. Adding 511 to a negative product before the >> 9 makes
            // the division by 512 round toward zero.
            long MulResult = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)MulResult;
            c.HI = (uint)(MulResult >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 >= 0)
            {
                c.A3 = 2443313152;
            }
            else
            {
                c.A3 = 2443313152;
                c.V1 = c.V1 + 511;
            }
            c.A3 = c.A3 | 46021;
            c.V0 = memory.ReadU16(c.S0 + 1068);
            c.V1 = (uint)((int)c.V1 >> 9);
            // The scaled offset is added to the base halfword at +1068, and the sum is truncated
            // to a signed 16-bit angle.
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            // The multiply by a constant, the add-back of A1, the >> 11 and the sign correction
            // together yield A1 / 3600 truncated toward zero. The shift-add chain then multiplies
            // that quotient back by 3600 (7, 224, 225, 3600), so A1 becomes its remainder, whose
            // sign follows A1.
            long MulResult_2 = (long)(int)c.A1 * (long)(int)c.A3;
            c.LO = (uint)MulResult_2;
            c.HI = (uint)(MulResult_2 >> 32);
            c.A2 = memory.ReadU16(c.S0 + 136);
            c.A0 = memory.ReadU32(c.S0 + 1260);
            c.V1 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.V1 + c.A1;
            long MulResult_3 = (long)(int)c.A2 * (long)(int)c.A0;
            c.LO = (uint)MulResult_3;
            c.HI = (uint)(MulResult_3 >> 32);
            c.V1 = (uint)((int)c.V1 >> 11);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            // Example: counter 32 and rate 256 give 8192 >> 9 = 16; with base 3595 the sum is
            // 3611, which is stored at +1064 as 11.
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V1 = c.LO;
            if ((int)c.V1 >= 0)
            {
                memory.WriteU32(c.S0 + 1064, c.A1);
            }
            else
            {
                memory.WriteU32(c.S0 + 1064, c.A1);
                c.V1 = c.V1 + 511;
            }
            // The second angle uses the rate at +1260 but subtracts from its base at +1256, so it
            // turns the opposite way. It is wrapped the same way and stored at +1252.
            c.V0 = memory.ReadU16(c.S0 + 1256);
            c.V1 = (uint)((int)c.V1 >> 9);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            long MulResult_4 = (long)(int)c.A0 * (long)(int)c.A3;
            c.LO = (uint)MulResult_4;
            c.HI = (uint)(MulResult_4 >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)((int)c.V1 >> 11);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            memory.WriteU32(c.S0 + 1252, c.A0);
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Sets a flag halfword at +128 in two consecutive entities starting 1316 bytes past A0.
        /// The first flag is 1 only when A1 is in 10..29 and the second only when A1 is in 30..49;
        /// otherwise each is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UpdateBirdcages(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = c.A1 - 10;
            // The unsigned compare covers both bounds at once, because values of A1 below 10 wrap
            // to a large unsigned number and fail. Example: A1 = 35 clears the first flag and sets
            // the second.
            c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A0 + 1316;
                memory.WriteU16(c.A0 + 128, 0);
            }
            else
            {
                c.A0 = c.A0 + 1316;
                c.V0 = 1;
                memory.WriteU16(c.A0 + 128, (ushort)c.V0);
            }
            c.V0 = c.A1 - 30;
            c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A0 + 188;
            }
            else
            {
                c.A0 = c.A0 + 188;
                c.V0 = 1;
                memory.WriteU16(c.A0 + 128, (ushort)c.V0);
                return;
            }
            memory.WriteU16(c.A0 + 128, 0);
        }
        /// <summary>
        /// Writes the word at A1+720 times 60 into the entity 940 bytes past A0 at field +124. It
        /// writes 300 × word at +716 plus 5 × word at +720 into the following entity, since 312 =
        /// 188 + 124.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UpdateClockHands(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V1 = memory.ReadU32(c.A1 + 720);
            c.A0 = c.A0 + 940;
            c.V0 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            memory.WriteU32(c.A0 + 124, c.V0);
            c.V1 = memory.ReadU32(c.A1 + 716);
            c.A1 = memory.ReadU32(c.A1 + 720);
            // The shift-add chain builds 5w, 80w, 75w, then 300w. Example: words 3 and 20 give
            // 1200 for the first entity and 900 + 100 = 1000 for the second.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 + c.V0;
            memory.WriteU32(c.A0 + 312, c.V1);
        }
        /// <summary>
        /// Runs RandoPatch.func_801C0E1C and then RandoPatch.NewFinalDoorGoals on the same context
        /// and memory, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C0E1C(CpuContext c, IMemory m)
        {
            RandoPatch.func_801C0E1C(c, m);
            RandoPatch.NewFinalDoorGoals(c, m);
        }
        /// <summary>
        /// Finishes a routine whose 40-byte frame must already be on the stack at SP with RA and
        /// S0–S3 saved in it, and whose entity pointer is in S2. It increments the step halfword at
        /// +46 and clears the counter at +136 before unwinding that frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_rno0(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = memory.ReadU16(c.S2 + 46);
            memory.WriteU16(c.S2 + 136, 0);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S2 + 46, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 32);
            c.S3 = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
