using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityCannonLever_rnz0(
    CpuContext c,
    IMemory m
) {
    var mem = (PSMemory)m;
    // The 32-byte frame keeps S0, S1 and RA. S1 carries the value 2 from initialization across the
    // indirect call, so it can be written to both +60 and the record's +50.
    c.SP = c.SP - 32u;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 24u, c.RA);
    mem.WriteU32(c.SP + 20u, c.S1);
    c.V1 = mem.ReadU16(c.S0 + 44u);
    c.A0 = 1u;
    if (c.V1 == c.A0) {
        c.V0 = c.V1 < 2u ? 1u : 0u;
        c.V0 = mem.ReadU8(c.S0 + 72u);
        if (c.V0 == 0) {
            c.V1 = 4294705152u;
        } else {
            // 4294705152 is -262144 as a signed word; state 2 reads it back from +8.
            c.V1 = 4294705152u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU32(c.S0 + 8u, c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
    } else {
        c.V0 = c.V1 < 2u ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2484u;
                c.S1 = 2u;
                c.RA = 2149238196u;
                InitializeEntity_rnz0(c, m);
                c.A0 = 4u;
                c.V0 = 4u;
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 20u;
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
                mem.WriteU16(c.S0 + 60u, (ushort)c.S1);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149238240u;
                // Called with A0=4 and A1=1. The low 16 bits of the result are sign-extended, so
                // 0xFFFF compares equal to uint.MaxValue and takes the early exit.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                //  Sign-extend!
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1;
                } else {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149238268u;
                    // On -1 the entity goes in A0 to the call at 2149253148 and the function
                    // returns at once, skipping the tail that dereferences +124.
                    Dispatcher.Call(c, m, 2149253148u);
                    c.RA = mem.ReadU32(c.SP + 24u);
                    c.S1 = mem.ReadU32(c.SP + 20u);
                    c.S0 = mem.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 32u;
                    return;
                }
                // Builds index*52: (2i+i)*4 = 12i, plus i = 13i, times 4 = 52i. For index 2 the
                // record starts 104 bytes past 2148007936+28652.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S0 + 100u, c.A1);
                mem.WriteU32(c.S0 + 124u, c.A0);
                // ORs in 8388608 (bit 23) so the other bits of the word at +52 are kept.
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 6u;
                mem.WriteU8(c.A0 + 7u, (byte)c.V0);
                c.V0 = 15u;
                mem.WriteU16(c.A0 + 26u, (ushort)c.V0);
                c.V0 = 9u;
                mem.WriteU16(c.A0 + 14u, (ushort)c.V0);
                c.V0 = 104u;
                mem.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU8(c.A0 + 13u, (byte)c.V0);
                c.V0 = 8u;
                mem.WriteU8(c.A0 + 24u, (byte)c.V0);
                c.V0 = 40u;
                mem.WriteU8(c.A0 + 25u, (byte)c.V0);
                c.V0 = 112u;
                mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
                mem.WriteU16(c.A0 + 50u, (ushort)c.S1);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
                // Signed compare on the halfword at 2147942400+13274: any value below 128,
                // negatives included, clears +60 again.
                c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S0 + 60u, (ushort)0);
                }
            }
        } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.RA = 2149238464u;
                MoveEntity_rnz0(c, m);
                c.V1 = mem.ReadU32(c.S0 + 8u);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 15u;
                }
                // Adding 15 to a negative value before the arithmetic shift makes this divide by
                // 16 toward zero, so +8 keeps 15/16 of itself. For example -262144 becomes -262144
                // - (-16384) = -245760.
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S0 + 8u, c.V0);
                // The signed test holds for every negative value, so if +8 is still negative when
                // read here the state advances after a single call.
                c.V0 = (int)c.V0 < 8192 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            } else {
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.At = 2149056512u;
                    // A0 still holds the 1 loaded before the first compare, so this stores 1.
                    mem.WriteU32(c.At + 3460u, c.A0);
                }
            }
        }
    }
    c.V0 = 2147745792u;
    // A nonzero byte at 2147745792-16785 clears +60 on every call that reaches the tail.
    c.V0 = mem.ReadU8(c.V0 - 16785u);
    if (c.V0 != 0u) {
        mem.WriteU16(c.S0 + 60u, (ushort)0);
    }
    c.V0 = mem.ReadU16(c.S0 + 2u);
    // Uses the record pointer stored at +124 by state 0, writing the entity's +2 minus 4 and +6
    // minus 20 into the record's +8 and +10.
    c.A0 = mem.ReadU32(c.S0 + 124u);
    c.V0 = c.V0 - 4u;
    mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.S0 + 6u);
    c.V0 = c.V0 - 20u;
    mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
    c.RA = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
}
