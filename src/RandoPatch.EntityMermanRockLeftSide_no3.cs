/*
 * Runs one step of an entity whose record address arrives in A0, chosen by a state halfword at
 * offset 44. State 0 sets the entity up, state 1 reacts while byte 72 is nonzero, and state 2 only
 * updates a global flag byte. State 0, and state 1 when byte 72 is set, copy a 3-by-2 block of
 * halfwords from a 12-byte table entry into memory reached through a global pointer; the reacting
 * state-1 pass also spawns child entities through CreateEntityFromEntity and advances a counter at
 * offset 132. Bit 0 of the global byte at 2147745792 - 16865 links the states: state 1 sets it
 * once the counter reaches 2, and a later state-0 pass that sees it draws the final block and
 * jumps straight to state 2. Both methods follow this logic with their own table addresses and
 * callees, and each saves S0–S4 and RA in a 40-byte stack frame and restores them on exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static unsafe partial class RandoPatch {
        /// <summary>
        /// S2 keeps the entity address for the whole call because A0 is reused below for call
        /// arguments. Every exit goes through L1, so the saved registers are always restored.
        /// </summary>
        public static void EntityMermanRockLeftSide_no3(CpuContext c, IMemory m) {
            c.SP = c.SP - 40u;
            m.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 36u, c.RA);
            m.WriteU32(c.SP + 32u, c.S4);
            m.WriteU32(c.SP + 28u, c.S3);
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 16u, c.S0);
            // Dispatch on the state halfword: 1 goes to the block after this if/else, 0 to the
            // setup below, 2 to L0, and any other value straight to L1. The value is
            // zero-extended, so with V1 != 1 the test (int)V1 < 2 leaves only 0.
            c.V1 = m.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L1;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                // Setup for state 0. InitializeEntity gets a table address in A0, and S1 starts
                // the row count for the copy loop.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2780u;
                c.S1 = 0u;
                c.RA = 2149295404u;
                SoTN_no3.InitializeEntity_no3(c, m);
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4732u;
                c.A2 = 497u;
                c.V0 = 2u;
                // Field 60 is set to 2 here, and only the flag-set path below changes it to 1.
                m.WriteU16(c.S2 + 60u, (ushort)c.V0);
                c.V0 = 16u;
                m.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 24u;
                m.WriteU8(c.S2 + 71u, (byte)c.V0);
                // Each of three passes writes two adjacent halfwords at pointer + 2·A2 and pointer
                // + 2·A2 + 2, taking the first from A1 and the second from A1 + 6, then steps A1
                // by 2 and A2 by 48. With A2 starting at 497, the rows land at byte offsets 994,
                // 1090 and 1186, and the six table halfwords A1..A1+10 fill the left column first,
                // then the right column.
                while (true) {
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    // The destination base is the 32-bit pointer stored at 2147942400 + 12504, and
                    // it is read again before each of the two writes.
                    c.V0 = m.ReadU32(c.V0 + 12504u);
                    c.V1 = m.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    m.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12504u);
                    c.V1 = m.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    // The exit test sits between the row's two writes, so the third row's second
                    // halfword is written after the loop.
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                }
                m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                // Bit 0 of the global flag byte is set by state 1 below once its counter passes 1.
                // If it is clear, this path returns without writing a state value.
                c.V0 = 2147745792u;
                c.V0 = m.ReadU8(c.V0 - 16865u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.A2 = 497u;
                    goto L1;
                }
                // 4708 is the index-1 entry of the 12-byte table at 4696 that state 1 uses (4696 +
                // 12·1 = 4708). This pass therefore writes the block that state 1's second
                // reacting pass leaves, through the pointer at 12420 rather than 12504.
                c.A2 = 497u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4708u;
                c.S1 = 0u;
                while (true) {
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    m.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                }
                m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                c.V0 = 1u;
                // Field 60 becomes 1 and the state becomes 2, so the next call goes to L0 and
                // never runs state 1.
                m.WriteU16(c.S2 + 60u, (ushort)c.V0);
                c.V0 = 2u;
                m.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L1;   
            }
            // State 1. When byte 72 is zero, nothing is drawn or spawned and only the counter
            // check further down runs.
            c.V0 = m.ReadU8(c.S2 + 72u);
            if (c.V0 == 0u) {
                c.A2 = 497u;
            } else {
                c.A2 = 497u;
                // The table entry is picked by the signed counter at 132 times 12: (v << 1) + v
                // gives 3v, and << 2 gives 12v. For counter 1, A1 = base + 4696 + 12.
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
                c.S1 = 0u;
                c.V1 = ((uint)c.V0 << 1);
                c.V1 = c.V1 + c.V0;
                c.V1 = ((uint)c.V1 << 2);
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4696u;
                c.A1 = c.V1 + c.V0;
                while (true) {
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    m.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                }
                m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                c.V0 = 2147745792u;
                // Calls the routine whose address is held in the global word at 2147745792 -
                // 14372, with A0 = 1604. Dispatcher.Call is used because the target is a runtime
                // value.
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 1604u;
                c.RA = 2149295756u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The range S3 to S3 + 6016 is passed in A0/A1 to the call at 2149340372. Its V0
                // is used as a new entity's address, and zero means none was made.
                c.S3 = 2148007936u;
                c.S3 = c.S3 - 10152u;
                c.A0 = c.S3;
                c.A1 = c.S3 + 6016u;
                c.RA = 2149295776u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S1 = 0u;
                } else {
                    c.S1 = 0u;
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149295804u;
                    // The child made with kind 2 gets fields 48 and 36 set. Its halfword at +2 is
                    // shifted by 16·counter (counter 1 gives +16), and its halfword at +6 is
                    // raised by 16.
                    SoTN_no3.CreateEntityFromEntity_no3(c, m);
                    c.V0 = 19u;
                    m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = 169u;
                    m.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V1 = (uint)(short)m.ReadU16(c.S2 + 132u);
                    c.V0 = m.ReadU16(c.S0 + 2u);
                    c.A0 = m.ReadU16(c.S0 + 6u);
                    c.V1 = ((uint)c.V1 << 4);
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 + 16u;
                    m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    m.WriteU16(c.S0 + 6u, (ushort)c.A0);
                }
                // S3 becomes a cursor into a byte table at 4932 + 3·counter, one byte per child.
                // S4 keeps the range base because S3 is reused as the cursor.
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
                c.S4 = c.S3;
                c.V1 = ((uint)c.V0 << 1);
                c.V1 = c.V1 + c.V0;
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4932u;
                c.S3 = c.V1 + c.V0;
                c.A0 = c.S4;
                // Three attempts, kind 39. S1 counts attempts whether or not an entity was made,
                // but S3 advances only after a successful one, so after a failed allocation the
                // next child takes the byte the failed one would have used.
                while (true) {
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149295892u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 39u;
                    } else {
                        c.A0 = 39u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149295916u;
                        SoTN_no3.CreateEntityFromEntity_no3(c, m);
                        c.V0 = m.ReadU8(c.S3);
                        c.S3 = c.S3 + 1u;
                        m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        c.RA = 2149295932u;
                        SoTN_no3.Random_no3(c, m);
                        // Word +8 = 4294934528 - (Random << 8), which as a signed value is -32768
                        // - 256·Random. For example, Random 3 gives -33536. Word +12 is set to
                        // -(Random << 8).
                        c.V0 = ((uint)c.V0 << 8);
                        c.V1 = 4294934528u;
                        c.V1 = c.V1 - c.V0;
                        m.WriteU32(c.S0 + 8u, c.V1);
                        c.RA = 2149295952u;
                        SoTN_no3.Random_no3(c, m);
                        c.V0 = 0u - c.V0;
                        c.V1 = m.ReadU16(c.S0 + 6u);
                        c.V0 = ((uint)c.V0 << 8);
                        m.WriteU32(c.S0 + 12u, c.V0);
                        // Halfword +6 becomes its value - 16 + 16·S1, so children 0, 1 and 2 sit
                        // at -16, 0 and +16 from where CreateEntityFromEntity put them.
                        c.V0 = ((uint)c.S1 << 4);
                        c.V1 = c.V1 - 16u;
                        c.V1 = c.V1 + c.V0;
                        m.WriteU16(c.S0 + 6u, (ushort)c.V1);
                    }
                    c.S1 = c.S1 + 1u;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S4;
                }
                c.A0 = c.S4;
                // The counter is incremented after the block for its old value was written, so the
                // first reacting pass draws entry 0 and the second draws entry 1.
                c.V0 = m.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V0);
            }
            // Compared as a signed value, a counter below 2 ends the call. The first reacting pass
            // moves it 0→1 and returns; the second moves it 1→2 and continues.
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
            c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0u) {
                goto L1;
            }
            // Last spawn, kind 10, allocated from a second range, 2148007936 - 22184 up to that
            // address + 6016.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149296052u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372u);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 10u;
            } else {
                c.A0 = 10u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149296076u;
                SoTN_no3.CreateEntityFromEntity_no3(c, m);
                // Field 48 is read from the fixed address 2149296076, the same value just placed
                // in RA.
                c.V0 = (0u | m.ReadU16(2149296076u));
                m.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Sets the bit 0 that state 0 checks, sets field 60 to 1 and adds 1 to the state, so
            // state 1 moves to 2.
            c.V1 = 2147745792u;
            c.V1 = c.V1 - 16865u;
            c.V0 = m.ReadU8(c.V1);
            c.V0 = c.V0 | 1u;
            m.WriteU8(c.V1, (byte)c.V0);
            c.V0 = m.ReadU16(c.S2 + 44u);
            c.V1 = 1u;
            m.WriteU16(c.S2 + 60u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L1;     
            // State 2. Only when byte 72 is nonzero and bit value 4 of the global word at
            // 2147942400 + 12076 is set is bit value 4 ORed into the flag byte. The entity record
            // is not written.
            L0: ;
            c.V0 = m.ReadU8(c.S2 + 72u);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = m.ReadU32(c.V0 + 12076u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V1 = 2147745792u;
                    c.V1 = c.V1 - 16865u;
                    c.V0 = m.ReadU8(c.V1);
                    c.V0 = c.V0 | 4u;
                    m.WriteU8(c.V1, (byte)c.V0);
                }
            }
            // Shared exit: reloads RA and S0–S4 from the frame and releases its 40 bytes.
            L1: ;
            c.RA = m.ReadU32(c.SP + 36u);
            c.S4 = m.ReadU32(c.SP + 32u);
            c.S3 = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Same states and control flow as EntityMermanRockLeftSide_no3, with _np3 callees and its
        /// own table offsets: 2668 for setup, 4420 and 4396 for the fixed blocks, 4384 for the
        /// indexed table and 4620 for the child bytes. Allocation calls AllocEntity_np3 directly.
        /// The values used where the other method calls Random_no3 come from Dispatcher.Call to
        /// 2149290172.
        /// </summary>
        public static void EntityMermanRockLeftSide_np3(CpuContext c, IMemory m) {
            c.SP = c.SP - 40u;
            m.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 36u, c.RA);
            m.WriteU32(c.SP + 32u, c.S4);
            m.WriteU32(c.SP + 28u, c.S3);
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 16u, c.S0);
            c.V1 = m.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L1;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2668u;
                c.S1 = 0u;
                c.RA = 2149273036u;
                SoTN_np3.InitializeEntity_np3(c, m);
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4420u;
                c.A2 = 497u;
                c.V0 = 2u;
                m.WriteU16(c.S2 + 60u, (ushort)c.V0);
                c.V0 = 16u;
                m.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 24u;
                m.WriteU8(c.S2 + 71u, (byte)c.V0);
                // Same three-row copy as the other method: six halfwords from A1..A1+10 go to rows
                // at halfword offsets 497, 545 and 593 through the pointer at 12504.
                while (true) {
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12504u);
                    c.V1 = m.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    m.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12504u);
                    c.V1 = m.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                }
                m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU8(c.V0 - 16865u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.A2 = 497u;
                    goto L1;
                }
                // 4396 = 4384 + 12·1 is the index-1 entry of the table used by this method's state
                // 1, matching the block the second reacting pass leaves.
                c.A2 = 497u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 4396u;
                c.S1 = 0u;
                while (true) {
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    m.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                }
                m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                c.V0 = 1u;
                m.WriteU16(c.S2 + 60u, (ushort)c.V0);
                c.V0 = 2u;
                m.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L1;   
            }
            c.V0 = m.ReadU8(c.S2 + 72u);
            if (c.V0 == 0u) {
                c.A2 = 497u;
            } else {
                c.A2 = 497u;
                // Entry offset is 12·counter into the table at 4384; for example, counter 0 reads
                // 4384 and counter 1 reads 4396.
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
                c.S1 = 0u;
                c.V1 = ((uint)c.V0 << 1);
                c.V1 = c.V1 + c.V0;
                c.V1 = ((uint)c.V1 << 2);
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4384u;
                c.A1 = c.V1 + c.V0;
                while (true) {
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 + 48u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1);
                    c.V0 = c.A0 + c.V0;
                    m.WriteU16(c.V0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12420u);
                    c.V1 = m.ReadU16(c.A1 + 6u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                }
                m.WriteU16(c.A0 + 2u, (ushort)c.V1);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 1604u;
                c.RA = 2149273388u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.S3 = 2148007936u;
                c.S3 = c.S3 - 10152u;
                c.A0 = c.S3;
                c.A1 = c.S3 + 6016u;
                c.RA = 2149273408u;
                // AllocEntity_np3 takes the range start and end in A0/A1 and returns zero when no
                // entity is made, so each use below is guarded by a test of S0.
                SoTN_np3.AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S1 = 0u;
                } else {
                    c.S1 = 0u;
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149273436u;
                    SoTN_np3.CreateEntityFromEntity_np3(c, m);
                    c.V0 = 19u;
                    m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = 169u;
                    m.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V1 = (uint)(short)m.ReadU16(c.S2 + 132u);
                    c.V0 = m.ReadU16(c.S0 + 2u);
                    c.A0 = m.ReadU16(c.S0 + 6u);
                    c.V1 = ((uint)c.V1 << 4);
                    c.V0 = c.V0 + c.V1;
                    c.A0 = c.A0 + 16u;
                    m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    m.WriteU16(c.S0 + 6u, (ushort)c.A0);
                }
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
                c.S4 = c.S3;
                c.V1 = ((uint)c.V0 << 1);
                c.V1 = c.V1 + c.V0;
                c.V0 = 2149056512u;
                c.V0 = c.V0 + 4620u;
                // Byte cursor at 4620 + 3·counter. As in the other method, it advances only after
                // a successful allocation.
                c.S3 = c.V1 + c.V0;
                c.A0 = c.S4;
                while (true) {
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149273524u;
                    SoTN_np3.AllocEntity_np3(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 39u;
                    } else {
                        c.A0 = 39u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149273548u;
                        SoTN_np3.CreateEntityFromEntity_np3(c, m);
                        c.V0 = m.ReadU8(c.S3);
                        c.S3 = c.S3 + 1u;
                        m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        c.RA = 2149273564u;
                        // Each returned V0 is shifted left by 8, as in the other method: word +8 =
                        // -32768 - 256·value as a signed number, and word +12 = -(value << 8).
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
                        c.V0 = ((uint)c.V0 << 8);
                        c.V1 = 4294934528u;
                        c.V1 = c.V1 - c.V0;
                        m.WriteU32(c.S0 + 8u, c.V1);
                        c.RA = 2149273584u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
                        c.V0 = 0u - c.V0;
                        c.V1 = m.ReadU16(c.S0 + 6u);
                        c.V0 = ((uint)c.V0 << 8);
                        m.WriteU32(c.S0 + 12u, c.V0);
                        c.V0 = ((uint)c.S1 << 4);
                        c.V1 = c.V1 - 16u;
                        c.V1 = c.V1 + c.V0;
                        m.WriteU16(c.S0 + 6u, (ushort)c.V1);
                    }
                    c.S1 = c.S1 + 1u;
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S4;
                }
                c.A0 = c.S4;
                c.V0 = m.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + 1u;
                m.WriteU16(c.S2 + 132u, (ushort)c.V0);
            }
            // Signed counter below 2 ends the call, so the kind-10 spawn and the flag update run
            // only on the pass that brings the counter to 2.
            c.V0 = (uint)(short)m.ReadU16(c.S2 + 132u);
            c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0u) {
                goto L1;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149273684u;
            SoTN_np3.AllocEntity_np3(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 10u;
            } else {
                c.A0 = 10u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149273708u;
                SoTN_np3.CreateEntityFromEntity_np3(c, m);
                // Field 48 is read from the fixed address 2149273708, the value just placed in RA.
                c.V0 = (0u | m.ReadU16(2149273708u));
                m.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.V1 = 2147745792u;
            c.V1 = c.V1 - 16865u;
            c.V0 = m.ReadU8(c.V1);
            c.V0 = c.V0 | 1u;
            m.WriteU8(c.V1, (byte)c.V0);
            c.V0 = m.ReadU16(c.S2 + 44u);
            c.V1 = 1u;
            m.WriteU16(c.S2 + 60u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L1;     
            // State 2 of this method: bit value 4 is ORed into the flag byte only when byte 72 is
            // nonzero and the global word at 2147942400 + 12076 has bit value 4 set.
            L0: ;
            c.V0 = m.ReadU8(c.S2 + 72u);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = m.ReadU32(c.V0 + 12076u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V1 = 2147745792u;
                    c.V1 = c.V1 - 16865u;
                    c.V0 = m.ReadU8(c.V1);
                    c.V0 = c.V0 | 4u;
                    m.WriteU8(c.V1, (byte)c.V0);
                }
            }
            L1: ;
            c.RA = m.ReadU32(c.SP + 36u);
            c.S4 = m.ReadU32(c.SP + 32u);
            c.S3 = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
