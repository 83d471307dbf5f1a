/*
 * Runs one call's worth of work for a step-driven entity whose state lives in guest memory. The
 * entity pointer arrives in A0, and the halfword at +0x2C selects a block through a word table at
 * 0x801B4940. One family of blocks, working through S1, claims one of 31 slots in a halfword table
 * at 0x801D7024. It builds an oscillating textured primitive with sparkle primitives, then renders
 * characters into a 0xC00-byte buffer with BlitChar_no1, uploads it with LoadTPage, animates a
 * quad frame and destroys the entity. A second family works on fields off S0: it reads a two-byte
 * size header from the pointer at +0x7C, clears and renders its text, grows a box over 8 frames,
 * and destroys the entity once +0x86 passes +0x30. The S1 blocks end in a shared update at
 * L_801C76E8 that blinks the entity and spawns sparkles while the step is below 2, and always
 * moves and fades live sparkles.
 */
using Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no1 {
    /// <summary>
    /// Takes the entity address in c.A0; the step and timers persist in the entity's guest memory
    /// between calls, so each call runs a single step block and, for the S1-based blocks, the
    /// shared update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_no1(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException unless m is a PSMemory.
        PSMemory mem = (PSMemory)m;
        // Reserves an 80-byte frame: registers are saved at +0x30..+0x48, SP+0x20..+0x26 later
        // hold a RECT for ClearImage, SP+0x28 a halfword passed by address to BlitChar_no1, and
        // SP+0x10..+0x18 the stack arguments of LoadTPage.
        c.SP -= 80;
        mem.WriteU32(c.SP + 0x34, c.S1);
        // S1 keeps the entity pointer for the first family of blocks, because A0 is reused for
        // call arguments.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x48, c.RA);
        mem.WriteU32(c.SP + 0x44, c.S5);
        mem.WriteU32(c.SP + 0x40, c.S4);
        mem.WriteU32(c.SP + 0x3c, c.S3);
        mem.WriteU32(c.SP + 0x38, c.S2);
        mem.WriteU32(c.SP + 0x30, c.S0);
        // The low 15 bits of the halfword at +0x30, kept in S4, index the byte table at 0x80097964
        // and the 16-byte records behind the pointer stored at 0x8003C850.
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.V1 = mem.ReadU16(c.S1 + 0x2c);
        // Step 0 goes straight to the table. For steps 1 to 4, a nonzero byte at +0x48 forces the
        // step to 5, and steps 5 and up skip that check. Example: step 3 with +0x48 = 1 writes 5
        // to +0x2C and dispatches table entry 5.
        if (c.V1 == 0) {
            c.S4 = c.V0 & 0x7FFF;
        }
        else {
            c.S4 = c.V0 & 0x7FFF;
            c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
                goto L_CheckStep;
            }
            c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
            c.V0 = mem.ReadU8(c.S1 + 0x48);
            if (c.V0 == 0) {
                c.V0 = 0x5;
            }
            else {
                c.V0 = 0x5;
                mem.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 0x2c);
            }
        }
        // Only steps below 10 index the table; a higher step skips every step block and runs just
        // the shared update at L_801C76E8.
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
    L_CheckStep:
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_801C76E8;
        }
        c.V0 = c.V1 << 2;
        // Each table entry is one word at 0x801B4940 + step*4, and its value is matched against
        // the block addresses below.
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x4940);
        uint jumpTarget = c.V0;
        // The comparisons form a small search tree over the thirteen block addresses that this
        // method handles itself.
        if (jumpTarget <= 0x801C7410) {
            if (jumpTarget <= 0x801C70D8) {
                if (jumpTarget == 0x801C6EA8) {
                    goto L_801C6EA8;
                }
                if (jumpTarget == 0x801C7078) {
                    goto L_801C7078;
                }
                if (jumpTarget == 0x801C70D8) {
                    goto L_801C70D8;
                }
            }
            else {
                if (jumpTarget == 0x801C7298) {
                    goto L_801C7298;
                }
                if (jumpTarget == 0x801C7360) {
                    goto L_801C7360;
                }
                if (jumpTarget == 0x801C7410) {
                    goto L_801C7410;
                }
            }
        }
        else if (jumpTarget <= 0x801C7A64) {
            if (jumpTarget == 0x801C7588) {
                goto L_801C7588;
            }
            if (jumpTarget == 0x801C76E8) {
                goto L_801C76E8;
            }
            if (jumpTarget == 0x801C7A64) {
                goto L_801C7A64;
            }
        }
        else if (jumpTarget <= 0x801C7D24) {
            if (jumpTarget == 0x801C7B48) {
                goto L_801C7B48;
            }
            if (jumpTarget == 0x801C7D24) {
                goto L_801C7D24;
            }
        }
        else {
            if (jumpTarget == 0x801C7DFC) {
                goto L_801C7DFC;
            }
            if (jumpTarget == 0x801C7F00) {
                goto L_801C7F00;
            }
        }
        // A table value that matches none of the labels is handed to Dispatcher.Call, and the
        // method then returns right away.
        Dispatcher.Call(c, m, c.V0);
        return;
    // Step block: if bit 0 of this parameter's byte in the table at 0x80097964 is set, the entity
    // is destroyed at once. Otherwise InitializeEntity_no1 runs with 0x80180944 in A0.
    L_801C6EA8:
        c.V0 = c.S4 & 0xFFFF;
        c.At = 0x80090000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 0x7964);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0) {
            goto L_Destroy;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x944;
        c.S0 = 0;
        c.RA = 0x801C6ED8;
        InitializeEntity_no1(c, m);
        c.S5 = 0x801D0000;
        c.S5 = c.S5 + 0x7024;
        // Linear search over the 31 halfwords at 0x801D7024 for a zero entry. S0 counts up from 0,
        // and the shift pair sign-extends it to 16 bits before the bound check. On a hit S0 is the
        // free index; with none free the loop ends at S0 = 31.
        c.V0 = c.S0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S0 + 0x1;
                goto L_SlotFound;
            }
            c.V0 = c.S0 + 0x1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 31) ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
    L_SlotFound:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // Finding no free slot (S3 = 31) or a failed allocation leaves the step at 0 and returns,
        // so the whole setup is tried again on the next call.
        c.V0 = (uint)(((int)c.S3 < 31) ? 1 : 0);
        if (c.V0 == 0) {
            c.A0 = 0x4;
        }
        else {
            c.A0 = 0x4;
            // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 7. Its
            // 16-bit result, sign-extended into S2, is a primitive index, and -1 means failure.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x7;
            c.RA = 0x801C6F3C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 != c.V0) {
                c.V1 = 0x800000;
                goto L_SetupPrims;
            }
            c.V1 = 0x800000;
        }
        mem.WriteU16(c.S1 + 0x2c, (ushort)0);
        goto L_Return;
    // Records the primitive index in +0x64 and the slot in +0x8C, sets flag 0x800000 in +0x34, and
    // marks the slot busy by writing 0x10 into it.
    L_SetupPrims:
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        mem.WriteU32(c.S1 + 0x64, c.S2);
        mem.WriteU16(c.S1 + 0x8c, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // Reads the halfwords at +8 and +0xA of this parameter's 16-byte record and passes them,
        // with the slot in A2, to the routine whose address is stored at 0x8003C82C.
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 0x37B0);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 0x8);
        c.A1 = mem.ReadU16(c.V0 + 0xA);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S3;
        c.RA = 0x801C6FA8;
        Dispatcher.Call(c, m, c.V0);
        // Primitive entries are 0x34 bytes apart from 0x80086FEC, since ((i*2+i)*4+i)*4 = 52*i.
        // Example: index 3 gives 0x80086FEC + 0x9C = 0x80087088. Here A2 is the entry itself; each
        // primitive's first word links to the next, and 0 ends the chain.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0) {
            c.A3 = 0;
        }
        else {
            c.A3 = 0;
            // Texture coordinates come from the slot: bits 0-2 pick a 16-unit column and bits 3-4
            // a 16-unit row from 0x80. Example: slot 10 gives u from 0x21 to 0x2F, v from 0x91 to
            // 0x9F, and CLUT value 0x1D0 + 10 = 0x1DA.
            c.T3 = 0x8;
            c.T2 = 0x1A;
            c.T1 = c.S0 + 0x1D0;
            c.V1 = c.S0;
            c.V0 = c.V1 & 0x7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 0x1;
            c.A1 = c.V0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            while (true) {
                Interrupts.Poll(c, m);
                // Only the first primitive gets this texture and mode 6. Each later one gets mode
                // 8, which the sparkle code treats as free, and every primitive gets priority 0x7E
                // at +0x26.
                if (c.A3 == 0) {
                    c.V0 = 0x6;
                }
                else {
                    c.V0 = 0x6;
                    mem.WriteU16(c.A2 + 0x32, (ushort)c.T3);
                    goto L_NextPrim;
                }
                mem.WriteU16(c.A2 + 0x1A, (ushort)c.T2);
                mem.WriteU16(c.A2 + 0xE, (ushort)c.T1);
                mem.WriteU8(c.A2 + 0x24, (byte)c.T0);
                mem.WriteU8(c.A2 + 0xC, (byte)c.T0);
                mem.WriteU8(c.A2 + 0x30, (byte)c.A1);
                mem.WriteU8(c.A2 + 0x18, (byte)c.A1);
                mem.WriteU8(c.A2 + 0x19, (byte)c.A0);
                mem.WriteU8(c.A2 + 0xD, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x31, (byte)c.V1);
                mem.WriteU8(c.A2 + 0x25, (byte)c.V1);
                mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            L_NextPrim:
                c.V0 = 0x7E;
                mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 == 0) {
                    break;
                }
                c.A3 = c.A3 + 0x1;
            }
            c.A3 = c.A3 + 0x1;
        }
        // Motion setup for the next step: +0x4 gets 0x8000, +0xC starts at 0x4000, the countdown
        // +0x90 at 64, and the per-frame delta +0x94 at -0x200.
        c.V0 = 0xFFFF8000;
        mem.WriteU16(c.S1 + 0x4, (ushort)c.V0);
        c.V0 = (uint)0x4000;
        mem.WriteU32(c.S1 + 0xC, c.V0);
        c.V0 = (uint)0x40;
        mem.WriteU16(c.S1 + 0x90, (ushort)c.V0);
        c.V0 = 0xFFFFFE00;
        mem.WriteU32(c.S1 + 0x94, c.V0);
        goto L_801C76E8;
    // Step block: adds +0x94 to +0xC on each call and flips the sign of +0x94 whenever the
    // 64-frame countdown +0x90 reaches zero. Example: from 0x4000, 64 frames of -0x200 reach
    // -0x4000, then 64 frames of +0x200 bring it back to 0x4000.
    L_801C7078:
        c.V0 = mem.ReadU32(c.S1 + 0xC);
        c.V1 = mem.ReadU16(c.S1 + 0x90);
        c.A0 = mem.ReadU32(c.S1 + 0x94);
        c.V1 = c.V1 - 0x1;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 0x90, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFF;
        if (c.V1 != 0) {
            mem.WriteU32(c.S1 + 0xC, c.V0);
        }
        else {
            mem.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 0x94);
            c.V1 = 0x40;
            mem.WriteU16(c.S1 + 0x90, (ushort)c.V1);
            c.V0 = (uint)0 - c.V0;
            mem.WriteU32(c.S1 + 0x94, c.V0);
        }
        // After MoveEntity_no1, the slot at 0x801D7024 + 2*(+0x8C) is rewritten to 0x10 on every
        // call, so it stays marked busy while this step runs.
        c.RA = 0x801C70B8;
        MoveEntity_no1(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x8C);
        c.V1 = 0x10;
        c.V0 = c.V0 << 1;
        c.At = 0x801D0000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 0x7024, (ushort)c.V1);
        goto L_801C76E8;
    // Step block: calls the routine stored at 0x8003C848 with the parameter and 0x2000, then
    // clears a 64 by 16 area at (0, 0x100) to zero through ClearImage, using the RECT built at
    // SP+0x20.
    L_801C70D8:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x2000;
        c.RA = 0x801C70F4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)((c.S0 < 0x16) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.SP + 0x20;
        }
        else {
            c.A0 = c.SP + 0x20;
            c.V0 = (uint)((c.S0 < 0x14) ? 1 : 0);
            if (c.V0 == 0) {
                c.A1 = 0;
                goto L_ClearImage;
            }
            c.A1 = 0;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At + 0x7964);
            c.V0 = c.V0 ^ 0x2;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            mem.WriteU8(c.At + 0x7964, (byte)c.V0);
        }
        c.A1 = 0;
    L_ClearImage:
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = 0x100;
        mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
        c.V0 = 0x40;
        mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU16(c.SP + 0x20, (ushort)0);
        mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
        c.RA = 0x801C7168;
        SoTN_main.ClearImage(c, m);
        // Rebuilds three primitives starting at the entry itself. The first (type 6, mode 8) is
        // textured from CLUT 0x1A1; the second and third (type 3, mode 0x11, priority 0x1FD) put
        // all four corners at (0x80, 0xA7) with zero colour bytes.
        c.A3 = 0;
        c.T0 = 0x10;
        c.A0 = 0x80;
        c.V1 = mem.ReadU32(c.S1 + 0x64);
        c.A1 = 0xA7;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0) {
                c.V0 = 0x3;
            }
            else {
                c.V0 = 0x3;
                c.V0 = 0x6;
                mem.WriteU8(c.A2 + 0x7, (byte)c.V0);
                c.V0 = 0xA0;
                mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
                c.V0 = 0xF0;
                mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
                c.V0 = 0x1A1;
                mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);
                c.V0 = 0x1FE;
                mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                c.V0 = 0x8;
                mem.WriteU16(c.A2 + 0x1A, (ushort)c.T0);
                mem.WriteU16(c.A2 + 0x8, (ushort)c.T0);
                mem.WriteU8(c.A2 + 0xC, (byte)0);
                mem.WriteU8(c.A2 + 0xD, (byte)0);
                mem.WriteU8(c.A2 + 0x19, (byte)c.T0);
                goto L_StorePrimFlags;
            }
            mem.WriteU8(c.A2 + 0x7, (byte)c.V0);
            c.V0 = 0x1;
            mem.WriteU16(c.A2 + 0x2C, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x8, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
            mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
            mem.WriteU16(c.A2 + 0x16, (ushort)c.A1);
            mem.WriteU16(c.A2 + 0xA, (ushort)c.A1);
            mem.WriteU8(c.A2 + 0x28, (byte)0);
            mem.WriteU8(c.A2 + 0x1C, (byte)0);
            mem.WriteU8(c.A2 + 0x10, (byte)0);
            mem.WriteU8(c.A2 + 0x4, (byte)0);
            mem.WriteU8(c.A2 + 0x29, (byte)0);
            mem.WriteU8(c.A2 + 0x1D, (byte)0);
            mem.WriteU8(c.A2 + 0x11, (byte)0);
            mem.WriteU8(c.A2 + 0x5, (byte)0);
            mem.WriteU8(c.A2 + 0x2A, (byte)0);
            mem.WriteU8(c.A2 + 0x1E, (byte)0);
            mem.WriteU8(c.A2 + 0x12, (byte)0);
            // A3 = 1 then fills colour bytes +6, +0x12, +0x1E and +0x2A with 0x80, while A3 = 2
            // fills +5, +0x11, +0x1D and +0x29 instead.
            if (c.A3 != c.V0) {
                mem.WriteU8(c.A2 + 0x6, (byte)0);
            }
            else {
                mem.WriteU8(c.A2 + 0x6, (byte)0);
                mem.WriteU8(c.A2 + 0x2A, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x1E, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x12, (byte)c.A0);
                mem.WriteU8(c.A2 + 0x6, (byte)c.A0);
                goto L_FinishPrim;
            }
            mem.WriteU8(c.A2 + 0x29, (byte)c.A0);
            mem.WriteU8(c.A2 + 0x1D, (byte)c.A0);
            mem.WriteU8(c.A2 + 0x11, (byte)c.A0);
            mem.WriteU8(c.A2 + 0x5, (byte)c.A0);
        L_FinishPrim:
            c.V0 = 0x1FD;
            mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
            c.V0 = 0x11;
        L_StorePrimFlags:
            mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 0x1;
            c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
        }
        while (c.V0 != 0);
        // Joins L_StoreStep, which writes the step plus one back to +0x2C.
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 0x1;
        goto L_StoreStep;
    // Step block: zeroes 0xC00 bytes at 0x8007EFE4, with A3 counting 0xBFF down to -1, before
    // characters are drawn into that buffer.
    L_801C7298:
        c.S0 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 0x101C;
        c.V0 = c.S3;
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32(c.A0 + 0x2338);
        c.A3 = 0xBFF;
        mem.WriteU16(c.SP + 0x28, (ushort)0);
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, (byte)0);
            c.A3 = c.A3 - 0x1;
            if ((int)c.A3 < 0) {
                break;
            }
            c.V0 = c.V0 + 0x1;
        }
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.SP + 0x28, (ushort)0);
        c.S2 = c.S4 << 4;
        // Renders two zero-terminated strings in turn: first the one whose pointer is stored at
        // 0x80182338, then the one pointed to by the first word of this parameter's 16-byte
        // record. S0 tells which string is running. BlitChar_no1 gets SP+0x28, the buffer and
        // 0xC0, and returns the next read position in V0.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0) {
                c.A1 = c.SP + 0x28;
            }
            else {
                c.A1 = c.SP + 0x28;
                if (c.S0 != 0) {
                    c.S0 = 0x1;
                    break;
                }
                c.S0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37B0);
                c.V0 = c.S2 + c.V0;
                c.A0 = mem.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xC0;
            c.RA = 0x801C7310;
            BlitChar_no1(c, m);
            c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage, passing 0x100, 0x180 and 0x10 as stack arguments. It
        // then stores the final halfword at SP+0x28 in +0x7E, zeroes the timer +0x7C and advances
        // the step.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 0x100;
        mem.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = 0x180;
        mem.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = 0x10;
        mem.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x801C7344;
        SoTN_main.LoadTPage(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        mem.WriteU16(c.S1 + 0x7C, (ushort)0);
        c.V1 = mem.ReadU16(c.SP + 0x28);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x7E, (ushort)c.V1);
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L_801C76E8;
    // Step block for the two primitives after the entry: each call moves one pair of corner x
    // values 3 apart each way, and +0x16/+0x2E by 4 and 2 in opposite directions. After 8 frames
    // (L_AdvanceTimer) each pair has widened by 48.
    L_801C7360:
        c.V1 = mem.ReadU32(c.S1 + 0x64);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 0x6FEC);
        do {
            Interrupts.Poll(c, m);
            if (c.A3 == 0) {
                c.A0 = mem.ReadU16(c.A2 + 0x16);
                c.A1 = mem.ReadU16(c.A2 + 0x2E);
                c.V0 = mem.ReadU16(c.A2 + 0x20);
                c.V1 = mem.ReadU16(c.A2 + 0x2C);
                c.A0 = c.A0 - 0x4;
                c.A1 = c.A1 + 0x2;
                c.V0 = c.V0 - 0x3;
                c.V1 = c.V1 + 0x3;
                mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
            }
            else {
                c.A0 = mem.ReadU16(c.A2 + 0x16);
                c.A1 = mem.ReadU16(c.A2 + 0x2E);
                c.V0 = mem.ReadU16(c.A2 + 0x8);
                c.V1 = mem.ReadU16(c.A2 + 0x14);
                c.A0 = c.A0 - 0x2;
                c.A1 = c.A1 + 0x4;
                c.V0 = c.V0 - 0x3;
                c.V1 = c.V1 + 0x3;
                mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0x14, (ushort)c.V1);
            }
            mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0xA, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
            mem.WriteU16(c.A2 + 0x22, (ushort)c.A1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 0x1;
            c.V0 = (uint)(((int)c.A3 < 2) ? 1 : 0);
        }
        while (c.V0 != 0);
        goto L_AdvanceTimer;
    // Step block driven by the timer t at +0x7C (0 to 7). V1 = 12*(t+1) gives outer x values 0x80
    // plus or minus V1, and A0 = 120*t/7 gives inner x values 0x68 + A0 and 0x98 - A0.
    L_801C7410:
        c.A3 = 0;
        c.A2 = 0x92490000;
        c.A1 = mem.ReadU16(c.S1 + 0x7C);
        c.A2 = c.A2 | 0x2493;
        c.V0 = c.A1 + 0x1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        // A signed multiply by 0x92492493 keeps the high word. Adding A0 back, shifting right by 2
        // and subtracting the sign bit divides by 7, rounding toward zero. Example: t = 1 gives A0
        // = 120, HI = -52, and (-52 + 120) >> 2 = 17.
        long multTemp;
        multTemp = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)multTemp;
        c.HI = (uint)(multTemp >> 32);
        c.V0 = 0x80;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = mem.ReadU32(c.S1 + 0x64);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 0x6FEC);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        // For three primitives after the entry: the first puts the outer values in +0x8/+0x14 and
        // the inner ones in +0x20/+0x2C, and the others swap that layout. Vertical values come
        // from 8-entry halfword tables at 0x8018233C to 0x8018236C indexed by 2*t plus 0xA7. At t
        // = 7 both pairs are 0x20 and 0xE0.
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0) {
                c.V0 = c.A0 + 0x68;
            }
            else {
                c.V0 = c.A0 + 0x68;
                mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 0x14, (ushort)c.T1);
                mem.WriteU16(c.A2 + 0x8, (ushort)c.T0);
                mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 0x234C);
                c.V0 = c.V0 + 0xA7;
                mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A2 + 0x2A);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 0x233C);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                goto L_StoreBottom;
            }
            mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);
            c.V0 = 0x98;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            mem.WriteU16(c.A2 + 0x2C, (ushort)c.T1);
            mem.WriteU16(c.A2 + 0x20, (ushort)c.T0);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V0 = mem.ReadU16(c.At + 0x235C);
            c.V0 = c.V0 + 0xA7;
            mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.A2 + 0x11);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU16(c.At + 0x236C);
            c.V0 = c.V0 - 0x10;
            c.V1 = c.V1 + 0xA7;
            mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
            mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
        L_StoreBottom:
            mem.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
            mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 0x1;
            c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
        }
        while (c.V0 != 0);
    // Shared timer: +0x7C counts calls, and on the 8th it is zeroed and the step advances. Until
    // then control goes to the shared update.
    L_AdvanceTimer:
        c.V0 = mem.ReadU16(c.S1 + 0x7C);
        c.V1 = 0x8;
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1) {
            goto L_801C76E8;
        }
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        mem.WriteU16(c.S1 + 0x7C, (ushort)0);
        c.V0 = c.V0 + 0x1;
    L_StoreStep:
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L_801C76E8;
    // Step block: shows the entry primitive (+0x32 = 0), sets its +0x8 to 0x80 minus the value
    // kept in +0x7E, and counts +0x7C. The entity is destroyed on the call that brings the count
    // to 0x61, the 97th since it was zeroed.
    L_801C7588:
        c.V1 = mem.ReadU32(c.S1 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 0x7E);
        c.V0 = 0x80;
        mem.WriteU16(c.A2 + 0x32, (ushort)0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 0x8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x7C);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x7C);
        c.V0 = (uint)((c.V0 < 0x61) ? 1 : 0);
        if (c.V0 != 0) {
            goto L_801C76E8;
        }
    // DestroyEntity_no1 receives the entity pointer, and the method then leaves through the normal
    // exit.
    L_Destroy:
        c.A0 = c.S1;
        c.RA = 0x801C75F0;
        DestroyEntity_no1(c, m);
        goto L_Return;
    // Reached from the free-slot scan with A2 on a mode-8 primitive. It becomes a 12 by 12 quad
    // around the entity's +0x2/+0x6 values, plus offsets from the tables at 0x8018237C and
    // 0x8018238C picked by the low 3 bits of +0x82. All colour bytes become 0x80, the counter byte
    // +0x13 becomes 0, and the mode becomes 0x37.
    L_SpawnSparkle:
        Interrupts.Poll(c, m);
        c.V0 = 0x1A;
        mem.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
        c.V0 = 0x1B1;
        mem.WriteU16(c.A2 + 0xE, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU8(c.A2 + 0x30, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x18, (byte)c.V0);
        c.V0 = 0x50;
        mem.WriteU8(c.A2 + 0x19, (byte)c.V0);
        mem.WriteU8(c.A2 + 0xD, (byte)c.V0);
        c.V0 = 0x60;
        mem.WriteU8(c.A2 + 0x24, (byte)0);
        mem.WriteU8(c.A2 + 0xC, (byte)0);
        mem.WriteU8(c.A2 + 0x31, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x25, (byte)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 0x82);
        c.S0 = mem.ReadU16(c.S1 + 0x2);
        c.V1 = c.V1 & 0x7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 0x237C);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 0x6;
        c.V0 = c.V0 + 0x6;
        mem.WriteU16(c.A2 + 0x20, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x8, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
        mem.WriteU16(c.A2 + 0x14, (ushort)c.V0);
        c.S0 = mem.ReadU16(c.S1 + 0x6);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 0x238C);
        c.V0 = 0x80;
        mem.WriteU8(c.A2 + 0x28, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x1C, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x10, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x4, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x29, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x1D, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x11, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 0x6;
        c.V1 = c.V1 + 0x6;
        mem.WriteU16(c.A2 + 0x16, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0xA, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
        mem.WriteU16(c.A2 + 0x22, (ushort)c.V1);
        mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
        mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
        c.V0 = 0x7F;
        mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
        c.V0 = 0x37;
        mem.WriteU8(c.A2 + 0x13, (byte)0);
        mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
        goto L_ResetSparkleTimer;
    // Shared update. While the step is 0 or 1 it calls BlinkItem_no1 with the halfword at
    // 0x8003C998 and may spawn a sparkle; later steps go straight to moving the existing sparkles.
    L_801C76E8:
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
        if (c.V0 == 0) {
            goto L_UpdateSparkles;
        }
        c.A1 = 0x80040000;
        c.A1 = mem.ReadU16(c.A1 - 0x3668);
        c.A0 = c.S1;
        c.RA = 0x801C770C;
        BlinkItem_no1(c, m);
        // Follows three links from the entry (A3 counts 2, 1, 0), so A2 lands on the fourth
        // primitive, where sparkle scanning starts.
        c.V0 = mem.ReadU32(c.S1 + 0x64);
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 0x1;
        }
        while ((int)c.A3 >= 0);
        // Spawning is paced by +0x80: while it is nonzero it is decremented. At zero the next four
        // primitives are scanned for mode 8 and the first match is set up; either way +0x80 is
        // reset to 4 and +0x82 advances. So a spawn is tried once every 5 calls.
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        if (c.V0 != 0) {
            c.A3 = 0;
            goto L_DecSparkleTimer;
        }
        c.A3 = 0;
        c.V1 = 0x8;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 0x32);
            if (c.V0 == c.V1) {
                c.A3 = c.A3 + 0x1;
                goto L_SpawnSparkle;
            }
            c.A3 = c.A3 + 0x1;
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = (uint)(((int)c.A3 < 4) ? 1 : 0);
        }
        while (c.V0 != 0);
    L_ResetSparkleTimer:
        c.V0 = mem.ReadU16(c.S1 + 0x82);
        c.V1 = 0x4;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        goto L_UpdateSparkles;
    L_DecSparkleTimer:
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
    // Walks from the fourth primitive to the end of the chain, moving and fading each one not in
    // mode 8.
    L_UpdateSparkles:
        c.V0 = mem.ReadU32(c.S1 + 0x64);
        c.A3 = 0x2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 0x1;
        }
        while ((int)c.A3 >= 0);
        if (c.A2 == 0) {
            c.A3 = 0x8;
        }
        else {
            c.A3 = 0x8;
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 0x32);
                // When +0x13 & 3 is nonzero (three passes in four), +0x16 and +0x2E drop by one
                // and their old values go to +0xA and +0x22. On the other passes +0x2E/+0x22 drop
                // by two, +0x20 rises by one and +0x2C drops by one, and the old values go to the
                // partner corners.
                if (c.V0 != c.A3) {
                    c.V0 = mem.ReadU8(c.A2 + 0x13);
                    c.V0 = c.V0 & 0x3;
                    if (c.V0 != 0) {
                        c.V1 = mem.ReadU16(c.A2 + 0x16);
                        c.A0 = mem.ReadU16(c.A2 + 0x2E);
                        c.V0 = c.V1 - 0x1;
                        mem.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                        c.V0 = c.A0 - 0x1;
                        mem.WriteU16(c.A2 + 0xA, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 0x22, (ushort)c.A0);
                    }
                    else {
                        c.V0 = mem.ReadU16(c.A2 + 0x2E);
                        c.V1 = mem.ReadU16(c.A2 + 0x20);
                        c.A0 = mem.ReadU16(c.A2 + 0x2C);
                        c.V0 = c.V0 - 0x2;
                        mem.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                        c.V0 = c.V1 + 0x1;
                        mem.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                        c.V0 = c.A0 - 0x1;
                        mem.WriteU16(c.A2 + 0x8, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                    }
                    // Each pass lowers the three colour bytes read from +0x28..+0x2A by 6 and
                    // writes them to all four corners, then bumps +0x13. When +0x13 reaches 0x11
                    // the primitive goes back to mode 8. Example: from 0x80, after 17 passes the
                    // colour is 128 - 102 = 26 and the slot is free.
                    c.V1 = mem.ReadU8(c.A2 + 0x28);
                    c.A0 = mem.ReadU8(c.A2 + 0x29);
                    c.V0 = mem.ReadU8(c.A2 + 0x13);
                    c.V1 = c.V1 - 0x6;
                    c.V0 = c.V0 + 0x1;
                    mem.WriteU8(c.A2 + 0x13, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 0x2A);
                    c.A1 = mem.ReadU8(c.A2 + 0x13);
                    c.A0 = c.A0 - 0x6;
                    mem.WriteU8(c.A2 + 0x28, (byte)c.V1);
                    mem.WriteU8(c.A2 + 0x1C, (byte)c.V1);
                    mem.WriteU8(c.A2 + 0x10, (byte)c.V1);
                    mem.WriteU8(c.A2 + 0x4, (byte)c.V1);
                    mem.WriteU8(c.A2 + 0x29, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x1D, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x11, (byte)c.A0);
                    mem.WriteU8(c.A2 + 0x5, (byte)c.A0);
                    c.V0 = c.V0 - 0x6;
                    c.A1 = (uint)((c.A1 < 0x11) ? 1 : 0);
                    mem.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x12, (byte)c.V0);
                    if (c.A1 != 0) {
                        mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
                    }
                    else {
                        mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
                        mem.WriteU16(c.A2 + 0x32, (ushort)c.A3);
                    }
                }
                c.A2 = mem.ReadU32(c.A2);
            }
            while (c.A2 != 0);
        }
    // Normal exit: reloads RA and S0-S5 from the frame and releases the 80 bytes.
    L_Return:
        c.RA = mem.ReadU32(c.SP + 0x48);
        c.S5 = mem.ReadU32(c.SP + 0x44);
        c.S4 = mem.ReadU32(c.SP + 0x40);
        c.S3 = mem.ReadU32(c.SP + 0x3C);
        c.S2 = mem.ReadU32(c.SP + 0x38);
        c.S1 = mem.ReadU32(c.SP + 0x34);
        c.S0 = mem.ReadU32(c.SP + 0x30);
        c.SP = c.SP + 80;
        return;
    // First block of the S0-based family: runs InitializeEntity_no1 with the same table address,
    // sets 0x10000 and toggles 0x8000000 in +0x34, and sets +0x30 to 0x60 when it is zero.
    L_801C7A64:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x944;
        c.RA = 0x801C7A74;
        InitializeEntity_no1(c, m);
        c.V1 = 0x10000;
        c.V0 = mem.ReadU32(c.S0 + 0x34);
        c.A0 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0) {
            mem.WriteU32(c.S0 + 0x34, c.V0);
        }
        else {
            mem.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x60;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        }
        // Requests primitives from the routine stored at 0x8003C7B8 with A0 = 4 and A1 = 3. On -1
        // the step goes back to 0, so the request repeats on the next call; on success every
        // primitive in the chain gets mode 8 and flag 0x800000 is set.
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x3;
        c.RA = 0x801C7AB4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        }
        else {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)0);
            goto L_ReturnAlt;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000;
        mem.WriteU32(c.S0 + 0x64, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0) {
            mem.WriteU32(c.S0 + 0x34, c.V0);
        }
        else {
            mem.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x8;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                c.A1 = mem.ReadU32(c.A1);
            }
            while (c.A1 != 0);
        }
        // +0x7C holds a byte pointer here. Its first two bytes are copied into +0x80 and +0x82,
        // and the pointer moves past them to the text that follows; later blocks use these two
        // bytes as the image's horizontal and vertical sizes.
        c.A0 = mem.ReadU32(c.S0 + 0x7C);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x7C);
        c.V1 = mem.ReadU8(c.A0 + 0x1);
        c.V0 = c.V0 + 0x2;
        mem.WriteU32(c.S0 + 0x7C, c.V0);
        mem.WriteU16(c.S0 + 0x82, (ushort)c.V1);
        goto L_ReturnAlt;
    L_801C7B48:
        c.A0 = c.SP + 0x20;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
        c.V0 = 0x40;
        mem.WriteU16(c.SP + 0x20, (ushort)0);
        mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x82);
        c.A3 = 0;
        mem.WriteU16(c.SP + 0x26, (ushort)c.V0);
        c.RA = 0x801C7B78;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0) {
            c.A2 = 0;
        }
        else {
            c.A2 = 0;
            c.A0 = 0x80;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 != 0) {
                    c.V0 = 0x3;
                }
                else {
                    c.V0 = 0x3;
                    c.V0 = 0x6;
                    mem.WriteU8(c.A1 + 0x7, (byte)c.V0);
                    c.V0 = 0x10;
                    mem.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 0x80);
                    c.V1 = mem.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 0x8, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 + 0x82);
                    c.V1 = mem.ReadU16(c.S0 + 0x6);
                    mem.WriteU8(c.A1 + 0xC, (byte)0);
                    mem.WriteU8(c.A1 + 0xD, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 0xA, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S0 + 0x80);
                    mem.WriteU8(c.A1 + 0x18, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S0 + 0x82);
                    c.V0 = 0x1A1;
                    mem.WriteU16(c.A1 + 0xE, (ushort)c.V0);
                    c.V0 = 0x1FD;
                    mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                    c.V0 = 0x8;
                    mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                    mem.WriteU8(c.A1 + 0x19, (byte)c.V1);
                    goto L_NextMessagePrim;
                }
                mem.WriteU8(c.A1 + 0x7, (byte)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 0x80);
                c.V0 = mem.ReadU16(c.S0 + 0x2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 0x4;
                mem.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 0x80);
                c.V0 = mem.ReadU16(c.S0 + 0x2);
                mem.WriteU8(c.A1 + 0x28, (byte)0);
                mem.WriteU8(c.A1 + 0x1C, (byte)0);
                mem.WriteU8(c.A1 + 0x10, (byte)0);
                mem.WriteU8(c.A1 + 0x4, (byte)0);
                mem.WriteU8(c.A1 + 0x29, (byte)0);
                mem.WriteU8(c.A1 + 0x1D, (byte)0);
                mem.WriteU8(c.A1 + 0x11, (byte)0);
                mem.WriteU8(c.A1 + 0x5, (byte)0);
                mem.WriteU8(c.A1 + 0x2A, (byte)0);
                mem.WriteU8(c.A1 + 0x1E, (byte)0);
                mem.WriteU8(c.A1 + 0x12, (byte)0);
                mem.WriteU8(c.A1 + 0x6, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x4;
                mem.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = 0x1;
                if (c.A2 == c.V0) {
                    c.V1 = mem.ReadU16(c.S0 + 0x82);
                    c.V0 = mem.ReadU16(c.S0 + 0x6);
                    mem.WriteU8(c.A1 + 0x2A, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x1E, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x12, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4;
                }
                else {
                    c.V1 = mem.ReadU16(c.S0 + 0x82);
                    c.V0 = mem.ReadU16(c.S0 + 0x6);
                    mem.WriteU8(c.A1 + 0x29, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x1D, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x11, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4;
                }
                mem.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                c.V0 = 0x1FC;
                mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                c.V0 = 0x11;
                mem.WriteU16(c.A1 + 0x32, (ushort)c.V0);
            L_NextMessagePrim:
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.A2 = c.A2 + 0x1;
        }
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 0x1;
        goto L_StoreStepAlt;
    // Step block: zeroes (+0x80 / 2) * +0x82 bytes of the buffer at 0x8007EFE4, or nothing when
    // that product is not positive. Example: 64 by 16 clears 512 bytes.
    L_801C7D24:
        c.V0 = mem.ReadU16(c.S0 + 0x80);
        c.V1 = mem.ReadU16(c.S0 + 0x82);
        c.V0 = c.V0 >> 1;
        long multTemp2;
        multTemp2 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)multTemp2;
        c.HI = (uint)(multTemp2 >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x101C;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 0x7C);
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0) {
            mem.WriteU16(c.SP + 0x28, (ushort)0);
        }
        else {
            mem.WriteU16(c.SP + 0x28, (ushort)0);
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, (byte)0);
                c.V0 = mem.ReadU16(c.S0 + 0x80);
                c.V1 = mem.ReadU16(c.S0 + 0x82);
                c.V0 = c.V0 >> 1;
                long multTemp3;
                multTemp3 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)multTemp3;
                c.HI = (uint)(multTemp3 >> 32);
                c.A2 = c.A2 + 0x1;
                c.V0 = c.LO;
                c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 0x1;
            }
            c.S1 = c.S1 + 0x1;
            c.S1 = c.S2;
        }
        // Renders the text after the header. Byte 0 ends it; byte 1 resets the halfword at SP+0x28
        // and moves the destination to buffer + 8 * (+0x80). Any other byte goes to BlitChar_no1
        // with the current destination and +0x80 / 2 in A3.
        c.S3 = 0x1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0) {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 0x28;
            }
            else {
                c.A1 = c.SP + 0x28;
                c.V0 = mem.ReadU16(c.S0 + 0x80);
                c.A0 = c.A0 + 0x1;
                mem.WriteU16(c.SP + 0x28, (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 0x80);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801C7DC4;
            BlitChar_no1(c, m);
            c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage (stack arguments 0x180, +0x80 and +0x82), then resets
        // +0x86 and advances the step.
        c.A0 = c.S2;
        c.V0 = 0x180;
        mem.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x80);
        c.A2 = 0;
        mem.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 0x82);
        c.A3 = 0;
        mem.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x801C7DF4;
        SoTN_main.LoadTPage(c, m);
        goto L_NextStepReset;
    // Step block: +0x86 counts calls k, and d = (+0x82 + 8) * k / 8. The first primitive's
    // +0x22/+0x2E become its +0xA plus d, and the others' +0xA/+0x16 become their +0x22 minus d.
    // Example: +0x82 = 16 gives d = 3 at k = 1 and 24 at k = 8, when the step advances.
    L_801C7DFC:
        c.V0 = mem.ReadU16(c.S0 + 0x86);
        c.V1 = mem.ReadU32(c.S0 + 0x64);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S0 + 0x86, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 0x6FEC);
        if (c.A1 == 0) {
            c.A2 = 0;
        }
        else {
            c.A2 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 == 0) {
                    c.V0 = mem.ReadU16(c.S0 + 0x82);
                    c.V1 = mem.ReadU16(c.S0 + 0x86);
                    c.V0 = c.V0 + 0x8;
                    long multTemp4;
                    multTemp4 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)multTemp4;
                    c.HI = (uint)(multTemp4 >> 32);
                    c.V0 = c.LO;
                    // Adding 7 before the arithmetic shift makes the division by 8 round toward
                    // zero for negative products.
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 0x7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 0xA);
                    c.A0 = mem.ReadU8(c.A1 + 0x12);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x10;
                    mem.WriteU16(c.A1 + 0x2E, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 0x22, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 0x12, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x6, (byte)c.A0);
                }
                else {
                    c.V0 = mem.ReadU16(c.S0 + 0x82);
                    c.V1 = mem.ReadU16(c.S0 + 0x86);
                    c.V0 = c.V0 + 0x8;
                    long multTemp5;
                    multTemp5 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)multTemp5;
                    c.HI = (uint)(multTemp5 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 0x7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 0x22);
                    c.A0 = mem.ReadU8(c.A1 + 0x29);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10;
                    mem.WriteU16(c.A1 + 0x16, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 0xA, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 0x29, (byte)c.A0);
                    mem.WriteU8(c.A1 + 0x1D, (byte)c.A0);
                }
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.A2 = c.A2 + 0x1;
        }
        c.V1 = mem.ReadU16(c.S0 + 0x86);
        c.V0 = 0x8;
        if (c.V1 != c.V0) {
            goto L_ReturnAlt;
        }
    L_NextStepReset:
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        mem.WriteU16(c.S0 + 0x86, (ushort)0);
        c.V0 = c.V0 + 0x1;
    L_StoreStepAlt:
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto L_ReturnAlt;
    // Last step: sets mode 0 on the entry primitive (0x6FEC + 0x32 = 0x701E) and counts +0x86. The
    // entity is destroyed once +0x86 exceeds +0x30, so with 0x60 that happens on the 97th call.
    L_801C7F00:
        c.V1 = mem.ReadU32(c.S0 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 0x701E, (ushort)0);
        c.V0 = mem.ReadU16(c.S0 + 0x86);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S0 + 0x86, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 0x86);
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801C7F58;
            DestroyEntity_no1(c, m);
        }
    // Exit used by the S0-based blocks; it releases the same 80-byte frame.
    L_ReturnAlt:
        c.RA = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 80;
    }
}
