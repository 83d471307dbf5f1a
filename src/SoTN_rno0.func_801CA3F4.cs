/*
 * Helpers that work on a table of 188-byte entries starting at B, the pointer word read from
 * 0x80070000 - 15432. RNO0_polarPlacePartsList, func_801CA5A0 and func_801CA6D0 walk lists of
 * signed 16-bit indices, turn each index into B + index*188, and pass that entry address in A0 to
 * RNO0_polarPlacePart or func_801C9BF0. func_801CA7A0 picks a mode number for the halfword at
 * B+44. It bases the choice on a signed distance, on two side probes that func_801CA3F4 makes
 * through a function pointer, and on a countdown byte at B+142. func_801CA4BC stores a new mode
 * and clears a run of halfwords that func_801CA4FC clears on its own. Methods that call others
 * save S0-S3 and RA on a stack frame at c.SP and restore them before returning.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Probes two points beside a record at A0 and returns flags in V0. The probe x is the signed
    /// halfword at +2, shifted by -64 when A1 is zero and by +64 otherwise. The two probe y values
    /// are the halfword at +6 plus 3 and plus 15. Each probe calls the function pointer stored at
    /// 0x80040000 - 14404 with (x, y, SP+16, 0) and tests bit 0 of the word left at SP+16. The
    /// result is 0, 2, 4 or 6; for example, +2 = 100, +6 = 50 and A1 = 1 probe (164, 53) and (164,
    /// 65).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA3F4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // SP+16 is handed to the probe callee as an out-buffer, below the saved registers at
        // 56..72.
        c.SP = c.SP - 80;
        memory.WriteU32(c.SP + 60, c.S1);
        // S1 collects the result flags and is cleared only after the caller's S1 is saved at
        // SP+60.
        c.S1 = 0;
        memory.WriteU32(c.SP + 72, c.RA);
        memory.WriteU32(c.SP + 68, c.S3);
        memory.WriteU32(c.SP + 64, c.S2);
        memory.WriteU32(c.SP + 56, c.S0);
        // Both halfwords are sign-extended, so negative positions still offset correctly.
        c.V0 = (uint)(short)memory.ReadU16((uint)(c.A0 + 6));
        c.S0 = (uint)(short)memory.ReadU16((uint)(c.A0 + 2));

        if (c.A1 == 0)
        {
            c.S2 = c.V0 + 9;
            c.S0 = c.S0 - 64;
        }
        else
        {
            c.S2 = c.V0 + 9;
            c.S0 = c.S0 + 64;
        }
        c.A0 = c.S0;
        c.A1 = c.S2 - 6;
        c.A2 = c.SP + 16;
        // S3 keeps the address of the pointer slot; the slot is read again before the second call,
        // so a value changed by the first call is used.
        c.S3 = (0x80040000 - 14404);
        c.V0 = memory.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 0x801CA450;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        // A set bit 0 from the first probe adds value 2.
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.S1 = c.S1 | 2;
        }
        c.A1 = c.S2 + 6;
        c.A2 = c.SP + 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 0x801CA480;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        // The sense is reversed here: a clear bit 0 from the second probe adds value 4.
        if (c.V0 != 0)
        {
            c.V0 = c.S1;
        }
        else
        {
            c.V0 = c.S1;
            c.S1 = c.S1 | 4;
            c.V0 = c.S1;
        }
        c.RA = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
        return;
    }

    /// <summary>
    /// Stores the low 16 bits of A0 as the mode at B+44 and zeroes the halfwords at B+46, B+80 and
    /// B+82. The loop runs four times, advancing V1 by 2 each pass, so the writes at +176 and +180
    /// together clear every halfword from B+176 to B+186. It calls only Interrupts.Poll and keeps
    /// no stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA4BC(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.A1 = 0;
        c.V1 = c.V0;
        memory.WriteU16(c.V1 + 44, (ushort)c.A0);
        memory.WriteU16(c.V1 + 46, 0);
        memory.WriteU16(c.V1 + 80, 0);
        memory.WriteU16(c.V1 + 82, 0);
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU16(c.V1 + 176, 0);
            memory.WriteU16(c.V1 + 180, 0);
            c.A1 = c.A1 + 1;
            // Signed compare: A1 runs 1..4 and the loop exits after the fourth pass.
            c.V0 = ((int)c.A1 < 4) ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 2;
        }
        c.V1 = c.V1 + 2;
    }

    /// <summary>
    /// Clears the same halfwords B+176..B+186 as the loop in func_801CA4BC, leaving the mode at
    /// B+44 and the fields at B+46, B+80 and B+82 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA4FC(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A0 = 0;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU16(c.V1 + 176, 0);
            memory.WriteU16(c.V1 + 180, 0);
            c.A0 = c.A0 + 1;
            c.V0 = ((int)c.A0 < 4) ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 2;
        }
        c.V1 = c.V1 + 2;
    }

    /// <summary>
    /// Walks a list at A0 of signed 16-bit indices ended by a 0 halfword. For each index it calls
    /// RNO0_polarPlacePart on entry B + index*188 when that entry's byte at +168 is zero. Index 0
    /// can never be listed, and an empty list makes no calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_polarPlacePartsList(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        c.SP = c.SP - 40;
        memory.WriteU32(c.SP + 32, c.S0);
        // The cursor lives in S0 because the call overwrites A0 with the entry address.
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 36, c.RA);

        while (true)
        {
            c.V0 = (uint)(short)memory.ReadU16(c.S0);
            c.V1 = memory.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 << 16;

            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.V1 >> 16);
            // Multiply by 188 with shifts, ((v*2+v)*16 - v)*4; for index 2 this gives 6, 96, 94
            // and then 376 bytes.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V1 = memory.ReadU32(0x80070000 - 15432);
            c.V0 = c.V0 << 2;
            c.A0 = c.V0 + c.V1;
            // Entries whose byte at +168 is nonzero are passed over without a call.
            c.V0 = memory.ReadU8(c.A0 + 168);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 2;
            }
            else
            {
                // The cursor moves past this index before the call, so the loop resumes at the
                // next halfword.
                c.S0 = c.S0 + 2;
                c.RA = 0x801CA57C;
                RNO0_polarPlacePart(c, m);
            }
        }

        c.V1 = c.V1 << 16;
        c.RA = memory.ReadU32(c.SP + 36);
        c.S0 = memory.ReadU32(c.SP + 32);
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// Handles a record at A0 in a fixed order. The entries named by the halfwords at +2 and then
    /// +0 go to func_801C9BF0. The entries at +4 and +6 go to RNO0_polarPlacePart without the +168
    /// check. A 0-terminated index list follows at +8, in which the index 255 is skipped. Each
    /// index becomes B + index*188 as in RNO0_polarPlacePartsList.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA5A0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 48;
        memory.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 40, c.RA);
        memory.WriteU32(c.SP + 36, c.S1);

        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x801CA5E0;
        func_801C9BF0(c, m);

        c.V0 = (uint)(short)memory.ReadU16(c.S0);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x801CA60C;
        func_801C9BF0(c, m);

        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 4u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x801CA638;
        RNO0_polarPlacePart(c, m);
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 6u);
        // S0 now points at the trailing list at +8.
        c.S0 = c.S0 + 8;
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x801CA664;
        RNO0_polarPlacePart(c, m);
        c.V0 = (uint)(short)memory.ReadU16(c.S0);
        c.V1 = memory.ReadU16(c.S0);
        if (c.V0 == 0)
        {
            // S1 holds 255, the index the list loop skips; it is set on both paths and kept across
            // the calls.
            c.S1 = 255;
        }
        else
        {
            c.S1 = 255;
            c.V0 = c.V1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                // V0 was shifted left 16 beforehand, so this yields the signed index; a halfword
                // of 0xFFFF becomes -1 and is not skipped.
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == c.S1)
                {
                    c.S0 = c.S0 + 2;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x801CA6A8;
                    RNO0_polarPlacePart(c, m);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S0);
                c.V1 = memory.ReadU16(c.S0);
                // A 0 halfword ends the list, and the terminator itself is never placed.
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }

        c.RA = memory.ReadU32(c.SP + 40);
        c.S1 = memory.ReadU32(c.SP + 36);
        c.S0 = memory.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
        return;
    }

    /// <summary>
    /// Calls RNO0_polarPlacePart for the four entries named by the halfwords at A0+0..A0+6. The
    /// do-while always handles all four, including any that are 0. It then walks the 0-terminated
    /// list at A0+8, skipping index 255, the same way the tail of func_801CA5A0 does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA6D0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 48;
        memory.WriteU32(c.SP + 36, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 40, c.S2);
        c.S2 = 0;
        memory.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.S1;
        memory.WriteU32(c.SP + 44, c.RA);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)memory.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S2 = c.S2 + 1;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801CA720;
            RNO0_polarPlacePart(c, m);
            c.V0 = (uint)((int)c.S2 < 4 ? 1u : 0u);
        }
        while (c.V0 != 0);

        // S1 still holds the original A0, so this points just past the four leading halfwords.
        c.S1 = c.S1 + 8;
        c.V0 = (uint)(short)memory.ReadU16(c.S1);
        c.V1 = memory.ReadU16(c.S1);
        if (c.V0 == 0)
        {
            c.S0 = 255;
        }
        else
        {
            c.S0 = 255;
            c.V0 = c.V1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == c.S0)
                {
                    c.S1 = c.S1 + 2;
                }
                else
                {
                    c.S1 = c.S1 + 2;
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = memory.ReadU32((uint)(0x80070000 - 15432));
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x801CA774;
                    RNO0_polarPlacePart(c, m);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S1);
                c.V1 = memory.ReadU16(c.S1);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }

        c.RA = memory.ReadU32(c.SP + 44);
        c.S2 = memory.ReadU32(c.SP + 40);
        c.S1 = memory.ReadU32(c.SP + 36);
        c.S0 = memory.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
        return;
    }

    /// <summary>
    /// Chooses the mode kept at B+44. S1 is the halfword at A0+2 minus the halfword at 0x80070000 +
    /// 13274, negated when the halfword at B+20 is nonzero. The choice is 10 when S1 &lt; -16, 7
    /// when the probe on the B+20 side returns nonzero, and 5 when the probe on the opposite side
    /// does. Otherwise the mode follows the distance, and the countdown at B+142 can force 6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CA7A0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32((uint)(c.V1 - 15432));
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        // B+142 counts down once per call while nonzero, so after being set to 3 below it reaches
        // 0 on the third following call.
        c.V0 = memory.ReadU8(c.V1 + 142);
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU8(c.V1 + 142);
            c.V0 = c.V0 - 1;
            memory.WriteU8(c.V1 + 142, (byte)c.V0);
        }

        c.V0 = (uint)(short)memory.ReadU16((uint)(c.A0 + 2));
        c.A1 = 0x80070000;
        c.A1 = memory.ReadU32((uint)(c.A1 - 15432));
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)memory.ReadU16((uint)(c.V1 + 13274));
        c.A0 = memory.ReadU16(c.A1 + 20);
        // Example: A0+2 = 200 and the other halfword = 120 give S1 = 80 when B+20 is zero, or -80
        // when B+20 is nonzero, which falls below -16.
        if (c.A0 == 0)
        {
            c.S1 = c.V0 - c.V1;
        }
        else
        {
            c.S1 = c.V0 - c.V1;
            c.S1 = 0 - c.S1;
        }

        // Mode 10 is written even when it is already 10, which clears the func_801CA4BC fields
        // again on every such call.
        c.V0 = ((int)c.S1 < -16) ? 1u : 0;
        if (c.V0 != 0)
        {
            c.V0 = 1;
            c.A0 = 10;
            c.RA = 0x801CA814;
            func_801CA4BC(c, m);
        }
        else
        {
            c.V0 = 1;
            c.V1 = memory.ReadU8(c.A1 + 132);
            // A byte of 1 at B+132 selects entry 10 (B+1880 = 10*188); any other value selects
            // entry 13 (B+2444 = 13*188) as the probed record.
            if (c.V1 != c.V0)
            {
                c.S0 = c.A1 + 2444;
            }
            else
            {
                c.S0 = c.A1 + 2444;
                c.S0 = c.A1 + 1880;
            }

            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32((uint)(c.V0 - 15432));
            // The halfword at B+20 becomes the side argument: zero probes at -64, any other value
            // at +64.
            c.A1 = memory.ReadU16(c.V0 + 20);
            c.A0 = c.S0;
            c.RA = 0x801CA848;
            func_801CA3F4(c, m);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.A0 = 7;
                c.RA = 0x801CA858;
                func_801CA4BC(c, m);
            }
            else
            {
                c.A0 = c.S0;
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32((uint)(c.V0 - 15432));
                c.A1 = memory.ReadU16(c.V0 + 20);
                // XOR 1 swaps a side value of 0 or 1; larger values stay nonzero, so for them the
                // same side is probed again.
                c.A1 = c.A1 ^ 1;
                c.RA = 0x801CA878;
                func_801CA3F4(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 5;
                    c.RA = 0x801CA888;
                    func_801CA4BC(c, m);
                }
                else
                {
                    c.V0 = 0x80070000;
                    c.V0 = memory.ReadU32((uint)(c.V0 - 15432));
                    c.V1 = memory.ReadU16(c.V0 + 44);
                    c.V0 = 8;
                    // With the mode not 8, S1 < 80 gives 7, 80..160 gives 5 and 161 or more gives
                    // 8. Once the mode is 8 it holds until S1 drops below 80, then becomes 5. For
                    // example, S1 = 120 yields 5 normally but keeps 8.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = ((int)c.S1 < 80) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.S0 = 5;
                        }
                        else
                        {
                            c.S0 = 5;
                            c.S0 = 7;
                        }
                        c.V0 = ((int)c.S1 < 161) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.S0 = 8;
                        }
                    }
                    else
                    {
                        c.V0 = ((int)c.S1 < 80) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.S0 = 8;
                        }
                        else
                        {
                            c.S0 = 8;
                            c.S0 = 5;
                        }
                    }

                    c.V1 = 0x80070000;
                    c.V1 = memory.ReadU32((uint)(c.V1 - 15432));
                    c.V0 = memory.ReadU8(c.V1 + 142);
                    // With the countdown at zero and S1 < 96, mode 6 overrides the distance choice
                    // and the countdown restarts at 3; while it runs, this override cannot fire.
                    if (c.V0 != 0)
                    {
                        c.V0 = ((int)c.S1 < 96) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((int)c.S1 < 96) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            memory.WriteU8(c.V1 + 142, (byte)c.V0);
                            c.S0 = 6;
                        }
                    }

                    c.V0 = 0x80070000;
                    c.V0 = memory.ReadU32((uint)(c.V0 - 15432));
                    c.V0 = memory.ReadU16(c.V0 + 44);
                    // func_801CA4BC runs only when the mode changes, so the fields it clears keep
                    // their values while the mode stays the same.
                    if (c.S0 != c.V0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801CA928;
                        func_801CA4BC(c, m);
                    }

                    c.A0 = 0x80070000;
                    c.A0 = memory.ReadU32((uint)(c.A0 - 15432));
                    c.V1 = memory.ReadU16(c.A0 + 44);
                    c.V0 = 7;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 5;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 1;
                            memory.WriteU16(c.A0 + 176, (ushort)c.V0);
                        }
                    }
                }
            }
        }

        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
