/*
 * Four of the routines update one entity record each. Each takes the record's address in A0, keeps
 * it in a saved register, and reads and writes halfword, byte and word fields at fixed offsets
 * through PSMemory. When the halfword at offset 44 is zero, each calls BO7_InitializeEntity with a
 * table address and fills fields from tables indexed by the halfword at offset 48. Later calls
 * animate the entity, load shared words, spawn records or move debris. These four build a stack
 * frame, save RA and the S registers they use, and restore them before returning; the fifth
 * routine only raises breaks and dispatches to a fixed address.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_bo7 {
/// <summary>
/// Raises Bios.Break twice, then hands control through Dispatcher.Call to the fixed address
/// 0x8003FFE0 with the same context and memory; no registers are saved or restored around these
/// calls.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80180658(CpuContext c, IMemory m) {
    Bios.Break(c, m);
    Bios.Break(c, m);
    Dispatcher.Call(c, m, 0x8003FFE0);
}

/// <summary>
/// Sets the entity up from a 20-byte row chosen by the halfword at offset 48, then animates it on
/// every call with the animation pointer stored in that row.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO7_EntityBackgroundBlock(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    // Frame of 32 bytes: S0 at +16, S1 at +20, RA at +24; the epilogue reloads them from the same
    // slots, so another saved register needs its own slot and a matching restore.
    c.SP -= 32;
    a.WriteU32(c.SP + 16, c.S0);
    // S0 keeps the entity address because A0 is overwritten as an argument for the calls below.
    c.S0 = c.A0;
    a.WriteU32(c.SP + 24, c.RA);
    a.WriteU32(c.SP + 20, c.S1);
    // Row offset is the parameter times 20: (p<<2)+p gives 5p, and shifting by 2 gives 20p; for p
    // = 3 that is 60, so the row starts at 0x80180000+1172+60.
    c.V1 = a.ReadU16(c.S0 + 48);
    c.A0 = a.ReadU16(c.S0 + 44);
    c.V0 = c.V1 << 2;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = 0x80180000;
    c.V1 += 1172;
    // Both branches set S1 to the row address, since the animation step after the branch reads
    // row+16 on every call, whether or not initialization ran.
    if (c.A0 != 0u) {
        c.S1 = c.V0 + c.V1;
    } else {
        c.S1 = c.V0 + c.V1;
        c.A0 = 0x80180000;
        c.A0 += 1084;
        // RA is loaded with a return address before each call; its incoming value is already saved
        // at SP+24 and reloaded at the end, so this overwrite does not reach the caller.
        c.RA = 0x80193004;
        BO7_InitializeEntity(c, m);
        // Copies the row into the entity: halfwords at row+0, +2, +4 and +6 go to offsets 84, 36,
        // 90 and 22, and bytes at row+8 and row+10 go to offsets 25 and 24.
        c.V0 = a.ReadU16(c.S1);
        a.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2);
        a.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 4);
        a.WriteU16(c.S0 + 90, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6);
        a.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = a.ReadU8(c.S1 + 8);
        a.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 10);
        a.WriteU8(c.S0 + 24, (byte)c.V0);
        // The word at row+12 replaces the entity word at offset 52 only when it is nonzero; a zero
        // leaves whatever BO7_InitializeEntity stored there.
        c.V0 = a.ReadU32(c.S1 + 12);
        if (c.V0 != 0) {
            a.WriteU32(c.S0 + 52, c.V0);
        }
        c.V1 = a.ReadU16(c.S0 + 48);
        c.V0 = 1;
        // Only a parameter of exactly 1 stores 512 into the halfwords at offsets 28 and 26; for
        // any other value, the 0x200 loaded into V0 is discarded.
        if (c.V1 != c.V0) {
            c.V0 = 0x200;
        } else {
            c.V0 = 512;
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
        }
    }
    // BO7_AnimateEntity receives the row's word at +16 in A0 and the entity in A1.
    c.A0 = a.ReadU32(c.S1 + 16);
    c.A1 = c.S0;
    c.RA = 0x80193084;
    BO7_AnimateEntity(c, m);
    c.RA = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 32;
    return;
}

/// <summary>
/// Keeps the shared words at 0x80070000+12480 through +12492 in step with this entity.
/// Initialization picks two bytes by parameter. Later calls either load four halfwords from a table
/// or, for parameter 6, reset two of the words once a flag bit is set.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO7_EntityLockCamera(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP -= 32;
    a.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 24, c.RA);
    a.WriteU32(c.SP + 20, c.S1);
    // S1 holds the parameter from offset 48 across the calls below; at l1 it is overwritten with
    // the table index.
    c.S1 = a.ReadU16(c.S0 + 48);
    c.V0 = a.ReadU16(c.S0 + 44);
    // The byte at offset 109 is cleared on every call, on both branches.
    if (c.V0 == 0u) {
        a.WriteU8(c.S0 + 109, 0);
    } else {
        a.WriteU8(c.S0 + 109, 0);
        // Cases by parameter p: p below 4 goes to l1; p of 4 or 5 goes to l1 only while the shared
        // word at 0x80070000+12480 is zero and returns otherwise; p of 6 checks the flag at l0;
        // any p above 6 goes to l1.
        c.V1 = c.S1 & 0xFFFF;
        c.V0 = (uint)(c.V1 < 4 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        } else {
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                if (c.V1 != c.V0) {
                    goto l1;
                }
                goto l0;
            }
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 12480);
            if (c.V0 != 0u) {
                goto l2;
            }
            goto l1;
        l0:;
            // Tests bit 4 (value 16) of the halfword at 0x80090000+29840; when it is clear,
            // control falls through to l1 like the other parameters.
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 29840);
            c.V0 = c.V0 & 16;
            if (c.V0 == 0u) {
                c.V0 = 1280;
            } else {
                // When the bit is set, the word at +12480 is zeroed, +12488 gets 1280, and the
                // halfword at offset 44 is incremented; l1 is skipped on this call.
                c.V0 = 1280;
                c.At = 0x80070000;
                a.WriteU32(c.At + 12480, 0);
                c.At = 0x80070000;
                a.WriteU32(c.At + 12488, c.V0);
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto l2;
            }
        }
    l1:;
        // Nothing is loaded while the halfword at offset 68 is zero.
        c.V0 = a.ReadU16(c.S0 + 68);
        if (c.V0 == 0u) {
            goto l2;
        }
        c.RA = 0x8019315C;
        BO7_GetSideToPlayer(c, m);
        // The side bit used depends on offset 124: bit 1 of the BO7_GetSideToPlayer result when
        // offset 124 is nonzero, bit 0 when it is zero. Either way the bit becomes 0 or 4,
        // selecting one of two groups of four halfwords.
        c.V1 = a.ReadU16(c.S0 + 124);
        if (c.V1 != 0u) {
            c.V0 = c.V0 & 2;
            c.V1 = c.V0 << 1;
        } else {
            c.V0 = c.V0 & 1;
            c.V1 = c.V0 << 2;
        }
        // The index is p*8 plus that 0 or 4, and each entry is 2 bytes; for p = 2 with the bit set
        // the index is 20, so reading starts at 0x80180000+1276+40.
        c.V0 = c.S1 << 3;
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 & 0xFFFF;
        c.V0 = c.V0 << 1;
        c.V1 = 0x80180000;
        c.V1 += 1276;
        c.V0 = c.V0 + c.V1;
        // Each halfword is zero-extended and stored as a full word at +12480, +12484, +12488 and
        // +12492 in turn.
        c.V1 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.At = 0x80070000;
        a.WriteU32(c.At + 12480, c.V1);
        c.V1 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2;
        c.At = 0x80070000;
        a.WriteU32(c.At + 12484, c.V1);
        c.V1 = a.ReadU16(c.V0);
        c.At = 0x80070000;
        a.WriteU32(c.At + 12488, c.V1);
        c.V0 = a.ReadU16(c.V0 + 2);
        c.At = 0x80070000;
        a.WriteU32(c.At + 12492, c.V0);
        goto l2;
    }
    // Reached only when offset 44 is zero; this initialization path returns without running l1.
    c.A0 = 0x80180000;
    c.A0 += 1072;
    c.RA = 0x801931EC;
    BO7_InitializeEntity(c, m);
    // The byte at 0x80180000+1268+p goes to offset 124 and decides the order of two bytes. When it
    // is nonzero, offset 71 gets 16 and offset 70 gets the byte at 1260+p; when it is zero, offset
    // 70 gets 16 and offset 71 gets that byte.
    c.V1 = c.S1 & 0xFFFF;
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    c.V0 = a.ReadU8(c.At + 1268);
    if (c.V0 == 0u) {
        a.WriteU16(c.S0 + 124, (ushort)c.V0);
    } else {
        a.WriteU16(c.S0 + 124, (ushort)c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = a.ReadU8(c.At + 1260);
        c.V0 = 16;
        a.WriteU8(c.S0 + 71, (byte)c.V0);
        a.WriteU8(c.S0 + 70, (byte)c.V1);
        goto l2;
    }
    c.V0 = 16;
    a.WriteU8(c.S0 + 70, (byte)c.V0);
    c.At = 0x80180000;
    c.At = c.At + c.V1;
    c.V0 = a.ReadU8(c.At + 1260);
    a.WriteU8(c.S0 + 71, (byte)c.V0);
l2:;
    c.RA = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 32;
    return;
}

/// <summary>
/// Uses the top four bits of the halfword at offset 48 as a variant (0x1003 &gt;&gt; 12 gives 1) to
/// set the entity up from small tables and re-create the record 188 bytes past it. Once offset 68
/// is nonzero, it makes two calls through a stored pointer and spawns one record plus four or seven
/// more at table offsets. It then clears the neighbouring record and replaces itself with an item
/// drop.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80193258(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    // Frame of 48 bytes saving S0 through S5 and RA; S3 keeps the entity address for the whole
    // method.
    c.SP -= 48;
    a.WriteU32(c.SP + 28, c.S3);
    c.S3 = c.A0;
    a.WriteU32(c.SP + 40, c.RA);
    a.WriteU32(c.SP + 36, c.S5);
    a.WriteU32(c.SP + 32, c.S4);
    a.WriteU32(c.SP + 24, c.S2);
    a.WriteU32(c.SP + 20, c.S1);
    a.WriteU32(c.SP + 16, c.S0);
    c.V0 = a.ReadU16(c.S3 + 48);
    c.V1 = a.ReadU16(c.S3 + 44);
    if (c.V1 != 0u) {
        // S5 holds the variant; it serves as a table index and, tested for nonzero, chooses extra
        // offsets and extra spawns.
        c.S5 = c.V0 >> 12;
    } else {
        c.S5 = c.V0 >> 12;
        c.A0 = 0x80180000;
        c.A0 += 1000;
        c.S0 = (c.S5 & 0xFFFF);
        c.RA = 0x801932A0;
        BO7_InitializeEntity(c, m);
        // Per-variant tables relative to 0x80180000: the byte at 1484+v goes to offset 24, the
        // byte at 1452+v to offset 71, and the halfword at 1468+2v to offset 84.
        c.V0 = 112;
        a.WriteU16(c.S3 + 36, (ushort)c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU8(c.At + 1484);
        a.WriteU8(c.S3 + 24, (byte)c.V0);
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU8(c.At + 1452);
        // S1 points 188 bytes past the entity; that record is passed to DestroyEntity_bo7 and then
        // filled by BO7_CreateEntityFromEntity with id 0x11.
        c.S1 = c.S3 + 188;
        a.WriteU8(c.S3 + 71, (byte)c.V0);
        c.V0 = c.S0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 1468);
        c.A0 = c.S1;
        a.WriteU16(c.S3 + 84, (ushort)c.V0);
        c.RA = 0x801932EC;
        DestroyEntity_bo7(c, m);
        c.A0 = 0x11;
        c.A1 = c.S3;
        c.A2 = c.S1;
        c.RA = 0x801932FC;
        BO7_CreateEntityFromEntity(c, m);
        // Offset 194 of the entity is offset 6 of that neighbour; it is lowered by 16 for variant
        // 0 and by 32 for any other variant, and the neighbour's offset 48 is set to 1.
        if (c.S0 != 0u) {
            c.V0 = a.ReadU16(c.S3 + 194);
            c.V0 = c.V0 - 32;
        } else {
            c.V0 = a.ReadU16(c.S3 + 194);
            c.V0 = c.V0 - 16;
        }
        a.WriteU16(c.S3 + 194, (ushort)c.V0);
        c.V0 = 1;
        a.WriteU16(c.S1 + 48, (ushort)c.V0);
    }
    c.S2 = (c.S5 & 0xFFFF);
    c.V0 = c.S2 << 2;
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    // The animation pointer is the word at 0x80180000+1420+4v, read on every call.
    c.A0 = a.ReadU32(c.At + 1420);
    c.A1 = c.S3;
    c.RA = 0x80193344;
    BO7_AnimateEntity(c, m);
    c.V0 = a.ReadU16(c.S3 + 68);
    if (c.V0 != 0u) {
        // The function pointer at 0x80040000-14372 is reloaded before the second call because the
        // first call overwrites V0; A0 is 1588 and then 1604.
        c.S0 = 0x80040000;
        c.S0 = c.S0 - 14372;
        c.V0 = a.ReadU32(c.S0);
        c.A0 = 1588;
        c.RA = 0x8019336C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.A0 = 1604;
        c.RA = 0x8019337C;
        Dispatcher.Call(c, m, c.V0);
        // BO7_AllocEntity gets the range S4 to S4+6016; a zero return means no record, and that
        // spawn is skipped.
        c.S4 = 0x80080000;
        c.S4 = c.S4 - 10152;
        c.A0 = c.S4;
        c.A1 = c.S4 + 6016;
        c.RA = 0x80193390;
        BO7_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) {
            c.A0 = 2;
        } else {
            c.A0 = 2;
            c.A1 = c.S1;
            c.RA = 0x801933A4;
            BO7_CreateEntityFromCurrentEntity(c, m);
            c.At = 0x80180000;
            c.At = c.At + c.S2;
            c.V0 = a.ReadU8(c.At + 1460);
            c.V0 = c.V0 | 16;
            // The spawned record's offset 48 gets the byte at 1460+v with bit 4 (value 16) set.
            a.WriteU16(c.S1 + 48, (ushort)c.V0);
        }
        // S0 walks a table of halfword pairs at 0x80180000+1492. Each successful spawn adds the
        // first value to offset 2 and the second to offset 6, then advances S0 by 4 bytes; a
        // failed allocation leaves S0 where it is.
        c.S0 = 0x80180000;
        c.S0 = c.S0 + 1492;
        c.S2 = 0;
        c.A0 = c.S4;
        // Four spawns with id 26, counter S2 running from 0 to 3 and interrupts polled on each
        // pass; each spawned record's offset 48 gets its counter value.
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S4 + 6016;
            c.RA = 0x801933D4;
            BO7_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                c.A0 = 26;
            } else {
                c.A0 = 26;
                c.A1 = c.S3;
                c.A2 = c.S1;
                c.RA = 0x801933EC;
                BO7_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 2);
                c.V1 = a.ReadU16(c.S0);
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.S1 + 6);
                c.S0 = c.S0 + 2;
                a.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.V0 = c.V1 + c.V0;
                // For a nonzero variant, offset 6 is lowered by a further 20 after the table value
                // is added.
                if (c.S5 == 0u) {
                    a.WriteU16(c.S1 + 6, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S1 + 6, (ushort)c.V0);
                    c.V0 = c.V0 - 20;
                    a.WriteU16(c.S1 + 6, (ushort)c.V0);
                }
                a.WriteU16(c.S1 + 48, (ushort)c.S2);
            }
            c.S2 = c.S2 + 1;
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.S4;
        }
        c.A0 = c.S4;
        // Nonzero variants spawn three more records, continuing from the pair S0 has reached,
        // without the extra 20 and with offset 48 values 4, 5 and 6.
        if (c.S5 != 0u) {
            c.S2 = 0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 10152;
            c.A0 = c.S4;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S4 + 6016;
                c.RA = 0x80193458;
                BO7_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 26;
                } else {
                    c.A0 = 26;
                    c.A1 = c.S3;
                    c.A2 = c.S1;
                    c.RA = 0x80193470;
                    BO7_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S1 + 2, (ushort)c.V0);
                    c.A0 = a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V1 = a.ReadU16(c.S1 + 6);
                    c.V0 = c.S2 + 4;
                    a.WriteU16(c.S1 + 48, (ushort)c.V0);
                    c.V1 = c.V1 + c.A0;
                    a.WriteU16(c.S1 + 6, (ushort)c.V1);
                }
                c.S2 = c.S2 + 1;
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S4;
            }
            c.A0 = c.S4;
        }
        // After spawning, the neighbouring record at offset 188 is cleared and
        // BO7_ReplaceBreakableWithItemDrop is called for this entity.
        c.A0 = c.S3 + 188;
        c.RA = 0x801934B8;
        DestroyEntity_bo7(c, m);
        c.A0 = c.S3;
        c.RA = 0x801934C0;
        BO7_ReplaceBreakableWithItemDrop(c, m);
    }
    c.RA = a.ReadU32(c.SP + 40);
    c.S5 = a.ReadU32(c.SP + 36);
    c.S4 = a.ReadU32(c.SP + 32);
    c.S3 = a.ReadU32(c.SP + 28);
    c.S2 = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 48;
    return;
}

/// <summary>
/// Moves one piece of debris. Offset 44 of 0 sets it up with randomized words at offsets 8 and 12,
/// 1 moves it and lets it bounce, and any other value returns at once. Parameter 0 also claims a
/// 52-byte record and updates it on each later call until a byte reaches zero.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO7_EntityBreakableDebris(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP -= 72;
    a.WriteU32(c.SP + 60, c.S1);
    c.S1 = c.A0;
    a.WriteU32(c.SP + 64, c.RA);
    a.WriteU32(c.SP + 56, c.S0);
    c.V1 = a.ReadU16(c.S1 + 44);
    if (c.V1 == 0u) {
        c.V0 = 1;
    } else {
        c.V0 = 1;
        if (c.V1 != c.V0) {
            goto l6;
        }
        goto l4;
    }
    c.A0 = 0x80180000;
    c.A0 += 1000;
    c.RA = 0x8019352C;
    BO7_InitializeEntity(c, m);
    c.V0 = 112;
    a.WriteU16(c.S1 + 36, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S1 + 48);
    c.V1 = 4;
    a.WriteU16(c.S1 + 60, 0);
    a.WriteU8(c.S1 + 25, (byte)c.V1);
    c.V0 = c.V0 + 28;
    // Offset 86 gets the parameter at offset 48 plus 28.
    a.WriteU16(c.S1 + 86, (ushort)c.V0);
    c.RA = 0x80193550;
    BO7_GetSideToPlayer(c, m);
    c.S0 = c.V0 & 1;
    c.RA = 0x80193558;
    // Random & 30 plus 8 gives an even value from 8 to 38 for offset 128. It is negated when
    // offset 20 is nonzero and negated again when the parameter is 4 or more, so those two
    // conditions cancel.
    Random_bo7(c, m);
    c.V0 = c.V0 & 30;
    c.V1 = a.ReadU16(c.S1 + 20);
    c.V0 = c.V0 + 8;
    if (c.V1 == 0u) {
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
    } else {
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = 0 - c.V0;
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
    }
    c.V0 = a.ReadU16(c.S1 + 48);
    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
    if (c.V0 == 0u) {
        c.V0 = a.ReadU16(c.S1 + 128);
        c.V0 = 0 - c.V0;
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
    }
    // The word at offset 8 starts at 0x10000 when bit 0 of BO7_GetSideToPlayer was set and at
    // 0xFFFF0000 otherwise; a second random value shifted left by 8 is then subtracted and 0x8000
    // added.
    if (c.S0 != 0u) {
        c.V0 = 0x10000;
    } else {
        c.V0 = 0x10000;
        c.V0 = 0xffff0000;
    }
    a.WriteU32(c.S1 + 8, c.V0);
    c.RA = 0x801935AC;
    Random_bo7(c, m);
    c.A1 = 0xfffd0000;
    c.A0 = 0x8000;
    c.V1 = a.ReadU32(c.S1 + 8);
    c.V0 = c.V0 << 8;
    a.WriteU32(c.S1 + 12, c.A1);
    c.V1 = c.V1 + c.A0;
    c.A0 = a.ReadU16(c.S1 + 48);
    c.V1 = c.V1 - c.V0;
    a.WriteU32(c.S1 + 8, c.V1);
    // Offset 12 becomes 0xFFFD0000 plus ((p>>1)*3)<<13, which is 0x6000 per step; for p = 5 that
    // gives 0xFFFDC000. The earlier store of 0xFFFD0000 alone is overwritten here.
    c.V1 = a.ReadU16(c.S1 + 48);
    c.A0 = c.A0 >> 1;
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 <<= 13;
    c.V0 = c.V0 + c.A1;
    a.WriteU32(c.S1 + 12, c.V0);
    // Parameter 6 gets both words zeroed and offset 44 set to 2, so later calls return at once.
    c.V0 = 6;
    if (c.V1 != c.V0) {
        c.V0 = 2;
    } else {
        c.V0 = 2;
        a.WriteU32(c.S1 + 8, 0);
        a.WriteU32(c.S1 + 12, 0);
        a.WriteU16(c.S1 + 44, (ushort)c.V0);
    }
    // Only parameter 0 goes on to request a record; for any other value, offset 100 is just
    // zeroed.
    c.V0 = a.ReadU16(c.S1 + 48);
    if (c.V0 != 0u) {
        a.WriteU32(c.S1 + 100, 0);
        goto l6;
    }
    a.WriteU32(c.S1 + 100, 0);
    // The function pointer at 0x80040000-14408 is called with A0=4 and A1=2. Its result is
    // sign-extended from 16 bits, and -1 returns with offset 100 left at 0.
    c.A0 = 4;
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 14408);
    c.A1 = 2;
    c.RA = 0x8019362C;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A1 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.A1 == c.V0) {
        c.V0 = c.A1 << 1;
        goto l6;
    }
    // The record address is 0x80080000+28652 plus index*52, since ((3i)<<2 + i)<<2 = 52i; index 3
    // gives 156.
    c.V0 = c.A1 << 1;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 += 28652;
    c.S0 = c.V0 + c.V1;
    c.A0 = c.S0;
    // The index is kept in offset 100 and bit 0x800000 is set in offset 52; the fade at the end
    // undoes both.
    c.V0 = a.ReadU32(c.S1 + 52);
    c.V1 = 0x800000;
    a.WriteU32(c.S1 + 100, c.A1);
    c.V0 = c.V0 | c.V1;
    a.WriteU32(c.S1 + 52, c.V0);
    c.RA = 0x80193678;
    BO7_UnkPolyFunc2(c, m);
    // Fills fields of the record itself and, through the pointer at record+0, a second block. That
    // block gets entity offset 2 plus 4 at +20, entity offset 6 minus 8 at +10, 32 in both
    // halfwords +28 and +30, and 16 in the byte at +42.
    c.V0 = 26;
    a.WriteU16(c.S0 + 26, (ushort)c.V0);
    c.V0 = 345;
    a.WriteU16(c.S0 + 14, (ushort)c.V0);
    c.V0 = 64;
    a.WriteU8(c.S0 + 36, (byte)c.V0);
    a.WriteU8(c.S0 + 12, (byte)c.V0);
    c.V0 = 96;
    a.WriteU8(c.S0 + 48, (byte)c.V0);
    a.WriteU8(c.S0 + 24, (byte)c.V0);
    c.V0 = 32;
    a.WriteU8(c.S0 + 25, 0);
    a.WriteU8(c.S0 + 13, 0);
    a.WriteU8(c.S0 + 49, (byte)c.V0);
    a.WriteU8(c.S0 + 37, (byte)c.V0);
    c.V0 = a.ReadU16(c.S1 + 2);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = c.V0 + 4;
    a.WriteU16(c.V1 + 20, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S1 + 6);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = c.V0 - 8;
    a.WriteU16(c.V1 + 10, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0);
    c.V1 = 32;
    a.WriteU16(c.V0 + 28, (ushort)c.V1);
    c.V0 = a.ReadU32(c.S0);
    a.WriteU16(c.V0 + 30, (ushort)c.V1);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = 16;
    a.WriteU8(c.V1 + 42, (byte)c.V0);
    c.V0 = 114;
    a.WriteU16(c.S0 + 38, (ushort)c.V0);
    c.V0 = 55;
    a.WriteU16(c.S0 + 50, (ushort)c.V0);
    goto l6;
l4:;
    c.RA = 0x80193714;
    func_80199E14(c, m);
    // After func_80199E14, offset 30 is advanced by offset 128 and offset 12 by 0x4000. The call
    // through 0x80040000-14404 gets the sign-extended offsets 2 and 6 (plus 6), a buffer at SP+16
    // in this frame, and 0.
    c.A2 = c.SP + 16;
    c.A1 = (uint)(short)a.ReadU16(c.S1 + 6);
    c.A0 = (uint)(short)a.ReadU16(c.S1 + 2);
    c.V0 = a.ReadU16(c.S1 + 30);
    c.A3 = a.ReadU16(c.S1 + 128);
    c.V1 = a.ReadU32(c.S1 + 12);
    c.A1 = c.A1 + 6;
    c.V0 = c.V0 + c.A3;
    c.V1 = c.V1 + 0x4000;
    a.WriteU16(c.S1 + 30, (ushort)c.V0);
    a.WriteU32(c.S1 + 12, c.V1);
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0 - 14404);
    c.A3 = 0;
    c.RA = 0x80193754;
    Dispatcher.Call(c, m, c.V0);
    // When bit 0 of the first word in that buffer is set, the halfword at SP+40 is added to offset
    // 6 and the velocity words are damped.
    c.V0 = a.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0u) {
        c.V0 = 0x55550000;
    } else {
        c.V0 = 0x55550000;
        c.V0 = c.V0 | 0x5556;
        c.A2 = 0xffff0000;
        c.A1 = a.ReadU32(c.S1 + 8);
        c.A2 = c.A2 | 0x6000;
        // Multiplying by 0x55555556 and taking the high word minus the sign divides offset 8 by 3
        // toward zero; subtracting that leaves two thirds, so 0x30000 becomes 0x20000.
        long mulResA = (long)(int)c.A1 * (long)(int)c.V0;
        c.LO = (uint)mulResA; c.HI = (uint)(mulResA >> 32);
        c.V1 = a.ReadU16(c.S1 + 6);
        c.A0 = a.ReadU16(c.SP + 40);
        c.V0 = a.ReadU32(c.S1 + 12);
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S1 + 6, (ushort)c.V1);
        // Offset 12 is negated and halved, rounding toward zero: 0x30000 becomes -0x18000.
        c.V0 = 0 - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = (uint)((int)c.A1 >> 31);
        a.WriteU32(c.S1 + 12, c.V0);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
        c.V1 = a.ReadU32(c.S1 + 12);
        c.A1 = c.A1 - c.V0;
        // If the new offset 12 is above -0xA000 (signed), an id 6 record with offset 48 of 16 is
        // spawned when one can be allocated, and this entity is destroyed and returns.
        c.A2 = (uint)((int)c.A2 < (int)c.V1 ? 1 : 0);
        if (c.A2 == 0u) {
            a.WriteU32(c.S1 + 8, c.A1);
        } else {
            a.WriteU32(c.S1 + 8, c.A1);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801937D4;
            BO7_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 6;
            } else {
                c.A0 = 6;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801937EC;
                BO7_CreateEntityFromEntity(c, m);
                c.V0 = 16;
                a.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.A0 = c.S1;
            c.RA = 0x801937FC;
            DestroyEntity_bo7(c, m);
            goto l6;
        }
    }
    // A nonzero offset 100 selects the same 52-byte record. The halfwords at +28 and +30 of its
    // pointed-to block grow by 4 per call, and once +28 reaches 65 or more the byte at +42 drops
    // by 4.
    c.V1 = a.ReadU32(c.S1 + 100);
    if (c.V1 == 0u) {
        c.V0 = c.V1 << 1;
    } else {
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 28652;
        c.S0 = c.V0 + c.V1;
        c.A0 = c.S0;
        c.RA = 0x80193838;
        BO7_UnkPrimHelper(c, m);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V1 + 30);
        c.V0 = c.V0 + 4;
        a.WriteU16(c.V1 + 30, (ushort)c.V0);
        a.WriteU16(c.V1 + 28, (ushort)c.V0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 28);
        c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
        // Starting from 32 and 16, the halfwords reach 68 on the ninth call and the byte hits 0 on
        // the twelfth. Then the pointer at 0x80040000-14412 gets the index, offset 100 is zeroed,
        // and mask 0xFF7FFFFF clears bit 0x800000 of offset 52.
        if (c.V0 == 0u) {
            c.V0 = a.ReadU8(c.V1 + 42);
            c.V0 = c.V0 + 252;
            a.WriteU8(c.V1 + 42, (byte)c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU8(c.V0 + 42);
            if (c.V0 == 0u) {
                c.A0 = a.ReadU32(c.S1 + 100);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14412);
                c.RA = 0x801938B0;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0xff7f0000;
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = c.V1 | 0xffff;
                a.WriteU32(c.S1 + 100, 0);
                c.V0 = c.V0 & c.V1;
                a.WriteU32(c.S1 + 52, c.V0);
            }
        }
    }
l6:;
    c.RA = a.ReadU32(c.SP + 64);
    c.S1 = a.ReadU32(c.SP + 60);
    c.S0 = a.ReadU32(c.SP + 56);
    c.SP += 72;
    return;
}

}
