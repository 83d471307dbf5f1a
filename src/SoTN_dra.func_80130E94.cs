using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80130E94(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 12076u);
            c.SP = c.SP - 72u;
            memory.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 64u, c.RA);
            memory.WriteU32(c.SP + 60u, c.S7);
            memory.WriteU32(c.SP + 56u, c.S6);
            memory.WriteU32(c.SP + 52u, c.S5);
            memory.WriteU32(c.SP + 48u, c.S4);
            memory.WriteU32(c.SP + 44u, c.S3);
            memory.WriteU32(c.SP + 40u, c.S2);
            c.V0 = c.V0 & 4u;
            // When bit mask 4 of the word at 12076 is clear, the record is destroyed instead of
            // updated.
            if (c.V0 != 0u) {
                memory.WriteU32(c.SP + 36u, c.S1);
            } else {
                memory.WriteU32(c.SP + 36u, c.S1);
                c.RA = 2148732632u;
                DestroyEntity_dra(c, m);
                goto L_80131344;
            }
            // S1 (bias) and S2 (swing) default to 0, so handlers that set neither leave the target
            // on the base angle.
            c.S1 = 0u;
            c.V0 = memory.ReadU16(c.S0 + 44u);
            c.S5 = memory.ReadU16(c.S0 + 48u);
            // A zero at +44 marks a fresh record. Setup runs once because +44 is then bumped.
            // Setup also zeroes the shared phase, so any record starting restarts the swing for
            // every index.
            if (c.V0 != 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.V0 = 15u;
                memory.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = c.S5 << 1;
                c.At = 2148204544u;
                c.At = c.At + c.V0;
                // The value for +86 comes from a per-index halfword table (index * 2).
                c.V1 = memory.ReadU16(c.At + 2828u);
                c.A0 = memory.ReadU16(c.S0 + 44u);
                c.V0 = 126u;
                memory.WriteU16(c.S0 + 90u, (ushort)(c.V0));
                c.V0 = 67502080u;
                c.At = 2148794368u;
                memory.WriteU32(c.At - 31668u, 0u);
                memory.WriteU16(c.S0 + 86u, (ushort)(c.V1));
                c.A1 = 2147942400u;
                c.A1 = memory.ReadU16(c.A1 + 13294u);
                c.V1 = 2148794368u;
                c.V1 = memory.ReadU16(c.V1 - 31696u);
                c.A0 = c.A0 + 1u;
                memory.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 32u;
                memory.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                memory.WriteU16(c.S0 + 44u, (ushort)(c.A0));
                memory.WriteU16(c.S0 + 30u, (ushort)(c.V1));
                memory.WriteU16(c.S0 + 22u, (ushort)(c.A1));
            }
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 13292u;
            c.V0 = memory.ReadU16(c.V1);
            memory.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + 13308u);
            c.S6 = 2u;
            c.V0 = c.V0 - 3u;
            if (c.S5 != 0u) {
                memory.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            } else {
                memory.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.V1);
                // Index 0 anchors 3 whole units (196608) to one side of the X word at 16844, the
                // side chosen by the mirror flag, and 7 units (458752) off the Y word at 16848.
                c.S4 = 2147942400u;
                c.S4 = memory.ReadU32(c.S4 + 16844u);
                if (c.V0 != 0u) {
                    c.V0 = 196608u;
                } else {
                    c.V0 = 196608u;
                    c.V0 = 4294770688u;
                }
                c.S4 = c.S4 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 + 16848u);
                c.V0 = 458752u;
                c.S7 = c.V1 + c.V0;
                goto L_80131000;
            }
            // Indexes above 0 anchor on the X and Y words of the record 188 bytes earlier, so each
            // link follows the one before it.
            c.S4 = memory.ReadU32(c.S0 - 188u);
            c.S7 = memory.ReadU32(c.S0 - 184u);
            L_80131000:
            c.V1 = 2147942400u;
            // S6 is 1 when the short at 13358 is 33, 0 when it is 34, and 2 otherwise. At 0 the
            // record sits exactly on its anchor.
            c.V1 = (uint)(int)(short)memory.ReadU16(c.V1 + 13358u);
            c.V0 = 33u;
            if (c.V1 != c.V0) {
                c.V0 = 34u;
            } else {
                c.V0 = 34u;
                c.S6 = 1u;
            }
            if (c.V1 == c.V0) {
                c.S6 = 0u;
            }
            uint switchTemp;
            long product;
            // Only index 0 advances the shared phase (word at −31668) and writes the shared target
            // (word at −31664). Other indexes use whatever index 0 last wrote.
            if (c.S5 != 0u) {
                c.V0 = c.S5 << 1;
            } else {
                c.V0 = c.S5 << 1;
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU16(c.V0 + 13318u);
                c.S3 = 2148794368u;
                // The phase is read before the handlers advance it, so this frame's swing uses the
                // phase left by the last frame.
                c.S3 = memory.ReadU32(c.S3 - 31668u);
                // Actions 1 to 9 pick a handler from a 9-entry table. Action 0 wraps to a huge
                // unsigned value and, like anything above 9, skips the table, so S1 and S2 stay 0
                // and the target equals the base angle.
                c.V1 = c.V0 - 1u;
                c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2148401152u;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU32(c.At + 8152u);
                    switchTemp = c.V0;
                    if (switchTemp <= 2148733008u) {
                        if (switchTemp == 2148732956u) goto L_8013101C;
                        if (switchTemp == 2148733000u) goto L_80131048;
                        if (switchTemp == 2148733008u) goto L_80131050;
                    } else if (switchTemp <= 2148733216u) {
                        if (switchTemp == 2148733192u) goto L_80131108;
                        if (switchTemp == 2148733216u) goto L_80131120;
                    } else {
                        if (switchTemp == 2148733296u) goto L_80131170;
                        if (switchTemp == 2148733304u) goto L_80131178;
                    }
                    // A table entry matching none of the handlers is dispatched by address, and
                    // this routine returns at once.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    L_8013101C:
                    c.S2 = 256u;
                    c.V0 = 2148794368u;
                    c.V0 = memory.ReadU32(c.V0 - 31668u);
                    c.V1 = 2148204544u;
                    c.V1 = memory.ReadU32(c.V1 + 2324u);
                    c.V0 = c.V0 + 24u;
                    c.At = 2148794368u;
                    memory.WriteU32(c.At - 31668u, c.V0);
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        c.S1 = 128u;
                        goto L_8013118C;
                    }
                    c.S1 = 128u;
                    // Reached by fallthrough when the word at 2324 is 1, replacing the 128 bias
                    // with −128.
                    L_80131048:
                    c.S1 = 4294967168u;
                    goto L_8013118C;
                    L_80131050:
                    c.V1 = 2148204544u;
                    c.V1 = memory.ReadU32(c.V1 + 2324u);
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0u) {
                            if (c.V1 != 0u) goto L_8013118C;
                        } else {
                            c.V0 = 2u;
                            if (c.V1 == c.V0) {
                                c.V0 = 3u;
                                goto L_801310C0;
                            }
                            c.V0 = 3u;
                            if (c.V1 != c.V0) goto L_8013118C;
                            goto L_801310A0;
                        }
                        c.S1 = 4294966528u;
                        goto L_8013118C;
                    }
                    L_801310A0:
                    c.S2 = 64u;
                    c.V0 = 2148794368u;
                    c.V0 = memory.ReadU32(c.V0 - 31668u);
                    c.S1 = 4294966784u;
                    c.V0 = c.V0 + 256u;
                    goto L_80131184;
                    // Bias = min((|word at 13280| − 196608) >> 10, 256) − 256. A value of 327680
                    // gives 128 − 256 = −128. From 458752 up it stays 0, and at 0 it is −448.
                    L_801310C0:
                    c.V1 = 2147942400u;
                    c.V1 = memory.ReadU32(c.V1 + 13280u);
                    c.V0 = 4294770688u;
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    c.V1 = c.V1 + c.V0;
                    c.V0 = 2148794368u;
                    c.V0 = memory.ReadU32(c.V0 - 31668u);
                    c.V1 = (uint)((int)c.V1 >> 10);
                    c.V0 = c.V0 + 256u;
                    c.At = 2148794368u;
                    memory.WriteU32(c.At - 31668u, c.V0);
                    c.V0 = (uint)((int)c.V1 < 257 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S2 = 64u;
                    } else {
                        c.S2 = 64u;
                        c.V1 = 256u;
                    }
                    c.S1 = c.V1 - 256u;
                    goto L_8013118C;
                    L_80131108:
                    c.S2 = 64u;
                    c.V0 = 2148794368u;
                    c.V0 = memory.ReadU32(c.V0 - 31668u);
                    c.S1 = 128u;
                    c.V0 = c.V0 + 16u;
                    goto L_80131184;
                    L_80131120:
                    c.V0 = 2148204544u;
                    c.V0 = memory.ReadU32(c.V0 + 2324u);
                    if (c.V0 == 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = memory.ReadU32(c.V0 + 13284u);
                        if ((int)c.V0 >= 0) {
                            c.S1 = 4294966784u;
                            goto L_8013118C;
                        }
                        c.S1 = 4294966784u;
                        c.S1 = 1536u;
                        goto L_8013118C;
                    }
                    c.S2 = 32u;
                    c.V0 = 2147942400u;
                    c.V0 = memory.ReadU32(c.V0 + 13284u);
                    if ((int)c.V0 >= 0) {
                        c.S1 = 4294967040u;
                        goto L_8013118C;
                    }
                    c.S1 = 4294967040u;
                    c.S1 = 256u;
                    goto L_8013118C;
                    L_80131170:
                    c.S1 = 4294966784u;
                    goto L_8013118C;
                    L_80131178:
                    c.S2 = 256u;
                    c.V0 = 2148794368u;
                    c.V0 = memory.ReadU32(c.V0 - 31668u);
                    c.S1 = 128u;
                    c.V0 = c.V0 + 24u;
                    L_80131184:
                    c.At = 2148794368u;
                    memory.WriteU32(c.At - 31668u, c.V0);
                }
                // Target = base + S1 + ((rsin(phase) >> 8) * S2 >> 4). At a sine of 4096 this is
                // 16 * S2 >> 4 = S2, so S2 is the peak swing and S1 a fixed bias.
                L_8013118C:
                c.A0 = c.S3;
                c.RA = 2148733340u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 8);
                product = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = 2148794368u;
                c.V1 = memory.ReadU32(c.V1 - 31696u);
                c.V1 = c.S1 + c.V1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V1 + c.V0;
                c.At = 2148794368u;
                memory.WriteU32(c.At - 31664u, c.V1);
                c.V0 = c.S5 << 1;
            }
            c.V1 = 2148794368u;
            c.V1 = memory.ReadU32(c.V1 - 31664u);
            c.A0 = 2148794368u;
            c.A0 = memory.ReadU32(c.A0 - 31696u);
            c.At = 2148204544u;
            c.At = c.At + c.V0;
            // Per-index weight out of 256, from a signed halfword table.
            c.V0 = (uint)(int)(short)memory.ReadU16(c.At + 2848u);
            // Scales the shared target's offset from the base angle by this index's weight out of
            // 256. Adding 255 before the shift makes negatives round toward zero: an offset of
            // −301 at weight 128 gives −150, not −151.
            c.V1 = c.V1 - c.A0;
            product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 < 0) {
                c.V1 = c.V1 + 255u;
            }
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S0 + 30u);
            c.V1 = c.V1 + c.A0;
            c.A0 = c.V0;
            // Moves the angle at +30 by the step at +124 (32 from setup). A downward move only
            // lands when the gap is at least the step: 100 toward 90 drops to 68, then the next
            // check lifts it back to 100. An upward gap always gets the full step: 100 toward 120
            // ends at 132.
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = memory.ReadU16(c.S0 + 124u);
                c.V0 = c.A0 - c.V0;
                memory.WriteU16(c.S0 + 30u, (ushort)(c.V0));
            }
            c.V0 = (uint)(int)(short)memory.ReadU16(c.S0 + 30u);
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = memory.ReadU16(c.S0 + 124u);
                c.V0 = c.A0 + c.V0;
                memory.WriteU16(c.S0 + 30u, (ushort)(c.V0));
            }
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + 13292u);
            // With the mirror flag set the angle becomes 2048 minus it. At 4096 units per turn
            // this negates the cosine and keeps the sine, so only X flips.
            if (c.V0 != 0u) {
                c.V0 = 2048u;
            } else {
                c.V0 = 2048u;
                c.S3 = (uint)(int)(short)memory.ReadU16(c.S0 + 30u);
                goto L_8013127C;
            }
            c.V1 = (uint)(int)(short)memory.ReadU16(c.S0 + 30u);
            c.S3 = c.V0 - c.V1;
            L_8013127C:
            c.A0 = c.S3;
            c.RA = 2148733576u;
            SoTN_main.rcos(c, m);
            // The radius factor S6 is 2, 1 or 0. A cosine of 4096 times 2 is 8192, and shifted by
            // 4 it is 131072, which is 2 in the upper (whole) halfword of X.
            product = (long)(int)c.V0 * (long)(int)c.S6;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = c.S3;
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.S4 + c.V0;
            memory.WriteU32(c.S0, c.V0);
            c.RA = 2148733604u;
            SoTN_main.rsin(c, m);
            product = (long)(int)c.V0 * (long)(int)c.S6;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.S7 - c.V0;
            memory.WriteU32(c.S0 + 4u, c.V0);
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU16(c.V1 + 13294u);
            // +24 and bit 8 of +25 are cleared every frame and set again only while |word at
            // 13280| exceeds 196608, so they never carry over from an earlier frame.
            c.V0 = memory.ReadU8(c.S0 + 25u);
            memory.WriteU8(c.S0 + 24u, (byte)(0));
            c.A0 = c.V0 & 247u;
            memory.WriteU8(c.S0 + 25u, (byte)(c.A0));
            memory.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 13280u);
            c.V1 = 196608u;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.A0 | 8u;
            } else {
                c.V0 = c.A0 | 8u;
                memory.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = 112u;
                memory.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 + 13280u);
                if ((int)c.V0 < 0) {
                    c.V0 = 0u - c.V0;
                }
                // +108 = ~min((|v| − 196608) >> 12, 128), low byte. A value of 262144 gives ~16 =
                // 239, and the cap gives 127, so the byte runs from 255 down to 127.
                c.V0 = c.V0 - c.V1;
                c.V1 = (uint)((int)c.V0 >> 12);
                c.V0 = (uint)((int)c.V1 < 129 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = ~(0u | c.V1);
                } else {
                    c.V0 = ~(0u | c.V1);
                    c.V1 = 128u;
                    c.V0 = ~(0u | c.V1);
                }
                memory.WriteU8(c.S0 + 108u, (byte)(c.V0));
            }
            L_80131344:
            c.RA = memory.ReadU32(c.SP + 64u);
            c.S7 = memory.ReadU32(c.SP + 60u);
            c.S6 = memory.ReadU32(c.SP + 56u);
            c.S5 = memory.ReadU32(c.SP + 52u);
            c.S4 = memory.ReadU32(c.SP + 48u);
            c.S3 = memory.ReadU32(c.SP + 44u);
            c.S2 = memory.ReadU32(c.SP + 40u);
            c.S1 = memory.ReadU32(c.SP + 36u);
            c.S0 = memory.ReadU32(c.SP + 32u);
            c.SP = c.SP + 72u;
        }
        
