/*
 * Update and spawn routines for entity records in emulated memory, addressing each field as a byte
 * offset from a record pointer held in a CPU register. Each routine lowers SP, saves RA and the S
 * registers it uses, and restores them before returning, so callers keep their S values across
 * nested calls. Three update routines run a setup pass when the halfword at +44 is zero and
 * otherwise advance counters or animation, destroying the entity when done. TE2_MakeExplosions
 * writes +128, +132 and +133 on six new records, the fields TE2_EntityBigRedFireball turns into an
 * angle and speed.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    unsafe public static partial class SoTN_te2
    {
        
        #pragma warning disable CA1822
        #pragma warning restore CA1822
        /// <summary>
        /// Per-call update for the entity in A0: a setup pass when +44 is zero, otherwise a tick
        /// that raises the counter at +82, lowers the word at +4 and destroys the entity once the
        /// counter reaches 37.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves 24 bytes and saves S0 and RA, since S0 carries the entity pointer across
            // the calls below and every call overwrites RA.
            c.SP -= 24;
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 44));
            if (c.V0 == 0)
            {
                // A0 gets base 2149056512 plus 2284, the same init table address the other setup
                // passes here pass to TE2_InitializeEntity.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2284;
                c.RA = 2149360944;
                TE2_InitializeEntity(c, m);
                c.V0 = 33136;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 22), (ushort)(c.V0));
                c.V0 = 5;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 84), (ushort)(c.V0));
                c.V0 = 1;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 86), (ushort)(c.V0));
                // Bits 4 to 7 of +48 choose the variant: zero leaves +22 at 33136 with +24 at 48,
                // anything else rewrites +22 to 33173 and +24 to 16. Example: +48 = 0x0325 masks
                // to 0x20 and takes the second path.
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 48));
                c.V1 = 48;
                c.V0 = c.V0 & 240;
                if (c.V0 == 0)
                {
                    a.WriteU8((uint)(uint)((long)(c.S0)  + 24), (byte)c.V1);
                }
                else
                {
                    // 48 is stored first and then overwritten by 16 on this path, so only 16
                    // remains.
                    a.WriteU8((uint)(uint)((long)(c.S0)  + 24), (byte)c.V1);
                    c.V0 = 33173;
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 22), (ushort)(c.V0));
                    c.V0 = 16;
                    a.WriteU8((uint)(uint)((long)(c.S0)  + 24), (byte)c.V0);
                }
                // A nonzero high byte of +48 replaces +36; a zero one leaves +36 as it was.
                // Continuing 0x0325: 0x0300 >> 8 = 3 goes to +36, and the +8 below makes it 11.
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 48));
                c.V0 = c.V0 & 65280;
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 36), (ushort)(c.V0));
                }
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 36));
                c.V0 = c.V0 + 8;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 36), (ushort)(c.V0));
            }
            else
            {
                // The counter at +82 rises by one per tick and is read back after the store, so
                // the parity and limit tests see the stored 16-bit value.
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 82));
                c.V0 = c.V0 + 1;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 82), (ushort)(c.V0));
                c.V0 = a.ReadU32((uint)(uint)((long)(c.S0)  + 4));
                c.V1 = a.ReadU16((uint)(uint)((long)(c.S0)  + 82));
                // The word at +4 drops by 16384 on every tick; both branches store it.
                c.V0 = c.V0 - 16384;
                // +86 advances only when the new counter is even, so it rises at half the rate of
                // +82.
                c.V1 = c.V1 & 1;
                if (c.V1 != 0)
                {
                    a.WriteU32((uint)(uint)((long)(c.S0)  + 4), c.V0);
                }
                else
                {
                    a.WriteU32((uint)(uint)((long)(c.S0)  + 4), c.V0);
                    c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 86));
                    c.V0 = c.V0 + 1;
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 86), (ushort)(c.V0));
                }
                // Sign extension makes the compare signed: a count of 37 or more frees the entity,
                // while a stored count of 32768 or above reads as negative and does not.
                c.V0 = (uint)(short)a.ReadU16((uint)(uint)((long)(c.S0)  + 82));
                c.V0 = (uint)((int)(c.V0) < 37 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149361132;
                    TE2_DestroyEntity(c, m);
                }
            }
            c.RA = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }
        
        #pragma warning disable CA1822
        #pragma warning restore CA1822
        /// <summary>
        /// Per-call update: the setup pass writes starting fields and raises +44 so later calls
        /// skip setup; each later call animates through the table at base plus 6036 and frees the
        /// entity when TE2_AnimateEntity returns zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_InitializeUnkEntity(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 44));
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2284;
                c.RA = 2149361200;
                TE2_InitializeEntity(c, m);
                // Setup writes fixed values: 240 to byte +108, 416 to both +26 and +28, 8 to +84
                // and 1 to +86.
                c.V0 = 240;
                a.WriteU8((uint)(uint)((long)(c.S0)  + 108), (byte)c.V0);
                c.V0 = 416;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 26), (ushort)(c.V0));
                a.WriteU16((uint)(uint)((long)(c.S0)  + 28), (ushort)(c.V0));
                c.V0 = 8;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 84), (ushort)(c.V0));
                c.V0 = 1;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 86), (ushort)(c.V0));
                // +36 grows by 16 on both branches; +48 only chooses +22: zero gives 33120, any
                // other value is copied into +22 unchanged.
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 36));
                c.V1 = a.ReadU16((uint)(uint)((long)(c.S0)  + 48));
                c.V0 = c.V0 + 16;
                if (c.V1 == 0)
                {
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 36), (ushort)(c.V0));
                    c.V0 = 33120;
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 22), (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 36), (ushort)(c.V0));
                    c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 48));
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 22), (ushort)(c.V0));
                }
                // Raising +44 from zero is what routes the next call to the else branch.
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S0)  + 44));
                c.V0 = c.V0 + 1;
                a.WriteU16((uint)(uint)((long)(c.S0)  + 44), (ushort)(c.V0));
            }
            else
            {
                // func_801C610C runs before animation on every non-setup call; TE2_AnimateEntity
                // then gets the table address in A0 and the entity in A1.
                c.RA = 2149361304;
                func_801C610C(c, m);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6036;
                c.A1 = c.S0;
                c.RA = 2149361320;
                TE2_AnimateEntity(c, m);
                // V0 holds TE2_AnimateEntity's result; zero is the signal to free the entity.
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149361336;
                    TE2_DestroyEntity(c, m);
                }
            }
            c.RA = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }
        
        #pragma warning disable CA1822
        #pragma warning restore CA1822
        /// <summary>
        /// Stage machine for the entity whose pointer is stored at the word 2147942400 − 15764,
        /// with its stage in +46; stages 0 to 2 increment it when their step completes, stage 3
        /// counts a shared halfword down and ends by calling func_801C6BEC, and higher stages do
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CA6CC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 2147942400;
            c.A1 = a.ReadU32((uint)(c.A1 - 15764));
            // Only RA needs saving here, since the routine uses no S registers.
            c.SP -= 24;
            a.WriteU32((uint)(c.SP + 16), c.RA);
            c.V1 = a.ReadU16((uint)(uint)((long)(c.A1)  + 46));
            c.V0 = 1;
            // Stage 1: the routine at 2149343660 runs through the dispatcher, and bit 0 of its V0
            // result decides whether +86 is set to 1 and the stage moves to 2; with the bit clear,
            // stage 1 repeats next call.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                c.RA = 2149361524;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 1;
                }
                else
                {
                    c.A0 = 1;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32((uint)(c.V0 - 15764));
                    c.V1 = a.ReadU16((uint)(uint)((long)(c.V0)  + 46));
                    a.WriteU16((uint)(uint)((long)(c.V0)  + 86), (ushort)(c.A0));
                    c.V1 = c.V1 + 1;
                    a.WriteU16((uint)(uint)((long)(c.V0)  + 46), (ushort)(c.V1));
                }
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Stage 0 runs once: it sets bit 3 of byte +25, clears +86 and +60, lowers +36
                    // by 16, zeroes byte +108 for the stage 2 ramp and moves to stage 1.
                    if (c.V1 == 0)
                    {
                        c.V0 = a.ReadU8((uint)(uint)((long)(c.A1)  + 25));
                        a.WriteU16((uint)(uint)((long)(c.A1)  + 86), (ushort)(0));
                        a.WriteU16((uint)(uint)((long)(c.A1)  + 60), (ushort)(0));
                        c.V0 = c.V0 | 8;
                        a.WriteU8((uint)(uint)((long)(c.A1)  + 25), (byte)c.V0);
                        c.V0 = a.ReadU16((uint)(uint)((long)(c.A1)  + 36));
                        c.V1 = 2147942400;
                        c.V1 = a.ReadU32((uint)(c.V1 - 15764));
                        c.V0 = c.V0 - 16;
                        a.WriteU16((uint)(uint)((long)(c.A1)  + 36), (ushort)(c.V0));
                        a.WriteU8((uint)(uint)((long)(c.V1)  + 108), (byte)0);
                        c.V1 = 2147942400;
                        c.V1 = a.ReadU32((uint)(c.V1 - 15764));
                        c.V0 = a.ReadU16((uint)(uint)((long)(c.V1)  + 46));
                        c.V0 = c.V0 + 1;
                        a.WriteU16((uint)(uint)((long)(c.V1)  + 46), (ushort)(c.V0));
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        // Stage 2: byte +108 climbs by 2 per call; from the 0 written in stage 0
                        // it equals 192 after 96 calls, and the test is exact equality.
                        c.V0 = a.ReadU8((uint)(uint)((long)(c.A1)  + 108));
                        c.V0 = c.V0 + 2;
                        a.WriteU8((uint)(uint)((long)(c.A1)  + 108), (byte)(uint)c.V0);
                        c.A0 = 2147942400;
                        c.A0 = a.ReadU32((uint)(c.A0 - 15764));
                        c.V1 = a.ReadU8((uint)(uint)((long)(c.A0)  + 108));
                        c.V0 = 192;
                        if (c.V1 == c.V0)
                        {
                            // At 192 it clears bytes +24 and +25, loads the shared halfword at
                            // 2149449728 − 4284 with 64, saves the current +22 into +106 and
                            // enters stage 3.
                            a.WriteU8((uint)(uint)((long)(c.A0)  + 25), (byte)(0));
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU32((uint)(c.V0 - 15764));
                            a.WriteU8((uint)(uint)((long)(c.V0)  + 24), (byte)(0));
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU32((uint)(c.V1 - 15764));
                            c.V0 = 64;
                            c.At = 2149449728;
                            a.WriteU16((uint)(c.At - 4284), (ushort)(c.V0));
                            c.V0 = a.ReadU16((uint)(uint)((long)(c.V1)  + 46));
                            c.A0 = a.ReadU16((uint)(uint)((long)(c.V1)  + 22));
                            c.V0 = c.V0 + 1;
                            a.WriteU16((uint)(uint)((long)(c.V1)  + 106), (ushort)(c.A0));
                            a.WriteU16((uint)(uint)((long)(c.V1)  + 46), (ushort)(c.V0));
                        }
                    }
                    else
                    {
                        c.V0 = 3;
                        if (c.V1 == c.V0)
                        {
                            // Stage 3: the shared counter's parity picks +22 each call, odd giving
                            // the saved +106 value and even giving 33183, so the two alternate
                            // during the countdown.
                            c.V0 = 2149449728;
                            c.V0 = a.ReadU16((uint)(c.V0 - 4284));
                            c.V0 = c.V0 & 1;
                            if (c.V0 == 0)
                            {
                                c.V0 = 33183;
                                a.WriteU16((uint)(uint)((long)(c.A1)  + 22), (ushort)(c.V0));
                            }
                            else
                            {
                                c.V0 = 33183;
                                c.V0 = a.ReadU16((uint)(uint)((long)(c.A1)  + 106));
                                a.WriteU16((uint)(uint)((long)(c.A1)  + 22), (ushort)(c.V0));
                            }
                            // The counter is decremented and stored; shifting left 16 keeps only
                            // its low 16 bits, so the test matches the stored halfword. From 64 it
                            // reaches 0 on the 64th call; a counter already at 0 wraps to 65535
                            // and keeps going.
                            c.V0 = 2149449728;
                            c.V0 = a.ReadU16((uint)(c.V0 - 4284));
                            c.V0 = c.V0 - 1;
                            c.At = 2149449728;
                            a.WriteU16((uint)(c.At - 4284), (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            if (c.V0 != 0)
                            {
                                c.A0 = 1;
                            }
                            else
                            {
                                // At zero, +60 becomes 3, +22 is restored from +106 and
                                // func_801C6BEC is called; this routine does not advance +46 past
                                // 3.
                                c.A0 = 1;
                                c.V0 = 2147942400;
                                c.V0 = a.ReadU32((uint)(c.V0 - 15764));
                                c.A1 = a.ReadU16((uint)(uint)((long)(c.V0)  + 106));
                                c.V1 = 3;
                                a.WriteU16((uint)(uint)((long)(c.V0)  + 60), (ushort)(c.V1));
                                a.WriteU16((uint)(uint)((long)(c.V0)  + 22), (ushort)(c.A1));
                                c.RA = 2149361784;
                                func_801C6BEC(c, m);
                            }
                        }
                    }
                }
            }
            c.RA = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }
        
        #pragma warning disable CA1822
        #pragma warning restore CA1822
        /// <summary>
        /// Fills the entity in A2 from the id in A0 and the source entity in A1: the target goes
        /// through TE2_DestroyEntity first, then gets the id, a table word chosen by the id and
        /// fields copied from the source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_MakeEntityFromId(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // A0, A1 and A2 move into S0, S2 and S1 so they survive the TE2_DestroyEntity call.
            c.SP -= 32;
            a.WriteU32((uint)(c.SP + 24), c.S2);
            c.S2 = c.A1;
            a.WriteU32((uint)(c.SP + 20), c.S1);
            c.S1 = c.A2;
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 28), c.RA);
            c.A0 = c.S1;
            c.RA = 2149361840;
            TE2_DestroyEntity(c, m);
            // +38 keeps the id's low 16 bits, and those bits index a 4-byte table at base
            // 2149056512 + 1980; id 3 reads the word at offset 1980 + 12 = 1992 into +40.
            a.WriteU16((uint)(uint)((long)(c.S1)  + 38), (ushort)(c.S0));
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU32((uint)(c.At + 1980));
            a.WriteU32((uint)(uint)((long)(c.S1)  + 40), c.V0);
            // Halfwords +2, +6, +90, +36 and +84 are copied unchanged from source to target.
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S2)  + 2));
            a.WriteU16((uint)(uint)((long)(c.S1)  + 2), (ushort)(c.V0));
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S2)  + 6));
            a.WriteU16((uint)(uint)((long)(c.S1)  + 6), (ushort)(c.V0));
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S2)  + 90));
            a.WriteU16((uint)(uint)((long)(c.S1)  + 90), (ushort)(c.V0));
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S2)  + 36));
            // +52 receives 3439329280 with bit 13 (8192) set, whatever the source holds.
            c.V1 = 3439329280;
            a.WriteU16((uint)(uint)((long)(c.S1)  + 36), (ushort)(c.V0));
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S2)  + 84));
            c.V1 = c.V1 | 8192;
            a.WriteU32((uint)(uint)((long)(c.S1)  + 52), (uint)(c.V1));
            a.WriteU16((uint)(uint)((long)(c.S1)  + 84), (ushort)(c.V0));
            // With bit 15 of the source's +22 set, the target's +22 comes from the source's +106;
            // with it clear, +22 is copied directly.
            c.V1 = a.ReadU16((uint)(uint)((long)(c.S2)  + 22));
            c.V0 = c.V1 & 32768;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S2)  + 106));
                a.WriteU16((uint)(uint)((long)(c.S1)  + 22), (ushort)(c.V0));
            }
            else
            {
                a.WriteU16((uint)(uint)((long)(c.S1)  + 22), (ushort)(c.V1));
            }
            c.RA = a.ReadU32((uint)(c.SP + 28));
            c.S2 = a.ReadU32((uint)(c.SP + 24));
            c.S1 = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }
        
        #pragma warning disable CA1822
        #pragma warning restore CA1822
        /// <summary>
        /// Spawns up to six entities from the shared entity pointer, giving all of them one random
        /// mode and one random angle and each a distinct index from 6 down to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_MakeExplosions(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 48;
            a.WriteU32((uint)(c.SP + 40), c.RA);
            a.WriteU32((uint)(c.SP + 36), c.S5);
            a.WriteU32((uint)(c.SP + 32), c.S4);
            a.WriteU32((uint)(c.SP + 28), c.S3);
            a.WriteU32((uint)(c.SP + 24), c.S2);
            a.WriteU32((uint)(c.SP + 20), c.S1);
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.RA = 2149362036;
            Random_te2(c, m);
            // S4 = low 2 bits of the first random value, 0 to 3; S3 = low 4 bits of the second ×
            // 256 − 2048, from −2048 to 1792 in steps of 256, so 5 gives 1280 − 2048 = −768.
            c.S4 = c.V0 & 3;
            c.RA = 2149362044;
            Random_te2(c, m);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 2048;
            c.S1 = 0;
            // S2 is the A0 for TE2_AllocEntity, with S2 + 6016 as A1; A0 is reset from S2 before
            // each pass because argument registers are not kept across calls.
            c.S2 = 2148007936;
            c.S2 = c.S2 - 11512;
            c.S5 = 6;
            c.A0 = c.S2;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016;
                c.RA = 2149362084;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero result means nothing was allocated; the pass still counts, so fewer than
                // six may be made.
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    // TE2_CreateEntityFromEntity gets 2 in A0, the shared entity in A1 and the new
                    // entity in A2.
                    c.A0 = 2;
                    c.A1 = 2147942400;
                    c.A1 = a.ReadU32((uint)(c.A1 - 15764));
                    c.A2 = c.S0;
                    c.RA = 2149362112;
                    TE2_CreateEntityFromEntity(c, m);
                    // Byte +133 = 6 − pass number, so passes 0 to 5 store 6 to 1; +128 and +132
                    // get the shared angle and mode.
                    c.V0 = c.S5 - c.S1;
                    a.WriteU8((uint)(uint)((long)(c.S0)  + 133), (byte)(uint)c.V0);
                    a.WriteU16((uint)(uint)((long)(c.S0)  + 128), (ushort)(c.S3));
                    a.WriteU8((uint)(uint)((long)(c.S0)  + 132), (byte)(uint)c.S4);
                }
                // Exactly six passes run, whatever the allocations return.
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)(c.S1) < 6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = a.ReadU32((uint)(c.SP + 40));
            c.S5 = a.ReadU32((uint)(c.SP + 36));
            c.S4 = a.ReadU32((uint)(c.SP + 32));
            c.S3 = a.ReadU32((uint)(c.SP + 28));
            c.S2 = a.ReadU32((uint)(c.SP + 24));
            c.S1 = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 48;
        }
        
        #pragma warning disable CA1822
        #pragma warning restore CA1822
        /// <summary>
        /// Per-call update: the setup pass derives an angle and speed from +128, +132 and +133 and
        /// sets the velocity words +8 and +12; every call may then damp that velocity, animate, and
        /// free the entity when animation ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32((uint)(c.SP + 20), c.S1);
            c.S1 = c.A0;
            a.WriteU32((uint)(c.SP + 24), c.RA);
            a.WriteU32((uint)(c.SP + 16), c.S0);
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S1)  + 44));
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2284;
                c.RA = 2149362236;
                TE2_InitializeEntity(c, m);
                c.V1 = a.ReadU8((uint)(uint)((long)(c.S1)  + 24));
                c.V0 = 2;
                a.WriteU16((uint)(uint)((long)(c.S1)  + 84), (ushort)(c.V0));
                c.V0 = 33206;
                a.WriteU16((uint)(uint)((long)(c.S1)  + 22), (ushort)(c.V0));
                c.V0 = 112;
                a.WriteU8((uint)(uint)((long)(c.S1)  + 108), (byte)(uint)c.V0);
                c.V0 = 192;
                a.WriteU16((uint)(uint)((long)(c.S1)  + 36), (ushort)(c.V0));
                // Bytes +24 and +25 are OR-ed with 48 and 12 and written back, so bits already set
                // there stay set.
                c.V0 = a.ReadU8((uint)(uint)((long)(c.S1)  + 25));
                c.V1 = c.V1 | 48;
                a.WriteU8((uint)(uint)((long)(c.S1)  + 24), (byte)(uint)c.V1);
                c.V1 = a.ReadU8((uint)(uint)((long)(c.S1)  + 132));
                c.V0 = c.V0 | 12;
                a.WriteU8((uint)(uint)((long)(c.S1)  + 25), (byte)(uint)c.V0);
                c.V0 = 1;
                // Mode 1 with index 4 or more lowers the index by 3 (adding 253 wraps the byte, so
                // 6 becomes 3) and turns the angle by −2048; smaller indexes are left alone.
                if (c.V1 == c.V0)
                {
                    c.V0 = 2;
                    c.V0 = a.ReadU8((uint)(uint)((long)(c.S1)  + 133));
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x2AAA0000;
                    }
                    else
                    {
                        c.A0 = 0x2AAA0000;
                        c.V0 = a.ReadU8((uint)(uint)((long)(c.S1)  + 133));
                        c.V1 = a.ReadU16((uint)(uint)((long)(c.S1)  + 128));
                        c.V0 = c.V0 + 253;
                        c.V1 = c.V1 - 2048;
                        a.WriteU8((uint)(uint)((long)(c.S1)  + 133), (byte)(uint)c.V0);
                        a.WriteU16((uint)(uint)((long)(c.S1)  + 128), (ushort)(c.V1));
                    }
                }
                else
                {
                    // Mode 2 turns the angle by index × 192, so index 6 adds 1152; modes 0 and 3
                    // change nothing.
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x2AAA0000;
                        c.V0 = a.ReadU8((uint)(uint)((long)(c.S1)  + 133));
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16((uint)(uint)((long)(c.S1)  + 128));
                        c.V1 = c.V1 << 6;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16((uint)(uint)((long)(c.S1)  + 128), (ushort)(c.V0));
                    }
                    else
                    {
                        c.A0 = 0x2AAA0000;
                    }
                }
                // Speed = index × 320 / 24, done by multiplying by 0x2AAAAAAB, taking HI, shifting
                // right 2 and subtracting the sign bit to round toward zero. Index 6: 1920 gives
                // HI 320, then 80; index 1: 320 gives 53, then 13.
                c.V0 = a.ReadU8((uint)(uint)((long)(c.S1)  + 133));
                c.A0 = c.A0 | 43691;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                long speedProduct = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)speedProduct;
                c.HI = (uint)(speedProduct >> 32);
                // The angle is wrapped to 12 bits (0 to 4095), stored back in +128 and copied to
                // +30.
                c.V0 = a.ReadU16((uint)(uint)((long)(c.S1)  + 128));
                c.V0 = c.V0 & 4095;
                a.WriteU16((uint)(uint)((long)(c.S1)  + 128), (ushort)(c.V0));
                c.A0 = (uint)(short)a.ReadU16((uint)(uint)((long)(c.S1)  + 128));
                c.V1 = (uint)((int)(c.V1) >> 31);
                a.WriteU16((uint)(uint)((long)(c.S1)  + 30), (ushort)(c.V0));
                // S0 keeps the speed across the rsin and rcos calls, since callees preserve S
                // registers.
                c.S0 = c.HI;
                c.S0 = (uint)((int)(c.S0) >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149362472;
                SoTN_main.rsin(c, m);
                // +8 = speed × rsin(angle) and +12 = −speed × rcos(angle), each the low 32 bits of
                // the product.
                long sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                c.A0 = (uint)(short)a.ReadU16((uint)(uint)((long)(c.S1)  + 128));
                c.V0 = c.LO;
                a.WriteU32((uint)(c.S1 + 8), (uint)c.V0);
                c.RA = 2149362492;
                SoTN_main.rcos(c, m);
                long cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)cosProduct;
                c.HI = (uint)(cosProduct >> 32);
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                a.WriteU32((uint)(c.S1 + 12), (uint)c.V0);
            }
            // Once +80 is 13 or more, each call scales +8 and +12 to 3/4: 3 is added to a negative
            // value so the shift by 2 rounds toward zero, then the result is tripled. For −10: −7
            // >> 2 = −2, × 3 = −6; for 10: 2 × 3 = 6.
            c.V0 = a.ReadU16((uint)(uint)((long)(c.S1)  + 80));
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = a.ReadU32((uint)(c.S1 + 8));
                if ((int)(c.V1) < 0)
                {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)(c.V1) >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = a.ReadU32((uint)(c.S1 + 12));
                c.V0 = c.V0 + c.V1;
                if ((int)(c.A0) >= 0)
                {
                    a.WriteU32((uint)(c.S1 + 8), (uint)c.V0);
                }
                else
                {
                    a.WriteU32((uint)(c.S1 + 8), (uint)c.V0);
                    c.A0 = c.A0 + 3;
                }
                c.V1 = (uint)((int)(c.A0) >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU32((uint)(c.S1 + 12), (uint)c.V0);
            }
            // Same tail as TE2_InitializeUnkEntity, with the animation table at base plus 5572.
            c.RA = 2149362600;
            func_801C610C(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 5572;
            c.A1 = c.S1;
            c.RA = 2149362616;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 2149362632;
                TE2_DestroyEntity(c, m);
            }
            c.RA = a.ReadU32((uint)(c.SP + 24));
            c.S1 = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }
    }
}
