using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rwrp
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RWRP_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory ps = (PSMemory)m;
            // The frame is 0x40 bytes. SP+0x10 is the T1 spill slot, and SP+0x18 through SP+0x3C
            // hold the saved S0–S7, FP and RA. The epilogue must restore the same slots and add
            // back 0x40.
            c.SP -= 0x00000040u;                                    //addiu       $sp, $sp, -0x40
            ps.WriteU32(c.SP + 0x0000001Cu, c.S1);                  //sw          $s1, 0x1C($sp)
            // S1 holds the entity pointer for the whole method, and every +offset is relative to
            // it. It is a saved register, so calls keep it intact.
            c.S1 = c.A0;                                            //or          $s1, $a0, $zero
            ps.WriteU32(c.SP + 0x0000003Cu, c.RA);                  //sw          $ra, 0x3C($sp)
            ps.WriteU32(c.SP + 0x00000038u, c.FP);                  //sw          $fp, 0x38($sp)
            ps.WriteU32(c.SP + 0x00000034u, c.S7);                  //sw          $s7, 0x34($sp)
            ps.WriteU32(c.SP + 0x00000030u, c.S6);                  //sw          $s6, 0x30($sp)
            ps.WriteU32(c.SP + 0x0000002Cu, c.S5);                  //sw          $s5, 0x2C($sp)
            ps.WriteU32(c.SP + 0x00000028u, c.S4);                  //sw          $s4, 0x28($sp)
            ps.WriteU32(c.SP + 0x00000024u, c.S3);                  //sw          $s3, 0x24($sp)
            ps.WriteU32(c.SP + 0x00000020u, c.S2);                  //sw          $s2, 0x20($sp)
            ps.WriteU32(c.SP + 0x00000018u, c.S0);                  //sw          $s0, 0x18($sp)
            // The step is the halfword at +0x2C. Values 0–5 go through the table. The test is
            // unsigned, so any other value skips every step body and runs only the shared tail,
            // with V1 = step.
            c.V1 = ps.ReadU16(c.S1 + 0x0000002Cu);                  //lhu         $v1, 0x2C($s1)
            c.V0 = c.V1 < 0x00000006u ? 1u : 0u;                    //sltiu       $v0, $v1, 0x6
            if (c.V0 == 0x00000000u)
            {
                c.V0 = c.V1 << 2;
                goto L_StepHandled;
            }
            c.V0 = c.V1 << 2;                                       //sll         $v0, $v1, 2
            c.At = 0x80180000u;                                     //lui         $at, 0x8018
            c.At = c.At + c.V0;                                     //addu        $at, $at, $v0
            // The table base is 0x80180000 - 0x7338 = 0x80178CC8, with one word per step. Example:
            // step 2 reads 0x80178CD0.
            c.V0 = ps.ReadU32(c.At - 0x00007338u);
            uint jumpTarget = c.V0;
            // Each decimal constant is the address named by a label: 2149108132 = 0x8018C9A4,
            // 2149108976 = 0x8018CCF0, 2149109372 = 0x8018CE7C, 2149109548 = 0x8018CF2C,
            // 2149109624 = 0x8018CF78, 2149109696 = 0x8018CFC0. A table word that matches none of
            // them is called through the dispatcher instead.
            if (jumpTarget <= 2149109372)
            {
                if (jumpTarget == 2149108132)
                {
                    goto L_8018C9A4;
                }
                if (jumpTarget == 2149108976)
                {
                    goto L_8018CCF0;
                }
                if (jumpTarget == 2149109372)
                {
                    goto L_8018CE7C;
                }
            }
            else
            {
                if (jumpTarget == 2149109548)
                {
                    goto L_8018CF2C;
                }
                if (jumpTarget == 2149109624)
                {
                    goto L_8018CF78;
                }
                if (jumpTarget == 2149109696)
                {
                    goto L_8018CFC0;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
L_8018C9A4:
            c.A0 = 0x80180000u;                                     //lui         $a0, 0x8018
            c.A0 = c.A0 + 1172;                                     //addiu       $a0, $a0, 0x494
            c.RA = 0x8018C9B4u;
            InitializeEntity_rwrp(c, m);
            c.V0 = 0x00000007u;                                     //addiu       $v0, $zero, 0x7
            // +0x54 = 7 and +0x56 = 1. A nonzero +0x56 selects the first tile set in the tail.
            ps.WriteU16(c.S1 + 0x00000054u, (UInt16)c.V0);          //sh          $v0, 0x54($s1)
            c.V0 = 0x00000001u;                                     //addiu       $v0, $zero, 0x1
            ps.WriteU16(c.S1 + 0x00000056u, (UInt16)c.V0);          //sh          $v0, 0x56($s1)
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU16(c.V0 + 0x000033FCu);
            c.V1 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v1, 0x30($s1)
            ps.WriteU16(c.S1 + 0x00000014u, 0);                     //sh          $zero, 0x14($s1)
            c.V0 = c.V0 - 32;                                       //addiu       $v0, $v0, -0x20
            // +0x24 = halfword at 0x800733FC minus 32. The same expression feeds +0x26 of every
            // entry below.
            ps.WriteU16(c.S1 + 0x00000024u, (UInt16)c.V0);          //sh          $v0, 0x24($s1)
            c.V0 = ps.ReadU16(c.S1 + 0x00000006u);                  //lhu         $v0, 0x6($s1)
            c.V1 = c.V1 & 0x00000100u;                              //andi        $v1, $v1, 0x100
            c.V0 = c.V0 + 31;                                       //addiu       $v0, $v0, 0x1F
            // Both branches add 31 to +6; only +0x86 differs. It is 4 when bit 0x100 of +0x30 is
            // clear and 0xFFFC (-4 as a halfword) when set. +0x86 is added to +2 here and
            // subtracted again in the tail.
            if (c.V1 == 0x00000000u)
            {
                ps.WriteU16(c.S1 + 0x00000006u, (UInt16)c.V0);
                c.V0 = 0x00000004u;
            }
            else
            {
                ps.WriteU16(c.S1 + 0x00000006u, (UInt16)c.V0);
                c.V0 = 0xFFFFFFFCu;
            }
            ps.WriteU16(c.S1 + 0x00000086u, (UInt16)c.V0);          //sh          $v0, 0x86($s1)
            c.V0 = ps.ReadU16(c.S1 + 0x00000002u);                  //lhu         $v0, 0x2($s1)
            c.V1 = ps.ReadU16(c.S1 + 0x00000086u);                  //lhu         $v1, 0x86($s1)
            c.A0 = 0x00000004u;                                     //addiu       $a0, $zero, 0x4
            c.V0 = c.V0 + c.V1;                                     //addu        $v0, $v0, $v1
            ps.WriteU16(c.S1 + 0x00000002u, (UInt16)c.V0);          //sh          $v0, 0x2($s1)
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x00000003u;                                     //addiu       $a1, $zero, 0x3
            c.RA = 0x8018CA28u;
            // This calls through the word at 0x8003C7B8 with A0 = 4 and A1 = 3. The result is
            // sign-extended from 16 bits and stored at +0x64 as the list index. 0xFFFF becomes -1,
            // which destroys the entity and leaves without touching any list.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;                                     //addiu       $v1, $zero, -0x1
            ps.WriteU32(c.S1 + 0x00000064u, c.V0);                  //sw          $v0, 0x64($s1)
            if (c.V0 == c.V1)
            {
                c.A0 = c.S1;
                c.RA = 0x8018CA44u;
                DestroyEntity_rwrp(c, m);
                goto L_Epilogue;
            }
            c.T0 = 0x80180000u;                                     //lui         $t0, 0x8018
            c.T0 = c.T0 + 2684;                                     //addiu       $t0, $t0, 0xA7C
            c.S2 = 0x00000000u;                                     //addu        $s2, $zero, $zero
            c.V1 = ps.ReadU32(c.S1 + 0x00000064u);                  //lw          $v1, 0x64($s1)
            c.A0 = ps.ReadU16(c.S1 + 0x00000006u);                  //lhu         $a0, 0x6($s1)
            c.V0 = c.V1 << 1;                                       //sll         $v0, $v1, 1
            c.V0 = c.V0 + c.V1;                                     //addu        $v0, $v0, $v1
            c.V0 = c.V0 << 2;                                       //sll         $v0, $v0, 2
            c.V0 = c.V0 + c.V1;                                     //addu        $v0, $v0, $v1
            c.V0 = c.V0 << 2;                                       //sll         $v0, $v0, 2
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;                                    //addiu       $v1, $v1, 0x6FEC
            // Entry address = index at +0x64 times 0x34, plus 0x80086FEC. The shifts and adds
            // build 52 * index as 3v, 12v, 13v, 52v. Example: index 2 gives 0x80086FEC + 0x68 =
            // 0x80087054. The same sequence is repeated before every list walk below, and all
            // copies must agree on the 0x34 stride and the base.
            c.S0 = c.V0 + c.V1;                                     //addu        $s0, $v0, $v1
            c.A3 = c.A0 - 31;                                       //addiu       $a3, $a0, -0x1F
            c.V0 = ps.ReadU32(c.S1 + 0x00000034u);                  //lw          $v0, 0x34($s1)
            c.V1 = 0x00800000u;                                     //lui         $v1, 0x80
            c.V0 = c.V0 | c.V1;                                     //or          $v0, $v0, $v1
            // Only bit 0x800000 of the word at +0x34 is set; the other bits are kept.
            ps.WriteU32(c.S1 + 0x00000034u, c.V0);                  //sw          $v0, 0x34($s1)
            if (c.S0 != 0x00000000u)
            {
                // After the +31 shift, A3 = +6 - 31 and A2 = +6 + 31 put the entry edges at the
                // spawn value of +6 and 62 beyond it.
                c.A2 = c.A0 + 31;                                   //addiu       $a2, $a0, 0x1F
                c.A1 = 0x0000007Fu;                                 //addiu       $a1, $zero, 0x7F
                // A0 runs 7 bytes ahead of T0, so A0-6 through A0 read bytes 1–7 of the same
                // 8-byte record. Both advance by 8 per entry.
                c.A0 = c.T0 + 7;                                    //addiu       $a0, $t0, 0x7
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Bytes 0–3 of each record go to +0x0C, +0x18, +0x24 and +0x30, and bytes 4–7
                    // go to +0x0D, +0x19, +0x25 and +0x31.
                    c.V0 = ps.ReadU8(c.T0 + 0);                     //lbu         $v0, 0x0($t0)
                    ps.WriteU8(c.S0 + 12, (byte)c.V0);              //sb          $v0, 0xC($s0)
                    c.V0 = ps.ReadU8(c.A0 - 6u);
                    ps.WriteU8(c.S0 + 24, (byte)c.V0);              //sb          $v0, 0x18($s0)
                    c.V0 = ps.ReadU8(c.A0 - 5u);
                    ps.WriteU8(c.S0 + 36, (byte)c.V0);              //sb          $v0, 0x24($s0)
                    c.V0 = ps.ReadU8(c.A0 - 4u);
                    ps.WriteU8(c.S0 + 48, (byte)c.V0);              //sb          $v0, 0x30($s0)
                    c.V0 = ps.ReadU8(c.A0 - 3u);
                    ps.WriteU8(c.S0 + 13, (byte)c.V0);              //sb          $v0, 0xD($s0)
                    c.V0 = ps.ReadU8(c.A0 - 2u);
                    ps.WriteU8(c.S0 + 25, (byte)c.V0);              //sb          $v0, 0x19($s0)
                    c.V0 = ps.ReadU8(c.A0 - 1u);
                    ps.WriteU8(c.S0 + 37, (byte)c.V0);              //sb          $v0, 0x25($s0)
                    c.V1 = ps.ReadU8(c.A0 + 0);                     //lbu         $v1, 0x0($a0)
                    c.V0 = 0x0000001Fu;                             //addiu       $v0, $zero, 0x1F
                    ps.WriteU16(c.S0 + 26, (UInt16)c.V0);           //sh          $v0, 0x1A($s0)
                    c.V0 = 0x00000198u;                             //addiu       $v0, $zero, 0x198
                    ps.WriteU16(c.S0 + 14, (UInt16)c.V0);           //sh          $v0, 0xE($s0)
                    ps.WriteU8(c.S0 + 49, (byte)c.V1);              //sb          $v1, 0x31($s0)
                    c.V0 = 0x80070000u;
                    c.V0 = ps.ReadU16(c.V0 + 0x000033FCu);
                    ps.WriteU16(c.S0 + 22, (UInt16)c.A3);           //sh          $a3, 0x16($s0)
                    ps.WriteU16(c.S0 + 10, (UInt16)c.A3);           //sh          $a3, 0xA($s0)
                    ps.WriteU16(c.S0 + 46, (UInt16)c.A2);           //sh          $a2, 0x2E($s0)
                    ps.WriteU16(c.S0 + 34, (UInt16)c.A2);           //sh          $a2, 0x22($s0)
                    c.V0 = c.V0 - 32;                               //addiu       $v0, $v0, -0x20
                    ps.WriteU16(c.S0 + 38, (UInt16)c.V0);           //sh          $v0, 0x26($s0)
                    if (c.S2 == 0x00000000u)
                    {
                        ps.WriteU16(c.S0 + 22, (UInt16)c.A3);       //sh          $a3, 0x16($s0)
                        ps.WriteU16(c.S0 + 10, (UInt16)c.A3);       //sh          $a3, 0xA($s0)
                        ps.WriteU16(c.S0 + 46, (UInt16)c.A2);       //sh          $a2, 0x2E($s0)
                        ps.WriteU16(c.S0 + 34, (UInt16)c.A2);       //sh          $a2, 0x22($s0)
                    }
                    c.V0 = 0x00000006u;                             //addiu       $v0, $zero, 0x6
                    ps.WriteU16(c.S0 + 50, (UInt16)c.V0);           //sh          $v0, 0x32($s0)
                    c.V0 = 0x00000002u;                             //addiu       $v0, $zero, 0x2
                    ps.WriteU8(c.S0 + 5, (byte)c.A1);               //sb          $a1, 0x5($s0)
                    ps.WriteU8(c.S0 + 6, (byte)c.A1);               //sb          $a1, 0x6($s0)
                    ps.WriteU8(c.S0 + 4, (byte)c.A1);               //sb          $a1, 0x4($s0)
                    ps.WriteU8(c.S0 + 17, (byte)c.A1);              //sb          $a1, 0x11($s0)
                    ps.WriteU8(c.S0 + 18, (byte)c.A1);              //sb          $a1, 0x12($s0)
                    ps.WriteU8(c.S0 + 16, (byte)c.A1);              //sb          $a1, 0x10($s0)
                    ps.WriteU8(c.S0 + 29, (byte)c.A1);              //sb          $a1, 0x1D($s0)
                    ps.WriteU8(c.S0 + 30, (byte)c.A1);              //sb          $a1, 0x1E($s0)
                    ps.WriteU8(c.S0 + 28, (byte)c.A1);              //sb          $a1, 0x1C($s0)
                    ps.WriteU8(c.S0 + 41, (byte)c.A1);              //sb          $a1, 0x29($s0)
                    ps.WriteU8(c.S0 + 42, (byte)c.A1);              //sb          $a1, 0x2A($s0)
                    ps.WriteU8(c.S0 + 40, (byte)c.A1);              //sb          $a1, 0x28($s0)
                    // Position 2 is hidden when bit 0x100 is clear, and position 1 when it is set.
                    // Position 0 and any positions beyond 2 stay visible.
                    if (c.S2 == c.V0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 0x00000030u);      //lhu         $v0, 0x30($s1)
                        c.V0 = c.V0 & 0x00000100u;                  //andi        $v0, $v0, 0x100
                        if (c.V0 == 0x00000000u)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 50);           //lhu         $v0, 0x32($s0)
                            c.V0 = c.V0 | 0x00000008u;              //ori         $v0, $v0, 0x8
                            ps.WriteU16(c.S0 + 50, (UInt16)c.V0);   //sh          $v0, 0x32($s0)
                        }
                    }
                    c.V0 = 0x00000001u;                             //addiu       $v0, $zero, 0x1
                    c.A0 = c.A0 + 8;                                //addiu       $a0, $a0, 0x8
                    if (c.S2 == c.V0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 0x00000030u);      //lhu         $v0, 0x30($s1)
                        c.V0 = c.V0 & 0x00000100u;                  //andi        $v0, $v0, 0x100
                        if (c.V0 != 0x00000000u)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 50);           //lhu         $v0, 0x32($s0)
                            c.V0 = c.V0 | 0x00000008u;              //ori         $v0, $v0, 0x8
                            ps.WriteU16(c.S0 + 50, (UInt16)c.V0);   //sh          $v0, 0x32($s0)
                        }
                    }
                    c.S2 = c.S2 + 1;                                //addiu       $s2, $s2, 0x1
                    c.S0 = ps.ReadU32(c.S0 + 0);                    //lw          $s0, 0x0($s0)
                    if (c.S0 == 0x00000000u)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 8;                                //addiu       $t0, $t0, 0x8
                }
                c.T0 = c.T0 + 8;                                    //addiu       $t0, $t0, 0x8
            }
            c.A0 = c.S1;                                            //or          $a0, $s1, $zero
            c.RA = 0x8018CBF4u;
            EntityIsNearPlayer_rwrp(c, m);
            // If the player is near at spawn, opening starts at once without the unlock check. The
            // call through the word at 0x8003C858 takes A0 = 0x642, A1 = 0x60, and A2 = -6 (bit
            // clear) or 6 (bit set).
            if (c.V0 != 0x00000000u)
            {
                c.V0 = ps.ReadU16(c.S1 + 0x00000030u);              //lhu         $v0, 0x30($s1)
                c.V0 = c.V0 & 0x00000100u;                          //andi        $v0, $v0, 0x100
                c.A0 = 0x00000642u;                                 //addiu       $a0, $zero, 0x642
                if (c.V0 == 0x00000000u)
                {
                    c.A1 = 0x00000060u;                             //addiu       $a1, $zero, 0x60
                    c.V0 = 0x80040000u;
                    c.V0 = ps.ReadU32(c.V0 - 0x37A8u);
                    c.A2 = 0xFFFFFFFAu;                             //addiu       $a2, $zero, -0x6
                    c.RA = 0x8018CC28u;
                    Dispatcher.Call(c, m, c.V0);
                    // Bit 0x100 is read again after the call. If it is still clear, the angle
                    // becomes 0x1000 and the second call is skipped. Otherwise the call with A2 =
                    // 6 runs and the angle becomes 0x800.
                    c.V0 = ps.ReadU16(c.S1 + 0x00000030u);          //lhu         $v0, 0x30($s1)
                    c.V1 = 0x00001000u;                             //addiu       $v1, $zero, 0x1000
                    c.V0 = c.V0 & 0x00000100u;                      //andi        $v0, $v0, 0x100
                    ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V1);  //sh          $v1, 0x84($s1)
                    if (c.V0 == 0x00000000u)
                    {
                        goto L_OpeningStarted;
                    }
                    c.A0 = 0x00000642u;                             //addiu       $a0, $zero, 0x642
                }
                c.A1 = 0x00000060u;                                 //addiu       $a1, $zero, 0x60
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0x00000006u;                                 //addiu       $a2, $zero, 0x6
                c.RA = 0x8018CC58u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x00000800u;                                 //addiu       $v0, $zero, 0x800
                ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);      //sh          $v0, 0x84($s1)
