/*
 * Holds per-call handlers for entity records, plus one leaf helper. Each handler receives a record
 * address in A0 and reads and writes its fields at fixed offsets through PSMemory. The u16 at +44
 * selects the current state, and +48 is a per-record parameter that changes behaviour inside a
 * state. Most work is passed to shared routines: InitializeEntity_no4, MoveEntity_no4,
 * AnimateEntity_no4, SetStep_no4, the creation routines, DestroyEntity_no4, and Dispatcher.Call
 * for fixed code addresses. Each non-leaf handler saves RA and its S registers in a stack frame on
 * entry and restores them at a shared exit label.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static unsafe partial class SoTN_no4 {
/// <summary>
/// Per-call handler for the arrow record in A0, which is kept in S1. State 0 initializes the
/// record; unless +48 is zero, it also launches the arrow and sets state 3. State 1 moves the
/// record and then either spawns two children and destroys itself, or records offsets and advances
/// +44. State 2 follows a pair of global halfwords until a countdown ends. State 3 moves the record
/// while +12 grows and +30 turns. Any other state leaves the record unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityBoneArcherArrow_no4(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
    var i = (PSMemory)m;
    // Builds a 40-byte frame holding S0–S3 and RA, which L_801DD664 reloads; S1 holds the record
    // for the whole call.
    c.SP = (uint)(c.SP - 40);
    i.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
    c.S1 = (c.A0);
    i.WriteU32((uint)(c.SP + 32), (uint)(c.RA));
    i.WriteU32((uint)(c.SP + 28), (uint)(c.S3));
    i.WriteU32((uint)(c.SP + 24), (uint)(c.S2));
    i.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
    c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 44)));
    // S0 is set to 1 for this test and for the later +48 check at L_801DD630, which compares
    // against S0 after MoveEntity_no4.
    c.S0 = (uint)(0 + 1);
    // State 1 skips the whole block and continues at the MoveEntity_no4 call after it.
    if (c.V1 == c.S0) {
        c.V0 = ((uint)c.V1) < ((uint)(short)(0 + 2)) ? 1u : 0u;
    } else {
        // The compare is unsigned, so apart from 1 only 0 is below 2, and 0 falls to
        // initialization. State 2 jumps to L_801DD5D8, 3 jumps to L_801DD630, and any other value
        // goes straight to the exit.
        c.V0 = ((uint)c.V1) < ((uint)(short)(0 + 2)) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L_801DD664;
            }
        } else {
            c.V0 = (uint)(0 + 2);
            if (c.V1 == c.V0) {
                c.V0 = (uint)(0 + 3);
                goto L_801DD5D8;
            }
            c.V0 = (uint)(0 + 3);
            if (c.V1 != c.V0) {
                goto L_801DD664;
            }
            goto L_801DD630;
        }
        // Initializes from a fixed table address plus 3244; the other handlers use the same base
        // with different offsets.
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 3244);
        c.RA = (uint)(2149438592);
        InitializeEntity_no4(c, m);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 20)));
        c.V0 = (uint)(0 + 22);
        // +86 becomes 22 on both paths. +8 gets 262144 when +20 is nonzero and its negative,
        // 4294705152, when +20 is zero.
        if (c.V1 == 0) {
            i.WriteU16((uint)(c.S1 + 86), (ushort)(c.V0));
        } else {
            i.WriteU16((uint)(c.S1 + 86), (ushort)(c.V0));
            c.V0 = (uint)(262144);
            goto L_801DD4A0;
        }
        c.V0 = (uint)(4294705152);
L_801DD4A0:
        i.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
        // A nonzero +48 launches the arrow. +86 grows by +48, so +48 = 2 gives 22 + 2 = 24. Bit 4
        // of byte +25 is set and +60 is cleared.
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        if (c.V0 != 0) {
            c.V0 = (uint)(i.ReadU8((uint)(c.S1 + 25)));
            c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 86)));
            c.A0 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
            i.WriteU16((uint)(c.S1 + 60), (ushort)(0));
            c.V1 = (uint)(c.V1 + c.A0);
            i.WriteU16((uint)(c.S1 + 86), (ushort)(c.V1));
            c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
            c.V0 = (uint)(c.V0 | 4);
            i.WriteU8((uint)(c.S1 + 25), (byte)(c.V0));
            c.V0 = (uint)(0 + 1);
            // +8 is replaced by -32768 (4294934528) when +48 is 1 and by 32768 otherwise. A
            // nonzero +20 then negates it, so +48 = 1 with +20 = 1 ends at 32768.
            if (c.V1 != c.V0) {
                c.V0 = (uint)(32768);
            } else {
                c.V0 = (uint)(32768);
                c.V0 = (uint)(4294934528);
            }
            i.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
            c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 20)));
            if (c.V0 == 0) {
                c.A0 = (uint)(0 + 3);
            } else {
                c.A0 = (uint)(0 + 3);
                c.V0 = (uint)(i.ReadU32((uint)(c.S1 + 8)));
                c.V0 = (uint)(0 - c.V0);
                i.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
            }
            // ORs 3223322624 | 8192 into +52 and stores 3 in +44, so later calls run L_801DD630.
            c.V0 = (uint)(3223322624);
            c.V0 = (uint)(c.V0 | 8192);
            c.V1 = (uint)(i.ReadU32((uint)(c.S1 + 52)));
            i.WriteU16((uint)(c.S1 + 44), (ushort)(c.A0));
            c.V1 = (uint)(c.V1 | c.V0);
            i.WriteU32((uint)(c.S1 + 52), (uint)(c.V1));
            goto L_801DD664;
        }
    }
    // Reached for state 1, and also for state 0 when +48 is zero, in the same call as
    // initialization.
    c.RA = (uint)(2149438764);
    MoveEntity_no4(c, m);
    c.V0 = (uint)(i.ReadU32((uint)(c.S1 + 52)));
    // When bit 256 of +52 is set, the loop runs exactly twice, with S2 = 0 and then 1. Each pass
    // calls a dispatched routine with a fixed base in A0 and base + 6016 in A1.
    c.V0 = (uint)(c.V0 & 256);
    if (c.V0 == 0) {
        c.S2 = (uint)(0);
    } else {
        c.S2 = (uint)(0);
        c.S3 = (uint)(2148007936);
        c.S3 = (uint)(c.S3 - 10152);
        c.A0 = (uint)(c.S3);
        while (true) {
            // Polls interrupts once per pass, before the dispatched call.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = (uint)(c.S3 + 6016);
            c.RA = (uint)(2149438804);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
            c.S0 = (uint)(c.V0);
            // A zero result skips creation for that pass. Otherwise a record is created from this
            // one with 77 in A0 and gets +48 = S2 + 1, so the two children receive 1 and 2, the
            // values state 3 tests.
            if (c.S0 == 0) {
                c.A0 = (uint)(0 + 77);
            } else {
                c.A0 = (uint)(0 + 77);
                c.A1 = (uint)(c.S1);
                c.A2 = (uint)(c.S0);
                c.RA = (uint)(2149438828);
                CreateEntityFromEntity_no4(c, m);
                c.V0 = (uint)(c.S2 + 1);
                i.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
            }
            c.S2 = (uint)(c.S2 + 1);
            c.V0 = ((int)c.S2) < 2 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = (uint)(c.S3);
        }
        // After both passes the record destroys itself through L_801DD620, whether or not any
        // child was created.
        c.A0 = (uint)(c.S3);
        goto L_801DD620;
    }
    // Without the 256 flag, the record only proceeds when bit 128 of byte +72 is set; otherwise it
    // exits.
    c.V0 = (uint)(i.ReadU8((uint)(c.S1 + 72)));
    c.V0 = (uint)(c.V0 & 128);
    if (c.V0 == 0) {
        goto L_801DD664;
    }
    // +148 and +150 store the global halfwords at base + 13274 and base + 13278, minus +2 and +6.
    // For example, a global of 100 with +2 = 80 gives +148 = 20. +136 starts at 32, and +44 is
    // advanced by one.
    c.V0 = (uint)(2147942400);
    c.V0 = (uint)(i.ReadU16((uint)(c.V0 + 13274)));
    c.A0 = (uint)(i.ReadU16((uint)(c.S1 + 44)));
    c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 2)));
    c.A1 = (uint)(i.ReadU16((uint)(c.S1 + 6)));
    c.A0 = (uint)(c.A0 + 1);
    c.V0 = (uint)(c.V0 - c.V1);
    i.WriteU16((uint)(c.S1 + 148), (ushort)(c.V0));
    c.V1 = (uint)(2147942400);
    c.V1 = (uint)(i.ReadU16((uint)(c.V1 + 13278)));
    c.V0 = (uint)(0 + 32);
    i.WriteU16((uint)(c.S1 + 136), (ushort)(c.V0));
    i.WriteU16((uint)(c.S1 + 60), (ushort)(0));
    i.WriteU16((uint)(c.S1 + 44), (ushort)(c.A0));
    c.V1 = (uint)(c.V1 - c.A1);
    i.WriteU16((uint)(c.S1 + 150), (ushort)(c.V1));
    goto L_801DD664;
// State 2 rebuilds +2 and +6 as the current globals minus the stored offsets. If the global is now
// 110 and +148 is 20, +2 becomes 90.
L_801DD5D8:
    c.V0 = (uint)(2147942400);
    c.V0 = (uint)(i.ReadU16((uint)(c.V0 + 13274)));
    c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 148)));
    c.A0 = (uint)(i.ReadU16((uint)(c.S1 + 150)));
    c.V0 = (uint)(c.V0 - c.V1);
    i.WriteU16((uint)(c.S1 + 2), (ushort)(c.V0));
    c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 136)));
    c.V1 = (uint)(2147942400);
    c.V1 = (uint)(i.ReadU16((uint)(c.V1 + 13278)));
    // +136 drops by one per call, and shifting left by 16 tests only its low 16 bits. From 32, the
    // 32nd call reaches zero and falls into DestroyEntity_no4; +6 is written on both paths.
    c.V0 = (uint)(c.V0 + 4294967295);
    c.V1 = (uint)(c.V1 - c.A0);
    i.WriteU16((uint)(c.S1 + 136), (ushort)(c.V0));
    c.V0 = (uint)(c.V0 << 16);
    if (c.V0 != 0) {
        i.WriteU16((uint)(c.S1 + 6), (ushort)(c.V1));
        goto L_801DD664;
    }
    i.WriteU16((uint)(c.S1 + 6), (ushort)(c.V1));
L_801DD620:
    c.A0 = (uint)(c.S1);
    c.RA = (uint)(2149439016);
    DestroyEntity_no4(c, m);
    goto L_801DD664;
// State 3: after moving, +12 grows by 8192 every call. +30 falls by 32 when +48 equals S0, which
// is 1, and rises by 32 for any other +48.
L_801DD630:
    c.RA = (uint)(2149439032);
    MoveEntity_no4(c, m);
    c.V0 = (uint)(i.ReadU32((uint)(c.S1 + 12)));
    c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
    c.V0 = (uint)(c.V0 + 8192);
    if (c.V1 != c.S0) {
        i.WriteU32((uint)(c.S1 + 12), (uint)(c.V0));
    } else {
        i.WriteU32((uint)(c.S1 + 12), (uint)(c.V0));
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 30)));
        c.V0 = (uint)(c.V0 - 32);
        goto L_801DD660;
    }
    c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 30)));
    c.V0 = (uint)(c.V0 + 32);
L_801DD660:
    i.WriteU16((uint)(c.S1 + 30), (ushort)(c.V0));
// Shared exit that restores RA, S0–S3 and the 40-byte frame.
L_801DD664:
    c.RA = (uint)(i.ReadU32((uint)(c.SP + 32)));
    c.S3 = (uint)(i.ReadU32((uint)(c.SP + 28)));
    c.S2 = (uint)(i.ReadU32((uint)(c.SP + 24)));
    c.S1 = (uint)(i.ReadU32((uint)(c.SP + 20)));
    c.S0 = (uint)(i.ReadU32((uint)(c.SP + 16)));
    c.SP = (uint)(c.SP + 40);
    return;
}
/// <summary>
/// Per-call handler for the record in A0, kept in S1, which picks its state code from +44 through a
/// jump table. Bit 256 in +52 forces state 7. The init path sets +20, creates up to two records and
/// links one back through +128. The other paths animate, compare player distances, walk, play
/// positional sounds and spawn records positioned from tables indexed by +124.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntitySkeletonApe_no4(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
    var i = (PSMemory)m;
    // 32-byte frame that saves S0–S2 and RA for the exit at L_801DDBD8.
    c.SP = (uint)(c.SP - 32);
    i.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
    c.S1 = (c.A0);
    i.WriteU32((uint)(c.SP + 28), (uint)(c.RA));
    i.WriteU32((uint)(c.SP + 24), (uint)(c.S2));
    i.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
    // With bit 256 of +52 set, a record not already in state 7 has +124 cleared and +44 set to 7
    // before the dispatch below.
    c.V0 = (uint)(i.ReadU32((uint)(c.S1 + 52)));
    c.V0 = (uint)(c.V0 & 256);
    if (c.V0 == 0) {
        c.V0 = (uint)(0 + 7);
    } else {
        c.V0 = (uint)(0 + 7);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 44)));
        if (c.V1 == c.V0) {
            c.V0 = (uint)(0 + 7);
            goto L_801DD6CC;
        }
        c.V0 = (uint)(0 + 7);
        i.WriteU16((uint)(c.S1 + 124), (ushort)(0));
        i.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
    }
    c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 44)));
L_801DD6CC:
    c.V0 = ((uint)c.V1) < ((uint)(short)(0 + 8)) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = (uint)(c.V1 << 2);
    } else {
        c.V0 = (uint)(c.V1 << 2);
        c.At = (uint)(2149318656);
        c.At = (uint)(c.At + c.V0);
        c.V0 = (uint)(i.ReadU32((uint)(c.At + 0xCF8)));
        switch (c.V0) {
            case 2149439224: goto L_801DD6F8;
            case 2149439416: goto L_801DD7B8;
            case 2149439532: goto L_801DD82C;
            case 2149439888: goto L_801DD990;
            case 2149439956: goto L_801DD9D4;
            case 2149440028: goto L_801DDA1C;
            case 2149440116: goto L_801DDA74;
            case 2149440156: goto L_801DDA9C;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
// Initializes from table + 3268; S2 holds 2 for the +48 tests in this block.
L_801DD6F8:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 3268);
        c.S2 = (uint)(0 + 2);
        c.RA = (uint)(2149439240);
        InitializeEntity_no4(c, m);
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        if (c.V0 == c.S2) {
            c.V0 = (uint)(i.ReadU32((uint)(c.S1 + 52)));
            c.V0 = (uint)(c.V0 | 8192);
            i.WriteU32((uint)(c.S1 + 52), (uint)(c.V0));
        }
        c.RA = (uint)(2149439280);
        // +20 becomes the inverse of bit 0 of GetSideToPlayer_no4's result. The first creation
        // passes 87 in A0 and, in A1, the address 188 bytes past this record.
        GetSideToPlayer_no4(c, m);
        c.A0 = (uint)(0 + 87);
        c.A1 = (uint)(c.S1 + 188);
        c.V0 = (uint)(c.V0 ^ 1);
        c.V0 = (uint)(c.V0 & 1);
        i.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
        c.RA = (uint)(2149439304);
        CreateEntityFromCurrentEntity_no4(c, m);
        // When +48 is zero, only that first record is created. Otherwise a second record is
        // requested from the dispatcher; if none comes back, +48 is cleared via L_801DD864.
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        if (c.V0 == 0) {
            goto L_801DDBD8;
        }
        c.A0 = (uint)(2148007936);
        c.A0 = (uint)(c.A0 - 22184);
        c.A1 = (uint)(c.A0 + 6016);
        c.RA = (uint)(2149439336);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
        c.S0 = (uint)(c.V0);
        if (c.S0 == 0) {
            c.A0 = (uint)(0 + 88);
            goto L_801DD864;
        }
        c.A0 = (uint)(0 + 88);
        c.A1 = (uint)(c.S0);
        c.RA = (uint)(2149439356);
        // The new record, created with 88, and this one point at each other through +128, and the
        // new +36 is this record's +36 minus one. With +48 of 2, the partner's +48 becomes 1 and
        // this record's +60 becomes 0. +86 is then set to 15.
        CreateEntityFromCurrentEntity_no4(c, m);
        i.WriteU32((uint)(c.S0 + 128), (uint)(c.S1));
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 36)));
        c.V0 = (uint)(c.V0 - 1);
        i.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        if (c.V0 != c.S2) {
            i.WriteU32((uint)(c.S1 + 128), (uint)(c.S0));
        } else {
            i.WriteU32((uint)(c.S1 + 128), (uint)(c.S0));
            c.V0 = (uint)(0 + 1);
            i.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
            i.WriteU16((uint)(c.S1 + 60), (ushort)(0));
        }
        c.V0 = (uint)(0 + 15);
        i.WriteU16((uint)(c.S1 + 86), (ushort)(c.V0));
        goto L_801DDBD8;
// With +46 nonzero, this animates with table + 12300 and calls SetStep_no4(2) once the animation
// returns zero. With +46 zero, it waits for bit 0 of UnkCollisionFunc3_no4's result; then a
// nonzero +48 goes to SetStep_no4(2), while a zero +48 clears +80 and +82 and increments +46, so
// the next call takes the animation path.
L_801DD7B8:
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 46)));
        if (c.V0 != 0) {
            c.A0 = (uint)(2149056512);
            c.A0 = (uint)(c.A0 + 12300);
            c.A1 = (uint)(c.S1);
            c.RA = (uint)(2149439448);
            AnimateEntity_no4(c, m);
            if (c.V0 != 0) {
                goto L_801DDBD8;
            }
            goto L_801DDA3C;
        }
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12116);
        c.RA = (uint)(2149439480);
        UnkCollisionFunc3_no4(c, m);
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 == 0) {
            goto L_801DDBD8;
        }
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        if (c.V0 != 0) {
            goto L_801DDA3C;
        }
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 46)));
        i.WriteU16((uint)(c.S1 + 80), (ushort)(0));
        i.WriteU16((uint)(c.S1 + 82), (ushort)(0));
        c.V0 = (uint)(c.V0 + 1);
        i.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
        goto L_801DDBD8;
// S2 keeps the x distance. A record with nonzero +48 animates and needs a partner in +128; without
// one, +48 is cleared, so later calls take the +48 = 0 path.
L_801DD82C:
        c.RA = (uint)(2149439540);
        GetDistanceToPlayerX_no4(c, m);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        if (c.V1 == 0) {
            c.S2 = (uint)(c.V0);
            goto L_801DD8D4;
        }
        c.S2 = (uint)(c.V0);
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12224);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149439572);
        AnimateEntity_no4(c, m);
        c.S0 = (uint)(i.ReadU32((uint)(c.S1 + 128)));
        if (c.S0 != 0) {
            c.V0 = (uint)(c.S2 << 16);
            goto L_801DD86C;
        }
        c.V0 = (uint)(c.S2 << 16);
L_801DD864:
        i.WriteU16((uint)(c.S1 + 48), (ushort)(0));
        goto L_801DDBD8;
L_801DD86C:
        c.V0 = (uint)(((int)c.V0) >> (int)(16 & 0x1F));
        c.V0 = ((int)c.V0) < ((int)(short)(0 + 96)) ? 1u : 0u;
        // A record within both x < 96 and y < 80 goes to L_801DD89C. Otherwise only +48 of 2 goes
        // there, and any other value walks.
        if (c.V0 != 0) {
            c.RA = (uint)(2149439620);
            GetDistanceToPlayerY_no4(c, m);
            c.V0 = ((int)c.V0) < ((int)(short)(0 + 80)) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801DD89C;
            }
        }
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        c.V0 = (uint)(0 + 2);
        if (c.V1 != c.V0) {
            goto L_801DD944;
        }
// Calls SetStep_no4(6), sets the partner's +124 to 4 and increments the partner's +44. With +48 of
// 2, this record's +60 also becomes 3.
L_801DD89C:
        c.A0 = (uint)(0 + 6);
        c.RA = (uint)(2149439656);
        SetStep_no4(c, m);
        c.V0 = (uint)(i.ReadU16((uint)(c.S0 + 44)));
        c.V1 = (uint)(0 + 4);
        i.WriteU16((uint)(c.S0 + 124), (ushort)(c.V1));
        c.V0 = (uint)(c.V0 + 1);
        i.WriteU16((uint)(c.S0 + 44), (ushort)(c.V0));
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 48)));
        c.V0 = (uint)(0 + 2);
        if (c.V1 != c.V0) {
            c.V0 = (uint)(0 + 3);
            goto L_801DDBD8;
        }
        c.V0 = (uint)(0 + 3);
        i.WriteU16((uint)(c.S1 + 60), (ushort)(c.V0));
        goto L_801DDBD8;
// For +48 of zero: animates with table + 12172 and compares bit 0 of +20 with
// GetSideToPlayer_no4's result. When the bits differ, distances below 34 call SetStep_no4(4); when
// they match, distances below 28 call SetStep_no4(5). Any larger distance walks.
L_801DD8D4:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12172);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149439716);
        AnimateEntity_no4(c, m);
        c.RA = (uint)(2149439724);
        GetSideToPlayer_no4(c, m);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 20)));
        c.V1 = (uint)(c.V1 ^ c.V0);
        c.V1 = (uint)(c.V1 & 1);
        if (c.V1 == 0) {
            c.V0 = (uint)(c.S2 << 16);
        } else {
            c.V0 = (uint)(c.S2 << 16);
            c.V0 = (uint)(((int)c.V0) >> (int)(16 & 0x1F));
            c.V0 = ((int)c.V0) < ((int)(short)(0 + 34)) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_801DD944;
            }
            c.A0 = (uint)(0 + 4);
            c.RA = (uint)(2149439772);
            SetStep_no4(c, m);
            goto L_801DDBD8;
        }
        c.V0 = (uint)(((int)c.V0) >> (int)(16 & 0x1F));
        c.V0 = ((int)c.V0) < ((int)(short)(0 + 28)) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = (uint)(0 + 5);
            c.RA = (uint)(2149439804);
            SetStep_no4(c, m);
            goto L_801DDBD8;
        }
// Walking sets +8 to 16384 when +20 is nonzero and to -16384 (4294950912) when it is zero. When
// UnkCollisionFunc2_no4's result has both bits of mask 96 set, +8 is subtracted from the 32-bit
// +0, for example 16384 less.
L_801DD944:
        c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 20)));
        if (c.V0 != 0) {
            c.V0 = (uint)(16384);
        } else {
            c.V0 = (uint)(16384);
            c.V0 = (uint)(4294950912);
        }
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12132);
        i.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
        c.RA = (uint)(2149439848);
        UnkCollisionFunc2_no4(c, m);
        c.V0 = (uint)(c.V0 & 96);
        c.V1 = (uint)(0 + 96);
        if (c.V0 != c.V1) {
            goto L_801DDBD8;
        }
        c.V0 = (uint)(i.ReadU32((uint)(c.S1 + 0)));
        c.V1 = (uint)(i.ReadU32((uint)(c.S1 + 8)));
        c.V0 = (uint)(c.V0 - c.V1);
        i.WriteU32((uint)(c.S1 + 0), (uint)(c.V0));
        goto L_801DDBD8;
// Once the animation at table + 12300 returns zero, +44 becomes 1, +8 becomes ±16384 by +20 as in
// walking, and +12 becomes -262144.
L_801DD990:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12300);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149439904);
        AnimateEntity_no4(c, m);
        if (c.V0 != 0) {
            c.V0 = (uint)(0 + 1);
            goto L_801DDBD8;
        }
        c.V0 = (uint)(0 + 1);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 20)));
        if (c.V1 == 0) {
            i.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
        } else {
            i.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
            c.V0 = (uint)(16384);
            goto L_801DD9C4;
        }
        c.V0 = (uint)(4294950912);
L_801DD9C4:
        i.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
        c.V0 = (uint)(4294705152);
        i.WriteU32((uint)(c.S1 + 12), (uint)(c.V0));
        goto L_801DDBD8;
// If the low 16 bits of the animation result are zero, SetStep_no4(2) is called. Otherwise, when
// bit 128 is set and +80 equals 3, positional sound 1581 plays.
L_801DD9D4:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12196);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149439972);
        AnimateEntity_no4(c, m);
        c.V1 = (uint)(c.V0);
        c.V0 = (uint)(c.V1 << 16);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V1 & 128);
            goto L_801DDA3C;
        }
        c.V0 = (uint)(c.V1 & 128);
        if (c.V0 == 0) {
            c.V0 = (uint)(0 + 3);
            goto L_801DDBD8;
        }
        c.V0 = (uint)(0 + 3);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 80)));
        if (c.V1 != c.V0) {
            goto L_801DDBD8;
        }
        c.A0 = (uint)(0 + 1581);
        c.RA = (uint)(2149440020);
        PlaySfxPositional_no4(c, m);
        goto L_801DDBD8;
// Same pattern as the previous state, using table + 12216, +80 equal to 2 and sound 1736.
L_801DDA1C:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12216);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149440044);
        AnimateEntity_no4(c, m);
        c.V1 = (uint)(c.V0);
        c.V0 = (uint)(c.V1 << 16);
        if (c.V0 != 0) {
            c.V0 = (uint)(c.V1 & 128);
            goto L_801DDA4C;
        }
        c.V0 = (uint)(c.V1 & 128);
L_801DDA3C:
        c.A0 = (uint)(0 + 2);
        c.RA = (uint)(2149440068);
        SetStep_no4(c, m);
        goto L_801DDBD8;
L_801DDA4C:
        if (c.V0 == 0) {
            c.V0 = (uint)(0 + 2);
            goto L_801DDBD8;
        }
        c.V0 = (uint)(0 + 2);
        c.V1 = (uint)(i.ReadU16((uint)(c.S1 + 80)));
        if (c.V1 != c.V0) {
            goto L_801DDBD8;
        }
        c.A0 = (uint)(0 + 1736);
        c.RA = (uint)(2149440108);
        PlaySfxPositional_no4(c, m);
        goto L_801DDBD8;
// When the animation at table + 12248 returns zero, calls SetStep_no4(2) and clears +48.
L_801DDA74:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12248);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149440132);
        AnimateEntity_no4(c, m);
        if (c.V0 != 0) {
            goto L_801DDBD8;
        }
        c.A0 = (uint)(0 + 2);
        c.RA = (uint)(2149440148);
        SetStep_no4(c, m);
        i.WriteU16((uint)(c.S1 + 48), (ushort)(0));
        goto L_801DDBD8;
// A zero low half calls the dispatched routine with A0 = 2 and A1 = 1668. Otherwise, with bit 128
// set and signed +86 at least 29, sound 1621 plays and a record is requested; +124 increments
// whether or not a record was returned.
L_801DDA9C:
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 12264);
        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149440172);
        AnimateEntity_no4(c, m);
        c.V1 = (uint)(c.V0);
        c.V0 = (uint)(c.V1 << 16);
        if (c.V0 != 0) {
            c.V0 = (uint)(c.V1 & 128);
        } else {
            c.V0 = (uint)(c.V1 & 128);
            c.A0 = (uint)(0 + 2);
            c.A1 = (uint)(0 + 1668);
            c.RA = (uint)(2149440200);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149377668u);
            goto L_801DDBD8;
        }
        if (c.V0 != 0) {
            c.V0 = (uint)((short)i.ReadU16((uint)(c.S1 + 86)));
            c.V0 = ((int)c.V0) < ((int)(short)(0 + 29)) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = (uint)(0 + 1621);
                c.RA = (uint)(2149440244);
                PlaySfxPositional_no4(c, m);
                c.A0 = (uint)(2148007936);
                c.A0 = (uint)(c.A0 - 10152);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = (uint)(2149440260);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                c.S0 = (uint)(c.V0);
                if (c.S0 == 0) {
                    c.A0 = (uint)(0 + 2);
                } else {
                    c.A0 = (uint)(0 + 2);
                    c.A1 = (uint)(c.S0);
                    c.RA = (uint)(2149440280);
                    CreateEntityFromCurrentEntity_no4(c, m);
                    // The signed +124 indexes halfword tables: the new +6 gains the entry at table
                    // + 12156 + 2 * (+124). The new +2 moves by the entry at table + 12140 + 2 *
                    // (+124), subtracted when +20 is nonzero and added when it is zero. For +124 =
                    // 1, these are the entries at 12158 and 12142.
                    c.V0 = (uint)((short)i.ReadU16((uint)(c.S1 + 124)));
                    c.V1 = (uint)(i.ReadU16((uint)(c.S0 + 6)));
                    c.V0 = (uint)(c.V0 << 1);
                    c.At = (uint)(2149056512);
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = (uint)(i.ReadU16((uint)(c.At + 12156)));
                    c.V1 = (uint)(c.V1 + c.V0);
                    i.WriteU16((uint)(c.S0 + 6), (ushort)(c.V1));
                    c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 20)));
                    if (c.V0 != 0) {
                        c.V0 = (uint)((short)i.ReadU16((uint)(c.S1 + 124)));
                        c.V1 = (uint)(i.ReadU16((uint)(c.S0 + 2)));
                        c.V0 = (uint)(c.V0 << 1);
                        c.At = (uint)(2149056512);
                        c.At = (uint)(c.At + c.V0);
                        c.V0 = (uint)(i.ReadU16((uint)(c.At + 12140)));
                        c.V1 = (uint)(c.V1 - c.V0);
                    } else {
                        c.V0 = (uint)((short)i.ReadU16((uint)(c.S1 + 124)));
                        c.V1 = (uint)(i.ReadU16((uint)(c.S0 + 2)));
                        c.V0 = (uint)(c.V0 << 1);
                        c.At = (uint)(2149056512);
                        c.At = (uint)(c.At + c.V0);
                        c.V0 = (uint)(i.ReadU16((uint)(c.At + 12140)));
                        c.V1 = (uint)(c.V1 + c.V0);
                    }
                    i.WriteU16((uint)(c.S0 + 2), (ushort)(c.V1));
                }
                c.V0 = (uint)(i.ReadU16((uint)(c.S1 + 124)));
                c.V0 = (uint)(c.V0 + 1);
                i.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
            }
        }
    }
// Shared exit that restores RA, S0–S2 and the 32-byte frame.
L_801DDBD8:
    c.RA = (uint)(i.ReadU32((uint)(c.SP + 28)));
    c.S2 = (uint)(i.ReadU32((uint)(c.SP + 24)));
    c.S1 = (uint)(i.ReadU32((uint)(c.SP + 20)));
    c.S0 = (uint)(i.ReadU32((uint)(c.SP + 16)));
    c.SP = (uint)(c.SP + 32);
    return;
}
/// <summary>
/// Per-call handler for the record in A0, kept in S0, that mirrors fields from 188 bytes before it.
/// The offsets -186, -182, -168, -128, -102 and -150 match +2, +6, +20, +60, +86 and +38 of a
/// record at that distance, which is where EntitySkeletonApe_no4 creates with S1 + 188. The record
/// initializes from table + 3292 only while its own +44 is zero.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntitySkeletonApePunch_no4(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
    var i = (PSMemory)m;
    c.SP = (uint)(c.SP - 24);
    i.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
    c.S0 = (c.A0);
    i.WriteU32((uint)(c.SP + 20), (uint)(c.RA));
    c.V0 = (uint)(i.ReadU16((uint)(c.S0 + 44)));
    if (c.V0 == 0) {
        c.A0 = (uint)(2149056512);
        c.A0 = (uint)(c.A0 + 3292);
        c.RA = (uint)(2149440492);
        InitializeEntity_no4(c, m);
    }
    c.V0 = (uint)(i.ReadU16((uint)(c.S0 - 102)));
    // The index is (u16 at -102) - 9, kept to 16 bits, and is used only when below 6; otherwise it
    // is 0. So 11 gives 2, while 5 wraps to 65532 and 15 gives 6, both falling back to 0.
    c.V1 = (uint)(c.V0 + 4294967287);
    c.V0 = (uint)(c.V1 & 65535);
    c.V0 = ((uint)c.V0) < ((uint)(short)(0 + 6)) ? 1u : 0u;
    if (c.V0 != 0) {
        c.V1 = (uint)(c.V1 & 65535);
    } else {
        c.V1 = (uint)(c.V1 & 65535);
        c.V1 = (uint)(0);
        c.V1 = (uint)(c.V1 & 65535);
    }
    // Each index selects a 4-byte row. Halfwords at 12320 and 12322 go to +16 and +18, and bytes
    // at 12340 and 12342 go to bytes +70 and +71; index 2 reads 8 bytes further.
    c.V1 = (uint)(c.V1 << 2);
    c.At = (uint)(2149056512);
    c.At = (uint)(c.At + c.V1);
    c.V0 = (uint)(i.ReadU16((uint)(c.At + 12320)));
    c.A0 = (uint)(i.ReadU16((uint)(c.S0 - 182)));
    i.WriteU16((uint)(c.S0 + 16), (ushort)(c.V0));
    c.At = (uint)(2149056512);
    c.At = (uint)(c.At + c.V1);
    c.V0 = (uint)(i.ReadU16((uint)(c.At + 12322)));
    i.WriteU16((uint)(c.S0 + 18), (ushort)(c.V0));
    c.At = (uint)(2149056512);
    c.At = (uint)(c.At + c.V1);
    c.V0 = (uint)(i.ReadU8((uint)(c.At + 12340)));
    i.WriteU8((uint)(c.S0 + 70), (byte)(c.V0));
    c.V0 = (uint)(i.ReadU16((uint)(c.S0 - 168)));
    c.At = (uint)(2149056512);
    c.At = (uint)(c.At + c.V1);
    c.A1 = (uint)(i.ReadU8((uint)(c.At + 12342)));
    c.V1 = (uint)(i.ReadU16((uint)(c.S0 - 186)));
    // Copies +20, +2 and +6 directly, but copies only bit 0 of the -128 value into +60.
    i.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
    c.V0 = (uint)(i.ReadU16((uint)(c.S0 - 128)));
    i.WriteU16((uint)(c.S0 + 2), (ushort)(c.V1));
    c.V1 = (uint)(i.ReadU16((uint)(c.S0 - 150)));
    i.WriteU16((uint)(c.S0 + 6), (ushort)(c.A0));
    i.WriteU8((uint)(c.S0 + 71), (byte)(c.A1));
    c.V0 = (uint)(c.V0 & 1);
    i.WriteU16((uint)(c.S0 + 60), (ushort)(c.V0));
    // All copies happen on each call before this check; the record is destroyed when the halfword
    // at -150 is anything other than 86.
    c.V0 = (uint)(0 + 86);
    if (c.V1 != c.V0) {
        c.A0 = (uint)(c.S0);
        c.RA = (uint)(2149440664);
        DestroyEntity_no4(c, m);
    }
    c.RA = (uint)(i.ReadU32((uint)(c.SP + 20)));
    c.S0 = (uint)(i.ReadU32((uint)(c.SP + 16)));
    c.SP = (uint)(c.SP + 24);
    return;
}
/// <summary>
/// Leaf routine with no frame that places record A0 relative to record A1. A0's +6 becomes A1's +6
/// plus 4294967268, which wraps to 28 less.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void SkeletonApeBarrelHelper_no4(ZalriVel.Runtime.Context.CpuContext c, IMemory m) {
    var i = (PSMemory)m;
    c.V0 = (uint)(i.ReadU16((uint)(c.A1 + 6)));
    c.V0 = (uint)(c.V0 + 4294967268);
    i.WriteU16((uint)(c.A0 + 6), (ushort)(c.V0));
    c.V1 = (uint)(i.ReadU16((uint)(c.A1 + 2)));
    // A0's +2 ends as A1's +2 minus 10 when A0's +20 is nonzero, and plus 10 when it is zero; A1
    // at 100 gives 90 or 110.
    c.V0 = (uint)(i.ReadU16((uint)(c.A0 + 20)));
    if (c.V0 == 0) {
        i.WriteU16((uint)(c.A0 + 2), (ushort)(c.V1));
    } else {
        i.WriteU16((uint)(c.A0 + 2), (ushort)(c.V1));
        c.V0 = (uint)(c.V1 + 4294967286);
        goto L_80115578;
    }
    c.V0 = (uint)(c.V1 + 10);
L_80115578:
    i.WriteU16((uint)(c.A0 + 2), (ushort)(c.V0));
    return;
}
    }
}
