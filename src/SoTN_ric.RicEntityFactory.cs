/*
 * Runs one step of a table-driven spawner record whose address arrives in A0. On its first call it
 * unpacks a six-byte descriptor into the record. On every call it may refresh two words from
 * global or pointed-to data, count down a timer, and then fill a batch of other records that copy
 * its fields. Each step is chosen by loading a 32-bit target address from a table in emulated
 * memory and mapping it to a label, and any address with no label is handed to Dispatcher.Call.
 * The code after the return at L_80160BF0 is reached only through those jump-table cases: it walks
 * a chain of linked nodes in S2, using S3, S5, S6 and S7 as they stand in the context, and unwinds
 * a 104-byte frame at L_80161BFC.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_ric {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RicEntityFactory(CpuContext c, IMemory m) {
// The cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
PSMemory memory = (PSMemory)m;
// Reserves a 56-byte frame holding RA and S0–S4; L_80160BF0 reads them back from the same offsets.
c.SP = c.SP - 56;
memory.WriteU32(c.SP + 36, c.S1);
// S1 keeps the record address because A0 is overwritten as an argument before each call.
c.S1 = c.A0;
memory.WriteU32(c.SP + 52, c.RA);
memory.WriteU32(c.SP + 48, c.S4);
memory.WriteU32(c.SP + 44, c.S3);
memory.WriteU32(c.SP + 40, c.S2);
memory.WriteU32(c.SP + 32, c.S0);
// Halfword +44 is a step counter: zero means the descriptor has not been unpacked yet, so the else
// branch runs and then increments it.
c.V0 = memory.ReadU16(c.S1 + 44);
if (c.V0 != 0) {
    c.A0 = 0x4000000;
} else {
    c.A0 = 0x4000000;
    // Descriptors are six bytes wide, so the index in +48 is multiplied by 6 with shifts. For
    // index 5, (5<<1)+5 = 15 and 15<<1 = 30, giving 0x80154A6C + 30 = 0x80154A8A.
    c.V1 = memory.ReadU16(c.S1 + 48);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 1;
    c.V1 = 0x80150000;
    c.V1 = c.V1 + 0x4A6C;
    c.A1 = c.V0 + c.V1;
    c.V0 = memory.ReadU8(c.A1);
    c.A1 = c.A1 + 1;
    // Byte 0 goes to +144, later added to +168 for each filled record's +38. Byte 1 goes to +148,
    // the limit compared against the running count in +166.
    memory.WriteU16(c.S1 + 144, unchecked((ushort)c.V0));
    c.V0 = memory.ReadU8(c.A1);
    c.A1 = c.A1 + 1;
    memory.WriteU16(c.S1 + 148, unchecked((ushort)c.V0));
    // Byte 2 is packed: bits 0–5 become the batch size in +150 (0..63), bit 7 goes to +158 and bit
    // 6 to +162. For example, 0xC5 gives 5, 1 and 1.
    c.V0 = memory.ReadU8(c.A1);
    c.V0 = c.V0 & 0x3F;
    memory.WriteU16(c.S1 + 150, unchecked((ushort)c.V0));
    c.V0 = memory.ReadU8(c.A1);
    c.V0 = c.V0 >> 7;
    memory.WriteU16(c.S1 + 158, unchecked((ushort)c.V0));
    c.V0 = memory.ReadU8(c.A1);
    c.A1 = c.A1 + 1;
    c.V0 = c.V0 >> 6;
    c.V0 = c.V0 & 1;
    memory.WriteU16(c.S1 + 162, unchecked((ushort)c.V0));
    // Byte 3 is the reload value of the countdown in +152. Byte 4 splits into a 3-bit kind in +156
    // (bits 0–2) and a 5-bit mode in +164 (bits 3–7).
    c.V0 = memory.ReadU8(c.A1);
    c.A1 = c.A1 + 1;
    memory.WriteU16(c.S1 + 152, unchecked((ushort)c.V0));
    c.V0 = memory.ReadU8(c.A1);
    c.V0 = c.V0 & 7;
    memory.WriteU16(c.S1 + 156, unchecked((ushort)c.V0));
    c.V0 = memory.ReadU8(c.A1);
    c.V1 = memory.ReadU16(c.S1 + 44);
    c.V0 = c.V0 >> 3;
    memory.WriteU16(c.S1 + 164, unchecked((ushort)c.V0));
    // Byte 5 is the first countdown value; it is written to +154 on both branches of the mode
    // test.
    c.A1 = memory.ReadU8(c.A1 + 1);
    c.V0 = memory.ReadU32(c.S1 + 52);
    c.A2 = unchecked((uint)(short)memory.ReadU16(c.S1 + 164));
    // The counter is bumped and 0x4000000 is ORed into word +52 before the mode dispatch, so later
    // calls take the update path even when the mode is out of range.
    c.V1 = c.V1 + 1;
    memory.WriteU16(c.S1 + 44, unchecked((ushort)c.V1));
    c.V0 = c.V0 | c.A0;
    memory.WriteU32(c.S1 + 52, c.V0);
    // The unsigned comparison rejects modes 10 and above, and also any negative value because +164
    // was sign-extended; those go straight to the countdown.
    c.V0 = c.A2 < 10 ? 1U : 0U;
    if (c.V0 == 0) {
        memory.WriteU16(c.S1 + 154, unchecked((ushort)c.A1));
        goto L_80160A44;
    }
    memory.WriteU16(c.S1 + 154, unchecked((ushort)c.A1));
    // Each mode indexes a table of 4-byte target addresses at 0x80156918. The switch turns the
    // loaded address into a label, and Dispatcher.Call runs any unlisted address, after which this
    // method returns.
    c.V0 = c.A2 << 2;
    c.At = 0x80150000;
    c.At = c.At + c.V0;
    c.V0 = memory.ReadU32(c.At + 0x6918);
    switch (c.V0) {
        case 0x80160894: goto L_80160894;
        case 0x801608A8: goto L_801608A8;
        case 0x801608B8: goto L_801608B8;
        case 0x801608C8: goto L_801608C8;
        case 0x801608E8: goto L_801608E8;
        case 0x80160938: goto L_80160938;
        case 0x8016095C: goto L_8016095C;
        case 0x8016097C: goto L_8016097C;
        case 0x801609AC: goto L_801609AC;
        case 0x801609E8: goto L_801609E8;
        case 0x80160A24: goto L_80160A24;
        case 0x80160A44: goto L_80160A44;
        case 0x80161558: goto L_80161558;
        case 0x80161560: goto L_80161560;
        case 0x80161568: goto L_80161568;
        case 0x8016158C: goto L_8016158C;
        case 0x80161594: goto L_80161594;
        case 0x80161620: goto L_80161620;
        case 0x80161664: goto L_80161664;
        case 0x80161694: goto L_80161694;
        case 0x801616E8: goto L_801616E8;
        case 0x80161748: goto L_80161748;
        case 0x801617A4: goto L_801617A4;
        case 0x80161800: goto L_80161800;
        case 0x80161834: goto L_80161834;
        case 0x801619D0: goto L_801619D0;
        case 0x80161A18: goto L_80161A18;
        case 0x80161A84: goto L_80161A84;
        case 0x80161AB0: goto L_80161AB0;
        case 0x80161B2C: goto L_80161B2C;
        case 0x80161BE0: goto L_80161BE0;
        default: Dispatcher.Call(c, m, c.V0); return;
    }
    L_80160894:
    c.V0 = memory.ReadU32(c.S1 + 52);
    c.V1 = 0x8000000;
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52, c.V0);
    goto L_80160A44;
    L_801608A8:
    c.V0 = memory.ReadU32(c.S1 + 52);
    c.V1 = 0x20000;
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52, c.V0);
    L_801608B8:
    c.V0 = memory.ReadU32(c.S1 + 52);
    c.V1 = 0x40000;
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52, c.V0);
    L_801608C8:
    c.V0 = 0x80070000;
    c.V0 = memory.ReadU32(c.V0 + 0x33D8);
    memory.WriteU32(c.S1, c.V0);
    c.V0 = 0x80070000;
    c.V0 = memory.ReadU32(c.V0 + 0x33DC);
    memory.WriteU32(c.S1 + 4, c.V0);
    goto L_80160A44;
    L_801608E8:
    c.V1 = 0x40000;
    c.V0 = memory.ReadU32(c.S1 + 52);
    c.A0 = memory.ReadU32(c.S1 + 140);
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52, c.V0);
    c.V0 = memory.ReadU32(c.A0);
    c.V1 = memory.ReadU32(c.S1 + 140);
    memory.WriteU32(c.S1, c.V0);
    goto L_80160A38;
}
// Update path for later calls: the same mode field selects from a different table at 0x80156940,
// again only for modes 0..9.
c.V1 = unchecked((uint)(short)memory.ReadU16(c.S1 + 164));
c.V0 = c.V1 < 10 ? 1U : 0U;
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_80160A44;
}
c.V0 = c.V1 << 2;
c.At = 0x80150000;
c.At = c.At + c.V0;
c.V0 = memory.ReadU32(c.At + 0x6940);
switch (c.V0) {
    case 0x80160938: goto L_80160938;
    case 0x8016095C: goto L_8016095C;
    case 0x8016097C: goto L_8016097C;
    case 0x801609AC: goto L_801609AC;
    case 0x801609E8: goto L_801609E8;
    case 0x80160A24: goto L_80160A24;
    case 0x80160A44: goto L_80160A44;
    case 0x80161558: goto L_80161558;
    case 0x80161560: goto L_80161560;
    case 0x80161568: goto L_80161568;
    case 0x8016158C: goto L_8016158C;
    case 0x80161594: goto L_80161594;
    case 0x80161620: goto L_80161620;
    case 0x80161664: goto L_80161664;
    case 0x80161694: goto L_80161694;
    case 0x801616E8: goto L_801616E8;
    case 0x80161748: goto L_80161748;
    case 0x801617A4: goto L_801617A4;
    case 0x80161800: goto L_80161800;
    case 0x80161834: goto L_80161834;
    case 0x801619D0: goto L_801619D0;
    case 0x80161A18: goto L_80161A18;
    case 0x80161A84: goto L_80161A84;
    case 0x80161AB0: goto L_80161AB0;
    case 0x80161B2C: goto L_80161B2C;
    case 0x80161BE0: goto L_80161BE0;
    default: Dispatcher.Call(c, m, c.V0); return;
}
L_80160938:
c.V0 = 0x80070000;
c.V0 = memory.ReadU16(c.V0 + 0x2F6E);
if (c.V0 != 0) {
    c.A0 = c.S1;
    c.RA = 0x80160954;
    DestroyEntity_ric(c, m);
    goto L_80160BF0;
}
L_8016095C:
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33D8);
memory.WriteU32(c.S1, c.V0);
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33DC);
memory.WriteU32(c.S1 + 4, c.V0);
goto L_80160A44;
L_8016097C:
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33D8);
memory.WriteU32(c.S1, c.V0);
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33DC);
memory.WriteU32(c.S1 + 4, c.V0);
c.V1 = 0x80070000;
c.V1 = memory.ReadU16(c.V1 + 0x3404);
c.V0 = 0x19;
goto L_80160A14;
L_801609AC:
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33D8);
memory.WriteU32(c.S1, c.V0);
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33DC);
memory.WriteU32(c.S1 + 4, c.V0);
c.V1 = 0x80070000;
c.V1 = memory.ReadU16(c.V1 + 0x3404);
c.V0 = 0xA;
if (c.V1 != c.V0) {
    goto L_80160A44;
}
L_801609DC:
Interrupts.Poll(c, m);
memory.WriteU16(c.S1 + 38, 0);
goto L_80160BF0;
L_801609E8:
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33D8);
memory.WriteU32(c.S1, c.V0);
c.V0 = 0x80070000;
c.V0 = memory.ReadU32(c.V0 + 0x33DC);
memory.WriteU32(c.S1 + 4, c.V0);
c.V1 = 0x80070000;
c.V1 = memory.ReadU16(c.V1 + 0x3404);
c.V0 = 0xA;
L_80160A14:
if (c.V1 == c.V0) {
    goto L_80160A44;
}
memory.WriteU16(c.S1 + 38, 0);
goto L_80160BF0;
L_80160A24:
c.V0 = memory.ReadU32(c.S1 + 140);
c.V1 = memory.ReadU32(c.S1 + 140);
c.V0 = memory.ReadU32(c.V0);
memory.WriteU32(c.S1, c.V0);
L_80160A38:
c.V0 = memory.ReadU32(c.V1 + 4);
memory.WriteU32(c.S1 + 4, c.V0);
L_80160A44:
c.V0 = unchecked((uint)(short)memory.ReadU16(c.S1 + 154));
if (c.V0 == 0) {
    c.V1 = c.V0;
} else {
    c.V1 = c.V0;
    c.V0 = c.V1 - 1;
    memory.WriteU16(c.S1 + 154, unchecked((ushort)c.V0));
    // The shift keeps only the stored 16 bits for the zero test.
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) {
        goto L_80160BF0;
    }
    c.V0 = memory.ReadU16(c.S1 + 152);
    memory.WriteU16(c.S1 + 154, unchecked((ushort)c.V0));
}
// S3 is the batch size from +150, and S2 counts records filled in this call; a size of zero or
// less skips the loop and only reloads the countdown.
c.V0 = unchecked((uint)(short)memory.ReadU16(c.S1 + 150));
c.S2 = 0;
if ((int)(c.V0) <= 0) {
    c.S3 = c.V0;
} else {
    c.S3 = c.V0;
    // S4 holds the 0x10000 flag, which is copied into a filled record when it is set in this
    // record's +52.
    c.S4 = 0x10000;
    do {
        Interrupts.Poll(c, m);
        // The kind in +156 selects a two-byte entry at 0x80154C40 + 2*kind, whose bytes are loaded
        // into A0 and A1.
        c.V1 = unchecked((uint)(short)memory.ReadU16(c.S1 + 156));
        c.A1 = 0x80150000;
        c.A1 = c.A1 + 0x4C40;
        c.V0 = c.V1 << 1;
        c.A1 = c.V0 + c.A1;
        c.A0 = memory.ReadU8(c.A1);
        c.A1 = memory.ReadU8(c.A1 + 1);
        // Kind 0 searches with RicGetFreeEntityReverse, and kinds 4 and 5 use the fixed addresses
        // 0x80074A9C and 0x80075718 without searching. Every other kind calls RicGetFreeEntity.
        // Both searches receive the second byte plus one in A1.
        if (c.V1 != 0) {
            c.V0 = 4;
        } else {
            c.V0 = 4;
            c.A1 = c.A1 + 1;
            c.RA = 0x80160AB4;
            RicGetFreeEntityReverse(c, m);
            c.S0 = c.V0;
            goto L_80160AF8;
        }
        if (c.V1 != c.V0) {
            c.V0 = 5;
        } else {
            c.V0 = 5;
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 19100;
            goto L_80160AF8;
        }
        if (c.V1 == c.V0) {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 22296;
        } else {
            c.A1 = c.A1 + 1;
            c.RA = 0x80160AF4;
            RicGetFreeEntity(c, m);
            c.S0 = c.V0;
        }
        L_80160AF8:
        if (c.S0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.V1 = unchecked((uint)(short)memory.ReadU16(c.S1 + 158));
            if (c.V1 != c.V0) {
                break;
            }
            goto L_801609DC;
        }
        // The obtained record is first passed to DestroyEntity_ric, and only afterwards are the
        // fields below written into it.
        c.A0 = c.S0;
        c.RA = 0x80160B20;
        DestroyEntity_ric(c, m);
        // The target's +38 is this record's +144 plus +168, truncated to 16 bits, and its +48
        // starts from +160. The pointer at +140, the words at +0 and +4, and the halfwords +20 and
        // +36 are copied unchanged.
        c.V0 = memory.ReadU16(c.S1 + 144);
        c.V1 = memory.ReadU16(c.S1 + 168);
        c.V0 = c.V0 + c.V1;
        memory.WriteU16(c.S0 + 38, unchecked((ushort)c.V0));
        c.V0 = memory.ReadU16(c.S1 + 160);
        memory.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
        c.V0 = memory.ReadU32(c.S1 + 140);
        memory.WriteU32(c.S0 + 140, c.V0);
        c.V0 = memory.ReadU32(c.S1);
        memory.WriteU32(c.S0, c.V0);
        c.V0 = memory.ReadU32(c.S1 + 4);
        memory.WriteU32(c.S0 + 4, c.V0);
        c.V0 = memory.ReadU16(c.S1 + 20);
        memory.WriteU16(c.S0 + 20, unchecked((ushort)c.V0));
        c.V0 = memory.ReadU16(c.S1 + 36);
        memory.WriteU16(c.S0 + 36, unchecked((ushort)c.V0));
        // Only the 0x10000 bit of +52 is propagated, and the target's other flag bits are kept.
        c.V0 = memory.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & c.S4;
        if (c.V0 != 0) {
            c.V0 = memory.ReadU32(c.S0 + 52);
            c.V0 = c.V0 | c.S4;
            memory.WriteU32(c.S0 + 52, c.V0);
        }
        // When +162 is set, the target's +48 is offset by the running total +166 kept across
        // calls; otherwise it is offset by S2, the index within this batch. With +160 = 2 and S2 =
        // 3, the target gets 5.
        c.V0 = unchecked((uint)(short)memory.ReadU16(c.S1 + 162));
        if (c.V0 != 0) {
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.V1 = memory.ReadU16(c.S1 + 166);
            c.V0 = c.V0 + c.V1;
        } else {
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.V0 = c.S2 + c.V0;
        }
        memory.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
        // +166 counts every record filled so far. Once it equals +148, compared as signed 16-bit
        // values, +38 is cleared and the method returns without reloading the countdown.
        c.V0 = memory.ReadU16(c.S1 + 166);
        c.V1 = unchecked((uint)(short)memory.ReadU16(c.S1 + 148));
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 166, unchecked((ushort)c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)(c.V0) >> 16));
        if (c.V0 == c.V1) {
            c.V0 = c.S2 + 1;
            goto L_801609DC;
        }
        c.V0 = c.S2 + 1;
        c.S2 = c.V0;
        // S2 is compared as a signed halfword against the batch size, so a batch of 4 fills with
        // S2 = 0, 1, 2 and 3.
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)(c.V0) >> 16));
        c.V0 = (int)c.V0 < (int)c.S3 ? 1U : 0U;
    } while (c.V0 != 0);
}
// Reached when the batch completes or a search fails with +158 clear; the countdown restarts from
// +152.
c.V0 = memory.ReadU16(c.S1 + 152);
memory.WriteU16(c.S1 + 154, unchecked((ushort)c.V0));
L_80160BF0:
c.RA = memory.ReadU32(c.SP + 52);
c.S4 = memory.ReadU32(c.SP + 48);
c.S3 = memory.ReadU32(c.SP + 44);
c.S2 = memory.ReadU32(c.SP + 40);
c.S1 = memory.ReadU32(c.SP + 36);
c.S0 = memory.ReadU32(c.SP + 32);
c.SP = c.SP + 56;
return;
L_80161558:
c.V0 = 0x100;
goto L_80161590;
L_80161560:
c.V0 = 0x3F;
goto L_80161590;
L_80161568:
c.V0 = 0x2F;
goto L_80161590;
L_80161570:
Interrupts.Poll(c, m);
c.V0 = memory.ReadU16(c.S2 + 50);
memory.WriteU8(c.S2 + 12, 0);
memory.WriteU16(c.S2 + 8, 0);
memory.WriteU16(c.S2 + 10, 0);
c.V0 = c.V0 & 0xFFF7;
memory.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
goto L_80161880;
L_8016158C:
c.V0 = 0x1F;
L_80161590:
memory.WriteU16(c.S3 + 124, unchecked((ushort)c.V0));
L_80161594:
c.V0 = memory.ReadU32(c.S3 + 100);
c.S4 = 0;
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = 0x80080000;
c.V0 = c.V0 + 0x6FEC;
c.S2 = c.V1 + c.V0;
L_801615BC:
Interrupts.Poll(c, m);
c.V0 = memory.ReadU16(c.S5 + 8);
memory.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
c.V0 = 0x80070000;
c.V0 = memory.ReadU16(c.V0 + 0x33FC);
c.V1 = memory.ReadU16(c.S5 + 6);
c.A0 = memory.ReadU32(c.S2);
c.V0 = c.V0 + c.V1;
if (c.A0 == 0) {
    memory.WriteU16(c.S2 + 38, unchecked((ushort)c.V0));
    goto L_80161570;
}
memory.WriteU16(c.S2 + 38, unchecked((ushort)c.V0));
// Linked nodes start with (S7, S6) in +18/+22, and the words at +16 and +20 are zeroed. S5+10 then
// picks an initializer from the table at 0x80156980 for values 0..9; other values go straight to
// L_80161834.
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.S7));
memory.WriteU16(c.S2 + 22, unchecked((ushort)c.S6));
memory.WriteU16(c.S2 + 20, 0);
memory.WriteU16(c.S2 + 16, 0);
c.V1 = unchecked((uint)(short)memory.ReadU16(c.S5 + 10));
c.V0 = c.V1 < 10 ? 1U : 0U;
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_80161834;
}
c.V0 = c.V1 << 2;
c.At = 0x80150000;
c.At = c.At + c.V0;
c.V0 = memory.ReadU32(c.At + 0x6980);
switch (c.V0) {
    case 0x80161620: goto L_80161620;
    case 0x80161664: goto L_80161664;
    case 0x80161694: goto L_80161694;
    case 0x801616E8: goto L_801616E8;
    case 0x80161748: goto L_80161748;
    case 0x801617A4: goto L_801617A4;
    case 0x80161800: goto L_80161800;
    case 0x80161834: goto L_80161834;
    case 0x801619D0: goto L_801619D0;
    case 0x80161A18: goto L_80161A18;
    case 0x80161A84: goto L_80161A84;
    case 0x80161AB0: goto L_80161AB0;
    case 0x80161B2C: goto L_80161B2C;
    case 0x80161BE0: goto L_80161BE0;
    default: Dispatcher.Call(c, m, c.V0); return;
}
L_80161620:
c.RA = 0x80161628;
SoTN_main.rand(c, m);
c.S0 = c.V0;
c.S1 = c.S0 << 16;
c.S1 = unchecked((uint)((int)(c.S1) >> 16));
c.A0 = c.S1;
c.S0 = c.S0 & 1;
c.S0 = c.S0 + 2;
c.RA = 0x80161644;
SoTN_main.rcos(c, m);
c.A0 = c.S1;
c.V0 = c.V0 << (int)(c.S0 & 0x1F);
memory.WriteU32(c.S2 + 24, c.V0);
c.RA = 0x80161654;
SoTN_main.rsin(c, m);
c.V0 = c.V0 << (int)(c.S0 & 0x1F);
c.V0 = 0 - c.V0;
memory.WriteU32(c.S2 + 28, c.V0);
goto L_80161834;
L_80161664:
c.RA = 0x8016166C;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0x1FF;
c.V0 = c.V0 - 0x100;
c.V0 = c.V0 << 8;
memory.WriteU32(c.S2 + 24, c.V0);
c.RA = 0x80161680;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0x1FF;
c.V0 = c.V0 - 0x100;
c.V0 = c.V0 << 8;
memory.WriteU32(c.S2 + 28, c.V0);
goto L_80161834;
L_80161694:
c.RA = 0x8016169C;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0xF;
c.V0 = c.S7 + c.V0;
c.V0 = c.V0 - 7;
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.V0));
c.RA = 0x801616B0;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0xF;
c.V0 = c.S6 - c.V0;
memory.WriteU16(c.S2 + 22, unchecked((ushort)c.V0));
c.RA = 0x801616C0;
SoTN_main.rand(c, m);
c.V1 = 0xFFFF0000;
c.V1 = c.V1 | 0x4000;
c.V0 = c.V0 & 0x7FFF;
c.V1 = c.V1 - c.V0;
memory.WriteU32(c.S2 + 28, c.V1);
c.V0 = memory.ReadU32(c.S3 + 140);
c.V0 = memory.ReadU32(c.V0 + 8);
memory.WriteU32(c.S2 + 24, c.V0);
goto L_8016178C;
L_801616E8:
c.RA = 0x801616F0;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0x1F;
c.V0 = c.S7 + c.V0;
c.V0 = c.V0 - 0x10;
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.V0));
c.RA = 0x80161704;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0x1F;
c.V0 = c.S6 + c.V0;
c.V0 = c.V0 - 0x14;
memory.WriteU16(c.S2 + 22, unchecked((ushort)c.V0));
c.RA = 0x80161718;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0x1F;
c.V0 = c.V0 << 2;
c.At = 0x80170000;
c.At = c.At + c.V0;
c.V1 = memory.ReadU32(c.At + 0x5958);
memory.WriteU32(c.S2 + 24, c.V1);
c.At = 0x80170000;
c.At = c.At + c.V0;
c.V0 = memory.ReadU32(c.At + 0x59D8);
memory.WriteU32(c.S2 + 28, c.V0);
goto L_80161834;
L_80161748:
c.RA = 0x80161750;
SoTN_main.rand(c, m);
c.V1 = memory.ReadU16(c.S3 + 2);
c.V0 = c.V0 & 0xF;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 - 8;
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.V1));
c.RA = 0x80161768;
SoTN_main.rand(c, m);
c.V1 = memory.ReadU16(c.S3 + 6);
c.V0 = c.V0 & 0xF;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 - 4;
memory.WriteU16(c.S2 + 22, unchecked((ushort)c.V1));
c.RA = 0x80161780;
SoTN_main.rand(c, m);
c.V1 = 0x8000;
c.V0 = c.V0 + c.V1;
memory.WriteU32(c.S2 + 28, c.V0);
L_8016178C:
c.RA = 0x80161794;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0xF;
c.V0 = c.V0 + 0x10;
memory.WriteU16(c.S2 + 36, unchecked((ushort)c.V0));
goto L_80161834;
L_801617A4:
c.V0 = unchecked((uint)((int)(c.S4) < 10 ? 1 : 0));
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.S7));
if (c.V0 == 0) {
    memory.WriteU16(c.S2 + 22, unchecked((ushort)c.S6));
} else {
    memory.WriteU16(c.S2 + 22, unchecked((ushort)c.S6));
    long square = (long)((int)c.S4) * (int)((int)c.S4);
    c.LO = (uint)square;
    c.HI = (uint)(square >> 32);
    c.V1 = c.LO;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 0xB;
    c.V0 = c.V0 + 0x2000;
    c.V0 = 0 - c.V0;
    goto L_801617F0;
}
c.V0 = c.S4 - 0xA;
long offsetSquare = (long)((int)c.V0) * (int)((int)c.V0);
c.LO = (uint)offsetSquare;
c.HI = (uint)(offsetSquare >> 32);
c.V1 = c.LO;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 0xB;
c.V0 = c.V0 + 0x2000;
L_801617F0:
memory.WriteU32(c.S2 + 28, c.V0);
c.V0 = 0x3F;
memory.WriteU16(c.S2 + 36, unchecked((ushort)c.V0));
goto L_80161834;
L_80161800:
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.S7));
memory.WriteU16(c.S2 + 22, unchecked((ushort)c.S6));
c.RA = 0x8016180C;
SoTN_main.rand(c, m);
c.V0 = c.V0 - 0x4000;
c.V0 = unchecked((uint)((int)(c.V0) >> 1));
memory.WriteU32(c.S2 + 24, c.V0);
c.RA = 0x8016181C;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 0x1FFF;
c.V0 = c.V0 + 0x6000;
c.V0 = 0 - c.V0;
memory.WriteU32(c.S2 + 28, c.V0);
c.V0 = c.S4 << 2;
memory.WriteU16(c.S2 + 48, unchecked((ushort)c.V0));
L_80161834:
c.V0 = memory.ReadU16(c.S2 + 18);
c.V1 = memory.ReadU16(c.S2 + 22);
memory.WriteU16(c.S2 + 8, unchecked((ushort)c.V0));
memory.WriteU16(c.S2 + 10, unchecked((ushort)c.V1));
c.V0 = memory.ReadU8(c.S5 + 1);
memory.WriteU8(c.S2 + 4, unchecked((byte)c.V0));
c.V0 = memory.ReadU8(c.S5 + 2);
memory.WriteU8(c.S2 + 5, unchecked((byte)c.V0));
c.V0 = memory.ReadU8(c.S5 + 3);
memory.WriteU8(c.S2 + 6, unchecked((byte)c.V0));
c.V0 = memory.ReadU8(c.S5 + 4);
memory.WriteU8(c.S2 + 12, unchecked((byte)c.V0));
c.V0 = memory.ReadU8(c.S5 + 5);
memory.WriteU8(c.S2 + 13, unchecked((byte)c.V0));
c.S2 = memory.ReadU32(c.S2);
c.S4 = c.S4 + 1;
goto L_801615BC;
L_80161880:
c.V0 = memory.ReadU16(c.S3 + 44);
c.V0 = c.V0 + 1;
memory.WriteU16(c.S3 + 44, unchecked((ushort)c.V0));
goto L_80161BFC;
L_80161894:
Interrupts.Poll(c, m);
c.V0 = memory.ReadU16(c.S2 + 50);
memory.WriteU8(c.S2 + 12, 0);
memory.WriteU16(c.S2 + 8, 0);
memory.WriteU16(c.S2 + 10, 0);
c.V0 = c.V0 & 0xFFF7;
memory.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
goto L_80161BFC;
L_801618B4:
Interrupts.Poll(c, m);
c.V0 = memory.ReadU32(c.S2);
if (c.V0 == 0) {
    goto L_80161894;
}
c.V0 = memory.ReadU16(c.S2 + 8);
c.V1 = memory.ReadU16(c.S2 + 10);
memory.WriteU16(c.S2 + 18, unchecked((ushort)c.V0));
memory.WriteU16(c.S2 + 22, unchecked((ushort)c.V1));
c.V1 = unchecked((uint)(short)memory.ReadU16(c.S5 + 10));
c.V0 = c.V1 < 10 ? 1U : 0U;
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_80161BE0;
}
c.V0 = c.V1 << 2;
c.At = 0x80150000;
c.At = c.At + c.V0;
c.V0 = memory.ReadU32(c.At + 0x69A8);
switch (c.V0) {
    case 0x801619D0: goto L_801619D0;
    case 0x80161A18: goto L_80161A18;
    case 0x80161A84: goto L_80161A84;
    case 0x80161AB0: goto L_80161AB0;
    case 0x80161B2C: goto L_80161B2C;
    case 0x80161BE0: goto L_80161BE0;
    default: Dispatcher.Call(c, m, c.V0); return;
}
L_801619D0:
c.V0 = memory.ReadU32(c.S2 + 20);
c.A0 = memory.ReadU32(c.S2 + 28);
c.V1 = memory.ReadU32(c.S2 + 16);
c.A1 = memory.ReadU32(c.S2 + 24);
c.V0 = c.V0 + c.A0;
memory.WriteU32(c.S2 + 20, c.V0);
c.V0 = memory.ReadU8(c.S2 + 4);
c.V1 = c.V1 + c.A1;
memory.WriteU32(c.S2 + 16, c.V1);
c.V1 = memory.ReadU8(c.S2 + 5);
c.V0 = c.V0 + 0xFA;
memory.WriteU8(c.S2 + 4, unchecked((byte)c.V0));
c.V0 = memory.ReadU8(c.S2 + 6);
c.V1 = c.V1 + 0xFA;
memory.WriteU8(c.S2 + 5, unchecked((byte)c.V1));
c.V1 = memory.ReadU8(c.S2 + 4);
c.V0 = c.V0 + 0xFA;
goto L_80161A60;
L_80161A18:
c.V0 = memory.ReadU32(c.S2 + 20);
c.V1 = memory.ReadU32(c.S2 + 28);
c.A0 = memory.ReadU32(c.S2 + 24);
c.V0 = c.V0 + c.V1;
memory.WriteU32(c.S2 + 20, c.V0);
c.V0 = memory.ReadU32(c.S2 + 16);
c.V1 = memory.ReadU32(c.S2 + 28);
c.V0 = c.V0 + c.A0;
memory.WriteU32(c.S2 + 16, c.V0);
c.V0 = memory.ReadU8(c.S2 + 4);
c.V1 = c.V1 + 0x2800;
memory.WriteU32(c.S2 + 28, c.V1);
c.V1 = memory.ReadU8(c.S2 + 5);
c.V0 = c.V0 + 0xFD;
memory.WriteU8(c.S2 + 4, unchecked((byte)c.V0));
c.V0 = memory.ReadU8(c.S2 + 6);
c.V1 = c.V1 + 0xFD;
memory.WriteU8(c.S2 + 5, unchecked((byte)c.V1));
c.V1 = memory.ReadU8(c.S2 + 4);
c.V0 = c.V0 + 0xFD;
L_80161A60:
c.V1 = c.V1 < 8 ? 1U : 0U;
if (c.V1 == 0) {
    memory.WriteU8(c.S2 + 6, unchecked((byte)c.V0));
    goto L_80161BE0;
}
memory.WriteU8(c.S2 + 6, unchecked((byte)c.V0));
c.A0 = c.S3;
c.RA = 0x80161A7C;
DestroyEntity_ric(c, m);
goto L_80161BFC;
L_80161A84:
c.V0 = memory.ReadU32(c.S2 + 20);
c.A0 = memory.ReadU32(c.S2 + 28);
c.V1 = memory.ReadU16(c.S2 + 36);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 - 1;
memory.WriteU16(c.S2 + 36, unchecked((ushort)c.V1));
c.V1 = c.V1 << 16;
if ((int)(c.V1) >= 0) {
    memory.WriteU32(c.S2 + 20, c.V0);
    goto L_80161BE0;
}
memory.WriteU32(c.S2 + 20, c.V0);
goto L_80161BC8;
L_80161AB0:
c.V0 = memory.ReadU32(c.S2 + 16);
c.V1 = memory.ReadU32(c.S2 + 24);
c.A0 = memory.ReadU32(c.S2 + 28);
c.V0 = c.V0 + c.V1;
memory.WriteU32(c.S2 + 16, c.V0);
c.V0 = memory.ReadU32(c.S2 + 20);
c.V1 = memory.ReadU32(c.S2 + 28);
c.V0 = c.V0 + c.A0;
memory.WriteU32(c.S2 + 20, c.V0);
c.V0 = unchecked((uint)((int)(c.V1) >> 5));
c.V1 = c.V1 - c.V0;
c.V0 = c.A2 & 7;
if (c.V0 != 0) {
    memory.WriteU32(c.S2 + 28, c.V1);
} else {
    memory.WriteU32(c.S2 + 28, c.V1);
    c.V0 = memory.ReadU32(c.S2 + 24);
    c.V1 = memory.ReadU32(c.S2 + 28);
    c.V0 = unchecked((uint)((int)(c.V0) >> 1));
    memory.WriteU32(c.S2 + 24, c.V0);
    c.V0 = unchecked((uint)((int)(c.V1) >> 1));
    memory.WriteU32(c.S2 + 28, c.V0);
    c.V0 = c.A2 & 0x20;
    if (c.V0 == 0) {
        c.V0 = unchecked((uint)((int)(c.V1) >> 2));
    } else {
        c.V0 = unchecked((uint)((int)(c.V1) >> 2));
        memory.WriteU32(c.S2 + 28, c.V0);
    }
    c.V0 = 24;
    if (c.A2 != c.V0) {
        c.V0 = 2;
    } else {
        c.V0 = 2;
        memory.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
    }
}
memory.WriteU8(c.S2 + 13, unchecked((byte)c.A3));
memory.WriteU8(c.S2 + 12, unchecked((byte)c.A3));
goto L_80161BE0;
L_80161B2C:
c.V0 = unchecked((uint)(short)memory.ReadU16(c.S2 + 48));
if (c.V0 != 0) {
    c.V1 = c.V0;
    goto L_80161BD8;
}
c.V1 = c.V0;
c.V0 = memory.ReadU16(c.S2 + 50);
c.V1 = memory.ReadU8(c.S2 + 4);
c.A0 = memory.ReadU32(c.S2 + 28);
c.A1 = memory.ReadU32(c.S2 + 24);
c.V0 = c.V0 & 0xFFF7;
memory.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
c.V0 = memory.ReadU8(c.S2 + 5);
c.V1 = c.V1 + 0xFF;
memory.WriteU8(c.S2 + 4, unchecked((byte)c.V1));
c.V1 = memory.ReadU8(c.S2 + 6);
c.V0 = c.V0 + 0xFF;
memory.WriteU8(c.S2 + 5, unchecked((byte)c.V0));
c.V0 = memory.ReadU32(c.S2 + 20);
c.V1 = c.V1 + 0xFF;
memory.WriteU8(c.S2 + 6, unchecked((byte)c.V1));
c.V1 = memory.ReadU32(c.S2 + 16);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 + c.A1;
memory.WriteU32(c.S2 + 20, c.V0);
memory.WriteU32(c.S2 + 16, c.V1);
c.V1 = 0x80090000;
c.V1 = memory.ReadU32(c.V1 + 0x7448);
if (c.V1 != 0) {
    c.V0 = 0x80070000;
    c.V0 = unchecked((uint)(short)memory.ReadU16(c.V0 + 0x33DE));
    c.V0 = c.V0 - c.V1;
    c.V1 = unchecked((uint)(short)memory.ReadU16(c.S2 + 22));
    c.V0 = c.V0 + 0x19;
    c.V0 = (int)(c.V0) < (int)(c.V1) ? 1U : 0U;
    if (c.V0 != 0) {
        goto L_80161BE0;
    }
}
L_80161BC8:
c.V0 = memory.ReadU16(c.S2 + 50);
c.V0 = c.V0 | 8;
memory.WriteU16(c.S2 + 50, unchecked((ushort)c.V0));
goto L_80161BE0;
L_80161BD8:
c.V0 = c.V1 - 1;
memory.WriteU16(c.S2 + 48, unchecked((ushort)c.V0));
L_80161BE0:
c.V0 = memory.ReadU16(c.S2 + 18);
c.V1 = memory.ReadU16(c.S2 + 22);
memory.WriteU16(c.S2 + 8, unchecked((ushort)c.V0));
memory.WriteU16(c.S2 + 10, unchecked((ushort)c.V1));
c.S2 = memory.ReadU32(c.S2);
goto L_801618B4;
L_80161BFC:
c.RA = memory.ReadU32(c.SP + 96);
c.S7 = memory.ReadU32(c.SP + 92);
c.S6 = memory.ReadU32(c.SP + 88);
c.S5 = memory.ReadU32(c.SP + 84);
c.S4 = memory.ReadU32(c.SP + 80);
c.S3 = memory.ReadU32(c.SP + 76);
c.S2 = memory.ReadU32(c.SP + 72);
c.S1 = memory.ReadU32(c.SP + 68);
c.S0 = memory.ReadU32(c.SP + 64);
c.SP = c.SP + 104;
}
}
