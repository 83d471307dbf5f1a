/*
 * Runs three entity behaviours over an emulated MIPS register set (CpuContext) and PSMemory. Each
 * one takes the entity's address in A0 and keeps it in S1 for the whole call. The halfword at
 * entity offset 44 is a step index. The feather routine branches on it directly, while the orb and
 * raven routines look it up in a table of code addresses and jump to the matching label, often
 * falling into later labels in the same call. Velocity words at offsets 8 and 12 are built from
 * rcos and rsin of a sign-extended angle, and helpers then move, animate, spawn or destroy the
 * entity. Each routine saves the callee-saved registers and RA it uses at entry and restores them
 * at its Epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_nz1 {
        /// <summary>
        /// Initialises a feather on step 0 and moves it on step 1; any other step returns at once.
        /// Step 0 falls into the move code in the same call. When bit 256 of word 52 is set after
        /// moving, it may spawn a child and then destroys itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityKarasumanFeatherAttack(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is another IMemory implementation; every
            // access below goes through ps.
            var ps = (PSMemory)m;
            // Reserves 32 bytes and saves S1, RA and S0 in slots that Epilogue reads back.
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 16u, c.S0);
            // Step 0 initialises, step 1 jumps straight to Move, and anything else skips to
            // Epilogue.
            c.V1 = ps.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto Epilogue;
                }
                goto Move;
            }
            // InitializeEntity_nz1 takes the address built in A0; the entity itself stays in S1.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3240u;
            c.RA = 2149235764u;
            InitializeEntity_nz1(c, m);
            c.V0 = ps.ReadU8(c.S1 + 25u);
            c.V1 = 59u;
            ps.WriteU16(c.S1 + 86u, (ushort)c.V1);
            // ORs 4 into byte 25, keeping its other bits, and halfword 86 gets 59.
            c.V0 = c.V0 | 4u;
            ps.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.RA = 2149235788u;
            // Only bit 0 of the dispatched call's result is used. When it is set, halfword 20 is
            // forced to 1; otherwise it keeps whatever initialisation left there.
            Dispatcher.Call(c, m, 2149238496u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.RA = 2149235812u;
            // Angle = result * 4 - 512, so a result of 200 gives 288. Offset 30 gets 288 on both
            // branches; when halfword 20 is zero, the angle used for motion is mirrored to 2048 -
            // 288 = 1760.
            Dispatcher.Call(c, m, 2149238496u);
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 - 512u;
            c.V0 = ps.ReadU16(c.S1 + 20u);
            c.S0 = c.V1;
            if (c.V0 != 0u) {
                ps.WriteU16(c.S1 + 30u, (ushort)c.S0);
            } else {
                ps.WriteU16(c.S1 + 30u, (ushort)c.S0);
                c.V0 = 2048u;
                c.S0 = c.V0 - c.V1;
            }
            // Sign-extends the low 16 bits. A result of 100 (400 - 512 = -112) therefore reaches
            // rcos as -112, not as a large unsigned value.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149235860u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (V0 * 2 + V0) << 5 scales the cosine by 96. The sine below is scaled the same way
            // and negated before it is stored at offset 12.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            ps.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149235884u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V1 = 0u - c.V1;
            ps.WriteU32(c.S1 + 12u, c.V1);
            c.RA = 2149235912u;
            // A second rcos/rsin pair nudges the halfword positions at offsets 2 and 6 by the
            // result times 32, shifted right 12 arithmetically (about result / 128), with the sine
            // term negated. A result of 4096 moves offset 2 by 32.
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            c.V1 = ps.ReadU16(c.S1 + 2u);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S1 + 2u, (ushort)c.V1);
            c.RA = 2149235940u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            c.V0 = 0u - c.V0;
            c.V1 = ps.ReadU16(c.S1 + 6u);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S1 + 6u, (ushort)c.V1);
        // Reached directly from step 1, or by falling out of initialisation.
        Move:
            c.RA = 2149235972u;
            MoveEntity_nz1(c, m);
            // When bit 256 of word 52 is clear after MoveEntity_nz1, the feather lives on.
            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                // A1 is A0 + 6016, and both go to the dispatched call. Its V0 result is used as a
                // child entity address, with zero meaning no child.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149236008u;
                Dispatcher.Call(c, m, 2149254028u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149236032u;
                    // CreateEntityFromEntity_nz1 gets A0 = 2, A1 = this entity and A2 = the child.
                    // The child's halfword 48 is then set to 1.
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = 1u;
                    ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Destruction happens whether or not a child was created.
                c.A0 = c.S1;
                c.RA = 2149236048u;
                DestroyEntity_nz1(c, m);
            }
        // Restores the saved registers and releases the 32-byte frame.
        Epilogue:
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Drives an orb through steps from a seven-entry table. It initialises, grows halfwords 26
        /// and 28, waits on a linked entity and launches at an angle taken from offset 48. It then
        /// steers toward the structure at 0x80070000 + 13272 for a time, then either flies freely
        /// or copies that structure's position each call. A step of 7 or more only returns through
        /// Epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityKarasumanOrbAttack(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            // When bit 2 of the word at 0x80180000 + 4408 is set, the orb destroys itself before
            // any step runs. A0 still holds the entity here, because it was only copied into S1.
            c.V0 = 0x80180000u;
            c.V0 = ps.ReadU32(c.V0 + 4408u);
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 28u, c.RA);
            ps.WriteU32(c.SP + 24u, c.S2);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                ps.WriteU32(c.SP + 16u, c.S0);
            } else {
                ps.WriteU32(c.SP + 16u, c.S0);
                c.RA = 2149236120u;
                DestroyEntity_nz1(c, m);
                goto Epilogue;
            }
            c.V1 = ps.ReadU16(c.S1 + 44u);
            // Index 0..6 selects the word at 0x801a0000 + 22976 + index * 4. Each known address
            // maps to a label here; any other value is dispatched as a call and the routine
            // returns.
            c.V0 = ((uint)c.V1 < 7u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801a0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 22976u);
                uint target = c.V0;
                if (target == 2149236172u) { goto Init; }
                if (target == 2149236212u) { goto Grow; }
                if (target == 2149236268u) { goto Appear; }
                if (target == 2149236320u) { goto Launch; }
                if (target == 2149236404u) { goto Home; }
                if (target == 2149236564u) { goto Fly; }
                if (target == 2149236612u) { goto Follow; }
                Dispatcher.Call(c, m, c.V0);
                return;
            // Sets byte 25 to 3 and byte 24 to 48 and clears halfwords 26 and 28, then falls into
            // Grow in the same call.
            Init:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 3252u;
                c.RA = 2149236188u;
                InitializeEntity_nz1(c, m);
                c.V0 = 3u;
                ps.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 48u;
                ps.WriteU16(c.S1 + 28u, (ushort)0);
                ps.WriteU16(c.S1 + 26u, (ushort)0);
                ps.WriteU8(c.S1 + 24u, (byte)c.V0);
            Grow:
                c.V0 = ps.ReadU16(c.S1 + 28u);
                c.V0 = c.V0 + 6u;
                c.V1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 161) ? 1u : 0u;
                ps.WriteU16(c.S1 + 28u, (ushort)c.V1);
                if (c.V0 != 0u) {
                    ps.WriteU16(c.S1 + 26u, (ushort)c.V1);
                } else {
                    ps.WriteU16(c.S1 + 26u, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            // Animates, then reads byte 133 of the entity whose address is at offset 156. While
            // that byte is zero the step stays put; otherwise it advances through SetStep. Grow
            // falls in here, so one call can advance the step twice.
            Appear:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4608u;
                c.A1 = c.S1;
                c.RA = 2149236284u;
                AnimateEntity_nz1(c, m);
                c.V0 = ps.ReadU32(c.S1 + 156u);
                c.V0 = ps.ReadU8(c.V0 + 133u);
                if (c.V0 == 0u) {
                    goto Epilogue;
                }
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto SetStep;
            Launch:
                c.S0 = ps.ReadU16(c.S1 + 48u);
                c.S0 = c.S0 << 9;
                c.S0 = c.S0 + 256u;
                c.S2 = c.S0;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149236356u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 6;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149236372u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 6;
                ps.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V1 = 128u;
                ps.WriteU16(c.S1 + 160u, (ushort)c.S2);
                // Halfword 128 becomes a 128-count timer, which Home starts consuming in this same
                // call.
                ps.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
            Home:
                c.A1 = 0x80070000u;
                c.A1 = c.A1 + 13272u;
                c.A0 = c.S1;
                c.RA = 2149236420u;
                GetAngleBetweenEntities_nz1(c, m);
                c.A0 = 24u;
                c.V0 = c.V0 << 16;
                c.A1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 160u));
                c.A2 = (uint)((int)c.V0 >> 16);
                c.RA = 2149236440u;
                GetNormalizedAngle_nz1(c, m);
                c.S0 = c.V0;
                c.S2 = c.S0;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149236464u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 6;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149236480u;
                SoTN_main.rsin(c, m);
                c.V1 = ps.ReadU8(c.S1 + 72u);
                c.V0 = c.V0 << 6;
                ps.WriteU32(c.S1 + 12u, c.V0);
                // When bit 128 of byte 72 is set, the timer is set to 16 and the step forced to 6.
                // The shared decrement below then leaves 15 for the following calls.
                c.V1 = c.V1 & 128u;
                if (c.V1 == 0u) {
                    ps.WriteU16(c.S1 + 160u, (ushort)c.S2);
                } else {
                    ps.WriteU16(c.S1 + 160u, (ushort)c.S2);
                    c.V0 = 16u;
                    ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.V0 = 6u;
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
                // Only the low halfword is tested after the shift, so the timer behaves as 16 bits
                // and the step advances when it is exactly zero. Starting from Launch's 128, that
                // is the 128th Home call.
                c.V0 = ps.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u) {
                    c.V0 = ps.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            // Sets bit 31 of word 52, then animates and moves. Home also falls into here after
            // steering.
            Fly:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4608u;
                c.A1 = c.S1;
                c.V0 = ps.ReadU32(c.A1 + 52u);
                c.V1 = 0x80000000u;
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.A1 + 52u, c.V0);
                c.RA = 2149236596u;
                AnimateEntity_nz1(c, m);
                c.RA = 2149236604u;
                MoveEntity_nz1(c, m);
                goto Epilogue;
            Follow:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4608u;
                c.A1 = c.S1;
                c.RA = 2149236628u;
                AnimateEntity_nz1(c, m);
                c.V0 = 0x80070000u;
                c.V0 = ps.ReadU16(c.V0 + 13274u);
                ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 128u);
                c.V1 = 0x80070000u;
                c.V1 = ps.ReadU16(c.V1 + 13278u);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    ps.WriteU16(c.S1 + 6u, (ushort)c.V1);
                    goto Epilogue;
                }
                ps.WriteU16(c.S1 + 6u, (ushort)c.V1);
                c.V0 = 5u;
            // A shared store for the step value computed by Appear or Follow.
            SetStep:
                ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
        Epilogue:
            c.RA = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Drives a raven through steps from a twelve-entry table; one entry points straight at
        /// Epilogue, so that step does nothing. Paths cover initial flight (or step 8 when offset
        /// 48 is nonzero), a positional burst, fade-in, chasing the entity at offset 156, fade-out
        /// and destruction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityKarasumanRavenAttack(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            // Uses a 40-byte frame that saves S0 to S3 and RA.
            c.SP = c.SP - 40u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 32u, c.RA);
            ps.WriteU32(c.SP + 28u, c.S3);
            ps.WriteU32(c.SP + 24u, c.S2);
            ps.WriteU32(c.SP + 16u, c.S0);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.V0 = ((uint)c.V1 < 12u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801a0000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 23008u);
                uint target = c.V0;
                if (target == 2149236784u) { goto Init; }
                if (target == 2149236944u) { goto Fly; }
                if (target == 2149237084u) { goto Burst; }
                if (target == 2149237192u) { goto FadeIn; }
                if (target == 2149237232u) { goto Chase; }
                if (target == 2149237512u) { goto FadeOut; }
                if (target == 2149237556u) { goto Epilogue; }
                Dispatcher.Call(c, m, c.V0);
                return;
            Init:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 3264u;
                c.RA = 2149236800u;
                InitializeEntity_nz1(c, m);
                // A nonzero halfword 48 clears halfword 60, sets step 8 and returns without
                // moving.
                c.V0 = ps.ReadU16(c.S1 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    ps.WriteU16(c.S1 + 60u, (ushort)0);
                    ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    goto Epilogue;
                }
                c.V0 = ps.ReadU32(c.S1 + 52u);
                c.V1 = 0x80000000u;
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S1 + 52u, c.V0);
                c.RA = 2149236848u;
                Dispatcher.Call(c, m, 2149238496u);
                // Heading = (result & 31) * 16 + 256, ranging from 256 to 752 in steps of 16; 5
                // gives 336. Offset 30 gets -336, and when halfword 20 is zero the motion angle
                // mirrors to 2048 - 336 = 1712.
                c.V0 = c.V0 & 31u;
                c.V0 = c.V0 << 4;
                c.A0 = c.V0 + 256u;
                c.S2 = c.A0;
                c.V1 = ps.ReadU16(c.S1 + 20u);
                c.V0 = 0u - c.A0;
                if (c.V1 != 0u) {
                    ps.WriteU16(c.S1 + 30u, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S1 + 30u, (ushort)c.V0);
                    c.V0 = 2048u;
                    c.S2 = c.V0 - c.A0;
                }
                c.S0 = c.S2 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149236904u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // ((V0 << 3) - V0) << 3 scales by 56 for both velocity words. Unlike the feather,
                // the sine term is not negated.
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 3;
                ps.WriteU32(c.S1 + 8u, c.V1);
                c.RA = 2149236928u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 3;
                ps.WriteU32(c.S1 + 12u, c.V1);
            // Moves and animates. While the sign-extended halfword at 0x80070000 + 13278 is less
            // than the raven's own offset 6, it subtracts 2048 from word 12 on each call.
            Fly:
                c.RA = 2149236952u;
                MoveEntity_nz1(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4692u;
                c.A1 = c.S1;
                c.RA = 2149236968u;
                AnimateEntity_nz1(c, m);
                c.V0 = 0x80070000u;
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.V0 + 13278u));
                c.V1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 6u));
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU32(c.S1 + 12u);
                    c.V0 = c.V0 - 2048u;
                    ps.WriteU32(c.S1 + 12u, c.V0);
                }
                c.V0 = ps.ReadU32(c.S1 + 52u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    goto Epilogue;
                }
                // Uses the same spawn sequence as the feather: the child gets A0 = 2 and halfword
                // 48 = 1. The raven is destroyed whether or not a child was returned.
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149237048u;
                Dispatcher.Call(c, m, 2149254028u);
                c.S3 = c.V0;
                if (c.S3 == 0u) {
                    c.A0 = 2u;
                    goto Destroy;
                }
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S3;
                c.RA = 2149237072u;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = 1u;
                ps.WriteU16(c.S3 + 48u, (ushort)c.V0);
                goto Destroy;
            Burst:
                c.V0 = 33119u;
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 8u;
                ps.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 80u;
                ps.WriteU8(c.S1 + 108u, (byte)0);
                ps.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.RA = 2149237116u;
                Dispatcher.Call(c, m, 2149238496u);
                // (result << 20) >> 16 keeps the low 12 bits times 16, with bit 11 as the sign:
                // 0x100 gives 4096 and 0x900 gives -28672.
                c.S0 = c.V0 << 20;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149237132u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Offsets 2 and 6 each move by the trig result times 128, shifted right 12 (about
                // result / 32). The step then advances and execution falls into FadeIn.
                c.V0 = c.V0 << 7;
                c.V1 = ps.ReadU16(c.S1 + 2u);
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S1 + 2u, (ushort)c.V1);
                c.RA = 2149237160u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 7;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.A0 = ps.ReadU16(c.S1 + 44u);
                c.V1 = ps.ReadU16(c.S1 + 6u);
                c.A0 = c.A0 + 1u;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S1 + 6u, (ushort)c.V1);
                ps.WriteU16(c.S1 + 44u, (ushort)c.A0);
            FadeIn:
                c.V0 = ps.ReadU8(c.S1 + 108u);
                c.V0 = (c.V0 < 32u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    goto NextStep;
                }
                c.V0 = ps.ReadU8(c.S1 + 108u);
                c.V0 = c.V0 + 2u;
                ps.WriteU8(c.S1 + 108u, (byte)c.V0);
                goto Epilogue;
            Chase:
                c.S3 = ps.ReadU32(c.S1 + 156u);
                c.V1 = ps.ReadU16(c.S3 + 38u);
                c.V0 = 79u;
                if (c.V1 != c.V0) {
                    c.A0 = c.S1;
                    goto Destroy;
                }
                c.A0 = c.S1;
                c.A1 = c.S3;
                c.RA = 2149237264u;
                GetAngleBetweenEntities_nz1(c, m);
                c.A0 = 64u;
                c.V0 = c.V0 << 16;
                c.A1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 160u));
                c.A2 = (uint)((int)c.V0 >> 16);
                c.RA = 2149237284u;
                GetNormalizedAngle_nz1(c, m);
                c.S0 = c.V0;
                c.S2 = c.S0;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149237308u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 6;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149237324u;
                SoTN_main.rsin(c, m);
                c.V1 = ps.ReadU32(c.S1 + 8u);
                c.V0 = c.V0 << 6;
                ps.WriteU32(c.S1 + 12u, c.V0);
                // Halfword 20 records the sign of word 8: 1 when positive, 0 when zero or
                // negative.
                if ((int)c.V1 <= 0) {
                    ps.WriteU16(c.S1 + 160u, (ushort)c.S2);
                } else {
                    ps.WriteU16(c.S1 + 160u, (ushort)c.S2);
                    c.V0 = 1u;
                    ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    goto Advance;
                }
                ps.WriteU16(c.S1 + 20u, (ushort)0);
            Advance:
                c.RA = 2149237368u;
                MoveEntity_nz1(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4692u;
                c.A1 = c.S1;
                c.RA = 2149237384u;
                AnimateEntity_nz1(c, m);
                // dx and dy are sign-extended 16-bit differences. Each square is a 64-bit product
                // split into LO and HI, and only the two low words are summed into A0 for
                // SquareRoot0.
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.S3 + 2u));
                c.V1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 2u));
                c.V0 = c.V0 - c.V1;
                long dxSquared = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)dxSquared;
                c.HI = (uint)(dxSquared >> 32);
                c.V0 = unchecked((uint)(short)ps.ReadU16(c.S3 + 6u));
                c.V1 = unchecked((uint)(short)ps.ReadU16(c.S1 + 6u));
                c.A1 = c.LO;
                c.V0 = c.V0 - c.V1;
                long dySquared = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)dySquared;
                c.HI = (uint)(dySquared >> 32);
                c.A0 = c.LO;
                c.A0 = c.A1 + c.A0;
                c.RA = 2149237440u;
                SoTN_main.SquareRoot0(c, m);
                c.V1 = c.V0;
                // Divides by 4, rounding toward zero, because negatives get 3 added before the
                // shift; -5 gives -1, not -2. If SquareRoot0 returns 50 (dx 30, dy 40), byte 108
                // becomes 12.
                if ((int)c.V1 >= 0) {
                    c.V0 = (uint)((int)c.V0 >> 2);
                } else {
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V1 + 3u;
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                ps.WriteU8(c.S1 + 108u, (byte)c.V0);
                // Below 16 the raven is destroyed. Otherwise it stays in this step while byte 134
                // of the target is nonzero and advances once that byte reads zero.
                c.V0 = ((int)c.V1 < 16) ? 1u : 0u;
                if (c.V0 != 0u) {
                    goto Destroy;
                }
                c.V0 = ps.ReadU8(c.S3 + 134u);
                if (c.V0 != 0u) {
                    goto Epilogue;
                }
            NextStep:
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto Epilogue;
            FadeOut:
                c.V0 = ps.ReadU8(c.S1 + 108u);
                c.V0 = c.V0 + 248u;
                ps.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 108u);
                c.V0 = (c.V0 < 241u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    goto Epilogue;
                }
            Destroy:
                c.A0 = c.S1;
                c.RA = 2149237556u;
                DestroyEntity_nz1(c, m);
            }
        Epilogue:
            c.RA = ps.ReadU32(c.SP + 32u);
            c.S3 = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
