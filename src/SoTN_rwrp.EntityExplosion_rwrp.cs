using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rwrp {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_rwrp(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1112;
                c.RA = 0x8018F844;
                InitializeEntity_rwrp(c, m); ;
                c.V0 = 2;
                ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V1 = 48;
                ps.WriteU16(c.S0 + 80, (ushort)0);
                ps.WriteU16(c.S0 + 82, (ushort)0);
                // Any of bits 4-7 in +48 sets +22 and turns +24 from 48 into 16.
                c.V0 = c.V0 & 240;
                if (c.V0 == 0) {
                    ps.WriteU8(c.S0 + 24, (byte)c.V1);
                } else {
                    ps.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.V0 = 33173;
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 16;
                    ps.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = ps.ReadU16(c.S0 + 48);
                // A nonzero high byte of +48 is shifted down into +36, so 0x0305 stores 3. A zero
                // high byte leaves +36 untouched.
                c.V0 = c.V0 & 65280;
                if (c.V0 == 0) {
                    c.V0 = c.V0 >> (int)(byte)(8 & 31);
                } else {
                    c.V0 = c.V0 >> (int)(byte)(8 & 31);
                    ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                // +48 is cut to its low nibble, so every later use indexes 0-15. The table at
                // 0x80180000+3780 has 4-byte entries, so nibble 3 reads offset 3792.
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 15;
                ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << (int)(byte)(2 & 31);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 3780);
                ps.WriteU32(c.S0 + 12, c.V0);
            } else {
                c.V0 = ps.ReadU32(c.S0 + 4);
                c.A0 = ps.ReadU32(c.S0 + 12);
                c.V1 = ps.ReadU16(c.S0 + 48);
                // Signed 32-bit add of the per-call amount set in step 0.
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V1 = c.V1 << (int)(byte)(2 & 31);
                ps.WriteU32(c.S0 + 4, c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                // The same nibble indexes a second word table, passed to AnimateEntity_rwrp.
                c.A0 = ps.ReadU32(c.At + 3952);
                c.A1 = c.S0;
                c.RA = 0x8018F8EC;
                AnimateEntity_rwrp(c, m); ;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x8018F8FC;
                    DestroyEntity_rwrp(c, m); ;
                }
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_rwrp(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.A2 = ps.ReadU16(c.A0 + 2);
            c.V1 = ps.ReadU32(c.A0 + 100);
            c.A3 = (uint)((int)c.A2 - 7);
            c.A2 = (uint)((int)c.A2 + 7);
            // Index times 52 as ((i*3)*4+i)*4; index 3 gives 156.
            c.V0 = c.V1 << (int)(byte)(1 & 31);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << (int)(byte)(2 & 31);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = c.V0 << (int)(byte)(2 & 31);
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.T0 = c.V0 + c.V1;
            // Corners are (+8,+10)=(x-7,y-7), (+20,+22)=(x+7,y-7), (+32,+34)=(x-7,y+7) and
            // (+44,+46)=(x+7,y+7).
            ps.WriteU16(c.T0 + 32, (ushort)c.A3);
            ps.WriteU16(c.T0 + 8, (ushort)c.A3);
            ps.WriteU16(c.T0 + 44, (ushort)c.A2);
            ps.WriteU16(c.T0 + 20, (ushort)c.A2);
            c.V0 = ps.ReadU16(c.A0 + 6);
            c.A1 = c.A1 & 2;
            c.V1 = (uint)((int)c.V0 - 7);
            c.V0 = (uint)((int)c.V0 + 7);
            ps.WriteU16(c.T0 + 22, (ushort)c.V1);
            ps.WriteU16(c.T0 + 10, (ushort)c.V1);
            ps.WriteU16(c.T0 + 46, (ushort)c.V0);
            if (c.A1 == 0) {
                ps.WriteU16(c.T0 + 34, (ushort)c.V0);
            } else {
                ps.WriteU16(c.T0 + 34, (ushort)c.V0);
                c.V0 = 255;
                goto L0;
            }
            c.V0 = 128;
            L0:;
            ps.WriteU8(c.T0 + 42, (byte)c.V0);
            ps.WriteU8(c.T0 + 30, (byte)c.V0);
            ps.WriteU8(c.T0 + 18, (byte)c.V0);
            ps.WriteU8(c.T0 + 6, (byte)c.V0);
            ps.WriteU8(c.T0 + 41, (byte)c.V0);
            ps.WriteU8(c.T0 + 29, (byte)c.V0);
            ps.WriteU8(c.T0 + 17, (byte)c.V0);
            ps.WriteU8(c.T0 + 5, (byte)c.V0);
            ps.WriteU8(c.T0 + 40, (byte)c.V0);
            ps.WriteU8(c.T0 + 28, (byte)c.V0);
            ps.WriteU8(c.T0 + 16, (byte)c.V0);
            ps.WriteU8(c.T0 + 4, (byte)c.V0);
        }
#if false // Left out of the build (see README): needs EntityPrizeDrop_rwrp, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_rwrp(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            // S0-S5 and RA live at SP+64 to SP+88. SP+16 upward is the buffer the probe calls
            // fill.
            c.SP = c.SP - 96;
            ps.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 88, c.RA);
            ps.WriteU32(c.SP + 84, c.S5);
            ps.WriteU32(c.SP + 80, c.S4);
            ps.WriteU32(c.SP + 76, c.S3);
            ps.WriteU32(c.SP + 72, c.S2);
            ps.WriteU32(c.SP + 68, c.S1);
            c.V1 = ps.ReadU16(c.S0 + 48);
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = (uint)((int)c.V0 - 2);
            // Subtracting 2 and comparing unsigned below 3 accepts steps 2, 3 and 4 in one test.
            // Steps 0 and 1 wrap to large values and fail it.
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                c.S2 = c.V1 & 32767;
            } else {
                c.S2 = c.V1 & 32767;
                c.V0 = ps.ReadU8(c.S0 + 72);
                // A nonzero byte at +72 during steps 2 to 4 forces the step to 5.
                if (c.V0 == 0) {
                    c.V0 = 5;
                } else {
                    c.V0 = 5;
                    ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
            }
            c.V1 = ps.ReadU16(c.S0 + 44);
            // Steps 0 to 5 index a table of six code addresses at 0x80190000-29360. A step of 6 or
            // more skips the switch and reaches the tail at L14 directly.
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << (int)(byte)(2 & 31);
            } else {
                c.V0 = c.V1 << (int)(byte)(2 & 31);
                c.At = 0x80190000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 29360);
                switch (c.V0) {
                case 0x8018FA34: goto L0;
                case 0x8018FA8C: goto L1;
                case 0x8018FCB4: goto L5;
                case 0x8018FD98: goto L7;
                case 0x8018FE04: goto L10;
                case 0x8018FE74: goto L11;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:;
                c.V0 = 0x80040000;
                // A nonzero word at 0x80040000-13920 clears +48, sets +38 to 3 and +40, then runs
                // EntityPrizeDrop_rwrp on this entity. The tail at L14 is skipped.
                c.V0 = ps.ReadU32(c.V0 - 13920);
                if (c.V0 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    c.V0 = 0x80190000;
                    c.V0 = c.V0 - 4192;
                    ps.WriteU32(c.S0 + 40, c.V0);
                    c.V0 = 3;
                    ps.WriteU16(c.S0 + 48, (ushort)0);
                    ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.RA = 0x8018FA64;
                    SetStep_rwrp(c, m); ;
                    c.A0 = c.S0;
                    c.RA = 0x8018FA6C;
                    EntityPrizeDrop_rwrp(c, m); ;
                    goto L15;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1100;
                c.RA = 0x8018FA84;
                InitializeEntity_rwrp(c, m); ;
                // +124 starts at 0, so no countdown is pending.
                ps.WriteU16(c.S0 + 124, (ushort)0);
                goto L14;
                L1:;
                c.A2 = c.SP + 16;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 0x8018FAAC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16);
                // Any of the low three bits from the probe at the spawn point destroys the item
                // before a slot is reserved.
                c.V0 = c.V0 & 7;
                if (c.V0 != 0) {
                    c.S1 = 0;
                    goto L13;
                }
                c.S1 = 0;
                c.S5 = 0x80190000;
                c.S5 = c.S5 + 26280;
                // Slots are halfwords. Shifting left 16 and then arithmetic right 15 sign-extends
                // the 16-bit index and doubles it, so index 5 gives byte offset 10.
                c.V0 = (uint)((int)c.S1 << (int)(byte)(16 & 31));
                // Scans the 32 halfword slots at 0x80190000+26280 for the first zero. S1 ends as
                // that index, or as 32 when every slot is taken.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> (int)(byte)(15 & 31));
                    c.V0 = (uint)((int)c.V0 + (int)c.S5);
                    c.V0 = ps.ReadU16(c.V0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.S1 + 1);
                        goto L2;
                    }
                    c.V0 = (uint)((int)c.S1 + 1);
                    c.S1 = c.V0;
                    c.V0 = (uint)((int)c.V0 << (int)(byte)(16 & 31));
                    c.V0 = (uint)((int)c.V0 >> (int)(byte)(16 & 31));
                    c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = (uint)((int)c.S1 << (int)(byte)(16 & 31));
                }
                c.V0 = (uint)((int)c.S1 << (int)(byte)(16 & 31));
                L2:;
                c.V0 = (uint)((int)c.S1 << (int)(byte)(16 & 31));
                c.S4 = (uint)((int)c.V0 >> (int)(byte)(16 & 31));
                c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                // Only a free slot goes on. With all 32 slots in use the entity is destroyed.
                if (c.V0 != 0) {
                    // A nonzero value n at +148 sets bit (n-1)&7 of byte (n-1)>>3 in the array at
                    // 0x80040000-16484. For example, 10 gives byte 1, mask 2. Zero marks nothing.
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 148);
                    if (c.V0 == 0) {
                        c.A0 = c.V0;
                    } else {
                        c.A0 = c.V0;
                        c.A0 = (uint)((int)c.A0 + unchecked((int)0xFFFFFFFF));
                        c.A1 = (uint)((int)c.A0 << (int)(byte)(16 & 31));
                        c.A1 = (uint)((int)c.A1 >> (int)(byte)(19 & 31));
                        c.A0 = c.A0 & 7;
                        c.V0 = 1;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        c.V1 = ps.ReadU8(c.At - 16484);
                        c.V0 = (uint)((int)c.V0 << (int)(byte)((int)c.A0 & 31));
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        ps.WriteU8(c.At - 16484, (byte)c.V1);
                    }
                    c.A0 = 4;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 14408);
                    c.A1 = 1;
                    c.RA = 0x8018FB6C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)((int)c.V0 << (int)(byte)(16 & 31));
                    c.S3 = (uint)((int)c.V0 >> (int)(byte)(16 & 31));
                    // The result is sign-extended from 16 bits. -1 destroys the entity; any other
                    // value is kept at +100 as the record index.
                    c.V0 = 0xFFFFFFFF;
                    if (c.S3 != c.V0) {
                        // Both arms load 1<<23, but only the success path ORs it into +52.
                        c.V1 = 8388608;
                        goto L3;
                    }
                    c.V1 = 8388608;
                }
                c.A0 = c.S0;
                c.RA = 0x8018FB88;
                DestroyEntity_rwrp(c, m); ;
                goto L15;
                L3:;
                c.V0 = ps.ReadU32(c.S0 + 52);
                ps.WriteU32(c.S0 + 100, c.S3);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S0 + 52, c.V0);
                c.V0 = (uint)((int)c.S4 << (int)(byte)(1 & 31));
                c.V0 = (uint)((int)c.V0 + (int)c.S5);
                c.V1 = 480;
                // A nonzero value marks the slot as taken, so later scans skip it.
                ps.WriteU16(c.V0, (ushort)c.V1);
                c.V1 = c.S2 & 65535;
                // Ids below 169 index 52-byte records through the pointer at 0x80040000-14288.
                // Higher ids subtract 169 and index 32-byte records through the pointer at -14284,
                // so id 170 gives offset 32.
                c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                if (c.V0 == 0) {
                    ps.WriteU16(c.S0 + 140, (ushort)c.S1);
                } else {
                    ps.WriteU16(c.S0 + 140, (ushort)c.S1);
                    // Computes 52*id as ((id*3)*4+id)*4; id 2 gives 104.
                    c.V0 = c.V1 << (int)(byte)(1 & 31);
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = c.V0 << (int)(byte)(2 & 31);
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V1 = 0x80040000;
                    c.V1 = ps.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << (int)(byte)(2 & 31);
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.A0 = ps.ReadU16(c.V0 + 44);
                    c.A1 = ps.ReadU16(c.V0 + 46);
                    goto L4;
                }
                c.S2 = (uint)((int)c.S2 + unchecked((int)0xFFFFFF57));
                c.V0 = c.S2 & 65535;
                c.V1 = 0x80040000;
                c.V1 = ps.ReadU32(c.V1 - 14284);
                c.V0 = c.V0 << (int)(byte)(5 & 31);
                c.V0 = c.V0 + c.V1;
                c.A0 = ps.ReadU16(c.V0 + 24);
                c.A1 = ps.ReadU16(c.V0 + 26);
                L4:;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14292);
                c.A2 = c.S4;
                c.RA = 0x8018FC24;
                Dispatcher.Call(c, m, c.V0);
                // Uses the same 52-byte stride and base as BlinkItem_rwrp, which later finds this
                // record again through +100.
                c.V0 = (uint)((int)c.S3 << (int)(byte)(1 & 31));
                c.V0 = (uint)((int)c.V0 + (int)c.S3);
                c.V0 = c.V0 << (int)(byte)(2 & 31);
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << (int)(byte)(2 & 31);
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V1 = c.S1;
                // Bits 0-2 of the slot times 16, ORed with 1 and 15, give two values 14 apart.
                // Bits 3-4 doubled, ORed with 129 and 143, give two more. Slot 10 gives 33, 47,
                // 145 and 159, and +14 becomes 474.
                c.A0 = c.V1 & 7;
                c.A0 = c.A0 << (int)(byte)(4 & 31);
                c.A1 = c.A0 | 1;
                c.A0 = c.A0 | 15;
                c.V1 = c.V1 & 24;
                c.V1 = c.V1 << (int)(byte)(1 & 31);
                c.A2 = c.V1 | 129;
                c.V1 = c.V1 | 143;
                c.V0 = 26;
                ps.WriteU16(c.A3 + 26, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 + 464);
                ps.WriteU8(c.A3 + 49, (byte)c.V1);
                ps.WriteU8(c.A3 + 37, (byte)c.V1);
                c.V1 = 128;
                ps.WriteU16(c.A3 + 14, (ushort)c.V0);
                c.V0 = 6;
                ps.WriteU8(c.A3 + 36, (byte)c.A1);
                ps.WriteU8(c.A3 + 12, (byte)c.A1);
                ps.WriteU8(c.A3 + 48, (byte)c.A0);
                ps.WriteU8(c.A3 + 24, (byte)c.A0);
                ps.WriteU8(c.A3 + 25, (byte)c.A2);
                ps.WriteU8(c.A3 + 13, (byte)c.A2);
                ps.WriteU16(c.A3 + 38, (ushort)c.V1);
                ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                // V0 takes the step so L8 can advance it. V1 still holds 128 and starts the +124
                // countdown.
                c.V0 = ps.ReadU16(c.S0 + 44);
                ps.WriteU16(c.S0 + 124, (ushort)c.V1);
                goto L8;
                L5:;
                c.V0 = ps.ReadU32(c.S0 + 12);
                if ((int)c.V0 >= 0) {
                    // While +12 is negative, a probe 7 above whose result has bit 0 or 2 set
                    // clears +12.
                    c.A2 = c.SP + 16;
                } else {
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 14404);
                    c.A1 = (uint)((int)c.A1 + unchecked((int)0xFFFFFFF9));
                    c.RA = 0x8018FCE4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0) {
                        ps.WriteU32(c.S0 + 12, 0);
                    }
                }
                c.RA = 0x8018FD04;
                MoveEntity_rwrp(c, m); ;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 + 7);
                c.RA = 0x8018FD28;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                // Landing needs a hit 7 below and a positive +12. It then clears +8 and +12,
                // shifts y by the halfword at SP+40 (offset 24 of the probe buffer), starts +128
                // at 240, advances the step and skips FallEntity_rwrp.
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0) {
                        c.V0 = 240;
                    } else {
                        c.V0 = 240;
                        ps.WriteU32(c.S0 + 8, 0);
                        ps.WriteU32(c.S0 + 12, 0);
                        c.A0 = ps.ReadU16(c.SP + 40);
                        c.V1 = ps.ReadU16(c.S0 + 44);
                        ps.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 6);
                        c.V1 = (uint)((int)c.V1 + 1);
                        c.V0 = (uint)((int)c.V0 + (int)c.A0);
                        ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto L6;
                    }
                }
                c.RA = 0x8018FD80;
                FallEntity_rwrp(c, m); ;
                L6:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3768;
                c.A1 = 2;
                c.RA = 0x8018FD90;
                CheckFieldCollision_rwrp(c, m); ;
                goto L14;
                L7:;
                c.A0 = 1;
                c.RA = 0x8018FDA0;
                PrizeDropFall2_rwrp(c, m); ;
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 32768;
                // Bit 15 of +48, which the 32767 mask keeps out of the id, instead writes 16 into
                // this entity's slot (read back from +140) and holds the step.
                if (c.V0 != 0) {
                    c.V1 = 16;
                    goto L9;
                }
                c.V1 = 16;
                // +128 counts down from 240. At zero it reloads with 80 and the step advances.
                c.V0 = ps.ReadU8(c.S0 + 128);
                c.V0 = (uint)((int)c.V0 - 1);
                ps.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0) {
                    c.V1 = 80;
                    goto L14;
                }
                c.V1 = 80;
                c.V0 = ps.ReadU16(c.S0 + 44);
                ps.WriteU8(c.S0 + 128, (byte)c.V1);
                L8:;
                c.V0 = (uint)((int)c.V0 + 1);
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L14;
                L9:;
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 140);
                c.V0 = c.V0 << (int)(byte)(1 & 31);
                c.At = 0x80190000;
                c.At = c.At + c.V0;
                ps.WriteU16(c.At + 26280, (ushort)c.V1);
                goto L14;
                L10:;
                c.A0 = 1;
                c.RA = 0x8018FE0C;
                PrizeDropFall2_rwrp(c, m); ;
                c.V0 = ps.ReadU8(c.S0 + 128);
                // Adding 255 to the byte decrements it by one, and bit 1 of the unmasked sum
                // equals bit 1 of the new count. So +50 of the record alternates between 8 and 2
                // every two calls until the count reaches zero and the entity is destroyed.
                c.A0 = (uint)((int)c.V0 + 255);
                c.V0 = c.A0;
                ps.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0) {
                    goto L13;
                }
                c.V1 = ps.ReadU32(c.S0 + 100);
                c.V0 = c.V1 << (int)(byte)(1 & 31);
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = c.V0 << (int)(byte)(2 & 31);
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = c.V0 << (int)(byte)(2 & 31);
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V0 = c.A0 & 2;
                if (c.V0 == 0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                    goto L14;
                }
                c.V0 = 2;
                ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L14;
                L11:;
                c.S1 = 0x80090000;
                c.S1 = c.S1 + 29712;
                c.V0 = ps.ReadU32(c.S1);
                // A pending word at 0x80090000+29712 hands its companion at +29716 to a dispatched
                // call and is then cleared, so it is handled once.
                if (c.V0 != 0) {
                    c.A0 = 0x80090000;
                    c.A0 = ps.ReadU32(c.A0 + 29716);
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 14412);
                    c.RA = 0x8018FEA8;
                    Dispatcher.Call(c, m, c.V0);
                    ps.WriteU32(c.S1, 0);
                }
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1660;
                c.RA = 0x8018FEC0;
                Dispatcher.Call(c, m, c.V0);
                // Same id split as in step 1. A1 becomes 0 below 169 and 2 above, and is passed
                // with the table index to the call through 0x80040000-14260.
                c.A0 = c.S2 & 65535;
                c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.A0 << (int)(byte)(1 & 31);
                } else {
                    c.V0 = c.A0 << (int)(byte)(1 & 31);
                    c.A1 = 0;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << (int)(byte)(2 & 31);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 0x80040000;
                    c.V1 = ps.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << (int)(byte)(2 & 31);
                    goto L12;
                }
                c.S2 = (uint)((int)c.S2 + unchecked((int)0xFFFFFF57));
                c.A0 = c.S2 & 65535;
                c.A1 = 2;
                c.V1 = 0x80040000;
                c.V1 = ps.ReadU32(c.V1 - 14284);
                c.V0 = c.A0 << (int)(byte)(5 & 31);
                L12:;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = ps.ReadU32(c.V1 - 14260);
                // The record's first word is kept in S1 so it reaches BottomCornerText_rwrp across
                // the call.
                c.S1 = ps.ReadU32(c.V0);
                c.RA = 0x8018FF20;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1;
                c.RA = 0x8018FF2C;
                BottomCornerText_rwrp(c, m); ;
                L13:;
                c.A0 = c.S0;
                c.RA = 0x8018FF34;
                DestroyEntity_rwrp(c, m); ;
            }
            L14:;
            // Blinking runs only from step 2 on. +124 drops by one per call while nonzero and its
            // new value is the blink flag, so a count of 128 alternates for 128 calls and then
            // settles at 128.
            c.V0 = ps.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S0 + 124);
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU16(c.S0 + 124);
                    c.V0 = (uint)((int)c.V0 - 1);
                    ps.WriteU16(c.S0 + 124, (ushort)c.V0);
                }
                c.A1 = ps.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 0x8018FF74;
                BlinkItem_rwrp(c, m); ;
            }
            L15:;
            c.RA = ps.ReadU32(c.SP + 88);
            c.S5 = ps.ReadU32(c.SP + 84);
            c.S4 = ps.ReadU32(c.SP + 80);
            c.S3 = ps.ReadU32(c.SP + 76);
            c.S2 = ps.ReadU32(c.SP + 72);
            c.S1 = ps.ReadU32(c.SP + 68);
            c.S0 = ps.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
#endif
    }
}
