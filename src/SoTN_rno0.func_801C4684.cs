/*
 * Three per-frame routines drive stage objects in emulated memory: each saves the registers it
 * uses on the guest stack, works through `CpuContext` registers, and restores them before
 * returning. `func_801C4684` runs a state machine at +44 for an entity that tracks the entity 188
 * bytes below it, copying its position-like fields, switching on its +86 value, filling fields
 * from tables, and destroying itself when that entity's +38 is not 33. `func_801C48F8` initializes
 * once, counts calls at +44, then clears a byte behind a pointer at +124 and destroys itself.
 * `RNO0_StageNamePopupDissolver` fades a byte at +19, then repeatedly grows or shrinks a record's
 * coordinates and hands it to `RNO0_PrimDecreaseBrightness`.
 */
namespace Recompiled {
    public static partial class SoTN_rno0 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C4684(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            // The cast gives sized reads and writes; a memory object that is not a `PSMemory`
            // makes the cast throw `InvalidCastException`.
            var ram = (ZalriVel.Runtime.Memory.PSMemory)mem;
            // The 32-byte frame holds S0, S1 and RA at +16, +20 and +24, because the called
            // routines may change them; they are restored in the same slots at the end.
            ctx.SP = ctx.SP - 32u;
            ram.WriteU32(ctx.SP + 16u, ctx.S0);
            ctx.S0 = ctx.A0;
            ram.WriteU32(ctx.SP + 24u, ctx.RA);
            ram.WriteU32(ctx.SP + 20u, ctx.S1);
            // S0 is the entity passed in A0 and S1 = S0 - 188, so S0-186, S0-168 and S0-182 are
            // S1's +2, +20 and +6, copied to the same offsets here on every call.
            ctx.V1 = ram.ReadU16(ctx.S0 - 186u);
            ctx.V0 = ram.ReadU16(ctx.S0 - 168u);
            ctx.A0 = ram.ReadU16(ctx.S0 - 182u);
            ram.WriteU16(ctx.S0 + 2u, (ushort)ctx.V1);
            ctx.V1 = ram.ReadU16(ctx.S0 + 44u);
            ctx.S1 = ctx.S0 - 188u;
            ram.WriteU16(ctx.S0 + 20u, (ushort)ctx.V0);
            ctx.V0 = 1u;
            ram.WriteU16(ctx.S0 + 6u, (ushort)ctx.A0);

            // The +44 halfword is the state: 1 waits, 0 initializes, 2 and 3 count down, and any
            // other value goes straight to the shared tail.
            if (ctx.V1 == ctx.V0) {
                // Waiting state: pick the next state from the parent's status.
                ctx.V1 = (uint)(short)ram.ReadU16(ctx.S0 - 102u);
                ctx.V0 = 16u;
                if (ctx.V1 != ctx.V0) {
                    ctx.V0 = 6u;
                } else {
                    ctx.V0 = 6u;
                    ctx.V1 = ram.ReadU16(ctx.S0 - 144u);
                    if (ctx.V1 != ctx.V0) {
                        ctx.V0 = 2u;
                    } else {
                        ctx.V0 = 2u;
                        ram.WriteU16(ctx.S0 + 44u, (ushort)ctx.V0);
                        ctx.V0 = 32u;
                        ram.WriteU16(ctx.S0 + 86u, (ushort)ctx.V0);
                        ctx.V0 = 96u;
                        ram.WriteU8(ctx.S0 + 108u, (byte)ctx.V0);
                        ctx.V0 = 11u;
                        ram.WriteU8(ctx.S0 + 25u, (byte)ctx.V0);
                        ctx.V0 = 456u;
                        ram.WriteU16(ctx.S0 + 26u, (ushort)ctx.V0);
                        ram.WriteU16(ctx.S0 + 28u, (ushort)ctx.V0);
                    }
                }
                // S1+86 cannot be both 16 and 21, so at most one entry path runs; V0 ends as 3 on
                // every path, so the countdown at +128 is reset to 3 on each waiting call.
                ctx.V1 = (uint)(short)ram.ReadU16(ctx.S1 + 86u);
                ctx.V0 = 21u;
                if (ctx.V1 != ctx.V0) {
                    ctx.V0 = 3u;
                } else {
                    ctx.V0 = 3u;
                    ram.WriteU16(ctx.S0 + 44u, (ushort)ctx.V0);
                    ctx.V0 = 33u;
                    ram.WriteU16(ctx.S0 + 86u, (ushort)ctx.V0);
                    ctx.V0 = 96u;
                    ram.WriteU8(ctx.S0 + 108u, (byte)ctx.V0);
                    ctx.V0 = 11u;
                    ram.WriteU8(ctx.S0 + 25u, (byte)ctx.V0);
                    ctx.V0 = 440u;
                    ram.WriteU16(ctx.S0 + 26u, (ushort)ctx.V0);
                    ram.WriteU16(ctx.S0 + 28u, (ushort)ctx.V0);
                    ctx.V0 = 3u;
                }
                ram.WriteU16(ctx.S0 + 128u, (ushort)ctx.V0);
            } else {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                if (ctx.V0 != 0u) {
                    if (ctx.V1 == 0u) {
                        // Initial state.
                        ctx.A0 = 0x80180000u;
                        ctx.A0 = ctx.A0 + 0xAD4u;
                        ctx.RA = 0x801C4708u;
                        RNO0_InitializeEntity(ctx, mem);
                        ctx.V0 = ram.ReadU8(ctx.S0 + 24u);
                        ctx.V1 = ram.ReadU8(ctx.S0 + 25u);
                        ram.WriteU16(ctx.S0 + 86u, (ushort)0);
                        ctx.V0 = ctx.V0 | 48u;
                        ctx.V1 = ctx.V1 | 8u;
                        ram.WriteU8(ctx.S0 + 24u, (byte)ctx.V0);
                        ram.WriteU8(ctx.S0 + 25u, (byte)ctx.V1);
                    }
                } else {
                    ctx.V0 = 2u;
                    bool firstFade = ctx.V1 == ctx.V0;
                    ctx.V0 = 3u;
                    if (firstFade || ctx.V1 == ctx.V0) {
                        // Fading states: count down, then go back to waiting.
                        ctx.V0 = ram.ReadU16(ctx.S0 + 128u);
                        ctx.V0 = ctx.V0 - 1u;
                        ram.WriteU16(ctx.S0 + 128u, (ushort)ctx.V0);
                        ctx.V0 = ctx.V0 << 16;
                        if (ctx.V0 == 0u) {
                            ram.WriteU16(ctx.S0 + 86u, (ushort)0);
                        } else {
                            ctx.V0 = ram.ReadU8(ctx.S0 + 108u);
                            ctx.V0 = ctx.V0 + 224u;
                            ram.WriteU8(ctx.S0 + 108u, (byte)ctx.V0);
                        }
                        // The return to state 1 comes as soon as S1+86 no longer holds the value
                        // that started this state (16 for state 2, 21 for state 3), even before
                        // the countdown ends.
                        ctx.V1 = (uint)(short)ram.ReadU16(ctx.S1 + 86u);
                        ctx.V0 = firstFade ? 16u : 21u;
                        bool unchanged = ctx.V1 == ctx.V0;
                        ctx.V0 = 1u;
                        if (!unchanged) {
                            ram.WriteU16(ctx.S0 + 44u, (ushort)ctx.V0);
                        }
                    }
                }
            }

            // This tail runs in every state; +60 becomes 3 when the low byte of S1+86 is 30,
            // otherwise 1.
            ctx.A0 = ram.ReadU8(ctx.S1 + 86u);
            ctx.V0 = 30u;
            ctx.V1 = ctx.A0 & 255u;
            if (ctx.V1 != ctx.V0) {
                ctx.V0 = 1u;
            } else {
                ctx.V0 = 1u;
                ctx.V0 = 3u;
            }
            ram.WriteU16(ctx.S0 + 60u, (ushort)ctx.V0);
            // One unsigned compare of (value - 5) & 255 < 26 maps bytes 5..30 to index 1..26
            // (value minus 4) and everything else to 0. Example: 21 gives index 17 and byte offset
            // 68, so +16 reads from 0x80181C8C.
            ctx.V0 = ctx.A0 - 5u;
            ctx.V0 = ctx.V0 & 255u;
            ctx.V0 = (uint)(ctx.V0 < 26u ? 1 : 0);
            ctx.A0 = ctx.A0 - 4u;
            if (ctx.V0 == 0u) {
                ctx.A0 = 0u;
            }
            ctx.V1 = ctx.A0 & 255u;
            ctx.V1 = ctx.V1 << 2;
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V1;
            // Entries are 4 bytes apart: the halfwords at 0x80181C48 and 0x80181C4A go to +16 and
            // +18, and the bytes at 0x80181BDC and 0x80181BDE, using the same stride, go to +70
            // and +71.
            ctx.V0 = ram.ReadU16(ctx.At + 0x1C48u);
            ram.WriteU16(ctx.S0 + 16u, (ushort)ctx.V0);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V1;
            ctx.V0 = ram.ReadU16(ctx.At + 0x1C4Au);
            ram.WriteU16(ctx.S0 + 18u, (ushort)ctx.V0);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V1;
            ctx.V0 = ram.ReadU8(ctx.At + 0x1BDCu);
            ram.WriteU8(ctx.S0 + 70u, (byte)ctx.V0);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V1;
            ctx.V0 = ram.ReadU8(ctx.At + 0x1BDEu);
            ram.WriteU8(ctx.S0 + 71u, (byte)ctx.V0);
            // The table values are written before this check, so they are stored even on the call
            // that destroys the entity.
            ctx.V1 = ram.ReadU16(ctx.S1 + 38u);
            ctx.V0 = 33u;
            if (ctx.V1 != ctx.V0) {
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801C48E0u;
                DestroyEntity_rno0(ctx, mem);
            }
            ctx.RA = ram.ReadU32(ctx.SP + 24u);
            ctx.S1 = ram.ReadU32(ctx.SP + 20u);
            ctx.S0 = ram.ReadU32(ctx.SP + 16u);
            ctx.SP = ctx.SP + 32u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C48F8(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            var ram = (ZalriVel.Runtime.Memory.PSMemory)mem;
            ctx.SP = ctx.SP - 32u;
            ram.WriteU32(ctx.SP + 24u, ctx.S2);
            // S2 keeps the entity across the calls, while S0 and S1 carry the +71 byte and the
            // signed +18 halfword across the initializer.
            ctx.S2 = ctx.A0;
            ram.WriteU32(ctx.SP + 28u, ctx.RA);
            ram.WriteU32(ctx.SP + 20u, ctx.S1);
            ram.WriteU32(ctx.SP + 16u, ctx.S0);
            ctx.V0 = ram.ReadU16(ctx.S2 + 44u);
            // In state 0 the entity is initialized from 0x80180AE0, +70 and +16 are set to 8, and
            // the saved +71 and +18 are written back, so they keep their earlier values whatever
            // the initializer stores.
            if (ctx.V0 == 0u) {
                ctx.A0 = 0x80180000u;
                ctx.A0 = ctx.A0 + 0xAE0u;
                ctx.S0 = ram.ReadU8(ctx.S2 + 71u);
                ctx.S1 = (uint)(short)ram.ReadU16(ctx.S2 + 18u);
                ctx.RA = 0x801C4938u;
                RNO0_InitializeEntity(ctx, mem);
                ctx.V0 = 8u;
                ram.WriteU8(ctx.S2 + 70u, (byte)ctx.V0);
                ctx.V0 = 8u;
                ram.WriteU16(ctx.S2 + 16u, (ushort)ctx.V0);
                ram.WriteU8(ctx.S2 + 71u, (byte)ctx.S0);
                ram.WriteU16(ctx.S2 + 18u, (ushort)ctx.S1);
            }
            // +44 grows by one on every call, including the first, but the test uses the old
            // value: old values 0..5 survive, and the seventh call, with old value 6, stores 7 and
            // destroys the entity.
            ctx.V0 = ram.ReadU16(ctx.S2 + 44u);
            ctx.V1 = ctx.V0 + 1u;
            ctx.V0 = (uint)(ctx.V0 < 6u ? 1 : 0);
            ram.WriteU16(ctx.S2 + 44u, (ushort)ctx.V1);
            if (ctx.V0 == 0u) {
                // +124 holds a pointer to a word that is itself a pointer; byte +37 of that target
                // is cleared before `DestroyEntity_rno0` gets the entity in A0.
                ctx.V0 = ram.ReadU32(ctx.S2 + 124u);
                ctx.V0 = ram.ReadU32(ctx.V0);
                ctx.A0 = ctx.S2;
                ram.WriteU8(ctx.V0 + 37u, (byte)0);
                ctx.RA = 0x801C4980u;
                DestroyEntity_rno0(ctx, mem);
            }
            ctx.RA = ram.ReadU32(ctx.SP + 28u);
            ctx.S2 = ram.ReadU32(ctx.SP + 24u);
            ctx.S1 = ram.ReadU32(ctx.SP + 20u);
            ctx.S0 = ram.ReadU32(ctx.SP + 16u);
            ctx.SP = ctx.SP + 32u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_StageNamePopupDissolver(ZalriVel.Runtime.Context.CpuContext ctx, ZalriVel.Runtime.Memory.IMemory mem) {
            var ram = (ZalriVel.Runtime.Memory.PSMemory)mem;
            // Only RA is saved; A0 is the record pointer throughout and is still in A0 when
            // `RNO0_PrimDecreaseBrightness` is called.
            ctx.SP = ctx.SP - 24u;
            ram.WriteU32(ctx.SP + 16u, ctx.RA);
            // Byte +43 is the mode: 0 fades, 1 grows, 2 shrinks, and any other value does nothing.
            ctx.V1 = ram.ReadU8(ctx.A0 + 43u);
            ctx.V0 = 1u;
            bool grow = false;
            bool shrink = false;
            if (ctx.V1 == ctx.V0) {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                grow = true;
            } else {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                if (ctx.V0 != 0u) {
                    if (ctx.V1 == 0u) {
                        // Fade the brightness until it wraps, then choose a direction.
                        ctx.V0 = ram.ReadU8(ctx.A0 + 19u);
                        ctx.V0 = (uint)(ctx.V0 < 128u ? 1 : 0);
                        if (ctx.V0 != 0u) {
                            ctx.V0 = ram.ReadU8(ctx.A0 + 19u);
                            ctx.V0 = ctx.V0 - 1u;
                            ram.WriteU8(ctx.A0 + 19u, (byte)ctx.V0);
                            ctx.V0 = ctx.V0 & 255u;
                            bool wrapped = ctx.V0 == 0u;
                            ctx.V0 = 1u;
                            if (wrapped) {
                                ram.WriteU8(ctx.A0 + 43u, (byte)ctx.V0);
                            }
                        } else {
                            ctx.V0 = ram.ReadU8(ctx.A0 + 19u);
                            ctx.V0 = ctx.V0 + 1u;
                            ram.WriteU8(ctx.A0 + 19u, (byte)ctx.V0);
                            ctx.V0 = ctx.V0 & 255u;
                            bool wrapped = ctx.V0 == 0u;
                            ctx.V0 = 2u;
                            if (wrapped) {
                                ram.WriteU8(ctx.A0 + 43u, (byte)ctx.V0);
                            }
                        }
                        // On leaving mode 0, the inner loop writes 80 downward into three bytes
                        // from A1+2, and the outer loop repeats 24 bytes on (A2 runs 1, 0, -1).
                        // Mode 1 thus sets +16..+18 and +40..+42, mode 2 sets +4..+6 and +28..+30,
                        // and the step counter at +31 is reset.
                        ctx.V1 = ram.ReadU8(ctx.A0 + 43u);
                        ctx.V0 = 1u;
                        if (ctx.V1 != 0u) {
                            ctx.A1 = ctx.A0 + 4u;
                            if (ctx.V1 == ctx.V0) {
                                ctx.A1 = ctx.A0 + 16u;
                            }
                            ctx.A3 = 80u;
                            ctx.A2 = 1u;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                                ctx.V1 = 2u;
                                ctx.V0 = ctx.A1 + 2u;
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
                                    ram.WriteU8(ctx.V0, (byte)ctx.A3);
                                    ctx.V1 = ctx.V1 - 1u;
                                    if ((int)ctx.V1 < 0) {
                                        break;
                                    }
                                    ctx.V0 = ctx.V0 - 1u;
                                }
                                ctx.V0 = ctx.V0 - 1u;
                                ctx.A2 = ctx.A2 - 1u;
                                if ((int)ctx.A2 < 0) {
                                    break;
                                }
                                ctx.A1 = ctx.A1 + 24u;
                            }
                            ctx.A1 = ctx.A1 + 24u;
                            ram.WriteU8(ctx.A0 + 31u, (byte)0);
                        }
                    }
                } else {
                    ctx.V0 = 2u;
                    shrink = ctx.V1 == ctx.V0;
                }
            }

            if (grow || shrink) {
                // Step counter up to 20; the step is counter / 5.
                ctx.V0 = ram.ReadU8(ctx.A0 + 31u);
                ctx.V0 = (uint)(ctx.V0 < 20u ? 1 : 0);
                ctx.V1 = 0xCCCC0000u;
                if (ctx.V0 != 0u) {
                    ctx.V0 = ram.ReadU8(ctx.A0 + 31u);
                    ctx.V0 = ctx.V0 + 1u;
                    ram.WriteU8(ctx.A0 + 31u, (byte)ctx.V0);
                }
                ctx.V0 = ram.ReadU8(ctx.A0 + 31u);
                ctx.V1 = ctx.V1 | 0xCCCDu;
                // Multiplying by 0xCCCCCCCD and shifting the high word right by 2 divides by 5: 13
                // gives HI 10 and step 2, and the cap of 20 gives HI 16 and step 4.
                ulong product = (ulong)ctx.V0 * (ulong)ctx.V1;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
                ctx.A1 = 4u;
                ctx.V0 = ctx.HI;
                ctx.V1 = ctx.V0 >> 2;
                ctx.V0 = ram.ReadU16(ctx.A0 + 8u);
                // Grow adds the step to +8 and +20, and shrink subtracts it, with halfword
                // wraparound; the new +8 is copied to +32 and +44.
                if (grow) {
                    ctx.V1 = ctx.V1 & 255u;
                    ctx.V0 = ctx.V1 + ctx.V0;
                    ram.WriteU16(ctx.A0 + 8u, (ushort)ctx.V0);
                    ram.WriteU16(ctx.A0 + 32u, (ushort)ctx.V0);
                    ctx.V0 = ram.ReadU16(ctx.A0 + 20u);
                    ctx.A2 = ram.ReadU16(ctx.A0 + 8u);
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ram.WriteU16(ctx.A0 + 20u, (ushort)ctx.V1);
                    ram.WriteU16(ctx.A0 + 44u, (ushort)ctx.A2);
                } else {
                    ctx.A2 = ctx.V1 & 255u;
                    ctx.V0 = ctx.V0 - ctx.A2;
                    ram.WriteU16(ctx.A0 + 8u, (ushort)ctx.V0);
                    ram.WriteU16(ctx.A0 + 32u, (ushort)ctx.V0);
                    ctx.V0 = ram.ReadU16(ctx.A0 + 20u);
                    ctx.V1 = ram.ReadU16(ctx.A0 + 8u);
                    ctx.V0 = ctx.V0 - ctx.A2;
                    ram.WriteU16(ctx.A0 + 20u, (ushort)ctx.V0);
                    ram.WriteU16(ctx.A0 + 44u, (ushort)ctx.V1);
                }
                // A1 is 4 from the setup above, and this call is made only on grow and shrink
                // calls, never on mode-0 calls.
                ctx.RA = 0x801C4B5Cu;
                RNO0_PrimDecreaseBrightness(ctx, mem);
            }
            ctx.RA = ram.ReadU32(ctx.SP + 16u);
            ctx.SP = ctx.SP + 24u;
        }
    }
}