// Opening state: step 4, +0x56 = 0 (second tile set), word 0x800733E4 = 0, 0x80072EF4 = 0 and
// 0x80072EFC = 0x18.
L_OpeningStarted:
                c.V0 = 0x00000004u;                                 //addiu       $v0, $zero, 0x4
                ps.WriteU16(c.S1 + 0x0000002Cu, (UInt16)c.V0);      //sh          $v0, 0x2C($s1)
                c.V0 = 0x00000018u;                                 //addiu       $v0, $zero, 0x18
                ps.WriteU16(c.S1 + 0x00000056u, 0);                 //sh          $zero, 0x56($s1)
                c.At = 0x80070000u;
                ps.WriteU32(c.At + 0x000033E4u, 0x00000000u);
                c.At = 0x80070000u;
                ps.WriteU32(c.At + 0x00002EF4u, 0x00000000u);
                c.At = 0x80070000u;
                ps.WriteU32(c.At + 0x00002EFCu, c.V0);
                goto L_ReloadStep;
            }
            // If the player is not near at spawn, the angle is set to 0xC00 and at most the first
            // three entries are hidden. This path writes no step.
            c.V0 = 0x00000C00u;
            c.V1 = ps.ReadU32(c.S1 + 0x00000064u);                  //lw          $v1, 0x64($s1)
            ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);          //sh          $v0, 0x84($s1)
            c.V0 = c.V1 << 1;                                       //sll         $v0, $v1, 1
            c.V0 = c.V0 + c.V1;                                     //addu        $v0, $v0, $v1
            c.V0 = c.V0 << 2;                                       //sll         $v0, $v0, 2
            c.V0 = c.V0 + c.V1;                                     //addu        $v0, $v0, $v1
            c.V0 = c.V0 << 2;                                       //sll         $v0, $v0, 2
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;                                    //addiu       $v1, $v1, 0x6FEC
            c.S0 = c.V0 + c.V1;                                     //addu        $s0, $v0, $v1
            c.S2 = 0x00000000u;                                     //addu        $s2, $zero, $zero
            if (c.S0 == 0x00000000u)
            {
                goto L_ReloadStep;
            }
            c.V1 = 0x00000003u;                                     //addiu       $v1, $zero, 0x3
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S0 + 0x00000032u);              //lhu         $v0, 0x32($s0)
                c.S2 = c.S2 + 1;                                    //addiu       $s2, $s2, 0x1
                c.V0 = c.V0 | 0x00000008u;                          //ori         $v0, $v0, 0x8
                ps.WriteU16(c.S0 + 0x00000032u, (UInt16)c.V0);      //sh          $v0, 0x32($s0)
                // The walk stops after three entries even if the list is longer.
                if (c.S2 == c.V1)
                {
                    break;
                }
                c.S0 = ps.ReadU32(c.S0 + 0);                        //lw          $s0, 0x0($s0)
            } while (c.S0 != 0x00000000u);
            goto L_ReloadStep;
