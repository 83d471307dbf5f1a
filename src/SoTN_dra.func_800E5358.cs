using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Steps the 256 strip records once per call, starting at the record whose index case_18
        /// stores. This relies on a chain of at least 259 records, the count case_18 asks
        /// AllocPrimitives for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800E5358(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148728832u;
            c.V0 = a.ReadU32(c.V0 + 25612u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 starts at -3, so the first three records, set up separately in case_18, are
            // walked past without changes. 259 links are followed in all.
            c.S1 = 4294967293u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            // This is the index times 52, built by shifts and adds: 3x, 12x, 13x, then 52x. Each
            // record is 52 bytes, so index 5 lands 260 bytes past the base.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            do {
                Poll(c, m);
                if ((int)c.S1 >= 0) {
                    // Only records whose signed halfword at +10 is still below 257 are changed;
                    // once it reaches 257 the record stays put.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if (c.V0 != 0u) {
                        // A nonzero byte at +19 is a per-record delay, counted down once per call
                        // before the record starts moving. For the strips, case_18 seeds it with
                        // 1..32.
                        c.V0 = a.ReadU8(c.S0 + 19u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU8(c.S0 + 19u);
                            c.V0 = c.V0 - 1u;
                            a.WriteU8(c.S0 + 19u, (byte)c.V0);
                        } else {
                            // While the byte at +31 is below 10, a coin flip may spend this call
                            // raising it instead of doing the +10/+22 step, so a record skips at
                            // most 10 steps in all. The +34/+46 pair still moves on those calls.
                            c.V0 = a.ReadU8(c.S0 + 31u);
                            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                            if (c.V0 != 0u) {
                                // jal
                                c.RA = 2148422640u;
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = a.ReadU8(c.S0 + 31u);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU8(c.S0 + 31u, (byte)c.V0);
                                    goto block_6;
                                }
                            }
                            // jal
                            c.RA = 2148422680u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 3u;
                            // One time in four the +10/+22 pair gets an extra 1, so it moves by 1
                            // or 2 per call.
                            if (c.V0 == 0u) {
                                c.V0 = a.ReadU16(c.S0 + 10u);
                                c.V1 = a.ReadU16(c.S0 + 22u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                            }
                            c.V0 = a.ReadU16(c.S0 + 10u);
                            c.V1 = a.ReadU16(c.S0 + 22u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                            block_6:
                            c.V0 = a.ReadU16(c.S0 + 34u);
                            c.V1 = a.ReadU16(c.S0 + 46u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        }
                    }
                }
                // The counter and link advance even for skipped or stopped records; offset 0 holds
                // the next record's address.
                c.S1 = c.S1 + 1u;
                c.S0 = a.ReadU32(c.S0);
                c.V0 = (uint)((int)c.S1 < 256 ? 1 : 0);
            } while (c.V0 != 0u);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Sets up one 52-byte record in a table 15476 bytes past the pointer read from memory,
        /// using the word at S1 as the slot number. It then adds the record with AddPrim to the
        /// list 3184 bytes past the same pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800E5498(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 28u, c.S1);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 31024u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 256u;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 24u, c.S0);
            c.V0 = a.ReadU32(c.S1);
            c.S2 = 2147942400u;
            c.S2 = a.ReadU32(c.S2 - 15492u);
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + 15476u;
            c.S0 = c.S0 + c.S2;
            c.V0 = a.ReadU8(c.S0 + 7u);
            c.A0 = c.S0;
            // Sets bit 1 and clears bit 0 of the byte at +7, leaving the other bits as they were.
            c.V0 = c.V0 | 2u;
            c.V0 = c.V0 & 254u;
            a.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 256u;
            a.WriteU32(c.SP + 16u, c.V0);
            // jal
            c.RA = 2148422920u;
            SetPrimRect_dra(c, m);
            c.A0 = c.S0;
            c.V0 = 16u;
            c.V1 = 24u;
            // The four byte pairs at +12, +24, +36 and +48 span 16..24 on both axes, an 8 by 8
            // square.
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            a.WriteU8(c.S0 + 24u, (byte)c.V1);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 37u, (byte)c.V1);
            a.WriteU8(c.S0 + 48u, (byte)c.V1);
            a.WriteU8(c.S0 + 49u, (byte)c.V1);
            // jal
            c.RA = 2148422968u;
            func_801072BC(c, m);
            c.A0 = c.S2 + 3184u;
            c.V0 = 90u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU16(c.V0 - 15422u);
            c.A1 = c.S0;
            a.WriteU16(c.A1 + 14u, (ushort)c.V0);
            // jal
            c.RA = 2148423000u;
            SoTN_main.AddPrim(c, m);
            // The slot word rises after each call, so consecutive calls fill consecutive slots;
            // slot 2 starts 104 bytes into the table.
            c.V0 = a.ReadU32(c.S1);
            c.V0 = c.V0 + 1u;
            a.WriteU32(c.S1, c.V0);
            c.RA = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }

