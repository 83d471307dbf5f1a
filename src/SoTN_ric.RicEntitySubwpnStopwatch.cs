/*
 * Runs one frame of a stopwatch-like entity. A step halfword at +44 picks one of eight inlined
 * handlers through an address table. The handlers set up a chain of three 52-byte records (index
 * kept at +100), run the timers at +124 and +126, raise and lower the word at +132, spawn helper
 * entities and finally destroy the entity. Shared drawing code then steers the entity toward a
 * leader, updates the mirroring flag at +20, and writes four x/y points per record as a spinning,
 * bouncing or step-sized rectangle. A global slot table links successive copies through +148 and
 * +152. A global flag word is set by copies 0 and 1 and cleared on teardown.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_ric {
    /// <summary>
    /// The entity address arrives in A0 and is copied into S3 for the whole frame. S3 is among the
    /// registers spilled into the 72-byte frame below, so it keeps its value across every call.
    /// Each path that reaches L30 restores RA and S0 to S6 from that frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnStopwatch(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // A nonzero value in this global word forces the entity onward. The neighbouring global
        // word at +29692 is cleared, and a step of 1, 2 or 3 is raised to 4. Step 0 is left
        // unchanged.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 29696u);
        // Reserves 72 bytes of emulated stack. The stores below spill RA and S0 to S6, so the
        // calls further down may reuse those registers.
        c.SP = c.SP - 72u;
        mem.WriteU32(c.SP + 52u, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.S6);
        mem.WriteU32(c.SP + 60u, c.S5);
        mem.WriteU32(c.SP + 56u, c.S4);
        mem.WriteU32(c.SP + 48u, c.S2);
        mem.WriteU32(c.SP + 44u, c.S1);
        // Both branches store S0 to the same slot, so the frame is complete whichever way the
        // global check goes.
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 40u, c.S0);
        } else {
            mem.WriteU32(c.SP + 40u, c.S0);
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29692u, 0u);
            // Example: step 2 becomes 4 and step 6 stays 6. Step 0 skips the write because the
            // zero test comes first.
            c.V0 = mem.ReadU16(c.S3 + 44u);
            if (c.V0 == 0u) {
                c.V0 = (c.V0 < 4u) ? 1u : 0u;
            } else {
                c.V0 = (c.V0 < 4u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 4u;
                    mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                }
            }
        }
        // Steps 0 to 7 index a table of 4-byte handler addresses (step × 4 added to a fixed base).
        // A step of 8 or more runs no handler and falls through to the drawing code at L14.
        c.V1 = mem.ReadU16(c.S3 + 44u);
        c.V0 = (c.V1 < 8u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 27696u);
            var temp_v0 = c.V0;
            // The loaded address is matched against eight known entry points by a two-level
            // comparison on its value. Each match jumps to the inlined handler with the same code
            // below.
            if (temp_v0 <= 2148998324u) {
                if (temp_v0 <= 2148998168u) {
                    if (temp_v0 == 2148997672u) goto L0;
                    if (temp_v0 == 2148998168u) goto L3;
                } else {
                    if (temp_v0 == 2148998260u) goto L4;
                    if (temp_v0 == 2148998324u) goto L5;
                }
            } else if (temp_v0 <= 2148998960u) {
                if (temp_v0 == 2148998752u) goto L7;
                if (temp_v0 == 2148998960u) goto L8;
            } else {
                if (temp_v0 == 2148999140u) goto L9;
                if (temp_v0 == 2148999212u) goto L11;
            }
            // Any other table entry is invoked through the dispatcher. The method then returns
            // straight away, skipping every handler and the drawing code.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // Setup handler. It calls the routine whose address sits in a fixed global slot, passing
        // A0 = 4 and A1 = 3, and keeps the low 16 bits of the result as a signed record index.
        L0:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2148997696u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Sign-extending from 16 bits turns a returned 65535 into -1. That -1 is still stored
            // at +100, and the entity is destroyed through L13 without any record being touched.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S3 + 100u, c.V0);
                goto L13;
            }
            mem.WriteU32(c.S3 + 100u, c.V0);
            c.V1 = mem.ReadU32(c.S3 + 100u);
            // The word at +52 gets this fixed value. The release handler at L7 later clears one
            // bit of it.
            c.V0 = 209846272u;
            mem.WriteU32(c.S3 + 52u, c.V0);
            // Record offset = index × 52, built as ((idx×2 + idx)×4 + idx)×4 = 13×idx×4. Example:
            // index 3 gives offset 156 past the array base formed next.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            // S2 now points at the first record of the chain. Setup fills its halfwords +14 and
            // +26 and the byte pairs at 12/13, 24/25, 36/37 and 48/49.
            c.S2 = c.V0 + c.V1;
            c.V0 = 30u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            c.V0 = 383u;
            mem.WriteU16(c.S2 + 14u, (ushort)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            mem.WriteU8(c.S2 + 13u, (byte)c.V0);
            c.V0 = 216u;
            mem.WriteU8(c.S2 + 49u, (byte)c.V0);
            mem.WriteU8(c.S2 + 37u, (byte)c.V0);
            // The byte values depend on +20. Nonzero puts 152 at +36/+12 and 168 at +48/+24; zero
            // swaps them. L19 to L21 reapply the same mapping on every drawn frame, so the first
            // record stays mirrored with the flag.
            c.V0 = mem.ReadU16(c.S3 + 20u);
            if (c.V0 == 0u) {
                c.V0 = 152u;
            } else {
                c.V0 = 152u;
                mem.WriteU8(c.S2 + 36u, (byte)c.V0);
                mem.WriteU8(c.S2 + 12u, (byte)c.V0);
                c.V0 = 168u;
                goto L1;
            }
            c.V0 = 168u;
            mem.WriteU8(c.S2 + 36u, (byte)c.V0);
            mem.WriteU8(c.S2 + 12u, (byte)c.V0);
            c.V0 = 152u;
        L1:
            mem.WriteU8(c.S2 + 48u, (byte)c.V0);
            mem.WriteU8(c.S2 + 24u, (byte)c.V0);
            // A halfword read from a fixed global location sets +38 on every record: first record
            // gets it plus 1, second and third get it plus 3. All three records get 266 in +50.
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 13308u;
            c.V1 = 266u;
            c.V0 = mem.ReadU16(c.A0 + 0);
            c.A2 = 26u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
            // The first word of a record is taken as the address of the next record. Setup
            // therefore walks two links and expects the chain to hold three records.
            c.S2 = mem.ReadU32(c.S2 + 0);
            c.A1 = 390u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.A2);
            mem.WriteU16(c.S2 + 14u, (ushort)c.A1);
            c.V0 = mem.ReadU16(c.A0 + 0);
            mem.WriteU16(c.S2 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 3u;
            mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.S2 = mem.ReadU32(c.S2 + 0);
            mem.WriteU16(c.S2 + 26u, (ushort)c.A2);
            mem.WriteU16(c.S2 + 14u, (ushort)c.A1);
            c.V0 = mem.ReadU16(c.A0 + 0);
            mem.WriteU16(c.S2 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 3u;
            mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
            // The high byte of +48 is used as a copy number n. When n is nonzero, the entity
            // spawns a helper with argument 66 and registers itself in the global slot table. When
            // n is zero, it spawns with argument 64 and stores n = 0 in +148.
            c.V0 = mem.ReadU16(c.S3 + 48u);
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0u) {
                c.A1 = 66u;
            } else {
                c.A1 = 66u;
                c.A0 = c.S3;
                c.A2 = 0u;
                c.RA = 2148997984u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S3 + 48u);
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S3 + 148u, (ushort)c.V0);
                // Slot 0 of the table at this base receives n. Slot n receives this entity's
                // address when n is below 4. Example: n = 2 writes 2 into slot 0 and the entity
                // address into slot 2.
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148u);
                c.At = 2148990976u;
                mem.WriteU32(c.At + 22736u, c.V0);
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2148990976u;
                    c.At = c.At + c.V0;
                    mem.WriteU32(c.At + 22736u, c.S3);
                }
                // For n of 2 or more, the address in slot n-1 (at 22732 + 4n) is copied to +152.
                // The drawing code steers this copy toward that entity. Copies 0 and 1 leave +152
                // untouched.
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148u);
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 << 2;
                    goto L2;
                }
                c.V0 = c.V1 << 2;
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 22732u);
                mem.WriteU32(c.S3 + 152u, c.V0);
                goto L2;
            }
            // With copy number zero, the spawn argument is 64 and +148 is cleared. Every later
            // test of +148 then treats this entity as copy 0.
            c.A0 = c.S3;
            c.A1 = 64u;
            c.A2 = 0u;
            c.RA = 2148998092u;
            RicCreateEntFactoryFromEntity(c, m);
            mem.WriteU16(c.S3 + 148u, (ushort)0);
        // Common tail of setup: sets +176 to 6, runs RicSetSubweaponParams on the entity, then
        // calls the routine in the second global slot with 1709 in A0.
        L2:
            c.A0 = c.S3;
            c.V0 = 6u;
            mem.WriteU16(c.S3 + 176u, (ushort)c.V0);
            c.RA = 2148998112u;
            RicSetSubweaponParams(c, m);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1709u;
            c.RA = 2148998132u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Copies 0 and 1 set the global flag word to 1; the entry check and the teardown at
            // L11 clear it. Both paths then advance the step at L10.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 148u);
            c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L10;
            }
            c.V0 = 1u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29692u, c.V0);
            goto L10;
        // Rising handler. Each frame it clears bit 3 of the first record's +50 and adds 98304 to
        // the word at +132. Once the sum exceeds 1703935 (1638400 | 65535), the step advances.
        // Example: from 0, 17 frames give 1671168 and the 18th gives 1769472, which advances.
        L3:
            c.A0 = 65536u;
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.A0 = c.A0 | 32768u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S2 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S2 + 50u);
            c.V1 = 1638400u;
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S3 + 132u);
            c.V1 = c.V1 | 65535u;
            c.V0 = c.V0 + c.A0;
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V1 == 0u) {
                mem.WriteU32(c.S3 + 132u, c.V0);
                goto L14;
            }
            mem.WriteU32(c.S3 + 132u, c.V0);
            goto L10;
        // Falling handler. Each frame it takes 65536 off +132 while the result stays above
        // 1048576. Once the result is at or below that, +124 becomes 5, the second global routine
        // is called with 1697, and the step advances.
        L4:
            c.V0 = mem.ReadU32(c.S3 + 132u);
            c.V1 = 4294901760u;
            c.V0 = c.V0 + c.V1;
            c.V1 = 1048576u;
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V1 != 0u) {
                mem.WriteU32(c.S3 + 132u, c.V0);
                goto L14;
            }
            mem.WriteU32(c.S3 + 132u, c.V0);
            c.V0 = 5u;
            mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1697u;
            c.RA = 2148998316u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L10;
        // Countdown handler. +126 counts frames; when it reaches 81, the second global routine is
        // called with 1697, +126 restarts at 0, +144 is set for the bounce code, and +124 drops by
        // one. Once +124 goes negative the step advances.
        L5:
            c.V0 = mem.ReadU16(c.S3 + 126u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 126u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 81) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1697u;
                c.RA = 2148998380u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 124u);
                c.V1 = 1u;
                mem.WriteU16(c.S3 + 126u, (ushort)0);
                mem.WriteU16(c.S3 + 144u, (ushort)c.V1);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) goto L10;
            }
            // Only +124 values below 5 redraw the second record's byte pairs. Because L4 leaves
            // +124 at 5, the first redraw happens after the first 81-frame period, when it becomes
            // 4.
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            c.V0 = ((int)c.A0 < 5) ? 1u : 0u;
            if (c.V0 == 0u) goto L14;
            // This reads the link word at the start of the first record, so S2 is the second
            // record of the chain.
            c.V0 = mem.ReadU32(c.S3 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = ((int)c.A0 < 10) ? 1u : 0u;
            c.At = 2148007936u;
            c.At = c.At + c.V1;
            c.S2 = mem.ReadU32(c.At + 28652u);
            if (c.V0 != 0u) {
                c.V1 = 1717960704u;
            } else {
                c.V1 = 1717960704u;
                c.A0 = mem.ReadU16(c.S3 + 124u);
                c.V1 = c.V1 | 26215u;
                c.A0 = c.A0 << 16;
                c.V0 = (uint)((int)c.A0 >> 16);
                long stepDiv = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)stepDiv;
                c.HI = (uint)(stepDiv >> 32);
                c.V0 = 1u;
                mem.WriteU16(c.S3 + 146u, (ushort)c.V0);
                c.V0 = 64u;
                c.V1 = 73u;
                mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                mem.WriteU8(c.S2 + 13u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 50u);
                c.A0 = (uint)((int)c.A0 >> 31);
                mem.WriteU8(c.S2 + 49u, (byte)c.V1);
                mem.WriteU8(c.S2 + 37u, (byte)c.V1);
                c.V0 = c.V0 & 65527u;
                mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 - c.A0;
                c.V0 = c.V0 << 16;
                c.S4 = (uint)((int)c.V0 >> 13);
                c.V0 = c.S4 + 24u;
                c.V1 = c.S4 + 30u;
                mem.WriteU8(c.S2 + 36u, (byte)c.V0);
                mem.WriteU8(c.S2 + 12u, (byte)c.V0);
                mem.WriteU8(c.S2 + 48u, (byte)c.V1);
                mem.WriteU8(c.S2 + 24u, (byte)c.V1);
                c.S2 = mem.ReadU32(c.S2 + 0);
                c.V1 = 1717960704u;
                goto L6;
            }
            // +146 is cleared here; L22 tests it to decide whether the second record is drawn
            // alone or together with the third.
            mem.WriteU16(c.S3 + 146u, (ushort)0);
        // Computes +124 mod 10. A multiply by 1717986919 keeps HI, and HI >> 2 minus the sign bit
        // is the quotient by 10. Example: 37 gives HI = 14, quotient 3, remainder 37 - 30 = 7.
        L6:
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V1 = c.V1 | 26215u;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            long digitDiv = (long)(int)c.A0 * (long)(int)c.V1;
            c.LO = (uint)digitDiv;
            c.HI = (uint)(digitDiv >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            // The remainder × 8 (a 16-bit sign-extended shift by 13) offsets the byte pairs, with
            // 0 replaced by 80. Example: remainder 3 writes 48 to +36/+12 and 54 to +48/+24, while
            // remainder 0 writes 104 and 110.
            c.S4 = (uint)((int)c.A0 >> 13);
            if (c.S4 != 0u) {
                c.V0 = c.S4 + 24u;
            } else {
                c.V0 = c.S4 + 24u;
                c.S4 = 80u;
                c.V0 = c.S4 + 24u;
            }
            mem.WriteU8(c.S2 + 36u, (byte)c.V0);
            mem.WriteU8(c.S2 + 12u, (byte)c.V0);
            c.V0 = 64u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            mem.WriteU8(c.S2 + 13u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 50u);
            c.V1 = c.S4 + 30u;
            mem.WriteU8(c.S2 + 48u, (byte)c.V1);
            mem.WriteU8(c.S2 + 24u, (byte)c.V1);
            c.V1 = 73u;
            mem.WriteU8(c.S2 + 49u, (byte)c.V1);
            mem.WriteU8(c.S2 + 37u, (byte)c.V1);
            // Clearing bit 3 of +50 here pairs with L7, which sets that bit again on the second
            // and third records.
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
            goto L14;
        // Release handler. It clears the one bit that the mask 4294639616 | 65535 leaves out of
        // +52. On the first record it sets +38 to 194 and clears bit 9 of +50. It then sets bit 3
        // of +50 on the next two records.
        L7:
            c.A1 = 4294639616u;
            c.A1 = c.A1 | 65535u;
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU32(c.S3 + 52u);
            c.S2 = c.V0 + c.A0;
            c.V1 = c.V1 & c.A1;
            mem.WriteU32(c.S3 + 52u, c.V1);
            c.V0 = mem.ReadU16(c.S2 + 50u);
            c.V1 = 194u;
            mem.WriteU16(c.S2 + 38u, (ushort)c.V1);
            c.V0 = c.V0 & 65023u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
            c.S2 = mem.ReadU32(c.S2 + 0);
            c.V0 = mem.ReadU16(c.S2 + 50u);
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
            c.S2 = mem.ReadU32(c.S2 + 0);
            c.V0 = mem.ReadU16(c.S2 + 50u);
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
            // Folds offsets into the position halfwords: the ±6 horizontal offset (chosen by +20)
            // and the +134 vertical offset that steps 1 to 4 add at draw time. Steps 5 and up then
            // draw straight from +2 and +6.
            c.V0 = mem.ReadU16(c.S3 + 20u);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
            if (c.V0 != 0u) {
                c.V0 = c.V1 + 6u;
            } else {
                c.V0 = c.V1 + 6u;
                c.V0 = c.V1 - 6u;
            }
            mem.WriteU16(c.S3 + 2u, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 134u);
            c.V1 = mem.ReadU16(c.S3 + 6u);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 148u);
            // +124 restarts at 0 here; L8 and L9 count it up again.
            mem.WriteU16(c.S3 + 124u, (ushort)0);
            c.V1 = c.V1 - c.V0;
            // Copy 0 simply advances the step. Other copies set the step to 7 directly, spawn a
            // helper with argument 72, and skip the increment at L10.
            if (c.A0 == 0u) {
                mem.WriteU16(c.S3 + 6u, (ushort)c.V1);
                goto L10;
            }
            mem.WriteU16(c.S3 + 6u, (ushort)c.V1);
            c.V0 = 7u;
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            c.A0 = c.S3;
            c.A1 = 72u;
            c.A2 = 0u;
            c.RA = 2148998952u;
            RicCreateEntFactoryFromEntity(c, m);
            goto L14;
        // Waits until +124 reaches 4. It then sets the first record's +14 to 351 and writes 64
        // into the bytes at +4/+5, +16/+17, +28/+29 and +40/+41. It writes 96 into +6, +18, +30
        // and +42, sets bit 2 of +50, calls the second global routine with 1700, and advances.
        L8:
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0u) goto L14;
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S2 + 50u);
            c.V0 = 351u;
            mem.WriteU16(c.S2 + 14u, (ushort)c.V0);
            c.V0 = 64u;
            mem.WriteU8(c.S2 + 40u, (byte)c.V0);
            mem.WriteU8(c.S2 + 28u, (byte)c.V0);
            mem.WriteU8(c.S2 + 16u, (byte)c.V0);
            mem.WriteU8(c.S2 + 4u, (byte)c.V0);
            mem.WriteU8(c.S2 + 41u, (byte)c.V0);
            mem.WriteU8(c.S2 + 29u, (byte)c.V0);
            mem.WriteU8(c.S2 + 17u, (byte)c.V0);
            mem.WriteU8(c.S2 + 5u, (byte)c.V0);
            c.V0 = 96u;
            mem.WriteU8(c.S2 + 42u, (byte)c.V0);
            mem.WriteU8(c.S2 + 30u, (byte)c.V0);
            mem.WriteU8(c.S2 + 18u, (byte)c.V0);
            mem.WriteU8(c.S2 + 6u, (byte)c.V0);
            c.V1 = c.V1 | 4u;
            mem.WriteU16(c.S2 + 50u, (ushort)c.V1);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1700u;
            c.RA = 2148999132u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L10;
        // Carries on counting +124 from where L8 left it. When the count reaches 15, it spawns a
        // helper with argument 458752 | 4 and advances.
        L9:
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 15) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.S3;
                goto L14;
            }
            c.A0 = c.S3;
            c.A1 = 458752u;
            c.A1 = c.A1 | 4u;
            c.A2 = 0u;
            c.RA = 2148999192u;
            RicCreateEntFactoryFromEntity(c, m);
        // Shared exit of handlers that finish a phase. The step goes up by one, and L14 then draws
        // the new step in the same frame.
        L10:
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            goto L14;
        // Teardown. The global flag word is cleared when this is copy 0 or when its copy number
        // equals the value last written into slot 0. A nonzero copy number also empties its own
        // slot, so later copies stop finding it in slot n-1.
        L11:
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148u);
            if (c.V1 != 0u) {
                c.V0 = 2148990976u;
                c.V0 = mem.ReadU32(c.V0 + 22736u);
                if (c.V1 != c.V0) goto L12;
            }
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29692u, 0u);
        L12:
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 148u);
            if (c.V0 == 0u) {
                c.V0 = c.V0 << 2;
            } else {
                c.V0 = c.V0 << 2;
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                mem.WriteU32(c.At + 22736u, 0u);
            }
        // Also reached when setup got -1. The entity is destroyed, and the epilogue restores
        // registers without drawing.
        L13:
            c.A0 = c.S3;
            c.RA = 2148999292u;
            DestroyEntity_ric(c, m);
            goto L30;
        }
    // Drawing runs only when the step is nonzero. S2 is rebuilt from the index at +100 as the
    // first record of the chain.
    L14:
        c.A0 = mem.ReadU16(c.S3 + 44u);
        if (c.A0 != 0u) {
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S2 = c.V0 + c.V1;
            // Steps 1 to 4 steer the entity. Copies 0 and 1 aim at a point read from two global
            // words: horizontal offset +524288 when a global halfword is nonzero and -524288
            // otherwise, vertical offset -1048576.
            c.V0 = (c.A0 < 5u) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148u);
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 13292u);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 13272u);
                    if (c.V0 != 0u) {
                        c.V0 = 524288u;
                    } else {
                        c.V0 = 524288u;
                        c.V0 = 4294443008u;
                    }
                    c.S4 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 13276u);
                    c.V0 = 4293918720u;
                    goto L15;
                }
                // Copies 2 and up aim at the entity stored in +152. The offset is ±1048576
                // horizontally, with the sign still chosen by the same global halfword, and
                // -1048576 vertically.
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 22732u);
                // If slot n-1 has been emptied, the targets are the entity's own coordinates, so
                // the drift below moves nothing.
                if (c.V0 == 0u) goto L16;
                c.V0 = mem.ReadU32(c.S3 + 152u);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 13292u);
                c.A0 = mem.ReadU32(c.V0 + 0);
                if (c.V1 == 0u) {
                    c.V0 = 4293918720u;
                } else {
                    c.V0 = 4293918720u;
                    c.V0 = 1048576u;
                }
                c.S4 = c.A0 + c.V0;
                c.V0 = mem.ReadU32(c.S3 + 152u);
                c.V1 = mem.ReadU32(c.V0 + 4u);
                c.V0 = 4293918720u;
            L15:
                c.S6 = c.V1 + c.V0;
                goto L17;
            L16:
                c.S4 = mem.ReadU32(c.S3 + 0);
                c.S6 = mem.ReadU32(c.S3 + 4u);
            L17:
                c.V0 = 715784192u;
                c.A0 = mem.ReadU32(c.S3 + 0);
                c.V0 = c.V0 | 43691u;
                c.V1 = c.S4 - c.A0;
                long driftX = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)driftX;
                c.HI = (uint)(driftX >> 32);
                c.A2 = mem.ReadU32(c.S3 + 4u);
                c.A1 = c.S6 - c.A2;
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + c.A0;
                if ((int)c.A1 >= 0) {
                    mem.WriteU32(c.S3 + 0, c.V0);
                } else {
                    mem.WriteU32(c.S3 + 0, c.V0);
                    c.A1 = c.A1 + 3u;
                }
                c.V0 = (uint)((int)c.A1 >> 2);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 148u);
                c.V0 = c.V0 + c.A2;
                mem.WriteU32(c.S3 + 4u, c.V0);
                // The mirroring flag +20 may take the leader's value: the global halfword for
                // copies 0 and 1, otherwise the followed entity's +20. It is adopted when X is
                // within 65535 of the target. A zero flag also adopts when the target lies left of
                // X, and a nonzero flag when it lies right.
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.A2 = 2147942400u;
                    c.A2 = c.A2 + 13292u;
                    c.V0 = mem.ReadU16(c.A2 + 0);
                    c.A1 = mem.ReadU16(c.S3 + 20u);
                    if (c.V0 == c.A1) {
                        c.V0 = 65535u;
                        goto L19;
                    }
                    c.V0 = 65535u;
                    c.A0 = mem.ReadU32(c.S3 + 0);
                    c.V1 = c.S4 - c.A0;
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = mem.ReadU16(c.A2 + 0);
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        goto L19;
                    }
                    if (c.A1 != 0u) {
                        c.V0 = ((int)c.A0 < (int)c.S4) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.A0 < (int)c.S4) ? 1u : 0u;
                        c.V0 = ((int)c.S4 < (int)c.A0) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = 168u;
                            goto L20;
                        }
                        c.V0 = 168u;
                        c.V0 = mem.ReadU16(c.A2 + 0);
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                        goto L19;
                    }
                    if (c.V0 == 0u) goto L19;
                    c.V0 = mem.ReadU16(c.A2 + 0);
                    mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    goto L19;
                }
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 22732u);
                // When the followed slot is empty, +20 is left as it is and only the byte pairs
                // are rewritten.
                if (c.V0 != 0u) {
                    c.A1 = mem.ReadU32(c.S3 + 152u);
                    c.A2 = mem.ReadU16(c.S3 + 20u);
                    c.V0 = mem.ReadU16(c.A1 + 20u);
                    if (c.V0 == c.A2) {
                        c.V0 = 65535u;
                    } else {
                        c.V0 = 65535u;
                        c.A0 = mem.ReadU32(c.S3 + 0);
                        c.V1 = c.S4 - c.A0;
                        if ((int)c.V1 < 0) {
                            c.V1 = 0u - c.V1;
                        }
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            if (c.A2 != 0u) {
                                c.V0 = ((int)c.A0 < (int)c.S4) ? 1u : 0u;
                            } else {
                                c.V0 = ((int)c.A0 < (int)c.S4) ? 1u : 0u;
                                c.V0 = ((int)c.S4 < (int)c.A0) ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    c.V0 = 168u;
                                    goto L20;
                                }
                                c.V0 = 168u;
                                goto L18;
                            }
                            if (c.V0 == 0u) goto L19;
                        }
                    L18:
                        c.V0 = mem.ReadU16(c.A1 + 20u);
                        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    }
                }
            // Rewrites the first record's byte pairs from +20 using the same 152/168 rule as
            // setup, so a flag change mirrors the record in the same frame.
            L19:
                c.V0 = mem.ReadU16(c.S3 + 20u);
                if (c.V0 == 0u) {
                    c.V0 = 152u;
                } else {
                    c.V0 = 152u;
                    mem.WriteU8(c.S2 + 36u, (byte)c.V0);
                    mem.WriteU8(c.S2 + 12u, (byte)c.V0);
                    c.V0 = 168u;
                    goto L21;
                }
                c.V0 = 168u;
            L20:
                mem.WriteU8(c.S2 + 36u, (byte)c.V0);
                mem.WriteU8(c.S2 + 12u, (byte)c.V0);
                c.V0 = 152u;
            L21:
                mem.WriteU8(c.S2 + 48u, (byte)c.V0);
                mem.WriteU8(c.S2 + 24u, (byte)c.V0);
            }
            // Steps 1 and 2 draw a spinning rectangle, steps 3 and 4 a bouncing fixed-size one,
            // and later steps a rectangle sized from +124. All of them write the first record's
            // halfword pairs +8/+10, +20/+22, +32/+34 and +44/+46.
            c.V1 = mem.ReadU16(c.S3 + 44u);
            c.V0 = (c.V1 < 3u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = (c.V1 < 5u) ? 1u : 0u;
            } else {
                c.V0 = (c.V1 < 5u) ? 1u : 0u;
                // The centre is X + 6 when +20 is nonzero and X - 6 otherwise. Vertically it is Y
                // minus the signed halfword at +134.
                c.V0 = mem.ReadU16(c.S3 + 20u);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                if (c.V0 != 0u) {
                    c.S4 = c.V1 + 6u;
                } else {
                    c.S4 = c.V1 + 6u;
                    c.S4 = c.V1 - 6u;
                }
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 6u);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 134u);
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 130u);
                c.S6 = c.A0 - c.V1;
                c.V1 = c.V0;
                // +130 grows by 4 per frame until it reaches 100, and +128 grows by 128 until it
                // reaches 4096. Starting from 0, the rectangle is full size after 25 frames while
                // still turning.
                c.V0 = ((int)c.V0 < 100) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 + 4u;
                } else {
                    c.V0 = c.V1 + 4u;
                    mem.WriteU16(c.S3 + 130u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128u);
                c.V1 = c.V0;
                c.V0 = ((int)c.V0 < 4096) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A0 = 1374355456u;
                } else {
                    c.A0 = 1374355456u;
                    c.V0 = c.V1 + 128u;
                    mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 130u);
                // Half-extents are +130 × 8 / 100 and +130 × 12 / 100, via a multiply by
                // 1374389535 then HI >> 5 minus the sign bit. Example: +130 = 50 gives 4 and 6;
                // +130 = 100 gives 8 and 12.
                c.A0 = c.A0 | 34079u;
                c.A1 = c.V1 << 3;
                long radiusX = (long)(int)c.A1 * (long)(int)c.A0;
                c.LO = (uint)radiusX;
                c.HI = (uint)(radiusX >> 32);
                c.V0 = c.V1 << 1;
                c.S0 = c.HI;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                long radiusY = (long)(int)c.V0 * (long)(int)c.A0;
                c.LO = (uint)radiusY;
                c.HI = (uint)(radiusY >> 32);
                c.A1 = (uint)((int)c.A1 >> 31);
                c.S0 = (uint)((int)c.S0 >> 5);
                c.S0 = c.S0 - c.A1;
                c.V0 = (uint)((int)c.V0 >> 31);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 128u);
                c.S1 = c.HI;
                c.S1 = (uint)((int)c.S1 >> 5);
                c.S1 = c.S1 - c.V0;
                c.RA = 2149000112u;
                SoTN_main.rsin(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 128u);
                c.S5 = c.V0;
                c.RA = 2149000124u;
                SoTN_main.rcos(c, m);
                c.T3 = c.V0;
                // Each corner (±S0, ±S1) is rotated as x·cos − y·sin and x·sin + y·cos. The result
                // is shifted right by 12, so rsin/rcos act as 4096-based fractions, then offset by
                // the centre in S4 and S6. Each of the eight products is formed once and shared
                // between two corners.
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = 0u - c.S0;
                long cosNegX = (long)(int)c.T3 * (long)(int)c.A0;
                c.LO = (uint)cosNegX;
                c.HI = (uint)(cosNegX >> 32);
                c.S1 = c.S1 << 16;
                c.A2 = c.LO;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.V0 = 0u - c.S1;
                long sinNegY = (long)(int)c.S5 * (long)(int)c.V0;
                c.LO = (uint)sinNegY;
                c.HI = (uint)(sinNegY >> 32);
                c.V1 = c.LO;
                long sinNegX = (long)(int)c.S5 * (long)(int)c.A0;
                c.LO = (uint)sinNegX;
                c.HI = (uint)(sinNegX >> 32);
                c.T0 = c.LO;
                long cosNegY = (long)(int)c.T3 * (long)(int)c.V0;
                c.LO = (uint)cosNegY;
                c.HI = (uint)(cosNegY >> 32);
                c.A0 = c.LO;
                long cosPosX = (long)(int)c.T3 * (long)(int)c.S0;
                c.LO = (uint)cosPosX;
                c.HI = (uint)(cosPosX >> 32);
                c.A1 = c.LO;
                long sinPosX = (long)(int)c.S5 * (long)(int)c.S0;
                c.LO = (uint)sinPosX;
                c.HI = (uint)(sinPosX >> 32);
                c.A3 = c.LO;
                long sinPosY = (long)(int)c.S5 * (long)(int)c.S1;
                c.LO = (uint)sinPosY;
                c.HI = (uint)(sinPosY >> 32);
                c.V0 = c.A2 - c.V1;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S4 + c.V0;
                // Corner order: +8/+10 is (-S0,-S1), +20/+22 is (S0,-S1), +32/+34 is (-S0,S1), and
                // +44/+46 is (S0,S1).
                mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.V0 = c.T0 + c.A0;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S6 + c.V0;
                mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                c.V1 = c.A1 - c.V1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.S4 + c.V1;
                c.V0 = c.LO;
                mem.WriteU16(c.S2 + 20u, (ushort)c.V1);
                c.A0 = c.A3 + c.A0;
                long cosPosY = (long)(int)c.T3 * (long)(int)c.S1;
                c.LO = (uint)cosPosY;
                c.HI = (uint)(cosPosY >> 32);
                c.A0 = (uint)((int)c.A0 >> 12);
                c.A0 = c.S6 + c.A0;
                mem.WriteU16(c.S2 + 22u, (ushort)c.A0);
                c.A2 = c.A2 - c.V0;
                c.A2 = (uint)((int)c.A2 >> 12);
                c.A2 = c.S4 + c.A2;
                c.A1 = c.A1 - c.V0;
                c.A1 = (uint)((int)c.A1 >> 12);
                c.A1 = c.S4 + c.A1;
                mem.WriteU16(c.S2 + 32u, (ushort)c.A2);
                mem.WriteU16(c.S2 + 44u, (ushort)c.A1);
                c.V0 = c.LO;
                c.T0 = c.T0 + c.V0;
                c.T0 = (uint)((int)c.T0 >> 12);
                c.T0 = c.S6 + c.T0;
                c.A3 = c.A3 + c.V0;
                c.A3 = (uint)((int)c.A3 >> 12);
                c.A3 = c.S6 + c.A3;
                mem.WriteU16(c.S2 + 34u, (ushort)c.T0);
                mem.WriteU16(c.S2 + 46u, (ushort)c.A3);
                goto L22;
            }
            // Steps 3 and 4. When +132 has fallen to 1048576 or below, a new upward speed is drawn
            // into +136, and the angle +128 is flipped to the opposite sign with magnitude 64 to
            // 127.
            if (c.V0 == 0u) {
                c.V0 = 1048576u;
            } else {
                c.V0 = 1048576u;
                c.V1 = mem.ReadU32(c.S3 + 132u);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 144u);
                    if (c.V0 != 0u) {
                        c.RA = 2149000440u;
                        SoTN_main.rand(c, m);
                        // rand mod 64 with C rounding: a negative value gets 63 added before the
                        // shift. After an L5 tick, flagged in +144 and cleared here, the speed is
                        // (r + 512) << 8; otherwise it is (rand mod 128 + 256) << 8. Example: r =
                        // 10 gives 133632.
                        c.V1 = c.V0;
                        if ((int)c.V1 >= 0) {
                            c.V0 = (uint)((int)c.V0 >> 6);
                        } else {
                            c.V0 = (uint)((int)c.V0 >> 6);
                            c.V0 = c.V1 + 63u;
                            c.V0 = (uint)((int)c.V0 >> 6);
                        }
                        c.V0 = c.V0 << 6;
                        c.V0 = c.V1 - c.V0;
                        c.V0 = c.V0 + 512u;
                        c.V0 = c.V0 << 8;
                        mem.WriteU32(c.S3 + 136u, c.V0);
                        mem.WriteU16(c.S3 + 144u, (ushort)0);
                    } else {
                        c.RA = 2149000496u;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        if ((int)c.V1 >= 0) {
                            c.V0 = (uint)((int)c.V0 >> 7);
                        } else {
                            c.V0 = (uint)((int)c.V0 >> 7);
                            c.V0 = c.V1 + 127u;
                            c.V0 = (uint)((int)c.V0 >> 7);
                        }
                        c.V0 = c.V0 << 7;
                        c.V0 = c.V1 - c.V0;
                        c.V0 = c.V0 + 256u;
                        c.V0 = c.V0 << 8;
                        mem.WriteU32(c.S3 + 136u, c.V0);
                    }
                    // A nonnegative angle becomes -(r + 64) and a negative one becomes r + 64,
                    // with r = rand mod 64. The tilt therefore alternates on each bounce.
                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128u);
                    if ((int)c.V0 >= 0) {
                        c.RA = 2149000560u;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        if ((int)c.V1 < 0) {
                            c.V0 = c.V1 + 63u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 6);
                        c.V0 = c.V0 << 6;
                        c.V0 = c.V1 - c.V0;
                        c.V0 = c.V0 + 64u;
                        c.V0 = 0u - c.V0;
                    } else {
                        c.RA = 2149000608u;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        if ((int)c.V1 >= 0) {
                            c.V0 = (uint)((int)c.V0 >> 6);
                        } else {
                            c.V0 = (uint)((int)c.V0 >> 6);
                            c.V0 = c.V1 + 63u;
                            c.V0 = (uint)((int)c.V0 >> 6);
                        }
                        c.V0 = c.V0 << 6;
                        c.V0 = c.V1 - c.V0;
                        c.V0 = c.V0 + 64u;
                    }
                    mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
                }
                // Each frame adds +136 to +132 and then lowers +136 by 16384. Example: speed
                // 133632 lifts +132 by 133632, then 117248, then 100864, until the change turns
                // negative and +132 falls back to the reroll threshold.
                c.V0 = mem.ReadU32(c.S3 + 132u);
                c.A0 = mem.ReadU32(c.S3 + 136u);
                c.V1 = mem.ReadU32(c.S3 + 136u);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.S3 + 132u, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 20u);
                c.V1 = c.V1 - 16384u;
                mem.WriteU32(c.S3 + 136u, c.V1);
                // The centre uses the same ±6 and +134 offsets as the spinning shape.
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                if (c.V0 != 0u) {
                    c.S4 = c.V1 + 6u;
                } else {
                    c.S4 = c.V1 + 6u;
                    c.S4 = c.V1 - 6u;
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6u);
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 134u);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 128u);
                c.S6 = c.V1 - c.V0;
                c.RA = 2149000712u;
                SoTN_main.rsin(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.S3 + 128u);
                c.S5 = c.V0;
                c.RA = 2149000724u;
                SoTN_main.rcos(c, m);
                c.T3 = c.V0;
                // Same corner rotation and order as the spinning shape, but with fixed
                // half-extents 8 and 12: T1 = 8·cos, T2 = 12·sin, T0 = 12·cos and A2 = 8·sin.
                c.T1 = c.T3 << 3;
                c.A3 = 0u - c.T1;
                c.T2 = c.S5 << 1;
                c.T2 = c.T2 + c.S5;
                c.T2 = c.T2 << 2;
                c.A0 = 0u - c.T2;
                c.V0 = c.A3 - c.A0;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S4 + c.V0;
                c.A2 = c.S5 << 3;
                c.A1 = 0u - c.A2;
                c.T0 = c.T3 << 1;
                c.T0 = c.T0 + c.T3;
                c.T0 = c.T0 << 2;
                c.V1 = 0u - c.T0;
                mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.V0 = c.A1 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S6 + c.V0;
                c.A0 = c.T1 - c.A0;
                c.A0 = (uint)((int)c.A0 >> 12);
                c.A0 = c.S4 + c.A0;
                c.V1 = c.A2 + c.V1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.S6 + c.V1;
                c.A3 = c.A3 - c.T2;
                c.A3 = (uint)((int)c.A3 >> 12);
                c.A3 = c.S4 + c.A3;
                c.A1 = c.A1 + c.T0;
                c.A1 = (uint)((int)c.A1 >> 12);
                c.A1 = c.S6 + c.A1;
                c.T1 = c.T1 - c.T2;
                c.T1 = (uint)((int)c.T1 >> 12);
                c.T1 = c.S4 + c.T1;
                c.A2 = c.A2 + c.T0;
                c.A2 = (uint)((int)c.A2 >> 12);
                c.A2 = c.S6 + c.A2;
                mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 20u, (ushort)c.A0);
                mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 32u, (ushort)c.A3);
                mem.WriteU16(c.S2 + 34u, (ushort)c.A1);
                mem.WriteU16(c.S2 + 44u, (ushort)c.T1);
                mem.WriteU16(c.S2 + 46u, (ushort)c.A2);
                goto L22;
            }
            // Steps 5 and up. Half-width is 8 - +124 but at least 1; half-height is +124 × 32 +
            // 12, capped at 128. Example: +124 = 2 gives 6 and 76; +124 = 4 gives 4 and 128.
            c.V1 = mem.ReadU16(c.S3 + 124u);
            c.V0 = 8u;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 > 0) {
                c.V0 = c.V1 << 16;
            } else {
                c.V0 = c.V1 << 16;
                c.A0 = 1u;
            }
            c.V0 = (uint)((int)c.V0 >> 11);
            c.V0 = c.V0 + 12u;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A1 = 128u;
            }
            // The centre is read straight from +2 and +6, which L7 already shifted by the draw
            // offsets.
            c.V0 = mem.ReadU16(c.S3 + 2u);
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 2u);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 6u);
            c.V0 = c.V0 - c.A1;
            mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 6u);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 34u, (ushort)c.V0);
        // Only steps 1 to 3 draw more below: the second record, plus the third when +146 is set,
        // centred at Y - 14. Step 4 and later end the frame here.
        L22:
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = (c.V0 < 4u) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 6u);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 146u);
                if (c.V1 == 0u) {
                    c.S6 = c.V0 - 14u;
                } else {
                    c.S6 = c.V0 - 14u;
                    // With +146 set, the second record sits at X - 10 (flag nonzero) or X + 4, and
                    // the third at X - 4 or X + 10. Both animate from the period counter +126.
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                    if (c.V0 != 0u) {
                        c.S4 = c.V1 - 10u;
                    } else {
                        c.S4 = c.V1 - 10u;
                        c.S4 = c.V1 + 4u;
                    }
                    c.A1 = mem.ReadU16(c.S3 + 126u);
                    c.S2 = mem.ReadU32(c.S2 + 0);
                    c.A0 = c.A1 << 16;
                    c.V1 = (uint)((int)c.A0 >> 16);
                    // While +126 is below 8 the quad opens: half-width is +126 / 2 rounded toward
                    // zero and half-height is 15 - +126. Example: 0 gives 0 and 15; 6 gives 3 and
                    // 9.
                    c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = c.A0 >> 31;
                    } else {
                        c.V0 = c.A0 >> 31;
                        c.V0 = c.V1 + c.V0;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V0 = c.S4 - c.V0;
                        mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                        c.V1 = mem.ReadU16(c.S3 + 126u);
                        c.V1 = c.V1 << 16;
                        c.V0 = (uint)((int)c.V1 >> 16);
                        c.V1 = c.V1 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V0 = c.S4 + c.V0;
                        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 126u);
                        c.V0 = c.V0 - 15u;
                        c.V0 = c.S6 + c.V0;
                        mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 126u);
                        c.V0 = c.V0 - 15u;
                        c.V0 = c.S6 - c.V0;
                        goto L23;
                    }
                    // From 8 to 67 the quad holds a half-width of 4 and ±8. From 68 the half-width
                    // narrows to (76 - c) / 2, never below 0, while the half-height grows to c -
                    // 60, capped at 16. Example: c = 72 gives 2 and 12.
                    c.V0 = ((int)c.V1 < 68) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = c.S4 - 4u;
                        goto L24;
                    }
                    c.V0 = c.S4 - 4u;
                    c.V0 = 76u;
                    c.V0 = c.V0 - c.V1;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0) {
                        c.V0 = c.A1 - 68u;
                    } else {
                        c.V0 = c.A1 - 68u;
                        c.A0 = 0u;
                    }
                    c.A1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V1 = c.S4 - c.A0;
                    } else {
                        c.V1 = c.S4 - c.A0;
                        c.A1 = 8u;
                    }
                    c.A0 = c.A0 + c.S4;
                    c.V0 = c.A1 + 8u;
                    c.A1 = c.S6 - c.V0;
                    c.V0 = c.S6 + c.V0;
                    mem.WriteU16(c.S2 + 32u, (ushort)c.V1);
                    mem.WriteU16(c.S2 + 8u, (ushort)c.V1);
                    mem.WriteU16(c.S2 + 44u, (ushort)c.A0);
                    mem.WriteU16(c.S2 + 20u, (ushort)c.A0);
                    mem.WriteU16(c.S2 + 22u, (ushort)c.A1);
                    mem.WriteU16(c.S2 + 10u, (ushort)c.A1);
                L23:
                    mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 34u, (ushort)c.V0);
                    goto L25;
                L24:
                    c.V1 = c.S4 + 4u;
                    c.A0 = c.S6 - 8u;
                    c.A1 = c.S6 + 8u;
                    mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
                    mem.WriteU16(c.S2 + 20u, (ushort)c.V1);
                    mem.WriteU16(c.S2 + 22u, (ushort)c.A0);
                    mem.WriteU16(c.S2 + 10u, (ushort)c.A0);
                    mem.WriteU16(c.S2 + 46u, (ushort)c.A1);
                    mem.WriteU16(c.S2 + 34u, (ushort)c.A1);
                // Third record. Below 12 its half-width grows as (c - 4) / 2 from 0, and its
                // half-height shrinks as 19 - c down to 8; for example, c = 10 gives 3 and 9. From
                // 12 to 71 it holds ±4 by ±8 via L29, and from 72 it uses the L26 shape.
                L25:
                    c.V0 = mem.ReadU16(c.S3 + 20u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                    if (c.V0 != 0u) {
                        c.S4 = c.V1 - 4u;
                    } else {
                        c.S4 = c.V1 - 4u;
                        c.S4 = c.V1 + 10u;
                    }
                    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 126u);
                    // Follows the link word again, so S2 moves from the second record to the
                    // third.
                    c.S2 = mem.ReadU32(c.S2 + 0);
                    c.V0 = ((int)c.A0 < 12) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.A1 = c.A0;
                    } else {
                        c.A1 = c.A0;
                        c.V0 = c.A0 - 4u;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.A0 = c.V0;
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 >= 0) {
                            c.V0 = 11u;
                        } else {
                            c.V0 = 11u;
                            c.A0 = 0u;
                        }
                        c.V0 = c.V0 - c.A1;
                        c.A1 = c.V0;
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 >= 0) {
                            c.V1 = c.S4 - c.A0;
                        } else {
                            c.V1 = c.S4 - c.A0;
                            c.A1 = 0u;
                        }
                        c.A0 = c.A0 + c.S4;
                        c.V0 = c.A1 + 8u;
                        c.A1 = c.S6 - c.V0;
                        c.V0 = c.S6 + c.V0;
                        mem.WriteU16(c.S2 + 32u, (ushort)c.V1);
                        mem.WriteU16(c.S2 + 8u, (ushort)c.V1);
                        mem.WriteU16(c.S2 + 44u, (ushort)c.A0);
                        mem.WriteU16(c.S2 + 20u, (ushort)c.A0);
                        mem.WriteU16(c.S2 + 22u, (ushort)c.A1);
                        mem.WriteU16(c.S2 + 10u, (ushort)c.A1);
                        goto L27;
                    }
                    c.V0 = ((int)c.A0 < 72) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = c.S4 - 4u;
                        goto L26;
                    }
                    c.V0 = c.S4 - 4u;
                    c.V1 = c.S4 + 4u;
                    goto L29;
                }
                // Without +146, only the second record is drawn, at X - 4 (flag nonzero) or X + 4.
                // It opens as above below 8, holds ±5 by ±8 up to 71, and takes the L26 shape from
                // 72.
                c.V0 = mem.ReadU16(c.S3 + 20u);
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                if (c.V0 != 0u) {
                    c.S4 = c.V1 - 4u;
                } else {
                    c.S4 = c.V1 - 4u;
                    c.S4 = c.V1 + 4u;
                }
                c.V0 = mem.ReadU16(c.S3 + 126u);
                c.S2 = mem.ReadU32(c.S2 + 0);
                c.V1 = c.V0 << 16;
                c.A0 = (uint)((int)c.V1 >> 16);
                c.V0 = ((int)c.A0 < 8) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 >> 31;
                } else {
                    c.V0 = c.V1 >> 31;
                    c.V0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V0 = c.S4 - c.V0;
                    mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S3 + 126u);
                    c.V1 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V1 >> 16);
                    c.V1 = c.V1 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V0 = c.S4 + c.V0;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 126u);
                    c.V0 = c.V0 - 15u;
                    c.V0 = c.S6 + c.V0;
                    mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 126u);
                    c.V0 = c.V0 - 15u;
                    c.V0 = c.S6 - c.V0;
                    goto L27;
                }
                c.V0 = ((int)c.A0 < 72) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = c.S4 - 5u;
                    goto L28;
                }
                c.V0 = c.S4 - 5u;
            // Closing shape: half-width (80 - c) / 2 and half-height c - 64. Example: c = 72 gives
            // 4 and 8, and c = 80 gives 0 and 16, one frame before L5 resets +126 at 81.
            L26:
                c.V1 = 80u;
                c.V0 = c.V1 - c.A0;
                c.A0 = c.V0 >> 31;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.S4 - c.V0;
                mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 126u);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.S4 + c.V1;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 20u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S3 + 126u);
                c.V0 = c.V0 - 64u;
                c.V0 = c.S6 - c.V0;
                mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 126u);
                c.V0 = c.V0 - 64u;
                c.V0 = c.S6 + c.V0;
            L27:
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 34u, (ushort)c.V0);
                goto L30;
            // Sets the right edge for the ±5 case. L29 is shared with the ±4 case, whose caller
            // has already put both edges in V0 and V1.
            L28:
                c.V1 = c.S4 + 5u;
            L29:
                c.A0 = c.S6 - 8u;
                c.A1 = c.S6 + 8u;
                mem.WriteU16(c.S2 + 32u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 20u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 22u, (ushort)c.A0);
                mem.WriteU16(c.S2 + 10u, (ushort)c.A0);
                mem.WriteU16(c.S2 + 46u, (ushort)c.A1);
                mem.WriteU16(c.S2 + 34u, (ushort)c.A1);
            }
        }
    // Epilogue: restores RA and S0 to S6 from the frame saved at entry and releases the 72 bytes,
    // so the caller gets its registers and stack pointer back.
    L30:
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S6 = mem.ReadU32(c.SP + 64u);
        c.S5 = mem.ReadU32(c.SP + 60u);
        c.S4 = mem.ReadU32(c.SP + 56u);
        c.S3 = mem.ReadU32(c.SP + 52u);
        c.S2 = mem.ReadU32(c.SP + 48u);
        c.S1 = mem.ReadU32(c.SP + 44u);
        c.S0 = mem.ReadU32(c.SP + 40u);
        c.SP = c.SP + 72u;
    }
}
