/*
 * Three entity routines for the "rbo1" stage that run on an emulated MIPS-style register file
 * (CpuContext) and memory. Each routine builds its own stack frame below c.SP, saves the callee
 * registers it uses and restores them before returning. Both update routines walk the same entity
 * table of 192 slots, each 0xBC bytes, from 0x800762D8 up to 0x8007EFD8. For every occupied slot
 * they call the code address stored in it through Dispatcher.Call, and they call Interrupts.Poll
 * once per loop pass. RBO1_Update_Impl also counts down 32 halfword timers and one word timer
 * before the walk, and it can destroy entities or skip their update; RBO1_UpdateStageEntities
 * applies a smaller set of checks, and RBO1_HitDetection runs its implementation only when a
 * pre-hook allows it.
 */
#pragma warning disable CS1591
#pragma warning disable CS8925
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// Counts down the timers, then walks the entity table, destroying entities that fail
        /// position checks and otherwise calling each entity's update code unless flag-based gating
        /// skips it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_Update_Impl(CpuContext c, IMemory m)
        {
            // The memory interface must be a PSMemory; the cast throws InvalidCastException for
            // any other implementation.
            PSMemory mem = (PSMemory)m;
            // Opens a 0x28-byte frame; S0, S1 and RA are kept at offsets 0x18, 0x1C and 0x20 and
            // reloaded from the same slots at the end.
            c.SP = c.SP - 0x28;
            c.A0 = 0;
            // A2 becomes 0x801A1F20, the base of the 32 halfword counters.
            c.A2 = 0x801A0000;
            c.A2 = c.A2 + 0x1F20;
            c.A1 = 0xFFFF;
            mem.WriteU32(c.SP + 0x20, c.RA);
            mem.WriteU32(c.SP + 0x1C, c.S1);
            mem.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = c.A0 << 0x10;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Shifting left by 16 and then arithmetically right by 15 gives twice the
                // sign-extended 16-bit index; for example A0=5 gives offset 10, address
                // 0x801A1F2A.
                c.V0 = (uint)((int)c.V0 >> 0xF);
                c.V1 = c.V0 + c.A2;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 + 1u;
                }
                else
                {
                    c.V0 = c.A0 + 1u;
                    c.V0 = mem.ReadU16(c.V1);
                    // Adding 0xFFFF and keeping the low 16 bits subtracts one: 7+0xFFFF=0x10006,
                    // stored as 6. Zero counters take the other branch, so they stay at zero
                    // instead of wrapping.
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1u;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                // The loop repeats while the index, read as a signed 16-bit value, is below 32, so
                // indices 0 through 31 are processed.
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.V0 = c.A0 << 0x10;
            }
            c.V0 = c.A0 << 0x10;
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 0x7410u;
            c.V0 = mem.ReadU32(c.V1);
            // The word at 0x80097410 is left as it is when zero; a nonzero value is decremented
            // and stored back.
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 - 1u;
            }
            else
            {
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.V1, c.V0);
                }
                else
                {
                    // On the pass where the counter reaches exactly zero, the code at the address
                    // held in 0x8003C7B4 is called, with A0 set to the word at 0x80097414.
                    mem.WriteU32(c.V1, c.V0);
                    c.A0 = 0x80090000u;
                    c.A0 = mem.ReadU32(c.A0 + 0x7414);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x80195218;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // The table runs from 0x800762D8 up to, but not including, 0x8007EFD8; 0x8D00 bytes
            // divided by the 0xBC stride gives 192 slots. With these constants the first compare
            // is always true.
            c.S1 = 0x80070000u;
            c.S1 = c.S1 + 0x62D8u;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 0x1028u;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S0 = c.S1 + 0x48u;
            }
            else
            {
                // S0 points 0x48 bytes into the current entity; S0-0x20 is entity+0x28, S0-0x14 is
                // entity+0x34, and so on.
                c.S0 = c.S1 + 0x48u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // A zero code address at entity+0x28 marks a free slot, which is skipped
                    // without any checks.
                    c.V0 = mem.ReadU32(c.S0 - 0x20);
                    if (c.V0 != 0u)
                    {
                        bool dispatch = true;
                        // When the halfword at entity+0x2C is zero, the entity is dispatched with
                        // no flag, bounds or timer checks.
                        c.V0 = mem.ReadU16(c.S0 - 0x1C);
                        if (c.V0 != 0u)
                        {
                            bool destroy;
                            c.A1 = mem.ReadU32(c.S0 - 0x14);
                            // A1 holds the flags word at entity+0x34; with bit 31 clear, no bounds
                            // test runs.
                            if ((int)c.A1 >= 0)
                            {
                                c.V0 = 0x2000000u;
                                destroy = false;
                            }
                            else
                            {
                                c.V0 = 0x2000000u;
                                // Bit 30 selects the narrow bounds window; otherwise the wider one
                                // is used. The halfwords at entity+0x02 and entity+0x06 are the
                                // values tested.
                                c.V0 = 0x40000000u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = mem.ReadU16(c.S0 - 0x46);
                                c.V1 = mem.ReadU16(c.S0 - 0x42);
                                if (c.V0 != 0u)
                                {
                                    // Adding 0x40 and masking to 16 bits maps -0x40..0x140 onto
                                    // 0..0x180, so one unsigned compare checks both ends: 0xFFD0
                                    // (-48) becomes 0x10 and passes, while 0x150 becomes 0x190 and
                                    // fails.
                                    c.V0 = c.A0 + 0x40u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 0x181u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.V1 + 0x40u;
                                        destroy = true;
                                    }
                                    else
                                    {
                                        // The second value must lie in -0x40..0x120, since
                                        // 0x160-0x40 is 0x120.
                                        c.V0 = c.V1 + 0x40u;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)(c.V0 < 0x161u ? 1 : 0);
                                        destroy = c.V0 == 0u;
                                        // V0 is reset to bit 25 so that the test that follows
                                        // checks that flag.
                                        c.V0 = 0x2000000u;
                                    }
                                }
                                else
                                {
                                    c.V0 = c.A0 + 0x40u;
                                    // The wide window is entity+0x02 in -0x80..0x180 and
                                    // entity+0x06 in -0x80..0x160.
                                    c.V0 = c.A0 + 0x80u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 0x201u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.V1 + 0x80u;
                                        destroy = true;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 + 0x80u;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)(c.V0 < 0x1E1u ? 1 : 0);
                                        destroy = c.V0 == 0u;
                                        c.V0 = 0x2000000u;
                                    }
                                }
                            }
                            if (!destroy)
                            {
                                // Bit 25 enables a second test against a limit built from two
                                // halfwords at 0x80073092 and 0x800730A8.
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.A1 & 0xFu;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 0xFu;
                                    c.V0 = mem.ReadU16(c.S0 - 0x42);
                                    c.A0 = 0x80070000u;
                                    c.A0 = mem.ReadU16(c.A0 + 0x3092);
                                    c.V1 = 0x80070000u;
                                    c.V1 = mem.ReadU16(c.V1 + 0x30A8);
                                    // Both sides are compared as signed 16-bit values, and the
                                    // entity is destroyed when the sum is larger. For example, if
                                    // 0x800730A8 holds 2 the limit is 0x280; a sum of
                                    // 0x200+0x100=0x300 exceeds it, so the entity is destroyed.
                                    c.V0 = c.V0 + c.A0;
                                    c.V1 = c.V1 << 0x8;
                                    c.V1 = c.V1 + 0x80u;
                                    c.V0 = c.V0 << 0x10;
                                    c.V0 = (uint)((int)c.V0 >> 0x10);
                                    c.V1 = c.V1 << 0x10;
                                    c.V1 = (uint)((int)c.V1 >> 0x10);
                                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                    destroy = c.V1 != 0u;
                                    // V0 is left holding the low nibble of the flags, which the
                                    // countdown below tests.
                                    c.V0 = c.A1 & 0xFu;
                                }
                            }
                            if (destroy)
                            {
                                // DestroyEntity_rbo1 receives the entity base in A0, and the
                                // destroyed entity is not dispatched on this pass.
                                c.A0 = c.S1;
                                c.RA = 0x80195318;
                                DestroyEntity_rbo1(c, m);
                                dispatch = false;
                            }
                            else
                            {
                                // A nonzero low nibble of the flags acts as a countdown that
                                // drives the halfword at entity+0x16.
                                if (c.V0 == 0u)
                                {
                                    c.V1 = c.A1 & 0x1u;
                                }
                                else
                                {
                                    c.V1 = c.A1 & 0x1u;
                                    // The table index is ((byte at entity+0x49)<<1 | flag bit
                                    // 0)<<1, a byte offset into halfwords at 0x801809F0. For
                                    // example, 3 with bit 0 set gives 14, which reads 0x801809FE.
                                    c.V0 = mem.ReadU8(c.S0 + 0x1u);
                                    c.V0 = c.V0 << 0x1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 0x1;
                                    c.V1 = mem.ReadU32(c.S0 - 0x14);
                                    c.At = 0x80180000;
                                    c.At = c.At + c.V0;
                                    c.V0 = mem.ReadU16(c.At + 0x9F0);
                                    // The nibble is nonzero here, so subtracting one from the
                                    // whole word never borrows into the higher flag bits.
                                    c.V1 = c.V1 - 1u;
                                    mem.WriteU32(c.S0 - 0x14, c.V1);
                                    c.V1 = c.V1 & 0xFu;
                                    if (c.V1 != 0u)
                                    {
                                        // While the countdown runs, entity+0x16 takes the table
                                        // value. Bit 0 comes from the count before the decrement,
                                        // so successive passes alternate between two entries.
                                        mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
                                        // When the nibble reaches zero, the value held at
                                        // entity+0x6A overwrites the table value just written to
                                        // entity+0x16, and entity+0x6A is cleared.
                                        c.V0 = mem.ReadU16(c.S0 + 0x22);
                                        mem.WriteU16(c.S0 + 0x22, (ushort)0);
                                        mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
                                    }
                                }
                                c.V0 = 0x20000000u;
                                c.V0 = c.A1 & c.V0;
                                // With bit 29 set and bit 28 clear, the narrow bounds window is
                                // applied again, but failing it only skips this update and does
                                // not destroy the entity.
                                if (c.V0 == 0u)
                                {
                                    c.V0 = 0x10000000u;
                                }
                                else
                                {
                                    c.V0 = 0x10000000u;
                                    c.V0 = c.A1 & c.V0;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 - 0x46);
                                        c.V0 = c.V0 + 0x40u;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)(c.V0 < 0x181u ? 1 : 0);
                                        if (c.V0 == 0u)
                                        {
                                            dispatch = false;
                                        }
                                        else
                                        {
                                            c.V0 = mem.ReadU16(c.S0 - 0x42);
                                            c.V0 = c.V0 + 0x40u;
                                            c.V0 = c.V0 & 0xFFFFu;
                                            c.V0 = (uint)(c.V0 < 0x161u ? 1 : 0);
                                            if (c.V0 == 0u) dispatch = false;
                                        }
                                    }
                                }
                                if (dispatch)
                                {
                                    // The signed halfword at entity+0x58 is a countdown. While it
                                    // is nonzero it is decremented, and the update runs only if
                                    // flag bit 20 is set; a value of 1 still blocks the update on
                                    // the pass that takes it to zero.
                                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x10);
                                    if (c.V0 == 0u)
                                    {
                                        c.V1 = c.V0;
                                    }
                                    else
                                    {
                                        c.V1 = c.V0;
                                        c.V0 = c.V1 - 1u;
                                        mem.WriteU16(c.S0 + 0x10, (ushort)c.V0);
                                        c.V0 = 0x100000u;
                                        c.V0 = c.A1 & c.V0;
                                        if (c.V0 == 0u) dispatch = false;
                                    }
                                }
                                if (dispatch)
                                {
                                    c.V0 = 0x80090000u;
                                    // When the word at 0x800973FC is nonzero, entities with bit 8
                                    // or bit 13 set still run. Otherwise bit 9 is required, and
                                    // then the entity runs only when the low two bits of the word
                                    // at 0x8003C8C4 are zero, for example at 4 or 8.
                                    c.V0 = mem.ReadU32(c.V0 + 0x73FC);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.A1 & 0x2100u;
                                    }
                                    else
                                    {
                                        c.V0 = c.A1 & 0x2100u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.A1 & 0x200u;
                                        }
                                        else
                                        {
                                            c.V0 = c.A1 & 0x200u;
                                            if (c.V0 == 0u)
                                            {
                                                dispatch = false;
                                            }
                                            else
                                            {
                                                c.V0 = 0x80040000u;
                                                c.V0 = mem.ReadU32(c.V0 - 0x373C);
                                                c.V0 = c.V0 & 0x3u;
                                                if (c.V0 != 0u) dispatch = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (dispatch)
                        {
                            // The code address is read again because V0 has been overwritten by
                            // the checks above.
                            c.V0 = mem.ReadU32(c.S0 - 0x20);
                            c.At = 0x80070000u;
                            // Before the call, the entity base is stored at 0x8006C3B8 and also
                            // passed in A0.
                            mem.WriteU32(c.At - 0x3C48, c.S1);
                            c.A0 = c.S1;
                            c.RA = 0x80195438;
                            Dispatcher.Call(c, m, c.V0);
                            // After the update code returns, the halfword at entity+0x44 and the
                            // byte at entity+0x48 are cleared.
                            mem.WriteU16(c.S0 - 4, (ushort)0);
                            mem.WriteU8(c.S0 + 0x0, (byte)0);
                        }
                    }
                    // S1 moves to the next slot and the loop ends once it reaches the table end;
                    // S0 advances with it only when another pass follows.
                    c.S1 = c.S1 + 0xBC;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 - 0x1028u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S0 = c.S0 + 0xBC;
                }
                c.S0 = c.S0 + 0xBC;
            }
            // Restores the saved registers and releases the frame, in the reverse of the prologue.
            c.RA = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
        }
        /// <summary>
        /// Walks the same 192-slot table with no timers, bounds tests or destroy path; it runs the
        /// flag countdown and dispatches each occupied entity whose entity+0x2C is zero or whose
        /// flag bit 16 is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_UpdateStageEntities(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless the memory is a PSMemory.
            PSMemory mem = (PSMemory)m;
            // Uses a 0x20-byte frame that saves S0, S1, S2 and RA at offsets 0x10 to 0x1C.
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 0x62D8;
            c.V0 = 0x80080000;
            c.V0 = c.V0 - 0x1028;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            mem.WriteU32(c.SP + 0x1C, c.RA);
            mem.WriteU32(c.SP + 0x18, c.S2);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 0x10, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 0x10, c.S0);
                // S2 holds the halfword table base 0x801809F0 for the whole walk, so the index
                // needs only one add.
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x9F0;
                c.S0 = c.S1 + 0x48u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 0x20);
                    if (c.V0 != 0u)
                    {
                        bool dispatch = true;
                        c.V0 = mem.ReadU16(c.S0 - 0x1C);
                        // A zero halfword at entity+0x2C lets the entity run without further
                        // checks.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0x10000u;
                        }
                        else
                        {
                            c.V0 = 0x10000u;
                            c.V1 = mem.ReadU32(c.S0 - 0x14);
                            c.V0 = c.V1 & c.V0;
                            // When entity+0x2C is nonzero, only entities with flag bit 16 set are
                            // updated; all others are skipped on this pass.
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 & 0xFu;
                                dispatch = false;
                            }
                            else
                            {
                                c.V0 = c.V1 & 0xFu;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.S0 + 0x1u);
                                    // Bit 0 for the table index is taken from the halfword at
                                    // entity+0x34, not from the full flags word.
                                    c.V1 = mem.ReadU16(c.S0 - 0x14);
                                    c.V0 = c.V0 << 0x1;
                                    c.V1 = c.V1 & 0x1u;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 0x1;
                                    c.V0 = c.V0 + c.S2;
                                    c.V1 = mem.ReadU32(c.S0 - 0x14);
                                    c.V0 = mem.ReadU16(c.V0);
                                    // Same countdown as in RBO1_Update_Impl: the nonzero nibble is
                                    // decremented without a borrow, and on reaching zero
                                    // entity+0x16 takes the value held at entity+0x6A, which is
                                    // then cleared.
                                    c.V1 = c.V1 - 1u;
                                    mem.WriteU32(c.S0 - 0x14, c.V1);
                                    c.V1 = c.V1 & 0xFu;
                                    if (c.V1 != 0u)
                                    {
                                        mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 0x22);
                                        mem.WriteU16(c.S0 + 0x22, (ushort)0);
                                        mem.WriteU16(c.S0 - 0x32, (ushort)c.V0);
                                    }
                                }
                            }
                        }
                        if (dispatch)
                        {
                            // The entity base is stored at 0x8006C3B8 and passed in A0. Afterwards
                            // entity+0x44 and entity+0x48 are cleared, as in the other walk.
                            c.V0 = mem.ReadU32(c.S0 - 0x20);
                            c.At = 0x80070000u;
                            mem.WriteU32(c.At - 0x3C48, c.S1);
                            c.A0 = c.S1;
                            c.RA = 0x8019553C;
                            Dispatcher.Call(c, m, c.V0);
                            mem.WriteU16(c.S0 - 0x4, (ushort)0);
                            mem.WriteU8(c.S0 + 0x0, (byte)0);
                        }
                    }
                    // The walk advances in steps of 0xBC and stops at 0x8007EFD8.
                    c.S1 = c.S1 + 0xBC;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 - 0x1028u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.S0 = c.S0 + 0xBC;
                }
                c.S0 = c.S0 + 0xBC;
            }
            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
        /// <summary>
        /// Entry point for hit detection; the widescreen pre-hook can suppress it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_HitDetection(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false for HitDetectionWide, the method returns at once and
            // RBO1_HitDetection_Impl is not called.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            RBO1_HitDetection_Impl(c, m);
        }
    }
}
#pragma warning restore CS1591, CS8925
