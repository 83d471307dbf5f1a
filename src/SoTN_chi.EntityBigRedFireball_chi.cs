/*
 * Runs two routines over guest memory through the CpuContext register file: a per-frame update for
 * a fireball entity, and a recursive routine that splits a four-vertex primitive into a 3x3 grid
 * and emits its four sub-quads. Both follow the MIPS calling convention by hand. Registers carry
 * arguments and results, and callee-saved registers are spilled into a frame cut from SP and
 * restored before return. Arguments past the fourth are read from the caller's slots just above
 * that frame. The fireball update sets its velocity once from an angle and a speed, then hands off
 * to movement, animation and destroy helpers. The primitive routine transforms each sub-quad with
 * RotTransPers4 and copies finished primitives into a linked chain supplied by the caller.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // A 32-byte frame holds S1, RA and S0. S1 keeps the entity pointer and S0 the speed across
        // the helper calls below.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // The setup block runs only while the halfword at +44 is zero; nothing in this routine
        // changes that halfword.
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if ((int)c.V0 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1576u;
            c.RA = 2149212884u;
            InitializeEntity_chi(c, mem);
            // The flag bytes at +24 and +25 get bits 0x30 and 0x0C ORed in; their other bits are
            // kept.
            c.V1 = mem.ReadU8(c.S1 + 24u);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 33206u;
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 112u;
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 25u);
            c.V1 = c.V1 | 48u;
            mem.WriteU8(c.S1 + 24u, (byte)c.V1);
            // The byte at +132 picks an adjustment to the byte at +133 and the angle at +128:
            // value 1 goes to the threshold check, value 2 to the angle offset, and any other
            // value adjusts nothing.
            c.V1 = mem.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 | 12u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 1u;
            if ((int)c.V1 == (int)c.V0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                if ((int)c.V1 == (int)c.V0)
                {
                    c.A0 = 715784192u;
                    goto l_800DAC5C;
                }
                c.A0 = 715784192u;
                goto l_800DAC78;
            }
            // Mode 1: a +133 value below 4 is left alone. Otherwise the byte drops by 3 (adding
            // 253 wraps in 8 bits) and the angle drops by 2048, e.g. 5 becomes 2 and an angle of
            // 3000 becomes 952. The speed below then uses the reduced byte.
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V0 = c.V0 < 4u ? 1u : 0u;
            if ((int)c.V0 != 0)
            {
                c.A0 = 715784192u;
                goto l_800DAC78;
            }
            c.A0 = 715784192u;
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V1 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 253u;
            c.V1 = c.V1 - 2048u;
            mem.WriteU8(c.S1 + 133u, (byte)c.V0);
            mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto l_800DAC78;
            l_800DAC5C:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V1 = c.V1 << 6;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            l_800DAC78:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            // A0 ends up as 715827883. The signed high word of V1 times this value, shifted right
            // by 2 and minus V1's sign bit, is the speed in S0. Example: byte 4 gives V1 = 4*320 =
            // 1280, HI = 213, 213>>2 = 53, so S0 = 53.
            c.A0 = c.A0 | 43691u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            {
                long _m = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)_m;
                c.HI = (uint)(_m >> 32);
            };
            c.V0 = mem.ReadU16(c.S1 + 128u);
            // The angle is wrapped into 0..4095, stored back at +128 and copied to +30, e.g. 4200
            // becomes 104.
            c.V0 = c.V0 & 4095u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            // rsin gets the angle sign-extended. S0 is callee-saved, so the speed survives the
            // call.
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 2149213120u;
            SoTN_main.rsin(c, mem);
            {
                // X velocity at +8 is the speed times the rsin result, keeping the low 32 bits.
                long _m = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)_m;
                c.HI = (uint)(_m >> 32);
            };
            // The angle is reloaded because argument registers are not preserved across the rsin
            // call.
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            c.V0 = c.LO;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149213140u;
            SoTN_main.rcos(c, mem);
            {
                long _m = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)_m;
                c.HI = (uint)(_m >> 32);
            };
            c.V0 = c.LO;
            // Y velocity at +12 is the negated product of speed and the rcos result.
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        // Once the halfword at +80 reaches 13, both velocities are scaled to three quarters every
        // frame. A negative value gets 3 added before the arithmetic shift so the quarter rounds
        // toward zero: 10 becomes 6 and -10 becomes -6, where a plain shift would give -9.
        c.V0 = mem.ReadU16(c.S1 + 80u);
        c.V0 = c.V0 < 13u ? 1u : 0u;
        if ((int)c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3u;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0)
            {
                // Both arms store the new X velocity; only a negative Y value gets the +3 bias.
                mem.WriteU32(c.S1 + 8u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.A0 = c.A0 + 3u;
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12u, c.V0);
        }
        c.RA = 2149213248u;
        // Movement comes first. Then AnimateEntity_chi runs with a fixed table address in A0 and
        // the entity in A1. A zero result from it sends the entity to DestroyEntity_chi.
        MoveEntity_chi(c, mem);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4732u;
        c.A1 = c.S1;
        c.RA = 2149213264u;
        AnimateEntity_chi(c, mem);
        if ((int)c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 2149213280u;
            DestroyEntity_chi(c, mem);
        }
        // The epilogue restores the saved registers and releases the frame.
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_chi(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // A 128-byte frame. SP+144, +148, +152 and +156 are the caller's fifth to eighth argument
        // slots: the source primitive (T5), the levels left (read later), the next output element
        // (T3) and a scratch buffer (T4).
        c.SP = c.SP - 128u;
        c.T0 = c.A0;
        c.T3 = mem.ReadU32(c.SP + 152u);
        c.T4 = mem.ReadU32(c.SP + 156u);
        c.T5 = mem.ReadU32(c.SP + 144u);
        c.T1 = c.A1;
        mem.WriteU32(c.SP + 124u, c.RA);
        mem.WriteU32(c.SP + 120u, c.FP);
        mem.WriteU32(c.SP + 116u, c.S7);
        mem.WriteU32(c.SP + 112u, c.S6);
        mem.WriteU32(c.SP + 108u, c.S5);
        mem.WriteU32(c.SP + 104u, c.S4);
        mem.WriteU32(c.SP + 100u, c.S3);
        mem.WriteU32(c.SP + 96u, c.S2);
        mem.WriteU32(c.SP + 92u, c.S1);
        // A null output element returns 0 at once. S0 is spilled on both paths so the shared
        // epilogue can restore it.
        if ((int)c.T3 == 0)
        {
            mem.WriteU32(c.SP + 88u, c.S0);
            goto l_800EC664;
        }
        mem.WriteU32(c.SP + 88u, c.S0);
        // Scratch layout from the eighth argument: T2 at +0 is a 52-byte working copy of the
        // primitive, S5 at +52 is a 3x3 grid of 8-byte vertices (72 bytes), and S6 at +124 is a
        // 3x3 grid of u,v byte pairs. T4 ends at +144, and that is the scratch handed to child
        // calls.
        c.T2 = c.T4;
        c.T4 = c.T4 + 52u;
        c.S5 = c.T4;
        c.T4 = c.T4 + 72u;
        // Each corner vertex is copied as two possibly unaligned words through left/right pairs.
        // A0, A1, A2 and A3 land in grid cells 0, 2, 6 and 8 (offsets 0, 16, 48, 64).
        c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.T0);
        c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4u);
        mem.WriteWordLeft(c.S5 + 3u, c.V0);
        mem.WriteWordRight(c.S5, c.V0);
        mem.WriteWordLeft(c.S5 + 7u, c.V1);
        mem.WriteWordRight(c.S5 + 4u, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.T1);
        c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4u);
        mem.WriteWordLeft(c.S5 + 19u, c.V0);
        mem.WriteWordRight(c.S5 + 16u, c.V0);
        mem.WriteWordLeft(c.S5 + 23u, c.V1);
        mem.WriteWordRight(c.S5 + 20u, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A2);
        c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4u);
        mem.WriteWordLeft(c.S5 + 51u, c.V0);
        mem.WriteWordRight(c.S5 + 48u, c.V0);
        mem.WriteWordLeft(c.S5 + 55u, c.V1);
        mem.WriteWordRight(c.S5 + 52u, c.V1);
        c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A3);
        c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4u);
        mem.WriteWordLeft(c.S5 + 67u, c.V0);
        mem.WriteWordRight(c.S5 + 64u, c.V0);
        mem.WriteWordLeft(c.S5 + 71u, c.V1);
        mem.WriteWordRight(c.S5 + 68u, c.V1);
        c.S6 = c.T4;
        c.T4 = c.T4 + 20u;
        // A2 and A3 are set up for the 52-byte copy of the source primitive into T2 below; T0
        // marks source+48.
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 48u;
        // Edge midpoints: each of x, y, z (halfwords +0, +2, +4) becomes (a+b+1)>>1 on signed
        // values. For example 3 and 6 give 5, and -3 and -6 give -4. Cell 1 comes from cells 0 and
        // 2, cell 7 from 6 and 8, cell 3 from 0 and 6, and cell 5 from 2 and 8. The fourth
        // halfword is not averaged.
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 16u);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 18u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 8u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 20u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 10u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 48u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 64u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 12u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 50u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 56u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 52u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 58u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 48u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 60u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 50u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 24u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 52u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 26u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 28u, (ushort)c.V0);
        // The centre cell 4 averages cells 3 and 5, so it must follow their computation.
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 16u);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 64u);
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 18u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 40u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 20u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 42u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 24u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 40u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 44u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 42u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 26u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S5 + 32u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 44u);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1u;
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 28u);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S5 + 34u, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S5 + 36u, (ushort)c.V0);
        // u,v pairs from source bytes +12/13, +24/25, +36/37 and +48/49 go to pair cells 0, 2, 6
        // and 8. They are averaged in the same cell pattern, but unsigned here; e.g. 250 and 255
        // give 253.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 12u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 13u);
        mem.WriteU8(c.S6, (byte)c.V0);
        mem.WriteU8(c.S6 + 1u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 24u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 25u);
        mem.WriteU8(c.S6 + 4u, (byte)c.V0);
        mem.WriteU8(c.S6 + 5u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 36u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 37u);
        mem.WriteU8(c.S6 + 12u, (byte)c.V0);
        mem.WriteU8(c.S6 + 13u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 48u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 49u);
        mem.WriteU8(c.S6 + 16u, (byte)c.V0);
        mem.WriteU8(c.S6 + 17u, (byte)c.V1);
        c.V0 = mem.ReadU8(c.S6);
        c.V1 = mem.ReadU8(c.S6 + 4u);
        c.A0 = mem.ReadU8(c.S6 + 5u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = mem.ReadU8(c.S6 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 2u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 12u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S6 + 16u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 3u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 14u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 13u);
        c.V1 = mem.ReadU8(c.S6 + 17u);
        c.A0 = mem.ReadU8(c.S6 + 12u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = mem.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 15u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 1u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S6 + 13u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 6u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S6 + 4u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S6 + 16u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 7u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 5u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S6 + 17u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 10u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S6 + 6u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S6 + 10u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 11u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S6 + 7u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S6 + 11u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S6 + 8u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S6 + 9u, (byte)c.V0);
        // The loop copies 16-byte blocks until A2 reaches source+48, then one more word, 52 bytes
        // in all. A3 is stepped after the break because the loop exits before stepping it.
        while (true)
        {
            Interrupts.Poll(c, mem);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if ((int)c.A2 == (int)c.T0)
            {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        // S4 walks a table of halfword cell indices at a fixed address, four per sub-quad. SP+48
        // counts sub-quads 0..3, and SP+56 holds T2+48 as the end mark for output copies.
        c.S4 = 2149056512u;
        c.S4 = c.S4 + 5100u;
        mem.WriteU32(c.SP + 48u, 0u);
        c.T6 = c.T2 + 48u;
        mem.WriteU32(c.SP + 56u, c.T6);
        l_800EC610:
        Interrupts.Poll(c, mem);
        c.S0 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        c.S1 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        c.S2 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        c.S3 = (uint)(short)mem.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        // Stack arguments for RotTransPers4: screen-coordinate outputs at T2+8, +20, +32 and +44
        // of the working primitive, plus two outputs into this frame at SP+40 and SP+44. T2, T3
        // and T4 are spilled because temporaries do not survive the call.
        c.V0 = c.T2 + 8u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.T2 + 20u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.T2 + 32u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.T2 + 44u;
        mem.WriteU32(c.SP + 28u, c.V0);
        c.V0 = c.SP + 40u;
        mem.WriteU32(c.SP + 32u, c.V0);
        c.V0 = c.SP + 44u;
        mem.WriteU32(c.SP + 36u, c.V0);
        mem.WriteU32(c.SP + 72u, c.T2);
        mem.WriteU32(c.SP + 76u, c.T3);
        mem.WriteU32(c.SP + 80u, c.T4);
        // Each cell index times 8 gives a vertex pointer. T1, T0, FP and S7 are kept for a
        // possible recursive call, with T0 and T1 spilled across the transform.
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;
        mem.WriteU32(c.SP + 64u, c.T0);
        mem.WriteU32(c.SP + 68u, c.T1);
        c.RA = 2149214428u;
        SoTN_main.RotTransPers4(c, mem);
        // Each cell index times 2 gives a u,v pair pointer, and each pair is copied into the
        // working primitive's four u,v byte slots.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = mem.ReadU32(c.SP + 72u);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S0 + 1u);
        mem.WriteU8(c.T2 + 12u, (byte)c.V1);
        mem.WriteU8(c.T2 + 13u, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S1 + 1u);
        mem.WriteU8(c.T2 + 24u, (byte)c.V1);
        mem.WriteU8(c.T2 + 25u, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S2 + 1u);
        mem.WriteU8(c.T2 + 36u, (byte)c.V1);
        mem.WriteU8(c.T2 + 37u, (byte)c.A0);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S3 + 1u);
        mem.WriteU8(c.T2 + 48u, (byte)c.V1);
        mem.WriteU8(c.T2 + 49u, (byte)c.A0);
        // V1 keeps the transform result. If the levels-left argument is not 1, the routine
        // recurses with one fewer level; if it is 1, the sub-quad is emitted.
        c.V1 = c.V0;
        c.V0 = 1u;
        c.T0 = mem.ReadU32(c.SP + 64u);
        c.T1 = mem.ReadU32(c.SP + 68u);
        c.T3 = mem.ReadU32(c.SP + 76u);
        c.T6 = mem.ReadU32(c.SP + 148u);
        c.T4 = mem.ReadU32(c.SP + 80u);
        if ((int)c.T6 != (int)c.V0)
        {
            c.A0 = c.T1;
            goto l_800EC778;
        }
        c.A0 = c.T1;
        // A result of zero or below drops this sub-quad, and no output element is used.
        if ((int)c.V1 <= 0)
        {
            c.A3 = c.T3;
            goto l_800EC760;
        }
        c.A3 = c.T3;
        // Emitting saves the element's first word, copies the 52-byte working primitive over the
        // element, then puts the first word back so the chain link survives. T3 moves to that
        // link. Example: element A linked to B gets the new data, and T3 becomes B.
        c.T0 = mem.ReadU32(c.T3);
        c.A2 = c.T2;
        while (true)
        {
            Interrupts.Poll(c, mem);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            c.T6 = mem.ReadU32(c.SP + 56u);
            if ((int)c.A2 == (int)c.T6)
            {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        // A zero link means the chain is used up, so the routine returns 0.
        if ((int)c.T3 != 0)
        {
            goto l_800EC760;
        }
        l_800EC664:
        c.V0 = 0u;
        goto l_800EC798;
        l_800EC778:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = mem.ReadU32(c.SP + 148u);
        c.A3 = c.S7;
        mem.WriteU32(c.SP + 16u, c.T2);
        mem.WriteU32(c.SP + 24u, c.T3);
        mem.WriteU32(c.SP + 28u, c.T4);
        mem.WriteU32(c.SP + 72u, c.T2);
        mem.WriteU32(c.SP + 80u, c.T4);
        c.V0 = c.T6 - 1u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.RA = 2149214716u;
        UnkRecursivePrimFunc1_chi(c, mem);
        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 80u);
        c.T2 = mem.ReadU32(c.SP + 72u);
        l_800EC760:
        c.T6 = mem.ReadU32(c.SP + 48u);
        c.T6 = c.T6 + 1u;
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if ((int)c.V0 != 0)
        {
            mem.WriteU32(c.SP + 48u, c.T6);
            goto l_800EC610;
        }
        mem.WriteU32(c.SP + 48u, c.T6);
        c.V0 = c.T3;
        l_800EC798:
        c.RA = mem.ReadU32(c.SP + 124u);
        c.FP = mem.ReadU32(c.SP + 120u);
        c.S7 = mem.ReadU32(c.SP + 116u);
        c.S6 = mem.ReadU32(c.SP + 112u);
        c.S5 = mem.ReadU32(c.SP + 108u);
        c.S4 = mem.ReadU32(c.SP + 104u);
        c.S3 = mem.ReadU32(c.SP + 100u);
        c.S2 = mem.ReadU32(c.SP + 96u);
        c.S1 = mem.ReadU32(c.SP + 92u);
        c.S0 = mem.ReadU32(c.SP + 88u);
        c.SP = c.SP + 128u;
    }
}
