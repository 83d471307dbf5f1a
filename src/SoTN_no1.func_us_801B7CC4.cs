/*
 * Holds update routines for entity records, plus two debug helpers that redraw a wait screen and
 * block on the pad. Each entity record is passed by address in A0, kept in S0, and moved through
 * steps by a state halfword at offset 44. Routines that make calls save S0 and RA in a 24-byte
 * stack frame and restore them before returning. EntityMouse, EntityChair_no1 and
 * func_us_801B81E8_no1 (when it does not destroy its record) end by calling a function pointer
 * read from a fixed address with A0 and A1 zero. func_801B8188, func_801B81B8, func_801B81BC and
 * func_801B81C0 repeat that closing sequence inside a frame their caller already built.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1
{

    /// <summary>
    /// If the state halfword at offset 44 of the record in A0 is zero, calls the function pointer
    /// stored at a fixed address with A0 = 161 and raises offset 44 to 1, so a second call on the
    /// same record skips that call. In every case the record is then passed to DestroyEntity_no1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B7CC4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 24-byte frame keeps S0 at SP+16 and RA at SP+20. S0 has to survive the calls below
        // because it holds the record pointer.
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 161;
            // RA is loaded with a return address before each call, so callees that save and
            // restore RA see a consistent value.
            c.RA = 2149285112;
            Dispatcher.Call(c, m, c.V0);
            // Offset 44 is read again after the call instead of reusing the earlier zero, because
            // the callee can touch memory.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
        c.A0 = c.S0;
        c.RA = 2149285136;
        DestroyEntity_no1(c, m);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B7D24(CpuContext c, IMemory m)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B7D2C(CpuContext c, IMemory m)
    {
    }

    // Symbol: EntityMouse
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityMouse(CpuContext c, IMemory m)
    {
        // Runs one update of a four-state record. State 0 sets it up. State 1 waits for offset 82
        // to go negative. State 2 moves horizontally under a countdown at offset 124 and may turn
        // around. State 3 applies an accelerating vertical move with a bounce count at offset 126.
        // Several exits return the record to state 1 through the shared block after the state
        // chain.
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // A1 is the record's halfword at offset 2 plus a global halfword. State 2 compares this
        // sum against fixed bounds to decide on turns and on entering state 3.
        c.V1 = mem.ReadU16(c.S0 + 2);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU16(c.V0 + 12430);
        c.A1 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.A2 = 1;
        // Set by the exits of states 2 and 3. The block after the state chain then writes state 1,
        // offset 80 = 3, offset 82 = 0, and offset 76 = the same table address that state 0
        // installs.
        bool resetToIdle = false;
        if (c.V1 == c.A2)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            // Offset 82 is read sign-extended, so only a value with bit 15 set moves the record on
            // to state 2.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            if ((int)c.V0 >= 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = 2149056512;
                c.V0 = c.V0 + 3948;
                // Entering state 2 installs a new pointer at offset 76, clears offsets 80 and 82,
                // and loads offset 8 from a two-word table at base+3972 indexed by offset 20 times
                // 4. With offset 20 = 1 the entry at +3976 is used.
                mem.WriteU32(c.S0 + 76, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 20);
                mem.WriteU16(c.S0 + 82, (ushort)(0));
                mem.WriteU16(c.S0 + 80, (ushort)(0));
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 3972);
                // Written as a halfword, this is 0x8000 (32768), which is the length of the
                // state-2 countdown unless a turn reloads it.
                c.V0 = 4294934528;  // 0xFFFF8000
                mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                mem.WriteU32(c.S0 + 8, c.A0);
            }
        }
        else
        {
            // State 1 was handled above and the halfword is unsigned, so the V1 < 2 branch can
            // only be state 0 here.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 0;
                if (c.V1 == 0)
                {
                    // A0 gets the set-up table address that InitializeEntity_no1 receives. The
                    // other initialising routines in this file pass the same address.
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2480;
                    c.RA = 2149285292;
                    InitializeEntity_no1(c, m);
                    c.V0 = 4294934529;  // 0xFFFF8001
                    // 0xFFFF8001 stored as a halfword leaves 0x8001 at offset 84.
                    mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16(c.V1 + 13308);
                    c.V0 = 1;
                    // Offset 20 starts at 1, so the first move uses the table entry at +3976. The
                    // turn checks in state 2 test this flag.
                    mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    c.V0 = 2149056512;
                    c.V0 = c.V0 + 3912;
                    mem.WriteU16(c.S0 + 80, (ushort)(0));
                    mem.WriteU16(c.S0 + 82, (ushort)(0));
                    mem.WriteU32(c.S0 + 76, c.V0);
                    // Offset 36 is set 16 below a global halfword.
                    c.V1 = c.V1 - 16;
                    mem.WriteU16(c.S0 + 36, (ushort)(c.V1));
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    // The countdown at offset 124 is decremented every call in state 2. Shifting
                    // left by 16 tests only its low halfword, so a stored 1 expires on this call.
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        // If the countdown expires while offset 20 is nonzero, the record goes
                        // straight back to state 1.
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                            resetToIdle = true;
                        }
                        else
                        {
                            c.V0 = 1;
                            // Subtracting 417 and masking to 16 bits turns the two-sided check
                            // into one unsigned compare. It passes only for A1 from 417 to 479: A1
                            // = 450 gives 33 < 63, while A1 = 400 wraps to 65519 and fails.
                            c.V0 = c.A1 - 417;
                            c.V0 = c.V0 & 0xFFFF;
                            c.V0 = (c.V0 < 63) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.A0 = 4294770688;  // 0xFFFD0000
                                resetToIdle = true;
                            }
                            else
                            {
                                // The upward start value 0xFFFD4000 (-180224) goes to offset 12
                                // and 3 goes to the bounce count at offset 126 as the record
                                // enters state 3.
                                c.A0 = 4294770688;  // 0xFFFD0000
                                c.A0 = c.A0 | 16384;
                                c.V1 = 3;
                                c.V0 = 2149056512;
                                c.V0 = c.V0 + 3964;
                                mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                                mem.WriteU16(c.S0 + 80, (ushort)(0));
                                mem.WriteU16(c.S0 + 82, (ushort)(0));
                                mem.WriteU32(c.S0 + 76, c.V0);
                                mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
                                mem.WriteU32(c.S0 + 12, c.A0);
                            }
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S0);
                        c.V1 = mem.ReadU32(c.S0 + 8);
                        c.A0 = mem.ReadU16(c.S0 + 20);
                        // While the countdown runs, offset 8 is added to the 32-bit value at
                        // offset 0 on each call.
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0, c.V0);
                        // A turn happens when offset 20 is 0 and the sign-extended sum in A1 is
                        // below 408, or offset 20 is 1 and the sum is 521 or more. Any other value
                        // of offset 20 never turns.
                        bool turn = false;
                        if (c.A0 == 0)
                        {
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 408) ? 1u : 0u;
                            turn = c.V0 != 0;
                        }
                        if (!turn)
                        {
                            if (c.A0 != c.A2)
                            {
                                c.V0 = c.A1 << 16;
                            }
                            else
                            {
                                c.V0 = c.A1 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)c.V0 < 521) ? 1u : 0u;
                                c.A0 = 0;
                                turn = c.V0 == 0;
                            }
                        }
                        if (turn)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            // XOR with 1 flips offset 20 between 0 and 1. Offset 8 is then
                            // reloaded from the same two-entry table, so the move reverses.
                            c.V0 = c.V0 ^ 1;
                            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 << 2;
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU32(c.At + 3972);
                            mem.WriteU32(c.S0 + 8, c.V0);
                            c.RA = 2149285656;
                            SoTN_main.rand(c, m);
                            // Three times out of four (rand & 3 nonzero) the countdown is reset to
                            // 0x8000. Otherwise it becomes 24 plus rand & 15, which is 24 to 39.
                            c.V0 = c.V0 & 3;
                            if (c.V0 != 0)
                            {
                                c.V0 = 4294934528;  // 0xFFFF8000
                            }
                            else
                            {
                                c.V0 = 4294934528;  // 0xFFFF8000
                                c.RA = 2149285676;
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 15;
                                c.V0 = c.V0 + 24;
                            }
                            mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                        }
                    }
                }
                else
                {
                    c.V0 = 3;
                    c.A0 = 0;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        c.V1 = mem.ReadU32(c.S0 + 4);
                        // Offset 12 grows by 14336 each call before being added to offset 4.
                        // Starting from -180224 it first turns positive on the 13th call (-180224
                        // + 13 * 14336 = 6144). Only then is the landing check made.
                        c.V0 = c.V0 + 14336;
                        mem.WriteU32(c.S0 + 12, c.V0);
                        c.A0 = mem.ReadU32(c.S0 + 12);
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU32(c.S0 + 4, c.V1);
                        if ((int)c.A0 > 0)
                        {
                            c.V1 = mem.ReadU16(c.S0 + 6);
                            c.V0 = 2147942400;
                            c.V0 = mem.ReadU16(c.V0 + 12434);
                            c.V0 = c.V1 + c.V0;
                            // A0 is how far the halfword at offset 6 plus a global halfword
                            // exceeds 2269. A non-negative low halfword means the limit was
                            // reached or passed.
                            c.A0 = c.V0 - 2269;
                            c.V0 = c.A0 << 16;
                            // Subtracting the excess puts the sum at exactly 2269. For example,
                            // offset 6 = 300 with global 1980 gives excess 11, so offset 6 becomes
                            // 289.
                            c.V1 = c.V1 - c.A0;
                            if ((int)c.V0 >= 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 126);
                                mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
                                mem.WriteU16(c.S0 + 4, (ushort)(0));
                                // Each landing uses up one bounce from offset 126. At zero the
                                // record returns to state 1; otherwise offset 12 is reset to
                                // -180224 and offsets 80 and 82 are cleared for another bounce.
                                c.V0 = c.V0 - 1;
                                mem.WriteU16(c.S0 + 126, (ushort)(c.V0));
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 4294770688;  // 0xFFFD0000
                                    resetToIdle = true;
                                }
                                else
                                {
                                    c.V0 = 4294770688;  // 0xFFFD0000
                                    c.V0 = c.V0 | 16384;
                                    mem.WriteU32(c.S0 + 12, c.V0);
                                    mem.WriteU16(c.S0 + 80, (ushort)(0));
                                    mem.WriteU16(c.S0 + 82, (ushort)(0));
                                }
                            }
                        }
                    }
                }
            }
        }
        if (resetToIdle)
        {
            c.V0 = 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            c.V0 = 3;
            mem.WriteU16(c.S0 + 80, (ushort)(c.V0));
            c.V0 = 2149056512;
            c.V0 = c.V0 + 3912;
            mem.WriteU16(c.S0 + 82, (ushort)(0));
            mem.WriteU32(c.S0 + 76, c.V0);
        }
        // The closing call goes through a function pointer read from a fixed address with A0 and
        // A1 zero. The frame is restored after it.
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149285876;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    // Symbol: func_us_801BEDD8
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BEDD8_no1(CpuContext c, IMemory m)
    {
        // Returns 1 in V0 only when a global halfword equals 4096 and both of the record's
        // halfwords at offsets 6 and 2 lie within 4 of their matching global halfwords. Otherwise
        // it returns 0. A0 is overwritten, and no frame is built because nothing is called.
        var mem = (PSMemory)m;
        c.V1 = 2148073472;
        c.V1 = mem.ReadU16(c.V1 + 29840);
        c.V0 = 4096;
        if (c.V1 != c.V0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = mem.ReadU16(c.A0 + 6);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 13278);
        c.A0 = mem.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        // Adding 4 and masking to 16 bits maps a difference of -4..4 onto 0..8, so one unsigned
        // compare with 9 checks both sides. A difference of -5 becomes 65535 and fails; 3 becomes
        // 7 and passes.
        c.V0 = c.V0 + 4;
        c.V0 = c.V0 & 65535;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 13274);
        c.V0 = (c.V0 < 9) ? 1u : 0u;
        if (c.V0 != 0)
        {
            // The horizontal difference is computed on both paths, but it is only tested when the
            // vertical check passed.
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.V0 = 0;
            return;
        }
        c.V0 = c.A0 + 4;
        c.V0 = c.V0 & 65535;
        c.V0 = (c.V0 < 9) ? 1u : 0u;
        return;
    }

    // Symbol: EntityChair
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityChair_no1(CpuContext c, IMemory m)
    {
        // States 0 to 4 pick a target address from a five-word table at base+18108 and run the
        // matching case. States 5 and above skip straight to the closing call. If the table holds
        // an address not listed here, Dispatcher.Call runs it and this method returns without
        // restoring S0, RA or SP.
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        // Set by cases that change state. The value left in V0 is then stored at offset 44 after
        // the switch.
        bool writeState = false;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18108);
            switch (c.V0)
            {
                case 2149286052:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2480;
                    c.RA = 2149286068;
                    InitializeEntity_no1(c, m);
                    c.A0 = 0;
                    break;
                case 2149286076:
                    c.A0 = c.S0;
                    c.RA = 2149286084;
                    // When the range test passes, three global words are written: 10, 4096, and
                    // the record's halfword at offset 48. The record then moves to the next state.
                    func_us_801BEDD8_no1(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = 10;
                    }
                    else
                    {
                        c.V0 = 10;
                        c.At = 2147942400;
                        mem.WriteU32(c.At + 12028, c.V0);
                        c.V0 = 4096;
                        c.At = 2147942400;
                        mem.WriteU32(c.At + 12020, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 48);
                        c.At = 2147942400;
                        mem.WriteU32(c.At + 12084, c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        writeState = true;
                    }
                    break;
                case 2149286136:
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.A1 = 2147942400;
                    c.A1 = c.A1 + 13274;
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12084, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    // A1 points at a global halfword that is moved one step toward the record's
                    // halfword at offset 2 on each call. For example, global 97 against record 100
                    // becomes 98. The record only advances once the two are equal.
                    c.A0 = mem.ReadU16(c.A1);
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    // The increment is computed on both paths but stored only when the difference
                    // is positive. A negative difference takes the separate decrement below.
                    if ((int)c.V1 <= 0)
                    {
                        c.V0 = c.A0 + 1;
                    }
                    else
                    {
                        c.V0 = c.A0 + 1;
                        mem.WriteU16(c.A1, (ushort)(c.V0));
                    }
                    if ((int)c.V1 < 0)
                    {
                        c.V0 = mem.ReadU16(c.A1);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.A1, (ushort)(c.V0));
                    }
                    c.A0 = 0;
                    if (c.V1 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        writeState = true;
                    }
                    break;
                case 2149286236:
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V1 = 2147942400;
                    // When this global halfword is negative, offset 124 is set to 2560 and the
                    // state is advanced at once.
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354);
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12084, c.V0);
                    if ((int)c.V1 >= 0)
                    {
                        c.V1 = 2560;
                    }
                    else
                    {
                        c.V1 = 2560;
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    }
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 + 13316);
                    c.V0 = 262144;
                    // Whenever the global word at +13316 differs from 262144 (0x40000), the state
                    // is forced to 1. This overrides any advance made just above.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        writeState = true;
                    }
                    break;
                case 2149286296:
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 + 13316);
                    c.At = 2147942400;
                    mem.WriteU32(c.At + 12084, c.V0);
                    c.V0 = 262144;
                    // The same global-word check as the previous case: any value other than 262144
                    // sends the record back to state 1.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        writeState = true;
                    }
                    break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            if (writeState)
            {
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            }
        }
        // The closing sequence is shared by every path except an unmatched table target.
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149286356;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B8188(CpuContext c, IMemory m)
    {
        // Runs the closing sequence of EntityChair_no1, writing state 1 first when the global word
        // differs from 262144. It uses S0 as the record and restores RA, S0 and SP from a 24-byte
        // frame it did not build, so it must be entered while such a frame is live.
        var mem = (PSMemory)m;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 + 13316);
        c.V0 = 262144;
        if (c.V1 != c.V0)
        {
            c.V0 = 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        }
        c.V0 = 1;
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149286356;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B81B8(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Stores whatever V0 holds as the new state. Both V0 and S0 must be set by the code that
        // enters here.
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149286356;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B81BC(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Performs only the closing call and frame restore, again relying on a live 24-byte frame.
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149286356;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B81C0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Unlike the others, this one leaves A0 as the caller set it before the closing call.
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149286356;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    // Symbol: func_us_801B81E8
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B81E8_no1(CpuContext c, IMemory m)
    {
        // Updates a record that depends on the record whose address is at offset 140. While that
        // record is not in state 4, this one is destroyed and nothing else runs. Otherwise state 0
        // sets up a moving record and state 1 moves it until offset 82 goes negative, when it is
        // destroyed without the closing call.
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU32(c.S0 + 140);
        c.V1 = mem.ReadU16(c.V0 + 44);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.RA = 2149286424;
            DestroyEntity_no1(c, m);
        }
        else
        {
            // Stops the closing call from running after DestroyEntity_no1 has released the record.
            bool destroyed = false;
            c.V1 = mem.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2480;
                c.RA = 2149286480;
                InitializeEntity_no1(c, m);
                // Offset 20 is read here, before it is cleared further down, because it picks the
                // sign of the horizontal speed.
                c.V1 = mem.ReadU16(c.S0 + 20);
                c.V0 = 4294934530;  // 0xFFFF8002
                mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
                // 0xFFFFA000 (-24576) becomes the fixed vertical step. Unlike EntityMouse's state
                // 3, nothing changes it later.
                c.V0 = 4294942720;  // 0xFFFFA000
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 16384;
                if (c.V1 == 0)
                {
                    mem.WriteU32(c.S0 + 8, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 8, c.V0);
                    // A nonzero offset 20 replaces 16384 with 0xFFFFC000 (-16384), reversing the
                    // horizontal direction.
                    c.V0 = 4294950912;  // 0xFFFFC000
                    mem.WriteU32(c.S0 + 8, c.V0);
                }
                c.V1 = mem.ReadU16(c.S0 + 6);
                c.V0 = 32;
                mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
                c.V0 = 33183;  // 0x819F
                mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                c.V0 = 2149056512;
                c.V0 = c.V0 + 3980;
                mem.WriteU32(c.S0 + 76, c.V0);
                // The chosen speed is shifted left by 5 and added to offset 0 once at set-up.
                // 16384 gives 524288, and -16384 gives -524288 through unsigned wrap.
                c.V0 = mem.ReadU32(c.S0 + 8);
                mem.WriteU16(c.S0 + 80, (ushort)(0));
                mem.WriteU16(c.S0 + 82, (ushort)(0));
                mem.WriteU16(c.S0 + 20, (ushort)(0));
                // The halfword at offset 6 is moved 16 lower at set-up.
                c.V1 = c.V1 - 16;
                mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0, c.V0);
            }
            else
            {
                c.V0 = 1;
                c.A0 = 0;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU32(c.S0 + 8);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0, c.V0);
                    c.V0 = mem.ReadU32(c.S0 + 4);
                    c.V1 = mem.ReadU32(c.S0 + 12);
                    // Offset 82 is read sign-extended. Its value only decides destruction after
                    // the position update below has been written.
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.A0 >= 0)
                    {
                        mem.WriteU32(c.S0 + 4, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S0 + 4, c.V0);
                        c.A0 = c.S0;
                        c.RA = 2149286648;
                        DestroyEntity_no1(c, m);
                        destroyed = true;
                    }
                }
            }
            if (!destroyed)
            {
                c.A0 = 0;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14396);
                c.A1 = 0;
                c.RA = 2149286680;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    // Symbol: DebugShowWaitInfo
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugShowWaitInfo_no1(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The global word at -15492 is a pointer that is replaced by the word it points to before
        // drawing. The new value is then used for the draw environment (+4) and display
        // environment (+96). The caller's A0 is passed unchanged to the first FntPrint.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15492);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = mem.ReadU32(c.V0);
        c.At = 2147942400;
        mem.WriteU32(c.At - 15492, c.V0);
        c.RA = 2149286736;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2149384192;
        c.V0 = mem.ReadU32(c.V0 + 25468);
        // The counter is incremented, but bit 2 is tested on the old value. The second string
        // therefore prints on 4 of every 8 calls: old values 4 to 7 print, 0 to 3 do not.
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 & 4;
        c.At = 2149384192;
        mem.WriteU32(c.At + 25468, c.V1);
        if (c.V0 != 0)
        {
            c.A0 = 2149253120;
            c.A0 = c.A0 + 18128;
            c.RA = 2149286788;
            SoTN_main.FntPrint(c, m);
        }
        // DrawSync and VSync both run before the new environments are installed and the font
        // buffer is flushed with A0 = -1.
        c.A0 = 0;
        c.RA = 2149286796;
        SoTN_main.DrawSync(c, m);
        c.A0 = 0;
        c.RA = 2149286804;
        SoTN_main.VSync(c, m);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15492);
        c.A0 = c.A0 + 4;
        c.RA = 2149286820;
        SoTN_main.PutDrawEnv(c, m);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15492);
        c.A0 = c.A0 + 96;
        c.RA = 2149286836;
        SoTN_main.PutDispEnv(c, m);
        c.A0 = 4294967295;  // 0xFFFFFFFF
        c.RA = 2149286844;
        SoTN_main.FntFlush(c, m);
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    // Symbol: DebugInputWait
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugInputWait_no1(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        // S0 keeps the caller's A0 so every redraw inside both loops passes the same argument to
        // DebugShowWaitInfo_no1.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        while (true)
        {
            // The first loop redraws until PadRead returns 0. The second then redraws until it
            // returns nonzero. Interrupts.Poll runs on every pass of both loops.
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 2149286884;
            SoTN_main.PadRead(c, m);
            if (c.V0 == 0)
                break;
            c.A0 = c.S0;
            c.RA = 2149286900;
            DebugShowWaitInfo_no1(c, m);
        }
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 2149286916;
            SoTN_main.PadRead(c, m);
            if (c.V0 != 0)
                break;
            c.A0 = c.S0;
            c.RA = 2149286932;
            DebugShowWaitInfo_no1(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
}
