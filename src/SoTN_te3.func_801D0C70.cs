/*
 * Five per-frame entity update routines, each called with a record's address in A0 and driven by a
 * step halfword at +0x2C. Each routine reserves a frame on the stack held in the CpuContext and
 * saves the callee-saved registers and RA it overwrites. It then works on the record through the
 * PSMemory view and restores the same stack slots at its one exit label. Step 0 calls
 * TE3_InitializeEntity and then, in the same call, falls through into the step-1 code. Signed
 * fields such as the 32-bit values at +0x8 and +0xC sit in uint registers and are read as int only
 * where they are compared or shifted.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
#pragma warning disable CS0109, CS0164, CS0219, CS0414, CS8625
public static partial class SoTN_te3 {
    /// <summary>
    /// Update routine that mirrors fields of the record 0xBC bytes below it, then calls
    /// TE3_CreateEntityFromEntity with 0x3A and lets +0x8 decay away.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0C70(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // Reserves 0x20 bytes; S0, S1 and RA go in slots +0x10, +0x14 and +0x18 and are reloaded
        // from the same slots at l5.
        c.SP = c.SP - 0x20;
        a.WriteU32(c.SP + 0x10, c.S0);
        // S0 holds the entity address for the whole routine.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x14, c.S1);
        // The step picks the branch: 0 initializes then copies, 1 only copies, 2 runs the sub-step
        // handler at l0, and any other value returns. A1 keeps the value 1 and is reused by the
        // sub-step test at l0.
        c.A0 = a.ReadU16(c.S0 + 0x2C);
        c.A1 = 1u;
        if (c.A0 == c.A1) {
            c.V0 = (c.A0 < 2u) ? 1u : 0u;
        }
        else {
            c.V0 = (c.A0 < 2u) ? 1u : 0u;
            if (c.V0 != 0u) {
                // Only a step of 0 gets here, because 1 was handled above, so this test never
                // jumps.
                if (c.A0 != 0u) goto l5;
            }
            else {
                // Step 2 goes to the sub-step handler; 3 and above return with nothing changed.
                c.V0 = 2u;
                if (c.A0 != c.V0) goto l5;
                goto l0;
            }
            // Initializes with table 0x80180A4C, then sets fixed fields; 0xFFFFFFD5 stored as a
            // halfword is 0xFFD5, which reads as -43 when signed.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA4Cu;
            c.RA = 0x801D0CD0u;
            TE3_InitializeEntity(c, m);
            c.V0 = 0x19u;
            a.WriteU8(c.S0 + 0x46, (byte)c.V0);
            c.V0 = 0xEu;
            a.WriteU8(c.S0 + 0x47, (byte)c.V0);
            c.V0 = 0xFFFFFFD5u;
            a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            c.V0 = 0x1Bu;
            a.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        }
        // S0-0xBA, S0-0xA8, S0-0xB6 and S0-0x66 are the +0x02, +0x14, +0x06 and +0x56 fields of
        // the record 0xBC bytes below. In steps 0 and 1 this entity copies them on every call.
        c.V1 = a.ReadU16(c.S0 - 0xBA);
        c.V0 = a.ReadU16(c.S0 - 0xA8);
        c.A0 = a.ReadU16(c.S0 - 0xB6);
        a.WriteU16(c.S0 + 0x02, (ushort)c.V1);
        // The other record's +0x56 is sign-extended, so only exactly 15 sets +0x3C to 1; every
        // other value, negatives included, clears it.
        c.V1 = (uint)(short)a.ReadU16(c.S0 - 0x66);
        a.WriteU16(c.S0 + 0x56, (ushort)0);
        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = 0xFu;
        if (c.V1 != c.V0) {
            a.WriteU16(c.S0 + 0x06, (ushort)c.A0);
        }
        else {
            a.WriteU16(c.S0 + 0x06, (ushort)c.A0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
            goto l5;
        }
        a.WriteU16(c.S0 + 0x3C, (ushort)0);
        goto l5;
        l0:
        c.V1 = a.ReadU16(c.S0 + 0x2E);
        if (c.V1 == c.A1) {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    // S1 points at the record 0xBC bytes below, so S1+0x24 below is that record's
                    // +0x24.
                    c.S1 = c.S0 - 0xBC;
                    goto l1;
                }
                c.S1 = c.S0 - 0xBC;
                goto l5;
            }
            if (c.V1 != c.A0) goto l5;
            goto l4;
            l1:
            c.V0 = a.ReadU16(c.S0 - 0xA8);
            c.V1 = a.ReadU16(c.S0 - 0xB6);
            a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 - 0xBA);
            c.A0 = a.ReadU16(c.S0 + 0x14);
            a.WriteU16(c.S0 + 0x06, (ushort)c.V1);
            if (c.A0 == 0u) {
                a.WriteU16(c.S0 + 0x02, (ushort)c.V0);
            }
            else {
                a.WriteU16(c.S0 + 0x02, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x02);
                c.V0 = c.V0 + 0x20u;
                goto l2;
            }
            c.V0 = a.ReadU16(c.S0 + 0x02);
            c.V0 = c.V0 - 0x20u;
            l2:
            a.WriteU16(c.S0 + 0x02, (ushort)c.V0);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2340u;
            c.A1 = c.S0;
            // +0x24 becomes the other record's +0x24 plus one, keeping only 16 bits.
            c.V0 = a.ReadU16(c.S1 + 0x24);
            c.V1 = 0x30u;
            a.WriteU8(c.S0 + 0x18, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.RA = 0x801D0DC4u;
            // Animates with table 0x80182340. A nonzero result ends the call; a zero result loads
            // the countdown 0x40 into +0x80 and calls dispatcher entry 0x801BEB58 with A0 = 1.
            TE3_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 0x40u;
                goto l5;
            }
            c.V0 = 0x40u;
            a.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            c.A0 = 1u;
            c.RA = 0x801D0DD8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BEB58u);
            goto l5;
        }
        // Sub-step 1 animates with table 0x8018236C and counts +0x80 down once per call; starting
        // from 0x40, the rest of this block runs on the 64th call.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x236Cu;
        c.A1 = c.S0;
        c.RA = 0x801D0DF0u;
        TE3_AnimateEntity(c, m);
        c.V0 = a.ReadU16(c.S0 + 0x80);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        // Shifting left by 16 tests only the low halfword, so the count wraps within 16 bits just
        // like the stored field.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto l5;
        // Dispatcher entry 0x801BE768 is called with A0 = 0x8007A408 and A1 = A0 + 0x1780 =
        // 0x8007BB88. Its V0 result is used as a new record address, and zero means none.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x5BF8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D0E1Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE768u);
        c.S1 = c.V0;
        // With no record returned, the spawn step is skipped but the state change below still
        // happens.
        if (c.S1 == 0u) {
            c.A0 = 0x3Au;
        }
        else {
            c.A0 = 0x3Au;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801D0E34u;
            // The new record receives this entity's +0x14, and its +0x02 is moved by 8: up when
            // +0x14 is nonzero, down when it is zero.
            TE3_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x14);
            a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x14);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 0x2);
                c.V0 = c.V0 + 8u;
            }
            else {
                c.V0 = a.ReadU16(c.S1 + 0x2);
                c.V0 = c.V0 - 8u;
            }
            a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        }
        // Sets +0x19 to 8 and +0x6C to 0x80, then sets +0x8 to -0x80000 when +0x14 is nonzero or
        // +0x80000 when it is zero, and advances to sub-step 2.
        c.V1 = a.ReadU16(c.S0 + 0x14);
        c.V0 = 8u;
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0x80u;
        if (c.V1 == 0u) {
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
        }
        else {
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = 0xFFF80000u;
            goto l3;
        }
        c.V0 = 0x80000u;
        l3:
        a.WriteU32(c.S0 + 0x8, c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x2E);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        goto l5;
        l4:
        c.RA = 0x801D0EB0u;
        func_801BE058(c, m);
        c.A0 = a.ReadU32(c.S0 + 0x8);
        // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero: -0x80000
        // gives -0x20000, leaving -0x60000, the mirror of the positive case.
        if ((int)c.A0 >= 0) {
            c.V1 = c.A0;
        }
        else {
            c.V1 = c.A0;
            c.V1 = c.A0 + 3u;
        }
        c.V0 = a.ReadU8(c.S0 + 0x6C);
        // Adding 0xFC to a byte subtracts 4 modulo 256, so from 0x80 it reaches 0 on the 32nd
        // call. Meanwhile +0x8 keeps 3/4 of itself each time: 0x80000, 0x60000, 0x48000, and so
        // on.
        c.V0 = c.V0 + 0xFCu;
        a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
        c.V0 = (uint)((int)c.V1 >> 2);
        c.V1 = a.ReadU8(c.S0 + 0x6C);
        c.V0 = c.A0 - c.V0;
        if (c.V1 != 0u) {
            a.WriteU32(c.S0 + 0x8, c.V0);
        }
        else {
            // At zero, clears +0x19, +0x18 and +0x56 and calls func_801BEB38 with A0 = 1;
            // subtracting 4 reaches zero only from a multiple of 4.
            a.WriteU32(c.S0 + 0x8, c.V0);
            c.A0 = 1u;
            a.WriteU8(c.S0 + 0x19, (byte)0);
            a.WriteU8(c.S0 + 0x18, (byte)0);
            a.WriteU16(c.S0 + 0x56, (ushort)0);
            c.RA = 0x801D0EFCu;
            func_801BEB38(c, m);
        }
        l5:
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Update routine that decays +0x8, counts +0x1A up to a switch point, then on each call
    /// requests a 0x3B record at a random offset until the bounds test destroys it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0F14(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // 0x28-byte frame saving S0 through S3 and RA; S1 holds the entity address throughout.
        c.SP = c.SP - 0x28;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x20, c.RA);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x10, c.S0);
        // Step 0 initializes and falls into the step-1 decay, 1 runs the decay, 2 runs l2, and any
        // other value returns.
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) goto l4;
            }
            else {
                c.V0 = 2u;
                if (c.V1 != c.V0) goto l4;
                goto l2;
            }
            // Initializes with table 0x80180A58 and sets +0x56 to 0x2D, +0x19 to 1 and +0x1A to 0.
            // It sets +0x8 to +0x80000 when +0x14 is nonzero, else -0x80000, the opposite sign
            // choice from func_801D0C70.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA58u;
            c.RA = 0x801D0F7Cu;
            TE3_InitializeEntity(c, m);
            c.V1 = a.ReadU16(c.S1 + 0x14);
            c.V0 = 0x2Du;
            a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            if (c.V1 == 0u) {
                a.WriteU16(c.S1 + 0x1A, (ushort)0);
            }
            else {
                a.WriteU16(c.S1 + 0x1A, (ushort)0);
                c.V0 = 0x80000u;
                goto l0;
            }
            c.V0 = 0xFFF80000u;
            l0:
            a.WriteU32(c.S1 + 0x8, c.V0);
        }
        // Same quarter-per-call decay of +0x8 as func_801D0C70, rounded toward zero.
        c.RA = 0x801D0FB0u;
        func_801BE058(c, m);
        c.A0 = a.ReadU32(c.S1 + 0x8);
        if ((int)c.A0 >= 0) {
            c.V1 = c.A0;
        }
        else {
            c.V1 = c.A0;
            c.V1 = c.A0 + 3u;
        }
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V0 = a.ReadU16(c.S1 + 0x1A);
        c.V1 = c.A0 - c.V1;
        a.WriteU32(c.S1 + 0x8, c.V1);
        // +0x1A grows by 0x10 per call and is compared as a signed halfword; from 0, it first
        // exceeds 256 on the 17th increment (0x110). At that point +0x19 becomes 4, +0x8 becomes
        // 0xA000 or -0xA000 depending on +0x14, and the step advances to 2.
        c.V0 = c.V0 + 0x10u;
        a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = 0x4u;
            goto l4;
        }
        c.V0 = 0x4u;
        c.V1 = a.ReadU16(c.S1 + 0x14);
        if (c.V1 == 0u) {
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
        }
        else {
            a.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0xA000u;
            goto l1;
        }
        c.V0 = 0xFFFF0000u;
        c.V0 = c.V0 | 0x6000u;
        l1:
        a.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto l4;
        l2:
        c.RA = 0x801D1030u;
        func_801BE058(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x1E);
        // Bit 1 of the word at 0x8003C854 selects +0x16: when set, it takes the halfword at
        // 0x80180A5E; when clear, that halfword plus 1.
        c.V1 = 0x80040000u;
        c.V1 = a.ReadU32(c.V1 - 0x37ACu);
        c.V0 = c.V0 - 0x18u;
        c.V1 = c.V1 & 2u;
        if (c.V1 == 0u) {
            a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
        }
        else {
            a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU16(c.V0 + 0xA5Eu);
            a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            goto l3;
        }
        c.V0 = 0x80180000u;
        c.V0 = a.ReadU16(c.V0 + 0xA5Eu);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        l3:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x2CF8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D1080u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BE768u);
        c.S2 = c.V0;
        if (c.S2 == 0u) {
            c.A0 = 0x3Bu;
        }
        else {
            c.A0 = 0x3Bu;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.RA = 0x801D1098u;
            TE3_CreateEntityFromEntity(c, m);
            c.RA = 0x801D10A0u;
            Random_te3(c, m);
            // S0 keeps the low 12 random bits shifted up 4, sign-extended from 16 bits: 0x0FF
            // gives 0x0FF0 and 0x800 gives -0x8000. S3 keeps V0 << 4 unmasked for +0x1E below.
            c.S0 = c.V0 << 20;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.S3 = c.V0 << 4;
            c.RA = 0x801D10B4u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (V0 << 3) - V0 is 7 * V0, and << 2 makes 28 * V0, scaled by >> 12. An rcos result of
            // 4096 adds 28 to the new record's +0x2, and the rsin result feeds +0x6 the same way.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = a.ReadU16(c.S2 + 0x2);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.RA = 0x801D10D8u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = a.ReadU16(c.S2 + 0x6);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 0x6, (ushort)c.V0);
            // The new record gets +0x24 one above this entity's, and +0x1E set to S3, plus 0x800
            // when this entity's +0x14 is nonzero, truncated to 16 bits.
            c.V0 = a.ReadU16(c.S1 + 0x24);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 0x24, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x14);
            if (c.V0 == 0u) {
                c.S0 = c.S3;
            }
            else {
                c.S0 = c.S3;
                c.S0 = c.S3 + 0x800u;
            }
            a.WriteU16(c.S2 + 0x1E, (ushort)c.S0);
        }
        // Bounds test on the signed +0x2, run only on the step-2 path. With +0x8 positive, the
        // entity is destroyed once +0x2 exceeds 320; otherwise, once it drops below -64.
        c.V0 = a.ReadU32(c.S1 + 0x8);
        if ((int)c.V0 > 0) {
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x2);
            c.V0 = ((int)c.V0 < 321) ? 1u : 0u;
            if (c.V0 != 0u) goto l4;
        }
        else {
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x2);
            c.V0 = ((int)c.V0 < -64) ? 1u : 0u;
            if (c.V0 == 0u) goto l4;
        }
        c.A0 = c.S1;
        c.RA = 0x801D1164u;
        TE3_DestroyEntity(c, m);
        l4:
        c.RA = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 40;
    }
    /// <summary>
    /// Update routine that sets +0x8 and +0xC once from the angle in +0x1E, then runs until its
    /// animation reports zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1184(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x18, c.RA);
        a.WriteU32(c.SP + 0x10, c.S0);
        // Step 0 initializes and then runs the step-1 code in the same call; step 1 jumps to l0;
        // any other value returns.
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        }
        else {
            c.V0 = 1u;
            if (c.V1 != c.V0) goto l1;
            goto l0;
        }
        // Initializes with table 0x8018083C, then sets fixed fields; 0xFFFF8002 is stored as the
        // halfword 0x8002. S0 keeps the sign-extended +0x1E as the angle passed to rsin and rcos.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x83Cu;
        c.RA = 0x801D11C8u;
        TE3_InitializeEntity(c, m);
        c.S0 = (uint)(short)a.ReadU16(c.S1 + 0x1E);
        c.V0 = 0xFFFF8002u;
        a.WriteU16(c.S1 + 0x54, (ushort)c.V0);
        c.V0 = 0x5Cu;
        a.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
        c.V0 = 0x2EEu;
        a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        c.V0 = 0x5u;
        a.WriteU8(c.S1 + 0x19, (byte)c.V0);
        c.V0 = 0x60u;
        a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
        c.V0 = 0xC0u;
        a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
        c.V0 = 0x70u;
        a.WriteU8(c.S1 + 0x18, (byte)c.V0);
        c.A0 = c.S0;
        c.RA = 0x801D120Cu;
        // +0x8 = rsin(angle) << 4 and +0xC = -(rcos(angle) << 4); a result of 4096 gives 0x10000
        // and -0x10000 respectively.
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V0 = c.V0 << 4;
        a.WriteU32(c.S1 + 0x8, c.V0);
        c.RA = 0x801D121Cu;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0u - c.V0;
        a.WriteU32(c.S1 + 0xC, c.V0);
        l0:
        c.RA = 0x801D1230u;
        // Each call runs func_801BE058, then animates with table 0x80182374; when
        // TE3_AnimateEntity returns zero, the entity is destroyed.
        func_801BE058(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2374u;
        c.A1 = c.S1;
        c.RA = 0x801D1240u;
        TE3_AnimateEntity(c, m);
        if (c.V0 == 0u) {
            c.A0 = c.S1;
            c.RA = 0x801D1250u;
            TE3_DestroyEntity(c, m);
        }
        l1:
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Update routine that moves +0xC toward the sign of a difference from +0x84, clamped to
    /// ±0x10000. Step 0xFF prints +0x56 and lets bits of a global halfword change it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1268(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // 0x18-byte frame saving S0 and RA; S0 holds the entity address.
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        // Steps 0 and 1 run the update (0 after initializing), 0xFF runs the adjustment code at
        // l2, and other values return.
        c.V1 = a.ReadU16(c.S0 + 0x2C);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) goto l3;
            }
            else {
                c.V0 = 0xFFu;
                if (c.V1 != c.V0) goto l3;
                goto l2;
            }
            // Initializes with table 0x80180A64 and sets +0x19 to 8, +0x6C to 0xD0 and +0xC to
            // 0x10000. It stores in +0x84 the signed halfword at 0x80072B42 plus the signed +0x06,
            // the value compared against below.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA64u;
            c.RA = 0x801D12C4u;
            TE3_InitializeEntity(c, m);
            c.V0 = 0x8u;
            a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0xD0u;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x2B42);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x06);
            c.V0 = 0x10000u;
            a.WriteU32(c.S0 + 0xC, c.V0);
            c.V1 = c.V1 + c.A0;
            a.WriteU32(c.S0 + 0x84, c.V1);
        }
        // Animates with table 0x80182390 and calls func_801BE058 before +0x6 is read again.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x2390u;
        c.A1 = c.S0;
        c.RA = 0x801D1300u;
        TE3_AnimateEntity(c, m);
        c.RA = 0x801D1308u;
        func_801BE058(c, m);
        // A0 = +0x84 minus (current signed +0x6 plus the signed halfword at 0x80072B42). +0x30 is
        // then added when +0xC is positive and subtracted otherwise.
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x6);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x2B42);
        c.A0 = c.V1 + c.V0;
        c.V0 = a.ReadU32(c.S0 + 0x84);
        c.V1 = a.ReadU32(c.S0 + 0xC);
        if ((int)c.V1 <= 0) {
            c.A0 = c.V0 - c.A0;
        }
        else {
            c.A0 = c.V0 - c.A0;
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.A0 = c.A0 + c.V0;
            goto l0;
        }
        c.V0 = a.ReadU16(c.S0 + 0x30);
        c.A0 = c.A0 - c.V0;
        // A0 at or above 0 adds 0x2000 to +0xC; below 0 subtracts it. For example, 0xF000 plus
        // 0x2000 is 0x11000, which is clamped to 0x10000.
        l0:
        if ((int)c.A0 >= 0) {
            // V1 starts as the upper limit 0x10000 and becomes -0x10000 on the negative path; the
            // store after l1 writes whichever limit was passed.
            c.V1 = 0x10000u;
        }
        else {
            c.V1 = 0x10000u;
            c.V0 = a.ReadU32(c.S0 + 0xC);
            c.V1 = 0xFFFF0000u;
            c.V0 = c.V0 - 0x2000u;
            a.WriteU32(c.S0 + 0xC, c.V0);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            goto l1;
        }
        c.V0 = a.ReadU32(c.S0 + 0xC);
        c.V0 = c.V0 + 0x2000u;
        a.WriteU32(c.S0 + 0xC, c.V0);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        l1:
        if (c.V0 == 0u) {
            goto l3;
        }
        a.WriteU32(c.S0 + 0xC, c.V1);
        goto l3;
        l2:
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x56);
        c.A0 = 0x801C0000u;
        c.A0 = c.A0 - 0x6C90u;
        c.RA = 0x801D13A0u;
        SoTN_main.FntPrint(c, m);
        // Bit 0x80 raises +0x56 by 1 only while the latch +0x30 is 0, then sets the latch; a clear
        // bit resets it, so holding the bit counts once. While the bit stays on with the latch
        // set, the routine returns before the 0x20 test.
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 0x6F48u);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 0x30);
            if (c.V0 != 0u) goto l3;
            c.V0 = a.ReadU16(c.S0 + 0x56);
            c.V1 = a.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
        }
        else {
            a.WriteU16(c.S0 + 0x30, (ushort)0);
        }
        // Bit 0x20 lowers +0x56 by 1 the same way, latched in +0x2E.
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 0x6F48u);
        c.V0 = c.V0 & 0x20u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 0x2E);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S0 + 0x56);
                c.V1 = a.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            }
        }
        else {
            a.WriteU16(c.S0 + 0x2E, (ushort)0);
        }
        l3:
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// Same as func_801D1268 apart from its constants.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1444(CpuContext c, IMemory m) {
        // Differs from func_801D1268 only in init table 0x80180A70, a starting +0x6C of 0xFF,
        // animation table 0x801823B4 and the FntPrint format at 0x801B937C.
        var a = (PSMemory)m;
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        // Steps 0 and 1 run the update, 0xFF runs the adjustment code, and other values return.
        c.V1 = a.ReadU16(c.S0 + 0x2C);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) goto l3;
            }
            else {
                c.V0 = 0xFFu;
                if (c.V1 != c.V0) goto l3;
                goto l2;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA70u;
            c.RA = 0x801D14A0u;
            TE3_InitializeEntity(c, m);
            c.V0 = 0x8u;
            a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0xFFu;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x2B42);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x06);
            c.V0 = 0x10000u;
            a.WriteU32(c.S0 + 0xC, c.V0);
            c.V1 = c.V1 + c.A0;
            a.WriteU32(c.S0 + 0x84, c.V1);
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x23B4u;
        c.A1 = c.S0;
        c.RA = 0x801D14DCu;
        TE3_AnimateEntity(c, m);
        c.RA = 0x801D14E4u;
        func_801BE058(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x6);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x2B42);
        // Same rule as func_801D1268: +0xC moves by 0x2000 per call toward the sign of A0 and is
        // clamped to ±0x10000.
        c.A0 = c.V1 + c.V0;
        c.V0 = a.ReadU32(c.S0 + 0x84);
        c.V1 = a.ReadU32(c.S0 + 0xC);
        if ((int)c.V1 <= 0) {
            c.A0 = c.V0 - c.A0;
        }
        else {
            c.A0 = c.V0 - c.A0;
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.A0 = c.A0 + c.V0;
            goto l0;
        }
        c.V0 = a.ReadU16(c.S0 + 0x30);
        c.A0 = c.A0 - c.V0;
        l0:
        if ((int)c.A0 >= 0) {
            c.V1 = 0x10000u;
        }
        else {
            c.V1 = 0x10000u;
            c.V0 = a.ReadU32(c.S0 + 0xC);
            c.V1 = 0xFFFF0000u;
            c.V0 = c.V0 - 0x2000u;
            a.WriteU32(c.S0 + 0xC, c.V0);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            goto l1;
        }
        c.V0 = a.ReadU32(c.S0 + 0xC);
        c.V0 = c.V0 + 0x2000u;
        a.WriteU32(c.S0 + 0xC, c.V0);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        l1:
        if (c.V0 == 0u) {
            goto l3;
        }
        a.WriteU32(c.S0 + 0xC, c.V1);
        goto l3;
        l2:
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x56);
        c.A0 = 0x801C0000u;
        c.A0 = c.A0 - 0x6C84u;
        c.RA = 0x801D157Cu;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 0x6F48u);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 0x30);
            if (c.V0 != 0u) goto l3;
            c.V0 = a.ReadU16(c.S0 + 0x56);
            c.V1 = a.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
        }
        else {
            a.WriteU16(c.S0 + 0x30, (ushort)0);
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU16(c.V0 + 0x6F48u);
        c.V0 = c.V0 & 0x20u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 0x2E);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S0 + 0x56);
                c.V1 = a.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            }
        }
        else {
            a.WriteU16(c.S0 + 0x2E, (ushort)0);
        }
    l3:
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 24;
    }
}
