using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Advances one frame of the entity at A0 by the step halfword at offset 44. Step 0 builds
        /// a chain of linked nodes. Step 1 runs a countdown that emits nodes and spawns child
        /// entities. Step 2 waits until no node is drawn. Every frame that does not destroy the
        /// entity then draws the chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4AA8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves 40 bytes of emulated stack and saves S0 to S3 and RA there. The epilogue
            // restores them from the same slots, so every path must fall through to it rather than
            // return early.
            c.SP = c.SP - 40;
            a.WriteU32((uint)(c.SP + 24), c.S2);
            // S2 keeps the entity pointer for the whole method, since A0 is overwritten by each
            // call's arguments.
            c.S2 = c.A0;
            a.WriteU32((uint)(c.SP + 32), c.RA);
            a.WriteU32((uint)(c.SP + 28), c.S3);
            a.WriteU32((uint)(c.SP + 20), c.S1);
            a.WriteU32((uint)(c.SP + 16), c.S0);
            // Passes the current step as the argument of FntPrint, with a format string at the
            // fixed address below. The step is read again after the call because the call may
            // change V1.
            c.A1 = a.ReadU16((uint)(c.S2 + 44));
            c.A0 = 2149318656; // 0x801C0000
            c.A0 = c.A0 + 4576;
            // RA is loaded with the return address each emulated callee expects. The epilogue at
            // the end restores the caller's RA from the stack.
            c.RA = 2149403352;
            SoTN_main.FntPrint(c, m);
            c.V1 = a.ReadU16((uint)(c.S2 + 44));
            c.V0 = 1;
            // Any branch that ends the entity sets this flag. The single TE2_DestroyEntity call at
            // the end then runs instead of the drawing pass.
            bool destroy = false;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.A0 = 2149056512; // 0x80180000
                c.A0 = c.A0 + 8060;
                c.RA = 2149403756;
                TE2_UnkCollisionFunc2(c, m);
                // Keeps only bit 128 of the collision result. When it is set, the step advances
                // from 1 to 2 below.
                c.V0 = c.V0 & 128;
                // The counter at offset 160 drops each frame by the absolute horizontal speed at
                // offset 8, so a negative speed shortens it as fast as a positive one. Example: a
                // speed of 0xFFFE0000 takes 0x20000 per frame.
                c.V1 = a.ReadU32((uint)(c.S2 + 8));
                c.A0 = a.ReadU32((uint)(c.S2 + 160));
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0 - c.V1;
                }
                c.A0 = c.A0 - c.V1;
                // Both branches store the reduced counter. When bit 128 was set, the counter is
                // then cleared to zero and the step becomes 2, which also makes the emit test
                // below true on this same frame.
                if (c.V0 == 0)
                {
                    a.WriteU32((uint)(c.S2 + 160), c.A0);
                }
                else
                {
                    a.WriteU32((uint)(c.S2 + 160), c.A0);
                    c.V0 = a.ReadU16((uint)(c.S2 + 44));
                    a.WriteU32((uint)(c.S2 + 160), 0);
                    c.V0 = c.V0 + 1;
                    a.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
                }
                // Reads the high halfword of the counter as signed, so a node is emitted once the
                // counter drops below 0x10000 or goes negative. Example: a counter of 0x80000
                // falling by 0x20000 per frame reaches 0 after four frames.
                c.V0 = (uint)(short)a.ReadU16((uint)(c.S2 + 162));
                if ((int)c.V0 <= 0)
                {
                    // Offset 156 holds the current node. It is stamped with the entity position
                    // from offsets 2 and 6, and its byte 43 is set to 1, which lets the drawing
                    // pass draw it.
                    c.S0 = a.ReadU32((uint)(c.S2 + 156));
                    c.V0 = a.ReadU16((uint)(c.S2 + 2));
                    a.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                    a.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    c.V1 = a.ReadU16((uint)(c.S2 + 6));
                    c.V0 = 1;
                    a.WriteU8((uint)(c.S0 + 43), (byte)c.V0);
                    a.WriteU16((uint)(c.S0 + 46), (ushort)c.V1);
                    a.WriteU16((uint)(c.S0 + 22), (ushort)c.V1);
                    c.A0 = a.ReadU32((uint)(c.S2 + 124));
                    c.RA = 2149403876;
                    // Looks for the next node starting from the chain head at offset 124. A zero
                    // result means the chain is used up, and the entity is destroyed.
                    TE2_FindFirstUnkPrim(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        a.WriteU32((uint)(c.S2 + 156), c.S0);
                        destroy = true;
                    }
                    else
                    {
                        a.WriteU32((uint)(c.S2 + 156), c.S0);
                        c.V0 = a.ReadU32((uint)(c.S2 + 8));
                        // The next node starts 8 units against the direction of travel: x minus 8
                        // when the speed is positive, x plus 8 when it is zero or negative.
                        if ((int)c.V0 > 0)
                        {
                            c.V0 = a.ReadU16((uint)(c.S2 + 2));
                            c.V0 = c.V0 - 8;
                        }
                        else
                        {
                            c.V0 = a.ReadU16((uint)(c.S2 + 2));
                            c.V0 = c.V0 + 8;
                        }
                        a.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
                        a.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                        c.V0 = a.ReadU16((uint)(c.S2 + 6));
                        a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
                        a.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                        c.RA = 2149403956;
                        // Refills the counter by 0x80000 plus the random value shifted left 8, so
                        // the gap before the next node varies with each random result.
                        Random_te2(c, m);
                        c.A0 = 524288; // 0x80000
                        c.V1 = a.ReadU32((uint)(c.S2 + 160));
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.A0;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU32((uint)(c.S2 + 160), c.V1);
                    }
                }
                if (!destroy)
                {
                    // Reads a global word and continues only when its low two bits are zero, so a
                    // child is spawned on one value in four.
                    c.V0 = 2147745792; // 0x80040000
                    c.V0 = a.ReadU32((uint)(c.V0 - 14252));
                    c.V0 = c.V0 & 3;
                    if (c.V0 == 0)
                    {
                        // A0 and A1 bound the range of entity slots that TE2_AllocEntity searches.
                        // A1 lies 6016 bytes past A0.
                        c.A0 = 2148007936; // 0x80080000
                        c.A0 = c.A0 - 11512;
                        c.A1 = c.A0 + 6016;
                        c.RA = 2149404020;
                        TE2_AllocEntity(c, m);
                        c.S0 = c.V0;
                        // A0 is set to 47 on both paths. Only the allocated path uses it, as the
                        // id passed to TE2_CreateEntityFromEntity with this entity as source and
                        // the new slot as destination.
                        if (c.S0 == 0)
                        {
                            c.A0 = 47;
                        }
                        else
                        {
                            c.A0 = 47;
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149404044;
                            TE2_CreateEntityFromEntity(c, m);
                            // The child gets 1 at offset 48, and a value at offset 36 two above
                            // this entity's. Example: 10 becomes 12.
                            c.V0 = a.ReadU16((uint)(c.S2 + 36));
                            c.V1 = 1;
                            a.WriteU16((uint)(c.S0 + 48), (ushort)c.V1);
                            c.V0 = c.V0 + 2;
                            a.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                        }
                    }
                }
            }
            else
            {
                // ReadU16 zero-extends, so this signed test is true only for step 0, because step
                // 1 was handled above. Steps 3 and up match nothing and go straight to the drawing
                // pass.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 2149056512; // 0x80180000
                        c.A0 = c.A0 + 2656;
                        c.RA = 2149403428;
                        TE2_InitializeEntity(c, m);
                        // Step 0 fills fixed settings after TE2_InitializeEntity. The halfword at
                        // 18 receives -8, stored as 0xFFF8.
                        c.A0 = 4;
                        c.V0 = 12;
                        a.WriteU8((uint)(c.S2 + 70), (byte)c.V0);
                        c.V0 = 16;
                        a.WriteU16((uint)(c.S2 + 16), (ushort)c.V0);
                        c.V0 = 8;
                        a.WriteU8((uint)(c.S2 + 71), (byte)c.V0);
                        c.V0 = 4294967288; // 0xFFFFFFF8
                        a.WriteU16((uint)(c.S2 + 86), 0);
                        a.WriteU16((uint)(c.S2 + 18), (ushort)c.V0);
                        // Calls through a function pointer held in a global word, with A0 = 4 and
                        // A1 = 16. The low 16 bits of the result are sign-extended, and -1
                        // destroys the entity.
                        c.V0 = 2147745792; // 0x80040000
                        c.V0 = a.ReadU32((uint)(c.V0 - 14668));
                        c.A1 = 16;
                        c.RA = 2149403488;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295; // 0xFFFFFFFF
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            destroy = true;
                        }
                        else
                        {
                            // Multiplies the index by 52 using shifts and adds: 2a + a = 3a,
                            // shifted gives 12a, plus a gives 13a, shifted gives 52a. S0 is then
                            // the address of that 52-byte entry in a fixed table. Example: index 3
                            // gives base + 156.
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936; // 0x80080000
                            c.V1 = c.V1 + 27292;
                            c.S0 = c.V0 + c.V1;
                            c.V0 = a.ReadU32((uint)(c.S2 + 52));
                            c.V1 = 8388608; // 0x800000
                            // Stores the index at offset 100 and the chain head at offset 124. Bit
                            // 0x800000 is set in the flags word at 52 on both paths.
                            a.WriteU32((uint)(c.S2 + 100), c.A0);
                            a.WriteU32((uint)(c.S2 + 124), c.S0);
                            c.V0 = c.V0 | c.V1;
                            if (c.S0 == 0)
                            {
                                a.WriteU32((uint)(c.S2 + 52), c.V0);
                            }
                            else
                            {
                                a.WriteU32((uint)(c.S2 + 52), c.V0);
                                c.T0 = 20;
                                c.A3 = 540;
                                c.A1 = 128;
                                c.A0 = 144;
                                c.V1 = 88;
                                c.A2 = 10;
                                // Walks the chain through the word at offset 0 of each node and
                                // gives every node the same fixed values. Each node also gets 10
                                // at offset 50, byte 43 cleared so it is not drawn yet, and offset
                                // 38 set one above the entity's offset 36. The do-while needs a
                                // nonzero S0 on entry, which the branch above ensures. Poll lets
                                // emulated interrupts run inside the loop.
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    a.WriteU16((uint)(c.S0 + 26), (ushort)c.T0);
                                    a.WriteU16((uint)(c.S0 + 14), (ushort)c.A3);
                                    a.WriteU8((uint)(c.S0 + 36), (byte)c.A1);
                                    a.WriteU8((uint)(c.S0 + 12), (byte)c.A1);
                                    a.WriteU8((uint)(c.S0 + 48), (byte)c.A0);
                                    a.WriteU8((uint)(c.S0 + 24), (byte)c.A0);
                                    a.WriteU8((uint)(c.S0 + 25), (byte)c.V1);
                                    a.WriteU8((uint)(c.S0 + 13), (byte)c.V1);
                                    a.WriteU8((uint)(c.S0 + 49), (byte)c.V1);
                                    a.WriteU8((uint)(c.S0 + 37), (byte)c.V1);
                                    c.V0 = a.ReadU16((uint)(c.S2 + 36));
                                    a.WriteU16((uint)(c.S0 + 50), (ushort)c.A2);
                                    a.WriteU8((uint)(c.S0 + 43), (byte)0);
                                    c.V0 = c.V0 + 1;
                                    a.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                                    c.S0 = a.ReadU32((uint)(c.S0));
                                } while (c.S0 != 0);
                            }
                            // The horizontal speed becomes +0x20000 when offset 20 is nonzero, and
                            // -0x20000 (0xFFFE0000) when it is zero.
                            c.V0 = a.ReadU16((uint)(c.S2 + 20));
                            if (c.V0 != 0)
                            {
                                c.V0 = 131072; // 0x20000
                            }
                            else
                            {
                                c.V0 = 131072; // 0x20000
                                c.V0 = 4294836224; // 0xFFFE0000
                            }
                            a.WriteU32((uint)(c.S2 + 8), c.V0);
                            // The current node starts as the chain head, the counter starts at
                            // zero, and the head is placed at the entity position. When step 1
                            // later runs with the counter still zero, the head is emitted at once.
                            c.V0 = a.ReadU32((uint)(c.S2 + 124));
                            a.WriteU32((uint)(c.S2 + 156), c.V0);
                            c.S0 = a.ReadU32((uint)(c.S2 + 156));
                            c.V0 = a.ReadU16((uint)(c.S2 + 2));
                            a.WriteU32((uint)(c.S2 + 160), 0);
                            a.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
                            a.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                            c.V0 = a.ReadU16((uint)(c.S2 + 6));
                            a.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
                            a.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // Step 2: byte 165 holds how many nodes the previous drawing pass drew.
                        // When it is zero the entity is destroyed; otherwise it stays in step 2
                        // and keeps drawing. Offset 60 is cleared either way.
                        c.V0 = a.ReadU8((uint)(c.S2 + 165));
                        if (c.V0 != 0)
                        {
                            a.WriteU16((uint)(c.S2 + 60), (ushort)0);
                        }
                        else
                        {
                            a.WriteU16((uint)(c.S2 + 60), (ushort)0);
                            destroy = true;
                        }
                    }
                }
            }
            if (destroy)
            {
                c.A0 = c.S2;
                c.RA = 2149404092;
                TE2_DestroyEntity(c, m);
            }
            else
            {
                // The drawing pass walks the chain from the head. Each node gets 540 plus a phase
                // that starts at byte 164 and cycles 0 to 4 along the chain. Example: a starting
                // phase of 3 gives 543, 544, 540, 541 and so on.
                c.S0 = a.ReadU32((uint)(c.S2 + 124));
                c.S1 = a.ReadU8((uint)(c.S2 + 164));
                if (c.S0 == 0)
                {
                    c.S3 = 0;
                }
                else
                {
                    c.S3 = 0;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8((uint)(c.S0 + 43));
                        c.V0 = c.S1 + 540;
                        // Only nodes with byte 43 set, meaning nodes emitted in step 1, are drawn
                        // by TE2_DrawNapalmEffect and counted in S3.
                        if (c.V1 == 0)
                        {
                            a.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                            c.A0 = c.S0;
                            c.RA = 2149404140;
                            TE2_DrawNapalmEffect(c, m);
                            c.S3 = c.S3 + 1;
                        }
                        c.S1 = c.S1 + 1;
                        c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.S1 = 0;
                        }
                        c.S0 = a.ReadU32((uint)(c.S0));
                    } while (c.S0 != 0);
                }
                // The drawn count is kept for step 2's test on a later frame.
                a.WriteU8((uint)(c.S2 + 165), (byte)c.S3);
                // On one global value in four, the starting phase at 164 advances and wraps from 5
                // back to 0, shifting the cycle along the chain by one.
                c.V0 = 2147745792; // 0x80040000
                c.V0 = a.ReadU32((uint)(c.V0 - 14252));
                c.V0 = c.V0 & 3;
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU8((uint)(c.S2 + 164));
                    c.V0 = c.V0 + 1;
                    a.WriteU8((uint)(c.S2 + 164), (byte)c.V0);
                    c.V0 = a.ReadU8((uint)(c.S2 + 164));
                    c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        a.WriteU8((uint)(c.S2 + 164), (byte)0);
                    }
                }
            }
            // Restores the saved registers and frees the 40-byte frame.
            c.RA = a.ReadU32((uint)(c.SP + 32));
            c.S3 = a.ReadU32((uint)(c.SP + 28));
            c.S2 = a.ReadU32((uint)(c.SP + 24));
            c.S1 = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Advances one frame of the entity at A0 by the step halfword at 44. Step 0 picks a
        /// starting motion from the variant at offset 48. Step 1 counts a timer down to
        /// destruction. Step 2 waits, then follows a parent entity each frame until the parent
        /// changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4E78_te2(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40;
            a.WriteU32((uint)(c.SP + 24), c.S0);
            // S0 keeps the entity pointer across calls. S1 holds 1 for the step and variant
            // comparisons.
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 32), c.RA);
            a.WriteU32((uint)(c.SP + 28), c.S1);
            c.V1 = a.ReadU16((uint)(c.S0 + 44));
            c.S1 = 1;
            bool destroy = false;
            if (c.V1 == c.S1)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.RA = 2149404652;
                // Step 1: after func_801C610C, the timer at 128 is decremented, and the entity is
                // destroyed when its low 16 bits reach zero. Example: 1 becomes 0 and ends it,
                // while a timer of 0 wraps to 0xFFFF and keeps running.
                func_801C610C(c, m);
                c.V0 = a.ReadU16((uint)(c.S0 + 128));
                c.V0 = c.V0 - 1;
                a.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    destroy = true;
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 2149056512; // 0x80180000
                        c.A0 = c.A0 + 2632;
                        c.RA = 2149404376;
                        TE2_InitializeEntity(c, m);
                        // Bit 0x2000 is set in the flags word at 52 for every variant.
                        c.V0 = a.ReadU32((uint)(c.S0 + 52));
                        c.V1 = a.ReadU16((uint)(c.S0 + 48));
                        c.V0 = c.V0 | 8192;
                        // Variant 1 gets zero horizontal speed, a vertical speed of 0xFFFF4000
                        // (that is, -0xC000), a timer of 32, and then step 1.
                        if (c.V1 == c.S1)
                        {
                            a.WriteU32((uint)(c.S0 + 52), c.V0);
                            c.V1 = 4294901760; // 0xFFFF0000
                            c.V1 = c.V1 | 16384;
                            c.V0 = 45;
                            a.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
                            c.V0 = 32;
                            a.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                            c.V0 = 1;
                            a.WriteU32((uint)(c.S0 + 8), 0);
                            a.WriteU32((uint)(c.S0 + 12), c.V1);
                            a.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU32((uint)(c.S0 + 52), c.V0);
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            bool fade = true;
                            if (c.V0 != 0)
                            {
                                // Variant 0 moves along the angle at offset 30. rcos and rsin
                                // return fixed point with 4096 as one, and shifting left by 4
                                // scales that to 0x10000. Example: angle 0 gives horizontal speed
                                // 0x10000 and vertical speed 0. Byte 25 also gains bit 4, and the
                                // timer is 16.
                                if (c.V1 == 0)
                                {
                                    c.V0 = 45;
                                    c.A0 = (uint)(short)a.ReadU16((uint)(c.S0 + 30));
                                    a.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
                                    c.V0 = a.ReadU8((uint)(c.S0 + 25));
                                    c.V1 = 16;
                                    a.WriteU16((uint)(c.S0 + 128), (ushort)c.V1);
                                    c.V0 = c.V0 | 4;
                                    a.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                                    c.RA = 2149404476;
                                    SoTN_main.rcos(c, m);
                                    c.A0 = (uint)(short)a.ReadU16((uint)(c.S0 + 30));
                                    c.V0 = c.V0 << 4;
                                    a.WriteU32((uint)(c.S0 + 8), c.V0);
                                    c.RA = 2149404492;
                                    SoTN_main.rsin(c, m);
                                    c.V0 = c.V0 << 4;
                                    a.WriteU32((uint)(c.S0 + 12), c.V0);
                                    c.V0 = 1;
                                    a.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                                    fade = false;
                                }
                            }
                            else
                            {
                                // Variant 6 gets a timer from 16 to 47 (random value & 31, plus
                                // 16) and no horizontal speed. Its vertical speed is 0xFFFFC000
                                // minus the random value shifted left 8, so it is -0x4000 or more
                                // negative.
                                c.V0 = 6;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = 45;
                                    a.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
                                    c.RA = 2149404556;
                                    Random_te2(c, m);
                                    c.V0 = c.V0 & 31;
                                    c.V0 = c.V0 + 16;
                                    a.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                                    a.WriteU32((uint)(c.S0 + 8), 0);
                                    c.RA = 2149404576;
                                    Random_te2(c, m);
                                    c.V0 = c.V0 << 8;
                                    c.V1 = 4294950912; // 0xFFFFC000
                                    c.V1 = c.V1 - c.V0;
                                    c.V0 = 1;
                                    a.WriteU32((uint)(c.S0 + 12), c.V1);
                                    a.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                                    fade = false;
                                }
                            }
                            // Every other variant (2 to 5, or 7 and up) goes to step 2. It gets
                            // byte 25 = 3, byte 24 = 48, a timer of 64, and the halfwords at 26
                            // and 28 cleared.
                            if (fade)
                            {
                                c.V0 = 45;
                                c.V0 = 3;
                                a.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                                c.V0 = 48;
                                a.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
                                c.V0 = 64;
                                a.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                                c.V0 = 2;
                                a.WriteU16((uint)(c.S0 + 26), 0);
                                a.WriteU16((uint)(c.S0 + 28), 0);
                                a.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        // Step 2 first waits: a nonzero signed timer at 128 is decremented, and
                        // the per-frame work runs only once it reaches zero.
                        c.V0 = (uint)(short)a.ReadU16((uint)(c.S0 + 128));
                        if (c.V0 == 0)
                        {
                            // The halfword at 26 grows by 4 each frame and is copied to 28. Once
                            // it passes 256, byte 25 is cleared. Example: starting from 0 it reads
                            // 256 after 64 frames and 260 on the next, which clears the byte.
                            c.V1 = c.V0;
                            c.V1 = a.ReadU16((uint)(c.S0 + 26));
                            c.V1 = c.V1 + 4;
                            a.WriteU16((uint)(c.S0 + 26), (ushort)c.V1);
                            c.V0 = (uint)(short)a.ReadU16((uint)(c.S0 + 26));
                            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                a.WriteU16((uint)(c.S0 + 28), (ushort)c.V1);
                            }
                            else
                            {
                                a.WriteU16((uint)(c.S0 + 28), (ushort)c.V1);
                                a.WriteU8((uint)(c.S0 + 25), 0);
                            }
                            c.A0 = 2149056512; // 0x80180000
                            c.A0 = c.A0 + 8000;
                            c.A1 = c.S0;
                            c.RA = 2149404772;
                            // After TE2_AnimateEntity, the entity is moved to the parent's
                            // position, read through the pointer at offset 168.
                            TE2_AnimateEntity(c, m);
                            c.A1 = a.ReadU32((uint)(c.S0 + 168));
                            c.V0 = a.ReadU16((uint)(c.A1 + 2));
                            a.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
                            c.V0 = a.ReadU16((uint)(c.A1 + 6));
                            a.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                            // Indexes a table of 4-byte entries by offset 48 minus 2. The first
                            // halfword is added to x when offset 20 is zero and subtracted
                            // otherwise; the second halfword is always added to y. Example:
                            // variant 3 uses the entry at 8148 and 8150. Variants that step 0
                            // sends here are 2 or more, so the index is not negative.
                            c.V0 = a.ReadU16((uint)(c.S0 + 48));
                            c.V1 = a.ReadU16((uint)(c.S0 + 20));
                            if (c.V1 == 0)
                            {
                                c.A0 = c.V0 - 2;
                                c.V0 = c.A0 << 2;
                                c.V1 = a.ReadU16((uint)(c.S0 + 2));
                                c.At = 2149056512; // 0x80180000
                                c.At = c.At + c.V0;
                                c.V0 = a.ReadU16((uint)(c.At + 8144));
                                c.V1 = c.V1 + c.V0;
                            }
                            else
                            {
                                c.A0 = c.V0 - 2;
                                c.V0 = c.A0 << 2;
                                c.V1 = a.ReadU16((uint)(c.S0 + 2));
                                c.At = 2149056512; // 0x80180000
                                c.At = c.At + c.V0;
                                c.V0 = a.ReadU16((uint)(c.At + 8144));
                                c.V1 = c.V1 - c.V0;
                            }
                            a.WriteU16((uint)(c.S0 + 2), (ushort)c.V1);
                            c.V1 = c.A0 << 2;
                            c.V0 = a.ReadU16((uint)(c.S0 + 6));
                            c.At = 2149056512; // 0x80180000
                            c.At = c.At + c.V1;
                            c.V1 = a.ReadU16((uint)(c.At + 8146));
                            c.V0 = c.V0 + c.V1;
                            a.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                            // Subtracting 35 and comparing unsigned is true only for parent values
                            // 35, 36 and 37, because anything below 35 wraps to a large number. In
                            // those cases x shifts a further +8 when offset 20 is nonzero or -8
                            // otherwise, and y grows by 4.
                            c.V0 = a.ReadU16((uint)(c.A1 + 86));
                            c.V0 = c.V0 - 35;
                            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = a.ReadU16((uint)(c.S0 + 20));
                                if (c.V0 != 0)
                                {
                                    c.V0 = a.ReadU16((uint)(c.S0 + 2));
                                    c.V0 = c.V0 + 8;
                                }
                                else
                                {
                                    c.V0 = a.ReadU16((uint)(c.S0 + 2));
                                    c.V0 = c.V0 - 8;
                                }
                                a.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
                                c.V0 = a.ReadU16((uint)(c.S0 + 6));
                                c.V0 = c.V0 + 4;
                                a.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                            }
                            // The entity survives only while the parent's halfword at 38 equals
                            // 43.
                            c.V1 = a.ReadU16((uint)(c.A1 + 38));
                            c.V0 = 43;
                            if (c.V1 != c.V0)
                            {
                                destroy = true;
                            }
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1;
                            a.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                        }
                    }
                }
            }
            // Every ending path falls through to here, so the epilogue still restores S0, S1 and
            // RA after the entity is destroyed.
            if (destroy)
            {
                c.A0 = c.S0;
                c.RA = 2149405024;
                TE2_DestroyEntity(c, m);
            }
            c.RA = a.ReadU32((uint)(c.SP + 32));
            c.S1 = a.ReadU32((uint)(c.SP + 28));
            c.S0 = a.ReadU32((uint)(c.SP + 24));
            c.SP = c.SP + 40;
        }
    }
}
