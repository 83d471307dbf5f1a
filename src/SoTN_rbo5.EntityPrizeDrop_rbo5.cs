/*
 * Runs one update of a dropped prize entity whose address arrives in A0 and stays in S0 for the
 * whole call. It first animates the entity and may force its step, then reads the step halfword at
 * +44, looks up a handler address in a table and runs the matching switch case. The cases cover
 * initialising, a spawn probe, falling and landing, countdowns, collecting by kind, a growing and
 * shrinking four-corner effect, slot allocation, and destroying. The cases share entity fields
 * (+44 step, +46 sub-step, +48 kind, +128 counter, +100 record index) and a probe result buffer at
 * SP+16. Cases that set largeFrame leave through a second epilogue, which can also call BlinkItem.
 */
namespace Recompiled;

using FLOAT = System.Single;
using BYTE = System.Byte;
using WORD = System.UInt16;
using SHORT = System.Int16;
using DWORD = System.UInt32;
using INT = System.Int32;
using LONG = System.Int64;
using QWORD = System.UInt64;
using BOOL = System.Boolean;

using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

using CTX = ZalriVel.Runtime.Context.CpuContext;
using MEM = ZalriVel.Runtime.Memory.IMemory;

public static partial class SoTN_rbo5 {

    /// <summary>
    /// Works directly on CpuContext registers and PSMemory. Every helper reaches the entity through
    /// S0 or an explicit A0. Values pass between steps only through the entity's fields and global
    /// memory, so the order of the writes below matters across calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_rbo5(CTX c, MEM m) {
        // The cast throws InvalidCastException if m is any IMemory other than PSMemory.
        PSMemory mem = (PSMemory)m;
        // largeFrame is set only by the cases from 2149298620 onward. It chooses the second
        // epilogue at the end of the method.
        bool largeFrame = false;
        // blink matters only when largeFrame is also set. It asks the epilogue to count down +124
        // and call BlinkItem.
        bool blink = false;
        // Reserves 88 bytes. S0, RA and S1 go to offsets 72, 80 and 76. SP+16 onward serves as the
        // result buffer that the probe calls fill.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S1);
        // The step at +44 and the kind at +48 are read before any update. The animation choice
        // below uses these values.
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            // S1 keeps the low 15 bits of +48 as the kind. Bit 15 is tested on its own by the two
            // waiting cases. Example: 0x8005 gives kind 5.
            c.S1 = (uint)(c.V0 & 32767);
        }
        else {
            // Only a nonzero step animates. A0 is the word at 2149056512+3844+kind*4, so kind 3
            // reads offset 3856.
            c.S1 = (uint)(c.V0 & 32767);
            c.V0 = (uint)(c.S1 << 2);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 3844);
            c.A1 = c.S0;
            c.RA = 2149295976;
            AnimateEntity_rbo5(c, m);
        }
        // step−2 is compared unsigned, so only steps 2, 3 and 4 pass. Steps 0 and 1 wrap to huge
        // values. Example: step 3 gives 1, which is below 3.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        if (c.V0 != 0) {
            // When byte +72 is nonzero, steps 2–4 are replaced by step 5 before dispatch, so step
            // 5's handler runs in this same call.
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.V0 = 5;
            }
            else {
                c.V0 = 5;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // +22 is cleared on every pass. It gets 33119 only when byte +109 is at least 24, bit 1 of
        // the global word at 2147745792−14140 is clear, and the whole halfword at +48 is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (uint)(c.V0 < 24 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU16(c.S0 + 22, (ushort)0);
        }
        else {
            mem.WriteU16(c.S0 + 22, (ushort)0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14140);
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                // This compare uses the full +48 value, bit 15 included, so 0x8001 does not count
                // as 1 and still gets 33119.
                if (c.V1 == c.V0) {
                    c.V0 = 33119;
                }
                else {
                    c.V0 = 33119;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
        }
        // Steps 8 and above skip the switch and leave through the 88-byte epilogue unchanged.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V1 << 2);
        }
        else {
            // The handler address is the word at 2149253120+11476+step*4. Example: step 2 reads
            // offset 11484. The cases below match that address. Any other value goes to default.
            c.V0 = (uint)(c.V1 << 2);
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 11476);
            switch (c.V0) {
                // Initial setup for the small-frame kinds. It calls InitializeEntity with the
                // descriptor at 2149056512+964, stores the global halfword at 2148073472+29704
                // minus 20 into +36, and clears byte +24. The step is not advanced by this code.
                case 2149296128: {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 964;
                    c.RA = 2149296144;
                    InitializeEntity_rbo5(c, m);
                    c.V0 = 2148073472;
                    c.V0 = mem.ReadU16(c.V0 + 29704);
                    mem.WriteU8(c.S0 + 24, (byte)0);
                    c.V0 = c.V0 - 20;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    // Kinds 24 and above are replaced by 0 in both S1 and +48, so all later passes
                    // treat them as kind 0.
                    c.V0 = (uint)(c.S1 < 24 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.S1 - 14;
                    }
                    else {
                        c.V0 = c.S1 - 14;
                        mem.WriteU16(c.S0 + 48, (ushort)0);
                        c.S1 = 0;
                        c.V0 = c.S1 - 14;
                    }
                    // Subtracting 14 and comparing unsigned below 9 selects exactly kinds 14 to
                    // 22.
                    c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.A0 = c.S1 & 65535;
                    }
                    else {
                        c.A0 = c.S1 & 65535;
                        // Indexes a halfword table at 2149056512+3744 by the global word at
                        // 2148073472+31740. If the kind equals that entry, the kind becomes 1 in
                        // S1, +48 and A0. Example: kind 16 with entry 16 becomes kind 1.
                        c.V0 = 2148073472;
                        c.V0 = mem.ReadU32(c.V0 + 31740);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 3744);
                        if (c.S1 != c.V0) {
                            c.S1 = 1;
                        }
                        else {
                            c.S1 = 1;
                            mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                            c.A0 = c.S1 & 65535;
                        }
                    }
                    // Byte +70 is set to 4 only when the final kind is 0 or 2. Other kinds leave
                    // it untouched.
                    if (c.A0 == 0) {
                        c.V0 = 2;
                    }
                    else {
                        c.V0 = 2;
                        if (c.A0 != c.V0) {
                            break;
                        }
                    }
                    c.V0 = 4;
                    mem.WriteU8(c.S0 + 70, (byte)c.V0);
                    break;
                }
                // Spawn probe. It calls the function pointer at 2147745792−14404 with the
                // sign-extended +2 and +6 halfwords, A2 pointing at the SP+16 buffer and A3=0,
                // then reads the first buffer word as flags.
                case 2149296276: {
                    c.A2 = c.SP + 16;
                    c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                    c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A3 = 0;
                    c.RA = 2149296308;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    // Any of the low three flag bits destroys the entity. Execution still reaches
                    // the kind test below after DestroyEntity returns.
                    c.V0 = (uint)(c.V0 & 7);
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 2149296336;
                        DestroyEntity_rbo5(c, m);
                    }
                    else {
                        // Without those flags the step advances by one, so this probe runs once.
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V1 = ((uint)(short)mem.ReadU16(c.S0 + 148));
                        c.V0 = c.V0 + 1;
                        c.A2 = c.V1;
                        if (c.V1 == 0) {
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                        else {
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.A0 = c.A2 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7;
                            c.V0 = 1;
                            c.At = 2147745792;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU8(c.At - 16484);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = 2147745792;
                            c.At = c.At + c.A1;
                            mem.WriteU8(c.At - 16484, (byte)c.V1);
                        }
                    }
                    // Only kind 0 gets +132 set to 0xFFFF0000 (−65536 as signed) and +136 set to
                    // 2048.
                    if (c.S1 != 0) {
                        c.V0 = 4294901760;
                        break;
                    }
                    c.V0 = 4294901760;
                    mem.WriteU32(c.S0 + 132, c.V0);
                    c.V0 = 2048;
                    mem.WriteU16(c.S0 + 136, (ushort)c.V0);
                    break;
                }
                // Falling for the small-frame kinds. A negative +12 triggers an extra probe at +6
                // minus 7. If flag bits 0 or 2 come back, +12 is zeroed.
                case 2149296444: {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 >= 0) {
                        c.A2 = c.SP + 16;
                    }
                    else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                        c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 - 7;
                        c.RA = 2149296492;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            mem.WriteU32(c.S0 + 12, 0);
                        }
                    }
                    // The fixed routine at 2149290172 runs on every pass, between the upper probe
                    // and the lower probe.
                    c.RA = 2149296524;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172);
                    // The lower probe uses +6 plus 7. Its flags decide the landing below.
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                    c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 + 7;
                    c.RA = 2149296560;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Nonzero kinds land only when +12 is positive, and they reload the counter
                    // with 240. Kind 0 follows the shorter rules further down.
                    if (c.S1 != 0) {
                        bool landed = false;
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32(c.S0 + 12);
                            if ((int)c.V0 <= 0) {
                                c.V0 = 240;
                            }
                            else {
                                // Landing zeroes +8 and +12, sets byte +128 to 240, adds the
                                // halfword at SP+40 (24 bytes into the probe buffer) to +6, and
                                // advances the step. Example: +6=100 with buffer value 3 gives
                                // 103.
                                c.V0 = 240;
                                mem.WriteU32(c.S0 + 8, 0);
                                mem.WriteU32(c.S0 + 12, 0);
                                c.A0 = mem.ReadU16(c.SP + 40);
                                c.V1 = mem.ReadU16(c.S0 + 44);
                                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = c.V1 + 1;
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                                landed = true;
                            }
                        }
                        // When not landed, the routine at 2149290220 runs instead, so it and the
                        // landing are never both applied in one pass.
                        if (!landed) {
                            c.RA = 2149296656;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290220);
                        }
                        // CheckFieldCollision with A0=2149056512+3940 and A1=2 runs after both
                        // outcomes for nonzero kinds.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 3940;
                        c.A1 = 2;
                        c.RA = 2149296672;
                        CheckFieldCollision_rbo5(c, m);
                        break;
                    }
                    // Kind 0 lands on flag bits 0 or 2 whatever the sign of +12. It leaves +8 and
                    // +12 alone and reloads the counter with 96.
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 == 0) {
                        c.V0 = 96;
                    }
                    else {
                        c.V0 = 96;
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        break;
                    }
                    // Kind 0 calls 2149294520 while airborne and never reaches CheckFieldCollision
                    // here.
                    c.RA = 2149296744;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149294520);
                    break;
                }
                // Waiting case. The kind, trimmed to 16 bits, goes in A0 to 2149294652 on every
                // pass.
                case 2149296752: {
                    c.S1 = c.S1 & 65535;
                    c.A0 = c.S1;
                    c.RA = 2149296764;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149294652);
                    // Bit 15 of +48 holds the counter still, so the step never advances while it
                    // is set.
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 32768;
                    if (c.V0 != 0) {
                        break;
                    }
                    // The byte decrement wraps, so a counter entering at 0 becomes 255 rather than
                    // ending the wait.
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0) {
                        break;
                    }
                    // When the counter hits zero it is reloaded with 80 for nonzero kinds or 64
                    // for kind 0, and the step advances.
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
                    break;
                }
                // Final countdown. Adding 255 and storing one byte equals subtracting 1 modulo
                // 256. V1 keeps the unmasked sum, whose bit 1 matches the new byte's bit 1.
                case 2149296848: {
                    c.A0 = c.S1;
                    c.RA = 2149296856;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149294652);
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V1 = c.V0 + 255;
                    c.V0 = c.V1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    // Reaching zero destroys the entity.
                    if (c.V0 == 0) {
                        c.V0 = c.V1 & 2;
                        c.A0 = c.S0;
                        c.RA = 2149297064;
                        DestroyEntity_rbo5(c, m);
                        break;
                    }
                    // +86 is cleared when bit 1 of the new count is set, so it changes on two
                    // passes out of every four. Example: 4→3 clears it, 5→4 does not.
                    c.V0 = c.V1 & 2;
                    if (c.V0 == 0) {
                        break;
                    }
                    mem.WriteU16(c.S0 + 86, (ushort)0);
                    break;
                }
                // Picks the collect routine by kind: below 2 heart, 2–11 gold, 12 heart vessel, 13
                // dummy, 14–22 subweapon, 23 life vessel.
                case 2149296904: {
                    c.A0 = c.S1 & 65535;
                    c.V0 = (uint)(c.A0 < 2 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                    }
                    else {
                        c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                        c.RA = 2149296928;
                        CollectHeart_rbo5(c, m);
                        break;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 12;
                    }
                    else {
                        c.V0 = 12;
                        c.RA = 2149296952;
                        CollectGold_rbo5(c, m);
                        break;
                    }
                    if (c.A0 != c.V0) {
                        c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                    }
                    else {
                        c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                        c.RA = 2149296976;
                        CollectHeartVessel_rbo5(c, m);
                        break;
                    }
                    if (c.V0 == 0) {
                        c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                    }
                    else {
                        c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                        c.RA = 2149297000;
                        CollectDummy_rbo5(c, m);
                        break;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 23;
                    }
                    else {
                        c.V0 = 23;
                        c.RA = 2149297024;
                        CollectSubweapon_rbo5(c, m);
                        break;
                    }
                    if (c.A0 == c.V0) {
                        c.RA = 2149297048;
                        CollectLifeVessel_rbo5(c, m);
                        break;
                    }
                    // Kinds 24 and above call no collect routine and only destroy the entity.
                    c.A0 = c.S0;
                    c.RA = 2149297064;
                    DestroyEntity_rbo5(c, m);
                    break;
                }
                // Effect case driven by the sub-step at +46 instead of the step. Sub-step 1
                // repeats the lower-probe landing logic.
                case 2149297072: {
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = 1;
                    // In sub-step 1 a landing advances +46, not +44. It does not touch +128, and
                    // it skips the upper probe.
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        c.RA = 2149297440;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                        c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 + 7;
                        c.RA = 2149297476;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        bool landed = false;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32(c.S0 + 12);
                            if ((int)c.V0 > 0) {
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = mem.ReadU16(c.S0 + 46);
                                mem.WriteU32(c.S0 + 8, 0);
                                mem.WriteU32(c.S0 + 12, 0);
                                c.A0 = mem.ReadU16(c.SP + 40);
                                c.V1 = c.V1 + 1;
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                                landed = true;
                            }
                        }
                        if (!landed) {
                            c.RA = 2149297560;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290220);
                        }
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 3940;
                        c.A1 = 2;
                        c.RA = 2149297576;
                        CheckFieldCollision_rbo5(c, m);
                        // A nonzero +138 works as a delay. It is decremented and the corner update
                        // is skipped for that pass.
                        c.V0 = ((uint)(short)mem.ReadU16(c.S0 + 138));
                        mem.WriteU16(c.S0 + 86, (ushort)0);
                        if (c.V0 == 0) {
                            c.V1 = c.V0;
                        }
                        else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                            break;
                        }
                        // The record address is 2148007936+28652 plus index*52. The shifts compute
                        // ((i*3)*4+i)*4. Example: index 2 gives offset 104.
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
                        // Writes four coordinate pairs at a 12-byte stride (+8/+10, +20/+22,
                        // +32/+34, +44/+46) as +2 ∓1 and +6 ∓1, the corners of a small square
                        // around the entity. +50 is set to 55.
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
                        break;
                    }
                    // Only sub-step 0 continues here. Sub-step 2 is handled further down, and
                    // larger values do nothing.
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            c.V0 = c.S1 - 14;
                            break;
                        }
                        // Clears +86, then repeats the kind 14–22 table substitution from the
                        // initial setup.
                        c.V0 = c.S1 - 14;
                        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                        if (c.V0 == 0) {
                            mem.WriteU16(c.S0 + 86, (ushort)0);
                            c.A0 = 4;
                        }
                        else {
                            mem.WriteU16(c.S0 + 86, (ushort)0);
                            c.V0 = 2148073472;
                            c.V0 = mem.ReadU32(c.V0 + 31740);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 3744);
                            if (c.S1 != c.V0) {
                                c.A0 = 4;
                            }
                            else {
                                c.A0 = 4;
                                c.S1 = 1;
                                mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                                c.A0 = 4;
                            }
                        }
                        // Asks the function at 2147745792−14408 for a record with A0=4 and A1=1. A
                        // result of −1, read as signed 16 bits, leaves the sub-step at 0, so the
                        // request repeats on the next pass.
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14408);
                        c.A1 = 1;
                        c.RA = 2149297216;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295;
                        if (c.A0 == c.V0) {
                            c.V0 = c.A0 << 1;
                            break;
                        }
                        // Saves the record index in +100 and sets bit 0x800000 in +52. The
                        // finishing branch clears this bit again.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        c.V1 = 8388608;
                        mem.WriteU32(c.S0 + 100, c.A0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        // Starting record values: +26=26 and +14=368. Bytes +24, +37, +48 and +49
                        // get 32. Three bytes in each 12-byte slot (+4..+6 up to +40..+42) get
                        // 128. +12, +13, +25 and +36 get 0. +50 gets 8.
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
                        // Record +38 becomes entity +36 plus 1. Then the sub-step advances to 1.
                        c.V0 = mem.ReadU16(c.S0 + 36);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        break;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        break;
                    }
                    // Sub-step 2. It calls 2149294652 with the kind and increments the counter at
                    // +138, which is compared as signed 16 bits against 17.
                    c.A0 = c.S1;
                    c.RA = 2149297732;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149294652);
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
                    c.A0 = c.A0 + 1;
                    c.V1 = c.A0;
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                    // Counts 17 and above shrink the square: size = 32 − count. The bytes at
                    // +40..+42 each drop by 8 and are copied to all four slots. Starting from 128,
                    // sixteen drops of 8 reach 0 at count 32.
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 138, (ushort)c.V1);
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
                    }
                    else {
                        mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                        c.A2 = c.V1;
                        mem.WriteU16(c.S0 + 86, (ushort)0);
                    }
                    // Corners are rewritten at ±size around +2 and +6. Example: +2=100 with size 5
                    // gives 95 and 105. The halfword math wraps.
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
                    // At count 32 (size 0) the record is released through 2147745792−14412. Then
                    // +128 becomes 208, the step becomes 3, the sub-step resets, and bit 0x800000
                    // in +52 is cleared with the mask 0xFF7FFFFF.
                    c.V1 = ((uint)(short)mem.ReadU16(c.S0 + 138));
                    c.V0 = 32;
                    if (c.V1 == c.V0) {
                        c.A0 = mem.ReadU32(c.S0 + 100);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14412);
                        c.RA = 2149298012;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = 4286513152;
                        c.A0 = c.A0 | 65535;
                        c.V1 = mem.ReadU32(c.S0 + 52);
                        c.V0 = 208;
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46, (ushort)0);
                        c.V1 = c.V1 & c.A0;
                        mem.WriteU32(c.S0 + 52, c.V1);
                    }
                    break;
                }
                // Large-frame setup. The global word at 2147745792−13920 decides which path runs.
                case 2149298620: {
                    largeFrame = true;
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 13920);
                    if (c.V0 == 0) {
                        c.A0 = 0;
                    }
                    else {
                        // When that word is nonzero, +40 gets 2149318656−22744, +48 is cleared,
                        // +38 is set to 3, and SetStep runs with A0=0. The method then calls
                        // itself on the same entity, which runs its own full prologue and
                        // epilogue. blink stays false.
                        c.A0 = 0;
                        c.V0 = 2149318656;
                        c.V0 = c.V0 - 22744;
                        mem.WriteU32(c.S0 + 40, c.V0);
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 48, (ushort)0);
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.RA = 2149298668;
                        SetStep_rbo5(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149298676;
                        EntityPrizeDrop_rbo5(c, m);
                        break;
                    }
                    // Otherwise InitializeEntity uses the same descriptor as the small-frame
                    // setup, +124 is cleared, and blink is requested.
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 964;
                    c.RA = 2149298700;
                    InitializeEntity_rbo5(c, m);
                    mem.WriteU16(c.S0 + 124, (ushort)0);
                    blink = true;
                    break;
                }
                // Large-frame spawn probe. Flag bits 0–2 destroy the entity, as in the small-frame
                // probe.
                case 2149298708: {
                    largeFrame = true;
                    c.A2 = c.SP + 16;
                    c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                    c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A3 = 0;
                    c.RA = 2149298740;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 7;
                    if (c.V0 != 0) {
                        c.S1 = 0;
                        c.A0 = c.S0;
                        c.RA = 2149299900;
                        DestroyEntity_rbo5(c, m);
                        blink = true;
                        break;
                    }
                    // Scans the 32 halfwords at 2149384192+17352 for the first zero. The shift
                    // pair turns S1 into a byte offset of S1*2. Example: entries 3, 7, 0 leave
                    // S1=2. A full table leaves S1=32.
                    c.S1 = 0;
                    c.S5 = 2149384192;
                    c.S5 = c.S5 + 17352;
                    c.V0 = c.S1 << 16;
                    while (true) {
                        // Interrupts.Poll runs on every pass of the scan loop.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = mem.ReadU16(c.V0);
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
                    // The slot index is sign-extended into S4. Only indexes below 32 go on to
                    // allocate.
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                    bool allocated = false;
                    if (c.V0 != 0) {
                        // Marks the +148 bit exactly as the small-frame spawn probe does.
                        c.V0 = ((uint)(short)mem.ReadU16(c.S0 + 148));
                        if (c.V0 == 0) {
                            c.A0 = c.V0;
                        }
                        else {
                            c.A0 = c.V0;
                            c.A0 = c.A0 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7;
                            c.V0 = 1;
                            c.At = 2147745792;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU8(c.At - 16484);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = 2147745792;
                            c.At = c.At + c.A1;
                            mem.WriteU8(c.At - 16484, (byte)c.V1);
                        }
                        // Requests a record with A0=4 and A1=1. S3 holds the result sign-extended
                        // from 16 bits, and only values other than −1 count as allocated.
                        c.A0 = 4;
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14408);
                        c.A1 = 1;
                        c.RA = 2149298932;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295;
                        if (c.S3 != c.V0) {
                            c.V1 = 8388608;
                            allocated = true;
                        }
                        else {
                            c.V1 = 8388608;
                        }
                    }
                    // A full slot table or a failed request destroys the entity, and blink stays
                    // false.
                    if (!allocated) {
                        c.A0 = c.S0;
                        c.RA = 2149298960;
                        DestroyEntity_rbo5(c, m);
                        break;
                    }
                    // Saves the record index in +100, sets bit 0x800000 in +52, and writes 480
                    // into the chosen slot so the next scan skips it.
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    mem.WriteU32(c.S0 + 100, c.S3);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 480;
                    mem.WriteU16(c.V0, (ushort)c.V1);
                    // The low 16 bits of S2 choose the table. Values below 169 use 52-byte entries
                    // at the pointer in 2147745792−14288 and read halfwords +44/+46. Values from
                    // 169 up subtract 169 and use 32-byte entries at 2147745792−14284, reading
                    // +24/+26. Example: 170 gives entry 1 at offset 32.
                    c.V1 = c.S2 & 65535;
                    c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 140, (ushort)c.S1);
                        c.S2 = c.S2 - 169;
                        c.V0 = c.S2 & 65535;
                        c.V1 = 2147745792;
                        c.V1 = mem.ReadU32(c.V1 - 14284);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = mem.ReadU16(c.V0 + 24);
                        c.A1 = mem.ReadU16(c.V0 + 26);
                    }
                    else {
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
                    }
                    // Passes those two halfwords and the slot index to the function at
                    // 2147745792−14292.
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14292);
                    c.A2 = c.S4;
                    c.RA = 2149299116;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Record bytes come from the slot. (slot&7)<<4 is ORed with 1 and 15, and
                    // (slot&24)<<1 with 129 and 143. Example: slot 10 gives 33, 47, 145 and 159,
                    // and +14 becomes 474.
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.A3 = c.V0 + c.V1;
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
                    // Record +38 and entity +124 both get 128, and +50 gets 6. +124 is the value
                    // the blink countdown in the epilogue starts from.
                    mem.WriteU16(c.A3 + 38, (ushort)c.V1);
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU16(c.S0 + 124, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    blink = true;
                    break;
                }
                // Large-frame falling. It uses the same upper probe, the lower-probe landing with
                // 240, and CheckFieldCollision as the small-frame nonzero kinds.
                case 2149299260: {
                    largeFrame = true;
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 >= 0) {
                        c.A2 = c.SP + 16;
                    }
                    else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                        c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 - 7;
                        c.RA = 2149299308;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            mem.WriteU32(c.S0 + 12, 0);
                        }
                    }
                    c.RA = 2149299340;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = ((uint)(short)mem.ReadU16(c.S0 + 2));
                    c.A1 = ((uint)(short)mem.ReadU16(c.S0 + 6));
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 + 7;
                    c.RA = 2149299376;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    bool landed = false;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        if ((int)c.V0 <= 0) {
                            c.V0 = 240;
                        }
                        else {
                            c.V0 = 240;
                            mem.WriteU32(c.S0 + 8, 0);
                            mem.WriteU32(c.S0 + 12, 0);
                            c.A0 = mem.ReadU16(c.SP + 40);
                            c.V1 = mem.ReadU16(c.S0 + 44);
                            mem.WriteU8(c.S0 + 128, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                            landed = true;
                        }
                    }
                    if (!landed) {
                        c.RA = 2149299464;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290220);
                    }
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3940;
                    c.A1 = 2;
                    c.RA = 2149299480;
                    CheckFieldCollision_rbo5(c, m);
                    blink = true;
                    break;
                }
                // Large-frame wait. It calls 2149294652 with A0=1. While bit 15 of +48 is set, it
                // writes 16 into this entity's slot (index +140) and leaves the counter alone.
                case 2149299488: {
                    largeFrame = true;
                    blink = true;
                    c.A0 = 1;
                    c.RA = 2149299496;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149294652);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 32768;
                    if (c.V0 != 0) {
                        c.V1 = 16;
                        c.V0 = ((uint)(short)mem.ReadU16(c.S0 + 140));
                        c.V0 = c.V0 << 1;
                        c.At = 2149384192;
                        c.At = c.At + c.V0;
                        mem.WriteU16(c.At + 17352, (ushort)c.V1);
                        break;
                    }
                    // Otherwise it counts byte +128 down. At zero it reloads 80 and advances the
                    // step.
                    c.V1 = 16;
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0) {
                        c.V1 = 80;
                        break;
                    }
                    c.V1 = 80;
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU8(c.S0 + 128, (byte)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                // Countdown to destruction. While it runs, record +50 alternates by bit 1 of the
                // new count. Example: 79 and 78 give 8, 77 and 76 give 2.
                case 2149299596: {
                    largeFrame = true;
                    blink = true;
                    c.A0 = 1;
                    c.RA = 2149299604;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149294652);
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.A0 = c.V0 + 255;
                    c.V0 = c.A0;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 2149299900;
                        DestroyEntity_rbo5(c, m);
                        break;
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
                    }
                    else {
                        c.V0 = 8;
                        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                        break;
                    }
                    c.V0 = 2;
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    break;
                }
                // Pickup. If the word at 2148073472+29712 is nonzero, the word at +29716 is passed
                // to 2147745792−14412 and the flag word is cleared.
                case 2149299708: {
                    largeFrame = true;
                    blink = true;
                    c.S1 = 2148073472;
                    c.S1 = c.S1 + 29712;
                    c.V0 = mem.ReadU32(c.S1);
                    if (c.V0 != 0) {
                        c.A0 = 2148073472;
                        c.A0 = mem.ReadU32(c.A0 + 29716);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14412);
                        c.RA = 2149299760;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        mem.WriteU32(c.S1, 0);
                    }
                    // Calls the function at 2147745792−14372 with A0=1660.
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1660;
                    c.RA = 2149299784;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Uses the same 169 split as the slot case. A1 becomes 0 for the first table
                    // and 2 for the second, and A0 keeps the adjusted index.
                    c.A0 = c.S2 & 65535;
                    c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.A0 << 1;
                        c.S2 = c.S2 - 169;
                        c.A0 = c.S2 & 65535;
                        c.A1 = 2;
                        c.V1 = 2147745792;
                        c.V1 = mem.ReadU32(c.V1 - 14284);
                        c.V0 = c.A0 << 5;
                    } else {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 2147745792;
                        c.V1 = mem.ReadU32(c.V1 - 14288);
                        c.V0 = c.V0 << 2;
                    }
                    // S1 takes the first word of the chosen entry. The function at
                    // 2147745792−14260 then receives the index in A0 and the table selector in A1.
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 2147745792;
                    c.V1 = mem.ReadU32(c.V1 - 14260);
                    c.S1 = mem.ReadU32(c.V0);
                    c.RA = 2149299880;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                    // BottomCornerText receives that entry word and 1. Then the entity is
                    // destroyed.
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.RA = 2149299892;
                    BottomCornerText_rbo5(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149299900;
                    DestroyEntity_rbo5(c, m);
                    break;
                }
                // A handler address no case matches is called through Dispatcher and the method
                // returns at once, so neither epilogue runs.
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // The small frame restores RA, S1 and S0 and pops the 88 bytes reserved at entry.
        if (!largeFrame) {
            c.RA = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
            return;
        }
        // Blinking runs only once the step is 2 or more. +124 is decremented but never below 0,
        // and BlinkItem gets the entity and the remaining count. Example: 128 becomes 127.
        if (blink) {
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
                c.RA = 2149299964;
                BlinkItem_rbo5(c, m);
            }
        }
        // The large frame restores RA and S0 through S5 from SP+64 to SP+88 and pops 96 bytes.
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
