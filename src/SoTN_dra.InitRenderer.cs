/*
 * Sets up and fills fixed-address memory structures by running MIPS-style register code on a
 * CpuContext against emulated memory. InitRenderer walks seven pairs of parallel arrays and passes
 * each element address in A0 to a matching SoTN_main initializer. It then fills 16 records of 40
 * bytes from a table of halfword pairs. HideAllBackgroundLayers zeroes one field in 16 records
 * spaced 48 bytes apart, plus one separate word. RenderTilemap lets a widescreen pre-hook decide
 * whether RenderTilemap_Impl runs, and every method exchanges data only through registers and
 * memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRenderer(CpuContext c, IMemory m)
    {
        // Memory is cast to PSMemory for typed reads and writes, while each call still receives
        // the original IMemory.
        var rm = (PSMemory)m;
        // Opens a 32-byte stack frame that keeps the callee-saved S0–S2 and RA at offsets 16–28;
        // the same slots are read back, and SP is restored, before returning.
        c.SP = c.SP - 32U;
        rm.WriteU32(c.SP + 24U, c.S2);
        c.S2 = 2147745792U;
        c.S2 = c.S2 + 1916U;
        rm.WriteU32(c.SP + 20U, c.S1);
        c.S1 = 2147811328U;
        c.S1 = c.S1 + 32624U;
        rm.WriteU32(c.SP + 16U, c.S0);
        // S0 counts elements, while S2 and S1 point at the current element of each array in the
        // pair.
        c.S0 = 0U;
        rm.WriteU32(c.SP + 28U, c.RA);
        while (true)
        {
            // Interrupts are polled on every iteration here and in each loop below.
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            // RA is loaded before each call so that callee code reading or saving RA finds a
            // return address, as a jump-and-link would leave.
            c.RA = 2148453416U;
            SoTN_main.SetPolyGT4(c, m);
            c.A0 = c.S1;
            c.RA = 2148453424U;
            SoTN_main.SetPolyGT4(c, m);
            // S0 is bumped before the signed compare, so the body runs exactly 768 times. S1
            // advances only when the loop continues, which keeps both pointers in step at the
            // 52-byte stride.
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 52U;
            c.V0 = ((int)c.S0 < 768) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 52U;
        }
        c.S1 = c.S1 + 52U; // S1 + 34H
        // Each following loop repeats this pattern with new bases, count and stride: SetSprt16
        // 640×16, SetTile 256×16, SetLineG2 256×20, SetPolyG4 256×36, SetSprt 512×20 and
        // SetPolyGT3 48×40.
        c.S2 = 2147811328U;
        c.S2 = c.S2 - 7428U;
        c.S1 = 2147876864U;
        c.S1 = c.S1 + 23280U;
        c.S0 = 0U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2148453472U;
            SoTN_main.SetSprt16(c, m);
            c.A0 = c.S1;
            c.RA = 2148453480U;
            SoTN_main.SetSprt16(c, m);
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 16U;
            c.V0 = ((int)c.S0 < 640) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 16U;
        }
        c.S1 = c.S1 + 16U; // S1 + 10H
        c.S2 = 2147811328U;
        c.S2 = c.S2 + 2812U;
        c.S1 = 2147942400U;
        c.S1 = c.S1 - 32016U;
        c.S0 = 0U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2148453528U;
            SoTN_main.SetTile(c, m);
            c.A0 = c.S1;
            c.RA = 2148453536U;
            SoTN_main.SetTile(c, m);
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 16U;
            c.V0 = ((int)c.S0 < 256) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 16U;
        }
        c.S1 = c.S1 + 16U; // S1 + 10H
        c.S2 = 2147811328U;
        c.S2 = c.S2 - 12548U;
        c.S1 = 2147876864U;
        c.S1 = c.S1 + 18160U;
        c.S0 = 0U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2148453584U;
            SoTN_main.SetLineG2(c, m);
            c.A0 = c.S1;
            c.RA = 2148453592U;
            SoTN_main.SetLineG2(c, m);
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 20U;
            c.V0 = ((int)c.S0 < 256) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 20U;
        }
        c.S1 = c.S1 + 20U; // S1 + 14H
        c.S2 = 2147811328U;
        c.S2 = c.S2 - 23684U;
        c.S1 = 2147876864U;
        c.S1 = c.S1 + 7024U;
        c.S0 = 0U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2148453640U;
            SoTN_main.SetPolyG4(c, m);
            c.A0 = c.S1;
            c.RA = 2148453648U;
            SoTN_main.SetPolyG4(c, m);
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 36U;
            c.V0 = ((int)c.S0 < 256) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 36U;
        }
        c.S1 = c.S1 + 36U; // S1 + 24H
        c.S2 = 2147811328U;
        c.S2 = c.S2 + 6908U;
        c.S1 = 2147942400U;
        c.S1 = c.S1 - 27920U;
        c.S0 = 0U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2148453696U;
            SoTN_main.SetSprt(c, m);
            c.A0 = c.S1;
            c.RA = 2148453704U;
            SoTN_main.SetSprt(c, m);
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 20U;
            c.V0 = ((int)c.S0 < 512) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 20U;
        }
        c.S1 = c.S1 + 20U; // S1 + 14H
        c.S2 = 2147811328U;
        c.S2 = c.S2 - 14468U;
        c.S1 = 2147876864U;
        c.S1 = c.S1 + 16240U;
        c.S0 = 0U;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S2;
            c.RA = 2148453752U;
            SoTN_main.SetPolyGT3(c, m);
            c.A0 = c.S1;
            c.RA = 2148453760U;
            SoTN_main.SetPolyGT3(c, m);
            c.S0 = c.S0 + 1U;
            c.S2 = c.S2 + 40U;
            c.V0 = ((int)c.S0 < 48) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.S1 = c.S1 + 40U;
        }
        c.S1 = c.S1 + 40U; // S1 + 28H
        // A1 walks 16 destination records of 40 bytes, and V1 stays at A1+31, so V1-29 is A1+2 and
        // V1+4 is A1+35. A2 and A0 read the halfwords at offsets 0 and 2 of 4-byte source entries.
        c.A1 = 2148073472U;
        c.A1 = c.A1 + 32028U;
        c.S0 = 0U;
        c.A3 = 4294967294U; // FFFFFFFEH
        c.V1 = c.A1 + 31U; // A1 + 1FH
        c.V0 = 2148139008U;
        c.V0 = c.V0 + 8632U;
        c.A0 = c.V0 + 2U; // V0 + 2H
        c.A2 = c.V0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = rm.ReadU16(c.A2);
            c.A2 = c.A2 + 4U;
            rm.WriteU16(c.A1, (ushort)c.V0);
            c.V0 = rm.ReadU16(c.A0);
            c.S0 = c.S0 + 1U;
            // Keeps the low 9 bits of the second halfword, so 0x0A05 stores 5 at A1+2.
            c.V0 = c.V0 & 511U;
            rm.WriteU16(c.V1 - 29U, (ushort)c.V0);
            c.V0 = rm.ReadU16(c.A0);
            c.A0 = c.A0 + 4U;
            // Shifting left 16 then arithmetic right 24 yields the high byte of the halfword,
            // sign-extended. The mask then clears bit 0, so 0x0B05 stores 10 at A1+35.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 24);
            c.V0 = c.V0 & c.A3;
            rm.WriteU8(c.V1 + 4U, (byte)c.V0);
            // Reads back the halfword just written at A1 before A1 advances. Shifting left 16 then
            // arithmetic right 22 divides it by 64 with sign, so 320 gives 5, and 5+16=21 is
            // stored at A1+31.
            c.V0 = rm.ReadU16(c.A1);
            c.A1 = c.A1 + 40U;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 22);
            c.V0 = c.V0 + 16U;
            rm.WriteU8(c.V1, (byte)c.V0);
            c.V0 = ((int)c.S0 < 16) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                break;
            }
            c.V1 = c.V1 + 40U;
        }
        c.V1 = c.V1 + 40U; // V1 + 28H
        c.RA = rm.ReadU32(c.SP + 28U);
        c.S2 = rm.ReadU32(c.SP + 24U);
        c.S1 = rm.ReadU32(c.SP + 20U);
        c.S0 = rm.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HideAllBackgroundLayers(CpuContext c, IMemory m)
    {
        var rm = (PSMemory)m;
        // One word at base+12448 is cleared before the loop.
        c.At = 2147942400U;
        rm.WriteU32(c.At + 12448U, 0U);
        // V0 steps 720, 672, … 0, so the do-while zeroes the word at offset 12532 in 16 records 48
        // bytes apart, last to first. It stops once V0 reaches -48 under the signed test.
        c.V0 = 720U;
        do
        {
            Interrupts.Poll(c, m);
            c.At = 2147942400U;
            c.At = c.At + c.V0;
            rm.WriteU32(c.At + 12532U, 0U);
            c.V0 = c.V0 - 48U;
        }
        while ((int)c.V0 >= 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RenderTilemap(CpuContext c, IMemory m)
    {
        // The widescreen hook runs first. When PreHook.Run returns false the implementation is
        // skipped; otherwise RenderTilemap_Impl runs with the same context and memory.
        if (!PreHook.Run(WidescreenPatch.RenderTilemapWideHook, c, m))
        {
            return;
        }
        RenderTilemap_Impl(c, m);
    }
}
