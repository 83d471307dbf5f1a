/*
 * Three per-call handlers for the entity block passed in A0. Each keeps A0 in S0 and reads and
 * writes its fields by fixed offsets through PSMemory. In the larger two, the u16 at +44 is a step
 * number: step zero sets the block up and later calls move it on. RDAI_EntityEquipItemDrop picks
 * its state through a table indexed by that step. It shares a table of 52-byte records at
 * 0x80080000+28652 with RDAI_BlinkItem, and both locate their record by the index stored at +100.
 * The two larger methods save RA and the S registers they use in a stack frame on entry.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rdai {

        /// <summary>
        /// Runs one call of the entity in A0. At step zero it sets up the block from the packed u16
        /// at +48. Otherwise it adds the word at +12 to the word at +4, fetches a word from the
        /// table at 0x80180000+5752 by the index at +48 and calls RDAI_AnimateEntity with it. A
        /// zero result from that call destroys the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityExplosion(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;

            // 24-byte frame: S0 at +16 and RA at +20. Both are reloaded at the end, so the
            // caller's S0 survives the nested calls.
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44);

            if (c.V0 == 0) {
                c.A0 = 0x80180000 + 2048;
                c.RA = 0x801B9D08;
                RDAI_InitializeEntity(c, m); 
                c.V0 = 2;
                a.WriteU16(c.S0 + 84, (ushort)(c.V0));
                // The u16 at +48 packs three fields. Bits 4-7 choose the +22/+24 values, bits 8-15
                // go to +36, and bits 0-3 stay in +48 as a table index. Example 0x0312: bits 4-7
                // are nonzero, so +22=33173 and +24=16; then +36=3 and +48=2.
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                c.V1 = 48;
                a.WriteU16(c.S0 + 80, 0);
                a.WriteU16(c.S0 + 82, 0);
                c.V0 &= 0xF0;
                if (c.V0 == 0) {
                    a.WriteU8(c.S0 + 24, (byte)(c.V1));
                }
                else {
                    // Byte +24 is first written 48 and then replaced by 16, so it ends as 16
                    // whenever any of bits 4-7 is set.
                    a.WriteU8(c.S0 + 24, (byte)(c.V1));
                    c.V0 = 33173;
                    a.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    c.V0 = 16;
                    a.WriteU8(c.S0 + 24, (byte)(c.V0));
                }
                
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                c.V0 &= 0xFF00;
                // A zero high byte leaves +36 as it was.
                if (c.V0 == 0) {
                    c.V0 >>= 8;
                }
                else {
                    c.V0 >>= 8;
                    a.WriteU16(c.S0 + 36, (ushort)(c.V0));
                }
                
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                c.V0 &= 15;
                a.WriteU16(c.S0 + 48, (ushort)(c.V0));
                // The index, 0-15 after masking, times 4 selects a word from the table at
                // 0x80180000+5580. For index 2 that is the word at +5588. It is stored in +12, the
                // amount later calls add to +4.
                c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                c.V0 <<= 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 5580);
                a.WriteU32(c.S0 + 12, c.V0);
            }
            else {
                // A 32-bit add into +4 that wraps on overflow, so a negative +12 counts +4 down.
                c.V0 = (uint)(a.ReadU32(c.S0 + 4));
                c.A0 = (uint)(a.ReadU32(c.S0 + 12));
                c.V1 = (uint)(a.ReadU16(c.S0 + 48));
                c.V0 += c.A0;
                c.V1 <<= 2;
                a.WriteU32(c.S0 + 4, c.V0);
                c.At = 0x80180000;
                c.At += c.V1;
                // The same +48 index picks a word from the second table at +5752. That word goes
                // in A0, with the entity in A1.
                c.A0 = a.ReadU32(c.At + 5752);
                c.A1 = c.S0;
                c.RA = 0x801B9DB0;
                RDAI_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801B9DC0;
                    DestroyEntity_rdai(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Places a record for the entity in A0. The index at +100 times 52 picks the record in the
        /// shared table. Four x/y pairs at record offsets 8/10, 20/22, 32/34 and 44/46 get values 7
        /// either side of the entity's +2 and +6, forming a 14-unit box. Bit 1 of A1 chooses 255 or
        /// 128 for twelve bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_BlinkItem(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;

            c.A2 = (uint)(a.ReadU16(c.A0 + 2));
            c.V1 = (uint)(a.ReadU32(c.A0 + 100));
            // Values are narrowed to u16 on write. For x=100 the writes are 93 and 107; x below 7
            // wraps, so 3 gives 0xFFFC.
            c.A3 = c.A2 - 7;
            c.A2 += 7;
            // Shift-and-add multiply: V1*3, then *12, *13, *52. Index 2 gives an offset of 104.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000 + 28652;
            c.T0 = c.V0 + c.V1;
            a.WriteU16(c.T0 + 32, (ushort)(c.A3));
            a.WriteU16(c.T0 + 8, (ushort)(c.A3));
            a.WriteU16(c.T0 + 44, (ushort)(c.A2));
            a.WriteU16(c.T0 + 20, (ushort)(c.A2));
            c.V0 = (uint)(a.ReadU16(c.A0 + 6));
            // Only bit 1 of A1 counts: A1=6 gives 255 and A1=5 gives 128.
            c.A1 &= 2;
            c.V1 = c.V0 - 7;
            c.V0 += 7;
            a.WriteU16(c.T0 + 22, (ushort)(c.V1));
            a.WriteU16(c.T0 + 10, (ushort)(c.V1));
            a.WriteU16(c.T0 + 46, (ushort)(c.V0));
            if (c.A1 == 0) {
                a.WriteU16(c.T0 + 34, (ushort)(c.V0));
            }
            else {
                a.WriteU16(c.T0 + 34, (ushort)(c.V0));
                c.V0 = 255;
                goto L_8019E554;
            }
            c.V0 = 128;
        L_8019E554:
            a.WriteU8(c.T0 + 42, (byte)(c.V0));
            a.WriteU8(c.T0 + 30, (byte)(c.V0));
            a.WriteU8(c.T0 + 18, (byte)(c.V0));
            a.WriteU8(c.T0 + 6, (byte)(c.V0));
            a.WriteU8(c.T0 + 41, (byte)(c.V0));
            a.WriteU8(c.T0 + 29, (byte)(c.V0));
            a.WriteU8(c.T0 + 17, (byte)(c.V0));
            a.WriteU8(c.T0 + 5, (byte)(c.V0));
            a.WriteU8(c.T0 + 40, (byte)(c.V0));
            a.WriteU8(c.T0 + 28, (byte)(c.V0));
            a.WriteU8(c.T0 + 16, (byte)(c.V0));
            a.WriteU8(c.T0 + 4, (byte)(c.V0));
        }

        /// <summary>
        /// A state machine for the entity in A0, run once per call. InitEntity either hands off to
        /// RDAI_EntityPrizeDrop or initializes the block. FindSlot claims a free entry in a
        /// 32-entry u16 slot array and a record index, then fills that record. Fall probes above
        /// and below until the block lands, Wait counts down, and Fade blinks and then destroys.
        /// Collect reports the item and destroys. Most paths end in Update, which ticks the counter
        /// at +124 for steps 2 and up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntityEquipItemDrop(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;

            // 96-byte frame: S0-S5 at +64..+84 and RA at +88. SP+16 upward is a result buffer
            // filled by the probe calls in FindSlot and Fall.
            c.SP = c.SP - 96;
            a.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 88, c.RA);
            a.WriteU32(c.SP + 84, c.S5);
            a.WriteU32(c.SP + 80, c.S4);
            a.WriteU32(c.SP + 76, c.S3);
            a.WriteU32(c.SP + 72, c.S2);
            a.WriteU32(c.SP + 68, c.S1);
            // S2 is the id: +48 with bit 15 cleared. Bit 15 itself is tested in Wait.
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = a.ReadU16(c.S0 + 44);
            // Unsigned compare: steps 2, 3 and 4 give 0-2, which pass. Steps 0 and 1 wrap to large
            // values and fail. For steps 2-4, a nonzero byte at +72 forces step 5.
            c.V0 -= 2;
            c.V0 = (c.V0 < 3) ? 1u: 0u;
            if (c.V0 == 0) {
                c.S2 = c.V1 & 32767;
            }
            else {
                c.S2 = c.V1 & 32767;
                c.V0 = (uint)(a.ReadU8(c.S0 + 72));
                if (c.V0 == 0) {
                    c.V0 = 5;
                }
                else {
                    c.V0 = 5;
                    a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                }
            }
            c.V1 = (uint)(a.ReadU16(c.S0 + 44));
            // Steps 0-5 read a four-byte entry from the table at 0x801B0000+4416. The fetched
            // word, not the step number, selects the label. Any other word is run through
            // Dispatcher.Call and the method returns at once. Steps 6 and up go straight to
            // Update.
            c.V0 = (c.V1 < 6) ? 1u: 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At += c.V0;
                c.V0 = (uint)(a.ReadU32(c.At + 4416));
                switch (c.V0)
                {
                case 0x801B9EF8: goto InitEntity;
                case 0x801B9F50: goto FindSlot;
                case 0x801BA178: goto Fall;
                case 0x801BA25C: goto Wait;
                case 0x801BA2C8: goto Fade;
                case 0x801BA338: goto Collect;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            goto Update;
    InitEntity:
            c.V0 = 0x80040000;
            c.V0 = (uint)(a.ReadU32(c.V0 - 13920));
            if (c.V0 == 0) {
                c.A0 = 0;
            }
            else {
                c.A0 = 0;
                c.V0 = 0x801C0000;
                c.V0 -= 27548;
                a.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 3;
                a.WriteU16(c.S0 + 48, (ushort)(c.A0));
                a.WriteU16(c.S0 + 38, (ushort)(c.V0));
                c.RA = 0x801B9F28;
                Dispatcher.Call(c, m, 0x801B8684);
                c.A0 = c.S0;
                c.RA = 0x801B9F30;
                RDAI_EntityPrizeDrop(c, m);
                goto Exit;
            }
            c.A0 = 0x80180000 + 2036;
            c.RA = 0x801B9F48;
            RDAI_InitializeEntity(c, m);
            a.WriteU16(c.S0 + 124, 0);
            goto Update;
    FindSlot:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)(a.ReadU16(c.S0 + 2));
            c.A1 = (uint)(short)(a.ReadU16(c.S0 + 6));
            c.V0 = 0x80040000;
            c.V0 = (uint)(a.ReadU32(c.V0 - 14404));
            c.A3 = 0;
            c.RA = 0x801B9F70;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(a.ReadU32(c.SP + 16));
            c.V0 &= 7;
            if (c.V0 != 0) {
                c.S1 = 0;
                goto Destroy;
            }
            c.S1 = 0;
            c.S5 = 0x801D0000;
            c.S5 -= 32008;
            // S5 is the base of 32 u16 slot entries. (S1<<16)>>15 is S1*2 sign-extended, so entry
            // S1 sits at S5+2*S1. The first zero entry ends the search with S1 as its index.
            // Interrupts.Poll runs on each pass.
            c.V0 = c.S1 << 16;
    SlotLoop:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = (uint)(a.ReadU16(c.V0));
            if (c.V0 == 0) {
                c.V0 = c.S1 + 1;
                goto SlotFound;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 32) ? 1u: 0u;
            if (c.V0 != 0) {
                c.V0 = c.S1 << 16;
                goto SlotLoop;
            }
            // If all 32 entries are nonzero, S1 ends at 32, fails the <32 test below, and the
            // entity is destroyed.
            c.V0 = c.S1 << 16;
    SlotFound:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S4 < 32) ? 1u: 0u;
            if (c.V0 != 0) {
                // A nonzero signed +148 value v sets bit (v-1)&7 of byte (v-1)>>3 in the byte
                // array at 0x80040000-16484. For v=12, n=11, so byte 1 is ORed with 0x08. A zero v
                // leaves the array untouched.
                c.V0 = (uint)(short)(a.ReadU16(c.S0 + 148));
                if (c.V0 == 0) {
                    c.A0 = c.V0;
                }
                else {
                    c.A0 = c.V0;
                    c.A0 -= 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 &= 7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At += c.A1;
                    c.V1 = (uint)(a.ReadU8(c.At - 16484));
                    c.V0 <<= (int)c.A0;
                    c.V1 |= c.V0;
                    c.At = 0x80040000;
                    c.At += c.A1;
                    a.WriteU8(c.At - 16484, (byte)(c.V1));
                }
                // Calls the pointer at 0x80040000-14408 with 4 and 1. The result's low 16 bits,
                // sign-extended, become S3. A result of -1 destroys the entity; any other value is
                // the record index.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = (uint)(a.ReadU32(c.V0 - 14408));
                c.A1 = 1;
                c.RA = 0x801BA030;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S3 != c.V0) {
                    c.V1 = 8388608;
                    goto SetupSlot;
                }
                c.V1 = 8388608;
            }
            c.A0 = c.S0;
            c.RA = 0x801BA04C;
            DestroyEntity_rdai(c, m);
            goto Exit;
    SetupSlot:
            c.V0 = (uint)(a.ReadU32(c.S0 + 52));
            a.WriteU32(c.S0 + 100, c.S3);
            c.V0 |= c.V1;
            a.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 += c.S5;
            c.V1 = 480;
            a.WriteU16(c.V0, (ushort)(c.V1));
            c.V1 = c.S2 & 65535;
            // Ids below 169 use 52-byte records from the base stored at 0x80040000-14288, reading
            // u16 +44/+46. Larger ids subtract 169 and use 32-byte records from the base at
            // -14284, reading +24/+26. Id 170 becomes 1, offset 32, so it reads +56/+58.
            c.V0 = (c.V1 < 169) ? 1u: 0u;
            if (c.V0 == 0) {
                a.WriteU16(c.S0 + 140, (ushort)(c.S1));
            }
            else {
                a.WriteU16(c.S0 + 140, (ushort)(c.S1));
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V1 = 0x80040000;
                c.V1 = (uint)(a.ReadU32(c.V1 - 14288));
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.A0 = (uint)(a.ReadU16(c.V0 + 44));
                c.A1 = (uint)(a.ReadU16(c.V0 + 46));
                goto LoadIcon;
            }
            c.S2 -= 169;
            c.V0 = c.S2 & 65535;
            c.V1 = 0x80040000;
            c.V1 = (uint)(a.ReadU32(c.V1 - 14284));
            c.V0 <<= 5;
            c.V0 += c.V1;
            c.A0 = (uint)(a.ReadU16(c.V0 + 24));
            c.A1 = (uint)(a.ReadU16(c.V0 + 26));
    LoadIcon:
            c.V0 = 0x80040000;
            c.V0 = (uint)(a.ReadU32(c.V0 - 14292));
            c.A2 = c.S4;
            c.RA = 0x801BA0E8;
            Dispatcher.Call(c, m, c.V0);
            // Same *52 record lookup as RDAI_BlinkItem, this time for record S3.
            c.V0 = c.S3 << 1;
            c.V0 += c.S3;
            c.V0 <<= 2;
            c.V0 += c.S3;
            c.V0 <<= 2;
            c.V1 = 0x80080000 + 28652;
            c.A3 = c.V0 + c.V1;
            // Byte values come from the slot index. Take S1=10: (10&7)<<4=32 gives 33 at +12/+36
            // and 47 at +24/+48. (10&24)<<1=16 gives 145 at +13/+25 and 159 at +37/+49.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7;
            c.A0 <<= 4;
            c.A1 = c.A0 | 1;
            c.A0 |= 15;
            c.V1 &= 24;
            c.V1 <<= 1;
            c.A2 = c.V1 | 129;
            c.V1 |= 143;
            c.V0 = 26;
            a.WriteU16(c.A3 + 26, (ushort)(c.V0));
            // With S1=10, +14 gets 474. +26 gets 26, +38 and the entity's +124 get 128, and +50
            // gets 6.
            c.V0 = c.S1 + 464;
            a.WriteU8(c.A3 + 49, (byte)(c.V1));
            a.WriteU8(c.A3 + 37, (byte)(c.V1));
            c.V1 = 128;
            a.WriteU16(c.A3 + 14, (ushort)(c.V0));
            c.V0 = 6;
            a.WriteU8(c.A3 + 36, (byte)(c.A1));
            a.WriteU8(c.A3 + 12, (byte)(c.A1));
            a.WriteU8(c.A3 + 48, (byte)(c.A0));
            a.WriteU8(c.A3 + 24, (byte)(c.A0));
            a.WriteU8(c.A3 + 25, (byte)(c.A2));
            a.WriteU8(c.A3 + 13, (byte)(c.A2));
            a.WriteU16(c.A3 + 38, (ushort)(c.V1));
            a.WriteU16(c.A3 + 50, (ushort)(c.V0));
            // The step is read here so Advance can store step+1.
            c.V0 = (uint)(a.ReadU16(c.S0 + 44));
            a.WriteU16(c.S0 + 124, (ushort)(c.V1));
            goto Advance;
    Fall:
            c.V0 = (uint)(a.ReadU32(c.S0 + 12));
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16;
            }
            else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)(a.ReadU16(c.S0 + 2));
                c.A1 = (uint)(short)(a.ReadU16(c.S0 + 6));
                c.V0 = 0x80040000;
                c.V0 = (uint)(a.ReadU32(c.V0 - 14404));
                c.A1 -= 7;
                c.RA = 0x801BA1A8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(a.ReadU32(c.SP + 16));
                c.V0 &= 5;
                if (c.V0 != 0) {
                    a.WriteU32(c.S0 + 12, 0);
                }
            }
            c.RA = 0x801BA1C8;
            Dispatcher.Call(c, m, 0x801B7DF8);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)(a.ReadU16(c.S0 + 2));
            c.A1 = (uint)(short)(a.ReadU16(c.S0 + 6));
            c.V0 = 0x80040000;
            c.V0 = (uint)(a.ReadU32(c.V0 - 14404));
            c.A1 += 7;
            c.RA = 0x801BA1EC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(a.ReadU32(c.SP + 16));
            c.V0 &= 5;
            // On a hit while +12 is positive: clear +8 and +12, set the count at +128 to 240, add
            // the u16 at SP+40 (offset 24 of the result buffer) to +6, and advance the step,
            // skipping 0x801B7E28. A hit with +12 at or below zero, or no hit, calls 0x801B7E28
            // instead.
            if (c.V0 != 0) {
                c.V0 = (uint)(a.ReadU32(c.S0 + 12));
                if ((int)c.V0 <= 0) {
                    c.V0 = 240;
                }
                else {
                    c.V0 = 240;
                    a.WriteU32(c.S0 + 8, 0);
                    a.WriteU32(c.S0 + 12, 0);
                    c.A0 = (uint)(a.ReadU16(c.SP + 40));
                    c.V1 = (uint)(a.ReadU16(c.S0 + 44));
                    a.WriteU8(c.S0 + 128, (byte)(c.V0));
                    c.V0 = (uint)(a.ReadU16(c.S0 + 6));
                    c.V1 += 1;
                    c.V0 += c.A0;
                    a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                    goto Land;
                }
            }
            c.RA = 0x801BA244;
            Dispatcher.Call(c, m, 0x801B7E28);
    Land:
            c.A0 = 0x80180000 + 5568;
            c.A1 = 2;
            c.RA = 0x801BA254;
            RDAI_CheckFieldCollision(c, m);
            goto Update;
    Wait:
            c.A0 = 1;
            c.RA = 0x801BA264;
            Dispatcher.Call(c, m, 0x801B8F78);
            c.V0 = (uint)(a.ReadU16(c.S0 + 48));
            c.V0 &= 32768;
            if (c.V0 != 0) {
                c.V1 = 16;
                goto SetSlotValue;
            }
            c.V1 = 16;
            c.V0 = (uint)(a.ReadU8(c.S0 + 128));
            c.V0 -= 1;
            // Byte arithmetic: a count of 0 on entry becomes 255.
            a.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 &= 255;
            if (c.V0 != 0) {
                c.V1 = 80;
                goto Update;
            }
            c.V1 = 80;
            c.V0 = (uint)(a.ReadU16(c.S0 + 44));
            a.WriteU8(c.S0 + 128, (byte)(c.V1));
    Advance:
            c.V0 += 1;
            a.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto Update;
    SetSlotValue:
            c.V0 = (uint)(short)(a.ReadU16(c.S0 + 140));
            c.V0 <<= 1;
            c.At = 0x801D0000;
            c.At += c.V0;
            a.WriteU16(c.At - 32008, (ushort)(c.V1));
            goto Update;
    Fade:
            c.A0 = 1;
            c.RA = 0x801BA2D0;
            Dispatcher.Call(c, m, 0x801B8F78);
            // Adding 255 and keeping the low byte subtracts 1, and a zero count destroys the
            // entity. Bit 1 of the new count sets +50 of the +100 record: 79 gives 8 and 77 gives
            // 2, so the value flips every two calls.
            c.V0 = (uint)(a.ReadU8(c.S0 + 128));
            c.A0 = c.V0 + 255;
            c.V0 = c.A0;
            a.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 &= 255;
            if (c.V0 == 0) {
                goto Destroy;
            }
            c.V1 = (uint)(a.ReadU32(c.S0 + 100));
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000 + 28652;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2;
            if (c.V0 == 0) {
                c.V0 = 8;
            }
            else {
                c.V0 = 8;
                a.WriteU16(c.A3 + 50, (ushort)(c.V0));
                goto Update;
            }
            c.V0 = 2;
            a.WriteU16(c.A3 + 50, (ushort)(c.V0));
            goto Update;
    Collect:
            c.S1 = 0x80090000;
            c.S1 += 29712;
            c.V0 = (uint)(a.ReadU32(c.S1));
            if (c.V0 != 0) {
                c.A0 = 0x80090000;
                c.A0 = (uint)(a.ReadU32(c.A0 + 29716));
                c.V0 = 0x80040000;
                c.V0 = (uint)(a.ReadU32(c.V0 - 14412));
                c.RA = 0x801BA36C;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S1, 0);
            }
            c.V0 = 0x80040000;
            c.V0 = (uint)(a.ReadU32(c.V0 - 14372));
            c.A0 = 1660;
            c.RA = 0x801BA384;
            Dispatcher.Call(c, m, c.V0);
            // Same id split at 169 as SetupSlot. Ids below 169 pass A1=0 and read word +0 of their
            // 52-byte record; larger ids pass A1=2, subtract 169 and read word +0 of the 32-byte
            // record. That word, kept in S1, goes to RDAI_BottomCornerText after the pointer at
            // 0x80040000-14260 is called.
            c.A0 = c.S2 & 65535;
            c.V0 = (c.A0 < 169) ? 1u: 0u;
            if (c.V0 == 0) {
                c.V0 = c.A0 << 1;
            }
            else {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V1 = 0x80040000;
                c.V1 = (uint)(a.ReadU32(c.V1 - 14288));
                c.V0 <<= 2;
                goto ShowName;
            }
            c.S2 -= 169;
            c.A0 = c.S2 & 65535;
            c.A1 = 2;
            c.V1 = 0x80040000;
            c.V1 = (uint)(a.ReadU32(c.V1 - 14284));
            c.V0 = c.A0 << 5;
    ShowName:
            c.V0 += c.V1;
            c.V1 = 0x80040000;
            c.V1 = (uint)(a.ReadU32(c.V1 - 14260));
            c.S1 = (uint)(a.ReadU32(c.V0));
            c.RA = 0x801BA3E4;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801BA3F0;
            RDAI_BottomCornerText(c, m);
    Destroy:
            c.A0 = c.S0;
            c.RA = 0x801BA3F8;
            DestroyEntity_rdai(c, m);
    Update:
            c.V0 = (uint)(a.ReadU16(c.S0 + 44));
            c.V0 = (c.V0 < 2) ? 1u: 0u;
            if (c.V0 == 0) {
                c.V0 = (uint)(a.ReadU16(c.S0 + 124));
                if (c.V0 != 0) {
                    c.V0 = (uint)(a.ReadU16(c.S0 + 124));
                    c.V0 -= 1;
                    a.WriteU16(c.S0 + 124, (ushort)(c.V0));
                }
                c.A1 = (uint)(a.ReadU16(c.S0 + 124));
                c.A0 = c.S0;
                c.RA = 0x801BA438;
                Dispatcher.Call(c, m, 0x801B9E34);
            }
    Exit:
            c.RA = a.ReadU32(c.SP + 88);
            c.S5 = a.ReadU32(c.SP + 84);
            c.S4 = a.ReadU32(c.SP + 80);
            c.S3 = a.ReadU32(c.SP + 76);
            c.S2 = a.ReadU32(c.SP + 72);
            c.S1 = a.ReadU32(c.SP + 68);
            c.S0 = a.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
    }
}
