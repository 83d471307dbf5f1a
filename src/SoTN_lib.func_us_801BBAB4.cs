/*
 * Runs two per-frame state machines over objects in emulated memory, both working on CpuContext
 * fields through a PSMemory view and saving values on an emulated stack that a shared exit block
 * restores. func_us_801BBAB4 drives a stepped effect on the object pointed to by a global. Its
 * step 0 obtains a linked list of 52-byte primitive slots and scatters each node around the object
 * with a random angle and a velocity. Its step 1 moves every node by that velocity until a timer
 * expires and then releases the slots, and V0 reports the outcome. EntityLesserDemonSpit_lib
 * advances an entity through eight steps held at +0x2C: setup, launch, moving until a collider
 * check hits, building one four-corner primitive, stretching and shrinking it on timers, then
 * fading out and destroying the entity. Both request slots through the routine stored at
 * 0x80040000 - 0x3848 and turn the returned index into a slot address the same way.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled 
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Returns in V0: 0 after a successful step 0 and after every step-1 call; 1 when the slot
        /// request fails, which pushes the step to 3; 1 when the step byte is already 2; 0 for any
        /// step above 2. The object pointer is read from the global at 0x80070000 - 0x3C48 and is
        /// reloaded from that global after each call rather than kept in a saved field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BBAB4(CpuContext c, IMemory m)
        {
            
            PSMemory a = (PSMemory)m;
            c.A0 = 0x80070000U;
            c.A0 = a.ReadU32(c.A0 - 0x3C48U);
            // Opens a 0x38-byte frame and saves RA and S0..S4 at +0x20..+0x34; every path ends in
            // the block at loc_801BBE8C, which reloads them and pops the same 56 bytes.
            c.SP = c.SP - 0x38U;
            a.WriteU32(c.SP + 0x30U, c.S4);
            a.WriteU32(c.SP + 0x34U, c.RA);
            a.WriteU32(c.SP + 0x2CU, c.S3);
            a.WriteU32(c.SP + 0x28U, c.S2);
            a.WriteU32(c.SP + 0x24U, c.S1);
            a.WriteU32(c.SP + 0x20U, c.S0);
            
            c.V1 = a.ReadU8(c.A0 + 0x84U);
            c.V0 = 1U;
            
            // Byte +0x84 is the step. 1 goes to the per-frame update after this if/else, 0 goes to
            // initialisation, 2 returns 1, and anything larger returns 0 with nothing changed.
            if (c.V1 == c.V0)
            {
                c.S4 = 0U;
            }
            else
            {
                c.S4 = 0U;
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    if (c.V1 == 0U)
                    {
                        c.A0 = 0x1;
                        goto loc_801BBB1C;
                    }
                    c.A0 = 0x1;
                    c.V0 = c.S4;
                    goto loc_801BBE8C;
                }
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S4;
                    goto loc_801BBE84;
                }
                c.V0 = c.S4;
                goto loc_801BBE8C;
            loc_801BBB1C:
                c.V0 = 0x80040000U;
                c.V0 = a.ReadU32(c.V0 - 0x3848U);
                c.A1 = 0x18;
                c.RA = 0x801BBB2CU;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = 0xFFFFFFFFU;
                // On -1 control drops to the code after this block: S4 becomes 1 and the step byte
                // is set to 2, and the shared tail then makes it 3. A failed request therefore
                // returns 1, and later calls return 0.
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    // Turns the index into a slot address: ((A1*2 + A1)*4 + A1)*4 = 52*A1, added
                    // to 0x80086FEC. For example, index 3 lands 156 bytes past the base.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A0 = 0x80070000U;
                    c.A0 = a.ReadU32(c.A0 - 0x3C48U);
                    c.S2 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.A0 + 0x34);
                    c.V1 = 0x800000;
                    // Stores the index at +0x64, which step 1 passes back at release, and the
                    // first slot at +0x7C. It also sets bit 0x800000 in the flags word at +0x34, a
                    // bit step 1 clears when it frees the slots.
                    a.WriteU32(c.A0 + 0x64, c.A1);
                    a.WriteU32(c.A0 + 0x7C, c.S2);
                    c.V0 = c.V0 | c.V1;
                    // A zero first-slot address skips the setup loop but still reaches the shared
                    // tail, so the step still advances to 1.
                    if (c.S2 == 0U)
                    {
                        a.WriteU32(c.A0 + 0x34, c.V0);
                        goto loc_801BBD48;
                    }
                    a.WriteU32(c.A0 + 0x34, c.V0);
                    // S3 becomes 0x2AAAAAAB, the multiplier used twice per node below. V0 = 2 is
                    // the byte written to +0xC and +0xD of each node.
                    c.S3 = 0x2AAA0000U;
                    c.S3 = c.S3 | 0xAAABU;
                    c.V0 = 2U;
                    
                    // Walks the list until the next pointer read from a node is 0, calling Poll
                    // once per node.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Clears bytes +4..+6, writes 2 to +0xC and +0xD, 0x33 to +0x32, and the
                        // object's +0x24 halfword plus 2 to +0x26.
                        a.WriteU8(c.S2 + 0x4, 0);
                        a.WriteU8(c.S2 + 0x5, 0);
                        a.WriteU8(c.S2 + 0x6, 0);
                        a.WriteU8(c.S2 + 0xC, (byte)c.V0);
                        a.WriteU8(c.S2 + 0xD, (byte)c.V0);
                        c.V0 = 0x80070000U;
                        c.V0 = a.ReadU32(c.V0 - 0x3C48U);
                        c.V1 = a.ReadU16(c.V0 + 0x24);
                        c.V0 = 0x33;
                        a.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                        c.V1 = c.V1 + 2;
                        a.WriteU16(c.S2 + 0x26, (ushort)c.V1);
                        c.RA = 0x801BBBC4U;
                        Random_lib(c,m);
                        c.V1 = 0x80070000U;
                        c.V1 = a.ReadU32(c.V1 - 0x3C48U);
                        c.V1 = a.ReadU16(c.V1 + 0x14);
                        // A random value masked to 0..0x7F is shifted by -0x40 when the object's
                        // +0x14 halfword is nonzero and by +0x40 otherwise. It is then wrapped to
                        // a byte and scaled by 16 to give the angle in S0. For example, random
                        // 0x10 with +0x14 zero gives 0x50 and then 0x500.
                        if (c.V1 == 0U)
                        {
                            c.V0 = c.V0 & 0x7F;
                        }
                        else
                        {
                            c.V0 = c.V0 & 0x7F;
                            c.S0 = c.V0 - 0x40;
                            goto loc_801BBBE8;
                        }
                        c.S0 = c.V0 + 0x40;
                    loc_801BBBE8:
                        c.S0 = c.S0 & 0xFF;
                        c.S0 = c.S0 << 4;
                        // rcos and rsin both receive this angle, because A0 is reloaded from S0
                        // after the random call between them.
                        c.A0 = c.S0;
                        c.RA = 0x801BBBFCU;
                        SoTN_main.rcos(c, m);
                        c.S1 = c.V0;
                        c.RA = 0x801BBC04U;
                        Random_lib(c,m);
                        c.A0 = c.S0;
                        // X = object +0x2 + (cos*96 >> 12) + (random & 0x3F) - 0x1F, where cos*96
                        // is built as ((S1*2 + S1) << 5). For example, cos 4096 with random 0
                        // places the node 96 - 31 = 65 right of the object.
                        c.V1 = c.S1 << 1;
                        c.V1 = c.V1 + c.S1;
                        c.V1 = c.V1 << 5;
                        c.A1 = 0x80070000U;
                        c.A1 = a.ReadU32(c.A1 - 0x3C48U);
                        c.V1 = (uint)((int)(c.V1) >> 12);
                        c.A1 = a.ReadU16(c.A1 + 0x2);
                        c.V0 = c.V0 & 0x3F;
                        c.A1 = c.A1 + c.V1;
                        c.A1 = c.A1 + c.V0;
                        c.A1 = c.A1 - 0x1F;
                        a.WriteU16(c.S2 + 0x8, (ushort)c.A1);
                        c.RA = 0x801BBC3CU;
                        SoTN_main.rsin(c, m);
                        c.S0 = c.V0;
                        c.RA = 0x801BBC44U;
                        Random_lib(c, m);
                        // Y is built the same way from rsin, the object's +0x6 and a fresh random
                        // value, and stored at +0xA. +0x14 and +0x16 are zeroed because the update
                        // loop uses them as the low halves of x and y.
                        c.V1 = c.S0 << 1;
                        c.V1 = c.V1 + c.S0;
                        c.V1 = c.V1 << 5;
                        c.A1 = 0x80070000U;
                        c.A1 = a.ReadU32(c.A1 - 0x3C48U);
                        c.V1 = (uint)((int)(c.V1) >> 12);
                        c.A0 = a.ReadU16(c.A1 + 0x6);
                        c.V0 = c.V0 & 0x3F;
                        a.WriteU16(c.S2 + 0x14, 0);
                        a.WriteU16(c.S2 + 0x16, 0);
                        c.A0 = c.A0 + c.V1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 - 0x1F;
                        a.WriteU16(c.S2 + 0xA, (ushort)c.A0);
                        c.V0 = a.ReadU16(c.A1 + 0x14);
                        // The x difference starts from the node x moved 10 left when the object's
                        // +0x14 is nonzero, or 10 right otherwise, and the object x is subtracted
                        // from it.
                        if (c.V0 != 0U)
                        {
                            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x8);
                            c.V1 = (uint)(short)a.ReadU16(c.A1 + 0x2);
                            c.V0 = c.V0 - 0xA;
                        }
                        else
                        {
                            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x8);
                            c.V1 = (uint)(short)a.ReadU16(c.A1 + 0x2);
                            c.V0 = c.V0 + 0xA;
                        }
                        c.V0 = c.V0 - c.V1;
                        // The difference is shifted into the upper halfword and negated. It is
                        // then divided by 48 using the multiply-high by S3, a 3-bit arithmetic
                        // shift and subtracting the sign word, which rounds toward zero. For
                        // example, a difference of 10 gives -655360, and -13653 is stored.
                        c.V0 = c.V0 << 16;
                        c.V1 = 0U - c.V0;
                        long signedmult1 = (long)((int)c.V1) * (long)((uint)c.S3);
                        c.LO = (uint)signedmult1;
                        c.HI = (uint)(signedmult1 >> 32);
                        c.V1 = (uint)((int)(c.V1) >> 31);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)(c.V0) >> 3);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.S2 + 0x20, c.V0);
                        c.V1 = 0x80070000U;
                        c.V1 = a.ReadU32(c.V1 - 0x3C48U);
                        // The y difference is node y + 0xB minus object y. It goes through the
                        // same negate-and-divide steps, and the result is stored at +0x2C.
                        c.V0 = (uint)(short)a.ReadU16(c.S2 + 0xA);
                        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x6);
                        c.V0 = c.V0 + 0xB;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 16;
                        c.V1 = 0U - c.V0;
                        long signedmult2 = (long)((int)c.V1) * (long)((uint)c.S3);
                        c.LO = (uint)signedmult2;
                        c.HI = (uint)(signedmult2 >> 32);
                        c.V1 = (uint)((int)(c.V1) >> 31);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)(c.V0) >> 3);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.S2 + 0x2C, c.V0);
                        // Next node: the 32-bit word at offset 0 of the current slot.
                        c.S2 = a.ReadU32(c.S2);
                        c.V0 = 2U;
                    }
                    while (c.S2 != 0U);
                    
                    goto loc_801BBD48;
                }
                c.S4 = 1U;
                c.V1 = 0x80070000U;
                c.V1 = a.ReadU32(c.V1 - 0x3C48U);
                c.V0 = 2U;
                // Writing 2 here makes the shared increment below produce 3.
                a.WriteU8(c.V1 + 0x84, (byte)c.V0);
            loc_801BBD48:
                c.V1 = 0x80070000U;
                c.V1 = a.ReadU32(c.V1 - 0x3C48U);
                c.V0 = a.ReadU8(c.V1 + 0x84);
                a.WriteU16(c.V1 + 0x80, 0);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.V1 + 0x84, (byte)c.V0);
                goto ret;
            }
            // Step 1: for each node, x (+0x8) and its low half (+0x14) are placed on the stack as
            // one 32-bit value at SP+0x10 with x in the upper halfword. The velocity at +0x20 is
            // added and both halves are written back, and y (+0xA, +0x16) is handled the same way
            // with +0x2C. For example, x 100 plus -13653 gives x 99 with low half 51883. Byte +0x4
            // also grows by 3 per update.
            c.S2 = a.ReadU32(c.A0 + 0x7C);
            if (c.S2 != 0U)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S2 + 0x8);
                    a.WriteU16(c.SP + 0x12, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 0x14);
                    a.WriteU16(c.SP + 0x10, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 0xA);
                    a.WriteU16(c.SP + 0x16, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 0x16);
                    a.WriteU16(c.SP + 0x14, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x10);
                    c.V1 = a.ReadU32(c.S2 + 0x20);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 0x10, c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x14);
                    c.V1 = a.ReadU32(c.S2 + 0x2C);
                    c.A0 = a.ReadU16(c.SP + 0x12);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 0x14, c.V0);
                    a.WriteU16(c.S2 + 0x8, (ushort)c.A0);
                    c.V0 = a.ReadU16(c.SP + 0x10);
                    a.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.SP + 0x16);
                    a.WriteU16(c.S2 + 0xA, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 0x4);
                    c.V1 = a.ReadU16(c.SP + 0x14);
                    c.V0 = c.V0 + 3;
                    a.WriteU8(c.S2 + 0x4, (byte)c.V0);
                    a.WriteU16(c.S2 + 0x16, (ushort)c.V1);
                    c.S2 = a.ReadU32(c.S2); 
                }
                while(c.S2 != 0U);
            }
            c.V0 = 0x80070000U;
            c.V0 = a.ReadU32(c.V0 - 0x3C48U);
            c.A0 = a.ReadU32(c.V0 + 0x7C);
            // PrimToggleVisibility_lib receives the list head and 0x18, the same A1 the slots were
            // requested with.
            c.A1 = 0x18;
            c.RA = 0x801BBE10U;
            PrimToggleVisibility_lib(c,m);
            c.A0 = 0x80070000U;
            c.A0 = a.ReadU32(c.A0 - 0x3C48U);
            // The timer at +0x80 is incremented on every update, and the call returns while its
            // old value is below 0x31. On the call that finds 49, the 50th update after step 0
            // reset it, the routine stored at 0x80040000 - 0x384C gets the saved index. The step
            // byte then becomes 2, bit 0x800000 of +0x34 is cleared by the mask 0xFF7FFFFF, and
            // the timer resets.
            c.V0 = a.ReadU16(c.A0 + 0x80);
            c.V1 = c.V0 + 1;
            c.V0 = c.V0 < 0x31U ? 1U : 0U;
            if (c.V0 != 0U)
            {
                a.WriteU16(c.A0 + 0x80, (ushort)c.V1);
                goto ret;
            }
            a.WriteU16(c.A0 + 0x80, (ushort)c.V1);
            c.A0 = a.ReadU32(c.A0 + 0x64);
            c.V0 = 0x80040000U;
            c.V0 = a.ReadU32(c.V0 - 0x384CU);
            c.RA = 0x801BBE4CU;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80070000U;
            c.V1 = a.ReadU32(c.V1 - 0x3C48U);
            c.A1 = 0xFF7F0000U;
            c.V0 = a.ReadU8(c.V1 + 0x84);
            c.A1 = c.A1 | 0xFFFF;
            c.V0 = c.V0 + 1;
            a.WriteU8(c.V1 + 0x84, (byte)c.V0);
            c.V0 = a.ReadU32(c.V1 + 0x34);
            c.A0 = 0x80070000U;
            c.A0 = a.ReadU32(c.A0 - 0x3C48U);
            c.V0 = c.V0 & c.A1;
            a.WriteU32(c.V1 + 0x34, c.V0);
            a.WriteU16(c.A0 + 0x80, 0);
            goto ret;

            loc_801BBE84:
            c.S4 = 1U;
            // ret copies S4 into V0 as the result; the path that jumps straight to loc_801BBE8C
            // has already set V0 to 0.
            ret:
            c.V0 = c.S4;
            
            loc_801BBE8C:
            c.RA = a.ReadU32(c.SP + 0x34);
            c.S4 = a.ReadU32(c.SP + 0x30);
            c.S3 = a.ReadU32(c.SP + 0x2C);
            c.S2 = a.ReadU32(c.SP + 0x28);
            c.S1 = a.ReadU32(c.SP + 0x24);
            c.S0 = a.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 56;

        }

        /// <summary>
        /// Runs one update of the entity passed in A0, which is kept in S0, choosing the case by
        /// the halfword step at +0x2C through an address table at 0x801B0000 - 0x27B8. Steps 8 and
        /// above fall straight to the exit. Each case either leaves the step unchanged while
        /// waiting on an animation, a collider check or a timer, or increments +0x2C; steps 3 and 7
        /// can destroy the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLesserDemonSpit_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18U;
            a.WriteU32(c.SP + 0x10U, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14U, c.RA);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V1 < 8U ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry is read at the step times 4 past 0x801B0000 - 0x27B8; known
                // addresses jump to local labels and any other value is invoked through
                // Dispatcher.Call.
                c.At = 0x801B0000U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 0x27B8U);
                
                switch (c.V0)
                {
                    case 0x801BBEECU: goto loc_801BBEEC;
                    case 0x801BBF30U: goto loc_801BBF30;
                    case 0x801BBF58U: goto loc_801BBF58;
                    case 0x801BBFB0U: goto loc_801BBFB0;
                    case 0x801BC0F4U: goto loc_801BC0F4;
                    case 0x801BC160U: goto loc_801BC160;
                    case 0x801BC208U: goto loc_801BC208;
                    case 0x801BC24CU: goto loc_801BC24C;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            loc_801BBEEC:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x974;
                c.RA = 0x801BBEFCU;
                InitializeEntity_lib(c,m);
                c.V0 = 0x30;
                a.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0x180;
                c.A0 = 0x80000000U;
                a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = a.ReadU8(c.S0 + 0x19);
                c.V0 = c.V0 | c.A0;
                c.V1 = c.V1 | 0x3;
                a.WriteU32(c.S0 + 0x34, c.V0);
                a.WriteU8(c.S0 + 0x19, (byte)c.V1);
                goto loc_801BC278;
            loc_801BBF30:
                c.V0 = a.ReadU16(c.S0 + 0x14);
                if (c.V0 != 0U)
                {
                    c.V0 = 0x40000;
                }
                else
                {
                    c.V0 = 0x40000;
                    c.V0 = 0xFFFC0000U;
                }
                a.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x2C);
                c.V1 = 0x40000;
                a.WriteU32(c.S0 + 0xC, c.V1);
                goto loc_801BC0E4;
            loc_801BBF58:
                c.RA = 0x801BBF60U;
                MoveEntity_lib(c, m);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1BCC;
                c.A1 = c.S0;
                c.RA = 0x801BBF70U;
                AnimateEntity_lib(c, m);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1AEC;
                c.A1 = 0;
                c.RA = 0x801BBF80U;
                CheckColliderOffsets_lib(c, m);
                if (c.V0 == 0U)
                {
                    c.V0 = 0x140;
                    goto loc_801BC278;
                }
                c.V0 = 0x140;
                a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                c.V0 = 0x200;
                a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x2C);
                c.V1 = 0x8;
                a.WriteU16(c.S0 + 0x50, 0);
                a.WriteU16(c.S0 + 0x52, 0);
                a.WriteU8(c.S0 + 0x46, (byte)c.V1);
                a.WriteU8(c.S0 + 0x47, (byte)c.V1);
                goto loc_801BC0E4;
            loc_801BBFB0:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1BD8;
                c.A1 = c.S0;
                c.RA = 0x801BBFC0U;
                AnimateEntity_lib(c,m);
                if (c.V0 != 0U)
                {
                    c.A0 = 0x4;
                    goto loc_801BC278;
                }
                c.A0 = 0x4;
                c.V0 = 0x80040000U;
                c.V0 = a.ReadU32(c.V0 - 0x3848U);
                c.A1 = 0x1;
                c.RA = 0x801BBFDCU;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = 0xFFFFFFFFU;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto loc_801BC270;
                }

                // Slot address = 0x80086FEC + 52 * index, the same math as func_us_801BBAB4. The
                // index goes to +0x64, the slot to +0x7C, and bit 0x800000 is set in +0x34.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000U;
                c.V1 = c.V1 + 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = 0x800000;
                a.WriteU32(c.S0 + 0x64, c.A0);
                c.A0 = 0x68;
                a.WriteU32(c.S0 + 0x7C, c.A1);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 0x13;
                a.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
                c.V0 = 0x24D;
                a.WriteU16(c.A1 + 0xE, (ushort)c.V0);
                c.V0 = 0xC8;
                c.V1 = 0x7F;
                a.WriteU8(c.A1 + 0xD, (byte)c.V0);
                a.WriteU8(c.A1 + 0x19, (byte)c.V0);
                c.V0 = 0xFF;
                a.WriteU8(c.A1 + 0xC, (byte)c.A0);
                a.WriteU8(c.A1 + 0x18, (byte)c.V1);
                a.WriteU8(c.A1 + 0x24, (byte)c.A0);
                a.WriteU8(c.A1 + 0x25, (byte)c.V0);
                a.WriteU8(c.A1 + 0x30, (byte)c.V1);
                a.WriteU8(c.A1 + 0x31, (byte)c.V0);
                // Corners: x at +0x8 and +0x20 is entity x - 0x10, and x at +0x14 and +0x2C is
                // entity x + 0x1C. y at +0xA and +0x16 is entity y - 0x30, and y at +0x22 and
                // +0x2E is entity y + 0xC. For example, an entity at (100, 200) gives x 84..128
                // and y 152..212.
                c.V0 = a.ReadU16(c.S0 + 0x2);
                c.V1 = c.V0 - 0x10;
                c.V0 = c.V0 + 0x1C;
                a.WriteU16(c.A1 + 0x8, (ushort)c.V1);
                a.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 0x8);
                c.V1 = a.ReadU16(c.A1 + 0x14);
                a.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                a.WriteU16(c.A1 + 0x2C, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - 0x30;
                a.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                a.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x6);
                c.A0 = 0x65B;
                c.V0 = c.V0 + 0xC;
                a.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                a.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                // +0x26 is the entity's +0x24 plus 2. The entity's +0x56 is set to 0x25, and
                // +0x50, +0x52 and the timer +0x80 are zeroed before PlaySfxPositional_lib runs
                // with 0x65B in A0.
                c.V0 = a.ReadU16(c.S0 + 0x24);
                c.V1 = 0x33;
                a.WriteU16(c.A1 + 0x32, (ushort)c.V1);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                c.V0 = 0x25;
                a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x52, 0);
                a.WriteU16(c.S0 + 0x50, 0);
                a.WriteU16(c.S0 + 0x80, 0);
                c.RA = 0x801BC0E0U;
                PlaySfxPositional_lib(c, m);
                c.V0 = a.ReadU16(c.S0 + 0x2C);
            loc_801BC0E4:
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto loc_801BC278;
            loc_801BC0F4:
                c.V0 = a.ReadU16(c.S0 + 0x80);
                c.A1 = a.ReadU32(c.S0 + 0x7C);
                c.A0 = c.V0 + 1;
                c.V0 = c.V0 < 0x11U ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    a.WriteU16(c.S0 + 0x80, (ushort)c.A0);
                }
                else
                {
                    a.WriteU16(c.S0 + 0x80, (ushort)c.A0);
                    c.V0 = 0x1D;
                    a.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                    c.V0 = 0x40;
                    a.WriteU8(c.S0 + 0x47, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x2C);
                    c.V1 = a.ReadU16(c.S0 + 0x12);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 - 0x20;
                    a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    a.WriteU16(c.S0 + 0x12, (ushort)c.V1);
                    goto loc_801BC278;
                }
                c.V0 = 0xFFF0;
                c.V1 = a.ReadU16(c.A1 + 0xA);
                c.V0 = c.A0 + c.V0;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 0x22);
                a.WriteU16(c.A1 + 0xA, (ushort)c.V1);
                c.A0 = (uint)(short)a.ReadU16(c.A1 + 0xA);
                a.WriteU16(c.A1 + 0x16, (ushort)c.V1);
                c.V0 = c.V0 - c.A0;
                goto loc_801BC1D8;
            loc_801BC160:
                c.V0 = a.ReadU16(c.S0 + 0x80);
                c.A1 = a.ReadU32(c.S0 + 0x7C);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 == 0U)
                {
                    c.V0 = a.ReadU16(c.S0 + 0x2C);
                    a.WriteU16(c.S0 + 0x50, 0);
                    a.WriteU16(c.S0 + 0x52, 0);
                    a.WriteU16(c.S0 + 0x3C, 0);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x8;
                    a.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                    goto loc_801BC278;
                }
                c.V0 = a.ReadU16(c.A1 + 0xA);
                c.V1 = a.ReadU8(c.A1 + 0x25);
                c.V0 = c.V0 + 0x4;
                c.V1 = c.V1 + 0xFE;
                a.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                a.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                c.V0 = 0x8;
                a.WriteU8(c.A1 + 0x25, (byte)c.V1);
                a.WriteU8(c.A1 + 0x31, (byte)c.V1);
                a.WriteU8(c.S0 + 0x47, (byte)c.V0);
                c.V0 = 0xFFFFFFFC;
                a.WriteU16(c.S0 + 0x12, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 0x22);
                c.V1 = (uint)(short)a.ReadU16(c.A1 + 0xA);
                c.V0 = c.V0 - c.V1;
            loc_801BC1D8:
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(((int)(c.V0)) >> 1);
                c.V0 = c.V0 - 0x10;
                a.WriteU8(c.S0 + 0x47, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 0x47);
                c.V0 = 0U - c.V0;
                a.WriteU16(c.S0 + 0x12, (ushort)c.V0);
                goto loc_801BC278;
            loc_801BC208:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1BE8;
                c.V0 = a.ReadU16(c.S0 + 0x1C);
                c.A1 = c.S0;
                c.V0 = c.V0 - 0x20;
                a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
                c.RA = 0x801BC224U;
                AnimateEntity_lib(c, m);
                if (c.V0 != 0U)
                {
                    c.V0 = 0x80;
                    goto loc_801BC278;
                }
                c.V0 = 0x80;
                c.V1 = a.ReadU16(c.S0 + 0x2C);
                a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 0x19);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 0x8;
                a.WriteU8(c.S0 + 0x19, (byte)c.V0);
                a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                goto loc_801BC278;
            loc_801BC24C:
                c.V0 = a.ReadU8(c.S0 + 0x6C);
                c.V0 = c.V0 + 0xF0;
                a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x1C);
                c.V1 = a.ReadU8(c.S0 + 0x6C);
                c.V0 = c.V0 - 0x10;
                if (c.V1 != 0U)
                {
                    a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
                    goto loc_801BC278;
                }
                a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            loc_801BC270:
                c.A0 = c.S0;
                c.RA = 0x801BC278U;
                DestroyEntity_lib(c,m);
            }
            loc_801BC278:

            c.RA = a.ReadU32(c.SP + 0x14);
            // Restores S0 and RA and pops the 24-byte frame opened at entry.
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 24;
        }
    }
}
