/*
 * Runs one update of a per-entity state machine whose step is the halfword at offset 0x2C of the
 * entity passed in A0, which S1 holds for the whole call. Steps below 6 pick a handler through a
 * table of code addresses. The handlers set up the entity and a linked list of records found at a
 * stride of 52 bytes. They move the halfword at 0x84 by 32 per pass toward 2048, 3072 or 4096, and
 * write global words at offsets 12020 and 12028 from 2147942400. Most paths then join a common
 * tail: it places each record not marked by bit 8 of its +50 halfword from the 0x84 value, then
 * writes four halfwords into a grid addressed from the entity position, and bit 0x100 of the
 * halfword at 0x30 mirrors the whole behavior.
 */
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_bo6
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO6_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The cast needs m to be a PSMemory; every read and write below goes through it.
        var ps = (PSMemory)m;
        // Opens a 0x40-byte frame and saves S0 to S7, FP and RA in it; the matching restore at the
        // end puts them back before returning to the caller.
        c.SP -= 0x40;
        ps.WriteU32(c.SP + 0x1C, c.S1);
        // S1 holds the entity pointer for the whole method; field offsets such as 0x2C, 0x30, 0x64
        // or 0x84 below are relative to it.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x3C, c.RA);
        ps.WriteU32(c.SP + 0x38, c.FP);
        ps.WriteU32(c.SP + 0x34, c.S7);
        ps.WriteU32(c.SP + 0x30, c.S6);
        ps.WriteU32(c.SP + 0x2C, c.S5);
        ps.WriteU32(c.SP + 0x28, c.S4);
        ps.WriteU32(c.SP + 0x24, c.S3);
        ps.WriteU32(c.SP + 0x20, c.S2);
        ps.WriteU32(c.SP + 0x18, c.S0);
        // The step is compared unsigned against 6, so any value from 6 up skips every handler and
        // goes straight to the common tail.
        c.V1 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = (c.V1 < 6u) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D1FB8_entry;
        // Step times 4 indexes a table of word-sized code addresses; for example step 3 reads the
        // word 12 bytes past the table start.
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At + 25552);
        // Each known address maps to its handler inline; an address not listed is run through the
        // dispatcher and the method returns at once, without the common tail.
        switch (c.V0)
        {
            case 2149237648u: goto L_800D1E90_entry;
            case 2149238492u: goto L_800D2184_entry;
            case 2149239212u: goto L_800D2920_entry;
            case 2149238888u: goto L_800D230C_entry;
            case 2149239064u: goto L_800D2818_entry;
            case 2149239140u: goto L_800D26A0_entry;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        L_800D1E90_entry:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1000u;
        c.RA = 2149237664u;
        InitializeEntity_bo6(c, m);
        c.V0 = 7u;
        ps.WriteU16(c.S1 + 0x54, (ushort)c.V0);
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU16(c.V0 + 13308);
        c.V1 = ps.ReadU16(c.S1 + 0x30);
        ps.WriteU16(c.S1 + 0x14, (ushort)0u);
        c.V0 = c.V0 - 32u;
        ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);
        // Both branches below add 31 to the halfword at 0x6; only the 0x86 value differs, 4 when
        // bit 0x100 of 0x30 is clear and 0xFFFC, minus 4 as a 16-bit value, when it is set.
        c.V0 = ps.ReadU16(c.S1 + 0x6);
        c.V1 = c.V1 & 256u;
        c.V0 = c.V0 + 31u;
        if (c.V1 != 0u) goto L_800D1F30_entry;
        ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.V0 = 4u;
        goto L_800D1F38_entry;
        L_800D1F30_entry:
        ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.V0 = 4294967292u;
        L_800D1F38_entry:
        ps.WriteU16(c.S1 + 0x86, (ushort)c.V0);
        // The 0x86 offset is added to the halfword at 0x2 and the tail subtracts it again; for
        // example x 200 becomes 204, and with the bit clear the tail works from 204 minus 4 plus
        // 1, which is 201.
        c.V0 = ps.ReadU16(c.S1 + 0x2);
        c.V1 = ps.ReadU16(c.S1 + 0x86);
        c.A0 = 4u;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        // Calls the routine whose address is stored 14408 below 2147745792 with A0 4 and A1 3; the
        // result is sign-extended from 16 bits and becomes the record list index at 0x64.
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14408);
        c.A1 = 3u;
        c.RA = 2149237780u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        // On a result of -1 the index is still stored, DestroyEntity_bo6 is called on the entity
        // and the method leaves through the restore, skipping the tail.
        if (c.V0 != c.V1) goto L_800D1F88_entry;
        ps.WriteU32(c.S1 + 0x64, c.V0);
        c.A0 = c.S1;
        c.RA = 2149237808u;
        DestroyEntity_bo6(c, m);
        goto L_800D2EB0_entry;
        L_800D1F88_entry:
        ps.WriteU32(c.S1 + 0x64, c.V0);
        // T0 walks a source table 8 bytes per record, and A0 is later kept at T0 plus 7 so the
        // reads at A0 minus 6 through A0 cover bytes 1 to 7 of the same entry.
        c.T0 = 2149056512u;
        c.T0 = c.T0 + 2772u;
        c.S2 = 0u;
        c.V1 = ps.ReadU32(c.S1 + 0x64);
        c.A0 = ps.ReadU16(c.S1 + 0x6);
        // Index times 52 is built by shifts and adds: 2i plus i is 3i, shifted by 2 is 12i, plus i
        // is 13i, shifted again is 52i; index 2 gives offset 104 into the record array.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        // A3 and A2 are the 0x6 halfword minus 31 and plus 31; since 31 was just added to it, A3
        // equals its value before setup and A2 is 62 above that.
        c.A3 = c.A0 - 31u;
        // Bit 0x800000 of the word at 0x34 is set before any record is touched, even when the
        // record address comes out zero.
        c.V0 = ps.ReadU32(c.S1 + 0x34);
        c.V1 = 8388608u;
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S1 + 0x34, c.V0);
        // A zero record address skips the initialization loop; otherwise the loop follows the word
        // at offset 0 of each record until it reads zero.
        if (c.S0 == 0u) goto L_800D2008_entry;
        c.A2 = c.A0 + 31u;
        c.A1 = 127u;
        c.A0 = c.T0 + 7u;
        L_800D1FCC_loop:
        Interrupts.Poll(c, m);
        // Entry bytes 0 to 3 go to offsets 12, 24, 36 and 48, and bytes 4 to 7 to offsets 13, 25,
        // 37 and 49.
        c.V0 = ps.ReadU8(c.T0);
        ps.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = ps.ReadU8(c.A0 - 6u);
        ps.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = ps.ReadU8(c.A0 - 5u);
        ps.WriteU8(c.S0 + 36, (byte)c.V0);
        c.V0 = ps.ReadU8(c.A0 - 4u);
        ps.WriteU8(c.S0 + 48, (byte)c.V0);
        c.V0 = ps.ReadU8(c.A0 - 3u);
        ps.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = ps.ReadU8(c.A0 - 2u);
        ps.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = ps.ReadU8(c.A0 - 1u);
        ps.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V1 = ps.ReadU8(c.A0);
        c.V0 = 31u;
        ps.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 408u;
        ps.WriteU16(c.S0 + 14, (ushort)c.V0);
        ps.WriteU8(c.S0 + 49, (byte)c.V1);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU16(c.V0 + 13308);
        // Each record gets A3 at offsets 10 and 22 and A2 at 34 and 46, and offset 38 gets the
        // global halfword at 13308 minus 32, the same value as the entity's 0x24.
        ps.WriteU16(c.S0 + 22, (ushort)c.A3);
        ps.WriteU16(c.S0 + 10, (ushort)c.A3);
        ps.WriteU16(c.S0 + 46, (ushort)c.A2);
        ps.WriteU16(c.S0 + 34, (ushort)c.A2);
        c.V0 = c.V0 - 32u;
        if (c.S2 == 0u) goto L_800D1FD8_entry;
        ps.WriteU16(c.S0 + 38, (ushort)c.V0);
        goto L_800D1FE8_entry;
        L_800D1FD8_entry:
        ps.WriteU16(c.S0 + 38, (ushort)c.V0);
        ps.WriteU16(c.S0 + 22, (ushort)c.A3);
        ps.WriteU16(c.S0 + 10, (ushort)c.A3);
        ps.WriteU16(c.S0 + 46, (ushort)c.A2);
        ps.WriteU16(c.S0 + 34, (ushort)c.A2);
        L_800D1FE8_entry:
        c.V0 = 6u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 2u;
        ps.WriteU8(c.S0 + 5, (byte)c.A1);
        ps.WriteU8(c.S0 + 6, (byte)c.A1);
        ps.WriteU8(c.S0 + 4, (byte)c.A1);
        ps.WriteU8(c.S0 + 17, (byte)c.A1);
        ps.WriteU8(c.S0 + 18, (byte)c.A1);
        ps.WriteU8(c.S0 + 16, (byte)c.A1);
        ps.WriteU8(c.S0 + 29, (byte)c.A1);
        ps.WriteU8(c.S0 + 30, (byte)c.A1);
        ps.WriteU8(c.S0 + 28, (byte)c.A1);
        ps.WriteU8(c.S0 + 41, (byte)c.A1);
        ps.WriteU8(c.S0 + 42, (byte)c.A1);
        // Record 2 gets bit 8 when bit 0x100 of the entity is clear, and record 1 when it is set;
        // the tail's placement loop skips marked records.
        if (c.S2 == c.V0) goto L_800D2070_entry;
        ps.WriteU8(c.S0 + 40, (byte)c.A1);
        goto L_800D2094_entry;
        L_800D2070_entry:
        ps.WriteU8(c.S0 + 40, (byte)c.A1);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2094_entry;
        c.V0 = 1u;
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        L_800D2094_entry:
        c.V0 = 1u;
        if (c.S2 == c.V0) goto L_800D20B0_entry;
        // A0 and T0 both advance 8 on every path, so the next record reads the next 8-byte entry.
        c.A0 = c.A0 + 8u;
        goto L_800D20E4_entry;
        L_800D20B0_entry:
        c.A0 = c.A0 + 8u;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) goto L_800D20E4_entry;
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        L_800D20E4_entry:
        c.S2 = c.S2 + 1u;
        // Follows the link word; S2 counts records from 0 and is what the index checks above
        // compare with.
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 == 0u) goto L_800D2104_entry;
        c.T0 = c.T0 + 8u;
        goto L_800D1FCC_loop;
        L_800D2104_entry:
        c.T0 = c.T0 + 8u;
        L_800D2008_entry:
        c.A0 = c.S1;
        c.RA = 2149238240u;
        // When EntityIsNearPlayer_bo6 returns nonzero and bit 0x100 is clear, the routine at 14248
        // below 2147745792 is called with 1602, 96 and minus 6 and 0x84 becomes 4096; with the bit
        // set, A2 is 6 and 0x84 becomes 2048.
        EntityIsNearPlayer_bo6(c, m);
        if (c.V0 == 0u) goto L_800D2158_entry;
        c.V0 = 3072u;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2148_entry;
        c.A0 = 1602u;
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14248);
        c.A2 = 4294967290u;
        c.RA = 2149238292u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V1 = 4096u;
        c.V0 = c.V0 & 256u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V1);
        if (c.V0 == 0u) goto L_800D2140_entry;
        c.A0 = 1602u;
        goto L_800D2134_entry;
        L_800D2148_entry:
        c.A0 = 1602u;
        L_800D2134_entry:
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14248);
        c.A2 = 6u;
        c.RA = 2149238340u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2048u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        L_800D2140_entry:
        c.V0 = 4u;
        ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        c.V0 = 24u;
        ps.WriteU16(c.S1 + 0x56, (ushort)0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 13284, 0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12028, c.V0);
        goto L_800D27D8_entry;
        L_800D2158_entry:
        c.V0 = 3072u;
        c.V1 = ps.ReadU32(c.S1 + 0x64);
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.S2 = 0u;
        if (c.S0 == 0u) goto L_800D27D8_entry;
        c.V1 = 3u;
        L_800D2184_loop:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.S2 = c.S2 + 1u;
        c.V0 = c.V0 | 8u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        if (c.S2 == c.V1) goto L_800D27D8_entry;
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 != 0u) goto L_800D2184_loop;
        goto L_800D27D8_entry;
        L_800D2184_entry:
        c.S0 = 2147942400u;
        c.S0 = ps.ReadU16(c.S0 + 13292);
        c.RA = 2149238508u;
        GetSideToPlayer_bo6(c, m);
        if (c.S0 == c.V0) goto L_800D22A8_entry;
        // Otherwise the handler goes on only if the global halfword at 13316 is 1, or is 25 while
        // the word 13920 below 2147745792 is nonzero; any other value goes to the tail.
        c.V0 = 25u;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 13316);
        if (c.V1 != c.V0) goto L_800D21E4_entry;
        c.V0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 13920);
        if (c.V0 == 0u) goto L_800D21E4_entry;
        c.V0 = 1u;
        goto L_800D21E8_entry;
        L_800D21E4_entry:
        c.V0 = 1u;
        if (c.V1 != c.V0) goto L_800D27D8_entry;
        L_800D21E8_entry:
        c.A0 = c.S1;
        c.RA = 2149238572u;
        EntityIsNearPlayer_bo6(c, m);
        if (c.V0 == 0u) goto L_800D27D8_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D224C_entry;
        c.A0 = 1602u;
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14248);
        c.A2 = 4294967290u;
        c.RA = 2149238624u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        c.A0 = 1602u;
        if (c.V0 == 0u) goto L_800D2258_entry;
        goto L_800D225C_entry;
        L_800D224C_entry:
        c.A0 = 1602u;
        L_800D225C_entry:
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14248);
        c.A2 = 6u;
        c.RA = 2149238668u;
        Dispatcher.Call(c, m, c.V0);
        L_800D2258_entry:
        c.V0 = ps.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        c.S2 = 0u;
        if (c.S0 == 0u) goto L_800D2260_entry;
        c.A0 = 1u;
        c.V1 = 2u;
        L_800D2298_loop:
        Interrupts.Poll(c, m);
        if (c.S2 != c.A0) goto L_800D22C0_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D22C0_entry;
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        L_800D22C0_entry:
        if (c.S2 != c.V1) goto L_800D22E0_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) goto L_800D22E0_entry;
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        L_800D22E0_entry:
        if (c.S2 == 0u) goto L_800D22E8_entry;
        goto L_800D22F0_entry;
        L_800D22E8_entry:
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        L_800D22F0_entry:
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 == 0u) goto L_800D228C_entry;
        c.S2 = c.S2 + 1u;
        goto L_800D2298_loop;
        L_800D228C_entry:
        c.S2 = c.S2 + 1u;
        L_800D2260_entry:
        c.V0 = 2u;
        ps.WriteU16(c.S1 + 0x56, (ushort)0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12028, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1u;
        goto L_800D26D8_entry;
        L_800D22A8_entry:
        c.V0 = 25u;
        goto L_800D27D8_entry;
        L_800D230C_entry:
        c.V0 = 24u;
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12028, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2370_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 + 32u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        // The new value is sign-extended and capped at 4096; from 3072 it takes 32 passes to reach
        // it, and the step advances only on the pass that lands exactly on the limit.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 4096) ? 1u : 0u;
        if (c.V0 != 0u) goto L_800D2354_entry;
        c.V0 = 4096u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        L_800D2354_entry:
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x84);
        c.V0 = 4096u;
        if (c.V1 != c.V0) goto L_800D27D8_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1u;
        goto L_800D26D8_entry;
        L_800D2370_entry:
        c.V0 = ps.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 - 32u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A value of 2048 or less is pinned to 2048, mirroring the 4096 cap; coming down from 4096
        // takes 64 passes.
        c.V0 = ((int)c.V0 < 2049) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2394_entry;
        c.V0 = 2048u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        L_800D2394_entry:
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x84);
        c.V0 = 2048u;
        if (c.V1 != c.V0) goto L_800D27D8_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1u;
        goto L_800D26D8_entry;
        L_800D2818_entry:
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 12028);
        c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2EB0_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        // Otherwise 12020 gets 8192 when bit 0x100 is set or 32768 when clear, and 12028 becomes
        // 3; the step is not changed here.
        if (c.V0 == 0u) goto L_800D2840_entry;
        c.V0 = 8192u;
        goto L_800D2844_entry;
        L_800D2840_entry:
        c.V0 = 8192u;
        c.V0 = 32768u;
        L_800D2844_entry:
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12020, c.V0);
        c.V0 = 3u;
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12028, c.V0);
        goto L_800D27D8_entry;
        L_800D26A0_entry:
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) goto L_800D26C4_entry;
        c.V0 = 32768u;
        goto L_800D26C8_entry;
        L_800D26C4_entry:
        c.V0 = 32768u;
        c.V0 = 8192u;
        L_800D26C8_entry:
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12020, c.V0);
        c.V0 = 4u;
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12028, c.V0);
        c.A0 = c.S1;
        c.RA = 2149239192u;
        // The step advances only once EntityIsNearPlayer_bo6 returns zero; while the entity is
        // near, the same globals are rewritten each pass.
        EntityIsNearPlayer_bo6(c, m);
        if (c.V0 != 0u) goto L_800D27D8_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1u;
        L_800D26D8_entry:
        ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L_800D27D8_entry;
        L_800D2920_entry:
        c.V0 = 4u;
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12020, 0u);
        c.At = 2147942400u;
        ps.WriteU32(c.At + 12028, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2990_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 - 32u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Going down, anything at or below 3072 is pinned to 3072; going up, anything at or above
        // it is, so the value cannot pass 3072 from either side.
        c.V0 = ((int)c.V0 < 3073) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2994_entry;
        c.V0 = 3072u;
        goto L_800D298C_entry;
        L_800D2990_entry:
        c.V0 = ps.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 + 32u;
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 3072) ? 1u : 0u;
        if (c.V0 != 0u) goto L_800D2994_entry;
        c.V0 = 3072u;
        L_800D298C_entry:
        ps.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        L_800D2994_entry:
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x84);
        c.V0 = 3072u;
        if (c.V1 != c.V0) goto L_800D27D8_entry;
        // Once 0x84 is 3072, bit 8 is set on every record in the list, the routine at 14248 is
        // called with 1615, 96 and minus 6 or 6 by the 0x100 bit, and 0x56 becomes 1.
        c.V0 = ps.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u) goto L_800D2A0C_entry;
        L_800D29C8_loop:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8u;
        ps.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 == 0u) goto L_800D2A0C_entry;
        goto L_800D29C8_loop;
        L_800D2A0C_entry:
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2A48_entry;
        c.A0 = 1615u;
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14248);
        c.A2 = 4294967290u;
        c.RA = 2149239476u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        c.A0 = 1615u;
        if (c.V0 == 0u) goto L_800D2AA8_entry;
        goto L_800D2A50_entry;
        L_800D2A48_entry:
        c.A0 = 1615u;
        L_800D2A50_entry:
        c.A1 = 96u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14248);
        c.A2 = 6u;
        c.RA = 2149239520u;
        Dispatcher.Call(c, m, c.V0);
        L_800D2AA8_entry:
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        goto L_800D26D8_entry;
        L_800D27D8_entry:
        c.V1 = ps.ReadU16(c.S1 + 0x2C);
        goto L_800D27DC_entry;
        L_800D1FB8_entry:
        c.V0 = c.V1 << 2;
        L_800D27DC_entry:
        c.V0 = 1u;
        if (c.V1 == c.V0) goto L_800D2B08_entry;
        c.A0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14304);
        c.A1 = 32u;
        c.RA = 2149239568u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14300);
        c.A1 = 1u;
        c.RA = 2149239592u;
        Dispatcher.Call(c, m, c.V0);
        L_800D2B08_entry:
        c.A0 = ps.ReadU16(c.S1 + 0x2);
        c.V1 = ps.ReadU16(c.S1 + 0x86);
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2B30_entry;
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 + 1u;
        goto L_800D2B40_entry;
        L_800D2B30_entry:
        c.A0 = c.A0 - c.V1;
        c.S4 = c.A0 - 1u;
        L_800D2B40_entry:
        c.V0 = ps.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        c.V1 = ps.ReadU16(c.S1 + 0x84);
        c.S2 = 0u;
        if (c.S0 == 0u) goto L_800D2CEC_entry;
        // S3 is 0x84 sign-extended, FP is its low 10 bits divided by 16 (0 to 63), and S5 is FP
        // plus 63; for 3584, 512 divided by 16 gives FP 32 and S5 95, while 2048, 3072 and 4096
        // give FP 0.
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.T1 = ((int)c.S3 < 3585) ? 1u : 0u;
        // T1, whether S3 is below 3585, is kept in the frame slot at SP plus 0x10 and reread after
        // the cosine and sine calls inside the loop.
        ps.WriteU32(c.SP + 0x10, c.T1);
        c.V0 = c.V1 & 1023u;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63u;
        L_800D2BA4_loop:
        Interrupts.Poll(c, m);
        // A record with bit 8 set in its +50 halfword is skipped entirely and keeps the values it
        // had.
        c.V0 = ps.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 8u;
        if (c.V0 != 0u) goto L_800D2CE8_entry;
        c.V0 = ps.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto L_800D2CBC_entry;
        c.V0 = 4096u;
        // For record 0 with bit 0x100 clear, S7 is S4 plus the cosine result of S3 shifted right 8
        // and doubled; a result of 4096 gives 16, then 32, so S4 100 yields 132.
        if (c.S2 != 0u) goto L_800D2C2C_entry;
        c.A0 = c.S3;
        c.RA = 2149239772u;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        ps.WriteU16(c.S0 + 0x20, (ushort)c.S7);
        ps.WriteU16(c.S0 + 0x8, (ushort)c.S7);
        c.RA = 2149239804u;
        SoTN_main.rsin(c, m);
        // The sine result is shifted right 4, tripled and shifted right 7, about 3/2048 of it;
        // 4096 gives 256, 768, then 6, which is subtracted from the +0x8 value for +0x2C and
        // +0x14.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = ps.ReadU16(c.S0 + 0x8);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 - c.V1;
        ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        // From 3969 up that offset is replaced by plus 1, so near 4096 the two coordinates differ
        // by exactly one.
        c.V0 = ((int)c.S3 < 3969) ? 1u : 0u;
        if (c.V0 != 0u) goto L_800D2CA8_entry;
        c.V0 = ps.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        L_800D2CA8_entry:
        c.T1 = ps.ReadU32(c.SP + 0x10);
        c.V0 = 178u;
        if (c.T1 != 0u) goto L_800D2C94_entry;
        ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
        ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
        c.V0 = 182u;
        goto L_800D2D00_entry;
        L_800D2C94_entry:
        c.V0 = 177u;
        ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
        ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
        c.V0 = 183u;
        L_800D2D00_entry:
        ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
        c.V0 = 4096u;
        // At exactly 4096 the bytes 0x10 to 0x12 and 0x28 to 0x2A become 63; otherwise they get
        // 127 minus FP, so 3584 gives 95.
        if (c.S3 != c.V0) goto L_800D2A90_entry;
        c.V0 = 127u;
        c.V0 = 63u;
        goto L_800D2A98_entry;
        L_800D2C2C_entry:
        ps.WriteU16(c.S0 + 0x20, (ushort)c.S4);
        ps.WriteU16(c.S0 + 0x8, (ushort)c.S4);
        ps.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
        ps.WriteU16(c.S0 + 0x14, (ushort)c.S7);
        if (c.S3 == c.V0) goto L_800D2C60_entry;
        ps.WriteU8(c.S0 + 0x5, (byte)c.S6);
        ps.WriteU8(c.S0 + 0x6, (byte)c.S6);
        ps.WriteU8(c.S0 + 0x4, (byte)c.S6);
        ps.WriteU8(c.S0 + 0x1D, (byte)c.S6);
        ps.WriteU8(c.S0 + 0x1E, (byte)c.S6);
        ps.WriteU8(c.S0 + 0x1C, (byte)c.S6);
        goto L_800D2CE8_entry;
        L_800D2C60_entry:
        c.V0 = 63u;
        goto L_800D2A80_entry;
        L_800D2CBC_entry:
        c.V0 = c.S7 - 1u;
        if (c.S2 != 0u) goto L_800D2D60_entry;
        c.A0 = c.S3;
        c.RA = 2149240016u;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        ps.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
        ps.WriteU16(c.S0 + 0x14, (ushort)c.S7);
        c.RA = 2149240048u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = ps.ReadU16(c.S0 + 0x14);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        // Below 2176 that offset becomes minus 1, mirroring the 3969 rule for the other direction.
        c.V0 = ((int)c.S3 < 2176) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2D1C_entry;
        c.V0 = ps.ReadU16(c.S0 + 0x14);
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        L_800D2D1C_entry:
        c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2D3C_entry;
        c.V0 = 178u;
        ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
        ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
        c.V0 = 182u;
        ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
        L_800D2D3C_entry:
        c.V0 = ((int)c.S3 < 2561) ? 1u : 0u;
        if (c.V0 != 0u) goto L_800D2D58_entry;
        c.V0 = 177u;
        ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
        ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
        c.V0 = 183u;
        ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
        L_800D2D58_entry:
        c.V0 = 2048u;
        if (c.S3 != c.V0) goto L_800D2A88_entry;
        c.V0 = 127u;
        L_800D2A80_entry:
        ps.WriteU8(c.S0 + 0x5, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x6, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x4, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x1D, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x1C, (byte)c.V0);
        goto L_800D2CE8_entry;
        L_800D2A88_entry:
        c.V0 = 127u;
        ps.WriteU8(c.S0 + 0x5, (byte)c.S5);
        ps.WriteU8(c.S0 + 0x6, (byte)c.S5);
        ps.WriteU8(c.S0 + 0x4, (byte)c.S5);
        ps.WriteU8(c.S0 + 0x1D, (byte)c.S5);
        ps.WriteU8(c.S0 + 0x1E, (byte)c.S5);
        ps.WriteU8(c.S0 + 0x1C, (byte)c.S5);
        goto L_800D2CE8_entry;
        L_800D2D60_entry:
        ps.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = 2048u;
        ps.WriteU16(c.S0 + 0x2C, (ushort)c.S4);
        ps.WriteU16(c.S0 + 0x14, (ushort)c.S4);
        if (c.S3 == c.V0) goto L_800D2D80_entry;
        c.V0 = 63u;
        goto L_800D2A94_entry;
        L_800D2D80_entry:
        c.V0 = 63u;
        goto L_800D2A98_entry;
        L_800D2A90_entry:
        c.V0 = 127u;
        L_800D2A94_entry:
        c.V0 = c.V0 - c.FP;
        L_800D2A98_entry:
        ps.WriteU8(c.S0 + 0x11, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x12, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x10, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x29, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x2A, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x28, (byte)c.V0);
        L_800D2CE8_entry:
        c.S0 = ps.ReadU32(c.S0);
        if (c.S0 == 0u) goto L_800D2D10_entry;
        c.S2 = c.S2 + 1u;
        goto L_800D2BA4_loop;
        L_800D2D10_entry:
        c.S2 = c.S2 + 1u;
        L_800D2CEC_entry:
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x56);
        c.A0 = ps.ReadU8(c.S1 + 0x30);
        c.S2 = 0u;
        if (c.V0 == 0u) goto L_800D2DF0_entry;
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 1296u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        L_800D2D5C_loop:
        Interrupts.Poll(c, m);
        // Each pass takes the 0x6 halfword plus A1 plus the halfword at A3 plus 4, sign-extended
        // and divided by 16; A1 runs minus 24, minus 8, 8, 24, so with 0x6 at 100 and a zero
        // addend the rows are 4, 5, 6 and 7.
        c.V0 = ps.ReadU16(c.S1 + 0x6);
        c.V1 = ps.ReadU16(c.A3 + 0x4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = ps.ReadU32(c.A3 + 0x16);
        c.V0 = (uint)((int)c.V0 >> 20);
        // The row is multiplied by the word at A3 plus 0x16 as a signed 64-bit product, and only
        // the low word is used.
        long hiLo3 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)hiLo3;
        c.HI = (uint)(hiLo3 >> 32);
        c.A0 = ps.ReadU16(c.A2 + 0);
        c.A2 = c.A2 + 2u;
        c.S2 = c.S2 + 1u;
        c.S4 = ps.ReadU16(c.S1 + 0x2);
        // The column is the 0x2 halfword plus the halfword at A3, divided by 16; the address is
        // (row times the word times 16 plus column) times 2 past the base word at 12420, so row 4,
        // word 2 and column 3 give 262 bytes.
        c.V1 = ps.ReadU16(c.A3 + 0x0);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // Stores the next of four consecutive halfwords from the chosen entry, A2 advancing 2 per
        // pass; the loop always runs exactly four times.
        ps.WriteU16(c.V0, (ushort)c.A0);
        c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2D94_entry;
        c.A1 = c.A1 + 16u;
        goto L_800D2D5C_loop;
        L_800D2D94_entry:
        c.A1 = c.A1 + 16u;
        goto L_800D2EB0_entry;
        L_800D2DF0_entry:
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 1296u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        L_800D2E18_loop:
        Interrupts.Poll(c, m);
        // Same row, column and address computation as the loop above, with the source read 8 bytes
        // further into the entry.
        c.V0 = ps.ReadU16(c.S1 + 0x6);
        c.V1 = ps.ReadU16(c.A3 + 0x4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = ps.ReadU32(c.A3 + 0x16);
        c.V0 = (uint)((int)c.V0 >> 20);
        long hiLo4 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)hiLo4;
        c.HI = (uint)(hiLo4 >> 32);
        c.A0 = ps.ReadU16(c.A2 + 8);
        c.A2 = c.A2 + 2u;
        c.S2 = c.S2 + 1u;
        c.S4 = ps.ReadU16(c.S1 + 0x2);
        c.V1 = ps.ReadU16(c.A3 + 0x0);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.V0, (ushort)c.A0);
        c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
        if (c.V0 == 0u) goto L_800D2EAC_entry;
        c.A1 = c.A1 + 16u;
        goto L_800D2E18_loop;
        L_800D2EAC_entry:
        c.A1 = c.A1 + 16u;
        L_800D2EB0_entry:
        c.RA = ps.ReadU32(c.SP + 0x3C);
        c.FP = ps.ReadU32(c.SP + 0x38);
        c.S7 = ps.ReadU32(c.SP + 0x34);
        c.S6 = ps.ReadU32(c.SP + 0x30);
        c.S5 = ps.ReadU32(c.SP + 0x2C);
        c.S4 = ps.ReadU32(c.SP + 0x28);
        c.S3 = ps.ReadU32(c.SP + 0x24);
        c.S2 = ps.ReadU32(c.SP + 0x20);
        c.S1 = ps.ReadU32(c.SP + 0x1C);
        c.S0 = ps.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
        return;
    }
}
