/*
 * Implements weapon-entity routines over an emulated register file and memory, where entities are
 * blocks of memory reached by pointer. Most methods take arguments in A0–A2, return results in V0,
 * and save S0, S1 and RA in a stack frame carved from SP. Calls to routines outside this class go
 * through Dispatcher.Call, with RA first set to the address execution resumes at. A global word at
 * 0x80180000-23224, called G below, is read by LoadWeaponPalette, both SetSpriteBank methods,
 * SetWeaponProperties and EntityWeaponAttack to pick offsets or to pass on. DestroyEntity_w0_035
 * clears an entity, and EntityWeaponAttack_w0_035 either keeps an entity or destroys it through
 * that method.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled
{
    /// <summary>
    /// Holds only static methods; all state lives in the CpuContext registers and in memory reached
    /// through m.
    /// </summary>
    public static class SoTN_w0_035
    {
        /// <summary>
        /// Clears the entity whose address arrives in A0 by zeroing 47 words (188 bytes) from that
        /// address, after an optional callback. S0 and RA are saved at SP+16 and SP+20 of a 24-byte
        /// frame and restored on exit, so callers such as DestroyEntityWeapon_w0_035 can rely on S0
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.SP -= 24;
                mem.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 20, c.RA);
                // Bit 0x800000 of the word at offset 52 decides whether the routine whose address
                // is stored at the global slot is called with the word at offset 100. This must
                // happen before the loop below, which zeroes both fields.
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                c.V0 &= c.V1;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 -14412);
                    c.A0 = mem.ReadU32(c.S0 + 100);
                    c.RA = 0x80170584;
                    Dispatcher.Call(c, m, c.V0);
                }

                c.A0 = c.S0;
                c.A1 = 0x2F;
                c.V1 = 0x0;
                // Runs 47 times: V1 counts 1 to 47 and the loop exits when V1 reaches A1 (0x2F),
                // so stores land at offsets 0, 4, ..., 184. A0 advances only between stores, and
                // Interrupts.Poll runs on every pass.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU32(c.A0, 0x0);
                    c.V1 += 0x1;
                    c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A0 += 0x4;
                }

                // Leaves A0 at entity+188, one word past the last cleared word; nothing later in
                // this routine reads it.
                c.A0 = c.A0 + 4;
                c.RA = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP += 24;
                return;
            }
        }

        /// <summary>
        /// Copies a 768-byte block (384 halfwords) from a source pointer chosen by A0 into a buffer
        /// slot chosen by G, then calls SoTN_main.LoadImage. Table entries are 4 bytes apart, so A0
        /// is shifted left by 2. A zero entry skips both the copy and LoadImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.SP -= 32;
                c.V1 = 0x80180000;
                c.V1 = mem.ReadU32(c.V1 -23224);
                c.A0 = c.A0 << 2;
                mem.WriteU32(c.SP + 24, c.RA);
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                c.A1 = mem.ReadU32(c.At -23232);
                // The slot offset is (G*3)<<8 = G*768, exactly one block: with G=0 the copy starts
                // at the buffer base, and with G=1 it starts 768 bytes in.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 8;
                c.V1 = 0x80070000;
                c.V1 = c.V1 - 4660;
                if (c.A1 == 0u)
                {
                    c.V1 = c.V0 + c.V1;
                }
                else
                {
                    c.V1 = c.V0 + c.V1;
                    c.A0 = 0x0;
                    // Each pass copies one halfword and increments A0. The loop stops after the
                    // 384th copy, and V1 advances only between copies.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.A1 + 0);
                        c.A1 += 0x2;
                        c.A0 += 0x1;
                        mem.WriteU16(c.V1 + 0, (ushort)(c.V0));
                        c.V0 = ((int)c.A0 < 384) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }

                        c.V1 += 0x2;
                    }

                    c.V1 += 2;
                    // Builds four halfwords at SP+16..SP+22 holding 0, 0xF1, 0x100 and 3 in that
                    // order, and passes their address in A0. A1 is the start of the buffer
                    // whatever G is.
                    c.V0 = 0x100;
                    mem.WriteU16(c.SP + 20, (ushort)(c.V0));
                    c.V0 = 0x3;
                    mem.WriteU16(c.SP + 22, (ushort)(c.V0));
                    c.V0 = 0xF1;
                    c.A0 = c.SP + 16;
                    c.A1 = 0x80070000;
                    c.A1 = c.A1 - 4660;
                    mem.WriteU16(c.SP + 16, (ushort)(0));
                    mem.WriteU16(c.SP + 18, (ushort)(c.V0));
                    c.RA = 0x80170640;
                    SoTN_main.LoadImage(c, m);
                }

                // Only RA was saved in this 32-byte frame, so only RA is restored.
                c.RA = mem.ReadU32(c.SP + 24);
                c.SP += 32;
                return;
            }
        }

        /// <summary>
        /// Stores A0 into a structure reached through the pointer held at global 0x80040000-14456:
        /// at offset 64 when G is zero, otherwise at 72. It needs no stack frame because it calls
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 -14456);
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32(c.V0 -23224);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 + 64;
                }
                else
                {
                    c.V1 += 0x40;
                    c.V1 = c.V1 + 8;
                }

                mem.WriteU32(c.V1 + 0, c.A0);
            }
        }

        /// <summary>
        /// Same rule as SetSpriteBank1_w0_035, but with offsets 68 and 76.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 -14456);
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32(c.V0 -23224);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 + 68;
                }
                else
                {
                    c.V1 += 0x44;
                    c.V1 = c.V1 + 8;
                }

                mem.WriteU32(c.V1 + 0, c.A0);
            }
        }

        /// <summary>
        /// Writes the low byte of A0 to offset 172 of the entity addressed by the global pointer at
        /// 0x80070000-15432, then zeroes the halfwords at offsets 82 and 80. The pointer is loaded
        /// again before the halfword stores.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 -15432);
                mem.WriteU8(c.V0 + 172, (byte)(c.A0));
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 -15432);
                mem.WriteU16(c.V0 + 82, (ushort)(0));
                mem.WriteU16(c.V0 + 80, (ushort)(0));
            }
        }

        /// <summary>
        /// Moves the signed word at offset 8 of that global entity toward zero by A0 without
        /// crossing zero. With A0=3: 5 becomes 2; 2 would become -1 and is stored as 0; -2 would
        /// become 1 and is stored as 0; -5 becomes -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 -15432);
                c.V0 = mem.ReadU32(c.V1 + 8);
                // Zero counts as the non-negative side, so 0 with a positive A0 goes negative and
                // is then clamped back to 0.
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.V0 - c.A0;
                    if ((int)c.V0 >= 0)
                    {
                        mem.WriteU32(c.V1 + 8, c.V0); return;
                    }

                    // This intermediate store is overwritten at once by the clamp to 0.
                    mem.WriteU32(c.V1 + 8, c.V0);
                    mem.WriteU32(c.V1 + 8, (0));
                    return;
                }

                // For a negative value the step is added; a result of exactly 0 falls through to
                // the plain store at the end.
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 > 0)
                {
                    mem.WriteU32(c.V1 + 8, c.V0);
                    mem.WriteU32(c.V1 + 8, (0));
                    return;
                }

                mem.WriteU32(c.V1 + 8, c.V0);
            }
        }

        /// <summary>
        /// Same rule as DecelerateX_w0_035, applied to the word at offset 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 -15432);
                c.V0 = mem.ReadU32(c.V1 + 12);
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.V0 - c.A0;
                    if ((int)c.V0 >= 0)
                    {
                        mem.WriteU32(c.V1 + 12, c.V0); return;
                    }

                    mem.WriteU32(c.V1 + 12, c.V0);
                    mem.WriteU32(c.V1 + 12, (0));
                    return;
                }

                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 > 0)
                {
                    mem.WriteU32(c.V1 + 12, c.V0);
                    mem.WriteU32(c.V1 + 12, (0));
                    return;
                }

                mem.WriteU32(c.V1 + 12, c.V0);
            }
        }

        /// <summary>
        /// Stores A0 as the word at offset 8 of the global entity, negated when the halfword at
        /// offset 20 equals 1. For example, A0=0x18000 stores 0xFFFE8000 (-0x18000) when that
        /// halfword is 1, and 0x18000 for any other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32(c.A1 -15432);
                c.V1 = mem.ReadU16(c.A1 + 20);
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0 - c.A0;
                }

                mem.WriteU32(c.A1 + 8, c.A0);
            }
        }

        /// <summary>
        /// Branches on A0. With 0 it destroys the fixed entity at 0x80070000+16280 unconditionally.
        /// With 1 it destroys that entity only when the halfword at 0x80070000+12136 is nonzero,
        /// and then clears that halfword. Any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.SP -= 24;
                mem.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 20, c.RA);
                if (c.S0 == 0u)
                {
                    c.A0 = 0x80070000;
                    c.A0 = c.A0 + 16280;
                    c.RA = 0x801707A4;
                    DestroyEntity_w0_035(c, m);
                }

                // S0 still holds the original A0 here because DestroyEntity_w0_035 restores S0, so
                // the A0=0 case never also takes the A0=1 branch.
                c.V0 = 0x1;
                if (c.S0 == c.V0)
                {
                    c.S0 = 0x80070000;
                    c.S0 = c.S0 + 12136;
                    c.V0 = mem.ReadU16(c.S0 + 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x80070000;
                        c.A0 = c.A0 + 16280;
                        c.RA = 0x801707D8;
                        DestroyEntity_w0_035(c, m);
                        // The flag is cleared after the destroy, so another call with A0=1 skips
                        // the destroy until the halfword becomes nonzero again.
                        mem.WriteU16(c.S0 + 0, (ushort)(0));
                    }
                }

                c.RA = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP += 24;
                return;
            }
        }

        /// <summary>
        /// Only tears down a frame: it restores S0 from SP+16 and RA from SP+20 and releases 24
        /// bytes. It allocates nothing, so it only makes sense when SP already points at a 24-byte
        /// frame laid out as in DestroyEntity_w0_035.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017A7DC_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.RA = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP += 24;
                return;
            }
        }

        /// <summary>
        /// Takes an entity in A0 and a mode in A1. It has the routine whose address is held at
        /// global 0x80040000-14384 fill a buffer at SP+16, then copies parts of that buffer into
        /// the entity according to the mode. S0 and S1 keep the entity and mode across the calls
        /// and are saved with RA in an 88-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.SP -= 88;
                mem.WriteU32(c.SP + 72, c.S0);
                c.S0 = c.A0;
                c.A0 = 0x80180000;
                c.A0 = mem.ReadU32(c.A0 -23224);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 -14384);
                mem.WriteU32(c.SP + 76, c.S1);
                c.S1 = c.A1;
                mem.WriteU32(c.SP + 80, c.RA);
                // The third argument is the halfword at entity offset 174, sign-extended; the
                // first is G, loaded into A0 above.
                c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
                c.A1 = c.SP + 16;
                c.RA = 0x80170824;
                Dispatcher.Call(c, m, c.V0);
                // The mode is compared as signed. A negative mode copies nothing; 0 and 1 copy
                // seven fields and call a second routine; 2 copies one field; 3 and above copy
                // nothing.
                if ((int)c.S1 < 0)
                {
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        // The offsets are SP-relative: SP+24 is buffer byte 8, SP+28 is byte 12,
                        // SP+56 is byte 40, SP+42 is byte 26, SP+54 is byte 38, SP+58 is byte 42
                        // and SP+64 is byte 48.
                        c.V0 = 0x2;
                        c.V0 = mem.ReadU16(c.SP + 24);
                        mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 28);
                        mem.WriteU16(c.S0 + 66, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 56);
                        mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
                        c.V0 = mem.ReadU8(c.SP + 42);
                        mem.WriteU8(c.S0 + 73, (byte)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 54);
                        mem.WriteU16(c.S0 + 88, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 58);
                        mem.WriteU16(c.S0 + 106, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.SP + 64);
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        // After the copies, the routine whose address is held at global
                        // 0x80040000-14332 receives the entity in A0.
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 -14332);
                        c.A0 = c.S0;
                        c.RA = 0x801708AC;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    else
                    {
                        c.V0 = 0x2;
                        if (c.S1 == c.V0)
                        {
                            c.V0 = mem.ReadU16(c.SP + 24);
                            mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                        }
                    }
                }

                // Runs for every mode, including those that copied nothing: if offset 60 equals 4,
                // offset 64 is forced to 0xFF, overriding any value copied from the buffer.
                c.V1 = mem.ReadU16(c.S0 + 60);
                c.V0 = 0x4;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0xFF;
                }
                else
                {
                    c.V0 = 0xFF;
                    mem.WriteU16(c.S0 + 64, (ushort)(c.V0));
                }

                c.RA = mem.ReadU32(c.SP + 80);
                c.S1 = mem.ReadU32(c.SP + 76);
                c.S0 = mem.ReadU32(c.SP + 72);
                c.SP += 88;
                return;
            }
        }

        /// <summary>
        /// Updates one weapon entity, passed in A0, per call. It copies shared globals into the
        /// entity and picks a 16-byte descriptor. It then either destroys the entity or keeps it
        /// alive, depending on a global byte counter, a global halfword gate and a routine's
        /// result. S0 holds the entity and S1 the descriptor address across all calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                var mem = (PSMemory)m;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 13272);
                c.SP -= 32;
                mem.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 24, c.RA);
                mem.WriteU32(c.SP + 20, c.S1);
                // The words at 0x80070000+13272 and +13276 go to offsets 0 and 4 before any check,
                // so a destroyed entity gets them and then loses them to the clear.
                mem.WriteU32(c.S0 + 0, c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 13276);
                mem.WriteU32(c.S0 + 4, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 13292);
                // The descriptor offset (h>>4)&0x7F0 equals ((h>>8)&0x7F)*16, so bits 8–14 of the
                // halfword at offset 48 pick a record. For example, h=0x0312 gives 0x30, the
                // fourth record.
                c.V0 = c.V0 >> 4;
                c.V0 = c.V0 & 0x7F0;
                mem.WriteU16(c.S0 + 20, (ushort)(c.V1));
                c.V1 = 0x80180000;
                c.V1 = c.V1 - 23248;
                c.S1 = c.V0 + c.V1;
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU8(c.A0 + 13444);
                // The entity continues only when start <= counter < start+7, where start is
                // descriptor byte 12. With start=10, counters 10 to 16 continue, while 9 or 17
                // lead to destruction.
                c.V1 = mem.ReadU8(c.S1 + 12);
                c.V0 = (c.A0 < c.V1) ? 1u : 0u;
                bool keepEntity = false;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 + 7;
                }
                else
                {
                    c.V0 = c.V1 + 7;
                    c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 12134);
                        // A zero halfword at 0x80070000+12134 also leads to destruction.
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 44);
                            // Offset 44 works as a step counter: setup runs only while it is 0 and
                            // increments it at the end, so setup happens once until the entity is
                            // cleared.
                            if (c.V0 == 0u)
                            {
                                c.A0 = 0x80180000;
                                c.A0 = c.A0 - 24512;
                                c.RA = 0x8017099C;
                                Dispatcher.Call(c, m, 0x80170650);
                                c.V1 = 0x80180000;
                                c.V1 = mem.ReadU32(c.V1 -23224);
                                // Only the low 16 bits, 0x8010, are stored.
                                c.V0 = 0xFFFF8010;
                                mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                                c.V0 = 0x110;
                                mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                                c.V0 = 0x64;
                                // When G is nonzero, offsets 84 and 90 each gain 2 and offset 22
                                // gains 24. With descriptor halfword 8 equal to 0x20, offset 22
                                // ends at 0x130 when G is 0 and at 0x148 otherwise.
                                if (c.V1 == 0u)
                                {
                                    mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                                    c.V0 = mem.ReadU16(c.S0 + 84);
                                    c.V1 = mem.ReadU16(c.S0 + 90);
                                    c.V0 = c.V0 + 2;
                                    mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                                    c.V0 = mem.ReadU16(c.S0 + 22);
                                    c.V1 = c.V1 + 2;
                                    mem.WriteU16(c.S0 + 90, (ushort)(c.V1));
                                    c.V0 = c.V0 + 24;
                                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                                }

                                c.A0 = c.S0;
                                c.A1 = 0x0;
                                c.V1 = mem.ReadU16(c.S0 + 22);
                                c.A2 = mem.ReadU16(c.S1 + 8);
                                c.V0 = 0x60000;
                                // Offset 52 becomes 0x60000, which lacks bit 0x800000, so
                                // DestroyEntity_w0_035 skips its callback while this value stands.
                                mem.WriteU32(c.S0 + 52, c.V0);
                                c.V1 = c.V1 + c.A2;
                                mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU16(c.V0 + 13308);
                                c.V1 = 0x10;
                                mem.WriteU8(c.S0 + 24, (byte)(c.V1));
                                // Offset 36 is the global halfword at 0x80070000+13308 minus 2,
                                // truncated to 16 bits.
                                c.V0 = c.V0 - 2;
                                mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
                                c.RA = 0x80170A20;
                                // The arguments are the entity in A0 and 0 in A1, set at the top
                                // of this block after the earlier call.
                                Dispatcher.Call(c, m, 0x801707F0);
                                c.V0 = mem.ReadU16(c.S0 + 44);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            }

                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU8(c.V0 + 13444);
                            c.V1 = mem.ReadU8(c.S1 + 12);
                            // Stores the position within the window at offset 172; it is 0 to 6
                            // for any counter that passed the check.
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU8(c.S0 + 172, (byte)(c.V0));
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354);
                            c.V0 = 0x1;
                            // The optional call needs the signed global halfword at +13354 to
                            // equal 1 and the halfword at +13352 to equal descriptor byte 13; it
                            // passes descriptor halfword 10 in A0.
                            if (c.V1 == c.V0)
                            {
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU16(c.V1 + 13352);
                                c.V0 = mem.ReadU8(c.S1 + 13);
                                if (c.V1 == c.V0)
                                {
                                    c.A0 = mem.ReadU16(c.S1 + 10);
                                    c.V0 = 0x80040000;
                                    c.V0 = mem.ReadU32(c.V0 -14372);
                                    c.RA = 0x80170A8C;
                                    Dispatcher.Call(c, m, c.V0);
                                }
                            }

                            // Final gate: the routine whose address is held at global
                            // 0x80040000-14316 gets descriptor words 4 and 0. A non-negative
                            // signed V0 keeps the entity; a negative one destroys it.
                            c.A0 = mem.ReadU32(c.S1 + 4);
                            c.A1 = mem.ReadU32(c.S1 + 0);
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 -14316);
                            c.RA = 0x80170AA8;
                            Dispatcher.Call(c, m, c.V0);
                            if ((int)c.V0 >= 0) keepEntity = true;
                        }
                    }
                }

                if (!keepEntity)
                {
                    c.A0 = c.S0;
                    c.RA = 0x80170AB8;
                    DestroyEntity_w0_035(c, m);
                }
                else
                {
                    // A kept entity gets one byte and two halfwords refreshed from the globals at
                    // +13297, +13300 and +13306.
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU8(c.V0 + 13297);
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 13300);
                    mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 13306);
                    mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                }

                c.RA = mem.ReadU32(c.SP + 24);
                c.S1 = mem.ReadU32(c.SP + 20);
                c.S0 = mem.ReadU32(c.SP + 16);
                c.SP += 32;
                return;
            }
        }

        /// <summary>
        /// Returns at once, leaving registers and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        /// <summary>
        /// Also empty, like every later entry except GetWeaponId_w0_035.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        /// <summary>
        /// Only sets V0 to 0x23 (35); it builds no frame and touches no memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                c.V0 = 0x23;
                return;
            }
        }

        /// <summary>
        /// Empty despite its name; it returns without touching registers or memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_035(CpuContext c, IMemory m)
        {
            unchecked
            {
                return;
            }
        }
    }
}
