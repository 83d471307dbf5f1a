using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Adds each listed part's per-step change (+0xA6) to its angle (+0x9C), then places it via
        /// 0x8019ED80. a0 is a list of signed halfword part indices ending at 0; 0xFF entries are
        /// consumed but skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_polarPlacePartsWithAngvel(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 0x30;
            pm.WriteU32((c.SP + 0x20), c.S0);
            c.S0 = c.A0;
            pm.WriteU32((c.SP + 0x28), c.RA);
            pm.WriteU32((c.SP + 0x24), c.S1);
            c.V0 = (uint)((int)(short)pm.ReadU16(c.S0));
            c.V1 = (uint)((ushort)pm.ReadU16(c.S0));
            // An empty list, where the first entry is 0, places nothing.
            if (c.V0 == 0)
            {
                c.S1 = 255;  // 0xFF
            }
            else
            {
                c.S1 = 255;  // 0xFF
                c.V0 = ((uint)((ushort)c.V1)) << (0x10 & 31);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> (0x10 & 31));
                    if (c.V0 == c.S1)  // v0==0xFF, skip part
                    {
                        c.S0 += 0x2;
                    }
                    else
                    {
                        c.S0 += 0x2;
                        // This scales the index by 188 (0xBC) with shifts: (2v + v) << 4 is 48v,
                        // minus v is 47v, and the << 2 below makes 188v. Index 2 lands 376 bytes
                        // into the part array.
                        c.A0 = c.V0 << (0x1 & 31);
                        c.A0 += c.V0;

                        c.A0 <<= (0x4 & 31);
                        c.A0 -= c.V0;

                        c.V0 = (uint)(0x80070000u);
                        c.V0 = (uint)(pm.ReadU32((c.V0 - 0x3C48)));

                        c.A0 <<= (0x2 & 31);
                        c.A0 += c.V0;
                        // load val into v0(2 bytes)
                        c.V0 = pm.ReadU16((c.A0 + 0x9C));
                        // load val into v1(2 bytes)
                        c.V1 = pm.ReadU16((c.A0 + 0xA6));
                        // add and store
                        c.V0 += c.V1;
                        // The angle is written back as 16 bits, so it wraps at 0x10000.
                        pm.WriteU16((c.A0 + 0x9C), (ushort)c.V0);

                        c.RA = 0x8019EEB8u;
                        Dispatcher.Call(c, m, 0x8019ED80u);
                    }

                    // load val into v0(2 bytes)
                    c.V0 = (uint)((int)(short)pm.ReadU16(c.S0));
                    // load val into v1(2 bytes)
                    c.V1 = pm.ReadU16(c.S0);
                    if (c.V0 == 0) break;

                    c.V0 = c.V1 << (0x10 & 31);
                } while (true);

                // shift value as result
                c.V0 = c.V1 << (0x10 & 31);
            }
            // restore registers
            c.RA = pm.ReadU32((c.SP + 0x28));
            c.S1 = pm.ReadU32((c.SP + 0x24));
            c.S0 = pm.ReadU32((c.SP + 0x20));
            // reset stack pointer and return 
            c.SP += 0x30;
            return;

        }
        /// <summary>
        /// Sets up a turn for one part: a0 is the part record, a1 the target angle, a2 the step
        /// count. The target goes to +0xA4 and the per-step change to +0xA6, which the angvel
        /// placer adds to +0x9C on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019EEE0(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = pm.ReadU16((c.A0 + 0x9C));
            c.T0 = c.A1 - c.V0;
            c.V0 = c.T0 << (0x10 & 31);
            c.V0 = (uint)((int)c.V0 >> (0x10 & 31));

            // The difference is wrapped onto a 0x1000-unit circle so the part turns the short way
            // round. For example, current 100 and target 4000 give 3900, which becomes 3900 - 4096
            // = -196.
            c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A3 = c.T0;
            }
            else
            {
                c.A3 = c.T0;
                c.A3 += 0xFFFFF000;
            }

            c.V0 = c.A3 << (0x10 & 31);
            c.V0 = (uint)((int)c.V0 >> (0x10 & 31));

            // There is one correction each way. With both angles inside 0..0xFFF the result always
            // lands in -2048..2048.
            c.V0 = (uint)(((int)c.V0 < -2048) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = c.A2 << (0x10 & 31);
            }
            else
            {
                c.V1 = c.A2 << (0x10 & 31);
                c.A3 += 0x1000;
            }

            // Both operands are sign-extended from 16 bits and the quotient truncates toward zero.
            // So -196 over 4 steps gives -49 each and reaches the target exactly, but 100 over 3
            // gives 33 and ends one short.
            c.V0 = c.A3 << (0x10 & 31);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            if (c.V1 != 0)
            {
                // div - signed
                if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu)
                {
                    c.LO = 0x80000000u;
                    c.HI = 0;
                }
                else
                {
                    long num = (long)((int)c.V0 / (int)c.V1);
                    c.LO = (uint)num;

                    long mod = (long)((int)c.V0 % (int)c.V1);
                    c.HI = (uint)mod;
                }
            }
            // With a zero step count LO is left unchanged by the division, so after Break returns
            // the step stored is whatever LO held before.
            if (c.V1 == 0)
            {
                // Divide by zero break
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At)
            {
                c.At = (uint)0x80000000;
            }
            else
            {
                c.At = (uint)0x80000000;

                if (c.V0 == c.At)
                {
                    // Divide overflow break
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            // The target is stored as passed, without the wrap applied to the difference.
            pm.WriteU16((c.A0 + 0xA4), (ushort)c.A1);
            pm.WriteU16((c.A0 + 0xA6), (ushort)c.V0);
        }

        /// <summary>
        /// Starts a turn for every part in a 0-terminated index list at a0. a1 points at a keyframe
        /// record: its first halfword is the step count shared by all parts, and its word at +4
        /// points to target angles, one halfword per index entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019EF60(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 0x30;
            pm.WriteU32((c.SP + 0x20), c.S0);
            pm.WriteU32((c.SP + 0x28), c.S2);

            c.S2 = c.A1;
            pm.WriteU32((c.SP + 0x2C), c.RA);
            pm.WriteU32((c.SP + 0x24), c.S1);

            c.S1 = pm.ReadU32((c.S2 + 0x4));

            c.S0 = c.A0;

            while (true)
            {
                // load val into v0(2 bytes)
                c.V0 = (uint)((int)(short)pm.ReadU16(c.S0));
                // load val into v1(2 bytes)
                c.V1 = pm.ReadU16(c.S0);

                // stop on zero
                if (c.V0 == 0) break;
                c.V0 = c.V1 << (0x10 & 31);

                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> (0x10 & 31));
                c.V0 = 0xFF;
                // 0xFF marks a slot with no part. It is compared after sign extension, so only
                // exactly 0x00FF skips.
                if (c.V1 == c.V0)
                {
                    c.S0 += 0x2;
                }
                else
                {
                    c.S0 += 0x2;
                    c.A0 = c.V1 << (0x1 & 31);

                    // + V1
                    c.A0 += c.V1;

                    c.A0 <<= (0x4 & 31);

                    // - V1
                    c.A0 -= c.V1;

                    c.A0 <<= (0x2 & 31);


                    // 0x80070000 - 0x3C48 = 0x8006C3B8
                    c.V0 = 0x80070000;
                    c.V0 = pm.ReadU32((c.V0 - 0x3C48));


                    c.A1 = (uint)((int)(short)(pm.ReadU16((c.S1))));
                    c.A2 = (uint)((int)(short)(pm.ReadU16((c.S2))));

                    c.A0 += c.V0;

                    c.RA = 0x8019EFC0u;
                    func_8019EEE0(c, m);
                }

                // This also advances past skipped 0xFF entries, so target angles stay aligned with
                // index positions.
                c.S1 += 0x2;
            }

            // shift value as result
            c.V0 = c.V1 << (0x10 & 31);

            // restore and return
            c.RA = pm.ReadU32((c.SP + 0x2C));
            c.S2 = pm.ReadU32((c.SP + 0x28));
            c.S1 = pm.ReadU32((c.SP + 0x24));
            c.S0 = pm.ReadU32((c.SP + 0x20));
            c.SP += 0x30;
            return;
        }

        /// <summary>
        /// Runs timer slot a2 through a table of 8-byte keyframe records at a1 for the parts listed
        /// at a0. Per slot, the halfword at +0xB0 + 2*a2 of the shared block is the record index
        /// and +0xB4 + 2*a2 is the count left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019EFF0(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = (uint)(pm.ReadU32((c.V0 - 0x3C48)));

            c.SP -= 0x20;
            pm.WriteU32((c.SP + 0x14), c.S1);

            c.S1 = c.A2 << (0x1 & 31);

            pm.WriteU32((c.SP + 0x18), c.RA);
            pm.WriteU32((c.SP + 0x10), c.S0);

            c.V0 = c.S1 + c.V0;
            c.V1 = pm.ReadU16((c.V0 + 0xB0));
            c.V0 = pm.ReadU16((c.V0 + 0xB4));

            // Record index times 8 gives the record offset; index 3 is 24 bytes into the table.
            c.V1 <<= 3;
            // A count of 0 means the current record has not started: its turns are set up, then
            // its step count is loaded as the countdown.
            if (c.V0 != 0)
            {
                c.S0 = c.A1 + c.V1;
            }
            else
            {
                c.S0 = c.A1 + c.V1;

                c.A1 = c.S0;

                c.RA = 0x8019F02Cu;
                func_8019EF60(c, m);

                // The pointer is reloaded because V0 does not survive the call.
                c.V0 = 0x80070000u;
                c.V0 = (uint)(pm.ReadU32((c.V0 - 0x3C48)));
                c.V1 = (uint)((pm.ReadU16((c.S0))));

                c.V0 = c.S1 + c.V0;
                pm.WriteU16((c.V0 + 0xB4), (ushort)c.V1);
            }

            c.V0 = 0x80070000u;
            c.V0 = (uint)(pm.ReadU32((c.V0 - 0x3C48)));

            c.A2 = c.S1 + c.V0;
            c.V0 = pm.ReadU16((c.A2 + 0xB4));

            // The count is decremented on the same call that loaded it, so a record with count 4
            // spans this call and three more.
            c.V0 = c.V0 - 1;
            pm.WriteU16((c.A2 + 0xB4), (ushort)c.V0);

            c.V0 = (uint)((ushort)c.V0);
            if (c.V0 == 0)
            {
                // If the next record's count is 0 it ends the table and the index wraps to the
                // first record; otherwise the index moves on to the next record.
                c.V0 = (uint)((int)(short)pm.ReadU16((c.S0 + 0x8)));
                if (c.V0 == 0)
                {
                    pm.WriteU16((c.A2 + 0xB0), (ushort)0);
                }
                else
                {
                    c.V0 = pm.ReadU16((c.A2 + 0xB0));
                    c.V0 = c.V0 + 1;
                    pm.WriteU16((c.A2 + 0xB0), (ushort)c.V0);
                }
            }
            c.RA = pm.ReadU32((c.SP + 0x18));
            c.S1 = pm.ReadU32((c.SP + 0x14));
            c.S0 = pm.ReadU32((c.SP + 0x10));
            c.SP += 0x20;
            return;
        }
        /// <summary>
        /// Sets the shared block's state halfword +0x2C to a0, and clears +0x2E, +0x50, +0x52 and
        /// every halfword from +0xB0 to +0xBB. V1 ends at base + 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F0AC(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = (uint)(pm.ReadU32((c.V0 - 0x3C48)));

            c.A1 = 0x0;

            c.V1 = c.V0;
            pm.WriteU16((c.V1 + 0x2C), (ushort)c.A0);

            pm.WriteU16((c.V1 + 0x2E), (ushort)0);
            pm.WriteU16((c.V1 + 0x50), (ushort)0);
            pm.WriteU16((c.V1 + 0x52), (ushort)0);
            while (true)
            {
                Interrupts.Poll(c, m);
                pm.WriteU16((c.V1 + 0xB0), (ushort)0);
                pm.WriteU16((c.V1 + 0xB4), (ushort)0);
                c.A1 += 0x1;
                c.V0 = (uint)(((int)c.A1 < 4) ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 += 0x2;
            }

            // finish func call
            c.V1 += 0x2;
            return;
        }
        /// <summary>
        /// Does the same clearing of +0xB0..+0xBB without touching the state fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F0EC(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.A0 = 0x0;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(pm.ReadU32((c.V1 - 0x3C48)));
            while (true)
            {
                Interrupts.Poll(c, m);
                pm.WriteU16((c.V1 + 0xB0), (ushort)0);
                pm.WriteU16((c.V1 + 0xB4), (ushort)0);
                c.A0 += 0x1;
                c.V0 = (uint)(((int)c.A0 < 4) ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 += 0x2;
            }
            // finish func call
            c.V1 += 0x2;

            return;
        }
        /// <summary>
        /// Places each part in a 0-terminated index list via 0x8019ED80 without turning it. There
        /// is no 0xFF skip here; a part is passed over when its byte at +0xA8 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_polarPlacePartsList(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 0x28;
            pm.WriteU32((c.SP + 0x20), c.S0);
            c.S0 = c.A0;
            pm.WriteU32((c.SP + 0x24), c.RA);
            while (true)
            {
                c.V0 = (uint)((int)(short)pm.ReadU16((c.S0)));
                c.V1 = pm.ReadU16(c.S0);
                if (c.V0 == 0) break;
                c.V1 = c.V1 << (0x10 & 31);

                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V1 >> (0x10 & 31));

                c.V0 = c.V1 << (0x1 & 31);
                c.V0 += c.V1;
                c.V0 <<= (0x4 & 31);

                c.V0 -= c.V1;

                c.V1 = 0x80070000;
                c.V1 = pm.ReadU32((c.V1 - 0x3C48));

                c.V0 <<= (0x2 & 31);

                c.A0 = c.V0 + c.V1;
                c.V0 = (pm.ReadU8((c.A0 + 0xA8)));

                if (c.V0 != 0)
                {
                    c.S0 += 0x2;
                }
                else
                {
                    c.S0 += 0x2;

                    c.RA = 0x8019F16Cu;
                    Dispatcher.Call(c, m, 0x8019ED80u);
                }
            }

            // shift val for clear 
            c.V1 = c.V1 << (0x10 & 31);

            c.RA = pm.ReadU32((c.SP + 0x24));
            c.S0 = pm.ReadU32((c.SP + 0x20));
            c.SP += 0x28;
            return;
        }


        /// <summary>
        /// Spawns six entities with id 0x1F, copied from the shared block's entity. One random
        /// value from 0..3 and one random angle are shared by all six.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F190(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP -= 0x28;
            pm.WriteU32((c.SP + 0x24), c.RA);
            pm.WriteU32((c.SP + 0x20), c.S4);
            pm.WriteU32((c.SP + 0x1C), c.S3);
            pm.WriteU32((c.SP + 0x18), c.S2);
            pm.WriteU32((c.SP + 0x14), c.S1);
            pm.WriteU32((c.SP + 0x10), c.S0);

            c.RA = 0x8019F1B0u;
            Random_rbo2(c, m);

            c.S4 = c.V0 & 0x3;

            c.RA = 0x8019F1B8u;
            Random_rbo2(c, m);

            c.V0 = c.V0 & 0xF;
            c.V0 <<= 0x8;
            // (random & 0xF) << 8, minus 2048, spans -2048..1792 in steps of 256. A nibble of 5
            // gives 1280 - 2048 = -768.
            c.S3 = c.V0 - 2048;



            c.S1 = 0x0;
            c.S2 = 0x80080000u;
            c.S2 -= 10152;
            c.A0 = c.S2;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The search range is 6016 bytes, which is 32 records of 0xBC starting at
                // 0x8007D858.
                c.A1 = c.S2 + 6016;

                c.RA = 0x8019F1DCu;
                RBO2_AllocEntity(c, m);


                c.S0 = c.V0;
                // When no slot is free this piece is skipped but the counter still advances. Later
                // pieces keep their 6 - i numbers, and fewer than six may appear.
                if (c.S0 == 0)
                {
                    c.A0 = 0x1F;
                }
                else
                {
                    // if entity alloc != null

                    c.A0 = 0x1F;
                    c.A1 = 0x80070000;
                    c.A1 = pm.ReadU32((c.A1 - 0x3C48));

                    c.A2 = c.S0;
                    c.RA = 0x8019F1F8u;
                    RBO2_CreateEntityFromEntity(c, m);

                    // +0x89 counts down 6, 5, ... 1 over the pieces.
                    c.V0 = 0x6;
                    c.V0 -= c.S1;
                    pm.WriteU8((c.S0 + 0x89), (byte)c.V0);

                    pm.WriteU8((c.S0 + 0x88), (byte)c.S4);

                    c.V1 = 0x80070000;
                    c.V1 = pm.ReadU32((c.V1 - 0x3C48));


                    c.V0 = 0x2;
                    pm.WriteU16((c.S0 + 0x30), (ushort)c.V0);

                    pm.WriteU16((c.S0 + 0x84), (ushort)c.S3);

                    // This sets the value one above the source's +0x24.
                    c.V0 = pm.ReadU16((c.V1 + 0x24));
                    c.V0 += 1;
                    pm.WriteU16((c.S0 + 0x24), (ushort)c.V0);
                }
                // move onto next entity
                c.S1 += 0x1;
                c.V0 = (uint)(((int)c.S1 < 0x6) ? 1 : 0);
                if (c.V0 == 0) break;

                // continue creation loop
                c.A0 = c.S2;
            }

            // Exit function
            c.A0 = c.S2;

            c.RA =       pm.ReadU32((c.SP + 0x24));
            c.S4 =       pm.ReadU32((c.SP + 0x20));
            c.S3 =       pm.ReadU32((c.SP + 0x1C));
            c.S2 =       pm.ReadU32((c.SP + 0x18));
            c.S1 =       pm.ReadU32((c.SP + 0x14));
            c.S0 =       pm.ReadU32((c.SP + 0x10));
            c.SP +=              0x28;
            return;


        }

        /// <summary>
        /// Per-call update of a spawned piece, switched on its state halfword +0x2C: 0 sets it up,
        /// 1 and 2 move and animate it, and other states do nothing. +0x2E stays 0 until a state's
        /// first-call setup has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F260(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            bool animate = false;
            c.SP -= 0x20;
            pm.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = c.A0;

            pm.WriteU32((c.SP + 0x18), c.RA);
            pm.WriteU32((c.SP + 0x14), c.S1);

            c.V1 = pm.ReadU16((c.S0 + 0x2C));

            c.V0 = 0x1;

            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;

                c.V0 = (pm.ReadU16((c.S0 + 0x2E)));
                if (c.V0 != 0)
                {
                    c.V1 = 0xFFFFC000;
                }
                else
                {
                    c.V1 = 0xFFFFC000;
                    c.V0 = (pm.ReadU16((c.S0 + 0x2E)));
                    // On the first call only, +0xC is set to 0xFFFFC000, which is -0x4000 as a
                    // signed word.
                    pm.WriteU32((c.S0 + 0xC), c.V1);

                    c.V0 = (c.V0 + 1);
                    pm.WriteU16((c.S0 + 0x2E), (ushort)c.V0);
                }

                c.RA = 0x8019F38Cu;
                Dispatcher.Call(c, m, 0x801A524Cu);
                animate = true;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 0x80180000;
                        c.A0 += 1088;
                        c.RA = 0x8019F2C0u;
                        RBO2_InitializeEntity(c, m);

                        c.A0 = (uint)((ushort)(pm.ReadU16((c.S0 + 0x30))));

                        c.V0 = 0x80180000;
                        c.V0 += 2884;
                        // The low nibble of +0x30 selects a 12-byte row of the table at 0x80180B44
                        // (nibble * 3 * 4). Nibble 2 reads the row at offset 24.
                        c.A0 = c.A0 & 0xF;
                        c.V1 = c.A0 << (0x1 & 31);

                        c.V1 += c.A0;

                        c.V1 = c.V1 << (0x2 & 31);

                        c.V1 = c.V1 + c.V0;
                        c.V0 = (pm.ReadU16((c.V1 + 0x4)));
                        c.V0 = c.V0 + 736;
                        pm.WriteU16((c.S0 + 0x16), (ushort)c.V0);

                        c.V0 = (pm.ReadU8((c.V1 + 0x6)));
                        pm.WriteU8((c.S0 + 0x18), (byte)c.V0);


                        c.V0 = (pm.ReadU16((c.V1)));
                        pm.WriteU16((c.S0 + 0x54), (ushort)c.V0);

                        c.V0 = (pm.ReadU16((c.V1 + 0x2)));
                        pm.WriteU16((c.S0 + 0x5A), (ushort)c.V0);

                        // The row's word at +8 becomes +0x80, the pointer later passed to
                        // RBO2_AnimateEntity.
                        c.V0 = pm.ReadU32((c.V1 + 0x8));
                        c.V1 = pm.ReadU16((c.S0 + 0x30));

                        // The next state is nibble + 1, so nibble 0 leads to state 1, nibble 1 to
                        // state 2, and larger nibbles to states this routine leaves idle.
                        c.A0 = c.A0 + 0x1;
                        pm.WriteU16((c.S0 + 0x2C), (ushort)c.A0);

                        pm.WriteU32((c.S0 + 0x80), c.V0);
                        // A nonzero high byte of +0x30 overrides +0x24.
                        c.V0 = c.V1 & 0xFF00;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V0 >> (0x8 & 31);
                        }
                        else
                        {
                            c.V0 = c.V0 >> (0x8 & 31);
                            pm.WriteU16((c.S0 + 0x24), (ushort)c.V0);
                        }

                        c.V0 = (pm.ReadU16((c.S0 + 0x30)));

                        // Any bit set in 0xF0 replaces the row's values for +0x16 and +0x18 and
                        // sets +0x14 to 1.
                        c.V0 = c.V0 & 0xF0;

                        if (c.V0 == 0)
                        {
                            c.V0 = 0x819F;
                        }
                        else
                        {
                            c.V0 = 0x819F;
                            pm.WriteU16((c.S0 + 0x16), (ushort)c.V0);

                            c.V0 = 0x10;
                            pm.WriteU8((c.S0 + 0x18), (byte)c.V0);

                            c.V0 = 1;
                            pm.WriteU16((c.S0 + 0x14), (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (pm.ReadU16((c.S0 + 0x2E)));
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x8;
                        }
                        else
                        {
                            c.V0 = 0x8;
                            pm.WriteU8((c.S0 + 0x19), (byte)c.V0);

                            c.V0 = 0x60;
                            pm.WriteU8((c.S0 + 0x6C), (byte)c.V0);

                            c.RA = 0x8019F3B4u;
                            Random_rbo2(c, m);

                            c.V0 = c.V0 & 0x1;
                            pm.WriteU16((c.S0 + 0x14), (ushort)c.V0);

                            c.RA = 0x8019F3C0u;
                            Random_rbo2(c, m);

                            // A0 becomes 0xFFFD8000, which is -0x28000.
                            c.A0 = 0xFFFD0000;
                            c.A0 = c.A0 | 0x8000;
                            // This computes (r << 8) - 0x8000; r = 0x40 gives -0x4000.
                            c.V0 <<= 0x8;
                            c.V1 = 0xFFFF8000;
                            c.V0 = c.V0 + c.V1;
                            pm.WriteU32((c.S0 + 0x8), c.V0);
                            pm.WriteU32((c.S0 + 0xC), c.A0);

                            c.RA = 0x8019F3E0u;
                            Random_rbo2(c, m);

                            // This computes -(r << 4) - 4096; r = 0x40 gives -0x1400. The result
                            // is added to +0xC on every call below.
                            c.V0 <<= 0x4;
                            c.V0 = 0u - c.V0;
                            c.V1 = pm.ReadU16((c.S0 + 0x2E));
                            c.V0 = c.V0 - 4096;
                            pm.WriteU32((c.S0 + 0x8C), c.V0);

                            c.V1 = c.V1 + 1;
                            pm.WriteU16((c.S0 + 0x2E), (ushort)c.V1);
                        }

                        c.RA = 0x8019F404u;
                        Dispatcher.Call(c, m, 0x801A524Cu);

                        c.V0 = (pm.ReadU32((c.S0 + 0xC)));
                        c.V1 = (pm.ReadU8((c.S0 + 0x6C)));
                        c.A0 = (pm.ReadU32((c.S0 + 0x8C)));
                        // Adding 0xFF to the byte lowers it by one. From 0x60 it reaches 0 after
                        // 96 calls, then wraps to 0xFF.
                        c.V1 = (c.V1 + 0xFF);
                        pm.WriteU8((c.S0 + 0x6C), (byte)c.V1);

                        c.V1 = (pm.ReadU32((c.S0 + 0x50)));
                        c.V0 = (c.V0 + c.A0);
                        pm.WriteU32((c.S0 + 0xC), c.V0);

                        c.V0 = 0x8;
                        // On each call while +0x50 equals 8, a child is spawned with +0x30 = 1, so
                        // it enters state 2, and with +0x24 one below this piece's.
                        if (c.V1 == c.V0)
                        {
                            // The search range is 0x800762D8..0x8007EFD8, which is 36096 bytes or
                            // 192 records of 0xBC.
                            c.A0 = 0x80070000;
                            c.A0 = (c.A0 + 25304);
                            c.A1 = 0x80080000u;
                            c.A1 = (c.A1 - 4136);

                            c.RA = 0x8019F448u;
                            RBO2_AllocEntity(c, m);

                            c.S1 = c.V0;
                            if (c.S1 == 0)
                            {
                                c.A0 = (31);
                            }
                            else
                            {
                                c.A0 = 31;
                                c.A1 = c.S0;
                                c.A2 = c.S1;
                                c.RA = 0x8019F460u;
                                RBO2_CreateEntityFromEntity(c, m);

                                c.V0 = (1);
                                pm.WriteU16((c.S1 + 0x30), (ushort)c.V0);

                                c.V0 = (pm.ReadU16((c.S0 + 0x24)));
                                c.V0 = (c.V0 - 1);
                                pm.WriteU16((c.S1 + 0x24), (ushort)c.V0);
                            }
                        }
                        animate = true;
                    }
                }
            }

            if (animate)
            {
                c.A0 = (pm.ReadU32((c.S0 + 0x80)));
                c.A1 = c.S0;
                c.RA = 0x8019F484u;
                RBO2_AnimateEntity(c, m);

                // When RBO2_AnimateEntity returns 0, the piece is passed to 0x801A4E98.
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8019F494u;
                    Dispatcher.Call(c, m, 0x801A4E98u);
                }
            }

            c.RA = pm.ReadU32((c.SP + 0x18));
            c.S1 = pm.ReadU32((c.SP + 0x14));
            c.S0 = pm.ReadU32((c.SP + 0x10));
            c.SP += 0x20;
            return;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F4AC(CpuContext c, IMemory m)
        {
            RandoPatch.func_8019F4AC(c, m);
        }
    }
}
