namespace Recompiled
{
    using System;
    using global::ZalriVel.Runtime;
    using global::ZalriVel.Runtime.Memory;
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Dispatch;
    using System.Runtime.CompilerServices;
    using System.Buffers.Binary;
    using System.Runtime.Intrinsics;

    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Per-call update for the entity passed in A0, which is kept in S1. On the first call it
        /// loads six bytes of settings from a table. After that, each call runs a case-specific
        /// check, counts down a timer, and spawns a burst of children when the timer expires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityFactory(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // The frame is 48 bytes, with S0 to S3 at 0x18 to 0x24 and RA at 0x28. Every path
            // through L_Return restores them.
            c.SP = unchecked(c.SP - 48u); // addiu $sp, $sp, -0x30
            ram.WriteU32(c.SP + (uint)28, c.S1); // sw $s1, 0x1C($sp)
            c.S1 = (uint)(c.A0); // or $s1, $a0, $zero
            ram.WriteU32(c.SP + (uint)40, c.RA); // sw $ra, 0x28($sp)
            ram.WriteU32(c.SP + (uint)36, c.S3); // sw $s3, 0x24($sp)
            ram.WriteU32(c.SP + (uint)32, c.S2); // sw $s2, 0x20($sp)
            ram.WriteU32(c.SP + (uint)24, c.S0); // sw $s0, 0x18($sp)
            // The halfword at 0x2C is a step counter. While it is zero the settings have not been
            // loaded, and loading them sets it to 1, so the load happens only once.
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)44); // lhu $v0, 0x2C($s1)
            if (unchecked((c.V0 != 0u)))
            {
                // A0 is set on both paths because this sits in the branch delay slot. Only the
                // first-call path uses it, as bit 28 ORed into the flags word at 0x34.
                c.A0 = 0x1000u << 16; // lui $a0, 0x1000
                goto L_Initialized;
            }
            c.A0 = 0x1000u << 16; // lui $a0, 0x1000
            c.V1 = ram.ReadU16(c.S1 + (uint)(short)48); // lhu $v1, 0x30($s1)
            // Records are 6 bytes long: index*2, plus the index, times 2 gives index*6. For
            // example, record 3 starts 18 bytes past 0x801816A0.
            c.V0 = (uint)(c.V1) << 1; // sll $v0, $v1, 1
            c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
            c.V0 = (uint)(c.V0) << 1; // sll $v0, $v0, 1
            c.V1 = 0x8018u << 16; // lui $v1, 0x8018
            c.V1 = unchecked(c.V1 + 5792u); // addiu $v1, $v1, 0x16A0
            c.A1 = unchecked(c.V0 + c.V1); // addu $a1, $v0, $v1
            // Byte 0 goes to 0x90, byte 1 to 0x94 (the spawn cap), byte 3 to 0x98 (timer reload)
            // and byte 5 to 0x9A (first delay). Bytes 2 and 4 are packed fields split below.
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0($a1)
            c.A1 = unchecked(c.A1 + 1); // addiu $a1, $a1, 0x1
            ram.WriteU16(c.S1 + (uint)(short)144, (ushort)(c.V0)); // sh $v0, 0x90($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            c.A1 = unchecked(c.A1 + 1); // addiu $a1, $a1, 0x1
            ram.WriteU16(c.S1 + (uint)(short)148, (ushort)(c.V0)); // sh $v0, 0x94($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            // Byte 2 is read twice without advancing. Bits 0 to 5 give the burst size, bit 7 the
            // no-slot flag and bit 6 the offset mode. For example, 0xC3 gives 3, 1 and 1.
            c.V0 = unchecked(c.V0 & 63u); // andi $v0, $v0, 0x3F
            ram.WriteU16(c.S1 + (uint)(short)150, (ushort)(c.V0)); // sh $v0, 0x96($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            c.V0 = (uint)(c.V0) >> 7; // srl $v0, $v0, 7
            ram.WriteU16(c.S1 + (uint)(short)158, (ushort)(c.V0)); // sh $v0, 0x9E($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            c.A1 = unchecked(c.A1 + 1); // addiu $a1, $a1, 0x1
            c.V0 = (uint)(c.V0) >> 6; // srl $v0, $v0, 6
            c.V0 = unchecked(c.V0 & 1u); // andi $v0, $v0, 0x1
            ram.WriteU16(c.S1 + (uint)(short)162, (ushort)(c.V0)); // sh $v0, 0xA2($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            c.A1 = unchecked(c.A1 + 1); // addiu $a1, $a1, 0x1
            ram.WriteU16(c.S1 + (uint)(short)152, (ushort)(c.V0)); // sh $v0, 0x98($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            // Byte 4 is read twice as well. Bits 0 to 2 give the slot kind and bits 3 to 7 the
            // case index. For example, 0x2A gives kind 2 and case 5.
            c.V0 = unchecked(c.V0 & 7u); // andi $v0, $v0, 0x7
            ram.WriteU16(c.S1 + (uint)(short)156, (ushort)(c.V0)); // sh $v0, 0x9C($s1)
            c.V0 = ram.ReadU8(c.A1 + 0); // lbu $v0, 0x0($a1)
            c.V1 = ram.ReadU16(c.S1 + (uint)(short)44); // lhu $v1, 0x2C($s1)
            c.V0 = (uint)(c.V0) >> 3; // srl $v0, $v0, 3
            ram.WriteU16(c.S1 + (uint)(short)164, (ushort)(c.V0)); // sh $v0, 0xA4($s1)
            // A1 still points at byte 4 here, so offset +1 reads byte 5.
            c.A1 = ram.ReadU8(c.A1 + 1); // lbu $a1, 0x1($a1)
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)52); // lw $v0, 0x34($s1)
            // The case index is at most 31. Only 0 to 9 have a table entry, and larger values go
            // straight to the timer.
            c.A2 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)164); // lh $a2, 0xA4($s1)
            c.V1 = unchecked(c.V1 + 1u); // addiu $v1, $v1, 0x1
            ram.WriteU16(c.S1 + (uint)(short)44, (ushort)(c.V1)); // sh $v1, 0x2C($s1)
            c.V0 = unchecked(c.V0 | c.A0); // or $v0, $v0, $a0
            ram.WriteU32(c.S1 + (uint)(short)52, c.V0); // sw $v0, 0x34($s1)
            c.V0 = c.A2 < 10u ? 1u : 0u; // sltiu $v0, $a2, 0xA
            // The 0x9A store runs on both paths because it is in the delay slot. The first delay
            // is therefore set even when the case index has no entry.
            if ((c.V0 == 0u))
            {
                ram.WriteU16(c.S1 + (uint)(short)154, (ushort)(c.A1)); // sh $a1, 0x9A($s1)
                goto L_801BC124;
            }
            ram.WriteU16(c.S1 + (uint)(short)154, (ushort)(c.A1)); // sh $a1, 0x9A($s1)
            c.V0 = (uint)(c.A2) << 2; // sll $v0, $a2, 2
            c.At = 0x801Au << 16; // lui $at, 0x801A
            c.At = unchecked(c.At + c.V0); // addu $at, $at, $v0
            // This is a ten-word table at 0x801A6D20 indexed by case*4. Each loaded word is
            // compared against the label addresses below.
            c.V0 = ram.ReadU32(c.At + (uint)(short)27936); // lw $v0, 0x6D20($at)
            {
                var b = c.V0;
                if (b <= 2149302564u) /* goto default; */
                {
                    if (b <= 2149302288u) /* goto default; */
                    {
                        if (b <= 2149302152u) /* goto default; */
                        {
                            if (b == 2149302124u) goto L_801BBF6C;
                            if (b == 2149302136u) goto L_801BBF78;
                            if (b == 2149302152u) goto L_801BBF88;
                        }
                        else
                        {
                            if (b == 2149302184u) goto L_801BBFA8;
                            if (b == 2149302224u) goto L_801BBFD0;
                            if (b == 2149302288u) goto L_801BC010;
                        }
                    }
                    else if (b <= 2149302404u) /* goto default */
                    {
                        if (b == 2149302324u) goto L_801BC034;
                        if (b == 2149302356u) goto L_801BC054;
                        if (b == 2149302404u) goto L_801BC084;
                    }
                    else
                    {
                        if (b == 2149302464u) goto L_801BC0C0;
                        if (b == 2149302524u) goto L_801BC0FC;
                        if (b == 2149302564u) goto L_801BC124;
                    }
                }
                else if (b <= 2149304996u) /* goto default; */
                {
                    if (b <= 2149304812u) /* goto default; */
                    {
                        if (b == 2149304796u) goto L_801BC9DC;
                        if (b == 2149304804u) goto L_801BC9E4;
                        if (b == 2149304812u) goto L_801BC9EC;
                    }
                    else
                    {
                        if (b == 2149304848u) goto L_801BCA10;
                        if (b == 2149304856u) goto L_801BCA18;
                        if (b == 2149304996u) goto L_801BCAA4;
                    }
                }
                else if (b <= 2149305204u) /* goto default */
                {
                    if (b == 2149305064u) goto L_801BCAE8;
                    if (b == 2149305112u) goto L_801BCB18;
                    if (b == 2149305204u) goto L_801BCB74;
                }
                else if (b <= 2149305392u) /* goto default */
                {
                    if (b == 2149305300u) goto L_801BCBD4;
                    if (b == 2149305392u) goto L_801BCC30;
                }
                else
                {
                    if (b == 2149305484u) goto L_801BCC8C;
                    if (b == 2149305536u) goto L_801BCCC0;
                }
            }

            // A table word that matches no label is handed to the dispatcher as a call target, and
            // this routine returns right after.
            Dispatcher.Call(c, m, c.V0); /* switch 0; irregular */
            return;
        // These cases fall through into one another. BF6C writes 0x34 back unchanged, BF78 sets
        // bit 27, and BF88 copies the words at 0x800762D8 and 0x800762DC into +0 and +4.
        L_801BBF6C:
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)52); // lw $v0, 0x34($s1)
            ram.WriteU32(c.S1 + (uint)(short)52, c.V0); // sw $v0, 0x34($s1)
        L_801BBF78:
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)52); // lw $v0, 0x34($s1)
            c.V1 = unchecked(1u << 27); // lui $v1, 0x800
            c.V0 = unchecked(c.V0 | c.V1); // or $v0, $v0, $v1
            ram.WriteU32(c.S1 + (uint)(short)52, c.V0); // sw $v0, 0x34($s1)
        L_801BBF88:
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25304); // lw $v0, 0x62D8($v0)
            ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25308); // lw $v0, 0x62DC($v0)
            ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            goto L_801BC124;
        L_801BBFA8:
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)140); // lw $v0, 0x8C($s1)
            // The words at +0 and +4 are copied from the entity at 0x8C only when that pointer is
            // non-null. Bit 27 is set below either way.
            if ((c.V0 != 0u))
            {
                c.V0 = ram.ReadU32(c.V0 + 0); // lw $v0, 0x0($v0)
                c.V1 = ram.ReadU32(c.S1 + (uint)(short)140); // lw $v1, 0x8C($s1)
                ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
                c.V0 = ram.ReadU32(c.V1 + 4); // lw $v0, 0x4($v1)
                ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            }
        L_801BBFD0:
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)52); // lw $v0, 0x34($s1)
            c.V1 = unchecked(1u << 27); // lui $v1, 0x800
            c.V0 = unchecked(c.V0 | c.V1); // or $v0, $v0, $v1
            ram.WriteU32(c.S1 + (uint)(short)52, c.V0); // sw $v0, 0x34($s1)
            goto L_801BC124;
        // Later calls use the same ten-entry scheme with a second table at 0x801A6D48, so a case
        // can act differently after the first call.
        L_Initialized:
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)164); // lh $v1, 0xA4($s1)
            c.V0 = c.V1 < 10u ? 1u : 0u; // sltiu $v0, $v1, 0xA
            if ((c.V0 == 0u))
            {
                c.V0 = (uint)(c.V1) << 2; // sll $v0, $v1, 2
                goto L_801BC124;
            }
            c.V0 = (uint)(c.V1) << 2; // sll $v0, $v1, 2
            c.At = 0x801Au << 16; // lui $at, 0x801A
            c.At = unchecked(c.At + c.V0); // addu $at, $at, $v0
            c.V0 = ram.ReadU32(c.At + (uint)(short)27976); // lw $v0, 0x6D48($at)
            {
                var b = c.V0;
                if (b <= 2149304812u) /* goto default; */
                {
                    if (b <= 2149302464u) /* goto default; */
                    {
                        if (b <= 2149302324u) /* goto default; */
                        {
                            if (b == 2149302288u) goto L_801BC010;
                            if (b == 2149302324u) goto L_801BC034;
                        }
                        else
                        {
                            if (b == 2149302356u) goto L_801BC054;
                            if (b == 2149302404u) goto L_801BC084;
                            if (b == 2149302464u) goto L_801BC0C0;
                        }
                    }
                    else if (b <= 2149302564u) /* goto default */
                    {
                        if (b == 2149302524u) goto L_801BC0FC;
                        if (b == 2149302564u) goto L_801BC124;
                    }
                    else
                    {
                        if (b == 2149304796u) goto L_801BC9DC;
                        if (b == 2149304804u) goto L_801BC9E4;
                        if (b == 2149304812u) goto L_801BC9EC;
                    }
                }
                else if (b <= 2149305112u) /* goto default */
                {
                    if (b <= 2149304856u) /* goto default */
                    {
                        if (b == 2149304848u) goto L_801BCA10;
                        if (b == 2149304856u) goto L_801BCA18;
                    }
                    else
                    {
                        if (b == 2149304996u) goto L_801BCAA4;
                        if (b == 2149305064u) goto L_801BCAE8;
                        if (b == 2149305112u) goto L_801BCB18;
                    }
                }
                else if (b <= 2149305300u) /* goto default; */
                {
                    if (b == 2149305204u) goto L_801BCB74;
                    if (b == 2149305300u) goto L_801BCBD4;
                }
                else
                {
                    if (b == 2149305392u) goto L_801BCC30;
                    if (b == 2149305484u) goto L_801BCC8C;
                    if (b == 2149305536u) goto L_801BCCC0;
                }
            }

            Dispatcher.Call(c, m, c.V0); /* switch 1; irregular */
            return;
        L_801BC010:
            c.V0 = 0x801Du << 16; // lui $v0, 0x801D
            c.V0 = ram.ReadU16(unchecked((c.V0 + 5734))); // lhu $v0, 0x1666($v0)
            // When the halfword at 0x801D1666 is nonzero, the entity destroys itself and returns
            // without touching the timer. Otherwise it falls through to the copy below.
            if ((c.V0 != 0u))
            {
                c.A0 = c.S1; // or $a0, $s1, $zero
                // RA is set to the address just past the call, as a linked call would leave it.
                c.RA = 2149302316u;
                DestroyEntity_bo6(c, m);
                goto L_Return;
            }
        L_801BC034:
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25304); // lw $v0, 0x62D8($v0)
            ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25308); // lw $v0, 0x62DC($v0)
            ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            goto L_801BC124;
        // These cases copy the global words and then compare the halfword at 0x80076304 with a
        // constant. In L_801BC054 and L_801BC0C0, a match goes on to the timer and a mismatch
        // clears 0x26 and returns.
        L_801BC054:
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25304); // lw $v0, 0x62D8($v0)
            ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25308); // lw $v0, 0x62DC($v0)
            ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            c.V1 = 0x8007u << 16; // lui $v1, 0x8007
            c.V1 = ram.ReadU16(c.V1 + (uint)(short)25348); // lhu $v1, 0x6304($v1)
            c.V0 = 26u; // addiu $v0, $zero, 0x1A
            goto L_CompareState;
        L_801BC084:
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25304); // lw $v0, 0x62D8($v0)
            ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25308); // lw $v0, 0x62DC($v0)
            ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            c.V1 = 0x8007u << 16; // lui $v1, 0x8007
            c.V1 = ram.ReadU16(c.V1 + (uint)(short)25348); // lhu $v1, 0x6304($v1)
            c.V0 = 11u; // addiu $v0, $zero, 0xB
            // This test is the reverse of the one at L_CompareState. Here only a value of 11
            // clears 0x26, and any other value goes on to the timer.
            if ((c.V1 != c.V0))
            {
                goto L_801BC124;
            }
        // This shared exit clears 0x26 and returns without reloading the timer. It is also reached
        // when the spawn cap is hit, or when no slot is free and flag 0x9E is 1.
        L_PollAndClear:
            Interrupts.Poll(c, m);
            ram.WriteU16(c.S1 + (uint)(short)38, (ushort)(0)); // sh $zero, 0x26($s1)
            goto L_Return;
        L_801BC0C0:
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25304); // lw $v0, 0x62D8($v0)
            ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU32(c.V0 + (uint)(short)25308); // lw $v0, 0x62DC($v0)
            ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            c.V1 = 0x8007u << 16; // lui $v1, 0x8007
            c.V1 = ram.ReadU16(c.V1 + (uint)(short)25348); // lhu $v1, 0x6304($v1)
            c.V0 = 11u; // addiu $v0, $zero, 0xB
        L_CompareState:
            if ((c.V1 == c.V0))
            {
                goto L_801BC124;
            }
            ram.WriteU16(c.S1 + (uint)(short)38, (ushort)(0)); // sh $zero, 0x26($s1)
            goto L_Return;
        L_801BC0FC:
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)140); // lw $v0, 0x8C($s1)
            if ((c.V0 != 0u))
            {
                c.V0 = ram.ReadU32(c.V0 + 0); // lw $v0, 0x0($v0)
                c.V1 = ram.ReadU32(c.S1 + (uint)(short)140); // lw $v1, 0x8C($s1)
                ram.WriteU32(c.S1 + (uint)(short)0, c.V0); // sw $v0, 0x0($s1)
                c.V0 = ram.ReadU32(c.V1 + 4); // lw $v0, 0x4($v1)
                ram.WriteU32(c.S1 + (uint)(short)4, c.V0); // sw $v0, 0x4($s1)
            }
        // The countdown at 0x9A works as follows. Zero means spawn on every call. Otherwise the
        // value is decremented, and spawning happens only on the call where it reaches zero. For
        // example, a reload value of 4 spawns on every 4th call.
        L_801BC124:
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)154); // lh $v0, 0x9A($s1)
            if ((c.V0 == 0u))
            {
                c.V1 = c.V0; // or $v1, $v0, $zero
            }
            else
            {
                c.V1 = c.V0; // or $v1, $v0, $zero
                c.V0 = unchecked(c.V1 - 1u); // addiu $v0, $v1, -0x1
                ram.WriteU16(c.S1 + (uint)(short)154, (ushort)(c.V0)); // sh $v0, 0x9A($s1)
                // Only the low 16 bits are tested, which matches the halfword store.
                c.V0 = unchecked(c.V0 << 16); // sll $v0, $v0, 16
                if ((c.V0 != 0u))
                {
                    goto L_Return;
                }
                c.V0 = ram.ReadU16(c.S1 + (uint)(short)152); // lhu $v0, 0x98($s1)
                ram.WriteU16(c.S1 + (uint)(short)154, (ushort)(c.V0)); // sh $v0, 0x9A($s1)
            }
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)150); // lh $v0, 0x96($s1)
            // A burst size of zero skips the loop and only reloads the timer.
            if ((int)(c.V0) <= 0)
            {
                c.S2 = 0u; // or $s2, $zero, $zero
                goto L_ResetTimer;
            }
            // S2 is the index within this burst and S3 the burst size. Both are callee-saved, so
            // they survive the calls in the loop.
            c.S2 = 0u; // or $s2, $zero, $zero
            c.S3 = c.V0; // or $s3, $v0, $zero
        L_LoopStart:
            Interrupts.Poll(c, m);
            // The slot kind at 0x9C (0 to 7) selects a byte pair from 0x80181868. Kind 0 searches
            // with BO6_RicGetFreeEntityReverse, kinds 4 and 5 use fixed entity addresses and
            // ignore the pair, and other kinds use BO6_RicGetFreeEntity.
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)156); // lh $v1, 0x9C($s1)
            c.A1 = 0x8018u << 16; // lui $a1, 0x8018
            c.A1 = unchecked(c.A1 + 6248u); // addiu $a1, $a1, 0x1868
            c.V0 = (uint)(c.V1) << 1; // sll $v0, $v1, 1
            c.A1 = unchecked(c.V0 + c.A1); // addu $a1, $v0, $a1
            c.A0 = ram.ReadU8(c.A1 + 0); // lbu $a0, 0x0($a1)
            c.A1 = ram.ReadU8(c.A1 + 1); // lbu $a1, 0x1($a1)
            if ((c.V1 != 0u))
            {
                c.V0 = 4u; // addiu $v0, $zero, 0x4
            }
            else
            {
                c.V0 = 4u; // addiu $v0, $zero, 0x4
                // The second byte of the pair is passed one higher than stored in both search
                // paths.
                c.A1 = unchecked(c.A1 + 1); // addiu $a1, $a1, 0x1
                c.RA = 2149302676u;
                BO6_RicGetFreeEntityReverse(c, m);
                c.S0 = c.V0; // or $s0, $v0, $zero
                goto L_CheckSpawned;
            }
            if ((c.V1 != c.V0))
            {
                c.V0 = 5u; // addiu $v0, $zero, 0x5
            }
            else
            {
                c.V0 = 5u; // addiu $v0, $zero, 0x5
                c.S0 = 0x8007u << 16; // lui $s0, 0x8007
                c.S0 = unchecked(c.S0 + 31132u); // addiu $s0, $s0, 0x799C
                goto L_CheckSpawned;
            }
            if ((c.V1 == c.V0))
            {
                c.S0 = 0x8008u << 16; // lui $s0, 0x8008
                c.S0 = unchecked(c.S0 - 31208u); // addiu $s0, $s0, -0x79E8
            }
            else
            {
                c.A1 = unchecked(c.A1 + 1); // addiu $a1, $a1, 0x1
                c.RA = 2149302740u;
                BO6_RicGetFreeEntity(c, m);
                c.S0 = c.V0; // or $s0, $v0, $zero
            }
        // S0 is zero only when a search found no slot, and the fixed kinds always proceed. With
        // flag 0x9E equal to 1, the spawner then clears 0x26 and returns. Otherwise it reloads the
        // timer and waits.
        L_CheckSpawned:
            if ((c.S0 != 0u))
            {
                c.V0 = 1u; // addiu $v0, $zero, 0x1
            }
            else
            {
                c.V0 = 1u; // addiu $v0, $zero, 0x1
                c.V1 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)158); // lh $v1, 0x9E($s1)
                if ((c.V1 != c.V0))
                {
                    goto L_ResetTimer;
                }
                goto L_PollAndClear;
            }
            // The slot is cleared before any field is written, so nothing from its previous user
            // carries over.
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.RA = 2149302784u;
            DestroyEntity_bo6(c, m);
            // The child gets 0x26 = own 0x90 + own 0xA8. It also takes 0x30 from 0xA0, plus the
            // 0x8C pointer, the +0 and +4 words, and the halfwords at 0x14 and 0x24.
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)144); // lhu $v0, 0x90($s1)
            c.V1 = ram.ReadU16(c.S1 + (uint)(short)168); // lhu $v1, 0xA8($s1)
            c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
            ram.WriteU16(c.S0 + (uint)(short)38, (ushort)(c.V0)); // sh $v0, 0x26($s0)
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)160); // lhu $v0, 0xA0($s1)
            ram.WriteU16(c.S0 + (uint)(short)48, (ushort)(c.V0)); // sh $v0, 0x30($s0)
            c.V0 = ram.ReadU32(c.S1 + (uint)(short)140); // lw $v0, 0x8C($s1)
            ram.WriteU32(c.S0 + (uint)(short)140, c.V0); // sw $v0, 0x8C($s0)
            c.V0 = ram.ReadU32(c.S1 + 0); // lw $v0, 0x0($s1)
            ram.WriteU32(c.S0 + 0, c.V0); // sw $v0, 0x0($s0)
            c.V0 = ram.ReadU32(c.S1 + 4); // lw $v0, 0x4($s1)
            ram.WriteU32(c.S0 + 4, c.V0); // sw $v0, 0x4($s0)
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)20); // lhu $v0, 0x14($s1)
            ram.WriteU16(c.S0 + (uint)(short)20, (ushort)(c.V0)); // sh $v0, 0x14($s0)
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)36); // lhu $v0, 0x24($s1)
            ram.WriteU16(c.S0 + (uint)(short)36, (ushort)(c.V0)); // sh $v0, 0x24($s0)
            // With offset mode set, the running total 0xA6 is added to the child's 0x30, so
            // numbering continues across bursts. Otherwise the burst index is added. For example,
            // with 0xA0 = 10, the third child of the second burst of 3 gets 15 in the first mode
            // and 12 in the second.
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)162); // lh $v0, 0xA2($s1)
            if ((c.V0 != 0u))
            {
                c.V0 = ram.ReadU16(c.S0 + (uint)(short)48); // lhu $v0, 0x30($s0)
                c.V1 = ram.ReadU16(c.S1 + (uint)(short)166); // lhu $v1, 0xA6($s1)
                c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
            }
            else
            {
                c.V0 = ram.ReadU16(c.S0 + (uint)(short)48); // lhu $v0, 0x30($s0)
                c.V0 = unchecked(c.S2 + c.V0); // addu $v0, $s2, $v0
            }
            ram.WriteU16(c.S0 + (uint)(short)48, (ushort)(c.V0)); // sh $v0, 0x30($s0)
            // 0xA6 counts children across all calls. When it equals the cap at 0x94, the call ends
            // at L_PollAndClear and the timer is not reloaded.
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)166); // lhu $v0, 0xA6($s1)
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + (uint)(short)148); // lh $v1, 0x94($s1)
            c.V0 = unchecked(c.V0 + 1u); // addiu $v0, $v0, 0x1
            ram.WriteU16(c.S1 + (uint)(short)166, (ushort)(c.V0)); // sh $v0, 0xA6($s1)
            c.V0 = unchecked(c.V0 << 16); // sll $v0, $v0, 16
            c.V0 = (uint)((int)(c.V0) >> 16); // sra $v0, $v0, 16
            if ((c.V0 == c.V1))
            {
                c.V0 = unchecked(c.S2 + 1u); // addiu $v0, $s2, 0x1
                goto L_PollAndClear;
            }
            c.V0 = unchecked(c.S2 + 1u); // addiu $v0, $s2, 0x1
            c.S2 = c.V0; // or $s2, $v0, $zero
            // The index is sign-extended from 16 bits and compared signed.
            c.V0 = unchecked(c.V0 << 16); // sll $v0, $v0, 16
            c.V0 = (uint)((int)(c.V0) >> 16); // sra $v0, $v0, 16
            c.V0 = unchecked((int)c.V0 < (int)c.S3 ? 1u : 0u); // slt $v0, $v0, $s3
            if ((c.V0 != 0u))
            {
                goto L_LoopStart;
            }
        // The countdown is reloaded after a full burst, or after a failed search when flag 0x9E is
        // clear.
        L_ResetTimer:
            c.V0 = ram.ReadU16(c.S1 + (uint)(short)152); // lhu $v0, 0x98($s1)
            ram.WriteU16(c.S1 + (uint)(short)154, (ushort)(c.V0)); // sh $v0, 0x9A($s1)
        L_Return:
            c.RA = ram.ReadU32(c.SP + 40); // lw $ra, 0x28($sp)
            c.S3 = ram.ReadU32(c.SP + 36); // lw $s3, 0x24($sp)
            c.S2 = ram.ReadU32(c.SP + 32); // lw $s2, 0x20($sp)
            c.S1 = ram.ReadU32(c.SP + 28); // lw $s1, 0x1C($sp)
            c.S0 = ram.ReadU32(c.SP + 24); // lw $s0, 0x18($sp)
            c.SP = unchecked(c.SP + 48); // addiu $sp, $sp, 0x30
            return;
        // The blocks from here on use a 104-byte frame, with S0 to S7 at 0x40 to 0x5C and RA at
        // 0x60. They read S3 (owner), S5 (a descriptor record), and S7 and S6 (base values for
        // 0x12 and 0x16) as those registers stand. These four blocks set the owner's 0x7C to 256,
        // 63, 47 or 31.
        L_801BC9DC:
            c.V0 = 256u; // addiu $v0, $zero, 0x100
            goto L_StoreTimer;
        L_801BC9E4:
            c.V0 = 63u; // addiu $v0, $zero, 0x3F
            goto L_StoreTimer;
        L_801BC9EC:
            c.V0 = 47u; // addiu $v0, $zero, 0x2F
            goto L_StoreTimer;
        // The last slot gets no motion. Its byte 0xC and halfwords 8 and 0xA are zeroed, and bit 3
        // of 0x32 is cleared.
        L_ClearSlot:
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.S2 + (uint)(short)50); // lhu $v0, 0x32($s2)
            ram.WriteU8(c.S2 + (uint)(short)12, (byte)(0)); // sb $zero, 0xC($s2)
            ram.WriteU16(c.S2 + (uint)(short)8, (ushort)(0)); // sh $zero, 0x8($s2)
            ram.WriteU16(c.S2 + (uint)(short)10, (ushort)(0)); // sh $zero, 0xA($s2)
            c.V0 = unchecked(c.V0 & 65527u); // andi $v0, $v0, 0xFFF7
            ram.WriteU16(c.S2 + (uint)(short)50, (ushort)(c.V0)); // sh $v0, 0x32($s2)
            goto L_Finish;
        L_801BCA10:
            c.V0 = 31u; // addiu $v0, $zero, 0x1F
        L_StoreTimer:
            ram.WriteU16(c.S3 + (uint)(short)124, (ushort)(c.V0)); // sh $v0, 0x7C($s3)
        L_801BCA18:
            c.V0 = ram.ReadU32(c.S3 + (uint)(short)100); // lw $v0, 0x64($s3)
            // S4 counts the slots filled so far and feeds the per-slot formulas.
            c.S4 = 0u; // or $s4, $zero, $zero
            c.V1 = (uint)(c.V0) << 1; // sll $v1, $v0, 1
            c.V1 = unchecked(c.V1 + c.V0); // addu $v1, $v1, $v0
            c.V1 = (uint)(c.V1) << 2; // sll $v1, $v1, 2
            c.V1 = unchecked(c.V1 + c.V0); // addu $v1, $v1, $v0
            c.V1 = (uint)(c.V1) << 2; // sll $v1, $v1, 2
            c.V0 = 0x8008u << 16; // lui $v0, 0x8008
            c.V0 = unchecked(c.V0 + 28652u); // addiu $v0, $v0, 0x6FEC
            c.S2 = unchecked(c.V1 + c.V0); // addu $s2, $v1, $v0
        // Slots are linked through the word at +0, and the walk ends at the first slot whose link
        // is zero.
        L_NextSlot:
            Interrupts.Poll(c, m);
            // 0x32 and 0x26 are written before the link test, so the last slot gets them too.
            c.V0 = ram.ReadU16(c.S5 + 8); // lhu $v0, 0x8($s5)
            ram.WriteU16(c.S2 + (uint)(short)50, (ushort)(c.V0)); // sh $v0, 0x32($s2)
            c.V0 = 0x8007u << 16; // lui $v0, 0x8007
            c.V0 = ram.ReadU16(c.V0 + (uint)(short)25340); // lhu $v0, 0x62FC($v0)
            c.V1 = ram.ReadU16(c.S5 + 6); // lhu $v1, 0x6($s5)
            c.A0 = ram.ReadU32(c.S2 + 0); // lw $a0, 0x0($s2)
            c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
            if ((c.A0 == 0u))
            {
                ram.WriteU16(c.S2 + (uint)(short)38, (ushort)(c.V0)); // sh $v0, 0x26($s2)
                goto L_ClearSlot;
            }
            ram.WriteU16(c.S2 + (uint)(short)38, (ushort)(c.V0)); // sh $v0, 0x26($s2)
            ram.WriteU16(c.S2 + (uint)(short)18, (ushort)(c.S7)); // sh $s7, 0x12($s2)
            ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.S6)); // sh $s6, 0x16($s2)
            ram.WriteU16(c.S2 + (uint)(short)20, (ushort)(0)); // sh $zero, 0x14($s2)
            ram.WriteU16(c.S2 + (uint)(short)16, (ushort)(0)); // sh $zero, 0x10($s2)
            // Descriptor +0xA picks the motion type. Values of 9 or more, and negative values, go
            // straight to the shared tail, leaving the base values and a zero 0x10 and 0x14.
            c.V1 = (uint)(short)ram.ReadU16(c.S5 + 10); // lh $v1, 0xA($s5)
            c.V0 = c.V1 < 9u ? 1u : 0u; // sltiu $v0, $v1, 0x9
            if ((c.V0 == 0u))
            {
                c.V0 = (uint)(c.V1) << 2; // sll $v0, $v1, 2
                goto L_801BCCC0;
            }
            c.V0 = (uint)(c.V1) << 2; // sll $v0, $v1, 2
            c.At = 0x801Au << 16; // lui $at, 0x801A
            c.At = unchecked(c.At + c.V0); // addu $at, $at, $v0
            c.V0 = ram.ReadU32(c.At + (uint)(short)28040); // lw $v0, 0x6D88($at)
            {
                var b = c.V0;
                if (b <= 2149305204u) /* goto default; */
                {
                    if (b <= 2149305064u) /* goto default; */
                    {
                        if (b == 2149304996u) goto L_801BCAA4;
                        if (b == 2149305064u) goto L_801BCAE8;
                    }
                    else
                    {
                        if (b == 2149305112u) goto L_801BCB18;
                        if (b == 2149305204u) goto L_801BCB74;
                    }
                }
                else if (b <= 2149305392u) /* goto default */
                {
                    if (b == 2149305300u) goto L_801BCBD4;
                    if (b == 2149305392u) goto L_801BCC30;
                }
                else
                {
                    if (b == 2149305484u) goto L_801BCC8C;
                    if (b == 2149305536u) goto L_801BCCC0;
                }
            }

            Dispatcher.Call(c, m, c.V0); /* switch 2; irregular */
            return;
        // The low 16 bits of rand give the angle, and bit 0 gives a shift of 2 or 3. Then 0x18 =
        // rcos << shift and 0x1C = -(rsin << shift). S0 and S1 are scratch here and restored on
        // exit.
        L_801BCAA4:
            c.RA = 2149305004u;
            SoTN_main.rand(c, m);
            c.S0 = (uint)(c.V0); // or $s0, $v0, $zero
            c.S1 = (uint)(c.S0) << 16; // sll $s1, $s0, 16
            c.S1 = (uint)((int)(c.S1) >> 16); // sra $s1, $s1, 16
            c.A0 = c.S1; // or $a0, $s1, $zero
            c.S0 = unchecked(c.S0 & 1u); // andi $s0, $s0, 0x1
            c.S0 = unchecked(c.S0 + 2u); // addiu $s0, $s0, 0x2
            c.RA = 2149305032u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1; // or $a0, $s1, $zero
            c.V0 = (uint)(c.V0) << ((int)c.S0); // sllv $v0, $v0, $s0
            ram.WriteU32(c.S2 + (uint)(short)24, (uint)(c.V0)); // sw $v0, 0x18($s2)
            c.RA = 2149305048u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)(c.V0) << ((int)c.S0); // sllv $v0, $v0, $s0
            c.V0 = unchecked(0u - c.V0); // subu $v0, $zero, $v0
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V0)); // sw $v0, 0x1C($s2)
            goto L_801BCCC0;
        L_801BCAE8:
            c.RA = 2149305072u;
            SoTN_main.rand(c, m);
            // (rand & 0x1FF) - 256 spans -256 to 255, which becomes -65536 to 65280 after the
            // shift. This is drawn separately for 0x18 and 0x1C.
            c.V0 = unchecked(c.V0 & 511u); // andi $v0, $v0, 0x1FF
            c.V0 = unchecked(c.V0 - 256u); // addiu $v0, $v0, -0x100
            c.V0 = (uint)(c.V0) << 8; // sll $v0, $v0, 8
            ram.WriteU32(c.S2 + (uint)(short)24, (uint)(c.V0)); // sw $v0, 0x18($s2)
            c.RA = 2149305092u;
            SoTN_main.rand(c, m);
            c.V0 = unchecked(c.V0 & 511u); // andi $v0, $v0, 0x1FF
            c.V0 = unchecked(c.V0 - 256u); // addiu $v0, $v0, -0x100
            c.V0 = (uint)(c.V0) << 8; // sll $v0, $v0, 8
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V0)); // sw $v0, 0x1C($s2)
            goto L_801BCCC0;
        L_801BCB18:
            c.RA = 2149305120u;
            SoTN_main.rand(c, m);
            // 0x12 lands between base-7 and base+8, and 0x16 between base-15 and base.
            c.V0 = unchecked(c.V0 & 15u); // andi $v0, $v0, 0xF
            c.V0 = unchecked(c.S7 + c.V0); // addu $v0, $s7, $v0
            c.V0 = unchecked(c.V0 - 7u); // addiu $v0, $v0, -0x7
            ram.WriteU16(c.S2 + (uint)(short)18, (ushort)(c.V0)); // sh $v0, 0x12($s2)
            c.RA = 2149305140u;
            SoTN_main.rand(c, m);
            c.V0 = unchecked(c.V0 & 15u); // andi $v0, $v0, 0xF
            c.V0 = unchecked(c.S6 - c.V0); // subu $v0, $s6, $v0
            ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.V0)); // sh $v0, 0x16($s2)
            c.RA = 2149305156u;
            SoTN_main.rand(c, m);
            // 0xFFFF4000 is -49152. Subtracting 0 to 32767 leaves 0x1C between -81919 and -49152.
            c.V1 = unchecked((uint)(int)(unchecked((int)0xFFFF) << 16)); // lui $v1, 0xFFFF
            c.V1 = unchecked(c.V1 | 16384u); // ori $v1, $v1, 0x4000
            c.V0 = unchecked(c.V0 & 32767u); // andi $v0, $v0, 0x7FFF
            c.V1 = unchecked(c.V1 - c.V0); // subu $v1, $v1, $v0
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V1)); // sw $v1, 0x1C($s2)
            // 0x18 is set only when the owner's 0x8C pointer is non-null, taking that entity's
            // word at +8.
            c.V0 = ram.ReadU32(c.S3 + (uint)(short)140); // lw $v0, 0x8C($s3)
            if ((c.V0 == 0u))
            {
                goto L_RandomTimer;
            }
            c.V0 = ram.ReadU32(c.V0 + 8); // lw $v0, 0x8($v0)
            ram.WriteU32(c.S2 + (uint)(short)24, (uint)(c.V0)); // sw $v0, 0x18($s2)
            goto L_RandomTimer;
        L_801BCB74:
            c.RA = 2149305212u;
            SoTN_main.rand(c, m);
            c.V0 = unchecked(c.V0 & 31u); // andi $v0, $v0, 0x1F
            c.V0 = unchecked(c.S7 + c.V0); // addu $v0, $s7, $v0
            c.V0 = unchecked(c.V0 - 16u); // addiu $v0, $v0, -0x10
            // 0x12 lands between base-16 and base+15, and 0x16 between base-20 and base+11.
            ram.WriteU16(c.S2 + (uint)(short)18, (ushort)(c.V0)); // sh $v0, 0x12($s2)
            c.RA = 2149305232u;
            SoTN_main.rand(c, m);
            c.V0 = unchecked(c.V0 & 31u); // andi $v0, $v0, 0x1F
            c.V0 = unchecked(c.S6 + c.V0); // addu $v0, $s6, $v0
            c.V0 = unchecked(c.V0 - 20u); // addiu $v0, $v0, -0x14
            ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.V0)); // sh $v0, 0x16($s2)
            c.RA = 2149305252u;
            SoTN_main.rand(c, m);
            // One index from 0 to 31 selects a row from two adjacent 32-word tables, so 0x18 and
            // 0x1C always come from the same row.
            c.V0 = unchecked(c.V0 & 31u); // andi $v0, $v0, 0x1F
            c.V0 = (uint)(c.V0) << 2; // sll $v0, $v0, 2
            c.At = 0x801Du << 16; // lui $at, 0x801D
            c.At = unchecked(c.At + c.V0); // addu $at, $at, $v0
            c.V1 = ram.ReadU32(c.At + (uint)(short)4552); // lw $v1, 0x11C8($at)
            ram.WriteU32(c.S2 + (uint)(short)24, (uint)(c.V1)); // sw $v1, 0x18($s2)
            c.At = 0x801Du << 16; // lui $at, 0x801D
            c.At = unchecked(c.At + c.V0); // addu $at, $at, $v0
            c.V0 = ram.ReadU32(c.At + (uint)(short)4680); // lw $v0, 0x1248($at)
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V0)); // sw $v0, 0x1C($s2)
            goto L_801BCCC0;
        L_801BCBD4:
            c.RA = 2149305308u;
            SoTN_main.rand(c, m);
            // This type spreads around the owner's own halfwords at +2 and +6 instead of S7 and
            // S6: +2 plus -8 to +7, and +6 plus -4 to +11.
            c.V1 = ram.ReadU16(c.S3 + (uint)(short)2); // lhu $v1, 0x2($s3)
            c.V0 = unchecked(c.V0 & 15u); // andi $v0, $v0, 0xF
            c.V1 = unchecked(c.V1 + c.V0); // addu $v1, $v1, $v0
            c.V1 = unchecked(c.V1 - 8u); // addiu $v1, $v1, -0x8
            ram.WriteU16(c.S2 + (uint)(short)18, (ushort)(c.V1)); // sh $v1, 0x12($s2)
            c.RA = 2149305332u;
            SoTN_main.rand(c, m);
            c.V1 = ram.ReadU16(c.S3 + (uint)(short)6); // lhu $v1, 0x6($s3)
            c.V0 = unchecked(c.V0 & 15u); // andi $v0, $v0, 0xF
            c.V1 = unchecked(c.V1 + c.V0); // addu $v1, $v1, $v0
            c.V1 = unchecked(c.V1 - 4u); // addiu $v1, $v1, -0x4
            ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.V1)); // sh $v1, 0x16($s2)
            c.RA = 2149305356u;
            SoTN_main.rand(c, m);
            c.V1 = 32768u; // ori $v1, $zero, 0x8000
            c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V0)); // sw $v0, 0x1C($s2)
        L_RandomTimer:
            c.RA = 2149305376u;
            SoTN_main.rand(c, m);
            // The lifetime at 0x24 is 16 + (rand & 15), which gives 16 to 31.
            c.V0 = unchecked(c.V0 & 15u); // andi $v0, $v0, 0xF
            c.V0 = unchecked(c.V0 + 16u); // addiu $v0, $v0, 0x10
            ram.WriteU16(c.S2 + (uint)(short)36, (ushort)(c.V0)); // sh $v0, 0x24($s2)
            goto L_801BCCC0;
        L_801BCC30:
            c.V0 = (uint)((int)c.S4 < (int)10 ? 1u : 0u); // slti $v0, $s4, 0xA
            ram.WriteU16(c.S2 + (uint)(short)18, (ushort)(c.S7)); // sh $s7, 0x12($s2)
            if ((c.V0 != 0u))
            {
                ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.S6)); // sh $s6, 0x16($s2)
                long square = (long)(int)c.S4 * (long)(int)c.S4; // mult $s4, $s4
                c.LO = (uint)square;
                c.HI = (uint)(square >> 32);
                c.V1 = c.LO; // mflo $v1
                c.V0 = (uint)(c.V1) << 1; // sll $v0, $v1, 1
                c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
                c.V0 = (uint)(c.V0) << 11; // sll $v0, $v0, 11
                c.V0 = unchecked(c.V0 + 8192u); // addiu $v0, $v0, 0x2000
                c.V0 = unchecked(0u - c.V0); // subu $v0, $zero, $v0
                goto L_StoreVelocityY;
            }
            ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.S6)); // sh $s6, 0x16($s2)
            c.V0 = unchecked(c.S4 - 10u); // addiu $v0, $s4, -0xA
            long offsetSquare = (long)(int)c.V0 * (long)(int)c.V0; // mult $v0, $v0
            c.LO = (uint)offsetSquare;
            c.HI = (uint)(offsetSquare >> 32);
            c.V1 = c.LO; // mflo $v1
            c.V0 = (uint)(c.V1) << 1; // sll $v0, $v1, 1
            c.V0 = unchecked(c.V0 + c.V1); // addu $v0, $v0, $v1
            c.V0 = (uint)(c.V0) << 11; // sll $v0, $v0, 11
            c.V0 = unchecked(c.V0 + 8192u); // addiu $v0, $v0, 0x2000
        L_StoreVelocityY:
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V0)); // sw $v0, 0x1C($s2)
            c.V0 = 63u; // addiu $v0, $zero, 0x3F
            ram.WriteU16(c.S2 + (uint)(short)36, (ushort)(c.V0)); // sh $v0, 0x24($s2)
            goto L_801BCCC0;
        L_801BCC8C:
            ram.WriteU16(c.S2 + (uint)(short)18, (ushort)(c.S7)); // sh $s7, 0x12($s2)
            ram.WriteU16(c.S2 + (uint)(short)22, (ushort)(c.S6)); // sh $s6, 0x16($s2)
            c.RA = 2149305496u;
            SoTN_main.rand(c, m);
            // 0x18 = (rand - 16384) shifted right by one with sign, so it rounds down.
            c.V0 = unchecked(c.V0 - 16384u); // addiu $v0, $v0, -0x4000
            c.V0 = (uint)((int)(c.V0) >> 1); // sra $v0, $v0, 1
            ram.WriteU32(c.S2 + (uint)(short)24, (uint)(c.V0)); // sw $v0, 0x18($s2)
            c.RA = 2149305512u;
            SoTN_main.rand(c, m);
            // 0x1C = -(24576 + (rand & 0x1FFF)), which spans -32767 to -24576.
            c.V0 = unchecked(c.V0 & 8191u); // andi $v0, $v0, 0x1FFF
            c.V0 = unchecked(c.V0 + 24576u); // addiu $v0, $v0, 0x6000
            c.V0 = unchecked(0u - c.V0); // subu $v0, $zero, $v0
            ram.WriteU32(c.S2 + (uint)(short)28, (uint)(c.V0)); // sw $v0, 0x1C($s2)
            // 0x30 steps by 4 along the chain, so slot 5 gets 20.
            c.V0 = (uint)(c.S4) << 2; // sll $v0, $s4, 2
            ram.WriteU16(c.S2 + (uint)(short)48, (ushort)(c.V0)); // sh $v0, 0x30($s2)
        L_801BCCC0:
            c.V0 = ram.ReadU16(c.S2 + (uint)(short)18); // lhu $v0, 0x12($s2)
            c.V1 = ram.ReadU16(c.S2 + (uint)(short)22); // lhu $v1, 0x16($s2)
            ram.WriteU16(c.S2 + (uint)(short)8, (ushort)(c.V0)); // sh $v0, 0x8($s2)
            ram.WriteU16(c.S2 + (uint)(short)10, (ushort)(c.V1)); // sh $v1, 0xA($s2)
            c.V0 = ram.ReadU8(c.S5 + 1); // lbu $v0, 0x1($s5)
            ram.WriteU8(c.S2 + (uint)(short)4, (byte)(c.V0)); // sb $v0, 0x4($s2)
            c.V0 = ram.ReadU8(c.S5 + 2); // lbu $v0, 0x2($s5)
            ram.WriteU8(c.S2 + (uint)(short)5, (byte)(c.V0)); // sb $v0, 0x5($s2)
            c.V0 = ram.ReadU8(c.S5 + 3); // lbu $v0, 0x3($s5)
            ram.WriteU8(c.S2 + (uint)(short)6, (byte)(c.V0)); // sb $v0, 0x6($s2)
            c.V0 = ram.ReadU8(c.S5 + 4); // lbu $v0, 0x4($s5)
            ram.WriteU8(c.S2 + (uint)(short)12, (byte)(c.V0)); // sb $v0, 0xC($s2)
            c.V0 = ram.ReadU8(c.S5 + 5); // lbu $v0, 0x5($s5)
            ram.WriteU8(c.S2 + (uint)(short)13, (byte)(c.V0)); // sb $v0, 0xD($s2)
            c.S2 = ram.ReadU32(c.S2 + 0); // lw $s2, 0x0($s2)
            c.S4 = unchecked(c.S4 + 1); // addiu $s4, $s4, 0x1
            goto L_NextSlot;
        L_Finish:
            c.V0 = ram.ReadU16(c.S3 + (uint)(short)44); // lhu $v0, 0x2C($s3)
            c.V0 = unchecked(c.V0 + 1u); // addiu $v0, $v0, 0x1
            ram.WriteU16(c.S3 + (uint)(short)44, (ushort)(c.V0)); // sh $v0, 0x2C($s3)
            c.RA = ram.ReadU32(c.SP + 96); // lw $ra, 0x60($sp)
            c.S7 = ram.ReadU32(c.SP + 92); // lw $s7, 0x5C($sp)
            c.S6 = ram.ReadU32(c.SP + 88); // lw $s6, 0x58($sp)
            c.S5 = ram.ReadU32(c.SP + 84); // lw $s5, 0x54($sp)
            c.S4 = ram.ReadU32(c.SP + 80); // lw $s4, 0x50($sp)
            c.S3 = ram.ReadU32(c.SP + 76); // lw $s3, 0x4C($sp)
            c.S2 = ram.ReadU32(c.SP + 72); // lw $s2, 0x48($sp)
            c.S1 = ram.ReadU32(c.SP + 68); // lw $s1, 0x44($sp)
            c.S0 = ram.ReadU32(c.SP + 64); // lw $s0, 0x40($sp)
            c.SP = unchecked(c.SP + 104); // addiu $sp, $sp, 0x68
        }
    }
}
