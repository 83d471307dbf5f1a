/*
 * Three entity update routines. Each takes an entity address in A0, keeps callee-saved registers
 * and RA on the emulated stack around its body, and switches on the halfword step at +0x2C.
 * func_801BFC58 and func_801C0240 follow an entity that lies 0xBC, 0x178 or 0x234 bytes before
 * their own. They copy halfwords such as +0x2, +0x6 and +0x24 from it and destroy themselves once
 * its +0x26 no longer holds the expected value. func_801BFE6C creates entities 0xBC, 0x178 and
 * 0x234 bytes after itself, aims toward the point held at 0x800733DA/0x800733DE, and steps through
 * timed phases recorded in its byte +0x85. Arguments travel in A0 to A2 and results return in V0,
 * while all shared state lives in entity memory.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_rdai {

    /// <summary>
    /// Works in one of four steps on the entity in A0, using the entity 1, 2 or 3 strides of 0xBC
    /// bytes back for steps 1 to 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BFC58(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        // The 0x20-byte frame holds S0, S1, S2 and RA at +0x10 to +0x1C, and every path leaves
        // through L_801BFE4C to reload them.
        c.SP -= 0x20;
        a.WriteU32(c.SP + 0x10, c.S0);
        // S0 keeps the entity pointer, because the calls below reuse A0 for their own arguments.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x1C, c.RA);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x14, c.S1);
        // Step 0 initializes, steps 1 to 3 follow, and a step of 4 or more falls straight to the
        // epilogue.
        c.V1 = a.ReadU16(c.S0 + 0x2C);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) goto L_801BFE4C;
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L_801BFD1C;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = 4;
                    goto L_801BFD88;
                }
                c.V0 = 4;
                goto L_801BFE4C;
            }
            // Step 0 initializes from the data at 0x8018086C, sets +0x10 to 0xFFFE and +0x12 to 6,
            // then sets the step to +0x30 plus one. For example, +0x30 = 1 gives step 2 on the
            // next call, and +0x30 = 3 gives step 4, which does nothing.
            c.A0 = 0x80180000;
            c.A0 += 0x86C;
            c.RA = 0x801BFCC4;
            RDAI_InitializeEntity(c, m);
            c.V0 = 0xFFFFFFFE;
            a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.V1 = 0x6;
            a.WriteU16(c.S0 + 0x12, (ushort)c.V1);
            c.V0 += 1;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801BFE4C;
        }
        // Step 1 reads S0 - 0x96, which is +0x26 of the entity 0xBC bytes back. +0x56 is set to 2
        // first, and unless that field is 0x1E the entity is destroyed without spawning.
        c.V1 = a.ReadU16(c.S0 - 0x96);
        c.V0 = 0x2;
        a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = 0x1E;
        if (c.V1 != c.V0) goto L_801BFDCC;
        // The offsets -0xBA, -0xB6 and -0x98 are +0x2, +0x6 and +0x24 of that same entity; the
        // last is stored plus 2.
        c.V0 = a.ReadU16(c.S0 - 0xBA);
        c.V1 = a.ReadU16(c.S0 - 0x98);
        c.A0 = a.ReadU16(c.S0 - 0xB6);
        c.V1 += 0x2;
        a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x6, (ushort)c.A0);
        a.WriteU16(c.S0 + 0x24, (ushort)c.V1);
        goto L_801BFE4C;
    L_801BFD1C:
        c.V0 = 0x4;
        c.V1 = a.ReadU16(c.S0 - 0x152);
        // S2 = 8 survives the calls and becomes +0x30 of any entity spawned at L_801BFDA0.
        c.S2 = 0x8;
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0x1E;
        if (c.V1 != c.V0) {
            a.WriteU16(c.S0 + 0x56, (ushort)c.S2);
            goto L_801BFDA0;
        }
        a.WriteU16(c.S0 + 0x56, (ushort)c.S2);
        // The word at the followed entity's +0x8 is shifted right arithmetically by 9 into A2.
        // +0x88 then grows by 2*A2 and +0x1E shrinks by A2; for example, a word of 0x1000 gives A2
        // = 8, +0x88 += 16 and +0x1E -= 8.
        c.V0 = a.ReadU32(c.S0 - 0x170);
        c.A1 = a.ReadU16(c.S0 + 0x88);
        c.V1 = a.ReadU16(c.S0 - 0x172);
        c.A2 = (uint)((int)c.V0 >> 0x9);
        c.V0 = c.A2 << 1;
        c.A1 = c.A1 + c.V0;
        c.A0 = c.A1 << 16;
        c.V0 = a.ReadU16(c.S0 - 0x176);
        // +0x6 becomes the followed entity's +0x6 minus 0x26 and +0x2 its +0x2 plus 0x1C. The sine
        // term added at L_801BFE28 only adds a non-negative amount to +0x6.
        c.V1 = c.V1 - 0x26;
        a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 0x1E);
        // A0 is the new +0x88 sign-extended from 16 bits; it stays untouched until it becomes the
        // rsin argument at L_801BFE28.
        c.A0 = (uint)((int)c.A0 >> 16);
        a.WriteU16(c.S0 + 0x88, (ushort)c.A1);
        c.V0 = c.V0 + 0x1C;
        a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 - 0x154);
        c.V1 = c.V1 - c.A2;
        a.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
        // +0x24 becomes the followed entity's +0x24 minus 1 and is stored at L_801BFE28.
        c.V0 -= 1;
        goto L_801BFE28;
    L_801BFD88:
        c.V1 = a.ReadU16(c.S0 - 0x20E);
        c.S2 = 0x8;
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0x1E;
        if (c.V1 == c.V0) {
            a.WriteU16(c.S0 + 0x56, (ushort)c.S2);
            goto L_801BFDDC;
        }
        a.WriteU16(c.S0 + 0x56, (ushort)c.S2);
    L_801BFDA0:
        c.A0 = 0x80080000;
        c.A0 -= 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801BFDB0;
        RDAI_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 0x21;
        } else {
            c.A0 = 0x21;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801BFDC8;
            RDAI_CreateEntityFromEntity(c, m);
            // The kind-0x21 child receives S2, which is 8, at +0x30.
            a.WriteU16(c.S1 + 0x30, (ushort)c.S2);
        }
    L_801BFDCC:
        c.A0 = c.S0;
        c.RA = 0x801BFDD4;
        DestroyEntity_rdai(c, m);
        goto L_801BFE4C;
    L_801BFDDC:
        c.V0 = a.ReadU32(c.S0 - 0x22C);
        c.A1 = a.ReadU16(c.S0 + 0x88);
        c.V1 = a.ReadU16(c.S0 - 0x22E);
        c.A2 = (uint)((int)c.V0 >> 0x9);
        c.V0 = c.A2 << 1;
        c.A1 = c.A1 + c.V0;
        c.A0 = c.A1 << 16;
        c.V0 = a.ReadU16(c.S0 - 0x232);
        c.V1 = c.V1 + 0x18;
        a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 0x1E);
        c.A0 = (uint)((int)c.A0 >> 16);
        a.WriteU16(c.S0 + 0x88, (ushort)c.A1);
        c.V0 = c.V0 - 0x20;
        a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 - 0x210);
        c.V1 = c.V1 - c.A2;
        a.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
        c.V0 += 1;
    L_801BFE28:
        a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        c.RA = 0x801BFE30;
        SoTN_main.rsin(c, m);
        c.V0 <<= 0x3;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = a.ReadU16(c.S0 + 0x6);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V1 += c.V0;
        a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
    L_801BFE4C:
        c.RA = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// Places the entity relative to the one 0x2F0 bytes back, may call the routine at 0x801B8684,
    /// then runs its step. Steps 0 and 1 aim, step 2 runs timed sub-steps, and step 3 spawns three
    /// entities and destroys itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BFE6C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP -= 0x28;
        a.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 0x20, c.RA);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x14, c.S1);
        a.WriteU32(c.SP + 0x10, c.S0);
        // The entity 0x2F0 bytes back supplies +0x2 plus 0x28 and +0x6 plus 0x10, read at -0x2EE
        // and -0x2EA.
        c.V0 = a.ReadU16(c.S2 - 0x2EE);
        c.V0 += 0x28;
        a.WriteU16(c.S2 + 0x2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 - 0x2EA);
        // That entity's +0x56 (at -0x29A), sign-extended, picks an extra offset. A value of 0x21
        // or more indexes 4-byte pairs at 0x80181904, so 0x23 reads the pair at 0x8018190C and
        // adds its halves to +0x2 and +0x6; values below 0x21 add nothing.
        c.V1 = (uint)(short)a.ReadU16(c.S2 - 0x29A);
        c.V0 += 0x10;
        a.WriteU16(c.S2 + 0x6, (ushort)c.V0);
        c.V0 = c.V1 - 0x21;
        if ((int)c.V0 < 0) {
            c.V0 <<= 0x2;
        } else {
            c.V0 <<= 0x2;
            c.A0 = 0x80180000;
            c.A0 += 0x1904;
            c.A0 = c.V0 + c.A0;
            c.V0 = a.ReadU16(c.S2 + 0x2);
            c.V1 = a.ReadU16(c.A0);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x6);
            c.V1 = a.ReadU16(c.A0 + 0x2);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 0x6, (ushort)c.V0);
        }
        // When bit 0x100 of the word at +0x34 is set and the step is not 3, the routine at
        // 0x801B8684 runs with A0 = 3. The step is read again afterwards, so any change it makes
        // to +0x2C reaches the switch below.
        c.V0 = a.ReadU32(c.S2 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.V0 = 0x3;
        } else {
            c.V0 = 0x3;
            c.V1 = a.ReadU16(c.S2 + 0x2C);
            if (c.V1 != c.V0) {
                c.A0 = 0x3;
                c.RA = 0x801BFF14;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8684);
            }
        }
        // Steps 0 and 1 reach the aiming code after the step 0 block, step 2 goes to L_801C0078,
        // step 3 goes to L_801C01D4, and 4 or more returns. A1 = 1 stays live for the sub-step
        // test in L_801C0078.
        c.A0 = a.ReadU16(c.S2 + 0x2C);
        c.A1 = 0x1;
        if (c.A0 == c.A1) {
            c.V0 = (int)c.A0 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.A0 != 0) goto L_801C0220;
            } else {
                c.V0 = 2;
                if (c.A0 == c.V0) {
                    c.V0 = 3;
                    goto L_801C0078;
                }
                c.V0 = 3;
                if (c.A0 == c.V0) {
                    c.S1 = 0;
                    goto L_801C01D4;
                }
                c.S1 = 0;
                goto L_801C0220;
            }
            // Step 0 initializes from 0x80180878, sets +0x56 to 0x1D and creates kind-0x1D
            // entities at 0xBC, 0x178 and 0x234 bytes past this one. After each create call it
            // writes 1, 2 and 3 into their +0x30, at 0xEC, 0x1A8 and 0x264.
            c.A0 = 0x80180000;
            c.A0 += 0x878;
            c.S0 = c.S2 + 0xBC;
            c.RA = 0x801BFF68;
            RDAI_InitializeEntity(c, m);
            c.A0 = 0x1D;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.V0 = 0x1D;
            a.WriteU16(c.S2 + 0x56, (ushort)c.V0);
            c.RA = 0x801BFF80;
            RDAI_CreateEntityFromEntity(c, m);
            c.A0 = 0x1D;
            c.A1 = c.S2;
            c.A2 = c.S2 + 0x178;
            c.V0 = 0x1;
            a.WriteU16(c.S2 + 0xEC, (ushort)c.V0);
            // These writes link this entity and the first child both ways through +0x60. 0x11C is
            // the child's +0x60, which gets this entity, and this entity's +0x60 gets the child.
            a.WriteU32(c.S2 + 0x11C, c.S2);
            a.WriteU32(c.S2 + 0x60, c.S0);
            c.RA = 0x801BFFA0;
            RDAI_CreateEntityFromEntity(c, m);
            c.A0 = 0x1D;
            c.A1 = c.S2;
            c.A2 = c.S2 + 0x234;
            c.V0 = 0x2;
            a.WriteU16(c.S2 + 0x1A8, (ushort)c.V0);
            c.RA = 0x801BFFB8;
            RDAI_CreateEntityFromEntity(c, m);
            c.V0 = 0x3;
            a.WriteU16(c.S2 + 0x264, (ushort)c.V0);
        }
        // Sub-step +0x2E = 0 runs once: it loads timer +0x80 with 0x80, clears the phase byte
        // +0x85 and moves +0x2E to 1.
        c.V0 = a.ReadU16(c.S2 + 0x2E);
        if (c.V0 != 0) {
            c.V0 = 0x80;
        } else {
            c.V0 = 0x80;
            c.V1 = a.ReadU16(c.S2 + 0x2E);
            a.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            a.WriteU8(c.S2 + 0x85, (byte)0);
            c.V1 = c.V1 + 0x1;
            a.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
        }
        // A1 is the signed halfword at 0x800733DA minus +0x2, and A0 is the one at 0x800733DE
        // minus +0x6; both go to ratan2.
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x33DA);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x33DE);
        c.A0 = (uint)(short)a.ReadU16(c.S2 + 0x6);
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 0x2);
        c.A0 = c.V0 - c.A0;
        c.A1 = c.V1 - c.A1;
        c.RA = 0x801C0008;
        SoTN_main.ratan2(c, m);
        // This clamps the 16-bit angle to -512..512. For example, 700 becomes 0x200, -600 becomes
        // 0xFFFFFE00 and 100 passes unchanged.
        c.A1 = c.V0;
        c.V0 <<= 0x10;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 513 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = c.A1 << 16;
        } else {
            c.V0 = c.A1 << 16;
            c.A1 = 0x200;
            c.V0 = c.A1 << 16;
        }
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < -512 ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.S2 + 0x1E;
        } else {
            c.A0 = c.S2 + 0x1E;
            c.A1 = 0xFFFFFE00;
        }
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        // The routine at 0x801BF7B0 receives the address of +0x1E, the clamped angle
        // sign-extended, and 8.
        c.A2 = 0x8;
        c.RA = 0x801C004C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF7B0);
        // Only the low 16 bits of the decremented timer are tested. The call that brings it to
        // zero runs the routine at 0x801B8684 with A0 = 2.
        c.V0 = a.ReadU16(c.S2 + 0x80);
        c.V0 -= 1;
        a.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 <<= 0x10;
        if (c.V0 != 0) goto L_801C0220;
        c.A0 = 0x2;
        c.RA = 0x801C0070;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8684);
        goto L_801C0220;
    L_801C0078:
        c.V1 = a.ReadU16(c.S2 + 0x2E);
        if (c.V1 == c.A1) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V0 = 0x60;
                    goto L_801C00B4;
                }
                c.V0 = 0x60;
                goto L_801C0220;
            }
            if (c.V1 == c.A0) {
                c.V0 = 3;
                goto L_801C0170;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) goto L_801C0220;
            goto L_801C01A4;
        L_801C00B4:
            a.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x1;
            a.WriteU8(c.S2 + 0x85, (byte)c.V1);
            c.V0 += 0x1;
            a.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        }
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x33DA);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x33DE);
        c.A0 = (uint)(short)a.ReadU16(c.S2 + 0x6);
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 0x2);
        c.A0 = c.V0 - c.A0;
        c.A1 = c.V1 - c.A1;
        c.RA = 0x801C00F4;
        SoTN_main.ratan2(c, m);
        c.A1 = c.V0;
        c.V0 <<= 0x10;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 513 ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = c.A1 << 16;
        } else {
            c.V0 = c.A1 << 16;
            c.A1 = 0x200;
            c.V0 = c.A1 << 16;
        }
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < -512 ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.S2 + 0x1E;
        } else {
            c.A0 = c.S2 + 0x1E;
            c.A1 = 0xFFFFFE00;
        }
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = 0x8;
        c.RA = 0x801C0138;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF7B0);
        c.V0 = a.ReadU16(c.S2 + 0x80);
        c.V0 -= 1;
        a.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 <<= 0x10;
        if (c.V0 != 0) goto L_801C0220;
        // When the aiming countdown ends, RDAI_PlaySfxPositional is called with 0x628 and the
        // phase is set to 2. Control then continues through L_801C0194 with timer 0x30.
        c.A0 = 0x628;
        c.RA = 0x801C015C;
        RDAI_PlaySfxPositional(c, m);
        c.V0 = 0x2;
        a.WriteU8(c.S2 + 0x85, (byte)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x2E);
        c.V1 = 0x30;
        goto L_801C0194;
    L_801C0170:
        c.V0 = a.ReadU16(c.S2 + 0x80);
        c.V0 -= 1;
        a.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 <<= 0x10;
        if (c.V0 != 0) {
            c.V0 = 0x3;
            goto L_801C0220;
        }
        c.V0 = 0x3;
        a.WriteU8(c.S2 + 0x85, (byte)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x2E);
        c.V1 = 0x80;
    L_801C0194:
        a.WriteU16(c.S2 + 0x80, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        a.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        goto L_801C0220;
    L_801C01A4:
        c.V0 = a.ReadU16(c.S2 + 0x80);
        c.V0 -= 1;
        a.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 <<= 0x10;
        if (c.V0 != 0) goto L_801C0220;
        c.A0 = 0x1;
        c.RA = 0x801C01CC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8684);
        goto L_801C0220;
    L_801C01D4:
        c.S3 = 0x80080000;
        c.S3 -= 0x27A8;
        c.A0 = c.S3;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801C01E8;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x21;
            } else {
                c.A0 = 0x21;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801C0200;
                RDAI_CreateEntityFromEntity(c, m);
                c.V0 = c.S1 + 0x13;
                a.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            c.S1 += 0x1;
            c.V0 = (int)c.S1 < 3 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.A0 = c.S2;
        c.RA = 0x801C0220;
        DestroyEntity_rdai(c, m);
    L_801C0220:
        c.RA = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }

    /// <summary>
    /// Step 0 initializes the entity and takes its step from +0x30. Steps 1 to 3 copy fields from
    /// the entity 0xBC, 0x178 or 0x234 bytes back and destroy this one unless that entity's +0x26
    /// is 0x1C. Steps 1 and 3 also choose an animation from that entity's phase byte +0x85.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C0240(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(m);
        c.SP -= 0x28;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x24, c.RA);
        a.WriteU32(c.SP + 0x20, c.S4);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x14, c.S1);
        // S2 holds the step, and S4 = 1 and S3 = 2 remain comparands for the later branches.
        c.S2 = a.ReadU16(c.S0 + 0x2C);
        c.S4 = 0x1;
        if (c.S2 == c.S4) {
            c.V0 = (int)c.S2 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.S2 < 2 ? 1u : 0u;
            if (c.V0 == 0) {
                c.S3 = 0x2;
            } else {
                c.S3 = 0x2;
                if (c.S2 != 0) goto L_801C0504;
                goto L_801C02A0;
            }
            if (c.S2 == c.S3) {
                c.V0 = 0x3;
                goto L_801C040C;
            }
            c.V0 = 0x3;
            if (c.S2 == c.V0) {
                c.S1 = c.S0 - 0x234;
                goto L_801C0444;
            }
            c.S1 = c.S0 - 0x234;
            goto L_801C0504;
        L_801C02A0:
            c.A0 = 0x80180000;
            c.A0 += 0x86C;
            c.RA = 0x801C02B0;
            RDAI_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.A0 = a.ReadU16(c.S0 + 0x30);
            c.V1 = 0x4;
            a.WriteU8(c.S0 + 0x19, (byte)c.V1);
            a.WriteU16(c.S0 + 0x3C, (ushort)0);
            if (c.A0 != c.S4) {
                a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto L_801C0504;
            }
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            // Only when +0x30 is 1 is a kind-0x20 entity allocated. It gets a pointer to this
            // entity at +0x9C and this entity's +0x24 minus 1.
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C02DC;
            RDAI_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 0x20;
                goto L_801C0504;
            }
            c.A0 = 0x20;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801C02F4;
            RDAI_CreateEntityFromEntity(c, m);
            a.WriteU32(c.S1 + 0x9C, c.S0);
            c.V0 = a.ReadU16(c.S0 + 0x24);
            c.V0 -= 0x1;
            a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            goto L_801C0504;
        }
        // Step 1 copies +0x2, +0x6, +0x1E and +0x24 plus 3 from the entity 0xBC bytes back, read
        // at -0xBA, -0xB6, -0x9E and -0x98.
        c.V0 = a.ReadU16(c.S0 - 0xBA);
        c.V1 = a.ReadU16(c.S0 - 0xB6);
        a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 - 0x98);
        a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 - 0x9E);
        a.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
        // The own +0x85 was copied from the followed entity on the previous call at L_801C04E4. A
        // value of 1 animates with 0x801818DC, 3 with 0x801818F4, 2 writes 0x1B to +0x56, and any
        // other value writes 0x19.
        c.V1 = a.ReadU8(c.S0 + 0x85);
        c.V0 = c.V0 + 0x3;
        a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        c.V0 = 0x2;
        if (c.V1 == c.V0) {
            c.S1 = c.S0 - 0xBC;
        } else {
            c.S1 = c.S0 - 0xBC;
            c.V0 = (int)c.V1 < 3 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == c.S2) {
                    c.V0 = 0x19;
                    goto L_801C0374;
                }
                c.V0 = 0x19;
                goto L_801C04D8;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.V0 = 0x19;
                goto L_801C03AC;
            }
            c.V0 = 0x19;
            goto L_801C04D8;
        L_801C0374:
            c.A0 = 0x80180000;
            c.A0 += 0x18DC;
            c.A1 = c.S0;
            c.RA = 0x801C0384;
            RDAI_AnimateEntity(c, m);
            // The 32-bit word at +0x50 spans the halfwords +0x50 and +0x52 that L_801C04D8 clears.
            // RDAI_PlaySfxPositional is called with 0x6C9 only when the word equals 1.
            c.V0 = a.ReadU32(c.S0 + 0x50);
            if (c.V0 != c.S2) goto L_801C04E4;
            c.A0 = 0x6C9;
            c.RA = 0x801C039C;
            RDAI_PlaySfxPositional(c, m);
            goto L_801C04E4;
        }
        c.V0 = 0x1B;
        goto L_801C04D8;
    L_801C03AC:
        c.A0 = 0x80180000;
        c.A0 += 0x18F4;
        c.A1 = c.S0;
        c.RA = 0x801C03BC;
        RDAI_AnimateEntity(c, m);
        // When that word reaches 6, a kind-0x20 entity is spawned with the same setup as step 0
        // uses for +0x30 = 1.
        c.V1 = a.ReadU32(c.S0 + 0x50);
        c.V0 = 0x6;
        if (c.V1 != c.V0) goto L_801C04E4;
        c.A0 = 0x80080000;
        c.A0 -= 0x56A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C03DC;
        RDAI_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0) {
            c.A0 = 0x20;
        } else {
            c.A0 = 0x20;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801C03F4;
            RDAI_CreateEntityFromEntity(c, m);
            a.WriteU32(c.S1 + 0x9C, c.S0);
            c.V0 = a.ReadU16(c.S0 + 0x24);
            c.V0 -= 0x1;
            a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
        }
        // S1 held the new entity, so it is pointed back at the followed entity before L_801C04E4
        // reads it.
        c.S1 = c.S0 - 0xBC;
        goto L_801C04E4;
    L_801C040C:
        c.V1 = a.ReadU16(c.S0 - 0x176);
        c.A0 = a.ReadU16(c.S0 - 0x172);
        c.V0 = 0x1C;
        a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 - 0x154);
        a.WriteU16(c.S0 + 0x2, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 - 0x15A);
        c.V0 -= 0x1;
        a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 - 0x152);
        c.V0 = 0x1C;
        a.WriteU16(c.S0 + 0x6, (ushort)c.A0);
        goto L_801C04F4;
    L_801C0444:
        c.V0 = a.ReadU16(c.S0 - 0x232);
        c.V1 = a.ReadU16(c.S0 - 0x22E);
        c.A0 = a.ReadU8(c.S0 + 0x85);
        a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 - 0x210);
        a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 - 0x216);
        c.V0 += 0x1;
        a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        if (c.A0 == c.S3) {
            a.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
        } else {
            a.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
            c.V0 = (int)c.A0 < 3 ? 1u : 0u;
            if (c.V0 == 0) goto L_801C04D4;
            if (c.A0 != c.S4) {
                c.V0 = 0xB;
                goto L_801C04D8;
            }
            c.V0 = 0xB;
            c.A0 = 0x80180000;
            c.A0 += 0x18D4;
            c.A1 = c.S0;
            c.RA = 0x801C0498;
            RDAI_AnimateEntity(c, m);
            // S0 - 0x1AF is +0x85 of the followed entity. Once that is 2, +0x50 and +0x52 are
            // cleared and the own +0x85 becomes 2.
            c.V0 = a.ReadU8(c.S0 - 0x1AF);
            if (c.V0 != c.S3) {
                c.V0 = 0x2;
                goto L_801C04E4;
            }
            c.V0 = 0x2;
            a.WriteU16(c.S0 + 0x50, (ushort)0);
            a.WriteU16(c.S0 + 0x52, (ushort)0);
            a.WriteU8(c.S0 + 0x85, (byte)c.V0);
            goto L_801C04E4;
        }
        c.A0 = 0x80180000;
        c.A0 += 0x18E4;
        c.A1 = c.S0;
        c.RA = 0x801C04C8;
        RDAI_AnimateEntity(c, m);
        goto L_801C04E4;
    L_801C04D4:
        c.V0 = 0xB;
    L_801C04D8:
        a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x50, (ushort)0);
        a.WriteU16(c.S0 + 0x52, (ushort)0);
    L_801C04E4:
        c.V0 = a.ReadU8(c.S1 + 0x85);
        a.WriteU8(c.S0 + 0x85, (byte)c.V0);
        c.V1 = a.ReadU16(c.S1 + 0x26);
        c.V0 = 0x1C;
    L_801C04F4:
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801C0504;
            DestroyEntity_rdai(c, m);
        }
    L_801C0504:
        c.RA = a.ReadU32(c.SP + 0x24);
        c.S4 = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
}
