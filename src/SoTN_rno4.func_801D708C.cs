using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#nullable disable
namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        /// <summary>
        /// Per-frame update for the entity passed in A0. It may force a step change, runs the
        /// current step through the table at 0x801C46E8, then sways its records while 0x8E counts.
        /// Records are reached from 0x7C (first) and 0x80 (third).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D708C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Frame of 0x30 bytes; S0 to S3 and RA are saved at 0x18 to 0x28 and restored at L18.
            c.SP -= 0x30;
            mem.WriteU32(c.SP + 0x20, (uint)(c.S2));  // sw          $s2, $_0020($sp)
            // S2 holds the entity for the whole method, which leaves A0 free for call arguments.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 0x28, (uint)(c.RA));  // sw          $ra, $_0028($sp)
            mem.WriteU32(c.SP + 0x24, (uint)(c.S3));  // sw          $s3, $_0024($sp)
            mem.WriteU32(c.SP + 0x1c, (uint)(c.S1));  // sw          $s1, $_001c($sp)
            mem.WriteU32(c.SP + 0x18, (uint)(c.S0));  // sw          $s0, $_0018($sp)
            c.V0 = mem.ReadU32(c.S2 + 0x34);  // lw          $v0, $_0034($s2)
            c.V0 = (uint)(c.V0 & 0x100U);
            // Bit 0x100 in 0x34 sends any step from 0 to 7 to func_801CE23C with 8, before the
            // step is dispatched.
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2c);  // lhu         $v0, $_002c($s2)
                c.V0 = (uint)((int)(c.V0) < 8 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 8;  // addiu       $a0, $zero, $0008
                    // RA is set to the address after the call, as jal would set it, so callees and
                    // the dispatcher see the same return address.
                    c.RA = 0x801D70D8;
                    func_801CE23C(c, m);
                }
            }

            // Read again because the call above may have changed 0x2C.
            c.V1 = mem.ReadU16(c.S2 + 0x2c);  // lhu         $v1, $_002c($s2)
            c.V0 = (uint)((int)(c.V1) < 9 ? 1 : 0);
            // Steps 9 and up skip the table and go straight to the shared tail at L17.
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)(c.V1 << 2);  // sll         $v0, $v1, 2
                c.At = 0x801C0000;  // lui         $at, $801C
                c.At += c.V0;  // addu        $at, $at, $v0
                c.V0 = mem.ReadU32(c.At + 0x46E8);  // lw          $v0, $_46E8($at)
                // Each table word is a code address. Matching words jump to the labels below;
                // 0x801D7804 is L17 itself.
                var target = c.V0;
                if (target <= 0x801D7308)
                {
                    if (target <= 0x801D7250)
                    {
                        if (target == 0x801D7104)
                        {
                            goto L0;
                        }

                        if (target == 0x801D7250)
                        {
                            goto L1;
                        }
                    }
                    else
                    {
                        if (target == 0x801D727C)
                        {
                            goto L2;
                        }

                        if (target == 0x801D7308)
                        {
                            goto L3;
                        }
                    }
                }
                else if (target <= 0x801D7568)
                {
                    if (target == 0x801D7550)
                    {
                        goto L8;
                    }

                    if (target == 0x801D7568)
                    {
                        goto L9;
                    }
                }
                else
                {
                    if (target == 0x801D75B4)
                    {
                        goto L10;
                    }

                    if (target == 0x801D7804)
                    {
                        goto L17;
                    }
                }

                // A word that matches no label is resolved through the dispatcher, and this method
                // returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Set-up: RNO4_InitializeEntity with 0x80180B84, then 0x10 = 1, 0x12 = -7 (0xFFF9
                // in 16 bits), and 0x24 lowered by 8.
                L0:
                c.A0 = 0x80180000;  // lui         $a0, $8018
                c.A0 += 0xB84;  // addiu       $a0, $a0, $0B84
                c.RA = 0x801D7114;
                RNO4_InitializeEntity(c, m);
                c.A0 = 4;  // addiu       $a0, $zero, $0004
                c.V0 = 1;  // addiu       $v0, $zero, $0001
                mem.WriteU16(c.S2 + 0x10, (ushort)(c.V0));  // sh          $v0, $_0010($s2)
                c.V0 = mem.ReadU16(c.S2 + 0x24);  // lhu         $v0, $_0024($s2)
                c.V1 = 0xFFFFFFF9;  // addiu       $v1, $zero, $FFF9
                mem.WriteU16(c.S2 + 0x12, (ushort)(c.V1));  // sh          $v1, $_0012($s2)
                c.V0 = (uint)(c.V0 - 0x8);  // addiu       $v0, $v0, $FFF8
                mem.WriteU16(c.S2 + 0x24, (ushort)(c.V0));  // sh          $v0, $_0024($s2)
                // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 3.
                c.V0 = 0x80040000;  // lui         $v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 0x3848);  // lw          $v0, $C7B8($v0)
                c.A1 = 3;  // addiu       $a1, $zero, $0003
                c.RA = 0x801D7148;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result count. They are sign-extended so that 0xFFFF
                // compares equal to -1, and on that value the entity is destroyed without any
                // records being set up.
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 0xFFFFFFFF;  // addiu       $v0, $zero, $FFFF
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);  // sll         $v0, $a0, 1
                    goto L16;
                }

                c.V0 = (uint)(c.A0 << 1);  // sll         $v0, $a0, 1
                c.V0 = (uint)(c.V0 + c.A0);  // addu        $v0, $v0, $a0
                c.V0 = (uint)(c.V0 << 2);  // sll         $v0, $v0, 2
                // V0 ends as index * 0x34 (index * 3, * 4, + index, * 4 = 52 * index), so A1 is
                // the index-th 0x34-byte record counted from 0x80086FEC; index 2 gives 0x80087054.
                c.V0 = (uint)(c.V0 + c.A0);  // addu        $v0, $v0, $a0
                c.V0 = (uint)(c.V0 << 2);  // sll         $v0, $v0, 2
                c.V1 = 0x80080000;  // lui         $v1, $8008
                c.V1 += 0x6FEC;  // addiu       $v1, $v1, $6FEC
                c.A1 = (uint)(c.V0 + c.V1);  // addu        $a1, $v0, $v1
                c.S3 = 0;  // addu        $s3, $zero, $zero
                c.T4 = 0x14;  // addiu       $t4, $zero, $0014
                c.T3 = 0x244;  // addiu       $t3, $zero, $0244
                c.T0 = 0x48;  // addiu       $t0, $zero, $0048
                c.A3 = 0x80;  // addiu       $a3, $zero, $0080
                c.A2 = 0x22;  // addiu       $a2, $zero, $0022
                c.T2 = 0xFFFF;  // addiu       $t2, $zero, $FFFF
                c.T1 = 0x8;  // addiu       $t1, $zero, $0008
                c.V0 = mem.ReadU32(c.S2 + 0x34);  // lw          $v0, $_0034($s2)
                c.V1 = 0x800000;  // lui         $v1, $0080
                // 0x64 keeps the index and 0x7C the first record; bit 0x800000 is set in 0x34.
                mem.WriteU32(c.S2 + 0x64, (uint)(c.A0));  // sw          $a0, $_0064($s2)
                mem.WriteU32(c.S2 + 0x7c, (uint)(c.A1));  // sw          $a1, $_007C($s2)
                c.V0 = (uint)(c.V0 | c.V1);  // or          $v0, $v0, $v1
                mem.WriteU32(c.S2 + 0x34, (uint)(c.V0));  // sw          $v0, $_0034($s2)
                // Each record links to the next through its word at offset 0. The loop fills the
                // first two records the same way and stops with A1 on the third, which gets its
                // own values below.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x1a, (ushort)(c.T4));  // sh          $t4, $_001A($a1)
                    mem.WriteU16(c.A1 + 0xe, (ushort)(c.T3));  // sh          $t3, $_000E($a1)
                    mem.WriteU8(c.A1 + 0x24, (byte)(c.T0));  // sb          $t0, $_0024($a1)
                    mem.WriteU8(c.A1 + 0xc, (byte)(c.T0));  // sb          $t0, $_000C($a1)
                    mem.WriteU8(c.A1 + 0x30, (byte)(c.A3));  // sb          $a3, $_0030($a1)
                    mem.WriteU8(c.A1 + 0x18, (byte)(c.A3));  // sb          $a3, $_0018($a1)
                    mem.WriteU8(c.A1 + 0x19, (byte)(0));  // sb          $zero, $_0019($a1)
                    mem.WriteU8(c.A1 + 0xd, (byte)(0));  // sb          $zero, $_000D($a1)
                    mem.WriteU8(c.A1 + 0x31, (byte)(c.A2));  // sb          $a2, $_0031($a1)
                    mem.WriteU8(c.A1 + 0x25, (byte)(c.A2));  // sb          $a2, $_0025($a1)
                    c.V0 = mem.ReadU16(c.S2 + 0x24);  // lhu         $v0, $_0024($s2)
                    c.S3 = (uint)(c.S3 + 1);  // addiu       $s3, $s3, $0001
                    mem.WriteU16(c.A1 + 0x32, (ushort)(c.T1));  // sh          $t1, $_0032($a1)
                    // Adding 0xFFFF and storing 16 bits is the same as subtracting 1; for example
                    // 0x24 = 0x80 gives 0x1007F, stored as 0x7F.
                    c.V0 = (uint)(c.V0 + c.T2);  // addu        $v0, $v0, $t2
                    mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));  // sh          $v0, $_0026($a1)
                    c.V0 = (uint)((int)(c.S3) < 2 ? 1 : 0);
                    c.A1 = mem.ReadU32(c.A1);  // lw          $a1, $_0000($a1)
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.V0 = 0x14;  // addiu       $v0, $zero, $0014
                }

                c.V0 = 0x14;  // addiu       $v0, $zero, $0014
                // 0x80 keeps the third record, which gets its own values, with 0x26 two less than
                // this entity's 0x24.
                mem.WriteU32(c.S2 + 0x80, (uint)(c.A1));  // sw          $a1, $_0080($s2)
                mem.WriteU16(c.A1 + 0x1a, (ushort)(c.V0));  // sh          $v0, $_001A($a1)
                c.V0 = 0x244;  // addiu       $v0, $zero, $0244
                mem.WriteU16(c.A1 + 0xe, (ushort)(c.V0));  // sh          $v0, $_000E($a1)
                c.V0 = 0x18;  // addiu       $v0, $zero, $0018
                mem.WriteU8(c.A1 + 0x30, (byte)(c.V0));  // sb          $v0, $_0030($a1)
                mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));  // sb          $v0, $_0018($a1)
                c.V0 = 0x30;  // addiu       $v0, $zero, $0030
                mem.WriteU8(c.A1 + 0x19, (byte)(c.V0));  // sb          $v0, $_0019($a1)
                mem.WriteU8(c.A1 + 0xd, (byte)(c.V0));  // sb          $v0, $_000D($a1)
                c.V0 = 0x52;  // addiu       $v0, $zero, $0052
                mem.WriteU8(c.A1 + 0x24, (byte)(0));  // sb          $zero, $_0024($a1)
                mem.WriteU8(c.A1 + 0xc, (byte)(0));  // sb          $zero, $_000C($a1)
                mem.WriteU8(c.A1 + 0x31, (byte)(c.V0));  // sb          $v0, $_0031($a1)
                mem.WriteU8(c.A1 + 0x25, (byte)(c.V0));  // sb          $v0, $_0025($a1)
                c.V0 = mem.ReadU16(c.S2 + 0x24);  // lhu         $v0, $_0024($s2)
                c.V1 = 8;  // addiu       $v1, $zero, $0008
                mem.WriteU16(c.A1 + 0x32, (ushort)(c.V1));  // sh          $v1, $_0032($a1)
                c.V0 = (uint)(c.V0 - 0x2);  // addiu       $v0, $v0, $FFFE
                mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));  // sh          $v0, $_0026($a1)
                goto L17;
                // Calls func_801CE23C with 2 once bit 0 of the RNO4_UnkCollisionFunc3 result for
                // 0x801823EC is set.
                L1:
                c.A0 = 0x80180000;  // lui         $a0, $8018
                c.A0 += 0x23EC;  // addiu       $a0, $a0, $23EC
                c.RA = 0x801D7260;
                RNO4_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 0x1;  // andi        $v0, $v0, $0001
                if (c.V0 == 0)
                {
                    goto L17;
                }

                c.A0 = 2;  // addiu       $a0, $zero, $0002
                c.RA = 0x801D7274;
                func_801CE23C(c, m);
                goto L17;
                L2:
                c.A0 = 0x80180000;  // lui         $a0, $8018
                c.A0 += 0x250C;  // addiu       $a0, $a0, $250C
                c.A1 = c.S2;  // addu        $a1, $zero, $s2
                c.RA = 0x801D728C;
                RNO4_AnimateEntity(c, m);
                c.RA = 0x801D7294;
                RNO4_GetDistanceToPlayerX(c, m);
                // Signed compare; a distance under 0xA0 clears 0x3C and calls func_801CE23C with
                // 3.
                c.V0 = (uint)((int)(c.V0) < 0xA0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.S2 + 0x3c, (ushort)(0));  // sh          $zero, $_003C($s2)
                    c.A0 = 3;  // addiu       $a0, $zero, $0003
                    c.RA = 0x801D72AC;
                    func_801CE23C(c, m);
                }

                // The flag check comes after the distance test, so a close player with 0x100 set
                // gets both in one frame; without 0x100 the entity stays.
                c.V0 = mem.ReadU32(c.S2 + 0x34);  // lw          $v0, $_0034($s2)
                c.V0 = (uint)(c.V0 & 0x100);
                if (c.V0 == 0)
                {
                    goto L17;
                }

                // Same slot range as in L15. A spawned entity gets 0x30 = 0 and 0x6 minus 4, and
                // this entity is destroyed after sound 0x693 whether or not a slot was free.
                c.A0 = 0x80080000;  // lui         $a0, $8008
                c.A0 -= 0x27A8;  // addiu       $a0, $a0, $D858
                c.A1 = c.A0 + 0x1780;  // addiu       $a1, $a0, $1780
                c.RA = 0x801D72D0;
                RNO4_AllocEntity(c, m);
                c.S0 = (uint)c.V0;  // addu        $s0, $zero, $v0
                if (c.S0 == 0)
                {
                    c.A0 = 2;  // addiu       $a0, $zero, $0002
                }
                else
                {
                    c.A0 = 2;  // addiu       $a0, $zero, $0002
                    c.A1 = c.S2;  // addu        $a1, $zero, $s2
                    c.A2 = c.S0;  // addu        $a2, $zero, $s0
                    c.RA = 0x801D72E8;
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x6);  // lhu         $v0, $_0006($s0)
                    mem.WriteU16(c.S0 + 0x30, (ushort)(0));  // sh          $zero, $_0030($s0)
                    c.V0 = (uint)(c.V0 - 0x4);  // addiu       $v0, $v0, $FFFC
                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));  // sh          $v0, $_0006($s0)
                }

                c.A0 = 0x693;  // addiu       $a0, $zero, $0693
                c.RA = 0x801D7300;
                RNO4_PlaySfxPositional(c, m);
                goto L16;
                // A3 is cleared before the substep table (0x801C4710), so each substep starts its
                // count from zero. Substeps 5 and up go straight to L17.
                L3:
                c.A0 = 0x80180000;  // lui         $a0, $8018
                c.A0 += 0x2518;  // addiu       $a0, $a0, $2518
                c.A1 = c.S2;  // addu        $a1, $zero, $s2
                c.RA = 0x801D7318;
                RNO4_AnimateEntity(c, m);
                c.V1 = mem.ReadU16(c.S2 + 0x2e);  // lhu         $v1, $_002E($s2)
                c.V0 = (uint)((int)(c.V1) < 5 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A3 = 0;  // addu        $a3, $zero, $zero
                    goto L17;
                }

                c.A3 = 0;  // addu        $a3, $zero, $zero
                c.V0 = (uint)(c.V1 << 2);  // sll         $v0, $v1, 2
                c.At = 0x801C0000;  // lui         $at, $801C
                c.At += c.V0;  // addu        $at, $at, $v0
                c.V0 = mem.ReadU32(c.At + 0x4710);  // lw          $v0, $_4710($at)
                target = c.V0;
                if (target <= 0x801D7418)
                {
                    if (target == 0x801D7348)
                    {
                        goto L4;
                    }

                    if (target == 0x801D7418)
                    {
                        goto L5;
                    }
                }
                else
                {
                    if (target == 0x801D74C8)
                    {
                        goto L6;
                    }

                    if (target == 0x801D750C)
                    {
                        goto L7;
                    }

                    if (target == 0x801D7804)
                    {
                        goto L17;
                    }
                }

                Dispatcher.Call(c, m, c.V0);
                return;
                L4:
                c.V0 = mem.ReadU16(c.S2 + 0x84);  // lhu         $v0, $_0084($s2)
                c.V0 = (uint)(c.V0 + 0x2);  // addiu       $v0, $v0, $0002
                mem.WriteU16(c.S2 + 0x84, (ushort)(c.V0));  // sh          $v0, $_0084($s2)
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V0) < 0x39 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x38;  // addiu       $v0, $zero, $0038
                }
                else
                {
                    c.V0 = 0x38;  // addiu       $v0, $zero, $0038
                    mem.WriteU16(c.S2 + 0x84, (ushort)(c.V0));  // sh          $v0, $_0084($s2)
                    c.A3 = (uint)(c.A3 + 0x1);  // addiu       $a3, $a3, $0001
                }

                c.V0 = mem.ReadU16(c.S2 + 0x86);  // lhu         $v0, $_0086($s2)
                c.V0 = (uint)(c.V0 + 0x2);  // addiu       $v0, $v0, $0002
                mem.WriteU16(c.S2 + 0x86, (ushort)(c.V0));  // sh          $v0, $_0086($s2)
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V0) < 0x23 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
                }
                else
                {
                    c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
                    c.V0 = 0x22;  // addiu       $v0, $zero, $0022
                    mem.WriteU16(c.S2 + 0x86, (ushort)(c.V0));  // sh          $v0, $_0086($s2)
                    c.A3 = (uint)(c.A3 + 0x1);  // addiu       $a3, $a3, $0001
                }

                c.T0 = 2;  // addiu       $t0, $zero, $0002
                c.A1 = mem.ReadU32(c.S2 + 0x7c);  // lw          $a1, $_007C($s2)
                c.S1 = (uint)(short)(mem.ReadU16(c.S2 + 0x2));  // lh          $s1, $_0002($s2)
                c.A0 = (uint)(short)(mem.ReadU16(c.S2 + 0x6));  // lh          $a0, $_0006($s2)
                c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x86));  // lh          $v0, $_0086($s2)
                c.A2 = c.S1;  // addu        $a2, $zero, $s1
                c.V1 = (uint)(c.A0 - c.V0);  // subu        $v1, $a0, $v0
                // S3 runs -1 then 1, so the two records get mirrored spans: 0x14 and 0x2C land at
                // 0x2 minus 0x84 for the first and 0x2 plus 0x84 for the second. With 0x2 = 100
                // and 0x84 = 0x38 these are 44 and 156.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x20, (ushort)(c.A2));  // sh          $a2, $_0020($a1)
                    mem.WriteU16(c.A1 + 0x8, (ushort)(c.A2));  // sh          $a2, $_0008($a1)
                    c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x84));  // lh          $v0, $_0084($s2)
                    long product = (long)(int)(c.V0) * (int)(c.S3);
                    c.LO = (uint)(product);
                    c.HI = (uint)(product >> 32);
                    mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));  // sh          $v1, $_0016($a1)
                    mem.WriteU16(c.A1 + 0xa, (ushort)(c.V1));  // sh          $v1, $_000A($a1)
                    c.V0 = c.LO;  // mflo        $v0
                    c.V0 = (uint)(c.S1 + c.V0);  // addu        $v0, $s1, $v0
                    mem.WriteU16(c.A1 + 0x2c, (ushort)(c.V0));  // sh          $v0, $_002C($a1)
                    mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));  // sh          $v0, $_0014($a1)
                    c.V0 = mem.ReadU16(c.S2 + 0x6);  // lhu         $v0, $_0006($s2)
                    c.S3 = (uint)(c.S3 + 0x2);  // addiu       $s3, $s3, $0002
                    mem.WriteU16(c.A1 + 0x32, (ushort)(c.T0));  // sh          $t0, $_0032($a1)
                    mem.WriteU16(c.A1 + 0x2e, (ushort)(c.V0));  // sh          $v0, $_002E($a1)
                    mem.WriteU16(c.A1 + 0x22, (ushort)(c.V0));  // sh          $v0, $_0022($a1)
                    c.V0 = (uint)((int)(c.S3) < 2 ? 1 : 0);
                    c.A1 = mem.ReadU32(c.A1);  // lw          $a1, $_0000($a1)
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.V0 = 2;  // addiu       $v0, $zero, $0002
                }

                c.V0 = 2;  // addiu       $v0, $zero, $0002
                goto L13;
                // The third record spans 0x2 minus 0x88 to 0x2 plus 0x88, with 0x88 growing by 2 a
                // frame up to 0xC. Its 0x16 and 0xA sit 0x8A below 0x6, with 0x8A growing toward
                // 0x22.
                L5:
                c.V0 = mem.ReadU16(c.S2 + 0x88);  // lhu         $v0, $_0088($s2)
                c.V0 = (uint)(c.V0 + 0x2);  // addiu       $v0, $v0, $0002
                mem.WriteU16(c.S2 + 0x88, (ushort)(c.V0));  // sh          $v0, $_0088($s2)
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V0) < 0xD ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0xC;  // addiu       $v0, $zero, $000C
                }
                else
                {
                    c.V0 = 0xC;  // addiu       $v0, $zero, $000C
                    mem.WriteU16(c.S2 + 0x88, (ushort)(c.V0));  // sh          $v0, $_0088($s2)
                    c.A3 = (uint)(c.A3 + 0x1);  // addiu       $a3, $a3, $0001
                }

                c.V0 = mem.ReadU16(c.S2 + 0x8a);  // lhu         $v0, $_008A($s2)
                c.V0 = (uint)(c.V0 + 0x2);  // addiu       $v0, $v0, $0002
                mem.WriteU16(c.S2 + 0x8a, (ushort)(c.V0));  // sh          $v0, $_008A($s2)
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)(c.V0) < 0x23 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x22;  // addiu       $v0, $zero, $0022
                }
                else
                {
                    c.V0 = 0x22;  // addiu       $v0, $zero, $0022
                    mem.WriteU16(c.S2 + 0x8a, (ushort)(c.V0));  // sh          $v0, $_008A($s2)
                    c.A3 = (uint)(c.A3 + 0x1);  // addiu       $a3, $a3, $0001
                }

                c.A1 = mem.ReadU32(c.S2 + 0x80);  // lw          $a1, $_0080($s2)
                c.S1 = (uint)(short)(mem.ReadU16(c.S2 + 0x2));  // lh          $s1, $_0002($s2)
                c.V1 = (uint)(short)(mem.ReadU16(c.S2 + 0x6));  // lh          $v1, $_0006($s2)
                c.V0 = mem.ReadU16(c.S2 + 0x88);  // lhu         $v0, $_0088($s2)
                c.A0 = (uint)(short)(mem.ReadU16(c.S2 + 0x8a));  // lh          $a0, $_008A($s2)
                c.V0 = (uint)(c.S1 - c.V0);  // subu        $v0, $s1, $v0
                mem.WriteU16(c.A1 + 0x20, (ushort)(c.V0));  // sh          $v0, $_0020($a1)
                mem.WriteU16(c.A1 + 0x8, (ushort)(c.V0));  // sh          $v0, $_0008($a1)
                c.V0 = mem.ReadU16(c.S2 + 0x88);  // lhu         $v0, $_0088($s2)
                c.V1 = (uint)(c.V1 - c.A0);  // subu        $v1, $v1, $a0
                mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));  // sh          $v1, $_0016($a1)
                mem.WriteU16(c.A1 + 0xa, (ushort)(c.V1));  // sh          $v1, $_000A($a1)
                c.V0 = (uint)(c.V0 + c.S1);  // addu        $v0, $v0, $s1
                mem.WriteU16(c.A1 + 0x2c, (ushort)(c.V0));  // sh          $v0, $_002C($a1)
                mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));  // sh          $v0, $_0014($a1)
                c.V1 = mem.ReadU16(c.S2 + 0x6);  // lhu         $v1, $_0006($s2)
                c.V0 = 2;  // addiu       $v0, $zero, $0002
                mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));  // sh          $v0, $_0032($a1)
                c.V0 = 2;  // addiu       $v0, $zero, $0002
                mem.WriteU16(c.A1 + 0x2e, (ushort)(c.V1));  // sh          $v1, $_002E($a1)
                mem.WriteU16(c.A1 + 0x22, (ushort)(c.V1));  // sh          $v1, $_0022($a1)
                goto L13;
                // The child is built in the slot 0xBC bytes after this entity, so 0xBE, 0xC2, 0xD0
                // and 0xE0 are the child's 0x2, 0x6, 0x14 and 0x24. It gets this entity's 0x2, its
                // 0x6 minus 0x1B, bit 0 of RNO4_GetSideToPlayer and its 0x24.
                L6:
                c.A0 = 0x44;  // addiu       $a0, $zero, $0044
                c.A1 = c.S2 + 0xBC;  // addiu       $a1, $s2, $00BC
                c.RA = 0x801D74D4;
                RNO4_CreateEntityFromCurrentEntity(c, m);
                c.V0 = mem.ReadU16(c.S2 + 0x6);  // lhu         $v0, $_0006($s2)
                c.V1 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v1, $_0002($s2)
                c.V0 = (uint)(c.V0 - 0x1B);  // addiu       $v0, $v0, $FFE5
                mem.WriteU16(c.S2 + 0xbe, (ushort)(c.V1));  // sh          $v1, $_00BE($s2)
                mem.WriteU16(c.S2 + 0xc2, (ushort)(c.V0));  // sh          $v0, $_00C2($s2)
                c.RA = 0x801D74EC;
                RNO4_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 0x1;  // andi        $v0, $v0, $0001
                mem.WriteU16(c.S2 + 0xd0, (ushort)(c.V0));  // sh          $v0, $_00D0($s2)
                c.V0 = mem.ReadU16(c.S2 + 0x2e);  // lhu         $v0, $_002E($s2)
                c.V1 = mem.ReadU16(c.S2 + 0x24);  // lhu         $v1, $_0024($s2)
                c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                mem.WriteU16(c.S2 + 0xe0, (ushort)(c.V1));  // sh          $v1, $_00E0($s2)
                mem.WriteU16(c.S2 + 0x2e, (ushort)(c.V0));  // sh          $v0, $_002E($s2)
                goto L17;
                // Creates eight children with 0x45, in slots 0xBC apart starting at 0x178, which
                // is two strides on. S1 points at each child's 0x24 (0x178 + 0x24 = 0x19C), so S1
                // + 0xC is its 0x30. The 0x30 gets the index 0 to 7, and the 0x24 gets this
                // entity's 0x24 plus 1.
                L7:
                c.S0 = c.S2 + 0x178;  // addiu       $s0, $s2, $0178
                c.S3 = 0;  // addu        $s3, $zero, $zero
                c.S1 = c.S2 + 0x19C;  // addiu       $s1, $s2, $019C
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = 0x45;  // addiu       $a0, $zero, $0045
                    c.A1 = c.S0;  // addu        $a1, $zero, $s0
                    c.RA = 0x801D7524;
                    RNO4_CreateEntityFromCurrentEntity(c, m);
                    mem.WriteU16(c.S1 + 0xc, (ushort)(c.S3));  // sh          $s3, $_000C($s1)
                    c.S3 = (uint)(c.S3 + 1);  // addiu       $s3, $s3, $0001
                    c.V0 = mem.ReadU16(c.S2 + 0x24);  // lhu         $v0, $_0024($s2)
                    c.S0 = (uint)(c.S0 + 0xBC);  // addiu       $s0, $s0, $00BC
                    c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                    mem.WriteU16(c.S1, (ushort)(c.V0));  // sh          $v0, $_0000($s1)
                    c.V0 = (uint)((int)(c.S3) < 8 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S1 = (uint)(c.S1 + 0xBC);  // addiu       $s1, $s1, $00BC
                }

                c.S1 = (uint)(c.S1 + 0xBC);  // addiu       $s1, $s1, $00BC
                goto L14;
                L8:
                c.A0 = 0x80180000;  // lui         $a0, $8018
                c.A0 += 0x250C;  // addiu       $a0, $a0, $250C
                c.A1 = c.S2;  // addu        $a1, $zero, $s2
                c.RA = 0x801D7560;
                RNO4_AnimateEntity(c, m);
                goto L17;
                // A nonzero byte at 0x91 is cleared and restarts a 0x30-frame countdown in 0x8C.
                // While the countdown is nonzero the entity animates with 0x80182518 and the
                // countdown drops by 1 a frame.
                L9:
                c.V0 = mem.ReadU8(c.S2 + 0x91);  // lbu         $v0, $_0091($s2)
                if (c.V0 == 0)
                {
                    c.V0 = 0x30;  // addiu       $v0, $zero, $0030
                }
                else
                {
                    c.V0 = 0x30;  // addiu       $v0, $zero, $0030
                    mem.WriteU8(c.S2 + 0x91, (byte)(0));  // sb          $zero, $_0091($s2)
                    mem.WriteU16(c.S2 + 0x8c, (ushort)(c.V0));  // sh          $v0, $_008C($s2)
                }

                c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x8c));  // lh          $v0, $_008C($s2)
                if (c.V0 == 0)
                {
                    goto L17;
                }

                c.A0 = 0x80180000;  // lui         $a0, $8018
                c.A0 += 0x2518;  // addiu       $a0, $a0, $2518
                c.A1 = c.S2;  // addu        $a1, $zero, $s2
                c.RA = 0x801D75A0;
                RNO4_AnimateEntity(c, m);
                c.V0 = mem.ReadU16(c.S2 + 0x8c);  // lhu         $v0, $_008C($s2)
                c.V0 = (uint)(c.V0 - 0x1);  // addiu       $v0, $v0, $FFFF
                mem.WriteU16(c.S2 + 0x8c, (ushort)(c.V0));  // sh          $v0, $_008C($s2)
                goto L17;
                // Substep 0 clears 0x8E, moves to 1 and runs the substep-1 work in the same frame.
                // Substep 1 runs that work directly, 2 goes to L11, 3 goes to L15, and anything
                // else does nothing here. 0x2E is read unsigned, so below 2 means 0 or 1.
                L10:
                c.V1 = mem.ReadU16(c.S2 + 0x2e);  // lhu         $v1, $_002E($s2)
                c.V0 = 1;  // addiu       $v0, $zero, $0001
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L17;
                        }
                    }
                    else
                    {
                        c.V0 = 2;  // addiu       $v0, $zero, $0002
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;  // addiu       $v0, $zero, $0003
                            goto L11;
                        }

                        c.V0 = 3;  // addiu       $v0, $zero, $0003
                        if (c.V1 != c.V0)
                        {
                            goto L17;
                        }

                        goto L15;
                    }

                    c.V0 = mem.ReadU16(c.S2 + 0x2e);  // lhu         $v0, $_002E($s2)
                    mem.WriteU16(c.S2 + 0x8e, (ushort)(0));  // sh          $zero, $_008E($s2)
                    c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                    mem.WriteU16(c.S2 + 0x2e, (ushort)(c.V0));  // sh          $v0, $_002E($s2)
                }

                // Runs only when the low three bits of the word at 0x8003C998 are zero, one value
                // in eight.
                c.V0 = 0x80040000;  // lui         $v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 0x3668);  // lw          $v0, $C998($v0)
                c.V0 = (uint)(c.V0 & 0x7);
                if (c.V0 != 0)
                {
                    goto L17;
                }

                // 0x16 and every record's 0xE along the chain from 0x7C go up by 1 together. The
                // walk ends at a null link and is skipped when 0x7C is null.
                c.V0 = mem.ReadU16(c.S2 + 0x16);  // lhu         $v0, $_0016($s2)
                c.A1 = mem.ReadU32(c.S2 + 0x7c);  // lw          $a1, $_007C($s2)
                c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                if (c.A1 == 0)
                {
                    mem.WriteU16(c.S2 + 0x16, (ushort)(c.V0));  // sh          $v0, $_0016($s2)
                }
                else
                {
                    mem.WriteU16(c.S2 + 0x16, (ushort)(c.V0));  // sh          $v0, $_0016($s2)
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.A1 + 0xe);  // lhu         $v0, $_000E($a1)
                        c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                        mem.WriteU16(c.A1 + 0xe, (ushort)(c.V0));  // sh          $v0, $_000E($a1)
                        c.A1 = mem.ReadU32(c.A1);  // lw          $a1, $_0000($a1)
                    }
                    while (c.A1 != 0);
                }

                // The substep advances only when 0x16 is exactly 0x23A after the increment.
                c.V1 = mem.ReadU16(c.S2 + 0x16);  // lhu         $v1, $_0016($s2)
                c.V0 = 0x23A;  // addiu       $v0, $zero, $023A
                if (c.V1 != c.V0)
                {
                    goto L17;
                }

                goto L14;
                // 0x8C changes parity every frame, and the two mirrored records move only on odd
                // values. On even values A3 is still 0 before the third record's check, so the
                // count of 3 can only be reached on an odd frame.
                L11:
                c.V0 = mem.ReadU16(c.S2 + 0x8c);  // lhu         $v0, $_008C($s2)
                c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                mem.WriteU16(c.S2 + 0x8c, (ushort)(c.V0));  // sh          $v0, $_008C($s2)
                c.V0 = c.V0 & 0x1;  // andi        $v0, $v0, $0001
                if (c.V0 == 0)
                {
                    c.A3 = 0;  // addu        $a3, $zero, $zero
                }
                else
                {
                    c.A3 = 0;  // addu        $a3, $zero, $zero
                    c.A1 = mem.ReadU32(c.S2 + 0x7c);  // lw          $a1, $_007C($s2)
                    c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x84));  // lh          $v0, $_0084($s2)
                    c.S1 = (uint)(short)(mem.ReadU16(c.S2 + 0x2));  // lh          $s1, $_0002($s2)
                    // 0x84 steps down by 1 toward 0. A value that would go negative is stored as
                    // 0, and a 0 is left as it is.
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V0;  // addu        $v1, $zero, $v0
                    }
                    else
                    {
                        c.V1 = c.V0;  // addu        $v1, $zero, $v0
                        c.V0 = (uint)(c.V1 - 0x1);  // addiu       $v0, $v1, $FFFF
                        mem.WriteU16(c.S2 + 0x84, (ushort)(c.V0));  // sh          $v0, $_0084($s2)
                        c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                        if ((int)(c.V0) >= 0)
                        {
                            c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
                            goto L12;
                        }

                        c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
                        mem.WriteU16(c.S2 + 0x84, (ushort)(0));  // sh          $zero, $_0084($s2)
                    }

                    c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
                    L12:
                    c.A0 = 8;  // addiu       $a0, $zero, $0008
                    // For each record (S3 = -1, then 1), 0x14 is set (0x84 + 0x38) / 2 from 0x2
                    // and 0x2C is set 0x84 from 0x2. The halving rounds toward zero because the
                    // sign bit is added before the shift. With 0x84 = 0x10 the offsets are 36 and
                    // 16.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x84));  // lh          $v0, $_0084($s2)
                        c.V0 = (uint)(c.V0 + 0x38);  // addiu       $v0, $v0, $0038
                        c.V1 = c.V0 >> 31;
                        c.V0 = (uint)(c.V0 + c.V1);  // addu        $v0, $v0, $v1
                        c.V0 = (uint)((int)(c.V0) >> 1);
                        long product = (long)(int)(c.V0) * (int)(c.S3);
                        c.LO = (uint)(product);
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;  // mflo        $v0
                        c.V0 = (uint)(c.S1 + c.V0);  // addu        $v0, $s1, $v0
                        mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));  // sh          $v0, $_0014($a1)
                        c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x84));  // lh          $v0, $_0084($s2)
                        long product2 = (long)(int)(c.V0) * (int)(c.S3);
                        c.LO = (uint)(product2);
                        c.HI = (uint)(product2 >> 32);
                        // 0x16 and 0xA rise by 1 on each pass. Once the record's 0x22 is below the
                        // new 0x16 (both compared as signed 16-bit), 0x32 becomes 8 and the record
                        // counts toward A3.
                        c.V1 = mem.ReadU16(c.A1 + 0x16);  // lhu         $v1, $_0016($a1)
                        c.V1 = (uint)(c.V1 + 0x1);  // addiu       $v1, $v1, $0001
                        mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));  // sh          $v1, $_0016($a1)
                        c.V0 = mem.ReadU16(c.A1 + 0xa);  // lhu         $v0, $_000A($a1)
                        c.V1 = (uint)(c.V1 << 16);  // sll         $v1, $v1, 16
                        c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                        mem.WriteU16(c.A1 + 0xa, (ushort)(c.V0));  // sh          $v0, $_000A($a1)
                        c.V0 = c.LO;  // mflo        $v0
                        c.V0 = (uint)(c.S1 + c.V0);  // addu        $v0, $s1, $v0
                        mem.WriteU16(c.A1 + 0x2c, (ushort)(c.V0));  // sh          $v0, $_002C($a1)
                        c.V0 = (uint)(short)(mem.ReadU16(c.A1 + 0x22));  // lh          $v0, $_0022($a1)
                        c.V1 = (uint)((int)(c.V1) >> 16);
                        c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.S3 = (uint)(c.S3 + 0x2);  // addiu       $s3, $s3, $0002
                        }
                        else
                        {
                            c.S3 = (uint)(c.S3 + 0x2);  // addiu       $s3, $s3, $0002
                            mem.WriteU16(c.A1 + 0x32, (ushort)(c.A0));  // sh          $a0, $_0032($a1)
                            c.A3 = (uint)(c.A3 + 0x1);  // addiu       $a3, $a3, $0001
                        }

                        c.A1 = mem.ReadU32(c.A1);  // lw          $a1, $_0000($a1)
                        c.V0 = (uint)((int)(c.S3) < 2 ? 1 : 0);
                    }
                    while (c.V0 != 0);
                }

                // The third record gets the same step and check on every frame, whatever the
                // parity of 0x8C.
                c.A1 = mem.ReadU32(c.S2 + 0x80);  // lw          $a1, $_0080($s2)
                c.V0 = mem.ReadU16(c.A1 + 0x16);  // lhu         $v0, $_0016($a1)
                c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                c.V1 = c.V0;  // addu        $v1, $zero, $v0
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));  // sh          $v1, $_0016($a1)
                mem.WriteU16(c.A1 + 0xa, (ushort)(c.V1));  // sh          $v1, $_000A($a1)
                c.V1 = (uint)(short)(mem.ReadU16(c.A1 + 0x22));  // lh          $v1, $_0022($a1)
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V1 = (uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0);
                if (c.V1 == 0)
                {
                    c.V0 = 8;  // addiu       $v0, $zero, $0008
                }
                else
                {
                    c.V0 = 8;  // addiu       $v0, $zero, $0008
                    mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));  // sh          $v0, $_0032($a1)
                    c.A3 = (uint)(c.A3 + 0x1);  // addiu       $a3, $a3, $0001
                }

                c.V0 = 3;  // addiu       $v0, $zero, $0003
                // V0 holds how many parts must be capped or finished: 2 from the L4 and L5 blocks,
                // 3 from L11. With fewer in A3 the substep stays as it is this frame.
                L13:
                if (c.A3 != c.V0)
                {
                    goto L17;
                }

                L14:
                c.V0 = mem.ReadU16(c.S2 + 0x2e);  // lhu         $v0, $_002E($s2)
                c.V0 = (uint)(c.V0 + 0x1);  // addiu       $v0, $v0, $0001
                mem.WriteU16(c.S2 + 0x2e, (ushort)(c.V0));  // sh          $v0, $_002E($s2)
                goto L17;
                // Spawns a follow-up entity in the slot range A0 = 0x8007D858 to A0 + 0x1780. When
                // no slot is free the setup is skipped, but the sound, the respawn block and the
                // destroy still run.
                L15:
                c.A0 = 0x80080000;  // lui         $a0, $8008
                c.A0 -= 0x27A8;  // addiu       $a0, $a0, $D858
                c.A1 = c.A0 + 0x1780;  // addiu       $a1, $a0, $1780
                c.RA = 0x801D77B8;
                RNO4_AllocEntity(c, m);
                c.S0 = (uint)c.V0;  // addu        $s0, $zero, $v0
                if (c.S0 == 0)
                {
                    c.A0 = 2;  // addiu       $a0, $zero, $0002
                }
                else
                {
                    c.A0 = 2;  // addiu       $a0, $zero, $0002
                    c.A1 = c.S2;  // addu        $a1, $zero, $s2
                    c.A2 = c.S0;  // addu        $a2, $zero, $s0
                    c.RA = 0x801D77D0;
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x6);  // lhu         $v0, $_0006($s0)
                    c.V1 = 2;  // addiu       $v1, $zero, $0002
                    mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));  // sh          $v1, $_0030($s0)
                    c.V0 = (uint)(c.V0 - 0xC);  // addiu       $v0, $v0, $FFF4
                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));  // sh          $v0, $_0006($s0)
                }

                c.A0 = 0x655;  // addiu       $a0, $zero, $0655
                c.RA = 0x801D77EC;
                RNO4_PlaySfxPositional(c, m);
                c.A0 = c.S2;  // addu        $a0, $zero, $s2
                c.RA = 0x801D77F4;
                RNO4_PreventEntityFromRespawning(c, m);
                L16:
                c.A0 = c.S2;  // addu        $a0, $zero, $s2
                c.RA = 0x801D77FC;
                DestroyEntity_rno4(c, m);
                goto L18;
            }

            // Shared tail, run on every frame the entity is not destroyed. While 0x8E is nonzero
            // the mirrored records and the third record sway around 0x2, and 0x8E counts down.
            L17:
            c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 0x8e));  // lh          $v0, $_008E($s2)
            if (c.V0 == 0)
            {
                c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
            }
            else
            {
                c.S3 = 0xFFFFFFFF;  // addiu       $s3, $zero, $FFFF
                // The angle at 0x1E advances by 0x180 a frame; rcos and rsin take the value from
                // before the add, sign-extended.
                c.V0 = mem.ReadU16(c.S2 + 0x1e);  // lhu         $v0, $_001E($s2)
                c.S0 = (uint)(c.V0 << 16);  // sll         $s0, $v0, 16
                c.S0 = (uint)((int)(c.S0) >> 16);
                c.A0 = c.S0;  // addu        $a0, $zero, $s0
                c.V0 = (uint)(c.V0 + 0x180);  // addiu       $v0, $v0, $0180
                mem.WriteU16(c.S2 + 0x1e, (ushort)(c.V0));  // sh          $v0, $_001E($s2)
                c.RA = 0x801D7834;
                SoTN_main.rcos(c, m);
                // Scaled by 3 and shifted right by 12; with 4096 standing for 1.0 in rcos and
                // rsin, S1 and A0 lie in -3..3.
                c.V1 = (uint)(c.V0 << 1);  // sll         $v1, $v0, 1
                c.V1 = (uint)(c.V1 + c.V0);  // addu        $v1, $v1, $v0
                c.S1 = (uint)((int)(c.V1) >> 12);
                c.A0 = c.S0;  // addu        $a0, $zero, $s0
                c.RA = 0x801D7848;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(c.V0 << 1);  // sll         $v1, $v0, 1
                c.V1 = (uint)(c.V1 + c.V0);  // addu        $v1, $v1, $v0
                c.A0 = (uint)((int)(c.V1) >> 12);
                // A2 and A3 start at the first record's offsets and step by 2 * T0 and 2 * A0 to
                // give the mirrored second ones. With S1 = 3, 0x14 lands at 0x2 - 59 and then 0x2
                // + 59. 0x16 lands at 0x6 - 0x22 - A0 and then 0x6 - 0x22 + A0.
                c.V0 = (uint)(0x00000000 - c.A0);  // subu        $v0, $zero, $a0
                c.A3 = (uint)(c.V0 - 0x22);  // addiu       $a3, $v0, $FFDE
                c.T0 = (uint)(c.S1 + 0x38);  // addiu       $t0, $s1, $0038
                c.A2 = (uint)(0x00000000 - c.T0);  // subu        $a2, $zero, $t0
                c.A1 = mem.ReadU32(c.S2 + 0x7c);  // lw          $a1, $_007C($s2)
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v0, $_0002($s2)
                    c.S3 = (uint)(c.S3 + 0x2);  // addiu       $s3, $s3, $0002
                    c.V0 = (uint)(c.V0 + c.A2);  // addu        $v0, $v0, $a2
                    mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));  // sh          $v0, $_0014($a1)
                    c.V0 = (uint)(c.T0 << 1);  // sll         $v0, $t0, 1
                    c.A2 = (uint)(c.A2 + c.V0);  // addu        $a2, $a2, $v0
                    c.V1 = mem.ReadU16(c.S2 + 0x6);  // lhu         $v1, $_0006($s2)
                    c.V0 = (uint)(c.A0 << 1);  // sll         $v0, $a0, 1
                    c.V1 = (uint)(c.V1 + c.A3);  // addu        $v1, $v1, $a3
                    c.A3 = (uint)(c.A3 + c.V0);  // addu        $a3, $a3, $v0
                    c.V0 = (uint)((int)(c.S3) < 2 ? 1 : 0);
                    mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));  // sh          $v1, $_0016($a1)
                    c.A1 = mem.ReadU32(c.A1);  // lw          $a1, $_0000($a1)
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.V0 = c.S1 >> 31;
                }

                // S1 is halved toward zero by adding its sign bit first: -3 gives -1 and 3 gives
                // 1.
                c.V0 = c.S1 >> 31;
                c.V0 = (uint)(c.S1 + c.V0);  // addu        $v0, $s1, $v0
                c.S1 = (uint)((int)(c.V0) >> 1);
                c.V0 = mem.ReadU16(c.S2 + 0x8e);  // lhu         $v0, $_008E($s2)
                c.A1 = mem.ReadU32(c.S2 + 0x80);  // lw          $a1, $_0080($s2)
                c.V0 = (uint)(c.V0 - 0x1);  // addiu       $v0, $v0, $FFFF
                mem.WriteU16(c.S2 + 0x8e, (ushort)(c.V0));  // sh          $v0, $_008E($s2)
                // When 0x8E reaches 0 in its low 16 bits, the third record is set back to 0x2 ± 12
                // and the child's 0x2 (at 0xBE) to 0x2, and the frame ends. Otherwise both are
                // shifted by S1.
                c.V0 = (uint)(c.V0 << 16);  // sll         $v0, $v0, 16
                if (c.V0 != 0)
                {
                    c.V1 = (uint)(c.S1 - 0xC);  // addiu       $v1, $s1, $FFF4
                }
                else
                {
                    c.V1 = (uint)(c.S1 - 0xC);  // addiu       $v1, $s1, $FFF4
                    c.V0 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v0, $_0002($s2)
                    c.V1 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v1, $_0002($s2)
                    c.V0 = (uint)(c.V0 - 0xC);  // addiu       $v0, $v0, $FFF4
                    mem.WriteU16(c.S2 + 0xbe, (ushort)(c.V1));  // sh          $v1, $_00BE($s2)
                    mem.WriteU16(c.A1 + 0x8, (ushort)(c.V0));  // sh          $v0, $_0008($a1)
                    c.V0 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v0, $_0002($s2)
                    c.V0 = (uint)(c.V0 + 0xC);  // addiu       $v0, $v0, $000C
                    mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));  // sh          $v0, $_0014($a1)
                    goto L18;
                }

                c.V0 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v0, $_0002($s2)
                c.V0 = (uint)(c.V0 + c.V1);  // addu        $v0, $v0, $v1
                mem.WriteU16(c.A1 + 0x8, (ushort)(c.V0));  // sh          $v0, $_0008($a1)
                c.V0 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v0, $_0002($s2)
                c.V1 = (uint)(c.S1 + 0xC);  // addiu       $v1, $s1, $000C
                c.V0 = (uint)(c.V0 + c.V1);  // addu        $v0, $v0, $v1
                mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));  // sh          $v0, $_0014($a1)
                c.V0 = mem.ReadU16(c.S2 + 0x2);  // lhu         $v0, $_0002($s2)
                c.V0 = (uint)(c.V0 + c.S1);  // addu        $v0, $v0, $s1
                mem.WriteU16(c.S2 + 0xbe, (ushort)(c.V0));  // sh          $v0, $_00BE($s2)
            }

            L18:
            c.RA = mem.ReadU32(c.SP + 0x28);  // lw          $ra, $_0028($sp)
            c.S3 = mem.ReadU32(c.SP + 0x24);  // lw          $s3, $_0024($sp)
            c.S2 = mem.ReadU32(c.SP + 0x20);  // lw          $s2, $_0020($sp)
            c.S1 = mem.ReadU32(c.SP + 0x1c);  // lw          $s1, $_001C($sp)
            c.S0 = mem.ReadU32(c.SP + 0x18);  // lw          $s0, $_0018($sp)
            c.SP += 0x30;
            return;
        }
    }
}
