/*
 * Two per-frame routines for an entity record passed in A0, following the MIPS calling convention
 * on c.SP. Each keeps a phase number in the entity's halfword at +44. Each can hand the entity to
 * the routine at 2149293524 and return. The first claims a slot through a called function pointer,
 * fills a chain of nodes from that slot, then shrinks a width at +124 and rewrites node
 * coordinates around it each frame. The second copies global fields into the entity once, then
 * shrinks +26/+28 and counts down byte +108 until it ends.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
[MethodImpl(MethodImplOptions.NoInlining)] public static void BO4_EntityGravityBootBeam(CpuContext c, IMemory m)
{
    PSMemory a = ((PSMemory)m);
    // The 32-byte frame holds S0, S1, S2 and RA at SP+16..28, and L11 restores them.
    c.SP = c.SP - 32u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 24u, c.S2);
    a.WriteU32(c.SP + 28u, c.RA);
    a.WriteU32(c.SP + 20u, c.S1);
    c.V1 = a.ReadU16(c.S0 + 44u);
    c.V0 = 1u;
    // S2 is -12, so subtracting it in the draw loop adds 12.
    c.S2 = 4294967284u;
    // Phase 0 initialises, 1 waits, 2 and 3 shrink, and higher values only draw. V1 comes from an
    // unsigned 16-bit read, so the signed test below catches only 0.
    if (c.V1 == c.V0) goto L1;
    c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
    if (c.V0 != 0u) goto L9;
    c.V0 = 2u;
    if (c.V1 == c.V0) { c.V0 = 3u; goto L3; }
    c.V0 = 3u;
    if (c.V1 != c.V0) goto L4;
    goto L2;
L9:
    c.A0 = 3u;
    if (c.V1 != 0u) goto L4;
    c.S1 = 2147942400u;
    c.S1 = c.S1 + 25310u;
    c.V0 = a.ReadU16(c.S1);
    c.V1 = 1536u;
    a.WriteU16(c.S0 + 124u, (ushort)(c.V1));
    c.V0 = c.V0 + 37u;
    a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14408u);
    c.A1 = 4u;
    // The function pointer read from 0x80040000-14408 is called with A0=3, A1=4. Its result,
    // sign-extended from 16 bits, is the slot index at +100. A result of -1 goes to L5 with no
    // chain setup.
    c.RA = 2149371424u; Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)(((int)c.V0) >> 16);
    c.V1 = 4294967295u;
    a.WriteU32(c.S0 + 100u, c.V0);
    if (c.V0 == c.V1) goto L5;
    c.V1 = a.ReadU32(c.S0 + 100u);
    c.V0 = 411041792u;
    a.WriteU32(c.S0 + 52u, c.V0);
    // The slot address is 0x80086FEC + 52*index, built as 3i, 12i, 13i, then 52i. Index 2 gives
    // 0x80086FEC+104.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.V1 = c.V0 + c.V1;
    c.A0 = 60u;
    c.A0 = c.A0 + 4u;
    if (c.V1 == 0u) goto L7;
    c.A1 = 128u;
    c.A1 = c.A1 + 64u;
    c.T0 = c.S1 + 30u;
    c.A3 = 65535u;
    c.A3 = c.A3 - 1u;
    c.A2 = 992u;
    c.A2 = c.A2 + 87u;
// Walks the chain from the slot itself, following each node's word at offset 0 until it is zero.
// A3 is 65534, so offset 38 receives the halfword at T0 minus 2.
L6:
    Interrupts.Poll(c, m);
    a.WriteU8(c.V1 + 4u, (byte)(0u));
    a.WriteU8(c.V1 + 5u, (byte)(0u));
    a.WriteU8(c.V1 + 6u, (byte)(c.A1));
    a.WriteU8(c.V1 + 16u, (byte)(0u));
    a.WriteU8(c.V1 + 17u, (byte)(0u));
    a.WriteU8(c.V1 + 18u, (byte)(c.A1));
    a.WriteU8(c.V1 + 28u, (byte)(c.A0));
    a.WriteU8(c.V1 + 29u, (byte)(c.A0));
    a.WriteU8(c.V1 + 30u, (byte)(c.A0));
    a.WriteU8(c.V1 + 40u, (byte)(c.A0));
    a.WriteU8(c.V1 + 41u, (byte)(c.A0));
    a.WriteU8(c.V1 + 42u, (byte)(c.A0));
    c.V0 = a.ReadU16(c.T0);
    a.WriteU16(c.V1 + 50u, (ushort)(c.A2));
    c.V0 = c.V0 + c.A3;
    a.WriteU16(c.V1 + 38u, (ushort)(c.V0));
    c.V1 = a.ReadU32(c.V1);
    if (c.V1 != 0u) goto L6;
L7:
    c.V0 = a.ReadU16(c.S0 + 44u);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
    goto L4;
L1:
    c.V0 = 4294836224u;
    c.V1 = 2147942400u;
    c.V1 = a.ReadU32(c.V1 + 25316u);
    c.V0 = c.V0 | 32768u;
    c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
    if (c.V0 == 0u) goto L8;
    c.V0 = 2u;
    a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
L8:
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 19836u);
    c.V0 = c.V0 & 3u;
    if (c.V0 == 0u) goto L10;
    c.V0 = 3u;
    a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
L10:
    c.V0 = 3u;
    goto L4;
L2:
    c.V0 = a.ReadU16(c.S0 + 124u);
    c.V0 = c.V0 - 160u;
    a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
L3:
    c.V0 = a.ReadU16(c.S0 + 124u);
    c.V0 = c.V0 - 96u;
    a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (((int)c.V0) >= 0) goto L4;
L5:
    c.A0 = c.S0;
    c.RA = 2149371728u; Dispatcher.Call(c, m, 2149293524u);
    goto L11;
L4:
    c.V0 = a.ReadU32(c.S0 + 100u);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936u;
    c.V0 = c.V0 + 28652u;
    c.V1 = c.V1 + c.V0;
    c.A1 = 0u;
    if (c.V1 == 0u) goto L12;
    c.A2 = 2147942400u;
    c.A2 = c.A2 + 25306u;
// The half-width is the signed high byte of +124 minus the node count so far, clamped at 0. With
// +124=1536, the nodes get 6, 5, 4, … down to 0. One x pair centres on entity+2, the other on the
// halfword at A2; both y rows use the halfword at A2+4 plus 12.
L13:
    Interrupts.Poll(c, m);
    c.V0 = a.ReadU16(c.S0 + 124u);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)(((int)c.V0) >> 24);
    c.V0 = c.V0 - c.A1;
    c.A0 = c.V0;
    c.V0 = c.V0 << 16;
    if (((int)c.V0) >= 0) goto L14;
    c.A0 = 0u;
L14:
    c.V0 = a.ReadU16(c.S0 + 2u);
    c.V0 = c.V0 - c.A0;
    a.WriteU16(c.V1 + 8u, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S0 + 2u);
    c.V0 = c.A0 + c.V0;
    a.WriteU16(c.V1 + 20u, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.A2);
    c.V0 = c.V0 - c.A0;
    a.WriteU16(c.V1 + 32u, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.A2);
    c.V0 = c.A0 + c.V0;
    a.WriteU16(c.V1 + 44u, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.A2 + 4u);
    c.V0 = c.V0 - c.S2;
    a.WriteU16(c.V1 + 46u, (ushort)(c.V0));
    a.WriteU16(c.V1 + 34u, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S0 + 6u);
    a.WriteU16(c.V1 + 22u, (ushort)(c.V0));
    a.WriteU16(c.V1 + 10u, (ushort)(c.V0));
    c.A1 = c.A1 + 1u;
    c.V1 = a.ReadU32(c.V1);
    if (c.V1 != 0u) goto L13;
L12:
L11:
    c.RA = a.ReadU32(c.SP + 28u);
    c.S2 = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}

[MethodImpl(MethodImplOptions.NoInlining)] public static void BO4_EntityWingSmashTrail(CpuContext c, IMemory m)
{
    PSMemory a = ((PSMemory)m);
    // The 24-byte frame saves only RA.
    c.SP = c.SP - 24u;
    c.A1 = c.A0;
    c.V1 = 196608u;
    c.V1 = c.V1 + 6u;
    c.V0 = 2147942400u;
    c.V0 = a.ReadU32(c.V0 + 25348u);
    a.WriteU32(c.SP + 16u, c.RA);
    // Any value other than 0x30006 sends the entity, still in A0, to the routine at 2149293524.
    if (c.V0 != c.V1) goto L5;
    c.V0 = a.ReadU16(c.A1 + 44u);
    // Phase 0 copies globals near 0x80070000 into the entity, sets +26/+28 to 256 and byte +108 to
    // 128, and enters phase 1 within the same call.
    if (c.V0 != 0u) goto L1;
    c.V0 = 134217728u;
    a.WriteU32(c.A1 + 52u, c.V0);
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25388u);
    a.WriteU16(c.A1 + 84u, (ushort)(c.V0));
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25390u);
    c.V1 = 8u;
    a.WriteU16(c.A1 + 90u, (ushort)(c.V1));
    c.V0 = c.V0 | 32768u;
    a.WriteU16(c.A1 + 86u, (ushort)(c.V0));
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25340u);
    c.V0 = c.V0 - 2u;
    a.WriteU16(c.A1 + 36u, (ushort)(c.V0));
    c.V1 = 2147942400u;
    c.V1 = a.ReadU8(c.V1 + 25329u);
    c.V0 = 128u;
    a.WriteU8(c.A1 + 108u, (byte)(c.V0));
    c.V0 = 48u;
    a.WriteU8(c.A1 + 24u, (byte)(c.V0));
    c.V1 = c.V1 | 11u;
    a.WriteU8(c.A1 + 25u, (byte)(c.V1));
    c.V1 = a.ReadU16(c.A1 + 44u);
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25334u);
    c.V1 = c.V1 + 1u;
    a.WriteU16(c.A1 + 30u, (ushort)(c.V0));
    c.A0 = 2147942400u;
    c.A0 = a.ReadU16(c.A0 + 25324u);
    c.V0 = 33282u;
    a.WriteU16(c.A1 + 22u, (ushort)(c.V0));
    c.V0 = 256u;
    a.WriteU16(c.A1 + 28u, (ushort)(c.V0));
    a.WriteU16(c.A1 + 26u, (ushort)(c.V0));
    a.WriteU16(c.A1 + 44u, (ushort)(c.V1));
    a.WriteU16(c.A1 + 20u, (ushort)(c.A0));
    goto L2;
L1:
    c.V0 = a.ReadU16(c.A1 + 26u);
    c.V1 = a.ReadU16(c.A1 + 28u);
    c.V0 = c.V0 - 8u;
    c.V1 = c.V1 - 8u;
    a.WriteU16(c.A1 + 26u, (ushort)(c.V0));
    a.WriteU16(c.A1 + 28u, (ushort)(c.V1));
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25390u);
    c.V1 = a.ReadU8(c.A1 + 108u);
    c.V0 = c.V0 | 32768u;
    c.V1 = (uint)((c.V1 < 5u) ? 1 : 0);
    a.WriteU16(c.A1 + 86u, (ushort)(c.V0));
    if (c.V1 != 0u) goto L4;
    c.V0 = a.ReadU8(c.A1 + 108u);
    // Adding 251 to a byte subtracts 5. From 128 it reaches 3 after 25 calls, and the next call,
    // finding it below 5, ends at L4.
    c.V0 = c.V0 + 251u;
    a.WriteU8(c.A1 + 108u, (byte)(c.V0));
    goto L2;
L4:
    c.A0 = c.A1;
L5:
    c.RA = 2149372264u; Dispatcher.Call(c, m, 2149293524u);
L2:
    c.RA = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

    }
}
