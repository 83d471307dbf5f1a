/*
 * Runs one update of an entity whose pointer arrives in A0 and stays in S2 for the whole call,
 * choosing its work by the step halfword at +0x2C. Step 0 sets the entity up and claims a 52-byte
 * record. Step 1 pushes it sideways while probing for collision. Step 2 moves it under a growing
 * vertical velocity while rotating four corner points, and step 3 only counts down. The record
 * index is kept at +0x64 and turned into the address index*52 + 0x80086FEC; the first word of each
 * record points to a second record that is edited too. The halfword at +0x7C is a counter: step 1
 * raises it, steps 2 and 3 lower it and pass the entity to the routine at 0x801B9DD4 when it
 * reaches zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_bo4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_EntitySubwpnKnife(CpuContext c, IMemory m){var ps = (PSMemory)m;
        c.SP -= 96; 
        ps.WriteU32(c.SP + 64, c.S2); 
        // S2 keeps the entity pointer across every dispatched call, which is why its old value was
        // saved first.
        c.S2 = c.A0; 
        ps.WriteU32(c.SP + 92, c.RA); 
        ps.WriteU32(c.SP + 88, c.FP); 
        ps.WriteU32(c.SP + 84, c.S7); 
        ps.WriteU32(c.SP + 80, c.S6); 
        ps.WriteU32(c.SP + 76, c.S5); 
        ps.WriteU32(c.SP + 72, c.S4); 
        ps.WriteU32(c.SP + 68, c.S3); 
        ps.WriteU32(c.SP + 60, c.S1); 
        ps.WriteU32(c.SP + 56, c.S0); 
        // The step halfword picks exactly one of the four branches below. Any other value falls
        // straight through to the epilogue with no change.
        c.V1 = (uint)ps.ReadU16(c.S2 + 0x2C);
        c.V0 = ((int)c.V1 < 0x2)?1u:0u;
        if (c.V0 == 0) c.V0 = (uint)(0x3);
        if (c.V1 == 0x0)
        {
            // A0 carries a fixed table address into InitializeEntity_bo4. Every call sets RA to
            // its return point first, because the called code reads it from the context.
            c.A0 = (uint)(0x80180000); 
            c.A0 += 0x428; 
            c.RA = (uint)(0x801D1870); 
            InitializeEntity_bo4(c, m);
            c.S0 = (uint)(0x801D0000); 
            c.S0 += 0x4D7C; 
            // The flag word at 0x801D4D7C is read here and tested again further down, so S0 keeps
            // its address.
            c.V0 = (uint)ps.ReadU32(c.S0);
            c.V0 &= 0x4000;
            c.A0 = (uint)(0x4); 
            if (c.V0 != 0)
            {
                // When bit 0x4000 is set, the signed halfword at +0x40 is halved with rounding
                // toward zero. Adding the sign bit before the arithmetic shift gives that
                // rounding, so -5 becomes (-5+1)>>1 = -2 and not -3.
                c.V0 = (uint)ps.ReadU16(c.S2 + 0x40);
                c.V0 <<= 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 >>= 31;
                c.V1 += c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S2 + 0x40, (ushort)(c.V1));
            }
            c.V0 = (uint)(0x80040000); 
            // The target is loaded from a pointer slot at 0x80040000-0x3848 and called with A0 = 4
            // and A1 = 2. Its return value is then treated as a signed 16-bit record index.
            c.V0 = (uint)ps.ReadU32(c.V0 - 0x3848); 
            c.A1 = (uint)(0x2); 
            c.RA = (uint)(0x801D18C0); 
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)(0xFFFFFFFF);
            // A result of -1 means no record was obtained. The -1 is still stored at +0x64 and the
            // entity goes straight to the 0x801B9DD4 routine.
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S2 + 0x64, c.V0); 
                c.A0 = c.S2;
                c.RA = (uint)(0x801D1FEC); 
                Dispatcher.Call(c, m, (uint)(0x801B9DD4));
            }
            else
            {
                ps.WriteU32(c.S2 + 0x64, c.V0); 
                c.V1 = (uint)(0x800000);
                c.V0 = (uint)ps.ReadU32(c.S2 + 0x34);
                c.S3 = (uint)(0x4); 
                // Bit 0x800000 is ORed into the 32-bit flags at +0x34, leaving the other bits as
                // they were.
                c.V0 |= c.V1; 
                ps.WriteU32(c.S2 + 0x34, c.V0); 
                c.V1 = (uint)(0x80070000); 
                c.V1 = (uint)ps.ReadU16(c.V1 + 0x62EC); 
                c.V0 = (uint)(0x8); 
                ps.WriteU8(c.S2 + 0x46, (byte)(c.V0)); 
                c.V0 = (uint)(0x5); 
                ps.WriteU8(c.S2 + 0x47, (byte)(c.V0)); 
                // +0x10 gets 4 from S3, and S3 also supplies the value written to 0x801D4D64 at
                // the end of this branch.
                ps.WriteU16(c.S2 + 0x10, (ushort)(c.S3)); 
                ps.WriteU16(c.S2 + 0x12, (ushort)(0x0)); 
                ps.WriteU16(c.S2 + 0x14, (ushort)(c.V1)); 
                c.V0 = (uint)ps.ReadU32(c.S0);
                c.V0 &= 0x20;
                c.A0 = (uint)(0x80000); 
                // The vertical halfword at +0x6 is lowered by 9 only when flag bit 0x20 is clear.
                if (c.V0 == 0)
                {
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x6);
                    c.V0 -= 0x9;
                    ps.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
                }
                c.V1 = (uint)ps.ReadU32(c.S2 + 0x64);
                // The shifts and adds multiply the index by 52: 3v, then 12v, then 13v, then 52v.
                // Index 2 therefore lands at 0x80086FEC + 104.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = (uint)(0x80080000);
                c.V1 += 0x6FEC;
                c.S1 = c.V0 + c.V1;
                c.V0 = (uint)(0x1C);
                ps.WriteU16(c.S1 + 0x1A, (ushort)(c.V0)); 
                c.V0 = (uint)(0x1AB);
                ps.WriteU16(c.S1 + 0xE, (ushort)(c.V0)); 
                c.V0 = (uint)(0x18);
                ps.WriteU8(c.S1 + 0x18, (byte)(c.V0)); 
                ps.WriteU8(c.S1 + 0xC, (byte)(c.V0)); 
                ps.WriteU8(c.S1 + 0x25, (byte)(c.V0)); 
                ps.WriteU8(c.S1 + 0xD, (byte)(c.V0)); 
                c.V0 = (uint)(0x20);
                ps.WriteU8(c.S1 + 0x30, (byte)(c.V0)); 
                ps.WriteU8(c.S1 + 0x24, (byte)(c.V0)); 
                ps.WriteU8(c.S1 + 0x31, (byte)(0x0)); 
                ps.WriteU8(c.S1 + 0x19, (byte)(0x0)); 
                c.V0 = (uint)(0x80070000); 
                c.V0 = (uint)ps.ReadU16(c.V0 + 0x62FC); 
                c.V1 = (uint)(0xA);
                ps.WriteU16(c.S1 + 0x32, (ushort)(c.V1)); 
                c.V0 += 0x2; 
                ps.WriteU16(c.S1 + 0x26, (ushort)(c.V0)); 
                // From here S1 follows the pointer in the record's first word, and the writes that
                // follow go to that second record.
                c.S1 = (uint)ps.ReadU32(c.S1);
                c.V0 = (uint)(0x2);
                ps.WriteU8(c.S1 + 0x7, (byte)(c.V0)); 
                c.V1 = (uint)(0x80070000); 
                c.V1 = (uint)ps.ReadU16(c.V1 + 0x62FC); 
                c.V0 = (uint)(0x3B);
                ps.WriteU16(c.S1 + 0x32, (ushort)(c.V0)); 
                c.V0 = (uint)(0x7F);
                ps.WriteU8(c.S1 + 0x4, (byte)(c.V0)); 
                c.V0 = (uint)(0x3F);
                ps.WriteU8(c.S1 + 0x5, (byte)(c.V0)); 
                ps.WriteU8(c.S1 + 0x6, (byte)(0x0)); 
                // The halfword read from 0x800762FC is stored plus 2 in both records. It was read
                // twice because V0 had been reused in between.
                c.V1 += 0x2; 
                ps.WriteU16(c.S1 + 0x26, (ushort)(c.V1)); 
                c.RA = (uint)(0x801D19E4); 
                // A0 was set to 0x80000 before the flag test above and has not been touched since,
                // so it is the argument SetSpeedX_bo4 receives.
                SetSpeedX_bo4(c, m);
                c.V0 = (uint)(0x80040000); 
                c.V0 = (uint)ps.ReadU32(c.V0 - 0x3824); 
                c.A0 = (uint)(0x60C); 
                c.RA = (uint)(0x801D19F8); 
                // Calls the routine at 0x80040000-0x3824 with A0 = 0x60C. Step 1 reaches the same
                // slot as S3+0x20 when it hits something.
                Dispatcher.Call(c, m, c.V0);
                c.At = (uint)(0x801D0000); 
                ps.WriteU16(c.At + 0x4D64, (ushort)(c.S3)); 
            }
        }
        else if (c.V1 == 0x1)
        {
            // Increments the counter, which step 1 later uses to stretch a vertex.
            c.V0 = (uint)ps.ReadU16(c.S2 + 0x7C);
            c.V1 = (uint)ps.ReadU32(c.S2 + 0x8);
            c.V0 += 0x1;
            ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
            // The probe offset S1 is +8 or -8 according to the sign of the velocity at +0x8, and
            // S4 holds it sign-extended. With a zero velocity neither assignment runs.
            if ((int)c.V1 > 0) c.S1 = (uint)(0x8);
            c.S0 = (uint)(0x0);
            if ((int)c.V1 < 0) c.S1 = (uint)(0xFFFFFFF8);
            c.S3 = (uint)(0x80040000);
            c.S3 -= 0x3844;
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            bool hit = false;
            // This loop makes at most 8 passes. Each pass moves the position halfword at +0x2 one
            // unit in the velocity's direction, then probes the point 8 units ahead.
            do
            {
                // The interrupt poll inside the loop lets pending interrupts be serviced between
                // passes.
                Interrupts.Poll(c, m);
                c.V0 = (uint)ps.ReadU32(c.S2 + 0x8);
                if ((int)c.V0 > 0)
                {
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x2);
                    c.V0 += 0x1;
                    ps.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
                    c.V0 = (uint)ps.ReadU32(c.S2 + 0x8);
                }
                c.A2 = c.SP + 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x2);
                    c.V0 -= 0x1;
                    ps.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
                }
                c.A3 = (uint)(0x0);
                // The probe receives the signed X plus the ±8 offset in A0, the signed Y in A1,
                // and a 16-byte stack buffer in A2 that it fills with a result word.
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
                c.A1 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
                c.V0 = (uint)ps.ReadU32(c.S3);
                c.A0 += c.S4;
                c.RA = (uint)(0x801D1A98); 
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)ps.ReadU32(c.SP + 16);
                c.V0 &= 0x3;
                c.A3 = (uint)(0xFFFD0000);
                // Either of the low two result bits counts as a hit. With neither set, bit 0x100
                // of the flags at +0x34 also counts as a hit, and only that path advances the pass
                // counter S0.
                if (c.V0 != 0)
                {
                    hit = true;
                }
                else
                {
                    c.V0 = (uint)ps.ReadU32(c.S2 + 0x34);
                    c.V0 &= 0x100;
                    hit = c.V0 != 0;
                    c.S0 += 0x1;
                }
                if (hit)
                {
                    // A3 becomes 0xFFFD8000, which is -0x28000 as a signed word, and it is stored
                    // as the new vertical velocity at +0xC.
                    c.A3 |= 0x8000;
                    c.A0 = c.S2;
                    c.A1 = (uint)(0xA);
                    c.V1 = (uint)ps.ReadU32(c.S2 + 0x8);
                    c.V0 = (uint)(0x40);
                    ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x2);
                    c.A2 = (uint)(0x0);
                    ps.WriteU32(c.S2 + 0xC, c.A3);
                    ps.WriteU16(c.S2 + 0x3C, (ushort)(0x0));
                    // The horizontal velocity is reversed and cut to an eighth with an arithmetic
                    // shift, so 0x40000 becomes -0x8000.
                    c.V1 = (uint)((int)c.V1 >> 3);
                    c.V1 = 0u - c.V1;
                    // The position is moved by the probe offset only around
                    // BO4_CreateEntFactoryFromEntity, which receives A1 = 0xA and A2 = 0. It is
                    // moved back right after, so the entity itself does not keep the shift.
                    c.V0 = c.S1 + c.V0;
                    ps.WriteU32(c.S2 + 0x8, c.V1);
                    ps.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
                    c.RA = (uint)(0x801D1B00); 
                    BO4_CreateEntFactoryFromEntity(c, m);
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x2);
                    c.V0 -= c.S1;
                    ps.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
                    c.V0 = (uint)ps.ReadU32(c.S3 + 0x20);
                    c.A0 = (uint)(0x6A4);
                    c.RA = (uint)(0x801D1B20); 
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x2C);
                    c.V0 += 0x1;
                    // Advancing the step to 2 makes the next call run the falling branch, with the
                    // counter now set to 0x40.
                    ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                    break;
                }
                c.V0 = ((int)c.S0 < 0x8)?1u:0u;
            } while (c.V0 != 0);
            if (!hit)
            {
                // No hit within 8 passes. Bit 0x80 of the byte at +0x48 sends the entity to step 3
                // with a count of 4.
                c.V0 = (uint)ps.ReadU8(c.S2 + 0x48);
                c.V0 &= 0x80;
                bool deflected = c.V0 != 0;
                c.V0 = (uint)(0x4);
                if (deflected)
                {
                    ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
                    c.V0 = (uint)(0x3);
                    ps.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                    ps.WriteU16(c.S2 + 0x3C, (ushort)(0x0));
                }
                else
                {
                    // The half-width is 12 and the inner offset 8, negated when the halfword at
                    // +0x14 is nonzero. The record's four corners then become X±12 by Y±4.
                    c.A1 = (uint)(0xC);
                    c.S4 = (uint)ps.ReadU16(c.S2 + 0x2);
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x14);
                    c.S5 = (uint)ps.ReadU16(c.S2 + 0x6);
                    c.A2 = (uint)(0x8);
                    if (c.V0 != 0)
                    {
                        c.A1 = (uint)(0xFFFFFFF4);
                        c.A2 = (uint)(0xFFFFFFF8);
                    }
                    c.V1 = (uint)ps.ReadU32(c.S2 + 0x64);
                    c.A0 = c.S4 - c.A1;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = (uint)(0x80080000);
                    c.V1 += 0x6FEC;
                    c.S1 = c.V0 + c.V1;
                    c.V0 = c.S5 - 0x4;
                    ps.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                    c.V0 = c.S5 + 0x4;
                    ps.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    c.V0 = (uint)ps.ReadU16(c.S1 + 0x32);
                    c.V1 = c.S4 + c.A1;
                    ps.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
                    ps.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
                    c.V1 = (uint)(0x1AB);
                    ps.WriteU16(c.S1 + 0x8, (ushort)(c.A0));
                    ps.WriteU16(c.S1 + 0x20, (ushort)(c.A0));
                    c.A0 = c.S5 - 0x1;
                    ps.WriteU16(c.S1 + 0xE, (ushort)(c.V1));
                    // Masking with 0xFFF7 clears only bit 3, the 0x8 bit, of the record's flag
                    // halfword.
                    c.V0 &= 0xFFF7;
                    ps.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                    c.S1 = (uint)ps.ReadU32(c.S1);
                    c.V0 = c.S4 - c.A2;
                    ps.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0xA, (ushort)(c.A0));
                    // The counter is halved with rounding toward zero and multiplied by the
                    // half-width, which stretches the second record. With a count of 6 and a width
                    // of 12 its vertex at +0x14 lands at X-36. HI and LO hold the full product as
                    // well.
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x7C);
                    c.V0 <<= 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 >>= 31;
                    c.V1 += c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    long product = (long)(int)c.A1 * (int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = (uint)ps.ReadU16(c.S1 + 0x32);
                    ps.WriteU16(c.S1 + 0x16, (ushort)(c.A0));
                    c.A0 = c.V0 & 0xFFF7;
                    ps.WriteU16(c.S1 + 0x32, (ushort)(c.A0));
                    c.V0 = c.LO;
                    c.V0 = c.S4 - c.V0;
                    ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                    c.V1 = (uint)ps.ReadU16(c.S2 + 0x2C);
                    c.V0 = c.A0 | 0x8;
                    // Bit 0x8 is set back on the second record only when the step read here is not
                    // 1.
                    if (c.V1 != 0x1)
                    {
                        ps.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                    }
                }
            }
        }
        else if (c.V1 == 0x2)
        {
            c.V1 = (uint)ps.ReadU32(c.S2 + 0x64);
            c.A0 = (uint)(0x80080000);
            c.A0 += 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            // The counter is decremented and compared as a signed 16-bit value. Reaching zero ends
            // the entity through the 0x801B9DD4 routine.
            c.V1 = (uint)ps.ReadU16(c.S2 + 0x7C);
            c.V1 -= 0x1;
            ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V1));
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.S1 = c.V0 + c.A0;
            if (c.V1 == 0)
            {
                c.A0 = c.S2;
                c.RA = (uint)(0x801D1FEC); 
                Dispatcher.Call(c, m, (uint)(0x801B9DD4));
            }
            else
            {
                c.V0 = (uint)(0x60);
                // At exactly 0x20 the twelve bytes that later fade are reset to 0x60, and 0x35 is
                // ORed into the flag halfword.
                if (c.V1 == 0x20)
                {
                    c.V1 = (uint)ps.ReadU16(c.S1 + 0x32);
                    ps.WriteU8(c.S1 + 0x2A, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x29, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x28, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x1E, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x1D, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x1C, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x12, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x11, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x10, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x6, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x5, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x4, (byte)(c.V0)); 
                    c.V1 |= 0x35; 
                    ps.WriteU16(c.S1 + 0x32, (ushort)(c.V1)); 
                }
                // The 32-bit positions at +0 and +4 get their velocities added before the
                // halfwords at +0x2 and +0x6 are read. S4 and S5 therefore hold the positions
                // after the move.
                c.V0 = (uint)ps.ReadU32(c.S2);
                c.V1 = (uint)ps.ReadU32(c.S2 + 0x8);
                c.V0 += c.V1; 
                ps.WriteU32(c.S2, c.V0); 
                c.V0 = (uint)ps.ReadU32(c.S2 + 0x4);
                c.V1 = (uint)ps.ReadU32(c.S2 + 0xC);
                c.S4 = (uint)ps.ReadU16(c.S2 + 0x2); 
                c.V0 += c.V1; 
                ps.WriteU32(c.S2 + 0x4, c.V0); 
                c.S5 = (uint)ps.ReadU16(c.S2 + 0x6); 
                c.V0 = (uint)ps.ReadU32(c.S2 + 0xC);
                c.V1 = (uint)ps.ReadU16(c.S2 + 0x14);
                // The vertical velocity grows by 0x2000 per call, so the -0x28000 set in step 1
                // reaches zero after 20 calls.
                c.V0 += 0x2000; 
                ps.WriteU32(c.S2 + 0xC, c.V0); 
                // The angle at +0x1E turns by -0x80 or +0x80 each call depending on +0x14. The
                // four corner offsets are swapped to match, so the points keep their order around
                // the shape.
                if (c.V1 == 0)
                {
                    c.S0 = (uint)(0x72E); 
                    c.A1 = (uint)(0xD2); 
                    c.V1 = (uint)(0x8D2);
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x1E);
                    c.A0 = (uint)(0xFFFFFF2E); 
                    c.V0 -= 0x80; 
                }
                else
                {
                    c.A1 = (uint)(0x72E); 
                    c.S0 = (uint)(0xD2); 
                    c.A0 = (uint)(0x8D2); 
                    c.V0 = (uint)ps.ReadU16(c.S2 + 0x1E);
                    c.V1 = (uint)(0xFFFFFF2E); 
                    c.V0 += 0x80; 
                }
                ps.WriteU16(c.S2 + 0x1E, (ushort)(c.V0)); 
                c.V0 = (uint)ps.ReadU16(c.S2 + 0x1E);
                // S0, S6, S7 and FP each hold the turned angle plus one corner offset, one per
                // vertex. Each is sign-extended to 16 bits just before it is passed as A0.
                c.S0 += c.V0; 
                c.S6 = c.A1 + c.V0; 
                c.S7 = c.V1 + c.V0; 
                c.FP = c.A0 + c.V0; 
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V1 = (uint)ps.ReadU32(c.S2 + 0x64);
                c.A0 = c.S0;
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = (uint)(0x80080000);
                c.V1 += 0x6FEC;
                c.S1 = c.V0 + c.V1;
                c.RA = (uint)(0x801D1DA4); 
                SoTN_main.rcos(c, m);
                // The shift and add chain multiplies the cosine by 3232, and the shift right by 20
                // scales it down. A return of 4096 gives 13238272>>20 = 12.
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.S3 = (uint)((int)c.V1 >> 20);
                c.A0 = c.S0;
                c.RA = (uint)(0x801D1DCC); 
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                // The sine product is negated before the shift and then subtracted from Y. The
                // shift therefore rounds toward minus infinity on the negated value.
                c.V1 = 0u - c.V1;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.S0 = c.S6 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V0 = c.S4 + c.S3;
                // First corner is written at +0x8/+0xA. The next angle is loaded into S0 before
                // the following cosine call.
                ps.WriteU16(c.S1 + 0x8, (ushort)(c.V0)); 
                c.V0 = c.S5 - c.V1;
                ps.WriteU16(c.S1 + 0xA, (ushort)(c.V0)); 
                c.RA = (uint)(0x801D1E10); 
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.S3 = (uint)((int)c.V1 >> 20);
                c.A0 = c.S0;
                c.RA = (uint)(0x801D1E38); 
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.V1 = 0u - c.V1;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.S0 = c.S7 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V0 = c.S4 + c.S3;
                // Second corner is written at +0x14/+0x16.
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0)); 
                c.V0 = c.S5 - c.V1;
                ps.WriteU16(c.S1 + 0x16, (ushort)(c.V0)); 
                c.RA = (uint)(0x801D1E7C); 
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.S3 = (uint)((int)c.V1 >> 20);
                c.A0 = c.S0;
                c.RA = (uint)(0x801D1EA4); 
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.V1 = 0u - c.V1;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.S0 = c.FP << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V0 = c.S4 + c.S3;
                // Third corner is written at +0x20/+0x22, and S0 now holds the fourth angle.
                ps.WriteU16(c.S1 + 0x20, (ushort)(c.V0)); 
                c.V0 = c.S5 - c.V1;
                ps.WriteU16(c.S1 + 0x22, (ushort)(c.V0)); 
                c.RA = (uint)(0x801D1EE8); 
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.S3 = (uint)((int)c.V1 >> 20);
                c.A0 = c.S0;
                c.RA = (uint)(0x801D1F10); 
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 += c.V0;
                c.V1 <<= 5;
                c.V1 = 0u - c.V1;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.S4 + c.S3;
                // Fourth corner is written at +0x2C/+0x2E.
                ps.WriteU16(c.S1 + 0x2C, (ushort)(c.V0)); 
                c.V0 = c.S5 - c.V1;
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0)); 
                c.V0 = (uint)(0x1AB);
                ps.WriteU16(c.S1 + 0xE, (ushort)(c.V0)); 
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x7C);
                // Once the counter is at 32 or below, the byte at +0x4 drops by 2 each call (0x60
                // to 0x5E), and the new value is copied into the eleven other bytes.
                c.V0 = ((int)c.V0 < 0x21)?1u:0u;
                if (c.V0 != 0)
                {
                    c.V0 = (uint)ps.ReadU8(c.S1 + 0x4);
                    c.V0 += 0xFE; 
                    ps.WriteU8(c.S1 + 0x4, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x2A, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x29, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x28, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x1E, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x1D, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x1C, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x12, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x11, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x10, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x6, (byte)(c.V0)); 
                    ps.WriteU8(c.S1 + 0x5, (byte)(c.V0)); 
                }
                // The record's 0x8 bit is cleared and the second record's 0x8 bit is set on every
                // call that does not end here.
                c.V0 = (uint)ps.ReadU16(c.S1 + 0x32);
                c.V0 &= 0xFFF7;
                ps.WriteU16(c.S1 + 0x32, (ushort)(c.V0)); 
                c.S1 = (uint)ps.ReadU32(c.S1);
                c.V0 = (uint)ps.ReadU16(c.S1 + 0x32);
                c.V0 |= 0x8; 
                ps.WriteU16(c.S1 + 0x32, (ushort)(c.V0)); 
            }
        }
        else if (c.V1 == 0x3)
        {
            c.V0 = (uint)ps.ReadU16(c.S2 + 0x7C);
            c.V0 -= 0x1;
            ps.WriteU16(c.S2 + 0x7C, (ushort)(c.V0));
            // Only the low 16 bits of the decremented counter are tested, so the end comes when it
            // wraps to exactly zero.
            c.V0 <<= 16;
            if (c.V0 == 0)
            {
                c.A0 = c.S2;
                c.RA = (uint)(0x801D1FEC); 
                Dispatcher.Call(c, m, (uint)(0x801B9DD4));
            }
        }
        // Restores the caller's registers and releases the 96-byte frame. Every branch, including
        // the three that end the entity, passes through here.
        c.RA = (uint)ps.ReadU32(c.SP + 92); 
        c.FP = (uint)ps.ReadU32(c.SP + 88); 
        c.S7 = (uint)ps.ReadU32(c.SP + 84); 
        c.S6 = (uint)ps.ReadU32(c.SP + 80); 
        c.S5 = (uint)ps.ReadU32(c.SP + 76); 
        c.S4 = (uint)ps.ReadU32(c.SP + 72); 
        c.S3 = (uint)ps.ReadU32(c.SP + 68); 
        c.S2 = (uint)ps.ReadU32(c.SP + 64); 
        c.S1 = (uint)ps.ReadU32(c.SP + 60); 
        c.S0 = (uint)ps.ReadU32(c.SP + 56); 
        c.SP += 96; 
        return;
    }
}
