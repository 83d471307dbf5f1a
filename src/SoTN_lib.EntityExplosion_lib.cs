/*
 * Entity update routines that work on a memory image through CpuContext registers. Each takes its
 * entity pointer in A0, and the two larger ones keep it in S0 while they read and write entity
 * fields at fixed byte offsets through PSMemory. EntityExplosion_lib sets the entity up on the
 * first call, when field +44 is zero. After that it advances and animates the entity until
 * AnimateEntity_lib returns zero. EntityEquipItemDrop_lib is a step machine on +44: it claims one
 * of 32 slots and a 52-byte record, fills that record from the slot number, runs the move, fall
 * and timer handlers, and finally removes the entity; BlinkItem_lib rewrites the same record on
 * each call. RA is loaded before every call, and the framed routines save the registers they
 * change on entry and restore them on their normal exit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_lib(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            // Reserve a 24-byte frame holding S0 at +16 and RA at +20. S0 is reused for the entity
            // pointer and RA is overwritten by each call, so both are restored at the end.
            c.SP = (c.SP - 24);
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            // Field +44 works as the step: zero takes the initialise branch and any other value
            // takes the update branch. Nothing in this method writes +44.
            c.V0 = p.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = ((uint)(0x8018) << 16);
                c.A0 = c.A0 + 0x0818;
                c.RA = 0x801C6C94;
                InitializeEntity_lib(c, m);
                c.V0 = 2;
                // Fields +80 to +84 are written after InitializeEntity_lib returns, so these
                // values take precedence over anything it stored there.
                p.WriteU16(c.S0 + 84, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S0 + 48);
                c.V1 = 48;
                p.WriteU16(c.S0 + 80, (ushort)(0));
                p.WriteU16(c.S0 + 82, (ushort)(0));
                // Bits 4 to 7 of the parameter word at +48 choose the variant. If any of them is
                // set, +22 gets 0x8195 and byte +24 ends as 0x10, because the 48 written first is
                // overwritten. Otherwise +24 stays 48.
                c.V0 = c.V0 & 0xF0;
                if (c.V0 == 0) {
                    p.WriteU8(c.S0 + 24, (byte)(c.V1));
                }
                else {
                    p.WriteU8(c.S0 + 24, (byte)(c.V1));
                    c.V0 = 0x8195;
                    p.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    c.V0 = 0x10;
                    p.WriteU8(c.S0 + 24, (byte)(c.V0));
                }
                c.V0 = p.ReadU16(c.S0 + 48);
                // A non-zero high byte of the parameter is copied to +36, and a zero high byte
                // leaves +36 unchanged; a parameter of 0x0312 stores 3 there.
                c.V0 = c.V0 & 0xFF00;
                if (c.V0 == 0) {
                    c.V0 = c.V0 >> 8;
                }
                else {
                    c.V0 = c.V0 >> 8;
                    p.WriteU16(c.S0 + 36, (ushort)(c.V0));
                }
                c.V0 = p.ReadU16(c.S0 + 48);
                // Only the low four bits are kept, so both table lookups on +48 use an index of 0
                // to 15. For example, 0x0312 becomes 2 and reads the word at 0x80180000 + 9712 +
                // 8.
                c.V0 = c.V0 & 0xF;
                p.WriteU16(c.S0 + 48, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 2;
                c.At = ((uint)(0x8018) << 16);
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At + 9712);
                // The looked-up word is stored at +12, and the update branch adds it to +4 on
                // every later call.
                p.WriteU32(c.S0 + 12, c.V0);
            }
            else {
                // Update branch: +4 grows by +12 with a wrapping 32-bit add. The parameter index
                // then picks a word from a second 16-entry table at 0x80180000 + 9884, which goes
                // to AnimateEntity_lib with the entity in A1.
                c.V0 = p.ReadU32(c.S0 + 4);
                c.A0 = p.ReadU32(c.S0 + 12);
                c.V1 = p.ReadU16(c.S0 + 48);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                p.WriteU32(c.S0 + 4, c.V0);
                c.At = ((uint)(0x8018) << 16);
                c.At = c.At + c.V1;
                c.A0 = p.ReadU32(c.At + 9884);
                c.A1 = c.S0;
                c.RA = 0x801C6D3C;
                AnimateEntity_lib(c, m);
                // A zero result ends the effect by destroying the entity, and any other result
                // keeps it for another call.
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801C6D4C;
                    DestroyEntity_lib(c, m);
                }
            }
            // Both branches reach this point, which restores the caller's RA and S0 and releases
            // the frame.
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = (c.SP + 24);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_lib(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            // A0 is the entity and A1 a counter. Halfwords +2 and +6 give the centre, and the
            // corners sit 7 units either side of it, forming a 14-unit square.
            c.A2 = p.ReadU16(c.A0 + 2);
            c.V1 = p.ReadU32(c.A0 + 100);
            c.A3 = c.A2 - 7;
            c.A2 = c.A2 + 7;
            // The record address is 0x80086FEC + index*52, built from shifts and adds: 2i+i = 3i,
            // <<2 gives 12i, +i gives 13i, <<2 gives 52i. Index 3 lands at 0x80086FEC + 156.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)unchecked((int)c.V0 << 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)unchecked((int)c.V0 << 2);
            c.V1 = ((uint)(0x8008) << 16);
            c.V1 = c.V1 + 0x6FEC;
            c.T0 = c.V0 + c.V1;
            // Corner pairs in the record are (+8,+10) = (x-7,y-7), (+20,+22) = (x+7,y-7),
            // (+32,+34) = (x-7,y+7) and (+44,+46) = (x+7,y+7). The x values are written here and
            // the y values below.
            p.WriteU16(c.T0 + 32, (ushort)(c.A3));
            p.WriteU16(c.T0 + 8, (ushort)(c.A3));
            p.WriteU16(c.T0 + 44, (ushort)(c.A2));
            p.WriteU16(c.T0 + 20, (ushort)(c.A2));
            c.V0 = p.ReadU16(c.A0 + 6);
            // Only bit 1 of the counter matters: set gives 0xFF and clear gives 0x80. A counter
            // that drops by one per call therefore switches value every two calls, and a counter
            // of 0 stays at 0x80.
            c.A1 = c.A1 & 0x2;
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            p.WriteU16(c.T0 + 22, (ushort)(c.V1));
            p.WriteU16(c.T0 + 10, (ushort)(c.V1));
            p.WriteU16(c.T0 + 46, (ushort)(c.V0));
            if (c.A1 == 0) {
                p.WriteU16(c.T0 + 34, (ushort)(c.V0));
                c.V0 = 0x80;
            }
            else {
                p.WriteU16(c.T0 + 34, (ushort)(c.V0));
                c.V0 = 0xFF;
            }
            // The chosen value fills the three bytes just before each corner's coordinate pair: +4
            // to +6, +16 to +18, +28 to +30 and +40 to +42.
            p.WriteU8(c.T0 + 42, (byte)(c.V0));
            p.WriteU8(c.T0 + 30, (byte)(c.V0));
            p.WriteU8(c.T0 + 18, (byte)(c.V0));
            p.WriteU8(c.T0 + 6, (byte)(c.V0));
            p.WriteU8(c.T0 + 41, (byte)(c.V0));
            p.WriteU8(c.T0 + 29, (byte)(c.V0));
            p.WriteU8(c.T0 + 17, (byte)(c.V0));
            p.WriteU8(c.T0 + 5, (byte)(c.V0));
            p.WriteU8(c.T0 + 40, (byte)(c.V0));
            p.WriteU8(c.T0 + 28, (byte)(c.V0));
            p.WriteU8(c.T0 + 16, (byte)(c.V0));
            p.WriteU8(c.T0 + 4, (byte)(c.V0));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_lib(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            // A 96-byte frame saves S0 to S5 and RA at +64 to +88. The space from SP+16 serves as
            // the result buffer for the collision-test calls below.
            c.SP = (c.SP - 96);
            p.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 88, c.RA);
            p.WriteU32(c.SP + 84, c.S5);
            p.WriteU32(c.SP + 80, c.S4);
            p.WriteU32(c.SP + 76, c.S3);
            p.WriteU32(c.SP + 72, c.S2);
            p.WriteU32(c.SP + 68, c.S1);
            // S2 gets the item number from +48 without bit 15. Steps 2 to 4, caught by the
            // unsigned test step-2 < 3, also jump to step 5 when byte +72 is non-zero.
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = p.ReadU16(c.S0 + 44);
            c.V0 = c.V0 - 2;
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                c.S2 = c.V1 & 0x7FFF;
            }
            else {
                c.S2 = c.V1 & 0x7FFF;
                c.V0 = p.ReadU8(c.S0 + 72);
                if (c.V0 == 0) {
                    c.V0 = 5;
                }
                else {
                    c.V0 = 5;
                    p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                }
            }
            bool skipBlink = false;
            // Steps 0 to 5 index a six-entry address table at 0x801B0000 - 9652, and the word read
            // there picks a handler. Steps of 6 or more run no handler and go straight to the
            // blink stage.
            c.V1 = p.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = ((uint)(0x801B) << 16);
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At - 9652);
                switch (c.V0) {
                // This handler tests the word at 0x80040000 - 13920. When it is zero,
                // InitializeEntity_lib sets the entity up and +124 is cleared. Otherwise the
                // handler writes +40, clears +48 and sets +38 to 3, calls SetStep_lib with A0 = 0,
                // then hands off to EntityPrizeDrop_lib and skips the blink.
                case 0x801C6E84: {
                    c.V0 = ((uint)(0x8004) << 16);
                    c.V0 = p.ReadU32(c.V0 - 13920);
                    if (c.V0 == 0) {
                        c.A0 = 0;
                        c.A0 = ((uint)(0x8018) << 16);
                        c.A0 = c.A0 + 0x080C;
                        c.RA = 0x801C6ED4;
                        InitializeEntity_lib(c, m);
                        p.WriteU16(c.S0 + 124, (ushort)(0));
                    }
                    else {
                        c.A0 = 0;
                        c.V0 = ((uint)(0x801C) << 16);
                        c.V0 = c.V0 + 0x63F0;
                        p.WriteU32(c.S0 + 40, c.V0);
                        c.V0 = 3;
                        p.WriteU16(c.S0 + 48, (ushort)(0));
                        p.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        c.RA = 0x801C6EB4;
                        SetStep_lib(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x801C6EBC;
                        EntityPrizeDrop_lib(c, m);
                        skipBlink = true;
                    }
                    break;
                }
                // This handler calls the function pointer stored at 0x80040000 - 14404 with signed
                // x (+2), signed y (+6), A3 = 0 and the buffer at SP+16. If any of the low three
                // bits of the first result word are set, the entity is destroyed at once.
                case 0x801C6EDC: {
                    c.A2 = c.SP + 16;
                    c.A0 = (uint)(((short)(p.ReadU16(c.S0 + 2))));
                    c.A1 = (uint)(((short)(p.ReadU16(c.S0 + 6))));
                    c.V0 = ((uint)(0x8004) << 16);
                    c.V0 = p.ReadU32(c.V0 - 14404);
                    c.A3 = 0;
                    c.RA = 0x801C6EFC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x7;
                    if (c.V0 != 0) {
                        c.S1 = 0;
                        c.A0 = c.S0;
                        c.RA = 0x801C7384;
                        DestroyEntity_lib(c, m);
                        break;
                    }
                    // Scan the 32-entry halfword table at 0x801D528C for the first zero entry. S1
                    // ends as its index, or 32 when none is zero. The <<16 and >>15 pair turns the
                    // index into a sign-extended byte offset of index*2.
                    c.S1 = 0;
                    c.S5 = ((uint)(0x801D) << 16);
                    c.S5 = c.S5 + 0x528C;
                    c.V0 = c.S1 << 16;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = p.ReadU16(c.V0);
                        if (c.V0 == 0) {
                            c.V0 = c.S1 + 1;
                            break;
                        }
                        c.V0 = c.S1 + 1;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = c.S1 << 16;
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    // A free slot exists only when S4 is below 32.
                    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                    bool claimed = false;
                    if (c.V0 != 0) {
                        // A non-zero +148 sets flag number v-1 in a bit array at 0x80040000 -
                        // 16484, using byte (v-1)/8 and bit (v-1)&7. For +148 = 11, bit 2 (0x04)
                        // of byte 1 is set. A zero sets nothing.
                        c.V0 = (uint)(((short)(p.ReadU16(c.S0 + 148))));
                        if (c.V0 == 0) {
                            c.A0 = c.V0;
                        }
                        else {
                            c.A0 = c.V0;
                            c.A0 = c.A0 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 0x7;
                            c.V0 = 1;
                            c.At = ((uint)(0x8004) << 16);
                            c.At = c.At + c.A1;
                            c.V1 = p.ReadU8(c.At - 16484);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = ((uint)(0x8004) << 16);
                            c.At = c.At + c.A1;
                            p.WriteU8(c.At - 16484, (byte)(c.V1));
                        }
                        // The pointer at 0x80040000 - 14408 is called with A0 = 4 and A1 = 1. Its
                        // sign-extended 16-bit result is the record index, and -1 means none was
                        // available.
                        c.A0 = 4;
                        c.V0 = ((uint)(0x8004) << 16);
                        c.V0 = p.ReadU32(c.V0 - 14408);
                        c.A1 = 1;
                        c.RA = 0x801C6FBC;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = (uint)unchecked((int)c.V0 << 16);
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFF;
                        claimed = c.S3 != c.V0;
                        c.V1 = 0x800000;
                    }
                    // Without both a free slot and a record, the entity is destroyed and the blink
                    // is skipped.
                    if (!claimed) {
                        c.A0 = c.S0;
                        c.RA = 0x801C6FD8;
                        DestroyEntity_lib(c, m);
                        skipBlink = true;
                        break;
                    }
                    // The record index is kept at +100 for BlinkItem_lib and later handlers. Bit
                    // 23 of +52 is set, and the slot entry is marked busy with 0x1E0.
                    c.V0 = p.ReadU32(c.S0 + 52);
                    p.WriteU32(c.S0 + 100, c.S3);
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 0x1E0;
                    p.WriteU16(c.V0, (ushort)(c.V1));
                    c.V1 = c.S2 & 0xFFFF;
                    // Items below 169 use 52-byte entries from the table whose address sits at
                    // 0x80040000 - 14288, reading halfwords +44 and +46. Items 169 and up subtract
                    // 169 and use 32-byte entries from the table at 0x80040000 - 14284, reading
                    // +24 and +26. Item 170 reads entry 1 of the second table.
                    c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                    if (c.V0 == 0) {
                        p.WriteU16(c.S0 + 140, (ushort)(c.S1));
                        c.S2 = c.S2 - 169;
                        c.V0 = c.S2 & 0xFFFF;
                        c.V1 = ((uint)(0x8004) << 16);
                        c.V1 = p.ReadU32(c.V1 - 14284);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = p.ReadU16(c.V0 + 24);
                        c.A1 = p.ReadU16(c.V0 + 26);
                    }
                    else {
                        p.WriteU16(c.S0 + 140, (ushort)(c.S1));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)unchecked((int)c.V0 << 2);
                        c.V0 = c.V0 + c.V1;
                        c.V1 = ((uint)(0x8004) << 16);
                        c.V1 = p.ReadU32(c.V1 - 14288);
                        c.V0 = (uint)unchecked((int)c.V0 << 2);
                        c.V0 = c.V0 + c.V1;
                        c.A0 = p.ReadU16(c.V0 + 44);
                        c.A1 = p.ReadU16(c.V0 + 46);
                    }
                    // The two halfwords, plus the slot number in A2, go to the function pointer at
                    // 0x80040000 - 14292.
                    c.V0 = ((uint)(0x8004) << 16);
                    c.V0 = p.ReadU32(c.V0 - 14292);
                    c.A2 = c.S4;
                    c.RA = 0x801C7074;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = (uint)unchecked((int)c.V0 << 2);
                    c.V0 = c.V0 + c.S3;
                    c.V0 = (uint)unchecked((int)c.V0 << 2);
                    c.V1 = ((uint)(0x8008) << 16);
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    // Byte values come from the slot: column (slot&7)*16 and row ((slot>>3)&3)*16
                    // + 0x80, each inset by 1 and by 15. Slot 10 gives 0x21/0x2F and 0x91/0x9F.
                    // Each corner gets a pair right after its coordinates, at +12/+13, +24/+25,
                    // +36/+37 and +48/+49.
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 0x7;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 0x1;
                    c.A0 = c.A0 | 0xF;
                    c.V1 = c.V1 & 0x18;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 0x81;
                    c.V1 = c.V1 | 0x8F;
                    // The record also gets 0x1A at +26, 464 + slot at +14, 0x80 at +38 and 6 at
                    // +50. Entity +124 is set to 0x80 for the blink countdown, and the step
                    // advances.
                    c.V0 = 0x1A;
                    p.WriteU16(c.A3 + 26, (ushort)(c.V0));
                    c.V0 = c.S1 + 464;
                    p.WriteU8(c.A3 + 49, (byte)(c.V1));
                    p.WriteU8(c.A3 + 37, (byte)(c.V1));
                    c.V1 = 0x80;
                    p.WriteU16(c.A3 + 14, (ushort)(c.V0));
                    c.V0 = 6;
                    p.WriteU8(c.A3 + 36, (byte)(c.A1));
                    p.WriteU8(c.A3 + 12, (byte)(c.A1));
                    p.WriteU8(c.A3 + 48, (byte)(c.A0));
                    p.WriteU8(c.A3 + 24, (byte)(c.A0));
                    p.WriteU8(c.A3 + 25, (byte)(c.A2));
                    p.WriteU8(c.A3 + 13, (byte)(c.A2));
                    p.WriteU16(c.A3 + 38, (ushort)(c.V1));
                    p.WriteU16(c.A3 + 50, (ushort)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 44);
                    p.WriteU16(c.S0 + 124, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    break;
                }
                // While the signed word at +12 is negative, this handler probes 7 units above the
                // entity and clears +12 when bit 0 or bit 2 of the result is set. MoveEntity_lib
                // then runs, followed by a probe 7 units below.
                case 0x801C7104: {
                    c.V0 = p.ReadU32(c.S0 + 12);
                    if ((int)c.V0 >= 0) {
                        c.A2 = c.SP + 16;
                    }
                    else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = (uint)(((short)(p.ReadU16(c.S0 + 2))));
                        c.A1 = (uint)(((short)(p.ReadU16(c.S0 + 6))));
                        c.V0 = ((uint)(0x8004) << 16);
                        c.V0 = p.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 - 7;
                        c.RA = 0x801C7134;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = p.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 0x5;
                        if (c.V0 != 0) {
                            p.WriteU32(c.S0 + 12, (uint)(0));
                        }
                    }
                    c.RA = 0x801C7154;
                    MoveEntity_lib(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(((short)(p.ReadU16(c.S0 + 2))));
                    c.A1 = (uint)(((short)(p.ReadU16(c.S0 + 6))));
                    c.V0 = ((uint)(0x8004) << 16);
                    c.V0 = p.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 + 7;
                    c.RA = 0x801C7178;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = p.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x5;
                    bool landed = false;
                    // A hit below while +12 is positive clears +8 and +12, sets timer byte +128 to
                    // 0xF0, and shifts y by the halfword at SP+40, which is offset 24 in the
                    // result buffer. The step also advances. In every other case FallEntity_lib
                    // runs instead.
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU32(c.S0 + 12);
                        if ((int)c.V0 <= 0) {
                            c.V0 = 0xF0;
                        }
                        else {
                            c.V0 = 0xF0;
                            p.WriteU32(c.S0 + 8, (uint)(0));
                            p.WriteU32(c.S0 + 12, (uint)(0));
                            c.A0 = p.ReadU16(c.SP + 40);
                            c.V1 = p.ReadU16(c.S0 + 44);
                            p.WriteU8(c.S0 + 128, (byte)(c.V0));
                            c.V0 = p.ReadU16(c.S0 + 6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            p.WriteU16(c.S0 + 6, (ushort)(c.V0));
                            p.WriteU16(c.S0 + 44, (ushort)(c.V1));
                            landed = true;
                        }
                    }
                    if (!landed) {
                        c.RA = 0x801C71D0;
                        FallEntity_lib(c, m);
                    }
                    // CheckFieldCollision_lib runs on every call of this handler, with the fixed
                    // address 0x801825E4 and A1 = 2.
                    c.A0 = ((uint)(0x8018) << 16);
                    c.A0 = c.A0 + 0x25E4;
                    c.A1 = 2;
                    c.RA = 0x801C71E0;
                    CheckFieldCollision_lib(c, m);
                    break;
                }
                // This handler calls PrizeDropFall2_lib with A0 = 1. If bit 15 of +48 is set, it
                // writes 0x10 into this entity's entry of the table at 0x801D528C, indexed by
                // +140, and stays in this step. Otherwise it counts byte +128 down; at zero it
                // reloads 0x50 and advances the step, which takes 240 calls when starting from
                // 0xF0.
                case 0x801C71E8: {
                    c.A0 = 1;
                    c.RA = 0x801C71F0;
                    PrizeDropFall2_lib(c, m);
                    c.V0 = p.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 0x8000;
                    if (c.V0 != 0) {
                        c.V1 = 0x10;
                        c.V0 = (uint)(((short)(p.ReadU16(c.S0 + 140))));
                        c.V0 = c.V0 << 1;
                        c.At = ((uint)(0x801D) << 16);
                        c.At = c.At + c.V0;
                        p.WriteU16(c.At + 21132, (ushort)(c.V1));
                        break;
                    }
                    c.V1 = 0x10;
                    c.V0 = p.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    p.WriteU8(c.S0 + 128, (byte)(c.V0));
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0) {
                        c.V1 = 0x50;
                        break;
                    }
                    c.V1 = 0x50;
                    c.V0 = p.ReadU16(c.S0 + 44);
                    p.WriteU8(c.S0 + 128, (byte)(c.V1));
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    break;
                }
                // This handler decrements byte +128 by adding 255 and keeping the low byte, and it
                // destroys the entity when the byte reaches zero.
                case 0x801C7254: {
                    c.A0 = 1;
                    c.RA = 0x801C725C;
                    PrizeDropFall2_lib(c, m);
                    c.V0 = p.ReadU8(c.S0 + 128);
                    c.A0 = c.V0 + 255;
                    c.V0 = c.A0;
                    p.WriteU8(c.S0 + 128, (byte)(c.V0));
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801C7384;
                        DestroyEntity_lib(c, m);
                        break;
                    }
                    // The untruncated sum has the same bit 1 as the new count, and that bit picks
                    // 8 or 2 for halfword +50 of the entity's record. A count of 0x4F gives 8, and
                    // 0x4C gives 2.
                    c.V1 = p.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)unchecked((int)c.V0 << 2);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)unchecked((int)c.V0 << 2);
                    c.V1 = ((uint)(0x8008) << 16);
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 0x2;
                    if (c.V0 == 0) {
                        c.V0 = 0x8;
                        c.V0 = 0x2;
                    }
                    else {
                        c.V0 = 0x8;
                    }
                    p.WriteU16(c.A3 + 50, (ushort)(c.V0));
                    break;
                }
                // If the word at 0x80097410 is non-zero, this handler passes the word after it to
                // the pointer at 0x80040000 - 14412 and then clears the first word. It always
                // calls the pointer at 0x80040000 - 14372 with 0x67C.
                case 0x801C72C4: {
                    c.S1 = ((uint)(0x8009) << 16);
                    c.S1 = c.S1 + 0x7410;
                    c.V0 = p.ReadU32(c.S1);
                    if (c.V0 != 0) {
                        c.A0 = ((uint)(0x8009) << 16);
                        c.A0 = p.ReadU32(c.A0 + 29716);
                        c.V0 = ((uint)(0x8004) << 16);
                        c.V0 = p.ReadU32(c.V0 - 14412);
                        c.RA = 0x801C72F8;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        p.WriteU32(c.S1, (uint)(0));
                    }
                    c.V0 = ((uint)(0x8004) << 16);
                    c.V0 = p.ReadU32(c.V0 - 14372);
                    c.A0 = 0x67C;
                    c.RA = 0x801C7310;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The item number picks a table entry as in the setup handler: 52-byte entries
                    // below 169 with A1 = 0, and 32-byte entries from 169 with A1 = 2, with A0
                    // holding the adjusted number. The entry's first word is read into S1 before
                    // the pointer at 0x80040000 - 14260 is called.
                    c.A0 = c.S2 & 0xFFFF;
                    c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.A0 << 1;
                        c.S2 = c.S2 - 169;
                        c.A0 = c.S2 & 0xFFFF;
                        c.A1 = 0x2;
                        c.V1 = ((uint)(0x8004) << 16);
                        c.V1 = p.ReadU32(c.V1 - 14284);
                        c.V0 = c.A0 << 5;
                    }
                    else {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = (uint)unchecked((int)c.V0 << 2);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = ((uint)(0x8004) << 16);
                        c.V1 = p.ReadU32(c.V1 - 14288);
                        c.V0 = (uint)unchecked((int)c.V0 << 2);
                    }
                    c.V0 = c.V0 + c.V1;
                    c.V1 = ((uint)(0x8004) << 16);
                    c.V1 = p.ReadU32(c.V1 - 14260);
                    c.S1 = p.ReadU32(c.V0);
                    c.RA = 0x801C7370;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                    // That first word goes to BottomCornerText_lib with A1 = 1, and then the
                    // entity is destroyed.
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.RA = 0x801C737C;
                    BottomCornerText_lib(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801C7384;
                    DestroyEntity_lib(c, m);
                    break;
                }
                // Table words that match no handler are called through the dispatcher, and the
                // method returns from here.
                default: {
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }
                }
            }
            // The blink stage runs after any handler that left skipBlink false, and also for steps
            // 6 and up, but only when +44 is 2 or more. It re-reads +44, so a step just advanced
            // already counts. +124 counts down to 0 and stays there, and its value drives
            // BlinkItem_lib.
            if (!skipBlink) {
                c.V0 = p.ReadU16(c.S0 + 44);
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S0 + 124);
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU16(c.S0 + 124);
                        c.V0 = c.V0 - 1;
                        p.WriteU16(c.S0 + 124, (ushort)(c.V0));
                    }
                    c.A1 = p.ReadU16(c.S0 + 124);
                    c.A0 = c.S0;
                    c.RA = 0x801C73C4;
                    BlinkItem_lib(c, m);
                }
            }
            // Restore RA and S0 to S5 from the frame, then release the 96 bytes.
            c.RA = p.ReadU32(c.SP + 88);
            c.S5 = p.ReadU32(c.SP + 84);
            c.S4 = p.ReadU32(c.SP + 80);
            c.S3 = p.ReadU32(c.SP + 76);
            c.S2 = p.ReadU32(c.SP + 72);
            c.S1 = p.ReadU32(c.SP + 68);
            c.S0 = p.ReadU32(c.SP + 64);
            c.SP = (c.SP + 96);
        }
    }
}
