using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;
public static partial class SoTN_rcat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 80-byte frame. RA and S0-S5 are saved at offsets 48-72, and Epilogue restores them.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 52, c.S1); // sw $s1, 52($sp)
        // S1 holds the entity for the orb states through to Epilogue.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA); // sw $ra, 72($sp)
        mem.WriteU32(c.SP + 68, c.S5); // sw $s5, 68($sp)
        mem.WriteU32(c.SP + 64, c.S4); // sw $s4, 64($sp)
        mem.WriteU32(c.SP + 60, c.S3); // sw $s3, 60($sp)
        mem.WriteU32(c.SP + 56, c.S2); // sw $s2, 56($sp)
        mem.WriteU32(c.SP + 48, c.S0); // sw $s0, 48($sp)
        // Bits 0-14 of the halfword at +48 form the item index kept in S4; bit 15 is dropped.
        c.V0 = mem.ReadU16(c.S1 + 48); // lhu $v0, 48($s1)
        c.V1 = mem.ReadU16(c.S1 + 44); // lhu $v1, 44($s1)
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 32_767;
        }
        else
        {
            // States 1 to 4 are forced to 5 when the byte at +72 is nonzero. State 0 and states 5
            // and above are left as they are.
            c.S4 = c.V0 & 32_767;
            c.V0 = (uint)((c.V1 < 5) ? 1 : 0); // sltiu $v0, $v1, 5
            if (c.V0 == 0)
            {
                // The same compare is set on both arms so V0 holds it whichever branch runs. The
                // other paired assignments below follow the same pattern.
                c.V0 = (uint)((c.V1 < 10) ? 1 : 0); // sltiu $v0, $v1, 10
                goto StateRangeChecked;
            }
            c.V0 = (uint)((c.V1 < 10) ? 1 : 0); // sltiu $v0, $v1, 10
            c.V0 = mem.ReadU8(c.S1 + 72); // lbu $v0, 72($s1)
            if (c.V0 == 0)
            {
                c.V0 = 5; // addiu $v0, $zero, 5
            }
            else
            {
                c.V0 = 5; // addiu $v0, $zero, 5
                mem.WriteU16(c.S1 + 44, (ushort)c.V0); // sh $v0, 44($s1)
                c.V1 = mem.ReadU16(c.S1 + 44); // lhu $v1, 44($s1)
            }
        }
        // States 10 and above are not dispatched; they go straight to the shared tail at
        // L0x801BA8F8.
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0); // sltiu $v0, $v1, 10
    StateRangeChecked:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            goto L0x801BA8F8;
        }
        // State * 4 indexes a table of code addresses. Each address the switch knows maps to its
        // label, and any other value is handed to Call.
        c.V0 = c.V1 << 2; // sll $v0, $v1, 2
        c.At = 2149253120; // lui $at, 0x801B
        c.At = (uint)(c.At + c.V0); // _addu
        c.V0 = mem.ReadU32(c.At - 2208); // lw $v0, -2208($at)
        switch (c.V0)
        {
            case 2149294264: // jr $v0
                goto L0x801BA0B8;
            case 2149294728: // jr $v0
                goto L0x801BA288;
            case 2149294824: // jr $v0
                goto L0x801BA2E8;
            case 2149295272: // jr $v0
                goto L0x801BA4A8;
            case 2149295472: // jr $v0
                goto L0x801BA570;
            case 2149295648: // jr $v0
                goto L0x801BA620;
            case 2149296024: // jr $v0
                goto L0x801BA798;
            case 2149296376: // jr $v0
                goto L0x801BA8F8;
            case 2149297268: // jr $v0
                goto L0x801BAC74;
            case 2149297496: // jr $v0
                goto L0x801BAD58;
            case 2149297972: // jr $v0
                goto L0x801BAF34;
            case 2149298188: // jr $v0
                goto L0x801BB00C;
            case 2149298448: // jr $v0
                goto L0x801BB110;
            default:
                {
                    Call(c, m, c.V0);
                    break;
                }
        }
        return;
    L0x801BA0B8:
        c.V0 = c.S4 & 65_535; // andi $v0, $s4, 0xFFFF
        c.At = 2148073472; // lui $at, 0x8009
        c.At = (uint)(c.At + c.V0); // _addu
        // If bit 0 of this item's byte is set, the orb destroys itself before claiming anything.
        c.V0 = mem.ReadU8(c.At + 31076); // lbu $v0, 31076($at)
        c.V0 = c.V0 & 1; // andi $v0, $v0, 0x0001
        if (c.V0 != 0)
        {
            goto Destroy;
        }
        c.A0 = 2149056512; // lui $a0, 0x8018
        c.A0 = (uint)(c.A0 + 4024); // addiu $a0, $a0, 4024
        c.S0 = 0; // addu $s0, $zero, $zero
        c.RA = 2149294312;
        InitializeEntity_rcat(c, m);
        c.S5 = 2149318656; // lui $s5, 0x801C
        c.S5 = (uint)(c.S5 + 15980); // addiu $s5, $s5, 15980
        c.V0 = c.S0 << 16; // sll $v0, $s0, 16
        // Scans the 31-entry halfword table at S5 for the first zero entry. S0 ends as that index,
        // or 31 when every entry is nonzero.
        while (true)
        {
            Interrupts.Poll(c, m);
            // V0 holds the index shifted left by 16. An arithmetic shift right by 15 sign-extends
            // it and doubles it in one step, giving the byte offset of a halfword entry.
            c.V0 = (uint)((int)c.V0 >> 15); // sra $v0, $v0, 15
            c.V0 = (uint)(c.V0 + c.S5); // _addu
            c.V0 = mem.ReadU16(c.V0); // lhu $v0, 0($v0)
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.S0 + 1); // addiu $v0, $s0, 1
                goto SlotSearchDone;
            }
            c.V0 = (uint)(c.S0 + 1); // addiu $v0, $s0, 1
            c.S0 = c.V0;
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra $v0, $v0, 16
            c.V0 = (uint)(((int)c.V0 < 31) ? 1 : 0); // slti $v0, $v0, 31
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S0 << 16; // sll $v0, $s0, 16
        }
        c.V0 = c.S0 << 16; // sll $v0, $s0, 16
    SlotSearchDone:
        c.V0 = c.S0 << 16; // sll $v0, $s0, 16
        c.S3 = (uint)((int)c.V0 >> 16); // sra $s3, $v0, 16
        // With no zero entry (S0 = 31), no list is requested and the state is written as 0.
        c.V0 = (uint)(((int)c.S3 < 31) ? 1 : 0); // slti $v0, $s3, 31
        if (c.V0 == 0)
        {
            c.A0 = 4; // addiu $a0, $zero, 4
        }
        else
        {
            c.A0 = 4; // addiu $a0, $zero, 4
            c.V0 = 2147745792; // lui $v0, 0x8004
            // Calls the function pointer read from this fixed word with A0 = 4 and A1 = 7.
            c.V0 = mem.ReadU32(c.V0 - 14408); // lw $v0, -14408($v0)
            c.A1 = 7; // addiu $a1, $zero, 7
            c.RA = 2149294412;
            // The result is truncated to 16 bits and sign-extended, so a returned 0xFFFF compares
            // equal to uint.MaxValue. That case exits the same way as a full table.
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16; // sll $v0, $v0, 16
            c.S2 = (uint)((int)c.V0 >> 16); // sra $s2, $v0, 16
            c.V0 = uint.MaxValue;
            if (c.S2 != c.V0)
            {
                c.V1 = 8_388_608; // lui $v1, 0x0080
                goto SlotAllocated;
            }
            c.V1 = 8_388_608; // lui $v1, 0x0080
        }
        // Both failure paths land here: state +44 becomes 0 and nothing is drawn this call.
        mem.WriteU16(c.S1 + 44, (ushort)0); // sh $zero, 44($s1)
        goto Epilogue;
    SlotAllocated:
        c.V0 = mem.ReadU32(c.S1 + 52); // lw $v0, 52($s1)
        // +100 keeps the list index from the call above; every later state locates its 52-byte
        // records through it. +140 keeps the table index so the entry can be rewritten each call.
        mem.WriteU32(c.S1 + 100, c.S2); // sw $s2, 100($s1)
        mem.WriteU16(c.S1 + 140, (ushort)c.S0); // sh $s0, 140($s1)
        // Sets bit 23 (0x800000) of the flag word at +52.
        c.V0 = c.V0 | c.V1; // _or
        mem.WriteU32(c.S1 + 52, c.V0); // sw $v0, 52($s1)
        c.V0 = c.S3 << 1; // sll $v0, $s3, 1
        c.V0 = (uint)(c.V0 + c.S5); // _addu
        c.V1 = 16; // addiu $v1, $zero, 16
        // Writing 16 makes the entry nonzero, so later scans pass over it.
        mem.WriteU16(c.V0, (ushort)c.V1); // sh $v1, 0($v0)
        c.V1 = 2147745792; // lui $v1, 0x8004
        c.V1 = mem.ReadU32(c.V1 - 14256); // lw $v1, -14256($v1)
        // Item records are 16 bytes. The halfwords at +8 and +10 of this item's record are passed
        // along with the table index in A2.
        c.V0 = c.S4 << 4; // sll $v0, $s4, 4
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.A0 = mem.ReadU16(c.V0 + 8); // lhu $a0, 8($v0)
        c.A1 = mem.ReadU16(c.V0 + 10); // lhu $a1, 10($v0)
        c.V0 = 2147745792; // lui $v0, 0x8004
        c.V0 = mem.ReadU32(c.V0 - 14292); // lw $v0, -14292($v0)
        c.A2 = c.S3; // addu $a2, $zero, $s3
        c.RA = 2149294520;
        Call(c, m, c.V0);
        // S2 * 52, built from shifts and adds: 2S + S = 3S, *4 = 12S, +S = 13S, *4 = 52S. List
        // records are 52 bytes, so index 3 lands 156 bytes in. Every later use of +100 repeats
        // this offset.
        c.V0 = c.S2 << 1; // sll $v0, $s2, 1
        c.V0 = (uint)(c.V0 + c.S2); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.S2); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = 2148007936; // lui $v1, 0x8008
        c.V1 = (uint)(c.V1 + 28652); // addiu $v1, $v1, 28652
        c.A2 = (uint)(c.V0 + c.V1); // _addu
        if (c.A2 == 0)
        {
            c.A3 = 0; // addu $a3, $zero, $zero
        }
        else
        {
            c.A3 = 0; // addu $a3, $zero, $zero
            c.T3 = 8; // addiu $t3, $zero, 8
            c.T2 = 26; // addiu $t2, $zero, 26
            // Each table index gets its own cell. Bits 0-2 pick a 16-step column and bits 3-4 a
            // 32-step row. Index 10 gives 33/47 for the first byte pair, 145/159 for the second,
            // and T1 = 474. Indices stay below 31, so five bits suffice.
            c.T1 = (uint)(c.S0 + 464); // addiu $t1, $s0, 464
            c.V1 = c.S0; // addu $v1, $s0, $zero
            c.V0 = c.V1 & 7; // andi $v0, $v1, 0x0007
            c.V0 = c.V0 << 4; // sll $v0, $v0, 4
            c.T0 = (uint)(c.V0 | 1); // ori $t0, $v0, 1
            c.A1 = c.V0 | 15; // ori $a1, $v0, 15
            c.V1 = c.V1 & 24; // andi $v1, $v1, 0x0018
            c.V1 = c.V1 << 1; // sll $v1, $v1, 1
            c.A0 = (uint)(c.V1 | 129); // ori $a0, $v1, 129
            c.V1 = (uint)(c.V1 | 143); // ori $v1, $v1, 143
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the first node gets the full setup and 6 at +50; every later node gets 8 at
                // +50, the value the sparkle code treats as idle. All nodes get 126 at +38.
                if (c.A3 == 0)
                {
                    c.V0 = 6; // addiu $v0, $zero, 6
                }
                else
                {
                    c.V0 = 6; // addiu $v0, $zero, 6
                    mem.WriteU16(c.A2 + 50, (ushort)c.T3); // sh $t3, 50($a2)
                    goto PrimLinked;
                }
                mem.WriteU16(c.A2 + 26, (ushort)c.T2); // sh $t2, 26($a2)
                mem.WriteU16(c.A2 + 14, (ushort)c.T1); // sh $t1, 14($a2)
                mem.WriteU8(c.A2 + 36, (byte)c.T0); // sb $t0, 36($a2)
                mem.WriteU8(c.A2 + 12, (byte)c.T0); // sb $t0, 12($a2)
                mem.WriteU8(c.A2 + 48, (byte)c.A1); // sb $a1, 48($a2)
                mem.WriteU8(c.A2 + 24, (byte)c.A1); // sb $a1, 24($a2)
                mem.WriteU8(c.A2 + 25, (byte)c.A0); // sb $a0, 25($a2)
                mem.WriteU8(c.A2 + 13, (byte)c.A0); // sb $a0, 13($a2)
                mem.WriteU8(c.A2 + 49, (byte)c.V1); // sb $v1, 49($a2)
                mem.WriteU8(c.A2 + 37, (byte)c.V1); // sb $v1, 37($a2)
                mem.WriteU16(c.A2 + 50, (ushort)c.V0); // sh $v0, 50($a2)
            PrimLinked:
                c.V0 = 126; // addiu $v0, $zero, 126
                mem.WriteU16(c.A2 + 38, (ushort)c.V0); // sh $v0, 38($a2)
                // Follows the link at offset 0; a zero link ends the walk.
                c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
                if (c.A2 == 0)
                {
                    break;
                }
                c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
            }
            c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
        }
        // Only the low 16 bits, 0x8000, reach the halfword at +4.
        c.V0 = 4_294_934_528;
        mem.WriteU16(c.S1 + 4, (ushort)c.V0); // sh $v0, 4($s1)
        // +12 starts at 16384 and the step at +148 at -2048, with a 64-call counter at +144. This
        // makes +12 swing by 131072 one way and then back.
        c.V0 = 16_384;
        mem.WriteU32(c.S1 + 12, c.V0); // sw $v0, 12($s1)
        c.V0 = 64; // addiu $v0, $zero, 64
        mem.WriteU16(c.S1 + 144, (ushort)c.V0); // sh $v0, 144($s1)
        c.V0 = 4_294_966_784;
        mem.WriteU32(c.S1 + 148, c.V0); // sw $v0, 148($s1)
        goto L0x801BA8F8;
    L0x801BA288:
        c.V0 = mem.ReadU32(c.S1 + 12); // lw $v0, 12($s1)
        c.V1 = mem.ReadU16(c.S1 + 144); // lhu $v1, 144($s1)
        c.A0 = mem.ReadU32(c.S1 + 148); // lw $a0, 148($s1)
        // Each call adds the step at +148 to +12. When the counter at +144 reaches zero, it
        // reloads to 64 and the step is negated. Starting from 16384, +12 reaches 16384 - 64 *
        // 2048 = -114688, then climbs back.
        c.V1 = (uint)(c.V1 - 1); // addiu $v1, $v1, -1
        c.V0 = (uint)(c.V0 + c.A0); // _addu
        mem.WriteU16(c.S1 + 144, (ushort)c.V1); // sh $v1, 144($s1)
        c.V1 = c.V1 & 65_535; // andi $v1, $v1, 0xFFFF
        if (c.V1 != 0)
        {
            mem.WriteU32(c.S1 + 12, c.V0); // sw $v0, 12($s1)
        }
        else
        {
            mem.WriteU32(c.S1 + 12, c.V0); // sw $v0, 12($s1)
            c.V0 = mem.ReadU32(c.S1 + 148); // lw $v0, 148($s1)
            c.V1 = 64; // addiu $v1, $zero, 64
            mem.WriteU16(c.S1 + 144, (ushort)c.V1); // sh $v1, 144($s1)
            c.V0 = 0 - c.V0; // subu $v0, $zero, $v0
            mem.WriteU32(c.S1 + 148, c.V0); // sw $v0, 148($s1)
        }
        c.RA = 2149294792;
        MoveEntity_rcat(c, m);
        // Rewrites 16 into this orb's table entry every call, using the index saved at +140.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140); // lh $v0, 140($s1)
        c.V1 = 16; // addiu $v1, $zero, 16
        c.V0 = c.V0 << 1; // sll $v0, $v0, 1
        c.At = 2149318656; // lui $at, 0x801C
        c.At = (uint)(c.At + c.V0); // _addu
        mem.WriteU16(c.At + 15980, (ushort)c.V1); // sh $v1, 15980($at)
        goto L0x801BA8F8;
    L0x801BA2E8:
        c.S0 = c.S4 & 65_535; // andi $s0, $s4, 0xFFFF
        c.A0 = c.S0; // addu $a0, $s0, $zero
        c.V0 = 2147745792; // lui $v0, 0x8004
        c.V0 = mem.ReadU32(c.V0 - 14264); // lw $v0, -14264($v0)
        // The item index and 8192 are passed to the function pointer read here.
        c.A1 = 8_192;
        c.RA = 2149294852;
        Call(c, m, c.V0);
        c.V0 = (uint)((c.S0 < 22) ? 1 : 0); // sltiu $v0, $s0, 22
        if (c.V0 != 0)
        {
            c.A0 = c.SP + 32; // addiu $a0, $sp, 32
        }
        else
        {
            c.A0 = c.SP + 32; // addiu $a0, $sp, 32
            c.V0 = (uint)((c.S0 < 20) ? 1 : 0); // sltiu $v0, $s0, 20
            if (c.V0 == 0)
            {
                c.A1 = 0; // addu $a1, $zero, $zero
                goto ClearRect;
            }
            c.A1 = 0; // addu $a1, $zero, $zero
            c.At = 2148073472; // lui $at, 0x8009
            c.At = (uint)(c.At + c.S0); // _addu
            c.V0 = mem.ReadU8(c.At + 31076); // lbu $v0, 31076($at)
            c.V0 = c.V0 ^ 2; // xori $v0, $v0, 0x0002
            c.At = 2148073472; // lui $at, 0x8009
            c.At = (uint)(c.At + c.S0); // _addu
            mem.WriteU8(c.At + 31076, (byte)c.V0); // sb $v0, 31076($at)
        }
        c.A1 = 0; // addu $a1, $zero, $zero
    ClearRect:
        c.A2 = 0; // addu $a2, $zero, $zero
        c.A3 = 0; // addu $a3, $zero, $zero
        c.V0 = mem.ReadU32(c.S1 + 52); // lw $v0, 52($s1)
        c.V1 = 65_536; // lui $v1, 0x0001
        c.V0 = c.V0 | c.V1; // _or
        // Sets bit 16 (0x10000) of the flag word.
        mem.WriteU32(c.S1 + 52, c.V0); // sw $v0, 52($s1)
        // Builds a rectangle on the stack at SP+32 from four halfwords: x 0, y 256, width 64,
        // height 16. ClearImage receives it with zero in A1-A3.
        c.V0 = 256; // addiu $v0, $zero, 256
        mem.WriteU16(c.SP + 34, (ushort)c.V0); // sh $v0, 34($sp)
        c.V0 = 64; // addiu $v0, $zero, 64
        mem.WriteU16(c.SP + 36, (ushort)c.V0); // sh $v0, 36($sp)
        c.V0 = 16; // addiu $v0, $zero, 16
        mem.WriteU16(c.SP + 32, (ushort)0); // sh $zero, 32($sp)
        mem.WriteU16(c.SP + 38, (ushort)c.V0); // sh $v0, 38($sp)
        c.RA = 2149294968;
        SoTN_main.ClearImage(c, m);
        c.A3 = 0; // addu $a3, $zero, $zero
        c.T0 = 16; // addiu $t0, $zero, 16
        c.A0 = 128; // addiu $a0, $zero, 128
        c.V1 = mem.ReadU32(c.S1 + 100); // lw $v1, 100($s1)
        c.A1 = 167; // addiu $a1, $zero, 167
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = 2148007936; // lui $v1, 0x8008
        c.V1 = (uint)(c.V1 + 28652); // addiu $v1, $v1, 28652
        c.A2 = (uint)(c.V0 + c.V1); // _addu
        do
        {
            Interrupts.Poll(c, m);
            // Three nodes are set here. The first gets 6 at +7, 510 at +38 and 8 at +50. Nodes 1
            // and 2 get 3 at +7, all four corners at (128, 167) so they start as a point, 509 at
            // +38 and 17 at +50. One colour channel is set to 128: node 1 at bytes 6/18/30/42,
            // node 2 at bytes 5/17/29/41.
            if (c.A3 != 0)
            {
                c.V0 = 3; // addiu $v0, $zero, 3
            }
            else
            {
                c.V0 = 3; // addiu $v0, $zero, 3
                c.V0 = 6; // addiu $v0, $zero, 6
                mem.WriteU8(c.A2 + 7, (byte)c.V0); // sb $v0, 7($a2)
                c.V0 = 160; // addiu $v0, $zero, 160
                mem.WriteU16(c.A2 + 10, (ushort)c.V0); // sh $v0, 10($a2)
                c.V0 = 240; // addiu $v0, $zero, 240
                mem.WriteU8(c.A2 + 24, (byte)c.V0); // sb $v0, 24($a2)
                c.V0 = 417; // addiu $v0, $zero, 417
                mem.WriteU16(c.A2 + 14, (ushort)c.V0); // sh $v0, 14($a2)
                c.V0 = 510; // addiu $v0, $zero, 510
                mem.WriteU16(c.A2 + 38, (ushort)c.V0); // sh $v0, 38($a2)
                c.V0 = 8; // addiu $v0, $zero, 8
                mem.WriteU16(c.A2 + 26, (ushort)c.T0); // sh $t0, 26($a2)
                mem.WriteU16(c.A2 + 8, (ushort)c.T0); // sh $t0, 8($a2)
                mem.WriteU8(c.A2 + 12, (byte)0); // sb $zero, 12($a2)
                mem.WriteU8(c.A2 + 13, (byte)0); // sb $zero, 13($a2)
                mem.WriteU8(c.A2 + 25, (byte)c.T0); // sb $t0, 25($a2)
                goto PrimModeSet;
            }
            mem.WriteU8(c.A2 + 7, (byte)c.V0); // sb $v0, 7($a2)
            c.V0 = 1; // addiu $v0, $zero, 1
            mem.WriteU16(c.A2 + 44, (ushort)c.A0); // sh $a0, 44($a2)
            mem.WriteU16(c.A2 + 32, (ushort)c.A0); // sh $a0, 32($a2)
            mem.WriteU16(c.A2 + 20, (ushort)c.A0); // sh $a0, 20($a2)
            mem.WriteU16(c.A2 + 8, (ushort)c.A0); // sh $a0, 8($a2)
            mem.WriteU16(c.A2 + 46, (ushort)c.A1); // sh $a1, 46($a2)
            mem.WriteU16(c.A2 + 34, (ushort)c.A1); // sh $a1, 34($a2)
            mem.WriteU16(c.A2 + 22, (ushort)c.A1); // sh $a1, 22($a2)
            mem.WriteU16(c.A2 + 10, (ushort)c.A1); // sh $a1, 10($a2)
            mem.WriteU8(c.A2 + 40, (byte)0); // sb $zero, 40($a2)
            mem.WriteU8(c.A2 + 28, (byte)0); // sb $zero, 28($a2)
            mem.WriteU8(c.A2 + 16, (byte)0); // sb $zero, 16($a2)
            mem.WriteU8(c.A2 + 4, (byte)0); // sb $zero, 4($a2)
            mem.WriteU8(c.A2 + 41, (byte)0); // sb $zero, 41($a2)
            mem.WriteU8(c.A2 + 29, (byte)0); // sb $zero, 29($a2)
            mem.WriteU8(c.A2 + 17, (byte)0); // sb $zero, 17($a2)
            mem.WriteU8(c.A2 + 5, (byte)0); // sb $zero, 5($a2)
            mem.WriteU8(c.A2 + 42, (byte)0); // sb $zero, 42($a2)
            mem.WriteU8(c.A2 + 30, (byte)0); // sb $zero, 30($a2)
            mem.WriteU8(c.A2 + 18, (byte)0); // sb $zero, 18($a2)
            if (c.A3 != c.V0)
            {
                mem.WriteU8(c.A2 + 6, (byte)0); // sb $zero, 6($a2)
            }
            else
            {
                mem.WriteU8(c.A2 + 6, (byte)0); // sb $zero, 6($a2)
                mem.WriteU8(c.A2 + 42, (byte)c.A0); // sb $a0, 42($a2)
                mem.WriteU8(c.A2 + 30, (byte)c.A0); // sb $a0, 30($a2)
                mem.WriteU8(c.A2 + 18, (byte)c.A0); // sb $a0, 18($a2)
                mem.WriteU8(c.A2 + 6, (byte)c.A0); // sb $a0, 6($a2)
                goto PrimColorsSet;
            }
            mem.WriteU8(c.A2 + 41, (byte)c.A0); // sb $a0, 41($a2)
            mem.WriteU8(c.A2 + 29, (byte)c.A0); // sb $a0, 29($a2)
            mem.WriteU8(c.A2 + 17, (byte)c.A0); // sb $a0, 17($a2)
            mem.WriteU8(c.A2 + 5, (byte)c.A0); // sb $a0, 5($a2)
        PrimColorsSet:
            c.V0 = 509; // addiu $v0, $zero, 509
            mem.WriteU16(c.A2 + 38, (ushort)c.V0); // sh $v0, 38($a2)
            c.V0 = 17; // addiu $v0, $zero, 17
        PrimModeSet:
            mem.WriteU16(c.A2 + 50, (ushort)c.V0); // sh $v0, 50($a2)
            c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
            c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0); // slti $v0, $a3, 3
        } while (c.V0 != 0);
        // The state advances by one once the nodes are set.
        c.V0 = mem.ReadU16(c.S1 + 44); // lhu $v0, 44($s1)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        goto StoreState;
    L0x801BA4A8:
        c.S0 = 0; // addu $s0, $zero, $zero
        c.S3 = 2148007936; // lui $s3, 0x8008
        c.S3 = (uint)(c.S3 - 4124); // addiu $s3, $s3, -4124
        c.V0 = c.S3; // addu $v0, $s3, $zero
        c.A0 = 2149056512; // lui $a0, 0x8018
        c.A0 = mem.ReadU32(c.A0 + 7768); // lw $a0, 7768($a0)
        // A3 counts from 3071 down to -1, so exactly 3072 bytes of the buffer at S3 are zeroed.
        c.A3 = 3_071; // addiu $a3, $zero, 3071
        mem.WriteU16(c.SP + 40, (ushort)0); // sh $zero, 40($sp)
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, (byte)0); // sb $zero, 0($v0)
            c.A3 = (uint)(c.A3 - 1); // addiu $a3, $a3, -1
            if ((int)c.A3 < 0) break;
            c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        }
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.SP + 40, (ushort)0); // sh $zero, 40($sp)
        c.S2 = c.S4 << 4; // sll $s2, $s4, 4
        // Text comes from two zero-terminated byte strings. The first is the string at the pointer
        // read above. The second is the name pointer at offset 0 of this item's 16-byte record. S0
        // marks that the second string has started, and the next zero byte ends drawing. An empty
        // first string still goes on to the name.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0); // lbu $v0, 0($a0)
            if (c.V0 != 0)
            {
                // BlitChar gets the string position, the address of the halfword at SP+40, the
                // buffer and 192. Its return value becomes the next string position.
                c.A1 = c.SP + 40; // addiu $a1, $sp, 40
            }
            else
            {
                c.A1 = c.SP + 40; // addiu $a1, $sp, 40
                if (c.S0 != 0)
                {
                    c.S0 = 1; // addiu $s0, $zero, 1
                    break;
                }
                c.S0 = 1; // addiu $s0, $zero, 1
                c.V0 = 2147745792; // lui $v0, 0x8004
                c.V0 = mem.ReadU32(c.V0 - 14256); // lw $v0, -14256($v0)
                c.V0 = (uint)(c.S2 + c.V0); // _addu
                c.A0 = mem.ReadU32(c.V0); // lw $a0, 0($v0)
                continue;
            }
            c.A2 = c.S3; // addu $a2, $zero, $s3
            c.A3 = 192; // addiu $a3, $zero, 192
            c.RA = 2149295392;
            BlitChar_rcat(c, m);
            c.A0 = c.V0; // addu $a0, $v0, $zero
        }
        c.A0 = c.S3; // addu $a0, $s3, $zero
        c.A1 = 0; // addu $a1, $zero, $zero
        c.A2 = 0; // addu $a2, $zero, $zero
        c.A3 = 0; // addu $a3, $zero, $zero
        // The stack arguments 256, 384 and 16 go to LoadTPage with the buffer; A1-A3 are zero.
        c.V0 = 256; // addiu $v0, $zero, 256
        mem.WriteU32(c.SP + 16, c.V0); // sw $v0, 16($sp)
        c.V0 = 384; // addiu $v0, $zero, 384
        mem.WriteU32(c.SP + 20, c.V0); // sw $v0, 20($sp)
        c.V0 = 16; // addiu $v0, $zero, 16
        mem.WriteU32(c.SP + 24, c.V0); // sw $v0, 24($sp)
        c.RA = 2149295444;
        SoTN_main.LoadTPage(c, m);
        c.V0 = mem.ReadU16(c.S1 + 44); // lhu $v0, 44($s1)
        // +124 restarts at 0 for the step count of the following states. The halfword left at
        // SP+40 after drawing is kept at +126.
        mem.WriteU16(c.S1 + 124, (ushort)0); // sh $zero, 124($s1)
        c.V1 = mem.ReadU16(c.SP + 40); // lhu $v1, 40($sp)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.S1 + 126, (ushort)c.V1); // sh $v1, 126($s1)
        mem.WriteU16(c.S1 + 44, (ushort)c.V0); // sh $v0, 44($s1)
        goto L0x801BA8F8;
    L0x801BA570:
        c.V1 = mem.ReadU32(c.S1 + 100); // lw $v1, 100($s1)
        c.A3 = 0; // addu $a3, $zero, $zero
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.At = 2148007936; // lui $at, 0x8008
        c.At = (uint)(c.At + c.V0); // _addu
        // Starts at the node the head record links to, so list node 1 is treated as A3 == 0 here.
        c.A2 = mem.ReadU32(c.At + 28652); // lw $a2, 28652($at)
        // Each call, the first node here moves +32 out by 3 and +44 out by 3; the next node does
        // the same with +8 and +20. Both nodes also spread their vertical pair by 6 (-4/+2 and
        // -2/+4). Over the 8 calls counted at +124, each pair spreads by 48.
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 == 0)
            {
                c.A0 = mem.ReadU16(c.A2 + 22); // lhu $a0, 22($a2)
                c.A1 = mem.ReadU16(c.A2 + 46); // lhu $a1, 46($a2)
                c.V0 = mem.ReadU16(c.A2 + 32); // lhu $v0, 32($a2)
                c.V1 = mem.ReadU16(c.A2 + 44); // lhu $v1, 44($a2)
                c.A0 = (uint)(c.A0 - 4); // addiu $a0, $a0, -4
                c.A1 = (uint)(c.A1 + 2); // addiu $a1, $a1, 2
                c.V0 = (uint)(c.V0 - 3); // addiu $v0, $v0, -3
                c.V1 = (uint)(c.V1 + 3); // addiu $v1, $v1, 3
                mem.WriteU16(c.A2 + 32, (ushort)c.V0); // sh $v0, 32($a2)
                mem.WriteU16(c.A2 + 44, (ushort)c.V1); // sh $v1, 44($a2)
            }
            else
            {
                c.A0 = mem.ReadU16(c.A2 + 22); // lhu $a0, 22($a2)
                c.A1 = mem.ReadU16(c.A2 + 46); // lhu $a1, 46($a2)
                c.V0 = mem.ReadU16(c.A2 + 8); // lhu $v0, 8($a2)
                c.V1 = mem.ReadU16(c.A2 + 20); // lhu $v1, 20($a2)
                c.A0 = (uint)(c.A0 - 2); // addiu $a0, $a0, -2
                c.A1 = (uint)(c.A1 + 4); // addiu $a1, $a1, 4
                c.V0 = (uint)(c.V0 - 3); // addiu $v0, $v0, -3
                c.V1 = (uint)(c.V1 + 3); // addiu $v1, $v1, 3
                mem.WriteU16(c.A2 + 8, (ushort)c.V0); // sh $v0, 8($a2)
                mem.WriteU16(c.A2 + 20, (ushort)c.V1); // sh $v1, 20($a2)
            }
            mem.WriteU16(c.A2 + 22, (ushort)c.A0); // sh $a0, 22($a2)
            mem.WriteU16(c.A2 + 10, (ushort)c.A0); // sh $a0, 10($a2)
            mem.WriteU16(c.A2 + 46, (ushort)c.A1); // sh $a1, 46($a2)
            mem.WriteU16(c.A2 + 34, (ushort)c.A1); // sh $a1, 34($a2)
            c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
            c.V0 = (uint)(((int)c.A3 < 2) ? 1 : 0); // slti $v0, $a3, 2
        } while (c.V0 != 0);
        goto StepCounter;
    L0x801BA620:
        c.A3 = 0; // addu $a3, $zero, $zero
        c.A2 = 2454257664; // lui $a2, 0x9249
        c.A1 = mem.ReadU16(c.S1 + 124); // lhu $a1, 124($s1)
        c.A2 = c.A2 | 9363; // ori $a2, $a2, 0x2493
        c.V0 = (uint)(c.A1 + 1); // addiu $v0, $a1, 1
        // V1 = (step + 1) * 12, T1 = 128 - V1 and T0 = 128 + V1. Step 0 gives 116 and 140; step 7
        // gives 32 and 224, which equal 152 - A0 and 104 + A0 at that step, so the moving ends
        // meet the fixed ones on the last call.
        c.V1 = c.V0 << 1; // sll $v1, $v0, 1
        c.V1 = (uint)(c.V1 + c.V0); // _addu
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.A0 = c.A1 << 4; // sll $a0, $a1, 4
        c.A0 = (uint)(c.A0 - c.A1); // subu $a0, $a0, $a1
        c.A0 = c.A0 << 3; // sll $a0, $a0, 3
        // Together with the HI read, the add of A0, the shift by 2 and the sign correction below,
        // this multiply gives A0 divided by 7, truncated toward zero. A0 is step*120, so step 1
        // gives 120 / 7 = 17 and step 7 gives 840 / 7 = 120.
        long e_a0_a2 = (long)(int)c.A0 * (long)(int)c.A2; c.LO = (uint)e_a0_a2; c.HI = (uint)(e_a0_a2 >> 32);
        c.V0 = 128; // addiu $v0, $zero, 128
        c.T1 = (uint)(c.V0 - c.V1); // subu $t1, $v0, $v1
        c.T0 = (uint)(c.V1 + 128); // addiu $t0, $v1, 128
        c.V1 = mem.ReadU32(c.S1 + 100); // lw $v1, 100($s1)
        c.A1 = c.A1 << 1; // sll $a1, $a1, 1
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.At = 2148007936; // lui $at, 0x8008
        c.At = (uint)(c.At + c.V0); // _addu
        // This loads the link word of the head record, not the head's address. The loop therefore
        // starts at the second node of the list. The same holds in the widening state and in the
        // box-opening state further down.
        c.A2 = mem.ReadU32(c.At + 28652); // lw $a2, 28652($at)
        c.V0 = c.HI; // mfhi $v0
        c.V0 = (uint)(c.V0 + c.A0); // _addu
        c.V0 = (uint)((int)c.V0 >> 2); // sra $v0, $v0, 2
        c.A0 = (uint)((int)c.A0 >> 31); // sra $a0, $a0, 31
        c.A0 = (uint)(c.V0 - c.A0); // subu $a0, $v0, $a0
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0)
            {
                c.V0 = (uint)(c.A0 + 104); // addiu $v0, $a0, 104
            }
            else
            {
                c.V0 = (uint)(c.A0 + 104); // addiu $v0, $a0, 104
                mem.WriteU16(c.A2 + 32, (ushort)c.V0); // sh $v0, 32($a2)
                c.V0 = 152; // addiu $v0, $zero, 152
                // The first node takes T0/T1 at +8/+20 and the moving values 104 + A0 and 152 - A0
                // at +32/+44; later nodes swap the pairs. Vertical positions come from halfword
                // tables indexed by step, plus 167.
                c.V0 = (uint)(c.V0 - c.A0); // subu $v0, $v0, $a0
                mem.WriteU16(c.A2 + 20, (ushort)c.T1); // sh $t1, 20($a2)
                mem.WriteU16(c.A2 + 8, (ushort)c.T0); // sh $t0, 8($a2)
                mem.WriteU16(c.A2 + 44, (ushort)c.V0); // sh $v0, 44($a2)
                c.At = 2149056512; // lui $at, 0x8018
                c.At = (uint)(c.At + c.A1); // _addu
                c.V0 = mem.ReadU16(c.At + 7788); // lhu $v0, 7788($at)
                c.V0 = (uint)(c.V0 + 167); // addiu $v0, $v0, 167
                mem.WriteU16(c.A2 + 22, (ushort)c.V0); // sh $v0, 22($a2)
                mem.WriteU16(c.A2 + 10, (ushort)c.V0); // sh $v0, 10($a2)
                c.V0 = mem.ReadU8(c.A2 + 42); // lbu $v0, 42($a2)
                c.At = 2149056512; // lui $at, 0x8018
                c.At = (uint)(c.At + c.A1); // _addu
                c.V1 = mem.ReadU16(c.At + 7772); // lhu $v1, 7772($at)
                // One colour byte drops 16 per call, so the 128 written when the nodes were set
                // reaches 0 after the 8 steps.
                c.V0 = (uint)(c.V0 - 16); // addiu $v0, $v0, -16
                c.V1 = (uint)(c.V1 + 167); // addiu $v1, $v1, 167
                mem.WriteU8(c.A2 + 42, (byte)c.V0); // sb $v0, 42($a2)
                mem.WriteU8(c.A2 + 30, (byte)c.V0); // sb $v0, 30($a2)
                goto PrimSideSet;
            }
            mem.WriteU16(c.A2 + 8, (ushort)c.V0); // sh $v0, 8($a2)
            c.V0 = 152; // addiu $v0, $zero, 152
            c.V0 = (uint)(c.V0 - c.A0); // subu $v0, $v0, $a0
            mem.WriteU16(c.A2 + 20, (ushort)c.V0); // sh $v0, 20($a2)
            mem.WriteU16(c.A2 + 44, (ushort)c.T1); // sh $t1, 44($a2)
            mem.WriteU16(c.A2 + 32, (ushort)c.T0); // sh $t0, 32($a2)
            c.At = 2149056512; // lui $at, 0x8018
            c.At = (uint)(c.At + c.A1); // _addu
            c.V0 = mem.ReadU16(c.At + 7804); // lhu $v0, 7804($at)
            c.V0 = (uint)(c.V0 + 167); // addiu $v0, $v0, 167
            mem.WriteU16(c.A2 + 22, (ushort)c.V0); // sh $v0, 22($a2)
            mem.WriteU16(c.A2 + 10, (ushort)c.V0); // sh $v0, 10($a2)
            c.V0 = mem.ReadU8(c.A2 + 17); // lbu $v0, 17($a2)
            c.At = 2149056512; // lui $at, 0x8018
            c.At = (uint)(c.At + c.A1); // _addu
            c.V1 = mem.ReadU16(c.At + 7820); // lhu $v1, 7820($at)
            c.V0 = (uint)(c.V0 - 16); // addiu $v0, $v0, -16
            c.V1 = (uint)(c.V1 + 167); // addiu $v1, $v1, 167
            mem.WriteU8(c.A2 + 17, (byte)c.V0); // sb $v0, 17($a2)
            mem.WriteU8(c.A2 + 5, (byte)c.V0); // sb $v0, 5($a2)
        PrimSideSet:
            mem.WriteU16(c.A2 + 46, (ushort)c.V1); // sh $v1, 46($a2)
            mem.WriteU16(c.A2 + 34, (ushort)c.V1); // sh $v1, 34($a2)
            c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
            c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0); // slti $v0, $a3, 3
        } while (c.V0 != 0);
    StepCounter:
        c.V0 = mem.ReadU16(c.S1 + 124); // lhu $v0, 124($s1)
        c.V1 = 8; // addiu $v1, $zero, 8
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.S1 + 124, (ushort)c.V0); // sh $v0, 124($s1)
        c.V0 = c.V0 & 65_535; // andi $v0, $v0, 0xFFFF
        if (c.V0 != c.V1)
        {
            goto L0x801BA8F8;
        }
        c.V0 = mem.ReadU16(c.S1 + 44); // lhu $v0, 44($s1)
        mem.WriteU16(c.S1 + 124, (ushort)0); // sh $zero, 124($s1)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
    StoreState:
        mem.WriteU16(c.S1 + 44, (ushort)c.V0); // sh $v0, 44($s1)
        goto L0x801BA8F8;
    L0x801BA798:
        c.V1 = mem.ReadU32(c.S1 + 100); // lw $v1, 100($s1)
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = 2148007936; // lui $v1, 0x8008
        c.V1 = (uint)(c.V1 + 28652); // addiu $v1, $v1, 28652
        c.A2 = (uint)(c.V0 + c.V1); // _addu
        c.V1 = mem.ReadU16(c.S1 + 126); // lhu $v1, 126($s1)
        c.V0 = 128; // addiu $v0, $zero, 128
        // Offset 50 of the head record is zeroed on every call in this state.
        mem.WriteU16(c.A2 + 50, (ushort)0); // sh $zero, 50($a2)
        c.V0 = (uint)(c.V0 - c.V1); // subu $v0, $v0, $v1
        // The first node's +8 becomes 128 minus the value saved at +126.
        mem.WriteU16(c.A2 + 8, (ushort)c.V0); // sh $v0, 8($a2)
        c.V0 = mem.ReadU16(c.S1 + 124); // lhu $v0, 124($s1)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.S1 + 124, (ushort)c.V0); // sh $v0, 124($s1)
        c.V0 = mem.ReadU16(c.S1 + 124); // lhu $v0, 124($s1)
        // Counting from 0, the orb is destroyed on the call that takes +124 to 97.
        c.V0 = (uint)((c.V0 < 97) ? 1 : 0); // sltiu $v0, $v0, 97
        if (c.V0 != 0)
        {
            goto L0x801BA8F8;
        }
    // Also reached from the start of setup when the item's bit 0 is already set.
    Destroy:
        c.A0 = c.S1; // addu $a0, $s1, $zero
        c.RA = 2149296128;
        DestroyEntity_rcat(c, m);
        goto Epilogue;
    SpawnSparkle:
        Interrupts.Poll(c, m);
        c.V0 = 26; // addiu $v0, $zero, 26
        mem.WriteU16(c.A2 + 26, (ushort)c.V0); // sh $v0, 26($a2)
        c.V0 = 433; // addiu $v0, $zero, 433
        mem.WriteU16(c.A2 + 14, (ushort)c.V0); // sh $v0, 14($a2)
        c.V0 = 16; // addiu $v0, $zero, 16
        mem.WriteU8(c.A2 + 48, (byte)c.V0); // sb $v0, 48($a2)
        mem.WriteU8(c.A2 + 24, (byte)c.V0); // sb $v0, 24($a2)
        c.V0 = 80; // addiu $v0, $zero, 80
        mem.WriteU8(c.A2 + 25, (byte)c.V0); // sb $v0, 25($a2)
        mem.WriteU8(c.A2 + 13, (byte)c.V0); // sb $v0, 13($a2)
        c.V0 = 96; // addiu $v0, $zero, 96
        mem.WriteU8(c.A2 + 36, (byte)0); // sb $zero, 36($a2)
        mem.WriteU8(c.A2 + 12, (byte)0); // sb $zero, 12($a2)
        mem.WriteU8(c.A2 + 49, (byte)c.V0); // sb $v0, 49($a2)
        mem.WriteU8(c.A2 + 37, (byte)c.V0); // sb $v0, 37($a2)
        // Bits 0-2 of +130 pick one of 8 halfword offsets from each of two tables. The sparkle is
        // a 12 by 12 square, ±6 around the orb position at +2/+6 plus that offset.
        c.V1 = mem.ReadU16(c.S1 + 130); // lhu $v1, 130($s1)
        c.S0 = mem.ReadU16(c.S1 + 2); // lhu $s0, 2($s1)
        c.V1 = c.V1 & 7; // andi $v1, $v1, 0x0007
        c.V1 = c.V1 << 1; // sll $v1, $v1, 1
        c.At = 2149056512; // lui $at, 0x8018
        c.At = (uint)(c.At + c.V1); // _addu
        c.V0 = mem.ReadU16(c.At + 7836); // lhu $v0, 7836($at)
        c.V0 = (uint)(c.S0 + c.V0); // addu $v0, $s0, $v0
        c.A0 = (uint)(c.V0 - 6); // addiu $a0, $v0, -6
        c.V0 = (uint)(c.V0 + 6); // addiu $v0, $v0, 6
        mem.WriteU16(c.A2 + 32, (ushort)c.A0); // sh $a0, 32($a2)
        mem.WriteU16(c.A2 + 8, (ushort)c.A0); // sh $a0, 8($a2)
        mem.WriteU16(c.A2 + 44, (ushort)c.V0); // sh $v0, 44($a2)
        mem.WriteU16(c.A2 + 20, (ushort)c.V0); // sh $v0, 20($a2)
        c.S0 = mem.ReadU16(c.S1 + 6); // lhu $s0, 6($s1)
        c.At = 2149056512; // lui $at, 0x8018
        c.At = (uint)(c.At + c.V1); // _addu
        c.V1 = mem.ReadU16(c.At + 7852); // lhu $v1, 7852($at)
        c.V0 = 128; // addiu $v0, $zero, 128
        // All three colour channels start at 128.
        mem.WriteU8(c.A2 + 40, (byte)c.V0); // sb $v0, 40($a2)
        mem.WriteU8(c.A2 + 28, (byte)c.V0); // sb $v0, 28($a2)
        mem.WriteU8(c.A2 + 16, (byte)c.V0); // sb $v0, 16($a2)
        mem.WriteU8(c.A2 + 4, (byte)c.V0); // sb $v0, 4($a2)
        mem.WriteU8(c.A2 + 41, (byte)c.V0); // sb $v0, 41($a2)
        mem.WriteU8(c.A2 + 29, (byte)c.V0); // sb $v0, 29($a2)
        mem.WriteU8(c.A2 + 17, (byte)c.V0); // sb $v0, 17($a2)
        mem.WriteU8(c.A2 + 5, (byte)c.V0); // sb $v0, 5($a2)
        mem.WriteU8(c.A2 + 42, (byte)c.V0); // sb $v0, 42($a2)
        mem.WriteU8(c.A2 + 30, (byte)c.V0); // sb $v0, 30($a2)
        c.V1 = (uint)(c.S0 + c.V1); // _addu
        c.A0 = (uint)(c.V1 - 6); // addiu $a0, $v1, -6
        c.V1 = (uint)(c.V1 + 6); // addiu $v1, $v1, 6
        mem.WriteU16(c.A2 + 22, (ushort)c.A0); // sh $a0, 22($a2)
        mem.WriteU16(c.A2 + 10, (ushort)c.A0); // sh $a0, 10($a2)
        mem.WriteU16(c.A2 + 46, (ushort)c.V1); // sh $v1, 46($a2)
        mem.WriteU16(c.A2 + 34, (ushort)c.V1); // sh $v1, 34($a2)
        mem.WriteU8(c.A2 + 18, (byte)c.V0); // sb $v0, 18($a2)
        mem.WriteU8(c.A2 + 6, (byte)c.V0); // sb $v0, 6($a2)
        c.V0 = 127; // addiu $v0, $zero, 127
        mem.WriteU16(c.A2 + 38, (ushort)c.V0); // sh $v0, 38($a2)
        // The age at +19 starts at 0. 55 at +50 keeps the node out of the idle value 8.
        c.V0 = 55; // addiu $v0, $zero, 55
        mem.WriteU8(c.A2 + 19, (byte)0); // sb $zero, 19($a2)
        mem.WriteU16(c.A2 + 50, (ushort)c.V0); // sh $v0, 50($a2)
        goto NextSparkle;
    L0x801BA8F8:
        c.V0 = mem.ReadU16(c.S1 + 44); // lhu $v0, 44($s1)
        // Blinking and the sparkle spawner run only in states 0 and 1. Higher states only animate
        // sparkles that already exist.
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0); // sltiu $v0, $v0, 2
        if (c.V0 == 0)
        {
            goto AnimateSparkles;
        }
        c.A1 = 2147745792; // lui $a1, 0x8004
        c.A1 = mem.ReadU16(c.A1 - 13928); // lhu $a1, -13928($a1)
        c.A0 = c.S1; // addu $a0, $s1, $zero
        c.RA = 2149296412;
        BlinkItem_rcat(c, m);
        c.V0 = mem.ReadU32(c.S1 + 100); // lw $v0, 100($s1)
        c.A3 = 2; // addiu $a3, $zero, 2
        c.V1 = c.V0 << 1; // sll $v1, $v0, 1
        c.V1 = (uint)(c.V1 + c.V0); // _addu
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.V1 = (uint)(c.V1 + c.V0); // _addu
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.V0 = 2148007936; // lui $v0, 0x8008
        c.V0 = (uint)(c.V0 + 28652); // addiu $v0, $v0, 28652
        c.A2 = (uint)(c.V1 + c.V0); // _addu
        // A3 runs 2, 1, 0, so three links are followed and sparkles use the fourth node of the
        // list onward.
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            c.A3 = (uint)(c.A3 - 1); // addiu $a3, $a3, -1
        } while ((int)c.A3 >= 0);
        // +128 is a cooldown; while it is nonzero, this call only counts it down.
        c.V0 = mem.ReadU16(c.S1 + 128); // lhu $v0, 128($s1)
        if (c.V0 != 0)
        {
            c.A3 = 0; // addu $a3, $zero, $zero
            goto CountDown;
        }
        c.A3 = 0; // addu $a3, $zero, $zero
        c.V1 = 8; // addiu $v1, $zero, 8
        // Looks at up to 4 nodes for one whose +50 is 8. The first one found becomes a new
        // sparkle.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50); // lhu $v0, 50($a2)
            if (c.V0 == c.V1)
            {
                c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
                goto SpawnSparkle;
            }
            c.A3 = (uint)(c.A3 + 1); // addiu $a3, $a3, 1
            c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            c.V0 = (uint)(((int)c.A3 < 4) ? 1 : 0); // slti $v0, $a3, 4
        } while (c.V0 != 0);
    NextSparkle:
        c.V0 = mem.ReadU16(c.S1 + 130); // lhu $v0, 130($s1)
        c.V1 = 4; // addiu $v1, $zero, 4
        mem.WriteU16(c.S1 + 128, (ushort)c.V1); // sh $v1, 128($s1)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.S1 + 130, (ushort)c.V0); // sh $v0, 130($s1)
        goto AnimateSparkles;
    CountDown:
        c.V0 = mem.ReadU16(c.S1 + 128); // lhu $v0, 128($s1)
        c.V0 = (uint)(c.V0 - 1); // addiu $v0, $v0, -1
        mem.WriteU16(c.S1 + 128, (ushort)c.V0); // sh $v0, 128($s1)
    AnimateSparkles:
        c.V0 = mem.ReadU32(c.S1 + 100); // lw $v0, 100($s1)
        c.A3 = 2; // addiu $a3, $zero, 2
        c.V1 = c.V0 << 1; // sll $v1, $v0, 1
        c.V1 = (uint)(c.V1 + c.V0); // _addu
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.V1 = (uint)(c.V1 + c.V0); // _addu
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.V0 = 2148007936; // lui $v0, 0x8008
        c.V0 = (uint)(c.V0 + 28652); // addiu $v0, $v0, 28652
        c.A2 = (uint)(c.V1 + c.V0); // _addu
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            c.A3 = (uint)(c.A3 - 1); // addiu $a3, $a3, -1
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0)
        {
            c.A3 = 8; // addiu $a3, $zero, 8
        }
        else
        {
            c.A3 = 8; // addiu $a3, $zero, 8
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50); // lhu $v0, 50($a2)
                // Nodes whose +50 is 8 are idle and skipped.
                if (c.V0 != c.A3)
                {
                    c.V0 = mem.ReadU8(c.A2 + 19); // lbu $v0, 19($a2)
                    c.V0 = c.V0 & 3; // andi $v0, $v0, 0x0003
                    // When the age is not a multiple of 4, offsets 22 and 46 drop by 1 and their
                    // old values move to 10 and 34. On multiples of 4, offsets 46 and 34 drop by
                    // 2, and the 8/20/32/44 values step inward by 1.
                    if (c.V0 != 0)
                    {
                        c.V1 = mem.ReadU16(c.A2 + 22); // lhu $v1, 22($a2)
                        c.A0 = mem.ReadU16(c.A2 + 46); // lhu $a0, 46($a2)
                        c.V0 = (uint)(c.V1 - 1); // addiu $v0, $v1, -1
                        mem.WriteU16(c.A2 + 22, (ushort)c.V0); // sh $v0, 22($a2)
                        c.V0 = (uint)(c.A0 - 1); // addiu $v0, $a0, -1
                        mem.WriteU16(c.A2 + 10, (ushort)c.V1); // sh $v1, 10($a2)
                        mem.WriteU16(c.A2 + 46, (ushort)c.V0); // sh $v0, 46($a2)
                        mem.WriteU16(c.A2 + 34, (ushort)c.A0); // sh $a0, 34($a2)
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A2 + 46); // lhu $v0, 46($a2)
                        c.V1 = mem.ReadU16(c.A2 + 32); // lhu $v1, 32($a2)
                        c.A0 = mem.ReadU16(c.A2 + 44); // lhu $a0, 44($a2)
                        c.V0 = (uint)(c.V0 - 2); // addiu $v0, $v0, -2
                        mem.WriteU16(c.A2 + 46, (ushort)c.V0); // sh $v0, 46($a2)
                        mem.WriteU16(c.A2 + 34, (ushort)c.V0); // sh $v0, 34($a2)
                        c.V0 = (uint)(c.V1 + 1); // addiu $v0, $v1, 1
                        mem.WriteU16(c.A2 + 32, (ushort)c.V0); // sh $v0, 32($a2)
                        c.V0 = (uint)(c.A0 - 1); // addiu $v0, $a0, -1
                        mem.WriteU16(c.A2 + 8, (ushort)c.V1); // sh $v1, 8($a2)
                        mem.WriteU16(c.A2 + 44, (ushort)c.V0); // sh $v0, 44($a2)
                        mem.WriteU16(c.A2 + 20, (ushort)c.A0); // sh $a0, 20($a2)
                    }
                    c.V1 = mem.ReadU8(c.A2 + 40); // lbu $v1, 40($a2)
                    c.A0 = mem.ReadU8(c.A2 + 41); // lbu $a0, 41($a2)
                    // Each colour byte drops 6 per call. The age is incremented first, and at 17
                    // the node goes back to 8 (idle). Starting from 128, that leaves 128 - 17 * 6
                    // = 26 at release.
                    c.V0 = mem.ReadU8(c.A2 + 19); // lbu $v0, 19($a2)
                    c.V1 = (uint)(c.V1 - 6); // addiu $v1, $v1, -6
                    c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
                    mem.WriteU8(c.A2 + 19, (byte)c.V0); // sb $v0, 19($a2)
                    c.V0 = mem.ReadU8(c.A2 + 42); // lbu $v0, 42($a2)
                    c.A1 = mem.ReadU8(c.A2 + 19); // lbu $a1, 19($a2)
                    c.A0 = (uint)(c.A0 - 6); // addiu $a0, $a0, -6
                    mem.WriteU8(c.A2 + 40, (byte)c.V1); // sb $v1, 40($a2)
                    mem.WriteU8(c.A2 + 28, (byte)c.V1); // sb $v1, 28($a2)
                    mem.WriteU8(c.A2 + 16, (byte)c.V1); // sb $v1, 16($a2)
                    mem.WriteU8(c.A2 + 4, (byte)c.V1); // sb $v1, 4($a2)
                    mem.WriteU8(c.A2 + 41, (byte)c.A0); // sb $a0, 41($a2)
                    mem.WriteU8(c.A2 + 29, (byte)c.A0); // sb $a0, 29($a2)
                    mem.WriteU8(c.A2 + 17, (byte)c.A0); // sb $a0, 17($a2)
                    mem.WriteU8(c.A2 + 5, (byte)c.A0); // sb $a0, 5($a2)
                    c.V0 = (uint)(c.V0 - 6); // addiu $v0, $v0, -6
                    c.A1 = (uint)((c.A1 < 17) ? 1 : 0); // sltiu $a1, $a1, 17
                    mem.WriteU8(c.A2 + 42, (byte)c.V0); // sb $v0, 42($a2)
                    mem.WriteU8(c.A2 + 30, (byte)c.V0); // sb $v0, 30($a2)
                    mem.WriteU8(c.A2 + 18, (byte)c.V0); // sb $v0, 18($a2)
                    if (c.A1 != 0)
                    {
                        mem.WriteU8(c.A2 + 6, (byte)c.V0); // sb $v0, 6($a2)
                    }
                    else
                    {
                        mem.WriteU8(c.A2 + 6, (byte)c.V0); // sb $v0, 6($a2)
                        mem.WriteU16(c.A2 + 50, (ushort)c.A3); // sh $a3, 50($a2)
                    }
                }
                // This walk ends only at a zero link, unlike the spawn search, which stops after 4
                // nodes.
                c.A2 = mem.ReadU32(c.A2); // lw $a2, 0($a2)
            } while (c.A2 != 0);
        }
    // Restores the saved registers and releases the 80-byte frame.
    Epilogue:
        c.RA = mem.ReadU32(c.SP + 72); // lw $ra, 72($sp)
        c.S5 = mem.ReadU32(c.SP + 68); // lw $s5, 68($sp)
        c.S4 = mem.ReadU32(c.SP + 64); // lw $s4, 64($sp)
        c.S3 = mem.ReadU32(c.SP + 60); // lw $s3, 60($sp)
        c.S2 = mem.ReadU32(c.SP + 56); // lw $s2, 56($sp)
        c.S1 = mem.ReadU32(c.SP + 52); // lw $s1, 52($sp)
        c.S0 = mem.ReadU32(c.SP + 48); // lw $s0, 48($sp)
        c.SP = c.SP + 80; // addiu $sp, $sp, 80
        return; // jr $ra
    // This state and the ones after it work on the entity in S0 and finish at AltEpilogue.
    L0x801BAC74:
        c.A0 = 2149056512; // lui $a0, 0x8018
        c.A0 = (uint)(c.A0 + 4024); // addiu $a0, $a0, 4024
        c.RA = 2149297284;
        InitializeEntity_rcat(c, m);
        // After InitializeEntity, bit 16 of the flags is set and bit 27 (0x8000000) is toggled.
        c.V1 = 65_536; // lui $v1, 0x0001
        c.V0 = mem.ReadU32(c.S0 + 52); // lw $v0, 52($s0)
        c.A0 = mem.ReadU16(c.S0 + 48); // lhu $a0, 48($s0)
        c.V0 = c.V0 | c.V1; // _or
        c.V1 = 134_217_728; // lui $v1, 0x0800
        c.V0 = c.V0 ^ c.V1; // xor $v0, $v0, $v1
        // A zero limit at +48 defaults to 96. The last state destroys the entity once its counter
        // at +134 exceeds this limit.
        if (c.A0 != 0)
        {
            mem.WriteU32(c.S0 + 52, c.V0); // sw $v0, 52($s0)
        }
        else
        {
            mem.WriteU32(c.S0 + 52, c.V0); // sw $v0, 52($s0)
            c.V0 = 96; // addiu $v0, $zero, 96
            mem.WriteU16(c.S0 + 48, (ushort)c.V0); // sh $v0, 48($s0)
        }
        c.A0 = 4; // addiu $a0, $zero, 4
        c.V0 = 2147745792; // lui $v0, 0x8004
        c.V0 = mem.ReadU32(c.V0 - 14408); // lw $v0, -14408($v0)
        // The same allocator call as the orb, but with A1 = 3. A result of -1 writes state 0 and
        // exits.
        c.A1 = 3; // addiu $a1, $zero, 3
        c.RA = 2149297348;
        Call(c, m, c.V0);
        c.V0 = c.V0 << 16; // sll $v0, $v0, 16
        c.A0 = (uint)((int)c.V0 >> 16); // sra $a0, $v0, 16
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
        }
        else
        {
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            mem.WriteU16(c.S0 + 44, (ushort)0); // sh $zero, 44($s0)
            goto AltEpilogue;
        }
        c.V0 = (uint)(c.V0 + c.A0); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.A0); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = 2148007936; // lui $v1, 0x8008
        c.V1 = (uint)(c.V1 + 28652); // addiu $v1, $v1, 28652
        c.A1 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = mem.ReadU32(c.S0 + 52); // lw $v0, 52($s0)
        c.V1 = 8_388_608; // lui $v1, 0x0080
        mem.WriteU32(c.S0 + 100, c.A0); // sw $a0, 100($s0)
        c.V0 = c.V0 | c.V1; // _or
        if (c.A1 == 0)
        {
            mem.WriteU32(c.S0 + 52, c.V0); // sw $v0, 52($s0)
        }
        else
        {
            mem.WriteU32(c.S0 + 52, c.V0); // sw $v0, 52($s0)
            // Every node of the new list gets 8 at +50.
            c.V0 = 8; // addiu $v0, $zero, 8
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50, (ushort)c.V0); // sh $v0, 50($a1)
                c.A1 = mem.ReadU32(c.A1); // lw $a1, 0($a1)
            } while (c.A1 != 0);
        }
        // The word at +124 points at a header. Byte 0 is the width, stored at +128; byte 1 is the
        // height, stored at +130. The pointer is advanced past both to the text.
        c.A0 = mem.ReadU32(c.S0 + 124); // lw $a0, 124($s0)
        c.V0 = mem.ReadU8(c.A0); // lbu $v0, 0($a0)
        mem.WriteU16(c.S0 + 128, (ushort)c.V0); // sh $v0, 128($s0)
        c.V0 = mem.ReadU32(c.S0 + 124); // lw $v0, 124($s0)
        c.V1 = mem.ReadU8(c.A0 + 1); // lbu $v1, 1($a0)
        c.V0 = (uint)(c.V0 + 2); // addiu $v0, $v0, 2
        mem.WriteU32(c.S0 + 124, c.V0); // sw $v0, 124($s0)
        mem.WriteU16(c.S0 + 130, (ushort)c.V1); // sh $v1, 130($s0)
        goto AltEpilogue;
    L0x801BAD58:
        c.A0 = c.SP + 32; // addiu $a0, $sp, 32
        c.A1 = 0; // addu $a1, $zero, $zero
        c.A2 = 0; // addu $a2, $zero, $zero
        c.V0 = 384; // addiu $v0, $zero, 384
        mem.WriteU16(c.SP + 34, (ushort)c.V0); // sh $v0, 34($sp)
        c.V0 = 64; // addiu $v0, $zero, 64
        mem.WriteU16(c.SP + 32, (ushort)0); // sh $zero, 32($sp)
        mem.WriteU16(c.SP + 36, (ushort)c.V0); // sh $v0, 36($sp)
        c.V0 = mem.ReadU16(c.S0 + 130); // lhu $v0, 130($s0)
        c.A3 = 0; // addu $a3, $zero, $zero
        mem.WriteU16(c.SP + 38, (ushort)c.V0); // sh $v0, 38($sp)
        c.RA = 2149297544;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100); // lw $v1, 100($s0)
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V1 = 2148007936; // lui $v1, 0x8008
        c.V1 = (uint)(c.V1 + 28652); // addiu $v1, $v1, 28652
        c.A1 = (uint)(c.V0 + c.V1); // _addu
        if (c.A1 == 0)
        {
            c.A2 = 0; // addu $a2, $zero, $zero
        }
        else
        {
            c.A2 = 0; // addu $a2, $zero, $zero
            c.A0 = 128; // addiu $a0, $zero, 128
            while (true)
            {
                Interrupts.Poll(c, m);
                // The first node is a box whose corner is the entity position at +2/+6 minus half
                // the width and height. Its size bytes come from +128/+130, and it gets 8 at +50.
                // Later nodes are strips reaching 4 beyond each side: node 1 along y = +6 - h/2 -
                // 4 and the rest along y = +6 + h/2 + 4, each with 17 at +50. For width 64 at x
                // 100, a strip runs from 64 to 136.
                if (c.A2 != 0)
                {
                    c.V0 = 3; // addiu $v0, $zero, 3
                }
                else
                {
                    c.V0 = 3; // addiu $v0, $zero, 3
                    c.V0 = 6; // addiu $v0, $zero, 6
                    mem.WriteU8(c.A1 + 7, (byte)c.V0); // sb $v0, 7($a1)
                    c.V0 = 16; // addiu $v0, $zero, 16
                    mem.WriteU16(c.A1 + 26, (ushort)c.V0); // sh $v0, 26($a1)
                    c.V0 = mem.ReadU16(c.S0 + 128); // lhu $v0, 128($s0)
                    c.V1 = mem.ReadU16(c.S0 + 2); // lhu $v1, 2($s0)
                    // The shifts are unsigned, so odd sizes lose their low bit: a width of 65 is
                    // halved to 32.
                    c.V0 = c.V0 >> 1; // srl $v0, $v0, 1
                    c.V1 = (uint)(c.V1 - c.V0); // subu $v1, $v1, $v0
                    mem.WriteU16(c.A1 + 8, (ushort)c.V1); // sh $v1, 8($a1)
                    c.V0 = mem.ReadU16(c.S0 + 130); // lhu $v0, 130($s0)
                    c.V1 = mem.ReadU16(c.S0 + 6); // lhu $v1, 6($s0)
                    mem.WriteU8(c.A1 + 12, (byte)0); // sb $zero, 12($a1)
                    mem.WriteU8(c.A1 + 13, (byte)c.A0); // sb $a0, 13($a1)
                    c.V0 = c.V0 >> 1; // srl $v0, $v0, 1
                    c.V1 = (uint)(c.V1 - c.V0); // subu $v1, $v1, $v0
                    mem.WriteU16(c.A1 + 10, (ushort)c.V1); // sh $v1, 10($a1)
                    c.V0 = mem.ReadU8(c.S0 + 128); // lbu $v0, 128($s0)
                    mem.WriteU8(c.A1 + 24, (byte)c.V0); // sb $v0, 24($a1)
                    c.V1 = mem.ReadU8(c.S0 + 130); // lbu $v1, 130($s0)
                    c.V0 = 417; // addiu $v0, $zero, 417
                    mem.WriteU16(c.A1 + 14, (ushort)c.V0); // sh $v0, 14($a1)
                    c.V0 = 509; // addiu $v0, $zero, 509
                    mem.WriteU16(c.A1 + 38, (ushort)c.V0); // sh $v0, 38($a1)
                    c.V0 = 8; // addiu $v0, $zero, 8
                    mem.WriteU16(c.A1 + 50, (ushort)c.V0); // sh $v0, 50($a1)
                    mem.WriteU8(c.A1 + 25, (byte)c.V1); // sb $v1, 25($a1)
                    goto NextPrim;
                }
                mem.WriteU8(c.A1 + 7, (byte)c.V0); // sb $v0, 7($a1)
                c.V1 = mem.ReadU16(c.S0 + 128); // lhu $v1, 128($s0)
                c.V0 = mem.ReadU16(c.S0 + 2); // lhu $v0, 2($s0)
                c.V1 = c.V1 >> 1; // srl $v1, $v1, 1
                c.V0 = (uint)(c.V0 - c.V1); // subu $v0, $v0, $v1
                c.V0 = (uint)(c.V0 - 4); // addiu $v0, $v0, -4
                mem.WriteU16(c.A1 + 32, (ushort)c.V0); // sh $v0, 32($a1)
                mem.WriteU16(c.A1 + 8, (ushort)c.V0); // sh $v0, 8($a1)
                c.V1 = mem.ReadU16(c.S0 + 128); // lhu $v1, 128($s0)
                c.V0 = mem.ReadU16(c.S0 + 2); // lhu $v0, 2($s0)
                mem.WriteU8(c.A1 + 40, (byte)0); // sb $zero, 40($a1)
                mem.WriteU8(c.A1 + 28, (byte)0); // sb $zero, 28($a1)
                mem.WriteU8(c.A1 + 16, (byte)0); // sb $zero, 16($a1)
                mem.WriteU8(c.A1 + 4, (byte)0); // sb $zero, 4($a1)
                mem.WriteU8(c.A1 + 41, (byte)0); // sb $zero, 41($a1)
                mem.WriteU8(c.A1 + 29, (byte)0); // sb $zero, 29($a1)
                mem.WriteU8(c.A1 + 17, (byte)0); // sb $zero, 17($a1)
                mem.WriteU8(c.A1 + 5, (byte)0); // sb $zero, 5($a1)
                mem.WriteU8(c.A1 + 42, (byte)0); // sb $zero, 42($a1)
                mem.WriteU8(c.A1 + 30, (byte)0); // sb $zero, 30($a1)
                mem.WriteU8(c.A1 + 18, (byte)0); // sb $zero, 18($a1)
                mem.WriteU8(c.A1 + 6, (byte)0); // sb $zero, 6($a1)
                c.V1 = c.V1 >> 1; // srl $v1, $v1, 1
                c.V0 = (uint)(c.V0 + c.V1); // _addu
                c.V0 = (uint)(c.V0 + 4); // addiu $v0, $v0, 4
                mem.WriteU16(c.A1 + 44, (ushort)c.V0); // sh $v0, 44($a1)
                mem.WriteU16(c.A1 + 20, (ushort)c.V0); // sh $v0, 20($a1)
                c.V0 = 1; // addiu $v0, $zero, 1
                if (c.A2 == c.V0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 130); // lhu $v1, 130($s0)
                    c.V0 = mem.ReadU16(c.S0 + 6); // lhu $v0, 6($s0)
                    mem.WriteU8(c.A1 + 42, (byte)c.A0); // sb $a0, 42($a1)
                    mem.WriteU8(c.A1 + 30, (byte)c.A0); // sb $a0, 30($a1)
                    mem.WriteU8(c.A1 + 18, (byte)c.A0); // sb $a0, 18($a1)
                    mem.WriteU8(c.A1 + 6, (byte)c.A0); // sb $a0, 6($a1)
                    c.V1 = c.V1 >> 1; // srl $v1, $v1, 1
                    c.V0 = (uint)(c.V0 - c.V1); // subu $v0, $v0, $v1
                    c.V0 = (uint)(c.V0 - 4); // addiu $v0, $v0, -4
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 130); // lhu $v1, 130($s0)
                    c.V0 = mem.ReadU16(c.S0 + 6); // lhu $v0, 6($s0)
                    mem.WriteU8(c.A1 + 41, (byte)c.A0); // sb $a0, 41($a1)
                    mem.WriteU8(c.A1 + 29, (byte)c.A0); // sb $a0, 29($a1)
                    mem.WriteU8(c.A1 + 17, (byte)c.A0); // sb $a0, 17($a1)
                    mem.WriteU8(c.A1 + 5, (byte)c.A0); // sb $a0, 5($a1)
                    c.V1 = c.V1 >> 1; // srl $v1, $v1, 1
                    c.V0 = (uint)(c.V0 + c.V1); // _addu
                    c.V0 = (uint)(c.V0 + 4); // addiu $v0, $v0, 4
                }
                mem.WriteU16(c.A1 + 46, (ushort)c.V0); // sh $v0, 46($a1)
                mem.WriteU16(c.A1 + 34, (ushort)c.V0); // sh $v0, 34($a1)
                mem.WriteU16(c.A1 + 22, (ushort)c.V0); // sh $v0, 22($a1)
                mem.WriteU16(c.A1 + 10, (ushort)c.V0); // sh $v0, 10($a1)
                c.V0 = 508; // addiu $v0, $zero, 508
                mem.WriteU16(c.A1 + 38, (ushort)c.V0); // sh $v0, 38($a1)
                c.V0 = 17; // addiu $v0, $zero, 17
                mem.WriteU16(c.A1 + 50, (ushort)c.V0); // sh $v0, 50($a1)
            NextPrim:
                c.A1 = mem.ReadU32(c.A1); // lw $a1, 0($a1)
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = (uint)(c.A2 + 1); // addiu $a2, $a2, 1
            }
            c.A2 = (uint)(c.A2 + 1); // addiu $a2, $a2, 1
        }
        c.V0 = mem.ReadU16(c.S0 + 44); // lhu $v0, 44($s0)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        goto StoreStep;
    L0x801BAF34:
        c.V0 = mem.ReadU16(c.S0 + 128); // lhu $v0, 128($s0)
        c.V1 = mem.ReadU16(c.S0 + 130); // lhu $v1, 130($s0)
        c.V0 = c.V0 >> 1; // srl $v0, $v0, 1
        long e_v0_v1 = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)e_v0_v1; c.HI = (uint)(e_v0_v1 >> 32);
        c.S2 = 2148007936; // lui $s2, 0x8008
        c.S2 = (uint)(c.S2 - 4124); // addiu $s2, $s2, -4124
        c.S1 = c.S2; // addu $s1, $s2, $zero
        c.A0 = mem.ReadU32(c.S0 + 124); // lw $a0, 124($s0)
        c.A2 = 0; // addu $a2, $zero, $zero
        c.V0 = c.LO; // mflo $v0
        // Zeroes (width / 2) * height bytes of the buffer; width 64 and height 16 clear 512 bytes.
        // A product of zero or less skips the loop.
        if ((int)c.V0 <= 0)
        {
            mem.WriteU16(c.SP + 40, (ushort)0); // sh $zero, 40($sp)
        }
        else
        {
            mem.WriteU16(c.SP + 40, (ushort)0); // sh $zero, 40($sp)
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, (byte)0); // sb $zero, 0($s1)
                c.V0 = mem.ReadU16(c.S0 + 128); // lhu $v0, 128($s0)
                c.V1 = mem.ReadU16(c.S0 + 130); // lhu $v1, 130($s0)
                c.V0 = c.V0 >> 1; // srl $v0, $v0, 1
                long e_v0_v1_loop = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)e_v0_v1_loop; c.HI = (uint)(e_v0_v1_loop >> 32);
                c.A2 = (uint)(c.A2 + 1); // addiu $a2, $a2, 1
                c.V0 = c.LO; // mflo $v0
                c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0); // slt $v0, $a2, $v0
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = (uint)(c.S1 + 1); // addiu $s1, $s1, 1
            }
            c.S1 = (uint)(c.S1 + 1); // addiu $s1, $s1, 1
            c.S1 = c.S2; // addu $s1, $s2, $zero
        }
        c.S3 = 1; // addiu $s3, $zero, 1
        // A text byte of 0 ends drawing. A byte of 1 moves the write position to buffer + width *
        // 8 and resets the halfword at SP+40. Any other byte goes to BlitChar with width / 2 in
        // A3.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0); // lbu $v0, 0($a0)
            if (c.V0 == 0)
            {
                c.A1 = 0; // addu $a1, $zero, $zero
                break;
            }
            c.A1 = 0; // addu $a1, $zero, $zero
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40; // addiu $a1, $sp, 40
            }
            else
            {
                c.A1 = c.SP + 40; // addiu $a1, $sp, 40
                c.V0 = mem.ReadU16(c.S0 + 128); // lhu $v0, 128($s0)
                c.A0 = (uint)(c.A0 + 1); // addiu $a0, $a0, 1
                mem.WriteU16(c.SP + 40, (ushort)0); // sh $zero, 40($sp)
                c.V0 = c.V0 << 3; // sll $v0, $v0, 3
                c.S1 = (uint)(c.S2 + c.V0); // _addu
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 128); // lhu $a3, 128($s0)
            c.A2 = c.S1; // addu $a2, $s1, $zero
            c.A3 = c.A3 >> 1; // srl $a3, $a3, 1
            c.RA = 2149298132;
            BlitChar_rcat(c, m);
            c.A0 = c.V0; // addu $a0, $v0, $zero
        }
        // LoadTPage gets the buffer, zero in A2 and A3, and the stack arguments 384, width and
        // height.
        c.A0 = c.S2; // addu $a0, $s2, $zero
        c.V0 = 384; // addiu $v0, $zero, 384
        mem.WriteU32(c.SP + 16, c.V0); // sw $v0, 16($sp)
        c.V0 = mem.ReadU16(c.S0 + 128); // lhu $v0, 128($s0)
        c.A2 = 0; // addu $a2, $zero, $zero
        mem.WriteU32(c.SP + 20, c.V0); // sw $v0, 20($sp)
        c.V0 = mem.ReadU16(c.S0 + 130); // lhu $v0, 130($s0)
        c.A3 = 0; // addu $a3, $zero, $zero
        mem.WriteU32(c.SP + 24, c.V0); // sw $v0, 24($sp)
        c.RA = 2149298180;
        SoTN_main.LoadTPage(c, m);
        goto AdvanceStep;
    L0x801BB00C:
        c.V0 = mem.ReadU16(c.S0 + 134); // lhu $v0, 134($s0)
        c.V1 = mem.ReadU32(c.S0 + 100); // lw $v1, 100($s0)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.S0 + 134, (ushort)c.V0); // sh $v0, 134($s0)
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.At = 2148007936; // lui $at, 0x8008
        c.At = (uint)(c.At + c.V0); // _addu
        c.A1 = mem.ReadU32(c.At + 28652); // lw $a1, 28652($at)
        if (c.A1 == 0)
        {
            c.A2 = 0; // addu $a2, $zero, $zero
        }
        else
        {
            c.A2 = 0; // addu $a2, $zero, $zero
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 130); // lhu $v0, 130($s0)
                    c.V1 = mem.ReadU16(c.S0 + 134); // lhu $v1, 134($s0)
                    c.V0 = (uint)(c.V0 + 8); // addiu $v0, $v0, 8
                    // Offset = ((height + 8) * count) / 8. Adding 7 before the arithmetic shift
                    // makes negative products round toward zero as well. With height 16 at count
                    // 8, this is 24 * 8 / 8 = 24, which equals the height + 8 that separates the
                    // two strips.
                    long e_v0_v1_top = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)e_v0_v1_top; c.HI = (uint)(e_v0_v1_top >> 32);
                    c.V0 = c.LO; // mflo $v0
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = (uint)(c.V0 + 7); // addiu $v0, $v0, 7
                    }
                    c.V0 = (uint)((int)c.V0 >> 3); // sra $v0, $v0, 3
                    c.V1 = mem.ReadU16(c.A1 + 10); // lhu $v1, 10($a1)
                    c.A0 = mem.ReadU8(c.A1 + 18); // lbu $a0, 18($a1)
                    c.V1 = (uint)(c.V1 + c.V0); // _addu
                    c.A0 = (uint)(c.A0 - 16); // addiu $a0, $a0, -16
                    mem.WriteU16(c.A1 + 46, (ushort)c.V1); // sh $v1, 46($a1)
                    mem.WriteU16(c.A1 + 34, (ushort)c.V1); // sh $v1, 34($a1)
                    mem.WriteU8(c.A1 + 18, (byte)c.A0); // sb $a0, 18($a1)
                    mem.WriteU8(c.A1 + 6, (byte)c.A0); // sb $a0, 6($a1)
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 130); // lhu $v0, 130($s0)
                    c.V1 = mem.ReadU16(c.S0 + 134); // lhu $v1, 134($s0)
                    c.V0 = (uint)(c.V0 + 8); // addiu $v0, $v0, 8
                    long e_v0_v1_bottom = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)e_v0_v1_bottom; c.HI = (uint)(e_v0_v1_bottom >> 32);
                    c.V0 = c.LO; // mflo $v0
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = (uint)(c.V0 + 7); // addiu $v0, $v0, 7
                    }
                    c.V0 = (uint)((int)c.V0 >> 3); // sra $v0, $v0, 3
                    c.V1 = mem.ReadU16(c.A1 + 34); // lhu $v1, 34($a1)
                    c.A0 = mem.ReadU8(c.A1 + 41); // lbu $a0, 41($a1)
                    c.V1 = (uint)(c.V1 - c.V0); // subu $v1, $v1, $v0
                    c.A0 = (uint)(c.A0 - 16); // addiu $a0, $a0, -16
                    mem.WriteU16(c.A1 + 22, (ushort)c.V1); // sh $v1, 22($a1)
                    mem.WriteU16(c.A1 + 10, (ushort)c.V1); // sh $v1, 10($a1)
                    mem.WriteU8(c.A1 + 41, (byte)c.A0); // sb $a0, 41($a1)
                    mem.WriteU8(c.A1 + 29, (byte)c.A0); // sb $a0, 29($a1)
                }
                c.A1 = mem.ReadU32(c.A1); // lw $a1, 0($a1)
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = (uint)(c.A2 + 1); // addiu $a2, $a2, 1
            }
            c.A2 = (uint)(c.A2 + 1); // addiu $a2, $a2, 1
        }
        c.V1 = mem.ReadU16(c.S0 + 134); // lhu $v1, 134($s0)
        c.V0 = 8; // addiu $v0, $zero, 8
        if (c.V1 != c.V0)
        {
            goto AltEpilogue;
        }
    AdvanceStep:
        c.V0 = mem.ReadU16(c.S0 + 44); // lhu $v0, 44($s0)
        mem.WriteU16(c.S0 + 134, (ushort)0); // sh $zero, 134($s0)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
    StoreStep:
        mem.WriteU16(c.S0 + 44, (ushort)c.V0); // sh $v0, 44($s0)
        goto AltEpilogue;
    L0x801BB110:
        c.V1 = mem.ReadU32(c.S0 + 100); // lw $v1, 100($s0)
        c.V0 = c.V1 << 1; // sll $v0, $v1, 1
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.V0 = (uint)(c.V0 + c.V1); // _addu
        c.V0 = c.V0 << 2; // sll $v0, $v0, 2
        c.At = 2148007936; // lui $at, 0x8008
        c.At = (uint)(c.At + c.V0); // _addu
        // 28702 is 28652 + 50, so this clears offset 50 of the head record for this list.
        mem.WriteU16(c.At + 28702, (ushort)0); // sh $zero, 28702($at)
        c.V0 = mem.ReadU16(c.S0 + 134); // lhu $v0, 134($s0)
        c.V0 = (uint)(c.V0 + 1); // addiu $v0, $v0, 1
        mem.WriteU16(c.S0 + 134, (ushort)c.V0); // sh $v0, 134($s0)
        c.V1 = mem.ReadU16(c.S0 + 134); // lhu $v1, 134($s0)
        c.V0 = mem.ReadU16(c.S0 + 48); // lhu $v0, 48($s0)
        // The entity is destroyed on the first call where +134 exceeds +48. Counting from 0 with
        // the default 96, that is the 97th call.
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0); // sltu $v0, $v0, $v1
        if (c.V0 != 0)
        {
            c.A0 = c.S0; // addu $a0, $s0, $zero
            c.RA = 2149298536;
            DestroyEntity_rcat(c, m);
        }
    AltEpilogue:
        c.RA = mem.ReadU32(c.SP + 72); // lw $ra, 72($sp)
        c.S3 = mem.ReadU32(c.SP + 68); // lw $s3, 68($sp)
        c.S2 = mem.ReadU32(c.SP + 64); // lw $s2, 64($sp)
        c.S1 = mem.ReadU32(c.SP + 60); // lw $s1, 60($sp)
        c.S0 = mem.ReadU32(c.SP + 56); // lw $s0, 56($sp)
        c.SP = c.SP + 80; // addiu $sp, $sp, 80
    }
}
