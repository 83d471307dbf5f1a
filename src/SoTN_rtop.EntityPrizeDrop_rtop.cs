using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_rtop {
#if false // Left out of the build (see README): needs CollectSubweapon_rtop, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_rtop(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // Animation runs only from step 1 on. The frame table is indexed by the masked parameter
        // times 4.
        if (c.V1 == 0) {
            c.S1 = c.V0 & 32767;
        } else {
            c.S1 = c.V0 & 32767;
            c.V0 = c.S1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 4344);
            c.A1 = c.S0;
            c.RA = 2149217132;
            AnimateEntity_rtop(c, m);

        }
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        // This is an unsigned compare, so step minus 2 is below 3 only for steps 2, 3 and 4; steps
        // 0 and 1 wrap to a huge value. For those three steps a nonzero byte at +72 forces step 5,
        // the collect block.
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // +22 is cleared every frame. It becomes 33119 only when byte +109 is at least 24, bit 1
        // of the global word is clear, and the whole of +48, bit 15 included, equals 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (uint)(c.V0 < 24 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU16(c.S0 + 22, (ushort)(0));
        } else {
            mem.WriteU16(c.S0 + 22, (ushort)(0));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0) {
                    c.V0 = 33119;
                } else {
                    c.V0 = 33119;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
        }
        c.V1 = mem.ReadU16(c.S0 + 44);
        // Step 8 and above skip the table and return. Steps 0 to 7 read a target from the 8-entry
        // table, and the comparisons route each known target to its block. Any other target goes
        // through the dispatcher.
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 780);
            var s = c.V0;
            if (s <= 2149218060) {
                if (s <= 2149217600) {
                    if (s == 2149217284) goto L0;
                    if (s == 2149217432) goto L1;
                    if (s == 2149217600) goto L2;
                } else {
                    if (s == 2149217908) goto L4;
                    if (s == 2149218004) goto L5;
                    if (s == 2149218060) goto L6;
                }
            } else if (s <= 2149219864) {
                if (s == 2149218228) goto L8;
                if (s == 2149219776) goto L15;
                if (s == 2149219864) goto L16;
            } else if (s <= 2149220644) {
                if (s == 2149220416) goto L20;
                if (s == 2149220644) goto L22;
            } else {
                if (s == 2149220752) goto L25;
                if (s == 2149220864) goto L26;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1364;
            c.RA = 2149217300;
            InitializeEntity_rtop(c, m);

            c.V0 = 2148073472;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            mem.WriteU8(c.S0 + 24, (byte)(0));
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            // Parameters of 24 and above are reset to 0 in both S1 and +48.
            c.V0 = (uint)(c.S1 < 24 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.S1 - 14;
            } else {
                c.V0 = c.S1 - 14;
                mem.WriteU16(c.S0 + 48, (ushort)(0));
                c.S1 = 0;
                c.V0 = c.S1 - 14;
            }
            // Unsigned S1-14 below 9 holds only for parameters 14 to 22. If such a parameter
            // equals the u16 table entry chosen by the global word at +31740, it is replaced by 1
            // in both S1 and +48.
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S1 & 65535;
            } else {
                c.A0 = c.S1 & 65535;
                c.V0 = 2148073472;
                c.V0 = mem.ReadU32(c.V0 + 31740);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 4244);
                if (c.S1 != c.V0) {
                    c.S1 = 1;
                } else {
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                    c.A0 = c.S1 & 65535;
                }
            }
            // Only parameters 0 and 2 set byte +70 to 4.
            if (c.A0 == 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                if (c.A0 != c.V0) {
                    goto L14;
                }
            }
            c.V0 = 4;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0));
            goto L14;
            L1:
            c.A2 = c.SP + 16;
            c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
            c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 2149217464;
            Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149217464)
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 2149217492;
                DestroyEntity_rtop(c, m);

            } else {
                c.V0 = mem.ReadU16(c.S0 + 44);
                // A nonzero s16 at +148 sets flag n-1 in the byte array, in byte (n-1)>>3 and bit
                // (n-1)&7. For n = 10 that is byte 1, bit 1. Shifting left 16 and then arithmetic
                // right 19 sign-extends the low half before dividing by 8.
                c.V1 = (uint)((short)mem.ReadU16(c.S0 + 148));
                c.V0 = c.V0 + 1;
                c.A2 = c.V1;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.A0 = c.A2 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)(c.A1) >> 19);
                    c.A0 = c.A0 & 7;
                    c.V0 = 1;
                    c.At = 2147745792;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 16484, (byte)(c.V1));
                }
            }
            // Only parameter 0 gets +132 = 0xFFFF0000 (-65536 signed) and +136 = 2048. This also
            // runs after DestroyEntity above.
            if (c.S1 != 0) {
                c.V0 = 4294901760;
                goto L14;
            }
            c.V0 = 4294901760;
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 2048;
            mem.WriteU16(c.S0 + 136, (ushort)c.V0);
            goto L14;
            L2:
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)(c.V0) >= 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
                c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 2149217648;
                Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149217648)
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0) {
                    mem.WriteU32(c.S0 + 12, 0);
                }
            }
            c.RA = 2149217680;
            MoveEntity_rtop(c, m);

            // After moving, the probe runs at y+7. On a hit, +6 is corrected by the u16 at SP+40,
            // which is offset 24 into the result buffer, and the step advances. Nonzero parameters
            // also need a positive +12, clear +8/+12, and set the timer to 240.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
            c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 2149217716;
            Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149217716)
            if (c.S1 != 0) {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)(c.V0) <= 0) {
                        c.V0 = 240;
                    } else {
                        c.V0 = 240;
                        mem.WriteU32(c.S0 + 8, 0);
                        mem.WriteU32(c.S0 + 12, 0);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto L3;
                    }
                }
                c.RA = 2149217812;
                FallEntity_rtop(c, m);

                L3:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 4440;
                c.A1 = 2;
                c.RA = 2149217828;
                CheckFieldCollision_rtop(c, m);

                goto L14;
            }
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) {
                // Parameter 0 lands with timer 96 and no velocity checks. While airborne it uses
                // PrizeDropFall instead of FallEntity and the field collision check.
                c.V0 = 96;
            } else {
                c.V0 = 96;
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L14;
            }
            c.RA = 2149217900;
            PrizeDropFall_rtop(c, m);

            goto L14;
            L4:
            c.S1 = c.S1 & 65535;
            c.A0 = c.S1;
            c.RA = 2149217920;
            PrizeDropFall2_rtop(c, m);

            // Bit 15 of +48 freezes the timer, so the entity stays in step 3 while that bit is
            // set.
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0) {
                goto L14;
            }
            // At 0 the timer is reloaded with 80 for nonzero parameters or 64 for parameter 0. A
            // timer already at 0 wraps to 255 and runs 255 more frames.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                goto L14;
            }
            if (c.S1 != 0) {
                c.V0 = 80;
            } else {
                c.V0 = 80;
                c.V0 = 64;
            }
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L14;
            L5:
            c.A0 = c.S1;
            c.RA = 2149218012;
            PrizeDropFall2_rtop(c, m);

            // Adding 255 to the byte is a decrement mod 256, and a result of 0 destroys the
            // entity. Otherwise +86 is cleared when bit 1 of the new count is set. Counts 79 and
            // 78 clear it, while 77 and 76 do not.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 2;
                goto L7;
            }
            c.V0 = c.V1 & 2;
            if (c.V0 == 0) {
                goto L14;
            }
            mem.WriteU16(c.S0 + 86, (ushort)(0));
            goto L14;
            L6:
            c.A0 = c.S1 & 65535;
            c.V0 = (uint)(c.A0 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                c.RA = 2149218084;
                CollectHeart_rtop(c, m);

                goto L14;
            }
            if (c.V0 == 0) {
                c.V0 = 12;
            } else {
                c.V0 = 12;
                c.RA = 2149218108;
                CollectGold_rtop(c, m);

                goto L14;
            }
            if (c.A0 != c.V0) {
                c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                c.RA = 2149218132;
                CollectHeartVessel_rtop(c, m);

                goto L14;
            }
            if (c.V0 == 0) {
                c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                c.RA = 2149218156;
                CollectDummy_rtop(c, m);

                goto L14;
            }
            if (c.V0 == 0) {
                c.V0 = 23;
            } else {
                c.V0 = 23;
                c.RA = 2149218180;
                CollectSubweapon_rtop(c, m);

                goto L14;
            }
            if (c.A0 == c.V0) {
                c.RA = 2149218204;
                CollectLifeVessel_rtop(c, m);

                goto L14;
            }
            L7:
            c.A0 = c.S0;
            c.RA = 2149218220;
            DestroyEntity_rtop(c, m);

            goto L14;
            L8:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)(c.V1) < ((int)(2)) ? 1 : 0));
            } else {
                c.V0 = (uint)(((int)(c.V1) < ((int)(2)) ? 1 : 0));
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = c.S1 - 14;
                        goto L9;
                    }
                    c.V0 = c.S1 - 14;
                    goto L14;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L14;
                }
                goto L12;
                L9:
                c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 86, (ushort)(0));
                } else {
                    mem.WriteU16(c.S0 + 86, (ushort)(0));
                    c.V0 = 2148073472;
                    c.V0 = mem.ReadU32(c.V0 + 31740);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 4244);
                    if (c.S1 != c.V0) {
                        c.A0 = 4;
                        goto L10;
                    }
                    c.A0 = 4;
                    c.S1 = 1;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.S1));
                }
                c.A0 = 4;
                L10:
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149218372;
                Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149218372)
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 4294967295;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                // Record address is index*52 plus base. (a*2+a)*4 = 12a, plus a gives 13a, and
                // times 4 gives 52a. Index 3 is 156 bytes in.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // +100 holds the record index and bit 23 of +52 is set with it. Both change
                // together again at the end of substep 2.
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 26;
                // The four groups of three bytes at +4, +16, +28 and +40 start at 128, and substep
                // 2 lowers them by 8 per frame.
                mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                c.V0 = 368;
                mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                c.V0 = 32;
                mem.WriteU8(c.A1 + 49, (byte)(c.V0));
                mem.WriteU8(c.A1 + 37, (byte)(c.V0));
                mem.WriteU8(c.A1 + 48, (byte)(c.V0));
                mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                c.V0 = 128;
                mem.WriteU8(c.A1 + 42, (byte)(c.V0));
                mem.WriteU8(c.A1 + 30, (byte)(c.V0));
                mem.WriteU8(c.A1 + 18, (byte)(c.V0));
                mem.WriteU8(c.A1 + 6, (byte)(c.V0));
                mem.WriteU8(c.A1 + 41, (byte)(c.V0));
                mem.WriteU8(c.A1 + 29, (byte)(c.V0));
                mem.WriteU8(c.A1 + 17, (byte)(c.V0));
                mem.WriteU8(c.A1 + 5, (byte)(c.V0));
                mem.WriteU8(c.A1 + 40, (byte)(c.V0));
                mem.WriteU8(c.A1 + 28, (byte)(c.V0));
                mem.WriteU8(c.A1 + 16, (byte)(c.V0));
                mem.WriteU8(c.A1 + 4, (byte)(c.V0));
                c.V0 = 8;
                mem.WriteU8(c.A1 + 25, (byte)(0));
                mem.WriteU8(c.A1 + 13, (byte)(0));
                mem.WriteU8(c.A1 + 36, (byte)(0));
                mem.WriteU8(c.A1 + 12, (byte)(0));
                mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                goto L14;
            }
            c.RA = 2149218596;
            MoveEntity_rtop(c, m);

            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
            c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 2149218632;
            Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149218632)
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)(c.V0) > 0) {
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    mem.WriteU32(c.S0 + 8, 0);
                    mem.WriteU32(c.S0 + 12, 0);
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                    goto L11;
                }
            }
            c.RA = 2149218716;
            FallEntity_rtop(c, m);

            L11:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4440;
            c.A1 = 2;
            c.RA = 2149218732;
            CheckFieldCollision_rtop(c, m);

            // While s16 +138 is nonzero it only counts down. At 0 the record gets corners one unit
            // around (x,y): x-1 at +8/+32, x+1 at +20/+44, y-1 at +10/+22, y+1 at +34/+46.
            c.V0 = (uint)((short)mem.ReadU16(c.S0 + 138));
            mem.WriteU16(c.S0 + 86, (ushort)(0));
            if (c.V0 == 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                goto L14;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 2148007936;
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
            goto L14;
            L12:
            c.A0 = c.S1;
            c.RA = 2149218888;
            PrizeDropFall2_rtop(c, m);

            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            // +138 counts up to 32. Up to 16 the half-size equals the count and the bytes are
            // unchanged. From 17 the half-size is 32 minus the count and each byte group drops by
            // 8. Count 20 gives half-size 12, and after 16 fading frames 128 reaches 0.
            c.A0 = c.A0 + 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)(((int)(c.V0) < ((int)(17)) ? 1 : 0));
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, (ushort)(0));
                goto L13;
            }
            c.V1 = 32;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 = c.V0 - 8;
            c.V1 = c.V1 - 8;
            c.A0 = c.A0 - 8;
            mem.WriteU8(c.A1 + 40, (byte)(c.V0));
            mem.WriteU8(c.A1 + 28, (byte)(c.V0));
            mem.WriteU8(c.A1 + 16, (byte)(c.V0));
            mem.WriteU8(c.A1 + 4, (byte)(c.V0));
            mem.WriteU8(c.A1 + 41, (byte)(c.V1));
            mem.WriteU8(c.A1 + 29, (byte)(c.V1));
            mem.WriteU8(c.A1 + 17, (byte)(c.V1));
            mem.WriteU8(c.A1 + 5, (byte)(c.V1));
            mem.WriteU8(c.A1 + 42, (byte)(c.A0));
            mem.WriteU8(c.A1 + 30, (byte)(c.A0));
            mem.WriteU8(c.A1 + 18, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6, (byte)(c.A0));
            L13:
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
            // At count 32 the half-size is 0. The record index goes to the routine at -14412, the
            // timer becomes 208, the step returns to 3 with substep 0, and bit 23 of +52 is
            // cleared by mask 0xFF7FFFFF.
            c.V1 = (uint)((short)mem.ReadU16(c.S0 + 138));
            c.V0 = 32;
            if (c.V1 == c.V0) {
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 2149219168;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152;
                c.A0 = c.A0 | 65535;
                c.V1 = mem.ReadU32(c.S0 + 52);
                c.V0 = 208;
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = 3;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46, (ushort)(0));
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52, c.V1);
            }
        }
        L14:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP += 88;
        return;
        L15:
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        if (c.V0 == 0) {
            c.A0 = 0;
        } else {
            c.A0 = 0;
            c.V0 = 2149187584;
            c.V0 = c.V0 + 29484;
            mem.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S0 + 48, (ushort)(0));
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 2149219824;
            SetStep_rtop(c, m);

            c.A0 = c.S0;
            c.RA = 2149219832;
            EntityPrizeDrop_rtop(c, m);

            goto L30;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1364;
        c.RA = 2149219856;
        InitializeEntity_rtop(c, m);

        mem.WriteU16(c.S0 + 124, (ushort)(0));
        goto L29;
        L16:
        c.A2 = c.SP + 16;
        c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
        c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        c.RA = 2149219896;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) {
            c.S1 = 0;
            goto L28;
        }
        // The scan finds the first zero u16 among 32 slots. If none is found (S4 = 32) or the
        // allocator returns -1, the entity is destroyed.
        c.S1 = 0;
        c.S5 = 2149253120;
        c.S5 = c.S5 + 4316;
        c.V0 = c.S1 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)(c.V0) >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S1 + 1;
                goto L17;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)(((int)(c.V0) < ((int)(32)) ? 1 : 0));
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
        L17:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)(((int)(c.S4) < ((int)(32)) ? 1 : 0));
        if (c.V0 != 0) {
            c.V0 = (uint)((short)mem.ReadU16(c.S0 + 148));
            if (c.V0 == 0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)(c.A1) >> 19);
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 2147745792;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16484);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16484, (byte)(c.V1));
            }
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149220088;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)(c.V0) >> 16);
            c.V0 = 4294967295;
            if (c.S3 != c.V0) {
                c.V1 = 8388608;
                goto L18;
            }
            c.V1 = 8388608;
        }
        c.A0 = c.S0;
        c.RA = 2149220116;
        DestroyEntity_rtop(c, m);

        goto L30;
        L18:
        c.V0 = mem.ReadU32(c.S0 + 52);
        mem.WriteU32(c.S0 + 100, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        // The chosen slot entry is set to 480 and the slot is kept at +140.
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // S2 below 169 indexes the 52-byte table at -14288 for the u16s at +44/+46. Otherwise
        // S2-169 indexes the 32-byte table at -14284 for +24/+26, so S2 = 170 is offset 32.
        c.V1 = c.S2 & 65535;
        c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
        if (c.V0 == 0) {
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
        } else {
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto L19;
        }
        c.S2 = c.S2 - 169;
        c.V0 = c.S2 & 65535;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24);
        c.A1 = mem.ReadU16(c.V0 + 26);
        L19:
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14292);
        c.A2 = c.S4;
        c.RA = 2149220272;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        // The slot picks a 16-unit cell in an 8-by-4 grid: column (slot&7)*16, row
        // ((slot>>3)&3)*16. Slot 9 gives 17..31 and 145..159 for the byte pairs at +12/+13,
        // +24/+25, +36/+37 and +48/+49. This 32-cell grid matches the 32-slot scan. +14 becomes
        // slot+464.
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
        mem.WriteU16(c.A3 + 26, (ushort)c.V0);
        c.V0 = c.S1 + 464;
        mem.WriteU8(c.A3 + 49, (byte)(c.V1));
        mem.WriteU8(c.A3 + 37, (byte)(c.V1));
        c.V1 = 128;
        mem.WriteU16(c.A3 + 14, (ushort)c.V0);
        c.V0 = 6;
        mem.WriteU8(c.A3 + 36, (byte)(c.A1));
        mem.WriteU8(c.A3 + 12, (byte)(c.A1));
        mem.WriteU8(c.A3 + 48, (byte)(c.A0));
        mem.WriteU8(c.A3 + 24, (byte)(c.A0));
        mem.WriteU8(c.A3 + 25, (byte)(c.A2));
        mem.WriteU8(c.A3 + 13, (byte)(c.A2));
        mem.WriteU16(c.A3 + 38, (ushort)c.V1);
        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
        // +124 starts at 128 and the step advances.
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU16(c.S0 + 124, (ushort)c.V1);
        goto L23;
        L20:
        c.V0 = mem.ReadU32(c.S0 + 12);
        if ((int)(c.V0) >= 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
            c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            c.RA = 2149220464;
            Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149220464)
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 12, 0);
            }
        }
        c.RA = 2149220496;
        MoveEntity_rtop(c, m);

        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)((short)mem.ReadU16(c.S0 + 2));
        c.A1 = (uint)((short)mem.ReadU16(c.S0 + 6));
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 2149220532;
        Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149220532)
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)(c.V0) <= 0) {
                c.V0 = 240;
            } else {
                c.V0 = 240;
                mem.WriteU32(c.S0 + 8, 0);
                mem.WriteU32(c.S0 + 12, 0);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L21;
            }
        }
        c.RA = 2149220620;
        FallEntity_rtop(c, m);

        L21:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 4440;
        c.A1 = 2;
        c.RA = 2149220636;
        CheckFieldCollision_rtop(c, m);

        goto L29;
        L22:
        c.A0 = 1;
        c.RA = 2149220652;
        PrizeDropFall2_rtop(c, m);

        // With bit 15 set the timer holds and the slot entry is rewritten to 16 every frame.
        // Otherwise, when the timer ends it is reloaded with 80.
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0) {
            c.V1 = 16;
            goto L24;
        }
        c.V1 = 16;
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
        c.V0 = c.V0 & 255;
        if (c.V0 != 0) {
            c.V1 = 80;
            goto L29;
        }
        c.V1 = 80;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU8(c.S0 + 128, (byte)(c.V1));
        L23:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L29;
        L24:
        c.V0 = (uint)((short)mem.ReadU16(c.S0 + 140));
        c.V0 = c.V0 << 1;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 4316, (ushort)c.V1);
        goto L29;
        L25:
        c.A0 = 1;
        c.RA = 2149220760;
        PrizeDropFall2_rtop(c, m);

        // This decrements mod 256, and a result of 0 destroys the entity. Otherwise record +50
        // alternates between 8 and 2 on bit 1 of the count, two frames each.
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
        c.V0 = c.V0 & 255;
        if (c.V0 == 0) {
            goto L28;
        }
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2;
        if (c.V0 == 0) {
            c.V0 = 8;
        } else {
            c.V0 = 8;
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L29;
        }
        c.V0 = 2;
        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
        goto L29;
        L26:
        c.S1 = 2148073472;
        c.S1 = c.S1 + 29712;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0) {
            c.A0 = 2148073472;
            c.A0 = mem.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.RA = 2149220916;
            Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149220916)
            mem.WriteU32(c.S1, 0);
        }
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1660;
        c.RA = 2149220940;
        Dispatcher.Call(c, m, c.V0); // jalr $v0 (2149220940)
        // S2 selects the table as above, with A1 = 0 for the 52-byte table and 2 for the 32-byte
        // one. The first word of the entry goes to BottomCornerText, and then the entity is
        // destroyed.
        c.A0 = c.S2 & 65535;
        c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto L27;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 65535;
        c.A1 = 2;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.A0 << 5;
        L27:
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14260);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 2149221036;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 2149221048;
        BottomCornerText_rtop(c, m);

        L28:
        c.A0 = c.S0;
        c.RA = 2149221056;
        DestroyEntity_rtop(c, m);

        L29:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 2149221120;
            Dispatcher.Call(c, m, 2149219484);
        }
        L30:
        c.RA = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP += 96;
        return;
    }
#endif
}
