/*
 * Runs one frame of an entity's behaviour. The state halfword at +44 of the entity passed in A0
 * picks a handler through an address table. Before that, a flag bit at +52 can destroy the linked
 * child and force state 3. Handlers L0–L7 initialise the entity, spawn and track a child kept at
 * +128, spawn bursts of pieces and drive movement, with the byte at +133 and the halfword at +136
 * acting as countdowns that persist between frames. Several handlers bump the state and fall into
 * the next label in the same frame (L0 into L1 and L2, L3 into L4). Handlers from L9 on update the
 * structure at the fixed address in S2, build and animate a chain of 52-byte nodes reached through
 * its +132, and leave 0 or 1 in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
namespace Recompiled;

#pragma warning disable CS0219, CS0164, CS0162

public static unsafe partial class SoTN_top {
    /// <summary>
    /// Takes the entity address in A0 and keeps it in S1 for the whole call; arguments go out in
    /// A0–A2 and results come back in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFleaRider(CpuContext c_ref, IMemory mem_ref) { PSMemory mem = (PSMemory)mem_ref;
        // Reserves 40 bytes and saves S0–S3 and RA so the epilogue at L8 can restore them; S1
        // holds the entity pointer across every call below.
        c_ref.SP = c_ref.SP - 40u;
        mem.WriteU32(c_ref.SP + 20u, c_ref.S1);
        c_ref.S1 = c_ref.A0;
        mem.WriteU32(c_ref.SP + 32u, c_ref.RA);
        mem.WriteU32(c_ref.SP + 28u, c_ref.S3);
        mem.WriteU32(c_ref.SP + 24u, c_ref.S2);
        mem.WriteU32(c_ref.SP + 16u, c_ref.S0);
        c_ref.V0 = mem.ReadU32(c_ref.S1 + 52u);
        // S2 gets the fixed address 2147955672; state handlers read its halfwords at +2 and +6 as
        // the anchor for the child, and the handlers from L9 on update fields there.
        c_ref.S2 = 2147942400u;
        c_ref.S2 = c_ref.S2 + 13272u;
        // Bit 256 of the flags word at +52 triggers the teardown below, but only while the state
        // at +44 is 0, 1 or 2, so it acts at most once before the state is forced to 3.
        c_ref.V0 = c_ref.V0 & 256u;
        if (c_ref.V0 != 0u) {
            c_ref.V0 = mem.ReadU16(c_ref.S1 + 44u);
            c_ref.V0 = (uint)(c_ref.V0 < 3u ? 1 : 0);
            if (c_ref.V0 != 0u) {
                c_ref.A0 = 1744u;
                c_ref.RA = 2149287688u;
                PlaySfxPositional_top(c_ref, mem_ref);
                c_ref.A0 = 1916u;
                c_ref.RA = 2149287696u;
                PlaySfxPositional_top(c_ref, mem_ref);
                // A0 now holds the child stored at +128 by L1, and nothing below changes A0 before
                // DestroyEntity_top, so the child is destroyed, not this entity.
                c_ref.A0 = mem.ReadU32(c_ref.S1 + 128u);
                c_ref.V0 = 5u;
                mem.WriteU16(c_ref.S1 + 86u, (ushort)c_ref.V0);
                c_ref.V0 = mem.ReadU32(c_ref.S1 + 52u);
                c_ref.V1 = mem.ReadU16(c_ref.S1 + 36u);
                // 3221225472 sets bits 30 and 31 of the flags word while keeping its other bits.
                c_ref.A1 = 3221225472u;
                mem.WriteU16(c_ref.S1 + 60u, (ushort)0);
                c_ref.V0 = c_ref.V0 | c_ref.A1; // OR into existing/clear
                c_ref.V1 = c_ref.V1 - 2u;
                mem.WriteU32(c_ref.S1 + 52u, c_ref.V0);
                mem.WriteU16(c_ref.S1 + 36u, (ushort)c_ref.V1);
                c_ref.RA = 2149287744u;
                DestroyEntity_top(c_ref, mem_ref);
                // With the state forced to 3, the dispatch below runs the state-3 handler in this
                // same call.
                c_ref.V0 = 3u;
                mem.WriteU16(c_ref.S1 + 44u, (ushort)c_ref.V0);
            }
        }
        // The state halfword indexes a table of 4-byte handler addresses; states 10 and above
        // match no handler and go straight to the epilogue at L8.
        c_ref.V1 = mem.ReadU16(c_ref.S1 + 44u);
        c_ref.V0 = (uint)(c_ref.V1 < 10u ? 1 : 0);
        if (c_ref.V0 == 0u) {
            c_ref.V0 = c_ref.V1 << 2;
        }
        else {
            c_ref.V0 = c_ref.V1 << 2;
            // The entry is read from 2149253120 + state*4 - 29820; for state 3 that is 2149253120
            // + 12 - 29820 = 2149223312.
            c_ref.At = 2149253120u;
            c_ref.At = c_ref.At + c_ref.V0;
            c_ref.V0 = mem.ReadU32(c_ref.At - 29820u);
            // Each case is the address of one handler; L0–L7 update this entity through S1, while
            // L9–L21 update the structure at S2 and set V0.
            switch (c_ref.V0) {
                case 2149287796u: goto L0;
                case 2149287820u: goto L1;
                case 2149287908u: goto L2;
                case 2149288256u: goto L3;
                case 2149288420u: goto L4;
                case 2149288528u: goto L5;
                case 2149288804u: goto L7;
                case 2149288856u: goto L8;
                case 2149289480u: goto L9;
                case 2149290244u: goto L13;
                case 2149290336u: goto L15;
                case 2149290392u: goto L16;
                case 2149290676u: goto L17;
                case 2149290832u: goto L19;
                case 2149291160u: goto L20;
                case 2149291424u: goto L21;
            }
            // An address not in the list is run through the dispatcher, and this method returns
            // right after it.
            Dispatcher.Call(c_ref, mem_ref, c_ref.V0);
            return;
            // L0 initialises the entity from the table at 2149056512+2572 and writes 0xFFFC (-4 as
            // a signed halfword) to +18, then falls into L1 in the same frame.
            L0:
            c_ref.A0 = 2149056512u;
            c_ref.A0 = c_ref.A0 + 2572u;
            c_ref.RA = 2149287812u;
            InitializeEntity_top(c_ref, mem_ref);
            c_ref.V0 = 4294967292u;
            mem.WriteU16(c_ref.S1 + 18u, (ushort)c_ref.V0);
            L1:
            c_ref.A0 = 2148007936u;
            c_ref.A0 = c_ref.A0 - 10152u;
            c_ref.A1 = c_ref.A0 + 6016u;
            c_ref.RA = 2149287836u;
            AllocEntity_top(c_ref, mem_ref);
            c_ref.S0 = c_ref.V0;
            if (c_ref.S0 != 0u) {
                c_ref.A0 = 33u;
            }
            else {
                c_ref.A0 = 33u;
                c_ref.A0 = c_ref.S1;
                c_ref.RA = 2149287856u;
                DestroyEntity_top(c_ref, mem_ref);
                goto L8;
            }
            c_ref.A1 = c_ref.S1;
            c_ref.A2 = c_ref.S0;
            c_ref.RA = 2149287876u;
            // CreateEntityFromEntity_top takes the kind in A0 (33 here), the source entity in A1
            // and the new slot in A2; every spawn below uses this order.
            CreateEntityFromEntity_top(c_ref, mem_ref);
            c_ref.V0 = 8u;
            // The child pointer is kept at +128 for the teardown at the top and for L2, which
            // repositions it each frame; the child is put in state 8.
            mem.WriteU32(c_ref.S1 + 128u, c_ref.S0);
            mem.WriteU16(c_ref.S0 + 44u, (ushort)c_ref.V0);
            c_ref.V0 = mem.ReadU16(c_ref.S1 + 44u);
            c_ref.V1 = 1u;
            // Setting the countdown byte at +133 to 1 makes L2's first decrement reach 0, so a
            // random offset index is picked on the very first frame.
            mem.WriteU8(c_ref.S1 + 133u, (byte)c_ref.V1);
            c_ref.V0 = c_ref.V0 + 1u;
            mem.WriteU16(c_ref.S1 + 44u, (ushort)c_ref.V0);
            // L2 runs every frame of its state: move, animate, face the player, then place the
            // child relative to S2's halfwords.
            L2:
            c_ref.RA = 2149287916u;
            MoveEntity_top(c_ref, mem_ref);
            // +136 is a signed halfword counter; while it is nonzero, the first animation table is
            // used and the counter drops by one each time AnimateEntity_top returns 0.
            c_ref.V0 = (uint)(short)mem.ReadU16(c_ref.S1 + 136u);
            if (c_ref.V0 != 0u) {
                c_ref.A0 = 2149056512u;
                c_ref.A0 = c_ref.A0 + 6512u;
                c_ref.A1 = c_ref.S1;
                c_ref.RA = 2149287948u;
                AnimateEntity_top(c_ref, mem_ref);
                if (c_ref.V0 == 0u) {
                    c_ref.V0 = mem.ReadU16(c_ref.S1 + 136u);
                    c_ref.V0 = c_ref.V0 - 1u;
                    mem.WriteU16(c_ref.S1 + 136u, (ushort)c_ref.V0);
                    // Shifting left by 16 tests only the low halfword, so the +80/+82 pair is
                    // cleared exactly when the counter reaches 0.
                    c_ref.V0 = c_ref.V0 << 16;
                    if (c_ref.V0 == 0u) {
                        mem.WriteU16(c_ref.S1 + 82u, (ushort)0);
                        mem.WriteU16(c_ref.S1 + 80u, (ushort)0);
                    }
                }
            }
            else {
                c_ref.A0 = 2149056512u;
                c_ref.A0 = c_ref.A0 + 6524u;
                c_ref.A1 = c_ref.S1;
                c_ref.RA = 2149288012u;
                AnimateEntity_top(c_ref, mem_ref);
            }
            // Reading +80 as one word compares +80 with 2 and also requires +82 to be 0; only then
            // does sound 1676 play.
            c_ref.V1 = mem.ReadU32(c_ref.S1 + 80u);
            c_ref.V0 = 2u;
            if (c_ref.V1 == c_ref.V0) {
                c_ref.A0 = 1676u;
                c_ref.RA = 2149288036u;
                PlaySfxPositional_top(c_ref, mem_ref);
            }
            c_ref.RA = 2149288044u;
            GetSideToPlayer_top(c_ref, mem_ref);
            // The low bit of GetSideToPlayer_top's result is flipped and stored as the facing
            // halfword at +20.
            c_ref.V0 = c_ref.V0 & 1u;
            c_ref.V1 = mem.ReadU8(c_ref.S1 + 133u);
            c_ref.V0 = c_ref.V0 ^ 1u;
            mem.WriteU16(c_ref.S1 + 20u, (ushort)c_ref.V0);
            // The byte at +133 counts down. On reaching 0, +136 is set to 2, the +80/+82 pair is
            // cleared and a new index 0–7 is drawn into +132. +133 then restarts at 128, so the
            // next pick comes 128 frames later.
            c_ref.V1 = c_ref.V1 - 1u;
            mem.WriteU8(c_ref.S1 + 133u, (byte)c_ref.V1);
            c_ref.V1 = c_ref.V1 & 255u;
            if (c_ref.V1 != 0u) {
                c_ref.V0 = 2u;
            }
            else {
                c_ref.V0 = 2u;
                mem.WriteU16(c_ref.S1 + 136u, (ushort)c_ref.V0);
                mem.WriteU16(c_ref.S1 + 82u, (ushort)0);
                mem.WriteU16(c_ref.S1 + 80u, (ushort)0);
                c_ref.RA = 2149288096u;
                Random_top(c_ref, mem_ref);
                c_ref.V0 = c_ref.V0 & 7u;
                mem.WriteU8(c_ref.S1 + 132u, (byte)c_ref.V0);
                c_ref.V0 = 128u;
                mem.WriteU8(c_ref.S1 + 133u, (byte)c_ref.V0);
            }
            // The child at +128 is placed at S2's +2 and +6 halfwords plus an offset pair from the
            // table at 2149056512+6556 (4 bytes per entry), indexed by the byte at +132.
            c_ref.S0 = mem.ReadU32(c_ref.S1 + 128u);
            c_ref.V0 = mem.ReadU16(c_ref.S2 + 2u);
            mem.WriteU16(c_ref.S0 + 2u, (ushort)c_ref.V0);
            c_ref.V0 = mem.ReadU16(c_ref.S2 + 6u);
            mem.WriteU16(c_ref.S0 + 6u, (ushort)c_ref.V0);
            c_ref.V1 = mem.ReadU8(c_ref.S1 + 132u);
            c_ref.V0 = mem.ReadU16(c_ref.S0 + 2u);
            // For index 3 the offsets are the halfwords at 2149056512+6568 and 2149056512+6570.
            c_ref.V1 = c_ref.V1 << 2;
            c_ref.At = 2149056512u;
            c_ref.At = c_ref.At + c_ref.V1;
            c_ref.A1 = mem.ReadU16(c_ref.At + 6556u);
            c_ref.A0 = c_ref.S1;
            c_ref.V0 = c_ref.V0 + c_ref.A1;
            mem.WriteU16(c_ref.S0 + 2u, (ushort)c_ref.V0);
            c_ref.V0 = mem.ReadU16(c_ref.S0 + 6u);
            c_ref.At = 2149056512u;
            c_ref.At = c_ref.At + c_ref.V1;
            c_ref.V1 = mem.ReadU16(c_ref.At + 6558u);
            c_ref.A1 = c_ref.S0;
            c_ref.V0 = c_ref.V0 + c_ref.V1;
            mem.WriteU16(c_ref.A1 + 6u, (ushort)c_ref.V0);
            c_ref.RA = 2149288208u;
            // The angle from this entity (A0) to the child (A1) is sign-extended and used as the
            // target. The signed value at +124 moves toward it, with 2 passed in A0, and the
            // result is stored back to +124.
            GetAngleBetweenEntitiesShifted_top(c_ref, mem_ref);
            c_ref.A0 = 2u;
            c_ref.V0 = c_ref.V0 << 16; // sign extend halfword
            c_ref.A1 = (uint)(short)mem.ReadU16(c_ref.S1 + 124u);
            c_ref.A2 = (uint)((int)c_ref.V0 >> 16);
            c_ref.RA = 2149288228u;
            AdjustValueWithinThreshold_top(c_ref, mem_ref);
            c_ref.A0 = c_ref.V0 << 16;
            c_ref.A0 = (uint)((int)c_ref.A0 >> 16);
            c_ref.A1 = 32u;
            mem.WriteU16(c_ref.S1 + 124u, (ushort)c_ref.V0);
            c_ref.RA = 2149288248u;
            // The fixed routine then gets the new +124 value, sign-extended, in A0 and 32 in A1.
            Dispatcher.Call(c_ref, mem_ref, 2149258080u);
            goto L8;
            // L3 makes six spawn attempts. S2 counts attempts, not successes, so fewer than six
            // pieces appear when slots run out.
            L3:
            c_ref.S2 = 0u;
            c_ref.S3 = 2148007936u;
            c_ref.S3 = c_ref.S3 - 10152u;
            c_ref.A0 = c_ref.S3;
            while (true) {
                Interrupts.Poll(c_ref, mem_ref);
                c_ref.A1 = c_ref.S3 + 6016u;
                c_ref.RA = 2149288280u;
                AllocEntity_top(c_ref, mem_ref);
                c_ref.S0 = c_ref.V0;
                if (c_ref.S0 == 0u) {
                    c_ref.S2 = c_ref.S2 + 1u;
                }
                else {
                    c_ref.S2 = c_ref.S2 + 1u;
                    c_ref.A0 = 33u;
                    c_ref.A1 = c_ref.S1;
                    c_ref.A2 = c_ref.S0;
                    c_ref.RA = 2149288308u;
                    CreateEntityFromEntity_top(c_ref, mem_ref);
                    c_ref.RA = 2149288316u;
                    Random_top(c_ref, mem_ref);
                    // Each piece is offset from its spawn point by -32 + (Random & 63), i.e. -32
                    // to +31, on both +2 and +6; a random value of 70 gives 70 & 63 = 6, an offset
                    // of -26.
                    c_ref.V1 = mem.ReadU16(c_ref.S0 + 2u);
                    c_ref.V0 = c_ref.V0 & 63u;
                    c_ref.V1 = c_ref.V1 - 32u;
                    c_ref.V1 = c_ref.V1 + c_ref.V0;
                    mem.WriteU16(c_ref.S0 + 2u, (ushort)c_ref.V1);
                    c_ref.RA = 2149288340u;
                    Random_top(c_ref, mem_ref);
                    // 2097152|8192 sets bits 21 and 13 of the piece's flags at +52, and the piece
                    // is put in state 5.
                    c_ref.A1 = 2097152u;
                    c_ref.A1 = c_ref.A1 | 8192u;
                    c_ref.V1 = 5u;
                    c_ref.A0 = mem.ReadU16(c_ref.S0 + 6u);
                    c_ref.V0 = c_ref.V0 & 63u;
                    mem.WriteU16(c_ref.S0 + 44u, (ushort)c_ref.V1);
                    c_ref.V1 = mem.ReadU32(c_ref.S0 + 52u);
                    c_ref.A0 = c_ref.A0 - 32u;
                    c_ref.A0 = c_ref.A0 + c_ref.V0;
                    c_ref.V1 = c_ref.V1 | c_ref.A1; // OR into existing/clear
                    mem.WriteU16(c_ref.S0 + 6u, (ushort)c_ref.A0);
                    mem.WriteU32(c_ref.S0 + 52u, c_ref.V1);
                }
                c_ref.V0 = c_ref.S2 & 255u;
                c_ref.V0 = (uint)(c_ref.V0 < 6u ? 1 : 0);
                if (c_ref.V0 == 0u) {
                    break;
                }
                // A0 is reloaded on each pass so AllocEntity_top always gets the range start.
                c_ref.A0 = c_ref.S3;
            }
            c_ref.A0 = c_ref.S3;
            // After the burst the state advances by one and control falls into L4 in the same
            // frame.
            c_ref.V0 = mem.ReadU16(c_ref.S1 + 44u);
            c_ref.V0 = c_ref.V0 + 1u;
            mem.WriteU16(c_ref.S1 + 44u, (ushort)c_ref.V0);
            // L4 adds 8192 to the word at +12 each frame and uses +133 as a frame counter.
            L4:
            c_ref.RA = 2149288428u;
            MoveEntity_top(c_ref, mem_ref);
            c_ref.V0 = mem.ReadU32(c_ref.S1 + 12u);
            c_ref.V1 = mem.ReadU8(c_ref.S1 + 133u);
            c_ref.V0 = c_ref.V0 + 8192u;
            mem.WriteU32(c_ref.S1 + 12u, c_ref.V0);
            // If the old counter is below 9, it is just incremented. At 9 or more, a spawn is
            // attempted and the counter resets to 0, so starting from 0 this gives one spawn every
            // 10 frames.
            c_ref.V0 = c_ref.V1 + 1u;
            c_ref.V1 = (uint)(c_ref.V1 < 9u ? 1 : 0);
            if (c_ref.V1 != 0u) {
                mem.WriteU8(c_ref.S1 + 133u, (byte)c_ref.V0);
                goto L8;
            }
            mem.WriteU8(c_ref.S1 + 133u, (byte)c_ref.V0);
            c_ref.A0 = 2148007936u;
            c_ref.A0 = c_ref.A0 - 10152u;
            c_ref.A1 = c_ref.A0 + 6016u;
            c_ref.RA = 2149288476u;
            AllocEntity_top(c_ref, mem_ref);
            c_ref.S0 = c_ref.V0;
            // The new slot is passed to DestroyEntity_top before CreateEntityFromEntity_top fills
            // it with kind 2 and its +48 is set to 1.
            if (c_ref.S0 != 0u) {
                c_ref.A0 = c_ref.S0;
                c_ref.RA = 2149288496u;
                DestroyEntity_top(c_ref, mem_ref);
                c_ref.A0 = 2u;
                c_ref.A1 = c_ref.S1;
                c_ref.A2 = c_ref.S0;
                c_ref.RA = 2149288512u;
                CreateEntityFromEntity_top(c_ref, mem_ref);
                c_ref.V0 = 1u;
                mem.WriteU16(c_ref.S0 + 48u, (ushort)c_ref.V0);
            }
            // The counter resets even when no slot was free.
            mem.WriteU8(c_ref.S1 + 133u, (byte)0);
            goto L8;
            // L5 runs a one-time set-up while the sub-step at +46 is 0, then every frame moves the
            // entity and updates the words at +12 and +8.
            L5:
            c_ref.V0 = mem.ReadU16(c_ref.S1 + 46u);
            if (c_ref.V0 == 0u) {
                c_ref.A0 = 2149056512u;
                c_ref.A0 = c_ref.A0 + 2572u;
                c_ref.RA = 2149288560u;
                InitializeEntity_top(c_ref, mem_ref);
                // 3223322624|8192 sets bits 31, 30, 21 and 13 of +52.
                c_ref.A0 = 3223322624u;
                c_ref.A0 = c_ref.A0 | 8192u;
                c_ref.V0 = 6u;
                mem.WriteU16(c_ref.S1 + 86u, (ushort)c_ref.V0);
                c_ref.V0 = 5u;
                mem.WriteU16(c_ref.S1 + 44u, (ushort)c_ref.V0);
                c_ref.V0 = mem.ReadU32(c_ref.S1 + 52u);
                c_ref.V1 = 4u;
                mem.WriteU16(c_ref.S1 + 60u, (ushort)0);
                mem.WriteU8(c_ref.S1 + 25u, (byte)c_ref.V1);
                c_ref.V0 = c_ref.V0 | c_ref.A0; // OR into existing/clear
                mem.WriteU32(c_ref.S1 + 52u, c_ref.V0);
                c_ref.RA = 2149288612u;
                Random_top(c_ref, mem_ref);
                // 0xFFFE8000 is -98304 as a signed word and becomes the starting value of +12; +30
                // gets (Random & 7) << 8, one of 0, 256, …, 1792.
                c_ref.V1 = 4294836224u;
                c_ref.V1 = c_ref.V1 | 32768u;
                c_ref.V0 = c_ref.V0 & 7u;
                c_ref.V0 = c_ref.V0 << 8;
                mem.WriteU16(c_ref.S1 + 30u, (ushort)c_ref.V0);
                mem.WriteU32(c_ref.S1 + 12u, c_ref.V1);
                c_ref.RA = 2149288640u;
                Random_top(c_ref, mem_ref);
                // A random bit picks the start. Either +8 = -53248 with a step of +3328 at +126,
                // or +8 = 53248 with a step of -3328 (0xF300).
                c_ref.V0 = c_ref.V0 & 1u;
                if (c_ref.V0 == 0u) {
                    c_ref.V1 = 4294901760u;
                }
                else {
                    c_ref.V1 = 4294901760u;
                    c_ref.V1 = c_ref.V1 | 12288u;
                    c_ref.V0 = 3328u;
                    mem.WriteU16(c_ref.S1 + 126u, (ushort)c_ref.V0);
                    mem.WriteU32(c_ref.S1 + 8u, c_ref.V1);
                    goto L6;
                }
                c_ref.V0 = 4294963968u;
                mem.WriteU16(c_ref.S1 + 126u, (ushort)c_ref.V0);
                c_ref.V0 = 53248u;
                mem.WriteU32(c_ref.S1 + 8u, c_ref.V0);
                // L6 advances the sub-step so the set-up runs only once.
                L6:
                c_ref.V0 = mem.ReadU16(c_ref.S1 + 46u);
                c_ref.V0 = c_ref.V0 + 1u;
                mem.WriteU16(c_ref.S1 + 46u, (ushort)c_ref.V0);
            }
            c_ref.RA = 2149288712u;
            MoveEntity_top(c_ref, mem_ref);
            // +12 gains 3072 per frame until it exceeds 98303 (0x17FFF, signed compare), and after
            // that it stays as it is.
            c_ref.V0 = 65536u;
            c_ref.V1 = mem.ReadU32(c_ref.S1 + 12u);
            c_ref.V0 = c_ref.V0 | 32767u;
            c_ref.V0 = (uint)((int)c_ref.V0 < (int)c_ref.V1 ? 1 : 0);
            if (c_ref.V0 != 0u) {
                c_ref.A0 = 65536u;
            }
            else {
                c_ref.A0 = 65536u;
                c_ref.V0 = c_ref.V1 + 3072u;
                mem.WriteU32(c_ref.S1 + 12u, c_ref.V0);
            }
            // The signed step at +126 is added to +8. Adding 53248 and comparing unsigned with
            // 106496 catches any value outside -53248..53248, and the step's sign is then flipped.
            c_ref.V0 = (uint)(short)mem.ReadU16(c_ref.S1 + 126u);
            c_ref.V1 = mem.ReadU32(c_ref.S1 + 8u);
            c_ref.A0 = c_ref.A0 | 40960u;
            c_ref.V0 = c_ref.V0 + c_ref.V1;
            c_ref.V1 = 53248u;
            mem.WriteU32(c_ref.S1 + 8u, c_ref.V0);
            c_ref.V0 = c_ref.V0 + c_ref.V1;
            // Example: +8 = 53248 with a step of -3328 reaches -53248 after 32 frames. The next
            // frame gives -56576; plus 53248 that is -3328, a huge unsigned value, so the step
            // becomes +3328.
            c_ref.A0 = (uint)(c_ref.A0 < c_ref.V0 ? 1 : 0);
            if (c_ref.A0 == 0u) {
                goto L8;
            }
            c_ref.V0 = mem.ReadU16(c_ref.S1 + 126u);
            c_ref.V0 = 0u - c_ref.V0;
            mem.WriteU16(c_ref.S1 + 126u, (ushort)c_ref.V0);
            goto L8;
            // L7 re-initialises from the same table as L0, sets bits 21 and 13 of +52, clears +60
            // and +86 and moves to state 9, with nothing else done this frame.
            L7:
            c_ref.A0 = 2149056512u;
            c_ref.A0 = c_ref.A0 + 2572u;
            c_ref.RA = 2149288820u;
            InitializeEntity_top(c_ref, mem_ref);
            c_ref.V0 = 2097152u;
            c_ref.V0 = c_ref.V0 | 8192u;
            c_ref.V1 = mem.ReadU32(c_ref.S1 + 52u);
            c_ref.A0 = 9u;
            mem.WriteU16(c_ref.S1 + 60u, (ushort)0);
            mem.WriteU16(c_ref.S1 + 86u, (ushort)0);
            mem.WriteU16(c_ref.S1 + 44u, (ushort)c_ref.A0);
            c_ref.V1 = c_ref.V1 | c_ref.V0; // OR into existing/clear
            mem.WriteU32(c_ref.S1 + 52u, c_ref.V1);
        }
        // This is the epilogue for L0–L7: it restores the registers saved at entry and releases
        // the 40-byte frame.
        L8:
        c_ref.RA = mem.ReadU32(c_ref.SP + 32u);
        c_ref.S3 = mem.ReadU32(c_ref.SP + 28u);
        c_ref.S2 = mem.ReadU32(c_ref.SP + 24u);
        c_ref.S1 = mem.ReadU32(c_ref.SP + 20u);
        c_ref.S0 = mem.ReadU32(c_ref.SP + 16u);
        c_ref.SP = c_ref.SP + 40u;
        return;
        // L9 and the labels after it update the structure at S2, return 0 or 1 in V0 and leave
        // through L22.
        L9:
        c_ref.V0 = (uint)(short)mem.ReadU16(c_ref.S2 + 86u);
        c_ref.A0 = 4u;
        c_ref.V0 = c_ref.V0 << 2;
        c_ref.At = 2149187584u;
        c_ref.At = c_ref.At + c_ref.V0;
        c_ref.S1 = mem.ReadU32(c_ref.At + 25744u);
        c_ref.S3 = 2149056512u;
        // S3 holds a base value read from 2149056512+2590, which is later added to each node's
        // +14.
        c_ref.S3 = mem.ReadU16(c_ref.S3 + 2590u);
        // The function read from 2147745792-14408 is called with A0 = 4 and A1 = twice the
        // stream's first signed halfword; a result of -1 sends control to L14, which returns 1.
        c_ref.A1 = (uint)(short)mem.ReadU16(c_ref.S1);
        c_ref.V0 = 2147745792u;
        c_ref.V0 = mem.ReadU32(c_ref.V0 - 14408u);
        c_ref.A1 = c_ref.A1 << 1;
        c_ref.RA = 2149289536u;
        Dispatcher.Call(c_ref, mem_ref, c_ref.V0);
        c_ref.V0 = c_ref.V0 << 16; // sign extend halfword
        c_ref.A1 = (uint)((int)c_ref.V0 >> 16);
        c_ref.V0 = uint.MaxValue;
        if (c_ref.A1 == c_ref.V0) {
            c_ref.V0 = c_ref.A1 << 1;
            goto L14;
        }
        // The result n becomes an address: 3n, then 12n, then 13n, then 52n, so nodes lie 52 bytes
        // apart from 2148007936+28652; n = 3 gives an offset of 156.
        c_ref.V0 = c_ref.A1 << 1;
        c_ref.V0 = c_ref.V0 + c_ref.A1;
        c_ref.V0 = c_ref.V0 << 2;
        c_ref.V0 = c_ref.V0 + c_ref.A1;
        c_ref.V0 = c_ref.V0 << 2;
        c_ref.V1 = 2148007936u;
        c_ref.V1 = c_ref.V1 + 28652u;
        c_ref.S0 = c_ref.V0 + c_ref.V1;
        c_ref.S1 = c_ref.S1 + 2u;
        c_ref.V0 = mem.ReadU32(c_ref.S2 + 52u);
        c_ref.V1 = 8388608u;
        // n goes to +100 and the first node's address goes to +132, where L13, L17, L19 and L20
        // read it back; bit 23 of +52 is also set.
        mem.WriteU32(c_ref.S2 + 100u, c_ref.A1);
        mem.WriteU32(c_ref.S2 + 132u, c_ref.S0);
        c_ref.V0 = c_ref.V0 | c_ref.V1; // OR into existing/clear
        if (c_ref.S0 == 0u) {
            mem.WriteU32(c_ref.S2 + 52u, c_ref.V0);
        }
        else {
            mem.WriteU32(c_ref.S2 + 52u, c_ref.V0);
            // The loop makes one pass per node, each prepared by UnkPolyFunc2_top and filled from
            // the next run of the stream. The node's first word points to a record whose first
            // word is the next node, and 0 ends the loop.
            while (true) {
                Interrupts.Poll(c_ref, mem_ref);
                c_ref.A0 = c_ref.S0;
                c_ref.RA = 2149289624u;
                UnkPolyFunc2_top(c_ref, mem_ref);
                // The record's +20 starts at S2's +2; the next stream value is then subtracted
                // when the facing halfword at S2+20 is nonzero, and added otherwise.
                c_ref.V0 = mem.ReadU32(c_ref.S0);
                c_ref.V1 = mem.ReadU16(c_ref.S2 + 2u);
                mem.WriteU16(c_ref.V0 + 20u, (ushort)c_ref.V1);
                c_ref.V0 = mem.ReadU16(c_ref.S2 + 20u);
                if (c_ref.V0 == 0u) {
                    c_ref.S1 = c_ref.S1 + 2u;
                }
                else {
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.V0 = mem.ReadU32(c_ref.S0);
                    c_ref.A0 = mem.ReadU16(c_ref.S1);
                    c_ref.V1 = mem.ReadU16(c_ref.V0 + 20u);
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.V1 = c_ref.V1 - c_ref.A0;
                    goto L10;
                }
                c_ref.V0 = mem.ReadU32(c_ref.S0);
                c_ref.A0 = mem.ReadU16(c_ref.S1);
                c_ref.V1 = mem.ReadU16(c_ref.V0 + 20u);
                c_ref.S1 = c_ref.S1 + 2u;
                c_ref.V1 = c_ref.V1 + c_ref.A0;
                L10:
                mem.WriteU16(c_ref.V0 + 20u, (ushort)c_ref.V1);
                c_ref.A0 = mem.ReadU16(c_ref.S1);
                c_ref.S1 = c_ref.S1 + 2u;
                // Record +10 is S2's +6 plus the next stream value, with no mirroring; +28 comes
                // straight from the stream.
                c_ref.V0 = mem.ReadU16(c_ref.S2 + 6u);
                c_ref.V1 = mem.ReadU32(c_ref.S0);
                c_ref.V0 = c_ref.V0 + c_ref.A0;
                mem.WriteU16(c_ref.V1 + 10u, (ushort)c_ref.V0);
                c_ref.V1 = mem.ReadU32(c_ref.S0);
                c_ref.V0 = mem.ReadU16(c_ref.S1);
                mem.WriteU16(c_ref.V1 + 28u, (ushort)c_ref.V0);
                c_ref.V0 = mem.ReadU16(c_ref.S2 + 20u);
                if (c_ref.V0 == 0u) {
                    c_ref.S1 = c_ref.S1 + 2u;
                }
                else {
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.A0 = mem.ReadU32(c_ref.S0);
                    c_ref.V0 = mem.ReadU16(c_ref.A0 + 28u);
                    // Half of the signed +28 is rounded toward zero by adding the sign bit before
                    // the arithmetic shift, so -5 gives (-5+1)>>1 = -2. That half is subtracted
                    // from +20 when facing is set, and added otherwise.
                    c_ref.V0 = c_ref.V0 << 16; // sign extend halfword
                    c_ref.V1 = (uint)((int)c_ref.V0 >> 16);
                    c_ref.V0 = c_ref.V0 >> 31;
                    c_ref.V1 = c_ref.V1 + c_ref.V0;
                    c_ref.V0 = mem.ReadU16(c_ref.A0 + 20u);
                    c_ref.V1 = (uint)((int)c_ref.V1 >> 1);
                    c_ref.V0 = c_ref.V0 - c_ref.V1;
                    goto L11;
                }
                c_ref.A0 = mem.ReadU32(c_ref.S0);
                c_ref.V0 = mem.ReadU16(c_ref.A0 + 28u);
                c_ref.V0 = c_ref.V0 << 16; // sign extend halfword
                c_ref.V1 = (uint)((int)c_ref.V0 >> 16);
                c_ref.V0 = c_ref.V0 >> 31;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                c_ref.V0 = mem.ReadU16(c_ref.A0 + 20u);
                c_ref.V1 = (uint)((int)c_ref.V1 >> 1);
                c_ref.V0 = c_ref.V0 + c_ref.V1;
                L11:
                mem.WriteU16(c_ref.A0 + 20u, (ushort)c_ref.V0);
                c_ref.V1 = mem.ReadU32(c_ref.S0);
                c_ref.V0 = mem.ReadU16(c_ref.S1);
                // +30 comes from the stream, and half of it, rounded the same way, is added to +10
                // whichever way the entity faces.
                mem.WriteU16(c_ref.V1 + 30u, (ushort)c_ref.V0);
                c_ref.A0 = mem.ReadU32(c_ref.S0);
                c_ref.V0 = mem.ReadU16(c_ref.A0 + 30u);
                c_ref.S1 = c_ref.S1 + 2u;
                c_ref.V0 = c_ref.V0 << 16; // sign extend halfword
                c_ref.V1 = (uint)((int)c_ref.V0 >> 16);
                c_ref.V0 = c_ref.V0 >> 31;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                c_ref.V0 = mem.ReadU16(c_ref.A0 + 10u);
                c_ref.V1 = (uint)((int)c_ref.V1 >> 1);
                c_ref.V0 = c_ref.V0 + c_ref.V1;
                mem.WriteU16(c_ref.A0 + 10u, (ushort)c_ref.V0);
                // Node +14 is S3 plus a stream value, plus 2 more when S2's +48 is nonzero.
                c_ref.V0 = mem.ReadU16(c_ref.S1);
                c_ref.V1 = c_ref.S3 + c_ref.V0;
                mem.WriteU16(c_ref.S0 + 14u, (ushort)c_ref.V1);
                c_ref.V0 = mem.ReadU16(c_ref.S2 + 48u);
                if (c_ref.V0 == 0u) {
                    c_ref.S1 = c_ref.S1 + 2u;
                }
                else {
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.V0 = c_ref.V1 + 2u;
                    mem.WriteU16(c_ref.S0 + 14u, (ushort)c_ref.V0);
                }
                // S2's +90 plus a stream value gives v. Bit 0 picks A1 = 0 or 127, bit 1 picks V1
                // = 0 or 127, and v>>2 of its low halfword goes to node +26; v = 6 gives A1 = 0,
                // V1 = 127 and +26 = 1.
                c_ref.V1 = mem.ReadU16(c_ref.S2 + 90u);
                c_ref.V0 = mem.ReadU16(c_ref.S1);
                c_ref.S1 = c_ref.S1 + 2u;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                c_ref.A0 = c_ref.V1 & 1u;
                c_ref.V0 = c_ref.A0 << 7;
                c_ref.A1 = c_ref.V0 - c_ref.A0;
                c_ref.V0 = c_ref.V1 & 65535u;
                c_ref.V0 = c_ref.V0 >> 2;
                c_ref.V1 = c_ref.V1 & 2u;
                c_ref.V1 = c_ref.V1 >> 1;
                mem.WriteU16(c_ref.S0 + 26u, (ushort)c_ref.V0);
                c_ref.V0 = c_ref.V1 << 7;
                c_ref.A0 = mem.ReadU16(c_ref.S2 + 20u);
                // Four stream bytes follow, one halfword apart. The first and third get A1 added,
                // the second and fourth get V1. With facing set, the first goes to +48/+24 and the
                // third to +36/+12; without it, the two swap.
                if (c_ref.A0 == 0u) {
                    c_ref.V1 = c_ref.V0 - c_ref.V1;
                }
                else {
                    c_ref.V1 = c_ref.V0 - c_ref.V1;
                    c_ref.V0 = mem.ReadU8(c_ref.S1);
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.V0 = c_ref.V0 + c_ref.A1;
                    mem.WriteU8(c_ref.S0 + 48u, (byte)c_ref.V0);
                    mem.WriteU8(c_ref.S0 + 24u, (byte)c_ref.V0);
                    c_ref.V0 = mem.ReadU8(c_ref.S1);
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.V0 = c_ref.V0 + c_ref.V1;
                    mem.WriteU8(c_ref.S0 + 25u, (byte)c_ref.V0);
                    mem.WriteU8(c_ref.S0 + 13u, (byte)c_ref.V0);
                    c_ref.V0 = mem.ReadU8(c_ref.S1);
                    c_ref.S1 = c_ref.S1 + 2u;
                    c_ref.V0 = c_ref.V0 + c_ref.A1;
                    mem.WriteU8(c_ref.S0 + 36u, (byte)c_ref.V0);
                    mem.WriteU8(c_ref.S0 + 12u, (byte)c_ref.V0);
                    goto L12;
                }
                c_ref.V0 = mem.ReadU8(c_ref.S1);
                c_ref.S1 = c_ref.S1 + 2u;
                c_ref.V0 = c_ref.V0 + c_ref.A1;
                mem.WriteU8(c_ref.S0 + 36u, (byte)c_ref.V0);
                mem.WriteU8(c_ref.S0 + 12u, (byte)c_ref.V0);
                c_ref.V0 = mem.ReadU8(c_ref.S1);
                c_ref.S1 = c_ref.S1 + 2u;
                c_ref.V0 = c_ref.V0 + c_ref.V1;
                mem.WriteU8(c_ref.S0 + 25u, (byte)c_ref.V0);
                mem.WriteU8(c_ref.S0 + 13u, (byte)c_ref.V0);
                c_ref.V0 = mem.ReadU8(c_ref.S1);
                c_ref.S1 = c_ref.S1 + 2u;
                c_ref.V0 = c_ref.V0 + c_ref.A1;
                mem.WriteU8(c_ref.S0 + 48u, (byte)c_ref.V0);
                mem.WriteU8(c_ref.S0 + 24u, (byte)c_ref.V0);
                L12:
                c_ref.V0 = mem.ReadU8(c_ref.S1);
                c_ref.V0 = c_ref.V0 + c_ref.V1;
                mem.WriteU8(c_ref.S0 + 49u, (byte)c_ref.V0);
                mem.WriteU8(c_ref.S0 + 37u, (byte)c_ref.V0);
                // Each node also gets +50 = 2 and +38 = S2's +36 plus 2.
                c_ref.V1 = mem.ReadU16(c_ref.S2 + 36u);
                c_ref.V0 = 2u;
                mem.WriteU16(c_ref.S0 + 50u, (ushort)c_ref.V0);
                c_ref.V1 = c_ref.V1 + 2u;
                mem.WriteU16(c_ref.S0 + 38u, (ushort)c_ref.V1);
                // Two reads reach the next node: first the node's own first word, then that
                // record's first word.
                c_ref.S0 = mem.ReadU32(c_ref.S0);
                c_ref.S0 = mem.ReadU32(c_ref.S0);
                if (c_ref.S0 == 0u) {
                    break;
                }
                c_ref.S1 = c_ref.S1 + 2u;
            }
            c_ref.S1 = c_ref.S1 + 2u;
        }
        // After the loop, the function read from 2147745792-14372 is called with A0 = 1627, then
        // L18 advances S2's sub-step and returns 0.
        c_ref.V0 = 2147745792u;
        c_ref.V0 = mem.ReadU32(c_ref.V0 - 14372u);
        c_ref.A0 = 1627u;
        c_ref.RA = 2149290236u;
        Dispatcher.Call(c_ref, mem_ref, c_ref.V0);
        goto L18;
        // L13 walks the same chain from S2+132 and calls AxeKnightUnkFunc1_top on each node whose
        // byte +43 has bit 8 set.
        L13:
        c_ref.S0 = mem.ReadU32(c_ref.S2 + 132u);
        if (c_ref.S0 == 0u) {
            c_ref.V1 = 0u;
        }
        else {
            c_ref.V1 = 0u;
            do {
                Interrupts.Poll(c_ref, mem_ref);
                c_ref.V0 = mem.ReadU8(c_ref.S0 + 43u);
                c_ref.V0 = c_ref.V0 & 8u;
                if (c_ref.V0 != 0u) {
                    c_ref.A0 = c_ref.S0;
                    c_ref.RA = 2149290288u;
                    AxeKnightUnkFunc1_top(c_ref, mem_ref);
                    c_ref.V1 = 1u;
                }
                c_ref.S0 = mem.ReadU32(c_ref.S0);
                c_ref.S0 = mem.ReadU32(c_ref.S0);
            } while (c_ref.S0 != 0u);
        }
        // V0 is 0 if any node matched; with no match, or an empty chain, control reaches L14 and
        // returns 1.
        c_ref.V0 = c_ref.V1 & 255u;
        if (c_ref.V0 != 0u) {
            c_ref.V0 = 0u;
            goto L22;
        }
        c_ref.V0 = 0u;
        L14:
        Interrupts.Poll(c_ref, mem_ref);
        c_ref.V0 = 1u;
        goto L22;
        // L15 tries to spawn kind 43 from S2, plays sound 1685 whether or not a slot was free, and
        // advances the sub-step.
        L15:
        c_ref.A0 = 2148007936u;
        c_ref.A0 = c_ref.A0 - 10152u;
        c_ref.A1 = c_ref.A0 + 6016u;
        c_ref.RA = 2149290352u;
        AllocEntity_top(c_ref, mem_ref);
        c_ref.S0 = c_ref.V0;
        if (c_ref.S0 == 0u) {
            c_ref.A0 = 43u;
        }
        else {
            c_ref.A0 = 43u;
            c_ref.A1 = c_ref.S2;
            c_ref.A2 = c_ref.S0;
            c_ref.RA = 2149290376u;
            CreateEntityFromEntity_top(c_ref, mem_ref);
        }
        c_ref.A0 = 1685u;
        c_ref.RA = 2149290384u;
        PlaySfxPositional_top(c_ref, mem_ref);
        goto L18;
        // L16 asks the same function as L9 for one node (A0 = 4, A1 = 2) and applies the same
        // 52-byte addressing and +100/+132/+52 updates. It then fills that single node with fixed
        // values.
        L16:
        c_ref.A0 = 4u;
        c_ref.V0 = 2147745792u;
        c_ref.V0 = mem.ReadU32(c_ref.V0 - 14408u);
        c_ref.A1 = 2u;
        c_ref.RA = 2149290416u;
        Dispatcher.Call(c_ref, mem_ref, c_ref.V0);
        c_ref.V0 = c_ref.V0 << 16; // sign extend halfword
        c_ref.A1 = (uint)((int)c_ref.V0 >> 16);
        c_ref.V0 = uint.MaxValue;
        if (c_ref.A1 == c_ref.V0) {
            c_ref.V0 = c_ref.A1 << 1;
            goto L14;
        }
        c_ref.V0 = c_ref.A1 << 1;
        c_ref.V0 = c_ref.V0 + c_ref.A1;
        c_ref.V0 = c_ref.V0 << 2;
        c_ref.V0 = c_ref.V0 + c_ref.A1;
        c_ref.V0 = c_ref.V0 << 2;
        c_ref.V1 = 2148007936u;
        c_ref.V1 = c_ref.V1 + 28652u;
        c_ref.S0 = c_ref.V0 + c_ref.V1;
        c_ref.A0 = c_ref.S0;
        c_ref.V0 = mem.ReadU32(c_ref.S2 + 52u);
        c_ref.V1 = 8388608u;
        mem.WriteU32(c_ref.S2 + 100u, c_ref.A1);
        mem.WriteU32(c_ref.S2 + 132u, c_ref.S0);
        c_ref.V0 = c_ref.V0 | c_ref.V1; // OR into existing/clear
        mem.WriteU32(c_ref.S2 + 52u, c_ref.V0);
        c_ref.RA = 2149290496u;
        UnkPolyFunc2_top(c_ref, mem_ref);
        // Byte +12 is written as 0 and read back into V1, and +24 is written as 63 and read back
        // into A0; those two values then go to +36 and +48.
        mem.WriteU8(c_ref.S0 + 12u, (byte)0);
        c_ref.V1 = mem.ReadU8(c_ref.S0 + 12u);
        c_ref.V0 = 26u;
        mem.WriteU16(c_ref.S0 + 26u, (ushort)c_ref.V0);
        c_ref.V0 = 413u;
        mem.WriteU16(c_ref.S0 + 14u, (ushort)c_ref.V0);
        c_ref.V0 = 63u;
        mem.WriteU8(c_ref.S0 + 24u, (byte)c_ref.V0);
        c_ref.A0 = mem.ReadU8(c_ref.S0 + 24u);
        c_ref.V0 = 192u;
        mem.WriteU8(c_ref.S0 + 13u, (byte)c_ref.V0);
        mem.WriteU8(c_ref.S0 + 25u, (byte)c_ref.V0);
        c_ref.V0 = 255u;
        mem.WriteU8(c_ref.S0 + 37u, (byte)c_ref.V0);
        mem.WriteU8(c_ref.S0 + 49u, (byte)c_ref.V0);
        mem.WriteU8(c_ref.S0 + 36u, (byte)c_ref.V1);
        mem.WriteU8(c_ref.S0 + 48u, (byte)c_ref.A0);
        c_ref.V1 = mem.ReadU16(c_ref.S2 + 36u);
        c_ref.V0 = 55u;
        mem.WriteU16(c_ref.S0 + 50u, (ushort)c_ref.V0);
        c_ref.V0 = 8u;
        // Setting byte +43 to 8 sets the bit that L13 tests.
        mem.WriteU8(c_ref.S0 + 43u, (byte)c_ref.V0);
        c_ref.V1 = c_ref.V1 + 2u;
        mem.WriteU16(c_ref.S0 + 38u, (ushort)c_ref.V1);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU16(c_ref.S2 + 2u);
        // The node's record starts at S2's +2 and +6, with +28 and +30 at 0 and byte +42 at 128;
        // S2's byte +136 is reset to serve as the frame counter for L17.
        mem.WriteU16(c_ref.V1 + 20u, (ushort)c_ref.V0);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU16(c_ref.S2 + 6u);
        mem.WriteU16(c_ref.V1 + 10u, (ushort)c_ref.V0);
        c_ref.V0 = mem.ReadU32(c_ref.S0);
        mem.WriteU16(c_ref.V0 + 28u, (ushort)0);
        c_ref.V0 = mem.ReadU32(c_ref.S0);
        c_ref.A0 = 1650u;
        mem.WriteU16(c_ref.V0 + 30u, (ushort)0);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = 128u;
        mem.WriteU8(c_ref.V1 + 42u, (byte)c_ref.V0);
        mem.WriteU8(c_ref.S2 + 136u, (byte)0);
        c_ref.RA = 2149290668u;
        PlaySfxPositional_top(c_ref, mem_ref);
        goto L18;
        // L17 counts frames in S2's byte +136. Only at counter values 7–10 does the record grow by
        // 14 on +28 and +30 and byte +42 drop by 4 (adding 252 wraps mod 256); the fixed routine
        // is then called with the node in A0.
        L17:
        c_ref.V0 = mem.ReadU8(c_ref.S2 + 136u);
        c_ref.V0 = (uint)(c_ref.V0 < 7u ? 1 : 0);
        if (c_ref.V0 == 0u) {
            c_ref.S0 = mem.ReadU32(c_ref.S2 + 132u);
            c_ref.V1 = mem.ReadU32(c_ref.S0);
            c_ref.V0 = mem.ReadU16(c_ref.V1 + 28u);
            c_ref.V0 = c_ref.V0 + 14u;
            mem.WriteU16(c_ref.V1 + 28u, (ushort)c_ref.V0);
            c_ref.V1 = mem.ReadU32(c_ref.S0);
            c_ref.V0 = mem.ReadU16(c_ref.V1 + 30u);
            c_ref.V0 = c_ref.V0 + 14u;
            mem.WriteU16(c_ref.V1 + 30u, (ushort)c_ref.V0);
            c_ref.V1 = mem.ReadU32(c_ref.S0);
            c_ref.V0 = mem.ReadU8(c_ref.V1 + 42u);
            c_ref.A0 = c_ref.S0;
            c_ref.V0 = c_ref.V0 + 252u;
            mem.WriteU8(c_ref.V1 + 42u, (byte)c_ref.V0);
            c_ref.RA = 2149290780u;
            Dispatcher.Call(c_ref, mem_ref, 2149295048u);
        }
        // After the increment to 11, control goes to L18, so this state lasts 11 frames, four of
        // which grow the record.
        c_ref.V0 = mem.ReadU8(c_ref.S2 + 136u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU8(c_ref.S2 + 136u, (byte)c_ref.V0);
        c_ref.V0 = c_ref.V0 & 255u;
        c_ref.V0 = (uint)(c_ref.V0 < 11u ? 1 : 0);
        if (c_ref.V0 != 0u) {
            c_ref.V0 = 0u;
            goto L22;
        }
        c_ref.V0 = 0u;
        // L18 advances S2's sub-step at +46 and returns 0 through L21.
        L18:
        c_ref.V0 = mem.ReadU16(c_ref.S2 + 46u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU16(c_ref.S2 + 46u, (ushort)c_ref.V0);
        goto L21;
        // Each frame, L19 grows +28 and +30 by 1 and lowers +42 by 4, then calls the same routine
        // with the node.
        L19:
        c_ref.S0 = mem.ReadU32(c_ref.S2 + 132u);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU16(c_ref.V1 + 28u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU16(c_ref.V1 + 28u, (ushort)c_ref.V0);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU16(c_ref.V1 + 30u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU16(c_ref.V1 + 30u, (ushort)c_ref.V0);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU8(c_ref.V1 + 42u);
        c_ref.A0 = c_ref.S0;
        c_ref.V0 = c_ref.V0 + 252u;
        mem.WriteU8(c_ref.V1 + 42u, (byte)c_ref.V0);
        c_ref.RA = 2149290916u;
        Dispatcher.Call(c_ref, mem_ref, 2149295048u);
        // Multiplying the word at 2147745792-13928 by 0xCCCCCCCD leaves that value divided by 5 in
        // HI>>2, and multiplying back by 5 detects multiples of 5. For 25: 5*5 = 25 matches. For
        // 23: 4*5 = 20 does not.
        c_ref.V0 = 3435921408u;
        c_ref.V0 = c_ref.V0 | 52429u;
        c_ref.A0 = 2147745792u;
        c_ref.A0 = mem.ReadU32(c_ref.A0 - 13928u);
        ulong temp_volatile_3 = (ulong)c_ref.A0 * (ulong)c_ref.V0; c_ref.LO = (uint)temp_volatile_3; c_ref.HI = (uint)(temp_volatile_3 >> 32);
        c_ref.V1 = c_ref.HI;
        c_ref.V1 = c_ref.V1 >> 2;
        c_ref.V0 = c_ref.V1 << 2;
        c_ref.V0 = c_ref.V0 + c_ref.V1;
        if (c_ref.A0 == c_ref.V0) {
            c_ref.A0 = 2148007936u;
            c_ref.A0 = c_ref.A0 - 10152u;
            c_ref.A1 = c_ref.A0 + 6016u;
            c_ref.RA = 2149290976u;
            AllocEntity_top(c_ref, mem_ref);
            c_ref.S0 = c_ref.V0;
            if (c_ref.S0 == 0u) {
                c_ref.A0 = 6u;
            }
            else {
                c_ref.A0 = 6u;
                c_ref.A1 = c_ref.S2;
                c_ref.A2 = c_ref.S0;
                c_ref.RA = 2149291000u;
                CreateEntityFromEntity_top(c_ref, mem_ref);
                c_ref.RA = 2149291008u;
                Random_top(c_ref, mem_ref);
                // Spawned kind 6 is offset by -16 + (Random & 31), i.e. -16 to +15, on +2 and +6.
                c_ref.V1 = mem.ReadU16(c_ref.S0 + 2u);
                c_ref.V0 = c_ref.V0 & 31u;
                c_ref.V1 = c_ref.V1 - 16u;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                mem.WriteU16(c_ref.S0 + 2u, (ushort)c_ref.V1);
                c_ref.RA = 2149291032u;
                Random_top(c_ref, mem_ref);
                c_ref.V1 = mem.ReadU16(c_ref.S0 + 6u);
                c_ref.V0 = c_ref.V0 & 31u;
                c_ref.V1 = c_ref.V1 - 16u;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                mem.WriteU16(c_ref.S0 + 6u, (ushort)c_ref.V1);
            }
        }
        // After 39 frames the counter resets, sound 1685 plays and the sub-step advances. The node
        // is then reset to +50 = 119, +28 = +30 = 8 and +42 = 64, and V0 stays 0.
        c_ref.V0 = mem.ReadU8(c_ref.S2 + 136u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU8(c_ref.S2 + 136u, (byte)c_ref.V0);
        c_ref.V0 = c_ref.V0 & 255u;
        c_ref.V0 = (uint)(c_ref.V0 < 39u ? 1 : 0);
        if (c_ref.V0 != 0u) {
            c_ref.V0 = 0u;
            goto L22;
        }
        c_ref.V0 = 0u;
        c_ref.A0 = 1685u;
        mem.WriteU8(c_ref.S2 + 136u, (byte)0);
        c_ref.RA = 2149291096u;
        PlaySfxPositional_top(c_ref, mem_ref);
        c_ref.V0 = mem.ReadU16(c_ref.S2 + 46u);
        c_ref.S0 = mem.ReadU32(c_ref.S2 + 132u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU16(c_ref.S2 + 46u, (ushort)c_ref.V0);
        c_ref.V0 = 119u;
        mem.WriteU16(c_ref.S0 + 50u, (ushort)c_ref.V0);
        c_ref.V0 = mem.ReadU32(c_ref.S0);
        c_ref.V1 = 8u;
        mem.WriteU16(c_ref.V0 + 28u, (ushort)c_ref.V1);
        c_ref.V0 = mem.ReadU32(c_ref.S0);
        mem.WriteU16(c_ref.V0 + 30u, (ushort)c_ref.V1);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = 64u;
        mem.WriteU8(c_ref.V1 + 42u, (byte)c_ref.V0);
        goto L21;
        // L20 spawns kind 2 on frames where the word at 2147745792-13928 has its low three bits
        // clear, one frame in eight. The offset is -8 to +7 on +2 and 0 to 31 on +6, and +48 is
        // set to 1.
        L20:
        c_ref.V0 = 2147745792u;
        c_ref.V0 = mem.ReadU32(c_ref.V0 - 13928u);
        c_ref.V0 = c_ref.V0 & 7u;
        if (c_ref.V0 == 0u) {
            c_ref.A0 = 2148007936u;
            c_ref.A0 = c_ref.A0 - 10152u;
            c_ref.A1 = c_ref.A0 + 6016u;
            c_ref.RA = 2149291200u;
            AllocEntity_top(c_ref, mem_ref);
            c_ref.S0 = c_ref.V0;
            if (c_ref.S0 == 0u) {
                c_ref.A0 = 2u;
            }
            else {
                c_ref.A0 = 2u;
                c_ref.A1 = c_ref.S2;
                c_ref.A2 = c_ref.S0;
                c_ref.RA = 2149291224u;
                CreateEntityFromEntity_top(c_ref, mem_ref);
                c_ref.RA = 2149291232u;
                Random_top(c_ref, mem_ref);
                c_ref.V1 = mem.ReadU16(c_ref.S0 + 2u);
                c_ref.V0 = c_ref.V0 & 15u;
                c_ref.V1 = c_ref.V1 - 8u;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                mem.WriteU16(c_ref.S0 + 2u, (ushort)c_ref.V1);
                c_ref.RA = 2149291256u;
                Random_top(c_ref, mem_ref);
                c_ref.V1 = 1u;
                mem.WriteU16(c_ref.S0 + 48u, (ushort)c_ref.V1);
                c_ref.V1 = mem.ReadU16(c_ref.S0 + 6u);
                c_ref.V0 = c_ref.V0 & 31u;
                c_ref.V1 = c_ref.V1 + c_ref.V0;
                mem.WriteU16(c_ref.S0 + 6u, (ushort)c_ref.V1);
            }
        }
        // Each frame, the record grows by 16 on +28 and +30 and byte +42 drops by 3 (adding 253).
        c_ref.S0 = mem.ReadU32(c_ref.S2 + 132u);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU16(c_ref.V1 + 28u);
        c_ref.V0 = c_ref.V0 + 16u;
        mem.WriteU16(c_ref.V1 + 28u, (ushort)c_ref.V0);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU16(c_ref.V1 + 30u);
        c_ref.V0 = c_ref.V0 + 16u;
        mem.WriteU16(c_ref.V1 + 30u, (ushort)c_ref.V0);
        c_ref.V1 = mem.ReadU32(c_ref.S0);
        c_ref.V0 = mem.ReadU8(c_ref.V1 + 42u);
        c_ref.A0 = c_ref.S0;
        c_ref.V0 = c_ref.V0 + 253u;
        mem.WriteU8(c_ref.V1 + 42u, (byte)c_ref.V0);
        c_ref.RA = 2149291364u;
        Dispatcher.Call(c_ref, mem_ref, 2149295048u);
        // On the 21st frame the counter and S2's +84 are cleared and the sub-step advances; apart
        // from L14, this is the only path that returns 1.
        c_ref.V0 = mem.ReadU8(c_ref.S2 + 136u);
        c_ref.V0 = c_ref.V0 + 1u;
        mem.WriteU8(c_ref.S2 + 136u, (byte)c_ref.V0);
        c_ref.V0 = c_ref.V0 & 255u;
        c_ref.V0 = (uint)(c_ref.V0 < 21u ? 1 : 0);
        if (c_ref.V0 != 0u) {
            c_ref.V0 = 0u;
            goto L22;
        }
        c_ref.V0 = 0u;
        c_ref.V1 = mem.ReadU16(c_ref.S2 + 46u);
        c_ref.V0 = 1u;
        mem.WriteU16(c_ref.S2 + 84u, (ushort)0);
        mem.WriteU8(c_ref.S2 + 136u, (byte)0);
        c_ref.V1 = c_ref.V1 + 1u;
        mem.WriteU16(c_ref.S2 + 46u, (ushort)c_ref.V1);
        goto L22;
        // L21 sets the result to 0.
        L21:
        c_ref.V0 = 0u;
        // This is the epilogue for L9 onward: it restores RA and S0–S3 from offsets 48 to 64 above
        // SP and releases 72 bytes.
        L22:
        c_ref.RA = mem.ReadU32(c_ref.SP + 64u);
        c_ref.S3 = mem.ReadU32(c_ref.SP + 60u);
        c_ref.S2 = mem.ReadU32(c_ref.SP + 56u);
        c_ref.S1 = mem.ReadU32(c_ref.SP + 52u);
        c_ref.S0 = mem.ReadU32(c_ref.SP + 48u);
        c_ref.SP = c_ref.SP + 72u;
        return;
    }
}
