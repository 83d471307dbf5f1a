/*
 * Four item-collection handlers that work on emulated CPU registers and memory. Each one saves RA
 * (and S0 where it is used) in a 24-byte frame on the emulated stack and restores it before
 * returning. Dispatcher.Call jumps to emulated code, with RA set first to the return address.
 * Every handler ends on one of two paths. One passes the object pointer stored at 0x8006C3B8 to
 * the routine at 2149207704. The other keeps that object alive and reconfigures its fields.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo2
{
    /// <summary>
    /// Takes the slot number in A0 and calls the function pointer stored at 0x8003C7DC with A0 =
    /// 1660. It then replaces the selected value at 0x80097BFC with the slot's entry from a
    /// halfword table at 0x80181364.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CollectSubweapon(CpuContext c, IMemory m)
    {
        PSMemory @ref = (PSMemory)(object)m;
        unchecked
        {
            c.SP -= 24u;
            @ref.WriteU32(c.SP + 16u, c.S0);
            // S0 holds the slot number across the call, because the call may overwrite A0.
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = @ref.ReadU32(c.V0 - 14372u);
            @ref.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1660u;
            c.RA = 2149213860u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31740u;
            // Only the low 16 bits are used, doubled to index 16-bit entries; for example, slot 3
            // gives offset 6.
            c.S0 &= 65535;
            c.S0 <<= 1;
            c.A0 = @ref.ReadU16(c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = @ref.ReadU16(c.At + 4964u);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            // The new value is stored as a full word, while the previous halfword stays in A0 for
            // the comparison below.
            @ref.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 0xFFFF;
            // Picking a different value gives A0 = the entry for the old value from the table at
            // 0x801813B4 and byte 96. Picking the same value again gives A0 = 1 and byte 16.
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = @ref.ReadU16(c.At + 5012u);
                c.V1 = 2147942400u;
                // Registers do not survive Dispatcher.Call, so the object pointer is re-read from
                // 0x8006C3B8 after each call.
                c.V1 = @ref.ReadU32(c.V1 - 15432u);
                c.V0 = 96u;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.A0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = @ref.ReadU32(c.V1 - 15432u);
                c.V0 = 16u;
            }
            // A zero table entry means the object goes to the routine at 2149207704; any other
            // entry keeps the object and reconfigures it.
            if (c.A0 == 0)
            {
                @ref.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.A0 = 2147942400u;
                c.A0 = @ref.ReadU32(c.A0 - 15432u);
                c.RA = 2149214088u;
                Dispatcher.Call(c, m, 2149207704u);
            }
            else
            {
                @ref.WriteU8(c.V1 + 109u, (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = @ref.ReadU32(c.V1 - 15432u);
                @ref.WriteU16(c.V1 + 48u, (ushort)c.A0);
                c.V0 = @ref.ReadU16(c.S0 + 6u);
                c.A0 = 7u;
                c.V0 += 12;
                // Field +6 becomes the halfword at 0x800733D8 + 6 plus 12.
                @ref.WriteU16(c.V1 + 6u, (ushort)c.V0);
                c.RA = 2149214004u;
                func_801A5AD8(c, m);
                c.V0 = 4294770688u;
                c.A0 = 2147942400u;
                c.A0 = @ref.ReadU32(c.A0 - 15432u);
                // 0xFFFD0000 | 0x8000 gives 0xFFFD8000, stored at +12; +86 is cleared and +138 is
                // set to 5.
                c.V0 |= 32768;
                @ref.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 5u;
                @ref.WriteU16(c.A0 + 86u, 0);
                @ref.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V1 = @ref.ReadU16(c.S0 + 20u);
                c.V0 = 1u;
                // Field +8 becomes +0x20000 when the halfword at 0x800733D8 + 20 equals 1, and
                // 0xFFFE0000 (-0x20000) otherwise.
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294836224u;
                    c.V0 = 131072u;
                    @ref.WriteU32(c.A0 + 8u, c.V0);
                }
                else
                {
                    c.V0 = 4294836224u;
                    @ref.WriteU32(c.A0 + 8u, c.V0);
                }
            }
            c.RA = @ref.ReadU32(c.SP + 20u);
            c.S0 = @ref.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
    }

    /// <summary>
    /// Branches on the word at 0x8003C9A0. In both cases it first calls the pointer at 0x8003C7DC
    /// with A0 = 1658, and then passes the object to the routine at 2149207704.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CollectHeartVessel(CpuContext c, IMemory m)
    {
        PSMemory @ref = (PSMemory)(object)m;
        unchecked
        {
            c.V0 = 2147745792u;
            c.V0 = @ref.ReadU32(c.V0 - 13920u);
            c.SP -= 24u;
            // When the word is zero, it calls the pointer at 0x8003C848 with A0 = 5 and A1 =
            // 16384.
            if (c.V0 == 0)
            {
                @ref.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 2147745792u;
                c.V0 = @ref.ReadU32(c.V0 - 14372u);
                c.A0 = 1658u;
                c.RA = 2149214216u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 5u;
                c.V0 = 2147745792u;
                c.V0 = @ref.ReadU32(c.V0 - 14264u);
                c.A1 = 16384u;
                c.RA = 2149214240u;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                @ref.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 2147745792u;
                c.V0 = @ref.ReadU32(c.V0 - 14372u);
                c.A0 = 1658u;
                c.RA = 2149214148u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 31656u;
                c.V0 = @ref.ReadU32(c.V1);
                c.A0 = 2148073472u;
                c.A0 = @ref.ReadU32(c.A0 + 31660u);
                // Adds 30 to the word at 0x80097BA8 and clamps it, by signed comparison, to the
                // limit at 0x80097BAC; for example, 90 with a limit of 100 gives 120, which is
                // stored as 100.
                c.V0 = c.V0 + 30u;
                @ref.WriteU32(c.V1, c.V0);
                c.V0 = (((int)c.A0 < (int)c.V0) ? 1u : 0u);
                if (c.V0 != 0)
                {
                    @ref.WriteU32(c.V1, c.A0);
                }
            }
            c.A0 = 2147942400u;
            c.A0 = @ref.ReadU32(c.A0 - 15432u);
            c.RA = 2149214256u;
            Dispatcher.Call(c, m, 2149207704u);
            c.RA = @ref.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
    }

    /// <summary>
    /// Follows the same sequence as the zero branch of RBO2_CollectHeartVessel, but passes A1 =
    /// 32768, then hands the object to 2149207704.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CollectLifeVessel(CpuContext c, IMemory m)
    {
        PSMemory @ref = (PSMemory)(object)m;
        unchecked
        {
            c.SP -= 24u;
            c.V0 = 2147745792u;
            c.V0 = @ref.ReadU32(c.V0 - 14372u);
            @ref.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149214296u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = @ref.ReadU32(c.V0 - 14264u);
            c.A1 = 32768u;
            c.RA = 2149214320u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2147942400u;
            c.A0 = @ref.ReadU32(c.A0 - 15432u);
            c.RA = 2149214336u;
            Dispatcher.Call(c, m, 2149207704u);
            c.RA = @ref.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
    }

    /// <summary>
    /// Only passes the object pointer at 0x8006C3B8 to the routine at 2149207704.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A6890_rbo2(CpuContext c, IMemory m)
    {
        PSMemory @ref = (PSMemory)(object)m;
        unchecked
        {
            c.A0 = 2147942400u;
            c.A0 = @ref.ReadU32(c.A0 - 15432u);
            c.SP -= 24u;
            @ref.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149214376u;
            Dispatcher.Call(c, m, 2149207704u);
            c.RA = @ref.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
    }
}
