/*
 * Two per-frame entity routines. Each takes an entity pointer in A0 and branches on the entity's
 * halfword at +44. func_801D8828 first copies a chain of 52-byte records from another entity's
 * list into its own list. On each later call it stamps a 12-bit counter into every record, and it
 * destroys itself once the counter reaches 605 or the entity at +164 stops showing 68 at its +38.
 * func_801D8A30 is a step machine that measures horizontal distance to the player, sets velocity,
 * spawns child entities and can destroy itself. After most steps it refreshes fields +16, +18, +70
 * and +71 from lookup tables indexed by +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Step 0 at +44 initialises the entity and then falls straight into the step 1 update in
        /// the same call. Any other step value returns without changes. Every path leaves through
        /// L_801D8A18, which restores S0, S1 and RA, so an added exit must jump there or to
        /// L_801D8A2C rather than use return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D8828(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is not a PSMemory; the same memory is
            // still passed on as m to every helper.
            PSMemory a = (PSMemory)m;
            // Opens a 32-byte stack frame. S0, S1 and RA are saved at +16, +20 and +24 and
            // reloaded from the same slots at L_801D8A18.
            c.SP = unchecked(c.SP - 32u);
            a.WriteU32(unchecked(c.SP) + 16u, c.S0);
            // S0 keeps the entity pointer for the whole call, because A0 is overwritten with
            // arguments for each helper.
            c.S0 = c.A0;
            a.WriteU32(unchecked(c.SP) + 24u, c.RA);
            a.WriteU32(unchecked(c.SP) + 20u, c.S1);
            c.V1 = a.ReadU16(unchecked(c.S0) + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L_801D8A18;
                }
                goto _L1;
            }
            // Step 0: InitializeEntity gets a fixed address in A0, then the entity's own fields
            // are adjusted on top of what it set.
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 2960u);
            c.RA = 2149419116u;
            RNO4_InitializeEntity(c, m);
            // A1 becomes the mask 0x202000. It is ORed into the +52 flag word, so bits already set
            // there are kept.
            c.A1 = 2097152u;
            c.A1 = c.A1 | 8192u;
            c.A0 = 4u;
            c.V0 = a.ReadU32(unchecked(c.S0) + 52u);
            // 33358 seeds the +22 counter. Only its low 12 bits are tested, and 33358 & 4095 =
            // 590. The entity therefore lives until those bits reach 605, which takes 15
            // increments, the first of them in this same call.
            c.V1 = 33358u;
            a.WriteU16(unchecked(c.S0) + 60u, (ushort)(0u));
            a.WriteU16(unchecked(c.S0) + 22u, (ushort)(c.V1));
            c.V0 = c.V0 | c.A1;
            a.WriteU32(unchecked(c.S0) + 52u, c.V0);
            c.V0 = 2147745792u;
            // Loads a function pointer from a fixed address. Dispatcher.Call runs it with A0 = 4
            // and A1 = 5, and its result comes back in V0.
            c.V0 = a.ReadU32(unchecked(c.V0) - 14408u);
            c.A1 = 5u;
            c.RA = 2149419172u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left by 16 and then arithmetically right by 16 keeps the low halfword as a
            // signed value. For example, 0x0001FFFF becomes -1 (uint.MaxValue) and 0x00000003
            // stays 3.
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)unchecked((int)c.V0 >> 16));
            c.V0 = uint.MaxValue;
            // A result of -1 sends the entity straight to DestroyEntity_rno4, before +100, +124 or
            // the record copy are touched.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_801D8A2C;
            }
            // Builds 52 × A0 from shifts and adds. For A0 = 2: 2<<1 = 4, +2 = 6, <<2 = 24, +2 =
            // 26, <<2 = 104. T0 is the address of the chosen 52-byte record in a fixed table.
            c.V0 = c.A0 << 1;
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = unchecked(c.V1 + 28652u);
            c.T0 = unchecked(unchecked(c.V0) + c.V1);
            c.A1 = unchecked(c.T0);
            c.S1 = a.ReadU32(unchecked(c.S0) + 164u);
            c.V0 = a.ReadU32(unchecked(c.S0) + 52u);
            c.V1 = 8388608u;
            // +100 keeps the index and +124 keeps the record address. The per-call loop at _L6
            // starts walking from +124.
            a.WriteU32(unchecked(c.S0) + 100u, c.A0);
            a.WriteU32(unchecked(c.S0) + 124u, c.A1);
            // S1 becomes the entity pointer stored at +164 minus 188 and is passed to
            // RNO4_SetupPrimsForEntitySpriteParts. Adding 188 at _L4 undoes this, so the later
            // reads of +86 and +36 use the +164 entity itself.
            c.S1 = unchecked(c.S1 - 188u);
            c.A0 = unchecked(c.S1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(unchecked(c.S0) + 52u, c.V0);
            c.RA = 2149419264u;
            RNO4_SetupPrimsForEntitySpriteParts(c, m);
            // T1 is the source list head, read from +124 of the shifted pointer. T0 is the
            // destination head returned in V0. If the source head is zero, the copy is skipped.
            c.T1 = a.ReadU32(unchecked(c.S1) + 124u);
            if (c.T1 == 0u) {
                c.T0 = unchecked(c.V0);
                goto _L4;
            }
            c.T0 = unchecked(c.V0);
        // Each outer pass copies one node. T3 first saves the destination node's first word, its
        // link, because the copy overwrites it.
        L_801D89A0:
            Interrupts.Poll(c, m);
            c.T3 = a.ReadU32(unchecked(c.T0) + 0u);
            c.A3 = unchecked(c.T0);
            c.A2 = unchecked(c.T1);
            // T2 marks 48 bytes into the source node and ends the 16-byte block copy.
            c.T2 = unchecked(unchecked(c.T1) + 48u);
        // Copies 16 bytes per pass. After the third pass A2 equals T2, and the loop exits with A3
        // not yet advanced past the third block.
        L_801D89B4:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(unchecked(c.A2) + 0u);
            c.V1 = a.ReadU32(unchecked(c.A2) + 4u);
            c.A0 = a.ReadU32(unchecked(c.A2) + 8u);
            c.A1 = a.ReadU32(unchecked(c.A2) + 12u);
            a.WriteU32(unchecked(c.A3) + 0u, c.V0);
            a.WriteU32(unchecked(c.A3) + 4u, c.V1);
            a.WriteU32(unchecked(c.A3) + 8u, c.A0);
            a.WriteU32(unchecked(c.A3) + 12u, c.A1);
            c.A2 = unchecked(c.A2 + 16u);
            if (c.A2 == c.T2) {
                goto L_801D89F8;
            }
            c.A3 = unchecked(c.A3 + 16u);
            goto L_801D89B4;
        L_801D89F8:
            c.A3 = unchecked(c.A3 + 16u);
            c.V0 = a.ReadU32(unchecked(c.A2) + 0u);
            a.WriteU32(unchecked(c.A3) + 0u, c.V0);
            // Putting T3 back keeps the destination chain linked to its own next node. Without it,
            // the destination would link into the source list.
            a.WriteU32(unchecked(c.T0) + 0u, c.T3);
            // The destination node's +38 is set to the source node's +38 plus one.
            c.V0 = a.ReadU16(unchecked(c.T1) + 38u);
            c.V0 = unchecked(c.V0 + 1u);
            a.WriteU16(unchecked(c.T0) + 38u, (ushort)(c.V0));
            // The source advances by its own link and the destination by the saved T3. The loop
            // ends when the source list ends.
            c.T1 = a.ReadU32(unchecked(c.T1) + 0u);
            if (c.T1 == 0u) {
                goto _L3;
            }
            c.T0 = unchecked(c.T3);
            goto L_801D89A0;
        _L3:
            c.T0 = unchecked(c.T3);
        _L4:
            c.S1 = unchecked(c.S1 + 188u);
            c.V0 = a.ReadU16(unchecked(c.S1) + 86u);
            a.WriteU16(unchecked(c.S0) + 86u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S1) + 36u);
            c.V0 = unchecked(c.V0 + 1u);
            a.WriteU16(unchecked(c.S0) + 36u, (ushort)(c.V0));
        _L1:
            c.A0 = 2149318656u;
            c.A0 = unchecked(c.A0 + 18380u);
            c.V0 = a.ReadU16(unchecked(c.S0) + 22u);
            c.A1 = a.ReadU16(unchecked(c.S0) + 22u);
            // S1 takes the counter's low 12 bits before the increment below, so the records get
            // the old value, for example 590 on the first pass.
            c.S1 = c.V0 & 4095u;
            c.RA = 2149419444u;
            SoTN_main.FntPrint(c, m);
            // Walks the list from +124 by each node's first word until zero. Every node gets +14 =
            // counter and +50 = 2. A zero +124 skips the walk.
            c.T0 = a.ReadU32(unchecked(c.S0) + 124u);
            if (c.T0 == 0u) {
                c.V0 = 2u;
                goto _L5;
            }
            c.V0 = 2u;
        _L6:
            Interrupts.Poll(c, m);
            a.WriteU16(unchecked(c.T0) + 14u, (ushort)(c.S1));
            a.WriteU16(unchecked(c.T0) + 50u, (ushort)(c.V0));
            c.T0 = a.ReadU32(unchecked(c.T0) + 0u);
            if (c.T0 != 0u) {
                goto _L6;
            }
        _L5:
            c.S1 = a.ReadU32(unchecked(c.S0) + 164u);
            c.V0 = a.ReadU16(unchecked(c.S0) + 22u);
            c.V1 = a.ReadU16(unchecked(c.S1) + 86u);
            // The full 16-bit counter is stored, but only the low 12 bits are compared. For
            // example, 33372 gives 604, which is below 605, so the entity stays; 33373 gives 605
            // and the entity is destroyed.
            c.V0 = unchecked(c.V0 + 1u);
            a.WriteU16(unchecked(c.S0) + 22u, (ushort)(c.V0));
            c.V0 = c.V0 & 4095u;
            c.V0 = ((int)c.V0 < 605) ? 1u : 0u;
            if (c.V0 == 0u) {
                a.WriteU16(unchecked(c.S0) + 86u, (ushort)(c.V1));
                goto L_801D8A2C;
            }
            a.WriteU16(unchecked(c.S0) + 86u, (ushort)(c.V1));
            // Under the limit, the entity survives only while the +164 entity's +38 equals 68. Any
            // other value falls through into DestroyEntity_rno4.
            c.V1 = a.ReadU16(unchecked(c.S1) + 38u);
            c.V0 = 68u;
            if (c.V1 == c.V0) {
                goto L_801D8A18;
            }
        L_801D8A2C:
            c.A0 = unchecked(c.S0);
            c.RA = 2149419544u;
            DestroyEntity_rno4(c, m);
        L_801D8A18:
            c.RA = a.ReadU32(unchecked(c.SP) + 24u);
            c.S1 = a.ReadU32(unchecked(c.SP) + 20u);
            c.S0 = a.ReadU32(unchecked(c.SP) + 16u);
            c.SP = unchecked(c.SP + 32u);
        }

        /// <summary>
        /// A0 is the entity. If flag bit 0x100 at +52 is set and step +44 is below 8, the routine
        /// first plays sound 1885 and calls func_801CE23C with 8, then dispatches on step. Every
        /// step except 8 finishes at _L38 before leaving through L_801D8A68, the only return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D8A30(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Opens a 56-byte frame and saves S0 to S5 and RA. All of them are restored at
            // L_801D8A68.
            c.SP = unchecked(c.SP - 56u);
            a.WriteU32(unchecked(c.SP) + 28u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(unchecked(c.SP) + 48u, c.RA);
            a.WriteU32(unchecked(c.SP) + 44u, c.S5);
            a.WriteU32(unchecked(c.SP) + 40u, c.S4);
            a.WriteU32(unchecked(c.SP) + 36u, c.S3);
            a.WriteU32(unchecked(c.SP) + 32u, c.S2);
            a.WriteU32(unchecked(c.SP) + 24u, c.S0);
            c.V0 = a.ReadU32(unchecked(c.S1) + 52u);
            c.V0 = c.V0 & 256u;
            // S0 = 4 on both branches. It is compared with the step value, and later, in step 6,
            // with the +80 word, so it must still hold 4 when those tests run.
            if (c.V0 == 0u) {
                c.S0 = 4u;
                goto _L9;
            }
            c.S0 = 4u;
            c.V0 = a.ReadU16(unchecked(c.S1) + 44u);
            // An unsigned test, so steps 8 and 255 never trigger this sound and call.
            c.V0 = (c.V0 < 8u) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = 1885u;
                c.RA = 2149419652u;
                RNO4_PlaySfxPositional(c, m);
                c.A0 = 8u;
                c.RA = 2149419660u;
                func_801CE23C(c, m);
            }
        _L9:
            c.V0 = a.ReadU16(unchecked(c.S1) + 48u);
            c.V1 = 2149056512u;
            c.V1 = unchecked(c.V1 + 9888u);
            // S5 is bit 0 of +48. A1 = base + 20 × S5, so S5 = 1 selects base + 20. Each 20-byte
            // block holds five words, read at +0, +4, +8, +12 and +16 by steps 3, 4, 5, 6 and 7.
            c.S5 = c.V0 & 1u;
            c.V0 = unchecked(c.S5 << 2);
            c.V0 = unchecked(c.V0 + c.S5);
            c.V0 = unchecked(c.V0 << 2);
            c.A1 = unchecked(unchecked(c.V0) + c.V1);
            // Steps map as follows: 0 to _L3, 1 to L_801D852C, 2 to _L14, 3 to L_801D845C, 4 to
            // L_801D8780, 5 to _L13, 6 to _L15, 7 to _L16, 8 to _L21 and 255 to L_801D8BE4. Any
            // other value goes straight to _L38. Step 4 is tested first, against S0.
            c.V1 = a.ReadU16(unchecked(c.S1) + 44u);
            if (c.V1 == c.S0) {
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                goto L_801D8780;
            }
            c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto _L12;
            }
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_801D852C;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto _L38;
                }
                goto _L3;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto _L14;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto _L38;
            }
            goto L_801D845C;
        _L12:
            c.V0 = 7u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
                goto _L16;
            }
            c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 5u;
                goto _L17;
            }
            c.V0 = 5u;
            if (c.V1 == c.V0) {
                c.V0 = 6u;
                goto _L13;
            }
            c.V0 = 6u;
            if (c.V1 != c.V0) {
                goto _L38;
            }
            goto _L15;
        _L17:
            c.V0 = 8u;
            if (c.V1 == c.V0) {
                c.V0 = 255u;
                goto _L21;
            }
            c.V0 = 255u;
            if (c.V1 != c.V0) {
                goto _L38;
            }
            goto L_801D8BE4;
        _L3:
            c.V0 = a.ReadU16(unchecked(c.S1) + 48u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 2996u);
                c.RA = 2149419880u;
                RNO4_InitializeEntity(c, m);
                c.V0 = 1u;
            }
            else {
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 3008u);
                c.RA = 2149419904u;
                RNO4_InitializeEntity(c, m);
                c.V0 = 41u;
            }
            a.WriteU16(unchecked(c.S1) + 86u, (ushort)(c.V0));
            // Creates type 78 in the slot 188 bytes after this entity. Writing +236 copies this
            // entity's +48 into that slot's +48.
            c.A0 = 78u;
            c.A1 = unchecked(c.S1 + 188u);
            c.RA = 2149419924u;
            RNO4_CreateEntityFromCurrentEntity(c, m);
            c.V0 = a.ReadU16(unchecked(c.S1) + 48u);
            if (c.S5 != 0u) {
                a.WriteU16(unchecked(c.S1) + 236u, (ushort)(c.V0));
                goto _L38;
            }
            // With S5 zero, a type 75 entity is also allocated between a fixed start address and
            // 6016 bytes beyond it. It gets a back-pointer to this entity at +136 and +36 = this
            // entity's +36 plus one. A zero allocation result skips this.
            a.WriteU16(unchecked(c.S1) + 236u, (ushort)(c.V0));
            c.A0 = 2148007936u;
            c.A0 = unchecked(c.A0 - 10152u);
            c.A1 = unchecked(c.A0 + 6016u);
            c.RA = 2149419952u;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 75u;
                goto _L38;
            }
            c.A0 = 75u;
            c.A1 = c.S0;
            c.RA = 2149419972u;
            RNO4_CreateEntityFromCurrentEntity(c, m);
            a.WriteU32(unchecked(c.S0) + 136u, c.S1);
            c.V0 = a.ReadU16(unchecked(c.S1) + 36u);
            c.V0 = unchecked(c.V0 + 1u);
            a.WriteU16(unchecked(c.S0) + 36u, (ushort)(c.V0));
            goto _L38;
        L_801D852C:
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 9580u);
            c.RA = 2149420012u;
            RNO4_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto _L38;
            }
            c.A0 = 2u;
            c.RA = 2149420032u;
            func_801CE23C(c, m);
            goto _L38;
        _L14:
            c.RA = 2149420048u;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto _L38;
            }
            c.RA = 2149420068u;
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(unchecked(c.S1) + 20u, (ushort)(c.V0));
            c.A0 = 3u;
            c.RA = 2149420088u;
            func_801CE23C(c, m);
            goto _L38;
        L_801D8A68:
            c.RA = a.ReadU32(unchecked(c.SP) + 48u);
            c.S5 = a.ReadU32(unchecked(c.SP) + 44u);
            c.S4 = a.ReadU32(unchecked(c.SP) + 40u);
            c.S3 = a.ReadU32(unchecked(c.SP) + 36u);
            c.S2 = a.ReadU32(unchecked(c.SP) + 32u);
            c.S1 = a.ReadU32(unchecked(c.SP) + 28u);
            c.S0 = a.ReadU32(unchecked(c.SP) + 24u);
            c.SP = unchecked(c.SP + 56u);
            return;
        L_801D845C:
            c.V0 = a.ReadU16(unchecked(c.S1) + 46u);
            if (c.V0 == 0u) {
                c.A0 = a.ReadU16(unchecked(c.S1) + 46u);
                c.V1 = a.ReadU8(unchecked(c.S1) + 133u);
                c.V0 = a.ReadU8(unchecked(c.S1) + 133u);
                c.A0 = unchecked(c.A0 + 1u);
                c.V1 = unchecked(c.V1 << 2);
                c.V0 = unchecked(c.V0 + 1u);
                c.At = 2149056512u;
                c.At = unchecked(c.At + c.V1);
                c.V1 = a.ReadU16(unchecked(c.At) + 10228u);
                c.V0 = c.V0 & 7u;
                a.WriteU8(unchecked(c.S1) + 133u, (byte)(c.V0));
                a.WriteU16(unchecked(c.S1) + 46u, (ushort)(c.A0));
                a.WriteU16(unchecked(c.S1) + 130u, (ushort)(c.V1));
            }
            // Animates with the first word of the selected block. The entity itself goes in A1.
            c.A0 = a.ReadU32(unchecked(c.A1) + 0u);
            c.A1 = unchecked(c.S1);
            c.RA = 2149420176u;
            RNO4_AnimateEntity(c, m);
            // If facing +20 no longer equals (side & 1) ^ 1, func_801CE23C is called with 4 and
            // the rest of step 3 is skipped.
            c.S0 = a.ReadU16(unchecked(c.S1) + 20u);
            c.RA = 2149420188u;
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            if (c.S0 != c.V0) {
                c.A0 = 4u;
                c.RA = 2149420212u;
                func_801CE23C(c, m);
                goto _L38;
            }
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 9596u);
            c.RA = 2149420236u;
            RNO4_UnkCollisionFunc2(c, m);
            // Velocity +8 takes its sign from comparing +20 with byte +132. For example, +20 = 0
            // and +132 = 1 give 24576, while +20 = 1 and +132 = 1 give -24576. Bit 256 of +48 then
            // forces it to zero.
            c.V1 = a.ReadU16(unchecked(c.S1) + 20u);
            c.V0 = a.ReadU8(unchecked(c.S1) + 132u);
            if (c.V1 != c.V0) {
                c.V0 = 24576u;
                goto _L23;
            }
            c.V0 = 24576u;
            c.V0 = unchecked((uint)-24576);
        _L23:
            a.WriteU32(unchecked(c.S1) + 8u, c.V0);
            c.V0 = a.ReadU16(unchecked(c.S1) + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                a.WriteU32(unchecked(c.S1) + 8u, 0u);
            }
            // The +130 timer is decremented whenever its sign-extended value is nonzero.
            c.V0 = unchecked((uint)unchecked((short)a.ReadU16(unchecked(c.S1) + 130u)));
            if (c.V0 == 0u) {
                c.V1 = unchecked(c.V0);
                goto _L24;
            }
            c.V1 = unchecked(c.V0);
            c.V0 = unchecked(c.V1 - 1u);
            a.WriteU16(unchecked(c.S1) + 130u, (ushort)(c.V0));
        _L24:
            c.RA = 2149420320u;
            // Distance bands: under 64 sets +132 to 1, and 113 or more clears it. From 64 to 112
            // it keeps its last value.
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto _L25;
            }
            c.V0 = 1u;
            a.WriteU8(unchecked(c.S1) + 132u, (byte)(c.V0));
            goto _L26;
        _L25:
            c.RA = 2149420348u;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 113) ? 1u : 0u;
            if (c.V0 == 0u) {
                a.WriteU8(unchecked(c.S1) + 132u, (byte)(0u));
                goto _L26;
            }
            // In the middle band, once the timer is zero, sound 1884 plays only when S5 is zero. A
            // fresh distance below 80 calls func_801CE23C with 5, otherwise with 6.
            c.V0 = unchecked((uint)unchecked((short)a.ReadU16(unchecked(c.S1) + 130u)));
            if (c.V0 != 0u) {
                goto _L26;
            }
            if (c.S5 == 0u) {
                c.A0 = 1884u;
                c.RA = 2149420400u;
                RNO4_PlaySfxPositional(c, m);
            }
            c.RA = 2149420408u;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A0 = 6u;
                goto _L27;
            }
            c.A0 = 6u;
            c.A0 = 5u;
        _L27:
            c.RA = 2149420432u;
            func_801CE23C(c, m);
        _L26:
            c.V0 = a.ReadU8(unchecked(c.S1) + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                goto _L38;
            }
            c.A0 = 7u;
            c.RA = 2149420460u;
            func_801CE23C(c, m);
            goto _L38;
        L_801D8780:
            c.A0 = a.ReadU32(unchecked(c.A1) + 4u);
            c.A1 = unchecked(c.S1);
            c.RA = 2149420480u;
            RNO4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.A0 = 3u;
                goto _L38;
            }
            c.A0 = 3u;
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            c.V1 = 1u;
            a.WriteU16(unchecked(c.S1) + 86u, (ushort)(c.V1));
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(unchecked(c.S1) + 20u, (ushort)(c.V0));
            c.RA = 2149420512u;
            func_801CE23C(c, m);
            goto _L38;
        _L16:
            c.A0 = a.ReadU32(unchecked(c.A1) + 16u);
            c.A1 = unchecked(c.S1);
            c.RA = 2149420944u;
            RNO4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 2149420960u;
                func_801CE23C(c, m);
            }
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 9596u);
            c.RA = 2149420976u;
            RNO4_UnkCollisionFunc2(c, m);
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            if (c.V0 == 0u) {
                c.V0 = unchecked((uint)-12288);
                goto _L28;
            }
            c.V0 = unchecked((uint)-12288);
            a.WriteU32(unchecked(c.S1) + 8u, c.V0);
            goto _L38;
        _L28:
            c.V0 = 12288u;
            a.WriteU32(unchecked(c.S1) + 8u, c.V0);
            goto _L38;
        _L15:
            c.A0 = a.ReadU32(unchecked(c.A1) + 12u);
            c.A1 = unchecked(c.S1);
            c.RA = 2149420736u;
            RNO4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 2149420752u;
                func_801CE23C(c, m);
            }
            c.V0 = a.ReadU32(unchecked(c.S1) + 80u);
            if (c.V0 != c.S0) {
                goto _L38;
            }
            c.A0 = 2148007936u;
            c.A0 = unchecked(c.A0 - 22184u);
            c.A1 = unchecked(c.A0 + 6016u);
            c.RA = 2149420784u;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                goto _L38;
            }
            // With S5 nonzero, the child is type 76 with sound 1882; otherwise the A0 value is
            // replaced and the child is type 73 with sound 1883.
            if (c.S5 == 0u) {
                c.A0 = 76u;
            }
            else {
                c.A0 = 76u;
                c.A1 = unchecked(c.S1);
                c.A2 = unchecked(c.S0);
                c.RA = 2149420816u;
                RNO4_CreateEntityFromEntity(c, m);
                c.A0 = 1882u;
                goto _L29;
            }
            c.A0 = 73u;
            c.A1 = unchecked(c.S1);
            c.A2 = unchecked(c.S0);
            c.RA = 2149420840u;
            RNO4_CreateEntityFromEntity(c, m);
            c.A0 = 1883u;
        _L29:
            c.RA = 2149420852u;
            RNO4_PlaySfxPositional(c, m);
            // The child's +2 moves 8 against facing. For example, 100 with facing 1 becomes 92.
            // Its +6 drops by 40, +48 is set to 1 and it copies the parent's facing.
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(unchecked(c.S0) + 2u);
                c.V0 = unchecked(c.V0 - 8u);
                goto _L30;
            }
            c.V0 = a.ReadU16(unchecked(c.S0) + 2u);
            c.V0 = unchecked(c.V0 + 8u);
        _L30:
            a.WriteU16(unchecked(c.S0) + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S0) + 6u);
            c.V0 = unchecked(c.V0 - 40u);
            a.WriteU16(unchecked(c.S0) + 6u, (ushort)(c.V0));
            c.V1 = a.ReadU16(unchecked(c.S1) + 20u);
            c.V0 = 1u;
            a.WriteU16(unchecked(c.S0) + 48u, (ushort)(c.V0));
            a.WriteU16(unchecked(c.S0) + 20u, (ushort)(c.V1));
            goto _L38;
        _L13:
            c.A0 = a.ReadU32(unchecked(c.A1) + 8u);
            c.A1 = unchecked(c.S1);
            c.RA = 2149420532u;
            RNO4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 2149420548u;
                func_801CE23C(c, m);
            }
            c.V1 = a.ReadU32(unchecked(c.S1) + 80u);
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto _L38;
            }
            c.A0 = 2148007936u;
            c.A0 = unchecked(c.A0 - 22184u);
            c.A1 = unchecked(c.A0 + 6016u);
            c.RA = 2149420580u;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                goto _L38;
            }
            if (c.S5 == 0u) {
                c.A0 = 76u;
            }
            else {
                c.A0 = 76u;
                c.A1 = unchecked(c.S1);
                c.A2 = unchecked(c.S0);
                c.RA = 2149420612u;
                RNO4_CreateEntityFromEntity(c, m);
                c.A0 = 1882u;
                goto _L31;
            }
            c.A0 = 73u;
            c.A1 = unchecked(c.S1);
            c.A2 = unchecked(c.S0);
            c.RA = 2149420636u;
            RNO4_CreateEntityFromEntity(c, m);
            c.A0 = 1883u;
        _L31:
            c.RA = 2149420648u;
            RNO4_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(unchecked(c.S0) + 2u);
                c.V0 = unchecked(c.V0 - 8u);
                goto _L32;
            }
            c.V0 = a.ReadU16(unchecked(c.S0) + 2u);
            c.V0 = unchecked(c.V0 + 8u);
        _L32:
            a.WriteU16(unchecked(c.S0) + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S0) + 6u);
            c.V0 = unchecked(c.V0 - 40u);
            a.WriteU16(unchecked(c.S0) + 6u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            a.WriteU16(unchecked(c.S0) + 48u, (ushort)(0u));
            a.WriteU16(unchecked(c.S0) + 20u, (ushort)(c.V0));
            goto _L38;
        _L21:
            c.S3 = 2149056512u;
            c.S3 = unchecked(c.S3 + 10272u);
            c.S2 = 0u;
            c.S4 = 2148007936u;
            c.S4 = unchecked(c.S4 - 10152u);
        _L33:
            Interrupts.Poll(c, m);
            c.A0 = unchecked(c.S4);
            c.A1 = unchecked(c.S4 + 6016u);
            c.RA = 2149421044u;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 74u;
                goto _L34;
            }
            c.A0 = 74u;
            c.A1 = unchecked(c.S1);
            c.A2 = unchecked(c.S0);
            c.RA = 2149421068u;
            RNO4_CreateEntityFromEntity(c, m);
            if (c.S5 == 0u) {
                a.WriteU16(unchecked(c.S0) + 48u, (ushort)(c.S2));
                goto _L35;
            }
            // The child's +48 is its index, plus bit 256 for S5. For example, S2 = 3 and S5 = 1
            // give 259.
            a.WriteU16(unchecked(c.S0) + 48u, (ushort)(c.S2));
            c.V0 = c.S2 | 256u;
            a.WriteU16(unchecked(c.S0) + 48u, (ushort)(c.V0));
        _L35:
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            a.WriteU16(unchecked(c.S0) + 20u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S1) + 20u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(unchecked(c.S0) + 2u);
                c.V1 = a.ReadU16(unchecked(c.S3) + 0u);
                c.V0 = unchecked(c.V0 - c.V1);
                goto _L36;
            }
            c.V0 = a.ReadU16(unchecked(c.S0) + 2u);
            c.V1 = a.ReadU16(unchecked(c.S3) + 0u);
            c.V0 = unchecked(c.V0 + c.V1);
        _L36:
            a.WriteU16(unchecked(c.S0) + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S0) + 6u);
            c.V1 = a.ReadU16(unchecked(c.S3) + 2u);
            c.V0 = unchecked(c.V0 + c.V1);
            a.WriteU16(unchecked(c.S0) + 6u, (ushort)(c.V0));
        _L34:
            c.S2 = unchecked(c.S2 + 1u);
            c.V0 = ((int)c.S2 < 11) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801D8DA0;
            }
            c.S3 = unchecked(c.S3 + 16u);
            goto _L33;
        L_801D8DA0:
            c.S3 = unchecked(c.S3 + 16u);
            // Adds one type 2 child with +48 = 3 and +36 = this entity's +36 plus four. It then
            // plays sound 1627, destroys this entity and jumps to the epilogue, skipping _L38.
            c.A0 = 2148007936u;
            c.A0 = unchecked(c.A0 - 10152u);
            c.A1 = unchecked(c.A0 + 6016u);
            c.RA = 2149421200u;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
                goto _L37;
            }
            c.A0 = 2u;
            c.A1 = unchecked(c.S1);
            c.A2 = unchecked(c.S0);
            c.RA = 2149421224u;
            RNO4_CreateEntityFromEntity(c, m);
            c.V0 = 3u;
            a.WriteU16(unchecked(c.S0) + 48u, (ushort)(c.V0));
            c.V0 = a.ReadU16(unchecked(c.S1) + 36u);
            c.V0 = unchecked(c.V0 + 4u);
            a.WriteU16(unchecked(c.S0) + 36u, (ushort)(c.V0));
        _L37:
            c.A0 = 1627u;
            c.RA = 2149421256u;
            RNO4_PlaySfxPositional(c, m);
            c.A0 = unchecked(c.S1);
            c.RA = 2149421264u;
            DestroyEntity_rno4(c, m);
            goto L_801D8A68;
        L_801D8BE4:
            c.A1 = unchecked((uint)unchecked((short)a.ReadU16(unchecked(c.S1) + 86u)));
            c.A0 = 2149318656u;
            c.A0 = unchecked(c.A0 + 18392u);
            c.RA = 2149421292u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(unchecked(c.V0) + 29848u);
            c.V0 = c.V0 & 128u;
            // Bit 128 raises +86 by one, latched by +48 bit 0, so a bit held across calls changes
            // +86 once. Setting +48 bit 0 also makes S5 one on the following calls, which switches
            // the tables used through A1 and _L38.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(unchecked(c.S1) + 48u);
                // If the latch is already set, this jumps to _L38 and skips the bit 32 handling.
                if (c.V0 != 0u) {
                    goto _L38;
                }
                c.V0 = a.ReadU16(unchecked(c.S1) + 86u);
                c.V1 = a.ReadU16(unchecked(c.S1) + 48u);
                c.V0 = unchecked(c.V0 + 1u);
                c.V1 = c.V1 | 1u;
                a.WriteU16(unchecked(c.S1) + 86u, (ushort)(c.V0));
                a.WriteU16(unchecked(c.S1) + 48u, (ushort)(c.V1));
                goto _L39;
            }
            // Clearing bit 128 resets the latch, which also clears all of +48.
            a.WriteU16(unchecked(c.S1) + 48u, (ushort)(0u));
        _L39:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(unchecked(c.V0) + 29848u);
            c.V0 = c.V0 & 32u;
            // Bit 32 lowers +86 by one, latched the same way by +46 bit 0. Clearing bit 32 zeroes
            // +46.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(unchecked(c.S1) + 46u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(unchecked(c.S1) + 86u);
                    c.V1 = a.ReadU16(unchecked(c.S1) + 46u);
                    c.V0 = unchecked(c.V0 - 1u);
                    c.V1 = c.V1 | 1u;
                    a.WriteU16(unchecked(c.S1) + 86u, (ushort)(c.V0));
                    a.WriteU16(unchecked(c.S1) + 46u, (ushort)(c.V1));
                    goto _L38;
                }
            }
            else {
                a.WriteU16(unchecked(c.S1) + 46u, (ushort)(0u));
            }
        _L38:
            c.V1 = 2149056512u;
            c.V1 = unchecked(c.V1 + 9928u);
            if (c.S5 != 0u) {
                c.V0 = unchecked((uint)unchecked((short)a.ReadU16(unchecked(c.S1) + 86u)));
                c.At = 2149056512u;
                c.At = unchecked(c.At + c.V0);
                c.V0 = a.ReadU8(unchecked(c.At) + 9944u);
                c.V0 = unchecked(c.V0 << 2);
                goto _L40;
            }
            c.V0 = unchecked((uint)unchecked((short)a.ReadU16(unchecked(c.S1) + 86u)));
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = a.ReadU8(unchecked(c.At) + 9984u);
            c.V0 = unchecked(c.V0 << 2);
        _L40:
            c.V1 = unchecked(c.V1 + c.V0);
            // Entry bytes 0 and 1 are sign-extended into +16 and +18, so 0xF8 becomes -8, stored
            // as 0xFFF8. Bytes 2 and 3 are copied unchanged to +70 and +71.
            c.V0 = a.ReadU8(unchecked(c.V1) + 0u);
            c.V1 = unchecked(c.V1 + 1u);
            c.V0 = unchecked(c.V0 << 24);
            c.V0 = unchecked((uint)unchecked((int)c.V0 >> 24));
            a.WriteU16(unchecked(c.S1) + 16u, (ushort)(c.V0));
            c.V0 = a.ReadU8(unchecked(c.V1) + 0u);
            c.V1 = unchecked(c.V1 + 1u);
            c.V0 = unchecked(c.V0 << 24);
            c.V0 = unchecked((uint)unchecked((int)c.V0 >> 24));
            a.WriteU16(unchecked(c.S1) + 18u, (ushort)(c.V0));
            c.V0 = a.ReadU8(unchecked(c.V1) + 0u);
            a.WriteU8(unchecked(c.S1) + 70u, (byte)(c.V0));
            c.V0 = a.ReadU8(unchecked(c.V1) + 1u);
            a.WriteU8(unchecked(c.S1) + 71u, (byte)(c.V0));
            goto L_801D8A68;
        }
    }
}
