/*
 * Runs three per-frame handlers for records addressed by A0, plus three empty ones, on an emulated
 * CPU context whose registers live in c and whose memory is reached through PSMemory. Each handler
 * reads a shared halfword at a fixed global address and frees its record through DestroyEntity_ric
 * when that halfword is zero or its own countdown or setup step ends. The whip handler picks a
 * halfword from one of six tables by two global modes and a global index. func_80167964 counts a
 * field at +82 up to 15 and writes into 188-byte slots of a global array. The holy-water handler
 * sets up a linked chain of 52-byte nodes on its first call, then moves and redraws them until a
 * 20-call timer expires.
 */
namespace Recompiled;
public static partial class SoTN_ric {
/// <summary>
/// Copies shared state into the record at A0 each call, or destroys the record when the halfword at
/// global offset 12134 is zero. RA is saved at SP+16 in the 24-byte frame because the callee call
/// overwrites c.RA, and L0 restores it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RicEntityArmBrandishWhip(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
    // A zero here sends the record straight to DestroyEntity_ric with A0 unchanged, skipping every
    // store below.
    c.V0 = 2147942400u;
    c.V0 = p.ReadU16(c.V0 + 12134u);
    c.SP = c.SP - 24u;
    if (c.V0 != 0u) {
        p.WriteU32(c.SP + 16u, c.RA);
    } else {
        p.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2148956088u;
        DestroyEntity_ric(c, m);
        goto L0;
    }
    // A1 keeps this global address so the mode branches below can re-read the same halfword
    // without recomputing it.
    c.A1 = 2147942400u;
    c.A1 = c.A1 + 13292u;
    c.V0 = p.ReadU16(c.A1);
    c.V1 = p.ReadU16(c.A0 + 44u);
    // +20 gets the A1 halfword on every call, while the stores in the else block run only when +44
    // is zero; this method never writes +44, so they repeat on each call made while it stays zero.
    if (c.V1 != 0u) {
        p.WriteU16(c.A0 + 20u, (ushort)c.V0);
    } else {
        p.WriteU16(c.A0 + 20u, (ushort)c.V0);
        c.V0 = 67567616u;
        p.WriteU32(c.A0 + 52u, c.V0);
        // Only the low 16 bits survive the halfword store, so +84 receives 32786.
        c.V0 = 4294934546u;
        p.WriteU16(c.A0 + 84u, (ushort)c.V0);
        c.V0 = 70u;
        p.WriteU16(c.A0 + 90u, (ushort)c.V0);
        c.V0 = 33056u;
        p.WriteU16(c.A0 + 22u, (ushort)c.V0);
        c.V0 = 2147942400u;
        // +36 becomes the global halfword at offset 13308 plus 2; the holy-water handler derives
        // +38 of its nodes from the same halfword.
        c.V0 = p.ReadU16(c.V0 + 13308u);
        c.V0 = c.V0 + 2u;
        p.WriteU16(c.A0 + 36u, (ushort)c.V0);
    }
    // Three modes from the halfword at global offset 13316 (2, 0, anything else), times zero or
    // non-zero at A1, choose among six halfword tables whose bases lie 20 bytes apart, from offset
    // 23736 up to 23836. The word at global offset 20608 is doubled into a byte offset, so an
    // index of 3 with mode 2 and a zero A1 halfword reads base+23736+6.
    c.V1 = 2147942400u;
    c.V1 = p.ReadU16(c.V1 + 13316u);
    c.V0 = 2u;
    if (c.V1 == c.V0) {
        c.V0 = p.ReadU16(c.A1);
        if (c.V0 != 0u) {
            // Each branch differs only in the table base; the chosen halfword always lands in +86.
            c.V0 = 2148990976u;
            c.V0 = p.ReadU32(c.V0 + 20608u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 23756u);
            p.WriteU16(c.A0 + 86u, (ushort)c.V0);
        } else {
            c.V0 = 2148990976u;
            c.V0 = p.ReadU32(c.V0 + 20608u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 23736u);
            p.WriteU16(c.A0 + 86u, (ushort)c.V0);
        }
    } else if (c.V1 == 0u) {
        c.V0 = p.ReadU16(c.A1);
        if (c.V0 != 0u) {
            c.V0 = 2148990976u;
            c.V0 = p.ReadU32(c.V0 + 20608u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 23796u);
            p.WriteU16(c.A0 + 86u, (ushort)c.V0);
        } else {
            c.V0 = 2148990976u;
            c.V0 = p.ReadU32(c.V0 + 20608u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 23776u);
            p.WriteU16(c.A0 + 86u, (ushort)c.V0);
        }
    } else {
        c.V0 = p.ReadU16(c.A1);
        if (c.V0 != 0u) {
            c.V0 = 2148990976u;
            c.V0 = p.ReadU32(c.V0 + 20608u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 23836u);
            p.WriteU16(c.A0 + 86u, (ushort)c.V0);
        } else {
            c.V0 = 2148990976u;
            c.V0 = p.ReadU32(c.V0 + 20608u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 23816u);
            p.WriteU16(c.A0 + 86u, (ushort)c.V0);
        }
    }
    // The first two words of the record at A0 are overwritten from the two globals at offsets
    // 13272 and 13276.
    c.V0 = 2147942400u;
    c.V0 = p.ReadU32(c.V0 + 13272u);
    p.WriteU32(c.A0, c.V0);
    c.V0 = 2147942400u;
    c.V0 = p.ReadU32(c.V0 + 13276u);
    p.WriteU32(c.A0 + 4u, c.V0);
// Both the destroy path and the normal path meet here to restore RA and release the 24-byte frame.
L0: ;
    c.RA = p.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
/// <summary>
/// Advances a counter at +82 once per call and destroys the record at A0 when it reaches 15, or at
/// once when the global halfword at offset 12134 is zero.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_80167964(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
    c.V0 = 2147942400u;
    c.V0 = p.ReadU16(c.V0 + 12134u);
    c.SP = c.SP - 24u;
    // Zero skips everything and falls to the DestroyEntity_ric call at the end.
    if (c.V0 == 0u) {
        p.WriteU32(c.SP + 16u, c.RA);
    } else {
        p.WriteU32(c.SP + 16u, c.RA);
        c.V0 = p.ReadU16(c.A0 + 44u);
        if (c.V0 != 0u) {
            // Both branches load the same constant, but only the zero-+44 branch stores it to +52.
            c.V0 = 67567616u;
        } else {
            c.V0 = 67567616u;
            p.WriteU32(c.A0 + 52u, c.V0);
        }
        // The store below happens only when the high byte of the halfword at +48 is zero.
        c.V0 = p.ReadU16(c.A0 + 48u);
        c.V0 = c.V0 & 65280u;
        if (c.V0 == 0u) {
            // The signed counter at +82 indexes a halfword table, and that entry k is scaled to
            // k*188 by doubling, adding, shifting and subtracting (k*3*16-k)*4, so k=2 writes
            // 33088 at global offset 13294+376.
            c.V0 = (uint)(short)p.ReadU16(c.A0 + 82u);
            c.V0 = c.V0 << 1;
            c.At = 2148859904u;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)p.ReadU16(c.At + 23856u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 33088u;
            c.At = 2147942400u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 13294u, (ushort)c.V1);
        }
        // The same 188-byte slot then gets 4 at offset 13436, which is 142 bytes past the field
        // written above; this store does not depend on +48.
        c.V0 = (uint)(short)p.ReadU16(c.A0 + 82u);
        c.V0 = c.V0 << 1;
        c.At = 2148859904u;
        c.At = c.At + c.V0;
        c.V1 = (uint)(short)p.ReadU16(c.At + 23856u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 4u;
        c.At = 2147942400u;
        c.At = c.At + c.V0;
        p.WriteU16(c.At + 13436u, (ushort)c.V1);
        // The counter is read before the increment, so a record starting at 0 uses table entries 0
        // through 14; when the new value sign-extends to 15 (stored 14 becomes 15), control falls
        // through to destruction, otherwise it returns at L0.
        c.V0 = p.ReadU16(c.A0 + 82u);
        c.V1 = 15u;
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.A0 + 82u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1) {
            goto L0;
        }
    }
    // A0 is never changed in this method, so the record handed to DestroyEntity_ric is the one
    // passed in.
    c.RA = 2148956744u;
    DestroyEntity_ric(c, m);