L_8018CCF0:
            c.S0 = 0x80070000u;
            c.S0 = ps.ReadU16(c.S0 + 0x000033ECu);
            c.RA = 0x8018CD00u;
            GetSideToPlayer_rwrp(c, m);
            // The step stays put only when both the halfword at 0x800733EC and GetSideToPlayer's
            // result equal 0x19. Any other combination goes on to the unlock check.
            c.V0 = c.S0 == c.V0 ? 0x00000019u : c.V0;
            if (c.V0 == 0x00000019u && c.S0 == 0x00000019u)
            {
                goto L_ReloadStep;
            }
            goto L_CheckUnlockState;
L_CheckUnlockState:
            c.V0 = 0x00000019u;
            c.V1 = 0x80070000u;
            // The door counts as unlocked when the halfword at 0x80073404 is 1, or when it is 0x19
            // and the word at 0x8003C9A0 is nonzero. Otherwise the step waits.
            c.V1 = ps.ReadU16(c.V1 + 0x00003404u);
            if (c.V1 == c.V0)
            {
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3660u);
                if (c.V0 != 0x00000000u)
                {
                    c.V0 = 0x00000001u;
                    goto L_DoorUnlocked;
                }
            }
            c.V0 = 0x00000001u;
            if (c.V1 != c.V0)
            {
                goto L_ReloadStep;
            }
