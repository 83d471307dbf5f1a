/*
 * Entity routines that probe terrain along a chain of point offsets, test a box against the record
 * at 0x800733D8 and push that record out of it, rewrite or destroy an entity, move dropped items,
 * and add table values to capped counters before destroying the entity. Most of them reach the
 * current entity through the pointer word at 0x8006C3B8 rather than through an argument. Each
 * routine works on CpuContext registers and PSMemory. Routines that call others or use S registers
 * reserve a stack frame, save RA and those registers, and restore them before returning. Indirect
 * routines are reached through pointer words near 0x8003C7BC and are called via Dispatcher.Call,
 * with RA set to the resume address.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_cen
{
	/// <summary>
	/// Walks A1 point offsets from the u16 array at A0 and probes terrain at each point; A1 is
	/// taken as a signed 16-bit count. The walk stops at the first solid hit and corrects the
	/// current entity's halfword at +2. Nothing is done if the entity's word at +8 is zero or the
	/// count is not positive.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CheckFieldCollision_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    c.V0 = c.A1;
	    c.A1 = 0x80070000;
	    // A1 becomes the current entity pointer, while V0 keeps the count that arrived in A1.
	    c.A1 = pDev.ReadU32(c.A1 - 0x3C48u);
	    c.SP = c.SP - 0x58u;
	    pDev.WriteU32(c.SP + 0x50u, c.RA);
	    pDev.WriteU32(c.SP + 0x4Cu, c.S5);
	    pDev.WriteU32(c.SP + 0x48u, c.S4);
	    pDev.WriteU32(c.SP + 0x44u, c.S3);
	    pDev.WriteU32(c.SP + 0x40u, c.S2);
	    pDev.WriteU32(c.SP + 0x3Cu, c.S1);
	    pDev.WriteU32(c.SP + 0x38u, c.S0);
	    // The sign of the word at +8 decides how X offsets are applied: added when it is negative,
	    // subtracted when it is positive. Zero skips the whole walk.
	    c.S3 = pDev.ReadU32(c.A1 + 0x0008u);
	    if (c.S3 != 0)
	    {
	    c.S0 = c.A0;
	    c.V0 = c.V0 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    // S1 and S4 start at the entity's halfwords at +2 and +6 and accumulate the offsets, so
	    // each pair is relative to the previous point. Example: starting at (100, 50) with a
	    // negative +8 word, pairs (4, 0xFFF8) and (4, 2) probe (104, 42) and then (108, 44).
	    c.S1 = pDev.ReadU16(c.A1 + 0x0002u);
	    c.S4 = pDev.ReadU16(c.A1 + 0x0006u);
	    if ((int)c.V0 > 0)
	    {
	    c.S2 = 0;
	    c.S5 = c.V0;
	    do
	    {
	    ZalriVel.Runtime.Interrupts.Poll(c, m);
	    if ((int)c.S3 < 0)
	    {
	    c.V0 = pDev.ReadU16(c.S0);
	    c.S0 = c.S0 + 0x0002u;
	    c.V0 = c.S1 + c.V0;
	    }
	    else
	    {
	    c.V0 = pDev.ReadU16(c.S0);
	    c.S0 = c.S0 + 0x0002u;
	    c.V0 = c.S1 - c.V0;
	    }
	    c.S1 = c.V0;
	    // The running X is sign-extended from 16 bits for the probe, so it wraps at 16 bits; the
	    // same holds for Y below.
	    c.A0 = c.S1 << 16;
	    c.A0 = (uint)((int)c.A0 >> 16);
	    // The routine at 0x8003C7BC gets X in A0, Y in A1, a result buffer at SP+0x10 in A2 and
	    // zero in A3. The buffer's first word is tested below, and its later halfwords supply the
	    // correction.
	    c.A2 = c.SP + 0x0010u;
	    c.A3 = 0;
	    // Here S0 still points at the Y half of the pair; both outcome paths below advance it past
	    // that half.
	    c.A1 = pDev.ReadU16(c.S0);
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3844u);
	    c.A1 = c.S4 + c.A1;
	    c.S4 = c.A1;
	    c.A1 = c.A1 << 16;
	    c.A1 = (uint)((int)c.A1 >> 16);
	    c.RA = 0x80195270;
	    Dispatcher.Call(c, m, c.V0);
	    c.V1 = pDev.ReadU32(c.SP + 0x0010u);
	    // Bit 0x2 of the result word marks a hit. Without it the walk moves on to the next pair.
	    c.V0 = c.V1 & 0x00000002;
	    if (c.V0 == 0)
	    {
	    c.S0 = c.S0 + 0x0002u;
	    }
	    else
	    {
	    c.S0 = c.S0 + 0x0002u;
	    c.V0 = c.V1 & 0x00008000;
	    // A hit that also has bit 0x8000 set is ignored on the first point only, when the low half
	    // of S2 is zero. From the second point on, any hit with bit 0x2 ends the walk.
	    if (c.V0 == 0 || (c.S2 << 16) != 0)
	    {
	    // The correction comes from the buffer halfword at SP+0x2C when the +8 word is negative,
	    // and from SP+0x24 otherwise. It is added to the live entity's halfword at +2.
	    if ((int)c.S3 < 0)
	    {
	    c.V0 = 0x80070000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3C48u);
	    c.A0 = pDev.ReadU16(c.SP + 0x002Cu);
	    }
	    else
	    {
	    c.V0 = 0x80070000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3C48u);
	    c.A0 = pDev.ReadU16(c.SP + 0x0024u);
	    }
	    c.V1 = pDev.ReadU16(c.V0 + 0x0002u);
	    c.V1 = c.V1 + c.A0;
	    pDev.WriteU16(c.V0 + 0x0002u, (ushort)c.V1);
	    break;
	    }
	    }
	    // S2 counts in 16 bits, and the loop runs while the sign-extended counter stays below the
	    // count held in S5.
	    c.V0 = c.S2 + 1;
	    c.S2 = c.V0;
	    c.V0 = c.V0 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
	    }
	    while (c.V0 != 0);
	    }
	    }
	    c.RA = pDev.ReadU32(c.SP + 0x0050u);
	    c.S5 = pDev.ReadU32(c.SP + 0x004Cu);
	    c.S4 = pDev.ReadU32(c.SP + 0x0048u);
	    c.S3 = pDev.ReadU32(c.SP + 0x0044u);
	    c.S2 = pDev.ReadU32(c.SP + 0x0040u);
	    c.S1 = pDev.ReadU32(c.SP + 0x003Cu);
	    c.S0 = pDev.ReadU32(c.SP + 0x0038u);
	    c.SP = c.SP + 0x0058u;
	}

	/** Check an entity's collision with the player*/
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void GetPlayerCollisionWith_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    bool pushed = false;
	    c.SP = c.SP - 0x58u;
	    pDev.WriteU32(c.SP + 0x4Cu, c.S5);
	    c.S5 = c.A1;
	    pDev.WriteU32(c.SP + 0x44u, c.S3);
	    c.S3 = c.A2;
	    pDev.WriteU32(c.SP + 0x40u, c.S2);
	    pDev.WriteU32(c.SP + 0x48u, c.S4);
	    // S4 is the base of the record that gets pushed; its halfwords at +2 and +6 and its word
	    // at +0xC are read or updated below.
	    c.S4 = 0x80070000;
	    c.S4 = c.S4 + 0x33D8u;
	    pDev.WriteU32(c.SP + 0x54u, c.RA);
	    pDev.WriteU32(c.SP + 0x50u, c.S6);
	    pDev.WriteU32(c.SP + 0x3Cu, c.S1);
	    pDev.WriteU32(c.SP + 0x38u, c.S0);
	    c.S0 = pDev.ReadU16(c.A0 + 0x0002u);
	    c.T0 = pDev.ReadU16(c.A0 + 0x0006u);
	    c.S6 = 0x80070000;
	    // The low two bits of S6 later decide whether the top and bottom return codes are kept or
	    // zeroed.
	    c.S6 = pDev.ReadU32(c.S6 + 0x2F2Cu);
	    // Unsigned range check on the entity's +2 halfword: adding 0x20 maps the signed range -32
	    // to 288 onto 0 to 0x140, so only those values pass.
	    c.V0 = c.S0 + 0x00000020u;
	    c.V0 = c.V0 & 0x0000FFFF;
	    c.V0 = (uint)(c.V0 < 0x00000141 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    c.S2 = c.A3;
	    // The same trick on +6 lets only -384 to 384 pass.
	    c.V0 = c.T0 + 0x00000180u;
	    c.V0 = c.V0 & 0x0000FFFF;
	    c.V0 = (uint)(c.V0 < 0x00000301 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    c.V0 = 0x80070000;
	    c.V0 = pDev.ReadU16(c.V0 + 0x33DEu);
	    c.V0 = c.V0 - c.T0;
	    c.T0 = c.V0;
	    c.V0 = 0x80070000;
	    c.V0 = pDev.ReadU16(c.V0 + 0x33DAu);
	    c.V1 = pDev.ReadU16(c.A0 + 0x0014u);
	    // A non-zero halfword at +0x14 mirrors the horizontal offset at +0x10, which is then added
	    // to, rather than subtracted from, the record-minus-entity X distance.
	    if (c.V1 == 0)
	    {
	    c.A1 = c.V0 - c.S0;
	    c.V0 = pDev.ReadU16(c.A0 + 0x0010u);
	    c.S0 = c.A1 - c.V0;
	    }
	    else
	    {
	    c.A1 = c.V0 - c.S0;
	    c.V0 = pDev.ReadU16(c.A0 + 0x0010u);
	    c.S0 = c.V0 + c.A1;
	    }
	    c.V0 = pDev.ReadU16(c.A0 + 0x0012u);
	    // S1 is the vertical distance (record +6 minus entity +6) less the offset at +0x12.
	    c.S1 = c.T0 - c.V0;
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3798u);
	    c.A0 = c.SP + 0x0010u;
	    c.RA = 0x801953E8;
	    // The routine at 0x8003C868 fills the buffer at SP+0x10. Its halfwords at +0x14 and +0x18
	    // are added to the half sizes passed in A1 and A2.
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = c.S0 << 16;
	    // T2 collects signs: bit 0 is set when the 16-bit X distance is positive, and bit 1 when
	    // the Y distance is positive.
	    c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
	    c.T2 = c.A0;
	    c.V0 = pDev.ReadU16(c.SP + 0x0024u);
	    c.V1 = pDev.ReadU16(c.SP + 0x0028u);
	    c.A1 = c.S5 + c.V0;
	    c.V0 = c.S1 << 16;
	    if ((int)c.V0 <= 0)
	    {
	    c.A2 = c.S3 + c.V1;
	    }
	    else
	    {
	    c.A2 = c.S3 + c.V1;
	    c.T2 = c.A0 | 0x00000002;
	    }
	    // Adding the combined half size turns each overlap test into one unsigned compare, since
	    // overlap holds when 0 ≤ distance+half ≤ 2×half. Example: with half 10, distance −3 gives
	    // 7 ≤ 20, an overlap; distance −15 gives 0xFFFB > 20, no overlap, and V0 ends as 0.
	    c.T1 = c.S0 + c.A1;
	    c.S0 = c.T1;
	    c.A3 = c.S1 + c.A2;
	    c.T0 = c.A3;
	    c.S5 = c.A1 << 1;
	    c.V0 = c.S0 & 0x0000FFFF;
	    c.A0 = c.S5 & 0x0000FFFF;
	    c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    c.S3 = c.A2 << 1;
	    }
	    else
	    {
	    c.S3 = c.A2 << 1;
	    c.V1 = c.T0 & 0x0000FFFF;
	    c.V0 = c.S3 & 0x0000FFFF;
	    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	    c.V0 = c.T1 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    // A horizontal offset of exactly zero or exactly the full width counts as edge contact, so
	    // the top and bottom pushes are skipped.
	    if (c.V0 != 0 && c.V0 != c.A0)
	    {
	    // Top case: it needs flag bit 4 in A3, T2 other than 2, a non-negative word at record +0xC
	    // and a vertical depth below 8.
	    c.V0 = c.S2 & 4;
	    c.V1 = c.T2 & 0x0000FFFF;
	    if (c.V0 != 0 && c.V1 != 2)
	    {
	    c.V0 = pDev.ReadU32(c.S4 + 0x000Cu);
	    if ((int)c.V0 >= 0)
	    {
	    c.V0 = c.A3 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    c.V0 = ((int)c.V0 < 0x00000008) ? 1u : 0u;
	    if (c.V0 != 0)
	    {
	    c.V0 = c.S6 & 3;
	    c.V0 = (uint)(c.V0 < 0x00000001 ? 1 : 0);
	    // Return code 4, or 0 when either low bit of S6 is set.
	    c.V0 = c.V0 << 2;
	    c.A1 = 0x80090000;
	    c.A1 = c.A1 + 0x748Eu;
	    c.V1 = pDev.ReadU16(c.S4 + 0x0006u);
	    c.A2 = 0x80070000;
	    c.A2 = c.A2 + 0x2F20u;
	    // The depth is subtracted from record +6 and from the halfword at 0x8009748E, and 0x41 is
	    // ORed into the word at 0x80072F20. The last two stores happen at the shared write-back.
	    c.V1 = c.V1 - c.A3;
	    pDev.WriteU16(c.S4 + 0x0006u, (ushort)c.V1);
	    c.V1 = pDev.ReadU16(c.A1);
	    c.A0 = pDev.ReadU32(c.A2);
	    c.V1 = c.V1 - c.A3;
	    c.A0 = c.A0 | 65;
	    pushed = true;
	    }
	    }
	    }
	    if (!pushed)
	    {
	    // Bottom case: it needs flag bit 2 and a positive Y distance, then either a record +0xC
	    // word ≤ 0 or flag bit 16, and a depth (doubled half height minus T0) below 16.
	    c.V0 = c.S2 & 2;
	    if (c.V0 != 0)
	    {
	    c.V0 = c.T2 & 2;
	    if (c.V0 != 0)
	    {
	    c.V0 = pDev.ReadU32(c.S4 + 0x000Cu);
	    c.A3 = c.S3 - c.T0;
	    if ((int)c.V0 <= 0 || (c.S2 & 16) != 0)
	    {
	    c.V0 = c.A3 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    c.V0 = ((int)c.V0 < 0x00000010) ? 1u : 0u;
	    // T0 takes this depth even when the depth test then fails, so the side test below checks
	    // this value.
	    c.T0 = c.A3;
	    if (c.V0 != 0)
	    {
	    c.V0 = c.S6 & 3;
	    c.V0 = (uint)(c.V0 < 0x00000001 ? 1 : 0);
	    // Return code 2, or 0 when S6's low bits are set. The depth is added and 0x42 is ORed in.
	    c.V0 = c.V0 << 1;
	    c.A1 = 0x80090000;
	    c.A1 = c.A1 + 0x748Eu;
	    c.V1 = pDev.ReadU16(c.S4 + 0x0006u);
	    c.A2 = 0x80070000;
	    c.A2 = c.A2 + 0x2F20u;
	    c.V1 = c.A3 + c.V1;
	    pDev.WriteU16(c.S4 + 0x0006u, (ushort)c.V1);
	    c.V1 = pDev.ReadU16(c.A1);
	    c.A0 = pDev.ReadU32(c.A2);
	    c.V1 = c.A3 + c.V1;
	    c.A0 = c.A0 | 66;
	    pushed = true;
	    }
	    }
	    }
	    }
	    }
	    }
	    if (!pushed)
	    {
	    c.V0 = c.T0 << 16;
	    c.V1 = (uint)((int)c.V0 >> 16);
	    c.V0 = c.S3 & 0x0000FFFF;
	    // Side case: it needs flag bit 1 and a vertical offset that is neither zero nor the full
	    // height.
	    if (c.V1 != 0 && c.V1 != c.V0 && (c.S2 & 1) != 0)
	    {
	    c.A1 = c.S5 - c.S0;
	    // If the X distance was positive, the push is the full width minus the offset, added to
	    // record +2 and to 0x8009748A with 0x48 ORed in. Otherwise the offset itself is
	    // subtracted, with 0x44 ORed in.
	    if ((c.T2 & 1) != 0)
	    {
	    c.V0 = c.S2 & 8;
	    c.S0 = c.A1;
	    // With flag bit 8, a push of 3 or more is cut to 2, while smaller and negative pushes pass
	    // unchanged.
	    if (c.V0 != 0)
	    {
	    c.V0 = c.A1 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    c.V0 = ((int)c.V0 < 0x00000003) ? 1u : 0u;
	    if (c.V0 == 0)
	    {
	    c.S0 = 2;
	    }
	    }
	    // The side case always returns 1, whatever S6 holds.
	    c.V0 = 1;
	    c.A1 = 0x80090000;
	    c.A1 = c.A1 + 0x748Au;
	    c.V1 = pDev.ReadU16(c.S4 + 0x0002u);
	    c.A2 = 0x80070000;
	    c.A2 = c.A2 + 0x2F20u;
	    c.V1 = c.S0 + c.V1;
	    pDev.WriteU16(c.S4 + 0x0002u, (ushort)c.V1);
	    c.V1 = pDev.ReadU16(c.A1);
	    c.A0 = pDev.ReadU32(c.A2);
	    c.V1 = c.S0 + c.V1;
	    c.A0 = c.A0 | 72;
	    }
	    else
	    {
	    c.V0 = c.S2 & 8;
	    if (c.V0 != 0)
	    {
	    c.V0 = c.S0 << 16;
	    c.V0 = (uint)((int)c.V0 >> 16);
	    c.V0 = ((int)c.V0 < 0x00000003) ? 1u : 0u;
	    if (c.V0 == 0)
	    {
	    c.S0 = 2;
	    }
	    }
	    c.V0 = 1;
	    c.A1 = 0x80090000;
	    c.A1 = c.A1 + 0x748Au;
	    c.V1 = pDev.ReadU16(c.S4 + 0x0002u);
	    c.A2 = 0x80070000;
	    c.A2 = c.A2 + 0x2F20u;
	    c.V1 = c.V1 - c.S0;
	    pDev.WriteU16(c.S4 + 0x0002u, (ushort)c.V1);
	    c.V1 = pDev.ReadU16(c.A1);
	    c.A0 = pDev.ReadU32(c.A2);
	    c.V1 = c.V1 - c.S0;
	    c.A0 = c.A0 | 68;
	    }
	    pushed = true;
	    }
	    }
	    // All three cases share this write-back: the adjusted halfword goes to the address in A1,
	    // and the ORed flags go to 0x80072F20.
	    if (pushed)
	    {
	    pDev.WriteU16(c.A1, (ushort)c.V1);
	    pDev.WriteU32(c.A2, c.A0);
	    }
	    }
	    }
	    }
	    }
	    if (!pushed)
	    {
	    // Without a push V0 is 0, including every exit from the range and overlap checks.
	    c.V0 = 0;
	    }
	    c.RA = pDev.ReadU32(c.SP + 0x0054u);
	    c.S6 = pDev.ReadU32(c.SP + 0x0050u);
	    c.S5 = pDev.ReadU32(c.SP + 0x004Cu);
	    c.S4 = pDev.ReadU32(c.SP + 0x0048u);
	    c.S3 = pDev.ReadU32(c.SP + 0x0044u);
	    c.S2 = pDev.ReadU32(c.SP + 0x0040u);
	    c.S1 = pDev.ReadU32(c.SP + 0x003Cu);
	    c.S0 = pDev.ReadU32(c.SP + 0x0038u);
	    c.SP = c.SP + 0x0058u;
	}


	/// <summary>
	/// Calls PreventEntityFromRespawning_cen on the entity in A0 first. Then, if bit 2 of the byte
	/// at 0x8009796E is clear, it destroys the entity; otherwise it rewrites the entity's fields.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void ReplaceBreakableWithItemDrop_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    c.SP = c.SP - 0x18u;
	    pDev.WriteU32(c.SP + 0x10u, c.S0);
	    pDev.WriteU32(c.SP + 0x14u, c.RA);
	    c.S0 = c.A0;
	    c.RA = 0x80195670;
	    PreventEntityFromRespawning_cen(c, m);
	    c.V0 = 0x80090000;
	    c.V0 = pDev.ReadU8(c.V0 + 0x796Eu);
	    c.V0 = c.V0 & 2;
	    if (c.V0 == 0)
	    {
	    c.A0 = c.S0;
	    c.RA = 0x80195690;
	    DestroyEntity_cen(c, m);
	    }
	    else
	    {
	    // Only the low 12 bits of +0x30 are kept. Values from 0x80 up are rebased by 0x80 and get
	    // +0x26 = 10 and word +0x28 = 0x80196698. Lower values stay as they are, get +0x26 = 3 and
	    // +0x28 = 0x80195C84, and have +0x50 and +0x52 cleared. Example: 0x1085 stores 5 on the
	    // first path; 0x2005 stores 5 on the second.
	    c.V0 = pDev.ReadU16(c.S0 + 0x0030u);
	    c.A0 = c.V0 & 0x00000FFF;
	    c.V0 = c.A0;
	    c.V1 = c.V0;
	    c.V0 = (uint)(c.V1 < 0x00000080 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	    pDev.WriteU16(c.S0 + 0x0030u, (ushort)c.V1);
	    c.V1 = c.A0 - 0x00000080u;
	    c.V0 = 0x0000000A;
	    pDev.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
	    c.V0 = 0x80190000;
	    c.V0 = c.V0 + 0x6698u;
	    pDev.WriteU32(c.S0 + 0x0028u, c.V0);
	    }
	    else
	    {
	    pDev.WriteU16(c.S0 + 0x0030u, (ushort)c.V1);
	    c.V0 = 0x00000003;
	    pDev.WriteU16(c.S0 + 0x0026u, (ushort)c.V0);
	    c.V0 = 0x80190000;
	    c.V0 = c.V0 + 0x5C84u;
	    pDev.WriteU32(c.S0 + 0x0028u, c.V0);
	    pDev.WriteU16(c.S0 + 0x0052u, 0);
	    pDev.WriteU16(c.S0 + 0x0050u, 0);
	    }
	    c.V0 = 0x00000010;
	    // This store is the one that stays at +0x30. Both paths also set byte +0x6D to 0x10 and
	    // clear halfword +0x2C.
	    pDev.WriteU16(c.S0 + 0x0030u, (ushort)c.V1);
	    pDev.WriteU8(c.S0 + 0x006Du, (byte)c.V0);
	    pDev.WriteU16(c.S0 + 0x002Cu, 0);
	    }
	    c.RA = pDev.ReadU32(c.SP + 0x0014u);
	    c.S0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.SP = c.SP + 0x0018u;
	}


	/** Update falling/bouncing items, version with bouncing*/
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void PrizeDropFall_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    // Works on the current entity from 0x8006C3B8, not on an argument.
	    c.A0 = 0x80070000;
	    c.A0 = pDev.ReadU32(c.A0 - 0x3C48u);
	    c.V0 = pDev.ReadU32(c.A0 + 0x000Cu);
	    // While the word at +0xC is non-negative, the word at +0x84 moves by the signed step at
	    // +0x88, and the result is copied into +8.
	    if ((int)c.V0 >= 0)
	    {
	    c.V0 = (uint)(short)pDev.ReadU16(c.A0 + 0x0088u);
	    c.V1 = pDev.ReadU32(c.A0 + 0x0084u);
	    c.V1 = c.V0 + c.V1;
	    c.V0 = 0x00010000;
	    pDev.WriteU32(c.A0 + 0x0084u, c.V1);
	    // The step's sign flips only when the sum lands exactly on 0x10000 or 0xFFFF0000, so +0x84
	    // swings between them. Example: a step of 0x800 from 0xF800 reaches 0x10000, and the step
	    // becomes −0x800.
	    if (c.V1 == c.V0)
	    {
	    pDev.WriteU32(c.A0 + 0x0008u, c.V1);
	    }
	    else
	    {
	    pDev.WriteU32(c.A0 + 0x0008u, c.V1);
	    c.V0 = 0xFFFF0000;
	    }
	    if (c.V1 == c.V0)
	    {
	    c.V0 = pDev.ReadU16(c.A0 + 0x0088u);
	    c.V0 = 0 - c.V0;
	    pDev.WriteU16(c.A0 + 0x0088u, (ushort)c.V0);
	    }
	    c.A0 = 0x80070000;
	    c.A0 = pDev.ReadU32(c.A0 - 0x3C48u);
	    }
	    c.V1 = pDev.ReadU32(c.A0 + 0x000Cu);
	    // The word at +0xC grows by 0x2000 only while it is below 0x4000, so it ends at most at
	    // 0x5FFF. Example: 0x3000 becomes 0x5000, and later calls leave it there.
	    c.V0 = (uint)((int)c.V1 < 0x00004000 ? 1 : 0);
	    if (c.V0 == 0)
	    {
	    c.V0 = c.V1 + 0x00002000u;
	    }
	    else
	    {
	    c.V0 = c.V1 + 0x00002000u;
	    pDev.WriteU32(c.A0 + 0x000Cu, c.V0);
	    }
	}


	/** Update items with "falling" physics*/
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void PrizeDropFall2_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    c.V1 = 0x80070000;
	    c.V1 = pDev.ReadU32(c.V1 - 0x3C48u);
	    c.SP = c.SP - 0x40u;
	    pDev.WriteU32(c.SP + 0x3Cu, c.RA);
	    pDev.WriteU32(c.SP + 0x38u, c.S0);
	    c.V0 = pDev.ReadU32(c.V1 + 0x0008u);
	    // Only when the word at +8 is negative is a point 7 above the entity probed; a hit there
	    // with bit 0x1 or 0x4 zeroes +0xC.
	    if ((int)c.V0 >= 0)
	    {
	    // S0 keeps the argument because the probe calls reuse A0.
	    c.S0 = c.A0;
	    }
	    else
	    {
	    c.S0 = c.A0;
	    c.A2 = c.SP + 0x0010u;
	    c.A3 = 0;
	    c.A0 = (uint)(short)pDev.ReadU16(c.V1 + 0x0002u);
	    c.A1 = (uint)(short)pDev.ReadU16(c.V1 + 0x0006u);
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3844u);
	    c.A1 = c.A1 - 0x00000007u;
	    c.RA = 0x801957E0;
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.V0 = c.V0 & 0x00000005;
	    c.A2 = c.SP + 0x0010u;
	    if (c.V0 != 0)
	    {
	    c.V0 = 0x80070000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3C48u);
	    pDev.WriteU32(c.V0 + 0x000Cu, 0u);
	    }
	    }
	    // A second probe, 7 below the entity, always runs, and its result word drives the rest.
	    c.A2 = c.SP + 0x0010u;
	    c.V0 = 0x80070000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3C48u);
	    c.A3 = 0;
	    c.A0 = (uint)(short)pDev.ReadU16(c.V0 + 0x0002u);
	    c.A1 = (uint)(short)pDev.ReadU16(c.V0 + 0x0006u);
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3844u);
	    c.A1 = c.A1 + 0x00000007u;
	    c.RA = 0x80195830;
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = c.S0 & 0x0000FFFF;
	    // A non-zero low half of the argument selects MoveEntity_cen then FallEntity_cen while
	    // nothing is hit; a zero low half selects MoveEntity_cen then PrizeDropFall_cen.
	    if (c.V0 != 0)
	    {
	    c.V0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.V0 = c.V0 & 0x00000005;
	    if (c.V0 == 0)
	    {
	    c.RA = 0x80195858;
	    MoveEntity_cen(c, m);
	    c.RA = 0x80195860;
	    FallEntity_cen(c, m);
	    }
	    else
	    {
	    // On a hit in the first mode, +8 and +0xC are cleared. Bit 0x4 then adds 0x2000 to the
	    // word at +4; otherwise the buffer halfword at SP+0x28 is added to +6.
	    c.A0 = 0x80070000;
	    c.A0 = pDev.ReadU32(c.A0 - 0x3C48u);
	    pDev.WriteU32(c.A0 + 0x0008u, 0u);
	    pDev.WriteU32(c.A0 + 0x000Cu, 0u);
	    c.V0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.V0 = c.V0 & 0x00000004;
	    if (c.V0 != 0)
	    {
	    c.V0 = pDev.ReadU32(c.A0 + 0x0004u);
	    c.V0 = c.V0 + 0x00002000u;
	    pDev.WriteU32(c.A0 + 0x0004u, c.V0);
	    }
	    else
	    {
	    c.V0 = pDev.ReadU16(c.A0 + 0x0006u);
	    c.V1 = pDev.ReadU16(c.SP + 0x0028u);
	    c.V0 = c.V0 + c.V1;
	    pDev.WriteU16(c.A0 + 0x0006u, (ushort)c.V0);
	    }
	    }
	    }
	    else
	    {
	    // In the second mode, a hit leaves the entity unchanged here.
	    c.V0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.V0 = c.V0 & 0x00000005;
	    if (c.V0 == 0)
	    {
	    c.RA = 0x801958D8;
	    MoveEntity_cen(c, m);
	    c.RA = 0x801958E0;
	    PrizeDropFall_cen(c, m);
	    }
	    }
	    c.RA = pDev.ReadU32(c.SP + 0x003Cu);
	    c.S0 = pDev.ReadU32(c.SP + 0x0038u);
	    c.SP = c.SP + 0x0040u;
	}


	/** Collect heart*/
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CollectHeart_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    c.SP = c.SP - 0x18u;
	    pDev.WriteU32(c.SP + 0x10u, c.S0);
	    // S0 keeps the argument, whose low 16 bits index the signed byte table at 0x80180FE8.
	    c.S0 = c.A0;
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3824u);
	    pDev.WriteU32(c.SP + 0x14u, c.RA);
	    // The routine at 0x8003C7DC is called with 0x67A in A0 before the counter is updated.
	    c.A0 = 0x0000067A;
	    c.RA = 0x80195914;
	    Dispatcher.Call(c, m, c.V0);
	    c.A1 = 0x80090000;
	    c.A1 = c.A1 + 0x7BA8u;
	    c.S0 = c.S0 & 0x0000FFFF;
	    c.At = 0x80180000;
	    c.At = c.At + c.S0;
	    c.V0 = (uint)(sbyte)pDev.ReadU8(c.At + 0x0FE8u);
	    c.V1 = pDev.ReadU32(c.A1);
	    c.A0 = 0x80090000;
	    c.A0 = pDev.ReadU32(c.A0 + 0x7BACu);
	    // The table byte is added to the word at 0x80097BA8, and the sum is capped at the word at
	    // 0x80097BAC. Example: 78 plus 5 with a cap of 80 stores 80. A negative byte lowers the
	    // counter.
	    c.V0 = c.V0 + c.V1;
	    pDev.WriteU32(c.A1, c.V0);
	    c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    pDev.WriteU32(c.A1, c.A0);
	    }
	    // The current entity from 0x8006C3B8 is destroyed once the counter is updated.
	    c.A0 = 0x80070000;
	    c.A0 = pDev.ReadU32(c.A0 - 0x3C48u);
	    c.RA = 0x80195960;
	    DestroyEntity_cen(c, m);
	    c.RA = pDev.ReadU32(c.SP + 0x0014u);
	    c.S0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.SP = c.SP + 0x0018u;
	}


	/** Collect Gold*/
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void CollectGold_cen(CpuContext c, IMemory m)
	{
	    var p = (PSMemory)m;
	    var pDev = p;
	    c.SP = c.SP - 0x20u;
	    pDev.WriteU32(c.SP + 0x10u, c.S0);
	    c.S0 = c.A0;
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x3824u);
	    c.A0 = 0x000006A9;
	    pDev.WriteU32(c.SP + 0x18u, c.RA);
	    pDev.WriteU32(c.SP + 0x14u, c.S1);
	    c.RA = 0x80195998;
	    Dispatcher.Call(c, m, c.V0);
	    // The argument minus 2, as a 16-bit word index, selects entries in the word tables at
	    // 0x80180F58 and 0x80180F30. Argument 2 picks the first entries, and argument 3 the
	    // entries at byte offset 4.
	    c.S0 = c.S0 - 2u;
	    c.A1 = 0xF0000;
	    c.A0 = 0x80090000;
	    c.A0 = c.A0 + 0x7BF0u;
	    c.S0 = c.S0 & 0x0000FFFF;
	    c.S1 = c.S0 << 2;
	    c.V0 = pDev.ReadU32(c.A0);
	    c.At = 0x80180000;
	    c.At = c.At + c.S1;
	    c.V1 = pDev.ReadU32(c.At + 0x0F58u);
	    // A1 ends as 0xF423F (999999), the signed cap for the total at 0x80097BF0.
	    c.A1 = c.A1 | 0x423F;
	    c.V0 = c.V0 + c.V1;
	    pDev.WriteU32(c.A0, c.V0);
	    c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
	    if (c.V0 != 0)
	    {
	    pDev.WriteU32(c.A0, c.A1);
	    }
	    // When the word at 0x80097410 is non-zero, the routine at 0x8003C7B4 is called with the
	    // word at 0x80097414, and the word at 0x80097410 is then cleared.
	    c.S0 = 0x80090000;
	    c.S0 = c.S0 + 0x7410u;
	    c.V0 = pDev.ReadU32(c.S0);
	    if (c.V0 != 0)
	    {
	    c.A0 = 0x80090000;
	    c.A0 = pDev.ReadU32(c.A0 + 0x7414u);
	    c.V0 = 0x80040000;
	    c.V0 = pDev.ReadU32(c.V0 - 0x384Cu);
	    c.RA = 0x80195A10;
	    Dispatcher.Call(c, m, c.V0);
	    pDev.WriteU32(c.S0, 0u);
	    }
	    c.At = 0x80180000;
	    c.At = c.At + c.S1;
	    c.A0 = pDev.ReadU32(c.At + 0x0F30u);
	    // BottomCornerText_cen receives the table word from 0x80180F30 in A0 and 1 in A1.
	    c.A1 = 0x00000001;
	    c.RA = 0x80195A28;
	    BottomCornerText_cen(c, m);
	    // The current entity pointer is read again because the calls overwrote A0.
	    c.A0 = 0x80070000;
	    c.A0 = pDev.ReadU32(c.A0 - 0x3C48u);
	    c.RA = 0x80195A38;
	    DestroyEntity_cen(c, m);
	    c.RA = pDev.ReadU32(c.SP + 0x0018u);
	    c.S1 = pDev.ReadU32(c.SP + 0x0014u);
	    c.S0 = pDev.ReadU32(c.SP + 0x0010u);
	    c.SP = c.SP + 0x0020u;
	}
}
}
