/*
 * Runs two per-frame effect routines that work on entity and primitive records in emulated memory,
 * through the CpuContext registers and the PSMemory store. BO0_EntityBloodSplatter is a four-step
 * state machine keyed by the halfword at entity+44. Step 0 initialises the entity. Step 1 calls a
 * function pointer to get an index and records a table address derived from it. Step 2 obtains and
 * configures two primitives, and step 3 animates both on each call until a frame counter at
 * entity+128 passes 128, when the entity is destroyed. func_801C87E0 is a two-state routine for
 * one primitive, keyed by byte +36 of the record that the primitive's word 0 points to.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Runs one step per call for the entity whose address arrives in A0, which is kept in S1
        /// for the whole call. Only step 3's frame counter or a -1 result in step 1 reaches
        /// DestroyEntity_bo0; every path ends at the shared epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_EntityBloodSplatter(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Opens a 32-byte frame; S1, RA and S0 are saved at offsets 20, 24 and 16 and restored
            // from the same slots before returning.
            c.SP -= 32;
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            p.WriteU32(c.SP + 16, c.S0);
            // Step halfword at entity+44. Values 0 to 3 select a branch; any other value falls
            // through to the epilogue and changes nothing.
            c.V1 = p.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) goto L_801C8548;
            // ReadU16 yields 0 to 65535, so this test is true only for 0 here (1 was already
            // taken), and the zero check that follows never leaves this path.
            c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
            if (c.V0 == 0) goto L_801C8510;
            if (c.V1 != 0) goto L_801C87C8;
            // Step 0 passes the address 0x8018060C to BO0_InitializeEntity; the step halfword is
            // not changed on this path.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x60C;
            c.RA = 0x801C8348;
            BO0_InitializeEntity(c, m);
            goto L_801C87C8;
        L_801C8510:
            c.V0 = 2;
            if (c.V1 == c.V0) { c.V0 = 3; goto L_801C8560; }
            c.V0 = 3;
            if (c.V1 != c.V0) goto L_801C87C8;
            goto L_801C8600;
        L_801C8548:
            c.A0 = 4;
            // Step 1 calls the routine whose address is stored at 0x8003C7B8 through
            // Dispatcher.Call, with A0 = 4 and A1 = 8.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 8;
            c.RA = 0x801C8368;
            Dispatcher.Call(c, m, c.V0);
            // The low 16 bits of the result are sign-extended into A1, so 0xFFFF becomes -1 and
            // sends the entity straight to destruction.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 == c.V0) { c.V0 = c.A1 << 1; goto L_801C87C0; }
            // The shifts and adds compute 52 * A1: 2A + A = 3A, times 4 is 12A, plus A is 13A,
            // times 4 is 52A. For A1 = 2 that is 104, so S0 = 0x80086FEC + 104 = 0x80087054.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.S1 + 44);
            c.V0 = p.ReadU32(c.S1 + 52);
            c.V1 = 0x800000;
            // The index goes to entity+100 and the derived address to entity+124 (0x7C), which
            // step 2 reads back as the argument to BO0_FindFirstUnkPrim2.
            p.WriteU32(c.S1 + 100, c.A1);
            p.WriteU32(c.S1 + 124, c.S0);
            c.A0 = c.A0 + 1;
            // Sets bit 0x800000 in the word at entity+52 without touching its other bits, then
            // moves the step to 2.
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 52, c.V0);
            p.WriteU16(c.S1 + 44, (ushort)c.A0);
            goto L_801C87C8;
        L_801C8560:
            c.A0 = p.ReadU32(c.S1 + 0x7C);
            c.A1 = 0x2;
            c.RA = 0x801C83CC;
            BO0_FindFirstUnkPrim2(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) { c.A0 = c.S0; goto L_801C85C4; }
            c.A0 = c.S0;
            // The first primitive is stored at entity+0x8C so that step 3 can animate it.
            p.WriteU32(c.S1 + 0x8C, c.S0);
            c.RA = 0x801C83E0;
            BO0_UnkPolyFunc2(c, m);
            c.V1 = 0x30;
            p.WriteU8(c.S0 + 13, (byte)c.V1);
            p.WriteU8(c.S0 + 37, (byte)c.V1);
            // Word 0 of the primitive holds the address of a linked record. It is read again
            // before most accesses, and the fields at +10, +12, +16, +20, +26, +28, +30 and +42
            // are written there rather than on the primitive.
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x1A;
            p.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 0x1B7;
            p.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 0x50;
            p.WriteU8(c.S0 + 12, (byte)c.V0);
            p.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 0x40;
            p.WriteU8(c.S0 + 36, (byte)c.V0);
            p.WriteU8(c.S0 + 48, (byte)c.V0);
            p.WriteU8(c.S0 + 25, (byte)c.V0);
            p.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V0 = 0x60;
            p.WriteU8(c.V1 + 42, (byte)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            // Copies the entity halfwords at +2 and +6 into the linked record's +20 and +10.
            c.V0 = p.ReadU16(c.S1 + 2);
            p.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.S1 + 6);
            p.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S0 + 0x0);
            c.V1 = 0x10;
            p.WriteU16(c.V0 + 28, (ushort)c.V1);
            c.V0 = p.ReadU32(c.S0 + 0x0);
            p.WriteU16(c.V0 + 30, (ushort)c.V1);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0xFFFFA000;
            p.WriteU32(c.V1 + 16, c.V0);
            // The halfword at entity+20 picks the sign. Nonzero stores 0xA000 at +12 and 0x200 at
            // +26 and adds 4 to +20. Zero stores 0xFFFF6000, stores 0xFE00 (the low half of
            // 0xFFFFFE00) and subtracts 4.
            c.V0 = p.ReadU16(c.S1 + 20);
            if (c.V0 == 0) { c.V0 = 0xA000; goto L_801C8640; }
            c.V0 = 0xA000;
            c.V1 = p.ReadU32(c.S0 + 0x0);
            p.WriteU32(c.V1 + 12, c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x200;
            p.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 20);
            c.V0 = c.V0 + 4;
            goto L_801C6C74;
        L_801C8640:
            c.V1 = 0xFFFF0000;
            c.V0 = p.ReadU32(c.S0 + 0x0);
            c.V1 = c.V1 | 0x6000;
            p.WriteU32(c.V0 + 12, c.V1);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0xFFFFFE00;
            p.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 20);
            c.V0 = c.V0 - 4;
        L_801C6C74:
            p.WriteU16(c.V1 + 20, (ushort)c.V0);
            // Both branches rejoin here: the primitive gets 6 at +50 and the entity's +36 halfword
            // plus 2 at +38.
            c.V0 = p.ReadU16(c.S1 + 36);
            c.V1 = 6;
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 2;
            p.WriteU16(c.S0 + 38, (ushort)c.V0);
        L_801C85C4:
            c.A0 = p.ReadU32(c.S1 + 0x7C);
            c.A1 = 0x2;
            c.RA = 0x801C84FC;
            BO0_FindFirstUnkPrim2(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) { c.A0 = c.S0; goto L_801C8598; }
            c.A0 = c.S0;
            p.WriteU32(c.S1 + 0x90, c.S0);
            c.RA = 0x801C8510;
            BO0_UnkPolyFunc2(c, m);
            c.V1 = 0x40;
            p.WriteU8(c.S0 + 25, (byte)c.V1);
            p.WriteU8(c.S0 + 49, (byte)c.V1);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x1A;
            p.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 0x1B7;
            p.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 0x20;
            p.WriteU8(c.S0 + 12, (byte)c.V0);
            p.WriteU8(c.S0 + 24, (byte)c.V0);
            p.WriteU8(c.S0 + 36, (byte)0);
            p.WriteU8(c.S0 + 48, (byte)0);
            p.WriteU8(c.S0 + 13, (byte)c.V0);
            p.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            p.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.S1 + 6);
            p.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 8;
            p.WriteU16(c.V1 + 28, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x10;
            p.WriteU16(c.V1 + 30, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x80;
            p.WriteU8(c.V1 + 42, (byte)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0xFFFF8000;
            p.WriteU32(c.V1 + 16, c.V0);
            c.V0 = p.ReadU16(c.S1 + 20);
            if (c.V0 == 0) { c.V0 = 0xC000; goto L_801C8978; }
            c.V0 = 0xC000;
            c.V1 = p.ReadU32(c.S0 + 0x0);
            p.WriteU32(c.V1 + 12, c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x200;
            goto L_801C85B8;
        L_801C8978:
            c.V1 = 0xFFFF0000;
            c.V0 = p.ReadU32(c.S0 + 0x0);
            c.V1 = c.V1 | 0x4000;
            p.WriteU32(c.V0 + 12, c.V1);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0xFFFFFE00;
        L_801C85B8:
            p.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 36);
            c.V1 = 6;
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 2;
            p.WriteU16(c.S0 + 38, (ushort)c.V0);
        L_801C8598:
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801C87C8;
        L_801C8600:
            c.S0 = p.ReadU32(c.S1 + 0x8C);
            c.A0 = c.S0;
            c.RA = 0x801C8610;
            BO0_UnkPrimHelper(c, m);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) goto L_801C8A14;
            c.V0 = 0x16D;
            goto L_801C8A8C;
        L_801C8A14:
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 28);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.V1 + 28, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 30);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.V1 + 30, (ushort)c.V0);
            c.V0 = 0x1B7;
        L_801C8A8C:
            p.WriteU16(c.S0 + 14, (ushort)c.V0);
            // Adds 0xC00 to the word at +16 on each call, then moves +26 by 0x18, up when
            // entity+20 is nonzero and down when it is zero.
            c.V0 = p.ReadU32(c.S0 + 0x0);
            c.V1 = p.ReadU32(c.V0 + 16);
            c.V1 = c.V1 + 0xC00;
            p.WriteU32(c.V0 + 16, c.V1);
            c.V0 = p.ReadU16(c.S1 + 20);
            if (c.V0 != 0) goto L_801C8AC4;
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 26);
            c.V0 = c.V0 - 0x18;
            goto L_801C8ADC;
        L_801C8AC4:
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 26);
            c.V0 = c.V0 + 0x18;
        L_801C8ADC:
            p.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            // BO0_UpdateAnimation receives the address 0x801821C8 and the primitive; a zero return
            // sends the primitive to func_801CD654.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x21C8;
            // Adding 0xFE and keeping the low byte lowers +42 by 2 and wraps below zero; 0x80
            // becomes 0x7E.
            c.V0 = p.ReadU8(c.V1 + 42);
            c.A1 = c.S0;
            c.V0 = c.V0 + 0xFE;
            p.WriteU8(c.V1 + 42, (byte)c.V0);
            c.RA = 0x801C86DC;
            BO0_UpdateAnimation(c, m);
            if (c.V0 != 0) goto L_801C8BAC;
            c.A0 = c.S0;
            c.RA = 0x801C86EC;
            func_801CD654(c, m);
        L_801C8BAC:
            c.S0 = p.ReadU32(c.S1 + 0x90);
            c.A0 = c.S0;
            c.RA = 0x801C86F8;
            BO0_UnkPrimHelper(c, m);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 28);
            c.V0 = c.V0 + 2;
            p.WriteU16(c.V1 + 28, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 30);
            c.V0 = c.V0 + 2;
            p.WriteU16(c.V1 + 30, (ushort)c.V0);
            c.V0 = p.ReadU8(c.S0 + 19);
            c.V0 = ((c.V0 < 4) ? 1u : 0u);
            if (c.V0 != 0) { c.V0 = 0x10; goto L_801C8B5C; }
            c.V0 = 0x10;
            c.V1 = p.ReadU32(c.S0 + 0x0);
            p.WriteU16(c.V1 + 30, (ushort)c.V0);
        L_801C8B5C:
            c.V0 = p.ReadU32(c.S0 + 0x0);
            // Adding 0xFD lowers +42 by 3, and any result of 0xF1 or more is set to 0, which
            // catches wrapping below zero. For 2, 2 + 0xFD = 0xFF, which is cleared; 0x80 becomes
            // 0x7D.
            c.V1 = p.ReadU8(c.V0 + 42);
            c.V1 = c.V1 + 0xFD;
            p.WriteU8(c.V0 + 42, (byte)c.V1);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU8(c.V1 + 42);
            c.V0 = ((c.V0 < 0xF1) ? 1u : 0u);
            if (c.V0 != 0) goto L_801C8B9C;
            p.WriteU8(c.V1 + 42, (byte)0);
        L_801C8B9C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x21E0;
            c.A1 = c.S0;
            c.RA = 0x801C8790;
            BO0_UpdateAnimation(c, m);
            if (c.V0 != 0) goto L_801C87A0;
            c.A0 = c.S0;
            c.RA = 0x801C87A0;
            func_801CD654(c, m);
        L_801C87A0:
            c.V0 = p.ReadU16(c.S1 + 128);
            c.V1 = c.V0 + 1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 129) ? 1u : 0u);
            if (c.V0 == 0) goto L_801C87B8;
            p.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L_801C87C8;
        L_801C87B8:
            p.WriteU16(c.S1 + 128, (ushort)c.V1);
        L_801C87C0:
            c.A0 = c.S1;
            c.RA = 0x801C87C8;
            DestroyEntity_bo0(c, m);
        L_801C87C8:
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Handles the primitive passed in A0 (kept in S0), switching on byte +36 of its linked
        /// record. State 0 sets up the primitive and record and moves to state 1. State 1 moves the
        /// record on each call and hands the primitive to func_801CD654 once it has gone far
        /// enough. Other states do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C87E0(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            c.V0 = p.ReadU32(c.S0 + 0x0);
            c.V1 = p.ReadU8(c.V0 + 36);
            if (c.V1 == 0) { c.V0 = 1; goto L_801C8834; }
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_801C89C0;
            goto L_801C8940;
        L_801C8834:
            c.V0 = 0x12;
            p.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 0x16D;
            p.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 0x50;
            p.WriteU8(c.S0 + 12, (byte)c.V0);
            // Reading +12 and +24 back copies 0x50 and 0x60 into +36 and +48 below, so those pairs
            // match.
            c.V1 = p.ReadU8(c.S0 + 12);
            c.V0 = 0x60;
            p.WriteU8(c.S0 + 24, (byte)c.V0);
            c.A0 = p.ReadU8(c.S0 + 24);
            c.V0 = 0xEF;
            p.WriteU8(c.S0 + 25, (byte)c.V0);
            p.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 0xFF;
            p.WriteU8(c.S0 + 49, (byte)c.V0);
            p.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = p.ReadU32(c.S0 + 0x0);
            p.WriteU8(c.S0 + 36, (byte)c.V1);
            c.V1 = 0x10;
            p.WriteU8(c.S0 + 48, (byte)c.A0);
            p.WriteU16(c.V0 + 28, (ushort)c.V1);
            c.V0 = p.ReadU32(c.S0 + 0x0);
            p.WriteU16(c.V0 + 30, (ushort)c.V1);
            // The position comes from the entity whose address is stored at 0x8006C3B8. Its +2 and
            // +6 halfwords go to the record's +20 and +10, and +20 is then shifted by 8: up when
            // that entity's +20 is zero, down otherwise.
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32(c.V1 - 0x3C48);
            c.A0 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 0x2);
            p.WriteU16(c.A0 + 20, (ushort)c.V0);
            c.A0 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 0x6);
            p.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = p.ReadU16(c.V1 + 20);
            if (c.V0 != 0) goto L_801C8914;
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 20);
            c.V0 = c.V0 + 8;
            goto L_801C892C;
        L_801C8914:
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU16(c.V1 + 20);
            c.V0 = c.V0 - 8;
        L_801C892C:
            p.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            // The record's byte at +40 picks the sign of +12: zero gives 0xFFFFC000 (-0x4000) and
            // nonzero gives 0x4000. The store of 0x4000 on the zero path is overwritten at once.
            c.V0 = p.ReadU8(c.V1 + 40);
            if (c.V0 != 0) goto L_801C896C;
            c.V0 = 0x4000;
            c.V0 = 0xFFFFC000;
            goto L_801C8974;
        L_801C896C:
            c.V0 = 0x4000;
        L_801C8974:
            p.WriteU32(c.V1 + 12, c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            // +16 starts at 0xFFFE0000, which is -131072 as a signed word; state 1 adds to it.
            c.V0 = 0xFFFE0000;
            p.WriteU32(c.V1 + 16, c.V0);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = 0x80;
            p.WriteU8(c.V1 + 42, (byte)c.V0);
            c.V0 = 0x80070000;
            c.V0 = p.ReadU32(c.V0 - 0x3C48);
            // The primitive's +38 becomes that entity's +36 halfword plus 1 and +50 becomes 2,
            // before the state byte is set to 1 so later calls take the update path.
            c.V0 = p.ReadU16(c.V0 + 36);
            c.V1 = 2;
            p.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 1;
            p.WriteU8(c.V1 + 36, (byte)c.V0);
            goto L_801C89C0;
        L_801C8940:
            c.A0 = c.S0;
            c.RA = 0x801C894C;
            BO0_UnkPrimHelper(c, m);
            // Adds 8192 to +16 on each call and calls func_801CD654 once the signed value exceeds
            // 131072. From -131072 that takes 33 calls, because after 32 it equals 131072, which
            // fails the strict test.
            c.V1 = p.ReadU32(c.S0 + 0x0);
            c.V0 = p.ReadU32(c.V1 + 16);
            c.V0 = c.V0 + 8192;
            p.WriteU32(c.V1 + 16, c.V0);
            c.V0 = p.ReadU32(c.S0 + 0x0);
            c.V1 = p.ReadU32(c.V0 + 16);
            c.V0 = 131072;
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 == 0) goto L_801C89C0;
            c.A0 = c.S0;
            c.RA = 0x801C8988;
            func_801CD654(c, m);
        L_801C89C0:
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
