/*
 * Runs one update of the object whose address arrives in A0, using emulated registers in a
 * CpuContext and the emulated memory in PSMemory. It keeps that address in S2 throughout, so every
 * field offset below is relative to it. It first runs two guarded calls to func_801CE1E8_np3. It
 * then picks a case from a jump table indexed by the halfword at +0x2C, and some of those cases
 * branch again on the halfword at +46 through a second table. Most cases end at L_sync_parts,
 * which walks a zero-terminated index list, copies this object's +20 into each listed object, and
 * publishes the halfwords at +176 and +180 to two fixed words. The registers saved in the 128-byte
 * frame are restored at L_epilogue.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static unsafe partial class SoTN_np3
    {
        /// <summary>
        /// NoInlining keeps this large method as its own call target instead of letting the JIT
        /// copy it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHammer_np3(CpuContext c, IMemory m)
        {
            // Casts without a check, so this method only works when the IMemory passed in is a
            // PSMemory.
            PSMemory mem = (PSMemory)m;

            // Reserves a 128-byte frame and saves RA and S0–S4 at 0x68–0x7C, because S0–S4 are
            // reused below as loop cursors and table pointers. SP+0x10 and SP+0x28 serve as
            // scratch space for calls made further down.
            c.SP = c.SP - 128;
            mem.WriteU32(c.SP + 0x70, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x7C, c.RA);
            mem.WriteU32(c.SP + 0x78, c.S4);
            mem.WriteU32(c.SP + 0x74, c.S3);
            mem.WriteU32(c.SP + 0x6C, c.S1);
            mem.WriteU32(c.SP + 0x68, c.S0);
            // First guard: when bit 0 of the halfword at +0x2C is set and the low two bits of the
            // byte at +0x48 are non-zero, func_801CE1E8_np3 is called with A0 = 12 before any case
            // runs.
            c.V0 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S2 + 0x48);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0)
                {
                    c.A0 = 12;
                    // Each RA assignment before a call stores the return address the callee would
                    // expect. It carries no control flow of its own here.
                    c.RA = 0x801CE6EC;
                    func_801CE1E8_np3(c, m);
                }
            }
            // Second guard: this needs bit 0x100 of the word at +0x34 to be set and +0x2C to be
            // below 0x18. For example, +0x2C = 0x17 plays sound 0x745 and calls func_801CE1E8_np3
            // with 0x18, and +0x2C = 0x18 skips both.
            c.V0 = mem.ReadU32(c.S2 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 < 0x18 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x745;
                    c.RA = 0x801CE71C;
                    PlaySfxPositional_np3(c, m);
                    c.A0 = 0x18;
                    c.RA = 0x801CE724;
                    func_801CE1E8_np3(c, m);
                }
            }
            // +0x2C is re-read here because either guard above may have called func_801CE1E8_np3
            // in between. Values of 0x19 (25) and above skip the table and go straight to
            // L_sync_parts.
            c.V1 = mem.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V1 < 0x19 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                // Loads the case address from the word table at 0x801B0000+0x224C, taking one
                // 4-byte entry per value of +0x2C. With +0x2C = 3, for example, it reads
                // 0x801B0000+0x224C+12.
                c.V0 = mem.ReadU32(c.At + 0x224C);

                // The nested range checks compare the loaded address against every case
                // implemented in this method and jump to the match. The address 0x801CF1C8 goes to
                // L_sync_parts.
                uint _target = c.V0;
                if (_target <= 0x801CE9E0u)
                {
                    if (_target <= 0x801CE7B4u)
                    {
                        if (_target == 0x801CE750u) goto L_case_0x801CE750;
                        if (_target == 0x801CE774u) goto L_case_0x801CE774;
                        if (_target == 0x801CE7B4u) goto L_case_0x801CE7B4;
                    }
                    else
                    {
                        if (_target == 0x801CE8ACu) goto L_case_0x801CE8AC;
                        if (_target == 0x801CE8D4u) goto L_case_0x801CE8D4;
                        if (_target == 0x801CE9E0u) goto L_case_0x801CE9E0;
                    }
                }
                else if (_target <= 0x801CEFA4u)
                {
                    if (_target == 0x801CEAD4u) goto L_case_0x801CEAD4;
                    if (_target == 0x801CECF0u) goto L_case_0x801CECF0;
                    if (_target == 0x801CEFA4u) goto L_case_0x801CEFA4;
                }
                else
                {
                    if (_target == 0x801CF024u) goto L_case_0x801CF024;
                    if (_target == 0x801CF0D0u) goto L_case_0x801CF0D0;
                    if (_target == 0x801CF1C8u) goto L_sync_parts;
                }

                // Binary search fallback
                Dispatcher.Call(c, m, c.V0);
                // Any other table address is handed to Dispatcher.Call, and the method returns
                // right after it without reaching L_sync_parts or L_epilogue.
                return;

            // Calls InitializeEntity_np3 with the data at 0x80180000+2956. It then stores 3 in the
            // halfword at +86 and 6 in both bytes +70 and +71, and falls through into the next
            // case in the same call.
            L_case_0x801CE750:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2956;
                c.RA = 0x801CE760;
                InitializeEntity_np3(c, m);
                c.V0 = 3;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                c.V0 = 6;
                mem.WriteU8(c.S2 + 70, (byte)c.V0);
                mem.WriteU8(c.S2 + 71, (byte)c.V0);
            // Calls UnkCollisionFunc3_np3 with the data at 0x80180000+10616. If bit 0 of its
            // result is clear, nothing else changes this update.
            L_case_0x801CE774:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10616;
                c.RA = 0x801CE784;
                UnkCollisionFunc3_np3(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    // Go to break
                    goto L_sync_parts;
                }
                // Bit 0 of GetSideToPlayer_np3's result is inverted and stored at +20, so a result
                // of 0 stores 1. +0x2C is then incremented so the next update takes the next table
                // entry.
                c.RA = 0x801CE798;
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = mem.ReadU16(c.S2 + 44);
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V1);
                // Go to break
                goto L_sync_parts;
            // S4 walks 10-byte records starting at 0x80180000+10632. Each record holds halfwords
            // at +0 (a signed object index, where 0 ends the list), +2 (a second index), +4, +6
            // and +8. S1 is kept 8 bytes past S4, so S1-6, S1-4, S1-2 and S1+0 read record fields
            // +2, +4, +6 and +8.
            L_case_0x801CE7B4:
                c.S4 = 0x80180000;
                c.S4 = c.S4 + 10632;
                c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x0);
                c.V1 = mem.ReadU16(c.S4 + 0x0);
                // When the first record's index is 0, no objects are created and S3 stays at S2.
                // That makes this object's +96 point back to itself further down.
                if (c.V0 == 0)
                {
                    c.S3 = c.S2;
                }
                else
                {
                    c.S3 = c.S2;
                    c.S1 = c.S4 + 8;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Shifting left then arithmetically right by 16 sign-extends the 16-bit
                        // index. The five steps after it compute index*188: 3x, then 48x, then
                        // 47x, then 188x. Index 2 gives byte offset 376, so objects are 188-byte
                        // slots laid out after S2.
                        c.V1 = c.V1 << 0x10;
                        c.V1 = (uint)((int)c.V1 >> 0x10);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S2 + c.V0;
                        c.A0 = 0x56;
                        c.A1 = c.S0;
                        c.RA = 0x801CE7FC;
                        // CreateEntityFromCurrentEntity_np3 is called with A0 = 0x56 and the slot
                        // address in A1.
                        CreateEntityFromCurrentEntity_np3(c, m);
                        // The slot gets record+4 at +158, a pointer to the slot named by record+2
                        // at +160, and record+6 at +48.
                        c.V0 = mem.ReadU16(c.S1 - 4);
                        mem.WriteU16(c.S0 + 158, (ushort)c.V0);
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 - 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S2 + c.V0;
                        mem.WriteU32(c.S0 + 160, c.V0);
                        c.V0 = mem.ReadU16(c.S1 - 2);
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 36);
                        c.V1 = mem.ReadU16(c.S1 + 0x0);
                        c.S4 = c.S4 + 10;
                        // Chains the new slot to the slot created before it, or to S2 for the
                        // first one, through its +96 field. Every slot's +92 points back to S2. S3
                        // then advances so the next slot links to this one.
                        mem.WriteU32(c.S0 + 96, c.S3);
                        c.S3 = c.S0;
                        mem.WriteU32(c.S3 + 92, c.S2);
                        // The slot's +36 is set to this object's +36 plus record+8.
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S3 + 36, (ushort)c.V0);
                        c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x0);
                        c.V1 = mem.ReadU16(c.S4 + 0x0);
                        // The loop stops when the next record's index is 0. S1 is advanced only
                        // when another record follows, so both cursors stay 8 bytes apart.
                        if (c.V0 == 0) break;
                        c.S1 = c.S1 + 10;
                    }
                    c.S1 = c.S1 + 10;
                }
                c.A0 = 0x57;
                // 2820 is 15*188, so slot 15 is created here with A0 = 0x57.
                c.A1 = c.S2 + 2820;
                // This object's +96 is set to the last slot created, and its +92 is cleared.
                mem.WriteU32(c.S2 + 96, c.S3);
                mem.WriteU32(c.S2 + 92, 0);
                c.RA = 0x801CE87C;
                CreateEntityFromCurrentEntity_np3(c, m);
                c.V1 = mem.ReadU16(c.S2 + 44);
                c.V0 = 12;
                // Fills slot 15 the same way the loop fills its slots. +158 (2820+158) gets 12,
                // +160 gets a pointer to slot 5 (S2+940, since 5*188 = 940), +48 gets 18, and +36
                // gets this object's +36 plus 3.
                mem.WriteU16(c.S2 + 2978, (ushort)c.V0);
                c.V0 = c.S2 + 940;
                mem.WriteU32(c.S2 + 2980, c.V0);
                c.V0 = 18;
                mem.WriteU16(c.S2 + 2868, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 36);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 3;
                mem.WriteU16(c.S2 + 2856, (ushort)c.V0);
                // +0x2C is incremented, then control falls into the next case during this same
                // call.
                mem.WriteU16(c.S2 + 44, (ushort)c.V1);
            L_case_0x801CE8AC:
                c.RA = 0x801CE8B4;
                // Dispatcher.Call runs the code at 0x801CE228 with no new arguments set here.
                Dispatcher.Call(c, m, 0x801CE228);
                c.A0 = 5;
                c.V0 = 256;
                // Stores 256, 1664 and 704 into the +156 field of slots 4, 5 and 15 (908 =
                // 4*188+156, 1096 = 5*188+156, 2976 = 2820+156). func_801CE1E8_np3 is then called
                // with 5, and control falls into the next case.
                mem.WriteU16(c.S2 + 908, (ushort)c.V0);
                c.V0 = 1664;
                mem.WriteU16(c.S2 + 1096, (ushort)c.V0);
                c.V0 = 704;
                mem.WriteU16(c.S2 + 2976, (ushort)c.V0);
                c.RA = 0x801CE8D4;
                func_801CE1E8_np3(c, m);
            // S1 points to one of two tables, at 0x80180000+10960 or, when the byte at +132 equals
            // 1, at +10936. S3 = 1 is kept for the comparison with +180 below.
            L_case_0x801CE8D4:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 10960;
                c.V0 = mem.ReadU8(c.S2 + 132);
                c.S3 = 1;
                if (c.V0 == c.S3)
                {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10936;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11188;
                c.A2 = 0;
                c.RA = 0x801CE908;
                // The same three calls run on S1 in this order: func_801CDF1C_np3 (with a second
                // table at 0x80180000+11188 and A2 = 0), then func_801CDE10_np3, then
                // func_801CE2CC_np3. The other cases repeat this pattern with different tables.
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CE910;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CE918;
                func_801CE2CC_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CE928;
                // polarPlacePartsList_np3 receives the same index list at 0x80180000+10784 that
                // L_sync_parts walks.
                polarPlacePartsList_np3(c, m);
                c.V0 = mem.ReadU16(c.S2 + 176);
                // When +176 is 0 or 1, the case ends here. From 2 upward, the slot named by the
                // halfword at S1+6 is examined.
                c.V0 = c.V0 < 0x2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 9;
                    // Go to break
                    goto L_sync_parts;
                }
                // The 9 stored at SP+0x28 is read back below as a halfword and added to the slot's
                // +6. SP+0x10 is passed to func_801CE04C_np3 as A1.
                c.V0 = 9;
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 0x10;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CE968;
                func_801CE04C_np3(c, m);
                // If the slot's +136 is non-zero, its +6 grows by 9, the byte at +132 flips
                // between 0 and 1 (which switches the S1 tables for the next update), 0x801CE228
                // runs, and func_801CE4CC_np3 is called on the slot.
                c.V0 = mem.ReadU16(c.S0 + 136);
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 132);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU8(c.S2 + 132, (byte)c.V0);
                    c.RA = 0x801CE9A0;
                    Dispatcher.Call(c, m, 0x801CE228);
                    c.A0 = c.S0;
                    c.RA = 0x801CE9A8;
                    func_801CE4CC_np3(c, m);
                    // Go to break
                    goto L_sync_parts;
                }
                // Otherwise func_801CE1E8_np3 is called with 8, but only when +176 equals 2 and
                // +180 equals 1, for example +176 = 2 with +180 = 1.
                c.V1 = mem.ReadU16(c.S2 + 176);
                if (c.V1 != c.V0) goto L_sync_parts;
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != c.S3) goto L_sync_parts;
                c.A0 = 8;
                c.RA = 0x801CE9D8;
                func_801CE1E8_np3(c, m);
                // Go to break
                goto L_sync_parts;
            // This case follows the same steps as the previous one using the table at
            // 0x80180000+11244. After the same slot check it instead calls func_801CE120_np3 with
            // the slot and the inverse of bit 0 of +20.
            L_case_0x801CE9E0:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 10960;
                c.V1 = mem.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10936;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11244;
                c.A2 = 0;
                c.RA = 0x801CEA14;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEA1C;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEA24;
                func_801CE2CC_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CEA34;
                polarPlacePartsList_np3(c, m);
                c.V0 = mem.ReadU16(c.S2 + 176);
                c.V0 = c.V0 < 0x2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 9;
                    // Go to break
                    goto L_sync_parts;
                }
                c.V0 = 9;
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 0x10;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CEA74;
                func_801CE04C_np3(c, m);
                c.V0 = mem.ReadU16(c.S0 + 136);
                if (c.V0 == 0) goto L_sync_parts;
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = mem.ReadU16(c.SP + 0x28);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 132);
                c.V0 = c.V0 ^ 1;
                mem.WriteU8(c.S2 + 132, (byte)c.V0);
                c.RA = 0x801CEAAC;
                Dispatcher.Call(c, m, 0x801CE228);
                c.A1 = mem.ReadU16(c.S2 + 20);
                c.A0 = c.S0;
                c.A1 = c.A1 ^ 1;
                c.RA = 0x801CEABC;
                func_801CE120_np3(c, m);
                // A zero result from func_801CE120_np3 calls func_801CE4CC_np3 on this object
                // itself. Any other result calls func_801CE1E8_np3 with 5.
                if (c.V0 == 0)
                {
                    goto L_reset_self;
                }
                c.A0 = 5;
                c.RA = 0x801CEACC;
                func_801CE1E8_np3(c, m);
                // Go to break
                goto L_sync_parts;
            // This case branches on the halfword at +46. Value 0 uses the tables at 10844/10816
            // with 11092, 1 uses the tables at 10960/10936 with 11420, 2 starts the movement, 3
            // continues it, and any other value only places parts.
            L_case_0x801CEAD4:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 10960;
                c.A1 = mem.ReadU8(c.S2 + 132);
                c.A0 = 1;
                if (c.A1 == c.A0)
                {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10936;
                }
                c.V1 = mem.ReadU16(c.S2 + 46);
                if (c.V1 == c.A0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_place_parts;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;
                            goto L_jump_start;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0)
                        {
                            goto L_place_parts;
                        }
                        goto L_jump_move;
                    }
                    // The +132 byte read into A1 above again chooses between the two tables.
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10844;
                    if (c.A1 == c.A0)
                    {
                        c.S1 = 0x80180000;
                        c.S1 = c.S1 + 10816;
                    }
                    c.A0 = c.S1;
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 11092;
                    c.A2 = 0;
                    c.RA = 0x801CEB64;
                    func_801CDF1C_np3(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801CEB6C;
                    func_801CDE10_np3(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801CEB74;
                    func_801CE2CC_np3(c, m);
                    // For +46 = 0 the order is: +176 must be 0 and then +180 must be 0 before the
                    // value advances. For +46 = 1 the order is the reverse.
                    c.V0 = mem.ReadU16(c.S2 + 176);
                    if (c.V0 != 0x0) goto L_place_parts;
                    c.V0 = mem.ReadU16(c.S2 + 180);
                    goto L_advance_step_if_idle;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11420;
                c.A2 = 0;
                c.RA = 0x801CEBA4;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEBAC;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEBB4;
                func_801CE2CC_np3(c, m);
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != 0) goto L_place_parts;
                c.V0 = mem.ReadU16(c.S2 + 176);
            // Reached with V0 holding the second of the two halfwords checked. +46 advances only
            // when both are 0.
            L_advance_step_if_idle:
                if (c.V0 != 0) goto L_place_parts;
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L_place_parts;
            // Sets +8 to 0x20000 when +20 is non-zero and to 0xFFFE0000 (-0x20000) otherwise. Sets
            // +12 to 0xFFFF4000 (-0xC000).
            L_jump_start:
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 131072;
                    c.V0 = 0xFFFE0000;
                }
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 16384;
                mem.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CEC10;
                Dispatcher.Call(c, m, 0x801CE228);
                // +46 becomes 3, and the falling-through code below performs the first movement
                // step in this same call.
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            L_jump_move:
                c.RA = 0x801CEC28;
                MoveEntity_np3(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11460;
                c.V0 = mem.ReadU32(c.S2 + 12);
                c.A2 = 0;
                // After MoveEntity_np3, +12 rises by 0x6000 each call. Starting from -0xC000, it
                // reaches -0x6000 after the first call and 0 after the second.
                c.V0 = c.V0 + 24576;
                mem.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CEC48;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEC50;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEC58;
                // This step uses func_801CE3FC_np3 where other steps use func_801CE2CC_np3, and it
                // stores 10 rather than 9 at SP+0x28.
                func_801CE3FC_np3(c, m);
                c.A1 = c.SP + 0x10;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
                c.V0 = 10;
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CEC88;
                func_801CE04C_np3(c, m);
                c.V0 = mem.ReadU16(c.S0 + 136);
                // When the slot's +136 is non-zero, sound 0x648 plays and the slot's +6 grows by
                // 11 (1 plus the 10 stored at SP+0x28). +132 then flips, 0x801CE228 runs, +46 is
                // reset to 1, and func_801CE4CC_np3 is called on the slot.
                if (c.V0 != 0)
                {
                    c.A0 = 0x648;
                    c.RA = 0x801CECA0;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 132);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU8(c.S2 + 132, (byte)c.V0);
                    c.RA = 0x801CECC8;
                    Dispatcher.Call(c, m, 0x801CE228);
                    c.A0 = c.S0;
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                    c.RA = 0x801CECD8;
                    func_801CE4CC_np3(c, m);
                }
            // Every branch of the +46 case above ends by placing the parts list before the sync.
            L_place_parts:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CECE8;
                polarPlacePartsList_np3(c, m);
                // Go to break
                goto L_sync_parts;
            // A +46 value of 5 or more ends the update. Lower values select an address from the
            // word table at 0x801B0000+0x22B4, four bytes per entry.
            L_case_0x801CECF0:
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V1 < 0x5 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    // Go to break
                    goto L_sync_parts;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x22B4);

                _target = c.V0;
                if (_target <= 0x801CED2Cu)
                {
                    if (_target == 0x801CED1Cu) goto L_case_0x801CED1C;
                    if (_target == 0x801CED2Cu) goto L_case_0x801CED2C;
                }
                else
                {
                    if (_target == 0x801CEDE8u) goto L_case_0x801CEDE8;
                    if (_target == 0x801CEF1Cu) goto L_case_0x801CEF1C;
                    // The address 0x801CF0C0 maps to L_reset_self. Any address not listed here
                    // goes to Dispatcher.Call, and the method returns right after it, as with the
                    // outer table.
                    if (_target == 0x801CF0C0u) goto L_reset_self;
                }

                // Binary search fallback
                Dispatcher.Call(c, m, c.V0);
                return;

            // Increments +46 and then falls into the next label within the same call.
            L_case_0x801CED1C:
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            // S3 is slot 8 (1504 = 8*188) and S0 is slot 7 (1316 = 7*188). The tables used are
            // 11008 or 10984, depending on +132.
            L_case_0x801CED2C:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11008;
                c.V1 = mem.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.S3 = c.S2 + 1504;
                }
                else
                {
                    c.S3 = c.S2 + 1504;
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10984;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11832;
                c.A2 = 0;
                c.RA = 0x801CED60;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CED68;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CED70;
                func_801CE2CC_np3(c, m);
                c.S0 = c.S2 + 1316;
                c.A0 = c.S0;
                c.V0 = mem.ReadU32(c.S2 + 2820);
                c.V1 = mem.ReadU32(c.S2 + 2824);
                c.A1 = c.S3;
                // Copies the first two words of slot 15 (S2+2820) into the first two words of slot
                // 8. This happens before func_801CDAC8_np3 receives slots 7 and 8.
                mem.WriteU32(c.S2 + 1504, c.V0);
                mem.WriteU32(c.S2 + 1508, c.V1);
                c.RA = 0x801CED90;
                func_801CDAC8_np3(c, m);
                c.A0 = c.S0;
                // func_801CDFD8_np3 is called on slots 7 and 8 with 16 here, while the next case
                // passes 2.
                c.A1 = 16;
                c.RA = 0x801CED9C;
                func_801CDFD8_np3(c, m);
                c.A0 = c.S3;
                c.A1 = 16;
                c.RA = 0x801CEDA8;
                func_801CDFD8_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CEDB8;
                polarPlacePartsList_np3(c, m);
                // Only once both +176 and +180 are 0 does sound 0x743 play and +46 advance.
                c.V0 = mem.ReadU16(c.S2 + 176);
                if (c.V0 != 0x0) goto L_sync_parts;
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != 0x0) goto L_sync_parts;
                c.A0 = 0x743;
                c.RA = 0x801CEDE0;
                PlaySfxPositional_np3(c, m);
                goto L_next_step;
            // Same steps as L_case_0x801CED2C, but with the second table at 0x80180000+11848 and
            // an argument of 2.
            L_case_0x801CEDE8:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11008;
                c.V1 = mem.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.S3 = c.S2 + 1504;
                }
                else
                {
                    c.S3 = c.S2 + 1504;
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10984;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11848;
                c.A2 = 0;
                c.RA = 0x801CEE1C;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEE24;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEE2C;
                func_801CE2CC_np3(c, m);
                c.S0 = c.S2 + 1316;
                c.A0 = c.S0;
                c.V0 = mem.ReadU32(c.S2 + 2820);
                c.V1 = mem.ReadU32(c.S2 + 2824);
                c.A1 = c.S3;
                mem.WriteU32(c.S2 + 1504, c.V0);
                mem.WriteU32(c.S2 + 1508, c.V1);
                c.RA = 0x801CEE4C;
                func_801CDAC8_np3(c, m);
                c.A0 = c.S0;
                c.A1 = 2;
                c.RA = 0x801CEE58;
                func_801CDFD8_np3(c, m);
                c.A0 = c.S3;
                c.A1 = 2;
                c.RA = 0x801CEE64;
                func_801CDFD8_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CEE74;
                polarPlacePartsList_np3(c, m);
                // When +176 is 4 and +180 is 0, the +132 byte flips. V1 is then reloaded, but
                // still holds 4, so the check for 6 below fails in that call.
                c.V1 = mem.ReadU16(c.S2 + 176);
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    c.V0 = mem.ReadU16(c.S2 + 180);
                    if (c.V0 != 0)
                    {
                        c.V0 = 6;
                    }
                    else
                    {
                        c.V0 = 6;
                        c.V0 = mem.ReadU8(c.S2 + 132);
                        c.V0 = c.V0 ^ 1;
                        mem.WriteU8(c.S2 + 132, (byte)c.V0);
                        c.V1 = mem.ReadU16(c.S2 + 176);
                        c.V0 = 6;
                    }
                }
                // When +176 is 6 and +180 is 0, sound 0x65D plays and the function whose address
                // is stored at 0x80040000-0x3840 is called through Dispatcher with A0 = 1.
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 180);
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x65D;
                        c.RA = 0x801CEECC;
                        PlaySfxPositional_np3(c, m);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3840);
                        c.A0 = 1;
                        c.RA = 0x801CEEE0;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
                // Once both halfwords are 0, +46 advances and +132 flips again.
                c.V0 = mem.ReadU16(c.S2 + 176);
                if (c.V0 != 0x0) goto L_sync_parts;
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != 0x0) goto L_sync_parts;
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = mem.ReadU8(c.S2 + 132);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU8(c.S2 + 132, (byte)c.V0);
                mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                // Go to break
                goto L_sync_parts;
            // Same three-call pattern, with the tables at 11008/10984 and the second table at
            // 11832. Once +176 and +180 are both 0, +46 advances.
            L_case_0x801CEF1C:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11008;
                c.V1 = mem.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10984;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11832;
                c.A2 = 0;
                c.RA = 0x801CEF50;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEF58;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEF60;
                func_801CE2CC_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CEF70;
                polarPlacePartsList_np3(c, m);
                c.V0 = mem.ReadU16(c.S2 + 176);
                if (c.V0 != 0x0) goto L_sync_parts;
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != 0x0) goto L_sync_parts;
            L_next_step:
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                // Go to break
                goto L_sync_parts;
            // Uses the tables at 10960/10936 with 11516. Once +180 is 0, the +20 flag is inverted
            // and func_801CE4CC_np3 is called on this object. +176 is not checked in this case.
            L_case_0x801CEFA4:
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 10960;
                c.V1 = mem.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10936;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11516;
                c.A2 = 0;
                c.RA = 0x801CEFD8;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEFE0;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CEFE8;
                func_801CE2CC_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CEFF8;
                polarPlacePartsList_np3(c, m);
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != 0)
                {
                    c.A0 = c.S2;
                    // Go to break
                    goto L_sync_parts;
                }
                c.A0 = c.S2;
                c.V0 = mem.ReadU16(c.S2 + 20);
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.RA = 0x801CF01C;
                func_801CE4CC_np3(c, m);
                // Go to break
                goto L_sync_parts;
            // The sound 0x744 plays only on the first call, while +46 is 0. Incrementing +46 keeps
            // it from playing again.
            L_case_0x801CF024:
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 == 0)
                {
                    c.A0 = 0x744;
                    c.RA = 0x801CF03C;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                // Once +176 and +180 are both 0 after placing parts, control reaches L_reset_self.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 10844;
                c.V1 = mem.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 10816;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 11996;
                c.A2 = 0;
                c.RA = 0x801CF080;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CF088;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CF090;
                func_801CE2CC_np3(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10784;
                c.RA = 0x801CF0A0;
                polarPlacePartsList_np3(c, m);
                c.V0 = mem.ReadU16(c.S2 + 176);
                if (c.V0 != 0x0) goto L_sync_parts;
                c.V0 = mem.ReadU16(c.S2 + 180);
                if (c.V0 != 0x0) goto L_sync_parts;
            // Calls func_801CE4CC_np3 with this object itself as A0, then syncs the parts.
            L_reset_self:
                c.A0 = c.S2;
                c.RA = 0x801CF0C8;
                func_801CE4CC_np3(c, m);
                // Go to break
                goto L_sync_parts;
            // When +46 is 0, the parts are set up and then the code falls into L_fall. When +46 is
            // 1, it goes straight to L_fall. Any other value only syncs.
            L_case_0x801CF0D0:
                c.V1 = mem.ReadU16(c.S2 + 46);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        // Go to break
                        goto L_sync_parts;
                    }
                    goto L_fall;
                }
                // Walks the zero-terminated signed halfword index list at 0x80180000+10784. For
                // each listed slot it clears +0x3C and +0x2E and sets +0x2C to 0x18.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 10784;
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x0);
                c.V1 = mem.ReadU16(c.S1 + 0x0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x18;
                }
                else
                {
                    c.A0 = 0x18;
                    c.V0 = c.V1 << 0x10;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // V0 arrives already shifted left by 16, so this shift only sign-extends.
                        // The next five steps form index*188 as in the other loops.
                        c.V0 = (uint)((int)c.V0 >> 0x10);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S2 + c.V1;
                        c.S1 = c.S1 + 2;
                        mem.WriteU16(c.S0 + 0x3C, (ushort)0);
                        mem.WriteU16(c.S0 + 0x2C, (ushort)c.A0);
                        mem.WriteU16(c.S0 + 0x2E, (ushort)0);
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x0);
                        c.V1 = mem.ReadU16(c.S1 + 0x0);
                        if (c.V0 == 0) break;
                        c.V0 = c.V1 << 0x10;
                    }
                    c.V0 = c.V1 << 0x10;
                }
                c.A0 = mem.ReadU16(c.S2 + 46);
                // Sets +12 to 0xFFFE0000 (-0x20000), clears +60, sets the top bit of the word at
                // +52, and advances +46 to 1.
                c.V0 = 4294836224;
                mem.WriteU32(c.S2 + 12, c.V0);
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = 2147483648;
                mem.WriteU16(c.S2 + 60, (ushort)0);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S2 + 52, c.V0);
                mem.WriteU16(c.S2 + 46, (ushort)c.A0);
            // +12 grows by 0x3000 per call after MoveEntity_np3. From -0x20000 it is still
            // negative after 10 calls and equals 0x1000 after 11.
            L_fall:
                c.RA = 0x801CF178;
                MoveEntity_np3(c, m);
                c.V0 = mem.ReadU32(c.S2 + 12);
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x3668);
                c.V0 = c.V0 + 12288;
                c.V1 = c.V1 & 7;
                // If any of the low three bits of the word at 0x80040000-0x3668 are set, the
                // method goes straight to L_epilogue. So this path never runs L_sync_parts.
                if (c.V1 != 0)
                {
                    mem.WriteU32(c.S2 + 12, c.V0);
                    goto L_epilogue;
                }
                mem.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CF19C;
                // Otherwise the code at 0x801B90BC runs, and bit 0 of its result selects sound
                // 0x65B (bit set) or 0x657 (bit clear).
                Dispatcher.Call(c, m, 0x801B90BC);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.A0 = 0x65B;
                    c.RA = 0x801CF1B0;
                    PlaySfxPositional_np3(c, m);
                    goto L_epilogue;
                }
                c.A0 = 0x657;
                c.RA = 0x801CF1C0;
                PlaySfxPositional_np3(c, m);
                goto L_epilogue;
            }
        // S1 walks the halfword index list at 0x80180000+10784 two bytes at a time. An index of 0
        // ends it, so an empty list only publishes the two values below.
        L_sync_parts:
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 10784;
            goto L_sync_parts_check;
        L_sync_parts_loop:
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 0x10;
            c.V1 = (uint)((int)c.V1 >> 0x10);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            // Each listed slot, at S2 + index*188 (index 3 gives 564), gets its byte at +0xA8
            // cleared and its +20 copied from this object's +20.
            c.S0 = c.S2 + c.V0;
            c.V0 = mem.ReadU16(c.S2 + 20);
            c.S1 = c.S1 + 2;
            mem.WriteU8(c.S0 + 0xA8, (byte)0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        L_sync_parts_check:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x0);
            c.V1 = mem.ReadU16(c.S1 + 0x0);
            if (c.V0 != 0) goto L_sync_parts_loop;
            // Publishes the halfwords at +176 and +180 to the words at 0x80070000-0x3C78 and
            // 0x80070000-0x3C70. Every update that reaches this point refreshes both.
            c.V0 = mem.ReadU16(c.S2 + 176);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 0x3C78, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 180);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 0x3C70, c.V0);
        // Restores RA and S0–S4 from the frame and releases the 128 bytes, so the caller sees its
        // saved registers again.
        L_epilogue:
            c.RA = mem.ReadU32(c.SP + 0x7C);
            c.S4 = mem.ReadU32(c.SP + 0x78);
            c.S3 = mem.ReadU32(c.SP + 0x74);
            c.S2 = mem.ReadU32(c.SP + 0x70);
            c.S1 = mem.ReadU32(c.SP + 0x6C);
            c.S0 = mem.ReadU32(c.SP + 0x68);
            c.SP = c.SP + 128;
        }
    }
}
