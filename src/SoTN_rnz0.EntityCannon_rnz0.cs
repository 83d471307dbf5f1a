/*
 * Sets up and updates an entity tied to two linked 52-byte table records, with the halfword at +44
 * as its state and the entity pointer in S0. State 0 initializes the entity and gets a slot index
 * from an indirect call. It stores the index at +100 and the record address at +124, then fills
 * that record and the one its first word points to with fixed values and coordinates offset from
 * the entity's +2 and +6. State 2 pins the entity's +2 to the second record, moves it and decays
 * the word at +8 by an eighth per call, advancing once it drops below 8192. State 1 and states
 * above 2 do nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityCannon_rnz0(
    CpuContext c,
    IMemory m
) {
    var mem = (PSMemory)m;
    // A 24-byte frame saves S0 and RA; S0 keeps the entity pointer across calls, and both are
    // restored on each exit.
    c.SP = c.SP - 24u;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 20u, c.RA);
    c.V1 = mem.ReadU16(c.S0 + 44u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = c.V1 < 2u ? 1u : 0u;
    } else {
        c.V0 = c.V1 < 2u ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2484u;
                c.RA = 2149238708u;
                InitializeEntity_rnz0(c, m);
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 2u;
                c.RA = 2149238732u;
                // Called with A0=4 and A1=2. The sign-extended low 16 bits of the result become
                // the index, and -1 sends the entity to the call at 2149253148 and returns.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                //  Sign-extend!
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149238760u;
                    Dispatcher.Call(c, m, 2149253148u);
                    c.RA = mem.ReadU32(c.SP + 20u);
                    c.S0 = mem.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 24u;
                    return;
                }
                // Uses the same stride as the index math: ((2i+i)*4+i)*4 = 52i, added to
                // 2148007936+28652.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T0 = c.V0 + c.V1;
                c.V1 = 8388608u;
                c.V0 = mem.ReadU32(c.S0 + 52u);
                c.A3 = 15u;
                mem.WriteU32(c.S0 + 100u, c.A0);
                c.A0 = 40u;
                mem.WriteU32(c.S0 + 124u, c.T0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 4u;
                mem.WriteU8(c.T0 + 7u, (byte)c.V0);
                c.V0 = 168u;
                // Writes 40 to +12 and 168 to +13 and +25, then reads +12 and +13 back. From 40
                // and 168, +24/+48 become 96 and +37/+49 become 200, so the four byte pairs span
                // 40..96 by 168..200.
                mem.WriteU8(c.T0 + 12u, (byte)c.A0);
                mem.WriteU8(c.T0 + 25u, (byte)c.V0);
                mem.WriteU8(c.T0 + 13u, (byte)c.V0);
                c.V0 = mem.ReadU8(c.T0 + 12u);
                c.V1 = mem.ReadU8(c.T0 + 13u);
                c.A2 = 9u;
                mem.WriteU16(c.T0 + 26u, (ushort)c.A3);
                mem.WriteU16(c.T0 + 14u, (ushort)c.A2);
                mem.WriteU8(c.T0 + 36u, (byte)c.A0);
                c.V0 = c.V0 + 56u;
                c.V1 = c.V1 + 32u;
                mem.WriteU8(c.T0 + 48u, (byte)c.V0);
                mem.WriteU8(c.T0 + 24u, (byte)c.V0);
                mem.WriteU8(c.T0 + 49u, (byte)c.V1);
                mem.WriteU8(c.T0 + 37u, (byte)c.V1);
                // With x at the entity's +2 and y at its +6, the halfword pairs +8/+10, +20/+22,
                // +32/+34 and +44/+46 become (x+24,y+16), (x-32,y+16), (x+24,y-16) and
                // (x-32,y-16).
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.A1 = 2u;
                c.V1 = c.V0 + 24u;
                c.V0 = c.V0 - 32u;
                mem.WriteU16(c.T0 + 32u, (ushort)c.V1);
                mem.WriteU16(c.T0 + 8u, (ushort)c.V1);
                mem.WriteU16(c.T0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 20u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 6u);
                c.V0 = 112u;
                mem.WriteU16(c.T0 + 38u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 50u, (ushort)c.A1);
                c.V0 = c.V1 + 16u;
                c.V1 = c.V1 - 16u;
                mem.WriteU16(c.T0 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 10u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 46u, (ushort)c.V1);
                mem.WriteU16(c.T0 + 34u, (ushort)c.V1);
                // Follows the first word of the first record to the second record, which gets the
                // same layout with its own numbers.
                c.T0 = mem.ReadU32(c.T0);
                c.V0 = 6u;
                mem.WriteU8(c.T0 + 7u, (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU16(c.T0 + 26u, (ushort)c.A3);
                mem.WriteU16(c.T0 + 14u, (ushort)c.A2);
                mem.WriteU8(c.T0 + 36u, (byte)c.A0);
                mem.WriteU8(c.T0 + 12u, (byte)c.A0);
                mem.WriteU8(c.T0 + 25u, (byte)c.V0);
                mem.WriteU8(c.T0 + 13u, (byte)c.V0);
                // Read back as 40 and 128, these give byte pairs spanning 40..104 by 128..168.
                c.V0 = mem.ReadU8(c.T0 + 12u);
                c.V1 = mem.ReadU8(c.T0 + 13u);
                c.V0 = c.V0 + 64u;
                c.V1 = c.V1 + 40u;
                mem.WriteU8(c.T0 + 48u, (byte)c.V0);
                mem.WriteU8(c.T0 + 24u, (byte)c.V0);
                mem.WriteU8(c.T0 + 49u, (byte)c.V1);
                mem.WriteU8(c.T0 + 37u, (byte)c.V1);
                // For the second record the x offsets are +8 and -56.
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = c.V0 + 8u;
                c.V0 = c.V0 - 56u;
                mem.WriteU16(c.T0 + 32u, (ushort)c.V1);
                mem.WriteU16(c.T0 + 8u, (ushort)c.V1);
                mem.WriteU16(c.T0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 20u, (ushort)c.V0);
                c.V1 = 2147942400u;
                // These y values do not use the entity. 136 minus the halfword at 2147942400+12434
                // goes to +10/+22, and that result minus 40 goes to +34/+46.
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                c.V0 = 120u;
                mem.WriteU16(c.T0 + 38u, (ushort)c.V0);
                c.V0 = 136u;
                mem.WriteU16(c.T0 + 50u, (ushort)c.A1);
                c.V0 = c.V0 - c.V1;
                c.V1 = c.V0 - 40u;
                mem.WriteU16(c.T0 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 10u, (ushort)c.V0);
                mem.WriteU16(c.T0 + 46u, (ushort)c.V1);
                mem.WriteU16(c.T0 + 34u, (ushort)c.V1);
            }
        } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                // Dereferences +124 and then the record's first word, so state 2 depends on state
                // 0 having stored both links.
                c.T0 = mem.ReadU32(c.S0 + 124u);
                c.T0 = mem.ReadU32(c.T0);
                c.V0 = mem.ReadU16(c.T0 + 8u);
                // Clears halfword +0 and sets +2 to the second record's +8 plus 8 before
                // MoveEntity runs.
                mem.WriteU16(c.S0, (ushort)0);
                c.V0 = c.V0 + 8u;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.RA = 2149239164u;
                MoveEntity_rnz0(c, m);
                c.V1 = mem.ReadU32(c.S0 + 8u);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 7u;
                }
                // Adding 7 to negatives before the arithmetic shift by 3 divides by 8 toward zero,
                // so +8 keeps 7/8 of itself. For example, 80000 becomes 80000 - 10000 = 70000.
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S0 + 8u, c.V0);
                // Signed compare: once +8 is below 8192, any negative value included, the state
                // moves from 2 to 3.
                c.V0 = (int)c.V0 < 8192 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
        }
    }
    c.RA = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
}
