/*
 * Runs one frame of a seven-step state machine for the entity whose address arrives in A0,
 * choosing the step from the halfword at offset 44 through a jump table in emulated memory. Step 0
 * gets an index from a routine reached through a pointer, uses it to pick a 52-byte record at
 * 0x80086FEC, and prepares a linked chain of quad records, each followed by a companion data
 * record. Steps 1 and 2 bring up to eight groups of 24 quads into play and shrink each group's
 * radius while projecting every quad through the geometry calls in SoTN_main. Steps 3 to 6 move
 * the entity, resize the central quad from the count at offset 132, pass the stored index to
 * another routine and finally rewrite offsets 38, 40, 48 and 109 from a table before resetting the
 * step to 0. The entity fields at 100, 124, 128, 132, 134 and 136 carry state between frames, so
 * the later steps depend on step 0 having stored the index and the chain pointers.
 */
namespace Recompiled;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

/*Recompiled functions for SoTN.bo5*/
public static partial class SoTN_bo5 {
    /// <summary>
    /// Callee-saved registers S0 to S7, FP and RA are kept in a 232-byte frame and reloaded at
    /// L_Return. The area below offset 192 is scratch: SP+16 to SP+36 hold the stack arguments of
    /// RotTransPers4 under the MIPS O32 convention, SP+40 receives the result buffer of step 3, and
    /// SP+80 to SP+168 hold the vectors, matrix, counters and pointers used by step 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO5_EntityLifeUpSpawn(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 232u;
        mem.WriteU32(c.SP + 200u, c.S2);
        // S2 keeps the entity address for every step except step 0, whose loops reuse it as a
        // scratch counter. This works because L_Return reloads S2 from the frame.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 228u, c.RA);
        mem.WriteU32(c.SP + 224u, c.FP);
        mem.WriteU32(c.SP + 220u, c.S7);
        mem.WriteU32(c.SP + 216u, c.S6);
        mem.WriteU32(c.SP + 212u, c.S5);
        mem.WriteU32(c.SP + 208u, c.S4);
        mem.WriteU32(c.SP + 204u, c.S3);
        mem.WriteU32(c.SP + 196u, c.S1);
        mem.WriteU32(c.SP + 192u, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44u);
        // Steps 7 and above fall straight to L_Return without doing anything.
        c.V0 = c.V1 < 7u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_Return;
        }
        // The table word sits at 0x801A0000 - 0x570 + step*4. For example, step 2 reads the word
        // at 0x8019FA98. The word's value, not the step, picks the label.
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 0x570u);
        switch (c.V0) {
            case 0x801B24BCu: goto L_801B24BC;
            case 0x801B2724u: goto L_801B2724;
            case 0x801B2770u: goto L_801B2770;
            case 0x801B2A88u: goto L_801B2A88;
            case 0x801B2B10u: goto L_801B2B10;
            case 0x801B2BA0u: goto L_801B2BA0;
            case 0x801B2BD0u: goto L_801B2BD0;
            default:
                // A table word that matches none of the seven labels is called as a routine, and
                // the method then returns directly without reaching L_Return.
                Dispatcher.Call(c, m, c.V0);
                return;
        }
