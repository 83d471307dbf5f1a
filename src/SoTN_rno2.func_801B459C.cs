/*
 * Runs one frame of a per-entity state machine. The entity pointer arrives in A0, and the step
 * byte at +36 of the object its first word points to picks a handler through a table of words in
 * memory. Some handlers write fixed and random values into the entity and the object. Two steps
 * pass fields to a function pointer read from memory, and depending on the result buffer it fills
 * on the stack, they spawn three objects or one new entity. S0–S5 and RA are kept in a 104-byte
 * frame, and RNO2_UnkPrimHelper runs on the entity at the end of every path except the
 * three-object spawn and the default dispatch.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2 {
    /// <summary>
    /// Expects A0 to hold an entity whose first word points at a second object. Most state lives in
    /// that object: the step byte at +36, the variant byte at +40, and the words at +12 and +16.
    /// The fixed u8/u16 fields written straight from S1 belong to the entity itself, and S1 keeps
    /// the entity for the whole call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B459C(CpuContext c, IMemory m) {
        var psmem = (PSMemory) m;
        // Set only by the step that spawns three objects, so the shared RNO2_UnkPrimHelper call
        // after the switch is skipped for it.
        bool skipPrimHelper = false;
        // 104-byte frame: RA and S0–S5 are saved at +72..+96, and SP+16 onward is a result buffer
        // filled by the function-pointer calls in two of the steps.
        c.SP = c.SP - 104u;
        psmem.WriteU32(c.SP + 76u, c.S1);
        c.S1 = c.A0;
        psmem.WriteU32(c.SP + 96u, c.RA);
        psmem.WriteU32(c.SP + 92u, c.S5);
        psmem.WriteU32(c.SP + 88u, c.S4);
        psmem.WriteU32(c.SP + 84u, c.S3);
        psmem.WriteU32(c.SP + 80u, c.S2);
        psmem.WriteU32(c.SP + 72u, c.S0);
        c.V0 = psmem.ReadU32(c.S1);
        c.V1 = psmem.ReadU8(c.V0 + 36u);
        // Step values 0–4 go through the table. A step of 5 or more skips every handler and only
        // reaches the prim helper and the epilogue.
        c.V0 = (c.V1 < 5u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Each table slot is 4 bytes, so step 2 reads the word at base + 7252 + 8. The word
            // read is matched against the case labels below.
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = psmem.ReadU32(c.At + 7252u);
            switch (c.V0) {
                case 0x801B45F4u:
                    // The byte pairs at +12/+36 and +24/+48 take 168 and 184, and bit 0 of the
                    // variant byte at +40 decides which pair gets which: with bit 0 clear, 168
                    // goes into +12/+36.
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = 15u;
                    psmem.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 51u;
                    psmem.WriteU16(c.S1 + 14u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = psmem.ReadU8(c.V1 + 40u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = 168u;
                        psmem.WriteU8(c.S1 + 36u, (byte)(c.V0 & 0xFF));
                        psmem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
                        c.V0 = 184u;
                    } else {
                        c.V0 = 184u;
                        psmem.WriteU8(c.S1 + 36u, (byte)(c.V0 & 0xFF));
                        psmem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
                        c.V0 = 168u;
                    }
                    psmem.WriteU8(c.S1 + 48u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 24u, (byte)(c.V0 & 0xFF));
                    c.V0 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU8(c.V0 + 40u);
                    c.V0 = c.V0 & 3u;
                    // Variant & 3 below 2 (values 0 or 1) puts 200 in +13/+25 and 216 in +37/+49;
                    // values 2 or 3 swap them.
                    c.V0 = (c.V0 < 2u) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = 216u;
                        psmem.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
                        psmem.WriteU8(c.S1 + 13u, (byte)(c.V0 & 0xFF));
                        c.V0 = 200u;
                    } else {
                        c.V0 = 200u;
                        psmem.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
                        psmem.WriteU8(c.S1 + 13u, (byte)(c.V0 & 0xFF));
                        c.V0 = 216u;
                    }
                    psmem.WriteU8(c.S1 + 49u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 37u, (byte)(c.V0 & 0xFF));
                    c.A0 = psmem.ReadU32(c.S1);
                    c.V0 = 104u;
                    psmem.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2u;
                    psmem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = psmem.ReadU8(c.A0 + 40u);
                    c.V1 = psmem.ReadU32(c.A0 + 12u);
                    // Per-variant table of 8-byte entries: the first word is subtracted from the
                    // object's +12, and the second replaces +16. Variant 3 reads the pair at base
                    // + 3416 + 24 and base + 3420 + 24.
                    c.V0 = c.V0 << 3;
                    c.At = (uint)((int)c.V0 + 2149056512);
                    c.V0 = (uint)(int)psmem.ReadU32(c.At + 3416u);
                    c.V1 = c.V1 - c.V0;
                    psmem.WriteU32(c.A0 + 12u, c.V1);
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU8(c.V1 + 40u);
                    c.V0 = c.V0 << 3;
                    c.At = (uint)((int)c.V0 + 2149056512);
                    c.V0 = (uint)(int)psmem.ReadU32(c.At + 3420u);
                    psmem.WriteU32(c.V1 + 16u, c.V0);
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = 16u;
                    psmem.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFF));
                    psmem.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = 1u;
                    // The step becomes 1 unless the variant falls in 8..11.
                    psmem.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFF));
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU8(c.V1 + 40u);
                    // The unsigned compare after subtracting 8 keeps only variants 8..11. Variant
                    // 9 gives 1 < 4 and takes the path below, while variant 3 wraps to 0xFFFFFFFB
                    // and stays at step 1 with both +28 and +30 at 16.
                    c.V0 = c.V0 - 8u;
                    c.V0 = (c.V0 < 4u) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = 8u;
                        break;
                    }
                    c.V0 = 8u;
                    Interrupts.Poll(c, m);
                    // V1 still holds the object pointer read above; these variants get 8 in
                    // +28/+30 and go straight to step 4.
                    psmem.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFF));
                    psmem.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = 4u;
                    psmem.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFF));
                    break;
                case 0x801B4734u:
                    // Adds 2048 to the word at +16 each frame, plus another 4096 (6144 in total)
                    // when the variant is 12 or more.
                    c.V0 = psmem.ReadU32(c.S1);
                    c.V1 = psmem.ReadU32(c.V0 + 16u);
                    c.V1 = c.V1 + 2048u;
                    psmem.WriteU32(c.V0 + 16u, c.V1);
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU8(c.V1 + 40u);
                    c.V0 = (c.V0 < 12u) ? 1u : 0u;
                    c.A2 = c.SP + 16u;
                    if (c.V0 == 0u) {
                        c.V0 = psmem.ReadU32(c.V1 + 16u);
                        c.V0 = c.V0 + 4096u;
                        psmem.WriteU32(c.V1 + 16u, c.V0);
                    }
                    c.A0 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU8(c.A0 + 40u);
                    // The u16 at +26 advances by a per-variant 2-byte table entry and wraps at 16
                    // bits.
                    c.V1 = psmem.ReadU16(c.A0 + 26u);
                    c.V0 = c.V0 << 1;
                    c.At = (uint)((int)c.V0 + 2149056512);
                    c.V0 = (uint)(ushort)psmem.ReadU16(c.At + 3544u);
                    c.V1 = c.V1 + c.V0;
                    psmem.WriteU16(c.A0 + 26u, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = psmem.ReadU32(c.S1);
                    // Arguments for the function pointer loaded below: A0 is the sign-extended u16
                    // at +20, A1 is the u16 at +10 plus 4 sign-extended to 16 bits, A2 points at
                    // the stack result buffer and A3 is 0. S4 and S5 keep the unextended values
                    // for later.
                    c.A3 = 0u;
                    c.S4 = (uint)(ushort)psmem.ReadU16(c.V0 + 10u);
                    c.S5 = (uint)(ushort)psmem.ReadU16(c.V0 + 20u);
                    c.A0 = (uint)(short)psmem.ReadU16(c.V0 + 20u);
                    c.S4 = c.S4 + 4u;
                    c.V0 = c.S4 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 2147745792u;
                    c.V0 = psmem.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S0;
                    c.RA = 0x801B47D8u;
                    Dispatcher.Call(c, m, c.V0);
                    // If bit 0 of the first result word is clear and A1 is below 257, the step
                    // ends here and only the prim helper runs. Otherwise the three objects are
                    // spawned.
                    c.V0 = psmem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    c.S3 = 0u;
                    if (c.V0 == 0u) {
                        c.V0 = ((int)c.S0 < 257) ? 1u : 0u;
                        if (c.V0 != 0u) break;
                    }
                    // The u16 at SP+40 (offset 24 into the result buffer) is added to S4, and S2
                    // starts at the +20 value to be spread over the spawned objects.
                    c.V0 = (uint)(ushort)psmem.ReadU16(c.SP + 40u);
                    c.S2 = c.S5;
                    c.S4 = c.V0 + c.S4;
                    // Runs exactly three times (S3 = 0, 1, 2). A zero return from 0x801CBA58 skips
                    // that pass's setup but still counts toward the three.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = 2147942400u;
                        c.V0 = psmem.ReadU32(c.V0 - 15432u);
                        c.A0 = psmem.ReadU32(c.V0 + 124u);
                        c.A1 = 2u;
                        c.RA = 0x801B481Cu;
                        Dispatcher.Call(c, m, 0x801CBA58u);
                        c.S0 = c.V0;
                        if (c.S0 != 0u) {
                            c.A0 = c.S0;
                            c.RA = 0x801B4830u;
                            RNO2_UnkPolyFunc2(c, m);
                            c.V1 = psmem.ReadU32(c.S0);
                            c.V0 = 2u;
                            psmem.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFF));
                            c.V1 = psmem.ReadU32(c.S0);
                            // Each spawned object gets S4 - 8 at +10 and starts at step 2.
                            c.V0 = c.S4 - 8u;
                            psmem.WriteU16(c.V1 + 10u, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = psmem.ReadU32(c.S1);
                            c.V0 = psmem.ReadU8(c.V0 + 40u);
                            // Variants below 12 spread the objects 4 apart: with +20 = 100 they
                            // get 100, 104 and 108. Variants 12 and up give all three the
                            // unchanged value and set their step to 3 instead.
                            c.V0 = (c.V0 < 12u) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.V0 = psmem.ReadU32(c.S0);
                                psmem.WriteU16(c.V0 + 20u, (ushort)(c.S2 & 0xFFFF));
                            } else {
                                c.V0 = psmem.ReadU32(c.S0);
                                psmem.WriteU16(c.V0 + 20u, (ushort)(c.S5 & 0xFFFF));
                                c.V1 = psmem.ReadU32(c.S0);
                                c.V0 = 3u;
                                psmem.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFF));
                            }
                        }
                        c.S3 = c.S3 + 1u;
                        c.V0 = ((int)c.S3 < 3) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.S2 = c.S2 + 4u;
                    }
                    // func_801CBC90 is given the entity itself, and skipPrimHelper keeps
                    // RNO2_UnkPrimHelper from running on it afterwards.
                    c.S2 = c.S2 + 4u;
                    c.A0 = c.S1;
                    c.RA = 0x801B48A0u;
                    func_801CBC90(c, m);
                    skipPrimHelper = true;
                    break;
                case 0x801B48A8u:
                    // Fixed entity fields with no variant-based swaps: 184 in +12/+36, 200 in
                    // +13/+24/+25/+48, 216 in +37/+49, and 106 rather than 104 at +38.
                    c.V0 = 15u;
                    psmem.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 51u;
                    psmem.WriteU16(c.S1 + 14u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 184u;
                    psmem.WriteU8(c.S1 + 36u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
                    c.V0 = 200u;
                    psmem.WriteU8(c.S1 + 48u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 24u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 13u, (byte)(c.V0 & 0xFF));
                    c.V0 = 216u;
                    psmem.WriteU8(c.S1 + 49u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 37u, (byte)(c.V0 & 0xFF));
                    c.V0 = 106u;
                    psmem.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2u;
                    psmem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 0x801B48F8u;
                    Random_rno2(c, m);
                    // +12 gets (r & 7) * 5 << 11, from 0 to 71680; for example r & 7 = 3 gives 15
                    // << 11 = 30720.
                    c.V0 = c.V0 & 7u;
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = psmem.ReadU32(c.S1);
                    c.V1 = c.V1 << 11;
                    psmem.WriteU32(c.V0 + 12u, c.V1);
                    c.RA = 0x801B4914u;
                    Random_rno2(c, m);
                    // 0xFFFE8000 is -98304, so +16 lands between -98304 and -155648 in steps of
                    // 8192.
                    c.V1 = 4294836224u;
                    c.V1 = c.V1 | 32768u;
                    c.V0 = c.V0 & 7u;
                    c.V0 = c.V0 << 13;
                    c.A0 = psmem.ReadU32(c.S1);
                    c.V1 = c.V1 - c.V0;
                    psmem.WriteU32(c.A0 + 16u, c.V1);
                    c.RA = 0x801B4934u;
                    Random_rno2(c, m);
                    // (r & 3) * 2 | 8 puts 8, 10, 12 or 14 into both +28 and +30 before the move
                    // to step 4.
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 1;
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = c.V0 | 8u;
                    Interrupts.Poll(c, m);
                    psmem.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFF));
                    psmem.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = 4u;
                    psmem.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFF));
                    break;
                case 0x801B4948u:
                    c.V0 = 15u;
                    psmem.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 51u;
                    psmem.WriteU16(c.S1 + 14u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 184u;
                    psmem.WriteU8(c.S1 + 36u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFF));
                    c.V0 = 200u;
                    psmem.WriteU8(c.S1 + 48u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 24u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 13u, (byte)(c.V0 & 0xFF));
                    c.V0 = 216u;
                    psmem.WriteU8(c.S1 + 49u, (byte)(c.V0 & 0xFF));
                    psmem.WriteU8(c.S1 + 37u, (byte)(c.V0 & 0xFF));
                    c.V0 = 106u;
                    psmem.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2u;
                    psmem.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 0x801B4998u;
                    Random_rno2(c, m);
                    // 0xFFFF2000 is -57344, and subtracting (r & 7) << 14 takes +12 from -57344
                    // down to -172032.
                    c.V1 = 4294901760u;
                    c.V1 = c.V1 | 8192u;
                    c.V0 = c.V0 & 7u;
                    c.V0 = c.V0 << 14;
                    c.A0 = psmem.ReadU32(c.S1);
                    c.V1 = c.V1 - c.V0;
                    psmem.WriteU32(c.A0 + 12u, c.V1);
                    c.RA = 0x801B49B8u;
                    Random_rno2(c, m);
                    c.V1 = 4294836224u;
                    c.V1 = c.V1 | 32768u;
                    c.V0 = c.V0 & 7u;
                    c.V0 = c.V0 << 13;
                    c.A0 = psmem.ReadU32(c.S1);
                    c.V1 = c.V1 - c.V0;
                    psmem.WriteU32(c.A0 + 16u, c.V1);
                    c.RA = 0x801B49D8u;
                    Random_rno2(c, m);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 1;
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = c.V0 | 8u;
                    psmem.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFF));
                    psmem.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = psmem.ReadU32(c.S1);
                    // The variant becomes 17 when +12 is non-negative and 16 when it is negative;
                    // with r & 7 = 0 the value is -57344, giving 16.
                    c.V0 = psmem.ReadU32(c.V1 + 12u);
                    if ((int)c.V0 >= 0) {
                        c.V0 = 17u;
                    } else {
                        c.V0 = 16u;
                    }
                    psmem.WriteU8(c.V1 + 40u, (byte)(c.V0 & 0xFF));
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = 4u;
                    psmem.WriteU8(c.V1 + 36u, (byte)(c.V0 & 0xFF));
                    break;
                case 0x801B4A20u:
                    // Adds 8192 to the word at +16 each frame.
                    c.V1 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU32(c.V1 + 16u);
                    c.V0 = c.V0 + 8192u;
                    psmem.WriteU32(c.V1 + 16u, c.V0);
                    c.A0 = psmem.ReadU32(c.S1);
                    // Variant 0 lowers the u16 at +26 by 64; any other variant adds its 2-byte
                    // table entry, as step 1 does.
                    c.V0 = psmem.ReadU8(c.A0 + 40u);
                    if (c.V0 == 0u) {
                        c.V0 = c.V0 << 1;
                        c.V0 = psmem.ReadU16(c.A0 + 26u);
                        c.V0 = c.V0 - 64u;
                        psmem.WriteU16(c.A0 + 26u, (ushort)(c.V0 & 0xFFFF));
                    } else {
                        c.V0 = c.V0 << 1;
                        c.V1 = psmem.ReadU16(c.A0 + 26u);
                        c.At = (uint)((int)c.V0 + 2149056512);
                        c.V0 = (uint)(ushort)psmem.ReadU16(c.At + 3544u);
                        c.V1 = c.V1 + c.V0;
                        psmem.WriteU16(c.A0 + 26u, (ushort)(c.V1 & 0xFFFF));
                    }
                    c.A2 = c.SP + 16u;
                    c.V0 = psmem.ReadU32(c.S1);
                    c.A3 = 0u;
                    c.S4 = (uint)(ushort)psmem.ReadU16(c.V0 + 10u);
                    c.S5 = (uint)(ushort)psmem.ReadU16(c.V0 + 20u);
                    // A1 here is +10 plus half of the signed u16 at +28, rounded toward zero by
                    // adding the sign bit before the shift. For example, +28 = -7 gives -3, so +10
                    // = 50 yields 47.
                    c.V1 = (uint)(ushort)psmem.ReadU16(c.V0 + 28u);
                    c.A0 = (uint)(short)psmem.ReadU16(c.V0 + 20u);
                    c.V1 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V1 >> 16);
                    c.V1 = c.V1 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V0 = c.S4 + c.V0;
                    c.S4 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 2147745792u;
                    c.V0 = psmem.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S0;
                    c.RA = 0x801B4AD4u;
                    Dispatcher.Call(c, m, c.V0);
                    // Both branches compute the 257 comparison, but the step ends early only when
                    // bit 0 is clear and A1 is below 257. A set bit 0, or an A1 of 257 or more,
                    // goes on.
                    c.V0 = psmem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.V0 = ((int)c.S0 < 257) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.S0 < 257) ? 1u : 0u;
                        if (c.V0 != 0u) break;
                    }
                    // The u16 at SP+40 from the result buffer is added to the entity object's +10.
                    c.A0 = psmem.ReadU32(c.S1);
                    c.V1 = (uint)(ushort)psmem.ReadU16(c.SP + 40u);
                    c.V0 = (uint)(ushort)psmem.ReadU16(c.A0 + 10u);
                    c.V0 = c.V0 + c.V1;
                    psmem.WriteU16(c.A0 + 10u, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = psmem.ReadU32(c.S1);
                    // +16 is negated and halved toward zero, so 20000 becomes -10000.
                    c.V0 = psmem.ReadU32(c.A0 + 16u);
                    c.V0 = 0u - c.V0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    psmem.WriteU32(c.A0 + 16u, c.V0);
                    c.V0 = psmem.ReadU32(c.S1);
                    c.V0 = psmem.ReadU32(c.V0 + 16u);
                    // Below -16383 the step is kept: 40000 halves to -20000 and stays in this
                    // step, while 20000 gives -10000 and leads to the spawn and func_801CBC90.
                    c.V0 = ((int)c.V0 < -16383) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        // When RNO2_AllocEntity returns non-zero, the new entity is filled by
                        // RNO2_CreateEntityFromCurrentEntity with A0 = 6. It then gets S5 at +2,
                        // S4 (the +10 value plus half of +28, before the result was added) at +6,
                        // and 16 at +48.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 0x801B4B58u;
                        RNO2_AllocEntity(c, m);
                        c.S0 = c.V0;
                        c.A0 = 6u;
                        if (c.S0 != 0u) {
                            c.A1 = c.S0;
                            c.RA = 0x801B4B6Cu;
                            RNO2_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = 16u;
                            psmem.WriteU16(c.S0 + 2u, (ushort)(c.S5 & 0xFFFF));
                            psmem.WriteU16(c.S0 + 6u, (ushort)(c.S4 & 0xFFFF));
                            psmem.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
                        }
                        // func_801CBC90 runs on the entity whether or not the allocation
                        // succeeded, and the prim helper still runs after the switch.
                        c.A0 = c.S1;
                        c.RA = 0x801B4B84u;
                        func_801CBC90(c, m);
                    }
                    break;
                default:
                    // Any other table word is handed to Dispatcher.Call and the method returns at
                    // once, so neither the prim helper nor the register restore below runs on this
                    // path.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        if (!skipPrimHelper) {
            c.A0 = c.S1;
            c.RA = 0x801B4B8Cu;
            RNO2_UnkPrimHelper(c, m);
        }
        // Restores the registers saved at entry and releases the 104-byte frame.
        c.RA = psmem.ReadU32(c.SP + 96u);
        c.S5 = psmem.ReadU32(c.SP + 92u);
        c.S4 = psmem.ReadU32(c.SP + 88u);
        c.S3 = psmem.ReadU32(c.SP + 84u);
        c.S2 = psmem.ReadU32(c.SP + 80u);
        c.S1 = psmem.ReadU32(c.SP + 76u);
        c.S0 = psmem.ReadU32(c.SP + 72u);
        c.SP = c.SP + 104u;
    }
}
