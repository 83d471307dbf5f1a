/*
 * Runs memory-card jobs as small state machines that a caller polls again and again. Each call
 * does one step and keeps its progress in shared words below 2149318656: a step counter at −20500,
 * a retry counter at −20488, and slot and name words beside them. A call returns 0 while work
 * remains, 1 when the job is done, or a negative code once retries run out. A slot number is split
 * by dividing by 15 into a port and a block, and these index two 15-word arrays inside 936-byte
 * rows at −14112 and −14052. func_801B38B4 or func_801B3A54_sel sets up a source and destination
 * for func_801B3A94, while func_801B3E14 or MemCardSetPort_sel picks the slot for
 * TryLoadFromMemcard and func_801B3E2C.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using IMemory = ZalriVel.Runtime.Memory.IMemory;

namespace Recompiled
{
    public static partial class SoTN_sel
    {
    // =======================================================
    // func_801B376C
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TryLoadFromMemcard(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // Reserves a 72-byte frame. RA, S1 and S0 are saved at offsets 64, 60 and 56 and restored
        // at the shared exit, SP+24 holds the path buffer and SP+16 carries a stack argument.
        c.SP = c.SP - 72u;
        c.A1 = 2149318656u;
        c.A1 = ram.ReadU32((c.A1 - 20500u));
        c.A2 = 2149318656u;
        c.A2 = ram.ReadU32((c.A2 - 20496u));
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 31480u;
        ram.WriteU32(c.SP + 64u, c.RA);
        ram.WriteU32(c.SP + 60u, c.S1);
        ram.WriteU32(c.SP + 56u, c.S0);
        c.RA = 2149267136u;
        // The first debug print gets the step in A1 and the slot in A2, and the second print gets
        // the retry counter.
        SoTN_main.FntPrint(c, m);
        c.A1 = 2149318656u;
        c.A1 = ram.ReadU32((c.A1 - 20488u));
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 31496u;
        // Step 3 is the read step. S1 is compared against it and is also written back as the next
        // step once init finishes.
        c.S1 = 3u;
        c.RA = 2149267160u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2290614272u;
        c.A0 = 2149318656u;
        c.A0 = ram.ReadU32((c.A0 - 20496u));
        // 2290614272 | 34953 is the reciprocal constant for dividing by 15. Taking the high word
        // of the signed product, adding the dividend, shifting right by 3 and subtracting the sign
        // bit gives slot / 15 truncated toward zero. For example, slot 17 gives S0 = 1.
        c.V0 = c.V0 | 34953u;
        {
            long mult = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)mult;
            c.HI = (uint)(mult >> 32);
        }
        c.V1 = (uint)((int)c.A0 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.S0 = c.V0 - c.V1;
        // The remainder is slot − 15·S0, so slot 17 gives 2.
        c.V0 = c.S0 << 4;
        c.V0 = c.V0 - c.S0;
        c.A0 = c.A0 - c.V0;
        // These shifts and adds build S0·936 through 7, 28, 29, 116 and 117, then ×8, which is the
        // row stride. Slot 17 therefore reads the word at the array base + 936 + 2·4.
        c.V0 = c.S0 << 3;
        c.V0 = c.V0 - c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 3;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 14052u;
        c.A0 = c.A0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = c.A0 + c.V0;
        c.V1 = 2149318656u;
        c.V1 = ram.ReadU32((c.V1 - 20500u));
        // A1 gets this slot's word from the −14052 array and keeps it until MakeMemcardPath_sel
        // uses it at step 3, since no call comes in between.
        c.A1 = ram.ReadU32(c.A0);
        // Branches on the step: 3 reads, 0 initialises and 4 closes. Steps 1 and 2, negative steps
        // and steps above 4 return 0 and change nothing.
        if (c.V1 == c.S1)
        {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 0u;
                    goto l___lbl_0;
                }
                else
                {
                    c.V0 = 0u;
                    goto l___lbl_2;
                }
            }
            c.V0 = 4u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0u;
                goto l___lbl_1;
            }
            c.V0 = 0u;
            goto l___lbl_2;
            l___lbl_0:
            c.RA = 2149267332u;
            // Step 0 initialises the card, loads 10 retries and jumps straight to step 3.
            MemcardInit_sel(c, m);
            c.V0 = 10u;
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20488u), c.V0);
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20500u), c.S1);
            c.V0 = 0u;
            goto l___lbl_2;
        }
        c.A0 = c.SP + 24u;
        c.RA = 2149267368u;
        MakeMemcardPath_sel(c, m);
        c.V0 = 1u;
        // The stack argument 1 at SP+16 matches the one passed to the read in func_801B3A94.
        ram.WriteU32(c.SP + 16u, c.V0);
        c.A0 = c.S0;
        c.A1 = 0u;
        c.A3 = 2148007936u;
        c.A3 = c.A3 - 4124u;
        c.A2 = c.SP + 24u;
        c.RA = 2149267400u;
        // Reads from port S0 into the buffer at 2148007936 − 4124. A result of 0 falls through to
        // the step increment below.
        MemcardReadFile_sel(c, m);
        if (c.V0 == 0u)
        {
            c.V1 = 4294967295u;
        }
        else
        {
            c.V1 = 4294967295u;
            c.V0 = 2149318656u;
            c.V0 = ram.ReadU32((c.V0 - 20488u));
            // A nonzero result uses up one retry and leaves the step at 3, so the next call reads
            // again. With 10 retries loaded, the eleventh failure takes the counter to −1 and the
            // call returns −1.
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20488u), c.V0);
            if (c.V0 != c.V1)
            {
                c.V0 = 0u;
                goto l___lbl_2;
            }
            else
            {
                c.V0 = 0u;
                c.V0 = 4294967295u;
                goto l___lbl_2;
            }
        }
        c.V0 = 2149318656u;
        c.V0 = ram.ReadU32((c.V0 - 20500u));
        // After a good read, step 3 becomes 4 and the call returns 0.
        c.V0 = c.V0 + 1u;
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20500u), c.V0);
        c.V0 = 0u;
        goto l___lbl_2;
        l___lbl_1:
        c.A0 = c.S0;
        c.RA = 2149267488u;
        // Step 4 closes port S0. A result of 0 returns 0 and changes nothing, so the next call
        // closes again.
        MemcardClose_sel(c, m);
        c.V1 = c.V0;
        if (c.V1 == 0u)
        {
            c.V0 = 4294967293u;
        }
        else
        {
            c.V0 = 4294967293u;
            // A close result of −3 uses up a retry. While retries remain, the step drops back to 3
            // so the file is read again; when they run out the call returns −1.
            if (c.V1 != c.V0)
            {
                c.V1 = 4294967295u;
            }
            else
            {
                c.V1 = 4294967295u;
                c.V0 = 2149318656u;
                c.V0 = ram.ReadU32((c.V0 - 20488u));
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                ram.WriteU32((c.At - 20488u), c.V0);
                if (c.V0 == c.V1)
                {
                    c.V0 = 4294967295u;
                    goto l___lbl_2;
                }
                else
                {
                    c.V0 = 4294967295u;
                    c.V0 = 2149318656u;
                    c.V0 = ram.ReadU32((c.V0 - 20500u));
                    c.V0 = c.V0 - 1u;
                    c.At = 2149318656u;
                    ram.WriteU32((c.At - 20500u), c.V0);
                    c.V0 = 0u;
                    goto l___lbl_2;
                }
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 4124u;
            c.RA = 2149267588u;
            // Any other close result passes the loaded buffer to the routine at 2149291196. A
            // non-negative answer returns 1 and a negative one returns −2.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149291196u);
            c.V1 = c.V0;
            if (System.Runtime.CompilerServices.Unsafe.As<uint, int>(ref c.V1) >= 0)
            {
                c.V0 = 1u;
                goto l___lbl_2;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 4294967294u;
                goto l___lbl_2;
            }
        }
        c.V0 = 0u;
        // This is the shared exit for every path. It restores RA, S1 and S0 and frees the frame,
        // and V0 holds the return code.
        l___lbl_2:
        c.RA = ram.ReadU32(c.SP + 64u);
        c.S1 = ram.ReadU32(c.SP + 60u);
        c.S0 = ram.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }

    // =======================================================
    // func_801B38B4
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B38B4(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 2290614272u;
        c.V0 = c.V0 | 34953u;
        {
            // A0 is the source slot and A1 the destination slot. Each is split into slot / 15 and
            // slot % 15 with the same divide-by-15 sequence.
            long mult = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)mult;
            c.HI = (uint)(mult >> 32);
        }
        c.A2 = c.HI;
        {
            long mult = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)mult;
            c.HI = (uint)(mult >> 32);
        }
        c.V1 = (uint)((int)c.A1 >> 31);
        c.A2 = c.A2 + c.A0;
        c.A2 = (uint)((int)c.A2 >> 3);
        c.V0 = (uint)((int)c.A0 >> 31);
        c.A2 = c.A2 - c.V0;
        c.V0 = c.A2 << 4;
        c.V0 = c.V0 - c.A2;
        c.T1 = c.A0 - c.V0;
        c.A3 = c.T1 << 2;
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A1;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.T0 = c.V0 - c.V1;
        c.V0 = c.T0 << 4;
        c.V0 = c.V0 - c.T0;
        c.T1 = c.A1 - c.V0;
        // Builds the row offset 936 times the source port. A3 then points at the source's word in
        // the −14052 array.
        c.V0 = c.A2 << 3;
        c.V0 = c.V0 - c.A2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A2;
        c.V0 = c.V0 << 3;
        c.A1 = 2149318656u;
        c.A1 = c.A1 - 14052u;
        c.V0 = c.V0 + c.A1;
        c.A3 = c.A3 + c.V0;
        // T2 = 29 times the destination port is kept for the search loop. V1 becomes 936 times
        // that port, giving the destination's entries in both arrays.
        c.V0 = c.T0 << 3;
        c.V0 = c.V0 - c.T0;
        c.V0 = c.V0 << 2;
        c.T2 = c.V0 + c.T0;
        c.V1 = c.T2 << 2;
        c.V1 = c.V1 + c.T0;
        c.V1 = c.V1 << 3;
        c.A0 = c.T1 << 2;
        c.V0 = c.V1 + c.A1;
        c.V0 = c.A0 + c.V0;
        c.A1 = c.A1 - 60u;
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.V1;
        // Loads three words: the source's −14052 word, the destination's −14052 word and the
        // destination's −14112 word.
        c.A3 = ram.ReadU32(c.A3);
        c.V0 = ram.ReadU32(c.V0);
        c.V1 = ram.ReadU32(c.A0);
        c.At = 2149318656u;
        // Resets the step and records the source port (−20484), source word (−20480), destination
        // port (−20476), destination block (−20468) and destination word (−20472).
        ram.WriteU32((c.At - 20500u), 0u);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20484u), c.A2);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20476u), c.T0);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20468u), c.T1);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20472u), c.V0);
        c.V0 = 4294967293u;
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20480u), c.A3);
        // This runs when the destination's −14112 word is −3, the value func_801B3E2C writes after
        // an erase. The destination word is then replaced by the smallest number from 0 to 14 that
        // no block on that port with a non-negative −14112 word already holds in −14052.
        if (c.V1 != c.V0)
        {
            c.SP = c.SP - 32u;
        }
        else
        {
            c.SP = c.SP - 32u;
            c.A3 = 0u;
            // T1 becomes the port and T0 becomes 29 times the port, so each pass rebuilds the row
            // offset (4·29·port + port)·8 = 936·port.
            c.T1 = c.T0;
            c.T0 = c.T2;
            c.A2 = 0u;
            l___lbl_0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.T0 << 2;
            c.V0 = c.V0 + c.T1;
            c.V0 = c.V0 << 3;
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 14112u;
            c.V1 = c.A0 + 60u;
            c.A1 = c.V0 + c.V1;
            c.V1 = c.V0 + c.A0;
            l___lbl_1:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A negative −14112 word, such as −3, leaves that block out of the comparison.
            c.V0 = ram.ReadU32(c.V1);
            if (System.Runtime.CompilerServices.Unsafe.As<uint, int>(ref c.V0) >= 0)
            {
                c.V0 = ram.ReadU32(c.A1);
                if (c.V0 == c.A3)
                {
                    // A match means candidate A3 is taken. Setting V0 = 15 while A2 < 15 makes the
                    // test below fail, so A3 moves to the next candidate.
                    c.V0 = 15u;
                    goto l___lbl_2;
                }
                else
                {
                    c.V0 = 15u;
                }
            }
            c.A1 = c.A1 + 4u;
            c.A2 = c.A2 + 1u;
            c.V0 = (uint)((int)c.A2 < 15 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = c.V1 + 4u;
                goto l___lbl_1;
            }
            c.V1 = c.V1 + 4u;
            c.V0 = 15u;
            l___lbl_2:
            if (c.A2 == c.V0)
            {
                c.At = 2149318656u;
                ram.WriteU32((c.At - 20472u), c.A3);
                goto l___lbl_3;
            }
            c.A3 = c.A3 + 1u;
            // If all 15 candidates are taken, the search ends and the destination word keeps the
            // value stored above.
            c.V0 = (uint)((int)c.A3 < 15 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A2 = 0u;
                goto l___lbl_0;
            }
            c.A2 = 0u;
        }
        l___lbl_3:
        c.SP = c.SP + 32u;
    }

    // =======================================================
    // func_801B3A54
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B3A54_sel(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.At = 2149318656u;
        // Resets the step to 0. A0 becomes both the source and destination port, and A1 the
        // destination block and both name words, so func_801B3A94 reads and writes the same name
        // on port A0.
        ram.WriteU32((c.At - 20500u), 0u);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20484u), c.A0);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20480u), c.A1);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20476u), c.A0);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20468u), c.A1);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20472u), c.A1);
        c.SP = c.SP + 32u;
    }

    // =======================================================
    // func_801B3A94
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B3A94(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP = c.SP - 72u;
        ram.WriteU32(c.SP + 56u, c.S0);
        // S0 keeps the argument until step 2. A value of 0 skips the extra work, 1 sets bit 0 of
        // the word at 2148007936 − 3576, and any other value is a string copied to buffer offsets
        // 512 and 1124.
        c.S0 = c.A0;
        c.V0 = 2149318656u;
        c.V0 = ram.ReadU32((c.V0 - 20484u));
        c.A1 = 2149318656u;
        c.A1 = ram.ReadU32((c.A1 - 20500u));
        c.V1 = 2149318656u;
        c.V1 = ram.ReadU32((c.V1 - 20476u));
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 31540u;
        ram.WriteU32(c.SP + 64u, c.RA);
        ram.WriteU32(c.SP + 60u, c.S1);
        // The debug print shows the step, then the source and destination each as 15·port + word.
        // For example, port 1 with word 4 prints as 19.
        c.A2 = c.V0 << 4;
        c.A2 = c.A2 - c.V0;
        c.V0 = 2149318656u;
        c.V0 = ram.ReadU32((c.V0 - 20480u));
        c.A3 = c.V1 << 4;
        c.A2 = c.A2 + c.V0;
        c.V0 = 2149318656u;
        c.V0 = ram.ReadU32((c.V0 - 20472u));
        c.A3 = c.A3 - c.V1;
        c.A3 = c.A3 + c.V0;
        c.RA = 2149268212u;
        SoTN_main.FntPrint(c, m);
        c.A1 = 2149318656u;
        c.A1 = ram.ReadU32((c.A1 - 20488u));
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 31496u;
        c.RA = 2149268236u;
        SoTN_main.FntPrint(c, m);
        c.V1 = 2149318656u;
        c.V1 = ram.ReadU32((c.V1 - 20500u));
        // The unsigned test sends negative steps and steps of 5 or more to the exit with 0. Other
        // steps load an address from the table at 2149187584 + 31564 + 4·step and jump to the
        // matching label. An address not listed is passed to the dispatcher, and the method
        // returns right after.
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32((c.At + 31564u));
            System.Runtime.CompilerServices.Unsafe.SkipInit(out uint dspEntryAddr75);
            dspEntryAddr75 = c.V0;
            if (dspEntryAddr75 <= 2149268320u)
            {
                if (dspEntryAddr75 == 2149268284u) goto l___lbl_0;
                if (dspEntryAddr75 == 2149268320u) goto l___lbl_1;
            }
            else
            {
                if (dspEntryAddr75 == 2149268420u) goto l___lbl_2;
                if (dspEntryAddr75 == 2149268636u) goto l___lbl_4;
                if (dspEntryAddr75 == 2149268844u) goto l___lbl_7;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            l___lbl_0:
            c.RA = 2149268292u;
            // Step 0 initialises the card, loads 10 retries and moves to step 1.
            MemcardInit_sel(c, m);
            c.V0 = 2149318656u;
            c.V0 = ram.ReadU32((c.V0 - 20500u));
            c.V1 = 10u;
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20488u), c.V1);
            c.V0 = c.V0 + 1u;
            goto l___lbl_6;
            l___lbl_1:
            c.A1 = 2149318656u;
            // Step 1 reads the file named by the source word from the source port into the buffer
            // at 2148007936 − 4124. Success moves to step 2, and running out of retries returns
            // −1.
            c.A1 = ram.ReadU32((c.A1 - 20480u));
            c.A0 = c.SP + 24u;
            c.RA = 2149268336u;
            MakeMemcardPath_sel(c, m);
            c.A1 = 0u;
            c.A2 = c.SP + 24u;
            c.A3 = 2148007936u;
            c.A3 = c.A3 - 4124u;
            c.A0 = 2149318656u;
            c.A0 = ram.ReadU32((c.A0 - 20484u));
            c.V0 = 1u;
            ram.WriteU32(c.SP + 16u, c.V0);
            c.RA = 2149268372u;
            MemcardReadFile_sel(c, m);
            if (c.V0 == 0u)
            {
                c.V1 = 4294967295u;
                goto l___lbl_5;
            }
            else
            {
                c.V1 = 4294967295u;
                c.V0 = 2149318656u;
                c.V0 = ram.ReadU32((c.V0 - 20488u));
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                ram.WriteU32((c.At - 20488u), c.V0);
                if (c.V0 != c.V1)
                {
                    c.V0 = 0u;
                    goto l___lbl_11;
                }
                else
                {
                    c.V0 = 0u;
                    c.V0 = 4294967295u;
                    goto l___lbl_11;
                }
            }
            l___lbl_2:
            c.A0 = 2149318656u;
            // Step 2 closes the source port. Results 0 and −3 are handled as in
            // TryLoadFromMemcard's step 4, while any other result goes on to prepare the buffer
            // below.
            c.A0 = ram.ReadU32((c.A0 - 20484u));
            c.RA = 2149268436u;
            MemcardClose_sel(c, m);
            c.V1 = c.V0;
            if (c.V1 == 0u)
            {
                c.V0 = 4294967293u;
                goto l___lbl_10;
            }
            c.V0 = 4294967293u;
            if (c.V1 != c.V0)
            {
                c.V1 = 4294967295u;
            }
            else
            {
                c.V1 = 4294967295u;
                c.V0 = 2149318656u;
                c.V0 = ram.ReadU32((c.V0 - 20488u));
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                ram.WriteU32((c.At - 20488u), c.V0);
                if (c.V0 == c.V1)
                {
                    c.V0 = 4294967295u;
                    goto l___lbl_11;
                }
                else
                {
                    c.V0 = 4294967295u;
                    goto l___lbl_8;
                }
            }
            c.S1 = 2148007936u;
            c.S1 = c.S1 - 4124u;
            if (c.S0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.S0 != c.V0)
                {
                    c.A0 = c.S1 + 512u;
                }
                else
                {
                    c.A0 = c.S1 + 512u;
                    c.V0 = 2148007936u;
                    c.V0 = ram.ReadU32((c.V0 - 3576u));
                    c.V0 = c.V0 | 1u;
                    c.At = 2148007936u;
                    ram.WriteU32((c.At - 3576u), c.V0);
                    goto l___lbl_3;
                }
                c.A1 = c.S0;
                c.RA = 2149268560u;
                SoTN_main.strcpy(c, m);
                c.A0 = c.S1 + 1124u;
                c.A1 = c.S0;
                c.RA = 2149268572u;
                SoTN_main.strcpy(c, m);
            }
            l___lbl_3:
            c.S0 = 2148007936u;
            c.S0 = c.S0 - 4124u;
            c.A0 = c.S0;
            c.RA = 2149268588u;
            // Runs the same routine at 2149291196 on the buffer as the load path, without checking
            // its result. StoreSaveData_sel then gets the buffer, the destination word and the
            // word at buffer+544.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149291196u);
            c.A1 = 2149318656u;
            c.A1 = ram.ReadU32((c.A1 - 20472u));
            c.A2 = ram.ReadU32((c.S1 + 544u));
            c.A0 = c.S0;
            c.RA = 2149268608u;
            StoreSaveData_sel(c, m);
            c.V0 = 2149318656u;
            c.V0 = ram.ReadU32((c.V0 - 20500u));
            // Refills the retries to 10 for the write steps and moves to step 3.
            c.V1 = 10u;
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20488u), c.V1);
            c.V0 = c.V0 + 1u;
            goto l___lbl_6;
            l___lbl_4:
            c.A0 = c.SP + 24u;
            // Step 3 looks up the destination's −14112 word. S0 becomes its top bit, so it is 1
            // for a negative value such as −3 after an erase and 0 otherwise, and it is passed at
            // SP+20.
            c.V1 = 2149318656u;
            c.V1 = ram.ReadU32((c.V1 - 20476u));
            c.A1 = 2149318656u;
            c.A1 = c.A1 - 14112u;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V1 = 2149318656u;
            c.V1 = ram.ReadU32((c.V1 - 20468u));
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.S0 = ram.ReadU32(c.V1);
            c.A1 = 2149318656u;
            c.A1 = ram.ReadU32((c.A1 - 20472u));
            c.S0 = c.S0 >> 31;
            c.RA = 2149268724u;
            MakeMemcardPath_sel(c, m);
            c.A1 = 0u;
            c.A2 = c.SP + 24u;
            c.A3 = 2148007936u;
            c.A3 = c.A3 - 4124u;
            c.A0 = 2149318656u;
            c.A0 = ram.ReadU32((c.A0 - 20476u));
            c.V0 = 1u;
            ram.WriteU32(c.SP + 16u, c.V0);
            ram.WriteU32(c.SP + 20u, c.S0);
            c.RA = 2149268764u;
            // Writes the buffer to the destination port under the path built from the destination
            // word. Success moves to step 4, and running out of retries returns −3.
            MemcardWriteFile_sel(c, m);
            if (c.V0 == 0u)
            {
                c.V1 = 4294967295u;
                goto l___lbl_5;
            }
            else
            {
                c.V1 = 4294967295u;
                c.V0 = 2149318656u;
                c.V0 = ram.ReadU32((c.V0 - 20488u));
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                ram.WriteU32((c.At - 20488u), c.V0);
                if (c.V0 != c.V1)
                {
                    c.V0 = 0u;
                    goto l___lbl_11;
                }
                else
                {
                    c.V0 = 0u;
                    c.V0 = 4294967293u;
                    goto l___lbl_11;
                }
            }
            l___lbl_5:
            c.V0 = 2149318656u;
            c.V0 = ram.ReadU32((c.V0 - 20500u));
            c.V0 = c.V0 + 1u;
            l___lbl_6:
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20500u), c.V0);
            c.V0 = 0u;
            goto l___lbl_11;
            l___lbl_7:
            c.A0 = 2149318656u;
            // Step 4 closes the destination port. A result of 0 returns 0, −3 retries or goes back
            // to step 3, and any other result finishes below.
            c.A0 = ram.ReadU32((c.A0 - 20476u));
            c.RA = 2149268860u;
            MemcardClose_sel(c, m);
            c.V1 = c.V0;
            if (c.V1 == 0u)
            {
                c.V0 = 4294967293u;
                goto l___lbl_10;
            }
            else
            {
                c.V0 = 4294967293u;
                if (c.V1 != c.V0)
                {
                    c.V1 = 4294967295u;
                    goto l___lbl_9;
                }
                else
                {
                    c.V1 = 4294967295u;
                    c.V0 = 2149318656u;
                    c.V0 = ram.ReadU32((c.V0 - 20488u));
                    c.V0 = c.V0 - 1u;
                    c.At = 2149318656u;
                    ram.WriteU32((c.At - 20488u), c.V0);
                    if (c.V0 == c.V1)
                    {
                        c.V0 = 4294967293u;
                        goto l___lbl_11;
                    }
                    else
                    {
                        c.V0 = 4294967293u;
                    }
                }
            }
            l___lbl_8:
            c.V0 = 2149318656u;
            c.V0 = ram.ReadU32((c.V0 - 20500u));
            // Both close paths share this step decrement, so the previous read or write is
            // repeated on the next call.
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20500u), c.V0);
            c.V0 = 0u;
            goto l___lbl_11;
            l___lbl_9:
            c.A0 = 2149318656u;
            // The copy finishes by passing the destination port, block and word to
            // HydrateSaveSummaryEntry and returning 1.
            c.A0 = ram.ReadU32((c.A0 - 20476u));
            c.A1 = 2149318656u;
            c.A1 = ram.ReadU32((c.A1 - 20468u));
            c.A2 = 2149318656u;
            c.A2 = ram.ReadU32((c.A2 - 20472u));
            c.RA = 2149268976u;
            HydrateSaveSummaryEntry(c, m);
            c.V0 = 1u;
            goto l___lbl_11;
        }
        l___lbl_10:
        c.V0 = 0u;
        l___lbl_11:
        c.RA = ram.ReadU32(c.SP + 64u);
        c.S1 = ram.ReadU32(c.SP + 60u);
        c.S0 = ram.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }

    // =======================================================
    // func_801B3E14
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B3E14(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.At = 2149318656u;
        // Resets the step to 0 and sets the slot word (−20496) read by TryLoadFromMemcard and
        // func_801B3E2C. MemCardSetPort_sel writes the same two words.
        ram.WriteU32((c.At - 20500u), 0u);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20496u), c.A0);
    }

    // =======================================================
    // func_801B3E2C
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B3E2C(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 2290614272u;
        c.A0 = 2149318656u;
        c.A0 = ram.ReadU32((c.A0 - 20496u));
        c.V0 = c.V0 | 34953u;
        {
            // Splits the slot at −20496 into port S0 and block using the same divide-by-15
            // sequence.
            long mult = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)mult;
            c.HI = (uint)(mult >> 32);
        }
        c.SP = c.SP - 72u;
        ram.WriteU32(c.SP + 60u, c.S3);
        // S3 holds the −14052 array base, S2 the 936-byte row offset and S1 the block offset.
        // These saved registers keep their values across the calls below.
        c.S3 = 2149318656u;
        c.S3 = c.S3 - 14052u;
        ram.WriteU32(c.SP + 64u, c.RA);
        ram.WriteU32(c.SP + 56u, c.S2);
        ram.WriteU32(c.SP + 52u, c.S1);
        ram.WriteU32(c.SP + 48u, c.S0);
        c.V1 = (uint)((int)c.A0 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.S0 = c.V0 - c.V1;
        c.V0 = c.S0 << 4;
        c.V0 = c.V0 - c.S0;
        c.A0 = c.A0 - c.V0;
        c.V0 = c.S0 << 3;
        c.V0 = c.V0 - c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.S2 = c.V0 << 3;
        c.S1 = c.A0 << 2;
        c.V0 = c.S2 + c.S3;
        c.V0 = c.S1 + c.V0;
        c.V1 = 2149318656u;
        c.V1 = ram.ReadU32((c.V1 - 20500u));
        // A1 gets this slot's name word, which the step-1 path passes to MakeMemcardPath_sel.
        c.A1 = ram.ReadU32(c.V0);
        // Step 0 initialises the card and step 1 erases the file. Any other step returns 0 and
        // does nothing.
        if (
c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (
c.V1 == c.V0)
            {
                c.V0 = 0u;
                goto l___lbl_0;
            }
            else
            {
                c.V0 = 0u;
                goto l___lbl_1;
            }
        }
        c.RA = 2149269204u;
        // Initialises the card, loads 10 retries and moves to step 1.
        MemcardInit_sel(c, m);
        c.V0 = 2149318656u;
        c.V0 = ram.ReadU32((c.V0 - 20500u));
        c.V1 = 10u;
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20488u), c.V1);
        c.V0 = c.V0 + 1u;
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20500u), c.V0);
        c.V0 = 0u;
        goto l___lbl_1;
        l___lbl_0:
        c.A0 = c.SP + 16u;
        c.RA = 2149269252u;
        MakeMemcardPath_sel(c, m);
        c.A0 = c.S0;
        c.A1 = 0u;
        c.A2 = c.SP + 16u;
        c.RA = 2149269268u;
        // Erases the file named by the slot's word on port S0.
        MemcardEraseFile_sel(c, m);
        if (
c.V0 == 0u)
        {
            c.V1 = 4294967295u;
        }
        else
        {
            c.V1 = 4294967295u;
            c.V0 = 2149318656u;
            c.V0 = ram.ReadU32((c.V0 - 20488u));
            // A failed erase uses up a retry and stays at step 1. Going past 10 failures returns
            // −1.
            c.V0 = c.V0 - 1u;
            c.At = 2149318656u;
            ram.WriteU32((c.At - 20488u), c.V0);
            if (c.V0 != c.V1)
            {
                c.V0 = 0u;
                goto l___lbl_1;
            }
            else
            {
                c.V0 = 0u;
                c.V0 = 4294967295u;
                goto l___lbl_1;
            }
        }
        // On success, the slot's −14112 entry, 60 bytes before its −14052 entry in the same row,
        // is set to −3, and the call returns 1 with the step left at 1.
        c.V0 = c.S3 - 60u;
        c.V0 = c.S2 + c.V0;
        c.V0 = c.S1 + c.V0;
        c.V1 = 4294967293u;
        ram.WriteU32(c.V0, c.V1);
        c.V0 = 1u;
        l___lbl_1:
        c.RA = ram.ReadU32(c.SP + 64u);
        c.S3 = ram.ReadU32(c.SP + 60u);
        c.S2 = ram.ReadU32(c.SP + 56u);
        c.S1 = ram.ReadU32(c.SP + 52u);
        c.S0 = ram.ReadU32(c.SP + 48u);
        c.SP = c.SP + 72u;
    }

    // =======================================================
    // func_801B4234
    // =======================================================
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MemCardSetPort_sel(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.At = 2149318656u;
        // Resets the step to 0 and stores A0 as the slot that the load and erase paths split into
        // port and block.
        ram.WriteU32((c.At - 20500u), 0u);
        c.At = 2149318656u;
        ram.WriteU32((c.At - 20496u), c.A0);
    }
    }
}
