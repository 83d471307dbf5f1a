/*
 * Per-frame update routines for several stage entities, each given the entity's base address in A0
 * and working on the register context c and memory m. Each routine moves SP down, saves the
 * registers it overwrites plus RA, and restores them on exit, so callers keep their S0, S1 and RA.
 * The halfword at entity offset 44 acts as a step value: zero runs setup through
 * InitializeEntity_no3, later values select other behaviour, and several routines advance it. The
 * switch and the gold door share the byte at 0x80040000 - 0x41E2: the switch sets it to 1 once
 * pushed far enough, and the door reads it to start opening.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// On step 0, sets the entity up once; on every call it then runs the routine at 0x801C4D94
        /// with the entity in A1, and destroys the entity when that routine returns zero in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLightningThunder_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            // S0 is stored before being reused to hold the entity pointer across the calls below,
            // because A0 is overwritten by each call.
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = mem.ReadU16((uint)(c.S0 + 44));
            if(c.V0 == 0)
            {
                // A0 is built from its upper and lower halves, giving the address 0x80180B18 that
                // InitializeEntity_no3 takes as its argument.
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0xB18);
                c.RA = 0x801BBDF0;
                InitializeEntity_no3(c, m);
                // 0xF7FFFFFF is a mask that clears only bit 27 of the flag word at +52; for
                // example 0x08000001 becomes 0x00000001.
                c.A0 = 0xF7FF0000;
                c.A0 |= 0xFFFF;
                c.V0 = mem.ReadU32((uint)(c.S0 + 52));
                c.V1 = 0x2A;
                mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V1);
                c.V0 &= c.A0;
                mem.WriteU32((uint)(c.S0 + 52), c.V0);
                c.RA = 0x801BBE10;
                Random_no3(c, m);
                c.A0 = 0x665;
                c.A1 = 0x40;
                c.A2 = mem.ReadU16((uint)(c.S0 + 2));
                // Only the low bit of the Random_no3 result in V0 is kept, so +20 gets 0 or 1.
                c.V0 &= 0x1;
                mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x37A8));
                // Shifting left 16 and then arithmetic right 20 sign-extends the halfword from +2
                // and divides it by 16, rounding down: 0x0088 gives 8, so A2 = 0, and 0xFFF0 gives
                // -1, so A2 = -9.
                c.A2 <<= 16;
                c.A2 = (uint)((int)c.A2 >> 20);
                c.A2 -= 0x8;
                c.RA = 0x801BBE3C;
                // The target address is read from memory at 0x80040000 - 0x37A8, so the routine
                // called depends on that stored pointer; A0, A1 and A2 are its arguments.
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1390);
            c.A1 = c.S0;
            c.RA = 0x801BBE4C;
            // Runs on every call, including the one that just did setup, with a fixed table
            // address in A0.
            Dispatcher.Call(c, m, 0x801C4D94);
            if(c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801BBE5C;
                DestroyEntity_no3(c, m);
            }
            // Restores RA and S0 from the slots used in the prologue and releases the 24-byte
            // frame.
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Sets the entity up on step 0 from a table entry picked by +48, then counts down the
        /// halfword at +128 and destroys the entity when it reaches zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLightningCloud_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = mem.ReadU16((uint)(c.S0 + 44));
            if(c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0xB18);
                c.RA = 0x801BBEA0;
                InitializeEntity_no3(c, m);
                c.A0 = 0xF7FF0000;
                c.A0 |= 0xFFFF;
                c.V0 = mem.ReadU32((uint)(c.S0 + 52));
                c.V1 = 0x29;
                mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V1);
                // The halfword at +48 selects the table entry: it is read three times, once added
                // to 0x22 for +86 and twice scaled by 4 to index 4-byte entries.
                c.V1 = mem.ReadU16((uint)(c.S0 + 48));
                c.V0 &= c.A0;
                mem.WriteU32((uint)(c.S0 + 52), c.V0);
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.V1 <<= 2;
                c.V0 = (uint)(c.V0 + 0x22);
                mem.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                // Each entry is two halfwords at 0x8018139C + 4 * index: the first goes to +2, the
                // second to +6. For index 3 they come from 0x801813A8 and 0x801813AA.
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V1);
                c.V1 = mem.ReadU16((uint)(c.At + 0x139C));
                c.V0 <<= 2;
                mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V1);
                c.At = 0x80180000;
                c.At = (uint)(c.At + c.V0);
                c.V1 = mem.ReadU16((uint)(c.At + 0x139E));
                // The countdown starts at 5 and is decremented in the same call; with no further
                // setup it goes 4, 3, 2, 1, 0, destroying the entity on the fifth call.
                c.V0 = 0x5;
                mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V1);
            }
            c.V0 = mem.ReadU16((uint)(c.S0 + 128));
            c.V0 -= 0x1;
            mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
            // Shifting out the upper 16 bits tests only the stored halfword, since V0 still holds
            // the full 32-bit difference; a starting value of 0 wraps to 0xFFFF and does not count
            // as zero.
            c.V0 <<= 16;
            if(c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801BBF24;
                DestroyEntity_no3(c, m);
            }
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Checks player contact on every call and sets up on step 0. On step 1 it moves while
        /// touched until a limit is reached, then sets the shared byte and advances to step 2,
        /// where it only checks contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartRoomSwitch_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32((uint)(c.SP + 24), c.S0);
            c.S0 = c.A0;
            // A0 is still the entity; A1, A2 and A3 are the other arguments for
            // GetPlayerCollisionWith_no3, whose V0 result is kept in A0 for step 1.
            c.A1 = 0x8;
            c.A2 = 0x4;
            mem.WriteU32((uint)(c.SP + 28), c.RA);
            c.A3 = 0x4;
            c.RA = 0x801BBF58;
            GetPlayerCollisionWith_no3(c, m);
            c.V1 = mem.ReadU16((uint)(c.S0 + 44));
            // Step 0 falls through to setup, step 1 jumps to L0, and any other step returns at
            // once.
            if(c.V1 == 0)
                c.A0 = c.V0;
            else
            {
                c.A0 = c.V0;
                c.V0 = 0x1;
                if(c.V1 != c.V0)
                    goto L1;
                goto L0;
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xB18);
            c.RA = 0x801BBF8C;
            InitializeEntity_no3(c, m);
            c.V0 = 0x9;
            mem.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
            c.V0 = 0x5E;
            mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
            c.V0 = 0x80040000;
            // If the shared byte is already set, setup jumps straight to step 2 and adds 4 to +6,
            // skipping the pressing stage; otherwise this routine writes no step here.
            c.V0 = mem.ReadU8((uint)(c.V0 - 0x41E2));
            if(c.V0 == 0)
            {
                c.V1 = 0x2;
                goto L1;
            }
            else
            {
                c.V1 = 0x2;
                c.V0 = mem.ReadU16((uint)(c.S0 + 6));
                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 0x4);
                mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                goto L1;
            }
            L0: ;
            // On step 1, only a nonzero contact result does anything.
            if(c.A0 != 0)
            {
                c.V0 = 0x80070000;
                // Increments the halfword at 0x800733DE on each contact call.
                c.V0 = mem.ReadU16((uint)(c.V0 + 0x33DE));
                c.V0 = (uint)(c.V0 + 0x1);
                c.At = 0x80070000;
                mem.WriteU16((uint)(c.At + 0x33DE), (ushort)c.V0);
                c.V0 = mem.ReadU32((uint)(c.S0 + 4));
                // Adds 0x4000 to the 32-bit word at +4, which spans the bytes of the +6 halfword
                // read below, so +6 changes only when the sum carries into those bytes.
                c.V0 = (uint)(c.V0 + 0x4000);
                mem.WriteU32((uint)(c.S0 + 4), c.V0);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x3092));
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                c.A1 = c.V0;
                c.V0 = (uint)(c.V0 + c.V1);
                // Adds the sign-extended halfword at 0x80073092 to +6 and compares the sum with
                // 0xC2; below that, nothing more happens on this call.
                c.V0 = ((int)c.V0 < (int)0xC2) ? 1u : 0u;
                if(c.V0 != 0)
                    c.V0 = 0xC1;
                else
                {
                    c.V0 = 0xC1;
                    // Clamps +6 so the sum is exactly 0xC1: with 0x40 at 0x80073092 and +6 at
                    // 0x82, the sum 0xC2 fails the test and +6 becomes 0x81.
                    c.V0 -= c.A1;
                    mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32((uint)(c.V1 - 0x3824));
                    c.V0 = 0x1;
                    c.At = 0x80040000;
                    // Sets the byte that EntityHeartRoomGoldDoor_no3 checks, then calls the
                    // pointer read from 0x80040000 - 0x3824 with 0x608 in A0.
                    mem.WriteU8((uint)(c.At - 0x41E2), (byte)c.V0);
                    c.A0 = 0x608;
                    c.RA = 0x801BC038;
                    Dispatcher.Call(c, m, c.V1);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 44));
                    c.V0 = (uint)(c.V0 + 0x1);
                    // Step 1 becomes 2, so later calls only run the contact check and return.
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                }
            }
            L1: ;
            c.RA = mem.ReadU32((uint)(c.SP + 28));
            c.S0 = mem.ReadU32((uint)(c.SP + 24));
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Drives the door through its steps: setup, waiting for the shared byte, then moving while
        /// clearing halfwords in the array reached through the pointer at 0x80073084. Every step
        /// that reaches L2 passes flagged nodes of its linked list to the routine at 0x801B94F0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartRoomGoldDoor_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 40;
            mem.WriteU32((uint)(c.SP + 28), c.S1);
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 32), c.RA);
            mem.WriteU32((uint)(c.SP + 24), c.S0);
            // Step 1 goes to the wait block further down, step 0 runs setup, step 2 jumps to L0,
            // and any other step, such as 3 or 0x80, goes only to L2.
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = 0x1;
            if(c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)0x2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)0x2) ? 1u : 0u;
                if(c.V0 != 0)
                {
                    if(c.V1 != 0)
                        goto L2;
                }
                else
                {
                    c.V0 = 0x2;
                    if(c.V1 != c.V0)
                        goto L2;
                    else
                        goto L0;
                }
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 0xB18);
                c.RA = 0x801BC0BC;
                InitializeEntity_no3(c, m);
                c.V0 = 0x25;
                mem.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
                c.V0 = 0x5E;
                mem.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU8((uint)(c.V0 - 0x41E2));
                // If the switch already set the shared byte, the door skips opening: the step
                // becomes 0x80, +86 is cleared and the array rows are zeroed.
                if(c.V0 == 0)
                    c.A1 = 0x48;
                else
                {
                    c.A1 = 0x48;
                    c.A0 = 0x7;
                    c.V0 = 0x80;
                    mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S1 + 86), (ushort)0);
                    // Writes 0 to eight halfwords at indices 0x48, 0x58 and so on up to 0xB8, from
                    // the base read at 0x80073084. The loop body stores seven of them, and the
                    // store after the break adds the eighth once A0 reaches -1.
                    while(true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A1 << 1;
                        c.A1 = (uint)(c.A1 + 0x10);
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32((uint)(c.V1 + 0x3084));
                        c.A0 = (uint)(c.A0 - 0x1);
                        c.V0 = (uint)(c.V0 + c.V1);
                        if((int)c.A0 < 0)
                            break;
                        mem.WriteU16((uint)c.V0, (ushort)0);
                    }
                    mem.WriteU16((uint)c.V0, (ushort)0);
                    goto L2;
                }
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x3848));
                c.A1 = 0x40;
                c.RA = 0x801BC130;
                // Calls the pointer at 0x80040000 - 0x3848 with A0 = 1 and A1 = 0x40. Its V0 is
                // sign-extended from 16 bits, and -1 destroys the door and skips the node walk at
                // L2.
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if(c.A0 != c.V0)
                    c.V0 = c.A0 << 1;
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801BC14C;
                    DestroyEntity_no3(c, m);
                    goto L3;
                }
                // The shifts and adds compute index * 52 (2x, 3x, 12x, 13x, 52x), so S0 points to
                // the index-th 52-byte record starting at 0x80086FEC; index 2 gives 0x80087054.
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 <<= 2;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 = (uint)(c.V1 + 0x6FEC);
                c.S0 = (uint)(c.V0 + c.V1);
                c.V0 = mem.ReadU32((uint)(c.S1 + 52));
                c.V1 = 0x800000;
                // The index is kept at +100 and the list head at +124. Bit 23 of +52 is set here,
                // and L2 tests it before walking the list.
                mem.WriteU32((uint)(c.S1 + 100), c.A0);
                mem.WriteU32((uint)(c.S1 + 124), c.S0);
                c.V0 |= c.V1;
                if(c.S0 == 0)
                    mem.WriteU32((uint)(c.S1 + 52), c.V0);
                else
                {
                    mem.WriteU32((uint)(c.S1 + 52), c.V0);
                    c.V1 = 0x1;
                    c.A3 = 0x40;
                    c.A2 = 0x80;
                    c.A1 = 0x60;
                    c.A0 = 0x8;
                    // Initialises every node in the chain, following the next pointer at +0 until
                    // it is zero; +38 gets the entity's +36 plus 0x18.
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU8((uint)(c.S0 + 13), (byte)c.V1);
                        mem.WriteU8((uint)(c.S0 + 12), (byte)c.V1);
                        mem.WriteU8((uint)(c.S0 + 4), (byte)c.A3);
                        mem.WriteU8((uint)(c.S0 + 6), (byte)c.A2);
                        mem.WriteU8((uint)(c.S0 + 5), (byte)c.A1);
                        c.V0 = mem.ReadU16((uint)(c.S1 + 36));
                        mem.WriteU16((uint)(c.S0 + 50), (ushort)c.A0);
                        mem.WriteU8((uint)(c.S0 + 43), (byte)0);
                        c.V0 = (uint)(c.V0 + 0x18);
                        mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                        c.S0 = mem.ReadU32((uint)(c.S0 + 0));
                    } while(c.S0 != 0);
                }
                // Fills the same eight halfwords as the skip path, this time with 0x4FA instead of
                // 0.
                c.A1 = 0x48;
                c.A2 = 0x4FA;
                c.A0 = 0x7;
                while(true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A1 << 1;
                    c.A1 = (uint)(c.A1 + 0x10);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32((uint)(c.V1 + 0x3084));
                    c.A0 = (uint)(c.A0 - 0x1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    if((int)c.A0 < 0)
                        break;
                    mem.WriteU16((uint)c.V0, (ushort)c.A2);
                }
                mem.WriteU16((uint)c.V0, (ushort)c.A2);
                goto L2;
            }
            // Step 1 waits until the shared byte is set, then calls the pointer at 0x80040000 -
            // 0x3824 with 0x607 and advances to step 2.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU8((uint)(c.V0 - 0x41E2));
            if(c.V0 == 0)
                goto L2;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
            c.A0 = 0x607;
            c.RA = 0x801BC234;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 + 0x1);
            mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            goto L2;
            L0: ;
            // Step 2 adds 0x6000 to the word at +4 on each call and moves +2 alternately up and
            // down by one, using the parity of the counter at +128: a counter going from 0 to 1
            // adds 1, and one going from 1 to 2 subtracts 1.
            c.V0 = mem.ReadU32((uint)(c.S1 + 4));
            c.V1 = mem.ReadU32((uint)(c.S1 + 128));
            c.V0 = (uint)(c.V0 + 0x6000);
            c.V1 = (uint)(c.V1 + 0x1);
            mem.WriteU32((uint)(c.S1 + 128), c.V1);
            c.V1 &= 0x1;
            if(c.V1 == 0)
                mem.WriteU32((uint)(c.S1 + 4), c.V0);
            else
            {
                mem.WriteU32((uint)(c.S1 + 4), c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                c.V0 = (uint)(c.V0 + 0x1);
                goto L1;
            }
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V0 = (uint)(c.V0 - 0x1);
            L1: ;
            mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6));
            // Derives the row count from +6 as (+6 - 0x70) / 16, rounded toward zero: when the
            // difference is negative, 15 is added first, using 0x61 = 0x70 - 15. For example, +6 =
            // 0x95 gives 2 and +6 = 0x6A gives 0.
            c.A2 = (uint)(c.V1 - 0x70);
            if((int)c.A2 >= 0)
                c.V0 = c.A2;
            else
            {
                c.V0 = c.A2;
                c.V0 = (uint)(c.V1 - 0x61);
            }
            c.A2 = (uint)((int)c.V0 >> 4);
            // A count of nine or more is clamped to 8 and ends this step by setting +44 to 3, so
            // later calls only reach L2.
            c.V0 = ((int)c.A2 < (int)0x9) ? 1u : 0u;
            if(c.V0 != 0)
                c.A1 = 0x48;
            else
            {
                c.A1 = 0x48;
                c.A2 = 0x8;
                c.V0 = 0x3;
                mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            }
            // Zeroes exactly A2 halfwords from index 0x48 in steps of 0x10; for A2 = 2 that is
            // indices 0x48 and 0x58. An A2 of zero or less writes nothing.
            if((int)c.A2 <= 0)
                c.A0 = 0;
            else
            {
                c.A0 = 0;
                while(true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.A1 << 1;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32((uint)(c.V1 + 0x3084));
                    c.A0 = (uint)(c.A0 + 0x1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU16((uint)c.V0, (ushort)0);
                    c.V0 = ((int)c.A0 < (int)c.A2) ? 1u : 0u;
                    if(c.V0 == 0)
                        break;
                    c.A1 = (uint)(c.A1 + 0x10);
                }
                c.A1 = (uint)(c.A1 + 0x10);
            }
            c.V0 = 0x80040000;
            // The word at 0x80040000 - 0x3668 gates extra work. On even values,
            // FindFirstUnkPrim_no3 is given the list head, and any node it returns gets +43 set to
            // 1 so L2 passes it on. When the low four bits are all zero, a new entity is spawned
            // as well.
            c.V0 = mem.ReadU32((uint)(c.V0 - 0x3668));
            c.V0 &= 0x1;
            if(c.V0 == 0)
            {
                c.A0 = mem.ReadU32((uint)(c.S1 + 124));
                c.RA = 0x801BC308;
                FindFirstUnkPrim_no3(c, m);
                c.S0 = c.V0;
                if(c.S0 == 0)
                    c.V0 = 0x1;
                else
                {
                    c.V0 = 0x1;
                    mem.WriteU8((uint)(c.S0 + 43), (byte)c.V0);
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x3668));
                c.V0 &= 0xF;
                if(c.V0 == 0)
                {
                    // Calls 0x801C54D4 with A0 = 0x8007D858 and A1 = A0 + 0x1780; zero in V0 skips
                    // the spawn.
                    c.A0 = 0x80080000;
                    c.A0 = (uint)(c.A0 - 0x27A8);
                    c.A1 = (uint)(c.A0 + 0x1780);
                    c.RA = 0x801BC340;
                    Dispatcher.Call(c, m, 0x801C54D4);
                    c.S0 = c.V0;
                    if(c.S0 == 0)
                        c.A0 = 0x6;
                    else
                    {
                        c.A0 = 0x6;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801BC358;
                        // CreateEntityFromEntity_no3 gets 6, the door and the new address.
                        // Afterwards the new entity gets +6 = 0xBC, +48 = 0x10, +26 = +28 = 0xC0,
                        // and its +2 is shifted by (random & 0xF) - 8, so by -8 to +7. The low two
                        // bits of its byte +25 are set.
                        CreateEntityFromEntity_no3(c, m);
                        c.V0 = 0xBC;
                        mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                        c.RA = 0x801BC364;
                        Random_no3(c, m);
                        c.V1 = 0x10;
                        mem.WriteU16((uint)(c.S0 + 48), (ushort)c.V1);
                        c.V1 = 0xC0;
                        c.A0 = mem.ReadU16((uint)(c.S0 + 2));
                        c.V0 &= 0xF;
                        mem.WriteU16((uint)(c.S0 + 28), (ushort)c.V1);
                        mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V1);
                        c.V1 = mem.ReadU8((uint)(c.S0 + 25));
                        c.A0 = (uint)(c.A0 - 0x8);
                        c.A0 = (uint)(c.A0 + c.V0);
                        c.V1 |= 0x3;
                        mem.WriteU16((uint)(c.S0 + 2), (ushort)c.A0);
                        mem.WriteU8((uint)(c.S0 + 25), (byte)c.V1);
                    }
                }
            }
            L2: ;
            c.V0 = mem.ReadU32((uint)(c.S1 + 52));
            c.V1 = 0x800000;
            c.V0 &= c.V1;
            if(c.V0 != 0)
            {
                // Walks the list from +124 and hands each node whose +43 byte is nonzero to the
                // routine at 0x801B94F0 in A0.
                c.S0 = mem.ReadU32((uint)(c.S1 + 124));
                if(c.S0 != 0)
                {
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8((uint)(c.S0 + 43));
                        if(c.V0 != 0)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801BC3D4;
                            Dispatcher.Call(c, m, 0x801B94F0);
                        }
                        c.S0 = mem.ReadU32((uint)(c.S0 + 0));
                    } while(c.S0 != 0);
                }
            }
            L3: ;
            c.RA = mem.ReadU32((uint)(c.SP + 32));
            c.S1 = mem.ReadU32((uint)(c.SP + 28));
            c.S0 = mem.ReadU32((uint)(c.SP + 24));
            c.SP = (uint)(c.SP + 40);
        }

        /// <summary>
        /// Runs setup on step 0. On step 1 it copies six halfwords inside the array at 0x80073084,
        /// each taken from 6 bytes higher (into offsets 0xC, 0xE, 0x6C, 0x6E, 0xCC and 0xCE), then
        /// advances the step so the copy happens once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTilemapShufflerUnused_no3(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 24;
            // Only RA is saved, since the entity stays in A0 and no S register is used; A0 is
            // overwritten just before InitializeEntity_no3, but that path returns without touching
            // the entity again.
            mem.WriteU32((uint)(c.SP + 16), c.RA);
            c.V1 = mem.ReadU16((uint)(c.A0 + 44));
            if(c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if(c.V1 != c.V0)
                    goto L1;
                goto L0;
            }
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0xADC);
            c.RA = 0x801BC434;
            InitializeEntity_no3(c, m);
            goto L1;
            L0: ;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0x3084));
            c.V1 = mem.ReadU16((uint)(c.V0 + 0x12));
            mem.WriteU16((uint)(c.V0 + 0xC), (ushort)c.V1);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0x3084));
            c.V1 = mem.ReadU16((uint)(c.V0 + 0x14));
            mem.WriteU16((uint)(c.V0 + 0xE), (ushort)c.V1);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0x3084));
            c.V1 = mem.ReadU16((uint)(c.V0 + 0x72));
            mem.WriteU16((uint)(c.V0 + 0x6C), (ushort)c.V1);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0x3084));
            c.V1 = mem.ReadU16((uint)(c.V0 + 0x74));
            mem.WriteU16((uint)(c.V0 + 0x6E), (ushort)c.V1);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0x3084));
            c.V1 = mem.ReadU16((uint)(c.V0 + 0xD2));
            mem.WriteU16((uint)(c.V0 + 0xCC), (ushort)c.V1);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0x3084));
            c.V1 = mem.ReadU16((uint)(c.V0 + 0xD4));
            mem.WriteU16((uint)(c.V0 + 0xCE), (ushort)c.V1);
            // A0 still holds the entity here because this path makes no call.
            c.V0 = mem.ReadU16((uint)(c.A0 + 44));
            c.V0 = (uint)(c.V0 + 0x1);
            mem.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
            L1: ;
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }
    }
}