// This uses the same two-call pattern as at spawn, but the angle at +0x84 keeps whatever value it
// already has.
L_DoorUnlocked:
            c.A0 = c.S1;                                            //or          $a0, $s1, $zero
            c.RA = 0x8018CD40u;
            EntityIsNearPlayer_rwrp(c, m);
            if (c.V0 == 0x00000000u)
            {
                goto L_ReloadStep;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            c.A0 = 0x00000642u;                                     //addiu       $a0, $zero, 0x642
            if (c.V0 == 0x00000000u)
            {
                c.A1 = 0x00000060u;                                 //addiu       $a1, $zero, 0x60
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFFFFFAu;                                 //addiu       $a2, $zero, -0x6
                c.RA = 0x8018CD74u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x00000030u);              //lhu         $v0, 0x30($s1)
                c.V0 = c.V0 & 0x00000100u;                          //andi        $v0, $v0, 0x100
                c.A0 = 0x00000642u;                                 //addiu       $a0, $zero, 0x642
                if (c.V0 == 0x00000000u)
                {
                    goto L_UnlockSoundDone;
                }
            }
            c.A1 = 0x00000060u;                                     //addiu       $a1, $zero, 0x60
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x37A8u);
            c.A2 = 0x00000006u;                                     //addiu       $a2, $zero, 0x6
            c.RA = 0x8018CDA0u;
            Dispatcher.Call(c, m, c.V0);
L_UnlockSoundDone:
            c.V0 = ps.ReadU32(c.S1 + 0x00000064u);                  //lw          $v0, 0x64($s1)
            c.V1 = c.V0 << 1;                                       //sll         $v1, $v0, 1
            c.V1 = c.V1 + c.V0;                                     //addu        $v1, $v1, $v0
            c.V1 = c.V1 << 2;                                       //sll         $v1, $v1, 2
            c.V1 = c.V1 + c.V0;                                     //addu        $v1, $v1, $v0
            c.V1 = c.V1 << 2;                                       //sll         $v1, $v1, 2
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;                                    //addiu       $v0, $v0, 0x6FEC
            c.S0 = c.V1 + c.V0;                                     //addu        $s0, $v1, $v0
            c.S2 = 0x00000000u;                                     //addu        $s2, $zero, $zero
            // Bit 8 is cleared on position 0 always, on position 1 when bit 0x100 is clear, and on
            // position 2 when it is set, which undoes the init hiding.
            if (c.S0 != 0x00000000u)
            {
                c.A0 = 0x00000001u;
                c.V1 = 0x00000002u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 0x00000030u);
                        c.V0 = c.V0 & 0x00000100u;
                        if (c.V0 == 0x00000000u)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 0x00000032u);
                            c.V0 = c.V0 & 0x0000FFF7u;
                            ps.WriteU16(c.S0 + 0x00000032u, (UInt16)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 0x00000030u);
                        c.V0 = c.V0 & 0x00000100u;
                        if (c.V0 != 0x00000000u)
                        {
                            c.V0 = ps.ReadU16(c.S0 + 0x00000032u);
                            c.V0 = c.V0 & 0x0000FFF7u;
                            ps.WriteU16(c.S0 + 0x00000032u, (UInt16)c.V0);
                        }
                    }
                    if (c.S2 == 0x00000000u)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 0x00000032u);
                        c.V0 = c.V0 & 0x0000FFF7u;
                        ps.WriteU16(c.S0 + 0x00000032u, (UInt16)c.V0);
                    }
                    c.S0 = ps.ReadU32(c.S0 + 0);
                    if (c.S0 == 0x00000000u)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // +0x56 = 0 switches the tail to the second tile set, and 0x80072EFC is set to 2. The
            // step then advances by one.
            c.V0 = 0x00000002u;
            ps.WriteU16(c.S1 + 0x00000056u, 0);                     //sh          $zero, 0x56($s1)
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EF4u, 0x00000000u);
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EFCu, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x0000002Cu);                  //lhu         $v0, 0x2C($s1)
            c.V0 = c.V0 + 1;                                        //addiu       $v0, $v0, 0x1
            goto L_SetStep;
// This step ramps the angle by 32 per frame toward 0x1000 (bit 0x100 clear) or 0x800 (bit set). It
// writes 0x80072EF4 = 0 and 0x80072EFC = 0x18 on every frame. From 0xC00 either target takes 32
// frames.
L_8018CE7C:
            c.V0 = 0x00000018u;                                     //addiu       $v0, $zero, 0x18
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EF4u, 0x00000000u);
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EFCu, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            if (c.V0 == 0x00000000u)
            {
                c.V0 = ps.ReadU16(c.S1 + 0x00000084u);              //lhu         $v0, 0x84($s1)
                c.V0 = c.V0 + 32;                                   //addiu       $v0, $v0, 0x20
                ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);      //sh          $v0, 0x84($s1)
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x00001000 ? 1u : 0u;
                if (c.V0 == 0x00000000u)
                {
                    c.V0 = 0x00001000u;                             //addiu       $v0, $zero, 0x1000
                    ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);  //sh          $v0, 0x84($s1)
                }
                // The clamp above guarantees the exact target is reached even if the start is not
                // a multiple of 32 away. The step advances only on exact equality, read as a
                // signed halfword.
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x00000084u);
                c.V0 = 0x00001000u;                                 //addiu       $v0, $zero, 0x1000
                if (c.V1 != c.V0)
                {
                    goto L_ReloadStep;
                }
                c.V0 = ps.ReadU16(c.S1 + 0x0000002Cu);              //lhu         $v0, 0x2C($s1)
                c.V0 = c.V0 + 1;                                    //addiu       $v0, $v0, 0x1
                goto L_SetStep;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x00000084u);                  //lhu         $v0, 0x84($s1)
            c.V0 = c.V0 - 32;                                       //addiu       $v0, $v0, -0x20
            ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);          //sh          $v0, 0x84($s1)
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 0x00000801 ? 1u : 0u;
            if (c.V0 != 0x00000000u)
            {
                c.V0 = 0x00000800u;                                 //addiu       $v0, $zero, 0x800
                ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);      //sh          $v0, 0x84($s1)
            }
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x00000084u);
            c.V0 = 0x00000800u;                                     //addiu       $v0, $zero, 0x800
            if (c.V1 != c.V0)
            {
                goto L_ReloadStep;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x0000002Cu);                  //lhu         $v0, 0x2C($s1)
            c.V0 = c.V0 + 1;                                        //addiu       $v0, $v0, 0x1
            goto L_SetStep;