L_801B24BC:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x484u;
        c.RA = 0x801B24CCu;
        BO5_InitializeEntity(c, m);
        c.A0 = 0x00000004u;
        c.V0 = 0x00000002u;
        mem.WriteU16(c.S2 + 84u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 86u, (ushort)0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3820u);
        c.A1 = 0x00000181u;
        c.RA = 0x801B24F0u;
        Dispatcher.Call(c, m, c.V0);
        // Shifting left and then arithmetically right by 16 keeps only the low halfword of the
        // result, sign-extended, so 0xFFFF compares equal to -1.
        c.V0 = c.V0 << 0x10;
        c.A0 = (uint)((int)c.V0 >> 0x10);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0) {
            // When the result is -1, no records are prepared and the step jumps to 6, which
            // rewrites the entity from its table on the next frame.
            c.V0 = c.A0 << 1;
            c.V0 = 0x00000006u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L_Return;
        }
        // Multiplies the index by 52 using shifts and adds: A0*3, then *4, plus A0, then *4. For
        // example, index 3 gives 9, 36, 39 and then 156, so S1 becomes 0x80086FEC + 156.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V1 = 0x00800000u;
        // Offset 100 keeps the index for step 5, and offset 128 keeps the address of the central
        // quad that steps 2 to 4 resize.
        mem.WriteU32(c.S2 + 100u, c.A0);
        mem.WriteU32(c.S2 + 128u, c.S1);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52u, c.V0);
        // Fills the central quad: the byte triples at 12, 24, 36 and 48 receive their constants,
        // and halfwords 14, 26, 38 and 50 receive 0x19F, 0x1A, 0xC0 and 0x33.
        c.V0 = 0x0000001Au;
        mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = 0x0000019Fu;
        mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
        c.V0 = 0x0000003Fu;
        mem.WriteU8(c.S1 + 48u, (byte)c.V0);
        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
        c.V0 = 0x000000C0u;
        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
        mem.WriteU8(c.S1 + 13u, (byte)c.V0);
        c.V0 = 0x000000FFu;
        mem.WriteU8(c.S1 + 36u, (byte)0);
        mem.WriteU8(c.S1 + 12u, (byte)0);
        mem.WriteU8(c.S1 + 49u, (byte)c.V0);
        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
        // All four x halves (offsets 8, 20, 32 and 44) take the entity's halfword at offset 2.
        c.V0 = mem.ReadU16(c.S2 + 2u);
        c.S0 = 0x00000000u;
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
        // The y halves (10, 22, 34 and 46) are filled from offset 2 as well, not from offset 6, so
        // the quad starts collapsed to a single point until step 2 or 4 sizes it.
        c.V1 = mem.ReadU16(c.S2 + 2u);
        c.V0 = 0x000000C0u;
        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
        c.V0 = 0x00000033u;
        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 34u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
        // The word at offset 0 of each record links to the next one. The first record after the
        // central quad is saved at offset 124 as the head of the chain that step 2 walks.
        c.S1 = mem.ReadU32(c.S1);
        // S3 = 0x20 is the byte written into offsets 4, 16, 28 and 40 of every quad set up below.
        c.S3 = 0x00000020u;
        mem.WriteU32(c.S2 + 124u, c.S1);
        c.S6 = 0x00000000u;
        // Runs 8 outer passes × 3 middle passes × 8 inner passes = 192 quads. Each inner pass
        // follows two links, so 384 records are consumed.
        while (true) {
            Interrupts.Poll(c, m);
            // S2 is reset to 0 at the start of each outer pass. The middle loop therefore produces
            // the angles 0, 1344 and 2688 in S4 on every outer pass, and the add after the middle
            // loop has no lasting effect.
            c.S2 = 0x00000000u;
            while (true) {
                Interrupts.Poll(c, m);
                c.S5 = 0x00000000u;
                c.S4 = c.S2;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801B25E0u;
                    // Each quad is first handed to BO5_UnkPolyFunc2 and then has its fields
                    // overwritten below.
                    BO5_UnkPolyFunc2(c, m);
                    // V1 is the companion data record linked from the quad's word 0. From here on,
                    // the writes through V1 set its scale, angles, radius and speed.
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = 0x0000001Au;
                    mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                    c.V0 = 0x00000194u;
                    mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                    c.V0 = 0x00000010u;
                    mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                    c.V0 = 0x00000050u;
                    mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                    c.V0 = 0x00000060u;
                    mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                    c.V0 = 0x00001000u;
                    mem.WriteU8(c.S1 + 36u, (byte)0);
                    mem.WriteU8(c.S1 + 12u, (byte)0);
                    mem.WriteU8(c.S1 + 40u, (byte)c.S3);
                    mem.WriteU8(c.S1 + 28u, (byte)c.S3);
                    mem.WriteU8(c.S1 + 16u, (byte)c.S3);
                    mem.WriteU8(c.S1 + 4u, (byte)c.S3);
                    mem.WriteU8(c.S1 + 41u, (byte)0);
                    mem.WriteU8(c.S1 + 29u, (byte)0);
                    mem.WriteU8(c.S1 + 17u, (byte)0);
                    mem.WriteU8(c.S1 + 5u, (byte)0);
                    mem.WriteU8(c.S1 + 42u, (byte)0);
                    mem.WriteU8(c.S1 + 30u, (byte)0);
                    mem.WriteU8(c.S1 + 18u, (byte)0);
                    mem.WriteU8(c.S1 + 6u, (byte)0);
                    // The companion's offsets 32 and 34 start at 0x1000. Step 2 later feeds them
                    // to ScaleMatrix as the x and y scale, beside a fixed z value of 0x1000.
                    mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
                    mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    // The z angle at offset 26 is S5*512, giving 0, 512, …, 3584 across the eight
                    // inner passes.
                    c.V0 = c.S5 << 9;
                    mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    mem.WriteU16(c.V0 + 44u, (ushort)0);
                    c.V0 = mem.ReadU32(c.S1);
                    mem.WriteU16(c.V0 + 46u, (ushort)c.S4);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = 0xFFFB0000u;
                    // Offsets 20 (integer part, 128) and 22 (fraction, 0) form the 16.16 radius,
                    // and offset 12 holds the per-frame change 0xFFFB0000, which is -5.0 in that
                    // format.
                    mem.WriteU32(c.V1 + 12u, c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    mem.WriteU32(c.V0 + 16u, 0x00000000u);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = 0x00000080u;
                    mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    mem.WriteU16(c.V0 + 10u, (ushort)0);
                    c.V0 = 0x000000C0u;
                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = 0x00000073u;
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    // Steps into the companion record, clears bit 1 of its halfword at 50, and
                    // then follows the companion's own link so that S1 lands on the next quad.
                    c.S1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.S1 + 50u);
                    c.S5 = c.S5 + 1u;
                    c.V0 = c.V0 & 0xFFFDu;
                    mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                    c.V0 = (int)c.S5 < 8 ? 1u : 0u;
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.V0 != 0u);
                c.S6 = c.S6 + 1u;
                c.V0 = (int)c.S6 < 3 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 1344u;
            }
            c.S2 = c.S2 + 1344u;
            c.S0 = c.S0 + 1u;
            c.V0 = (int)c.S0 < 8 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.S6 = 0x00000000u;
        }
        c.S6 = 0x00000000u;
        c.V0 = 0x80040000u;
        // Once all records are prepared, the routine at 0x8003C7DC is called with 0x7D2, and the
        // step is left unchanged.
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x000007D2u;
        c.RA = 0x801B271Cu;
        Dispatcher.Call(c, m, c.V0);
        goto L_Return;