#if false // Left out of the build (see README): needs func_8012C600, which nothing defines
        /// <summary>
        /// Updates one record at A0 pinned to the anchor words at 16844/16848 with fixed offsets.
        /// It then adjusts X and Y per action before calling func_8012C600.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8013136C(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 12076u);
            c.A1 = c.A0;
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u) {
                memory.WriteU32(c.SP + 16u, c.RA);
            } else {
                memory.WriteU32(c.SP + 16u, c.RA);
                c.RA = 2148733840u;
                DestroyEntity_dra(c, m);
                goto L_801315E8;
            }
            // A zero at +44 triggers one-time setup. +44 is then bumped so setup runs once.
            c.V0 = memory.ReadU16(c.A1 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 80u;
            } else {
                c.V0 = 80u;
                c.V0 = 15u;
                memory.WriteU16(c.A1 + 84u, (ushort)(c.V0));
                c.V0 = 126u;
                memory.WriteU16(c.A1 + 90u, (ushort)(c.V0));
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU16(c.A0 + 13294u);
                c.V1 = memory.ReadU16(c.A1 + 44u);
                c.V0 = 67502080u;
                memory.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 4u;
                memory.WriteU8(c.A1 + 25u, (byte)(c.V0));
                c.V0 = 4294967288u;
                memory.WriteU16(c.A1 + 32u, (ushort)(c.V0));
                c.V1 = c.V1 + 1u;
                memory.WriteU16(c.A1 + 22u, (ushort)(c.A0));
                memory.WriteU16(c.A1 + 44u, (ushort)(c.V1));
                c.V0 = 80u;
            }
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 13292u;
            // +86 is reset to 80 every frame; only the action handler below may raise it to 81 or
            // 82 for this frame.
            memory.WriteU16(c.A1 + 86u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.V1);
            memory.WriteU16(c.A1 + 20u, (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 16844u);
            memory.WriteU32(c.A1, c.V0);
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 + 16848u);
            memory.WriteU32(c.A1 + 4u, c.V0);
            c.V0 = memory.ReadU16(c.V1);
            // With the mirror flag clear, +36 is the value − 5 and X's whole part gains 8; with it
            // set, +5 and −8. Halfword edits on +2 and +6 change only the whole part and wrap at
            // 16 bits.
            if (c.V0 == 0u) {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU16(c.V0 + 13308u);
                c.V1 = memory.ReadU16(c.A1 + 2u);
                c.V0 = c.V0 - 5u;
                c.V1 = c.V1 + 8u;
            } else {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU16(c.V0 + 13308u);
                c.V1 = memory.ReadU16(c.A1 + 2u);
                c.V0 = c.V0 + 5u;
                c.V1 = c.V1 - 8u;
            }
            memory.WriteU16(c.A1 + 36u, (ushort)(c.V0));
            memory.WriteU16(c.A1 + 2u, (ushort)(c.V1));
            c.V0 = memory.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 + 3u;
            memory.WriteU16(c.A1 + 6u, (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + 16686u);
            memory.WriteU16(c.A1 + 30u, (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + 13318u);
            c.V1 = c.V0 - 1u;
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 8192u);
                uint switchTemp = c.V0;
                if (switchTemp != 2148734140u) {
                    if (switchTemp != 2148734236u) {
                        if (switchTemp == 2148734424u) goto L_801315D8;
                        // An unmatched table entry is dispatched by address, and the routine
                        // returns without the palette refresh or the call below.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                } else {
                    // When the word at 2324 is 1, Y loses 2 and X undoes the 8 added above, so the
                    // net offset from the anchor is X 0, Y +1.
                    c.V1 = 2148204544u;
                    c.V1 = memory.ReadU32(c.V1 + 2324u);
                    c.V0 = 1u;
                    if (c.V1 != c.V0) goto L_801315D8;
                    c.V0 = memory.ReadU16(c.A1 + 6u);
                    c.V0 = c.V0 - 2u;
                    memory.WriteU16(c.A1 + 6u, (ushort)(c.V0));
                    c.V0 = 2147942400u;
                    c.V0 = memory.ReadU16(c.V0 + 13292u);
                    if (c.V0 == 0u) {
                        c.V0 = memory.ReadU16(c.A1 + 2u);
                        c.V0 = c.V0 - 8u;
                        memory.WriteU16(c.A1 + 2u, (ushort)(c.V0));
                        goto L_801315D8;
                    }
                    c.V0 = memory.ReadU16(c.A1 + 2u);
                    c.V0 = c.V0 + 8u;
                    memory.WriteU16(c.A1 + 2u, (ushort)(c.V0));
                    goto L_801315D8;
                }
                // Only a word at 2324 of 0 acts here. A short at 13358 of 33 sets +86 to 81, and
                // 34 sets it to 82, each with an extra X shift.
                c.V1 = 2148204544u;
                c.V1 = memory.ReadU32(c.V1 + 2324u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            c.V0 = 33u;
                        } else {
                            c.V0 = 33u;
                            c.V1 = 2147942400u;
                            c.V1 = (uint)(int)(short)memory.ReadU16(c.V1 + 13358u);
                            if (c.V1 != c.V0) {
                                c.V0 = 34u;
                            } else {
                                c.V0 = 34u;
                                c.V0 = 81u;
                                memory.WriteU16(c.A1 + 86u, (ushort)(c.V0));
                                c.V0 = 2147942400u;
                                c.V0 = memory.ReadU16(c.V0 + 13292u);
                                // Net X from the anchor: +11 with the mirror flag clear, −2 when
                                // set.
                                if (c.V0 == 0u) {
                                    c.V0 = memory.ReadU16(c.A1 + 2u);
                                    c.V0 = c.V0 + 3u;
                                } else {
                                    c.V0 = memory.ReadU16(c.A1 + 2u);
                                    c.V0 = c.V0 + 6u;
                                }
                                memory.WriteU16(c.A1 + 2u, (ushort)(c.V0));
                                c.V1 = 2147942400u;
                                c.V1 = (uint)(int)(short)memory.ReadU16(c.V1 + 13358u);
                                c.V0 = 34u;
                            }
                            if (c.V1 == c.V0) {
                                c.V0 = 2147942400u;
                                c.V0 = memory.ReadU16(c.V0 + 13292u);
                                // Net X from the anchor: +11 with the mirror flag clear, +5 when
                                // set.
                                if (c.V0 == 0u) {
                                    c.V0 = memory.ReadU16(c.A1 + 2u);
                                    c.V0 = c.V0 + 3u;
                                } else {
                                    c.V0 = memory.ReadU16(c.A1 + 2u);
                                    c.V0 = c.V0 + 13u;
                                }
                                memory.WriteU16(c.A1 + 2u, (ushort)(c.V0));
                                c.V0 = 82u;
                                memory.WriteU16(c.A1 + 86u, (ushort)(c.V0));
                            }
                        }
                    }
                }
            }
            L_801315D8:
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + 13294u);
            memory.WriteU16(c.A1 + 22u, (ushort)(c.V0));
            c.RA = 2148734440u;
            func_8012C600(c, m);
            L_801315E8:
            c.RA = memory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
#endif
    }
}
