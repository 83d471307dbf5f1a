/*
 * Runs one per-frame update of an entity whose fields sit in emulated memory at the address passed
 * in A0. The update moves the entity through numbered steps kept in the 16-bit field at +0x2C.
 * RicEntitySubwpnHolyWater picks a handler by reading a word from a table at 0x80156ABC indexed by
 * the step and switching on that word. The handlers set up speeds, move the entity, test it
 * through RicCheckHolyWaterCollision and func_8016840C_ric, and change the step; five switch
 * values pass the work to HolyWaterFlameStep. State carries between calls only through entity
 * fields, a few fixed global addresses and the CpuContext registers, so handlers also read
 * register values the caller left behind. Reads return 0 and writes do nothing when m is not a
 * PSMemory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_ric {
        /// <summary>
        /// Updates the entity at A0 once. It saves S0, S1 and RA in a 0x20-byte frame, keeps the
        /// entity address in S0 for the whole call, and runs the handler for the current step when
        /// the step is below 6. A shared tail then applies the countdown and the global write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntitySubwpnHolyWater (CpuContext c, IMemory m) {
            // Frame slots: S0 at +0x10, S1 at +0x14, RA at +0x18. The reloads at the end read
            // these same offsets.
            c.SP -= 0x20;
            (m as PSMemory)?.WriteU32(c.SP + 0x0010, c.S0);
            // Argument registers are reused for calls below, so every field access goes through S0
            // rather than A0.
            c.S0 = c.A0;
            (m as PSMemory)?.WriteU32(c.SP + 0x0018, c.RA);
            (m as PSMemory)?.WriteU32(c.SP + 0x0014, c.S1);
            // From step 3 upward, the 16-bit field at +0x06 is raised by 5 here and lowered by 5
            // in the tail if the entity survives. Each check rereads the step, so when a call
            // moves the step across 3 only one of the two adjustments applies.
            c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
            c.V0 = (c.V0 < 0x00000003u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0006) ?? 0u;
                c.V0 = c.V0 + 0x00000005u;
                (m as PSMemory)?.WriteU16(c.S0 + 0x0006, (ushort)(c.V0 >> 0));
            }
            // Steps 6 and above skip the table and the switch and go straight to the tail.
            c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
            c.V0 = (c.V1 < 0x00000006u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                // The table word sits at 0x80156ABC + step*4. For example, step 2 reads
                // 0x80156AC4.
                c.V0 = c.V1 << 2;
                c.At = 0x80150000u;
                c.At = c.At + c.V0;
                c.V0 = (m as PSMemory)?.ReadU32(c.At + 0x6ABC) ?? 0u;
                // Set by handlers that leave a new +0x08 value in V0 and a new step in V1. Both
                // are stored after the switch.
                var storeSpeed = false;
                switch (c.V0) {
                    // Setup handler: fixes several fields, draws a random angle, turns it into the
                    // speeds at +0x08 and +0x0C, then moves to the next step.
                    case 0x8016853Cu:
                        c.V0 = 0x08000000u;
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0034, c.V0);
                        // Only the low 16 bits, 0x8012, reach +0x54.
                        c.V0 = 0xFFFF8012u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0054, (ushort)(c.V0 >> 0));
                        c.V0 = 0x00000023u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0056, (ushort)(c.V0 >> 0));
                        // The 16-bit global at 0x800733FC plus 2 is stored at +0x24.
                        c.V1 = 0x80070000u;
                        c.V1 = (m as PSMemory)?.ReadU16(c.V1 + 0x33FC) ?? 0u;
                        // +0x02 is read here and written back unchanged.
                        c.A0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0002) ?? 0u;
                        c.V0 = 0x00000046u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x005A, (ushort)(c.V0 >> 0));
                        c.V0 = 0x0000812Fu;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0016, (ushort)(c.V0 >> 0));
                        c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0006) ?? 0u;
                        c.V1 = c.V1 + 0x00000002u;
                        // +0x06 is lowered by 16.
                        c.V0 = c.V0 - 0x00000010u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0024, (ushort)(c.V1 >> 0));
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0002, (ushort)(c.A0 >> 0));
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0006, (ushort)(c.V0 >> 0));
                        c.RA = 0x8016858Cu;
                        SoTN_main.rand(c, m);
                        // Seven random bits place +0x7E in 0xDC0..0xE3F.
                        c.V0 = c.V0 & 0x0000007Fu;
                        c.V0 = c.V0 + 0x00000DC0u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x007E, (ushort)(c.V0 >> 0));
                        c.V1 = 0x80070000u;
                        c.V1 = (m as PSMemory)?.ReadU16(c.V1 + 0x33EC) ?? 0u;
                        c.V0 = 0x00000001u;
                        // When the 16-bit global at 0x800733EC equals 1, a second rand call
                        // replaces the value with one in 0x9C0..0xA3F. The first call still
                        // happens either way.
                        if (c.V1 == c.V0) {
                            c.RA = 0x801685B4u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 0x0000007Fu;
                            c.V0 = c.V0 + 0x000009C0u;
                            (m as PSMemory)?.WriteU16(c.S0 + 0x007E, (ushort)(c.V0 >> 0));
                        }
                        // rcos gets the sign-extended angle. The same value is read again for rsin
                        // before A0 is overwritten.
                        c.A0 = (uint)(short)(m as PSMemory)?.ReadU16(c.S0 + 0x007E);
                        c.RA = 0x801685CCu;
                        SoTN_main.rcos(c, m);
                        // (r<<4)+(r<<5) is 48·r; <<9 followed by an arithmetic >>8 doubles it
                        // while keeping the sign. The net result is 96·r, so r = 100 stores 9600
                        // at +0x08.
                        c.V1 = c.V0 << 4;
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 9;
                        c.A0 = (uint)(short)(m as PSMemory)?.ReadU16(c.S0 + 0x007E);
                        c.V0 = (uint)((int)c.V0 >> 0x00000008);
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0008, c.V0);
                        c.RA = 0x801685ECu;
                        SoTN_main.rsin(c, m);
                        // A0 takes the entity address only after rsin has consumed the angle,
                        // because RicSetSubweaponParams below needs the entity in A0.
                        c.A0 = c.S0;
                        c.V1 = c.V0 << 4;
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 9;
                        // Negated, giving -96·r at +0x0C. For example, r = 100 gives -9600.
                        c.V0 = 0u - c.V0;
                        c.V0 = (uint)((int)c.V0 >> 0x00000008);
                        (m as PSMemory)?.WriteU32(c.S0 + 0x000C, c.V0);
                        // +0xB0 gets 3 before RicSetSubweaponParams runs.
                        c.V0 = 0x00000003u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x00B0, (ushort)(c.V0 >> 0));
                        c.RA = 0x80168618u;
                        RicSetSubweaponParams(c, m);
                        // Bytes +0x46 and +0x47 both get 4, +0x80 gets 0x200, and the step rises
                        // by 1.
                        c.V0 = 0x00000004u;
                        (m as PSMemory)?.WriteU8(c.S0 + 0x0046, (byte)(c.V0 >> 0));
                        (m as PSMemory)?.WriteU8(c.S0 + 0x0047, (byte)(c.V0 >> 0));
                        c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                        c.V1 = 0x00000200u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0080, (ushort)(c.V1 >> 0));
                        c.V0 = c.V0 + 0x00000001u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x002C, (ushort)(c.V0 >> 0));
                        break;
                    // First moving handler: adds +0x0C to +0x04, then tests with A0 = 0 and A1 =
                    // 0. The result flags are kept in S1.
                    case 0x8016863Cu:
                        c.A0 = 0x00000000u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0004) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x000C) ?? 0u;
                        c.A1 = 0x00000000u;
                        c.V0 = c.V0 + c.V1;
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0004, c.V0);
                        c.RA = 0x8016865Cu;
                        RicCheckHolyWaterCollision(c, m);
                        c.S1 = c.V0;
                        c.A1 = 0x00000004u;
                        // +0x00 gains +0x08 on both branches. Only A1 differs: 4 when +0x08 is
                        // zero or positive, -4 when it is negative.
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0000) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        c.A0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A0 >= 0) {
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0000, c.V0);
                        } else {
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0000, c.V0);
                            c.A1 = 0xFFFFFFFCu;
                        }
                        // A0 = -7. Sign-extending A1 from 16 bits leaves ±4 unchanged. The result
                        // of func_8016840C_ric is ORed into S1.
                        c.A0 = 0xFFFFFFF9u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 0x00000010);
                        c.RA = 0x80168690u;
                        func_8016840C_ric(c, m);
                        c.S1 = c.S1 | c.V0;
                        // Flag bit 1 negates +0x08 and forces S1 to 1. That makes the test below
                        // pass, so this hit always leads to the transition.
                        c.V0 = c.S1 & 0x00000002u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S1 & 0x00000001u;
                        } else {
                            c.V0 = c.S1 & 0x00000001u;
                            c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                            c.S1 = 0x00000001u;
                            c.V0 = 0u - c.V0;
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0008, c.V0);
                            c.V0 = c.S1 & 0x00000001u;
                        }
                        // The transition runs when S1 bit 0 is set or, failing that, when byte
                        // +0x48 is nonzero.
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            c.V0 = (m as PSMemory)?.ReadU8(c.S0 + 0x0048) ?? 0u;
                        }
                        if (c.V0 != 0u) {
                            // Calls through the word stored at 0x8003C7F4 with the entity, 0x28
                            // and 0, then through the word at 0x8003C7DC with 0x68A.
                            c.A1 = 0x00000028u;
                            c.V0 = 0x80040000u;
                            c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x380C) ?? 0u;
                            c.A2 = 0x00000000u;
                            c.RA = 0x801686E4u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x80040000u;
                            c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3824) ?? 0u;
                            c.A0 = 0x0000068Au;
                            c.RA = 0x801686F8u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // Loads the countdown +0x7C with 0x50, clears +0x54 and +0x3C, and
                            // sets the step to 3 directly. +0x08 is quartered by an arithmetic
                            // shift: -100 becomes -25, 7 becomes 1 and -7 becomes -2.
                            c.V0 = 0x00000050u;
                            (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V0 >> 0));
                            c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                            c.V1 = 0x00000003u;
                            (m as PSMemory)?.WriteU16(c.S0 + 0x0054, (ushort)(0 >> 0));
                            (m as PSMemory)?.WriteU16(c.S0 + 0x003C, (ushort)(0 >> 0));
                            (m as PSMemory)?.WriteU16(c.S0 + 0x002C, (ushort)(c.V1 >> 0));
                            c.V0 = (uint)((int)c.V0 >> 0x00000002);
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0008, c.V0);
                        }
                        break;
                    // Counts +0x7C down. When its low 16 bits reach zero, it reloads 0x50, moves
                    // to the next step and quarters +0x08. The tail also decrements +0x7C from
                    // step 3 up, so the counter can fall by two in one call.
                    case 0x8016871Cu:
                        c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                        c.V0 = c.V0 - 0x00000001u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V0 >> 0));
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u) {
                            c.V0 = 0x00000050u;
                        } else {
                            c.V0 = 0x00000050u;
                            c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                            (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V0 >> 0));
                            c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                            c.V1 = c.V1 + 0x00000001u;
                            c.V0 = (uint)((int)c.V0 >> 0x00000002);
                            storeSpeed = true;
                        }
                        break;
                    // Every fourth value of +0x7C (low two bits zero) spawns through
                    // RicCreateEntFactoryFromEntity with A1 = (sign-extended +0x82 << 16) | 7. For
                    // example, +0x82 = 2 gives A1 = 0x00020007.
                    case 0x80168750u:
                        c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                        c.V0 = c.V0 & 0x00000003u;
                        if (c.V0 != 0u) {
                            c.A0 = 0x00000006u;
                        } else {
                            c.A0 = 0x00000006u;
                            c.A0 = c.S0;
                            c.A1 = (uint)(short)(m as PSMemory)?.ReadU16(c.S0 + 0x0082);
                            c.A2 = 0x00000000u;
                            c.A1 = c.A1 << 16;
                            c.A1 = c.A1 | 0x00000007u;
                            c.RA = 0x8016877Cu;
                            RicCreateEntFactoryFromEntity(c, m);
                            // After spawning, +0x82 rises by 1 and +0x08 loses a thirty-second of
                            // itself. Negative values get 31 added before >>5 so the quotient
                            // rounds toward zero: -100 becomes -97 and 100 becomes 97.
                            c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                            c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0082) ?? 0u;
                            c.A0 = c.V1;
                            c.V0 = c.V0 + 0x00000001u;
                            if ((int)c.V1 >= 0) {
                                (m as PSMemory)?.WriteU16(c.S0 + 0x0082, (ushort)(c.V0 >> 0));
                            } else {
                                (m as PSMemory)?.WriteU16(c.S0 + 0x0082, (ushort)(c.V0 >> 0));
                                c.A0 = c.V1 + 0x0000001Fu;
                            }
                            c.V0 = (uint)((int)c.A0 >> 0x00000005);
                            c.V0 = c.V1 - c.V0;
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0008, c.V0);
                            c.A0 = 0x00000006u;
                        }
                        c.A1 = 0x00000000u;
                        c.RA = 0x801687B0u;
                        // Tests with A0 = 6, which both branches above load, and A1 = 0. A0 is
                        // then reused as the amount added to +0x00.
                        RicCheckHolyWaterCollision(c, m);
                        c.A0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        if ((int)c.A0 >= 0) {
                            c.S1 = c.V0;
                        } else {
                            // While +0x08 is negative, the top nibble of the flags scales the
                            // move: 0xC000 scales it by 10/16 and 0xD000 by 13/16. +0x08 itself is
                            // not changed.
                            c.S1 = c.V0;
                            c.V1 = c.S1 & 0x0000F000u;
                            c.V0 = 0x0000C000u;
                            if (c.V1 != c.V0) {
                                c.V0 = 0x0000D000u;
                            } else {
                                c.V0 = 0x0000D000u;
                                // 10·a is built as ((a<<2)+a)<<1. Negative products get 15 added
                                // before >>4, so -20 gives -200 and then -12, not -13.
                                c.V0 = c.A0 << 2;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 1;
                                if ((int)c.V0 >= 0) {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                } else {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                    c.V0 = c.V0 + 0x0000000Fu;
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                    c.V1 = c.S1 & 0x0000F000u;
                                }
                                c.V0 = 0x0000D000u;
                            }
                            if (c.V1 != c.V0) {
                                c.V0 = c.A0 << 1;
                            } else {
                                // 13·a is built as (((a<<1)+a)<<2)+a. For example, 20 gives 260
                                // and then 16.
                                c.V0 = c.A0 << 1;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.A0;
                                if ((int)c.V0 >= 0) {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                } else {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                    c.V0 = c.V0 + 0x0000000Fu;
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                }
                            }
                        }
                        // The same scaling applies to a positive +0x08, using flag nibbles 0x8000
                        // and 0x9000. A zero +0x08 moves nothing.
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        if ((int)c.V0 <= 0) {
                            c.V1 = c.S1 & 0x0000F000u;
                        } else {
                            c.V1 = c.S1 & 0x0000F000u;
                            c.V0 = 0x00008000u;
                            if (c.V1 != c.V0) {
                                c.V0 = 0x00009000u;
                            } else {
                                c.V0 = 0x00009000u;
                                c.V0 = c.A0 << 2;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 1;
                                if ((int)c.V0 >= 0) {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                } else {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                    c.V0 = c.V0 + 0x0000000Fu;
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                    c.V1 = c.S1 & 0x0000F000u;
                                }
                                c.V0 = 0x00009000u;
                            }
                            if (c.V1 != c.V0) {
                                c.V0 = c.A0 << 1;
                            } else {
                                c.V0 = c.A0 << 1;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.A0;
                                if ((int)c.V0 >= 0) {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                } else {
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                    c.V0 = c.V0 + 0x0000000Fu;
                                    c.A0 = (uint)((int)c.V0 >> 0x00000004);
                                }
                            }
                        }
                        c.A1 = 0x00000004u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0000) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        // +0x00 gains the scaled move, while the sign of the stored +0x08 still
                        // picks A1.
                        c.V0 = c.A0 + c.V0;
                        if ((int)c.V1 >= 0) {
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0000, c.V0);
                        } else {
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0000, c.V0);
                            c.A1 = 0xFFFFFFFCu;
                        }
                        c.A0 = 0xFFFFFFF9u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 0x00000010);
                        c.RA = 0x801688A8u;
                        func_8016840C_ric(c, m);
                        c.S1 = c.S1 | c.V0;
                        // With flag bit 0 clear, the step rises by 1 and +0x08 is halved by an
                        // arithmetic shift, so -5 becomes -3.
                        c.V0 = c.S1 & 0x00000001u;
                        if (c.V0 == 0u) {
                            c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                            c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                            c.V1 = c.V1 + 0x00000001u;
                            c.V0 = (uint)((int)c.V0 >> 0x00000001);
                            storeSpeed = true;
                        }
                        break;
                    // Spawns on every fourth +0x7C value in the same way, without slowing. It does
                    // not change +0x7C itself.
                    case 0x801688CCu:
                        c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                        c.V0 = c.V0 & 0x00000003u;
                        if (c.V0 != 0u) {
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            c.A1 = (uint)(short)(m as PSMemory)?.ReadU16(c.S0 + 0x0082);
                            c.A2 = 0x00000000u;
                            c.A1 = c.A1 << 16;
                            c.A1 = c.A1 | 0x00000007u;
                            c.RA = 0x801688F4u;
                            RicCreateEntFactoryFromEntity(c, m);
                            c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0082) ?? 0u;
                            c.V0 = c.V0 + 0x00000001u;
                            (m as PSMemory)?.WriteU16(c.S0 + 0x0082, (ushort)(c.V0 >> 0));
                        }
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x000C) ?? 0u;
                        c.V1 = 0x00040000u;
                        // +0x0C grows by 0x1800 per call and is capped at 0x40000 by a signed
                        // compare. For example, 0x3F000 becomes 0x40800, which is clamped to
                        // 0x40000.
                        c.V0 = c.V0 + 0x00001800u;
                        (m as PSMemory)?.WriteU32(c.S0 + 0x000C, c.V0);
                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.A0 = 0x00000000u;
                        } else {
                            c.A0 = 0x00000000u;
                            (m as PSMemory)?.WriteU32(c.S0 + 0x000C, c.V1);
                        }
                        // Moves and tests the same way as the first moving handler.
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0004) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x000C) ?? 0u;
                        c.A1 = 0x00000000u;
                        c.V0 = c.V0 + c.V1;
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0004, c.V0);
                        c.RA = 0x8016893Cu;
                        RicCheckHolyWaterCollision(c, m);
                        c.S1 = c.V0;
                        c.A1 = 0x00000004u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0000) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        c.A0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A0 >= 0) {
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0000, c.V0);
                        } else {
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0000, c.V0);
                            c.A1 = 0xFFFFFFFCu;
                        }
                        c.A0 = 0xFFFFFFF9u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 0x00000010);
                        c.RA = 0x80168970u;
                        func_8016840C_ric(c, m);
                        c.S1 = c.S1 | c.V0;
                        c.V0 = c.S1 & 0x00000001u;
                        // With flag bit 0 set, the step drops by 1 and +0x08 doubles.
                        if (c.V0 != 0u) {
                            c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                            c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0008) ?? 0u;
                            c.V1 = c.V1 - 0x00000001u;
                            c.V0 = c.V0 << 1;
                            storeSpeed = true;
                        }
                        break;
                    // Does nothing and falls through to the tail.
                    case 0x80168998u:
                        break;
                    // These five values run HolyWaterFlameStep, which reloads the saved registers
                    // and releases the frame itself, so the return skips the tail below.
                    case 0x80169088u:
                    case 0x80169118u:
                    case 0x80169168u:
                    case 0x801691B8u:
                    case 0x80169248u:
                        HolyWaterFlameStep(c, m);
                        return;
                    default:
                        // Any other value is used as the target of Dispatcher.Call, and the method
                        // returns at once.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // V0 and V1 must still hold the values the handler left, because nothing between
                // the switch and here changes them.
                if (storeSpeed) {
                    (m as PSMemory)?.WriteU32(c.S0 + 0x0008, c.V0);
                    (m as PSMemory)?.WriteU16(c.S0 + 0x002C, (ushort)(c.V1 >> 0));
                }
            }
            // Tail. Below step 3 it only writes 2 to the 16-bit global at 0x80072F06. From step 3
            // up it decrements +0x7C and sign-extends the result. A value below zero destroys the
            // entity and skips the global write. Exactly 2 sets the step to 5. Otherwise it clears
            // +0x56 and +0x3C and lowers +0x06 by 5. For example, a count of 3 becomes 2 and sets
            // step 5, while a count of 0 becomes -1 and destroys the entity.
            c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
            c.V0 = (c.V0 < 0x00000003u) ? 1u : 0u;
            var destroyed = false;
            if (c.V0 != 0u) {
                c.V0 = 0x00000002u;
            } else {
                c.V0 = 0x00000002u;
                c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                c.V0 = c.V0 - 0x00000001u;
                (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V0 >> 0));
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 0x00000010);
                if ((int)c.V1 >= 0) {
                    c.V0 = 0x00000002u;
                    if (c.V1 != c.V0) {
                        c.V0 = 0x00000005u;
                    } else {
                        c.V0 = 0x00000005u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x002C, (ushort)(c.V0 >> 0));
                    }
                    c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0006) ?? 0u;
                    (m as PSMemory)?.WriteU16(c.S0 + 0x0056, (ushort)(0 >> 0));
                    (m as PSMemory)?.WriteU16(c.S0 + 0x003C, (ushort)(0 >> 0));
                    c.V0 = c.V0 - 0x00000005u;
                    (m as PSMemory)?.WriteU16(c.S0 + 0x0006, (ushort)(c.V0 >> 0));
                    c.V0 = 0x00000002u;
                } else {
                    c.V0 = 0x00000002u;
                    c.A0 = c.S0;
                    c.RA = 0x801689D4u;
                    DestroyEntity_ric(c, m);
                    destroyed = true;
                }
            }
            if (!destroyed) {
                c.At = 0x80070000u;
                (m as PSMemory)?.WriteU16(c.At + 0x2F06, (ushort)(c.V0 >> 0));
            }
            // Reloads RA, S1 and S0 from the slots written on entry and releases the 0x20-byte
            // frame.
            c.RA = (m as PSMemory)?.ReadU32(c.SP + 0x0018) ?? 0u;
            c.S1 = (m as PSMemory)?.ReadU32(c.SP + 0x0014) ?? 0u;
            c.S0 = (m as PSMemory)?.ReadU32(c.SP + 0x0010) ?? 0u;
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Handles the five switch values passed on from RicEntitySubwpnHolyWater. Each case picks
        /// a next action, and the actions then run in a fixed order: PlaySound, then Advance, then
        /// Increment, then either Destroy or Draw. It never lowers SP itself; it reloads RA, S2, S1
        /// and S0 from offsets 0x1C..0x10 of the frame already in place and releases 0x20 bytes. A0
        /// and A1 are used as the caller left them, and S1 and S2 carry the edges computed by some
        /// cases into the draw code.
        /// </summary>
        private static void HolyWaterFlameStep (CpuContext c, IMemory m) {
            const int Draw = 0;
            const int Destroy = 1;
            const int PlaySound = 2;
            const int Advance = 3;
            const int Increment = 4;
            // Draw is the default, so a case that sets nothing else only refreshes the drawn
            // record.
            var next = Draw;
            switch (c.V0) {
                // Calls through the word at 0x8003C7B8 with A0 = 4 and A1 = 1, then keeps the low
                // 16 bits, sign-extended, at +0x64. A result of -1 is stored there and then
                // destroys the entity; any other value later selects the record that Draw fills.
                case 0x80169088u:
                    c.A0 = 0x00000004u;
                    c.V0 = 0x80040000u;
                    c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3848) ?? 0u;
                    c.A1 = 0x00000001u;
                    c.RA = 0x801690A0u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 0x00000010);
                    c.V1 = 0xFFFFFFFFu;
                    if (c.V0 == c.V1) {
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0064, c.V0);
                        next = Destroy;
                    } else {
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0064, c.V0);
                        // Sets several fields, runs RicSetSubweaponParams and calls
                        // LoadImage(0x80155E3C, 0x80155DDC). It then calls through the word at
                        // 0x8003C7DC with 0x6DF and prepares a second call through the same word
                        // with 0x636, which PlaySound makes.
                        c.A0 = c.S0;
                        c.V0 = 0x04820000u;
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0034, c.V0);
                        c.V0 = 0x00000001u;
                        (m as PSMemory)?.WriteU8(c.S0 + 0x0080, (byte)(c.V0 >> 0));
                        c.V0 = 0x000000C2u;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x0024, (ushort)(c.V0 >> 0));
                        c.V0 = 0x0000000Cu;
                        (m as PSMemory)?.WriteU16(c.S0 + 0x00B0, (ushort)(c.V0 >> 0));
                        c.RA = 0x801690DCu;
                        RicSetSubweaponParams(c, m);
                        c.A0 = 0x80150000u;
                        c.A0 = c.A0 + 0x5E3C;
                        c.A1 = 0x80150000u;
                        c.A1 = c.A1 + 0x5DDC;
                        c.RA = 0x801690F4u;
                        SoTN_main.LoadImage(c, m);
                        c.V0 = 0x80040000u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3824) ?? 0u;
                        c.A0 = 0x000006DFu;
                        c.RA = 0x80169108u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x80040000u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3824) ?? 0u;
                        c.A0 = 0x00000636u;
                        next = PlaySound;
                    }
                    break;
                // Adds A1 to +0x7E and twice A1 to byte +0x82. +0x82 is written on both branches
                // before the test. While the low byte of +0x7E stays under 0x70 it only draws.
                // Once it reaches 0x70, two spawns with A1 = 0x0E and 0x22 run and the step
                // advances.
                case 0x80169118u:
                    c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007E) ?? 0u;
                    c.A0 = c.A1 << 1;
                    c.V0 = c.A1 + c.V0;
                    (m as PSMemory)?.WriteU16(c.S0 + 0x007E, (ushort)(c.V0 >> 0));
                    c.V0 = (m as PSMemory)?.ReadU8(c.S0 + 0x0082) ?? 0u;
                    c.V1 = (m as PSMemory)?.ReadU8(c.S0 + 0x007E) ?? 0u;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = (c.V1 < 0x00000070u) ? 1u : 0u;
                    if (c.V1 != 0u) {
                        (m as PSMemory)?.WriteU8(c.S0 + 0x0082, (byte)(c.V0 >> 0));
                        next = Draw;
                    } else {
                        (m as PSMemory)?.WriteU8(c.S0 + 0x0082, (byte)(c.V0 >> 0));
                        c.A0 = c.S0;
                        c.A1 = 0x0000000Eu;
                        c.A2 = 0x00000000u;
                        c.RA = 0x80169150u;
                        RicCreateEntFactoryFromEntity(c, m);
                        c.A0 = c.S0;
                        c.A1 = 0x00000022u;
                        c.A2 = 0x00000000u;
                        c.RA = 0x80169160u;
                        RicCreateEntFactoryFromEntity(c, m);
                        next = Advance;
                    }
                    break;
                // Acts only when bit 0 of the word at 0x8003C998 is set. It then adds 2·A0 to byte
                // +0x80 and A0 to +0x7C.
                case 0x80169168u:
                    c.V0 = 0x80040000u;
                    c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3668) ?? 0u;
                    c.V0 = c.V0 & 0x00000001u;
                    if (c.V0 == 0u) {
                        c.V1 = c.A0 << 1;
                        next = Draw;
                    } else {
                        c.V1 = c.A0 << 1;
                        c.V0 = (m as PSMemory)?.ReadU8(c.S0 + 0x0080) ?? 0u;
                        c.V0 = c.V0 + c.V1;
                        (m as PSMemory)?.WriteU8(c.S0 + 0x0080, (byte)(c.V0 >> 0));
                        c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU8(c.S0 + 0x0080) ?? 0u;
                        c.V0 = c.A0 + c.V0;
                        c.V1 = (c.V1 < 0x0000002Cu) ? 1u : 0u;
                        if (c.V1 != 0u) {
                            (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V0 >> 0));
                            next = Draw;
                        } else {
                            (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V0 >> 0));
                            // Once byte +0x80 reaches 0x2C, +0x84 is loaded with 0x80 and
                            // Increment adds 1 to the step read here.
                            c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                            c.V1 = 0x00000080u;
                            (m as PSMemory)?.WriteU32(c.S0 + 0x0084, c.V1);
                            next = Increment;
                        }
                    }
                    break;
                // Counts +0x84 down. At zero it calls through the word at 0x8003C7EC with A0 = 0,
                // computes the edges S2 and S1, and queues 0x62F through the word at 0x8003C7DC.
                case 0x801691B8u:
                    c.V0 = (m as PSMemory)?.ReadU32(c.S0 + 0x0084) ?? 0u;
                    c.V0 = c.V0 - 0x00000001u;
                    if (c.V0 != 0u) {
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0084, c.V0);
                        next = Draw;
                    } else {
                        (m as PSMemory)?.WriteU32(c.S0 + 0x0084, c.V0);
                        c.V0 = 0x80040000u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3814) ?? 0u;
                        c.A0 = 0x00000000u;
                        c.RA = 0x801691E0u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0002) ?? 0u;
                        c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                        // S2 = x − w, where x is +0x02 and w is +0x7C, and it is set to 0 when
                        // negative as 16 bits. S1 = x + w, capped at 0xFF. For example, x = 0x80
                        // and w = 0x90 give S2 = 0 and S1 = 0xFF.
                        c.V0 = c.A0 - c.V1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 >= 0) {
                            c.V0 = c.A0 + c.V1;
                        } else {
                            c.V0 = c.A0 + c.V1;
                            c.S2 = 0u;
                        }
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 0x00000010);
                        c.V0 = (uint)((int)c.V0 < 0x00000100 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.A0 = 0x0000062Fu;
                        } else {
                            c.A0 = 0x0000062Fu;
                            c.S1 = 0x000000FFu;
                        }
                        c.V0 = 0x80040000u;
                        c.V0 = (m as PSMemory)?.ReadU32(c.V0 - 0x3824) ?? 0u;
                        next = PlaySound;
                    }
                    break;
                // Grows w by ((A0<<1)|A0)·(|x−0x80|+0x80)/112 per call, so w grows faster the
                // farther +0x02 is from 0x80.
                case 0x80169248u:
                    c.V1 = c.A0 << 1;
                    c.V0 = (uint)(short)(m as PSMemory)?.ReadU16(c.S0 + 0x0002);
                    c.V1 = c.V1 | c.A0;
                    c.V0 = c.V0 - 0x00000080u;
                    if ((int)c.V0 < 0) {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 0x00000010);
                    c.V0 = c.V0 + 0x00000080u;
                    // A signed 32×32→64-bit multiply fills HI and LO, and the next step keeps only
                    // LO.
                    long product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = c.LO;
                    // The high multiply by 0x92492493, adding the dividend, an arithmetic shift by
                    // 6 and subtracting the sign bit together divide V1 by 112, rounding toward
                    // zero. For example, 1120 gives 10, -1120 gives -10 and 111 gives 0.
                    c.V0 = 0x92490000u;
                    c.V0 = c.V0 | 0x00002493u;
                    product = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.HI;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 0x00000006);
                    c.V1 = (uint)((int)c.V1 >> 0x0000001F);
                    c.V0 = c.V0 - c.V1;
                    // The grown w is stored at +0x7C on both branches. S2 is then floored at 0 and
                    // S1 capped at 0xFF as in the previous case.
                    c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                    c.A0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0002) ?? 0u;
                    c.V1 = c.V0 + c.V1;
                    c.V0 = c.A0 - c.V1;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0) {
                        (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V1 >> 0));
                    } else {
                        (m as PSMemory)?.WriteU16(c.S0 + 0x007C, (ushort)(c.V1 >> 0));
                        c.S2 = 0u;
                    }
                    c.V0 = c.A0 + c.V1;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 0x00000010);
                    c.V0 = (uint)((int)c.V0 < 0x00000100 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V1 = c.S2 << 16;
                    } else {
                        c.V1 = c.S2 << 16;
                        c.S1 = 0x000000FFu;
                    }
                    // Compares the span sign-extended S1 − S2 with 0xF9. For example, S2 = 0 and
                    // S1 = 0xFF give 255, which writes 1 to the 16-bit global at 0x80072F6E and
                    // destroys the entity; a smaller span keeps drawing.
                    c.V0 = c.S1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 0x00000010);
                    c.V1 = (uint)((int)c.V1 >> 0x00000010);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint)((int)c.V0 < 0x000000F9 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0x00000001u;
                        next = Draw;
                    } else {
                        c.V0 = 0x00000001u;
                        c.At = 0x80070000u;
                        (m as PSMemory)?.WriteU16(c.At + 0x2F6E, (ushort)(c.V0 >> 0));
                        next = Destroy;
                    }
                    break;
            }
            // PlaySound calls through V0 with the A0 that the case set. Advance then loads the
            // step, so Increment adds 1 to it.
            if (next == PlaySound) {
                c.RA = 0x80169234u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                next = Advance;
            }
            if (next == Advance) {
                c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                next = Increment;
            }
            if (next == Increment) {
                c.V0 = c.V0 + 0x00000001u;
                (m as PSMemory)?.WriteU16(c.S0 + 0x002C, (ushort)(c.V0 >> 0));
                next = Draw;
            }
            // Destroy skips both the draw and the write to the global at 0x80072F06.
            if (next == Destroy) {
                c.A0 = c.S0;
                c.RA = 0x80169308u;
                DestroyEntity_ric(c, m);
            } else {
                // Byte +0x47 takes the low byte of +0x7E and +0x12 is cleared. Outside step 4,
                // byte +0x46 takes the low byte of +0x7C and +0x10 is cleared.
                c.V0 = (m as PSMemory)?.ReadU8(c.S0 + 0x007E) ?? 0u;
                c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                (m as PSMemory)?.WriteU16(c.S0 + 0x0012, (ushort)(0 >> 0));
                (m as PSMemory)?.WriteU8(c.S0 + 0x0047, (byte)(c.V0 >> 0));
                c.V0 = 0x00000004u;
                if (c.V1 != c.V0) {
                    c.A0 = c.S1 << 16;
                    c.V0 = (m as PSMemory)?.ReadU8(c.S0 + 0x007C) ?? 0u;
                    (m as PSMemory)?.WriteU16(c.S0 + 0x0010, (ushort)(0 >> 0));
                    (m as PSMemory)?.WriteU8(c.S0 + 0x0046, (byte)(c.V0 >> 0));
                } else {
                    // At step 4 these come from S1 and S2 as they stand: half their span, and
                    // their midpoint minus +0x02. For example, S2 = 0x40, S1 = 0xC0 and x = 0x80
                    // give +0x46 = 0x40 and +0x10 = 0.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 0x00000010);
                    c.V1 = c.S2 << 16;
                    c.V1 = (uint)((int)c.V1 >> 0x00000010);
                    c.V0 = c.A0 - c.V1;
                    c.V0 = (uint)((int)c.V0 >> 0x00000001);
                    c.V1 = c.V1 + c.A0;
                    (m as PSMemory)?.WriteU8(c.S0 + 0x0046, (byte)(c.V0 >> 0));
                    c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0002) ?? 0u;
                    c.V1 = (uint)((int)c.V1 >> 0x00000001);
                    c.V1 = c.V1 - c.V0;
                    (m as PSMemory)?.WriteU16(c.S0 + 0x0010, (ushort)(c.V1 >> 0));
                }
                // The record address is 0x80086FEC + 52·(+0x64), built as 13·v and then ×4. For
                // example, index 2 gives 0x80087054.
                c.A1 = 0x80080000u;
                c.A1 = c.A1 + 0x6FEC;
                c.V1 = (m as PSMemory)?.ReadU32(c.S0 + 0x0064) ?? 0u;
                c.A0 = (m as PSMemory)?.ReadU16(c.S0 + 0x007C) ?? 0u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // The x values at +0x08 and +0x20 get +0x02 − +0x7C. The y values at +0x0A and
                // +0x16 get +0x06 − +0x7E.
                c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x0002) ?? 0u;
                c.A1 = c.V0 + c.A1;
                c.V1 = c.V1 - c.A0;
                (m as PSMemory)?.WriteU16(c.A1 + 0x0020, (ushort)(c.V1 >> 0));
                (m as PSMemory)?.WriteU16(c.A1 + 0x0008, (ushort)(c.V1 >> 0));
                c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0006) ?? 0u;
                c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x007E) ?? 0u;
                c.V0 = c.V0 - c.V1;
                (m as PSMemory)?.WriteU16(c.A1 + 0x000A, (ushort)(c.V0 >> 0));
                (m as PSMemory)?.WriteU16(c.A1 + 0x0016, (ushort)(c.V0 >> 0));
                // The x values at +0x14 and +0x2C add byte +0x80 to the first x value. The y
                // values at +0x22 and +0x2E add byte +0x82 to the first y value.
                c.V0 = (m as PSMemory)?.ReadU16(c.A1 + 0x0008) ?? 0u;
                c.V1 = (m as PSMemory)?.ReadU8(c.S0 + 0x0080) ?? 0u;
                c.V0 = c.V0 + c.V1;
                (m as PSMemory)?.WriteU16(c.A1 + 0x002C, (ushort)(c.V0 >> 0));
                (m as PSMemory)?.WriteU16(c.A1 + 0x0014, (ushort)(c.V0 >> 0));
                c.A0 = (m as PSMemory)?.ReadU8(c.S0 + 0x0082) ?? 0u;
                c.V0 = 0x00000001u;
                (m as PSMemory)?.WriteU8(c.A1 + 0x0024, (byte)(c.V0 >> 0));
                (m as PSMemory)?.WriteU8(c.A1 + 0x000C, (byte)(c.V0 >> 0));
                c.V0 = 0x00000030u;
                (m as PSMemory)?.WriteU8(c.A1 + 0x0030, (byte)(c.V0 >> 0));
                (m as PSMemory)?.WriteU8(c.A1 + 0x0018, (byte)(c.V0 >> 0));
                c.V0 = 0x000000F8u;
                (m as PSMemory)?.WriteU8(c.A1 + 0x0031, (byte)(c.V0 >> 0));
                (m as PSMemory)?.WriteU8(c.A1 + 0x0025, (byte)(c.V0 >> 0));
                (m as PSMemory)?.WriteU8(c.A1 + 0x0019, (byte)(c.V0 >> 0));
                (m as PSMemory)?.WriteU8(c.A1 + 0x000D, (byte)(c.V0 >> 0));
                c.V0 = (m as PSMemory)?.ReadU16(c.A1 + 0x000A) ?? 0u;
                c.V1 = 0x0000011Cu;
                (m as PSMemory)?.WriteU16(c.A1 + 0x001A, (ushort)(c.V1 >> 0));
                c.V0 = c.V0 + c.A0;
                (m as PSMemory)?.WriteU16(c.A1 + 0x002E, (ushort)(c.V0 >> 0));
                (m as PSMemory)?.WriteU16(c.A1 + 0x0022, (ushort)(c.V0 >> 0));
                // At step 4 the x values are replaced by the clamped edges, S2 at +0x08/+0x20 and
                // S1 at +0x14/+0x2C. +0x32 gets 0x31 at every step.
                c.V1 = (m as PSMemory)?.ReadU16(c.S0 + 0x002C) ?? 0u;
                c.V0 = 0x00000004u;
                if (c.V1 != c.V0) {
                    c.V0 = 0x00000031u;
                } else {
                    c.V0 = 0x00000031u;
                    (m as PSMemory)?.WriteU16(c.A1 + 0x0020, (ushort)(c.S2 >> 0));
                    (m as PSMemory)?.WriteU16(c.A1 + 0x0008, (ushort)(c.S2 >> 0));
                    (m as PSMemory)?.WriteU16(c.A1 + 0x002C, (ushort)(c.S1 >> 0));
                    (m as PSMemory)?.WriteU16(c.A1 + 0x0014, (ushort)(c.S1 >> 0));
                }
                (m as PSMemory)?.WriteU16(c.A1 + 0x0032, (ushort)(c.V0 >> 0));
                // The entity's +0x24 is copied to record +0x26. The global at 0x80072F06 gets 2,
                // the same value the caller's tail writes.
                c.V0 = (m as PSMemory)?.ReadU16(c.S0 + 0x0024) ?? 0u;
                (m as PSMemory)?.WriteU16(c.A1 + 0x0026, (ushort)(c.V0 >> 0));
                c.V0 = 0x00000002u;
                c.At = 0x80070000u;
                (m as PSMemory)?.WriteU16(c.At + 0x2F06, (ushort)(c.V0 >> 0));
            }
            // RA comes from slot 0x1C and S2 from slot 0x18 of the frame in place, and then 0x20
            // bytes are released.
            c.RA = (m as PSMemory)?.ReadU32(c.SP + 0x001C) ?? 0u;
            c.S2 = (m as PSMemory)?.ReadU32(c.SP + 0x0018) ?? 0u;
            c.S1 = (m as PSMemory)?.ReadU32(c.SP + 0x0014) ?? 0u;
            c.S0 = (m as PSMemory)?.ReadU32(c.SP + 0x0010) ?? 0u;
            c.SP = c.SP + 0x20;
        }
    }
}