L_801B2724:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 134u);
        if (c.V0 != 0u) {
            c.V1 = 0x00000002u;
        } else {
            c.V1 = 0x00000002u;
            c.V0 = mem.ReadU16(c.S2 + 136u);
            mem.WriteU16(c.S2 + 134u, (ushort)c.V1);
            c.V0 = c.V0 + 0x0001u;
            mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
        }
        // Trace: 134 = 0 becomes 2, counter 136 goes from 3 to 4, and then 134 is stored as 1.
        // When the counter reaches 8, it is held at 7 and the step advances to 2. In either case
        // the code falls into step 2.
        c.V0 = mem.ReadU16(c.S2 + 134u);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 136u);
        c.V0 = c.V0 - 0x0001u;
        c.V1 = (int)c.V1 < 8 ? 1u : 0u;
        if (c.V1 != 0u) {
            mem.WriteU16(c.S2 + 134u, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S2 + 134u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 0x00000007u;
            mem.WriteU16(c.S2 + 136u, (ushort)c.V1);
            c.V0 = c.V0 + 0x0001u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }
L_801B2770:
        c.A0 = 0x00000200u;
        c.RA = 0x801B2778u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.S6 = 0x00000000u;
        // SP+160 counts, for this frame only, how many groups have reached a radius below 8.
        mem.WriteU32(c.SP + 160u, 0x00000000u);
        c.RA = 0x801B278Cu;
        SoTN_main.SetGeomOffset(c, m);
        // The number of passes is the counter at 136 plus 1, so counter values 0 to 7 process 1 to
        // 8 groups of 24 quads. A count of 0 or less skips the loop.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136u);
        c.S1 = mem.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 + 0x0001u;
        if ((int)c.V0 <= 0) {
            c.T0 = c.SP + 0x60u;
        } else {
            c.T0 = c.SP + 0x60u;
            c.S3 = c.SP + 0x70u;
            // SP+168 holds the translation vector address SP+0x60 for every TransMatrix call, and
            // S3 points at the matrix built at SP+0x70.
            mem.WriteU32(c.SP + 168u, c.T0);
            do {
                Interrupts.Poll(c, m);
                // The group's radius is read from the first companion only: the integer at 20 and
                // the fraction at 22 form a 16.16 value, to which the change at 12 is added. For
                // example, 128.0 - 5.0 gives 123.0, stored back as 123 at 20 and 0 at 22.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20u);
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 22u);
                c.A1 = mem.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 << 0x10;
                c.S4 = c.A0 + c.V0;
                c.S4 = c.S4 + c.A1;
                mem.WriteU16(c.V1 + 22u, (ushort)c.S4);
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = (uint)((int)c.S4 >> 0x10);
                mem.WriteU16(c.V0 + 20u, (ushort)c.V1);
                c.A1 = mem.ReadU32(c.S1);
                c.A0 = mem.ReadU32(c.A1 + 12u);
                // While the change is below -0x4000 (-0.25), it is raised by 0x3800 each frame.
                // For example, -327680 becomes -313344, so the shrinking slows but the radius
                // keeps falling.
                c.V0 = (int)c.A0 < -16384 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S4 = c.V1;
                } else {
                    c.S4 = c.V1;
                    c.V0 = c.A0 + 0x3800u;
                    mem.WriteU32(c.A1 + 12u, c.V0);
                }
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 20u);
                // A group whose radius has dropped below 8 adds 4 to the entity's count at 132 and
                // writes 8 to offset 50 of 48 consecutive records spaced 52 bytes apart. Its 24
                // quads are not projected this frame.
                c.V0 = (int)c.V0 < 8 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V1 = 0x00000008u;
                } else {
                    c.V1 = 0x00000008u;
                    c.T0 = mem.ReadU32(c.SP + 160u);
                    c.T0 = c.T0 + 0x0001u;
                    mem.WriteU32(c.SP + 160u, c.T0);
                    c.V0 = mem.ReadU16(c.S2 + 132u);
                    c.S0 = 0x0000002Fu;
                    c.V0 = c.V0 + 0x0004u;
                    mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                        c.S0 = c.S0 - 0x0001u;
                        if ((int)c.S0 < 0) {
                            break;
                        }
                        c.S1 = c.S1 + 52u;
                    }
                    // The inner loop adds 52 only 47 times before breaking, so this last add
                    // completes the 48 × 52 = 2496-byte skip to the next group.
                    c.S1 = c.S1 + 52u;
                    goto L_NextPass;
                }
                // A live group projects its 24 quads. FP and S7 point to the two result words at
                // SP+0x98 and SP+0x9C that RotTransPers and RotTransPers4 receive.
                c.S5 = 0x00000000u;
                c.FP = c.SP + 0x98u;
                c.S7 = c.SP + 0x9Cu;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 44u);
                    // Builds the rotation vector at SP+88 from the companion's offsets 44 (x), 46
                    // (y) and 26 (z).
                    mem.WriteU16(c.SP + 88u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 46u);
                    mem.WriteU16(c.SP + 90u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.A0 = c.SP + 88u;
                    c.V0 = mem.ReadU16(c.V0 + 26u);
                    c.A1 = c.S3;
                    mem.WriteU16(c.SP + 92u, (ushort)c.V0);
                    c.RA = 0x801B289Cu;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S3;
                    c.A1 = mem.ReadU32(c.SP + 168u);
                    c.V0 = 0x00000200u;
                    // The first transform places the group at depth 0x200 along z before its
                    // rotation is applied.
                    mem.WriteU32(c.SP + 96u, 0x00000000u);
                    mem.WriteU32(c.SP + 100u, 0x00000000u);
                    mem.WriteU32(c.SP + 104u, c.V0);
                    c.RA = 0x801B28B8u;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801B28C0u;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801B28C8u;
                    SoTN_main.SetTransMatrix(c, m);
                    c.A0 = c.SP + 0x90u;
                    c.A1 = c.SP + 0x50u;
                    c.A2 = c.FP;
                    c.A3 = c.S7;
                    // The vertex (radius, 0, 0) at SP+0x90 is projected. RotTransPers fills the
                    // halfwords at SP+80 and SP+82, which are read back below, and its V0 result
                    // is kept in S0.
                    mem.WriteU16(c.SP + 144u, (ushort)c.S4);
                    mem.WriteU16(c.SP + 146u, (ushort)0);
                    mem.WriteU16(c.SP + 148u, (ushort)0);
                    c.RA = 0x801B28E8u;
                    SoTN_main.RotTransPers(c, m);
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x18E4u;
                    c.A1 = c.S3;
                    c.S0 = c.V0;
                    c.RA = 0x801B28FCu;
                    // The second matrix is built from the fixed rotation vector at 0x801818E4 and
                    // is used to draw the quad at the projected point.
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = c.S3;
                    c.S0 = c.S0 << 0x10;
                    // The translation is the projected x and y minus the entity position (the
                    // offset set earlier), with depth taken from S0.
                    c.V0 = (uint)(short)mem.ReadU16(c.SP + 80u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                    c.A1 = mem.ReadU32(c.SP + 168u);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU32(c.SP + 96u, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.SP + 82u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                    // S0 was shifted left by 16 first, so this keeps its low halfword
                    // sign-extended and multiplied by 4. For example, 0x0123 becomes 0x48C.
                    c.S0 = (uint)((int)c.S0 >> 0xE);
                    mem.WriteU32(c.SP + 104u, c.S0);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU32(c.SP + 100u, c.V0);
                    c.RA = 0x801B2934u;
                    SoTN_main.TransMatrix(c, m);
                    // ScaleMatrix receives (offset 32, offset 34, 0x1000) in the vector that also
                    // served as the translation.
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
                    c.A0 = c.S3;
                    mem.WriteU32(c.SP + 96u, c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.A1 = mem.ReadU32(c.SP + 168u);
                    c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34u);
                    c.V0 = 0x00001000u;
                    mem.WriteU32(c.SP + 104u, c.V0);
                    mem.WriteU32(c.SP + 100u, c.V1);
                    c.RA = 0x801B2964u;
                    SoTN_main.ScaleMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801B296Cu;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S3;
                    c.RA = 0x801B2974u;
                    SoTN_main.SetTransMatrix(c, m);
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x1898u;
                    c.A1 = 0x80180000u;
                    c.A1 = c.A1 + 0x18A0u;
                    c.A2 = 0x80180000u;
                    c.A2 = c.A2 + 0x18A8u;
                    c.A3 = 0x80180000u;
                    c.A3 = c.A3 + 0x18B0u;
                    // RotTransPers4 projects the four vertices at 0x80181898 to 0x801818B0 into
                    // the quad's xy slots at offsets 8, 20, 32 and 44. Its fifth to tenth
                    // arguments go on the stack starting at SP+16.
                    c.V0 = c.S1 + 0x8u;
                    mem.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = c.S1 + 0x14u;
                    mem.WriteU32(c.SP + 20u, c.V0);
                    c.V0 = c.S1 + 0x20u;
                    mem.WriteU32(c.SP + 24u, c.V0);
                    c.V0 = c.S1 + 0x2Cu;
                    mem.WriteU32(c.SP + 28u, c.V0);
                    mem.WriteU32(c.SP + 32u, c.FP);
                    mem.WriteU32(c.SP + 36u, c.S7);
                    c.RA = 0x801B29B4u;
                    SoTN_main.RotTransPers4(c, m);
                    c.V1 = mem.ReadU32(c.S1);
                    // Each frame, both scale halves take offset 34 minus 16, the z angle grows by
                    // 8, the x angle by 16 and the y angle by 32.
                    c.V0 = mem.ReadU16(c.V1 + 34u);
                    c.V0 = c.V0 - 0x0010u;
                    mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
                    mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 26u);
                    c.V0 = c.V0 + 0x0008u;
                    mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 44u);
                    c.V0 = c.V0 + 0x0010u;
                    mem.WriteU16(c.V1 + 44u, (ushort)c.V0);
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V1 + 46u);
                    c.S5 = c.S5 + 0x00000001u;
                    c.V0 = c.V0 + 0x0020u;
                    mem.WriteU16(c.V1 + 46u, (ushort)c.V0);
                    // Two hops: first from the quad to its companion, then from the companion to
                    // the next quad.
                    c.S1 = mem.ReadU32(c.S1);
                    c.V0 = (int)c.S5 < 24 ? 1u : 0u;
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.V0 != 0u);
L_NextPass:
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136u);
                c.S6 = c.S6 + 0x00000001u;
                c.V0 = c.V0 + 0x0001u;
                c.V0 = (int)c.S6 < (int)c.V0 ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.T0 = mem.ReadU32(c.SP + 160u);
        c.V0 = 0x00000008u;
        // The step advances only when exactly eight groups were found collapsed in this frame.
        if (c.T0 == c.V0) {
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 0x0001u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }
        // The central quad's half-size comes from the count at 132. In this path it is cut to 224
        // only when the count is 257 or more, so counts from 225 to 256 keep their value.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
        c.S1 = mem.ReadU32(c.S2 + 128u);
        c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        mem.WriteU32(c.SP + 152u, c.V0);
        c.V0 = (int)c.V0 < 257 ? 1u : 0u;
        goto L_Clamp;
