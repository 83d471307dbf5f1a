using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        /// <summary>
        /// Runs one frame of an explosion. When +44 is zero, it unpacks the +48 parameter.
        /// Otherwise it adds +12 to +4, animates, and destroys the entity when AnimateEntity
        /// returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_wrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            unchecked
            {
                c.SP -= 24;
                mem.WriteU32((c.SP + 16), (c.S0));
                c.S0 = c.A0;
                mem.WriteU32((c.SP + 20), (c.RA));
                c.V0 = mem.ReadU16((c.S0 + 44));
                if (c.V0 == 0) goto lbl_80110204;
                c.V0 = mem.ReadU32((c.S0 + 4));
                c.A0 = mem.ReadU32((c.S0 + 12));
                c.V1 = mem.ReadU16((c.S0 + 48));
                c.V0 = c.V0 + c.A0;
                // +48 is safe as a 4-byte table index because initialisation masked it to 0 to 15.
                c.V1 = c.V1 << 2;
                mem.WriteU32((c.S0 + 4), (c.V0));
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.A0 = mem.ReadU32((c.At + 3952));

                c.A1 = (c.S0);
                /* Call */
                c.RA = 0x8018D96C;
                AnimateEntity_wrp(c, m);
                if (c.V0 != 0) goto lbl_80110244;
                c.A0 = (c.S0);
                /* Call */
                c.RA = 0x8018D97C;
                DestroyEntity_wrp(c, m);
                goto lbl_80110244;
            lbl_80110204:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1112;
                /* Call */
                c.RA = 0x8018D8C4;
                InitializeEntity_wrp(c, m);
                c.V0 = 2;
                mem.WriteU16((c.S0 + 84), (ushort)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 48));
                c.V1 = 48;
                mem.WriteU16((c.S0 + 80), (ushort)(0));
                mem.WriteU16((c.S0 + 82), (ushort)(0));
                // When any of bits 4 to 7 are set, +22 is set to 0x8195 and +24 becomes 16 instead
                // of 48.
                c.V0 = c.V0 & 240;
                mem.WriteU8((c.S0 + 24), (byte)(c.V1));
                if (c.V0 == 0) goto lbl_8011024C;
                c.V0 = 0x8195;
                mem.WriteU16((c.S0 + 22), (ushort)(c.V0));
                c.V0 = 16;
                mem.WriteU8((c.S0 + 24), (byte)(c.V0));
            lbl_8011024C:
                c.V0 = mem.ReadU16((c.S0 + 48));
                // Bits 8 to 15 are copied to +36 only when nonzero. Otherwise +36 is not written.
                c.V0 = c.V0 & 65280;
                c.V0 = c.V0 >> 8;
                if (c.V0 == 0) goto lbl_8011026C;
                mem.WriteU16((c.S0 + 36), (ushort)(c.V0));
            lbl_8011026C:
                c.V0 = mem.ReadU16((c.S0 + 48));
                // This mask must come after the two reads above, since it drops their bits. For
                // example, 0x0312 gives +36=3, the +22/+24 change, and index 2.
                c.V0 = c.V0 & 15;
                mem.WriteU16((c.S0 + 48), (ushort)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 48));
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32((c.At + 3780));
                mem.WriteU32((c.S0 + 12), (c.V0));
            lbl_80110244:
                c.RA = mem.ReadU32((c.SP + 20));
                c.S0 = mem.ReadU32((c.SP + 16));
                c.SP = c.SP + 24;
                return;
            }
        }

        /// <summary>
        /// Places the 52-byte record at +100 as a square of half-size 7 around x (+2) and y (+6).
        /// The corners sit at offsets 8, 20, 32 and 44 with a 12-byte stride.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_wrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            unchecked
            {
                c.A2 = mem.ReadU16((c.A0 + 2));
                c.V1 = mem.ReadU32((c.A0 + 100));
                c.A3 = c.A2 - 7;
                c.A2 = c.A2 + 7;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.T0 = c.V0 + c.V1;
                mem.WriteU16((c.T0 + 32), (ushort)(c.A3));
                mem.WriteU16((c.T0 + 8), (ushort)(c.A3));
                mem.WriteU16((c.T0 + 44), (ushort)(c.A2));
                mem.WriteU16((c.T0 + 20), (ushort)(c.A2));
                c.V0 = mem.ReadU16((c.A0 + 6));
                c.A1 = c.A1 & 2;
                c.V1 = c.V0 - 7;
                c.V0 = c.V0 + 7;
                mem.WriteU16((c.T0 + 22), (ushort)(c.V1));
                mem.WriteU16((c.T0 + 10), (ushort)(c.V1));
                mem.WriteU16((c.T0 + 46), (ushort)(c.V0));
                mem.WriteU16((c.T0 + 34), (ushort)(c.V0));
                // Bit 1 of A1 selects the value: counts 0 and 1 give 128, counts 2 and 3 give 255.
                // It is written to the three bytes before each corner.
                if (c.A1 == 0) goto lbl_80107440;
                c.V0 = 255;
                goto lbl_80107444;
            lbl_80107440:
                c.V0 = 128;
            lbl_80107444:
                mem.WriteU8((c.T0 + 42), (byte)(c.V0));
                mem.WriteU8((c.T0 + 30), (byte)(c.V0));
                mem.WriteU8((c.T0 + 18), (byte)(c.V0));
                mem.WriteU8((c.T0 + 6), (byte)(c.V0));
                mem.WriteU8((c.T0 + 41), (byte)(c.V0));
                mem.WriteU8((c.T0 + 29), (byte)(c.V0));
                mem.WriteU8((c.T0 + 17), (byte)(c.V0));
                mem.WriteU8((c.T0 + 5), (byte)(c.V0));
                mem.WriteU8((c.T0 + 40), (byte)(c.V0));
                mem.WriteU8((c.T0 + 28), (byte)(c.V0));
                mem.WriteU8((c.T0 + 16), (byte)(c.V0));
                mem.WriteU8((c.T0 + 4), (byte)(c.V0));
                return;
            }
        }

