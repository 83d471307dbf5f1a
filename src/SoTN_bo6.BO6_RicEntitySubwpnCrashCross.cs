using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_bo6 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntitySubwpnCrashCross(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A 32-byte frame saves S0-S2 and RA at 16 through 28. They are restored on the common
        // exit.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0; // move $s0, $a0
        c.V0 = 120u; // li $v0, 120
        c.A1 = 3u; // li $a1, 3
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        // The y position at +6 is fixed at 120, and x at +2 is re-read from the global every
        // frame, so the column follows that value.
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = 2147942400u; // lui $v0, 32775
        c.V0 = mem.ReadU16(c.V0 + 25306u); // lhu $v0, 25306($v0)
        c.V1 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
        // Steps 5 and up skip the table and only draw, with A0 set to 1.
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0); // sltiu $v0, $v1, 5
        if (c.V0 == 0u) {
            c.A0 = 1u; // li $a0, 1
        } else {
            c.A0 = 1u; // li $a0, 1
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            c.At = 2149187584u; // lui $at, 32794
            c.At = c.At + c.V0;
            // Entries are four bytes each, indexed by the step counter at +44. Each listed target
            // maps to a label below.
            c.V0 = mem.ReadU32(c.At + 28400u); // lw $v0, 28400($at)
            uint jumpTarget = c.V0;
            if (jumpTarget <= 2149334696u) {
                if (jumpTarget == 2149334536u) {
                    goto L_80048EC8;
                } else if (jumpTarget == 2149334696u) {
                    goto L_80048F68;
                }
            } else {
                if (jumpTarget == 2149334776u) {
                    goto L_80048FB8;
                } else if (jumpTarget == 2149334856u) {
                    goto L_80049008;
                } else if (jumpTarget == 2149335000u) {
                    goto L_800490D8;
                }
            }
            // Jump table fallback
            Dispatcher.Call(c, m, c.V0);
            return;
L_80048EC8:
            c.A0 = 2149056512u; // lui $a0, 32792
            c.A0 = c.A0 + 1180u; // addiu $a0, $a0, 1180
            c.V0 = 12u; // li $v0, 12
            mem.WriteU16(c.S0 + 176u, (ushort)c.V0);
            c.RA = 2149334556u; // la $ra, 0x801C3E1C
            InitializeEntity_bo6(c, m);
            c.A0 = 4u; // li $a0, 4
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 14408u); // lw $v0, -14408($v0)
            c.A1 = 1u; // li $a1, 1
            // Function call to $v0
            c.RA = 2149334580u; // la $ra, 0x801C3E34
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so any value whose low half is 0xFFFF
            // counts as failure. It is stored to +100 and the entity is destroyed.
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V1 = uint.MaxValue; // li $v1, -1
            if (c.V0 == c.V1) {
                // The -1 is still stored in +100 before the entity is destroyed.
                mem.WriteU32(c.S0 + 100u, c.V0);
                goto L_80048FE8;
            }
            mem.WriteU32(c.S0 + 100u, c.V0);
            c.A0 = 2149056512u; // lui $a0, 32792
            c.A0 = c.A0 + 10600u; // addiu $a0, $a0, 10600
            c.A1 = 2149056512u; // lui $a1, 32792
            c.A1 = c.A1 + 10504u; // addiu $a1, $a1, 10504
            c.V0 = 276824064u; // lui $v0, 4224
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 1u; // li $v0, 1
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = 194u; // li $v0, 194
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.RA = 2149334644u; // la $ra, 0x801C3E74
            SoTN_main.LoadImage(c, m);
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -14372($v0)
            c.A0 = 1759u; // li $a0, 1759
            // Function call to $v0
            c.RA = 2149334664u; // la $ra, 0x801C3E88
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -14372($v0)
            c.A0 = 1590u; // li $a0, 1590
            // Function call to $v0
            c.RA = 2149334684u; // la $ra, 0x801C3E9C
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u; // li $v0, 1
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_80049010;
L_80048F68:
            c.V0 = mem.ReadU16(c.S0 + 126u);
            // A1 still holds 3 from the prologue, so each frame +126 grows by 3 and +130 by 6.
            c.A0 = c.A1 << 1; // sll $a0, $a1, 1
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 130u);
            c.V1 = mem.ReadU8(c.S0 + 126u);
            c.V0 = c.V0 + c.A0;
            // Only the low byte of +126 is compared. Starting from 0, it passes 112 after 38
            // frames, at 114, with +130 at 228.
            c.V1 = (uint)(c.V1 < 112u ? 1 : 0); // sltiu $v1, $v1, 112
            if (c.V1 != 0u) {
                mem.WriteU8(c.S0 + 130u, (byte)c.V0);
                goto L_80049010;
            }
            mem.WriteU8(c.S0 + 130u, (byte)c.V0);
            c.A0 = c.S0;
            c.A1 = 14u; // li $a1, 14
            c.A2 = 0u; // li $a2, 0
            c.RA = 2149334752u; // la $ra, 0x801C3EE0
            Dispatcher.Call(c, m, 2149301696u);
            c.A0 = c.S0;
            c.A1 = 34u; // li $a1, 34
            c.A2 = 0u; // li $a2, 0
            c.RA = 2149334768u; // la $ra, 0x801C3EF0
            Dispatcher.Call(c, m, 2149301696u);
            goto L_80048F64;
