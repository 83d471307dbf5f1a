/*
 * Per-frame routines for entities plus one geometry helper, all working on guest registers in
 * CpuContext and guest memory through PSMemory. Each builds a stack frame by lowering SP, saves
 * the callee-saved registers and RA it uses, and restores them before returning. Three routines
 * take an entity pointer in A0 and run a small state machine keyed on the halfword at +44. Setup
 * uses RNO4_InitializeEntity with a table address, later states call RNO4_AnimateEntity with a
 * per-state table, and two routines call DestroyEntity_rno4 once RNO4_AnimateEntity returns 0.
 * RNO4_UnkPrimHelper builds a rotate, translate and optional scale matrix from a parameter block,
 * loads it into the GTE and projects four rectangle corners into screen coordinates.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        /// <summary>
        /// Takes an entity in A0. In state 0 it initializes the entity, positions it from global
        /// halfwords and calls a function pointer with 1736. On every call it then lowers the word
        /// at +4, animates, and destroys the entity when RNO4_AnimateEntity returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_EntityImpSmoke(CpuContext c, IMemory m)
        {
            PSMemory Mem = (PSMemory)m;
            // The 24-byte frame saves S0 at SP+16 and RA at SP+20. S0 keeps the entity pointer
            // across the calls below, and each call overwrites RA.
            c.SP = c.SP - 24;
            Mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            Mem.WriteU32(c.SP + 20, c.RA);
            // The halfword at +44 is the state; only 0 runs the setup block.
            c.V0 = Mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x8018_0000;
                c.A0 = c.A0 + 3128;
                // RA is loaded with the guest return address before every call, matching the
                // prologues here that save RA to the frame.
                c.RA = 0x801d_c1a0; //0x801d_c1a0
                RNO4_InitializeEntity(c, m);
                c.V0 = 0x8009_0000;
                // +36 gets the global halfword plus 4, for example 10 becomes 14.
                c.V0 = Mem.ReadU16(c.V0 + 29704);
                c.V0 = c.V0 + 4;
                Mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 0x8007_0000;
                c.V0 = Mem.ReadU16(c.V0 + 13274);
                // +2 copies one global halfword, and +6 gets another minus 24 (for example 120
                // becomes 96).
                Mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = 0x8007_0000;
                c.V0 = Mem.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - 24;
                Mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = 0x8007_0000;
                c.V0 = Mem.ReadU16(c.V0 + 13292);
                // The global halfword at +13292 picks the side: nonzero subtracts 6 from +2 and
                // zero adds 6. For example 100 becomes 94 or 106, and the result is stored as 16
                // bits, so it wraps.
                if (c.V0 != 0)
                {
                    c.V0 = Mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 6;
                }
                else
                {
                    c.V0 = Mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 6;
                }
                Mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = 0x8004_0000;
                // The call target is the word read from 0x80040000-14372, called through
                // Dispatcher.Call with A0 = 1736.
                c.V0 = Mem.ReadU32(c.V0 - 14372);
                c.A0 = 1736;
                c.RA = 0x801d_c21c; //0x801d_c21c
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 0x8018_0000;
            c.A0 = c.A0 + 11152;
            // Adding 0xffff8000 subtracts 0x8000 from the 32-bit word at +4 modulo 2^32. The
            // halfword at +6 is the upper half of that word, so it drops by one every two calls.
            c.V1 = 0xffff_8000;
            c.V0 = Mem.ReadU32(c.S0 + 4);
            c.A1 = c.S0;
            c.V0 = c.V0 + c.V1;
            Mem.WriteU32(c.S0 + 4, c.V0);
            c.RA = 0x801d_c23c; //0x801d_c23c
            RNO4_AnimateEntity(c, m);
            // V0 is the result of RNO4_AnimateEntity; zero destroys the entity, with A0 set back
            // to it from S0.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801d_c24c; //0x801d_c24c
                DestroyEntity_rno4(c, m);
            }
            // Epilogue: RA and S0 are restored from the frame before SP is released.
            c.RA = Mem.ReadU32(c.SP + 20);
            c.S0 = Mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Takes an entity in A0, kept in S1. While bit 256 of the word at +52 is set, it plays
        /// sound 1621 and calls func_801CE23C once. It then dispatches on the state at +44: 0
        /// initializes, 2 and 4 animate, 3 and 5 animate and then spawn a burst and destroy the
        /// entity, and 255 prints and edits the halfword at +86.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DC260(CpuContext c, IMemory m)
        {
            PSMemory Mem = (PSMemory)m;
            // The 32-byte frame saves S0–S2 and RA. S1 holds the entity, S0 the spawn counter and
            // S2 the allocator base, all of which must survive the calls.
            c.SP = c.SP - 32;
            Mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            Mem.WriteU32(c.SP + 28, c.RA);
            Mem.WriteU32(c.SP + 24, c.S2);
            Mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = Mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            // Byte +132 is a latch set to 1 after the sound, so later calls with bit 256 still set
            // skip this block.
            if (c.V0 != 0)
            {
                c.V0 = Mem.ReadU8(c.S1 + 132);
                if (c.V0 == 0)
                {
                    c.A0 = 1621;
                    c.RA = 0x801d_c2a4; //0x801d_c2a4
                    RNO4_PlaySfxPositional(c, m);
                    c.V0 = Mem.ReadU16(c.S1 + 48);
                    // func_801CE23C receives 3 when +48 is zero and 5 otherwise, because the
                    // second assignment wins.
                    if (c.V0 == 0)
                    {
                        c.A0 = 3;
                    }
                    else
                    {
                        c.A0 = 3;
                        c.A0 = 5;
                    }
                    c.RA = 0x801d_c2c0; //0x801d_c2c0
                    func_801CE23C(c, m);
                    c.V0 = 1;
                    Mem.WriteU8(c.S1 + 132, (byte)c.V0);
                }
            }
            c.V1 = Mem.ReadU16(c.S1 + 44);
            c.V0 = 3;
            // States are tested in the order 3, below 4 (0 or 2), 5, below 5 (4), then 255.
            // ReadU16 zero-extends, so the signed compares see only non-negative values. Other
            // values, such as 1, reach the epilogue having done nothing.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                c.A0 = 0x8018_0000;
                c.A0 = c.A0 + 11200;
                c.A1 = c.S1;
                c.RA = 0x801d_c380; //0x801d_c380
                RNO4_AnimateEntity(c, m);
                // A nonzero return from RNO4_AnimateEntity leaves the entity alone; only a zero
                // return spawns children and destroys it.
                if (c.V0 != 0)
                {
                    c.S0 = 0;
                }
                else
                {
                    c.S0 = 0;
                    // S2 = 0x80080000-22184 is passed as A0 with A1 = S2+6016 to RNO4_AllocEntity.
                    // A0 is reset to S2 at the end of each pass because the calls overwrite it.
                    c.S2 = 0x8008_0000;
                    c.S2 = c.S2 - 22184;
                    c.A0 = c.S2;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S2 + 6016;
                        c.RA = 0x801d_c39c; //0x801d_c39c
                        // Each pass makes one allocation attempt, and S0 counts passes whether or
                        // not a slot came back, so there are exactly 16 attempts. For example, 12
                        // successes and 4 zero returns end the loop at S0 = 16 with 12 children.
                        RNO4_AllocEntity(c, m);
                        if (c.V0 != 0)
                        {
                            c.S0 = c.S0 + 1;
                            c.A0 = 93;
                            c.A1 = c.S1;
                            c.A2 = c.V0;
                            c.RA = 0x801d_c3b4; //0x801d_c3b4
                            // A0 = 93 is the child type, A1 the parent entity and A2 the new slot
                            // returned in V0.
                            RNO4_CreateEntityFromEntity(c, m);
                        }
                        else
                        {
                            c.S0 = c.S0 + 1;
                        }
                        c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A0 = c.S2;
                    }
                    c.A0 = c.S2;
                    // The second assignment makes A0 the entity itself, so it is destroyed only
                    // after all children were created from it.
                    c.A0 = c.S1;
                    c.RA = 0x801d_c438; //0x801d_c438
                    DestroyEntity_rno4(c, m);
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 2;
                        c.A0 = 0x8018_0000;
                        c.A0 = c.A0 + 3140;
                        c.RA = 0x801d_c32c; //0x801d_c32c
                        RNO4_InitializeEntity(c, m);
                        c.V0 = Mem.ReadU16(c.S1 + 48);
                        // When +48 is zero, +18 gets 0xfffc (-4 as signed 16-bit) and
                        // func_801CE23C gets 2. Otherwise +18 is left unchanged and the argument
                        // is 4.
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xffff_fffc;
                            Mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                            c.A0 = 2;
                            c.RA = 0x801d_c358; //0x801d_c358
                            func_801CE23C(c, m);
                        }
                        else
                        {
                            c.V0 = 0xffff_fffc;
                            c.A0 = 4;
                            c.RA = 0x801d_c344; //0x801d_c344
                            func_801CE23C(c, m);
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 0x8018_0000;
                            c.A0 = c.A0 + 11180;
                            c.A1 = c.S1;
                            c.RA = 0x801d_c3d8; //0x801d_c3d8
                            // State 2 only animates with table +11180, and the return value is
                            // ignored.
                            RNO4_AnimateEntity(c, m);
                        }
                    }
                }
                else
                {
                    c.V0 = 5;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        c.A0 = 0x8018_0000;
                        c.A0 = c.A0 + 11236;
                        c.A1 = c.S1;
                        c.RA = 0x801d_c3f0; //0x801d_c3f0
                        // State 5 mirrors state 3 with table +11236, including the 16-attempt
                        // spawn and self-destroy.
                        RNO4_AnimateEntity(c, m);
                        if (c.V0 != 0)
                        {
                            c.S0 = 0;
                        }
                        else
                        {
                            c.S0 = 0;
                            c.S2 = 0x8008_0000;
                            c.S2 = c.S2 - 22184;
                            c.A0 = c.S2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.S2 + 6016;
                                c.RA = 0x801d_c40c; //0x801d_c40c
                                RNO4_AllocEntity(c, m);
                                if (c.V0 != 0)
                                {
                                    c.S0 = c.S0 + 1;
                                    c.A0 = 93;
                                    c.A1 = c.S1;
                                    c.A2 = c.V0;
                                    c.RA = 0x801d_c424; //0x801d_c424
                                    RNO4_CreateEntityFromEntity(c, m);
                                }
                                else
                                {
                                    c.S0 = c.S0 + 1;
                                }
                                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                c.A0 = c.S2;
                            }
                            c.A0 = c.S2;
                            c.A0 = c.S1;
                            c.RA = 0x801d_c438; //0x801d_c438
                            DestroyEntity_rno4(c, m);
                        }
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 255;
                            c.A0 = 0x8018_0000;
                            c.A0 = c.A0 + 11216;
                            c.A1 = c.S1;
                            c.RA = 0x801d_c3d8; //0x801d_c3d8
                            // State 4 only animates with table +11216, and the return value is
                            // ignored.
                            RNO4_AnimateEntity(c, m);
                        }
                        else
                        {
                            c.V0 = 255;
                            if (c.V1 == c.V0)
                            {
                                // State 255 passes the signed halfword at +86 in A1 to FntPrint,
                                // with the string at 0x801c0000+18548 as the format.
                                c.A1 = (uint)(short)Mem.ReadU16(c.S1 + 86);
                                c.A0 = 0x801c_0000;
                                c.A0 = c.A0 + 18548;
                                c.RA = 0x801d_c454; //0x801d_c454
                                SoTN_main.FntPrint(c, m);
                                bool upHeld = false;
                                c.V0 = 0x8009_0000;
                                c.V0 = Mem.ReadU16(c.V0 + 29848);
                                // Bit 128 of the global halfword at 0x80090000+29848 raises +86 by
                                // one, with +48 as a latch. While the bit stays set the latch
                                // blocks repeats, and a clear bit resets the latch to 0. For
                                // example, the bit set for 3 calls raises +86 once.
                                c.V0 = c.V0 & 128;
                                if (c.V0 != 0)
                                {
                                    c.V0 = Mem.ReadU16(c.S1 + 48);
                                    if (c.V0 != 0)
                                    {
                                        // With the latch already set, this call also skips the
                                        // bit-32 check below.
                                        upHeld = true;
                                    }
                                    else
                                    {
                                        c.V0 = Mem.ReadU16(c.S1 + 86);
                                        c.V1 = Mem.ReadU16(c.S1 + 48);
                                        c.V0 = c.V0 + 1;
                                        c.V1 = c.V1 | 1;
                                        Mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                                        Mem.WriteU16(c.S1 + 48, (ushort)c.V1);
                                    }
                                }
                                else
                                {
                                    Mem.WriteU16(c.S1 + 48, 0);
                                }
                                if (!upHeld)
                                {
                                    c.V0 = 0x8009_0000;
                                    c.V0 = Mem.ReadU16(c.V0 + 29848);
                                    c.V0 = c.V0 & 32;
                                    // Bit 32 lowers +86 by one under the same latch rule, using
                                    // +46. It is still checked on a call that just raised +86.
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = Mem.ReadU16(c.S1 + 46);
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = Mem.ReadU16(c.S1 + 86);
                                            c.V1 = Mem.ReadU16(c.S1 + 46);
                                            c.V0 = c.V0 - 1;
                                            c.V1 = c.V1 | 1;
                                            Mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                                            Mem.WriteU16(c.S1 + 46, (ushort)c.V1);
                                        }
                                    }
                                    else
                                    {
                                        Mem.WriteU16(c.S1 + 46, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Epilogue: RA and S0–S2 are restored from the frame in reverse of the prologue.
            c.RA = Mem.ReadU32(c.SP + 28);
            c.S2 = Mem.ReadU32(c.SP + 24);
            c.S1 = Mem.ReadU32(c.SP + 20);
            c.S0 = Mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Takes an entity in A0, kept in S3. If bit 256 of +52 is set, it plays sound 1681, stores
        /// an address at +40 and clears +44 and +48. Otherwise state 0 seeds random motion, state 1
        /// decays it until a random counter reaches zero and then advances the state, and state 2
        /// grows +12 and sets +8 from the cosine of an advancing angle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DC500(CpuContext c, IMemory m)
        {
            PSMemory Mem = (PSMemory)m;
            // The 40-byte frame saves S0–S3 and RA. S1 and S2 hold random-derived values across
            // the rcos and rsin calls.
            c.SP = c.SP - 40;
            Mem.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A0;
            Mem.WriteU32(c.SP + 32, c.RA);
            Mem.WriteU32(c.SP + 24, c.S2);
            Mem.WriteU32(c.SP + 20, c.S1);
            Mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = Mem.ReadU32(c.S3 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                c.V1 = Mem.ReadU16(c.S3 + 44);
                // drifting is true in state 1 and is also set at the end of state 0's setup, so
                // the setup call runs the decay step too.
                bool drifting = c.V1 == c.V0;
                if (!drifting)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.A0 = 0x8018_0000;
                            c.A0 = c.A0 + 3152;
                            c.RA = 0x801d_c5a0; //0x801d_c5a0
                            RNO4_InitializeEntity(c, m);
                            c.RA = 0x801d_c5a8; //0x801d_c5a8
                            Random_rno4(c, m);
                            c.V0 = c.V0 & 1;
                            // +20 gets the lowest random bit, 0 or 1.
                            Mem.WriteU16(c.S3 + 20, (ushort)c.V0);
                            c.RA = 0x801d_c5b4; //0x801d_c5b4
                            Random_rno4(c, m);
                            // S2 = (r & 31) + 16, which lies in 16..47.
                            c.S2 = c.V0 & 31;
                            c.S2 = c.S2 + 16;
                            c.RA = 0x801d_c5c0; //0x801d_c5c0
                            Random_rno4(c, m);
                            // S1 = r*6 + 2304, built as (2r + r) doubled; for example r = 100
                            // gives 2904. Its low 16 bits, sign-extended into S0, are the angle
                            // given to rcos and rsin.
                            c.S1 = c.V0 << 1;
                            c.S1 = c.S1 + c.V0;
                            c.S1 = c.S1 << 1;
                            c.S1 = c.S1 + 2304;
                            c.S0 = c.S1 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 0x801d_c5e0; //0x801d_c5e0
                            SoTN_main.rcos(c, m);
                            {
                                // The signed 64-bit product of S2 and the cosine fills LO and HI,
                                // and only LO goes to +8. For example, S2 = 20 and rcos = 2048
                                // give 40960.
                                long t0 = (long)(int)c.S2 * (long)(int)c.V0;
                                c.LO = (uint)t0;
                                c.HI = (uint)(t0 >> 32);
                            }
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            Mem.WriteU32(c.S3 + 8, c.V0);
                            c.RA = 0x801d_c5f4; //0x801d_c5f4
                            SoTN_main.rsin(c, m);
                            {
                                long t0 = (long)(int)c.S2 * (long)(int)c.V0;
                                c.LO = (uint)t0;
                                c.HI = (uint)(t0 >> 32);
                            }
                            c.V0 = Mem.ReadU32(c.S3 + 8);
                            c.V1 = Mem.ReadU32(c.S3);
                            // The word at +0 gains four times +8, and the word at +4 gains four
                            // times +12.
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            Mem.WriteU32(c.S3, c.V0);
                            c.V0 = c.LO;
                            Mem.WriteU32(c.S3 + 12, c.V0);
                            c.V0 = Mem.ReadU32(c.S3 + 12);
                            c.V1 = Mem.ReadU32(c.S3 + 4);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            Mem.WriteU32(c.S3 + 4, c.V0);
                            c.RA = 0x801d_c62c; //0x801d_c62c
                            Random_rno4(c, m);
                            // The counter at +128 gets 16..47, the number of decay steps before
                            // the state advances.
                            c.V0 = c.V0 & 31;
                            c.V0 = c.V0 + 16;
                            Mem.WriteU16(c.S3 + 128, (ushort)c.V0);
                            // The low half of S1 is stored at +30 as the starting angle for state
                            // 2.
                            Mem.WriteU16(c.S3 + 30, (ushort)c.S1);
                            drifting = true;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.RA = 0x801d_c6c4; //0x801d_c6c4
                            // This is a direct call to the fixed guest address 0x801c_d9b0 through
                            // the dispatcher.
                            Dispatcher.Call(c, m, 0x801c_d9b0);
                            c.V1 = Mem.ReadU32(c.S3 + 12);
                            c.V0 = 32767;
                            // +12 gains 2048 only while it is at most 32767 (signed), then stays
                            // fixed. For example, 30720 becomes 32768 and then stops.
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = c.V1 + 2048;
                            }
                            else
                            {
                                c.V0 = c.V1 + 2048;
                                Mem.WriteU32(c.S3 + 12, c.V0);
                            }
                            // The angle at +30 advances 128 per call and wraps as 16 bits; it is
                            // sign-extended for rcos.
                            c.V0 = Mem.ReadU16(c.S3 + 30);
                            c.V0 = c.V0 + 128;
                            c.A0 = c.V0 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            Mem.WriteU16(c.S3 + 30, (ushort)c.V0);
                            c.RA = 0x801d_c6f8; //0x801d_c6f8
                            SoTN_main.rcos(c, m);
                            // Shifting left 15 and then arithmetically right 12 multiplies the
                            // cosine by 8 and keeps its sign; for example -1024 becomes -8192.
                            c.V0 = c.V0 << 15;
                            c.V0 = (uint)((int)c.V0 >> 12);
                            Mem.WriteU32(c.S3 + 8, c.V0);
                        }
                    }
                }
                if (drifting)
                {
                    c.A0 = 0x8018_0000;
                    c.A0 = c.A0 + 11252;
                    c.A1 = c.S3;
                    c.RA = 0x801d_c64c; //0x801d_c64c
                    RNO4_AnimateEntity(c, m);
                    c.RA = 0x801d_c654; //0x801d_c654
                    Dispatcher.Call(c, m, 0x801c_d9b0);
                    c.V1 = Mem.ReadU32(c.S3 + 8);
                    // +8 loses a sixteenth of itself, truncated toward zero: adding 15 before the
                    // arithmetic shift rounds negatives toward zero. For example 100 becomes 94,
                    // -100 becomes -94, and values from -15 to 15 stay unchanged.
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 15;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.A0 = Mem.ReadU32(c.S3 + 12);
                    c.V0 = c.V1 - c.V0;
                    Mem.WriteU32(c.S3 + 8, c.V0);
                    // +12 decays by the same rule.
                    if ((int)c.A0 >= 0)
                    {
                        c.V0 = c.A0;
                    }
                    else
                    {
                        c.V0 = c.A0;
                        c.V0 = c.A0 + 15;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = Mem.ReadU16(c.S3 + 128);
                    c.V0 = c.A0 - c.V0;
                    Mem.WriteU32(c.S3 + 12, c.V0);
                    // Only the low 16 bits of the decremented counter are tested, via the shift.
                    // When they reach 0, +8 is cleared and the state at +44 increments. The seeded
                    // counter is at least 16, so this cannot happen on the setup call.
                    c.V1 = c.V1 - 1;
                    Mem.WriteU16(c.S3 + 128, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    if (c.V1 == 0)
                    {
                        c.V0 = Mem.ReadU16(c.S3 + 44);
                        Mem.WriteU32(c.S3 + 8, 0);
                        c.V0 = c.V0 + 1;
                        Mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // This block plays sound 1681, sets +40 to 0x801d0000-1904 and clears +44 and +48,
                // so the next call without bit 256 starts from state 0.
                c.V0 = 1;
                c.A0 = 1681;
                c.RA = 0x801d_c538; //0x801d_c538
                RNO4_PlaySfxPositional(c, m);
                c.V0 = 0x801d_0000;
                c.V0 = c.V0 - 1904;
                Mem.WriteU32(c.S3 + 40, c.V0);
                Mem.WriteU16(c.S3 + 44, 0);
                Mem.WriteU16(c.S3 + 48, 0);
            }
            c.RA = Mem.ReadU32(c.SP + 32);
            c.S3 = Mem.ReadU32(c.SP + 28);
            c.S2 = Mem.ReadU32(c.SP + 24);
            c.S1 = Mem.ReadU32(c.SP + 20);
            c.S0 = Mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// A0 points to a block whose first word points to a parameter block, and which holds four
        /// vertex groups 12 bytes apart. The routine optionally steps parameters, copies a color
        /// byte into all four groups, and builds the GTE matrix from angles, depth and optional
        /// scale. It then writes the projected corner screen positions at +8, +20, +32 and +44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_UnkPrimHelper(CpuContext c, IMemory m)
        {
            PSMemory Mem = (PSMemory)m;
            // The 144-byte frame holds scratch at SP+16, angle copies at SP+32..37 and the
            // translate/scale vector at SP+40. It also holds four 8-byte corner vectors at
            // SP+56..87, the matrix at SP+88 (S1) and the rotation vector at SP+120.
            c.SP = c.SP - 144;
            Mem.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            Mem.WriteU32(c.SP + 140, c.RA);
            Mem.WriteU32(c.SP + 136, c.S2);
            Mem.WriteU32(c.SP + 132, c.S1);
            c.A1 = 0x801c_0000;
            c.A1 = c.A1 + 18560;
            // Each ReadWordLeft/ReadWordRight pair merges the two parts of an unaligned word into
            // the register. This copies 8 bytes from 0x801c0000+18560 to SP+120 with no alignment
            // requirement, and the write pairs store them the same way.
            c.V0 = Mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = Mem.ReadWordRight(c.V0, c.A1);
            c.V1 = Mem.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = Mem.ReadWordRight(c.V1, c.A1 + 4);
            Mem.WriteWordLeft(c.SP + 123, c.V0);
            Mem.WriteWordRight(c.SP + 120, c.V0);
            Mem.WriteWordLeft(c.SP + 127, c.V1);
            Mem.WriteWordRight(c.SP + 124, c.V1);
            c.V0 = Mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            // With bit 8 of byte +43 set, +22 (low) and +20 (high) are joined on the stack into
            // one word. The word at +12 is added, the halves are written back, and then word +8
            // gains word +16. For example, 5:0xC000 plus 0x8000 gives +20 = 6 and +22 = 0x4000.
            if (c.V0 == 0)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                c.A1 = c.SP + 120;
                c.V0 = Mem.ReadU32(c.S0);
                c.V0 = Mem.ReadU16(c.V0 + 20);
                Mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.V0 = Mem.ReadU32(c.S0);
                c.V0 = Mem.ReadU16(c.V0 + 22);
                Mem.WriteU16(c.SP + 16, (ushort)c.V0);
                c.V1 = Mem.ReadU32(c.S0);
                c.V0 = Mem.ReadU32(c.SP + 16);
                c.V1 = Mem.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                Mem.WriteU32(c.SP + 16, c.V0);
                c.V1 = Mem.ReadU32(c.S0);
                c.V0 = Mem.ReadU16(c.SP + 18);
                Mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = Mem.ReadU32(c.S0);
                c.V0 = Mem.ReadU16(c.SP + 16);
                Mem.WriteU16(c.V1 + 22, (ushort)c.V0);
                c.V1 = Mem.ReadU32(c.S0);
                c.V0 = Mem.ReadU32(c.V1 + 8);
                c.A0 = Mem.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                Mem.WriteU32(c.V1 + 8, c.V0);
            }
            c.V0 = Mem.ReadU32(c.S0);
            c.A0 = c.A1;
            c.V1 = Mem.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            // The parameter byte at +42 becomes V1 | V1<<8. The halfword and byte stores fill
            // offsets 4–6, 16–18, 28–30 and 40–42 with that byte, so for example 0x80 gives 80 80
            // 80 in each group.
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            Mem.WriteU16(c.S0 + 40, (ushort)c.V0);
            Mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            Mem.WriteU16(c.S0 + 16, (ushort)c.V0);
            Mem.WriteU16(c.S0 + 4, (ushort)c.V0);
            Mem.WriteU8(c.S0 + 42, (byte)c.V1);
            Mem.WriteU8(c.S0 + 30, (byte)c.V1);
            Mem.WriteU8(c.S0 + 18, (byte)c.V1);
            Mem.WriteU8(c.S0 + 6, (byte)c.V1);
            // The translation vector is x = 0, y = 0, z = 0x400 minus the signed halfword at +24;
            // for example 256 gives 768.
            Mem.WriteU32(c.SP + 40, 0);
            Mem.WriteU32(c.SP + 44, 0);
            c.V0 = Mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)Mem.ReadU16(c.V0 + 24);
            c.V0 = 0x400;
            c.V0 = c.V0 - c.V1;
            Mem.WriteU32(c.SP + 48, c.V0);
            c.RA = 0x801d_c850; //0x801d_c850
            // RotMatrix builds the matrix at SP+88 from the vector copied to SP+120.
            SoTN_main.RotMatrix(c, m);
            c.V0 = Mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 32;
            // Bit 32 adds rotations about X by the signed halfword at +44 and about Y by the one
            // at +46. The Z rotation by +26 below is always applied.
            if (c.V0 != 0)
            {
                c.V0 = Mem.ReadU32(c.S0);
                c.A0 = Mem.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                Mem.WriteU16(c.SP + 32, (ushort)c.A0);
                c.V0 = Mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = Mem.ReadU16(c.V0 + 46);
                c.A0 = (uint)((int)c.A0 >> 16);
                Mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.RA = 0x801d_c890; //0x801d_c890
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)Mem.ReadU16(c.SP + 34);
                c.A1 = c.S1;
                c.RA = 0x801d_c89c; //0x801d_c89c
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = Mem.ReadU32(c.S0);
            c.V0 = Mem.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            Mem.WriteU16(c.SP + 36, (ushort)c.V0);
            c.RA = 0x801d_c8bc; //0x801d_c8bc
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 0x801d_c8cc; //0x801d_c8cc
            // TransMatrix must read SP+40 before the bit-16 branch reuses SP+40..51 as the scale
            // vector. Reversing the order would turn the scale values into the translation.
            SoTN_main.TransMatrix(c, m);
            c.V0 = Mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 16;
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                // The scale vector is x = signed +32, y = signed +34, z = 0x1000, which is 1.0 in
                // libgte fixed point.
                c.A0 = c.S1;
                c.V0 = Mem.ReadU32(c.S0);
                c.V0 = (uint)(short)Mem.ReadU16(c.V0 + 32);
                Mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = Mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)Mem.ReadU16(c.V0 + 34);
                c.V0 = 0x1000;
                Mem.WriteU32(c.SP + 48, c.V0);
                Mem.WriteU32(c.SP + 44, c.V1);
                c.RA = 0x801d_c910; //0x801d_c910
                SoTN_main.ScaleMatrix(c, m);
            }
            c.A0 = c.S1;
            c.RA = 0x801d_c918; //0x801d_c918
            // The matrix is loaded as the GTE rotation and translation, the projection distance is
            // set to 0x400, and the screen offset comes from the signed halfwords at +20 and +10.
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801d_c920; //0x801d_c920
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x801d_c928; //0x801d_c928
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = Mem.ReadU32(c.S0);
            c.A0 = (uint)(short)Mem.ReadU16(c.V0 + 20);
            c.A1 = (uint)(short)Mem.ReadU16(c.V0 + 10);
            c.RA = 0x801d_c940; //0x801d_c940
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = Mem.ReadU32(c.S0);
            // The corners are built from width +28 and height +30. The negate, add sign bit,
            // arithmetic shift sequence halves each value toward zero, so for example 33 gives -16
            // and 16. The corners are (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), each with
            // z = 0.
            c.V0 = (uint)(short)Mem.ReadU16(c.V0 + 28);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            Mem.WriteU16(c.SP + 56, (ushort)c.V0);
            c.V0 = Mem.ReadU32(c.S0);
            c.V0 = (uint)(short)Mem.ReadU16(c.V0 + 30);
            Mem.WriteU16(c.SP + 60, 0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            Mem.WriteU16(c.SP + 58, (ushort)c.V0);
            c.V0 = Mem.ReadU32(c.S0);
            c.V0 = Mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            Mem.WriteU16(c.SP + 64, (ushort)c.V1);
            c.V0 = Mem.ReadU32(c.S0);
            c.V0 = (uint)(short)Mem.ReadU16(c.V0 + 30);
            Mem.WriteU16(c.SP + 68, 0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            Mem.WriteU16(c.SP + 66, (ushort)c.V0);
            c.V0 = Mem.ReadU32(c.S0);
            c.V0 = (uint)(short)Mem.ReadU16(c.V0 + 28);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            Mem.WriteU16(c.SP + 72, (ushort)c.V0);
            c.V0 = Mem.ReadU32(c.S0);
            c.V1 = Mem.ReadU16(c.V0 + 30);
            Mem.WriteU16(c.SP + 76, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            Mem.WriteU16(c.SP + 74, (ushort)c.V0);
            c.V0 = Mem.ReadU32(c.S0);
            c.V0 = Mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            Mem.WriteU16(c.SP + 80, (ushort)c.V1);
            c.V0 = Mem.ReadU32(c.S0);
            c.V1 = Mem.ReadU16(c.V0 + 30);
            Mem.WriteU16(c.SP + 84, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            Mem.WriteU16(c.SP + 82, (ushort)c.V0);

            // Calculate XY coordinates for each vertex
            c.V0 = c.SP + 56;
            {
                // Each corner's two words go to GTE data registers 0 and 1. Rtps transforms and
                // projects the point with the loaded matrix, and register 14 holds the resulting
                // screen XY, which is stored in the block.
                uint rt = Mem.ReadU32(c.V0);
                Gte.Write(0, rt);
            }
            {
                uint rt = Mem.ReadU32(c.V0 + 4);
                Gte.Write(1, rt);
            }
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            {
                uint v = Gte.Read(14);
                Mem.WriteU32(c.V0, v);
            }

            c.V0 = c.SP + 64;
            {
                uint rt = Mem.ReadU32(c.V0);
                Gte.Write(0, rt);
            }
            {
                uint rt = Mem.ReadU32(c.V0 + 4);
                Gte.Write(1, rt);
            }
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            {
                uint v = Gte.Read(14);
                Mem.WriteU32(c.V0, v);
            }

            c.V0 = c.SP + 72;
            {
                uint rt = Mem.ReadU32(c.V0);
                Gte.Write(0, rt);
            }
            {
                uint rt = Mem.ReadU32(c.V0 + 4);
                Gte.Write(1, rt);
            }
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            {
                uint v = Gte.Read(14);
                Mem.WriteU32(c.V0, v);
            }

            c.V0 = c.SP + 80;
            {
                uint rt = Mem.ReadU32(c.V0);
                Gte.Write(0, rt);
            }
            {
                uint rt = Mem.ReadU32(c.V0 + 4);
                Gte.Write(1, rt);
            }
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            {
                uint v = Gte.Read(14);
                Mem.WriteU32(c.V0, v);
            }

            // Epilogue: RA and S0–S2 are restored from the frame, and SP is released.
            c.RA = Mem.ReadU32(c.SP + 140);
            c.S2 = Mem.ReadU32(c.SP + 136);
            c.S1 = Mem.ReadU32(c.SP + 132);
            c.S0 = Mem.ReadU32(c.SP + 128);
            c.SP = c.SP + 144;
        }
    }
}
