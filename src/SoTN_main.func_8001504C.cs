/*
 * Runs low-level routines on an emulated register set (CpuContext) and memory (PSMemory), with
 * each step matching the machine instruction named in its comment. Many methods are short stubs:
 * they load a table selector into T2 and an entry number into T1, then pass control to
 * Dispatcher.Call. The callback wrappers instead read a function pointer from a table whose
 * address is stored at 0x8002D340 and dispatch through it. The pad routines share one status word
 * at 0x8003925C: PadInit fills it with all ones and passes its address to PAD_init, and PadRead
 * returns its complement. Some bodies run inside a caller's stack frame and take their state from
 * registers and stack slots, so callers must set A0, V1, SP and the saved slots as each method
 * expects.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;
using Recompiled.Translation;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_main
{
    /// <summary>
    /// Clears one word in each of a run of 76-byte records starting at 0x80037F54 plus V1. It then
    /// writes a fixed set of values through the pointers kept at 0x8002C28C, 0x8002C29C, 0x8002C280
    /// and 0x8002C27C, and installs S0 as the 16-bit mask through SetIntrMask. It restores RA and
    /// S0 from SP+28 and SP+24 and pops 32 bytes it never pushed, so the caller must already hold
    /// that frame. It expects At, V0, A0 (record index) and V1 (byte offset) to be set on entry,
    /// and it leaves V0 as 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8001504C(CpuContext c, IMemory m)
    {
        // Every access below uses the concrete PSMemory type, so passing any other IMemory makes
        // this cast throw. The store that follows uses the At the caller supplied, before the loop
        // reloads At with its own base.
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: func_8001504C
        // ------------------------------------------------------------
        mem.WriteU32(c.At - 15712, c.V0);
        // The body runs at least once. With A0=0 and V1=0 it zeroes 0x80037F54, 0x80037FA0 and so
        // on, and stops after the 64th store, when A0 becomes 64. An A0 already at 64 or more
        // still gets one store.
        while (true)
        {
            // Polls for pending interrupt work on each pass of this loop.
            Interrupts.Poll(c, m);

            // LUI
            c.At = 0x80030000;

            // ADDIU
            c.At = c.At + 0x7F54;

            // ADDU
            c.At = c.At + c.V1;

            // At = 0x80030000 + 0x7F54 + V1 = 0x80037F54 + V1, so V1 is a byte offset that steps
            // by 76 per record.
            mem.WriteU32(c.At, 0);

            // ADDIU
            c.A0 = c.A0 + 1;

            // SLTI
            c.V0 = (uint)(((int)c.A0 < 64) ? 1 : 0);

            // Signed compare: the loop ends as soon as A0 reaches 64, and that last pass skips the
            // V1 step.
            if (c.V0 == 0) break;

            // ADDIU
            c.V1 = c.V1 + 76;
        }

        // ADDIU
        c.V1 = c.V1 + 76;

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15732);

        // ORI
        c.V0 = 1025; // 0x401

        // Writes 0x401 through the pointer stored at 0x8002C28C (0x80030000 - 15732), not to that
        // address itself.
        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15716);

        // LUI
        c.A1 = 0xE1000000;

        // LW
        c.V0 = mem.ReadU32(c.V1);

        // ORI
        c.A1 = c.A1 | 4096;

        // ORI
        c.V0 = c.V0 | 2048;

        // Read-modify-write that sets bit 11 (2048) in the word named by the pointer at
        // 0x8002C29C, keeping its other bits. A1 now holds 0xE1001000 for the combine further
        // down.
        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15744);

        // ORI
        c.V0 = 33_554_432; // 0x02000000

        // The pointer at 0x8002C280 (0x80030000 - 15744) names the target; 0x02000000 is written
        // here and 0x01000000 next, and the pointer is reloaded before each write.
        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15744);

        // ORI
        c.V0 = 16_777_216; // 0x01000000

        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 15744);

        // ADDU
        c.A0 = c.S0;

        // LW
        c.V0 = mem.ReadU32(c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15748);

        // ANDI
        c.V0 = c.V0 & 16383;

        // OR
        c.V0 = c.V0 | c.A1;

        // Keeps the low 14 bits (mask 0x3FFF) of the word read through the 0x8002C280 pointer and
        // ORs in 0xE1001000. For example, a read of 0x0000C123 gives 0xE1001123, which is written
        // through the pointer at 0x8002C27C.
        mem.WriteU32(c.V1, c.V0);

        // JAL
        c.RA = 0x800150E8;
        // A0 was copied from S0 above, so S0 becomes the new 16-bit value written by SetIntrMask.
        SetIntrMask(c, m);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15744);

        // ORI
        c.V0 = uint.MaxValue; // 0xFFFFFFFF

        // LW
        c.V1 = mem.ReadU32(c.V1);

        // LW
        c.RA = mem.ReadU32(c.SP + 28);

        // LW
        c.S0 = mem.ReadU32(c.SP + 24);

        // ADDIU
        c.SP = c.SP + 32;

    }



    /// <summary>
    /// Entry at the top of the clearing loop: resets At to 0x80030000 and hands over to
    /// func_80015054, which adds the 0x7F54 offset itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80015050(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: func_80015050
        // ------------------------------------------------------------
        // LUI
        c.At = 0x80030000;
        func_80015054(c, m);
    }

    /// <summary>
    /// Runs the same record clearing and setup as func_8001504C, without its first store and
    /// without Interrupts.Poll. The loop is written as mutual recursion with func_80015050. At must
    /// hold 0x80030000 on entry, and the caller's 32-byte frame must supply RA and S0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80015054(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: func_80015054
        // ------------------------------------------------------------
        PSMemory mem = (PSMemory)m;

        // ADDI
        c.At = c.At + 0x7F54;

        // ADDU
        c.At = c.At + c.V1;

        mem.WriteU32(c.At, 0);

        // ADDIU
        c.A0 = c.A0 + 1;

        // SLTI
        c.V0 = (uint)(((int)c.A0 < 64) ? 1 : 0);

        // While A0 is below 64, each record recurses once more through func_80015050, giving up to
        // 64 nested calls.
        if (c.V0 != 0)
        {
            // ADDIU
            c.V1 = c.V1 + 76;
            func_80015050(c, m);
            // Returning here keeps this frame from repeating the tail, which the innermost call
            // has already run.
            return;
        }

        // ADDIU
        c.V1 = c.V1 + 76;

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15732);

        // ORI
        c.V0 = 1025; // 0x401

        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15716);

        // LUI
        c.A1 = 0xE1000000;

        // LW
        c.V0 = mem.ReadU32(c.V1);

        // ORI
        c.A1 = c.A1 | 4096;

        // ORI
        c.V0 = c.V0 | 2048;

        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15744);

        // ORI
        c.V0 = 33_554_432; // 0x02000000

        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15744);

        // ORI
        c.V0 = 16_777_216; // 0x01000000

        mem.WriteU32(c.V1, c.V0);

        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 15744);

        // ADDU
        c.A0 = c.S0;

        // LW
        c.V0 = mem.ReadU32(c.V0);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15748);

        // ANDI
        c.V0 = c.V0 & 16383;

        // OR
        c.V0 = c.V0 | c.A1;

        mem.WriteU32(c.V1, c.V0);

        // JAL
        c.RA = 0x800150E8;
        SetIntrMask(c, m);

        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 15744);

        // ORI
        c.V0 = uint.MaxValue; // 0xFFFFFFFF

        // LW
        c.V1 = mem.ReadU32(c.V1);

        // LW
        c.RA = mem.ReadU32(c.SP + 28);

        // LW
        c.S0 = mem.ReadU32(c.SP + 24);

        // ADDIU
        c.SP = c.SP + 32;

    }



    /// <summary>
    /// Fills A2 bytes starting at A0 with the low byte of A1. V0 counts down from A2-1, and the
    /// loop ends when V0 wraps to 0xFFFFFFFF. For A2=3 it writes A0, A0+1 and A0+2 and leaves A0 at
    /// start+3; with A2=0 nothing is written. Both paths leave 0xFFFFFFFF in V0, and the 8-byte
    /// stack adjustment is undone without any stack access.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void memset2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: memset2
        // ------------------------------------------------------------
        // ADDI
        c.SP = c.SP - 8;

        // BEQ
        if (c.A2 == 0) {
            // ADDIU
            c.V0 = c.A2 - 1;

        } else {

            // ADDIU
            c.V0 = c.A2 - 1;

            // ORI
            c.V1 = uint.MaxValue; // 0xFFFFFFFF

            // V1 holds the wrap value that ends the count. A2 is taken as unsigned, so for any
            // nonzero A2 the loop writes exactly A2 bytes.
            while (true)
            {
                Interrupts.Poll(c, m);

                // SB
                mem.WriteU8(c.A0, unchecked((byte)(c.A1)));

                // ADDIU
                c.V0 = c.V0 - 1;

                // BEQ
                if (c.V0 == c.V1) break;

                // ADDIU
                c.A0 = c.A0 + 1;
            }

            // ADDIU
            c.A0 = c.A0 + 1;
        }

        // ADDIU
        c.SP = c.SP + 8;

    }



    /// <summary>
    /// Sets T2 to the table selector 0xA0 and T1 to entry 57, then passes both to Dispatcher.Call
    /// with T2 as the target. A0 to A3 are not touched here, so they reach the dispatched entry as
    /// the caller left them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitHeap(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: InitHeap
        // ------------------------------------------------------------
        // ORI
        c.T2 = 160; // 0xA0

        // ORI
        c.T1 = 57;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 66 of table 0xA0, dispatched the same way as InitHeap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Load(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: Load
        // ------------------------------------------------------------
        // ORI
        c.T2 = 160; // 0xA0

        // ORI
        c.T1 = 66;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 67 of table 0xA0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Exec(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: Exec
        // ------------------------------------------------------------
        // ORI
        c.T2 = 160; // 0xA0

        // ORI
        c.T1 = 67;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 73 of table 0xA0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GPU_cw(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: GPU_cw
        // ------------------------------------------------------------
        // ORI
        c.T2 = 160; // 0xA0

        // ORI
        c.T1 = 73;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 112 of table 0xA0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _bu_init(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: _bu_init
        // ------------------------------------------------------------
        // ORI
        c.T2 = 160; // 0xA0

        // ORI
        c.T1 = 112;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 50 of table 0xB0. The stubs from here through erase all use table 0xB0, with entries
    /// 50 to 54, 65, 66, 67 and 69.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void open(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: open
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 50;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 51 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void lseek(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: lseek
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 51;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 52 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void read(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: read
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 52;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 53 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void write(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: write
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 53;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 54 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void close(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: close
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 54;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 65 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void format(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: format
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 65;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 66 of table 0xB0. Load also uses 66 but in table 0xA0, so only the T2 value tells the
    /// two apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void firstfile(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: firstfile
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 66;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 67 of table 0xB0, which shares its number with Exec in table 0xA0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void nextfile(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: nextfile
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 67;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 69 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void erase(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: erase
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 69;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Gives PreHook.Run with FontPatches.KromGlyph the first chance at this call. When the hook
    /// returns false, the table call is skipped and the registers stay as the hook left them.
    /// Otherwise Krom2RawAdd_Impl runs with the same context.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Krom2RawAdd(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(FontPatches.KromGlyph, c, m))
        {
            return;
        }

        Krom2RawAdd_Impl(c, m);
    }

    /// <summary>
    /// Entry 81 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Krom2RawAdd_Impl(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: Krom2RawAdd
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 81;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 91 of table 0xB0; PadInit and v_wait both call it with A0=0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangeClearPAD(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: ChangeClearPAD
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 91;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Stores A0 at 0x80073080 and fills the status word at 0x8003925C with 0xFFFFFFFF. It then
    /// resets the callbacks, calls PAD_init with A0=0x20000001 and A1 pointing at that word, and
    /// finally calls ChangeClearPAD(0). RA is saved at SP+16 in a 24-byte frame because the nested
    /// calls overwrite it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PadInit(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: PadInit
        // ------------------------------------------------------------
        // ADDI
        c.SP = c.SP - 24;

        // ADDIU
        c.V0 = uint.MaxValue;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LUI
        c.At = 0x80070000;

        // SW
        mem.WriteU32(c.At + 12416, c.A0);

        // LUI
        c.At = 0x80040000;

        // SW
        mem.WriteU32(c.At - 28068, c.V0);

        // JAL
        c.RA = 0x8001525C;
        // The status word is filled before its address is passed to PAD_init, so PadRead returns 0
        // until something else writes the word.
        ResetCallback(c, m);

        // LUI
        c.A0 = 0x20000000;

        // LUI
        c.A1 = 0x80040000;

        // ADDI
        c.A1 = c.A1 - 28068;

        // ORI
        c.A0 = c.A0 | 1;

        // JAL
        c.RA = 0x80015270;
        // A0 = 0x20000000 | 1 = 0x20000001, and A1 = 0x80040000 - 28068 = 0x8003925C.
        PAD_init(c, m);

        // ADDIU
        c.A0 = 0;

        // JAL
        c.RA = 0x80015278;
        ChangeClearPAD(c, m);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Calls PAD_dr, then returns in V0 the bitwise complement of the status word at 0x8003925C. A
    /// word of 0xFFFFFFFF gives 0, and a word with only bit 4 cleared gives 0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PadRead(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: PadRead
        // ------------------------------------------------------------
        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // JAL
        c.RA = 0x80015298;
        PAD_dr(c, m);

        // LUI
        c.V0 = 0x80040000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 28068);

        // NOR
        c.V0 = ~c.V0;

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Forwards to StopPAD inside a 24-byte frame that keeps RA across the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PadStop(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: PadStop
        // ------------------------------------------------------------
        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // JAL
        c.RA = 0x800152C8;
        StopPAD(c, m);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Entry 20 of table 0xB0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StopPAD(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: StopPAD
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 20;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 21 of table 0xB0; PadInit reaches it with A0=0x20000001 and A1=0x8003925C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PAD_init(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: PAD_init
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 21;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Entry 22 of table 0xB0; PadRead calls it before reading the status word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PAD_dr(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: PAD_dr
        // ------------------------------------------------------------
        // ORI
        c.T2 = 176; // 0xB0

        // ORI
        c.T1 = 22;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Passes the whole call, context and memory unchanged, to LibEtc.VSync.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void VSync(CpuContext c, IMemory m) => LibEtc.VSync(c, m);



    /// <summary>
    /// Waits while the signed word at 0x8002D374 is below A0, with a budget of A1&lt;&lt;15 passes
    /// kept in the stack slot SP+16. If the word is already at or above A0, it returns at once.
    /// When the budget runs out, it prints the string at 0x800103C4 with puts, calls
    /// ChangeClearPAD(0) and ChangeClearRCnt(3, 0), and stops waiting.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void v_wait(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: v_wait
        // ------------------------------------------------------------
        // ADDI
        c.SP = c.SP - 32;

        // SLL
        c.A1 = c.A1 << 15;

        // SW
        mem.WriteU32(c.SP + 16, c.A1);

        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11404);

        // SLT
        c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);

        // BEQ
        if (c.V0 == 0) {
            // SW
            mem.WriteU32(c.SP + 24, c.RA);
        } else {
            // SW
            mem.WriteU32(c.SP + 24, c.RA);

            // ORI
            c.V1 = uint.MaxValue; // 0xFFFFFFFF

            // The counter is stored and read back from its stack slot on each pass. With A1=1 it
            // starts at 32768 and reaches 0xFFFFFFFF on the 32769th pass; with A1=0 the wait times
            // out on the first pass. The loop itself never writes the watched word, so only work
            // done during Interrupts.Poll can end the wait early.
            do
            {
                Interrupts.Poll(c, m);

                // LW
                c.V0 = mem.ReadU32(c.SP + 16);

                // ADDIU
                c.V0 = c.V0 - 1;

                // SW
                mem.WriteU32(c.SP + 16, c.V0);

                // LW
                c.V0 = mem.ReadU32(c.SP + 16);

                // BNE
                if (c.V0 == c.V1)
                {
                    // LUI
                    c.A0 = 0x80010000;

                    // ADDIU
                    c.A0 = c.A0 + 964;

                    // JAL
                    c.RA = 0x800154A8;
                    puts(c, m);

                    // ADDIU
                    c.A0 = 0;

                    // JAL
                    c.RA = 0x800154B0;
                    // Timeout cleanup runs in a fixed order: the message, then ChangeClearPAD(0),
                    // then ChangeClearRCnt(3, 0).
                    ChangeClearPAD(c, m);

                    // ADDIU
                    c.A0 = 3;

                    // ADDIU
                    c.A1 = 0;

                    // JAL
                    c.RA = 0x800154BC;
                    ChangeClearRCnt(c, m);
                    break;
                }

                // LUI
                c.V0 = 0x80030000;

                // LW
                c.V0 = mem.ReadU32(c.V0 - 11404);

                // SLT
                c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
            } while (c.V0 != 0);
        }

        // LW
        c.RA = mem.ReadU32(c.SP + 24);

        // ADDIU
        c.SP = c.SP + 32;

    }



    /// <summary>
    /// Decrement step of the v_wait loop as a separate entry. It works on v_wait's frame, with the
    /// counter at SP+16, and needs V1 to hold 0xFFFFFFFF. A counter that wraps to that value goes
    /// to the timeout path func_80015498; otherwise func_800154C4 checks the wait condition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80015478(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: func_80015478
        // ------------------------------------------------------------
        // LW
        c.V0 = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.V0 = c.V0 - 1;

        // SW
        mem.WriteU32(c.SP + 16, c.V0);

        // LW
        c.V0 = mem.ReadU32(c.SP + 16);

        // BNE
        if (c.V0 != c.V1) { func_800154C4(c, m); return; }
        func_80015498(c, m);
    }

    /// <summary>
    /// Timeout path of the v_wait loop: prints the string at 0x800103C4, calls ChangeClearPAD(0)
    /// and ChangeClearRCnt(3, 0), then restores RA from SP+24 and pops v_wait's 32-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80015498(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: func_80015498
        // ------------------------------------------------------------
        // LUI
        c.A0 = 0x80010000;

        // ADDIU
        c.A0 = c.A0 + 964;

        // JAL
        c.RA = 0x800154A8;
        puts(c, m);

        // ADDIU
        c.A0 = 0;

        // JAL
        c.RA = 0x800154B0;
        ChangeClearPAD(c, m);

        // ADDIU
        c.A0 = 3;

        // ADDIU
        c.A1 = 0;

        // JAL
        c.RA = 0x800154BC;
        ChangeClearRCnt(c, m);

        // LW
        c.RA = mem.ReadU32(c.SP + 24);

        // ADDIU
        c.SP = c.SP + 32;

    }



    /// <summary>
    /// Condition step of the v_wait loop. While the signed word at 0x8002D374 is still below A0, it
    /// goes back to func_80015478, so each pass adds two nested calls. Once the word reaches A0, it
    /// restores RA and pops the 32-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800154C4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: func_800154C4
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11404);

        // SLT
        c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);

        // BNE
        if (c.V0 != 0) { func_80015478(c, m); return; }

        // LW
        c.RA = mem.ReadU32(c.SP + 24);

        // ADDIU
        c.SP = c.SP + 32;

    }



    /// <summary>
    /// Entry 10 of table 0xC0; v_wait calls it with A0=3 and A1=0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangeClearRCnt(CpuContext c, IMemory m)
    {
        // ------------------------------------------------------------
        // Entry: ChangeClearRCnt
        // ------------------------------------------------------------
        // ORI
        c.T2 = 192; // 0xC0

        // ORI
        c.T1 = 10;

        // JAL
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.T2);

    }



    /// <summary>
    /// Reads the table pointer stored at 0x8002D340 and calls the entry at offset 12 through
    /// Dispatcher.Call. The wrappers below use the same table and differ mainly in offset:
    /// DMACallback 4, InterruptCallback 8, ResetCallback 12, StopCallback 16, VSyncCallback and
    /// VSyncCallbacks 20, RestartCallback 24. Apart from VSyncCallback, A0 and A1 pass through
    /// unchanged, and each wrapper keeps RA in a 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: ResetCallback
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 12);

        // JAL
        c.RA = 0x8001551C;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Calls the entry at offset 8 of the table whose address is stored at 0x8002D340.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InterruptCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: InterruptCallback
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 8);

        // JAL
        c.RA = 0x8001554C;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Calls the entry at offset 4 of the same table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DMACallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: DMACallback
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 4);

        // JAL
        c.RA = 0x8001557C;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Also calls offset 20, but moves its argument into A1 and sets A0 to 0. The dispatched entry
    /// therefore sees the same registers as VSyncCallbacks called with A0=0 and A1 set to that
    /// argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void VSyncCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: VSyncCallback
        // ------------------------------------------------------------
        // ADDI
        c.SP = c.SP - 24;

        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ORI
        c.A1 = c.A0;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 20);

        // ADDIU
        c.A0 = 0;

        // JAL
        c.RA = 0x800155B0;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Calls offset 20 with A0 and A1 exactly as the caller set them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void VSyncCallbacks(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: VSyncCallbacks
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 20);

        // JAL
        c.RA = 0x800155E0;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Calls the entry at offset 16 of the table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StopCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: StopCallback
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 16);

        // JAL
        c.RA = 0x80015610;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Calls the entry at offset 24 of the table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RestartCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: RestartCallback
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11456);

        // ADDI
        c.SP = c.SP - 24;

        // SW
        mem.WriteU32(c.SP + 16, c.RA);

        // LW
        c.V0 = mem.ReadU32(c.V0 + 24);

        // JAL
        c.RA = 0x80015640;
        // Indirect call: BIOS/syscall/function-table
        Dispatcher.Call(c, m, c.V0);

        // LW
        c.RA = mem.ReadU32(c.SP + 16);

        // ADDIU
        c.SP = c.SP + 24;

    }



    /// <summary>
    /// Returns in V0 the 16-bit value at 0x8002C2BA (0x80030000 - 15686), zero-extended; nothing is
    /// written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckCallback(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: CheckCallback
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LHU
        c.V0 = mem.ReadU16(c.V0 - 15686);

    }



    /// <summary>
    /// Follows the pointer stored at 0x8002D348 and returns the 16-bit value it names,
    /// zero-extended into V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetIntrMask(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: GetIntrMask
        // ------------------------------------------------------------
        // LUI
        c.V0 = 0x80030000;

        // LW
        c.V0 = mem.ReadU32(c.V0 - 11448);

        // LHU
        c.V0 = mem.ReadU16(c.V0);

    }



    /// <summary>
    /// Swaps the 16-bit value at the address stored at 0x8002D348. V0 gets the old value, and the
    /// low 16 bits of A0 replace it, so A0=0x00012345 stores 0x2345. V1 is left holding the
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetIntrMask(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // ------------------------------------------------------------
        // Entry: SetIntrMask
        // ------------------------------------------------------------
        // LUI
        c.V1 = 0x80030000;

        // LW
        c.V1 = mem.ReadU32(c.V1 - 11448);

        // LHU
        c.V0 = mem.ReadU16(c.V1);

        // SH
        mem.WriteU16(c.V1, unchecked((ushort)(c.A0)));

    }



}
