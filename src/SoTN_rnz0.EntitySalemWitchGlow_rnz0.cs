/*
 * Three per-frame update routines for entity records. Each takes the record's address in A0, reads
 * and writes its fields through PSMemory at fixed offsets, and chooses its work from the 16-bit
 * step value at offset 44. Each sets up a small stack frame at SP, saves the S registers and RA it
 * uses there, and restores them before it returns. The glow routine places itself relative to the
 * record 188 bytes below it. The curse routine keeps a linked chain of records, reached through
 * the pointer at offset 124, in step with its own position. The tribolt routine walks a jump table
 * through five steps and tries three times to create a child entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Context = ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        /// <summary>
        /// Each call initializes the record when its step is 0, animates it, and then copies
        /// direction and position from the record 188 bytes below it, with fixed offsets added. The
        /// routine dispatched at 0x801b001c is called on the record unless the lower record's field
        /// at +38 holds 0x37.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySalemWitchGlow_rnz0(Context.CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // The 24-byte frame holds the caller's S0 at SP+16 and RA at SP+20; both are reloaded
            // at the end.
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0);
            // The entity pointer is kept in S0 because A0 is overwritten as the argument of every
            // call below.
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            // A step of 0 marks a record that has not been set up yet, so this block runs only on
            // the first pass.
            c.V0 = p.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2796;
                c.RA = 2149330192;
                InitializeEntity_rnz0(c, m);
                // The flags word at +52 is read after InitializeEntity_rnz0 returns, so setting
                // 0x2000 keeps whatever that call stored there.
                c.V0 = p.ReadU32(c.S0 + 52);
                c.V1 = 112;
                p.WriteU16(c.S0 + 60, (ushort)(0));
                p.WriteU8(c.S0 + 24, (byte)(c.V1));
                c.V0 = c.V0 | 0x2000;
                p.WriteU32(c.S0 + 52, c.V0);
            }
            // Animation runs on every pass, the first pass included.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7912;
            c.A1 = c.S0;
            c.RA = 2149330232;
            AnimateEntity_rnz0(c, m);
            // S0-188 addresses the record just below this one. Its halfword at +20 lands at S0-168
            // and its position word at S0-188.
            c.V0 = p.ReadU16(c.S0 - 168);
            c.V1 = p.ReadU32(c.S0 - 188);
            // The copied +20 value is read back and tested, so this record takes its horizontal
            // offset from the lower record's value.
            p.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 20);
            c.A0 = c.S0 - 188;
            if (c.V0 == 0)
            {
                p.WriteU32(c.S0, c.V1);
            }
            else
            {
                p.WriteU32(c.S0, c.V1);
                c.V0 = 0x60000;
                goto L0;
            }
            // 0xfffa0000 is -0x60000 in 32 bits, so the offset is -0x60000 when +20 is 0 and
            // +0x60000 otherwise. For example, a lower X of 0x00800000 with +20 nonzero gives
            // 0x00860000.
            c.V0 = 0xfffa0000;
            L0:
            c.V0 = c.V1 + c.V0;
            p.WriteU32(c.S0, c.V0);
            // The vertical word is always the lower record's +4 plus 0x20000, whatever the
            // direction.
            c.V0 = p.ReadU32(c.A0 + 4);
            c.V1 = 0x20000;
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S0 + 4, c.V0);
            // This compares the lower record's halfword at +38 (A0 still holds S0-188) with 0x37.
            c.V1 = p.ReadU16(c.A0 + 38);
            c.V0 = 0x37;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149330320;
                Dispatcher.Call(c, m, 0x801b001c);
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// The step at +44 is 0 on the first pass and 1 after that; any other step exits at once.
        /// The first pass initializes the record and binds it to a chain of records. Every pass
        /// after that moves and animates the record, fits the chain's first node around it, may
        /// start one more node, and updates the nodes that are active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySalemWitchCurse_rnz0(Context.CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            // Step 1 skips setup and goes straight to the per-pass update; any step other than 0
            // or 1 jumps to the exit.
            c.V1 = p.ReadU16(c.S0 + 44);
            if (c.V1 != 0)
            {
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    goto L7;
                }
            }
            else
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2808;
                c.RA = 2149330408;
                InitializeEntity_rnz0(c, m);
                // Bit 0x80000000 is set in the flags at +52 after InitializeEntity_rnz0, so it is
                // added to what that call stored.
                c.V0 = 0x80000000;
                c.V1 = p.ReadU32(c.S0 + 52);
                c.A0 = p.ReadU16(c.S0 + 20);
                c.V1 = c.V1 | c.V0;
                p.WriteU32(c.S0 + 52, c.V1);
                // The value stored at +8 depends on the direction at +20. When +20 is 0 it is
                // 0x30000|0x8000 = 0x38000; otherwise it is 0xfffc0000|0x8000 = 0xfffc8000.
                if (c.A0 == 0)
                {
                    c.V0 = 0x30000;
                }
                else
                {
                    c.V0 = 0x30000;
                    c.V0 = 0xfffc0000;
                }
                c.V0 = c.V0 | 0x8000;
                p.WriteU32(c.S0 + 8, c.V0);
                // The callee's address is loaded from memory at 2147745792-14408 and called with
                // arguments 4 and 0x10.
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = p.ReadU32(c.V0 - 14408);
                c.A1 = 0x10;
                c.RA = 2149330472;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from its low 16 bits. A result of -1 means nothing
                // was obtained: the routine at 0x801b001c is called on the record and the method
                // exits.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = 0xffffffff;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149330500;
                    Dispatcher.Call(c, m, 0x801b001c);
                    goto L7;
                }
                // The shifts and adds compute index*52 ((2i+i)*4+i)*4, so each chain head is 52
                // bytes from the next. Index 2, for example, gives 104 bytes past
                // 2148007936+28652.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A2 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                // The index is kept at +100 and the chain's head address at +124; later passes
                // reach the chain only through +124.
                p.WriteU32(c.S0 + 100, c.A0);
                p.WriteU32(c.S0 + 124, c.A2);
                c.V0 = c.V0 | c.V1;
                // The loop follows the u32 link at offset 0 of each node until it reads 0, and
                // gives every node the same fixed fields. Its halfword at +38 is set to this
                // record's +36 plus 1.
                if (c.A2 == 0)
                {
                    p.WriteU32(c.S0 + 52, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 52, c.V0);
                    c.A1 = 0x14;
                    c.A0 = 0x2eb;
                    c.V1 = 8;
                    do
                    {
                        // Interrupts.Poll runs once per node so that the node walk can yield to
                        // pending interrupts.
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A2 + 26, (ushort)(c.A1));
                        p.WriteU16(c.A2 + 14, (ushort)(c.A0));
                        p.WriteU8(c.A2 + 43, (byte)(0));
                        c.V0 = p.ReadU16(c.S0 + 36);
                        p.WriteU16(c.A2 + 50, (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        p.WriteU16(c.A2 + 38, (ushort)(c.V0));
                        c.A2 = p.ReadU32(c.A2);
                    }
                    while (c.A2 != 0);
                }
            }
            // Both the setup path and step 1 end up here, so a newly set-up record is moved and
            // animated on its first pass too.
            c.RA = 2149330628;
            MoveEntity_rnz0(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7924;
            c.A1 = c.S0;
            c.RA = 2149330644;
            AnimateEntity_rnz0(c, m);
            // The halfwords at +2 and +6 are read as x and y. Four x/y pairs are written to the
            // head node, (8,10), (20,22), (32,34) and (44,46), forming a 16-by-16 square centered
            // on (x, y).
            c.V0 = p.ReadU16(c.S0 + 2);
            c.A2 = p.ReadU32(c.S0 + 124);
            c.V0 = c.V0 - 8;
            p.WriteU16(c.A2 + 32, (ushort)(c.V0));
            p.WriteU16(c.A2 + 8, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
            p.WriteU16(c.A2 + 44, (ushort)(c.V0));
            p.WriteU16(c.A2 + 20, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 8;
            p.WriteU16(c.A2 + 22, (ushort)(c.V0));
            p.WriteU16(c.A2 + 10, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 6);
            // The byte at +31 is a countdown. When it is nonzero it is decremented (adding 255
            // wraps to minus 1) and the frame stays the same.
            c.V1 = p.ReadU8(c.A2 + 31);
            c.V0 = c.V0 + 8;
            p.WriteU16(c.A2 + 46, (ushort)(c.V0));
            if (c.V1 != 0)
            {
                p.WriteU16(c.A2 + 34, (ushort)(c.V0));
            }
            else
            {
                p.WriteU16(c.A2 + 34, (ushort)(c.V0));
                // The frame byte at +19 rises by 1 and wraps to 1 once it reaches 8, so 7 becomes
                // 8 and is stored as 1.
                c.V0 = p.ReadU8(c.A2 + 19);
                c.V0 = c.V0 + 1;
                p.WriteU8(c.A2 + 19, (byte)(c.V0));
                c.V0 = p.ReadU8(c.A2 + 19);
                c.V0 = (uint)((((int)(c.V0)) < 8) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    p.WriteU8(c.A2 + 19, (byte)(c.V0));
                }
                c.V0 = p.ReadU8(c.A2 + 19);
                c.V0 = c.V0 << 2;
                // The frame picks a pointer from the table at 2149253120-22300 with a stride of 4.
                // Bytes are read at that pointer +16, +18, +20 and +22, and the second and fourth
                // have 127 added.
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V1 = p.ReadU32(c.At - 22300);
                c.V0 = p.ReadU16(c.S0 + 20);
                // The two branches store the same four bytes but swap which byte pairs, (13,25) or
                // (37,49), receive the second and fourth values. Which pairs get which depends on
                // the direction at +20.
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 + 16;
                }
                else
                {
                    c.V1 = c.V1 + 16;
                    c.V0 = p.ReadU8(c.V1);
                    c.V1 = c.V1 + 2;
                    p.WriteU8(c.A2 + 48, (byte)(c.V0));
                    p.WriteU8(c.A2 + 36, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.V1);
                    c.V1 = c.V1 + 2;
                    c.V0 = c.V0 + 127;
                    p.WriteU8(c.A2 + 37, (byte)(c.V0));
                    p.WriteU8(c.A2 + 13, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.V1);
                    p.WriteU8(c.A2 + 24, (byte)(c.V0));
                    p.WriteU8(c.A2 + 12, (byte)(c.V0));
                    c.V0 = p.ReadU8(c.V1 + 2);
                    c.V0 = c.V0 + 127;
                    p.WriteU8(c.A2 + 49, (byte)(c.V0));
                    p.WriteU8(c.A2 + 25, (byte)(c.V0));
                    goto L0;
                }
                c.V0 = p.ReadU8(c.V1);
                c.V1 = c.V1 + 2;
                p.WriteU8(c.A2 + 48, (byte)(c.V0));
                p.WriteU8(c.A2 + 36, (byte)(c.V0));
                c.V0 = p.ReadU8(c.V1);
                c.V1 = c.V1 + 2;
                c.V0 = c.V0 + 127;
                p.WriteU8(c.A2 + 49, (byte)(c.V0));
                p.WriteU8(c.A2 + 25, (byte)(c.V0));
                c.V0 = p.ReadU8(c.V1);
                p.WriteU8(c.A2 + 24, (byte)(c.V0));
                p.WriteU8(c.A2 + 12, (byte)(c.V0));
                c.V0 = p.ReadU8(c.V1 + 2);
                c.V0 = c.V0 + 127;
                p.WriteU8(c.A2 + 37, (byte)(c.V0));
                p.WriteU8(c.A2 + 13, (byte)(c.V0));
                // Setting +31 to 1 after a frame change means the next pass only counts down, so
                // the head's frame advances every other pass.
                L0:
                c.V0 = 1;
                goto L1;
            }
            c.V0 = p.ReadU8(c.A2 + 31);
            c.V0 = c.V0 + 255;
            L1:
            p.WriteU8(c.A2 + 31, (byte)(c.V0));
            // The head node's halfword at +50 is set to 0x33 on every pass.
            c.V0 = 0x33;
            p.WriteU16(c.A2 + 50, (ushort)(c.V0));
            c.RA = 2149330992;
            // Only when bit 0 of the random value is set does the method look for a node to start,
            // which happens on about half the passes.
            Random_rnz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.A2 = p.ReadU32(c.S0 + 124);
                c.A0 = p.ReadU32(c.A2);
                c.RA = 2149331024;
                // The search starts at the node after the head. When it returns 0, no node is
                // started on this pass.
                FindFirstUnkPrim_rnz0(c, m);
                c.A2 = c.V0;
                if (c.A2 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    // A started node is marked active at +43, given frame 8 and a zero countdown,
                    // and has all twelve bytes at +4..6, +16..18, +28..30 and +40..42 set to 0x60.
                    // It is then placed on the same 16-by-16 square as the head.
                    p.WriteU8(c.A2 + 43, (byte)(c.V0));
                    c.V0 = 8;
                    p.WriteU8(c.A2 + 19, (byte)(c.V0));
                    c.V0 = 0x60;
                    p.WriteU8(c.A2 + 31, (byte)(0));
                    p.WriteU8(c.A2 + 42, (byte)(c.V0));
                    p.WriteU8(c.A2 + 41, (byte)(c.V0));
                    p.WriteU8(c.A2 + 40, (byte)(c.V0));
                    p.WriteU8(c.A2 + 30, (byte)(c.V0));
                    p.WriteU8(c.A2 + 29, (byte)(c.V0));
                    p.WriteU8(c.A2 + 28, (byte)(c.V0));
                    p.WriteU8(c.A2 + 18, (byte)(c.V0));
                    p.WriteU8(c.A2 + 17, (byte)(c.V0));
                    p.WriteU8(c.A2 + 16, (byte)(c.V0));
                    p.WriteU8(c.A2 + 6, (byte)(c.V0));
                    p.WriteU8(c.A2 + 5, (byte)(c.V0));
                    p.WriteU8(c.A2 + 4, (byte)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                    p.WriteU16(c.A2 + 32, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 8, (ushort)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                    p.WriteU16(c.A2 + 44, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 20, (ushort)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 - 8;
                    p.WriteU16(c.A2 + 22, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 10, (ushort)(c.V0));
                    c.V0 = p.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 8;
                    p.WriteU16(c.A2 + 46, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 34, (ushort)(c.V0));
                }
            }
            // Only the nodes after the head are walked here, and T0 keeps the value 8 that retired
            // nodes receive at +50.
            c.A2 = p.ReadU32(c.S0 + 124);
            c.A2 = p.ReadU32(c.A2);
            if (c.A2 == 0)
            {
                c.T0 = 0x8;
            }
            else
            {
                c.T0 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.A2 + 43);
                    if (c.V0 != 0)
                    {
                        // Each pass lowers the byte at +4 of an active node by 4 (adding 252 wraps
                        // to minus 4).
                        c.V0 = p.ReadU8(c.A2 + 4);
                        c.V0 = c.V0 + 252;
                        p.WriteU8(c.A2 + 4, (byte)(c.V0));
                        c.V1 = p.ReadU8(c.A2 + 4);
                        if (c.V1 != 0)
                        {
                            goto L3;
                        }
                        // Retiring a node clears its active flag at +43 and sets +50 to 8. This
                        // happens when +4 reaches 0 or the frame reaches 15.
                        L2:
                        Interrupts.Poll(c, m);
                        p.WriteU8(c.A2 + 43, (byte)(0));
                        p.WriteU16(c.A2 + 50, (ushort)(c.T0));
                        goto L6;
                        // The reduced +4 value is copied into all twelve bytes of the node. V1 and
                        // V0 both hold that value here.
                        L3:
                        c.V0 = p.ReadU8(c.A2 + 4);
                        c.A0 = p.ReadU8(c.A2 + 31);
                        p.WriteU8(c.A2 + 6, (byte)(c.V1));
                        p.WriteU8(c.A2 + 5, (byte)(c.V1));
                        p.WriteU8(c.A2 + 42, (byte)(c.V0));
                        p.WriteU8(c.A2 + 41, (byte)(c.V0));
                        p.WriteU8(c.A2 + 40, (byte)(c.V0));
                        p.WriteU8(c.A2 + 30, (byte)(c.V0));
                        p.WriteU8(c.A2 + 29, (byte)(c.V0));
                        p.WriteU8(c.A2 + 28, (byte)(c.V0));
                        p.WriteU8(c.A2 + 18, (byte)(c.V0));
                        p.WriteU8(c.A2 + 17, (byte)(c.V0));
                        // When the node's countdown at +31 is nonzero it is only decremented. When
                        // it is 0, the square grows by one unit on every side and the frame
                        // advances.
                        if (c.A0 != 0)
                        {
                            p.WriteU8(c.A2 + 16, (byte)(c.V0));
                        }
                        else
                        {
                            p.WriteU8(c.A2 + 16, (byte)(c.V0));
                            // The left edge pairs lose 1 on x and the right pairs gain 1; the top
                            // pairs lose 1 on y and the bottom pairs gain 1.
                            c.V1 = p.ReadU16(c.A2 + 32);
                            c.A1 = p.ReadU16(c.A2 + 44);
                            c.A0 = p.ReadU16(c.A2 + 22);
                            c.V0 = p.ReadU8(c.A2 + 19);
                            c.V1 = c.V1 - 1;
                            c.A1 = c.A1 + 1;
                            c.V0 = c.V0 + 1;
                            p.WriteU8(c.A2 + 19, (byte)(c.V0));
                            c.V0 = p.ReadU16(c.A2 + 46);
                            c.A3 = p.ReadU8(c.A2 + 19);
                            c.A0 = c.A0 - 1;
                            p.WriteU16(c.A2 + 32, (ushort)(c.V1));
                            p.WriteU16(c.A2 + 8, (ushort)(c.V1));
                            p.WriteU16(c.A2 + 44, (ushort)(c.A1));
                            p.WriteU16(c.A2 + 20, (ushort)(c.A1));
                            p.WriteU16(c.A2 + 22, (ushort)(c.A0));
                            p.WriteU16(c.A2 + 10, (ushort)(c.A0));
                            c.V0 = c.V0 + 1;
                            p.WriteU16(c.A2 + 46, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 34, (ushort)(c.V0));
                            // A frame of 15 or more retires the node. From the start values (frame
                            // 8, countdown 0, +4 = 96) and with nothing else changing these bytes,
                            // the frame reaches 15 on the 13th pass, while +4 is still 44.
                            c.V0 = (uint)((((int)(c.A3)) < 15) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A3 << 2;
                                goto L2;
                            }
                            c.V0 = c.A3 << 2;
                            c.At = 2149253120;
                            c.At = c.At + c.V0;
                            // This is the same frame table lookup and direction-dependent byte
                            // swap as for the head node, and then +31 is set to 1.
                            c.V1 = p.ReadU32(c.At - 22300);
                            c.V0 = p.ReadU16(c.S0 + 20);
                            if (c.V0 == 0)
                            {
                                c.V1 = c.V1 + 16;
                            }
                            else
                            {
                                c.V1 = c.V1 + 16;
                                c.V0 = p.ReadU8(c.V1);
                                c.V1 = c.V1 + 2;
                                p.WriteU8(c.A2 + 48, (byte)(c.V0));
                                p.WriteU8(c.A2 + 36, (byte)(c.V0));
                                c.V0 = p.ReadU8(c.V1);
                                c.V1 = c.V1 + 2;
                                c.V0 = c.V0 + 127;
                                p.WriteU8(c.A2 + 37, (byte)(c.V0));
                                p.WriteU8(c.A2 + 13, (byte)(c.V0));
                                c.V0 = p.ReadU8(c.V1);
                                p.WriteU8(c.A2 + 24, (byte)(c.V0));
                                p.WriteU8(c.A2 + 12, (byte)(c.V0));
                                c.V0 = p.ReadU8(c.V1 + 2);
                                c.V0 = c.V0 + 127;
                                p.WriteU8(c.A2 + 49, (byte)(c.V0));
                                p.WriteU8(c.A2 + 25, (byte)(c.V0));
                                goto L4;
                            }
                            c.V0 = p.ReadU8(c.V1);
                            c.V1 = c.V1 + 2;
                            p.WriteU8(c.A2 + 48, (byte)(c.V0));
                            p.WriteU8(c.A2 + 36, (byte)(c.V0));
                            c.V0 = p.ReadU8(c.V1);
                            c.V1 = c.V1 + 2;
                            c.V0 = c.V0 + 127;
                            p.WriteU8(c.A2 + 49, (byte)(c.V0));
                            p.WriteU8(c.A2 + 25, (byte)(c.V0));
                            c.V0 = p.ReadU8(c.V1);
                            p.WriteU8(c.A2 + 24, (byte)(c.V0));
                            p.WriteU8(c.A2 + 12, (byte)(c.V0));
                            c.V0 = p.ReadU8(c.V1 + 2);
                            c.V0 = c.V0 + 127;
                            p.WriteU8(c.A2 + 37, (byte)(c.V0));
                            p.WriteU8(c.A2 + 13, (byte)(c.V0));
                            L4:
                            c.V0 = 1;
                            goto L5;
                        }
                        // The countdown path and the frame-change path both finish by writing +31
                        // and setting +50 to 0x37.
                        c.V0 = p.ReadU8(c.A2 + 31);
                        c.V0 = c.V0 + 255;
                        L5:
                        p.WriteU8(c.A2 + 31, (byte)(c.V0));
                        c.V0 = 0x37;
                        p.WriteU16(c.A2 + 50, (ushort)(c.V0));
                    }
                    // The next node comes from the link at offset 0, whether this node was
                    // updated, retired or skipped for being inactive.
                    L6:
                    c.A2 = p.ReadU32(c.A2);
                }
                while (c.A2 != 0);
            }
            // All exits come here to reload RA and S0 and release the 24-byte frame.
            L7:
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// A five-step sequence keyed on +44. Step 0 sets the record up, plays a sound and falls
        /// into step 1. Step 1 animates and moves to step 2 once animation returns 0. Step 2
        /// changes fields, tries to create three children and falls into step 3. Step 3 grows
        /// +26/+28 and moves to step 4 once animation returns 0. Step 4 calls the routine at
        /// 0x801b001c on the record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySalemWitchTriboltLaunch_rnz0(Context.CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // The 40-byte frame saves S0 to S3 and RA, because S1 holds the entity and S2 and S3
            // hold the loop state across calls.
            c.SP = c.SP - 40;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 32, c.RA);
            p.WriteU32(c.SP + 28, c.S3);
            p.WriteU32(c.SP + 24, c.S2);
            p.WriteU32(c.SP + 16, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44);
            // The signed compare sends a step of 5 or more straight to the exit with nothing done.
            c.V0 = (uint)((((int)(c.V1)) < 5) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At = c.At + c.V0;
                // The jump target is the word at 2149253120-20680 plus step*4. Known addresses map
                // to the labels below; any other value is called through Dispatcher.Call, and the
                // method returns right after that call.
                c.V0 = p.ReadU32(c.At - 20680);
                switch (c.V0)
                {
                    case 2149331732: goto L0;
                    case 2149331800: goto L1;
                    case 2149331840: goto L2;
                    case 2149331988: goto L3;
                    case 2149332056: goto L4;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // Step 0 initializes the record, sets +84 to 5, +22 to 0x82eb, +24 to 0x30 and
                // +108 to 0x60, and sets bit 8 in +25. A0 is set to 0x634 before those stores and
                // is left unchanged until PlaySfxPositional_rnz0 receives it.
                L0:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2484;
                c.RA = 2149331748;
                InitializeEntity_rnz0(c, m);
                c.A0 = 0x634;
                c.V0 = 5;
                p.WriteU16(c.S1 + 84, (ushort)(c.V0));
                c.V0 = 0x82eb;
                p.WriteU16(c.S1 + 22, (ushort)(c.V0));
                c.V0 = 0x30;
                p.WriteU8(c.S1 + 24, (byte)(c.V0));
                c.V0 = p.ReadU8(c.S1 + 25);
                c.V1 = 0x60;
                p.WriteU8(c.S1 + 108, (byte)(c.V1));
                c.V0 = c.V0 | 8;
                p.WriteU8(c.S1 + 25, (byte)(c.V0));
                c.RA = 2149331800;
                PlaySfxPositional_rnz0(c, m);
                // Step 0 has no jump here, so the set-up pass also animates. The step moves to 2
                // only when AnimateEntity_rnz0 returns 0.
                L1:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 7992;
                c.A1 = c.S1;
                c.RA = 2149331816;
                AnimateEntity_rnz0(c, m);
                if (c.V0 != 0)
                {
                    goto L5;
                }
                c.A0 = 2;
                c.RA = 2149331832;
                SetStep_rnz0(c, m);
                goto L5;
                // Step 2 loads its sound argument 0x660 into A0 first, and nothing changes A0
                // before PlaySfxPositional_rnz0. S2 counts children and S3 holds the base address
                // passed to the helper.
                L2:
                c.A0 = 0x660;
                c.S2 = 0;
                c.S3 = 2148007936;
                c.S3 = c.S3 - 22184;
                c.V0 = 0xffff8018;
                p.WriteU16(c.S1 + 84, (ushort)(c.V0));
                c.V0 = 0x53;
                p.WriteU16(c.S1 + 90, (ushort)(c.V0));
                c.V0 = 0x80;
                p.WriteU16(c.S1 + 28, (ushort)(c.V0));
                p.WriteU16(c.S1 + 26, (ushort)(c.V0));
                c.V0 = p.ReadU8(c.S1 + 25);
                c.V1 = 0x80;
                p.WriteU8(c.S1 + 108, (byte)(c.V1));
                c.V0 = c.V0 | 3;
                p.WriteU8(c.S1 + 25, (byte)(c.V0));
                // Here the step is raised to 3 directly rather than through SetStep_rnz0, and this
                // pass then falls through into step 3.
                c.V0 = p.ReadU16(c.S1 + 44);
                c.V1 = p.ReadU8(c.S1 + 25);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 8;
                p.WriteU16(c.S1 + 44, (ushort)(c.V0));
                p.WriteU8(c.S1 + 25, (byte)(c.V1));
                c.RA = 2149331932;
                PlaySfxPositional_rnz0(c, m);
                c.A0 = c.S3;
                // The loop runs exactly three times. Each time the helper at 0x801b088c is called
                // with S3 and S3+6016. A nonzero result becomes a new entity of kind 0x3b copied
                // from this one, and its halfword at +48 is set to the loop index (0, 1 or 2).
                do
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016;
                    c.RA = 2149331944;
                    Dispatcher.Call(c, m, 0x801b088c);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x3b;
                    }
                    else
                    {
                        c.A0 = 0x3b;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149331968;
                        CreateEntityFromEntity_rnz0(c, m);
                        p.WriteU16(c.S0 + 48, (ushort)(c.S2));
                    }
                    c.S2 = c.S2 + 1;
                    c.V0 = (uint)((((int)(c.S2)) < 3) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    // A0 is reloaded because the previous call took 0x3b in A0, and the helper
                    // expects S3.
                    c.A0 = c.S3;
                }
                while (true);
                c.A0 = c.S3;
                // Each step-3 pass adds 64 to +28, stores the sum in both +26 and +28, and lowers
                // the byte at +108 by 4. The first pass after step 2 takes 0x80 to 192 and 0x80 to
                // 124.
                L3:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 8044;
                c.A1 = c.S1;
                c.V0 = p.ReadU16(c.A1 + 28);
                c.V1 = p.ReadU8(c.A1 + 108);
                c.V0 = c.V0 + 64;
                c.V1 = c.V1 + 252;
                p.WriteU16(c.A1 + 28, (ushort)(c.V0));
                p.WriteU16(c.A1 + 26, (ushort)(c.V0));
                p.WriteU8(c.A1 + 108, (byte)(c.V1));
                c.RA = 2149332032;
                AnimateEntity_rnz0(c, m);
                if (c.V0 != 0)
                {
                    goto L5;
                }
                c.A0 = 4;
                c.RA = 2149332048;
                SetStep_rnz0(c, m);
                goto L5;
                // Step 4 passes the record to the routine at 0x801b001c and does nothing else.
                L4:
                c.A0 = c.S1;
                c.RA = 2149332064;
                Dispatcher.Call(c, m, 0x801b001c);
            }
            // Steps 1 through 4 end here, where the saved S registers and RA are reloaded and the
            // 40-byte frame is released.
            L5:
            c.RA = p.ReadU32(c.SP + 32);
            c.S3 = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
