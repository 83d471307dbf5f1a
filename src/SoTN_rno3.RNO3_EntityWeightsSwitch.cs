/*
 * Runs per-call update logic for four entity handlers that share a state halfword at entity offset
 * +0x2C, a fixed-point position word at +0x4, and global halfwords at 0x80073092 and 0x800733DE.
 * The first and fourth move their entity while the player collision result is nonzero, stop it at
 * a limit, set a done byte and call through a function pointer. The second and third read the same
 * done byte as the first, move their entity, and write rows of halfwords into a buffer whose
 * address is stored at 0x80073084. Each method saves S0 and RA in a stack frame, keeps the entity
 * pointer from A0 in S0, and restores both at one shared exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// State 0 sets the entity up, or jumps straight to state 2 with +0x6 raised by 4 if the
        /// done byte at 0x8003BE1D is already set. State 1 moves the entity by 0xC000 per call
        /// while the collision result is nonzero. Other states do nothing beyond the collision
        /// query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityWeightsSwitch(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Opens a 0x20-byte frame and saves S0 and RA in it, so S0 can hold the entity pointer
            // across the calls below.
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A0;
            c.A1 = 0x8;
            c.A2 = 0x4;
            a.WriteU32(c.SP + 0x1C, c.RA);
            c.A3 = 0x4;
            c.RA = 0x801B21C4;
            // Collision query with A1 = 8, A2 = 4, A3 = 4. Its V0 result is copied to A0 in both
            // branches, but only the state 1 branch tests it.
            RNO3_GetPlayerCollisionWith(c, m);
            c.V1 = a.ReadU16((c.S0 + 0x2C));
            if (c.V1 == 0x0)
            {
                c.A0 = c.V0;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA40;
                c.RA = 0x801B21F8;
                // Descriptor address 0x80180A40 goes in A0, overwriting the collision result
                // copied there just above.
                RNO3_InitializeEntity(c, m);
                c.V0 = 0x9;
                a.WriteU16((c.S0 + 0x56), (ushort)(c.V0));
                c.V0 = 0x5E;
                a.WriteU16((c.S0 + 0x24), (ushort)(c.V0));
                c.V0 = 0x80040000;
                // 0x80040000 - 0x41E3 = 0x8003BE1D, the done byte that state 1 writes below. A
                // nonzero value means an earlier activation already finished.
                c.V0 = a.ReadU8((c.V0 - 0x41E3));
                c.V1 = 0x2;
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16((c.S0 + 0x6));
                    // Skips state 1 entirely: stores state 2 and adds 4 to the halfword at +0x6 in
                    // one step.
                    a.WriteU16((c.S0 + 0x2C), (ushort)(c.V1));
                    c.V0 = c.V0 + 0x4;
                    a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
                }
            }
            else
            {
                c.A0 = c.V0;
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0xC000;
                    if (c.A0 != 0x0)
                    {
                        // The halfword at 0x800733DE is incremented on every call with state 1 and
                        // a nonzero collision result, not just once.
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16((c.V0 + 0x33DE));
                        c.V0 = c.V0 + 0x1;
                        c.At = 0x80070000;
                        a.WriteU16((c.At + 0x33DE), (ushort)(c.V0));
                        c.V0 = a.ReadU32((c.S0 + 0x4));
                        // +0x4 is a 32-bit fixed-point word whose upper halfword at +0x6 is read
                        // back below, so adding 0xC000 raises +0x6 by 0.75 per call.
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32((c.S0 + 0x4), (uint)(c.V0));
                        c.V0 = 0x80070000;
                        // Both halfwords are sign-extended so that the sum and the signed
                        // comparison stay correct for negative values.
                        c.V0 = unchecked((uint)((short)a.ReadU16((c.V0 + 0x3092))));
                        c.V1 = unchecked((uint)((short)a.ReadU16((c.S0 + 0x6))));
                        c.A0 = c.V0;
                        c.V0 = c.V0 + c.V1;
                        // The entity stops once +0x6 plus the global at 0x80073092 reaches 0xA1.
                        // For example, a global of 0x10 and +0x6 = 0x91 sum to 0xA1, so +0x6 is
                        // set to 0xA0 - 0x10 = 0x90.
                        c.V0 = ((int)c.V0 < 0xA1 ? 1u : 0u);
                        if (c.V0 != 0)
                        {
                            // Only sets V0; nothing is stored, so the entity keeps moving on later
                            // calls.
                            c.V0 = 0xA0;
                        }
                        else
                        {
                            c.V0 = 0xA0;
                            c.V0 = c.V0 - c.A0;
                            a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
                            c.V0 = 0x80040000;
                            // Reads a function pointer from 0x8003C7DC (0x80040000 - 0x3824) and
                            // calls it through the dispatcher with A0 = 0x676.
                            c.V0 = a.ReadU32((c.V0 - 0x3824));
                            c.A0 = 0x676;
                            c.RA = 0x801B229C;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 0x1;
                            c.At = 0x80040000;
                            // Sets the done byte only after that call, then advances the state to
                            // 2. In state 2 this method does nothing more.
                            a.WriteU8((c.At - 0x41E3), (byte)(c.V0));
                            c.V0 = a.ReadU16((c.S0 + 0x2C));
                            c.V0 = c.V0 + 0x1;
                            a.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
                        }
                    }
                }
            }
            c.RA = a.ReadU32((c.SP + 0x1C));
            c.S0 = a.ReadU32((c.SP + 0x18));
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Dispatches on the state at +0x2C: 0 sets up, 1 waits for the done byte at 0x8003BE1D, 2
        /// moves the entity by 0x8000 per call until it reaches a limit, 3 writes two buffer rows,
        /// and 4 or more only runs the shared tail. Every path except a -1 result during setup ends
        /// with the collision check and RNO3_UpdateWeightChains(A0 = 0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B22CC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x1C, c.RA);
            c.V1 = a.ReadU16((c.S0 + 0x2C));
            c.V0 = 0x1;
            // State 1 leaves V0 = 1 and falls through, past the else block, to the done-byte test.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 0x2 ? 1u : 0u);
            }
            else
            {
                c.V0 = ((int)c.V1 < 0x2 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0x0) goto checkCollision;
                }
                else
                {
                    c.V0 = 0x2;
                    // State 2 moves the entity, state 3 writes buffer rows, and any higher state
                    // goes straight to the shared tail.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto moveDown;
                    }
                    c.V0 = 0x3;
                    if (c.V1 == c.V0)
                    {
                        c.A1 = 0x179;
                        goto drawTiles;
                    }
                    c.A1 = 0x179;
                    goto checkCollision;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA40;
                c.RA = 0x801B2330;
                RNO3_InitializeEntity(c, m);
                c.A0 = 0x4;
                c.V0 = 0x8;
                a.WriteU16((c.S0 + 0x56), (ushort)(c.V0));
                c.V0 = 0x5E;
                a.WriteU16((c.S0 + 0x24), (ushort)(c.V0));
                c.V0 = 0x80040000;
                // Calls the function pointer at 0x8003C7B8 (0x80040000 - 0x3848) with A0 = 4 and
                // A1 = 8. The low 16 bits of its result, sign-extended, become the index in A1.
                c.V0 = a.ReadU32((c.V0 - 0x3848));
                c.A1 = 0x8;
                c.RA = 0x801B2358;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // A result of -1 calls 0x801B72C8 with the entity in A0 and returns immediately,
                // skipping both the collision check and the chain update.
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 0x801B2374;
                    Dispatcher.Call(c, m, 0x801B72C8);
                    goto epilogue;
                }
                // Together with the shift above, this multiplies the index by 0x34: i*2 + i = 3i,
                // shifted to 12i, plus i = 13i, shifted to 52i. For example, index 2 gives
                // 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A0 = c.V0 + c.V1;
                c.V0 = a.ReadU32((c.S0 + 0x34));
                c.V1 = 0x800000;
                // Stores the index at +0x64 and the record address at +0x7C. Bit 0x800000 is set
                // in the word at +0x34 on both branches.
                a.WriteU32((c.S0 + 0x64), (uint)(c.A1));
                a.WriteU32((c.S0 + 0x7C), (uint)(c.A0));
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0x0)
                {
                    a.WriteU32((c.S0 + 0x34), (uint)(c.V0));
                }
                else
                {
                    a.WriteU32((c.S0 + 0x34), (uint)(c.V0));
                    c.T2 = 0xF;
                    c.T1 = 0x22;
                    c.A3 = 0xE0;
                    c.A2 = 0xF0;
                    c.A1 = 0x54;
                    c.V1 = 0x74;
                    c.T0 = 0x8;
                    // Walks records linked through the word at offset 0 until the link is zero.
                    // The same constants go into each record, and +0x26 gets the entity's +0x24
                    // plus one (0x5F after the setup above). Because this is a do-while, the first
                    // record is written before its link is tested.
                    do
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU16((c.A0 + 0x1A), (ushort)(c.T2));
                        a.WriteU16((c.A0 + 0xE), (ushort)(c.T1));
                        a.WriteU8((c.A0 + 0x24), (byte)(c.A3));
                        a.WriteU8((c.A0 + 0xC), (byte)(c.A3));
                        a.WriteU8((c.A0 + 0x30), (byte)(c.A2));
                        a.WriteU8((c.A0 + 0x18), (byte)(c.A2));
                        a.WriteU8((c.A0 + 0x19), (byte)(c.A1));
                        a.WriteU8((c.A0 + 0xD), (byte)(c.A1));
                        a.WriteU8((c.A0 + 0x31), (byte)(c.V1));
                        a.WriteU8((c.A0 + 0x25), (byte)(c.V1));
                        c.V0 = a.ReadU16((c.S0 + 0x24));
                        a.WriteU16((c.A0 + 0x32), (ushort)(c.T0));
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16((c.A0 + 0x26), (ushort)(c.V0));
                        c.A0 = a.ReadU32((c.A0));
                    } while (c.A0 != 0x0);
                }
                c.V1 = 0x80070000;
                // Places the entity so that +0x2 plus the global at 0x8007308E equals 0x1A0, and
                // +0x6 plus the global at 0x80073092 equals 0x40.
                c.V1 = a.ReadU16((c.V1 + 0x308E));
                c.V0 = 0x1A0;
                c.V0 = c.V0 - c.V1;
                a.WriteU16((c.S0 + 0x2), (ushort)(c.V0));
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16((c.V1 + 0x3092));
                c.V0 = 0x40;
                c.V1 = c.V0 - c.V1;
                a.WriteU16((c.S0 + 0x6), (ushort)(c.V1));
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8((c.V0 - 0x41E3));
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 0x6F;
                    goto checkCollision;
                }
                // With the done byte set, adding 0x6F brings the sum to 0x40 + 0x6F = 0xAF, the
                // same stop value state 2 uses, and state 3 is stored directly.
                c.V0 = c.V1 + 0x6F;
                a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
                c.V0 = 0x3;
                goto storeState;
            }
            // State 1 advances to 2 only once the done byte at 0x8003BE1D is nonzero.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU8((c.V0 - 0x41E3));
            if (c.V0 != 0) goto advanceState;
            goto checkCollision;
        // State 2 adds 0x8000, half a unit per call, so going from the setup sum of 0x40 to 0xAF
        // takes about 0x6F * 2 = 222 calls.
        moveDown:
            c.V0 = a.ReadU32((c.S0 + 0x4));
            c.V1 = 0x8000;
            c.V0 = c.V0 + c.V1;
            a.WriteU32((c.S0 + 0x4), (uint)(c.V0));
            c.V1 = 0x80070000;
            c.V1 = unchecked((uint)((short)a.ReadU16((c.V1 + 0x3092))));
            c.V0 = unchecked((uint)((short)a.ReadU16((c.S0 + 0x6))));
            c.V0 = c.V0 + c.V1;
            // When the sum reaches 0xAF or more, +0x6 is set to 0xAF minus the global and the
            // state advances to 3. Below that, the moved position is kept.
            c.V0 = ((int)c.V0 < 0xAF ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.A0 = c.V1;
                goto checkCollision;
            }
            c.A0 = c.V1;
            c.V0 = 0xAF;
            c.V1 = a.ReadU16((c.S0 + 0x2C));
            c.V0 = c.V0 - c.A0;
            a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
            c.V1 = c.V1 + 0x1;
            a.WriteU16((c.S0 + 0x2C), (ushort)(c.V1));
            goto checkCollision;
        // State 3 treats the word at 0x80073084 as a base address and A1 = 0x179 as a halfword
        // index. Each pass stores 0x4FA at A1 and A1 + 1, then steps A1 down by 0x20.
        drawTiles:
            c.A0 = 0x0;
            c.A2 = 0x4FA;
            // Runs two passes, covering indices 0x179, 0x17A, 0x159 and 0x15A. The second halfword
            // of the last pass is written after the break.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A1 << 1;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32((c.V0 + 0x3084));
                c.A1 = c.A1 - 0x20;
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.V0, (ushort)(c.A2));
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32((c.V0 + 0x3084));
                c.A0 = c.A0 + 0x1;
                c.V1 = c.V1 + c.V0;
                c.V0 = ((int)c.A0 < 0x2 ? 1u : 0u);
                if (c.V0 == 0) break;
                a.WriteU16((c.V1 + 0x2), (ushort)(c.A2));
            }
            a.WriteU16((c.V1 + 0x2), (ushort)(c.A2));
        // Falls through from the buffer writes, so state 3 advances to 4 and those writes happen
        // only once.
        advanceState:
            c.V0 = a.ReadU16((c.S0 + 0x2C));
            c.V0 = c.V0 + 0x1;
        storeState:
            a.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
        // Rereads the state after any store above, so a state that has just reached 3 skips the
        // collision test on that call.
        checkCollision:
            c.V0 = a.ReadU16((c.S0 + 0x2C));
            c.V0 = (c.V0 < 0x3 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A1 = 0x10;
                c.A2 = 0x10;
                c.A3 = 0x5;
                c.RA = 0x801B2538;
                // Collision query with A1 = 0x10, A2 = 0x10, A3 = 5. Only bit 0x4 of the result is
                // tested, and each call where it is set increments the halfword at 0x800733DE.
                RNO3_GetPlayerCollisionWith(c, m);
                c.V0 = c.V0 & 0x4;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16((c.V0 + 0x33DE));
                    c.V0 = c.V0 + 0x1;
                    c.At = 0x80070000;
                    a.WriteU16((c.At + 0x33DE), (ushort)(c.V0));
                }
            }
            c.A0 = 0x0;
            c.RA = 0x801B2564;
            RNO3_UpdateWeightChains(c, m);
        epilogue:
            c.RA = a.ReadU32((c.SP + 0x1C));
            c.S0 = a.ReadU32((c.SP + 0x18));
            c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// State 0 sets the entity up with +0x56 = 7 and jumps to state 3. State 1 waits for the
        /// done byte at 0x8003BE1D, and state 2 moves the entity by -0x8000 per call until it
        /// reaches a limit. States 1 and 2 then call RNO3_UpdateWeightChains(A0 = 1) and rewrite
        /// eight buffer rows based on the current height. States 3 and above do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2578_rno3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 0x30;
            a.WriteU32(c.SP + 0x28, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x2C, c.RA);
            c.V1 = a.ReadU16((c.S0 + 0x2C));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 0x2 ? 1u : 0u);
            }
            else
            {
                c.V0 = ((int)c.V1 < 0x2 ? 1u : 0u);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0x0) goto epilogue;
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 0xFFFF8000;
                        goto moveUp;
                    }
                    c.V1 = 0xFFFF8000;
                    goto epilogue;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA40;
                c.RA = 0x801B25D4;
                RNO3_InitializeEntity(c, m);
                c.V0 = 0x7;
                a.WriteU16((c.S0 + 0x56), (ushort)(c.V0));
                c.V0 = 0x5E;
                a.WriteU16((c.S0 + 0x24), (ushort)(c.V0));
                c.V0 = 0x3;
                // Stores state 3 directly after setup, unlike the other handlers here.
                a.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
                goto epilogue;
            }
            c.V0 = 0x80040000;
            c.V0 = a.ReadU8((c.V0 - 0x41E3));
            // State 1 advances to 2 only if the done byte is set, but the rows below are refreshed
            // on this call either way.
            if (c.V0 == 0x0) goto drawTiles;
            c.V0 = a.ReadU16((c.S0 + 0x2C));
            c.V0 = c.V0 + 0x1;
            a.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
            goto drawTiles;
        moveUp:
            c.V0 = a.ReadU32((c.S0 + 0x4));
            c.V0 = c.V0 + c.V1;
            a.WriteU32((c.S0 + 0x4), (uint)(c.V0));
            c.V0 = unchecked((uint)((short)a.ReadU16((c.S0 + 0x6))));
            c.V1 = 0x80070000;
            c.V1 = unchecked((uint)((short)a.ReadU16((c.V1 + 0x3092))));
            c.A0 = c.V0 + c.V1;
            // Once +0x6 plus the global drops below -15, +0x6 is set to -16 minus the global and
            // the state advances. For example, a global of 0x10 and a sum of -17 give +0x6 =
            // -0x20, making the sum -16.
            c.V0 = ((int)c.A0 < -15 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.A1 = c.V1;
            }
            else
            {
                c.A1 = c.V1;
                c.V0 = 0xFFFFFFF0;
                c.V1 = a.ReadU16((c.S0 + 0x2C));
                c.V0 = c.V0 - c.A1;
                a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
                c.V1 = c.V1 + 0x1;
                a.WriteU16((c.S0 + 0x2C), (ushort)(c.V1));
            }
        // Reached from states 1 and 2, after any changes to state and position above.
        drawTiles:
            c.A0 = 0x1;
            c.RA = 0x801B2668;
            RNO3_UpdateWeightChains(c, m);
            c.V0 = unchecked((uint)((short)a.ReadU16((c.S0 + 0x6))));
            c.V1 = 0x80070000;
            c.V1 = unchecked((uint)((short)a.ReadU16((c.V1 + 0x3092))));
            // The row count is (0x70 - sum) / 16, rounded toward zero: adding 0xF before the
            // arithmetic shift keeps negative values from rounding down. For example, a sum of
            // 0x30 gives 0x40 >> 4 = 4, and a sum of 0x78 gives (-8 + 15) >> 4 = 0.
            c.A0 = c.V0 + c.V1;
            c.V0 = 0x70;
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                c.A1 = 0x157;
            }
            else
            {
                c.A1 = 0x157;
                c.V0 = c.V0 + 0xF;
            }
            c.A2 = (uint)((int)c.V0 >> 4);
            // Clears A2 rows to zero, two halfwords each, starting at index 0x157 and stepping
            // down by 0x20. With A2 = 4 these are 0x157, 0x137, 0x117 and 0xF7, each with its
            // neighbour.
            if ((int)c.A2 <= 0)
            {
                c.A0 = 0x0;
            } else {
                c.A0 = 0x0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A1 << 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32((c.V0 + 0x3084));
                    c.A1 = c.A1 - 0x20;
                    c.V0 = c.V1 + c.V0;
                    a.WriteU16(c.V0, (ushort)(0x0));
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32((c.V0 + 0x3084));
                    c.A0 = c.A0 + 0x1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ((int)c.A0 < (int)c.A2 ? 1u : 0u);
                    if (c.V0 == 0) break;
                    a.WriteU16((c.V1 + 0x2), (ushort)(0x0));
                }
                a.WriteU16((c.V1 + 0x2), (ushort)(0x0));
            }
            c.V0 = 0x8;
            // The remaining 8 - A2 rows continue from where A1 stopped and get 0x4FA, so eight
            // rows are written in total while A2 stays between 0 and 8. At the clamped sum of -16,
            // 0x80 >> 4 = 8, so all eight rows are cleared and none are filled.
            c.A2 = c.V0 - c.A2;
            if ((int)c.A2 <= 0)
            {
                c.A0 = 0x0;
            } else {
                c.A0 = 0x0;
                c.A3 = 0x4FA;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A1 << 1;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32((c.V0 + 0x3084));
                    c.A1 = c.A1 - 0x20;
                    c.V0 = c.V1 + c.V0;
                    a.WriteU16(c.V0, (ushort)(c.A3));
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32((c.V0 + 0x3084));
                    c.A0 = c.A0 + 0x1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ((int)c.A0 < (int)c.A2 ? 1u : 0u);
                    if (c.V0 == 0) break;
                    a.WriteU16((c.V1 + 0x2), (ushort)(c.A3));
                }
                a.WriteU16((c.V1 + 0x2), (ushort)(c.A3));
            }
        epilogue:
            c.RA = a.ReadU32((c.SP + 0x2C));
            c.S0 = a.ReadU32((c.SP + 0x28));
            c.SP = c.SP + 0x30;
        }

        /// <summary>
        /// Follows the same flow as RNO3_EntityWeightsSwitch with its own values: descriptor
        /// 0x80180A34, done byte 0x8003BE1E, a step of 0x4000 (a quarter unit) per call, and a stop
        /// when the sum reaches 0xC2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityHeartRoomSwitch(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A0;
            c.A1 = 0x8;
            c.A2 = 0x4;
            a.WriteU32(c.SP + 0x1C, c.RA);
            c.A3 = 0x4;
            c.RA = 0x801B274C;
            RNO3_GetPlayerCollisionWith(c, m);
            c.V1 = a.ReadU16((c.S0 + 0x2C));
            if (c.V1 == 0x0)
            {
                c.A0 = c.V0;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA34;
                c.RA = 0x801B2780;
                RNO3_InitializeEntity(c, m);
                c.V0 = 0x9;
                a.WriteU16((c.S0 + 0x56), (ushort)(c.V0));
                c.V0 = 0x5E;
                a.WriteU16((c.S0 + 0x24), (ushort)(c.V0));
                c.V0 = 0x80040000;
                c.V0 = a.ReadU8((c.V0 - 0x41E2));
                c.V1 = 0x2;
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16((c.S0 + 0x6));
                    a.WriteU16((c.S0 + 0x2C), (ushort)(c.V1));
                    c.V0 = c.V0 + 0x4;
                    a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
                }
            }
            else
            {
                c.A0 = c.V0;
                c.V0 = 0x1;
                // Acts only in state 1 with a nonzero collision result, and each such call
                // increments the halfword at 0x800733DE.
                if (c.V1 == c.V0 && c.A0 != 0x0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16((c.V0 + 0x33DE));
                    c.V0 = c.V0 + 0x1;
                    c.At = 0x80070000;
                    a.WriteU16((c.At + 0x33DE), (ushort)(c.V0));
                    c.V0 = a.ReadU32((c.S0 + 0x4));
                    c.V0 = c.V0 + 0x4000;
                    a.WriteU32((c.S0 + 0x4), (uint)(c.V0));
                    c.V0 = 0x80070000;
                    c.V0 = unchecked((uint)((short)a.ReadU16((c.V0 + 0x3092))));
                    c.V1 = unchecked((uint)((short)a.ReadU16((c.S0 + 0x6))));
                    c.A1 = c.V0;
                    c.V0 = c.V0 + c.V1;
                    // For example, a global of 0x10 and +0x6 = 0xB2 sum to 0xC2, so +0x6 becomes
                    // 0xC1 - 0x10 = 0xB1.
                    c.V0 = ((int)c.V0 < 0xC2 ? 1u : 0u);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xC1;
                    }
                    else
                    {
                        c.V0 = 0xC1;
                        c.V0 = c.V0 - c.A1;
                        a.WriteU16((c.S0 + 0x6), (ushort)(c.V0));
                        c.V1 = 0x80040000;
                        c.V1 = a.ReadU32((c.V1 - 0x3824));
                        c.V0 = 0x1;
                        c.At = 0x80040000;
                        // Unlike the other switch, the done byte is set before calling the pointer
                        // at 0x8003C7DC with A0 = 0x676; the state then advances to 2.
                        a.WriteU8((c.At - 0x41E2), (byte)(c.V0));
                        c.A0 = 0x676;
                        c.RA = 0x801B282C;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = a.ReadU16((c.S0 + 0x2C));
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16((c.S0 + 0x2C), (ushort)(c.V0));
                    }
                }
            }
            c.RA = a.ReadU32((c.SP + 0x1C));
            c.S0 = a.ReadU32((c.SP + 0x18));
            c.SP = c.SP + 0x20;
        }
    }
}