L0: ;
    c.RA = p.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
/// <summary>
/// This and the next two handlers have empty bodies, so calling them leaves registers and memory
/// unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RicEntityNotImplemented1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RicEntityNotImplemented2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RicEntityNotImplemented3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
}
/// <summary>
/// Three-step handler keyed on the halfword at +44: 0 sets up a chain of nodes, 1 animates them
/// until a 20-call timer runs out, and any other value returns at once. S0 to S4 and RA are saved
/// in a 72-byte frame whose bytes SP+16 to SP+47 hold eight 4-byte x/y slots shared across the
/// loop.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RicEntitySubwpnHolyWaterBreakGlass(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    ZalriVel.Runtime.Memory.PSMemory p = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
    c.SP = c.SP - 72u;
    p.WriteU32(c.SP + 64u, c.S4);
    c.S4 = c.A0;
    p.WriteU32(c.SP + 68u, c.RA);
    p.WriteU32(c.SP + 60u, c.S3);
    p.WriteU32(c.SP + 56u, c.S2);
    p.WriteU32(c.SP + 52u, c.S1);
    p.WriteU32(c.SP + 48u, c.S0);
    c.V1 = p.ReadU16(c.S4 + 44u);
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            goto L5;
        } else {
            goto L1;
        }
    }
    // Calls through a function pointer loaded from memory with A0=4 and A1=16; the result's low 16
    // bits, sign-extended, are kept at +100, and -1 sends the record to destruction.
    c.A0 = 4u;
    c.V0 = 2147745792u;
    c.V0 = p.ReadU32(c.V0 - 14408u);
    c.A1 = 16u;
    c.RA = 2148956872u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.V1 == c.V0) {
        p.WriteU32(c.S4 + 100u, c.V1);
        goto L2;
    }
    // The index is scaled by 52 (3k, then 12k, then 13k, then 52k), so index 3 puts the chain head
    // 156 bytes past the table base.
    p.WriteU32(c.S4 + 100u, c.V1);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.S0 = c.V0 + c.V1;
    // S2 and S1 start as the halfwords at +2 and +6 of the record and serve as the x/y origin for
    // the first nodes.
    c.S2 = p.ReadU16(c.S4 + 2u);
    c.S1 = p.ReadU16(c.S4 + 6u);
    if (c.S0 == 0u) {
        c.S3 = 0u;
    } else {
        c.S3 = 0u;
        // Walks the chain through the next-pointer at each node's offset 0 until it reads 0, with
        // S3 counting nodes from 0.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V1 = c.S3 << 2;
            } else {
                c.V1 = c.S3 << 2;
                // Each of the first eight nodes starts at the origin, records it in its own stack
                // slot SP+16+4*S3, and gets +7 set to 1.
                c.V0 = c.SP + 16u;
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S0 + 8u, (ushort)c.S2);
                p.WriteU16(c.S0 + 18u, (ushort)c.S2);
                p.WriteU16(c.V0, (ushort)c.S2);
                p.WriteU16(c.S0 + 10u, (ushort)c.S1);
                p.WriteU16(c.S0 + 22u, (ushort)c.S1);
                p.WriteU16(c.V0 + 2u, (ushort)c.S1);
                c.RA = 2148956988u;
                SoTN_main.rand(c, m);
                // Masking and adding 16384 gives a horizontal speed of 16384 to 32767, negated for
                // odd-numbered nodes.
                c.V0 = c.V0 & 16383u;
                c.V1 = c.V0 + 16384u;
                c.V0 = c.S3 & 1u;
                if (c.V0 == 0u) {
                    p.WriteU32(c.S0 + 24u, c.V1);
                } else {
                    p.WriteU32(c.S0 + 24u, c.V1);
                    c.V0 = 0u - c.V1;
                    p.WriteU32(c.S0 + 24u, c.V0);
                }
                c.RA = 2148957024u;
                // The vertical speed is -(2r+163840) for random r, so r=100 stores -164040.
                SoTN_main.rand(c, m);
                c.V1 = 131072u;
                c.V1 = c.V1 | 32768u;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S0 + 28u, c.V0);
                c.V0 = 10u;
                p.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = 1u;
                p.WriteU8(c.S0 + 7u, (byte)c.V0);
                goto L0;
            }
            // Nodes from the ninth on get random bytes in four 12-byte groups: 48 to 63 at +4, at
            // least 128 at +6, 48 to 79 at +5.
            c.RA = 2148957076u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 | 48u;
            p.WriteU8(c.S0 + 40u, (byte)c.V0);
            p.WriteU8(c.S0 + 28u, (byte)c.V0);
            p.WriteU8(c.S0 + 16u, (byte)c.V0);
            p.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.RA = 2148957104u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 | 128u;
            p.WriteU8(c.S0 + 42u, (byte)c.V0);
            p.WriteU8(c.S0 + 30u, (byte)c.V0);
            p.WriteU8(c.S0 + 18u, (byte)c.V0);
            p.WriteU8(c.S0 + 6u, (byte)c.V0);
            c.RA = 2148957128u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31u;
            c.V0 = c.V0 + 48u;
            p.WriteU8(c.S0 + 41u, (byte)c.V0);
            p.WriteU8(c.S0 + 29u, (byte)c.V0);
            p.WriteU8(c.S0 + 17u, (byte)c.V0);
            p.WriteU8(c.S0 + 5u, (byte)c.V0);
            c.RA = 2148957156u;
            // +50 becomes 55 or 6 depending on the low bit of a random value.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = 55u;
            } else {
                c.V0 = 55u;
                c.V0 = 6u;
            }
            p.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // Node S3 reads back the point saved by node S3-8, so node 9 uses slot SP+20, the
            // point of node 1.
            c.V1 = c.S3 - 8u;
            c.V1 = c.V1 << 2;
            c.V0 = c.SP + 16u;
            c.V0 = c.V0 + c.V1;
            c.S2 = p.ReadU16(c.V0);
            c.S1 = p.ReadU16(c.V0 + 2u);
            // S3 mod 4 picks a row of six halfword offsets 12 bytes apart; node 9 uses row 1 at
            // base+23920 to 23930, added to the point for four corners whose last two share their
            // x and their y.
            c.V0 = c.S3 & 3u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            p.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23908u);
            c.V0 = c.S2 + c.V0;
            p.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23910u);
            c.V0 = c.S1 + c.V0;
            p.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23912u);
            c.V0 = c.S2 + c.V0;
            p.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23914u);
            c.V0 = c.S1 + c.V0;
            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23916u);
            c.V0 = c.S2 + c.V0;
            p.WriteU16(c.S0 + 32u, (ushort)c.V0);
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V1 = p.ReadU16(c.At + 23918u);
            c.V0 = 3u;
            p.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V1 = c.S1 + c.V1;
            p.WriteU16(c.S0 + 34u, (ushort)c.V1);
            p.WriteU16(c.S0 + 46u, (ushort)c.V1);
            // +38 takes the global halfword at offset 13308 plus 2, matching the whip's +36.
            c.V0 = 2147942400u;
            c.V0 = p.ReadU16(c.V0 + 13308u);
            c.V0 = c.V0 + 2u;
            p.WriteU16(c.S0 + 38u, (ushort)c.V0);
