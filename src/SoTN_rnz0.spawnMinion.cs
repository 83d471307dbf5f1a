/*
 * Runs a stepwise state machine on the record whose address is stored in the word at 0x8006C3B8,
 * and adjusts that record after a collider check. spawnMinion reads a step byte at +132 of the
 * record and looks up a code address in a table indexed by that step. It then runs the matching
 * case body. Across the steps these bodies reserve a 52-byte node slot and initialise two linked
 * nodes. They then move the nodes while a counter at +133 runs down or up, spawn an entity, and
 * finally call a function with the saved index and clear a flag bit. Each body raises, lowers or
 * jumps the step, so one call does one step's share of work. checkHit returns a 0/1 flag from
 * CheckColliderOffsets_rnz0 and, when the halfword at +82 is zero, shifts +2 by a table value.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
public static partial class SoTN_rnz0
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void spawnMinion(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.V0 = 0x80070000u;
// The word at 0x80070000 − 15432 (0x8006C3B8) holds the address of the record every step reads and
// writes; it is reloaded before each use rather than kept in a register.
c.V0 = mem.ReadU32((c.V0 - 15432));
// Reserves 24 bytes of stack and saves RA and S0 there; the epilogue at the end restores them,
// except on the default path, which returns directly.
c.SP = c.SP - 24u;
mem.WriteU32(c.SP + 20, c.RA);
mem.WriteU32(c.SP + 16, c.S0);
c.V1 = mem.ReadU8((c.V0 + 132));
// Steps 6 and above skip the table and only run the epilogue, which is how the sequence ends.
c.V0 = (uint)(c.V1 < 0x6u ? 1 : 0);
if (c.V0 == 0)
{
    c.V0 = c.V1 << 2;
}
else
{
c.V0 = c.V1 << 2;
c.At = 0x801B0000u;
c.At = c.At + c.V0;
// Table entry address = 0x801AAE8C + 4 × step; step 2, for example, reads 0x801AAE94. The entry is
// a code address that picks one of the cases below.
c.V0 = mem.ReadU32((c.At - 20852));
switch (c.V0)
{
case 0x801BDE68u:
// Calls the function whose address is stored at 0x8003C7B8 with A0 = 3 and A1 = 30; the low 16
// bits of its result, sign-extended, become the slot index in A1.
c.A0 = 0x3u;
c.V0 = 0x80040000u;
c.V0 = mem.ReadU32((c.V0 - 14408));
c.A1 = 0x1Eu;
c.RA = 0x801BDE80u;
Dispatcher.Call(c, m, c.V0);
c.V0 = (uint)((c.V0 & 0xFFFF) << 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.V0 = 0xFFFFFFFFu;
// A result of −1 sets the step to 6, and the increment after this if/else then makes it 7, so
// later calls take the out-of-range path.
if (c.A1 == c.V0)
{
    c.V0 = c.A1 << 1;
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32((c.V1 - 15432));
    c.V0 = 0x6u;
    mem.WriteU8(c.V1 + 132, (byte)c.V0);
}
else
{
    // Node address = 0x80086FEC + 52 × index, built as ((2i + i) × 4 + i) × 4; index 2 gives
    // 0x80087054.
    c.V0 = c.A1 << 1;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000u;
    c.V1 = c.V1 + 28652;
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32((c.A0 - 15432));
    c.S0 = c.V0 + c.V1;
    c.V0 = mem.ReadU32((c.A0 + 52));
    c.V1 = 0x800000u;
    // +100 keeps the index for the 0x801BE4F0 case, and +124 holds the node head that every later
    // case walks. Bit 0x800000 of the word at +52 stays set until that case clears it.
    mem.WriteU32(c.A0 + 100, c.A1);
    mem.WriteU32(c.A0 + 124, c.S0);
    c.V0 = c.V0 | c.V1;
    mem.WriteU32(c.A0 + 52, c.V0);
    // Walks the chain through the next pointer at offset 0 until a null link, giving each node +50
    // = 8, +43 = 0 and +38 = the record's halfword +36 plus 2.
    if (c.S0 != 0)
    {
        c.V1 = 0x8u;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32((c.V0 - 15432));
            c.V0 = mem.ReadU16((c.V0 + 36));
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            mem.WriteU8(c.S0 + 43, (byte)0);
            c.V0 = c.V0 + 0x2u;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
        } while (c.S0 != 0);
    }
}
// Both branches end here, raising the step by one.
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.V0 = mem.ReadU8((c.V1 + 132));
c.V0 = c.V0 + 0x1u;
mem.WriteU8(c.V1 + 132, (byte)c.V0);
break;
case 0x801BDF24u:
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.A2 = 0x60u;
// Initialises the head node and the node it links to; the head must link to a second node, since
// that link is followed directly.
c.S0 = mem.ReadU32((c.V0 + 124));
c.V0 = 0x100u;
mem.WriteU8(c.S0 + 28, (byte)c.A2);
mem.WriteU16(c.S0 + 22, (ushort)c.V0);
c.V0 = mem.ReadU8((c.S0 + 28));
c.T2 = 0x2u;
mem.WriteU8(c.S0 + 40, (byte)c.A2);
c.V1 = mem.ReadU8((c.S0 + 40));
c.T1 = 0x120u;
mem.WriteU8(c.S0 + 43, (byte)c.T2);
mem.WriteU8(c.S0 + 6, (byte)0);
mem.WriteU8(c.S0 + 5, (byte)0);
mem.WriteU8(c.S0 + 4, (byte)0);
mem.WriteU8(c.S0 + 18, (byte)0);
mem.WriteU8(c.S0 + 17, (byte)0);
mem.WriteU8(c.S0 + 16, (byte)0);
mem.WriteU8(c.S0 + 30, (byte)c.A2);
mem.WriteU8(c.S0 + 29, (byte)c.A2);
mem.WriteU8(c.S0 + 42, (byte)c.A2);
mem.WriteU8(c.S0 + 41, (byte)c.A2);
// Bytes +28 and +40 end as 0x60 + 0x40 = 0xA0, while +29, +30, +41 and +42 keep 0x60.
c.V0 = c.V0 + 0x40u;
c.V1 = c.V1 + 0x40u;
mem.WriteU8(c.S0 + 28, (byte)c.V0);
mem.WriteU8(c.S0 + 40, (byte)c.V1);
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.T0 = 0x140u;
mem.WriteU16(c.S0 + 10, (ushort)c.T1);
mem.WriteU16(c.S0 + 34, (ushort)c.T0);
mem.WriteU16(c.S0 + 46, (ushort)c.T1);
c.V0 = mem.ReadU16((c.V1 + 20));
// A3 is +8 when the record's halfword +20 is zero and −8 otherwise; it sets the spread of the two
// nodes' +8/+20 values.
if (c.V0 == 0)
{
    c.A3 = 0x8u;
}
else
{
    c.A3 = 0x8u;
    c.A3 = 0xFFFFFFF8u;
}
c.A1 = 0x1u;
c.V0 = mem.ReadU16((c.V1 + 2));
c.V1 = c.A3 - 0x1u;
mem.WriteU8(c.S0 + 13, (byte)c.A1);
c.A0 = 0x80070000u;
c.A0 = mem.ReadU32((c.A0 - 15432));
// The head gets +8 = record +2 + A3 − 1 and +20 two more, both copied to +32 and +44; with +2 =
// 100 and A3 = 8 that is 107 and 109.
c.V0 = c.V0 + c.V1;
mem.WriteU16(c.S0 + 8, (ushort)c.V0);
c.V0 = c.V0 + 0x2u;
mem.WriteU16(c.S0 + 20, (ushort)c.V0);
c.V0 = mem.ReadU16((c.S0 + 8));
c.V1 = mem.ReadU16((c.S0 + 20));
mem.WriteU16(c.S0 + 32, (ushort)c.V0);
mem.WriteU16(c.S0 + 44, (ushort)c.V1);
c.V1 = mem.ReadU16((c.A0 + 36));
c.V0 = 0x37u;
mem.WriteU16(c.S0 + 50, (ushort)c.V0);
mem.WriteU8(c.S0 + 24, (byte)c.A1);
c.V1 = c.V1 + 0x4u;
mem.WriteU16(c.S0 + 38, (ushort)c.V1);
c.S0 = mem.ReadU32(c.S0);
mem.WriteU8(c.S0 + 28, (byte)c.A2);
c.V0 = mem.ReadU8((c.S0 + 28));
mem.WriteU8(c.S0 + 40, (byte)c.A2);
c.V1 = mem.ReadU8((c.S0 + 40));
mem.WriteU8(c.S0 + 43, (byte)c.T2);
mem.WriteU8(c.S0 + 6, (byte)0);
mem.WriteU8(c.S0 + 5, (byte)0);
mem.WriteU8(c.S0 + 4, (byte)0);
mem.WriteU8(c.S0 + 18, (byte)0);
mem.WriteU8(c.S0 + 17, (byte)0);
mem.WriteU8(c.S0 + 16, (byte)0);
mem.WriteU8(c.S0 + 30, (byte)c.A2);
mem.WriteU8(c.S0 + 29, (byte)c.A2);
mem.WriteU8(c.S0 + 42, (byte)c.A2);
mem.WriteU8(c.S0 + 41, (byte)c.A2);
c.V0 = c.V0 + 0x40u;
c.V1 = c.V1 + 0x40u;
mem.WriteU8(c.S0 + 28, (byte)c.V0);
mem.WriteU8(c.S0 + 40, (byte)c.V1);
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.V0 = mem.ReadU16((c.V0 + 2));
// The second node uses A3 + 1 and then two less, so the same example gives +8 = 109 and +20 = 107,
// swapping the head's pair.
c.V1 = c.A3 + 0x1u;
c.V0 = c.V0 + c.V1;
mem.WriteU16(c.S0 + 8, (ushort)c.V0);
c.V1 = mem.ReadU16((c.S0 + 8));
c.V0 = c.V0 - 0x2u;
mem.WriteU16(c.S0 + 20, (ushort)c.V0);
c.A0 = mem.ReadU16((c.S0 + 20));
mem.WriteU8(c.S0 + 13, (byte)c.A1);
c.A1 = 0x80070000u;
c.A1 = mem.ReadU32((c.A1 - 15432));
c.V0 = 0x160u;
mem.WriteU16(c.S0 + 10, (ushort)c.T0);
mem.WriteU16(c.S0 + 22, (ushort)c.T1);
mem.WriteU16(c.S0 + 34, (ushort)c.V0);
mem.WriteU16(c.S0 + 46, (ushort)c.T0);
mem.WriteU16(c.S0 + 32, (ushort)c.V1);
mem.WriteU16(c.S0 + 44, (ushort)c.A0);
c.V1 = mem.ReadU16((c.A1 + 36));
c.V0 = 0x17u;
mem.WriteU16(c.S0 + 50, (ushort)c.V0);
mem.WriteU8(c.S0 + 24, (byte)0);
c.V1 = c.V1 - 0x2u;
mem.WriteU16(c.S0 + 38, (ushort)c.V1);
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
// Sets the counter at +133 to 24 and jumps the step straight to 3.
c.V0 = 0x18u;
mem.WriteU8(c.V1 + 133, (byte)c.V0);
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.V0 = 0x3u;
mem.WriteU8(c.V1 + 132, (byte)c.V0);
break;
case 0x801BE0F0u:
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.S0 = mem.ReadU32((c.V0 + 124));
if (c.S0 != 0)
{
    // Runs RainbowHelper on each node whose byte +43 is nonzero, then reloads the head for the
    // second walk.
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8((c.S0 + 43));
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801BE124u;
            RainbowHelper(c, m);
        }
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0);
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32((c.V0 - 15432));
    c.S0 = mem.ReadU32((c.V0 + 124));
}
if (c.S0 != 0)
{
    // A0 holds the record here; on a null head both walks are skipped, because S0 stays zero.
    c.A0 = c.V0;
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16((c.A0 + 128));
        c.V0 = c.V0 & 0x1u;
        // Only when bit 0 of the record's halfword +128 is set do the +8 and +20 values move one
        // unit apart per call, in a direction chosen by byte +24. The new values are mirrored into
        // +32 and +44.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8((c.S0 + 24));
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16((c.S0 + 8));
                c.V1 = mem.ReadU16((c.S0 + 20));
                c.V0 = c.V0 - 0x1u;
                c.V1 = c.V1 + 0x1u;
            }
            else
            {
                c.V0 = mem.ReadU16((c.S0 + 8));
                c.V1 = mem.ReadU16((c.S0 + 20));
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 - 0x1u;
            }
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
        }
        // Every node's +10, +22, +34 and +46 drop by 8 on each call, wrapping as 16-bit values.
        c.V0 = mem.ReadU16((c.S0 + 10));
        c.V1 = mem.ReadU16((c.S0 + 22));
        c.V0 = c.V0 - 0x8u;
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16((c.S0 + 34));
        c.V1 = c.V1 - 0x8u;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        c.V1 = mem.ReadU16((c.S0 + 46));
        c.V0 = c.V0 - 0x8u;
        c.V1 = c.V1 - 0x8u;
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0);
}
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.V0 = mem.ReadU16((c.V1 + 128));
c.V0 = c.V0 & 0x1u;
// The counter at +133 counts down only on calls where bit 0 of +128 is set; starting from 24, that
// takes 24 such calls before the spawn below.
if (c.V0 == 0) break;
c.V0 = mem.ReadU8((c.V1 + 133));
c.V0 = c.V0 - 0x1u;
mem.WriteU8(c.V1 + 133, (byte)c.V0);
c.V0 = c.V0 & 0xFFu;
if (c.V0 != 0) break;
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
// Calls 0x801B088C with A0 = 0x8007B518 and A1 = 0x8007C0D8; a zero result leaves the step already
// advanced but spawns nothing.
c.A0 = 0x80080000u;
c.A0 = c.A0 - 19176;
c.V0 = mem.ReadU8((c.V1 + 132));
c.A1 = c.A0 + 0xBC0;
c.V0 = c.V0 + 0x1u;
mem.WriteU8(c.V1 + 132, (byte)c.V0);
c.RA = 0x801BE24Cu;
Dispatcher.Call(c, m, 0x801B088Cu);
c.S0 = c.V0;
if (c.S0 == 0)
{
    c.A0 = 0x23u;
    break;
}
// Initialises the returned entity from the record with A0 = 0x23, then copies +20 to it. Its +2
// shifts by −8 when +20 is nonzero and by +8 when it is zero, and its +48 is set to 16.
c.A0 = 0x23u;
c.A1 = 0x80070000u;
c.A1 = mem.ReadU32((c.A1 - 15432));
c.A2 = c.S0;
c.RA = 0x801BE268u;
CreateEntityFromEntity_rnz0(c, m);
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.V1 = mem.ReadU16((c.V0 + 20));
mem.WriteU16(c.S0 + 20, (ushort)c.V1);
c.V0 = mem.ReadU16((c.V0 + 20));
if (c.V0 != 0)
{
    c.V0 = mem.ReadU16((c.S0 + 2));
    c.V0 = c.V0 - 0x8u;
}
else
{
    c.V0 = mem.ReadU16((c.S0 + 2));
    c.V0 = c.V0 + 0x8u;
}
mem.WriteU16(c.S0 + 2, (ushort)c.V0);
c.V0 = 0x10u;
mem.WriteU16(c.S0 + 48, (ushort)c.V0);
break;
case 0x801BE2B8u:
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.S0 = mem.ReadU32((c.V0 + 124));
if (c.S0 != 0)
{
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8((c.S0 + 43));
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801BE2ECu;
            RainbowHelper(c, m);
        }
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0);
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32((c.V0 - 15432));
    c.S0 = mem.ReadU32((c.V0 + 124));
}
if (c.S0 != 0)
{
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Unlike the walk in the 0x801BE0F0 case, only the four fields drop by 8 here; the +8/+20
        // pair stays where it is.
        c.V0 = mem.ReadU16((c.S0 + 10));
        c.V1 = mem.ReadU16((c.S0 + 22));
        c.V0 = c.V0 - 0x8u;
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16((c.S0 + 34));
        c.V1 = c.V1 - 0x8u;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        c.V1 = mem.ReadU16((c.S0 + 46));
        c.V0 = c.V0 - 0x8u;
        c.V1 = c.V1 - 0x8u;
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0);
}
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.V0 = mem.ReadU8((c.V1 + 133));
// A zero counter leaves the step unchanged. Otherwise the counter counts down, and on reaching
// zero it is reset to 24 and the step goes back by one.
if (c.V0 == 0) break;
c.V0 = mem.ReadU8((c.V1 + 133));
c.V0 = c.V0 - 0x1u;
mem.WriteU8(c.V1 + 133, (byte)c.V0);
c.V0 = c.V0 & 0xFFu;
if (c.V0 != 0)
{
    c.V0 = 0x18u;
    break;
}
c.V0 = 0x18u;
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
mem.WriteU8(c.V1 + 133, (byte)c.V0);
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.V0 = mem.ReadU8((c.V1 + 132));
c.V0 = c.V0 - 0x1u;
mem.WriteU8(c.V1 + 132, (byte)c.V0);
break;
case 0x801BE3C0u:
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.S0 = mem.ReadU32((c.V0 + 124));
if (c.S0 != 0)
{
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8((c.S0 + 43));
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801BE3F4u;
            RainbowHelper(c, m);
        }
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0);
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32((c.V0 - 15432));
    c.S0 = mem.ReadU32((c.V0 + 124));
}
if (c.S0 != 0)
{
    do
    {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8((c.S0 + 24));
        if (c.V0 != 0)
        {
            // Moves the +8/+20 pair one unit per call in the direction opposite to the 0x801BE0F0
            // case for the same +24 byte, and does so without the +128 check.
            c.V0 = mem.ReadU16((c.S0 + 8));
            c.V1 = mem.ReadU16((c.S0 + 20));
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 - 0x1u;
        }
        else
        {
            c.V0 = mem.ReadU16((c.S0 + 8));
            c.V1 = mem.ReadU16((c.S0 + 20));
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V1 + 0x1u;
        }
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
        c.V0 = mem.ReadU16((c.S0 + 10));
        c.V1 = mem.ReadU16((c.S0 + 22));
        c.V0 = c.V0 - 0x8u;
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16((c.S0 + 34));
        c.V1 = c.V1 - 0x8u;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        c.V1 = mem.ReadU16((c.S0 + 46));
        c.V0 = c.V0 - 0x8u;
        c.V1 = c.V1 - 0x8u;
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0);
}
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32((c.V1 - 15432));
c.V0 = mem.ReadU8((c.V1 + 133));
c.V0 = c.V0 + 0x1u;
mem.WriteU8(c.V1 + 133, (byte)c.V0);
c.V0 = c.V0 & 0xFFu;
// The counter counts up modulo 256, and the step advances on the call that brings it to 25 or
// more; starting from 24, that is the first call.
c.V0 = (uint)(c.V0 < 0x19u ? 1 : 0);
if (c.V0 == 0)
{
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32((c.V1 - 15432));
    c.V0 = mem.ReadU8((c.V1 + 132));
    c.V0 = c.V0 + 0x1u;
    mem.WriteU8(c.V1 + 132, (byte)c.V0);
}
break;
case 0x801BE4F0u:
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.A0 = mem.ReadU32((c.V0 + 100));
c.V0 = 0x80040000u;
// Calls the function stored at 0x8003C7B4 with the index kept at +100, then clears bit 0x800000 of
// +52 (mask 0xFF7FFFFF) and advances the step.
c.V0 = mem.ReadU32((c.V0 - 14412));
c.RA = 0x801BE514u;
Dispatcher.Call(c, m, c.V0);
c.A1 = 0xFF7F0000u;
c.A0 = 0x80070000u;
c.A0 = mem.ReadU32((c.A0 - 15432));
c.A1 = c.A1 | 0xFFFFu;
c.V1 = mem.ReadU8((c.A0 + 132));
c.V0 = mem.ReadU32((c.A0 + 52));
c.V1 = c.V1 + 0x1u;
c.V0 = c.V0 & c.A1;
mem.WriteU32(c.A0 + 52, c.V0);
mem.WriteU8(c.A0 + 132, (byte)c.V1);
break;
default:
    // Any other table address is run through the Dispatcher, and the method returns at once
    // without the stack restore below.
    Dispatcher.Call(c, m, c.V0);
    return;
}
}
c.RA = mem.ReadU32((c.SP + 20));
c.S0 = mem.ReadU32((c.SP + 16));
c.SP = c.SP + 24u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void checkHit(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32((c.V0 - 15432));
c.SP = c.SP - 24u;
mem.WriteU32(c.SP + 16, c.RA);
// Runs the collider check against the table at 0x80181C80, passing the record's halfword +20 as
// A1.
c.A1 = mem.ReadU16((c.V0 + 20));
c.A0 = 0x80180000u;
c.A0 = c.A0 + 7296;
c.RA = 0x801BE574u;
CheckColliderOffsets_rnz0(c, m);
// The flag is 0 only when the returned low byte is 2 and 1 for any other byte: 2 ^ 2 = 0 gives 0,
// while 3 ^ 2 = 1 gives 1.
c.V0 = c.V0 & 0xFFu;
c.V0 = c.V0 ^ 0x2u;
c.A0 = 0x80070000u;
c.A0 = mem.ReadU32((c.A0 - 15432));
c.V0 = (uint)(0u < c.V0 ? 1 : 0);
c.V1 = (uint)(short)mem.ReadU16((c.A0 + 82));
// A nonzero signed halfword at +82 leaves the record unchanged.
if (c.V1 != 0)
{
    c.A1 = c.V0;
}
else
{
    c.A1 = c.V0;
    // Adds the halfword at 0x80181B38 + 2 × (+80) to +2, or subtracts it when +20 is zero; +80 =
    // 3, for example, reads 0x80181B3E.
    c.V0 = mem.ReadU16((c.A0 + 20));
    if (c.V0 != 0)
    {
        c.V0 = mem.ReadU16((c.A0 + 80));
        c.V1 = mem.ReadU16((c.A0 + 2));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16((c.At + 6968));
        c.V1 = c.V1 + c.V0;
    }
    else
    {
        c.V0 = mem.ReadU16((c.A0 + 80));
        c.V1 = mem.ReadU16((c.A0 + 2));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16((c.At + 6968));
        c.V1 = c.V1 - c.V0;
    }
    mem.WriteU16(c.A0 + 2, (ushort)c.V1);
}
// The flag saved in A1 before V0 was reused is returned in V0.
c.V0 = c.A1;
c.RA = mem.ReadU32((c.SP + 16));
c.SP = c.SP + 24u;
}
}
}
