using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_bo2 {

    /// <summary>
    /// Per-frame update for one prize-drop entity, passed in A0 and kept in S0. The halfword at +44
    /// is the step and +46 is a sub-step. The byte at +128 is a countdown. The low 15 bits of +48
    /// hold the item id, and bit 15 of +48 is a separate flag that freezes the countdowns below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityPrizeDrop(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        // The 88-byte frame and its save slots (S0 at +72, S1 at +76, RA at +80) must match the
        // restore at L14.
        c.SP = c.SP - 88;
        memory.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 80, c.RA);
        memory.WriteU32(c.SP + 76, c.S1);
        c.V0 = memory.ReadU16(c.S0 + 48);
        c.V1 = memory.ReadU16(c.S0 + 44);
        if (c.V1 != 0) {
            // Bit 15 is masked off so every id test below sees only the item id.
            c.S1 = c.V0 & 32767;
            c.V0 = c.S1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU32(c.At + 5260);
            c.A1 = c.S0;
            c.RA = 2149237992u;
            Dispatcher.Call(c, m, 2149231544);
        } else {
            c.S1 = c.V0 & 32767;
        }
        // The unsigned wrap lets one compare cover steps 2 to 4. For step 0 or 1, subtracting 2
        // gives a huge value, so the test fails.
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        c.V0 = (c.V0 < 3) ? 1u : 0;
        if (c.V0 != 0) {
            // A nonzero byte at +72 sends a drop in steps 2 to 4 straight to step 5, the
            // collection branch, in this same frame.
            c.V0 = memory.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // +22 is always cleared. It is set to 33119 only when byte +109 is at least 24, bit 1 of
        // the global word is clear, and the raw +48 is not 1.
        c.V0 = memory.ReadU8(c.S0 + 109);
        c.V0 = (c.V0 < 24) ? 1u : 0;
        if (c.V0 != 0) {
            memory.WriteU16(c.S0 + 22, (ushort)0);
        } else {
            memory.WriteU16(c.S0 + 22, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V1 = memory.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0) {
                    c.V0 = 33119;
                } else {
                    c.V0 = 33119;
                    memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
        }
        // Steps 8 and above have no table entry and return at once.
        c.V1 = memory.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 8) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L14;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 8384);
            switch (c.V0) {
            case 2149238144u: goto L0;
            case 2149238292u: goto L1;
            case 2149238460u: goto L2;
            case 2149238768u: goto L4;
            case 2149238864u: goto L5;
            case 2149238920u: goto L6;
            case 2149239088u: goto L8;
            case 2149240636u: goto L15;
            case 2149240724u: goto L16;
            case 2149241276u: goto L20;
            case 2149241504u: goto L22;
            case 2149241612u: goto L25;
            case 2149241724u: goto L26;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
        L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1220;
        c.RA = 2149238160u;
        BO2_InitializeEntity(c, m);
        c.V0 = 2148073472u;
        c.V0 = memory.ReadU16(c.V0 + 29704);
        memory.WriteU8(c.S0 + 24, (byte)0);
        // +36 becomes the global halfword minus 20.
        c.V0 = c.V0 - 20;
        memory.WriteU16(c.S0 + 36, (ushort)c.V0);
        // Ids 24 and above are reset to 0, both in S1 and in +48.
        c.V0 = (c.S1 < 24) ? 1u : 0;
        if (c.V0 != 0) {
            c.V0 = c.S1 - 14;
        } else {
            c.V0 = c.S1 - 14;
            memory.WriteU16(c.S0 + 48, (ushort)0);
            c.S1 = 0;
            c.V0 = c.S1 - 14;
        }
        // The unsigned compare selects ids 14 to 22 only, because smaller ids wrap around. Such an
        // id is replaced by 1 when it equals the table entry picked by the global word.
        c.V0 = (c.V0 < 9) ? 1u : 0;
        if (c.V0 == 0) {
            c.A0 = c.S1 & 65535;
        } else {
            c.A0 = c.S1 & 65535;
            c.V0 = 2148073472u;
            c.V0 = memory.ReadU32(c.V0 + 31740);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16(c.At + 5160);
            if (c.S1 != c.V0) {
                c.S1 = 1;
            } else {
                c.S1 = 1;
                memory.WriteU16(c.S0 + 48, (ushort)c.S1);
                c.A0 = c.S1 & 65535;
            }
        }
        // Only ids 0 and 2 get 4 in the byte at +70.
        if (c.A0 == 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            if (c.A0 != c.V0) goto L14;
        }
        c.V0 = 4;
        memory.WriteU8(c.S0 + 70, (byte)c.V0);
        goto L14;
        L1:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        c.RA = 2149238324u;
        Dispatcher.Call(c, m, c.V0);
        // Step 1: any of bits 0 to 2 in the probe result makes the 2149231240 call. Otherwise the
        // step advances to 2.
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 2149238352u;
            Dispatcher.Call(c, m, 2149231240);
        } else {
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V1 = (uint)(short)memory.ReadU16(c.S0 + 148);
            c.V0 = c.V0 + 1;
            c.A2 = c.V1;
            if (c.V1 == 0) {
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            } else {
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                // Marks entry n of +148 in a bit array, using bit (n-1)&7 of byte (n-1)>>3; the
                // shift pair sign-extends the 16-bit value first. Example: n = 10 gives byte 1,
                // bit 1. When n is 0, the array is left untouched.
                c.A0 = c.A2 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> (int)(uint)(19));
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = memory.ReadU8(c.At - 16484);
                c.V0 = c.V0 << (((int)c.A0) & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                memory.WriteU8(c.At - 16484, (byte)c.V1);
            }
        }
        // For id 0 only, +132 and +136 are set. This happens after either branch above.
        if (c.S1 != 0) {
            c.V0 = 4294901760u;
        } else {
            c.V0 = 4294901760u;
            memory.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 2048;
            memory.WriteU16(c.S0 + 136, (ushort)c.V0);
        }
        goto L14;
        L2:
        c.V0 = memory.ReadU32(c.S0 + 12);
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            c.RA = 2149238508u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0) {
                memory.WriteU32(c.S0 + 12, 0);
            }
        }
        c.RA = 2149238540u;
        func_801AAE3C(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14404);
        // Probes 7 units below. The result goes to SP+16, and its halfword at SP+40 is the amount
        // added to +6 on landing.
        c.A1 = c.A1 + 7;
        c.RA = 2149238576u;
        Dispatcher.Call(c, m, c.V0);
        if (c.S1 != 0) {
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0) {
                c.V0 = memory.ReadU32(c.S0 + 12);
                // Nonzero ids land only while +12 is positive. Landing zeroes +8 and +12, sets the
                // countdown to 240, advances the step and skips this frame's fall.
                if ((int)c.V0 <= 0) {
                    c.V0 = 240;
                } else {
                    c.V0 = 240;
                    memory.WriteU32(c.S0 + 8, 0);
                    memory.WriteU32(c.S0 + 12, 0);
                    c.A0 = memory.ReadU16(c.SP + 40);
                    c.V1 = memory.ReadU16(c.S0 + 44);
                    memory.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L3;
                }
            }
            c.RA = 2149238672u;
            BO2_FallEntity(c, m);
            L3:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5356;
            c.A1 = 2;
            c.RA = 2149238688u;
            BO2_CheckFieldCollision(c, m);
        } else {
            // Id 0 lands on any hit below, whatever the sign of +12. It gets a 96-frame countdown
            // and returns without the field collision check.
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0) {
                c.V0 = 96;
            } else {
                c.V0 = 96;
                c.A0 = memory.ReadU16(c.SP + 40);
                c.V1 = memory.ReadU16(c.S0 + 44);
                memory.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L14;
            }
            c.RA = 2149238760u;
            BO2_PrizeDropFall(c, m);
        }
        goto L14;
        L4:
        c.S1 = c.S1 & 65535;
        c.A0 = c.S1;
        c.RA = 2149238780u;
        BO2_PrizeDropFall2(c, m);
        // Step 3: the countdown is held while bit 15 of +48 is set. At zero it reloads 80 for
        // nonzero ids and 64 for id 0 before step 4. Because the decrement comes before the test,
        // a countdown of 0 wraps to 255.
        c.V0 = memory.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0) goto L14;
        c.V0 = memory.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        memory.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0) goto L14;
        if (c.S1 != 0) {
            c.V0 = 80;
        } else {
            c.V0 = 80;
            c.V0 = 64;
        }
        memory.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L14;
        L5:
        c.A0 = c.S1;
        c.RA = 2149238872u;
        BO2_PrizeDropFall2(c, m);
        // Step 4: reaching 0 goes to the 2149231240 call at L7. Otherwise +86 is cleared whenever
        // bit 1 of the new count is set, which is two frames out of four. Example: counts 79 and
        // 78 clear it, but 77 and 76 do not.
        c.V0 = memory.ReadU8(c.S0 + 128);
        c.V1 = c.V0 + 255;
        c.V0 = c.V1;
        memory.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 == 0) {
            c.V0 = c.V1 & 2;
            goto L7;
        } else {
            c.V0 = c.V1 & 2;
            if (c.V0 == 0) goto L14;
            memory.WriteU16(c.S0 + 86, (ushort)0);
        }
        goto L14;
        L6:
        c.A0 = c.S1 & 65535;
        c.V0 = (c.A0 < 2) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = (c.A0 < 12) ? 1u : 0;
        } else {
            c.V0 = (c.A0 < 12) ? 1u : 0;
            c.RA = 2149238944u;
            Dispatcher.Call(c, m, 2149237016);
            goto L14;
        }
        if (c.V0 == 0) {
            c.V0 = 12;
        } else {
            c.V0 = 12;
            c.RA = 2149238968u;
            BO2_CollectGold(c, m);
            goto L14;
        }
        if (c.A0 != c.V0) {
            c.V0 = (c.A0 < 14) ? 1u : 0;
        } else {
            c.V0 = (c.A0 < 14) ? 1u : 0;
            c.RA = 2149238992u;
            Dispatcher.Call(c, m, 2149237644);
            goto L14;
        }
        if (c.V0 == 0) {
            c.V0 = (c.A0 < 23) ? 1u : 0;
        } else {
            c.V0 = (c.A0 < 23) ? 1u : 0;
            c.RA = 2149239016u;
            func_801AC480(c, m);
            goto L14;
        }
        if (c.V0 == 0) {
            c.V0 = 23;
        } else {
            c.V0 = 23;
            c.RA = 2149239040u;
            BO2_CollectSubweapon(c, m);
            goto L14;
        }
        if (c.A0 == c.V0) {
            c.RA = 2149239064u;
            Dispatcher.Call(c, m, 2149237808);
            goto L14;
        }
        L7:
        c.A0 = c.S0;
        c.RA = 2149239080u;
        Dispatcher.Call(c, m, 2149231240);
        goto L14;
        L8:
        c.V1 = memory.ReadU16(c.S0 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2) ? 1u : 0;
        } else {
            c.V0 = (c.V1 < 2) ? 1u : 0;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V0 = c.S1 - 14;
                    goto L9;
                } else {
                    c.V0 = c.S1 - 14;
                }
                goto L14;
            }
            c.V0 = 2;
            if (c.V1 != c.V0) goto L14;
            goto L12;
            L9:
            c.V0 = (c.V0 < 9) ? 1u : 0;
            if (c.V0 == 0) {
                memory.WriteU16(c.S0 + 86, (ushort)0);
                c.A0 = 4;
            } else {
                memory.WriteU16(c.S0 + 86, (ushort)0);
                c.V0 = 2148073472u;
                c.V0 = memory.ReadU32(c.V0 + 31740);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 5160);
                if (c.S1 != c.V0) {
                    c.A0 = 4;
                    goto L10;
                } else {
                    c.A0 = 4;
                    c.S1 = 1;
                    memory.WriteU16(c.S0 + 48, (ushort)c.S1);
                }
            }
            L10:
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149239232u;
            // A result of -1 leaves the sub-step at 0, so the request repeats next frame.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> (int)(uint)(16));
            c.V0 = 4294967295u;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // The shifts and adds compute index*52, the record stride. Example: index 3 starts 156
            // bytes in.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 52);
            // Bit 23 of +52 stays set until sub-step 2 finishes and clears it.
            c.V1 = 8388608;
            memory.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 26;
            memory.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = 368;
            memory.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.V0 = 32;
            memory.WriteU8(c.A1 + 49, (byte)c.V0);
            memory.WriteU8(c.A1 + 37, (byte)c.V0);
            memory.WriteU8(c.A1 + 48, (byte)c.V0);
            memory.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V0 = 128;
            memory.WriteU8(c.A1 + 42, (byte)c.V0);
            memory.WriteU8(c.A1 + 30, (byte)c.V0);
            memory.WriteU8(c.A1 + 18, (byte)c.V0);
            memory.WriteU8(c.A1 + 6, (byte)c.V0);
            memory.WriteU8(c.A1 + 41, (byte)c.V0);
            memory.WriteU8(c.A1 + 29, (byte)c.V0);
            memory.WriteU8(c.A1 + 17, (byte)c.V0);
            memory.WriteU8(c.A1 + 5, (byte)c.V0);
            memory.WriteU8(c.A1 + 40, (byte)c.V0);
            memory.WriteU8(c.A1 + 28, (byte)c.V0);
            memory.WriteU8(c.A1 + 16, (byte)c.V0);
            memory.WriteU8(c.A1 + 4, (byte)c.V0);
            c.V0 = 8;
            memory.WriteU8(c.A1 + 25, (byte)0);
            memory.WriteU8(c.A1 + 13, (byte)0);
            memory.WriteU8(c.A1 + 36, (byte)0);
            memory.WriteU8(c.A1 + 12, (byte)0);
            memory.WriteU16(c.A1 + 50, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L14;
        }
        // Sub-step 1 falls like step 2, but landing only advances +46 and sets no countdown.
        c.RA = 2149239456u;
        func_801AAE3C(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 2149239492u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0) {
            c.V0 = memory.ReadU32(c.S0 + 12);
            if ((int)c.V0 > 0) {
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V1 = memory.ReadU16(c.S0 + 46);
                memory.WriteU32(c.S0 + 8, 0);
                memory.WriteU32(c.S0 + 12, 0);
                c.A0 = memory.ReadU16(c.SP + 40);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                memory.WriteU16(c.S0 + 46, (ushort)c.V1);
                goto L11;
            }
        }
        c.RA = 2149239576u;
        BO2_FallEntity(c, m);
        L11:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5356;
        c.A1 = 2;
        c.RA = 2149239592u;
        BO2_CheckFieldCollision(c, m);
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 138);
        memory.WriteU16(c.S0 + 86, (ushort)0);
        // +138 is counted down to 0 before the primitive's corners are placed; while it is nonzero
        // they are left as they are.
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            memory.WriteU16(c.S0 + 138, (ushort)c.V0);
            goto L14;
        }
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // Places the four corners one unit around +2/+6.
        c.V1 = memory.ReadU16(c.S0 + 2);
        c.A1 = c.V0 + c.A0;
        c.V1 = c.V1 - 1;
        memory.WriteU16(c.A1 + 32, (ushort)c.V1);
        memory.WriteU16(c.A1 + 8, (ushort)c.V1);
        c.V0 = memory.ReadU16(c.S0 + 2);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.A1 + 44, (ushort)c.V0);
        memory.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.A1 + 22, (ushort)c.V0);
        memory.WriteU16(c.A1 + 10, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 6);
        c.V1 = 55;
        memory.WriteU16(c.A1 + 50, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.A1 + 46, (ushort)c.V0);
        memory.WriteU16(c.A1 + 34, (ushort)c.V0);
        goto L14;
        L12:
        c.A0 = c.S1;
        c.RA = 2149239748u;
        BO2_PrizeDropFall2(c, m);
        // Sub-step 2: +138 counts from 1 to 32. The half-size equals the count up to 16, then 32
        // minus the count. Past 16, the bytes set to 128 in sub-step 0 drop by 8 each frame, so
        // after the 16 frames from 17 to 32 they reach exactly 0. Example: a count of 20 gives a
        // half-size of 12.
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.A0 = memory.ReadU16(c.S0 + 138);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.A0 = c.A0 + 1;
        c.V1 = c.A0;
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> (int)(uint)(16));
        c.V0 = ((int)c.V0 < 17) ? 1u : 0;
        if (c.V0 == 0) {
            memory.WriteU16(c.S0 + 138, (ushort)c.V1);
        } else {
            memory.WriteU16(c.S0 + 138, (ushort)c.V1);
            c.A2 = c.V1;
            memory.WriteU16(c.S0 + 86, (ushort)0);
            goto L13;
        }
        c.V1 = 32;
        c.A2 = c.V1 - c.A0;
        c.V0 = memory.ReadU8(c.A1 + 40);
        c.V1 = memory.ReadU8(c.A1 + 41);
        c.A0 = memory.ReadU8(c.A1 + 42);
        c.V0 = c.V0 - 8;
        c.V1 = c.V1 - 8;
        c.A0 = c.A0 - 8;
        memory.WriteU8(c.A1 + 40, (byte)c.V0);
        memory.WriteU8(c.A1 + 28, (byte)c.V0);
        memory.WriteU8(c.A1 + 16, (byte)c.V0);
        memory.WriteU8(c.A1 + 4, (byte)c.V0);
        memory.WriteU8(c.A1 + 41, (byte)c.V1);
        memory.WriteU8(c.A1 + 29, (byte)c.V1);
        memory.WriteU8(c.A1 + 17, (byte)c.V1);
        memory.WriteU8(c.A1 + 5, (byte)c.V1);
        memory.WriteU8(c.A1 + 42, (byte)c.A0);
        memory.WriteU8(c.A1 + 30, (byte)c.A0);
        memory.WriteU8(c.A1 + 18, (byte)c.A0);
        memory.WriteU8(c.A1 + 6, (byte)c.A0);
        L13:
        c.V0 = memory.ReadU16(c.S0 + 2);
        c.V0 = c.V0 - c.A2;
        memory.WriteU16(c.A1 + 32, (ushort)c.V0);
        memory.WriteU16(c.A1 + 8, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 2);
        c.V0 = c.A2 + c.V0;
        memory.WriteU16(c.A1 + 44, (ushort)c.V0);
        memory.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - c.A2;
        memory.WriteU16(c.A1 + 22, (ushort)c.V0);
        memory.WriteU16(c.A1 + 10, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 6);
        c.V0 = c.A2 + c.V0;
        memory.WriteU16(c.A1 + 46, (ushort)c.V0);
        memory.WriteU16(c.A1 + 34, (ushort)c.V0);
        c.V1 = (uint)(short)memory.ReadU16(c.S0 + 138);
        c.V0 = 32;
        // At count 32 the primitive index is passed to the routine at -14412. The countdown
        // becomes 208, the entity returns to step 3 with sub-step 0, and bit 23 is cleared (mask
        // 0xFF7FFFFF).
        if (c.V1 == c.V0) {
            c.A0 = memory.ReadU32(c.S0 + 100);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14412);
            c.RA = 2149240028u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 4286513152u;
            c.A0 = c.A0 | 65535;
            c.V1 = memory.ReadU32(c.S0 + 52);
            c.V0 = 208;
            memory.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = 3;
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            memory.WriteU16(c.S0 + 46, (ushort)0);
            c.V1 = c.V1 & c.A0;
            memory.WriteU32(c.S0 + 52, c.V1);
        }
        L14:
        c.RA = memory.ReadU32(c.SP + 80);
        c.S1 = memory.ReadU32(c.SP + 76);
        c.S0 = memory.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
        L15:
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 13920);
        if (c.V0 != 0) {
            c.A0 = 0;
            c.V0 = 2149253120u;
            c.V0 = c.V0 - 15192;
            memory.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3;
            memory.WriteU16(c.S0 + 48, (ushort)0);
            memory.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 2149240684u;
            func_801AB6C8(c, m);
            c.A0 = c.S0;
            c.RA = 2149240692u;
            BO2_EntityPrizeDrop(c, m);
            goto L30;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1220;
        c.RA = 2149240716u;
        BO2_InitializeEntity(c, m);
        memory.WriteU16(c.S0 + 124, (ushort)0);
        goto L29;
        L16:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        c.RA = 2149240756u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) {
            c.S1 = 0;
            goto L28;
        }
        c.S1 = 0;
        c.S5 = 2149253120u;
        c.S5 = c.S5 + 26868;
        c.V0 = c.S1 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // The index is shifted from <<16 back by 15, giving slot*2 as a halfword offset. The
            // loop ends at the first zero entry or after 32 entries.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = memory.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S1 + 1;
                goto L17;
            } else {
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 32) ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
        }
        c.V0 = c.S1 << 16;
        L17:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S4 < 32) ? 1u : 0;
        if (c.V0 != 0) {
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 148);
            if (c.V0 == 0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> (int)(uint)(19));
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = memory.ReadU8(c.At - 16484);
                c.V0 = c.V0 << (((int)c.A0) & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                memory.WriteU8(c.At - 16484, (byte)c.V1);
            }
            c.A0 = 4;
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149240948u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S3 != c.V0) {
                c.V1 = 8388608;
                goto L18;
            }
            c.V1 = 8388608;
        }
        c.A0 = c.S0;
        c.RA = 2149240976u;
        Dispatcher.Call(c, m, 2149231240);
        goto L30;
        L18:
        c.V0 = memory.ReadU32(c.S0 + 52);
        memory.WriteU32(c.S0 + 100, c.S3);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S0 + 52, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480;
        // Writes 480 into the taken slot; L24 later overwrites it with 16.
        memory.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = c.S2 & 65535;
        // S2 below 169 reads 52-byte records from the table at -14288 (fields 44/46). 169 and
        // above reads 32-byte records at -14284, indexed by S2-169 (fields 24/26). Example: S2 =
        // 170 is record 1 of the second table.
        c.V0 = (c.V1 < 169) ? 1u : 0;
        if (c.V0 == 0) {
            memory.WriteU16(c.S0 + 140, (ushort)c.S1);
        } else {
            memory.WriteU16(c.S0 + 140, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = memory.ReadU16(c.V0 + 44);
            c.A1 = memory.ReadU16(c.V0 + 46);
            goto L19;
        }
        c.S2 = c.S2 - 169;
        c.V0 = c.S2 & 65535;
        c.V1 = 2147745792u;
        c.V1 = memory.ReadU32(c.V1 - 14284);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = memory.ReadU16(c.V0 + 24);
        c.A1 = memory.ReadU16(c.V0 + 26);
        L19:
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14292);
        c.A2 = c.S4;
        c.RA = 2149241132u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        // The slot selects a 16x16 cell: u = (slot&7)*16 and v = (slot&24)*2 + 128. Example: slot
        // 9 gives u from 17 to 31 and v from 145 to 159. +14 gets 464 plus the slot.
        c.A0 = c.V1 & 7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1;
        c.A0 = c.A0 | 15;
        c.V1 = c.V1 & 24;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129;
        c.V1 = c.V1 | 143;
        c.V0 = 26;
        memory.WriteU16(c.A3 + 26, (ushort)c.V0);
        c.V0 = c.S1 + 464;
        memory.WriteU8(c.A3 + 49, (byte)c.V1);
        memory.WriteU8(c.A3 + 37, (byte)c.V1);
        c.V1 = 128;
        memory.WriteU16(c.A3 + 14, (ushort)c.V0);
        c.V0 = 6;
        memory.WriteU8(c.A3 + 36, (byte)c.A1);
        memory.WriteU8(c.A3 + 12, (byte)c.A1);
        memory.WriteU8(c.A3 + 48, (byte)c.A0);
        memory.WriteU8(c.A3 + 24, (byte)c.A0);
        memory.WriteU8(c.A3 + 25, (byte)c.A2);
        memory.WriteU8(c.A3 + 13, (byte)c.A2);
        memory.WriteU16(c.A3 + 38, (ushort)c.V1);
        memory.WriteU16(c.A3 + 50, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 44);
        // +124 starts at 128 and is counted down at L29.
        memory.WriteU16(c.S0 + 124, (ushort)c.V1);
        goto L23;
        L20:
        c.V0 = memory.ReadU32(c.S0 + 12);
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            c.RA = 2149241324u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0) {
                memory.WriteU32(c.S0 + 12, 0);
            }
        }
        c.RA = 2149241356u;
        func_801AAE3C(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 2149241392u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0) {
            c.V0 = memory.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0) {
                c.V0 = 240;
            } else {
                c.V0 = 240;
                memory.WriteU32(c.S0 + 8, 0);
                memory.WriteU32(c.S0 + 12, 0);
                c.A0 = memory.ReadU16(c.SP + 40);
                c.V1 = memory.ReadU16(c.S0 + 44);
                memory.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L21;
            }
        }
        c.RA = 2149241480u;
        BO2_FallEntity(c, m);
        L21:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5356;
        c.A1 = 2;
        c.RA = 2149241496u;
        BO2_CheckFieldCollision(c, m);
        goto L29;
        L22:
        c.A0 = 1;
        c.RA = 2149241512u;
        BO2_PrizeDropFall2(c, m);
        // While bit 15 is set, the slot entry at +140 is set to 16 and the countdown is frozen.
        c.V0 = memory.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0) {
            c.V1 = 16;
            goto L24;
        } else {
            c.V1 = 16;
        }
        c.V0 = memory.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        memory.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0) {
            c.V1 = 80;
            goto L29;
        } else {
            c.V1 = 80;
            c.V0 = memory.ReadU16(c.S0 + 44);
            memory.WriteU8(c.S0 + 128, (byte)c.V1);
        }
        L23:
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L29;
        L24:
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 140);
        c.V0 = c.V0 << 1;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        memory.WriteU16(c.At + 26868, (ushort)c.V1);
        goto L29;
        L25:
        c.A0 = 1;
        c.RA = 2149241620u;
        BO2_PrizeDropFall2(c, m);
        c.V0 = memory.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        memory.WriteU8(c.S0 + 128, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 == 0) goto L28;
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        // +50 alternates between 8 and 2 with bit 1 of the countdown. Reaching 0 makes the
        // 2149231240 call.
        c.V0 = c.A0 & 2;
        if (c.V0 == 0) {
            c.V0 = 8;
        } else {
            c.V0 = 8;
            memory.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L29;
        }
        c.V0 = 2;
        memory.WriteU16(c.A3 + 50, (ushort)c.V0);
        goto L29;
        L26:
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29712;
        // A nonzero word here passes the next word to the routine at -14412 and is then zeroed.
        c.V0 = memory.ReadU32(c.S1);
        if (c.V0 != 0) {
            c.A0 = 2148073472u;
            c.A0 = memory.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14412);
            c.RA = 2149241776u;
            Dispatcher.Call(c, m, c.V0);
            memory.WriteU32(c.S1, 0);
        }
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14372);
        c.A0 = 1660;
        c.RA = 2149241800u;
        Dispatcher.Call(c, m, c.V0);
        // Uses the same 169 split as above, but passes A1 as 0 for the first table and 2 for the
        // second. The record's first word then goes to BottomCornerText.
        c.A0 = c.S2 & 65535;
        c.V0 = (c.A0 < 169) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto L27;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 65535;
        c.A1 = 2;
        c.V1 = 2147745792u;
        c.V1 = memory.ReadU32(c.V1 - 14284);
        c.V0 = c.A0 << 5;
        L27:
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = memory.ReadU32(c.V1 - 14260);
        c.S1 = memory.ReadU32(c.V0);
        c.RA = 2149241896u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 2149241908u;
        BO2_BottomCornerText(c, m);
        L28:
        c.A0 = c.S0;
        c.RA = 2149241916u;
        Dispatcher.Call(c, m, 2149231240);
        L29:
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = (c.V0 < 2) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = memory.ReadU16(c.S0 + 124);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                memory.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = memory.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 2149241980u;
            BO2_BlinkItem(c, m);
        }
        L30:
        c.RA = memory.ReadU32(c.SP + 88);
        c.S5 = memory.ReadU32(c.SP + 84);
        c.S4 = memory.ReadU32(c.SP + 80);
        c.S3 = memory.ReadU32(c.SP + 76);
        c.S2 = memory.ReadU32(c.SP + 72);
        c.S1 = memory.ReadU32(c.SP + 68);
        c.S0 = memory.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
}
}