L0: ;
            c.S0 = p.ReadU32(c.S0);
            if (c.S0 == 0u) {
                break;
            }
            c.S3 = c.S3 + 1u;
        }
        c.S3 = c.S3 + 1u;
    }
    // Once the chain is set up, the timer at +124 is set to 20 and the step at +44 moves from 0 to
    // 1.
    c.V0 = 142606336u;
    p.WriteU32(c.S4 + 52u, c.V0);
    c.V0 = p.ReadU16(c.S4 + 44u);
    c.V1 = 20u;
    p.WriteU16(c.S4 + 124u, (ushort)c.V1);
    c.V0 = c.V0 + 1u;
    p.WriteU16(c.S4 + 44u, (ushort)c.V0);
    goto L5;
L1: ;
    // Only the low 16 bits of the decremented timer are tested, so a timer of 20 destroys the
    // record on the twentieth call in step 1.
    c.V0 = p.ReadU16(c.S4 + 124u);
    c.V0 = c.V0 - 1u;
    p.WriteU16(c.S4 + 124u, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) {
        goto L3;
    }
L2: ;
    // Reached both when the timer expires and when the setup call returned -1.
    c.A0 = c.S4;
    c.RA = 2148957480u;
    DestroyEntity_ric(c, m);
    goto L5;