#if false // Left out of the build (see README): needs HandleGameOver_Impl, itself left out
        /// <summary>
        /// Runs the game-over step first, so WidescreenPatch.PostHandleGameOver always sees the
        /// state left by this frame's step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleGameOver(CpuContext c, IMemory m) {
            HandleGameOver_Impl(c, m);
            WidescreenPatch.PostHandleGameOver(c, m);
        }
#endif

#if false // Left out of the build (see README): needs func_80133950, which nothing defines
        /// <summary>
        /// Frame step of the game-over sequence, keyed by the word at 12384 past 2147942400. Values
        /// below 112 index a table of code addresses, and each case either waits, leaving through
        /// case_28 with the step unchanged, or raises the step by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleGameOver_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12384u);
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S4);
            a.WriteU32(c.SP + 44u, c.S3);
            a.WriteU32(c.SP + 40u, c.S2);
            a.WriteU32(c.SP + 36u, c.S1);
            // Steps 112 and above do nothing here.
            c.V0 = (uint)(c.V1 < 112u ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 32u, c.S0);
            } else {
                a.WriteU32(c.SP + 32u, c.S0);
                c.V0 = c.V1 << 2;
                // The table entry address is a fixed base plus 4 * step, so step 20 reads 80 bytes
                // in. The entries are code addresses matched against the case labels below.
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 19104u);
                uint switchVar1 = c.V0;
                if (switchVar1 <= 2148424164u) {
                    if (switchVar1 <= 2148423276u) {
                        if (switchVar1 == 2148423116u) {
                            goto case_16;
                        }
                        if (switchVar1 == 2148423168u) {
                            goto case_17;
                        }
                        if (switchVar1 == 2148423276u) {
                            goto case_18;
                        }
                    } else if (switchVar1 <= 2148423784u) {
                        if (switchVar1 == 2148423728u) {
                            goto case_10;
                        }
                        if (switchVar1 == 2148423784u) {
                            goto case_11;
                        }
                    } else {
                        if (switchVar1 == 2148423928u) {
                            goto case_13;
                        }
                        if (switchVar1 == 2148424164u) {
                            goto case_14;
                        }
                    }
                } else if (switchVar1 <= 2148424588u) {
                    if (switchVar1 == 2148424256u) {
                        goto case_19;
                    }
                    if (switchVar1 == 2148424388u) {
                        goto case_20;
                    }
                    if (switchVar1 == 2148424588u) {
                        goto case_21;
                    }
                } else if (switchVar1 <= 2148424888u) {
                    if (switchVar1 == 2148424744u) {
                        goto case_23;
                    }
                    if (switchVar1 == 2148424888u) {
                        goto case_26;
                    }
                } else {
                    if (switchVar1 == 2148424920u) {
                        goto case_27;
                    }
                    if (switchVar1 == 2148424972u) {
                        goto case_28;
                    }
                }
                // Entries not matched above go through the dispatcher by address. Returning
                // straight after it skips the register restore at case_28.
                Call(c, m, c.V0);
                return;
                case_16:
                c.V0 = 2147942400u;
                // This waits while the word at -15440 is nonzero. case_13 uses the same word as
                // its wait condition when the word at 30892 is set.
                c.V0 = a.ReadU32(c.V0 - 15440u);
                if (c.V0 != 0u) {
                    goto case_28;
                }
                c.A0 = 128u;
                // jal
                c.RA = 2148423144u;
                PlaySfx(c, m);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                c.At = 2148073472u;
                a.WriteU32(c.At + 30992u, 0u);
                c.V0 = c.V0 + 1u;
                goto case_29_2;
                case_17:
                c.A0 = 17u;
                // jal
                c.RA = 2148423176u;
                PlaySfx(c, m);
                c.V1 = 2148073472u;
                // When the word at 29856 equals 31, the two bytes set to 1 in case_18 are left as
                // they are, and case_18 also skips its setup.
                c.V1 = a.ReadU32(c.V1 + 29856u);
                c.V0 = 31u;
                if (c.V1 != c.V0) {
                    c.At = 2147811328u;
                    a.WriteU8(c.At + 17176u, (byte)0);
                    c.At = 2147745792u;
                    a.WriteU8(c.At - 13532u, (byte)0);
                }
                // Teardown runs in this order: entities, then pending graphics loads and all
                // primitives, then layers and CLUT indices. It finishes before case_18 allocates
                // new primitives.
                c.A0 = 0u;
                // jal
                c.RA = 2148423220u;
                DestroyEntitiesFromIndex_dra(c, m);
                c.A0 = 0u;
                // jal
                c.RA = 2148423228u;
                func_800EA538(c, m);
                // jal
                c.RA = 2148423236u;
                ResetPendingGfxLoad(c, m);
                // jal
                c.RA = 2148423244u;
                DestroyAllPrimitives(c, m);
                // jal
                c.RA = 2148423252u;
                func_800EDAE4(c, m);
                // jal
                c.RA = 2148423260u;
                HideAllBackgroundLayers(c, m);
                // jal
                c.RA = 2148423268u;
                DRA_InitClutIndices(c, m);
                goto case_26;
                case_18:
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 29856u);
                c.V0 = 31u;
                if (c.V1 == c.V0) {
                    c.A1 = 768u;
                    goto case_26;
                }
                c.A1 = 768u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15492u);
                c.A2 = 0u;
                c.A0 = a.ReadU32(c.V0);
                c.S4 = 0u;
                c.A0 = c.A0 + 96u;
                // jal
                c.RA = 2148423324u;
                SoTN_main.MoveImage(c, m);
                c.S2 = 240u;
                // jal
                c.RA = 2148423332u;
                SetGPUBuffRGBZero(c, m);
                c.A0 = 4u;
                c.V0 = 1u;
                c.At = 2147811328u;
                a.WriteU8(c.At + 17176u, (byte)c.V0);
                c.At = 2147745792u;
                a.WriteU8(c.At - 13532u, (byte)c.V0);
                c.A1 = 259u;
                // jal
                c.RA = 2148423364u;
                // Asks for 259 records: three full-screen ones and 256 one-wide strips. The
                // returned index is stored where func_800E5358 and the later cases read it back.
                AllocPrimitives(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 28652u;
                c.S3 = c.V1 + c.A0;
                c.A0 = c.S3;
                c.A1 = 0u;
                c.A2 = 96u;
                c.A3 = 255u;
                c.At = 2148728832u;
                a.WriteU32(c.At + 25612u, c.V0);
                c.V0 = 32u;
                a.WriteU32(c.SP + 16u, c.V0);
                a.WriteU32(c.SP + 20u, 0u);
                a.WriteU32(c.SP + 24u, 0u);
                // jal
                c.RA = 2148423440u;
                SetTexturedPrimRect_dra(c, m);
                c.A0 = c.S3;
                // jal
                c.RA = 2148423448u;
                func_801072BC(c, m);
                c.A1 = 0u;
                c.A2 = 0u;
                c.A3 = 128u;
                c.V0 = 8u;
                a.WriteU16(c.S3 + 26u, (ushort)c.V0);
                c.V0 = 117u;
                a.WriteU16(c.S3 + 50u, (ushort)c.V0);
                c.V0 = 96u;
                // The first record's +19 byte is the 96-call countdown run by case_14.
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                // Offset 0 links to the next record. The second and third records get the same
                // setup except that A1 is 0 or 128 and +26 is 138 or 139.
                c.S3 = a.ReadU32(c.S3);
                a.WriteU32(c.SP + 16u, c.S2);
                a.WriteU32(c.SP + 20u, 0u);
                a.WriteU32(c.SP + 24u, 0u);
                c.A0 = c.S3;
                // jal
                c.RA = 2148423508u;
                SetTexturedPrimRect_dra(c, m);
                c.A0 = c.S3;
                // jal
                c.RA = 2148423516u;
                func_801072DC(c, m);
                c.A1 = 128u;
                c.A2 = 0u;
                c.V0 = 138u;
                c.S1 = 256u;
                c.S0 = 4u;
                a.WriteU16(c.S3 + 26u, (ushort)c.V0);
                a.WriteU16(c.S3 + 14u, (ushort)c.S1);
                a.WriteU16(c.S3 + 50u, (ushort)c.S0);
                c.S3 = a.ReadU32(c.S3);
                c.A3 = 128u;
                a.WriteU32(c.SP + 16u, c.S2);
                a.WriteU32(c.SP + 20u, 0u);
                a.WriteU32(c.SP + 24u, 0u);
                c.A0 = c.S3;
                // jal
                c.RA = 2148423576u;
                SetTexturedPrimRect_dra(c, m);
                c.A0 = c.S3;
                // jal
                c.RA = 2148423584u;
                func_801072DC(c, m);
                c.V0 = 139u;
                a.WriteU16(c.S3 + 26u, (ushort)c.V0);
                a.WriteU16(c.S3 + 14u, (ushort)c.S1);
                a.WriteU16(c.S3 + 50u, (ushort)c.S0);
                c.S3 = a.ReadU32(c.S3);
                c.A0 = c.S3;
                // This sets up one strip per column, S4 = 0..255. The stack argument S4 & 63
                // repeats every 64 columns, and +26 is 268 + S4/64, so column 130 gets 2 and 270.
                while (true) {
                    Poll(c, m);
                    c.A1 = c.S4;
                    c.A2 = 0u;
                    c.A3 = 1u;
                    c.V0 = 240u;
                    a.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = c.S4 & 63u;
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, 0u);
                    // jal
                    c.RA = 2148423648u;
                    SetTexturedPrimRect_dra(c, m);
                    // S4 is never negative here; the +63 only rounds a signed divide by 64 toward
                    // zero.
                    if ((int)c.S4 >= 0) {
                        c.V0 = c.S4;
                    } else {
                        c.V0 = c.S4;
                        c.V0 = c.S4 + 63u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 6);
                    c.V0 = c.V0 + 268u;
                    a.WriteU16(c.S3 + 26u, (ushort)c.V0);
                    c.V0 = 511u;
                    a.WriteU16(c.S3 + 38u, (ushort)c.V0);
                    a.WriteU16(c.S3 + 50u, (ushort)0);
                    // jal
                    c.RA = 2148423688u;
                    SoTN_main.rand(c, m);
                    c.S4 = c.S4 + 1u;
                    c.V0 = c.V0 & 31u;
                    c.V0 = c.V0 + 1u;
                    // Each strip gets a random start delay of 1..32 calls, counted down by
                    // func_800E5358.
                    a.WriteU8(c.S3 + 19u, (byte)c.V0);
                    c.V0 = (uint)((int)c.S4 < 256 ? 1 : 0);
                    c.S3 = a.ReadU32(c.S3);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
                goto case_26;
                case_10:
                // jal
                c.RA = 2148423736u;
                // Waits until func_80133950 returns nonzero and func_80131F68 returns zero, then
                // starts two sounds and advances.
                func_80133950(c, m);
                if (c.V0 == 0u) {
                    goto case_28;
                }
                // jal
                c.RA = 2148423752u;
                func_80131F68(c, m);
                if (c.V0 != 0u) {
                    goto case_28;
                }
                c.A0 = 18u;
                // jal
                c.RA = 2148423768u;
                PlaySfx(c, m);
                c.A0 = 11u;
                // jal
                c.RA = 2148423776u;
                PlaySfx(c, m);
                goto case_26;
                case_11:
                // jal
                c.RA = 2148423792u;
                MuteSound(c, m);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 + 12384u);
                // Step 103 jumps to 111, which case_27 turns into game state 1. Otherwise, when
                // the word at 29856 is 31 the step is set to 11, and in every other case it
                // advances by one.
                c.V0 = 103u;
                if (c.A0 != c.V0) {
                    c.V0 = 31u;
                } else {
                    c.V0 = 31u;
                    c.V0 = 111u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12384u, c.V0);
                    goto case_28;
                }
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 29856u);
                if (c.V1 != c.V0) {
                    c.V0 = 11u;
                } else {
                    c.V0 = 11u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12384u, c.V0);
                    goto case_28;
                }
                // When the word at 30892 is nonzero, two more words are set before advancing: 1 at
                // -15464 and 26 at -17668.
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15464u, c.V0);
                    c.V0 = 26u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 17668u, c.V0);
                }
                c.V0 = c.A0 + 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12384u, c.V0);
                goto case_28;
                case_13:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u) {
                    c.A0 = 8u;
                } else {
                    c.A0 = 8u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u) {
                        goto case_28;
                    }
                    c.S0 = 2148204544u;
                    c.S0 = c.S0 - 12848u;
                    c.A0 = c.S0;
                    c.A1 = 2149056512u;
                    // jal
                    c.RA = 2148423988u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = c.S0 + 8u;
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 | 32768u;
                    // jal
                    c.RA = 2148424004u;
                    SoTN_main.LoadImage(c, m);
                    // The rect records sit around S0 at S0, S0+8, S0-24 and S0-40. The last two
                    // are also read back with StoreImage into buffers 16384 bytes apart.
                    c.S1 = c.S0 - 24u;
                    c.A0 = c.S1;
                    c.A1 = 2149122048u;
                    c.A1 = c.A1 | 32768u;
                    // jal
                    c.RA = 2148424024u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = c.S1;
                    c.S1 = 2147942400u;
                    c.S1 = c.S1 + 3020u;
                    c.A1 = c.S1;
                    // jal
                    c.RA = 2148424044u;
                    SoTN_main.StoreImage(c, m);
                    c.S0 = c.S0 - 40u;
                    c.A0 = c.S0;
                    c.A1 = 2149122048u;
                    c.A1 = c.A1 | 40960u;
                    // jal
                    c.RA = 2148424064u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S1 - 16384u;
                    // jal
                    c.RA = 2148424076u;
                    SoTN_main.StoreImage(c, m);
                    goto block_142;
                }
                c.A1 = 0u;
                // jal
                c.RA = 2148424092u;
                // A negative result returns without advancing the step. The next call then starts
                // again from file 8 and repeats the loads that already succeeded.
                LoadFileSim(c, m);
                if ((int)c.V0 < 0) {
                    c.A0 = 9u;
                    goto case_28;
                }
                c.A0 = 9u;
                c.A1 = 0u;
                // jal
                c.RA = 2148424108u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0) {
                    c.A0 = 10u;
                    goto case_28;
                }
                c.A0 = 10u;
                c.A1 = 0u;
                // jal
                c.RA = 2148424124u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0) {
                    c.A0 = 11u;
                    goto case_28;
                }
                c.A0 = 11u;
                c.A1 = 0u;
                // jal
                c.RA = 2148424140u;
                LoadFileSim(c, m);
                if ((int)c.V0 < 0) {
                    goto case_28;
                }
                block_142:
                c.A0 = 830u;
                // jal
                c.RA = 2148424156u;
                PlaySfx(c, m);
                goto case_26;
                case_14:
                // jal
                c.RA = 2148424172u;
                func_800E5358(c, m);
                c.V1 = 2148728832u;
                // The first record's +19 byte counts down once per call from the 96 set in
                // case_18, and the step advances when it reads 0. A byte that is already 0 wraps
                // to 255 and waits 255 more calls.
                c.V1 = a.ReadU32(c.V1 + 25612u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S3 = c.V0 + c.V1;
                c.V0 = a.ReadU8(c.S3 + 19u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S3 + 19u);
                if (c.V0 != 0u) {
                    goto case_28;
                }
                goto case_26;
                case_19:
                // jal
                c.RA = 2148424264u;
                func_800E5358(c, m);
                c.V1 = 2148728832u;
                c.V1 = a.ReadU32(c.V1 + 25612u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S3 = c.V0 + c.V1;
                // The value read from +4 rises by 2 per call and is held at 128, so from 0 it
                // takes 64 calls. The test is on (value + 2) & 255, so a byte of 127 also lands on
                // 128.
                c.V0 = a.ReadU8(c.S3 + 4u);
                c.S0 = c.V0 + 2u;
                c.V0 = c.S0 & 255u;
                c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S3;
                } else {
                    c.A0 = c.S3;
                    c.S0 = 128u;
                }
                c.S0 = c.S0 & 255u;
                c.A1 = c.S0;
                // jal
                c.RA = 2148424352u;
                DRA_SetPrimGrey(c, m);
                c.V0 = 128u;
                // Advances only once 128 is reached, after setting the first record's +19 to 4 for
                // the 4-call cadence of case_20.
                if (c.S0 != c.V0) {
                    c.V0 = 4u;
                    goto case_28;
                }
                c.V0 = 4u;
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                c.V1 = 49u;
                a.WriteU16(c.S3 + 50u, (ushort)c.V1);
                goto case_29;
                case_20:
                // jal
                c.RA = 2148424396u;
                func_800E5358(c, m);
                c.V1 = 2148728832u;
                c.V1 = a.ReadU32(c.V1 + 25612u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S3 = c.V0 + c.V1;
                // Every fourth call moves the first record's values by 32. With +13 at 32, the
                // +13/+25 pair becomes 64 and the +37/+49 pair becomes 96.
                c.V0 = a.ReadU8(c.S3 + 19u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V0 = 4u;
                    goto case_28;
                }
                c.V0 = 4u;
                c.A0 = a.ReadU8(c.S3 + 13u);
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                c.V0 = 96u;
                c.V1 = c.A0 & 255u;
                // When +13 already reads 96, A0 is forced to 64, so the values stay at 96 and 128.
                // This record's countdown is then cleared, the next record's is set to 1, and the
                // step advances.
                if (c.V1 != c.V0) {
                    c.V0 = c.A0 + 32u;
                } else {
                    c.V0 = c.A0 + 32u;
                    c.V1 = a.ReadU32(c.S3);
                    c.V0 = 4u;
                    a.WriteU16(c.S3 + 50u, (ushort)c.V0);
                    c.V0 = 1u;
                    a.WriteU8(c.S3 + 19u, (byte)0);
                    a.WriteU8(c.V1 + 19u, (byte)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12384u);
                    c.A0 = 64u;
                    c.V0 = c.V0 + 1u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12384u, c.V0);
                    c.V0 = c.A0 + 32u;
                }
                c.V1 = 255u;
                a.WriteU8(c.S3 + 13u, (byte)c.V0);
                a.WriteU8(c.S3 + 25u, (byte)c.V0);
                c.V0 = c.A0 + 64u;
                a.WriteU8(c.S3 + 12u, (byte)0);
                a.WriteU8(c.S3 + 24u, (byte)c.V1);
                a.WriteU8(c.S3 + 36u, (byte)0);
                a.WriteU8(c.S3 + 37u, (byte)c.V0);
                a.WriteU8(c.S3 + 48u, (byte)c.V1);
                a.WriteU8(c.S3 + 49u, (byte)c.V0);
                goto case_28;
                case_21:
                // jal
                c.RA = 2148424596u;
                func_800E5358(c, m);
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29844u);
                // Bit 2048 of the halfword at 29844 ends the wait at once with sound 129.
                c.V0 = c.V0 & 2048u;
                if (c.V0 != 0u) {
                    c.A0 = 129u;
                    // jal
                    c.RA = 2148424628u;
                    PlaySfx(c, m);
                    goto case_26;
                }
                c.V1 = 2148728832u;
                c.V1 = a.ReadU32(c.V1 + 25612u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S3 = c.V0 + c.V1;
                // The first record's +19 was left at 0 by case_20, so it wraps to 255 and runs 256
                // calls. The next record's +19 starts at 1, so two full countdowns, about 512
                // calls, pass before the step advances.
                c.V0 = a.ReadU8(c.S3 + 19u);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    goto case_28;
                }
                c.S3 = a.ReadU32(c.S3);
                c.V1 = a.ReadU8(c.S3 + 19u);
                c.V0 = c.V1 + 255u;
                if (c.V1 != 0u) {
                    a.WriteU8(c.S3 + 19u, (byte)c.V0);
                    goto case_28;
                }
                a.WriteU8(c.S3 + 19u, (byte)c.V0);
                goto case_26;
                case_23:
                // jal
                c.RA = 2148424752u;
                func_800E5358(c, m);
                // jal
                c.RA = 2148424760u;
                func_80131F68(c, m);
                if (c.V0 != 0u) {
                    goto case_28;
                }
                c.V1 = 2148728832u;
                c.V1 = a.ReadU32(c.V1 + 25612u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S3 = c.V0 + c.V1;
                // On each call, +4 minus 1 goes to all three full-screen records, so from 128 the
                // fade takes 128 calls. If +4 reads 0, the value wraps to 255.
                c.V0 = a.ReadU8(c.S3 + 4u);
                c.A0 = c.S3;
                c.S0 = c.V0 - 1u;
                c.S0 = c.S0 & 255u;
                c.A1 = c.S0;
                // jal
                c.RA = 2148424836u;
                DRA_SetPrimGrey(c, m);
                c.S3 = a.ReadU32(c.S3);
                c.A1 = c.S0;
                c.A0 = c.S3;
                // jal
                c.RA = 2148424852u;
                DRA_SetPrimGrey(c, m);
                c.A0 = a.ReadU32(c.S3);
                c.A1 = c.S0;
                // jal
                c.RA = 2148424864u;
                DRA_SetPrimGrey(c, m);
                // Records are freed only when the value reaches 0, and control then falls into
                // case_26 to advance.
                if (c.S0 != 0u) {
                    goto case_28;
                }
                c.A0 = 2148728832u;
                c.A0 = a.ReadU32(c.A0 + 25612u);
                // jal
                c.RA = 2148424888u;
                FreePrimitives(c, m);
                // These are the shared exits. case_26 reloads the step and adds one, case_29 adds
                // one to a step already in V0, and case_29_2 stores a value already raised.
                case_26:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                case_29:
                c.V0 = c.V0 + 1u;
                case_29_2:
                c.At = 2147942400u;
                a.WriteU32(c.At + 12384u, c.V0);
                goto case_28;
                case_27:
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12384u);
                c.V0 = 111u;
                if (c.V1 == c.V0) {
                    c.A0 = 1u;
                } else {
                    c.A0 = 1u;
                    c.V1 = 2148073472u;
                    c.V1 = a.ReadU32(c.V1 + 29856u);
                    c.V0 = 31u;
                    if (c.V1 == c.V0) {
                        c.A0 = 7u;
                    }
                }
                // jal
                c.RA = 2148424972u;
                SetGameState_dra(c, m);
            }
            // Common exit that restores RA and S0–S4 from the 56-byte frame; every normal path
            // leaves through here.
            case_28:
            c.RA = a.ReadU32(c.SP + 52u);
            c.S4 = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 56u;
        }
#endif
    }
}
