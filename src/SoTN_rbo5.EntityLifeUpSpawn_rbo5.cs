/*
 * Runs one update of an entity whose record pointer arrives in A0, working on a register context
 * and a memory object. The entry method saves RA, FP and S0 to S7 on a 232-byte frame and keeps
 * the entity pointer in S2. It reads a step number from halfword +44 and, for steps below 7,
 * fetches a word from a fixed table and matches it against seven constants, each mapped to a chain
 * of private helpers. The helpers share state only through context registers and frame slots:
 * DrawLifeUpRings_rbo5 and ShrinkLifeUpGlow_rbo5 leave a size at SP+152, a record pointer in S1,
 * an x value in S4 and a flag in V0, which ApplyLifeUpGlowSize_rbo5 then consumes, so that order
 * must be kept. Helpers move the step by writing +44, and the new step selects what the next call
 * does.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System;

namespace Recompiled;
    public static partial class SoTN_rbo5 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityLifeUpSpawn_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Saved registers occupy SP+192 to SP+228. The space below is scratch for the helpers:
            // stack arguments at SP+16 to SP+36, a result buffer at SP+40 and SP+64, and vectors,
            // a matrix and outputs from SP+80 to SP+168.
            c.SP = c.SP - 232u;

            mem.WriteU32(c.SP + 200u, c.S2);
            // Every helper reaches the entity through S2. InitLifeUpRings_rbo5 overwrites S2,
            // which does no harm only because S2 is reloaded from SP+200 at the end.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 228u, c.RA);
            mem.WriteU32(c.SP + 224u, c.FP);
            mem.WriteU32(c.SP + 220u, c.S7);
            mem.WriteU32(c.SP + 216u, c.S6);
            mem.WriteU32(c.SP + 212u, c.S5);
            mem.WriteU32(c.SP + 208u, c.S4);
            mem.WriteU32(c.SP + 204u, c.S3);
            mem.WriteU32(c.SP + 196u, c.S1);
            mem.WriteU32(c.SP + 192u, c.S0);
            // The step is compared unsigned, so any value of 7 or more skips the table and only
            // restores registers.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each step indexes a 4-byte entry: step 3 gives an offset of 12, so the word at
                // base + 12 + 12988 is read.
                c.At = 2149253120u;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 12988u);
                // Which step reaches which case depends only on the table contents. Each case
                // lists the helpers in the order their shared registers require.
                switch (c.V0) {
                    case 2149391996u:
                        InitLifeUpRings_rbo5(c, m, mem);
                        break;
                    case 2149392612u:
                        UpdateLifeUpTimer_rbo5(c, mem);
                        DrawLifeUpRings_rbo5(c, m, mem);
                        ApplyLifeUpGlowSize_rbo5(c, mem);
                        break;
                    case 2149392688u:
                        DrawLifeUpRings_rbo5(c, m, mem);
                        ApplyLifeUpGlowSize_rbo5(c, mem);
                        break;
                    case 2149393480u:
                        // A false result means the step was just set to 5, and the glow update is
                        // skipped for this call.
                        if (FallLifeUp_rbo5(c, m, mem)) {
                            ShrinkLifeUpGlow_rbo5(c, mem);
                            ApplyLifeUpGlowSize_rbo5(c, mem);
                        }
                        break;
                    case 2149393616u:
                        ShrinkLifeUpGlow_rbo5(c, mem);
                        ApplyLifeUpGlowSize_rbo5(c, mem);
                        break;
                    case 2149393760u:
                        FinishLifeUp_rbo5(c, m, mem);
                        UpdateLifeUpAnimation_rbo5(c, mem);
                        break;
                    case 2149393808u:
                        UpdateLifeUpAnimation_rbo5(c, mem);
                        break;
                    default:
                        // Any table word outside the seven constants is passed to Dispatcher.Call
                        // with the current registers.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores from the same slots used for the saves. S2 comes back from SP+200, undoing
            // the helpers' reuse of it.
            c.RA = mem.ReadU32(c.SP + 228u);
            c.FP = mem.ReadU32(c.SP + 224u);
            c.S7 = mem.ReadU32(c.SP + 220u);
            c.S6 = mem.ReadU32(c.SP + 216u);
            c.S5 = mem.ReadU32(c.SP + 212u);
            c.S4 = mem.ReadU32(c.SP + 208u);
            c.S3 = mem.ReadU32(c.SP + 204u);
            c.S2 = mem.ReadU32(c.SP + 200u);
            c.S1 = mem.ReadU32(c.SP + 196u);
            c.S0 = mem.ReadU32(c.SP + 192u);
            c.SP = c.SP + 232u;
        }

        /// <summary>
        /// Sets up the ring records. It first initialises the entity and gets a record index from a
        /// call through a fixed pointer. If the index is -1, it sets the step to 6 and stops there.
        /// Otherwise it links the entity to the indexed 52-byte record and fills the 384 linked
        /// records after it with starting angles, offsets, scales and speeds.
        /// </summary>
        private static void InitLifeUpRings_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1000u;
            c.RA = 2149392012u;
            InitializeEntity_rbo5(c, m);
            c.A0 = 4u;
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 84u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 86u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14368u);
            c.A1 = 385u;
            c.RA = 2149392048u;
            // The call receives A0 = 4 and A1 = 385. Only the low 16 bits of its result are used.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Shifting left 16 and then arithmetic right 16 sign-extends the result, so 0xFFFF
            // compares equal to -1.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                c.V0 = 6u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                return;
            }
            // Multiplies the index by 52 with shifts and adds: 2a + a = 3a, shifted gives 12a,
            // plus a gives 13a, shifted gives 52a. Index 3 lands 156 bytes past the array base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // Offset +100 keeps the index for FinishLifeUp_rbo5, and +128 keeps the record pointer
            // that the glow helpers later reload into S1. Bit 0x800000 is also set in the flags
            // word at +52.
            mem.WriteU32(c.S2 + 100u, c.A0);
            mem.WriteU32(c.S2 + 128u, c.S1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 26u;
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 415u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            mem.WriteU8(c.S1 + 48u, (byte)c.V0);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S1 + 36u, (byte)0);
            mem.WriteU8(c.S1 + 12u, (byte)0);
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            // All eight halfwords at +8, +10, +20, +22, +32, +34, +44 and +46 get the value from
            // entity +2. This collapses the record's four point slots onto one value.
            c.V0 = mem.ReadU16(c.S2 + 2u);
            c.S0 = 0u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 2u);
            c.V0 = 192u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 51u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
            // The first word of each record links to the next one. Offset +124 keeps the first
            // linked record, which is where DrawLifeUpRings_rbo5 starts its walk.
            c.S1 = mem.ReadU32(c.S1);
            c.S3 = 32u;
            mem.WriteU32(c.S2 + 124u, c.S1);
            c.S6 = 0u;
            // The loops are nested 8 (S0) by 3 (S6) by 8 (S5), giving 192 passes. Each pass
            // consumes two links, so 8 rows of 48 records are prepared. This matches the 24 pairs
            // per row that DrawLifeUpRings_rbo5 walks.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // S2 now serves as a counter. It restarts at 0 for each row and grows by 1344 per
                // group, so a row's three groups seed +46 with 0, 1344 and 2688.
                c.S2 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S5 = 0u;
                    c.S4 = c.S2;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149392288u;
                        // UnkPolyFunc2_rbo5 receives the current record in A0 before that record's
                        // fields are rewritten.
                        UnkPolyFunc2_rbo5(c, m);
                        // V1 is the record linked after S1 and acts as the parameter block for
                        // this pair. DrawLifeUpRings_rbo5 reads its scales at +32/+34, angles at
                        // +26/+44/+46, a 16.16 value at +20 (high) and +22 (low), and a speed at
                        // +12.
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = 26u;
                        mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                        c.V0 = 16u;
                        mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                        c.V0 = 80u;
                        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                        c.V0 = 96u;
                        mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                        c.V0 = 4096u;
                        mem.WriteU8(c.S1 + 36u, (byte)0);
                        mem.WriteU8(c.S1 + 12u, (byte)0);
                        mem.WriteU8(c.S1 + 40u, (byte)c.S3);
                        mem.WriteU8(c.S1 + 28u, (byte)c.S3);
                        mem.WriteU8(c.S1 + 16u, (byte)c.S3);
                        mem.WriteU8(c.S1 + 4u, (byte)c.S3);
                        mem.WriteU8(c.S1 + 41u, (byte)0);
                        mem.WriteU8(c.S1 + 29u, (byte)0);
                        mem.WriteU8(c.S1 + 17u, (byte)0);
                        mem.WriteU8(c.S1 + 5u, (byte)0);
                        mem.WriteU8(c.S1 + 42u, (byte)0);
                        mem.WriteU8(c.S1 + 30u, (byte)0);
                        mem.WriteU8(c.S1 + 18u, (byte)0);
                        mem.WriteU8(c.S1 + 6u, (byte)0);
                        mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
                        mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        // Spreads the eight pairs of a group over angle values 0, 512, up to 3584.
                        c.V0 = c.S5 << 9;
                        mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU16(c.V0 + 44u, (ushort)0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU16(c.V0 + 46u, (ushort)c.S4);
                        c.V1 = mem.ReadU32(c.S1);
                        // As a signed word, 4294639616 is -327680, the starting speed that
                        // DrawLifeUpRings_rbo5 adds to the 16.16 value.
                        c.V0 = 4294639616u;
                        mem.WriteU32(c.V1 + 12u, c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU32(c.V0 + 16u, 0u);
                        c.V1 = mem.ReadU32(c.S1);
                        // Sets the high half of the 16.16 value to 128.
                        c.V0 = 128u;
                        mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S1);
                        mem.WriteU16(c.V0 + 10u, (ushort)0);
                        c.V0 = 192u;
                        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = 115u;
                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        // Advances one link, clears bit 1 (mask 65533) in that parameter record's
                        // +50, then advances again so the next pass starts on a fresh pair.
                        c.S1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.S1 + 50u);
                        c.S5 = c.S5 + 1u;
                        c.V0 = c.V0 & 65533u;
                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.V0 != 0u);
                    c.S6 = c.S6 + 1u;
                    c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 1344u;
                }
                c.S2 = c.S2 + 1344u;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S6 = 0u;
            }
            // Finishes with a call through a second fixed pointer with A0 = 2002. Its result is
            // not used here.
            c.S6 = 0u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 2002u;
            c.RA = 2149392604u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }

        /// <summary>
        /// Paces the row count at +136. The countdown at +134 is reloaded to 2 whenever it is found
        /// at 0, and each reload adds a row, so the count grows every second call. Starting from
        /// 0/0, the 15th call raises +136 to 8, which is clamped back to 7 while the step at +44
        /// advances.
        /// </summary>
        private static void UpdateLifeUpTimer_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 134u);
            if (c.V0 != 0u) {
                c.V1 = 2u /*0x2*/;
            } else {
                c.V1 = 2u /*0x2*/;
                c.V0 = mem.ReadU16(c.S2 + 136u);
                mem.WriteU16(c.S2 + 134u, (ushort)c.V1);
                c.V0 = c.V0 + 1u /*0x1*/;
                mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 134u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 136u);
            // The decremented countdown is stored on both branches. Only reaching 8 rows also
            // clamps the count and advances the step.
            c.V0 = c.V0 - 1u /*0x1*/;
            c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if (!(c.V1 != 0)) {
                mem.WriteU16(c.S2 + 134u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V1 = 7u /*0x7*/;
                mem.WriteU16(c.S2 + 136u, (ushort)c.V1);
                c.V0 = c.V0 + 1u /*0x1*/;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S2 + 134u, (ushort)c.V0);
            }
        }

        /// <summary>
        /// Moves and projects the ring rows, with screen distance 512 and the entity's +2/+6 as
        /// geometry offset. Rows are processed while the row number is below +136 + 1, and each row
        /// walks 24 record pairs starting at +124. A row that has finished is counted and skipped
        /// without being drawn.
        /// </summary>
        private static void DrawLifeUpRings_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.A0 = 512u /*0x200*/;
            c.RA = 2149392696u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.S6 = 0u;
            // SP+160 counts finished rows in this call only. The step advances only when exactly 8
            // rows are found finished in a single call.
            mem.WriteU32(c.SP + 160u, 0u /*0x0*/);
            c.RA = 2149392716u;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136u);
            c.S1 = mem.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u /*0x1*/;
            // A row limit of 0 or less skips every row, leaving only the step check and the glow
            // hand-off.
            if ((int)c.V0 <= 0) {
                c.T0 = c.SP + 96u /*0x60*/;
            }
            else {
                c.T0 = c.SP + 96u /*0x60*/;
                c.S3 = c.SP + 112u /*0x70*/;
                mem.WriteU32(c.SP + 168u, c.T0);
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Only the row's first parameter record moves. Its halves are joined, the
                    // speed at +12 is added and both halves are written back. For example, 128.0
                    // with a speed of -327680 (-5.0) becomes 123.0. S4 keeps the new high half for
                    // all 24 pairs of the row.
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20u);
                    c.A0 = (uint)(short)mem.ReadU16(c.V1 + 22u);
                    c.A1 = mem.ReadU32(c.V1 + 12u);
                    c.V0 = c.V0 << 16;
                    c.S4 = c.A0 + c.V0;
                    c.S4 = c.S4 + c.A1;
                    mem.WriteU16(c.V1 + 22u, (ushort)c.S4);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V1 = (uint)((int)c.S4 >> 16);
                    mem.WriteU16(c.V0 + 20u, (ushort)c.V1);
                    c.A1 = mem.ReadU32(c.S1);
                    c.A0 = mem.ReadU32(c.A1 + 12u);
                    // The speed eases toward zero: while it is below -16384 it gains 14336 per
                    // update. From -327680 it takes 22 updates to reach -12288, and then it stays
                    // there.
                    c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                    c.S4 = c.V1;
                    if (!(c.V0 == 0)) {
                        c.V0 = c.A0 + 14336u;
                        mem.WriteU32(c.A1 + 12u, c.V0);
                    }
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
                    // A row whose high half is below 8 (signed) counts as finished.
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                    c.V1 = 8u /*0x8*/;
                    if (!(c.V0 == 0)) {
                        c.T0 = mem.ReadU32(c.SP + 160u);
                        c.T0 = c.T0 + 1u /*0x1*/;
                        mem.WriteU32(c.SP + 160u, c.T0);
                        c.V0 = mem.ReadU16(c.S2 + 132u);
                        c.S0 = 47u /*0x2F*/;
                        c.V0 = c.V0 + 4u /*0x4*/;
                        mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
                        // Writes 8 to +50 of the row's 48 records, stepping 52 bytes at a time
                        // instead of following links. This relies on the row's records lying next
                        // to each other. S1 ends 48 × 52 = 2496 bytes further on.
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                            c.S0 = c.S0 - 1u /*0x1*/;
                            if (!((int)c.S0 >= 0)) {
                                break;
                            }
                            c.S1 = c.S1 + 52u /*0x34*/;
                        } while (true);
                        c.S1 = c.S1 + 52u /*0x34*/;
                    }
                    else {
                        c.S5 = 0u /*0x0*/;
                        // FP and S7 point at SP+152 and SP+156, the two extra outputs of
                        // RotTransPers and RotTransPers4. SP+152 holds the glow size only after
                        // this loop ends.
                        c.FP = c.SP + 152u /*0x98*/;
                        c.S7 = c.SP + 156u /*0x9C*/;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // Builds a three-halfword rotation vector at SP+88 from the pair's
                            // +44, +46 and +26 and turns it into the matrix at SP+112 (S3).
                            c.V0 = mem.ReadU32(c.S1);
                            c.V0 = mem.ReadU16(c.V0 + 44u);
                            mem.WriteU16(c.SP + 88u, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.S1);
                            c.V0 = mem.ReadU16(c.V0 + 46u);
                            mem.WriteU16(c.SP + 90u, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.S1);
                            c.A0 = c.SP + 88u;
                            c.V0 = mem.ReadU16(c.V0 + 26u);
                            c.A1 = c.S3;
                            mem.WriteU16(c.SP + 92u, (ushort)c.V0);
                            c.RA = 2149392988u;
                            SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S3;
                            c.A1 = mem.ReadU32(c.SP + 168u);
                            c.V0 = 512u;
                            // Adds the translation (0, 0, 512) through the vector at SP+96, whose
                            // address is kept at SP+168 for the later TransMatrix and ScaleMatrix
                            // calls.
                            mem.WriteU32(c.SP + 96u, 0u);
                            mem.WriteU32(c.SP + 100u, 0u);
                            mem.WriteU32(c.SP + 104u, c.V0);
                            c.RA = 2149393016u;
                            SoTN_main.TransMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149393024u;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149393032u;
                            SoTN_main.SetTransMatrix(c, m);
                            c.A0 = c.SP + 144u;
                            c.A1 = c.SP + 80u;
                            c.A2 = c.FP;
                            c.A3 = c.S7;
                            // Projects the point (S4, 0, 0). The screen position lands at
                            // SP+80/SP+82, and the returned value is kept in S0.
                            mem.WriteU16(c.SP + 144u, (ushort)c.S4);
                            mem.WriteU16(c.SP + 146u, (ushort)0);
                            mem.WriteU16(c.SP + 148u, (ushort)0);
                            c.RA = 2149393064u;
                            SoTN_main.RotTransPers(c, m);
                            // The second stage starts from a rotation built from a fixed vector
                            // rather than the pair's angles.
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 17268u;
                            c.A1 = c.S3;
                            c.S0 = c.V0;
                            c.RA = 2149393084u;
                            SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S3;
                            // (S0 << 16) >> 14 sign-extends the low 16 bits and multiplies by 4,
                            // so a result of 100 gives a z translation of 400.
                            c.S0 = c.S0 << 16;
                            c.V0 = (uint)(short)mem.ReadU16(c.SP + 80u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                            c.A1 = mem.ReadU32(c.SP + 168u);
                            // The x and y translation are the projected screen point minus the
                            // entity's +2 and +6.
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU32(c.SP + 96u, c.V0);
                            c.V0 = (uint)(short)mem.ReadU16(c.SP + 82u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                            c.S0 = (uint)((int)c.S0 >> 14);
                            mem.WriteU32(c.SP + 104u, c.S0);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU32(c.SP + 100u, c.V0);
                            c.RA = 2149393140u;
                            SoTN_main.TransMatrix(c, m);
                            // Scales by (pair +32, pair +34, 4096). Both start at 4096, and each
                            // pass lowers them by 16.
                            c.V0 = mem.ReadU32(c.S1);
                            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
                            c.A0 = c.S3;
                            mem.WriteU32(c.SP + 96u, c.V0);
                            c.V0 = mem.ReadU32(c.S1);
                            c.A1 = mem.ReadU32(c.SP + 168u);
                            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
                            c.V0 = 4096u;
                            mem.WriteU32(c.SP + 104u, c.V0);
                            mem.WriteU32(c.SP + 100u, c.V1);
                            c.RA = 2149393188u;
                            SoTN_main.ScaleMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149393196u;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149393204u;
                            SoTN_main.SetTransMatrix(c, m);
                            // RotTransPers4 takes four fixed vertices 8 bytes apart and writes
                            // them into the record's point slots +8, +20, +32 and +44. The four
                            // slot pointers and FP/S7 are passed on the stack at SP+16 to SP+36.
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 17192u;
                            c.A1 = 2149056512u;
                            c.A1 = c.A1 + 17200u;
                            c.A2 = 2149056512u;
                            c.A2 = c.A2 + 17208u;
                            c.A3 = 2149056512u;
                            c.A3 = c.A3 + 17216u;
                            c.V0 = c.S1 + 8u;
                            mem.WriteU32(c.SP + 16u, c.V0);
                            c.V0 = c.S1 + 20u;
                            mem.WriteU32(c.SP + 20u, c.V0);
                            c.V0 = c.S1 + 32u;
                            mem.WriteU32(c.SP + 24u, c.V0);
                            c.V0 = c.S1 + 44u;
                            mem.WriteU32(c.SP + 28u, c.V0);
                            mem.WriteU32(c.SP + 32u, c.FP);
                            mem.WriteU32(c.SP + 36u, c.S7);
                            c.RA = 2149393280u;
                            SoTN_main.RotTransPers4(c, m);
                            // Per-pass changes: the scale drops by 16 and is copied to both axes,
                            // and the angles at +26, +44 and +46 grow by 8, 16 and 32.
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = mem.ReadU16(c.V1 + 34u);
                            c.V0 = c.V0 - 16u /*0x10*/;
                            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
                            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = mem.ReadU16(c.V1 + 26u);
                            c.V0 = c.V0 + 8u /*0x8*/;
                            mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = mem.ReadU16(c.V1 + 44u);
                            c.V0 = c.V0 + 16u /*0x10*/;
                            mem.WriteU16(c.V1 + 44u, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.S1);
                            c.V0 = mem.ReadU16(c.V1 + 46u);
                            c.S5 = c.S5 + 1u /*0x1*/;
                            c.V0 = c.V0 + 32u /*0x20*/;
                            mem.WriteU16(c.V1 + 46u, (ushort)c.V0);
                            // Two link reads step past the parameter record to the next pair.
                            c.S1 = mem.ReadU32(c.S1);
                            c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                            c.S1 = mem.ReadU32(c.S1);
                        } while (c.V0 != 0u);
                    }
                    // The row limit is reread from +136 before each new row.
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136u);
                    c.S6 = c.S6 + 1u /*0x1*/;
                    c.V0 = c.V0 + 1u /*0x1*/;
                    c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.T0 = mem.ReadU32(c.SP + 160u);
            c.V0 = 8u /*0x8*/;
            // Only a call in which all eight rows were counted as finished advances the step.
            if (!(c.T0 != c.V0)) {
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u /*0x1*/;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // Hands off to ApplyLifeUpGlowSize_rbo5: the size goes to SP+152, the record pointer
            // from +128 into S1 and x into S4. V0 is 1 when the size is below 257; otherwise the
            // size will be replaced by 224.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
            c.S1 = mem.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            mem.WriteU32(c.SP + 152u, c.V0);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        }

        /// <summary>
        /// Speeds up the entity's fall and probes for a landing through a call via a fixed pointer.
        /// It returns true unless a landing drops the glow size at +132 to 0. In that case it sets
        /// the step to 5 and returns false, so the caller skips the glow update.
        /// </summary>
        private static bool FallLifeUp_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.RA = 2149393488u;
            // The function at this fixed address runs first, with the current registers.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
            c.A2 = c.SP + 40u;
            c.A3 = 0u;
            // The probe point is (x, y + 4), with y + 4 sign-extended from 16 bits. SP+40 is the
            // result buffer, and the speed at +12 gains 8192 on every call.
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.V0 = mem.ReadU32(c.S2 + 12u);
            c.A1 = mem.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 + 8192u;
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            mem.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149393544u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 40u);
            c.V0 = c.V0 & 1u /*0x1*/;
            // Bit 0 of the result word marks a hit. The speed is cleared, y is adjusted by the
            // halfword at SP+64 from the same buffer, and the size at +132 loses 1.
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S2 + 6u);
                mem.WriteU32(c.S2 + 12u, 0u);
                c.A0 = mem.ReadU16(c.SP + 64u);
                c.V1 = mem.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                mem.WriteU16(c.S2 + 132u, (ushort)c.V1);
                // Only the low 16 bits of the decremented size are tested, so 1 becomes 0 and ends
                // the fall, while 0 wraps to 65535 and does not.
                c.V1 = c.V1 << 16;
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                if (c.V1 == 0u) {
                    c.V0 = 5u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shrinks the glow size at +132 by 32 per call. Once the size is found at 0 or below, it
        /// is set to 16 and the step moves to 5; for example 80 becomes 48, then 16, then -16, and
        /// the next call resets it.
        /// </summary>
        private static void ShrinkLifeUpGlow_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
                c.V0 = 16u;
                mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 32u /*0x20*/;
                mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            }
            // Same hand-off as at the end of DrawLifeUpRings_rbo5, but with limit 225, so any size
            // above 224 is applied as 224.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
            c.S1 = mem.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            mem.WriteU32(c.SP + 152u, c.V0);
            c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
        }

        /// <summary>
        /// Clamps the size and writes a square centred on the entity into the record in S1. It
        /// depends on V0, S1, S4 and SP+152 from the helper called just before it. With x = 100, y
        /// = 60 and size 32, the x slots become 68 and 132 and the y slots 28 and 92.
        /// </summary>
        private static void ApplyLifeUpGlowSize_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.PSMemory mem) {
            if (c.V0 != 0) {
                c.V0 = 224u /*0xE0*/;
            } else {
                c.V0 = 224u /*0xE0*/;
                mem.WriteU32(c.SP + 152u, c.V0);
            }
            c.V0 = mem.ReadU16(c.SP + 152u);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            // The left edge goes to +8 and +32, the right edge to +20 and +44.
            mem.WriteU16(c.S1 + 32u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
            c.S4 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            // The y value is reloaded from entity +6. The lower value goes to +10 and +22, the
            // higher to +34 and +46.
            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
        }

        /// <summary>
        /// Passes the record index saved at +100 to a call through a fixed pointer. It then
        /// advances the step and lowers y at +6 by 4.
        /// </summary>
        private static void FinishLifeUp_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.A0 = mem.ReadU32(c.S2 + 100u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149393784u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The step is read after the call returns, so the value incremented is whatever is at
            // +44 at that moment.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.V1 = c.V1 + 1u /*0x1*/;
            c.V0 = c.V0 - 4u /*0x4*/;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
        }

        /// <summary>
        /// Steps an animation cursor at +48 through a halfword table. Each entry chooses a value
        /// for +38 and a pointer for +40. Every path ends with the step at +44 cleared to 0.
        /// </summary>
        private static void UpdateLifeUpAnimation_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.PSMemory mem) {
            c.V1 = mem.ReadU16(c.S2 + 48u);
            // Cursor values of 17 and above skip the table walk. Because the common tail sets bit
            // 15, a cursor left unchanged is at least 32768 and lands here on the next call.
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 1;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13920u);
                // When the word at this fixed address is 0, the cursor is reloaded from the table,
                // +38 becomes 11 and the function returns without setting bit 15.
                if (c.V0 == 0u) {
                    c.V1 = 23u /*0x17*/;
                    c.V0 = 11u;
                    mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 17964u;
                    mem.WriteU32(c.S2 + 40u, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    c.V1 = 16u /*0x10*/;
                    mem.WriteU16(c.S2 + 82u, (ushort)0);
                    mem.WriteU16(c.S2 + 80u, (ushort)0);
                    mem.WriteU8(c.S2 + 109u, (byte)c.V1);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 17224u);
                    mem.WriteU16(c.S2 + 44u, (ushort)0);
                    mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
                    return;
                }
                // Otherwise the cursor is parked at 23 with +38 = 3 and the first pointer. The
                // tail then stores 23 | 0x8000 = 32791.
                c.V1 = 23u /*0x17*/;
                mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S2 + 48u);
                c.V0 = 3u;
                mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 22744u;
                mem.WriteU32(c.S2 + 40u, c.V0);
                c.V0 = 16u;
                mem.WriteU16(c.S2 + 82u, (ushort)0);
                mem.WriteU16(c.S2 + 80u, (ushort)0);
            } else {
                // Only the low 12 bits of the entry are kept. An entry of 133 is at least 128, so
                // it selects +38 = 10 and the second pointer, leaves 5, and is stored as 5 |
                // 0x8000 = 32773.
                c.V0 = c.V1 << 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = mem.ReadU16(c.At + 17224u);
                c.V1 = c.V0 & 4095u;
                mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
                c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 3u;
                    mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 22744u;
                    mem.WriteU32(c.S2 + 40u, c.V0);
                    // Offsets +80 and +82 are cleared only on the below-128 path.
                    mem.WriteU16(c.S2 + 82u, (ushort)0);
                    mem.WriteU16(c.S2 + 80u, (ushort)0);
                } else {
                    c.V0 = 3u;
                    c.V1 = c.V1 - 128u;
                    c.V0 = 10u;
                    mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 20164u;
                    mem.WriteU32(c.S2 + 40u, c.V0);
                }
                mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S2 + 48u);
                c.V0 = 16u;
            }
            // Common tail: sets byte +109 to 16, clears the step and marks the cursor with bit 15.
            mem.WriteU8(c.S2 + 109u, (byte)c.V0);
            mem.WriteU16(c.S2 + 44u, (ushort)0);
            c.V1 = c.V1 | 32768u;
            mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
        }
    }
