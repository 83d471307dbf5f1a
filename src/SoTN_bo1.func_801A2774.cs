/*
 * Four per-frame entity routines run on an emulated CPU context and memory. Each takes an entity
 * pointer in A0, saves the registers it overwrites on the emulated stack, branches on the step
 * halfword at +44, then restores them. func_801A2774 spawns linked children, and in step 3 it sets
 * a bit, indexed by its +48 param, in a shared mask word at base+3288; func_801A2CC4 follows the
 * entity at its +156 and destroys itself once the mask bit for its own +48 is set. func_801A2BC4
 * and func_801A2D90 derive velocities from rsin/rcos, then call the same dispatched routine each
 * frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo1
    {
        /// <summary>
        /// Updates an entity whose pointer arrives in A0 and stays in S2 for the whole call. Steps
        /// 0 and 1 set it up and wait on a global, step 2 may drop one child near it each frame,
        /// and step 3 runs a single burst guarded by the +46 halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2774(CpuContext c, IMemory m)
        {
            // All memory access goes through PSMemory, so m must be that type; any other IMemory
            // makes this cast throw InvalidCastException.
            var p = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = p.ReadU32(c.V0 + 3300);
            // RA and S0–S6 are overwritten below, so they are stored in this 48-byte frame and
            // reloaded at the end; the offsets here must match the restore block.
            c.SP -= 48;
            p.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            p.WriteU32(c.SP + 44, c.RA);
            p.WriteU32(c.SP + 40, c.S6);
            p.WriteU32(c.SP + 36, c.S5);
            p.WriteU32(c.SP + 32, c.S4);
            p.WriteU32(c.SP + 28, c.S3);
            p.WriteU32(c.SP + 20, c.S1);
            // Bit 0 of the global word at base+3300 forces bit 256 into the entity's +52 flags. S0
            // is stored on both branches, so the restore at the end always reads a saved value.
            c.V0 &= 1u;
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                p.WriteU32(c.SP + 16, c.S0);
                c.V0 = p.ReadU32(c.S2 + 52);
                c.V0 |= 256u;
                p.WriteU32(c.S2 + 52, c.V0);
            }
            // When bit 256 of +52 is set and the step is below 3, the dispatched routine is called
            // with 3 in A0. The step is read again afterwards instead of reusing an earlier value.
            c.V0 = p.ReadU32(c.S2 + 52);
            c.V0 &= 256u;
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S2 + 44);
                c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 3u;
                    c.RA = 2149197804u;
                    Dispatcher.Call(c, m, 2149225976u);
                }
            }
            // The signed test step < 2 selects steps 0 and 1. The halfword is zero-extended, so
            // signed and unsigned comparison agree here.
            c.V1 = p.ReadU16(c.S2 + 44);
            c.A0 = 1u;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                // Step 0 only, since A0 holds 1: initialize from base+2880, then fill fields from
                // the tables.
                if (c.V1 != c.A0)
                {
                    c.A0 = 2149056512u;
                    c.A0 += 2880;
                    c.RA = 2149197888u;
                    BO1_InitializeEntity(c, m);
                    // The record offset is param*10: (param<<2)+param gives 5*param, which is then
                    // doubled. For example, param 3 selects base+3380+30. Record halfwords +0, +2
                    // and +8 are read below.
                    c.V0 = p.ReadU16(c.S2 + 48);
                    c.A0 = c.V0 << 2;
                    c.A0 += c.V0;
                    c.A0 <<= 1;
                    c.V0 = 2149056512u;
                    c.V0 += 3380;
                    c.A0 += c.V0;
                    c.V0 = p.ReadU16(c.A0);
                    p.WriteU16(c.S2 + 86, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.A0 + 2);
                    // The record's first halfword, now at +86, is sign-extended and used as a byte
                    // index into base+3800. That byte times 4 selects a 4-byte entry in the table
                    // at base+3636.
                    c.V1 = (uint)(short)p.ReadU16(c.S2 + 86);
                    p.WriteU16(c.S2 + 36, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At += c.V1;
                    c.V0 = p.ReadU8(c.At + 3800);
                    c.V1 = 2149056512u;
                    c.V1 += 3636;
                    c.V0 <<= 2;
                    c.V1 = c.V0 + c.V1;
                    c.V0 = p.ReadU8(c.V1);
                    c.V1 += 1u;
                    // Shifting left 24 and then arithmetically right 24 sign-extends the byte, so
                    // 0xFE becomes -2 and is stored at +16 as 0xFFFE. The next byte gets the same
                    // treatment for +18.
                    c.V0 <<= 24;
                    c.V0 = (uint)((int)c.V0 >> 24);
                    p.WriteU16(c.S2 + 16, (ushort)c.V0);
                    c.V0 = p.ReadU8(c.V1);
                    c.V1 += 1u;
                    c.V0 <<= 24;
                    c.V0 = (uint)((int)c.V0 >> 24);
                    p.WriteU16(c.S2 + 18, (ushort)c.V0);
                    // The last two entry bytes are copied unchanged. V1 already points at byte 2,
                    // so V1+1 reads byte 3.
                    c.V0 = p.ReadU8(c.V1);
                    p.WriteU8(c.S2 + 70, (byte)c.V0);
                    c.V0 = p.ReadU8(c.V1 + 1);
                    p.WriteU8(c.S2 + 71, (byte)c.V0);
                    // Record halfword +8, sign-extended, decides whether a linked child is
                    // allocated; zero skips the allocation.
                    c.V0 = (uint)(short)p.ReadU16(c.A0 + 8);
                    if (c.V0 != 0u)
                    {
                        // BO1_AllocEntity gets two addresses 9024 bytes apart in A0 and A1. A zero
                        // return leaves out the rest of the child setup.
                        c.A0 = 2148007936u;
                        c.A0 -= 13160;
                        c.A1 = c.A0 + 9024;
                        c.RA = 2149198068u;
                        BO1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 30u;
                        }
                        else
                        {
                            c.A0 = 30u;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149198092u;
                            // The dispatched call gets id 30 in A0, this entity in A1 and the new
                            // one in A2. The child then gets +156 pointing back here and a copy of
                            // +48, the two fields func_801A2CC4 reads from its own entity.
                            Dispatcher.Call(c, m, 2149219468u);
                            c.V0 = p.ReadU16(c.S2 + 48);
                            p.WriteU32(c.S0 + 156, c.S2);
                            p.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                    }
                }
                // Reached from steps 0 and 1. +60 is cleared; if the global word at base+3284 is
                // nonzero, +60 becomes 3 and the step advances by one, so step 0 goes to 1 and
                // step 1 goes to 2 on that frame.
                c.V0 = 2149056512u;
                c.V0 = p.ReadU32(c.V0 + 3284);
                if (c.V0 == 0)
                {
                    p.WriteU16(c.S2 + 60, (ushort)0);
                }
                else
                {
                    p.WriteU16(c.S2 + 60, (ushort)0);
                    c.V0 = p.ReadU16(c.S2 + 44);
                    c.V1 = 3u;
                    p.WriteU16(c.S2 + 60, (ushort)c.V1);
                    c.V0 += 1u;
                    p.WriteU16(c.S2 + 44, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    // Step 2: S0 takes the entity pointed to by +156, and this entity copies that
                    // entity's +2 and +6 halfwords each frame.
                    c.V0 = 3u;
                    c.S0 = p.ReadU32(c.S2 + 156);
                    c.V0 = p.ReadU16(c.S0 + 2);
                    p.WriteU16(c.S2 + 2, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 6);
                    p.WriteU16(c.S2 + 6, (ushort)c.V0);
                    c.V0 = p.ReadU8(c.S0 + 134);
                    // Byte +134 of that entity masks the Random_bo1 result, and a child spawns
                    // only when the masked value is zero. For example, mask 3 needs both low bits
                    // clear. A mask byte of 0 spawns nothing.
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149198204u;
                        Random_bo1(c, m);
                        c.V1 = p.ReadU8(c.S0 + 134);
                        c.V0 &= c.V1;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 8u;
                        }
                        else
                        {
                            c.V0 = 8u;
                            c.S4 = (uint)(short)p.ReadU16(c.S2 + 2);
                            c.V1 = p.ReadU16(c.S2 + 48);
                            c.S3 = (uint)(short)p.ReadU16(c.S2 + 6);
                            // Param 8 skips the offset and spawns at this entity's own position.
                            // Any other param reads an s16 angle from base+3328 at param*2.
                            if (c.V1 == c.V0)
                            {
                                c.V0 = c.V1 << 1;
                            }
                            else
                            {
                                c.V0 = c.V1 << 1;
                                c.At = 2149056512u;
                                c.At += c.V0;
                                c.S0 = (uint)(short)p.ReadU16(c.At + 3328);
                                c.A0 = c.S0;
                                c.RA = 2149198264u;
                                SoTN_main.rcos(c, m);
                                // (V0<<1)+V0 is 3*V0, then <<5 gives 96*V0, and >>12 scales back.
                                // An rcos result of 4096 therefore adds 96 to x, and rsin does the
                                // same for y.
                                c.V1 = c.V0 << 1;
                                c.V1 += c.V0;
                                c.V1 <<= 5;
                                c.V1 = (uint)((int)c.V1 >> 12);
                                c.S4 += c.V1;
                                c.A0 = c.S0;
                                c.RA = 2149198292u;
                                SoTN_main.rsin(c, m);
                                c.V1 = c.V0 << 1;
                                c.V1 += c.V0;
                                c.V1 <<= 5;
                                c.V1 = (uint)((int)c.V1 >> 12);
                                c.S3 += c.V1;
                            }
                            // This address pair differs from the step-0 one but is also 9024 bytes
                            // apart.
                            c.A0 = 2148007936u;
                            c.A0 -= 25192;
                            c.A1 = c.A0 + 9024;
                            c.RA = 2149198328u;
                            BO1_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 != 0u)
                            {
                                c.RA = 2149198348u;
                                Random_bo1(c, m);
                                // Random bit 0 picks id 32 when set and 33 when clear for
                                // BO1_CreateEntityFromCurrentEntity. The new entity then gets +36
                                // = 74, the computed position and this entity's param.
                                c.V0 &= 1u;
                                if (c.V0 == 0u)
                                {
                                    c.A0 = 33u;
                                }
                                else
                                {
                                    c.A0 = 33u;
                                    c.A0 = 32u;
                                }
                                c.A1 = c.S0;
                                c.RA = 2149198372u;
                                BO1_CreateEntityFromCurrentEntity(c, m);
                                c.V0 = 74u;
                                p.WriteU16(c.S0 + 36, (ushort)c.V0);
                                p.WriteU16(c.S0 + 2, (ushort)c.S4);
                                p.WriteU16(c.S0 + 6, (ushort)c.S3);
                                c.V0 = p.ReadU16(c.S2 + 48);
                                p.WriteU16(c.S0 + 48, (ushort)c.V0);
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 3u;
                    // Step 3: the block below runs only while +46 is zero and ends by incrementing
                    // +46, so later step-3 frames skip it.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = p.ReadU16(c.S2 + 46);
                        if (c.V0 != 0u)
                        {
                            c.S1 = 0u;
                        }
                        else
                        {
                            c.S1 = 0u;
                            c.S5 = 2148007936u;
                            c.S5 -= 16168;
                            c.V0 = p.ReadU16(c.S2 + 48);
                            c.V1 = 2149056512u;
                            c.V1 = p.ReadU32(c.V1 + 3296);
                            c.S3 = 72u;
                            p.WriteU16(c.S2 + 60, (ushort)0);
                            p.WriteU16(c.S2 + 86, (ushort)0);
                            // A0 still holds 1 from the step test, so this is 1 << (param & 31);
                            // for example, param 2 ORs 4 into the mask at base+3288. The counter
                            // word at base+3296 is incremented alongside.
                            c.V0 = c.A0 << ((int)c.V0 & 31);
                            c.A0 = 2149056512u;
                            c.A0 = p.ReadU32(c.A0 + 3288);
                            c.V1 += 1u;
                            c.At = 2149056512u;
                            p.WriteU32(c.At + 3296, c.V1);
                            c.V0 |= c.A0;
                            c.At = 2149056512u;
                            p.WriteU32(c.At + 3288, c.V0);
                            c.A0 = c.S5;
                            // Two passes, with S1 = 0 and 1, each trying one allocation between S5
                            // and S5+12032. A failed allocation still uses up its pass.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.S5 + 12032;
                                c.RA = 2149198496u;
                                BO1_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0u)
                                {
                                    c.A0 = 29u;
                                }
                                else
                                {
                                    c.A0 = 29u;
                                    c.A1 = c.S2;
                                    c.A2 = c.S0;
                                    c.RA = 2149198520u;
                                    Dispatcher.Call(c, m, 2149219468u);
                                    c.V1 = p.ReadU16(c.S2 + 48);
                                    // The second pass adds 256 (S1<<8) to the param, so the two
                                    // children differ in bit 256, the bit func_801A2BC4 tests on
                                    // its own +48. Both children get +36 = 72.
                                    c.V0 = c.S1 << 8;
                                    p.WriteU16(c.S0 + 36, (ushort)c.S3);
                                    c.V1 = c.V1 + c.V0;
                                    p.WriteU16(c.S0 + 48, (ushort)c.V1);
                                }
                                c.S1 += 1u;
                                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A0 = c.S5;
                            }
                            c.A0 = c.S5;
                            c.V0 = 8u;
                            c.S4 = (uint)(short)p.ReadU16(c.S2 + 2);
                            c.V1 = p.ReadU16(c.S2 + 48);
                            c.S3 = (uint)(short)p.ReadU16(c.S2 + 6);
                            // Placement follows the step-2 rule with a radius of 80: (V0<<2)+V0 is
                            // 5*V0, <<4 gives 80*V0, then >>12. An rcos of 4096 adds 80.
                            if (c.V1 == c.V0)
                            {
                                c.S1 = 0u;
                            }
                            else
                            {
                                c.S1 = 0u;
                                c.V0 = c.V1 << 1;
                                c.At = 2149056512u;
                                c.At += c.V0;
                                c.S0 = (uint)(short)p.ReadU16(c.At + 3328);
                                c.A0 = c.S0;
                                c.RA = 2149198604u;
                                SoTN_main.rcos(c, m);
                                c.V1 = c.V0 << 2;
                                c.V1 += c.V0;
                                c.V1 <<= 4;
                                c.V1 = (uint)((int)c.V1 >> 12);
                                c.S4 += c.V1;
                                c.A0 = c.S0;
                                c.RA = 2149198632u;
                                SoTN_main.rsin(c, m);
                                c.V1 = c.V0 << 2;
                                c.V1 += c.V0;
                                c.V1 <<= 4;
                                c.V1 = (uint)((int)c.V1 >> 12);
                                c.S3 += c.V1;
                            }
                            // S1 was reset to 0 on both branches and counts attempts rather than
                            // successes, so this loop makes exactly 24 attempts between S5 and
                            // S5+6016, with S5 moved 3008 on. Each success gets id 31 and +36 =
                            // 74, all at the same point S4,S3.
                            c.S5 += 3008;
                            c.S6 = 74u;
                            c.A0 = c.S5;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.S5 + 6016;
                                c.RA = 2149198672u;
                                BO1_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0u)
                                {
                                    c.S1 += 1u;
                                }
                                else
                                {
                                    c.S1 += 1u;
                                    c.A0 = 31u;
                                    c.A1 = c.S0;
                                    c.RA = 2149198696u;
                                    BO1_CreateEntityFromCurrentEntity(c, m);
                                    p.WriteU16(c.S0 + 36, (ushort)c.S6);
                                    p.WriteU16(c.S0 + 2, (ushort)c.S4);
                                    p.WriteU16(c.S0 + 6, (ushort)c.S3);
                                }
                                c.V0 = (uint)((int)c.S1 < 24 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    break;
                                }
                                c.A0 = c.S5;
                            }
                            c.A0 = c.S5;
                            // BO1_PlaySfxPositional is called with 1991 in A0 before +46 is
                            // bumped.
                            c.A0 = 1991u;
                            c.RA = 2149198728u;
                            BO1_PlaySfxPositional(c, m);
                            c.V0 = p.ReadU16(c.S2 + 46);
                            c.V0 += 1u;
                            p.WriteU16(c.S2 + 46, (ushort)c.V0);
                        }
                    }
                }
            }
            // Reloads what the prologue saved and returns SP to its entry value.
            c.RA = p.ReadU32(c.SP + 44);
            c.S6 = p.ReadU32(c.SP + 40);
            c.S5 = p.ReadU32(c.SP + 36);
            c.S4 = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 48;
            return;
        }
        
        /// <summary>
        /// Handles an entity held in S1. Step 0 takes an angle from base+3328 indexed by
        /// param&amp;15, moves it by ±128 according to param bit 256, and sets velocities from
        /// rsin/rcos. Step 1 calls a dispatched routine and then adds 4096 to +12. Other steps do
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2BC4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 32;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            p.WriteU32(c.SP + 16, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44);
            if (c.V1 != 0)
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.RA = 2149199004u;
                    Dispatcher.Call(c, m, 2149223788u);
                    // +12 grows by 4096 on each step-1 frame after the dispatched call; starting
                    // from 0, it reaches 12288 after three frames.
                    c.V0 = p.ReadU32(c.S1 + 12);
                    c.V0 += 4096u;
                    p.WriteU32(c.S1 + 12, c.V0);
                }
            }
            else
            {
                c.A0 = 2149056512u;
                c.A0 += 2892;
                c.RA = 2149198860u;
                BO1_InitializeEntity(c, m);
                // ORs bit 31 (2147483648) into the +52 flags and keeps the other bits.
                c.V1 = 2147483648u;
                c.V0 = p.ReadU32(c.S1 + 52);
                c.A0 = p.ReadU16(c.S1 + 48);
                c.V0 |= c.V1;
                // Only the low 4 bits of param index the tables, so param 18 uses index 2. The
                // full param stays in A0 for the bit-256 test.
                c.V1 = c.A0 & 15;
                p.WriteU32(c.S1 + 52, c.V0);
                c.V0 = c.V1 << 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.S0 = p.ReadU16(c.At + 3328);
                c.V0 = c.V1 << 2;
                c.V0 += c.V1;
                c.V0 <<= 1;
                c.V1 = 2149056512u;
                c.V1 += 3380;
                // With bit 256 clear, +86 comes from record +4 and the angle gets +128; with it
                // set, +86 comes from record +6 and the angle gets -128. Two params sharing the
                // low bits therefore end up 256 apart.
                c.A0 &= 256u;
                if (c.A0 == 0)
                {
                    c.V0 = c.V0 + c.V1;
                    c.V0 = p.ReadU16(c.V0 + 4);
                    c.S0 += 128u;
                }
                else
                {
                    c.V0 += c.V1;
                    c.V0 = p.ReadU16(c.V0 + 6);
                    c.S0 -= 128u;
                }
                p.WriteU16(c.S1 + 86, (ushort)c.V0);
                // Truncates the angle to signed 16 bits before it goes to rsin and rcos.
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149198972u;
                // The rsin result shifted left by 4 goes to +8 and the rcos result to +12, so 4096
                // becomes 65536. Here sine feeds +8, the reverse of the pairing func_801A2774 uses
                // for x.
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 4;
                p.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149198988u;
                SoTN_main.rcos(c, m);
                c.V0 <<= 4;
                p.WriteU32(c.S1 + 12, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
        
        /// <summary>
        /// Handles an entity held in S0. If bit 0 of the global word at base+3300 is set, it
        /// destroys itself at once. Otherwise steps 0 and 1 follow the entity at +156 and destroy
        /// themselves once the mask bit for their own param is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2CC4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = p.ReadU32(c.V0 + 3300);
            c.SP -= 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 &= 1u;
            if (c.V0 != 0)
            {
                p.WriteU32(c.SP + 20, c.RA);
                c.RA = 2149199228u;
                DestroyEntity_bo1(c, m);
            }
            else
            {
                p.WriteU32(c.SP + 20, c.RA);
                c.V1 = p.ReadU16(c.S0 + 44);
                c.V0 = 1u;
                // Steps other than 0 and 1 do nothing.
                if (c.V1 == 0 || c.V1 == c.V0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 2149056512u;
                        c.A0 += 2892;
                        c.RA = 2149199124u;
                        BO1_InitializeEntity(c, m);
                        c.V1 = p.ReadU16(c.S0 + 48);
                        // Sets +36 = 60, and +86 from base+3388 + param*10, which is field +8 of
                        // the 10-byte record at base+3380. That is the same field func_801A2774
                        // checks before allocating a linked child.
                        c.V0 = 60u;
                        p.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.V0 = c.V1 << 2;
                        c.V0 += c.V1;
                        c.V0 <<= 1;
                        c.At = 2149056512u;
                        c.At += c.V0;
                        c.V0 = p.ReadU16(c.At + 3388);
                        p.WriteU16(c.S0 + 86, (ushort)c.V0);
                    }
                    // Runs on every step-0 and step-1 frame, setup frame included. x and y are
                    // copied from the entity at +156, which is read without a null test, so +156
                    // must point at a live entity.
                    c.V1 = p.ReadU32(c.S0 + 156);
                    c.A0 = p.ReadU16(c.S0 + 48);
                    c.V0 = p.ReadU16(c.V1 + 2);
                    p.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 2149056512u;
                    c.V0 = p.ReadU32(c.V0 + 3288);
                    c.V1 = p.ReadU16(c.V1 + 6);
                    // An arithmetic shift by param & 31, then bit 0, tests the mask bit
                    // func_801A2774 sets in step 3. y is written on both branches before any
                    // destroy.
                    c.V0 = (uint)((int)c.V0 >> ((int)c.A0 & 31));
                    c.V0 &= 1u;
                    if (c.V0 == 0)
                    {
                        p.WriteU16(c.S0 + 6, (ushort)c.V1);
                    }
                    else
                    {
                        p.WriteU16(c.S0 + 6, (ushort)c.V1);
                        c.A0 = c.S0;
                        c.RA = 2149199228u;
                        DestroyEntity_bo1(c, m);
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
        
        /// <summary>
        /// Handles an entity held in S1. Step 0 sets random looks, speed and angle, and applies one
        /// velocity step to the position. Steps 0 and 1 then call the dispatched routine, advance
        /// +30 and accelerate +12. Every step destroys the entity once y plus a global halfword
        /// reaches 457.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2D90(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 32;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 28, c.RA);
            p.WriteU32(c.SP + 24, c.S2);
            p.WriteU32(c.SP + 16, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44);
            c.V0 = 1u;
            if (c.V1 == 0 || c.V1 == c.V0)
            {
                if (c.V1 == 0)
                {
                    c.A0 = 2149056512u;
                    c.A0 += 2892;
                    c.RA = 2149199320u;
                    BO1_InitializeEntity(c, m);
                    c.V0 = p.ReadU32(c.S1 + 52);
                    c.V1 = 2147483648u;
                    c.V0 |= c.V1;
                    p.WriteU32(c.S1 + 52, c.V0);
                    c.RA = 2149199340u;
                    Random_bo1(c, m);
                    // Sets +86 to 121 + (random & 3), giving 121 to 124. Byte +25 becomes 4 and
                    // +20 takes random bit 0.
                    c.S2 = c.V0 & 3u;
                    c.V0 = c.S2 + 121u;
                    p.WriteU16(c.S1 + 86, (ushort)c.V0);
                    c.V0 = 4u;
                    p.WriteU8(c.S1 + 25, (byte)c.V0);
                    c.RA = 2149199364u;
                    Random_bo1(c, m);
                    c.V0 = c.V0 & 1u;
                    p.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.RA = 2149199376u;
                    Random_bo1(c, m);
                    // The speed in S2 ranges from 16 to 47. The angle is random*6 + 2304,
                    // truncated to signed 16 bits; for example, random 10 gives 2364.
                    c.V0 = c.V0 & 31u;
                    c.S2 = c.V0 + 16u;
                    c.RA = 2149199388u;
                    Random_bo1(c, m);
                    c.S0 = c.V0 << 1;
                    c.S0 += c.V0;
                    c.S0 <<= 1;
                    c.S0 += 2304u;
                    c.S0 <<= 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149199420u;
                    SoTN_main.rcos(c, m);
                    {
                        // The signed 64-bit product goes into HI:LO, and only LO is kept. The x
                        // velocity is speed*rcos arithmetically shifted right by 1, so 16*4096
                        // gives 32768; the y velocity is speed*rsin unshifted.
                        long _p = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)_p; c.HI = (uint)(_p >> 32);
                    }
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    p.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149199444u;
                    SoTN_main.rsin(c, m);
                    {
                        long _p = (long)(int)c.S2 * (long)(int)c.V0;
                        c.LO = (uint)_p; c.HI = (uint)(_p >> 32);
                    }
                    c.V1 = p.ReadU16(c.S1 + 48);
                    c.V0 = c.LO;
                    // A nonzero param halves both velocities again with arithmetic shifts.
                    if (c.V1 == 0)
                    {
                        p.WriteU32(c.S1 + 12, c.V0);
                    }
                    else
                    {
                        p.WriteU32(c.S1 + 12, c.V0);
                        c.V0 = p.ReadU32(c.S1 + 8);
                        c.V1 = p.ReadU32(c.S1 + 12);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        p.WriteU32(c.S1 + 8, c.V0);
                        p.WriteU32(c.S1 + 12, c.V1);
                    }
                    // The position words +0 and +4 immediately get velocity<<4 added; for example,
                    // vx 32768 moves +0 by 524288.
                    c.V0 = p.ReadU32(c.S1 + 8);
                    c.V1 = p.ReadU32(c.S1 + 0);
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 + c.V1;
                    p.WriteU32(c.S1 + 0, c.V0);
                    c.V0 = p.ReadU32(c.S1 + 12);
                    c.V1 = p.ReadU32(c.S1 + 4);
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 + c.V1;
                    p.WriteU32(c.S1 + 4, c.V0);
                    c.RA = 2149199532u;
                    Random_bo1(c, m);
                    c.V0 = c.V0 & 31u;
                    c.V0 = c.V0 + 16u;
                    // +128 is set to a random value from 16 to 47.
                    p.WriteU16(c.S1 + 128, (ushort)c.V0);
                }
                c.RA = 2149199552u;
                Dispatcher.Call(c, m, 2149223788u);
                // V1 is 131072|65535 = 196607. With a signed test, 5120 is added to +12 only while
                // it is at most 196607, so 194000 becomes 199120 and then stays. +30 gains 64 on
                // both branches and wraps as a halfword.
                c.V1 = 131072u;
                c.V1 = c.V1 | 65535u;
                c.V0 = p.ReadU16(c.S1 + 30);
                c.A0 = p.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + 64u;
                c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                if (c.V1 != 0)
                {
                    p.WriteU16(c.S1 + 30, (ushort)c.V0);
                }
                else
                {
                    p.WriteU16(c.S1 + 30, (ushort)c.V0);
                    c.V0 = c.A0 + 5120;
                    p.WriteU32(c.S1 + 12, c.V0);
                }
            }
            // Applies to all steps: the signed y halfword plus the signed halfword at
            // 2147942400+12434 destroys the entity once the sum is at least 457; for example, 400
            // + 60 = 460.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 6);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)p.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 < 457 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 2149199632u;
                DestroyEntity_bo1(c, m);
            }
            c.RA = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
    }