L_80048FB8:
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 13928u); // lw $v0, -13928($v0)
            // Growth advances only on frames where bit 0 of this global word is set. On other
            // frames drawing goes on unchanged.
            c.V0 = c.V0 & 1u; // andi $v0, $v0, 1
            if (c.V0 == 0u) {
                c.V1 = c.A0 << 1; // sll $v1, $a0, 1
                goto L_80049010;
            }
            // A0 is 1 here, so +128 grows by 2 and +124 by 1 per counted frame. From its start of
            // 1, +128 reaches 45 and ends the step after 22 counts.
            c.V1 = c.A0 << 1; // sll $v1, $a0, 1
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 124u);
            c.V1 = mem.ReadU8(c.S0 + 128u);
            c.V0 = c.A0 + c.V0;
            c.V1 = (uint)(c.V1 < 44u ? 1 : 0); // sltiu $v1, $v1, 44
            if (c.V1 != 0u) {
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                goto L_80049010;
            }
            mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = 128u; // li $v1, 128
            // This counter holds the effect for 128 calls before step 3 acts.
            mem.WriteU32(c.S0 + 132u, c.V1);
            goto L_80048F6C;
L_80049008:
            c.V0 = mem.ReadU32(c.S0 + 132u);
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0u) {
                mem.WriteU32(c.S0 + 132u, c.V0);
                goto L_80049010;
            }
            mem.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 14356u); // lw $v0, -14356($v0)
            c.A0 = 0u; // li $a0, 0
            // Function call to $v0
            c.RA = 2149334896u; // la $ra, 0x801C3F70
            Dispatcher.Call(c, m, c.V0);
            c.A0 = mem.ReadU16(c.S0 + 2u);
            // S2 and S1 are worked out here because the step counter becomes 4 below, and the draw
            // code uses them for step 4 in this same frame.
            c.V1 = mem.ReadU16(c.S0 + 124u);
            c.V0 = c.A0 - c.V1;
            c.S2 = c.V0;
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            // Bit 15 of the 16-bit difference is its sign, so a left edge below zero is clamped to
            // 0.
            if ((int)c.V0 >= 0) {
                c.V0 = c.A0 + c.V1;
            } else {
                c.V0 = c.A0 + c.V1;
                c.S2 = 0u;
            }
            c.S1 = c.V0;
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            // A right edge of 256 or more is clamped to 255.
            if (c.V0 == 0u) {
                c.S1 = 255u;
            }
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -14372($v0)
            c.A0 = 1583u; // li $a0, 1583
            // Function call to $v0
            c.RA = 2149334980u; // la $ra, 0x801C3FC4
            Dispatcher.Call(c, m, c.V0);
L_80048F64:
            c.V0 = mem.ReadU16(c.S0 + 44u);
L_80048F6C:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_80049010;
L_800490D8:
            c.V1 = c.A0 << 1; // sll $v1, $a0, 1
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V1 = c.V1 | c.A0;
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V0 = c.V0 + 128u;
            long mul_0 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mul_0;
            c.HI = (uint)(mul_0 >> 32);
            c.V1 = c.LO;
            // Multiplying by 0x92492493, keeping the high word, adding the dividend, shifting
            // right by 6 and subtracting the sign bit divides V1 by 112, truncating toward zero.
            // Example: an x of 0 at +2 gives 3*(128+128)=768, and 768/112=6; an x of 128 gives
            // 384/112=3.
            c.V0 = 2454257664u; // lui $v0, 37449
            c.V0 = c.V0 | 9363u; // ori $v0, $v0, 9363
            long mul_1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mul_1;
            c.HI = (uint)(mul_1 >> 32);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 6);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.V0 - c.V1;
            c.V1 = mem.ReadU16(c.S0 + 124u);
            c.A0 = mem.ReadU16(c.S0 + 2u);
            c.V1 = c.V0 + c.V1;
            c.V0 = c.A0 - c.V1;
            c.S2 = c.V0;
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            if ((int)c.V0 >= 0) {
                mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
                c.S2 = 0u;
            }
            c.V0 = c.A0 + c.V1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = c.S2 << 16; // sll $v1, $s2, 16
            } else {
                c.V1 = c.S2 << 16; // sll $v1, $s2, 16
                c.S1 = 255u;
            }
            c.V0 = c.S1 << 16; // sll $v0, $s1, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V1 = (uint)((int)c.V1 >> 16); // sra $v1, $v1, 16
            c.V0 = c.V0 - c.V1;
            // Step 4 never advances the counter. The entity ends only once the clamped span S1-S2
            // reaches 249.
            c.V0 = (uint)((int)c.V0 < 249 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 1u; // li $v0, 1
                goto L_80049010;
            }
            c.V0 = 1u; // li $v0, 1
            c.At = 2149384192u; // lui $at, 32797
            // This is set only when the span reaches full width, just before the entity is
            // destroyed.
            mem.WriteU16(c.At + 5734u, (ushort)c.V0);
