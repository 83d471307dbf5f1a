/*
 * Two routines that work on an emulated register set in a CpuContext and on memory through
 * PSMemory, with arguments in A0–A3 and stack slots and results in V0. The first is a per-frame
 * entity update. It switches on the halfword at +0x2C, steers the entity along a curving heading,
 * and on random frames spawns a child entity in state 8. That child fades and is destroyed when
 * its animation ends. The second recursively splits a four-vertex shape in two, projects each half
 * with RotTransPers4, and at the last level copies the result into a chain of destination records
 * linked through their first word.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Per-frame update for the entity whose pointer arrives in A0. States 0 and 1 run the
        /// steering and spawn path, states 8 and 9 run the fade path, and any other state returns
        /// without touching the entity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntitySalemWitchTriboltProjectile(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The 0x28-byte frame holds S1, RA and S0. They are restored at l3, which every path
            // through the routine reaches.
            c.SP -= 0x28;
            ps.WriteU32(c.SP + 0x1C, c.S1);
            // S1 keeps the entity pointer for the whole routine, because A0 is reused for call
            // arguments.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x20, c.RA);
            ps.WriteU32(c.SP + 0x18, c.S0);
            // Dispatch on the state halfword: 1 goes straight to the shared update, 0 runs setup
            // first, 8 jumps to l1, 9 jumps to l2, and anything else falls to l3. For example, a
            // value of 5 is not 1, not below 2, and neither 8 nor 9, so it returns.
            c.V1 = ps.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 != c.V0)
            {
                // The halfword is unsigned, so "below 2 and not 1" leaves only 0, and the exit
                // below is not taken for any value read here.
                c.V0 = (uint)((int)(c.V1) < 0x2 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0x0) goto l3;
                }
                else
                {
                    c.V0 = 0x8;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x9;
                        goto l1;
                    }
                    c.V0 = 0x9;
                    if (c.V1 != c.V0) goto l3;
                    goto l2;
                }
                // State 0 setup. The same init table at 0x80180914 is used by the state 8 setup.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x914;
                c.RA = 0x801C7070;
                TE3_InitializeEntity(c, m);
                c.A0 = c.S1;
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x2E88;
                // The halfword at +0x30 minus one becomes S0, the per-entity turn factor n-1. S0
                // is relied on to survive TE3_GetAngleBetweenEntities.
                c.V1 = ps.ReadU16(c.S1 + 0x30);
                c.V0 = 0x5;
                // Byte 5 goes to +0x19 and 0x80 to +0x1A. The +0x1A value is later copied into
                // every spawned child.
                ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 0x80;
                ps.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                c.S0 = c.V1 - 0x1;
                c.RA = 0x801C7098;
                // Angle from this entity (A0) to the entity at 0x80072E88 (A1), returned in V0.
                TE3_GetAngleBetweenEntities(c, m);
                // Stored heading = angle + (n-1)·0x200 + 0x400. For example, with n=2 and angle a,
                // the stored heading is a+0x600.
                c.V1 = c.S0 << 0x9;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x400;
                ps.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                c.V0 = 0x40;
                // The counter at +0x80 gives 0x40 frames of turning.
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            }
            // Shared update for states 0 and 1. State 0 reaches it in the same frame as its setup.
            c.RA = 0x801C70B8;
            func_801BE058(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x19EC;
            c.A1 = c.S1;
            c.RA = 0x801C70C8;
            TE3_AnimateEntity(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x30);
            // The counter is read sign-extended, so only exactly zero selects the steady branch.
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x80);
            c.S0 = c.V0 - 0x1;
            // Steady branch: the heading is not changed, and direction = heading + (n-1)·0x200 −
            // 0x400. With n=2 and setup angle a, 64 turning frames take the heading from a+0x600
            // to a+0x200, so the direction becomes a+0x200+0x200−0x400 = a, the angle measured at
            // setup.
            if (c.V1 == 0x0)
            {
                c.V0 = c.V1;
            }
            else
            {
                // Turning branch: the counter drops by one and the heading loses (n-1)·0x10, and
                // that result is stored back. The direction used this frame is the new heading −
                // 0x400. With n=1 nothing turns.
                c.V0 = c.V1;
                c.V0 = c.V0 - 0x1;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x1E);
                c.V1 = c.S0 << 0x4;
                c.V0 = c.V0 - c.V1;
                c.S0 = c.V0 - 0x400;
                ps.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                goto l0;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x1E);
            c.V1 = c.S0 << 0x9;
            c.V0 = c.V0 + c.V1;
            c.S0 = c.V0 - 0x400;
            l0:
            c.S0 = c.S0 << 0x10;
            c.S0 = (uint)((int)c.S0 >> 0x10);
            c.A0 = c.S0;
            c.RA = 0x801C711C;
            // Each result is multiplied by 48 (v·2+v = 3v, then <<4). The cosine goes to +0x8 and
            // the sine to +0xC as 32-bit words. A0 is set again before rsin because the call may
            // change it.
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 0x1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 0x4;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            c.RA = 0x801C7134;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 0x1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 0x4;
            ps.WriteU32(c.S1 + 0xC, c.V1);
            c.RA = 0x801C7148;
            // A child is spawned only when the low bit of the random value is set. Otherwise the
            // routine returns.
            Random_te3(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0) goto l3;
            // A0 = 0x8007D308 and A1 = A0+0x1780 = 0x8007EA88 are passed to 0x801BE768. Its V0 is
            // used as the child pointer, and zero means no child.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x2CF8;

            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C7164;
            Dispatcher.Call(c, m, 0x801BE768);
            c.S0 = c.V0;
            if (c.S0 == 0x0)
            {
                c.A0 = 0x20;
                goto l3;
            }
            c.A0 = 0x20;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C717C;
            // The child (A2) is created from this entity (A1) with A0 = 0x20.
            TE3_CreateEntityFromEntity(c, m);
            // The child inherits +0x54, the heading at +0x1E and the +0x1A value. The parent's
            // +0x56 becomes the child's +0x30, which its state 8 setup reads. The child gets +0x24
            // one higher than the parent, and state 8.
            c.V0 = ps.ReadU16(c.S1 + 0x54);
            ps.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x1E);
            ps.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x1A);
            ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x56);
            ps.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x24);
            c.V1 = 0x8;
            ps.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            goto l3;
            // State 8 setup: init table, +0x18=0x30, +0x19=0xD. The +0x30 value is copied to +0x56
            // and from there to +0x50. +0x3C is cleared and +0x6C starts at 0x60. The code then
            // falls into the state 9 code in the same frame.
            l1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x914;
            c.RA = 0x801C71D4;
            TE3_InitializeEntity(c, m);
            c.V1 = ps.ReadU16(c.S1 + 0x30);
            c.V0 = 0x30;
            ps.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 0xD;
            ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
            ps.WriteU16(c.S1 + 0x56, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 0x56);
            c.V0 = 0x60;
            ps.WriteU16(c.S1 + 0x3C, (ushort)0);
            ps.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            ps.WriteU16(c.S1 + 0x50, (ushort)c.V1);
            // State 9: adding 0xFC to the byte at +0x6C wraps to minus 4, so 0x60 becomes 0x5C
            // here and reaches 0 after 24 steps.
            l2:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x19FC;
            c.V0 = ps.ReadU8(c.S1 + 0x6C);
            c.A1 = c.S1;
            c.V0 = c.V0 + 0xFC;
            ps.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            c.RA = 0x801C721C;
            // Animation uses the table at 0x801819FC. A zero result destroys the entity.
            TE3_AnimateEntity(c, m);
            if (c.V0 == 0x0)
            {
                c.A0 = c.S1;
                c.RA = 0x801C722C;
                TE3_DestroyEntity(c, m);
            }
            // Shared epilogue for every path.
            l3:
            c.RA = ps.ReadU32(c.SP + 0x20);
            c.S1 = ps.ReadU32(c.SP + 0x1C);
            c.S0 = ps.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// Recursive split of a four-vertex shape. A0–A3 point to the corner vertices, 8 bytes
        /// each. The stack slots at +0x90/+0x94/+0x98/+0x9C hold the 0x34-byte source record, the
        /// level, the current destination and the scratch area. V0 returns the next destination
        /// pointer, or 0 once the chain is used up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7244(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The frame is 0x80 bytes, so the caller's outgoing argument slots at its SP+0x10
            // appear here from +0x90. RA, FP and S7–S0 are saved.
            c.SP -= 0x80;
            ps.WriteU32(c.SP + 0x7C, c.RA);
            ps.WriteU32(c.SP + 0x78, c.FP);
            ps.WriteU32(c.SP + 0x74, c.S7);
            ps.WriteU32(c.SP + 0x70, c.S6);
            ps.WriteU32(c.SP + 0x6C, c.S5);
            ps.WriteU32(c.SP + 0x68, c.S4);
            ps.WriteU32(c.SP + 0x64, c.S3);
            ps.WriteU32(c.SP + 0x60, c.S2);
            ps.WriteU32(c.SP + 0x5C, c.S1);
            c.T0 = c.A0;
            c.T3 = ps.ReadU32(c.SP + 0x98);
            c.T4 = ps.ReadU32(c.SP + 0x9C);
            c.T2 = ps.ReadU32(c.SP + 0x90);
            c.T1 = c.A1;
            // A zero destination returns 0 at once with nothing written. This is also how a zero
            // from a deeper call ends the remaining passes.
            if (c.T3 == 0x0)
            {
                ps.WriteU32(c.SP + 0x58, c.S0);
                goto l1;
            }
            ps.WriteU32(c.SP + 0x58, c.S0);
            // Scratch layout: S7 is a 0x34-byte working copy, S5 a 3×3 grid of 8-byte vertices
            // (0x48), and S6 nine 2-byte pairs (0x14). T4 ends 0x90 further on and becomes the
            // next level's scratch, so a level-n call uses n·0x90 bytes.
            c.S7 = c.T4;
            c.T4 = c.T4 + 0x34;
            c.S5 = c.T4;
            c.T4 = c.T4 + 0x48;
            c.S6 = c.T4;
            c.T4 = c.T4 + 0x14;
            // The corners go to grid slots 0, 2, 6 and 8 via left/right word loads and stores, so
            // the source pointers need not be word-aligned.
            c.V0 = ps.ReadWordLeft(c.V0, c.T0 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.T0);
            c.V1 = ps.ReadWordLeft(c.V1, c.T0 + 0x7);
            c.V1 = ps.ReadWordRight(c.V1, c.T0 + 0x4);
            ps.WriteWordLeft(c.S5 + 0x3, c.V0);
            ps.WriteWordRight(c.S5, c.V0);
            ps.WriteWordLeft(c.S5 + 0x7, c.V1);
            ps.WriteWordRight(c.S5 + 0x4, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.T1 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.T1);
            c.V1 = ps.ReadWordLeft(c.V1, c.T1 + 0x7);
            c.V1 = ps.ReadWordRight(c.V1, c.T1 + 0x4);
            ps.WriteWordLeft(c.S5 + 0x13, c.V0);
            ps.WriteWordRight(c.S5 + 0x10, c.V0);
            ps.WriteWordLeft(c.S5 + 0x17, c.V1);
            ps.WriteWordRight(c.S5 + 0x14, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.A2);
            c.V1 = ps.ReadWordLeft(c.V1, c.A2 + 0x7);
            c.V1 = ps.ReadWordRight(c.V1, c.A2 + 0x4);
            ps.WriteWordLeft(c.S5 + 0x33, c.V0);
            ps.WriteWordRight(c.S5 + 0x30, c.V0);
            ps.WriteWordLeft(c.S5 + 0x37, c.V1);
            ps.WriteWordRight(c.S5 + 0x34, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.A3 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.A3);
            c.V1 = ps.ReadWordLeft(c.V1, c.A3 + 0x7);
            c.V1 = ps.ReadWordRight(c.V1, c.A3 + 0x4);
            ps.WriteWordLeft(c.S5 + 0x43, c.V0);
            ps.WriteWordRight(c.S5 + 0x40, c.V0);
            ps.WriteWordLeft(c.S5 + 0x47, c.V1);
            ps.WriteWordRight(c.S5 + 0x44, c.V1);
            c.A3 = c.S7;
            c.A2 = c.T2;
            // Slot 3 is the rounded-up average of slots 0 and 6, and slot 5 of slots 2 and 8, for
            // x, y and z; for example, x values 10 and 15 give (25+1)>>1 = 13. The fourth halfword
            // and slots 1, 4 and 7 are not filled here.
            c.V0 = (uint)(short)ps.ReadU16(c.S5);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x30);
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x32);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2);
            c.V0 = (uint)((int)c.V0 >> 0x1);
            ps.WriteU16(c.S5 + 0x18, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x34);
            c.V1 = (uint)((int)c.V1 >> 0x1);
            ps.WriteU16(c.S5 + 0x1A, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x10);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x40);
            c.V0 = (uint)((int)c.V0 >> 0x1);
            ps.WriteU16(c.S5 + 0x1C, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x42);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x12);
            c.V1 = (uint)((int)c.V1 >> 0x1);
            ps.WriteU16(c.S5 + 0x28, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x44);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1;
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x14);
            c.A0 = (uint)((int)c.A0 >> 0x1);
            ps.WriteU16(c.S5 + 0x2A, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 0x1);
            ps.WriteU16(c.S5 + 0x2C, (ushort)c.V0);
            // Byte pairs at source +0xC, +0x18, +0x24 and +0x30 go to pair slots 0, 2, 6 and 8.
            // Slots 3 and 5 are then averaged the same way, reading the bytes unsigned.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T2 + 0xC);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T2 + 0xD);
            ps.WriteU8(c.S6, (byte)c.V0);
            ps.WriteU8(c.S6 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T2 + 0x18);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T2 + 0x19);
            ps.WriteU8(c.S6 + 0x4, (byte)c.V0);
            ps.WriteU8(c.S6 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T2 + 0x24);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T2 + 0x25);
            ps.WriteU8(c.S6 + 0xC, (byte)c.V0);
            ps.WriteU8(c.S6 + 0xD, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T2 + 0x30);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T2 + 0x31);
            ps.WriteU8(c.S6 + 0x10, (byte)c.V0);
            ps.WriteU8(c.S6 + 0x11, (byte)c.V1);
            c.V0 = ps.ReadU8(c.S6);
            c.V1 = ps.ReadU8(c.S6 + 0xC);
            // T0 marks source+0x30: three 16-byte copies plus one trailing word move 0x34 bytes
            // into S7.
            c.T0 = c.A2 + 0x30;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 0x1);
            ps.WriteU8(c.S6 + 0x6, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0x1);
            c.V1 = ps.ReadU8(c.S6 + 0xD);
            c.A0 = ps.ReadU8(c.S6 + 0x10);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = ps.ReadU8(c.S6 + 0x4);
            c.V0 = (uint)((int)c.V0 >> 0x1);
            ps.WriteU8(c.S6 + 0x7, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0x5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S6 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 0x1);
            ps.WriteU8(c.S6 + 0xA, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 0x1);
            ps.WriteU8(c.S6 + 0xB, (byte)c.V0);

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2);
                c.V1 = ps.ReadU32(c.A2 + 0x4);
                c.A0 = ps.ReadU32(c.A2 + 0x8);
                c.A1 = ps.ReadU32(c.A2 + 0xC);
                ps.WriteU32(c.A3, c.V0);
                ps.WriteU32(c.A3 + 0x4, c.V1);
                ps.WriteU32(c.A3 + 0x8, c.A0);
                ps.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = ps.ReadU32(c.A2);
            ps.WriteU32(c.A3, c.V0);
            // S4 walks the table at 0x80181CC4, taking four signed halfword slot indices per pass.
            // The pass counter at SP+0x30 allows two passes. SP+0x38 holds the end address for the
            // leaf copy.
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 0x1CC4;
            ps.WriteU32(c.SP + 0x30, 0x0);
            c.T5 = c.S7 + 0x30;
            ps.WriteU32(c.SP + 0x38, c.T5);

            l0:
            Interrupts.Poll(c, m);
            c.S0 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2;
            c.S1 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2;
            c.S2 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2;
            c.S3 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2;
            // RotTransPers4 stack arguments: screen-coordinate outputs at S7+0x8/+0x14/+0x20/+0x2C
            // and two outputs into this frame at +0x28/+0x2C. T0–T4 are spilled to +0x40..+0x50 so
            // they survive the call.
            c.V0 = c.S7 + 0x8;
            ps.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = c.S7 + 0x14;
            ps.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = c.S7 + 0x20;
            ps.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = c.S7 + 0x2C;
            ps.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = c.SP + 0x28;
            ps.WriteU32(c.SP + 0x20, c.V0);
            c.V0 = c.SP + 0x2C;
            ps.WriteU32(c.SP + 0x24, c.V0);
            ps.WriteU32(c.SP + 0x4C, c.T3);
            ps.WriteU32(c.SP + 0x50, c.T4);
            // index·8 selects a grid vertex. The four addresses are kept in T2, T1, T0 and FP for
            // a possible recursive call.
            c.V0 = c.S0 << 0x3;
            c.T2 = c.S5 + c.V0;
            c.A0 = c.T2;
            c.V0 = c.S1 << 0x3;
            c.T1 = c.S5 + c.V0;
            c.A1 = c.T1;
            c.V0 = c.S2 << 0x3;
            c.T0 = c.S5 + c.V0;
            c.A2 = c.T0;
            c.V0 = c.S3 << 0x3;
            c.FP = c.S5 + c.V0;
            c.A3 = c.FP;
            ps.WriteU32(c.SP + 0x40, c.T0);
            ps.WriteU32(c.SP + 0x44, c.T1);
            ps.WriteU32(c.SP + 0x48, c.T2);
            c.RA = 0x801C7540;
            SoTN_main.RotTransPers4(c, m);
            // index·2 selects a pair from S6. It is written into S7 at +0xC, +0x18, +0x24 and
            // +0x30, so the working copy carries this half's pairs.
            c.S0 = c.S0 << 0x1;
            c.S0 = c.S0 + c.S6;
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S0);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S0 + 0x1);
            ps.WriteU8(c.S7 + 0xC, (byte)c.V0);
            ps.WriteU8(c.S7 + 0xD, (byte)c.V1);
            c.S1 = c.S1 << 0x1;
            c.S1 = c.S1 + c.S6;
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S1);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S1 + 0x1);
            ps.WriteU8(c.S7 + 0x18, (byte)c.V0);
            ps.WriteU8(c.S7 + 0x19, (byte)c.V1);
            c.S2 = c.S2 << 0x1;
            c.S2 = c.S2 + c.S6;
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S2);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S2 + 0x1);
            ps.WriteU8(c.S7 + 0x24, (byte)c.V0);
            ps.WriteU8(c.S7 + 0x25, (byte)c.V1);
            c.S3 = c.S3 << 0x1;
            c.S3 = c.S3 + c.S6;
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S3);
            c.V1 = (uint)(sbyte)(ps.ReadU8(c.S3 + 0x1));
            ps.WriteU8(c.S7 + 0x30, (byte)c.V0);
            ps.WriteU8(c.S7 + 0x31, (byte)c.V1);
            c.V0 = 0x1;
            c.T0 = ps.ReadU32(c.SP + 0x40);
            c.T1 = ps.ReadU32(c.SP + 0x44);
            c.T2 = ps.ReadU32(c.SP + 0x48);
            c.T3 = ps.ReadU32(c.SP + 0x4C);
            c.T5 = ps.ReadU32(c.SP + 0x94);
            c.T4 = ps.ReadU32(c.SP + 0x50);
            // A level of 1 makes this a leaf. Any other level recurses with the level minus one.
            if (c.T5 != c.V0)
            {
                c.A0 = c.T2;
                goto l2;
            }
            c.A0 = c.T2;
            // Leaf: the destination's first word is saved, 0x34 bytes are copied over it, and the
            // word is restored. That word is then followed as the next destination. If it is zero
            // the routine returns 0 immediately, even before the second pass.
            c.T0 = ps.ReadU32(c.T3);
            c.A3 = c.T3;
            c.A2 = c.S7;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2);
                c.V1 = ps.ReadU32(c.A2 + 0x4);
                c.A0 = ps.ReadU32(c.A2 + 0x8);
                c.A1 = ps.ReadU32(c.A2 + 0xC);
                ps.WriteU32(c.A3, c.V0);
                ps.WriteU32(c.A3 + 0x4, c.V1);
                ps.WriteU32(c.A3 + 0x8, c.A0);
                ps.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                c.T5 = ps.ReadU32(c.SP + 0x38);
                if (c.A2 == c.T5) break;
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = ps.ReadU32(c.A2);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0x0) goto l3;
            l1:
            c.V0 = 0x0;
            goto l4;
            l2:
            c.A1 = c.T1;
            c.A2 = c.T0;
            c.T5 = ps.ReadU32(c.SP + 0x94);
            c.A3 = c.FP;
            ps.WriteU32(c.SP + 0x10, c.S7);
            ps.WriteU32(c.SP + 0x18, c.T3);
            ps.WriteU32(c.SP + 0x1C, c.T4);
            ps.WriteU32(c.SP + 0x50, c.T4);
            c.V0 = c.T5 - 0x1;

            ps.WriteU32(c.SP + 0x14, c.V0);
            c.RA = 0x801C7654;
            Dispatcher.Call(c, m, 0x801C7244);
            c.T3 = c.V0;
            c.T4 = ps.ReadU32(c.SP + 0x50);
            l3:
            c.T5 = ps.ReadU32(c.SP + 0x30);
            c.T5 = c.T5 + 0x1;
            c.V0 = (uint)((int)(c.T5) < 0x2 ? 1u : 0u);
            if (c.V0 != 0)
            {
                ps.WriteU32(c.SP + 0x30, c.T5);
                goto l0;
            }
            ps.WriteU32(c.SP + 0x30, c.T5);
            c.V0 = c.T3;
            l4:
            c.RA = ps.ReadU32(c.SP + 0x7C);
            c.FP = ps.ReadU32(c.SP + 0x78);
            c.S7 = ps.ReadU32(c.SP + 0x74);
            c.S6 = ps.ReadU32(c.SP + 0x70);
            c.S5 = ps.ReadU32(c.SP + 0x6C);
            c.S4 = ps.ReadU32(c.SP + 0x68);
            c.S3 = ps.ReadU32(c.SP + 0x64);
            c.S2 = ps.ReadU32(c.SP + 0x60);
            c.S1 = ps.ReadU32(c.SP + 0x5C);
            c.S0 = ps.ReadU32(c.SP + 0x58);
            c.SP = c.SP + 0x80;
        }
    }
}
