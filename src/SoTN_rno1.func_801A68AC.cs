/*
 * Runs one step of an entity's update, given its pointer in A0, using a chain of 52-byte records
 * linked through their first word. On the first step (halfword +0x2C is zero) it initializes the
 * entity and picks a row of a 16-byte settings table from the low seven bits of a global byte. It
 * then builds a 14-entry angle table and requests a block of records, destroying the entity if the
 * request returns -1; otherwise it fills each record according to its position in the chain. Every
 * step then refreshes the first five records, animates 39 further records from fourteen
 * sine-driven offsets unless the row index is 2, copies three row bytes to two global spots and
 * prints four values with FntPrint. The labelled blocks after the epilogue, reached only from the
 * switch on the word table, act on the entity held in S2: they spawn children, play a positional
 * sound, update halfwords +44 and +86 and copy six halfwords from a row chosen by byte +86.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno1
{
    /// <summary>
    /// NoInlining stops the JIT from inlining this method into its callers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A68AC(CpuContext c, IMemory m)
    {
        // Every access goes through the PSMemory view of m; the explicit cast throws
        // InvalidCastException if m is any other IMemory implementation.
        var mem = (PSMemory)m;
        // V0 takes the row index stored at 0x80180B4C. After the shift left by 4 below, it is the
        // byte offset of a 16-byte row in the table at 0x80180B58, whose base S0 receives.
        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32((uint)((int)c.V0 + 0xB4C));
        // Reserves a 0x38-byte frame and saves S0-S4 and RA at offsets 0x20-0x34. The epilogue
        // reads them back from the same slots.
        c.SP -= 0x38;
        mem.WriteU32((uint)((int)c.SP + 0x24), c.S1);
        // S1 holds the entity pointer for the whole step, because A0 is reused for call arguments.
        c.S1 = c.A0;
        mem.WriteU32((uint)((int)c.SP + 0x20), c.S0);
        c.S0 = 0x80180000u;
        c.S0 += 0xB58;
        mem.WriteU32((uint)((int)c.SP + 0x34), c.RA);
        mem.WriteU32((uint)((int)c.SP + 0x30), c.S4);
        mem.WriteU32((uint)((int)c.SP + 0x2C), c.S3);
        mem.WriteU32((uint)((int)c.SP + 0x28), c.S2);
        // Halfword +0x2C is the step counter. Only zero runs the setup; any other value keeps the
        // stored row index and goes straight to the per-step work.
        c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x2C));
        c.V0 <<= 4;
        if (c.V1 != 0u)
        {
            // Row pointer when setup is skipped, e.g. index 1 gives 0x80180B58 + 16 = 0x80180B68.
            c.S3 = c.V0 + c.S0;
        }
        else
        {
            c.S3 = c.V0 + c.S0;
            c.A0 = 0x80180000u;
            c.A0 += 0x688;
            // S2 is cleared here so it can count through the 14-entry angle table after the call.
            c.S2 = 0u;
            c.RA = 0x801A68FCu;
            // RA is set to the address just past the call site before every call; the value saved
            // at entry is restored in the epilogue.
            RNO1_InitializeEntity(c, m);
            c.A0 = 0x80040000u;
            c.A0 -= 0x4201;
            // The byte at 0x8003BDFF supplies the row index in its low seven bits, so a byte that
            // already has bit 7 set yields the same index. Example: 0x02 gives index 2 and row
            // 0x80180B78, and the byte is written back as 0x82.
            c.V0 = mem.ReadU8((uint)((int)c.A0 + 0));
            c.A1 = c.V0 & 0x7F;
            c.V1 = c.A1 << 4;
            c.S3 = c.V1 + c.S0;
            c.V0 |= 0x80;
            mem.WriteU8((uint)((int)c.A0 + 0), (byte)(c.V0 & 0xFF));
            c.A0 = mem.ReadU32((uint)((int)c.S3 + 0));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x382C));
            c.At = 0x80180000u;
            // Storing the index at 0x80180B4C lets later steps, and the prints at the end, reuse
            // it.
            mem.WriteU32((uint)((int)c.At + 0xB4C), c.A1);
            c.RA = 0x801A693Cu;
            // The row's first word in A0 goes to the function whose address sits in the slot at
            // 0x8003C7D4, called through Dispatcher.Call.
            Dispatcher.Call(c, m, c.V0);
            // A1 = 0x92492493 is the multiplier for the signed division by 7 in the loop below.
            c.A1 = 0x92490000u;
            c.A1 |= 0x2493u;
            c.V0 = mem.ReadU32((uint)((int)c.S3 + 4));
            c.A0 = 0x801B0000u;
            c.A0 += 0x73EC;
            mem.WriteU32((uint)((int)c.S1 + 76), c.V0);
            // Fills 14 halfwords at 0x801B73EC with (i*4096)/7 for i = 0..13. The high word of the
            // 64-bit product, plus the dividend, is shifted right by 2 and corrected by the sign
            // bit. Example i = 1: high word -1756, plus 4096 gives 2340, and 2340>>2 = 585 =
            // 4096/7 truncated.
            while (true)
            {
                // Interrupts.Poll is called at the top of each iteration of every loop in this
                // method.
                Interrupts.Poll(c, m);
                c.V0 = c.S2 << 12;
                unchecked
                {
                    var prod = (long)(int)c.V0 * (long)(int)c.A1;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.S2 += 1u;
                c.V1 = c.HI;
                c.V1 += c.V0;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 -= c.V0;
                mem.WriteU16((uint)((int)c.A0 + 0), (ushort)c.V1);
                // The loop stops once S2 reaches 14. A0 advances one halfword per entry, so the
                // last value, 53248/7 = 7606, lands at 0x801B7406.
                c.V0 = (uint)((int)c.S2 < 14 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A0 += 2;
            }
            c.A0 += 2;
            // The row word at +8 is the record count. It goes in A1 with A0 = 4 to the function in
            // slot 0x8003C7B8, and the returned V0 is used below as a record index.
            c.A1 = mem.ReadU32((uint)((int)c.S3 + 8));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x3848));
            c.A0 = 4u;
            c.RA = 0x801A699Cu;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extending from 16 bits makes a low halfword of 0xFFFF compare equal to -1, the
            // failure value.
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 != c.V1)
            {
                mem.WriteU32((uint)((int)c.S1 + 100), c.V0);
            }
            else
            {
                // Even on failure, -1 is stored at +100. The entity is then destroyed, and the
                // per-step refresh and the prints are skipped for this call.
                mem.WriteU32((uint)((int)c.S1 + 100), c.V0);
                c.A0 = c.S1;
                c.RA = 0x801A69B8u;
                DestroyEntity_rno1(c, m);
                goto epilogue;
            }
            // T1 counts only records that take the generic path (positions 5 and up); S2 counts
            // every record.
            c.T1 = 0u;
            c.S2 = 0u;
            // Bit 0x800000 is set in the flags word at +52 once a record index has been obtained.
            c.A0 = 0x800000u;
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 52));
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.V0 |= c.A0;
            mem.WriteU32((uint)((int)c.S1 + 52), c.V0);
            // Record address = 0x80086FEC + index*52, since ((v*3)<<2 + v)<<2 = 52v. Example:
            // index 2 gives offset 104 and address 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FEC;
            c.A0 = mem.ReadU32((uint)((int)c.S3 + 8));
            // A count of zero or less skips field setup entirely; the records are then only
            // touched by the per-step code.
            if ((int)c.A0 <= 0)
            {
                c.S0 = c.V0 + c.V1;
            }
            else
            {
                c.S0 = c.V0 + c.V1;
                // Constants used by the per-record cases: T3 = 1 is compared with the row index,
                // and T5 = 0xA8, T2 = 0x46, T0 = 0xFF, A3 = 8, T6 = 0x42, T4 = 0xF and A2 = 0x80
                // are written into fields.
                c.T3 = 0x1u;
                c.T5 = 0xA8u;
                c.T2 = 0x46u;
                c.T0 = 0xFFu;
                c.A3 = 8u;
                c.T6 = 0x42u;
                c.T4 = 0xFu;
                c.A2 = 0x80u;
                c.V0 = (uint)(c.S2 < 5u ? 1 : 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Positions 0-4 read a code address from the word table at 0x801A5C08 + 4*S2
                    // and branch to the matching block. An address not listed is handed to
                    // Dispatcher.Call, and this method returns straight after it.
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S2 << 2;
                    }
                    else
                    {
                        c.V0 = c.S2 << 2;
                        c.At = 0x801A0000u;
                        c.At = (uint)((int)c.At + (int)c.V0);
                        c.V0 = mem.ReadU32((uint)((int)c.At + 0x5C08));
                        switch (c.V0)
                        {
                        case 0x801A6A4Cu: goto case_801A6A4C;
                        case 0x801A6AF8u: goto case_801A6AF8;
                        case 0x801A6B78u: goto case_801A6B78;
                        case 0x801A6BE8u: goto case_801A6BE8;
                        case 0x801A7B7Cu: goto case_801A7B7C;
                        case 0x801A7C0Cu: goto case_801A7C0C;
                        case 0x801A7CE0u: goto case_801A7CE0;
                        case 0x801A7CF4u: goto case_801A7CF4;
                        case 0x801A7D20u: goto case_801A7D20;
                        default: Dispatcher.Call(c, m, c.V0); return;
                        }
// Writes fixed field values: one set when the row index is 1 and another otherwise. Both sets meet
// at afterModeColors for the shared fields.
case_801A6A4C:
                        c.V0 = 0x80180000u;
                        c.V0 = mem.ReadU32((uint)((int)c.V0 + 0xB4C));
                        if (c.V0 != c.T3)
                        {
                            c.V0 = 0x6Cu;
                        }
                        else
                        {
                            c.V0 = 0x6Cu;
                            c.V0 = 0xE3u;
                            mem.WriteU16((uint)((int)c.S0 + 10), (ushort)c.V0);
                            c.V0 = 0x45u;
                            mem.WriteU16((uint)((int)c.S0 + 14), (ushort)c.V0);
                            c.V0 = 0xF1u;
                            mem.WriteU8((uint)((int)c.S0 + 36), (byte)(c.V0 & 0xFF));
                            mem.WriteU8((uint)((int)c.S0 + 12), (byte)(c.V0 & 0xFF));
                            c.V0 = 0xF6u;
                            mem.WriteU8((uint)((int)c.S0 + 24), (byte)(c.V0 & 0xFF));
                            mem.WriteU8((uint)((int)c.S0 + 48), (byte)(c.V0 & 0xFF));
                            c.V0 = 0xCAu;
                            mem.WriteU8((uint)((int)c.S0 + 13), (byte)(c.V0 & 0xFF));
                            // This V0 = 0xFC is the byte written to +37 after the jump; the other
                            // branch sets 0xFE at the same point.
                            c.V0 = 0xFCu;
                            mem.WriteU16((uint)((int)c.S0 + 34), (ushort)(c.T5 & 0xFFFF));
                            goto afterModeColors;
                        }
                        mem.WriteU16((uint)((int)c.S0 + 10), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0xF9u;
                        mem.WriteU8((uint)((int)c.S0 + 12), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 36), (byte)(c.V0 & 0xFF));
                        c.V0 = 0xFDu;
                        mem.WriteU8((uint)((int)c.S0 + 24), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 48), (byte)(c.V0 & 0xFF));
                        c.V0 = 0xD9u;
                        mem.WriteU8((uint)((int)c.S0 + 13), (byte)(c.V0 & 0xFF));
                        c.V0 = 0xFEu;
                        mem.WriteU16((uint)((int)c.S0 + 34), (ushort)(c.T2 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 14), (ushort)(c.T2 & 0xFFFF));
// Shared tail of the first case: +38 = 0x40, +8 and +32 cleared, +20 and +44 = 0xFF, +50 cleared
// and +26 = 0xE.
afterModeColors:
                        mem.WriteU8((uint)((int)c.S0 + 37), (byte)(c.V0 & 0xFF));
                        c.V0 = 0x40u;
                        mem.WriteU16((uint)((int)c.S0 + 38), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0xEu;
                        mem.WriteU16((uint)((int)c.S0 + 32), 0);
                        mem.WriteU16((uint)((int)c.S0 + 8), 0);
                        mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 20), (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 50), 0);
                        mem.WriteU16((uint)((int)c.S0 + 26), (ushort)(c.V0 & 0xFFFF));
                        goto nextPrim;
// Sets bytes +4/+16/+28/+40 to 0x30, +6/+18/+30/+42 to 0x88, +5/+17/+29/+41 to 8, and +7 to 3.
// Halfword +10 gets 0x46 and +38 gets 0x40.
case_801A6AF8:
                        c.V0 = 0x30u;
                        mem.WriteU8((uint)((int)c.S0 + 40), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 28), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 16), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 4), (byte)(c.V0 & 0xFF));
                        c.V0 = 0x88u;
                        mem.WriteU8((uint)((int)c.S0 + 42), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 30), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 18), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 6), (byte)(c.V0 & 0xFF));
                        c.V0 = 0x3Eu;
                        mem.WriteU16((uint)((int)c.S0 + 34), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 3u;
                        mem.WriteU8((uint)((int)c.S0 + 41), (byte)(c.A3 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 29), (byte)(c.A3 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 17), (byte)(c.A3 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 5), (byte)(c.A3 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 7), (byte)(c.V0 & 0xFF));
                        c.V1 = 0x80180000u;
                        c.V1 = mem.ReadU32((uint)((int)c.V1 + 0xB4C));
                        c.V0 = 0x40u;
                        mem.WriteU16((uint)((int)c.S0 + 38), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 4u;
                        mem.WriteU16((uint)((int)c.S0 + 10), (ushort)(c.T2 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 32), 0);
                        mem.WriteU16((uint)((int)c.S0 + 8), 0);
                        mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 20), (ushort)(c.T0 & 0xFFFF));
                        // Halfword +50 is 4, and it is then overwritten with 8 (A3) when the row
                        // index is 1.
                        if (c.V1 != c.T3)
                        {
                            mem.WriteU16((uint)((int)c.S0 + 50), (ushort)(c.V0 & 0xFFFF));
                            goto nextPrim;
                        }
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)(c.A3 & 0xFFFF));
                        goto nextPrim;
// Sets fixed values. The S2 test picks the pairs: at position 2, +8 and +32 are 0 and +20 and +44
// are 0x80; at any other position, +8 and +32 are 0x80 and +20 and +44 are 0xFF.
case_801A6B78:
                        c.V0 = 0x14u;
                        mem.WriteU16((uint)((int)c.S0 + 34), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x2Fu;
                        mem.WriteU8((uint)((int)c.S0 + 49), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 37), (byte)(c.V0 & 0xFF));
                        c.V0 = 0x7Fu;
                        mem.WriteU8((uint)((int)c.S0 + 48), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 24), (byte)(c.V0 & 0xFF));
                        c.V0 = 2u;
                        mem.WriteU16((uint)((int)c.S0 + 10), (ushort)(c.T6 & 0xFFFF));
                        mem.WriteU8((uint)((int)c.S0 + 25), 0);
                        mem.WriteU8((uint)((int)c.S0 + 13), 0);
                        mem.WriteU16((uint)((int)c.S0 + 26), (ushort)(c.T4 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 38), (ushort)(c.T6 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 50), 0);
                        mem.WriteU8((uint)((int)c.S0 + 36), 0);
                        if (c.S2 != c.V0)
                        {
                            mem.WriteU8((uint)((int)c.S0 + 12), 0);
                        }
                        else
                        {
                            mem.WriteU8((uint)((int)c.S0 + 12), 0);
                            mem.WriteU16((uint)((int)c.S0 + 32), 0);
                            mem.WriteU16((uint)((int)c.S0 + 8), 0);
                            mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.A2 & 0xFFFF));
                            mem.WriteU16((uint)((int)c.S0 + 20), (ushort)(c.A2 & 0xFFFF));
                            goto nextPrim;
                        }
                        mem.WriteU16((uint)((int)c.S0 + 32), (ushort)(c.A2 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 8), (ushort)(c.A2 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.T0 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 20), (ushort)(c.T0 & 0xFFFF));
                        goto nextPrim;
// Sets +8 and +32 to 0x60 and +20 and +44 to 8. Halfword +50 ends as 4 when the row index is 1 and
// as 8 otherwise.
case_801A6BE8:
                        c.V0 = 0xE3u;
                        mem.WriteU16((uint)((int)c.S0 + 10), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x83u;
                        mem.WriteU16((uint)((int)c.S0 + 34), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x5Fu;
                        mem.WriteU8((uint)((int)c.S0 + 13), 0);
                        mem.WriteU8((uint)((int)c.S0 + 37), (byte)(c.V0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 42), (byte)(c.A2 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 41), (byte)(c.A2 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 40), (byte)(c.A2 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 30), (byte)(c.A2 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 29), (byte)(c.A2 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 28), (byte)(c.A2 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 24), (byte)(c.T0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 48), (byte)(c.T0 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 12), (byte)(c.T5 & 0xFF));
                        mem.WriteU8((uint)((int)c.S0 + 36), (byte)(c.T5 & 0xFF));
                        c.V1 = 0x80180000u;
                        c.V1 = mem.ReadU32((uint)((int)c.V1 + 0xB4C));
                        c.V0 = 0x3Au;
                        mem.WriteU16((uint)((int)c.S0 + 14), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x44u;
                        mem.WriteU16((uint)((int)c.S0 + 38), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 4u;
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x60u;
                        mem.WriteU16((uint)((int)c.S0 + 26), (ushort)(c.T4 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 20), (ushort)(c.A3 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.A3 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 8), (ushort)(c.V0 & 0xFFFF));
                        if (c.V1 == c.T3)
                        {
                            mem.WriteU16((uint)((int)c.S0 + 32), (ushort)(c.V0 & 0xFFFF));
                            goto nextPrim;
                        }
                        mem.WriteU16((uint)((int)c.S0 + 32), (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16((uint)((int)c.S0 + 50), (ushort)(c.A3 & 0xFFFF));
                        goto nextPrim;
                    }
                    // Generic path for positions 5 and up. S4 becomes a base of 0xF5 with +14 =
                    // 0xFE for row index 0, or 0xA5 with +14 = 0x3B for index 1. For other
                    // indexes, S4 and +14 are left unchanged.
                    c.V0 = 0x80180000u;
                    c.V0 = mem.ReadU32((uint)((int)c.V0 + 0xB4C));
                    if (c.V0 == 0u)
                    {
                        c.S4 = 0xF5u;
                        c.V0 = 0xFEu;
                        mem.WriteU16((uint)((int)c.S0 + 14), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x80180000u;
                        c.V0 = mem.ReadU32((uint)((int)c.V0 + 0xB4C));
                    }
                    if (c.V0 != c.T3)
                    {
                        c.V0 = 0x4EC40000u;
                    }
                    else
                    {
                        c.V0 = 0x4EC40000u;
                        c.S4 = 0xA5u;
                        c.V0 = 0x3Bu;
                        mem.WriteU16((uint)((int)c.S0 + 14), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 0x4EC40000u;
                    }
                    // T1 mod 13 via a multiply-high by 0x4EC4EC4F: the high word shifted right by
                    // 2, minus the sign bit, is q = T1/13, and T1 - 13q is the remainder. Example
                    // T1 = 15: high word 4, q = 1, remainder 2.
                    c.V0 |= 0xEC4F;
                    unchecked
                    {
                        var prod = (long)(int)c.T1 * (long)(int)c.V0;
                        c.LO = (uint)prod;
                        c.HI = (uint)(prod >> 32);
                    }
                    c.V0 = (uint)((int)c.T1 >> 31);
                    mem.WriteU16((uint)((int)c.S0 + 26), (ushort)(c.T4 & 0xFFFF));
                    mem.WriteU16((uint)((int)c.S0 + 38), (ushort)(c.T2 & 0xFFFF));
                    c.V1 = c.HI;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V1 -= c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 = c.T1 - c.V0;
                    c.T1 += 1;
                    // Remainder r times 8 steps each value: +10 = S4 - 8r, +34 = that minus 8,
                    // byte +13 = 8r - 104, byte +37 = 8r - 97. Example r = 2 with index 0: +10 =
                    // 229, +34 = 221, +13 = 0xA8, +37 = 0xAF.
                    c.V0 <<= 3;
                    c.V1 = c.S4 - c.V0;
                    mem.WriteU16((uint)((int)c.S0 + 10), (ushort)(c.V1 & 0xFFFF));
                    c.V1 -= 8u;
                    mem.WriteU16((uint)((int)c.S0 + 34), (ushort)(c.V1 & 0xFFFF));
                    c.V1 = c.V0 - 104u;
                    c.V0 -= 97u;
                    mem.WriteU8((uint)((int)c.S0 + 13), (byte)(c.V1 & 0xFF));
                    mem.WriteU8((uint)((int)c.S0 + 37), (byte)(c.V0 & 0xFF));
// Every position then copies +10 to +22, +34 to +46, byte +13 to +25 and byte +37 to +49, so these
// pairs match after setup. The next record is the word at +0, and the loop continues while S2 is
// below the count re-read from row +8.
nextPrim:
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 10));
                    c.V1 = mem.ReadU16((uint)((int)c.S0 + 34));
                    c.A0 = mem.ReadU8((uint)((int)c.S0 + 13));
                    c.A1 = mem.ReadU8((uint)((int)c.S0 + 37));
                    c.S2 += 1u;
                    mem.WriteU16((uint)((int)c.S0 + 22), (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16((uint)((int)c.S0 + 46), (ushort)(c.V1 & 0xFFFF));
                    mem.WriteU8((uint)((int)c.S0 + 25), (byte)(c.A0 & 0xFF));
                    mem.WriteU8((uint)((int)c.S0 + 49), (byte)(c.A1 & 0xFF));
                    c.V0 = mem.ReadU32((uint)((int)c.S3 + 8));
                    c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
                    c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V0 = (uint)(c.S2 < 5u ? 1 : 0);
                }
                c.V0 = (uint)(c.S2 < 5u ? 1 : 0);
            }
        }
        // Per-step work, reached right after setup and on every later call. It starts with the
        // function in slot 0x8003C7C4, called with A0 = A1 = 0.
        c.A0 = 0u;
        c.A1 = 0u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)((int)c.V0 + -0x383C));
        c.S2 = 0u;
        c.RA = 0x801A6D64u;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 4u;
        c.V1 = mem.ReadU32((uint)((int)c.S1 + 100));
        c.A0 = 0x80040000u;
        c.A0 -= 0x373C;
        // The first record is found again from the index at +100, using the same 52-byte stride.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.V0 = c.S2 - 2u;
        // Walks the first five records of the chain. S2 - 2 tested unsigned below 2 is true only
        // for S2 = 2 or 3, because 0 and 1 wrap to large values; those records get +14 from entity
        // byte +86. Afterwards S0 points at the sixth record, where the later loop starts.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU8((uint)((int)c.S1 + 86));
                mem.WriteU16((uint)((int)c.S0 + 14), (ushort)(c.V0 & 0xFFFF));
            }
            // At position 4, bit 0 of the byte at 0x8003C8C4 picks 0x30 or 0x40 for bytes
            // +4/+5/+6/+16/+17/+18.
            if (c.S2 == c.A1)
            {
                c.V0 = mem.ReadU8((uint)((int)c.A0 + 0));
                c.V0 &= 1;
                c.V0 <<= 4;
                c.V0 += 0x30u;
                mem.WriteU8((uint)((int)c.S0 + 18), (byte)(c.V0 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 17), (byte)(c.V0 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 16), (byte)(c.V0 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 6), (byte)(c.V0 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 5), (byte)(c.V0 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 4), (byte)(c.V0 & 0xFF));
            }
            c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
            c.S2 += 1u;
            c.V0 = (uint)((int)c.S2 < 5 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.V0 = c.S2 - 2u;
        }
        c.V0 = c.S2 - 2u;
        c.V1 = 0x80180000u;
        // Row index 2 skips the animation below; any other index runs it.
        c.V1 = mem.ReadU32((uint)((int)c.V1 + 0xB4C));
        c.V0 = 2u;
        if (c.V1 != c.V0)
        {
            c.S2 = 0u;
            c.S1 = 0x801B0000u;
            c.S1 += 0x73EC;
            // For each of 14 entries, the angle at 0x801B73EC + 2i advances by 0x10, wrapping in
            // 16 bits, and its sign-extended value goes to rsin.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((uint)((int)c.S1 + 0));
                c.V0 += 0x10u;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16((uint)((int)c.S1 + 0), (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x801A6E34u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S2 << 1;
                c.At = 0x80180000u;
                c.At = (uint)((int)c.At + (int)c.A0);
                c.V1 = mem.ReadU16((uint)((int)c.At + 0xB88));
                // The rsin result is shifted right by 10 and multiplied by the halfword at
                // 0x80180B88 + 2i. The product's low 16 bits, sign-extended and shifted right by
                // 3, go to 0x801B7408 + 2i, just past the 14 angles. Example: a result of 2048
                // gives 2; times 100 gives 200; 200>>3 = 25.
                c.V0 = (uint)((int)c.V0 >> 10);
                unchecked
                {
                    var prod = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.S2 += 1u;
                c.V1 = 0x801B0000u;
                c.V1 += 0x7408;
                c.V0 = c.LO;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 19);
                c.At = 0x801B0000u;
                c.At = (uint)((int)c.At + (int)c.A0);
                mem.WriteU16((uint)((int)c.At + 0x7408), (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)((int)c.S2 < 14 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 += 2;
            }
            c.S1 += 2;
            c.S2 = 0u;
            c.A2 = 0x80u;
            c.A1 = 0xFFu;
            c.T0 = 0x4EC40000u;
            c.T0 |= 0xEC4Fu;
            // A3 is the base of the 14 results and T1 is that base plus 2, so each record reads
            // the adjacent entries r and r+1.
            c.A3 = c.V1;
            c.T1 = c.A3 + 2u;
            c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
            // Fills 39 records (S2 = 0..38) after the first five. The offset in A0 is -16 for S2
            // below 13, 0x6F for 13-25 and 0xEE for 26-38, giving three bands of 13.
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((int)c.S2 < 26 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.S2 < 26 ? 1 : 0);
                    c.A0 = 0xFFFFFFF0u;
                    goto haveOffset;
                }
                if (c.V0 == 0u)
                {
                    c.A0 = 0xEEu;
                }
                else
                {
                    c.A0 = 0xEEu;
                    c.A0 = 0x6Fu;
                }
haveOffset:
                unchecked
                {
                    // S2 mod 13 uses the same multiply-high as in setup. Remainder r reads entries
                    // r and r+1, which always stay within indexes 0..13 of the results.
                    var prod = (long)(int)c.S2 * (long)(int)c.T0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                }
                c.V1 = (uint)((int)c.S2 >> 31);
                mem.WriteU8((uint)((int)c.S0 + 36), (byte)(c.A2 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 12), (byte)(c.A2 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 48), (byte)(c.A1 & 0xFF));
                mem.WriteU8((uint)((int)c.S0 + 24), (byte)(c.A1 & 0xFF));
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 -= c.V1;
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 = c.S2 - c.V1;
                c.V1 <<= 1;
                c.V0 = c.V1 + c.A3;
                c.V0 = mem.ReadU16((uint)((int)c.V0 + 0));
                c.V1 += c.T1;
                // +8 = result[r] + offset and +32 = result[r+1] + offset; +20 and +44 add 0x80 to
                // those. Example S2 = 14: offset 0x6F and r = 1, so +8 = result[1] + 111 and +20 =
                // result[1] + 239.
                c.V0 = (uint)((int)c.A0 + (int)c.V0);
                mem.WriteU16((uint)((int)c.S0 + 8), (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16((uint)((int)c.V1 + 0));
                c.S2 += 1u;
                c.V0 = (uint)((int)c.A0 + (int)c.V0);
                mem.WriteU16((uint)((int)c.S0 + 32), (ushort)(c.V0 & 0xFFFF));
                c.V0 = mem.ReadU16((uint)((int)c.S0 + 8));
                c.V1 = mem.ReadU16((uint)((int)c.S0 + 32));
                c.V0 += 0x80u;
                c.V1 += 0x80u;
                mem.WriteU16((uint)((int)c.S0 + 20), (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)((int)c.S2 < 39 ? 1 : 0);
                mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.V1 & 0xFFFF));
                c.S0 = mem.ReadU32((uint)((int)c.S0 + 0));
                if (c.V0 == 0u) break;
                c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
            }
            c.V0 = (uint)((int)c.S2 < 13 ? 1 : 0);
        }
        // Row bytes +12..+14 are copied to 0x8003CB25..27 and again to 0x80054319..1B. A1 for the
        // first print is loaded in between, from the signed halfword at 0x80073092.
        c.V0 = mem.ReadU8((uint)((int)c.S3 + 12));
        c.A1 = 0x80070000u;
        c.A1 = (uint)(short)mem.ReadU16((uint)((int)c.A1 + 0x3092));
        c.At = 0x80040000u;
        mem.WriteU8((uint)((int)c.At + -0x34DB), (byte)(c.V0 & 0xFF));
        c.V0 = mem.ReadU8((uint)((int)c.S3 + 13));
        c.At = 0x80040000u;
        mem.WriteU8((uint)((int)c.At + -0x34DA), (byte)(c.V0 & 0xFF));
        c.V0 = mem.ReadU8((uint)((int)c.S3 + 14));
        c.At = 0x80040000u;
        mem.WriteU8((uint)((int)c.At + -0x34D9), (byte)(c.V0 & 0xFF));
        c.V0 = mem.ReadU8((uint)((int)c.S3 + 12));
        c.At = 0x80050000u;
        mem.WriteU8((uint)((int)c.At + 17177), (byte)(c.V0 & 0xFF));
        c.V0 = mem.ReadU8((uint)((int)c.S3 + 13));
        c.At = 0x80050000u;
        mem.WriteU8((uint)((int)c.At + 17178), (byte)(c.V0 & 0xFF));
        c.V0 = mem.ReadU8((uint)((int)c.S3 + 14));
        c.A0 = 0x801A0000u;
        c.A0 += 0x5BCC;
        c.At = 0x80050000u;
        mem.WriteU8((uint)((int)c.At + 17179), (byte)(c.V0 & 0xFF));
        c.RA = 0x801A6FA0u;
        // Four FntPrint calls, each taking a format address in A0 (0x801A5BCC onward) and one
        // value in A1. The values are the signed halfwords at 0x80073092 and 0x8007308E, the row
        // index, and the byte at 0x8003BDFF whose low bits chose the row.
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x80070000u;
        c.A1 = (uint)(short)mem.ReadU16((uint)((int)c.A1 + 0x308E));
        c.A0 = 0x801A0000u;
        c.A0 += 0x5BD8;
        c.RA = 0x801A6FB8u;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x80180000u;
        c.A1 = mem.ReadU32((uint)((int)c.A1 + 0xB4C));
        c.A0 = 0x801A0000u;
        c.A0 += 0x5BE4;
        c.RA = 0x801A6FD0u;
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x80040000u;
        c.A1 = mem.ReadU8((uint)((int)c.A1 + -16897));
        c.A0 = 0x801A0000u;
        c.A0 += 0x5BF4;
        c.RA = 0x801A6FE8u;
        SoTN_main.FntPrint(c, m);
// Restores the registers saved at entry and releases the 0x38-byte frame. The destroy path also
// ends here.
epilogue:
        c.RA = mem.ReadU32((uint)((int)c.SP + 52));
        c.S4 = mem.ReadU32((uint)((int)c.SP + 48));
        c.S3 = mem.ReadU32((uint)((int)c.SP + 44));
        c.S2 = mem.ReadU32((uint)((int)c.SP + 40));
        c.S1 = mem.ReadU32((uint)((int)c.SP + 36));
        c.S0 = mem.ReadU32((uint)((int)c.SP + 32));
        c.SP = (uint)((int)c.SP + 56);
        return;
// Acts on the entity in S2: initializes it with 0x80180748, sets +36 = 0x70 and +62 = 0x7FFF, and
// clears +60 and +130. A nonzero byte at 0x8003BE04 sets +44 to 5 and skips creating children.
case_801A7B7C:
        c.A0 = 0x80180000u;
        c.A0 += 0x748;
        c.RA = 0x801A7B8Cu;
        RNO1_InitializeEntity(c, m);
        c.V0 = 0x70u;
        mem.WriteU16((uint)((int)c.S2 + 36), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x7FFFu;
        mem.WriteU16((uint)((int)c.S2 + 62), (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16((uint)((int)c.S2 + 60), 0);
        mem.WriteU16((uint)((int)c.S2 + 130), 0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU8((uint)((int)c.V0 + -16892));
        if (c.V0 == 0u)
        {
            c.V0 = 5u;
        }
        else
        {
            c.V0 = 5u;
            mem.WriteU16((uint)((int)c.S2 + 44), (ushort)(c.V0 & 0xFFFF));
            goto clearCounter;
        }
        // Otherwise, two type-0x27 children are created in the slots at S2+0x178 and S2+0xBC. The
        // first gets +0x30 = 2 and its +6 raised by 0x18; the second gets +0x30 = 1 and +6 raised
        // by 0x30.
        c.A0 = 0x27u;
        c.A1 = c.S2;
        c.A2 = c.S2 + 0x178;
        c.RA = 0x801A7BD0u;
        RNO1_CreateEntityFromEntity(c, m);
        c.A0 = 0x27u;
        c.A1 = c.S2;
        c.A2 = c.S2 + 0xBC;
        c.V0 = mem.ReadU16((uint)((int)c.S2 + 0x17E));
        c.V1 = 2u;
        mem.WriteU16((uint)((int)c.S2 + 0x1A8), (ushort)(c.V1 & 0xFFFF));
        c.V0 += 0x18u;
        mem.WriteU16((uint)((int)c.S2 + 0x17E), (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801A7BF4u;
        RNO1_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16((uint)((int)c.S2 + 0xC2));
        c.V1 = 1u;
        mem.WriteU16((uint)((int)c.S2 + 236), (ushort)(c.V1 & 0xFFFF));
        c.V0 += 0x30u;
        mem.WriteU16((uint)((int)c.S2 + 0xC2), (ushort)(c.V0 & 0xFFFF));
        goto clearCounter;
// Halfword +130 is a signed counter. At 9 or more it is reset, and five allocations are tried in
// 0x8007D858..0x8007EFD8; each success becomes a type-0x28 child with its loop index at +0x30, +2
// lowered by 0x10 and +6 raised by 0x30.
case_801A7C0C:
        c.V0 = (uint)(int)(short)mem.ReadU16((uint)((int)c.S2 + 130));
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0u)
        {
            mem.WriteU16((uint)((int)c.S2 + 130), 0);
            c.S1 = 0u;
            c.S3 = 0x80080000u;
            c.S3 -= 0x27A8;
            c.A0 = c.S3;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801A7C3Cu;
                RNO1_AllocEntity(c, m);
                c.S0 = c.V0;
                // A failed allocation only skips that child; the loop still runs all five times.
                if (c.S0 == 0u)
                {
                    c.A0 = 0x28u;
                }
                else
                {
                    c.A0 = 0x28u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801A7C54u;
                    RNO1_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 0x2));
                    c.V1 = mem.ReadU16((uint)((int)c.S0 + 0x6));
                    mem.WriteU16((uint)((int)c.S0 + 0x30), (ushort)(c.S1 & 0xFFFF));
                    c.V0 -= 0x10u;
                    c.V1 += 0x30u;
                    mem.WriteU16((uint)((int)c.S0 + 0x2), (ushort)(c.V0 & 0xFFFF));
                    mem.WriteU16((uint)((int)c.S0 + 0x6), (ushort)(c.V1 & 0xFFFF));
                }
                c.S1 += 1u;
                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            c.V0 = (uint)(int)(short)mem.ReadU16((uint)((int)c.S2 + 86));
            c.V1 = c.V0;
            // Halfword +86 then rises by one per trigger while below 77, and stays as it is at 77
            // or more.
            c.V0 = (uint)((int)c.V0 < 77 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 1u;
            }
            else
            {
                c.V0 = c.V1 + 1u;
                mem.WriteU16((uint)((int)c.S2 + 86), (ushort)(c.V0 & 0xFFFF));
            }
        }
        // A nonzero byte +132 plays sound 0x644, clears +46 and sets +44 to the byte plus 1,
        // except that a byte of 3 sets +44 to 2. A zero byte skips to the shared tail.
        c.V0 = mem.ReadU8((uint)((int)c.S2 + 132));
        if (c.V0 == 0u) goto clearCounter;
        c.A0 = 0x644u;
        c.RA = 0x801A7CB4u;
        RNO1_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU8((uint)((int)c.S2 + 132));
        c.V1 = mem.ReadU8((uint)((int)c.S2 + 132));
        mem.WriteU16((uint)((int)c.S2 + 46), 0);
        c.V0 += 1u;
        mem.WriteU16((uint)((int)c.S2 + 44), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 3u;
        if (c.V1 != c.V0)
        {
            c.S1 = 0u;
            goto copyColors;
        }
        c.S1 = 0u;
        c.V0 = 2u;
        mem.WriteU16((uint)((int)c.S2 + 44), (ushort)(c.V0 & 0xFFFF));
        goto copyColors;
// Sets +86 to 0x4F and tests the value-2 bit of byte +132.
case_801A7CE0:
        c.V0 = mem.ReadU8((uint)((int)c.S2 + 132));
        c.V1 = 0x4Fu;
        mem.WriteU16((uint)((int)c.S2 + 86), (ushort)(c.V1 & 0xFFFF));
        c.V0 &= 2;
        goto checkFlag;
// Sets +86 to 0x4E and tests bit 0 of byte +132.
case_801A7CF4:
        c.V0 = mem.ReadU8((uint)((int)c.S2 + 132));
        c.V1 = 0x4Eu;
        mem.WriteU16((uint)((int)c.S2 + 86), (ushort)(c.V1 & 0xFFFF));
        c.V0 &= 1;
// A set bit plays sound 0x644 and sets +44 to 4; in either case the shared tail runs next.
checkFlag:
        if (c.V0 == 0u)
        {
            c.S1 = 0u;
            goto copyColors;
        }
        c.S1 = 0u;
        c.A0 = 0x644u;
        c.RA = 0x801A7D14u;
        RNO1_PlaySfxPositional(c, m);
        c.V0 = 4u;
        mem.WriteU16((uint)((int)c.S2 + 44), (ushort)(c.V0 & 0xFFFF));
        goto clearCounter;
// Sets +86 = 0x50 and the byte at 0x8003BE04 to 1, which makes the first block skip child creation
// on its next run. One type-0xA child is allocated in 0x8007A958..0x8007C0D8 with +0x30 = 0x42 and
// +6 raised by 0x30.
case_801A7D20:
        c.A0 = 0x80080000u;
        c.A0 -= 0x56A8;
        c.V0 = 0x50u;
        mem.WriteU16((uint)((int)c.S2 + 86), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 1u;
        c.At = 0x80040000u;
        mem.WriteU8((uint)((int)c.At + -16892), (byte)(c.V0 & 0xFF));
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A7D44u;
        RNO1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.S1 = 0u;
        }
        else
        {
            c.S1 = 0u;
            c.A0 = 0xAu;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801A7D60u;
            RNO1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 0x6));
            c.V1 = 0x42u;
            mem.WriteU16((uint)((int)c.S0 + 0x30), (ushort)(c.V1 & 0xFFFF));
            c.V0 += 0x30u;
            mem.WriteU16((uint)((int)c.S0 + 0x6), (ushort)(c.V0 & 0xFFFF));
        }
        // The step halfword +0x2C is incremented whether or not the allocation succeeded.
        c.V0 = mem.ReadU16((uint)((int)c.S2 + 0x2C));
        c.V0 += 1u;
        mem.WriteU16((uint)((int)c.S2 + 0x2C), (ushort)(c.V0 & 0xFFFF));
        goto copyColors;
clearCounter:
        c.S1 = 0u;
// Byte +86 minus 75, wrapped to 8 bits, picks a 16-byte row of the table at 0x80180C38. Example:
// 0x4E gives row 3, 0x4F row 4 and 0x50 row 5, at 0x80180C68, 0x80180C78 and 0x80180C88.
copyColors:
        c.V0 = mem.ReadU8((uint)((int)c.S2 + 0x56));
        c.A2 = 0x80180000u;
        c.A2 += 0xC28;
        c.V1 = 0x80180000u;
        c.V1 += 0xC38;
        c.V0 -= 75u;
        c.V0 &= 0xFF;
        c.V0 <<= 4;
        c.A1 = c.V0 + c.V1;
        // Copies the first six halfwords of that row. The k-th goes to the base pointer at
        // 0x80073084 plus twice the k-th halfword of the list at 0x80180C28.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = mem.ReadU16((uint)((int)c.A1 + 0));
            c.A1 += 2u;
            c.V0 = mem.ReadU16((uint)((int)c.A2 + 0));
            c.S1 += 1u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32((uint)((int)c.V1 + 0x3084));
            c.V0 <<= 1;
            c.V0 += c.V1;
            mem.WriteU16((uint)((int)c.V0 + 0), (ushort)(c.A0 & 0xFFFF));
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.A2 += 2;
        }
        c.A2 += 2;
        // Restores RA and S0-S3 from SP+24..40 and pops 48 bytes.
        c.RA = mem.ReadU32((uint)((int)c.SP + 40));
        c.S3 = mem.ReadU32((uint)((int)c.SP + 36));
        c.S2 = mem.ReadU32((uint)((int)c.SP + 32));
        c.S1 = mem.ReadU32((uint)((int)c.SP + 28));
        c.S0 = mem.ReadU32((uint)((int)c.SP + 24));
        c.SP = (uint)((int)c.SP + 48);
    }
}
