/*
 * Runs one update of an entity whose address comes in A0, using the emulated CPU context c and
 * memory m. The halfword at +44 is the step number. The low 15 bits of +48 are an index. The
 * step's handler is found by reading a code address from a table in emulated memory and jumping to
 * the label with that address. The first group of handlers claims a slot in a 31-entry halfword
 * table and gets a linked list of 52-byte records through a function pointer. They clear an image
 * area, render byte strings into a work buffer with BlitChar_chi, upload it with LoadTPage, then
 * move and fade the records over counted calls until DestroyEntity_chi. A shared tail ages small
 * quads spawned from free records, and for steps 0 and 1 calls BlinkItem_chi and spawns a new
 * quad. A second group of handlers reads the entity through S0 and follows the same allocate,
 * clear, render, upload and animate order, sized by a two-byte header.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static unsafe partial class SoTN_chi
{
    /// <summary>
    /// Entry contract: A0 holds the entity address. The registers saved below are reloaded from the
    /// frame on the labelled return paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_chi(CpuContext c, IMemory m)
    {
        // The cast needs the concrete PSMemory type; any other IMemory implementation throws
        // InvalidCastException here.
        PSMemory mem = (PSMemory)m;
        // Opens an 80-byte frame on the emulated stack. Saved registers sit at +48..+72, a
        // four-halfword rectangle at +32..+38 and a halfword at +40 that BlitChar_chi updates.
        // Outgoing stack arguments go at +16..+24.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 52u, c.S1);
        // S1 holds the entity address for the first handler group. Its previous value was stored
        // just before, so the epilogue can put it back.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S5);
        mem.WriteU32(c.SP + 64u, c.S4);
        mem.WriteU32(c.SP + 60u, c.S3);
        mem.WriteU32(c.SP + 56u, c.S2);
        mem.WriteU32(c.SP + 48u, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        // Step 0 goes straight to the table lookup. For steps 1 to 4, a nonzero byte at +72
        // rewrites the step to 5 and stores it back. Example: step 3 with that byte set is read
        // back from +44 as 5 and dispatches as step 5. Steps 5 to 9 dispatch unchanged.
        if (c.V1 == 0u) { c.S4 = (uint)(c.V0 & 32767); goto _AfterBranch_1; }
        c.S4 = (uint)(c.V0 & 32767);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = (uint)(c.V1 < 10u ? 1 : 0); goto _AfterBranch_0; }
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
        c.V0 = mem.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u) { c.V0 = 5u; goto _AfterBranch_1; }
        c.V0 = 5u;
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 44u);
        _AfterBranch_1:
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
        _AfterBranch_0:
        if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L_801A481C; }
        c.V0 = c.V1 << 2;
        // The handler address is the word at 0x801A0000 + step*4 - 19900, so neighbouring steps
        // read words 4 bytes apart. Each value listed in the switch jumps to the label with the
        // same hex name. Any other value is called through Dispatcher.Call, and this method
        // returns at once after it.
        c.At = 2149187584u; // lui $at, 0x801A
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 19900u);
        uint target = c.V0;
        switch (target)
        {
            case 2149203932u: goto L_801A3FDC;
            case 2149204396u: goto L_801A41AC;
            case 2149204492u: goto L_801A420C;
            case 2149204940u: goto L_801A43CC;
            case 2149205140u: goto L_801A4494;
            case 2149205316u: goto L_801A4544;
            case 2149205692u: goto L_801A46BC;
            case 2149206044u: goto L_801A481C;
            case 2149206936u: goto L_801A4B98;
            case 2149207164u: goto L_801A4C7C;
            case 2149207640u: goto L_801A4E58;
            case 2149207856u: goto L_801A4F30;
            case 2149208116u: goto L_801A5034;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        // L_801A3FDC: a byte from a table at a fixed address, indexed by the 15-bit index, is
        // tested. If its bit 0 is set, the entity is destroyed immediately instead of being set
        // up.
        L_801A3FDC:
        c.V0 = c.S4 & 65535u;
        c.At = 2148073472u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) { goto _AfterBranch_24; }
        c.A0 = 2149056512u; // lui $a0, 0x8018
        c.A0 = c.A0 + 1564u; // addiu $a0, $a0, 1564
        c.S0 = 0u;
        // Each call here first loads RA with a fixed return address. RA itself was saved at +72
        // and is reloaded on the return paths.
        c.RA = 2149203980u;
        InitializeEntity_chi(c, m);
        c.S5 = 2149253120u; // lui $s5, 0x801B
        c.S5 = c.S5 - 3096u; // addiu $s5, $s5, -3096
        c.V0 = c.S0 << 16;
        // Linear search of the halfword table at S5 for the first zero among entries 0..30. The
        // <<16 then >>15 pair turns the 16-bit index into a signed byte offset, so index 5 reads
        // offset 10. If all 31 entries are nonzero, S0 ends at 31. Interrupts.Poll runs once at
        // the head of every loop body in this method.
        _Loop_0:
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = mem.ReadU16(c.V0);
        if (c.V0 == 0u) { c.V0 = c.S0 + 1u; goto _AfterBranch_2; }
        c.V0 = c.S0 + 1u;
        c.S0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = c.S0 << 16; goto _AfterBranch_2; }
        c.V0 = c.S0 << 16;
        goto _Loop_0;
        _AfterBranch_2:
        c.V0 = c.S0 << 16;
        // With no free entry (S3 = 31), or when the allocator below returns -1, the step is set to
        // 0 and the method returns through the full epilogue.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        c.A0 = 4u;
        if (c.V0 == 0u) { goto _AfterBranch_3; }
        // Calls the function pointer stored at a fixed address with A0 = 4 and A1 = 7. The result
        // is sign-extended from 16 bits into S2 and used as a record index, with -1 meaning none.
        c.V0 = mem.ReadU32(2147745792u - 14408u);
        c.A1 = 7u;
        c.RA = 2149204080u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        c.V1 = 8388608u;
        if (c.S2 != c.V0) { goto _AfterBranch_4; }
        _AfterBranch_3:
        mem.WriteU16(c.S1 + 44u, (ushort)0);
        goto _AfterBranch_32;
        _AfterBranch_4:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        mem.WriteU32(c.S1 + 100u, c.S2);
        mem.WriteU16(c.S1 + 140u, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16u;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // Reads the halfwords at +8 and +10 of entry S4 in a 16-byte-per-entry table, whose base
        // is itself read from a fixed address. Passes them with the slot number in A2 to another
        // function pointer.
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8u);
        c.A1 = mem.ReadU16(c.V0 + 10u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 2149204188u;
        Dispatcher.Call(c, m, c.V0);
        // Record address = 0x80080000 + 28652 + index*52, computed as ((index*3)*4 + index)*4;
        // index 3 gives 156. Each record starts with a 32-bit link to the next record, and zero
        // ends the list.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // 0x80080000
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.A3 = 0u;
        if (c.A2 == 0u) { goto _AfterBranch_7; }
        // Byte values derived from the slot: bits 0..2 pick a multiple of 16, and bits 3..4,
        // shifted left once, pick another. Slot 10 gives T0 33, A1 47, A0 145 and V1 159. The
        // head's byte pairs become (+12,+13) = (33,145), (+24,+25) = (47,145), (+36,+37) =
        // (33,159) and (+48,+49) = (47,159). +14 gets 464 + slot.
        c.T3 = 8u;
        c.T2 = 26u;
        c.T1 = c.S0 + 464u;
        c.V1 = c.S0;
        c.V0 = c.V1 & 7u;
        c.V0 = c.V0 << 4;
        c.T0 = c.V0 | 1u;
        c.A1 = c.V0 | 15u;
        c.V1 = c.V1 & 24u;
        c.V1 = c.V1 << 1;
        c.A0 = c.V1 | 129u;
        c.V1 = c.V1 | 143u;
        // The head record (A3 = 0) gets the slot bytes, 26 at +26 and 6 at +50. Every later record
        // only gets 8 at +50. All records get 126 at +38. The walk ends at the first zero link.
        _Loop_1:
        Interrupts.Poll(c, m);
        c.V0 = 6u;
        if (c.A3 == 0u) { goto _AfterBranch_5; }
        mem.WriteU16(c.A2 + 50u, (ushort)c.T3);
        goto _AfterBranch_6;
        _AfterBranch_5:
        mem.WriteU16(c.A2 + 26u, (ushort)c.T2);
        mem.WriteU16(c.A2 + 14u, (ushort)c.T1);
        mem.WriteU8(c.A2 + 36u, (byte)c.T0);
        mem.WriteU8(c.A2 + 12u, (byte)c.T0);
        mem.WriteU8(c.A2 + 48u, (byte)c.A1);
        mem.WriteU8(c.A2 + 24u, (byte)c.A1);
        mem.WriteU8(c.A2 + 25u, (byte)c.A0);
        mem.WriteU8(c.A2 + 13u, (byte)c.A0);
        mem.WriteU8(c.A2 + 49u, (byte)c.V1);
        mem.WriteU8(c.A2 + 37u, (byte)c.V1);
        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
        _AfterBranch_6:
        c.V0 = 126u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.A2 = mem.ReadU32(c.A2);
        if (c.A2 == 0u) { c.A3 = c.A3 + 1u; goto _AfterBranch_7; }
        c.A3 = c.A3 + 1u;
        goto _Loop_1;
        _AfterBranch_7:
        c.V0 = 4294934528u;
        mem.WriteU16(c.S1 + 4u, (ushort)c.V0);
        c.V0 = 16384u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V0);
        c.V0 = 4294966784u;
        mem.WriteU32(c.S1 + 148u, c.V0);
        goto L_801A481C;
        // L_801A41AC: each call adds the velocity at +148 to the word at +12 and counts +144 down.
        // At zero the counter returns to 64 and the velocity flips sign. Starting from 16384 with
        // -512, +12 reaches -16384 after 64 calls, then climbs back over the next 64.
        L_801A41AC:
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.V1 = mem.ReadU16(c.S1 + 144u);
        c.A0 = mem.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
        c.V1 = c.V1 & 65535u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        if (c.V1 != 0u) { goto _AfterBranch_8; }
        c.V0 = mem.ReadU32(c.S1 + 148u);
        c.V1 = 64u;
        mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.S1 + 148u, c.V0);
        _AfterBranch_8:
        c.RA = 2149204460u;
        MoveEntity_chi(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
        c.V1 = 16u;
        c.V0 = c.V0 << 1;
        c.At = 2149253120u; // lui $at, 0x801B
        c.At = c.At + c.V0;
        mem.WriteU16(c.At - 3096u, (ushort)c.V1);
        goto L_801A481C;
        // L_801A420C: calls a function pointer with the index in A0 and 8192 in A1, then works
        // with A1 = 0 on both paths below.
        L_801A420C:
        c.S0 = c.S4 & 65535u;
        c.A0 = c.S0;
        c.V0 = mem.ReadU32(2147745792u - 14264u);
        c.A1 = 8192u;
        c.RA = 2149204520u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
        c.A0 = c.SP + 32u;
        if (c.V0 != 0u) { goto _AfterBranch_9; }
        c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
        c.A1 = 0u;
        if (c.V0 == 0u) { goto _AfterBranch_10; }
        c.At = 2148073472u;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU8(c.At + 31076u);
        c.V0 = c.V0 ^ 2u;
        c.At = 2148073472u;
        c.At = c.At + c.S0;
        mem.WriteU8(c.At + 31076u, (byte)(c.V0 & 0xFF));
        _AfterBranch_9:
        c.A1 = 0u;
        _AfterBranch_10:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets flag 0x10000 at +52. Then calls ClearImage with A0 pointing at the halfwords 0,
        // 256, 64, 16 stored at SP+32..+38, and zeros in A1..A3.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 65536u;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 256u;
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU16(c.SP + 32u, (ushort)0);
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149204636u;
        SoTN_main.ClearImage(c, m);
        // Fills three records from the head. The head gets 6 at byte +7, fixed halfwords and
        // bytes, and 8 at +50. Records 1 and 2 get 3 at +7, all four 12-byte-spaced halfword pairs
        // set to (128,167), the twelve bytes of those groups zeroed, and 17 at +50. Record 1 then
        // sets bytes +6/+18/+30/+42 to 128; record 2 sets +5/+17/+29/+41.
        c.A3 = 0u;
        c.T0 = 16u;
        c.A0 = 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = 167u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // 0x80080000
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        _Loop_2:
        Interrupts.Poll(c, m);
        c.V0 = 3u;
        if (c.A3 != 0u) { goto _AfterBranch_11; }
        c.V0 = 6u;
        mem.WriteU8(c.A2 + 7u, (byte)(c.V0 & 0xFF));
        c.V0 = 160u;
        mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
        c.V0 = 240u;
        mem.WriteU8(c.A2 + 24u, (byte)c.V0);
        c.V0 = 417u;
        mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 510u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU16(c.A2 + 26u, (ushort)c.T0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
        mem.WriteU8(c.A2 + 12u, (byte)0);
        mem.WriteU8(c.A2 + 13u, (byte)0);
        mem.WriteU8(c.A2 + 25u, (byte)c.T0);
        goto _AfterBranch_14;
        _AfterBranch_11:
        mem.WriteU8(c.A2 + 7u, (byte)c.V0);
        c.V0 = 1u;
        mem.WriteU16(c.A2 + 44u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
        mem.WriteU16(c.A2 + 22u, (ushort)c.A1);
        mem.WriteU16(c.A2 + 10u, (ushort)c.A1);
        mem.WriteU8(c.A2 + 40u, (byte)0);
        mem.WriteU8(c.A2 + 28u, (byte)0);
        mem.WriteU8(c.A2 + 16u, (byte)0);
        mem.WriteU8(c.A2 + 4u, (byte)0);
        mem.WriteU8(c.A2 + 41u, (byte)0);
        mem.WriteU8(c.A2 + 29u, (byte)0);
        mem.WriteU8(c.A2 + 17u, (byte)0);
        mem.WriteU8(c.A2 + 5u, (byte)0);
        mem.WriteU8(c.A2 + 42u, (byte)0);
        mem.WriteU8(c.A2 + 30u, (byte)0);
        mem.WriteU8(c.A2 + 18u, (byte)0);
        mem.WriteU8(c.A2 + 6u, (byte)0);
        if (c.A3 != c.V0) { goto _AfterBranch_12; }
        mem.WriteU8(c.A2 + 42u, (byte)c.A0);
        mem.WriteU8(c.A2 + 30u, (byte)c.A0);
        mem.WriteU8(c.A2 + 18u, (byte)c.A0);
        mem.WriteU8(c.A2 + 6u, (byte)c.A0);
        goto _AfterBranch_13;
        _AfterBranch_12:
        mem.WriteU8(c.A2 + 41u, (byte)c.A0);
        mem.WriteU8(c.A2 + 29u, (byte)c.A0);
        mem.WriteU8(c.A2 + 17u, (byte)c.A0);
        mem.WriteU8(c.A2 + 5u, (byte)c.A0);
        _AfterBranch_13:
        c.V0 = 509u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 17u;
        _AfterBranch_14:
        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        if (c.V0 != 0u) { goto _Loop_2; }
        // After the third record the step goes up by one through the store at _AfterBranch_23,
        // which the counted steps below also use.
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto _AfterBranch_23;
        // L_801A43CC: zeroes 3072 bytes of a work buffer at 0x80080000 - 4124. A3 counts from 3071
        // down to -1, giving 3072 single-byte writes.
        L_801A43CC:
        c.S0 = 0u;
        c.S3 = 2148007936u; // lui $s3, 0x8008
        c.S3 = c.S3 - 4124u; // addiu $s3, $s3, -4124
        c.V0 = c.S3;
        c.A0 = 2149056512u; // lui $a0, 0x8018
        c.A0 = mem.ReadU32(c.A0 + 4884u);
        c.A3 = 3071u;
        mem.WriteU16(c.SP + 40u, (ushort)0);
        _Loop_3:
        Interrupts.Poll(c, m);
        mem.WriteU8(c.V0, (byte)0);
        c.A3 = c.A3 - 1u;
        if ((int)c.A3 < 0) { c.V0 = c.V0 + 1u; goto _AfterBranch_15; }
        c.V0 = c.V0 + 1u;
        goto _Loop_3;
        _AfterBranch_15:
        mem.WriteU16(c.SP + 40u, (ushort)0);
        c.S2 = c.S4 << 4;
        // Feeds a byte string to BlitChar_chi (buffer in A2, 192 in A3, SP+40 in A1); its V0
        // result becomes the next read address. At the first zero byte it switches to the string
        // addressed by the first word of table entry S4 (S2 = index*16). At the second zero it
        // stops. The first string's address came from a word at a fixed address.
        _Loop_4:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        c.A1 = c.SP + 40u;
        if (c.V0 != 0u) { goto _AfterBranch_16; }
        if (c.S0 != 0u) { c.S0 = 1u; goto _AfterBranch_17; }
        c.S0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14256u);
        c.V0 = c.S2 + c.V0;
        c.A0 = mem.ReadU32(c.V0);
        goto _Loop_4;
        _AfterBranch_16:
        c.A2 = c.S3;
        c.A3 = 192u;
        c.RA = 2149205060u;
        BlitChar_chi(c, m);
        c.A0 = c.V0;
        goto _Loop_4;
        // Uploads the buffer through LoadTPage with A1..A3 = 0 and stack arguments 256, 384 and
        // 16. Then resets the counter at +124, copies the SP+40 halfword into +126 and advances
        // the step.
        _AfterBranch_17:
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 384u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 16u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149205112u;
        SoTN_main.LoadTPage(c, m);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, (ushort)0);
        c.V1 = mem.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 126u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_801A481C;
        // L_801A4494: starts at the record after the head (the head's link word) and adjusts two
        // records per call. The first record: +22 -4, +46 +2, +32 -3, +44 +3. The second: +22 -2,
        // +46 +4, +8 -3, +20 +3. Both copy +22 to +10 and +46 to +34.
        L_801A4494:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u; // lui $at, 0x8008
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652u);
        _Loop_5:
        Interrupts.Poll(c, m);
        if (c.A3 != 0u) { goto _AfterBranch_18; }
        c.A0 = mem.ReadU16(c.A2 + 22u);
        c.A1 = mem.ReadU16(c.A2 + 46u);
        c.V0 = mem.ReadU16(c.A2 + 32u);
        c.V1 = mem.ReadU16(c.A2 + 44u);
        c.A0 = c.A0 - 4u;
        c.A1 = c.A1 + 2u;
        c.V0 = c.V0 - 3u;
        c.V1 = c.V1 + 3u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
        goto _AfterBranch_19;
        _AfterBranch_18:
        c.A0 = mem.ReadU16(c.A2 + 22u);
        c.A1 = mem.ReadU16(c.A2 + 46u);
        c.V0 = mem.ReadU16(c.A2 + 8u);
        c.V1 = mem.ReadU16(c.A2 + 20u);
        c.A0 = c.A0 - 2u;
        c.A1 = c.A1 + 4u;
        c.V0 = c.V0 - 3u;
        c.V1 = c.V1 + 3u;
        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
        _AfterBranch_19:
        mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        if (c.V0 != 0u) { goto _Loop_5; }
        goto _AfterBranch_22;
        // L_801A4544 uses the counter n at +124: T1 = 128 - 12(n+1) and T0 = 128 + 12(n+1). A0
        // comes from 120n through the multiply-high sequence. For n = 1 this gives T1 104, T0 152
        // and A0 17; for n = 0, A0 is 0.
        L_801A4544:
        c.A3 = 0u;
        c.A2 = 2454257664u; // lui $a2, 0x9249
        c.A1 = mem.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 9363u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long t = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)t;
        c.HI = (uint)(t >> 32);
        c.V0 = 128u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u; // lui $at, 0x8008
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        // Three records after the head are placed. The first uses halfword tables at
        // 0x80180000+4904 and +4888, indexed by n, for its y pairs (each plus 167). The others use
        // the tables at +4920 and +4936. One byte per record drops by 16 per call, so a byte
        // starting at 128 reaches 0 over the 8 calls.
        _Loop_6:
        Interrupts.Poll(c, m);
        c.V0 = c.A0 + 104u;
        if (c.A3 != 0u) { goto _AfterBranch_20; }
        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
        c.V0 = 152u;
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.A2 + 20u, (ushort)c.T1);
        mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
        c.At = 2149056512u; // lui $at, 0x8018
        c.At = c.At + c.A1;
        c.V0 = mem.ReadU16(c.At + 4904u);
        c.V0 = c.V0 + 167u;
        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.A2 + 42u);
        c.At = 2149056512u; // lui $at, 0x8018
        c.At = c.At + c.A1;
        c.V1 = mem.ReadU16(c.At + 4888u);
        c.V0 = c.V0 - 16u;
        c.V1 = c.V1 + 167u;
        mem.WriteU8(c.A2 + 42u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 30u, (byte)(c.V0 & 0xFF));
        goto _AfterBranch_21;
        _AfterBranch_20:
        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V0 = 152u;
        c.V0 = c.V0 - c.A0;
        mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.T1);
        mem.WriteU16(c.A2 + 32u, (ushort)c.T0);
        c.At = 2149056512u; // lui $at, 0x8018
        c.At = c.At + c.A1;
        c.V0 = mem.ReadU16(c.At + 4920u);
        c.V0 = c.V0 + 167u;
        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.A2 + 17u);
        c.At = 2149056512u; // lui $at, 0x8018
        c.At = c.At + c.A1;
        c.V1 = mem.ReadU16(c.At + 4936u);
        c.V0 = c.V0 - 16u;
        c.V1 = c.V1 + 167u;
        mem.WriteU8(c.A2 + 17u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 5u, (byte)(c.V0 & 0xFF));
        _AfterBranch_21:
        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 + 1u;
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        if (c.V0 != 0u) { goto _Loop_6; }
        // Shared frame counter: +124 goes up by one per call. When it reaches 8 it goes back to 0
        // and the step advances; otherwise the tail runs.
        _AfterBranch_22:
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != c.V1) { goto L_801A481C; }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU16(c.S1 + 124u, (ushort)0);
        c.V0 = c.V0 + 1u;
        _AfterBranch_23:
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L_801A481C;
        // L_801A46BC: clears +50 of the head record and sets its +8 to 128 minus the halfword at
        // +126. Counts +124 up; from 0, the call where it reaches 97 destroys the entity instead
        // of running the tail.
        L_801A46BC:
        c.V1 = mem.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // 0x80080000
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 126u);
        c.V0 = 128u;
        mem.WriteU16(c.A2 + 50u, (ushort)0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124u);
        c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
        if (c.V0 != 0u) { goto L_801A481C; }
        // Shared destroy path: DestroyEntity_chi gets the entity in A0, then the full epilogue
        // runs.
        _AfterBranch_24:
        c.A0 = c.S1;
        c.RA = 2149205796u;
        DestroyEntity_chi(c, m);
        goto _AfterBranch_32;
        // Reached from the spawn search with A2 at a record whose +50 was 8, and turns it into a
        // 12-by-12 quad. The centre is the halfwords at +2 and +6 plus offsets from two 8-entry
        // halfword tables, indexed by (+130 & 7). With +2 = 100 and an offset of 3, the x pair is
        // 97 and 109. Twelve bytes are set to 128, the age byte +19 to 0 and +50 to 55.
        _AfterBranch_25:
        Interrupts.Poll(c, m);
        c.V0 = 26u;
        mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 433u;
        mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU8(c.A2 + 48u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 24u, (byte)(c.V0 & 0xFF));
        c.V0 = 80u;
        mem.WriteU8(c.A2 + 25u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 13u, (byte)(c.V0 & 0xFF));
        c.V0 = 96u;
        mem.WriteU8(c.A2 + 36u, (byte)0);
        mem.WriteU8(c.A2 + 12u, (byte)0);
        mem.WriteU8(c.A2 + 49u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 37u, (byte)(c.V0 & 0xFF));
        c.V1 = mem.ReadU16(c.S1 + 130u);
        c.S0 = mem.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u; // lui $at, 0x8018
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 4952u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.S0 = mem.ReadU16(c.S1 + 6u);
        c.At = 2149056512u; // lui $at, 0x8018
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 4968u);
        c.V0 = 128u;
        mem.WriteU8(c.A2 + 40u, (byte)c.V0);
        mem.WriteU8(c.A2 + 28u, (byte)c.V0);
        mem.WriteU8(c.A2 + 16u, (byte)c.V0);
        mem.WriteU8(c.A2 + 4u, (byte)c.V0);
        mem.WriteU8(c.A2 + 41u, (byte)c.V0);
        mem.WriteU8(c.A2 + 29u, (byte)c.V0);
        mem.WriteU8(c.A2 + 17u, (byte)c.V0);
        mem.WriteU8(c.A2 + 5u, (byte)c.V0);
        mem.WriteU8(c.A2 + 42u, (byte)c.V0);
        mem.WriteU8(c.A2 + 30u, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
        mem.WriteU8(c.A2 + 18u, (byte)c.V0);
        mem.WriteU8(c.A2 + 6u, (byte)c.V0);
        c.V0 = 127u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 55u;
        mem.WriteU8(c.A2 + 19u, (byte)0);
        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
        goto _AfterBranch_26;
        // L_801A481C, the shared tail: only for steps 0 and 1 (+44 < 2) it calls BlinkItem_chi
        // with a halfword read from a fixed address. Then it follows three links from the head to
        // reach the fourth record.
        L_801A481C:
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u) { goto _AfterBranch_28; }
        c.A1 = 2147745792u;
        c.A1 = mem.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 2149206080u;
        BlinkItem_chi(c, m);
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u; // 0x80080000
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        _Loop_7:
        Interrupts.Poll(c, m);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 - 1u;
        if ((int)c.A3 >= 0) { goto _Loop_7; }
        // Spawn timer at +128: while it is nonzero it is only decremented. At zero, up to four
        // records from the fourth on are checked for +50 = 8, and the first match is set up.
        // Either way the timer goes back to 4 and +130 advances. Over consecutive calls this gives
        // one spawn attempt per five calls.
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.A3 = 0u;
        if (c.V0 != 0u) { goto _AfterBranch_27; }
        c.V1 = 8u;
        _Loop_8:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A2 + 50u);
        if (c.V0 == c.V1) { c.A3 = c.A3 + 1u; goto _AfterBranch_25; }
        c.A3 = c.A3 + 1u;
        c.A2 = mem.ReadU32(c.A2);
        c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        if (c.V0 != 0u) { goto _Loop_8; }
        _AfterBranch_26:
        c.V0 = mem.ReadU16(c.S1 + 130u);
        c.V1 = 4u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
        goto _AfterBranch_28;
        _AfterBranch_27:
        c.V0 = mem.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // Every path reaching the tail ages each record from the fourth to the end of the list
        // whose +50 is not 8. The three bytes at +40..+42 each drop by 6 and are copied into the
        // other three 12-byte groups. When the age byte reaches 17, +50 returns to 8, freeing the
        // record; a byte starting at 128 ends at 26.
        _AfterBranch_28:
        c.V0 = mem.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u; // 0x80080000
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        _Loop_9:
        Interrupts.Poll(c, m);
        c.A2 = mem.ReadU32(c.A2);
        c.A3 = c.A3 - 1u;
        if ((int)c.A3 >= 0) { goto _Loop_9; }
        c.A3 = 8u;
        // If the fourth link is zero there is nothing to age, and the epilogue runs directly.
        if (c.A2 == 0u) { goto _AfterBranch_32; }
        _Loop_10:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A2 + 50u);
        if (c.V0 == c.A3) { goto _AfterBranch_31; }
        c.V0 = mem.ReadU8(c.A2 + 19u);
        c.V0 = c.V0 & 3u;
        // The age byte at +19 is tested before it is incremented, so ages 0, 4, 8, 12 and 16 take
        // the first edge adjustment and the others take the second.
        if (c.V0 != 0u) { goto _AfterBranch_29; }
        // First adjustment: +46 (copied to +34) drops by 2. +8 takes the old +32 while +32 gains
        // 1. +20 takes the old +44 while +44 loses 1.
        c.V0 = mem.ReadU16(c.A2 + 46u);
        c.V1 = mem.ReadU16(c.A2 + 32u);
        c.A0 = mem.ReadU16(c.A2 + 44u);
        c.V0 = c.V0 - 2u;
        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
        c.V0 = c.V1 + 1u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
        c.V0 = c.A0 - 1u;
        mem.WriteU16(c.A2 + 8u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
        goto _AfterBranch_30;
        _AfterBranch_29:
        c.V1 = mem.ReadU16(c.A2 + 22u);
        c.A0 = mem.ReadU16(c.A2 + 46u);
        c.V0 = c.V1 - 1u;
        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
        c.V0 = c.A0 - 1u;
        mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 34u, (ushort)c.A0);
        _AfterBranch_30:
        c.V1 = mem.ReadU8(c.A2 + 40u);
        c.A0 = mem.ReadU8(c.A2 + 41u);
        c.V0 = mem.ReadU8(c.A2 + 19u);
        c.V1 = c.V1 - 6u;
        c.V0 = c.V0 + 1u;
        mem.WriteU8(c.A2 + 19u, (byte)(c.V0 & 0xFF));
        c.V0 = mem.ReadU8(c.A2 + 42u);
        c.A1 = mem.ReadU8(c.A2 + 19u);
        c.A0 = c.A0 - 6u;
        mem.WriteU8(c.A2 + 40u, (byte)(c.V1 & 0xFF));
        mem.WriteU8(c.A2 + 28u, (byte)(c.V1 & 0xFF));
        mem.WriteU8(c.A2 + 16u, (byte)(c.V1 & 0xFF));
        mem.WriteU8(c.A2 + 4u, (byte)(c.V1 & 0xFF));
        mem.WriteU8(c.A2 + 41u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A2 + 29u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A2 + 17u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A2 + 5u, (byte)(c.A0 & 0xFF));
        c.V0 = c.V0 - 6u;
        c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
        mem.WriteU8(c.A2 + 42u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 30u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 18u, (byte)(c.V0 & 0xFF));
        mem.WriteU8(c.A2 + 6u, (byte)(c.V0 & 0xFF));
        if (c.A1 != 0u) { goto _AfterBranch_31; }
        mem.WriteU16(c.A2 + 50u, (ushort)c.A3);
        _AfterBranch_31:
        c.A2 = mem.ReadU32(c.A2);
        if (c.A2 != 0u) { goto _Loop_10; }
        // Epilogue for the S1-based handlers: reloads RA and S5 through S0 from the offsets they
        // were saved at, then releases the 80-byte frame.
        _AfterBranch_32:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S5 = mem.ReadU32(c.SP + 68u);
        c.S4 = mem.ReadU32(c.SP + 64u);
        c.S3 = mem.ReadU32(c.SP + 60u);
        c.S2 = mem.ReadU32(c.SP + 56u);
        c.S1 = mem.ReadU32(c.SP + 52u);
        c.S0 = mem.ReadU32(c.SP + 48u);
        c.SP = c.SP + 80u;
        return;
        // L_801A4B98 begins the handlers that read the entity through S0. After
        // InitializeEntity_chi with the same fixed address, it sets 0x10000 and toggles 0x8000000
        // in the word at +52. It sets the limit at +48, compared in L_801A5034, to 96 when it is
        // zero.
        L_801A4B98:
        c.A0 = 2149056512u; // lui $a0, 0x8018
        c.A0 = c.A0 + 1564u; // addiu $a0, $a0, 1564
        c.RA = 2149206952u;
        InitializeEntity_chi(c, m);
        c.V1 = 65536u;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.A0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        if (c.A0 != 0u) { goto _AfterBranch_33; }
        c.V0 = 96u;
        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        _AfterBranch_33:
        c.A0 = 4u;
        c.V0 = mem.ReadU32(2147745792u - 14408u);
        c.A1 = 3u;
        c.RA = 2149207016u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0) { c.V0 = c.A0 << 1; mem.WriteU16(c.S0 + 44u, (ushort)0); goto _AfterBranch_49; }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // 0x80080000
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        if (c.A1 == 0u) { goto _AfterBranch_34; }
        c.V0 = 8u;
        _Loop_11:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
        c.A1 = mem.ReadU32(c.A1);
        if (c.A1 != 0u) { goto _Loop_11; }
        _AfterBranch_34:
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 124u);
        c.V1 = mem.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        mem.WriteU32(c.S0 + 124u, c.V0);
        mem.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto _AfterBranch_49;
        // L_801A4C7C: calls ClearImage on the halfwords 0, 384, 64, h at SP+32. Then the head gets
        // 6 at +7, halfwords +8/+10 equal to +2 - w/2 and +6 - h/2, bytes +24/+25 from w and h,
        // and 8 at +50.
        L_801A4C7C:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU16(c.SP + 32u, (ushort)0);
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 2149207212u;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // 0x80080000
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0u;
        if (c.A1 == 0u) { goto _AfterBranch_39; }
        c.A0 = 128u;
        _Loop_12:
        Interrupts.Poll(c, m);
        c.V0 = 3u;
        if (c.A2 != 0u) { goto _AfterBranch_35; }
        c.V0 = 6u;
        mem.WriteU8(c.A1 + 7u, (byte)(c.V0 & 0xFF));
        c.V0 = 16u;
        mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.V1 = mem.ReadU16(c.S0 + 6u);
        mem.WriteU8(c.A1 + 12u, (byte)0);
        mem.WriteU8(c.A1 + 13u, (byte)(c.A0 & 0xFF));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S0 + 128u);
        mem.WriteU8(c.A1 + 24u, (byte)c.V0);
        c.V1 = mem.ReadU8(c.S0 + 130u);
        c.V0 = 417u;
        mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = 509u;
        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
        mem.WriteU8(c.A1 + 25u, (byte)c.V1);
        goto _AfterBranch_38;
        // Each later record spans x from +2 - w/2 - 4 to +2 + w/2 + 4; centre 128 with w 64 gives
        // 92 and 164. Record 1 puts all four y halfwords at +6 - h/2 - 4 with 128 in bytes
        // +6/+18/+30/+42. The rest use +6 + h/2 + 4 with 128 in +5/+17/+29/+41. Each gets 17 at
        // +50, then the step advances.
        _AfterBranch_35:
        mem.WriteU8(c.A1 + 7u, (byte)(c.V0 & 0xFF));
        c.V1 = mem.ReadU16(c.S0 + 128u);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4u;
        mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 128u);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        mem.WriteU8(c.A1 + 40u, (byte)0);
        mem.WriteU8(c.A1 + 28u, (byte)0);
        mem.WriteU8(c.A1 + 16u, (byte)0);
        mem.WriteU8(c.A1 + 4u, (byte)0);
        mem.WriteU8(c.A1 + 41u, (byte)0);
        mem.WriteU8(c.A1 + 29u, (byte)0);
        mem.WriteU8(c.A1 + 17u, (byte)0);
        mem.WriteU8(c.A1 + 5u, (byte)0);
        mem.WriteU8(c.A1 + 42u, (byte)0);
        mem.WriteU8(c.A1 + 30u, (byte)0);
        mem.WriteU8(c.A1 + 18u, (byte)0);
        mem.WriteU8(c.A1 + 6u, (byte)0);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4u;
        mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
        c.V0 = 1u;
        if (c.A2 == c.V0) { goto _AfterBranch_36; }
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        mem.WriteU8(c.A1 + 41u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 29u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 17u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 5u, (byte)(c.A0 & 0xFF));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4u;
        goto _AfterBranch_37;
        _AfterBranch_36:
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        mem.WriteU8(c.A1 + 42u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 30u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 18u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 6u, (byte)(c.A0 & 0xFF));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4u;
        _AfterBranch_37:
        mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
        c.V0 = 508u;
        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
        c.V0 = 17u;
        mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
        _AfterBranch_38:
        c.A1 = mem.ReadU32(c.A1);
        if (c.A1 == 0u) { c.A2 = c.A2 + 1u; goto _AfterBranch_39; }
        c.A2 = c.A2 + 1u;
        goto _Loop_12;
        _AfterBranch_39:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto _AfterBranch_48;
        // L_801A4E58: zeroes (w/2)*h bytes of the work buffer, recomputing the product from +128
        // and +130 on each iteration; w 64 and h 16 give 512 bytes. A product of zero or less
        // skips the clearing.
        L_801A4E58:
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        long p = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)p; c.HI = (uint)(p >> 32);
        c.S2 = 2148007936u; // lui $s2, 0x8008
        c.S2 = c.S2 - 4124u; // addiu $s2, $s2, -4124
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        mem.WriteU16(c.SP + 40u, (ushort)0);
        if ((int)c.V0 <= 0) { goto _AfterBranch_41; }
        _Loop_13:
        Interrupts.Poll(c, m);
        mem.WriteU8(c.S1 + 0u, (byte)0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V1 = mem.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        long q = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)q; c.HI = (uint)(q >> 32);
        c.A2 = c.A2 + 1u;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0u) { c.S1 = c.S1 + 1u; goto _AfterBranch_40; }
        c.S1 = c.S1 + 1u;
        goto _Loop_13;
        _AfterBranch_40:
        c.S1 = c.S2;
        _AfterBranch_41:
        c.S3 = 1u;
        _Loop_14:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        c.A1 = 0u;
        if (c.V0 == 0u) { goto _AfterBranch_43; }
        c.A1 = c.SP + 40u;
        if (c.V0 != c.S3) { goto _AfterBranch_42; }
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A0 = c.A0 + 1u;
        mem.WriteU16(c.SP + 40u, (ushort)0);
        c.V0 = c.V0 << 3;
        c.S1 = c.S2 + c.V0;
        goto _Loop_14;
        _AfterBranch_42:
        c.A3 = mem.ReadU16(c.S0 + 128u);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 2149207800u;
        BlitChar_chi(c, m);
        c.A0 = c.V0;
        goto _Loop_14;
        // Uploads the buffer through LoadTPage with A2 = A3 = 0 and stack arguments 384, w and h.
        // Then clears +134 and advances the step through _AfterBranch_47.
        _AfterBranch_43:
        c.A0 = c.S2;
        c.V0 = 384u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149207848u;
        SoTN_main.LoadTPage(c, m);
        goto _AfterBranch_47;
        // L_801A4F30: counts +134 up and, from the record after the head, computes d = (h + 8) *
        // count / 8, truncated toward zero. The first record's +46/+34 become +10 + d; later
        // records' +22/+10 become +34 - d. With h 16, d runs 3, 6, and so on up to 24. One byte
        // per record drops by 16, from 128 to 0 over the 8 calls.
        L_801A4F30:
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u; // lui $at, 0x8008
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 28652u);
        c.A2 = 0u;
        if (c.A1 == 0u) { goto _AfterBranch_46; }
        _Loop_15:
        Interrupts.Poll(c, m);
        if (c.A2 != 0u) { goto _AfterBranch_44; }
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 8u;
        long r = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)r; c.HI = (uint)(r >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = mem.ReadU16(c.A1 + 10u);
        c.A0 = mem.ReadU8(c.A1 + 18u);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - 16u;
        mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
        mem.WriteU16(c.A1 + 34u, (ushort)c.V1);
        mem.WriteU8(c.A1 + 18u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 6u, (byte)(c.A0 & 0xFF));
        goto _AfterBranch_45;
        _AfterBranch_44:
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 8u;
        long s = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)s; c.HI = (uint)(s >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = mem.ReadU16(c.A1 + 34u);
        c.A0 = mem.ReadU8(c.A1 + 41u);
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - 16u;
        mem.WriteU16(c.A1 + 22u, (ushort)c.V1);
        mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
        mem.WriteU8(c.A1 + 41u, (byte)(c.A0 & 0xFF));
        mem.WriteU8(c.A1 + 29u, (byte)(c.A0 & 0xFF));
        _AfterBranch_45:
        c.A1 = mem.ReadU32(c.A1);
        if (c.A1 == 0u) { c.A2 = c.A2 + 1u; goto _AfterBranch_46; }
        c.A2 = c.A2 + 1u;
        goto _Loop_15;
        // When +134 reaches 8 it goes back to 0 and the step advances; on any other count the
        // method just returns.
        _AfterBranch_46:
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if (c.V1 != c.V0) { goto _AfterBranch_49; }
        _AfterBranch_47:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 134u, (ushort)0);
        c.V0 = c.V0 + 1u;
        _AfterBranch_48:
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto _AfterBranch_49;
        // L_801A5034: clears +50 of the head record (record address + 50) and counts +134 up. The
        // entity is destroyed once the count exceeds the limit at +48; with the default 96, that
        // happens on the call where the count reaches 97.
        L_801A5034:
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u; // lui $at, 0x8008
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 28702u, (ushort)0);
        c.V0 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0u) { goto _AfterBranch_49; }
        c.A0 = c.S0;
        c.RA = 2149208204u;
        DestroyEntity_chi(c, m);
        // Epilogue for the S0-based handlers: reloads RA, then S3, S2, S1 and S0 from +68, +64,
        // +60 and +56, and releases the 80 bytes.
        _AfterBranch_49:
        c.RA = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