// While the word at 0x80072EFC is 4 or more (signed), this returns at once and skips the shared
// tail, so neither panels nor tiles are updated on those frames.
L_8018CF2C:
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 + 0x00002EFCu);
            c.V0 = (int)c.V0 < 0x00000004 ? 1u : 0u;
            if (c.V0 == 0x00000000u)
            {
                goto L_Epilogue;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            // The value is 0x2000 when bit 0x100 is set and 0x8000 when clear. The next step uses
            // the opposite pairing.
            if (c.V0 != 0x00000000u)
            {
                c.V0 = 0x00002000u;                                 //addiu       $v0, $zero, 0x2000
            }
            else
            {
                c.V0 = 0x00008000u;
            }
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EF4u, c.V0);
            c.V0 = 0x00000003u;                                     //addiu       $v0, $zero, 0x3
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EFCu, c.V0);
            goto L_ReloadStep;
L_8018CF78:
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            if (c.V0 != 0x00000000u)
            {
                c.V0 = 0x00008000u;
            }
            else
            {
                c.V0 = 0x00002000u;                                 //addiu       $v0, $zero, 0x2000
            }
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EF4u, c.V0);
            c.V0 = 0x00000004u;                                     //addiu       $v0, $zero, 0x4
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EFCu, c.V0);
            c.A0 = c.S1;                                            //or          $a0, $s1, $zero
            c.RA = 0x8018CFACu;
            EntityIsNearPlayer_rwrp(c, m);
            // The step advances once the player is no longer near. Until then it repeats every
            // frame, rewriting 0x80072EF4 and setting 0x80072EFC = 4.
            if (c.V0 != 0x00000000u)
            {
                goto L_ReloadStep;
            }
            c.V0 = ps.ReadU16(c.S1 + 0x0000002Cu);                  //lhu         $v0, 0x2C($s1)
            c.V0 = c.V0 + 1;                                        //addiu       $v0, $v0, 0x1
            goto L_SetStep;
// This step ramps the angle back toward 0xC00 by 32 per frame from either side and clamps it. Once
// the angle is exactly 0xC00, it hides every entry, makes the call with 0x64F, sets +0x56 = 1 and
// returns the step to 1.
L_8018CFC0:
            c.V0 = 0x00000004u;                                     //addiu       $v0, $zero, 0x4
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EF4u, 0x00000000u);
            c.At = 0x80070000u;
            ps.WriteU32(c.At + 0x00002EFCu, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            if (c.V0 == 0x00000000u)
            {
                c.V0 = ps.ReadU16(c.S1 + 0x00000084u);              //lhu         $v0, 0x84($s1)
                c.V0 = c.V0 - 32;                                   //addiu       $v0, $v0, -0x20
                ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);      //sh          $v0, 0x84($s1)
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x00000C01 ? 1u : 0u;
                if (c.V0 != 0x00000000u)
                {
                    c.V0 = 0x00000C00u;
                    ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);
                }
            }
            else
            {
                c.V0 = ps.ReadU16(c.S1 + 0x00000084u);              //lhu         $v0, 0x84($s1)
                c.V0 = c.V0 + 32;                                   //addiu       $v0, $v0, 0x20
                ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);      //sh          $v0, 0x84($s1)
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x00000C00 ? 1u : 0u;
                if (c.V0 == 0x00000000u)
                {
                    c.V0 = 0x00000C00u;
                    ps.WriteU16(c.S1 + 0x00000084u, (UInt16)c.V0);
                }
            }
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x00000084u);
            c.V0 = 0x00000C00u;
            if (c.V1 != c.V0)
            {
                goto L_ReloadStep;
            }
            c.V0 = ps.ReadU32(c.S1 + 0x00000064u);                  //lw          $v0, 0x64($s1)
            c.V1 = c.V0 << 1;                                       //sll         $v1, $v0, 1
            c.V1 = c.V1 + c.V0;                                     //addu        $v1, $v1, $v0
            c.V1 = c.V1 << 2;                                       //sll         $v1, $v1, 2
            c.V1 = c.V1 + c.V0;                                     //addu        $v1, $v1, $v0
            c.V1 = c.V1 << 2;                                       //sll         $v1, $v1, 2
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;                                    //addiu       $v0, $v0, 0x6FEC
            c.S0 = c.V1 + c.V0;                                     //addu        $s0, $v1, $v0
            if (c.S0 != 0x00000000u)
            {
                // This hides every entry, unlike the spawn path, which hides at most three.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 0x00000032u);          //lhu         $v0, 0x32($s0)
                    c.V0 = c.V0 | 0x00000008u;                      //ori         $v0, $v0, 0x8
                    ps.WriteU16(c.S0 + 0x00000032u, (UInt16)c.V0);  //sh          $v0, 0x32($s0)
                    c.S0 = ps.ReadU32(c.S0 + 0);                    //lw          $s0, 0x0($s0)
                } while (c.S0 != 0x00000000u);
            }
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            c.A0 = 0x0000064Fu;
            if (c.V0 == 0x00000000u)
            {
                c.A1 = 0x00000060u;                                 //addiu       $a1, $zero, 0x60
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x37A8u);
                c.A2 = 0xFFFFFFFAu;                                 //addiu       $a2, $zero, -0x6
                c.RA = 0x8018D0C8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x00000030u);              //lhu         $v0, 0x30($s1)
                c.V0 = c.V0 & 0x00000100u;                          //andi        $v0, $v0, 0x100
                c.A0 = 0x0000064Fu;
                if (c.V0 == 0x00000000u)
                {
                    goto L_CloseSoundDone;
                }
            }
            c.A1 = 0x00000060u;                                     //addiu       $a1, $zero, 0x60
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x37A8u);
            c.A2 = 0x00000006u;                                     //addiu       $a2, $zero, 0x6
            c.RA = 0x8018D0F4u;
            Dispatcher.Call(c, m, c.V0);
L_CloseSoundDone:
            c.V0 = 0x00000001u;                                     //addiu       $v0, $zero, 0x1
            ps.WriteU16(c.S1 + 0x00000056u, (UInt16)c.V0);          //sh          $v0, 0x56($s1)
L_SetStep:
            ps.WriteU16(c.S1 + 0x0000002Cu, (UInt16)c.V0);          //sh          $v0, 0x2C($s1)
L_ReloadStep:
            c.V1 = ps.ReadU16(c.S1 + 0x0000002Cu);                  //lhu         $v1, 0x2C($s1)
