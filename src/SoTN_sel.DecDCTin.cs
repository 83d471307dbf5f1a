/*
 * Implements a set of routines that run against a CPU register context and emulated memory. Each
 * routine with a frame saves RA, plus S0 and S1 where it uses them, calls onward and then
 * restores. The DecDCT* entry points set or clear flag bits in a caller's word, forward to
 * MDEC_in, MDEC_out_sync or dispatched addresses, or register DMA callbacks. MDEC_in and MDEC_out
 * first wait through their sync step and then write a group of words reached through pointers
 * stored in a table at 0x801963FC–0x80196434. The sync routines spin on a status bit with a
 * countdown and call timeout when it expires; timeout prints state and then writes the same reset
 * sequence MDEC_reset uses.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ImGuiNET;
using static ZalriVel.Runtime.Interrupts;


namespace Recompiled;

public static partial class SoTN_sel
{
    /// <summary>
    /// Bit 0 of A1 clear sets bit 27 (0x08000000) of the word at A0, and set clears it. Bit 1 of A1
    /// set sets bit 25 (0x02000000), and clear clears it. MDEC_in then gets A0 unchanged and the
    /// 16-bit value at A0 as A1. Example: A1=2 on a zero word stores 0x0A000000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCTin(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 24-byte frame holds only the saved RA at SP+0x10; the wrappers below use the same
        // layout and restore order.
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        c.V0 = c.A1 & 1;
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = 0x08000000;
            c.V0 = c.V0 | c.V1;
        }
        else
        {
            // 0xF7FF0000 | 0xFFFF builds the mask 0xF7FFFFFF, which clears only bit 27.
            c.V1 = 0xF7FF0000;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 | 0xFFFF;
            c.V0 = c.V0 & c.V1;
        }
        // The first update is stored before the second read, so the bit-25 step works on the word
        // that already has the bit-27 result.
        mem.WriteU32(c.A0, c.V0);
        c.V0 = c.A1 & 2;
        c.V1 = 0x02000000;
        if (c.V0 == 0)
        {
            // The mask 0xFDFFFFFF clears only bit 25; V1 was preloaded with 0x02000000 for the set
            // branch.
            c.V1 = 0xFDFF0000;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 | 0xFFFF;
            c.V0 = c.V0 & c.V1;
        }
        else
        {
            c.V0 = mem.ReadU32(c.A0);
            c.V0 = c.V0 | c.V1;
        }
        mem.WriteU32(c.A0, c.V0);
        c.A1 = mem.ReadU16(c.A0);
        // RA is loaded before the call because the callee saves it into its own frame and restores
        // it; the caller's RA is recovered afterwards from SP+0x10.
        c.RA = 0x801BA638;
        MDEC_in(c, m);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Reaches 0x801BA880 through Dispatcher rather than by a direct call, with the argument
    /// registers passed on untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCTout(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        c.RA = 0x801BA658;//Par for Call
        Dispatcher.Call(c, m, 0x801BA880);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Dispatches to 0x801BA910, the same target MDEC_in calls before it writes anything, leaving
    /// A0–A3 as given.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCTinSync(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        c.RA = 0x801BA678u;//Par for Call
        Dispatcher.Call(c, m, 0x801BA910);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// The result MDEC_out_sync leaves in V0 (0, or 0xFFFFFFFF after a timeout) comes back
    /// unchanged, because restoring RA and SP touches no other register.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCToutSync(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        c.RA = 0x801BA698u;//Par for Call
        MDEC_out_sync(c, m);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Shifts the caller's A0 into A1 and puts a selector in A0 for SoTN_main.DMACallback;
    /// DecDCToutCallback differs only in the selector value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCTinCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        c.A1 = c.A0;
        c.A0 = 0x00000000; //Note 0 here is for in
        c.RA = 0x801BA6BC;//Par for Call
        SoTN_main.DMACallback(c, m);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecDCToutCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        c.A1 = c.A0;
        c.A0 = 0x00000001; //Note 1 here is for out
        c.RA = 0x801BA6E0; //Par for Call   
        SoTN_main.DMACallback(c, m);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Chooses by A0. A value of 0 runs the register writes and then two MDEC_in calls, and 1 runs
    /// only the register writes. Any other value calls printf with the string at 0x801ABF9C and the
    /// mode still in A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MDEC_reset(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A1 = c.A0;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.RA);
        if (c.A1 == 0x00000000) //is m=0
        {
            // Writes 0x80000000 through the pointer held at 0x80196430, zero through the pointers
            // at 0x80196404 and 0x80196410, then 0x60000000 through the 0x80196430 pointer again.
            // Each pointer is reloaded from the table before it is used.
            c.V1 = 0x80190000;
            c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6430u)));
            c.V0 = 0x80000000;
            mem.WriteU32(c.V1, c.V0);
            c.V0 = 0x80190000;
            c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6404u)));
            // A0 = 0x801962F4 and A1 = 32 are set up between the stores, so the first MDEC_in
            // receives them; A1 no longer holds the mode by then.
            c.A0 = 0x80190000;
            c.A0 = c.A0 + 0x62F4;
            mem.WriteU32(c.V0, 0);
            c.V0 = 0x80190000;
            c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
            c.A1 = 32;
            mem.WriteU32(c.V0, 0);
            c.V1 = 0x80190000;
            c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6430u)));
            c.V0 = 0x60000000;
            mem.WriteU32(c.V1, c.V0);
            c.RA = 0x801BA760;
            MDEC_in(c, m);
            // The second block at 0x80196378 lies 0x84 bytes after the first; both pass 32, which
            // MDEC_in encodes as 0x00010020.
            c.A0 = 0x80190000;
            c.A0 = c.A0 + 0x6378;
            c.A1 = 32;
            c.RA = 0x801BA770;
            MDEC_in(c, m);
        }
        else
        {
            c.V0 = 0x00000001;
            // This is MDEC_reset case 1
            if (c.A1 == c.V0) //is m=1
            {
                c.V0 = 0x80000000;
                c.V1 = 0x80190000;
                c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6430u)));
                mem.WriteU32(c.V1, c.V0);
                c.V0 = 0x80190000;
                c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6404u)));
                mem.WriteU32(c.V0, 0);
                c.V0 = 0x80190000;
                c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
                mem.WriteU32(c.V0, 0);
                c.V0 = 0x80190000;
                c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
                c.V1 = 0x80190000;
                c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6430u)));
                c.V0 = mem.ReadU32(c.V0);
                c.V0 = 0x60000000;
                mem.WriteU32(c.V1, c.V0);
            }
            else
            {
                c.V0 = 0x80000000;
                c.A0 = 0x801B0000;
                c.A0 = c.A0 - 0x4064;
                c.RA = 0x801BA7DC;
                SoTN_main.printf(c, m);
            }
        }
        c.RA = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Takes an address in A0 and a count in A1, and first waits through the dispatched call at
    /// 0x801BA910. It then ORs 0x88 into the word behind the 0x80196434 pointer and stores A0+4
    /// behind 0x801963FC. Next it stores the encoded count behind 0x80196400 and copies the first
    /// word at A0 behind 0x8019642C. Finally it writes 0x01000201 behind 0x80196404.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MDEC_in(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        // S0 and S1 are spilled before they are reused to keep A1 and A0 across the dispatched
        // call, and they are restored in the epilogue.
        mem.WriteU32((c.SP + (ulong)(0x14u)), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.S0);
        mem.WriteU32((c.SP + (ulong)(0x18u)), c.RA);
        c.S0 = c.A1;
        c.RA = 0x801BA808;
        Dispatcher.Call(c, m, 0x801BA910);
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6434u)));
        // Shifting right and then left drops the low 5 bits of the count. Example: A1=100 gives
        // 3<<16 | 0x20 = 0x00030020, and any A1 below 32 gives 0x00000020.
        c.S0 = c.S0 >> 5;
        c.V0 = mem.ReadU32(c.V1);
        c.S0 = c.S0 << 16;
        c.V0 = c.V0 | 0x88;
        mem.WriteU32(c.V1, c.V0);
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x63FCu)));
        // The pointer stored here starts one word past A0, because the first word at A0 is sent
        // separately below.
        c.V0 = c.S1 + 4;
        mem.WriteU32(c.V1, c.V0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6400u)));
        c.S0 = c.S0 | 0x20;
        mem.WriteU32(c.V0, c.S0);
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x642Cu)));
        c.V0 = mem.ReadU32(c.S1);
        // 0x01000000 | 0x201 = 0x01000201 is written last, only after the address, count and first
        // word are in place.
        c.A0 = 0x01000000;
        mem.WriteU32(c.V1, c.V0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6404u)));
        c.A0 = c.A0 | 0x201;
        mem.WriteU32(c.V0, c.A0);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x18u)));
        c.S1 = mem.ReadU32((c.SP + (ulong)(0x14u)));
        c.S0 = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Takes an address in A0 and a count in A1, and waits with MDEC_out_sync first. It then ORs
    /// 0x88 into the word behind the 0x80196434 pointer. The address goes behind 0x80196408, and
    /// the count, encoded as in MDEC_in, goes behind 0x8019640C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MDEC_out(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + (ulong)(0x14u)), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.S0);
        mem.WriteU32((c.SP + (ulong)(0x18u)), c.RA);
        c.S0 = c.A1;
        c.RA = 0x801BA89C;
        MDEC_out_sync(c, m);
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6434u)));
        c.V0 = mem.ReadU32(c.V1);
        c.S0 = c.S0 >> 5;
        c.V0 = c.V0 | 0x88;
        mem.WriteU32(c.V1, c.V0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
        c.S0 = c.S0 << 16;
        // The 0x80196410 word is zeroed before the address and count are written, and set to
        // 0x01000200 only after them.
        mem.WriteU32(c.V0, 0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6408u)));
        c.S0 = c.S0 | 0x20;
        mem.WriteU32(c.V0, c.S1);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x640Cu)));
        c.V1 = 0x01000000;
        mem.WriteU32(c.V0, c.S0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
        c.V1 = c.V1 | 0x200;
        mem.WriteU32(c.V0, c.V1);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x18u)));
        c.S1 = mem.ReadU32((c.SP + (ulong)(0x14u)));
        c.S0 = mem.ReadU32((c.SP + (ulong)(0x10u)));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Returns at once with V0=0 when bit 29 of the word behind the 0x80196430 pointer is clear.
    /// Otherwise it spins until the bit clears and returns 0. If the countdown runs out first, it
    /// calls timeout with the string at 0x801ABFB8 and returns 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MDEC_in_sync(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6430u)));
        c.V0 = 0x00100000;
        mem.WriteU32((c.SP + (ulong)(0x18u)), c.RA);
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.V0);
        c.V0 = mem.ReadU32(c.V1);
        c.V1 = 0x20000000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 0;
            c.A0 = uint.MaxValue;
            while (true)
            {
                // Interrupts get a chance to run on every pass, and the status word is reread from
                // memory each time rather than kept in a register.
                Interrupts.Poll(c, m);
                // The counter lives at SP+0x10 and starts at 0x100000. Since it is decremented
                // before the test against 0xFFFFFFFF, the bit is checked 0x100000 times and the
                // wrap on the next pass triggers timeout.
                c.V0 = mem.ReadU32((c.SP + (ulong)(0x10u)));
                c.V0 = c.V0 - 1;
                mem.WriteU32((c.SP + (ulong)(0x10u)), c.V0);
                c.V0 = mem.ReadU32((c.SP + (ulong)(0x10u)));
                if (c.V0 == c.A0)
                {
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x4048;
                    c.RA = 0x801BA970;
                    timeout(c, m);
                    c.V0 = uint.MaxValue;
                    break;
                }
                c.V0 = 0x80190000;
                c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6430u)));
                c.V0 = mem.ReadU32(c.V0);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                    break;
                c.V0 = 0;
            }
        }
        c.RA = mem.ReadU32((c.SP + (ulong)(0x18u)));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Works the same way as MDEC_in_sync, but it tests bit 24 (0x01000000) of the word behind the
    /// 0x80196410 pointer and passes the string at 0x801ABFC8 to timeout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MDEC_out_sync(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6410u)));
        c.V0 = 0x00100000;
        mem.WriteU32((c.SP + (ulong)(0x18u)), c.RA);
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.V0);
        c.V0 = mem.ReadU32(c.V1);
        c.V1 = 0x01000000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 0;
            c.A0 = uint.MaxValue;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32((c.SP + (ulong)(0x10u)));
                c.V0 = c.V0 - 1;
                mem.WriteU32((c.SP + (ulong)(0x10u)), c.V0);
                c.V0 = mem.ReadU32((c.SP + (ulong)(0x10u)));
                if (c.V0 == c.A0)
                {
                    c.A0 = 0x801B0000;
                    c.A0 = c.A0 - 0x4038;
                    c.RA = 0x801BAA08;
                    timeout(c, m);
                    c.V0 = uint.MaxValue;
                    break;
                }
                c.V0 = 0x80190000;
                c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
                c.V0 = mem.ReadU32(c.V0);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                    break;
                c.V0 = 0;
            }
        }
        c.RA = mem.ReadU32((c.SP + (ulong)(0x18u)));
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Prints three lines with printf and then writes the same reset sequence as MDEC_reset. The
    /// first line uses the string at 0x801AC038 with the caller's A0 as its argument. The second,
    /// at 0x801ABFD8, shows bit 24 of the 0x80196404 and 0x80196410 words and the words behind
    /// 0x801963FC and 0x80196408. The third, at 0x801AC000, shows single bits of the 0x80196430
    /// word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void timeout(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40;
        c.A1 = c.A0;
        c.A0 = 0x801B0000;
        c.A0 = c.A0 - 0x3FC8;
        // The 40-byte frame keeps printf stack arguments at 0x10–0x1C, S0 at 0x20 and RA at 0x24.
        mem.WriteU32((c.SP + (ulong)(0x24u)), c.RA);
        mem.WriteU32((c.SP + (ulong)(0x20u)), c.S0);
        c.RA = 0x801BAA5C;
        SoTN_main.printf(c, m);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 - 0x4028;
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6430u)));
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6404u)));
        // S0 keeps the 0x80196430 word across the second printf, so the third line reports the
        // value read before that call.
        c.S0 = mem.ReadU32(c.V0);
        c.A1 = mem.ReadU32(c.V1);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x63FCu)));
        c.A1 = c.A1 >> 24;
        c.A2 = mem.ReadU32(c.V0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6408u)));
        c.A1 = c.A1 & 1;
        c.V0 = mem.ReadU32(c.V0);
        c.A2 = c.A2 >> 24;
        // The fifth printf argument, the word behind 0x80196408, goes on the stack at SP+0x10
        // because only A1–A3 carry arguments in registers.
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.V0);
        c.A3 = mem.ReadU32(c.V1);
        c.A2 = c.A2 & 1;
        c.RA = 0x801BAAB8;
        SoTN_main.printf(c, m);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 - 0x4000;
        // ~S0 >> 31 yields bit 31 inverted. Bits 30, 29, 28, 27, 25 and 23 are each reduced to 0
        // or 1, and the last four go to SP+0x10–0x1C. Example: S0=0x80000000 gives A1=0 and every
        // other value 0.
        c.A1 = ~(0u | c.S0);
        c.A1 = c.A1 >> 31;
        c.A2 = c.S0 >> 30;
        c.A2 = c.A2 & 1;
        c.A3 = c.S0 >> 29;
        c.A3 = c.A3 & 1;
        c.V0 = c.S0 >> 28;
        c.V0 = c.V0 & 1;
        mem.WriteU32((c.SP + (ulong)(0x10u)), c.V0);
        c.V0 = c.S0 >> 27;
        c.V0 = c.V0 & 1;
        mem.WriteU32((c.SP + (ulong)(0x14u)), c.V0);
        c.V0 = c.S0 >> 25;
        c.V0 = c.V0 & 1;
        c.S0 = c.S0 >> 23;
        c.S0 = c.S0 & 1;
        mem.WriteU32((c.SP + (ulong)(0x18u)), c.V0);
        mem.WriteU32((c.SP + (ulong)(0x1Cu)), c.S0);
        c.RA = 0x801BAB0C;
        SoTN_main.printf(c, m);
        // The reset writes come after the printing, so the printed values show the state as it was
        // when the wait gave up.
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6430u)));
        c.V0 = 0x80000000;
        mem.WriteU32(c.V1, c.V0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6404u)));
        mem.WriteU32(c.V0, 0);
        c.V0 = 0x80190000;
        c.V0 = mem.ReadU32((c.V0 + (ulong)(0x6410u)));
        mem.WriteU32(c.V0, 0);
        c.V0 = 0;
        c.V1 = 0x80190000;
        c.V1 = mem.ReadU32((c.V1 + (ulong)(0x6410u)));
        c.A0 = 0x80190000;
        c.A0 = mem.ReadU32((c.A0 + (ulong)(0x6430u)));
        c.V1 = mem.ReadU32(c.V1);
        c.V1 = 0x60000000;
        mem.WriteU32(c.A0, c.V1);
        c.RA = mem.ReadU32((c.SP + (ulong)(0x24u)));
        c.S0 = mem.ReadU32((c.SP + (ulong)(0x20u)));
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// A leaf with no frame that returns in V0 the previous word at 0x801BAB70. It replaces that
    /// word with 0x00FFFFFF when A0−1 is not positive as a signed value, such as A0=0 or A0=1, and
    /// otherwise with A0 &lt;&lt; 1. Example: A0=5 stores 10, and A0=0 gives −1 and stores
    /// 0x00FFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BAB70(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.T0 = 0x801C0000;
        c.T0 = c.T0 - 0x5490;
        c.At = c.A0 - 1;
        c.V0 = mem.ReadU32(c.T0);
        if ((int)c.At <= 0)
        {
            c.At = 0x00FF0000;
            c.At = c.At | 0xFFFF;
        }
        else
        {
            c.At = c.A0 << 1;
        }
        mem.WriteU32(c.T0, c.At);
        return;
    }
}