L_801B2A88:
        c.RA = 0x801B2A90u;
        func_801AA380(c, m);
        c.A2 = c.SP + 40u;
        c.A3 = 0x00000000u;
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.V0 = mem.ReadU32(c.S2 + 12u);
        c.A1 = mem.ReadU16(c.S2 + 6u);
        c.V0 = c.V0 + 0x2000u;
        c.A1 = c.A1 + 0x0004u;
        c.A1 = c.A1 << 0x10;
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 = (uint)((int)c.A1 >> 0x10);
        c.RA = 0x801B2AC8u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 40u);
        c.V0 = c.V0 & 0x00000001u;
        // When bit 0 of the first buffer word is set, the halfword at SP+64 is added to y, offset
        // 12 is cleared and the count at 132 loses 1.
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S2 + 6u);
            mem.WriteU32(c.S2 + 12u, 0x00000000u);
            c.A0 = mem.ReadU16(c.SP + 64u);
            c.V1 = mem.ReadU16(c.S2 + 132u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 0x0001u;
            mem.WriteU16(c.S2 + 132u, (ushort)c.V1);
            c.V1 = c.V1 << 0x10;
            // Only the low halfword of the count is tested. When it reaches exactly 0, the step
            // becomes 5 and the method returns. Otherwise step 3 falls through into step 4.
            if (c.V1 != 0u) {
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.V0 = 0x00000005u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_Return;
            }
        }
