using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// On the first frame (44 = 0) this initializes. After that, each frame moves offset 4 by
        /// -0x4000, bumps 86 every second count, and destroys the entity when the counter at 82
        /// reaches 37.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            var y = (PSMemory)m;
            c.SP = c.SP - 24u;
            y.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            y.WriteU32(c.SP + 20u, c.RA);
            c.V0 = y.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2108u;
                c.RA = 0x801C247Cu;
                TE3_InitializeEntity(c, m);
                c.V0 = 0x8170u;
                y.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                y.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                y.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = y.ReadU16(c.S0 + 48u);
                c.V1 = 0x30u;
                c.V0 = c.V0 & 0xF0u;
                y.WriteU8(c.S0 + 24u, (byte)c.V1);
                // Any bit of 0xF0 in the param at 48 switches 22 to 0x8195 and byte 24 to 0x10.
                if (c.V0 != 0u)
                {
                    c.V0 = 0x8195u;
                    y.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 0x10u;
                    y.WriteU8(c.S0 + 24u, (byte)c.V0);
                }
                c.V0 = y.ReadU16(c.S0 + 48u);
                // A nonzero high byte of 48 replaces 36; either way 36 then gains 8. For example,
                // 0x0300 gives 36 = 11.
                c.V0 = c.V0 & 65280u;
                c.V0 = c.V0 >> 8;
                if (c.V0 != 0u)
                {
                    y.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                c.V0 = y.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 8u;
                y.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            else
            {
                c.V0 = y.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 + 1u;
                y.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V0 = y.ReadU32(c.S0 + 4u);
                c.V1 = y.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 - 16384u;
                c.V1 = c.V1 & 1u;
                y.WriteU32(c.S0 + 4u, c.V0);
                // 86 advances only on even counts, half as fast as 82.
                if (c.V1 == 0u)
                {
                    c.V0 = y.ReadU16(c.S0 + 86u);
                    c.V0 = c.V0 + 1u;
                    y.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }
                c.V0 = (uint)(int)unchecked((short)y.ReadU16(c.S0 + 82u));
                // The counter is compared as a signed halfword, and the entity is destroyed on the
                // frame it reaches 37.
                c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C2538u;
                    TE3_DestroyEntity(c, m);
                }
            }
            c.RA = y.ReadU32(c.SP + 20u);
            c.S0 = y.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Initializes once, then animates with the table at 0x80180000 + 0x16fc. The entity is
        /// destroyed when TE3_AnimateEntity returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_InitializeUnkEntity(CpuContext c, IMemory m)
        {
            var y = (PSMemory)m;
            c.SP = c.SP - 24u;
            y.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            y.WriteU32(c.SP + 20u, c.RA);
            c.V0 = y.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2108u;
                c.RA = 0x801C257Cu;
                TE3_InitializeEntity(c, m);
                c.V0 = 0xF0u;
                y.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = 0x1A0u;
                y.WriteU16(c.S0 + 26u, (ushort)c.V0);
                y.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.V0 = 8u;
                y.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                y.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = y.ReadU16(c.S0 + 36u);
                c.V1 = y.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 16u;
                y.WriteU16(c.S0 + 36u, (ushort)c.V0);
                // A nonzero param at 48 is used directly as 22; zero falls back to 0x8160.
                if (c.V1 != 0u)
                {
                    c.V0 = y.ReadU16(c.S0 + 48u);
                    y.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 0x8160u;
                    y.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                // The step advances here, so this initialization runs only once.
                c.V0 = y.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                y.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            else
            {
                c.RA = 0x801C25E4u;
                func_801BE058(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x16fcu;
                c.A1 = c.S0;
                c.RA = 0x801C25F4u;
                TE3_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C2604u;
                    TE3_DestroyEntity(c, m);
                }
            }
            c.RA = y.ReadU32(c.SP + 20u);
            c.S0 = y.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Makes the entity at A2 type A0 and copies placement fields from A1. The handler comes
        /// from the 32-bit table at 0x80180000 + 1812, indexed by the low 16 bits of A0 times 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_MakeEntityFromId(CpuContext c, IMemory m)
        {
            var y = (PSMemory)m;
            c.SP = c.SP - 32u;
            y.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            y.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            y.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            y.WriteU32(c.SP + 28u, c.RA);
            // The destination is reset before anything is written, so the reset cannot act on the
            // fields set below.
            c.A0 = c.S1;
            c.RA = 0x801C27FCu;
            TE3_DestroyEntity(c, m);
            y.WriteU16(c.S1 + 38u, (ushort)c.S0);
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = y.ReadU32(c.At + 1812u);
            y.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = y.ReadU16(c.S2 + 2u);
            y.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = y.ReadU16(c.S2 + 6u);
            y.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = y.ReadU16(c.S2 + 90u);
            y.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = y.ReadU16(c.S2 + 36u);
            c.V1 = 0xCD000000u;
            y.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = y.ReadU16(c.S2 + 84u);
            c.V1 = c.V1 | 8192u;
            y.WriteU32(c.S1 + 52u, c.V1);
            y.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V1 = y.ReadU16(c.S2 + 22u);
            // When bit 15 of the source's 22 is set, the child takes the source's 106 instead.
            // This is the field func_801C2618 uses to save 22.
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0u)
            {
                c.V0 = y.ReadU16(c.S2 + 106u);
                y.WriteU16(c.S1 + 22u, (ushort)c.V0);
            }
            else
            {
                y.WriteU16(c.S1 + 22u, (ushort)c.V1);
            }
            c.RA = y.ReadU32(c.SP + 28u);
            c.S2 = y.ReadU32(c.SP + 24u);
            c.S1 = y.ReadU32(c.SP + 20u);
            c.S0 = y.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
#if false // Left out of the build (see README): needs TE3_UnkCollisionFunc3, which nothing defines
        /// <summary>
        /// Scripted sequence on the entity held in the pointer at 0x80070000 - 15764, with its step
        /// at offset 46. Steps above 3 do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C2618(CpuContext c, IMemory m)
        {
            var y = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = y.ReadU32(c.A1 - 15764u);
            c.SP = c.SP - 24u;
            y.WriteU32(c.SP + 16u, c.RA);
            c.V1 = y.ReadU16(c.A1 + 46u);
            c.V0 = 1u;
            bool isStepOne = c.V1 == c.V0;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (isStepOne)
            {
                c.RA = 0x801C26C0u;
                TE3_UnkCollisionFunc3(c, m);
                // Only bit 0 of the collision result moves the sequence to step 2.
                c.V0 = c.V0 & 1u;
                c.A0 = 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = y.ReadU32(c.V0 - 15764u);
                    c.V1 = y.ReadU16(c.V0 + 46u);
                    y.WriteU16(c.V0 + 86u, (ushort)c.A0);
                    c.V1 = c.V1 + 1u;
                    y.WriteU16(c.V0 + 46u, (ushort)c.V1);
                }
            }
            else if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    // Step 0 runs once. It clears 86 and 60, sets bit 3 of byte 25, lowers 36 by
                    // 16 and zeroes 108 for step 2.
                    c.V0 = y.ReadU8(c.A1 + 25u);
                    y.WriteU16(c.A1 + 86u, (ushort)0);
                    y.WriteU16(c.A1 + 60u, (ushort)0);
                    c.V0 = c.V0 | 8u;
                    y.WriteU8(c.A1 + 25u, (byte)c.V0);
                    c.V0 = y.ReadU16(c.A1 + 36u);
                    c.V1 = 0x80070000u;
                    c.V1 = y.ReadU32(c.V1 - 15764u);
                    c.V0 = c.V0 - 16u;
                    y.WriteU16(c.A1 + 36u, (ushort)c.V0);
                    y.WriteU8(c.V1 + 108u, (byte)0);
                    c.V1 = 0x80070000u;
                    c.V1 = y.ReadU32(c.V1 - 15764u);
                    c.V0 = y.ReadU16(c.V1 + 46u);
                    c.V0 = c.V0 + 1u;
                    y.WriteU16(c.V1 + 46u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    // Byte 108 was zeroed in step 0 and rises by 2, so it equals 0xC0 after 96
                    // frames. The exact match depends on that even start.
                    c.V0 = y.ReadU8(c.A1 + 108u);
                    c.V0 = c.V0 + 2u;
                    y.WriteU8(c.A1 + 108u, (byte)c.V0);
                    c.A0 = 0x80070000u;
                    c.A0 = y.ReadU32(c.A0 - 15764u);
                    c.V1 = y.ReadU8(c.A0 + 108u);
                    c.V0 = 0xC0u;
                    if (c.V1 == c.V0)
                    {
                        y.WriteU8(c.A0 + 25u, (byte)0);
                        c.V0 = 0x80070000u;
                        c.V0 = y.ReadU32(c.V0 - 15764u);
                        y.WriteU8(c.V0 + 24u, (byte)0);
                        c.V1 = 0x80070000u;
                        c.V1 = y.ReadU32(c.V1 - 15764u);
                        c.V0 = 0x40u;
                        c.At = 0x801D0000u;
                        // Sets the step 3 frame count to 0x40. The current 22 is saved into 106 so
                        // step 3 can restore it.
                        y.WriteU16(c.At + 0x5394u, (ushort)c.V0);
                        c.V0 = y.ReadU16(c.V1 + 46u);
                        c.A0 = y.ReadU16(c.V1 + 22u);
                        c.V0 = c.V0 + 1u;
                        y.WriteU16(c.V1 + 106u, (ushort)c.A0);
                        y.WriteU16(c.V1 + 46u, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x801D0000u;
                        c.V0 = y.ReadU16(c.V0 + 0x5394u);
                        c.V0 = c.V0 & 1u;
                        // Odd counts show the saved 106 and even counts show 0x819F, so 22
                        // alternates every frame.
                        if (c.V0 == 0u)
                            c.V0 = 0x819Fu;
                        else
                            c.V0 = y.ReadU16(c.A1 + 106u);
                        y.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        c.V0 = 0x801D0000u;
                        c.V0 = y.ReadU16(c.V0 + 0x5394u);
                        c.V0 = c.V0 - 1u;
                        c.At = 0x801D0000u;
                        y.WriteU16(c.At + 0x5394u, (ushort)c.V0);
                        // Shifting by 16 tests only the low halfword, so the count ends exactly 64
                        // frames after 0x40 was stored.
                        c.V0 = c.V0 << 16;
                        c.A0 = 1u;
                        // At zero, 22 is restored from 106 and 60 is set to 3 before func_801BEB38
                        // runs with A0 = 1.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0x80070000u;
                            c.V0 = y.ReadU32(c.V0 - 15764u);
                            c.A1 = y.ReadU16(c.V0 + 106u);
                            c.V1 = 3u;
                            y.WriteU16(c.V0 + 60u, (ushort)c.V1);
                            y.WriteU16(c.V0 + 22u, (ushort)c.A1);
                            c.RA = 0x801C27C4u;
                            func_801BEB38(c, m);
                        }
                    }
                }
            }
            c.RA = y.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
#endif
        /// <summary>
        /// Spawns up to six fragments from the entity held in the pointer at 0x80070000 - 15764.
        /// One fragment is made for each nonzero pointer the dispatched call returns for
        /// S2..S2+6016.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_MakeExplosions(CpuContext c, IMemory m)
        {
            var y = (PSMemory)m;
            c.SP = c.SP - 48u;
            y.WriteU32(c.SP + 40u, c.RA);
            y.WriteU32(c.SP + 36u, c.S5);
            y.WriteU32(c.SP + 32u, c.S4);
            y.WriteU32(c.SP + 28u, c.S3);
            y.WriteU32(c.SP + 24u, c.S2);
            y.WriteU32(c.SP + 20u, c.S1);
            y.WriteU32(c.SP + 16u, c.S0);
            c.RA = 0x801C28C0u;
            Random_te3(c, m);
            // One mode, 0..3, is shared by every fragment; the fireball reads it from byte 132.
            c.S4 = c.V0 & 3u;
            c.RA = 0x801C28C8u;
            Random_te3(c, m);
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            // The base angle is shared, from -2048 to 1792 in steps of 256.
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 11512u;
            c.S5 = 6u;
            c.A0 = c.S2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016u;
                c.RA = 0x801C28F0u;
                Dispatcher.Call(c, m, 0x801BE768u);
                c.S0 = c.V0;
                c.A0 = 2u;
                if (c.S0 != 0u)
                {
                    c.A1 = 0x80070000u;
                    c.A1 = y.ReadU32(c.A1 - 15764u);
                    c.A2 = c.S0;
                    c.RA = 0x801C290Cu;
                    TE3_CreateEntityFromEntity(c, m);
                    c.V0 = c.S5 - c.S1;
                    // Byte 133 counts down 6..1 with the loop index. A pass that gets no entity
                    // still uses up its index, so that value never appears.
                    y.WriteU8(c.S0 + 133u, (byte)c.V0);
                    y.WriteU16(c.S0 + 128u, (ushort)c.S3);
                    y.WriteU8(c.S0 + 132u, (byte)c.S4);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                // A0 is reloaded each pass because the calls reuse it.
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = y.ReadU32(c.SP + 40u);
            c.S5 = y.ReadU32(c.SP + 36u);
            c.S4 = y.ReadU32(c.SP + 32u);
            c.S3 = y.ReadU32(c.SP + 28u);
            c.S2 = y.ReadU32(c.SP + 24u);
            c.S1 = y.ReadU32(c.SP + 20u);
            c.S0 = y.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
        /// <summary>
        /// On init, byte 133 sets the speed and halfword 128 sets the angle; both are written by
        /// TE3_MakeExplosions. Once the halfword at 80 reaches 13, the velocity shrinks every
        /// frame. The entity is destroyed when the animation at 0x80180000 + 5420 returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            var y = (PSMemory)m;
            c.SP = c.SP - 32u;
            y.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            y.WriteU32(c.SP + 24u, c.RA);
            y.WriteU32(c.SP + 16u, c.S0);
            c.V0 = y.ReadU16(c.S1 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2108u;
                c.RA = 0x801C2988u;
                TE3_InitializeEntity(c, m);
                c.V1 = y.ReadU8(c.S1 + 24u);
                c.V0 = 2u;
                y.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 0x81B6u;
                y.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 0x70u;
                y.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = 0xC0u;
                y.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = y.ReadU8(c.S1 + 25u);
                c.V1 = c.V1 | 0x30u;
                y.WriteU8(c.S1 + 24u, (byte)c.V1);
                c.V1 = y.ReadU8(c.S1 + 132u);
                c.V0 = c.V0 | 0xCu;
                y.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 1u;
                // Mode 1: a fragment with byte 133 of 4 or more loses 3 from it and turns half a
                // circle (2048). For example, 133 = 5 becomes 2, aimed the opposite way.
                if (c.V1 == c.V0)
                {
                    c.V0 = y.ReadU8(c.S1 + 133u);
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    c.A0 = 0x2AAA0000u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = y.ReadU8(c.S1 + 133u);
                        c.V1 = y.ReadU16(c.S1 + 128u);
                        // Adding 253 to the byte subtracts 3.
                        c.V0 = c.V0 + 253u;
                        c.V1 = c.V1 - 2048u;
                        y.WriteU8(c.S1 + 133u, (byte)c.V0);
                        y.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 2u;
                    c.A0 = 0x2AAA0000u;
                    // Mode 2 turns each fragment by 133 * 192, for example 6 * 192 = 1152, so the
                    // fragments spread out. Other modes keep the shared angle.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = y.ReadU8(c.S1 + 133u);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = y.ReadU16(c.S1 + 128u);
                        c.V1 = c.V1 << 6;
                        c.V0 = c.V0 + c.V1;
                        y.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    }
                }
                c.V0 = y.ReadU8(c.S1 + 133u);
                c.A0 = c.A0 | 0xAAABu;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                { long __d = (long)(int)c.V1 * (long)(int)c.A0; c.LO = (uint)__d; c.HI = (uint)(__d >> 32); }
                c.V0 = y.ReadU16(c.S1 + 128u);
                // The angle wraps to 12 bits, 0..4095 per turn as rsin and rcos take it. The same
                // value is copied to offset 30.
                c.V0 = c.V0 & 0xFFFu;
                y.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.A0 = (uint)(int)unchecked((short)y.ReadU16(c.S1 + 128u));
                c.V1 = (uint)((int)c.V1 >> 31);
                y.WriteU16(c.S1 + 30u, (ushort)c.V0);
                // The quotient moves into S0 before rsin runs. S0 is restored across calls, so the
                // speed is still there for both the sine and cosine products.
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801C2A74u;
                SoTN_main.rsin(c, m);
                { long __d = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)__d; c.HI = (uint)(__d >> 32); }
                c.A0 = (uint)(int)unchecked((short)y.ReadU16(c.S1 + 128u));
                c.V0 = c.LO;
                y.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 0x801C2A88u;
                SoTN_main.rcos(c, m);
                { long __d = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)__d; c.HI = (uint)(__d >> 32); }
                c.V0 = c.LO;
                c.V0 = (uint)(0u - c.V0);
                y.WriteU32(c.S1 + 12u, c.V0);
            }
            c.V0 = y.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = y.ReadU32(c.S1 + 8u);
                // Adding 3 to a negative value before the arithmetic shift makes the divide by 4
                // round toward zero. Each such frame keeps 3/4 of the velocity, so -10 becomes -6,
                // not -9.
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 3u;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = y.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + c.V1;
                y.WriteU32(c.S1 + 8u, c.V0);
                if ((int)c.A0 < 0)
                {
                    c.A0 = c.A0 + 3u;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                y.WriteU32(c.S1 + 12u, c.V0);
            }
            c.RA = 0x801C2AF4u;
            func_801BE058(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 5420u;
            c.A1 = c.S1;
            c.RA = 0x801C2B04u;
            TE3_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 0x801C2B14u;
                TE3_DestroyEntity(c, m);
            }
            c.RA = y.ReadU32(c.SP + 24u);
            c.S1 = y.ReadU32(c.SP + 20u);
            c.S0 = y.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
