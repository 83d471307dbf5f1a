/*
 * Runs one update of the entity whose address arrives in A0, as a state machine keyed on the
 * halfword at offset 44, with a sub-step at 46 in some states. The low 15 bits of the halfword at
 * 48 form an item code that picks animation data, landing timers and which RBO1_Collect* routine
 * runs. States hand off by writing the next value into offset 44, so each call runs only the block
 * the jump table selects for the current state. Falling and landing rely on a probe routine
 * reached through a function pointer, on RBO1_PrizeDropFall and RBO1_PrizeDropFall2, and on
 * RBO1_CheckFieldCollision. Later blocks also manage a 32-slot halfword table and 52-byte records
 * fetched by index, writing coordinates and byte values into them.
 */
using ZalriVel;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static unsafe partial class SoTN_rbo1
    {
        /// <summary>
        /// Takes the entity address in A0 and works only through CpuContext registers and emulated
        /// memory. S0 holds the entity and S1 the 15-bit item code for most of the body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        public static void RBO1_EntityPrizeDrop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // Reserves an 88-byte stack frame. S0, S1 and RA go to SP+72..80 and are reloaded at
        // bb_14, and SP+16 onward serves as the result buffer for the probe calls below.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0 + 0);
        c.S0 = c.A0 + 0;
        mem.WriteU32(c.SP + 80, c.RA + 0);
        mem.WriteU32(c.SP + 76, c.S1 + 0);
        // Reads the raw item halfword at +48 and the state at +44 before either is changed below.
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // State 0 skips animation. Any other state calls RBO1_AnimateEntity with the entity in A1
        // and, in A0, the entry for the item code from a word table at 0x80180000+4536, four bytes
        // per code; for example, code 3 reads offset 4548.
        if (c.V1 == 0) {
            c.S1 = (((uint)(c.V0 + 0)) & 0x7FFF);
        } else {
            c.S1 = (((uint)(c.V0 + 0)) & 0x7FFF);
            c.V0 = c.S1 << 0x2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 4536);
            c.A1 = c.S0 + 0;
            c.RA = 0x80199FBC;
            SoTN_rbo1.RBO1_AnimateEntity(c, m);
        }
        // Subtracting 2 and comparing unsigned selects only states 2, 3 and 4, because states 0
        // and 1 wrap to huge values. In those states a nonzero byte at +72 forces the state to 5,
        // so the jump below uses table entry 5 in this same call.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        c.V0 = ((c.V0 < 3) ? 1u : 0u);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.V0 = 0x5;
            } else {
                c.V0 = 0x5;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0 + 0));
            }
        }
        // The halfword at +22 is cleared on every call. It is set to 0x815F only when the byte at
        // +109 is at least 24, bit 1 of the global word at 0x80040000-14140 is clear, and the raw
        // halfword at +48 is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = ((c.V0 < 24) ? 1u : 0u);
        if (c.V0 != 0) {
            mem.WriteU16(c.S0 + 22, (ushort)0);
        } else {
            mem.WriteU16(c.S0 + 22, (ushort)0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0) {
                    c.V0 = 0x815F;
                } else {
                    c.V0 = 0x815F;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0 + 0));
                }
            }
        }
        // States 8 and above skip the table and go straight to bb_14. For states 0..7 the target
        // address comes from a word table at 0x80190000+7932 and is matched against the known
        // block addresses; for example, state 3 reads offset 7944.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = ((c.V1 < 8) ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 0x2;
        } else {
            c.V0 = c.V1 << 0x2;
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 7932);
            switch (c.V0) {
                case 0x8019A054: goto bb_0;
                case 0x8019A0E8: goto bb_1;
                case 0x8019A190: goto bb_2;
                case 0x8019A2C4: goto bb_4;
                case 0x8019A324: goto bb_5;
                case 0x8019A35C: goto bb_6;
                case 0x8019A404: goto bb_8;
                case 0x8019AA10: goto bb_15;
                case 0x8019AA68: goto bb_16;
                case 0x8019AC90: goto bb_20;
                case 0x8019AD74: goto bb_22;
                case 0x8019ADE0: goto bb_25;
                case 0x8019AE50: goto bb_26;
                // Any address not listed goes to Dispatcher.Call, and the method returns right
                // after it.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Initializes the entity from the data at 0x80180000+1076, clears the byte at +24 and
            // stores the halfword at 0x80090000+29704 minus 20 into +36.
            bb_0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1076;
            c.RA = 0x8019A064;
            SoTN_rbo1.RBO1_InitializeEntity(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            mem.WriteU8(c.S0 + 24, (byte)0);
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            // Item codes of 24 or more are rewritten to 0, both in +48 and in S1.
            c.V0 = ((c.S1 < 24) ? 1u : 0u);
            if (c.V0 != 0) {
                c.V0 = c.S1 - 14;
            } else {
                c.V0 = c.S1 - 14;
                mem.WriteU16(c.S0 + 48, (ushort)0);
                c.S1 = 0;
                c.V0 = c.S1 - 14;
            }
            // Only codes 14 through 22 pass this test, since code minus 14 must be below 9
            // unsigned. A code that matches the halfword picked from the 0x80180000+4436 table by
            // the word at 0x80090000+31740 becomes code 1; for example, code 16 with a table value
            // of 16 becomes 1, while code 5 wraps and skips the check.
            c.V0 = ((c.V0 < 9) ? 1u : 0u);
            if (c.V0 == 0) {
                c.A0 = c.S1 & 0xFFFF;
            } else {
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU32(c.V0 + 31740);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 4436);
                if (c.S1 != c.V0) {
                    c.S1 = 1;
                } else {
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                    c.A0 = c.S1 & 0xFFFF;
                }
            }
            // Codes 0 and 2 set the byte at +70 to 4, and every other code leaves it unchanged.
            if (c.A0 == 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                if (c.A0 != c.V0) {
                    goto bb_14;
                }
            }
            c.V0 = 4;
            mem.WriteU8(c.S0 + 70, (byte)c.V0);
            goto bb_14;
            // Calls the probe pointer stored at 0x80040000-14404 with the signed X (+2) and Y (+6)
            // halfwords, result buffer SP+16 and A3 = 0. Any of the low three bits set in the
            // first result word destroys the entity.
            bb_1:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 0x8019A108;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x7;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x8019A124;
                SoTN_rbo1.DestroyEntity_rbo1(c, m);
            } else {
                // Otherwise the state advances by one. A nonzero signed halfword n at +148 sets
                // bit (n-1)&7 in the byte at 0x80040000-16484 plus (n-1)>>3; for example, n = 10
                // gives 9, which is byte 1 with mask 0x02.
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                c.V0 = c.V0 + 1;
                c.A2 = c.V1;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.A0 = c.A2 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 16484, (byte)c.V1);
                }
            }
            // Whether or not the entity was destroyed, item code 0 gets 0xFFFF0000 at +132 and
            // 0x800 at +136.
            if (c.S1 != 0) {
                c.V0 = 0xFFFF0000;
                goto bb_14;
            }
            c.V0 = 0xFFFF0000;
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 0x800;
            mem.WriteU16(c.S0 + 136, (ushort)c.V0);
            goto bb_14;
            // A negative word at +12 triggers a probe 7 units above Y, and a result with bit 0 or
            // bit 2 set zeroes +12.
            bb_2:
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 0x8019A1C0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    mem.WriteU32(c.S0 + 12, 0u);
                }
            }
            // After func_80198910, a second probe 7 units below Y decides landing. On landing, the
            // halfword at SP+40, which sits 24 bytes into the result buffer, is added to Y.
            c.RA = 0x8019A1E0;
            SoTN_rbo1.func_80198910(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 0x8019A204;
            Dispatcher.Call(c, m, c.V0);
            // Nonzero codes land only while +12 is positive: they clear +8 and +12, set the byte
            // counter at +128 to 240 and advance the state. Otherwise the routine at 0x80198940
            // runs. Both paths then call RBO1_CheckFieldCollision with 0x80180000+4632 and 2.
            if (c.S1 != 0) {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0) {
                        c.V0 = 240;
                    } else {
                        c.V0 = 240;
                        mem.WriteU32(c.S0 + 8, 0u);
                        mem.WriteU32(c.S0 + 12, 0u);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto bb_3;
                    }
                }
                c.RA = 0x8019A264;
                Dispatcher.Call(c, m, 0x80198940);
                bb_3:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 4632;
                c.A1 = 2;
                c.RA = 0x8019A274;
                SoTN_rbo1.RBO1_CheckFieldCollision(c, m);
                goto bb_14;
            }
            // Code 0 lands on any bit 0 or bit 2 hit without checking +12, setting +128 to 96.
            // Without a hit it calls RBO1_PrizeDropFall instead.
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.V0 = 96;
            } else {
                c.V0 = 96;
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto bb_14;
            }
            c.RA = 0x8019A2BC;
            SoTN_rbo1.RBO1_PrizeDropFall(c, m);
            goto bb_14;
            // Runs RBO1_PrizeDropFall2 with the 16-bit code, then counts +128 down unless bit 15
            // of +48 is set. When the byte reaches 0 it is reloaded with 80 for nonzero codes or
            // 64 for code 0, and the state advances; a byte already at 0 wraps to 255 instead.
            bb_4:
            c.S1 = c.S1 & 0xFFFF;
            c.A0 = c.S1;
            c.RA = 0x8019A2D0;
            SoTN_rbo1.RBO1_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0) {
                goto bb_14;
            }
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) {
                goto bb_14;
            }
            if (c.S1 != 0) {
                c.V0 = 80;
            } else {
                c.V0 = 80;
                c.V0 = 64;
            }
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto bb_14;
            // Counts +128 down once per call and destroys the entity when it reaches 0. Bit 1 of
            // the new count clears the halfword at +86 on two of every four counts: counts 7 and 6
            // clear it, while 5 and 4 do not.
            bb_5:
            c.A0 = c.S1;
            c.RA = 0x8019A32C;
            SoTN_rbo1.RBO1_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 0x2;
                goto bb_7;
            }
            c.V0 = c.V1 & 0x2;
            if (c.V0 == 0) {
                goto bb_14;
            }
            mem.WriteU16(c.S0 + 86, (ushort)0);
            goto bb_14;
            // Dispatches on the 16-bit item code: 0-1 go to RBO1_CollectHeart, 2-11 to
            // RBO1_CollectGold, 12 to RBO1_CollectHeartVessel, 13 to func_80199F54, 14-22 to
            // RBO1_CollectSubweapon and 23 to RBO1_CollectLifeVessel. Only codes above 23 reach
            // bb_7 and destroy the entity here.
            bb_6:
            c.A0 = c.S1 & 0xFFFF;
            c.V0 = ((c.A0 < 2) ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = ((c.A0 < 12) ? 1u : 0u);
            } else {
                c.V0 = ((c.A0 < 12) ? 1u : 0u);
                c.RA = 0x8019A374;
                SoTN_rbo1.RBO1_CollectHeart(c, m);
                goto bb_14;
            }
            if (c.V0 == 0) {
                c.V0 = 12;
            } else {
                c.V0 = 12;
                c.RA = 0x8019A38C;
                SoTN_rbo1.RBO1_CollectGold(c, m);
                goto bb_14;
            }
            if (c.A0 != c.V0) {
                c.V0 = ((c.A0 < 14) ? 1u : 0u);
            } else {
                c.V0 = ((c.A0 < 14) ? 1u : 0u);
                c.RA = 0x8019A3A4;
                SoTN_rbo1.RBO1_CollectHeartVessel(c, m);
                goto bb_14;
            }
            if (c.V0 == 0) {
                c.V0 = ((c.A0 < 23) ? 1u : 0u);
            } else {
                c.V0 = ((c.A0 < 23) ? 1u : 0u);
                c.RA = 0x8019A3BC;
                SoTN_rbo1.func_80199F54(c, m);
                goto bb_14;
            }
            if (c.V0 == 0) {
                c.V0 = 23;
            } else {
                c.V0 = 23;
                c.RA = 0x8019A3D4;
                SoTN_rbo1.RBO1_CollectSubweapon(c, m);
                goto bb_14;
            }
            if (c.A0 == c.V0) {
                c.RA = 0x8019A3EC;
                SoTN_rbo1.RBO1_CollectLifeVessel(c, m);
                goto bb_14;
            }
            bb_7:
            c.A0 = c.S0;
            c.RA = 0x8019A3FC;
            SoTN_rbo1.DestroyEntity_rbo1(c, m);
            goto bb_14;
            // The sub-step at +46 picks the work. A value of 0 runs bb_9, 1 falls through to the
            // landing code after this block, and 2 runs bb_12; any other value, including
            // negatives, does nothing.
            bb_8:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
            } else {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = c.S1 - 14;
                        goto bb_9;
                    }
                    c.V0 = c.S1 - 14;
                    goto bb_14;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto bb_14;
                }
                goto bb_12;
                // Clears +86 and applies the same code 14-22 table match as the init block. It
                // then asks the routine at 0x80040000-14408 for a record, passing A0 = 4 and A1 =
                // 1.
                bb_9:
                c.V0 = ((c.V0 < 9) ? 1u : 0u);
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 86, (ushort)0);
                } else {
                    mem.WriteU16(c.S0 + 86, (ushort)0);
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 31740);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 4436);
                    if (c.S1 != c.V0) {
                        c.A0 = 4;
                        goto bb_10;
                    }
                    c.A0 = 4;
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                }
                c.A0 = 4;
                bb_10:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 0x8019A494;
                Dispatcher.Call(c, m, c.V0);
                // The result is read as a signed 16-bit index. A value of -1 leaves the sub-step
                // at 0, so the request repeats on the next call. Otherwise the record address is
                // 0x80080000+28652 plus index*52, built as ((2i+i)*4+i)*4; for example, index 3
                // gives offset 156.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto bb_14;
                }
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // Stores the index at +100, where the later blocks read it back, and sets bit
                // 0x800000 of the word at +52. The end of bb_12 clears that bit again.
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                // Fills the record as four groups 12 bytes apart. Bytes 4-6, 16-18, 28-30 and
                // 40-42 get 128, which bb_12 later lowers. Bytes 12/13, 24/25, 36/37 and 48/49 get
                // 0 or 32, +14 = 368, +26 = 26, +50 = 8, and +38 gets the entity's +36 plus 1.
                c.V0 = 26;
                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                c.V0 = 368;
                mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                c.V0 = 32;
                mem.WriteU8(c.A1 + 49, (byte)c.V0);
                mem.WriteU8(c.A1 + 37, (byte)c.V0);
                mem.WriteU8(c.A1 + 48, (byte)c.V0);
                mem.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = 128;
                mem.WriteU8(c.A1 + 42, (byte)c.V0);
                mem.WriteU8(c.A1 + 30, (byte)c.V0);
                mem.WriteU8(c.A1 + 18, (byte)c.V0);
                mem.WriteU8(c.A1 + 6, (byte)c.V0);
                mem.WriteU8(c.A1 + 41, (byte)c.V0);
                mem.WriteU8(c.A1 + 29, (byte)c.V0);
                mem.WriteU8(c.A1 + 17, (byte)c.V0);
                mem.WriteU8(c.A1 + 5, (byte)c.V0);
                mem.WriteU8(c.A1 + 40, (byte)c.V0);
                mem.WriteU8(c.A1 + 28, (byte)c.V0);
                mem.WriteU8(c.A1 + 16, (byte)c.V0);
                mem.WriteU8(c.A1 + 4, (byte)c.V0);
                c.V0 = 8;
                mem.WriteU8(c.A1 + 25, (byte)0);
                mem.WriteU8(c.A1 + 13, (byte)0);
                mem.WriteU8(c.A1 + 36, (byte)0);
                mem.WriteU8(c.A1 + 12, (byte)0);
                mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                goto bb_14;
            }
            // Sub-step 1 uses the same fall and landing probe as the earlier landing block.
            // Landing here advances the sub-step at +46 instead of the state and sets no timer.
            c.RA = 0x8019A574;
            SoTN_rbo1.func_80198910(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 0x8019A598;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 > 0) {
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    mem.WriteU32(c.S0 + 8, 0u);
                    mem.WriteU32(c.S0 + 12, 0u);
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                    goto bb_11;
                }
            }
            c.RA = 0x8019A5EC;
            Dispatcher.Call(c, m, 0x80198940);
            bb_11:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 4632;
            c.A1 = 2;
            c.RA = 0x8019A5FC;
            SoTN_rbo1.RBO1_CheckFieldCollision(c, m);
            // Clears +86. While the signed halfword at +138 is nonzero, it is decremented and the
            // record is left alone. At 0, the record's halfword pairs (8,10), (20,22), (32,34) and
            // (44,46) get a box spanning X-1..X+1 and Y-1..Y+1, and +50 becomes 55.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
            mem.WriteU16(c.S0 + 86, (ushort)0);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                goto bb_14;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.A1 + 32, (ushort)c.V1);
            mem.WriteU16(c.A1 + 8, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 55;
            mem.WriteU16(c.A1 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            goto bb_14;
            // Sub-step 2 grows and then shrinks the box. The count at +138 is incremented and, up
            // to 16, used as the half-size, with +86 cleared. From 17 on, the half-size is 32
            // minus the count, and the bytes at 40-42 each drop by 8 and are copied to all four
            // groups; for example, count 20 gives half-size 12.
            bb_12:
            c.A0 = c.S1;
            c.RA = 0x8019A698;
            SoTN_rbo1.RBO1_PrizeDropFall2(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 17) ? 1u : 0u);
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, (ushort)0);
                goto bb_13;
            }
            c.V1 = 32;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 = c.V0 - 8;
            c.V1 = c.V1 - 8;
            c.A0 = c.A0 - 8;
            mem.WriteU8(c.A1 + 40, (byte)c.V0);
            mem.WriteU8(c.A1 + 28, (byte)c.V0);
            mem.WriteU8(c.A1 + 16, (byte)c.V0);
            mem.WriteU8(c.A1 + 4, (byte)c.V0);
            mem.WriteU8(c.A1 + 41, (byte)c.V1);
            mem.WriteU8(c.A1 + 29, (byte)c.V1);
            mem.WriteU8(c.A1 + 17, (byte)c.V1);
            mem.WriteU8(c.A1 + 5, (byte)c.V1);
            mem.WriteU8(c.A1 + 42, (byte)c.A0);
            mem.WriteU8(c.A1 + 30, (byte)c.A0);
            mem.WriteU8(c.A1 + 18, (byte)c.A0);
            mem.WriteU8(c.A1 + 6, (byte)c.A0);
            // Writes the corners at X±half and Y±half into the same four halfword pairs that
            // sub-step 1 sets.
            bb_13:
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 32, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            // At count 32 the half-size is 0 and the bytes have dropped by 8 sixteen times, from
            // 128 to 0 if unchanged since setup. The record index then goes to the routine at
            // 0x80040000-14412, +128 becomes 208, the state becomes 3 with sub-step 0, and the
            // 0xFF7FFFFF mask clears bit 0x800000 of +52.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
            c.V0 = 32;
            if (c.V1 == c.V0) {
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x8019A7B0;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0xFF7F0000;
                c.A0 = c.A0 | 0xFFFF;
                c.V1 = mem.ReadU32(c.S0 + 52);
                c.V0 = 208;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46, (ushort)0);
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52, c.V1);
            }
        }
        // Exit shared by the blocks above: reloads RA, S1 and S0 and pops the 88-byte stack frame.
        bb_14:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
        // When the word at 0x80040000-13920 is nonzero, stores 0x801A0000-24708 at +40, clears
        // +48, sets +38 to 3, calls func_8019919C with A0 = 0, and then runs RBO1_EntityPrizeDrop
        // again on the same entity. Otherwise it initializes from 0x80180000+1076 and clears the
        // countdown at +124.
        bb_15:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        if (c.V0 == 0) {
            c.A0 = 0;
        } else {
            c.A0 = 0;
            c.V0 = 0x801A0000;
            c.V0 = c.V0 - 24708;
            mem.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S0 + 48, (ushort)0);
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 0x8019AA40;
            SoTN_rbo1.func_8019919C(c, m);
            c.A0 = c.S0;
            c.RA = 0x8019AA48;
            SoTN_rbo1.RBO1_EntityPrizeDrop(c, m);
            goto bb_30;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1076;
        c.RA = 0x8019AA60;
        SoTN_rbo1.RBO1_InitializeEntity(c, m);
        mem.WriteU16(c.S0 + 124, (ushort)0);
        goto bb_29;
        // Probes at the entity position, and a hit in the low three bits destroys the entity.
        // Otherwise it scans the 32 halfwords at 0x801A0000+7968 for the first zero, using S1 as
        // the slot and S5 as the table base, and calls Interrupts.Poll on each pass.
        bb_16:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        c.RA = 0x8019AA88;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x7;
        if (c.V0 != 0) {
            c.S1 = 0;
            goto bb_28;
        }
        c.S1 = 0;
        c.S5 = 0x801A0000;
        c.S5 = c.S5 + 7968;
        c.V0 = c.S1 << 16;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // (S1<<16)>>15 gives the signed slot times 2, which is the byte offset of its
            // halfword.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S1 + 1;
                goto bb_17;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 32) ? 1u : 0u);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
        bb_17:
        c.V0 = c.S1 << 16;
        // S4 is the slot, sign-extended, and a value of 32 means the table was full. Both that
        // case and a -1 index from the routine at 0x80040000-14408 destroy the entity. Before the
        // request, a nonzero +148 sets its bit as in the earlier block.
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.S4 < 32) ? 1u : 0u);
        if (c.V0 != 0) {
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
            if (c.V0 == 0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 0x7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16484);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16484, (byte)c.V1);
            }
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x8019AB48;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S3 != c.V0) {
                c.V1 = 0x800000;
                goto bb_18;
            }
            c.V1 = 0x800000;
        }
        c.A0 = c.S0;
        c.RA = 0x8019AB64;
        SoTN_rbo1.DestroyEntity_rbo1(c, m);
        goto bb_30;
        // Writes 480 into the found slot so later scans skip it. It then records the slot at +140
        // and the record index at +100, and sets bit 0x800000 of +52.
        bb_18:
        c.V0 = mem.ReadU32(c.S0 + 52);
        mem.WriteU32(c.S0 + 100, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // S2 is used as it stands on entry. Below 169 it indexes 52-byte entries at the pointer
        // stored at 0x80040000-14288, reading halfwords +44 and +46. Otherwise S2-169 indexes
        // 32-byte entries at the pointer at 0x80040000-14284, reading +24 and +26; for example,
        // 170 gives entry 1 at offset 32.
        c.V1 = c.S2 & 0xFFFF;
        c.V0 = ((c.V1 < 169) ? 1u : 0u);
        if (c.V0 == 0) {
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
        } else {
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto bb_19;
        }
        c.S2 = c.S2 - 169;
        c.V0 = c.S2 & 0xFFFF;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24);
        c.A1 = mem.ReadU16(c.V0 + 26);
        // Passes those two halfwords and the slot to the routine at 0x80040000-14292.
        bb_19:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14292);
        c.A2 = c.S4;
        c.RA = 0x8019AC00;
        Dispatcher.Call(c, m, c.V0);
        // Fills the record at index S3 so that the slot picks a 16-unit cell in an 8-by-4 grid.
        // The column is (slot&7)*16 and the row is (slot&0x18)*2 plus 0x80. For example, slot 9
        // gives 0x11 and 0x1F in bytes 12/36 and 24/48, and 0x91 and 0x9F in bytes 13/25 and
        // 37/49. It also sets +14 = slot+464, +26 = 26, +38 = 128 and +50 = 6.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        c.A0 = c.V1 & 0x7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 0x1;
        c.A0 = c.A0 | 0xF;
        c.V1 = c.V1 & 0x18;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x81;
        c.V1 = c.V1 | 0x8F;
        c.V0 = 26;
        mem.WriteU16(c.A3 + 26, (ushort)c.V0);
        c.V0 = c.S1 + 464;
        mem.WriteU8(c.A3 + 49, (byte)c.V1);
        mem.WriteU8(c.A3 + 37, (byte)c.V1);
        c.V1 = 128;
        mem.WriteU16(c.A3 + 14, (ushort)c.V0);
        c.V0 = 6;
        mem.WriteU8(c.A3 + 36, (byte)c.A1);
        mem.WriteU8(c.A3 + 12, (byte)c.A1);
        mem.WriteU8(c.A3 + 48, (byte)c.A0);
        mem.WriteU8(c.A3 + 24, (byte)c.A0);
        mem.WriteU8(c.A3 + 25, (byte)c.A2);
        mem.WriteU8(c.A3 + 13, (byte)c.A2);
        mem.WriteU16(c.A3 + 38, (ushort)c.V1);
        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
        // Sets the countdown at +124 to 128 and advances the state through bb_23.
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU16(c.S0 + 124, (ushort)c.V1);
        goto bb_23;
        // Repeats the upward probe, fall, landing probe and field collision of the earlier
        // nonzero-code block, always using the 240 landing timer. It then continues to the blink
        // step at bb_29.
        bb_20:
        c.V0 = mem.ReadU32(c.S0 + 12);
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            c.RA = 0x8019ACC0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 12, 0u);
            }
        }
        c.RA = 0x8019ACE0;
        SoTN_rbo1.func_80198910(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 0x8019AD04;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0) {
                c.V0 = 240;
            } else {
                c.V0 = 240;
                mem.WriteU32(c.S0 + 8, 0u);
                mem.WriteU32(c.S0 + 12, 0u);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto bb_21;
            }
        }
        c.RA = 0x8019AD5C;
        Dispatcher.Call(c, m, 0x80198940);
        bb_21:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 4632;
        c.A1 = 2;
        c.RA = 0x8019AD6C;
        SoTN_rbo1.RBO1_CheckFieldCollision(c, m);
        goto bb_29;
        // Runs RBO1_PrizeDropFall2 with A0 = 1. When bit 15 of +48 is set, the entity's slot entry
        // at 0x801A0000+7968 + slot*2 becomes 16 and no counting happens. Otherwise +128 counts
        // down and, at 0, is reloaded with 80 as the state advances.
        bb_22:
        c.A0 = 1;
        c.RA = 0x8019AD7C;
        SoTN_rbo1.RBO1_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 0x8000;
        if (c.V0 != 0) {
            c.V1 = 16;
            goto bb_24;
        }
        c.V1 = 16;
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0) {
            c.V1 = 80;
            goto bb_29;
        }
        c.V1 = 80;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU8(c.S0 + 128, (byte)c.V1);
        bb_23:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto bb_29;
        bb_24:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
        c.V0 = c.V0 << 1;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 7968, (ushort)c.V1);
        goto bb_29;
        // Counts +128 down and destroys the entity at 0. Otherwise the record's +50 is set to 8
        // when bit 1 of the new count is set and to 2 when it is clear, so it alternates every two
        // counts.
        bb_25:
        c.A0 = 1;
        c.RA = 0x8019ADE8;
        SoTN_rbo1.RBO1_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 == 0) {
            goto bb_28;
        }
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 0x2;
        if (c.V0 == 0) {
            c.V0 = 8;
        } else {
            c.V0 = 8;
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto bb_29;
        }
        c.V0 = 2;
        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
        goto bb_29;
        // If the word at 0x80090000+29712 is nonzero, the word after it goes to the routine at
        // 0x80040000-14412, and the first word is then zeroed. The routine at 0x80040000-14372 is
        // then called with 1660.
        bb_26:
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 29712;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0) {
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 29716);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.RA = 0x8019AE84;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0u);
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1660;
        c.RA = 0x8019AE9C;
        Dispatcher.Call(c, m, c.V0);
        // Picks the entry by S2 as before and reads its first word. The routine at
        // 0x80040000-14260 then gets the entry index in A0, plus A1 = 0 for the 52-byte table or 2
        // for the 32-byte table. Afterward the word read goes to RBO1_BottomCornerText with A1 =
        // 1, and the code falls into bb_28 to destroy the entity.
        c.A0 = c.S2 & 0xFFFF;
        c.V0 = ((c.A0 < 169) ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto bb_27;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 0xFFFF;
        c.A1 = 2;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.A0 << 5;
        bb_27:
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14260);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 0x8019AEFC;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 0x8019AF08;
        SoTN_rbo1.RBO1_BottomCornerText(c, m);
        // Destroys the entity and then continues into bb_29 like every other path that reaches
        // here.
        bb_28:
        c.A0 = c.S0;
        c.RA = 0x8019AF10;
        SoTN_rbo1.DestroyEntity_rbo1(c, m);
        // From state 2 on, this decrements the countdown at +124 while it is nonzero, stopping at
        // 0. It then passes the value to RBO1_BlinkItem along with the entity; states 0 and 1 skip
        // this step.
        bb_29:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = ((c.V0 < 2) ? 1u : 0u);
        if (c.V0 == 0) {
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 0x8019AF50;
            SoTN_rbo1.RBO1_BlinkItem(c, m);
        }
        // Reloads RA and S0 through S5 from SP+64..88 and pops 96 bytes.
        bb_30:
        c.RA = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
    }
}
