using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs LoadFileSim, itself left out
    /// <summary>
    /// Runs one call of the prologue-end step. Only step 1 (the word at 2147942400+12384) loads
    /// anything; every other step, and any call where loading fails or is still pending, ends in
    /// the call through the word at 2147745792-14416.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandlePrologueEnd(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Prologue
        c.SP = c.SP - 24;
        
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 + 12384);
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            mem.WriteU32(c.SP + 16, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 16, c.RA);
            
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            // With the word at +30892 zero, files 6 and 7 are loaded here. Otherwise nothing is
            // loaded, and the step advances only once the word at 2147942400-15440 reads zero.
            if (c.V0 == 0)
            {
                c.A0 = 6;
            }
            else
            {
                c.A0 = 6;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15440);
                if (c.V0 != 0)
                {
                    goto block_6;
                }
                goto block_4;
            }
            
            c.A1 = 0;
            // RA holds the emulated return address the callee sees, so each call site sets its own
            // value before the call.
            c.RA = 2148430812;
            LoadFileSim(c, m);
            // A negative result leaves the step at 1, so the next call retries from file 6. If 7
            // fails after 6 succeeded, file 6 is loaded again.
            if ((int)c.V0 < 0)
            {
                c.A0 = 7;
                goto block_6;
            }
            c.A0 = 7;
            c.A1 = 0;
            c.RA = 2148430828;
            LoadFileSim(c, m);
            if ((int)c.V0 < 0)
            {
                goto block_6;
            }
            
            block_4:
            c.RA = 2148430844;
            // A nonzero result plays sound 128 before the buffer colour is cleared.
            func_80131F68(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 128;
                c.RA = 2148430860;
                PlaySfx(c, m);
            }
            c.RA = 2148430868;
            SetGPUBuffRGBZero(c, m);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            // The step moves from 1 to 2 only after both loads succeed or the wait ends.
            c.V0 = c.V0 + 1;
            c.At = 2147942400;
            mem.WriteU32(c.At + 12384, c.V0);
            goto block_8;
        }
        
        block_6:
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14416);
        c.RA = 2148430920;
        // A0 is passed through as it stands: 6 or 7 after a failed load, otherwise the caller's
        // value.
        Dispatcher.Call(c, m, c.V0);
        
        block_8:
        c.RA = mem.ReadU32(c.SP + 16);
        // Epilogue
        c.SP = c.SP + 24;
    }
