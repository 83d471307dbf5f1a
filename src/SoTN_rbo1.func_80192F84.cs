/*
 * Updates an entity on each call according to a state halfword at entity+0x2C, working over a
 * linked list of 52-byte records that are chained through the word at each record's offset 0.
 * State 0 sets up the entity, takes an index from a dispatched call (destroying the entity on -1)
 * and gives every record in the list default fields. State 1 stores a node count for each of seven
 * 10-byte table entries at 0x801D07F8, advances to state 2 and runs state 2's work in the same
 * call. State 2 walks the list entry by entry, positions the nodes, then parks the leftover
 * records. Other states do nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80192F84(CpuContext c, IMemory m)
        {
            // Reserves a 0x80-byte frame and spills RA, FP and S0–S7 so they can be restored
            // before returning. The entity pointer from A0 is kept at SP+0x10 because A0 is reused
            // for call arguments, and every later stage reloads the entity from there.
            c.SP -= 0x80;
            ((PSMemory)m).WriteU32(c.SP + 0x7C, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 0x78, c.FP);
            ((PSMemory)m).WriteU32(c.SP + 0x74, c.S7);
            ((PSMemory)m).WriteU32(c.SP + 0x70, c.S6);
            ((PSMemory)m).WriteU32(c.SP + 0x6C, c.S5);
            ((PSMemory)m).WriteU32(c.SP + 0x68, c.S4);
            ((PSMemory)m).WriteU32(c.SP + 0x64, c.S3);
            ((PSMemory)m).WriteU32(c.SP + 0x60, c.S2);
            ((PSMemory)m).WriteU32(c.SP + 0x5C, c.S1);
            ((PSMemory)m).WriteU32(c.SP + 0x58, c.S0);
            ((PSMemory)m).WriteU32(c.SP + 0x10, c.A0);
            // Reads the state as an unsigned halfword. advance marks state 1 and V0 marks a state
            // below 2, so this first branch runs only for state 0.
            c.V1 = ((PSMemory)m).ReadU16(c.A0 + 0x2C);
            c.V0 = 0x00000001;
            bool advance = c.V1 == c.V0;
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (!advance && c.V0 != 0)
            {
                // State 0: initializes the entity from the data block at 0x801D0458.
                c.A0 = 0x801D0000;
                c.A0 = c.A0 + 0x458;
                // RA is loaded with the resume address before each call, here and at every call
                // below.
                c.RA = 0x80193000;
                RBO1_InitializeEntity(c, m);
                // Calls the function whose address is stored at 0x8003C7E0 with A0 = 0x16 and A1 =
                // 0x100. The shift pair narrows its V0 result to a signed 16-bit value, so 0xFFFF
                // becomes -1.
                c.A0 = 0x00000016;
                c.V0 = 0x80040000;
                c.V0 = ((PSMemory)m).ReadU32(c.V0 - 0x3820);
                c.A1 = 0x00000100;
                c.RA = 0x80193018;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                ((PSMemory)m).WriteU32(c.SP + 0x20, c.V0);
                // The value is round-tripped through SP+0x20 and compared with -1. On -1 the
                // entity is destroyed and nothing else is set up.
                c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x20);
                c.V0 = 0xFFFFFFFF;
                if (c.T4 == c.V0)
                {
                    c.A0 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                    c.RA = 0x80193040;
                    DestroyEntity_rbo1(c, m);
                }
                else
                {
                    // Computes the list head as 0x80086FEC + index*52 with shifts and adds: 2x+x =
                    // 3x, <<2 = 12x, +x = 13x, <<2 = 52x. For index 3 this gives 0x80086FEC + 156
                    // = 0x80087088.
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x20);
                    c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                    c.V0 = c.T3 << 1;
                    c.V0 = c.V0 + c.T3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.T3;
                    c.V0 = c.V0 << 2;
                    c.S3 = c.V0 + c.V1;
                    // The index is kept at entity+0x64 and the head at entity+0x7C, where the
                    // placement pass reloads it. Bit 0x800000 is ORed into the flag word at
                    // entity+0x34 on both following paths.
                    c.V0 = ((PSMemory)m).ReadU32(c.T4 + 0x34);
                    c.V1 = 0x00800000;
                    ((PSMemory)m).WriteU32(c.T4 + 0x64, c.T3);
                    ((PSMemory)m).WriteU32(c.T4 + 0x7C, c.S3);
                    c.V0 = c.V0 | c.V1;
                    // A zero head address skips the list walk. Otherwise every record receives the
                    // same defaults.
                    if (c.S3 == 0)
                    {
                        ((PSMemory)m).WriteU32(c.T4 + 0x34, c.V0);
                    }
                    else
                    {
                        ((PSMemory)m).WriteU32(c.T4 + 0x34, c.V0);
                        // The default values stay in A0–A3 and V1 for the whole walk. Offset 0x1A
                        // of the head is written before the loop, and that of each later record
                        // just after it is reached, so every record gets it exactly once.
                        c.A3 = 0x00000012;
                        c.A2 = 0x00000200;
                        c.A1 = 0x000000D0;
                        c.A0 = 0x00000070;
                        c.V1 = 0x00000008;
                        ((PSMemory)m).WriteU16(c.S3 + 0x1A, (ushort)c.A3);
                        while (true)
                        {
                            // Interrupts.Poll runs at the top of every pass, here and in each loop
                            // below.
                            Interrupts.Poll(c, m);
                            ((PSMemory)m).WriteU16(c.S3 + 0xE, (ushort)c.A2);
                            ((PSMemory)m).WriteU8(c.S3 + 0xC, (byte)c.A1);
                            ((PSMemory)m).WriteU8(c.S3 + 0xD, (byte)c.A0);
                            ((PSMemory)m).WriteU8(c.S3 + 0x19, (byte)c.V1);
                            ((PSMemory)m).WriteU8(c.S3 + 0x18, (byte)c.V1);
                            // Each record's halfword at 0x26 copies the entity's halfword at 0x24,
                            // which is re-read on every pass from the saved entity pointer.
                            // Halfword 0x32 and bytes 0x18/0x19 receive 8.
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                            c.V0 = ((PSMemory)m).ReadU16(c.T3 + 0x24);
                            ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V1);
                            ((PSMemory)m).WriteU16(c.S3 + 0x26, (ushort)c.V0);
                            // Follows the link at offset 0; a zero link ends the walk.
                            c.S3 = ((PSMemory)m).ReadU32(c.S3);
                            if (c.S3 == 0)
                                break;
                            ((PSMemory)m).WriteU16(c.S3 + 0x1A, (ushort)c.A3);
                        }
                    }
                }
            }
            else
            {
                // States 1 and 2 both run the placement pass below, and state 1 runs the measuring
                // loop first. States 3 and above reach the epilogue untouched.
                bool update = advance;
                if (!advance)
                {
                    // When the state is not 1, only a value of 2 enables the placement pass.
                    c.V0 = 0x00000002;
                    update = c.V1 == c.V0;
                }
                if (update)
                {
                    if (advance)
                    {
                        // Measuring loop setup: SP+0x30 points at the current 10-byte table entry
                        // and S3 at its offset 8. SP+0x18 is the entry counter starting at 0, and
                        // SP+0x28 points at the halfword slot entity+0x84 + 2*counter that
                        // receives the result.
                        c.T4 = 0x801D0000;
                        c.T4 = c.T4 + 0x7F8;
                        c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                        c.S3 = c.T4 + 0x8;
                        ((PSMemory)m).WriteU32(c.SP + 0x30, c.T4);
                        ((PSMemory)m).WriteU32(c.SP + 0x18, 0x00000000);
                        c.T3 = c.T3 + 0x84;
                        ((PSMemory)m).WriteU32(c.SP + 0x28, c.T3);
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x30);
                            // Entry halfwords +2 and +4 form a local offset, and entry +0 selects
                            // an element of the array whose base is the word at entity+0xA0.
                            c.S2 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 - 6));
                            c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3));
                            c.S6 = ((PSMemory)m).ReadU32(c.T4 + 0xA0);
                            // Scales the index by 188: 3x, <<4 = 48x, -x = 47x, <<2 = 188x. Index
                            // 2 selects base + 376.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 << 2;
                            c.S6 = c.S6 + c.V0;
                            // The element's halfword at 0x1E is the angle passed to both rsin and
                            // rcos.
                            c.S0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S6 + 0x1E));
                            c.S1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 - 4));
                            c.A0 = c.S0;
                            c.RA = 0x80193140;
                            SoTN_main.rsin(c, m);
                            c.S4 = c.V0;
                            c.A0 = c.S0;
                            c.RA = 0x8019314C;
                            SoTN_main.rcos(c, m);
                            c.T1 = c.V0;
                            // Rotates the entry offset (S2, S1) by that angle: x' = (S2*cos -
                            // S1*sin) >> 12 and y' = (S2*sin + S1*cos) >> 12, where the shift
                            // removes the 12-bit fraction of the sine and cosine. The four
                            // products are interleaved with loads but combine only in that way.
                            long long_temp3 = (long)(int)c.S2 * (long)(int)c.T1;
                            c.LO = (uint)long_temp3;
                            c.HI = (uint)((ulong)long_temp3 >> 32);
                            c.A0 = c.LO;
                            long long_temp1 = (long)(int)c.S1 * (long)(int)c.S4;
                            c.LO = (uint)long_temp1;
                            c.HI = (uint)((ulong)long_temp1 >> 32);
                            c.A2 = c.LO;
                            long long_temp2 = (long)(int)c.S2 * (long)(int)c.S4;
                            c.LO = (uint)long_temp2;
                            c.HI = (uint)((ulong)long_temp2 >> 32);
                            c.A1 = c.LO;
                            long long_temp0 = (long)(int)c.S1 * (long)(int)c.T1;
                            c.LO = (uint)long_temp0;
                            c.HI = (uint)((ulong)long_temp0 >> 32);
                            // The reference x is entry +6 minus the global halfword at 0x8007308E.
                            // S2 becomes its difference from the rotated x plus the element's x at
                            // +2.
                            c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 - 2));
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.V0 + 0x308E));
                            c.FP = c.V1 - c.V0;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S6 + 0x2));
                            c.A0 = c.A0 - c.A2;
                            c.V1 = (uint)((int)c.A0 >> 12);
                            c.A0 = c.LO;
                            c.V1 = c.V1 + c.V0;
                            c.S2 = c.FP - c.V1;
                            long long_temp4 = (long)(int)c.S2 * (long)(int)c.S2;
                            c.LO = (uint)long_temp4;
                            c.HI = (uint)((ulong)long_temp4 >> 32);
                            // The same is done for y: entry +8 minus the global halfword at
                            // 0x80073092 is compared with the rotated y plus the element's
                            // halfword at +6. The squares of both differences are summed and
                            // passed to SquareRoot0.
                            c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3));
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.V0 + 0x3092));
                            c.S7 = c.V1 - c.V0;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S6 + 0x6));
                            c.A1 = c.A1 + c.A0;
                            c.S5 = (uint)((int)c.A1 >> 12);
                            c.V1 = c.LO;
                            c.S5 = c.S5 + c.V0;
                            c.S1 = c.S7 - c.S5;
                            long long_temp5 = (long)(int)c.S1 * (long)(int)c.S1;
                            c.LO = (uint)long_temp5;
                            c.HI = (uint)((ulong)long_temp5 >> 32);
                            c.A0 = c.LO;
                            c.A0 = c.V1 + c.A0;
                            c.RA = 0x801931F0;
                            SoTN_main.SquareRoot0(c, m);
                            c.T2 = c.V0;
                            // Divides the distance by 6 using the reciprocal 0x2AAAAAAB. HI holds
                            // the top 32 bits of the 64-bit product, and subtracting T2 >> 31 adds
                            // 1 for negatives so the quotient rounds toward zero. For a distance
                            // of 60 the product is 42949672980, HI is 10, and the stored count is
                            // 10 + 2 = 12.
                            c.V0 = 0x2AAA0000;
                            c.V0 = c.V0 | 0xAAAB;
                            long long_tempA = (long)(int)c.T2 * (long)(int)c.V0;
                            c.LO = (uint)long_tempA;
                            c.HI = (uint)((ulong)long_tempA >> 32);
                            // S3 and SP+0x30 step 10 bytes to the next entry and the counter at
                            // SP+0x18 rises. The count halfword is written through the slot
                            // pointer before that pointer advances by 2.
                            c.S3 = c.S3 + 0xA;
                            c.V1 = (uint)((int)c.T2 >> 31);
                            c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x18);
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x30);
                            c.T4 = c.T4 + 0x1;
                            ((PSMemory)m).WriteU32(c.SP + 0x18, c.T4);
                            c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x28);
                            c.T3 = c.T3 + 0xA;
                            ((PSMemory)m).WriteU32(c.SP + 0x30, c.T3);
                            c.V0 = c.HI;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 + 0x2;
                            ((PSMemory)m).WriteU16(c.T4, (ushort)c.V0);
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x18);
                            c.T4 = c.T4 + 0x2;
                            // Stops after seven entries, with the counter running from 0 to 6.
                            c.V0 = ((int)c.T3 < 7) ? 1u : 0u;
                            if (c.V0 == 0)
                                break;
                            ((PSMemory)m).WriteU32(c.SP + 0x28, c.T4);
                        }
                        ((PSMemory)m).WriteU32(c.SP + 0x28, c.T4);
                        // Raises the state from 1 to 2 so later calls skip the measuring loop.
                        c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                        c.V0 = ((PSMemory)m).ReadU16(c.T4 + 0x2C);
                        c.V0 = c.V0 + 0x1;
                        ((PSMemory)m).WriteU16(c.T4 + 0x2C, (ushort)c.V0);
                    }

                    // Placement pass setup: SP+0x30 restarts at the first table entry, SP+0x48 at
                    // its offset 8 and SP+0x28 at entity+0x84. SP+0x18 counts entries and SP+0x20
                    // counts the nodes placed on the straight-line path. S3 starts at the list
                    // head stored at entity+0x7C and is never reset between entries, so each entry
                    // consumes the next run of records, as many as its stored count.
                    c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                    c.T3 = 0x801D0000;
                    c.T3 = c.T3 + 0x7F8;
                    ((PSMemory)m).WriteU32(c.SP + 0x30, c.T3);
                    c.T3 = c.T4 + 0x84;
                    c.S3 = ((PSMemory)m).ReadU32(c.T4 + 0x7C);
                    c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x30);
                    ((PSMemory)m).WriteU32(c.SP + 0x20, 0x00000000);
                    ((PSMemory)m).WriteU32(c.SP + 0x28, c.T3);
                    ((PSMemory)m).WriteU32(c.SP + 0x18, 0x00000000);
                    c.T4 = c.T4 + 0x8;
                    ((PSMemory)m).WriteU32(c.SP + 0x48, c.T4);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x30);
                        c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x10);
                        // Selects the same 188-byte array element as the measuring loop. Bit 0x100
                        // of its flag word at 0x34 chooses between the follow path and the
                        // straight-line path.
                        c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3));
                        c.S6 = ((PSMemory)m).ReadU32(c.T4 + 0xA0);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S6 = c.S6 + c.V1;
                        c.V0 = ((PSMemory)m).ReadU32(c.S6 + 0x34);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 != 0)
                        {
                            // Follow path: bit n of the word at 0x801D0638, where n is the entry
                            // counter, records whether this entry's dispatched call has happened.
                            // When the bit is clear, the function whose address is at 0x8003C7DC
                            // is called with A0 = 0x602 and the bit is set, so later passes skip
                            // the call while the bit stays set.
                            c.V0 = 0x801D0000;
                            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 0x638);
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x18);
                            c.V0 = (uint)((int)c.V0 >> ((int)c.T3 & 31));
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                            {
                                c.T2 = 0x00000000;
                            }
                            else
                            {
                                c.T2 = 0x00000000;
                                c.V0 = 0x80040000;
                                c.V0 = ((PSMemory)m).ReadU32(c.V0 - 0x3824);
                                c.A0 = 0x00000602;
                                c.RA = 0x80193300;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = 0x00000001;
                                c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x18);
                                c.V1 = 0x801D0000;
                                c.V1 = ((PSMemory)m).ReadU32(c.V1 + 0x638);
                                c.V0 = c.V0 << ((int)c.T4 & 31);
                                c.V0 = c.V0 | c.V1;
                                c.At = 0x801D0000;
                                ((PSMemory)m).WriteU32(c.At + 0x638, c.V0);
                                c.T2 = 0x00000000;
                            }
                            // The anchor is entry +6/+8 minus the two global halfwords, shifted
                            // left by 8 into 8.8 fixed point in FP and S7.
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x48);
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.V1 + 0x308E));
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.V0 + 0x3092));
                            c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x28);
                            c.A1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3 - 2));
                            c.A0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3));
                            c.FP = c.A1 - c.V1;
                            c.S7 = c.A0 - c.V0;
                            c.FP = c.FP << 8;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T4));
                            // A stored count of zero or less places no node for this entry.
                            if ((int)c.V0 <= 0)
                            {
                                c.S7 = c.S7 << 8;
                            }
                            else
                            {
                                c.S7 = c.S7 << 8;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    // Rebuilds the node's 8.8 position from its integer halfwords
                                    // at 8/0xA and its fraction halfwords at 0x14/0x16. It then
                                    // takes the vector from the current anchor to the node, with
                                    // 0x800 (8.0) added to the y part.
                                    c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 + 0x8));
                                    c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 + 0xA));
                                    c.S2 = c.V0 << 8;
                                    c.S1 = c.V1 << 8;
                                    c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 + 0x14));
                                    c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S3 + 0x16));
                                    ((PSMemory)m).WriteU32(c.SP + 0x50, c.T2);
                                    c.S2 = c.S2 | c.V0;
                                    c.S1 = c.S1 | c.V1;
                                    c.S2 = c.S2 - c.FP;
                                    c.S1 = c.S1 - c.S7;
                                    c.S1 = c.S1 + 0x800;
                                    c.A0 = c.S1;
                                    c.A1 = c.S2;
                                    c.RA = 0x8019339C;
                                    // ratan2 receives y in A0 and x in A1 and returns the vector's
                                    // angle.
                                    SoTN_main.ratan2(c, m);
                                    // Compares the squared length with 0x240000, which is 1536
                                    // squared, or 6.0 in 8.8 units. Beyond that, the vector is
                                    // replaced by a 6.0 step along the angle: 6*cos >> 4, so a
                                    // cosine of 4096 gives 1536. Within range the full vector is
                                    // kept and the anchor lands on the node.
                                    long long_temp8 = (long)(int)c.S2 * (long)(int)c.S2;
                                    c.LO = (uint)long_temp8;
                                    c.HI = (uint)((ulong)long_temp8 >> 32);
                                    c.V1 = c.LO;
                                    long long_temp6 = (long)(int)c.S1 * (long)(int)c.S1;
                                    c.LO = (uint)long_temp6;
                                    c.HI = (uint)((ulong)long_temp6 >> 32);
                                    c.S0 = c.V0;
                                    c.T2 = ((PSMemory)m).ReadU32(c.SP + 0x50);
                                    c.V0 = c.LO;
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = 0x00240000;
                                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                    if (c.V0 != 0)
                                    {
                                        // The angle is sign-extended to 16 bits before rcos and
                                        // rsin use it.
                                        c.S0 = c.S0 << 16;
                                        c.S0 = (uint)((int)c.S0 >> 16);
                                        c.A0 = c.S0;
                                        ((PSMemory)m).WriteU32(c.SP + 0x50, c.T2);
                                        c.RA = 0x801933E4;
                                        SoTN_main.rcos(c, m);
                                        c.V1 = c.V0 << 1;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 1;
                                        c.S2 = (uint)((int)c.V1 >> 4);
                                        c.A0 = c.S0;
                                        c.RA = 0x801933FC;
                                        SoTN_main.rsin(c, m);
                                        c.V1 = c.V0 << 1;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 1;
                                        c.S1 = (uint)((int)c.V1 >> 4);
                                        c.T2 = ((PSMemory)m).ReadU32(c.SP + 0x50);
                                    }
                                    // The moved anchor becomes the node's new position and also
                                    // the anchor for the next node. The integer part,
                                    // sign-extended for the checks, goes to 8/0xA, and the low 8
                                    // bits go to 0x14/0x16.
                                    c.FP = c.FP + c.S2;
                                    c.S7 = c.S7 + c.S1;
                                    c.A0 = (uint)((int)c.FP >> 8);
                                    c.V0 = c.A0 << 16;
                                    c.S2 = (uint)((int)c.V0 >> 16);
                                    c.V1 = (uint)((int)c.S7 >> 8);
                                    c.V0 = c.V1 << 16;
                                    c.S1 = (uint)((int)c.V0 >> 16);
                                    c.V0 = c.FP & 0xFF;
                                    ((PSMemory)m).WriteU16(c.S3 + 0x14, (ushort)c.V0);
                                    c.V0 = c.S7 & 0xFF;
                                    ((PSMemory)m).WriteU16(c.S3 + 0x16, (ushort)c.V0);
                                    // Halfword 0x32 is 2 while the node lies within x 0..256 and y
                                    // 16..240, and 0xA otherwise; the unsigned compares test both
                                    // bounds at once. For x = -3, 0xFFFFFFFD is not below 0x101,
                                    // giving 0xA. y = 240 gives 224 < 225 and keeps 2, while y =
                                    // 241 gives 225 and sets 0xA.
                                    c.V0 = 0x00000002;
                                    ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                    c.V0 = (c.S2 < 0x101) ? 1u : 0u;
                                    ((PSMemory)m).WriteU16(c.S3 + 0x8, (ushort)c.A0);
                                    if (c.V0 == 0)
                                    {
                                        ((PSMemory)m).WriteU16(c.S3 + 0xA, (ushort)c.V1);
                                        c.V0 = 0x0000000A;
                                        ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        ((PSMemory)m).WriteU16(c.S3 + 0xA, (ushort)c.V1);
                                        c.V0 = c.S1 - 0x10;
                                        c.V0 = (c.V0 < 225) ? 1u : 0u;
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = 0x0000000A;
                                            ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                        }
                                    }
                                    // Moves to the next record and loops while the node counter is
                                    // below this entry's stored count.
                                    c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x28);
                                    c.T2 = c.T2 + 0x1;
                                    c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3));
                                    c.S3 = ((PSMemory)m).ReadU32(c.S3);
                                    c.V0 = ((int)c.T2 < (int)c.V0) ? 1u : 0u;
                                } while (c.V0 != 0);
                            }
                        }
                        else
                        {
                            // Straight-line path: rotates entry +2/+4 by the element's angle at
                            // 0x1E and adds the element's position at +2/+6, giving the end point
                            // (V1, S5). The start point is entry +6/+8 minus the global halfwords,
                            // without fixed-point scaling.
                            c.S0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S6 + 0x1E));
                            c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x48);
                            c.S2 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T4 - 6));
                            c.S1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T4 - 4));
                            c.A0 = c.S0;
                            c.RA = 0x801934B0;
                            SoTN_main.rsin(c, m);
                            c.S4 = c.V0;
                            c.A0 = c.S0;
                            c.RA = 0x801934BC;
                            SoTN_main.rcos(c, m);
                            c.T1 = c.V0;
                            long long_temp9 = (long)(int)c.S2 * (long)(int)c.T1;
                            c.LO = (uint)long_temp9;
                            c.HI = (uint)((ulong)long_temp9 >> 32);
                            c.A2 = c.LO;
                            long long_tempB = (long)(int)c.S1 * (long)(int)c.S4;
                            c.LO = (uint)long_tempB;
                            c.HI = (uint)((ulong)long_tempB >> 32);
                            c.T0 = c.LO;
                            long long_tempC = (long)(int)c.S2 * (long)(int)c.S4;
                            c.LO = (uint)long_tempC;
                            c.HI = (uint)((ulong)long_tempC >> 32);
                            c.A3 = c.LO;
                            c.T2 = 0x00000000;
                            c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x48);
                            long long_tempD = (long)(int)c.S1 * (long)(int)c.T1;
                            c.LO = (uint)long_tempD;
                            c.HI = (uint)((ulong)long_tempD >> 32);
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.V1 + 0x308E));
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.V0 + 0x3092));
                            c.A1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3 - 2));
                            c.A0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T3));
                            c.FP = c.A1 - c.V1;
                            c.S7 = c.A0 - c.V0;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S6 + 0x2));
                            c.A2 = c.A2 - c.T0;
                            c.V1 = (uint)((int)c.A2 >> 12);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.FP;
                            c.V0 = c.LO;
                            c.A3 = c.A3 + c.V0;
                            c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.S6 + 0x6));
                            c.S5 = (uint)((int)c.A3 >> 12);
                            ((PSMemory)m).WriteU32(c.SP + 0x50, c.T2);
                            c.S5 = c.S5 + c.V0;
                            // ratan2 gets the start-to-end vector, with y in A0 and x in A1. Its
                            // angle is narrowed to 16 bits and turned into a sine and cosine.
                            c.A0 = c.S5 - c.S7;
                            c.RA = 0x80193548;
                            SoTN_main.ratan2(c, m);
                            c.S0 = c.V0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 0x80193558;
                            SoTN_main.rsin(c, m);
                            c.S4 = c.V0;
                            c.A0 = c.S0;
                            c.RA = 0x80193564;
                            SoTN_main.rcos(c, m);
                            c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x28);
                            c.V1 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T4));
                            c.T2 = ((PSMemory)m).ReadU32(c.SP + 0x50);
                            if ((int)c.V1 <= 0)
                            {
                                c.T1 = c.V0;
                            }
                            else
                            {
                                // Precomputes steps of 6*cos and 6*sin. Node k, counting from 1,
                                // is placed at start + (6*k*cos >> 12, 6*k*sin >> 12), because V1
                                // gains a step before use and A0 already holds one step and gains
                                // another at the bottom. With cos = 4096 and sin = 0, nodes land
                                // 6, 12 and 18 units along x.
                                c.T1 = c.V0;
                                c.V0 = c.T1 << 1;
                                c.V0 = c.V0 + c.T1;
                                c.A2 = c.V0 << 1;
                                c.V0 = c.S4 << 1;
                                c.V0 = c.V0 + c.S4;
                                c.A1 = c.V0 << 1;
                                c.A0 = 0x00000000;
                                c.V1 = 0x00000000;
                                c.A0 = c.A0 + c.A1;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.V1 = c.V1 + c.A2;
                                    c.T2 = c.T2 + 0x1;
                                    c.V0 = (uint)((int)c.V1 >> 12);
                                    c.S2 = c.FP + c.V0;
                                    c.V0 = (uint)((int)c.A0 >> 12);
                                    c.S1 = c.S7 + c.V0;
                                    // Applies the same range rule for halfword 0x32 as the follow
                                    // path. Only integer positions are written here, and the
                                    // fraction halfwords are left as they are.
                                    c.V0 = 0x00000002;
                                    ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                    c.V0 = (c.S2 < 0x101) ? 1u : 0u;
                                    ((PSMemory)m).WriteU16(c.S3 + 0x8, (ushort)c.S2);
                                    if (c.V0 == 0)
                                    {
                                        ((PSMemory)m).WriteU16(c.S3 + 0xA, (ushort)c.S1);
                                        c.V0 = 0x0000000A;
                                        ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        ((PSMemory)m).WriteU16(c.S3 + 0xA, (ushort)c.S1);
                                        c.V0 = c.S1 - 0x10;
                                        c.V0 = (c.V0 < 225) ? 1u : 0u;
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = 0x0000000A;
                                            ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                        }
                                    }
                                    // A node whose y exceeds the end point's y gets bit 0x8 ORed
                                    // into 0x32.
                                    c.V0 = ((int)c.S5 < (int)c.S1) ? 1u : 0u;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = ((PSMemory)m).ReadU16(c.S3 + 0x32);
                                        c.V0 = c.V0 | 0x8;
                                        ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                    }
                                    // SP+0x20 counts every node placed on this path across all
                                    // entries.
                                    c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x20);
                                    c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x28);
                                    c.T3 = c.T3 + 0x1;
                                    ((PSMemory)m).WriteU32(c.SP + 0x20, c.T3);
                                    c.V0 = (uint)(int)((short)((PSMemory)m).ReadU16(c.T4));
                                    c.S3 = ((PSMemory)m).ReadU32(c.S3);
                                    c.V0 = ((int)c.T2 < (int)c.V0) ? 1u : 0u;
                                    if (c.V0 == 0)
                                        break;
                                    c.A0 = c.A0 + c.A1;
                                }
                            }
                        }
                        // Advances the entry counter, the entry pointer, the offset-8 pointer and
                        // the slot pointer, stopping after seven entries.
                        c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x18);
                        c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x48);
                        c.T3 = c.T3 + 0x1;
                        ((PSMemory)m).WriteU32(c.SP + 0x18, c.T3);
                        c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x30);
                        c.T4 = c.T4 + 0xA;
                        ((PSMemory)m).WriteU32(c.SP + 0x48, c.T4);
                        c.T4 = ((PSMemory)m).ReadU32(c.SP + 0x28);
                        c.T3 = c.T3 + 0xA;
                        ((PSMemory)m).WriteU32(c.SP + 0x30, c.T3);
                        c.T3 = ((PSMemory)m).ReadU32(c.SP + 0x18);
                        c.T4 = c.T4 + 0x2;
                        c.V0 = ((int)c.T3 < 7) ? 1u : 0u;
                        if (c.V0 == 0)
                            break;
                        ((PSMemory)m).WriteU32(c.SP + 0x28, c.T4);
                    }
                    ((PSMemory)m).WriteU32(c.SP + 0x28, c.T4);
                    // Passes the straight-line node total as the argument to FntPrint, with the
                    // format at 0x80191E18.
                    c.A1 = ((PSMemory)m).ReadU32(c.SP + 0x20);
                    c.A0 = 0x80190000;
                    c.A0 = c.A0 + 0x1E18;
                    c.RA = 0x8019367C;
                    SoTN_main.FntPrint(c, m);
                    // Handles the records after the last placed one: each record with a non-zero
                    // link gets 8 in 0x32 while S3 follows the links. The walk stops on the record
                    // whose link is zero.
                    c.V0 = ((PSMemory)m).ReadU32(c.S3);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x00000012;
                    }
                    else
                    {
                        c.V0 = 0x00000012;
                        c.V1 = 0x00000008;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V1);
                            c.S3 = ((PSMemory)m).ReadU32(c.S3);
                            c.V0 = ((PSMemory)m).ReadU32(c.S3);
                            if (c.V0 == 0)
                                break;
                            c.V0 = 0x00000012;
                        }
                        c.V0 = 0x00000012;
                    }
                    ((PSMemory)m).WriteU16(c.S3 + 0x1A, (ushort)c.V0);
                    // That last record, or S3 itself when it has no successor, has just received
                    // 0x12 at 0x1A. It now gets 0x200 at 0xE, position 0,0 and 2 at 0x32.
                    c.V0 = 0x00000200;
                    ((PSMemory)m).WriteU16(c.S3 + 0xE, (ushort)c.V0);
                    c.V0 = 0x00000002;
                    ((PSMemory)m).WriteU16(c.S3 + 0xA, (ushort)0);
                    ((PSMemory)m).WriteU16(c.S3 + 0x8, (ushort)0);
                    ((PSMemory)m).WriteU16(c.S3 + 0x32, (ushort)c.V0);
                }
            }
            // Restores the spilled registers and releases the frame, mirroring the prologue.
            c.RA = ((PSMemory)m).ReadU32(c.SP + 0x7C);
            c.FP = ((PSMemory)m).ReadU32(c.SP + 0x78);
            c.S7 = ((PSMemory)m).ReadU32(c.SP + 0x74);
            c.S6 = ((PSMemory)m).ReadU32(c.SP + 0x70);
            c.S5 = ((PSMemory)m).ReadU32(c.SP + 0x6C);
            c.S4 = ((PSMemory)m).ReadU32(c.SP + 0x68);
            c.S3 = ((PSMemory)m).ReadU32(c.SP + 0x64);
            c.S2 = ((PSMemory)m).ReadU32(c.SP + 0x60);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 0x5C);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 0x58);
            c.SP = c.SP + 0x80;
        }
    }
}
