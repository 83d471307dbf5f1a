/*
 * Probes for collisions and provides small math helpers around a structure whose address is stored
 * in the word at 0x8006C26C (built as 0x80070000 - 0x3D94). The probing methods walk tables of
 * signed 16-bit offsets. They add the offsets onto that structure's halfwords at +2 and +6 and
 * pass each point to the function whose address is stored at 0x8003C6B8. That function fills a
 * stack buffer: the buffer's first word holds flag bits, and on some outcomes its halfword at
 * +0x18 is added to the structure's +6 field. The other methods scan a slot array, read a signed
 * halfword table at 0x801812E8, turn vector differences into byte angles through SoTN_main.ratan2,
 * and step a byte toward a target. Each method takes arguments in A0-A3 of the CpuContext, returns
 * in V0, and restores any S registers it saves on its own stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te1
{

    /// <summary>
    /// Reads (dx, dy) halfword pairs, four bytes per entry, from the table at A0. It probes up to
    /// four points, each offset from the previous one, starting at the +2 and +6 halfwords of the
    /// structure. It returns 1 after adding a probe's +0x18 halfword to +6 and zeroing +8 and +C.
    /// It returns 4 when a probe reports bit 2. Otherwise it sets bit 28 of +0x34 and returns 0. A
    /// negative word at +C skips every probe.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_UnkCollisionFunc3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 0x88-byte frame holds S0-S7 and RA at 0x60-0x80, the first probe result buffer at
        // +0x10 and a second buffer at +0x38.
        c.SP -= 0x88;
        mem.WriteU32(c.SP + 0x68, c.S2);
        // S2 becomes the table cursor and advances 2 bytes per halfword read, so each loop pass
        // consumes one (dx, dy) entry.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x80, c.RA);
        mem.WriteU32(c.SP + 0x7C, c.S7);
        mem.WriteU32(c.SP + 0x78, c.S6);
        mem.WriteU32(c.SP + 0x74, c.S5);
        mem.WriteU32(c.SP + 0x70, c.S4);
        mem.WriteU32(c.SP + 0x6C, c.S3);
        mem.WriteU32(c.SP + 0x64, c.S1);
        mem.WriteU32(c.SP + 0x60, c.S0);
        // Both setup calls run before any structure field is read, so the fields read below
        // reflect whatever state they leave.
        c.RA = 0x801C3B68;
        func_801C3A98(c, m);
        c.RA = 0x801C3B70;
        Dispatcher.Call(c, m, 0x801C3AC8);
        c.A1 = 0x80070000;
        // The structure pointer is re-read from 0x8006C26C wherever it is needed instead of being
        // kept in a register.
        c.A1 = mem.ReadU32(c.A1 - 0x3D94);
        c.V0 = mem.ReadU32(c.A1 + 0x0000000C);
        // A negative signed word at +C falls straight to the failure exit, which sets bit 28 of
        // +0x34 and returns 0.
        if ((int)c.V0 >= 0)
        {
            // S3 is the probe index (0-3) and S7 is the address of the word holding the probe
            // function (0x8003C6B8). S6 = 0xEFFFFFFF is the mask that clears bit 28 of +0x34.
            c.S3 = 0;
            c.S7 = 0x80040000;
            c.S7 -= 0x3948;
            c.S6 = 0xEFFF0000;
            c.S6 = c.S6 | 0x0000FFFF;
            // S4 and S5 accumulate the table offsets, so each entry is relative to the previous
            // probe point. Example: a start of (100, 200) with entries (0, 16) and (8, 0) probes
            // (100, 216) and then (108, 216).
            c.S4 = mem.ReadU16(c.A1 + 0x00000002);
            c.S5 = mem.ReadU16(c.A1 + 0x00000006);
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU16(c.S2 + 0x00000000);
                c.S2 = c.S2 + 0x00000002;
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.V0 = mem.ReadU16(c.S2 + 0x00000000);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                // Only the low 16 bits of the running sums count; S1 and S0 receive them
                // sign-extended as the probe coordinates.
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                // Probes (S1, S0) into the buffer at SP+0x10 with A3 = 0. The function address is
                // fetched from memory on every call.
                c.V0 = mem.ReadU32(c.S7 + 0x00000000);
                c.A1 = c.S0;
                c.RA = 0x801C3BF0;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = mem.ReadU32(c.SP + 0x10);
                // Bit 0x8000 of the result word picks the path. Both paths advance the cursor past
                // the entry's second halfword.
                c.V0 = c.A0 & 0x8000;
                if (c.V0 == 0)
                {
                    c.S2 = c.S2 + 0x00000002;
                }
                else
                {
                    c.S2 = c.S2 + 0x00000002;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0x00000001;
                    // With bit 0x8000 set, only probe index 1 takes the special branch. Other
                    // indices go on to test bits 0 and 2 as if 0x8000 were clear.
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 & 0x00000005;
                        goto block_19;
                    }
                    c.V0 = c.A0 & 0x00000005;
                    c.V0 = c.A0 & 0x00000001;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 + 0x00000001;
                        goto block_26;
                    }
                    c.V0 = c.S3 + 0x00000001;
                    c.A0 = c.S1;
                    // Second probe at (S1, S0 - 8) into the buffer at SP+0x38. Bit 0 set there
                    // moves on to the next table point.
                    c.A1 = c.S0 - 0x8;
                    c.A2 = c.SP + 0x0038;
                    c.V0 = mem.ReadU32(c.S7 + 0x00000000);
                    c.A3 = 0;
                    c.RA = 0x801C3C40;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x0038);
                    c.V0 = c.V0 & 0x00000001;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.S3 + 0x00000001;
                        goto block_26;
                    }
                    c.V0 = c.S3 + 0x00000001;
                    // Index-1 hit: +6 gains 4 plus the first buffer's halfword at +0x18 (SP+0x28).
                    // Then +8 and +C are zeroed, bit 28 of +0x34 is cleared, and 1 is returned.
                    // Example: +6 = 200 and a halfword of 5 give 209.
                    c.A1 = 0x80070000;
                    c.A1 = mem.ReadU32(c.A1 - 0x3D94);
                    c.A2 = mem.ReadU16(c.SP + 0x28);
                    c.A0 = mem.ReadU16(c.A1 + 0x00000006);
                    c.V1 = mem.ReadU32(c.A1 + 0x00000034);
                    c.V0 = 0x00000001;
                    mem.WriteU32(c.A1 + 0x00000008, 0);
                    mem.WriteU32(c.A1 + 0x0000000C, 0);
                    c.A0 = c.A0 + 0x00000004;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    mem.WriteU16(c.A1 + 0x00000006, (ushort)c.A0);
                    mem.WriteU32(c.A1 + 0x00000034, c.V1);
                    goto block_27;
                }
                // Reached only from the branch where bit 0x8000 is clear; block_19 needs V0 =
                // result & 5.
                c.V0 = c.A0 & 0x00000005;
            // With neither bit 0 nor bit 2 set, or at probe index 1, the loop goes on to the next
            // point.
            block_19:
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 + 0x00000001;
                }
                else
                {
                    c.V0 = c.S3 + 0x00000001;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0x00000001;
                    if (c.V0 == c.V1)
                    {
                        c.V0 = c.S3 + 0x00000001;
                    }
                    else
                    {
                        c.V0 = c.S3 + 0x00000001;
                        // Bit 2 set clears bit 28 of +0x34 and returns 4, leaving +6, +8 and +C
                        // unchanged.
                        c.V0 = c.A0 & 0x00000004;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x00000004;
                        }
                        else
                        {
                            c.V0 = 0x00000004;
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 - 0x3D94);
                            c.V1 = mem.ReadU32(c.A0 + 0x00000034);
                            c.V1 = c.V1 & c.S6;
                            mem.WriteU32(c.A0 + 0x00000034, c.V1);
                            goto block_27;
                        }
                        // With bit 0 set and bit 2 clear, the point is re-probed with its +6-axis
                        // coordinate minus 8. S4 and S5 are re-sign-extended here; they give the
                        // same values as S1 and S0.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A1 -= 0x8;
                        c.A2 = c.SP + 0x0038;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3948);
                        c.A3 = 0;
                        c.RA = 0x801C3D04;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x0038);
                        c.V0 = c.V0 & 0x00000001;
                        // Bit 0 set in this second probe moves on. Bit 0 clear applies the first
                        // buffer's +0x18 halfword.
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 + 0x00000001;
                        }
                        else
                        {
                            c.V0 = c.S3 + 0x00000001;
                            // Same update as the index-1 hit but without the extra 4 on +6;
                            // returns 1.
                            c.A1 = 0x80070000;
                            c.A1 = mem.ReadU32(c.A1 - 0x3D94);
                            c.A2 = mem.ReadU16(c.SP + 0x28);
                            c.V1 = mem.ReadU16(c.A1 + 0x00000006);
                            c.A0 = mem.ReadU32(c.A1 + 0x00000034);
                            c.V0 = 0x00000001;
                            mem.WriteU32(c.A1 + 0x00000008, 0);
                            mem.WriteU32(c.A1 + 0x0000000C, 0);
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            mem.WriteU16(c.A1 + 0x00000006, (ushort)c.V1);
                            mem.WriteU32(c.A1 + 0x00000034, c.A0);
                            goto block_27;
                        }
                    }
                }
            // Every path reaching here has V0 = S3 + 1. The loop stops once the index reaches 4,
            // so at most four table entries are consumed.
            block_26:
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)0x00000004 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // Reached after four unresolved probes or a negative +C: sets bit 28 of +0x34 and returns
        // 0.
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.V0 = 0;
        c.A0 = mem.ReadU32(c.V1 + 0x00000034);
        c.A1 = 0x10000000;
        c.A0 = c.A0 | c.A1;
        mem.WriteU32(c.V1 + 0x00000034, c.A0);
    // Shared exit: restores S0-S7 and RA and releases the 0x88-byte frame; V0 carries the result.
    block_27:
        c.RA = mem.ReadU32(c.SP + 0x80);
        c.S7 = mem.ReadU32(c.SP + 0x7C);
        c.S6 = mem.ReadU32(c.SP + 0x78);
        c.S5 = mem.ReadU32(c.SP + 0x74);
        c.S4 = mem.ReadU32(c.SP + 0x70);
        c.S3 = mem.ReadU32(c.SP + 0x6C);
        c.S2 = mem.ReadU32(c.SP + 0x68);
        c.S1 = mem.ReadU32(c.SP + 0x64);
        c.S0 = mem.ReadU32(c.SP + 0x60);
        c.SP += 0x88;
        return;
    }

    /// <summary>
    /// Probes four points from the offset table at A0, building coordinates as
    /// TE1_UnkCollisionFunc3 does, and keeps all four 0x24-byte results on the stack. It then
    /// applies the first result that has bit 0 set. That result's +0x18 halfword is added to +6,
    /// with 4 more when the result is at index 1. It then zeroes +C, and also +8 when the low 16
    /// bits of A1 are non-zero. Returns 1 when a result is applied, otherwise 0. A negative +C
    /// returns 0 without probing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C3DB0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 0xE8-byte frame holds four result buffers at 0x10, 0x34, 0x58 and 0x7C, followed by
        // the saved registers from 0xC8.
        c.SP -= 0xE8;
        mem.WriteU32(c.SP + 0xD0, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0xDC, c.S5);
        // S5 keeps the caller's A1 until the final update, where only its low 16 bits are tested.
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0xE0, c.RA);
        mem.WriteU32(c.SP + 0xD8, c.S4);
        mem.WriteU32(c.SP + 0xD4, c.S3);
        mem.WriteU32(c.SP + 0xCC, c.S1);
        mem.WriteU32(c.SP + 0xC8, c.S0);
        c.RA = 0x801C3DDC;
        func_801C3A98(c, m);
        c.RA = 0x801C3DE4;
        Dispatcher.Call(c, m, 0x801C3AC8);
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 0x3D94);
        c.V0 = mem.ReadU32(c.A1 + 0x0000000C);
        if ((int)c.V0 < 0)
        {
            c.S1 = c.SP + 0x10;
        }
        else
        {
            // S0 is the probe index, and S4 and S3 accumulate the offsets onto the +2 and +6
            // halfwords.
            c.S1 = c.SP + 0x10;
            c.S0 = 0;
            c.S4 = mem.ReadU16(c.A1 + 0x00000002);
            c.S3 = mem.ReadU16(c.A1 + 0x00000006);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU16(c.S2 + 0x00000000);
                c.S2 = c.S2 + 0x00000002;
                c.A1 = mem.ReadU16(c.S2 + 0x00000000);
                c.S2 = c.S2 + 0x00000002;
                // Each probe writes to its own buffer; S1 steps by 0x24 after every probe except
                // the last.
                c.A2 = c.S1;
                c.A3 = 0;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3948);
                c.A0 = c.S4 + c.A0;
                c.S4 = c.A0;
                c.A1 = c.S3 + c.A1;
                c.S3 = c.A1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C3E50;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S0 + 0x00000001;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)0x00000004 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 0x0024;
            }
            c.S1 = c.S1 + 0x0024;
            // A0 starts as a flag set to 1, and A1 holds the constant 1 that this scan compares
            // indices against.
            c.A0 = 0x00000001;
            c.S0 = 0;
            c.S1 = c.SP + 0x10;
            c.A1 = 0x00000001;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU32(c.S1 + 0x00000000);
                // Bit 0x8000 at index 0 or 1 (index >> 1 == 0) leaves the scan early; at index 2
                // or 3 the scan continues.
                c.V0 = c.V1 & 0x00008000;
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 << 16;
                }
                else
                {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 17);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 + 0x00000001;
                        goto block_25;
                    }
                    c.V0 = c.S0 + 0x00000001;
                    goto block_12;
                }
                // Bit 0 set at index 1 leaves the scan only if the A0 flag has been cleared. Bit 0
                // clear at any index other than 1 clears that flag.
                c.V0 = c.V1 & 0x00000001;
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 << 16;
                }
                else
                {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.A1)
                    {
                        c.V0 = c.S0 + 0x00000001;
                        goto block_12;
                    }
                    c.V0 = c.S0 + 0x00000001;
                    c.V0 = c.A0 & 0x0000FFFF;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.S0 + 0x00000001;
                        goto block_12;
                    }
                    c.V0 = c.S0 + 0x00000001;
                    c.S0 = 0;
                    goto block_6;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == c.A1)
                {
                    c.V0 = c.S0 + 0x00000001;
                }
                else
                {
                    c.V0 = c.S0 + 0x00000001;
                    c.A0 = 0;
                }
            block_12:
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)0x00000004 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 0x0024;
            }
            c.S1 = c.S1 + 0x0024;
        block_25:
            c.S0 = 0;
        // The final search walks the buffers from index 0 and stops at the first whose word has
        // bit 0 set.
        block_6:
            c.A2 = c.SP + 0x0010;
            c.A3 = 0x00000001;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3D94);
            c.A1 = c.S5 & 0x0000FFFF;
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> 16);
                // The buffer address is SP+0x10 + index * 36, computed as ((i << 3) + i) << 2.
                // Example: index 2 gives 72, the buffer at SP+0x58.
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S1 = c.A2 + c.V0;
                c.V0 = mem.ReadU32(c.S1 + 0x00000000);
                c.V0 = c.V0 & 0x00000001;
                if (c.V0 != 0)
                {
                    // Index 1 first adds 4 to +6. The field is then re-read, so the buffer's +0x18
                    // halfword adds on top. Example: +6 = 200 with a halfword of 6 gives 210.
                    if (c.V1 == c.A3)
                    {
                        c.V0 = mem.ReadU16(c.A0 + 0x00000006);
                        c.V0 = c.V0 + 0x00000004;
                        mem.WriteU16(c.A0 + 0x00000006, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.A0 + 0x00000006);
                    c.V1 = mem.ReadU16(c.S1 + 0x00000018);
                    mem.WriteU32(c.A0 + 0x0000000C, 0);
                    c.V0 = c.V0 + c.V1;
                    // +C is zeroed either way; +8 is zeroed as well only when the low half of the
                    // caller's A1 is non-zero.
                    if (c.A1 == 0)
                    {
                        mem.WriteU16(c.A0 + 0x00000006, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.A0 + 0x00000006, (ushort)c.V0);
                        mem.WriteU32(c.A0 + 0x00000008, 0);
                    }
                    c.V0 = 0x00000001;
                    goto block_27;
                }
                // If none of the four buffers has bit 0 set, the structure is left unchanged and 0
                // is returned.
                c.V0 = c.S0 + 0x00000001;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)0x00000004 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = 0;
    // Shared exit: restores S0-S5 and RA and releases the 0xE8-byte frame.
    block_27:
        c.RA = mem.ReadU32(c.SP + 0xE0);
        c.S5 = mem.ReadU32(c.SP + 0xDC);
        c.S4 = mem.ReadU32(c.SP + 0xD8);
        c.S3 = mem.ReadU32(c.SP + 0xD4);
        c.S2 = mem.ReadU32(c.SP + 0xD0);
        c.S1 = mem.ReadU32(c.SP + 0xCC);
        c.S0 = mem.ReadU32(c.SP + 0xC8);
        c.SP += 0xE8;
        return;
    }

    /// <summary>
    /// Steps the structure first: +0 gains the word at +8 and +6 gains 3. It then probes the +2 and
    /// new +6 values offset by table entries 0 and 1 at A0. A miss (bit 0 clear) returns 0. A hit
    /// adds the buffer's +0x18 halfword to +6 and returns 1 when +8 is zero. Otherwise two more
    /// probes, offset by entries 2 and 3, choose among the returns 1, 0x61, 0x80 and 0xFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x48;
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 0x0010;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.A3 = 0;
        mem.WriteU32(c.SP + 0x44, c.RA);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.V0 = mem.ReadU32(c.V1 + 0x00000000);
        c.A0 = mem.ReadU32(c.V1 + 0x00000008);
        c.T0 = mem.ReadU16(c.V1 + 0x00000006);
        // This +0 step happens before any probe, so the 0x80 and 0xFF exits subtract +8 again to
        // cancel it.
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 0x00000003;
        mem.WriteU32(c.V1 + 0x00000000, c.V0);
        mem.WriteU16(c.V1 + 0x00000006, (ushort)c.T0);
        c.V1 = mem.ReadU16(c.V1 + 0x00000002);
        c.V0 = mem.ReadU16(c.S0 + 0x00000000);
        c.S0 = c.S0 + 0x00000002;
        // S1 is the first probe's +2-axis coordinate. S2 is its +6-axis coordinate (+6 + 3 + entry
        // 1), taken before the hit adjustment, so later probes use the unadjusted value.
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = mem.ReadU16(c.S0 + 0x00000000);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3948);
        c.S2 = c.T0;
        c.RA = 0x801C4040;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x00000001;
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 0x00000002;
        }
        else
        {
            c.S0 = c.S0 + 0x00000002;
            c.V0 = 0;
            goto block_10;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.A0 = mem.ReadU16(c.SP + 0x28);
        c.V1 = mem.ReadU16(c.V0 + 0x00000006);
        c.A1 = mem.ReadU32(c.V0 + 0x00000008);
        // Hit: +6 gains the buffer's halfword at +0x18 (SP+0x28). A zero +8 ends the method here
        // with 1.
        c.V1 = c.V1 + c.A0;
        if (c.A1 == 0)
        {
            mem.WriteU16(c.V0 + 0x00000006, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.V0 + 0x00000006, (ushort)c.V1);
            // A negative +8 subtracts entry 2 from S1; otherwise entry 2 is added. Example: S1 =
            // 100 with entry 2 = 12 gives 88 or 112.
            if ((int)c.A1 < 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 0x00000000);
                c.S0 = c.S0 + 0x00000002;
                c.V0 = c.S1 - c.V0;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 0x00000000);
                c.S0 = c.S0 + 0x00000002;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 0x0010;
            c.V0 = mem.ReadU16(c.S0 + 0x00000000);
            c.A3 = 0;
            // S0 = S2 + entry 3. The next probe uses S0 - 7 and the one after it uses S0 + 8, both
            // at the shifted S1.
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 0x7;
            c.S2 = 0x80040000;
            c.S2 -= 0x3948;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2 + 0x00000000);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C40DC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x00000001;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 0x00008002;
            }
            else
            {
                // With bit 0 set, result & 0x8002 equal to 2 (bit 1 set, 0x8000 clear) undoes the
                // +0 step, zeroes +8 and returns 0xFF. Any other bit combination returns 0x61.
                c.V1 = c.V1 & 0x00008002;
                c.V0 = 0x00000002;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x00000061;
                    goto block_10;
                }
                c.V0 = 0x00000061;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3D94);
                c.A0 = mem.ReadU32(c.V1 + 0x00000000);
                c.A1 = mem.ReadU32(c.V1 + 0x00000008);
                c.V0 = 0x000000FF;
                goto block_19;
            }
            c.A0 = c.S1;
            c.A1 = c.S0 + 0x00000008;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 0x0010;
            c.V0 = mem.ReadU32(c.S2 + 0x00000000);
            c.A3 = 0;
            c.RA = 0x801C413C;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x00000001;
            // Third probe at S0 + 8. Bit 0 set returns 1 when 0x8000 is clear and 0x61 when it is
            // set. Bit 0 clear falls through to the 0x80 exit.
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 0x00008000;
            }
            else
            {
                c.V1 = c.V1 & 0x00008000;
                if (c.V1 == 0)
                {
                    c.V0 = 0x00000001;
                    goto block_10;
                }
                c.V0 = 0x00000001;
                c.V0 = 0x00000061;
                goto block_10;
            }
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3D94);
            c.A0 = mem.ReadU32(c.V1 + 0x00000000);
            c.A1 = mem.ReadU32(c.V1 + 0x00000008);
            c.V0 = 0x00000080;
        // A0 and A1 were read before +8 is zeroed, so +0 loses the same +8 it gained on entry.
        block_19:
            mem.WriteU32(c.V1 + 0x00000008, 0);
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1 + 0x00000000, c.A0);
            goto block_10;
        }
        // Reached only from a first-probe hit with +8 equal to zero.
        c.V0 = 0x00000001;
    block_10:
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x48;
        return;
    }

    /// <summary>
    /// Scans 0xBC-byte slots from A0 up to, but not including, the address in A1, using an unsigned
    /// compare. The first slot whose halfword at +0x26 is zero is passed in A0 to TE1_DestroyEntity
    /// and then returned in V0. The end check runs before the first read, so A0 &gt;= A1 reads
    /// nothing and returns 0, as does a scan that finds no zero field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_AllocEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 0x14, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 0x14, c.RA);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x00000026);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C41D8;
                    TE1_DestroyEntity(c, m);
                    c.V0 = c.S0;
                    goto block_8;
                }
                // Example: from 0x80100000 the slots tested are 0x80100000, 0x801000BC, 0x80100178
                // and onward while each start address is below A1.
                c.S0 = c.S0 + 0xBC;
                c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.V0 = 0;
    block_8:
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// Returns the signed halfword at 0x801812E8 + 2 * (A0 &amp; 0xFF) multiplied by the
    /// sign-extended low 16 bits of A1. The full 64-bit product goes to HI:LO and its low 32 bits
    /// to V0. Example: an entry of -100 with A1 = 0x10010 (low half 16) gives -1600.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4208(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = c.A0 & 0x000000ff;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)mem.ReadU16(c.At + 0x12E8);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        long temp_lo = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)temp_lo;
        c.HI = (uint)(temp_lo >> 32);
        c.V0 = c.LO;
    }

    /// <summary>
    /// Performs the same lookup as func_801C4208 without the multiply. Only the low byte of A0 is
    /// used, so 256 entries are reachable.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4234(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = c.A0 & 0x000000ff;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)mem.ReadU16(c.At + 0x12E8);
    }

    /// <summary>
    /// Stores table[A0 &amp; 0xFF] * A1 in +8 of the structure at 0x8006C26C and table[(A0 - 0x40)
    /// &amp; 0xFF] * A1 in +C. A1 is sign-extended from 16 bits and func_801C4208 does the lookup
    /// and multiply. Example: A0 = 0x20 uses entries 0x20 and 0xE0, since 0x20 - 0x40 wraps to 0xE0
    /// in the low byte. The structure pointer is reloaded after each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 0x000000ff;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        mem.WriteU32(c.SP + 0x18, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801C4278;
        func_801C4208(c, m);
        c.S0 = c.S0 - 0x40;
        c.A0 = c.S0 & 0x000000ff;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.A1 = c.S1;
        mem.WriteU32(c.V1 + 0x00000008, c.V0);
        c.RA = 0x801C4294;
        func_801C4208(c, m);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        mem.WriteU32(c.V1 + 0x0000000C, c.V0);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// Swaps the two sign-extended 16-bit arguments so SoTN_main.ratan2 receives (A1, A0). The
    /// result is shifted right arithmetically by 4, has 0x40 added, and is cut to its low byte.
    /// Example: a ratan2 result of 0x400 gives 0x40 + 0x40 = 0x80, and -0x400 gives -0x40 + 0x40 =
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_Ratan2Shifted(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C42D8;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 0x40;
        c.V0 = c.V0 & 0x000000ff;
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Computes dx = A1.+2 - A0.+2 and dy = A1.+6 - A0.+6, each truncated to a signed 16-bit value.
    /// It returns the byte from TE1_Ratan2Shifted(dx, dy), so the vector runs from the A0 structure
    /// to the A1 structure.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = mem.ReadU16(c.A1 + 0x00000002);
        c.A2 = mem.ReadU16(c.A0 + 0x00000002);
        c.A1 = mem.ReadU16(c.A1 + 0x00000006);
        c.V1 = mem.ReadU16(c.A0 + 0x00000006);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C4328;
        TE1_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 0x000000ff;
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Uses the point (A0, A1) as the target and the +2/+6 halfwords of the structure at 0x8006C26C
    /// as the origin. dx = A0 - +2 and dy = A1 - +6, both sign-extended from 16 bits, go to
    /// TE1_Ratan2Shifted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V1 = mem.ReadU16(c.V0 + 0x00000002);
        c.V0 = mem.ReadU16(c.V0 + 0x00000006);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C4370;
        TE1_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 0x000000ff;
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Moves byte A1 toward byte A2 by at most A0 and returns the new byte, using 8-bit wraparound
    /// so it takes the shorter way. The signed low byte of A2 - A1 picks the direction, and a
    /// difference of exactly 0x80 steps down. When A0 &amp; 0xFF is not less than the distance, the
    /// result is A2 &amp; 0xFF. Example: A1 = 0xF0, A2 = 0x10 and A0 = 8 give a distance of 0x20
    /// and a result of 0xF8; with A0 = 0x20 the result is 0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_AdjustValueWithinThreshold(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0u - c.A2;
            goto block_3;
        }
        c.V0 = c.A1;
    block_3:
        c.V1 = c.V0 & 0x000000ff;
        c.V0 = c.A0 & 0x000000ff;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A1 << 24;
        }
        else
        {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0x000000ff;
            return;
        }
        c.V0 = c.T0 & 0x000000ff;
    }
}
