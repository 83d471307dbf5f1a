/*
 * Three per-call entity handlers. Each takes an entity pointer in A0, keeps it in S0, and reads
 * and writes fields at fixed byte offsets through PSMemory. Each reads the 16-bit step at offset
 * 44 to choose between a setup through InitializeEntity_np3 and its per-call behaviour. Each
 * carves a stack frame from SP in emulated memory, saves S0, RA and any other registers it uses
 * there, restores them at one shared exit, and loads RA with a return address before every call.
 * The splash and dead-merman handlers count byte timers down and call DestroyEntity_np3 at set
 * limits, while the spawner reads global halfwords and may allocate and place a new entity.
 */
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_np3 {
        /// <summary>
        /// Runs one update of a splash entity as a state machine on the step at offset 44: 0 sets
        /// up, 1 waits on the byte timer at 132, 2 and 3 animate and move, and any other step
        /// returns without work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHighWaterSplash_np3(CpuContext c, IMemory m) {
            var psm = (PSMemory)m;
            // The 24-byte frame holds S0 at SP+16 and RA at SP+20, and every branch has to end at
            // L3, which restores both and releases the frame.
            c.SP = c.SP - 24u;
            psm.WriteU32(c.SP+16u, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP+20u, c.RA);
            c.V1 = psm.ReadU16(c.S0+44u);
            c.V0 = 1;
            if(c.V1 == c.V0) {
                // V0 is set the same way on both sides of the branch, and on the L0 path it is
                // overwritten before any read.
                c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
                goto L0;
            }
            c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
            // The step is an unsigned halfword, so V1 < 2 with V1 != 1 leaves only 0, which falls
            // through to the setup. Steps 2 and 3 go to L4 and L2, and anything above goes to the
            // exit.
            if(c.V0 != 0) {
                if(c.V1 != 0) {
                    goto L3;
                }
            }
            else {
                c.V0 = 2;
                if(c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L4;
                }                                
                c.V0 = 3;
                if(c.V1 != c.V0) {
                    goto L3;
                }        
                goto L2;            
            }
            // Setup for step 0, using the descriptor at 0x80180a54. This branch writes no step
            // value.
            c.A0 = 0x80180000u;
            c.A0 = c.A0+0xa54;
            c.RA = 0x801c7e7cu;
            InitializeEntity_np3(c, m);
                        c.V0 = 2;
            psm.WriteU16(c.S0+84, (ushort)(c.V0));
            // 0xfffb0000 is -0x50000 as a signed word. Step 2 adds 0x4000 to this field on each
            // call, so 20 calls would bring it to 0.
            c.V0 = 0xfffb0000u;
            psm.WriteU32(c.S0+12, c.V0);
            c.V0 = 0x8162;
            psm.WriteU16(c.S0+22, (ushort)(c.V0));
            c.V0 = 0x10;
            psm.WriteU8(c.S0+24, (byte)(c.V0));
            // Offsets 22 and 24 are each stored twice, and the later values, 0x8018 and 0x30, are
            // the ones that remain.
            c.V0 = 0x8018;
            psm.WriteU16(c.S0+22, (ushort)(c.V0));
            c.V0 = 0x30;
            psm.WriteU8(c.S0+24, (byte)(c.V0));
            c.V0 = 0xa0;
            psm.WriteU8(c.S0+108, (byte)(c.V0));
            c.V0 = 0x100;
            psm.WriteU16(c.S0+26, (ushort)(c.V0));
            // Byte 25 is read again after the |3 store, so it ends with 0x0B ORed into its earlier
            // value.
            c.V0 = psm.ReadU8(c.S0+25);
            c.A0 = psm.ReadU8(c.S0+48);
            c.V1 = 0x1a0;
            psm.WriteU16(c.S0+28, (ushort)(c.V1));
            c.V0 = c.V0 | 3;
            psm.WriteU8(c.S0+25, (byte)(c.V0));
            c.V1 = psm.ReadU8(c.S0+25);
            // Byte 133 starts at 0x11 (17) and byte 132 is copied from byte 48. Both drop in step
            // 1, and 133 keeps dropping in step 2.
            c.V0 = 0x11;
            psm.WriteU8(c.S0+133, (byte)(c.V0));
            psm.WriteU8(c.S0+132, (byte)(c.A0));
            c.V1 = c.V1 | 8;
            psm.WriteU8(c.S0+25, (byte)(c.V1));
            goto L3;
            L0: ;
            // Step 1: both timers drop by one per call, and when byte 132 reaches zero the step
            // becomes 2. For example, 132 = 3 gives three calls here and leaves 133 at 14. If 132
            // starts at 0, it wraps to 255 and the wait lasts 256 calls.
            c.V1 = psm.ReadU8(c.S0+133);
            c.V0 = psm.ReadU8(c.S0+132);
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 - 1;
            psm.WriteU8(c.S0+132, (byte)(c.V0));
            c.V0 = c.V0 & 0xff;
            if ((int)unchecked(c.V0) != 0) {
                psm.WriteU8(c.S0+133, (byte)(c.V1));
                goto L3;
            }
            psm.WriteU8(c.S0+133, (byte)(c.V1));
            // L1 stores step+1 and is shared with the exit from step 2.
            c.V0 = psm.ReadU16(c.S0+44u);
            c.V0 = c.V0 + 1;
            goto L1;
            L4: ;
            // Step 2 animates with the table at 0x801822c0 and moves the entity. It then adds
            // 0x4000 to field 12 and 6 to field 26, and subtracts 4 from field 28.
            c.A0 = 0x80180000u;
            c.A0 = c.A0+0x22c0u;
            c.A1 = c.S0;
            c.RA = 0x801c7f2cu;
            AnimateEntity_np3(c, m);
            c.RA = 0x801c7f34u;
            MoveEntity_np3(c, m);
            c.V0 = psm.ReadU32(c.S0+12u);
            c.V1 = psm.ReadU16(c.S0+26u);
            c.V0 = c.V0 + 0x4000;
            psm.WriteU32(c.S0+12, c.V0);
            c.V0 = psm.ReadU16(c.S0+28u);
            c.V1 = c.V1 + 6;
            psm.WriteU16(c.S0+26, (ushort)(c.V1));
            // The halfword at offset 6 is sign-extended, so only values above 256 reach
            // DestroyEntity_np3 and negative ones don't. Execution then continues with the timer
            // below either way.
            c.V1 = (uint)(short)psm.ReadU16(c.S0+6u);
            c.V0 = c.V0 - 4;
            c.V1 = (((int)c.V1 < 0x101) ? 1u : 0u);
            psm.WriteU16(c.S0+28, (ushort)(c.V0));
            if(c.V1 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801c7f6cu;
                DestroyEntity_np3(c, m);
            }
            // Byte 133 carries on from step 1. When it reaches zero, field 12 is cleared and the
            // step becomes 3. With 17 set at setup and 3 calls in step 1, step 2 lasts 14 calls.
            c.V0 = psm.ReadU8(c.S0+133);
            c.V0 = c.V0 - 1;
            psm.WriteU8(c.S0+133, (byte)(c.V0));
            c.V0 = c.V0 & 0xff;
            if(c.V0 != 0) {
                goto L3;
            }
            c.V0 = psm.ReadU16(c.S0+44u);
            psm.WriteU32(c.S0+12, 0u);
            c.V0 = c.V0 + 1;
            L1: ;
            psm.WriteU16(c.S0+44, (ushort)(c.V0));
            goto L3;
            L2: ;
            // Step 3 animates with the same table. The move and field changes run only when
            // AnimateEntity_np3 leaves V0 at zero, while the offset-6 check runs on every call. No
            // branch leaves this step.
            c.A0 = 0x80180000u;
            c.A0 = c.A0+0x22c0u;
            c.A1 = c.S0;
            c.RA = 0x801c7facu;
            AnimateEntity_np3(c, m);
            if(c.V0 == 0) {
                c.RA = 0x801c7fbcu;
                MoveEntity_np3(c, m);
                c.V0 = psm.ReadU32(c.S0+12u);
                c.V1 = psm.ReadU16(c.S0+28u);
                c.V0 = c.V0 + 0x4000;
                psm.WriteU32(c.S0+12, c.V0);
                c.V0 = psm.ReadU16(c.S0+26u);
                c.V1 = c.V1 - 4;
                psm.WriteU16(c.S0+28, (ushort)(c.V1));
                c.V0 = c.V0 + 6;
                psm.WriteU16(c.S0+26, (ushort)(c.V0));
            }
            c.V0 = (uint)(short)psm.ReadU16(c.S0+6u);
            c.V0 = (((int)c.V0 < 0x101) ? 1u : 0u);
            if(c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801c7ffcu;
                DestroyEntity_np3(c, m);
            }
            L3: ;
            c.RA = psm.ReadU32(c.SP+20u);
            c.S0 = psm.ReadU32(c.SP+16u);
            c.SP = c.SP + 24u;
            return;                        
        }

        /// <summary>
        /// Dead merman: step 0 sets up timers and flags, and any other step moves the entity,
        /// advances its fields and destroys it when byte 132 runs out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDeadMerman_np3(CpuContext c, IMemory m) {
            var psm = (PSMemory)m;
            c.SP = c.SP - 24u;
            psm.WriteU32(c.SP+16u, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP+20u, c.RA);
            c.V0 = psm.ReadU16(c.S0+44u);
            if(c.V0 != 0) {
                goto L0;
            }
            // Setup uses the descriptor at 0x80180ab4. Halfword 22 becomes halfword 48 plus 14,
            // and bit 0x2000 is set in word 52 and bit 8 in byte 25. The step itself isn't written
            // here.
            c.A0 = 0x80180000u;
            c.A0 = c.A0+0xab4u;
            c.RA = 0x801c8040u;
            InitializeEntity_np3(c, m);
                        c.V0 = 13;
            psm.WriteU16(c.S0+86, (ushort)(c.V0));
            c.V0 = 32;
            psm.WriteU8(c.S0+132, (byte)(c.V0));
            c.V0 = 4096;
            psm.WriteU32(c.S0+12, c.V0);
            c.V0 = psm.ReadU16(c.S0+48u);
            c.V1 = 128;
            psm.WriteU8(c.S0+108, (byte)(c.V1));
            c.V1 = psm.ReadU32(c.S0+52u);
            psm.WriteU16(c.S0+60u, (ushort)(0));
            c.V0 = c.V0 + 14;
            psm.WriteU16(c.S0+22, (ushort)(c.V0));
            c.V0 = psm.ReadU8(c.S0+25);
            c.V1 = c.V1 | 0x2000;
            psm.WriteU32(c.S0+52, c.V1);
            c.V0 = c.V0 | 8;
            psm.WriteU8(c.S0+25, (byte)(c.V0));
            goto L1;
            L0: ;
            // Each later call subtracts 1 from byte 132, adds 0x1000 to word 12 and adds 0xfe to
            // byte 108, which in a byte is -2. From the setup values 32, 4096 and 128, the 32nd
            // call brings 132 to zero, leaving 108 at 64 and 12 at 0x21000, and destroys the
            // entity.
            c.RA = 0x801c8094u;
            MoveEntity_np3(c, m);
            c.V0 = psm.ReadU8(c.S0+132u);
            c.V1 = psm.ReadU32(c.S0+12u);
            c.A0 = psm.ReadU8(c.S0+108u);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 + 0x1000;
            c.A0 = c.A0 + 0xfe;
            psm.WriteU8(c.S0+132, (byte)(c.V0));
            c.V0 = c.V0 & 0xff;
            psm.WriteU32(c.S0+12, c.V1);
            // Byte 108 gets its new value on both paths before the timer decides whether to
            // destroy.
            if ((int)unchecked(c.V0) != 0) {
                psm.WriteU8(c.S0+108, (byte)(c.A0));
                goto L1;
            }
            psm.WriteU8(c.S0+108, (byte)(c.A0));
            c.A0 = c.S0;
            c.RA = 0x801c80c8u;
            DestroyEntity_np3(c, m);
            L1: ;
            c.RA = psm.ReadU32(c.SP+20u);
            c.S0 = psm.ReadU32(c.SP+16u);
            c.SP = c.SP + 24u;
            return;                        
        }

        /// <summary>
        /// Spawner: sets up once, then on each call may allocate a new entity and place it from
        /// global halfwords plus values returned by the routine dispatched at 0x801890bc. The
        /// 32-byte frame saves S0, S1, S2 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanSpawner_np3(CpuContext c, IMemory m) {
            var psm = (PSMemory)m;
            c.SP = c.SP - 32u;
            psm.WriteU32(c.SP+16u, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP+28u, c.RA);
            psm.WriteU32(c.SP+24u, c.S2);
            psm.WriteU32(c.SP+20u, c.S1);
            c.V0 = psm.ReadU16(c.S0+44u);
            if(c.V0 != 0) {
                goto L1;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0+0xa60u;
            c.RA = 0x801c8114u;
            InitializeEntity_np3(c, m);
                        c.V0 = psm.ReadU32(c.S0+52u);
            c.V0 = c.V0 | 0x2000;
            psm.WriteU32(c.S0+52, c.V0);
            L1: ;
            // The word at 0x8003c998 (0x80040000 - 0x3668) must have its low six bits clear, so
            // spawning is tried only when it is a multiple of 64.
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0-0x3668);
            c.V0 = c.V0 & 0x3f;
            if(c.V0 != 0) {
                goto L3;
            }                        
            // Adds the halfwords at 0x80073092 and 0x800733de and truncates the sum to a signed
            // 16-bit value. Below 0x100, nothing is spawned.
            c.V0 = 0x80070000u;
            c.V0 = psm.ReadU16(c.V0+0x3092u);
            c.V1 = 0x80070000u;
            c.V1 = psm.ReadU16(c.V1+0x33deu);
            c.S2 = 0x80070000u;
            c.S2 = c.S2 + 0x33d8u;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = (((int)c.V0 < 0x100) ? 1u : 0u);
            if(c.V0 != 0) {
                goto L3;
            }
            // S0 is reused for the sum of the halfwords at 0x8007308e and 0x800733da, so the
            // spawner's own pointer is not used past this point.
            c.S0 = 0x80070000u;
            c.S0 = psm.ReadU16(c.S0+0x308eu);
            c.V0 = 0x80070000u;
            c.V0 = psm.ReadU16(c.V0+0x33dau);
            c.S0 = c.S0 + c.V0;
            c.RA = 0x801c8184u;
            Dispatcher.Call(c, m, 0x801890bcu);
            // S0 becomes the sum less 0x80 plus the returned V0. It passes only if (S0 - 0x40) &
            // 0xffff is at most 0x280, that is S0 in 0x40..0x2c0 as a 16-bit value. For example, a
            // sum of 0x120 and V0 of 0x30 give 0xd0, and 0xd0 - 0x40 = 0x90 passes.
            c.S0 = c.S0 - 0x80;
            c.S0 = c.S0 + c.V0;
            c.V0 = c.S0 - 0x40;
            c.V0 = c.V0 & 0xffff;
            c.V0 = (((int)c.V0 < 0x281) ? 1u : 0u);
            if(c.V0 == 0) {
                goto L3;
            }
            c.S1 = c.S0;
            // AllocEntity_np3 gets 0x8007a958 and 0x8007b0b0, both relative to S2. A zero result
            // means no entity was obtained, and the spawner exits.
            c.A0 = c.S2+0x7580u;
            c.A1 = c.S2+0x7cd8u;
            c.RA = 0x801c81acu;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if(c.S0 == 0) {
                goto L2;
            }
            // 0x1f0 is the fixed value used for offset 6 below.
            c.S2 = 0x1f0;
                        c.RA = 0x801c81c0u;
            Dispatcher.Call(c, m, 0x801890bcu);            
            // If bit 0 of a second dispatched result is set, id 0x32 is used and halfword 48 gets
            // bit 0 of a third result. Otherwise, id 0x39 is used.
            c.V0 = c.V0 & 1;
            if(c.V0 == 0) {
                goto L4;
            }
            c.A0 = 0x32;
            c.A1 = c.S0;
            c.RA = 0x801c81d4u;
            CreateEntityFromCurrentEntity_np3(c, m);
            c.RA = 0x801c81dcu;
            Dispatcher.Call(c, m, 0x801890bcu);
            c.V0 = c.V0 & 1;
            psm.WriteU16(c.S0+48, (ushort)(c.V0));
            goto L5;
            L4: ;
            c.A0 = 0x39;
            c.A1 = c.S0;
            c.RA = 0x801c81f4u;
            CreateEntityFromCurrentEntity_np3(c, m);
            L5: ;
            // Offset 2 gets S1 and offset 6 gets 0x1f0, each less the halfword at 0x8007308e or
            // 0x80073092. With 0x8007308e at 0x100, the example above stores 0xd0 - 0x100 =
            // 0xffd0.
            c.V0 = 0x80070000u;
            c.V0 = psm.ReadU16(c.V0+0x308eu);
            c.V0 = c.S1 - c.V0;
            psm.WriteU16(c.S0+2, (ushort)(c.V0));
            c.V0 = 0x80070000u;
            c.V0 = psm.ReadU16(c.V0+0x3092u);
            c.V0 = c.S2 - c.V0;
            psm.WriteU16(c.S0+6, (ushort)(c.V0));
            L2: ;
            L3: ;
            c.RA = psm.ReadU32(c.SP+28u);
            c.S2 = psm.ReadU32(c.SP+24u);
            c.S1 = psm.ReadU32(c.SP+20u);
            c.S0 = psm.ReadU32(c.SP+16u);
            c.SP = c.SP + 32u;
            return;                        
        }

    }
}
