/*
 * Stage-0 display and state setup, using CpuContext registers for arguments (A0–A3), results (V0)
 * and a guest stack (SP), and PSMemory for fixed guest addresses. SetStageDisplayBuffer_st0 and
 * SetTitleDisplayBuffer_st0 fill two draw environments and two display environments through
 * SetDefDrawEnv/SetDefDispEnv, then patch their clip rows, byte 24 and colour bytes directly.
 * SetStageCinematicBorders and SetDisplayBufferColorsToBlack_st0 write into those same structures,
 * so their addresses must stay in step with the setup calls. InitClutIndices fills a 768-entry
 * table from GetClut, and IsSkipRequested returns 0 or 1 in V0. Methods that open a stack frame
 * save RA and the S registers they use, and restore them before returning.
 */
using Recompiled.Translation;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_st0
{
    /// <summary>
    /// Stores the caller's A0 word at 0x80040000 - 14540 and zeroes three words at 0x80070000 +
    /// 12384, 0x80070000 - 15460 and 0x80070000 - 15456. It opens no frame and returns nothing in
    /// V0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetGameState_st0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // At is reloaded before every store because each address is formed as a base plus a signed
        // offset. Changing a base without its offset moves the write.
        c.At = 2147745792u;
        mem.WriteU32(c.At - 14540u, c.A0);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12384u, c.Zero);
        c.At = 2147942400u;
        mem.WriteU32(c.At - 15460u, c.Zero);
        c.At = 2147942400u;
        mem.WriteU32(c.At - 15456u, c.Zero);
        return;
    }

    /// <summary>
    /// Fills a 768-entry ushort table at 0x8003C104 (0x80040000 + 0xFFFFC104 wraps to 0x80040000 -
    /// 0x3EFC) with GetClut results. It runs three sweeps of 16 rows (y 240–255) by 16 columns
    /// stepping by 16: x 512–752, then x 0–240, then x 256–496.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitClutIndices(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // 0xFFFFFFD8 is -40, so this reserves a 40-byte frame. S0–S4 and RA are saved at SP+16
        // through SP+36 and read back from the same slots before return.
        c.SP = c.SP + 0xFFFFFFD8u;
        mem.WriteU32(0x1Cu + c.SP, c.S3);
        // S3 is the running table index across all three sweeps and is never reset, so the second
        // sweep starts at entry 256 and the third at entry 512.
        c.S3 = (uint)((int)(0u | c.Zero));
        mem.WriteU32(0x18u + c.SP, c.S2);
        c.S2 = 0u + 0xF0u;
        mem.WriteU32(0x20u + c.SP, c.S4);
        c.S4 = 2147745792u;
        c.S4 = c.S4 + 0xFFFFC104u;
        mem.WriteU32(0x24u + c.SP, c.RA);
        mem.WriteU32(0x14u + c.SP, c.S1);
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.S0 = 0u + 0x200u;
        while (true) {
            // Poll runs in every outer and inner iteration, so pending interrupts are handled
            // during the 768 GetClut calls.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The write pointer is rebuilt at each row as base + S3 × 2. It agrees with the
            // pointer advanced inside the row because S3 grows by exactly 16 per row.
            c.V0 = c.S3 << 1;
            c.S1 = c.V0 + c.S4;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // GetClut receives x in A0 and y in A1.
                c.A0 = (uint)((int)(0u | c.S0));
                c.A1 = (uint)((int)(0u | c.S2));
                c.RA = 0x801B009C;
                SoTN_main.GetClut(c, m);
                // Only the low 16 bits of GetClut's V0 result are stored.
                mem.WriteU16(0u + c.S1, (ushort)c.V0);
                c.S1 = c.S1 + 2u;
                c.S0 = c.S0 + 16u;
                // The signed compare ends the row once x reaches 768, giving 16 columns: 512, 528,
                // …, 752.
                c.V0 = (uint)((int)c.S0 < 768 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // The index is bumped here only when the row continues. The increment after the
                // inner loop covers the last column, so each row adds 15 + 1 = 16.
                c.S3 = (uint)((int)c.S3 + 1);
            }
            c.S3 = (uint)((int)c.S3 + 1);
            c.S2 = (uint)((int)c.S2 + 1);
            // Rows y = 240 through 255 are done when S2 reaches 256.
            c.V0 = (uint)((int)c.S2 < 256 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S0 = 0u + 0x200u;
        }
        c.S0 = 0u + 0x200u;
        c.S2 = 0u + 0xF0u;
        c.S4 = 2147745792u;
        c.S4 = c.S4 + 0xFFFFC104u;
        // Second sweep: columns 0–240, exiting at 256, which writes entries 256–511.
        c.S0 = (uint)((int)(0u | c.Zero));
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.S3 << 1;
            c.S1 = c.V0 + c.S4;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (uint)((int)(0u | c.S0));
                c.A1 = (uint)((int)(0u | c.S2));
                c.RA = 0x801B00E8;
                SoTN_main.GetClut(c, m);
                mem.WriteU16(0u + c.S1, (ushort)c.V0);
                c.S1 = c.S1 + 2u;
                c.S0 = c.S0 + 16u;
                c.V0 = (uint)((int)c.S0 < 256 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = (uint)((int)c.S3 + 1);
            }
            c.S3 = (uint)((int)c.S3 + 1);
            c.S2 = (uint)((int)c.S2 + 1);
            c.V0 = (uint)((int)c.S2 < 256 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S0 = (uint)((int)(0u | c.Zero));
        }
        c.S0 = (uint)((int)(0u | c.Zero));
        c.S2 = 0u + 0xF0u;
        c.S4 = 2147745792u;
        c.S4 = c.S4 + 0xFFFFC104u;
        // Third sweep: columns 256–496, exiting at 512, which writes entries 512–767.
        c.S0 = 0u + 0x100u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.S3 << 1;
            c.S1 = c.V0 + c.S4;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (uint)((int)(0u | c.S0));
                c.A1 = (uint)((int)(0u | c.S2));
                c.RA = 0x801B0134;
                SoTN_main.GetClut(c, m);
                mem.WriteU16(0u + c.S1, (ushort)c.V0);
                c.S1 = c.S1 + 2u;
                c.S0 = c.S0 + 16u;
                c.V0 = (uint)((int)c.S0 < 512 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = (uint)((int)c.S3 + 1);
            }
            c.S3 = (uint)((int)c.S3 + 1);
            c.S2 = (uint)((int)c.S2 + 1);
            c.V0 = (uint)((int)c.S2 < 256 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S0 = 0u + 0x100u;
        }
        c.S0 = 0u + 0x100u;
        // Restores the saved registers and pops the 40-byte frame, so the caller's S registers, RA
        // and SP come back unchanged.
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
    }

    /// <summary>
    /// PreHook.Run gets the first chance at ClearScreen. When it returns false, ClearScreen_Impl is
    /// skipped and nothing is cleared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClearScreen(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.ClearScreen, c, m)) {
            return;
        }
        ClearScreen_Impl(c, m);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClearScreen_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 32-byte frame. RA is saved at SP+24, and a four-halfword rectangle is built at
        // SP+16 whose address goes to ClearImage in A0.
        c.SP = c.SP + 0xFFFFFFE0u;
        c.V0 = 0u + 0x200u;
        c.A0 = (uint)((int)(c.SP + 16u));
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = (uint)((int)(0u | c.Zero));
        mem.WriteU32(0x18u + c.SP, c.RA);
        // The rectangle is x = 0, y = 0, width 512, height 512, with V0 = 0x200 written to both
        // size fields. A1–A3 are passed as zero.
        mem.WriteU16(0x10u + c.SP, (ushort)((int)(0u | c.Zero)));
        mem.WriteU16(0x12u + c.SP, (ushort)((int)(0u | c.Zero)));
        mem.WriteU16(0x14u + c.SP, (ushort)c.V0);
        mem.WriteU16(0x16u + c.SP, (ushort)c.V0);
        c.RA = 0x801B01B0;
        SoTN_main.ClearImage(c, m);
        // Restores RA and pops the frame after ClearImage returns.
        c.RA = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// Zeroes bytes 25–27 of both structures that the display-buffer setups pass to SetDefDrawEnv.
    /// 0x80040000 - 13531 is 25 bytes past the first (0x8003CB0C = 0x80040000 - 13556), and
    /// 0x80050000 + 17177 is 25 bytes past the second (0x80050000 + 17152). In the libgpu DRAWENV
    /// layout these are the background colour bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetDisplayBufferColorsToBlack_st0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13531u, (byte)(0u | c.Zero));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13530u, (byte)(0u | c.Zero));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13529u, (byte)(0u | c.Zero));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17177u, (byte)(0u | c.Zero));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17178u, (byte)(0u | c.Zero));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17179u, (byte)(0u | c.Zero));
        return;
    }

    /// <summary>
    /// Writes halfword offsets 2 and 6 (clip y and height in the DRAWENV layout) of both draw
    /// environments. The first gets y = 20 and height 207. The second gets height 207 and a y
    /// chosen by A0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetStageCinematicBorders(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP + 0xFFFFFFE8u;
        c.V1 = 0u + 0x14u;
        c.V0 = 0u + 0xCFu;
        mem.WriteU32(0x10u + c.SP, c.RA);
        c.At = 2147745792u;
        mem.WriteU16(c.At - 13554u, (ushort)c.V1);
        c.At = 2147745792u;
        mem.WriteU16(c.At - 13550u, (ushort)c.V0);
        // Example: SetStageDisplayBuffer_st0 passes A0 = 0 and places the second draw environment
        // at y 0, so its clip y becomes 20. A nonzero A0 gives 276, which is 20 rows into an
        // environment at y 256.
        if (c.A0 != 0u) {
            c.V0 = 0u + 0x114u;
            c.At = 2147811328u;
            mem.WriteU16(c.At + 17154u, (ushort)c.V0);
        } else {
            // Both branches load 276 into V0, but this zero branch stores V1 (20) instead.
            c.V0 = 0u + 0x114u;
            c.At = 2147811328u;
            mem.WriteU16(c.At + 17154u, (ushort)c.V1);
        }
        c.V0 = 0u + 0xCFu;
        c.At = 2147811328u;
        mem.WriteU16(c.At + 17158u, (ushort)c.V0);
        // Sets byte 24 of both draw environments to 1, then has their colour bytes zeroed.
        c.V0 = 0u + 0x1u;
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17176u, (byte)c.V0);
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13532u, (byte)c.V0);
        c.RA = 0x801B0260;
        SetDisplayBufferColorsToBlack_st0(c, m);
        // Clears byte 17 of both display environments: 17244 + 17 for the second, and -13447 for
        // the first, because the first sits at 0x8003CB0C + 92 = 0x80040000 - 13464.
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17261u, (byte)(0u | c.Zero));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13447u, (byte)(0u | c.Zero));
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Sets draw environments at (0,0) and (256,0) and display environments at (256,0) and (0,0),
    /// each 256 wide and 240 high. It then applies the stage clip rows through
    /// SetStageCinematicBorders with A0 = 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetStageDisplayBuffer_st0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 40-byte frame that saves S0, S1 and RA. S1 holds the first draw environment's
        // base for the whole method.
        c.SP = c.SP + 0xFFFFFFD8u;
        mem.WriteU32(0x1Cu + c.SP, c.S1);
        c.S1 = 2147745792u;
        c.S1 = c.S1 + 0xFFFFCB0Cu;
        c.A0 = (uint)((int)(0u | c.S1));
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = 0u + 0x100u;
        mem.WriteU32(0x18u + c.SP, c.S0);
        // The height of 240 is the fifth argument. It is passed in the stack slot at SP+16 and
        // stored again before each of the four calls.
        c.S0 = 0u + 0xF0u;
        mem.WriteU32(0x20u + c.SP, c.RA);
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B02B4;
        SoTN_main.SetDefDrawEnv(c, m);
        c.A0 = 2147811328u;
        c.A0 = c.A0 + 17152u;
        c.A1 = 0u + 0x100u;
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = 0u + 0x100u;
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B02D0;
        SoTN_main.SetDefDrawEnv(c, m);
        // The first display environment lives 92 bytes after the first draw environment, which is
        // why S1 must keep its base across the earlier calls.
        c.A0 = (uint)((int)(c.S1 + 92u));
        c.A1 = 0u + 0x100u;
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = 0u + 0x100u;
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B02E8;
        SoTN_main.SetDefDispEnv(c, m);
        c.A0 = 2147811328u;
        c.A0 = c.A0 + 17244u;
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = 0u + 0x100u;
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B0304;
        SoTN_main.SetDefDispEnv(c, m);
        c.A0 = (uint)((int)(0u | c.Zero));
        c.RA = 0x801B030C;
        SetStageCinematicBorders(c, m);
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
        return;
    }

    /// <summary>
    /// Performs the same four calls as the stage version but with 512-wide areas stacked
    /// vertically. The draw environments are at (0,0) and (0,256), and the display environments at
    /// (0,256) and (0,0), all with height 240.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetTitleDisplayBuffer_st0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP + 0xFFFFFFD8u;
        mem.WriteU32(0x1Cu + c.SP, c.S1);
        c.S1 = 2147745792u;
        c.S1 = c.S1 + 0xFFFFCB0Cu;
        c.A0 = (uint)((int)(0u | c.S1));
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = 0u + 0x200u;
        mem.WriteU32(0x18u + c.SP, c.S0);
        c.S0 = 0u + 0xF0u;
        mem.WriteU32(0x20u + c.SP, c.RA);
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B0358;
        SoTN_main.SetDefDrawEnv(c, m);
        c.A0 = 2147811328u;
        c.A0 = c.A0 + 17152u;
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = 0u + 0x100u;
        c.A3 = 0u + 0x200u;
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B0374;
        SoTN_main.SetDefDrawEnv(c, m);
        c.A0 = (uint)((int)(c.S1 + 92u));
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = 0u + 0x100u;
        c.A3 = 0u + 0x200u;
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B038C;
        SoTN_main.SetDefDispEnv(c, m);
        c.A0 = 2147811328u;
        c.A0 = c.A0 + 17244u;
        c.A1 = (uint)((int)(0u | c.Zero));
        c.A2 = (uint)((int)(0u | c.Zero));
        c.A3 = 0u + 0x200u;
        mem.WriteU32(0x10u + c.SP, c.S0);
        c.RA = 0x801B03A8;
        SoTN_main.SetDefDispEnv(c, m);
        // Instead of calling SetStageCinematicBorders, it writes the clip rows directly: y 256 and
        // height 240 for the second draw environment, and y 0 and height 240 for the first.
        c.V0 = 0u + 0x100u;
        c.At = 2147811328u;
        mem.WriteU16(c.At + 17154u, (ushort)c.V0);
        c.V0 = 0u + 0xF0u;
        c.At = 2147811328u;
        mem.WriteU16(c.At + 17158u, (ushort)c.V0);
        c.At = 2147745792u;
        mem.WriteU16(c.At - 13550u, (ushort)c.V0);
        // V0 = 1 is stored to byte 24 of both draw environments before the colour bytes are zeroed
        // and byte 17 of both display environments is cleared.
        c.V0 = 0u + 0x1u;
        c.At = 2147745792u;
        mem.WriteU16(c.At - 13554u, (ushort)((int)(0u | c.Zero)));
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17176u, (byte)c.V0);
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13532u, (byte)c.V0);
        c.RA = 0x801B03EC;
        SetDisplayBufferColorsToBlack_st0(c, m);
        c.At = 2147811328u;
        mem.WriteU8(c.At + 17261u, (byte)(0u | c.Zero));
        c.At = 2147745792u;
        mem.WriteU8(c.At - 13447u, (byte)(0u | c.Zero));
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
        return;
    }

    /// <summary>
    /// Returns V0 = 1 only if bit 0x800 of the halfword at 0x80090000 + 29844 is set and, in
    /// addition, either bit 2 of the word at 0x80040000 - 13564 is set or the word at 0x80040000 -
    /// 16928 is nonzero. Otherwise it returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void IsSkipRequested(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29844u);
        c.V0 = (uint)((int)(c.V0 & 2048u));
        if (c.V0 == 0u) {
            c.V0 = (uint)((int)(0u | c.Zero));
            return;
        }
        // Each test reloads V0 with its own memory value, so the result-looking writes just before
        // it are overwritten. Only V0 at each return is the answer.
        c.V0 = (uint)((int)(0u | c.Zero));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13564u);
        c.V0 = (uint)((int)(c.V0 & 2u));
        if (c.V0 != 0u) {
            c.V0 = 0u + 0x1u;
            return;
        }
        c.V0 = 0u + 0x1u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 16928u);
        if (c.V0 != 0u) {
            c.V0 = 0u + 0x1u;
            return;
        }
        c.V0 = 0u + 0x1u;
        c.V0 = (uint)((int)(0u | c.Zero));
        return;
    }
}