#endif
#if false // Left out of the build (see README): needs HandlePlay, itself left out
    /// <summary>
    /// Advances the main-menu sequence one step per call. Steps 0 to 7 are handled, and any larger
    /// value returns with no effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MainMenuHandler(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Prologue
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 + 12384);
        c.SP = c.SP - 280;
        
        // The compare is unsigned, so any value with the top bit set also counts as out of range.
        c.V0 = c.V1 < 8 ? 1u : 0u;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 272, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 272, c.RA);
            // Each table entry is 4 bytes. For example, step 3 reads 2148401152-18424+12.
            c.V0 = c.V1 << 2;
            c.At = 2148401152;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 18424);
            {
                // Entries are code addresses. Known ones map to labels here, and any other address
                // is run through Dispatcher.
                uint key = c.V0;
                if (key == 2148430988) goto sw_4325_0;
                if (key == 2148431060) goto sw_4325_1;
                if (key == 2148431140) goto sw_4325_2;
                if (key == 2148431196) goto sw_4325_3;
                if (key == 2148431292) goto sw_4325_4;
                if (key == 2148431348) goto sw_4325_5;
                if (key == 2148431448) goto sw_4325_6;
                if (key == 2148431476) goto sw_4325_7;
                if (key == 2148432672) goto sw_4325_8;
                if (key == 2148432688) goto sw_4325_9;
                if (key == 2148432704) goto sw_4325_10;
                if (key == 2148432720) goto sw_4325_11;
                if (key == 2148432736) goto sw_4325_12;
                if (key == 2148432752) goto sw_4325_13;
                if (key == 2148432768) goto sw_4325_14;
                if (key == 2148432784) goto sw_4325_15;
                if (key == 2148432800) goto sw_4325_16;
                if (key == 2148432808) goto block_22;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            
            sw_4325_0:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            // 69 goes to +29856 on every pass. With the word at +30892 nonzero, the step also
            // writes 1 at -15464 and 3 at -17668 and copies 69 to +31000.
            c.V1 = 69;
            c.At = 2148073472;
            mem.WriteU32(c.At + 29856, c.V1);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2147942400;
                mem.WriteU32(c.At - 15464, c.V0);
                c.V0 = 3;
                c.At = 2147942400;
                mem.WriteU32(c.At - 17668, c.V0);
                c.At = 2148073472;
                mem.WriteU32(c.At + 31000, c.V1);
            }
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
            goto block_9;
            
            sw_4325_1:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            // Steps 1, 3 and 5 share this shape. With the word at +30892 zero they load
            // synchronously and retry on a negative result; otherwise they hold the step until the
            // word at -15440 reads zero.
            if (c.V0 == 0)
            {
                c.A0 = 12;
            }
            else
            {
                c.A0 = 12;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15440);
                if (c.V0 != 0)
                {
                    goto block_12;
                }
                goto block_2;
            }
            c.A1 = 0;
            c.RA = 2148431116;
            LoadFileSim(c, m);
            if ((int)c.V0 < 0)
            {
                goto block_12;
            }
            
            block_2:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
            goto block_9;
            
            sw_4325_2:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2147942400;
                mem.WriteU32(c.At - 15464, c.V0);
                // This has the same shape as step 0 but writes 13, and writes nothing to +29856 or
                // +31000.
                c.V0 = 13;
                c.At = 2147942400;
                mem.WriteU32(c.At - 17668, c.V0);
            }
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
            goto block_9;
            
            sw_4325_3:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15440);
                if (c.V0 != 0)
                {
                    goto block_12;
                }
                goto block_5;
            }
            // File 0 is loaded with 2 and then 3. A failure on the second call repeats both on the
            // next call.
            c.A1 = 2;
            c.RA = 2148431252;
            LoadFileSim(c, m);
            if ((int)c.V0 < 0)
            {
                c.A0 = 0;
                goto block_12;
            }
            c.A0 = 0;
            c.A1 = 3;
            c.RA = 2148431268;
            LoadFileSim(c, m);
            if ((int)c.V0 < 0)
            {
                goto block_12;
            }
            
            block_5:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
            goto block_9;
            
            sw_4325_4:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2147942400;
                mem.WriteU32(c.At - 15464, c.V0);
                c.V0 = 256;
                c.At = 2147942400;
                mem.WriteU32(c.At - 17668, c.V0);
            }
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
            goto block_9;
            
            sw_4325_5:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 30892);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 - 15440);
                if (c.V0 != 0)
                {
                    goto block_12;
                }
                goto block_8;
            }
            c.A1 = 1;
            c.RA = 2148431404;
            LoadFileSim(c, m);
            if ((int)c.V0 < 0)
            {
                goto block_12;
            }
            
            // Only step 5 reaches this. It clears the word at 2147745792-13916 before the step
            // becomes 6.
            block_8:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.At = 2147745792;
            mem.WriteU32(c.At - 13916, 0U);
            c.V0 = c.V0 + 1;
            
            block_9:
            c.At = 2147942400;
            mem.WriteU32(c.At + 12384, c.V0);
            goto block_12;
            
            sw_4325_6:
            c.V0 = 2147745792;
            // Step 6 calls through the word at -14476 on every call and never advances the step
            // itself.
            c.V0 = mem.ReadU32(c.V0 - 14476);
            c.RA = 2148431468;
            Dispatcher.Call(c, m, c.V0);
            goto block_12;
            
            sw_4325_7:
            c.RA = 2148431484;
            func_800E4970(c, m);
        }
        
        block_12:
        c.RA = mem.ReadU32(c.SP + 272);
        // Epilogue
        c.SP = c.SP + 280;
        return;
        
        sw_4325_8:
        c.RA = 2148432680;
        HandleTitle(c, m);
        goto block_22;
        sw_4325_9:
        c.RA = 2148432696;
        HandlePlay(c, m);
        goto block_22;
        sw_4325_10:
        c.RA = 2148432712;
        HandleGameOver(c, m);
        goto block_22;
        sw_4325_11:
        c.RA = 2148432728;
        HandleNowLoading(c, m);
        goto block_22;
        sw_4325_12:
        c.RA = 2148432744;
        HandleVideoPlayback(c, m);
        goto block_22;
        sw_4325_13:
        c.RA = 2148432760;
        nullsub_9(c, m);
        goto block_22;
        sw_4325_14:
        c.RA = 2148432776;
        HandlePrologueEnd(c, m);
        goto block_22;
        sw_4325_15:
        c.RA = 2148432792;
        MainMenuHandler(c, m);
        goto block_22;
        sw_4325_16:
        c.RA = 2148432808;
        HandleEnding(c, m);
        
        block_22:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