// This is the shared tail for every path that does not return early, and V1 must hold the current
// step here.
L_StepHandled:
            c.V0 = 0x00000001u;                                     //addiu       $v0, $zero, 0x1
            c.A0 = 0x00000001u;                                     //addiu       $a0, $zero, 0x1
            // For any step other than 1, this calls the words at 0x8003C820 (A0 = 1, A1 = 0x20)
            // and 0x8003C824 (A0 = 1, A1 = 1) on every frame.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x37E0u);
                c.A1 = 0x00000020u;                                 //addiu       $a1, $zero, 0x20
                c.RA = 0x8018D124u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x00000001u;                                 //addiu       $a0, $zero, 0x1
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x37DCu);
                c.A1 = 0x00000001u;                                 //addiu       $a1, $zero, 0x1
                c.RA = 0x8018D13Cu;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = ps.ReadU16(c.S1 + 0x00000002u);                  //lhu         $a0, 0x2($s1)
            c.V1 = ps.ReadU16(c.S1 + 0x00000086u);                  //lhu         $v1, 0x86($s1)
            c.V0 = ps.ReadU16(c.S1 + 0x00000030u);                  //lhu         $v0, 0x30($s1)
            c.V0 = c.V0 & 0x00000100u;                              //andi        $v0, $v0, 0x100
            // Subtracting +0x86 undoes the ±4 shift applied to +2 at init. The subtraction is
            // 32-bit on two unsigned halfwords, so when +0x86 is 0xFFFC the high bits wrap. Only
            // the low 16 bits of S4 are ever stored, and those are correct. Example: +2 = 100
            // after a -4 shift from 104 gives 100 - 0xFFFC = 0xFFFF0068, whose low half is 104.
            c.A0 = c.A0 - c.V1;                                     //subu        $a0, $a0, $v1
            if (c.V0 == 0x00000000u)
            {
                c.S4 = c.A0 + 1;                                    //addiu       $s4, $a0, 0x1
            }
            else
            {
                c.S4 = c.A0 - 1;                                    //addiu       $s4, $a0, -0x1
            }
            c.V0 = ps.ReadU32(c.S1 + 0x00000064u);                  //lw          $v0, 0x64($s1)
            c.V1 = c.V0 << 1;                                       //sll         $v1, $v0, 1
            c.V1 = c.V1 + c.V0;                                     //addu        $v1, $v1, $v0
            c.V1 = c.V1 << 2;                                       //sll         $v1, $v1, 2
            c.V1 = c.V1 + c.V0;                                     //addu        $v1, $v1, $v0
            c.V1 = c.V1 << 2;                                       //sll         $v1, $v1, 2
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;                                    //addiu       $v0, $v0, 0x6FEC
            c.S0 = c.V1 + c.V0;                                     //addu        $s0, $v1, $v0
            c.V1 = ps.ReadU16(c.S1 + 0x00000084u);                  //lhu         $v1, 0x84($s1)
            c.S2 = 0x00000000u;                                     //addu        $s2, $zero, $zero
            if (c.S0 != 0x00000000u)
            {
                c.V0 = c.V1 << 16;                                  //sll         $v0, $v1, 16
                c.S3 = (uint)((int)c.V0 >> 16);
                // T1 is 1 while the angle is at most 0xE00. It picks 0xB1/0xB7 over 0xB2/0xB6 for
                // position 0 when bit 0x100 is clear.
                c.T1 = (int)c.S3 < 0x00000E01 ? 1u : 0u;
                ps.WriteU32(c.SP + 0x00000010u, c.T1);              //sw          $t1, 0x10($sp)
                c.V0 = c.V1 & 0x000003FFu;                          //andi        $v0, $v1, 0x3FF
                // FP = (angle & 0x3FF) >> 4, always in 0..63. Example: 0xC00 gives 0 and 0xE00
                // gives 32. S6 = FP and S5 = FP + 63 are the left shades used below.
                c.FP = c.V0 >> 4;                                   //srl         $fp, $v0, 4
                c.S6 = c.FP;                                        //or          $s6, $fp, $zero
                c.S5 = c.FP + 63;                                   //addiu       $s5, $fp, 0x3F
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 0x00000032u);          //lhu         $v0, 0x32($s0)
                    c.V0 = c.V0 & 0x00000008u;                      //andi        $v0, $v0, 0x8
                    // Entries with bit 8 of +0x32 set are skipped entirely. Init, unlock and close
                    // set or clear that bit, so it decides which entries the swing updates. S2
                    // still counts skipped entries, so S2 == 0 means list position 0, not the
                    // first visible entry.
                    if (c.V0 != 0x00000000u)
                    {
                        goto L_NextPanelPrim;
                    }
                    c.V0 = ps.ReadU16(c.S1 + 0x00000030u);          //lhu         $v0, 0x30($s1)
                    c.V0 = c.V0 & 0x00000100u;                      //andi        $v0, $v0, 0x100
                    if (c.V0 != 0x00000000u)
                    {
                        goto L_FlippedPanel;
                    }
                    c.V0 = 0x00001000u;                             //addiu       $v0, $zero, 0x1000
                    // Only list position 0 computes S7 from rcos and rsin; later entries reuse
                    // that S7, so position 0 must be processed before its followers. The V0 =
                    // 0x1000 set just above is the value compared at L_PanelFollower.
                    if (c.S2 != 0x00000000u)
                    {
                        goto L_PanelFollower;
                    }
                    c.A0 = c.S3;                                    //or          $a0, $s3, $zero
                    c.RA = 0x8018D1F0u;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;                               //sll         $v0, $v0, 1
                    // S7 = S4 + 2 * (rcos(angle) >> 8). With rcos at 4096 this is S4 + 32; where
                    // rcos gives 0, S7 equals S4.
                    c.V0 = c.S4 + c.V0;                             //addu        $v0, $s4, $v0
                    c.S7 = c.V0;                                    //or          $s7, $v0, $zero
                    c.A0 = c.S3;                                    //or          $a0, $s3, $zero
                    ps.WriteU16(c.S0 + 0x00000020u, (UInt16)c.S7);  //sh          $s7, 0x20($s0)
                    ps.WriteU16(c.S0 + 0x00000008u, (UInt16)c.S7);  //sh          $s7, 0x8($s0)
                    c.RA = 0x8018D210u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;                               //sll         $v1, $v0, 1
                    c.V1 = c.V1 + c.V0;                             //addu        $v1, $v1, $v0
                    c.V0 = ps.ReadU16(c.S0 + 0x00000008u);          //lhu         $v0, 0x8($s0)
                    c.V1 = (uint)((int)c.V1 >> 7);
                    // The edge offset is (3 * (rsin >> 4)) >> 7; it is subtracted here and added
                    // in the flipped case. Example: rsin = -4096 gives -256, times 3 is -768, and
                    // the shift by 7 gives -6, so +0x2C ends up at S7 + 6.
                    c.V0 = c.V0 - c.V1;                             //subu        $v0, $v0, $v1
                    ps.WriteU16(c.S0 + 0x0000002Cu, (UInt16)c.V0);  //sh          $v0, 0x2C($s0)
                    ps.WriteU16(c.S0 + 0x00000014u, (UInt16)c.V0);  //sh          $v0, 0x14($s0)
                    c.V0 = (int)c.S3 < 0x00000F81 ? 1u : 0u;
                    // From angle 0xF81 upward, this edge pair is forced to +0x08 + 1, replacing
                    // the rsin result.
                    if (c.V0 == 0x00000000u)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 0x00000008u);      //lhu         $v0, 0x8($s0)
                        c.V0 = c.V0 + 1;                            //addiu       $v0, $v0, 0x1
                        ps.WriteU16(c.S0 + 0x0000002Cu, (UInt16)c.V0);//sh        $v0, 0x2C($s0)
                        ps.WriteU16(c.S0 + 0x00000014u, (UInt16)c.V0);//sh        $v0, 0x14($s0)
                    }
                    c.T1 = ps.ReadU32(c.SP + 0x00000010u);          //lw          $t1, 0x10($sp)
                    if (c.T1 != 0x00000000u)
                    {
                        c.V0 = 0x000000B1u;                         //addiu       $v0, $zero, 0xB1
                        ps.WriteU8(c.S0 + 0x00000024u, (byte)c.V0); //sb          $v0, 0x24($s0)
                        ps.WriteU8(c.S0 + 0x0000000Cu, (byte)c.V0); //sb          $v0, 0xC($s0)
                        c.V0 = 0x000000B7u;                         //addiu       $v0, $zero, 0xB7
                    }
                    else
                    {
                        c.V0 = 0x000000B2u;                         //addiu       $v0, $zero, 0xB2
                        ps.WriteU8(c.S0 + 0x00000024u, (byte)c.V0); //sb          $v0, 0x24($s0)
                        ps.WriteU8(c.S0 + 0x0000000Cu, (byte)c.V0); //sb          $v0, 0xC($s0)
                        c.V0 = 0x000000B6u;                         //addiu       $v0, $zero, 0xB6
                    }
                    ps.WriteU8(c.S0 + 0x00000030u, (byte)c.V0);     //sb          $v0, 0x30($s0)
                    ps.WriteU8(c.S0 + 0x00000018u, (byte)c.V0);     //sb          $v0, 0x18($s0)
                    c.V0 = 0x00001000u;                             //addiu       $v0, $zero, 0x1000
                    // Right shade is 0x3F at exactly 0x1000 and 0x7F - FP (64..127) otherwise.
                    // Position 0 writes no left shades here, so those bytes keep their last
                    // values, which are 0x7F after init.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x0000007Fu;                         //addiu       $v0, $zero, 0x7F
                        goto L_FadeRightShade;
                    }
                    c.V0 = 0x0000003Fu;                             //addiu       $v0, $zero, 0x3F
                    goto L_SetRightShade;
