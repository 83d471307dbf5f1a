/*
 * Helpers that work on fixed RAM tables through a CPU register context: each method takes its
 * arguments in A0–A3 (and caller stack slots) and returns in V0, and any method that uses S
 * registers or RA saves and restores them on the emulated stack. They append a 20-byte record to a
 * growing buffer, keep a word table of packed values and a bit mask, adjust two words at
 * 0x80097BA0/0x80097BA4, and read, count and reorder per-item byte arrays. GetEquipOrder and
 * GetEquipCount supply the two array bases that AddToInventory walks. GetSpellDef copies a 28-byte
 * record, raises one field with rand(), and scales it further when CheckEquipmentItemCount finds a
 * match.
 */
namespace Recompiled {
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_dra {
        /// <summary>
        /// Appends one 20-byte record to a buffer. The slot address is the base word at 0x8006C37C
        /// plus 0x14FF4 plus 20 times the counter word at 0x80097948, so counter 3 gives base +
        /// 0x14FF4 + 60. A0–A3 go to halfwords +8, +0xA, +0x10 and +0x12, and the fifth and sixth
        /// arguments go to bytes +0xC and +0xD. The seventh argument indexes a halfword table for
        /// +0xE, the ninth goes to SetShadeTex, and the tenth fills bytes +4..+6. The eighth stack
        /// argument is not read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800FD39C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7948);
            // The 0x38-byte frame saves S0–S7, FP and RA at 0x10..0x34, so the caller's stack
            // arguments are read at their caller offset plus 0x38.
            c.SP -= 0x38;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = 0x80070000;
            c.S4 = mem.ReadU32(c.S4 - 0x3C84);
            mem.WriteU32(c.SP + 0x30, c.FP);
            c.FP = c.A0;
            mem.WriteU32(c.SP + 0x2C, c.S7);
            c.S7 = c.A1;
            mem.WriteU32(c.SP + 0x28, c.S6);
            c.S6 = c.A2;
            mem.WriteU32(c.SP + 0x24, c.S5);
            c.S5 = c.A3;
            mem.WriteU32(c.SP + 0x1C, c.S3);
            // Caller stack slots: 0x50 is the seventh argument, 0x58 the ninth and 0x5C the tenth.
            c.S3 = mem.ReadU32(c.SP + 0x50);
            c.V1 = 0x00010000;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = mem.ReadU32(c.SP + 0x58);
            c.V1 |= 0x4FF4;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = mem.ReadU32(c.SP + 0x5C);
            c.A1 = 0;
            mem.WriteU32(c.SP + 0x34, c.RA);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // Counter v: 4v + v = 5v, shifted again gives 20v, then the 0x14FF4 built in V1 and
            // the base in S4 are added.
            c.S0 = c.V0 << 2;
            c.S0 += c.V0;
            c.S0 = c.S0 << 2;
            c.S0 += c.V1;
            c.S0 += c.S4;
            c.A0 = c.S0;
            c.RA = 0x800FD41C;
            // A1 was cleared above, so SetSemiTrans receives the slot and zero.
            SoTN_main.SetSemiTrans(c, m);
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.RA = 0x800FD428;
            SoTN_main.SetShadeTex(c, m);
            // AddPrim gets base + 0xC70 and the slot, but only after every field below is filled.
            c.A0 = c.S4 + 0x0C70;
            mem.WriteU16(c.S0 + 0x0008, (ushort)c.FP);
            mem.WriteU16(c.S0 + 0x000A, (ushort)c.S7);
            mem.WriteU16(c.S0 + 0x0010, (ushort)c.S6);
            mem.WriteU16(c.S0 + 0x0012, (ushort)c.S5);
            c.T0 = mem.ReadU8(c.SP + 0x48);
            // The seventh argument is doubled to index halfwords in the table at 0x8003C104.
            c.S3 = c.S3 << 1;
            mem.WriteU8(c.S0 + 0x000C, (byte)c.T0);
            c.T0 = mem.ReadU8(c.SP + 0x4C);
            // The one tenth-argument byte is stored three times, at +4, +5 and +6.
            mem.WriteU8(c.S0 + 0x0004, (byte)c.S1);
            mem.WriteU8(c.S0 + 0x0005, (byte)c.S1);
            mem.WriteU8(c.S0 + 0x0006, (byte)c.S1);
            mem.WriteU8(c.S0 + 0x000D, (byte)c.T0);
            c.At = 0x80040000;
            c.At += c.S3;
            c.V0 = mem.ReadU16(c.At - 0x3EFC);
            c.A1 = c.S0;
            mem.WriteU16(c.A1 + 0x000E, (ushort)c.V0);
            c.RA = 0x800FD474;
            SoTN_main.AddPrim(c, m);
            // The counter is re-read because V0 was overwritten by the calls; storing it plus one
            // moves the next call to the following 20-byte slot.
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7948);
            c.V0 += 1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7948, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x34);
            c.FP = mem.ReadU32(c.SP + 0x30);
            c.S7 = mem.ReadU32(c.SP + 0x2C);
            c.S6 = mem.ReadU32(c.SP + 0x28);
            c.S5 = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x38;
        }

        /// <summary>
        /// A0 is a slot index and A1 a mode. Mode 1 stores a value into the word table at
        /// 0x8003CA28 if that slot is still 0, and mode 0 returns the slot's word. Mode 2 sets bit
        /// A0 &amp; 31 in the word at 0x8003CB00 and returns the new mask. Modes above 2 return
        /// only 1 &lt;&lt; (A0 &amp; 31), and negative modes return A0*4 with no memory access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TimeAttackController(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A3 = 1;
            if (c.A1 != c.A3) {
                c.A2 = c.A0;
                // Signed compare: mode 0 and negative modes land here, since mode 1 was handled
                // below.
                if ((int)c.A1 < 2) {
                    c.V0 = c.A2 << 2;
                    if (c.A1 != 0) {
                        return;
                    }
                    c.At = 0x80040000;
                    c.At += c.V0;
                    c.V0 = mem.ReadU32(c.At - 0x35D8);
                    return;
                }
                c.V0 = 2;
                if (c.A1 != c.V0) {
                    c.V0 = c.A3 << ((int)c.A2 & 31);
                    return;
                }
                c.V0 = c.A3 << ((int)c.A2 & 31);
                c.A0 = 0x80040000;
                c.A0 -= 0x3500;
                c.V1 = mem.ReadU32(c.A0);
                c.V0 |= c.V1;
                mem.WriteU32(c.A0, c.V0);
                return;
            }
            // Mode 1. A nonzero slot is left untouched and its value returned in V0, so a filled
            // slot keeps its first value.
            c.A2 = c.A0;
            c.V0 = 0x80040000;
            c.V0 -= 0x35D8;
            c.V1 = c.A2 << 2;
            c.A1 = c.V1 + c.V0;
            c.V0 = mem.ReadU32(c.A1);
            if (c.V0 != 0) {
                return;
            }
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7C38);
            // The slot is written three times with partial sums; only the last write holds the
            // full value.
            mem.WriteU32(c.A1, c.A0);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7C34);
            // 3v, 24v, 25v, then 100v: the word at 0x80097C34 is scaled by 100 and added to the
            // word at 0x80097C38.
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 3;
            c.V1 += c.V0;
            c.V1 = c.V1 << 2;
            c.V1 += c.A0;
            mem.WriteU32(c.A1, c.V1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7C30);
            // 5a, 40a, 39a, 624a, 625a, 10000a: the word at 0x80097C30 is scaled by 10000. With 1,
            // 34 and 12 the slot ends at 10000 + 3400 + 12 = 13412, which is also left in V0.
            c.V0 = c.A0 << 2;
            c.V0 += c.A0;
            c.V0 = c.V0 << 3;
            c.V0 -= c.A0;
            c.V0 = c.V0 << 4;
            c.V0 += c.A0;
            c.V0 = c.V0 << 4;
            c.V0 += c.V1;
            mem.WriteU32(c.A1, c.V0);
        }

        /// <summary>
        /// A0 points to a record whose word +4 is a mode and word +8 an amount. The amount is
        /// subtracted from the word at 0x80097BA0, clamping at 0. It returns 0 if something is
        /// left, and 1 once the word reaches 0, including when the amount equals it exactly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CalcPlayerDamage(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V1 = mem.ReadU32(c.A0 + 0x4);
            c.V0 = 0x0005;
            // Mode 5 skips all adjustment and goes straight to the subtraction.
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 0x0010) ? 1u : 0u;
            } else {
                c.V0 = (c.V1 < 0x0010) ? 1u : 0u;
                // Modes 16 and up (unsigned, so negative words too) replace the amount with the
                // word at 0x80097BA4 divided by 8.
                if (c.V0 == 0) {
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7BA4);
                    // Adding 7 before the arithmetic shift makes negatives round toward zero: -9
                    // gives -1, while 100 gives 12.
                    if ((int)c.V0 < 0) {
                        c.V0 += 0x0007;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    mem.WriteU32(c.A0 + 0x8, c.V0);
                } else {
                    // Other modes below 16 keep the amount but rewrite the mode to 2 if the word
                    // at 0x80097BA4 is below 20 times the amount (signed), else to 3. With amount
                    // 12 and word 100, 100 < 240 gives mode 2.
                    c.V0 = mem.ReadU32(c.A0 + 0x8);
                    c.V1 = c.V0 << 2;
                    c.V1 += c.V0;
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7BA4);
                    c.V1 = c.V1 << 2;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 0x0002;
                    } else {
                        c.V0 = 0x0002;
                        c.V0 = 0x0003;
                    }
                    mem.WriteU32(c.A0 + 0x4, c.V0);
                }
            }
            c.A1 = 0x80090000;
            c.A1 += 0x7BA0;
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = mem.ReadU32(c.A0 + 0x8);
            // Signed compare: with 50 stored and amount 12 the word becomes 38 and V0 is 0; amount
            // 50 or 60 stores 0 and returns 1.
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 - c.A0;
            } else {
                c.V0 = c.V1 - c.A0;
                mem.WriteU32(c.A1, c.V0);
                c.V0 = 0;
                return;
            }
            mem.WriteU32(c.A1, 0);
            c.V0 = 1;
        }

        /// <summary>
        /// Returns A0 doubled when bit 0x20 of the word at 0x800974A0 is set, else A0 unchanged, so
        /// 7 becomes 14 or stays 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800FD664(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x74A0);
            c.V0 = c.V0 & 0x0020;
            if (c.V0 != 0) {
                c.A0 = c.A0 << 1;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// A0 picks one of the words from 0x80097C00 (the words CheckEquipmentItemCount compares).
        /// That word indexes 52-byte records at 0x800A4B04, and the byte returned sits 0xE into the
        /// record whose offset-0 word GetEquipmentName reads when its A0 is 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetEquipItemCategory(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = c.A0 << 2;
            c.At = 0x80090000;
            c.At += c.A0;
            c.V1 = mem.ReadU32(c.At + 0x7C00);
            // 3v, 12v, 13v, 52v: a 52-byte stride, so index 2 reads 0x800A4B12 + 104.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x800A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU8(c.At + 0x4B12);
        }

        /// <summary>
        /// Counts how many of 90 entries, 32 bytes apart, have the halfword at 0x800A7734 + 32*i
        /// equal to a key. For A0 below 5, a jump table at 0x800DCBAC picks key 0–3, or on one
        /// target returns 0xA9 without counting. A0 of 5 or more counts with the caller's A1 as the
        /// key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800FD6C4(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = (c.A0 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.A0 << 2;
            } else {
                c.V0 = c.A0 << 2;
                c.At = 0x800E0000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 0x3454);
                // Each case matches one jump-table target; any other target goes to the dispatcher
                // and the method returns right after.
                switch (c.V0) {
                    case 0x800FD6E8:
                        // 0xA9 is the same step GetEquipOrder and GetEquipCount add to reach their
                        // second array.
                        c.V0 = 0xA9;
                        return;
                    case 0x800FD6F0:
                        c.A1 = 0;
                        break;
                    case 0x800FD6F8:
                        c.A1 = 1;
                        break;
                    case 0x800FD700:
                        c.A1 = 2;
                        break;
                    case 0x800FD708:
                        c.A1 = 3;
                        break;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            c.A0 = 0;
            c.V1 = 0;
            // V1 steps by 32 from 0 while below 2880, so exactly 90 entries are read, with
            // Interrupts.Poll run once per pass.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x800A0000;
                c.At += c.V1;
                c.V0 = mem.ReadU16(c.At + 0x7734);
                if (c.V0 != c.A1) {
                    c.V1 += 0x0020;
                } else {
                    c.V1 += 0x0020;
                    c.A0 += 1;
                }
                c.V0 = ((int)c.V1 < 2880) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.A0;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Returns the base of a byte array at 0x80097A8D when A0 is 0, or 0xA9 further on
        /// (0x80097B36) otherwise. AddToInventory treats it as the ordered list of item ids that it
        /// reorders.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetEquipOrder(CpuContext c, IMemory m) {
            c.V0 = 0x80090000;
            c.V0 += 0x7A8D;
            if (c.A0 != 0) {
                c.V0 += 0x00A9;
            }
        }

        /// <summary>
        /// Same selection for the per-item count bytes at 0x8009798A or 0x80097A33; AddToInventory
        /// indexes this array directly by item id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetEquipCount(CpuContext c, IMemory m) {
            c.V0 = 0x80090000;
            c.V0 += 0x798A;
            if (c.A0 != 0) {
                c.V0 += 0x00A9;
            }
        }

        /// <summary>
        /// With A0 nonzero, returns the word at 0x800A7718 + 32*A1, from the 32-byte records
        /// func_800FD6C4 scans; with A0 zero, returns the word at 0x800A4B04 + 52*A1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetEquipmentName(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            if (c.A0 != 0) {
                c.V0 = c.A1 << 5;
                c.At = 0x800A0000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 0x7718);
                return;
            }
            // The A1 << 5 is overwritten at once; the 52-byte stride is built as 3, 12, 13, then
            // 52 times A1.
            c.V0 = c.A1 << 5;
            c.V0 = c.A1 << 1;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.At = 0x800A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x4B04);
        }

        /// <summary>
        /// Runs the registered pre-hook first; CheckEquipmentItemCount_Impl runs only when
        /// PreHook.Run returns true, otherwise this returns without it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckEquipmentItemCount(CpuContext c, IMemory m) {
            if (!ZalriVel.Runtime.Context.PreHook.Run(RandoPatch.RecyclerCheckEquipmentItemCount, c, m)) {
                return;
            }
            CheckEquipmentItemCount_Impl(c, m);
        }

        /// <summary>
        /// Counts how many words in a group hold the value A0, with the group chosen by A1 through
        /// a jump table at 0x800DCBC4. The pairs 0x80097C00/04 and 0x80097C14/18 give 0–2, and the
        /// single words 0x80097C08, 0x80097C0C and 0x80097C10 give 0 or 1. A1 of 5 or more returns
        /// 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckEquipmentItemCount_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = (c.A1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                return;
            }
            c.V0 = c.A1 << 2;
            c.At = 0x800E0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 0x343C);
            switch (c.V0) {
                case 0x800FD7E8:
                    c.V1 = 0x80090000;
                    c.V1 = mem.ReadU32(c.V1 + 0x7C00);
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7C04);
                    // XOR then "below 1" is an equality test yielding 1 or 0, so when both words
                    // equal A0 the sum is 2.
                    c.V1 = c.V1 ^ c.A0;
                    c.V1 = (c.V1 < 1) ? 1u : 0u;
                    c.V0 = c.V0 ^ c.A0;
                    c.V0 = (c.V0 < 1) ? 1u : 0u;
                    c.V0 = c.V1 + c.V0;
                    return;
                case 0x800FD810:
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7C08);
                    c.V0 = c.V0 ^ c.A0;
                    c.V0 = (c.V0 < 1) ? 1u : 0u;
                    return;
                case 0x800FD820:
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7C0C);
                    c.V0 = c.V0 ^ c.A0;
                    c.V0 = (c.V0 < 1) ? 1u : 0u;
                    return;
                case 0x800FD830:
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7C10);
                    c.V0 = c.V0 ^ c.A0;
                    c.V0 = (c.V0 < 1) ? 1u : 0u;
                    return;
                case 0x800FD848:
                    c.V1 = 0x80090000;
                    c.V1 = mem.ReadU32(c.V1 + 0x7C14);
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7C18);
                    c.V1 = c.V1 ^ c.A0;
                    c.V1 = (c.V1 < 1) ? 1u : 0u;
                    c.V0 = c.V0 ^ c.A0;
                    c.V0 = (c.V0 < 1) ? 1u : 0u;
                    c.V0 = c.V1 + c.V0;
                    return;
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        /// <summary>
        /// The low 16 bits of A0 are an item id, and A1 selects which pair of arrays GetEquipOrder
        /// and GetEquipCount return. A count of 99 or more is left alone; otherwise it is raised.
        /// When it goes from 0 to 1, the id also moves in the order array to the first position
        /// holding a zero-count item. With A1 nonzero, that item must also share the new item's
        /// halfword at 0x800A7734 + 32*id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddToInventory(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x28;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A0;
            c.A0 = c.S0;
            mem.WriteU32(c.SP + 0x20, c.RA);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.RA = 0x800FD89C;
            GetEquipOrder(c, m);
            c.A0 = c.S0;
            c.S1 = c.V0;
            c.RA = 0x800FD8A8;
            GetEquipCount(c, m);
            c.A3 = c.V0;
            // The masked id serves both as the count index and as the byte value searched for in
            // the order array.
            c.A2 = c.S2 & 0xFFFF;
            c.A0 = c.A3 + c.A2;
            c.V0 = mem.ReadU8(c.A0);
            // Unsigned compare: 0x63 is 99, so this path never raises a count above 99.
            c.V0 = (c.V0 < 0x0063) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A1 = mem.ReadU8(c.A0);
                c.V0 = c.A1 + 1;
                mem.WriteU8(c.A0, (byte)(c.V0));
                c.V1 = mem.ReadU8(c.A0);
                c.V0 = 0x0001;
                // First copy of this item: the count goes back to its old value 0, so the scans
                // below see the new item itself as empty. That makes the second scan stop at the
                // item's own position at the latest.
                if (c.V1 == c.V0) {
                    if (c.S0 == 0) {
                        mem.WriteU8(c.A0, (byte)(c.A1));
                    } else {
                        mem.WriteU8(c.A0, (byte)(c.A1));
                        c.V0 = c.A2 << 5;
                        c.At = 0x800A0000;
                        c.At += c.V0;
                        c.S3 = mem.ReadU16(c.At + 0x7734);
                    }
                    c.A0 = c.S1;
                    c.A1 = 0;
                    c.V1 = c.A2;
                    // Finds the position of the id in the order array; A1 ends holding it, and it
                    // is kept in A2.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A0);
                        if (c.V0 == c.V1) {
                            c.A0 += 1;
                            break;
                        }
                        c.A0 += 1;
                        c.A1 += 1;
                    }
                    c.A0 = c.S1;
                    c.A2 = c.A1;
                    c.A1 = 0;
                    // Walks the order array from the start to the first item with count 0; with A1
                    // nonzero, that item's halfword must also equal S3.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A0);
                        c.V0 = c.A3 + c.V1;
                        c.V0 = mem.ReadU8(c.V0);
                        if (c.V0 == 0) {
                            if (c.S0 == 0) {
                                c.V0 = c.V1 << 5;
                                c.A0 = c.A1;
                                break;
                            }
                            c.V0 = c.V1 << 5;
                            c.At = 0x800A0000;
                            c.At += c.V0;
                            c.V0 = mem.ReadU16(c.At + 0x7734);
                            if (c.S3 == c.V0) {
                                c.A0 = c.A1;
                                break;
                            }
                        }
                        c.A1 += 1;
                        c.A0 += 1;
                    }
                    // The count is set to 1 now that both scans are done.
                    c.V0 = c.S2 & 0xFFFF;
                    c.V0 = c.A3 + c.V0;
                    c.V1 = mem.ReadU8(c.V0);
                    c.V1 = c.V1 + 1;
                    mem.WriteU8(c.V0, (byte)(c.V1));
                    // The swap happens only when the found position is before the item's own.
                    // Example: order 4,7,2, where 4 has a count and 7 has none; adding id 2 with
                    // A1 zero finds position 1 against own position 2, so the order becomes 4,2,7.
                    c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = c.S1 + c.A0;
                    } else {
                        c.A0 = c.S1 + c.A0;
                        c.V1 = mem.ReadU8(c.A0);
                        c.V0 = c.S1 + c.A2;
                        mem.WriteU8(c.V0, (byte)(c.V1));
                        mem.WriteU8(c.A0, (byte)(c.S2));
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x28;
        }

        /// <summary>
        /// Copies the 28-byte record at 0x800A8410 + 28*A1 into the buffer at A0 as seven words. It
        /// then raises the halfword at +0x18 by (2 × word at 0x80097BE0 + rand() mod 12) / 10, and
        /// by half again when CheckEquipmentItemCount(0x15, 2) is nonzero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSpellDef(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            // 8v - v = 7v, times 4 = 28v; the reads below are at 0x800A8410 + 28v plus 0, 4, … 24.
            c.V0 = c.A1 << 3;
            c.V0 -= c.A1;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.V1 = mem.ReadU32(c.At - 0x7BF0);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At - 0x7BEC);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At - 0x7BE8);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.A2 = mem.ReadU32(c.At - 0x7BE4);
            mem.WriteU32(c.S0, c.V1);
            mem.WriteU32(c.S0 + 0x0004, c.A0);
            mem.WriteU32(c.S0 + 0x0008, c.A1);
            mem.WriteU32(c.S0 + 0x000C, c.A2);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.V1 = mem.ReadU32(c.At - 0x7BE0);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At - 0x7BDC);
            c.At = 0x800B0000;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At - 0x7BD8);
            mem.WriteU32(c.S0 + 0x0010, c.V1);
            mem.WriteU32(c.S0 + 0x0014, c.A0);
            mem.WriteU32(c.S0 + 0x0018, c.A1);
            c.RA = 0x800FDA68;
            SoTN_main.rand(c, m);
            c.V1 = 0x2AAA0000;
            c.V1 |= 0xAAAB;
            // Multiply-high by 0x2AAAAAAB, shifted right 1 and corrected by the sign, gives
            // rand()/12; subtracting 12 times that quotient leaves rand() mod 12.
            var t = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
            c.A2 = 0x66660000;
            c.A2 |= 0x6667;
            c.A1 = 0x80090000;
            c.A1 = mem.ReadU32(c.A1 + 0x7BE0);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.A1 << 1;
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.A0 -= c.V1;
            c.V1 = c.A0 << 1;
            c.V1 += c.A0;
            c.V1 = c.V1 << 2;
            c.V0 -= c.V1;
            c.A1 += c.V0;
            // Multiply-high by 0x66666667, shifted right 2 with the sign correction, divides by 10
            // toward zero. With word 20 and rand() 29: 40 + 5 = 45, so 4 is added.
            t = (long)(int)c.A1 * (long)(int)c.A2;
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
            c.A1 = (uint)((int)c.A1 >> 31);
            // CheckEquipmentItemCount gets A0 = 0x15 and A1 = 2, and runs through its pre-hook.
            c.A0 = 0x0015;
            c.V0 = mem.ReadU16(c.S0 + 0x0018);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 -= c.A1;
            c.V0 += c.V1;
            c.A1 = 0x0002;
            mem.WriteU16(c.S0 + 0x0018, (ushort)(c.V0));
            c.RA = 0x800FDAD8;
            CheckEquipmentItemCount(c, m);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 0x0018);
                // The halfword is taken as signed and halved toward zero by adding the sign bit
                // first, then added back: 30 becomes 45, and -7 becomes -10.
                c.V1 = c.V0 << 16;
                c.A0 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 >> 31;
                c.A0 = c.A0 + c.V1;
                c.A0 = (uint)((int)c.A0 >> 1);
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 0x0018, (ushort)(c.V0));
            }
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
    }
}
