/*
 * Runs one update of a state machine for the entity whose address arrives in A0. The step halfword
 * at +44 selects a handler through a table of code words: the handlers either allocate a chain of
 * 52-byte records, or animate the records named by the index stored at +100, or fill a scratch
 * buffer with BO3_BlitChar output and hand it to LoadTPage. Later steps read that +100 index, so
 * they only see valid records once the allocating step has succeeded. Counters at +124, +128, +130
 * and +134 carry timing between frames. Steps 0 and 1, and any step of 10 or more, also pass
 * through a shared tail that spawns and fades small quads in the records at the end of the chain.
 */
namespace Recompiled {
    public static partial class SoTN_bo3 {
        /// <summary>
        /// Arguments and results travel in the CPU context registers, not in C# parameters. A0
        /// holds the entity address on entry. The cast of m to PSMemory throws InvalidCastException
        /// if another IMemory implementation is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AC7E8_bo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory) (System.Object) m;
            // Reserves an 80-byte stack frame and stores RA and S0–S5 at offsets 48–72, where
            // L_Return reloads them. S1 then holds the entity address for every handler up to
            // L_Return.
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP + 52u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S5);
            mem.WriteU32(c.SP + 64u, c.S4);
            mem.WriteU32(c.SP + 60u, c.S3);
            mem.WriteU32(c.SP + 56u, c.S2);
            mem.WriteU32(c.SP + 48u, c.S0);
            // S4 keeps the low 15 bits of the halfword at +48. It later indexes a byte table at
            // +31076 and a table of 16-byte entries.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.S4 = c.V0 & 32767u;
            } else {
                c.S4 = c.V0 & 32767u;
                // Steps 1–4 become step 5 when the byte at +72 is nonzero. For example, step 2
                // with that byte set to 1 writes 5 to +44 and dispatches through entry 5 this
                // frame. Step 0 and steps 5 and above are left unchanged.
                c.V0 = (uint) ((c.V1 < 5u) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint) ((c.V1 < 10u) ? 1 : 0);
                    goto L_CheckStep;
                }
                c.V0 = (uint) ((c.V1 < 10u) ? 1 : 0);
                c.V0 = mem.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u) {
                    c.V0 = 5u;
                } else {
                    c.V0 = 5u;
                    mem.WriteU16(c.S1 + 44u, (ushort) c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 44u);
                }
            }
            c.V0 = (uint) ((c.V1 < 10u) ? 1 : 0);
            L_CheckStep:
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_801ACEAC;
            }
            c.V0 = c.V1 << 2;
            // The table holds one 4-byte word per step, so the word for step 3 sits 12 bytes past
            // the table start. The word is compared against thirteen constants arranged as a
            // nested range test, and a match jumps to the handler label of the same name.
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 13356u);
            uint target = c.V0;
            if (target <= 2149240276u) {
                if (target <= 2149239452u) {
                    if (target == 2149238892u) {
                        goto L_801AC66C;
                    }
                    if (target == 2149239356u) {
                        goto L_801AC83C;
                    }
                    if (target == 2149239452u) {
                        goto L_801AC89C;
                    }
                } else {
                    if (target == 2149239900u) {
                        goto L_801ACA5C;
                    }
                    if (target == 2149240100u) {
                        goto L_801ACB24;
                    }
                    if (target == 2149240276u) {
                        goto L_801ACBD4;
                    }
                }
            } else if (target <= 2149241896u) {
                if (target == 2149240652u) {
                    goto L_801ACD4C;
                }
                if (target == 2149241004u) {
                    goto L_801ACEAC;
                }
                if (target == 2149241896u) {
                    goto L_801AD228;
                }
            } else if (target <= 2149242600u) {
                if (target == 2149242124u) {
                    goto L_801AD30C;
                }
                if (target == 2149242600u) {
                    goto L_801AD4E8;
                }
            } else {
                if (target == 2149242816u) {
                    goto L_801AD5C0;
                }
                if (target == 2149243076u) {
                    goto L_801AD6C4;
                }
            }
            // A word that matches none of the constants is handed to Dispatcher.Call, and the
            // method returns straight after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L_801AC66C:
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto L_Destroy;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1344u;
            c.S0 = 0u;
            c.RA = 2149238940u;
            BO3_InitializeEntity(c, m);
            // Scans a table of 31 halfwords at S5 for the first zero entry. Shifting left by 16
            // and then arithmetic-right by 15 sign-extends the 16-bit counter and doubles it, so
            // counter 3 reads the halfword at byte offset 6.
            c.S5 = 2149253120u;
            c.S5 = c.S5 + 13552u;
            c.V0 = c.S0 << 16;
            while (true) {
                // Every loop pass in this method begins with Interrupts.Poll.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint) ((int) c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = c.S0 + 1u;
                    goto L_SlotFound;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int) c.V0 >> 16);
                c.V0 = (uint) ((int) c.V0 < 31 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            L_SlotFound:
            c.V0 = c.S0 << 16;
            c.S3 = (uint) ((int) c.V0 >> 16);
            // If none of the 31 entries is zero, or if the allocation call below returns -1, the
            // step at +44 is written back as 0. Nothing else is set up, and the method returns
            // through L_Return.
            c.V0 = (uint) ((int) c.S3 < 31 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 4u;
            } else {
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 2149239040u;
                // Calls a routine through a pointer read from a fixed address, with A0 = 4 and A1
                // = 7. The low 16 bits of the result are sign-extended into S2 as a record index,
                // where -1 means failure.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint) ((int) c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S2 != c.V0) {
                    c.V1 = 8388608u;
                    goto L_PrimAllocated;
                }
                c.V1 = 8388608u;
            }
            mem.WriteU16(c.S1 + 44u, (ushort) 0u);
            goto L_Return;
            L_PrimAllocated:
            c.V0 = mem.ReadU32(c.S1 + 52u);
            mem.WriteU32(c.S1 + 100u, c.S2);
            mem.WriteU16(c.S1 + 140u, (ushort) c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16u;
            mem.WriteU16(c.V0, (ushort) c.V1);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14256u);
            // Entry S4 of a table of 16-byte entries supplies the halfwords at offsets 8 and 10.
            // These go, together with the slot number in A2, to another routine called through a
            // pointer.
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 8u);
            c.A1 = mem.ReadU16(c.V0 + 10u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149239148u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Computes the index times 52 with shifts: ((3i)·4 + i)·4 = 52i, so index 3 lands 156
            // bytes into the record array that starts at base + 28652. The first word of each
            // record links to the next one, and every chain walk here stops at a zero link.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0u) {
                c.A3 = 0u;
            } else {
                c.A3 = 0u;
                // Per-slot values for the first record. S0 & 7 shifted left by 4 gives 0 to 112 in
                // steps of 16, and S0 & 24 shifted left by 1 gives 0, 16, 32 or 48. For slot 10
                // this yields T0 = 33, A1 = 47, A0 = 145, V1 = 159 and T1 = 474.
                c.T3 = 8u;
                c.T2 = 26u;
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Only the first record receives these bytes and the value 6 at +50. Every
                    // later record gets only 8 at +50. All records in the chain get 126 at +38.
                    if (c.A3 == 0u) {
                        c.V0 = 6u;
                    } else {
                        c.V0 = 6u;
                        mem.WriteU16(c.A2 + 50u, (ushort) c.T3);
                        goto L_PrimCommon;
                    }
                    mem.WriteU16(c.A2 + 26u, (ushort) c.T2);
                    mem.WriteU16(c.A2 + 14u, (ushort) c.T1);
                    mem.WriteU8(c.A2 + 36u, (byte) c.T0);
                    mem.WriteU8(c.A2 + 12u, (byte) c.T0);
                    mem.WriteU8(c.A2 + 48u, (byte) c.A1);
                    mem.WriteU8(c.A2 + 24u, (byte) c.A1);
                    mem.WriteU8(c.A2 + 25u, (byte) c.A0);
                    mem.WriteU8(c.A2 + 13u, (byte) c.A0);
                    mem.WriteU8(c.A2 + 49u, (byte) c.V1);
                    mem.WriteU8(c.A2 + 37u, (byte) c.V1);
                    mem.WriteU16(c.A2 + 50u, (ushort) c.V0);
                    L_PrimCommon:
                    c.V0 = 126u;
                    mem.WriteU16(c.A2 + 38u, (ushort) c.V0);
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0u) {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Sets up the entity for the next handler. The halfword at +4 takes the low 16 bits of
            // the constant, which is 32768. The word at +12 starts at 16384, the countdown at +144
            // at 64, and the step word at +148 at -512 when read as signed.
            c.V0 = 4294934528u;
            mem.WriteU16(c.S1 + 4u, (ushort) c.V0);
            c.V0 = 16384u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.S1 + 144u, (ushort) c.V0);
            c.V0 = 4294966784u;
            mem.WriteU32(c.S1 + 148u, c.V0);
            goto L_801ACEAC;
            L_801AC83C:
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.V1 = mem.ReadU16(c.S1 + 144u);
            c.A0 = mem.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 144u, (ushort) c.V1);
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u) {
                mem.WriteU32(c.S1 + 12u, c.V0);
            } else {
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                mem.WriteU16(c.S1 + 144u, (ushort) c.V1);
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 148u, c.V0);
            }
            // After func_801A9ED0 runs, the slot named at +140 is written with 16 again, so it
            // stays marked as taken while this step repeats.
            c.RA = 2149239420u;
            func_801A9ED0(c, m);
            c.V0 = (uint) (short) mem.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 13552u, (ushort) c.V1);
            goto L_801ACEAC;
            L_801AC89C:
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 2149239480u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint) ((c.S0 < 22u) ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.SP + 32u;
            } else {
                c.A0 = c.SP + 32u;
                c.V0 = (uint) ((c.S0 < 20u) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    goto L_ClearRect;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                mem.WriteU8(c.At + 31076u, (byte) c.V0);
            }
            c.A1 = 0u;
            L_ClearRect:
            c.A2 = 0u;
            c.A3 = 0u;
            // Sets bit 65536 in the flags at +52. It then builds four halfwords at SP+32 (0, 256,
            // 64, 16) and passes their address to ClearImage with A1–A3 all zero.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            mem.WriteU16(c.SP + 34u, (ushort) c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.SP + 36u, (ushort) c.V0);
            c.V0 = 16u;
            mem.WriteU16(c.SP + 32u, (ushort) 0u);
            mem.WriteU16(c.SP + 38u, (ushort) c.V0);
            c.RA = 2149239596u;
            SoTN_main.ClearImage(c, m);
            // Fills three records of the chain. The first gets +7 = 6, the corner fields at +8 and
            // +10 set to 16 and 160, +14 = 417, +38 = 510 and 8 at +50. The next two get +7 = 3,
            // all four coordinate pairs set to 128,167, all colour bytes at zero, +38 = 509 and 17
            // at +50.
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 != 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A2 + 7u, (byte) c.V0);
                    c.V0 = 160u;
                    mem.WriteU16(c.A2 + 10u, (ushort) c.V0);
                    c.V0 = 240u;
                    mem.WriteU8(c.A2 + 24u, (byte) c.V0);
                    c.V0 = 417u;
                    mem.WriteU16(c.A2 + 14u, (ushort) c.V0);
                    c.V0 = 510u;
                    mem.WriteU16(c.A2 + 38u, (ushort) c.V0);
                    c.V0 = 8u;
                    mem.WriteU16(c.A2 + 26u, (ushort) c.T0);
                    mem.WriteU16(c.A2 + 8u, (ushort) c.T0);
                    mem.WriteU8(c.A2 + 12u, (byte) 0u);
                    mem.WriteU8(c.A2 + 13u, (byte) 0u);
                    mem.WriteU8(c.A2 + 25u, (byte) c.T0);
                    goto L_PrimType;
                }
                mem.WriteU8(c.A2 + 7u, (byte) c.V0);
                // V0 = 1 is the pass number that picks the second record. That record gets 128 in
                // bytes +6/+18/+30/+42, while the third gets 128 in bytes +5/+17/+29/+41.
                c.V0 = 1u;
                mem.WriteU16(c.A2 + 44u, (ushort) c.A0);
                mem.WriteU16(c.A2 + 32u, (ushort) c.A0);
                mem.WriteU16(c.A2 + 20u, (ushort) c.A0);
                mem.WriteU16(c.A2 + 8u, (ushort) c.A0);
                mem.WriteU16(c.A2 + 46u, (ushort) c.A1);
                mem.WriteU16(c.A2 + 34u, (ushort) c.A1);
                mem.WriteU16(c.A2 + 22u, (ushort) c.A1);
                mem.WriteU16(c.A2 + 10u, (ushort) c.A1);
                mem.WriteU8(c.A2 + 40u, (byte) 0u);
                mem.WriteU8(c.A2 + 28u, (byte) 0u);
                mem.WriteU8(c.A2 + 16u, (byte) 0u);
                mem.WriteU8(c.A2 + 4u, (byte) 0u);
                mem.WriteU8(c.A2 + 41u, (byte) 0u);
                mem.WriteU8(c.A2 + 29u, (byte) 0u);
                mem.WriteU8(c.A2 + 17u, (byte) 0u);
                mem.WriteU8(c.A2 + 5u, (byte) 0u);
                mem.WriteU8(c.A2 + 42u, (byte) 0u);
                mem.WriteU8(c.A2 + 30u, (byte) 0u);
                mem.WriteU8(c.A2 + 18u, (byte) 0u);
                if (c.A3 != c.V0) {
                    mem.WriteU8(c.A2 + 6u, (byte) 0u);
                } else {
                    mem.WriteU8(c.A2 + 6u, (byte) 0u);
                    mem.WriteU8(c.A2 + 42u, (byte) c.A0);
                    mem.WriteU8(c.A2 + 30u, (byte) c.A0);
                    mem.WriteU8(c.A2 + 18u, (byte) c.A0);
                    mem.WriteU8(c.A2 + 6u, (byte) c.A0);
                    goto L_PrimDepth;
                }
                mem.WriteU8(c.A2 + 41u, (byte) c.A0);
                mem.WriteU8(c.A2 + 29u, (byte) c.A0);
                mem.WriteU8(c.A2 + 17u, (byte) c.A0);
                mem.WriteU8(c.A2 + 5u, (byte) c.A0);
                L_PrimDepth:
                c.V0 = 509u;
                mem.WriteU16(c.A2 + 38u, (ushort) c.V0);
                c.V0 = 17u;
                L_PrimType:
                mem.WriteU16(c.A2 + 50u, (ushort) c.V0);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint) ((int) c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            // Advances the step by one through L_StoreStep, so this setup runs for a single frame.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreStep;
            L_801ACA5C:
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 4124u;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU32(c.A0 + 6636u);
            c.A3 = 3071u;
            mem.WriteU16(c.SP + 40u, (ushort) 0u);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.V0, (byte) 0u);
                c.A3 = c.A3 - 1u;
                if ((int) c.A3 < 0) {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            // The halfword at SP+40 starts at 0, and its address goes as A1 to every BO3_BlitChar
            // call.
            mem.WriteU16(c.SP + 40u, (ushort) 0u);
            c.S2 = c.S4 << 4;
            // Walks two zero-terminated byte strings. The first comes from a pointer at a fixed
            // address, the second from the first word of entry S4 in the 16-byte-stride table. S0
            // records that the second string has begun, and the zero that ends the second string
            // ends the loop.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 != 0u) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u) {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    continue;
                }
                // Each nonzero byte calls BO3_BlitChar with the string pointer, SP+40, the buffer
                // and 192. The returned V0 becomes the next string pointer, so the callee decides
                // how far the walk advances.
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149240020u;
                BO3_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Passes the filled buffer to LoadTPage with A1–A3 zero and 256, 384 and 16 in the
            // stack argument slots at SP+16, SP+20 and SP+24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149240072u;
            SoTN_main.LoadTPage(c, m);
            // Resets the frame counter at +124 to 0 and copies the final SP+40 value into +126.
            // L_801ACD4C later subtracts that value from 128. The step then advances by one.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            mem.WriteU16(c.S1 + 124u, (ushort) 0u);
            c.V1 = mem.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 126u, (ushort) c.V1);
            mem.WriteU16(c.S1 + 44u, (ushort) c.V0);
            goto L_801ACEAC;
            L_801ACB24:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 28652u);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 == 0u) {
                    c.A0 = mem.ReadU16(c.A2 + 22u);
                    c.A1 = mem.ReadU16(c.A2 + 46u);
                    c.V0 = mem.ReadU16(c.A2 + 32u);
                    c.V1 = mem.ReadU16(c.A2 + 44u);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    mem.WriteU16(c.A2 + 32u, (ushort) c.V0);
                    mem.WriteU16(c.A2 + 44u, (ushort) c.V1);
                } else {
                    c.A0 = mem.ReadU16(c.A2 + 22u);
                    c.A1 = mem.ReadU16(c.A2 + 46u);
                    c.V0 = mem.ReadU16(c.A2 + 8u);
                    c.V1 = mem.ReadU16(c.A2 + 20u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    mem.WriteU16(c.A2 + 8u, (ushort) c.V0);
                    mem.WriteU16(c.A2 + 20u, (ushort) c.V1);
                }
                // Both records copy the new +22 into +10 and the new +46 into +34, so each top
                // pair and each bottom pair keep the same y.
                mem.WriteU16(c.A2 + 22u, (ushort) c.A0);
                mem.WriteU16(c.A2 + 10u, (ushort) c.A0);
                mem.WriteU16(c.A2 + 46u, (ushort) c.A1);
                mem.WriteU16(c.A2 + 34u, (ushort) c.A1);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint) ((int) c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            goto L_StepTimer;
            L_801ACBD4:
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = mem.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            // Scales 120t by taking the high word of a signed 64-bit product with a fixed
            // constant, adding 120t back, shifting right by 2 and subtracting the sign bit, so the
            // result rounds toward zero. At t = 0 the result is 0.
            long scaled = (long) (int) c.A0 * (long) (int) c.A2;
            c.LO = (uint) scaled;
            c.HI = (uint) (scaled >> 32);
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            // A1 = 2t is the halfword offset into four 8-entry tables placed 16 bytes apart, at
            // +6640, +6656, +6672 and +6688 from one base address.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 28652u);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint) ((int) c.V0 >> 2);
            c.A0 = (uint) ((int) c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The second record gets x +32 = A0+104, +44 = 152−A0, +20 = T1 and +8 = T0. Its
                // top y comes from the +6656 table and its bottom y from the +6640 table, each
                // plus 167. Colour bytes +42 and +30 drop by 16 per frame, so 128 reaches 0 after
                // the eight frames.
                if (c.A3 != 0u) {
                    c.V0 = c.A0 + 104u;
                } else {
                    c.V0 = c.A0 + 104u;
                    mem.WriteU16(c.A2 + 32u, (ushort) c.V0);
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 20u, (ushort) c.T1);
                    mem.WriteU16(c.A2 + 8u, (ushort) c.T0);
                    mem.WriteU16(c.A2 + 44u, (ushort) c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 6656u);
                    c.V0 = c.V0 + 167u;
                    mem.WriteU16(c.A2 + 22u, (ushort) c.V0);
                    mem.WriteU16(c.A2 + 10u, (ushort) c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 42u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 6640u);
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    mem.WriteU8(c.A2 + 42u, (byte) c.V0);
                    mem.WriteU8(c.A2 + 30u, (byte) c.V0);
                    goto L_PrimBottom;
                }
                // Later passes, covering the next two records in the chain, mirror the x layout
                // and take y values from the +6672 and +6688 tables. Their colour bytes +17 and +5
                // fade by 16 per frame.
                mem.WriteU16(c.A2 + 8u, (ushort) c.V0);
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 20u, (ushort) c.V0);
                mem.WriteU16(c.A2 + 44u, (ushort) c.T1);
                mem.WriteU16(c.A2 + 32u, (ushort) c.T0);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 6672u);
                c.V0 = c.V0 + 167u;
                mem.WriteU16(c.A2 + 22u, (ushort) c.V0);
                mem.WriteU16(c.A2 + 10u, (ushort) c.V0);
                c.V0 = mem.ReadU8(c.A2 + 17u);
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 6688u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                mem.WriteU8(c.A2 + 17u, (byte) c.V0);
                mem.WriteU8(c.A2 + 5u, (byte) c.V0);
                L_PrimBottom:
                mem.WriteU16(c.A2 + 46u, (ushort) c.V1);
                mem.WriteU16(c.A2 + 34u, (ushort) c.V1);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint) ((int) c.A3 < 3 ? 1 : 0);
            } while (c.V0 != 0u);
            L_StepTimer:
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort) c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1) {
                goto L_801ACEAC;
            }
            c.V0 = mem.ReadU16(c.S1 + 44u);
            mem.WriteU16(c.S1 + 124u, (ushort) 0u);
            c.V0 = c.V0 + 1u;
            L_StoreStep:
            mem.WriteU16(c.S1 + 44u, (ushort) c.V0);
            goto L_801ACEAC;
            L_801ACD4C:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            mem.WriteU16(c.A2 + 50u, (ushort) 0u);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 8u, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = (uint) ((c.V0 < 97u) ? 1 : 0);
            if (c.V0 != 0u) {
                goto L_801ACEAC;
            }
            L_Destroy:
            c.A0 = c.S1;
            c.RA = 2149240756u;
            DestroyEntity_bo3(c, m);
            goto L_Return;
            L_SparkleReset:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 26u;
            mem.WriteU16(c.A2 + 26u, (ushort) c.V0);
            c.V0 = 433u;
            mem.WriteU16(c.A2 + 14u, (ushort) c.V0);
            c.V0 = 16u;
            mem.WriteU8(c.A2 + 48u, (byte) c.V0);
            mem.WriteU8(c.A2 + 24u, (byte) c.V0);
            c.V0 = 80u;
            mem.WriteU8(c.A2 + 25u, (byte) c.V0);
            mem.WriteU8(c.A2 + 13u, (byte) c.V0);
            c.V0 = 96u;
            mem.WriteU8(c.A2 + 36u, (byte) 0u);
            mem.WriteU8(c.A2 + 12u, (byte) 0u);
            mem.WriteU8(c.A2 + 49u, (byte) c.V0);
            mem.WriteU8(c.A2 + 37u, (byte) c.V0);
            c.V1 = mem.ReadU16(c.S1 + 130u);
            c.S0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 6704u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            mem.WriteU16(c.A2 + 32u, (ushort) c.A0);
            mem.WriteU16(c.A2 + 8u, (ushort) c.A0);
            mem.WriteU16(c.A2 + 44u, (ushort) c.V0);
            mem.WriteU16(c.A2 + 20u, (ushort) c.V0);
            c.S0 = mem.ReadU16(c.S1 + 6u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 6720u);
            // All twelve colour bytes start at 128. The counter byte +19 starts at 0 and +50
            // becomes 55, so the update loop below animates the record until it is freed.
            c.V0 = 128u;
            mem.WriteU8(c.A2 + 40u, (byte) c.V0);
            mem.WriteU8(c.A2 + 28u, (byte) c.V0);
            mem.WriteU8(c.A2 + 16u, (byte) c.V0);
            mem.WriteU8(c.A2 + 4u, (byte) c.V0);
            mem.WriteU8(c.A2 + 41u, (byte) c.V0);
            mem.WriteU8(c.A2 + 29u, (byte) c.V0);
            mem.WriteU8(c.A2 + 17u, (byte) c.V0);
            mem.WriteU8(c.A2 + 5u, (byte) c.V0);
            mem.WriteU8(c.A2 + 42u, (byte) c.V0);
            mem.WriteU8(c.A2 + 30u, (byte) c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            mem.WriteU16(c.A2 + 22u, (ushort) c.A0);
            mem.WriteU16(c.A2 + 10u, (ushort) c.A0);
            mem.WriteU16(c.A2 + 46u, (ushort) c.V1);
            mem.WriteU16(c.A2 + 34u, (ushort) c.V1);
            mem.WriteU8(c.A2 + 18u, (byte) c.V0);
            mem.WriteU8(c.A2 + 6u, (byte) c.V0);
            c.V0 = 127u;
            mem.WriteU16(c.A2 + 38u, (ushort) c.V0);
            c.V0 = 55u;
            mem.WriteU8(c.A2 + 19u, (byte) 0u);
            mem.WriteU16(c.A2 + 50u, (ushort) c.V0);
            goto L_SparkleAdvance;
            L_801ACEAC:
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint) ((c.V0 < 2u) ? 1 : 0);
            if (c.V0 == 0u) {
                goto L_SparkleUpdate;
            }
            c.A1 = 2147745792u;
            c.A1 = mem.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 2149241040u;
            BO3_BlinkItem(c, m);
            // A3 counts 2, 1, 0, so there are three link hops and A2 ends on the fourth record in
            // the chain.
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int) c.A3 >= 0);
            // The value at +128 is a countdown. While it is nonzero it only decreases by one per
            // frame.
            c.V0 = mem.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u) {
                c.A3 = 0u;
                goto L_SparkleWait;
            }
            // When the countdown is zero, up to four records from the fourth onward are checked
            // for 8 at +50, and the first match is reset as a new quad.
            c.A3 = 0u;
            c.V1 = 8u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1) {
                    c.A3 = c.A3 + 1u;
                    goto L_SparkleReset;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = mem.ReadU32(c.A2);
                c.V0 = (uint) ((int) c.A3 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
            L_SparkleAdvance:
            c.V0 = mem.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            mem.WriteU16(c.S1 + 128u, (ushort) c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 130u, (ushort) c.V0);
            goto L_SparkleUpdate;
            L_SparkleWait:
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort) c.V0);
            L_SparkleUpdate:
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int) c.A3 >= 0);
            if (c.A2 == 0u) {
                c.A3 = 8u;
            } else {
                c.A3 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A2 + 50u);
                    if (c.V0 != c.A3) {
                        c.V0 = mem.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u) {
                            // When +19 & 3 is nonzero, +22 and +46 drop by 1, and +10 and +34 take
                            // their previous values. On counts 0, 4, 8, 12 and 16, +46 and +34
                            // drop by 2, +32 moves right by 1 and +44 left by 1, and +8 and +20
                            // take the old +32 and +44.
                            c.V1 = mem.ReadU16(c.A2 + 22u);
                            c.A0 = mem.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            mem.WriteU16(c.A2 + 22u, (ushort) c.V0);
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 10u, (ushort) c.V1);
                            mem.WriteU16(c.A2 + 46u, (ushort) c.V0);
                            mem.WriteU16(c.A2 + 34u, (ushort) c.A0);
                        } else {
                            c.V0 = mem.ReadU16(c.A2 + 46u);
                            c.V1 = mem.ReadU16(c.A2 + 32u);
                            c.A0 = mem.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            mem.WriteU16(c.A2 + 46u, (ushort) c.V0);
                            mem.WriteU16(c.A2 + 34u, (ushort) c.V0);
                            c.V0 = c.V1 + 1u;
                            mem.WriteU16(c.A2 + 32u, (ushort) c.V0);
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 8u, (ushort) c.V1);
                            mem.WriteU16(c.A2 + 44u, (ushort) c.V0);
                            mem.WriteU16(c.A2 + 20u, (ushort) c.A0);
                        }
                        // Each update lowers every colour byte by 6 and increments +19. When +19
                        // reaches 17, +50 is set back to 8, freeing the record. Over 17 updates
                        // the colour falls from 128 to 26.
                        c.V1 = mem.ReadU8(c.A2 + 40u);
                        c.A0 = mem.ReadU8(c.A2 + 41u);
                        c.V0 = mem.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A2 + 19u, (byte) c.V0);
                        c.V0 = mem.ReadU8(c.A2 + 42u);
                        c.A1 = mem.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        mem.WriteU8(c.A2 + 40u, (byte) c.V1);
                        mem.WriteU8(c.A2 + 28u, (byte) c.V1);
                        mem.WriteU8(c.A2 + 16u, (byte) c.V1);
                        mem.WriteU8(c.A2 + 4u, (byte) c.V1);
                        mem.WriteU8(c.A2 + 41u, (byte) c.A0);
                        mem.WriteU8(c.A2 + 29u, (byte) c.A0);
                        mem.WriteU8(c.A2 + 17u, (byte) c.A0);
                        mem.WriteU8(c.A2 + 5u, (byte) c.A0);
                        c.V0 = c.V0 - 6u;
                        c.A1 = (uint) ((c.A1 < 17u) ? 1 : 0);
                        mem.WriteU8(c.A2 + 42u, (byte) c.V0);
                        mem.WriteU8(c.A2 + 30u, (byte) c.V0);
                        mem.WriteU8(c.A2 + 18u, (byte) c.V0);
                        if (c.A1 != 0u) {
                            mem.WriteU8(c.A2 + 6u, (byte) c.V0);
                        } else {
                            mem.WriteU8(c.A2 + 6u, (byte) c.V0);
                            mem.WriteU16(c.A2 + 50u, (ushort) c.A3);
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            L_Return:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S5 = mem.ReadU32(c.SP + 68u);
            c.S4 = mem.ReadU32(c.SP + 64u);
            c.S3 = mem.ReadU32(c.SP + 60u);
            c.S2 = mem.ReadU32(c.SP + 56u);
            c.S1 = mem.ReadU32(c.SP + 52u);
            c.S0 = mem.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;
            L_801AD228:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1344u;
            c.RA = 2149241912u;
            BO3_InitializeEntity(c, m);
            c.V1 = 65536u;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            // A zero at +48 is replaced by 96. L_801AD6C4 compares its frame counter against this
            // value.
            if (c.A0 != 0u) {
                mem.WriteU32(c.S0 + 52u, c.V0);
            } else {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                mem.WriteU16(c.S0 + 48u, (ushort) c.V0);
            }
            // Requests records with A0 = 4 and A1 = 3; -1 resets the step to 0. On success the
            // index goes to +100, bit 8388608 is set at +52, and every record in the chain gets 8
            // at +50.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149241976u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint) ((int) c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44u, (ushort) 0u);
                goto L_BoxReturn;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) {
                mem.WriteU32(c.S0 + 52u, c.V0);
            } else {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50u, (ushort) c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // The word at +124 points at a byte stream. Its first byte is copied to +128 and its
            // second to +130. The pointer then moves past those two bytes, so later reads start at
            // the bytes after them.
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128u, (ushort) c.V0);
            c.V0 = mem.ReadU32(c.S0 + 124u);
            c.V1 = mem.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 124u, c.V0);
            mem.WriteU16(c.S0 + 130u, (ushort) c.V1);
            goto L_BoxReturn;
            L_801AD30C:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            mem.WriteU16(c.SP + 34u, (ushort) c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.SP + 32u, (ushort) 0u);
            mem.WriteU16(c.SP + 36u, (ushort) c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 38u, (ushort) c.V0);
            c.RA = 2149242172u;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The first record is placed at +2 − (+128 >> 1) and +6 − (+130 >> 1). Its
                    // bytes +24 and +25 take +128 and +130, +13 is 128, +14 is 417, +38 is 509,
                    // and +50 is 8.
                    if (c.A2 != 0u) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        mem.WriteU8(c.A1 + 7u, (byte) c.V0);
                        c.V0 = 16u;
                        mem.WriteU16(c.A1 + 26u, (ushort) c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 128u);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 8u, (ushort) c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 12u, (byte) 0u);
                        mem.WriteU8(c.A1 + 13u, (byte) c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 10u, (ushort) c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        mem.WriteU8(c.A1 + 24u, (byte) c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        mem.WriteU16(c.A1 + 14u, (ushort) c.V0);
                        c.V0 = 509u;
                        mem.WriteU16(c.A1 + 38u, (ushort) c.V0);
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 50u, (ushort) c.V0);
                        mem.WriteU8(c.A1 + 25u, (byte) c.V1);
                        goto L_BoxNext;
                    }
                    // Later records become flat bars reaching 4 past each side: x runs from +2 −
                    // (+128 >> 1) − 4 to +2 + (+128 >> 1) + 4. With +2 = 128 and +128 = 40, the
                    // first record sits at x 108 and the bars span 104 to 152.
                    mem.WriteU8(c.A1 + 7u, (byte) c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    mem.WriteU16(c.A1 + 32u, (ushort) c.V0);
                    mem.WriteU16(c.A1 + 8u, (ushort) c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    mem.WriteU8(c.A1 + 40u, (byte) 0u);
                    mem.WriteU8(c.A1 + 28u, (byte) 0u);
                    mem.WriteU8(c.A1 + 16u, (byte) 0u);
                    mem.WriteU8(c.A1 + 4u, (byte) 0u);
                    mem.WriteU8(c.A1 + 41u, (byte) 0u);
                    mem.WriteU8(c.A1 + 29u, (byte) 0u);
                    mem.WriteU8(c.A1 + 17u, (byte) 0u);
                    mem.WriteU8(c.A1 + 5u, (byte) 0u);
                    mem.WriteU8(c.A1 + 42u, (byte) 0u);
                    mem.WriteU8(c.A1 + 30u, (byte) 0u);
                    mem.WriteU8(c.A1 + 18u, (byte) 0u);
                    mem.WriteU8(c.A1 + 6u, (byte) 0u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 44u, (ushort) c.V0);
                    mem.WriteU16(c.A1 + 20u, (ushort) c.V0);
                    c.V0 = 1u;
                    // The second record lies on y − (+130 >> 1) − 4 with colour in bytes
                    // +6/+18/+30/+42. Every later record lies on y + (+130 >> 1) + 4 with colour
                    // in bytes +5/+17/+29/+41.
                    if (c.A2 == c.V0) {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 42u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 30u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 18u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 6u, (byte) c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    } else {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 41u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 29u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 17u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 5u, (byte) c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    mem.WriteU16(c.A1 + 46u, (ushort) c.V0);
                    mem.WriteU16(c.A1 + 34u, (ushort) c.V0);
                    mem.WriteU16(c.A1 + 22u, (ushort) c.V0);
                    mem.WriteU16(c.A1 + 10u, (ushort) c.V0);
                    c.V0 = 508u;
                    mem.WriteU16(c.A1 + 38u, (ushort) c.V0);
                    c.V0 = 17u;
                    mem.WriteU16(c.A1 + 50u, (ushort) c.V0);
                    L_BoxNext:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreBoxStep;
            L_801AD4E8:
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long area = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) area;
            c.HI = (uint) (area >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int) c.V0 <= 0) {
                mem.WriteU16(c.SP + 40u, (ushort) 0u);
            } else {
                mem.WriteU16(c.SP + 40u, (ushort) 0u);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte) 0u);
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long areaCheck = (long) (int) c.V0 * (long) (int) c.V1;
                    c.LO = (uint) areaCheck;
                    c.HI = (uint) (areaCheck >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint) ((int) c.A2 < (int) c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            // Walks the stream after the two header bytes until it reads 0. A byte of 1 resets
            // SP+40 and moves output to the buffer start plus 8·(+128), which is 320 for a value
            // of 40. Any other byte goes to BO3_BlitChar with row stride +128 >> 1, and the
            // returned pointer continues the walk.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.SP + 40u, (ushort) 0u);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149242760u;
                BO3_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Passes the buffer to LoadTPage with A1–A3 zero and 384, +128 and +130 as stack
            // arguments. L_NextStep then clears +134 and advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149242808u;
            SoTN_main.LoadTPage(c, m);
            goto L_NextStep;
            L_801AD5C0:
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort) c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 == 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long scaleTop = (long) (int) c.V0 * (long) (int) c.V1;
                        c.LO = (uint) scaleTop;
                        c.HI = (uint) (scaleTop >> 32);
                        c.V0 = c.LO;
                        if ((int) c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint) ((int) c.V0 >> 3);
                        // The second record's bottom edge moves down to its top y plus d. Every
                        // later record's top edge moves up to its bottom y minus d. Each fading
                        // colour byte drops by 16, so 128 reaches 0 at k = 8.
                        c.V1 = mem.ReadU16(c.A1 + 10u);
                        c.A0 = mem.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 46u, (ushort) c.V1);
                        mem.WriteU16(c.A1 + 34u, (ushort) c.V1);
                        mem.WriteU8(c.A1 + 18u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 6u, (byte) c.A0);
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long scaleBottom = (long) (int) c.V0 * (long) (int) c.V1;
                        c.LO = (uint) scaleBottom;
                        c.HI = (uint) (scaleBottom >> 32);
                        c.V0 = c.LO;
                        if ((int) c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint) ((int) c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34u);
                        c.A0 = mem.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 22u, (ushort) c.V1);
                        mem.WriteU16(c.A1 + 10u, (ushort) c.V1);
                        mem.WriteU8(c.A1 + 41u, (byte) c.A0);
                        mem.WriteU8(c.A1 + 29u, (byte) c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Until +134 reaches 8 the method only returns. At 8, L_NextStep resets the counter
            // and advances the step.
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L_BoxReturn;
            }
            L_NextStep:
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 134u, (ushort) 0u);
            c.V0 = c.V0 + 1u;
            L_StoreBoxStep:
            mem.WriteU16(c.S0 + 44u, (ushort) c.V0);
            goto L_BoxReturn;
            L_801AD6C4:
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702u, (ushort) 0u);
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort) c.V0);
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = (uint) ((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149243164u;
                DestroyEntity_bo3(c, m);
            }
            L_BoxReturn:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