L3: ;
    // The chain head is rebuilt from the index saved at +100, with the same 52-byte stride as
    // setup.
    c.V0 = p.ReadU32(c.S4 + 100u);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936u;
    c.V0 = c.V0 + 28652u;
    c.S0 = c.V1 + c.V0;
    if (c.S0 == 0u) {
        c.S3 = 0u;
    } else {
        c.S3 = 0u;
        // A2 walks the eight stack slots for the first nodes, while SP+16 plus A3 (starting at
        // -32, up 4 per node) equals slot SP+16+4*(S3-8) for later nodes.
        c.A3 = 4294967264u;
        c.T0 = c.SP + 16u;
        c.A2 = c.T0;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.T0 + c.A3;
            } else {
                c.A0 = c.T0 + c.A3;
                // The halfwords at +18 and +22 overlap the words at +16 and +20, so writing the
                // current x and y there sets those halves before the speeds at +24 and +28 are
                // added; the vertical speed also gains 18432 per call, and the moved point is
                // copied back to +8/+10 and to the node's slot.
                c.V0 = p.ReadU16(c.S0 + 8u);
                c.V1 = p.ReadU16(c.S0 + 10u);
                c.A0 = p.ReadU32(c.S0 + 24u);
                c.A1 = p.ReadU32(c.S0 + 28u);
                p.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = p.ReadU32(c.S0 + 28u);
                p.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.V1 = p.ReadU32(c.S0 + 16u);
                c.V0 = c.V0 + 18432u;
                p.WriteU32(c.S0 + 28u, c.V0);
                c.V0 = p.ReadU32(c.S0 + 20u);
                c.V1 = c.V1 + c.A0;
                p.WriteU32(c.S0 + 16u, c.V1);
                c.V1 = p.ReadU16(c.S0 + 18u);
                c.V0 = c.V0 + c.A1;
                p.WriteU32(c.S0 + 20u, c.V0);
                p.WriteU16(c.A2, (ushort)c.V1);
                c.V0 = p.ReadU16(c.S0 + 22u);
                p.WriteU16(c.A2 + 2u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 18u);
                c.V1 = p.ReadU16(c.S0 + 22u);
                p.WriteU16(c.S0 + 8u, (ushort)c.V0);
                p.WriteU16(c.S0 + 10u, (ushort)c.V1);
                goto L4;
            }
            // Later nodes rebuild their corners from the point just stored by node S3-8 and the
            // row chosen by their byte at +12.
            c.V0 = p.ReadU8(c.S0 + 12u);
            c.S2 = p.ReadU16(c.A0 + 0u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23908u);
            c.S1 = p.ReadU16(c.A0 + 2u);
            c.V0 = c.S2 + c.V0;
            p.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23910u);
            c.V0 = c.S1 + c.V0;
            p.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23912u);
            c.V0 = c.S2 + c.V0;
            p.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23914u);
            c.V0 = c.S1 + c.V0;
            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23916u);
            c.V0 = c.S2 + c.V0;
            p.WriteU16(c.S0 + 32u, (ushort)c.V0);
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.At = 2148859904u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 23918u);
            c.V0 = c.S1 + c.V0;
            p.WriteU16(c.S0 + 34u, (ushort)c.V0);
            p.WriteU16(c.S0 + 46u, (ushort)c.V0);
L4: ;
            c.A3 = c.A3 + 4u;
            c.A2 = c.A2 + 4u;
            c.S0 = p.ReadU32(c.S0);
            if (c.S0 == 0u) {
                break;
            }
            c.S3 = c.S3 + 1u;
        }
        c.S3 = c.S3 + 1u;
    }
L5: ;
    // Every path ends here, restoring RA and S0 to S4 and releasing the 72-byte frame.
    c.RA = p.ReadU32(c.SP + 68u);
    c.S4 = p.ReadU32(c.SP + 64u);
    c.S3 = p.ReadU32(c.SP + 60u);
    c.S2 = p.ReadU32(c.SP + 56u);
    c.S1 = p.ReadU32(c.SP + 52u);
    c.S0 = p.ReadU32(c.SP + 48u);
    c.SP = c.SP + 72u;
}
}
