/*
 * Runs one update of an entity whose record address arrives in A0, working on an emulated CPU
 * context and memory. If bit value 4 of a global flag word is clear, the entity is destroyed;
 * otherwise a first call (zero step halfword at +44) fills in its starting fields. Each later
 * update then copies fields from globals, derives an angle offset and speed, and moves the entity
 * with rcos and rsin. A jump table keyed by the halfword at base+13318 applies per-mode tweaks;
 * one case ends the update early, and unmatched entries go to Dispatcher.Call. Later steps may
 * play a sound, pick a step through func_8011A328, and spawn a factory through
 * CreateEntFactoryFromEntity_dra under a shared global countdown.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static partial class SoTN_dra {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801309B4(CpuContext c, IMemory m)
        {
            // All accesses go through PSMemory, so the IMemory passed in must be that type or the
            // cast throws.
            var a = (PSMemory)m;
            // 2147942400 serves as a base for many global reads below; each offset selects a
            // separate global.
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0+12076);
            // Opens a 32-byte frame and saves S0, S1, S2 and RA at offsets 16 to 28; RestoreFrame
            // reads the same slots, so the two sets of offsets must stay in step.
            c.SP = c.SP-32;
            a.WriteU32(c.SP+20, c.S1);
            // S1 keeps the entity address for the rest of the method.
            c.S1 = c.A0;
            a.WriteU32(c.SP+28, c.RA);
            a.WriteU32(c.SP+24, c.S2);
            // Only bit value 4 of the global word matters; when it is clear the entity is
            // destroyed and nothing else runs.
            c.V0 = c.V0 & 4;
            a.WriteU32(c.SP+16, c.S0);
            if(c.V0 == 0) {
                c.RA = 2148731364;
                DestroyEntity_dra(c, m);
                RestoreFrame();
                return;
            }
            // A zero step at +44 marks the first call; the block sets starting fields and bumps
            // the step to 1 so it runs once.
            c.V0 = a.ReadU16(c.S1+44);
            if(c.V0 == 0) {
                c.V0 = 15;
                a.WriteU16(c.S1+84, (ushort)c.V0);
                c.V0 = 126;
                a.WriteU16(c.S1+90, (ushort)c.V0);
                c.V0 = 68550656;
                a.WriteU32(c.S1+52, c.V0);
                c.V0 = 1;
                a.WriteU16(c.S1+82, (ushort)c.V0);
                c.V0 = 4;
                a.WriteU16(c.S1+80, (ushort)c.V0);
                c.V0 = 2148204544;
                c.V0 = c.V0+2748;
                a.WriteU32(c.S1+76, c.V0);
                c.V0 = 10;
                a.WriteU8(c.S1+70, (byte)c.V0);
                c.V0 = 8;
                a.WriteU8(c.S1+71, (byte)c.V0);
                c.V0 = a.ReadU16(c.S1+44);
                c.V1 = 72;
                a.WriteU16(c.S1+86, (ushort)c.V1);
                c.V0 = c.V0+1;
                a.WriteU16(c.S1+44, (ushort)c.V0);
            }
            // Each update refreshes the entity: +36 gets the halfword at base+13308 plus 2, +20
            // and +22 copy halfwords, and +0 and +4 copy two global words, the second raised by
            // 262144 (4 << 16).
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13308);
            c.A0 = 2148794368;
            c.A0 = a.ReadU32(c.A0-31696);
            c.V0 = c.V0+2;
            a.WriteU16(c.S1+36, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13292);
            a.WriteU16(c.S1+20, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0+16656);
            c.A1 = c.A0-2048;
            a.WriteU32(c.S1, c.V0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1+16660);
            c.V0 = 68550656;
            // +52 is reset to the value the first-call block wrote, so bits cleared by the mode
            // case below come back on the next call.
            a.WriteU32(c.S1+52, c.V0);
            c.V0 = 262144;
            c.V1 = c.V1+c.V0;
            // The angle offset is the global word minus 2048, clamped to ±384: 2200 gives 152,
            // 3000 gives 384, 1000 gives -384 (4294966912 in the unsigned register).
            c.V0 = ((int)(c.A0) < 2433) ? 1u : 0u;
            a.WriteU32(c.S1+4, c.V1);
            if(c.V0 == 0) {
                c.A1 = 384;
            }
            c.V0 = ((int)(c.A0) < 1664) ? 1u : 0u;
            // S2 is the base speed, 11, which later cases and the angle adjust.
            c.S2 = 11;
            if(c.V0 != 0) {
                c.A1 = 4294966912;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13294);
            a.WriteU16(c.S1+22, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0+13318);
            c.V1 = c.V0-1;
            // The unsigned compare of mode-1 against 9 accepts only modes 1 to 9; mode 0 wraps to
            // a huge value and skips the table.
            c.V0 = (c.V1 < 9) ? 1u : 0u;
            c.S0 = c.A1;
            if(c.V0 != 0) {
                // The entry is read from a word table at (mode-1)*4 and matched against fixed
                // values; any other entry goes to Dispatcher.Call, which ends this method at once.
                c.V0 = c.V1 << 2;
                c.At = 2148401152;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At+8112);
                switch (c.V0) {
                // When the global word at base+2324 equals 1, the offset grows by 256.
                case 2148731656:
                    c.V1 = 2148204544;
                    c.V1 = a.ReadU32(c.V1+2324);
                    c.V0 = 1;
                    if(c.V1 == c.V0) {
                        c.S0 = c.S0+256;
                    }
                    break;
                // This case branches on the same global word: 1 and negative values change
                // nothing, 0 tests another halfword, 2 changes speed and offset, and 3 or more
                // does nothing.
                case 2148731684:
                    c.V1 = 2148204544;
                    c.V1 = a.ReadU32(c.V1+2324);
                    c.V0 = 1;
                    if(c.V1 == c.V0) {
                        c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                        break;
                    }
                    c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                    if(c.V0 != 0) {
                        c.V0 = 33;
                        if(c.V1 != 0) break;
                        c.V1 = 2147942400;
                        // With the word at 0, a signed halfword of 33 moves +2 by 4 (minus 4 when
                        // the halfword at base+13292 is nonzero) and selects 73 for +86; 34
                        // selects 74 without moving; any other value breaks out.
                        c.V1 = (uint)(int)(short)a.ReadU16(c.V1+13358);
                        if(c.V1 == c.V0) {
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU16(c.V0+13292);
                            if(c.V0 == 0) {
                                c.V0 = a.ReadU16(c.S1+2);
                                c.V0 = c.V0+4;
                            } else {
                                c.V0 = a.ReadU16(c.S1+2);
                                c.V0 = c.V0-4;
                            }
                            a.WriteU16(c.S1+2, (ushort)c.V0);
                            c.A0 = 73;
                        } else {
                            c.V0 = 34;
                            if(c.V1 != c.V0) break;
                            c.A0 = 74;
                        }
                        // Mask 0xFFF2FFFF clears three bits of +52, then the method returns early
                        // and skips movement and all later steps for this call.
                        c.V0 = 4293853184;
                        c.V0 = c.V0 | 65535;
                        c.V1 = a.ReadU32(c.S1+52);
                        a.WriteU16(c.S1+86, (ushort)c.A0);
                        c.V1 = c.V1 & c.V0;
                        a.WriteU32(c.S1+52, c.V1);
                        RestoreFrame();
                        return;
                    }
                    c.V0 = 2;
                    // Mode entry 2 adds a table word, indexed by the halfword at base+13352, to
                    // the speed. It lowers the offset by 128 unless the global word equals 2560 or
                    // 1536, which cancel that drop.
                    if(c.V1 == c.V0) {
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU16(c.V0+13352);
                        c.V0 = c.V0 << 2;
                        c.At = 2148204544;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At+2796);
                        c.V1 = 2148794368;
                        c.V1 = a.ReadU32(c.V1-31696);
                        c.S2 = c.S2+c.V0;
                        c.V0 = 2560;
                        c.S0 = c.S0-128;
                        if(c.V1 == c.V0) {
                            c.S0 = c.S0+128;
                        }
                        c.V0 = 1536;
                        if(c.V1 == c.V0) {
                            c.S0 = c.S0+128;
                        }
                    }
                    break;
                case 2148731952:
                    // Lowers the offset by 256 but not below -384: 200 becomes -56, while -300
                    // would give -556 and is set to -384.
                    c.S0 = c.S0-256;
                    c.V0 = ((int)(c.S0) < -384) ? 1u : 0u;
                    if(c.V0 != 0) {
                        c.S0 = 4294966912;
                    }
                    break;
                case 2148731976:
                    // Lowers the offset by 64 only when the global word equals 2.
                    c.V1 = 2148204544;
                    c.V1 = a.ReadU32(c.V1+2324);
                    c.V0 = 2;
                    if(c.V1 == c.V0) {
                        c.S0 = c.S0-64;
                    }
                    break;
                case 2148732000:
                    break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            // Speed shrinks by offset >> 7 (arithmetic): offset 384 takes 3 off 11, leaving 8, and
            // -384 adds 3, giving 14.
            c.V0 = (uint)((int)(c.S0) >> 7);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13292);
            c.S2 = c.S2-c.V0;
            // A nonzero halfword at base+13292 mirrors the angle as 2048 minus the offset.
            if(c.V1 != 0) {
                c.V0 = 2048;
                c.S0 = c.V0-c.S0;
            }
            c.A0 = c.S0;
            c.RA = 2148732040;
            // Each rcos or rsin result in V0 is shifted right 4, multiplied by the speed and
            // shifted right 8, so 4096 becomes 256, times 8 is 2048, giving 8. The cosine part is
            // added to +2; the sine part is subtracted from +6.
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)(c.V0) >> 4);
            {long _p = (long)((int)(c.V0))*(long)((int)(c.S2)); c.LO = (uint)_p; c.HI = (uint)(_p >> 32); }
            c.A0 = c.S0;
            c.V1 = a.ReadU16(c.S1+2);
            c.V0 = c.LO;
            c.V0 = (uint)((int)(c.V0) >> 8);
            c.V1 = c.V1+c.V0;
            a.WriteU16(c.S1+2, (ushort)c.V1);
            c.RA = 2148732076;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)(c.V0) >> 4);
            {long _p = (long)((int)(c.V0))*(long)((int)(c.S2)); c.LO = (uint)_p; c.HI = (uint)(_p >> 32); }
            c.V1 = a.ReadU16(c.S1+6);
            c.V0 = c.LO;
            c.V0 = (uint)((int)(c.V0) >> 8);
            c.V1 = c.V1-c.V0;
            a.WriteU16(c.S1+6, (ushort)c.V1);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13318);
            c.V0 = 8;
            // The sound plays only in modes other than 0 and 8, with a nonzero global flag and a
            // signed +82 of -1. Playing it zeroes +82 and +80, so it fires once.
            if(c.V1 != c.V0 && c.V1 != 0) {
                c.V0 = 2148794368;
                c.V0 = a.ReadU32(c.V0-31676);
                bool sfxEnabled = c.V0 != 0;
                c.V0 = uint.MaxValue;
                if(sfxEnabled) {
                    c.V1 = (uint)(int)(short)a.ReadU16(c.S1+82);
                    if(c.V1 == c.V0) {
                        c.A0 = 1783;
                        c.RA = 2148732176;
                        PlaySfx(c, m);
                        a.WriteU16(c.S1+82, (ushort)0);
                        a.WriteU16(c.S1+80, (ushort)0);
                    }
                }
            }
            // +80 indexes a word table whose entry is added to +2, negated when the halfword at
            // base+13292 is nonzero; the first call sets +80 to 4 and the sound path sets it to 0.
            c.V0 = a.ReadU16(c.S1+80);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13292);
            c.V0 = c.V0 << 2;
            c.At = 2148204544;
            c.At = c.At + c.V0;
            c.S2 = a.ReadU32(c.At+2772);
            if(c.V1 != 0) {
                c.S2 = 0-c.S2;
            }
            c.V0 = a.ReadU16(c.S1+2);
            c.V0 = c.V0+c.S2;
            a.WriteU16(c.S1+2, (ushort)c.V0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1+13318);
            c.V0 = 2;
            // setStep chooses between calling func_8011A328 with A0 as the entity and A1 as 4 or
            // 14, then writing 3 to +58, or just writing 0 to +60.
            bool setStep = false;
            // Mode 2 with the global word equal to 4 selects A1 = 4; otherwise +86 decides.
            if(c.V1 == c.V0) {
                c.V0 = 4;
                c.V1 = 2148204544;
                c.V1 = a.ReadU32(c.V1+2324);
                c.A0 = c.S1;
                if(c.V1 == c.V0) {
                    c.A1 = 4;
                    setStep = true;
                }
            } else {
                c.V0 = 4;
            }
            if(!setStep) {
                c.V1 = a.ReadU16(c.S1+86);
                c.V0 = c.V1-72;
                // Unsigned +86 minus 72 below 2 matches only 72 and 73, which skip the call; 74
                // also skips, and any other value calls with A1 = 14.
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if(c.V0 != 0) {
                    c.V0 = c.V1 << 16;
                } else {
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V1 = 74;
                    c.A0 = c.S1;
                    if(c.V0 != c.V1) {
                        c.A1 = 14;
                        setStep = true;
                    }
                }
            }
            if(setStep) {
                c.RA = 2148732340;
                func_8011A328(c, m);
                c.V0 = 3;
                a.WriteU16(c.S1+58, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1+60, (ushort)0);
            }
            c.V0 = (uint)(int)(short)a.ReadU16(c.S1+82);
            // A negative +82 enables spawning under a global countdown. A nonzero count is
            // decremented and the method returns, so after a reset to 64 the spawn check runs
            // again only on the 65th call.
            if((int)(c.V0) < 0) {
                c.V0 = 2148794368;
                c.V0 = a.ReadU32(c.V0-31672);
                if(c.V0 != 0) {
                    c.V0 = c.V0-1;
                    c.At = 2148794368;
                    a.WriteU32(c.At-31672, c.V0);
                    RestoreFrame();
                    return;
                }
                c.V0 = c.V0-1;
                c.V0 = 2148073472;
                c.V0 = a.ReadU32(c.V0+29768);
                // Spawning also needs the global word read here to be at least 25 (signed).
                c.V0 = ((int)(c.V0) < 25) ? 1u : 0u;
                if(c.V0 == 0) {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0+13292);
                    // The spawn point is the entity moved 4 along +2 (-4 when the halfword at
                    // base+13292 is nonzero) and 2 along +6. Both shifts are undone after the
                    // call, so the entity ends where it started.
                    c.S0 = 4;
                    if(c.V0 != 0) {
                        c.S0 = 4294967292;
                    }
                    c.A0 = c.S1;
                    // A1 becomes 851968 | 4 = 851972, passed with A2 = 0.
                    c.A1 = 851968;
                    c.A1 = c.A1 | 4;
                    c.A2 = 0;
                    c.V0 = a.ReadU16(c.S1+2);
                    c.V1 = a.ReadU16(c.S1+6);
                    c.V0 = c.S0+c.V0;
                    c.V1 = c.V1+2;
                    a.WriteU16(c.S1+2, (ushort)c.V0);
                    a.WriteU16(c.S1+6, (ushort)c.V1);
                    c.RA = 2148732500;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.V0 = 64;
                    c.At = 2148794368;
                    a.WriteU32(c.At-31672, c.V0);
                    c.V0 = a.ReadU16(c.S1+6);
                    c.V1 = a.ReadU16(c.S1+2);
                    c.V0 = c.V0-2;
                    c.V1 = c.V1-c.S0;
                    a.WriteU16(c.S1+6, (ushort)c.V0);
                    a.WriteU16(c.S1+2, (ushort)c.V1);
                }
            }
            RestoreFrame();

            // Reloads RA and S0 to S2 from the entry slots and pops the 32-byte frame. The exits
            // after the destroy, after the +52 mask, during the countdown and at the end all call
            // it.
            void RestoreFrame()
            {
                c.RA = a.ReadU32(c.SP+28);
                c.S2 = a.ReadU32(c.SP+24);
                c.S1 = a.ReadU32(c.SP+20);
                c.S0 = a.ReadU32(c.SP+16);
                c.SP = c.SP+32;
            }
        }
    }
}
