/*
 * Runs one update of an entity whose address arrives in A0, working directly on the CPU context
 * registers and PSMemory. The step halfword at +44 selects a state: for values below 23 a 32-bit
 * word is read from a table, and each known word jumps to a label here, while an unknown word is
 * handed to Dispatcher.Call. Most states use the substep halfword at +46. Pairs of TE5_StepTowards
 * calls move the fields at +128 and +30, and TE5_AnimateEntity results decide when the substep or
 * step advances. The states from the first group meet at a shared tail that copies a facing value
 * and, unless the byte at +171 is set, feeds a position and the +128 value through func_801C7C70
 * and func_801C7D20. The tail then restores S0–S3 and RA from the 128-byte frame. The later labels
 * work on the entity held in S0 or S1 and leave through a 32-byte restore, func_801CBDEC,
 * func_801CBDE4 or a fixed Dispatcher address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Inlining is turned off, so the method keeps its own body and calls here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CA6D8(CpuContext c, IMemory m)
        {
            // Memory is cast to PSMemory at once, so any other IMemory implementation fails here
            // with an InvalidCastException.
            var mem = (PSMemory)m;
            // Reserves 128 bytes. S0–S3 and RA are saved at +104..+120 and restored in that layout
            // at L_801CAA14.
            c.SP -= 128;
            mem.WriteU32(c.SP + 116, c.S3);
            // S3 keeps the entity pointer for the whole first group of states, because A0 is
            // reused as an argument for every call.
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 120, c.RA);
            mem.WriteU32(c.SP + 112, c.S2);
            mem.WriteU32(c.SP + 108, c.S1);
            mem.WriteU32(c.SP + 104, c.S0);
            c.V1 = mem.ReadU16(c.S3 + 44);
            // Steps 0–22 go through the table. A step of 23 or more skips the switch and falls
            // through to the shared code at L_801CAA10.
            c.V0 = c.V1 < 23u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                // Table entry address is the base plus step*4, minus 14396. For example, step 3
                // reads the word 12 bytes past the start of the table.
                c.At = 2149318656u;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 14396);
                switch (c.V0) {
                case 2149361440u: goto L_801CA730;
                case 2149361688u: goto L_801CA828;
                case 2149361748u: goto L_801CA84C;
                case 2149362224u: goto L_801CA9A0;
                case 2149362304u: goto L_801CAA10;
                case 2149362460u: goto L_801CAAB0;
                case 2149365440u: goto L_801CB2E0;
                case 2149365476u: goto L_801CB300;
                case 2149365588u: goto L_801CB3E0;
                case 2149365828u: goto L_801CB558;
                case 2149365908u: goto L_801CB5E0;
                case 2149365980u: goto L_801CB668;
                case 2149366312u: goto L_801CB740;
                case 2149366392u: goto L_801CB844;
                case 2149366448u: goto L_801CB968;
                case 2149366600u: goto L_801CB9BC;
                case 2149366692u: goto L_801CBB0C;
                case 2149366956u: goto L_801CBC90;
                case 2149367020u: goto L_801CBCE0;
                // A table word that matches none of the labels is passed to Dispatcher.Call, and
                // this method returns without running its own epilogue.
                default: Dispatcher.Call(c, m, c.V0); return;
                }
                L_801CA730:
                c.A0 = 2149056512u;
                c.A0 += 2060u;
                c.RA = 2149361456u;
                TE5_InitializeEntity(c, m);
                c.A0 = 4u;
                c.V0 = 11u;
                mem.WriteU16(c.S3 + 86, (ushort)c.V0);
                c.V0 = 160u;
                mem.WriteU16(c.S3 + 36, (ushort)c.V0);
                c.V0 = 7u;
                mem.WriteU8(c.S3 + 70, (byte)c.V0);
                mem.WriteU8(c.S3 + 71, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S3 + 25);
                c.V1 = 4294967293u;
                mem.WriteU16(c.S3 + 16, (ushort)c.V1);
                c.V0 |= 4u;
                mem.WriteU8(c.S3 + 25, (byte)c.V0);
                c.V0 = 2147745792u;
                // Calls a function pointer read from a global table with A0=4 and A1=1. Its result
                // decides which record slot this entity takes.
                c.V0 = mem.ReadU32(c.V0 - 14668);
                c.A1 = 1u;
                c.RA = 2149361528u;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits of the result. For example, 0xFFFF
                // becomes -1, and a -1 result makes the code take the path that calls the fixed
                // Dispatcher address and returns.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L_801CA9B4;
                }
                // Multiplies the slot index by 52: ((i*2+i)*4+i)*4. For example, index 2 gives
                // 104, so S0 points 104 bytes into the table of 52-byte records.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 27292u;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S3 + 52);
                c.V1 = 8388608u;
                // The slot index goes to +100 and the record pointer to +124. Later states and the
                // shared tail read the record back from +124.
                mem.WriteU32(c.S3 + 100, c.A0);
                mem.WriteU32(c.S3 + 124, c.S0);
                // Sets bit 23 (0x800000) in the flag word at +52.
                c.V0 |= c.V1;
                mem.WriteU32(c.S3 + 52, c.V0);
                c.V0 = 18u;
                mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 514u;
                c.V1 = 128u;
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 96u;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                c.V0 = 104u;
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = 159u;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                // Starts the +128 value at 1024. The substeps below step it toward 1536, 1280 and
                // 1024.
                c.V0 = 1024u;
                mem.WriteU8(c.S0 + 24, (byte)c.V1);
                mem.WriteU8(c.S0 + 12, (byte)c.V1);
                mem.WriteU8(c.S0 + 49, (byte)c.V1);
                mem.WriteU8(c.S0 + 25, (byte)c.V1);
                mem.WriteU16(c.S3 + 128, (ushort)c.V0);
                goto L_801CAA0C;
                L_801CA828:
                c.V0 = mem.ReadU16(c.S3 + 46);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    c.V0 = mem.ReadU16(c.S3 + 46);
                    c.V0 += 1u;
                    goto L_801CA90C;
                }
                c.S0 = mem.ReadU32(c.S3 + 124);
                mem.WriteU8(c.S3 + 171, (byte)c.V0);
                mem.WriteU16(c.S3 + 86, (ushort)0);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 |= 8u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                goto L_801CAA0C;
                L_801CA84C:
                c.V1 = mem.ReadU16(c.S3 + 46);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.S1 = 2u;
                    }
                    else {
                        c.S1 = 2u;
                        if (c.V1 == 0u) {
                            c.A0 = c.S3 + 128u;
                            goto L_801CA874;
                        }
                        c.A0 = c.S3 + 128u;
                        goto L_801CAA0C;
                    }
                    if (c.V1 == c.S1) {
                        c.V0 = 3u;
                        goto L_801CA97C;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0) {
                        c.A0 = c.S3 + 128u;
                        goto L_801CA900;
                    }
                    c.A0 = c.S3 + 128u;
                    goto L_801CAA0C;
                    L_801CA874:
                    c.A1 = 1536u;
                    c.A2 = 16u;
                    c.RA = 2149361824u;
                    TE5_StepTowards(c, m);
                    c.S0 = c.V0;
                    c.A0 = c.S3 + 30u;
                    c.A1 = 768u;
                    c.A2 = 32u;
                    c.RA = 2149361844u;
                    TE5_StepTowards(c, m);
                    c.S0 += c.V0;
                    c.V0 = 2u;
                    if (c.S0 != c.V0) {
                        goto L_801CAA0C;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46);
                    c.V0 += 1u;
                    goto L_801CA90C;
                }
                // Substep 1: steps +128 toward 1280 by 24 and +30 toward 256 by 48, and advances
                // the animation. The substep moves on only if the animation call returns 0 and
                // both step results sum to 2.
                c.A0 = c.S3 + 128u;
                c.A1 = 1280u;
                c.A2 = 24u;
                c.RA = 2149361888u;
                TE5_StepTowards(c, m);
                c.S0 = c.V0;
                c.A0 = c.S3 + 30u;
                c.A1 = 256u;
                c.A2 = 48u;
                c.RA = 2149361908u;
                TE5_StepTowards(c, m);
                c.S0 += c.V0;
                c.A0 = 2149056512u;
                c.A0 += 5692u;
                c.A1 = c.S3;
                c.RA = 2149361928u;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                    goto L_801CAA0C;
                }
                c.V0 = 2u;
                if (c.S0 != c.V0) {
                    c.A0 = 2027u;
                    goto L_801CAA0C;
                }
                c.A0 = 2027u;
                // Loads a 64-call countdown into +164 that substep 2 consumes, then plays sound
                // 2027.
                c.V0 = 64u;
                mem.WriteU16(c.S3 + 164, (ushort)c.V0);
                c.RA = 2149361956u;
                TE5_PlaySfxPositional(c, m);
                c.V0 = mem.ReadU16(c.S3 + 46);
                c.V0 += 1u;
                goto L_801CA90C;
                L_801CA97C:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14252);
                c.V0 &= 3u;
                if (c.V0 == 0u) {
                    c.A0 = 2148007936u;
                    c.A0 -= 23544u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149362008u;
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 29u;
                    }
                    else {
                        c.A0 = 29u;
                        c.A1 = c.S3;
                        c.A2 = c.S0;
                        c.RA = 2149362032u;
                        // Creates the child with id 29, copies facing +20 to it, and shifts its X
                        // halfword at +2 by 12 toward the facing side (+12 if +20 is nonzero, else
                        // -12) and its Y at +6 down by 2.
                        TE5_CreateEntityFromEntity(c, m);
                        c.V0 = mem.ReadU16(c.S3 + 20);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 20);
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V0 += 12u;
                        }
                        else {
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V0 -= 12u;
                        }
                        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V0 += 2u;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    }
                }
                // Counts +164 down. Only the low 16 bits are tested, so after the 64 set earlier,
                // the 64th call reaches zero, clears +80 and +82, and advances the substep.
                c.V0 = mem.ReadU16(c.S3 + 164);
                c.V0 -= 1u;
                mem.WriteU16(c.S3 + 164, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    goto L_801CAA0C;
                }
                c.V0 = mem.ReadU16(c.S3 + 46);
                mem.WriteU16(c.S3 + 80, (ushort)0);
                mem.WriteU16(c.S3 + 82, (ushort)0);
                goto L_801CA908;
                L_801CA900:
                c.A1 = 1024u;
                c.A2 = 16u;
                c.RA = 2149362160u;
                TE5_StepTowards(c, m);
                c.S0 = c.V0;
                c.A0 = c.S3 + 30u;
                c.A1 = 0u;
                c.A2 = 32u;
                c.RA = 2149362180u;
                TE5_StepTowards(c, m);
                c.S0 += c.V0;
                c.A0 = 2149056512u;
                c.A0 += 5708u;
                c.A1 = c.S3;
                c.RA = 2149362200u;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L_801CAA0C;
                }
                if (c.S0 != c.S1) {
                    c.V0 = 21u;
                    goto L_801CAA0C;
                }
                c.V0 = 21u;
                mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                goto L_801CAA0C;
                L_801CA9A0:
                c.V0 = mem.ReadU16(c.S3 + 46);
                if (c.V0 != 0u) {
                    c.A0 = c.S3 + 128u;
                }
                else {
                    c.A0 = c.S3 + 128u;
                    c.A1 = 1280u;
                    c.A2 = 8u;
                    c.RA = 2149362252u;
                    TE5_StepTowards(c, m);
                    if (c.V0 == 0u) {
                        goto L_801CAA10;
                    }
                    c.V0 = mem.ReadU16(c.S3 + 46);
                    c.V0 += 1u;
                    mem.WriteU16(c.S3 + 46, (ushort)c.V0);
                    goto L_801CAA10;
                }
                c.A1 = 1024u;
                c.A2 = 8u;
                c.RA = 2149362292u;
                TE5_StepTowards(c, m);
                if (c.V0 != 0u) {
                    mem.WriteU16(c.S3 + 46, (ushort)0);
                }
            }
            L_801CAA10:
            mem.WriteU8(c.S3 + 171, (byte)0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14252);
            c.V1 = 11u;
            c.V0 &= 127u;
            if (c.V0 != 0u) {
                mem.WriteU16(c.S3 + 86, (ushort)c.V1);
                goto L_801CAA0C;
            }
            mem.WriteU16(c.S3 + 86, (ushort)c.V1);
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149362348u;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                goto L_801CAA0C;
            }
            // Plays sound 2026 and creates child id 30 offset 20 toward the facing side and 20
            // down, the same pattern as the id-29 spawn with larger offsets.
            c.A0 = 2026u;
            c.RA = 2149362368u;
            TE5_PlaySfxPositional(c, m);
            c.A0 = 30u;
            c.A1 = c.S3;
            c.A2 = c.S0;
            c.RA = 2149362384u;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 20);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 += 20u;
            }
            else {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 -= 20u;
            }
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 += 20u;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            goto L_801CAA0C;
            L_801CAAB0:
            c.V1 = mem.ReadU16(c.S3 + 46);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L_801CAA0C;
                }
                goto L_801CAA08;
            }
            c.A0 = c.S3 + 128u;
            c.A1 = 1024u;
            c.A2 = 8u;
            c.RA = 2149362508u;
            TE5_StepTowards(c, m);
            c.A0 = c.S3 + 30u;
            c.A1 = 512u;
            c.A2 = 16u;
            c.RA = 2149362524u;
            TE5_StepTowards(c, m);
            c.A0 = 2149056512u;
            c.A0 += 5720u;
            c.A1 = c.S3;
            c.RA = 2149362540u;
            TE5_AnimateEntity(c, m);
            // Calls a global function pointer with the entity's sign-extended X, Y+8, an output
            // word at SP+40 and A3=0. Bit 0 of that output decides whether the substep advances.
            c.A2 = c.SP + 40u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            c.A1 += 8u;
            c.RA = 2149362576u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 40);
            c.V0 &= 1u;
            if (c.V0 == 0u) {
                c.V1 = 1u;
                goto L_801CAA0C;
            }
            c.V1 = 1u;
            c.V0 = mem.ReadU16(c.S3 + 46);
            // On bit 0 set, byte +171 becomes 1, so the tail skips its position work from this
            // call on.
            mem.WriteU8(c.S3 + 171, (byte)c.V1);
            // Shared increment: V0 must already hold the substep read from +46. L_801CA90C stores
            // it back.
            L_801CA908:
            c.V0 += 1u;
            L_801CA90C:
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            goto L_801CAA0C;
            L_801CAA08:
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149362632u;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            }
            else {
                c.A0 = 2u;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 2149362656u;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            L_801CA9B4:
            c.A0 = c.S3;
            c.RA = 2149362672u;
            Dispatcher.Call(c, m, 2149324528u);
            goto L_801CAA14;
            L_801CAA0C:
            c.V0 = mem.ReadU16(c.S3 - 1296);
            c.V1 = mem.ReadU8(c.S3 + 171);
            if (c.V1 != 0u) {
                mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S3 + 20, (ushort)c.V0);
                // Copies eight bytes from 1316 bytes before the entity to SP+80..87, then moves
                // the halfword at SP+82 by 16 toward the facing side.
                c.V0 = mem.ReadU32(c.S3 - 1316);
                mem.WriteU32(c.SP + 80, c.V0);
                c.V0 = mem.ReadU32(c.S3 - 1312);
                mem.WriteU32(c.SP + 84, c.V0);
                c.V0 = mem.ReadU16(c.S3 + 20);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.SP + 82);
                    c.V0 += 16u;
                }
                else {
                    c.V0 = mem.ReadU16(c.SP + 82);
                    c.V0 -= 16u;
                }
                mem.WriteU16(c.SP + 82, (ushort)c.V0);
                c.S0 = c.SP + 80u;
                c.A0 = c.S0;
                // 4294967284 is -12 in two's complement. The first call passes SP+80 as both input
                // and output, and the second writes its result to SP+88. Both use the
                // sign-extended +128 value held in S1.
                c.A1 = 4294967284u;
                c.S1 = (uint)(short)mem.ReadU16(c.S3 + 128);
                c.A3 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149362796u;
                func_801C7C70(c, m);
                c.A0 = c.S0;
                c.A1 = 24u;
                c.A2 = c.S1;
                c.S2 = c.SP + 88u;
                c.A3 = c.S2;
                c.RA = 2149362820u;
                func_801C7C70(c, m);
                c.A0 = c.S0;
                c.A1 = c.S1;
                // SP+32 holds a pair of 12s. S1, SP+32 and the record pointer from +124 are stored
                // at SP+16, SP+20 and SP+24 as the fifth to seventh arguments for func_801C7D20.
                c.A2 = c.SP + 32u;
                c.V0 = 12u;
                mem.WriteU16(c.SP + 32, (ushort)c.V0);
                mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S3 + 124);
                c.A3 = c.S2;
                mem.WriteU32(c.SP + 16, c.S1);
                mem.WriteU32(c.SP + 20, c.A2);
                mem.WriteU32(c.SP + 24, c.S0);
                c.RA = 2149362868u;
                func_801C7D20(c, m);
                c.V1 = mem.ReadU16(c.S3 + 22);
                // If bit 15 of +22 is set, its low 12 bits go to the record's +14; otherwise +14
                // gets 514, the same value written at initialization.
                c.V0 = c.V1 & 32768u;
                if (c.V0 != 0u) {
                    c.V0 = c.V1 & 4095u;
                }
                else {
                    c.V0 = c.V1 & 4095u;
                    c.V0 = 514u;
                }
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 2u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.A0 = c.SP + 80u;
                c.A1 = 22u;
                // The last call gets S1-256, sign-extended to 16 bits. For example, +128 equal to
                // 1024 gives 768.
                c.A2 = c.S1 - 256u;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.A3 = c.S3;
                c.RA = 2149362932u;
                func_801C7C70(c, m);
            }
            L_801CAA14:
            c.RA = mem.ReadU32(c.SP + 120);
            c.S3 = mem.ReadU32(c.SP + 116);
            c.S2 = mem.ReadU32(c.SP + 112);
            c.S1 = mem.ReadU32(c.SP + 108);
            c.S0 = mem.ReadU32(c.SP + 104);
            c.SP += 128;
            return;
            L_801CB2E0:
            c.A0 = 2149056512u;
            c.A0 += 2084u;
            c.RA = 2149365456u;
            TE5_InitializeEntity(c, m);
            c.V0 = mem.ReadU8(c.S0 + 24);
            c.V0 |= 48u;
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            goto L_801CB668;
            L_801CB300:
            c.RA = 2149365484u;
            // Sets +20 to the inverse of bit 0 of the side result, then stores the angle between
            // the entities S0 and S1 at +124.
            TE5_GetSideToPlayer(c, m);
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.V0 &= 1u;
            c.V0 ^= 1u;
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 2149365508u;
            TE5_GetAngleBetweenEntitiesShifted(c, m);
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.RA = 2149365516u;
            Random_te5(c, m);
            // Adjusts the angle by 16*r-21 for a random r in 0..3, giving -21, -5, 11 or 27.
            c.V0 &= 3u;
            c.V1 = mem.ReadU16(c.S0 + 124);
            c.V0 = c.V0 << 4;
            c.V1 -= 21u;
            c.V1 += c.V0;
            mem.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.RA = 2149365544u;
            Random_te5(c, m);
            // A second random value in 0..3 picks one halfword from a four-entry table, and that
            // halfword becomes the speed change stored at +136. The flag at +132 is cleared and
            // the step advances.
            c.V0 &= 3u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At += c.V0;
            c.V1 = mem.ReadU16(c.At + 5792);
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 132, (byte)0);
            c.V0 += 1u;
            mem.WriteU16(c.S0 + 136, (ushort)c.V1);
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801CB668;
            L_801CB3E0:
            c.RA = 2149365596u;
            func_801C1AA4(c, m);
            c.A1 = mem.ReadU32(c.S0 + 128);
            // The speed word at +128 is shifted right by 12 (arithmetic) before it sets the
            // velocity. For example, 98304 gives 24.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 124);
            c.A1 = (uint)((int)c.A1 >> 12);
            c.RA = 2149365612u;
            TE5_SetEntityVelocityFromAngle(c, m);
            // Byte +132 chooses the direction of change: 0 adds the signed +136 value to the
            // speed, and nonzero subtracts it.
            c.V0 = mem.ReadU8(c.S0 + 132);
            if (c.V0 != 0u) {
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 136);
                c.V0 = mem.ReadU32(c.S0 + 128);
                c.V0 -= c.V1;
            }
            else {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 136);
                c.V1 = mem.ReadU32(c.S0 + 128);
                c.V0 += c.V1;
            }
            mem.WriteU32(c.S0 + 128, c.V0);
            // The cap is 65536|32768 = 98304. A larger signed speed is clamped to it and sets
            // +132, so the speed decreases from then on.
            c.V1 = 65536u;
            c.V0 = mem.ReadU32(c.S0 + 128);
            c.V1 |= 32768u;
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                mem.WriteU32(c.S0 + 128, c.V1);
                mem.WriteU8(c.S0 + 132, (byte)c.V0);
            }
            c.V0 = mem.ReadU32(c.S0 + 128);
            // Once the speed goes negative it is reset to 0, the flag is cleared, the entity faces
            // the player again and the step advances.
            if ((int)c.V0 < 0) {
                mem.WriteU32(c.S0 + 128, 0u);
                mem.WriteU8(c.S0 + 132, (byte)0);
                c.RA = 2149365724u;
                TE5_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 ^= 1u;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V1 += 1u;
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            }
            // Counter +133 holds values 0..5. An old value of 5 wraps it to 0 and spawns child id
            // 32 with the same facing, so a spawn happens once in every six calls.
            c.V0 = mem.ReadU8(c.S0 + 133);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 < 5L ? 1u : 0u;
            if (c.V0 != 0u) {
                mem.WriteU8(c.S0 + 133, (byte)c.V1);
                goto L_801CB668;
            }
            mem.WriteU8(c.S0 + 133, (byte)c.V1);
            mem.WriteU8(c.S0 + 133, (byte)0);
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149365792u;
            TE5_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                c.A0 = 32u;
                goto L_801CB668;
            }
            c.A0 = 32u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149365816u;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 20);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            goto L_801CB668;
            L_801CB558:
            c.A0 = 2149056512u;
            c.A0 += 5756u;
            c.A1 = c.S0;
            c.RA = 2149365844u;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            if (c.V0 != 0u) {
                goto L_801CB668;
            }
            c.V0 = mem.ReadU16(c.S0 + 80);
            c.V0 &= 3u;
            if (c.V0 != 0u) {
                goto L_801CB668;
            }
            c.A0 = 1572u;
            c.RA = 2149365900u;
            TE5_PlaySfxPositional(c, m);
            goto L_801CB668;
            L_801CB5E0:
            c.V0 = 2148073472u;
            // Tests bit 7 of a global halfword. The +48 latch makes +86 decrease only once while
            // the bit stays set, and clearing the bit also clears the latch.
            c.V0 = mem.ReadU16(c.V0 + 28480);
            c.V0 &= 128u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S0 + 48);
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 86);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 -= 1u;
                    c.V1 |= 1u;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                }
            }
            else {
                mem.WriteU16(c.S0 + 48, (ushort)0);
            }
            L_801CB668:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
            L_801CB740:
            c.A0 = 2149056512u;
            c.A0 += 2108u;
            c.RA = 2149366328u;
            TE5_InitializeEntity(c, m);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.RA = 2149366340u;
            TE5_GetSideToPlayer(c, m);
            c.A0 = 34u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188u;
            c.V0 &= 1u;
            c.V0 ^= 1u;
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149366368u;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU8(c.S1 + 24);
            c.V1 = 4u;
            mem.WriteU16(c.S1 + 16, (ushort)c.V1);
            c.V0 |= 16u;
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            func_801CBDEC(c, m);
            return;
            L_801CB844:
            c.A0 = 2149056512u;
            c.A0 += 5932u;
            c.RA = 2149366408u;
            // If the fixed Dispatcher call returns a signed value below 80, the counter +124 is
            // cleared, the step becomes 2 and byte +125 takes the facing byte from +20.
            TE5_UnkCollisionFunc3(c, m);
            c.RA = 2149366416u;
            Dispatcher.Call(c, m, 2149325296u);
            c.V0 = (int)c.V0 < 80L ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 2u;
                func_801CBDEC(c, m);
                return;
            }
            c.V0 = 2u;
            c.V1 = mem.ReadU8(c.S1 + 20);
            mem.WriteU8(c.S1 + 124, (byte)0);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU8(c.S1 + 125, (byte)c.V1);
            func_801CBDEC(c, m);
            return;
            L_801CB968:
            c.A0 = 2149056512u;
            c.A0 += 5872u;
            c.A1 = c.S1;
            c.RA = 2149366464u;
            TE5_AnimateEntity(c, m);
            // Counts the calls where the animation returns 0 in +124. Whenever +82 is zero, X
            // moves by 4, left if +125 is set and right otherwise.
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU8(c.S1 + 124);
                c.V0 += 1u;
                mem.WriteU8(c.S1 + 124, (byte)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU8(c.S1 + 125);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.V0 -= 4u;
                }
                else {
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.V0 += 4u;
                }
                mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            }
            // After four counted returns, the counter and +80/+82 are cleared, the step becomes 3
            // and +125 is flipped, so the next pass of step 2 moves the other way.
            c.V0 = mem.ReadU8(c.S1 + 124);
            c.V0 = c.V0 < 4L ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V1 = 3u;
                func_801CBDEC(c, m);
                return;
            }
            c.V1 = 3u;
            c.V0 = mem.ReadU8(c.S1 + 125);
            mem.WriteU8(c.S1 + 124, (byte)0);
            mem.WriteU16(c.S1 + 80, (ushort)0);
            mem.WriteU16(c.S1 + 82, (ushort)0);
            mem.WriteU16(c.S1 + 44, (ushort)c.V1);
            c.V0 ^= 1u;
            mem.WriteU8(c.S1 + 125, (byte)c.V0);
            func_801CBDEC(c, m);
            return;
            L_801CB9BC:
            c.A0 = 2149056512u;
            c.A0 += 5884u;
            c.A1 = c.S1;
            c.RA = 2149366616u;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 2u;
            }
            else {
                c.V0 = 2u;
                mem.WriteU16(c.S1 + 80, (ushort)0);
                mem.WriteU16(c.S1 + 82, (ushort)0);
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            // The 32-bit read at +80 spans the halfwords at +80 and +82. Sound 1723 plays when it
            // equals 1 and sound 1709 when it equals 3, after a possible reset to 0 above.
            c.V1 = mem.ReadU32(c.S1 + 80);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V0 = 3u;
            }
            else {
                c.V0 = 3u;
                c.A0 = 1723u;
                c.RA = 2149366660u;
                TE5_PlaySfxPositional(c, m);
                c.V1 = mem.ReadU32(c.S1 + 80);
                c.V0 = 3u;
            }
            if (c.V1 != c.V0) {
                func_801CBDEC(c, m);
                return;
            }
            c.A0 = 1709u;
            c.RA = 2149366684u;
            TE5_PlaySfxPositional(c, m);
            func_801CBDEC(c, m);
            return;
            L_801CBB0C:
            c.S3 = 0u;
            c.S4 = 2148007936u;
            c.S4 -= 11512u;
            c.S2 = 0u;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149366720u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 33u;
                }
                else {
                    c.A0 = 33u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149366744u;
                    TE5_CreateEntityFromEntity(c, m);
                    // Each child gets step 5 and bits 31, 21 and 13 set in its flags at +52.
                    c.A0 = 2149580800u;
                    c.A0 |= 8192u;
                    c.V1 = mem.ReadU32(c.S0 + 52);
                    c.V0 = 5u;
                    mem.WriteU16(c.S0 + 48, (ushort)c.S3);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V1 |= c.A0;
                    mem.WriteU32(c.S0 + 52, c.V1);
                    c.RA = 2149366780u;
                    TE5_GetSideToPlayer(c, m);
                    c.V0 &= 1u;
                    // The first word of the table entry becomes the child's +8 value, negated when
                    // bit 0 of the side result is 0. The second word is always negated into +12.
                    // The byte at +124 comes from a separate table indexed by the loop index.
                    if (c.V0 == 0u) {
                        c.At = 2149056512u;
                        c.At += c.S2;
                        c.V0 = mem.ReadU32(c.At + 5800);
                        c.V0 = 0u - c.V0;
                    }
                    else {
                        c.At = 2149056512u;
                        c.At += c.S2;
                        c.V0 = mem.ReadU32(c.At + 5800);
                    }
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.At = 2149056512u;
                    c.At += c.S2;
                    c.V0 = mem.ReadU32(c.At + 5804);
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.At = 2149056512u;
                    c.At += c.S3;
                    c.V0 = mem.ReadU8(c.At + 5864);
                    mem.WriteU8(c.S0 + 124, (byte)c.V0);
                }
                c.S3 += 1u;
                c.V0 = (int)c.S3 < 8L ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 += 8u;
            } while (true);
            c.S2 += 8u;
            // After the loop, one more child id 2 is made with +48=3. The Dispatcher call then
            // gets the area at S1+188 before func_801CBDE4.
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149366908u;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            }
            else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149366932u;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.A0 = c.S1 + 188u;
            c.RA = 2149366948u;
            Dispatcher.Call(c, m, 2149324528u);
            func_801CBDE4(c, m);
            return;
            L_801CBC90:
            c.A0 = 2149056512u;
            c.A0 += 2108u;
            c.RA = 2149366972u;
            TE5_InitializeEntity(c, m);
            // Sets step 6, clears +60, sets +86 to +48 plus 8, and ORs the same bits 31, 21 and 13
            // into +52.
            c.A0 = 2149580800u;
            c.V0 = 6u;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = mem.ReadU32(c.S1 + 52);
            c.A0 |= 8192u;
            mem.WriteU16(c.S1 + 60, (ushort)0);
            c.V0 += 8u;
            c.V1 |= c.A0;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            mem.WriteU32(c.S1 + 52, c.V1);
            func_801CBDEC(c, m);
            return;
            L_801CBCE0:
            c.RA = 2149367028u;
            func_801C1AA4(c, m);
            // Each call decrements byte +124 and adds 16384 to the word at +12. The new counter
            // (masked to 8 bits) and 255 are left in V0 and V1 for the fixed-address call that
            // follows.
            c.V0 = mem.ReadU8(c.S1 + 124);
            c.V1 = mem.ReadU32(c.S1 + 12);
            c.V0 -= 1u;
            c.V1 += 16384u;
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            mem.WriteU32(c.S1 + 12, c.V1);
            c.V1 = 255u;
            Dispatcher.Call(c, m, 2149367060u);
            return;
        }
    }
}
