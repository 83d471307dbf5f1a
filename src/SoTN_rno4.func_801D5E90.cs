/*
 * Advances one entity's state machine each time it is called, with the entity record in A0 and
 * kept in S3. If flag 0x100 is set in the word at +52, it spawns a type-2 child and destroys the
 * entity. Otherwise it branches on the step halfword at +44 and the substep at +46. The steps
 * move, animate, spawn children and pass a step number to func_801CE23C or func_801CE25C. Every
 * path that does not destroy the entity ends in a shared tail: it turns the pose index at +86 into
 * hitbox bytes and updates the linked list of records whose head is stored at +124.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Works as an emulated routine on the CpuContext registers and IMemory, so callers pass
        /// arguments in A0 and read results from V0. It restores S0–S5, RA and SP before returning
        /// through the epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5E90(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Opens an 88-byte stack frame. S0–S5 and RA are saved at +56..+80 because the helper
            // calls below overwrite them. SP+16 is used as an out-buffer for the function pointer
            // called in step 3.
            c.SP -= 88;
            mem.WriteU32(c.SP + 68, c.S3);
            // S3 holds the entity pointer for the whole routine. Every +N offset below is relative
            // to it.
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // Bit 0x100 of the flag word at +52 is tested first and overrides the step switch.
            // When it is set, the entity is destroyed on this call whether or not the child
            // allocation succeeds.
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = c.V0 & 256;
            if(c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                c.A0 = 1667;
                c.RA = 0x801D5ED0;
                RNO4_PlaySfxPositional(c, m);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801D5EE0;
                RNO4_AllocEntity(c, m);
                c.S1 = c.V0;
                // If RNO4_AllocEntity returns no slot, no child is made, but the entity is still
                // destroyed at L_801D5FA4.
                if(c.S1 == 0) {
                    c.A0 = 2;
                    goto L_801D5FA4;
                }
                c.A0 = 2;
                c.A1 = c.S3;
                c.A2 = c.S1;
                c.RA = 0x801D5EF8;
                RNO4_CreateEntityFromEntity(c, m);
                // The new type-2 child gets 2 in its halfword at +48 after
                // RNO4_CreateEntityFromEntity has filled it from this entity.
                c.V0 = 2;
                mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                goto L_801D5FA4;
            }
            // Decodes the step at +44 by comparing against 3, 1, 5 and 255. 0 goes to the init
            // block, 1 to L_801D603C, 2 to L_801D6064, 3 to L_801D6080, 4 to the table at
            // L_801D62C4 and 5 to the table at L_801D6594. 255 goes to L_801D66DC, and any other
            // value skips straight to the shared tail.
            c.A0 = mem.ReadU16(c.S3 + 44);
            if (c.A0 == c.V0) {
                c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                goto L_801D6080;
            }
            c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if(c.A0 == c.V0) {
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                    goto L_801D603C;
                }
                c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                if(c.V0 == 0) {
                    goto L_801D6064;
                }
                if(c.A0 != 0) {
                    goto L_801D677C;
                }
                goto L_801D5F64;
            }
            // Reaching here means the step is at least 4. Only 4, 5 and 255 have handlers above
            // this range.
            c.V0 = 5;
            if(c.A0 == c.V0) {
                c.V0 = (uint)((int)c.A0 < 5 ? 1 : 0);
                goto L_801D6594;
            }
            c.V0 = (uint)((int)c.A0 < 5 ? 1 : 0);
            if(c.V0 != 0) {
                c.V0 = 255;
                goto L_801D62C4;
            }
            c.V0 = 255;
            if(c.A0 != c.V0) {
                goto L_801D677C;
            }
            goto L_801D66DC;
        // Step 0 (init): runs RNO4_InitializeEntity with the table at 0x80180000+2912 and sets
        // pose 1. It then calls the function whose address is stored at 0x80040000-14408, with A0
        // = 17 and A1 = 32.
        L_801D5F64:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2912;
            c.RA = 0x801D5F70;
            RNO4_InitializeEntity(c, m);
            c.A0 = 17;
            c.V0 = 1;
            mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 32;
            c.RA = 0x801D5F90;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result. A result of -1 destroys the entity, and
            // any other value is used as a record index.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if(c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
                goto L_801D5FB4;
            }
            c.V0 = c.A0 << 1;
        L_801D5FA4:;
            c.A0 = c.S3;
            c.RA = 0x801D5FAC;
            DestroyEntity_rno4(c, m);
            goto L_801D68B8;
        // Multiplies the index by 52 through shifts and adds: 2i, 3i, 12i, 13i, 52i. For example,
        // index 3 gives byte offset 156 from 0x80080000+28652. S2 is the first record of a chain
        // of 52-byte records.
        L_801D5FB4:;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S2 = c.V0 + c.V1;
            // Stores the index at +100, stores the chain head at +124 and sets flag 0x800000 in
            // the word at +52. If the head is zero, the chain setup is skipped.
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S3 + 100, c.A0);
            mem.WriteU32(c.S3 + 124, c.S2);
            c.V0 = c.V0 | c.V1;
            if(c.S2 == 0) {
                mem.WriteU32(c.S3 + 52, c.V0);
                goto L_801D677C;
            }
            mem.WriteU32(c.S3 + 52, c.V0);
            c.A0 = 1;
            c.V1 = 128;
            c.A2 = 192;
            c.A1 = 8;
            mem.WriteU8(c.S2 + 13, (byte)c.A0);
        // Walks the chain through the next pointer in each record's first word. Each record gets 1
        // at +12 and +13, 128 at +4 and +5, 192 at +6, 8 at +50, and the entity's +36 value plus
        // one at +38. Byte +13 of the next record is written before the loop repeats.
        L_801D5FF4:;
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S2 + 12, (byte)c.A0);
            mem.WriteU8(c.S2 + 4, (byte)c.V1);
            mem.WriteU8(c.S2 + 5, (byte)c.V1);
            mem.WriteU8(c.S2 + 6, (byte)c.A2);
            c.V0 = mem.ReadU16(c.S3 + 36);
            mem.WriteU16(c.S2 + 50, (ushort)c.A1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            // A next pointer of zero ends the walk. The chain must be zero-terminated, or this
            // loop does not stop.
            c.S2 = mem.ReadU32(c.S2);
            if(c.S2 == 0) {
                goto L_801D677C;
            }
            mem.WriteU8(c.S2 + 13, (byte)c.A0);
            goto L_801D5FF4;
        // Step 1: when bit 0 of RNO4_UnkCollisionFunc3's result (table 0x80180000+9028) is set,
        // calls func_801CE23C with 2. Otherwise the step does nothing this call.
        L_801D603C:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9028;
            c.RA = 0x801D6048;
            RNO4_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if(c.V0 == 0) {
                goto L_801D677C;
            }
            c.A0 = 2;
            c.RA = 0x801D605C;
            func_801CE23C(c, m);
            goto L_801D677C;
        // Step 2: when RNO4_GetDistanceToPlayerX returns less than 96 (signed), calls
        // func_801CE23C with 3 at L_801D66C8.
        L_801D6064:;
            c.RA = 0x801D606C;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if(c.V0 != 0) {
                goto L_801D66C8;
            }
            goto L_801D677C;
        // Step 3 branches on the substep at +46. Substep 0 runs the setup at L_801D60C4 and then
        // the substep-1 body, 2 goes to L_801D6278, and 3 goes to L_801D62A0. Other values only
        // run the tail.
        L_801D6080:;
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.V0 = 1;
            if(c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if(c.V0 != 0) {
                    if(c.V1 == 0) {
                        // 4294836224 is 0xFFFE0000. It is written to +12, and substep 0 uses it
                        // again as the base for the word at +8.
                        c.V0 = 4294836224;
                        goto L_801D60C4;
                    }
                    c.V0 = 4294836224;
                    goto L_801D677C;
                }
                c.V0 = 2;
                if(c.V1 == c.V0) {
                    goto L_801D6278;
                }
                if(c.V1 != c.A0) {
                    goto L_801D677C;
                }
                goto L_801D62A0;
            L_801D60C4:;
                // The word at +8 becomes 0x18000 when +20 is nonzero, or 0xFFFE8000 when +20 is
                // zero. These are the same magnitude with opposite sign. The substep is then
                // raised to 1 and the same call continues into the substep-1 body.
                c.V1 = mem.ReadU16(c.S3 + 20);
                mem.WriteU32(c.S3 + 12, c.V0);
                if(c.V1 == 0) {
                    c.V0 = 4294836224;
                } else {
                    c.V0 = 4294836224;
                    c.V0 = 65536;
                }
                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.S3 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            // Substep 1: after the call at 0x801CD9B0, adds 0x2000 to the signed word at +12. The
            // three tests after it each override the pose at +86. It is set to 2 while +12 is
            // negative, 3 once it is not below -32767, and 4 once it is above 32768. For example,
            // -0x1E000 stays at pose 2.
            c.RA = 0x801D60F8;
            Dispatcher.Call(c, m, 0x801CD9B0);
            c.V0 = mem.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + 8192;
            if((int)c.V0 >= 0) {
                mem.WriteU32(c.S3 + 12, c.V0);
            } else {
                mem.WriteU32(c.S3 + 12, c.V0);
                c.V0 = 2;
                mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            }
            c.V0 = mem.ReadU32(c.S3 + 12);
            c.V0 = (uint)((int)c.V0 < -32767 ? 1 : 0);
            if(c.V0 != 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S3 + 12);
            c.V0 = 32768;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if(c.V0 == 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.V0 = 4;
                mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            }
            // Calls the function whose address is stored at 0x80040000-14404 (S1 keeps that
            // address). A0 is the signed x at +2, A1 is the signed y at +6 plus 25, A2 is the
            // SP+16 buffer and A3 is 0. If bit 0 of the word at SP+16 is clear, the substep ends.
            c.A3 = 0;
            c.S1 = 0x80040000;
            c.S1 = c.S1 - 14404;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.V0 = mem.ReadU32(c.S1);
            c.A1 = c.A1 + 25;
            c.RA = 0x801D616C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if(c.V0 == 0) {
                goto L_801D677C;
            }
            // With bit 0 set, plays sound 1609 and reads the word at SP+40 into S0. This read
            // happens before the second probe at y+17 overwrites the buffer, so S0 comes from the
            // first probe.
            c.A0 = 1609;
            c.RA = 0x801D6188;
            RNO4_PlaySfxPositional(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.S0 = mem.ReadU32(c.SP + 40);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.V0 = mem.ReadU32(c.S1);
            c.A1 = c.A1 + 17;
            c.RA = 0x801D61AC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // If the second probe also reports bit 0, calls func_801CE25C with 3 and ends the
            // substep without moving the entity.
            if(c.V0 != 0) {
                c.A0 = 3;
                c.RA = 0x801D61C8;
                func_801CE25C(c, m);
                goto L_801D677C;
            }
            // Otherwise adds the first probe's SP+40 word to y at +6.
            c.V0 = mem.ReadU16(c.S3 + 6);
            c.V0 = c.V0 + c.S0;
            mem.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.RA = 0x801D61E4;
            // S0 is bit 0 of RNO4_GetSideToPlayer flipped, and S4 is the X distance.
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.S0 = c.V0 ^ 1;
            c.RA = 0x801D61F0;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V1 = mem.ReadU16(c.S3 + 20);
            c.S4 = c.V0;
            // Passes 2 to func_801CE25C when S0 matches the facing at +20 or the distance is below
            // 65. In all other cases it passes 3.
            if(c.S0 == c.V1) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.V0 = (uint)((int)c.S4 < 65 ? 1 : 0);
                if(c.V0 == 0) {
                    c.A0 = 3;
                }
            }
            c.RA = 0x801D6218;
            func_801CE25C(c, m);
            // An unsigned range check: S4 - 33 < 95 holds only for distances 33..127. For example,
            // 20 gives a huge unsigned value and fails.
            c.V0 = c.S4 - 33;
            c.V0 = (uint)(c.V0 < 95 ? 1 : 0);
            if(c.V0 == 0) {
                goto L_801D677C;
            }
            // With one random value, an even result first calls func_801CE23C with 4. Then a
            // result below 3, or a signed +62 below 16, also calls func_801CE23C with 5. On the
            // even path both calls can happen.
            c.RA = 0x801D6230;
            Random_rno4(c, m);
            c.S0 = c.V0;
            c.V0 = c.S0 & 1;
            if(c.V0 != 0) {
                c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
                c.A0 = 4;
                c.RA = 0x801D6248;
                func_801CE23C(c, m);
                c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
            }
            if(c.V0 == 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                if(c.V0 == 0) {
                    goto L_801D677C;
                }
            }
            c.A0 = 5;
            c.RA = 0x801D6270;
            func_801CE23C(c, m);
            goto L_801D677C;
        // Substep 2: plays the table at 0x80180000+9060. Once RNO4_AnimateEntity returns zero,
        // calls func_801CE25C with 0.
        L_801D6278:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9060;
            c.A1 = c.S3;
            c.RA = 0x801D6288;
            RNO4_AnimateEntity(c, m);
            if(c.V0 != 0) {
                goto L_801D677C;
            }
            c.A0 = 0;
            c.RA = 0x801D6298;
            func_801CE25C(c, m);
            goto L_801D677C;
        // Substep 3: plays the table at 0x80180000+9068. Once it returns zero, the shared block at
        // L_801D660C sets pose 2, flips +20 between 0 and 1, and calls func_801CE25C with 0.
        L_801D62A0:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9068;
            c.A1 = c.S3;
            c.RA = 0x801D62B0;
            RNO4_AnimateEntity(c, m);
            if(c.V0 != 0) {
                c.A0 = 0;
                goto L_801D677C;
            }
            c.A0 = 0;
            c.V0 = mem.ReadU16(c.S3 + 20);
            c.V1 = 2;
            goto L_801D660C;
        // Step 4: substeps 0..9 jump through a word table at 0x801C0000+18068 indexed by substep
        // times 4. For substep 10 or more, only the tail runs.
        L_801D62C4:;
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801D677C;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18068);
            switch (c.V0) {
            case 0x801D62F0: goto L_801D62F0;
            case 0x801D6314: goto L_801D6314;
            case 0x801D6344: goto L_801D6344;
            case 0x801D6368: goto L_801D6368;
            case 0x801D63E4: goto L_801D63E4;
            case 0x801D6424: goto L_801D6424;
            case 0x801D64FC: goto L_801D64FC;
            case 0x801D6530: goto L_801D6530;
            case 0x801D657C: goto L_801D657C;
            case 0x801D65C0: goto L_801D65C0;
            case 0x801D65EC: goto L_801D65EC;
            case 0x801D6628: goto L_801D6628;
            case 0x801D6680: goto L_801D6680;
            case 0x801D66AC: goto L_801D66AC;
            default: Dispatcher.Call(c, m, c.V0); return;
            }
        // Turn check: if flipped RNO4_GetSideToPlayer bit 0 differs from the facing at +20, jumps
        // to the turn block at L_801D65EC. Otherwise calls func_801CE25C with 2.
        L_801D62F0:;
            c.RA = 0x801D62F8;
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = mem.ReadU16(c.S3 + 20);
            c.S0 = c.V0 ^ 1;
            if(c.V1 != c.S0) {
                goto L_801D65EC;
            }
            goto L_801D65DC;
        // Waits for the table at 0x80180000+9100 to finish. It then sets +12 to 0xFFFA0000, clears
        // +8 and sets pose 19. Finally it plays sound 1610 and advances the substep.
        L_801D6314:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9100;
            c.A1 = c.S3;
            c.RA = 0x801D6324;
            RNO4_AnimateEntity(c, m);
            if(c.V0 != 0) {
                c.A0 = 1610;
                goto L_801D677C;
            }
            c.A0 = 1610;
            c.V0 = 0xFFFA0000;
            mem.WriteU32(c.S3 + 12, c.V0);
            c.V0 = 19;
            mem.WriteU32(c.S3 + 8, 0);
            mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            goto L_801D64E0;
        // Adds 0x3000 to +12 after each call at 0x801CD9B0 and advances only once the value is
        // positive. Starting from 0xFFFA0000 (-393216), it reaches 0 on the 32nd call and turns
        // positive on the 33rd.
        L_801D6344:;
            c.RA = 0x801D634C;
            Dispatcher.Call(c, m, 0x801CD9B0);
            c.V0 = mem.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + 12288;
            if((int)c.V0 <= 0) {
                mem.WriteU32(c.S3 + 12, c.V0);
                goto L_801D677C;
            }
            mem.WriteU32(c.S3 + 12, c.V0);
            goto L_801D64E8;
        // Gets the angle from RNO4_GetAngleBetweenEntities to the record at 0x80070000+13272,
        // subtracts 1024 and wraps it to 0..4095. When +20 is nonzero, the angle is mirrored to
        // 4096 minus that value.
        L_801D6368:;
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 13272;
            c.A0 = c.S3;
            c.RA = 0x801D6378;
            RNO4_GetAngleBetweenEntities(c, m);
            c.V0 = c.V0 - 1024;
            c.V1 = c.V0 & 4095;
            c.V0 = mem.ReadU16(c.S3 + 20);
            if(c.V0 == 0) {
                c.S0 = c.V1;
            } else {
                c.S0 = c.V1;
                c.V0 = 4096;
                c.S0 = c.V0 - c.V1;
            }
            // A mirrored angle of 2048 or more calls func_801CE25C with 8 and ends the substep.
            c.V0 = c.S0 & 2048;
            if(c.V0 == 0) {
                c.V0 = 20;
            } else {
                c.V0 = 20;
                c.A0 = 8;
                c.RA = 0x801D63AC;
                func_801CE25C(c, m);
                goto L_801D677C;
            }
            // Otherwise sets pose 20, byte +145 to 1 and +140 to the angle. It clears +12 and +30,
            // sets bit 4 in byte +25, and advances the substep. Execution then continues into the
            // next block in the same call.
            c.V1 = mem.ReadU16(c.S3 + 46);
            mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU8(c.S3 + 145, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S3 + 25);
            mem.WriteU16(c.S3 + 140, (ushort)c.S0);
            mem.WriteU32(c.S3 + 12, 0);
            mem.WriteU16(c.S3 + 30, (ushort)0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 4;
            mem.WriteU8(c.S3 + 25, (byte)c.V0);
            mem.WriteU16(c.S3 + 46, (ushort)c.V1);
        // Prints +140 through FntPrint using the format at 0x801C0000+18044. It then steps +30
        // toward the angle minus 896, by 40 per call. For example, 1024 gives a target of 128. A
        // nonzero result from RNO4_StepTowards advances the substep.
        L_801D63E4:;
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 140);
            c.A0 = 0x801C0000;
            c.A0 = c.A0 + 18044;
            c.RA = 0x801D63F8;
            SoTN_main.FntPrint(c, m);
            c.A0 = c.S3 + 30;
            c.S0 = mem.ReadU16(c.S3 + 140);
            c.A2 = 40;
            c.A1 = c.S0 - 896;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801D6414;
            RNO4_StepTowards(c, m);
            if(c.V0 != 0) {
                goto L_801D64E8;
            }
            goto L_801D677C;
        // Allocates from the slot range starting at 0x80080000-22184. On success, the child is
        // type 65 and copies +20. It receives +140 at its own +140 and a pointer back to this
        // entity at +156.
        L_801D6424:;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801D6434;
            RNO4_AllocEntity(c, m);
            c.S1 = c.V0;
            if(c.S1 == 0) {
                c.A0 = 65;
            } else {
                c.A0 = 65;
                c.A1 = c.S3;
                c.A2 = c.S1;
                c.RA = 0x801D644C;
                RNO4_CreateEntityFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S3 + 20);
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 20);
                c.S0 = mem.ReadU16(c.S3 + 140);
                // The child is offset along the angle by 9 times rsin or rcos, divided by 4096. A
                // sine of 4096 moves x by 9. The x offset is added when +20 is nonzero and
                // subtracted otherwise, while the cosine term is always added to y.
                if(c.V0 == 0) {
                    c.A0 = c.S0 << 16;
                } else {
                    c.A0 = c.S0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801D6470;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 3;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V0 = c.V0 + c.V1;
                    goto L_801D64A0;
                }
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801D6490;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.V0 - c.V1;
            L_801D64A0:;
                mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.A0 = c.S0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801D64B4;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 + c.V0;
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = (uint)((int)c.V1 >> 12);
                mem.WriteU16(c.S1 + 140, (ushort)c.S0);
                mem.WriteU32(c.S1 + 156, c.S3);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            // Whether or not the spawn succeeded, sets the +128 countdown to 64, plays sound 1711
            // and advances the substep.
            c.A0 = 1711;
            c.V0 = 64;
            mem.WriteU16(c.S3 + 128, (ushort)c.V0);
        L_801D64E0:;
            c.RA = 0x801D64E8;
            RNO4_PlaySfxPositional(c, m);
        L_801D64E8:;
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            goto L_801D677C;
        // Counts +128 down once per call. When its low 16 bits reach zero, sets pose 19, clears
        // +145 and advances. Starting from 64, this takes 64 calls.
        L_801D64FC:;
            c.V0 = mem.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if(c.V0 != 0) {
                c.V0 = 19;
                goto L_801D677C;
            }
            c.V0 = 19;
            c.V1 = mem.ReadU16(c.S3 + 46);
            mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            mem.WriteU8(c.S3 + 145, (byte)0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V1);
            goto L_801D677C;
        // Steps +30 back toward 0 by 64. When bit 0 of the collision result (table 9028) is set,
        // it plays sound 1608 and clears +25. It then calls func_801CE25C with 9 and sets +80 to
        // 1.
        L_801D6530:;
            c.A0 = c.S3 + 30;
            c.A1 = 0;
            c.A2 = 64;
            c.RA = 0x801D6540;
            RNO4_StepTowards(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9028;
            c.RA = 0x801D6550;
            RNO4_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if(c.V0 == 0) {
                goto L_801D677C;
            }
            c.A0 = 1608;
            c.RA = 0x801D6564;
            RNO4_PlaySfxPositional(c, m);
            c.A0 = 9;
            mem.WriteU8(c.S3 + 25, (byte)0);
            c.RA = 0x801D6570;
            func_801CE25C(c, m);
            c.V0 = 1;
            mem.WriteU16(c.S3 + 80, (ushort)c.V0);
            goto L_801D677C;
        // Plays the table at 0x80180000+9060 and calls func_801CE23C with 3 once it returns zero.
        L_801D657C:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9060;
            c.A1 = c.S3;
            c.RA = 0x801D658C;
            RNO4_AnimateEntity(c, m);
            goto L_801D66C0;
        // Step 5: substeps 0..4 jump through the table at 0x801C0000+18108. Any higher substep
        // only runs the tail.
        L_801D6594:;
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if(c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801D677C;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18108);
            switch (c.V0) {
            case 0x801D65C0: goto L_801D65C0;
            case 0x801D65EC: goto L_801D65EC;
            case 0x801D6628: goto L_801D6628;
            case 0x801D6680: goto L_801D6680;
            case 0x801D66AC: goto L_801D66AC;
            default: Dispatcher.Call(c, m, c.V0); return;
            }
        // Clears byte +144, then runs the same turn check as step 4.
        L_801D65C0:;
            mem.WriteU8(c.S3 + 144, (byte)0);
            c.RA = 0x801D65C8;
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = mem.ReadU16(c.S3 + 20);
            c.S0 = c.V0 ^ 1;
            if(c.V1 != c.S0) {
                goto L_801D65EC;
            }
        L_801D65DC:;
            c.A0 = 2;
            c.RA = 0x801D65E4;
            func_801CE25C(c, m);
            goto L_801D677C;
        // Turn block: waits for the table at 0x80180000+9068. It then sets pose 1, flips +20 and
        // calls func_801CE25C with 2. The flip is done as XOR with 1, so it relies on +20 holding
        // 0 or 1.
        L_801D65EC:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9068;
            c.A1 = c.S3;
            c.A2 = c.S1;
            c.RA = 0x801D6600;
            RNO4_AnimateEntity(c, m);
            if(c.V0 != 0) {
                c.A0 = 2;
                goto L_801D677C;
            }
            c.A0 = 2;
            c.V0 = mem.ReadU16(c.S3 + 20);
            c.V1 = 1;
        L_801D660C:;
            mem.WriteU16(c.S3 + 86, (ushort)c.V1);
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            c.RA = 0x801D6620;
            func_801CE25C(c, m);
            goto L_801D677C;
        // If allocation from the 0x80080000-22184 range fails, calls func_801CE23C with 3. On
        // success, it plays sound 1747 and creates a type-66 child. The child gets this entity's
        // +20, a pointer back at +156, and +36 plus one. It then calls func_801CE25C with 3 and
        // continues into the next block.
        L_801D6628:;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801D6638;
            RNO4_AllocEntity(c, m);
            c.S1 = c.V0;
            if(c.S1 == 0) {
                goto L_801D66C8;
            }
            c.A0 = 1747;
            c.RA = 0x801D664C;
            RNO4_PlaySfxPositional(c, m);
            c.A0 = 66;
            c.A1 = c.S3;
            c.A2 = c.S1;
            c.RA = 0x801D665C;
            RNO4_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 36);
            c.A0 = 3;
            mem.WriteU32(c.S1 + 156, c.S3);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.RA = 0x801D6680;
            func_801CE25C(c, m);
        // Waits for the table at 0x80180000+9076. It then sets byte +144 to 1 and calls
        // func_801CE25C with 4.
        L_801D6680:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9076;
            c.A1 = c.S3;
            c.RA = 0x801D6690;
            RNO4_AnimateEntity(c, m);
            if(c.V0 != 0) {
                c.V0 = 1;
                goto L_801D677C;
            }
            c.V0 = 1;
            mem.WriteU8(c.S3 + 144, (byte)c.V0);
            c.A0 = 4;
            c.RA = 0x801D66A4;
            func_801CE25C(c, m);
            goto L_801D677C;
        // The result of RNO4_AnimateEntity is ignored here. Only a zero byte at +144 triggers
        // func_801CE23C with 3.
        L_801D66AC:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9092;
            c.A1 = c.S3;
            c.RA = 0x801D66BC;
            RNO4_AnimateEntity(c, m);
            c.V0 = mem.ReadU8(c.S3 + 144);
        L_801D66C0:;
            if(c.V0 != 0) {
                goto L_801D677C;
            }
        L_801D66C8:;
            c.A0 = 3;
            c.RA = 0x801D66D4;
            func_801CE23C(c, m);
            goto L_801D677C;
        // Step 255: prints the pose through FntPrint. It reads the global halfword at
        // 0x80090000+29848, where bit 0x80 raises +86 and bit 0x20 lowers it. +48 and +46 each act
        // as a latch, so a bit that stays set changes the pose only once until it clears again.
        L_801D66DC:;
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 86);
            c.A0 = 0x801C0000;
            c.A0 = c.A0 + 18056;
            c.RA = 0x801D66F0;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 128;
            if(c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 48);
                if(c.V0 != 0) {
                    goto L_801D677C;
                }
                c.V0 = mem.ReadU16(c.S3 + 86);
                c.V1 = mem.ReadU16(c.S3 + 48);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S3 + 86, (ushort)c.V0);
                mem.WriteU16(c.S3 + 48, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S3 + 48, (ushort)0);
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 32;
            if(c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 46);
                if(c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S3 + 86);
                    c.V1 = mem.ReadU16(c.S3 + 46);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S3 + 86, (ushort)c.V0);
                    mem.WriteU16(c.S3 + 46, (ushort)c.V1);
                }
            } else {
                mem.WriteU16(c.S3 + 46, (ushort)0);
            }
        // Shared tail. The signed pose at +86 indexes a byte table at 0x80180000+9172. That byte
        // selects a 4-byte record at 0x80180000+9152. For example, a byte value of 2 reads the
        // record at 9160.
        L_801D677C:;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 86);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.S0 = mem.ReadU8(c.At + 9172);
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 9152;
            // The first two record bytes are sign-extended into +16 and +18. The last two are
            // copied unchanged into bytes +70 and +71.
            c.V0 = c.S0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S3 + 16, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S3 + 18, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S3 + 70, (byte)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 1);
            // When +145 is set, the chain at +124 is handed to RNO4_FindFirstUnkPrim. The record
            // it returns is placed at a random point around the entity.
            c.V1 = mem.ReadU8(c.S3 + 145);
            if(c.V1 == 0) {
                mem.WriteU8(c.S3 + 71, (byte)c.V0);
            } else {
                mem.WriteU8(c.S3 + 71, (byte)c.V0);
                c.A0 = mem.ReadU32(c.S3 + 124);
                c.RA = 0x801D67F4;
                RNO4_FindFirstUnkPrim(c, m);
                c.S2 = c.V0;
                if(c.S2 != 0) {
                    c.S4 = (uint)(short)mem.ReadU16(c.S3 + 2);
                    c.S5 = (uint)(short)mem.ReadU16(c.S3 + 6);
                    c.RA = 0x801D6810;
                    Random_rno4(c, m);
                    c.S0 = c.V0;
                    c.RA = 0x801D6818;
                    Random_rno4(c, m);
                    // Shifting left by 20 and then arithmetically right by 16 turns the low 12
                    // bits of the first random value into a signed angle step of 16. For example,
                    // 0x040 becomes 1024.
                    c.S0 = c.S0 << 20;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.S1 = c.V0 & 31;
                    c.RA = 0x801D682C;
                    SoTN_main.rcos(c, m);
                    // Radius r is 0..31. x += r·rcos>>12 and y += r·rsin>>12, so angle 1024 with r
                    // = 16 leaves x unchanged and adds 16 to y.
                    long e = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)e;
                    c.HI = (uint)(e >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.S4 = c.S4 + c.V0;
                    c.RA = 0x801D6844;
                    SoTN_main.rsin(c, m);
                    long f = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)f;
                    c.HI = (uint)(f >> 32);
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 8, (ushort)c.S4);
                    mem.WriteU8(c.S2 + 31, (byte)0);
                    mem.WriteU8(c.S2 + 43, (byte)c.V0);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.S5 = c.S5 + c.V0;
                    mem.WriteU16(c.S2 + 10, (ushort)c.S5);
                }
            }
            // For each record in the chain, func_801D5DC8 is called when byte +43 is nonzero. Only
            // the last record (next pointer zero) has +8 and +10 cleared and +50 set to 51.
            c.S2 = mem.ReadU32(c.S3 + 124);
            if(c.S2 == 0) {
                c.S1 = 51;
            } else {
                c.S1 = 51;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S2 + 43);
                    if(c.V0 != 0) {
                        c.A0 = c.S2;
                        c.RA = 0x801D6890;
                        func_801D5DC8(c, m);
                    }
                    c.S0 = mem.ReadU32(c.S2);
                    if(c.S0 == 0) {
                        mem.WriteU16(c.S2 + 8, (ushort)0);
                        mem.WriteU16(c.S2 + 10, (ushort)0);
                        mem.WriteU16(c.S2 + 50, (ushort)c.S1);
                    }
                    c.S2 = c.S0;
                } while(c.S2 != 0);
            }
        // Epilogue: restores RA and S0–S5 from the frame and releases its 88 bytes. The destroy
        // path also arrives here.
        L_801D68B8:;
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
    }
}
