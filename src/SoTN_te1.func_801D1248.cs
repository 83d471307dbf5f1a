/*
 * Runs one frame of an entity update, choosing a handler from the 16-bit step at offset 44. Steps
 * 0 to 4 look up a 32-bit value in a table, and the switch maps that value to a handler chain. One
 * group of chains works on the record in S0: it sets up three linked primitives, grows them,
 * spawns trailing copies and sounds, flickers, then shrinks and destroys the entity. The other
 * group works on the record in S1 and drives parts, attacks, steps, guarding and death through
 * TE1_AnimateEntity. Helpers pass values through CpuContext registers, so the order of calls
 * matters: A3 must be zero before UpdatePrims runs.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;
namespace Recompiled {
    public static partial class SoTN_te1 {
        /// <summary>
        /// Marked NoInlining so this entry stays a separate method; all its stages live in the
        /// private helpers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1248(CpuContext c, IMemory m) {
            // Helpers that need typed reads and writes take this cast view; the calls into other
            // routines still take the plain IMemory.
            PSMemory mb = (PSMemory)m;
            // Opens a 48-byte frame and saves S0 at SP+32, S1 at SP+36 and RA at SP+40; Leave48
            // reads back exactly these three slots and pops 48 bytes.
            c.SP -= 0x30;
            mb.WriteU32(c.SP + 32u, c.S0);
            // S0 now holds the entity record pointer from A0; every offset in the first handler
            // group is relative to it.
            c.S0 = c.A0;
            mb.WriteU32(c.SP + 40u, c.RA);
            mb.WriteU32(c.SP + 36u, c.S1);
            c.V1 = mb.ReadU16(c.S0 + 44u);
            // Steps 0 to 4 use the table; any step of 5 or more only repositions the primitives
            // each frame.
            c.V0 = unchecked(c.V1 < 5u) ? 1u : 0u;
            if(c.V0 == 0) {
                c.V0 = unchecked(c.V1 << 2);
                // UpdatePrims counts A3 up to 3 over the primitive chain, so A3 must start at zero
                // or the loop would run the wrong number of times.
                c.A3 = 0u;
                func_801D1248_UpdatePrims(c, m, mb);
                func_801D1248_Leave48(c, mb);
                return;
            }
            // Scales the step by 4 to index 32-bit entries; for step 3 the entry sits 12 bytes
            // past the table base.
            c.V0 = unchecked(c.V1 << 2);
            c.At = unchecked(2149318656u);
            c.At = unchecked(c.At + c.V0);
            c.V0 = mb.ReadU32(c.At - 5104u);
            // Stays true for every case except UpdatePart, which clears it after destroying the
            // entity so the hitbox is not written afterwards.
            bool updateHitbox = true;
            switch((uint)c.V0) {
                case 2149388936u:
                    // InitPrims returns false after it has destroyed the entity because no
                    // primitive was obtained, and the rest of the frame's chain is then skipped.
                    if(func_801D1248_InitPrims(c, m, mb)) {
                        // The first frame runs the same grow, trail, flicker and placement chain
                        // as the following cases, so the primitives are positioned on the frame
                        // they are created.
                        func_801D1248_Grow(c, mb);
                        func_801D1248_SpawnTrail(c, m, mb);
                        func_801D1248_Flicker(c, m, mb);
                        func_801D1248_UpdatePrims(c, m, mb);
                    }
                    func_801D1248_Leave48(c, mb);
                    return;
                case 2149389252u:
                    func_801D1248_Grow(c, mb);
                    func_801D1248_SpawnTrail(c, m, mb);
                    func_801D1248_Flicker(c, m, mb);
                    func_801D1248_UpdatePrims(c, m, mb);
                    func_801D1248_Leave48(c, mb);
                    return;
                case 2149389316u:
                    func_801D1248_SpawnTrail(c, m, mb);
                    func_801D1248_Flicker(c, m, mb);
                    func_801D1248_UpdatePrims(c, m, mb);
                    func_801D1248_Leave48(c, mb);
                    return;
                case 2149389488u:
                    func_801D1248_Flicker(c, m, mb);
                    func_801D1248_UpdatePrims(c, m, mb);
                    func_801D1248_Leave48(c, mb);
                    return;
                case 2149389688u:
                    // Shrink returns false on the frame its counter at 146 reaches zero; the
                    // entity is then destroyed instead of being repositioned.
                    if(func_801D1248_Shrink(c, mb)) {
                        func_801D1248_UpdatePrims(c, m, mb);
                    } else {
                        func_801D1248_DestroySelf(c, m);
                    }
                    func_801D1248_Leave48(c, mb);
                    return;
                case 2149390572u:
                    // The first frame of the second group sets up the parts and also runs the hit
                    // check in the same frame.
                    func_801D1248_InitParts(c, m, mb);
                    func_801D1248_CheckHit(c, m, mb);
                    break;
                case 2149390720u:
                    func_801D1248_CheckHit(c, m, mb);
                    break;
                case 2149390904u:
                    func_801D1248_SetPartOffsets(c, m, mb);
                    break;
                case 2149391004u:
                    func_801D1248_Attack(c, m, mb);
                    break;
                case 2149391296u:
                    func_801D1248_StepForward(c, m, mb);
                    break;
                case 2149391552u:
                    func_801D1248_StepBack(c, m, mb);
                    break;
                case 2149391844u:
                    func_801D1248_Guard(c, m, mb);
                    break;
                case 2149392048u:
                    func_801D1248_CheckFlag(c, m, mb);
                    break;
                case 2149392084u:
                    func_801D1248_Die(c, m, mb);
                    break;
                case 2149392164u:
                    // Only this handler can skip the hitbox update; it returns false when it has
                    // destroyed the entity.
                    updateHitbox = func_801D1248_UpdatePart(c, m, mb);
                    break;
                default:
                    // A table value not listed here is handed to Dispatcher.Call as a target, and
                    // the method returns without running either epilogue.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            if(updateHitbox) {
                // Writes the hitbox fields chosen by the value at S1+86. InitParts, Attack and Die
                // set or change that value in earlier frames.
                func_801D1248_UpdateHitbox(c, mb);
            }
            // The second group closes through Leave40, which restores S0 to S4 and RA from SP+16
            // to SP+36 and pops 40 bytes.
            func_801D1248_Leave40(c, mb);
        }

        /// <summary>
        /// Returns true when three primitives were obtained and filled in. It returns false after
        /// destroying the entity when the allocator returns -1.
        /// </summary>
        private static bool func_801D1248_InitPrims(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 2432u);
            c.RA = unchecked(2149388952u);
            TE1_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = unchecked(2147745792u);
            // Loads a function pointer from a global slot and calls it with A0 = 4 and A1 = 3; the
            // low 16 bits of its result, sign-extended, are the primitive index.
            c.V0 = mb.ReadU32(c.V0 - 14668u);
            c.A1 = 3u;
            c.RA = unchecked(2149388976u);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = unchecked(c.V0 << 16);
            c.A2 = unchecked((uint)(int)(short)(c.V0 >> 16));
            c.V0 = unchecked(4294967295u);
            // -1 means no primitive was available, so the entity removes itself this frame.
            if(c.A2 == c.V0) {
                c.V0 = unchecked(c.A2 << 1);
                func_801D1248_DestroySelf(c, m);
                return false;
            }
            // Multiplies the index by 52 through shifts and adds: 2i+i is 3i, shifted to 12i, plus
            // i is 13i, shifted to 52i. For index 2 the result is 104 bytes past the array base.
            c.V0 = unchecked(c.A2 << 1);
            c.V0 = unchecked(c.V0 + c.A2);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.V0 + c.A2);
            c.V0 = unchecked(c.V0 << 2);
            c.V1 = unchecked(2148007936u);
            c.V1 = unchecked(c.V1 + 27292u);
            c.A0 = unchecked(c.V0 + c.V1);
            c.A1 = unchecked(2149056512u);
            c.A1 = unchecked(c.A1 + 9928u);
            c.A3 = 0u;
            c.T3 = 18u;
            c.T2 = 534u;
            c.T1 = 64u;
            c.T0 = 95u;
            c.V0 = mb.ReadU32(c.S0 + 52u);
            c.V1 = unchecked(8388608u);
            // Stores the index at +100 and the first primitive's address at +124; UpdatePrims
            // later starts its walk from +124.
            mb.WriteU32(c.S0 + 100u, c.A2);
            mb.WriteU32(c.S0 + 124u, c.A0);
            // Sets bit 0x800000 in the flags word at +52 and leaves the other bits as they were.
            c.V0 = unchecked(c.V0 | c.V1);
            mb.WriteU32(c.S0 + 52u, c.V0);
            // Fills three primitives by following the link word at each primitive's offset 0. It
            // reads four bytes per primitive from the table at A1: A1 moves by one at each of four
            // places in the loop.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mb.WriteU16(c.A0 + 26u, (ushort)(c.T3));
                mb.WriteU16(c.A0 + 14u, (ushort)(c.T2));
                c.V0 = mb.ReadU8(c.A1);
                c.A1 = unchecked(c.A1 + 1u);
                // Table bytes are stored biased by 128, so subtracting 128 gives a signed offset;
                // a byte of 0x90 gives 16, and 0x70 gives -16.
                c.V0 = unchecked(c.V0 - 128u);
                mb.WriteU8(c.A0 + 36u, (byte)(c.V0));
                mb.WriteU8(c.A0 + 12u, (byte)(c.V0));
                c.V0 = mb.ReadU8(c.A1);
                c.A1 = unchecked(c.A1 + 1u);
                mb.WriteU8(c.A0 + 25u, (byte)(c.T1));
                mb.WriteU8(c.A0 + 13u, (byte)(c.T1));
                mb.WriteU8(c.A0 + 49u, (byte)(c.T0));
                mb.WriteU8(c.A0 + 37u, (byte)(c.T0));
                c.V0 = unchecked(c.V0 - 128u);
                mb.WriteU8(c.A0 + 48u, (byte)(c.V0));
                mb.WriteU8(c.A0 + 24u, (byte)(c.V0));
                c.V0 = mb.ReadU8(c.A1);
                // One table byte is copied into offsets 4, 5 and 6. The 32-bit word at 4 is then
                // copied to 28, so both colour slots get the same three bytes.
                mb.WriteU8(c.A0 + 6u, (byte)(c.V0));
                mb.WriteU8(c.A0 + 5u, (byte)(c.V0));
                mb.WriteU8(c.A0 + 4u, (byte)(c.V0));
                c.V0 = mb.ReadU32(c.A0 + 4u);
                c.A1 = unchecked(c.A1 + 1u);
                mb.WriteU32(c.A0 + 28u, c.V0);
                c.V0 = mb.ReadU8(c.A1);
                c.A3 = unchecked(c.A3 + 1u);
                mb.WriteU8(c.A0 + 18u, (byte)(c.V0));
                mb.WriteU8(c.A0 + 17u, (byte)(c.V0));
                mb.WriteU8(c.A0 + 16u, (byte)(c.V0));
                c.V0 = mb.ReadU32(c.A0 + 16u);
                mb.WriteU32(c.A0 + 40u, c.V0);
                c.V1 = mb.ReadU16(c.S0 + 36u);
                c.V0 = 55u;
                mb.WriteU16(c.A0 + 50u, (ushort)(c.V0));
                c.V0 = unchecked((int)c.A3 < 3) ? 1u : 0u;
                c.V1 = unchecked(c.V1 + 2u);
                // Each primitive's value at 38 is the entity's value at +36 plus 2.
                mb.WriteU16(c.A0 + 38u, (ushort)(c.V1));
                c.A0 = mb.ReadU32(c.A0);
                c.A1 = unchecked(c.A1 + 1u);
            } while(c.V0 != 0);
            // Starts the countdown at +134 at 96, which SpawnTrail and Flicker read and Flicker
            // decrements. It also zeroes the width at +144 so Grow starts from 0.
            c.V0 = 96u;
            mb.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            mb.WriteU16(c.S0 + 144u, (ushort)(0));
            return true;
        }

        /// <summary>
        /// Each call resets the height at +146 to 16 and widens +144 by 16 while it is below 128.
        /// From 0 it takes eight calls to reach 128. On the first call that finds 128, the width is
        /// pinned at 128, +60 is set to 1 and the step advances.
        /// </summary>
        private static void func_801D1248_Grow(CpuContext c, PSMemory mb) {
            c.V1 = unchecked((uint)(short)mb.ReadU16(c.S0 + 144u));
            c.V0 = 16u;
            mb.WriteU16(c.S0 + 146u, (ushort)(c.V0));
            c.V0 = c.V1;
            // A signed compare, so a negative width also keeps growing.
            c.V1 = unchecked((int)c.V1 < 128) ? 1u : 0u;
            if(c.V1 != 0) {
                c.V0 = unchecked(c.V0 + 16u);
                mb.WriteU16(c.S0 + 144u, (ushort)(c.V0));
                return;
            }
            c.V0 = unchecked(c.V0 + 16u);
            c.V0 = 128u;
            mb.WriteU16(c.S0 + 144u, (ushort)(c.V0));
            c.V0 = mb.ReadU16(c.S0 + 44u);
            c.V1 = 1u;
            mb.WriteU16(c.S0 + 60u, (ushort)(c.V1));
            c.V0 = unchecked(c.V0 + 1u);
            mb.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        }

        /// <summary>
        /// Uses the countdown at +134 to pace its effects: a copy every 4 counts, one sound every
        /// 16, and a step change once the countdown falls below 16.
        /// </summary>
        private static void func_801D1248_SpawnTrail(CpuContext c, IMemory m, PSMemory mb) {
            c.V0 = mb.ReadU16(c.S0 + 134u);
            // The low two bits are zero on every fourth value, such as 96, 92 and 88, so a
            // trailing copy is spawned only on those frames.
            c.V0 = unchecked(c.V0 & 3u);
            if(c.V0 == 0) {
                c.A0 = unchecked(2148007936u);
                c.A0 = unchecked(c.A0 - 11512u);
                c.A1 = unchecked(c.A0 + 6016u);
                c.RA = unchecked(2149389352u);
                TE1_AllocEntity(c, m);
                c.S1 = c.V0;
                // When TE1_AllocEntity returns 0 there is no free slot, so no copy is made this
                // time.
                if(c.S1 == 0) {
                    c.A0 = 52u;
                } else {
                    c.A0 = 52u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = unchecked(2149389376u);
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = mb.ReadU16(c.S0 + 36u);
                    // The copy gets the value at +36 minus one, plus this entity's width at +144
                    // and facing at +20.
                    c.V0 = unchecked(c.V0 - 1u);
                    mb.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                    c.V0 = mb.ReadU16(c.S0 + 144u);
                    mb.WriteU16(c.S1 + 144u, (ushort)(c.V0));
                    c.V0 = mb.ReadU16(c.S0 + 20u);
                    mb.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                }
            }
            c.V0 = mb.ReadU16(c.S0 + 134u);
            c.V0 = unchecked(c.V0 & 15u);
            if(c.V0 == 0) {
                c.A0 = 1568u;
                c.RA = unchecked(2149389444u);
                TE1_PlaySfxPositional(c, m);
            }
            c.V0 = unchecked((uint)(short)mb.ReadU16(c.S0 + 134u));
            // The compare is signed, so a countdown that has gone negative also takes this branch.
            c.V0 = unchecked((int)c.V0 < 16) ? 1u : 0u;
            // Plays a second sound and advances the step; the countdown then keeps decreasing in
            // Flicker.
            if(c.V0 != 0) {
                c.A0 = 1571u;
                c.RA = unchecked(2149389472u);
                TE1_PlaySfxPositional(c, m);
                c.V0 = mb.ReadU16(c.S0 + 44u);
                c.V0 = unchecked(c.V0 + 1u);
                mb.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            }
        }

        /// <summary>
        /// On about half the calls, as decided by bit 0 of Random_te1, the width at +144 moves by
        /// one toward 136: it goes up by one below 136 and down by one at 136 or above. It then
        /// derives the draw fields and ticks the countdown.
        /// </summary>
        private static void func_801D1248_Flicker(CpuContext c, IMemory m, PSMemory mb) {
            c.RA = unchecked(2149389496u);
            Random_te1(c, m);
            c.V0 = unchecked(c.V0 & 1u);
            if(c.V0 != 0) {
                c.A0 = unchecked((uint)(short)mb.ReadU16(c.S0 + 144u));
                c.V0 = unchecked((int)c.A0 < 136) ? 1u : 0u;
                if(c.V0 == 0) {
                    c.V1 = c.A0;
                    c.V0 = unchecked((int)c.A0 < 121) ? 1u : 0u;
                    if(c.V0 != 0) {
                        c.V0 = unchecked(c.V1 - 1u);
                    } else {
                        c.V0 = unchecked(c.V1 - 1u);
                        mb.WriteU16(c.S0 + 144u, (ushort)(c.V0));
                    }
                } else {
                    c.V1 = c.A0;
                    c.V0 = unchecked(c.V1 + 1u);
                    mb.WriteU16(c.S0 + 144u, (ushort)(c.V0));
                }
            }
            c.V0 = mb.ReadU16(c.S0 + 144u);
            c.V1 = 16u;
            mb.WriteU8(c.S0 + 71u, (byte)(c.V1));
            c.V0 = unchecked(c.V0 << 16);
            // Halves the signed width, rounding toward zero by adding the sign bit before the
            // arithmetic shift; for a width of 128, +70 becomes 64 + 16 = 80.
            c.V1 = unchecked((uint)(int)(short)(c.V0 >> 16));
            c.V0 = unchecked(c.V0 >> 31);
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = unchecked((uint)((int)c.V1 >> 1));
            c.V0 = unchecked((uint)(short)mb.ReadU16(c.S0 + 144u));
            c.V1 = unchecked(c.V1 + 16u);
            mb.WriteU8(c.S0 + 70u, (byte)(c.V1));
            // The same halving is applied to the negated width, giving +16 = -(width/2) - 16; a
            // width of 128 gives -80.
            c.V0 = unchecked(0u - c.V0);
            c.V1 = unchecked(c.V0 >> 31);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked((uint)((int)c.V0 >> 1));
            // Reads a halfword 150 bytes before this record. Any value other than 50 sets the
            // countdown to 1, so the decrement below ends the effect on this frame.
            c.V1 = mb.ReadU16(c.S0 - 150u);
            c.V0 = unchecked(c.V0 - 16u);
            mb.WriteU16(c.S0 + 16u, (ushort)(c.V0));
            c.V0 = 50u;
            if(c.V1 == c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                mb.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            }
            c.V0 = mb.ReadU16(c.S0 + 134u);
            // The countdown test uses only the low 16 bits, which the shift by 16 keeps.
            c.V0 = unchecked(c.V0 - 1u);
            mb.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            c.V0 = unchecked(c.V0 << 16);
            if(c.V0 != 0) {
                // A3 is cleared on both paths because UpdatePrims runs next and counts A3 from
                // zero.
                c.A3 = 0u;
                return;
            }
            c.A3 = 0u;
            c.V0 = mb.ReadU16(c.S0 + 44u);
            // When the countdown reaches zero, +60 is cleared and the step advances toward the
            // shrink stage.
            mb.WriteU16(c.S0 + 60u, (ushort)(0));
            c.V0 = unchecked(c.V0 + 1u);
            mb.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        }

        /// <summary>
        /// Decrements the height at +146, which Grow left at 16. It returns true for 15 frames and
        /// false on the 16th, when the height reaches 0. A3 is cleared on both paths so UpdatePrims
        /// can follow.
        /// </summary>
        private static bool func_801D1248_Shrink(CpuContext c, PSMemory mb) {
            c.V0 = mb.ReadU16(c.S0 + 146u);
            c.V0 = unchecked(c.V0 - 1u);
            mb.WriteU16(c.S0 + 146u, (ushort)(c.V0));
            c.V0 = unchecked(c.V0 << 16);
            if(c.V0 != 0) {
                c.A3 = 0u;
                return true;
            }
            c.A3 = 0u;
            return false;
        }

        /// <summary>
        /// Passes the record in S0 to TE1_DestroyEntity.
        /// </summary>
        private static void func_801D1248_DestroySelf(CpuContext c, IMemory m) {
            c.A0 = c.S0;
            c.RA = unchecked(2149389724u);
            TE1_DestroyEntity(c, m);
        }

        /// <summary>
        /// Places the three chained primitives around the entity. Vertically each spans y minus and
        /// plus the height at +146. Horizontally they are laid end to end away from the x at +2, in
        /// a direction set by the facing flag at +20.
        /// </summary>
        private static void func_801D1248_UpdatePrims(CpuContext c, IMemory m, PSMemory mb) {
            c.T1 = 534u;
            c.T0 = 535u;
            // Reads x and y as signed 16-bit values, so positions left of or above zero stay
            // negative in the arithmetic.
            c.A2 = unchecked((uint)(short)mb.ReadU16(c.S0 + 2u));
            c.V1 = unchecked((uint)(short)mb.ReadU16(c.S0 + 6u));
            c.V0 = unchecked(2147745792u);
            c.V0 = mb.ReadU32(c.V0 - 14252u);
            c.A0 = mb.ReadU32(c.S0 + 124u);
            // Bit 0 of a global word picks the value 534 or 535 for offset 14 of every primitive,
            // so that value changes whenever the global bit changes.
            c.A1 = unchecked(c.V0 & 1u);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mb.ReadU16(c.S0 + 146u);
                // The top edge, at 10 and 22, is y minus the height and the bottom edge, at 34 and
                // 46, is y plus the height; for y = 100 and height 16 they are 84 and 116.
                c.V0 = unchecked(c.V1 - c.V0);
                mb.WriteU16(c.A0 + 22u, (ushort)(c.V0));
                mb.WriteU16(c.A0 + 10u, (ushort)(c.V0));
                c.V0 = mb.ReadU16(c.S0 + 146u);
                c.V0 = unchecked(c.V0 + c.V1);
                mb.WriteU16(c.A0 + 46u, (ushort)(c.V0));
                mb.WriteU16(c.A0 + 34u, (ushort)(c.V0));
                if(c.A1 == 0) {
                    mb.WriteU16(c.A0 + 14u, (ushort)(c.T0));
                } else {
                    mb.WriteU16(c.A0 + 14u, (ushort)(c.T1));
                }
                c.A0 = mb.ReadU32(c.A0);
                c.A3 = unchecked(c.A3 + 1u);
                c.V0 = unchecked((int)c.A3 < 3) ? 1u : 0u;
            } while(c.V0 != 0);
            c.V0 = mb.ReadU16(c.S0 + 20u);
            c.A0 = mb.ReadU32(c.S0 + 124u);
            // Starts 16 units from x on the side given by facing. Each primitive's far edge then
            // becomes the next one's near edge. With facing 0, x = 100 and width 128, the edges
            // fall at 116, 84, -44 and -76.
            c.V1 = c.A2;
            if(c.V0 == 0) {
                c.V1 = unchecked(c.V1 + 16u);
            } else {
                c.V1 = unchecked(c.V1 - 16u);
            }
            c.V0 = c.V1;
            mb.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            mb.WriteU16(c.A0 + 20u, (ushort)(c.V0));
            c.V0 = mb.ReadU16(c.S0 + 20u);
            if(c.V0 != 0) {
                c.V1 = unchecked(c.V1 + 32u);
            } else {
                c.V1 = unchecked(c.V1 - 32u);
            }
            c.V0 = c.V1;
            mb.WriteU16(c.A0 + 32u, (ushort)(c.V0));
            mb.WriteU16(c.A0 + 8u, (ushort)(c.V0));
            c.A0 = mb.ReadU32(c.A0);
            mb.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            mb.WriteU16(c.A0 + 20u, (ushort)(c.V0));
            // The middle primitive is as long as the width at +144, which Grow and Flicker adjust;
            // the two end pieces are always 32 units.
            c.V0 = mb.ReadU16(c.S0 + 20u);
            if(c.V0 != 0) {
                c.V0 = unchecked((uint)(short)mb.ReadU16(c.S0 + 144u));
                c.V1 = unchecked(c.V1 + c.V0);
            } else {
                c.V0 = unchecked((uint)(short)mb.ReadU16(c.S0 + 144u));
                c.V1 = unchecked(c.V1 - c.V0);
            }
            c.V0 = c.V1;
            mb.WriteU16(c.A0 + 32u, (ushort)(c.V0));
            mb.WriteU16(c.A0 + 8u, (ushort)(c.V0));
            c.A0 = mb.ReadU32(c.A0);
            mb.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            mb.WriteU16(c.A0 + 20u, (ushort)(c.V0));
            c.V0 = mb.ReadU16(c.S0 + 20u);
            if(c.V0 != 0) {
                c.V1 = unchecked(c.V1 + 32u);
            } else {
                c.V1 = unchecked(c.V1 - 32u);
            }
            c.V0 = c.V1;
            mb.WriteU16(c.A0 + 32u, (ushort)(c.V0));
            mb.WriteU16(c.A0 + 8u, (ushort)(c.V0));
        }

        /// <summary>
        /// Pairs with the 48-byte prologue in func_801D1248 and restores RA, S1 and S0 from the
        /// same slots.
        /// </summary>
        private static void func_801D1248_Leave48(CpuContext c, PSMemory mb) {
            c.RA = mb.ReadU32(c.SP + 40u);
            c.S1 = mb.ReadU32(c.SP + 36u);
            c.S0 = mb.ReadU32(c.SP + 32u);
            c.SP += 48;
        }

        /// <summary>
        /// Initializes the record in S1 from its parameters. If bit 0x100 of +48 is set, the record
        /// faces the other way (+20 = 1) and +48 keeps only its low byte. The part index at +48 is
        /// then added to +22, and +86 starts at 1, or at 26 for index 1.
        /// </summary>
        private static void func_801D1248_InitParts(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 2828u);
            c.RA = unchecked(2149390588u);
            TE1_InitializeEntity(c, m);
            c.V0 = mb.ReadU16(c.S1 + 48u);
            c.V0 = unchecked(c.V0 & 256u);
            if(c.V0 == 0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V1 = mb.ReadU8(c.S1 + 48u);
                mb.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                mb.WriteU16(c.S1 + 48u, (ushort)(c.V1));
            }
            c.V1 = mb.ReadU16(c.S1 + 22u);
            c.A0 = mb.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            mb.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            c.V1 = unchecked(c.V1 + c.A0);
            mb.WriteU16(c.S1 + 22u, (ushort)(c.V1));
            c.V1 = mb.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            if(c.V1 != c.V0) {
                c.V0 = 26u;
            } else {
                c.V0 = 26u;
                mb.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            }
            c.V0 = mb.ReadU16(c.S1 + 48u);
            // Looks up a 32-bit slot number by part index and multiplies it by 188 (3v, shifted to
            // 48v, minus v gives 47v, shifted to 188v). The record that many bytes past S1 is
            // stored at +136; a slot number of 2 gives S1 + 376.
            c.V0 = unchecked(c.V0 << 2);
            c.At = unchecked(2149056512u);
            c.At = unchecked(c.At + c.V0);
            c.V1 = mb.ReadU32(c.At + 10128u);
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 4);
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = unchecked(c.V0 << 2);
            c.V0 = unchecked(c.S1 + c.V0);
            mb.WriteU32(c.S1 + 136u, c.V0);
        }

        /// <summary>
        /// Returns early unless bit 0 of the TE1_UnkCollisionFunc3 result is set. Only the record
        /// with part index 0 then builds two companion records in the next two 188-byte slots,
        /// after which the routine at the fixed address is called with A0 = 2.
        /// </summary>
        private static void func_801D1248_CheckHit(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 9940u);
            c.RA = unchecked(2149390736u);
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = unchecked(c.V0 & 1u);
            if(c.V0 == 0) {
                return;
            }
            c.V0 = mb.ReadU16(c.S1 + 48u);
            if(c.V0 != 0) {
                c.S2 = unchecked(c.S1 + 188u);
            } else {
                c.S2 = unchecked(c.S1 + 188u);
                c.S4 = 1u;
                // S0 walks 48 bytes into each companion slot. S0-46 is the slot's +2, S0-28 its
                // +20 and S0 its +48, so each companion gets this record's facing, a shifted x and
                // part index 1 or 2.
                c.S0 = unchecked(c.S1 + 236u);
                c.S3 = unchecked(2149056512u);
                c.S3 = unchecked(c.S3 + 10122u);
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 54u;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = unchecked(2149390796u);
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = mb.ReadU16(c.S1 + 20u);
                    mb.WriteU16(c.S0 - 28u, (ushort)(c.V0));
                    c.V0 = mb.ReadU16(c.S1 + 20u);
                    // Each companion's x is moved by the next 16-bit table value: subtracted when
                    // facing is set, added otherwise.
                    if(c.V0 != 0) {
                        c.V0 = mb.ReadU16(c.S0 - 46u);
                        c.V1 = mb.ReadU16(c.S3);
                        c.V0 = unchecked(c.V0 - c.V1);
                    } else {
                        c.V0 = mb.ReadU16(c.S0 - 46u);
                        c.V1 = mb.ReadU16(c.S3);
                        c.V0 = unchecked(c.V0 + c.V1);
                    }
                    mb.WriteU16(c.S0 - 46u, (ushort)(c.V0));
                    mb.WriteU16(c.S0, (ushort)(c.S4));
                    c.S3 = unchecked(c.S3 + 2u);
                    c.S4 = unchecked(c.S4 + 1u);
                    c.S0 = unchecked(c.S0 + 188u);
                    c.V0 = unchecked((int)c.S4 < 3) ? 1u : 0u;
                    c.S2 = unchecked(c.S2 + 188u);
                } while(c.V0 != 0);
            }
            c.A0 = 2u;
            c.RA = unchecked(2149390896u);
            Dispatcher.Call(c, m, 2149336440u);
        }

        /// <summary>
        /// Runs only for part index 0 and only when the routine it calls returns less than 96
        /// (signed). It then writes two table bytes into +44 and +46 of this record and of the two
        /// following 188-byte records.
        /// </summary>
        private static void func_801D1248_SetPartOffsets(CpuContext c, IMemory m, PSMemory mb) {
            c.V0 = mb.ReadU16(c.S1 + 48u);
            if(c.V0 != 0) {
                return;
            }
            c.RA = unchecked(2149390928u);
            Dispatcher.Call(c, m, 2149333476u);
            c.V0 = unchecked((int)c.V0 < 96) ? 1u : 0u;
            if(c.V0 == 0) {
                c.A0 = unchecked(c.S1 + 46u);
                return;
            }
            c.A0 = unchecked(c.S1 + 46u);
            c.V1 = 0u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = unchecked(2149056512u);
                c.At = unchecked(c.At + c.V1);
                c.V0 = mb.ReadU8(c.At + 10140u);
                mb.WriteU16(c.A0 - 2u, (ushort)(c.V0));
                c.At = unchecked(2149056512u);
                c.At = unchecked(c.At + c.V1);
                c.V0 = mb.ReadU8(c.At + 10141u);
                // V1 steps by 2 through the byte pairs, so the loop runs for V1 = 0, 2 and 4,
                // giving three records.
                c.V1 = unchecked(c.V1 + 2u);
                mb.WriteU16(c.A0, (ushort)(c.V0));
                c.V0 = unchecked((int)c.V1 < 6) ? 1u : 0u;
                c.A0 = unchecked(c.A0 + 188u);
            } while(c.V0 != 0);
        }

        /// <summary>
        /// Uses the sub-state at +46. State 0 plays an animation and then clears +141 and calls
        /// func_801C4598 with 1. State 1 animates, then calls it with 2, and spawns a projectile on
        /// frame 6. State 2 goes to AttackWindup and state 3 to AttackRecover; any other value does
        /// nothing.
        /// </summary>
        private static void func_801D1248_Attack(CpuContext c, IMemory m, PSMemory mb) {
            c.V1 = mb.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = unchecked((int)c.V1 < 2) ? 1u : 0u;
                c.A0 = unchecked(2149056512u);
                c.A0 = unchecked(c.A0 + 9964u);
                c.A1 = c.S1;
                c.RA = unchecked(2149391120u);
                TE1_AnimateEntity(c, m);
                // TE1_AnimateEntity returns 0 when the animation has finished, and only then does
                // the sub-state move on.
                if(c.V0 == 0) {
                    c.A0 = 2u;
                    c.RA = unchecked(2149391136u);
                    func_801C4598(c, m);
                }
                // The frame value at +80 is passed in V1 and the wanted frame in V0;
                // SpawnProjectile compares the two.
                c.V1 = mb.ReadU32(c.S1 + 80u);
                c.V0 = 6u;
                func_801D1248_SpawnProjectile(c, m, mb);
                return;
            }
            c.V0 = unchecked((int)c.V1 < 2) ? 1u : 0u;
            if(c.V0 == 0) {
                c.V0 = 2u;
                if(c.V1 == c.V0) {
                    c.V0 = 3u;
                    func_801D1248_AttackWindup(c, m, mb);
                    return;
                }
                c.V0 = 3u;
                if(c.V1 != c.V0) {
                    return;
                }
                func_801D1248_AttackRecover(c, m);
                return;
            }
            if(c.V1 != 0) {
                return;
            }
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10100u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391088u);
            TE1_AnimateEntity(c, m);
            if(c.V0 != 0) {
                return;
            }
            mb.WriteU8(c.S1 + 141u, (byte)(0));
            func_801D1248_ResetStep(c, m);
        }

        /// <summary>
        /// Animates; when the animation ends, it marks the linked record from +136 by setting its
        /// +140 to 1 and calls func_801C4598 with 3. On frame 4 it also spawns a projectile.
        /// </summary>
        private static void func_801D1248_AttackWindup(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 9988u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391164u);
            TE1_AnimateEntity(c, m);
            if(c.V0 != 0) {
                c.A0 = 3u;
            } else {
                c.A0 = 3u;
                c.S2 = mb.ReadU32(c.S1 + 136u);
                c.V0 = 1u;
                mb.WriteU8(c.S2 + 140u, (byte)(c.V0));
                c.RA = unchecked(2149391188u);
                func_801C4598(c, m);
            }
            c.V1 = mb.ReadU32(c.S1 + 80u);
            c.V0 = 4u;
            func_801D1248_SpawnProjectile(c, m, mb);
        }

        /// <summary>
        /// Does nothing unless V1 equals V0. If TE1_AllocEntity returns 0, no projectile is made;
        /// otherwise one is created with type 55 and given this record's facing.
        /// </summary>
        private static void func_801D1248_SpawnProjectile(CpuContext c, IMemory m, PSMemory mb) {
            if(c.V1 != c.V0) {
                return;
            }
            c.A0 = unchecked(2148007936u);
            c.A0 = unchecked(c.A0 - 23544u);
            c.A1 = unchecked(c.A0 + 6016u);
            c.RA = unchecked(2149391220u);
            TE1_AllocEntity(c, m);
            c.S2 = c.V0;
            if(c.S2 == 0) {
                c.A0 = 55u;
                return;
            }
            c.A0 = 55u;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.RA = unchecked(2149391244u);
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = mb.ReadU16(c.S1 + 20u);
            mb.WriteU16(c.S2 + 20u, (ushort)(c.V0));
        }

        /// <summary>
        /// When the animation ends, it calls the routine at the fixed address with A0 = 4.
        /// </summary>
        private static void func_801D1248_AttackRecover(CpuContext c, IMemory m) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10080u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391272u);
            TE1_AnimateEntity(c, m);
            if(c.V0 != 0) {
                return;
            }
            c.A0 = 4u;
            c.RA = unchecked(2149391288u);
            Dispatcher.Call(c, m, 2149336440u);
        }

        /// <summary>
        /// Calls func_801C4598 with 1, which Attack state 0 and Guard state 0 use once their
        /// animations finish.
        /// </summary>
        private static void func_801D1248_ResetStep(CpuContext c, IMemory m) {
            c.A0 = 1u;
            c.RA = unchecked(2149391936u);
            func_801C4598(c, m);
        }

        /// <summary>
        /// On its first frame (+46 = 0) it sets the velocity at +8 to ±0x8000, negative when facing
        /// is set. It also saves the start position, a global value plus x, at +132. Each frame it
        /// then stops the move once 41 or more units have been covered.
        /// </summary>
        private static void func_801D1248_StepForward(CpuContext c, IMemory m, PSMemory mb) {
            c.V0 = mb.ReadU16(c.S1 + 46u);
            if(c.V0 == 0) {
                c.V0 = mb.ReadU16(c.S1 + 20u);
                if(c.V0 != 0) {
                    c.V0 = 4294934528u;
                } else {
                    c.V0 = 4294934528u;
                    c.V0 = 32768u;
                }
                mb.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = unchecked(2147942400u);
                c.V0 = unchecked((uint)(short)mb.ReadU16(c.V0 + 11070u));
                c.V1 = mb.ReadU16(c.S1 + 46u);
                c.A0 = unchecked((uint)(short)mb.ReadU16(c.S1 + 2u));
                c.V1 = unchecked(c.V1 + 1u);
                c.V0 = unchecked(c.V0 + c.A0);
                mb.WriteU32(c.S1 + 132u, c.V0);
                mb.WriteU16(c.S1 + 46u, (ushort)(c.V1));
            }
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 9956u);
            c.RA = unchecked(2149391384u);
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10088u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391400u);
            TE1_AnimateEntity(c, m);
            c.V0 = unchecked(2147942400u);
            c.V0 = unchecked((uint)(short)mb.ReadU16(c.V0 + 11070u));
            c.V1 = unchecked((uint)(short)mb.ReadU16(c.S1 + 2u));
            c.A0 = mb.ReadU16(c.S1 + 20u);
            c.V1 = unchecked(c.V0 + c.V1);
            c.V0 = mb.ReadU32(c.S1 + 132u);
            // Distance is measured along the direction of travel, so it grows in the same way
            // whichever way the record faces.
            if(c.A0 == 0) {
                c.V1 = unchecked(c.V1 - c.V0);
            } else {
                c.V1 = unchecked(c.V0 - c.V1);
            }
            c.V0 = unchecked((int)c.V1 < 41) ? 1u : 0u;
            if(c.V0 != 0) {
                return;
            }
            c.V0 = mb.ReadU16(c.S1 + 20u);
            if(c.V0 != 0) {
                c.V0 = mb.ReadU16(c.S1 + 132u);
                c.V1 = unchecked(2147942400u);
                c.V1 = mb.ReadU16(c.V1 + 11070u);
                c.V0 = unchecked(c.V0 - c.V1);
                // Fixes x so that the global value plus x is exactly 40 past the start. For a
                // start of 300 moving right, a frame at 341 is set back to 340. It then calls the
                // routine with A0 = 5.
                c.V0 = unchecked(c.V0 - 40u);
            } else {
                c.V0 = mb.ReadU16(c.S1 + 132u);
                c.V1 = unchecked(2147942400u);
                c.V1 = mb.ReadU16(c.V1 + 11070u);
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.V0 + 40u);
            }
            mb.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            c.A0 = 5u;
            c.RA = unchecked(2149391544u);
            Dispatcher.Call(c, m, 2149336440u);
        }

        /// <summary>
        /// The same as StepForward with a velocity of ±0xE000 in the other direction: negative when
        /// facing is 0. The stop point is 21 units, and x is clamped to exactly 20 from the start.
        /// </summary>
        private static void func_801D1248_StepBack(CpuContext c, IMemory m, PSMemory mb) {
            c.V0 = mb.ReadU16(c.S1 + 46u);
            if(c.V0 == 0) {
                c.V0 = mb.ReadU16(c.S1 + 20u);
                if(c.V0 != 0) {
                    c.V0 = 57344u;
                } else {
                    c.V0 = 57344u;
                    c.V0 = 4294901760u;
                    c.V0 = unchecked(c.V0 | 8192u);
                }
                mb.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = unchecked(2147942400u);
                c.V0 = unchecked((uint)(short)mb.ReadU16(c.V0 + 11070u));
                c.V1 = mb.ReadU16(c.S1 + 46u);
                c.A0 = unchecked((uint)(short)mb.ReadU16(c.S1 + 2u));
                c.V1 = unchecked(c.V1 + 1u);
                c.V0 = unchecked(c.V0 + c.A0);
                mb.WriteU32(c.S1 + 132u, c.V0);
                mb.WriteU16(c.S1 + 46u, (ushort)(c.V1));
            }
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 9956u);
            c.RA = unchecked(2149391644u);
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10088u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391660u);
            TE1_AnimateEntity(c, m);
            c.V0 = unchecked(2147942400u);
            c.V0 = unchecked((uint)(short)mb.ReadU16(c.V0 + 11070u));
            c.V1 = unchecked((uint)(short)mb.ReadU16(c.S1 + 2u));
            c.A0 = mb.ReadU16(c.S1 + 20u);
            c.V1 = unchecked(c.V0 + c.V1);
            c.V0 = mb.ReadU32(c.S1 + 132u);
            if(c.A0 == 0) {
                c.V1 = unchecked(c.V0 - c.V1);
            } else {
                c.V1 = unchecked(c.V1 - c.V0);
            }
            c.V0 = unchecked((int)c.V1 < 21) ? 1u : 0u;
            if(c.V0 != 0) {
                return;
            }
            c.V0 = mb.ReadU16(c.S1 + 20u);
            if(c.V0 != 0) {
                c.V0 = mb.ReadU16(c.S1 + 132u);
                c.V1 = unchecked(2147942400u);
                c.V1 = mb.ReadU16(c.V1 + 11070u);
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.V0 + 20u);
            } else {
                c.V0 = mb.ReadU16(c.S1 + 132u);
                c.V1 = unchecked(2147942400u);
                c.V1 = mb.ReadU16(c.V1 + 11070u);
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.V0 - 20u);
            }
            mb.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            // The flag at +141 chooses what follows the step: 3 when set, 7 when clear. CheckFlag
            // sets it, while Attack state 0 and GuardRecover clear it.
            c.V0 = mb.ReadU8(c.S1 + 141u);
            if(c.V0 != 0) {
                c.A0 = 3u;
                c.RA = unchecked(2149391820u);
                Dispatcher.Call(c, m, 2149336440u);
                return;
            }
            c.A0 = 7u;
            c.RA = unchecked(2149391836u);
            Dispatcher.Call(c, m, 2149336440u);
        }

        /// <summary>
        /// Uses the sub-state at +46. State 0 animates and then calls func_801C4598 with 1. State 1
        /// is GuardHold and state 2 is GuardRecover; other values do nothing.
        /// </summary>
        private static void func_801D1248_Guard(CpuContext c, IMemory m, PSMemory mb) {
            c.V1 = mb.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = unchecked((int)c.V1 < 2) ? 1u : 0u;
                func_801D1248_GuardHold(c, m, mb);
                return;
            }
            c.V0 = unchecked((int)c.V1 < 2) ? 1u : 0u;
            if(c.V0 != 0) {
                if(c.V1 != 0) {
                    return;
                }
            } else {
                c.V0 = 2u;
                if(c.V1 != c.V0) {
                    return;
                }
                func_801D1248_GuardRecover(c, m, mb);
                return;
            }
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10100u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391920u);
            TE1_AnimateEntity(c, m);
            if(c.V0 != 0) {
                return;
            }
            func_801D1248_ResetStep(c, m);
        }

        /// <summary>
        /// Animates; when the animation ends, it calls func_801C4598 with 2. Sound 1710 plays on
        /// frames where +80 equals 28.
        /// </summary>
        private static void func_801D1248_GuardHold(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10012u);
            c.A1 = c.S1;
            c.RA = unchecked(2149391960u);
            TE1_AnimateEntity(c, m);
            if(c.V0 == 0) {
                c.A0 = 2u;
                c.RA = unchecked(2149391976u);
                func_801C4598(c, m);
            }
            c.V1 = mb.ReadU32(c.S1 + 80u);
            c.V0 = 28u;
            if(c.V1 != c.V0) {
                return;
            }
            c.A0 = 1710u;
            c.RA = unchecked(2149392000u);
            TE1_PlaySfxPositional(c, m);
        }

        /// <summary>
        /// When the animation ends, it calls the routine with A0 = 6 and then clears +141.
        /// </summary>
        private static void func_801D1248_GuardRecover(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = unchecked(2149056512u);
            c.A0 = unchecked(c.A0 + 10080u);
            c.A1 = c.S1;
            c.RA = unchecked(2149392024u);
            TE1_AnimateEntity(c, m);
            if(c.V0 != 0) {
                return;
            }
            c.A0 = 6u;
            c.RA = unchecked(2149392040u);
            Dispatcher.Call(c, m, 2149336440u);
            mb.WriteU8(c.S1 + 141u, (byte)(0));
        }

        /// <summary>
        /// Reacts only when byte +140 is set, as done by AttackWindup on a linked record or by
        /// UpdatePart. It clears the byte, calls the routine with A0 = 6 and sets +141, which
        /// StepBack then reads.
        /// </summary>
        private static void func_801D1248_CheckFlag(CpuContext c, IMemory m, PSMemory mb) {
            c.V0 = mb.ReadU8(c.S1 + 140u);
            if(c.V0 == 0) {
                c.A0 = 6u;
                return;
            }
            c.A0 = 6u;
            mb.WriteU8(c.S1 + 140u, (byte)(0));
            c.RA = unchecked(2149392072u);
            Dispatcher.Call(c, m, 2149336440u);
            c.V0 = 1u;
            mb.WriteU8(c.S1 + 141u, (byte)(c.V0));
        }

        /// <summary>
        /// Plays sound 1653 and spawns a type 2 entity whose +48 is set to 2 when a slot is free.
        /// It clears +86 and +60, then calls the routine with A0 = 9.
        /// </summary>
        private static void func_801D1248_Die(CpuContext c, IMemory m, PSMemory mb) {
            c.A0 = 1653u;
            c.RA = unchecked(2149392092u);
            TE1_PlaySfxPositional(c, m);
            c.A0 = unchecked(2148007936u);
            c.A0 = unchecked(c.A0 - 11512u);
            c.A1 = unchecked(c.A0 + 6016u);
            c.RA = unchecked(2149392108u);
            TE1_AllocEntity(c, m);
            c.S2 = c.V0;
            if(c.S2 == 0) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = unchecked(2149392132u);
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 2u;
                mb.WriteU16(c.S2 + 48u, (ushort)(c.V0));
            }
            c.A0 = 9u;
            mb.WriteU16(c.S1 + 86u, (ushort)(0));
            mb.WriteU16(c.S1 + 60u, (ushort)(0));
            c.RA = unchecked(2149392156u);
            Dispatcher.Call(c, m, 2149336440u);
        }

        /// <summary>
        /// Keeps this part alive only while its linked record at +136 still has the value 54 at +38
        /// and bit 0x100 clear at +52. In that case it sets the linked record's +140 and returns
        /// true; otherwise it destroys this record and returns false. 54 is the type CheckHit
        /// passes when creating companions.
        /// </summary>
        private static bool func_801D1248_UpdatePart(CpuContext c, IMemory m, PSMemory mb) {
            c.S2 = mb.ReadU32(c.S1 + 136u);
            c.V1 = mb.ReadU16(c.S2 + 38u);
            c.V0 = 54u;
            if(c.V1 == c.V0) {
                c.V0 = mb.ReadU32(c.S2 + 52u);
                c.V0 = unchecked(c.V0 & 256u);
                if(c.V0 == 0) {
                    c.V0 = 1u;
                    mb.WriteU8(c.S2 + 140u, (byte)(c.V0));
                    return true;
                }
                c.V0 = 1u;
            }
            c.A0 = c.S1;
            c.RA = unchecked(2149392216u);
            TE1_DestroyEntity(c, m);
            return false;
        }

        /// <summary>
        /// Picks one of three 8-byte hitbox entries from the signed value at +86: below 24 uses
        /// entry 0, 24 to 26 uses entry 1, and 27 or more uses entry 2. For +86 = 26 it reads from
        /// base + 8.
        /// </summary>
        private static void func_801D1248_UpdateHitbox(CpuContext c, PSMemory mb) {
            c.A0 = unchecked((uint)(short)mb.ReadU16(c.S1 + 86u));
            c.V1 = unchecked(2149056512u);
            c.V1 = unchecked(c.V1 + 10148u);
            c.V0 = unchecked((int)c.A0 < 24) ? 1u : 0u;
            if(c.V0 != 0) {
                c.V0 = unchecked((int)c.A0 < 27) ? 1u : 0u;
            } else {
                c.V0 = unchecked((int)c.A0 < 27) ? 1u : 0u;
                c.V1 = unchecked(c.V1 + 8u);
            }
            if(c.V0 == 0) {
                c.V1 = unchecked(c.V1 + 8u);
            }
            // Each entry holds two halfwords copied to +16 and +18, then bytes at entry offsets 4
            // and 6 copied to +70 and +71.
            c.V0 = mb.ReadU16(c.V1);
            c.V1 = unchecked(c.V1 + 2u);
            mb.WriteU16(c.S1 + 16u, (ushort)(c.V0));
            c.V0 = mb.ReadU16(c.V1);
            c.V1 = unchecked(c.V1 + 2u);
            mb.WriteU16(c.S1 + 18u, (ushort)(c.V0));
            c.V0 = mb.ReadU8(c.V1);
            mb.WriteU8(c.S1 + 70u, (byte)(c.V0));
            c.V0 = mb.ReadU8(c.V1 + 2u);
            mb.WriteU8(c.S1 + 71u, (byte)(c.V0));
        }

        /// <summary>
        /// Restores RA and S0 to S4 from SP+16 through SP+36 and releases 40 bytes.
        /// </summary>
        private static void func_801D1248_Leave40(CpuContext c, PSMemory mb) {
            c.RA = mb.ReadU32(c.SP + 36u);
            c.S4 = mb.ReadU32(c.SP + 32u);
            c.S3 = mb.ReadU32(c.SP + 28u);
            c.S2 = mb.ReadU32(c.SP + 24u);
            c.S1 = mb.ReadU32(c.SP + 20u);
            c.S0 = mb.ReadU32(c.SP + 16u);
            c.SP += 40;
        }
    }
}
