/*
 * Spawns an entity for a layout entry only when the entry's signed Y at +2 lies within a window
 * around the halfword at 0x80073092, the same value CreateEntityFromLayout_rcat subtracts from Y.
 * The public wrappers first run a WidescreenPatch pre-hook, and that hook can stop the native body
 * from running. Inside the window, the top three bits of the entry's halfword at +4 decide how to
 * treat the slot named by the entry's byte at +6. The spawn happens always, only if that slot's
 * halfword at +38 is zero, or not at all.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
    /// <summary>
    /// PreHook.Run runs the widescreen variant first. When it returns false, the native body is
    /// skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_rcat(CpuContext c, IMemory m) { if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return; CreateEntityWhenInVerticalRange_rcat_Impl(c, m); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_rcat_Impl(CpuContext c, IMemory m) 
        { 
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 24;
            c.V1 = 2147942400U; // 0x80070000
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            // The window is [base-64, base+288], compared as 16-bit signed values. The low bound
            // is clamped to 0 when base-64 is negative. For example, base 40 gives [0, 328] and
            // base 100 gives [36, 388].
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 288;
            }
            else
            {
                c.A2 = c.V1 + 288;
                c.A0 = 0U; // 0x00000000
            }
            // The entry's Y is sign-extended. Both bound checks are inclusive, so a Y equal to
            // either bound still passes.
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
                goto L_80099638;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = a.ReadU16(c.A1 + 4);
                // Flag value 0 spawns only into a slot whose +38 is zero, and 0xA000 spawns
                // unconditionally. 0x8000 and every other value (0x2000, 0x4000, 0x6000, 0xC000,
                // 0xE000) return without spawning.
                c.V1 = c.V0 & 57344U; // 0x0000E000
                c.V0 = 32768U; // 0x00008000
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_80099638;
                        }
                    }
                    else
                    {
                        c.V0 = 40960U; // 0x0000A000
                        if (c.V1 != c.V0)
                        {
                            goto L_80099638;
                        }
                        goto L_LayoutFromIndex;
                    }
                    // The slot address is 0x800762D8 + index*188, because ((i*3) << 4 - i) << 2 =
                    // 47i*4. For example, index 3 gives 0x8007650C.
                    c.V1 = a.ReadU8(c.A1 + 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400U; // 0x80070000
                    c.V1 = c.V1 + 25304U; // 0x000062D8
                    c.A0 = c.V0 + c.V1;
                    // A nonzero halfword at +38, where CreateEntityFromLayout_rcat stores the id,
                    // makes flag 0 skip the spawn.
                    c.V0 = a.ReadU16(c.A0 + 38);
                    if (c.V0 != 0)
                    {
                        goto L_80099638;
                    }
                    goto L_CreateEntity;
                // This is the same slot computation, reached for flag 0xA000, which has no check
                // of +38.
                L_LayoutFromIndex:
                    c.V0 = a.ReadU8(c.A1 + 6);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400U; // 0x80070000
                    c.V0 = c.V0 + 25304U; // 0x000062D8
                    c.A0 = c.A0 + c.V0;
                L_CreateEntity:
                    c.RA = 2149276940U; // 0x801B5D0C
                    CreateEntityFromLayout_rcat(c, m);
                }
            }
        L_80099638:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

    /// <summary>
    /// This uses the same pre-hook pattern for the horizontal check: the widescreen hook decides
    /// whether the native body runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_rcat(CpuContext c, IMemory m) { if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return; CreateEntityWhenInHorizontalRange_rcat_Impl(c, m); }
    }
}