L_801B2B10:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
        if ((int)c.V0 <= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 0x0020u;
            mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
            goto L_Settle;
        }
        c.V0 = 0x00000010u;
        mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = 0x00000005u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
L_Settle:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132u);
        c.S1 = mem.ReadU32(c.S2 + 128u);
        c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        mem.WriteU32(c.SP + 152u, c.V0);
        // Here the half-size is cut to 224 whenever it is 225 or more.
        c.V0 = (int)c.V0 < 225 ? 1u : 0u;
L_Clamp:
        if (c.V0 != 0u) {
            c.V0 = 0x000000E0u;
        } else {
            c.V0 = 0x000000E0u;
            mem.WriteU32(c.SP + 152u, c.V0);
        }
        // Only the low halfword at SP+152 is used. Trace for x = 128 and h = 224: offsets 8 and 32
        // get -96, and offsets 20 and 44 get 352. The y halves at 10, 22, 34 and 46 follow the
        // same pattern around offset 6.
        c.V0 = mem.ReadU16(c.SP + 152u);
        c.V1 = c.S4 - c.V0;
        c.A0 = c.V0 + c.S4;
        mem.WriteU16(c.S1 + 32u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 8u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
        mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
        c.S4 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.V1 = c.S4 - c.V0;
        c.V0 = c.V0 + c.S4;
        mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
        mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
        goto L_Return;
L_801B2BA0:
        c.A0 = mem.ReadU32(c.S2 + 100u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801B2BB8u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = mem.ReadU16(c.S2 + 6u);
        c.V1 = c.V1 + 0x0001u;
        c.V0 = c.V0 - 0x0004u;
        mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
L_801B2BD0:
        c.V1 = mem.ReadU16(c.S2 + 48u);
        c.V0 = c.V1 < 17u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 << 1;
        } else {
            c.V0 = c.V1 << 1;
            // For values of 17 or more, the word at 0x8003C9A0 chooses the path. When it is
            // nonzero, offset 48 becomes 0x17, offset 38 becomes 3, offsets 80 and 82 are cleared,
            // and the method finishes through L_Finish.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3660u);
            if (c.V0 == 0u) {
                c.V1 = 0x00000017u;
            } else {
                c.V1 = 0x00000017u;
                mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
                mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S2 + 48u);
                c.V0 = 0x00000003u;
                mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 0x801B0000u;
                c.V0 = c.V0 - 0x4614u;
                mem.WriteU32(c.S2 + 40u, c.V0);
                c.V0 = 0x00000010u;
                mem.WriteU16(c.S2 + 82u, (ushort)0);
                mem.WriteU16(c.S2 + 80u, (ushort)0);
                goto L_Finish;
            }
            // When that word is zero, offset 38 becomes 0x0B and offset 48 takes the table entry
            // at its old value. The step becomes 0 without the 0x8000 bit being set on offset 48.
            c.V0 = 0x0000000Bu;
            mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 0x801B0000u;
            c.V0 = c.V0 - 0x3368u;
            mem.WriteU32(c.S2 + 40u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V1 = 0x00000010u;
            mem.WriteU16(c.S2 + 82u, (ushort)0);
            mem.WriteU16(c.S2 + 80u, (ushort)0);
            mem.WriteU8(c.S2 + 109u, (byte)c.V1);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0x18B8u);
            mem.WriteU16(c.S2 + 44u, (ushort)0);
            mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
            goto L_Return;
        }
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 0x18B8u);
        c.V1 = c.V0 & 0x00000FFFu;
        mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
        // Masked values below 128 set offset 38 to 3 and clear offsets 80 and 82. Values of 128 or
        // more have 128 subtracted and set offset 38 to 0x0A. For example, 0x0085 gives 5.
        c.V0 = (int)c.V1 < 128 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 0x00000003u;
        } else {
            c.V0 = 0x00000003u;
            mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 0x801B0000u;
            c.V0 = c.V0 - 0x4614u;
            mem.WriteU32(c.S2 + 40u, c.V0);
            mem.WriteU16(c.S2 + 82u, (ushort)0);
            mem.WriteU16(c.S2 + 80u, (ushort)0);
            goto L_Store;
        }
        c.V1 = c.V1 - 0x0080u;
        c.V0 = 0x0000000Au;
        mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
        c.V0 = 0x801B0000u;
        c.V0 = c.V0 - 0x3C00u;
        mem.WriteU32(c.S2 + 40u, c.V0);
L_Store:
        mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S2 + 48u);
        c.V0 = 0x00000010u;
L_Finish:
        mem.WriteU8(c.S2 + 109u, (byte)c.V0);
        mem.WriteU16(c.S2 + 44u, (ushort)0);
        c.V1 = c.V1 | 0x8000u;
        mem.WriteU16(c.S2 + 48u, (ushort)c.V1);
L_Return:
        c.RA = mem.ReadU32(c.SP + 228u);
        c.FP = mem.ReadU32(c.SP + 224u);
        c.S7 = mem.ReadU32(c.SP + 220u);
        c.S6 = mem.ReadU32(c.SP + 216u);
        c.S5 = mem.ReadU32(c.SP + 212u);
        c.S4 = mem.ReadU32(c.SP + 208u);
        c.S3 = mem.ReadU32(c.SP + 204u);
        c.S2 = mem.ReadU32(c.SP + 200u);
        c.S1 = mem.ReadU32(c.SP + 196u);
        c.S0 = mem.ReadU32(c.SP + 192u);
        c.SP += 232u;
    }
}
