/*
 * Runs one frame of a step-driven behaviour for the entity whose pointer arrives in A0, with the
 * step kept as a halfword at +44 and selected through a jump table of ten code addresses. Step 0
 * attaches a chain of linked records at +124, where each record's first word links to the next,
 * and sets two of them moving along an angle using rsin and rcos. Steps 1 to 7 animate, move,
 * mirror and release those records, with the counter at +136 timing the changes. Steps 8 and 9 let
 * the chain go and count down before a fixed routine receives the entity. Most paths end in a
 * shared tail that sets +18, +70 and +71 from the gap between the entity and the chain head,
 * passes the node at +164 to ent21Helper, and, once step 4 has set byte +160, spawns child
 * entities at random across the span stored in +156 and +158; S5 holds the entity and S4 walks the
 * chain throughout.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rnz0 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFireDemonFireball(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if the memory passed is some other IMemory
            // implementation.
            PSMemory psMemory = (PSMemory)m;
            // Reserves a 112-byte frame. RA and S0–S7 are saved in its top 36 bytes (SP+72 to
            // SP+104), and SP+16 onward serves as a scratch buffer for a call in step 1.
            c.SP -= 112;
            psMemory.WriteU32(c.SP + 92, c.S5);
            // S5 keeps the entity pointer for the whole call because A0 is reused as the argument
            // register for callees.
            c.S5 = c.A0;
            psMemory.WriteU32(c.SP + 104, c.RA);
            psMemory.WriteU32(c.SP + 100, c.S7);
            psMemory.WriteU32(c.SP + 96, c.S6);
            psMemory.WriteU32(c.SP + 88, c.S4);
            psMemory.WriteU32(c.SP + 84, c.S3);
            psMemory.WriteU32(c.SP + 80, c.S2);
            psMemory.WriteU32(c.SP + 76, c.S1);
            psMemory.WriteU32(c.SP + 72, c.S0);
            // Copies the current step (halfword +44) into a fixed global halfword before
            // dispatching.
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.At = 2147942400u;
            psMemory.WriteU16(c.At - 15478, (ushort)c.V0);
            c.V1 = psMemory.ReadU16(c.S5 + 44);
            // The compare is unsigned, so steps 0–9 take the jump table and any value of 10 or
            // more skips straight to the shared tail at L_802E4D14.
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Jump-table lookup: the step times 4 indexes a table of 32-bit code addresses, so
                // step 3 reads the entry at table base + 12.
                c.At = 2149253120u;
                c.At += c.V0;
                c.V0 = psMemory.ReadU32(c.At - 21156);
                // Each known table entry is mapped to its local label, so the step body runs
                // inline.
                switch (c.V0) {
                    case 2149294720u:
                        goto L_802E3550;
                    case 2149295280u:
                        goto L_802E35B0;
                    case 2149295688u:
                        goto L_802E3A58;
                    case 2149296016u:
                        goto L_802E3BBC;
                    case 2149296280u:
                        goto L_802E3D4C;
                    case 2149296408u:
                        goto L_802E3E04;
                    case 2149296612u:
                        goto L_802E40A4;
                    case 2149296728u:
                        goto L_802E46A8;
                    case 2149296952u:
                        goto L_802E4B50;
                    case 2149297020u:
                        goto L_802E4C34;
                }
                // An entry that matches no case is invoked as a code address through the
                // dispatcher, and the method returns without running the shared tail.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
            goto L_802E4D14;
            // Step 0 sets up the chain. S6 is the angle, 1536, replaced by −1536 when halfword +20
            // is nonzero; S7 is its sign-extended 16-bit copy, which is passed to rsin and rcos.
            L_802E3550:
            c.A0 = 2149056512u;
            // A0 is set to a fixed data address for InitializeEntity_rnz0. Each RA assignment
            // before a call sets the return-address register the callee sees.
            c.A0 += 2604;
            c.S6 = 1536;
            c.RA = 2149294736u;
            InitializeEntity_rnz0(c, m);
            c.V0 = psMemory.ReadU16(c.S5 + 20);
            if (c.V0 == 0) {
                psMemory.WriteU16(c.S5 + 86, (ushort)0);
            } else {
                psMemory.WriteU16(c.S5 + 86, (ushort)0);
                c.S6 = 4294965760u;
            }
            // Sign-extends S6 from 16 bits so that −1536 stays negative when passed to rsin and
            // rcos.
            c.V0 = c.S6 << 16;
            c.S7 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S7;
            c.RA = 2149294772u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // The word at +8 becomes −sin × 64 (negate, then shift left 6), and the lines below
            // make +12 −cos × 64 in the same way.
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 << 6;
            psMemory.WriteU32(c.S5 + 8, c.V0);
            c.RA = 2149294792u;
            SoTN_main.rcos(c, m);
            // A0 = 4 and A1 = 6 are the arguments for the function pointer read from a fixed
            // global slot. Its result, sign-extended from 16 bits, is used below as an index into
            // 52-byte records.
            c.A0 = 4;
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 << 6;
            psMemory.WriteU32(c.S5 + 12, c.V0);
            psMemory.WriteU16(c.S5 + 148, (ushort)c.S6);
            c.V0 = 2147745792u;
            c.V0 = psMemory.ReadU32(c.V0 - 14408);
            c.A1 = 6;
            c.RA = 2149294832u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of −1 jumps to L_802E5EBC, which hands the entity to a fixed routine and
            // leaves without the shared tail.
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto L_802E5EBC;
            }
            // Computes index × 52 as ((i × 3) << 2 + i) << 2. For i = 2 that is (6 × 4 + 2) × 4 =
            // 104, which is added to a fixed base to give the record pointer S4.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652;
            c.S4 = c.V0 + c.V1;
            c.A0 = c.S4;
            c.V0 = psMemory.ReadU32(c.S5 + 52);
            c.V1 = 8388608u;
            // The index is kept at +100 and the record pointer at +124, the chain head that later
            // steps and the shared tail read. Bit 0x800000 is set in the flag word at +52.
            psMemory.WriteU32(c.S5 + 100, c.A1);
            psMemory.WriteU32(c.S5 + 124, c.S4);
            c.V0 |= c.V1;
            psMemory.WriteU32(c.S5 + 52, c.V0);
            c.RA = 2149294912u;
            // UnkPolyFunc2_rnz0 is called on the record before any of its fields are written.
            UnkPolyFunc2_rnz0(c, m);
            c.S2 = 26;
            c.S1 = 368;
            // The record's first word is followed as a link, so fields written at V1 + n belong to
            // the node after S4. Values used by both halves of the setup are kept in S2 = 26, S1 =
            // 368, S3 = 24 and S0 = 51.
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = 0 - c.S6;
            psMemory.WriteU16(c.S4 + 26, (ushort)c.S2);
            psMemory.WriteU16(c.S4 + 14, (ushort)c.S1);
            psMemory.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V0 = psMemory.ReadU32(c.S4);
            c.S3 = 24;
            psMemory.WriteU16(c.V0 + 28, (ushort)c.S3);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = 64;
            psMemory.WriteU16(c.V1 + 30, (ushort)c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S5 + 2);
            psMemory.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.A0 = c.S7;
            psMemory.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.RA = 2149295000u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // Computes (sin − 8·sin) << 3 = −56·sin for the successor's word +12. The same pattern
            // gives −56·cos for +16, a smaller scale than the ×64 used for the entity itself.
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = c.V0 << 3;
            psMemory.WriteU32(c.V1 + 12, c.V0);
            c.RA = 2149295028u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = c.V0 << 3;
            psMemory.WriteU32(c.V1 + 16, c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 36);
            c.S0 = 51;
            psMemory.WriteU16(c.S4 + 50, (ushort)c.S0);
            psMemory.WriteU16(c.S4 + 38, (ushort)c.V0);
            // Two link hops move S4 two records down the chain. That record is set up the same
            // way, with +28 = 16 and +30 = 24, −64·sin and −64·cos at +12 and +16, and its
            // successor's +26 ending as 2048 − S6 (512 for S6 = 1536, 3584 for −1536).
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.A0 = c.S4;
            c.RA = 2149295084u;
            UnkPolyFunc2_rnz0(c, m);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU16(c.V0 + 26, (ushort)c.S6);
            c.V0 = 2048u;
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 -= c.S6;
            psMemory.WriteU16(c.S4 + 26, (ushort)c.S2);
            psMemory.WriteU16(c.S4 + 14, (ushort)c.S1);
            psMemory.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = 16;
            psMemory.WriteU16(c.V1 + 28, (ushort)c.V0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU16(c.V0 + 30, (ushort)c.S3);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S5 + 2);
            psMemory.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.A0 = c.S7;
            psMemory.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.RA = 2149295180u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            c.V0 = 0 - c.V0;
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = c.V0 << 6;
            psMemory.WriteU32(c.V1 + 12, c.V0);
            c.RA = 2149295204u;
            SoTN_main.rcos(c, m);
            c.V0 = 0 - c.V0;
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = c.V0 << 6;
            psMemory.WriteU32(c.V1 + 16, c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 36);
            psMemory.WriteU16(c.S4 + 50, (ushort)c.S0);
            psMemory.WriteU16(c.S4 + 38, (ushort)c.V0);
            // After two more hops, the remaining nodes up to the end of the chain get halfword +50
            // = 8. The walk stops at a null link, and Interrupts.Poll runs once per node.
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            if (c.S4 == 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    psMemory.WriteU16(c.S4 + 50, (ushort)c.V0);
                    c.S4 = psMemory.ReadU32(c.S4);
                } while (c.S4 != 0);
            }
            // Clears +164 so that the shared tail skips ent21Helper until step 2 stores a node
            // there. Execution then falls into the step 1 body in the same call.
            psMemory.WriteU32(c.S5 + 164, 0);
            // Step 1 moves the entity and animates the first records, with the counter at +136
            // driving periodic tweaks.
            L_802E35B0:
            c.RA = 2149295288u;
            MoveEntity_rnz0(c, m);
            c.V0 = psMemory.ReadU16(c.S5 + 136);
            c.V0 += 1;
            psMemory.WriteU16(c.S5 + 136, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 136);
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            // On even counts, bit 8 of the successor node's +30 is toggled, so it flips on
            // alternate frames.
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.V1 = psMemory.ReadU32(c.S4);
                c.V0 = psMemory.ReadU16(c.V1 + 30);
                c.V0 ^= 8;
                psMemory.WriteU16(c.V1 + 30, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 6792;
            c.A1 = c.S4;
            c.RA = 2149295364u;
            UpdateAnimation_rnz0(c, m);
            c.A0 = c.S4;
            c.RA = 2149295372u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149332672u);
            // Counter mod 3 without division: the signed counter is multiplied by 0x55555556, the
            // reciprocal constant for dividing by 3, and HI minus the sign gives the quotient.
            // With counter 7, HI = 2, so the remainder is 7 − 6 = 1 and there is no bump; at 9 the
            // remainder is 0.
            c.V1 = 1431633920u;
            c.V0 = psMemory.ReadU16(c.S5 + 136);
            c.V1 |= 21846;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            {
                long result = (long)(int)c.A0 * (long)(int)c.V1;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            // The two link hops are interleaved with the arithmetic, so the +30 bump and the
            // checks below act on records two steps down the chain.
            c.S4 = psMemory.ReadU32(c.S4);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.S4 = psMemory.ReadU32(c.S4);
            c.V1 = c.HI;
            c.V1 -= c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.A0 -= c.V0;
            c.A0 = c.A0 << 16;
            if (c.A0 == 0) {
                c.V1 = psMemory.ReadU32(c.S4);
                c.V0 = psMemory.ReadU16(c.V1 + 30);
                c.V0 += 1;
                psMemory.WriteU16(c.V1 + 30, (ushort)c.V0);
            }
            c.V0 = psMemory.ReadU16(c.S5 + 136);
            c.V0 &= 3;
            // On every fourth count, halfword +28 of the successor node is decreased by 1 while it
            // is 9 or more. A value of 12 falls to 8 over four such frames and then holds.
            if (c.V0 == 0) {
                c.A0 = psMemory.ReadU32(c.S4);
                c.V0 = (uint)(short)psMemory.ReadU16(c.A0 + 28);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = c.V1 - 1;
                } else {
                    c.V0 = c.V1 - 1;
                    psMemory.WriteU16(c.A0 + 28, (ushort)c.V0);
                }
            }
            c.A0 = 2149056512u;
            c.A0 += 6816;
            c.A1 = c.S4;
            c.RA = 2149295536u;
            UpdateAnimation_rnz0(c, m);
            c.A0 = c.S4;
            c.RA = 2149295544u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149332672u);
            // Calls the function pointer in the next global slot with the entity's signed +2 and
            // +6 in A0/A1, the buffer SP+16 in A2 and zero in A3. Bit 0 of the buffer's first word
            // decides whether the code below runs.
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)psMemory.ReadU16(c.S5 + 2);
            c.A1 = (uint)(short)psMemory.ReadU16(c.S5 + 6);
            c.V0 = 2147745792u;
            c.V0 = psMemory.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 2149295576u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = psMemory.ReadU32(c.SP + 16);
            c.V0 &= 1;
            if (c.V0 == 0) {
                goto L_802E4D14;
            }
            // A0 and A0 + 6016 go to a fixed routine. A nonzero result is initialised from this
            // entity by CreateEntityFromEntity_rnz0 with A0 = 2 and then given +48 = 19.
            c.A0 = 2148007936u;
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149295612u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S5;
                c.A2 = c.S0;
                c.RA = 2149295636u;
                CreateEntityFromEntity_rnz0(c, m);
                c.V0 = 19;
                psMemory.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            // Adds the halfword at SP+40 (offset 24 into the buffer filled above) to +6, advances
            // the step and plays sound 1621 through PlaySfxPositional_rnz0.
            c.A0 = 1621;
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.V1 = psMemory.ReadU16(c.S5 + 44);
            c.A1 = psMemory.ReadU16(c.SP + 40);
            c.V1 += 1;
            c.V0 += c.A1;
            psMemory.WriteU16(c.S5 + 6, (ushort)c.V0);
            psMemory.WriteU16(c.S5 + 44, (ushort)c.V1);
            c.RA = 2149295680u;
            PlaySfxPositional_rnz0(c, m);
            goto L_802E4D14;
            // Step 2 works on the head record and the record two hops on. It clears their bytes
            // +19 and +31 and resets each one's successor: +20/+10 from the entity's +2 and +6 −
            // 8, +12 = 196608 for the first and −196608 for the second, +16 and +26 zero, +28 = 32
            // and +30 = 16.
            L_802E3A58:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            c.V1 = psMemory.ReadU32(c.S4);
            psMemory.WriteU8(c.S4 + 31, (byte)0);
            psMemory.WriteU8(c.S4 + 19, (byte)0);
            c.V0 = psMemory.ReadU16(c.S5 + 2);
            psMemory.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 -= 8;
            psMemory.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = 196608u;
            psMemory.WriteU32(c.V1 + 12, c.V0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU32(c.V0 + 16, 0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU16(c.V0 + 26, (ushort)0);
            c.V0 = psMemory.ReadU32(c.S4);
            c.A2 = 32;
            psMemory.WriteU16(c.V0 + 28, (ushort)c.A2);
            c.V0 = psMemory.ReadU32(c.S4);
            c.A1 = 16;
            psMemory.WriteU16(c.V0 + 30, (ushort)c.A1);
            c.A0 = psMemory.ReadU32(c.S4);
            // Halves +30 with rounding toward zero: adding the sign bit before the arithmetic
            // shift makes −5 give −2 rather than −3. With +30 = 16, +44 becomes 8.
            c.V0 = psMemory.ReadU16(c.A0 + 30);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            psMemory.WriteU16(c.A0 + 44, (ushort)c.V1);
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.V1 = psMemory.ReadU32(c.S4);
            psMemory.WriteU8(c.S4 + 31, (byte)0);
            psMemory.WriteU8(c.S4 + 19, (byte)0);
            c.V0 = psMemory.ReadU16(c.S5 + 2);
            psMemory.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 -= 8;
            psMemory.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = 4294770688u;
            psMemory.WriteU32(c.V1 + 12, c.V0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU32(c.V0 + 16, 0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU16(c.V0 + 26, (ushort)0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU16(c.V0 + 28, (ushort)c.A2);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU16(c.V0 + 30, (ushort)c.A1);
            c.A0 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.A0 + 30);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            psMemory.WriteU16(c.A0 + 44, (ushort)c.V1);
            // After two more hops the step is advanced, and the node reached is stored at +164 for
            // ent21Helper in the shared tail. Execution continues into step 3.
            c.S4 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.S4 = psMemory.ReadU32(c.S4);
            c.V0 += 1;
            psMemory.WriteU16(c.S5 + 44, (ushort)c.V0);
            psMemory.WriteU32(c.S5 + 164, c.S4);
            // Step 3: each frame the first successor's +12 loses 12288 and the second's gains
            // 12288, so both reach zero after 196608 / 12288 = 16 frames. The check below then
            // sets step 4.
            L_802E3BBC:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            c.A0 = c.S4;
            c.RA = 2149296028u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149332672u);
            c.S0 = 2149056512u;
            c.S0 += 6844;
            c.A0 = c.S0;
            c.A1 = c.S4;
            c.RA = 2149296048u;
            UpdateAnimation_rnz0(c, m);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU32(c.V1 + 12);
            c.V0 -= 12288;
            psMemory.WriteU32(c.V1 + 12, c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.V1 + 44);
            c.V0 += 2;
            psMemory.WriteU16(c.V1 + 44, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 2);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 -= 16;
            // The head record's +8 and +32 become the entity's +2 minus 16, and +22 becomes the
            // entity's +6 minus the successor's +44, which grows by 2 per frame.
            psMemory.WriteU16(c.S4 + 32, (ushort)c.V0);
            psMemory.WriteU16(c.S4 + 8, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.V1 = psMemory.ReadU16(c.V1 + 44);
            c.V0 -= c.V1;
            psMemory.WriteU16(c.S4 + 22, (ushort)c.V0);
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.A0 = c.S4;
            c.RA = 2149296156u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149332672u);
            c.A0 = c.S0;
            c.A1 = c.S4;
            c.RA = 2149296168u;
            UpdateAnimation_rnz0(c, m);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU32(c.V1 + 12);
            c.V0 += 12288;
            psMemory.WriteU32(c.V1 + 12, c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.V1 + 44);
            c.V0 += 2;
            psMemory.WriteU16(c.V1 + 44, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 2);
            c.V1 = psMemory.ReadU32(c.S4);
            // The second record mirrors this: +20 and +44 become the entity's +2 plus 16, and +10
            // becomes the entity's +6 minus its successor's growing +44.
            c.V0 += 16;
            psMemory.WriteU16(c.S4 + 44, (ushort)c.V0);
            psMemory.WriteU16(c.S4 + 20, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S5 + 6);
            c.V1 = psMemory.ReadU16(c.V1 + 44);
            c.A0 = psMemory.ReadU32(c.S4);
            c.V0 -= c.V1;
            psMemory.WriteU16(c.S4 + 10, (ushort)c.V0);
            c.V0 = psMemory.ReadU32(c.A0 + 12);
            // The step becomes 4 only when the second successor's +12 is exactly zero; the V0 = 4
            // set in the other branch is not stored.
            if (c.V0 != 0) {
                c.V0 = 4;
                goto L_802E4D14;
            }
            c.V0 = 4;
            psMemory.WriteU16(c.S5 + 44, (ushort)c.V0);
            goto L_802E4D14;
            // Step 4 stores +158 = head +44 − entity +2 − 16 and +156 = second record +32 − entity
            // +2 + 16, then sets byte +160 so that the tail spawns across that span. It also calls
            // the third global function pointer with A0 = 1 and plays sound 1633.
            L_802E3D4C:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            c.V1 = psMemory.ReadU16(c.S5 + 2);
            c.V0 = psMemory.ReadU16(c.S4 + 44);
            c.V0 -= c.V1;
            c.V0 -= 16;
            psMemory.WriteU16(c.S5 + 158, (ushort)c.V0);
            psMemory.WriteU8(c.S4 + 19, (byte)0);
            psMemory.WriteU8(c.S4 + 31, (byte)0);
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.A0 = psMemory.ReadU16(c.S5 + 2);
            c.V0 = psMemory.ReadU16(c.S4 + 32);
            c.V1 = 1;
            psMemory.WriteU8(c.S5 + 160, (byte)c.V1);
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 + 16;
            psMemory.WriteU16(c.S5 + 156, (ushort)c.V0);
            c.V0 = 2;
            psMemory.WriteU8(c.S4 + 19, (byte)c.V0);
            psMemory.WriteU8(c.S4 + 31, (byte)0);
            c.V0 = 2147745792u;
            c.V0 = psMemory.ReadU32(c.V0 - 14400);
            c.A0 = 1;
            c.RA = 2149296388u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 1633;
            c.RA = 2149296396u;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.V0 += 1;
            goto L_802E4C4C;
            // Step 5 moves the head record: +10 drops by 12, +22 rises by 3, and +44 drops by 1
            // and is copied to +20. The record two hops on is then derived from it.
            L_802E3E04:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            c.A0 = 2149056512u;
            c.A0 += 6880;
            c.A1 = c.S4;
            c.RA = 2149296428u;
            UpdateAnimation_rnz0(c, m);
            c.S0 = c.S4;
            c.A0 = psMemory.ReadU16(c.S4 + 44);
            c.V0 = psMemory.ReadU16(c.S4 + 10);
            c.V1 = psMemory.ReadU16(c.S4 + 22);
            c.A0 -= 1;
            c.V0 -= 12;
            c.V1 += 3;
            psMemory.WriteU16(c.S4 + 10, (ushort)c.V0);
            psMemory.WriteU16(c.S4 + 22, (ushort)c.V1);
            psMemory.WriteU16(c.S4 + 44, (ushort)c.A0);
            psMemory.WriteU16(c.S4 + 20, (ushort)c.A0);
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.A0 = 2149056512u;
            c.A0 += 6896;
            c.A1 = c.S4;
            c.RA = 2149296500u;
            UpdateAnimation_rnz0(c, m);
            c.V0 = psMemory.ReadU16(c.S0 + 10);
            psMemory.WriteU16(c.S4 + 10, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 22);
            psMemory.WriteU16(c.S4 + 22, (ushort)c.V0);
            // Mirrors the halfwords +8, +20, +32 and +44 about the entity's +2. With V1 = 2 × x,
            // each copy is 2x − original, so x = 100 and an original of 84 gives 116.
            c.V1 = (uint)(short)psMemory.ReadU16(c.S5 + 2);
            c.V0 = psMemory.ReadU16(c.S0 + 8);
            c.V1 = c.V1 << 1;
            c.V0 = c.V1 - c.V0;
            psMemory.WriteU16(c.S4 + 8, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 20);
            c.V0 = c.V1 - c.V0;
            psMemory.WriteU16(c.S4 + 20, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 32);
            c.A1 = (uint)(short)psMemory.ReadU16(c.S4 + 22);
            c.V0 = c.V1 - c.V0;
            psMemory.WriteU16(c.S4 + 32, (ushort)c.V0);
            c.A0 = psMemory.ReadU16(c.S0 + 44);
            c.V0 = (uint)(short)psMemory.ReadU16(c.S4 + 34);
            c.V1 = c.V1 - c.A0;
            // Signed compare of the mirrored record's +34 with its +22. While +34 is not below +22
            // the step stays; otherwise step 6 follows. The +44 store happens on both branches.
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                psMemory.WriteU16(c.S4 + 44, (ushort)c.V1);
                goto L_802E4D14;
            }
            psMemory.WriteU16(c.S4 + 44, (ushort)c.V1);
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.V0 += 1;
            goto L_802E4C4C;
            // Step 6 copies each record's +10 into its successor, zeroes the successors' +16
            // words, and sets byte +19 to 2 on the head record and 1 on the second before
            // advancing.
            L_802E40A4:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S4 + 10);
            psMemory.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU32(c.V0 + 16, 0);
            c.V0 = 2;
            psMemory.WriteU8(c.S4 + 19, (byte)c.V0);
            psMemory.WriteU8(c.S4 + 31, (byte)0);
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.S4 + 10);
            psMemory.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = psMemory.ReadU32(c.S4);
            psMemory.WriteU32(c.V0 + 16, 0);
            c.V0 = 1;
            psMemory.WriteU8(c.S4 + 19, (byte)c.V0);
            psMemory.WriteU8(c.S4 + 31, (byte)0);
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.V0 += 1;
            goto L_802E4C4C;
            // Step 7: the head successor's +16 (zero after step 6) is added to its +8 and then
            // grows by 12288, so +8 gains 0, 12288, 24576 and so on. The head's +10 follows the
            // successor, and the second record is mirrored as in step 5.
            L_802E46A8:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            c.A0 = 2149056512u;
            c.A0 += 6896;
            c.A1 = c.S4;
            c.RA = 2149296748u;
            UpdateAnimation_rnz0(c, m);
            c.V0 = psMemory.ReadU32(c.S4);
            c.A0 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU16(c.V0 + 10);
            psMemory.WriteU16(c.S4 + 10, (ushort)c.V0);
            c.V0 = psMemory.ReadU32(c.A0 + 8);
            c.V1 = psMemory.ReadU32(c.A0 + 16);
            c.V0 += c.V1;
            psMemory.WriteU32(c.A0 + 8, c.V0);
            c.V1 = psMemory.ReadU32(c.S4);
            c.V0 = psMemory.ReadU32(c.V1 + 16);
            c.S0 = c.S4;
            c.V0 += 12288;
            psMemory.WriteU32(c.V1 + 16, c.V0);
            c.S4 = psMemory.ReadU32(c.S4);
            c.S4 = psMemory.ReadU32(c.S4);
            c.A0 = 2149056512u;
            c.A0 += 6880;
            c.A1 = c.S4;
            c.RA = 2149296840u;
            UpdateAnimation_rnz0(c, m);
            c.V0 = psMemory.ReadU16(c.S0 + 10);
            psMemory.WriteU16(c.S4 + 10, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 22);
            psMemory.WriteU16(c.S4 + 22, (ushort)c.V0);
            c.V1 = (uint)(short)psMemory.ReadU16(c.S5 + 2);
            c.V0 = psMemory.ReadU16(c.S0 + 8);
            c.V1 = c.V1 << 1;
            c.V0 = c.V1 - c.V0;
            psMemory.WriteU16(c.S4 + 8, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 20);
            c.V0 = c.V1 - c.V0;
            psMemory.WriteU16(c.S4 + 20, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 32);
            // Unlike step 5, the mirrored record's +34 is compared with its +10 here; the step
            // advances once +34 is below it.
            c.A1 = (uint)(short)psMemory.ReadU16(c.S4 + 10);
            c.V0 = c.V1 - c.V0;
            psMemory.WriteU16(c.S4 + 32, (ushort)c.V0);
            c.A0 = psMemory.ReadU16(c.S0 + 44);
            c.V0 = (uint)(short)psMemory.ReadU16(c.S4 + 34);
            c.V1 = c.V1 - c.A0;
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                psMemory.WriteU16(c.S4 + 44, (ushort)c.V1);
                goto L_802E4D14;
            }
            psMemory.WriteU16(c.S4 + 44, (ushort)c.V1);
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.V0 += 1;
            goto L_802E4C4C;
            // Step 8 writes +50 = 8 into every node from the head to the null link. It then clears
            // +124 and +164 so that the tail no longer touches the chain, loads the counter +136
            // with 16 and advances.
            L_802E4B50:
            c.S4 = psMemory.ReadU32(c.S5 + 124);
            if (c.S4 == 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    psMemory.WriteU16(c.S4 + 50, (ushort)c.V0);
                    c.S4 = psMemory.ReadU32(c.S4);
                } while (c.S4 != 0);
            }
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.V1 = 16;
            psMemory.WriteU32(c.S5 + 124, 0);
            psMemory.WriteU32(c.S5 + 164, 0);
            psMemory.WriteU16(c.S5 + 136, (ushort)c.V1);
            c.V0 += 1;
            // Steps 4–8 reach here with the incremented step in V0, which is written to +44.
            L_802E4C4C:
            psMemory.WriteU16(c.S5 + 44, (ushort)c.V0);
            goto L_802E4D14;
            // Step 9 counts +136 down by one per frame. Shifting left by 16 tests only the low
            // halfword, so starting from 16 the routine at L_802E5EBC runs on the sixteenth frame.
            L_802E4C34:
            c.V0 = psMemory.ReadU16(c.S5 + 136);
            c.V0 -= 1;
            psMemory.WriteU16(c.S5 + 136, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_802E4D14;
            }
            // Passes the entity to a fixed routine and leaves through the epilogue, skipping the
            // shared tail.
            L_802E5EBC:
            c.A0 = c.S5;
            c.RA = 2149297056u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            goto L_802E5F54;
            // Shared tail, reached by most steps and by steps 10 and above. With a chain head
            // present, +70 = 12 and +71 = (entity +6 − head +10) / 4; for example 40 − 8 = 32
            // gives 8, and +18 becomes −8. Without a head, +60 is cleared instead.
            L_802E4D14:
            c.A0 = psMemory.ReadU32(c.S5 + 124);
            if (c.A0 == 0) {
                c.V0 = 12;
            } else {
                c.V0 = 12;
                c.V1 = (uint)(short)psMemory.ReadU16(c.S5 + 6);
                psMemory.WriteU8(c.S5 + 70, (byte)c.V0);
                c.V0 = (uint)(short)psMemory.ReadU16(c.A0 + 10);
                c.V0 = c.V1 - c.V0;
                // Adding 3 before the arithmetic shift makes a negative difference round toward
                // zero, so −5 gives −1 instead of −2.
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                psMemory.WriteU8(c.S5 + 71, (byte)c.V0);
                c.V0 = psMemory.ReadU8(c.S5 + 71);
                c.V0 = 0 - c.V0;
                psMemory.WriteU16(c.S5 + 18, (ushort)c.V0);
                goto L_802E4D64;
            }
            psMemory.WriteU16(c.S5 + 60, (ushort)0);
            L_802E4D64:
            c.V0 = psMemory.ReadU16(c.S5 + 44);
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 12;
            } else {
                c.V0 = 12;
                psMemory.WriteU16(c.S5 + 18, (ushort)0);
                psMemory.WriteU8(c.S5 + 70, (byte)c.V0);
                psMemory.WriteU8(c.S5 + 71, (byte)c.V0);
            }
            // Step 2 stores a node pointer at +164, and steps 0 and 8 clear it. While it is set,
            // it is passed to ent21Helper in A0.
            c.A0 = psMemory.ReadU32(c.S5 + 164);
            if (c.A0 != 0) {
                c.RA = 2149297200u;
                ent21Helper(c, m);
            }
            // Once byte +160 is set in step 4, S1 walks from +156 up to +158 (exclusive) in steps
            // of 8, sign-extended to 16 bits on each pass. A span of −24 to 24 gives six passes,
            // and an empty span gives none.
            c.V0 = psMemory.ReadU8(c.S5 + 160);
            if (c.V0 != 0) {
                c.V0 = (uint)(short)psMemory.ReadU16(c.S5 + 156);
                c.V1 = (uint)(short)psMemory.ReadU16(c.S5 + 158);
                c.S1 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    c.S2 = 2148007936u;
                    c.S2 -= 10152;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.RA = 2149297256u;
                        Random_rnz0(c, m);
                        // A pass spawns a child only when Random_rnz0 & 3 is zero, about one pass
                        // in four; the other passes just advance S1.
                        c.V0 &= 3;
                        if (c.V0 != 0) {
                            c.V0 = c.S1 + 8;
                        } else {
                            c.V0 = c.S1 + 8;
                            c.A0 = c.S2;
                            c.A1 = c.S2 + 6016;
                            c.RA = 2149297280u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                            c.S0 = c.V0;
                            if (c.S0 == 0) {
                                c.A0 = 2;
                            } else {
                                c.A0 = 2;
                                c.A1 = c.S5;
                                c.A2 = c.S0;
                                c.RA = 2149297304u;
                                CreateEntityFromEntity_rnz0(c, m);
                                // The child is offset by S1 on +2 and gets +48 = 24320. Its +6 is
                                // increased by 6 plus 0, 2, 4 or 6 from a second random draw.
                                c.V0 = psMemory.ReadU16(c.S0 + 2);
                                c.V0 = c.S1 + c.V0;
                                psMemory.WriteU16(c.S0 + 2, (ushort)c.V0);
                                c.RA = 2149297324u;
                                Random_rnz0(c, m);
                                c.V1 = 24320u;
                                c.V0 &= 3;
                                c.A0 = psMemory.ReadU16(c.S0 + 6);
                                c.V0 = c.V0 << 1;
                                psMemory.WriteU16(c.S0 + 48, (ushort)c.V1);
                                c.A0 = c.A0 + 6;
                                c.A0 = c.A0 + c.V0;
                                psMemory.WriteU16(c.S0 + 6, (ushort)c.A0);
                            }
                            c.V0 = c.S1 + 8;
                        }
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)(short)psMemory.ReadU16(c.S5 + 158);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    } while (c.V0 != 0);
                }
            }
            // Epilogue: restores RA and S0–S7 from the frame and releases its 112 bytes, matching
            // the prologue.
            L_802E5F54:
            c.RA = psMemory.ReadU32(c.SP + 104);
            c.S7 = psMemory.ReadU32(c.SP + 100);
            c.S6 = psMemory.ReadU32(c.SP + 96);
            c.S5 = psMemory.ReadU32(c.SP + 92);
            c.S4 = psMemory.ReadU32(c.SP + 88);
            c.S3 = psMemory.ReadU32(c.SP + 84);
            c.S2 = psMemory.ReadU32(c.SP + 80);
            c.S1 = psMemory.ReadU32(c.SP + 76);
            c.S0 = psMemory.ReadU32(c.SP + 72);
            c.SP += 112;
        }
    }
}
