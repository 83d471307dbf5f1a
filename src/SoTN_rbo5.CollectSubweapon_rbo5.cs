/*
 * Each routine emulates a stack frame on CpuContext and calls function pointers read from fixed
 * memory through Dispatcher.Call. Each one passes the pointer stored at 0x80030000-15432 to
 * DestroyEntity_rbo5, except that CollectSubweapon_rbo5 keeps the object when its looked-up value
 * is nonzero. CollectSubweapon_rbo5 swaps a stored 16-bit id for one looked up from its argument
 * and then reconfigures the object. CollectHeartVessel_rbo5 either adds to a capped counter or
 * makes a second pointer call. CollectLifeVessel_rbo5 always makes both pointer calls, and
 * CollectDummy_rbo5 only destroys.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Context.CpuContext;

#pragma warning disable CS0164
#pragma warning disable CS9074
#pragma warning disable CS0219
namespace Recompiled;

public static partial class SoTN_rbo5 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_rbo5(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        mem.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 1660u;
        c.RA = 2149295380u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 31740u;
        // The argument, held in S0, is masked to 16 bits and doubled to index 16-bit entries at
        // 0x80190000+3696; argument 3 reads offset 3702.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 1;
        c.A0 = mem.ReadU16(c.V1);
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU16(c.At + 3696u);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 13272u;
        // The new id is written as a full 32-bit word, while the slot's old 16-bit value is still
        // held in A0.
        mem.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535u;
        // If the old id equals the new one, A0 becomes 1 and the byte at +109 gets 16, so the
        // object is never destroyed. Otherwise A0 comes from a second table at +3744, indexed by
        // the old id, and the byte gets 96.
        if (c.V1 != c.V0) { c.V0 = c.V1 << 1; goto L0; } else {
        c.V0 = c.V1 << 1;
        c.A0 = 1u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = 16u; } goto L0a;
        L0:
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU16(c.At + 3744u);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = 96u;
        L0a:
        if (c.A0 == 0u) { mem.WriteU8(c.V1 + 109u, (byte)c.V0); goto L1; } else {
        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        mem.WriteU16(c.V1 + 48u, (ushort)c.A0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.A0 = 7u;
        // Offset +6 gets the 16-bit value at 0x80030000+13272+6 plus 12, truncated to 16 bits.
        c.V0 = c.V0 + 12u;
        mem.WriteU16(c.V1 + 6u, (ushort)c.V0);
        c.RA = 2149295524u; }
        // SetStep_rbo5 receives A0 = 7, set above.
        SetStep_rbo5(c, (IMemory)mem);
        c.V0 = 4294770688u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = c.V0 | 32768u;
        mem.WriteU32(c.A0 + 12u, c.V0);
        c.V0 = 5u;
        mem.WriteU16(c.A0 + 86u, (ushort)0);
        mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 20u);
        c.V0 = 1u;
        // The 16-bit value at 0x80030000+13272+20 picks the word at +8: 131072 when it equals 1,
        // otherwise 4294836224, which is -131072 as signed.
        if (c.V1 == c.V0) { c.V0 = 4294836224u; goto L3; } else {
        c.V0 = 4294836224u;
        mem.WriteU32(c.A0 + 8u, c.V0); goto L2; }
        L3:
        c.V0 = 131072u;
        mem.WriteU32(c.A0 + 8u, c.V0);
        goto L2;
        L1:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.RA = 2149295608u;
        DestroyEntity_rbo5(c, (IMemory)mem);
        L2:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_rbo5(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 2147745792u;
        // A nonzero word at 0x80040000-13920 selects the counter path; zero selects the path that
        // makes a second pointer call with A0 5 and A1 16384.
        c.V0 = mem.ReadU32(c.V0 - 13920u);
        c.SP -= 24u;
        if (c.V0 == 0u) { mem.WriteU32(c.SP + 16u, c.RA); goto L0; } else {
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1658u;
        c.RA = 2149295668u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 31656u;
        c.V0 = mem.ReadU32(c.V1);
        c.A0 = 2148073472u;
        c.A0 = mem.ReadU32(c.A0 + 31660u);
        // Adds 30 to the word at 0x80070000+31656, then clamps it to the limit at +31660 with a
        // signed compare: 90 with limit 99 becomes 120, then 99.
        c.V0 = c.V0 + 30u;
        mem.WriteU32(c.V1, c.V0);
        c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u; }
        if (c.V0 == 0u) goto L1;
        mem.WriteU32(c.V1, c.A0);
        goto L1;
        L0:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1658u;
        c.RA = 2149295736u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14264u);
        c.A1 = 16384u;
        c.RA = 2149295760u;
        Dispatcher.Call(c, m, c.V0);
        L1:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.RA = 2149295776u;
        DestroyEntity_rbo5(c, (IMemory)mem);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_rbo5(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        mem.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 1658u;
        c.RA = 2149295816u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14264u);
        // Same call as CollectHeartVessel_rbo5's zero path, but with A1 32768 and made
        // unconditionally.
        c.A1 = 32768u;
        c.RA = 2149295840u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.RA = 2149295856u;
        DestroyEntity_rbo5(c, (IMemory)mem);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_rbo5(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.SP -= 24u;
        // RA is saved because DestroyEntity_rbo5 overwrites it.
        mem.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2149295896u;
        DestroyEntity_rbo5(c, (IMemory)mem);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
}
