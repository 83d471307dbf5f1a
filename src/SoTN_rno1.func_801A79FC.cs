/*
 * Four entity update routines, each taking an entity pointer in A0 and branching on the halfword
 * step counter at +0x2C of that entity. Each pushes the saved registers and RA it uses into a
 * stack frame and keeps the entity pointer in a saved register so it survives calls. It sets RA to
 * a constant before its direct calls and restores the registers at a shared exit. func_801A7B34
 * and func_801A7E08 share state through memory: the latter walks back params×0xBC bytes to a
 * parent entity, adds to its +0x82 counter and ORs bits into its +0x84 byte, which the former
 * polls to spawn entities and change step. func_801A80B4 keeps a separate 0x34-byte record in step
 * with its entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rno1 {
        /// <summary>
        /// When the step at +0x2C is still 0, this calls the function whose address is stored at
        /// 0x8003C7DC with A0 = 0xA1 and bumps the step to 1. On both paths the entity is then
        /// passed to DestroyEntity_rno1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A79FC(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 24;
    mem.WriteU32((c.SP + 0x10), c.S0);
    // S0 holds the entity because A0 is overwritten with the call argument below.
    c.S0 = c.A0;
    mem.WriteU32((c.SP + 0x14), c.RA);
    c.V0 = mem.ReadU16((c.S0 + 0x2C));
    if (c.V0 == 0) {
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32((c.V0 - 0x3824));
        c.A0 = 0xA1;
        c.RA = 0x801A7A30;
        Dispatcher.Call(c, m, c.V0);
        // The step is reread after the call rather than reused, so any write the callee made to
        // +0x2C is carried into the increment.
        c.V0 = mem.ReadU16((c.S0 + 0x2C));
        c.V0 = c.V0 + 1;
        mem.WriteU16((c.S0 + 0x2C), (ushort)c.V0);
    }
    c.A0 = c.S0;
    c.RA = 0x801A7A48;
    DestroyEntity_rno1(c, m);
    c.RA = mem.ReadU32((c.SP + 0x14));
    c.S0 = mem.ReadU32((c.SP + 0x10));
    c.SP = c.SP + 24;
}

        /// <summary>
        /// Step 0 initializes from the descriptor at 0x8018073C, sets +0x24 to 0x6A, and copies
        /// into +0x56 a byte chosen by params (+0x30) from the table at 0x80180BF8; no new step is
        /// written there. Step 1 waits until the byte at 0x8003BDFC is nonzero, then increments the
        /// step. Step 2 passes RNO1_AnimateEntity the word at 0x80180C04 + params×4 (params 3 reads
        /// 0x80180C10). Other steps do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7A5C(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 24;
    mem.WriteU32((c.SP + 0x10), c.S0);
    c.S0 = c.A0;
    mem.WriteU32((c.SP + 0x14), c.RA);
    c.V1 = mem.ReadU16((c.S0 + 0x2C));
    c.V0 = 1;
    // The step is zero-extended, so "not 1" plus the signed "< 2" test leaves only step 0 for
    // initialization; steps above 2 go straight to the exit.
    if (c.V1 == c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    } else {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L1;
            }
        } else {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x73C;
        c.RA = 0x801A7AB8;
        RNO1_InitializeEntity(c, m);
        c.V0 = mem.ReadU16((c.S0 + 0x30));
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        // Params is added unscaled, so this table holds one byte per params value.
        c.V1 = mem.ReadU8((c.At + 0xBF8));
        c.V0 = 0x6A;
        mem.WriteU16((c.S0 + 0x24), (ushort)c.V0);
        mem.WriteU16((c.S0 + 0x56), (ushort)c.V1);
        goto L1;
    }
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU8((c.V0 - 0x4204));
    if (c.V0 == 0) {
        goto L1;
    }
    c.V0 = mem.ReadU16((c.S0 + 0x2C));
    c.V0 = c.V0 + 1;
    mem.WriteU16((c.S0 + 0x2C), (ushort)c.V0);
    goto L1;
L0:
    c.V0 = mem.ReadU16((c.S0 + 0x30));
    // Params×4 indexes a table of 4-byte words.
    c.V0 = c.V0 << 2;
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.A0 = mem.ReadU32((c.At + 0xC04));
    c.A1 = c.S0;
    c.RA = 0x801A7B20;
    RNO1_AnimateEntity(c, m);
L1:
    c.RA = mem.ReadU32((c.SP + 0x14));
    c.S0 = mem.ReadU32((c.SP + 0x10));
    c.SP = c.SP + 24;
}

        /// <summary>
        /// Steps below 5 dispatch through the word table at 0x801A5C1C (step×4). Each known target
        /// maps to a label; any other target is called through Dispatcher and this routine returns
        /// at once. Steps 5 and up only set +0x56 to 0x50. Every other path ends in the L7 copy
        /// loop. This routine only clears +0x82; func_801A7E08 adds to +0x82 and ORs into +0x84 of
        /// the entity params×0xBC bytes before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7B34(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 48;
    mem.WriteU32((c.SP + 0x20), c.S2);
    c.S2 = c.A0;
    mem.WriteU32((c.SP + 0x28), c.RA);
    mem.WriteU32((c.SP + 0x24), c.S3);
    mem.WriteU32((c.SP + 0x1C), c.S1);
    mem.WriteU32((c.SP + 0x18), c.S0);
    c.V1 = mem.ReadU16((c.S2 + 0x2C));
    c.V0 = (c.V1 < 5) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32((c.At + 0x5C1C));
        switch (c.V0) {
            case 0x801A7B7C:
                goto L0;
            case 0x801A7C0C:
                goto L1;
            case 0x801A7CE0:
                goto L2;
            case 0x801A7CF4:
                goto L3;
            case 0x801A7D20:
                goto L5;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
    L0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x748;
        c.RA = 0x801A7B8C;
        RNO1_InitializeEntity(c, m);
        c.V0 = 0x70;
        mem.WriteU16((c.S2 + 0x24), (ushort)c.V0);
        c.V0 = 0x7FFF;
        mem.WriteU16((c.S2 + 0x3E), (ushort)c.V0);
        mem.WriteU16((c.S2 + 0x3C), (ushort)0);
        mem.WriteU16((c.S2 + 0x82), (ushort)0);
        // L5 writes 1 to the byte at 0x8003BE04. After that, later initializations set step 5
        // directly and spawn no children.
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU8((c.V0 - 0x41FC));
        if (c.V0 == 0) {
            c.V0 = 5;
        } else {
            c.V0 = 5;
            mem.WriteU16((c.S2 + 0x2C), (ushort)c.V0);
            goto L6;
        }
        // Two type-0x27 children are built in place rather than through AllocEntity. The one at
        // self+0x178 gets params 2 and its +6 halfword raised by 0x18; the one at self+0xBC gets
        // params 1 and +6 raised by 0x30. Params×0xBC leads each back to this entity, matching the
        // walk-back in func_801A7E08.
        c.A0 = 0x27;
        c.A1 = c.S2;
        c.A2 = c.S2 + 0x178;
        c.RA = 0x801A7BD0;
        RNO1_CreateEntityFromEntity(c, m);
        c.A0 = 0x27;
        c.A1 = c.S2;
        c.A2 = c.S2 + 0xBC;
        // +0x17E is read only after the first creation, so the 0x18 offset lands on top of
        // whatever CreateEntityFromEntity stored there.
        c.V0 = mem.ReadU16((c.S2 + 0x17E));
        c.V1 = 2;
        mem.WriteU16((c.S2 + 0x1A8), (ushort)c.V1);
        c.V0 = c.V0 + 0x18;
        mem.WriteU16((c.S2 + 0x17E), (ushort)c.V0);
        c.RA = 0x801A7BF4;
        RNO1_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16((c.S2 + 0xC2));
        c.V1 = 1;
        mem.WriteU16((c.S2 + 0xEC), (ushort)c.V1);
        c.V0 = c.V0 + 0x30;
        mem.WriteU16((c.S2 + 0xC2), (ushort)c.V0);
        goto L6;
    L1:
        c.V0 = (uint)(short)mem.ReadU16((c.S2 + 0x82));
        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
        if (c.V0 == 0) {
            mem.WriteU16((c.S2 + 0x82), (ushort)0);
            c.S1 = 0;
            // S3 keeps the allocation range start (0x8007D858, end 0x8007EFD8). A0 is reloaded
            // from it every pass because argument registers are not preserved across calls.
            c.S3 = 0x80080000;
            c.S3 = c.S3 - 0x27A8;
            c.A0 = c.S3;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 0x1780;
                c.RA = 0x801A7C3C;
                RNO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x28;
                } else {
                    c.A0 = 0x28;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801A7C54;
                    RNO1_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16((c.S0 + 0x2U));
                    c.V1 = mem.ReadU16((c.S0 + 0x6U));
                    mem.WriteU16((c.S0 + 0x30), (ushort)c.S1);
                    c.V0 = c.V0 - 0x10;
                    c.V1 = c.V1 + 0x30;
                    mem.WriteU16((c.S0 + 0x2U), (ushort)c.V0);
                    mem.WriteU16((c.S0 + 0x6U), (ushort)c.V1);
                }
                c.S1 = c.S1 + 1;
                c.V0 = ((int)c.S1 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // Each spawn burst raises +0x56 by one, up to 0x4D. 0x4C becomes 0x4D; 0x4D and above
            // are left unchanged.
            c.V0 = (uint)(short)mem.ReadU16((c.S2 + 0x56));
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < 0x4D) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 + 1;
            } else {
                c.V0 = c.V1 + 1;
                mem.WriteU16((c.S2 + 0x56), (ushort)c.V0);
            }
        }
        // Any nonzero +0x84 ends this step. It passes 0x644 to RNO1_PlaySfxPositional, clears
        // +0x2E, and sets the step to flags+1, except that flags 3 is forced to 2. So flags 1
        // gives step 2, flags 2 gives step 3, and flags 3 gives step 2.
        c.V0 = mem.ReadU8((c.S2 + 0x84));
        if (c.V0 == 0) {
            goto L6;
        }
        c.A0 = 0x644;
        c.RA = 0x801A7CB4;
        RNO1_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU8((c.S2 + 0x84));
        c.V1 = mem.ReadU8((c.S2 + 0x84));
        mem.WriteU16((c.S2 + 0x2E), (ushort)0);
        c.V0 = c.V0 + 1;
        mem.WriteU16((c.S2 + 0x2C), (ushort)c.V0);
        c.V0 = 3;
        if (c.V1 != c.V0) {
            // S1 is zeroed on every path into L7 because the copy loop counts from it.
            c.S1 = 0;
            goto L7;
        }
        c.S1 = 0;
        c.V0 = 2;
        mem.WriteU16((c.S2 + 0x2C), (ushort)c.V0);
        goto L7;
    // L2 sets +0x56 to 0x4F and tests bit 2 of +0x84; L3 sets 0x4E and tests bit 1.
    L2:
        c.V0 = mem.ReadU8((c.S2 + 0x84));
        c.V1 = 0x4F;
        mem.WriteU16((c.S2 + 0x56), (ushort)c.V1);
        c.V0 = c.V0 & 2;
        goto L4;
    L3:
        c.V0 = mem.ReadU8((c.S2 + 0x84));
        c.V1 = 0x4E;
        mem.WriteU16((c.S2 + 0x56), (ushort)c.V1);
        c.V0 = c.V0 & 1;
    L4:
        if (c.V0 == 0) {
            c.S1 = 0;
            goto L7;
        }
        c.S1 = 0;
        c.A0 = 0x644;
        c.RA = 0x801A7D14;
        RNO1_PlaySfxPositional(c, m);
        c.V0 = 4;
        mem.WriteU16((c.S2 + 0x2C), (ushort)c.V0);
        goto L6;
    L5:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x56A8;
        c.V0 = 0x50;
        mem.WriteU16((c.S2 + 0x56), (ushort)c.V0);
        c.V0 = 1;
        c.At = 0x80040000;
        mem.WriteU8((c.At - 0x41FC), (byte)c.V0);
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801A7D44;
        RNO1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.A0 = 0xA;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801A7D60;
            RNO1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16((c.S0 + 0x6U));
            c.V1 = 0x42;
            mem.WriteU16((c.S0 + 0x30), (ushort)c.V1);
            c.V0 = c.V0 + 0x30;
            mem.WriteU16((c.S0 + 0x6U), (ushort)c.V0);
        }
        c.V0 = mem.ReadU16((c.S2 + 0x2C));
        c.V0 = c.V0 + 1;
        mem.WriteU16((c.S2 + 0x2C), (ushort)c.V0);
        goto L7;
    }
    c.V0 = 0x50;
    mem.WriteU16((c.S2 + 0x56), (ushort)c.V0);
L6:
    c.S1 = 0;
L7:
    c.V0 = mem.ReadU8((c.S2 + 0x56));
    c.A2 = 0x80180000;
    c.A2 = c.A2 + 0xC28;
    c.V1 = 0x80180000;
    c.V1 = c.V1 + 0xC38;
    c.V0 = c.V0 - 0x4B;
    c.V0 = c.V0 & 0xFF;
    c.V0 = c.V0 << 4;
    c.A1 = c.V0 + c.V1;
    while (true) {
        Interrupts.Poll(c, m);
        c.A0 = mem.ReadU16((c.A1));
        c.A1 = c.A1 + 2;
        c.V0 = mem.ReadU16((c.A2));
        c.S1 = c.S1 + 1;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((c.V1 + 0x3084));
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16((c.V0), (ushort)c.A0);
        // S1 runs 1 to 6, so exactly six halfwords are copied.
        c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            break;
        }
        c.A2 = c.A2 + 2;
    }
    c.A2 = c.A2 + 2;
    c.RA = mem.ReadU32((c.SP + 0x28));
    c.S3 = mem.ReadU32((c.SP + 0x24));
    c.S2 = mem.ReadU32((c.SP + 0x20));
    c.S1 = mem.ReadU32((c.SP + 0x1C));
    c.S0 = mem.ReadU32((c.SP + 0x18));
    c.SP = c.SP + 48;
}

        /// <summary>
        /// On each call, 0x653 goes to RNO1_PlaySfxPositional if +0x44 is nonzero. Step 0
        /// initializes from 0x80180754 and seeds +0x3E and its copy +0x80 with 0x18. Step 1
        /// forwards changes in +0x3E to the parent's +0x82. Once bit 0x100 of +0x34 is set, it ORs
        /// its params byte into the parent's +0x84 and advances. Step 2 makes nine spawn attempts,
        /// guarded by +0x2E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7E08(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 56;
    mem.WriteU32((c.SP + 0x28), c.S2);
    c.S2 = c.A0;
    mem.WriteU32((c.SP + 0x34), c.RA);
    mem.WriteU32((c.SP + 0x30), c.S4);
    mem.WriteU32((c.SP + 0x2C), c.S3);
    mem.WriteU32((c.SP + 0x24), c.S1);
    mem.WriteU32((c.SP + 0x20), c.S0);
    c.V0 = mem.ReadU16((c.S2 + 0x44));
    if (c.V0 != 0) {
        c.A0 = 0x653;
        c.RA = 0x801A7E40;
        RNO1_PlaySfxPositional(c, m);
    }
    c.V1 = mem.ReadU16((c.S2 + 0x2C));
    c.V0 = 1;
    if (c.V1 == c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    } else {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L1;
            }
        } else {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x754;
        c.RA = 0x801A7E8C;
        RNO1_InitializeEntity(c, m);
        c.V0 = 0x18;
        mem.WriteU16((c.S2 + 0x3E), (ushort)c.V0);
        c.V1 = mem.ReadU16((c.S2 + 0x3E));
        c.V0 = 0x10;
        mem.WriteU8((c.S2 + 0x46), (byte)c.V0);
        c.V0 = 0xC;
        mem.WriteU8((c.S2 + 0x47), (byte)c.V0);
        c.V0 = 2;
        mem.WriteU16((c.S2 + 0x3C), (ushort)c.V0);
        c.V0 = 0xC;
        mem.WriteU16((c.S2 + 0x12), (ushort)c.V0);
        // V1 is the value just written to +0x3E, so +0x80 starts equal to it at 0x18.
        mem.WriteU16((c.S2 + 0x80), (ushort)c.V1);
        goto L1;
    }
    // The difference is old minus new. If +0x80 is 0x18 and +0x3E is now 0x11, the parent's +0x82
    // gains 7 and +0x80 becomes 0x11; a rise in +0x3E subtracts instead.
    c.V1 = (uint)(short)mem.ReadU16((c.S2 + 0x3E));
    c.V0 = (uint)(short)mem.ReadU16((c.S2 + 0x80));
    c.A1 = c.V1;
    if (c.V1 == c.V0) {
        c.A0 = c.V0;
    } else {
        c.A0 = c.V0;
        c.V1 = mem.ReadU16((c.S2 + 0x30));
        // ((p×3)<<4 − p)<<2 = 188p = p×0xBC, so params 2 reaches self − 0x178, the entity that
        // placed it.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.S2 - c.V0;
        c.V1 = mem.ReadU16((c.V0 + 0x82));
        c.A0 = c.A0 - c.A1;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16((c.V0 + 0x82), (ushort)c.V1);
        c.V0 = mem.ReadU16((c.S2 + 0x3E));
        mem.WriteU16((c.S2 + 0x80), (ushort)c.V0);
    }
    c.V0 = mem.ReadU32((c.S2 + 0x34));
    c.V0 = c.V0 & 0x100;
    if (c.V0 == 0) {
        goto L1;
    }
    c.V1 = mem.ReadU16((c.S2 + 0x30));
    // The low params byte is the flag ORed in. Params 1 sets bit 1 and params 2 sets bit 2, the
    // bits L3 and L2 of func_801A7B34 test.
    c.A0 = mem.ReadU8((c.S2 + 0x30));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 4;
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.S2 - c.V0;
    c.V1 = mem.ReadU8((c.V0 + 0x84));
    c.V1 = c.V1 | c.A0;
    mem.WriteU8((c.V0 + 0x84), (byte)c.V1);
    c.V0 = mem.ReadU16((c.S2 + 0x2C));
    c.V0 = c.V0 + 1;
    mem.WriteU16((c.S2 + 0x2C), (ushort)c.V0);
    goto L1;
L0:
    c.V0 = mem.ReadU16((c.S2 + 0x2E));
    if (c.V0 == 0) {
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 0x27A8;
        c.A0 = c.S3;
        c.A1 = c.S3 + 0x1780;
        c.RA = 0x801A7F8C;
        RNO1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            // This builds a type-0x2 entity with params 0x13 and +6 raised by 8. S1 is 0 on both
            // paths, so the next loop starts at index 0.
            c.A0 = 0x2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801A7FA8;
            RNO1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16((c.S0 + 0x6U));
            c.V1 = 0x13;
            mem.WriteU16((c.S0 + 0x30), (ushort)c.V1);
            c.V0 = c.V0 + 8;
            mem.WriteU16((c.S0 + 0x6U), (ushort)c.V0);
        }
        // Three type-0x6 entities with params 0x10 get +2 raised by 0x10 − 16i, giving offsets of
        // +16, 0 and −16.
        c.S4 = 0x10;
        c.A0 = c.S3;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801A7FCC;
            RNO1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x6;
            } else {
                c.A0 = 0x6;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801A7FE4;
                RNO1_CreateEntityFromEntity(c, m);
                c.V1 = mem.ReadU16((c.S0 + 0x2U));
                c.V0 = c.S1 << 4;
                mem.WriteU16((c.S0 + 0x30), (ushort)c.S4);
                c.V1 = c.V1 + 0x10;
                c.V1 = c.V1 - c.V0;
                mem.WriteU16((c.S0 + 0x2U), (ushort)c.V1);
            }
            c.S1 = c.S1 + 1;
            c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.S1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780;
            c.RA = 0x801A8018;
            RNO1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x29;
            } else {
                c.A0 = 0x29;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801A8030;
                RNO1_CreateEntityFromEntity(c, m);
                c.RA = 0x801A8038;
                Random_rno1(c, m);
                // +2 moves by 0x10 − 8i − (r&3): index 0 lands 13–16 higher, index 4 lands 16–19
                // lower. A second random call adds 0x14 plus 0–7 to +6, and params is set to the
                // index.
                c.A0 = c.S1 << 3;
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 - 0x10;
                c.V1 = mem.ReadU16((c.S0 + 0x2U));
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 - c.A0;
                mem.WriteU16((c.S0 + 0x2U), (ushort)c.V1);
                c.RA = 0x801A8058;
                Random_rno1(c, m);
                c.V1 = mem.ReadU16((c.S0 + 0x6U));
                c.V0 = c.V0 & 7;
                mem.WriteU16((c.S0 + 0x30), (ushort)c.S1);
                c.V1 = c.V1 + 0x14;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16((c.S0 + 0x6U), (ushort)c.V1);
            }
            c.S1 = c.S1 + 1;
            c.V0 = ((int)c.S1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // Raising +0x2E makes later step-2 passes skip the burst while it stays nonzero.
        c.V0 = mem.ReadU16((c.S2 + 0x2E));
        c.V0 = c.V0 + 1;
        mem.WriteU16((c.S2 + 0x2E), (ushort)c.V0);
    }
L1:
    c.RA = mem.ReadU32((c.SP + 0x34));
    c.S4 = mem.ReadU32((c.SP + 0x30));
    c.S3 = mem.ReadU32((c.SP + 0x2C));
    c.S2 = mem.ReadU32((c.SP + 0x28));
    c.S1 = mem.ReadU32((c.SP + 0x24));
    c.S0 = mem.ReadU32((c.SP + 0x20));
    c.SP = c.SP + 56;
}

        /// <summary>
        /// Step 0 initializes from 0x8018067C and sets +0x54 to 8, +0x56 to 1 and +0x16 to 0x8004.
        /// Step 1 calls the function stored at 0x8003C7B8 with A0 = 4 and A1 = 2 and uses its
        /// result as a record index: −1 destroys the entity, anything else sets up the record,
        /// loads two params-indexed words and advances. Step 2 refreshes the record, animates, and
        /// then either destroys the entity or subtracts 0x1000 from +0xC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A80B4(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 32;
    mem.WriteU32((c.SP + 0x14), c.S1);
    c.S1 = c.A0;
    mem.WriteU32((c.SP + 0x18), c.RA);
    mem.WriteU32((c.SP + 0x10), c.S0);
    c.V1 = mem.ReadU16((c.S1 + 0x2C));
    c.V0 = 1;
    if (c.V1 == c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
    } else {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L3;
            }
        } else {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L3;
            }
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x67C;
        c.RA = 0x801A8114;
        RNO1_InitializeEntity(c, m);
        c.V0 = 8;
        mem.WriteU16((c.S1 + 0x54), (ushort)c.V0);
        c.V0 = 1;
        mem.WriteU16((c.S1 + 0x56), (ushort)c.V0);
        c.V0 = 0x8004;
        mem.WriteU16((c.S1 + 0x16), (ushort)c.V0);
        goto L3;
    }
    c.A0 = 4;
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32((c.V0 - 0x3848));
    c.A1 = 2;
    c.RA = 0x801A8148;
    Dispatcher.Call(c, m, c.V0);
    // Only the low 16 bits of the result count, sign-extended, so any result whose low half is
    // 0xFFFF means −1.
    c.V0 = c.V0 << 16;
    c.A1 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.A1 == c.V0) {
        c.V0 = c.A1 << 1;
        goto L1;
    }
    // ((i×3)<<2 + i)<<2 = 52i = i×0x34, added to 0x80086FEC. Index 3 gives 0x80087088.
    c.V0 = c.A1 << 1;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6FEC;
    c.S0 = c.V0 + c.V1;
    c.A0 = c.S0;
    c.V0 = mem.ReadU32((c.S1 + 0x34));
    c.V1 = 0x800000;
    // The index is kept at +0x64 and the record pointer at +0x7C, which step 2 reads back; bit
    // 0x800000 is also set in +0x34.
    mem.WriteU32((c.S1 + 0x64), (uint)c.A1);
    mem.WriteU32((c.S1 + 0x7C), (uint)c.S0);
    c.V0 = c.V0 | c.V1;
    mem.WriteU32((c.S1 + 0x34), (uint)c.V0);
    c.RA = 0x801A8198;
    RNO1_UnkPolyFunc2(c, m);
    // These record fields are written after RNO1_UnkPolyFunc2. +0x24 and +0x30 get the bytes just
    // stored at +0xC and +0x18, read back from memory.
    c.V0 = 0xE;
    c.A1 = 2;
    mem.WriteU16((c.S0 + 0x1A), (ushort)c.V0);
    c.V0 = 0x70;
    mem.WriteU8((c.S0 + 0xC), (byte)c.V0);
    c.V1 = mem.ReadU8((c.S0 + 0xC));
    c.V0 = 0x78;
    mem.WriteU8((c.S0 + 0x18), (byte)c.V0);
    c.A0 = mem.ReadU8((c.S0 + 0x18));
    c.V0 = 0xF6;
    mem.WriteU8((c.S0 + 0xD), (byte)c.V0);
    mem.WriteU8((c.S0 + 0x19), (byte)c.V0);
    c.V0 = 0xFD;
    mem.WriteU16((c.S0 + 0xE), (ushort)c.A1);
    mem.WriteU8((c.S0 + 0x25), (byte)c.V0);
    mem.WriteU8((c.S0 + 0x31), (byte)c.V0);
    mem.WriteU8((c.S0 + 0x24), (byte)c.V1);
    mem.WriteU8((c.S0 + 0x30), (byte)c.A0);
    c.V0 = mem.ReadU16((c.S1 + 0x24));
    // The word at record+0 points to a second structure. Its +0x14 and +0xA take the entity's +2
    // and +6, +0x1C and +0x1E get 4, and byte +0x2A gets 0x80.
    c.V1 = mem.ReadU32((c.S0 + 0x0U));
    mem.WriteU16((c.S0 + 0x32), (ushort)c.A1);
    mem.WriteU16((c.S0 + 0x26), (ushort)c.V0);
    c.V0 = mem.ReadU16((c.S1 + 0x2U));
    mem.WriteU16((c.V1 + 0x14), (ushort)c.V0);
    c.V1 = mem.ReadU32((c.S0 + 0x0U));
    c.V0 = mem.ReadU16((c.S1 + 0x6U));
    mem.WriteU16((c.V1 + 0xA), (ushort)c.V0);
    c.V0 = mem.ReadU32((c.S0 + 0x0U));
    c.V1 = 4;
    mem.WriteU16((c.V0 + 0x1C), (ushort)c.V1);
    c.V0 = mem.ReadU32((c.S0 + 0x0U));
    mem.WriteU16((c.V0 + 0x1E), (ushort)c.V1);
    c.V1 = mem.ReadU32((c.S0 + 0x0U));
    c.V0 = 0x80;
    mem.WriteU8((c.V1 + 0x2A), (byte)c.V0);
    // These are 8-byte rows at 0x80180CAC. Params 2 copies the words at 0x80180CBC and 0x80180CC0
    // into +0x8 and +0xC.
    c.V0 = mem.ReadU16((c.S1 + 0x30));
    c.V0 = c.V0 << 3;
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V1 = mem.ReadU32((c.At + 0xCAC));
    c.V0 = mem.ReadU16((c.S1 + 0x30));
    c.V0 = c.V0 << 3;
    mem.WriteU32((c.S1 + 0x8), (uint)c.V1);
    c.V1 = mem.ReadU16((c.S1 + 0x2C));
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V0 = mem.ReadU32((c.At + 0xCB0));
    c.V1 = c.V1 + 1;
    mem.WriteU32((c.S1 + 0xC), (uint)c.V0);
    mem.WriteU16((c.S1 + 0x2C), (ushort)c.V1);
    goto L3;
L0:
    c.S0 = mem.ReadU32((c.S1 + 0x7C));
    c.V1 = mem.ReadU32((c.S0 + 0x0U));
    c.V0 = mem.ReadU16((c.V1 + 0x1A));
    c.V0 = c.V0 + 0x180;
    mem.WriteU16((c.V1 + 0x1A), (ushort)c.V0);
    c.V1 = mem.ReadU32((c.S0 + 0x0U));
    c.V0 = mem.ReadU16((c.S1 + 0x2U));
    mem.WriteU16((c.V1 + 0x14), (ushort)c.V0);
    c.V1 = mem.ReadU32((c.S0 + 0x0U));
    c.V0 = mem.ReadU16((c.S1 + 0x6U));
    c.A0 = c.S0;
    mem.WriteU16((c.V1 + 0xA), (ushort)c.V0);
    c.RA = 0x801A82BC;
    RNO1_UnkPrimHelper(c, m);
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0xD1C;
    c.A1 = c.S1;
    c.RA = 0x801A82CC;
    RNO1_AnimateEntity(c, m);
    // A zero result from RNO1_AnimateEntity clears +0x56.
    if (c.V0 == 0) {
        mem.WriteU16((c.S1 + 0x56), (ushort)0);
    }
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0xC9C;
    c.RA = 0x801A82E8;
    RNO1_UnkCollisionFunc5(c, m);
    // Nonzero from RNO1_UnkCollisionFunc5 destroys the entity; zero lowers the word at +0xC by
    // 0x1000 on this pass.
    if (c.V0 == 0) {
        goto L2;
    }
// Step 1's −1 result joins this destroy path too.
L1:
    c.A0 = c.S1;
    c.RA = 0x801A82F8;
    DestroyEntity_rno1(c, m);
    goto L3;
L2:
    c.V0 = mem.ReadU32((c.S1 + 0xC));
    c.V0 = c.V0 - 0x1000;
    mem.WriteU32((c.S1 + 0xC), (uint)c.V0);
L3:
    c.RA = mem.ReadU32((c.SP + 0x18));
    c.S1 = mem.ReadU32((c.SP + 0x14));
    c.S0 = mem.ReadU32((c.SP + 0x10));
    c.SP = c.SP + 32;
}
    }
}
