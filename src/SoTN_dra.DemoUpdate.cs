/*
 * Replays and records a stream of 3-byte records (two data bytes and a repeat count), maps two
 * signed 16-bit coordinates into an output pair, and looks up table entries matching an x/y pair.
 * All state is shared memory read through m, and arguments and results pass through the registers
 * in c. DemoUpdate works from a mode word at 2148073472+30996 and a record pointer at
 * 2148728832+30096, and it moves that pointer as records are consumed or appended. func_800F0940
 * and several DemoUpdate blocks write the coordinate pair. SetNextRoomToLoad asks func_800F087C
 * for a match first, then scans a rectangle table.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using StbImageSharp;
using System.Numerics;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_dra
    {
/// <summary>
/// Callee-saved registers S0-S3 and RA are kept in a 40-byte frame. Blocks that end at L_800F220C
/// restore them.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void DemoUpdate(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
c.V0 = 2148728832u;
c.V0 = mem.ReadU32(c.V0 + 30096u);
c.A0 = 2148073472u;
c.A0 = mem.ReadU32(c.A0 + 30996u);
c.SP = c.SP - 40u;
mem.WriteU32(c.SP + 32u, c.RA);
mem.WriteU32(c.SP + 28u, c.S3);
mem.WriteU32(c.SP + 24u, c.S2);
mem.WriteU32(c.SP + 20u, c.S1);
mem.WriteU32(c.SP + 16u, c.S0);
// Because the compare is unsigned, modes of 5 or more do nothing. Smaller modes pick a 4-byte code
// address from a table, the switch maps that address to its block, and any unknown address goes to
// the dispatcher.
c.V1 = (c.A0 < 5u) ? 1u : 0u;
// S2 and S1 hold the current record's two data bytes, and S3 holds its repeat count.
c.S2 = mem.ReadU8(c.V0 + 0u);
c.S1 = mem.ReadU8(c.V0 + 1u);
c.S3 = mem.ReadU8(c.V0 + 2u);
if (c.V1 == 0)
{
c.V0 = c.A0 << 2;
goto L_800F220C;
}
c.V0 = c.A0 << 2;
c.At = 2148401152u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU32(c.At - 15104u);
switch (c.V0) {
case 2148468320u: goto L_800F21FC;
case 2148468516u: goto L_800F23B4;
case 2148468828u: goto L_800F220C;
case 2148469108u: goto L_800F3A7C;
case 2148469148u: goto L_800F3AA4;
case 2148469220u: goto L_800F3AEC;
case 2148469276u: goto L_800F3B24;
case 2148469356u: goto L_800F3B48;
case 2148469460u: goto L_800F3B9C;
case 2148469612u: goto L_800F3BF4;
default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;}
// Replay block: prints a fixed string, then plays the current record while its count is nonzero,
// otherwise first steps to the next record.
L_800F21FC:
c.A0 = 2148401152u;
c.A0 = c.A0 - 15160u;
c.RA = 2148468336u;
SoTN_main.FntPrint(c, m);
if (c.S3 != 0)
{
c.V1 = c.S2 & 255u;
goto L_800F22A8;
}
c.V1 = c.S2 & 255u;
// The pointer is stored back 3 bytes higher, and the new record's data bytes replace S2 and S1.
c.V0 = 2148728832u;
c.V0 = mem.ReadU32(c.V0 + 30096u);
c.V1 = c.V0 + 3u;
c.At = 2148728832u;
mem.WriteU32(c.At + 30096u, c.V1);
c.S2 = mem.ReadU8(c.V0 + 3u);
c.S1 = mem.ReadU8(c.V0 + 4u);
c.V1 = c.S2 & 255u;
// A record whose two data bytes are both 255 ends the data.
L_800F22A8:
c.V0 = 255u;
if (c.V1 != c.V0)
{
goto L_800F2324;
}
if (c.S1 != c.V1)
{
goto L_800F2324;
}
goto L_800F2374;
// Bit 2048 of the halfword at 2148073472+29844 also ends replay. When that bit is clear, the
// record's value is applied.
L_800F2324:
c.A0 = 2148073472u;
c.A0 = c.A0 + 29844u;
c.V0 = mem.ReadU16(c.A0 + 0u);
c.V0 = c.V0 & 2048u;
if (c.V0 == 0)
{
c.V0 = c.S1 << 8;
goto L_800F2364;
}
c.V0 = c.S1 << 8;
// Ending replay turns mode 4 into mode 3 and any other mode into 0.
L_800F2374:
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 30996u);
c.V0 = 4u;
if (c.V1 != c.V0)
{
goto L_800F239C;
}
c.V0 = 3u;
c.At = 2148073472u;
mem.WriteU32(c.At + 30996u, c.V0);
goto L_800F220C;
L_800F239C:
c.V0 = 3u;
c.At = 2148073472u;
mem.WriteU32(c.At + 30996u, 0u);
goto L_800F220C;
// Applies the record: low + high*256 (bytes 52 and 18 give 4660) goes to 2148073472+29840, the
// halfword tested above is cleared, and the count is decremented at L_800F3A74. A record with
// count 3, reached after the previous one ran out, plays now and on the next two calls, leaving 0,
// so the call after that advances.
L_800F2364:
c.V1 = 2148728832u;
c.V1 = mem.ReadU32(c.V1 + 30096u);
c.V0 = c.S2 + c.V0;
c.At = 2148073472u;
mem.WriteU16(c.At + 29840u, (ushort)(c.V0 & 0xFFFFu));
mem.WriteU16(c.A0 + 0u, (ushort)0u);
c.V0 = mem.ReadU8(c.V1 + 2u);
c.V0 = c.V0 - 1u;
goto L_800F3A74;
// Record block: prints the pointer plus a constant together with 8192. Once that sum, read as
// signed, reaches 8189 (exactly one 3-byte record short of 8192), it only prints a second string
// and appends nothing.
L_800F23B4:
c.S0 = 2145452032u;
c.S0 = c.S0 | 32768u;
c.A0 = 2148401152u;
c.A0 = c.A0 - 15144u;
c.A1 = 2148728832u;
c.A1 = mem.ReadU32(c.A1 + 30096u);
c.A2 = 8192u;
c.A1 = c.A1 + c.S0;
c.RA = 2148468552u;
SoTN_main.FntPrint(c, m);
c.A0 = 2148728832u;
c.A0 = mem.ReadU32(c.A0 + 30096u);
c.S0 = c.A0 + c.S0;
c.S0 = ((int)c.S0 < 8189) ? 1u : 0u;
if (c.S0 != 0)
{
goto L_800F24D8;
}
c.A0 = 2148401152u;
c.A0 = c.A0 - 15120u;
c.RA = 2148468596u;
SoTN_main.FntPrint(c, m);
goto L_800F220C;
// If bit 32 of the halfword at 2148073472+29852 is set, the next slot gets data bytes 255, 255 and
// the pointer moves there. DemoSaveFile runs and the mode becomes 0, and execution still continues
// into the append code below.
L_800F24D8:
c.V0 = 2148073472u;
c.V0 = mem.ReadU16(c.V0 + 29852u);
c.V0 = c.V0 & 32u;
if (c.V0 == 0)
{
c.V0 = c.A0 + 3u;
goto L_800F24FC;
}
c.V0 = c.A0 + 3u;
c.V1 = 255u;
c.At = 2148728832u;
mem.WriteU32(c.At + 30096u, c.V0);
mem.WriteU8(c.A0 + 3u, (byte)c.V1);
c.V0 = 2148728832u;
c.V0 = mem.ReadU32(c.V0 + 30096u);
mem.WriteU8(c.V0 + 1u, (byte)c.V1);
c.RA = 2148468660u;
DemoSaveFile(c, m);
c.At = 2148073472u;
mem.WriteU32(c.At + 30996u, 0u);
// A0 and A1 take the low and high bytes of the halfword at 2148073472+29840. If both equal the
// current record's bytes and its count is below 255, the count grows in place, so an unchanged
// value costs no new record.
L_800F24FC:
c.V1 = c.S3 & 255u;
c.V0 = 2148073472u;
c.V0 = mem.ReadU16(c.V0 + 29840u);
c.A0 = 2148073472u;
c.A0 = mem.ReadU8(c.A0 + 29840u);
c.A1 = c.V0 >> 8;
c.V0 = 255u;
if (c.V1 == c.V0)
{
goto L_800F2560;
}
if (c.S2 != c.A0)
{
goto L_800F2560;
}
if (c.S1 != c.A1)
{
goto L_800F2560;
}
c.V1 = 2148728832u;
c.V1 = mem.ReadU32(c.V1 + 30096u);
c.V0 = mem.ReadU8(c.V1 + 2u);
c.V0 = c.V0 + 1u;
goto L_800F3A74;
// A count of 0 means the current slot is still unused and is reused; otherwise the pointer moves 3
// bytes on. The slot then gets the two bytes and count 1.
L_800F2560:
c.V1 = 2148728832u;
c.V1 = mem.ReadU32(c.V1 + 30096u);
c.V0 = mem.ReadU8(c.V1 + 2u);
if (c.V0 != 0)
{
goto L_800F257C;
}
c.V0 = c.V1 + 3u;
goto L_800F2590;
L_800F257C:
c.V0 = c.V1 + 3u;
c.At = 2148728832u;
mem.WriteU32(c.At + 30096u, c.V0);
L_800F2590:
c.V0 = 2148728832u;
c.V0 = mem.ReadU32(c.V0 + 30096u);
mem.WriteU8(c.V0 + 0u, (byte)c.A0);
c.V0 = 2148728832u;
c.V0 = mem.ReadU32(c.V0 + 30096u);
mem.WriteU8(c.V0 + 1u, (byte)c.A1);
c.V1 = 2148728832u;
c.V1 = mem.ReadU32(c.V1 + 30096u);
c.V0 = 1u;
goto L_800F3A74;
// From here to L_800F3C30, blocks read signed halfwords x at 2147942400+12430 and y at +12434 and
// write a pair to +12514 and +12518, matching the same-shaped blocks in func_800F0940. This one
// copies x and y unchanged.
L_800F3A7C:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12434u);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V0 & 0xFFFFu));
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V1 & 0xFFFFu));
return;
L_800F3AA4:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.A0 = 2147942400u;
c.A0 = mem.ReadU16(c.A0 + 12434u);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
c.A0 = c.A0 << 16;
c.V0 = (uint)((int)c.A0 >> 16);
c.A0 = c.A0 >> 31;
c.V0 = c.V0 + c.A0;
c.V0 = (uint)((int)c.V0 >> 1);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
c.V0 = c.V0 + 118u;
goto L_800F3C30;
L_800F3AEC:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12434u);
c.V1 = (uint)((int)c.V1 >> 1);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
goto L_800F3C30;
L_800F3B24:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12434u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12430u);
c.V0 = c.V0 << 16;
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.A0 = (uint)((int)c.V1 >> 1);
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 29856u);
c.V0 = 37u;
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.A0 & 0xFFFFu));
if (c.V1 != c.V0)
{
c.V0 = c.A0 + 128u;
return;
}
c.V0 = c.A0 + 128u;
goto L_800F3C30;
L_800F3B48:
c.A1 = 2147942400u;
c.A1 = c.A1 + 12514u;
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12434u);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.A0 = c.A0 + c.V0;
c.A0 = (uint)((int)c.A0 >> 1);
c.V1 = c.V1 << 16;
c.V0 = (uint)((int)c.V1 >> 16);
c.V1 = c.V1 >> 31;
c.V0 = c.V0 + c.V1;
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 29856u);
c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.A1 + 0u, (ushort)(c.A0 & 0xFFFFu));
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 38u;
if (c.V1 != c.V0)
{
c.V0 = c.A0 + 128u;
return;
}
c.V0 = c.A0 + 128u;
mem.WriteU16(c.A1 + 0u, (ushort)(c.V0 & 0xFFFFu));
return;
L_800F3B9C:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.A2 = 2147942400u;
c.A2 = c.A2 + 12514u;
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12434u);
c.A1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.A2 + 0u, (ushort)(c.A1 & 0xFFFFu));
c.V1 = 2147942400u;
c.V1 = mem.ReadU32(c.V1 + 12540u);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.A0 = c.A0 + c.V0;
c.A0 = (uint)((int)c.A0 >> 1);
c.V0 = 2147942400u;
c.V0 = mem.ReadU32(c.V0 + 12456u);
c.V1 = c.V1 << 7;
c.V0 = c.V0 - 1u;
c.V0 = c.V0 << 7;
c.V0 = c.A0 - c.V0;
c.V0 = c.V0 + c.V1;
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 29856u);
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 38u;
if (c.V1 != c.V0)
{
c.V0 = c.A1 + 128u;
return;
}
c.V0 = c.A1 + 128u;
mem.WriteU16(c.A2 + 0u, (ushort)(c.V0 & 0xFFFFu));
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.A0 & 0xFFFFu));
return;
L_800F3BF4:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V1 = 4u;
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V1 & 0xFFFFu));
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
return;
L_800F3C30:
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V0 & 0xFFFFu));
return;
// Stores the adjusted count byte of the record at V1, then falls into the register restore.
L_800F3A74:
mem.WriteU8(c.V1 + 2u, (byte)c.V0);
L_800F220C:
c.RA = mem.ReadU32(c.SP + 32u);
c.S3 = mem.ReadU32(c.SP + 28u);
c.S2 = mem.ReadU32(c.SP + 24u);
c.S1 = mem.ReadU32(c.SP + 20u);
c.S0 = mem.ReadU32(c.SP + 16u);
c.SP = c.SP + 40u;
return;
}
        /// <summary>
        /// Linear search of 20-byte entries starting at 2148139008+10620, where S1 points at word 0
        /// and S0 at word 4 of the same entry. A match needs word 0 equal to A0, word 1 equal to
        /// A1, and word 2 equal to the word at 2148073472+29856. On a match V0 returns word 4 plus
        /// 2; it returns 0 when word 0 is 128, which ends the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_800F087C(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
c.SP = c.SP - 40u;
mem.WriteU32(c.SP + 24u, c.S2);
c.S2 = c.A0;
mem.WriteU32(c.SP + 28u, c.S3);
c.S3 = c.A1;
mem.WriteU32(c.SP + 20u, c.S1);
c.S1 = 2148139008u;
c.S1 = c.S1 + 10620u;
mem.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.S1 + 16u;
mem.WriteU32(c.SP + 32u, c.RA);
L_800F08C8:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V1 = mem.ReadU32(c.S1 + 0u);
c.V0 = 128u;
if (c.V1 != c.V0)
{
goto L_800F08F4;
}
c.V0 = 0u;
goto L_800F0938;
L_800F08F4:
c.V0 = 0u;
if (c.V1 != c.S2)
{
goto L_800F0928;
}
c.V0 = mem.ReadU32(c.S0 - 12u);
if (c.V0 != c.S3)
{
goto L_800F0928;
}
c.V1 = mem.ReadU32(c.S0 - 8u);
c.V0 = 2148073472u;
c.V0 = mem.ReadU32(c.V0 + 29856u);
if (c.V1 != c.V0)
{
c.V0 = 255u;
goto L_800F0928;
}
// A word 3 of 255 accepts the entry outright. Any other word 3 goes to TimeAttackController with
// A1 = 0, and the entry counts only if that returns 0; otherwise the search continues.
c.V0 = 255u;
c.A0 = mem.ReadU32(c.S0 - 4u);
if (c.A0 == c.V0)
{
goto L_800F0924;
}
c.A1 = 0u;
c.RA = 2148468992u;
TimeAttackController(c, m);
if (c.V0 != 0)
{
goto L_800F0928;
}
L_800F0924:
c.V0 = mem.ReadU32(c.S0 + 0u);
c.V0 = c.V0 + 2u;
goto L_800F0938;
L_800F0928:
c.S0 = c.S0 + 20u;
c.S1 = c.S1 + 20u;
goto L_800F08C8;
L_800F0938:
c.RA = mem.ReadU32(c.SP + 32u);
c.S3 = mem.ReadU32(c.SP + 28u);
c.S2 = mem.ReadU32(c.SP + 24u);
c.S1 = mem.ReadU32(c.SP + 20u);
c.S0 = mem.ReadU32(c.SP + 16u);
c.SP = c.SP + 40u;
return;
}
        /// <summary>
        /// Picks one of seven coordinate mappings using the word W at 2147942400+12548, where W - 1
        /// indexes a code-address table. W of 0 wraps W - 1 to 4294967295, so W of 0 fails the
        /// below-7 test just as W of 8 or more does, and those cases write 0 and 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_800F0940(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
c.V0 = 2147942400u;
c.V0 = mem.ReadU32(c.V0 + 12548u);
c.V1 = c.V0 - 1u;
c.V0 = (c.V1 < 7u) ? 1u : 0u;
if (c.V0 == 0) { c.V0 = c.V1 << 2; goto L_800F0AF4; }
c.V0 = c.V1 << 2;
c.At = 2148401152u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU32(c.At - 15084u);
switch (c.V0) {
case 2148469108u: goto L_800F09E0;
case 2148469148u: goto L_800F0A20;
case 2148469220u: goto L_800F0AD0;
case 2148469276u: goto L_800F0B4C;
case 2148469356u: goto L_800F0BB4;
case 2148469460u: goto L_800F0BD8;
case 2148469612u: goto L_800F0C30;
default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;}
L_800F09E0:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12434u);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V0 & 0xFFFFu));
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V1 & 0xFFFFu));
return;
L_800F0A20:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.A0 = 2147942400u;
c.A0 = mem.ReadU16(c.A0 + 12434u);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
c.A0 = c.A0 << 16;
c.V0 = (uint)((int)c.A0 >> 16);
c.A0 = c.A0 >> 31;
c.V0 = c.V0 + c.A0;
c.V0 = (uint)((int)c.V0 >> 1);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
c.V0 = c.V0 + 118u;
goto L_800F0C34;
L_800F0AD0:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12434u);
c.V1 = (uint)((int)c.V1 >> 1);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
goto L_800F0C34;
L_800F0B4C:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12434u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12430u);
c.V0 = c.V0 << 16;
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.A0 = (uint)((int)c.V1 >> 1);
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 29856u);
c.V0 = 37u;
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.A0 & 0xFFFFu));
if (c.V1 != c.V0)
{
c.V0 = c.A0 + 128u;
return;
}
c.V0 = c.A0 + 128u;
goto L_800F0C34;
L_800F0BB4:
c.A1 = 2147942400u;
c.A1 = c.A1 + 12514u;
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V1 = 2147942400u;
c.V1 = mem.ReadU16(c.V1 + 12434u);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.A0 = c.A0 + c.V0;
c.A0 = (uint)((int)c.A0 >> 1);
c.V1 = c.V1 << 16;
c.V0 = (uint)((int)c.V1 >> 16);
c.V1 = c.V1 >> 31;
c.V0 = c.V0 + c.V1;
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 29856u);
c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.A1 + 0u, (ushort)(c.A0 & 0xFFFFu));
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 38u;
if (c.V1 != c.V0)
{
c.V0 = c.A0 + 128u;
return;
}
c.V0 = c.A0 + 128u;
mem.WriteU16(c.A1 + 0u, (ushort)(c.V0 & 0xFFFFu));
return;
L_800F0BD8:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.A2 = 2147942400u;
c.A2 = c.A2 + 12514u;
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12434u);
c.A1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.A2 + 0u, (ushort)(c.A1 & 0xFFFFu));
c.V1 = 2147942400u;
c.V1 = mem.ReadU32(c.V1 + 12540u);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.A0 = c.A0 + c.V0;
c.A0 = (uint)((int)c.A0 >> 1);
c.V0 = 2147942400u;
c.V0 = mem.ReadU32(c.V0 + 12456u);
c.V1 = c.V1 << 7;
c.V0 = c.V0 - 1u;
c.V0 = c.V0 << 7;
c.V0 = c.A0 - c.V0;
c.V0 = c.V0 + c.V1;
c.V1 = 2148073472u;
c.V1 = mem.ReadU32(c.V1 + 29856u);
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 38u;
if (c.V1 != c.V0)
{
c.V0 = c.A1 + 128u;
return;
}
c.V0 = c.A1 + 128u;
mem.WriteU16(c.A2 + 0u, (ushort)(c.V0 & 0xFFFFu));
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.A0 & 0xFFFFu));
return;
L_800F0C30:
c.V0 = 2147942400u;
c.V0 = mem.ReadU16(c.V0 + 12430u);
c.V1 = 4u;
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V1 & 0xFFFFu));
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)(c.V1 & 0xFFFFu));
return;
L_800F0AF4:
c.V0 = 4u;
c.At = 2147942400u;
mem.WriteU16(c.At + 12514u, (ushort)0u);
L_800F0C34:
c.At = 2147942400u;
mem.WriteU16(c.At + 12518u, (ushort)(c.V0 & 0xFFFFu));
return;
}
        /// <summary>
        /// A0 and A1 are taken as x and y. It returns 0 at once if bit 262144 of the word at
        /// 2147942400+12076 is set. Otherwise a nonzero func_800F087C result is returned unchanged,
        /// and failing that, 8-byte entries are scanned from the pointer at 2147745792-14460.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetNextRoomToLoad(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
c.SP = c.SP - 48u;
mem.WriteU32(c.SP + 32u, c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP + 36u, c.S1);
c.S1 = c.A1;
c.V0 = 2147942400u;
c.V0 = mem.ReadU32(c.V0 + 12076u);
c.V1 = 262144u;
c.V0 = c.V0 & c.V1;
if (c.V0 != 0)
{
mem.WriteU32(c.SP + 40u, c.RA);
goto L_800F0D4C;
}
mem.WriteU32(c.SP + 40u, c.RA);
c.A0 = c.S0;
c.A1 = c.S1;
c.RA = 2148469752u;
func_800F087C(c, m);
if (c.V0 != 0)
{
goto L_800F0D94;
}
c.A0 = 2147745792u;
c.A0 = mem.ReadU32(c.A0 - 14460u);
// A first byte of 64 ends the scan with 0. It is tested before the bounds, so no entry can begin
// with 64.
L_800F0D90:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V1 = mem.ReadU8(c.A0 + 0u);
c.V0 = 64u;
if (c.V1 == c.V0)
{
c.V0 = (c.S0 < c.V1) ? 1u : 0u;
goto L_800F0D4C;
}
c.V0 = (c.S0 < c.V1) ? 1u : 0u;
// An entry matches when byte0 <= x <= byte2 and byte1 <= y <= byte3, using unsigned compares. Any
// failed test steps 8 bytes on.
if (c.V0 != 0)
{
goto L_800F0DE8;
}
c.V0 = mem.ReadU8(c.A0 + 1u);
c.V0 = (c.S1 < c.V0) ? 1u : 0u;
if (c.V0 != 0)
{
goto L_800F0DE8;
}
c.V0 = mem.ReadU8(c.A0 + 2u);
c.V0 = (c.V0 < c.S0) ? 1u : 0u;
if (c.V0 != 0)
{
goto L_800F0DE8;
}
c.V0 = mem.ReadU8(c.A0 + 3u);
c.V0 = (c.V0 < c.S1) ? 1u : 0u;
if (c.V0 != 0)
{
c.V0 = c.A0 + 4u;
goto L_800F0DE8;
}
c.V0 = c.A0 + 4u;
// On success, the address of the entry's bytes 4 to 7 is stored at 2148728832+30140 and the result
// is 1.
mem.WriteU32(c.SP + 16u, c.V0);
c.V1 = mem.ReadU8(c.A0 + 5u);
c.V0 = 255u;
if (c.V1 != c.V0)
{
c.V0 = c.A0 + 4u;
goto L_800F0DDC;
}
// When byte 5 is 255, byte 4 selects a 10-byte record at 2148139008+9316 (byte 4 = 3 reads offset
// 30). A halfword of 31 there returns 0 rather than resuming the scan.
c.V0 = c.A0 + 4u;
c.V1 = mem.ReadU8(c.A0 + 4u);
c.V0 = c.V1 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 1;
c.At = 2148139008u;
c.At = c.At + c.V0;
c.V1 = mem.ReadU16(c.At + 9316u);
c.V0 = 31u;
if (c.V1 != c.V0)
{
c.V0 = c.A0 + 4u;
goto L_800F0DDC;
}
c.V0 = c.A0 + 4u;
L_800F0D4C:
c.V0 = 0u;
goto L_800F0D94;
L_800F0DDC:
c.At = 2148728832u;
mem.WriteU32(c.At + 30140u, c.V0);
c.V0 = 1u;
goto L_800F0D94;
L_800F0DE8:
c.A0 = c.A0 + 8u;
goto L_800F0D90;
L_800F0D94:
c.RA = mem.ReadU32(c.SP + 40u);
c.S1 = mem.ReadU32(c.SP + 36u);
c.S0 = mem.ReadU32(c.SP + 32u);
c.SP = c.SP + 48u;
return;
}
        /// <summary>
        /// Runs two pre-hooks in order and returns early if either returns false, so
        /// func_800F0CD8_Impl runs only when both allow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_800F0CD8(CpuContext c, IMemory m) { if (!PreHook.Run(MovementCheat.PreCamera, c, m)) { return; } if (!PreHook.Run(WidescreenPatch.CamColWide, c, m)) { return; }
func_800F0CD8_Impl(c, m);
}
    }
}
