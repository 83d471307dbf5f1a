/*
 * Four routines work on an emulated CPU context and memory, saving RA in a 0x18-byte stack frame
 * and restoring it on exit. They call routines through Dispatcher, either at fixed addresses or
 * through function pointers read from fixed RAM words. They act on the object whose address is
 * stored at 0x80070000 - 0x3C48, and that address is read again after every call. Except for the
 * keep-alive path in RBO6_CollectSubweapon, each routine ends by passing that object to
 * DestroyEntity_rbo6.
 */
using Recompiled;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static unsafe partial class SoTN_rbo6
{
    /// <summary>
    /// Maps the 16-bit index in A0 through the table at 0x80181078 into the slot at 0x80097BFC,
    /// then destroys the current object or reconfigures it based on the slot's previous value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CollectSubweapon(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // S0 is saved because it is reused for the argument, and RA because it is overwritten
        // before each call.
        c.SP -= 0x18;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        ram.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67C;
        c.RA = 0x801AA0E0;
        Dispatcher.Call(c, m, (uint)c.V0);

        c.V1 = 0x80090000;
        c.V1 = c.V1 + 0x7BFC;
        c.S0 = c.S0 & 0xFFFF;
        // Index becomes a byte offset into 16-bit tables; for example, A0 = 0x10003 masks to 3 and
        // reads 0x80181078 + 6.
        c.S0 = c.S0 << 1;
        c.A0 = ram.ReadU16(c.V1 + 0);
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = ram.ReadU16(c.At + 0x1078);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x33D8;
        // The new value is stored as a full 32-bit word, and the old halfword stays in A0 for the
        // comparison below.
        ram.WriteU32(c.V1 + 0, c.V0);
        c.V1 = c.A0 & 0xFFFF;

        // When the old and new values are equal, A0 is set to 1 and the byte to 0x10, so this path
        // never destroys. Otherwise A0 comes from the table at 0x801810A8 indexed by the old
        // value, and the byte is 0x60.
        if (c.V1 != c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.A0 = 1;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x10;
            goto L_80188AD8;
        }
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = ram.ReadU16(c.At + 0x10A8);
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU32(c.V1 - 0x3C48);
        c.V0 = 0x60;
        L_80188AD8:

        if (c.A0 == 0)
        {
            // Offset 0x6D is written on both paths; a zero table entry sends the object to
            // DestroyEntity_rbo6.
            ram.WriteU8(c.V1 + 0x6D, (byte)c.V0);
        }
        else
        {
            ram.WriteU8(c.V1 + 0x6D, (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48);
            ram.WriteU16(c.V1 + 0x30, (ushort)c.A0);
            c.V0 = ram.ReadU16(c.S0 + 6);
            c.A0 = 7;
            c.V0 = c.V0 + 0xC;
            ram.WriteU16(c.V1 + 6, (ushort)c.V0);
            c.RA = 2149228912;

            Dispatcher.Call(c, m, 2149225748);
            c.V0 = 0xFFFD0000;
            c.A0 = 0x80070000;
            c.A0 = ram.ReadU32(c.A0 - 0x3C48);
            c.V0 = c.V0 | 0x8000;
            ram.WriteU32(c.A0 + 0xC, c.V0);
            c.V0 = 5;
            ram.WriteU16(c.A0 + 0x56, 0);
            ram.WriteU16(c.A0 + 0x8A, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S0 + 0x14);
            c.V0 = 1;

            // Offset 8 gets 0x20000 when the halfword at 0x800733EC equals 1, otherwise
            // 0xFFFE0000; both jumps skip destruction.
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFFE0000;
            }
            else
            {
                c.V0 = 0xFFFE0000;
                ram.WriteU32(c.A0 + 8, c.V0);
                goto L_80188B94;
            }
            c.V0 = 0x20000;
            ram.WriteU32(c.A0 + 8, c.V0);
            goto L_80188B94;
        }
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 0x3C48);
        c.RA = 2149228996;
        DestroyEntity_rbo6(c, m);
        L_80188B94:
        c.RA = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }


    /// <summary>
    /// A nonzero word at 0x8003C9A0 adds 0x1E to the word at 0x80097BA8 and caps it. A zero word
    /// makes a second call with A0 = 5 and A1 = 0x4000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CollectHeartVessel(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3660);
        c.SP = c.SP - 0x18;

        if (c.V0 == 0)
        {
            ram.WriteU32(c.SP + 0x10, c.RA);
        }
        else
        {
            ram.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67A;
            c.RA = 2149229056;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V1 = 0x80090000;
            c.V1 = c.V1 + 0x7BA8;
            c.V0 = ram.ReadU32(c.V1 + 0);
            c.A0 = 0x80090000;
            c.A0 = ram.ReadU32(c.A0 + 0x7BAC);
            c.V0 = c.V0 + 0x1E;
            ram.WriteU32(c.V1 + 0, c.V0);
            // Signed compare against the cap at 0x80097BAC: a value of 90 with a cap of 100
            // becomes 120, exceeds the cap, and 100 is stored.
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u; 
            // if Vessel plus is bigger than max, set Vessel plus to max
            if (c.V0 == 0)
            {
                goto L_80188C7C;
            }
            ram.WriteU32(c.V1 + 0, c.A0);
            goto L_80188C7C;
        }
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x67A;
        c.RA = 2149229124;
        Dispatcher.Call(c, m, (uint)c.V0);
        c.A0 = 5;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x4000;
        c.RA = 2149229148;
        Dispatcher.Call(c, m, (uint)c.V0);
        L_80188C7C:
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 0x3C48);
        c.RA = 2149229164;
        DestroyEntity_rbo6(c, m);
        c.RA = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }


    /// <summary>
    /// Same steps as the zero-flag path of RBO6_CollectHeartVessel, but passes A1 = 0x8000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CollectLifeVessel(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP = c.SP - 0x18;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        ram.WriteU32(c.SP + 0x10, c.RA);
        c.A0 = 0x67A;
        c.RA = 2149229204;
        Dispatcher.Call(c, m, (uint)c.V0);
        c.A0 = 5;
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x8000;
        c.RA = 2149229228;
        Dispatcher.Call(c, m, (uint)c.V0);
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 0x3C48);
        c.RA = 2149229244;
        DestroyEntity_rbo6(c, m);
        c.RA = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }


    /// <summary>
    /// Only destroys the current object, keeping RA in the frame around the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AA2CC_rbo6(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = ram.ReadU32(c.A0 - 0x3C48);
        c.SP = c.SP - 0x18;
        ram.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 2149229284;
        DestroyEntity_rbo6(c, m);
        c.RA = ram.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