L_PanelFollower:
                    ps.WriteU16(c.S0 + 0x00000020u, (UInt16)c.S4);  //sh          $s4, 0x20($s0)
                    ps.WriteU16(c.S0 + 0x00000008u, (UInt16)c.S4);  //sh          $s4, 0x8($s0)
                    ps.WriteU16(c.S0 + 0x0000002Cu, (UInt16)c.S7);  //sh          $s7, 0x2C($s0)
                    ps.WriteU16(c.S0 + 0x00000014u, (UInt16)c.S7);  //sh          $s7, 0x14($s0)
                    // Follower left shade is 0x3F at angle 0x1000 and FP (0..63) otherwise.
                    if (c.S3 == c.V0)
                    {
                        c.V0 = 0x0000003Fu;                         //addiu       $v0, $zero, 0x3F
                        goto L_SetLeftShade;
                    }
                    ps.WriteU8(c.S0 + 0x00000005u, (byte)c.S6);     //sb          $s6, 0x5($s0)
                    ps.WriteU8(c.S0 + 0x00000006u, (byte)c.S6);     //sb          $s6, 0x6($s0)
                    ps.WriteU8(c.S0 + 0x00000004u, (byte)c.S6);     //sb          $s6, 0x4($s0)
                    ps.WriteU8(c.S0 + 0x0000001Du, (byte)c.S6);     //sb          $s6, 0x1D($s0)
                    ps.WriteU8(c.S0 + 0x0000001Eu, (byte)c.S6);     //sb          $s6, 0x1E($s0)
                    ps.WriteU8(c.S0 + 0x0000001Cu, (byte)c.S6);     //sb          $s6, 0x1C($s0)
                    goto L_NextPanelPrim;
L_FlippedPanel:
                    c.V0 = c.S7 - 1;
                    if (c.S2 != 0x00000000u)
                    {
                        goto L_FlippedPanelFollower;
                    }
                    c.A0 = c.S3;                                    //or          $a0, $s3, $zero
                    c.RA = 0x8018D2E4u;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;                               //sll         $v0, $v0, 1
                    c.V0 = c.S4 + c.V0;                             //addu        $v0, $s4, $v0
                    c.S7 = c.V0;                                    //or          $s7, $v0, $zero
                    c.A0 = c.S3;                                    //or          $a0, $s3, $zero
                    ps.WriteU16(c.S0 + 0x0000002Cu, (UInt16)c.S7);
                    ps.WriteU16(c.S0 + 0x00000014u, (UInt16)c.S7);
                    c.RA = 0x8018D304u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;                               //sll         $v1, $v0, 1
                    c.V1 = c.V1 + c.V0;                             //addu        $v1, $v1, $v0
                    c.V0 = ps.ReadU16(c.S0 + 0x00000014u);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S0 + 0x00000020u, (UInt16)c.V0);
                    ps.WriteU16(c.S0 + 0x00000008u, (UInt16)c.V0);
                    // Below angle 0x880, the edge is pinned to +0x14 - 1 instead of the rsin
                    // result.
                    c.V0 = (int)c.S3 < 0x00000880 ? 1u : 0u;
                    if (c.V0 != 0x00000000u)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 0x00000014u);
                        c.V0 = c.V0 - 1;
                        ps.WriteU16(c.S0 + 0x00000020u, (UInt16)c.V0);
                        ps.WriteU16(c.S0 + 0x00000008u, (UInt16)c.V0);
                    }
                    c.V0 = (int)c.S3 < 0x00000A00 ? 1u : 0u;
                    if (c.V0 != 0x00000000u)
                    {
                        c.V0 = 0x000000B2u;                         //addiu       $v0, $zero, 0xB2
                        ps.WriteU8(c.S0 + 0x00000024u, (byte)c.V0); //sb          $v0, 0x24($s0)
                        ps.WriteU8(c.S0 + 0x0000000Cu, (byte)c.V0); //sb          $v0, 0xC($s0)
                        c.V0 = 0x000000B6u;                         //addiu       $v0, $zero, 0xB6
                        ps.WriteU8(c.S0 + 0x00000030u, (byte)c.V0); //sb          $v0, 0x30($s0)
                        ps.WriteU8(c.S0 + 0x00000018u, (byte)c.V0); //sb          $v0, 0x18($s0)
                    }
                    // At exactly 0xA00 neither this test nor the previous one holds, so these four
                    // bytes keep their earlier values for that frame.
                    c.V0 = (int)c.S3 < 0x00000A01 ? 1u : 0u;
                    if (c.V0 == 0x00000000u)
                    {
                        c.V0 = 0x000000B1u;                         //addiu       $v0, $zero, 0xB1
                        ps.WriteU8(c.S0 + 0x00000024u, (byte)c.V0); //sb          $v0, 0x24($s0)
                        ps.WriteU8(c.S0 + 0x0000000Cu, (byte)c.V0); //sb          $v0, 0xC($s0)
                        c.V0 = 0x000000B7u;                         //addiu       $v0, $zero, 0xB7
                        ps.WriteU8(c.S0 + 0x00000030u, (byte)c.V0); //sb          $v0, 0x30($s0)
                        ps.WriteU8(c.S0 + 0x00000018u, (byte)c.V0); //sb          $v0, 0x18($s0)
                    }
                    c.V0 = 0x00000800u;                             //addiu       $v0, $zero, 0x800
                    // Left shade is 0x7F at exactly 0x800 and S5 = FP + 63 (63..126) otherwise.
                    if (c.S3 != c.V0)
                    {
                        ps.WriteU8(c.S0 + 0x00000005u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 0x00000006u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 0x00000004u, (byte)c.S5);
                        ps.WriteU8(c.S0 + 0x0000001Du, (byte)c.S5);
                        ps.WriteU8(c.S0 + 0x0000001Eu, (byte)c.S5);
                        ps.WriteU8(c.S0 + 0x0000001Cu, (byte)c.S5);
                        goto L_NextPanelPrim;
                    }
                    c.V0 = 0x0000007Fu;                             //addiu       $v0, $zero, 0x7F
