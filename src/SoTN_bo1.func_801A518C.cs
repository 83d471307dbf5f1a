/*
 * Runs per-frame entity logic. BO1_Update calls BO1_Update_Impl unless the widescreen pre-hook
 * declines. The impl ticks 32 halfword countdowns and a one-shot timer callback. It then walks a
 * table of 188-byte records, destroying those outside coordinate limits, applying per-record
 * countdowns and pause rules, and calling each remaining record's update pointer with the record's
 * address. func_801A518C is one such update routine: the step at +44 picks one of eight handlers
 * that set fields from rcos/rsin or Random_bo1, spawn a child and run BO1_AnimateEntity, which can
 * destroy the record; func_801A547C and func_801A5588 repeat its tail and epilogue on its 32-byte
 * frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo1 {
    /// <summary>
    /// Record update taking the record address in A0 and keeping it in S1 for the whole call. Field
    /// +44 is the step, +46 a sub-step that most handlers use as a run-once setup latch, and +128
    /// the animation pointer handed to BO1_AnimateEntity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A518C(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        // Reserve 32 bytes and save S1, RA and S0 at +20, +24 and +16; every path through the
        // epilogue restores them from there and pops the same 32 bytes, and func_801A547C and
        // func_801A5588 depend on this layout.
        c.SP = c.SP - 32;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24, c.RA);
        memory.WriteU32(c.SP + 16, c.S0);
        // Only steps 0..7 reach the handler table; a step of 8 or more skips straight to the
        // epilogue, so the record does nothing that frame.
        c.V1 = memory.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            // Table words are 4 bytes, so step 3 reads the word 12 bytes into the table at
            // 2149187584 + 2936. A word that equals a known handler address jumps to it here; any
            // other address is passed to Dispatcher.Call and the method returns right after.
            c.V0 = memory.ReadU32(c.At + 2936);
            switch (c.V0) {
                case 0x801A51CC: goto L_801A51CC;
                case 0x801A5280: goto L_801A5280;
                case 0x801A52D4: goto L_801A52D4;
                case 0x801A5338: goto L_801A5338;
                case 0x801A535C: goto L_801A535C;
                case 0x801A53AC: goto L_801A53AC;
                case 0x801A548C: goto L_801A548C;
                case 0x801A556C: goto L_801A556C;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Step 0: initialise through BO1_InitializeEntity with the block at 2149056512 + 2724,
            // then copy one 12-byte row chosen by the low nibble of the parameter halfword at +48.
            L_801A51CC:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2724;
            c.RA = 2149208540u;
            BO1_InitializeEntity(c, m);
            c.A0 = memory.ReadU16(c.S1 + 48);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 4044;
            c.A0 = c.A0 & 15;
            // Row address = base + nibble * 12, built as ((n << 1) + n) << 2; nibble 5 gives an
            // offset of 60 bytes.
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            // Row layout: +4 halfword plus 736 goes to +22, +6 byte to +24, +0 halfword to +84, +2
            // halfword to +90, and the +8 word to +128.
            c.V0 = memory.ReadU16(c.V1 + 4);
            c.V0 = c.V0 + 736;
            memory.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.V0 = memory.ReadU8(c.V1 + 6);
            memory.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.V0 = memory.ReadU16(c.V1);
            memory.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.V1 + 2);
            memory.WriteU16(c.S1 + 90, (ushort)(c.V0));
            c.V0 = memory.ReadU32(c.V1 + 8);
            c.V1 = memory.ReadU16(c.S1 + 48);
            c.A0 = c.A0 + 1;
            // The next step is the nibble plus one, so nibble 0 leads to step 1 and nibble 6 to
            // step 7; nibbles 7..15 give steps 8..16, which the dispatch leaves idle.
            memory.WriteU16(c.S1 + 44, (ushort)(c.A0));
            memory.WriteU32(c.S1 + 128, c.V0);
            // When bits 8..15 of the parameter are nonzero they are written to +36; a zero high
            // byte leaves +36 unchanged. A parameter of 0x0302 writes 3.
            c.V0 = c.V1 & 65280;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                memory.WriteU16(c.S1 + 36, (ushort)(c.V0));
            }
            // Any nonzero bit in 4..7 overrides +22, +24 and +20 with fixed values. Both branches
            // end step 0 at the epilogue, without running the tail or animating.
            c.V0 = memory.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 240;
            if (c.V0 == 0) {
                c.V0 = 33183;
                goto L_801A5588;
            }
            c.V0 = 33183;
            memory.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.V0 = 16;
            memory.WriteU8(c.S1 + 24, (byte)(c.V0));
            c.V0 = 1;
            memory.WriteU16(c.S1 + 20, (ushort)(c.V0));
            goto L_801A5588;
            // Steps 1 and 2 behave alike. On sub-step 0 they set +8 and +12 to 16 times the cosine
            // and sine of (angle at +30 minus 1024), then raise the sub-step to 1. Sub-step 1 runs
            // the shared tail; any higher sub-step ends the frame.
            L_801A5280:
            c.V1 = memory.ReadU16(c.S1 + 46);
            if (c.V1 != 0) {
                c.V0 = 1;
                goto L_801A52E4;
            }
            c.V0 = 1;
            c.S0 = memory.ReadU16(c.S1 + 30);
            // Subtracting 1024 and sign-extending the low 16 bits hands rcos and rsin a signed
            // angle; a stored 512 becomes -512.
            c.S0 = c.S0 - 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149208748u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149208764u;
            SoTN_main.rsin(c, m);
            c.V1 = memory.ReadU16(c.S1 + 46);
            c.V0 = c.V0 << 4;
            memory.WriteU32(c.S1 + 12, c.V0);
            c.V1 = c.V1 + 1;
            memory.WriteU16(c.S1 + 46, (ushort)(c.V1));
            goto L_801A547C;
            L_801A52D4:
            c.V1 = memory.ReadU16(c.S1 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
                goto L_801A52F4;
            }
            c.V0 = 1;
            // Shared sub-step test, reached with V0 = 1: sub-step 1 continues to L_801A547C, and
            // larger sub-steps go to the epilogue without animating.
            L_801A52E4:
            if (c.V1 != c.V0) {
                goto L_801A5588;
            }
            goto L_801A547C;
            L_801A52F4:
            c.S0 = memory.ReadU16(c.S1 + 30);
            c.S0 = c.S0 - 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149208848u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149208864u;
            SoTN_main.rsin(c, m);
            c.V1 = memory.ReadU16(c.S1 + 46);
            c.V0 = c.V0 << 4;
            memory.WriteU32(c.S1 + 12, c.V0);
            c.V1 = c.V1 + 1;
            memory.WriteU16(c.S1 + 46, (ushort)(c.V1));
            goto L_801A547C;
            // Step 3: once only, set +12 to -16384 (0xFFFFC000) and leave +8 as it was; later
            // frames only run the tail.
            L_801A5338:
            c.V0 = memory.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V1 = 4294950912u;
                goto L_801A547C;
            }
            c.V1 = 4294950912u;
            c.V0 = memory.ReadU16(c.S1 + 46);
            memory.WriteU32(c.S1 + 12, c.V1);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S1 + 46, (ushort)(c.V0));
            goto L_801A547C;
            // Step 4: once only, set +8 and +12 from the stored angle with no 1024 offset, then
            // lower the stored angle by 1024.
            L_801A535C:
            c.V0 = memory.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                goto L_801A547C;
            }
            c.S0 = (uint)(short)memory.ReadU16(c.S1 + 30);
            c.A0 = c.S0;
            c.RA = 2149208952u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149208968u;
            SoTN_main.rsin(c, m);
            c.V1 = memory.ReadU16(c.S1 + 46);
            c.V0 = c.V0 << 4;
            memory.WriteU32(c.S1 + 12, c.V0);
            c.V0 = memory.ReadU16(c.S1 + 30);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 1024;
            memory.WriteU16(c.S1 + 30, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 46, (ushort)(c.V1));
            goto L_801A547C;
            // Step 5 setup: new angle = old + 256 - 2 * random, with random in 0..255, so the
            // change lies in -254..+256. +8 and +12 become cosine and sine times 28, and +24, +25,
            // +26, +28 and +108 get fixed starting values.
            L_801A53AC:
            c.V0 = memory.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.RA = 2149209028u;
                Random_bo1(c, m);
                c.V1 = memory.ReadU16(c.S1 + 30);
                c.V0 = c.V0 << 1;
                c.V1 = c.V1 + 256;
                c.V1 = c.V1 - c.V0;
                c.S0 = c.V1 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                memory.WriteU16(c.S1 + 30, (ushort)(c.V1));
                c.RA = 2149209064u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // (x << 3) - x, then << 2, multiplies by 28; a cosine result of 100 is stored as
                // 2800.
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                memory.WriteU32(c.S1 + 8, c.V1);
                c.RA = 2149209088u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                memory.WriteU32(c.S1 + 12, c.V1);
                c.V1 = memory.ReadU16(c.S1 + 46);
                c.V0 = 48;
                memory.WriteU8(c.S1 + 24, (byte)(c.V0));
                c.V0 = 15;
                memory.WriteU8(c.S1 + 25, (byte)(c.V0));
                c.V0 = 32;
                memory.WriteU16(c.S1 + 26, (ushort)(c.V0));
                c.V0 = 192;
                memory.WriteU16(c.S1 + 28, (ushort)(c.V0));
                c.V0 = 128;
                memory.WriteU8(c.S1 + 108, (byte)(c.V0));
                c.V0 = memory.ReadU16(c.S1 + 30);
                c.V1 = c.V1 + 1;
                // The stored angle moves on by another 1024 only after +8 and +12 have been set
                // from it.
                c.V0 = c.V0 + 1024;
                memory.WriteU16(c.S1 + 30, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 46, (ushort)(c.V1));
            }
            c.RA = 2149209176u;
            // Every step 5 frame runs the routine at 2149223788, raises +26 by 6 and +28 by 2, and
            // lowers the byte at +108 by one (adding 255 wraps, so 128 becomes 127). It then falls
            // into L_801A547C, which runs that routine once more.
            Dispatcher.Call(c, m, 2149223788u);
            c.V0 = memory.ReadU16(c.S1 + 26);
            c.V1 = memory.ReadU8(c.S1 + 108);
            c.V0 = c.V0 + 6;
            memory.WriteU16(c.S1 + 26, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S1 + 28);
            c.V1 = c.V1 + 255;
            memory.WriteU8(c.S1 + 108, (byte)(c.V1));
            c.V0 = c.V0 + 2;
            memory.WriteU16(c.S1 + 28, (ushort)(c.V0));
            // Shared tail: run the routine at 2149223788 once, then animate.
            L_801A547C:
            c.RA = 2149209220u;
            Dispatcher.Call(c, m, 2149223788u);
            goto L_801A556C;
            // Step 6 setup, sub-step 0 only: +25 = 9, +108 = 128, +20 = one random bit, +8 =
            // random * 256 - 32768 (range -32768..32512), +12 = 0xFFFD8000 (-163840), +140 =
            // -(random * 16) - 4096 (range -8176..-4096). Three separate Random_bo1 calls supply
            // these values.
            L_801A548C:
            c.V0 = memory.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V0 = 9;
            } else {
                c.V0 = 9;
                memory.WriteU8(c.S1 + 25, (byte)(c.V0));
                c.V0 = 128;
                memory.WriteU8(c.S1 + 108, (byte)(c.V0));
                c.RA = 2149209260u;
                Random_bo1(c, m);
                c.V0 = c.V0 & 1;
                memory.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.RA = 2149209272u;
                Random_bo1(c, m);
                c.A0 = 4294770688u;
                c.A0 = c.A0 | 32768;
                c.V0 = c.V0 << 8;
                c.V1 = 4294934528u;
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S1 + 8, c.V0);
                memory.WriteU32(c.S1 + 12, c.A0);
                c.RA = 2149209304u;
                Random_bo1(c, m);
                c.V0 = c.V0 << 4;
                c.V0 = 0 - c.V0;
                c.V1 = memory.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 4096;
                memory.WriteU32(c.S1 + 140, c.V0);
                c.V1 = c.V1 + 1;
                memory.WriteU16(c.S1 + 46, (ushort)(c.V1));
            }
            c.RA = 2149209340u;
            Dispatcher.Call(c, m, 2149223788u);
            // Every step 6 frame adds the word at +140 to +12, so +12 falls by a fixed amount each
            // frame. The byte at +108 drops by one.
            c.V0 = memory.ReadU32(c.S1 + 12);
            c.V1 = memory.ReadU8(c.S1 + 108);
            c.A0 = memory.ReadU32(c.S1 + 140);
            c.V1 = c.V1 + 255;
            memory.WriteU8(c.S1 + 108, (byte)(c.V1));
            c.V1 = memory.ReadU32(c.S1 + 80);
            c.V0 = c.V0 + c.A0;
            memory.WriteU32(c.S1 + 12, c.V0);
            c.V0 = 8;
            // When the word at +80 equals 8, a new record is requested from the same range the
            // update loop walks. On success, the routine at 2149219468 gets 34, this record and
            // the new one, and the child gets parameter 6 and a copy of +26. A null result skips
            // all of this.
            if (c.V1 == c.V0) {
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 25304;
                c.A1 = 2148007936u;
                c.A1 = c.A1 - 4136;
                c.RA = 2149209408u;
                BO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 34;
                } else {
                    c.A0 = 34;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149209432u;
                    Dispatcher.Call(c, m, 2149219468u);
                    c.V0 = 6;
                    memory.WriteU16(c.S0 + 48, (ushort)(c.V0));
                    c.V0 = memory.ReadU16(c.S1 + 26);
                    memory.WriteU16(c.S0 + 26, (ushort)(c.V0));
                }
            }
            // Step 7 enters here directly. BO1_AnimateEntity gets the pointer from +128 and the
            // record; a zero result destroys the record, and nothing here touches it afterward.
            L_801A556C:
            c.A0 = memory.ReadU32(c.S1 + 128);
            c.A1 = c.S1;
            c.RA = 2149209464u;
            BO1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149209480u;
                DestroyEntity_bo1(c, m);
            }
        }
        L_801A5588:
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    /// <summary>
    /// Entry point for the shared tail of func_801A518C. It expects that method's 32-byte frame on
    /// top of the stack and the record address in S1, and it pops the frame itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A547C(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.RA = 2149209220u;
        Dispatcher.Call(c, m, 2149223788u);
        c.A0 = memory.ReadU32(c.S1 + 128);
        c.A1 = c.S1;
        c.RA = 2149209464u;
        BO1_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 2149209480u;
            DestroyEntity_bo1(c, m);
        }
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    /// <summary>
    /// The epilogue alone: restores RA, S1 and S0 from a frame laid out as in func_801A518C and
    /// releases 32 bytes, so it must only run when such a frame is on top of the stack.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5588(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.RA = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    /// <summary>
    /// Advances the single global seed word and returns its top byte (0..255) in V0. seed' = seed *
    /// 16843009 + 1 modulo 2^32, so a seed of 1 becomes 16843010 and yields 1. V1 is left holding
    /// an intermediate value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_bo1(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = memory.ReadU32(c.V1 + 30904);
        // seed + (seed << 8) is seed * 257; adding that value shifted left 16 multiplies it again
        // by 65537.
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 2148073472u;
        memory.WriteU32(c.At + 30904, c.V0);
        c.V0 = c.V0 >> 24;
    }
    /// <summary>
    /// The widescreen pre-hook runs first; a false return skips the whole update for this frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_Update(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        BO1_Update_Impl(c, m);
    }

    
    /// <summary>
    /// Order per call: 32 countdowns, then the timer, then the record walk, so a callback fired by
    /// the timer runs before any record updates in the same frame. Uses a 40-byte frame for RA, S1
    /// and S0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_Update_Impl(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.SP = c.SP - 40;
        c.A0 = 0;
        c.A2 = 2149253120u;
        c.A2 = c.A2 + 9084;
        c.A1 = 65535;
        memory.WriteU32(c.SP + 32, c.RA);
        memory.WriteU32(c.SP + 28, c.S1);
        memory.WriteU32(c.SP + 24, c.S0);
        // The index i lives in A0; (i << 16) >> 15 is 2 * i, the byte offset of halfword i.
        // Nonzero counters drop by one (adding 65535 wraps in 16 bits), and zero counters stay at
        // zero.
        c.V0 = c.A0 << 16;
        while(true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int) c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = memory.ReadU16(c.V1);
            if (c.V0 == 0) {
                c.V0 = c.A0 + 1;
            } else {
                c.V0 = c.A0 + 1;
                c.V0 = memory.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                memory.WriteU16(c.V1, (ushort)(c.V0));
                c.V0 = c.A0 + 1;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            // The loop exits after i = 31, so exactly 32 halfwords are visited.
            c.V0 = (uint)((int) c.V0 < 32 ? 1 : 0);
            if(c.V0 == 0) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29712;
        // One-shot timer: a nonzero word counts down. The tick that reaches zero stores 0 and
        // calls the function pointer read from 2147745792 - 14412, passing the word at +29716. A
        // zero timer stays zero and calls nothing.
        c.V0 = memory.ReadU32(c.V1);
        if (c.V0 == 0) {
            c.V0 = c.V0 - 1;
        } else {
            c.V0 = c.V0 - 1;
            if (c.V0 != 0) {
                memory.WriteU32(c.V1, c.V0);
            } else {
                memory.WriteU32(c.V1, c.V0);
                c.A0 = 2148073472u;
                c.A0 = memory.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14412);
                c.RA = 2149209716u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Walk records from 2147942400 + 25304 up to 2148007936 - 4136 in 188-byte steps. S1 holds
        // the record start and S0 = S1 + 72, so S0 - 32 is +40 (update pointer), S0 - 28 is +44
        // (step), S0 - 20 is +52 (flags), and S0 - 70 and S0 - 66 are +2 and +6.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
            c.S0 = c.S1 + 72;
        } else {
            c.S0 = c.S1 + 72;
            while (true) {
                Interrupts.Poll(c, m);
                // A null update pointer skips the record. A zero step bypasses every check below
                // and calls the pointer at once.
                c.V0 = memory.ReadU32(c.S0 - 32);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S0 - 28);
                    if (c.V0 != 0) {
                        c.A1 = memory.ReadU32(c.S0 - 20);
                        // With flag bit 31 clear, the box test is skipped. With it set, bit 30
                        // picks the 64-margin box and otherwise the 128-margin box is used; a
                        // record outside the chosen box is destroyed.
                        if ((int) c.A1 >= 0) {
                            c.V0 = 33554432u;
                        } else {
                            c.V0 = 33554432u;
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = memory.ReadU16(c.S0 - 70);
                            c.V1 = memory.ReadU16(c.S0 - 66);
                            if (c.V0 == 0) {
                                // 64-margin box: (+2 + 64) & 0xFFFF below 0x181 accepts signed
                                // -64..320, and +6 must be in -64..288. A value of 321 at +2 gives
                                // 385, which fails, so the record is destroyed.
                                c.V0 = c.A0 + 64;
                            } else {
                                c.V0 = c.A0 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 0x181 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = c.V1 + 64;
                                    goto L_801A5C30;
                                }
                                c.V0 = c.V1 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 0x161 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = 33554432u;
                                    goto L_801A5C20;
                                }
                                c.V0 = 33554432u;
                                goto L_801A5C30;
                            }
                            // 128-margin box: (+2 + 128) & 0xFFFF below 0x201 accepts signed
                            // -128..384, and (+6 + 128) below 0x1E1 accepts -128..352.
                            c.V0 = c.A0 + 128;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 0x201 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.V1 + 128;
                                goto L_801A5C30;
                            }
                            c.V0 = c.V1 + 128;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 0x1E1 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = 33554432u;
                                goto L_801A5C30;
                            }
                            c.V0 = 33554432u;
                        }
                        L_801A5C20:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = c.A1 & 15;
                            goto L_801A5C90;
                        }
                        c.V0 = c.A1 & 15;
                        c.V0 = memory.ReadU16(c.S0 - 66);
                        c.A0 = 2147942400u;
                        c.A0 = memory.ReadU16(c.A0 + 12434);
                        c.V1 = 2147942400u;
                        c.V1 = memory.ReadU16(c.V1 + 12456);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int) c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int) c.V1 >> 16);
                        c.V1 = (uint)((int) c.V1 < (int) c.V0 ? 1 : 0);
                        if (c.V1 == 0) {
                            c.V0 = c.A1 & 15;
                            goto L_801A5C90;
                        }
                        c.V0 = c.A1 & 15;
                        L_801A5C30:
                        c.A0 = c.S1;
                        c.RA = 2149209972u;
                        DestroyEntity_bo1(c, m);
                        c.S1 = c.S1 + 188;
                        goto L_801A6060;
                        L_801A5C90:
                        if (c.V0 == 0) {
                            c.V1 = c.A1 & 1;
                        } else {
                            c.V1 = c.A1 & 1;
                            c.V0 = memory.ReadU8(c.S0 + 1);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = memory.ReadU32(c.S0 - 20);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = memory.ReadU16(c.At + 4160);
                            c.V1 = c.V1 - 1;
                            memory.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15;
                            if (c.V1 != 0) {
                                memory.WriteU16(c.S0 - 50, (ushort)(c.V0));
                            } else {
                                memory.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                c.V0 = memory.ReadU16(c.S0 + 34);
                                memory.WriteU16(c.S0 + 34, (ushort)(0));
                                memory.WriteU16(c.S0 - 50, (ushort)(c.V0));
                            }
                        }
                        // With bit 29 set and bit 28 clear, a record outside the 64-margin box
                        // skips its call for this frame but is not destroyed.
                        c.V0 = 536870912u;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = 268435456u;
                        } else {
                            c.V0 = 268435456u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = memory.ReadU16(c.S0 - 70);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 0x181 ? 1 : 0);
                                if (c.V0 == 0) {
                                    goto L_801A5D9C;
                                }
                                c.V0 = memory.ReadU16(c.S0 - 66);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 0x161 ? 1 : 0);
                                if (c.V0 == 0) {
                                    goto L_801A5D9C;
                                }
                            }
                        }
                        // A nonzero signed halfword at +88 is decremented and skips this frame's
                        // call unless flag bit 20 is set.
                        c.V0 = (uint)(short) memory.ReadU16(c.S0 + 16);
                        if (c.V0 == 0) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1;
                            memory.WriteU16(c.S0 + 16, (ushort)(c.V0));
                            c.V0 = 1048576u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                goto L_801A5D9C;
                            }
                        }
                        // While the global word at 2148073472 + 29692 is nonzero, a record runs
                        // only if flag bit 8 or 13 is set, or if bit 9 is set and the low two bits
                        // of the word at 2147745792 - 14140 are zero.
                        c.V0 = 2148073472u;
                        c.V0 = memory.ReadU32(c.V0 + 29692);
                        if (c.V0 == 0) {
                            c.V0 = c.A1 & 8448;
                        } else {
                            c.V0 = c.A1 & 8448;
                            if (c.V0 != 0) {
                                c.V0 = c.A1 & 512;
                            } else {
                                c.V0 = c.A1 & 512;
                                if (c.V0 == 0) {
                                    goto L_801A5D9C;
                                }
                                c.V0 = 2147745792u;
                                c.V0 = memory.ReadU32(c.V0 - 14140);
                                c.V0 = c.V0 & 3;
                                if (c.V0 != 0) {
                                    goto L_801A5D9C;
                                }
                            }
                        }
                    }
                    c.V0 = memory.ReadU32(c.S0 - 32);
                    c.At = 2147942400u;
                    // The record address goes to the global at 2147942400 - 15432 before its
                    // update pointer is called with the same address in A0. Afterward the halfword
                    // at +68 and the byte at +72 are cleared.
                    memory.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149210260u;
                    Dispatcher.Call(c, m, c.V0);
                    memory.WriteU16(c.S0 - 4, (ushort)(0));
                    memory.WriteU8(c.S0, (byte)(0));
                }
                L_801A5D9C:
                c.S1 = c.S1 + 188;
                L_801A6060:
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
        }
        c.RA = memory.ReadU32(c.SP + 32);
        c.S1 = memory.ReadU32(c.SP + 28);
        c.S0 = memory.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }
    }
