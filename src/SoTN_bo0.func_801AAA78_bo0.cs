/*
 * Two entity routines that each branch on the halfword step at entity+44: 0 sets the entity up, 1
 * runs its per-frame work, and any other value returns at once. Setup calls BO0_InitializeEntity
 * and a function pointer that yields a signed 16-bit index. On -1 the entity is destroyed;
 * otherwise the routine stores the index at +100 and a pointer 52 × index past a fixed base at
 * +124, sets bit 0x800000 in the word at +52, and walks a chain linked through each record's first
 * word. Step 1 of the first routine projects table geometry with the libgte calls and fills
 * records by chaining calls. Step 1 of the second routine sets a draw environment and writes fixed
 * values into a run of six records.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_bo0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AAA78_bo0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 136-byte frame. RA, FP and S0–S7 sit in words 96..132 and are restored from
        // the same slots at L_801AAC74, which leaves SP+16..SP+95 free as scratch for the GTE
        // calls.
        c.SP = c.SP - 136u;
        a.WriteU32(c.SP + 112u, (uint)c.S4);
        // S4 keeps the entity pointer for the whole routine, because A0 is reused for every call
        // argument.
        c.S4 = c.A0;
        a.WriteU32(c.SP + 132u, (uint)c.RA);
        a.WriteU32(c.SP + 128u, (uint)c.FP);
        a.WriteU32(c.SP + 124u, (uint)c.S7);
        a.WriteU32(c.SP + 120u, (uint)c.S6);
        a.WriteU32(c.SP + 116u, (uint)c.S5);
        a.WriteU32(c.SP + 108u, (uint)c.S3);
        a.WriteU32(c.SP + 104u, (uint)c.S2);
        a.WriteU32(c.SP + 100u, (uint)c.S1);
        a.WriteU32(c.SP + 96u, (uint)c.S0);
        c.V1 = a.ReadU16(c.S4 + 44u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else if (c.V1 == (c.V0 = 1u)) {
            goto L_801AAB70;
        } else {
            goto L_801AAC74;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1572u;
        c.RA = 2149231320u;
        BO0_InitializeEntity(c, m);
        // Calls the function pointer held at a fixed slot with A0=4 and A1=16. Its 16-bit result
        // is the index, or -1 on failure.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32((uint)((int)c.V0 - (int)14408u));
        c.A1 = 16u;
        c.RA = 2149231344u;
        Dispatcher.Call(c, m, c.V0);
        // Sign-extends the low halfword: 0xFFFF becomes uint.MaxValue (-1) and takes the destroy
        // path, while 0x0005 stays 5.
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            // Computes index × 52 in steps 2a, 3a, 12a, 13a, 52a. For example, index 5 gives 260
            // bytes past the fixed base.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            // Step 1 of this routine reads +124. Step 1 of func_801AADCC recomputes the same
            // pointer from the index at +100.
            a.WriteU32(c.S4 + 100u, (uint)c.A1);
            a.WriteU32(c.S4 + 124u, (uint)c.A0);
            c.V0 = c.V0 | c.V1;
            // When the computed pointer is zero, the chain walk is skipped but the three 128
            // writes still happen.
            if (c.A0 == 0u) {
                a.WriteU32(c.S4 + 52u, (uint)c.V0);
                goto L_801AABB8;
            }
            a.WriteU32(c.S4 + 52u, (uint)c.V0);
            c.A2 = 15u;
            c.A1 = 88u;
            c.V1 = 8u;
LBB_0x801aa998:
            Interrupts.Poll(c, m);
            a.WriteU16(c.A0 + 26u, (ushort)c.A2);
            c.V0 = a.ReadU16(c.S4 + 48u);
            a.WriteU16(c.A0 + 50u, (ushort)c.V1);
            // Each record gets +38 = 88 − halfword at entity+48, so for example 3 gives 85. It
            // also gets +26=15 and +50=8. The next record comes from offset 0, and a zero ends the
            // walk.
            c.V0 = c.A1 - c.V0;
            a.WriteU16(c.A0 + 38u, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0);
            if (c.A0 != 0u) { 
                c.V0 = 128u;
                goto LBB_0x801aa998;
            }
            c.V0 = 128u;
            goto L_801AAC18;
        }
        // Reached only when the index came back as -1.
        c.A0 = c.S4;
        c.RA = 2149231484u;
        DestroyEntity_bo0(c, m);
        goto L_801AAC74;
    L_801AABB8:
        c.V0 = 128u;
    // Both successful setup paths end here and write 128 to the halfwords at +128, +130 and +132.
    L_801AAC18:
        a.WriteU16(c.S4 + 128u, (ushort)c.V0);
        a.WriteU16(c.S4 + 130u, (ushort)c.V0);
        a.WriteU16(c.S4 + 132u, (ushort)c.V0);
        goto L_801AAC74;
    L_801AAB70:
        c.V0 = a.ReadU16(c.S4 + 2u);
        c.V0 = c.V0 + 512u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 1025u ? 1 : 0);
        if (c.V0 == 0u) {
            // Out of range: every record in the chain from +124 gets +50 = 8 and nothing is
            // projected.
            c.A0 = a.ReadU32(c.S4 + 124u);
            if (c.A0 == 0u) {
                c.V0 = 8u;
                goto L_801AAC74;
            }
            c.V0 = 8u;
            a.WriteU16(c.A0 + 50u, (ushort)c.V0);
LBB_0x801aaaf4:
            Interrupts.Poll(c, m);
            c.A0 = a.ReadU32(c.A0);
            if (c.A0 == 0u) {
                goto L_801AAC74;
            }
            a.WriteU16(c.A0 + 50u, (ushort)c.V0);
            goto LBB_0x801aaaf4;
        } else {
            // Sets the GTE projection distance to 1024 and the screen offset to (128, 192) before
            // any projection.
            c.A0 = 1024u;
            c.RA = 2149231592u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128u;
            c.A1 = 192u;
            c.RA = 2149231604u;
            SoTN_main.SetGeomOffset(c, m);
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 2520u;
            c.A0 = c.SP + 32u;
            c.S0 = c.SP + 56u;
            c.A1 = (uint)c.S0;
            c.S6 = 2149056512u;
            c.S6 = c.S6 + 2384u;
            c.S3 = 528482304u;
            c.S1 = 0u;
            c.FP = c.SP + 88u;
            c.S7 = c.SP + 92u;
            c.V1 = a.ReadU16(c.S4 + 48u);
            c.S5 = c.S6 + 8u;
            a.WriteU16(c.SP + 32u, (ushort)0u);
            // The index at entity+48 picks a 14-byte table record (7 × 2 × index, so 2 → 28). The
            // record's first halfword is the Y angle.
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            c.S2 = (uint)((int)c.V0 + (int)c.S2);
            c.V0 = a.ReadU16(c.S2);
            c.S2 = c.S2 + 2u;
            a.WriteU16(c.SP + 36u, (ushort)0u);
            // Builds the SVECTOR (0, angle, 0) at SP+32, and RotMatrix writes the matrix to SP+56.
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149231696u;
            SoTN_main.RotMatrix(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 2u);
            c.A0 = (uint)c.S0;
            c.V0 = c.V0 - 128u;
            // Builds the translation VECTOR at SP+40 as (+2 − 128, +6 − 192, second record
            // halfword + 1024), with each field sign-extended.
            a.WriteU32(c.SP + 40u, (uint)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 6u);
            c.A1 = c.SP + 40u;
            c.V0 = c.V0 - 192u;
            a.WriteU32(c.SP + 44u, (uint)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S2);
            c.S2 = c.S2 + 2u;
            c.V0 = c.V0 + 1024u;
            a.WriteU32(c.SP + 48u, (uint)c.V0);
            c.RA = 2149231748u;
            // The translation is merged into the matrix at SP+56 and both parts are loaded into
            // the GTE. This has to happen before the RotTransPers calls that follow.
            SoTN_main.TransMatrix(c, m);
            c.A0 = (uint)c.S0;
            c.RA = 2149231756u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = (uint)c.S0;
            c.RA = 2149231764u;
            SoTN_main.SetTransMatrix(c, m);
            // S3 is a fixed output address. Each pass writes three 32-bit screen words at S3, S3+4
            // and S3+8, and then S3 moves on by 12.
            c.A3 = (uint)c.S3;
LBB_0x801aaae8:
            Interrupts.Poll(c, m);
            // Stack arguments five to eight: the second and third outputs, then SP+88 and SP+92,
            // which every call shares and overwrites.
            c.V0 = c.S3 + 4u;
            a.WriteU32(c.SP + 16u, (uint)c.V0);
            c.V0 = c.S3 + 8u;
            a.WriteU32(c.SP + 20u, (uint)c.V0);
            a.WriteU32(c.SP + 24u, (uint)c.FP);
            a.WriteU32(c.SP + 28u, (uint)c.S7);
            // The geometry table holds 12-byte records of three vector pointers, at S6, S6+4 and
            // S6+8 (S5 tracks S6+8).
            c.A1 = a.ReadU32(c.S5 - 4u);
            c.A2 = a.ReadU32(c.S5);
            c.S5 = c.S5 + 12u;
            c.A0 = a.ReadU32(c.S6);
            c.S6 = c.S6 + 12u;
            c.S3 = c.S3 + 12u;
            c.S1 = c.S1 + 1u;
            c.RA = 2149231824u;
            SoTN_main.RotTransPers3(c, m);
            // Six passes yield 18 screen words and advance both S3 and S6 by 72.
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A3 = c.S3;
            } else {
                c.A3 = c.S3;
                goto LBB_0x801aaae8;
            }
            c.A3 = c.S3;
            c.A1 = (uint)c.S3;
            c.A2 = c.SP + 88u;
            c.A3 = c.SP + 92u;
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 2460u;
            // One more RotTransPers on the seventh record's first pointer writes the 19th word at
            // S3.
            c.A0 = a.ReadU32(c.S6);
            c.S1 = 0u;
            c.RA = 2149231868u;
            SoTN_main.RotTransPers(c, m);
            // The chain starts at +124. Each call below returns the record that the next call
            // receives in A0, so the six calls fill consecutive records.
            c.A0 = a.ReadU32(c.S4 + 124u);
LBB_0x801aab98:
            Interrupts.Poll(c, m);
            // Both of these calls get S2 = table record + 4, with their own table advancing 5
            // bytes per call.
            c.A1 = (uint)c.S0;
            c.A2 = (uint)c.S2;
            c.RA = 2149231884u;
            Dispatcher.Call(c, m, 2149229488u);
            c.A0 = c.V0;
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 5u;
            } else {
                c.S0 = c.S0 + 5u;
                goto LBB_0x801aab98;
            }
            c.S0 = c.S0 + 5u;
            // The second pair uses a table with a 4-byte stride and the same S2.
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 2472u;
            c.S1 = 0u;
LBB_0x801aabd0:
            Interrupts.Poll(c, m);
            c.A1 = (uint)c.S0;
            c.A2 = (uint)c.S2;
            c.RA = 2149231928u;
            Dispatcher.Call(c, m, 2149230016u);
            c.A0 = c.V0;
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 4u;
            } else {
                c.S0 = c.S0 + 4u;
                goto LBB_0x801aabd0;
            }
            c.S0 = c.S0 + 4u;
            // S2 moves to record + 10 for the BO0_DrawRoof pair, whose table has a 20-byte stride.
            c.S2 = c.S2 + 6u;
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 2480u;
            c.S1 = 0u;
LBB_0x801aac00:
            Interrupts.Poll(c, m);
            c.A1 = (uint)c.S0;
            c.A2 = (uint)c.S2;
            c.RA = 2149231976u;
            BO0_DrawRoof(c, m);
            c.A0 = c.V0;
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 20u;
            } else {
                c.S0 = c.S0 + 20u;
                goto LBB_0x801aac00;
            }
            c.S0 = c.S0 + 20u;
            // Every record left after the last returned one gets +50 = 8. A zero return means
            // there are none.
            if (c.A0 == 0u) {
                c.V0 = 8u;
                goto L_801AAC74;
            }
            c.V0 = 8u;
LBB_0x801aac64:
            Interrupts.Poll(c, m);
            a.WriteU16(c.A0 + 50u, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0);
            if (c.A0 == 0u) {
                goto L_801AAC74;
            }
            goto LBB_0x801aac64;
        }
    L_801AAC74:
        c.RA = a.ReadU32(c.SP + 132u);
        c.FP = a.ReadU32(c.SP + 128u);
        c.S7 = a.ReadU32(c.SP + 124u);
        c.S6 = a.ReadU32(c.SP + 120u);
        c.S5 = a.ReadU32(c.SP + 116u);
        c.S4 = a.ReadU32(c.SP + 112u);
        c.S3 = a.ReadU32(c.SP + 108u);
        c.S2 = a.ReadU32(c.SP + 104u);
        c.S1 = a.ReadU32(c.SP + 100u);
        c.S0 = a.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AADCC(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // S1 holds the entity pointer. Only RA, S0, S1 and S2 are saved, in words 120..132.
        c.SP = c.SP - 136u;
        a.WriteU32(c.SP + 124u, (uint)c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 132u, (uint)c.RA);
        a.WriteU32(c.SP + 128u, (uint)c.S2);
        a.WriteU32(c.SP + 120u, (uint)c.S0);
        c.A1 = 2149253120u;
        c.A1 = c.A1 - 27984u;
        // The left/right word pairs copy 8 bytes from a fixed, possibly unaligned address into
        // SP+112..119. This slot lies above the 92-byte scratch copy made in step 1, so it
        // survives there.
        c.V0 = a.ReadWordLeft(c.V0, (uint)((int)c.A1 + (int)3u));
        c.V0 = a.ReadWordRight(c.V0, (uint)((int)c.A1 + (int)0u));
        c.V1 = a.ReadWordLeft(c.V1, (uint)((int)c.A1 + (int)7u));
        c.V1 = a.ReadWordRight(c.V1, (uint)((int)c.A1 + (int)4u));
        a.WriteWordLeft(c.SP + 115u, c.V0);
        a.WriteWordRight(c.SP + 112u, c.V0);
        a.WriteWordLeft(c.SP + 119u, c.V1);
        a.WriteWordRight(c.SP + 116u, c.V1);
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else if (c.V1 == (c.V0 = 1u)) {
            c.A3 = c.SP + 16u;
            goto L_801AAFBC;
        } else {
            c.A3 = c.SP + 16u;
            goto L_801AB424;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1560u;
        c.RA = 2149232188u;
        BO0_InitializeEntity(c, m);
        // Same index request as the other routine, but through a different slot and with A1=8. A
        // result of -1 destroys the entity.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32((uint)((int)c.V0 - (int)14368u));
        c.A1 = 8u;
        c.RA = 2149232212u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, (uint)c.A0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, (uint)c.V0);
            // A third function pointer checks the first record. A zero result falls through to
            // destroy the entity, even though +100 and the flags are already written.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)((int)c.V0 - (int)14340u));
            c.A0 = (uint)c.S0;
            c.RA = 2149232300u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u) {
                c.S2 = 7u;
            } else {
                c.S2 = 7u;
                // The first record gets +38=319, byte +7 = 7 and +50=8, and then the second record
                // goes through the same check.
                c.V0 = 319u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU8(c.S0 + 7u, (byte)c.S2);
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)((int)c.V0 - (int)14340u));
                c.A0 = (uint)c.S0;
                c.RA = 2149232352u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    c.V0 = 321u;
                } else {
                    // The second record gets +38=321 and +50=2048.
                    c.V0 = 321u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 2048u;
                    a.WriteU8(c.S0 + 7u, (byte)c.S2);
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    // The third record is stored at +124 and becomes the start of the run that
                    // step 1 fills. A zero is still stored, and the routine returns without
                    // destroying.
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                        a.WriteU32(c.S1 + 124u, (uint)c.S0);
                        goto L_801AB424;
                    }
                    a.WriteU32(c.S1 + 124u, (uint)c.S0);
                    // Every record from the third onward gets +50 = 8.
                    c.V0 = 8u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
LBB_0x801aae8c:
                    Interrupts.Poll(c, m);
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                        goto L_801AB424;
                    }
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    goto LBB_0x801aae8c;
                }
            }
        }
        c.A0 = (uint)c.S1;
        c.RA = 2149232432u;
        DestroyEntity_bo0(c, m);
        goto L_801AB424;
    L_801AAFBC:
        c.V1 = a.ReadU32(c.S1 + 100u);
        // The routine loads a pointer from a fixed address and copies 92 bytes from pointer+4 to
        // SP+16..SP+107: five 16-byte blocks until A2 reaches pointer+84, then a 12-byte tail.
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32((uint)((int)c.A0 - (int)15492u));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.A2 = c.A0 + 4u;
        c.T0 = c.A0 + 84u;
LBB_0x801aaff8:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.A2 + 0u);
        c.V1 = a.ReadU32(c.A2 + 4u);
        c.A0 = a.ReadU32(c.A2 + 8u);
        c.A1 = a.ReadU32(c.A2 + 12u);
        a.WriteU32(c.A3 + 0u, (uint)c.V0);
        a.WriteU32(c.A3 + 4u, (uint)c.V1);
        a.WriteU32(c.A3 + 8u, (uint)c.A0);
        a.WriteU32(c.A3 + 12u, (uint)c.A1);
        c.A2 = c.A2 + 16u;
        if (c.A2 != c.T0) {
            c.A3 = c.A3 + 16u;
            goto LBB_0x801aaff8;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = a.ReadU32(c.A2 + 0u);
        c.V1 = a.ReadU32(c.A2 + 4u);
        c.A0 = a.ReadU32(c.A2 + 8u);
        a.WriteU32(c.A3 + 0u, (uint)c.V0);
        a.WriteU32(c.A3 + 4u, (uint)c.V1);
        a.WriteU32(c.A3 + 8u, (uint)c.A0);
        // S2 flags whether the signed halfword at copy offset 8 is positive. It is read before
        // offset 8 is zeroed below, and it later picks 260 or 256.
        c.V1 = (uint)(short)a.ReadU16(c.SP + 24u);
        c.V0 = 1u;
        // In the libgpu DRAWENV layout these writes set isbg=1 with background colour (0,0,0) and
        // dtd=1.
        a.WriteU8(c.SP + 40u, (byte)c.V0);
        a.WriteU8(c.SP + 41u, (byte)0u);
        a.WriteU8(c.SP + 42u, (byte)0u);
        a.WriteU8(c.SP + 43u, (byte)0u);
        a.WriteU8(c.SP + 38u, (byte)c.V0);
        // The copied clip RECT is replaced by the 8 bytes saved in the prologue.
        c.V0 = a.ReadWordLeft(c.V0, (uint)((int)c.SP + (int)115u));
        c.V0 = a.ReadWordRight(c.V0, (uint)((int)c.SP + (int)112u));
        c.A0 = a.ReadWordLeft(c.A0, (uint)((int)c.SP + (int)119u));
        c.A0 = a.ReadWordRight(c.A0, (uint)((int)c.SP + (int)116u));
        a.WriteWordLeft(c.SP + 19u, c.V0);
        a.WriteWordRight(c.SP + 16u, c.V0);
        a.WriteWordLeft(c.SP + 23u, c.A0);
        a.WriteWordRight(c.SP + 20u, c.A0);
        c.A1 = c.SP + 16u;
        // Sets the offset pair to (0, 256) before SetDrawEnv uses the block.
        c.V0 = 256u;
        a.WriteU16(c.SP + 24u, (ushort)0u);
        a.WriteU16(c.SP + 26u, (ushort)c.V0);
        // SetDrawEnv targets the word at +16 of the record at index × 52. That record's +50 is
        // then cleared.
        c.A0 = a.ReadU32(c.S0 + 16u);
        c.V1 = (uint)(0u < c.V1 ? 1 : 0);
        c.S2 = c.V1;
        c.RA = 2149232652u;
        SoTN_main.SetDrawEnv(c, m);
        c.A2 = 2u;
        c.T3 = 40u;
        c.T4 = 255u;
        c.T2 = 124u;
        c.T1 = 84u;
        c.T0 = 60u;
        c.A3 = 20u;
        a.WriteU16(c.S0 + 50u, (ushort)0u);
        c.S0 = a.ReadU32(c.S1 + 124u);
// Three passes write the first three records of the run. The coordinate pairs (A3, T1, T0, T2) are
// (20,84,60,124), then (10,74,70,134), then (0,64,80,144).
LBB_0x801ab13c:
        Interrupts.Poll(c, m);
        c.T6 = 4u;
        c.V0 = 272u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = c.A3;
        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = c.T0;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = c.T1;
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = c.T2;
        a.WriteU8(c.S0 + 7u, (byte)c.T6);
        a.WriteU8(c.S0 + 6u, (byte)c.T4);
        a.WriteU8(c.S0 + 5u, (byte)c.T4);
        a.WriteU8(c.S0 + 4u, (byte)c.T4);
        // After the colour bytes at +4..+7 are written, the whole word at +4 is copied to +16, +28
        // and +40.
        c.V1 = a.ReadU32(c.S0 + 4u);
        c.A0 = a.ReadU32(c.S0 + 4u);
        c.A1 = a.ReadU32(c.S0 + 4u);
        c.T5 = 320u;
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 49u;
        a.WriteU8(c.S0 + 36u, (byte)0u);
        a.WriteU8(c.S0 + 12u, (byte)0u);
        a.WriteU8(c.S0 + 48u, (byte)c.T3);
        a.WriteU8(c.S0 + 24u, (byte)c.T3);
        a.WriteU8(c.S0 + 25u, (byte)0u);
        a.WriteU8(c.S0 + 13u, (byte)0u);
        a.WriteU8(c.S0 + 49u, (byte)c.T3);
        a.WriteU8(c.S0 + 37u, (byte)c.T3);
        a.WriteU16(c.S0 + 38u, (ushort)c.T5);
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        a.WriteU32(c.S0 + 16u, (uint)c.V1);
        a.WriteU32(c.S0 + 28u, (uint)c.A0);
        // In the last pass (A2 = 0), +50 is reset to 0. OR-ing in 4 then gives 4, compared with 53
        // in the earlier passes.
        if (c.A2 != 0u) {
            a.WriteU32(c.S0 + 40u, (uint)c.A1);
        } else {
            a.WriteU32(c.S0 + 40u, (uint)c.A1);
            a.WriteU16(c.S0 + 50u, (ushort)0u);
        }
        c.T2 = c.T2 + 10u;
        c.T1 = c.T1 - 10u;
        c.T0 = c.T0 + 10u;
        c.V0 = a.ReadU16(c.S0 + 50u);
        c.A2 = c.A2 - 1u;
        c.V0 = c.V0 | 4u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.S0 = a.ReadU32(c.S0);
        // A2 runs 2, 1, 0 and the loop stops at −1, so there are exactly three passes.
        if ((int)c.A2 >= 0) {
            c.A3 = c.A3 - 10u;
            goto LBB_0x801ab13c;
        }
        c.A3 = c.A3 - 10u;
        // The fourth record gets fixed texture and coordinate bytes with +50 = 85.
        c.V0 = 26u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 351u;
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = 16u;
        a.WriteU8(c.S0 + 36u, (byte)c.V0);
        a.WriteU8(c.S0 + 12u, (byte)c.V0);
        c.V0 = 32u;
        a.WriteU8(c.S0 + 48u, (byte)c.V0);
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 208u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        a.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = 224u;
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        c.V0 = 40u;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 64u;
        a.WriteU8(c.S0 + 4u, (byte)c.V0);
        c.V0 = 56u;
        a.WriteU8(c.S0 + 7u, (byte)c.T6);
        a.WriteU8(c.S0 + 5u, (byte)c.V0);
        a.WriteU8(c.S0 + 6u, (byte)c.V0);
        c.V1 = a.ReadU32(c.S0 + 4u);
        c.A0 = a.ReadU32(c.S0 + 4u);
        c.A1 = a.ReadU32(c.S0 + 4u);
        c.V0 = 85u;
        a.WriteU16(c.S0 + 32u, (ushort)0u);
        a.WriteU16(c.S0 + 8u, (ushort)0u);
        a.WriteU16(c.S0 + 22u, (ushort)0u);
        a.WriteU16(c.S0 + 10u, (ushort)0u);
        a.WriteU16(c.S0 + 38u, (ushort)c.T5);
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        a.WriteU32(c.S0 + 16u, (uint)c.V1);
        a.WriteU32(c.S0 + 28u, (uint)c.A0);
        a.WriteU32(c.S0 + 40u, (uint)c.A1);
        c.S0 = a.ReadU32(c.S0);
        // The fifth record's +26 is 260 when S2 is set and 256 when it is not. Its +50 is 0.
        c.V0 = c.S2 & 255u;
        if (c.V0 == 0u) {
            a.WriteU8(c.S0 + 7u, (byte)c.T6);
        } else {
            a.WriteU8(c.S0 + 7u, (byte)c.T6);
            c.V0 = 260u;
            goto L_801AB3C4;
        }
        c.V0 = 256u;
L_801AB3C4:
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 139u;
        a.WriteU8(c.S0 + 36u, (byte)c.V0);
        a.WriteU8(c.S0 + 12u, (byte)c.V0);
        c.V0 = 179u;
        a.WriteU8(c.S0 + 48u, (byte)c.V0);
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 55u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        a.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = 95u;
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        c.V0 = 40u;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 320u;
        c.V1 = 4u;
        a.WriteU16(c.S0 + 32u, (ushort)0u);
        a.WriteU16(c.S0 + 8u, (ushort)0u);
        a.WriteU16(c.S0 + 22u, (ushort)0u);
        a.WriteU16(c.S0 + 10u, (ushort)0u);
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        a.WriteU16(c.S0 + 50u, (ushort)0u);
        c.S0 = a.ReadU32(c.S0);
        // The sixth record holds byte +7 = 4 and colour bytes 16, 8, 16. Its +4 word is copied to
        // +16, +28 and +40, and +50 is set to 1077.
        c.V0 = 272u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 76u;
        a.WriteU8(c.S0 + 48u, (byte)c.V0);
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 68u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        a.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = 140u;
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        c.V0 = 123u;
        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = 195u;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 39u;
        a.WriteU8(c.S0 + 7u, (byte)c.V1);
        a.WriteU8(c.S0 + 36u, (byte)c.V1);
        a.WriteU8(c.S0 + 12u, (byte)c.V1);
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = 111u;
        c.V1 = 16u;
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 8u;
        a.WriteU8(c.S0 + 4u, (byte)c.V1);
        a.WriteU8(c.S0 + 5u, (byte)c.V0);
        a.WriteU8(c.S0 + 6u, (byte)c.V1);
        c.V1 = a.ReadU32(c.S0 + 4u);
        c.A0 = a.ReadU32(c.S0 + 4u);
        c.A1 = a.ReadU32(c.S0 + 4u);
        c.V0 = 322u;
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 1077u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        a.WriteU32(c.S0 + 16u, (uint)c.V1);
        a.WriteU32(c.S0 + 28u, (uint)c.A0);
        a.WriteU32(c.S0 + 40u, (uint)c.A1);
    L_801AB424:
        c.RA = a.ReadU32(c.SP + 132u);
        c.S2 = a.ReadU32(c.SP + 128u);
        c.S1 = a.ReadU32(c.SP + 124u);
        c.S0 = a.ReadU32(c.SP + 120u);
        c.SP = c.SP + 136u;
    }
}