L_SetLeftShade:
                    ps.WriteU8(c.S0 + 0x00000005u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x00000006u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x00000004u, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x0000001Du, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x0000001Eu, (byte)c.V0);
                    ps.WriteU8(c.S0 + 0x0000001Cu, (byte)c.V0);
                    goto L_NextPanelPrim;
L_FlippedPanelFollower:
                    ps.WriteU16(c.S0 + 0x00000020u, (UInt16)c.V0);
                    ps.WriteU16(c.S0 + 0x00000008u, (UInt16)c.V0);
                    c.V0 = 0x00000800u;                             //addiu       $v0, $zero, 0x800
                    ps.WriteU16(c.S0 + 0x0000002Cu, (UInt16)c.S4);
                    ps.WriteU16(c.S0 + 0x00000014u, (UInt16)c.S4);
                    // Flipped follower right shade is 0x3F at 0x800 and 0x3F - FP (0..63)
                    // otherwise, reached through L_FadeRightShade.
                    if (c.S3 == c.V0)
                    {
                        c.V0 = 0x0000003Fu;                         //addiu       $v0, $zero, 0x3F
                        goto L_SetRightShade;
                    }
                    c.V0 = 0x0000003Fu;                             //addiu       $v0, $zero, 0x3F
L_FadeRightShade:
                    c.V0 = c.V0 - c.FP;                             //subu        $v0, $v0, $fp
L_SetRightShade:
                    ps.WriteU8(c.S0 + 0x00000011u, (byte)c.V0);     //sb          $v0, 0x11($s0)
                    ps.WriteU8(c.S0 + 0x00000012u, (byte)c.V0);     //sb          $v0, 0x12($s0)
                    ps.WriteU8(c.S0 + 0x00000010u, (byte)c.V0);     //sb          $v0, 0x10($s0)
                    ps.WriteU8(c.S0 + 0x00000029u, (byte)c.V0);     //sb          $v0, 0x29($s0)
                    ps.WriteU8(c.S0 + 0x0000002Au, (byte)c.V0);     //sb          $v0, 0x2A($s0)
                    ps.WriteU8(c.S0 + 0x00000028u, (byte)c.V0);     //sb          $v0, 0x28($s0)
L_NextPanelPrim:
                    c.S0 = ps.ReadU32(c.S0 + 0);                    //lw          $s0, 0x0($s0)
                    if (c.S0 == 0x00000000u)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;                                //addiu       $s2, $s2, 0x1
                }
                c.S2 = c.S2 + 1;                                    //addiu       $s2, $s2, 0x1
            }
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x00000056u);
            c.A0 = ps.ReadU8(c.S1 + 0x00000030u);                   //lbu         $a0, 0x30($s1)
            // +0x56 nonzero (set to 1 at init and after closing) reads the first four halfwords of
            // the 16-byte row. Zero (cleared when opening starts or on unlock) reads the four
            // halfwords 8 bytes further on.
            uint tileOffset = c.V0 != 0x00000000u ? 0x00000000u : 0x00000008u;
            c.S2 = 0x00000000u;                                     //addu        $s2, $zero, $zero
            c.A3 = 0x80070000u;
            c.A3 = c.A3 + 12430;                                    //addiu       $a3, $a3, 0x308E
            c.V1 = 0x80180000u;                                     //lui         $v1, 0x8018
            c.V1 = c.V1 + 1288;                                     //addiu       $v1, $v1, 0x508
            c.V0 = c.A0 << 4;                                       //sll         $v0, $a0, 4
            // Row address = 0x80180508 + 16 * the low byte of +0x30. Only that byte is read, so
            // bit 0x100 of +0x30 never changes the row. Example: low byte 2 gives 0x80180528; one
            // set is read from 0x80180528–0x8018052E and the other from 0x80180530–0x80180536.
            c.A2 = c.V0 + c.V1;                                     //addu        $a2, $v0, $v1
            // A1 starts at -24 and rises by 16 per pass, giving offsets -24, -8, 8 and 24 from +6
            // for the four tiles.
            c.A1 = 0xFFFFFFE8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S1 + 0x00000006u);              //lhu         $v0, 0x6($s1)
                c.V1 = ps.ReadU16(c.A3 + 0x00000004u);              //lhu         $v1, 0x4($a3)
                c.V0 = c.V0 + c.A1;                                 //addu        $v0, $v0, $a1
                c.V0 = c.V0 + c.V1;                                 //addu        $v0, $v0, $v1
                c.V0 = c.V0 << 16;                                  //sll         $v0, $v0, 16
                c.V1 = ps.ReadU32(c.A3 + 0x00000016u);              //lw          $v1, 0x16($a3)
                // The sum is cut to 16 bits and sign-extended before the arithmetic shift, so the
                // row is floor(sum / 16) of a signed 16-bit value. Example: 0x0050 gives row 5,
                // and 0xFFF0 gives row -1.
                c.V0 = (uint)((int)c.V0 >> 20);
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                // A2 advances by 2 per pass, so the four tiles take consecutive halfwords of the
                // chosen set. tileOffset is added on every read rather than folded into A2.
                c.A0 = ps.ReadU16(c.A2 + tileOffset);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;                                    //addiu       $s2, $s2, 0x1
                // This is the raw +2, unlike S4 in the panel code, so it still includes the ±4
                // shift recorded in +0x86 at init.
                c.S4 = ps.ReadU16(c.S1 + 0x00000002u);              //lhu         $s4, 0x2($s1)
                c.V1 = ps.ReadU16(c.A3 + 0x00000000u);              //lhu         $v1, 0x0($a3)
                c.V1 = c.S4 + c.V1;                                 //addu        $v1, $s4, $v1
                c.V1 = c.V1 << 16;                                  //sll         $v1, $v1, 16
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;                                 //addu        $v0, $v1, $v0
                c.V1 = 0x80070000u;
                c.V1 = ps.ReadU32(c.V1 + 0x00003084u);
                c.V0 = c.V0 << 1;                                   //sll         $v0, $v0, 1
                c.V0 = c.V0 + c.V1;                                 //addu        $v0, $v0, $v1
                // Target = word at 0x80073084 + 2 * (column + 16 * row * word at A3+0x16), where
                // the column is (+2 + halfword at A3) / 16 in the same signed form. Example: row
                // 5, that word 2 and column 3 give index 3 + 160 = 163, which is byte offset 326.
                ps.WriteU16(c.V0 + 0x00000000u, (UInt16)c.A0);      //sh          $a0, 0x0($v0)
                c.V0 = (int)c.S2 < 0x00000004 ? 1u : 0u;            //slti        $v0, $s2, 0x4
                if (c.V0 == 0x00000000u)
                {
                    break;
                }
                c.A1 = c.A1 + 16;                                   //addiu       $a1, $a1, 0x10
            }
            c.A1 = c.A1 + 16;                                       //addiu       $a1, $a1, 0x10
L_Epilogue:
            c.RA = ps.ReadU32(c.SP + 0x0000003Cu);
            c.FP = ps.ReadU32(c.SP + 0x00000038u);
            c.S7 = ps.ReadU32(c.SP + 0x00000034u);
            c.S6 = ps.ReadU32(c.SP + 0x00000030u);
            c.S5 = ps.ReadU32(c.SP + 0x0000002Cu);
            c.S4 = ps.ReadU32(c.SP + 0x00000028u);
            c.S3 = ps.ReadU32(c.SP + 0x00000024u);
            c.S2 = ps.ReadU32(c.SP + 0x00000020u);
            c.S1 = ps.ReadU32(c.SP + 0x0000001Cu);
            c.S0 = ps.ReadU32(c.SP + 0x00000018u);
            c.SP = c.SP + 0x00000040u;
        }
    }
}
