using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rtop {
        /// <summary>
        /// This is the per-frame handler for an explosion effect. The entity in A0 lives in S0
        /// across calls, so S0 and RA are saved in the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_rtop(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0); c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 2149056512; c.A0 = c.A0 + 1376; c.RA = 2149219280;
                InitializeEntity_rtop(c, m);
                c.V0 = 2;
                ps.WriteU16(c.S0 + 84, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V1 = 48;
                ps.WriteU16(c.S0 + 80, 0);
                ps.WriteU16(c.S0 + 82, 0);
                // Any nonzero value in params bits 4-7 writes +22 and leaves 16 at +24. Otherwise
                // +24 is 48.
                c.V0 = c.V0 & 240;
                if (c.V0 == 0) goto L0;
                ps.WriteU8(c.S0 + 24, (byte)(c.V1));
                c.V0 = 33173;
                ps.WriteU16(c.S0 + 22, (ushort)(c.V0));
                c.V0 = 16;
                ps.WriteU8(c.S0 + 24, (byte)(c.V0));
                goto L1;
                L0:
                ps.WriteU8(c.S0 + 24, (byte)(c.V1));
                L1:
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 65280;
                // Params bits 8-15 go to +36 only when they are nonzero.
                if (c.V0 == 0) goto L2;
                c.V0 = c.V0 >> 8;
                ps.WriteU16(c.S0 + 36, (ushort)(c.V0));
                L2:
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 15;
                ps.WriteU16(c.S0 + 48, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 4452);
                ps.WriteU32(c.S0 + 12, c.V0);
            } else {
                c.V0 = ps.ReadU32(c.S0 + 4);
                c.A0 = ps.ReadU32(c.S0 + 12);
                c.V1 = ps.ReadU16(c.S0 + 48);
                // The word stored at +12 on the first call is added to +4 on every later call.
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                ps.WriteU32(c.S0 + 4, c.V0);
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.A0 = ps.ReadU32(c.At + 4624);
                c.A1 = c.S0; c.RA = 2149219448;
                AnimateEntity_rtop(c, m);
                // AnimateEntity returning 0 ends the effect.
                if (c.V0 != 0) goto L3;
                c.A0 = c.S0; c.RA = 2149219464;
                DestroyEntity_rtop(c, m);
                L3: ;
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
        
        /// <summary>
        /// This places a 14 by 14 quad centred on the +2/+6 halfwords in the 52-byte record chosen
        /// by +100. It writes one value to the bytes at +4..+6, +16..+18, +28..+30 and +40..+42.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_rtop(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.A2 = ps.ReadU16(c.A0 + 2);
            c.V1 = ps.ReadU32(c.A0 + 100);
            c.A3 = c.A2 - 7;
            c.A2 = c.A2 + 7;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.T0 = c.V0 + c.V1;
            ps.WriteU16(c.T0 + 32, (ushort)(c.A3));
            ps.WriteU16(c.T0 + 8, (ushort)(c.A3));
            ps.WriteU16(c.T0 + 44, (ushort)(c.A2));
            ps.WriteU16(c.T0 + 20, (ushort)(c.A2));
            c.V0 = ps.ReadU16(c.A0 + 6);
            c.A1 = c.A1 & 2;
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            ps.WriteU16(c.T0 + 22, (ushort)(c.V1));
            ps.WriteU16(c.T0 + 10, (ushort)(c.V1));
            ps.WriteU16(c.T0 + 46, (ushort)(c.V0));
            // Bit 1 of A1 picks 255 or 128, so a counter switches the value every two steps: 6
            // gives 255, 4 gives 128.
            if (c.A1 == 0) goto L0;
            ps.WriteU16(c.T0 + 34, (ushort)(c.V0));
            c.V0 = 255;
            goto L1;
            L0:
            ps.WriteU16(c.T0 + 34, (ushort)(c.V0));
            c.V0 = 128;
            L1:
            ps.WriteU8(c.T0 + 42, (byte)(c.V0));
            ps.WriteU8(c.T0 + 30, (byte)(c.V0));
            ps.WriteU8(c.T0 + 18, (byte)(c.V0));
            ps.WriteU8(c.T0 + 6, (byte)(c.V0));
            ps.WriteU8(c.T0 + 41, (byte)(c.V0));
            ps.WriteU8(c.T0 + 29, (byte)(c.V0));
            ps.WriteU8(c.T0 + 17, (byte)(c.V0));
            ps.WriteU8(c.T0 + 5, (byte)(c.V0));
            ps.WriteU8(c.T0 + 40, (byte)(c.V0));
            ps.WriteU8(c.T0 + 28, (byte)(c.V0));
            ps.WriteU8(c.T0 + 16, (byte)(c.V0));
            ps.WriteU8(c.T0 + 4, (byte)(c.V0));
            return;
        }
        
#if false // Left out of the build (see README): needs EntityPrizeDrop_rtop, itself left out
        /// <summary>
        /// This is the per-frame handler for dropped equipment, driven by the step at +44. The
        /// steps are: 0 set up, 1 claim a slot, 2 move until landing, 3 count down, 4 alternate
        /// +50, 5 show text and destroy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_rtop(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 96;
            ps.WriteU32(c.SP + 64, c.S0); c.S0 = c.A0;
            ps.WriteU32(c.SP + 88, c.RA);
            ps.WriteU32(c.SP + 84, c.S5);
            ps.WriteU32(c.SP + 80, c.S4);
            ps.WriteU32(c.SP + 76, c.S3);
            ps.WriteU32(c.SP + 72, c.S2);
            ps.WriteU32(c.SP + 68, c.S1);
            c.V1 = ps.ReadU16(c.S0 + 48);
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = c.V0 - 2;
            // The compare is unsigned. Only steps 2, 3 and 4 pass. Steps 0 and 1 wrap to large
            // values (1 - 2 = 0xFFFFFFFF), so a nonzero byte at +72 moves an item to step 5 only
            // once it is past step 1.
            c.V0 = (c.V0 < 3) ? 1u : 0u;
            if (c.V0 != 0) goto L0;
            // Bit 15 of the params is dropped from the item index in S2 (0 to 32767). Step 3 tests
            // that bit separately.
            c.S2 = c.V1 & 32767;
            goto L1;
            L0:
            c.S2 = c.V1 & 32767;
            c.V0 = ps.ReadU8(c.S0 + 72);
            if (c.V0 == 0) goto L2;
            c.V0 = 5;
            ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L1;
            L2:
            c.V0 = 5;
            L1:
            c.V1 = ps.ReadU16(c.S0 + 44);
            c.V0 = (c.V1 < 6) ? 1u : 0u;
            if (c.V0 == 0) goto L3;
            // Steps 0 to 5 index a table of code addresses, and each known address maps to one
            // label below. Any other address goes to the dispatcher. Steps 6 and up go straight to
            // the common tail.
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 748);
            switch (c.V0) {
                case 2149219776: goto L4;
                case 2149219864: goto L5;
                case 2149220416: goto L6;
                case 2149220644: goto L7;
                case 2149220752: goto L9;
                case 2149220864: goto L42;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L4:
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 13920);
            // A nonzero word turns this entity into a prize drop. Params are cleared, +38 is set
            // to 3, the step is set to 0, and the prize-drop handler runs at once, skipping the
            // common tail.
            if (c.V0 == 0) goto L10;
            c.A0 = 0;
            c.V0 = 2149187584;
            c.V0 = c.V0 + 29484;
            ps.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3;
            ps.WriteU16(c.S0 + 48, (ushort)(0));
            ps.WriteU16(c.S0 + 38, (ushort)(c.V0));
            c.RA = 2149219824;
            SetStep_rtop(c, m);
            c.A0 = c.S0; c.RA = 2149219832;
            EntityPrizeDrop_rtop(c, m);
            goto L39;
            L10:
            c.A0 = 2149056512; c.A0 = c.A0 + 1364; c.RA = 2149219856;
            InitializeEntity_rtop(c, m);
            ps.WriteU16(c.S0 + 124, (ushort)(0));
            goto L12;
            L5:
            c.A2 = c.SP + 16;
            // The query fills the buffer at SP+16. Any of the low three bits set in its first word
            // destroys the drop before a slot is searched.
            c.A0 = (uint)(short)(ps.ReadU16(c.S0 + 2));
            c.A1 = (uint)(short)(ps.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A3 = 0; c.RA = 2149219896;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0) goto L41;
            c.S1 = 0;
            goto L13;
            L41:
            c.S1 = 0;
            c.S5 = 2149253120;
            c.S5 = c.S5 + 4316;
            c.V0 = c.S1 << 16;
            L14:
            Interrupts.Poll(c, m);
            // Shifting up 16 and then arithmetic right 15 sign-extends the index and doubles it in
            // one step. This gives the byte offset of a halfword entry: slot 5 gives 10.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = ps.ReadU16(c.V0);
            if (c.V0 != 0) goto L15;
            // A zero entry marks a free slot. S1 keeps its index, and the incremented V0 is
            // discarded at L16.
            c.V0 = c.S1 + 1;
            goto L16;
            L15:
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 == 0) goto L17;
            c.V0 = c.S1 << 16;
            goto L14;
            L17:
            c.V0 = c.S1 << 16;
            L16:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            // If all 32 entries are nonzero, S4 ends at 32 and the drop is destroyed before the
            // call at -14408.
            c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
            if (c.V0 == 0) goto L18;
            c.V0 = (uint)(short)(ps.ReadU16(c.S0 + 148));
            // +148 is 1-based, and zero skips the marking. A value n sets bit (n-1)&7 of byte
            // (n-1)>>3: n = 10 sets bit 1 of byte 1.
            if (c.V0 == 0) goto L19;
            c.A0 = c.V0;
            c.A0 = c.A0 - 1;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7;
            c.V0 = 1;
            c.At = 2147745792;
            c.At = c.At + c.A1;
            c.V1 = ps.ReadU8(c.At - 16484);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792;
            c.At = c.At + c.A1;
            ps.WriteU8(c.At - 16484, (byte)(c.V1));
            L19:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 1; c.RA = 2149220088;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            // The low 16 bits are sign-extended, and -1 destroys the drop. In that case the slot
            // entry is never written.
            if (c.S3 != c.V0) goto L20;
            c.V1 = 8388608;
            L18:
            c.A0 = c.S0; c.RA = 2149220116;
            DestroyEntity_rtop(c, m);
            goto L39;
            L20:
            c.V1 = 8388608;
            c.V0 = ps.ReadU32(c.S0 + 52);
            ps.WriteU32(c.S0 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480;
            // Writing a nonzero value claims the slot, so the scan above skips it while it stays
            // nonzero.
            ps.WriteU16(c.V0, (ushort)(c.V1));
            c.V1 = c.S2 & 65535;
            // Indices below 169 read 52-byte entries of the first table. Larger indices subtract
            // 169 and read 32-byte entries of the second table: 170 reads offset 32.
            c.V0 = (c.V1 < 169) ? 1u : 0u;
            if (c.V0 == 0) goto L22;
            ps.WriteU16(c.S0 + 140, (ushort)(c.S1));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792;
            c.V1 = ps.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 44);
            c.A1 = ps.ReadU16(c.V0 + 46);
            goto L23;
            L22:
            ps.WriteU16(c.S0 + 140, (ushort)(c.S1));
            c.S2 = c.S2 - 169;
            c.V0 = c.S2 & 65535;
            c.V1 = 2147745792;
            c.V1 = ps.ReadU32(c.V1 - 14284);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 24);
            c.A1 = ps.ReadU16(c.V0 + 26);
            L23:
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14292);
            c.A2 = c.S4; c.RA = 2149220272;
            Dispatcher.Call(c, m, c.V0);
            // The record offset is S3 * 52, built as 3x, 12x, 13x, 52x. S3 = 2 lands 104 bytes
            // past the base.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // The slot picks a 16-unit cell in a grid eight cells wide: column = slot & 7, row =
            // slot >> 3. Slot 9 gives 17 and 31 across and 145 and 159 down. The +1 and +15 keep
            // the values inside the cell.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 15;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129;
            c.V1 = c.V1 | 143;
            c.V0 = 26;
            ps.WriteU16(c.A3 + 26, (ushort)(c.V0));
            c.V0 = c.S1 + 464;
            ps.WriteU8(c.A3 + 49, (byte)(c.V1));
            ps.WriteU8(c.A3 + 37, (byte)(c.V1));
            c.V1 = 128;
            ps.WriteU16(c.A3 + 14, (ushort)(c.V0));
            c.V0 = 6;
            ps.WriteU8(c.A3 + 36, (byte)(c.A1));
            ps.WriteU8(c.A3 + 12, (byte)(c.A1));
            ps.WriteU8(c.A3 + 48, (byte)(c.A0));
            ps.WriteU8(c.A3 + 24, (byte)(c.A0));
            ps.WriteU8(c.A3 + 25, (byte)(c.A2));
            ps.WriteU8(c.A3 + 13, (byte)(c.A2));
            ps.WriteU16(c.A3 + 38, (ushort)(c.V1));
            ps.WriteU16(c.A3 + 50, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 44);
            // +124 starts at 128. The common tail lowers it by one per call and never below zero.
            ps.WriteU16(c.S0 + 124, (ushort)(c.V1));
            L8:
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L12;
            L6:
            c.V0 = ps.ReadU32(c.S0 + 12);
            // The point 7 above is checked only while +12 is negative. Bit 0 or bit 2 in the
            // result zeroes +12 before the move.
            if ((int)c.V0 >= 0) goto L24;
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)(ps.ReadU16(c.S0 + 2));
            c.A1 = (uint)(short)(ps.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7; c.RA = 2149220464;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) goto L25;
            ps.WriteU32(c.S0 + 12, 0);
            L25:
            L24:
            c.RA = 2149220496;
            MoveEntity_rtop(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)(ps.ReadU16(c.S0 + 2));
            c.A1 = (uint)(short)(ps.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7; c.RA = 2149220532;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) goto L26;
            c.V0 = ps.ReadU32(c.S0 + 12);
            // Landing needs a hit at the point 7 below and a positive +12. Otherwise the fall
            // routine runs. On landing, the halfword at SP+40 from the query is added to +6, +128
            // is set to 240 and the step advances.
            if ((int)c.V0 <= 0) goto L27;
            c.V0 = 240;
            ps.WriteU32(c.S0 + 8, 0);
            ps.WriteU32(c.S0 + 12, 0);
            c.A0 = ps.ReadU16(c.SP + 40);
            c.V1 = ps.ReadU16(c.S0 + 44);
            ps.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 6);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 + c.A0;
            ps.WriteU16(c.S0 + 6, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 44, (ushort)(c.V1));
            goto L28;
            L27:
            c.V0 = 240;
            L26:
            c.RA = 2149220620;
            FallEntity_rtop(c, m);
            L28:
            c.A0 = 2149056512; c.A0 = c.A0 + 4440; c.A1 = 2; c.RA = 2149220636;
            CheckFieldCollision_rtop(c, m);
            goto L12;
            L7:
            c.A0 = 1; c.RA = 2149220652;
            PrizeDropFall2_rtop(c, m);
            c.V0 = ps.ReadU16(c.S0 + 48);
            // With params bit 15 set, the timer is never lowered, so the item stays in step 3 and
            // its slot entry is rewritten to 16 on each call.
            c.V0 = c.V0 & 32768;
            if (c.V0 == 0) goto L29;
            c.V1 = 16;
            goto L30;
            L29:
            c.V1 = 16;
            c.V0 = ps.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            // The timer starts at 240 from landing. When it reaches zero it is reloaded with 80
            // for step 4.
            if (c.V0 == 0) goto L31;
            c.V1 = 80;
            goto L12;
            L31:
            c.V1 = 80;
            c.V0 = ps.ReadU16(c.S0 + 44);
            ps.WriteU8(c.S0 + 128, (byte)(c.V1));
            goto L8;
            L30:
            c.V0 = (uint)(short)(ps.ReadU16(c.S0 + 140));
            c.V0 = c.V0 << 1;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At + 4316, (ushort)(c.V1));
            goto L12;
            L9:
            c.A0 = 1; c.RA = 2149220760;
            PrizeDropFall2_rtop(c, m);
            c.V0 = ps.ReadU8(c.S0 + 128);
            // Adding 255 and keeping the low byte is a decrement. Bit 1 of A0 matches bit 1 of the
            // new timer, so +50 alternates between 8 and 2 every two calls: 80 becomes 79, bit 1
            // is set, giving 8.
            c.A0 = c.V0 + 255;
            c.V0 = c.A0;
            ps.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 == 0) goto L32;
            c.V1 = ps.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2;
            if (c.V0 == 0) goto L33;
            c.V0 = 8;
            ps.WriteU16(c.A3 + 50, (ushort)(c.V0));
            goto L34;
            L33:
            c.V0 = 2;
            ps.WriteU16(c.A3 + 50, (ushort)(c.V0));
            L34:
            goto L12;
            L32:
            L13:
            c.A0 = c.S0; c.RA = 2149221056;
            DestroyEntity_rtop(c, m);
            L3:
            goto L12;
            L42:
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29712;
            c.V0 = ps.ReadU32(c.S1);
            // A nonzero word is passed to the routine at -14412 and then cleared, so that call
            // happens once per stored value.
            if (c.V0 == 0) goto L35;
            c.A0 = 2148073472;
            c.A0 = ps.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14412);
            c.RA = 2149220916;
            Dispatcher.Call(c, m, c.V0);
            ps.WriteU32(c.S1, 0);
            L35:
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 1660; c.RA = 2149220940;
            Dispatcher.Call(c, m, c.V0);
            // This uses the same split at 169 as step 1. A1 is 0 for the first table and 2 for the
            // second. The first word of the entry is kept for BottomCornerText.
            c.A0 = c.S2 & 65535;
            c.V0 = (c.A0 < 169) ? 1u : 0u;
            if (c.V0 != 0) goto L36;
            c.V0 = c.A0 << 1;
            goto L37;
            L36:
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792;
            c.V1 = ps.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto L38;
            L37:
            c.S2 = c.S2 - 169;
            c.A0 = c.S2 & 65535;
            c.A1 = 2;
            c.V1 = 2147745792;
            c.V1 = ps.ReadU32(c.V1 - 14284);
            c.V0 = c.A0 << 5;
            L38:
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792;
            c.V1 = ps.ReadU32(c.V1 - 14260);
            c.S1 = ps.ReadU32(c.V0);
            c.RA = 2149221036;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1; c.RA = 2149221048;
            BottomCornerText_rtop(c, m);
            goto L13;
            L12:
            c.V0 = ps.ReadU16(c.S0 + 44);
            // Steps 0 and 1 skip the tail, so the routine at 2149219484 only runs after a slot and
            // record are set up.
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0) goto L39;
            c.V0 = ps.ReadU16(c.S0 + 124);
            if (c.V0 == 0) goto L40;
            c.V0 = ps.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0 + 124, (ushort)(c.V0));
            L40:
            c.A1 = ps.ReadU16(c.S0 + 124);
            c.A0 = c.S0; c.RA = 2149221120;
            Dispatcher.Call(c, m, 2149219484);
            L39:
            c.RA = ps.ReadU32(c.SP + 88);
            c.S5 = ps.ReadU32(c.SP + 84);
            c.S4 = ps.ReadU32(c.SP + 80);
            c.S3 = ps.ReadU32(c.SP + 76);
            c.S2 = ps.ReadU32(c.SP + 72);
            c.S1 = ps.ReadU32(c.SP + 68);
            c.S0 = ps.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
            return;
        }
#endif
    }
}