#endif
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void nullsub_9(CpuContext c, IMemory m) {
    }
    /// <summary>
    /// Runs a seven-step logo sequence. Step 0 builds two linked textured primitives, 1 holds, 2
    /// raises grey to 128, 3 holds, 4 lowers grey to 0 and frees them, 5 sets two flags, and 6
    /// waits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleVideoPlayback(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16(c.V0 + 29844);
        // Prologue
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 44, c.RA);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 36, c.S1);
        // Bit 2048 of the halfword at +29844, together with a nonzero word at 2147745792-16928,
        // skips the sequence and goes straight to func_800E4970. The step is left unchanged.
        c.V0 = c.V0 & 2048;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 32, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 32, c.S0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 16928);
            if (c.V0 != 0)
            {
                goto block_26;
            }
        }
        
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 + 12384);
        // Steps of 7 or more do nothing.
        c.V0 = c.V1 < 7 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto block_27;
        }
        c.V0 = c.V1 << 2;
        
        c.At = 2148401152;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 18456);
        {
            uint key = c.V0;
            if (key == 2148429884) goto sw_17829_0;
            if (key == 2148430144) goto sw_17829_1;
            if (key == 2148430236) goto sw_17829_2;
            if (key == 2148430360) goto sw_17829_3;
            if (key == 2148430452) goto sw_17829_4;
            if (key == 2148430584) goto sw_17829_5;
            if (key == 2148430648) goto sw_17829_6;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        sw_17829_0:
        c.V0 = 2147942400;
        // Setup waits while the word at -15440 is nonzero.
        c.V0 = mem.ReadU32(c.V0 - 15440);
        if (c.V0 != 0)
        {
            goto block_27;
        }
        c.A0 = 0;
        c.RA = 2148429912;
        func_800EA538(c, m);
        c.A0 = 26;
        c.RA = 2148429920;
        func_800EA5E4(c, m);
        c.V0 = 1;
        c.At = 2147942400;
        mem.WriteU32(c.At - 15464, c.V0);
        c.V0 = 24;
        c.At = 2147942400;
        mem.WriteU32(c.At - 17668, c.V0);
        c.A0 = 320;
        c.RA = 2148429952;
        SetCgiDisplayBuffer(c, m);
        c.A0 = 4;
        c.A1 = 2;
        c.RA = 2148429964;
        // The returned index is saved at 2148728832+25612, so steps 1 to 4 find the same entries
        // and step 4 can free them.
        AllocPrimitives(c, m);
        // The entry address is base + index*52, built from shifts and adds. For example, index 3
        // gives 2148007936+28652+156.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = 2148007936;
        c.A0 = c.A0 + 28652;
        c.S2 = c.V1 + c.A0;
        c.A0 = c.S2;
        c.A1 = 44U;
        c.A2 = 96U;
        c.A3 = 232U;
        c.S1 = 32U;
        c.At = 2148728832;
        mem.WriteU32(c.At + 25612, c.V0);
        // The fifth to seventh arguments go on the stack at SP+16 to SP+24, after the four passed
        // in A0 to A3.
        mem.WriteU32(c.SP + 16, c.S1);
        mem.WriteU32(c.SP + 20, 0U);
        mem.WriteU32(c.SP + 24, 0U);
        c.RA = 2148430040;
        SetTexturedPrimRect_dra(c, m);
        c.A0 = c.S2;
        c.RA = 2148430048;
        func_801072BC(c, m);
        c.A1 = 60U;
        c.A2 = 208U;
        c.A3 = 192U;
        c.S0 = 28U;
        c.V0 = 4U;
        mem.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
        c.V0 = 64U;
        mem.WriteU16(c.S2 + 26, unchecked((ushort)c.S0));
        // Byte +19 of the first entry is the countdown for step 1, so that step lasts 64 calls.
        mem.WriteU8(c.S2 + 19, unchecked((byte)c.V0));
        // Word 0 of an entry links to the next one, and the second rectangle is drawn on that
        // entry.
        c.S2 = mem.ReadU32(c.S2);
        c.V0 = 16U;
        mem.WriteU32(c.SP + 16, c.V0);
        mem.WriteU32(c.SP + 20, 0U);
        mem.WriteU32(c.SP + 24, c.S1);
        c.A0 = c.S2;
        c.RA = 2148430112;
        SetTexturedPrimRect_dra(c, m);
        c.A0 = c.S2;
        c.RA = 2148430120;
        func_801072DC(c, m);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V1 = 8U;
        mem.WriteU16(c.S2 + 26, unchecked((ushort)c.S0));
        mem.WriteU16(c.S2 + 50, unchecked((ushort)c.V1));
        // This joins block_20 with the step already in V0, so step 0 becomes 1.
        goto block_20;
        sw_17829_1:
        c.V1 = 2148728832;
        c.V1 = mem.ReadU32(c.V1 + 25612);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S2 = c.V0 + c.V1;
        // The counter is re-read after the store, and the step advances only when it reaches zero.
        c.V0 = mem.ReadU8(c.S2 + 19);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S2 + 19, unchecked((byte)c.V0));
        c.V0 = mem.ReadU8(c.S2 + 19);
        if (c.V0 != 0)
        {
            goto block_27;
        }
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V0 = c.V0 + 1;
        goto block_21;
        sw_17829_2:
        c.V1 = 2148728832;
        c.V1 = mem.ReadU32(c.V1 + 25612);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S2 = c.V0 + c.V1;
        // The grey value is byte +4 plus one, kept to 8 bits. At 96 the second entry's +50 is set
        // to 4. At 128 the countdown is reloaded with 128 for step 3 and the step advances.
        c.V0 = mem.ReadU8(c.S2 + 4);
        c.A0 = c.S2;
        c.V0 = c.V0 + 1;
        c.S0 = c.V0 & 255;
        c.A1 = c.S0;
        c.RA = 2148430304;
        DRA_SetPrimGrey(c, m);
        c.V0 = 96U;
        if (c.S0 != c.V0)
        {
            c.V0 = 128U;
        }
        else
        {
            c.V0 = 128U;
            c.V1 = mem.ReadU32(c.S2);
            c.V0 = 4U;
            mem.WriteU16(c.V1 + 50, unchecked((ushort)c.V0));
            c.V0 = 128U;
        }
        if (c.S0 != c.V0)
        {
            c.V0 = 128U;
            goto block_27;
        }
        c.V0 = 128U;
        mem.WriteU8(c.S2 + 19, unchecked((byte)c.V0));
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V0 = c.V0 + 1;
        goto block_21;
        sw_17829_3:
        c.V1 = 2148728832;
        c.V1 = mem.ReadU32(c.V1 + 25612);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S2 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.S2 + 19);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S2 + 19, unchecked((byte)c.V0));
        c.V0 = mem.ReadU8(c.S2 + 19);
        if (c.V0 != 0)
        {
            goto block_27;
        }
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V0 = c.V0 + 1;
        goto block_21;
        sw_17829_4:
        c.V1 = 2148728832;
        c.V1 = mem.ReadU32(c.V1 + 25612);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S2 = c.V0 + c.V1;
        // The grey value is byte +4 minus one, kept to 8 bits, so a stored 0 would wrap to 255. At
        // 64 the second entry's +50 becomes 8. At 0 the primitives are freed by the saved index.
        c.V0 = mem.ReadU8(c.S2 + 4);
        c.A0 = c.S2;
        c.V0 = c.V0 - 1;
        c.S0 = c.V0 & 255;
        c.A1 = c.S0;
        c.RA = 2148430520;
        DRA_SetPrimGrey(c, m);
        c.V0 = 64U;
        if (c.S0 != c.V0)
        {
            c.V0 = 8U;
        }
        else
        {
            c.V0 = 8U;
            c.V1 = mem.ReadU32(c.S2);
            mem.WriteU16(c.V1 + 50, unchecked((ushort)c.V0));
        }
        if (c.S0 != 0)
        {
            goto block_27;
        }
        c.A0 = 2148728832;
        c.A0 = mem.ReadU32(c.A0 + 25612);
        c.RA = 2148430568;
        FreePrimitives(c, m);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.V0 = c.V0 + 1;
        goto block_21;
        sw_17829_5:
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15440);
        if (c.V0 != 0)
        {
            c.V1 = 1U;
            goto block_27;
        }
        c.V1 = 1U;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 12384);
        c.At = 2147745792;
        // Step 5 waits for -15440 to read zero, then sets the words at -14552 and -16128 to 1.
        mem.WriteU32(c.At - 14552, c.V1);
        c.At = 2147745792;
        mem.WriteU32(c.At - 16128, c.V1);
        
        block_20:
        c.V0 = c.V0 + 1;
        
        block_21:
        c.At = 2147942400;
        mem.WriteU32(c.At + 12384, c.V0);
        goto block_27;
        sw_17829_6:
        c.V0 = 2147745792;
        // Step 6 calls through the word at -14468 on every call. It stays in this step while
        // -14552 is nonzero afterwards, then falls into func_800E4970.
        c.V0 = mem.ReadU32(c.V0 - 14468);
        c.RA = 2148430668;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14552);
        if (c.V0 != 0)
        {
            goto block_27;
        }
        
        block_26:
        c.RA = 2148430696;
        func_800E4970(c, m);
        
        block_27:
        c.RA = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        // Epilogue
        c.SP = c.SP + 48;
    }
}
