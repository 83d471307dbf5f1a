using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Arguments arrive in A0 to A2 and results leave in V0. Most methods share the object pointer at
/// 0x80070000-15432 and the flag at 0x80180000-23692. A nonzero flag picks the second set of values
/// or offsets.
/// </summary>
public static class SoTN_w0_045
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.SP -= 24U;
        ram.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20U, c.RA);
        // The function stored at 0x80040000-14412 is called, with the word at +100, only when bit
        // 0x800000 of the word at +52 is set. That call has to come before the clear below, which
        // zeroes both fields.
        c.V0 = ram.ReadU32(c.S0 + 52U);
        c.V1 = 8388608U;
        c.V0 &= c.V1;
        if (c.V0 != 0U) {
            c.V0 = 2147745792U;
            c.V0 = ram.ReadU32(c.V0 - 14412U);
            c.A0 = ram.ReadU32(c.S0 + 100U);
            c.RA = 2149032880U;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47U;
        c.V1 = 0U;
        // This zeroes 47 words, bytes 0 to 187. The count is checked after each write, so exactly
        // 47 are written.
        while (true) {
            Interrupts.Poll(c, m);
            ram.WriteU32(c.A0, 0U);
            c.V1 = c.V1 + 1U;
            c.V0 = (uint) ((int) (c.V1) < (int) (c.A1) ? 1 : 0);
            if (c.V0 == 0U) {
                break;
            }
            c.A0 = c.A0 + 4U;
        }
        c.A0 = c.A0 + 4U;
        c.RA = ram.ReadU32(c.SP + 20U);
        c.S0 = ram.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.SP = c.SP - 32U;
        c.V1 = 2149056512U;
        c.V1 = ram.ReadU32(c.V1 - 23692U);
        // A0 indexes a table of 32-bit source pointers at 0x80180000-23696. A null entry skips
        // both the copy and the upload.
        c.A0 = c.A0 << 2;
        ram.WriteU32(c.SP + 24U, c.RA);
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.A1 = ram.ReadU32(c.At - 23696U);
        // The destination is flag*768 bytes past 0x80070000-4660. Flag 1 gives +768, which is
        // exactly one 384-halfword slot.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400U;
        c.V1 = c.V1 - 4660U;
        if (c.A1 != 0U) {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0U;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A1);
                c.A1 = c.A1 + 2U;
                c.A0 = c.A0 + 1U;
                ram.WriteU16(c.V1, (ushort) (c.V0));
                c.V0 = (uint) ((int) (c.A0) < 384 ? 1 : 0);
                if (c.V0 == 0U) {
                    break;
                }
                c.V1 = c.V1 + 2U;
            }
            c.V1 = c.V1 + 2U;
            // The rectangle at SP+16 is x 0, y 241, width 256, height 3. That is 768 halfwords, or
            // two 384-entry slots, so the upload from the buffer start sends both slots whichever
            // one was filled.
            c.V0 = 256U;
            ram.WriteU16(c.SP + 20U, (ushort) (c.V0));
            c.V0 = 3U;
            ram.WriteU16(c.SP + 22U, (ushort) (c.V0));
            c.V0 = 241U;
            c.A0 = c.SP + 16U;
            c.A1 = 2147942400U;
            c.A1 = c.A1 - 4660U;
            ram.WriteU16(c.SP + 16U, (ushort) 0);
            ram.WriteU16(c.SP + 18U, (ushort) (c.V0));
            c.RA = 2149033068U;
            SoTN_main.LoadImage(c, m);
        } else {
            c.V1 = c.V0 + c.V1;
        }
        c.RA = ram.ReadU32(c.SP + 24U);
        c.SP = c.SP + 32U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.V1 = 2147745792U;
        c.V1 = ram.ReadU32(c.V1 - 14456U);
        c.V0 = 2149056512U;
        c.V0 = ram.ReadU32(c.V0 - 23692U);
        // A nonzero flag moves the target from +64 to +72 of the block pointed to by
        // 0x80040000-14456. Bank 2 uses +68 and +76 the same way.
        if (c.V0 != 0U) {
            c.V1 = c.V1 + 64U;
            c.V1 = c.V1 + 8U;
        } else {
            c.V1 = c.V1 + 64U;
        }
        ram.WriteU32(c.V1, c.A0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.V1 = 2147745792U;
        c.V1 = ram.ReadU32(c.V1 - 14456U);
        c.V0 = 2149056512U;
        c.V0 = ram.ReadU32(c.V0 - 23692U);
        if (c.V0 != 0U) {
            c.V1 = c.V1 + 68U;
            c.V1 = c.V1 + 8U;
        } else {
            c.V1 = c.V1 + 68U;
        }
        ram.WriteU32(c.V1, c.A0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.V0 = 2147942400U;
        c.V0 = ram.ReadU32(c.V0 - 15432U);
        ram.WriteU8(c.V0 + 172U, (byte) (c.A0));
        c.V0 = 2147942400U;
        c.V0 = ram.ReadU32(c.V0 - 15432U);
        ram.WriteU16(c.V0 + 82U, (ushort) 0);
        ram.WriteU16(c.V0 + 80U, (ushort) 0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.V1 = 2147942400U;
        c.V1 = ram.ReadU32(c.V1 - 15432U);
        c.V0 = ram.ReadU32(c.V1 + 8U);
        // This moves the signed velocity at +8 toward zero by A0 and stops at zero instead of
        // crossing it. For example 0x3000 minus 0x2000 leaves 0x1000, and 0x1000 minus 0x2000
        // gives 0. A zero velocity stays zero, and negative values mirror this.
        if ((int) (c.V0) >= 0) {
            c.V0 = c.V0 - c.A0;
            if ((int) (c.V0) >= 0) {
                ram.WriteU32(c.V1 + 8U, c.V0);
            } else {
                ram.WriteU32(c.V1 + 8U, c.V0);
                ram.WriteU32(c.V1 + 8U, 0U);
            }
        } else {
            c.V0 = c.A0 + c.V0;
            if ((int) (c.V0) <= 0) {
                ram.WriteU32(c.V1 + 8U, c.V0);
            } else {
                ram.WriteU32(c.V1 + 8U, c.V0);
                ram.WriteU32(c.V1 + 8U, 0U);
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.V1 = 2147942400U;
        c.V1 = ram.ReadU32(c.V1 - 15432U);
        c.V0 = ram.ReadU32(c.V1 + 12U);
        // This follows the same rule as DecelerateX_w0_045, applied to the word at +12.
        if ((int) (c.V0) >= 0) {
            c.V0 = c.V0 - c.A0;
            if ((int) (c.V0) >= 0) {
                ram.WriteU32(c.V1 + 12U, c.V0);
            } else {
                ram.WriteU32(c.V1 + 12U, c.V0);
                ram.WriteU32(c.V1 + 12U, 0U);
            }
        } else {
            c.V0 = c.A0 + c.V0;
            if ((int) (c.V0) <= 0) {
                ram.WriteU32(c.V1 + 12U, c.V0);
            } else {
                ram.WriteU32(c.V1 + 12U, c.V0);
                ram.WriteU32(c.V1 + 12U, 0U);
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.A1 = 2147942400U;
        c.A1 = ram.ReadU32(c.A1 - 15432U);
        c.V1 = ram.ReadU16(c.A1 + 20U);
        c.V0 = 1U;
        // Only a value of exactly 1 at +20 negates A0, so A0 is given as the speed for the other
        // facing. For example 0x8000 is stored as 0xFFFF8000.
        if (c.V1 == c.V0) {
            c.A0 = 0U - c.A0;
        }
        ram.WriteU32(c.A1 + 8U, c.A0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.SP -= 24U;
        ram.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        // With A0 0 the object at 0x80070000+16280 is always cleared. With A0 1 it is cleared only
        // when the halfword at +12136 is nonzero, and that halfword is then zeroed. Any other A0
        // does nothing.
        if (c.S0 == 0U) {
            ram.WriteU32(c.SP + 20U, c.RA);
            c.A0 = 2147942400U;
            c.A0 = c.A0 + 16280U;
            c.RA = 2149033424U;
            DestroyEntity_w0_045(c, m);
        } else {
            ram.WriteU32(c.SP + 20U, c.RA);
        }
        // S0 still holds A0 here because DestroyEntity_w0_045 restores it, so A0 0 never also
        // takes the path below.
        c.V0 = 1U;
        if (c.S0 == c.V0) {
            c.S0 = 2147942400U;
            c.S0 = c.S0 + 12136U;
            c.V0 = ram.ReadU16(c.S0);
            if (c.V0 != 0U) {
                c.A0 = 2147942400U;
                c.A0 = c.A0 + 16280U;
                c.RA = 2149033476U;
                DestroyEntity_w0_045(c, m);
                ram.WriteU16(c.S0, (ushort) 0);
            }
        }
        c.RA = ram.ReadU32(c.SP + 20U);
        c.S0 = ram.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        // The indirect call fills the 56-byte buffer at SP+16 to SP+71, which sits just under the
        // saved S0, S1 and RA at +72, +76 and +80.
        c.SP = c.SP - 88U;
        ram.WriteU32(c.SP + 72U, c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512U;
        c.A0 = ram.ReadU32(c.A0 - 23692U);
        c.V0 = 2147745792U;
        c.V0 = ram.ReadU32(c.V0 - 14384U);
        ram.WriteU32(c.SP + 76U, c.S1);
        c.S1 = c.A1;
        ram.WriteU32(c.SP + 80U, c.RA);
        c.A2 = (uint) (short) ram.ReadU16(c.S0 + 174U);
        c.A1 = c.SP + 16U;
        c.RA = 2149033552U;
        Dispatcher.Call(c, m, c.V0);
        // The mode is in A1. Modes 0 and 1 copy seven fields from the buffer and then call a
        // second pointer with the object. Mode 2 copies only the buffer's +8 halfword to +64.
        // Negative modes and modes above 2 copy nothing.
        if ((int) (c.S1) < 0) {
            c.V0 = (uint) ((int) (c.S1) < 2 ? 1 : 0);
        } else {
            c.V0 = (uint) ((int) (c.S1) < 2 ? 1 : 0);
            if (c.V0 != 0U) {
                c.V0 = 2U;
                c.V0 = ram.ReadU16(c.SP + 24U);
                ram.WriteU16(c.S0 + 64U, (ushort) (c.V0));
                c.V0 = ram.ReadU16(c.SP + 28U);
                ram.WriteU16(c.S0 + 66U, (ushort) (c.V0));
                c.V0 = ram.ReadU16(c.SP + 56U);
                ram.WriteU16(c.S0 + 60U, (ushort) (c.V0));
                c.V0 = ram.ReadU8(c.SP + 42U);
                ram.WriteU8(c.S0 + 73U, (byte) (c.V0));
                c.V0 = ram.ReadU16(c.SP + 54U);
                ram.WriteU16(c.S0 + 88U, (ushort) (c.V0));
                c.V0 = ram.ReadU16(c.SP + 58U);
                ram.WriteU16(c.S0 + 106U, (ushort) (c.V0));
                c.V0 = ram.ReadU16(c.SP + 64U);
                ram.WriteU16(c.S0 + 50U, (ushort) (c.V0));
                c.V0 = 2147745792U;
                c.V0 = ram.ReadU32(c.V0 - 14332U);
                c.A0 = c.S0;
                c.RA = 2149033688U;
                Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 2U;
                if (c.S1 == c.V0) {
                    c.V0 = ram.ReadU16(c.SP + 24U);
                    ram.WriteU16(c.S0 + 64U, (ushort) (c.V0));
                }
            }
        }
        // This runs for every mode, so a 4 at +60 forces +64 to 255 even when nothing was copied.
        c.V1 = ram.ReadU16(c.S0 + 60U);
        c.V0 = 4U;
        if (c.V1 == c.V0) {
            c.V0 = 255U;
            ram.WriteU16(c.S0 + 64U, (ushort) (c.V0));
        } else {
            c.V0 = 255U;
        }
        c.RA = ram.ReadU32(c.SP + 80U);
        c.S1 = ram.ReadU32(c.SP + 76U);
        c.S0 = ram.ReadU32(c.SP + 72U);
        c.SP = c.SP + 88U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_13F000_8017A718_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.V0 = 2147942400U;
        c.V0 = ram.ReadU16(c.V0 + 12132U);
        c.V0 = c.V0 & 2U;
        if (c.V0 != 0U) {
            c.V0 = 0U;
            return;
        }
        c.V0 = 0U;
        c.A0 = 2147942400U;
        c.A0 = c.A0 + 13292U;
        c.V1 = ram.ReadU16(c.A0);
        c.V0 = 1U;
        // When the state at +13292 is 1, bit 0x2000 clears it and returns -1, and bit 0x8000
        // returns 1 with no change. For any other state, 0x2000 returns 1, and 0x8000 sets the
        // state to 1 and returns -1. 0x2000 is tested first, so it wins when both bits are set.
        // Each change of state also writes 1 to +12140.
        if (c.V1 == c.V0) {
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 + 12008U);
            c.V0 = c.V1 & 8192U;
            if (c.V0 != 0U) {
                c.V0 = uint.MaxValue;
                c.V1 = 1U;
                ram.WriteU16(c.A0, (ushort) 0);
                c.At = 2147942400U;
                ram.WriteU16(c.At + 12140U, (ushort) (c.V1));
                return;
            }
            c.V0 = uint.MaxValue;
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0U) {
                c.V0 = 0U;
                c.V0 = 1U;
                return;
            }
            c.V0 = 0U;
            return;
        }
        // Any state other than 1 takes this path, not just 0.
        c.V1 = 2147942400U;
        c.V1 = ram.ReadU32(c.V1 + 12008U);
        c.V0 = c.V1 & 8192U;
        if (c.V0 != 0U) {
            c.V0 = 1U;
            return;
        }
        c.V0 = 1U;
        c.V0 = c.V1 & 32768U;
        if (c.V0 != 0U) {
            c.V1 = 1U;
            ram.WriteU16(c.A0, (ushort) (c.V1));
            c.At = 2147942400U;
            ram.WriteU16(c.At + 12140U, (ushort) (c.V1));
            c.V0 = uint.MaxValue;
            return;
        }
        c.V1 = 1U;
        c.V0 = 0U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.SP = c.SP - 24U;
        c.A0 = 2149056512U;
        c.A0 = c.A0 - 24512U;
        ram.WriteU32(c.SP + 16U, c.RA);
        c.RA = 2149033960U;
        SetSpriteBank1_w0_045(c, m);
        c.V0 = 2149056512U;
        c.V0 = ram.ReadU32(c.V0 - 23692U);
        // The constants are cut to halfwords, so 4294934546 is stored as 0x8012 and 4294934544 as
        // 0x8010. A nonzero flag picks 0x8012, 296 and 102 for +84, +22 and +90.
        if (c.V0 != 0U) {
            c.V0 = 4294934546U;
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 - 15432U);
            ram.WriteU16(c.V1 + 84U, (ushort) (c.V0));
            c.V0 = 296U;
            ram.WriteU16(c.V1 + 22U, (ushort) (c.V0));
            c.V0 = 102U;
        } else {
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 - 15432U);
            c.V0 = 4294934544U;
            ram.WriteU16(c.V1 + 84U, (ushort) (c.V0));
            c.V0 = 272U;
            ram.WriteU16(c.V1 + 22U, (ushort) (c.V0));
            c.V0 = 100U;
        }
        ram.WriteU16(c.V1 + 90U, (ushort) (c.V0));
        c.V0 = 2147942400U;
        c.V0 = ram.ReadU32(c.V0 + 12064U);
        c.V0 = c.V0 & 1U;
        // Bit 0 of the word at +12064 picks 40 and byte 207, otherwise 42 and 205. 40 and 207 are
        // also what the timed reset in func_ptr_80170010_w0_045 writes.
        if (c.V0 != 0U) {
            c.V0 = 40U;
            c.At = 2147942400U;
            ram.WriteU16(c.At + 13316U, (ushort) (c.V0));
            c.V0 = 207U;
        } else {
            c.V0 = 42U;
            c.At = 2147942400U;
            ram.WriteU16(c.At + 13316U, (ushort) (c.V0));
            c.V0 = 205U;
        }
        c.At = 2147942400U;
        ram.WriteU16(c.At + 13318U, (ushort) 0);
        c.At = 2147942400U;
        ram.WriteU32(c.At + 13284U, 0U);
        c.At = 2147942400U;
        ram.WriteU32(c.At + 13280U, 0U);
        c.At = 2147942400U;
        ram.WriteU8(c.At + 13444U, (byte) (c.V0));
        c.At = 2147942400U;
        ram.WriteU16(c.At + 13352U, (ushort) 0);
        c.At = 2147942400U;
        ram.WriteU16(c.At + 13354U, (ushort) 0);
        c.A0 = 0U;
        c.RA = 2149034156U;
        // Palette 0 is loaded last, after the state fields are reset.
        LoadWeaponPalette_w0_045(c, m);
        c.RA = ram.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8017A7DC_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        ram.WriteU32(c.SP + 16U, c.RA);
        c.RA = 2149033960U;
        SetSpriteBank1_w0_045(c, m);
        c.V0 = 2149056512U;
        c.V0 = ram.ReadU32(c.V0 - 23692U);
        if (c.V0 != 0U) {
            c.V0 = 4294934546U;
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 - 15432U);
            ram.WriteU16(c.V1 + 84U, (ushort) (c.V0));
            c.V0 = 296U;
            ram.WriteU16(c.V1 + 22U, (ushort) (c.V0));
            c.V0 = 102U;
        } else {
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 - 15432U);
            c.V0 = 4294934544U;
            ram.WriteU16(c.V1 + 84U, (ushort) (c.V0));
            c.V0 = 272U;
            ram.WriteU16(c.V1 + 22U, (ushort) (c.V0));
            c.V0 = 100U;
        }
        ram.WriteU16(c.V1 + 90U, (ushort) (c.V0));
        c.V0 = 2147942400U;
        c.V0 = ram.ReadU32(c.V0 + 12064U);
        c.V0 = c.V0 & 1U;
        if (c.V0 != 0U) {
            c.V0 = 40U;
            c.At = 2147942400U;
            ram.WriteU16(c.At + 13316U, (ushort) (c.V0));
            c.V0 = 207U;
        } else {
            c.V0 = 42U;
            c.At = 2147942400U;
            ram.WriteU16(c.At + 13316U, (ushort) (c.V0));
            c.V0 = 205U;
        }
        c.At = 2147942400U;
        ram.WriteU16(c.At + 13318U, (ushort) 0);
        c.At = 2147942400U;
        ram.WriteU32(c.At + 13284U, 0U);
        c.At = 2147942400U;
        ram.WriteU32(c.At + 13280U, 0U);
        c.At = 2147942400U;
        ram.WriteU8(c.At + 13444U, (byte) (c.V0));
        c.At = 2147942400U;
        ram.WriteU16(c.At + 13352U, (ushort) 0);
        c.At = 2147942400U;
        ram.WriteU16(c.At + 13354U, (ushort) 0);
        c.A0 = 0U;
        c.RA = 2149034156U;
        LoadWeaponPalette_w0_045(c, m);
        c.RA = ram.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_045(CpuContext c, IMemory m)
    {
        RandoPatch.func_ptr_80170004_w0_045(c, m);
    }
    
#if false // Left out of the build (see README): needs func_ptr_80170008_w0_045, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_045(CpuContext c, IMemory m)
    {
        RandoPatch.func_ptr_80170008_w0_045(c, m);
    }
#endif
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_045(CpuContext c, IMemory m)
    {
        RandoPatch.func_ptr_8017000C_w0_045(c, m);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_045(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory) m;
        c.SP = c.SP - 24U;
        c.V0 = 2149056512U;
        c.V0 = ram.ReadU32(c.V0 - 19524U);
        c.A0 = 2149056512U;
        c.A0 = c.A0 - 24512U;
        ram.WriteU32(c.SP + 20U, c.RA);
        ram.WriteU32(c.SP + 16U, c.S0);
        // This phase feeds rsin in step 2. At 128 per call, 32 calls advance it by 4096.
        c.V0 = c.V0 + 128U;
        c.At = 2149056512U;
        ram.WriteU32(c.At - 19524U, c.V0);
        c.RA = 2149036136U;
        SetSpriteBank1_w0_045(c, m);
        c.V0 = 2149056512U;
        c.V0 = ram.ReadU32(c.V0 - 23692U);
        if (c.V0 != 0U) {
            c.V0 = 4294934546U;
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 - 15432U);
            ram.WriteU16(c.V1 + 84U, (ushort) (c.V0));
            c.V0 = 296U;
            ram.WriteU16(c.V1 + 22U, (ushort) (c.V0));
            c.V0 = 102U;
        } else {
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 - 15432U);
            c.V0 = 4294934544U;
            ram.WriteU16(c.V1 + 84U, (ushort) (c.V0));
            c.V0 = 272U;
            ram.WriteU16(c.V1 + 22U, (ushort) (c.V0));
            c.V0 = 100U;
        }
        ram.WriteU16(c.V1 + 90U, (ushort) (c.V0));
        c.S0 = 2147942400U;
        c.S0 = c.S0 + 13297U;
        // S0+21 is the step halfword at +13318. Step 0 sets the initial ±512 and moves to step 1.
        // Step 1 ramps until bit 0 of the word at +12064 is set. Step 2 is the timed phase. Any
        // other value gets only the byte 4 and the sprite fields.
        c.V1 = ram.ReadU16(c.S0 + 21U);
        c.V0 = 4U;
        // The byte 4 is written on every call. Step 2 overrides it with 12, and both reset paths
        // set it to 0.
        ram.WriteU8(c.S0, (byte) (c.V0));
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = (uint) ((int) (c.V1) < 2 ? 1 : 0);
            c.V0 = 2147942400U;
            c.V0 = ram.ReadU32(c.V0 + 13284U);
            c.V1 = 458752U;
            c.V0 = c.V0 + 11264U;
            c.At = 2147942400U;
            ram.WriteU32(c.At + 13284U, c.V0);
            // The ramp is clamped by a signed compare. From 0 it grows 11264 per call, so 40 calls
            // give 450560 and the 41st (461824) is cut back to 458752.
            c.V0 = (uint) ((int) (c.V1) < (int) (c.V0) ? 1 : 0);
            if (c.V0 != 0U) {
                c.At = 2147942400U;
                ram.WriteU32(c.At + 13284U, c.V1);
            }
            c.V1 = 2147942400U;
            c.V1 = ram.ReadU32(c.V1 + 12064U);
            c.V0 = c.V1 & 2U;
            // With bit 1 of +12064 set, the ramp value is forced to 65536 after the clamp, on
            // every call.
            if (c.V0 == 0U) {
                c.V0 = 65536U;
            } else {
                c.V0 = 65536U;
                c.At = 2147942400U;
                ram.WriteU32(c.At + 13284U, c.V0);
            }
            c.V0 = c.V1 & 1U;
            if (c.V0 != 0U) {
                c.V1 = 2147942400U;
                c.V1 = ram.ReadU16(c.V1 + 13322U);
                c.V0 = 2147942400U;
                c.V0 = ram.ReadU16(c.V0 + 13292U);
                // Equal halfwords at +13322 and +13292 choose the negative value. 4294966400
                // stored as a halfword is 0xFC80, which is -896.
                if (c.V1 != c.V0) {
                    c.V0 = 896U;
                } else {
                    c.V0 = 896U;
                    c.V0 = 4294966400U;
                }
                c.At = 2147942400U;
                ram.WriteU16(c.At + 13302U, (ushort) (c.V0));
                c.V1 = 2147745792U;
                c.V1 = ram.ReadU32(c.V1 - 14372U);
                c.V0 = 2U;
                c.At = 2147942400U;
                ram.WriteU16(c.At + 13318U, (ushort) (c.V0));
                c.V0 = 48U;
                c.At = 2147942400U;
                // The ramp is cleared and the 48-call counter armed before the two indirect calls,
                // so step 2 begins from these values.
                ram.WriteU32(c.At + 13284U, 0U);
                c.At = 2149056512U;
                ram.WriteU32(c.At - 19528U, c.V0);
                c.A0 = 1611U;
                c.RA = 2149036552U;
                Dispatcher.Call(c, m, c.V1);
                c.A1 = 0U;
                // The second call gets the object in A0, with zero in A1 and A2.
                c.A0 = 2147942400U;
                c.A0 = ram.ReadU32(c.A0 - 15432U);
                c.V0 = 2147745792U;
                c.V0 = ram.ReadU32(c.V0 - 14348U);
                c.A2 = 0U;
                c.RA = 2149036584U;
                Dispatcher.Call(c, m, c.V0);
            }
        } else {
            c.V0 = (uint) ((int) (c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0U) {
                if (c.V1 == 0U) {
                    c.V1 = 2147942400U;
                    c.V1 = ram.ReadU16(c.V1 + 13322U);
                    c.V0 = 2147942400U;
                    c.V0 = ram.ReadU16(c.V0 + 13292U);
                    // The same rule applies for 512: 4294966784 stored as a halfword is 0xFE00,
                    // which is -512.
                    if (c.V1 != c.V0) {
                        c.V0 = 512U;
                    } else {
                        c.V0 = 512U;
                        c.V0 = 4294966784U;
                    }
                    c.At = 2147942400U;
                    ram.WriteU16(c.At + 13302U, (ushort) (c.V0));
                    c.V0 = 2147942400U;
                    c.V0 = ram.ReadU16(c.V0 + 13318U);
                    c.V1 = 20U;
                    c.At = 2147942400U;
                    ram.WriteU16(c.At + 13306U, (ushort) (c.V1));
                    c.V0 = c.V0 + 1U;
                    c.At = 2147942400U;
                    ram.WriteU16(c.At + 13318U, (ushort) (c.V0));
                }
            } else {
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    c.A0 = 2149056512U;
                    c.A0 = ram.ReadU32(c.A0 - 19524U);
                    c.V0 = 12U;
                    ram.WriteU8(c.S0, (byte) (c.V0));
                    c.RA = 2149036612U;
                    SoTN_main.rsin(c, m);
                    // The arithmetic shift keeps the sign of the rsin result. For example 4096
                    // becomes 32, and 32 minus 64 is -32, stored as the byte 0xE0.
                    c.V0 = (uint) ((int) (c.V0) >> 7);
                    c.V1 = 2147942400U;
                    c.V1 = ram.ReadU32(c.V1 + 12064U);
                    c.V0 = c.V0 - 64U;
                    c.At = 2147942400U;
                    ram.WriteU8(c.At + 13380U, (byte) (c.V0));
                    c.V1 = c.V1 & 1U;
                    if (c.V1 != 0U) {
                        c.V0 = 42U;
                        c.A0 = 8192U;
                        c.RA = 2149036720U;
                        DecelerateX_w0_045(c, m);
                        c.V1 = 2149056512U;
                        c.V1 = ram.ReadU32(c.V1 - 19528U);
                        c.V0 = 5U;
                        // This is tested before the decrement, so it fires on the 44th step-2 call
                        // (counter 48 down to 5) and writes ±512 again.
                        if (c.V1 == c.V0) {
                            c.V1 = 2147942400U;
                            c.V1 = ram.ReadU16(c.V1 + 13322U);
                            c.V0 = 2147942400U;
                            c.V0 = ram.ReadU16(c.V0 + 13292U);
                            if (c.V1 != c.V0) {
                                c.V0 = 512U;
                            } else {
                                c.V0 = 512U;
                                c.V0 = 4294966784U;
                            }
                            c.At = 2147942400U;
                            ram.WriteU16(c.At + 13302U, (ushort) (c.V0));
                        }
                        c.V0 = 2149056512U;
                        c.V0 = ram.ReadU32(c.V0 - 19528U);
                        c.V0 = c.V0 - 1U;
                        c.At = 2149056512U;
                        ram.WriteU32(c.At - 19528U, c.V0);
                        // The counter is armed at 48 in step 1, so with bit 0 held this reset runs
                        // on the 48th step-2 call. Only exactly zero ends the step, so the counter
                        // must be nonzero on entry.
                        if (c.V0 == 0U) {
                            c.V0 = 40U;
                            c.At = 2147942400U;
                            ram.WriteU16(c.At + 13316U, (ushort) (c.V0));
                            c.V0 = 207U;
                            c.At = 2147942400U;
                            ram.WriteU16(c.At + 13318U, (ushort) 0);
                            c.At = 2147942400U;
                            ram.WriteU32(c.At + 13284U, 0U);
                            c.At = 2147942400U;
                            ram.WriteU8(c.At + 13444U, (byte) (c.V0));
                            c.At = 2147942400U;
                            ram.WriteU16(c.At + 13352U, (ushort) 0);
                            c.At = 2147942400U;
                            ram.WriteU16(c.At + 13354U, (ushort) 0);
                            c.At = 2147942400U;
                            ram.WriteU16(c.At + 13302U, (ushort) 0);
                            c.At = 2147942400U;
                            ram.WriteU8(c.At + 13297U, (byte) 0);
                        }
                    } else {
                        // Releasing bit 0 ends step 2 at once with 42 and 208 instead of 40 and
                        // 207. The counter at 0x80180000-19528 is left as it is, because step 1
                        // arms it again before step 2 is reached.
                        c.V0 = 42U;
                        c.At = 2147942400U;
                        ram.WriteU16(c.At + 13316U, (ushort) (c.V0));
                        c.V0 = 208U;
                        ram.WriteU16(c.S0 + 21U, (ushort) 0);
                        c.At = 2147942400U;
                        ram.WriteU32(c.At + 13284U, 0U);
                        c.At = 2147942400U;
                        ram.WriteU8(c.At + 13444U, (byte) (c.V0));
                        c.At = 2147942400U;
                        ram.WriteU16(c.At + 13352U, (ushort) 0);
                        c.At = 2147942400U;
                        ram.WriteU16(c.At + 13354U, (ushort) 0);
                        c.At = 2147942400U;
                        ram.WriteU16(c.At + 13302U, (ushort) 0);
                        ram.WriteU8(c.S0, (byte) 0);
                    }
                }
            }
        }
        c.RA = ram.ReadU32(c.SP + 20U);
        c.S0 = ram.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_045(CpuContext c, IMemory m)
    {
        c.V0 = 45U;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_045(CpuContext c, IMemory m)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_045(CpuContext c, IMemory m)
    {
    }
}
