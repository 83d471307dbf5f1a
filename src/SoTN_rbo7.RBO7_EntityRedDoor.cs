/*
 * Runs one update of a stepped entity whose record arrives in A0 and stays in S1: the u16 step at
 * +44 selects a branch through a table of code addresses. Each branch moves the angle at +132,
 * sets or clears the value-8 bit in +50 of a chain of linked nodes, writes shared words at +12020
 * and +12028 of a fixed block, and may change the step. After most branches a common tail rebuilds
 * positions and byte values for each unmarked node from that angle with rcos and rsin, then writes
 * four u16 cells into a grid around the entity. Only the init branch writes the chain index at
 * +100, which every other branch and the tail read. Bit 256 of the u16 at +48 mirrors most results
 * to the other direction.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;
using static Recompiled.SoTN_rbo7;

#pragma warning disable CS0164
#pragma warning disable CS0162
namespace Recompiled;

public static partial class SoTN_rbo7
{
    /// <summary>
    /// Besides the restore block at the end, the only other exit is the dispatcher path for an
    /// unlisted table address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityRedDoor(CpuContext c, IMemory m) {
        PSMemory _mem = (PSMemory)m;
        uint jumpTarget;
        // Reserves a 64-byte frame: offsets 24 to 60 hold S0 to S7, FP and RA, and offset 16 is a
        // spill slot used later in the node walk; the restore block reads all ten registers back
        // before releasing it.
        c.SP = (uint)(c.SP - 64u);
        _mem.WriteU32((uint)(c.SP + 28u), (uint)c.S1);
        // S1 keeps the entity pointer for the whole method, and every field offset used below,
        // such as +44, +48, +100 and +132, is relative to it.
        c.S1 = c.A0;
        _mem.WriteU32((uint)(c.SP + 60u), (uint)c.RA);
        _mem.WriteU32((uint)(c.SP + 56u), (uint)c.FP);
        _mem.WriteU32((uint)(c.SP + 52u), (uint)c.S7);
        _mem.WriteU32((uint)(c.SP + 48u), (uint)c.S6);
        _mem.WriteU32((uint)(c.SP + 44u), (uint)c.S5);
        _mem.WriteU32((uint)(c.SP + 40u), (uint)c.S4);
        _mem.WriteU32((uint)(c.SP + 36u), (uint)c.S3);
        _mem.WriteU32((uint)(c.SP + 32u), (uint)c.S2);
        _mem.WriteU32((uint)(c.SP + 24u), (uint)c.S0);
        // Steps 6 and above skip every branch and fall straight into the shared tail with the step
        // still in V1, where the step-equals-1 test reads it.
        c.V1 = _mem.ReadU16((uint)(c.S1 + 44u));
        c.V0 = (c.V1 < 6u ? 1u : 0u);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Steps 0 to 5 index a table of 32-bit code addresses, 4 bytes per step; step 3, for
            // example, reads the word 12 bytes past the table start.
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = _mem.ReadU32((uint)(c.At + 13528u));
            jumpTarget = c.V0;
            // The fetched address is matched against the six entry points handled in this method;
            // splitting on the middle value only halves the number of comparisons.
            if (jumpTarget <= 2149157864u) {
                if (jumpTarget == 2149156624u) {
                    goto L0;
                }
                if (jumpTarget == 2149157468u) {
                    goto L4;
                }
                if (jumpTarget == 2149157864u) {
                    goto L7;
                }
            } else {
                if (jumpTarget == 2149158040u) {
                    goto L8;
                }
                if (jumpTarget == 2149158116u) {
                    goto L9;
                }
                if (jumpTarget == 2149158188u) {
                    goto L10;
                }
            }
            // Any other table address is run through the dispatcher and the method returns at
            // once, without the node and grid updates of the tail.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Init branch: sets up entity fields, picks a node chain, fills its nodes from a byte
            // table, then chooses an opening angle and state.
            L0: // @L0
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1032u;
            c.RA = 2149156640u;
            // The descriptor address in A0 goes to RBO7_InitializeEntity before any field here is
            // set, so the stores that follow take precedence for the fields they write.
            RBO7_InitializeEntity(c, m);
            c.V0 = 7u;
            _mem.WriteU16((uint)(c.S1 + 84u), (ushort)c.V0);
            c.V0 = 1u;
            _mem.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
            c.V0 = 2147942400u;
            // +36 gets the u16 at +13308 of the shared block minus 32; the node loop later stores
            // the same value in each node's +38.
            c.V0 = _mem.ReadU16((uint)(c.V0 + 13308u));
            c.V1 = _mem.ReadU16((uint)(c.S1 + 48u));
            _mem.WriteU16((uint)(c.S1 + 20u), (ushort)0u);
            c.V0 = c.V0 - 32u;
            _mem.WriteU16((uint)(c.S1 + 36u), (ushort)c.V0);
            c.V0 = _mem.ReadU16((uint)(c.S1 + 6u));
            c.V1 = c.V1 & 256u;
            // The u16 at +6 grows by 31 here; the node loop derives its edge values by subtracting
            // and adding 31 again, so they land at the old value and the old value plus 62.
            c.V0 = c.V0 + 31u;
            if (c.V1 == 0u) {
                _mem.WriteU16((uint)(c.S1 + 6u), (ushort)c.V0);
            } else {
                _mem.WriteU16((uint)(c.S1 + 6u), (ushort)c.V0);
                // +134 becomes −4 (0xFFFC in 16 bits) when bit 256 of +48 is set and 4 otherwise,
                // and is added to +2 at once: +2 = 100 becomes 96 or 104.
                c.V0 = 4294967292u;
                goto L1;
            }
            c.V0 = 4u;
            L1: // @L1
            _mem.WriteU16((uint)(c.S1 + 134u), (ushort)c.V0);
            c.V0 = _mem.ReadU16((uint)(c.S1 + 2u));
            c.V1 = _mem.ReadU16((uint)(c.S1 + 134u));
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            _mem.WriteU16((uint)(c.S1 + 2u), (ushort)c.V0);
            // A function pointer is loaded from a fixed slot and called with A0 = 4, A1 = 3; its
            // low 16 bits, sign-extended, become the chain index stored at +100.
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32((uint)(c.V0 - 14408u));
            c.A1 = 3u;
            c.RA = 2149156756u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            // A result of −1 still gets stored at +100, but the entity is then passed to a fixed
            // routine and the method leaves through the epilogue, skipping the tail.
            if (c.V0 != c.V1) {
                _mem.WriteU32((uint)(c.S1 + 100u), c.V0);
            } else {
                _mem.WriteU32((uint)(c.S1 + 100u), c.V0);
                c.A0 = c.S1;
                c.RA = 2149156784u;
                Dispatcher.Call(c, m, 2149159660u);
                goto L23;
            }
            // T0 walks a table of 8 bytes per node; A0 = T0 + 7 points at the record's last byte
            // so both can advance by 8 each pass.
            c.T0 = 2149056512u;
            c.T0 = c.T0 + 2964u;
            c.S2 = 0u;
            c.V1 = _mem.ReadU32((uint)(c.S1 + 100u));
            c.A0 = _mem.ReadU16((uint)(c.S1 + 6u));
            // Node address is index × 52 plus a table base: (i × 2 + i) × 4 gives 12i, adding i
            // gives 13i, × 4 gives 52i; index 2 lands 104 bytes past the base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // A3 and A2 are the adjusted +6 value minus and plus 31; every node takes A3 at
            // +10/+22 and A2 at +34/+46.
            c.A3 = c.A0 - 31u;
            c.V0 = _mem.ReadU32((uint)(c.S1 + 52u));
            c.V1 = 8388608u;
            // The 0x800000 bit is set in the u32 at +52 whether or not the node address is zero.
            c.V0 = c.V0 | c.V1;
            // The fill loop runs only for a non-zero node address and ends when a node's link word
            // at offset 0 is zero, so T0 and A0 advance once per node.
            if (c.S0 == 0u) {
                _mem.WriteU32((uint)(c.S1 + 52u), c.V0);
            } else {
                _mem.WriteU32((uint)(c.S1 + 52u), c.V0);
                c.A2 = c.A0 + 31u;
                c.A1 = 127u;
                c.A0 = c.T0 + 7u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Table bytes 0 to 3 go to node bytes +12, +24, +36, +48 and bytes 4 to 7 to
                    // +13, +25, +37, +49.
                    c.V0 = _mem.ReadU8((uint)c.T0);
                    _mem.WriteU8((uint)(c.S0 + 12u), (byte)c.V0);
                    c.V0 = _mem.ReadU8((uint)(c.A0 - 6u));
                    _mem.WriteU8((uint)(c.S0 + 24u), (byte)c.V0);
                    c.V0 = _mem.ReadU8((uint)(c.A0 - 5u));
                    _mem.WriteU8((uint)(c.S0 + 36u), (byte)c.V0);
                    c.V0 = _mem.ReadU8((uint)(c.A0 - 4u));
                    _mem.WriteU8((uint)(c.S0 + 48u), (byte)c.V0);
                    c.V0 = _mem.ReadU8((uint)(c.A0 - 3u));
                    _mem.WriteU8((uint)(c.S0 + 13u), (byte)c.V0);
                    c.V0 = _mem.ReadU8((uint)(c.A0 - 2u));
                    _mem.WriteU8((uint)(c.S0 + 25u), (byte)c.V0);
                    c.V0 = _mem.ReadU8((uint)(c.A0 - 1u));
                    _mem.WriteU8((uint)(c.S0 + 37u), (byte)c.V0);
                    c.V1 = _mem.ReadU8((uint)c.A0);
                    c.V0 = 31u;
                    // Fixed node fields: +26 = 31 and +14 = 408; +38 takes the shared +13308 value
                    // minus 32, as the entity's +36 did.
                    _mem.WriteU16((uint)(c.S0 + 26u), (ushort)c.V0);
                    c.V0 = 408u;
                    _mem.WriteU16((uint)(c.S0 + 14u), (ushort)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 49u), (byte)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = _mem.ReadU16((uint)(c.V0 + 13308u));
                    _mem.WriteU16((uint)(c.S0 + 22u), (ushort)c.A3);
                    _mem.WriteU16((uint)(c.S0 + 10u), (ushort)c.A3);
                    _mem.WriteU16((uint)(c.S0 + 46u), (ushort)c.A2);
                    _mem.WriteU16((uint)(c.S0 + 34u), (ushort)c.A2);
                    c.V0 = c.V0 - 32u;
                    if (c.S2 != 0u) {
                        _mem.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                    } else {
                        _mem.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                        _mem.WriteU16((uint)(c.S0 + 22u), (ushort)c.A3);
                        _mem.WriteU16((uint)(c.S0 + 10u), (ushort)c.A3);
                        _mem.WriteU16((uint)(c.S0 + 46u), (ushort)c.A2);
                        _mem.WriteU16((uint)(c.S0 + 34u), (ushort)c.A2);
                    }
                    // +50 starts as 6 with the value-8 bit clear, and the twelve bytes +4..6,
                    // +16..18, +28..30 and +40..42 all start at 127.
                    c.V0 = 6u;
                    _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                    c.V0 = 2u;
                    _mem.WriteU8((uint)(c.S0 + 5u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 6u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 4u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 17u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 18u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 16u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 29u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 30u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 28u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 41u), (byte)c.A1);
                    _mem.WriteU8((uint)(c.S0 + 42u), (byte)c.A1);
                    // Only one of the second and third nodes (S2 = 1 or 2) gets the value-8 bit in
                    // +50: the third when bit 256 of the entity's +48 is clear, the second when it
                    // is set. The tail leaves marked nodes untouched.
                    if (c.S2 != c.V0) {
                        _mem.WriteU8((uint)(c.S0 + 40u), (byte)c.A1);
                    } else {
                        _mem.WriteU8((uint)(c.S0 + 40u), (byte)c.A1);
                        c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                            goto L2;
                        }
                        c.V0 = 1u;
                        c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                        c.V0 = c.V0 | 8u;
                        _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                    }
                    c.V0 = 1u;
                    L2: // @L2
                    if (c.S2 != c.V0) {
                        c.A0 = c.A0 + 8u;
                    } else {
                        c.A0 = c.A0 + 8u;
                        c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                            c.V0 = c.V0 | 8u;
                            _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                        }
                    }
                    // S2 counts nodes from 0, and the next node comes from the link word at offset
                    // 0 of the current one.
                    c.S2 = c.S2 + 1u;
                    c.S0 = _mem.ReadU32((uint)c.S0);
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.T0 = c.T0 + 8u;
                }
                c.T0 = c.T0 + 8u;
            }
            c.A0 = c.S1;
            c.RA = 2149157216u;
            // func_8019863C gets the entity in A0; a zero result keeps the angle at 3072 and marks
            // the first three nodes, a non-zero result calls a routine, sets the angle to 4096 or
            // 2048 and moves to step 4.
            func_8019863C(c, m);
            if (c.V0 == 0u) {
                c.V0 = 3072u;
            } else {
                c.V0 = 3072u;
                c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u) {
                    c.A0 = 1602u;
                } else {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    // With bit 256 clear, the routine from a fixed slot gets A0 = 1602, A1 = 96,
                    // A2 = −6 and the flag is read again: if still clear the angle becomes 4096,
                    // otherwise the second call with A2 = 6 runs too. With the flag set only that
                    // second call runs and the angle becomes 2048.
                    c.V0 = 2147745792u;
                    c.V0 = _mem.ReadU32((uint)(c.V0 - 14248u));
                    c.A2 = 4294967290u;
                    c.RA = 2149157268u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                    c.V1 = 4096u;
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V1);
                        goto L3;
                    }
                    _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = _mem.ReadU32((uint)(c.V0 - 14248u));
                c.A2 = 6u;
                c.RA = 2149157316u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048u;
                _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
                // Step 4 with +86 cleared; shared +13284 and +12020 are zeroed and +12028 set to
                // 24 before the tail runs.
                L3: // @L3
                c.V0 = 4u;
                _mem.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
                c.V0 = 24u;
                _mem.WriteU16((uint)(c.S1 + 86u), (ushort)0u);
                c.At = 2147942400u;
                _mem.WriteU32((uint)(c.At + 13284u), 0u);
                c.At = 2147942400u;
                _mem.WriteU32((uint)(c.At + 12020u), 0u);
                c.At = 2147942400u;
                _mem.WriteU32((uint)(c.At + 12028u), c.V0);
                goto L14;
            }
            // Zero result: +132 gets 3072 and the value-8 bit is set on at most the first three
            // nodes of the chain; the step is not written on this path.
            c.V1 = _mem.ReadU32((uint)(c.S1 + 100u));
            _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0u) {
                c.S2 = 0u;
                goto L14;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 8u;
                // S2 is incremented before the test, so the third node is still marked before the
                // walk stops; a shorter chain stops at its zero link.
                if (c.S2 == c.V1) {
                    _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                    goto L14;
                }
                _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                c.S0 = _mem.ReadU32((uint)c.S0);
            } while (c.S0 != 0u);
            goto L14;
            // Branch at L4: S0 keeps the u16 at +13292 across the RBO7_GetSideToPlayer call, and
            // if that call returns the same value nothing changes this update.
            L4: // @L4
            c.S0 = 2147942400u;
            c.S0 = _mem.ReadU16((uint)(c.S0 + 13292u));
            c.RA = 2149157484u;
            RBO7_GetSideToPlayer(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 25u;
                goto L14;
            }
            c.V0 = 25u;
            // Otherwise the u16 at +13316 decides: 1 continues at L5, 25 continues only when the
            // word in the fixed slot at −13920 is non-zero, and any other value ends the branch.
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU16((uint)(c.V1 + 13316u));
            if (c.V1 != c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = _mem.ReadU32((uint)(c.V0 - 13920u));
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L5;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0) {
                goto L14;
            }
            L5: // @L5
            c.A0 = c.S1;
            c.RA = 2149157548u;
            func_8019863C(c, m);
            if (c.V0 == 0u) {
                goto L14;
            }
            c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 1602u;
            } else {
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = _mem.ReadU32((uint)(c.V0 - 14248u));
                c.A2 = 4294967290u;
                c.RA = 2149157600u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.A0 = 1602u;
                    goto L6;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32((uint)(c.V0 - 14248u));
            c.A2 = 6u;
            c.RA = 2149157644u;
            Dispatcher.Call(c, m, c.V0);
            // Clears the value-8 bit on the first node always, on the second when bit 256 is clear
            // and on the third when it is set, undoing the init marks; later nodes keep their bit,
            // though the walk runs to the chain's end.
            L6: // @L6
            c.V0 = _mem.ReadU32((uint)(c.S1 + 100u));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.A0 = 1u;
                c.V1 = 2u;
                do {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                            c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                            // 65527 is 0xFFF7, so only the value-8 bit of +50 is cleared.
                            c.V0 = c.V0 & 65527u;
                            _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u) {
                            c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                            c.V0 = c.V0 & 65527u;
                            _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0u) {
                        c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                        c.V0 = c.V0 & 65527u;
                        _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                    }
                    c.S0 = _mem.ReadU32((uint)c.S0);
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                } while (true);
                c.S2 = c.S2 + 1u;
            }
            // Then +86 = 0, shared +12020 = 0 and +12028 = 2, and the step at +44 goes up by one
            // through the store at L13.
            c.V0 = 2u;
            _mem.WriteU16((uint)(c.S1 + 86u), (ushort)0u);
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12020u), 0u);
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12028u), c.V0);
            c.V0 = _mem.ReadU16((uint)(c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            goto L13;
            // Branch at L7: sets +12020 = 0 and +12028 = 24 on each call, then turns the angle by
            // 32 per call, up to 4096 with bit 256 clear or down to 2048 with it set, clamping at
            // the limit. The step advances only on a call that finds the angle exactly at the
            // limit, e.g. 4064 + 32 = 4096.
            L7: // @L7
            c.V0 = 24u;
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12020u), 0u);
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12028u), c.V0);
            c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = _mem.ReadU16((uint)(c.S1 + 132u));
                c.V0 = c.V0 + 32u;
                _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
                // The new angle is compared as a signed 16-bit value, the same way it is read back
                // from the u16 field below.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 4096 ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.V0 = 4096u;
                } else {
                    c.V0 = 4096u;
                    _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
                }
                c.V1 = (uint)(short)_mem.ReadU16((uint)(c.S1 + 132u));
                c.V0 = 4096u;
                if (c.V1 != c.V0) {
                    goto L14;
                }
                c.V0 = _mem.ReadU16((uint)(c.S1 + 44u));
                c.V0 = c.V0 + 1u;
                goto L13;
            }
            c.V0 = _mem.ReadU16((uint)(c.S1 + 132u));
            c.V0 = c.V0 - 32u;
            _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 2049 ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = 2048u;
            } else {
                c.V0 = 2048u;
                _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
            }
            c.V1 = (uint)(short)_mem.ReadU16((uint)(c.S1 + 132u));
            c.V0 = 2048u;
            if (c.V1 != c.V0) {
                goto L14;
            }
            c.V0 = _mem.ReadU16((uint)(c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            goto L13;
            // Branch at L8: if shared +12028 (signed) is 4 or more the method returns with no tail
            // at all; otherwise +12020 gets 8192 with bit 256 set or 32768 with it clear, +12028
            // becomes 3, and the step is unchanged.
            L8: // @L8
            c.V0 = 2147942400u;
            c.V0 = _mem.ReadU32((uint)(c.V0 + 12028u));
            c.V0 = ((int)c.V0 < 4 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L23;
            }
            c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = 8192u;
            } else {
                c.V0 = 8192u;
                c.V0 = 32768u;
            }
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12020u), c.V0);
            c.V0 = 3u;
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12028u), c.V0);
            goto L14;
            // Branch at L9 stores the opposite pair (32768 with bit 256 set, 8192 with it clear)
            // and +12028 = 4, and advances the step only when func_8019863C returns zero for the
            // entity.
            L9: // @L9
            c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 8192u;
            }
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12020u), c.V0);
            c.V0 = 4u;
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12028u), c.V0);
            c.A0 = c.S1;
            c.RA = 2149158168u;
            func_8019863C(c, m);
            if (c.V0 != 0u) {
                goto L14;
            }
            c.V0 = _mem.ReadU16((uint)(c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            goto L13;
            // Branch at L10: +12020 = 0 and +12028 = 4, and the angle moves 32 per call toward
            // 3072, downward when bit 256 is clear and upward when it is set.
            L10: // @L10
            c.V0 = 4u;
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12020u), 0u);
            c.At = 2147942400u;
            _mem.WriteU32((uint)(c.At + 12028u), c.V0);
            c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = _mem.ReadU16((uint)(c.S1 + 132u));
                c.V0 = c.V0 - 32u;
                _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Flag clear: values of 3073 and above are kept, anything lower is snapped to
                // 3072; 3090 − 32 = 3058, for example, becomes 3072.
                c.V0 = ((int)c.V0 < 3073 ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V0 = 3072u;
                    goto L11;
                }
                c.V0 = 3072u;
            } else {
                c.V0 = _mem.ReadU16((uint)(c.S1 + 132u));
                c.V0 = c.V0 + 32u;
                _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Flag set mirrors this: values below 3072 are kept, 3072 or more is snapped to
                // 3072.
                c.V0 = ((int)c.V0 < 3072 ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.V0 = 3072u;
                    goto L11;
                }
                c.V0 = 3072u;
            }
            _mem.WriteU16((uint)(c.S1 + 132u), (ushort)c.V0);
            L11: // @L11
            c.V1 = (uint)(short)_mem.ReadU16((uint)(c.S1 + 132u));
            c.V0 = 3072u;
            if (c.V1 != c.V0) {
                goto L14;
            }
            c.V0 = _mem.ReadU32((uint)(c.S1 + 100u));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0u) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                    c.V0 = c.V0 | 8u;
                    _mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                    c.S0 = _mem.ReadU32((uint)c.S0);
                } while (c.S0 != 0u);
            }
            c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 1615u;
            } else {
                c.A0 = 1615u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = _mem.ReadU32((uint)(c.V0 - 14248u));
                c.A2 = 4294967290u;
                c.RA = 2149158452u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.A0 = 1615u;
                    goto L12;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32((uint)(c.V0 - 14248u));
            c.A2 = 6u;
            c.RA = 2149158496u;
            Dispatcher.Call(c, m, c.V0);
            L12: // @L12
            c.V0 = 1u;
            _mem.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
            L13: // @L13
            _mem.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
            L14: // @L14
            c.V1 = _mem.ReadU16((uint)(c.S1 + 44u));
        }
        // The two fixed-slot routines, called with (1, 32) and (1, 1), run on every tail pass
        // except when the step is 1.
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.A0 = 1u;
        } else {
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32((uint)(c.V0 - 14304u));
            c.A1 = 32u;
            c.RA = 2149158544u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32((uint)(c.V0 - 14300u));
            c.A1 = 1u;
            c.RA = 2149158568u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is the base value for node positions: +2 minus +134, then plus 1 with bit 256 clear
        // or minus 1 with it set; +2 = 104 and +134 = 4 give 101 in the clear case.
        c.A0 = _mem.ReadU16((uint)(c.S1 + 2u));
        c.V1 = _mem.ReadU16((uint)(c.S1 + 134u));
        c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto L15;
        }
        c.S4 = c.A0 + 1u;
        L15: // @L15
        c.V0 = _mem.ReadU32((uint)(c.S1 + 100u));
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        // The tail walks the chain from the +100 slot again; S2 counts each node, marked or not,
        // so the first-node arm runs only when the chain's first node is unmarked.
        c.S0 = c.V1 + c.V0;
        c.V1 = _mem.ReadU16((uint)(c.S1 + 132u));
        if (c.S0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.V0 = c.V1 << 16;
            // S3 is the angle from +132 read as a signed 16-bit value.
            c.S3 = (uint)((int)c.V0 >> 16);
            // T1 goes to the frame slot at +16 and is reloaded after the rcos and rsin calls,
            // which may change T1 while S registers survive.
            c.T1 = ((int)c.S3 < 3585 ? 1u : 0u);
            _mem.WriteU32((uint)(c.SP + 16u), (uint)c.T1);
            // FP = (angle & 1023) >> 4, from 0 to 63: angle 2560 gives 512 >> 4 = 32, and any
            // multiple of 1024 gives 0. S6 = FP and S5 = FP + 63 are byte values used below.
            c.V0 = c.V1 & 1023u;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = _mem.ReadU16((uint)(c.S0 + 50u));
                c.V0 = c.V0 & 8u;
                // Nodes with the value-8 bit in +50 keep all their fields this pass.
                if (c.V0 == 0u) {
                    c.V0 = _mem.ReadU16((uint)(c.S1 + 48u));
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        if (c.S2 != 0u) {
                            c.V0 = 4096u;
                        } else {
                            c.V0 = 4096u;
                            // First node, flag clear: S7 = S4 + 2 × (rcos(angle) >> 8), so a
                            // cosine result of 4096 adds 32; it goes to +8/+32 and stays in S7 for
                            // the later nodes.
                            c.A0 = c.S3;
                            c.RA = 2149158748u;
                            rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            _mem.WriteU16((uint)(c.S0 + 32u), (ushort)c.S7);
                            _mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.S7);
                            c.RA = 2149158780u;
                            rsin(c, m);
                            // The sine term is ((rsin >> 4) × 3) >> 7: a result of 4096 gives 256,
                            // then 768, then 6, which is subtracted from +8 to give +20/+44.
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = _mem.ReadU16((uint)(c.S0 + 8u));
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            _mem.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                            _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                            // At an angle of 3969 or more, +20/+44 is forced to +8 plus 1 instead.
                            c.V0 = ((int)c.S3 < 3969 ? 1u : 0u);
                            if (c.V0 == 0u) {
                                c.V0 = _mem.ReadU16((uint)(c.S0 + 8u));
                                c.V0 = c.V0 + 1u;
                                _mem.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                                _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                            }
                            // Bytes +12/+36 and +24/+48 take 177 and 183 while the angle is below
                            // 3585, and 178 and 182 from 3585 up.
                            c.T1 = _mem.ReadU32((uint)(c.SP + 16u));
                            if (c.T1 != 0u) {
                                c.V0 = 178u;
                            } else {
                                c.V0 = 178u;
                                _mem.WriteU8((uint)(c.S0 + 36u), (byte)c.V0);
                                _mem.WriteU8((uint)(c.S0 + 12u), (byte)c.V0);
                                c.V0 = 182u;
                                goto L16;
                            }
                            c.V0 = 177u;
                            _mem.WriteU8((uint)(c.S0 + 36u), (byte)c.V0);
                            _mem.WriteU8((uint)(c.S0 + 12u), (byte)c.V0);
                            c.V0 = 183u;
                            L16: // @L16
                            _mem.WriteU8((uint)(c.S0 + 48u), (byte)c.V0);
                            _mem.WriteU8((uint)(c.S0 + 24u), (byte)c.V0);
                            // At an angle of exactly 4096, bytes +16..18 and +40..42 are 63;
                            // otherwise they are 127 − FP, e.g. 95 when FP is 32.
                            c.V0 = 4096u;
                            if (c.S3 != c.V0) {
                                c.V0 = 127u;
                                goto L20;
                            }
                            c.V0 = 127u;
                            c.V0 = 63u;
                            goto L21;
                        }
                        // Later nodes, flag clear: +8/+32 get S4 and +20/+44 get S7, which only
                        // the first-node arm of a pass sets; bytes +4..6 and +28..30 are 63 at
                        // angle 4096 and FP otherwise.
                        _mem.WriteU16((uint)(c.S0 + 32u), (ushort)c.S4);
                        _mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.S4);
                        _mem.WriteU16((uint)(c.S0 + 44u), (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.S7);
                        } else {
                            _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.S7);
                            c.V0 = 63u;
                            goto L17;
                        }
                        _mem.WriteU8((uint)(c.S0 + 5u), (byte)c.S6);
                        _mem.WriteU8((uint)(c.S0 + 6u), (byte)c.S6);
                        _mem.WriteU8((uint)(c.S0 + 4u), (byte)c.S6);
                        _mem.WriteU8((uint)(c.S0 + 29u), (byte)c.S6);
                        _mem.WriteU8((uint)(c.S0 + 30u), (byte)c.S6);
                        _mem.WriteU8((uint)(c.S0 + 28u), (byte)c.S6);
                        goto L22;
                    }
                    // Later nodes, flag set: +8/+32 get S7 − 1 and +20/+44 get S4, mirroring the
                    // clear case; bytes +16..18 and +40..42 are 63 at angle 2048 and 63 − FP
                    // otherwise.
                    if (c.S2 != 0u) {
                        c.V0 = c.S7 - 1u;
                        goto L19;
                    }
                    c.V0 = c.S7 - 1u;
                    // First node, flag set: the cosine term gives S7 at +20/+44 and the sine term
                    // is added to it for +8/+32; below an angle of 2176 that value is replaced by
                    // +20 minus 1.
                    c.A0 = c.S3;
                    c.RA = 2149158992u;
                    rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    _mem.WriteU16((uint)(c.S0 + 44u), (ushort)c.S7);
                    _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.S7);
                    c.RA = 2149159024u;
                    rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = _mem.ReadU16((uint)(c.S0 + 20u));
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    _mem.WriteU16((uint)(c.S0 + 32u), (ushort)c.V0);
                    _mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0);
                    c.V0 = ((int)c.S3 < 2176 ? 1u : 0u);
                    if (c.V0 == 0u) {
                        c.V0 = ((int)c.S3 < 2560 ? 1u : 0u);
                    } else {
                        c.V0 = ((int)c.S3 < 2560 ? 1u : 0u);
                        c.V0 = _mem.ReadU16((uint)(c.S0 + 20u));
                        c.V0 = c.V0 - 1u;
                        _mem.WriteU16((uint)(c.S0 + 32u), (ushort)c.V0);
                        _mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0);
                        c.V0 = ((int)c.S3 < 2560 ? 1u : 0u);
                    }
                    // Bytes +12/+36 and +24/+48 become 178/182 below 2560 and 177/183 above 2560;
                    // at exactly 2560 neither pair is rewritten.
                    if (c.V0 == 0u) {
                        c.V0 = 178u;
                    } else {
                        c.V0 = 178u;
                        _mem.WriteU8((uint)(c.S0 + 36u), (byte)c.V0);
                        _mem.WriteU8((uint)(c.S0 + 12u), (byte)c.V0);
                        c.V0 = 182u;
                        _mem.WriteU8((uint)(c.S0 + 48u), (byte)c.V0);
                        _mem.WriteU8((uint)(c.S0 + 24u), (byte)c.V0);
                    }
                    c.V0 = ((int)c.S3 < 2561 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.V0 = 2048u;
                    } else {
                        c.V0 = 2048u;
                        c.V0 = 177u;
                        _mem.WriteU8((uint)(c.S0 + 36u), (byte)c.V0);
                        _mem.WriteU8((uint)(c.S0 + 12u), (byte)c.V0);
                        c.V0 = 183u;
                        _mem.WriteU8((uint)(c.S0 + 48u), (byte)c.V0);
                        _mem.WriteU8((uint)(c.S0 + 24u), (byte)c.V0);
                        c.V0 = 2048u;
                    }
                    // Bytes +4..6 and +28..30 become 127 at exactly 2048 and S5 (FP + 63)
                    // otherwise, e.g. 95 at 2560.
                    if (c.S3 != c.V0) {
                        c.V0 = 127u;
                        goto L18;
                    }
                    c.V0 = 127u;
                    L17: // @L17
                    _mem.WriteU8((uint)(c.S0 + 5u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 6u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 4u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 29u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 30u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 28u), (byte)c.V0);
                    goto L22;
                    L18: // @L18
                    _mem.WriteU8((uint)(c.S0 + 5u), (byte)c.S5);
                    _mem.WriteU8((uint)(c.S0 + 6u), (byte)c.S5);
                    _mem.WriteU8((uint)(c.S0 + 4u), (byte)c.S5);
                    _mem.WriteU8((uint)(c.S0 + 29u), (byte)c.S5);
                    _mem.WriteU8((uint)(c.S0 + 30u), (byte)c.S5);
                    _mem.WriteU8((uint)(c.S0 + 28u), (byte)c.S5);
                    goto L22;
                    L19: // @L19
                    _mem.WriteU16((uint)(c.S0 + 32u), (ushort)c.V0);
                    _mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0);
                    c.V0 = 2048u;
                    _mem.WriteU16((uint)(c.S0 + 44u), (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.S4);
                    } else {
                        _mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.S4);
                        c.V0 = 63u;
                        goto L21;
                    }
                    c.V0 = 63u;
                    // L20 subtracts FP from 127 or 63, depending on the arm that jumped here; L21
                    // stores that result or a plain 63.
                    L20: // @L20
                    c.V0 = c.V0 - c.FP;
                    L21: // @L21
                    _mem.WriteU8((uint)(c.S0 + 17u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 18u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 16u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 41u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 42u), (byte)c.V0);
                    _mem.WriteU8((uint)(c.S0 + 40u), (byte)c.V0);
                }
                L22: // @L22
                c.S0 = _mem.ReadU32((uint)c.S0);
                if (c.S0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 1u;
            } while (true);
            c.S2 = c.S2 + 1u;
        }
        // Grid writes: the low byte of +48 selects a 16-byte record of eight u16 values in a fixed
        // table, and +86 chooses its first four values when non-zero and its last four when zero.
        c.V0 = (uint)(short)_mem.ReadU16((uint)(c.S1 + 86u));
        c.A0 = _mem.ReadU8((uint)(c.S1 + 48u));
        if (c.V0 == 0u) {
            c.S2 = 0u;
        } else {
            c.S2 = 0u;
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12430u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1140u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at −24 and grows by 16, giving four rows at +6 offsets of −24, −8, 8 and
            // 24.
            c.A1 = 4294967272u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = _mem.ReadU16((uint)(c.S1 + 6u));
                c.V1 = _mem.ReadU16((uint)(c.A3 + 4u));
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = _mem.ReadU32((uint)(c.A3 + 22u));
                // Shifting left 16 and then arithmetic right 20 reads the low 16 bits as signed
                // and divides by 16 rounding down: 176 gives 11, −8 gives −1.
                c.V0 = (uint)((int)c.V0 >> 20);
                // Row times the u32 stride at +22 of the block at +12430; only LO is used
                // afterward.
                unchecked { long hi_lo = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)hi_lo; c.HI = (uint)(hi_lo >> 32); };
                c.A0 = _mem.ReadU16((uint)c.A2);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = _mem.ReadU16((uint)(c.S1 + 2u));
                c.V1 = _mem.ReadU16((uint)c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                // Cell index = column + row × stride × 16, doubled for u16 cells and added to the
                // u32 base at +12420; column 6, row 11 and stride 2 give 6 + 352 = 358, or 716
                // bytes past the base.
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = _mem.ReadU32((uint)(c.V1 + 12420u));
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                _mem.WriteU16((uint)c.V0, (ushort)c.A0);
                // Exactly four cells are written, one per row; the loop exits once S2 reaches 4.
                c.V0 = ((int)c.S2 < 4 ? 1u : 0u);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 16u;
            } while (true);
            c.A1 = c.A1 + 16u;
            // After the non-zero case, the second loop is skipped.
            goto L23;
        }
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 12430u;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 1140u;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        // Same four writes as above, but each value comes from the second half of the record (A2 +
        // 8).
        do {
            Interrupts.Poll(c, m);
            c.V0 = _mem.ReadU16((uint)(c.S1 + 6u));
            c.V1 = _mem.ReadU16((uint)(c.A3 + 4u));
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = _mem.ReadU32((uint)(c.A3 + 22u));
            c.V0 = (uint)((int)c.V0 >> 20);
            unchecked { long hi_lo = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)hi_lo; c.HI = (uint)(hi_lo >> 32); };
            c.A0 = _mem.ReadU16((uint)(c.A2 + 8u));
            c.A2 = c.A2 + 2u;
            c.S2 = c.S2 + 1u;
            c.S4 = _mem.ReadU16((uint)(c.S1 + 2u));
            c.V1 = _mem.ReadU16((uint)c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU32((uint)(c.V1 + 12420u));
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            _mem.WriteU16((uint)c.V0, (ushort)c.A0);
            c.V0 = ((int)c.S2 < 4 ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.A1 + 16u;
        } while (true);
        c.A1 = c.A1 + 16u;
        // Common exit: restores S0 to S7, FP and RA from the frame and releases its 64 bytes.
        L23: // @L23
        c.RA = _mem.ReadU32((uint)(c.SP + 60u));
        c.FP = _mem.ReadU32((uint)(c.SP + 56u));
        c.S7 = _mem.ReadU32((uint)(c.SP + 52u));
        c.S6 = _mem.ReadU32((uint)(c.SP + 48u));
        c.S5 = _mem.ReadU32((uint)(c.SP + 44u));
        c.S4 = _mem.ReadU32((uint)(c.SP + 40u));
        c.S3 = _mem.ReadU32((uint)(c.SP + 36u));
        c.S2 = _mem.ReadU32((uint)(c.SP + 32u));
        c.S1 = _mem.ReadU32((uint)(c.SP + 28u));
        c.S0 = _mem.ReadU32((uint)(c.SP + 24u));
        c.SP = (uint)(c.SP + 64u);
    }
}
#pragma warning restore CS0164
#pragma warning restore CS0162
