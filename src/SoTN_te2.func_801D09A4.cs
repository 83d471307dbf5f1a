/*
 * Runs one update of an entity whose pointer arrives in A0, choosing its behavior from the 16-bit
 * step at +0x2C through an address table in emulated memory. The step's table word is a code
 * address, which is matched against a fixed set of handler labels in this method; an address with
 * no match is passed to Dispatcher.Call instead. Handlers advance the step, a counter at +0x80 and
 * a substep at +0x2E, spawn further entities, and take or release a 52-byte record from the array
 * at 0x80086A9C, whose index and address the entity keeps at +0x64 and +0x7C. Registers are saved
 * in a stack frame on entry, S1 holds the entity pointer for the whole call, and handlers leave
 * through one of two shared exit blocks.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D09A4(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException when m is any other IMemory implementation, so
        // callers must pass a PSMemory.
        var mem = (PSMemory)m;
        // Scratch for emulating the 32x32-to-64-bit multiplies whose halves land in HI and LO.
        // unsignedProduct serves the unsigned form and product the signed one.
        ulong unsignedProduct;
        long product;
        // Reserves a 0x28-byte frame and saves S0 to S4 and RA so handlers can use them freely.
        // The entity pointer is moved from A0 into S1 because A0 is overwritten by almost every
        // call argument below.
        c.SP = c.SP - 0x28u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 36u, c.RA);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 16u, c.S0);
        // When bit 0x100 of the 32-bit flags at +0x34 is set, a step below 10 is raised to 10 and
        // a step of 10 or more is left alone. For example, step 3 becomes 10 and step 12 stays 12.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 < 0xau ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 0xau;
            } else {
                c.V0 = 0xau;
                mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            }
        }
        // Steps 17 and above run no handler and go straight to the common exit. Otherwise the step
        // times 4 indexes a word table at 0x801C1084, so step 5 reads the word at 0x801C1098.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 0x11u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto jump_to_label_to_break;
        }
        c.V0 = c.V1 << 2;
        c.At = (uint)(0x801C0000);
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1084u);
        // The loaded word is compared in a binary search over the fixed handler addresses. A match
        // for 0x801D15D4 jumps straight to the exit, so that step does nothing.
        uint v0_lookup = c.V0;
        if (v0_lookup <= 0x801D1498u) {
            if (v0_lookup <= 0x801D0E6Cu) {
                if (v0_lookup <= 0x801D0A60u) {
                    if (v0_lookup == 0x801D0A1Cu) {
                        goto L_801D0A1C;
                    }
                    if (v0_lookup == 0x801D0A60u) {
                        goto L_801D0A60;
                    }
                } else {
                    if (v0_lookup == 0x801D0BC0u) {
                        goto L_801D0BC0;
                    }
                    if (v0_lookup == 0x801D0D80u) {
                        goto L_801D0D80;
                    }
                    if (v0_lookup == 0x801D0E6Cu) {
                        goto L_801D0E6C;
                    }
                }
            } else if (v0_lookup <= 0x801D11A8u) {
                if (v0_lookup == 0x801D0FF4u) {
                    goto L_801D0FF4;
                }
                if (v0_lookup == 0x801D1138u) {
                    goto L_801D1138;
                }
                if (v0_lookup == 0x801D11A8u) {
                    goto L_801D11A8;
                }
            } else {
                if (v0_lookup == 0x801D11F4u) {
                    goto L_801D11F4;
                }
                if (v0_lookup == 0x801D1388u) {
                    goto L_801D1388;
                }
                if (v0_lookup == 0x801D1498u) {
                    goto L_801D1498;
                }
            }
        } else if (v0_lookup <= 0x801D1824u) {
            if (v0_lookup <= 0x801D158Cu) {
                if (v0_lookup == 0x801D1570u) {
                    goto L_801D1570;
                }
                if (v0_lookup == 0x801D158Cu) {
                    goto L_801D158C;
                }
            } else {
                if (v0_lookup == 0x801D15D4u) {
                    goto jump_to_label_to_break;
                }
                if (v0_lookup == 0x801D1790u) {
                    goto L_801D1790;
                }
                if (v0_lookup == 0x801D1824u) {
                    goto L_801D1824;
                }
            }
        } else if (v0_lookup <= 0x801D1AD8u) {
            if (v0_lookup == 0x801D185Cu) {
                goto L_801D185C;
            }
            if (v0_lookup == 0x801D1904u) {
                goto L_801D1904;
            }
            if (v0_lookup == 0x801D1AD8u) {
                goto L_801D1AD8;
            }
        } else {
            if (v0_lookup == 0x801D1CECu) {
                goto L_801D1CEC;
            }
            if (v0_lookup == 0x801D1D2Cu) {
                goto L_801D1D2C;
            }
            if (v0_lookup == 0x801D1DBCu) {
                goto L_801D1DBC;
            }
        }
        // A table word that matches none of the labels is run through the dispatcher with the
        // current registers, and this method returns right after it.
        Dispatcher.Call(c, m, c.V0);
        return;
// Handler 0x801D0A1C calls TE2_InitializeEntity with 0x801809E8. It then has
// TE2_CreateEntityFromEntity build kind 0x23 into the slot 0xBC bytes after this entity.
L_801D0A1C:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x9E8u;
        // Before each call, RA is loaded with the address following that call, mirroring the
        // jump-and-link convention. The saved RA is read back from the frame at exit.
        c.RA = 0x801D0A2Cu;
        SoTN_te2.TE2_InitializeEntity(c, m);
        c.A0 = 0x23u;
        c.A1 = c.S1;
        c.A2 = c.S1 + 0xBCu;
        c.RA = 0x801D0A3Cu;
        SoTN_te2.TE2_CreateEntityFromEntity(c, m);
        // Zeroes the halfwords at +0x3C and +0x84 and the byte at +0x81. Handler 0x801D1138 uses
        // +0x84 as a call counter and +0x81 as a gate, so both start fresh here.
        mem.WriteU16(c.S1 + 0x3Cu, (ushort)(0x0));
        mem.WriteU16(c.S1 + 0x84u, (ushort)(0x0));
        mem.WriteU8(c.S1 + 0x81u, (byte)(0x0));
        c.RA = 0x801D0A4Cu;
        // Bit 0 of TE2_GetSideToPlayer's result is inverted into +0x14: a result of 1 stores 0,
        // and 0 stores 1. Many handlers below branch on whether +0x14 is nonzero.
        SoTN_te2.TE2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 0x1u;
        c.V0 = c.V0 ^ 0x1u;
        mem.WriteU16(c.S1 + 0x14u, (ushort)(c.V0));
        mem.WriteU32(c.S1 + 0x60u, 0x0u);
        goto jump_to_label_to_break;
// Handler 0x801D0A60 only exits until the call to 0x801C61AC with 0x80181D28 returns with bit 0
// set.
L_801D0A60:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D28u;
        c.RA = 0x801D0A70u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u) {
            c.A0 = 0x4u;
            goto jump_to_label_to_break;
        }
        // The step is advanced before the record is requested. Even when the request fails and the
        // entity is destroyed, the step has already moved on.
        c.A0 = 0x4u;
        c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        // Calls the function pointer stored at 0x8003C6B4 with A0=4 and A1=1. The result is
        // sign-extended from 16 bits, so 0xFFFF becomes -1, and that value sends control to
        // destroy_self.
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x394Cu);
        c.A1 = 0x1u;
        c.RA = 0x801D0AA0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto destroy_self;
        }
        // Builds index*52 with shifts and adds: i*2+i=3i, 3i*4=12i, 12i+i=13i, 13i*4=52i. Index 2
        // gives 0x80086A9C+104=0x80086B04. The index is stored at +0x64, the address at +0x7C, and
        // bit 0x800000 of +0x34 is set while the record is held.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(0x80080000);
        c.V1 = c.V1 + 0x6A9Cu;
        c.A2 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S1 + 0x64u, c.A0);
        mem.WriteU32(c.S1 + 0x7Cu, c.A2);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34u, c.V0);
        // Fills the new record. +0x1A gets 0x12 and +0xE gets 0x20C. Most bytes get 0x80,
        // +0x18/+0x30 get 0xA0 and +0x25/+0x31 get 0xA8. The six bytes at +0x1C..+0x1E and
        // +0x28..+0x2A get 0x42, and these are the bytes later handlers rewrite from the counter.
        c.V0 = 0x12u;
        mem.WriteU16(c.A2 + 0x1Au, (ushort)(c.V0));
        c.V0 = 0x20Cu;
        mem.WriteU16(c.A2 + 0xEu, (ushort)(c.V0));
        c.V0 = 0x80u;
        c.V1 = 0xA0u;
        mem.WriteU8(c.A2 + 0x18u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 0x30u, (byte)(c.V1));
        c.V1 = 0xA8u;
        mem.WriteU8(c.A2 + 0xCu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x24u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0xDu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x19u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x5u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x4u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x12u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x11u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x10u, (byte)(c.V0));
        c.V0 = 0x42u;
        mem.WriteU8(c.A2 + 0x25u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 0x31u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Du, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Cu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x29u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x28u, (byte)(c.V0));
        // +0x26 takes the entity's +0x24 plus 2. +0x32 has bits 0x6 ORed into its current value
        // rather than being overwritten.
        c.V0 = mem.ReadU16(c.S1 + 0x24u);
        c.V1 = mem.ReadU16(c.A2 + 0x32u);
        c.V0 = c.V0 + 0x2u;
        c.V1 = c.V1 | 0x6u;
        mem.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x32u, (ushort)(c.V1));
        // All four horizontal halfwords (+0x8, +0x14, +0x20, +0x2C) start at the entity's +0x2
        // plus 1, so the pairs begin equal. +0xA/+0x16 get +0x6 plus 20 and +0x22/+0x2E get +0x6
        // plus 22; for +0x6=100 that is 120 and 122.
        c.V0 = mem.ReadU16(c.S1 + 0x2u);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 0x6u);
        c.V0 = c.V0 + 0x14u;
        mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 0x6u);
        c.V0 = c.V0 + 0x16u;
        mem.WriteU16(c.A2 + 0x22u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A2 + 0xAu);
        c.V1 = mem.ReadU16(c.A2 + 0x22u);
        mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V1));
        goto jump_to_label_to_break;
// Handler 0x801D0BC0 runs its body only when bit 0 of the word at 0x8003C854 is clear, that is,
// when that word is even. The counter at +0x80 advances only on those calls.
L_801D0BC0:
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u) {
            c.V0 = 0x10u;
            goto jump_to_label_to_break;
        }
        // At counter exactly 16, the record's +0x8 jumps by 8: minus 8 when +0x14 is nonzero, plus
        // 8 when zero. Because 16 is not below 16, that same call also takes the else branch
        // below.
        c.V0 = 0x10u;
        c.V1 = mem.ReadU8(c.S1 + 0x80u);
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        if (c.V1 == c.V0) {
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V0 = c.V0 - 0x8u;
            } else {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V0 = c.V0 + 0x8u;
            }
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
        }
        // While the counter is below 16, +0x8 and +0x14 move 1 apart each call (+0x8 up and +0x14
        // down when +0x14 is nonzero). The results are mirrored into +0x20 and +0x2C so those
        // pairs stay equal.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 < 0x10u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V1 = mem.ReadU16(c.A2 + 0x14u);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 - 0x1u;
            } else {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V1 = mem.ReadU16(c.A2 + 0x14u);
                c.V0 = c.V0 - 0x1u;
                c.V1 = c.V1 + 0x1u;
            }
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.A2 + 0x8u);
            c.V1 = mem.ReadU16(c.A2 + 0x14u);
            mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V1));
        } else {
            // From 16 on, +0x16 drops by 1 each call, and from 32 +0xA also drops by 1. From 54,
            // +0x16 is raised back and +0xA lowered again, so +0x16 holds still while +0xA falls
            // by 2 per call.
            c.V0 = mem.ReadU16(c.A2 + 0x16u);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V0 = c.V0 < 0x20u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0xAu);
                c.V0 = c.V0 - 0x1u;
                mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V0 = c.V0 < 0x36u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x16u);
                c.V1 = mem.ReadU16(c.A2 + 0xAu);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 - 0x1u;
                mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V1));
            }
        }
        // From counter 61, +0x8 moves 1 per call in the same direction as the early drift,
        // opposite to the jump at 16.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 < 0x3Du ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V0 = c.V0 + 0x1u;
            } else {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V0 = c.V0 - 0x1u;
            }
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
        }
        // After the increment, counter*2+4 is written into the six bytes that started at 0x42;
        // counter 10 writes 24. The sum is truncated to a byte.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU8(c.S1 + 0x80u, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 0x4u;
        mem.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Du, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Cu, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 0x4u;
        mem.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x29u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x28u, (byte)(c.V0));
        // Once the incremented counter reaches 62, it is reset to 0 and the step goes through
        // advance_step, which adds 1 to the +0x2C value loaded here.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 < 0x3Eu ? 1u : 0u;
        if (c.V0 != 0u) {
            goto jump_to_label_to_break;
        }
        c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
        mem.WriteU8(c.S1 + 0x80u, (byte)(0x0));
        goto advance_step;
// Handler 0x801D0D80 acts only when the word at 0x8003C854 is a multiple of 6. Multiplying by
// 0xAAAAAAAB leaves floor(w*2/3) in HI, shifting right 2 gives floor(w/6), and times 6 that must
// equal w. For w=12: HI=8, 8>>2=2, 2*6=12, so it proceeds; for w=13, HI is still 8 and 12 is not
// 13.
L_801D0D80:
        c.V0 = (uint)(0xAAAA0000);
        c.A0 = (uint)(0x80040000);
        c.A0 = mem.ReadU32(c.A0 - 0x37ACu);
        c.V0 = c.V0 | 0xAAABu;
        unsignedProduct = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)(unsignedProduct);
        c.HI = (uint)(unsignedProduct >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 2;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        if (c.A0 != c.V0) {
            c.V0 = 0x6u;
            goto jump_to_label_to_break;
        }
        // Sets +0x2E to 6 and moves the record's +0x8 by 1: up when +0x14 is nonzero, down when
        // zero.
        c.V0 = 0x6u;
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V1 = mem.ReadU16(c.S1 + 0x14u);
        if (c.V1 == 0u) {
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A2 + 0x8u);
            c.V0 = c.V0 + 0x1u;
            goto write_poly_x;
        }
        c.V0 = mem.ReadU16(c.A2 + 0x8u);
        c.V0 = c.V0 - 0x1u;
write_poly_x:
        mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
        // The counter is stored incremented on every qualifying call. The record is released only
        // once the old value is 4 or more, which is the fifth qualifying call when counting from
        // 0.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V1 = c.V0 + 0x1u;
        c.V0 = c.V0 < 0x4u ? 1u : 0u;
        if (c.V0 != 0u) {
            mem.WriteU8(c.S1 + 0x80u, (byte)(c.V1));
            goto jump_to_label_to_break;
        }
        // Releasing reverses the allocation arithmetic. The offset from 0x80086A9C is a multiple
        // of 52, and multiplying by 0xC4EC4EC5, the inverse of 13 modulo 2^32, leaves offset/13 in
        // LO; the arithmetic shift by 2 then gives the index. Offset 104 becomes 8, then 2. The
        // index is passed to the function pointer at 0x8003C6B0.
        mem.WriteU8(c.S1 + 0x80u, (byte)(c.V1));
        c.V1 = (uint)(0xC4EC0000);
        c.V1 = c.V1 | 0x4EC5u;
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = (uint)(0x80080000);
        c.V0 = c.V0 + 0x6A9Cu;
        c.V0 = c.A2 - c.V0;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)(product);
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x3950u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 0x801D0E28u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The mask 0xFF7FFFFF clears only the record-held bit 0x800000 in +0x34.
        c.A0 = (uint)(0xFF7F0000);
        c.A0 = c.A0 | 0xFFFFu;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = mem.ReadU16(c.S1 + 0x14u);
        c.V0 = c.V0 & c.A0;
        // The entity's 32-bit +0x8 gets 0x4000 when +0x14 is nonzero and 0xFFFFC000 (-0x4000) when
        // zero. +0x56 becomes 1, the counter resets, and the step is set to 6 directly rather than
        // incremented.
        if (c.V1 == 0u) {
            mem.WriteU32(c.S1 + 0x34u, (uint)(c.V0));
        } else {
            mem.WriteU32(c.S1 + 0x34u, (uint)(c.V0));
            c.V0 = 0x4000u;
            goto write_velocity_x;
        }
        c.V0 = 0xFFFFC000u;
write_velocity_x:
        mem.WriteU32(c.S1 + 0x8u, (uint)(c.V0));
        c.V0 = 0x1u;
        mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
        c.V0 = 0x6u;
        mem.WriteU8(c.S1 + 0x80u, (byte)(0x0));
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto jump_to_label_to_break;
// Handler 0x801D0E6C repeats 0x801D0BC0's even-word gating, counter-driven edge movement and byte
// writes. It leaves out the jump at 16 and the late drift from 61.
L_801D0E6C:
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u) {
            goto jump_to_label_to_break;
        }
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = c.V0 < 0x10u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V1 = mem.ReadU16(c.A2 + 0x14u);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 - 0x1u;
            } else {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V1 = mem.ReadU16(c.A2 + 0x14u);
                c.V0 = c.V0 - 0x1u;
                c.V1 = c.V1 + 0x1u;
            }
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.A2 + 0x8u);
            c.V1 = mem.ReadU16(c.A2 + 0x14u);
            mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V1));
        } else {
            c.V0 = mem.ReadU16(c.A2 + 0x16u);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V0 = c.V0 < 0x20u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0xAu);
                c.V0 = c.V0 - 0x1u;
                mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V0 = c.V0 < 0x36u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x16u);
                c.V1 = mem.ReadU16(c.A2 + 0xAu);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 - 0x1u;
                mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V1));
            }
        }
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU8(c.S1 + 0x80u, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 0x4u;
        mem.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Du, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Cu, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 0x4u;
        mem.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x29u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x28u, (byte)(c.V0));
        // At counter 62 the record is released and the velocity is set through the shared
        // velocity_left/store_velocity_x tail. Unlike handler 0x801D0D80, that tail does not reset
        // the counter at +0x80.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 < 0x3Eu ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V1 = (uint)(0xC4EC0000);
            goto jump_to_label_to_break;
        }
        c.V1 = (uint)(0xC4EC0000);
        c.V1 = c.V1 | 0x4EC5u;
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = (uint)(0x80080000);
        c.V0 = c.V0 + 0x6A9Cu;
        c.V0 = c.A2 - c.V0;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)(product);
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x3950u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 0x801D0FD0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = (uint)(0xFF7F0000);
        c.A0 = c.A0 | 0xFFFFu;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = mem.ReadU16(c.S1 + 0x14u);
        c.V0 = c.V0 & c.A0;
        if (c.V1 == 0u) {
            mem.WriteU32(c.S1 + 0x34u, (uint)(c.V0));
            goto velocity_left;
        }
        mem.WriteU32(c.S1 + 0x34u, (uint)(c.V0));
        c.V0 = 0x4000u;
        goto store_velocity_x;
// Handler 0x801D0FF4 drifts the horizontal pair apart while the counter is below 62, using
// step_right when +0x14 is nonzero. From 62 on, +0x16 and +0xA each drop by 1 and the drift
// reverses, so with +0x14 nonzero +0x8 now falls and +0x14 rises.
L_801D0FF4:
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u) {
            goto jump_to_label_to_break;
        }
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = c.V0 < 0x3Eu ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                goto step_right;
            }
            c.V0 = mem.ReadU16(c.A2 + 0x8u);
            c.V1 = mem.ReadU16(c.A2 + 0x14u);
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V1 + 0x1u;
            goto store_poly_x;
        }
        c.V0 = mem.ReadU16(c.A2 + 0x16u);
        c.V1 = mem.ReadU16(c.A2 + 0xAu);
        c.V0 = c.V0 - 0x1u;
        c.V1 = c.V1 - 0x1u;
        mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V1));
        c.V0 = mem.ReadU16(c.S1 + 0x14u);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.A2 + 0x8u);
            c.V1 = mem.ReadU16(c.A2 + 0x14u);
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V1 + 0x1u;
            goto store_poly_x;
        }
step_right:
        c.V0 = mem.ReadU16(c.A2 + 0x8u);
        c.V1 = mem.ReadU16(c.A2 + 0x14u);
        c.V0 = c.V0 + 0x1u;
        c.V1 = c.V1 - 0x1u;
// store_poly_x is the shared write point for both drift directions. It mirrors the values into
// +0x20 and +0x2C and advances the counter.
store_poly_x:
        mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V1));
        c.V0 = mem.ReadU16(c.A2 + 0x8u);
        c.V1 = mem.ReadU16(c.A2 + 0x14u);
        mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V1));
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU8(c.S1 + 0x80u, (byte)(c.V0));
        // The record is kept until the counter reaches 107 (0x6B). It is then released as in the
        // other handlers, and the entity goes to step 6 with +0x56=1.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 < 0x6Bu ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V1 = (uint)(0xC4EC0000);
            goto jump_to_label_to_break;
        }
        c.V1 = (uint)(0xC4EC0000);
        c.V1 = c.V1 | 0x4EC5u;
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = (uint)(0x80080000);
        c.V0 = c.V0 + 0x6A9Cu;
        c.V0 = c.A2 - c.V0;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)(product);
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x3950u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 0x801D10F8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = (uint)(0xFF7F0000);
        c.A0 = c.A0 | 0xFFFFu;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = mem.ReadU16(c.S1 + 0x14u);
        c.V0 = c.V0 & c.A0;
        if (c.V1 == 0u) {
            mem.WriteU32(c.S1 + 0x34u, (uint)(c.V0));
        } else {
            mem.WriteU32(c.S1 + 0x34u, (uint)(c.V0));
            c.V0 = 0x4000u;
            goto store_velocity_x;
        }
velocity_left:
        c.V0 = 0xFFFFC000u;
store_velocity_x:
        mem.WriteU32(c.S1 + 0x8u, (uint)(c.V0));
        c.V0 = 0x1u;
        mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
        c.V0 = 0x6u;
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto jump_to_label_to_break;
// Handler 0x801D1138 animates with the data at 0x80181CF4, calls func_801C610C, and sets +0x3C to
// 3 on every call.
L_801D1138:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1CF4u;
        c.A1 = c.S1;
        c.RA = 0x801D1148u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.RA = 0x801D1150u;
        SoTN_te2.func_801C610C(c, m);
        // +0x84 counts calls, and once its old value is 497 (0x1F1) or more the step becomes 8.
        // With +0x84 starting at 0, that is the 498th call.
        c.V0 = mem.ReadU16(c.S1 + 0x84u);
        c.V1 = 0x3u;
        mem.WriteU16(c.S1 + 0x3Cu, (ushort)(c.V1));
        c.V1 = c.V0 + 0x1u;
        c.V0 = c.V0 < 0x1F1u ? 1u : 0u;
        if (c.V0 != 0u) {
            mem.WriteU16(c.S1 + 0x84u, (ushort)(c.V1));
        } else {
            mem.WriteU16(c.S1 + 0x84u, (ushort)(c.V1));
            c.V0 = 0x8u;
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        }
        // The rest runs only when Random_te2's low 7 bits are all zero. Then, if the byte +0x81 is
        // still 0, +0x50/+0x52 are cleared and the step becomes 7. That write comes after the
        // step-8 write, so when both apply on one call, step 7 is what remains.
        c.RA = 0x801D117Cu;
        SoTN_te2.Random_te2(c, m);
        c.V0 = c.V0 & 0x7Fu;
        if (c.V0 != 0u) {
            goto jump_to_label_to_break;
        }
        c.V0 = mem.ReadU8(c.S1 + 0x81u);
        if (c.V0 != 0u) {
            c.V0 = 0x7u;
            goto jump_to_label_to_break;
        }
        c.V0 = 0x7u;
        mem.WriteU16(c.S1 + 0x50u, (ushort)(0x0));
        mem.WriteU16(c.S1 + 0x52u, (ushort)(0x0));
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto jump_to_label_to_break;
// Handler 0x801D11A8 acts when TE2_AnimateEntity with 0x80181D04 returns 0. It sets +0x81 to 1,
// which stops handler 0x801D1138 from choosing step 7 again, clears +0x50/+0x52, and returns to
// step 6.
L_801D11A8:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D04u;
        c.A1 = c.S1;
        c.RA = 0x801D11B8u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            c.V0 = 0x1u;
        } else {
            c.V0 = 0x1u;
            mem.WriteU8(c.S1 + 0x81u, (byte)(c.V0));
            c.V0 = 0x6u;
            mem.WriteU16(c.S1 + 0x50u, (ushort)(0x0));
            mem.WriteU16(c.S1 + 0x52u, (ushort)(0x0));
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        }
        // The 32-bit read spans both +0x50 and +0x52. TE2_PlaySfxPositional is called with 0x7FD
        // only when that word equals 3.
        c.V1 = mem.ReadU32(c.S1 + 0x50u);
        c.V0 = 0x3u;
        if (c.V1 != c.V0) {
            goto jump_to_label_to_break;
        }
        c.A0 = 0x7FDu;
        c.RA = 0x801D11ECu;
        SoTN_te2.TE2_PlaySfxPositional(c, m);
        goto jump_to_label_to_break;
// Handler 0x801D11F4 requests a record the same way as 0x801D0A60 but without waiting first. A -1
// result destroys the entity.
L_801D11F4:
        c.A0 = 0x4u;
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x394Cu);
        c.A1 = 0x1u;
        c.RA = 0x801D120Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto destroy_self;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)(0x80080000);
        c.V1 = c.V1 + 0x6A9Cu;
        c.A2 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S1 + 0x64u, c.A0);
        mem.WriteU32(c.S1 + 0x7Cu, c.A2);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x34u, c.V0);
        // Field values mostly match 0x801D0A60's fill. The difference is that the six
        // counter-driven bytes start at 0x80 instead of 0x42.
        c.V0 = 0x12u;
        mem.WriteU16(c.A2 + 0x1Au, (ushort)(c.V0));
        c.V0 = 0x20Cu;
        mem.WriteU16(c.A2 + 0xEu, (ushort)(c.V0));
        c.V0 = 0x80u;
        c.V1 = 0xA0u;
        mem.WriteU8(c.A2 + 0x18u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 0x30u, (byte)(c.V1));
        c.V1 = 0xA8u;
        mem.WriteU8(c.A2 + 0xCu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x24u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0xDu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x19u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x25u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 0x31u, (byte)(c.V1));
        mem.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x5u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x4u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x12u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x11u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x10u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Du, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x1Cu, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x29u, (byte)(c.V0));
        mem.WriteU8(c.A2 + 0x28u, (byte)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 0x24u);
        c.V1 = mem.ReadU16(c.A2 + 0x32u);
        c.V0 = c.V0 + 0x2u;
        c.V1 = c.V1 | 0x6u;
        mem.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x32u, (ushort)(c.V1));
        // The horizontal edges are set at the entity's +0x2 minus 15 and plus 17. When +0x14 is
        // nonzero, +0x8 gets +17 and +0x14 gets -15; when zero, they are swapped. For +0x2=100
        // that gives 117/85 or 85/117.
        c.V0 = mem.ReadU16(c.S1 + 0x14u);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x2u);
            c.V0 = c.V0 + 0x11u;
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x2u);
            c.V0 = c.V0 - 0xFu;
        } else {
            c.V0 = mem.ReadU16(c.S1 + 0x2u);
            c.V0 = c.V0 - 0xFu;
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 0x2u);
            c.V0 = c.V0 + 0x11u;
        }
        mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A2 + 0x8u);
        c.V1 = mem.ReadU16(c.A2 + 0x14u);
        mem.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V1));
        // +0xA and +0x16 get +0x6 minus 19, and +0x22 and +0x2E get +0x6 plus 21; for +0x6=100
        // that is 81 and 121.
        c.V0 = mem.ReadU16(c.S1 + 0x6u);
        c.V0 = c.V0 - 0x13u;
        mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 0x6u);
        c.V0 = c.V0 + 0x15u;
        mem.WriteU16(c.A2 + 0x22u, (ushort)(c.V0));
        mem.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V0));
        // Clears +0x56, the counter +0x80, the substep +0x2E and +0x3C, plays sound 0x66E, and
        // then falls into advance_step.
        c.A0 = 0x66Eu;
        mem.WriteU16(c.S1 + 0x56u, (ushort)(0x0));
        mem.WriteU8(c.S1 + 0x80u, (byte)(0x0));
        mem.WriteU16(c.S1 + 0x2Eu, (ushort)(0x0));
        mem.WriteU16(c.S1 + 0x3Cu, (ushort)(0x0));
        c.RA = 0x801D1374u;
        SoTN_te2.TE2_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
// Shared tail that adds 1 to the step value held in V0 and stores it back. Handler 0x801D0BC0 also
// jumps here.
advance_step:
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto jump_to_label_to_break;
// Handler 0x801D1388 is gated on the even word. While the counter is below 16, +0x8 drops by 1
// when +0x14 is nonzero and rises when zero; the other three halfwords are read and written back
// unchanged.
L_801D1388:
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u) {
            goto jump_to_label_to_break;
        }
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = c.V0 < 0x10u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V1 = mem.ReadU16(c.A2 + 0x14u);
                c.A0 = mem.ReadU16(c.A2 + 0x20u);
                c.A1 = mem.ReadU16(c.A2 + 0x2Cu);
                c.V0 = c.V0 - 0x1u;
            } else {
                c.V0 = mem.ReadU16(c.A2 + 0x8u);
                c.V1 = mem.ReadU16(c.A2 + 0x14u);
                c.A0 = mem.ReadU16(c.A2 + 0x20u);
                c.A1 = mem.ReadU16(c.A2 + 0x2Cu);
                c.V0 = c.V0 + 0x1u;
            }
            mem.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V1));
            mem.WriteU16(c.A2 + 0x20u, (ushort)(c.A0));
            mem.WriteU16(c.A2 + 0x2Cu, (ushort)(c.A1));
        }
        // While the counter is below 38, +0x16 and +0xA both rise by 1 per qualifying call.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V0 = c.V0 < 0x26u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.A2 + 0x16u);
            c.V1 = mem.ReadU16(c.A2 + 0xAu);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 + 0x1u;
            mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
            mem.WriteU16(c.A2 + 0xAu, (ushort)(c.V1));
        }
        // The counter is stored incremented. Once the old value is 39 or more, the record is
        // released, its held bit cleared, and the entity itself destroyed.
        c.V0 = mem.ReadU8(c.S1 + 0x80u);
        c.V1 = c.V0 + 0x1u;
        c.V0 = c.V0 < 0x27u ? 1u : 0u;
        if (c.V0 != 0u) {
            mem.WriteU8(c.S1 + 0x80u, (byte)(c.V1));
            goto jump_to_label_to_break;
        }
        mem.WriteU8(c.S1 + 0x80u, (byte)(c.V1));
        c.V1 = (uint)(0xC4EC0000);
        c.V1 = c.V1 | 0x4EC5u;
        c.A2 = mem.ReadU32(c.S1 + 0x7Cu);
        c.V0 = (uint)(0x80080000);
        c.V0 = c.V0 + 0x6A9Cu;
        c.V0 = c.A2 - c.V0;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)(product);
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x3950u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 0x801D1474u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = (uint)(0xFF7F0000);
        c.V1 = c.V1 | 0xFFFFu;
        c.V0 = mem.ReadU32(c.S1 + 0x34u);
        c.A0 = c.S1;
        c.V0 = c.V0 & c.V1;
        mem.WriteU32(c.A0 + 0x34u, (uint)(c.V0));
        c.RA = 0x801D1490u;
        SoTN_te2.TE2_DestroyEntity(c, m);
        goto jump_to_label_to_break;
// Handler 0x801D1498 makes exactly four spawn attempts for kind 0x22. S3 counts attempts whether
// or not TE2_AllocEntity succeeds, and S2 steps 8 bytes per attempt through the word pairs at
// 0x80181D38.
L_801D1498:
        c.S3 = 0x0u;
        c.S4 = (uint)(0x80080000);
        c.S4 = c.S4 - 0x2CF8u;
        c.S2 = 0x0u;
        while (true) {
            // Interrupts.Poll runs once on every pass through the loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 0x1780u;
            c.RA = 0x801D14B4u;
            // TE2_AllocEntity is given the range from 0x8007D308 to 0x1780 bytes past it. A zero
            // result skips that attempt's setup but still counts as an attempt.
            SoTN_te2.TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.S3 = c.S3 + 0x1u;
            } else {
                c.S3 = c.S3 + 0x1u;
                c.A0 = 0x22u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D14D0u;
                SoTN_te2.TE2_MakeEntityFromId(c, m);
                c.RA = 0x801D14D8u;
                // Each spawned entity gets +0x56 of 0x10 or 0x11 from bit 0 of Random_te2, step
                // 0xB, and 32-bit +0x8/+0xC from that attempt's pair. Attempt 0 reads
                // 0x80181D38/3C and attempt 3 reads 0x80181D50/54.
                SoTN_te2.Random_te2(c, m);
                c.V0 = c.V0 & 0x1u;
                c.V0 = c.V0 + 0x10u;
                mem.WriteU16(c.S0 + 0x56u, (ushort)(c.V0));
                c.V0 = 0xBu;
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
                c.At = (uint)(0x80180000);
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU32(c.At + 0x1D38u);
                mem.WriteU32(c.S0 + 0x8u, (uint)(c.V0));
                c.At = (uint)(0x80180000);
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU32(c.At + 0x1D3Cu);
                mem.WriteU32(c.S0 + 0xCu, (uint)(c.V0));
            }
            c.V0 = (int)c.S3 < 4 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.S2 = c.S2 + 0x8u;
        }
        c.S2 = c.S2 + 0x8u;
        // One more slot is taken from the same range. On success, TE2_DestroyEntity runs on it
        // before TE2_CreateEntityFromEntity builds kind 2 from this entity, and +0x30 is set to 2.
        c.A0 = c.S4;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D152Cu;
        SoTN_te2.TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0u) {
            c.A0 = c.S0;
            c.RA = 0x801D1540u;
            SoTN_te2.TE2_DestroyEntity(c, m);
            c.A0 = 0x2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1550u;
            SoTN_te2.TE2_CreateEntityFromEntity(c, m);
            c.V0 = 0x2u;
            mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
        }
        // Plays sound 0x62D and falls into destroy_self, so this handler always ends by destroying
        // the current entity.
        c.A0 = 0x62Du;
        c.RA = 0x801D1560u;
        SoTN_te2.TE2_PlaySfxPositional(c, m);
// destroy_self is also the failure path for the record requests in handlers 0x801D0A60 and
// 0x801D11F4.
destroy_self:
        c.A0 = c.S1;
        c.RA = 0x801D1568u;
        SoTN_te2.TE2_DestroyEntity(c, m);
        goto jump_to_label_to_break;
// Handler 0x801D1570 calls func_801C610C and adds 0x4000 to the 32-bit +0xC on each call, so after
// 4 calls +0xC has grown by 0x10000.
L_801D1570:
        c.RA = 0x801D1578u;
        SoTN_te2.func_801C610C(c, m);
        c.V0 = mem.ReadU32(c.S1 + 0xCu);
        c.V0 = c.V0 + 0x4000u;
        mem.WriteU32(c.S1 + 0xCu, (uint)(c.V0));
        goto jump_to_label_to_break;
// Handler 0x801D158C edge-detects bit 0x80 of the halfword at 0x80096F40. +0x30 latches once the
// bit is seen, so +0x56 rises once per run of set calls, not once per call, and three calls in a
// row with the bit set add 1. A call with the bit clear resets the latch.
L_801D158C:
        c.V0 = (uint)(0x80090000);
        c.V0 = mem.ReadU16(c.V0 + 0x6F40u);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S1 + 0x56u);
                c.V1 = mem.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 + 0x1u;
                c.V1 = c.V1 | 0x1u;
                mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0x30u, (ushort)(c.V1));
            }
        } else {
            mem.WriteU16(c.S1 + 0x30u, (ushort)(0x0));
        }
// Common exit for the handlers above. It restores RA and S0 to S4 from the offsets used on entry
// and pops the 0x28-byte frame.
jump_to_label_to_break:
        c.RA = mem.ReadU32(c.SP + 0x24u);
        c.S4 = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
        return;
// Handler 0x801D1790 initialises with 0x80180A00 and branches on +0x30. For 0 it builds kind 0x25
// into the slot 0xBC bytes ahead, sets +0x10=1 and +0x12=0xD, and stores that slot's address in
// +0x60.
L_801D1790:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0xA00u;
        c.RA = 0x801D17A0u;
        SoTN_te2.TE2_InitializeEntity(c, m);
        c.V1 = mem.ReadU16(c.S1 + 0x30u);
        if (c.V1 == 0u) {
            c.V0 = 0x1u;
        } else {
            // For a nonzero +0x30, the value 1 selects 0x8213 for +0x16 and any other value
            // selects 0x8212. The entity then goes to step 5 with +0x18=0x30 and +0x6C=0, bit 0x8
            // set in +0x19, and +0x3C cleared.
            c.V0 = 0x1u;
            if (c.V1 != c.V0) {
                c.V0 = 0x8212u;
            } else {
                c.V0 = 0x8212u;
                c.V0 = 0x8213u;
            }
            mem.WriteU16(c.S1 + 0x16u, (ushort)(c.V0));
            c.V0 = 0x30u;
            mem.WriteU8(c.S1 + 0x18u, (byte)(c.V0));
            c.V0 = 0x5u;
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
            // +0x24 becomes the +0x24 of the entity pointed to by +0x8C, plus 1, so +0x8C must
            // hold an entity pointer here. Handler 0x801D1AD8 gives each kind-0x24 entity it
            // builds +0x30=1 and a +0x8C pointing back at its builder.
            c.V0 = mem.ReadU8(c.S1 + 0x19u);
            c.V1 = mem.ReadU32(c.S1 + 0x8Cu);
            mem.WriteU8(c.S1 + 0x6Cu, (byte)(0x0));
            c.V0 = c.V0 | 0x8u;
            mem.WriteU8(c.S1 + 0x19u, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.V1 + 0x24u);
            mem.WriteU16(c.S1 + 0x3Cu, (ushort)(0x0));
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.S1 + 0x24u, (ushort)(c.V0));
            goto L_801D1DBC;
        }
        c.S0 = c.S1 + 0xBCu;
        c.A0 = 0x25u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801D180Cu;
        SoTN_te2.TE2_CreateEntityFromEntity(c, m);
        c.V0 = 0x1u;
        mem.WriteU16(c.S1 + 0x10u, (ushort)(c.V0));
        c.V0 = 0xDu;
        mem.WriteU16(c.S1 + 0x12u, (ushort)(c.V0));
        mem.WriteU32(c.S1 + 0x60u, (uint)(c.S0));
        goto L_801D1DBC;
// Handler 0x801D1824 waits for bit 0 from the 0x801C61AC call with 0x80181D70. It then sets the
// halfword +0x80 to 0x100 and the 32-bit +0x8 to 0xFFFF8000, and advances the step.
L_801D1824:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D70u;
        c.RA = 0x801D1834u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u) {
            c.V0 = 0x100u;
            goto L_801D1DBC;
        }
        c.V0 = 0x100u;
        mem.WriteU16(c.S1 + 0x80u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
        c.V1 = 0xFFFF8000u;
        mem.WriteU32(c.S1 + 0x8u, (uint)(c.V1));
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
        goto L_801D1DBC;
// Handler 0x801D185C counts +0x80 down by 1, reading it as signed. A call that reads 0 resets it
// to 0x100, negates +0x8 and toggles +0x14. Starting from 0x100, the flip happens on the 257th
// call.
L_801D185C:
        c.RA = 0x801D1864u;
        SoTN_te2.func_801C610C(c, m);
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D80u;
        c.A1 = c.S1;
        c.RA = 0x801D1874u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x80u);
        if (c.V0 != 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 0x100u;
            mem.WriteU16(c.S1 + 0x80u, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S1 + 0x8u);
            c.V1 = mem.ReadU16(c.S1 + 0x14u);
            c.V0 = 0u - c.V0;
            c.V1 = c.V1 ^ 0x1u;
            mem.WriteU32(c.S1 + 0x8u, (uint)(c.V0));
            mem.WriteU16(c.S1 + 0x14u, (ushort)(c.V1));
            goto check_timer;
        }
        c.V0 = c.V1 - 0x1u;
        mem.WriteU16(c.S1 + 0x80u, (ushort)(c.V0));
// +0x82 is a second countdown. When it reads 0, +0x84 gets (Random_te2 & 0x7F)*16 - 0x400, a value
// from -1024 to 1008 (low bits 0x40 give 0), and +0x89 gets a choice from 0 to 3. func_801C6BEC is
// then called with 3 and +0x82 restarts at 0x40.
check_timer:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x82u);
        if (c.V0 != 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.RA = 0x801D18C8u;
            SoTN_te2.Random_te2(c, m);
            c.V0 = c.V0 & 0x7Fu;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - 0x400u;
            mem.WriteU16(c.S1 + 0x84u, (ushort)(c.V0));
            c.RA = 0x801D18DCu;
            SoTN_te2.Random_te2(c, m);
            c.A0 = 0x3u;
            c.V0 = c.V0 & 0x3u;
            mem.WriteU8(c.S1 + 0x89u, (byte)(c.V0));
            c.RA = 0x801D18ECu;
            SoTN_te2.func_801C6BEC(c, m);
            c.V0 = 0x40u;
            mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            goto L_801D1DBC;
        }
        c.V0 = c.V1 - 0x1u;
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        goto L_801D1DBC;
// Handler 0x801D1904 adjusts +0x84 by the choice byte +0x89. 1 adds 0x10, 2 subtracts 0x10, 3
// animates once more and draws a fresh value as in 0x801D185C, and 0 or any other value leaves it
// alone.
L_801D1904:
        c.S0 = (uint)(0x80180000);
        c.S0 = c.S0 + 0x1D94u;
        c.A0 = c.S0;
        c.A1 = c.S1;
        c.RA = 0x801D1918u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.V1 = mem.ReadU8(c.S1 + 0x89u);
        c.V0 = 0x1u;
        if (c.V1 != c.V0) {
            // Because +0x89 is read as a byte, the "below 2" test here can only mean 0.
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 0x2u;
                goto check_substep;
            }
            c.V0 = 0x2u;
            if (c.V1 == c.V0) {
                goto angle_down;
            }
            c.V0 = 0x3u;
            if (c.V1 == c.V0) {
                c.A0 = c.S0;
                goto random_angle;
            }
            c.A0 = c.S0;
            goto check_substep;
        }
        c.V0 = mem.ReadU16(c.S1 + 0x84u);
        c.V0 = c.V0 + 0x10u;
        goto store_angle;
angle_down:
        c.V0 = mem.ReadU16(c.S1 + 0x84u);
        c.V0 = c.V0 - 0x10u;
        goto store_angle;
random_angle:
        c.A1 = c.S1;
        c.RA = 0x801D1970u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.RA = 0x801D1978u;
        SoTN_te2.Random_te2(c, m);
        c.V0 = c.V0 & 0x7Fu;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - 0x400u;
store_angle:
        mem.WriteU16(c.S1 + 0x84u, (ushort)(c.V0));
// Substeps live in +0x2E. Substeps 0 and 1 both reach the shared block after this one, 2 has its
// own countdown, and other values exit. In substep 0, +0x82 is decremented here and again in the
// shared block, so it falls by 2 per call; reaching 0 here plays sound 0x7F9, moves to substep 1
// and reloads 0x40.
check_substep:
        c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
        c.V0 = 0x1u;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_801D1DBC;
                }
            } else {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) {
                    goto L_801D1DBC;
                }
                goto substep_two;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.A0 = 0x7F9u;
            } else {
                c.A0 = 0x7F9u;
                c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
                c.RA = 0x801D19F4u;
                SoTN_te2.TE2_PlaySfxPositional(c, m);
                c.V0 = 0x40u;
                mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            }
        }
        // The shared block spawns kind 0x26 whenever +0x82, read as signed 16 bits, is a multiple
        // of 6. Multiplying by 0x2AAAAAAB leaves about x/6 in HI, subtracting x>>31 rounds
        // negative values toward zero, and x-6q is the remainder. For x=12 the remainder is 0 and
        // it spawns; for x=13 it is 1 and nothing spawns.
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D94u;
        c.A1 = c.S1;
        c.RA = 0x801D1A0Cu;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.V1 = (uint)(0x2AAA0000);
        c.V0 = mem.ReadU16(c.S1 + 0x82u);
        c.V1 = c.V1 | 0xAAABu;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        product = (long)(int)c.A0 * (long)(int)c.V1;
        c.LO = (uint)(product);
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 16;
        // Shifting left by 16 tests only the low 16 bits of the remainder.
        if (c.A0 == 0u) {
            c.A0 = (uint)(0x80080000);
            c.A0 = c.A0 - 0x5BF8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1A5Cu;
            SoTN_te2.TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x26u;
            } else {
                c.A0 = 0x26u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D1A74u;
                SoTN_te2.TE2_CreateEntityFromEntity(c, m);
                // The spawned entity receives this entity's current +0x84.
                c.V0 = mem.ReadU16(c.S1 + 0x84u);
                mem.WriteU16(c.S0 + 0x84u, (ushort)(c.V0));
            }
        }
        // +0x82 then counts down. When it reaches 0, it reloads 0x80 and the substep advances by
        // one.
        c.V0 = mem.ReadU16(c.S1 + 0x82u);
        c.V0 = c.V0 - 0x1u;
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V1 = 0x80u;
            goto L_801D1DBC;
        }
        c.V1 = 0x80u;
        c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V1));
        goto next_substep;
// Substep 2 only counts +0x82 down. Each time it hits 0, it calls func_801C6BEC with 2 and reloads
// 0x80; the substep is never advanced here.
substep_two:
        c.V0 = mem.ReadU16(c.S1 + 0x82u);
        c.V0 = c.V0 - 0x1u;
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto L_801D1DBC;
        }
        c.A0 = 0x2u;
        c.RA = 0x801D1ACCu;
        SoTN_te2.func_801C6BEC(c, m);
        c.V0 = 0x80u;
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        goto L_801D1DBC;
// In substep 0, handler 0x801D1AD8 takes a slot from the 0x8007D308 range and builds kind 0x24
// with +0x30=1, linking the two entities through their +0x8C fields. If no slot is found, +0x8C is
// set to 0. Either way the substep advances.
L_801D1AD8:
        c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
        c.V0 = 0x1u;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_801D1DBC;
                }
            } else {
                c.V0 = 0x2u;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3u;
                    goto grow_substep;
                }
                c.V0 = 0x3u;
                if (c.V1 != c.V0) {
                    goto L_801D1DBC;
                }
                goto shrink_substep;
            }
            c.A0 = (uint)(0x80080000);
            c.A0 = c.A0 - 0x2CF8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1B2Cu;
            SoTN_te2.TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x24u;
            } else {
                c.A0 = 0x24u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D1B44u;
                SoTN_te2.TE2_CreateEntityFromEntity(c, m);
                c.V0 = 0x1u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
                mem.WriteU32(c.S1 + 0x8Cu, (uint)(c.S0));
                mem.WriteU32(c.S0 + 0x8Cu, (uint)(c.S1));
                goto load_substep;
            }
            mem.WriteU32(c.S1 + 0x8Cu, (uint)(0x0));
            goto load_substep;
        }
        // Substep 1 lowers the byte +0x6C by 4 per call, since adding 0xFC wraps modulo 256.
        // Starting from 0x80, it takes 32 calls to reach 0.
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D94u;
        c.A1 = c.S1;
        c.RA = 0x801D1B70u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.V0 = mem.ReadU8(c.S1 + 0x6Cu);
        c.V0 = c.V0 + 0xFCu;
        mem.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0));
        c.V0 = mem.ReadU8(c.S1 + 0x6Cu);
        if (c.V0 != 0u) {
            c.V0 = 0x8212u;
            goto L_801D1DBC;
        }
        // When +0x6C reaches 0, +0x16 becomes 0x8212, +0x18 is cleared and +0x6C is reset to 0x80.
        // The entity linked through +0x8C is destroyed when that pointer is nonzero, and then the
        // substep advances.
        c.V0 = 0x8212u;
        c.A0 = mem.ReadU32(c.S1 + 0x8Cu);
        mem.WriteU16(c.S1 + 0x16u, (ushort)(c.V0));
        c.V0 = 0x80u;
        mem.WriteU8(c.S1 + 0x18u, (byte)(0x0));
        if (c.A0 == 0u) {
            mem.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0));
        } else {
            mem.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0));
            c.RA = 0x801D1BB0u;
            SoTN_te2.TE2_DestroyEntity(c, m);
        }
load_substep:
        c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
next_substep:
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
        goto L_801D1DBC;
// Substep 2 keeps animating while the halfword at +0xE2 equals 0x25; +0xE2 is offset 0x26 of the
// slot 0xBC bytes ahead. Once the value differs, +0x82 is set to 0x80, +0x1A and +0x1C to 0x100,
// +0x50/+0x52 are cleared, bits 0x3 are set in +0x19, and the substep advances.
grow_substep:
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1D94u;
        c.A1 = c.S1;
        c.RA = 0x801D1BD4u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        c.V1 = mem.ReadU16(c.S1 + 0xE2u);
        c.V0 = 0x25u;
        if (c.V1 == c.V0) {
            c.V0 = 0x80u;
            goto L_801D1DBC;
        }
        c.V0 = 0x80u;
        c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        c.V0 = 0x100u;
        mem.WriteU16(c.S1 + 0x1Au, (ushort)(c.V0));
        mem.WriteU16(c.S1 + 0x1Cu, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.S1 + 0x19u);
        mem.WriteU16(c.S1 + 0x52u, (ushort)(0x0));
        mem.WriteU16(c.S1 + 0x50u, (ushort)(0x0));
        c.V1 = c.V1 + 0x1u;
        c.V0 = c.V0 | 0x3u;
        mem.WriteU8(c.S1 + 0x19u, (byte)(c.V0));
        mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V1));
        goto L_801D1DBC;
// Substep 3 builds a kind-2 entity with +0x30=0x11 on calls where the low 3 bits of the word at
// 0x8003C854 are zero and a slot is available.
shrink_substep:
        c.V0 = (uint)(0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
        c.V0 = c.V0 & 0x7u;
        if (c.V0 == 0u) {
            c.A0 = (uint)(0x80080000);
            c.A0 = c.A0 - 0x2CF8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801D1C40u;
            SoTN_te2.TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 0x2u;
            } else {
                c.A0 = 0x2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D1C58u;
                SoTN_te2.TE2_CreateEntityFromEntity(c, m);
                c.V0 = 0x11u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
            }
        }
        c.A0 = (uint)(0x80180000);
        c.A0 = c.A0 + 0x1DC4u;
        c.A1 = c.S1;
        c.RA = 0x801D1C70u;
        SoTN_te2.TE2_AnimateEntity(c, m);
        // +0x82 counts down from the 0x80 set in substep 2, and each nonzero result lowers +0x1A
        // by 1. Over the 128 calls, +0x1A falls 127 times, from 0x100 to 0x81.
        c.V0 = mem.ReadU16(c.S1 + 0x82u);
        c.V0 = c.V0 - 0x1u;
        mem.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x1Au);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S1 + 0x1Au, (ushort)(c.V0));
            goto L_801D1DBC;
        }
        // When +0x82 reaches 0, one more kind-2 entity is built with +0x30=1 and 12 added to its
        // +0x6, and then this entity is destroyed.
        c.A0 = (uint)(0x80080000);
        c.A0 = c.A0 - 0x2CF8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D1CB0u;
        SoTN_te2.TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
            c.A0 = 0x2u;
        } else {
            c.A0 = 0x2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1CC8u;
            SoTN_te2.TE2_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x6u);
            c.V1 = 0x1u;
            mem.WriteU16(c.S0 + 0x30u, (ushort)(c.V1));
            c.V0 = c.V0 + 0xCu;
            mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V0));
        }
        c.A0 = c.S1;
        c.RA = 0x801D1CE4u;
        SoTN_te2.TE2_DestroyEntity(c, m);
        goto L_801D1DBC;
// Handler 0x801D1CEC follows the entity at +0x8C, copying its +0x2, +0x6 and +0x56. +0x6C becomes
// 0x80 minus the partner's +0x6C (0x60 gives 0x20), so the two bytes sum to 0x80 modulo 256.
L_801D1CEC:
        c.S0 = mem.ReadU32(c.S1 + 0x8Cu);
        c.V0 = mem.ReadU16(c.S0 + 0x2u);
        mem.WriteU16(c.S1 + 0x2u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 0x6u);
        mem.WriteU16(c.S1 + 0x6u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 0x56u);
        mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
        c.V1 = mem.ReadU8(c.S0 + 0x6Cu);
        c.V0 = 0x80u;
        c.V0 = c.V0 - c.V1;
        mem.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0));
        goto L_801D1DBC;
// Handler 0x801D1D2C applies the same edge detection as 0x801D158C to the halfword at 0x80096F48.
// Bit 0x80 adds 1 to +0x56 with +0x30 as its latch, and bit 0x20 subtracts 1 with +0x2E as its
// latch. Both can fire on the same call and cancel out.
L_801D1D2C:
        c.V0 = (uint)(0x80090000);
        c.V0 = mem.ReadU16(c.V0 + 0x6F48u);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x30u);
            if (c.V0 != 0u) {
                goto L_801D1DBC;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x56u);
            c.V1 = mem.ReadU16(c.S1 + 0x30u);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 | 0x1u;
            mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 0x30u, (ushort)(c.V1));
        } else {
            mem.WriteU16(c.S1 + 0x30u, (ushort)(0x0));
        }
        c.V0 = (uint)(0x80090000);
        c.V0 = mem.ReadU16(c.V0 + 0x6F48u);
        c.V0 = c.V0 & 0x20u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 0x2Eu);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S1 + 0x56u);
                c.V1 = mem.ReadU16(c.S1 + 0x2Eu);
                c.V0 = c.V0 - 0x1u;
                c.V1 = c.V1 | 0x1u;
                mem.WriteU16(c.S1 + 0x56u, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V1));
            }
        } else {
            mem.WriteU16(c.S1 + 0x2Eu, (ushort)(0x0));
        }
// Common exit for the handlers from 0x801D1790 on. It reads RA, S1 and S0 back from the stack,
// adjusts SP, and returns.
L_801D1DBC:
        c.RA = mem.ReadU32(c.SP + 0x28u);
        c.S1 = mem.ReadU32(c.SP + 0x24u);
        c.S0 = mem.ReadU32(c.SP + 0x20u);
        c.SP = c.SP + 0x30u;
        return;
    }
}
