/*
 * Overlay routines that run on an emulated CPU context and memory, reading and writing words at
 * fixed addresses and leaving results in V0 or in memory; the two larger ones save their registers
 * on the emulated stack and restore them in a shared epilogue. ProcessEvent_tt_004 compares a
 * cached three-word key with three global words. When they differ, it rebuilds a linked list of
 * matching 48-byte records from an overlay table; when they match, it walks the list built
 * earlier. In both cases CreateEventEntity_tt_004 is called for records whose counter has run out,
 * and it fills the first free slot of three 188-byte entries from the owner passed in A0. The
 * other three routines are flag and range tests that leave 0, 1 or 2 in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
using System.Runtime.CompilerServices;

namespace Recompiled {
    /// <summary>
    /// Auto-generated recompilation output. Wire as a ZalriVel.Runtime dispatch callback.
    /// </summary>
    public static partial class SoTN_tt_004 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessEvent_tt_004(CpuContext c, IMemory m) {
            // The memory is cast to PSMemory, so any other IMemory implementation throws
            // InvalidCastException here.
            PSMemory a = (PSMemory)m;
            c.SP = (c.SP - 48u);
            a.WriteU32(c.SP+40u, c.S6);
            // S6 keeps the caller's A0 for the whole call so it can be passed to
            // CreateEventEntity_tt_004 as the owner on every spawn.
            c.S6 = c.A0;
            a.WriteU32(c.SP+44u, c.RA);
            a.WriteU32(c.SP+36u, c.S5);
            a.WriteU32(c.SP+32u, c.S4);
            a.WriteU32(c.SP+28u, c.S3);
            a.WriteU32(c.SP+24u, c.S2);
            a.WriteU32(c.SP+20u, c.S1);
            // A nonzero A1 only clears the three cached key words and returns without touching the
            // list. S0 is saved on both branches because both reach the epilogue that restores it.
            if (c.A1 == 0u) {
                a.WriteU32(c.SP+16u, c.S0);
            } else {
            a.WriteU32(c.SP+16u, c.S0);
            c.At = 2148990976u;
            a.WriteU32(c.At+9004u,0u);
            c.At = 2148990976u;
            a.WriteU32(c.At+9000u,0u);
            c.At = 2148990976u;
            a.WriteU32(c.At+8996u,0u);
            goto L_us_80177FA0;
            }
            // S5 and S4 are sign-extended halfwords, and each record's words at +20 and +24 are
            // compared with them.
            c.S5 = 2147942400u;
            c.S5 = (uint)(short)(a.ReadU16(c.S5+12430u));
            c.V1 = 2148990976u;
            c.V1 = a.ReadU32(c.V1+8996u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0-13372u);
            c.S4 = 2147942400u;
            c.S4 = (uint)(short)(a.ReadU16(c.S4+12434u));
            // The cached words at Base+8996, +9000 and +9004 are compared one by one with the
            // three global words; only when all three match does control go to the list walk at
            // IM_us_80177C30.
            if (c.V1 == c.V0) {
            c.V1 = 2148990976u;
            c.V1 = a.ReadU32(c.V1+9000u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+12464u);
            if (c.V1 == c.V0) {
            c.V1 = 2148990976u;
            c.V1 = a.ReadU32(c.V1+9004u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+12468u);
            if (c.V1 == c.V0) {
            goto IM_us_80177C30;
            }
            }
            }
            // Rebuild path: the global key is copied into the cache, and S1 starts at the list
            // head word at Base+8992. From then on, S1 always holds the node whose word +0
            // receives the next link.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1+12464u);
            c.S1 = 2148990976u;
            c.S1 = a.ReadU32(c.S1+8992u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0-13372u);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0+12468u);
            c.At = 2148990976u;
            a.WriteU32(c.At+9000u,c.V1);
            c.V1 = 2148990976u;
            c.V1 = a.ReadU32(c.V1+6688u);
            c.At = 2148990976u;
            a.WriteU32(c.At+8996u,c.V0);
            c.V0 = 4294967295u;
            c.At = 2148990976u;
            a.WriteU32(c.At+9004u,c.A0);
            // The first record sits at Base+6676, which is 6628 plus one 48-byte stride, and a
            // word of -1 at a record's +12 marks the end. An empty table therefore skips the loop
            // and only terminates the list.
            if (c.V1 == c.V0) {
            c.S3 = 4294967295u;
            } else {
            c.S3 = 4294967295u;
            // S2 is the byte offset of the current record from Base+6628; it starts at 48 and
            // grows by 48 each pass.
            c.S2 = 48u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = 2148990976u;
                c.V0 = (c.V0+6628u);
                c.S0 = (c.S2+c.V0);
                c.V1 = a.ReadU32(c.S0+8u);
                // A record whose +8 is -1 matches any cached first key word; any other value must
                // equal it.
                if (c.V1 != c.S3) {
                c.V0 = 2148990976u;
                c.V0 = a.ReadU32(c.V0+8996u);
                if (c.V1 != c.V0) {
                goto IM_us_80177B5C;
                }
                }
                c.V0 = a.ReadU32(c.S0+12u);
                // The sign of field +12 picks the required state of bit 32 in the flag word at
                // 2148073472+29856. A negative value needs the bit set and a nonnegative one needs
                // it clear; otherwise the record is skipped.
                if (((int)(c.V0)) < 0) {
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0+29856u);
                c.V0 = (c.V0 & 32u);
                if (c.V0 != 0u) {
                goto IM_us_80177A28;
                }
                goto IM_us_80177B5C;
                }
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0+29856u);
                c.V0 = (c.V0 & 32u);
                if (c.V0 != 0u) {
                goto IM_us_80177B5C;
                }
                IM_us_80177A28:
                c.V0 = a.ReadU32(c.S0+12u);
                c.V1 = 2148990976u;
                c.V1 = a.ReadU32(c.V1+9000u);
                // The magnitude of +12 is compared with the cached second key word, so -5 and 5
                // both match a key of 5. Field +16 must then equal the third key word.
                if (((int)(c.V0)) < 0) {
                c.V0 = (0u-c.V0);
                }
                if (c.V0 == c.V1) {
                c.V1 = a.ReadU32(c.S0+16u);
                c.V0 = 2148990976u;
                c.V0 = a.ReadU32(c.V0+9004u);
                if (c.V1 == c.V0) {
                c.V0 = a.ReadU32(c.S0+20u);
                if (c.V0 == c.S5) {
                c.V0 = a.ReadU32(c.S0+24u);
                if (c.V0 == c.S4) {
                c.V1 = a.ReadU32(c.S0+28u);
                // A +28 of -1 means no gate. A negative value first tests a byte indexed by its
                // low 16 bits, and a nonzero byte skips the spawn. If bit 1073741824 is also set,
                // bit 0 of a byte in a second table is tested the same way.
                if (c.V1 != c.S3) {
                if (((int)(c.V1)) >= 0) {
                c.V0 = 1073741824u;
                } else {
                c.V0 = 1073741824u;
                c.V0 = (c.V1 & 65535u);
                c.At = 2147745792u;
                c.At = (c.At+c.V0);
                c.V0 = a.ReadU8(c.At-16916u);
                if (c.V0 != 0u) {
                c.V0 = 1073741824u;
                goto IM_us_80177B04;
                }
                c.V0 = 1073741824u;
                }
                c.V0 = (c.V1 & c.V0);
                if (c.V0 == 0u) {
                c.V0 = (c.V1 & 65535u);
                } else {
                c.V0 = (c.V1 & 65535u);
                c.At = 2148073472u;
                c.At = (c.At+c.V0);
                c.V0 = a.ReadU8(c.At+31076u);
                c.V0 = (c.V0 & 1u);
                if (c.V0 != 0u) {
                goto IM_us_80177B04;
                }
                }
                }
                // A +32 of zero means the record spawns now: the counter at +4 is cleared and
                // CreateEventEntity_tt_004 gets the owner plus fields +36 and +40. A nonzero +44
                // after the call keeps the record out of the list.
                c.V0 = a.ReadU32(c.S0+32u);
                if (c.V0 != 0u) {
                a.WriteU32(c.S0+4u,0u);
                } else {
                a.WriteU32(c.S0+4u,0u);
                c.A1 = a.ReadU32(c.S0+36u);
                c.A2 = a.ReadU32(c.S0+40u);
                c.A0 = c.S6;
                c.RA = 2149023280u;
                CreateEventEntity_tt_004(c, m);
                c.V0 = a.ReadU32(c.S0+44u);
                if (c.V0 != 0u) {
                goto IM_us_80177B5C;
                }
                }
                }
                }
                // The record is appended here. When +32 is nonzero, the counter at +4 is set to
                // +32 minus one. For example, a +32 of 3 leaves 2, which the walk counts down to 1
                // and then 0 before spawning on the third later call.
                IM_us_80177B04:
                c.V0 = a.ReadU32(c.S0+32u);
                if (c.V0 == 0u) {
                goto IM_us_80177B24;
                }
                c.V0 = a.ReadU32(c.S0+32u);
                c.V0 = (c.V0-1u);
                a.WriteU32(c.S0+4u,c.V0);
                IM_us_80177B24:
                a.WriteU32(c.S1+0u,c.S0);
                c.S1 = c.S0;
                }
                }
                IM_us_80177B5C:
                c.S2 = (c.S2+48u);
                c.At = 2148990976u;
                c.At = (c.At+c.S2);
                // The loop test reads +12 of the next record, and -1 ends the table.
                c.V0 = a.ReadU32(c.At+6640u);
            }        while (c.V0 != c.S3);
            }
            // The last linked node, or the head word itself if nothing matched, gets a zero link
            // so the walk stops there.
            a.WriteU32(c.S1+0u,0u);
            goto L_us_80177FA0;
            IM_us_80177C30:
            c.S1 = 2148990976u;
            c.S1 = a.ReadU32(c.S1+8992u);
            // S1 is the address of the link being followed, not the node itself, so a node can be
            // unlinked by rewriting S1+0 without advancing.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S1+0u);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = a.ReadU32(c.S1+0u);
                c.V0 = a.ReadU32(c.V1+20u);
                // Nodes whose +20 or +24 no longer match S5 and S4 stay linked but are passed
                // over; the +28 gate works as in the rebuild.
                if (c.V0 == c.S5) {
                c.V0 = a.ReadU32(c.V1+24u);
                if (c.V0 != c.S4) {
                c.V0 = 4294967295u;
                } else {
                c.V0 = 4294967295u;
                c.V1 = a.ReadU32(c.V1+28u);
                if (c.V1 != c.V0) {
                if (((int)(c.V1)) >= 0) {
                c.V0 = 1073741824u;
                } else {
                c.V0 = 1073741824u;
                c.V0 = (c.V1 & 65535u);
                c.At = 2147745792u;
                c.At = (c.At+c.V0);
                c.V0 = a.ReadU8(c.At-16916u);
                if (c.V0 != 0u) {
                c.V0 = 1073741824u;
                goto IM_us_80177C2C;
                }
                c.V0 = 1073741824u;
                }
                c.V0 = (c.V1 & c.V0);
                if (c.V0 == 0u) {
                c.V0 = (c.V1 & 65535u);
                } else {
                c.V0 = (c.V1 & 65535u);
                c.At = 2148073472u;
                c.At = (c.At+c.V0);
                c.V0 = a.ReadU8(c.At+31076u);
                c.V0 = (c.V0 & 1u);
                if (c.V0 != 0u) {
                goto IM_us_80177C2C;
                }
                }
                }
                c.V1 = a.ReadU32(c.S1+0u);
                c.V0 = a.ReadU32(c.V1+4u);
                // A nonzero counter is decremented. At zero the record spawns and its counter is
                // reloaded from +32 itself, so a +32 of 3 spawns on every fourth call. If +44 is
                // nonzero after the spawn, the node is unlinked and the same link is tested again.
                if (c.V0 != 0u) {
                c.V0 = (c.V0-1u);
                } else {
                c.V0 = (c.V0-1u);
                c.A1 = a.ReadU32(c.V1+36u);
                c.A2 = a.ReadU32(c.V1+40u);
                c.A0 = c.S6;
                c.RA = 2149023572u;
                CreateEventEntity_tt_004(c, m);
                c.V1 = a.ReadU32(c.S1+0u);
                c.V0 = a.ReadU32(c.V1+44u);
                if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.V1+0u);
                a.WriteU32(c.S1+0u,c.V0);
                continue;
                }
                c.V0 = a.ReadU32(c.V1+32u);
                }
                a.WriteU32(c.V1+4u,c.V0);
                }
                }
                IM_us_80177C2C:
                c.S1 = a.ReadU32(c.S1+0u);
            }
            // Shared epilogue that restores every saved register and releases the 48-byte frame;
            // both early exits rely on it.
            L_us_80177FA0:
            c.RA = a.ReadU32(c.SP+44u);
            c.S6 = a.ReadU32(c.SP+40u);
            c.S5 = a.ReadU32(c.SP+36u);
            c.S4 = a.ReadU32(c.SP+32u);
            c.S3 = a.ReadU32(c.SP+28u);
            c.S2 = a.ReadU32(c.SP+24u);
            c.S1 = a.ReadU32(c.SP+20u);
            c.S0 = a.ReadU32(c.SP+16u);
            c.SP = (c.SP+48u);
        }

        /// <summary>
        /// Looks for a free slot among three 188-byte entries starting at 2147942400+14212, where a
        /// zero halfword at +38 means free. If all three are busy, it returns without creating
        /// anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEventEntity_tt_004(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (c.SP - 40u);
            a.WriteU32(c.SP+20u, c.S1);
            // The arguments move into S1, S2 and S3 because A0 is reused as the slot counter and
            // DestroyEntity_tt_004 runs before they are used.
            c.S1 = c.A0;
            a.WriteU32(c.SP+24u, c.S2);
            c.S2 = c.A1;
            a.WriteU32(c.SP+28u, c.S3);
            c.S3 = c.A2;
            c.A0 = 0u;
            a.WriteU32(c.SP+16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = (c.S0+14212u);
            a.WriteU32(c.SP+32u, c.RA);
            IM_us_80177DAC_Poll:
            Interrupts.Poll(c, m);
            c.V1 = c.S0;
            c.V0 = a.ReadU16(c.V1+38u);
            // The counter is bumped on both branches and the scan stops when it reaches 3. For
            // example, with slots 0 and 1 busy, the new entry lands at offset 376.
            if (c.V0 == 0u) {
            c.A0 = (c.A0+1u);
            goto IM_us_80177DE0;
            }
            c.A0 = (c.A0+1u);
            c.V0 = (((int)(c.A0)) < 3 ? 1u : 0u);
            if (c.V0 == 0u) {
            goto L_us_80177DFC;
            }
            c.S0 = (c.V1+188u);
            goto IM_us_80177DAC_Poll;
            L_us_80177DFC:
            c.S0 = (c.V1+188u);
            goto L_us_80177E14;
            IM_us_80177DE0:
            c.A0 = c.S0;
            c.RA = 2149023772u;
            DestroyEntity_tt_004(c, m);
            // +38 gets the low 16 bits of A1; if that value is nonzero, the slot counts as taken
            // in later scans.
            a.WriteU16(c.S0+38u, (ushort)c.S2);
            c.V0 = a.ReadU16(c.S1+36u);
            a.WriteU16(c.S0+36u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S1+20u);
            c.V0 = 67108864u;
            a.WriteU32(c.S0+52u,c.V0);
            a.WriteU16(c.S0+20u, (ushort)c.V1);
            c.V0 = a.ReadU32(c.S1+0u);
            a.WriteU32(c.S0+0u,c.V0);
            c.V0 = a.ReadU32(c.S1+4u);
            // +140 stores the owner pointer and +48 the low 16 bits of A2, while words +0 and +4
            // and halfwords +20 and +36 are copied from the owner.
            a.WriteU32(c.S0+140u,c.S1);
            a.WriteU16(c.S0+48u, (ushort)c.S3);
            a.WriteU32(c.S0+4u,c.V0);
            L_us_80177E14:
            c.RA = a.ReadU32(c.SP+32u);
            c.S3 = a.ReadU32(c.SP+28u);
            c.S2 = a.ReadU32(c.SP+24u);
            c.S1 = a.ReadU32(c.SP+20u);
            c.S0 = a.ReadU32(c.SP+16u);
            c.SP = (c.SP+40u);
        }

        /// <summary>
        /// Returns 1 when a signed word at 2147942400+13284 or +13280 is nonzero and the matching
        /// bit of the flag word at +12064 is clear. The bits are 1 and 2 for a negative or positive
        /// first word, and 8 and 4 for a negative or positive second word. For example, a first
        /// word of -3 with flag word 2 returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsMovementAllowed_tt_004(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+13284u);
            if (((int)(c.V0)) >= 0) {
            goto L_us_80177F10;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+12064u);
            c.V0 = (c.V0 & 1u);
            if (c.V0 == 0u) {
            c.V0 = 1u;
            goto L_us_80177FF4;
            }
            c.V0 = 1u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+13284u);
            L_us_80177F10:
            if (((int)(c.V0)) <= 0) {
            goto L_us_80177F4C;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+12064u);
            c.V0 = (c.V0 & 2u);
            if (c.V0 == 0u) {
            c.V0 = 1u;
            goto L_us_80177FF4;
            }
            c.V0 = 1u;
            L_us_80177F4C:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+13280u);
            if (((int)(c.V0)) >= 0) {
            goto L_us_80177F78;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+12064u);
            c.V0 = (c.V0 & 8u);
            if (c.V0 == 0u) {
            c.V0 = 1u;
            goto L_us_80177FF4;
            }
            c.V0 = 1u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+13280u);
            L_us_80177F78:
            if (((int)(c.V0)) <= 0) {
            goto L_us_80177F94;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0+12064u);
            c.V0 = (c.V0 & 4u);
            if (c.V0 == 0u) {
            c.V0 = 1u;
            goto L_us_80177FF4;
            }
            c.V0 = 1u;
            L_us_80177F94:
            if (c.A0 == 0u) {
            c.V0 = 0u;
            goto L_us_80177FF4;
            }
            c.V0 = 0u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1+12144u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0+13316u);
            // A mismatch in the pairs at +12144/+13316 or +12146/+13318 gives 1, and so does an
            // equal, nonzero first pair.
            if (c.V1 == c.V0) {
            if (c.V1 != 0u) {
            c.V0 = 1u;
            goto L_us_80177FF4;
            }
            c.V0 = 1u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1+12146u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0+13318u);
            if (c.V1 == c.V0) {
            goto L_us_80177FC8;
            }
            }
            c.V0 = 1u;
            goto L_us_80177FF4;
            L_us_80177FC8:
            if (c.V1 == 0u) {
            c.V0 = 0u;
            goto L_us_80177FF4;
            }
            c.V0 = 0u;
            c.V0 = (c.V1 ^ 4u);
            c.V0 = (0u < c.V0 ? 1u : 0u);
            L_us_80177FF4: ;
        }

        /// <summary>
        /// Scans 128 entries of 188 bytes starting from A0 = 2147942400+25366 and returns 1 for the
        /// first one that passes every test, or 0 if none does. Relative to A0, the halfwords at
        /// -24 and -2 must be nonzero, bit 2097152 of the word at -10 must be clear, and the signed
        /// halfword at 0 must be below 28672.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckAllEntitiesValid_tt_004(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A1 = 0u;
            c.A2 = 2097152u;
            c.A0 = 2147942400u;
            c.A0 = (c.A0+25366u);
            IM_us_80177F78_Poll:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.A0-24u);
            if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.A0-2u);
            if (c.V0 != 0u) {
            c.V0 = a.ReadU32(c.A0-10u);
            c.V0 = (c.V0 & c.A2);
            if (c.V0 == 0u) {
            c.V1 = (uint)(short)(a.ReadU16(c.A0-60u));
            // The signed halfword at -60 must satisfy not below -16 and below 273, so -16 and 272
            // pass while 273 fails. The one at -56 must lie between 0 and 240.
            c.V0 = (((int)(c.V1)) < (-16) ? 1u : 0u);
            if (c.V0 != 0u) {
            goto IM_us_80177FE8;
            }
            c.V0 = (((int)(c.V1)) < 273 ? 1u : 0u);
            if (c.V0 == 0u) {
            goto IM_us_80177FE8;
            }
            c.V1 = (uint)(short)(a.ReadU16(c.A0-56u));
            c.V0 = (((int)(c.V1)) < 241 ? 1u : 0u);
            if (c.V0 == 0u) {
            goto IM_us_80177FE8;
            }
            if (((int)(c.V1)) < 0) {
            goto IM_us_80177FE8;
            }
            c.V0 = (uint)(short)(a.ReadU16(c.A0-0u));
            c.V0 = (((int)(c.V0)) < 28672 ? 1u : 0u);
            if (c.V0 == 0u) {
            goto IM_us_80177FE8;
            }
            c.V0 = 1u;
            goto L_us_80177FF4;
            }
            }
            }
            IM_us_80177FE8:
            c.A1 = (c.A1+1u);
            c.V0 = (((int)(c.A1)) < 128 ? 1u : 0u);
            if (c.V0 == 0u) {
            goto L_us_80177FF0;
            }
            c.A0 = (c.A0+188u);
            goto IM_us_80177F78_Poll;
            L_us_80177FF0:
            c.A0 = (c.A0+188u);
            c.V0 = 0u;
            L_us_80177FF4: ;
        }

        /// <summary>
        /// Returns 0, 1 or 2 from the flag word at 2148073472+29856 and a halfword H at
        /// 2147745792-14584. The unsigned test of the word minus 32 against 21 accepts 32 through
        /// 52, and below 32 the subtraction wraps and fails. In range, an H of 34 gives 1, 32 gives
        /// 0 and anything else 2. Out of range, 34 gives 0, 32 gives 1 and anything else 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ServantUnk0_tt_004(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0+29856u);
            c.V0 = (c.V0-32u);
            c.V0 = (c.V0 < 21u ? 1u : 0u);
            if (c.V0 == 0u) {
            c.V0 = 34u;
            goto IM_us_80177FC4;
            }
            c.V0 = 34u;
            c.V1 = 2147745792u;
            c.V1 = a.ReadU16(c.V1-14584u);
            if (c.V1 != c.V0) {
            c.V0 = (c.V1 ^ 32u);
            goto L_us_80177FFC;
            }
            c.V0 = (c.V1 ^ 32u);
            c.V0 = 1u;
            goto L_us_80178004;
            L_us_80177FFC:
            c.V0 = (0u < c.V0 ? 1u : 0u);
            c.V0 = (c.V0 << 1);
            goto L_us_80178004;
            IM_us_80177FC4:
            c.A0 = 2147745792u;
            c.A0 = a.ReadU16(c.A0-14584u);
            if (c.A0 != c.V0) {
            c.V1 = 32u;
            goto IM_us_80177FE4;
            }
            c.V1 = 32u;
            c.V0 = 0u;
            goto L_us_80178004;
            IM_us_80177FE4:
            if (c.A0 == c.V1) {
            c.V0 = 1u;
            goto L_us_80178004;
            }
            c.V0 = 1u;
            c.V0 = 2u;
            L_us_80178004: ;
        }
    }
}
