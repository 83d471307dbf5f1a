/*
 * Updates one entity per call, passed in A0, which keeps a single chained primitive lined up with
 * halfwords read from globals near 0x80070000 and tints it by a per-variant record scaled by the
 * halfword at entity+144. The entity is destroyed at once when a masked global status word is
 * nonzero, when either of two global halfwords is zero, or when the +13316/+13294 pair matches
 * 0x22 and 0x810D. Otherwise entity+2, +6 and +20 are refreshed, and the step counter at entity+44
 * picks allocation, table-driven steps, a countdown or plain drawing. The variant in bits 8-14 of
 * entity+48 indexes jump tables whose entries are addresses matched against labels in this method,
 * and drawing sizes the quad from two lookup tables, mirrors it on entity+20, then calls
 * func_800EB758 and func_8010DFF0. The labels after L_Epilogue are reached only through those
 * tables; they seed, move, dim and hide a chain of primitives through S4 and S5 and leave via
 * L_Return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dra {
        // Symbol: EntityPlayerOutline
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPlayerOutline(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is some other IMemory, so callers must
            // pass a PSMemory; the untyped m is still what gets handed on to every callee.
            var mem = (PSMemory)m;
            // Reserves an 88-byte frame: S0-S7, FP and RA are saved at SP+48 through SP+84 and
            // restored in L_Epilogue, SP+16 and SP+20 carry the two extra arguments for
            // func_800EB758, and SP+24, SP+32 and SP+40 hold three halfwords computed during setup
            // and reused by the draw loop.
            c.SP = c.SP - 88;
            mem.WriteU32(c.SP + 52, c.S1);
            // S1 holds the entity pointer for the whole main path; every entity+N in these
            // comments means S1+N.
            c.S1 = c.A0;
            // The mask is built in two steps as 0x01040000 | 135 = 0x01040087; if the word at
            // 0x80070000+12076 shares any of those bits, the entity is destroyed before anything
            // is written to it.
            c.V1 = 0x01040000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V1 = c.V1 | 135;
            mem.WriteU32(c.SP + 84, c.RA);
            mem.WriteU32(c.SP + 80, c.FP);
            mem.WriteU32(c.SP + 76, c.S7);
            mem.WriteU32(c.SP + 72, c.S6);
            mem.WriteU32(c.SP + 68, c.S5);
            mem.WriteU32(c.SP + 64, c.S4);
            mem.WriteU32(c.SP + 60, c.S3);
            mem.WriteU32(c.SP + 56, c.S2);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                // S0 is stored in both arms so it is saved whichever way the test goes, because
                // L_Epilogue restores it on every exit through it.
                mem.WriteU32(c.SP + 48, c.S0);
                goto L_Destroy;
            }
            mem.WriteU32(c.SP + 48, c.S0);
            c.V0 = 0x80070000;
            // Only the low 15 bits of this halfword count, so 0x8000 is treated as zero and also
            // destroys the entity; the same masked value is read again below to index the first
            // lookup table.
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13358);
            c.V0 = c.V0 & 32767;
            if (c.V0 == 0) {
                goto L_Destroy;
            }
            c.V0 = 0x80070000;
            // A zero here destroys the entity as well; V0 is loaded with 0x22 in both arms for the
            // comparison that follows.
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13356);
            if (c.V0 == 0) {
                c.V0 = 0x22;
                goto L_Destroy;
            }
            c.V0 = 0x22;
            c.V1 = 0x80070000;
            // When the halfword at +13316 is not 0x22, setup goes ahead; when it is 0x22, the
            // entity survives only if the halfword at +13294 differs from 0x810D.
            c.V1 = mem.ReadU16(c.V1 + 13316);
            if (c.V1 != c.V0) {
                c.V0 = 0x810D;
                goto L_Setup;
            }
            c.V0 = 0x810D;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13294);
            if (c.V1 == c.V0) {
                goto L_Destroy;
            }
            L_Setup:
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 13274;
            c.V0 = mem.ReadU16(c.S0);
            // entity+2, +6 and +20 are refreshed from globals on every call. S3 and S7 read
            // entity+2 and +6 back unsigned, so a negative position becomes a large value, but its
            // low 16 bits still come out right when the sums are written back as halfwords.
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.S3 = mem.ReadU16(c.S1 + 2);
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292);
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            // The masked halfword times 4 indexes a pointer table at 0x800D0000-3292. The record
            // it points to supplies three halfwords: the first selects an entry in a second
            // pointer table, the second plus byte 2 becomes the offset S6 applied to entity+2, and
            // the third plus byte 3 becomes the step stored at SP+24 and added to entity+6.
            c.V0 = mem.ReadU16(c.V0 + 13358);
            c.S7 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 & 32767;
            c.V0 = c.V0 << 2;
            c.At = 0x800D0000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU32(c.At - 3292);
            c.A1 = 0x80070000;
            c.A1 = (uint)(int)(short)mem.ReadU16(c.A1 + 13302);
            c.V0 = mem.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            c.T0 = mem.ReadU16(c.V1);
            c.V0 = c.V0 & 32767;
            c.V0 = c.V0 << 2;
            c.At = 0x80140000;
            c.At = c.V0 + c.At;
            // The first halfword, masked to 15 bits and scaled by 4, indexes a pointer table at
            // 0x80140000-16352. The four bytes at that pointer feed, in order, the span at SP+32
            // and FP, the span at SP+40, the S6 offset and the SP+24 step.
            c.V0 = mem.ReadU32(c.At - 16352);
            c.T1 = mem.ReadU16(c.V1 + 2);
            c.A2 = mem.ReadU8(c.V0);
            c.A0 = mem.ReadU8(c.V0 + 1);
            c.A3 = mem.ReadU8(c.V0 + 2);
            c.V1 = mem.ReadU8(c.V0 + 3);
            c.V0 = mem.ReadU8(c.S1 + 25);
            // entity+30 gets the signed halfword from +13302, and bits 0 and 1 of entity+25 are
            // forced on every frame; entity+25 is later passed to func_800EB758 in A3.
            mem.WriteU16(c.S1 + 30, (ushort)(c.A1 & 0xFFFF));
            c.V0 = c.V0 | 3;
            // FP = byte 0 + 4 stays in a register for the byte writes at prim+12/24/36/48. SP+32
            // gets (FP & 0xFF) - 4, which equals byte 0 up to 251; for 252 to 255 the 8-bit wrap
            // makes it negative, e.g. byte 0 = 253 gives FP = 257, masked to 1, stored as 0xFFFD.
            c.FP = c.A2 + 4;
            c.A0 = c.A0 + 1;
            mem.WriteU8(c.S1 + 25, (byte)(c.V0 & 0xFF));
            c.V0 = c.FP & 0xFF;
            c.V0 = c.V0 - 4;
            // SP+40 gets ((byte 1 + 1) & 0xFF) - 1, which equals byte 1 except that 255 wraps to
            // 0xFFFF.
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 - 1;
            c.T1 = c.T1 + c.V1;
            mem.WriteU16(c.SP + 32, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.SP + 40, (ushort)(c.A0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = 0x800B0000;
            c.V1 = c.V1 - 9800;
            mem.WriteU16(c.SP + 24, (ushort)(c.T1 & 0xFFFF));
            // Bits 8-14 of entity+48 give a variant from 0 to 127 in S5. A1 = S5*4 is its
            // jump-table offset, and S4 = 0x800B0000-9800 + S5*10 (5*S5 via shift-and-add, then
            // doubled) points to a 10-byte record whose signed halfwords at 0, 2 and 4 scale the
            // three channel bytes and whose halfwords at 6 and 8 seed the primitive. Variant 3
            // gives A1 = 12 and S4 = base + 30.
            c.V0 = c.V0 & 32512;
            c.V0 = c.V0 >> 8;
            c.S5 = c.V0;
            c.A0 = c.V0;
            c.A1 = c.A0 << 2;
            c.V0 = c.A1 + c.A0;
            c.V0 = c.V0 << 1;
            c.S4 = c.V0 + c.V1;
            // The step at entity+44 picks the path: 0 allocates, 1 and 2 use their own jump
            // tables, 3 counts down to destruction, and any other value just draws. The step is
            // read unsigned, so once 1 is excluded the below-2 test can only mean 0. S6 is set in
            // both arms so it holds the offset on every path.
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.S6 = c.T0 + c.A3;
                goto L_State1;
            }
            c.S6 = c.T0 + c.A3;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A0 = 4;
                    goto L_AllocOutline;
                }
                c.A0 = 4;
                goto L_Update;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto L_State2;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) {
                goto L_Update;
            }
            goto L_State3;
            L_AllocOutline:
            c.A1 = 1;
            c.RA = 0x8011DBD8;
            AllocPrimitives(c, m);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S1 + 100, c.V0);
                goto L_Destroy;
            }
            mem.WriteU32(c.S1 + 100, c.V0);
            c.S2 = 0;
            c.A1 = 24;
            // A0 points at the halfword at 0x80070000+13308, which the init loop reads on each
            // pass; entity+52 is set to 0x04870000.
            c.A0 = c.S0 + 34;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = 0x04870000;
            mem.WriteU32(c.S1 + 52, c.V0);
            // Primitive addresses are index*52 + 0x80086FEC: ((i<<1)+i)<<2 is 12i, adding i gives
            // 13i, and shifting by 2 gives 52i, so index 5 lands 260 bytes past the base. The
            // draw, seeding and fade paths use the same formula.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            L_InitPrimLoop:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 26, (ushort)(c.A1 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S4 + 6);
            mem.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.A0);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S4 + 8);
            c.S2 = c.S2 + 1;
            c.V0 = c.V0 + 772;
            mem.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
            c.S0 = mem.ReadU32(c.S0);
            if ((int)c.S2 <= 0) {
                c.V1 = c.S5;
                goto L_InitPrimLoop;
            }
            c.V1 = c.S5;
            // Variants 24 and above skip the table and only advance the step; the others load the
            // word at 0x800E0000+7060+S5*4 and jump to the label with that address.
            c.V0 = (uint)(c.V1 < 24 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_AdvanceState;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x800E0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 7060);
            switch (c.V0) {
                case 0x8011DC7C: goto L_8011DC7C;
                case 0x8011DCA4: goto L_8011DCA4;
                case 0x8011DCCC: goto L_8011DCCC;
                case 0x8011DCF4: goto L_8011DCF4;
                case 0x8011DD78: goto L_8011DD78;
                case 0x8011DD88: goto L_8011DD88;
                case 0x8011DDD4: goto L_8011DDD4;
                case 0x8011DE08: goto L_8011DE08;
                case 0x8011DE3C: goto L_8011DE3C;
                case 0x8011E588: goto L_8011E588;
                case 0x8011E590: goto L_8011E590;
                case 0x8011E598: goto L_8011E598;
                case 0x8011E5BC: goto L_8011E5BC;
                case 0x8011E5C4: goto L_8011E5C4;
                case 0x8011E650: goto L_8011E650;
                case 0x8011E68C: goto L_8011E68C;
                case 0x8011E6BC: goto L_8011E6BC;
                case 0x8011E728: goto L_8011E728;
                case 0x8011E7C0: goto L_8011E7C0;
                case 0x8011E82C: goto L_8011E82C;
                case 0x8011E88C: goto L_8011E88C;
                case 0x8011E8BC: goto L_8011E8BC;
                case 0x8011E918: goto L_8011E918;
                case 0x8011E94C: goto L_8011E94C;
                case 0x8011E9DC: goto L_8011E9DC;
                case 0x8011E9F0: goto L_8011E9F0;
                case 0x8011EA0C: goto L_8011EA0C;
                case 0x8011EA70: goto L_8011EA70;
                case 0x8011EAE4: goto L_8011EAE4;
                case 0x8011EB2C: goto L_8011EB2C;
                case 0x8011EB98: goto L_8011EB98;
                case 0x8011EBF4: goto L_8011EBF4;
                case 0x8011EC20: goto L_8011EC20;
                case 0x8011EC9C: goto L_8011EC9C;
                case 0x8011ED50: goto L_8011ED50;
                // An address matching none of the listed labels is passed to Dispatcher.Call, and
                // the method returns right after it.
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L_8011DC7C:
            c.V0 = 0x80;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13298);
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13300);
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            goto L_SetupDone;
            L_8011DCA4:
            c.V0 = 0xC0;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13298);
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13300);
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            goto L_SetupDone;
            L_8011DCCC:
            c.V0 = 0x100;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13298);
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13300);
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            goto L_SetupDone;
            L_8011DCF4:
            c.V0 = 0x80;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13298);
            // Adds 96 to the halfwords copied from +13298 and +13300 before they go to entity+26
            // and +28.
            c.V0 = c.V0 + 96;
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13300);
            c.V0 = c.V0 + 96;
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            L_SetupDone:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13306);
            mem.WriteU16(c.S1 + 34, (ushort)(c.V0 & 0xFFFF));
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13304);
            c.V0 = 8;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 32, (ushort)(c.V1 & 0xFFFF));
            L_AdvanceState:
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_StoreState;
            L_8011DD78:
            c.V0 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V0 & 0xFFFF));
            L_8011DD88:
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_Update;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto L_StoreState;
            L_State1:
            c.V0 = (uint)(c.A0 < 24 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_Update;
            }
            c.At = 0x800E0000;
            c.At = c.At + c.A1;
            c.V0 = mem.ReadU32(c.At + 7156);
            switch (c.V0) {
                case 0x8011DD78: goto L_8011DD78;
                case 0x8011DD88: goto L_8011DD88;
                case 0x8011DDD4: goto L_8011DDD4;
                case 0x8011DE08: goto L_8011DE08;
                case 0x8011DE3C: goto L_8011DE3C;
                case 0x8011E588: goto L_8011E588;
                case 0x8011E590: goto L_8011E590;
                case 0x8011E598: goto L_8011E598;
                case 0x8011E5BC: goto L_8011E5BC;
                case 0x8011E5C4: goto L_8011E5C4;
                case 0x8011E650: goto L_8011E650;
                case 0x8011E68C: goto L_8011E68C;
                case 0x8011E6BC: goto L_8011E6BC;
                case 0x8011E728: goto L_8011E728;
                case 0x8011E7C0: goto L_8011E7C0;
                case 0x8011E82C: goto L_8011E82C;
                case 0x8011E88C: goto L_8011E88C;
                case 0x8011E8BC: goto L_8011E8BC;
                case 0x8011E918: goto L_8011E918;
                case 0x8011E94C: goto L_8011E94C;
                case 0x8011E9DC: goto L_8011E9DC;
                case 0x8011E9F0: goto L_8011E9F0;
                case 0x8011EA0C: goto L_8011EA0C;
                case 0x8011EA70: goto L_8011EA70;
                case 0x8011EAE4: goto L_8011EAE4;
                case 0x8011EB2C: goto L_8011EB2C;
                case 0x8011EB98: goto L_8011EB98;
                case 0x8011EBF4: goto L_8011EBF4;
                case 0x8011EC20: goto L_8011EC20;
                case 0x8011EC9C: goto L_8011EC9C;
                case 0x8011ED50: goto L_8011ED50;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L_State2:
            c.V0 = (uint)(c.A0 < 24 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_Update;
            }
            c.At = 0x800E0000;
            c.At = c.At + c.A1;
            c.V0 = mem.ReadU32(c.At + 7252);
            switch (c.V0) {
                case 0x8011DDD4: goto L_8011DDD4;
                case 0x8011DE08: goto L_8011DE08;
                case 0x8011DE3C: goto L_8011DE3C;
                case 0x8011E588: goto L_8011E588;
                case 0x8011E590: goto L_8011E590;
                case 0x8011E598: goto L_8011E598;
                case 0x8011E5BC: goto L_8011E5BC;
                case 0x8011E5C4: goto L_8011E5C4;
                case 0x8011E650: goto L_8011E650;
                case 0x8011E68C: goto L_8011E68C;
                case 0x8011E6BC: goto L_8011E6BC;
                case 0x8011E728: goto L_8011E728;
                case 0x8011E7C0: goto L_8011E7C0;
                case 0x8011E82C: goto L_8011E82C;
                case 0x8011E88C: goto L_8011E88C;
                case 0x8011E8BC: goto L_8011E8BC;
                case 0x8011E918: goto L_8011E918;
                case 0x8011E94C: goto L_8011E94C;
                case 0x8011E9DC: goto L_8011E9DC;
                case 0x8011E9F0: goto L_8011E9F0;
                case 0x8011EA0C: goto L_8011EA0C;
                case 0x8011EA70: goto L_8011EA70;
                case 0x8011EAE4: goto L_8011EAE4;
                case 0x8011EB2C: goto L_8011EB2C;
                case 0x8011EB98: goto L_8011EB98;
                case 0x8011EBF4: goto L_8011EBF4;
                case 0x8011EC20: goto L_8011EC20;
                case 0x8011EC9C: goto L_8011EC9C;
                case 0x8011ED50: goto L_8011ED50;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L_8011DDD4:
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V1 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 28);
            c.V1 = c.V1 - 5;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V1 & 0xFFFF));
            c.V1 = c.V1 << 16;
            c.V0 = c.V0 + 8;
            if ((int)c.V1 >= 0) {
                mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
                goto L_Update;
            }
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            goto L_Destroy;
            L_8011DE08:
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V1 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 28);
            c.V1 = c.V1 - 16;
            mem.WriteU16(c.S1 + 144, (ushort)(c.V1 & 0xFFFF));
            c.V1 = c.V1 << 16;
            c.V0 = c.V0 + 2;
            if ((int)c.V1 >= 0) {
                mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
                goto L_Update;
            }
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            goto L_Destroy;
            L_8011DE3C:
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 28);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 8;
            c.V1 = (uint)((int)c.V1 < 257 ? 1 : 0);
            if (c.V1 == 0) {
                mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
                goto L_Update;
            }
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x100;
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 8;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V1 & 0xFFFF));
            c.V0 = c.V0 + 1;
            L_StoreState:
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
            goto L_Update;
            L_State3:
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_Update;
            }
            L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x8011DEAC;
            DestroyEntity_dra(c, m);
            goto L_Epilogue;
            L_Update:
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = c.S3 - c.S6;
            } else {
                c.V0 = c.S3 - c.S6;
                c.V0 = c.S3 + c.S6;
            }
            c.S3 = c.V0;
            c.S2 = 0;
            // S6 is reused as S3 + 1 and S5 as S3 plus the SP+32 span, the two candidate far
            // edges; S7 becomes entity+6 plus the SP+24 step. The variant in S5 is no longer
            // needed, since S4 still points at its record.
            c.S6 = c.S3 + 1;
            c.T2 = mem.ReadU16(c.SP + 24);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.S7 + c.T2;
            c.T2 = mem.ReadU16(c.SP + 32);
            c.S7 = c.V0;
            c.V0 = c.S3 + c.T2;
            c.S5 = c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            // S0 is found from the index at entity+100 with the same 52-byte formula used at
            // allocation.
            c.S0 = c.V0 + c.V1;
            L_DrawLoop:
            Interrupts.Poll(c, m);
            // With entity+20 set, slots 20 and 44 get S3 + 1 and slots 8 and 32 get S3 - span + 1;
            // otherwise slots 8 and 32 get S3 and slots 20 and 44 get S3 + span. Continuing the
            // example with a span of 20, set gives 71 and 91 and clear gives 110 and 130, so the
            // quad is mirrored about entity+2.
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.T2 = mem.ReadU16(c.SP + 32);
                mem.WriteU16(c.S0 + 44, (ushort)(c.S6 & 0xFFFF));
                mem.WriteU16(c.S0 + 20, (ushort)(c.S6 & 0xFFFF));
                c.V0 = c.S3 - c.T2;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 32, (ushort)(c.V0 & 0xFFFF));
                mem.WriteU16(c.S0 + 8, (ushort)(c.V0 & 0xFFFF));
            } else {
                mem.WriteU16(c.S0 + 32, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S0 + 8, (ushort)(c.S3 & 0xFFFF));
                mem.WriteU16(c.S0 + 44, (ushort)(c.S5 & 0xFFFF));
                mem.WriteU16(c.S0 + 20, (ushort)(c.S5 & 0xFFFF));
            }
            // The second halfword of slots 8 and 20 is S7, and that of slots 32 and 44 is S7 plus
            // the SP+40 span.
            mem.WriteU16(c.S0 + 22, (ushort)(c.S7 & 0xFFFF));
            mem.WriteU16(c.S0 + 10, (ushort)(c.S7 & 0xFFFF));
            c.T2 = mem.ReadU16(c.SP + 40);
            c.V0 = c.S7 + c.T2;
            mem.WriteU16(c.S0 + 46, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S0 + 34, (ushort)(c.V0 & 0xFFFF));
            // The byte pairs +12/+36 and +24/+48 swap along with the mirror: set gives FP - 1 and
            // 3, clear gives 4 and FP. With byte 0 = 16, FP is 20, so set writes 19 and 3 and
            // clear writes 4 and 20.
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 == 0) {
                c.V0 = c.FP - 1;
            } else {
                c.V0 = c.FP - 1;
                c.T2 = 4;
                c.V1 = c.T2 - 1;
                mem.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
                mem.WriteU8(c.S0 + 48, (byte)(c.V1 & 0xFF));
                mem.WriteU8(c.S0 + 24, (byte)(c.V1 & 0xFF));
                goto L_DrawColor;
            }
            c.T2 = 4;
            mem.WriteU8(c.S0 + 36, (byte)(c.T2 & 0xFF));
            mem.WriteU8(c.S0 + 12, (byte)(c.T2 & 0xFF));
            mem.WriteU8(c.S0 + 48, (byte)(c.FP & 0xFF));
            mem.WriteU8(c.S0 + 24, (byte)(c.FP & 0xFF));
            L_DrawColor:
            c.T2 = mem.ReadU16(c.SP + 40);
            c.V0 = c.T2 + 1;
            c.T2 = 1;
            mem.WriteU8(c.S0 + 25, (byte)(c.T2 & 0xFF));
            mem.WriteU8(c.S0 + 13, (byte)(c.T2 & 0xFF));
            mem.WriteU8(c.S0 + 49, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 37, (byte)(c.V0 & 0xFF));
            // func_800EB758 gets entity+2 and entity+6 sign-extended in A0 and A1, the entity in
            // A2 and entity+25 in A3, with the primitive at SP+16 and entity+20 at SP+20 as stack
            // arguments.
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 2);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S1 + 6);
            c.A3 = mem.ReadU8(c.S1 + 25);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = mem.ReadU16(c.S1 + 20);
            c.A2 = c.S1;
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 0x8011DFEC;
            func_800EB758(c, m);
            // Each channel byte is a signed record halfword times the signed entity+144, divided
            // by 256 and rounded toward zero, because a negative product gets 255 added before the
            // shift. With a record value of 200 and entity+144 = 0xC0 the byte is 38400 >> 8 =
            // 150; at 0x100 it equals the record value.
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S4);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 144);
            var redProduct = ((long)(int)c.V1 * (long)(int)c.V0);
            c.LO = (uint)redProduct;
            c.HI = (uint)((ulong)redProduct >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            // All four slots (+4, +16, +28, +40 for this channel, and one byte higher for each
            // following channel) get the same value.
            mem.WriteU8(c.S0 + 40, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 28, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 16, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 4, (byte)(c.V0 & 0xFF));
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S4 + 2);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 144);
            var greenProduct = ((long)(int)c.V1 * (long)(int)c.V0);
            c.LO = (uint)greenProduct;
            c.HI = (uint)((ulong)greenProduct >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S0 + 41, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 29, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 17, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 5, (byte)(c.V0 & 0xFF));
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S4 + 4);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 144);
            var blueProduct = ((long)(int)c.V1 * (long)(int)c.V0);
            c.LO = (uint)blueProduct;
            c.HI = (uint)((ulong)blueProduct >> 32);
            c.V0 = c.LO;
            // S2 counts drawn primitives; it is bumped in both arms, so this branch only decides
            // the rounding.
            if ((int)c.V0 >= 0) {
                c.S2 = c.S2 + 1;
            } else {
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S0 + 42, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 30, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 18, (byte)(c.V0 & 0xFF));
            mem.WriteU8(c.S0 + 6, (byte)(c.V0 & 0xFF));
            c.V0 = 0x80070000;
            // prim+38 is refreshed on every frame as the halfword at +13308 plus 2, the same
            // expression used at allocation.
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
            c.S0 = mem.ReadU32(c.S0);
            // As in the init loop, S2 is 1 here, so the body runs once and only the first chained
            // primitive is drawn before func_8010DFF0 is called with A0 = 1 and A1 = 1.
            if ((int)c.S2 <= 0) {
                c.A0 = 1;
                goto L_DrawLoop;
            }
            c.A0 = 1;
            c.A1 = 1;
            c.RA = 0x8011E0B0;
            func_8010DFF0(c, m);
            L_Epilogue:
            c.RA = mem.ReadU32(c.SP + 84);
            c.FP = mem.ReadU32(c.SP + 80);
            c.S7 = mem.ReadU32(c.SP + 76);
            c.S6 = mem.ReadU32(c.SP + 72);
            c.S5 = mem.ReadU32(c.SP + 68);
            c.S4 = mem.ReadU32(c.SP + 64);
            c.S3 = mem.ReadU32(c.SP + 60);
            c.S2 = mem.ReadU32(c.SP + 56);
            c.S1 = mem.ReadU32(c.SP + 52);
            c.S0 = mem.ReadU32(c.SP + 48);
            c.SP = c.SP + 88;
            return;
            L_8011E588:
            c.V0 = 0x100;
            goto L_SetTimer;
            L_8011E590:
            c.V0 = 0x3F;
            goto L_SetTimer;
            L_8011E598:
            c.V0 = 0x2F;
            goto L_SetTimer;
            L_ClearParticlePrim:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S2 + 50);
            mem.WriteU8(c.S2 + 12, (byte)(0 & 0xFF));
            mem.WriteU16(c.S2 + 8, (ushort)(0 & 0xFFFF));
            mem.WriteU16(c.S2 + 10, (ushort)(0 & 0xFFFF));
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
            goto L_NextStep;
            L_8011E5BC:
            c.V0 = 0x1F;
            L_SetTimer:
            mem.WriteU16(c.S4 + 124, (ushort)(c.V0 & 0xFFFF));
            L_8011E5C4:
            c.V0 = mem.ReadU32(c.S4 + 100);
            c.S3 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S2 = c.V1 + c.V0;
            L_ParticleLoop:
            Interrupts.Poll(c, m);
            // Every primitive gets S5+8 at +50 and the +13308 halfword plus S5+6 at +38 before its
            // link is checked.
            c.V0 = mem.ReadU16(c.S5 + 8);
            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V1 = mem.ReadU16(c.S5 + 6);
            c.A0 = mem.ReadU32(c.S2);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0) {
                mem.WriteU16(c.S2 + 38, (ushort)(c.V0 & 0xFFFF));
                goto L_ClearParticlePrim;
            }
            mem.WriteU16(c.S2 + 38, (ushort)(c.V0 & 0xFFFF));
            // The halfwords at +18 and +22 lie inside the words at +16 and +20, which the update
            // steps accumulate by adding the words at +24 and +28. Here +18 and +22 start at S7
            // and S6, while +16 and +20 start at 0.
            mem.WriteU16(c.S2 + 18, (ushort)(c.S7 & 0xFFFF));
            mem.WriteU16(c.S2 + 22, (ushort)(c.S6 & 0xFFFF));
            mem.WriteU16(c.S2 + 20, (ushort)(0 & 0xFFFF));
            mem.WriteU16(c.S2 + 16, (ushort)(0 & 0xFFFF));
            // The signed kind at S5+10 is compared unsigned against 14, so negative kinds and
            // kinds of 14 and above skip seeding and only copy position and channel bytes; the
            // others jump through the table at 0x800E0000+7396.
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 10);
            c.V0 = (uint)(c.V1 < 14 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_8011E94C;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x800E0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 7396);
            switch (c.V0) {
                case 0x8011E650: goto L_8011E650;
                case 0x8011E68C: goto L_8011E68C;
                case 0x8011E6BC: goto L_8011E6BC;
                case 0x8011E728: goto L_8011E728;
                case 0x8011E7C0: goto L_8011E7C0;
                case 0x8011E82C: goto L_8011E82C;
                case 0x8011E88C: goto L_8011E88C;
                case 0x8011E8BC: goto L_8011E8BC;
                case 0x8011E918: goto L_8011E918;
                case 0x8011E94C: goto L_8011E94C;
                case 0x8011E9DC: goto L_8011E9DC;
                case 0x8011E9F0: goto L_8011E9F0;
                case 0x8011EA0C: goto L_8011EA0C;
                case 0x8011EA70: goto L_8011EA70;
                case 0x8011EAE4: goto L_8011EAE4;
                case 0x8011EB2C: goto L_8011EB2C;
                case 0x8011EB98: goto L_8011EB98;
                case 0x8011EBF4: goto L_8011EBF4;
                case 0x8011EC20: goto L_8011EC20;
                case 0x8011EC9C: goto L_8011EC9C;
                case 0x8011ED50: goto L_8011ED50;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L_8011E650:
            c.RA = 0x8011E658;
            SoTN_main.rand(c, m);
            c.S0 = c.V0;
            c.S1 = c.S0 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            c.A0 = c.S1;
            c.S0 = c.S0 & 1;
            c.S0 = c.S0 + 2;
            c.RA = 0x8011E674;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            c.V0 = c.V0 << ((int)c.S0 & 31);
            mem.WriteU32(c.S2 + 24, c.V0);
            c.RA = 0x8011E684;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << ((int)c.S0 & 31);
            goto L_NegateVelocityY;
            L_8011E68C:
            c.RA = 0x8011E694;
            // Both velocity words get ((rand & 511) - 256) << 8, covering -65536 to 65280 in steps
            // of 256.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 511;
            c.V0 = c.V0 - 256;
            c.V0 = c.V0 << 8;
            mem.WriteU32(c.S2 + 24, c.V0);
            c.RA = 0x8011E6A8;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 511;
            c.V0 = c.V0 - 256;
            c.V0 = c.V0 << 8;
            mem.WriteU32(c.S2 + 28, c.V0);
            goto L_8011E94C;
            L_8011E6BC:
            c.RA = 0x8011E6C4;
            SoTN_main.rand(c, m);
            // +24 becomes (rand*2 - 0x8000) >> 1, shifted arithmetically, so a rand of 0x6000
            // gives 0x2000; +28 is minus (rand & 0x3FFF).
            c.V0 = c.V0 << 1;
            c.V1 = 0xFFFF8000;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 24, c.V0);
            c.RA = 0x8011E6DC;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 16383;
            c.A0 = mem.ReadU32(c.S2 + 24);
            c.V1 = mem.ReadU32(c.S2 + 16);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S2 + 28, c.V0);
            // Advances +16 by 19 times the new +24 ((a<<2)+a = 5a, shifted to 20a, minus a), moves
            // +22 to S6 + (rand & 7) - 3, and sets +36 to (rand & 15) + 16 through L_SetLifetime.
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 16, c.V0);
            c.RA = 0x8011E70C;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.S6 + c.V0;
            c.V0 = c.V0 - 3;
            mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x8011E720;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15;
            goto L_SetLifetime;
            L_8011E728:
            c.V0 = 0x80070000;
            // S0 is -12 when the halfword at +13292 is zero and 12 otherwise; it is added to the
            // +16 word as S0 << 16.
            c.V0 = mem.ReadU16(c.V0 + 13292);
            if (c.V0 == 0) {
                c.S0 = 0xFFFFFFF4;
            } else {
                c.S0 = 0xFFFFFFF4;
                c.S0 = 0xC;
            }
            c.RA = 0x8011E748;
            SoTN_main.rand(c, m);
            // +24 starts as rand*4 - 0x10000, and +16 gains 35 times that ((v<<3)+v = 9v, shifted
            // to 36v, minus v) plus S0 << 16. Only after that is +24 cut to a quarter by an
            // arithmetic shift of 2.
            c.V0 = c.V0 << 2;
            c.V1 = 0xFFFF0000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 24, c.V0);
            c.RA = 0x8011E75C;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 16383;
            c.V1 = mem.ReadU32(c.S2 + 24);
            c.A0 = mem.ReadU32(c.S2 + 16);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S2 + 28, c.V0);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V1 = c.S0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU32(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S2 + 16, c.V0);
            c.V1 = (uint)((int)c.V1 >> 2);
            mem.WriteU32(c.S2 + 24, c.V1);
            c.RA = 0x8011E7A0;
            SoTN_main.rand(c, m);
            // +22 becomes S6 minus up to 31, and the count at +36 becomes (rand & 31) + 16, i.e.
            // 16 to 47.
            c.V0 = c.V0 & 31;
            c.V0 = c.S6 - c.V0;
            mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x8011E7B0;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            L_SetLifetime:
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            goto L_8011E94C;
            L_8011E7C0:
            c.RA = 0x8011E7C8;
            SoTN_main.rand(c, m);
            // +18 and +22 spread around S7 and S6 by (rand & 15) - 7 and -(rand & 31), and +28 is
            // 0xFFFF4000 - (rand & 0x7FFF), i.e. -49152 minus up to 32767. If the word at S4+140
            // is a nonzero pointer, the word at its +8 becomes +24; otherwise +24 keeps its value.
            // +36 is 2*S3 + 15, so later primitives in the chain get larger counts.
            c.V0 = c.V0 & 15;
            c.V0 = c.S7 + c.V0;
            c.V0 = c.V0 - 7;
            mem.WriteU16(c.S2 + 18, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x8011E7DC;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.S6 - c.V0;
            mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x8011E7EC;
            SoTN_main.rand(c, m);
            c.V1 = 0xFFFF0000;
            c.V1 = c.V1 | 16384;
            c.V0 = c.V0 & 32767;
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S2 + 28, c.V1);
            c.V0 = mem.ReadU32(c.S4 + 140);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.V0 + 8);
                mem.WriteU32(c.S2 + 24, c.V0);
            }
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + 15;
            mem.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            goto L_8011E94C;
            L_8011E82C:
            c.RA = 0x8011E834;
            // Offsets S7 by (rand & 31) - 16 and S6 by (rand & 31) - 20; one more rand & 31 then
            // picks the same entry from two 32-word tables 128 bytes apart, at 0x80140000-26888
            // for +24 and -26760 for +28.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.S7 + c.V0;
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S2 + 18, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x8011E848;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.S6 + c.V0;
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S2 + 22, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x8011E85C;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.V0 << 2;
            c.At = 0x80140000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU32(c.At - 26888);
            mem.WriteU32(c.S2 + 24, c.V1);
            c.At = 0x80140000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 26760);
            mem.WriteU32(c.S2 + 28, c.V0);
            goto L_8011E94C;
            L_8011E88C:
            var indexSquared = ((long)(int)c.S3 * (long)(int)c.S3);
            c.LO = (uint)indexSquared;
            c.HI = (uint)((ulong)indexSquared >> 32);
            c.T0 = mem.ReadU16(c.SP + 56);
            c.V0 = 0x3F;
            mem.WriteU16(c.S2 + 22, (ushort)(c.FP & 0xFFFF));
            mem.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S2 + 18, (ushort)(c.T0 & 0xFFFF));
            c.V0 = c.LO;
            c.V0 = c.V0 << 12;
            c.V0 = c.V0 + 16384;
            L_NegateVelocityY:
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S2 + 28, c.V0);
            goto L_8011E94C;
            L_8011E8BC:
            c.V0 = (uint)((int)c.S3 < 10 ? 1 : 0);
            mem.WriteU16(c.S2 + 18, (ushort)(c.S7 & 0xFFFF));
            if (c.V0 == 0) {
                mem.WriteU16(c.S2 + 22, (ushort)(c.S6 & 0xFFFF));
            } else {
                mem.WriteU16(c.S2 + 22, (ushort)(c.S6 & 0xFFFF));
                var nearSquared = ((long)(int)c.S3 * (long)(int)c.S3);
                c.LO = (uint)nearSquared;
                c.HI = (uint)((ulong)nearSquared >> 32);
                c.V1 = c.LO;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 11;
                c.V0 = c.V0 + 8192;
                c.V0 = 0 - c.V0;
                goto L_StoreVelocityY;
            }
            c.V0 = c.S3 - 10;
            var farSquared = ((long)(int)c.V0 * (long)(int)c.V0);
            c.LO = (uint)farSquared;
            c.HI = (uint)((ulong)farSquared >> 32);
            c.V1 = c.LO;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 11;
            c.V0 = c.V0 + 8192;
            L_StoreVelocityY:
            mem.WriteU32(c.S2 + 28, c.V0);
            c.V0 = 0x3F;
            mem.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            goto L_8011E94C;
            L_8011E918:
            mem.WriteU16(c.S2 + 18, (ushort)(c.S7 & 0xFFFF));
            mem.WriteU16(c.S2 + 22, (ushort)(c.S6 & 0xFFFF));
            c.RA = 0x8011E924;
            SoTN_main.rand(c, m);
            // +24 = (rand - 16384) >> 1 and +28 = -((rand & 8191) + 24576), while +48 = 4*S3 is a
            // delay that L_8011EC9C counts down before it moves the primitive.
            c.V0 = c.V0 - 16384;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 24, c.V0);
            c.RA = 0x8011E934;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 8191;
            c.V0 = c.V0 + 24576;
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S2 + 28, c.V0);
            c.V0 = c.S3 << 2;
            mem.WriteU16(c.S2 + 48, (ushort)(c.V0 & 0xFFFF));
            L_8011E94C:
            c.V0 = mem.ReadU16(c.S2 + 18);
            c.V1 = mem.ReadU16(c.S2 + 22);
            mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S2 + 10, (ushort)(c.V1 & 0xFFFF));
            c.V0 = mem.ReadU8(c.S5 + 1);
            mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S5 + 2);
            mem.WriteU8(c.S2 + 5, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S5 + 3);
            mem.WriteU8(c.S2 + 6, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S5 + 4);
            mem.WriteU8(c.S2 + 12, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S5 + 5);
            mem.WriteU8(c.S2 + 13, (byte)(c.V0 & 0xFF));
            c.S2 = mem.ReadU32(c.S2);
            c.S3 = c.S3 + 1;
            goto L_ParticleLoop;
            L_NextStep:
            c.V0 = mem.ReadU16(c.S4 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S4 + 44, (ushort)(c.V0 & 0xFFFF));
            goto L_Return;
            L_8011E9DC:
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13316);
            c.V0 = 0x22;
            if (c.V1 != c.V0) {
                goto L_DestroyOwner;
            }
            L_8011E9F0:
            c.V0 = mem.ReadU16(c.S4 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S4 + 124, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                goto L_DestroyOwner;
            }
            L_8011EA0C:
            c.V0 = mem.ReadU16(c.S4 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S4 + 124, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0) {
                // The remaining count goes to A2, which picks the byte value A3 and times the
                // periodic damping in L_8011EC20.
                c.A2 = c.V0;
                goto L_PickFadeStep;
            }
            c.A2 = c.V0;
            goto L_DestroyOwner;
            L_ClearFadePrim:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S2 + 50);
            mem.WriteU8(c.S2 + 12, (byte)(0 & 0xFF));
            mem.WriteU16(c.S2 + 8, (ushort)(0 & 0xFFFF));
            mem.WriteU16(c.S2 + 10, (ushort)(0 & 0xFFFF));
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
            goto L_Return;
            L_PickFadeStep:
            c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.A3 = 3;
            } else {
                c.A3 = 3;
                c.A3 = 2;
            }
            c.V0 = (uint)((int)c.A2 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                c.A3 = c.A3 - 1;
            }
            L_8011EA70:
            c.V0 = mem.ReadU32(c.S4 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S2 = c.V1 + c.V0;
            L_FadeLoop:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.S2);
            if (c.V0 == 0) {
                goto L_ClearFadePrim;
            }
            c.V0 = mem.ReadU16(c.S2 + 8);
            c.V1 = mem.ReadU16(c.S2 + 10);
            // Copies the current +8 and +10 back into +18 and +22, so the update starts from the
            // values last written to +8 and +10.
            mem.WriteU16(c.S2 + 18, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S2 + 22, (ushort)(c.V1 & 0xFFFF));
            // The kind at S5+10 picks the update through the table at 0x800E0000+7500;
            // out-of-range kinds only copy the position back.
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 10);
            c.V0 = (uint)(c.V1 < 14 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_8011ED50;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x800E0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 7500);
            switch (c.V0) {
                case 0x8011EAE4: goto L_8011EAE4;
                case 0x8011EB2C: goto L_8011EB2C;
                case 0x8011EB98: goto L_8011EB98;
                case 0x8011EBF4: goto L_8011EBF4;
                case 0x8011EC20: goto L_8011EC20;
                case 0x8011EC9C: goto L_8011EC9C;
                case 0x8011ED50: goto L_8011ED50;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L_8011EAE4:
            c.V0 = mem.ReadU32(c.S2 + 20);
            c.A0 = mem.ReadU32(c.S2 + 28);
            c.V1 = mem.ReadU32(c.S2 + 16);
            c.A1 = mem.ReadU32(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S2 + 20, c.V0);
            c.V0 = mem.ReadU8(c.S2 + 4);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.S2 + 16, c.V1);
            c.V1 = mem.ReadU8(c.S2 + 5);
            c.V0 = c.V0 + 250;
            mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S2 + 6);
            c.V1 = c.V1 + 250;
            mem.WriteU8(c.S2 + 5, (byte)(c.V1 & 0xFF));
            c.V1 = mem.ReadU8(c.S2 + 4);
            c.V0 = c.V0 + 250;
            goto L_CheckFaded;
            L_8011EB2C:
            c.V0 = mem.ReadU32(c.S2 + 20);
            c.V1 = mem.ReadU32(c.S2 + 28);
            c.A0 = mem.ReadU32(c.S2 + 24);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 20, c.V0);
            c.V0 = mem.ReadU32(c.S2 + 16);
            c.V1 = mem.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S2 + 16, c.V0);
            c.V0 = mem.ReadU8(c.S2 + 4);
            c.V1 = c.V1 + 10240;
            mem.WriteU32(c.S2 + 28, c.V1);
            c.V1 = mem.ReadU8(c.S2 + 5);
            c.V0 = c.V0 + 253;
            mem.WriteU8(c.S2 + 4, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU8(c.S2 + 6);
            c.V1 = c.V1 + 253;
            mem.WriteU8(c.S2 + 5, (byte)(c.V1 & 0xFF));
            c.V1 = mem.ReadU8(c.S2 + 4);
            c.V0 = c.V0 + 253;
            L_CheckFaded:
            c.V1 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V1 == 0) {
                mem.WriteU8(c.S2 + 6, (byte)(c.V0 & 0xFF));
                goto L_8011ED50;
            }
            mem.WriteU8(c.S2 + 6, (byte)(c.V0 & 0xFF));
            L_DestroyOwner:
            c.A0 = c.S4;
            c.RA = 0x8011EB90;
            DestroyEntity_dra(c, m);
            goto L_Return;
            L_8011EB98:
            c.V0 = mem.ReadU16(c.S2 + 36);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S2 + 50);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
            }
            c.V0 = mem.ReadU32(c.S2 + 16);
            c.V1 = mem.ReadU32(c.S2 + 24);
            c.A0 = mem.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 16, c.V0);
            c.V0 = mem.ReadU32(c.S2 + 20);
            c.V1 = mem.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 5120;
            mem.WriteU32(c.S2 + 20, c.V0);
            mem.WriteU32(c.S2 + 28, c.V1);
            goto L_8011ED50;
            L_8011EBF4:
            c.V0 = mem.ReadU32(c.S2 + 20);
            c.A0 = mem.ReadU32(c.S2 + 28);
            c.V1 = mem.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S2 + 36, (ushort)(c.V1 & 0xFFFF));
            c.V1 = c.V1 << 16;
            if ((int)c.V1 >= 0) {
                mem.WriteU32(c.S2 + 20, c.V0);
                goto L_8011ED50;
            }
            mem.WriteU32(c.S2 + 20, c.V0);
            goto L_HidePrim;
            L_8011EC20:
            c.V0 = mem.ReadU32(c.S2 + 16);
            c.V1 = mem.ReadU32(c.S2 + 24);
            c.A0 = mem.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 16, c.V0);
            c.V0 = mem.ReadU32(c.S2 + 20);
            c.V1 = mem.ReadU32(c.S2 + 28);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S2 + 20, c.V0);
            c.V0 = (uint)((int)c.V1 >> 5);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.A2 & 7;
            if (c.V0 != 0) {
                mem.WriteU32(c.S2 + 28, c.V1);
            } else {
                mem.WriteU32(c.S2 + 28, c.V1);
                c.V0 = mem.ReadU32(c.S2 + 24);
                c.V1 = mem.ReadU32(c.S2 + 28);
                c.V0 = (uint)((int)c.V0 >> 1);
                mem.WriteU32(c.S2 + 24, c.V0);
                c.V0 = (uint)((int)c.V1 >> 1);
                mem.WriteU32(c.S2 + 28, c.V0);
                c.V0 = c.A2 & 32;
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.V1 >> 2);
                } else {
                    c.V0 = (uint)((int)c.V1 >> 2);
                    mem.WriteU32(c.S2 + 28, c.V0);
                }
                c.V0 = 0x18;
                if (c.A2 != c.V0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
                }
            }
            // Bytes +12 and +13 both take A3, which falls from 3 to 1 as the count runs down when
            // this path is entered through L_PickFadeStep.
            mem.WriteU8(c.S2 + 13, (byte)(c.A3 & 0xFF));
            mem.WriteU8(c.S2 + 12, (byte)(c.A3 & 0xFF));
            goto L_8011ED50;
            L_8011EC9C:
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S2 + 48);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                goto L_CountDown;
            }
            c.V1 = c.V0;
            // Once the delay is over, clears bit 3 of +50, dims each of bytes +4 to +6 by 1
            // (adding 255 modulo 256) and moves by the velocity words.
            c.V0 = mem.ReadU16(c.S2 + 50);
            c.V1 = mem.ReadU8(c.S2 + 4);
            c.A0 = mem.ReadU32(c.S2 + 28);
            c.A1 = mem.ReadU32(c.S2 + 24);
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
            c.V0 = mem.ReadU8(c.S2 + 5);
            c.V1 = c.V1 + 255;
            mem.WriteU8(c.S2 + 4, (byte)(c.V1 & 0xFF));
            c.V1 = mem.ReadU8(c.S2 + 6);
            c.V0 = c.V0 + 255;
            mem.WriteU8(c.S2 + 5, (byte)(c.V0 & 0xFF));
            c.V0 = mem.ReadU32(c.S2 + 20);
            c.V1 = c.V1 + 255;
            mem.WriteU8(c.S2 + 6, (byte)(c.V1 & 0xFF));
            c.V1 = mem.ReadU32(c.S2 + 16);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            mem.WriteU32(c.S2 + 20, c.V0);
            mem.WriteU32(c.S2 + 16, c.V1);
            // The primitive stays shown only when the word at 0x80090000+29768 is nonzero and the
            // signed halfword at +13278 minus that word plus 25 is less than +22; a zero word
            // always hides it. For example 200 - 100 + 25 = 125 keeps a primitive with +22 = 130
            // shown.
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 29768);
            if (c.V1 != 0) {
                c.V0 = 0x80070000;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - c.V1;
                c.V1 = (uint)(int)(short)mem.ReadU16(c.S2 + 22);
                c.V0 = c.V0 + 25;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L_8011ED50;
                }
            }
            L_HidePrim:
            c.V0 = mem.ReadU16(c.S2 + 50);
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S2 + 50, (ushort)(c.V0 & 0xFFFF));
            goto L_8011ED50;
            L_CountDown:
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S2 + 48, (ushort)(c.V0 & 0xFFFF));
            L_8011ED50:
            c.V0 = mem.ReadU16(c.S2 + 18);
            c.V1 = mem.ReadU16(c.S2 + 22);
            mem.WriteU16(c.S2 + 8, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S2 + 10, (ushort)(c.V1 & 0xFFFF));
            c.S2 = mem.ReadU32(c.S2);
            goto L_FadeLoop;
            L_Return:
            c.RA = mem.ReadU32(c.SP + 108);
            c.FP = mem.ReadU32(c.SP + 104);
            c.S7 = mem.ReadU32(c.SP + 100);
            c.S6 = mem.ReadU32(c.SP + 96);
            c.S5 = mem.ReadU32(c.SP + 92);
            c.S4 = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 112;
        }
    }
}
