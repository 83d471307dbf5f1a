/*
 * Four state-machine routines that each drive one object whose record address arrives in A0,
 * reading and writing fixed offsets from that record through the PSMemory view. Three of them
 * branch on a step counter at +0x2C. Step 0 calls BO5_InitializeEntity with a table address and
 * seeds fields, and later steps move values, call BO5_AnimateEntity and func_801AA380, and free
 * the record through DestroyEntity_bo5. func_801A3B88 and func_801A3FD4 also read a global word at
 * 0x801806E0 whose bit 0x2 forces early teardown, and they create follow-up objects through
 * BO5_AllocEntity plus BO5_CreateEntityFromEntity. func_801A425C instead follows a record 188
 * bytes below its own and copies state from it on each call. Each routine saves RA and its S
 * registers in a stack frame and restores them on its normal exits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Runs one step of an object that spawns copies of itself and rises in size: step 0 seeds
        /// it, step 1 grows and moves it until +0x1A passes 240, and step 2 plays out a last
        /// animation before the record is freed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3B88(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // The global word is read before the frame is built. Only its bit 0x2 is tested below.
            c.V0 = 0x80180000u;
            c.V0 = memory.ReadU32(c.V0 + 0x06E0u);
            // The 32-byte frame holds S0 at +0x10, S1 at +0x14 and RA at +0x18, and the exit at
            // l_801A3E58 restores all three. S1 keeps the record address across the calls.
            c.SP = c.SP - 32u;
            memory.WriteU32((c.SP + 0x0014u), c.S1);
            c.S1 = c.A0;
            memory.WriteU32((c.SP + 0x0018u), c.RA);
            c.V0 = c.V0 & 0x2u;
            // With bit 0x2 set, no step runs. Control drops to the DestroyEntity_bo5 call near the
            // end with A0 still holding the record, so the object frees itself at once.
            if (c.V0 != 0u)
            {
                memory.WriteU32((c.SP + 0x0010u), c.S0);
            }
            else
            {
                memory.WriteU32((c.SP + 0x0010u), c.S0);
                // The step at +0x2C picks the path: 1 falls into the block after this branch, 0
                // runs the setup, 2 jumps to l_801A3FC0, and any other value returns untouched.
                c.V1 = memory.ReadU16(c.S1 + 0x002Cu);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto l_801A3E58;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0)
                        {
                            goto l_801A3E58;
                        }
                        goto l_801A3FC0;
                    }
                    // Step 0 setup. The stored values are fixed: +0x54=2, +0x56=1, +0x6C=128,
                    // +0x1E=3584, and both +0x1A and +0x1C are 32. This gives step 1 a known
                    // start.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x04F0u;
                    c.RA = 0x801A3BF8u;
                    BO5_InitializeEntity(c, m);
                    c.V0 = 2u;
                    memory.WriteU16((c.S1 + 0x0054u), (ushort)c.V0);
                    c.V0 = 1u;
                    memory.WriteU16((c.S1 + 0x0056u), (ushort)c.V0);
                    c.V0 = 128u;
                    memory.WriteU8((c.S1 + 0x006Cu), (byte)c.V0);
                    c.V0 = 3584u;
                    memory.WriteU16((c.S1 + 0x001Eu), (ushort)c.V0);
                    c.V0 = memory.ReadU8(c.S1 + 0x0019u);
                    c.V1 = 32u;
                    memory.WriteU16((c.S1 + 0x001Cu), (ushort)c.V1);
                    memory.WriteU16((c.S1 + 0x001Au), (ushort)c.V1);
                    c.V1 = memory.ReadU16(c.S1 + 0x0014u);
                    c.V0 = c.V0 | 0x0F;
                    memory.WriteU8((c.S1 + 0x0019u), (byte)c.V0);
                    c.V0 = memory.ReadU8(c.S1 + 0x0018u);
                    memory.WriteU16((c.S1 + 0x003Cu), (ushort)0x0000u);
                    c.V0 = c.V0 | 0x30;
                    // The sign of the word at +0x08 follows +0x14. Nonzero gives 0x00046800, zero
                    // gives 0xFFFB9800, which is the same size negated (-0x46800).
                    if (!(c.V1 == 0u))
                    {
                        memory.WriteU8((c.S1 + 0x0018u), (byte)c.V0);
                        c.V0 = 0x00040000u;
                        c.V0 = c.V0 | 0x6800;
                        goto l_801A3E40;
                    }
                    memory.WriteU8((c.S1 + 0x0018u), (byte)c.V0);
                    c.V0 = 0xFFFB0000u;
                    c.V0 = c.V0 | 0x9800;
                    l_801A3E40:;
                    memory.WriteU32((c.S1 + 0x0008u), c.V0);
                    // +0x0C starts at 0x3000 when +0x30 is nonzero and at 0xFFFFA000 (-0x6000)
                    // when it is zero.
                    c.V0 = memory.ReadU16(c.S1 + 0x0030u);
                    if (!(c.V0 != 0u))
                    {
                        c.V0 = 0x00003000u;
                        c.V0 = 0xFFFFA000u;
                        memory.WriteU32((c.S1 + 0x000Cu), c.V0);
                    }
                    else
                    {
                        c.V0 = 0x00003000u;
                        memory.WriteU32((c.S1 + 0x000Cu), c.V0);
                    }
                    // A +0x30 of 2 or more overrides the setup above: +0x6C becomes 124 and +0x0C
                    // becomes 0. Only +0x30 == 3 also sets +0x3C to 1.
                    c.V0 = memory.ReadU16(c.S1 + 0x0030u);
                    c.V0 = (c.V0 < 2u) ? 1u : 0u;
                    if (!(c.V0 != 0u))
                    {
                        c.V0 = 124u;
                        c.V1 = memory.ReadU16(c.S1 + 0x0030u);
                        memory.WriteU8((c.S1 + 0x006Cu), (byte)c.V0);
                        c.V0 = 3u;
                        if (c.V1 != c.V0)
                        {
                            memory.WriteU32((c.S1 + 0x000Cu), 0x00000000u);
                            goto l_801A3E58;
                        }
                        memory.WriteU32((c.S1 + 0x000Cu), 0x00000000u);
                        c.V0 = 1u;
                        memory.WriteU16((c.S1 + 0x003Cu), (ushort)c.V0);
                        goto l_801A3E58;
                    }
                    c.V0 = 124u;
                    goto l_801A3E58;
                }
                // Step 1 animates with the table at 0x80180A00 and then calls func_801AA380. The
                // field updates below come after both calls, so they act on whatever those calls
                // leave in the record.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x0A00u;
                c.A1 = c.S1;
                c.RA = 0x801A3CBCu;
                BO5_AnimateEntity(c, m);
                c.RA = 0x801A3CC4u;
                func_801AA380(c, m);
                // +0x0C drops by 0x1400 on each call. +0x1A grows by 0x18 and is mirrored into
                // +0x1C, so both stay equal.
                c.V0 = memory.ReadU32(c.S1 + 0x000Cu);
                c.A0 = memory.ReadU16(c.S1 + 0x001Au);
                c.V0 = c.V0 - 0x1400u;
                memory.WriteU32((c.S1 + 0x000Cu), c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x006Cu);
                c.A0 = c.A0 + 0x0018u;
                memory.WriteU16((c.S1 + 0x001Au), (ushort)c.A0);
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x001Au);
                memory.WriteU16((c.S1 + 0x001Cu), (ushort)c.A0);
                // Adding 0xFB and storing one byte lowers +0x6C by 5 with wrap-around. For
                // example, 128 becomes 123.
                c.V0 = c.V0 + 0xFB;
                // The test is signed on +0x1A. Starting from 32 and adding 24 each call, it
                // reaches 248 on the ninth call, which is the first value of 241 or more, and that
                // ends step 1.
                c.V1 = ((int)c.V1 < 241) ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    memory.WriteU8((c.S1 + 0x006Cu), (byte)c.V0);
                }
                else
                {
                    memory.WriteU8((c.S1 + 0x006Cu), (byte)c.V0);
                    c.V0 = memory.ReadU32(c.S1 + 0x0008u);
                    // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero
                    // for negative values. 0x46800 becomes 0x11A00, and -0x46800 becomes -0x11A00,
                    // so both signs shrink alike.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 0x3;
                    }
                    // On leaving step 1, +0x50 and +0x52 are cleared and the step count at +0x2C
                    // goes up by one.
                    c.V1 = memory.ReadU16(c.S1 + 0x002Cu);
                    c.V0 = (uint)((int)c.V0 >> 2);
                    memory.WriteU32((c.S1 + 0x0008u), c.V0);
                    memory.WriteU16((c.S1 + 0x0050u), (ushort)0x0000u);
                    memory.WriteU16((c.S1 + 0x0052u), (ushort)0x0000u);
                    c.V1 = c.V1 + 1u;
                    memory.WriteU16((c.S1 + 0x002Cu), (ushort)c.V1);
                }
                // When +0x30 is 3, a random low bit gives a one-in-two chance to spawn a child.
                c.V1 = memory.ReadU16(c.S1 + 0x0030u);
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.RA = 0x801A3D40u;
                    Random_bo5(c, m);
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 != 0u)
                    {
                        // A0 and A1 bound the range BO5_AllocEntity searches: 0x8007D858 up to
                        // 0x1780 bytes past it.
                        c.A0 = 0x80080000u & 0xFFFF0000u;
                        c.A0 = c.A0 - 0x27A8u;
                        c.A1 = c.A0 + 0x1780u;
                        c.RA = 0x801A3D5Cu;
                        BO5_AllocEntity(c, m);
                        // A zero from BO5_AllocEntity means nothing was free, and the spawn is
                        // skipped. The slot is cleared with DestroyEntity_bo5 before
                        // BO5_CreateEntityFromEntity fills it as kind 38 from this record.
                        c.S0 = c.V0;
                        if (c.S0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801A3D70u;
                            DestroyEntity_bo5(c, m);
                            c.A0 = 38u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801A3D80u;
                            BO5_CreateEntityFromEntity(c, m);
                            // The child copies +0x14, +0x30, +0x1A and +0x1C from the parent. A
                            // child therefore starts with the parent's current size and the same
                            // +0x30 mode.
                            c.V0 = memory.ReadU16(c.S1 + 0x0014u);
                            memory.WriteU16((c.S0 + 0x0014u), (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x0030u);
                            memory.WriteU16((c.S0 + 0x0030u), (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x001Au);
                            memory.WriteU16((c.S0 + 0x001Au), (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x001Cu);
                            memory.WriteU16((c.S0 + 0x001Cu), (ushort)c.V0);
                        }
                    }
                }
                // When +0x30 is 0, random & 7 must be nonzero, so a spawn is tried on 7 of 8
                // calls. The spawn steps match the block above.
                c.V0 = memory.ReadU16(c.S1 + 0x0030u);
                if (!(c.V0 != 0u))
                {
                    c.RA = 0x801A3DC8u;
                    Random_bo5(c, m);
                    c.V0 = c.V0 & 0x7u;
                    if (!(c.V0 == 0u))
                    {
                        c.A0 = 0x80080000u & 0xFFFF0000u;
                        c.A0 = c.A0 - 0x27A8u;
                        c.A1 = c.A0 + 0x1780u;
                        c.RA = 0x801A3DE4u;
                        BO5_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (!(c.S0 == 0u))
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801A3DF8u;
                            DestroyEntity_bo5(c, m);
                            c.A0 = 38u;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801A3E08u;
                            BO5_CreateEntityFromEntity(c, m);
                            c.V0 = memory.ReadU16(c.S1 + 0x0014u);
                            memory.WriteU16((c.S0 + 0x0014u), (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x0030u);
                            memory.WriteU16((c.S0 + 0x0030u), (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x001Au);
                            memory.WriteU16((c.S0 + 0x001Au), (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 0x001Cu);
                            memory.WriteU16((c.S0 + 0x001Cu), (ushort)c.V0);
                        }
                    }
                }
                goto l_801A3E58;
                // Step 2 runs func_801AA380 before animating with the table at 0x80180A0C, which
                // is the reverse of the step 1 order.
                l_801A3FC0:;
                c.RA = 0x801A3E40u;
                func_801AA380(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x0A0Cu;
                c.A1 = c.S1;
                c.RA = 0x801A3E50u;
                BO5_AnimateEntity(c, m);
                // A nonzero result from BO5_AnimateEntity keeps the object alive. A zero result
                // falls through to DestroyEntity_bo5 with A0 set to the record.
                if (c.V0 != 0u)
                {
                    c.A0 = c.S1;
                    goto l_801A3E58;
                }
                c.A0 = c.S1;
            }
            // This is reached by the global-flag path and by the end of step 2. Every other path
            // skips it by jumping to l_801A3E58.
            c.RA = 0x801A3E60u;
            DestroyEntity_bo5(c, m);
            // This is the shared exit. It reloads RA, S1 and S0 from the frame and releases the 32
            // bytes.
            l_801A3E58:;
            c.RA = memory.ReadU32(c.SP + 0x0018u);
            c.S1 = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 0x0010u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Runs one step of a drifting object. Step 0 seeds the values at +0x08 and +0x0C, and step
        /// 1 bends both, turns +0x1E and shrinks +0x1A until BO5_AnimateEntity reports it is done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3E78(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // This uses a 24-byte frame with S0 at +0x10 and RA at +0x14. S0 holds the record
            // address across the calls.
            c.SP = c.SP - 24u;
            memory.WriteU32((c.SP + 0x0010u), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 20u), c.RA);
            // Only steps 0 and 1 do any work. Any other step value goes straight to the exit.
            c.V1 = memory.ReadU16(c.S0 + 0x002Cu);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (!(c.V1 == c.V0))
                {
                    goto l_801A4020;
                }
                goto l_801A3F50;
            }
            // Step 0 calls BO5_InitializeEntity with the table at 0x8018046C, then sets +0x54=2,
            // +0x56=1 and +0x6C=128, and sets bits 0x0F in +0x19 and 0x30 in +0x18.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x046Cu;
            c.RA = 0x801A3EB8u;
            BO5_InitializeEntity(c, m);
            c.V0 = 2u;
            memory.WriteU16((c.S0 + 0x0054u), (ushort)c.V0);
            c.V0 = 1u;
            memory.WriteU16((c.S0 + 0x0056u), (ushort)c.V0);
            c.V0 = memory.ReadU8(c.S0 + 0x0019u);
            c.V1 = 128u;
            memory.WriteU8((c.S0 + 0x006Cu), (byte)c.V1);
            c.V0 = c.V0 | 0x0F;
            memory.WriteU8((c.S0 + 0x0019u), (byte)c.V0);
            c.V0 = memory.ReadU8(c.S0 + 0x0018u);
            c.V1 = memory.ReadU16(c.S0 + 0x0014u);
            c.V0 = c.V0 | 0x30;
            // +0x08 becomes 0x00010000 when +0x14 is nonzero and 0xFFFF0000 (-0x10000) when it is
            // zero.
            if (!(c.V1 == 0u))
            {
                memory.WriteU8((c.S0 + 0x0018u), (byte)c.V0);
                c.V0 = 0x00010000u;
                goto l_801A3FC4;
            }
            memory.WriteU8((c.S0 + 0x0018u), (byte)c.V0);
            c.V0 = 0xFFFF0000u;
            l_801A3FC4:;
            memory.WriteU32((c.S0 + 0x0008u), c.V0);
            // +0x0C becomes 0x8000 when +0x30 is nonzero and 0xFFFF0000 when it is zero. Step 0
            // then returns without animating.
            c.V0 = memory.ReadU16(c.S0 + 0x0030u);
            if (!(c.V0 != 0u))
            {
                c.V0 = 0x00008000u;
                c.V0 = 0xFFFF0000u;
                memory.WriteU32((c.S0 + 0x000Cu), c.V0);
                goto l_801A4020;
            }
            c.V0 = 0x00008000u;
            memory.WriteU32((c.S0 + 0x000Cu), c.V0);
            goto l_801A4020;
            // Step 1 calls func_801AA380 first, then adjusts the record.
            l_801A3F50:;
            c.RA = 0x801A3F2Cu;
            func_801AA380(c, m);
            // +0x08 moves by 0x2000 against its starting sign. +0x14 == 0 starts it at -0x10000
            // and adds, nonzero starts it at +0x10000 and subtracts, so it reaches zero after 8
            // calls and then keeps going past it.
            c.V0 = memory.ReadU16(c.S0 + 0x0014u);
            if (!(c.V0 != 0u))
            {
                c.V0 = memory.ReadU32(c.S0 + 0x0008u);
                c.V0 = c.V0 + 0x2000u;
            }
            else
            {
                c.V0 = memory.ReadU32(c.S0 + 0x0008u);
                c.V0 = c.V0 - 0x2000u;
            }
            memory.WriteU32((c.S0 + 0x0008u), c.V0);
            // +0x0C drops by 0x1000 on each call, whichever mode is set.
            c.V0 = memory.ReadU32(c.S0 + 0x000Cu);
            c.V1 = memory.ReadU16(c.S0 + 0x0030u);
            c.V0 = c.V0 - 0x1000u;
            // +0x30 sets the turn direction of the 16-bit +0x1E: 0x40 is subtracted when it is
            // nonzero and added when it is zero.
            if (c.V1 != 0u)
            {
                memory.WriteU32((c.S0 + 0x000Cu), c.V0);
                c.V0 = memory.ReadU16(c.S0 + 0x001Eu);
                c.V0 = c.V0 - 0x40u;
            }
            else
            {
                memory.WriteU32((c.S0 + 0x000Cu), c.V0);
                c.V0 = memory.ReadU16(c.S0 + 0x001Eu);
                c.V0 = c.V0 + 0x40u;
            }
            memory.WriteU16((c.S0 + 0x001Eu), (ushort)c.V0);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0A18u;
            c.A1 = c.S0;
            c.V0 = memory.ReadU16(c.S0 + 0x001Au);
            c.V1 = memory.ReadU8(c.S0 + 0x006Cu);
            // +0x1A shrinks by 10. Adding 0xFA and keeping one byte lowers +0x6C by 6, so 128
            // becomes 122.
            c.V0 = c.V0 - 0x000A;
            c.V1 = c.V1 + 0xFA;
            memory.WriteU16((c.S0 + 0x001Au), (ushort)c.V0);
            memory.WriteU8((c.S0 + 0x006Cu), (byte)c.V1);
            c.RA = 0x801A3FB0u;
            // The object frees itself only when BO5_AnimateEntity with the table at 0x80180A18
            // returns zero.
            BO5_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801A3FC0u;
                DestroyEntity_bo5(c, m);
            }
            l_801A4020:;
            c.RA = memory.ReadU32(c.SP + 0x0014u);
            c.S0 = memory.ReadU32(c.SP + 0x0010u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Runs an object that waits, wobbles and then launches itself. When bit 0x100 of +0x34 is
        /// set, which the global flag can force, it swaps itself for a kind-2 object and frees
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3FD4(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Bit 0x2 of the global word at 0x801806E0 is copied into bit 0x100 of +0x34. The
            // check below therefore catches both that bit and one set elsewhere on the record.
            c.V0 = 0x80180000u;
            c.V0 = memory.ReadU32(c.V0 + 0x06E0u);
            c.SP = c.SP - 32u;
            memory.WriteU32((c.SP + 0x0014u), c.S1);
            c.S1 = c.A0;
            memory.WriteU32((c.SP + 0x0018u), c.RA);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 == 0u)
            {
                memory.WriteU32((c.SP + 0x0010u), c.S0);
            }
            else
            {
                memory.WriteU32((c.SP + 0x0010u), c.S0);
                c.V0 = memory.ReadU32(c.S1 + 0x0034u);
                c.V0 = c.V0 | 0x100;
                memory.WriteU32((c.S1 + 0x0034u), c.V0);
            }
            c.V0 = memory.ReadU32(c.S1 + 0x0034u);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // The replacement is searched for in the range from 0x8007A958 up to 0x1780 bytes
                // past it. If none is free, the object is still destroyed, just without a
                // replacement.
                c.A0 = 0x80080000u & 0xFFFF0000u;
                c.A0 = c.A0 - 0x56A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801A402Cu;
                BO5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0u)
                {
                    // The new slot is cleared and then built as kind 2 from this record. Its +0x30
                    // is then forced to 0, whatever was copied.
                    c.A0 = c.S0;
                    c.RA = 0x801A4040u;
                    DestroyEntity_bo5(c, m);
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A4050u;
                    BO5_CreateEntityFromEntity(c, m);
                    memory.WriteU16((c.S0 + 0x0030u), (ushort)0x0000u);
                }
                c.A0 = c.S1;
                c.RA = 0x801A405Cu;
                DestroyEntity_bo5(c, m);
                goto l_801A4254;
            }
            // V0 is 1 here, so step 1 runs the collision check at l_801A4358's lead-in. Step 0
            // runs setup, step 2 jumps straight to l_801A4358, step 3 goes to l_801A4248, and
            // anything else returns.
            c.V1 = memory.ReadU16(c.S1 + 0x002Cu);
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto l_801A4254;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto l_801A4358;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto l_801A4254;
                    }
                    goto l_801A4248;
                }
                // Step 0 calls BO5_InitializeEntity with the table at 0x801804E4, sets +0x3C=2 and
                // sets bit 0x04 of +0x19.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x04E4u;
                c.RA = 0x801A40B8u;
                BO5_InitializeEntity(c, m);
                c.V0 = memory.ReadU8(c.S1 + 0x0019u);
                c.V1 = 2u;
                memory.WriteU16((c.S1 + 0x003Cu), (ushort)c.V1);
                c.V0 = c.V0 | 0x04;
                memory.WriteU8((c.S1 + 0x0019u), (byte)c.V0);
                c.RA = 0x801A40D0u;
                Random_bo5(c, m);
                // The random value picks one of four starting values for +0x1E. (r & 3) << 9 gives
                // 0, 512, 1024 or 1536, and subtracting 0x300 gives -768, -256, 256 or 768.
                c.V0 = c.V0 & 0x3u;
                c.V0 = c.V0 << 9;
                c.V0 = c.V0 - 0x0300u;
                memory.WriteU16((c.S1 + 0x001Eu), (ushort)c.V0);
                c.V0 = 1u;
                // +0x7D starts at 1. It is the step the wobble below adds to +0x1E, and its sign
                // flips on each wobble.
                memory.WriteU8((c.S1 + 0x007Du), (byte)c.V0);
                goto l_801A4254;
            }
            // BO5_UnkCollisionFunc3 gets the table at 0x80180ABC. Bit 0 of its result advances the
            // step to 2, and the code then falls into l_801A4358 on this same call.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0ABCu;
            c.RA = 0x801A40FCu;
            BO5_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x002Cu);
                c.V0 = c.V0 + 1u;
                memory.WriteU16((c.S1 + 0x002Cu), (ushort)c.V0);
            }
            l_801A4358:;
            // +0x7C is a countdown. While it is nonzero the wobble branch runs, and the animation
            // and launch only happen once it reaches zero.
            c.V0 = memory.ReadU8(c.S1 + 0x007Cu);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x09F0u;
                c.A1 = c.S1;
                c.RA = 0x801A4138u;
                // A nonzero return from BO5_AnimateEntity means the animation with the table at
                // 0x801809F0 is still running, so the method only returns.
                BO5_AnimateEntity(c, m);
                if (!(c.V0 != 0u))
                {
                    // Once the animation ends, a kind-2 object is spawned from this one, with the
                    // same allocation range and +0x30 reset as the teardown path above.
                    c.A0 = 0x80080000u & 0xFFFF0000u;
                    c.A0 = c.A0 - 0x56A8u;
                    c.A1 = c.A0 + 0x1780u;
                    c.RA = 0x801A4150u;
                    BO5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801A4164u;
                        DestroyEntity_bo5(c, m);
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801A4174u;
                        BO5_CreateEntityFromEntity(c, m);
                        memory.WriteU16((c.S0 + 0x0030u), (ushort)0x0000u);
                    }
                    // The low bit of the result from the routine at 0x801AA33C becomes +0x14, and
                    // that bit sets the sign of the launch value.
                    c.RA = 0x801A4180u;
                    Dispatcher.Call(c, m, 0x801AA33Cu);
                    c.V0 = c.V0 & 0x1u;
                    memory.WriteU16((c.S1 + 0x0014u), (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S1 + 0x0014u);
                    // +0x14 nonzero gives 0xFFFD0000 | 0x8000 = 0xFFFD8000 (-0x28000). Zero gives
                    // 0x00028000, the same size positive.
                    if (c.V0 != 0u)
                    {
                        memory.WriteU8((c.S1 + 0x0019u), (byte)0x00u);
                        c.V0 = 0xFFFD0000u;
                        goto l_801A438C;
                    }
                    memory.WriteU8((c.S1 + 0x0019u), (byte)0x00u);
                    c.V0 = 0x00020000u;
                    l_801A438C:;
                    c.V0 = c.V0 | 0x8000;
                    memory.WriteU32((c.S1 + 0x0008u), c.V0);
                    // +0x0C is set to 0xFFFFC000, +0x50 and +0x52 are cleared, and +0x3C becomes
                    // 3. Then BO5_PlaySfxPositional is called with A0 = 0x7B7, and the step goes
                    // from 2 to 3.
                    c.A0 = 0x000007B7u;
                    c.V0 = 0xFFFFC000u;
                    memory.WriteU32((c.S1 + 0x000Cu), c.V0);
                    c.V0 = 3u;
                    memory.WriteU16((c.S1 + 0x0050u), (ushort)0x0000u);
                    memory.WriteU16((c.S1 + 0x0052u), (ushort)0x0000u);
                    memory.WriteU16((c.S1 + 0x003Cu), (ushort)c.V0);
                    c.RA = 0x801A41CCu;
                    BO5_PlaySfxPositional(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 0x002Cu);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16((c.S1 + 0x002Cu), (ushort)c.V0);
                    goto l_801A4254;
                }
                goto l_801A4254;
            }
            c.V0 = memory.ReadU8(c.S1 + 0x007Cu);
            // Adding 0xFF and keeping one byte is a decrement. For example, 5 becomes 4, and 0 is
            // never seen here because that case took the branch above.
            c.V1 = c.V0 + 0xFF;
            // The wobble only runs while the count read before the decrement is below 8. Larger
            // counts just tick down.
            c.V0 = (c.V0 < 8u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                memory.WriteU8((c.S1 + 0x007Cu), (byte)c.V1);
                c.V0 = memory.ReadU8(c.S1 + 0x007Du);
                c.V1 = memory.ReadU16(c.S1 + 0x001Eu);
                c.A0 = memory.ReadU8(c.S1 + 0x007Du);
                // The signed byte +0x7D, shifted left by 9, is added to +0x1E, and the byte is
                // then negated. Starting at 1, the sequence is +512 with +0x7D becoming 255, then
                // 255 << 9 = 0x1FE00, whose low 16 bits add -512, with +0x7D back to 1.
                c.V0 = c.V0 << 9;
                c.V1 = c.V1 + c.V0;
                c.A0 = 0u - c.A0;
                memory.WriteU16((c.S1 + 0x001Eu), (ushort)c.V1);
                memory.WriteU8((c.S1 + 0x007Du), (byte)c.A0);
            }
            else
            {
                memory.WriteU8((c.S1 + 0x007Cu), (byte)c.V1);
            }
            goto l_801A4254;
            // Step 3 animates with the table at 0x801809F8, runs func_801AA380, and then lowers
            // +0x0C by 0xA00 on each call. It never leaves step 3 here.
            l_801A4248:;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x09F8u;
            c.A1 = c.S1;
            c.RA = 0x801A422Cu;
            BO5_AnimateEntity(c, m);
            c.RA = 0x801A4234u;
            func_801AA380(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0x000Cu);
            c.V0 = c.V0 - 0x0A00u;
            memory.WriteU32((c.S1 + 0x000Cu), c.V0);
            // This is the shared exit for all four steps and the teardown path. It restores RA, S1
            // and S0 and frees the 32-byte frame.
            l_801A4254:;
            c.RA = memory.ReadU32(c.SP + 0x0018u);
            c.S1 = memory.ReadU32(c.SP + 0x0014u);
            c.S0 = memory.ReadU32(c.SP + 0x0010u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Keeps an object tied to the record 188 bytes below its own. It picks offsets from a byte
        /// in that record, copies three fields from it, and frees itself once that record's +0x26
        /// is no longer 34.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A425C(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // This uses a 24-byte frame with S0 at +0x10 and RA at +0x14. S0 holds the record
            // address.
            c.SP = c.SP - 24u;
            memory.WriteU32((c.SP + 0x0010u), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 20u), c.RA);
            // Setup runs only while the step at +0x2C is 0. This method does not advance the step
            // itself.
            c.V0 = memory.ReadU16(c.S0 + 0x002Cu);
            if (!(c.V0 != 0u))
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x0484u;
                c.RA = 0x801A428Cu;
                BO5_InitializeEntity(c, m);
                // Setup writes +0x3E=32766, +0x3C=2, clears +0x40 and +0x42, and sets bit 0x400000
                // in +0x34.
                c.V0 = 32766u;
                memory.WriteU16((c.S0 + 0x003Eu), (ushort)c.V0);
                c.V0 = 2u;
                memory.WriteU16((c.S0 + 0x003Cu), (ushort)c.V0);
                // Both +0x5C and +0x60 store the address of the record 188 bytes below, the same
                // one read on every call below.
                c.V0 = c.S0 - 188u;
                memory.WriteU32((c.S0 + 0x005Cu), c.V0);
                memory.WriteU32((c.S0 + 0x0060u), c.V0);
                c.V0 = memory.ReadU32(c.S0 + 0x0034u);
                c.V1 = 0x00400000u;
                memory.WriteU16((c.S0 + 0x0040u), (ushort)0x0000u);
                memory.WriteU16((c.S0 + 0x0042u), (ushort)0x0000u);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32((c.S0 + 0x0034u), c.V0);
            }
            // S0 - 102 is byte +0x56 of the record at S0 - 188. Values of 104 or more are replaced
            // by 0 before the lookup, which keeps the index inside the 104-entry range.
            c.V1 = memory.ReadU8(c.S0 - 102u);
            c.V0 = (c.V1 < 104u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0 - 188u;
            }
            else
            {
                c.A0 = c.S0 - 188u;
                c.V1 = 0u;
            }
            // The checked byte indexes a byte table at 0x80180B0C. Its entry picks the case to
            // run.
            c.V0 = c.V1 & 0xFF;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V1 = memory.ReadU8(c.At + 0x0B0Cu);
            // Entries of 7 or more skip the whole case block and leave +0x10, +0x12, +0x46 and
            // +0x47 as they were.
            c.V0 = (c.V1 < 7u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The entry times 4 indexes a table of code addresses, and the loaded address is
                // matched against the known block labels.
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 0x07E4u);
                switch (c.V0)
                {
                    case 0x801A4310u:
                        goto l_801A4310;
                    case 0x801A4324u:
                        goto l_801A4324;
                    case 0x801A4344u:
                        goto l_801A4344;
                    case 0x801A4364u:
                        goto l_801A4364;
                    case 0x801A4384u:
                        goto l_801A4384;
                    case 0x801A43A4u:
                        goto l_801A43A4;
                    case 0x801A43C0u:
                        goto l_801A43C0;
                    case 0x801A44D0u:
                        goto l_801A44D0;
                    case 0x801A44E0u:
                        goto l_801A44E0;
                    case 0x801A4514u:
                        goto l_801A4514;
                    case 0x801A4550u:
                        goto l_801A4550;
                    case 0x801A4588u:
                        goto l_801A4588;
                }
                // Any address not listed is run through Dispatcher.Call, and the method returns
                // right after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // This case clears +0x10, +0x12, +0x46 and +0x47, then joins the copy step. It
                // skips the shared +0x47 store at l_801A42D8.
                l_801A4310:;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)0x0000u);
                memory.WriteU16((c.S0 + 0x0012u), (ushort)0x0000u);
                memory.WriteU8((c.S0 + 0x0046u), (byte)0x00u);
                memory.WriteU8((c.S0 + 0x0047u), (byte)0x00u);
                goto l_801A44FE;
                l_801A4324:;
                c.V0 = 8u;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)c.V0);
                // Each case writes signed 16-bit offsets. 4294967272 stored as ushort is 0xFFE8,
                // which is -24. In the same way, -8, -2 and -32 appear in the cases below.
                c.V0 = 4294967272u;
                memory.WriteU16((c.S0 + 0x0012u), (ushort)c.V0);
                c.V0 = 20u;
                memory.WriteU8((c.S0 + 0x0046u), (byte)c.V0);
                c.V0 = 18u;
                goto l_801A42D8;
                l_801A4344:;
                c.V0 = 12u;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)c.V0);
                c.V0 = 4294967288u;
                memory.WriteU16((c.S0 + 0x0012u), (ushort)c.V0);
                c.V0 = 18u;
                memory.WriteU8((c.S0 + 0x0046u), (byte)c.V0);
                c.V0 = 8u;
                goto l_801A42D8;
                l_801A4364:;
                c.V0 = 4294967294u;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)c.V0);
                c.V0 = 24u;
                memory.WriteU16((c.S0 + 0x0012u), (ushort)c.V0);
                c.V0 = 8u;
                memory.WriteU8((c.S0 + 0x0046u), (byte)c.V0);
                c.V0 = 18u;
                goto l_801A42D8;
                l_801A4384:;
                c.V0 = 6u;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)c.V0);
                c.V0 = 10u;
                memory.WriteU16((c.S0 + 0x0012u), (ushort)c.V0);
                c.V0 = 16u;
                memory.WriteU8((c.S0 + 0x0046u), (byte)c.V0);
                c.V0 = 10u;
                goto l_801A42D8;
                // This case sets no new V0 before l_801A42D8, so the 22 just written to +0x46 is
                // also written to +0x47.
                l_801A43A4:;
                c.V0 = 16u;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)c.V0);
                c.V0 = 4294967264u;
                memory.WriteU16((c.S0 + 0x0012u), (ushort)c.V0);
                c.V0 = 22u;
                memory.WriteU8((c.S0 + 0x0046u), (byte)c.V0);
                goto l_801A42D8;
                l_801A43C0:;
                c.V0 = 2u;
                memory.WriteU16((c.S0 + 0x0010u), (ushort)c.V0);
                c.V0 = 4294967264u;
                memory.WriteU16((c.S0 + 0x0012u), (ushort)c.V0);
                c.V0 = 12u;
                memory.WriteU8((c.S0 + 0x0046u), (byte)c.V0);
                c.V0 = 24u;
                l_801A42D8:;
                memory.WriteU8((c.S0 + 0x0047u), (byte)c.V0);
            }
            // On every normal path, the record at A0 (S0 - 188) gives its +0x14, +0x02 and +0x06
            // to this one.
            l_801A44FE:;
            c.V0 = memory.ReadU16(c.A0 + 0x0014u);
            memory.WriteU16((c.S0 + 0x0014u), (ushort)c.V0);
            c.V0 = memory.ReadU16(c.A0 + 0x0002u);
            memory.WriteU16((c.S0 + 0x0002u), (ushort)c.V0);
            c.V0 = memory.ReadU16(c.A0 + 0x0006u);
            memory.WriteU16((c.S0 + 0x0006u), (ushort)c.V0);
            // While the other record's +0x26 equals 34, this object stays alive. Any other value
            // frees it with DestroyEntity_bo5.
            c.V1 = memory.ReadU16(c.A0 + 0x0026u);
            c.V0 = 34u;
            if (!(c.V1 == c.V0))
            {
                c.A0 = c.S0;
                c.RA = 0x801A441Cu;
                DestroyEntity_bo5(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 0x0010u);
            c.SP = c.SP + 24u;
            return;
            // The blocks from here on are reached only through the address table above. This one
            // runs BO5_InitializeEntity with the setup table and then continues into the next
            // block.
            l_801A44D0:;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x0484u;
            c.RA = 0x801A44E0u;
            BO5_InitializeEntity(c, m);
            l_801A44E0:;
            c.V0 = 0x80180000u;
            c.V0 = memory.ReadU32(c.V0 + 0x06DC);
            // When the global word at 0x801806DC is zero, the block returns and nothing changes.
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                goto l_801A4588;
            }
            // Otherwise it sets the global words at 0x80097928 to 1 and 0x80097910 to 820, and
            // stores the step plus one.
            c.V0 = 1u;
            c.At = 0x80090000u;
            memory.WriteU32((c.At + 0x7928u), c.V0);
            c.V0 = memory.ReadU16(c.S0 + 0x002Cu);
            c.V1 = 820u;
            c.At = 0x80090000u;
            memory.WriteU32((c.At + 0x7910u), c.V1);
            c.V0 = c.V0 + 1u;
            goto l_801A458C;
            // This calls the routine whose address is kept at 0x8003C7F8. A nonzero return leaves
            // everything as it was.
            l_801A4514:;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801A4528u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (!(c.V0 == 0u))
            {
                goto l_801A4588;
            }
            // On a zero return, the value at 0x80097910 becomes the argument for the routine whose
            // address is at 0x8003C7DC. The word at 0x80097928 is cleared before that call at
            // l_801A455C.
            c.A0 = 0x80090000u;
            c.A0 = memory.ReadU32(c.A0 + 0x7910u);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3824u);
            c.At = 0x80090000u;
            memory.WriteU32((c.At + 0x7928u), 0x00000000u);
            goto l_801A455C;
            l_801A4550:;
            c.V0 = 0x80180000u;
            c.V0 = memory.ReadU32(c.V0 + 0x0B74u);
            // This block waits while the global word at 0x80180B74 is nonzero. Once it is zero, it
            // calls the routine at 0x8003C7DC with A0 = 0x91.
            if (!(c.V0 == 0u))
            {
                c.A0 = 0x00000091u;
                goto l_801A4588;
            }
            c.A0 = 0x00000091u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3824u);
            // After the indirect call, the step at +0x2C is raised by one, stored at l_801A458C.
            l_801A455C:;
            c.RA = 0x801A4578u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 0x002Cu);
            c.V0 = c.V0 + 1u;
            l_801A458C:;
            memory.WriteU16((c.S0 + 0x002Cu), (ushort)c.V0);
            // This is the exit for the table blocks. It restores RA and S0 and frees the 24-byte
            // frame.
            l_801A4588:;
            c.RA = memory.ReadU32(c.SP + 20u);
            c.S0 = memory.ReadU32(c.SP + 0x0010u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
