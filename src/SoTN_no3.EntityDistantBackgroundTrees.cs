using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {
    /// <summary>
    /// Step 0 builds a chain of 52-byte records, step 1 scrolls it, and any other step only
    /// restores registers. Every path leaves through the shared restore at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDistantBackgroundTrees(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP = c.SP - 24;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20, c.RA);
        c.V1   = ram.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 128;
                goto block_24;
            }
            c.V0 = 128;
            goto block_25;
        }
        c.A0   = 2149056512;
        c.A0   = c.A0 + 2768;
        c.RA   = 2149310192;
        InitializeEntity_no3(c, m);
        c.A0   = 4;
        c.V0   = 2147745792;
        // The table entry is called with 4 and 9. Only the low 16 bits of its result are kept,
        // sign-extended, as the record index.
        c.V0   = ram.ReadU32(c.V0 - 14408);
        c.A1   = 9;
        c.RA   = 2149310216;
        Dispatcher.Call(c, m, c.V0);
        c.V0   = c.V0 << 16;
        c.A1   = (uint)((int)c.V0 >> 16);
        // Index 0 means there is no chain, and the entity removes itself at once.
        if (c.A1 != 0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S0;
            c.RA = 2149310240;
            DestroyEntity_no3(c, m);
            goto block_25;
        }
        // The shift-and-add steps give 3, 13, then 52 times the index, so records are 52 bytes
        // apart: index 2 lands at base+104.
        c.V0   = c.V0 + c.A1;
        c.V0   = c.V0 << 2;
        c.V0   = c.V0 + c.A1;
        c.V0   = c.V0 << 2;
        c.V1   = 2148007936;
        c.V1   = c.V1 + 28652;
        c.A0   = c.V0 + c.V1;
        c.A2   = 0;
        c.V0   = 128;
        ram.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = 16;
        ram.WriteU16(c.S0 + 104, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0 + 52);
        c.V1 = 142606336;
        // The index is kept at +100 so step 1 finds the same chain without repeating the call.
        ram.WriteU32(c.S0 + 100, c.A1);
        c.V0 = c.V0 | c.V1;
        if (c.A0 == 0) {
            ram.WriteU32(c.S0 + 52, c.V0);
            goto block_25;
        }
        ram.WriteU32(c.S0 + 52, c.V0);
        c.T4 = 14;
        c.T3 = 103;
        c.T2 = 97;
        c.T1 = 127;
        c.T0 = 225;
        c.A3 = 255;
        c.A1 = 192;
        c.V1 = 227;
        ram.WriteU16(c.A0 + 32, (ushort)c.A2);
        // Each record's first word links to the next, and the walk ends at a zero link. Left edges
        // go 0, 30, 60 and each right edge is left plus 30, so records sit side by side.
        while (true) {
            Interrupts.Poll(c, m);
            ram.WriteU16(c.A0 + 8, (ushort)c.A2);
            c.A2   = c.A2 + 30;
            c.V0   = 64;
            ram.WriteU16(c.A0 + 26, (ushort)c.T4);
            ram.WriteU16(c.A0 + 14, (ushort)c.T3);
            ram.WriteU8(c.A0 + 36, (byte)c.T2);
            ram.WriteU8(c.A0 + 12, (byte)c.T2);
            ram.WriteU8(c.A0 + 48, (byte)c.T1);
            ram.WriteU8(c.A0 + 24, (byte)c.T1);
            ram.WriteU8(c.A0 + 25, (byte)c.T0);
            ram.WriteU8(c.A0 + 13, (byte)c.T0);
            ram.WriteU8(c.A0 + 49, (byte)c.A3);
            ram.WriteU8(c.A0 + 37, (byte)c.A3);
            ram.WriteU16(c.A0 + 44, (ushort)c.A2);
            ram.WriteU16(c.A0 + 20, (ushort)c.A2);
            ram.WriteU16(c.A0 + 22, (ushort)c.A1);
            ram.WriteU16(c.A0 + 10, (ushort)c.A1);
            ram.WriteU16(c.A0 + 46, (ushort)c.V1);
            ram.WriteU16(c.A0 + 34, (ushort)c.V1);
            ram.WriteU16(c.A0 + 38, (ushort)c.V0);
            ram.WriteU16(c.A0 + 50, 0);
            c.A0 = ram.ReadU32(c.A0);
            if (c.A0 == 0) {
                goto block_25;
            }
            ram.WriteU16(c.A0 + 32, (ushort)c.A2);
        }

        block_24: ;
        // +2 is snapped back to 128 every frame and the drift is applied to the chain instead. If
        // +2 had reached 131, the delta is -3 and every record's edges move 3 to the right.
        c.A0   = ram.ReadU16(c.S0 + 2);
        ram.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0   = 128;
        c.V1   = ram.ReadU32(c.S0 + 100);
        c.A2   = c.V0 - c.A0;
        c.V0   = c.V1 << 1;
        c.V0   = c.V0 + c.V1;
        c.V0   = c.V0 << 2;
        c.V0   = c.V0 + c.V1;
        c.V0   = c.V0 << 2;
        c.V1   = 2148007936;
        c.V1   = c.V1 + 28652;
        c.A0   = c.V0 + c.V1;
        if (c.A0 != 0) {
            do { 
                Interrupts.Poll(c, m);
                c.V0   = ram.ReadU16(c.A0 + 32);
                c.V0   = c.V0 - c.A2;
                // The right edge is rebuilt from the new left edge, keeping the 30-wide span.
                c.V1   = c.V0 + 30;
                ram.WriteU16(c.A0 + 32, (ushort)c.V0);
                ram.WriteU16(c.A0 + 8, (ushort)c.V0);
                ram.WriteU16(c.A0 + 44, (ushort)c.V1);
                ram.WriteU16(c.A0 + 20, (ushort)c.V1);
                c.A0 = ram.ReadU32(c.A0);
            } while (c.A0 != 0);
        }

        block_25: ;
        c.RA                     = ram.ReadU32(c.SP + 20);
        c.S0                     = ram.ReadU32(c.SP + 16);
        c.SP                     = c.SP + 24;
    }

    /// <summary>
    /// One-shot spawner: fills up to two free slots as kind 17, with params 12 and 11, then
    /// destroys itself even when no slot was found.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBackgroundCastleWall(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 24, c.S2);
        c.S2   = c.A0;
        c.A0   = 2148007936;
        c.A0   = c.A0 - 16168;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1   = c.A0 + 12032;
        c.A1   = c.S1;
        ram.WriteU32(c.SP + 28, c.RA);
        ram.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149310636;
        Dispatcher.Call(c, m, 2149340372);
        c.S0 = c.V0;
        // A failed first search also skips the second spawn.
        if (c.S0 == 0) {
            c.A0 = 17;
        } else {
            c.A0 = 17;
            c.A1 = c.S0;
            c.RA = 2149310656;
            CreateEntityFromCurrentEntity_no3(c, m);
            // The second search starts from the slot just filled, not from the start of the range.
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.V0 = 12;
            c.S1 = 128;
            ram.WriteU16(c.A0 + 48, (ushort)c.V0);
            ram.WriteU16(c.A0 + 104, (ushort)c.S1);
            c.RA = 2149310684;
            Dispatcher.Call(c, m, 2149340372);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 17;
            } else {
                c.A0 = 17;
                c.A1 = c.S0;
                c.RA = 2149310704;
                CreateEntityFromCurrentEntity_no3(c, m);
                c.V0 = 11;
                ram.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 2);
                c.V1 = 192;
                ram.WriteU16(c.S0 + 6, (ushort)c.S1);
                ram.WriteU16(c.S0 + 104, (ushort)c.V1);
                // The second piece sits 64 to the right of the copied position, with +6 set to
                // 128.
                c.V0 = c.V0 + 64;
                ram.WriteU16(c.S0 + 2, (ushort)c.V0);
            }
        }
        c.A0   = c.S2;
        c.RA   = 2149310744;
        DestroyEntity_no3(c, m);
        c.RA                     = ram.ReadU32(c.SP + 28);
        c.S2                     = ram.ReadU32(c.SP + 24);
        c.S1                     = ram.ReadU32(c.SP + 20);
        c.S0                     = ram.ReadU32(c.SP + 16);
        c.SP                     = c.SP + 32;
    }

    /// <summary>
    /// The step at +44 indexes a five-entry jump table, and values of 5 or more do nothing. S3
    /// keeps the last animation result and starts at 1, so the closing sound plays only when that
    /// result's low 16 bits are zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFlyingOwlAndLeaves(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP = c.SP - 40;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0   = c.A0;
        ram.WriteU32(c.SP + 28, c.S3);
        ram.WriteU32(c.SP + 32, c.RA);
        ram.WriteU32(c.SP + 24, c.S2);
        ram.WriteU32(c.SP + 20, c.S1);
        c.V1   = ram.ReadU16(c.S0 + 44);
        // S1 points at a global record whose signed halfword at +10 gates the next step. The
        // leaf-spawning path reuses S1 as a counter.
        c.S1   = 2147942400;
        c.S1   = c.S1 + 12420;
        c.V0   = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0) {
            c.S3 = 1;
        } else {
            c.S3 = 1;
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At + 29740);
            uint switchValue_0 = c.V0;
            if (switchValue_0 <= 2149310972) {
            if (switchValue_0 == 2149310852) {
                goto block_9;
            }
            if (switchValue_0 == 2149310972) {
                goto block_15;
            }
            } else {
            if (switchValue_0 == 2149311012) {
                goto block_19;
            }
            if (switchValue_0 == 2149311212) {
                goto block_27;
            }
            if (switchValue_0 == 2149311372) {
                goto block_34;
            }
            }
            // A table entry matching none of the known targets is called through the dispatcher,
            // and the method returns straight away.
            Dispatcher.Call(c, m, c.V0);
            return;

            block_9: ;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2816;
            c.RA = 2149310868;
            InitializeEntity_no3(c, m);
            c.V1 = ram.ReadU16(c.S0 + 48);
            c.V0 = 4294934529;
            ram.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 56;
            // A nonzero param at +48 selects the variant that starts 16 above, using 11, 384, 96
            // and 193. Zero gives 8, 32 and 191.
            if (c.V1 == 0) {
                ram.WriteU16(c.S0 + 86, (ushort)c.V0);
            } else {
                ram.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 11;
                ram.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 384;
                ram.WriteU16(c.S0 + 26, (ushort)c.V0);
                ram.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = 96;
                ram.WriteU8(c.S0 + 108, (byte)c.V0);
                c.V0 = 4294967280;
                ram.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = 193;
                goto block_35;
            }
            c.V0 = 8;
            ram.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 32;
            ram.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 191;

            block_35: ;
            ram.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 448;
            ram.WriteU16(c.S0 + 104, (ushort)c.V0);
            goto block_39;

            block_15: ;
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2);
            // This waits until the signed position at +2 drops below 224, then clears the counter
            // at +124 and advances the step.
            c.V0 = (uint)((int)c.V0 < 224 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.S3 & 65535;
                goto block_40;
            }
            c.V0 = c.S3 & 65535;
            c.V0 = ram.ReadU16(c.S0 + 44);
            ram.WriteU16(c.S0 + 124, (ushort)0);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto block_39;

            block_19: ;
            c.V0 = ram.ReadU16(c.S0 + 124);
            c.V1 = c.V0 + 1;
            // The counter is tested before the increment, so the call fires on the first frame
            // after the reset and then every eighth frame.
            c.V0 = c.V0 & 7;
            if (c.V0 != 0) {
                ram.WriteU16(c.S0 + 124, (ushort)c.V1);
            } else {
                ram.WriteU16(c.S0 + 124, (ushort)c.V1);
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14372);
                c.A0 = 1956;
                c.RA = 2149311056;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2);
            c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.S3 & 65535;
                goto block_40;
            }
            c.V0 = c.S3 & 65535;
            c.A0 = 3;
            c.RA = 2149311084;
            SetStep_no3(c, m);
            c.V0 = ram.ReadU16(c.S0 + 48);
            // A nonzero param only sets velocities 0x80000 and 0x30000. Zero sets 0xA0000 and
            // 0x1A000 (10 and 1.625 with 0x10000 as one) and spawns eight kind-96 children.
            if (c.V0 == 0) {
                c.V0 = 524288;
            } else {
                c.V0 = 524288;
                ram.WriteU32(c.S0 + 8, c.V0);
                c.V0 = 196608;
                ram.WriteU32(c.S0 + 12, c.V0);
                goto block_39;
            }
            c.V1 = 65536;
            c.V1 = c.V1 | 40960;
            c.S1 = 0;
            c.S2 = 2148007936;
            c.S2 = c.S2 - 10152;
            c.V0 = 655360;
            ram.WriteU32(c.S0 + 8, c.V0);
            ram.WriteU32(c.S0 + 12, c.V1);
            c.A0 = c.S2;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016;
                c.RA = 2149311160;
                Dispatcher.Call(c, m, 2149340372);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 96;
                } else {
                    c.A0 = 96;
                    c.A1 = c.S0;
                    c.RA = 2149311180;
                    CreateEntityFromCurrentEntity_no3(c, m);
                    // Child index at +48 runs 0 to 7. When no slot is found, that index is skipped
                    // and not reused.
                    ram.WriteU16(c.S0 + 48, (ushort)c.S1);
                }
                c.S1 = c.S1 + 1;
                c.V0 = c.S1 & 65535;
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.V0 = c.S3 & 65535;
            goto block_40;

            block_27: ;
            c.V0 = ram.ReadU16(c.S0 + 48);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6620;
                c.A1 = c.S0;
                c.RA = 2149311244;
                Dispatcher.Call(c, m, 2149338516);
                c.V1 = ram.ReadU32(c.S0 + 12);
                c.S3 = c.V0;
                // This variant loses 2560 from +12 every frame, with no floor.
                c.V1 = c.V1 - 2560;
                ram.WriteU32(c.S0 + 12, c.V1);
            } else {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6608;
                c.A1 = c.S0;
                c.RA = 2149311280;
                Dispatcher.Call(c, m, 2149338516);
                c.S3 = c.V0;
                c.V1 = ram.ReadU32(c.S0 + 12);
                c.V0 = 4294836224;
                // Here +12 drops by 2048 only while above -0x20000, so it settles at or just below
                // that value: -0x1F900 becomes -0x20100 and then stays.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 - 2048;
                } else {
                    c.V0 = c.V1 - 2048;
                    ram.WriteU32(c.S0 + 12, c.V0);
                }
            }
            c.RA   = 2149311316;
            MoveEntity_no3(c, m);
            c.V0   = ram.ReadU16(c.S0 + 48);
            if (c.V0 != 0) {
                goto block_37;
            }
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 10);
            // The param-0 owl advances one step once the global halfword reaches 3457.
            c.V0 = (uint)((int)c.V0 < 3457 ? 1 : 0);
            if (c.V0 != 0) {
                goto block_37;
            }
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto block_37;

            block_34: ;
            c.V1 = ram.ReadU32(c.S0 + 12);
            c.V0 = 4294836224;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 - 2048;
            } else {
                c.V0 = c.V1 - 2048;
                ram.WriteU32(c.S0 + 12, c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6608;
            c.A1 = c.S0;
            c.RA = 2149311412;
            Dispatcher.Call(c, m, 2149338516);
            c.S3 = c.V0;
            c.RA = 2149311420;
            MoveEntity_no3(c, m);
            c.V0 = ram.ReadU8(c.S0 + 108);
            // +108 rises by 2 while under 120, so from an even start it stops at exactly 120.
            c.V0 = (uint)(c.V0 < 120 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU8(c.S0 + 108);
                c.V0 = c.V0 + 2;
                ram.WriteU8(c.S0 + 108, (byte)c.V0);
            }

            block_37: ;
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2);
            // Position +2 of 289 or more, or +6 below -16, destroys the entity. The sound check
            // still runs afterwards on the last animation result.
            c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 6);
                c.V0 = (uint)((int)c.V0 < -16 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.S3 & 65535;
                    goto block_40;
                }
                c.V0 = c.S3 & 65535;
            }
            c.A0 = c.S0;
            c.RA = 2149311504;
            DestroyEntity_no3(c, m);
        }

        block_39: ;
        c.V0 = c.S3 & 65535;

        block_40: ;
        if (c.V0 == 0) {
            c.A0 = 1676;
            c.RA = 2149311524;
            PlaySfxPositional_no3(c, m);
        }
        c.RA                     = ram.ReadU32(c.SP + 32);
        c.S3                     = ram.ReadU32(c.SP + 28);
        c.S2                     = ram.ReadU32(c.SP + 24);
        c.S1                     = ram.ReadU32(c.SP + 20);
        c.S0                     = ram.ReadU32(c.SP + 16);
        c.SP                     = c.SP + 40;
    }

    /// <summary>
    /// Step 0 copies two words from the 8-byte entry for the param at +48 into +8 and +12. Step 1
    /// eases both values and moves, and other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFallingLeaf(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 24, c.S0);
        c.S0   = c.A0;
        ram.WriteU32(c.SP + 28, c.RA);
        c.V1 = ram.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto block_9;
            }
            goto block_5;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2816;
        c.RA = 2149311620;
        InitializeEntity_no3(c, m);
        c.V0 = 4294934529;
        ram.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0   = ram.ReadU16(c.S0 + 48);
        c.V1   = 193;
        ram.WriteU16(c.S0 + 36, (ushort)c.V1);
        c.V1 = ram.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 1;
        // Odd params get 64 at +86, even ones 63.
        c.V0 = c.V0 + 63;
        c.V1 = c.V1 << 3;
        ram.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 48);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V1 = ram.ReadU32(c.At + 6632);
        c.V0 = c.V0 << 3;
        ram.WriteU32(c.S0 + 8, c.V1);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V1 = ram.ReadU32(c.At + 6636);
        c.V0 = 448;
        ram.WriteU16(c.S0 + 104, (ushort)c.V0);
        ram.WriteU32(c.S0 + 12, c.V1);
        goto block_8;

        block_5: ;
        c.V0 = ram.ReadU32(c.S0 + 8);
        // +8 falls by 4096 only while positive, so it can end up to 4095 below zero and then stays
        // there.
        if ((int)c.V0 <= 0) {
            c.V0 = c.V0 - 4096;
        } else {
            c.V0 = c.V0 - 4096;
            ram.WriteU32(c.S0 + 8, c.V0);
        }
        c.V1 = ram.ReadU32(c.S0 + 12);
        c.V0 = 65535;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // +12 rises by 1024 while at or under 65535 and falls by 1024 while over 65536. In the
        // last 1024 below 65536 the add and the subtract cancel, so 60000 climbs to 65120 and then
        // holds, and 66560 drops to 65536 and holds.
        if (c.V0 != 0) {
            c.V0 = 65536;
        } else {
            c.V0 = 65536;
            c.V0 = c.V1 + 1024;
            ram.WriteU32(c.S0 + 12, c.V0);
            c.V1 = ram.ReadU32(c.S0 + 12);
            c.V0 = 65536;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 - 1024;
        } else {
            c.V0 = c.V1 - 1024;
            ram.WriteU32(c.S0 + 12, c.V0);
        }
        c.RA = 2149311792;
        MoveEntity_no3(c, m);

        block_8: ;

        block_9: ;
        c.RA                     = ram.ReadU32(c.SP + 28);
        c.S0                     = ram.ReadU32(c.SP + 24);
        c.SP                     = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_no3(CpuContext c, IMemory m) {
        // A pre-hook returning false replaces the body entirely.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_no3.CutsceneUnk1_no3, c, m)) {
            return;
        }
        CutsceneUnk1_no3_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_no3_Impl(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.V0   = 386;
        c.At   = 2149384192;
        ram.WriteU16(c.At + 32048, (ushort)c.V0);
        c.At = 2149384192;
        ram.WriteU16(c.At + 32046, (ushort)c.V0);
        c.V0 = 2149384192;
        c.V0 = ram.ReadU16(c.V0 + 32044);
        c.V1 = 8;
        c.At = 2149384192;
        ram.WriteU16(c.At + 32050, (ushort)0);
        c.At = 2149384192;
        ram.WriteU16(c.At + 32054, (ushort)0);
        c.At = 2149384192;
        ram.WriteU8(c.At + 32058, (byte)0);
        c.At = 2149384192;
        ram.WriteU8(c.At + 32059, (byte)c.V1);
        // The halfword sum wraps: 100 gives 120, and 65530 gives 14.
        c.V0 = c.V0 + 20;
        c.At = 2149384192;
        ram.WriteU16(c.At + 32042, (ushort)c.V0);
    }

#if false // Left out of the build (see README): needs SetCutsceneScript_no3_Impl, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_no3(CpuContext c, IMemory m) {
        // The same hook rule applies: a false result skips the implementation.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_no3.SetCutsceneScript_no3, c, m)) {
            return;
        }
        SetCutsceneScript_no3_Impl(c, m);
    }
#endif
}
