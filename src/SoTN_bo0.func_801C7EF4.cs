/*
 * Builds and updates a chain of fixed-size records for the entity whose base address is in S2,
 * working only through the shared CpuContext registers and memory. func_801C7EF4 picks a data
 * stream from a table by the signed halfword at entity+86 and asks a routine reached through a
 * function pointer for a slot index. On -1 it destroys the entity; otherwise it walks the record
 * chain, filling each record from the stream. The other four methods are later entry points into
 * the same tail: they store the counter at +46, classify the byte at +86 to pick one of two fixed
 * settings for +16, +18, +70 and +71, and restore saved registers. Every method expects S2 to hold
 * the entity and SP to point at a 104-byte frame whose saved register slots are already filled.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_bo0
{
    /// <summary>
    /// Expects S2 to be the entity base; reads a stream of signed halfwords and bytes and writes
    /// positions and byte fields into each record of a chain starting at a 52-byte slot chosen by
    /// the called routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7EF4(CpuContext c, IMemory m) {
			    PSMemory a = (PSMemory)m;
			    // The signed halfword at +86 is scaled by 4 to index a table of 32-bit stream
			    // pointers, so index 2 reads the word 8 bytes past the table start.
			    c.V0 = (uint)(short)a.ReadU16(c.S2 + 86U);
			    c.A0 = 4U;
			    c.V0 = c.V0 << 2;
			    c.At = 2149187584U;
			    c.At = c.At + c.V0;
			    c.S1 = a.ReadU32(c.At + 7540U);
			    c.S6 = 2149056512U;
			    // S6 keeps a halfword from a fixed location; it is later copied into +14 of every
			    // record.
			    c.S6 = a.ReadU16(c.S6 + 1702U);
			    c.A1 = (uint)(short)a.ReadU16(c.S1);
			    c.V0 = 2147745792U;
			    c.V0 = a.ReadU32(c.V0 - 14408U);
			    c.A1 = c.A1 << 1;
			    // The call target is the word read just above; arguments are A0 = 4 and A1 = twice
			    // the stream's first signed halfword (3 gives 6). The answer comes back in V0.
			    c.RA = 2149351212U;
Dispatcher.Call(c, m, c.V0);
			    // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1 and sends
			    // control to the destroy path.
			    c.V0 = c.V0 << 16;
			    c.A0 = (uint)((int)c.V0 >> 16);
			    c.V0 = uint.MaxValue;
			    if (c.A0 == c.V0) goto L_801C7F98;
			    // Computes index × 52 by shifts and adds: a → 3a → 12a → 13a → 52a, so index 3
			    // lands 156 bytes past the slot base.
			    c.V0 = c.A0 << 1;
			    c.V0 = c.V0 + c.A0;
			    c.V0 = c.V0 << 2;
			    c.V0 = c.V0 + c.A0;
			    c.V0 = c.V0 << 2;
			    c.V1 = 2148007936U;
			    c.V1 = c.V1 + 28652U;
			    c.S0 = c.V0 + c.V1;
			    c.V0 = a.ReadU16(c.S2 + 90U);
			    // Skips the stream's first two halfwords; the first was only used for the call
			    // argument.
			    c.S1 = c.S1 + 4U;
			    // +124 holds the chain head that func_801C81C0 walks later.
			    a.WriteU32(c.S2 + 100U, c.A0);
			    a.WriteU32(c.S2 + 124U, c.S0);
			    // x<<7 - x gives 127 when the bit is set and 0 when clear, so bit 0 and bit 1 of
			    // the halfword at +90 each pick a base of 0 or 127.
			    c.A0 = c.V0 & 1U;
			    c.V1 = c.A0 << 7;
			    c.S3 = c.V1 - c.A0;
			    c.V0 = c.V0 & 2U;
			    c.V0 = c.V0 >> 1;
			    c.V1 = c.V0 << 7;
			    c.S4 = c.V1 - c.V0;
			    // Bit 23 of the flags word at +52 is set on both branches below, including when
			    // the head record is zero.
			    c.V0 = a.ReadU32(c.S2 + 52U);
			    c.V1 = 8388608U;
			    c.V0 = c.V0 | c.V1;
			    if (c.S0 == 0U) goto L_801C7FC4;
			    a.WriteU32(c.S2 + 52U, c.V0);
			    // From here on S5 is the base for the bytes stored at +12/+24/+36/+48, and S3 is
			    // the base for +13/+25/+37/+49.
			    c.S5 = c.S3;
			    c.S3 = c.S4;
L_801C7F40:
Interrupts.Poll(c, m);
			    c.A0 = c.S0;
			    c.RA = 2149351340U;
BO0_UnkPolyFunc2(c, m);
			    // The record's first word points to a second block. Its +20 halfword starts from
			    // the entity's +2 value, then the next stream halfword is added when the entity's
			    // +20 halfword is zero and subtracted otherwise.
			    c.V0 = a.ReadU32(c.S0);
			    c.V1 = a.ReadU16(c.S2 + 2U);
			    a.WriteU16(c.V0 + 20U, (ushort)c.V1);
			    c.V0 = a.ReadU16(c.S2 + 20U);
			    if (c.V0 != 0U) goto L_801C7F78;
			    c.V0 = a.ReadU32(c.S0);
			    c.A0 = a.ReadU16(c.S1);
			    c.V1 = a.ReadU16(c.V0 + 20U);
			    c.S1 = c.S1 + 2U;
			    c.V1 = c.V1 + c.A0;
			    goto L_801C7F8C;
L_801C7F78:
			    c.V0 = a.ReadU32(c.S0);
			    c.A0 = a.ReadU16(c.S1);
			    c.V1 = a.ReadU16(c.V0 + 20U);
			    c.S1 = c.S1 + 2U;
			    c.V1 = c.V1 - c.A0;
L_801C7F8C:
			    a.WriteU16(c.V0 + 20U, (ushort)c.V1);
			    c.A0 = a.ReadU16(c.S1);
			    c.S1 = c.S1 + 2U;
			    // +10 of the block gets the entity's +6 value plus the next stream halfword, and
			    // +28 takes the following one.
			    c.V0 = a.ReadU16(c.S2 + 6U);
			    c.V1 = a.ReadU32(c.S0);
			    c.V0 = c.V0 + c.A0;
			    a.WriteU16(c.V1 + 10U, (ushort)c.V0);
			    c.V1 = a.ReadU32(c.S0);
			    c.V0 = a.ReadU16(c.S1);
			    a.WriteU16(c.V1 + 28U, (ushort)c.V0);
			    c.V0 = a.ReadU16(c.S2 + 20U);
			    if (c.V0 == 0U) goto L_801C7FD8;
			    c.S1 = c.S1 + 2U;
			    c.A0 = a.ReadU32(c.S0);
			    c.V0 = a.ReadU16(c.A0 + 28U);
			    // Halves the signed +28 value, rounding toward zero: adding the sign bit first
			    // makes -5 become -4, then -2, not -3.
			    c.V0 = c.V0 << 16;
			    c.V1 = (uint)((int)c.V0 >> 16);
			    c.V0 = c.V0 >> 31;
			    c.V1 = c.V1 + c.V0;
			    c.V0 = a.ReadU16(c.A0 + 20U);
			    c.V1 = (uint)((int)c.V1 >> 1);
			    c.V0 = c.V0 - c.V1;
			    goto L_801C7FF4;
L_801C7FC4:
			    a.WriteU32(c.S2 + 52U, c.V0);
			    goto L_801C8314;
L_801C7FD8:
			    c.S1 = c.S1 + 2U;
			    c.A0 = a.ReadU32(c.S0);
			    c.V0 = a.ReadU16(c.A0 + 28U);
			    c.V0 = c.V0 << 16;
			    c.V1 = (uint)((int)c.V0 >> 16);
			    c.V0 = c.V0 >> 31;
			    c.V1 = c.V1 + c.V0;
			    c.V0 = a.ReadU16(c.A0 + 20U);
			    c.V1 = (uint)((int)c.V1 >> 1);
			    c.V0 = c.V0 + c.V1;
L_801C7FF4:
			    a.WriteU16(c.A0 + 20U, (ushort)c.V0);
			    // +30 is taken from the stream and half of it, rounded as above, is added to +10.
			    c.V1 = a.ReadU32(c.S0);
			    c.V0 = a.ReadU16(c.S1);
			    a.WriteU16(c.V1 + 30U, (ushort)c.V0);
			    c.A0 = a.ReadU32(c.S0);
			    c.V0 = a.ReadU16(c.A0 + 30U);
			    c.V0 = c.V0 << 16;
			    c.V1 = (uint)((int)c.V0 >> 16);
			    c.V0 = c.V0 >> 31;
			    c.V1 = c.V1 + c.V0;
			    c.V0 = a.ReadU16(c.A0 + 10U);
			    c.V1 = (uint)((int)c.V1 >> 1);
			    c.V0 = c.V0 + c.V1;
			    a.WriteU16(c.A0 + 10U, (ushort)c.V0);
			    // The three bytes read next are written in the opposite order depending on the
			    // entity's +20 halfword: the first goes to +48/+24 when it is nonzero and to
			    // +36/+12 when it is zero.
			    c.V0 = a.ReadU16(c.S2 + 20U);
			    if (c.V0 == 0U) goto L_801C8068;
			    // Advancing by 6 steps past the +30 halfword and two more; each byte below is read
			    // from the low byte of its own halfword.
			    c.S1 = c.S1 + 6U;
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S5 + c.V0;
			    // The sum is truncated to a byte, so base 127 plus 200 is stored as 71.
			    a.WriteU8(c.S0 + 48U, (byte)c.V0);
			    a.WriteU8(c.S0 + 24U, (byte)c.V0);
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S3 + c.V0;
			    a.WriteU8(c.S0 + 25U, (byte)c.V0);
			    a.WriteU8(c.S0 + 13U, (byte)c.V0);
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S5 + c.V0;
			    a.WriteU8(c.S0 + 36U, (byte)c.V0);
			    a.WriteU8(c.S0 + 12U, (byte)c.V0);
			    goto L_801C809C;
L_801C8068:
			    c.S1 = c.S1 + 6U;
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S5 + c.V0;
			    a.WriteU8(c.S0 + 36U, (byte)c.V0);
			    a.WriteU8(c.S0 + 12U, (byte)c.V0);
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S3 + c.V0;
			    a.WriteU8(c.S0 + 25U, (byte)c.V0);
			    a.WriteU8(c.S0 + 13U, (byte)c.V0);
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S5 + c.V0;
			    a.WriteU8(c.S0 + 48U, (byte)c.V0);
			    a.WriteU8(c.S0 + 24U, (byte)c.V0);
// The fourth byte always goes to +49 and +37, whatever the entity's +20 halfword holds.
L_801C809C:
			    c.V0 = a.ReadU8(c.S1);
			    c.S1 = c.S1 + 2U;
			    c.V0 = c.S3 + c.V0;
			    a.WriteU8(c.S0 + 49U, (byte)c.V0);
			    a.WriteU8(c.S0 + 37U, (byte)c.V0);
			    c.V0 = 18U;
			    // Fixed values go to +26 and +50. +14 gets the halfword kept in S6, and +38 gets
			    // the entity's +36 value plus 2.
			    a.WriteU16(c.S0 + 26U, (ushort)c.V0);
			    a.WriteU16(c.S0 + 14U, (ushort)c.S6);
			    c.V1 = a.ReadU16(c.S2 + 36U);
			    c.V0 = 2U;
			    a.WriteU16(c.S0 + 50U, (ushort)c.V0);
			    c.V1 = c.V1 + 2U;
			    a.WriteU16(c.S0 + 38U, (ushort)c.V1);
			    // The next record is the first word of the block the current record points to, and
			    // zero ends the loop. Each record uses 22 bytes of the stream, including the 2
			    // skipped here.
			    c.S0 = a.ReadU32(c.S0);
			    c.S0 = a.ReadU32(c.S0);
			    if (c.S0 == 0U) goto L_801C8130;
			    c.S1 = c.S1 + 2U;
			    goto L_801C7F40;
L_801C8130:
			    c.S1 = c.S1 + 2U;
			    goto L_801C8314;
L_801C7F98:
			    c.V0 = c.A0 << 1;
			    c.A0 = c.S2;
			    c.RA = 2149351964U;
DestroyEntity_bo0(c, m);
			    goto L_801C8398;
L_801C8314:
			    c.V0 = a.ReadU16(c.S2 + 46U);
			    a.WriteU16(c.S2 + 86U, (ushort)0U);
			    c.V0 = c.V0 + 1U;
			    a.WriteU16(c.S2 + 46U, (ushort)c.V0);
L_801C8334:
			    c.S1 = a.ReadU8(c.S2 + 86U);
			    c.V0 = c.S1 - 8U;
			    c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C8354;
			    c.V0 = c.S1 - 25U;
			    goto L_801C8374;
L_801C8354:
			    c.V0 = c.S1 - 25U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 25U;
L_801C8374:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 7U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C83D8;
			    c.V0 = c.S1 - 34U;
			    goto L_801C83F8;
L_801C83D8:
			    c.V0 = c.S1 - 34U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 34U;
L_801C83F8:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C8418;
			    c.V0 = c.S1 & 255U;
			    goto L_801C8438;
L_801C8418:
			    c.V0 = c.S1 & 255U;
			    c.S1 = 0U;
			    c.V0 = c.S1 & 255U;
L_801C8438:
			    if (c.V0 != 0U) goto L_801C845C;
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 16U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 11U;
			    goto L_801C847C;
L_801C845C:
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 5U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 18U;
L_801C847C:
			    a.WriteU8(c.S2 + 71U, (byte)c.V0);
L_801C8398:
			    c.RA = a.ReadU32(c.SP + 100U);
			    c.S6 = a.ReadU32(c.SP + 96U);
			    c.S5 = a.ReadU32(c.SP + 92U);
			    c.S4 = a.ReadU32(c.SP + 88U);
			    c.S3 = a.ReadU32(c.SP + 84U);
			    c.S2 = a.ReadU32(c.SP + 80U);
			    c.S1 = a.ReadU32(c.SP + 76U);
			    c.S0 = a.ReadU32(c.SP + 72U);
			    c.SP = c.SP + 104U;
}
    /// <summary>
    /// Entry that takes the counter's previous value in V0, stores it plus 1 at +46, then runs the
    /// same range classification of +86 and register restore; +86 is not cleared here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C81B4(CpuContext c, IMemory m) {
			    PSMemory a = (PSMemory)m;
			    c.V0 = c.V0 + 1U;
			    a.WriteU16(c.S2 + 46U, (ushort)c.V0);
			    c.S1 = a.ReadU8(c.S2 + 86U);
			    c.V0 = c.S1 - 8U;
			    c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C81DC;
			    c.V0 = c.S1 - 25U;
			    goto L_801C81FC;
L_801C81DC:
			    c.V0 = c.S1 - 25U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 25U;
L_801C81FC:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 7U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C821C;
			    c.V0 = c.S1 - 34U;
			    goto L_801C823C;
L_801C821C:
			    c.V0 = c.S1 - 34U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 34U;
L_801C823C:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C825C;
			    c.V0 = c.S1 & 255U;
			    goto L_801C827C;
L_801C825C:
			    c.V0 = c.S1 & 255U;
			    c.S1 = 0U;
			    c.V0 = c.S1 & 255U;
L_801C827C:
			    if (c.V0 != 0U) goto L_801C829C;
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 16U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 11U;
			    goto L_801C82BC;
L_801C829C:
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 5U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 18U;
L_801C82BC:
			    a.WriteU8(c.S2 + 71U, (byte)c.V0);
			    c.RA = a.ReadU32(c.SP + 100U);
			    c.S6 = a.ReadU32(c.SP + 96U);
			    c.S5 = a.ReadU32(c.SP + 92U);
			    c.S4 = a.ReadU32(c.SP + 88U);
			    c.S3 = a.ReadU32(c.SP + 84U);
			    c.S2 = a.ReadU32(c.SP + 80U);
			    c.S1 = a.ReadU32(c.SP + 76U);
			    c.S0 = a.ReadU32(c.SP + 72U);
			    c.SP = c.SP + 104U;
}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C81B8(CpuContext c, IMemory m) {
			    PSMemory a = (PSMemory)m;
			    // Stores V0 unchanged as the +46 counter, so the caller must already have done any
			    // increment.
			    a.WriteU16(c.S2 + 46U, (ushort)c.V0);
			    c.S1 = a.ReadU8(c.S2 + 86U);
			    c.V0 = c.S1 - 8U;
			    c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C819C;
			    c.V0 = c.S1 - 25U;
			    goto L_801C81BC;
L_801C819C:
			    c.V0 = c.S1 - 25U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 25U;
L_801C81BC:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 7U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C81DC;
			    c.V0 = c.S1 - 34U;
			    goto L_801C81FC;
L_801C81DC:
			    c.V0 = c.S1 - 34U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 34U;
L_801C81FC:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C821C;
			    c.V0 = c.S1 & 255U;
			    goto L_801C823C;
L_801C821C:
			    c.V0 = c.S1 & 255U;
			    c.S1 = 0U;
			    c.V0 = c.S1 & 255U;
L_801C823C:
			    if (c.V0 != 0U) goto L_801C825C;
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 16U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 11U;
			    goto L_801C829C;
L_801C825C:
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 5U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 18U;
L_801C829C:
			    a.WriteU8(c.S2 + 71U, (byte)c.V0);
			    c.RA = a.ReadU32(c.SP + 100U);
			    c.S6 = a.ReadU32(c.SP + 96U);
			    c.S5 = a.ReadU32(c.SP + 92U);
			    c.S4 = a.ReadU32(c.SP + 88U);
			    c.S3 = a.ReadU32(c.SP + 84U);
			    c.S2 = a.ReadU32(c.SP + 80U);
			    c.S1 = a.ReadU32(c.SP + 76U);
			    c.S0 = a.ReadU32(c.SP + 72U);
			    c.SP = c.SP + 104U;
}
    /// <summary>
    /// Walks the chain from the head stored at +124 by func_801C7EF4, calling func_801C7170 on each
    /// record whose byte at +43 has bit 3 set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C81C0(CpuContext c, IMemory m) {
			    PSMemory a = (PSMemory)m;
			    c.S0 = a.ReadU32(c.S2 + 124U);
			    c.S1 = 0U;
			    // A zero head skips the walk, leaves S1 at 0 and leads straight to the destroy
			    // path.
			    if (c.S0 == 0U) goto L_801C81FC;
L_801C81D0:
Interrupts.Poll(c, m);
			    c.V0 = a.ReadU8(c.S0 + 43U);
			    c.V0 = c.V0 & 8U;
			    if (c.V0 == 0U) goto L_801C81EC;
			    c.A0 = c.S0;
			    c.RA = 2149351916U;
func_801C7170(c, m);
			    c.S1 = 1U;
L_801C81EC:
			    c.S0 = a.ReadU32(c.S0);
			    c.S0 = a.ReadU32(c.S0);
			    if (c.S0 != 0U) goto L_801C81D0;
L_801C81FC:
			    c.V0 = c.S1 & 255U;
			    if (c.V0 != 0U) goto L_801C8210;
			    c.A0 = c.S2;
			    c.RA = 2149351964U;
DestroyEntity_bo0(c, m);
			    goto L_801C8334;
L_801C8210:
			    c.S1 = a.ReadU8(c.S2 + 86U);
			    c.V0 = c.S1 - 8U;
			    c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C8230;
			    c.V0 = c.S1 - 25U;
			    goto L_801C8250;
L_801C8230:
			    c.V0 = c.S1 - 25U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 25U;
L_801C8250:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 7U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C8270;
			    c.V0 = c.S1 - 34U;
			    goto L_801C8290;
L_801C8270:
			    c.V0 = c.S1 - 34U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 34U;
L_801C8290:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C82B0;
			    c.V0 = c.S1 & 255U;
			    goto L_801C82D0;
L_801C82B0:
			    c.V0 = c.S1 & 255U;
			    c.S1 = 0U;
			    c.V0 = c.S1 & 255U;
L_801C82D0:
			    if (c.V0 != 0U) goto L_801C82F4;
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 16U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 11U;
			    goto L_801C8314;
L_801C82F4:
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 5U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 18U;
L_801C8314:
			    a.WriteU8(c.S2 + 71U, (byte)c.V0);
L_801C8334:
			    c.RA = a.ReadU32(c.SP + 100U);
			    c.S6 = a.ReadU32(c.SP + 96U);
			    c.S5 = a.ReadU32(c.SP + 92U);
			    c.S4 = a.ReadU32(c.SP + 88U);
			    c.S3 = a.ReadU32(c.SP + 84U);
			    c.S2 = a.ReadU32(c.SP + 80U);
			    c.S1 = a.ReadU32(c.SP + 76U);
			    c.S0 = a.ReadU32(c.SP + 72U);
			    c.SP = c.SP + 104U;
}
    /// <summary>
    /// The shared tail alone: classifies the +86 byte, writes the matching settings, and restores
    /// registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C8224(CpuContext c, IMemory m) {
			    PSMemory a = (PSMemory)m;
			    c.S1 = a.ReadU8(c.S2 + 86U);
			    c.V0 = c.S1 - 8U;
			    c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C8244;
			    c.V0 = c.S1 - 25U;
			    goto L_801C8264;
L_801C8244:
			    c.V0 = c.S1 - 25U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 25U;
L_801C8264:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 7U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C8284;
			    c.V0 = c.S1 - 34U;
			    goto L_801C82A4;
L_801C8284:
			    c.V0 = c.S1 - 34U;
			    c.S1 = 0U;
			    c.V0 = c.S1 - 34U;
L_801C82A4:
			    c.V0 = c.V0 & 255U;
			    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
			    if (c.V0 != 0U) goto L_801C82C4;
			    c.V0 = c.S1 & 255U;
			    goto L_801C82E4;
L_801C82C4:
			    c.V0 = c.S1 & 255U;
			    c.S1 = 0U;
			    c.V0 = c.S1 & 255U;
L_801C82E4:
			    if (c.V0 != 0U) goto L_801C8308;
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 16U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 11U;
			    goto L_801C8328;
L_801C8308:
			    c.V0 = 1U;
			    a.WriteU16(c.S2 + 16U, (ushort)c.V0);
			    c.V0 = 5U;
			    a.WriteU16(c.S2 + 18U, (ushort)c.V0);
			    c.V0 = 3U;
			    a.WriteU8(c.S2 + 70U, (byte)c.V0);
			    c.V0 = 18U;
L_801C8328:
			    a.WriteU8(c.S2 + 71U, (byte)c.V0);
			    // Same frame layout as the other entry points: RA at SP+100, S6 down to S0 at
			    // SP+96 through SP+72.
			    c.RA = a.ReadU32(c.SP + 100U);
			    c.S6 = a.ReadU32(c.SP + 96U);
			    c.S5 = a.ReadU32(c.SP + 92U);
			    c.S4 = a.ReadU32(c.SP + 88U);
			    c.S3 = a.ReadU32(c.SP + 84U);
			    c.S2 = a.ReadU32(c.SP + 80U);
			    c.S1 = a.ReadU32(c.SP + 76U);
			    c.S0 = a.ReadU32(c.SP + 72U);
			    c.SP = c.SP + 104U;
}
}
