/*
 * Animates a ring made of 32 linked primitives around a point that is copied each frame from two
 * globals. Each of 16 angular segments gets an outer quad and an inner quad, and the two meet on a
 * shared middle edge. A step counter at entity+0x2C runs a small state machine. Step 0 allocates
 * and fills the primitives, steps 1 to 3 grow or shrink the radii and count down +0x88, and the
 * entity is destroyed if allocation fails or +0x88 goes negative. On every frame it survives, it
 * recomputes each corner's position and three per-corner bytes from sine waves and from a 12-byte
 * entry chosen by bits of +0x30.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Runs one frame of the effect for the entity passed in A0, so all state that lasts across
    /// frames lives in the entity. Halfwords used: +0x7C countdown, +0x7E phase, +0x80/+0x82 outer
    /// x/y scale, +0x84/+0x86 inner x/y radius, +0x88 amplitude, +0x8A phase step per segment. A
    /// 0x70-byte frame saves RA, FP and S0-S7, which are all reloaded before return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityTransparentWhiteCircle(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.SP -= 0x70;
        r.WriteU32(c.SP + 0x58, c.S4);
        // S4 holds the entity for the whole call; it is saved first because it is overwritten
        // here.
        c.S4 = c.A0;
        r.WriteU32(c.SP + 0x6C, c.RA);
        r.WriteU32(c.SP + 0x68, c.FP);
        r.WriteU32(c.SP + 0x64, c.S7);
        r.WriteU32(c.SP + 0x60, c.S6);
        r.WriteU32(c.SP + 0x5C, c.S5);
        r.WriteU32(c.SP + 0x54, c.S3);
        r.WriteU32(c.SP + 0x50, c.S2);
        r.WriteU32(c.SP + 0x4C, c.S1);
        r.WriteU32(c.SP + 0x48, c.S0);

        // Bits 8-14 of the halfword at +0x30 are extracted. The low six select one of 64 table
        // entries, and bit 6 (0x4000 in the halfword) picks the variant. Example: 0x4305 gives
        // 0x43, so index 3 with the flag set.
        c.A2 = r.ReadU16(c.S4 + 0x30);
        c.A2 = c.A2 & 0x7F00;
        c.A2 = c.A2 >> 8;
        c.V1 = c.A2 & 0x3F;
        // Index times 12 is computed as (i*3)<<2. Index 3 gives 36, so the entry sits at
        // 0x800ADDE8 + 36 = 0x800ADE0C.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x800B0000;
        c.V1 -= 0x2218;
        c.S5 = c.V0 + c.V1;
        // Entry halfwords +6, +8, +0 and +2 go into frame slots 0x18, 0x20, 0x28 and 0x30 so they
        // survive the trig calls. Entry +4 stays in S7, and +0xA is read again only in step 0.
        c.A3 = r.ReadU16(c.S5 + 0x6);
        c.S7 = r.ReadU16(c.S5 + 0x4);
        c.V0 = 0x8007u << 16;
        c.V0 = r.ReadU16(c.V0 + 0x33DA);
        r.WriteU16(c.SP + 0x18, (ushort)c.A3);
        c.A3 = r.ReadU16(c.S5 + 0x8);
        r.WriteU16(c.SP + 0x20, (ushort)c.A3);
        c.A3 = r.ReadU16(c.S5 + 0x0);
        c.A0 = 1;
        r.WriteU16(c.SP + 0x28, (ushort)c.A3);
        c.A3 = r.ReadU16(c.S5 + 0x2);
        c.A1 = 1;
        r.WriteU16(c.SP + 0x30, (ushort)c.A3);
        // Entity +0x2 and +0x6 are refreshed from two globals every frame before anything else.
        // The draw pass uses them as centre x and y, so the ring follows whatever point those
        // globals hold.
        r.WriteU16(c.S4 + 0x2, (ushort)c.V0);
        c.V0 = 0x8007u << 16;
        c.V0 = r.ReadU16(c.V0 + 0x33DE);
        // S6 keeps only the variant flag (0x40 or 0). It chooses between the growing and shrinking
        // paths in steps 0 to 2, until the draw pass reuses S6 as a divisor.
        c.S6 = c.A2 & 0x40;
        r.WriteU16(c.S4 + 0x6, (ushort)c.V0);
        c.RA = 0x80120158;
        // Called with A0 = 1 and A1 = 1; its return value is not read here.
        func_8010DFF0(c, m);

        // Dispatches on the step counter. A value above 3 matches no branch, leaves destroy false
        // and just redraws with the parameters unchanged.
        c.V1 = r.ReadU16(c.S4 + 0x2C);
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        bool destroy = false;

        if (c.V1 == 0)
        {
            c.A0 = 4;
            c.A1 = 32;
            c.RA = 0x801201A4;
            // Asks for 32 primitives, two per segment for 16 segments. The result, an element
            // index or -1 on failure, is stored at +0x64 before the check, so on failure +0x64
            // holds -1 when the entity is destroyed.
            AllocPrimitives(c, m);
            c.V1 = uint.MaxValue;
            r.WriteU32(c.S4 + 0x64, c.V0);
            if (c.V0 == c.V1)
            {
                destroy = true;
            }
            else
            {
                c.S1 = 0xF;
                c.V1 = r.ReadU32(c.S4 + 0x64);
                c.V0 = 0x0487 << 16;
                r.WriteU32(c.S4 + 0x34, c.V0);
                // Index times 52 is built as ((i*3)<<2 + i)<<2 = 52i. Index 5 gives 260, so the
                // element is at 0x80086FEC + 0x104 = 0x800870F0.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x8008u << 16;
                c.V1 = c.V1 + 0x6FEC;
                c.S2 = c.V0 + c.V1;
                // S3 and S2 both start at the first element. The loop below follows the +0 link 16
                // times (S1 runs 15 down to 0), so S3 walks the first 16 elements (outer quads)
                // and S2 the next 16 (inner quads), advancing in step.
                c.S3 = c.S2;

                do
                {
                    Interrupts.Poll(c, m);
                    c.S2 = r.ReadU32(c.S2 + 0x0);
                    c.S1 -= 1;
                } while ((int)c.S1 >= 0);

                c.S1 = 0;
                do
                {
                    Interrupts.Poll(c, m);
                    // (S1<<24)>>16 equals S1*256 for S1 from 0 to 16. Segment i therefore spans
                    // angles i*256 to (i+1)*256, and 16 segments cover 4096, the full turn of
                    // rcos/rsin.
                    c.S0 = c.S1 << 24;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x80120208;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    // A trig result, where 4096 is one, times 2 and then shifted right 8 is the
                    // value over 128, so within ±32. Adding 0x20 centres it on 32. At angle 0 the
                    // cosine is 4096, giving 8192>>8 = 32, so the byte is 64.
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 + 0x20;
                    r.WriteU8(c.S3 + 0xC, (byte)c.V0);
                    c.RA = 0x80120220;
                    SoTN_main.rsin(c, m);
                    // S1 is bumped mid-body. The second rcos/rsin pair uses angle (i+1)*256 for
                    // the bytes at +0x18/+0x19, and the loop test at the end sees i+1.
                    c.S1 = c.S1 + 1;
                    c.S0 = c.S1 << 24;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    // The stored byte is -(sin/128) - 0x21, which as a byte is 223 minus sin/128.
                    // Angle 0 gives 0xDF and angle 1024 gives -65 = 0xBF, so these byte pairs
                    // trace a circle of radius 32 centred on (32, 223).
                    c.V0 = 0 - c.V0;
                    c.V0 = c.V0 - 0x21;
                    r.WriteU8(c.S3 + 0xD, (byte)c.V0);
                    c.RA = 0x80120248;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 + 0x20;
                    r.WriteU8(c.S3 + 0x18, (byte)c.V0);
                    c.RA = 0x80120260;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 1;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = 0 - c.V0;
                    c.V0 = c.V0 - 0x21;
                    r.WriteU8(c.S3 + 0x19, (byte)c.V0);
                    // The inner quad's pairs at +0x24/+0x25 and +0x30/+0x31 are both set to the
                    // centre (0x20, 0xDF). These pairs must be written before the midpoint reads
                    // below use them.
                    c.V0 = 0x20;
                    r.WriteU8(c.S2 + 0x30, (byte)c.V0);
                    r.WriteU8(c.S2 + 0x24, (byte)c.V0);
                    c.V0 = 0xDF;
                    r.WriteU8(c.S2 + 0x31, (byte)c.V0);
                    r.WriteU8(c.S2 + 0x25, (byte)c.V0);
                    // The outer quad's +0x24/+0x25 and the inner quad's +0xC/+0xD both get the
                    // midpoint between the rim point and the centre, so the two quads share that
                    // edge. The sum of two bytes fits before the >>1. For example, 64 and 32 give
                    // 48.
                    c.V0 = r.ReadU8(c.S3 + 0xC);
                    c.V1 = r.ReadU8(c.S2 + 0x24);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    r.WriteU8(c.S2 + 0xC, (byte)c.V0);
                    r.WriteU8(c.S3 + 0x24, (byte)c.V0);
                    c.V0 = r.ReadU8(c.S3 + 0xD);
                    c.V1 = r.ReadU8(c.S2 + 0x25);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    r.WriteU8(c.S2 + 0xD, (byte)c.V0);
                    r.WriteU8(c.S3 + 0x25, (byte)c.V0);
                    // The same midpoint rule applies to the rim point at angle (i+1)*256, filling
                    // the outer quad's +0x30/+0x31 and the inner quad's +0x18/+0x19.
                    c.V0 = r.ReadU8(c.S3 + 0x18);
                    c.V1 = r.ReadU8(c.S2 + 0x30);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    r.WriteU8(c.S2 + 0x18, (byte)c.V0);
                    r.WriteU8(c.S3 + 0x30, (byte)c.V0);
                    c.V0 = r.ReadU8(c.S3 + 0x19);
                    c.V1 = r.ReadU8(c.S2 + 0x31);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    r.WriteU8(c.S2 + 0x19, (byte)c.V0);
                    r.WriteU8(c.S3 + 0x31, (byte)c.V0);
                    // Both quads of a segment get the same fixed halfwords at +0x1A, +0xE and
                    // +0x32. At +0x26 they get the global halfword at 0x800733FC plus 2, which is
                    // read again for each segment.
                    c.V0 = 0x1A;
                    r.WriteU16(c.S3 + 0x1A, (ushort)c.V0);
                    r.WriteU16(c.S2 + 0x1A, (ushort)c.V0);
                    c.V0 = 0x15F;
                    r.WriteU16(c.S3 + 0xE, (ushort)c.V0);
                    r.WriteU16(c.S2 + 0xE, (ushort)c.V0);
                    c.V0 = 0x8007u << 16;
                    c.V0 = r.ReadU16(c.V0 + 0x33FC);
                    c.V0 = c.V0 + 2;
                    r.WriteU16(c.S3 + 0x26, (ushort)c.V0);
                    r.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                    c.V0 = 0x235;
                    r.WriteU16(c.S3 + 0x32, (ushort)c.V0);
                    r.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                    // The loop ends after i = 15. Both pointers follow their +0 link each time, so
                    // 32 elements of the chain starting at +0x64 are visited.
                    c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                    c.S3 = r.ReadU32(c.S3 + 0x0);
                    c.S2 = r.ReadU32(c.S2 + 0x0);
                } while (c.V0 != 0);

                // With the flag set, the outer scales start at 0x40 and the inner radii at 0, so
                // step 1 grows them. Otherwise they start at 0x280 and 0x240, and step 1 shrinks
                // them.
                c.V0 = 0x40;
                if (c.S6 != 0)
                {
                    r.WriteU16(c.S4 + 0x82, (ushort)c.V0);
                    r.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                    r.WriteU16(c.S4 + 0x86, (ushort)0);
                    r.WriteU16(c.S4 + 0x84, (ushort)0);
                }
                else
                {
                    c.V0 = 0x280;
                    r.WriteU16(c.S4 + 0x82, (ushort)c.V0);
                    r.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                    c.V0 = 0x240;
                    r.WriteU16(c.S4 + 0x86, (ushort)c.V0);
                    r.WriteU16(c.S4 + 0x84, (ushort)c.V0);
                }

                // +0x88 starts at 0xC0 and later counts down to end the effect. +0x8A takes entry
                // +0xA, which the draw pass multiplies by the segment number to offset each
                // segment's phase.
                c.V1 = r.ReadU16(c.S5 + 0xA);
                c.V0 = 0xC0;
                r.WriteU16(c.S4 + 0x88, (ushort)c.V0);
                r.WriteU16(c.S4 + 0x8A, (ushort)c.V1);

                // The step moves to 1 only after setup succeeds, and the draw pass then runs in
                // this same frame.
                c.V0 = r.ReadU16(c.S4 + 0x2C);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
            }
        }
        else if (c.V1 == 1)
        {
            // Steps 1 to 3 each add 0x40 to the phase at +0x7E, turning the byte waves by 64/4096,
            // one sixty-fourth of a turn, per frame.
            c.V0 = r.ReadU16(c.S4 + 0x7E);
            c.V0 = c.V0 + 0x40;
            r.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
            if (c.S6 == 0)
            {
                // Shrinking path: inner y radius +0x86 drops 10 per frame. From 576 it first goes
                // negative on the 58th frame (576 - 580 = -4), is clamped to 0, the countdown
                // +0x7C is set to 32, and the step becomes 2. Shifting left by 16 makes the sign
                // test use bit 15.
                c.V0 = r.ReadU16(c.S4 + 0x86);
                c.V0 = c.V0 - 10;
                r.WriteU16(c.S4 + 0x86, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = 32;
                if ((int)c.V0 < 0)
                {
                    c.V0 = r.ReadU16(c.S4 + 0x2C);
                    r.WriteU16(c.S4 + 0x86, (ushort)0);
                    r.WriteU16(c.S4 + 0x7C, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    r.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
                }

                // +0x84 copies +0x86 after the clamp, so both inner radii stay equal and never go
                // below 0. The outer scales drop 5 per frame, from 640 to 350 by the time the step
                // changes.
                c.V0 = r.ReadU16(c.S4 + 0x86);
                c.V1 = r.ReadU16(c.S4 + 0x80);
                r.WriteU16(c.S4 + 0x84, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S4 + 0x82);
                c.V1 = c.V1 - 5;
                r.WriteU16(c.S4 + 0x80, (ushort)c.V1);
                c.V0 = c.V0 - 5;
                r.WriteU16(c.S4 + 0x82, (ushort)c.V0);
            }
            else
            {
                // Growing path: +0x86 rises 9 and +0x84 rises 6 per frame. Once +0x86 passes 0x200
                // (first at 9*57 = 513) it is clamped to 512 and the step advances; +0x84 is 342
                // at that point.
                c.V0 = r.ReadU16(c.S4 + 0x86);
                c.V0 = c.V0 + 9;
                r.WriteU16(c.S4 + 0x86, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S4 + 0x84);
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x86);
                c.V0 = c.V0 + 6;
                c.V1 = (uint)((int)c.V1 < 0x201 ? 1 : 0);
                r.WriteU16(c.S4 + 0x84, (ushort)c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = r.ReadU16(c.S4 + 0x2C);
                    c.V1 = 512;
                    r.WriteU16(c.S4 + 0x86, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    r.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
                }

                // The outer scales grow by 3 (y) and 2 (x) per frame, so from 0x40 they reach 235
                // and 178 by the end of step 1.
                c.V0 = r.ReadU16(c.S4 + 0x82);
                c.V1 = r.ReadU16(c.S4 + 0x80);
                c.V0 = c.V0 + 3;
                c.V1 = c.V1 + 2;
                r.WriteU16(c.S4 + 0x82, (ushort)c.V0);
                r.WriteU16(c.S4 + 0x80, (ushort)c.V1);
            }
        }
        else
        {
            c.V0 = 3;
            if (c.V1 == 2)
            {
                c.V0 = r.ReadU16(c.S4 + 0x7E);
                c.V0 = c.V0 + 0x40;
                r.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                if (c.S6 != 0)
                {
                    // Growing path ends here: +0x88 drops 4 per frame from 0xC0, and the entity is
                    // destroyed on the frame it turns negative (the 49th, 192 - 196 = -4). This
                    // path never reaches step 3.
                    c.V0 = r.ReadU16(c.S4 + 0x88);
                    c.V0 = c.V0 - 4;
                    r.WriteU16(c.S4 + 0x88, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        destroy = true;
                    }
                }
                else
                {
                    // Shrinking path: outer scales drop 3 (y) and 6 (x) per frame while the
                    // countdown set to 32 runs out. The step advances on the 32nd frame, when
                    // +0x7C reaches 0.
                    c.V0 = r.ReadU16(c.S4 + 0x82);
                    c.V1 = r.ReadU16(c.S4 + 0x7C);
                    c.V0 = c.V0 - 3;
                    r.WriteU16(c.S4 + 0x82, (ushort)c.V0);
                    c.V0 = r.ReadU16(c.S4 + 0x80);
                    c.V1 = c.V1 - 1;
                    r.WriteU16(c.S4 + 0x7C, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    c.V0 = c.V0 - 6;
                    r.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                    if (c.V1 == 0)
                    {
                        c.V0 = r.ReadU16(c.S4 + 0x2C);
                        c.V0 = c.V0 + 1;
                        r.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
                    }
                }
            }
            else if (c.V1 == 3)
            {
                // Step 3, reached only by the shrinking path, keeps shrinking the outer scales and
                // drops +0x88 by 12. From 0xC0 it is 0 after 16 frames and negative on the 17th,
                // which destroys the entity.
                c.V0 = r.ReadU16(c.S4 + 0x7E);
                c.V1 = r.ReadU16(c.S4 + 0x82);
                c.V0 = c.V0 + 0x40;
                r.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S4 + 0x80);
                c.V1 = c.V1 - 3;
                r.WriteU16(c.S4 + 0x82, (ushort)c.V1);
                c.V1 = r.ReadU16(c.S4 + 0x88);
                c.V0 = c.V0 - 6;
                c.V1 = c.V1 - 12;
                r.WriteU16(c.S4 + 0x88, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                r.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                if ((int)c.V1 < 0)
                {
                    destroy = true;
                }
            }
        }

        // On destroy the draw pass is skipped, and the entity is passed in A0.
        if (destroy)
        {
            c.A0 = c.S4;
            c.RA = 0x8012050C;
            DestroyEntity_dra(c, m);
        }
        else
        {
            // Frame slot 0x38 holds the per-segment phase step, slot 0x10 holds centre x from
            // +0x2, and FP holds centre y from +0x6 for the whole loop.
            c.A3 = r.ReadU16(c.S4 + 0x8A);
            r.WriteU16(c.SP + 0x38, (ushort)c.A3);
            c.A3 = r.ReadU16(c.S4 + 0x2);
            // The same 16-link walk as in setup finds S3 and S2 again from +0x64 each frame, since
            // no element pointer is kept in the entity.
            c.S1 = 0xF;
            r.WriteU16(c.SP + 0x10, (ushort)c.A3);
            c.V0 = r.ReadU32(c.S4 + 0x64);
            c.FP = r.ReadU16(c.S4 + 0x6);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x8008u << 16;
            c.V0 = c.V0 + 0x6FEC;
            c.S2 = c.V1 + c.V0;
            c.S3 = c.S2;

            do
            {
                Interrupts.Poll(c, m);
                c.S2 = r.ReadU32(c.S2 + 0x0);
                c.S1 -= 1;
            } while ((int)c.S1 >= 0);

            // S7, S6 and S5 now hold the sign-extended entry halfwords +4, +6 and +8, used as
            // divisors below; the variant flag in S6 is no longer needed.
            c.V0 = c.S7 << 16;
            c.S1 = 0;
            c.A3 = r.ReadU16(c.SP + 0x18);
            c.S7 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A3 << 16;
            c.A3 = r.ReadU16(c.SP + 0x20);
            c.S6 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A3 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);

            do
            {
                Interrupts.Poll(c, m);
                // Outer corner x = cx + (u - 0x20) * scale / 256, reusing the byte pairs as
                // unit-circle offsets. Negative products get 0xFF added before the arithmetic
                // shift, so the result rounds toward zero. Example with scale 640: u = 64 gives
                // 32*640 = 20480, >>8 = 80, so x = cx + 80. v = 223 gives (223 - 0xE0)*640 = -640,
                // then (-640 + 255)>>8 = -2.
                c.V0 = r.ReadU8(c.S3 + 0xC);
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x80);
                c.V0 = c.V0 - 0x20;
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.A3 = r.ReadU16(c.SP + 0x10);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.A3 + c.V0;
                r.WriteU16(c.S3 + 0x8, (ushort)c.V0);

                c.V0 = r.ReadU8(c.S3 + 0xD);
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x82);
                c.V0 = c.V0 - 0xE0;
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.FP + c.V0;
                r.WriteU16(c.S3 + 0xA, (ushort)c.V0);

                c.V0 = r.ReadU8(c.S3 + 0x18);
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x80);
                c.V0 = c.V0 - 0x20;
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.A3 = r.ReadU16(c.SP + 0x10);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.A3 + c.V0;
                r.WriteU16(c.S3 + 0x14, (ushort)c.V0);

                c.V0 = r.ReadU8(c.S3 + 0x19);
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x82);
                c.V0 = c.V0 - 0xE0;
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                // i+1 is saved in frame slot 0x40. S1 still holds i for the multiply further down
                // and is reloaded from this slot as the loop counter at the end.
                c.A3 = c.S1 + 0x1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.S0 = c.A3 << 8;
                c.A0 = c.S0;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.FP + c.V0;
                r.WriteU32(c.SP + 0x40, c.A3);
                r.WriteU16(c.S3 + 0x16, (ushort)c.V0);

                c.RA = 0x80120650;
                // The inner quad's corners at +0x20 and +0x2C use angles (i+1)*256 and (i+2)*256,
                // scaled to ±32 and then by +0x84 for x and +0x86 for y, with the sine subtracted
                // for y. Example, i = 3 with radius 576: angle 1024 has cosine 0, so x = cx; its
                // sine 4096 gives 32*576 = 18432, >>8 = 72, so y = cy - 72.
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x84);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                c.A0 = c.S0;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.A3 = r.ReadU16(c.SP + 0x10);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.A3 + c.V0;
                r.WriteU16(c.S2 + 0x20, (ushort)c.V0);

                c.RA = 0x80120684;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x86);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V1 = c.LO;
                c.V0 = c.S1 + 0x2;
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 0xFF;
                }
                c.S0 = c.V0 << 8;
                c.A0 = c.S0;
                c.V0 = (uint)((int)c.V1 >> 8);
                c.V0 = c.FP - c.V0;
                r.WriteU16(c.S2 + 0x22, (ushort)c.V0);

                c.RA = 0x801206BC;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x84);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                c.A0 = c.S0;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.A3 = r.ReadU16(c.SP + 0x10);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.A3 + c.V0;
                r.WriteU16(c.S2 + 0x2C, (ushort)c.V0);

                c.RA = 0x801206F0;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x86);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.FP - c.V0;
                r.WriteU16(c.S2 + 0x2E, (ushort)c.V0);

                // The shared edge gets the midpoints: outer +0x20/+0x22 and inner +0x8/+0xA take
                // the average of outer +0x8/+0xA and inner +0x20/+0x22. Adding the sign bit before
                // >>1 rounds toward zero, so -3 gives -1. The same is done for +0x14/+0x16 with
                // +0x2C/+0x2E.
                c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x8);
                c.V1 = (uint)(short)r.ReadU16(c.S2 + 0x20);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 1;
                r.WriteU16(c.S2 + 0x8, (ushort)c.V0);
                r.WriteU16(c.S3 + 0x20, (ushort)c.V0);
                c.V0 = (uint)(short)r.ReadU16(c.S3 + 0xA);
                c.V1 = (uint)(short)r.ReadU16(c.S2 + 0x22);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 1;
                r.WriteU16(c.S2 + 0xA, (ushort)c.V0);
                r.WriteU16(c.S3 + 0x22, (ushort)c.V0);
                c.A3 = r.ReadU16(c.SP + 0x38);
                c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x14);
                c.A0 = (uint)(short)r.ReadU16(c.S2 + 0x2C);
                c.V1 = c.A3 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V0 + c.A0;
                // i times the phase step starts here and is picked up into S0 below, as this
                // segment's phase offset for all six computed bytes.
                c.LO = (uint)((long)(int)c.S1 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.V1) >> 32);
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 1;
                r.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                r.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
                c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x16);
                c.V1 = (uint)(short)r.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 1;
                r.WriteU16(c.S2 + 0x16, (ushort)c.V0);
                r.WriteU16(c.S3 + 0x2E, (ushort)c.V0);

                // Each byte is ((rsin(angle) + 0x1000) >> 7) * amplitude / divisor: the sine maps
                // to 0..64, is scaled by +0x88 and divided by an entry value. Example: a peak of
                // 4096 gives 64, times 0xC0 gives 12288, and a divisor of 96 would give 128. The
                // angle is phase + i*step, cut to 16 bits and sign-extended.
                c.A0 = r.ReadU16(c.S4 + 0x7E);
                c.S0 = c.LO;
                c.A0 = c.S0 + c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801207D0;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x1000;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x88);
                c.V0 = (uint)((int)c.V0 >> 7);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                // Signed divide: 0x80000000 by -1 gives 0x80000000. A zero divisor leaves LO
                // holding the product and calls Bios.Break, and the checks that follow call
                // Bios.Break again for 0x80000000 by -1.
                if (c.S7 != 0)
                {
                    if (c.V0 == 0x80000000 && c.S7 == uint.MaxValue)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S7);
                        c.HI = (uint)((int)c.V0 % (int)c.S7);
                    }
                }
                if (c.S7 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.S7 != c.At)
                {
                    c.At = 0x8000u << 16;
                }
                else
                {
                    c.At = 0x8000u << 16;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                // The outer quad's +0x1C and the inner quad's +0x4 get the same byte, matching
                // their shared vertex.
                r.WriteU8(c.S3 + 0x1C, (byte)c.V0);
                r.WriteU8(c.S2 + 0x4, (byte)c.V0);

                // The second byte adds entry +0 (slot 0x28) to the angle and divides by entry +6.
                c.A0 = r.ReadU16(c.S4 + 0x7E);
                c.A3 = r.ReadU16(c.SP + 0x28);
                c.A0 = c.A3 + c.A0;
                c.A0 = c.S0 + c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x80120844;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x1000;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x88);
                c.V0 = (uint)((int)c.V0 >> 7);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if (c.S6 != 0)
                {
                    if (c.V0 == 0x80000000 && c.S6 == uint.MaxValue)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S6);
                        c.HI = (uint)((int)c.V0 % (int)c.S6);
                    }
                }
                if (c.S6 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.S6 != c.At)
                {
                    c.At = 0x8000u << 16;
                }
                else
                {
                    c.At = 0x8000u << 16;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                r.WriteU8(c.S3 + 0x1D, (byte)c.V0);
                r.WriteU8(c.S2 + 0x5, (byte)c.V0);

                // The third byte adds entry +2 (slot 0x30) to the angle and divides by entry +8.
                c.A0 = r.ReadU16(c.S4 + 0x7E);
                c.A3 = r.ReadU16(c.SP + 0x30);
                c.A0 = c.A3 + c.A0;
                c.A0 = c.S0 + c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801208B8;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x1000;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x88);
                c.V0 = (uint)((int)c.V0 >> 7);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if (c.S5 != 0)
                {
                    if (c.V0 == 0x80000000 && c.S5 == uint.MaxValue)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S5);
                        c.HI = (uint)((int)c.V0 % (int)c.S5);
                    }
                }
                if (c.S5 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.S5 != c.At)
                {
                    c.At = 0x8000u << 16;
                }
                else
                {
                    c.At = 0x8000u << 16;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                r.WriteU8(c.S3 + 0x1E, (byte)c.V0);
                r.WriteU8(c.S2 + 0x6, (byte)c.V0);

                // The same three bytes for the other shared vertex add one more phase step, giving
                // (i+1)*step. For i below 15 they therefore equal the next segment's +0x1C/+0x4
                // values.
                c.A0 = r.ReadU16(c.S4 + 0x7E);
                c.A3 = r.ReadU16(c.SP + 0x38);
                c.A0 = c.A3 + c.A0;
                c.A0 = c.S0 + c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8012092C;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x1000;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x88);
                c.V0 = (uint)((int)c.V0 >> 7);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if (c.S7 != 0)
                {
                    if (c.V0 == 0x80000000 && c.S7 == uint.MaxValue)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S7);
                        c.HI = (uint)((int)c.V0 % (int)c.S7);
                    }
                }
                if (c.S7 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.S7 != c.At)
                {
                    c.At = 0x8000u << 16;
                }
                else
                {
                    c.At = 0x8000u << 16;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                r.WriteU8(c.S3 + 0x28, (byte)c.V0);
                r.WriteU8(c.S2 + 0x10, (byte)c.V0);

                c.A0 = r.ReadU16(c.S4 + 0x7E);
                c.A3 = r.ReadU16(c.SP + 0x28);
                c.A0 = c.A3 + c.A0;
                c.A3 = r.ReadU16(c.SP + 0x38);
                c.A0 = c.A3 + c.A0;
                c.A0 = c.S0 + c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801209AC;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x1000;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x88);
                c.V0 = (uint)((int)c.V0 >> 7);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if (c.S6 != 0)
                {
                    if (c.V0 == 0x80000000 && c.S6 == uint.MaxValue)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S6);
                        c.HI = (uint)((int)c.V0 % (int)c.S6);
                    }
                }
                if (c.S6 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.S6 != c.At)
                {
                    c.At = 0x8000u << 16;
                }
                else
                {
                    c.At = 0x8000u << 16;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                r.WriteU8(c.S3 + 0x29, (byte)c.V0);
                r.WriteU8(c.S2 + 0x11, (byte)c.V0);

                c.V0 = r.ReadU16(c.S4 + 0x7E);
                c.A3 = r.ReadU16(c.SP + 0x30);
                c.V0 = c.A3 + c.V0;
                c.A3 = r.ReadU16(c.SP + 0x38);
                c.V0 = c.A3 + c.V0;
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 << 16;
                c.A0 = (uint)((int)c.S0 >> 16);
                c.RA = 0x80120A2C;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 0x1000;
                c.V1 = (uint)(short)r.ReadU16(c.S4 + 0x88);
                c.V0 = (uint)((int)c.V0 >> 7);
                c.LO = (uint)((long)(int)c.V0 * (long)(int)c.V1);
                c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
                c.V0 = c.LO;
                if (c.S5 != 0)
                {
                    if (c.V0 == 0x80000000 && c.S5 == uint.MaxValue)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S5);
                        c.HI = (uint)((int)c.V0 % (int)c.S5);
                    }
                }
                if (c.S5 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.S5 != c.At)
                {
                    c.At = 0x8000u << 16;
                }
                else
                {
                    c.At = 0x8000u << 16;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                // S1 comes back as i+1 from slot 0x40 for the loop test.
                c.S1 = r.ReadU32(c.SP + 0x40);
                r.WriteU8(c.S3 + 0x2A, (byte)c.V0);
                r.WriteU8(c.S2 + 0x12, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                // Both rims are zeroed every frame: the outer quad's bytes at +0x4..+0x6 and
                // +0x10..+0x12, and the inner quad's at +0x1C..+0x1E and +0x28..+0x2A. Only the
                // shared middle vertices carry the computed values.
                r.WriteU8(c.S3 + 0x12, (byte)0);
                r.WriteU8(c.S3 + 0x11, (byte)0);
                r.WriteU8(c.S3 + 0x10, (byte)0);
                r.WriteU8(c.S3 + 0x6, (byte)0);
                r.WriteU8(c.S3 + 0x5, (byte)0);
                r.WriteU8(c.S3 + 0x4, (byte)0);
                r.WriteU8(c.S2 + 0x2A, (byte)0);
                r.WriteU8(c.S2 + 0x29, (byte)0);
                r.WriteU8(c.S2 + 0x28, (byte)0);
                r.WriteU8(c.S2 + 0x1E, (byte)0);
                r.WriteU8(c.S2 + 0x1D, (byte)0);
                r.WriteU8(c.S2 + 0x1C, (byte)0);
                c.S3 = r.ReadU32(c.S3 + 0x0);
                c.S2 = r.ReadU32(c.S2 + 0x0);
            } while (c.V0 != 0);
        }

        // The saved values are reloaded in the frame layout written at entry, and SP is restored,
        // whether or not the entity was destroyed.
        c.RA = r.ReadU32(c.SP + 0x6C);
        c.FP = r.ReadU32(c.SP + 0x68);
        c.S7 = r.ReadU32(c.SP + 0x64);
        c.S6 = r.ReadU32(c.SP + 0x60);
        c.S5 = r.ReadU32(c.SP + 0x5C);
        c.S4 = r.ReadU32(c.SP + 0x58);
        c.S3 = r.ReadU32(c.SP + 0x54);
        c.S2 = r.ReadU32(c.SP + 0x50);
        c.S1 = r.ReadU32(c.SP + 0x4C);
        c.S0 = r.ReadU32(c.SP + 0x48);
        c.SP += 0x70;
    }
}
