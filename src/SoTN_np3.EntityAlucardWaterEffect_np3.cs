/*
 * Updates the entity whose address arrives in A0. A global flags word first picks two tuning
 * values, S6 and S7. Then func_801C4144_np3 is tried on a range of indices packed into the entity,
 * stopping at the first nonzero result. The sign of halfword FP+14, and a comparison with values
 * the entity saved on its previous call, decide whether one or eight children are made through
 * AllocEntity_np3 and CreateEntityFromEntity_np3, and whether the word at FP is adjusted. After
 * that, three global words are derived from the result, and this call's locals are saved back into
 * the entity for the next call to compare against.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS0649 // Field is never assigned to

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        #region EntityAlucardWaterEffect_np3 (Ovl_np3, 0x801CFE44)
        /// <summary>
        /// Works only through the register fields of c and memory m. A0 must hold the entity
        /// address, and the results are left in memory, not in a return register.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityAlucardWaterEffect_np3(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m is a PSMemory.
            var mem = (PSMemory)m;
            // Two global halfwords, summed below, and a global flags word are read before the
            // frame is built. The flags are kept at sp+56 for every later test.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430u);
            c.T0 = 2147942400u;
            c.T0 = mem.ReadU32(c.T0 + 12076u);
            // Opens a 160-byte frame. sp+120 to sp+156 hold the caller's S0–S7, FP and RA, which
            // come back from the same slots at exit; sp+16 to sp+59 hold this call's locals.
            c.SP = c.SP - 160u;
            mem.WriteU32(c.SP + 136u, c.S4);
            // S4 keeps the entity address for the whole method, so every S4+offset access below is
            // a field of that entity.
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 152u, c.FP);
            // FP points at a fixed global block. Its word at +0 is the only part written; +6, +8,
            // +12, +14 and +36 are read, and FP is passed in A1 to CreateEntityFromEntity_np3.
            c.FP = 2147942400u;
            c.FP = c.FP + 13272u;
            mem.WriteU32(c.SP + 156u, c.RA);
            mem.WriteU32(c.SP + 148u, c.S7);
            mem.WriteU32(c.SP + 144u, c.S6);
            mem.WriteU32(c.SP + 140u, c.S5);
            mem.WriteU32(c.SP + 132u, c.S3);
            mem.WriteU32(c.SP + 128u, c.S2);
            mem.WriteU32(c.SP + 124u, c.S1);
            mem.WriteU32(c.SP + 120u, c.S0);
            // The 16-bit sum goes to sp+24. It is passed to the probe in A1, compared with the
            // copy saved at S4+128 last call, and saved there again at the end.
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.SP + 24u, (ushort)(c.V0));
            // Tuning from flag bits 0, 1, 2 and 5 gives these values. None set: S6=40, S7=25. Bit
            // 5: S6=20, or 10 with bit 2, and S7=25. Bits 0 or 1 without bit 5: S6=12, S7=5. Bit 2
            // alone: S6=20, S7=25. S6 is the threshold compared with the result, and S7 enters
            // sp+32 and shifts children by S7-S3.
            c.V0 = c.T0 & 39u;
            if (c.V0 == 0u) { mem.WriteU32(c.SP + 56u, c.T0); goto L1; }
            mem.WriteU32(c.SP + 56u, c.T0);
            c.V0 = c.T0 & 32u;
            if (c.V0 == 0u) { c.V0 = c.T0 & 4u; }
            else {
            c.V0 = c.T0 & 4u;
            c.S6 = 20u;
            if (c.V0 == 0u) { c.S7 = 25u; goto L3; }
            c.S7 = 25u;  c.S6 = 10u; goto L3;
            }
            c.T0 = mem.ReadU32(c.SP + 56u);
            c.V0 = c.T0 & 3u;
            if (c.V0 == 0u) { c.V0 = c.T0 & 4u; }
            else {
            c.V0 = c.T0 & 4u;
            c.S6 = 12u;
            c.S7 = 5u;  goto L3;
            }
            if (c.V0 == 0u) { c.S2 = 0u; goto L4; }
            c.S2 = 0u;
            c.S6 = 20u;  goto L2;
            // Reached only when the probe returns nonzero. S0 still holds the sign-extended index
            // just tried, so sp+48 becomes index × 8. Later lookups double it, so each index picks
            // a 16-byte record; for example, index 6 gives 48 and byte offset 96.
            L0:
            Interrupts.Poll(c, m);
            c.S0 = c.S0 << 3;
            mem.WriteU16(c.SP + 48u, (ushort)(c.S0));
            goto L5;
            L1:
            c.S6 = 40u;
            L2:
            c.S7 = 25u;
            L3:
            c.S2 = 0u;
            L4:
            c.V0 = mem.ReadU16(c.FP + 6u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            // Entity halfword +48 packs the probe range: the low byte is the first index and the
            // sign-extended high byte is the count. For 0x0305, indices 5, 6 and 7 are tried at
            // most.
            c.S3 = mem.ReadU16(c.S4 + 48u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.S7 + c.V0;
            c.S1 = c.S3;
            mem.WriteU16(c.SP + 32u, (ushort)(c.V0));
            c.V0 = (uint)((int)(uint)c.S1 << 16);
            c.V0 = (uint)((int)c.V0 >> 24);
            // A count of zero or less skips probing altogether.
            if ((int)c.V0 <= 0) { c.S3 = c.S3 & 255u; }
            else {
            c.S3 = c.S3 & 255u;
            c.T0 = mem.ReadU16(c.SP + 24u);
            c.S1 = c.V0;
            c.S5 = (uint)(c.T0 << 16);
            // Each pass calls func_801C4144_np3 with A0 = index and A3 = the address of sp+16,
            // whose halfwords at sp+16 and sp+18 are read after the loop. The low halfword of V0
            // goes to sp+40.
            do {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)(uint)c.S3 << 16);
            c.S0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S0;
            c.A1 = (uint)((int)c.S5 >> 16);
            c.T0 = mem.ReadU16(c.SP + 32u);
            c.A3 = c.SP + 16u;
            c.A2 = (uint)((int)(uint)c.T0 << 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            // RA gets a fixed return-address value before each call. The caller's own RA was saved
            // at sp+156 and is restored at exit.
            c.RA = 2149335928u;
            func_801C4144_np3(c, m);
            mem.WriteU16(c.SP + 40u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 40u);
            // A nonzero result leaves at once through L0, so later indices are never tried.
            if (c.V0 != 0u) { c.V0 = c.S2 + 1u; goto L0; }
            c.V0 = c.S2 + 1u;
            c.S2 = c.V0;
            c.V0 = (uint)((int)(uint)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // The pass counter in S2 is compared as a signed 16-bit value against the count in S1.
            c.V0 = (uint)(((int)c.V0 < (int)c.S1) ? 1 : 0);
            if (c.V0 == 0u) { 
                break;
            }
            c.S3 = c.S3 + 1u;
            } while (true);
            c.S3 = c.S3 + 1u;
            }
            L5:
            c.T0 = mem.ReadU16(c.SP + 40u);
            c.V0 = mem.ReadU16(c.S4 + 44u);
            c.A0 = c.T0 & 32767u;
            // When entity halfword +44 is zero, all of the update is skipped and
            // InitializeEntity_np3 runs instead.
            if (c.V0 == 0u) { c.S3 = c.A0; }
            else {
            c.S3 = c.A0;
            // Signed FP+14 picks the branch. Negative needs this call's result zero and last
            // call's result nonzero; positive needs the reverse. Zero, or flag bits 0 or 1, go to
            // L10.
            c.V1 = (uint)(short)mem.ReadU16(c.FP + 14u);
            if (c.V1 != 0u) {
            c.T0 = mem.ReadU32(c.SP + 56u);
            c.V0 = c.T0 & 3u;
            if (c.V0 != 0u) { goto L10; }
            if ((int)c.V1 < 0) {
            // Nothing is spawned unless this call's result is zero and last call's result at
            // S4+124 is nonzero with its low 15 bits below 17.
            c.V0 = mem.ReadU16(c.SP + 40u);
            if (c.V0 != 0u) { goto L15; }
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 124u);
            if (c.V0 == 0u) { c.S1 = c.V0; goto L15; }
            c.S1 = c.V0;
            c.V0 = c.S1 & 32767u;
            c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
            if (c.V0 == 0u) { goto L15; }
            // With no result this call, the values saved at S4+140, S4+142 and S4+136 on the
            // previous call stand in for sp+16, sp+18 and sp+48.
            c.A0 = (uint)(short)mem.ReadU16(c.S4 + 140u);
            c.S1 = mem.ReadU16(c.S4 + 136u);
            // If the saved +140 value is under 14, S2 packs (14 - value) << 11, record halfword 0
            // << 8 and record halfword 6 << 5. With 10, 2 and 3 this gives 8192 + 512 + 96 = 8800.
            c.V0 = (uint)(((int)c.A0 < 14) ? 1 : 0);
            if (c.V0 == 0u) { c.V1 = 14u; }
            else {
            c.V1 = 14u;
            c.V1 = c.V1 - c.A0;
            c.V0 = (uint)((int)(uint)c.S1 << 16);
            // Sign-extending and shifting right by 15 doubles the saved index × 8 into a record
            // byte offset. Offsets 4660, 4666, 4668 and 4670 from the base are halfwords 0, 6, 8
            // and 10 of that record.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V1 << 11;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)(short)mem.ReadU16(c.At + 4660u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 4666u);
            c.A0 = c.A0 << 8;
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 << 5;
            c.S2 = c.V1 + c.V0;
            goto L6;
            }
            // Otherwise, if the saved +142 value is under 14, S2 packs (value + 14) << 11 with
            // record halfword 0 << 8 and halfword 8 << 5.
            c.A0 = (uint)(short)mem.ReadU16(c.S4 + 142u);
            c.V0 = (uint)(((int)c.A0 < 14) ? 1 : 0);
            if (c.V0 == 0u) { c.A0 = c.A0 + 14u; }
            else {
            c.A0 = c.A0 + 14u;
            c.V0 = (uint)((int)(uint)c.S1 << 16);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.A0 = c.A0 << 11;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 4660u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 4668u);
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            c.V0 = c.V0 << 5;
            c.S2 = c.A0 + c.V0;
            goto L6;
            }
            // When both saved values are 14 or more, only halfword 0 << 8 is packed.
            c.V0 = (uint)((int)(uint)c.S1 << 16);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 4660u);
            c.S2 = c.V0 << 8;
            L6:
            c.V0 = c.S2 >> 8;
            c.V0 = c.V0 & 7u;
            c.V1 = c.V0;
            if (c.V1 == 0u) { c.S1 = c.V0; }
            else {
            c.S1 = c.V0;
            c.V0 = 7u;
            if (c.V1 != c.V0) { c.V0 = c.S1 << 16; goto L7; }
            c.V0 = c.S1 << 16;
            }
            c.V0 = c.S2 >> 5;
            c.V0 = c.V0 & 7u;
            c.V1 = c.V0;
            if (c.V1 == 0u) { c.S1 = c.V0; }
            else {
            c.S1 = c.V0;
            c.V0 = 7u;
            if (c.V1 != c.V0) { c.V0 = c.S1 << 16; goto L7; }
            c.V0 = c.S1 << 16;
            }
            c.S1 = 0u;
            c.V0 = c.S1 << 16;
            L7:
            if (c.V0 == 0u) { c.S6 = c.S1 << 4; }
            else {
            c.S6 = c.S1 << 4;
            c.S2 = 0u;
            // S5 and S5 + 6016 are the bounds given to AllocEntity_np3. A zero return stops at
            // L15, and children made so far stay.
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 10152u;
            c.S1 = c.S7 - c.S3;
            do {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016u;
            c.RA = 2149336376u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 47u; goto L15; }
            c.A0 = 47u;
            c.A1 = c.FP;
            c.A2 = c.S0;
            c.RA = 2149336400u;
            CreateEntityFromEntity_np3(c, m);
            c.T0 = 2149056512u;
            c.T0 = c.T0 + 4670u;
            // Each child's +48 = halfword 10 of the record saved at S4+136, plus S1 × 16, plus the
            // pass number 0–7; for example, 100 and S1 = 2 give 132 to 139. Each child's +6 moves
            // by S7 - S3.
            c.V0 = mem.ReadU16(c.S4 + 136u);
            c.V1 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.T0;
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = c.V1 + c.S1;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
            c.V0 = c.V0 + c.S6;
            c.V0 = c.S2 + c.V0;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = c.S2 + 1u;
            c.S2 = c.V0;
            c.V0 = (uint)((int)(uint)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // FP+36 is read before the exit test, so the eighth child gets its +36 from the write
            // after the loop.
            c.V1 = mem.ReadU16(c.FP + 36u);
            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
            if (c.V0 == 0u) { 
                break;
            }
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V1));
            } while (true);
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V1));
            goto L15;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149336504u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 45u; goto L15; }
            c.A0 = 45u;
            c.A1 = c.FP;
            c.A2 = c.S0;
            c.RA = 2149336528u;
            CreateEntityFromEntity_np3(c, m);
            // The single child's +2 is the saved S4+128 minus a global halfword. Its +6 is the
            // saved S4+130 minus the low 15 bits of last call's result and minus another global
            // halfword.
            c.V0 = mem.ReadU16(c.S4 + 128u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430u);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S4 + 124u);
            c.V0 = mem.ReadU16(c.S4 + 130u);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 12434u);
            c.V1 = c.V1 & 32767u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.FP + 36u);
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            // The child's +48 is the low 16 bits of S2 + 1 when the signed word FP+12 exceeds
            // -262144, else of S2.
            c.V1 = mem.ReadU32(c.FP + 12u);
            c.V0 = 4294705152u;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0u) { c.V0 = c.S2 + 1u; }
            else {
            c.V0 = c.S2 + 1u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            goto L15;
            }
            mem.WriteU16(c.S0 + 48u, (ushort)(c.S2));
            goto L15;
            }
            // The positive branch needs this call's result nonzero with low 15 bits (A0 from L5)
            // below 9, and last call's result zero.
            c.V0 = mem.ReadU16(c.SP + 40u);
            if (c.V0 == 0u) { c.V0 = (uint)(((int)c.A0 < 9) ? 1 : 0); goto L15; }
            c.V0 = (uint)(((int)c.A0 < 9) ? 1 : 0);
            if (c.V0 == 0u) { goto L15; }
            c.V0 = mem.ReadU16(c.S4 + 124u);
            if (c.V0 != 0u) { goto L15; }
            // This is the same packing as the negative branch, but it uses this call's sp+16,
            // sp+18 and sp+48, so the record is the one just found.
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 16u);
            c.V0 = (uint)(((int)c.A0 < 14) ? 1 : 0);
            if (c.V0 == 0u) { c.V1 = 14u; }
            else {
            c.V1 = 14u;
            c.V1 = c.V1 - c.A0;
            c.V0 = mem.ReadU16(c.SP + 48u);
            c.V1 = c.V1 << 11;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)(short)mem.ReadU16(c.At + 4660u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 4666u);
            c.A0 = (uint)(int)((int)(uint)c.A0 << 8);
            c.V1 = c.V1 + c.A0;
            c.V0 = (uint)(int)((int)(uint)c.V0 << 5);
            c.S2 = c.V1 + c.V0;
            goto L8;
            }
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 18u);
            c.V0 = (uint)(((int)c.A0 < 14) ? 1 : 0);
            if (c.V0 == 0u) { c.A0 = c.A0 + 14u; }
            else {
            c.A0 = c.A0 + 14u;
            c.V0 = mem.ReadU16(c.SP + 48u);
            c.A0 = (uint)(int)((int)(uint)c.A0 << 11);
            c.V0 = (uint)(int)((int)(uint)c.V0 << 1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 4660u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 4668u);
            c.V1 = (uint)(int)((int)(uint)c.V1 << 8);
            c.A0 = c.A0 + c.V1;
            c.V0 = (uint)(int)((int)(uint)c.V0 << 5);
            c.S2 = c.A0 + c.V0;
            goto L8;
            }
            c.V0 = mem.ReadU16(c.SP + 48u);
            c.V0 = (uint)(int)((int)(uint)c.V0 << 1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 4660u);
            c.S2 = (uint)(int)((int)(uint)c.V0 << 8);
            L8:
            c.V0 = c.S2 >> 8;
            c.V0 = c.V0 & 7u;
            c.V1 = c.V0;
            if (c.V1 == 0u) { c.S1 = c.V0; }
            else {
            c.S1 = c.V0;
            c.V0 = 7u;
            if (c.V1 != c.V0) { c.V0 = c.S1 << 16; goto L9; }
            c.V0 = c.S1 << 16;
            }
            c.V0 = c.S2 >> 5;
            c.V0 = c.V0 & 7u;
            c.V1 = c.V0;
            if (c.V1 == 0u) { c.S1 = c.V0; }
            else {
            c.S1 = c.V0;
            c.V0 = 7u;
            if (c.V1 != c.V0) { c.V0 = c.S1 << 16; goto L9; }
            c.V0 = c.S1 << 16;
            }
            c.S1 = 0u;
            c.V0 = c.S1 << 16;
            L9:
            if (c.V0 != 0u) {
            c.S2 = 0u;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 10152u;
            c.V0 = mem.ReadU16(c.SP + 48u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 4670u;
            c.V0 = c.V0 << 1;
            c.S6 = c.V0 + c.V1;
            do {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016u;
            c.RA = 2149336984u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 47u; goto L15; }
            c.A0 = 47u;
            c.A1 = c.FP;
            c.A2 = c.S0;
            c.RA = 2149337008u;
            CreateEntityFromEntity_np3(c, m);
            c.V0 = mem.ReadU16(c.S6);
            c.V1 = c.S1 << 4;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.S2 + c.V0;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.S7 - c.S3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = c.S2 + 1u;
            c.S2 = c.V0;
            c.V0 = (uint)((int)(uint)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = mem.ReadU16(c.FP + 36u);
            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
            if (c.V0 == 0u) { 
                break;
            }
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V1));
            } while (true);
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V1));
            goto L15;
            }
            // One child with 45. Its +48 ends as the low 16 bits of S2, its +6 moves by S7 - S3,
            // and its +36 is copied from FP+36.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149337100u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 45u; goto L15; }
            c.A0 = 45u;
            c.A1 = c.FP;
            c.A2 = c.S0;
            c.RA = 2149337124u;
            CreateEntityFromEntity_np3(c, m);
            c.V1 = mem.ReadU32(c.FP + 12u);
            c.V0 = 262144u;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.S2 + 1u; }
            else {
            c.V0 = c.S2 + 1u;
            c.V0 = c.S2 + 2u;
            }
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.S7 - c.S3;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.S2));
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.FP + 36u);
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            goto L15;
            }
            c.T0 = mem.ReadU32(c.SP + 56u);
            L10:
            c.V0 = c.T0 & 2u;
            if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.SP + 40u);
            if (c.V0 != 0u) {
            // S4+126 is a countdown. A child with 46 can be made only while it is zero; each one
            // sets it to 8, and L15 lowers it once per call, so such spawns are at least eight
            // calls apart.
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 126u);
            if (c.V0 == 0u) {
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 4670u;
            c.V0 = mem.ReadU16(c.SP + 48u);
            // If sp+24 equals the copy saved at S4+128, the second variant after this block is
            // used; otherwise the first.
            c.T0 = mem.ReadU16(c.SP + 24u);
            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 128u);
            c.S5 = c.V0 << 1;
            c.V0 = (uint)((int)(uint)c.T0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.At = 2149056512u;
            c.At = c.At + c.S5;
            c.S1 = mem.ReadU16(c.At + 4670u);
            if (c.V0 == c.V1) { c.V0 = c.S3 << 16; }
            else {
            c.V0 = c.S3 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            // Spawning needs S6 (low 16 bits) at least S3 and both halfwords at sp+16 and sp+18 at
            // least 6. Any failed test, or a zero from AllocEntity_np3, goes to L12 without a
            // child.
            c.S2 = c.S6 & 65535u;
            c.V0 = (uint)(((int)c.S2 < (int)c.S5) ? 1 : 0);
            if (c.V0 != 0u) { goto L12; }
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 16u);
            c.V0 = (uint)(((int)c.V0 < 6) ? 1 : 0);
            if (c.V0 != 0u) { goto L12; }
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 18u);
            c.V0 = (uint)(((int)c.V0 < 6) ? 1 : 0);
            if (c.V0 != 0u) { goto L12; }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149337364u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 46u; goto L12; }
            c.A0 = 46u;
            c.A1 = c.FP;
            c.A2 = c.S0;
            c.RA = 2149337388u;
            CreateEntityFromEntity_np3(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.S7 - c.S3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            // When word FP+8 is nonzero, the child's +48 is (S6 - S3) >> 3, with 5 lowered to 4;
            // otherwise it is 0. S6 = 40 and S3 = 0 give 5, which is stored as 4.
            c.V0 = mem.ReadU32(c.FP + 8u);
            if (c.V0 != 0u) {
            c.V0 = c.S2 - c.S5;
            c.V0 = (uint)((int)c.V0 >> 3);
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = 5u;
            if (c.V1 == c.V0) {
            c.V0 = 4u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            } else {
            mem.WriteU16(c.S0 + 48u, (ushort)0);
            }
            // The child also gets +136 = sp+48 and +138 = record halfword 10. Its +48 is finished
            // by OR-ing in record halfword 0 << 8.
            c.V0 = mem.ReadU16(c.SP + 48u);
            c.T0 = mem.ReadU16(c.SP + 48u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 4660u);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            mem.WriteU16(c.S0 + 136u, (ushort)(c.T0));
            mem.WriteU16(c.S0 + 138u, (ushort)(c.S1));
            c.V1 = c.V1 << 8;
            c.V0 = c.V0 | c.V1;
            goto L11;
            }
            // When sp+24 is unchanged, this variant also needs record halfword 10 nonzero and
            // passes the same threshold and sp+16/sp+18 tests. Its +48 is record halfword 0 << 8,
            // read at S2 + S5 - 10, which lands on offset 4660.
            c.V0 = c.S1 << 16;
            if (c.V0 == 0u) { c.V1 = c.S3 << 16; goto L12; }
            c.V1 = c.S3 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.S6 & 65535u;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 != 0u) { goto L12; }
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 16u);
            c.V0 = (uint)(((int)c.V0 < 6) ? 1 : 0);
            if (c.V0 != 0u) { goto L12; }
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 18u);
            c.V0 = (uint)(((int)c.V0 < 6) ? 1 : 0);
            if (c.V0 != 0u) { goto L12; }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149337600u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 46u; goto L12; }
            c.A0 = 46u;
            c.A1 = c.FP;
            c.A2 = c.S0;
            c.RA = 2149337624u;
            CreateEntityFromEntity_np3(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.S7 - c.S3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = c.S2 + c.S5;
            c.V0 = mem.ReadU16(c.V0 - 10u);
            c.T0 = mem.ReadU16(c.SP + 48u);
            mem.WriteU16(c.S0 + 138u, (ushort)(c.S1));
            c.V0 = (uint)(int)((int)(uint)c.V0 << 8);
            mem.WriteU16(c.S0 + 136u, (ushort)(c.T0));
            L11:
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.FP + 36u);
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            c.V0 = 8u;
            mem.WriteU16(c.S4 + 126u, (ushort)(c.V0));
            }
            L12:
            c.V0 = mem.ReadU16(c.SP + 40u);
            if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.SP + 48u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.S1 = mem.ReadU16(c.At + 4670u);
            c.V0 = c.S1 + 4096u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(((int)c.V0 < 8193) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.S3 << 16; }
            else {
            // Outside that band: S3 below S6 scales the value by S3/80. Otherwise flag bit 0
            // scales it by 3/4, and its absence by 1/2, all truncated toward zero.
            c.V0 = c.S3 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.S6 & 65535u;
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.S1 << 16; }
            else {
            c.V0 = c.S1 << 16;
            c.T0 = mem.ReadU32(c.SP + 56u);
            c.V0 = c.T0 & 1u;
            if (c.V0 == 0u) { c.V0 = c.S1 << 16; }
            else {
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Triple and shift right 2; adding 3 first for negatives rounds toward zero. For
            // -4501: -13503 becomes -13500, and >> 2 gives -3375 instead of -3376.
            c.V1 = c.V0 + c.V0;
            c.V1 = c.V1 + c.V0;
            if ((int)c.V1 >= 0) { c.S1 = (uint)((int)c.V1 >> 2); goto L13; }
            c.S1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 + 3u;
            c.S1 = (uint)((int)c.V1 >> 2);
            goto L13;
            }
            // Adding the sign bit before the arithmetic shift rounds toward zero, so -5001 gives
            // -2500.
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.S1 = (uint)((int)c.V1 >> 1);
            goto L13;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            
            // S1 × S3 is divided by 80. Multiplying by 1717986919, taking the high word >> 5 and
            // subtracting the sign word gives the quotient truncated toward zero; 5000 × 8 = 40000
            // gives 500.
            long hilo = (long)(int)(uint)c.V0 * (long)(int)(uint)c.V1;
            c.LO = (uint)(hilo & 0x00000000FFFFFFFFL);
            c.HI = (uint)((hilo >> 32) & 0x00000000FFFFFFFFL);
            c.V1 = c.LO;
            c.V0 = 1717960704u;
            c.V0 = c.V0 | 26215u;
            hilo = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(hilo & 0x00000000FFFFFFFFL);
            c.HI = (uint)((hilo >> 32) & 0x00000000FFFFFFFFL);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.S1 = c.V0 - c.V1;
            L13:
            c.V0 = (uint)((int)(uint)c.S1 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            if ((int)c.V1 < 0) {
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u) { c.V0 = c.S1 << 16; goto L14; }
            c.V0 = c.S1 << 16;
            }
            if ((int)c.V1 <= 0) { 
            goto L15;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u) { c.V0 = c.S1 << 16; goto L15; }
            c.V0 = c.S1 << 16;
            L14:
            c.V1 = mem.ReadU32(c.FP);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.FP, (uint)(c.V0));
            }
            }
            }
            }
            L15:
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 126u);
            if (c.V0 == 0u) { c.V1 = c.V0; }
            else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1u;
            mem.WriteU16(c.S4 + 126u, (ushort)(c.V0));
            }
            // The signed S3 goes to a global word. The next two words get S3 minus a
            // flag-dependent amount, or 0 when S3 does not exceed that amount.
            c.V0 = c.S3 << 16;
            c.T0 = mem.ReadU32(c.SP + 56u);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29768u, (uint)(c.V1));
            // The amounts by flag bits are: none of 0, 1, 2 and 5 gives 16 and 48; bit 5 with bit
            // 2 gives 4 and 12; bit 5 alone gives 8 and 24; bits 0 or 1 give 6 and 16; bit 2 alone
            // gives 8 and 24. With no flags and S3 = 20, the words get 20, 4 and 0.
            c.V0 = c.T0 & 39u;
            if (c.V0 == 0u) { c.V0 = c.T0 & 32u; }
            else {
            c.V0 = c.T0 & 32u;
            if (c.V0 == 0u) { c.V0 = c.T0 & 4u; }
            else {
            c.V0 = c.T0 & 4u;
            if (c.V0 == 0u) { c.V0 = (uint)(((int)c.V1 < 5) ? 1 : 0); goto L17; }
            c.V0 = (uint)(((int)c.V1 < 5) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 4u; }
            else {
            c.V0 = c.V1 - 4u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, (uint)(c.V0));
            c.V0 = c.S3 << 16;
            goto L16;
            }
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, 0u);
            c.V0 = c.S3 << 16;
            L16:
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 13) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 12u; goto L25; }
            c.V0 = c.V1 - 12u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29776u, (uint)(c.V0));
            goto L26;
            L17:
            c.V0 = (uint)(((int)c.V1 < 9) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 8u; }
            else {
            c.V0 = c.V1 - 8u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, (uint)(c.V0));
            c.V0 = c.S3 << 16;
            goto L18;
            }
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, 0u);
            c.V0 = c.S3 << 16;
            L18:
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 25) ? 1 : 0);
            if (c.V0 == 0u) { c.V0 = c.V1 - 24u; goto L23; }
            c.V0 = c.V1 - 24u;
            goto L25;
            }
            // Bit 5 is clear here, so bits 0 or 1 select 6 and 16.
            c.T0 = mem.ReadU32(c.SP + 56u);
            c.V0 = c.T0 & 3u;
            if (c.V0 == 0u) { c.V0 = (uint)(((int)c.V1 < 7) ? 1 : 0); }
            else {
            c.V0 = (uint)(((int)c.V1 < 7) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 6u; }
            else {
            c.V0 = c.V1 - 6u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, (uint)(c.V0));
            c.V0 = c.S3 << 16;
            goto L19;
            }
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, 0u);
            c.V0 = c.S3 << 16;
            L19:
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 17) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 16u; goto L25; }
            c.V0 = c.V1 - 16u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29776u, (uint)(c.V0));
            goto L26;
            }
            // Bit 2 alone uses 8 and 24, sharing the store at L23.
            c.V0 = c.T0 & 4u;
            if (c.V0 == 0u) { c.V0 = (uint)(((int)c.V1 < 9) ? 1 : 0); goto L26; }
            c.V0 = (uint)(((int)c.V1 < 9) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 8u; }
            else {
            c.V0 = c.V1 - 8u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, (uint)(c.V0));
            c.V0 = c.S3 << 16;
            goto L20;
            }
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, 0u);
            c.V0 = c.S3 << 16;
            L20:
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 25) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 24u; goto L25; }
            c.V0 = c.V1 - 24u;
            L23:
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29776u, (uint)(c.V0));
            goto L26;
            }
            // None of the four flag bits is set: subtract 16, then 48.
            c.V0 = (uint)(((int)c.V1 < 17) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 16u; }
            else {
            c.V0 = c.V1 - 16u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, (uint)(c.V0));
            c.V0 = c.S3 << 16;
            goto L21;
            }
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29772u, 0u);
            c.V0 = c.S3 << 16;
            L21:
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 49) ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = c.V1 - 48u; }
            else {
            c.V0 = c.V1 - 48u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29776u, (uint)(c.V0));
            goto L26;
            }
            L25:
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29776u, 0u);
            goto L26;
            }
            // This runs only when entity halfword +44 is zero. A0 is a table address, and the
            // saving at L26 still follows.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2656u;
            c.RA = 2149338448u;
            InitializeEntity_np3(c, m);
            L26:
            c.T0 = mem.ReadU16(c.SP + 40u);
            mem.WriteU16(c.S4 + 124u, (ushort)(c.T0));
            c.T0 = mem.ReadU16(c.SP + 24u);
            mem.WriteU16(c.S4 + 128u, (ushort)(c.T0));
            c.T0 = mem.ReadU16(c.SP + 32u);
            mem.WriteU16(c.S4 + 130u, (ushort)(c.T0));
            c.T0 = mem.ReadU16(c.SP + 48u);
            mem.WriteU16(c.S4 + 136u, (ushort)(c.T0));
            c.V0 = mem.ReadU16(c.SP + 16u);
            mem.WriteU16(c.S4 + 140u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.SP + 18u);
            mem.WriteU16(c.S4 + 142u, (ushort)(c.V0));
            // Restores the caller's registers from the slots filled on entry and releases the
            // 160-byte frame.
            c.RA = mem.ReadU32(c.SP + 156u);
            c.FP = mem.ReadU32(c.SP + 152u);
            c.S7 = mem.ReadU32(c.SP + 148u);
            c.S6 = mem.ReadU32(c.SP + 144u);
            c.S5 = mem.ReadU32(c.SP + 140u);
            c.S4 = mem.ReadU32(c.SP + 136u);
            c.S3 = mem.ReadU32(c.SP + 132u);
            c.S2 = mem.ReadU32(c.SP + 128u);
            c.S1 = mem.ReadU32(c.SP + 124u);
            c.S0 = mem.ReadU32(c.SP + 120u);
            c.SP = c.SP + 160u;
        }
        #endregion
    }
}
