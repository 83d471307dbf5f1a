/*
 * Entity routines that work on records in memory through a shared CpuContext, taking arguments in
 * A0–A2 and saving RA and the S registers they use in a stack frame at SP. Three per-entity
 * routines test the halfword at +0x2C, run one-time setup through TE1_InitializeEntity when it is
 * zero, and free the entity via TE1_DestroyEntity once a counter runs out or TE1_AnimateEntity
 * returns zero. func_801C8058 advances a state number at +0x2E of the entity whose pointer is
 * stored at 0x8006C26C. TE1_MakeExplosions stamps +0x80, +0x84 and +0x85 on up to six new
 * entities, offsets TE1_EntityBigRedFireball reads during setup.
 */
#pragma warning disable RC1038
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;
using static Recompiled.SoTN_te2;
using static Recompiled.SoTN_dra;
using static Recompiled.SoTN_te5;
using static Recompiled.SoTN_te1;
namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Per-entity routine with the entity pointer in A0, kept in S0 across the calls. The setup
        /// branch derives fields from the halfword at +0x30; each call with +0x2C nonzero lowers
        /// the word at +0x4, counts +0x52 up, and destroys the entity when that count reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x18;
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0)
            {
                // A0 = 0x80180968, the same address every setup branch in these routines passes to
                // TE1_InitializeEntity.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x968;
                c.RA = 0x801C7EBC;
                TE1_InitializeEntity(c, m);
                c.V0 = 0x8170;
                memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x5;
                memory.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = 0x1;
                memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                // Bits 4–7 of +0x30 pick the variant: if any is set, +0x16 becomes 0x8195 and the
                // byte at +0x18 ends as 0x10 instead of 0x30. Both arms store 0x30 first; the else
                // arm then overwrites it.
                c.V0 = memory.ReadU16(c.S0 + 0x30);
                c.V1 = 0x30;
                c.V0 = c.V0 & 0xF0;
                if (c.V0 == 0)
                {
                    memory.WriteU8(c.S0 + 0x18, (byte)c.V1);
                }
                else
                {
                    memory.WriteU8(c.S0 + 0x18, (byte)c.V1);
                    c.V0 = 0x8195;
                    memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    c.V0 = 0x10;
                    memory.WriteU8(c.S0 + 0x18, (byte)c.V0);
                }

                // The high byte of +0x30, when nonzero, replaces +0x24; when zero, +0x24 keeps
                // whatever value setup left there. Either way 8 is added next. Example: +0x30 =
                // 0x0520 gives +0x24 = 5 + 8 = 13, and through its 0x20 bit also the 0x8195/0x10
                // variant.
                c.V0 = memory.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 & 0xFF00;
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                }

                c.V0 = memory.ReadU16(c.S0 + 0x24);
                c.V0 = c.V0 + 0x8;
                memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            else
            {
                // Update branch: +0x52 counts calls. Both arms below store the word at +0x4
                // lowered by 0x4000; only when the new count is even is +0x56 also incremented, so
                // it advances every second call.
                c.V0 = memory.ReadU16(c.S0 + 0x52);
                c.V0 = c.V0 + 0x1;
                memory.WriteU16(c.S0 + 0x52, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S0 + 0x4);
                c.V1 = memory.ReadU16(c.S0 + 0x52);
                c.V0 = c.V0 - 0x4000;
                c.V1 = c.V1 & 0x1;
                if (c.V1 != 0)
                {
                    memory.WriteU32(c.S0 + 0x4, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S0 + 0x4, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x56);
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                }

                // The count is read as a signed halfword and compared with 0x25. If +0x52 starts
                // at 0, the 37th update call destroys the entity, after +0x4 has dropped by 37 ×
                // 0x4000 = 0x94000 and +0x56 has been incremented 18 times.
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x52);
                c.V0 = ((int)c.V0 < 0x25) ? 1u : 0;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C7F78;
                    TE1_DestroyEntity(c, m);
                }
            }

            // Every path falls through to this epilogue, which restores RA and S0 and releases the
            // 0x18-byte frame.
            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Entity routine on A0 with the same +0x2C split. Setup stores fixed values and raises
        /// +0x24 by 0x10; later calls run func_801C3A98 and TE1_AnimateEntity, destroying the
        /// entity when the animation call returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_InitializeUnkEntity(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x18;
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x968;
                c.RA = 0x801C7FBC;
                TE1_InitializeEntity(c, m);
                c.V0 = 0xF0;
                memory.WriteU8(c.S0 + 0x6C, (byte)c.V0);
                c.V0 = 0x1A0;
                memory.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                memory.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
                c.V0 = 0x8;
                memory.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                c.V0 = 0x1;
                memory.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                // +0x24 is raised by 0x10 on both arms; +0x30 decides +0x16, where zero selects
                // 0x8160 and any other value is copied into +0x16 as it stands.
                c.V0 = memory.ReadU16(c.S0 + 0x24);
                c.V1 = memory.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 + 0x10;
                if (c.V1 == 0)
                {
                    memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                    c.V0 = 0x8160;
                    memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                }
                else
                {
                    memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x30);
                    memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                }

                // This increment makes +0x2C nonzero unless it wrapped from 0xFFFF, so later calls
                // take the animate branch instead of repeating setup.
                c.V0 = memory.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 0x1;
                memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
            else
            {
                // Nothing in this branch has changed A0, so it still holds the entity pointer
                // passed in when func_801C3A98 is called.
                c.RA = 0x801C8024;
                func_801C3A98(c, m);
                // TE1_AnimateEntity gets the address 0x8018190C in A0 and the entity in A1; a zero
                // result in V0 sends the entity to TE1_DestroyEntity.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x190C;
                c.A1 = c.S0;
                c.RA = 0x801C8034;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C8044;
                    TE1_DestroyEntity(c, m);
                }
            }

            c.RA = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// State machine on the entity whose pointer is stored at 0x8006C26C, selected by that
        /// entity's halfword +0x2E. State 0 prepares it and moves to 1; state 1 waits on
        /// TE1_UnkCollisionFunc3; state 2 raises byte +0x6C by 2 per call until it equals 0xC0;
        /// state 3 alternates +0x16 for 0x40 calls and then calls 0x801C4578. Any other state does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8058(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // 0x80070000 − 0x3D94 = 0x8006C26C; several arms below reload the pointer from there
            // instead of using A1.
            c.A1 = 0x80070000;
            c.A1 = memory.ReadU32(c.A1 - 0x3D94);
            c.SP -= 0x18;
            memory.WriteU32(c.SP + 0x10, c.RA);
            c.V1 = memory.ReadU16(c.A1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // State 1: if V0 after TE1_UnkCollisionFunc3 has bit 0 set, +0x56 becomes 1 and
                // the state moves to 2; otherwise the state stays 1 and the check repeats on the
                // next call.
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
                c.RA = 0x801C8100;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    c.A0 = 0x1;
                }
                else
                {
                    c.A0 = 0x1;
                    c.V0 = 0x80070000;
                    c.V0 = memory.ReadU32(c.V0 - 0x3D94);
                    c.V1 = memory.ReadU16(c.V0 + 0x2E);
                    memory.WriteU16(c.V0 + 0x56, (ushort)c.A0);
                    c.V1 = c.V1 + 0x1;
                    memory.WriteU16(c.V0 + 0x2E, (ushort)c.V1);
                }
            }
            else
            {
                // A halfword below 2 that is not 1 can only be 0 here, so the inner test always
                // passes.
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // State 0: sets bit 3 of byte +0x19, clears +0x56, +0x3C and byte +0x6C,
                        // lowers +0x24 by 0x10, and moves to state 1. Clearing +0x6C lets state
                        // 2's steps of 2 land exactly on 0xC0.
                        c.V0 = memory.ReadU8(c.A1 + 0x19);
                        memory.WriteU16(c.A1 + 0x56, 0);
                        memory.WriteU16(c.A1 + 0x3C, 0);
                        c.V0 = c.V0 | 0x8;
                        memory.WriteU8(c.A1 + 0x19, (byte)c.V0);
                        c.V0 = memory.ReadU16(c.A1 + 0x24);
                        c.V1 = 0x80070000;
                        c.V1 = memory.ReadU32(c.V1 - 0x3D94);
                        c.V0 = c.V0 - 0x10;
                        memory.WriteU16(c.A1 + 0x24, (ushort)c.V0);
                        memory.WriteU8(c.V1 + 0x6C, (byte)0);
                        c.V1 = 0x80070000;
                        c.V1 = memory.ReadU32(c.V1 - 0x3D94);
                        c.V0 = memory.ReadU16(c.V1 + 0x2E);
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        // State 2: the test is an exact match on 0xC0, so it depends on +0x6C
                        // being even; from the 0 left by state 0 it matches on the 96th call. On
                        // the match, bytes +0x18 and +0x19 are cleared, the halfword at 0x801DD474
                        // is set to 0x40 as a countdown, +0x16 is saved into +0x6A and the state
                        // moves to 3.
                        c.V0 = 0x3;
                        c.V0 = memory.ReadU8(c.A1 + 0x6C);
                        c.V0 = c.V0 + 0x2;
                        memory.WriteU8(c.A1 + 0x6C, (byte)c.V0);
                        c.A0 = 0x80070000;
                        c.A0 = memory.ReadU32(c.A0 - 0x3D94);
                        c.V1 = memory.ReadU8(c.A0 + 0x6C);
                        c.V0 = 0xC0;
                        if (c.V1 == c.V0)
                        {
                            memory.WriteU8(c.A0 + 0x19, (byte)0);
                            c.V0 = 0x80070000;
                            c.V0 = memory.ReadU32(c.V0 - 0x3D94);
                            memory.WriteU8(c.V0 + 0x18, (byte)0);
                            c.V1 = 0x80070000;
                            c.V1 = memory.ReadU32(c.V1 - 0x3D94);
                            c.V0 = 0x40;
                            c.At = 0x801E0000;
                            memory.WriteU16(c.At - 0x2B8C, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.V1 + 0x2E);
                            c.A0 = memory.ReadU16(c.V1 + 0x16);
                            c.V0 = c.V0 + 0x1;
                            memory.WriteU16(c.V1 + 0x6A, (ushort)c.A0);
                            memory.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = 0x3;
                        if (c.V1 == c.V0)
                        {
                            // State 3: the countdown's low bit picks +0x16 on each call, 0x819F on
                            // even counts and the saved +0x6A on odd ones, so the two alternate.
                            c.V0 = 0x801E0000;
                            c.V0 = memory.ReadU16(c.V0 - 0x2B8C);
                            c.V0 = c.V0 & 0x1;
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x819F;
                                memory.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                            }
                            else
                            {
                                c.V0 = 0x819F;
                                c.V0 = memory.ReadU16(c.A1 + 0x6A);
                                memory.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                            }

                            c.V0 = 0x801E0000;
                            c.V0 = memory.ReadU16(c.V0 - 0x2B8C);
                            c.V0 = c.V0 - 0x1;
                            c.At = 0x801E0000;
                            memory.WriteU16(c.At - 0x2B8C, (ushort)c.V0);
                            // The shift drops everything above the halfword, so the test sees zero
                            // exactly when the stored count is 0.
                            c.V0 = c.V0 << 16;
                            if (c.V0 != 0)
                            {
                                c.A0 = 0x1;
                            }
                            else
                            {
                                // Count reached zero: from 0x40 this is the 64th state 3 call,
                                // which itself used the odd-count value. +0x3C becomes 3, +0x16 is
                                // restored from +0x6A, and the routine at 0x801C4578 is called
                                // through the dispatcher with A0 = 1 and A1 = that saved value.
                                // The state number is not advanced here.
                                c.A0 = 0x1;
                                c.V0 = 0x80070000;
                                c.V0 = memory.ReadU32(c.V0 - 0x3D94);
                                c.A1 = memory.ReadU16(c.V0 + 0x6A);
                                c.V1 = 0x3;
                                memory.WriteU16(c.V0 + 0x3C, (ushort)c.V1);
                                memory.WriteU16(c.V0 + 0x16, (ushort)c.A1);
                                c.RA = 0x801C8204;
                                Dispatcher.Call(c, m, 0x801C4578);
                            }
                        }
                    }
                }
            }

            c.RA = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Builds the entity at A2 from id A0 and source entity A1. The target goes through
        /// TE1_DestroyEntity before any field is written, so every store below lands after whatever
        /// that call does to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_MakeEntityFromId(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x20;
            memory.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A1;
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A2;
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x1C, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C823C;
            TE1_DestroyEntity(c, m);
            // The id goes into +0x26 and indexes a table of 32-bit words at 0x801807D4; for id 3
            // the word at 0x801807E0 is copied into +0x28. The mask limits the index to the low 16
            // bits, matching the halfword stored.
            memory.WriteU16(c.S1 + 0x26, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFF;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU32(c.At + 0x7D4);
            memory.WriteU32(c.S1 + 0x28, c.V0);
            // Only the halfwords at +0x2 and +0x6 are copied, not the full words at +0x0 and +0x4;
            // +0x5A, +0x24 and +0x54 are copied as halfwords too, and +0x34 gets the constant word
            // 0xCD002000.
            c.V0 = memory.ReadU16(c.S2 + 0x2);
            memory.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x6);
            memory.WriteU16(c.S1 + 0x6, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x5A);
            memory.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x24);
            c.V1 = 0xCD000000;
            memory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x54);
            c.V1 = c.V1 | 0x2000;
            memory.WriteU32(c.S1 + 0x34, c.V1);
            memory.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            // If bit 15 of the source +0x16 is set, the target takes the source +0x6A instead;
            // func_801C8058 above likewise keeps a copy of +0x16 in +0x6A while it writes 0x819F
            // there. Example: source +0x16 = 0x819F with +0x6A = 0x0123 gives target +0x16 =
            // 0x0123.
            c.V1 = memory.ReadU16(c.S2 + 0x16);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16(c.S2 + 0x6A);
                memory.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.S1 + 0x16, (ushort)c.V1);
            }

            c.RA = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        /// <summary>
        /// Two random draws, made once and shared by all spawned entities, give the byte for +0x84
        /// (0 to 3) and the halfword for +0x80; six allocation attempts follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_MakeExplosions(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x30;
            memory.WriteU32(c.SP + 0x28, c.RA);
            memory.WriteU32(c.SP + 0x24, c.S5);
            memory.WriteU32(c.SP + 0x20, c.S4);
            memory.WriteU32(c.SP + 0x1C, c.S3);
            memory.WriteU32(c.SP + 0x18, c.S2);
            memory.WriteU32(c.SP + 0x14, c.S1);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x801C8300;
            Random_te1(c, m);
            c.S4 = c.V0 & 0x3;
            c.RA = 0x801C8308;
            Random_te1(c, m);
            // (r & 0xF) << 8 minus 0x800 spans −0x800 to 0x700 in steps of 0x100. Example: r & 0xF
            // = 0xA gives 0x200; 2 gives −0x600, stored later as the halfword 0xFA00.
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 0x800;
            c.S1 = 0;
            // S2 = 0x8007D308; each TE1_AllocEntity call gets it in A0 and S2 + 0x1780 =
            // 0x8007EA88 in A1. A0 is reset to S2 before every attempt because the body sets it to
            // 2.
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 0x2CF8;
            c.S5 = 0x6;
            c.A0 = c.S2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 0x1780;
                c.RA = 0x801C8330;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero result skips this attempt, but S1 still advances, so fewer than six
                // entities may be made.
                if (c.S0 == 0)
                {
                    c.A0 = 0x2;
                }
                else
                {
                    // The new entity is set up by TE1_CreateEntityFromEntity with A0 = 2, A1 = the
                    // pointer stored at 0x8006C26C and A2 = the new entity. Byte +0x85 gets 6 −
                    // S1, so the attempts carry 6, 5, 4, 3, 2, 1 in order whether or not earlier
                    // ones succeeded.
                    c.A0 = 0x2;
                    c.A1 = 0x80070000;
                    c.A1 = memory.ReadU32(c.A1 - 0x3D94);
                    c.A2 = c.S0;
                    c.RA = 0x801C834C;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = c.S5 - c.S1;
                    memory.WriteU8(c.S0 + 0x85, (byte)c.V0);
                    memory.WriteU16(c.S0 + 0x80, (ushort)c.S3);
                    memory.WriteU8(c.S0 + 0x84, (byte)c.S4);
                }

                c.S1 = c.S1 + 0x1;
                c.V0 = ((int)c.S1 < 0x6) ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }

                c.A0 = c.S2;
            }

            // A0 is left holding S2 on return; only RA and S0–S5 are restored.
            c.A0 = c.S2;
            c.RA = memory.ReadU32(c.SP + 0x28);
            c.S5 = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x30;
        }

        /// <summary>
        /// Entity routine on A0, kept in S1. Setup fixes several fields and turns +0x80, +0x84 and
        /// +0x85 into an angle at +0x80 and the words at +0x8 and +0xC; every call, setup included,
        /// may then scale those words before animating, and the entity is destroyed when
        /// TE1_AnimateEntity returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP -= 0x20;
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x968;
                c.RA = 0x801C83C8;
                TE1_InitializeEntity(c, m);
                // Byte +0x18 is read after TE1_InitializeEntity, so the OR with 0x30 keeps the
                // bits already there; +0x19 gets bits 2 and 3 the same way.
                c.V1 = memory.ReadU8(c.S1 + 0x18);
                c.V0 = 0x2;
                memory.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x81B6;
                memory.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x70;
                memory.WriteU8(c.S1 + 0x6C, (byte)c.V0);
                c.V0 = 0xC0;
                memory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x19);
                c.V1 = c.V1 | 0x30;
                memory.WriteU8(c.S1 + 0x18, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S1 + 0x84);
                c.V0 = c.V0 | 0xC;
                memory.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 0x1;
                // +0x84 = 1: a +0x85 of 4 or more is lowered by 3 (adding 0xFD to a byte) and the
                // angle +0x80 by 0x800; e.g. 6 becomes 3, while values below 4 stay. Every arm
                // loads 0x2AAA0000 into A0, completed to 0x2AAAAAAB below.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x2;
                    c.V0 = memory.ReadU8(c.S1 + 0x85);
                    c.V0 = (c.V0 < 0x4) ? 1u : 0;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x2AAA0000;
                    }
                    else
                    {
                        c.A0 = 0x2AAA0000;
                        c.V0 = memory.ReadU8(c.S1 + 0x85);
                        c.V1 = memory.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 + 0xFD;
                        c.V1 = c.V1 - 0x800;
                        memory.WriteU8(c.S1 + 0x85, (byte)c.V0);
                        memory.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    // +0x84 = 2: the angle rises by +0x85 × 192 (times 3, then shifted left 6);
                    // e.g. +0x85 = 4 adds 0x300. Any other +0x84 leaves +0x80 and +0x85 alone.
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x2AAA0000;
                        c.V0 = memory.ReadU8(c.S1 + 0x85);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = memory.ReadU16(c.S1 + 0x80);
                        c.V1 = c.V1 << 6;
                        c.V0 = c.V0 + c.V1;
                        memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    }
                    else
                    {
                        c.A0 = 0x2AAA0000;
                    }
                }

                // S0 = +0x85 × 320 / 24, truncated: the high word of the product with 0x2AAAAAAB,
                // shifted right 2, minus the sign word of V1, which is zero because +0x85 is a
                // byte. Example: +0x85 = 6 gives 1920 / 24 = 80; +0x85 = 1 gives 13. The +0x85
                // used is the value after any +0x84 = 1 reduction.
                c.V0 = memory.ReadU8(c.S1 + 0x85);
                c.A0 = c.A0 | 0xAAAB;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long tmp01 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)tmp01; c.HI = (uint)(tmp01 >> 32);
                // The angle is wrapped to 0..0xFFF, stored back and copied into +0x1E; its
                // sign-extended halfword goes to rsin and rcos in A0.
                c.V0 = memory.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 & 0xFFF;
                memory.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
                c.V1 = (uint)((int)c.V1 >> 31);
                memory.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 0x801C84B4;
                SoTN_main.rsin(c, m);
                // +0x8 = S0 × rsin(angle) and +0xC = −(S0 × rcos(angle)), each taken from the low
                // 32 bits of the product.
                long tmp02 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)tmp02; c.HI = (uint)(tmp02 >> 32);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x80);
                c.V0 = c.LO;
                memory.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C84C8;
                SoTN_main.rcos(c, m);
                long tmp03 = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)tmp03; c.HI = (uint)(tmp03 >> 32);
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                memory.WriteU32(c.S1 + 0xC, c.V0);
            }

            // Once the halfword +0x50 is 13 or more, each call sets +0x8 and +0xC to their quarter
            // times 3, the +3 bias on negatives making the quarter round toward zero. Example:
            // 0x100 becomes 0xC0; −7 becomes −3.
            c.V0 = memory.ReadU16(c.S1 + 0x50);
            c.V0 = ((c.V0 < 0xD) ? 1u : 0);
            if (c.V0 == 0)
            {
                c.V1 = memory.ReadU32(c.S1 + 0x8);
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 0x3;
                }

                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = memory.ReadU32(c.S1 + 0xC);
                c.V0 = c.V0 + c.V1;
                if ((int)c.A0 >= 0)
                {
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                    c.A0 = c.A0 + 0x3;
                }

                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S1 + 0xC, c.V0);
            }

            c.RA = 0x801C8534;
            func_801C3A98(c, m);
            // TE1_AnimateEntity gets the address 0x8018173C in A0 and the entity in A1; a zero V0
            // sends the entity to TE1_DestroyEntity.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x173C;
            c.A1 = c.S1;
            c.RA = 0x801C8544;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801C8554;
                TE1_DestroyEntity(c, m);
            }

            // Restores RA, S1 and S0 and pops the 0x20-byte frame.
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }
    }
}
