/*
 * Two routines that work on a CpuContext register file and PSMemory in the MIPS calling
 * convention: arguments in A0–A3 and at SP+0x10 and up, a result in V0, and the callee-saved
 * registers they use kept in a stack frame until return. EntityBigRedFireball_no2 runs one entity
 * per call. On its first step it fills in the entity's fields and derives a velocity from an angle
 * and a speed byte. On every call it scales that velocity once a counter reaches 13, moves the
 * entity, and destroys it when a dispatched check returns zero. UnkRecursivePrimFunc1_no2 splits a
 * four-corner block into four quarter pieces, recursing to a given depth, and copies each finished
 * piece into a linked chain of output blocks. It returns the next unused block, or zero once the
 * chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_no2(CpuContext c, IMemory m)
    {
        // The IMemory passed in must be a PSMemory; any other implementation makes this cast throw
        // InvalidCastException.
        var mem = (PSMemory)m;

        // Opens a 0x20-byte frame for S0, S1 and RA so the entity pointer kept in S1 survives the
        // calls below; the matching restore is at the end.
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x0014u, c.S1); c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x0018u, c.RA);
        mem.WriteU32(c.SP + 0x0010u, c.S0);
        // A zero half-word at +0x2C marks an entity that has not been set up, so the block below
        // runs before the per-call movement code.
        c.V0 = mem.ReadU16(c.S1 + 0x002Cu);
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u; c.A0 += 0x838u; c.RA = 0x801C0B74u;
            InitializeEntity_no2(c, m);
            // Bytes +0x18 and +0x19 are read before the stores so the ORs with 0x30 and 0x0C keep
            // their other bits.
            c.V1 = mem.ReadU8(c.S1 + 0x0018u);
            c.V0 = 0x0002u; mem.WriteU16(c.S1 + 0x0054u, (ushort)c.V0);
            c.V0 = 0x81B6u; mem.WriteU16(c.S1 + 0x0016u, (ushort)c.V0);
            c.V0 = 0x0070u; mem.WriteU8(c.S1 + 0x006Cu, (byte)c.V0);
            c.V0 = 0x00C0u; mem.WriteU16(c.S1 + 0x0024u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 0x0019u);
            c.V1 |= 0x0030u; mem.WriteU8(c.S1 + 0x0018u, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 0x0084u);
            c.V0 |= 0x000Cu; mem.WriteU8(c.S1 + 0x0019u, (byte)c.V0);
            c.V0 = 0x0001u;
            // Byte +0x84 picks how the angle at +0x80 and the speed byte at +0x85 are adjusted: 1
            // may lower both, 2 turns the angle, and other values leave them unchanged.
            if (c.V1 == c.V0)
            {
                c.V0 = 0x0002u;
                c.V0 = mem.ReadU8(c.S1 + 0x0085u);
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                c.A0 = 0x2AAA0000u;
                // Runs only when +0x85 is 4 or more: adding 0xFD and keeping the low byte
                // subtracts 3, and 0x800 is taken off the angle; e.g. 5 becomes 2.
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU8(c.S1 + 0x0085u); c.V1 = mem.ReadU16(c.S1 + 0x0080u);
                    c.V0 += 0x00FDu; c.V1 -= 0x0800u;
                    mem.WriteU8(c.S1 + 0x0085u, (byte)c.V0); mem.WriteU16(c.S1 + 0x0080u, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 0x0002u; c.A0 = 0x2AAA0000u;
                if (c.V1 == c.V0)
                {
                    // Turns the angle by +0x85 times 192 (V0*2+V0 is 3x, then shifting left by 6
                    // is 64x); e.g. 3 adds 576.
                    c.V0 = mem.ReadU8(c.S1 + 0x0085u);
                    c.V1 = c.V0 << 1; c.V1 += c.V0; c.V0 = mem.ReadU16(c.S1 + 0x0080u);
                    c.V1 <<= 6; c.V0 += c.V1; mem.WriteU16(c.S1 + 0x0080u, (ushort)c.V0);
                }
            }
            // Speed: +0x85 times 320 (times 5, then shifted left by 6), multiplied by 0x2AAAAAAB
            // with the high word shifted right by 2, divides by 24 without a divide instruction;
            // e.g. 2 gives 640, high word 106, speed 26.
            c.V0 = mem.ReadU8(c.S1 + 0x0085u);
            c.A0 |= 0xAAABu;
            c.V1 = c.V0 << 2; c.V1 += c.V0; c.V1 <<= 6;
            long toA1_252 = (long)(int)c.V1 * (long)(int)c.A0; c.LO = (uint)toA1_252; c.HI = (uint)(toA1_252 >> 32);
            // The angle is masked to 0..0xFFF and copied to +0x1E before rsin and rcos read it, so
            // a step that went below zero wraps into range; e.g. 0x400 minus 0x800 is 0xFC00,
            // which becomes 0xC00.
            c.V0 = mem.ReadU16(c.S1 + 0x0080u); c.V0 &= 0x0FFFu; mem.WriteU16(c.S1 + 0x0080u, (ushort)c.V0);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x0080u);
            // V1 becomes the sign of the product operand, 0 or -1; subtracting it below rounds the
            // quotient toward zero.
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16(c.S1 + 0x001Eu, (ushort)c.V0);
            c.S0 = c.HI; c.S0 = (uint)((int)c.S0 >> 2); c.S0 -= c.V1;
            // rsin's result in V0 times the speed in S0 gives the word at +0x08; only the low 32
            // bits of the product are kept.
            c.RA = 0x801C0C60u; SoTN_main.rsin(c, m);
            long arg3_83 = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)arg3_83; c.HI = (uint)(arg3_83 >> 32);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x0080u);
            c.V0 = c.LO; mem.WriteU32(c.S1 + 0x0008u, c.V0);
            // The rcos product is negated before it is stored at +0x0C, so a positive cosine gives
            // a negative value there.
            c.RA = 0x801C0C74u; SoTN_main.rcos(c, m);
            long toA1_321 = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)toA1_321; c.HI = (uint)(toA1_321 >> 32);
            c.V0 = c.LO; c.V0 = 0u - c.V0; mem.WriteU32(c.S1 + 0x000Cu, c.V0);
        }
        // Once the half-word at +0x50 reaches 13, every call scales the words at +0x08 and +0x0C
        // by about three quarters. Each is divided by 4, rounding toward zero because 3 is added
        // to a negative value before the shift, then multiplied by 3. For example, 10 gives 6 and
        // -10 gives -6.
        c.V0 = mem.ReadU16(c.S1 + 0x0050u);
        c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = mem.ReadU32(c.S1 + 0x0008u); if ((int)c.V1 < 0) c.V1 += 0x3u; c.V1 = (uint)((int)c.V1 >> 2); c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 0x000Cu); c.V0 += c.V1;
            // +0x08 is stored on both paths; the branch only adds the rounding bias to the +0x0C
            // value when it is negative.
            if ((int)c.A0 > -1) { mem.WriteU32(c.S1 + 0x0008u, c.V0); }
            else { mem.WriteU32(c.S1 + 0x0008u, c.V0); c.A0 += 0x3u; }
            c.V1 = (uint)((int)c.A0 >> 2); c.V0 = c.V1 << 1; c.V0 += c.V1; mem.WriteU32(c.S1 + 0x000Cu, c.V0);
        }
        // MoveEntity_no2 is reached on every call, after the first-step setup and any scaling.
        c.RA = 0x801C0CE0u; MoveEntity_no2(c, m);
        // The routine at 0x801BBC5C is reached through the dispatcher with a fixed address in A0
        // and the entity in A1; a zero in V0 leads to DestroyEntity_no2 for this entity.
        c.A0 = 0x80180000u; c.A0 += 0x1884u; c.A1 = c.S1; c.RA = 0x801C0CF0u;
        Dispatcher.Call(c, m, 0x801BBC5Cu);
        if (c.V0 == 0u) {
            c.A0 = c.S1; c.RA = 0x801C0D00u; DestroyEntity_no2(c, m);
        }
        // Restores RA, S1 and S0 from the slots written at entry and pops the frame.
        c.RA = mem.ReadU32(c.SP + 0x0018u); c.S1 = mem.ReadU32(c.SP + 0x0014u); c.S0 = mem.ReadU32(c.SP + 0x0010u);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_no2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // The 0x80-byte frame holds S0–S7, FP and RA at 0x58–0x7C, outgoing arguments at
        // 0x10–0x24, two result words at 0x28 and 0x2C, a piece counter at 0x30 and spills at
        // 0x38–0x50. Arguments five to eight sit just above the frame: the source block at 0x90,
        // the depth at 0x94, the output pointer at 0x98 and the scratch buffer at 0x9C.
        c.SP -= 0x80;
        c.T0 = c.A0; c.T3 = mem.ReadU32(c.SP + 0x0098u); c.T4 = mem.ReadU32(c.SP + 0x009Cu);
        c.T5 = mem.ReadU32(c.SP + 0x0090u);
        c.T1 = c.A1;
        mem.WriteU32(c.SP + 0x007Cu, c.RA); mem.WriteU32(c.SP + 0x0078u, c.FP);
        mem.WriteU32(c.SP + 0x0074u, c.S7); mem.WriteU32(c.SP + 0x0070u, c.S6);
        mem.WriteU32(c.SP + 0x006Cu, c.S5); mem.WriteU32(c.SP + 0x0068u, c.S4);
        mem.WriteU32(c.SP + 0x0064u, c.S3); mem.WriteU32(c.SP + 0x0060u, c.S2);
        mem.WriteU32(c.SP + 0x005Cu, c.S1);
        // A zero output pointer returns 0 at once; this also makes every recursive call made after
        // the chain has run out return 0.
        if (c.T3 == 0u) {
            mem.WriteU32(c.SP + 0x0058u, c.S0);
            c.V0 = 0u;
        } else {
            mem.WriteU32(c.SP + 0x0058u, c.S0);
            // This level's scratch from T2 holds 52 bytes for a copy of the source, then 72 bytes
            // at S5 for a 3x3 grid of 8-byte vertices, then 20 bytes at S6 for a 3x3 grid of byte
            // pairs. T4 ends 144 bytes on and is handed to the next level.
            c.T2 = c.T4; c.T4 += 52; c.S5 = c.T4; c.T4 += 72;
            // Unaligned left/right word loads and stores copy the four corner vertices, so A0–A3
            // need not be word-aligned. The corners land in grid slots 0, 2, 6 and 8 (offsets
            // 0x00, 0x10, 0x30, 0x40).
            c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 0x0003u); c.V0 = mem.ReadWordRight(c.V0, c.T0 + 0x0000u);
            c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 0x0007u); c.V1 = mem.ReadWordRight(c.V1, c.T0 + 0x0004u);
            mem.WriteWordLeft(c.S5 + 0x0003u, c.V0); mem.WriteWordRight(c.S5 + 0x0000u, c.V0);
            mem.WriteWordLeft(c.S5 + 0x0007u, c.V1); mem.WriteWordRight(c.S5 + 0x0004u, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 0x0003u); c.V0 = mem.ReadWordRight(c.V0, c.T1 + 0x0000u);
            c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 0x0007u); c.V1 = mem.ReadWordRight(c.V1, c.T1 + 0x0004u);
            mem.WriteWordLeft(c.S5 + 0x0013u, c.V0); mem.WriteWordRight(c.S5 + 0x0010u, c.V0);
            mem.WriteWordLeft(c.S5 + 0x0017u, c.V1); mem.WriteWordRight(c.S5 + 0x0014u, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 0x0003u); c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0x0000u);
            c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 0x0007u); c.V1 = mem.ReadWordRight(c.V1, c.A2 + 0x0004u);
            mem.WriteWordLeft(c.S5 + 0x0033u, c.V0); mem.WriteWordRight(c.S5 + 0x0030u, c.V0);
            mem.WriteWordLeft(c.S5 + 0x0037u, c.V1); mem.WriteWordRight(c.S5 + 0x0034u, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 0x0003u); c.V0 = mem.ReadWordRight(c.V0, c.A3 + 0x0000u);
            c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 0x0007u); c.V1 = mem.ReadWordRight(c.V1, c.A3 + 0x0004u);
            mem.WriteWordLeft(c.S5 + 0x0043u, c.V0); mem.WriteWordRight(c.S5 + 0x0040u, c.V0);
            mem.WriteWordLeft(c.S5 + 0x0047u, c.V1); mem.WriteWordRight(c.S5 + 0x0044u, c.V1);
            c.S6 = c.T4; c.T4 += 20; c.A3 = c.T2; c.A2 = c.T5;
            // T0 marks source+0x30, the end test of the 16-byte copy loop below.
            c.T0 = c.A2 + 0x30u;
            // Each edge midpoint is the mean (a+b+1)>>1 of two corners per 16-bit component: slot
            // 1 from slots 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, and slot 5 from 2
            // and 8. The arithmetic shift rounds halves upward; e.g. 3 and 4 give 4, and -3 and -4
            // give -3.
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0000u);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0010u);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0012u);
            c.V0 += c.V1; c.V0 += 1u;
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0002u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x0008u, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0004u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0014u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU16(c.S5 + 0x000Au, (ushort)c.V1);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0030u);
            c.V0 += c.A0; c.V0 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0040u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x000Cu, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0032u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0042u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU16(c.S5 + 0x0038u, (ushort)c.V1);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0034u);
            c.V0 += c.A0; c.V0 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0044u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x003Au, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0000u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0030u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU16(c.S5 + 0x003Cu, (ushort)c.V1);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0002u);
            c.V0 += c.A0; c.V0 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0032u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x0018u, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0004u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0034u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU16(c.S5 + 0x001Au, (ushort)c.V1);
            c.V0 += c.A0; c.V0 += 1u; c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x001Cu, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0010u);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0040u);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0042u);
            c.V0 += c.V1; c.V0 += 1u;
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0012u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x0028u, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0014u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0044u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU16(c.S5 + 0x002Au, (ushort)c.V1);
            // The centre, slot 4 at 0x20, is the mean of slots 3 and 5, so those two must be
            // written first.
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0018u);
            c.V0 += c.A0; c.V0 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x0028u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x002Cu, (ushort)c.V0);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x002Au);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x001Au);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU16(c.S5 + 0x0020u, (ushort)c.V1);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x002Cu);
            c.A0 += c.V0; c.A0 += 1u;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S5 + 0x001Cu);
            c.A0 = (uint)((int)c.A0 >> 1); mem.WriteU16(c.S5 + 0x0022u, (ushort)c.A0);
            c.V0 += c.V1; c.V0 += 1u; c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU16(c.S5 + 0x0024u, (ushort)c.V0);
            // The byte pairs at offsets 12, 24, 36 and 48 of the source become the corners of the
            // pair grid at S6, in slots 0, 2, 6 and 8 at two bytes per slot.
            c.V0 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 12u);
            c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 13u);
            mem.WriteU8(c.S6 + 0x0, (byte)c.V0); mem.WriteU8(c.S6 + 0x1, (byte)c.V1);
            c.V0 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 24u);
            c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 25u);
            mem.WriteU8(c.S6 + 0x4, (byte)c.V0); mem.WriteU8(c.S6 + 0x5, (byte)c.V1);
            c.V0 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 36u);
            c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 37u);
            mem.WriteU8(c.S6 + 0xC, (byte)c.V0); mem.WriteU8(c.S6 + 0xD, (byte)c.V1);
            c.V0 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 48u);
            c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.T5 + 49u);
            mem.WriteU8(c.S6 + 0x10, (byte)c.V0); mem.WriteU8(c.S6 + 0x11, (byte)c.V1);
            // Pair midpoints use the same (a+b+1)>>1 rule on unsigned bytes in the same slot
            // pattern, with the centre pair at 0x8/0x9 built last from slots 3 and 5; e.g. 10 and
            // 13 give 12.
            c.V0 = mem.ReadU8(c.S6 + 0x0000u);
            c.V1 = mem.ReadU8(c.S6 + 0x0004u);
            c.A0 = mem.ReadU8(c.S6 + 0x0005u);
            c.V0 += c.V1; c.V0 += 1u;
            c.V1 = mem.ReadU8(c.S6 + 0x0001u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU8(c.S6 + 0x0002u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 0x000Cu);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = mem.ReadU8(c.S6 + 0x0010u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU8(c.S6 + 0x0003u, (byte)c.V1);
            c.V0 += c.A0; c.V0 += 1u; c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU8(c.S6 + 0x000Eu, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 0x000Du);
            c.V1 = mem.ReadU8(c.S6 + 0x0011u);
            c.A0 = mem.ReadU8(c.S6 + 0x000Cu);
            c.V0 += c.V1; c.V0 += 1u;
            c.V1 = mem.ReadU8(c.S6 + 0x0000u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU8(c.S6 + 0x000Fu, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 0x0001u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = mem.ReadU8(c.S6 + 0x000Du);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU8(c.S6 + 0x0006u, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S6 + 0x0004u);
            c.V0 += c.A0; c.V0 += 1u;
            c.A0 = mem.ReadU8(c.S6 + 0x0010u);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU8(c.S6 + 0x0007u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 0x0005u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = mem.ReadU8(c.S6 + 0x0011u);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU8(c.S6 + 0x000Au, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S6 + 0x0006u);
            c.V0 += c.A0; c.V0 += 1u;
            c.A0 = mem.ReadU8(c.S6 + 0x000Au);
            c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU8(c.S6 + 0x000Bu, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S6 + 0x0007u);
            c.V1 += c.A0; c.V1 += 1u;
            c.A0 = mem.ReadU8(c.S6 + 0x000Bu);
            c.V1 = (uint)((int)c.V1 >> 1); mem.WriteU8(c.S6 + 0x0008u, (byte)c.V1);
            c.V0 += c.A0; c.V0 += 1u; c.V0 = (uint)((int)c.V0 >> 1); mem.WriteU8(c.S6 + 0x0009u, (byte)c.V0);
            // Copies 48 bytes of the source to the start of scratch in 16-byte steps; one more
            // word after the loop makes 52 in all.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2 + 0x0000u); c.V1 = mem.ReadU32(c.A2 + 0x0004u);
                c.A0 = mem.ReadU32(c.A2 + 0x0008u); c.A1 = mem.ReadU32(c.A2 + 0x000Cu);
                mem.WriteU32(c.A3 + 0x0000u, c.V0); mem.WriteU32(c.A3 + 0x0004u, c.V1);
                mem.WriteU32(c.A3 + 0x0008u, c.A0); mem.WriteU32(c.A3 + 0x000Cu, c.A1);
                c.A2 += 16; if (c.A2 == c.T0) break;
                c.A3 += 16;
            }
            c.A3 += 16;
            c.V0 = mem.ReadU32(c.A2 + 0x0000u); mem.WriteU32(c.A3 + 0x0000u, c.V0);
            // S4 walks a fixed table of four 16-bit grid indices per piece; the counter at SP+0x30
            // allows at most four pieces.
            c.S4 = 0x80180000u; c.S4 += 0x19F4u;
            mem.WriteU32(c.SP + 0x0030u, 0u);
            // SP+0x38 keeps T2+48, the end test for each 52-byte copy into an output block.
            c.T6 = c.T2 + 48u; mem.WriteU32(c.SP + 0x0038u, c.T6);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = (uint)(int)(short)mem.ReadU16(c.S4);
                c.S4 += 2; c.S1 = (uint)(int)(short)mem.ReadU16(c.S4);
                c.S4 += 2; c.S2 = (uint)(int)(short)mem.ReadU16(c.S4);
                c.S4 += 2; c.S3 = (uint)(int)(short)mem.ReadU16(c.S4);
                c.S4 += 2;
                // Outgoing arguments five to ten for RotTransPers4: pointers to scratch-copy words
                // at +0x08, +0x14, +0x20 and +0x2C, then the result words at SP+0x28 and SP+0x2C.
                c.V0 = c.T2 + 0x0008u; mem.WriteU32(c.SP + 0x0010u, c.V0);
                c.V0 = c.T2 + 0x0014u; mem.WriteU32(c.SP + 0x0014u, c.V0);
                c.V0 = c.T2 + 0x0020u; mem.WriteU32(c.SP + 0x0018u, c.V0);
                c.V0 = c.T2 + 0x002Cu; mem.WriteU32(c.SP + 0x001Cu, c.V0);
                c.V0 = c.SP + 0x0028u; mem.WriteU32(c.SP + 0x0020u, c.V0);
                c.V0 = c.SP + 0x002Cu; mem.WriteU32(c.SP + 0x0024u, c.V0);
                // T2, T3 and T4 are spilled around the call, and T0 and T1 just below, then all
                // are reloaded afterward.
                mem.WriteU32(c.SP + 0x0048u, c.T2); mem.WriteU32(c.SP + 0x004Cu, c.T3);
                mem.WriteU32(c.SP + 0x0050u, c.T4);
                // Each index times 8 selects a vertex in the grid at S5; e.g. index 4 gives
                // S5+0x20, the centre.
                c.V0 = c.S0 << 3; c.T1 = c.S5 + c.V0; c.A0 = c.T1;
                c.V0 = c.S1 << 3; c.T0 = c.S5 + c.V0; c.A1 = c.T0;
                c.V0 = c.S2 << 3; c.FP = c.S5 + c.V0; c.A2 = c.FP;
                c.V0 = c.S3 << 3; c.S7 = c.S5 + c.V0; c.A3 = c.S7;
                mem.WriteU32(c.SP + 0x0040u, c.T0); mem.WriteU32(c.SP + 0x0044u, c.T1);
                c.RA = 0x801C117Cu; SoTN_main.RotTransPers4(c, m);
                // Each index times 2 selects a pair in the grid at S6, copied into the scratch
                // copy at +0x0C, +0x18, +0x24 and +0x30.
                c.S0 <<= 1; c.S0 += c.S6;
                c.S1 <<= 1; c.S1 += c.S6;
                c.S2 <<= 1; c.S2 += c.S6;
                c.S3 <<= 1; c.T2 = mem.ReadU32(c.SP + 0x0048u);
                c.S3 += c.S6;
                c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.S0 + 0x0000u);
                c.A0 = (uint)(int)(sbyte)mem.ReadU8(c.S0 + 0x0001u);
                mem.WriteU8(c.T2 + 0x000Cu, (byte)c.V1); mem.WriteU8(c.T2 + 0x000Du, (byte)c.A0);
                c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.S1 + 0x0000u);
                c.A0 = (uint)(int)(sbyte)mem.ReadU8(c.S1 + 0x0001u);
                mem.WriteU8(c.T2 + 0x0018u, (byte)c.V1); mem.WriteU8(c.T2 + 0x0019u, (byte)c.A0);
                c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.S2 + 0x0000u);
                c.A0 = (uint)(int)(sbyte)mem.ReadU8(c.S2 + 0x0001u);
                mem.WriteU8(c.T2 + 0x0024u, (byte)c.V1); mem.WriteU8(c.T2 + 0x0025u, (byte)c.A0);
                c.V1 = (uint)(int)(sbyte)mem.ReadU8(c.S3 + 0x0000u);
                c.A0 = (uint)(int)(sbyte)mem.ReadU8(c.S3 + 0x0001u);
                mem.WriteU8(c.T2 + 0x0030u, (byte)c.V1); mem.WriteU8(c.T2 + 0x0031u, (byte)c.A0);
                // V1 keeps RotTransPers4's return value for the depth-1 test; V0 = 1 is the depth
                // it compares against.
                c.V1 = c.V0; c.V0 = 0x0001u;
                c.T0 = mem.ReadU32(c.SP + 0x0040u);
                c.T1 = mem.ReadU32(c.SP + 0x0044u);
                c.T3 = mem.ReadU32(c.SP + 0x004Cu);
                c.T6 = mem.ReadU32(c.SP + 0x0094u);
                c.T4 = mem.ReadU32(c.SP + 0x0050u);
                // Above depth 1, the piece's four vertex pointers recurse with this scratch copy
                // as the source, depth minus one, the current output pointer and the scratch past
                // this level. The pointer that call returns replaces T3.
                if (c.T6 != c.V0) {
                    c.A0 = c.T1;
                    c.A1 = c.T0; c.A2 = c.FP;
                    c.T6 = mem.ReadU32(c.SP + 0x0094u); c.A3 = c.S7;
                    mem.WriteU32(c.SP + 0x0010u, c.T2); mem.WriteU32(c.SP + 0x0018u, c.T3);
                    mem.WriteU32(c.SP + 0x001Cu, c.T4);
                    mem.WriteU32(c.SP + 0x0048u, c.T2); mem.WriteU32(c.SP + 0x0050u, c.T4);
                    c.V0 = c.T6 - 1u; mem.WriteU32(c.SP + 0x0014u, c.V0);
                    c.RA = 0x801C129Cu; UnkRecursivePrimFunc1_no2(c, m);
                    c.T3 = c.V0; c.T4 = mem.ReadU32(c.SP + 0x0050u); c.T2 = mem.ReadU32(c.SP + 0x0048u);
                } else {
                    // At depth 1 a piece is written out only when RotTransPers4 returned a
                    // positive value; otherwise T3 stays where it is.
                    c.A0 = c.T1;
                    if ((int)c.V1 <= 0) { c.A3 = c.T3; }
                    else {
                        c.A3 = c.T3;
                        // The first word of the output block is read before the 52-byte copy and
                        // written back after it, so the copy does not change that word. That word
                        // then becomes the next output pointer.
                        c.T0 = mem.ReadU32(c.T3); c.A2 = c.T2;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU32(c.A2 + 0x0000u); c.V1 = mem.ReadU32(c.A2 + 0x0004u);
                            c.A0 = mem.ReadU32(c.A2 + 0x0008u); c.A1 = mem.ReadU32(c.A2 + 0x000Cu);
                            mem.WriteU32(c.A3 + 0x0000u, c.V0); mem.WriteU32(c.A3 + 0x0004u, c.V1);
                            mem.WriteU32(c.A3 + 0x0008u, c.A0); mem.WriteU32(c.A3 + 0x000Cu, c.A1);
                            c.A2 += 16; c.T6 = mem.ReadU32(c.SP + 0x0038u); if (c.A2 == c.T6) break; c.A3 += 16;
                        }
                        c.A3 += 16;
                        c.V0 = mem.ReadU32(c.A2 + 0x0000u); mem.WriteU32(c.A3 + 0x0000u, c.V0);
                        mem.WriteU32(c.T3 + 0x0000u, c.T0);
                        c.T3 = c.T0;
                        // A zero next pointer leaves the piece loop at once with V0 = 0, skipping
                        // any remaining pieces.
                        if (c.T3 == 0u) { c.V0 = 0u; break; }
                    }
                }
                c.T6 = mem.ReadU32(c.SP + 0x0030u); c.T6 += 1u;
                c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                if (c.V0 != 0u) { mem.WriteU32(c.SP + 0x0030u, c.T6); continue; }
                mem.WriteU32(c.SP + 0x0030u, c.T6);
                // After all four pieces the caller gets back the first output block still unused.
                c.V0 = c.T3;
                break;
            }
        }
        // Restores every saved register from the frame and pops it.
        c.RA = mem.ReadU32(c.SP + 0x007Cu); c.FP = mem.ReadU32(c.SP + 0x0078u);
        c.S7 = mem.ReadU32(c.SP + 0x0074u); c.S6 = mem.ReadU32(c.SP + 0x0070u);
        c.S5 = mem.ReadU32(c.SP + 0x006Cu); c.S4 = mem.ReadU32(c.SP + 0x0068u);
        c.S3 = mem.ReadU32(c.SP + 0x0064u); c.S2 = mem.ReadU32(c.SP + 0x0060u);
        c.S1 = mem.ReadU32(c.SP + 0x005Cu); c.S0 = mem.ReadU32(c.SP + 0x0058u);
        c.SP += 0x80;
    }
}