#if false // Left out of the build (see README): needs EntityPrizeDrop_wrp, which nothing defines
        /// <summary>
        /// Runs one frame of a dropped equipment item. The step is the u16 at +44, and the item id
        /// is the low 15 bits of +48. Step 0 initialises, 1 claims a slot and record, 2 falls, 3
        /// counts down, 4 blinks then expires, and 5 is pickup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_wrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            unchecked
            {
                // Offsets 64 to 88 hold the saved S0 to S5 and RA. SP+16 onward is the probe
                // result buffer passed in A2.
                c.SP -= 96;
                mem.WriteU32((c.SP + 64), (c.S0));
                c.S0 = c.A0;
                mem.WriteU32((c.SP + 88), (c.RA));
                mem.WriteU32((c.SP + 84), (c.S5));
                mem.WriteU32((c.SP + 80), (c.S4));
                mem.WriteU32((c.SP + 76), (c.S3));
                mem.WriteU32((c.SP + 72), (c.S2));
                mem.WriteU32((c.SP + 68), (c.S1));
                c.V1 = mem.ReadU16((c.S0 + 48));
                c.V0 = mem.ReadU16((c.S0 + 44));
                // Subtracting 2 as unsigned folds the range test into one compare: steps 0 and 1
                // wrap to huge values, so only steps 2, 3 and 4 jump to step 5 when byte +72 is
                // nonzero.
                c.V0 = c.V0 - 2;
                c.V0 = (uint)((c.V0 < 3) ? 1 : 0);
                if (c.V0 != 0) goto lbl_8018DA80;
                // Bit 15 is masked off so the 169 split sees only the id. Step 3 tests that bit
                // separately.
                c.S2 = c.V1 & 32767;
                goto lbl_8018DA90;
            lbl_8018DA80:
                c.S2 = c.V1 & 32767;
                c.V0 = mem.ReadU8((c.S0 + 72));
                if (c.V0 == 0) goto lbl_8018DA90;
                c.V0 = 5;
                mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
            lbl_8018DA90:
                c.V1 = mem.ReadU16((c.S0 + 44));
                // Steps 6 and above skip the table and run only the shared tail.
                c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
                if (c.V0 == 0) goto lbl_8018DFB4;
                c.V0 = c.V1 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32((c.At + 28464));
                switch(c.V0){
                    case 2149112500u: goto lbl_8018DAB4;
                    case 2149112588u: goto lbl_8018DB0C;
                    case 2149113140u: goto lbl_8018DD34;
                    case 2149113368u: goto lbl_8018DE18;
                    case 2149113476u: goto lbl_8018DE84;
                    case 2149113588u: goto lbl_8018DEF4;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            lbl_8018DAB4:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 13920));
                c.A0 = 0;
                // When this global word is nonzero, the entity is handed to EntityPrizeDrop with
                // +48 cleared and +38 set to 3. It returns without running the tail.
                if (c.V0 == 0) goto lbl_8018DAF4;
                c.V0 = 0x80190000;
                c.V0 = c.V0 - 12256;
                mem.WriteU32((c.S0 + 40), (c.V0));
                c.V0 = 3;
                mem.WriteU16((c.S0 + 48), (ushort)(0));
                mem.WriteU16((c.S0 + 38), (ushort)(c.V0));

                /* Call */
                c.RA = 0x8018DAE4;
                // SetStep receives the 0 placed in A0 before the branch.
                SetStep_wrp(c, m);
                c.A0 = (c.S0);

                /* Call */
                c.RA = 0x8018DAEC;
                EntityPrizeDrop_wrp(c, m);
                goto lbl_8018DFF4;
            lbl_8018DAF4:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1100;

                /* Call */
                c.RA = 0x8018DB04;
                InitializeEntity_wrp(c, m);
                mem.WriteU16((c.S0 + 124), (ushort)(0));
                goto lbl_8018DFB4;
            lbl_8018DB0C:
                c.A2 = (c.SP + 16);
                c.A0 = (uint)(short)mem.ReadU16((c.S0 + 2));
                c.A1 = (uint)(short)mem.ReadU16((c.S0 + 6));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14404));
                c.A3 = 0;

                /* Indirect Call */
                c.RA = 0x8018DB2C;
                // If the first result word has any of its low three bits set, the entity is
                // destroyed before a slot is claimed.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 7;
                c.S1 = 0;
                if (c.V0 != 0) goto lbl_8018DFAC;
                c.S5 = 0x80190000;
                c.S5 = c.S5 + 18216;
                c.V0 = c.S1 << 16;
            // Finds the first zero u16 among 32 entries at S5. The <<16 then >>15 turns the index
            // into a sign-extended byte offset (index*2). If all 32 are nonzero, S4 ends at 32 and
            // the entity is destroyed.
            lbl_8018DB48:
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16((c.V0));
                if (c.V0 == 0) goto lbl_8018DB78;
                c.V0 = c.S1 + 1;
                c.S1 = (c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
                if (c.V0 == 0) goto lbl_8018DB74;
                c.V0 = c.S1 << 16;
                goto lbl_8018DB48;
            lbl_8018DB74:
                c.V0 = c.S1 << 16;
            lbl_8018DB78:
                c.V0 = c.S1 << 16;
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.S4 < 32) ? 1 : 0);
                if (c.V0 == 0) goto lbl_8018DC00;
                // A nonzero +148 is a one-based bit number in a byte array. For example, 10 gives
                // n=9, which is byte 1, mask 0x02. The bit is set before the allocation below, so
                // it stays set even when that allocation fails.
                c.V0 = (uint)(short)mem.ReadU16((c.S0 + 148));
                c.A0 = c.V0;
                if (c.V0 == 0) goto lbl_8018DBD8;
                c.A0 = c.A0 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8((c.At - 16484));
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                mem.WriteU8((c.At - 16484), (byte)(c.V1));
            lbl_8018DBD8:
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14408));
                c.A1 = 1;

                /* Indirect Call */
                c.RA = 0x8018DBEC;
                // The result is sign-extended from 16 bits, and -1 means no record, so the entity
                // is destroyed. The free slot found above is written only after this succeeds, so
                // a failure leaves it free.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                c.V1 = 0x00800000;
                if (c.S3 != c.V0) goto lbl_8018DC10;
            lbl_8018DC00:
                c.A0 = (c.S0);

                /* Call */
                c.RA = 0x8018DC08;
                DestroyEntity_wrp(c, m);
                goto lbl_8018DFF4;
            lbl_8018DC10:
                c.V0 = mem.ReadU32((c.S0 + 52));
                // +100 keeps the record index. BlinkItem and step 4 recompute the address from it.
                mem.WriteU32((c.S0 + 100), (c.S3));
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((c.S0 + 52), (c.V0));
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 480;
                // Any nonzero entry counts as taken for the next scan. Step 3 may later overwrite
                // this 480 with 16.
                mem.WriteU16((c.V0), (ushort)(c.V1));
                c.V1 = c.S2 & 65535;
                // Ids below 169 index 52-byte records from one base pointer. Others index 32-byte
                // records at id-169 from a second base. For example, id 170 gives entry 1 at byte
                // offset 32.
                c.V0 = (uint)((c.V1 < 169) ? 1 : 0);
                mem.WriteU16((c.S0 + 140), (ushort)(c.S1));
                if (c.V0 == 0) goto lbl_8018DC74;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((c.V1 - 14288));
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16((c.V0 + 44));
                c.A1 = mem.ReadU16((c.V0 + 46));
                goto lbl_8018DC94;
            lbl_8018DC74:
                c.S2 = c.S2 - 169;
                c.V0 = c.S2 & 65535;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((c.V1 - 14284));
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16((c.V0 + 24));
                c.A1 = mem.ReadU16((c.V0 + 26));
            lbl_8018DC94:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14292));
                c.A2 = c.S4;

                /* Indirect Call */
                c.RA = 0x8018DCA4;
                Dispatcher.Call(c, m, c.V0);
                // Computes index*52 with shifts: ((3i)<<2 + i)<<2. For example, i=2 gives 104.
                // This matches the record stride used by BlinkItem.
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V1 = c.S1;
                // The slot picks a 16 by 16 cell in an 8-column, 4-row grid, with column slot&7
                // and row (slot>>3)&3. Slot 10 gives 33 and 47 for the first byte of each pair and
                // 145 and 159 for the second. The scan stops at 32, so the row never exceeds 3.
                c.A0 = c.V1 & 7;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 1;
                c.A0 = c.A0 | 15;
                c.V1 = c.V1 & 24;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 129;
                c.V1 = c.V1 | 143;
                c.V0 = 26;
                mem.WriteU16((c.A3 + 26), (ushort)(c.V0));
                c.V0 = c.S1 + 464;
                mem.WriteU8((c.A3 + 49), (byte)(c.V1));
                mem.WriteU8((c.A3 + 37), (byte)(c.V1));
                c.V1 = 128;
                mem.WriteU16((c.A3 + 14), (ushort)(c.V0));
                c.V0 = 6;
                mem.WriteU8((c.A3 + 36), (byte)(c.A1));
                mem.WriteU8((c.A3 + 12), (byte)(c.A1));
                mem.WriteU8((c.A3 + 48), (byte)(c.A0));
                mem.WriteU8((c.A3 + 24), (byte)(c.A0));
                mem.WriteU8((c.A3 + 25), (byte)(c.A2));
                mem.WriteU8((c.A3 + 13), (byte)(c.A2));
                mem.WriteU16((c.A3 + 38), (ushort)(c.V1));
                mem.WriteU16((c.A3 + 50), (ushort)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 44));
                // The tail decrements +124 once per frame from step 2 on, stopping at zero.
                mem.WriteU16((c.S0 + 124), (ushort)(c.V1));
                goto lbl_8018DE5C;
            lbl_8018DD34:
                c.V0 = mem.ReadU32((c.S0 + 12));
                c.A2 = (c.SP + 16);
                // The upward probe, 7 above y, runs only while +12 is negative. A hit in bits 0 or
                // 2 stops the upward motion.
                if ((int)c.V0 >= 0) goto lbl_8018DD7C;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16((c.S0 + 2));
                c.A1 = (uint)(short)mem.ReadU16((c.S0 + 6));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14404));
                c.A1 = c.A1 - 7;

                /* Indirect Call */
                c.RA = 0x8018DD64;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 5;
                if (c.V0 == 0) goto lbl_8018DD7C;
                mem.WriteU32((c.S0 + 12), (0));
            lbl_8018DD7C:
                /* Call */
                c.RA = 0x8018DD84;
                MoveEntity_wrp(c, m);
                c.A2 = (c.SP + 16);
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16((c.S0 + 2));
                c.A1 = (uint)(short)mem.ReadU16((c.S0 + 6));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14404));
                // The probe runs 7 below y after MoveEntity. Landing happens only while +12 is
                // positive. Landing zeroes both velocity words, loads 240 for step 3, adds the u16
                // at SP+40 (offset 24 of the probe buffer) to y, advances the step and skips
                // FallEntity.
                c.A1 = c.A1 + 7;

                /* Indirect Call */
                c.RA = 0x8018DDA8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 5;
                if (c.V0 == 0) goto lbl_8018DDF8;
                c.V0 = mem.ReadU32((c.S0 + 12));
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240;
                    goto lbl_8018DDF8;
                }
                c.V0 = 240;
                mem.WriteU32((c.S0 + 8), (0));
                mem.WriteU32((c.S0 + 12), (0));
                c.A0 = mem.ReadU16((c.SP + 40));
                c.V1 = mem.ReadU16((c.S0 + 44));
                mem.WriteU8((c.S0 + 128), (byte)(c.V0));
                c.V0 = mem.ReadU16((c.S0 + 6));
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16((c.S0 + 6), (ushort)(c.V0));
                mem.WriteU16((c.S0 + 44), (ushort)(c.V1));
                goto lbl_8018DE00;
            lbl_8018DDF8:
                /* Call */
                c.RA = 0x8018DE00;
                FallEntity_wrp(c, m);
            lbl_8018DE00:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3768;
                c.A1 = 2;

                /* Call */
                c.RA = 0x8018DE10;
                CheckFieldCollision_wrp(c, m);
                goto lbl_8018DFB4;
            lbl_8018DE18:
                c.A0 = 1;

                /* Call */
                c.RA = 0x8018DE20;
                PrizeDropFall2_wrp(c, m);
                c.V0 = mem.ReadU16((c.S0 + 48));
                c.V0 = c.V0 & 32768;
                c.V1 = 16;
                // While bit 15 of +48 is set, the countdown does not run and the step stays 3. The
                // slot entry is rewritten to 16 each frame instead.
                if (c.V0 != 0) goto lbl_8018DE68;
                c.V0 = mem.ReadU8((c.S0 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU8((c.S0 + 128), (byte)(c.V0));
                c.V0 = c.V0 & 255;
                c.V1 = 80;
                // After 240 frames in step 3, the counter is reloaded with 80 for step 4.
                if (c.V0 != 0) goto lbl_8018DFB4;
                c.V0 = mem.ReadU16((c.S0 + 44));
                mem.WriteU8((c.S0 + 128), (byte)(c.V1));
            lbl_8018DE5C:
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
                goto lbl_8018DFB4;
            lbl_8018DE68:
                c.V0 = (uint)(short)mem.ReadU16((c.S0 + 140));
                c.V0 = c.V0 << 1;
                c.At = 0x80190000;
                c.At = c.At + c.V0;
                mem.WriteU16((c.At + 18216), (ushort)(c.V1));
                goto lbl_8018DFB4;
            lbl_8018DE84:
                c.A0 = 1;

                /* Call */
                c.RA = 0x8018DE8C;
                PrizeDropFall2_wrp(c, m);
                c.V0 = mem.ReadU8((c.S0 + 128));

                // Adding 255 then masking subtracts 1 mod 256. Bit 1 of the new count sets +50 to
                // 8 or 2, so the value flips every two frames. At zero the entity is destroyed.
                c.A0 = c.V0 + 255;
                c.V0 = c.A0;
                mem.WriteU8((c.S0 + 128), (byte)(c.V0));
                c.V0 = c.V0 & 255;
                if (c.V0 == 0) goto lbl_8018DFAC;
                c.V1 = mem.ReadU32((c.S0 + 100));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V0 = c.A0 & 2;
                if (c.V0 == 0) goto lbl_8018DEE8;
                c.V0 = 8;
                mem.WriteU16((c.A3 + 50), (ushort)(c.V0));
                goto lbl_8018DFB4;
            lbl_8018DEE8:
                c.V0 = 2;
                mem.WriteU16((c.A3 + 50), (ushort)(c.V0));
                goto lbl_8018DFB4;
            lbl_8018DEF4:
                c.S1 = 0x80090000;
                c.S1 = c.S1 + 29712;
                c.V0 = mem.ReadU32((c.S1));
                // The call runs only while this word is nonzero, and clearing the word afterwards
                // limits it to once.
                if (c.V0 == 0) goto lbl_8018DF30;
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32((c.A0 + 29716));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14412));

                /* Indirect Call */
                c.RA = 0x8018DF28;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32((c.S1), (0));
            lbl_8018DF30:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((c.V0 - 14372));
                c.A0 = 1660;

                /* Indirect Call */
                c.RA = 0x8018DF40;
                Dispatcher.Call(c, m, c.V0);

                // The same id split applies here. A1 tells the callee which table was used: 0
                // below 169, otherwise 2 with the id rebased by 169.
                c.A0 = c.S2 & 65535;
                c.V0 = (uint)((c.A0 < 169) ? 1 : 0);
                if (c.V0 == 0) goto lbl_8018DF6C;
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((c.V1 - 14288));
                c.V0 = c.V0 << 2;
                goto lbl_8018DF88;
            lbl_8018DF6C:
                c.S2 = c.S2 - 169;
                c.A0 = c.S2 & 65535;
                c.A1 = 2;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((c.V1 - 14284));
                c.V0 = c.A0 << 5;
            lbl_8018DF88:
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32((c.V1 - 14260));
                // The first word of the chosen record is passed to BottomCornerText.
                c.S1 = mem.ReadU32((c.V0));

                /* Indirect Call */
                c.RA = 0x8018DFA0;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = (c.S1);
                c.A1 = 1;

                /* Call */
                c.RA = 0x8018DFAC;
                BottomCornerText_wrp(c, m);
            // Pickup and expiry both end here.
            lbl_8018DFAC:
                c.A0 = (c.S0);

                /* Call */
                c.RA = 0x8018DFB4;
                DestroyEntity_wrp(c, m);
            lbl_8018DFB4:
                c.V0 = mem.ReadU16((c.S0 + 44));
                c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                if (c.V0 != 0) goto lbl_8018DFF4;
                c.V0 = mem.ReadU16((c.S0 + 124));
                if (c.V0 == 0) goto lbl_8018DFE0;
                c.V0 = mem.ReadU16((c.S0 + 124));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S0 + 124), (ushort)(c.V0));
            lbl_8018DFE0:
                c.A1 = mem.ReadU16((c.S0 + 124));
                c.A0 = (c.S0);
                /* Call */
                c.RA = 0x8018DFF4;
                Dispatcher.Call(c, m, 2149112208);
            lbl_8018DFF4:
                c.RA = mem.ReadU32((c.SP + 88));
                c.S5 = mem.ReadU32((c.SP + 84));
                c.S4 = mem.ReadU32((c.SP + 80));
                c.S3 = mem.ReadU32((c.SP + 76));
                c.S2 = mem.ReadU32((c.SP + 72));
                c.S1 = mem.ReadU32((c.SP + 68));
                c.S0 = mem.ReadU32((c.SP + 64));
                c.SP = c.SP + 96;
                return;
            }
        }
#endif
    }
}
