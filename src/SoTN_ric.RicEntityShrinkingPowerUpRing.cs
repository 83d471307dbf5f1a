/*
 * Runs one update of an entity whose record address comes in A0, first advancing a step counter
 * kept in the halfword at +0x2C, then, unless the entity is destroyed, rebuilding 32 linked nodes
 * as 16 pairs laid out around a ring. Step 0 calls a routine through the pointer stored at
 * 0x8003C7B8 to get a node index, and fills each pair's fixed byte coordinates from rcos/rsin.
 * Steps 1 to 3 then change scale, radius, phase and intensity fields on each call, until step 3
 * drives the intensity below zero and the entity is destroyed. The render pass scales the stored
 * coordinates around the position at +0x2/+0x6 and fills byte triples from a phase-shifted rsin. A
 * 12-byte table entry, picked by bits 8–14 of +0x30, supplies the phase offsets and divisors;
 * Multiply and Divide leave their results in LO/HI, which the body reads right after each call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_ric
    {
        /// <summary>
        /// Keeps the entity record address in S4 for the whole call; all register state lives in c,
        /// and m must be a PSMemory because of the cast below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityShrinkingPowerUpRing(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // Opens a 0x70-byte frame, saving S0–S7, FP and RA at SP+0x48..0x6C; S4 is stored
            // before A0 overwrites it. Every path, destroy included, falls through to the epilogue
            // that reloads these slots; SP+0x10..0x40 hold locals.
            c.SP -= 0x70; p.WriteU32(c.SP + 0x58, (uint)c.S4); c.S4 = (uint)c.A0; p.WriteU32(c.SP + 0x6C, c.RA); p.WriteU32(c.SP + 0x68, c.FP); p.WriteU32(c.SP + 0x64, c.S7); p.WriteU32(c.SP + 0x60, c.S6); p.WriteU32(c.SP + 0x5C, (uint)c.S5); p.WriteU32(c.SP + 0x54, (uint)c.S3); p.WriteU32(c.SP + 0x50, (uint)c.S2); p.WriteU32(c.SP + 0x4C, (uint)c.S1); p.WriteU32(c.SP + 0x48, (uint)c.S0);
            // Bits 8–14 of the halfword at +0x30 select a table entry, and the index times 12 is
            // built as (v + 2v) << 2. Example: 0x0305 gives index 3, offset 36, entry 0x8015519C +
            // 0x24 = 0x801551C0.
            c.V0 = p.ReadU16(c.S4 + 0x30);
            c.V0 = c.V0 & 0x7F00;
            c.V0 = c.V0 >> 8;
            c.V1 = c.V0 << 1;
            c.V1 = (uint)((int)c.V0 + (int)c.V1);
            c.V1 = c.V1 << 2;
            c.V0 = 0x80150000;
            c.V0 = c.V0 + 0x519C;
            c.S5 = (uint)((int)c.V1 + (int)c.V0);
            // Caches entry fields: +6 and +8 go to SP+0x18/0x20 and +4 to S6, later sign-extended
            // as the three divisors; +0 and +2 go to SP+0x28/0x30 as phase offsets.
            c.A2 = p.ReadU16(c.S5 + 0x6);
            c.V0 = p.ReadU16((uint)0x800733DA);
            c.S6 = p.ReadU16(c.S5 + 0x4);
            p.WriteU16(c.SP + 0x18, (ushort)c.A2);
            c.A2 = p.ReadU16(c.S5 + 0x8);
            p.WriteU16(c.SP + 0x20, (ushort)c.A2);
            c.A2 = p.ReadU16(c.S5 + 0x0);
            p.WriteU16(c.SP + 0x28, (ushort)c.A2);
            c.A2 = p.ReadU16(c.S5 + 0x2);
            p.WriteU16(c.SP + 0x30, (ushort)c.A2);
            // Halfwords at two fixed global addresses are copied into +0x2 and +0x6 on each call,
            // before any step work, so the render pass centres on the values current at this call.
            p.WriteU16(c.S4 + 0x2, (ushort)c.V0);
            c.V0 = p.ReadU16((uint)0x800733DE);
            c.V1 = p.ReadU16(c.S4 + 0x2C);
            p.WriteU16(c.S4 + 0x6, (ushort)c.V0);
            c.V0 = 1;
            // Set by step 0 when the returned index is -1 and by step 3 when +0x88 goes negative;
            // it swaps the render pass for a call to DestroyEntity_ric.
            bool destroy = false;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                // Step 1: the phase at +0x7E advances 0x40 and the radius at +0x86 shrinks by 10
                // per call. From 0x240 (576) it first goes negative on the 58th call (576 − 580 =
                // −4); it is then clamped to 0, the counter +0x7C is loaded with 0x20 for step 2
                // and the step advances.
                c.V0 = p.ReadU16(c.S4 + 0x7E);
                c.V1 = p.ReadU16(c.S4 + 0x86);
                c.V0 = c.V0 + 0x40;
                c.V1 = c.V1 - 0xA;
                p.WriteU16(c.S4 + 0x86, (ushort)c.V1);
                // Shifting left 16 moves bit 15 of the stored halfword into the sign bit, making
                // this a signed 16-bit test.
                c.V1 = c.V1 << 16;
                p.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                if ((int)c.V1 < 0)
                {
                    c.V0 = p.ReadU16(c.S4 + 0x2C);
                    c.V1 = 0x20;
                    p.WriteU16(c.S4 + 0x86, (ushort)0);
                    p.WriteU16(c.S4 + 0x7C, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
                }
                // Runs on each step-1 call after any clamp: +0x84 is copied from +0x86 so the two
                // radius halfwords stay equal, and the x/y scales at +0x80/+0x82 each drop by 5.
                c.V0 = p.ReadU16(c.S4 + 0x86);
                c.V1 = p.ReadU16(c.S4 + 0x80);
                p.WriteU16(c.S4 + 0x84, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S4 + 0x82);
                c.V1 = c.V1 - 5;
                p.WriteU16(c.S4 + 0x80, (ushort)c.V1);
                c.V0 = c.V0 - 5;
                p.WriteU16(c.S4 + 0x82, (ushort)c.V0);
            }
            else
            {
                // Only values 0 and 1 pass the below-2 test, and 1 is handled above, so this
                // branch acts only on step 0.
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    // Step 0: calls the routine whose address is stored at 0x8003C7B8, with A0 = 4
                    // and A1 = 0x20, through Dispatcher.Call; RA carries the return address.
                    c.A0 = 4;
                    if (c.V1 == 0)
                    {
                        c.V0 = p.ReadU32((uint)0x8003C7B8);
                        c.A1 = 0x20;
                        c.RA = 0x8016453C;
                        Dispatcher.Call(c, m, c.V0);
                        // The result is sign-extended from 16 bits and kept at +0x64 as a node
                        // index; 0xFFFF becomes -1, which destroys the entity.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0xFFFFFFFF;
                        p.WriteU32(c.S4 + 0x64, c.V0);
                        if (c.V0 == c.V1)
                        {
                            destroy = true;
                        }
                        else
                        {
                            c.S1 = 0xF;
                            c.V1 = p.ReadU32(c.S4 + 0x64);
                            // The constant word 0x04850000 is written to +0x34 only here, at
                            // set-up.
                            c.V0 = 0x04850000;
                            p.WriteU32(c.S4 + 0x34, c.V0);
                            // Node address = 0x80086FEC + index × 0x34, built as ((3v << 2) + v)
                            // << 2 = 52v. Example: index 2 gives 0x80086FEC + 0x68 = 0x80087054;
                            // S3 stays on this first node.
                            c.V0 = (uint)((int)c.V1 << 1);
                            c.V0 = (uint)((int)c.V0 + (int)c.V1);
                            c.V0 = c.V0 << 2;
                            c.V0 = (uint)((int)c.V0 + (int)c.V1);
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000;
                            c.V1 = c.V1 + 0x6FEC;
                            c.S2 = (uint)((int)c.V0 + (int)c.V1);
                            c.S3 = c.S2;
                            // S1 runs from 15 down to −1, so S2 follows the link word at +0
                            // sixteen times and ends 16 nodes ahead of S3; the two pointers then
                            // advance together as pairs.
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.S2 = p.ReadU32(c.S2 + 0x0);
                                c.S1 = (uint)((int)c.S1 - 1);
                            } while ((int)c.S1 >= 0);
                            // For pair i (0–15) the angle is i × 256, made as (i << 24) >> 16, so
                            // the second point of the last pair reaches 16 × 256 = 0x1000.
                            c.S1 = 0;
                            c.S0 = (uint)((int)c.S1 << 24);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.S0 = (uint)((int)c.S0 >> 16);
                                c.A0 = c.S0;
                                c.RA = 0x801645A8;
                                // Each coordinate is the rcos or rsin result doubled and shifted
                                // right 8, then offset: x = r + 32, y = −r − 33 stored as a byte.
                                // A return of 0x1000 gives x = (0x2000 >> 8) + 32 = 64; a return
                                // of 0 gives y = −33, stored as 0xDF.
                                SoTN_main.rcos(c, m);
                                c.A0 = c.S0;
                                c.V0 = (uint)((int)c.V0 << 1);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = (uint)((int)c.V0 + 32);
                                p.WriteU8(c.S3 + 0xC, (byte)c.V0);
                                c.RA = 0x801645C0;
                                SoTN_main.rsin(c, m);
                                // S1 is advanced before the second pair of calls, so +0x18/+0x19
                                // hold the point at angle (i + 1) × 256, which the next pair
                                // repeats as its first point.
                                c.S1 = (uint)((int)c.S1 + 1);
                                c.S0 = (uint)((int)c.S1 << 24);
                                c.S0 = (uint)((int)c.S0 >> 16);
                                c.A0 = c.S0;
                                c.V0 = (uint)((int)c.V0 << 1);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = 0 - c.V0;
                                c.V0 = (uint)((int)c.V0 - 33);
                                p.WriteU8(c.S3 + 0xD, (byte)c.V0);
                                c.RA = 0x801645E8;
                                SoTN_main.rcos(c, m);
                                c.A0 = c.S0;
                                c.V0 = (uint)((int)c.V0 << 1);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = (uint)((int)c.V0 + 32);
                                p.WriteU8(c.S3 + 0x18, (byte)c.V0);
                                c.RA = 0x80164600;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 << 1);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = 0 - c.V0;
                                c.V0 = (uint)((int)c.V0 - 33);
                                p.WriteU8(c.S3 + 0x19, (byte)c.V0);
                                // The S2 node's points at +0x24/+0x25 and +0x30/+0x31 are set to
                                // (0x20, 0xDF), the centre the ring bytes above are offset from.
                                c.V0 = 0x20;
                                p.WriteU8(c.S2 + 0x30, (byte)c.V0);
                                p.WriteU8(c.S2 + 0x24, (byte)c.V0);
                                c.V0 = 0xDF;
                                p.WriteU8(c.S2 + 0x31, (byte)c.V0);
                                p.WriteU8(c.S2 + 0x25, (byte)c.V0);
                                // Each S2 byte at +0xC/+0xD/+0x18/+0x19, and the matching S3 byte
                                // at +0x24/+0x25/+0x30/+0x31, gets the unsigned average of the S3
                                // ring point and that centre; e.g. (64 + 32) >> 1 = 48.
                                c.V0 = p.ReadU8(c.S3 + 0xC);
                                c.V1 = p.ReadU8(c.S2 + 0x24);
                                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                                c.V0 = c.V0 >> 1;
                                p.WriteU8(c.S2 + 0xC, (byte)c.V0);
                                p.WriteU8(c.S3 + 0x24, (byte)c.V0);
                                c.V0 = p.ReadU8(c.S3 + 0xD);
                                c.V1 = p.ReadU8(c.S2 + 0x25);
                                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                                c.V0 = c.V0 >> 1;
                                p.WriteU8(c.S2 + 0xD, (byte)c.V0);
                                p.WriteU8(c.S3 + 0x25, (byte)c.V0);
                                c.V0 = p.ReadU8(c.S3 + 0x18);
                                c.V1 = p.ReadU8(c.S2 + 0x30);
                                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                                c.V0 = c.V0 >> 1;
                                p.WriteU8(c.S2 + 0x18, (byte)c.V0);
                                p.WriteU8(c.S3 + 0x30, (byte)c.V0);
                                c.V0 = p.ReadU8(c.S3 + 0x19);
                                c.V1 = p.ReadU8(c.S2 + 0x31);
                                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                                c.V0 = c.V0 >> 1;
                                p.WriteU8(c.S2 + 0x19, (byte)c.V0);
                                p.WriteU8(c.S3 + 0x31, (byte)c.V0);
                                // Fixed halfwords 0x1A, 0x15F and 0x235 go to +0x1A, +0xE and
                                // +0x32 of both nodes; +0x26 gets the global halfword at
                                // 0x800733FC plus 2.
                                c.V0 = 0x1A;
                                p.WriteU16(c.S3 + 0x1A, (ushort)c.V0);
                                p.WriteU16(c.S2 + 0x1A, (ushort)c.V0);
                                c.V0 = 0x15F;
                                p.WriteU16(c.S3 + 0xE, (ushort)c.V0);
                                p.WriteU16(c.S2 + 0xE, (ushort)c.V0);
                                c.V0 = p.ReadU16((uint)0x800733FC);
                                c.V0 = (uint)((int)c.V0 + 2);
                                p.WriteU16(c.S3 + 0x26, (ushort)c.V0);
                                p.WriteU16(c.S2 + 0x26, (ushort)c.V0);
                                c.V0 = 0x235;
                                p.WriteU16(c.S3 + 0x32, (ushort)c.V0);
                                p.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                                // The test uses the already incremented S1, so the loop ends after
                                // pair 15, with both pointers already moved to the next link.
                                c.V0 = (uint)((int)c.S1 < 16 ? 1U : 0U);
                                c.S3 = p.ReadU32(c.S3 + 0x0);
                                c.S2 = p.ReadU32(c.S2 + 0x0);
                                if (c.V0 == 0) break;
                                c.S0 = (uint)((int)c.S1 << 24);
                            }
                            c.S0 = (uint)((int)c.S1 << 24);
                            // Starting values for steps 1–3: x/y scales 0x280 (640), radius pair
                            // 0x240 (576), intensity +0x88 = 0xC0 (192); +0x8A takes the entry's
                            // +0xA as the per-pair phase step, and the step becomes 1.
                            c.V0 = 0x280;
                            p.WriteU16(c.S4 + 0x82, (ushort)c.V0);
                            p.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                            c.V0 = 0x240;
                            p.WriteU16(c.S4 + 0x86, (ushort)c.V0);
                            p.WriteU16(c.S4 + 0x84, (ushort)c.V0);
                            c.A0 = p.ReadU16(c.S5 + 0xA);
                            c.V1 = p.ReadU16(c.S4 + 0x2C);
                            c.V0 = 0xC0;
                            p.WriteU16(c.S4 + 0x88, (ushort)c.V0);
                            c.V1 = (uint)((int)c.V1 + 1);
                            p.WriteU16(c.S4 + 0x8A, (ushort)c.A0);
                            p.WriteU16(c.S4 + 0x2C, (ushort)c.V1);
                        }
                    }
                }
                else
                {
                    // Step 2: same phase advance, y scale −3 and x scale −6 per call, while +0x7C
                    // counts down from the 0x20 loaded in step 1; when its low 16 bits reach 0,
                    // after 32 calls, the step becomes 3.
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        c.V0 = p.ReadU16(c.S4 + 0x7E);
                        c.V1 = p.ReadU16(c.S4 + 0x82);
                        c.V0 = (uint)((int)c.V0 + 0x40);
                        p.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S4 + 0x80);
                        c.V1 = (uint)((int)c.V1 - 0x3);
                        p.WriteU16(c.S4 + 0x82, (ushort)c.V1);
                        c.V1 = p.ReadU16(c.S4 + 0x7C);
                        c.V0 = (uint)((int)c.V0 - 6);
                        c.V1 = (uint)((int)c.V1 - 1);
                        p.WriteU16(c.S4 + 0x7C, (ushort)c.V1);
                        c.V1 = c.V1 << 16;
                        p.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                        if (c.V1 == 0)
                        {
                            c.V0 = p.ReadU16(c.S4 + 0x2C);
                            c.V0 = (uint)((int)c.V0 + 1);
                            p.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        // Step values above 3 change nothing here and go straight to the render
                        // pass.
                        c.V0 = 3;
                        if (c.V1 == c.V0)
                        {
                            // Step 3: same phase and scale changes, and +0x88 drops by 12. From
                            // 192, which steps 1 and 2 leave unchanged, it is 0 after 16 calls,
                            // not yet negative, and −12 on the 17th, which destroys the entity.
                            c.V0 = p.ReadU16(c.S4 + 0x7E);
                            c.V1 = p.ReadU16(c.S4 + 0x82);
                            c.V0 = (uint)((int)c.V0 + 0x40);
                            p.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S4 + 0x80);
                            c.V1 = (uint)((int)c.V1 - 0x3);
                            p.WriteU16(c.S4 + 0x82, (ushort)c.V1);
                            c.V1 = p.ReadU16(c.S4 + 0x88);
                            c.V0 = (uint)((int)c.V0 - 6);
                            c.V1 = (uint)((int)c.V1 - 12);
                            p.WriteU16(c.S4 + 0x88, (ushort)c.V1);
                            c.V1 = c.V1 << 16;
                            p.WriteU16(c.S4 + 0x80, (ushort)c.V0);
                            if ((int)c.V1 < 0)
                            {
                                destroy = true;
                            }
                        }
                    }
                }
            }

            if (destroy)
            {
                // The entity record is passed in A0; the render pass is skipped but the epilogue
                // still runs.
                c.A0 = c.S4;
                c.RA = 0x8016480C;
                DestroyEntity_ric(c, m);
            }
            else
            {
                // SP+0x38 takes the phase step from +0x8A, SP+0x10 the x centre from +0x2, and FP
                // the y centre from +0x6; S2/S3 are found again from +0x64 as in step 0, with S2
                // sixteen links ahead.
                c.A2 = p.ReadU16(c.S4 + 0x8A);
                p.WriteU16(c.SP + 0x38, (ushort)c.A2);
                c.A2 = p.ReadU16(c.S4 + 0x2);
                c.S1 = 0xF;
                p.WriteU16(c.SP + 0x10, (ushort)c.A2);
                c.V0 = p.ReadU32(c.S4 + 0x64);
                c.FP = p.ReadU16(c.S4 + 0x6);
                c.V1 = (uint)((int)c.V0 << 1);
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S2 = (uint)((int)c.V1 + (int)c.V0);
                c.S3 = c.S2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S2 = p.ReadU32(c.S2 + 0x0);
                    c.S1 = (uint)((int)c.S1 - 1);
                    if ((int)c.S1 < 0) break;
                    c.V0 = c.S6 << 16;
                }
                // The three divisors are sign-extended from table entry +4, +6 and +8 into S7, S6
                // and S5.
                c.V0 = c.S6 << 16;
                c.S1 = 0;
                c.A2 = p.ReadU16(c.SP + 0x18);
                c.S7 = (uint)((int)c.V0 >> 16);
                c.V0 = c.A2 << 16;
                c.A2 = p.ReadU16(c.SP + 0x20);
                c.S6 = (uint)((int)c.V0 >> 16);
                c.V0 = c.A2 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);

                do
                {
                    Interrupts.Poll(c, m);
                    // Each S3 ring byte is re-centred (x − 32, y − 224), multiplied by the signed
                    // scale at +0x80 or +0x82, divided by 256 rounding toward zero (0xFF is added
                    // to negatives before the arithmetic shift), then added to the centre.
                    // Example: byte 64 at scale 640 gives 32 × 640 = 20480, >> 8 = 80, so x =
                    // centre + 80.
                    c.V0 = p.ReadU8(c.S3 + 0xC);
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x80);
                    c.V0 = c.V0 - 32;
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.A2 = p.ReadU16(c.SP + 0x10);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    p.WriteU16(c.S3 + 0x8, (ushort)c.V0);
                    c.V0 = p.ReadU8(c.S3 + 0xD);
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x82);
                    c.V0 = c.V0 - 224;
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.FP + c.V0;
                    p.WriteU16(c.S3 + 0xA, (ushort)c.V0);
                    c.V0 = p.ReadU8(c.S3 + 0x18);
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x80);
                    c.V0 = c.V0 - 32;
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.A2 = p.ReadU16(c.SP + 0x10);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    p.WriteU16(c.S3 + 0x14, (ushort)c.V0);
                    c.V0 = p.ReadU8(c.S3 + 0x19);
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x82);
                    c.V0 = c.V0 - 224;
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    // i + 1 is stored at SP+0x40 and reloaded into S1 near the end of the pass,
                    // which advances the counter; S0 becomes (i + 1) × 256 for the next angle.
                    c.A2 = c.S1 + 1;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.S0 = c.A2 << 8;
                    c.A0 = c.S0;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.FP + c.V0;
                    p.WriteU32(c.SP + 0x40, c.A2);
                    p.WriteU16(c.S3 + 0x16, (ushort)c.V0);
                    c.RA = 0x80164950;
                    // The S2 node's outer points come straight from rcos/rsin at (i + 1) × 256 for
                    // +0x20/+0x22 and (i + 2) × 256 for +0x2C/+0x2E, each doubled, shifted right
                    // 8, scaled by the radius at +0x84 or +0x86 with the same /256 rounding; y is
                    // subtracted from the centre.
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 1;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x84);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    c.A0 = c.S0;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.A2 = p.ReadU16(c.SP + 0x10);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    p.WriteU16(c.S2 + 0x20, (ushort)c.V0);
                    c.RA = 0x80164984;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 1;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x86);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    Multiply(c, c.V0, c.V1);
                    c.V1 = c.LO;
                    c.V0 = c.S1 + 2;
                    if ((int)c.V1 < 0) c.V1 += 0xFF;
                    c.S0 = c.V0 << 8;
                    c.A0 = c.S0;
                    c.V0 = (uint)((int)c.V1 >> 8);
                    c.V0 = c.FP - c.V0;
                    p.WriteU16(c.S2 + 0x22, (ushort)c.V0);
                    c.RA = 0x801649BC;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 1;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x84);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    c.A0 = c.S0;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.A2 = p.ReadU16(c.SP + 0x10);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.A2 + c.V0;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    c.RA = 0x801649F0;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 1;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x86);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) c.V0 += 0xFF;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.FP - c.V0;
                    p.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    // Inner points are the signed average of the S3 and S2 points; adding the sign
                    // bit before >> 1 rounds toward zero, so −5 and 0 give −2. The logical shift
                    // only changes bits above the 16 stored.
                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x8);
                    c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x20);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    p.WriteU16(c.S2 + 0x8, (ushort)c.V0);
                    p.WriteU16(c.S3 + 0x20, (ushort)c.V0);
                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 0xA);
                    c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x22);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    p.WriteU16(c.S2 + 0xA, (ushort)c.V0);
                    p.WriteU16(c.S3 + 0x22, (ushort)c.V0);
                    c.A2 = p.ReadU16(c.SP + 0x38);
                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x14);
                    c.A0 = (uint)(short)p.ReadU16(c.S2 + 0x2C);
                    c.V1 = c.A2 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V0 + c.A0;
                    // LO = i × signed(+0x8A); the averaging below leaves LO alone, and S0 takes it
                    // as this pair's phase offset.
                    Multiply(c, c.S1, c.V1);
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    p.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                    p.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x16);
                    c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x2E);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 >> 1;
                    p.WriteU16(c.S2 + 0x16, (ushort)c.V0);
                    p.WriteU16(c.S3 + 0x2E, (ushort)c.V0);

                    // Six byte values per pair: each is (rsin(phase) + 0x1000) >> 7, times the
                    // signed intensity at +0x88, divided by a table divisor. The phases are offset
                    // + +0x7E plus 0, entry +0, entry +2, step, entry +0 + step and entry +2 +
                    // step, sign-extended to 16 bits; the divisors cycle S7, S6, S5. Example: rsin
                    // 0x1000 gives 64, × 192 = 12288, / 64 = 192.
                    c.A0 = p.ReadU16(c.S4 + 0x7E);
                    c.S0 = c.LO;
                    c.A0 = c.S0 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80164AD0;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x1000;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x88);
                    c.V0 = (uint)((int)c.V0 >> 7);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    Divide(c, m, c.S7);
                    c.V0 = c.LO;
                    // The first three values go to S3+0x1C..0x1E and S2+0x4..0x6.
                    p.WriteU8(c.S3 + 0x1C, (byte)c.V0);
                    p.WriteU8(c.S2 + 0x4, (byte)c.V0);

                    c.A0 = p.ReadU16(c.S4 + 0x7E);
                    c.A2 = p.ReadU16(c.SP + 0x28);
                    c.A0 = c.A2 + c.A0;
                    c.A0 = c.S0 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80164B44;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x1000;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x88);
                    c.V0 = (uint)((int)c.V0 >> 7);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    Divide(c, m, c.S6);
                    c.V0 = c.LO;
                    p.WriteU8(c.S3 + 0x1D, (byte)c.V0);
                    p.WriteU8(c.S2 + 0x5, (byte)c.V0);

                    c.A0 = p.ReadU16(c.S4 + 0x7E);
                    c.A2 = p.ReadU16(c.SP + 0x30);
                    c.A0 = c.A2 + c.A0;
                    c.A0 = c.S0 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80164BB8;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x1000;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x88);
                    c.V0 = (uint)((int)c.V0 >> 7);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    Divide(c, m, c.S5);
                    c.V0 = c.LO;
                    p.WriteU8(c.S3 + 0x1E, (byte)c.V0);
                    p.WriteU8(c.S2 + 0x6, (byte)c.V0);

                    c.A0 = p.ReadU16(c.S4 + 0x7E);
                    c.A2 = p.ReadU16(c.SP + 0x38);
                    c.A0 = c.A2 + c.A0;
                    c.A0 = c.S0 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80164C2C;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x1000;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x88);
                    c.V0 = (uint)((int)c.V0 >> 7);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    Divide(c, m, c.S7);
                    c.V0 = c.LO;
                    // The last three go to S3+0x28..0x2A and S2+0x10..0x12.
                    p.WriteU8(c.S3 + 0x28, (byte)c.V0);
                    p.WriteU8(c.S2 + 0x10, (byte)c.V0);

                    c.A0 = p.ReadU16(c.S4 + 0x7E);
                    c.A2 = p.ReadU16(c.SP + 0x28);
                    c.A0 = c.A2 + c.A0;
                    c.A2 = p.ReadU16(c.SP + 0x38);
                    c.A0 = c.A2 + c.A0;
                    c.A0 = c.S0 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80164CAC;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x1000;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x88);
                    c.V0 = (uint)((int)c.V0 >> 7);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    Divide(c, m, c.S6);
                    c.V0 = c.LO;
                    p.WriteU8(c.S3 + 0x29, (byte)c.V0);
                    p.WriteU8(c.S2 + 0x11, (byte)c.V0);

                    c.V0 = p.ReadU16(c.S4 + 0x7E);
                    c.A2 = p.ReadU16(c.SP + 0x30);
                    c.V0 = c.A2 + c.V0;
                    c.A2 = p.ReadU16(c.SP + 0x38);
                    c.V0 = c.A2 + c.V0;
                    c.S0 = c.S0 + c.V0;
                    c.S0 = c.S0 << 16;
                    c.A0 = (uint)((int)c.S0 >> 16);
                    c.RA = 0x80164D2C;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 + 0x1000;
                    c.V1 = (uint)(short)p.ReadU16(c.S4 + 0x88);
                    c.V0 = (uint)((int)c.V0 >> 7);
                    Multiply(c, c.V0, c.V1);
                    c.V0 = c.LO;
                    Divide(c, m, c.S5);
                    c.V0 = c.LO;
                    c.S1 = p.ReadU32(c.SP + 0x40);
                    p.WriteU8(c.S3 + 0x2A, (byte)c.V0);
                    p.WriteU8(c.S2 + 0x12, (byte)c.V0);
                    c.V0 = (uint)((int)c.S1 < 16 ? 1U : 0U);
                    // The other byte triples of both nodes, S3 +0x4..0x6 and +0x10..0x12 and S2
                    // +0x1C..0x1E and +0x28..0x2A, are zeroed on each pass.
                    p.WriteU8(c.S3 + 0x12, (byte)0);
                    p.WriteU8(c.S3 + 0x11, (byte)0);
                    p.WriteU8(c.S3 + 0x10, (byte)0);
                    p.WriteU8(c.S3 + 0x6, (byte)0);
                    p.WriteU8(c.S3 + 0x5, (byte)0);
                    p.WriteU8(c.S3 + 0x4, (byte)0);
                    p.WriteU8(c.S2 + 0x2A, (byte)0);
                    p.WriteU8(c.S2 + 0x29, (byte)0);
                    p.WriteU8(c.S2 + 0x28, (byte)0);
                    p.WriteU8(c.S2 + 0x1E, (byte)0);
                    p.WriteU8(c.S2 + 0x1D, (byte)0);
                    p.WriteU8(c.S2 + 0x1C, (byte)0);
                    // Both pointers step to their next link; the loop ends once the reloaded
                    // counter reaches 16.
                    c.S3 = p.ReadU32(c.S3 + 0x0);
                    c.S2 = p.ReadU32(c.S2 + 0x0);
                } while (c.V0 != 0);
            }

            // Restores the saved registers from the slots written at entry and releases the frame.
            c.RA = p.ReadU32(c.SP + 0x6C);
            c.FP = p.ReadU32(c.SP + 0x68);
            c.S7 = p.ReadU32(c.SP + 0x64);
            c.S6 = p.ReadU32(c.SP + 0x60);
            c.S5 = p.ReadU32(c.SP + 0x5C);
            c.S4 = p.ReadU32(c.SP + 0x58);
            c.S3 = p.ReadU32(c.SP + 0x54);
            c.S2 = p.ReadU32(c.SP + 0x50);
            c.S1 = p.ReadU32(c.SP + 0x4C);
            c.S0 = p.ReadU32(c.SP + 0x48);
            c.SP += 0x70; return;

            // Signed 32 × 32 → 64-bit product, with the low word in LO and the high word in HI;
            // the body reads only LO.
            static void Multiply(CpuContext ctx, uint x, uint y)
            {
                long product = (long)(int)x * (long)(int)y;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
            }

            // Signed division of V0 by the divisor, quotient to LO and remainder to HI. The case
            // 0x80000000 / −1 is set to LO = 0x80000000, HI = 0 directly, which would otherwise
            // overflow the C# division.
            static void Divide(CpuContext ctx, IMemory mem, uint divisor)
            {
                if (divisor != 0)
                {
                    if (ctx.V0 == 0x80000000 && divisor == 0xFFFFFFFF)
                    {
                        ctx.LO = 0x80000000;
                        ctx.HI = 0;
                    }
                    else
                    {
                        ctx.LO = (uint)((int)ctx.V0 / (int)divisor);
                        ctx.HI = (uint)((int)ctx.V0 % (int)divisor);
                    }
                }
                // On a zero divisor LO/HI keep their earlier values, so the caller's next read of
                // LO sees the preceding product; Bios.Break is called.
                if (divisor == 0)
                {
                    Bios.Break(ctx, mem);
                }
                // At is left holding 0x80000000; the 0x80000000 / −1 case also calls Bios.Break,
                // after LO/HI were set above.
                ctx.At = 0xFFFFFFFF;
                bool minusOne = divisor == ctx.At;
                ctx.At = 0x80000000;
                if (minusOne && ctx.V0 == ctx.At)
                {
                    Bios.Break(ctx, mem);
                }
            }
        }
    }
}
