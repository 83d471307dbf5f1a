/*
 * Runs one frame of a thrown, spinning projectile entity whose pointer arrives in A0 and stays in
 * S7 for the whole call. A 16-bit step at +44 picks the phase. Step 0 sets up position, velocity,
 * angle and a linked list of 52-byte drawing records, then moves to step 1. Step 1 spins the
 * entity, applies gravity and switches to step 2 when byte +72 equals 2. Step 2 spins the other
 * way under lighter gravity. Every step that does not destroy the entity ends at l5, which
 * rebuilds the first record's four rotated corners and ages up to four trail records that copy
 * those corners.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnThrownAxe(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // The 80-byte frame saves S0 to S7, FP and RA at 40 to 76. SP+16 holds the record counter
        // while the list is walked, and SP+24 is scratch for the slot number and the value written
        // to each record's +14.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 68u, c.S7);
        c.S7 = c.A0;
        mem.WriteU32(c.SP + 76u, c.RA);
        mem.WriteU32(c.SP + 72u, c.FP);
        mem.WriteU32(c.SP + 64u, c.S6);
        mem.WriteU32(c.SP + 60u, c.S5);
        mem.WriteU32(c.SP + 56u, c.S4);
        mem.WriteU32(c.SP + 52u, c.S3);
        mem.WriteU32(c.SP + 48u, c.S2);
        mem.WriteU32(c.SP + 44u, c.S1);
        mem.WriteU32(c.SP + 40u, c.S0);
        // Step 1 takes the first branch and falls through to the spin code after the else block.
        // Step 0 jumps to l0 for setup. Step 2 jumps to l3, and any other step goes straight to
        // the drawing update at l5.
        c.V1 = mem.ReadU16(c.S7 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint) (((int) c.V1) < 2 ? 1 : 0);
        } else {
            c.V0 = (uint) (((int) c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A0 = 4u;
                    goto l0;
                }
                c.A0 = 4u;
                goto l5;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto l5;
            }
            goto l3;
            l0:;
            // Indirect call through the word at 0x80040000 minus 14408, with A0 = 4 and A1 = 5.
            // The result is sign-extended from 16 bits and stored at +100. A result of -1 destroys
            // the entity before any setup happens.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 5u;
            c.RA = 2148967148u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint) (((int) c.V0) >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S7 + 100u, c.V0);
                goto l4;
            }
            mem.WriteU32(c.S7 + 100u, c.V0);
            // A fixed 32-bit value is written at +52, covering the 16-bit fields at +52 and +54.
            c.V0 = 209846272u;
            mem.WriteU32(c.S7 + 52u, c.V0);
            // The direction flag at +20 is the inverted low bit of the global halfword at
            // 0x80070000+13292. A global value of 0 gives 1, and 1 gives 0.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13292u);
            c.A0 = 4294836224u;
            c.V0 = c.V0 + 1u;
            c.V0 = c.V0 & 1u;
            mem.WriteU16(c.S7 + 20u, (ushort) c.V0);
            // +20 must be written before this call, because it is read again right after it to
            // pick the start angle. A0 carries -131072 (0xFFFE0000).
            c.RA = 2148967204u;
            RicSetSpeedX(c, m);
            c.V1 = mem.ReadU16(c.S7 + 20u);
            // Starting vertical velocity is -393216, so Y moves upward until gravity in step 1
            // turns it around.
            c.V0 = 4294574080u;
            if (c.V1 == 0u) {
                mem.WriteU32(c.S7 + 12u, c.V0);
            } else {
                mem.WriteU32(c.S7 + 12u, c.V0);
                c.V0 = 1024u;
                goto l1;
            }
            // The start angle at +124 is 1024 when +20 is nonzero and 3072 when it is zero. Both
            // have zero low 10 bits, which lines up the timed call in step 1.
            c.V0 = 3072u;
            l1:;
            mem.WriteU16(c.S7 + 124u, (ushort) c.V0);
            c.V1 = mem.ReadU32(c.S7 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            mem.WriteU32(c.SP + 16u, 0u);
            // Shifts and adds multiply the index at +100 by 52 (2x, 3x, 12x, 13x, 52x). For
            // example, index 2 gives a record at base+104 in the table at 0x80080000+28652.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S7 + 6u);
            c.S6 = c.V0 + c.A0;
            // The integer Y drops by 12, lifting the entity before its first flight frame.
            c.V1 = c.V1 - 12u;
            if (c.S6 == 0u) {
                mem.WriteU16(c.S7 + 6u, (ushort) c.V1);
            } else {
                mem.WriteU16(c.S7 + 6u, (ushort) c.V1);
                // Walks the record list through the link word at offset 0, stopping on a zero
                // link. The counter at SP+16 numbers the records from 0.
                c.T1 = 28u;
                c.A0 = 24u;
                c.V1 = 40u;
                c.T0 = 2147942400u;
                c.T0 = c.T0 + 13308u;
                c.A3 = 65534u;
                c.A2 = 317u;
                c.A1 = 264u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Every record gets the same setup. The byte pairs at 12/13, 24/25, 36/37 and
                    // 48/49 are set to (0,0), (24,0), (0,40) and (24,40), and +26 is set to 28.
                    mem.WriteU16(c.S6 + 26u, (ushort) c.T1);
                    mem.WriteU8(c.S6 + 12u, (byte) 0);
                    mem.WriteU8(c.S6 + 13u, (byte) 0);
                    mem.WriteU8(c.S6 + 24u, (byte) c.A0);
                    mem.WriteU8(c.S6 + 25u, (byte) 0);
                    mem.WriteU8(c.S6 + 36u, (byte) 0);
                    mem.WriteU8(c.S6 + 37u, (byte) c.V1);
                    mem.WriteU8(c.S6 + 48u, (byte) c.A0);
                    mem.WriteU8(c.S6 + 49u, (byte) c.V1);
                    c.V0 = mem.ReadU16(c.T0);
                    // Adding 65534 and truncating to 16 bits stores the global halfword at
                    // 0x80070000+13308 minus 2 in +38.
                    c.V0 = c.V0 + c.A3;
                    mem.WriteU16(c.S6 + 38u, (ushort) c.V0);
                    c.T2 = mem.ReadU32(c.SP + 16u);
                    // Record 0 gets 264 at +50. A later record i gets 317 and has its per-slot
                    // bytes cleared at entity+139+i, +143+i and +147+i. Record i therefore uses
                    // slot i-1 of the four-byte arrays at +140, +144 and +148 that l5 fills.
                    if (c.T2 == 0u) {
                        c.V0 = c.S7 + c.T2;
                    } else {
                        c.V0 = c.S7 + c.T2;
                        mem.WriteU16(c.S6 + 50u, (ushort) c.A2);
                        mem.WriteU8(c.V0 + 139u, (byte) 0);
                        mem.WriteU8(c.V0 + 143u, (byte) 0);
                        mem.WriteU8(c.V0 + 147u, (byte) 0);
                        goto l2;
                    }
                    mem.WriteU16(c.S6 + 50u, (ushort) c.A1);
                    l2:;
                    c.T2 = mem.ReadU32(c.SP + 16u);
                    c.S6 = mem.ReadU32(c.S6);
                    c.T2 = c.T2 + 1u;
                    if (c.S6 == 0u) {
                        break;
                    }
                    mem.WriteU32(c.SP + 16u, c.T2);
                }
                mem.WriteU32(c.SP + 16u, c.T2);
            }
            c.A0 = c.S7;
            c.V0 = 2u;
            // +176 is set to 2 before RicSetSubweaponParams receives the entity in A0.
            mem.WriteU16(c.S7 + 176u, (ushort) c.V0);
            c.RA = 2148967452u;
            RicSetSubweaponParams(c, m);
            c.V0 = 12u;
            mem.WriteU8(c.S7 + 70u, (byte) c.V0);
            mem.WriteU8(c.S7 + 71u, (byte) c.V0);
            // Indirect call through the word at 0x80040000 minus 14372 with A0 = 1548.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1548u;
            c.RA = 2148967484u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S7 + 44u);
            // +152 starts at 127 and is lowered in step 1. Raising the step makes the next frame
            // run step 1.
            c.V1 = 127u;
            mem.WriteU32(c.S7 + 152u, c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S7 + 44u, (ushort) c.V0);
            goto l5;
        }
        // Step 1 spins by +128 per frame when +20 is zero and by -128 otherwise.
        c.V0 = mem.ReadU16(c.S7 + 20u);
        if (c.V0 == 0u) {
            c.A1 = 128u;
        } else {
            c.A1 = 128u;
            c.A1 = 4294967168u;
        }
        c.V0 = mem.ReadU16(c.S7 + 124u);
        c.V0 = c.A1 + c.V0;
        mem.WriteU16(c.S7 + 124u, (ushort) c.V0);
        // The low 10 bits of the angle return to zero every 8 frames (1024/128). At that point the
        // word at 0x80040000 minus 14248 is called with A0 = 1548, A1 = +152 and A2 = 0.
        // Afterwards +152 drops by 8 and is clamped at 0, running 127, 119 and so on down to 7,
        // then 0.
        c.V0 = c.V0 & 1023u;
        if (c.V0 != 0u) {
            c.A0 = 1548u;
        } else {
            c.A0 = 1548u;
            c.A1 = mem.ReadU32(c.S7 + 152u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A2 = 0u;
            c.RA = 2148967580u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.S7 + 152u);
            c.V0 = c.V0 - 8u;
            if (((int) c.V0) >= 0) {
                mem.WriteU32(c.S7 + 152u, c.V0);
            } else {
                mem.WriteU32(c.S7 + 152u, c.V0);
                mem.WriteU32(c.S7 + 152u, 0u);
            }
        }
        c.V0 = mem.ReadU32(c.S7 + 12u);
        // Gravity adds 17408 per frame, and the signed compare caps the fall speed at 524288.
        c.V1 = 524288u;
        c.V0 = c.V0 + 17408u;
        mem.WriteU32(c.S7 + 12u, c.V0);
        c.V0 = (uint) (((int) c.V1) < ((int) c.V0) ? 1 : 0);
        if (c.V0 != 0u) {
            mem.WriteU32(c.S7 + 12u, c.V1);
        }
        // X advances by +8 and Y by +12 before the screen check.
        c.V0 = mem.ReadU32(c.S7 + 4u);
        c.V1 = mem.ReadU32(c.S7 + 12u);
        c.A0 = mem.ReadU32(c.S7 + 8u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S7 + 4u, c.V0);
        c.V0 = mem.ReadU32(c.S7);
        // A signed integer Y of 257 or more destroys the entity instead of drawing it.
        c.V1 = (uint) (short) mem.ReadU16(c.S7 + 6u);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint) (((int) c.V1) < 257 ? 1 : 0);
        if (c.V1 == 0u) {
            mem.WriteU32(c.S7, c.V0);
            goto l4;
        }
        mem.WriteU32(c.S7, c.V0);
        // When byte +72 equals 2, vertical speed becomes -196608, +60 is cleared and the step
        // becomes 2. X velocity is halved toward zero and negated: -3 plus the sign bit 1 gives
        // -2, shifting gives -1, so the new value is 1.
        c.V1 = mem.ReadU8(c.S7 + 72u);
        c.V0 = 2u;
        if (c.V1 != c.V0) {
            c.V0 = 4294770688u;
            goto l5;
        }
        c.V0 = 4294770688u;
        mem.WriteU32(c.S7 + 12u, c.V0);
        c.V0 = mem.ReadU32(c.S7 + 8u);
        c.V1 = 2u;
        mem.WriteU16(c.S7 + 60u, (ushort) 0);
        mem.WriteU16(c.S7 + 44u, (ushort) c.V1);
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint) (((int) c.V0) >> 1);
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.S7 + 8u, c.V0);
        goto l5;
        l3:;
        // Step 2 spins in the opposite sense to step 1, by 192 per frame. Gravity is 9216 with the
        // same 524288 cap. The only exit from step 2 is destruction once Y reaches 257.
        c.V0 = mem.ReadU16(c.S7 + 20u);
        if (c.V0 == 0u) {
            c.A1 = 4294967104u;
        } else {
            c.A1 = 4294967104u;
            c.A1 = 192u;
        }
        c.V0 = mem.ReadU16(c.S7 + 124u);
        c.V1 = mem.ReadU32(c.S7 + 12u);
        c.V0 = c.A1 + c.V0;
        c.V1 = c.V1 + 9216u;
        mem.WriteU16(c.S7 + 124u, (ushort) c.V0);
        c.V0 = 524288u;
        mem.WriteU32(c.S7 + 12u, c.V1);
        c.V1 = (uint) (((int) c.V0) < ((int) c.V1) ? 1 : 0);
        if (c.V1 != 0u) {
            mem.WriteU32(c.S7 + 12u, c.V0);
        }
        c.V0 = mem.ReadU32(c.S7 + 4u);
        c.V1 = mem.ReadU32(c.S7 + 12u);
        c.A0 = mem.ReadU32(c.S7 + 8u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S7 + 4u, c.V0);
        c.V0 = mem.ReadU32(c.S7);
        c.V1 = (uint) (short) mem.ReadU16(c.S7 + 6u);
        c.V0 = c.V0 + c.A0;
        c.V1 = (uint) (((int) c.V1) < 257 ? 1 : 0);
        if (c.V1 != 0u) {
            mem.WriteU32(c.S7, c.V0);
            goto l5;
        }
        mem.WriteU32(c.S7, c.V0);
        l4:;
        // Destroying the entity skips the drawing update and goes straight to the register
        // restore.
        c.A0 = c.S7;
        c.RA = 2148967856u;
        SoTN_ric.DestroyEntity_ric(c, m);
        goto l9;
        l5:;
        // The countdown at +82 runs 2, 1, 0. When it reads 0, slot +80 is activated: its age at
        // +140 is cleared and its flags at +144 and +148 are set. The slot then advances as
        // (slot+1)&3, so slots 0, 1, 2, 3 and 0 again start one every third frame.
        c.V0 = (uint) (short) mem.ReadU16(c.S7 + 82u);
        if (c.V0 != 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.T2 = mem.ReadU16(c.S7 + 80u);
            c.V0 = 1u;
            c.V1 = c.S7 + c.T2;
            c.T2 = c.T2 + 1u;
            c.T2 = c.T2 & 3u;
            mem.WriteU32(c.SP + 24u, c.T2);
            mem.WriteU8(c.V1 + 140u, (byte) 0);
            mem.WriteU8(c.V1 + 144u, (byte) c.V0);
            mem.WriteU8(c.V1 + 148u, (byte) c.V0);
            // Reads the low halfword of the word just stored at SP+24, which holds the new slot
            // number.
            c.T2 = mem.ReadU16(c.SP + 24u);
            c.V0 = 2u;
            mem.WriteU16(c.S7 + 82u, (ushort) c.V0);
            mem.WriteU16(c.S7 + 80u, (ushort) c.T2);
            goto l6;
        }
        c.V0 = c.V1 - 1u;
        mem.WriteU16(c.S7 + 82u, (ushort) c.V0);
        l6:;
        // The same record list is walked again. FP keeps record 0 so trail records can copy its
        // corners.
        c.V1 = mem.ReadU32(c.S7 + 100u);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652u;
        mem.WriteU32(c.SP + 16u, 0u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.S6 = c.V0 + c.A0;
        // Bit 1 of the word at 0x80040000 minus 14140, plus 427, gives 427 or 428. That value goes
        // into +14 of every record.
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14140u);
        c.FP = c.S6;
        c.V1 = c.V1 >> 1;
        c.V1 = c.V1 & 1u;
        c.V1 = c.V1 + 427u;
        if (c.S6 == 0u) {
            mem.WriteU32(c.SP + 24u, c.V1);
        } else {
            mem.WriteU32(c.SP + 24u, c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.T2 = mem.ReadU16(c.SP + 24u);
                mem.WriteU16(c.S6 + 14u, (ushort) c.T2);
                c.T2 = mem.ReadU32(c.SP + 16u);
                // Record 0 is rebuilt from the entity's current position and angle. Every other
                // record runs the trail logic at 454.
                if (c.T2 != 0u) {
                    c.A0 = c.S7 + c.T2;
                } else {
                    c.A0 = c.S7 + c.T2;
                    c.V0 = mem.ReadU16(c.S7 + 20u);
                    // Four corner angle offsets are added to +124, and their order is mirrored by
                    // +20. 672 and 2720 differ by 2048, as do 1376 and 3424.
                    if (c.V0 == 0u) {
                        c.S0 = 1376u;
                    } else {
                        c.S0 = 1376u;
                        c.S1 = 672u;
                        c.S2 = 2720u;
                        c.S3 = 3424u;
                        goto l7;
                    }
                    c.S1 = 1376u;
                    c.S0 = 672u;
                    c.S3 = 2720u;
                    c.S2 = 3424u;
                    l7:;
                    // S4 and S5 are the integer X and Y used as the center for all four corners.
                    c.A1 = mem.ReadU16(c.S7 + 124u);
                    c.S4 = mem.ReadU16(c.S7 + 2u);
                    c.S5 = mem.ReadU16(c.S7 + 6u);
                    c.S0 = c.S0 + c.A1;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint) (((int) c.S0) >> 16);
                    c.A0 = c.S0;
                    c.S1 = c.S1 + c.A1;
                    c.S2 = c.S2 + c.A1;
                    c.S3 = c.S3 + c.A1;
                    c.RA = 2148968136u;
                    SoTN_main .rcos(c, m);
                    // Each rcos or rsin result is scaled by shifting left 4, multiplying by 21 and
                    // shifting right 16 with the sign kept. A result of 4096 gives 21. A result of
                    // -2048 gives -688128 after the multiply, and the shift floors that to -11.
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var x0Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) x0Product;
                    c.HI = (uint) (x0Product >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.V0 = c.S4 + c.V0;
                    mem.WriteU16(c.S6 + 8u, (ushort) c.V0);
                    c.RA = 2148968172u;
                    SoTN_main .rsin(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var y0Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) y0Product;
                    c.HI = (uint) (y0Product >> 32);
                    c.S1 = c.S1 << 16;
                    c.S1 = (uint) (((int) c.S1) >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    // Y corners subtract the scaled sine while X corners add the scaled cosine. A
                    // positive sine therefore places a corner above the center.
                    c.V0 = c.S5 - c.V0;
                    mem.WriteU16(c.S6 + 10u, (ushort) c.V0);
                    c.RA = 2148968216u;
                    SoTN_main .rcos(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var x1Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) x1Product;
                    c.HI = (uint) (x1Product >> 32);
                    c.A0 = c.S1;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.V0 = c.S4 + c.V0;
                    mem.WriteU16(c.S6 + 20u, (ushort) c.V0);
                    c.RA = 2148968252u;
                    SoTN_main .rsin(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var y1Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) y1Product;
                    c.HI = (uint) (y1Product >> 32);
                    c.S2 = c.S2 << 16;
                    c.S2 = (uint) (((int) c.S2) >> 16);
                    c.A0 = c.S2;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.V0 = c.S5 - c.V0;
                    mem.WriteU16(c.S6 + 22u, (ushort) c.V0);
                    c.RA = 2148968296u;
                    SoTN_main .rcos(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var x2Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) x2Product;
                    c.HI = (uint) (x2Product >> 32);
                    c.A0 = c.S2;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.V0 = c.S4 + c.V0;
                    mem.WriteU16(c.S6 + 32u, (ushort) c.V0);
                    c.RA = 2148968332u;
                    SoTN_main .rsin(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var y2Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) y2Product;
                    c.HI = (uint) (y2Product >> 32);
                    c.S3 = c.S3 << 16;
                    c.S3 = (uint) (((int) c.S3) >> 16);
                    c.A0 = c.S3;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.V0 = c.S5 - c.V0;
                    mem.WriteU16(c.S6 + 34u, (ushort) c.V0);
                    c.RA = 2148968376u;
                    SoTN_main .rcos(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var x3Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) x3Product;
                    c.HI = (uint) (x3Product >> 32);
                    c.A0 = c.S3;
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.S4 = c.S4 + c.V0;
                    mem.WriteU16(c.S6 + 44u, (ushort) c.S4);
                    c.RA = 2148968412u;
                    SoTN_main .rsin(c, m);
                    c.V0 = c.V0 << 4;
                    c.T2 = 21u;
                    var y3Product = ((long) ((int) c.V0)) * ((long) ((int) c.T2));
                    c.LO = (uint) y3Product;
                    c.HI = (uint) (y3Product >> 32);
                    // Bit 3 (value 8) of record 0's +50 is cleared on every drawn frame.
                    c.V0 = mem.ReadU16(c.S6 + 50u);
                    c.V0 = c.V0 & 65527u;
                    mem.WriteU16(c.S6 + 50u, (ushort) c.V0);
                    c.V0 = c.LO;
                    c.V0 = (uint) (((int) c.V0) >> 16);
                    c.S5 = c.S5 - c.V0;
                    mem.WriteU16(c.S6 + 46u, (ushort) c.S5);
                    goto l8;
                }
                // The active flag for slot i-1 gates the trail record. If the pending flag is also
                // set, it is cleared and record 0's eight corner halfwords are copied once. This
                // freezes the record at the position where the slot was activated.
                c.V0 = mem.ReadU8(c.A0 + 143u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU8(c.A0 + 147u);
                    if (c.V0 != 0u) {
                        mem.WriteU8(c.A0 + 147u, (byte) 0);
                        c.V0 = mem.ReadU16(c.FP + 8u);
                        mem.WriteU16(c.S6 + 8u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 10u);
                        mem.WriteU16(c.S6 + 10u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 20u);
                        mem.WriteU16(c.S6 + 20u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 22u);
                        mem.WriteU16(c.S6 + 22u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 32u);
                        mem.WriteU16(c.S6 + 32u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 34u);
                        mem.WriteU16(c.S6 + 34u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 44u);
                        mem.WriteU16(c.S6 + 44u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.FP + 46u);
                        mem.WriteU16(c.S6 + 46u, (ushort) c.V0);
                    }
                    // The slot age is post-incremented. Ages 0 to 9 select a 4-byte entry at
                    // 0x80150000+24176+age*4, and its first three bytes are written into the byte
                    // triplets at +4, +16, +28 and +40. Bit 3 of +50 is also cleared for these
                    // ages.
                    c.V0 = mem.ReadU8(c.A0 + 139u);
                    c.V1 = c.V0 + 1u;
                    mem.WriteU8(c.A0 + 139u, (byte) c.V1);
                    c.V1 = c.V0 & 255u;
                    c.V0 = (uint) (((int) c.V1) < 10 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 << 2;
                    } else {
                        c.V0 = c.V1 << 2;
                        c.T2 = 2148859904u;
                        c.T2 = c.T2 + 24176u;
                        c.V1 = c.V0 + c.T2;
                        c.A0 = c.T2 + c.V0;
                        c.T2 = 2148859904u;
                        c.T2 = c.T2 + 24178u;
                        c.V0 = c.V0 + c.T2;
                        c.V1 = mem.ReadU8(c.V1);
                        c.A0 = mem.ReadU8(c.A0 + 1u);
                        c.A1 = mem.ReadU16(c.S6 + 50u);
                        c.V0 = mem.ReadU8(c.V0);
                        c.A1 = c.A1 & 65527u;
                        mem.WriteU8(c.S6 + 4u, (byte) c.V1);
                        mem.WriteU8(c.S6 + 5u, (byte) c.A0);
                        mem.WriteU8(c.S6 + 6u, (byte) c.V0);
                        mem.WriteU8(c.S6 + 16u, (byte) c.V1);
                        mem.WriteU8(c.S6 + 17u, (byte) c.A0);
                        mem.WriteU8(c.S6 + 18u, (byte) c.V0);
                        mem.WriteU8(c.S6 + 28u, (byte) c.V1);
                        mem.WriteU8(c.S6 + 29u, (byte) c.A0);
                        mem.WriteU8(c.S6 + 30u, (byte) c.V0);
                        mem.WriteU8(c.S6 + 40u, (byte) c.V1);
                        mem.WriteU8(c.S6 + 41u, (byte) c.A0);
                        mem.WriteU8(c.S6 + 42u, (byte) c.V0);
                        mem.WriteU16(c.S6 + 50u, (ushort) c.A1);
                        goto l8;
                    }
                    // Once the age reaches 10, the active flag is cleared and bit 3 of +50 is set.
                    // The record then stays untouched until l5 reactivates its slot and resets the
                    // age to 0.
                    mem.WriteU8(c.A0 + 143u, (byte) 0);
                    c.V0 = mem.ReadU16(c.S6 + 50u);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S6 + 50u, (ushort) c.V0);
                }
                l8:;
                // The counter is stored on both the continue path and the exit path.
                c.T2 = mem.ReadU32(c.SP + 16u);
                c.S6 = mem.ReadU32(c.S6);
                c.T2 = c.T2 + 1u;
                if (c.S6 == 0u) {
                    break;
                }
                mem.WriteU32(c.SP + 16u, c.T2);
            }
            mem.WriteU32(c.SP + 16u, c.T2);
        }
        l9:;
        // Restores the saved registers and releases the 80-byte frame on every path, including the
        // destroy path.
        c.RA = mem.ReadU32(c.SP + 76u);
        c.FP = mem.ReadU32(c.SP + 72u);
        c.S7 = mem.ReadU32(c.SP + 68u);
        c.S6 = mem.ReadU32(c.SP + 64u);
        c.S5 = mem.ReadU32(c.SP + 60u);
        c.S4 = mem.ReadU32(c.SP + 56u);
        c.S3 = mem.ReadU32(c.SP + 52u);
        c.S2 = mem.ReadU32(c.SP + 48u);
        c.S1 = mem.ReadU32(c.SP + 44u);
        c.S0 = mem.ReadU32(c.SP + 40u);
        c.SP = c.SP + 80u;
    }
}
