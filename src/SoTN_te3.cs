using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te3 {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80181AF8(CpuContext c, IMemory m) {
        // The call goes to whatever address T0 holds, so callers must set T0 first.
        Dispatcher.Call(c, m, c.T0);
}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B3110(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, 0);
}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B327C(CpuContext c, IMemory m) {
        Dispatcher.Call(c, m, 0);
}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityBackgroundBlock(CpuContext c, IMemory m) {
PSMemory memory = (PSMemory)m;
            // The 32-byte frame holds S0, S1 and RA, which the calls below overwrite. They are
            // restored just before returning.
            c.SP -= 32;
            memory.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 24), c.RA);
            memory.WriteU32((c.SP + 20), c.S1);
            c.V0 = memory.ReadU16((c.S0 + 44));
            c.S1 = memory.ReadU16((c.S0 + 48));
            // Field 44 is zero only before the first update, so setup runs once and later frames
            // only animate.
            if (c.V0 != 0) {
                // Both branches leave the parameter times 4 in V0. This lets the shared tail pick
                // the animation from the table at 2988 on every frame.
                c.V0 = (c.S1 << 2);
            } else {
                c.V0 = (c.S1 << 2);
                c.A0 = 0x80180000;
                c.A0 = (c.A0 + 2216);
                c.RA = 0x801B94D8;
                TE3_InitializeEntity(c, m);
                c.A0 = (c.S1 & 0xFFFF);
                // Both the halfword and the byte tables here use a stride of 2. The 32-bit table
                // at 2900 and the halfword table at 2944 use a stride of 4.
                c.V1 = (c.A0 << 1);
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU16((c.At + 2792));
                memory.WriteU16((c.S0 + 84), (ushort)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU16((c.At + 2800));
                memory.WriteU16((c.S0 + 36), (ushort)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU16((c.At + 2812));
                memory.WriteU16((c.S0 + 90), (ushort)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU16((c.At + 2836));
                memory.WriteU16((c.S0 + 22), (ushort)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU8((c.At + 2860));
                memory.WriteU8((c.S0 + 25), (byte)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU8((c.At + 2884));
                c.A0 = (c.A0 << 2);
                memory.WriteU8((c.S0 + 24), (byte)(c.V0));
                c.At = 0x80180000;
                c.At += c.A0;
                c.V0 = memory.ReadU32((c.At + 2900));
                // A zero entry leaves field 52 as initialization set it.
                if (c.V0 != 0) {
                    memory.WriteU32((c.S0 + 52), c.V0);
                }
                c.At = 0x80180000;
                c.At += c.A0;
                c.V0 = memory.ReadU16((c.At + 2944));
                memory.WriteU16((c.S0 + 20), (ushort)(c.V0));
                c.V0 = (c.S1 << 2);
            }
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = memory.ReadU32((c.At + 2988));
            c.A1 = c.S0;
            c.RA = 0x801B95A0;
            TE3_AnimateEntity(c, m);
            c.RA = memory.ReadU32((c.SP + 24));
            c.S1 = memory.ReadU32((c.SP + 20));
            c.S0 = memory.ReadU32((c.SP + 16));
            c.SP += 32;
}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_PlayerIsWithinHitbox(CpuContext c, IMemory m) {
PSMemory memory = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU16((c.V0 + 11914));
            c.V1 = memory.ReadU16((c.A0 + 2));
            c.V0 -= c.V1;
            // Differences wrap to signed 16 bits before the absolute value, matching halfword
            // coordinates. The player is inside only when both distances are at most the entity's
            // bytes at 70 and 71. A distance of 21 against a limit of 20 returns 0.
            c.V0 = (c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = (c.V0 << 16);
            c.V1 = memory.ReadU8((c.A0 + 70));
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V1 != 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU16((c.V1 + 11918));
            c.V0 = memory.ReadU16((c.A0 + 6));
            c.V1 -= c.V0;
            c.V1 = (c.V1 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            c.V1 = (c.V1 << 16);
            c.V0 = memory.ReadU8((c.A0 + 71));
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            c.V0 ^= 1;
}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityLockCamera(CpuContext c, IMemory m) {
PSMemory memory = (PSMemory)m;
            c.SP -= 32;
            memory.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 24), c.S2);
            c.S2 = 0x80070000;
            c.S2 = (c.S2 + 11060);
            memory.WriteU32((c.SP + 28), c.RA);
            memory.WriteU32((c.SP + 20), c.S1);
            c.V0 = memory.ReadU16((c.S0 + 44));
            c.S1 = memory.ReadU16((c.S0 + 48));
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = (c.A0 + 2204);
                c.RA = 0x801B967C;
                TE3_InitializeEntity(c, m);
                c.V0 = 1;
                c.V1 = (c.S1 & 0xFFFF);
                memory.WriteU16((c.S0 + 60), (ushort)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = memory.ReadU8((c.At + 3000));
                // A zero orientation byte makes the zone 20 wide, with its height taken from the
                // table at 2992. Otherwise the height is 20 and the width comes from that table.
                if (c.V0 == 0) {
                    memory.WriteU16((c.S0 + 124), (ushort)(c.V0));
                    c.V0 = 20;
                    memory.WriteU8((c.S0 + 70), (byte)(c.V0));
                    c.At = 0x80180000;
                    c.At += c.V1;
                    c.V0 = memory.ReadU8((c.At + 2992));
                    memory.WriteU8((c.S0 + 71), (byte)(c.V0));
                } else {
                    memory.WriteU16((c.S0 + 124), (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At += c.V1;
                    c.V1 = memory.ReadU8((c.At + 2992));
                    c.V0 = 20;
                    memory.WriteU8((c.S0 + 71), (byte)(c.V0));
                    memory.WriteU8((c.S0 + 70), (byte)(c.V1));
                }
                // 2 is never a side code, so the first frame inside the zone always loads bounds.
                c.V0 = 2;
                memory.WriteU16((c.S0 + 136), (ushort)(c.V0));
            }
            c.A0 = c.S0;
            c.RA = 0x801B96E8;
            TE3_PlayerIsWithinHitbox(c, m);
            if (c.V0 == 0) {
                c.V0 = 2;
                memory.WriteU16((c.S0 + 136), (ushort)(c.V0));
            } else {
                c.V0 = 2;
                c.RA = 0x801B96F8;
                TE3_GetSideToPlayer(c, m);
                c.V1 = memory.ReadU16((c.S0 + 124));
                // Side bit 2 is used when field 124 is set, and side bit 1 otherwise. Either one
                // is scaled to a code of 0 or 4.
                if (c.V1 != 0) {
                    c.V0 = (c.V0 & 2);
                    c.A0 = (c.V0 << 1);
                } else {
                    c.V0 = (c.V0 & 1);
                    c.A0 = (c.V0 << 2);
                }
                c.V1 = memory.ReadU16((c.S0 + 136));
                c.V0 = (c.A0 & 0xFFFF);
                // Field 136 only holds 0, 2 or 4, and the side code is always 0 or 4. Resetting it
                // to 2 outside the zone makes the next entry reload the bounds, even from the same
                // side.
                if (c.V0 == c.V1) {
                    c.V0 = (c.S1 << 3);
                } else {
                    // Each parameter owns 8 halfwords starting at 3008, four per side code.
                    // Parameter 1 with side code 4 starts at halfword 12, byte offset 24.
                    c.V0 = (c.S1 << 3);
                    c.S1 = (c.A0 + c.V0);
                    c.V0 = (c.S1 & 0xFFFF);
                    c.V0 = (c.V0 << 1);
                    c.V1 = 0x80180000;
                    c.V1 = (c.V1 + 3008);
                    c.V1 = (c.V0 + c.V1);
                    c.V0 = 16;
                    memory.WriteU16((c.S0 + 136), (ushort)(c.A0));
                    memory.WriteU16((c.S0 + 126), (ushort)(0));
                    memory.WriteU16((c.S0 + 138), (ushort)(c.V0));
                    c.S1 = memory.ReadU16((c.S2 + 10));
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    c.A0 = (c.S1 & 0xFFFF);
                    // A bound that already matches its table value is written directly. When it
                    // differs, field 124 decides which pair animates. If 124 is nonzero, flags 1
                    // and 4 animate, starting from the value at S2+10 and that value plus 256. If
                    // 124 is zero, flags 2 and 8 animate, starting from the value at S2+14 minus 4
                    // and that plus 256. The other pair snaps to the table.
                    if (c.A0 != c.V0) {
                        c.V0 = memory.ReadU16((c.S0 + 124));
                        if (c.V0 == 0) {
                            c.V0 = 1;
                            c.V0 = memory.ReadU16((c.V1 + 0));
                            memory.WriteU32((c.S2 + 60), c.V0);
                        } else {
                            c.V0 = 1;
                            memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                            memory.WriteU32((c.S2 + 60), c.A0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 60), c.V0);
                    }
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    // Targets are kept in fields 128..134, so the stepping and the final snap
                    // never reread the table.
                    memory.WriteU16((c.S0 + 128), (ushort)(c.V0));
                    c.V0 = memory.ReadU16((c.S2 + 14));
                    c.V1 += 2;
                    c.A0 = (c.V0 - 4);
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    c.A1 = (c.A0 & 0xFFFF);
                    if (c.A1 != c.V0) {
                        c.V0 = memory.ReadU16((c.S0 + 124));
                        if (c.V0 == 0) {
                            c.V0 = memory.ReadU16((c.S0 + 126));
                            c.V0 |= 2;
                            memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                            memory.WriteU32((c.S2 + 64), c.A1);
                        } else {
                            c.V0 = memory.ReadU16((c.V1 + 0));
                            memory.WriteU32((c.S2 + 64), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 64), c.V0);
                    }
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    c.V1 += 2;
                    c.S1 += 256;
                    memory.WriteU16((c.S0 + 130), (ushort)(c.V0));
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    c.A1 = (c.S1 & 0xFFFF);
                    if (c.A1 != c.V0) {
                        c.V0 = memory.ReadU16((c.S0 + 124));
                        if (c.V0 != 0) {
                            c.V0 = memory.ReadU16((c.S0 + 126));
                            c.V0 |= 4;
                            memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                            memory.WriteU32((c.S2 + 68), c.A1);
                        } else {
                            c.V0 = memory.ReadU16((c.V1 + 0));
                            memory.WriteU32((c.S2 + 68), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 68), c.V0);
                    }
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    c.V1 += 2;
                    c.A0 += 256;
                    memory.WriteU16((c.S0 + 132), (ushort)(c.V0));
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    c.A0 = (c.A0 & 0xFFFF);
                    if (c.A0 != c.V0) {
                        c.V0 = memory.ReadU16((c.S0 + 124));
                        if (c.V0 == 0) {
                            c.V0 = memory.ReadU16((c.S0 + 126));
                            c.V0 |= 8;
                            memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                            memory.WriteU32((c.S2 + 72), c.A0);
                        } else {
                            c.V0 = memory.ReadU16((c.V1 + 0));
                            memory.WriteU32((c.S2 + 72), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 72), c.V0);
                    }
                    c.V0 = memory.ReadU16((c.V1 + 0));
                    memory.WriteU16((c.S0 + 134), (ushort)(c.V0));
                }
            }
            c.V1 = memory.ReadU16((c.S0 + 48));
            c.V0 = 4;
            // With parameter 4 the countdown is forced to 1 every frame, so a pending move
            // finishes on the next decrement without any stepping.
            if (c.V1 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                memory.WriteU16((c.S0 + 138), (ushort)(c.V0));
            }
            c.V0 = memory.ReadU16((c.S0 + 126));
            if (c.V0 != 0) {
                // Field 138 starts at 16 and is decremented before the test. A bound therefore
                // steps at most 15 times (30 units). On the 16th frame all four bounds snap to
                // their stored targets and every flag is cleared.
                c.V0 = memory.ReadU16((c.S0 + 138));
                c.V0 = c.V0 - 1;
                memory.WriteU16((c.S0 + 138), (ushort)(c.V0));
                c.V0 = (c.V0 & 0xFFFF);
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)memory.ReadU16((c.S0 + 128));
                    memory.WriteU32((c.S2 + 60), c.V0);
                    c.V0 = (uint)(short)memory.ReadU16((c.S0 + 130));
                    memory.WriteU32((c.S2 + 64), c.V0);
                    c.V0 = (uint)(short)memory.ReadU16((c.S0 + 132));
                    memory.WriteU32((c.S2 + 68), c.V0);
                    c.V0 = (uint)(short)memory.ReadU16((c.S0 + 134));
                    memory.WriteU32((c.S2 + 72), c.V0);
                    memory.WriteU16((c.S0 + 126), (ushort)(0));
                } else {
                    c.A1 = (uint)(short)memory.ReadU16((c.S0 + 128));
                    c.A0 = memory.ReadU32((c.S2 + 60));
                    c.V0 = (c.A1 - c.A0);
                    // Adding the sign bit before the arithmetic shift halves the 16-bit gap,
                    // rounding toward zero. A gap of 5 gives 2, and a gap of -1 gives 0.
                    c.V1 = c.V0 >> 31;
                    c.V0 += c.V1;
                    c.V0 = (c.V0 << 15);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // A nonzero half-gap means the bound is at least 2 away, so it steps 2 toward
                    // the target. A gap of 0 or ±1 snaps to the target and clears this bound's
                    // flag. Moving from 100 toward 105 gives 102, 104, then 105.
                    if (c.V0 != 0) {
                        if ((int)c.V0 <= 0) {
                            c.V0 = (c.A0 + 2);
                            c.V0 = (c.A0 - 2);
                            memory.WriteU32((c.S2 + 60), c.V0);
                        } else {
                            c.V0 = (c.A0 + 2);
                            memory.WriteU32((c.S2 + 60), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 60), c.A1);
                        c.V0 = memory.ReadU16((c.S0 + 126));
                        c.V0 &= 65534;
                        memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                    }
                    c.A1 = (uint)(short)memory.ReadU16((c.S0 + 130));
                    c.A0 = memory.ReadU32((c.S2 + 64));
                    c.V0 = (c.A1 - c.A0);
                    c.V1 = c.V0 >> 31;
                    c.V0 += c.V1;
                    c.V0 = (c.V0 << 15);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0) {
                        if ((int)c.V0 <= 0) {
                            c.V0 = (c.A0 + 2);
                            c.V0 = (c.A0 - 2);
                            memory.WriteU32((c.S2 + 64), c.V0);
                        } else {
                            c.V0 = (c.A0 + 2);
                            memory.WriteU32((c.S2 + 64), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 64), c.A1);
                        c.V0 = memory.ReadU16((c.S0 + 126));
                        c.V0 &= 65533;
                        memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                    }
                    c.A1 = (uint)(short)memory.ReadU16((c.S0 + 132));
                    c.A0 = memory.ReadU32((c.S2 + 68));
                    c.V0 = (c.A1 - c.A0);
                    c.V1 = c.V0 >> 31;
                    c.V0 += c.V1;
                    c.V0 = (c.V0 << 15);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0) {
                        if ((int)c.V0 <= 0) {
                            c.V0 = (c.A0 + 2);
                            c.V0 = (c.A0 - 2);
                            memory.WriteU32((c.S2 + 68), c.V0);
                        } else {
                            c.V0 = (c.A0 + 2);
                            memory.WriteU32((c.S2 + 68), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 68), c.A1);
                        c.V0 = memory.ReadU16((c.S0 + 126));
                        c.V0 &= 65531;
                        memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                    }
                    c.A1 = (uint)(short)memory.ReadU16((c.S0 + 134));
                    c.A0 = memory.ReadU32((c.S2 + 72));
                    c.V0 = (c.A1 - c.A0);
                    c.V1 = c.V0 >> 31;
                    c.V0 += c.V1;
                    c.V0 = (c.V0 << 15);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0) {
                        if ((int)c.V0 <= 0) {
                            c.V0 = (c.A0 + 2);
                            c.V0 = (c.A0 - 2);
                            memory.WriteU32((c.S2 + 72), c.V0);
                        } else {
                            c.V0 = (c.A0 + 2);
                            memory.WriteU32((c.S2 + 72), c.V0);
                        }
                    } else {
                        memory.WriteU32((c.S2 + 72), c.A1);
                        c.V0 = memory.ReadU16((c.S0 + 126));
                        c.V0 &= 65527;
                        memory.WriteU16((c.S0 + 126), (ushort)(c.V0));
                    }
                }
            }
            c.RA = memory.ReadU32((c.SP + 28));
            c.S2 = memory.ReadU32((c.SP + 24));
            c.S1 = memory.ReadU32((c.SP + 20));
            c.S0 = memory.ReadU32((c.SP + 16));
            c.SP += 32;
}
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityBreakable(CpuContext c, IMemory m) {
PSMemory memory = (PSMemory)m;
            c.SP -= 32;
            memory.WriteU32((c.SP + 20), c.S1);
            c.S1 = c.A0;
            memory.WriteU32((c.SP + 28), c.RA);
            memory.WriteU32((c.SP + 24), c.S2);
            memory.WriteU32((c.SP + 16), c.S0);
            c.V0 = memory.ReadU16((c.S1 + 48));
            c.V1 = memory.ReadU16((c.S1 + 44));
            if (c.V1 == 0) {
                // The type is the top 4 bits of parameter field 48, so it indexes the per-type
                // tables with 0..15.
                c.S2 = (c.V0 >> 12);
                c.A0 = 0x80180000;
                c.A0 = (c.A0 + 2084);
                c.RA = 0x801B9B78;
                TE3_InitializeEntity(c, m);
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU16((c.V0 + 28344));
                c.V0 -= 20;
                memory.WriteU16((c.S1 + 36), (ushort)(c.V0));
                c.V0 = (c.S2 & 0xFFFF);
                c.At = 0x80180000;
                c.At += c.V0;
                c.V1 = memory.ReadU8((c.At + 3240));
                memory.WriteU8((c.S1 + 24), (byte)(c.V1));
                c.At = 0x80180000;
                c.At += c.V0;
                c.V1 = memory.ReadU8((c.At + 3208));
                c.V0 = (c.V0 << 1);
                memory.WriteU8((c.S1 + 71), (byte)(c.V1));
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = memory.ReadU16((c.At + 3224));
                memory.WriteU16((c.S1 + 84), (ushort)(c.V0));
            } else {
                c.S2 = (c.V0 >> 12);
                c.S0 = (c.S2 & 0xFFFF);
                c.V0 = (c.S0 << 2);
                c.At = 0x80180000;
                c.At += c.V0;
                c.A0 = memory.ReadU32((c.At + 3176));
                c.A1 = c.S1;
                c.RA = 0x801B9AE0;
                TE3_AnimateEntity(c, m);
                c.V0 = memory.ReadU16((c.S1 + 68));
                // Nothing happens until field 68 becomes nonzero. Type 1 then passes 0x61D instead
                // of 0x674 to the function pointer.
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.S0 != c.V0) {
                        c.A0 = 0x674;
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32((c.V0 - 14632));
                    } else {
                        c.A0 = 0x674;
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32((c.V0 - 14632));
                        c.A0 = 0x61D;
                    }
                    c.RA = 0x801B9B1C;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0x80080000;
                    c.A0 = (c.A0 - 11512);
                    c.A1 = (c.A0 + 6016);
                    c.RA = 0x801B9B2C;
                    Dispatcher.Call(c, m, 0x801BE768);
                    c.S0 = c.V0;
                    // A zero result skips spawning the extra entity, but the breakable is still
                    // replaced by its item drop below.
                    if (c.S0 == 0) {
                        c.A0 = 2;
                    } else {
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.RA = 0x801B9B40;
                        TE3_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = (c.S2 & 0xFFFF);
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.V0 = memory.ReadU8((c.At + 3216));
                        // The spawned entity's parameter comes from the byte table at 3216 for
                        // this type.
                        memory.WriteU16((c.S0 + 48), (ushort)(c.V0));
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801B9B60;
                    TE3_ReplaceBreakableWithItemDrop(c, m);
                }
            }
            c.RA = memory.ReadU32((c.SP + 28));
            c.S2 = memory.ReadU32((c.SP + 24));
            c.S1 = memory.ReadU32((c.SP + 20));
            c.S0 = memory.ReadU32((c.SP + 16));
            c.SP += 32;
}
#endif
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Random_te3(CpuContext c, IMemory m) {
PSMemory memory = (PSMemory)m;
            c.V1 = 0x80090000;
            c.V1 = memory.ReadU32((c.V1 + 29540));
            // The seed is multiplied by 0x01010101 (257 times 65537), plus 1, wrapping to 32 bits.
            // The top byte (0..255) is returned. Seed 1 becomes 0x01010102 and returns 1; seed 0
            // becomes 1 and returns 0.
            c.V0 = (c.V1 << 8);
            c.V0 += c.V1;
            c.V1 = (c.V0 << 16);
            c.V0 += c.V1;
            c.V0++;
            c.At = 0x80090000;
            memory.WriteU32((c.At + 29540), c.V0);
            c.V0 = (c.V0 >> 24);
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Update_te3(CpuContext c, IMemory m) {
        // When the hook returns false, the stage update is skipped for this frame.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_te3_Impl(c, m);
}
    }
}
