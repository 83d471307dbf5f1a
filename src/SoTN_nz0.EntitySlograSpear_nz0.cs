/*
 * Two per-frame entity handlers run on a MIPS-style CpuContext and PSMemory. Each takes an entity
 * record address in A0, keeps it in a saved register across nested calls, and branches on the
 * halfword step at +0x2C. EntitySlograSpear_nz0 copies fields and table bytes into the entity
 * until a flag byte 0x36 bytes before it turns nonzero, then launches it and moves it on every
 * call. EntitySlograSpearProjectile_nz0 animates, then flies. When bit 0x100 of its flags word at
 * +0x34 is set, it spawns a new entity and destroys itself.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySlograSpear_nz0(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory passed in to be a PSMemory, otherwise
            // InvalidCastException is thrown.
            PSMemory memory = (PSMemory)m;
            // RA is overwritten before each nested call and S0 is reused for the entity address,
            // so both are saved in the 0x18-byte frame and restored at exit.
            c.SP -= 0x18u;
            memory.WriteU32(c.SP + 0x00000010u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x00000014u, c.RA);
            c.V1 = memory.ReadU16(c.S0 + 0x0000002Cu);
            // A0 stays 1 on the step-2 path, where it is compared with the substep at +0x2E.
            c.A0 = 0x00000001u;
            bool follow = false;
            bool thrown = false;
            if (c.V1 == c.A0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                follow = true;
            }
            else
            {
                // V1 comes from a 16-bit read, so only 0 and 1 pass this signed test. Step 2 takes
                // the else branch, and steps of 3 or more do nothing.
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Step 0 initializes from data at 0x80180D18, then falls through to the
                        // step-1 copying in the same call.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x00000D18u;
                        c.RA = 0x801B5504u;
                        InitializeEntity_nz0(c, m);
                        follow = true;
                    }
                }
                else
                {
                    c.V0 = 0x00000002u;
                    thrown = c.V1 == c.V0;
                }
            }
            if (follow)
            {
                // These offsets wrap in 32-bit addition, so they read 0xA8, 0xBA, 0xB6 and 0x66
                // bytes before this entity.
                c.V0 = memory.ReadU16(c.S0 + 0xFFFFFF58u);
                c.V1 = memory.ReadU16(c.S0 + 0xFFFFFF46u);
                c.A0 = memory.ReadU16(c.S0 + 0xFFFFFF4Au);
                c.A1 = (uint)((int)(short)memory.ReadU16(c.S0 + 0xFFFFFF9Au));
                memory.WriteU16(c.S0 + 0x00000014u, (ushort)c.V0);
                memory.WriteU16(c.S0 + 0x00000002u, (ushort)c.V1);
                memory.WriteU16(c.S0 + 0x00000006u, (ushort)c.A0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                // The byte chosen by the sign-extended index selects a 4-byte record at
                // 0x801811E0. For example, an index byte of 5 gives 0x801811E0 + 20 = 0x801811F4.
                c.V0 = memory.ReadU8(c.At + 0x00001218u);
                c.V1 = 0x80180000u;
                c.V1 = c.V1 + 0x000011E0u;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = memory.ReadU8(c.V1);
                c.V1 = c.V1 + 0x00000001u;
                // Shifting left and then arithmetically right by 24 sign-extends the byte, so 0xFE
                // is stored as halfword 0xFFFE (-2).
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                memory.WriteU16(c.S0 + 0x00000010u, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.V1);
                c.V1 = c.V1 + 0x00000001u;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                memory.WriteU16(c.S0 + 0x00000012u, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.V1);
                memory.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
                c.V0 = memory.ReadU8(c.V1 + 0x00000001u);
                c.V1 = memory.ReadU8(c.S0 + 0xFFFFFFCAu);
                // When the byte 0x36 bytes before the entity is nonzero, the step becomes 2, so
                // the next call takes the launch branch.
                if (c.V1 == 0u)
                {
                    memory.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
                }
                else
                {
                    memory.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x0000002Cu);
                    c.V0 = c.V0 + 0x00000001u;
                    memory.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0);
                }
            }
            else if (thrown)
            {
                c.V0 = memory.ReadU16(c.S0 + 0x0000002Eu);
                bool move;
                // Substep 0 sets up the launch once, substep 1 moves on every call, and any other
                // value does nothing.
                if (c.V0 != 0)
                {
                    move = c.V0 == c.A0;
                }
                else
                {
                    c.V1 = memory.ReadU16(c.S0 + 0x00000014u);
                    c.V0 = 0x00000004u;
                    memory.WriteU8(c.S0 + 0x00000019u, (byte)c.V0);
                    // 0x00024000 and 0xFFFDC000 are negatives of each other, so the zero test on
                    // +0x14 only chooses the sign of the value stored at +0x08.
                    if (c.V1 == 0u)
                    {
                        memory.WriteU16(c.S0 + 0x0000003Cu, (ushort)0);
                        c.V0 = 0x00020000u;
                        c.V0 = c.V0 | 0x00004000u;
                    }
                    else
                    {
                        memory.WriteU16(c.S0 + 0x0000003Cu, (ushort)0);
                        c.V0 = 0xFFFD0000u;
                        c.V0 = c.V0 | 0x0000C000u;
                    }
                    memory.WriteU32(c.S0 + 0x00000008u, c.V0);
                    // +0x0C starts at -0x40000 and gains 0x2800 per call, so it becomes positive
                    // on the 26th addition (-0x40000 + 26 × 0x2800 = 0x1000).
                    c.V0 = 0xFFFC0000u;
                    memory.WriteU32(c.S0 + 0x0000000Cu, c.V0);
                    c.V0 = 0x00000023u;
                    c.A0 = memory.ReadU16(c.S0 + 0x0000002Eu);
                    c.V1 = 0x80000000u;
                    memory.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0);
                    c.V0 = memory.ReadU32(c.S0 + 0x00000034u);
                    c.A0 = c.A0 + 0x00000001u;
                    // Sets bit 31 of the flags word at +0x34 and keeps its other bits.
                    c.V0 = c.V0 | c.V1;
                    memory.WriteU32(c.S0 + 0x00000034u, c.V0);
                    memory.WriteU16(c.S0 + 0x0000002Eu, (ushort)c.A0);
                    // Forcing move here makes the launch call also run the movement, with the
                    // substep already advanced to 1.
                    move = true;
                }
                if (move)
                {
                    c.RA = 0x801B5618u;
                    MoveEntity_nz0(c, m);
                    // +0x0C is read after MoveEntity_nz0 returns, so the 0x2800 increment is
                    // applied only after this call's move.
                    c.V0 = memory.ReadU32(c.S0 + 0x0000000Cu);
                    c.V1 = memory.ReadU16(c.S0 + 0x0000001Eu);
                    c.V0 = c.V0 + 0x00002800u;
                    c.V1 = c.V1 + 0x00000080u;
                    memory.WriteU16(c.S0 + 0x0000001Eu, (ushort)c.V1);
                    // +0x1E grows by 0x80 per call and only its low 12 bits are tested, so
                    // PlaySfxPositional_nz0 runs with 0x625 once every 0x1000 / 0x80 = 32 calls.
                    c.V1 = c.V1 & 0x00000FFFu;
                    if (c.V1 != 0u)
                    {
                        memory.WriteU32(c.S0 + 0x0000000Cu, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.S0 + 0x0000000Cu, c.V0);
                        c.A0 = 0x00000625u;
                        c.RA = 0x801B5640u;
                        PlaySfxPositional_nz0(c, m);
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x00000014u);
            c.S0 = memory.ReadU32(c.SP + 0x00000010u);
            c.SP = c.SP + 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySlograSpearProjectile_nz0(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // S1 keeps this entity across calls and S0 receives the spawned entity, so both are
            // saved with RA in the 0x20-byte frame.
            c.SP -= 0x20u;
            memory.WriteU32(c.SP + 0x00000014u, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x00000018u, c.RA);
            memory.WriteU32(c.SP + 0x00000010u, c.S0);
            // A clear bit 0x100 runs the step logic. A set bit replaces the entity instead.
            c.V0 = memory.ReadU32(c.S1 + 0x00000034u);
            c.V0 = c.V0 & 0x00000100u;
            if (c.V0 == 0)
            {
                c.V0 = 0x00000001u;
                c.V1 = memory.ReadU16(c.S1 + 0x0000002Cu);
                bool animate = false;
                bool fly = false;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    animate = true;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            // Step 0 initializes from data at 0x80180D24 and sets +0x08, then
                            // falls into the step-1 animation in the same call.
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 + 0x00000D24u;
                            c.RA = 0x801B5708u;
                            InitializeEntity_nz0(c, m);
                            c.V0 = memory.ReadU16(c.S1 + 0x00000014u);
                            // +0x08 becomes 0x40000 when +0x14 is nonzero and 0xFFFC0000
                            // (-0x40000) when it is zero.
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x00040000u;
                            }
                            else
                            {
                                c.V0 = 0x00040000u;
                                c.V0 = 0xFFFC0000u;
                            }
                            memory.WriteU32(c.S1 + 0x00000008u, c.V0);
                            animate = true;
                        }
                    }
                    else
                    {
                        c.V0 = 0x00000002u;
                        fly = c.V1 == c.V0;
                    }
                }
                if (animate)
                {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x00001160u;
                    c.A1 = c.S1;
                    c.RA = 0x801B5730u;
                    AnimateEntity_nz0(c, m);
                    // A zero result from AnimateEntity_nz0 moves the step to 2, so flying starts
                    // on the next call.
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x00000002u;
                        c.RA = 0x801B5740u;
                        SetStep_nz0(c, m);
                    }
                }
                else if (fly)
                {
                    // Step 2 moves and animates with address 0x80181170 instead of 0x80181160.
                    // This method never leaves step 2 from here.
                    c.RA = 0x801B5750u;
                    MoveEntity_nz0(c, m);
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x00001170u;
                    c.A1 = c.S1;
                    c.RA = 0x801B5760u;
                    AnimateEntity_nz0(c, m);
                }
            }
            else
            {
                c.V0 = 0x00000001u;
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x000027A8u;
                // A1 is 0x1780 past A0 (0x80080000 - 0x27A8 = 0x8007D858). A zero V0 from
                // AllocEntity_nz0 skips setting up a new entity.
                c.A1 = c.A0 + 0x00001780u;
                c.RA = 0x801B568Cu;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) { c.A0 = 0x00000002u; }
                else
                {
                    c.A0 = 0x00000002u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801B56A4u;
                    // The routine at address 0x801BBBC0 gets A0 = 2, A1 = this entity and A2 = the
                    // new entity. Afterwards the new entity's halfword at +0x30 is set to 1.
                    Dispatcher.Call(c, m, 0x801BBBC0u);
                    c.V0 = 0x00000001u;
                    memory.WriteU16(c.S0 + 0x00000030u, (ushort)c.V0);
                }
                // The entity is destroyed whether or not the allocation succeeded.
                c.A0 = c.S1;
                c.RA = 0x801B56B4u;
                DestroyEntity_nz0(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 0x00000018u);
            c.S1 = memory.ReadU32(c.SP + 0x00000014u);
            c.S0 = memory.ReadU32(c.SP + 0x00000010u);
            c.SP = c.SP + 0x20u;
        }
    }
}
