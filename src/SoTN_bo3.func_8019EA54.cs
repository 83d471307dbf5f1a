/*
 * Three per-frame handlers for an entity that owns a linked chain of 52-byte nodes. Each handler
 * starts the same way when the halfword at entity+44 is zero. It runs BO3_InitializeEntity and
 * asks an indirect routine for a block index. On -1 it destroys the entity; otherwise it stores
 * the chain head at entity+124 and marks every node free with state 8 at node+50. On later calls
 * each handler bumps the counter at entity+128 and reads two signed globals. It then claims free
 * nodes and seeds them, and steps every active node until a timer or fade ends and returns it to
 * state 8.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{


    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Handler whose new nodes start with downward velocity 0x40000 at +28 that shrinks by a
        /// random step each frame; a claimed node lives for 32 updates. The entity pointer arrives
        /// in A0 and is kept in S2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019EA54(CpuContext c, IMemory m)
        {
            PSMemory a =(PSMemory) m;
            // Reserves a 48-byte frame on the emulated stack and saves RA and S0–S6, which this
            // routine reuses; L0 restores them in the same slots.
            c.SP = c.SP - 48U;
            a.WriteU32(c.SP + 24U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 44U, c.RA);
            a.WriteU32(c.SP + 40U, c.S6);
            a.WriteU32(c.SP + 36U, c.S5);
            a.WriteU32(c.SP + 32U, c.S4);
            a.WriteU32(c.SP + 28U, c.S3);
            a.WriteU32(c.SP + 20U, c.S1);
            a.WriteU32(c.SP + 16U, c.S0);
            // A zero halfword at +44 marks an entity that has not been set up yet, so the setup
            // block runs only then.
            c.V0 = a.ReadU16(c.S2 + 44U);
            if (c.V0 == 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1380U;
                c.RA = 2149182108U;
                BO3_InitializeEntity(c, m);
                // Arguments for the indirect call below: A0 = 1 and A1 = 128; the routine's
                // address is read from a fixed global word.
                c.A0 = 1U;
                a.WriteU16(c.S2 + 84U, 0);
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14408U);
                c.A1 = 128U;
                c.RA = 2149182136U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The shift pair keeps only the low 16 bits of the result as a signed value, so
                // 0xFFFF becomes -1, which means no block was given.
                c.V0 = (uint)((int)(c.V0) <<  16);
                c.A0 = (uint)(((int)(c.V0) >> 16));
                c.V0 = unchecked((uint)-1);
                if (c.A0 != c.V0)
                {
                    c.V0 = (uint)((int)(c.A0) <<  1);
                }
                else
                {
                    c.V0 = (uint)((int)(c.A0) <<  1);
                    c.A0 = c.S2;
                    c.RA = 2149182164U;
                    // Without a block there is no chain to drive, so the entity is destroyed and
                    // every per-frame step is skipped by jumping to the epilogue.
                    DestroyEntity_bo3(c, m);
                    goto L0;
                }
                // Builds index*52 in four steps: 2i+i = 3i, <<2 = 12i, +i = 13i, <<2 = 52i. For
                // index 3, the first node sits 156 bytes past the table base.
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)(c.V0) <<  2);
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)(c.V0) <<  2);
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S2 + 52U);
                c.V1 = 8388608U;
                // entity+100 keeps the index and entity+124 keeps the head node, which later steps
                // reread each frame. Bit 0x800000 is also ORed into the word at +52.
                a.WriteU32(c.S2 + 100U, c.A0);
                a.WriteU32(c.S2 + 124U, c.S0);
                c.V0 = c.V0 | c.V1;
                // Walks the chain through the next pointer in each node's first word and sets +38
                // = 108 and +50 = 8, so every node starts free.
                if (c.S0 == 0U)
                {
                    a.WriteU32(c.S2 + 52U, c.V0);
                }
                else
                {
                    a.WriteU32(c.S2 + 52U, c.V0);
                    c.V1 = 108U;
                    c.V0 = 8U;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c,m);
                        a.WriteU16(c.S0 + 38U, (ushort)c.V1);
                        a.WriteU16(c.S0 + 50U, (ushort)c.V0);
                        c.S0 = a.ReadU32(c.S0);
                    }
                    while (c.S0 != 0U);
                }
            }
            // S6 and V1 are two signed 16-bit globals; S6 shifts the spawn X and V1 gates spawning
            // and sets the spawn Y.
            c.S0 = a.ReadU32(c.S2 + 124U);
            c.S6 = 2147942400U;
            c.S6 = (uint)((short)a.ReadU16(c.S6 + 12430U));
            c.V0 = a.ReadU16(c.S2 + 128U);
            c.V1 = 2147942400U;
            c.V1 = (uint)((short)a.ReadU16(c.V1 + 12434U));
            // The frame counter at +128 is incremented but not otherwise used here.
            c.V0 = c.V0 + 1U;
            a.WriteU16(c.S2 + 128U, (ushort)c.V0);
            // Spawning happens only when V1 is at least 1233.
            c.V0 = (uint)(((int)c.V1 < 1233) ? 1 : 0);
            if (c.V0 == 0U)
            {
                // S5 = 1456 - V1 is the base Y for new nodes, S4 = 128 is the start value for
                // bytes +4..+6, and S3 = 2 is the active state.
                c.S5 = 1456U;
                c.S5 = c.S5 - c.V1;
                c.S1 = 0U;
                c.S4 = 128U;
                c.S3 = 2U;
                // Four passes, each claiming at most one free node. S0 is not reset between
                // passes, so a pass resumes at the node just claimed; that node now has state 2
                // and is skipped, so passes take successive free nodes. Once the chain runs out,
                // the remaining passes do nothing.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    if (c.S0 != 0U)
                    {
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                            c.V1 = a.ReadU16(c.S0 + 50U);
                            c.V0 = 8U;
                            if (c.V1 == c.V0)
                            {
                                a.WriteU8(c.S0 + 5U, (byte)c.S4);
                                a.WriteU8(c.S0 + 6U, (byte)c.S4);
                                a.WriteU8(c.S0 + 4U, (byte)c.S4);
                                c.RA = 2149182364U;
                                Recompiled.SoTN_main.rand(c, m);
                                c.V1 = 780861440U;
                                c.V1 = c.V1 | 41705U;
                                {
                                    // Signed multiply into HI:LO. HI>>1, minus the sign bit, is
                                    // rand/11; the next lines rebuild 11*q and subtract it,
                                    // leaving rand mod 11.
                                    long r_ = ((long)((int)(c.V0)) * (long)((int)(c.V1))); c.LO = (uint)r_; c.HI = (uint)((ulong)r_ >> 32);
                                }
                                c.V1 = (uint)(((int)c.V0) >> 31);
                                c.A0 = c.HI;
                                c.A0 = (uint)(((int)c.A0) >> 1);
                                c.A0 = c.A0 - c.V1;
                                c.V1 = (uint)((int)(c.A0) <<  1);
                                c.V1 = c.V1 + c.A0;
                                c.V1 = (uint)((int)(c.V1) <<  2);
                                c.V1 = c.V1 - c.A0;
                                c.V0 = c.V0 - c.V1;
                                // (rand mod 11)*4 gives 0..40 in steps of 4.
                                c.V0 = (uint)((int)(c.V0) <<  2);
                                c.V1 = c.S6 - 191U;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 + c.S1;
                                // X = 4*(rand mod 11) + 191 - S6 + pass. Example: S6 = 100,
                                // remainder 5, pass 1 gives 20 + 91 + 1 = 112.
                                a.WriteU16(c.S0 + 8U, (ushort)c.V0);
                                c.RA = 2149182436U;
                                Recompiled.SoTN_main.rand(c, m);
                                // Y jitter of (rand & 7) - 4, so the node starts between S5-4 and
                                // S5+3.
                                c.V0 = c.V0 & 7U;
                                c.V0 = c.V0 - 4U;
                                c.V0 = c.S5 + c.V0;
                                a.WriteU16(c.S0 + 10U, (ushort)c.V0);
                                // Resets the 32-bit accumulators at +16/+20 whose upper halves the
                                // update copies into +8/+10. Sets velocities to +24 = 0 and +28 =
                                // 0x40000, and both +12/+13 bytes to 2.
                                c.V0 = 262144U;
                                a.WriteU16(c.S0 + 20U, 0);
                                a.WriteU16(c.S0 + 16U, 0);
                                a.WriteU8(c.S0 + 13U, (byte)c.S3);
                                a.WriteU8(c.S0 + 12U, (byte)c.S3);
                                a.WriteU32(c.S0 + 28U, c.V0);
                                a.WriteU32(c.S0 + 24U, 0U);
                                c.RA = 2149182484U;
                                Recompiled.SoTN_main.rand(c, m);
                                // +44 = 16384 minus a multiple of 16 between 0 and 4080, so the
                                // per-frame reduction of +28 is 12304..16384.
                                c.V0 = c.V0 & 4080U;
                                c.V1 = 16384U;
                                c.V1 = c.V1 - c.V0;
                                a.WriteU32(c.S0 + 44U, c.V1);
                                c.RA = 2149182504U;
                                Recompiled.SoTN_main.rand(c, m);
                                // (rand & 0x1F00) - 3968 gives -3968..3968 in steps of 256; the
                                // update subtracts this from +24 each frame.
                                c.V0 = c.V0 & 7936U;
                                c.V0 = c.V0 - 3968U;
                                a.WriteU32(c.S0 + 40U, c.V0);
                                c.V0 = 32U;
                                // Lifetime timer of 32 updates; state 2 marks the node active.
                                a.WriteU16(c.S0 + 14U, (ushort)c.V0);
                                a.WriteU16(c.S0 + 50U, (ushort)c.S3);
                                // Stops the chain walk so that one pass claims one node.
                                break;
                            }
                            c.S0 = a.ReadU32(c.S0);
                        }
                        while (c.S0 != 0U);
                    }
                    c.S1 = c.S1 + 1U;
                    c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
                }
                while (c.V0 != 0U);
            }
            // Update walk: steps each node whose state is not 8 and leaves free ones alone.
            c.S0 = a.ReadU32(c.S2 + 124U);
            if (c.S0 == 0U)
            {
                c.A3 = 8U;
            }
            else
            {
                c.A3 = 8U;
                c.T0 = 65535U;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.V0 = a.ReadU16(c.S0 + 50U);
                    if (c.V0 != c.A3)
                    {
                        // Copies the halfwords at +10 and +8 into +22 and +18. These lie inside
                        // the 32-bit words at +20 and +16, so the word adds below change them, and
                        // the values read back become the new +8/+10.
                        c.V0 = a.ReadU16(c.S0 + 10U);
                        c.V1 = a.ReadU16(c.S0 + 8U);
                        c.A1 = a.ReadU16(c.S0 + 14U);
                        c.A2 = a.ReadU32(c.S0 + 28U);
                        c.A0 = a.ReadU32(c.S0 + 24U);
                        a.WriteU16(c.S0 + 22U, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 28U);
                        a.WriteU16(c.S0 + 18U, (ushort)c.V1);
                        c.V1 = a.ReadU32(c.S0 + 44U);
                        // Adding 65535 and masking to 16 bits is a decrement of the timer at +14.
                        c.A1 = c.A1 + c.T0;
                        a.WriteU16(c.S0 + 14U, (ushort)c.A1);
                        // Each velocity is used before it changes: +20 += old +28 while +28 -=
                        // +44, and +16 += old +24 while +24 -= +40. Example: the first update adds
                        // 0x40000 to +20 and leaves +28 at 0x40000 - +44.
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.S0 + 28U, c.V0);
                        c.V0 = a.ReadU32(c.S0 + 20U);
                        c.V1 = a.ReadU32(c.S0 + 16U);
                        c.V0 = c.V0 + c.A2;
                        c.V1 = c.V1 + c.A0;
                        a.WriteU32(c.S0 + 16U, c.V1);
                        c.A2 = a.ReadU16(c.S0 + 18U);
                        c.A1 = c.A1 & 65535U;
                        a.WriteU32(c.S0 + 20U, c.V0);
                        c.V0 = a.ReadU32(c.S0 + 24U);
                        c.V1 = a.ReadU32(c.S0 + 40U);
                        c.A0 = a.ReadU16(c.S0 + 22U);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.S0 + 24U, c.V0);
                        a.WriteU16(c.S0 + 8U, (ushort)c.A2);
                        // A timer that has just reached zero returns the node to state 8; with the
                        // spawn value of 32, this happens on the 32nd update.
                        if (c.A1 != 0U)
                        {
                            a.WriteU16(c.S0 + 10U, (ushort)c.A0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 + 10U, (ushort)c.A0);
                            a.WriteU16(c.S0 + 50U, (ushort)c.A3);
                        }
                    }
                    c.S0 = a.ReadU32(c.S0);
                }
                while (c.S0 != 0U);
            }
            // Common exit, also reached straight from the destroy path. It restores the saved
            // registers and frees the 48-byte frame.
            L0:;
            c.RA = a.ReadU32(c.SP + 44U);
            c.S6 = a.ReadU32(c.SP + 40U);
            c.S5 = a.ReadU32(c.SP + 36U);
            c.S4 = a.ReadU32(c.SP + 32U);
            c.S3 = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 48U;
        }
        
        /// <summary>
        /// Handler that claims at most one node per frame, places it from a table, fades its bytes
        /// each update and frees it once they fall low. The entity pointer is kept in S1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019ED3C(CpuContext c, IMemory m)
        {
            PSMemory a =(PSMemory) m;
            // 32-byte frame; saves RA, S0, S1 and S2, which are restored at L4.
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28U, c.RA);
            a.WriteU32(c.SP + 24U, c.S2);
            a.WriteU32(c.SP + 16U, c.S0);
            c.V0 = a.ReadU16(c.S1 + 44U);
            // An entity already set up goes straight to the per-frame part at L2.
            if (c.V0 != 0U)
            {
                goto L2;
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1380U;
            c.RA = 2149182836U;
            BO3_InitializeEntity(c, m);
            // Same setup as func_8019EA54 but with A0 = 4 and A1 = 32 for the indirect call; a
            // 16-bit -1 result again destroys the entity.
            c.A0 = 4U;
            a.WriteU16(c.S1 + 84U, 0);
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14408U);
            c.A1 = 32U;
            c.RA = 2149182864U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)(c.V0) <<  16);
            c.A0 = (uint)(((int)(c.V0) >> 16));
            c.V0 = unchecked((uint)-1);
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)((int)(c.A0) <<  1);
                goto L1;
            }
            c.V0 = (uint)((int)(c.A0) <<  1);
            c.A0 = c.S1;
            c.RA = 2149182892U;
            DestroyEntity_bo3(c, m);
            // Skips every per-frame step after the entity is destroyed.
            goto L4;
            // Reached from the free-node search below with S0 on a free node, V1 = 1456 - second
            // global and S2 = first global. It seeds that one node and then jumps to the update at
            // L3.
            L0:;
            ZalriVel.Runtime.Interrupts.Poll(c,m);
            // The same base Y is written to +10, +22, +34 and +46.
            c.V0 = c.V1;
            a.WriteU16(c.S0 + 46U, (ushort)c.V0);
            a.WriteU16(c.S0 + 34U, (ushort)c.V0);
            a.WriteU16(c.S0 + 22U, (ushort)c.V0);
            a.WriteU16(c.S0 + 10U, (ushort)c.V0);
            c.RA = 2149182924U;
            Recompiled.SoTN_main.rand(c, m);
            // rand & 3 minus 9 gives a jitter of -9..-6, added to X below.
            c.V0 = c.V0 & 3U;
            // The signed counter at +128 (kept in 0..12 at L2) picks a halfword from a fixed table
            // at 2-byte stride; that entry scaled by 4 is the base X.
            c.V1 = (uint)((short)a.ReadU16(c.S1 + 128U));
            c.V0 = c.V0 - 9U;
            c.V1 = (uint)((int)(c.V1) <<  1);
            c.At = 2149056512U;
            c.At = (uint)(int)((uint)c.At + (uint)c.V1);
            c.A0 = a.ReadU16(c.At + 3084U);
            c.V1 = 255U;
            // Bytes +4..+6 and +16..+18 start at 255, and bytes +28..+30 and +40..+42 start at
            // 128; the update steps them down by 16 and by 8.
            a.WriteU8(c.S0 + 18U, (byte)c.V1);
            a.WriteU8(c.S0 + 17U, (byte)c.V1);
            a.WriteU8(c.S0 + 16U, (byte)c.V1);
            a.WriteU8(c.S0 + 6U, (byte)c.V1);
            a.WriteU8(c.S0 + 5U, (byte)c.V1);
            a.WriteU8(c.S0 + 4U, (byte)c.V1);
            c.V1 = 128U;
            a.WriteU8(c.S0 + 42U, (byte)c.V1);
            a.WriteU8(c.S0 + 41U, (byte)c.V1);
            a.WriteU8(c.S0 + 40U, (byte)c.V1);
            a.WriteU8(c.S0 + 30U, (byte)c.V1);
            a.WriteU8(c.S0 + 29U, (byte)c.V1);
            a.WriteU8(c.S0 + 28U, (byte)c.V1);
            c.V1 = c.S2 - 187U;
            a.WriteU8(c.S0 + 19U, 0);
            c.A0 = (uint)((int)(c.A0) <<  2);
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 + c.V0;
            // X = 4*entry - (S2 - 187) + jitter. Example: entry 10, S2 = 100, jitter -7 gives 40 -
            // (-87) - 7 = 120.
            a.WriteU16(c.S0 + 8U, (ushort)c.A0);
            // The X just stored is read back as an unsigned halfword. The node goes to state 119,
            // +32 copies X, and +20 and +44 get X + 18.
            c.V1 = a.ReadU16(c.S0 + 8U);
            c.V0 = 119U;
            a.WriteU16(c.S0 + 50U, (ushort)c.V0);
            a.WriteU16(c.S0 + 32U, (ushort)c.A0);
            c.V1 = c.V1 + 18U;
            a.WriteU16(c.S0 + 20U, (ushort)c.V1);
            a.WriteU16(c.S0 + 44U, (ushort)c.V1);
            goto L3;
            // Entered from setup when the block index is valid: builds head = base + 52*index just
            // as func_8019EA54 does, then stores it and the index.
            L1:;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)(c.V0) <<  2);
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)(c.V0) <<  2);
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52U);
            c.V1 = 8388608U;
            a.WriteU32(c.S1 + 100U, c.A0);
            a.WriteU32(c.S1 + 124U, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0U)
            {
                a.WriteU32(c.S1 + 52U, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 52U, c.V0);
                // Each node gets fixed values in several halfword and byte fields plus +50 = 8, so
                // the whole chain starts free; the walk then falls into L2.
                c.T0 = 353U;
                c.A3 = 26U;
                c.A0 = 30U;
                c.V1 = 96U;
                c.V0 = 124U;
                c.A2 = 157U;
                c.A1 = 8U;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    a.WriteU16(c.S0 + 14U, (ushort)c.T0);
                    a.WriteU16(c.S0 + 26U, (ushort)c.A3);
                    a.WriteU8(c.S0 + 36U, 0);
                    a.WriteU8(c.S0 + 12U, 0);
                    a.WriteU8(c.S0 + 48U, (byte)c.A0);
                    a.WriteU8(c.S0 + 24U, (byte)c.A0);
                    a.WriteU8(c.S0 + 25U, (byte)c.V1);
                    a.WriteU8(c.S0 + 13U, (byte)c.V1);
                    a.WriteU8(c.S0 + 49U, (byte)c.V0);
                    a.WriteU8(c.S0 + 37U, (byte)c.V0);
                    a.WriteU16(c.S0 + 38U, (ushort)c.A2);
                    a.WriteU16(c.S0 + 50U, (ushort)c.A1);
                    c.S0 = a.ReadU32(c.S0);
                }
                while (c.S0 != 0U);
            }
            // Per-frame part: S2 and A0 take the two signed globals, and the counter at +128
            // advances.
            L2:;
            c.S0 = a.ReadU32(c.S1 + 124U);
            c.S2 = 2147942400U;
            c.S2 = (uint)((short)a.ReadU16(c.S2 + 12430U));
            c.V0 = a.ReadU16(c.S1 + 128U);
            c.A0 = 2147942400U;
            c.A0 = (uint)((short)a.ReadU16(c.A0 + 12434U));
            c.V0 = c.V0 + 1U;
            a.WriteU16(c.S1 + 128U, (ushort)c.V0);
            // The counter is read as signed; once it reaches 13 it is stored back as 0, so table
            // lookups only see 0..12.
            c.V0 = (uint)((int)(c.V0) <<  16);
            c.V0 = (uint)(((int)(c.V0) >> 16));
            c.V0 = (uint)(((int)c.V0 < 13) ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = (uint)(((int)c.A0 < 1153) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.A0 < 1153) ? 1 : 0);
                a.WriteU16(c.S1 + 128U, 0);
            }
            // A new node is placed only when the second global is at least 1153. The search stops
            // at the first node with state 8 and jumps to L0; a full chain places nothing.
            if (c.V0 == 0U)
            {
                c.V1 = 1456U;
                if (c.S0 == 0U)
                {
                    c.V1 = c.V1 - c.A0;
                }
                else
                {
                    c.V1 = c.V1 - c.A0;
                    c.A0 = 8U;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c,m);
                        c.V0 = a.ReadU16(c.S0 + 50U);
                        if (c.V0 == c.A0)
                        {
                            goto L0;
                        }
                        c.S0 = a.ReadU32(c.S0);
                    }
                    while (c.S0 != 0U);
                }
            }
            // Update walk over every node that is not free.
            L3:;
            c.S0 = a.ReadU32(c.S1 + 124U);
            if (c.S0 == 0U)
            {
                c.S1 = 8U;
            }
            else
            {
                c.S1 = 8U;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.V0 = a.ReadU16(c.S0 + 50U);
                    if (c.V0 != c.S1)
                    {
                        c.V0 = a.ReadU16(c.S0 + 10U);
                        // Y drops by 1 each update, and by one more when rand & 7 is nonzero, a
                        // 7-in-8 chance.
                        c.V0 = c.V0 - 1U;
                        a.WriteU16(c.S0 + 10U, (ushort)c.V0);
                        c.RA = 2149183376U;
                        Recompiled.SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 7U;
                        if (c.V0 != 0U)
                        {
                            c.V0 = a.ReadU16(c.S0 + 10U);
                            c.V0 = c.V0 - 1U;
                            a.WriteU16(c.S0 + 10U, (ushort)c.V0);
                        }
                        c.A0 = a.ReadU16(c.S0 + 10U);
                        c.V1 = a.ReadU8(c.S0 + 19U);
                        c.V0 = a.ReadU8(c.S0 + 18U);
                        // Byte +19 counts updates from 0. Adding 240 to a byte subtracts 16, so
                        // 255 becomes 239 in +4..+6 and +16..+18. Adding 248 subtracts 8 from
                        // +28..+30 and +40..+42.
                        c.V1 = c.V1 + 1U;
                        a.WriteU8(c.S0 + 19U, (byte)c.V1);
                        c.V1 = a.ReadU8(c.S0 + 42U);
                        c.V0 = c.V0 + 240U;
                        a.WriteU8(c.S0 + 18U, (byte)c.V0);
                        a.WriteU8(c.S0 + 17U, (byte)c.V0);
                        a.WriteU8(c.S0 + 16U, (byte)c.V0);
                        a.WriteU8(c.S0 + 6U, (byte)c.V0);
                        a.WriteU8(c.S0 + 5U, (byte)c.V0);
                        a.WriteU8(c.S0 + 4U, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S0 + 4U);
                        a.WriteU16(c.S0 + 22U, (ushort)c.A0);
                        c.V1 = c.V1 + 248U;
                        a.WriteU8(c.S0 + 42U, (byte)c.V1);
                        // The node is freed once byte +4 falls below 17. From 255 that takes 15
                        // updates (255 - 240 = 15), when the 128 bytes have reached 8.
                        c.V0 = (uint)((c.V0 < 17U) ? 1 : 0);
                        a.WriteU8(c.S0 + 41U, (byte)c.V1);
                        a.WriteU8(c.S0 + 40U, (byte)c.V1);
                        a.WriteU8(c.S0 + 30U, (byte)c.V1);
                        a.WriteU8(c.S0 + 29U, (byte)c.V1);
                        if (c.V0 == 0U)
                        {
                            a.WriteU8(c.S0 + 28U, (byte)c.V1);
                        }
                        else
                        {
                            a.WriteU8(c.S0 + 28U, (byte)c.V1);
                            a.WriteU16(c.S0 + 50U, (ushort)c.S1);
                        }
                    }
                    c.S0 = a.ReadU32(c.S0);
                }
                while (c.S0 != 0U);
            }
            // Common exit; restores RA and S0–S2 and frees the 32-byte frame.
            L4:;
            c.RA = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }
        /// <summary>
        /// Handler with the same setup as func_8019EA54. It spawns when the second global is below
        /// 240, gives nodes an upward start velocity of -0x20000 at +24 and a growing +28, and
        /// fades bytes +4..+6 to zero over 16 updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F03C(CpuContext c, IMemory m)
        {
            PSMemory a =(PSMemory) m;
            // 56-byte frame; saves RA and S0–S7, all restored at L0.
            c.SP = c.SP - 56U;
            a.WriteU32(c.SP + 24U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 48U, c.RA);
            a.WriteU32(c.SP + 44U, c.S7);
            a.WriteU32(c.SP + 40U, c.S6);
            a.WriteU32(c.SP + 36U, c.S5);
            a.WriteU32(c.SP + 32U, c.S4);
            a.WriteU32(c.SP + 28U, c.S3);
            a.WriteU32(c.SP + 20U, c.S1);
            a.WriteU32(c.SP + 16U, c.S0);
            c.V0 = a.ReadU16(c.S2 + 44U);
            // First-call setup matches func_8019EA54: A0 = 1 and A1 = 128 for the indirect call, a
            // -1 result destroys the entity, and nodes get +38 = 108 and state 8. Here the head is
            // kept in S1.
            if (c.V0 == 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1380U;
                c.RA = 2149183624U;
                BO3_InitializeEntity(c, m);
                c.A0 = 1U;
                a.WriteU16(c.S2 + 84U, 0);
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14408U);
                c.A1 = 128U;
                c.RA = 2149183652U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((int)(c.V0) <<  16);
                c.A0 = (uint)(((int)(c.V0) >> 16));
                c.V0 = unchecked((uint)-1);
                if (c.A0 != c.V0)
                {
                    c.V0 = (uint)((int)(c.A0) <<  1);
                }
                else
                {
                    c.V0 = (uint)((int)(c.A0) <<  1);
                    c.A0 = c.S2;
                    c.RA = 2149183680U;
                    DestroyEntity_bo3(c, m);
                    goto L0;
                }
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)(c.V0) <<  2);
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)(c.V0) <<  2);
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652U;
                c.S1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S2 + 52U);
                c.V1 = 8388608U;
                a.WriteU32(c.S2 + 100U, c.A0);
                a.WriteU32(c.S2 + 124U, c.S1);
                c.V0 = c.V0 | c.V1;
                if (c.S1 == 0U)
                {
                    a.WriteU32(c.S2 + 52U, c.V0);
                }
                else
                {
                    a.WriteU32(c.S2 + 52U, c.V0);
                    c.V1 = 108U;
                    c.V0 = 8U;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c,m);
                        a.WriteU16(c.S1 + 38U, (ushort)c.V1);
                        a.WriteU16(c.S1 + 50U, (ushort)c.V0);
                        c.S1 = a.ReadU32(c.S1);
                    }
                    while (c.S1 != 0U);
                }
            }
            // A0 and V1 take the two signed globals; the counter at +128 is bumped but not
            // otherwise read here.
            c.S1 = a.ReadU32(c.S2 + 124U);
            c.A0 = 2147942400U;
            c.A0 = (uint)((short)a.ReadU16(c.A0 + 12430U));
            c.V0 = a.ReadU16(c.S2 + 128U);
            c.V1 = 2147942400U;
            c.V1 = (uint)((short)a.ReadU16(c.V1 + 12434U));
            c.V0 = c.V0 + 1U;
            a.WriteU16(c.S2 + 128U, (ushort)c.V0);
            // Spawning needs V1 < 240. S6 = 176 - V1 is the base Y and S7 = 256 - A0 is the base
            // X.
            c.V0 = (uint)(((int)c.V1 < 240) ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.V0 = 256U;
            }
            else
            {
                c.V0 = 256U;
                c.S6 = 176U;
                c.S6 = c.S6 - c.V1;
                c.S5 = 0U;
                c.S4 = 128U;
                c.S7 = c.V0 - c.A0;
                c.S3 = 2U;
                // Four passes, each claiming the next free node; as in func_8019EA54, S1 carries
                // over between passes, and an exhausted chain ends the claiming.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    if (c.S1 != 0U)
                    {
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                            c.V1 = a.ReadU16(c.S1 + 50U);
                            c.V0 = 8U;
                            if (c.V1 == c.V0)
                            {
                                a.WriteU8(c.S1 + 5U, (byte)c.S4);
                                a.WriteU8(c.S1 + 6U, (byte)c.S4);
                                a.WriteU8(c.S1 + 4U, (byte)c.S4);
                                c.RA = 2149183884U;
                                Recompiled.SoTN_main.rand(c, m);
                                // S0 = rand & 31 offsets Y by 0..31 and is also subtracted from X
                                // further down.
                                c.S0 = c.V0 & 31U;
                                c.V0 = c.S6 + c.S0;
                                a.WriteU16(c.S1 + 10U, (ushort)c.V0);
                                c.RA = 2149183900U;
                                Recompiled.SoTN_main.rand(c, m);
                                c.V1 = 1717960704U;
                                c.V1 = c.V1 | 26215U;
                                {
                                    // HI>>4, minus the sign bit, is rand/40; the lines after the
                                    // stores rebuild 40*q and subtract it, giving rand mod 40.
                                    long r_ = ((long)((int)(c.V0)) * (long)((int)(c.V1))); c.LO = (uint)r_; c.HI = (uint)((ulong)r_ >> 32);
                                }
                                // Fixed start state: +24 = 0xFFFE0000 (-131072), +44 = 16384,
                                // timer +14 = 16, +28 and +40 = 0, and state 2.
                                c.V1 = 4294836224U;
                                a.WriteU32(c.S1 + 24U, c.V1);
                                c.V1 = 16384U;
                                a.WriteU32(c.S1 + 44U, c.V1);
                                c.V1 = 16U;
                                a.WriteU16(c.S1 + 14U, (ushort)c.V1);
                                c.V1 = (uint)(((int)c.V0) >> 31);
                                a.WriteU16(c.S1 + 20U, 0);
                                a.WriteU16(c.S1 + 16U, 0);
                                a.WriteU8(c.S1 + 13U, (byte)c.S3);
                                a.WriteU8(c.S1 + 12U, (byte)c.S3);
                                a.WriteU32(c.S1 + 28U, 0U);
                                a.WriteU32(c.S1 + 40U, 0U);
                                a.WriteU16(c.S1 + 50U, (ushort)c.S3);
                                c.A0 = c.HI;
                                c.A0 = (uint)(((int)c.A0) >> 4);
                                c.A0 = c.A0 - c.V1;
                                c.V1 = (uint)((int)(c.A0) <<  2);
                                c.V1 = c.V1 + c.A0;
                                c.V1 = (uint)((int)(c.V1) <<  3);
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.S7 - c.V0;
                                c.V0 = c.V0 - c.S0;
                                // X = S7 - (rand mod 40) - S0. Example: first global 50, remainder
                                // 12, S0 = 7 gives 206 - 12 - 7 = 187.
                                a.WriteU16(c.S1 + 8U, (ushort)c.V0);
                                // One node per pass; the next pass resumes from this node.
                                break;
                            }
                            c.S1 = a.ReadU32(c.S1);
                        }
                        while (c.S1 != 0U);
                    }
                    c.S5 = c.S5 + 1U;
                    c.V0 = (uint)(((int)c.S5 < 4) ? 1 : 0);
                }
                while (c.V0 != 0U);
            }
            // Update walk over every node that is not free.
            c.S1 = a.ReadU32(c.S2 + 124U);
            if (c.S1 == 0U)
            {
                c.T0 = 8U;
            }
            else
            {
                c.T0 = 8U;
                c.T1 = 65535U;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                    c.V0 = a.ReadU16(c.S1 + 50U);
                    if (c.V0 != c.T0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 10U);
                        c.A3 = a.ReadU8(c.S1 + 5U);
                        c.V1 = a.ReadU16(c.S1 + 8U);
                        c.A2 = a.ReadU16(c.S1 + 14U);
                        c.A0 = a.ReadU32(c.S1 + 28U);
                        c.A1 = a.ReadU32(c.S1 + 24U);
                        a.WriteU16(c.S1 + 22U, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1 + 20U);
                        // Bytes +4..+6 are set to byte +5 minus 8; from the spawn value of 128
                        // they reach 0 on the 16th update, when the timer also runs out.
                        c.A3 = c.A3 - 8U;
                        a.WriteU16(c.S1 + 18U, (ushort)c.V1);
                        c.V1 = a.ReadU32(c.S1 + 16U);
                        c.A2 = c.A2 + c.T1;
                        a.WriteU16(c.S1 + 14U, (ushort)c.A2);
                        c.A2 = c.A2 & 65535U;
                        a.WriteU8(c.S1 + 5U, (byte)c.A3);
                        a.WriteU8(c.S1 + 6U, (byte)c.A3);
                        a.WriteU8(c.S1 + 4U, (byte)c.A3);
                        // +16 += +24 and +20 += old +28, then +28 grows by +44. Example: the first
                        // update adds 0 to +20 and sets +28 to 16384; the second update adds
                        // 16384.
                        c.V1 = c.V1 + c.A1;
                        a.WriteU32(c.S1 + 16U, c.V1);
                        c.A1 = a.ReadU16(c.S1 + 18U);
                        c.V0 = c.V0 + c.A0;
                        a.WriteU32(c.S1 + 20U, c.V0);
                        c.V0 = a.ReadU32(c.S1 + 28U);
                        c.V1 = a.ReadU32(c.S1 + 44U);
                        c.A0 = a.ReadU16(c.S1 + 22U);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S1 + 28U, c.V0);
                        // The upper halves of the +16/+20 words, read from +18/+22, become the new
                        // X at +8 and Y at +10.
                        a.WriteU16(c.S1 + 8U, (ushort)c.A1);
                        // The timer at +14 counts down from 16, and the node returns to state 8
                        // when it reaches zero.
                        if (c.A2 != 0U)
                        {
                            a.WriteU16(c.S1 + 10U, (ushort)c.A0);
                        }
                        else
                        {
                            a.WriteU16(c.S1 + 10U, (ushort)c.A0);
                            a.WriteU16(c.S1 + 50U, (ushort)c.T0);
                        }
                    }
                    c.S1 = a.ReadU32(c.S1);
                }
                while (c.S1 != 0U);
            }
            // Common exit for both the normal path and the destroy path; restores all saved
            // registers and frees the 56-byte frame.
            L0:;
            c.RA = a.ReadU32(c.SP + 48U);
            c.S7 = a.ReadU32(c.SP + 44U);
            c.S6 = a.ReadU32(c.SP + 40U);
            c.S5 = a.ReadU32(c.SP + 36U);
            c.S4 = a.ReadU32(c.SP + 32U);
            c.S3 = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 56U;
        }
    }
}
