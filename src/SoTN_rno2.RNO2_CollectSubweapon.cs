/*
 * Four routines run against a CpuContext register file and PSMemory, each keeping RA (and S0 where
 * used) in a 24-byte stack frame across its calls. The subweapon routine replaces a stored
 * halfword with one looked up from a table, then either destroys the object or rewrites its fields
 * and calls func_801BAD48. The heart routine either raises a counter capped by a neighbouring word
 * or makes two indirect calls. The life routine always makes those two calls, with a different
 * second argument. All but the subweapon routine's keep-object path end in DestroyEntity_rno2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_rno2
{
    // Function: RNO2_CollectSubweapon
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CollectSubweapon(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        // S0 is saved because it then carries the incoming A0 across the indirect call, which
        // overwrites A0.
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        mem.WriteU32(c.SP + 20, c.RA);
        c.A0 = 1660;
        c.RA = 2149300500;
        // Calls through a function pointer read from memory with A0 = 1660; RA is set first as the
        // return address.
        Dispatcher.Call(c, m, c.V0); // indirect via V0
        c.V1 = 2148073472;
        c.V1 = c.V1 + 31740;
        // Only the low 16 bits of the saved argument are used, doubled into a byte offset into a
        // halfword table; e.g. argument 3 reads the halfword at table base + 6.
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 1;
        // The old halfword is read before the store below overwrites the word at that address, so
        // the later comparison sees the previous value.
        c.A0 = mem.ReadU16(c.V1);
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU16(c.At + 5756);
        c.S0 = 2147942400;
        c.S0 = c.S0 + 13272;
        mem.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535;
        // V1 holds the old value and V0 the new table value; when they match A0 is forced to 1, so
        // the object is destroyed only when they differ and the second table (offset 5804) gives 0
        // for the old value.
        if (c.V1 != c.V0) {
            c.V0 = c.V1 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 5804);
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = 96;
        } else {
            c.V0 = c.V1 << 1;
            c.A0 = 1;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = 16;
        }
        // Both branches store V0's low byte at offset 109 of the object the pointer global names:
        // 96 when the value changed, 16 when it did not.
        if (c.A0 == 0) {
            mem.WriteU8(c.V1 + 109, (byte)c.V0);
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.RA = 2149300728;
            DestroyEntity_rno2(c, m); // DestroyEntity_rno2
        } else {
            mem.WriteU8(c.V1 + 109, (byte)c.V0);
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            mem.WriteU16(c.V1 + 48, (ushort)c.A0);
            // The object's halfword at offset 6 becomes the halfword at offset 6 of the structure
            // at S0, plus 12.
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.A0 = 7;
            c.V0 = c.V0 + 12;
            mem.WriteU16(c.V1 + 6, (ushort)c.V0);
            c.RA = 2149300644;
            func_801BAD48(c, m);
            // 4294770688 | 32768 gives -163840 as a signed word.
            c.V0 = 4294770688;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = c.V0 | 32768;
            mem.WriteU32(c.A0 + 12, c.V0);
            c.V0 = 5;
            mem.WriteU16(c.A0 + 86, (ushort)0);
            mem.WriteU16(c.A0 + 138, (ushort)c.V0);
            // The word at offset 8 is 131072 when the halfword at S0+20 equals 1, otherwise
            // 4294836224, which is -131072.
            c.V1 = mem.ReadU16(c.S0 + 20);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 4294836224;
                c.V0 = 131072;
                mem.WriteU32(c.A0 + 8, c.V0);
            } else {
                c.V0 = 4294836224;
                mem.WriteU32(c.A0 + 8, c.V0);
            }
        }
        // Restores RA and S0 saved in the prologue before releasing the frame.
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    // Function: RNO2_CollectHeartVessel
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CollectHeartVessel(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        c.SP = c.SP - 24;
        // A zero global selects the two indirect calls (A0 = 1658, then A0 = 5 with A1 = 16384);
        // any other value adds 30 to a counter instead.
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1658;
            c.RA = 2149300856;
            Dispatcher.Call(c, m, c.V0); // indirect via V0
            c.A0 = 5;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14264);
            c.A1 = 16384;
            c.RA = 2149300880;
            Dispatcher.Call(c, m, c.V0); // indirect via V0
        } else {
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1658;
            c.RA = 2149300788;
            Dispatcher.Call(c, m, c.V0); // indirect via V0
            c.V1 = 2148073472;
            c.V1 = c.V1 + 31656;
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = 2148073472;
            c.A0 = mem.ReadU32(c.A0 + 31660);
            c.V0 = c.V0 + 30;
            mem.WriteU32(c.V1, c.V0);
            // Signed clamp to the word 4 bytes after the counter; e.g. 90 with limit 100 becomes
            // 120, then 100.
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0) {
                mem.WriteU32(c.V1, c.A0);
            }
        }
        // Both paths end by passing the pointer global to DestroyEntity_rno2.
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432);
        c.RA = 2149300896;
        DestroyEntity_rno2(c, m); // DestroyEntity_rno2
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    // Function: RNO2_CollectLifeVessel
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CollectLifeVessel(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        mem.WriteU32(c.SP + 16, c.RA);
        c.A0 = 1658;
        c.RA = 2149300936;
        Dispatcher.Call(c, m, c.V0); // indirect via V0
        c.A0 = 5;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14264);
        // Same sequence as the heart routine's zero branch, but with A1 = 32768 and no test of a
        // global.
        c.A1 = 32768;
        c.RA = 2149300960;
        Dispatcher.Call(c, m, c.V0); // indirect via V0
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432);
        c.RA = 2149300976;
        DestroyEntity_rno2(c, m); // DestroyEntity_rno2
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    // Function: func_801BBB00
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BBB00(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.RA = 2149301016;
        // Only destroys the object the pointer global names, keeping RA in the frame across the
        // call.
        DestroyEntity_rno2(c, m); // DestroyEntity_rno2
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
