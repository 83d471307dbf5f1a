/*
 * Three per-call state-machine routines work on an object record passed in A0, using the emulated
 * registers in ctx and guest memory through PSMemory. Each keeps a 16-bit step at +0x2C and runs a
 * setup pass through RBO8_InitializeEntity, and the first also keeps a sub-step at +0x2E. After
 * setup they move fields with rsin/rcos fixed-point products. func_80197B1C reads a parameter
 * table, spawns child records when a global counter allows, and jumps through a table in guest
 * memory. func_801980E4 copies fields from the record linked at +0xA0 and counts a byte down until
 * it destroys itself; func_80198210 decays two words by a sixteenth per call, then shrinks until
 * it is destroyed.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo8 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80197B1C(CpuContext ctx, IMemory rdram) {
            PSMemory mem = (PSMemory)rdram;
            long multResult;
            // Opens a 0x50-byte frame. S0–S3 and RA are saved at +0x38..+0x48 and reloaded at
            // lRestoreRegisters, so those offsets must stay paired.
            ctx.SP = (uint)(ctx.SP - 0x50);
            mem.WriteU32(ctx.SP + 0x40, ctx.S2);
            // S2 holds the record pointer for the whole routine because A0 is reused as the first
            // argument of every call below.
            ctx.S2 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x48, ctx.RA);
            mem.WriteU32(ctx.SP + 0x44, ctx.S3);
            mem.WriteU32(ctx.SP + 0x3C, ctx.S1);
            mem.WriteU32(ctx.SP + 0x38, ctx.S0);
            // Dispatch on the step at +0x2C: 1 runs the motion block after this if, 0 runs setup,
            // 0x20 goes to the sub-step handler, and any other value goes straight to the shared
            // table stage.
            ctx.V1 = mem.ReadU16(ctx.S2 + 0x2C);
            // A0 = 1 stays live along the 0x20 path, where lRbo8ReplaceWeaponTypeSwitch compares
            // the sub-step against it.
            ctx.A0 = 1;
            if (ctx.V1 == ctx.A0) {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
            } else {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                if (ctx.V0 != 0) {
                    if (ctx.V1 != 0) {
                        goto lSharedCastDirectionSetup;
                    }
                } else {
                    ctx.V0 = 0x20;
                    if (ctx.V1 != ctx.V0) {
                        goto lSharedCastDirectionSetup;
                    }
                    goto lRbo8ReplaceWeaponTypeSwitch;
                }
                // Step 0 sets up from the data at 0x80180A74; parameter 9 at +0x30 also applies
                // the data at 0x80180A80.
                ctx.A0 = 0x80180000;
                ctx.A0 = (uint)(ctx.A0 + 0xA74);
                ctx.RA = 0x80197B84;
                RBO8_InitializeEntity(ctx, mem);
                ctx.V1 = mem.ReadU16(ctx.S2 + 0x30);
                ctx.V0 = 9;
                if (ctx.V1 != ctx.V0) {
                    ctx.V0 = 3;
                } else {
                    ctx.V0 = 3;
                    ctx.A0 = 0x80180000;
                    ctx.A0 = (uint)(ctx.A0 + 0xA80);
                    ctx.RA = 0x80197BA4;
                    RBO8_InitializeEntity(ctx, mem);
                    ctx.V1 = mem.ReadU16(ctx.S2 + 0x30);
                    ctx.V0 = 3;
                }
                // Parameters 3 and 0x10 both set the halfword at +0x3C to 1; other parameters
                // leave it as setup left it.
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = 0x10;
                } else {
                    ctx.V0 = 0x10;
                    if (ctx.V1 != ctx.V0) {
                        goto lRbo8StoreWeaponTypeAndFrame;
                    }
                }
                ctx.V0 = 1;
                mem.WriteU16(ctx.S2 + 0x3C, (ushort)ctx.V0);
            // The parameter is copied to +0x56 and selects a 4-byte entry of the table at
            // 0x80180C88. Bytes 2 and 3 go to +0x46 and +0x47, and byte 1 is read later as a
            // signed length. For example, parameter 3 gives the entry at 0x80180C94.
            lRbo8StoreWeaponTypeAndFrame:
                ctx.V0 = mem.ReadU16(ctx.S2 + 0x30);
                ctx.A0 = 0x80180000;
                ctx.A0 = (uint)(ctx.A0 + 0xC88);
                mem.WriteU16(ctx.S2 + 0x56, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S2 + 0x19);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 0x56);
                // Bit 4 is ORed into the flag byte at +0x19 without disturbing its other bits.
                ctx.V0 = (uint)(ctx.V0 | 4);
                ctx.V1 = (uint)(ctx.V1 << 2);
                ctx.A0 = (uint)(ctx.V1 + ctx.A0);
                mem.WriteU8(ctx.S2 + 0x19, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.A0 + 2);
                mem.WriteU8(ctx.S2 + 0x46, (byte)ctx.V0);
                ctx.V1 = mem.ReadU8(ctx.A0 + 3);
                ctx.V0 = 1;
                // The step becomes 1, so the next call runs the motion block; this call still
                // continues to the shared stage.
                mem.WriteU16(ctx.S2 + 0x2C, (ushort)ctx.V0);
                mem.WriteU8(ctx.S2 + 0x47, (byte)ctx.V1);
                goto lSharedCastDirectionSetup;
            }
            // Step 1: the angle at +0x9C is copied to +0x1E and, sign-extended into S0, drives
            // both rsin and rcos.
            ctx.V1 = mem.ReadU16(ctx.S2 + 0x9C);
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.S2 + 0x56);
            ctx.S0 = (uint)(ctx.V1 << 16);
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.V0 = (uint)(ctx.V0 << 2);
            mem.WriteU16(ctx.S2 + 0x1E, (ushort)ctx.V1);
            ctx.At = 0x80180000;
            ctx.At = (uint)(ctx.At + ctx.V0);
            // Reads byte 1 of the same table entry (0x80180C89 + index*4) as a signed byte, so
            // 0x80–0xFF give negative lengths.
            ctx.S1 = (uint)(sbyte)mem.ReadU8(ctx.At + 0xC89);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x80197C38;
            SoTN_main.rsin(ctx, mem);
            // +0x10 = (-length*sin) >> 12 and +0x12 = (length*cos) >> 12, dropping 12 fraction
            // bits. With length 8 and a sine of 4096 this gives (-32768) >> 12 = -8.
            ctx.V1 = (uint)(0 - ctx.S1);
            multResult = (long)(int)ctx.V1 * (long)(int)ctx.V0;
            ctx.LO = (uint)(multResult);
            ctx.HI = (uint)(multResult >> 32);
            ctx.A0 = ctx.S0;
            ctx.V0 = ctx.LO;
            ctx.V0 = (uint)((int)ctx.V0 >> 12);
            mem.WriteU16(ctx.S2 + 0x10, (ushort)ctx.V0);
            ctx.RA = 0x80197C54;
            SoTN_main.rcos(ctx, mem);
            multResult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
            ctx.LO = (uint)(multResult);
            ctx.HI = (uint)(multResult >> 32);
            ctx.V1 = mem.ReadU8(ctx.S2 + 0x89);
            ctx.V0 = ctx.LO;
            ctx.V0 = (uint)((int)ctx.V0 >> 12);
            // A nonzero byte at +0x89 is consumed once: it is cleared, bit 0 of +0x14 toggles and
            // the angle at +0x1E is negated (0x0400 becomes 0xFC00). +0x12 is written on both
            // paths.
            if (ctx.V1 == 0) {
                mem.WriteU16(ctx.S2 + 0x12, (ushort)ctx.V0);
                goto lSharedCastDirectionSetup;
            }
            mem.WriteU16(ctx.S2 + 0x12, (ushort)ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S2 + 0x14);
            ctx.V1 = mem.ReadU16(ctx.S2 + 0x1E);
            mem.WriteU8(ctx.S2 + 0x89, 0);
            ctx.V0 = (uint)(ctx.V0 ^ 1);
            ctx.V1 = (uint)(0 - ctx.V1);
            mem.WriteU16(ctx.S2 + 0x14, (ushort)ctx.V0);
            mem.WriteU16(ctx.S2 + 0x1E, (ushort)ctx.V1);
            goto lSharedCastDirectionSetup;
        // Step 0x20 reads the sub-step at +0x2E. 0 gives the spawn every 8 counter values, 1 gives
        // a single spawn and then advances, and 2 gives the spawn every 4 counter values; any
        // other value goes to the shared stage.
        lRbo8ReplaceWeaponTypeSwitch:
            ctx.V1 = mem.ReadU16(ctx.S2 + 0x2E);
            if (ctx.V1 == ctx.A0) {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
            } else {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                if (ctx.V0 != 0) {
                    if (ctx.V1 != 0) {
                        goto lSharedCastDirectionSetup;
                    }
                } else {
                    ctx.V0 = 2;
                    if (ctx.V1 != ctx.V0) {
                        goto lSharedCastDirectionSetup;
                    }
                    goto lSharedCastColorReset;
                }
                // The word at 0x8003C998 masked with 7 lets a child be made only when its low
                // three bits are zero, so once every 8 values of that counter.
                ctx.V0 = 0x80040000;
                ctx.V0 = mem.ReadU32(ctx.V0 - 0x3668);
                ctx.V0 = (uint)(ctx.V0 & 7);
                if (ctx.V0 == 0) {
                    // RBO8_AllocEntity is given 0x8007A958 and 0x8007EFD8 (A0 + 0x4680). A zero V0
                    // skips all child setup, but the angle copy after this block still runs.
                    ctx.A0 = 0x80080000;
                    ctx.A0 = (uint)(ctx.A0 - 0x56A8);
                    ctx.A1 = (uint)(ctx.A0 + 0x4680);
                    ctx.RA = 0x80197CF0;
                    RBO8_AllocEntity(ctx, mem);
                    ctx.S3 = ctx.V0;
                    if (ctx.S3 != 0) {
                        // The kind passed in A0 to RBO8_CreateEntityFromEntity is 0x20, or 0x1E
                        // when the byte at +0x8D is nonzero.
                        ctx.V0 = mem.ReadU8(ctx.S2 + 0x8D);
                        if (ctx.V0 == 0) {
                            ctx.A0 = 0x20;
                        } else {
                            ctx.A0 = 0x20;
                            ctx.A0 = 0x1E;
                        }
                        ctx.A1 = ctx.S2;
                        ctx.A2 = ctx.S3;
                        ctx.RA = 0x80197D1C;
                        RBO8_CreateEntityFromEntity(ctx, mem);
                        // The child's +0x24 is the parent's plus one, and it also takes the
                        // parent's +0x1E and +0x14.
                        ctx.V0 = mem.ReadU16(ctx.S2 + 0x24);
                        ctx.V0 = (uint)(ctx.V0 + 1);
                        mem.WriteU16(ctx.S3 + 0x24, (ushort)ctx.V0);
                        ctx.V0 = mem.ReadU16(ctx.S2 + 0x1E);
                        mem.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
                        ctx.V0 = mem.ReadU16(ctx.S2 + 0x14);
                        mem.WriteU16(ctx.S3 + 0x14, (ushort)ctx.V0);
                        // The length from +0x9E is negated on both paths. When +0x14 is nonzero,
                        // the angle from +0x9C is negated as well, so both sin and cos terms flip.
                        ctx.S1 = (uint)(short)mem.ReadU16(ctx.S2 + 0x9E);
                        ctx.V0 = mem.ReadU16(ctx.S2 + 0x14);
                        ctx.S0 = mem.ReadU16(ctx.S2 + 0x9C);
                        if (ctx.V0 == 0) {
                            ctx.S1 = (uint)(0 - ctx.S1);
                        } else {
                            ctx.S1 = (uint)(0 - ctx.S1);
                            ctx.S0 = (uint)(0 - ctx.S0);
                        }
                        ctx.S0 = (uint)(ctx.S0 << 16);
                        ctx.S0 = (uint)((int)ctx.S0 >> 16);
                        ctx.A0 = ctx.S0;
                        ctx.RA = 0x80197D6C;
                        SoTN_main.rsin(ctx, mem);
                        // The child's word at +0 moves by -(length*sin)<<4 and its word at +4 by
                        // +(length*cos)<<4. With length -16 and a sine of 4096, the word at +0
                        // grows by 0x100000.
                        multResult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
                        ctx.LO = (uint)(multResult);
                        ctx.HI = (uint)(multResult >> 32);
                        ctx.A0 = ctx.S0;
                        ctx.V1 = mem.ReadU32(ctx.S3);
                        ctx.V0 = ctx.LO;
                        ctx.V0 = (uint)(ctx.V0 << 4);
                        ctx.V1 = (uint)(ctx.V1 - ctx.V0);
                        mem.WriteU32(ctx.S3, ctx.V1);
                        ctx.RA = 0x80197D8C;
                        SoTN_main.rcos(ctx, mem);
                        multResult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
                        ctx.LO = (uint)(multResult);
                        ctx.HI = (uint)(multResult >> 32);
                        ctx.V1 = mem.ReadU32(ctx.S3 + 4);
                        ctx.V0 = ctx.LO;
                        ctx.V0 = (uint)(ctx.V0 << 4);
                        ctx.V0 = (uint)(ctx.V0 + ctx.V1);
                        mem.WriteU32(ctx.S3 + 4, ctx.V0);
                        // A nonzero byte at +0x8E turns the child's angle at +0x1E by 0x800.
                        ctx.V0 = mem.ReadU8(ctx.S2 + 0x8E);
                        if (ctx.V0 != 0) {
                            ctx.V0 = mem.ReadU16(ctx.S3 + 0x1E);
                            ctx.V0 = (uint)(ctx.V0 + 0x800);
                            mem.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
                        }
                    }
                }
                // Runs whether or not a child was made: +0x1E follows +0x9C, and a nonzero byte at
                // +0x8C advances the sub-step from 0 to 1.
                ctx.V0 = mem.ReadU16(ctx.S2 + 0x9C);
                ctx.V1 = mem.ReadU8(ctx.S2 + 0x8C);
                if (ctx.V1 == 0) {
                    mem.WriteU16(ctx.S2 + 0x1E, (ushort)ctx.V0);
                    goto lSharedCastDirectionSetup;
                }
                mem.WriteU16(ctx.S2 + 0x1E, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 0x2E);
                ctx.V0 = (uint)(ctx.V0 + 1);
                mem.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
                goto lSharedCastDirectionSetup;
            }
            // Sub-step 1 makes one child of kind 0x1F from the range 0x800762D8..0x8007EFD8. The
            // child gets the parent's +0x56 as its +0x30, along with the parent's +0x14 and +0x1E.
            ctx.A0 = 0x80070000;
            ctx.A0 = (uint)(ctx.A0 + 0x62D8);
            ctx.A1 = 0x80080000;
            ctx.A1 = (uint)(ctx.A1 - 0x1028);
            ctx.RA = 0x80197E04;
            RBO8_AllocEntity(ctx, mem);
            ctx.S3 = ctx.V0;
            if (ctx.S3 == 0) {
                ctx.A0 = 0x1F;
            } else {
                ctx.A0 = 0x1F;
                ctx.A1 = ctx.S2;
                ctx.A2 = ctx.S3;
                ctx.RA = 0x80197E1C;
                RBO8_CreateEntityFromEntity(ctx, mem);
                ctx.V0 = mem.ReadU16(ctx.S2 + 0x56);
                mem.WriteU16(ctx.S3 + 0x30, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 0x14);
                mem.WriteU16(ctx.S3 + 0x14, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 0x1E);
                mem.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
            }
            // +0x56 is cleared. The sub-step goes to 2 when +0x8D is nonzero and to 3 otherwise,
            // and both cases fall into the sub-step 2 code in this same call.
            ctx.A0 = mem.ReadU16(ctx.S2 + 0x2E);
            ctx.V1 = mem.ReadU8(ctx.S2 + 0x8D);
            mem.WriteU16(ctx.S2 + 0x56, 0);
            ctx.V0 = (uint)(ctx.A0 + 1);
            if (ctx.V1 != 0) {
                mem.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
            } else {
                mem.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
                ctx.V0 = (uint)(ctx.A0 + 2);
                mem.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
            }
        // Sub-step 2 spawns kind 0x1E from the first range when the counter's low two bits are
        // zero. Unlike sub-step 0, the child's angle comes from +0x9C, not +0x1E.
        lSharedCastColorReset:
            ctx.V0 = 0x80040000;
            ctx.V0 = mem.ReadU32(ctx.V0 - 0x3668);
            ctx.V0 = (uint)(ctx.V0 & 3);
            if (ctx.V0 == 0) {
                ctx.A0 = 0x80080000;
                ctx.A0 = (uint)(ctx.A0 - 0x56A8);
                ctx.A1 = (uint)(ctx.A0 + 0x4680);
                ctx.RA = 0x80197E88;
                RBO8_AllocEntity(ctx, mem);
                ctx.S3 = ctx.V0;
                if (ctx.S3 == 0) {
                    ctx.A0 = 0x1E;
                } else {
                    ctx.A0 = 0x1E;
                    ctx.A1 = ctx.S2;
                    ctx.A2 = ctx.S3;
                    ctx.RA = 0x80197EA0;
                    RBO8_CreateEntityFromEntity(ctx, mem);
                    ctx.V0 = mem.ReadU16(ctx.S2 + 0x24);
                    ctx.V0 = (uint)(ctx.V0 + 1);
                    mem.WriteU16(ctx.S3 + 0x24, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S2 + 0x9C);
                    mem.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S2 + 0x14);
                    mem.WriteU16(ctx.S3 + 0x14, (ushort)ctx.V0);
                    ctx.S1 = (uint)(short)mem.ReadU16(ctx.S2 + 0x9E);
                    ctx.V0 = mem.ReadU16(ctx.S2 + 0x14);
                    ctx.S0 = mem.ReadU16(ctx.S2 + 0x9C);
                    if (ctx.V0 == 0) {
                        ctx.S1 = (uint)(0 - ctx.S1);
                    } else {
                        ctx.S1 = (uint)(0 - ctx.S1);
                        ctx.S0 = (uint)(0 - ctx.S0);
                    }
                    ctx.S0 = (uint)(ctx.S0 << 16);
                    ctx.S0 = (uint)((int)ctx.S0 >> 16);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x80197EF0;
                    SoTN_main.rsin(ctx, mem);
                    multResult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
                    ctx.LO = (uint)(multResult);
                    ctx.HI = (uint)(multResult >> 32);
                    ctx.A0 = ctx.S0;
                    ctx.V1 = mem.ReadU32(ctx.S3);
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(ctx.V0 << 4);
                    ctx.V1 = (uint)(ctx.V1 - ctx.V0);
                    mem.WriteU32(ctx.S3, ctx.V1);
                    ctx.RA = 0x80197F10;
                    SoTN_main.rcos(ctx, mem);
                    multResult = (long)(int)ctx.S1 * (long)(int)ctx.V0;
                    ctx.LO = (uint)(multResult);
                    ctx.HI = (uint)(multResult >> 32);
                    ctx.V1 = mem.ReadU32(ctx.S3 + 4);
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(ctx.V0 << 4);
                    ctx.V0 = (uint)(ctx.V0 + ctx.V1);
                    mem.WriteU32(ctx.S3 + 4, ctx.V0);
                    ctx.V0 = mem.ReadU8(ctx.S2 + 0x8E);
                    if (ctx.V0 != 0) {
                        ctx.V0 = mem.ReadU16(ctx.S3 + 0x1E);
                        ctx.V0 = (uint)(ctx.V0 + 0x800);
                        mem.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
                    }
                }
            }
        // Shared stage: (short)(+0x56 - 5) is compared unsigned against 13. Only +0x56 values
        // 5..17 index the table at 0x80194FD8, and smaller values wrap large and skip to the
        // restore. For example, 9 reads entry 4 at 0x80194FE8.
        lSharedCastDirectionSetup:
            ctx.V0 = mem.ReadU16(ctx.S2 + 0x56);
            ctx.V0 = (uint)(ctx.V0 - 5);
            ctx.V0 = (uint)(ctx.V0 << 16);
            ctx.V1 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = (uint)(ctx.V1 < 13 ? 1 : 0);
            if (ctx.V0 == 0) {
                ctx.V0 = (uint)(ctx.V1 << 2);
            } else {
                ctx.V0 = (uint)(ctx.V1 << 2);
                ctx.At = 0x80190000;
                ctx.At = (uint)(ctx.At + ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.At + 0x4FD8);
                // Four table entries map to the local blocks below. Any other entry is handed to
                // Dispatcher.Call with that address, and the method returns at once without
                // running lRestoreRegisters.
                uint jumpTarget1 = ctx.V0;
                if (jumpTarget1 == 0x80197F80) {
                    goto lCase1;
                }
                if (jumpTarget1 == 0x80197F9C) {
                    goto lCase2;
                }
                if (jumpTarget1 == 0x801980AC) {
                    goto lCase5;
                }
                if (jumpTarget1 == 0x801980C4) {
                    goto lRestoreRegisters;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, ctx.V0);
                return;
            lCase1:
                ctx.V0 = 0x1D;
                mem.WriteU32(ctx.SP + 0x28, ctx.V0);
                ctx.A0 = ctx.S2;
                ctx.A1 = (uint)(ctx.SP + 0x10);
                ctx.RA = 0x80197F94;
                func_801955A0(ctx, mem);
                goto lRestoreRegisters;
            lCase2:
                ctx.S3 = mem.ReadU32(ctx.S2 + 0xA0);
                ctx.V1 = mem.ReadU16(ctx.S3 + 0x86);
                ctx.V0 = 2;
                if (ctx.V1 != ctx.V0) {
                    ctx.V0 = 4;
                } else {
                    ctx.V0 = 4;
                    ctx.V0 = 0x200;
                    mem.WriteU16(ctx.S2 + 0x9C, (ushort)ctx.V0);
                    goto lBlinkApplied;
                }
                if (ctx.V1 != ctx.V0) {
                    ctx.V0 = 1;
                } else {
                    ctx.V0 = 1;
                    ctx.V0 = 0xFFFFFE00;
                    mem.WriteU16(ctx.S2 + 0x9C, (ushort)ctx.V0);
                    goto lBlinkApplied;
                }
                if (ctx.V1 == ctx.V0) {
                    mem.WriteU16(ctx.S2 + 0x9C, 0);
                }
            lBlinkApplied:
                ctx.V0 = mem.ReadU8(ctx.S2 + 0x88);
                // With +0x88 nonzero, +0x10 and +0x12 move along the angle at +0x1E by
                // (sin<<4)>>12 and (cos<<4)>>12, with the first term negated. A sine of 4096 moves
                // +0x10 by -16.
                if (ctx.V0 != 0) {
                    ctx.S0 = (uint)(short)mem.ReadU16(ctx.S2 + 0x1E);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x80197FFC;
                    SoTN_main.rsin(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.V0 = (uint)(ctx.V0 << 4);
                    ctx.V0 = (uint)(0 - ctx.V0);
                    ctx.V1 = mem.ReadU16(ctx.S2 + 0x10);
                    ctx.V0 = (uint)((int)ctx.V0 >> 12);
                    ctx.V1 = (uint)(ctx.V1 + ctx.V0);
                    mem.WriteU16(ctx.S2 + 0x10, (ushort)ctx.V1);
                    ctx.RA = 0x8019801C;
                    SoTN_main.rcos(ctx, mem);
                    ctx.V0 = (uint)(ctx.V0 << 4);
                    ctx.V1 = mem.ReadU16(ctx.S2 + 0x12);
                    ctx.V0 = (uint)((int)ctx.V0 >> 12);
                    ctx.V1 = (uint)(ctx.V1 + ctx.V0);
                    mem.WriteU16(ctx.S2 + 0x12, (ushort)ctx.V1);
                    // Both branches load a pointer from 0x8003C808 and copy two halfwords into
                    // +0x40 and +0x42. This branch reads them from +0x1F96 and +0x1F98; the other
                    // reads +0x1EF6 and +0x1EF8.
                    ctx.V0 = 0x80040000;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 0x37F8);
                    ctx.V0 = mem.ReadU16(ctx.V0 + 0x1F96);
                    mem.WriteU16(ctx.S2 + 0x40, (ushort)ctx.V0);
                    ctx.V0 = 0x80040000;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 0x37F8);
                    ctx.V0 = mem.ReadU16(ctx.V0 + 0x1F98);
                    mem.WriteU16(ctx.S2 + 0x42, (ushort)ctx.V0);
                } else {
                    ctx.V0 = 0x80040000;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 0x37F8);
                    ctx.V0 = mem.ReadU16(ctx.V0 + 0x1EF6);
                    mem.WriteU16(ctx.S2 + 0x40, (ushort)ctx.V0);
                    ctx.V0 = 0x80040000;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 0x37F8);
                    ctx.V0 = mem.ReadU16(ctx.V0 + 0x1EF8);
                    mem.WriteU16(ctx.S2 + 0x42, (ushort)ctx.V0);
                }
                // FntPrint receives the format string at 0x80194FC8 and the newly stored +0x42
                // value in A1.
                ctx.A1 = mem.ReadU16(ctx.S2 + 0x42);
                ctx.A0 = 0x80190000;
                ctx.A0 = (uint)(ctx.A0 + 0x4FC8);
                ctx.RA = 0x801980A4;
                SoTN_main.FntPrint(ctx, mem);
                goto lRestoreRegisters;
            lCase5:
                ctx.V0 = mem.ReadU8(ctx.S2 - 0xED);
                if (ctx.V0 != 0) {
                    ctx.V0 = 0x11;
                } else {
                    ctx.V0 = 0x11;
                    ctx.V0 = 9;
                }
                mem.WriteU16(ctx.S2 + 0x56, (ushort)ctx.V0);
            }
        lRestoreRegisters:
            ctx.RA = mem.ReadU32(ctx.SP + 0x48);
            ctx.S3 = mem.ReadU32(ctx.SP + 0x44);
            ctx.S2 = mem.ReadU32(ctx.SP + 0x40);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x3C);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x38);
            ctx.SP = (uint)(ctx.SP + 0x50);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801980E4(CpuContext ctx, IMemory rdram) {
            PSMemory mem = (PSMemory)rdram;
            // A nonzero word at 0x80180C0C sends the record straight to DestroyEntity_rbo8, with
            // A0 still holding the record because nothing has reassigned it.
            ctx.V0 = 0x80180000;
            ctx.V0 = mem.ReadU32(ctx.V0 + 0xC0C);
            ctx.SP = (uint)(ctx.SP - 0x18);
            mem.WriteU32(ctx.SP + 0x10, ctx.S0);
            ctx.S0 = ctx.A0;
            if (ctx.V0 != 0) {
                mem.WriteU32(ctx.SP + 0x14, ctx.RA);
            } else {
                mem.WriteU32(ctx.SP + 0x14, ctx.RA);
                // Step 0 sets up and continues into the step-1 code in the same call, step 1 runs
                // only that code, and other steps return unchanged.
                ctx.V1 = mem.ReadU16(ctx.S0 + 0x2C);
                if (ctx.V1 == 0) {
                    ctx.V0 = 1;
                } else {
                    ctx.V0 = 1;
                    if (ctx.V1 != ctx.V0) {
                        goto lRbo8BasicAttackExit;
                    }
                    goto lRbo8CopyPlayerOrb;
                }
                ctx.A0 = 0x80180000;
                ctx.A0 = (uint)(ctx.A0 + 0xA74);
                ctx.RA = 0x80198130;
                RBO8_InitializeEntity(ctx, mem);
                // Setup sets +0x56 = 0x10 and +0x18 = 0x30, builds +0x19 as 3|8|4 = 0x0F, and sets
                // both +0x1A and +0x1C to 0x100. It also clears +0x3C and sets the countdown byte
                // +0x6C to 0xC0.
                ctx.V0 = 0x10;
                mem.WriteU16(ctx.S0 + 0x56, (ushort)ctx.V0);
                ctx.V0 = 0x30;
                mem.WriteU8(ctx.S0 + 0x18, (byte)ctx.V0);
                ctx.V0 = 3;
                mem.WriteU8(ctx.S0 + 0x19, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x19);
                ctx.V1 = 0x100;
                mem.WriteU16(ctx.S0 + 0x1C, (ushort)ctx.V1);
                mem.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V1);
                ctx.V0 = (uint)(ctx.V0 | 8);
                mem.WriteU8(ctx.S0 + 0x19, (byte)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x19);
                ctx.V1 = 0xC0;
                mem.WriteU16(ctx.S0 + 0x3C, 0);
                mem.WriteU8(ctx.S0 + 0x6C, (byte)ctx.V1);
                ctx.V0 = (uint)(ctx.V0 | 4);
                mem.WriteU8(ctx.S0 + 0x19, (byte)ctx.V0);
            lRbo8CopyPlayerOrb:
                ctx.V0 = 0x80040000;
                ctx.V0 = mem.ReadU32(ctx.V0 - 0x3668);
                ctx.V0 = (uint)(ctx.V0 & 1);
                if (ctx.V0 != 0) {
                    ctx.V0 = 0x8206;
                } else {
                    ctx.V0 = 0x8206;
                    ctx.V0 = 0x8207;
                }
                mem.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V0);
                // Copies +0x14, +0x1E, +0x02 and +0x06 from the record pointed to by +0xA0, so
                // that pointer must be valid on every pass.
                ctx.V1 = mem.ReadU32(ctx.S0 + 0xA0);
                ctx.V0 = mem.ReadU16(ctx.V1 + 0x14);
                mem.WriteU16(ctx.S0 + 0x14, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.V1 + 0x1E);
                mem.WriteU16(ctx.S0 + 0x1E, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.V1 + 0x02);
                mem.WriteU16(ctx.S0 + 0x02, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S0 + 0x6C);
                ctx.A0 = mem.ReadU16(ctx.V1 + 0x06);
                // Adding 0xF8 to a byte subtracts 8 modulo 256. From 0xC0, 24 passes bring +0x6C
                // to 0 while +0x1A and +0x1C grow by 0x20 each pass, from 0x100 to 0x400.
                ctx.V0 = (uint)(ctx.V0 + 0xF8);
                mem.WriteU8(ctx.S0 + 0x6C, (byte)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S0 + 0x1C);
                ctx.V1 = mem.ReadU8(ctx.S0 + 0x6C);
                mem.WriteU16(ctx.S0 + 0x06, (ushort)ctx.A0);
                ctx.V0 = (uint)(ctx.V0 + 0x20);
                mem.WriteU16(ctx.S0 + 0x1C, (ushort)ctx.V0);
                // +0x1A gets the new value on both paths; the record is destroyed only when the
                // countdown byte reaches 0.
                if (ctx.V1 != 0) {
                    mem.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V0);
                    goto lRbo8BasicAttackExit;
                }
                mem.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V0);
                ctx.A0 = ctx.S0;
            }
            ctx.RA = 0x801981FC;
            DestroyEntity_rbo8(ctx, mem);
        lRbo8BasicAttackExit:
            ctx.RA = mem.ReadU32(ctx.SP + 0x14);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x10);
            ctx.SP = (uint)(ctx.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80198210(CpuContext ctx, IMemory rdram) {
            PSMemory mem = (PSMemory)rdram;
            // Opens a 0x20-byte frame holding S0, S1 and RA, which are reloaded at
            // lSharedBlockFrame.
            ctx.SP = (uint)(ctx.SP - 0x20);
            mem.WriteU32(ctx.SP + 0x14, ctx.S1);
            ctx.S1 = ctx.A0;
            mem.WriteU32(ctx.SP + 0x18, ctx.RA);
            mem.WriteU32(ctx.SP + 0x10, ctx.S0);
            // The words at +0x08 and +0x0C are zeroed before any step runs when bit 0x100 of the
            // word at +0x34 is set or the word at 0x80180C0C is nonzero.
            ctx.V0 = mem.ReadU32(ctx.S1 + 0x34);
            ctx.V0 = (uint)(ctx.V0 & 0x100);
            if (ctx.V0 == 0) {
                ctx.V0 = 0x80180000;
                ctx.V0 = mem.ReadU32(ctx.V0 + 0xC0C);
                if (ctx.V0 == 0) {
                    goto lBasicRbo8BlockHit;
                }
            }
            mem.WriteU32(ctx.S1 + 0x8, 0);
            mem.WriteU32(ctx.S1 + 0xC, 0);
        lBasicRbo8BlockHit:
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x2C);
            ctx.V0 = 1;
            if (ctx.V1 != ctx.V0) {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                if (ctx.V0 != 0) {
                    if (ctx.V1 != 0) {
                        goto lSharedBlockFrame;
                    }
                } else {
                    ctx.V0 = 2;
                    if (ctx.V1 != ctx.V0) {
                        goto lSharedBlockFrame;
                    }
                    goto lInterruptedRbo8BlockStop;
                }
                // Setup uses the data at 0x80180A8C, sets +0x18 to 0x30 and gets an angle from
                // RBO8_GetAngleBetweenEntities for this record and the one at 0x800733D8.
                ctx.A0 = 0x80180000;
                ctx.A0 = (uint)(ctx.A0 + 0xA8C);
                ctx.RA = 0x801982A4;
                RBO8_InitializeEntity(ctx, mem);
                ctx.A0 = ctx.S1;
                ctx.A1 = 0x80070000;
                ctx.A1 = (uint)(ctx.A1 + 0x33D8);
                ctx.V0 = 0x30;
                mem.WriteU8(ctx.S1 + 0x18, (byte)ctx.V0);
                ctx.RA = 0x801982BC;
                RBO8_GetAngleBetweenEntities(ctx, mem);
                ctx.S0 = (uint)(ctx.V0 << 16);
                ctx.S0 = (uint)((int)ctx.S0 >> 16);
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801982CC;
                SoTN_main.rcos(ctx, mem);
                ctx.A0 = ctx.S0;
                // cos*5 followed by <<6 stores cos*320 in +0x08, and sin*320 likewise in +0x0C. A
                // cosine of 4096 gives 1310720 (0x140000).
                ctx.V1 = (uint)(ctx.V0 << 2);
                ctx.V1 = (uint)(ctx.V1 + ctx.V0);
                ctx.V1 = (uint)(ctx.V1 << 6);
                mem.WriteU32(ctx.S1 + 8, ctx.V1);
                ctx.RA = 0x801982E4;
                SoTN_main.rsin(ctx, mem);
                ctx.V1 = (uint)(ctx.V0 << 2);
                ctx.V1 = (uint)(ctx.V1 + ctx.V0);
                ctx.V1 = (uint)(ctx.V1 << 6);
                mem.WriteU32(ctx.S1 + 0x0C, ctx.V1);
            }
            // Each step-1 call passes 0x80180C20 and the record to 0x8019D2E0 through
            // Dispatcher.Call, then calls 0x8019D564.
            ctx.A0 = 0x80180000;
            ctx.A0 = (uint)(ctx.A0 + 0xC20);
            ctx.A1 = ctx.S1;
            ctx.RA = 0x80198304;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x8019D2E0);
            ctx.RA = 0x8019830C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x8019D564);
            // Each word loses a sixteenth. Adding 15 before the arithmetic shift rounds negatives
            // toward zero, so -20 loses -1 and becomes -19, and 0x140000 drops to 0x12C000.
            ctx.V1 = mem.ReadU32(ctx.S1 + 8);
            if ((int)ctx.V1 >= 0) {
                ctx.V0 = ctx.V1;
            } else {
                ctx.V0 = ctx.V1;
                ctx.V0 = (uint)(ctx.V1 + 15);
            }
            ctx.V0 = (uint)((int)ctx.V0 >> 4);
            ctx.A0 = mem.ReadU32(ctx.S1 + 0x0C);
            ctx.V0 = (uint)(ctx.V1 - ctx.V0);
            mem.WriteU32(ctx.S1 + 8, ctx.V0);
            if ((int)ctx.A0 >= 0) {
                ctx.V1 = ctx.A0;
            } else {
                ctx.V1 = ctx.A0;
                ctx.V1 = (uint)(ctx.A0 + 15);
            }
            ctx.V1 = (uint)((int)ctx.V1 >> 4);
            // The step advances only when both decayed words have an absolute value below 16384;
            // +0x0C is stored first on either path.
            ctx.V0 = mem.ReadU32(ctx.S1 + 8);
            ctx.V1 = (uint)(ctx.A0 - ctx.V1);
            if ((int)ctx.V0 < 0) {
                ctx.V0 = (uint)(0 - ctx.V0);
            }
            ctx.V0 = (uint)((int)ctx.V0 < 16384 ? 1 : 0);
            if (ctx.V0 == 0) {
                mem.WriteU32(ctx.S1 + 0x0C, ctx.V1);
                goto lSharedBlockFrame;
            }
            mem.WriteU32(ctx.S1 + 0x0C, ctx.V1);
            if ((int)ctx.V1 >= 0) {
                ctx.V0 = ctx.V1;
            } else {
                ctx.V0 = ctx.V1;
                ctx.V0 = (uint)(0 - ctx.V0);
            }
            ctx.V0 = (uint)((int)ctx.V0 < 16384 ? 1 : 0);
            if (ctx.V0 == 0) {
                ctx.V0 = 3;
                goto lSharedBlockFrame;
            }
            // On advancing, +0x19 = 3, +0x1A and +0x1C = 0x100, +0x3C = 0, and the step goes from
            // 1 to 2.
            ctx.V0 = 3;
            ctx.V1 = mem.ReadU16(ctx.S1 + 0x2C);
            mem.WriteU8(ctx.S1 + 0x19, (byte)ctx.V0);
            ctx.V0 = 0x100;
            mem.WriteU16(ctx.S1 + 0x1C, (ushort)ctx.V0);
            mem.WriteU16(ctx.S1 + 0x1A, (ushort)ctx.V0);
            mem.WriteU16(ctx.S1 + 0x3C, 0);
            ctx.V1 = (uint)(ctx.V1 + 1);
            mem.WriteU16(ctx.S1 + 0x2C, (ushort)ctx.V1);
            goto lSharedBlockFrame;
        lInterruptedRbo8BlockStop:
            ctx.A0 = 0x80180000;
            ctx.A0 = (uint)(ctx.A0 + 0xC20);
            ctx.A1 = ctx.S1;
            ctx.RA = 0x801983AC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x8019D2E0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 0x1C);
            ctx.V0 = (uint)(ctx.V0 - 0x10);
            ctx.V1 = ctx.V0;
            // Shifting left by 16 tests only the low halfword, so a borrow into the upper bits of
            // V0 does not keep the record alive.
            ctx.V0 = (uint)(ctx.V0 << 16);
            mem.WriteU16(ctx.S1 + 0x1C, (ushort)ctx.V1);
            if (ctx.V0 != 0) {
                mem.WriteU16(ctx.S1 + 0x1A, (ushort)ctx.V1);
            } else {
                mem.WriteU16(ctx.S1 + 0x1A, (ushort)ctx.V1);
                ctx.A0 = ctx.S1;
                ctx.RA = 0x801983D4;
                DestroyEntity_rbo8(ctx, mem);
            }
        lSharedBlockFrame:
            ctx.RA = mem.ReadU32(ctx.SP + 0x18);
            ctx.S1 = mem.ReadU32(ctx.SP + 0x14);
            ctx.S0 = mem.ReadU32(ctx.SP + 0x10);
            ctx.SP = (uint)(ctx.SP + 0x20);
        }
    }
}
