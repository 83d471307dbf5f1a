/*
 * Runs one step of a small state machine kept in the object whose address is stored at 0x8006C3B8,
 * choosing the step from the u16 at offset 0x2E. Step 0 calls a function pointer to obtain an
 * index, binds a 52-byte record from the table at 0x80086FEC to the object, fills that record and
 * plays sound 0x6C5. Step 1 grows two u16 fields of the record's first pointee for ten calls. Step
 * 3 lowers its byte at 0x2A by 8 per call and, after sixteen calls, releases the index. The
 * object's byte at 0x8C counts calls within a step, and the record is reached again through the
 * object's field 0x7C.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C2C58_rno0(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        // Opens a 0x18-byte frame and saves RA and S0, which the calls below overwrite; the end of
        // the method restores both and releases the frame.
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x14, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        // Step values handled: 1 here, 0 and 3 below; 2 and every value of 4 or more change
        // nothing.
        c.A1 = a.ReadU16(c.V1 + 0x2E);
        c.V0 = 1;
        if (c.A1 == c.V0)
        {
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            // Record address stored by step 0; its first word points to the block whose fields
            // steps 1 and 3 change.
            c.S0 = a.ReadU32(c.V1 + 0x7C);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.V1 + 0x1C);
            // Step 0 zeroed both u16 fields, so after ten calls of step 1 they hold 10 and 80.
            c.V0 = c.V0 + 1;
            a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.V1 + 0x1E);
            c.A0 = c.S0;
            c.V0 = c.V0 + 8;
            a.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
            c.RA = 0x801C2E78;
            RNO0_UnkPrimHelper(c, m);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.V0 = a.ReadU8(c.A0 + 0x8C);
            c.V1 = c.V0 + 1;
            // Counter test on the old value: reads 0 through 8 just store old+1, while a read of
            // 9, the tenth call after step 0 zeroed it, falls through to reset it and advance to
            // step 2.
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
            if (c.V0 != 0)
            {
                a.WriteU8(c.A0 + 0x8C, (byte)c.V1);
            }
            else
            {
                a.WriteU8(c.A0 + 0x8C, (byte)c.V1);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                a.WriteU8(c.V0 + 0x8C, (byte)0);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 - 0x3C48);
                c.V0 = a.ReadU16(c.V1 + 0x2E);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                // A0 = 4 is the first argument for the indirect call just below.
                c.A0 = 4;
                if (c.A1 == 0)
                {
                    c.V0 = 0x80040000;
                    // Function pointer stored at 0x8003C7B8, called with A0 = 4 and A1 = 2.
                    c.V0 = a.ReadU32(c.V0 - 0x3848);
                    c.A1 = 2;
                    c.RA = 0x801C2CC4;
                    Dispatcher.Call(c, m, c.V0);
                    // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1 and 0x0003
                    // stays 3.
                    c.V0 = c.V0 << 16;
                    c.A2 = (uint)((int)c.V0 >> 0x10);
                    c.V0 = 0xFFFFFFFF;
                    // A result of -1 moves the object to step 4, where this method does nothing
                    // more.
                    if (c.A2 == c.V0)
                    {
                        c.V0 = c.A2 << 1;
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU32(c.V1 - 0x3C48);
                        c.V0 = 4;
                        a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
                    }
                    else
                    {
                        // Computes index * 52 as ((i*2 + i) << 2 + i) << 2; for index 3 this gives
                        // 156, so the record sits at 0x80086FEC + 0x9C.
                        c.V0 = c.A2 << 1;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.S0 = c.V0 + c.V1;
                        c.A1 = 0x80070000;
                        c.A1 = a.ReadU32(c.A1 - 0x3C48);
                        c.A0 = c.S0;
                        c.V0 = a.ReadU32(c.A1 + 0x34);
                        c.V1 = 0x800000;
                        // Keeps the index at 0x64 for step 3 and the record address at 0x7C for
                        // steps 1 and 3.
                        a.WriteU32(c.A1 + 0x64, c.A2);
                        a.WriteU32(c.A1 + 0x7C, c.S0);
                        // Sets bit 0x800000 in the flags at 0x34; step 3 clears it again.
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.A1 + 0x34, c.V0);
                        c.RA = 0x801C2D1C;
                        RNO0_UnkPolyFunc2(c, m);
                        c.V0 = 0x1A;
                        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x14;
                        a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        // Reads back the bytes just written at 0xC and 0x18 so they can be copied
                        // to 0x24 and 0x30.
                        c.V1 = a.ReadU8(c.S0 + 0xC);
                        c.V0 = 0x2C;
                        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        c.A0 = a.ReadU8(c.S0 + 0x18);
                        c.V0 = 0xC0;
                        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        c.V0 = 0xFF;
                        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
                        a.WriteU8(c.S0 + 0x24, (byte)c.V1);
                        a.WriteU8(c.S0 + 0x30, (byte)c.A0);
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU32(c.V1 - 0x3C48);
                        c.V0 = 0x161;
                        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                        c.V1 = a.ReadU16(c.V1 + 0x24);
                        c.V0 = 0x37;
                        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = 8;
                        a.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                        c.A0 = 0x80070000;
                        c.A0 = a.ReadU32(c.A0 - 0x3C48);
                        // The record's u16 at 0x26 is the object's u16 at 0x24 plus 2.
                        c.V1 = c.V1 + 2;
                        a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                        c.V0 = a.ReadU16(c.A0 + 0x14);
                        // The object's u16 at 0x14 picks the side: nonzero puts the pointee's X
                        // 0x16 right of the object's X at offset 2, zero 0x16 left, so X 0x80
                        // gives 0x96 or 0x6A.
                        if (c.V0 != 0)
                        {
                            c.V0 = a.ReadU16(c.A0 + 2);
                            c.V1 = a.ReadU32(c.S0);
                            c.V0 = c.V0 + 0x16;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.A0 + 2);
                            c.V1 = a.ReadU32(c.S0);
                            c.V0 = c.V0 - 0x16;
                        }
                        a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU32(c.V0 - 0x3C48);
                        c.V0 = a.ReadU16(c.V0 + 6);
                        c.V1 = a.ReadU32(c.S0);
                        // The pointee's u16 at 0xA is the object's u16 at 6 minus 4.
                        c.V0 = c.V0 - 4;
                        a.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0);
                        a.WriteU16(c.V0 + 0x1C, (ushort)0);
                        c.V0 = a.ReadU32(c.S0);
                        a.WriteU16(c.V0 + 0x1E, (ushort)0);
                        c.V1 = a.ReadU32(c.S0);
                        c.V0 = 0x80;
                        // Starts the byte that step 3 lowers by 8 per call at 0x80.
                        a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                        c.A0 = 0x6C5;
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU32(c.V1 - 0x3C48);
                        c.V0 = 1;
                        a.WriteU16(c.V1 + 0x3C, (ushort)c.V0);
                        // Clears the call counter so step 1 starts counting from 0.
                        a.WriteU8(c.V1 + 0x8C, (byte)0);
                        c.RA = 0x801C2E34;
                        // Plays sound 0x6C5, passed in A0.
                        RNO0_PlaySfxPositional(c, m);
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU32(c.V1 - 0x3C48);
                        c.V0 = a.ReadU16(c.V1 + 0x2E);
                        c.V0 = c.V0 + 1;
                        // Advances from step 0 to step 1.
                        a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
                    }
                }
            }
            else
            {
                c.V0 = 2;
                if (c.A1 == c.V0)
                {
                    // Step 2 only loads a register; no memory changes.
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    if (c.A1 == c.V0)
                    {
                        c.S0 = a.ReadU32(c.V1 + 0x7C);
                        c.V1 = a.ReadU32(c.S0);
                        c.V0 = a.ReadU8(c.V1 + 0x2A);
                        c.A0 = c.S0;
                        // Adding 0xF8 in a byte subtracts 8, so 0x80 becomes 0x78; if it still
                        // holds 0x80 from step 0, sixteen calls bring it to 0.
                        c.V0 = c.V0 + 0xF8;
                        a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                        c.RA = 0x801C2EF0;
                        RNO0_UnkPrimHelper(c, m);
                        c.A0 = 0x80070000;
                        c.A0 = a.ReadU32(c.A0 - 0x3C48);
                        c.V0 = a.ReadU8(c.A0 + 0x8C);
                        c.V1 = c.V0 + 1;
                        // Reads 0 through 15 just count up; a read of 16 or more also runs the
                        // release below.
                        c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            a.WriteU8(c.A0 + 0x8C, (byte)c.V1);
                        }
                        else
                        {
                            a.WriteU8(c.A0 + 0x8C, (byte)c.V1);
                            c.V0 = 0x80070000;
                            c.V0 = a.ReadU32(c.V0 - 0x3C48);
                            c.A0 = a.ReadU32(c.V0 + 0x64);
                            c.V0 = 0x80040000;
                            // Calls the function pointer stored at 0x8003C7B4 with A0 set to the
                            // index saved at 0x64 in step 0.
                            c.V0 = a.ReadU32(c.V0 - 0x384C);
                            c.RA = 0x801C2F38;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = 0x80070000;
                            c.A0 = a.ReadU32(c.A0 - 0x3C48);
                            c.V1 = 0xFF7F0000;
                            c.V0 = a.ReadU32(c.A0 + 0x34);
                            // Mask 0xFF7FFFFF clears the 0x800000 bit; the step and counter stay
                            // as they are, so each later call in step 3 with the counter at 16 or
                            // more runs this branch again.
                            c.V1 = c.V1 | 0xFFFF;
                            c.V0 = c.V0 & c.V1;
                            a.WriteU32(c.A0 + 0x34, c.V0);
                        }
                    }
                }
            }
        }
        // Restores the RA and S0 saved at entry and releases the 0x18-byte frame.
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
