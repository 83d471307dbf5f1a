/*
 * Four routines that each advance one entity by one call, taking the entity pointer in A0 and
 * working only through the CpuContext registers and PSMemory reads and writes. Each branches on
 * the halfword at entity offset 44 as a state number. The routines are linked through shared
 * globals: EntityWeightsSwitch sets the byte at 2147745792 - 16867 once its offset-6 value plus
 * the signed global at 2147942400 + 12434 reaches 161, which moves EntityPathBlockSmallWeight on,
 * while EntityCavernDoor waits on the neighbouring byte at 2147745792 - 16868. The door and the
 * small weight both obtain an index from the routine whose pointer is stored at 2147745792 -
 * 14408, turn it into a 52-byte record address and walk the records as a list linked through
 * offset 0. EntityPathBlockSmallWeight calls UpdateWeightChains on each call to lay out the list
 * of the entity whose pointer is stored at 2147942400 - 15432.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {
    // EntityCavernDoor
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityCavernDoor_no3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // a is the same memory object cast to PSMemory for its typed reads and writes; the cast
        // throws if m is any other IMemory.
        PSMemory a = (PSMemory)m;
        // Reserves a 40-byte stack frame and saves S2, RA, S1 and S0 in it, because the body
        // reuses those registers and overwrites RA before each call; the epilogue reads them back
        // from the same offsets.
        c.SP = c.SP - unchecked((uint)((int)40));
        a.WriteU32(unchecked((uint)((int)c.SP + (int)32)), c.S2);
        // S2 keeps the entity pointer for the whole call, since A0 is reused for call arguments.
        c.S2 = c.A0;
        a.WriteU32(unchecked((uint)((int)c.SP + (int)36)), c.RA);
        a.WriteU32(unchecked((uint)((int)c.SP + (int)28)), c.S1);
        a.WriteU32(unchecked((uint)((int)c.SP + (int)24)), c.S0);
        // V1 holds the state halfword at offset 44: state 1 waits, state 0 sets up, state 2 runs
        // the per-call effect, and any other value skips straight to the list pass at the end.
        c.V1 = a.ReadU16(unchecked((uint)((int)c.S2 + (int)44)));
        c.V0 = unchecked((uint)((int)1));
        bool destroyed = false;
        if (c.V1 == c.V0) {
            c.V0 = (unchecked((int)c.V1) < (int)(unchecked((uint)((int)2))) ? 1U : 0U);
            // In state 1 the entity only waits for the byte at 2147745792 - 16868 to become
            // nonzero; while it is zero the state stays 1 and nothing else here changes.
            c.V0 = a.ReadU8(unchecked((uint)((int)2147745792 - (int)16868)));
            if (c.V0 != 0) {
                // The routine to call is read from a pointer stored at 2147745792 - 14372 and
                // reached through Dispatcher.Call with A0 = 1654; EntityWeightsSwitch makes the
                // same call with the same argument.
                c.V0 = a.ReadU32(unchecked((uint)((int)2147745792 - (int)14372)));
                c.A0 = unchecked((uint)((int)1654));
                c.RA = unchecked((uint)((int)2149292636));
                Dispatcher.Call(c, m, c.V0);
                // The state is re-read after the call rather than reused, then advanced to 2 so
                // the next call runs the state-2 branch.
                c.V0 = a.ReadU16(unchecked((uint)((int)c.S2 + (int)44)));
                c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                a.WriteU16(unchecked((uint)((int)c.S2 + (int)44)), (ushort)(c.V0));
            }
        } else {
            // Signed test for a state below 2; with state 1 already handled above, only state 0
            // gets inside.
            c.V0 = (unchecked((int)c.V1) < (int)(unchecked((uint)((int)2))) ? 1U : 0U);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    // InitializeEntity gets the address 2149056512 + 2840 in A0;
                    // EntityWeightsSwitch and EntityPathBlockSmallWeight pass the same address.
                    c.A0 = unchecked((uint)((int)2149056512 + (int)2840));
                    c.RA = unchecked((uint)((int)2149292288));
                    // JAL
                    InitializeEntity_no3(c, m);
                    // Offsets 86 and 36 get 10 and 159; offset 36 is later read back as the base
                    // for values written into the list records and into a spawned entity.
                    c.V0 = unchecked((uint)((int)10));
                    a.WriteU16(unchecked((uint)((int)c.S2 + (int)86)), (ushort)(c.V0));
                    c.V0 = unchecked((uint)((int)159));
                    a.WriteU16(unchecked((uint)((int)c.S2 + (int)36)), (ushort)(c.V0));
                    c.V0 = a.ReadU8(unchecked((uint)((int)2147745792 - (int)16868)));
                    // S1 points at a table of halfwords copied by the loop after this branch; it
                    // is moved forward by 6 bytes, three entries, when the byte flag is already
                    // set at setup.
                    c.S1 = unchecked((uint)((int)2149056512 + (int)4656));
                    if (c.V0 == 0) {
                        c.V0 = unchecked((uint)((int)128));
                        c.A0 = unchecked((uint)((int)1));
                        // With the flag clear, the routine whose pointer is stored at 2147745792 -
                        // 14408 is called with A0 = 1 and A1 = 64 and returns an index in V0.
                        c.V0 = a.ReadU32(unchecked((uint)((int)2147745792 - (int)14408)));
                        c.A1 = unchecked((uint)((int)64));
                        c.RA = unchecked((uint)((int)2149292368));
                        // JSR
                        Dispatcher.Call(c, m, c.V0);
                        // Shifting left then arithmetic right by 16 sign-extends the low halfword,
                        // so a returned 0xFFFF becomes -1 and equals uint.MaxValue, which sends
                        // the entity to DestroyEntity.
                        c.V0 = c.V0 << 0x10;
                        c.A0 = (uint)((int)c.V0 >> 0x10);
                        c.V0 = uint.MaxValue;
                        if (c.A0 != c.V0) {
                            // Multiplies the index by 52 with shifts and adds: 2i + i = 3i, times
                            // 4 is 12i, plus i is 13i, times 4 is 52i; for index 2 this is 104,
                            // added to 2148007936 + 28652 to get the record address.
                            c.V0 = c.A0 << 1;
                            c.V0 = unchecked((uint)((int)c.V0 + (int)c.A0));
                            c.V0 = unchecked((uint)((int)c.V0 << 2));
                            c.V0 = unchecked((uint)((int)c.V0 + (int)c.A0));
                            c.V0 = unchecked((uint)((int)c.V0 << 2));
                            c.V1 = unchecked((uint)((int)2148007936 + (int)28652));
                            c.S0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                            // The index is kept at offset 100 and the record address at offset
                            // 124, and bit 0x800000 is set in the word at offset 52; the closing
                            // pass below walks the list only when that bit is set.
                            c.V0 = a.ReadU32(unchecked((uint)((int)c.S2 + (int)52)));
                            c.V1 = unchecked((uint)((int)8388608));
                            a.WriteU32(unchecked((uint)((int)c.S2 + (int)100)), c.A0);
                            a.WriteU32(unchecked((uint)((int)c.S2 + (int)124)), c.S0);
                            c.V0 = c.V0 | c.V1;
                            // Both branches store the flag word; only the nonzero-address branch
                            // also fills the records.
                            if (c.S0 == 0) {
                                a.WriteU32(unchecked((uint)((int)c.S2 + (int)52)), c.V0);
                            } else {
                                a.WriteU32(unchecked((uint)((int)c.S2 + (int)52)), c.V0);
                                c.V1 = unchecked((uint)((int)1));
                                c.A3 = unchecked((uint)((int)64));
                                c.A2 = unchecked((uint)((int)128));
                                c.A1 = unchecked((uint)((int)96));
                                c.A0 = unchecked((uint)((int)8));
                                // Fills every record reachable through the next pointer at offset
                                // 0, stopping at a null pointer: bytes 12 and 13 become 1, bytes
                                // 4, 5 and 6 become 64, 96 and 128, halfword 50 becomes 8, byte 43
                                // is cleared, and halfword 38 becomes the entity's offset-36 value
                                // plus 24, which is 159 + 24 = 183 right after setup.
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    a.WriteU8(unchecked((uint)((int)c.S0 + (int)13)), (byte)(c.V1));
                                    a.WriteU8(unchecked((uint)((int)c.S0 + (int)12)), (byte)(c.V1));
                                    a.WriteU8(unchecked((uint)((int)c.S0 + (int)4)), (byte)(c.A3));
                                    a.WriteU8(unchecked((uint)((int)c.S0 + (int)6)), (byte)(c.A2));
                                    a.WriteU8(unchecked((uint)((int)c.S0 + (int)5)), (byte)(c.A1));
                                    c.V0 = a.ReadU16(unchecked((uint)((int)c.S2 + (int)36)));
                                    a.WriteU16(unchecked((uint)((int)c.S0 + (int)50)), (ushort)(c.A0));
                                    a.WriteU8(unchecked((uint)((int)c.S0 + (int)43)), (byte)0);
                                    c.V0 = unchecked((uint)((int)c.V0 + (int)24));
                                    a.WriteU16(unchecked((uint)((int)c.S0 + (int)38)), (ushort)(c.V0));
                                    c.S0 = a.ReadU32(unchecked((uint)((int)c.S0)));
                                } while (c.S0 != 0);
                            }
                        } else {
                            c.V0 = c.A0 << 1;
                            // destroyed records that DestroyEntity ran, so the table copy and the
                            // closing list pass are skipped for this call.
                            c.A0 = c.S2;
                            c.RA = unchecked((uint)((int)2149292396));
                            // JAL
                            DestroyEntity_no3(c, m);
                            destroyed = true;
                        }
                    } else {
                        // With the flag already set at setup, the state is written as 128, which
                        // matches none of the state branches above, so later calls skip them all;
                        // offset 86 is cleared and the second group of table entries is chosen.
                        c.V0 = unchecked((uint)((int)128));
                        c.S1 = unchecked((uint)((int)c.S1 + (int)6));
                        a.WriteU16(unchecked((uint)((int)c.S2 + (int)44)), (ushort)(c.V0));
                        a.WriteU16(unchecked((uint)((int)c.S2 + (int)86)), (ushort)0);
                    }
                    if (!destroyed) {
                        // Copies three halfwords from S1 into the halfword array whose base
                        // pointer is stored at 2147942400 + 12420, at indices 118, 134 and 150
                        // (byte offsets 236, 268 and 300); A1 counts the copies and the loop stops
                        // once it reaches 3.
                        c.A2 = unchecked((uint)((int)118));
                        c.A1 = unchecked((uint)((int)0));
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = a.ReadU16(c.S1);
                            c.S1 = unchecked((uint)((int)c.S1 + (int)2));
                            c.V0 = c.A2 << 1;
                            // The array base is re-read on each pass rather than held in a
                            // register.
                            c.V1 = a.ReadU32(unchecked((uint)((int)2147942400 + (int)12420)));
                            c.A1 = unchecked((uint)((int)c.A1 + (int)1));
                            c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                            a.WriteU16(unchecked((uint)((int)c.V0)), (ushort)(c.A0));
                            c.V0 = (unchecked((int)c.A1) < (int)(unchecked((uint)((int)3))) ? 1U : 0U);
                            if (c.V0 == 0) break;
                            c.A2 = unchecked((uint)((int)c.A2 + (int)16));
                        }
                        c.A2 = unchecked((uint)((int)c.A2 + (int)16));
                    }
                }
            } else {
                c.V0 = unchecked((uint)((int)2));
                if (c.V1 == c.V0) {
                    // State 2 adds 24576 to the word at offset 4 on each call.
                    c.V0 = a.ReadU32(unchecked((uint)((int)c.S2 + (int)4)));
                    // The counter at offset 128 is incremented and its new parity picks the
                    // direction: an even count decrements the halfword at offset 2 and an odd
                    // count increments it, so counts 1, 2, 3 give +1, -1, +1 and the value
                    // alternates between two neighbours.
                    c.V1 = a.ReadU32(unchecked((uint)((int)c.S2 + (int)128)));
                    c.V0 = unchecked((uint)((int)c.V0 + (int)24576));
                    c.V1 = unchecked((uint)((int)c.V1 + (int)1));
                    a.WriteU32(unchecked((uint)((int)c.S2 + (int)128)), c.V1);
                    c.V1 = unchecked((uint)((int)c.V1 & (int)1));
                    if (c.V1 == 0) {
                        a.WriteU32(unchecked((uint)((int)c.S2 + (int)4)), c.V0);
                        c.V0 = a.ReadU16(unchecked((uint)((int)c.S2 + (int)2)));
                        c.V0 = unchecked((uint)((int)c.V0 - (int)1));
                    } else {
                        a.WriteU32(unchecked((uint)((int)c.S2 + (int)4)), c.V0);
                        c.V0 = a.ReadU16(unchecked((uint)((int)c.S2 + (int)2)));
                        c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                    }
                    a.WriteU16(unchecked((uint)((int)c.S2 + (int)2)), (ushort)(c.V0));
                    // The signed offset-6 value y minus 136 is divided by 16 toward zero: for a
                    // negative difference 15 is added before the arithmetic shift (y - 121 is y -
                    // 136 + 15), so y = 130 gives (130 - 121) >> 4 = 0 rather than -1, while y =
                    // 170 gives 34 >> 4 = 2.
                    c.V1 = (uint)(short)(a.ReadU16(unchecked((uint)((int)c.S2 + (int)6))));
                    c.A3 = unchecked((uint)((int)c.V1 - (int)136));
                    if ((int)c.A3 >= 0) {
                        c.V0 = c.A3;
                    } else {
                        c.V0 = c.A3;
                        c.V0 = unchecked((uint)((int)c.V1 - (int)121));
                    }
                    c.A3 = (uint)((int)c.V0 >> 4);
                    // The count is capped at 3; a result of 4 or more (y of 200 or above) also
                    // sets state 3, which no branch here handles, so the state-2 work stops after
                    // that call.
                    c.V0 = (unchecked((int)c.A3) < (int)(unchecked((uint)((int)4))) ? 1U : 0U);
                    if (c.V0 != 0) {
                        c.A2 = unchecked((uint)((int)118));
                    } else {
                        c.A2 = unchecked((uint)((int)118));
                        c.A3 = unchecked((uint)((int)3));
                        c.V0 = unchecked((uint)((int)3));
                        a.WriteU16(unchecked((uint)((int)c.S2 + (int)44)), (ushort)(c.V0));
                    }
                    // S1 starts at 2149056512 + 4662, the same entries that setup chose when the
                    // flag was already set (4656 + 6).
                    c.S1 = unchecked((uint)((int)2149056512 + (int)4662));
                    // A count of zero or less copies nothing; otherwise one to three entries go to
                    // the same array indices 118, 134 and 150 as at setup, so the number copied
                    // follows the offset-6 value.
                    if ((int)c.A3 <= 0) {
                        c.A1 = unchecked((uint)((int)0));
                    } else {
                        c.A1 = unchecked((uint)((int)0));
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = a.ReadU16(c.S1);
                            c.S1 = unchecked((uint)((int)c.S1 + (int)2));
                            c.V0 = c.A2 << 1;
                            c.V1 = a.ReadU32(unchecked((uint)((int)2147942400 + (int)12420)));
                            c.A1 = unchecked((uint)((int)c.A1 + (int)1));
                            c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                            a.WriteU16(unchecked((uint)((int)c.V0)), (ushort)(c.A0));
                            c.V0 = (unchecked((int)c.A1) < (int)c.A3 ? 1U : 0U);
                            if (c.V0 == 0) break;
                            c.A2 = unchecked((uint)((int)c.A2 + (int)16));
                        }
                        c.A2 = unchecked((uint)((int)c.A2 + (int)16));
                    }
                    // Two extra steps are gated by the low bits of the word at 2147745792 - 13928:
                    // when bit 0 is clear, FindFirstUnkPrim is called on the record list at offset
                    // 124 and, if it returns a record, that record's byte 43 is set to 1 for the
                    // closing pass.
                    c.V0 = a.ReadU32(unchecked((uint)((int)2147745792 - (int)13928)));
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.A0 = a.ReadU32(unchecked((uint)((int)c.S2 + (int)124)));
                        c.RA = unchecked((uint)((int)2149292864));
                        // JAL
                        FindFirstUnkPrim_no3(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0) {
                            c.V0 = unchecked((uint)((int)1));
                        } else {
                            c.V0 = unchecked((uint)((int)1));
                            a.WriteU8(unchecked((uint)((int)c.S0 + (int)43)), (byte)(c.V0));
                        }
                        // When the low four bits are all zero, the routine at fixed address
                        // 2149340372 is called with A0 = 2148007936 - 10152 and A1 = A0 + 6016,
                        // and a nonzero V0 is used as the address of a second entity.
                        c.V0 = a.ReadU32(unchecked((uint)((int)2147745792 - (int)13928)));
                        c.V0 = c.V0 & 15;
                        if (c.V0 == 0) {
                            c.A0 = unchecked((uint)((int)2148007936 - (int)10152));
                            c.A1 = unchecked((uint)((int)c.A0 + (int)6016));
                            c.RA = unchecked((uint)((int)2149292920));
                            Dispatcher.Call(c, m, 2149340372u);
                            c.S0 = c.V0;
                            if (c.S0 == 0) {
                                c.A0 = unchecked((uint)((int)6));
                            } else {
                                // CreateEntityFromEntity gets 6 in A0, this entity in A1 and the
                                // new entity in A2; S0 keeps the new entity across the following
                                // calls.
                                c.A0 = unchecked((uint)((int)6));
                                c.A1 = c.S2;
                                c.A2 = c.S0;
                                c.RA = unchecked((uint)((int)2149292944));
                                // JAL
                                CreateEntityFromEntity_no3(c, m);
                                // The new entity's offset 6 is set to 156 and its offset 2 is
                                // moved by (Random & 15) - 8, a value from -8 to +7; a random
                                // result of 0x23, for example, gives 3 - 8 = -5.
                                c.V0 = unchecked((uint)((int)156));
                                a.WriteU16(unchecked((uint)((int)c.S0 + (int)6)), (ushort)(c.V0));
                                c.RA = unchecked((uint)((int)2149292956));
                                // JAL
                                Random_no3(c, m);
                                c.V1 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)2)));
                                c.V0 = c.V0 & 15;
                                c.V1 = unchecked((uint)((int)c.V1 - (int)8));
                                c.V1 = unchecked((uint)((int)c.V1 + (int)c.V0));
                                a.WriteU16(unchecked((uint)((int)c.S0 + (int)2)), (ushort)(c.V1));
                                // The new entity also gets 16 at offset 48, bits 0 and 1 set in
                                // byte 25, 192 at offsets 26 and 28, and this entity's offset-36
                                // value plus 2 at offset 36.
                                c.A0 = a.ReadU16(unchecked((uint)((int)c.S2 + (int)36)));
                                c.V0 = a.ReadU8(unchecked((uint)((int)c.S0 + (int)25)));
                                c.V1 = unchecked((uint)((int)16));
                                a.WriteU16(unchecked((uint)((int)c.S0 + (int)48)), (ushort)(c.V1));
                                c.V0 = c.V0 | 3;
                                a.WriteU8(unchecked((uint)((int)c.S0 + (int)25)), (byte)(c.V0));
                                c.V0 = unchecked((uint)((int)192));
                                c.A0 = unchecked((uint)((int)c.A0 + (int)2));
                                a.WriteU16(unchecked((uint)((int)c.S0 + (int)28)), (ushort)(c.V0));
                                a.WriteU16(unchecked((uint)((int)c.S0 + (int)26)), (ushort)(c.V0));
                                a.WriteU16(unchecked((uint)((int)c.S0 + (int)36)), (ushort)(c.A0));
                            }
                        }
                    }
                }
            }
        }
        // Runs for every state unless the entity was destroyed above: when bit 0x800000 of offset
        // 52 is set, each record in the list from offset 124 whose byte 43 is nonzero is passed in
        // A0 to the routine at fixed address 2149291248.
        if (!destroyed) {
            c.V0 = a.ReadU32(unchecked((uint)((int)c.S2 + (int)52)));
            c.V1 = unchecked((uint)((int)8388608));
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.S0 = a.ReadU32(unchecked((uint)((int)c.S2 + (int)124)));
                if (c.S0 != 0) {
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU8(unchecked((uint)((int)c.S0 + (int)43)));
                        if (c.V0 != 0) {
                            c.A0 = c.S0;
                            c.RA = unchecked((uint)((int)2149293080));
                            Dispatcher.Call(c, m, 2149291248u);
                        }
                        // The next record is read from offset 0 of the current one and the walk
                        // ends at a null pointer; the empty-list check comes before the first
                        // pass.
                        c.S0 = a.ReadU32(unchecked((uint)((int)c.S0 + (int)0)));
                    } while (c.S0 != 0);
                }
            }
        }
        // Restores the saved registers and releases the 40-byte frame, so the caller gets its S0
        // to S2, RA and SP back unchanged.
        c.RA = a.ReadU32(unchecked((uint)((int)c.SP + (int)36)));
        c.S2 = a.ReadU32(unchecked((uint)((int)c.SP + (int)32)));
        c.S1 = a.ReadU32(unchecked((uint)((int)c.SP + (int)28)));
        c.S0 = a.ReadU32(unchecked((uint)((int)c.SP + (int)24)));
        c.SP = unchecked((uint)((int)c.SP + (int)40));
        // JR
        return;
    }

    // UpdateWeightChains
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateWeightChains_no3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory a = (PSMemory)m;
        // Works on the entity whose pointer is stored at 2147942400 - 15432, not on A0; A0 only
        // selects how much to subtract from that entity's signed offset-6 value, 64 when nonzero
        // and 16 when zero. No stack frame is set up and no registers are saved.
        c.V0 = a.ReadU32(unchecked((uint)((int)2147942400 - (int)15432)));
        // Offsets 6 and 2 are read as signed halfwords, so values above 0x7FFF count as negative.
        c.A1 = (uint)(short)(a.ReadU16(unchecked((uint)((int)c.V0 + (int)6))));
        c.A3 = (uint)(short)(a.ReadU16(unchecked((uint)((int)c.V0 + (int)2))));
        if (c.A0 != 0) {
            c.A1 = unchecked((uint)((int)c.A1 - (int)64));
        } else {
            c.A1 = unchecked((uint)((int)c.A1 - (int)16));
        }
        // V1 walks the record list starting at offset 124 of that entity.
        c.V1 = a.ReadU32(unchecked((uint)((int)c.V0 + (int)124)));
        // When the reduced value h is positive, successive records get bands 32 apart: record k
        // gets h - 32k at offsets 34 and 46 and h - 32(k + 1) at offsets 10 and 22, the offset-2
        // value minus 8 at offsets 8 and 32, plus 8 at offsets 20 and 44, and 2 at offset 50.
        if ((int)c.A1 <= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.A2 = unchecked((uint)((int)c.A3 - (int)8));
            c.A0 = unchecked((uint)((int)c.A3 + (int)8));
            c.A3 = unchecked((uint)((int)2));
            c.A1 = unchecked((uint)((int)c.A1 - (int)32));
            // The loop count depends only on h, ending after the first band whose lower edge is at
            // or below zero; for h = 80 it fills three records with bands 80 to 48, 48 to 16 and
            // 16 to -16.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)46)), (ushort)(c.V0));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)34)), (ushort)(c.V0));
                c.V0 = c.A1;
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)32)), (ushort)(c.A2));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)8)), (ushort)(c.A2));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)44)), (ushort)(c.A0));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)20)), (ushort)(c.A0));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)22)), (ushort)(c.V0));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)10)), (ushort)(c.V0));
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)50)), (ushort)(c.A3));
                c.V1 = a.ReadU32(unchecked((uint)((int)c.V1)));
                if ((int)c.A1 <= 0) break;
                c.A1 = unchecked((uint)((int)c.A1 - (int)32));
            } while (true);
            c.A1 = unchecked((uint)((int)c.A1 - (int)32));
            c.A1 = unchecked((uint)((int)c.A1 + (int)32));
        }
        // Every record after the last filled one, or every record when h is zero or less, gets 8
        // at offset 50 instead, the same value the setup routines store there.
        if (c.V1 != 0) {
            c.V0 = unchecked((uint)((int)8));
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(unchecked((uint)((int)c.V1 + (int)50)), (ushort)(c.V0));
                c.V1 = a.ReadU32(unchecked((uint)((int)c.V1)));
            } while (c.V1 != 0);
        }
        // JR
        return;
    }

    // EntityWeightsSwitch
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeightsSwitch_no3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 32-byte frame holding S0 and RA; S0 keeps the entity pointer for the call.
        c.SP = c.SP - unchecked((uint)((int)32));
        a.WriteU32(unchecked((uint)((int)c.SP + (int)24)), c.S0);
        c.S0 = c.A0;
        // GetPlayerCollisionWith is called on this entity with A1 = 8, A2 = 4 and A3 = 4 before
        // the state is read, and its V0 result is what state 1 tests.
        c.A1 = unchecked((uint)((int)8));
        c.A2 = unchecked((uint)((int)4));
        a.WriteU32(unchecked((uint)((int)c.SP + (int)28)), c.RA);
        c.A3 = unchecked((uint)((int)4));
        c.RA = unchecked((uint)((int)2149293320));
        // JAL
        GetPlayerCollisionWith_no3(c, m);
        // State 0 sets up, state 1 waits for a nonzero collision result, and other states do
        // nothing beyond the collision call.
        c.V1 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
        if (c.V1 == 0) {
            c.A0 = c.V0;
            c.A0 = unchecked((uint)((int)2149056512 + (int)2840));
            c.RA = unchecked((uint)((int)2149293372));
            // JAL
            InitializeEntity_no3(c, m);
            // Setup writes 9 to offset 86 and 94 to offset 36.
            c.V0 = unchecked((uint)((int)9));
            a.WriteU16(unchecked((uint)((int)c.S0 + (int)86)), (ushort)(c.V0));
            c.V0 = unchecked((uint)((int)94));
            a.WriteU16(unchecked((uint)((int)c.S0 + (int)36)), (ushort)(c.V0));
            // If the byte at 2147745792 - 16867 is already set, this entity goes straight to state
            // 2 and its offset-6 value is raised by 4; with the byte clear, this code leaves the
            // state at 0.
            c.V0 = a.ReadU8(unchecked((uint)((int)2147745792 - (int)16867)));
            if (c.V0 == 0) {
                c.V1 = unchecked((uint)((int)2));
            } else {
                c.V1 = unchecked((uint)((int)2));
                c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)6)));
                a.WriteU16(unchecked((uint)((int)c.S0 + (int)44)), (ushort)(c.V1));
                c.V0 = unchecked((uint)((int)c.V0 + (int)4));
                a.WriteU16(unchecked((uint)((int)c.S0 + (int)6)), (ushort)(c.V0));
            }
        } else {
            c.A0 = c.V0;
            c.V0 = unchecked((uint)((int)1));
            if (c.V1 == c.V0) {
                if (c.A0 == 0) {
                    c.V1 = unchecked((uint)((int)49152));
                } else {
                    c.V1 = unchecked((uint)((int)49152));
                    // With a nonzero collision result, the shared halfword at 2147942400 + 13278
                    // is incremented, the same one EntityPathBlockSmallWeight bumps, and 49152 is
                    // added to the word at offset 4.
                    c.V0 = a.ReadU16(unchecked((uint)((int)2147942400 + (int)13278)));
                    c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                    c.At = unchecked((uint)((int)2147942400));
                    a.WriteU16(unchecked((uint)((int)c.At + (int)13278)), (ushort)(c.V0));
                    c.V0 = a.ReadU32(unchecked((uint)((int)c.S0 + (int)4)));
                    c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                    a.WriteU32(unchecked((uint)((int)c.S0 + (int)4)), c.V0);
                    // The signed global at 2147942400 + 12434 plus the signed offset-6 value is
                    // held to 160: when the sum reaches 161, offset 6 is set to 160 minus the
                    // global, so global 100 with offset 6 at 65 gives a sum of 165 and offset 6
                    // becomes 60.
                    c.V0 = (uint)(short)(a.ReadU16(unchecked((uint)((int)2147942400 + (int)12434))));
                    c.V1 = (uint)(short)(a.ReadU16(unchecked((uint)((int)c.S0 + (int)6))));
                    c.A0 = c.V0;
                    c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                    c.V0 = (unchecked((int)c.V0) < 161 ? 1U : 0U);
                    if (c.V0 != 0) {
                        c.V0 = unchecked((uint)((int)160));
                    } else {
                        c.V0 = unchecked((uint)((int)160));
                        c.V0 = unchecked((uint)((int)c.V0 - (int)c.A0));
                        a.WriteU16(unchecked((uint)((int)c.S0 + (int)6)), (ushort)(c.V0));
                        // Reaching the limit also calls the routine whose pointer is at 2147745792
                        // - 14372 with A0 = 1654, sets the byte at 2147745792 - 16867 to 1 and
                        // moves to state 2; that byte makes later setups jump to state 2 and
                        // releases EntityPathBlockSmallWeight from its waits.
                        c.V0 = a.ReadU32(unchecked((uint)((int)2147745792 - (int)14372)));
                        c.A0 = unchecked((uint)((int)1654));
                        c.RA = unchecked((uint)((int)2149293536));
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = unchecked((uint)((int)1));
                        c.At = unchecked((uint)((int)2147745792));
                        a.WriteU8(unchecked((uint)((int)c.At - (int)16867)), (byte)(c.V0));
                        c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
                        c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                        a.WriteU16(unchecked((uint)((int)c.S0 + (int)44)), (ushort)(c.V0));
                    }
                }
            }
        }
        // Restores S0 and RA from the frame and releases its 32 bytes.
        c.RA = a.ReadU32(unchecked((uint)((int)c.SP + (int)28)));
        c.S0 = a.ReadU32(unchecked((uint)((int)c.SP + (int)24)));
        c.SP = unchecked((uint)((int)c.SP + (int)32));
        // JR
        return;
    }

    // EntityPathBlockSmallWeight
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPathBlockSmallWeight_no3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory a = (PSMemory)m;
        // Same 32-byte frame as EntityWeightsSwitch, with S0 holding the entity pointer.
        c.SP = c.SP - unchecked((uint)((int)32));
        a.WriteU32(unchecked((uint)((int)c.SP + (int)24)), c.S0);
        c.S0 = c.A0;
        a.WriteU32(unchecked((uint)((int)c.SP + (int)28)), c.RA);
        // States: 0 sets up, 1 waits for the byte at 2147745792 - 16867, 2 adds to offset 4 until
        // a limit is met, 3 writes four array entries once, and higher states only run the closing
        // steps.
        c.V1 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
        c.V0 = unchecked((uint)((int)1));
        bool destroyed = false;
        if (c.V1 == c.V0) {
            c.V0 = (unchecked((int)c.V1) < (int)(unchecked((uint)((int)2))) ? 1U : 0U);
            // State 1 advances to 2 as soon as the byte written by EntityWeightsSwitch is nonzero.
            c.V0 = a.ReadU8(unchecked((uint)((int)2147745792 - (int)16867)));
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
                c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                a.WriteU16(unchecked((uint)((int)c.S0 + (int)44)), (ushort)(c.V0));
            }
        } else {
            c.V0 = (unchecked((int)c.V1) < (int)(unchecked((uint)((int)2))) ? 1U : 0U);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    // Setup writes 8 to offset 86 and 94 to offset 36, then asks the routine whose
                    // pointer is at 2147745792 - 14408 for an index with A0 = 4 and A1 = 8, where
                    // the door passes 1 and 64.
                    c.A0 = unchecked((uint)((int)2149056512 + (int)2840));
                    c.RA = unchecked((uint)((int)2149293684));
                    // JAL
                    InitializeEntity_no3(c, m);
                    c.A0 = unchecked((uint)((int)4));
                    c.V0 = unchecked((uint)((int)8));
                    a.WriteU16(unchecked((uint)((int)c.S0 + (int)86)), (ushort)(c.V0));
                    c.V0 = unchecked((uint)((int)94));
                    a.WriteU16(unchecked((uint)((int)c.S0 + (int)36)), (ushort)(c.V0));
                    c.V0 = a.ReadU32(unchecked((uint)((int)2147745792 - (int)14408)));
                    c.A1 = unchecked((uint)((int)8));
                    c.RA = unchecked((uint)((int)2149293724));
                    // JSR
                    Dispatcher.Call(c, m, c.V0);
                    // As in the door, the low halfword of the result is sign-extended and -1
                    // destroys the entity; any other index i gives the record address 52i +
                    // (2148007936 + 28652), stored at offset 124 with i at offset 100 and bit
                    // 0x800000 set at offset 52.
                    c.V0 = c.V0 << 0x10;
                    c.A1 = (uint)((int)c.V0 >> 0x10);
                    c.V0 = uint.MaxValue;
                    if (c.A1 != c.V0) {
                        c.V0 = c.A1 << 1;
                        c.V0 = unchecked((uint)((int)c.V0 + (int)c.A1));
                        c.V0 = unchecked((uint)((int)c.V0 << 2));
                        c.V0 = unchecked((uint)((int)c.V0 + (int)c.A1));
                        c.V0 = unchecked((uint)((int)c.V0 << 2));
                        c.V1 = unchecked((uint)((int)2148007936 + (int)28652));
                        c.A0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                        c.V0 = a.ReadU32(unchecked((uint)((int)c.S0 + (int)52)));
                        c.V1 = unchecked((uint)((int)8388608));
                        a.WriteU32(unchecked((uint)((int)c.S0 + (int)100)), c.A1);
                        a.WriteU32(unchecked((uint)((int)c.S0 + (int)124)), c.A0);
                        c.V0 = c.V0 | c.V1;
                        if (c.A0 == 0) {
                            a.WriteU32(unchecked((uint)((int)c.S0 + (int)52)), c.V0);
                        } else {
                            a.WriteU32(unchecked((uint)((int)c.S0 + (int)52)), c.V0);
                            c.T2 = unchecked((uint)((int)15));
                            c.T1 = unchecked((uint)((int)34));
                            c.A3 = unchecked((uint)((int)224));
                            c.A2 = unchecked((uint)((int)240));
                            c.A1 = unchecked((uint)((int)84));
                            c.V1 = unchecked((uint)((int)116));
                            c.T0 = unchecked((uint)((int)8));
                            // Every record in the list gets 15 and 34 at halfwords 26 and 14,
                            // bytes 12 and 36 set to 224, 24 and 48 to 240, 13 and 25 to 84, 37
                            // and 49 to 116, 8 at halfword 50, and this entity's offset-36 value
                            // plus 1 at halfword 38, which is 95 right after setup.
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                a.WriteU16(unchecked((uint)((int)c.A0 + (int)26)), (ushort)(c.T2));
                                a.WriteU16(unchecked((uint)((int)c.A0 + (int)14)), (ushort)(c.T1));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)36)), (byte)(c.A3));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)12)), (byte)(c.A3));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)48)), (byte)(c.A2));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)24)), (byte)(c.A2));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)25)), (byte)(c.A1));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)13)), (byte)(c.A1));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)49)), (byte)(c.V1));
                                a.WriteU8(unchecked((uint)((int)c.A0 + (int)37)), (byte)(c.V1));
                                c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)36)));
                                a.WriteU16(unchecked((uint)((int)c.A0 + (int)50)), (ushort)(c.T0));
                                c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                                a.WriteU16(unchecked((uint)((int)c.A0 + (int)38)), (ushort)(c.V0));
                                c.A0 = a.ReadU32(unchecked((uint)((int)c.A0)));
                            } while (c.A0 != 0);
                        }
                        // If the byte flag is already set at setup, the entity skips states 1 and
                        // 2: it jumps to state 3 and its offset-6 value gets 111 added.
                        c.V0 = a.ReadU8(unchecked((uint)((int)2147745792 - (int)16867)));
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)6)));
                            c.V1 = unchecked((uint)((int)3));
                            a.WriteU16(unchecked((uint)((int)c.S0 + (int)44)), (ushort)(c.V1));
                            c.V0 = unchecked((uint)((int)c.V0 + (int)111));
                            a.WriteU16(unchecked((uint)((int)c.S0 + (int)6)), (ushort)(c.V0));
                        }
                    } else {
                        c.V0 = c.A1 << 1;
                        // destroyed then skips the collision test and UpdateWeightChains for this
                        // call.
                        c.A0 = c.S0;
                        c.RA = unchecked((uint)((int)2149293752));
                        // JAL
                        DestroyEntity_no3(c, m);
                        destroyed = true;
                    }
                }
            } else {
                c.V0 = unchecked((uint)((int)2));
                if (c.V1 == c.V0) {
                    c.V0 = unchecked((uint)((int)3));
                    // State 2 adds 32768 to the word at offset 4 on each call, then holds the
                    // signed global at 2147942400 + 12434 plus the offset-6 value to 175: global
                    // 100 with offset 6 at 80 gives 180, so offset 6 becomes 75 and the state
                    // moves to 3.
                    c.V0 = a.ReadU32(unchecked((uint)((int)c.S0 + (int)4)));
                    c.V1 = unchecked((uint)((int)32768));
                    c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                    a.WriteU32(unchecked((uint)((int)c.S0 + (int)4)), c.V0);
                    c.V1 = (uint)(short)(a.ReadU16(unchecked((uint)((int)2147942400 + (int)12434))));
                    c.V0 = (uint)(short)(a.ReadU16(unchecked((uint)((int)c.S0 + (int)6))));
                    c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
                    c.V0 = (unchecked((int)c.V0) < 175 ? 1U : 0U);
                    if (c.V0 != 0) {
                        c.A0 = c.V1;
                    } else {
                        c.A0 = c.V1;
                        c.V0 = unchecked((uint)((int)175));
                        c.V1 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
                        c.V0 = unchecked((uint)((int)c.V0 - (int)c.A0));
                        a.WriteU16(unchecked((uint)((int)c.S0 + (int)6)), (ushort)(c.V0));
                        c.V1 = unchecked((uint)((int)c.V1 + (int)1));
                        a.WriteU16(unchecked((uint)((int)c.S0 + (int)44)), (ushort)(c.V1));
                    }
                } else {
                    c.V0 = unchecked((uint)((int)3));
                    if (c.V1 == c.V0) {
                        // State 3 writes 1274 into the halfword array at 2147942400 + 12420 at two
                        // adjacent pairs of indices, 377 and 378 on the first pass, then 345 and
                        // 346 after the index drops by 32; the second write of each pair uses the
                        // byte offset plus 2, and A0 ends the loop after two passes.
                        c.A1 = unchecked((uint)((int)377));
                        c.A0 = unchecked((uint)((int)0));
                        c.A2 = unchecked((uint)((int)1274));
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = c.A1 << 1;
                            c.V0 = a.ReadU32(unchecked((uint)((int)2147942400 + (int)12420)));
                            c.A1 = unchecked((uint)((int)c.A1 - (int)32));
                            c.V0 = unchecked((uint)((int)c.V1 + (int)c.V0));
                            a.WriteU16(unchecked((uint)((int)c.V0)), (ushort)(c.A2));
                            c.V0 = a.ReadU32(unchecked((uint)((int)2147942400 + (int)12420)));
                            c.A0 = unchecked((uint)((int)c.A0 + (int)1));
                            c.V1 = unchecked((uint)((int)c.V1 + (int)c.V0));
                            c.V0 = (unchecked((int)c.A0) < (int)(unchecked((uint)((int)2))) ? 1U : 0U);
                            if (c.V0 == 0) break;
                            a.WriteU16(unchecked((uint)((int)c.V1 + (int)2)), (ushort)(c.A2));
                        } while (true);
                        a.WriteU16(unchecked((uint)((int)c.V1 + (int)2)), (ushort)(c.A2));
                        // After the writes the state moves to 4, so they happen only once.
                        c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
                        c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                        a.WriteU16(unchecked((uint)((int)c.S0 + (int)44)), (ushort)(c.V0));
                    } else {
                        c.A1 = unchecked((uint)((int)377));
                    }
                }
            }
        }
        if (!destroyed) {
            // In states 0 to 2 (an unsigned compare against 3), GetPlayerCollisionWith is called
            // with A1 = 16, A2 = 16 and A3 = 5, and the 4 bit of its result increments the shared
            // halfword at 2147942400 + 13278, as EntityWeightsSwitch does on contact.
            c.V0 = a.ReadU16(unchecked((uint)((int)c.S0 + (int)44)));
            c.V0 = (c.V0 < unchecked((uint)((int)3)) ? 1U : 0U);
            if (c.V0 == 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A1 = unchecked((uint)((int)16));
                c.A2 = unchecked((uint)((int)16));
                c.A3 = unchecked((uint)((int)5));
                c.RA = unchecked((uint)((int)2149294176));
                // JAL
                GetPlayerCollisionWith_no3(c, m);
                c.V0 = c.V0 & 4;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(unchecked((uint)((int)2147942400 + (int)13278)));
                    c.V0 = unchecked((uint)((int)c.V0 + (int)1));
                    c.At = unchecked((uint)((int)2147942400));
                    a.WriteU16(unchecked((uint)((int)c.At + (int)13278)), (ushort)(c.V0));
                }
            }
            // UpdateWeightChains runs on each call that did not destroy this entity, with A0 = 0
            // so it subtracts 16 rather than 64.
            c.A0 = unchecked((uint)((int)0));
            c.RA = unchecked((uint)((int)2149294220));
            // JAL
            UpdateWeightChains_no3(c, m);
        }
        // Restores S0 and RA and releases the frame.
        c.RA = a.ReadU32(unchecked((uint)((int)c.SP + (int)28)));
        c.S0 = a.ReadU32(unchecked((uint)((int)c.SP + (int)24)));
        c.SP = unchecked((uint)((int)c.SP + (int)32));
        // JR
        return;
    }
}
