/*
 * Runs one pass of box overlap tests and hit handling over two fixed arrays of 188-byte records,
 * reached through the register file c and the memory m. The first loop works on the 48 records
 * starting at 2147942400+13272. For each one it copies the +60 flag word into a 4-byte slot table
 * at 528482304, and for records that pass the range test it also writes a 16-byte box into a table
 * at 528482304+192, indexed the same way. The second loop walks the 128 records starting at
 * 2147942400+25304 as targets. It counts down their counter bytes, tests their box against records
 * 1 to 47 and then against record 0, and on a hit resolves the amount on the record named at +92
 * or on the target itself, with spawns, drops and the L_EnemyKilled steps. A last loop steps nodes
 * of a linked list whose head comes from a global index.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;
using U8 = System.Byte; using I8 = System.SByte; using U16 = System.UInt16; using I16 = System.Int16; using U32 = System.UInt32; using I32 = System.Int32; using U64 = System.UInt64; using I64 = System.Int64; using F32 = System.Single; using F64 = System.Double;
namespace Recompiled {
    public static partial class SoTN_nz0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_nz0_Impl(CpuContext c, IMemory m) {
            // Every field access goes through the PSMemory view of m. The registers saved into the
            // frame below (RA, FP, S0 to S7) get their entry values back at the end. V0, V1, A0 to
            // A3 and At are left holding whatever the last step put there.
            var mem = (PSMemory)m;
            // The 96-byte frame keeps the saved registers at SP+56 to SP+92 and working values
            // below them. SP+16 holds the current y, SP+24 holds overlap scratch and later the
            // hitter's kind, SP+32 holds a target extent minus one, SP+40 holds the current record
            // address, and SP+48 holds the hit result byte.
            c.SP = c.SP - 96u;
            // A2 walks a table of 4-byte slots starting at 528482304, one slot per record of the
            // first array. 48 slots take 192 bytes, so the box table that S4 walks starts right
            // after it, at 528482304+192.
            c.A2 = 528482304u;
            mem.WriteU32(c.SP + 72, c.S4);
            c.S4 = 528482304u;
            c.S4 = c.S4 | 192u;
            // The first array starts at 2147942400+13272, and the loop stops before
            // 2147942400+22296; (22296-13272)/188 gives 48 records of 188 bytes.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 13272u;
            // V0 is set to 1 here, so the test below always picks the loop arm. Both arms store
            // the record pointer at SP+40, where the loop keeps it between passes.
            c.V0 = 1u;
            mem.WriteU32(c.SP + 92, c.RA);
            mem.WriteU32(c.SP + 88, c.FP);
            mem.WriteU32(c.SP + 84, c.S7);
            mem.WriteU32(c.SP + 80, c.S6);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 40, c.A3);
            } else {
                mem.WriteU32(c.SP + 40, c.A3);
                // A1 points 71 bytes into the record so its offsets reach the fields: A1-11 is
                // +60, A1-69 is +2, A1-51 is +20, A1-55 is +16, A1-65 is +6, A1-53 is +18, A1-1 is
                // +70, and A1 itself is +71.
                c.A1 = c.A3 + 71u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The +60 flag word goes into the slot even when it is zero. The attacker loop
                    // ANDs a slot with a target's mask, so a zero slot means that record can hit
                    // nothing this pass.
                    c.V0 = mem.ReadU16(c.A1 - 11);
                    if (c.V0 == 0u) {
                        mem.WriteU32(c.A2, c.V0);
                    } else {
                        mem.WriteU32(c.A2, c.V0);
                        // With bit 128 set, the slot keeps the full flag word but no box is
                        // written; control falls to L_SkipHitbox, so the box pointer still moves
                        // 16 bytes. The attacker loop sends such a record to L_HitByEntity without
                        // any box test.
                        c.V0 = c.V0 & 128u;
                        if (c.V0 == 0u) {
                            // The x written here is overwritten a few steps later, once the +16
                            // offset has been applied.
                            c.V1 = (uint)((short)mem.ReadU16(c.A1 - 69));
                            mem.WriteU32(c.S4, c.V1);
                            // When +20 is nonzero, the +16 offset is subtracted from the +2
                            // position; otherwise it is added. For +2 = 100 and +16 = 8 that gives
                            // 92 or 108.
                            c.V0 = mem.ReadU16(c.A1 - 51);
                            if (c.V0 != 0u) {
                                c.V0 = (uint)((short)mem.ReadU16(c.A1 - 55));
                                c.V0 = c.V1 - c.V0;
                            } else {
                                c.V0 = (uint)((short)mem.ReadU16(c.A1 - 55));
                                c.V0 = c.V0 + c.V1;
                            }
                            // From here the box's first word holds x even if the range tests below
                            // fail, because this write comes before them.
                            mem.WriteU32(c.S4, c.V0);
                            // y is the sum of the signed halves at +6 and +18. V1 keeps the +18
                            // value only until the +70 byte replaces it in the extent test.
                            c.A0 = (uint)((short)mem.ReadU16(c.A1 - 65));
                            c.V1 = (uint)((short)mem.ReadU16(c.A1 - 53));
                            c.V0 = mem.ReadU32(c.S4);
                            // Adding 32 and comparing unsigned against 321 accepts x from -32 to
                            // 288 in one test. x = 288 gives 320 and passes, x = 289 gives 321 and
                            // fails, and x = -40 wraps to a huge unsigned value and fails.
                            c.V0 = c.V0 + 32u;
                            c.V0 = (c.V0 < 321u) ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.S3 = c.A0 + c.V1;
                            } else {
                                c.S3 = c.A0 + c.V1;
                                // The same trick with 289 accepts y from -32 to 256.
                                c.V0 = c.S3 + 32u;
                                c.V0 = (c.V0 < 289u) ? 1u : 0u;
                                if (c.V0 != 0u) {
                                    // Both extent bytes, at +70 and +71, have to be nonzero for a
                                    // box to be stored. A zero in either falls through to clearing
                                    // the slot.
                                    c.V1 = mem.ReadU8(c.A1 - 1);
                                    if (c.V1 != 0u) {
                                        c.V0 = mem.ReadU8(c.A1);
                                        if (c.V0 != 0u) {
                                            goto L_StoreHitbox;
                                        }
                                    }
                                }
                            }
                            // A record that fails the range or extent tests gets a zero slot,
                            // which keeps it out of the attacker loop below.
                            mem.WriteU32(c.A2, 0u);
                            goto L_SkipHitbox;
                        L_StoreHitbox:
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.S3);
                            c.V0 = mem.ReadU8(c.A1);
                            c.S4 = c.S4 + 4u;
                            mem.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4u;
                            goto L_NextHitbox;
                        }
                    }
                L_SkipHitbox:
                    c.S4 = c.S4 + 16u;
                L_NextHitbox:
                    c.A2 = c.A2 + 4u;
                    c.A1 = c.A1 + 188u;
                    // The loop bound is tested on the pointer kept at SP+40, not on A1; both
                    // advance by 188.
                    c.A3 = mem.ReadU32(c.SP + 40);
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 22296u;
                    c.A3 = c.A3 + 188u;
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    mem.WriteU32(c.SP + 40, c.A3);
                }
                mem.WriteU32(c.SP + 40, c.A3);
            }
            // The second array runs from 2147942400+25304 up to 2148007936-16168: 24064 bytes, or
            // 128 records of 188 bytes. SP+40 again holds the current record, which is the target
            // of every test below.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 25304u;
            // V0 is set to 1 again, so the loop arm is the one taken.
            c.V0 = 1u;
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 40, c.A3);
            } else {
                mem.WriteU32(c.SP + 40, c.A3);
                // S7 sits 62 bytes into the target record and moves 188 per pass, in step with
                // SP+40. Its offsets: -2 is +60, +8 is +70, +9 is +71, -10 is +52, -42 is +20, -60
                // is +2, -46 is +16, -56 is +6, -44 is +18, -26 is +36, 0 is +62, +2 is +64, +4 is
                // +66, +6 is +68, +10 is +72, and +30 is +92.
                c.S7 = c.A3 + 62u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // S5 keeps the target's +60 flags for the whole pass. A zero flag word, or a
                    // zero extent byte at +70 or +71, sends the record straight to L_NextEntity.
                    c.S5 = mem.ReadU16(c.S7 - 2);
                    if (c.S5 != 0u) {
                        c.V0 = mem.ReadU8(c.S7 + 8);
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU8(c.S7 + 9);
                            if (c.V0 != 0u) {
                                // Bit 256 of the +52 word also skips the record, including the
                                // countdown below.
                                c.V0 = mem.ReadU32(c.S7 - 10);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u) {
                                    c.S0 = 0u;
                                } else {
                                    c.S0 = 0u;
                                    // Counts down the 11 bytes at +109 to +119 and leaves zeros at
                                    // zero. These bytes are read later at +109 plus a hitter's +58
                                    // value, and a nonzero byte blocks that hitter. A byte holding
                                    // 3 still blocks after this pass's step (2) and the next one
                                    // (1), and clears on the third.
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A3 = mem.ReadU32(c.SP + 40);
                                        c.V0 = c.S0 & 65535u;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V1 + 109);
                                        if (c.V0 == 0u) {
                                            c.S0 = c.S0 + 1u;
                                        } else {
                                            c.S0 = c.S0 + 1u;
                                            c.V0 = mem.ReadU8(c.V1 + 109);
                                            c.V0 = c.V0 - 1u;
                                            mem.WriteU8(c.V1 + 109, (byte)(c.V0 & 0xFFu));
                                        }
                                        c.V0 = c.S0 & 65535u;
                                        c.V0 = (c.V0 < 11u) ? 1u : 0u;
                                    } while (c.V0 != 0u);
                                    // The target's x is built as in the first loop, but from
                                    // unsigned 16-bit reads: S6 is +2 plus or minus +16, chosen by
                                    // whether +20 is zero.
                                    c.V0 = mem.ReadU16(c.S7 - 42);
                                    c.S6 = mem.ReadU16(c.S7 - 60);
                                    if (c.V0 == 0u) {
                                        goto L_FacingRight;
                                    }
                                    c.V0 = mem.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 - c.V0;
                                    goto L_StoreX;
                                // Reached only by a jump from the attacker loop, when the
                                // attacker's slot has bit 128 and its counter byte is zero. A3
                                // already holds 255, which becomes the hit result. The target's
                                // +68 takes the low 7 bits of the attacker's +106, and no box test
                                // is made.
                                L_HitByEntity:
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.FP + 106);
                                    mem.WriteU8(c.SP + 48, (byte)(c.A3 & 0xFFu));
                                    c.V0 = c.V0 & 127u;
                                    mem.WriteU16(c.S7 + 6, (ushort)(c.V0 & 0xFFFFu));
                                    goto L_CheckPlayerHit;
                                L_FacingRight:
                                    c.V0 = mem.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 + c.V0;
                                L_StoreX:
                                    c.S6 = c.V0;
                                    // Range test on 16 bits: (x+31), masked to 16 bits and
                                    // required to be below 319, accepts -31 to 287. x = -32 is
                                    // 65504, which plus 31 is 65535 and fails.
                                    c.V0 = c.S6 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.A0 = mem.ReadU16(c.S7 - 56);
                                    c.V1 = mem.ReadU16(c.S7 - 44);
                                    c.V0 = (c.V0 < 319u) ? 1u : 0u;
                                    // y, the sum of +6 and +18, is kept at SP+16 as a 16-bit
                                    // value. The midpoint step and the spawned records read it
                                    // from there.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0u) {
                                        mem.WriteU16(c.SP + 16, (ushort)(c.A0 & 0xFFFFu));
                                        goto L_NextEntity;
                                    }
                                    mem.WriteU16(c.SP + 16, (ushort)(c.A0 & 0xFFFFu));
                                    // The same test for y with 287 accepts -31 to 255.
                                    c.V0 = c.A0 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (c.V0 < 287u) ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        // S2 takes bits 1 to 5 of the target's flags (mask 62). An
                                        // attacker can hit only if its slot shares one of these
                                        // bits.
                                        c.S2 = c.S5 & 62u;
                                        goto L_NextEntity;
                                    }
                                    c.S2 = c.S5 & 62u;
                                    // Clears the hit result. Only the attacker loop, L_HitByEntity
                                    // or the record 0 test set it again.
                                    mem.WriteU8(c.SP + 48, 0);
                                    // These are the target's extents minus one: SP+32 = +70 - 1
                                    // for x, and S3 = +71 - 1 for y. With attacker extent 8 and
                                    // target extent 5, the summed reach is 8 + 4 = 12.
                                    c.V0 = mem.ReadU8(c.S7 + 9);
                                    c.V1 = mem.ReadU8(c.S7 + 8);
                                    c.S3 = c.V0 - 1u;
                                    c.V1 = c.V1 - 1u;
                                    // No mask bits means no attacker can match, so the loop is
                                    // skipped and control goes to the record 0 test.
                                    if (c.S2 == 0u) {
                                        mem.WriteU32(c.SP + 32, c.V1);
                                    } else {
                                        mem.WriteU32(c.SP + 32, c.V1);
                                        // Attacker loop state starts at record 1 of the first
                                        // array: A2 at slot 1 (528482304|4), S4 at box 1 (192+16 =
                                        // 208), and FP at 2147942400+13460, which is 13272+188.
                                        // Record 0 is tested separately at L_CheckPlayerHit.
                                        c.A2 = 528482304u;
                                        c.A2 = c.A2 | 4u;
                                        c.S4 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13460u;
                                        c.V0 = 1u;
                                        if (c.V0 == 0u) {
                                            c.S4 = c.S4 | 208u;
                                        } else {
                                            c.S4 = c.S4 | 208u;
                                            // S1 = FP+72, so S1-14 is the attacker's +58, S1-20
                                            // its +52, S1+34 its +106, S1+112 its +184, and S1
                                            // itself its +72 byte.
                                            c.S1 = c.FP + 72u;
                                            while (true) {
                                                Interrupts.Poll(c, m);
                                                // The attacker's slot must share a bit with the
                                                // target's mask; otherwise the attacker is skipped
                                                // with A2 and S4 moved on.
                                                c.V1 = mem.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535u;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0u) {
                                                    // The attacker's +58 value indexes the target's
                                                    // counter bytes at +109. A nonzero byte means this
                                                    // attacker is still blocked, and control drops to
                                                    // the plain skip step.
                                                    c.V0 = mem.ReadU16(c.S1 - 14);
                                                    c.A3 = mem.ReadU32(c.SP + 40);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = mem.ReadU8(c.V0 + 109);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = c.V1 & 128u;
                                                    } else {
                                                        c.V0 = c.V1 & 128u;
                                                        // Slot bit 128 means the hit counts without a box
                                                        // test; see L_HitByEntity.
                                                        if (c.V0 != 0u) {
                                                            c.A3 = 255u;
                                                            goto L_HitByEntity;
                                                        }
                                                        c.A3 = 255u;
                                                        // X overlap: let r be the attacker extent plus
                                                        // SP+32, and d the attacker x minus the target x.
                                                        // The 16-bit value d + r is compared with 2r, so a
                                                        // hit needs -r <= d <= r. Example with r = 12 and
                                                        // target x 110: attacker x 100 gives d + r = 2, not
                                                        // above 24, so it is a hit. Attacker x 130 gives 32,
                                                        // a miss. Attacker x 80 gives -18, which is 65518 as
                                                        // 16 bits, also a miss.
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU32(c.SP + 32);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 24, (ushort)(c.V0 & 0xFFFFu));
                                                        c.V0 = mem.ReadU16(c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0u) {
                                                            // On an X miss, S4 stands at box+8 here, and the
                                                            // miss step adds 8 more to reach the next box.
                                                            c.S4 = c.S4 + 4u;
                                                        } else {
                                                            c.S4 = c.S4 + 4u;
                                                            // The Y overlap test has the same form, using the
                                                            // attacker's +12 extent and S3. A miss adds 4 to S4
                                                            // here. A hit leaves S4 16 bytes past the attacker's
                                                            // box, which is where the midpoint step reads from.
                                                            c.V0 = mem.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4u;
                                                            c.V1 = mem.ReadU32(c.S4);
                                                            c.A3 = mem.ReadU16(c.SP + 16);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            mem.WriteU16(c.SP + 24, (ushort)(c.V0 & 0xFFFFu));
                                                            c.V0 = mem.ReadU16(c.SP + 24);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                            if (c.V0 != 0u) {
                                                                c.S4 = c.S4 + 4u;
                                                            } else {
                                                                c.S4 = c.S4 + 4u;
                                                                // A0 is the attacker's +106. If the attacker's and
                                                                // the target's +52 words both have bit 1048576, only
                                                                // the kind (the low 7 bits of A0) is stored, and the
                                                                // writes to the attacker below are skipped.
                                                                c.A0 = mem.ReadU16(c.S1 + 34);
                                                                c.V0 = mem.ReadU32(c.S1 - 20);
                                                                c.V1 = mem.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576u;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0u) {
                                                                    c.S0 = c.A0 & 127u;
                                                                } else {
                                                                    c.S0 = c.A0 & 127u;
                                                                    // The attacker's +184 gets the target's address, and
                                                                    // its +72 byte gets 3 when the target's flags have
                                                                    // bit 8, otherwise 1.
                                                                    c.A3 = mem.ReadU32(c.SP + 40);
                                                                    c.V0 = c.S5 & 8u;
                                                                    if (c.V0 == 0u) {
                                                                        mem.WriteU32(c.S1 + 112, c.A3);
                                                                    } else {
                                                                        mem.WriteU32(c.S1 + 112, c.A3);
                                                                        c.A3 = 3u;
                                                                        mem.WriteU8(c.S1, (byte)(c.A3 & 0xFFu));
                                                                        goto L_HitParamsSet;
                                                                    }
                                                                    c.V0 = 1u;
                                                                    mem.WriteU8(c.S1, (byte)(c.V0 & 0xFFu));
                                                                L_HitParamsSet:
                                                                    c.V0 = c.S0 & 65535u;
                                                                    c.A3 = 3u;
                                                                    if (c.V0 != c.A3) {
                                                                        c.V1 = c.S0 & 65535u;
                                                                    } else {
                                                                        c.V1 = c.S0 & 65535u;
                                                                        c.V0 = mem.ReadU32(c.S7 - 10);
                                                                        c.V0 = c.V0 & 32768u;
                                                                        if (c.V0 == 0u) {
                                                                            c.V0 = 4u;
                                                                            goto L_CheckElement4;
                                                                        }
                                                                        c.V0 = 4u;
                                                                        c.V0 = 2147745792u;
                                                                        c.V0 = mem.ReadU32(c.V0 - 14372);
                                                                        c.A0 = 1553u;
                                                                        // RA gets a fixed value before each call here and in
                                                                        // later calls. The entry RA saved at SP+92 is
                                                                        // restored at the end, so these loads do not leak
                                                                        // out of the method.
                                                                        c.RA = 2149293252u;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2u;
                                                                        mem.WriteU8(c.S1, (byte)(c.V0 & 0xFFu));
                                                                        c.V1 = c.S0 & 65535u;
                                                                    }
                                                                    c.V0 = 4u;
                                                                // V1 holds the kind and V0 is 4 on both paths into
                                                                // this step. Kind 4 against a target whose +52 has
                                                                // bit 16384 gets the same call and the same +72
                                                                // value of 2.
                                                                L_CheckElement4:
                                                                    if (c.V1 != c.V0) {
                                                                        c.A3 = 255u;
                                                                        goto L_StoreHitResult;
                                                                    }
                                                                    c.A3 = 255u;
                                                                    c.V0 = mem.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 16384u;
                                                                    if (c.V0 == 0u) {
                                                                        goto L_StoreHitResult;
                                                                    }
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149293316u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)(c.V0 & 0xFFu));
                                                                }
                                                                c.A3 = 255u;
                                                            L_StoreHitResult:
                                                                mem.WriteU16(c.S7 + 6, (ushort)(c.S0 & 0xFFFFu));
                                                                mem.WriteU8(c.SP + 48, (byte)(c.A3 & 0xFFu));
                                                                goto L_CheckPlayerHit;
                                                            }
                                                            // On a Y miss, A2 advances here; S4 has already
                                                            // moved to the next box.
                                                            c.A2 = c.A2 + 4u;
                                                            goto L_NextAttacker;
                                                        }
                                                        c.A2 = c.A2 + 4u;
                                                        c.S4 = c.S4 + 8u;
                                                        goto L_NextAttacker;
                                                    }
                                                }
                                                // A skipped attacker (no shared bit, or a nonzero
                                                // counter byte) moves both table pointers on by one
                                                // entry.
                                                c.A2 = c.A2 + 4u;
                                                c.S4 = c.S4 + 16u;
                                            L_NextAttacker:
                                                c.FP = c.FP + 188u;
                                                c.V0 = 2147942400u;
                                                c.V0 = c.V0 + 22296u;
                                                c.V0 = (c.FP < c.V0) ? 1u : 0u;
                                                if (c.V0 == 0u) {
                                                    break;
                                                }
                                                c.S1 = c.S1 + 188u;
                                            }
                                            c.S1 = c.S1 + 188u;
                                        }
                                    }
                                L_CheckPlayerHit:
                                    c.V0 = c.S5 & 1u;
                                    if (c.V0 != 0u) {
                                        // If an attacker has already hit, the record 0 test is
                                        // skipped, and resolution uses that attacker, still held
                                        // in FP.
                                        c.V0 = mem.ReadU8(c.SP + 48);
                                        if (c.V0 != 0u) {
                                            c.A2 = 528482304u;
                                            goto L_ResolveHit;
                                        }
                                        c.A2 = 528482304u;
                                        // FP now points at record 0 (2147942400+13272). Its +58
                                        // value, read at 2147942400+13330, indexes the target's
                                        // counter bytes, as in the attacker loop.
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13272u;
                                        c.V0 = 2147942400u;
                                        c.V0 = mem.ReadU16(c.V0 + 13330);
                                        c.A3 = mem.ReadU32(c.SP + 40);
                                        c.S4 = 528482304u;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V0 + 109);
                                        if (c.V0 != 0u) {
                                            c.S4 = c.S4 | 192u;
                                        } else {
                                            c.S4 = c.S4 | 192u;
                                            // Slot 0 must have bit 1 set. The same x and y overlap
                                            // tests then run against box 0, at 528482304+192 to
                                            // +204.
                                            c.V0 = mem.ReadU32(c.A2);
                                            c.V0 = c.V0 & 1u;
                                            if (c.V0 != 0u) {
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = mem.ReadU32(c.V1 + 196);
                                                c.A3 = mem.ReadU32(c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24, (ushort)(c.V0 & 0xFFFFu));
                                                c.V0 = mem.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0u) {
                                                    c.S4 = c.S4 | 200u;
                                                } else {
                                                    c.S4 = c.S4 | 200u;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = 528482304u;
                                                    c.V1 = 528482304u;
                                                    c.V1 = mem.ReadU32(c.V1 + 204);
                                                    c.A3 = mem.ReadU16(c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 24, (ushort)(c.V0 & 0xFFFFu));
                                                    c.V0 = mem.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0u) {
                                                        c.S4 = c.S4 | 208u;
                                                    } else {
                                                        c.S4 = c.S4 | 208u;
                                                        // On overlap, if the target's +64 is nonzero, record
                                                        // 0 is updated only when its signed +62 (read at
                                                        // 2147942400+13334) is below the target's +64.
                                                        // Example: 5 against 10 updates; 10 against 10 does
                                                        // not.
                                                        c.V1 = (uint)((short)mem.ReadU16(c.S7 + 2));
                                                        if (c.V1 != 0u) {
                                                            c.V0 = 2147942400u;
                                                            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 13334));
                                                            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = c.S5 & 8u;
                                                            } else {
                                                                // Record 0's +184 takes the target's address, and
                                                                // its +72 byte takes 3 or 1 depending on the
                                                                // target's bit 8, as the attacker loop does.
                                                                c.V0 = c.S5 & 8u;
                                                                c.A3 = mem.ReadU32(c.SP + 40);
                                                                c.At = 2147942400u;
                                                                mem.WriteU32(c.At + 13456, c.A3);
                                                                if (c.V0 == 0u) {
                                                                    c.A3 = 3u;
                                                                } else {
                                                                    c.A3 = 3u;
                                                                    c.At = 2147942400u;
                                                                    mem.WriteU8(c.At + 13344, (byte)(c.A3 & 0xFFu));
                                                                    goto L_PlayerHitParamsSet;
                                                                }
                                                                c.V0 = 1u;
                                                                c.At = 2147942400u;
                                                                mem.WriteU8(c.At + 13344, (byte)(c.V0 & 0xFFu));
                                                            L_PlayerHitParamsSet:
                                                                c.V0 = mem.ReadU16(c.S7 + 4);
                                                                mem.WriteU16(c.FP + 68, (ushort)(c.V0 & 0xFFFFu));
                                                                c.V0 = mem.ReadU16(c.S7 + 2);
                                                                mem.WriteU16(c.FP + 62, (ushort)(c.V0 & 0xFFFFu));
                                                            }
                                                        }
                                                        // Every overlap with record 0 sets the result byte
                                                        // to 255, the target's +72 byte to 128, and the
                                                        // target's +68 to the low 7 bits of record 0's +106.
                                                        c.A3 = 255u;
                                                        mem.WriteU8(c.SP + 48, (byte)(c.A3 & 0xFFu));
                                                        c.V1 = mem.ReadU16(c.FP + 106);
                                                        c.V0 = 128u;
                                                        mem.WriteU8(c.S7 + 10, (byte)(c.V0 & 0xFFu));
                                                        c.V1 = c.V1 & 127u;
                                                        mem.WriteU16(c.S7 + 6, (ushort)(c.V1 & 0xFFFFu));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A zero result byte at this point means neither test produced
                                    // a hit.
                                    c.V0 = mem.ReadU8(c.SP + 48);
                                    if (c.V0 == 0u) {
                                        goto L_NextEntity;
                                    }
                                L_ResolveHit:
                                    c.A0 = mem.ReadU32(c.S7 + 30);
                                    if (c.A0 == 0u) {
                                        c.S3 = c.A0;
                                    } else {
                                        c.S3 = c.A0;
                                        c.V0 = mem.ReadU16(c.S7 + 6);
                                        mem.WriteU16(c.S3 + 68, (ushort)(c.V0 & 0xFFFFu));
                                        c.V0 = mem.ReadU8(c.S7 + 10);
                                        mem.WriteU8(c.S3 + 72, (byte)(c.V0 & 0xFFu));
                                        goto L_HaveTarget;
                                    }
                                    c.S3 = mem.ReadU32(c.SP + 40);
                                L_HaveTarget:
                                    c.V0 = mem.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 == 0u) {
                                        c.V0 = mem.ReadU8(c.SP + 48);
                                        if (c.V0 != 0u) {
                                            // The hitter's kind (the low 7 bits of its +106) is
                                            // kept at SP+24 for the drop step. Kind 2 always
                                            // spawns the record below; kind 6 spawns it only when
                                            // the target's flags have bit 32; other kinds skip it.
                                            c.V0 = mem.ReadU16(c.FP + 106);
                                            c.V0 = c.V0 & 127u;
                                            mem.WriteU16(c.SP + 24, (ushort)(c.V0 & 0xFFFFu));
                                            c.V1 = mem.ReadU16(c.SP + 24);
                                            c.V0 = 2u;
                                            if (c.V1 == c.V0) {
                                                c.V0 = 6u;
                                            } else {
                                                c.V0 = 6u;
                                                if (c.V1 != c.V0) {
                                                    c.V0 = c.S5 & 32u;
                                                    goto L_AfterHitEffect;
                                                }
                                                c.V0 = c.S5 & 32u;
                                                if (c.V0 == 0u) {
                                                    goto L_AfterHitEffect;
                                                }
                                            }
                                            // AllocEntity_nz0 gets A0, and an A1 that lies 6016
                                            // bytes further on, which is 32 records of 188. A zero
                                            // result skips the next call; otherwise 2149301184
                                            // runs with A0 = 7, A1 = the target and A2 = the new
                                            // record.
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 22184u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149293904u;
                                            AllocEntity_nz0(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u) {
                                                c.A0 = 7u;
                                            } else {
                                                c.A0 = 7u;
                                                c.A1 = mem.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149293928u;
                                                Dispatcher.Call(c, m, 2149301184u);
                                            }
                                        L_AfterHitEffect:
                                            c.V0 = mem.ReadU16(c.S3 + 58);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.S5 = mem.ReadU16(c.At + 5536);
                                            if (c.S5 == 0u) {
                                                c.V0 = 65535u;
                                            } else {
                                                c.V0 = 65535u;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7u;
                                                c.A0 = 1u;
                                                c.V0 = c.V0 & 65535u;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                c.V1 = mem.ReadU8(c.At - 16516);
                                                c.A0 = c.A0 << (int)(c.A1 & 31u);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                mem.WriteU8(c.At - 16516, (byte)(c.V1 & 0xFFu));
                                            }
                                            // This block runs at most once per S3 record. It needs
                                            // the byte at 2148073472+31091 to have bit 2 and S3's
                                            // +52 to lack bit 16777216, and it sets that bit at
                                            // its end.
                                            c.V0 = 2148073472u;
                                            c.V0 = mem.ReadU8(c.V0 + 31091);
                                            c.V0 = c.V0 & 2u;
                                            if (c.V0 == 0u) {
                                                c.S1 = 16777216u;
                                            } else {
                                                c.S1 = 16777216u;
                                                c.V0 = mem.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0u) {
                                                    // When the word at 2148073472+29712 is nonzero, the
                                                    // word at +29716 is passed to the routine at pointer
                                                    // 2147745792-14412, and the first word is then
                                                    // cleared before the new text is started.
                                                    c.S0 = 2148073472u;
                                                    c.S0 = c.S0 + 29712u;
                                                    c.V0 = mem.ReadU32(c.S0);
                                                    if (c.V0 != 0u) {
                                                        c.A0 = 2148073472u;
                                                        c.A0 = mem.ReadU32(c.A0 + 29716);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14412);
                                                        c.RA = 2149294112u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        mem.WriteU32(c.S0, 0u);
                                                    }
                                                    // S3's +58 times 40 (v*4+v, then *8) indexes the
                                                    // 40-byte entries of the table whose address is
                                                    // stored at 2147745792-14328. The entry's first word
                                                    // goes to BottomCornerText_nz0 with A1 = 0.
                                                    c.V1 = mem.ReadU16(c.S3 + 58);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792u;
                                                    c.V1 = mem.ReadU32(c.V1 - 14328);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = mem.ReadU32(c.V0);
                                                    c.A1 = 0u;
                                                    c.RA = 2149294160u;
                                                    BottomCornerText_nz0(c, m);
                                                    c.V0 = mem.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 | c.S1;
                                                    mem.WriteU32(c.S3 + 52, c.V0);
                                                }
                                            }
                                            // The result byte is cleared on both arms; from here
                                            // on it is the value written into +73 of chained
                                            // records. Target flag bit 8 together with bit 4 of
                                            // the hitter's +60 goes straight to L_EnemyKilled.
                                            c.V0 = mem.ReadU16(c.S7 - 2);
                                            c.V0 = c.V0 & 8u;
                                            if (c.V0 == 0u) {
                                                mem.WriteU8(c.SP + 48, 0);
                                            } else {
                                                mem.WriteU8(c.SP + 48, 0);
                                                c.V0 = mem.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 4u;
                                                if (c.V0 != 0u) {
                                                    goto L_EnemyKilled;
                                                }
                                            }
                                            // A zero signed +62 on S3 also falls through to
                                            // L_EnemyKilled, past all amount handling.
                                            c.V0 = (uint)((short)mem.ReadU16(c.S3 + 62));
                                            if (c.V0 != 0u) {
                                                // A zero +64 on the hitter gives an amount of 0 and
                                                // skips the spawn search.
                                                c.V0 = (uint)((short)mem.ReadU16(c.FP + 64));
                                                if (c.V0 == 0u) {
                                                    c.S5 = 0u;
                                                } else {
                                                    c.S5 = 0u;
                                                    c.V0 = mem.ReadU16(c.FP + 60);
                                                    c.V0 = c.V0 & 128u;
                                                    // Unless the hitter's +60 has bit 128, S6 and SP+16
                                                    // move to the midpoint between the target's position
                                                    // and the hitter's box, read at S4-16 and S4-8.
                                                    // Halving adds the sign bit first, so negative sums
                                                    // round toward zero: 100 and 110 give 105, and a sum
                                                    // of -7 gives -3.
                                                    if (c.V0 == 0u) {
                                                        c.S4 = c.S4 - 16u;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8u;
                                                        c.A3 = mem.ReadU16(c.SP + 16);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        mem.WriteU16(c.SP + 16, (ushort)(c.V1 & 0xFFFFu));
                                                    }
                                                    // The list head is 2148007936+28652 plus 52 times
                                                    // the word at 2148073472+29688, built as 3v, then
                                                    // 12v, 13v and 52v. An index of 2 adds 104.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = mem.ReadU32(c.V0 + 29688);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 2148007936u;
                                                    c.V0 = c.V0 + 28652u;
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0u) {
                                                        // Takes the first node whose +50 is 8 and fills it
                                                        // in. The walk follows the next pointer at +0 and
                                                        // stops at zero, so a list with no such node gets no
                                                        // new entry.
                                                        do {
                                                            Interrupts.Poll(c, m);
                                                            c.V1 = mem.ReadU16(c.S0 + 50);
                                                            c.V0 = 8u;
                                                            if (c.V1 != c.V0) {
                                                                c.V0 = 409u;
                                                            } else {
                                                                c.V0 = 409u;
                                                                // The node's +14 is set to 409 before its
                                                                // coordinates are filled in.
                                                                mem.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFFu));
                                                                c.RA = 2149294416u;
                                                                // x = S6 plus (rand & 7) - 13, so between 13 and 6
                                                                // left of S6. The corner pairs +8/+10, +20/+22,
                                                                // +32/+34 and +44/+46 get a left x of x-3 and a
                                                                // right x of x+29, a square 32 across. Example: S6 =
                                                                // 100 and rand & 7 = 5 give x = 92, left 89, right
                                                                // 121.
                                                                Random_nz0(c, m);
                                                                c.V0 = c.V0 & 7u;
                                                                c.V0 = c.V0 - 13u;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 = c.V0 + 29u;
                                                                mem.WriteU16(c.S0 + 32, (ushort)(c.V1 & 0xFFFFu));
                                                                mem.WriteU16(c.S0 + 8, (ushort)(c.V1 & 0xFFFFu));
                                                                mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFFu));
                                                                mem.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFFu));
                                                                c.RA = 2149294456u;
                                                                // y = SP+16 plus (rand & 7) - 10, with top y-3 and
                                                                // bottom y+29 on the same corner pairs. +19 is
                                                                // zeroed, which restarts the step count that the
                                                                // last loop advances.
                                                                Random_nz0(c, m);
                                                                c.V0 = c.V0 & 7u;
                                                                c.A3 = mem.ReadU16(c.SP + 16);
                                                                c.V0 = c.V0 - 10u;
                                                                mem.WriteU8(c.S0 + 19, 0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 = c.V0 + 29u;
                                                                mem.WriteU16(c.S0 + 22, (ushort)(c.V1 & 0xFFFFu));
                                                                mem.WriteU16(c.S0 + 10, (ushort)(c.V1 & 0xFFFFu));
                                                                mem.WriteU16(c.S0 + 46, (ushort)(c.V0 & 0xFFFFu));
                                                                mem.WriteU16(c.S0 + 34, (ushort)(c.V0 & 0xFFFFu));
                                                                // +38 takes the larger of the hitter's and the
                                                                // target's +36, plus one: 3 and 5 give 6.
                                                                c.V1 = mem.ReadU16(c.FP + 36);
                                                                c.V0 = mem.ReadU16(c.S7 - 26);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 != 0u) {
                                                                    c.V0 = mem.ReadU16(c.FP + 36);
                                                                    c.V0 = c.V0 + 1u;
                                                                } else {
                                                                    c.V0 = mem.ReadU16(c.S7 - 26);
                                                                    c.V0 = c.V0 + 1u;
                                                                }
                                                                mem.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFFu));
                                                                // Setting +50 to 2 takes the node out of state 8, so
                                                                // later searches pass over it until the last loop
                                                                // sets it back to 8.
                                                                c.V0 = 2u;
                                                                mem.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFFu));
                                                                break;
                                                            }
                                                            c.S0 = mem.ReadU32(c.S0);
                                                        } while (c.S0 != 0u);
                                                    }
                                                    // The hitter's +64 is read again. An S3 +62 of 32767
                                                    // leaves the amount at 0 and skips the amount
                                                    // routine.
                                                    c.V0 = (uint)((short)mem.ReadU16(c.FP + 64));
                                                    if (c.V0 == 0u) {
                                                        c.A3 = 32767u;
                                                    } else {
                                                        c.A3 = 32767u;
                                                        c.V0 = (uint)((short)mem.ReadU16(c.S3 + 62));
                                                        if (c.V0 == c.A3) {
                                                            c.S5 = 0u;
                                                            goto L_DamageComputed;
                                                        }
                                                        c.S5 = 0u;
                                                        // Otherwise the routine at pointer 2147745792-14296
                                                        // computes the amount from A0 = the target and A1 =
                                                        // the hitter. A hitter +60 equal to 4 forces the
                                                        // amount to 0.
                                                        c.A0 = mem.ReadU32(c.SP + 40);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14296);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149294636u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = mem.ReadU16(c.FP + 60);
                                                        c.V0 = 4u;
                                                        if (c.V1 == c.V0) {
                                                            c.S5 = 0u;
                                                        }
                                                        // When the byte at 2148073472+31087 has bit 2, S3's
                                                        // +52 lacks bit 67108864 and the amount is nonzero,
                                                        // a record is allocated from the span starting at
                                                        // 2148007936-10152, again 6016 bytes long.
                                                        // DestroyEntity_nz0 runs on it before +38 = 4, +40 =
                                                        // 2149318656-21984, +2 = S6, +6 = y and +48 = the
                                                        // amount are set.
                                                        c.V0 = 2148073472u;
                                                        c.V0 = mem.ReadU8(c.V0 + 31087);
                                                        c.V0 = c.V0 & 2u;
                                                        if (c.V0 == 0u) {
                                                            c.V1 = 67108864u;
                                                            goto L_DamageComputed;
                                                        }
                                                        c.V1 = 67108864u;
                                                        c.V0 = mem.ReadU32(c.S3 + 52);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0u) {
                                                            c.V0 = c.S5 & 65535u;
                                                            goto L_DamageComputed;
                                                        }
                                                        c.V0 = c.S5 & 65535u;
                                                        if (c.V0 == 0u) {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L_CheckDamageKind;
                                                        }
                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 10152u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149294728u;
                                                        AllocEntity_nz0(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u) {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L_CheckDamageKind;
                                                        }
                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149294748u;
                                                        DestroyEntity_nz0(c, m);
                                                        c.V0 = 4u;
                                                        mem.WriteU16(c.S1 + 38, (ushort)(c.V0 & 0xFFFFu));
                                                        c.V0 = 2149318656u;
                                                        c.V0 = c.V0 - 21984u;
                                                        mem.WriteU32(c.S1 + 40, c.V0);
                                                        mem.WriteU16(c.S1 + 2, (ushort)(c.S6 & 0xFFFFu));
                                                        c.A3 = mem.ReadU16(c.SP + 16);
                                                        mem.WriteU16(c.S1 + 48, (ushort)(c.S5 & 0xFFFFu));
                                                        mem.WriteU16(c.S1 + 6, (ushort)(c.A3 & 0xFFFFu));
                                                        goto L_DamageComputed;
                                                    }
                                                    c.S5 = 0u;
                                                }
                                            L_DamageComputed:
                                                c.V1 = c.S5 & 65535u;
                                            L_CheckDamageKind:
                                                c.V0 = 49152u;
                                                if (c.V1 == c.V0) {
                                                    c.V0 = c.S5 & 32768u;
                                                } else {
                                                    // Bit 32768 in the amount sets the result byte to 9
                                                    // and skips the search below.
                                                    c.V0 = c.S5 & 32768u;
                                                    if (c.V0 == 0u) {
                                                        c.A3 = 9u;
                                                    } else {
                                                        c.A3 = 9u;
                                                        mem.WriteU8(c.SP + 48, (byte)(c.A3 & 0xFFu));
                                                        goto L_ApplyDamage;
                                                    }
                                                    // Bits 6 to 15 of the hitter's +66 (mask 65472) are
                                                    // matched against ten u16 masks at 2149056512+6356.
                                                    // If none of those bits are set, the result byte
                                                    // stays 0.
                                                    c.S2 = mem.ReadU16(c.FP + 66);
                                                    c.V0 = c.S2 & 65472u;
                                                    if (c.V0 == 0u) {
                                                        c.S0 = 0u;
                                                        goto L_ApplyDamage;
                                                    }
                                                    c.S0 = 0u;
                                                    c.A0 = 2149056512u;
                                                    c.A0 = c.A0 + 6356u;
                                                    c.V1 = c.S0 & 65535u;
                                                    // The first mask i that shares a bit picks the
                                                    // result byte from the byte table at
                                                    // 2149056512+6376+i. Example: no match at 0 and a
                                                    // match at 1 reads +6377. If none of the ten match,
                                                    // the result byte stays 0.
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = mem.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0u) {
                                                            c.S0 = c.S0 + 1u;
                                                            goto L_ElementFound;
                                                        }
                                                        c.S0 = c.S0 + 1u;
                                                        c.V0 = c.S0 & 65535u;
                                                        c.V0 = (c.V0 < 10u) ? 1u : 0u;
                                                        if (c.V0 == 0u) {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535u;
                                                    }
                                                    c.V1 = c.S0 & 65535u;
                                                    c.V0 = c.S5 & 65535u;
                                                    goto L_CheckDamage;
                                                L_ElementFound:
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = mem.ReadU8(c.At + 6376);
                                                    mem.WriteU8(c.SP + 48, (byte)(c.V1 & 0xFFu));
                                                    goto L_ApplyDamage;
                                                }
                                                c.V0 = mem.ReadU8(c.S3 + 72);
                                                c.S5 = 0u;
                                                c.V0 = c.V0 | 32u;
                                                mem.WriteU8(c.S3 + 72, (byte)(c.V0 & 0xFFu));
                                            L_ApplyDamage:
                                                c.V0 = c.S5 & 65535u;
                                            L_CheckDamage:
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S5 & 32768u;
                                                    goto L_NoDamage;
                                                }
                                                c.V0 = c.S5 & 32768u;
                                                // Amounts with bit 32768 add their low 14 bits to
                                                // S3's +62 instead, capped at the u16 at +4 of S3's
                                                // 40-byte table entry. Example: 50 plus 20 with a
                                                // cap of 64 stores 64. No threshold bits or sound
                                                // call follow on this path.
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S5 & 16383u;
                                                } else {
                                                    c.V0 = c.S5 & 16383u;
                                                    c.V1 = mem.ReadU16(c.S3 + 62);
                                                    c.A0 = mem.ReadU16(c.S3 + 58);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    mem.WriteU16(c.S3 + 62, (ushort)(c.V1 & 0xFFFFu));
                                                    c.A0 = 2147745792u;
                                                    c.A0 = mem.ReadU32(c.A0 - 14328);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = mem.ReadU16(c.V0 + 4);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V1 == 0u) {
                                                        goto L_PropagateHit;
                                                    }
                                                    mem.WriteU16(c.S3 + 62, (ushort)(c.S2 & 0xFFFFu));
                                                    goto L_PropagateHit;
                                                }
                                                // The amount is cut to its low 14 bits. When S3's
                                                // +52 has bit 16, the routine at pointer
                                                // 2147745792-14372 (the L_PlaySound step) is called
                                                // with 1797 if the word at 2147745792-13920 is
                                                // nonzero, else 1582 if the hitter's +106 has bit
                                                // 128, else 1656.
                                                c.V0 = mem.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 == 0u) {
                                                    c.S5 = c.S5 & 16383u;
                                                } else {
                                                    c.S5 = c.S5 & 16383u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 13920);
                                                    if (c.V0 == 0u) {
                                                        c.A0 = 1797u;
                                                    } else {
                                                        c.A0 = 1797u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372);
                                                        goto L_PlaySound;
                                                    }
                                                    c.V0 = mem.ReadU16(c.FP + 106);
                                                    c.V0 = c.V0 & 128u;
                                                    if (c.V0 == 0u) {
                                                        c.A0 = 1582u;
                                                    } else {
                                                        c.A0 = 1582u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372);
                                                        goto L_PlaySound;
                                                    }
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1656u;
                                                L_PlaySound:
                                                    c.RA = 2149295148u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A +62 of 32766 is left untouched. Otherwise +72
                                                // gets 3 if +62 is below twice the amount, 2 if
                                                // below four times, else 1, and the amount is
                                                // subtracted. Example with amount 20: +62 = 30 gives
                                                // 3 and leaves 10; 70 gives 2 and leaves 50; 100
                                                // gives 1 and leaves 80.
                                                c.V1 = (uint)((short)mem.ReadU16(c.S3 + 62));
                                                c.V0 = 32766u;
                                                if (c.V1 == c.V0) {
                                                    c.A0 = c.S5 & 65535u;
                                                } else {
                                                    c.A0 = c.S5 & 65535u;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0u) {
                                                        c.V0 = mem.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 3u;
                                                    } else {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0u) {
                                                            c.V0 = mem.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 2u;
                                                        } else {
                                                            c.V0 = mem.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 1u;
                                                        }
                                                    }
                                                    mem.WriteU8(c.S3 + 72, (byte)(c.V0 & 0xFFu));
                                                    c.V0 = mem.ReadU16(c.S3 + 62);
                                                    c.V0 = c.V0 - c.S5;
                                                    mem.WriteU16(c.S3 + 62, (ushort)(c.V0 & 0xFFFFu));
                                                }
                                                // Bit 64 of the hitter's +66, together with bit 16
                                                // of S3's +60, spawns a record from the first span
                                                // and passes it to 2149301184 with code 13.
                                                c.V0 = mem.ReadU16(c.FP + 66);
                                                c.V0 = c.V0 & 64u;
                                                if (c.V0 != 0u) {
                                                    c.V0 = mem.ReadU16(c.S3 + 60);
                                                    c.V0 = c.V0 & 16u;
                                                    if (c.V0 != 0u) {
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 22184u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149295308u;
                                                        AllocEntity_nz0(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u) {
                                                            c.A0 = 13u;
                                                        } else {
                                                            c.A0 = 13u;
                                                            c.A1 = mem.ReadU32(c.SP + 40);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149295332u;
                                                            Dispatcher.Call(c, m, 2149301184u);
                                                            // The new record's +48 becomes 1 when the target's
                                                            // +2 is below S6. Its +2 and +6 get S6 and the y at
                                                            // SP+16, and its +36 gets 192.
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)((short)mem.ReadU16(c.S7 - 60));
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                            if (c.V1 == 0u) {
                                                                c.V0 = 1u;
                                                            } else {
                                                                c.V0 = 1u;
                                                                mem.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFFu));
                                                            }
                                                            mem.WriteU16(c.S1 + 2, (ushort)(c.S6 & 0xFFFFu));
                                                            c.A3 = mem.ReadU16(c.SP + 16);
                                                            c.V0 = 192u;
                                                            mem.WriteU16(c.S1 + 6, (ushort)(c.A3 & 0xFFFFu));
                                                            mem.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFFu));
                                                        }
                                                    }
                                                }
                                            L_PropagateHit:
                                                c.V0 = (uint)((short)mem.ReadU16(c.S3 + 62));
                                                if ((int)c.V0 <= 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    // For each chained record, the counter byte at +109
                                                    // plus the hitter's +58 gets the hitter's +73 byte.
                                                    // Records at higher addresses than S3 get one more,
                                                    // which offsets the countdown the outer loop applies
                                                    // when it reaches a later record in this pass.
                                                    c.A1 = mem.ReadU16(c.FP + 58);
                                                    c.A2 = 4194304u;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = mem.ReadU8(c.FP + 73);
                                                        c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                        if (c.V0 == 0u) {
                                                            mem.WriteU8(c.V1 + 109, (byte)(c.A0 & 0xFFu));
                                                        } else {
                                                            mem.WriteU8(c.V1 + 109, (byte)(c.A0 & 0xFFu));
                                                            c.V0 = c.A0 + 1u;
                                                            mem.WriteU8(c.V1 + 109, (byte)(c.V0 & 0xFFu));
                                                        }
                                                        // Unless the target's +52 has bit 4194304, the
                                                        // record's +88 copies the hitter's +88. A zero +106
                                                        // with no low bits set in +52 is filled from +22.
                                                        // Then +73 gets the result byte, and +52 gets its
                                                        // low four bits set.
                                                        c.V0 = mem.ReadU32(c.S7 - 10);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0u) {
                                                            c.V0 = mem.ReadU16(c.FP + 88);
                                                            mem.WriteU16(c.S1 + 88, (ushort)(c.V0 & 0xFFFFu));
                                                        }
                                                        c.V0 = mem.ReadU16(c.S1 + 106);
                                                        if (c.V0 == 0u) {
                                                            c.V0 = mem.ReadU32(c.S1 + 52);
                                                            c.V0 = c.V0 & 15u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = mem.ReadU16(c.S1 + 22);
                                                                mem.WriteU16(c.S1 + 106, (ushort)(c.V0 & 0xFFFFu));
                                                            }
                                                        }
                                                        c.V0 = mem.ReadU32(c.S1 + 52);
                                                        c.A3 = mem.ReadU8(c.SP + 48);
                                                        c.V0 = c.V0 | 15u;
                                                        mem.WriteU8(c.S1 + 73, (byte)(c.A3 & 0xFFu));
                                                        mem.WriteU32(c.S1 + 52, c.V0);
                                                        // A null link ends at L_NextEntity; coming back to
                                                        // S3 ends the walk.
                                                        c.S1 = mem.ReadU32(c.S1 + 96);
                                                        if (c.S1 == 0u) {
                                                            goto L_NextEntity;
                                                        }
                                                        if (c.S1 == c.S3) {
                                                            break;
                                                        }
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    // S7 is advanced here, so the jump lands past the
                                                    // increment at L_NextEntity and S7 moves only once.
                                                    c.S7 = c.S7 + 188u;
                                                    goto L_AdvanceEntity;
                                                }
                                            }
                                        L_EnemyKilled:
                                            c.A0 = c.S3;
                                            c.RA = 2149295572u;
                                            PreventEntityFromRespawning_nz0(c, m);
                                            c.V0 = mem.ReadU16(c.S3 + 58);
                                            c.A0 = 2147745792u;
                                            c.A0 = mem.ReadU32(c.A0 - 14328);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            c.V0 = mem.ReadU8(c.S3 + 72);
                                            c.V0 = c.V0 & 128u;
                                            if (c.V0 != 0u) {
                                                c.S6 = c.V1 + c.A0;
                                            } else {
                                                // Unless S3's +72 has bit 128, the routine at
                                                // pointer 2147745792-14264 gets the entry's +24 and
                                                // +22 halves.
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = mem.ReadU16(c.S6 + 24);
                                                c.A1 = mem.ReadU16(c.S6 + 22);
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14264);
                                                c.RA = 2149295644u;
                                                Dispatcher.Call(c, m, c.V0);
                                                // With bit 4096 in S3's +52, the word at
                                                // 2148073472+31732 is incremented only while it is
                                                // at most 999998 (983040|16958), so it stops at
                                                // 999999.
                                                c.V0 = mem.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 4096u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = 983040u;
                                                } else {
                                                    c.V0 = 983040u;
                                                    c.A0 = 2148073472u;
                                                    c.A0 = c.A0 + 31732u;
                                                    c.V1 = mem.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958u;
                                                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V0 != 0u) {
                                                        c.V0 = c.V1 + 1u;
                                                    } else {
                                                        c.V0 = c.V1 + 1u;
                                                        mem.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10 and 11 of S3's +52 pick an index from 1 to 3
                                            // (S0 >> 10); a value of zero skips the drop.
                                            c.V0 = mem.ReadU16(c.S3 + 52);
                                            c.S0 = c.V0 & 3072u;
                                            if (c.S0 == 0u) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                // rand runs before the lookup call, so its low byte
                                                // survives in S0. The byte at 2149056512+6336+index
                                                // goes to the routine at pointer 2147745792-14216,
                                                // and the drop happens only when the random byte is
                                                // below that routine's signed result.
                                                c.RA = 2149295724u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.A0 = mem.ReadU8(c.At + 6336);
                                                c.V1 = 2147745792u;
                                                c.V1 = mem.ReadU32(c.V1 - 14216);
                                                c.S0 = c.V0 & 255u;
                                                c.RA = 2149295760u;
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                                                if (c.S0 == 0u) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149295788u;
                                                    AllocEntity_nz0(c, m);
                                                    c.S1 = c.V0;
                                                    // A failed allocation skips the drop setup; the
                                                    // chain marking below still runs.
                                                    if (c.S1 == 0u) {
                                                        c.S5 = 0u;
                                                    } else {
                                                        c.S5 = 0u;
                                                        // Kind 5 (read from SP+24) draws r = rand & 4095 and
                                                        // walks (threshold, value) u16 pairs at
                                                        // 2149056512+6452 until a threshold is not below r,
                                                        // then takes that pair's value. Example: pairs
                                                        // (1000, a) and (3000, b) with r = 2000 skip the
                                                        // first pair and take b.
                                                        c.V1 = mem.ReadU16(c.SP + 24);
                                                        c.V0 = 5u;
                                                        if (c.V1 == c.V0) {
                                                            c.S0 = 2149056512u;
                                                            c.S0 = c.S0 + 6452u;
                                                            c.RA = 2149295832u;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095u;
                                                            while (true) {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = mem.ReadU16(c.S0);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 == 0u) {
                                                                    c.S0 = c.S0 + 2u;
                                                                    break;
                                                                }
                                                                c.S0 = c.S0 + 2u;
                                                                c.S0 = c.S0 + 2u;
                                                            }
                                                        } else {
                                                            // Other kinds pass the entry to the routine at
                                                            // pointer 2147745792-14212. With bit 64 in the
                                                            // result, the value comes from entry +26; 371
                                                            // becomes 362 when the word at 2147745792-16928 is
                                                            // zero, and S5 comes from the 5536 table unless that
                                                            // change was made. With bit 32, the value comes from
                                                            // entry +28. With neither bit, it comes from the u16
                                                            // table at 2149056512+6388, indexed by the result.
                                                            c.V0 = 2147745792u;
                                                            c.V0 = mem.ReadU32(c.V0 - 14212);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149295884u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64u;
                                                            if (c.V0 == 0u) {
                                                                c.S2 = c.V1;
                                                            } else {
                                                                c.S2 = c.V1;
                                                                c.S2 = mem.ReadU16(c.S6 + 26);
                                                                c.V0 = 371u;
                                                                c.V1 = c.S2 & 65535u;
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 16928);
                                                                    if (c.V0 == 0u) {
                                                                        c.S2 = 362u;
                                                                        goto L_DropSelected;
                                                                    }
                                                                }
                                                                c.V0 = mem.ReadU16(c.S3 + 58);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512u;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = mem.ReadU16(c.At + 5536);
                                                                c.V0 = c.S2 & 65535u;
                                                                goto L_SpawnDrop;
                                                            }
                                                            c.V0 = c.V1 & 32u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = c.S2 & 65535u;
                                                                goto L_DropFromTable;
                                                            }
                                                            c.V0 = c.S2 & 65535u;
                                                            c.S2 = mem.ReadU16(c.S6 + 28);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto L_SpawnDrop;
                                                        }
                                                        c.S2 = mem.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto L_SpawnDrop;
                                                    L_DropFromTable:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512u;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = mem.ReadU16(c.At + 6388);
                                                    L_DropSelected:
                                                        c.V0 = c.S2 & 65535u;
                                                    L_SpawnDrop:
                                                        c.V0 = (c.V0 < 128u) ? 1u : 0u;
                                                        if (c.V0 != 0u) {
                                                            c.A0 = 3u;
                                                        } else {
                                                            c.A0 = 3u;
                                                            c.S2 = c.S2 - 128u;
                                                            c.A0 = 10u;
                                                        }
                                                        // After 2149301184 sets up the new record, its +148
                                                        // gets S5, its +48 gets the value, and its +12 gets
                                                        // the word 4294705152|32768, which is -229376 as a
                                                        // signed 32-bit number.
                                                        c.A1 = mem.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149296072u;
                                                        Dispatcher.Call(c, m, 2149301184u);
                                                        c.V1 = 4294705152u;
                                                        c.V1 = c.V1 | 32768u;
                                                        c.V0 = c.S5 & 65535u;
                                                        mem.WriteU32(c.S1 + 148, c.V0);
                                                        mem.WriteU16(c.S1 + 48, (ushort)(c.S2 & 0xFFFFu));
                                                        mem.WriteU32(c.S1 + 12, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Each record in the +96 chain from S3 gets bits 8,
                                            // 14, 15 and 20 set in +52 (1048576|49408) and bit 29
                                            // cleared (mask 3758030848|65535). Its +106 is filled
                                            // from +22 if zero, its +73 gets the result byte, and
                                            // the low four bits of +52 are set.
                                            c.A1 = 1048576u;
                                            c.A1 = c.A1 | 49408u;
                                            c.A0 = 3758030848u;
                                            c.A0 = c.A0 | 65535u;
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V0 = mem.ReadU32(c.S1 + 52);
                                                c.V1 = mem.ReadU16(c.S1 + 106);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0u) {
                                                    mem.WriteU32(c.S1 + 52, c.V0);
                                                } else {
                                                    mem.WriteU32(c.S1 + 52, c.V0);
                                                    c.V0 = mem.ReadU16(c.S1 + 22);
                                                    mem.WriteU16(c.S1 + 106, (ushort)(c.V0 & 0xFFFFu));
                                                }
                                                c.V0 = mem.ReadU32(c.S1 + 52);
                                                c.A3 = mem.ReadU8(c.SP + 48);
                                                c.V0 = c.V0 | 15u;
                                                mem.WriteU8(c.S1 + 73, (byte)(c.A3 & 0xFFu));
                                                mem.WriteU32(c.S1 + 52, c.V0);
                                                c.S1 = mem.ReadU32(c.S1 + 96);
                                                if (c.S1 == 0u) {
                                                    goto L_NextEntity;
                                                }
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188u;
                                            goto L_AdvanceEntity;
                                        L_NoDamage:
                                            c.V1 = mem.ReadU8(c.S3 + 72);
                                            c.V0 = c.V1 & 15u;
                                            if (c.V0 != 0u) {
                                                c.V0 = c.V1 | 16u;
                                            } else {
                                                c.V0 = c.V1 | 16u;
                                                mem.WriteU8(c.S3 + 72, (byte)(c.V0 & 0xFFu));
                                            }
                                            // Bit 16 of S3's +52, with a nonzero hitter +64, calls
                                            // the L_PlaySound routine with 1553.
                                            c.V0 = mem.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)((short)mem.ReadU16(c.FP + 64));
                                                if (c.V0 != 0u) {
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1553u;
                                                    c.RA = 2149296284u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // Marks the counter bytes along the chain as the
                                            // positive-amount path does. When the target's own +62
                                            // is 32767, only chain records whose +62 is also 32767
                                            // are marked. The walk stops at a null link or back at
                                            // S3.
                                            c.A1 = mem.ReadU16(c.FP + 58);
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V1 = (uint)((short)mem.ReadU16(c.S7));
                                                c.A3 = 32767u;
                                                if (c.V1 == c.A3) {
                                                    c.V0 = (uint)((short)mem.ReadU16(c.S1 + 62));
                                                    if (c.V0 != c.V1) {
                                                        goto L_NextPart;
                                                    }
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = mem.ReadU8(c.FP + 73);
                                                c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                if (c.V0 == 0u) {
                                                    mem.WriteU8(c.V1 + 109, (byte)(c.A0 & 0xFFu));
                                                } else {
                                                    mem.WriteU8(c.V1 + 109, (byte)(c.A0 & 0xFFu));
                                                    c.V0 = c.A0 + 1u;
                                                    mem.WriteU8(c.V1 + 109, (byte)(c.V0 & 0xFFu));
                                                }
                                            L_NextPart:
                                                c.S1 = mem.ReadU32(c.S1 + 96);
                                            } while (c.S1 != 0u && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                L_NextEntity:
                    c.S7 = c.S7 + 188u;
                L_AdvanceEntity:
                    c.A3 = mem.ReadU32(c.SP + 40);
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 16168u;
                    c.A3 = c.A3 + 188u;
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    mem.WriteU32(c.SP + 40, c.A3);
                }
                mem.WriteU32(c.SP + 40, c.A3);
            }
            // After all targets, the list head used by the spawn step is computed again and
            // walked. Each node whose +50 is not 8 advances one step.
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 29688);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u) {
                c.A1 = 8u;
            } else {
                c.A1 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    if (c.V0 != c.A1) {
                        // The step s at +19 indexes two byte tables, 2149056512+6340 and +6348.
                        // The first value a goes to +12 and +36, and a+32 to +24 and +48. The
                        // second value b goes to +13 and +25, and b+32 to +37 and +49.
                        c.A3 = mem.ReadU8(c.S0 + 19);
                        mem.WriteU8(c.SP + 48, (byte)(c.A3 & 0xFFu));
                        c.A0 = mem.ReadU8(c.SP + 48);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 6340);
                        c.V1 = c.V0 + 32u;
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFFu));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFFu));
                        mem.WriteU8(c.S0 + 48, (byte)(c.V1 & 0xFFu));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V1 & 0xFFu));
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 6348);
                        // Once the step count reaches 7, +50 is set back to 8, which makes the
                        // node findable by the spawn search again; otherwise the new step is
                        // stored at +19. A node started at 0 uses table entries 0 to 6.
                        c.A3 = c.A3 + 1u;
                        mem.WriteU8(c.SP + 48, (byte)(c.A3 & 0xFFu));
                        c.V1 = c.V0 + 32u;
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFFu));
                        mem.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFFu));
                        mem.WriteU8(c.S0 + 49, (byte)(c.V1 & 0xFFu));
                        mem.WriteU8(c.S0 + 37, (byte)(c.V1 & 0xFFu));
                        c.V0 = mem.ReadU8(c.SP + 48);
                        c.V0 = (c.V0 < 7u) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            mem.WriteU16(c.S0 + 50, (ushort)(c.A1 & 0xFFFFu));
                        } else {
                            c.A3 = mem.ReadU8(c.SP + 48);
                            mem.WriteU8(c.S0 + 19, (byte)(c.A3 & 0xFFu));
                        }
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Restores the saved registers and pops the 96-byte frame.
            c.RA = mem.ReadU32(c.SP + 92);
            c.FP = mem.ReadU32(c.SP + 88);
            c.S7 = mem.ReadU32(c.SP + 84);
            c.S6 = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 96u;
        }
    }
}
