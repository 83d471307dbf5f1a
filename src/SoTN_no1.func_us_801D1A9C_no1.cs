/*
 * Runs one frame of a small state machine kept in the object whose pointer is stored at
 * 0x8007_0000 - 15432. The object's u16 at offset 46 holds the step and its byte at offset 140
 * holds a frame counter. Step 0 gets a slot index from a function pointer, fills the 52-byte
 * record for that slot, sets bit 0x800000 in the object's word at 52 and advances; if the index is
 * -1 it jumps to step 4 instead. Step 1 moves the record's linked fields for ten frames. Step 3
 * fades byte 42 by 8 per frame and, from the sixteenth frame on, passes the index to a second
 * function pointer and clears the bit. Steps 2 and 4 and up do nothing here.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D1A9C_no1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The object pointer is read again after every call because the callees may overwrite V1
        // and A0.
        c.V1 = 0x8007_0000;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 20, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        // A1 keeps the step for the whole dispatch below.
        c.A1 = a.ReadU16(c.V1 + 46);
        c.V0 = 1;
        if (c.A1 == c.V0) {
            c.V0 = ((int)c.A1 < 2) ? 1u : 0u;
            // S0 is the record pointer stored at offset 124 in step 0; it is callee-saved, so it
            // survives the helper call.
            c.S0 = a.ReadU32(c.V1 + 124);
            c.V1 = a.ReadU32(c.S0 + 0);
            c.V0 = a.ReadU16(c.V1 + 28);
            // Each frame adds 1 to offset 28 and 8 to offset 30 of the record that S0+0 points to,
            // before UnkPrimHelper_no1 receives S0.
            c.V0 = c.V0 + 1;
            a.WriteU16(c.V1 + 28, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0 + 0);
            c.V0 = a.ReadU16(c.V1 + 30);
            c.A0 = c.S0 + 0;
            c.V0 = c.V0 + 8;
            a.WriteU16(c.V1 + 30, (ushort)c.V0);
            c.RA = 0x801D1CBC;
            UnkPrimHelper_no1(c, m);
            c.A0 = 0x8007_0000;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.V0 = a.ReadU8(c.A0 + 140);
            c.V1 = c.V0 + 1;
            // Old counter values 0 to 8 store 1 to 9. Old value 9 stores 10, then resets the
            // counter to 0 and moves to step 2, so step 1 lasts ten frames.
            c.V0 = (c.V0 < 9) ? 1u : 0u;
            if (c.V0 != 0) {
                a.WriteU8(c.A0 + 140, (byte)c.V1);
            } else {
                a.WriteU8(c.A0 + 140, (byte)c.V1);
                c.V0 = 0x8007_0000;
                c.V0 = a.ReadU32(c.V0 - 15432);
                a.WriteU8(c.V0 + 140, (byte)0);
                c.V1 = 0x8007_0000;
                c.V1 = a.ReadU32(c.V1 - 15432);
                c.V0 = a.ReadU16(c.V1 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.V1 + 46, (ushort)c.V0);
            }
        } else {
            c.V0 = ((int)c.A1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                // Passes A0 = 4 and A1 = 2 to the function pointer read from 0x8004_0000 - 14408.
                c.A0 = 4;
                if (c.A1 == 0) {
                    c.V0 = 0x8004_0000;
                    c.V0 = a.ReadU32(c.V0 - 14408);
                    c.A1 = 2;
                    c.RA = 0x801D1B08;
                    Dispatcher.Call(c, m, c.V0);
                    // Sign-extends the low 16 bits, so 0xFFFF becomes 0xFFFFFFFF and matches the
                    // -1 test.
                    c.V0 = c.V0 << 16;
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFF_FFFF;
                    if (c.A2 == c.V0) {
                        c.V0 = c.A2 << 1;
                        c.V1 = 0x8007_0000;
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.V0 = 4;
                        a.WriteU16(c.V1 + 46, (ushort)c.V0);
                    } else {
                        // Multiplies the index by 52 with shifts: 2x + x = 3x, shifted to 12x,
                        // plus x = 13x, shifted to 52x. Index 3 puts the record 156 bytes past
                        // 0x8008_0000 + 28652.
                        c.V0 = c.A2 << 1;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x8008_0000;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        c.A1 = 0x8007_0000;
                        c.A1 = a.ReadU32(c.A1 - 15432);
                        c.A0 = c.S0 + 0;
                        c.V0 = a.ReadU32(c.A1 + 52);
                        c.V1 = 0x80_0000;
                        // The index at offset 100 is read back in step 3, and the record at offset
                        // 124 in steps 1 and 3.
                        a.WriteU32(c.A1 + 100, c.A2);
                        a.WriteU32(c.A1 + 124, c.S0);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.A1 + 52, c.V0);
                        c.RA = 0x801D1B60;
                        UnkPolyFunc2_no1(c, m);
                        c.V0 = 26;
                        a.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = 20;
                        a.WriteU8(c.S0 + 12, (byte)c.V0);
                        // Offsets 36 and 48 are copied back from 12 and 24, so they receive 20 and
                        // 44.
                        c.V1 = a.ReadU8(c.S0 + 12);
                        c.V0 = 44;
                        a.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.A0 = a.ReadU8(c.S0 + 24);
                        c.V0 = 192;
                        a.WriteU8(c.S0 + 13, (byte)c.V0);
                        a.WriteU8(c.S0 + 25, (byte)c.V0);
                        c.V0 = 255;
                        a.WriteU8(c.S0 + 37, (byte)c.V0);
                        a.WriteU8(c.S0 + 49, (byte)c.V0);
                        a.WriteU8(c.S0 + 36, (byte)c.V1);
                        a.WriteU8(c.S0 + 48, (byte)c.A0);
                        c.V1 = 0x8007_0000;
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.V0 = 353;
                        a.WriteU16(c.S0 + 14, (ushort)c.V0);
                        c.V1 = a.ReadU16(c.V1 + 36);
                        c.V0 = 55;
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = 8;
                        a.WriteU8(c.S0 + 43, (byte)c.V0);
                        c.A0 = 0x8007_0000;
                        c.A0 = a.ReadU32(c.A0 - 15432);
                        // The record's offset 38 is the object's u16 at 36 plus 2.
                        c.V1 = c.V1 + 2;
                        a.WriteU16(c.S0 + 38, (ushort)c.V1);
                        c.V0 = a.ReadU16(c.A0 + 20);
                        // A nonzero u16 at object offset 20 places the linked record's offset 20
                        // at object offset 2 + 22, otherwise at offset 2 - 22: 100 gives 122 or
                        // 78.
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU16(c.A0 + 2);
                            c.V1 = a.ReadU32(c.S0 + 0);
                            c.V0 = c.V0 + 22;
                        } else {
                            c.V0 = a.ReadU16(c.A0 + 2);
                            c.V1 = a.ReadU32(c.S0 + 0);
                            c.V0 = c.V0 - 22;
                        }
                        a.WriteU16(c.V1 + 20, (ushort)c.V0);
                        c.V0 = 0x8007_0000;
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.V0 = a.ReadU16(c.V0 + 6);
                        c.V1 = a.ReadU32(c.S0 + 0);
                        // The linked record's offset 10 is the object's offset 6 minus 4.
                        c.V0 = c.V0 - 4;
                        a.WriteU16(c.V1 + 10, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 0);
                        a.WriteU16(c.V0 + 28, (ushort)0);
                        c.V0 = a.ReadU32(c.S0 + 0);
                        a.WriteU16(c.V0 + 30, (ushort)0);
                        c.V1 = a.ReadU32(c.S0 + 0);
                        c.V0 = 128;
                        // Byte 42 starts at 128. Step 3 lowers it by 8 per frame, so sixteen
                        // frames bring it to 0.
                        a.WriteU8(c.V1 + 42, (byte)c.V0);
                        c.A0 = 1733;
                        c.V1 = 0x8007_0000;
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.V0 = 1;
                        a.WriteU16(c.V1 + 60, (ushort)c.V0);
                        // Clearing the counter lets step 1 count its ten frames from zero.
                        a.WriteU8(c.V1 + 140, (byte)0);
                        c.RA = 0x801D1C78;
                        // Calls 0x801CA21C with A0 = 1733 before the step advances to 1.
                        Dispatcher.Call(c, m, 0x801CA21C);
                        c.V1 = 0x8007_0000;
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.V0 = a.ReadU16(c.V1 + 46);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.V1 + 46, (ushort)c.V0);
                    }
                }
            } else {
                // Step 2 only loads a constant and changes no state.
                c.V0 = 2;
                if (c.A1 == c.V0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    if (c.A1 == c.V0) {
                        c.S0 = a.ReadU32(c.V1 + 124);
                        c.V1 = a.ReadU32(c.S0 + 0);
                        c.V0 = a.ReadU8(c.V1 + 42);
                        c.A0 = c.S0 + 0;
                        // Adding 248 to a byte subtracts 8 modulo 256: 128 becomes 120.
                        c.V0 = c.V0 + 248;
                        a.WriteU8(c.V1 + 42, (byte)c.V0);
                        c.RA = 0x801D1D34;
                        UnkPrimHelper_no1(c, m);
                        c.A0 = 0x8007_0000;
                        c.A0 = a.ReadU32(c.A0 - 15432);
                        c.V0 = a.ReadU8(c.A0 + 140);
                        c.V1 = c.V0 + 1;
                        // Old values 0 to 15 only store the increment. From 16 on, the call below
                        // runs on every frame, because step 3 neither resets the counter nor
                        // changes the step.
                        c.V0 = (c.V0 < 16) ? 1u : 0u;
                        if (c.V0 != 0) {
                            a.WriteU8(c.A0 + 140, (byte)c.V1);
                        } else {
                            a.WriteU8(c.A0 + 140, (byte)c.V1);
                            c.V0 = 0x8007_0000;
                            c.V0 = a.ReadU32(c.V0 - 15432);
                            // Passes the slot index saved in step 0 as A0 to the function pointer
                            // at 0x8004_0000 - 14412.
                            c.A0 = a.ReadU32(c.V0 + 100);
                            c.V0 = 0x8004_0000;
                            c.V0 = a.ReadU32(c.V0 - 14412);
                            c.RA = 0x801D1D7C;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = 0x8007_0000;
                            c.A0 = a.ReadU32(c.A0 - 15432);
                            // The mask 0xFF7FFFFF clears only bit 0x800000, the one step 0 set,
                            // and keeps the other flag bits.
                            c.V1 = 0xFF7F_0000;
                            c.V0 = a.ReadU32(c.A0 + 52);
                            c.V1 = c.V1 | 0xFFFF;
                            c.V0 = c.V0 & c.V1;
                            a.WriteU32(c.A0 + 52, c.V0);
                        }
                    }
                }
            }
        }
        // Restores RA and S0 from the 24-byte frame on every path.
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
