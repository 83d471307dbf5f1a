/*
 * Three of the four routines call through a function pointer loaded from memory with a code in A0,
 * update values in the PSMemory image, and then reconfigure or destroy the object whose pointer is
 * read fresh from one shared word before each use. All state is held in the CpuContext registers
 * and the memory image. Each routine that makes calls builds a 24-byte frame below c.SP to keep
 * RA, and S0 in the first one, across those calls, and restores both before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_CollectSubweapon(CpuContext c, IMemory m)
    {
        // The cast requires the memory passed in to be a PSMemory.
        var p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14372);
        p.WriteU32(c.SP + 20, c.RA);
        c.A0 = 1660;
        c.RA = 2149302088u;
        Dispatcher.Call(c, m, c.V0);

        c.V1 = 2148073472u;
        c.V1 = unchecked(c.V1 + 31740);
        // Only A0's low 16 bits are kept, then doubled to index a halfword table. For example, A0
        // = 0x10003 reads the entry at offset 6044 + 6.
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 1;
        // The old halfword is read before the write below replaces it, so the comparison sees the
        // previous value.
        c.A0 = p.ReadU16(c.V1);
        c.At = 2149056512u;
        c.At = unchecked(c.At + c.S0);
        c.V0 = p.ReadU16(c.At + 6044);
        c.S0 = 2147942400u;
        c.S0 = unchecked(c.S0 + 13272);
        p.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535;
        // If old and new match, A0 = 1 and the byte at +109 is 16. Otherwise A0 comes from a
        // second table indexed by the old value, and the byte is 96.
        bool sameSubweapon = c.V1 == c.V0;
        c.V0 = c.V1 << 1;
        if (sameSubweapon) {
            c.A0 = 1;
            c.V1 = 2147942400u;
            c.V1 = p.ReadU32(c.V1 - 15432);
            c.V0 = 16;
        } else {
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.A0 = p.ReadU16(c.At + 6092);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU32(c.V1 - 15432);
            c.V0 = 96;
        }
        p.WriteU8(c.V1 + 109, (byte)c.V0);

        // A zero A0 destroys the object. Any other value is stored at +48 and the object is set up
        // further.
        if (c.A0 == 0) {
            c.A0 = 2147942400u;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.RA = 2149302316u;
            DestroyEntity_rno0(c, m);
        } else {
            c.V1 = 2147942400u;
            c.V1 = p.ReadU32(c.V1 - 15432);
            p.WriteU16(c.V1 + 48, (ushort)c.A0);
            // S0 now points to a different base. Its halfword at +6, plus 12, is written to the
            // object's +6.
            c.V0 = p.ReadU16(c.S0 + 6);
            c.A0 = 7;
            c.V0 = unchecked(c.V0 + 12);
            p.WriteU16(c.V1 + 6, (ushort)c.V0);
            c.RA = 2149302232u;
            func_801BB37C(c, m);

            c.V0 = 4294770688u;
            c.A0 = 2147942400u;
            c.A0 = p.ReadU32(c.A0 - 15432);
            c.V0 = c.V0 | 32768;
            p.WriteU32(c.A0 + 12, c.V0);
            c.V0 = 5;
            p.WriteU16(c.A0 + 86, 0);
            p.WriteU16(c.A0 + 138, (ushort)c.V0);
            c.V1 = p.ReadU16(c.S0 + 20);
            // 4294836224 is -131072 as a 32-bit value. So +8 gets 131072 when the halfword at +20
            // is 1, and the negation otherwise.
            c.V0 = c.V1 == 1 ? 131072u : 4294836224u;
            p.WriteU32(c.A0 + 8, c.V0);
        }
        // Restoring RA and S0 from the frame undoes the saves made at entry.
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_CollectHeartVessel(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 13920);
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.RA);
        // A nonzero flag word selects the counter path. Zero selects the second call.
        if (c.V0 != 0) {
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14372);
            c.A0 = 1658;
            c.RA = 2149302376u;
            Dispatcher.Call(c, m, c.V0);
    
            c.V1 = 2148073472u;
            c.V1 = unchecked(c.V1 + 31656);
            c.V0 = p.ReadU32(c.V1);
            c.A0 = 2148073472u;
            c.A0 = p.ReadU32(c.A0 + 31660);
            // This adds 30 to the counter, then clamps it with a signed compare to the word 4
            // bytes later. For example, 90 with a limit of 100 becomes 120 and is stored back as
            // 100. V0 is left at 1 if clamped, 0 otherwise.
            c.V0 = unchecked(c.V0 + 30);
            p.WriteU32(c.V1, c.V0);
            bool overMax = (int)c.A0 < (int)c.V0;
            c.V0 = overMax ? 1u : 0u;
            if (overMax)
                p.WriteU32(c.V1, c.A0);
        } else {
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14372);
            c.A0 = 1658;
            c.RA = 2149302444u;
            Dispatcher.Call(c, m, c.V0);
    
            // A second call goes through another pointer with A0 = 5 and A1 = 16384.
            // RNO0_CollectLifeVessel passes 32768 instead.
            c.A0 = 5;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14264);
            c.A1 = 16384;
            c.RA = 2149302468u;
            Dispatcher.Call(c, m, c.V0);
        }
        // Both paths end by destroying the object.
        c.A0 = 2147942400u;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.RA = 2149302484u;
        DestroyEntity_rno0(c, m);
        c.RA = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_CollectLifeVessel(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 24;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14372);
        p.WriteU32(c.SP + 16, c.RA);
        c.A0 = 1658;
        c.RA = 2149302524u;
        Dispatcher.Call(c, m, c.V0);
    
        // This is the same pointer and A0 as RNO0_CollectHeartVessel's zero-flag path, but with A1
        // = 32768.
        c.A0 = 5;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14264);
        c.A1 = 32768;
        c.RA = 2149302548u;
        Dispatcher.Call(c, m, c.V0);
    
        c.A0 = 2147942400u;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.RA = 2149302564u;
        DestroyEntity_rno0(c, m);
        c.RA = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BC134(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // This routine only destroys the object. RA is saved because the call overwrites it.
        c.A0 = 2147942400u;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.RA);
        c.RA = 2149302604u;
        DestroyEntity_rno0(c, m);
        c.RA = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
}
