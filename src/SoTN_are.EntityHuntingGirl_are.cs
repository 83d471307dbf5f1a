using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_are {
    /// <summary>
    /// Per-frame update for the entity whose address arrives in A0 and is kept in S1. It saves S0
    /// to S5 and RA in a 0x40-byte frame. The halfword at 0x2C is the step and 0x2E the substep
    /// inside it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHuntingGirl_are(CpuContext c, IMemory m) {
        var pm = (PSMemory)m;
        c.SP -= 0x40;
        // S1 is saved before the next line overwrites it with A0.
        pm.WriteU32(c.SP + 0x24, c.S1);
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 0x38, c.RA);
        pm.WriteU32(c.SP + 0x34, c.S5);
        pm.WriteU32(c.SP + 0x30, c.S4);
        pm.WriteU32(c.SP + 0x2C, c.S3);
        pm.WriteU32(c.SP + 0x28, c.S2);
        pm.WriteU32(c.SP + 0x20, c.S0);
        // Either low bit of byte 0x48 forces step 8. SetStep runs only when the step is not
        // already 8, so staying in step 8 does not call it again every frame. Byte 0x86 is cleared
        // only on that switch.
        c.V0 = pm.ReadU8(c.S1  + 0x0048); // lbu $v0, 0x0048($s1)
        c.V0 = c.V0 & 3; // andi $v0, $v0, 3
        if (c.V0 == 0) {
            c.V0 = 8; // addiu $v0, $zero, 0x8
        } else {
            c.V0 = 8; // addiu $v0, $zero, 0x8
            c.V1 = pm.ReadU16(c.S1  + 0x002C); // lhu $v1, 0x002C($s1)
            if (c.V1 != c.V0) {
                pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
                c.A0 = 0x8; // addiu $a0, $zero, 0x8
                c.RA = 0x801CCFDC;
                SetStep_are(c, m); // jal SetStep_are
            }
        }
        // Flag 0x100 in the word at 0x34 requests step 9 for steps 0 to 8; steps 9 and above are
        // left alone.
        c.V0 = pm.ReadU32(c.S1  + 0x0034); // lw $v0, 0x0034($s1)
        c.V0 = c.V0 & 0x100; // andi $v0, $v0, 0x100
        if (c.V0 != 0) {
            c.V0 = pm.ReadU16(c.S1  + 0x002C); // lhu $v0, 0x002C($s1)
            c.V0 = (uint)(c.V0 < 0x9 ? 1 : 0); // sltiu $v0, $v0, 0x9
            if (c.V0 != 0) {
                c.A0 = 0x9; // addiu $a0, $zero, 0x9
                c.RA = 0x801CD00C;
                SetStep_are(c, m); // jal SetStep_are
            }
        }
        // Steps of 10 or more skip the table and go straight to animate. Entries are 4 bytes, so
        // step 3 reads its address from 0x801B5740.
        c.V1 = pm.ReadU16(c.S1  + 0x002C); // lhu $v1, 0x002C($s1)
        c.V0 = (uint)(c.V1 < 0xA ? 1 : 0); // sltiu $v0, $v1, 0xA
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
        } else {
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            c.At = 0x801B0000; // lui $at, 0x801B
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.V0 = pm.ReadU32(c.At  + 0x5734); // lw $v0, 0x5734($at)
            switch (c.V0) {
                case 0x801CD038:  goto L_801CD038;
                case 0x801CD180:  goto L_801CD180;
                case 0x801CD1D4:  goto L_801CD1D4;
                case 0x801CD27C:  goto L_801CD27C;
                case 0x801CD32C:  goto L_801CD32C;
                case 0x801CD3F8:  goto L_801CD3F8;
                case 0x801CD4E8:  goto L_801CD4E8;
                case 0x801CD608:  goto L_801CD608;
                case 0x801CD6E0:  goto L_801CD6E0;
                case 0x801CD820:  goto L_801CD820;
                case 0x801CDDF8:  goto L_801CDDF8;
                case 0x801CDEA8:  goto L_801CDEA8;
                case 0x801CDEE4:  goto L_801CDEE4;
                case 0x801CDF10:  goto L_801CDF10;
                case 0x801CE12C:  goto L_801CE12C;
                case 0x801CE27C:  goto L_801CE27C;
                case 0x801CE344:  goto L_801CE344;
                case 0x801CE578:  goto L_801CE578;
                case 0x801CE5EC:  goto L_801CE5EC;
                case 0x801CE7EC:  goto L_801CE7EC;
                case 0x801CE9A8:  goto L_801CE9A8;
                case 0x801CE9E8:  goto L_801CE9E8;
                default: Dispatcher.Call(c, m, c.V0); return;
            }

            // Set-up: claims a record through the routine stored at 0x8003C7B8 (arguments 4 and
            // 32). It then links the record's chain to 0x94 and 0x98, creates three helpers and
            // arms the 512 counter at 0x8E.
            L_801CD038:
            c.A0 = 0x80180000; // lui $a0, 0x8018
            c.A0 = c.A0 + 3048; // addiu $a0, $a0, 0xBE8
            c.RA = 0x801CD048;
            InitializeEntity_are(c, m); // jal InitializeEntity_are
            c.A0 = 4; // addiu $a0, $zero, 0x4
            c.V0 = 10; // addiu $v0, $zero, 0xA
            pm.WriteU8(c.S1  + 0x0047, (byte)c.V0); // sb $v0, 0x0047($s1)
            pm.WriteU8(c.S1  + 0x0046, (byte)c.V0); // sb $v0, 0x0046($s1)
            c.V0 = 2; // addiu $v0, $zero, 0x2
            pm.WriteU16(c.S1  + 0x003C, (ushort)c.V0); // sh $v0, 0x003C($s1)
            c.V0 = 4; // addiu $v0, $zero, 0x4
            pm.WriteU8(c.S1  + 0x0019, (byte)c.V0); // sb $v0, 0x0019($s1)
            pm.WriteU16(c.S1  + 0x001E, (ushort)0); // sh $zero, 0x001E($s1)
            c.V0 = 0x80040000; // lui $v0, 0x8004
            c.V0 = pm.ReadU32(c.V0  - 0x3848); // lw $v0, -0x3848($v0)
            c.A1 = 32; // addiu $a1, $zero, 0x20
            c.RA = 0x801CD080;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            // Only the low 16 bits of the returned index count. They are sign-extended so that a
            // returned 0xFFFF compares equal to -1, and in that case the entity is destroyed
            // instead of claiming a record.
            c.A0 = (uint)((int)c.V0 >> 16); // sra $a0, $v0, 16
            c.V0 = 0xFFFFFFFF; // addiu $v0, $zero, -0x1
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            } else {
                c.V0 = c.A0 << 1; // sll $v0, $a0, 1
                c.A0 = c.S1; // addu $a0, $s1, $zero
                c.RA = 0x801CD09C;
                DestroyEntity_are(c, m); // jal DestroyEntity_are
                // Skips animate because the entity was just destroyed.
                goto epilogue;
            }
            // The shifts and adds multiply the index by 52: ((i*2+i)*4+i)*4. Index 3 gives 156, so
            // the record sits at 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 0x80080000; // lui $v1, 0x8008
            c.V1 = c.V1 + 28652; // addiu $v1, $v1, 0x6FEC
            c.A1 = c.V0 + c.V1; // addu $a1, $v0, $v1
            c.V0 = pm.ReadU32(c.S1  + 0x0034); // lw $v0, 0x0034($s1)
            c.V1 = 0x00800000; // lui $v1, 0x80
            // 0x64 keeps the index and 0x7C the record address. Flag 0x800000 in 0x34 is set with
            // them.
            pm.WriteU32(c.S1  + 0x0064, c.A0); // sw $a0, 0x0064($s1)
            pm.WriteU32(c.S1  + 0x007C, c.A1); // sw $a1, 0x007C($s1)
            c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
            pm.WriteU32(c.S1  + 0x0034, c.V0); // sw $v0, 0x0034($s1)
            c.V0 = 21; // addiu $v0, $zero, 0x15
            pm.WriteU16(c.A1  + 0x001A, (ushort)c.V0); // sh $v0, 0x001A($a1)
            c.V0 = 540; // addiu $v0, $zero, 0x21C
            pm.WriteU16(c.A1  + 0x000E, (ushort)c.V0); // sh $v0, 0x000E($a1)
            c.V0 = pm.ReadU16(c.S1  + 0x0024); // lhu $v0, 0x0024($s1)
            pm.WriteU16(c.A1  + 0x0026, (ushort)c.V0); // sh $v0, 0x0026($a1)
            c.V1 = pm.ReadU16(c.S1  + 0x0024); // lhu $v1, 0x0024($s1)
            c.V0 = 8; // addiu $v0, $zero, 0x8
            pm.WriteU16(c.A1  + 0x0032, (ushort)c.V0); // sh $v0, 0x0032($a1)
            pm.WriteU16(c.A1  + 0x0026, (ushort)c.V1); // sh $v1, 0x0026($a1)
            // The first word of each node links to the next, and the chain ends at a null link.
            // 0x94 and 0x98 both start at the first node; an empty chain leaves both 0 and skips
            // the loop.
            c.A1 = pm.ReadU32(c.A1  + 0x0000); // lw $a1, 0x0000($a1)
            pm.WriteU32(c.S1  + 0x0094, c.A1); // sw $a1, 0x0094($s1)
            if (c.A1 == 0) {
                pm.WriteU32(c.S1  + 0x0098, c.A1); // sw $a1, 0x0098($s1)
            } else {
                pm.WriteU32(c.S1  + 0x0098, c.A1); // sw $a1, 0x0098($s1)
                c.A0 = 2; // addiu $a0, $zero, 0x2
                c.V1 = 8; // addiu $v1, $zero, 0x8
                // Every linked node gets 2 in byte 7, 0 in byte 0x2B, 8 in 0x32 and the entity's
                // 0x24 plus one in 0x26. The record itself keeps 0x24 unincremented in 0x26.
                do {
                    Interrupts.Poll(c, m);
                    pm.WriteU8(c.A1  + 0x0007, (byte)c.A0); // sb $a0, 0x0007($a1)
                    pm.WriteU8(c.A1  + 0x002B, (byte)0); // sb $zero, 0x002B($a1)
                    c.V0 = pm.ReadU16(c.S1  + 0x0024); // lhu $v0, 0x0024($s1)
                    pm.WriteU16(c.A1  + 0x0032, (ushort)c.V1); // sh $v1, 0x0032($a1)
                    c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                    pm.WriteU16(c.A1  + 0x0026, (ushort)c.V0); // sh $v0, 0x0026($a1)
                    c.A1 = pm.ReadU32(c.A1  + 0x0000); // lw $a1, 0x0000($a1)
                } while (c.A1 != 0);
            }
            // Three helpers of type 59 fill the 188-byte slots right after this entity, each with
            // its 1-based position in 0x30. The animate block places them using the same stride.
            c.S2 = c.S1 + 188; // addiu $s2, $s1, 0xBC
            c.S0 = 0; // addu $s0, $zero, $zero
            do {
                Interrupts.Poll(c, m);
                c.A0 = 59; // addiu $a0, $zero, 0x3B
                c.A1 = c.S2; // addu $a1, $s2, $zero
                c.RA = 0x801CD15C;
                CreateEntityFromCurrentEntity_are(c, m); // jal CreateEntityFromCurrentEntity_are
                c.V0 = c.S0 + 1; // addiu $v0, $s0, 0x1
                pm.WriteU16(c.S2  + 0x0030, (ushort)c.V0); // sh $v0, 0x0030($s2)
                c.S0 = c.V0; // addu $s0, $v0, $zero
                c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0); // slti $v0, $s0, 0x3
                c.S2 = c.S2 + 188; // addiu $s2, $s2, 0xBC
            } while (c.V0 != 0);
            // 0x8E counts frames spent 81 or more from the player in the approach handlers. At 0
            // it is reloaded with 512 and step 4 is requested.
            c.V0 = 512; // addiu $v0, $zero, 0x200
            pm.WriteU16(c.S1  + 0x008E, (ushort)c.V0); // sh $v0, 0x008E($s1)
            goto animate;

            // Waits until bit 0 of the routine's result is set. It then faces the player and saves
            // in 0x90 the sum of 0x06 and the halfword at 0x80073092, a target used later.
            L_801CD180:
            c.A0 = 0x80180000; // lui $a0, 0x8018
            c.A0 = c.A0 + 10000; // addiu $a0, $a0, 0x2710
            c.RA = 0x801CD190;
            Dispatcher.Call(c, m, 2149302012);
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            if (c.V0 == 0) {
                goto animate;
            }
            c.RA = 0x801CD1A4;
            GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
            // Bit 0 of GetSideToPlayer is inverted into 0x14. Every facing check below compares
            // against the same inverted bit.
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
            pm.WriteU16(c.S1  + 0x0014, (ushort)c.V0); // sh $v0, 0x0014($s1)
            c.V0 = pm.ReadU16(c.S1  + 0x0006); // lhu $v0, 0x0006($s1)
            c.V1 = 0x80070000; // lui $v1, 0x8007
            c.V1 = pm.ReadU16(c.V1  + 0x3092); // lhu $v1, 0x3092($v1)
            c.A0 = 2; // addiu $a0, $zero, 0x2
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            pm.WriteU16(c.S1  + 0x0090, (ushort)c.V0); // sh $v0, 0x0090($s1)
            c.RA = 0x801CD1CC;
            HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            goto animate;

            // Substeps 0 to 2 pass (0,0), (0,1) and (0,2) to the routine at 2149371116. Substep 0
            // falls through into substep 1 in the same frame, and higher values only animate.
            L_801CD1D4:
            c.V1 = pm.ReadU16(c.S1  + 0x002E); // lhu $v1, 0x002E($s1)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 0; // addu $a0, $zero, $zero
                        goto step2_first;
                    }
                    c.A0 = 0; // addu $a0, $zero, $zero
                    goto animate;
                }
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.V1 == c.V0) {
                    c.A0 = 0; // addu $a0, $zero, $zero
                    goto play_anim2;
                }
                c.A0 = 0; // addu $a0, $zero, $zero
                goto animate;
                step2_first:
                c.A1 = 0; // addu $a1, $zero, $zero
                c.RA = 0x801CD218;
                Dispatcher.Call(c, m, 2149371116);
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = 0; // addu $a0, $zero, $zero
            c.A1 = 1; // addiu $a1, $zero, 0x1
            c.RA = 0x801CD234;
            Dispatcher.Call(c, m, 2149371116);
            c.RA = 0x801CD23C;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            // Advances only when the X distance is under 80 and the Y distance under 48; both
            // compares are signed.
            c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0); // slti $v0, $v0, 0x50
            if (c.V0 == 0) {
                goto animate;
            }
            c.RA = 0x801CD250;
            GetDistanceToPlayerY_are(c, m); // jal GetDistanceToPlayerY_are
            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0); // slti $v0, $v0, 0x30
            if (c.V0 != 0) {
                goto next_substep;
            }
            goto animate;

            // Two handlers jump here. Only A1 is set below, so A0 must already hold the caller's
            // first argument: 0 from one handler, 1 from the other.
            play_anim2:
            Interrupts.Poll(c, m);
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.RA = 0x801CD26C;
            Dispatcher.Call(c, m, 2149371116);
            if (c.V0 != 0) {
                goto to_step3;
            }
            goto animate;

            // Same layout with first argument 1. Substep 0 also loads 48 into 0x80.
            L_801CD27C:
            c.V1 = pm.ReadU16(c.S1  + 0x002E); // lhu $v1, 0x002E($s1)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 1; // addiu $a0, $zero, 0x1
                        goto step3_first;
                    }
                    c.A0 = 1; // addiu $a0, $zero, 0x1
                    goto animate;
                }
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.V1 == c.V0) {
                    c.A0 = 1; // addiu $a0, $zero, 0x1
                    goto play_anim2;
                }
                c.A0 = 1; // addiu $a0, $zero, 0x1
                goto animate;
                step3_first:
                c.A1 = 0; // addu $a1, $zero, $zero
                c.RA = 0x801CD2C0;
                Dispatcher.Call(c, m, 2149371116);
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                c.V1 = 48; // addiu $v1, $zero, 0x30
                pm.WriteU16(c.S1  + 0x0080, (ushort)c.V1); // sh $v1, 0x0080($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = 0x80180000; // lui $a0, 0x8018
            c.A0 = c.A0 + 10156; // addiu $a0, $a0, 0x27AC
            c.RA = 0x801CD2E4;
            Dispatcher.Call(c, m, 2149370232);
            c.A0 = 1; // addiu $a0, $zero, 0x1
            c.A1 = 1; // addiu $a1, $zero, 0x1
            c.RA = 0x801CD2F0;
            Dispatcher.Call(c, m, 2149371116);
            c.V0 = pm.ReadU16(c.S1  + 0x0080); // lhu $v0, 0x0080($s1)
            c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
            pm.WriteU16(c.S1  + 0x0080, (ushort)c.V0); // sh $v0, 0x0080($s1)
            // Shifting left by 16 tests only the low half of the decremented counter. Counting
            // down from 48 advances the substep on the 48th decrement. A counter already at 0
            // wraps to 0xFFFF and does not advance.
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            if (c.V0 == 0) {
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.RA = 0x801CD324;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            // An X distance under 64 requests step 5 through check_near.
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0); // slti $v0, $v0, 0x40
            goto check_near;

            // Substep 0 loads 64 into 0x80. The requests then run in this order: step 4 when 0x8E
            // runs out, step 5 on a facing mismatch, then step 7 under 56 while 0x80 counts down,
            // or step 5 under 80 once it is 0. Several can be requested in one frame.
            L_801CD32C:
            c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
            if (c.V0 != 0) {
                c.V1 = 64; // addiu $v1, $zero, 0x40
            } else {
                c.V1 = 64; // addiu $v1, $zero, 0x40
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                pm.WriteU16(c.S1  + 0x0080, (ushort)c.V1); // sh $v1, 0x0080($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = 0x80180000; // lui $a0, 0x8018
            c.A0 = c.A0 + 10084; // addiu $a0, $a0, 0x2764
            c.RA = 0x801CD35C;
            Dispatcher.Call(c, m, 2149370232);
            c.RA = 0x801CD364;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0); // slti $v0, $v0, 0x51
            if (c.V0 == 0) {
                c.V0 = pm.ReadU16(c.S1  + 0x008E); // lhu $v0, 0x008E($s1)
                c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
                pm.WriteU16(c.S1  + 0x008E, (ushort)c.V0); // sh $v0, 0x008E($s1)
            }
            // 0x8E is read signed. It drops only on frames 81 or more away, so 512 such frames,
            // not necessarily consecutive, reload it.
            c.V0 = (uint)(short)pm.ReadU16(c.S1  + 0x008E); // lh $v0, 0x008E($s1)
            if (c.V0 != 0) {
                c.V0 = 512; // addiu $v0, $zero, 0x200
            } else {
                c.V0 = 512; // addiu $v0, $zero, 0x200
                pm.WriteU16(c.S1  + 0x008E, (ushort)c.V0); // sh $v0, 0x008E($s1)
                c.A0 = 4; // addiu $a0, $zero, 0x4
                c.RA = 0x801CD39C;
                HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            }
            c.RA = 0x801CD3A4;
            GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.V1 = pm.ReadU16(c.S1  + 0x0014); // lhu $v1, 0x0014($s1)
            c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
            // A mismatch between the inverted side bit and 0x14 requests step 5.
            if (c.V0 != c.V1) {
                c.A0 = 5; // addiu $a0, $zero, 0x5
                c.RA = 0x801CD3C0;
                HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S1  + 0x0080); // lh $v0, 0x0080($s1)
            if (c.V0 == 0) {
                c.V1 = c.V0; // addu $v1, $v0, $zero
                goto check_distance;
            }
            c.V1 = c.V0; // addu $v1, $v0, $zero
            c.V0 = c.V1 - 1; // addiu $v0, $v1, -0x1
            pm.WriteU16(c.S1  + 0x0080, (ushort)c.V0); // sh $v0, 0x0080($s1)
            c.RA = 0x801CD3DC;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0); // slti $v0, $v0, 0x38
            if (c.V0 == 0) {
                goto animate;
            }
            c.A0 = 7; // addiu $a0, $zero, 0x7
            c.RA = 0x801CD3F0;
            HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            goto animate;

            // Same scheme with 16 in 0x80, and an X distance of 97 or more requests step 3. While
            // 0x80 is nonzero it only counts down; once it is 0, an X distance under 80 requests
            // step 5.
            L_801CD3F8:
            c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
            if (c.V0 != 0) {
                c.V1 = 16; // addiu $v1, $zero, 0x10
            } else {
                c.V1 = 16; // addiu $v1, $zero, 0x10
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                pm.WriteU16(c.S1  + 0x0080, (ushort)c.V1); // sh $v1, 0x0080($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = 0x80180000; // lui $a0, 0x8018
            c.A0 = c.A0 + 10108; // addiu $a0, $a0, 0x277C
            c.RA = 0x801CD428;
            Dispatcher.Call(c, m, 2149370232);
            c.RA = 0x801CD430;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0); // slti $v0, $v0, 0x51
            if (c.V0 == 0) {
                c.V0 = pm.ReadU16(c.S1  + 0x008E); // lhu $v0, 0x008E($s1)
                c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
                pm.WriteU16(c.S1  + 0x008E, (ushort)c.V0); // sh $v0, 0x008E($s1)
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S1  + 0x008E); // lh $v0, 0x008E($s1)
            if (c.V0 != 0) {
                c.V0 = 512; // addiu $v0, $zero, 0x200
            } else {
                c.V0 = 512; // addiu $v0, $zero, 0x200
                pm.WriteU16(c.S1  + 0x008E, (ushort)c.V0); // sh $v0, 0x008E($s1)
                c.A0 = 4; // addiu $a0, $zero, 0x4
                c.RA = 0x801CD468;
                HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            }
            c.RA = 0x801CD470;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0); // slti $v0, $v0, 0x61
            if (c.V0 == 0) {
                c.A0 = 3; // addiu $a0, $zero, 0x3
                c.RA = 0x801CD484;
                HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            }
            c.RA = 0x801CD48C;
            GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.V1 = pm.ReadU16(c.S1  + 0x0014); // lhu $v1, 0x0014($s1)
            c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
            if (c.V0 != c.V1) {
                c.A0 = 5; // addiu $a0, $zero, 0x5
                c.RA = 0x801CD4A8;
                HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S1  + 0x0080); // lh $v0, 0x0080($s1)
            if (c.V0 != 0) {
                c.V1 = c.V0; // addu $v1, $v0, $zero
                goto count_down;
            }
            c.V1 = c.V0; // addu $v1, $v0, $zero
            check_distance:
            c.RA = 0x801CD4C0;
            GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
            c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0); // slti $v0, $v0, 0x50
            check_near:
            if (c.V0 == 0) {
                goto animate;
            }
            c.A0 = 5; // addiu $a0, $zero, 0x5
            c.RA = 0x801CD4D4;
            HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            goto animate;
            // Reached with V1 holding the current nonzero counter.
            count_down:
            c.V0 = c.V1 - 1; // addiu $v0, $v1, -0x1
            pm.WriteU16(c.S1  + 0x0080, (ushort)c.V0); // sh $v0, 0x0080($s1)
            goto animate;

            // Substeps 0 to 3 with first argument 2. Substep 2, once the routine reports done,
            // sets byte 0x86 and clears 0x9C and 0x9E. It also resets 0x98 to the chain head in
            // 0x94 and plays sound 1834.
            L_801CD4E8:
            c.V1 = pm.ReadU16(c.S1  + 0x002E); // lhu $v1, 0x002E($s1)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 2; // addiu $a0, $zero, 0x2
                        goto step4_first;
                    }
                    c.A0 = 2; // addiu $a0, $zero, 0x2
                    goto animate;
                }
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.V1 == c.V0) {
                    c.V0 = 3; // addiu $v0, $zero, 0x3
                    goto step4_sub2;
                }
                c.V0 = 3; // addiu $v0, $zero, 0x3
                if (c.V1 != c.V0) {
                    goto animate;
                }
                goto step4_sub3;
                step4_first:
                c.A1 = 0; // addu $a1, $zero, $zero
                c.RA = 0x801CD534;
                Dispatcher.Call(c, m, 2149371116);
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = 2; // addiu $a0, $zero, 0x2
            c.A1 = 1; // addiu $a1, $zero, 0x1
            c.RA = 0x801CD550;
            Dispatcher.Call(c, m, 2149371116);
            c.A0 = 0x80180000; // lui $a0, 0x8018
            c.A0 = c.A0 + 10132; // addiu $a0, $a0, 0x2794
            c.RA = 0x801CD560;
            Dispatcher.Call(c, m, 2149370232);
            if (c.V0 != 0) {
                goto next_substep;
            }
            goto animate;

            step4_sub2:
            c.A0 = 2; // addiu $a0, $zero, 0x2
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.RA = 0x801CD57C;
            Dispatcher.Call(c, m, 2149371116);
            if (c.V0 == 0) {
                c.A0 = 1834; // addiu $a0, $zero, 0x72A
                goto animate;
            }
            c.A0 = 1834; // addiu $a0, $zero, 0x72A
            c.V1 = pm.ReadU32(c.S1  + 0x0094); // lw $v1, 0x0094($s1)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            pm.WriteU8(c.S1  + 0x0086, (byte)c.V0); // sb $v0, 0x0086($s1)
            pm.WriteU16(c.S1  + 0x009C, (ushort)0); // sh $zero, 0x009C($s1)
            pm.WriteU16(c.S1  + 0x009E, (ushort)0); // sh $zero, 0x009E($s1)
            pm.WriteU32(c.S1  + 0x0098, c.V1); // sw $v1, 0x0098($s1)
            c.RA = 0x801CD5A0;
            PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
            goto next_substep;

            // The table at 0x8018286C holds one 4-byte data pointer per value of 0x85; 0x85 = 1
            // reads 0x80182870. On a nonzero result 0x85 advances and wraps from 3 to 0, so the
            // entries are used in turn.
            step4_sub3:
            c.V0 = pm.ReadU8(c.S1  + 0x0085); // lbu $v0, 0x0085($s1)
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.A0 = pm.ReadU32(c.At  + 0x286C); // lw $a0, 0x286C($at)
            c.RA = 0x801CD5C8;
            Dispatcher.Call(c, m, 2149370232);
            if (c.V0 == 0) {
                goto animate;
            }
            c.V0 = pm.ReadU8(c.S1  + 0x0085); // lbu $v0, 0x0085($s1)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            pm.WriteU8(c.S1  + 0x0085, (byte)c.V0); // sb $v0, 0x0085($s1)
            c.V0 = pm.ReadU8(c.S1  + 0x0085); // lbu $v0, 0x0085($s1)
            c.V0 = (uint)(c.V0 < 0x3 ? 1 : 0); // sltiu $v0, $v0, 0x3
            if (c.V0 != 0) {
                pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
            } else {
                pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
                pm.WriteU8(c.S1  + 0x0085, (byte)0); // sb $zero, 0x0085($s1)
            }
            // Reached by falling out of the 0x85 cycle and by goto from play_anim2. Only A0 is
            // loaded here before the step change is requested.
            to_step3:
            c.A0 = 3; // addiu $a0, $zero, 0x3
            c.RA = 0x801CD600;
            HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            goto animate;

            // Substep 0 moves 0x06 one unit per frame until the difference is zero. With bit 0 of
            // the word at 0x80072F2C clear, the target is the saved 0x90. With it set, the target
            // is the halfword at 0x800733DE plus the one at 0x80073092.
            L_801CD608:
            c.V1 = pm.ReadU16(c.S1  + 0x002E); // lhu $v1, 0x002E($s1)
            if (c.V1 == 0) {
                c.V0 = 1; // addiu $v0, $zero, 0x1
            } else {
                c.V0 = 1; // addiu $v0, $zero, 0x1
                if (c.V1 != c.V0) {
                    goto animate;
                }
                goto step5_sub1;
            }
            c.V1 = (uint)(short)pm.ReadU16(c.S1  + 0x0006); // lh $v1, 0x0006($s1)
            c.A0 = 0x80070000; // lui $a0, 0x8007
            c.A0 = (uint)(short)pm.ReadU16(c.A0  + 0x3092); // lh $a0, 0x3092($a0)
            c.V0 = 0x80070000; // lui $v0, 0x8007
            c.V0 = pm.ReadU32(c.V0  + 0x2F2C); // lw $v0, 0x2F2C($v0)
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            if (c.V0 == 0) {
                c.S3 = c.V1 + c.A0; // addu $s3, $v1, $a0
            } else {
                c.S3 = c.V1 + c.A0; // addu $s3, $v1, $a0
                c.V0 = 0x80070000; // lui $v0, 0x8007
                c.V0 = (uint)(short)pm.ReadU16(c.V0  + 0x33DE); // lh $v0, 0x33DE($v0)
                c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                goto apply_offset;
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S1  + 0x0090); // lh $v0, 0x0090($s1)
            apply_offset:
            c.S3 = c.S3 - c.V0; // subu $s3, $s3, $v0
            if (c.S3 == 0) {
                goto next_substep;
            }
            if ((int)c.S3 > 0) {
                c.V0 = pm.ReadU16(c.S1  + 0x0006); // lhu $v0, 0x0006($s1)
                c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
                pm.WriteU16(c.S1  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s1)
                goto animate;
            }
            c.V0 = pm.ReadU16(c.S1  + 0x0006); // lhu $v0, 0x0006($s1)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            pm.WriteU16(c.S1  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s1)
            goto animate;

            step5_sub1:
            c.RA = 0x801CD6A8;
            GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.V1 = pm.ReadU16(c.S1  + 0x0014); // lhu $v1, 0x0014($s1)
            c.A3 = c.V0 ^ 1; // xori $a3, $v0, 0x1
            // When facing changes, 0x1E is negated before the new facing is stored.
            if (c.A3 != c.V1) {
                c.V0 = pm.ReadU16(c.S1  + 0x001E); // lhu $v0, 0x001E($s1)
                c.V0 = 0 - c.V0; // subu $v0, $zero, $v0
                pm.WriteU16(c.S1  + 0x001E, (ushort)c.V0); // sh $v0, 0x001E($s1)
            }
            // The next step is the signed halfword at 0x8C.
            c.A0 = (uint)(short)pm.ReadU16(c.S1  + 0x008C); // lh $a0, 0x008C($s1)
            pm.WriteU16(c.S1  + 0x0014, (ushort)c.A3); // sh $a3, 0x0014($s1)
            c.RA = 0x801CD6D8;
            SetStep_are(c, m); // jal SetStep_are
            goto animate;

            // Bit 0 of Random is kept in 0x87, so the first argument to the routine at 2149371116
            // is 3 or 4 for the whole jump.
            L_801CD6E0:
            c.V1 = pm.ReadU16(c.S1  + 0x002E); // lhu $v1, 0x002E($s1)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            if (c.V1 != c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto animate;
                    }
                } else {
                    c.V0 = 2; // addiu $v0, $zero, 0x2
                    if (c.V1 == c.V0) {
                        c.A1 = 2; // addiu $a1, $zero, 0x2
                        goto step6_sub2;
                    }
                    c.A1 = 2; // addiu $a1, $zero, 0x2
                    goto animate;
                }
                c.RA = 0x801CD728;
                Random_are(c, m); // jal Random_are
                c.A3 = c.V0 & 1; // andi $a3, $v0, 0x1
                pm.WriteU8(c.S1  + 0x0087, (byte)c.A3); // sb $a3, 0x0087($s1)
                c.A0 = pm.ReadU8(c.S1  + 0x0087); // lbu $a0, 0x0087($s1)
                c.A1 = 0; // addu $a1, $zero, $zero
                c.A0 = c.A0 + 3; // addiu $a0, $a0, 0x3
                c.RA = 0x801CD740;
                Dispatcher.Call(c, m, 2149371116);
                c.RA = 0x801CD748;
                GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
                c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
                // 0x08 gets 0x18000 (1.5) when the side bit is set and 0xFFFE8000 (-1.5)
                // otherwise; 0x0C gets 0xFFFD0000 (-3.0).
                if (c.V0 != 0) {
                    c.V0 = 0x10000; // lui $v0, 0x1
                } else {
                    c.V0 = 0x10000; // lui $v0, 0x1
                    c.V0 = 0xFFFE0000; // lui $v0, 0xFFFE
                }
                c.V0 = c.V0 | 32768; // ori $v0, $v0, 0x8000
                pm.WriteU32(c.S1  + 0x0008, c.V0); // sw $v0, 0x0008($s1)
                c.A1 = pm.ReadU32(c.S1  + 0x0094); // lw $a1, 0x0094($s1)
                c.V0 = 0xFFFD0000; // lui $v0, 0xFFFD
                pm.WriteU32(c.S1  + 0x000C, c.V0); // sw $v0, 0x000C($s1)
                if (c.A1 == 0) {
                    pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
                } else {
                    pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
                    c.V0 = 8; // addiu $v0, $zero, 0x8
                    // Every chain node gets 8 in 0x32; an empty chain is skipped.
                    do {
                        Interrupts.Poll(c, m);
                        pm.WriteU16(c.A1  + 0x0032, (ushort)c.V0); // sh $v0, 0x0032($a1)
                        c.A1 = pm.ReadU32(c.A1  + 0x0000); // lw $a1, 0x0000($a1)
                    } while (c.A1 != 0);
                }
                c.A0 = 1835; // addiu $a0, $zero, 0x72B
                c.RA = 0x801CD794;
                PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = pm.ReadU8(c.S1  + 0x0087); // lbu $a0, 0x0087($s1)
            c.A1 = 1; // addiu $a1, $zero, 0x1
            c.A0 = c.A0 + 3; // addiu $a0, $a0, 0x3
            c.RA = 0x801CD7B4;
            Dispatcher.Call(c, m, 2149371116);
            c.RA = 0x801CD7BC;
            MoveEntity_are(c, m); // jal MoveEntity_are
            c.A0 = pm.ReadU32(c.S1  + 0x0008); // lw $a0, 0x0008($s1)
            // An arithmetic shift alone would round negative values down. Adding 31 first makes
            // the division by 32 round toward zero, so both directions lose the same amount. From
            // 0x18000 the loss is 0xC00 per frame; from 0xFFFE8000 it is -0xC00.
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0; // addu $v0, $a0, $zero
            } else {
                c.V0 = c.A0; // addu $v0, $a0, $zero
                c.V0 = c.A0 + 31; // addiu $v0, $a0, 0x1F
            }
            c.V0 = (uint)((int)c.V0 >> 5); // sra $v0, $v0, 5
            c.V1 = pm.ReadU32(c.S1  + 0x000C); // lw $v1, 0x000C($s1)
            c.V0 = c.A0 - c.V0; // subu $v0, $a0, $v0
            pm.WriteU32(c.S1  + 0x0008, c.V0); // sw $v0, 0x0008($s1)
            c.V0 = 0x20000; // lui $v0, 0x2
            c.V1 = c.V1 + 8192; // addiu $v1, $v1, 0x2000
            // The value at 0x0C starts at 0xFFFD0000 (-3.0 in 16.16) and gains 0x2000 (1/8) per
            // frame. It first exceeds 0x20000 on the 41st addition, counting the launch frame,
            // when it reaches 0x22000.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); // slt $v0, $v0, $v1
            if (c.V0 == 0) {
                pm.WriteU32(c.S1  + 0x000C, c.V1); // sw $v1, 0x000C($s1)
                goto animate;
            }
            pm.WriteU32(c.S1  + 0x000C, c.V1); // sw $v1, 0x000C($s1)
            goto next_substep;

            step6_sub2:
            c.A0 = pm.ReadU8(c.S1  + 0x0087); // lbu $a0, 0x0087($s1)
            c.A0 = c.A0 + 3; // addiu $a0, $a0, 0x3
            c.RA = 0x801CD808;
            Dispatcher.Call(c, m, 2149371116);
            if (c.V0 == 0) {
                goto animate;
            }
            c.A0 = 4; // addiu $a0, $zero, 0x4
            c.RA = 0x801CD818;
            HuntingGirlTransitionToStep_are(c, m); // jal HuntingGirlTransitionToStep_are
            goto animate;

            // Substep 0 destroys the three set-up helpers by the same 188-byte stride and clears
            // 0x3C. The jump then starts with 0x08 at 0 and 0x0C at -3.0.
            L_801CD820:
            c.V1 = pm.ReadU16(c.S1  + 0x002E); // lhu $v1, 0x002E($s1)
            c.V0 = 1; // addiu $v0, $zero, 0x1
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.S2 = c.S1 + 188; // addiu $s2, $s1, 0xBC
                        goto step7_first;
                    }
                    c.S2 = c.S1 + 188; // addiu $s2, $s1, 0xBC
                    goto animate;
                }
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.V1 == c.V0) {
                    c.V0 = 3; // addiu $v0, $zero, 0x3
                    goto step7_sub2;
                }
                c.V0 = 3; // addiu $v0, $zero, 0x3
                if (c.V1 != c.V0) {
                    goto animate;
                }
                goto step7_sub3;
                step7_first:
                c.S0 = 0; // addu $s0, $zero, $zero
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S2; // addu $a0, $s2, $zero
                    c.RA = 0x801CD870;
                    DestroyEntity_are(c, m); // jal DestroyEntity_are
                    c.S0 = c.S0 + 1; // addiu $s0, $s0, 0x1
                    c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0); // slti $v0, $s0, 0x3
                    c.S2 = c.S2 + 188; // addiu $s2, $s2, 0xBC
                } while (c.V0 != 0);
                c.A1 = pm.ReadU32(c.S1  + 0x0094); // lw $a1, 0x0094($s1)
                pm.WriteU16(c.S1  + 0x003C, (ushort)0); // sh $zero, 0x003C($s1)
                if (c.A1 == 0) {
                    pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
                } else {
                    pm.WriteU8(c.S1  + 0x0086, (byte)0); // sb $zero, 0x0086($s1)
                    c.V0 = 8; // addiu $v0, $zero, 0x8
                    do {
                        Interrupts.Poll(c, m);
                        pm.WriteU16(c.A1  + 0x0032, (ushort)c.V0); // sh $v0, 0x0032($a1)
                        c.A1 = pm.ReadU32(c.A1  + 0x0000); // lw $a1, 0x0000($a1)
                    } while (c.A1 != 0);
                }
                c.RA = 0x801CD8B0;
                Random_are(c, m); // jal Random_are
                c.A3 = c.V0 & 1; // andi $a3, $v0, 0x1
                pm.WriteU8(c.S1  + 0x0087, (byte)c.A3); // sb $a3, 0x0087($s1)
                c.A0 = pm.ReadU8(c.S1  + 0x0087); // lbu $a0, 0x0087($s1)
                c.A1 = 0; // addu $a1, $zero, $zero
                c.A0 = c.A0 + 3; // addiu $a0, $a0, 0x3
                c.RA = 0x801CD8C8;
                Dispatcher.Call(c, m, 2149371116);
                c.A0 = 1836; // addiu $a0, $zero, 0x72C
                c.V0 = 0xFFFD0000; // lui $v0, 0xFFFD
                pm.WriteU32(c.S1  + 0x0008, 0); // sw $zero, 0x0008($s1)
                pm.WriteU32(c.S1  + 0x000C, c.V0); // sw $v0, 0x000C($s1)
                c.RA = 0x801CD8DC;
                PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
                c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
                c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
                pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            }
            c.A0 = pm.ReadU8(c.S1  + 0x0087); // lbu $a0, 0x0087($s1)
            c.A1 = 1; // addiu $a1, $zero, 0x1
            c.A0 = c.A0 + 3; // addiu $a0, $a0, 0x3
            c.RA = 0x801CD8FC;
            Dispatcher.Call(c, m, 2149371116);
            c.RA = 0x801CD904;
            MoveEntity_are(c, m); // jal MoveEntity_are
            c.V0 = pm.ReadU32(c.S1  + 0x000C); // lw $v0, 0x000C($s1)
            c.V0 = c.V0 + 8192; // addiu $v0, $v0, 0x2000
            // Starting from 0xFFFD0000 and adding 0x2000 each frame, the value first turns
            // positive on the 25th addition, counting the launch frame. It then equals 0x2000.
            if ((int)c.V0 <= 0) {
                pm.WriteU32(c.S1  + 0x000C, c.V0); // sw $v0, 0x000C($s1)
                goto animate;
            }
            pm.WriteU32(c.S1  + 0x000C, c.V0); // sw $v0, 0x000C($s1)
            next_substep:
            c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            goto animate;

            step7_sub2:
            c.A0 = pm.ReadU8(c.S1  + 0x0087); // lbu $a0, 0x0087($s1)
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.A0 = c.A0 + 3; // addiu $a0, $a0, 0x3
            c.RA = 0x801CD93C;
            Dispatcher.Call(c, m, 2149371116);
            if (c.V0 == 0) {
                c.A0 = 0x80000000; // lui $a0, 0x8000
                goto animate;
            }
            // Bit 31 of the word at 0x34 is set once substep 2 reports done.
            c.A0 = 0x80000000; // lui $a0, 0x8000
            c.V0 = pm.ReadU16(c.S1  + 0x002E); // lhu $v0, 0x002E($s1)
            c.V1 = pm.ReadU32(c.S1  + 0x0034); // lw $v1, 0x0034($s1)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            c.V1 = c.V1 | c.A0; // or $v1, $v1, $a0
            pm.WriteU32(c.S1  + 0x0034, c.V1); // sw $v1, 0x0034($s1)
            pm.WriteU16(c.S1  + 0x002E, (ushort)c.V0); // sh $v0, 0x002E($s1)
            goto animate;

            step7_sub3:
            c.RA = 0x801CD968;
            MoveEntity_are(c, m); // jal MoveEntity_are
            c.V0 = pm.ReadU32(c.S1  + 0x000C); // lw $v0, 0x000C($s1)
            c.V1 = 0x80040000; // lui $v1, 0x8004
            c.V1 = pm.ReadU32(c.V1  - 0x3668); // lw $v1, -0x3668($v1)
            c.V0 = c.V0 + 4096; // addiu $v0, $v0, 0x1000
            c.V1 = c.V1 & 7; // andi $v1, $v1, 0x7
            // Sound 1681 and a helper spawn happen only when the low three bits of the word at
            // 0x8003C998 are zero, one value in eight.
            if (c.V1 != 0) {
                pm.WriteU32(c.S1  + 0x000C, c.V0); // sw $v0, 0x000C($s1)
            } else {
                pm.WriteU32(c.S1  + 0x000C, c.V0); // sw $v0, 0x000C($s1)
                c.A0 = 1681; // addiu $a0, $zero, 0x691
                c.RA = 0x801CD98C;
                PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
                c.A0 = 0x80080000; // lui $a0, 0x8008
                c.A0 = c.A0 - 10152; // addiu $a0, $a0, -0x27A8
                c.A1 = c.A0 + 6016; // addiu $a1, $a0, 0x1780
                c.RA = 0x801CD99C;
                // Helpers come from the 6016-byte range starting at 0x8007D858; a null result
                // skips the spawn.
                AllocEntity_are(c, m); // jal AllocEntity_are
                c.S2 = c.V0; // addu $s2, $v0, $zero
                if (c.S2 == 0) {
                    c.A0 = 6; // addiu $a0, $zero, 0x6
                } else {
                    c.A0 = 6; // addiu $a0, $zero, 0x6
                    c.A1 = c.S1; // addu $a1, $s1, $zero
                    c.A2 = c.S2; // addu $a2, $s2, $zero
                    c.RA = 0x801CD9B4;
                    CreateEntityFromEntity_are(c, m); // jal CreateEntityFromEntity_are
                    c.V0 = pm.ReadU16(c.S1  + 0x0014); // lhu $v0, 0x0014($s1)
                    c.S0 = pm.ReadU16(c.S1  + 0x001E); // lhu $s0, 0x001E($s1)
                    if (c.V0 != 0) {
                        c.S0 = 0 - c.S0; // subu $s0, $zero, $s0
                    }
                    // The angle from 0x1E is negated when 0x14 is set, then sign-extended from 16
                    // bits.
                    c.S0 = c.S0 << 16; // sll $s0, $s0, 16
                    c.S0 = (uint)((int)c.S0 >> 16); // sra $s0, $s0, 16
                    c.A0 = c.S0; // addu $a0, $s0, $zero
                    c.RA = 0x801CD9D8;
                    SoTN_main.rsin(c, m); // jal rsin
                    // rsin and rcos use 4096 for 1.0. Multiplying by 48 (x*2+x, then <<4) and
                    // shifting right by 12 gives a 48-unit radius. At angle 0, rcos returns 4096,
                    // so S3 is 48 and S4 is 0.
                    c.V1 = c.V0 << 1; // sll $v1, $v0, 1
                    c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                    c.V1 = c.V1 << 4; // sll $v1, $v1, 4
                    c.V1 = 0 - c.V1; // subu $v1, $zero, $v1
                    c.S4 = (uint)((int)c.V1 >> 12); // sra $s4, $v1, 12
                    c.A0 = c.S0; // addu $a0, $s0, $zero
                    c.RA = 0x801CD9F4;
                    SoTN_main.rcos(c, m); // jal rcos
                    c.V1 = c.V0 << 1; // sll $v1, $v0, 1
                    c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                    c.V1 = c.V1 << 4; // sll $v1, $v1, 4
                    c.S3 = (uint)((int)c.V1 >> 12); // sra $s3, $v1, 12
                    c.RA = 0x801CDA08;
                    Random_are(c, m); // jal Random_are
                    c.A0 = c.V0 & 3; // andi $a0, $v0, 0x3
                    long product = (long)(int)c.S4 * (int)c.A0; // mult $s4, $a0
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = c.LO; // mflo $v1
                    if ((int)c.V1 >= 0) {
                        product = (long)(int)c.S3 * (int)c.A0; // mult $s3, $a0
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    } else {
                        product = (long)(int)c.S3 * (int)c.A0; // mult $s3, $a0
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = c.V1 + 3; // addiu $v1, $v1, 0x3
                    }
                    c.V0 = pm.ReadU16(c.S2  + 0x0002); // lhu $v0, 0x0002($s2)
                    // Adding 3 before the shift by 2 makes the division by 4 round toward zero for
                    // negative products. With the random factor 0 to 3, the helper lands 0, 12, 24
                    // or 36 units out along the 48-unit radius.
                    c.V1 = (uint)((int)c.V1 >> 2); // sra $v1, $v1, 2
                    c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                    c.V1 = c.LO; // mflo $v1
                    if ((int)c.V1 >= 0) {
                        pm.WriteU16(c.S2  + 0x0002, (ushort)c.V0); // sh $v0, 0x0002($s2)
                    } else {
                        pm.WriteU16(c.S2  + 0x0002, (ushort)c.V0); // sh $v0, 0x0002($s2)
                        c.V1 = c.V1 + 3; // addiu $v1, $v1, 0x3
                    }
                    c.V0 = pm.ReadU16(c.S2  + 0x0006); // lhu $v0, 0x0006($s2)
                    c.V1 = (uint)((int)c.V1 >> 2); // sra $v1, $v1, 2
                    c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                    pm.WriteU16(c.S2  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s2)
                }
            }
        }
        // Every handler that does not destroy the entity ends here, using frame data at
        // 0x80182700. Helper placement is skipped while flag 0x100 in 0x34 is set.
        animate:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 9984; // addiu $a0, $a0, 0x2700
        c.A1 = c.S1; // addu $a1, $s1, $zero
        c.RA = 0x801CDA60;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        c.V0 = pm.ReadU32(c.S1  + 0x0034); // lw $v0, 0x0034($s1)
        c.V0 = c.V0 & 0x100; // andi $v0, $v0, 0x100
        if (c.V0 == 0) {
            c.S0 = pm.ReadU16(c.S1  + 0x001E); // lhu $s0, 0x001E($s1)
            c.S5 = (uint)(short)pm.ReadU16(c.S1  + 0x0002); // lh $s5, 0x0002($s1)
            c.V0 = pm.ReadU16(c.S1  + 0x0014); // lhu $v0, 0x0014($s1)
            c.S2 = (uint)(short)pm.ReadU16(c.S1  + 0x0006); // lh $s2, 0x0006($s1)
            if (c.V0 != 0) {
                c.S0 = 0 - c.S0; // subu $s0, $zero, $s0
            }
            c.S0 = c.S0 << 16; // sll $s0, $s0, 16
            c.S0 = (uint)((int)c.S0 >> 16); // sra $s0, $s0, 16
            c.A0 = c.S0; // addu $a0, $s0, $zero
            c.RA = 0x801CDAA0;
            SoTN_main.rsin(c, m); // jal rsin
            c.V1 = c.V0 << 1; // sll $v1, $v0, 1
            c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
            c.V1 = c.V1 << 4; // sll $v1, $v1, 4
            c.V1 = 0 - c.V1; // subu $v1, $zero, $v1
            c.S4 = (uint)((int)c.V1 >> 12); // sra $s4, $v1, 12
            c.A0 = c.S0; // addu $a0, $s0, $zero
            c.RA = 0x801CDABC;
            SoTN_main.rcos(c, m); // jal rcos
            c.V1 = c.V0 << 1; // sll $v1, $v0, 1
            c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
            c.V1 = c.V1 << 4; // sll $v1, $v1, 4
            c.S3 = (uint)((int)c.V1 >> 12); // sra $s3, $v1, 12
            c.S0 = 1; // addiu $s0, $zero, 0x1
            // A1 starts 6 bytes into the first helper (S1 + 188 + 6). So A1 - 4 addresses that
            // helper's 0x02 and A1 its 0x06, and each pass moves on by the 188-byte entity stride.
            c.A1 = c.S1 + 194; // addiu $a1, $s1, 0xC2
            c.A0 = c.S3; // addu $a0, $s3, $zero
            c.V1 = c.S4; // addu $v1, $s4, $zero
            // Helper k (1 to 3) is placed at the parent's 0x02 plus k*S4/4 and 0x06 plus k*S3/4,
            // each quotient rounded toward zero. At angle 0 the three helpers get 12, 24 and 36
            // added to 0x06, with 0x02 unchanged.
            do {
                Interrupts.Poll(c, m);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1; // addu $v0, $v1, $zero
                } else {
                    c.V0 = c.V1; // addu $v0, $v1, $zero
                    c.V0 = c.V1 + 3; // addiu $v0, $v1, 0x3
                }
                c.V0 = (uint)((int)c.V0 >> 2); // sra $v0, $v0, 2
                c.V0 = c.S5 + c.V0; // addu $v0, $s5, $v0
                pm.WriteU16(c.A1  - 0x0004, (ushort)c.V0); // sh $v0, -0x4($a1)
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0; // addu $v0, $a0, $zero
                } else {
                    c.V0 = c.A0; // addu $v0, $a0, $zero
                    c.V0 = c.A0 + 3; // addiu $v0, $a0, 0x3
                }
                c.V0 = (uint)((int)c.V0 >> 2); // sra $v0, $v0, 2
                c.V0 = c.S2 + c.V0; // addu $v0, $s2, $v0
                pm.WriteU16(c.A1  + 0x0000, (ushort)c.V0); // sh $v0, 0x0000($a1)
                c.A0 = c.A0 + c.S3; // addu $a0, $a0, $s3
                c.V1 = c.V1 + c.S4; // addu $v1, $v1, $s4
                c.S0 = c.S0 + 1; // addiu $s0, $s0, 0x1
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0); // slti $v0, $s0, 0x4
                c.A1 = c.A1 + 188; // addiu $a1, $a1, 0xBC
            } while (c.V0 != 0);
        }
        // Each frame, every chain node whose byte 0x2B is 2 is faded and then gets 2 in byte 7.
        c.A1 = pm.ReadU32(c.S1  + 0x0094); // lw $a1, 0x0094($s1)
        if (c.A1 == 0) {
            c.T0 = 2; // addiu $t0, $zero, 0x2
        } else {
            c.T0 = 2; // addiu $t0, $zero, 0x2
            c.T1 = 8; // addiu $t1, $zero, 0x8
            do {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU8(c.A1  + 0x002B); // lbu $v0, 0x002B($a1)
                if (c.V0 != c.T0) {
                    c.A3 = 0; // addu $a3, $zero, $zero
                } else {
                    c.A3 = 0; // addu $a3, $zero, $zero
                    c.A2 = 0; // addu $a2, $zero, $zero
                    c.V0 = pm.ReadU32(c.A1  + 0x0010); // lw $v0, 0x0010($a1)
                    c.V1 = c.A1 + 16; // addiu $v1, $a1, 0x10
                    // The word at 0x10 is copied to 0x04 before any subtraction, with its top byte
                    // then cleared. So 0x04 keeps the three bytes as they stood at the start of
                    // this frame.
                    pm.WriteU32(c.A1  + 0x0004, c.V0); // sw $v0, 0x0004($a1)
                    pm.WriteU8(c.A1  + 0x0007, (byte)0); // sb $zero, 0x0007($a1)
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = pm.ReadU8(c.V1  + 0x0000); // lbu $a0, 0x0000($v1)
                        c.At = 0x80180000; // lui $at, 0x8018
                        c.At = c.At + c.A2; // addu $at, $at, $a2
                        // Each of the three bytes at 0x10..0x12 is lowered by its own entry in a
                        // three-byte table at 0x80182720. Results below zero are clamped to 0.
                        c.V0 = pm.ReadU8(c.At  + 0x2720); // lbu $v0, 0x2720($at)
                        c.A0 = c.A0 - c.V0; // subu $a0, $a0, $v0
                        if ((int)c.A0 < 0) {
                            c.A0 = 0; // addu $a0, $zero, $zero
                        } else {
                            c.A3 = 1; // addiu $a3, $zero, 0x1
                        }
                        pm.WriteU8(c.V1  + 0x0000, (byte)c.A0); // sb $a0, 0x0000($v1)
                        c.A2 = c.A2 + 1; // addiu $a2, $a2, 0x1
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0); // slti $v0, $a2, 0x3
                        c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
                    } while (c.V0 != 0);
                    // A node finishes only when no byte stayed at or above zero after the
                    // subtraction, and the saved word at 0x04 is zero. A result of exactly 0 still
                    // sets A3, so a byte that reaches zero keeps the node active for one more
                    // frame.
                    if (c.A3 == 0) {
                        c.V0 = pm.ReadU32(c.A1  + 0x0004); // lw $v0, 0x0004($a1)
                        if (c.V0 == 0) {
                            pm.WriteU16(c.A1  + 0x0032, (ushort)c.T1); // sh $t1, 0x0032($a1)
                            pm.WriteU8(c.A1  + 0x002B, (byte)0); // sb $zero, 0x002B($a1)
                        }
                    }
                    pm.WriteU8(c.A1  + 0x0007, (byte)c.T0); // sb $t0, 0x0007($a1)
                }
                c.A1 = pm.ReadU32(c.A1  + 0x0000); // lw $a1, 0x0000($a1)
            } while (c.A1 != 0);
        }
        epilogue:
        c.RA = pm.ReadU32(c.SP + 0x38);
        c.S5 = pm.ReadU32(c.SP + 0x34);
        c.S4 = pm.ReadU32(c.SP + 0x30);
        c.S3 = pm.ReadU32(c.SP + 0x2C);
        c.S2 = pm.ReadU32(c.SP + 0x28);
        c.S1 = pm.ReadU32(c.SP + 0x24);
        c.S0 = pm.ReadU32(c.SP + 0x20);
        c.SP += 0x40;
        return;

        // Handlers from here on work on the entity held in S2.
        L_801CDDF8:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 3060; // addiu $a0, $a0, 0xBF4
        c.RA = 0x801CDE08;
        InitializeEntity_are(c, m); // jal InitializeEntity_are
        c.RA = 0x801CDE10;
        GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
        c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
        c.V1 = pm.ReadU16(c.S2  + 0x0030); // lhu $v1, 0x0030($s2)
        c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
        pm.WriteU16(c.S2  + 0x0014, (ushort)c.V0); // sh $v0, 0x0014($s2)
        c.V0 = 11; // addiu $v0, $zero, 0xB
        // Value 11 in 0x30 selects a variant that sets its own fields, adds 1 to 0x24 and ORs
        // 0xC0202000 into the word at 0x34. All other values get 256 in 0x1A and 0x1C and create
        // two further entities.
        if (c.V1 != c.V0) {
            c.A0 = 61; // addiu $a0, $zero, 0x3D
        } else {
            c.A0 = 61; // addiu $a0, $zero, 0x3D
            c.A0 = 0xC0200000; // lui $a0, 0xC020
            c.V0 = 42; // addiu $v0, $zero, 0x2A
            pm.WriteU16(c.S2  + 0x0056, (ushort)c.V0); // sh $v0, 0x0056($s2)
            c.V0 = 4; // addiu $v0, $zero, 0x4
            pm.WriteU8(c.S2  + 0x0019, (byte)c.V0); // sb $v0, 0x0019($s2)
            c.V0 = 11; // addiu $v0, $zero, 0xB
            pm.WriteU16(c.S2  + 0x002C, (ushort)c.V0); // sh $v0, 0x002C($s2)
            c.V0 = pm.ReadU16(c.S2  + 0x0024); // lhu $v0, 0x0024($s2)
            c.V1 = pm.ReadU32(c.S2  + 0x0034); // lw $v1, 0x0034($s2)
            c.A0 = c.A0 | 8192; // ori $a0, $a0, 0x2000
            pm.WriteU16(c.S2  + 0x003C, (ushort)0); // sh $zero, 0x003C($s2)
            c.V0 = c.V0 + 1; // addiu $v0, $v0, 0x1
            c.V1 = c.V1 | c.A0; // or $v1, $v1, $a0
            pm.WriteU16(c.S2  + 0x0024, (ushort)c.V0); // sh $v0, 0x0024($s2)
            pm.WriteU32(c.S2  + 0x0034, c.V1); // sw $v1, 0x0034($s2)
            goto adjust_facing;
        }
        c.A1 = c.S2; // addu $a1, $s2, $zero
        // The two extra entities, types 61 and 62, go into the two 188-byte slots following S2.
        c.A2 = c.S2 + 188; // addiu $a2, $s2, 0xBC
        c.V0 = pm.ReadU8(c.S2  + 0x0019); // lbu $v0, 0x0019($s2)
        c.V1 = 256; // addiu $v1, $zero, 0x100
        pm.WriteU16(c.S2  + 0x001C, (ushort)c.V1); // sh $v1, 0x001C($s2)
        pm.WriteU16(c.S2  + 0x001A, (ushort)c.V1); // sh $v1, 0x001A($s2)
        c.V0 = c.V0 | 3; // ori $v0, $v0, 0x3
        pm.WriteU8(c.S2  + 0x0019, (byte)c.V0); // sb $v0, 0x0019($s2)
        c.RA = 0x801CDE90;
        CreateEntityFromEntity_are(c, m); // jal CreateEntityFromEntity_are
        c.A0 = 62; // addiu $a0, $zero, 0x3E
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.A2 = c.S2 + 376; // addiu $a2, $s2, 0x178
        c.RA = 0x801CDEA0;
        CreateEntityFromEntity_are(c, m); // jal CreateEntityFromEntity_are
        goto adjust_facing;

        // When the X distance is under 96, 0x2E and 0x85 are cleared and step 3 is requested.
        // Otherwise the entity only turns to face the player.
        L_801CDEA8:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10360; // addiu $a0, $a0, 0x2878
        c.RA = 0x801CDEB8;
        Dispatcher.Call(c, m, 2149302012);
        c.RA = 0x801CDEC0;
        GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
        c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
        c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
        pm.WriteU16(c.S2  + 0x0014, (ushort)c.V0); // sh $v0, 0x0014($s2)
        c.RA = 0x801CDED0;
        GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0); // slti $v0, $v0, 0x60
        if (c.V0 == 0) {
            c.A0 = 3; // addiu $a0, $zero, 0x3
            goto adjust_facing;
        }
        c.A0 = 3; // addiu $a0, $zero, 0x3
        goto reset_and_step3;

        L_801CDEE4:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10504; // addiu $a0, $a0, 0x2908
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.RA = 0x801CDEF4;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        // AnimateEntity returning 0 ends this animation. The entity is then sent to step 3 with
        // 0x2E and 0x85 cleared.
        if (c.V0 != 0) {
            c.A0 = 3; // addiu $a0, $zero, 0x3
            goto adjust_facing;
        }
        c.A0 = 3; // addiu $a0, $zero, 0x3
        reset_and_step3:
        pm.WriteU16(c.S2  + 0x002E, (ushort)0); // sh $zero, 0x002E($s2)
        pm.WriteU8(c.S2  + 0x0085, (byte)0); // sb $zero, 0x0085($s2)
        c.RA = 0x801CDF08;
        ParanthropusSetStep(c, m); // jal ParanthropusSetStep
        goto adjust_facing;

        // Substep 0 only faces the player and advances.
        L_801CDF10:
        c.V0 = pm.ReadU16(c.S2  + 0x002E); // lhu $v0, 0x002E($s2)
        if (c.V0 == 0) {
            c.RA = 0x801CDF28;
            GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.V1 = pm.ReadU16(c.S2  + 0x002E); // lhu $v1, 0x002E($s2)
            c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
            pm.WriteU16(c.S2  + 0x0014, (ushort)c.V0); // sh $v0, 0x0014($s2)
            c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
            pm.WriteU16(c.S2  + 0x002E, (ushort)c.V1); // sh $v1, 0x002E($s2)
        }
        c.V0 = pm.ReadU8(c.S2  + 0x007E); // lbu $v0, 0x007E($s2)
        // When 0x7E is clear, this frame only sets it to 1, so horizontal stepping starts on the
        // next frame.
        if (c.V0 == 0) {
            c.V0 = 1; // addiu $v0, $zero, 0x1
        } else {
            c.V0 = 1; // addiu $v0, $zero, 0x1
            c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0052); // lh $v0, 0x0052($s2)
            if (c.V0 != 0) {
                goto walk_anim;
            }
            c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
            if (c.V0 != 0) {
                // The horizontal step comes from a halfword table at 0x801829A4, indexed by the
                // signed frame value at 0x56; 0x56 = 5 reads 0x801829AE. It is added when 0x14 is
                // nonzero and subtracted otherwise. A nonzero halfword at 0x52 skips the step.
                c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v0, 0x0056($s2)
                c.V1 = pm.ReadU16(c.S2  + 0x0002); // lhu $v1, 0x0002($s2)
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                c.At = 0x80180000; // lui $at, 0x8018
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V0 = pm.ReadU16(c.At  + 0x29A4); // lhu $v0, 0x29A4($at)
                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
            } else {
                c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v0, 0x0056($s2)
                c.V1 = pm.ReadU16(c.S2  + 0x0002); // lhu $v1, 0x0002($s2)
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                c.At = 0x80180000; // lui $at, 0x8018
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V0 = pm.ReadU16(c.At  + 0x29A4); // lhu $v0, 0x29A4($at)
                c.V1 = c.V1 - c.V0; // subu $v1, $v1, $v0
            }
            pm.WriteU16(c.S2  + 0x0002, (ushort)c.V1); // sh $v1, 0x0002($s2)
            c.V1 = pm.ReadU16(c.S2  + 0x0050); // lhu $v1, 0x0050($s2)
            c.V0 = 3; // addiu $v0, $zero, 0x3
            // Sound 1607 plays only when the halfword at 0x50 is 3 or 6. A2 must point at the
            // result area on both paths before check_ground.
            if (c.V1 == c.V0) {
                c.V0 = 6; // addiu $v0, $zero, 0x6
            } else {
                c.V0 = 6; // addiu $v0, $zero, 0x6
                if (c.V1 != c.V0) {
                    c.A2 = c.SP + 32; // addiu $a2, $sp, 0x20
                    goto check_ground;
                }
                c.A2 = c.SP + 32; // addiu $a2, $sp, 0x20
            }
            c.A0 = 1607; // addiu $a0, $zero, 0x647
            c.RA = 0x801CDFD4;
            PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
            c.A2 = c.SP + 32; // addiu $a2, $sp, 0x20
            check_ground:
            c.A3 = 0; // addu $a3, $zero, $zero
            c.A1 = pm.ReadU16(c.S2  + 0x0006); // lhu $a1, 0x0006($s2)
            c.A0 = (uint)(short)pm.ReadU16(c.S2  + 0x0002); // lh $a0, 0x0002($s2)
            // The probe's second argument is taken from 0x06 before 4 is added. It therefore
            // equals the new value plus 27, the same offset the falling handler probes with.
            c.V0 = c.A1 + 4; // addiu $v0, $a1, 0x4
            c.A1 = c.A1 + 31; // addiu $a1, $a1, 0x1F
            c.A1 = c.A1 << 16; // sll $a1, $a1, 16
            pm.WriteU16(c.S2  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s2)
            c.V0 = 0x80040000; // lui $v0, 0x8004
            c.V0 = pm.ReadU32(c.V0  - 0x3844); // lw $v0, -0x3844($v0)
            c.A1 = (uint)((int)c.A1 >> 16); // sra $a1, $a1, 16
            c.RA = 0x801CE008;
            Dispatcher.Call(c, m, c.V0);
            // The routine stored at 0x8003C7BC fills a result area at SP+32. When bit 0 of its
            // first word is set, the halfword at SP+56, 0x18 into that area, is added to 0x06.
            c.V0 = pm.ReadU32(c.SP + 32); // lw $v0, 0x20($sp)
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            if (c.V0 == 0) {
                goto walk_anim;
            }
            c.V0 = pm.ReadU16(c.S2  + 0x0006); // lhu $v0, 0x0006($s2)
            c.V1 = pm.ReadU16(c.SP + 56); // lhu $v1, 0x38($sp)
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            pm.WriteU16(c.S2  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s2)
            goto walk_anim;
        }
        pm.WriteU8(c.S2  + 0x007E, (byte)c.V0); // sb $v0, 0x007E($s2)
        walk_anim:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10392; // addiu $a0, $a0, 0x2898
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.RA = 0x801CE048;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        if (c.V0 == 0) {
            c.RA = 0x801CE058;
            GetSideToPlayer_are(c, m); // jal GetSideToPlayer_are
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.V1 = pm.ReadU8(c.S2  + 0x007C); // lbu $v1, 0x007C($s2)
            c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
            pm.WriteU16(c.S2  + 0x0014, (ushort)c.V0); // sh $v0, 0x0014($s2)
            c.V1 = c.V1 + 1; // addiu $v1, $v1, 0x1
            pm.WriteU8(c.S2  + 0x007C, (byte)c.V1); // sb $v1, 0x007C($s2)
        }
        c.V0 = pm.ReadU8(c.S2  + 0x007C); // lbu $v0, 0x007C($s2)
        // 0x7C counts finished walk cycles. Nothing is chosen until it reaches 2, and nothing is
        // chosen while the X distance is 96 or more.
        c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0); // sltiu $v0, $v0, 0x2
        if (c.V0 != 0) {
            goto adjust_facing;
        }
        c.RA = 0x801CE08C;
        GetDistanceToPlayerX_are(c, m); // jal GetDistanceToPlayerX_are
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0); // slti $v0, $v0, 0x60
        if (c.V0 == 0) {
            c.V0 = 1; // addiu $v0, $zero, 0x1
            goto adjust_facing;
        }
        c.V0 = 1; // addiu $v0, $zero, 0x1
        c.V1 = pm.ReadU8(c.S2  + 0x0085); // lbu $v1, 0x0085($s2)
        // Byte 0x85 picks the next move once two walk cycles are done and the player is near: 0
        // requests step 4, 1 step 5 and 2 the leap. Any other value only clears 0x2E.
        if (c.V1 == c.V0) {
            pm.WriteU16(c.S2  + 0x002E, (ushort)0); // sh $zero, 0x002E($s2)
        } else {
            pm.WriteU16(c.S2  + 0x002E, (ushort)0); // sh $zero, 0x002E($s2)
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 0x2
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto adjust_facing;
                }
            } else {
                c.V0 = 2; // addiu $v0, $zero, 0x2
                if (c.V1 != c.V0) {
                    goto adjust_facing;
                }
                goto leap;
            }
            c.A0 = 4; // addiu $a0, $zero, 0x4
            c.RA = 0x801CE0E0;
            ParanthropusSetStep(c, m); // jal ParanthropusSetStep
            goto adjust_facing;
        }
        c.A0 = 5; // addiu $a0, $zero, 0x5
        c.RA = 0x801CE0F0;
        ParanthropusSetStep(c, m); // jal ParanthropusSetStep
        goto adjust_facing;
        // 0x08 becomes 0x20000 (2.0) when 0x14 is nonzero and 0xFFFE0000 (-2.0) otherwise.
        // 0xFFF9C000 loaded into 0x0C is -6.25.
        leap:
        c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
        if (c.V0 != 0) {
            c.V0 = 0x20000; // lui $v0, 0x2
        } else {
            c.V0 = 0x20000; // lui $v0, 0x2
            c.V0 = 0xFFFE0000; // lui $v0, 0xFFFE
        }
        pm.WriteU32(c.S2  + 0x0008, c.V0); // sw $v0, 0x0008($s2)
        c.V0 = 0xFFF90000; // lui $v0, 0xFFF9
        c.V0 = c.V0 | 49152; // ori $v0, $v0, 0xC000
        pm.WriteU32(c.S2  + 0x000C, c.V0); // sw $v0, 0x000C($s2)
        c.A0 = 6; // addiu $a0, $zero, 0x6
        c.RA = 0x801CE124;
        ParanthropusSetStep(c, m); // jal ParanthropusSetStep
        goto adjust_facing;

        // Same stepping as the walk; when the animation at 0x801828C4 reports done, 0x85 becomes 1
        // and step 3 is requested.
        L_801CE12C:
        c.V0 = pm.ReadU8(c.S2  + 0x007E); // lbu $v0, 0x007E($s2)
        if (c.V0 == 0) {
            c.V0 = 1; // addiu $v0, $zero, 0x1
        } else {
            c.V0 = 1; // addiu $v0, $zero, 0x1
            c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0052); // lh $v0, 0x0052($s2)
            if (c.V0 != 0) {
                goto punch_anim;
            }
            c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
            if (c.V0 != 0) {
                c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v0, 0x0056($s2)
                c.V1 = pm.ReadU16(c.S2  + 0x0002); // lhu $v1, 0x0002($s2)
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                c.At = 0x80180000; // lui $at, 0x8018
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V0 = pm.ReadU16(c.At  + 0x29A4); // lhu $v0, 0x29A4($at)
                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                pm.WriteU16(c.S2  + 0x0002, (ushort)c.V1); // sh $v1, 0x0002($s2)
                goto punch_anim;
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v0, 0x0056($s2)
            c.V1 = pm.ReadU16(c.S2  + 0x0002); // lhu $v1, 0x0002($s2)
            c.V0 = c.V0 << 1; // sll $v0, $v0, 1
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.V0 = pm.ReadU16(c.At  + 0x29A4); // lhu $v0, 0x29A4($at)
            c.V1 = c.V1 - c.V0; // subu $v1, $v1, $v0
            pm.WriteU16(c.S2  + 0x0002, (ushort)c.V1); // sh $v1, 0x0002($s2)
            goto punch_anim;
        }
        pm.WriteU8(c.S2  + 0x007E, (byte)c.V0); // sb $v0, 0x007E($s2)
        punch_anim:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10436; // addiu $a0, $a0, 0x28C4
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.RA = 0x801CE1C0;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        if (c.V0 != 0) {
            c.V0 = 1; // addiu $v0, $zero, 0x1
        } else {
            c.V0 = 1; // addiu $v0, $zero, 0x1
            pm.WriteU8(c.S2  + 0x0085, (byte)c.V0); // sb $v0, 0x0085($s2)
            c.A0 = 3; // addiu $a0, $zero, 0x3
            c.RA = 0x801CE1D4;
            ParanthropusSetStep(c, m); // jal ParanthropusSetStep
        }
        c.V1 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v1, 0x0056($s2)
        c.V0 = 23; // addiu $v0, $zero, 0x17
        // 0x7C latches while the frame value at 0x56 stays 23, so only one helper is spawned each
        // time that frame is reached. It is set even when allocation fails, so no retry follows on
        // the same frame.
        if (c.V1 == c.V0) {
            c.V0 = pm.ReadU8(c.S2  + 0x007C); // lbu $v0, 0x007C($s2)
            if (c.V0 != 0) {
                goto adjust_facing;
            }
            c.A0 = 0x80080000; // lui $a0, 0x8008
            c.A0 = c.A0 - 22184; // addiu $a0, $a0, -0x56A8
            c.A1 = c.A0 + 6016; // addiu $a1, $a0, 0x1780
            c.RA = 0x801CE204;
            AllocEntity_are(c, m); // jal AllocEntity_are
            c.S0 = c.V0; // addu $s0, $v0, $zero
            if (c.S0 == 0) {
                c.V0 = 1; // addiu $v0, $zero, 0x1
            } else {
                c.V0 = 1; // addiu $v0, $zero, 0x1
                c.A0 = 1736; // addiu $a0, $zero, 0x6C8
                c.RA = 0x801CE218;
                PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
                c.A0 = 63; // addiu $a0, $zero, 0x3F
                c.A1 = c.S2; // addu $a1, $s2, $zero
                c.A2 = c.S0; // addu $a2, $s0, $zero
                c.RA = 0x801CE228;
                CreateEntityFromEntity_are(c, m); // jal CreateEntityFromEntity_are
                c.V1 = pm.ReadU16(c.S0  + 0x0006); // lhu $v1, 0x0006($s0)
                c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
                c.V1 = c.V1 - 32; // addiu $v1, $v1, -0x20
                pm.WriteU16(c.S0  + 0x0014, (ushort)c.V0); // sh $v0, 0x0014($s0)
                pm.WriteU16(c.S0  + 0x0006, (ushort)c.V1); // sh $v1, 0x0006($s0)
                c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
                // The helper copies this entity's 0x14 and is placed at 0x06 minus 32. Its 0x02 is
                // moved by 24: plus 24 when 0x14 is nonzero, minus 24 otherwise.
                if (c.V0 != 0) {
                    c.V0 = pm.ReadU16(c.S0  + 0x0002); // lhu $v0, 0x0002($s0)
                    c.V0 = c.V0 + 24; // addiu $v0, $v0, 0x18
                } else {
                    c.V0 = pm.ReadU16(c.S0  + 0x0002); // lhu $v0, 0x0002($s0)
                    c.V0 = c.V0 - 24; // addiu $v0, $v0, -0x18
                }
                pm.WriteU16(c.S0  + 0x0002, (ushort)c.V0); // sh $v0, 0x0002($s0)
                c.V0 = 1; // addiu $v0, $zero, 0x1
            }
            pm.WriteU8(c.S2  + 0x007C, (byte)c.V0); // sb $v0, 0x007C($s2)
            goto adjust_facing;
        }
        pm.WriteU8(c.S2  + 0x007C, (byte)0); // sb $zero, 0x007C($s2)
        goto adjust_facing;

        // Same stepping; sound 1621 plays when the word at 0x50 is 7.
        L_801CE27C:
        c.V0 = pm.ReadU8(c.S2  + 0x007E); // lbu $v0, 0x007E($s2)
        if (c.V0 == 0) {
            c.V0 = 1; // addiu $v0, $zero, 0x1
        } else {
            c.V0 = 1; // addiu $v0, $zero, 0x1
            c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0052); // lh $v0, 0x0052($s2)
            if (c.V0 != 0) {
                goto kick_anim;
            }
            c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
            if (c.V0 != 0) {
                c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v0, 0x0056($s2)
                c.V1 = pm.ReadU16(c.S2  + 0x0002); // lhu $v1, 0x0002($s2)
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                c.At = 0x80180000; // lui $at, 0x8018
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V0 = pm.ReadU16(c.At  + 0x29A4); // lhu $v0, 0x29A4($at)
                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                pm.WriteU16(c.S2  + 0x0002, (ushort)c.V1); // sh $v1, 0x0002($s2)
                goto kick_anim;
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S2  + 0x0056); // lh $v0, 0x0056($s2)
            c.V1 = pm.ReadU16(c.S2  + 0x0002); // lhu $v1, 0x0002($s2)
            c.V0 = c.V0 << 1; // sll $v0, $v0, 1
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.V0 = pm.ReadU16(c.At  + 0x29A4); // lhu $v0, 0x29A4($at)
            c.V1 = c.V1 - c.V0; // subu $v1, $v1, $v0
            pm.WriteU16(c.S2  + 0x0002, (ushort)c.V1); // sh $v1, 0x0002($s2)
            goto kick_anim;
        }
        pm.WriteU8(c.S2  + 0x007E, (byte)c.V0); // sb $v0, 0x007E($s2)
        kick_anim:
        c.V1 = pm.ReadU32(c.S2  + 0x0050); // lw $v1, 0x0050($s2)
        c.V0 = 7; // addiu $v0, $zero, 0x7
        if (c.V1 == c.V0) {
            c.A0 = 1621; // addiu $a0, $zero, 0x655
            c.RA = 0x801CE318;
            PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
        }
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10408; // addiu $a0, $a0, 0x28A8
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.RA = 0x801CE328;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        if (c.V0 != 0) {
            c.V0 = 2; // addiu $v0, $zero, 0x2
            goto adjust_facing;
        }
        c.V0 = 2; // addiu $v0, $zero, 0x2
        // Byte 0x85 records which move just finished, so the walk handler can pick the next one.
        // This handler stores 2; the punch_anim handler stores 1.
        pm.WriteU8(c.S2  + 0x0085, (byte)c.V0); // sb $v0, 0x0085($s2)
        c.A0 = 3; // addiu $a0, $zero, 0x3
        c.RA = 0x801CE33C;
        ParanthropusSetStep(c, m); // jal ParanthropusSetStep
        goto adjust_facing;

        // When bit 0 of the routine's result is set, the explosions fire, and the routine stored
        // at 0x8003C7C0 is called with 1. Sound 1623 then plays and step 2 is requested. Otherwise
        // only the animation at 0x801828D8 advances.
        L_801CE344:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10360; // addiu $a0, $a0, 0x2878
        c.RA = 0x801CE354;
        Dispatcher.Call(c, m, 2149302012);
        c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
        // Seven spawner calls run in either direction. The fourth argument runs from 32 down to -8
        // when 0x14 is nonzero and from 8 down to -32 otherwise. The word at 0x18 switches from 4
        // to -4 partway through, and the last call is shared through last_explosion.
        if (c.V0 != 0) {
            c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
            if (c.V0 == 0) {
                c.A0 = c.S2; // addu $a0, $s2, $zero
            } else {
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 5; // addiu $a1, $zero, 0x5
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 32; // addiu $a3, $zero, 0x20
                c.S0 = 27; // addiu $s0, $zero, 0x1B
                c.S1 = 4; // addiu $s1, $zero, 0x4
                // Arguments past the fourth go on the stack at 0x10, 0x14 and 0x18. They are
                // written again before every call because a callee may reuse that area.
                pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
                pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
                pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
                c.RA = 0x801CE394;
                EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 4; // addiu $a1, $zero, 0x4
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 24; // addiu $a3, $zero, 0x18
                pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
                pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
                pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
                c.RA = 0x801CE3B4;
                EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 3; // addiu $a1, $zero, 0x3
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 16; // addiu $a3, $zero, 0x10
                pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
                pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
                pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
                c.RA = 0x801CE3D4;
                EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 2; // addiu $a1, $zero, 0x2
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 8; // addiu $a3, $zero, 0x8
                pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
                pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
                pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
                c.RA = 0x801CE3F4;
                EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 2; // addiu $a1, $zero, 0x2
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 0; // addu $a3, $zero, $zero
                pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
                pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
                pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
                c.RA = 0x801CE414;
                EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 2; // addiu $a1, $zero, 0x2
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 0; // addu $a3, $zero, $zero
                c.S1 = 0xFFFFFFFC; // addiu $s1, $zero, -0x4
                pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
                pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
                pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
                c.RA = 0x801CE438;
                EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
                c.A0 = c.S2; // addu $a0, $s2, $zero
                c.A1 = 5; // addiu $a1, $zero, 0x5
                c.A2 = 3; // addiu $a2, $zero, 0x3
                c.A3 = 0xFFFFFFF8; // addiu $a3, $zero, -0x8
                goto last_explosion;
            }
            c.A1 = 5; // addiu $a1, $zero, 0x5
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 8; // addiu $a3, $zero, 0x8
            c.S0 = 27; // addiu $s0, $zero, 0x1B
            c.S1 = 4; // addiu $s1, $zero, 0x4
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE470;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.A0 = c.S2; // addu $a0, $s2, $zero
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 0; // addu $a3, $zero, $zero
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE490;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.A0 = c.S2; // addu $a0, $s2, $zero
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 0; // addu $a3, $zero, $zero
            c.S1 = 0xFFFFFFFC; // addiu $s1, $zero, -0x4
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE4B4;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.A0 = c.S2; // addu $a0, $s2, $zero
            c.A1 = 2; // addiu $a1, $zero, 0x2
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 0xFFFFFFF8; // addiu $a3, $zero, -0x8
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE4D4;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.A0 = c.S2; // addu $a0, $s2, $zero
            c.A1 = 3; // addiu $a1, $zero, 0x3
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 0xFFFFFFF0; // addiu $a3, $zero, -0x10
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE4F4;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.A0 = c.S2; // addu $a0, $s2, $zero
            c.A1 = 4; // addiu $a1, $zero, 0x4
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 0xFFFFFFE8; // addiu $a3, $zero, -0x18
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE514;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.A0 = c.S2; // addu $a0, $s2, $zero
            c.A1 = 5; // addiu $a1, $zero, 0x5
            c.A2 = 3; // addiu $a2, $zero, 0x3
            c.A3 = 0xFFFFFFE0; // addiu $a3, $zero, -0x20
            last_explosion:
            pm.WriteU32(c.SP + 0x10, c.S0); // sw $s0, 0x10($sp)
            pm.WriteU32(c.SP + 0x14, 0); // sw $zero, 0x14($sp)
            pm.WriteU32(c.SP + 0x18, c.S1); // sw $s1, 0x18($sp)
            c.RA = 0x801CE534;
            EntityExplosionVariantsSpawner_are(c, m); // jal EntityExplosionVariantsSpawner_are
            c.V0 = 0x80040000; // lui $v0, 0x8004
            c.V0 = pm.ReadU32(c.V0  - 0x3840); // lw $v0, -0x3840($v0)
            c.A0 = 1; // addiu $a0, $zero, 0x1
            c.RA = 0x801CE548;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1623; // addiu $a0, $zero, 0x657
            c.RA = 0x801CE550;
            PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
            c.A0 = 2; // addiu $a0, $zero, 0x2
            c.RA = 0x801CE558;
            ParanthropusSetStep(c, m); // jal ParanthropusSetStep
            goto adjust_facing;
        }
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10456; // addiu $a0, $a0, 0x28D8
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.RA = 0x801CE570;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        goto adjust_facing;

        // When bit 0 of the probe result is set, 0x06 is corrected, sound 1577 plays and step 8 is
        // requested.
        L_801CE578:
        c.RA = 0x801CE580;
        MoveEntity_are(c, m); // jal MoveEntity_are
        c.A2 = c.SP + 32; // addiu $a2, $sp, 0x20
        c.A3 = 0; // addu $a3, $zero, $zero
        c.V0 = pm.ReadU32(c.S2  + 0x000C); // lw $v0, 0x000C($s2)
        c.A0 = (uint)(short)pm.ReadU16(c.S2  + 0x0002); // lh $a0, 0x0002($s2)
        c.A1 = (uint)(short)pm.ReadU16(c.S2  + 0x0006); // lh $a1, 0x0006($s2)
        // 0x0C gains 0x4000 (0.25) per frame, so from the leap's -6.25 it reaches 0 after 25
        // frames. The ground probe uses 0x06 plus 27.
        c.V0 = c.V0 + 16384; // addiu $v0, $v0, 0x4000
        pm.WriteU32(c.S2  + 0x000C, c.V0); // sw $v0, 0x000C($s2)
        c.V0 = 0x80040000; // lui $v0, 0x8004
        c.V0 = pm.ReadU32(c.V0  - 0x3844); // lw $v0, -0x3844($v0)
        c.A1 = c.A1 + 27; // addiu $a1, $a1, 0x1B
        c.RA = 0x801CE5B0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = pm.ReadU32(c.SP + 32); // lw $v0, 0x20($sp)
        c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
        if (c.V0 == 0) {
            c.A0 = 1577; // addiu $a0, $zero, 0x629
            goto adjust_facing;
        }
        c.A0 = 1577; // addiu $a0, $zero, 0x629
        c.V0 = pm.ReadU16(c.S2  + 0x0006); // lhu $v0, 0x0006($s2)
        c.V1 = pm.ReadU16(c.SP + 56); // lhu $v1, 0x38($sp)
        c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
        pm.WriteU16(c.S2  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s2)
        c.RA = 0x801CE5DC;
        PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
        c.A0 = 8; // addiu $a0, $zero, 0x8
        c.RA = 0x801CE5E4;
        ParanthropusSetStep(c, m); // jal ParanthropusSetStep
        goto adjust_facing;

        // S5 is 27 when 0x14 is nonzero and -27 otherwise. Nothing else happens until the
        // animation at 0x80182928 reports done.
        L_801CE5EC:
        c.V0 = pm.ReadU16(c.S2  + 0x0014); // lhu $v0, 0x0014($s2)
        if (c.V0 == 0) {
            c.S5 = 0xFFFFFFE5; // addiu $s5, $zero, -0x1B
        } else {
            c.S5 = 0xFFFFFFE5; // addiu $s5, $zero, -0x1B
            c.S5 = 27; // addiu $s5, $zero, 0x1B
        }
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10536; // addiu $a0, $a0, 0x2928
        c.A1 = c.S2; // addu $a1, $s2, $zero
        c.RA = 0x801CE610;
        AnimateEntity_are(c, m); // jal AnimateEntity_are
        if (c.V0 != 0) {
            c.A0 = 4; // addiu $a0, $zero, 0x4
            goto adjust_facing;
        }
        c.A0 = 4; // addiu $a0, $zero, 0x4
        c.V0 = 0x80040000; // lui $v0, 0x8004
        c.V0 = pm.ReadU32(c.V0  - 0x3848); // lw $v0, -0x3848($v0)
        c.A1 = 1; // addiu $a1, $zero, 0x1
        c.RA = 0x801CE62C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16; // sll $v0, $v0, 16
        c.A0 = (uint)((int)c.V0 >> 16); // sra $a0, $v0, 16
        c.V0 = 0xFFFFFFFF; // addiu $v0, $zero, -0x1
        // A returned index of -1 means no record was claimed. The entity then lowers 0x24 by 2,
        // scatters six helpers of type 2 and is destroyed instead of moving to step 9.
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
        } else {
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 0x80080000; // lui $v1, 0x8008
            c.V1 = c.V1 + 28652; // addiu $v1, $v1, 0x6FEC
            c.A2 = c.V0 + c.V1; // addu $a2, $v0, $v1
            c.V0 = pm.ReadU32(c.S2  + 0x0034); // lw $v0, 0x0034($s2)
            c.V1 = 0x00800000; // lui $v1, 0x80
            pm.WriteU32(c.S2  + 0x0064, c.A0); // sw $a0, 0x0064($s2)
            pm.WriteU32(c.S2  + 0x0080, c.A2); // sw $a2, 0x0080($s2)
            c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
            pm.WriteU32(c.S2  + 0x0034, c.V0); // sw $v0, 0x0034($s2)
            c.V0 = 26; // addiu $v0, $zero, 0x1A
            pm.WriteU16(c.A2  + 0x001A, (ushort)c.V0); // sh $v0, 0x001A($a2)
            c.V0 = 368; // addiu $v0, $zero, 0x170
            pm.WriteU16(c.A2  + 0x000E, (ushort)c.V0); // sh $v0, 0x000E($a2)
            c.V0 = 31; // addiu $v0, $zero, 0x1F
            pm.WriteU8(c.A2  + 0x000C, (byte)0); // sb $zero, 0x000C($a2)
            pm.WriteU8(c.A2  + 0x0018, (byte)c.V0); // sb $v0, 0x0018($a2)
            pm.WriteU8(c.A2  + 0x0024, (byte)0); // sb $zero, 0x0024($a2)
            pm.WriteU8(c.A2  + 0x0030, (byte)c.V0); // sb $v0, 0x0030($a2)
            pm.WriteU8(c.A2  + 0x000D, (byte)0); // sb $zero, 0x000D($a2)
            pm.WriteU8(c.A2  + 0x0019, (byte)0); // sb $zero, 0x0019($a2)
            pm.WriteU8(c.A2  + 0x0025, (byte)c.V0); // sb $v0, 0x0025($a2)
            pm.WriteU8(c.A2  + 0x0031, (byte)c.V0); // sb $v0, 0x0031($a2)
            c.V0 = pm.ReadU16(c.S2  + 0x0002); // lhu $v0, 0x0002($s2)
            c.V0 = c.S5 + c.V0; // addu $v0, $s5, $v0
            pm.WriteU16(c.A2  + 0x0008, (ushort)c.V0); // sh $v0, 0x0008($a2)
            c.V0 = pm.ReadU16(c.S2  + 0x0006); // lhu $v0, 0x0006($s2)
            c.V0 = c.V0 + 24; // addiu $v0, $v0, 0x18
            pm.WriteU16(c.A2  + 0x000A, (ushort)c.V0); // sh $v0, 0x000A($a2)
            // Reading the word at 0x08 after both halves are written copies that corner to the
            // other three. The quad starts with all four corners at one point: 0x02 plus S5 (27 or
            // -27) and 0x06 plus 24.
            c.V0 = pm.ReadU32(c.A2  + 0x0008); // lw $v0, 0x0008($a2)
            c.V1 = pm.ReadU32(c.A2  + 0x0008); // lw $v1, 0x0008($a2)
            c.A1 = pm.ReadU32(c.A2  + 0x0008); // lw $a1, 0x0008($a2)
            c.A0 = 9; // addiu $a0, $zero, 0x9
            pm.WriteU8(c.A2  + 0x0028, (byte)0); // sb $zero, 0x0028($a2)
            pm.WriteU8(c.A2  + 0x001C, (byte)0); // sb $zero, 0x001C($a2)
            pm.WriteU8(c.A2  + 0x0010, (byte)0); // sb $zero, 0x0010($a2)
            pm.WriteU8(c.A2  + 0x0004, (byte)0); // sb $zero, 0x0004($a2)
            pm.WriteU8(c.A2  + 0x0029, (byte)0); // sb $zero, 0x0029($a2)
            pm.WriteU8(c.A2  + 0x001D, (byte)0); // sb $zero, 0x001D($a2)
            pm.WriteU8(c.A2  + 0x0011, (byte)0); // sb $zero, 0x0011($a2)
            pm.WriteU8(c.A2  + 0x0005, (byte)0); // sb $zero, 0x0005($a2)
            pm.WriteU8(c.A2  + 0x002A, (byte)0); // sb $zero, 0x002A($a2)
            pm.WriteU32(c.A2  + 0x0014, c.V0); // sw $v0, 0x0014($a2)
            pm.WriteU32(c.A2  + 0x0020, c.V1); // sw $v1, 0x0020($a2)
            pm.WriteU32(c.A2  + 0x002C, c.A1); // sw $a1, 0x002C($a2)
            pm.WriteU8(c.A2  + 0x001E, (byte)0); // sb $zero, 0x001E($a2)
            pm.WriteU8(c.A2  + 0x0012, (byte)0); // sb $zero, 0x0012($a2)
            pm.WriteU8(c.A2  + 0x0006, (byte)0); // sb $zero, 0x0006($a2)
            c.V0 = pm.ReadU16(c.S2  + 0x0024); // lhu $v0, 0x0024($s2)
            c.V1 = pm.ReadU16(c.A2  + 0x0032); // lhu $v1, 0x0032($a2)
            c.V0 = c.V0 + 2; // addiu $v0, $v0, 0x2
            c.V1 = c.V1 | 87; // ori $v1, $v1, 0x57
            pm.WriteU16(c.A2  + 0x0026, (ushort)c.V0); // sh $v0, 0x0026($a2)
            pm.WriteU16(c.A2  + 0x0032, (ushort)c.V1); // sh $v1, 0x0032($a2)
            c.RA = 0x801CE730;
            ParanthropusSetStep(c, m); // jal ParanthropusSetStep
            c.V0 = 1; // addiu $v0, $zero, 0x1
            pm.WriteU8(c.S2  + 0x007C, (byte)0); // sb $zero, 0x007C($s2)
            pm.WriteU8(c.S2  + 0x007F, (byte)c.V0); // sb $v0, 0x007F($s2)
            pm.WriteU8(c.S2  + 0x0084, (byte)0); // sb $zero, 0x0084($s2)
            goto adjust_facing;
        }
        c.S5 = 0xFFFFFFF0; // addiu $s5, $zero, -0x10
        c.V0 = pm.ReadU16(c.S2  + 0x0024); // lhu $v0, 0x0024($s2)
        c.V1 = pm.ReadU16(c.S2  + 0x0014); // lhu $v1, 0x0014($s2)
        c.V0 = c.V0 - 2; // addiu $v0, $v0, -0x2
        if (c.V1 == 0) {
            pm.WriteU16(c.S2  + 0x0024, (ushort)c.V0); // sh $v0, 0x0024($s2)
        } else {
            pm.WriteU16(c.S2  + 0x0024, (ushort)c.V0); // sh $v0, 0x0024($s2)
            c.S5 = 16; // addiu $s5, $zero, 0x10
        }
        c.S3 = 0; // addu $s3, $zero, $zero
        c.S4 = 0x80080000; // lui $s4, 0x8008
        c.S4 = c.S4 - 22184; // addiu $s4, $s4, -0x56A8
        c.S1 = 0; // addu $s1, $zero, $zero
        // S3 counts attempts, not successes, so exactly six allocations are tried and failures are
        // skipped. S1 steps through 4-byte rows at 0x80182964, each holding an offset for 0x02 and
        // one for 0x06; row 2 is read from 0x8018296C and 0x8018296E.
        do {
            Interrupts.Poll(c, m);
            c.A0 = c.S4; // addu $a0, $s4, $zero
            c.A1 = c.S4 + 6016; // addiu $a1, $s4, 0x1780
            c.RA = 0x801CE77C;
            AllocEntity_are(c, m); // jal AllocEntity_are
            c.S0 = c.V0; // addu $s0, $v0, $zero
            if (c.S0 == 0) {
                c.S3 = c.S3 + 1; // addiu $s3, $s3, 0x1
            } else {
                c.S3 = c.S3 + 1; // addiu $s3, $s3, 0x1
                c.A0 = 2; // addiu $a0, $zero, 0x2
                c.A1 = c.S2; // addu $a1, $s2, $zero
                c.A2 = c.S0; // addu $a2, $s0, $zero
                c.RA = 0x801CE798;
                CreateEntityFromEntity_are(c, m); // jal CreateEntityFromEntity_are
                c.V0 = 2; // addiu $v0, $zero, 0x2
                pm.WriteU16(c.S0  + 0x0030, (ushort)c.V0); // sh $v0, 0x0030($s0)
                c.At = 0x80180000; // lui $at, 0x8018
                c.At = c.At + c.S1; // addu $at, $at, $s1
                c.V0 = pm.ReadU16(c.At  + 0x2964); // lhu $v0, 0x2964($at)
                c.V1 = pm.ReadU16(c.S0  + 0x0002); // lhu $v1, 0x0002($s0)
                // S5, 16 or -16 by facing, is added to each row's offset for 0x02.
                c.V0 = c.S5 + c.V0; // addu $v0, $s5, $v0
                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                c.V0 = pm.ReadU16(c.S0  + 0x0006); // lhu $v0, 0x0006($s0)
                pm.WriteU16(c.S0  + 0x0002, (ushort)c.V1); // sh $v1, 0x0002($s0)
                c.At = 0x80180000; // lui $at, 0x8018
                c.At = c.At + c.S1; // addu $at, $at, $s1
                c.V1 = pm.ReadU16(c.At  + 0x2966); // lhu $v1, 0x2966($at)
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                pm.WriteU16(c.S0  + 0x0006, (ushort)c.V0); // sh $v0, 0x0006($s0)
            }
            c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0); // slti $v0, $s3, 0x6
            c.S1 = c.S1 + 4; // addiu $s1, $s1, 0x4
        } while (c.V0 != 0);
        goto destroy;

        // The flash quad at 0x80 grows, then shrinks, over every second frame.
        L_801CE7EC:
        c.V0 = pm.ReadU8(c.S2  + 0x007C); // lbu $v0, 0x007C($s2)
        // Toggling 0x7C makes everything below run on every second call only.
        c.V0 = c.V0 ^ 1; // xori $v0, $v0, 0x1
        pm.WriteU8(c.S2  + 0x007C, (byte)c.V0); // sb $v0, 0x007C($s2)
        c.V0 = pm.ReadU8(c.S2  + 0x007C); // lbu $v0, 0x007C($s2)
        if (c.V0 != 0) {
            goto adjust_facing;
        }
        c.V0 = pm.ReadU8(c.S2  + 0x007E); // lbu $v0, 0x007E($s2)
        if (c.V0 != 0) {
            c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
            c.V1 = (uint)(short)pm.ReadU16(c.S2  + 0x001A); // lh $v1, 0x001A($s2)
            c.V0 = c.V0 - 1; // addiu $v0, $v0, -0x1
            pm.WriteU8(c.S2  + 0x007F, (byte)c.V0); // sb $v0, 0x007F($s2)
            c.V0 = c.V1; // addu $v0, $v1, $zero
            // The halfword at 0x1A shrinks by 8 only while it is 9 or more. From 256 it stops at 8
            // after 31 steps, and 0x1C is kept equal to it.
            c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0); // slti $v1, $v1, 0x9
            if (c.V1 != 0) {
                c.V0 = c.V0 - 8; // addiu $v0, $v0, -0x8
            } else {
                c.V0 = c.V0 - 8; // addiu $v0, $v0, -0x8
                // On each shrink step the word at 0x04 grows by 0xD000. The word at 0x00 moves by
                // the same amount: up when 0x14 is nonzero, down when it is zero.
                c.A0 = 0xD000; // ori $a0, $zero, 0xD000
                pm.WriteU16(c.S2  + 0x001A, (ushort)c.V0); // sh $v0, 0x001A($s2)
                c.V0 = pm.ReadU32(c.S2  + 0x0004); // lw $v0, 0x0004($s2)
                c.V1 = pm.ReadU16(c.S2  + 0x0014); // lhu $v1, 0x0014($s2)
                c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                if (c.V1 == 0) {
                    pm.WriteU32(c.S2  + 0x0004, c.V0); // sw $v0, 0x0004($s2)
                } else {
                    pm.WriteU32(c.S2  + 0x0004, c.V0); // sw $v0, 0x0004($s2)
                    c.V0 = pm.ReadU32(c.S2  + 0x0000); // lw $v0, 0x0000($s2)
                    c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                    goto store_x;
                }
                c.V0 = pm.ReadU32(c.S2  + 0x0000); // lw $v0, 0x0000($s2)
                c.V0 = c.V0 - c.A0; // subu $v0, $v0, $a0
                store_x:
                pm.WriteU32(c.S2  + 0x0000, c.V0); // sw $v0, 0x0000($s2)
            }
            c.V0 = pm.ReadU16(c.S2  + 0x001A); // lhu $v0, 0x001A($s2)
            pm.WriteU16(c.S2  + 0x001C, (ushort)c.V0); // sh $v0, 0x001C($s2)
        } else {
            c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
            c.V1 = c.V0 + 1; // addiu $v1, $v0, 0x1
            // Counting up from 1, the call that reads 57 still stores 58, plays sound 1650 and
            // sets 0x7E. After that, 0x7F counts back down by one per acting call, and the entity
            // is destroyed when it reaches 0.
            c.V0 = (uint)(c.V0 < 0x39 ? 1 : 0); // sltiu $v0, $v0, 0x39
            if (c.V0 != 0) {
                pm.WriteU8(c.S2  + 0x007F, (byte)c.V1); // sb $v1, 0x007F($s2)
            } else {
                pm.WriteU8(c.S2  + 0x007F, (byte)c.V1); // sb $v1, 0x007F($s2)
                c.A0 = 1650; // addiu $a0, $zero, 0x672
                c.RA = 0x801CE8A0;
                PlaySfxPositional_are(c, m); // jal PlaySfxPositional_are
                c.V0 = 1; // addiu $v0, $zero, 0x1
                pm.WriteU8(c.S2  + 0x007E, (byte)c.V0); // sb $v0, 0x007E($s2)
            }
        }
        c.V0 = pm.ReadU8(c.S2  + 0x007E); // lbu $v0, 0x007E($s2)
        if (c.V0 == 0) {
            c.A0 = 0xFFFFFFFF; // addiu $a0, $zero, -0x1
        } else {
            c.A0 = 0xFFFFFFFF; // addiu $a0, $zero, -0x1
            c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
            c.V0 = c.V0 & 1; // andi $v0, $v0, 0x1
            c.A1 = 0 - c.V0; // subu $a1, $zero, $v0
            goto shrink_prim;
        }
        c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
        c.A0 = 1; // addiu $a0, $zero, 0x1
        c.A1 = c.V0 & 1; // andi $a1, $v0, 0x1
        // The corner halfwords at 0x08 and 0x20 move by -A0 and those at 0x14 and 0x2C by +A0. The
        // ones at 0x0A and 0x16 move by -A1 and those at 0x22 and 0x2E by +A1. A0 is 1 while 0x7E
        // is clear and -1 after, so the quad widens then narrows. A1 is 0x7F & 1 or its negation,
        // so the height changes on every other step.
        shrink_prim:
        c.A2 = pm.ReadU32(c.S2  + 0x0080); // lw $a2, 0x0080($s2)
        c.V0 = pm.ReadU16(c.A2  + 0x0008); // lhu $v0, 0x0008($a2)
        c.V1 = pm.ReadU16(c.A2  + 0x0014); // lhu $v1, 0x0014($a2)
        c.V0 = c.V0 - c.A0; // subu $v0, $v0, $a0
        pm.WriteU16(c.A2  + 0x0008, (ushort)c.V0); // sh $v0, 0x0008($a2)
        c.V0 = pm.ReadU16(c.A2  + 0x0020); // lhu $v0, 0x0020($a2)
        c.V1 = c.A0 + c.V1; // addu $v1, $a0, $v1
        pm.WriteU16(c.A2  + 0x0014, (ushort)c.V1); // sh $v1, 0x0014($a2)
        c.V1 = pm.ReadU16(c.A2  + 0x002C); // lhu $v1, 0x002C($a2)
        c.V0 = c.V0 - c.A0; // subu $v0, $v0, $a0
        pm.WriteU16(c.A2  + 0x0020, (ushort)c.V0); // sh $v0, 0x0020($a2)
        c.V0 = pm.ReadU16(c.A2  + 0x000A); // lhu $v0, 0x000A($a2)
        c.V1 = c.A0 + c.V1; // addu $v1, $a0, $v1
        pm.WriteU16(c.A2  + 0x002C, (ushort)c.V1); // sh $v1, 0x002C($a2)
        c.V1 = pm.ReadU16(c.A2  + 0x0016); // lhu $v1, 0x0016($a2)
        c.V0 = c.V0 - c.A1; // subu $v0, $v0, $a1
        pm.WriteU16(c.A2  + 0x000A, (ushort)c.V0); // sh $v0, 0x000A($a2)
        c.V0 = pm.ReadU16(c.A2  + 0x0022); // lhu $v0, 0x0022($a2)
        c.V1 = c.V1 - c.A1; // subu $v1, $v1, $a1
        pm.WriteU16(c.A2  + 0x0016, (ushort)c.V1); // sh $v1, 0x0016($a2)
        c.V1 = pm.ReadU16(c.A2  + 0x002E); // lhu $v1, 0x002E($a2)
        c.V0 = c.A1 + c.V0; // addu $v0, $a1, $v0
        c.V1 = c.A1 + c.V1; // addu $v1, $a1, $v1
        pm.WriteU16(c.A2  + 0x0022, (ushort)c.V0); // sh $v0, 0x0022($a2)
        pm.WriteU16(c.A2  + 0x002E, (ushort)c.V1); // sh $v1, 0x002E($a2)
        c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
        pm.WriteU8(c.A2  + 0x0028, (byte)c.V0); // sb $v0, 0x0028($a2)
        pm.WriteU8(c.A2  + 0x001C, (byte)c.V0); // sb $v0, 0x001C($a2)
        pm.WriteU8(c.A2  + 0x0010, (byte)c.V0); // sb $v0, 0x0010($a2)
        pm.WriteU8(c.A2  + 0x0004, (byte)c.V0); // sb $v0, 0x0004($a2)
        c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
        pm.WriteU8(c.A2  + 0x0029, (byte)c.V0); // sb $v0, 0x0029($a2)
        pm.WriteU8(c.A2  + 0x001D, (byte)c.V0); // sb $v0, 0x001D($a2)
        pm.WriteU8(c.A2  + 0x0011, (byte)c.V0); // sb $v0, 0x0011($a2)
        pm.WriteU8(c.A2  + 0x0005, (byte)c.V0); // sb $v0, 0x0005($a2)
        c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
        pm.WriteU8(c.A2  + 0x002A, (byte)c.V0); // sb $v0, 0x002A($a2)
        pm.WriteU8(c.A2  + 0x001E, (byte)c.V0); // sb $v0, 0x001E($a2)
        pm.WriteU8(c.A2  + 0x0012, (byte)c.V0); // sb $v0, 0x0012($a2)
        pm.WriteU8(c.A2  + 0x0006, (byte)c.V0); // sb $v0, 0x0006($a2)
        c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
        if (c.V0 != 0) {
            goto adjust_facing;
        }
        destroy:
        c.A0 = c.S2; // addu $a0, $s2, $zero
        c.RA = 0x801CE9A0;
        DestroyEntity_are(c, m); // jal DestroyEntity_are
        goto adjust_facing;

        // Copies 0x7F into all twelve colour bytes of the quad at 0x80 each frame without changing
        // its corners.
        L_801CE9A8:
        c.A2 = pm.ReadU32(c.S2  + 0x0080); // lw $a2, 0x0080($s2)
        c.V0 = pm.ReadU8(c.S2  + 0x007F); // lbu $v0, 0x007F($s2)
        pm.WriteU8(c.A2  + 0x0028, (byte)c.V0); // sb $v0, 0x0028($a2)
        pm.WriteU8(c.A2  + 0x001C, (byte)c.V0); // sb $v0, 0x001C($a2)
        pm.WriteU8(c.A2  + 0x0010, (byte)c.V0); // sb $v0, 0x0010($a2)
        pm.WriteU8(c.A2  + 0x0004, (byte)c.V0); // sb $v0, 0x0004($a2)
        pm.WriteU8(c.A2  + 0x0029, (byte)c.V0); // sb $v0, 0x0029($a2)
        pm.WriteU8(c.A2  + 0x001D, (byte)c.V0); // sb $v0, 0x001D($a2)
        pm.WriteU8(c.A2  + 0x0011, (byte)c.V0); // sb $v0, 0x0011($a2)
        pm.WriteU8(c.A2  + 0x0005, (byte)c.V0); // sb $v0, 0x0005($a2)
        pm.WriteU8(c.A2  + 0x002A, (byte)c.V0); // sb $v0, 0x002A($a2)
        pm.WriteU8(c.A2  + 0x001E, (byte)c.V0); // sb $v0, 0x001E($a2)
        pm.WriteU8(c.A2  + 0x0012, (byte)c.V0); // sb $v0, 0x0012($a2)
        pm.WriteU8(c.A2  + 0x0006, (byte)c.V0); // sb $v0, 0x0006($a2)
        goto adjust_facing;

        // While the routine returns 0, 0x1E grows by 16 per frame.
        L_801CE9E8:
        c.A0 = 0x80180000; // lui $a0, 0x8018
        c.A0 = c.A0 + 10376; // addiu $a0, $a0, 0x2888
        c.RA = 0x801CE9F8;
        Dispatcher.Call(c, m, 2149302012);
        if (c.V0 == 0) {
            c.V0 = pm.ReadU16(c.S2  + 0x001E); // lhu $v0, 0x001E($s2)
            c.V0 = c.V0 + 16; // addiu $v0, $v0, 0x10
            pm.WriteU16(c.S2  + 0x001E, (ushort)c.V0); // sh $v0, 0x001E($s2)
        }
        adjust_facing:
        c.V1 = pm.ReadU16(c.S2  + 0x0014); // lhu $v1, 0x0014($s2)
        c.V0 = pm.ReadU8(c.S2  + 0x007D); // lbu $v0, 0x007D($s2)
        if (c.V1 != c.V0) {
            if (c.V1 != 0) {
                c.V0 = pm.ReadU16(c.S2  + 0x0002); // lhu $v0, 0x0002($s2)
                c.V0 = c.V0 - 16; // addiu $v0, $v0, -0x10
            } else {
                c.V0 = pm.ReadU16(c.S2  + 0x0002); // lhu $v0, 0x0002($s2)
                c.V0 = c.V0 + 16; // addiu $v0, $v0, 0x10
            }
            pm.WriteU16(c.S2  + 0x0002, (ushort)c.V0); // sh $v0, 0x0002($s2)
        }
        c.V0 = pm.ReadU16(c.S2  + 0x0056); // lhu $v0, 0x0056($s2)
        c.V0 = c.V0 - 29; // addiu $v0, $v0, -0x1D
        // Subtracting 29 and comparing unsigned below 5 accepts 0x56 values 29 to 33 in one test;
        // 28 wraps to 0xFFFFFFFF and fails. Value 31 uses row 2 and reads 0x80182998, 0x8018299A,
        // 0x80182984 and 0x80182986.
        c.V0 = (uint)(c.V0 < 0x5 ? 1 : 0); // sltiu $v0, $v0, 0x5
        if (c.V0 == 0) {
            c.V0 = 18; // addiu $v0, $zero, 0x12
        } else {
            c.V0 = 18; // addiu $v0, $zero, 0x12
            c.V0 = pm.ReadU8(c.S2  + 0x0056); // lbu $v0, 0x0056($s2)
            c.V0 = c.V0 - 29; // addiu $v0, $v0, -0x1D
            c.V1 = c.V0 & 0xFF; // andi $v1, $v0, 0xFF
            c.V1 = c.V1 << 2; // sll $v1, $v1, 2
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V1; // addu $at, $at, $v1
            c.V0 = pm.ReadU8(c.At  + 0x2990); // lbu $v0, 0x2990($at)
            pm.WriteU8(c.S2  + 0x0046, (byte)c.V0); // sb $v0, 0x0046($s2)
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V1; // addu $at, $at, $v1
            c.V0 = pm.ReadU8(c.At  + 0x2992); // lbu $v0, 0x2992($at)
            pm.WriteU8(c.S2  + 0x0047, (byte)c.V0); // sb $v0, 0x0047($s2)
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V1; // addu $at, $at, $v1
            c.V0 = pm.ReadU16(c.At  + 0x297C); // lhu $v0, 0x297C($at)
            pm.WriteU16(c.S2  + 0x0010, (ushort)c.V0); // sh $v0, 0x0010($s2)
            c.At = 0x80180000; // lui $at, 0x8018
            c.At = c.At + c.V1; // addu $at, $at, $v1
            c.V0 = pm.ReadU16(c.At  + 0x297E); // lhu $v0, 0x297E($at)
            pm.WriteU16(c.S2  + 0x0012, (ushort)c.V0); // sh $v0, 0x0012($s2)
            goto restore;
        }
        pm.WriteU8(c.S2  + 0x0046, (byte)c.V0); // sb $v0, 0x0046($s2)
        c.V0 = 24; // addiu $v0, $zero, 0x18
        pm.WriteU8(c.S2  + 0x0047, (byte)c.V0); // sb $v0, 0x0047($s2)
        pm.WriteU16(c.S2  + 0x0010, (ushort)0); // sh $zero, 0x0010($s2)
        pm.WriteU16(c.S2  + 0x0012, (ushort)0); // sh $zero, 0x0012($s2)
        restore:
        c.RA = pm.ReadU32(c.SP + 0x68);
        c.S5 = pm.ReadU32(c.SP + 0x64);
        c.S4 = pm.ReadU32(c.SP + 0x60);
        c.S3 = pm.ReadU32(c.SP + 0x5C);
        c.S2 = pm.ReadU32(c.SP + 0x58);
        c.S1 = pm.ReadU32(c.SP + 0x54);
        c.S0 = pm.ReadU32(c.SP + 0x50);
        c.SP += 0x70;
    }
}
