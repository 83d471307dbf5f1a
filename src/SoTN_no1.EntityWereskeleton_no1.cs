/*
 * Runs one update of the entity whose address arrives in A0, which is kept in S1 throughout, using
 * a CpuContext register file and PSMemory. It saves registers on a 40-byte frame and may override
 * the step halfword at offset 44. It then reads that step's handler address from a word table and
 * jumps to the matching label. L0-L20 end at L21, which sets bytes 70-71 and halfwords 16-18 from
 * the frame at offset 86. L23-L41 drive parts linked through offset 136 and byte 140, and end at
 * L42, which loads the same four fields from a table. L44-L49 work on a record in S0 and count
 * finished phases in S1.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWereskeleton_no1(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        // Reserves a 40-byte frame and stores S0-S4 and RA at offsets 16-36, so the handlers can
        // use those registers freely. L22 and L43 reload them from the same offsets before
        // releasing the frame.
        c.SP = c.SP - 40u;
        p.WriteU32((c.SP) + 20u, (c.S1));
        // S1 takes A0 only after its old value is saved at SP+20. It must be set before any call,
        // because each callee gets a fresh A0 while S1 keeps pointing at this entity.
        c.S1 = c.A0;
        p.WriteU32((c.SP) + 36u, (c.RA));
        p.WriteU32((c.SP) + 32u, (c.S4));
        p.WriteU32((c.SP) + 28u, (c.S3));
        p.WriteU32((c.SP) + 24u, (c.S2));
        p.WriteU32((c.SP) + 16u, (c.S0));
        // Bit 256 of the flag word at offset 52 gates an override of the current step. The block
        // runs only when that bit is set and the step at offset 44 is below 11, so steps 11 and up
        // are never overridden here.
        c.V0 = p.ReadU32((c.S1) + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.V0 = p.ReadU16((c.S1) + 44u);
            c.V0 = (c.V0 < 11u) ? 1u : 0u;
            if (c.V0 != 0) {
                // Calls the routine at 0x801CA21C with argument 1578, then forces the step to 11,
                // or to 12 when the step is 7. For example, step 3 becomes 11 and step 7 becomes
                // 12.
                c.A0 = 1578u;
                // Before every call, RA is loaded with the return address the callee sees in the
                // context. Control still comes back through the C# call itself.
                c.RA = 0x801CDE70u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                c.V1 = p.ReadU16((c.S1) + 44u);
                c.V0 = 7u;
                if (c.V1 != c.V0) {
                    c.V0 = 11u;
                } else {
                    // Of the two assignments, 12 is the value left in V0 and written back as the
                    // step.
                    c.V0 = 11u;
                    c.V0 = 12u;
                }
                p.WriteU16((c.S1) + 44u, ((ushort)c.V0));
            }
        }
        // Steps 0-32 index a word table at 0x801B0000 + 19024 + step*4. A step of 33 or more skips
        // every handler and goes straight to L21. For step 5 the entry is read at 0x801B0000 +
        // 19044.
        c.V1 = p.ReadU16((c.S1) + 44u);
        c.V0 = (c.V1 < 33u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32((c.At) + 19024u);
            // The table entry is a handler address, matched by a binary search against the known
            // addresses to reach the labels below. An address not listed goes to Dispatcher.Call
            // and the method returns at once, without reaching L21 or L42.
            uint addr = c.V0;
            if (addr <= 0x801CE854u) {
                if (addr <= 0x801CE298u) {
                    if (addr <= 0x801CDF0Cu) {
                        if (addr == 0x801CDEB4u) goto L0;
                        if (addr == 0x801CDEDCu) goto L1;
                        if (addr == 0x801CDF0Cu) goto L2;
                    } else if (addr <= 0x801CE0DCu) {
                        if (addr == 0x801CDF48u) goto L3;
                        if (addr == 0x801CE0DCu) goto L5;
                    } else {
                        if (addr == 0x801CE24Cu) goto L7;
                        if (addr == 0x801CE298u) goto L9;
                    }
                } else if (addr <= 0x801CE554u) {
                    if (addr <= 0x801CE3D8u) {
                        if (addr == 0x801CE2F4u) goto L12;
                        if (addr == 0x801CE3D8u) goto L13;
                    } else {
                        if (addr == 0x801CE430u) goto L14;
                        if (addr == 0x801CE554u) goto L15;
                    }
                } else if (addr <= 0x801CE6C0u) {
                    if (addr == 0x801CE5CCu) goto L16;
                    if (addr == 0x801CE6C0u) goto L17;
                } else {
                    if (addr == 0x801CE7B8u) goto L19;
                    if (addr == 0x801CE854u) goto L20;
                }
            } else if (addr <= 0x801CF09Cu) {
                if (addr <= 0x801CECF0u) {
                    if (addr <= 0x801CEBA4u) {
                        if (addr == 0x801CE8E4u) goto L21;
                        if (addr == 0x801CEBA4u) goto L23;
                    } else {
                        if (addr == 0x801CEC38u) goto L24;
                        if (addr == 0x801CECF0u) goto L25;
                    }
                } else if (addr <= 0x801CEE78u) {
                    if (addr == 0x801CED54u) goto L26;
                    if (addr == 0x801CEE78u) goto L30;
                } else {
                    if (addr == 0x801CEF78u) goto L32;
                    if (addr == 0x801CF09Cu) goto L34;
                }
            } else if (addr <= 0x801CF5BCu) {
                if (addr <= 0x801CF18Cu) {
                    if (addr == 0x801CF168u) goto L38;
                    if (addr == 0x801CF18Cu) goto L39;
                } else {
                    if (addr == 0x801CF1DCu) goto L40;
                    if (addr == 0x801CF5BCu) goto L44;
                }
            } else if (addr <= 0x801CF6FCu) {
                if (addr == 0x801CF69Cu) goto L45;
                if (addr == 0x801CF6FCu) goto L46;
            } else {
                if (addr == 0x801CF794u) goto L47;
                if (addr == 0x801CF7CCu) goto L48;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // In every handler, base means the constant 2149056512, and each table or descriptor
            // is addressed as base plus a fixed offset. Handler L0 runs InitializeEntity_no1 with
            // base+2684. It then creates an entity with id 66 from this one in the slot one record
            // stride on, S1 + 188, and finishes at L21.
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2684u;
            c.RA = 0x801CDEC4u;
            InitializeEntity_no1(c, m);
            c.A0 = 66u;
            c.A1 = (c.S1);
            c.A2 = c.S1 + 188u;
            c.RA = 0x801CDED4u;
            CreateEntityFromEntity_no1(c, m);
            goto L21;
            // Handler L1 runs UnkCollisionFunc3_no1 with base+10496. Only when bit 0 of the result
            // is set does the step at offset 44 go up by one; otherwise the same step runs again
            // next call.
            L1:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10496u;
            c.RA = 0x801CDEECu;
            UnkCollisionFunc3_no1(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) goto L21;
            c.V0 = p.ReadU16((c.S1) + 44u);
            c.V0 = c.V0 + 1u;
            p.WriteU16((c.S1) + 44u, ((ushort)c.V0));
            goto L21;
            // Handler L2 animates with base+10432. It then sets offset 20 to the inverse of bit 0
            // of the 0x801C44C8 result, so offset 20 always ends up 0 or 1.
            L2:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10432u;
            c.A1 = (c.S1);
            c.RA = 0x801CDF1Cu;
            AnimateEntity_no1(c, m);
            c.RA = 0x801CDF24u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            p.WriteU16((c.S1) + 20u, ((ushort)c.V0));
            c.RA = 0x801CDF34u;
            // A signed result below 112 from 0x801C4458 jumps to L10, which refills bytes 127 and
            // 128 and calls func_us_801CDDD8_no1 with 3. A result of 112 or more leaves the step
            // as it is.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
            if (c.V0 != 0) goto L10;
            goto L21;
            // Handler L3: after UnkCollisionFunc2_no1, a zero byte at offset 125 is set to 1 and
            // nothing moves this call. Once that byte is nonzero and the signed halfword at offset
            // 82 is zero, X at offset 2 shifts by a per-frame halfword: added when offset 20 is
            // nonzero, subtracted when it is zero.
            L3:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10488u;
            c.RA = 0x801CDF58u;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = p.ReadU8((c.S1) + 125u);
            if (c.V0 == 0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = (uint)(short)p.ReadU16((c.S1) + 82u);
                if (c.V0 != 0) goto L4;
                c.V0 = p.ReadU16((c.S1) + 20u);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16((c.S1) + 86u);
                    c.V1 = p.ReadU16((c.S1) + 2u);
                    c.V0 = c.V0 << 1;
                    // The shift comes from base+10544 + frame*2. With frame 3 at offset 86, it is
                    // read from base+10550.
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16((c.At) + 10544u);
                    c.V1 = c.V1 + c.V0;
                    p.WriteU16((c.S1) + 2u, ((ushort)c.V1));
                    goto L4;
                }
                c.V0 = (uint)(short)p.ReadU16((c.S1) + 86u);
                c.V1 = p.ReadU16((c.S1) + 2u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16((c.At) + 10544u);
                c.V1 = c.V1 - c.V0;
                p.WriteU16((c.S1) + 2u, ((ushort)c.V1));
                goto L4;
            }
            p.WriteU8((c.S1) + 125u, ((byte)c.V0));
            // CheckColliderOffsets_no1 gets the offset-20 value as its second argument. A zero
            // result sets bit 0 of byte 126, the flag that ends this step further down.
            L4:
            c.A1 = p.ReadU16((c.S1) + 20u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10512u;
            c.RA = 0x801CDFF0u;
            CheckColliderOffsets_no1(c, m);
            if (c.V0 == 0) {
                c.V0 = p.ReadU8((c.S1) + 126u);
                c.V0 = c.V0 | 1u;
                p.WriteU8((c.S1) + 126u, ((byte)c.V0));
            }
            // Byte 128, which is 0 or 1 after L10 or the end of this step, picks one of two
            // animation pointers from the word table at base+10332.
            c.V0 = p.ReadU8((c.S1) + 128u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU32((c.At) + 10332u);
            c.A1 = (c.S1);
            c.RA = 0x801CE028u;
            AnimateEntity_no1(c, m);
            // When AnimateEntity_no1 returns 0, X moves by the frame's table entry in the
            // direction opposite to the L3 shift, and the count in byte 127 drops by one. Reaching
            // 0 also sets byte 126; since L11 sets the count to 1 or 2, one or two completions end
            // the step.
            if (c.V0 == 0) {
                c.V0 = p.ReadU16((c.S1) + 20u);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16((c.S1) + 86u);
                    c.V1 = p.ReadU16((c.S1) + 2u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16((c.At) + 10544u);
                    c.V1 = c.V1 - c.V0;
                } else {
                    c.V0 = (uint)(short)p.ReadU16((c.S1) + 86u);
                    c.V1 = p.ReadU16((c.S1) + 2u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16((c.At) + 10544u);
                    c.V1 = c.V1 + c.V0;
                }
                p.WriteU16((c.S1) + 2u, ((ushort)c.V1));
                c.V0 = p.ReadU8((c.S1) + 127u);
                c.V0 = c.V0 - 1u;
                p.WriteU8((c.S1) + 127u, ((byte)c.V0));
                // Because only 8 bits are kept, a count already at 0 wraps to 255 here instead of
                // ending the step.
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8((c.S1) + 126u);
                    c.V0 = c.V0 | 1u;
                    p.WriteU8((c.S1) + 126u, ((byte)c.V0));
                }
            }
            // Once byte 126 is set, the step ends: byte 128 is refilled from bit 0 of a 0x801C19F0
            // result. A second call supplies the value L11 turns into the new 1-or-2 count, and
            // func_us_801CDDD8_no1 is called with 4.
            c.V0 = p.ReadU8((c.S1) + 126u);
            if (c.V0 == 0) goto L21;
            c.RA = 0x801CE0C8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = c.V0 & 1u;
            p.WriteU8((c.S1) + 128u, ((byte)c.V0));
            c.RA = 0x801CE0D4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.A0 = 4u;
            goto L11;
            // Handler L5 follows the same pattern as L3 and L4, using base+10560 for X shifts, the
            // inverted offset-20 flag for CheckColliderOffsets_no1, and animation pointers at
            // base+10340. Here the shift happens on every call while halfword 82 is zero, with no
            // byte-125 gate, and the count drops without any X shift.
            L5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10488u;
            c.RA = 0x801CE0ECu;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = (uint)(short)p.ReadU16((c.S1) + 82u);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16((c.S1) + 20u);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16((c.S1) + 86u);
                    c.V1 = p.ReadU16((c.S1) + 2u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16((c.At) + 10560u);
                    c.V1 = c.V1 - c.V0;
                } else {
                    c.V0 = (uint)(short)p.ReadU16((c.S1) + 86u);
                    c.V1 = p.ReadU16((c.S1) + 2u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16((c.At) + 10560u);
                    c.V1 = c.V1 + c.V0;
                }
                p.WriteU16((c.S1) + 2u, ((ushort)c.V1));
            }
            c.A1 = p.ReadU16((c.S1) + 20u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10512u;
            c.A1 = c.A1 ^ 1u;
            c.RA = 0x801CE164u;
            CheckColliderOffsets_no1(c, m);
            if (c.V0 == 0) {
                c.V0 = p.ReadU8((c.S1) + 126u);
                c.V0 = c.V0 | 1u;
                p.WriteU8((c.S1) + 126u, ((byte)c.V0));
            }
            c.V0 = p.ReadU8((c.S1) + 128u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU32((c.At) + 10340u);
            c.A1 = (c.S1);
            c.RA = 0x801CE19Cu;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0) {
                c.V0 = p.ReadU8((c.S1) + 127u);
                c.V0 = c.V0 - 1u;
                p.WriteU8((c.S1) + 127u, ((byte)c.V0));
                c.V0 = c.V0 & 255u;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8((c.S1) + 126u);
                    c.V0 = c.V0 | 1u;
                    p.WriteU8((c.S1) + 126u, ((byte)c.V0));
                }
            }
            c.V0 = p.ReadU8((c.S1) + 126u);
            if (c.V0 == 0) {
                c.V0 = 1u;
                goto L21;
            }
            // On finishing, the frame is forced to 1 and X moves by the second entry of the 10560
            // table, read at base+10562. The entry is added when offset 20 is nonzero and
            // subtracted when it is zero.
            c.V0 = 1u;
            c.V1 = p.ReadU16((c.S1) + 20u);
            if (c.V1 == 0) {
                p.WriteU16((c.S1) + 86u, ((ushort)c.V0));
            } else {
                p.WriteU16((c.S1) + 86u, ((ushort)c.V0));
                c.V0 = p.ReadU16((c.S1) + 2u);
                c.V1 = 2149056512u;
                c.V1 = p.ReadU16((c.V1) + 10562u);
                c.V0 = c.V0 + c.V1;
                goto L6;
            }
            c.V0 = p.ReadU16((c.S1) + 2u);
            c.V1 = 2149056512u;
            c.V1 = p.ReadU16((c.V1) + 10562u);
            c.V0 = c.V0 - c.V1;
            L6:
            p.WriteU16((c.S1) + 2u, ((ushort)c.V0));
            // Halfword 46 chooses the argument to func_us_801CDDD8_no1: 8 when it is 0, 9
            // otherwise. It is then flipped by XOR 1, so finishes that start from 0 alternate 8,
            // 9, 8.
            c.V0 = p.ReadU16((c.S1) + 46u);
            if (c.V0 == 0) {
                c.A0 = 8u;
            } else {
                c.A0 = 8u;
                c.A0 = 9u;
            }
            c.RA = 0x801CE238u;
            func_us_801CDDD8_no1(c, m);
            c.V0 = p.ReadU16((c.S1) + 46u);
            c.V0 = c.V0 ^ 1u;
            p.WriteU16((c.S1) + 46u, ((ushort)c.V0));
            goto L21;
            // Handler L7 waits for AnimateEntity_no1 with base+10364 to return 0. It then sets the
            // word at offset 8 to 81920 (65536 | 16384) when offset 20 is nonzero, or to -81920
            // (0xFFFE0000 | 0xC000) when it is zero, and calls func_us_801CDDD8_no1 with 7.
            L7:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10364u;
            c.A1 = (c.S1);
            c.RA = 0x801CE25Cu;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0) goto L21;
            c.V0 = p.ReadU16((c.S1) + 20u);
            if (c.V0 == 0) {
                c.V0 = 65536u;
            } else {
                c.V0 = 65536u;
                c.V0 = c.V0 | 16384u;
                goto L8;
            }
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 49152u;
            L8:
            p.WriteU32((c.S1) + 8u, (c.V0));
            c.A0 = 7u;
            c.RA = 0x801CE290u;
            func_us_801CDDD8_no1(c, m);
            goto L21;
            // Handler L9 waits for the animation at base+10376 to finish, recomputes offset 20 as
            // L2 does, and falls into L10.
            L9:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10376u;
            c.A1 = (c.S1);
            c.RA = 0x801CE2A8u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0) goto L21;
            c.RA = 0x801CE2B8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            p.WriteU16((c.S1) + 20u, ((ushort)c.V0));
            // L2 and L9 reach this point. Byte 128 gets bit 0 of one 0x801C19F0 result, and at L11
            // the next result's bit 0 plus 1 becomes byte 127, giving a count of 1 or 2.
            L10:
            c.RA = 0x801CE2CCu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = c.V0 & 1u;
            p.WriteU8((c.S1) + 128u, ((byte)c.V0));
            c.RA = 0x801CE2D8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.A0 = 3u;
            // A0 already holds the argument for func_us_801CDDD8_no1: 3 when arriving through L10,
            // 4 when arriving from the end of the L4 block.
            L11:
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 + 1u;
            p.WriteU8((c.S1) + 127u, ((byte)c.V0));
            c.RA = 0x801CE2ECu;
            func_us_801CDDD8_no1(c, m);
            goto L21;
            // Handler L12 runs UnkCollisionFunc2_no1 and the animation at base+10348. On frame 7
            // the word at offset 8 changes by 10240 one way (added when offset 20 is nonzero); on
            // frame 12 it changes by 10240 the other way. Passing both frames returns it to its
            // earlier value.
            L12:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10488u;
            c.RA = 0x801CE304u;
            UnkCollisionFunc2_no1(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10348u;
            c.A1 = (c.S1);
            c.RA = 0x801CE314u;
            AnimateEntity_no1(c, m);
            c.V1 = (uint)(short)p.ReadU16((c.S1) + 86u);
            c.V0 = 7u;
            if (c.V1 != c.V0) {
                c.V0 = 12u;
            } else {
                c.V0 = 12u;
                c.V0 = p.ReadU16((c.S1) + 20u);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU32((c.S1) + 8u);
                    c.V0 = c.V0 + 10240u;
                } else {
                    c.V0 = p.ReadU32((c.S1) + 8u);
                    c.V0 = c.V0 - 10240u;
                }
                p.WriteU32((c.S1) + 8u, (c.V0));
                c.V1 = (uint)(short)p.ReadU16((c.S1) + 86u);
                c.V0 = 12u;
            }
            if (c.V1 == c.V0) {
                c.V0 = p.ReadU16((c.S1) + 20u);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU32((c.S1) + 8u);
                    c.V0 = c.V0 - 10240u;
                } else {
                    c.V0 = p.ReadU32((c.S1) + 8u);
                    c.V0 = c.V0 + 10240u;
                }
                p.WriteU32((c.S1) + 8u, (c.V0));
            }
            // Argument 1608 goes to 0x801CA21C only on calls where the low three bits of the
            // global word at 2147745792 - 13928 are all zero.
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32((c.V0 - 13928u));
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0) {
                c.A0 = 1608u;
                c.RA = 0x801CE3ACu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
            }
            // Byte 124 counts calls. The incremented value is always stored, but the step ends
            // only when the old value was 97 or more; counting from 0 that is the 98th call. It
            // then zeroes offset 8 and calls func_us_801CDDD8_no1 with 6.
            c.V0 = p.ReadU8((c.S1) + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 97u) ? 1u : 0u;
            if (c.V0 != 0) {
                p.WriteU8((c.S1) + 124u, ((byte)c.V1));
                goto L21;
            }
            p.WriteU8((c.S1) + 124u, ((byte)c.V1));
            p.WriteU32((c.S1) + 8u, 0u);
            c.A0 = 6u;
            c.RA = 0x801CE3D0u;
            func_us_801CDDD8_no1(c, m);
            goto L21;
            // Handler L13 calls func_us_801CDDD8_no1 with 10 once the animation at base+10388
            // ends. Separately, it passes 1737 to 0x801CA21C when the word at offset 80 is 7, and
            // 1735 when that word is 11.
            L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10388u;
            c.A1 = (c.S1);
            c.RA = 0x801CE3E8u;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0) {
                c.A0 = 10u;
                c.RA = 0x801CE3F8u;
                func_us_801CDDD8_no1(c, m);
            }
            c.V1 = p.ReadU32((c.S1) + 80u);
            c.V0 = 7u;
            if (c.V1 != c.V0) {
                c.V0 = 11u;
            } else {
                c.V0 = 11u;
                c.A0 = 1737u;
                c.RA = 0x801CE410u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                c.V1 = p.ReadU32((c.S1) + 80u);
                c.V0 = 11u;
            }
            if (c.V1 != c.V0) goto L21;
            c.A0 = 1735u;
            c.RA = 0x801CE428u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
            goto L21;
            // Handler L14 animates with base+10432 and, on every seventh value of byte 124, spawns
            // an id-67 entity. Like L12, it ends after 98 counted calls.
            L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10432u;
            c.A1 = (c.S1);
            c.RA = 0x801CE440u;
            AnimateEntity_no1(c, m);
            // V0 becomes 0x24924925. The high word of byte124 * V0, followed by the subtract,
            // shift and add steps, yields byte124 / 7; subtracting 7 times that leaves byte124 mod
            // 7. For 14: high word 2, (14 - 2) >> 1 = 6, (2 + 6) >> 2 = 2, remainder 0.
            c.V0 = 613548032u;
            c.A0 = p.ReadU8((c.S1) + 124u);
            c.V0 = c.V0 | 18725u;
            ulong res1 = (ulong)((ulong)c.A0 * c.V0); c.LO = (uint)((ulong)res1 >> 0x00); c.HI = (uint)((ulong)res1 >> 0x20);
            c.V0 = c.HI;
            c.V1 = c.A0 - c.V0;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 >> 2;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 & 255u;
            // On a remainder of 0, argument 1736 goes to 0x801CA21C and a slot is allocated
            // between 2148007936 - 22184 and 6016 bytes above it. A zero result skips the spawn
            // but the count still advances.
            if (c.A0 == 0) {
                c.A0 = 1736u;
                c.RA = 0x801CE484u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801CE494u;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801CE4A8u;
                    // The new slot goes through DestroyEntity_no1 before
                    // CreateEntityFromEntity_no1 fills it with id 67 taken from this entity.
                    DestroyEntity_no1(c, m);
                    c.A0 = 67u;
                    c.A1 = (c.S1);
                    c.A2 = (c.S0);
                    c.RA = 0x801CE4B8u;
                    CreateEntityFromEntity_no1(c, m);
                    // Bits 0-2 of a 0x801C19F0 result, r, give the child's offset-8 word as 65536
                    // + r*10240, computed as (r*5) << 11, when offset 20 is nonzero, or the
                    // negative of that when it is zero. For r = 3 this is 96256 or -96256.
                    c.V0 = p.ReadU16((c.S1) + 20u);
                    if (c.V0 != 0) {
                        c.RA = 0x801CE4D0u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                        c.V0 = c.V0 & 7u;
                        c.V1 = c.V0 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 11;
                        c.V0 = 65536u;
                        c.V1 = c.V1 + c.V0;
                        p.WriteU32((c.S0) + 8u, (c.V1));
                    } else {
                        c.RA = 0x801CE4F8u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                        c.V0 = c.V0 & 7u;
                        c.V1 = c.V0 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 11;
                        c.V0 = 4294901760u;
                        c.V0 = c.V0 - c.V1;
                        p.WriteU32((c.S0) + 8u, (c.V0));
                    }
                    // The child's word at offset 12 becomes -376832 (0xFFFA0000 | 0x4000), and its
                    // halfword at offset 6 is lowered by 8.
                    c.V1 = 4294574080u;
                    c.V0 = p.ReadU16((c.S0) + 6u);
                    c.V1 = c.V1 | 16384u;
                    p.WriteU32((c.S0) + 12u, (c.V1));
                    c.V0 = c.V0 - 8u;
                    p.WriteU16((c.S0) + 6u, ((ushort)c.V0));
                }
            }
            // This is the same 98-call limit as in L12, but the step ends with
            // func_us_801CDDD8_no1 called with 10.
            c.V0 = p.ReadU8((c.S1) + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 97u) ? 1u : 0u;
            if (c.V0 != 0) {
                p.WriteU8((c.S1) + 124u, ((byte)c.V1));
                goto L21;
            }
            p.WriteU8((c.S1) + 124u, ((byte)c.V1));
            c.A0 = 10u;
            c.RA = 0x801CE54Cu;
            func_us_801CDDD8_no1(c, m);
            goto L21;
            // Handler L15 recomputes offset 20 as L2 does. When the 0x801C4458 result is 113 or
            // more and a 0x801C19F0 result is odd, it calls func_us_801CDDD8_no1 with 5. In every
            // other case it sets byte 127 to 1 or 2 and byte 128 to 0 or 1, then calls
            // func_us_801CDDD8_no1 with 3.
            L15:
            c.RA = 0x801CE55Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            p.WriteU16((c.S1) + 20u, ((ushort)c.V0));
            c.RA = 0x801CE56Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
            if (c.V0 == 0) {
                c.RA = 0x801CE580u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0) {
                    c.A0 = 5u;
                    c.RA = 0x801CE594u;
                    func_us_801CDDD8_no1(c, m);
                    goto L21;
                }
            }
            c.RA = 0x801CE5A4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 + 1u;
            p.WriteU8((c.S1) + 127u, ((byte)c.V0));
            c.RA = 0x801CE5B4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
            c.A0 = 3u;
            c.V0 = c.V0 & 1u;
            p.WriteU8((c.S1) + 128u, ((byte)c.V0));
            c.RA = 0x801CE5C4u;
            func_us_801CDDD8_no1(c, m);
            goto L21;
            // Handler L16 creates five pieces (S3 = 0..4), and L17 creates four (S3 = 0..3). Each
            // piece gets id 65 through 0x801C8FEC, frame 40 + S3 (45 + S3 in L17), step 13, and
            // this entity's offset 20. Its words 8 and 12 come from the 8-byte pair at base+10576
            // + S3*8, with the first negated when offset 20 is nonzero.
            L16:
            c.S3 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 10152u;
            c.S2 = 0u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (c.S4);
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801CE5E8u;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                // A failed allocation (S0 = 0) skips only that piece. S3 and S2 still advance, so
                // the next piece keeps its own frame and table pair.
                if (c.S0 == 0) {
                    c.A0 = 65u;
                } else {
                    c.A0 = 65u;
                    c.A1 = (c.S1);
                    c.A2 = (c.S0);
                    c.RA = 0x801CE600u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8FECu);
                    // The flag word at offset 52 is 3355443200 | 8192 here, and 3355443200 without
                    // the extra bit in L17. Halfword 22 is 33120 here and 550 in L17.
                    c.A0 = 3355443200u;
                    c.V0 = 33120u;
                    c.A0 = c.A0 | 8192u;
                    p.WriteU16((c.S0) + 22u, ((ushort)c.V0));
                    p.WriteU16((c.S0) + 60u, (ushort)0);
                    c.V1 = p.ReadU16((c.S1) + 20u);
                    c.V0 = c.S3 + 40u;
                    p.WriteU32((c.S0) + 52u, (c.A0));
                    p.WriteU16((c.S0) + 86u, ((ushort)c.V0));
                    p.WriteU16((c.S0) + 20u, ((ushort)c.V1));
                    c.V0 = p.ReadU16((c.S1) + 20u);
                    if (c.V0 != 0) {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32((c.At) + 10576u);
                        c.V0 = 0u - c.V0;
                    } else {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32((c.At) + 10576u);
                    }
                    p.WriteU32((c.S0) + 8u, (c.V0));
                    c.At = 2149056512u;
                    c.At = c.At + c.S2;
                    c.V1 = p.ReadU32((c.At) + 10580u);
                    c.V0 = 13u;
                    p.WriteU16((c.S0) + 44u, ((ushort)c.V0));
                    p.WriteU32((c.S0) + 12u, (c.V1));
                    c.V1 = (uint)(short)p.ReadU16((c.S0) + 86u);
                    c.V0 = 40u;
                    // Only the frame-40 piece (S3 = 0) gets value 4 set in byte 25 and its
                    // offset-12 word lowered by 131072, by adding 0xFFFE0000.
                    if (c.V1 != c.V0) {
                        c.V1 = 4294836224u;
                    } else {
                        c.V1 = 4294836224u;
                        c.V0 = p.ReadU8((c.S0) + 25u);
                        c.V0 = c.V0 | 4u;
                        p.WriteU8((c.S0) + 25u, ((byte)c.V0));
                        c.V0 = p.ReadU32((c.S0) + 12u);
                        c.V0 = c.V0 + c.V1;
                        p.WriteU32((c.S0) + 12u, (c.V0));
                    }
                }
                c.S3 = c.S3 + 1u;
                c.V0 = (uint)((int)c.S3 < 5 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S2 = c.S2 + 8u;
            }
            c.S2 = c.S2 + 8u;
            goto L18;
            L17:
            c.S3 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 10152u;
            c.S2 = 0u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (c.S4);
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801CE6DCu;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 65u;
                } else {
                    c.A0 = 65u;
                    c.A1 = (c.S1);
                    c.A2 = (c.S0);
                    c.RA = 0x801CE6F4u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8FECu);
                    c.V0 = 550u;
                    p.WriteU16((c.S0) + 22u, ((ushort)c.V0));
                    p.WriteU16((c.S0) + 60u, (ushort)0);
                    c.V1 = p.ReadU16((c.S1) + 20u);
                    c.V0 = 3355443200u;
                    p.WriteU32((c.S0) + 52u, (c.V0));
                    c.V0 = c.S3 + 45u;
                    p.WriteU16((c.S0) + 86u, ((ushort)c.V0));
                    p.WriteU16((c.S0) + 20u, ((ushort)c.V1));
                    c.V0 = p.ReadU16((c.S1) + 20u);
                    if (c.V0 != 0) {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32((c.At) + 10576u);
                        c.V0 = 0u - c.V0;
                    } else {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32((c.At) + 10576u);
                    }
                    p.WriteU32((c.S0) + 8u, (c.V0));
                    c.At = 2149056512u;
                    c.At = c.At + c.S2;
                    c.V1 = p.ReadU32((c.At) + 10580u);
                    c.V0 = 13u;
                    p.WriteU16((c.S0) + 44u, ((ushort)c.V0));
                    p.WriteU32((c.S0) + 12u, (c.V1));
                }
                c.S3 = c.S3 + 1u;
                c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S2 = c.S2 + 8u;
            }
            c.S2 = c.S2 + 8u;
            // Both spawn handlers end here. One more entity with id 2 and offset 48 = 2 is created
            // if a slot is returned, then this entity is passed to DestroyEntity_no1.
            L18:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801CE788u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = (c.S1);
                c.A2 = (c.S0);
                c.RA = 0x801CE7A0u;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = 2u;
                p.WriteU16((c.S0) + 48u, ((ushort)c.V0));
            }
            c.A0 = (c.S1);
            c.RA = 0x801CE7B0u;
            DestroyEntity_no1(c, m);
            goto L21;
            // Handler L19 runs MoveEntity_no1, then adds 16384 to the word at offset 12 and 128 to
            // halfword 30 on every call. Byte 124 counts calls: when its old value is 5 or more
            // (the sixth call from 0), an id-2 entity with offset 48 = 0 is spawned and the count
            // restarts at 0.
            L19:
            c.RA = 0x801CE7C0u;
            MoveEntity_no1(c, m);
            c.V0 = p.ReadU32((c.S1) + 12u);
            c.V0 = c.V0 + 16384u;
            p.WriteU32((c.S1) + 12u, (c.V0));
            c.V0 = p.ReadU16((c.S1) + 30u);
            c.V1 = p.ReadU8((c.S1) + 124u);
            c.V0 = c.V0 + 128u;
            p.WriteU16((c.S1) + 30u, ((ushort)c.V0));
            c.V0 = c.V1 + 1u;
            c.V1 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V1 != 0) {
                p.WriteU8((c.S1) + 124u, ((byte)c.V0));
                goto L21;
            }
            p.WriteU8((c.S1) + 124u, ((byte)c.V0));
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801CE800u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = (c.S1);
                c.A2 = (c.S0);
                c.RA = 0x801CE818u;
                CreateEntityFromEntity_no1(c, m);
                p.WriteU16((c.S0) + 48u, (ushort)0);
                c.RA = 0x801CE820u;
                // The spawned entity's X and Y at offsets 2 and 6 are each shifted by (r & 31) -
                // 16, a value from -16 to 15. For example, r = 20 gives +4.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                c.V1 = p.ReadU16((c.S0) + 2u);
                c.V0 = c.V0 & 31u;
                c.V1 = c.V1 - 16u;
                c.V1 = c.V1 + c.V0;
                p.WriteU16((c.S0) + 2u, ((ushort)c.V1));
                c.RA = 0x801CE838u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0u);
                c.V1 = p.ReadU16((c.S0) + 6u);
                c.V0 = c.V0 & 31u;
                c.V1 = c.V1 - 16u;
                c.V1 = c.V1 + c.V0;
                p.WriteU16((c.S0) + 6u, ((ushort)c.V1));
            }
            p.WriteU8((c.S1) + 124u, (byte)0);
            goto L21;
            // Handler L20 steps the frame at offset 86 from bits of the global halfword at
            // 2148073472 + 29840: bit 128 adds one and bit 32 subtracts one. Each acts only on the
            // call where its bit first appears, using bit 0 of offset 48 or 46 as the latch, and a
            // latch clears when its bit is absent.
            L20:
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16((c.V0 + 29840u));
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0) {
                c.V0 = p.ReadU16((c.S1) + 48u);
                // While bit 128 stays set and its latch is already taken, the method goes straight
                // to L21, and the bit-32 check is not made on that call.
                if (c.V0 != 0) goto L21;
                c.V0 = p.ReadU16((c.S1) + 86u);
                c.V1 = p.ReadU16((c.S1) + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                p.WriteU16((c.S1) + 86u, ((ushort)c.V0));
                p.WriteU16((c.S1) + 48u, ((ushort)c.V1));
            } else {
                p.WriteU16((c.S1) + 48u, (ushort)0);
            }
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16((c.V0 + 29840u));
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0) {
                c.V0 = p.ReadU16((c.S1) + 46u);
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16((c.S1) + 86u);
                    c.V1 = p.ReadU16((c.S1) + 46u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    p.WriteU16((c.S1) + 86u, ((ushort)c.V0));
                    p.WriteU16((c.S1) + 46u, ((ushort)c.V1));
                }
            } else {
                p.WriteU16((c.S1) + 46u, (ushort)0);
            }
        }
        // L21 is the shared end of L0-L20. Frames 7-13 pass the unsigned test (frame - 7) < 7 and
        // get bytes 70/71 = 22/13 and halfwords 16/18 = -15/13; every other frame gets 12/22 and
        // 0/0. For frame 5 the subtraction wraps to 0xFFFFFFFE and fails; frame 13 gives 6 and
        // passes.
        L21:
        c.V0 = p.ReadU16((c.S1) + 86u);
        c.V0 = c.V0 - 7u;
        c.V0 = (c.V0 < 7u) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 22u;
        } else {
            c.V0 = 22u;
            p.WriteU8((c.S1) + 70u, ((byte)c.V0));
            c.V0 = 13u;
            p.WriteU8((c.S1) + 71u, ((byte)c.V0));
            // 4294967281 truncates to 0xFFF1, which is -15 as a signed halfword.
            c.V0 = 4294967281u;
            p.WriteU16((c.S1) + 16u, ((ushort)c.V0));
            c.V0 = 13u;
            p.WriteU16((c.S1) + 18u, ((ushort)c.V0));
            goto L22;
        }
        c.V0 = 12u;
        p.WriteU8((c.S1) + 70u, ((byte)c.V0));
        c.V0 = 22u;
        p.WriteU8((c.S1) + 71u, ((byte)c.V0));
        p.WriteU16((c.S1) + 16u, (ushort)0);
        p.WriteU16((c.S1) + 18u, (ushort)0);
        L22:
        c.RA = p.ReadU32((c.SP) + 36u);
        c.S4 = p.ReadU32((c.SP) + 32u);
        c.S3 = p.ReadU32((c.SP) + 28u);
        c.S2 = p.ReadU32((c.SP) + 24u);
        c.S1 = p.ReadU32((c.SP) + 20u);
        c.S0 = p.ReadU32((c.SP) + 16u);
        c.SP = c.SP + 40u;
        return;
        // Handler L23 runs InitializeEntity_no1 with base+2708. If bit 256 of halfword 48 is set,
        // offset 20 becomes 1 and offset 48 keeps only its low byte. For example, 0x0102 gives
        // offset 20 = 1 and offset 48 = 2.
        L23:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2708u;
        c.RA = 0x801CEBB4u;
        InitializeEntity_no1(c, m);
        c.V0 = p.ReadU16((c.S1) + 48u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.V1 = p.ReadU8((c.S1) + 48u);
            p.WriteU16((c.S1) + 20u, ((ushort)c.V0));
            p.WriteU16((c.S1) + 48u, ((ushort)c.V1));
        }
        // Halfword 22 is raised by the offset-48 value. The frame starts at 1, or at 26 when
        // offset 48 is 1.
        c.V1 = p.ReadU16((c.S1) + 22u);
        c.A0 = p.ReadU16((c.S1) + 48u);
        c.V0 = 1u;
        p.WriteU16((c.S1) + 86u, ((ushort)c.V0));
        c.V1 = c.V1 + c.A0;
        p.WriteU16((c.S1) + 22u, ((ushort)c.V1));
        c.V1 = p.ReadU16((c.S1) + 48u);
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            c.V0 = 26u;
        } else {
            c.V0 = 26u;
            p.WriteU16((c.S1) + 86u, ((ushort)c.V0));
        }
        // Offset 136 gets S1 + 188 * v, where v is the word at base+10836 + offset48*4. The shifts
        // build 3v, 48v, 47v and then 188v. With v = 2, offset 136 points 376 bytes, two record
        // strides, past this entity.
        c.V0 = p.ReadU16((c.S1) + 48u);
        c.V0 = c.V0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V1 = p.ReadU32((c.At) + 10836u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.S1 + c.V0;
        p.WriteU32((c.S1) + 136u, (c.V0));
        // Handler L24, also reached by falling through from L23, goes to L42 until bit 0 of
        // UnkCollisionFunc3_no1 with base+10648 is set. When offset 48 is 0, it fills the next two
        // slots, S1+188 and S1+376, with id-70 entities. It calls SetStep_no1 with 2 whether or
        // not it spawned.
        L24:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10648u;
        c.RA = 0x801CEC48u;
        UnkCollisionFunc3_no1(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0) goto L42;
        c.V0 = p.ReadU16((c.S1) + 48u);
        if (c.V0 != 0) {
            c.S2 = c.S1 + 188u;
        } else {
            c.S2 = c.S1 + 188u;
            c.S4 = 1u;
            // S0 points 48 bytes into the child being filled, so S0-28 is the child's offset 20,
            // S0-46 its offset 2, and S0 its offset 48, which is set to 1 and then 2.
            c.S0 = c.S1 + 236u;
            c.S3 = 2149056512u;
            c.S3 = c.S3 + 10830u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 70u;
                c.A1 = (c.S1);
                c.A2 = (c.S2);
                c.RA = 0x801CEC84u;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = p.ReadU16((c.S1) + 20u);
                // Each child copies offset 20 and shifts its X by the next halfword of the table
                // at base+10830: subtracted when offset 20 is nonzero, added when it is zero.
                p.WriteU16((c.S0) - 28u, ((ushort)c.V0));
                c.V0 = p.ReadU16((c.S1) + 20u);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16((c.S0) - 46u);
                    c.V1 = p.ReadU16((c.S3) + 0u);
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.V0 = p.ReadU16((c.S0) - 46u);
                    c.V1 = p.ReadU16((c.S3) + 0u);
                    c.V0 = c.V0 + c.V1;
                }
                p.WriteU16((c.S0) - 46u, ((ushort)c.V0));
                p.WriteU16((c.S0) + 0u, ((ushort)c.S4));
                c.S3 = c.S3 + 2u;
                c.S4 = c.S4 + 1u;
                c.S0 = c.S0 + 188u;
                c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S2 = c.S2 + 188u;
            }
            c.S2 = c.S2 + 188u;
        }
        c.A0 = 2u;
        c.RA = 0x801CECE8u;
        SetStep_no1(c, m);
        goto L42;
        // Handler L25 acts only when offset 48 is 0. When the 0x801C4458 result is below 192, it
        // writes step and sub-step pairs to itself and the next two slots from bytes 0-5 of the
        // table at base+10848. For example, V1 = 4 sets offsets 44 and 46 of S1+376 from bytes 4
        // and 5.
        L25:
        c.V0 = p.ReadU16((c.S1) + 48u);
        if (c.V0 != 0) goto L42;
        c.RA = 0x801CED08u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458u);
        c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
        if (c.V0 == 0) {
            c.A0 = (c.S1) + 46u;
            goto L42;
        }
        c.A0 = (c.S1) + 46u;
        c.V1 = 0u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU8((c.At) + 10848u);
            p.WriteU16((c.A0) - 2u, ((ushort)c.V0));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU8((c.At) + 10849u);
            c.V1 = c.V1 + 2u;
            p.WriteU16((c.A0) + 0u, ((ushort)c.V0));
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 188u;
        }
        c.A0 = c.A0 + 188u;
        goto L42;
        // Handler L26 switches on the sub-step at offset 46. In 0 it plays base+10808, then clears
        // byte 141 and goes to sub-step 1 through L35. In 1 it plays base+10672 and goes to 2 when
        // done. In 2 (L27) it plays base+10696, and in 3 (L29) it plays base+10788 and then calls
        // SetStep_no1 with 4; other values do nothing.
        L26:
        c.V1 = p.ReadU16((c.S1) + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) goto L42;
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L27;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) goto L42;
                goto L29;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10808u;
            c.A1 = (c.S1);
            c.RA = 0x801CEDA8u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0) goto L42;
            p.WriteU8((c.S1) + 141u, (byte)0);
            goto L35;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10672u;
        c.A1 = (c.S1);
        c.RA = 0x801CEDC8u;
        AnimateEntity_no1(c, m);
        if (c.V0 == 0) {
            c.A0 = 2u;
            c.RA = 0x801CEDD8u;
            SetSubStep_no1(c, m);
        }
        // In sub-step 1 the L28 spawn happens when the word at offset 80 equals 6; in sub-step 2,
        // when it equals 4.
        c.V1 = p.ReadU32((c.S1) + 80u);
        c.V0 = 6u;
        goto L28;
        L27:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10696u;
        c.A1 = (c.S1);
        c.RA = 0x801CEDF4u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0) {
            c.A0 = 3u;
        } else {
            c.A0 = 3u;
            // When the sub-step 2 animation ends, byte 140 of the entity at offset 136 is set to
            // 1. L38 on that entity watches this byte.
            c.S2 = p.ReadU32((c.S1) + 136u);
            c.V0 = 1u;
            p.WriteU8((c.S2) + 140u, ((byte)c.V0));
            c.RA = 0x801CEE0Cu;
            SetSubStep_no1(c, m);
        }
        c.V1 = p.ReadU32((c.S1) + 80u);
        c.V0 = 4u;
        // Allocates between 2148007936 - 22184 and 6016 bytes above it. If a slot comes back, an
        // id-71 entity is created there with this entity's offset 20 copied; otherwise nothing is
        // spawned.
        L28:
        if (c.V1 != c.V0) goto L42;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801CEE2Cu;
        AllocEntity_no1(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 71u;
            goto L42;
        }
        c.A0 = 71u;
        c.A1 = (c.S1);
        c.A2 = (c.S2);
        c.RA = 0x801CEE44u;
        CreateEntityFromEntity_no1(c, m);
        c.V0 = p.ReadU16((c.S1) + 20u);
        p.WriteU16((c.S2) + 20u, ((ushort)c.V0));
        goto L42;
        L29:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10788u;
        c.A1 = (c.S1);
        c.RA = 0x801CEE60u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0) goto L42;
        c.A0 = 4u;
        c.RA = 0x801CEE70u;
        SetStep_no1(c, m);
        goto L42;
        // Handler L30, on sub-step 0, sets the word at offset 8 to -32768 when offset 20 is
        // nonzero or 32768 when it is zero. It stores the start position g + X at offset 132,
        // where g is the signed global halfword at 2147942400 + 12430, and moves the sub-step to
        // 1.
        L30:
        c.V0 = p.ReadU16((c.S1) + 46u);
        if (c.V0 == 0) {
            c.V0 = p.ReadU16((c.S1) + 20u);
            if (c.V0 != 0) {
                c.V0 = 4294934528u;
            } else {
                c.V0 = 4294934528u;
                c.V0 = 32768u;
            }
            p.WriteU32((c.S1) + 8u, (c.V0));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 12430u));
            c.V1 = p.ReadU16((c.S1) + 46u);
            c.A0 = (uint)(short)p.ReadU16((c.S1) + 2u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            p.WriteU32((c.S1) + 132u, (c.V0));
            p.WriteU16((c.S1) + 46u, ((ushort)c.V1));
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10664u;
        c.RA = 0x801CEED0u;
        UnkCollisionFunc2_no1(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10796u;
        c.A1 = (c.S1);
        c.RA = 0x801CEEE0u;
        AnimateEntity_no1(c, m);
        // The distance d is start - (g + X) when offset 20 is nonzero and (g + X) - start
        // otherwise. At 41 or more, X is set to start - g - 40 or start - g + 40, and SetStep_no1
        // is called with 5. For example, with start 200, g 0, offset 20 zero and X at 243, d = 43
        // and X becomes 240.
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)p.ReadU16((c.V0 + 12430u));
        c.V1 = (uint)(short)p.ReadU16((c.S1) + 2u);
        c.A0 = p.ReadU16((c.S1) + 20u);
        if (c.A0 == 0) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.V0 = p.ReadU32((c.S1) + 132u);
            c.V1 = c.V0 - c.V1;
            goto L31;
        }
        c.V0 = p.ReadU32((c.S1) + 132u);
        c.V1 = c.V1 - c.V0;
        L31:
        c.V0 = (uint)((int)c.V1 < 41 ? 1 : 0);
        if (c.V0 != 0) goto L42;
        c.V0 = p.ReadU16((c.S1) + 20u);
        if (c.V0 != 0) {
            c.V0 = p.ReadU16((c.S1) + 132u);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16((c.V1 + 12430u));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 40u;
        } else {
            c.V0 = p.ReadU16((c.S1) + 132u);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16((c.V1 + 12430u));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 40u;
        }
        p.WriteU16((c.S1) + 2u, ((ushort)c.V0));
        c.A0 = 5u;
        c.RA = 0x801CEF70u;
        SetStep_no1(c, m);
        goto L42;
        // Handler L32 moves the other way. The word at offset 8 becomes 57344 when offset 20 is
        // nonzero or -57344 when it is zero, and the distance is measured in the opposite sense to
        // L30. At 21 or more, X is set 20 from the stored start, adjusted by g.
        L32:
        c.V0 = p.ReadU16((c.S1) + 46u);
        if (c.V0 == 0) {
            c.V0 = p.ReadU16((c.S1) + 20u);
            if (c.V0 != 0) {
                c.V0 = 57344u;
            } else {
                c.V0 = 57344u;
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 8192u;
            }
            p.WriteU32((c.S1) + 8u, (c.V0));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)p.ReadU16((c.V0 + 12430u));
            c.V1 = p.ReadU16((c.S1) + 46u);
            c.A0 = (uint)(short)p.ReadU16((c.S1) + 2u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            p.WriteU32((c.S1) + 132u, (c.V0));
            p.WriteU16((c.S1) + 46u, ((ushort)c.V1));
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10664u;
        c.RA = 0x801CEFD4u;
        UnkCollisionFunc2_no1(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10796u;
        c.A1 = (c.S1);
        c.RA = 0x801CEFE4u;
        AnimateEntity_no1(c, m);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)p.ReadU16((c.V0 + 12430u));
        c.V1 = (uint)(short)p.ReadU16((c.S1) + 2u);
        c.A0 = p.ReadU16((c.S1) + 20u);
        if (c.A0 == 0) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.V0 = p.ReadU32((c.S1) + 132u);
            c.V1 = c.V1 - c.V0;
            goto L33;
        }
        c.V0 = p.ReadU32((c.S1) + 132u);
        c.V1 = c.V0 - c.V1;
        L33:
        c.V0 = (uint)((int)c.V1 < 21 ? 1 : 0);
        if (c.V0 != 0) goto L42;
        c.V0 = p.ReadU16((c.S1) + 20u);
        if (c.V0 != 0) {
            c.V0 = p.ReadU16((c.S1) + 132u);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16((c.V1 + 12430u));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 20u;
        } else {
            c.V0 = p.ReadU16((c.S1) + 132u);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16((c.V1 + 12430u));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 20u;
        }
        p.WriteU16((c.S1) + 2u, ((ushort)c.V0));
        // Byte 141 picks the next step: set means SetStep_no1 with 3, clear means SetStep_no1 with
        // 7.
        c.V0 = p.ReadU8((c.S1) + 141u);
        if (c.V0 != 0) {
            c.A0 = 3u;
            c.RA = 0x801CF084u;
            SetStep_no1(c, m);
            goto L42;
        }
        c.A0 = 7u;
        c.RA = 0x801CF094u;
        SetStep_no1(c, m);
        goto L42;
        // Handler L34 switches on the sub-step. In 0 it plays base+10808 and moves to 1 through
        // L35. In 1 (L36) it plays base+10720, moving to 2 when done, and passes 1723 to
        // 0x801CA21C when the word at offset 80 is 28. In 2 (L37) it plays base+10788, then calls
        // SetStep_no1 with 6 and clears byte 141.
        L34:
        c.V1 = p.ReadU16((c.S1) + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L36;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0) {
            if (c.V1 != 0) goto L42;
        } else {
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L42;
            goto L37;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10808u;
        c.A1 = (c.S1);
        c.RA = 0x801CF0E8u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0) goto L42;
        L35:
        c.A0 = 1u;
        c.RA = 0x801CF0F8u;
        SetSubStep_no1(c, m);
        goto L42;
        L36:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10720u;
        c.A1 = (c.S1);
        c.RA = 0x801CF110u;
        AnimateEntity_no1(c, m);
        if (c.V0 == 0) {
            c.A0 = 2u;
            c.RA = 0x801CF120u;
            SetSubStep_no1(c, m);
        }
        c.V1 = p.ReadU32((c.S1) + 80u);
        c.V0 = 28u;
        if (c.V1 != c.V0) goto L42;
        c.A0 = 1723u;
        c.RA = 0x801CF138u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        goto L42;
        L37:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10788u;
        c.A1 = (c.S1);
        c.RA = 0x801CF150u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0) goto L42;
        c.A0 = 6u;
        c.RA = 0x801CF160u;
        SetStep_no1(c, m);
        p.WriteU8((c.S1) + 141u, (byte)0);
        goto L42;
        // Handler L38 waits for byte 140 to be set by another entity, which L27 or L40 writes
        // through its offset 136. It then clears the byte, calls SetStep_no1 with 6, and sets byte
        // 141, so L32 later picks step 3.
        L38:
        c.V0 = p.ReadU8((c.S1) + 140u);
        if (c.V0 == 0) {
            c.A0 = 6u;
            goto L42;
        }
        c.A0 = 6u;
        p.WriteU8((c.S1) + 140u, (byte)0);
        c.RA = 0x801CF180u;
        SetStep_no1(c, m);
        c.V0 = 1u;
        p.WriteU8((c.S1) + 141u, ((byte)c.V0));
        goto L42;
        // Handler L39 passes 1664 to 0x801CA21C and spawns an id-2 entity with offset 48 = 2 when
        // a slot is free. It then zeroes the frame and halfword 60 and calls SetStep_no1 with 9.
        L39:
        c.A0 = 1664u;
        c.RA = 0x801CF194u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801CF1A4u;
        AllocEntity_no1(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = (c.S1);
            c.A2 = (c.S2);
            c.RA = 0x801CF1BCu;
            CreateEntityFromEntity_no1(c, m);
            c.V0 = 2u;
            p.WriteU16((c.S2) + 48u, ((ushort)c.V0));
        }
        c.A0 = 9u;
        p.WriteU16((c.S1) + 86u, (ushort)0);
        p.WriteU16((c.S1) + 60u, (ushort)0);
        c.RA = 0x801CF1D4u;
        SetStep_no1(c, m);
        goto L42;
        // Handler L40 checks the entity at offset 136. If its halfword 38 is 70, the id given to
        // the children in L24, and bit 256 of its word 52 is clear, its byte 140 is set to 1.
        // Otherwise this entity goes to DestroyEntity_no1, and the method returns through L43
        // without the L42 update.
        L40:
        c.S2 = p.ReadU32((c.S1) + 136u);
        c.V1 = p.ReadU16((c.S2) + 38u);
        c.V0 = 70u;
        if (c.V1 == c.V0) {
            c.V0 = p.ReadU32((c.S2) + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0) {
                c.V0 = 1u;
                goto L41;
            }
            c.V0 = 1u;
        }
        c.A0 = (c.S1);
        c.RA = 0x801CF210u;
        DestroyEntity_no1(c, m);
        goto L43;
        L41:
        p.WriteU8((c.S2) + 140u, ((byte)c.V0));
        // L42 is the shared end of L23-L41. The signed frame picks one 8-byte entry from
        // base+10856: entry 0 below 24, entry 1 for 24-26, entry 2 for 27 and up; frame 25 uses
        // base+10864. The entry's halfwords 0 and 2 go to offsets 16 and 18, and its bytes 4 and 6
        // go to 70 and 71.
        L42:
        c.A0 = (uint)(short)p.ReadU16((c.S1) + 86u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 10856u;
        c.V0 = (uint)((int)c.A0 < 24 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)((int)c.A0 < 27 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A0 < 27 ? 1 : 0);
            c.V1 = c.V1 + 8u;
        }
        if (c.V0 == 0) {
            c.V1 = c.V1 + 8u;
        }
        c.V0 = p.ReadU16((c.V1) + 0u);
        c.V1 = c.V1 + 2u;
        p.WriteU16((c.S1) + 16u, ((ushort)c.V0));
        c.V0 = p.ReadU16((c.V1) + 0u);
        c.V1 = c.V1 + 2u;
        p.WriteU16((c.S1) + 18u, ((ushort)c.V0));
        c.V0 = p.ReadU8((c.V1) + 0u);
        p.WriteU8((c.S1) + 70u, ((byte)c.V0));
        c.V0 = p.ReadU8((c.V1) + 2u);
        p.WriteU8((c.S1) + 71u, ((byte)c.V0));
        // Same register restore and frame release as L22.
        L43:
        c.RA = p.ReadU32((c.SP) + 36u);
        c.S4 = p.ReadU32((c.SP) + 32u);
        c.S3 = p.ReadU32((c.SP) + 28u);
        c.S2 = p.ReadU32((c.SP) + 24u);
        c.S1 = p.ReadU32((c.SP) + 20u);
        c.S0 = p.ReadU32((c.SP) + 16u);
        c.SP = c.SP + 40u;
        return;
        // From here the code works on a record in S0, not the entity in S1. S1 is a counter that
        // rises by one each time a phase finishes. The word at S0 + 0 points to a second record
        // whose halfword 32 grows on each call.
        L44:
        c.A0 = c.S0;
        c.RA = 0x801CF5C4u;
        UnkPolyFunc2_no1(c, m);
        c.V0 = 26u;
        p.WriteU16((c.S0) + 26u, ((ushort)c.V0));
        c.V0 = 413u;
        p.WriteU16((c.S0) + 14u, ((ushort)c.V0));
        c.V0 = 63u;
        p.WriteU8((c.S0) + 48u, ((byte)c.V0));
        p.WriteU8((c.S0) + 24u, ((byte)c.V0));
        c.V0 = 192u;
        p.WriteU8((c.S0) + 25u, ((byte)c.V0));
        p.WriteU8((c.S0) + 13u, ((byte)c.V0));
        c.V0 = 255u;
        p.WriteU8((c.S0) + 36u, (byte)0);
        p.WriteU8((c.S0) + 12u, (byte)0);
        p.WriteU8((c.S0) + 49u, ((byte)c.V0));
        p.WriteU8((c.S0) + 37u, ((byte)c.V0));
        // Copies halfwords 2 and 6 of the record addressed by the global word at 2147942400 -
        // 15432 into offsets 20 and 10 of the second record.
        c.A0 = 2147942400u;
        c.A0 = p.ReadU32((c.A0 - 15432u));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.A0) + 2u);
        p.WriteU16((c.V1) + 20u, ((ushort)c.V0));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.A0) + 6u);
        p.WriteU16((c.V1) + 10u, ((ushort)c.V0));
        c.V0 = p.ReadU32((c.S0) + 0u);
        c.V1 = 64u;
        p.WriteU16((c.V0) + 28u, ((ushort)c.V1));
        c.V0 = p.ReadU32((c.S0) + 0u);
        p.WriteU16((c.V0) + 30u, ((ushort)c.V1));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = 128u;
        p.WriteU8((c.V1) + 42u, ((byte)c.V0));
        c.V0 = p.ReadU8((c.S0) + 43u);
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = c.V0 | 16u;
        p.WriteU8((c.S0) + 43u, ((byte)c.V0));
        p.WriteU16((c.V1) + 32u, (ushort)0);
        c.V0 = p.ReadU32((c.S0) + 0u);
        c.A1 = 2147942400u;
        c.A1 = p.ReadU32((c.A1 - 15432u));
        // Halfword 34 is set equal to halfword 32 here, and again after each later increase except
        // the first add in L47.
        c.V1 = p.ReadU16((c.V0) + 32u);
        c.S1 = c.S1 + 1u;
        p.WriteU16((c.V0) + 34u, ((ushort)c.V1));
        // Halfword 38 becomes that global record's halfword 36 plus 3, and halfword 50 becomes 55.
        c.V0 = p.ReadU16((c.A1) + 36u);
        c.A0 = (c.S0);
        c.V0 = c.V0 + 3u;
        p.WriteU16((c.S0) + 38u, ((ushort)c.V0));
        c.V0 = 55u;
        p.WriteU16((c.S0) + 50u, ((ushort)c.V0));
        c.RA = 0x801CF694u;
        UnkPrimHelper_no1(c, m);
        // After UnkPrimHelper_no1, argument 1650 goes to 0x801CA21C and control falls straight
        // into L45 for the first increase.
        c.A0 = 1650u;
        c.RA = 0x801CF69Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21Cu);
        // L45 adds 768 per call. Once the signed value passes 6144, S1 advances, halfword 14
        // becomes 412, and byte 42 becomes 40. Starting from the 0 written in L44, the ninth
        // increase is the first past the limit, since 8 * 768 = 6144 is not above it.
        L45:
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        c.V0 = c.V0 + 768u;
        p.WriteU16((c.V1) + 32u, ((ushort)c.V0));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        p.WriteU16((c.V1) + 34u, ((ushort)c.V0));
        c.V0 = p.ReadU32((c.S0) + 0u);
        c.V0 = (uint)(short)p.ReadU16((c.V0) + 32u);
        c.V0 = (uint)((int)c.V0 < 6145 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 412u;
            goto L49;
        }
        c.V0 = 412u;
        c.S1 = c.S1 + 1u;
        c.V1 = p.ReadU32((c.S0) + 0u);
        p.WriteU16((c.S0) + 14u, ((ushort)c.V0));
        c.V0 = 40u;
        p.WriteU8((c.V1) + 42u, ((byte)c.V0));
        goto L49;
        // L46 adds 384 per call with a limit of 8192. Past it, S1 advances, halfword 14 becomes
        // 414, several bytes between offsets 12 and 49 are rewritten, value 1024 is set in
        // halfword 50, and byte 42 of the second record becomes 64.
        L46:
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        c.V0 = c.V0 + 384u;
        p.WriteU16((c.V1) + 32u, ((ushort)c.V0));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        p.WriteU16((c.V1) + 34u, ((ushort)c.V0));
        c.V0 = p.ReadU32((c.S0) + 0u);
        c.V0 = (uint)(short)p.ReadU16((c.V0) + 32u);
        c.V0 = (uint)((int)c.V0 < 8193 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 414u;
            goto L49;
        }
        c.V0 = 414u;
        c.S1 = c.S1 + 1u;
        p.WriteU16((c.S0) + 14u, ((ushort)c.V0));
        c.V0 = 127u;
        p.WriteU8((c.S0) + 48u, ((byte)c.V0));
        p.WriteU8((c.S0) + 24u, ((byte)c.V0));
        c.V0 = 192u;
        p.WriteU8((c.S0) + 25u, ((byte)c.V0));
        p.WriteU8((c.S0) + 13u, ((byte)c.V0));
        c.V0 = 255u;
        p.WriteU8((c.S0) + 49u, ((byte)c.V0));
        p.WriteU8((c.S0) + 37u, ((byte)c.V0));
        c.V0 = p.ReadU16((c.S0) + 50u);
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.A0 = 64u;
        p.WriteU8((c.S0) + 36u, ((byte)c.A0));
        p.WriteU8((c.S0) + 12u, ((byte)c.A0));
        c.V0 = c.V0 | 1024u;
        p.WriteU16((c.S0) + 50u, ((ushort)c.V0));
        p.WriteU8((c.V1) + 42u, ((byte)c.A0));
        goto L49;
        // L47 adds 64 and advances S1 once the value passes 10240. It then falls into L48, so each
        // L47 call raises halfword 32 by 128 in all.
        L47:
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        c.V0 = c.V0 + 64u;
        p.WriteU16((c.V1) + 32u, ((ushort)c.V0));
        c.V0 = p.ReadU32((c.S0) + 0u);
        c.V0 = (uint)(short)p.ReadU16((c.V0) + 32u);
        c.V0 = (uint)((int)c.V0 < 10241 ? 1 : 0);
        if (c.V0 == 0) {
            c.S1 = c.S1 + 1u;
        }
        // L48 adds 64, copies the result to halfword 34, and lowers byte 42 by one, by adding 255
        // and keeping 8 bits, so 64 becomes 63. When byte 42 reaches 0, S1 advances.
        L48:
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        c.V0 = c.V0 + 64u;
        p.WriteU16((c.V1) + 32u, ((ushort)c.V0));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU16((c.V1) + 32u);
        p.WriteU16((c.V1) + 34u, ((ushort)c.V0));
        c.V1 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU8((c.V1) + 42u);
        c.V0 = c.V0 + 255u;
        p.WriteU8((c.V1) + 42u, ((byte)c.V0));
        c.V0 = p.ReadU32((c.S0) + 0u);
        c.V0 = p.ReadU8((c.V0) + 42u);
        if (c.V0 == 0) {
            c.S1 = c.S1 + 1u;
        }
        // Every L44-L48 path ends here. UnkPrimHelper_no1 runs on S0, the low byte of S1 is left
        // in V0, and RA, S1 and S0 are reloaded from SP+24, +20 and +16 before 32 bytes are
        // released.
        L49:
        c.A0 = (c.S0);
        c.RA = 0x801CF834u;
        UnkPrimHelper_no1(c, m);
        c.V0 = c.S1 & 255u;
        c.RA = p.ReadU32((c.SP) + 24u);
        c.S1 = p.ReadU32((c.SP) + 20u);
        c.S0 = p.ReadU32((c.SP) + 16u);
        c.SP = c.SP + 32u;
    }
}