L_80048FE8:
            c.A0 = c.S0;
            c.RA = 2149335192u; // la $ra, 0x801C4098
            DestroyEntity_bo6(c, m);
            goto L_800490E8;
        }
L_80049010:
        c.V0 = mem.ReadU8(c.S0 + 126u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 18u, (ushort)0);
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 4u;
        // In step 4, +70 gets half the clamped span and +16 the offset of its centre from x. Other
        // steps use +124 with no offset. Example: S2=10, S1=200, x=100 give +70=95 and +16=5.
        if (c.V1 != c.V0) {
            c.A0 = c.S1 << 16; // sll $a0, $s1, 16
        } else {
            c.A0 = c.S1 << 16; // sll $a0, $s1, 16
            c.A0 = (uint)((int)c.A0 >> 16); // sra $a0, $a0, 16
            c.V1 = c.S2 << 16; // sll $v1, $s2, 16
            c.V1 = (uint)((int)c.V1 >> 16); // sra $v1, $v1, 16
            c.V0 = c.A0 - c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = c.V1 + c.A0;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S0 + 16u, (ushort)c.V1);
            goto L_80049198;
        }
        c.V0 = mem.ReadU8(c.S0 + 124u);
        mem.WriteU16(c.S0 + 16u, (ushort)0);
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
L_80049198:
        c.A1 = 2148007936u; // lui $a1, 32776
        c.A1 = c.A1 + 28652u; // addiu $a1, $a1, 28652
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.A0 = mem.ReadU16(c.S0 + 124u);
        // Shift-and-add builds index*52 in steps: 3v, 12v, 13v, then 52v. The slot index at +100
        // picks a 52-byte record, so index 2 lands at offset 104.
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = mem.ReadU16(c.S0 + 2u);
        c.A1 = c.V0 + c.A1;
        c.V1 = c.V1 - c.A0;
        // The record holds four corners: left x-width at +8/+32, right at +20/+44, top 120-+126 at
        // +10/+22, bottom at +34/+46.
        mem.WriteU16(c.A1 + 32u, (ushort)c.V1);
        mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 = mem.ReadU16(c.S0 + 126u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 8u);
        c.V1 = mem.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
        c.A0 = mem.ReadU8(c.S0 + 130u);
        c.V0 = 1u; // li $v0, 1
        mem.WriteU8(c.A1 + 36u, (byte)c.V0);
        mem.WriteU8(c.A1 + 12u, (byte)c.V0);
        c.V0 = 48u; // li $v0, 48
        mem.WriteU8(c.A1 + 48u, (byte)c.V0);
        mem.WriteU8(c.A1 + 24u, (byte)c.V0);
        c.V0 = 248u; // li $v0, 248
        mem.WriteU8(c.A1 + 49u, (byte)c.V0);
        mem.WriteU8(c.A1 + 37u, (byte)c.V0);
        mem.WriteU8(c.A1 + 25u, (byte)c.V0);
        mem.WriteU8(c.A1 + 13u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 10u);
        c.V1 = 284u; // li $v1, 284
        mem.WriteU16(c.A1 + 26u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 4u;
        // In step 4 the clamped edges replace the left and right corners worked out above.
        if (c.V1 != c.V0) {
            c.V0 = 49u; // li $v0, 49
        } else {
            c.V0 = 49u; // li $v0, 49
            mem.WriteU16(c.A1 + 32u, (ushort)c.S2);
            mem.WriteU16(c.A1 + 8u, (ushort)c.S2);
            mem.WriteU16(c.A1 + 44u, (ushort)c.S1);
            mem.WriteU16(c.A1 + 20u, (ushort)c.S1);
        }
        mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 36u);
        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
        c.V0 = 2u; // li $v0, 2
        c.At = 2149384192u; // lui $at, 32797
        // This is written on every frame the entity survives. The destroy path skips it.
        mem.WriteU16(c.At + 5630u, (ushort)c.V0);
L_800490E8:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
}
