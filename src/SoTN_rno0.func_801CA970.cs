/*
 * Runs one update step for the entity record whose base address arrives in A0, working through the
 * emulated registers in CpuContext and through PSMemory. The halfword at +44 is a state number
 * that selects a branch through a 25-entry address table. State 0x801CAFD0 then branches again on
 * the substate at +46 through a second, 5-entry table. Most states pick one of two part tables
 * from the byte at +132, pass it through func_801CA1F0, func_801CA0E4 and func_801CA5A0, and place
 * the parts with RNO0_polarPlacePartsList; they advance +44 or +46 once the halfwords at +176 and
 * +180 are zero. Child records sit at S2 + 188 × index. Most paths end in a shared tail that
 * copies +20 into each listed child and writes +176 and +180 to two global words.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;


namespace Recompiled {
    public static partial class SoTN_rno0 {

        /// <summary>
        /// A0 must hold the entity base address. On every exit except the two Dispatcher.Call
        /// hand-offs, S0–S4, RA and SP are restored from the frame before returning.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void func_801CA970(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m is a PSMemory.
            PSMemory a = (PSMemory)m;
            // Opens a 128-byte frame. RA and S0–S4 are saved at SP+104..124 and reloaded at L25.
            // SP+16 onward is a scratch buffer handed to func_801CA320, and SP+40 lies inside it.
            c.SP = c.SP - 128;
            a.WriteU32(c.SP + 112, c.S2);
            // S2 keeps the entity base for the whole method. Every "+n" offset in these comments
            // is relative to it.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 124, c.RA);
            a.WriteU32(c.SP + 120, c.S4);
            a.WriteU32(c.SP + 116, c.S3);
            a.WriteU32(c.SP + 108, c.S1);
            a.WriteU32(c.SP + 104, c.S0);
            // When bit 0 of the state at +44 is set (odd states) and either low bit of the byte at
            // +72 is set, func_801CA4BC is called with A0 = 12 before dispatch. +44 is read again
            // afterwards, so the call's effect on the state counts.
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.S2 + 72);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.A0 = 12;
                    c.RA = 0x801CA9C0;
                    func_801CA4BC(c, m);
                }
            }
            // When bit 0x100 of the word at +52 is set and the state is below 24,
            // RNO0_PlaySfxPositional gets A0 = 0x74D, then func_801CA4BC gets A0 = 0x18. Because
            // the state is re-read on the next line, a change made here takes effect in the same
            // call.
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = (uint)((c.V0 < 0x18) ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 0x74D;
                    c.RA = 0x801CA9F0;
                    RNO0_PlaySfxPositional(c, m);
                    c.A0 = 0x18;
                    c.RA = 0x801CA9F8;
                    func_801CA4BC(c, m);
                }
            }
            // States 0..24 use the table; 25 or more skip straight to the shared tail at L22. The
            // comparison is unsigned, so the halfword is never negative here.
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = (uint)((c.V1 < 0x19) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                // Each entry is 4 bytes at 0x801B0000 + 24112 + state × 4. For example, state 3
                // reads the word at offset 24124.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 24112);
                uint b = c.V0;
                // The loaded address is matched against the known branch addresses by a small
                // binary search. Each match jumps to the local label that carries out that branch.
                if (b <= 0x801CACC0)
                {
                    if (b <= 0x801CAA94)
                    {
                        if (b == 0x801CAA24)
                        {
                            goto L0;
                        }
                        if (b == 0x801CAA54)
                        {
                            goto L1;
                        }
                        if (b == 0x801CAA94)
                        {
                            goto L2;
                        }
                    }
                    else
                    {
                        if (b == 0x801CAB8C)
                        {
                            goto L3;
                        }
                        if (b == 0x801CABB4)
                        {
                            goto L4;
                        }
                        if (b == 0x801CACC0)
                        {
                            goto L5;
                        }
                    }
                }
                else if (b <= 0x801CB284)
                {
                    if (b == 0x801CADB4)
                    {
                        goto L6;
                    }
                    if (b == 0x801CAFD0)
                    {
                        goto L11;
                    }
                    if (b == 0x801CB284)
                    {
                        goto L17;
                    }
                }
                else
                {
                    if (b == 0x801CB304)
                    {
                        goto L18;
                    }
                    if (b == 0x801CB3B0)
                    {
                        goto L20;
                    }
                    if (b == 0x801CB4A8)
                    {
                        goto L22;
                    }
                }
                // An entry matching none of the listed addresses is passed to Dispatcher.Call, and
                // the method returns at once without running the tail.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L0:;
                // L0 runs RNO0_InitializeEntity with the data at 0x80180000+2928. It then sets +86
                // to 3, both bytes +70 and +71 to 6, and moves +36 up by 8. It falls through into
                // L1 in the same call.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2928;
                c.RA = 0x801CAA34;
                RNO0_InitializeEntity(c, m);
                c.V0 = 3;
                a.WriteU16(c.S2 + 86, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 36);
                c.V1 = 6;
                a.WriteU8(c.S2 + 70, (byte)c.V1);
                a.WriteU8(c.S2 + 71, (byte)c.V1);
                c.V0 = c.V0 + 8;
                a.WriteU16(c.S2 + 36, (ushort)c.V0);
                L1:;
                // L1 waits for bit 0 of the RNO0_UnkCollisionFunc3 result, using the data at
                // 0x80180000+8484. Until that bit is set, only the tail runs.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8484;
                c.RA = 0x801CAA64;
                RNO0_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L22;
                }
                c.RA = 0x801CAA78;
                // +20 is set to the inverse of bit 0 from RNO0_GetSideToPlayer, and the state
                // advances by one.
                RNO0_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = a.ReadU16(c.S2 + 44);
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V1);
                goto L22;
                L2:;
                // L2 walks 10-byte records starting at 0x80180000+8500. S4 points at the current
                // record's first halfword (a child index), and S1 runs 8 bytes ahead of S4. The
                // walk stops at the first record whose index is 0, so an index of 0 is never
                // spawned.
                c.S4 = 0x80180000;
                c.S4 = c.S4 + 8500;
                c.V0 = (uint)(short)a.ReadU16(c.S4);
                c.V1 = a.ReadU16(c.S4);
                if (c.V0 == 0) {
                    c.S3 = c.S2;
                }
                else {
                    c.S3 = c.S2;
                    c.S1 = c.S4 + 8;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Turns a sign-extended index n into the byte offset (((n × 3) << 4) − n)
                        // << 2 = 188 × n. For example, n = 5 gives 10, 15, 240, 235 and finally
                        // 940, so the child is at S2+940.
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 4);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S2 + c.V0;
                        c.A0 = 51;
                        c.A1 = c.S0;
                        c.RA = 0x801CAADC;
                        RNO0_CreateEntityFromCurrentEntity(c, m);
                        // Copies record fields into the child. Halfword +4 goes to child+158.
                        // Halfword +2, taken as another index, becomes the address S2 + 188 ×
                        // index stored at child+160. Halfword +6 goes to child+48. Child+36
                        // becomes the parent's +36 plus the record's +8.
                        c.V0 = a.ReadU16(c.S1 - 4);
                        a.WriteU16(c.S0 + 158, (ushort)c.V0);
                        c.V1 = (uint)(short)a.ReadU16(c.S1 - 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 4);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S2 + c.V0;
                        a.WriteU32(c.S0 + 160, c.V0);
                        c.V0 = a.ReadU16(c.S1 - 2);
                        a.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 36);
                        c.V1 = a.ReadU16(c.S1);
                        c.S4 = c.S4 + 10;
                        // Each child's +96 points to the record created before it, with the first
                        // pointing at S2. Each child's +92 points to S2. This builds a chain
                        // walked backwards from the newest child.
                        a.WriteU32(c.S0 + 96, c.S3);
                        c.S3 = c.S0;
                        a.WriteU32(c.S3 + 92, c.S2);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S3 + 36, (ushort)c.V0);
                        c.V0 = (uint)(short)a.ReadU16(c.S4);
                        c.V1 = a.ReadU16(c.S4);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 = c.S1 + 10;
                    }
                    c.S1 = c.S1 + 10;
                }
                // S2+96 takes the newest child, or S2 itself if the list was empty, and S2+92 is
                // cleared. Entity type 52 is then created at S2+2820, which is index 15 (15 ×
                // 188).
                c.A0 = 52;
                c.A1 = c.S2 + 2820;
                a.WriteU32(c.S2 + 96, c.S3);
                a.WriteU32(c.S2 + 92, 0);
                c.RA = 0x801CAB5C;
                RNO0_CreateEntityFromCurrentEntity(c, m);
                // These fields are set on index 15: +158 = 12, +160 = the address of index 5
                // (S2+940), +48 = 18, and +36 = parent +36 plus 3. The state then advances, and
                // control falls into L3 in the same call.
                c.V1 = a.ReadU16(c.S2 + 44);
                c.V0 = 12;
                a.WriteU16(c.S2 + 2978, (ushort)c.V0);
                c.V0 = c.S2 + 940;
                a.WriteU32(c.S2 + 2980, c.V0);
                c.V0 = 18;
                a.WriteU16(c.S2 + 2868, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 36);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 3;
                a.WriteU16(c.S2 + 2856, (ushort)c.V0);
                a.WriteU16(c.S2 + 44, (ushort)c.V1);
                L3:;
                // L3 calls func_801CA4FC first. It then writes field +156 on index 4 (+908 = 256),
                // index 5 (+1096 = 0x680) and index 15 (+2976 = 0x2C0). It calls func_801CA4BC
                // with A0 = 5 and falls into L4.
                c.RA = 0x801CAB94;
                func_801CA4FC(c, m);
                c.A0 = 5;
                c.V0 = 256;
                a.WriteU16(c.S2 + 908, (ushort)c.V0);
                c.V0 = 0x680;
                a.WriteU16(c.S2 + 1096, (ushort)c.V0);
                c.V0 = 0x2C0;
                a.WriteU16(c.S2 + 2976, (ushort)c.V0);
                c.RA = 0x801CABB4;
                func_801CA4BC(c, m);
                L4:;
                // When the byte at +132 is 1, the part table is 0x80180000+8804; otherwise it is
                // 0x80180000+8828. The three helper calls share this table with the data at +9056.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8828;
                c.V0 = a.ReadU8(c.S2 + 132);
                c.S3 = 1;
                if (c.V0 == c.S3) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8804;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9056;
                c.A2 = 0;
                c.RA = 0x801CABE8;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CABF0;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CABF8;
                func_801CA5A0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CAC08;
                RNO0_polarPlacePartsList(c, m);
                // While +176 is below 2, only the parts are placed. The tail then runs with
                // nothing else changed.
                c.V0 = a.ReadU16(c.S2 + 176);
                c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 9;
                    goto L22;
                }
                // A word of 9 is stored at SP+40, inside the buffer at SP+16. The target record is
                // S2 + 188 × (halfword at table+6), found by the same ×188 arithmetic.
                c.V0 = 9;
                a.WriteU32(c.SP + 40, c.V0);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CAC48;
                func_801CA320(c, m);
                // If func_801CA320 left +136 of the target nonzero, several things happen. The
                // target's +6 grows by the halfword at SP+40, +132 flips between 0 and 1 so that
                // later calls use the other table, and func_801CA4FC and func_801CA7A0 run on the
                // target.
                c.V0 = a.ReadU16(c.S0 + 136);
                if (c.V0 == 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.V0 = a.ReadU16(c.S0 + 6);
                    c.V1 = a.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 132);
                    c.V0 = c.V0 ^ 1;
                    a.WriteU8(c.S2 + 132, (byte)c.V0);
                    c.RA = 0x801CAC80;
                    func_801CA4FC(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801CAC88;
                    func_801CA7A0(c, m);
                    goto L22;
                }
                // If nothing was hit, func_801CA4BC gets A0 = 8 only when +176 is exactly 2 and
                // +180 equals S3, which was set to 1 above.
                c.V1 = a.ReadU16(c.S2 + 176);
                if (c.V1 != c.V0) {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != c.S3) {
                    goto L22;
                }
                c.A0 = 8;
                c.RA = 0x801CACB8;
                func_801CA4BC(c, m);
                goto L22;
                L5:;
                // L5 follows the same steps as L4 but uses the data at +9112. After a hit it calls
                // func_801CA3F4 instead of func_801CA7A0 directly.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8828;
                c.V1 = a.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8804;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9112;
                c.A2 = 0;
                c.RA = 0x801CACF4;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CACFC;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CAD04;
                func_801CA5A0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CAD14;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = a.ReadU16(c.S2 + 176);
                c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 9;
                    goto L22;
                }
                c.V0 = 9;
                a.WriteU32(c.SP + 40, c.V0);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
                c.A1 = c.SP + 16;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CAD54;
                func_801CA320(c, m);
                c.V0 = a.ReadU16(c.S0 + 136);
                if (c.V0 == 0) {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S0 + 6);
                c.V1 = a.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S2 + 132);
                c.V0 = c.V0 ^ 1;
                a.WriteU8(c.S2 + 132, (byte)c.V0);
                c.RA = 0x801CAD8C;
                func_801CA4FC(c, m);
                // func_801CA3F4 receives the target and the inverse of +20. A zero result leads to
                // L19, which runs func_801CA7A0 on S2. A nonzero result calls func_801CA4BC with
                // A0 = 5.
                c.A1 = a.ReadU16(c.S2 + 20);
                c.A0 = c.S0;
                c.A1 = c.A1 ^ 1;
                c.RA = 0x801CAD9C;
                func_801CA3F4(c, m);
                if (c.V0 == 0) {
                    goto L19;
                }
                c.A0 = 5;
                c.RA = 0x801CADAC;
                func_801CA4BC(c, m);
                goto L22;
                L6:;
                // L6 chooses the table by +132 as before, then branches on the substate at +46.
                // Substates 0 and 1 play one step each, 2 jumps to L8, 3 jumps to L9, and any
                // other value, including a negative one, only places the parts.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8828;
                c.A1 = a.ReadU8(c.S2 + 132);
                c.A0 = 1;
                if (c.A1 == c.A0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8804;
                }
                c.V1 = a.ReadU16(c.S2 + 46);
                if (c.V1 == c.A0) {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L10;
                        }
                    } else {
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.V0 = 3;
                            goto L8;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0) {
                            goto L10;
                        }
                        goto L9;
                    }
                    // Substate 0 uses the tables at 0x80180000+8712 or +8684 with the data at
                    // +8960. It advances to substate 1 once +176 and then +180 are both zero.
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8712;
                    if (c.A1 == c.A0) {
                        c.S1 = 0x80180000;
                        c.S1 = c.S1 + 8684;
                    }
                    c.A0 = c.S1;
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 8960;
                    c.A2 = 0;
                    c.RA = 0x801CAE44;
                    func_801CA1F0(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801CAE4C;
                    func_801CA0E4(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801CAE54;
                    func_801CA5A0(c, m);
                    c.V0 = a.ReadU16(c.S2 + 176);
                    if (c.V0 != 0) {
                        goto L10;
                    }
                    c.V0 = a.ReadU16(c.S2 + 180);
                    goto L7;
                }
                // Substate 1 keeps the +8828/+8804 table but uses the data at +9288. It tests +180
                // before +176 and advances to substate 2 when both are zero.
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9288;
                c.A2 = 0;
                c.RA = 0x801CAE84;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CAE8C;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CAE94;
                func_801CA5A0(c, m);
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    goto L10;
                }
                c.V0 = a.ReadU16(c.S2 + 176);
                L7:;
                if (c.V0 != 0) {
                    goto L10;
                }
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L10;
                L8:;
                // Substate 2 sets +8 to 0x20000 when +20 is nonzero, or to 0xFFFE0000 otherwise.
                // It sets +12 to 0xFFFF4000, calls func_801CA4FC, moves to substate 3 and
                // continues into L9 in the same call.
                c.V0 = a.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = 131072;
                }
                else {
                    c.V0 = 131072;
                    c.V0 = 0xFFFE0000;
                }
                a.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0xFFFF0000;
                c.V0 = c.V0 | 16384;
                a.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CAEF0;
                func_801CA4FC(c, m);
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
                L9:;
                // Substate 3 calls func_801BAAF0, then adds 0x6000 to the word at +12 on each call
                // before the part helpers run with the data at +9328.
                c.RA = 0x801CAF08;
                func_801BAAF0(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9328;
                c.V0 = a.ReadU32(c.S2 + 12);
                c.A2 = 0;
                c.V0 = c.V0 + 24576;
                a.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CAF28;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CAF30;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CAF38;
                func_801CA6D0(c, m);
                c.A1 = c.SP + 16;
                // This time the word at SP+40 is 10. On a hit, the target's +6 grows by 1 plus
                // that halfword, and RNO0_PlaySfxPositional gets A0 = 0x648.
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
                c.V0 = 10;
                a.WriteU32(c.SP + 40, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801CAF68;
                func_801CA320(c, m);
                c.V0 = a.ReadU16(c.S0 + 136);
                if (c.V0 != 0) {
                    c.A0 = 0x648;
                    c.RA = 0x801CAF80;
                    RNO0_PlaySfxPositional(c, m);
                    c.V0 = a.ReadU16(c.S0 + 6);
                    c.V1 = a.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 132);
                    c.V0 = c.V0 ^ 1;
                    a.WriteU8(c.S2 + 132, (byte)c.V0);
                    c.RA = 0x801CAFA8;
                    func_801CA4FC(c, m);
                    c.A0 = c.S0;
                    // After a hit the substate goes back to 1, so the L6 cycle repeats from
                    // substate 1 on the next call.
                    c.V0 = 1;
                    a.WriteU16(c.S2 + 46, (ushort)c.V0);
                    c.RA = 0x801CAFB8;
                    func_801CA7A0(c, m);
                }
                L10:;
                // Every L6 substate ends by placing the parts from the list at 0x80180000+8652
                // before the tail.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CAFC8;
                RNO0_polarPlacePartsList(c, m);
                goto L22;
                L11:;
                // L11 is a second table lookup on the substate at +46, for values 0..4, using
                // entries at 0x801B0000 + 24216 + substate × 4. Substate 5 or more goes to the
                // tail.
                c.V1 = a.ReadU16(c.S2 + 46);
                c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L22;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 24216);
                b = c.V0;
                if (b <= 0x801CB00C)
                {
                    if (b == 0x801CAFFC)
                    {
                        goto L12;
                    }
                    if (b == 0x801CB00C)
                    {
                        goto L13;
                    }
                }
                else
                {
                    if (b == 0x801CB0C8)
                    {
                        goto L14;
                    }
                    if (b == 0x801CB1FC)
                    {
                        goto L15;
                    }
                    if (b == 0x801CB3A0)
                    {
                        goto L19;
                    }
                }
                // As with the outer table, an unmatched entry is passed to Dispatcher.Call and the
                // method returns without the tail.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L12:;
                // Substate 0 only steps to 1 and then runs substate 1's code in the same call.
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
                L13:;
                // Substate 1 chooses the part table at +8852 when +132 is 1, otherwise +8876. S3
                // is index 8 (S2+1504), and S0 below is index 7 (S2+1316).
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8876;
                c.V1 = a.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.S3 = c.S2 + 1504;
                }
                else {
                    c.S3 = c.S2 + 1504;
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8852;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9700;
                c.A2 = 0;
                c.RA = 0x801CB040;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB048;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB050;
                func_801CA5A0(c, m);
                // The first 8 bytes of index 15 are copied into index 8. Then func_801C9D9C runs
                // with indexes 7 and 8, and the routine at 0x801CA2AC is dispatched for each with
                // A1 = 0x10.
                c.S0 = c.S2 + 1316;
                c.A0 = c.S0;
                c.V0 = a.ReadU32(c.S2 + 2820);
                c.V1 = a.ReadU32(c.S2 + 2824);
                c.A1 = c.S3;
                a.WriteU32(c.S2 + 1504, c.V0);
                a.WriteU32(c.S2 + 1508, c.V1);
                c.RA = 0x801CB070;
                func_801C9D9C(c, m);
                c.A0 = c.S0;
                c.A1 = 0x10;
                c.RA = 0x801CB07C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA2AC);
                c.A0 = c.S3;
                c.A1 = 0x10;
                c.RA = 0x801CB088;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA2AC);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CB098;
                RNO0_polarPlacePartsList(c, m);
                // When +176 and +180 are both zero, RNO0_PlaySfxPositional gets A0 = 0x743 and the
                // substate advances through L16.
                c.V0 = a.ReadU16(c.S2 + 176);
                if (c.V0 != 0) {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    goto L22;
                }
                c.A0 = 0x743;
                c.RA = 0x801CB0C0;
                RNO0_PlaySfxPositional(c, m);
                goto L16;
                L14:;
                // Substate 2 repeats substate 1's steps with the data at +9716 and A1 = 2 for the
                // 0x801CA2AC calls.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8876;
                c.V1 = a.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.S3 = c.S2 + 1504;
                }
                else {
                    c.S3 = c.S2 + 1504;
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8852;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9716;
                c.A2 = 0;
                c.RA = 0x801CB0FC;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB104;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB10C;
                func_801CA5A0(c, m);
                c.S0 = c.S2 + 1316;
                c.A0 = c.S0;
                c.V0 = a.ReadU32(c.S2 + 2820);
                c.V1 = a.ReadU32(c.S2 + 2824);
                c.A1 = c.S3;
                a.WriteU32(c.S2 + 1504, c.V0);
                a.WriteU32(c.S2 + 1508, c.V1);
                c.RA = 0x801CB12C;
                func_801C9D9C(c, m);
                c.A0 = c.S0;
                c.A1 = 2;
                c.RA = 0x801CB138;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA2AC);
                c.A0 = c.S3;
                c.A1 = 2;
                c.RA = 0x801CB144;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA2AC);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CB154;
                RNO0_polarPlacePartsList(c, m);
                // When +176 is exactly 4 and +180 is zero, +132 flips. +176 is re-read so that the
                // test below sees it.
                c.V1 = a.ReadU16(c.S2 + 176);
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    c.V0 = a.ReadU16(c.S2 + 180);
                    if (c.V0 != 0) {
                        c.V0 = 6;
                    } else {
                        c.V0 = 6;
                        c.V0 = a.ReadU8(c.S2 + 132);
                        c.V0 = c.V0 ^ 1;
                        a.WriteU8(c.S2 + 132, (byte)c.V0);
                        c.V1 = a.ReadU16(c.S2 + 176);
                        c.V0 = 6;
                    }
                }
                // When +176 is 6 and +180 is zero, RNO0_PlaySfxPositional gets A0 = 0x65D. The
                // word stored at 0x80040000−14400 is then loaded and called through
                // Dispatcher.Call with A0 = 1.
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU16(c.S2 + 180);
                    if (c.V0 == 0) {
                        c.A0 = 0x65D;
                        c.RA = 0x801CB1AC;
                        RNO0_PlaySfxPositional(c, m);
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14400);
                        c.A0 = 1;
                        c.RA = 0x801CB1C0;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    }
                }
                c.V0 = a.ReadU16(c.S2 + 176);
                if (c.V0 != 0) {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    goto L22;
                }
                // Once both flags are zero, +132 flips again and the substate advances to 3.
                c.V1 = a.ReadU16(c.S2 + 46);
                c.V0 = a.ReadU8(c.S2 + 132);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU8(c.S2 + 132, (byte)c.V0);
                a.WriteU16(c.S2 + 46, (ushort)c.V1);
                goto L22;
                L15:;
                // Substate 3 places the parts with the data at +9700 and advances to 4 once both
                // flags are zero.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8876;
                c.V1 = a.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8852;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9700;
                c.A2 = 0;
                c.RA = 0x801CB230;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB238;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB240;
                func_801CA5A0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CB250;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = a.ReadU16(c.S2 + 176);
                if (c.V0 != 0) {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    goto L22;
                }
                L16:;
                // L16 is the shared "advance the substate" step used by substates 1 and 3.
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L22;
                L17:;
                // L17 uses the data at +9384. While +180 is nonzero it only places the parts. Once
                // +180 is zero, it flips +20 and calls func_801CA7A0 on S2, and does so again on
                // each later call while +180 stays zero.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8828;
                c.V1 = a.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8804;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9384;
                c.A2 = 0;
                c.RA = 0x801CB2B8;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB2C0;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB2C8;
                func_801CA5A0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CB2D8;
                RNO0_polarPlacePartsList(c, m);
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto L22;
                }
                c.A0 = c.S2;
                c.V0 = a.ReadU16(c.S2 + 20);
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.RA = 0x801CB2FC;
                func_801CA7A0(c, m);
                goto L22;
                L18:;
                // L18 plays RNO0_PlaySfxPositional with A0 = 0x744 only on its first pass, when
                // +46 is 0, and bumps +46 so the sound does not repeat.
                c.V0 = a.ReadU16(c.S2 + 46);
                if (c.V0 == 0) {
                    c.A0 = 0x744;
                    c.RA = 0x801CB31C;
                    RNO0_PlaySfxPositional(c, m);
                    c.V0 = a.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8712;
                c.V1 = a.ReadU8(c.S2 + 132);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8684;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 9864;
                c.A2 = 0;
                c.RA = 0x801CB360;
                func_801CA1F0(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB368;
                func_801CA0E4(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CB370;
                func_801CA5A0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 8652;
                c.RA = 0x801CB380;
                RNO0_polarPlacePartsList(c, m);
                // When both flags are zero, control falls into L19.
                c.V0 = a.ReadU16(c.S2 + 176);
                if (c.V0 != 0) {
                    goto L22;
                }
                c.V0 = a.ReadU16(c.S2 + 180);
                if (c.V0 != 0) {
                    goto L22;
                }
                L19:;
                // L19 is reached from L5 on a zero func_801CA3F4 result, from substate 4 of L11,
                // and from L18. It calls func_801CA7A0 on S2.
                c.A0 = c.S2;
                c.RA = 0x801CB3A8;
                func_801CA7A0(c, m);
                goto L22;
                L20:;
                // L20 does its setup only when +46 is 0, goes straight to L21 when +46 is 1, and
                // for any other value only runs the tail.
                c.V1 = a.ReadU16(c.S2 + 46);
                if (c.V1 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L22;
                    }
                    goto L21;
                }
                // Each child listed at 0x80180000+8652, up to the terminating 0, gets +60 = 0, +44
                // = 24 and +46 = 0.
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 8652;
                c.V0 = (uint)(short)a.ReadU16(c.S1);
                c.V1 = a.ReadU16(c.S1);
                if (c.V0 == 0) {
                    c.A0 = 24;
                }
                else {
                    c.A0 = 24;
                    c.V0 = c.V1 << 16;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (c.V1 << 4);
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S2 + c.V1;
                        c.S1 = c.S1 + 2;
                        a.WriteU16(c.S0 + 60, 0);
                        a.WriteU16(c.S0 + 44, (ushort)c.A0);
                        a.WriteU16(c.S0 + 46, 0);
                        c.V0 = (uint)(short)a.ReadU16(c.S1);
                        c.V1 = a.ReadU16(c.S1);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = c.V1 << 16;
                }
                // S2 itself gets +12 = 0xFFFE0000 and +60 = 0, and the top bit of +52 is set. +46
                // becomes 1 so later calls go straight to L21.
                c.A0 = a.ReadU16(c.S2 + 46);
                c.V0 = 0xFFFE0000;
                a.WriteU32(c.S2 + 12, c.V0);
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V1 = 0x80000000;
                a.WriteU16(c.S2 + 60, 0);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S2 + 52, c.V0);
                a.WriteU16(c.S2 + 46, (ushort)c.A0);
                L21:;
                // L21 calls func_801BAAF0 and then adds 0x3000 to the word at +12 on each call.
                c.RA = 0x801CB458;
                func_801BAAF0(c, m);
                c.V0 = a.ReadU32(c.S2 + 12);
                c.V1 = 0x80040000;
                // The word at 0x80040000−13928 is masked with 7, so a sound is chosen only when
                // its low three bits are 0. For example, a value of 16 plays a sound, while 17
                // does not. Both outcomes jump to L25 and skip the tail.
                c.V1 = a.ReadU32(c.V1 - 13928);
                c.V0 = c.V0 + 12288;
                c.V1 = c.V1 & 7;
                if (c.V1 != 0) {
                    a.WriteU32(c.S2 + 12, c.V0);
                    goto L25;
                }
                a.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CB47C;
                // Bit 0 of Random_rno0 selects between A0 = 0x65B and A0 = 0x657 for
                // RNO0_PlaySfxPositional.
                Random_rno0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.A0 = 0x65B;
                    c.RA = 0x801CB490;
                    RNO0_PlaySfxPositional(c, m);
                    goto L25;
                }
                c.A0 = 0x657;
                c.RA = 0x801CB4A0;
                RNO0_PlaySfxPositional(c, m);
                goto L25;
            }
            L22:;
            // The shared tail walks the same zero-terminated index list at 0x80180000+8652 that
            // the part-placing calls use.
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 8652;
            goto L24;
            L23:;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 << 4);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            // Every listed child gets byte +168 cleared and takes the parent's +20, so later parts
            // always match the parent's current +20, including the flips done above.
            c.V0 = a.ReadU16(c.S2 + 20);
            c.S1 = c.S1 + 2;
            a.WriteU8(c.S0 + 168, 0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            L24:;
            c.V0 = (uint)(short)a.ReadU16(c.S1);
            c.V1 = a.ReadU16(c.S1);
            if (c.V0 != 0) {
                goto L23;
            }
            // +176 and +180 are written out as 32-bit words at 0x80070000−15480 and
            // 0x80070000−15472.
            c.V0 = a.ReadU16(c.S2 + 176);
            c.At = 0x80070000;
            a.WriteU32(c.At - 15480, c.V0);
            c.V0 = a.ReadU16(c.S2 + 180);
            c.At = 0x80070000;
            a.WriteU32(c.At - 15472, c.V0);
            L25:;
            // This is the common exit: it restores the saved registers and releases the 128-byte
            // frame.
            c.RA = a.ReadU32(c.SP + 124);
            c.S4 = a.ReadU32(c.SP + 120);
            c.S3 = a.ReadU32(c.SP + 116);
            c.S2 = a.ReadU32(c.SP + 112);
            c.S1 = a.ReadU32(c.SP + 108);
            c.S0 = a.ReadU32(c.SP + 104);
            c.SP = c.SP + 128;
            return;
        }
    }
}
