using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B3A54_rnz1(CpuContext c, IMemory m)
        {
            // Throws InvalidCastException if m is any other IMemory implementation. Each method
            // here depends on this cast.
            PSMemory memory = (PSMemory)m; /* cast IMemory to PSMemory */
            // The 24-byte frame holds only the return address at SP+16, and it is restored on both
            // exit paths.
            c.SP -= 24;
            c.A2 = c.A0;
            memory.WriteU32(c.SP + 16, c.RA);
            c.V0 = memory.ReadU16(c.A2 + 44);               /* lh         $v0, 0x002c($a2) */
            if (c.V0 != 0x00000000)
            {
                c.V0 = (c.V0 < 5) ? 1u : 0u;                /* sltiu      $v0, $v0, 0x0005 */
                goto L_801B3B30;
            }
            c.V0 = (c.V0 < 5) ? 1u : 0u;                    /* sltiu      $v0, $v0, 0x0005 */
            c.V0 = memory.ReadU16(c.A2 + 48);               /* lhu        $v0, 0x0030($a2) */
            // The parameter at +48 plus 0x2D8 is a bit index into the flag byte array at
            // 0x8003BEEC (0x80040000 - 0x4114). For example, parameter 3 gives index 0x2DB = 731,
            // which is byte 731 >> 3 = 91, bit 731 & 7 = 3.
            c.A0 = c.V0 + 0x02D8;                           /* addiu      $a0, $v0, 0x02D8 */
            c.V0 = c.A0;                                    /* or         $v0, $a0, $zero */
            // The index is kept at +180 so that later steps set the same bit without recomputing
            // it from +48, which is overwritten below.
            memory.WriteU16(c.A2 + 180, (ushort)c.V0);      /* sh         $v0, 0x00b4($a2) */
            c.V0 = c.V0 & 0x0000FFFF;                       /* andi       $v0, $v0, 0xffff */
            c.V0 = c.V0 >> 3;                               /* srl        $v0, $v0, 3 */
            c.At = 0x80040000;                              /* lui        $at, 0x8004 */
            c.At = c.At + c.V0;                             /* addu       $at, $at, $v0 */
            c.V0 = memory.ReadU8(c.At - 0x4114);            /* lbu        $v0, -0x4114($at) */
            c.V1 = c.A0 & 0x00000007;                       /* andi       $v1, $a0, 0x0007 */
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));   /* srav       $v0, $v0, $v1 */
            c.V0 = c.V0 & 0x00000001;                       /* andi       $v0, $v0, 0x0001 */
            // A set bit means the flag was already recorded. The entity is destroyed and the
            // per-frame call at +184 is skipped entirely.
            if (c.V0 != 0)
            {
                c.A0 = c.A0 - 0x02D8;                       /* addiu      $a0, $a0, -0x2d8 */
                c.A0 = c.A2;                                /* or         $a0, $a2, $zero */
                c.RA = 0x801B3AB4;
                DestroyEntity_rnz1(c, m);
                goto L_801B3B74;
            }
            c.A0 = c.A0 - 0x02D8;                           /* addiu      $a0, $a0, -0x2d8 */
            c.V0 = c.A0 & 0x0000FFFF;                       /* andi       $v0, $a0, 0xffff */
            c.V0 = c.V0 << 1;                               /* sll        $v0, $v0, 1 */
            c.At = 0x80180000;                              /* lui        $at, 0x8018 */
            c.At = c.At + c.V0;                             /* addu       $at, $at, $v0 */
            // The parameter selects a halfword from the table at 0x80180EC8, two bytes per entry.
            c.A0 = memory.ReadU16(c.At + 0x0EC8);           /* lhu        $a0, 0x0ec8($at) */
            // Values below 0x80 select the routine at 0x801B1CD8. Values of 0x80 and up select
            // 0x801B26EC and are reduced by 0x80 first.
            c.V0 = (c.A0 < 0x00000080) ? 1u : 0u;           /* sltiu      $v0, $a0, 0x0080 */
            if (c.V0 != 0)
            {
                c.V0 = 0x801B0000;                          /* lui        $v0, 0x801b */
                c.V0 = c.V0 + 0x1CD8;                       /* addiu      $v0, $v0, 0x1cd8 */
                memory.WriteU32(c.A2 + 184, c.V0);          /* sw         $v0, 0x00b8($a2) */
            }
            else
            {
                c.V0 = 0x801B0000;                          /* lui        $v0, 0x801b */
                c.V0 = c.V0 + 0x26EC;                       /* addiu      $v0, $v0, 0x26ec */
                memory.WriteU32(c.A2 + 184, c.V0);          /* sw         $v0, 0x00b8($a2) */
                c.A0 = c.A0 - 0x80;                         /* addiu      $a0, $a0, -0x80 */
            }
            // The table value replaces the parameter at +48 with bit 15 set. For example, table
            // value 0x85 becomes 0x05, stored as 0x8005.
            c.V0 = 0x8000;                                  /* ori        $v0, $zero, 0x8000 */
            c.V0 = c.A0 + c.V0;                             /* addu       $v0, $a0, $v0 */
            memory.WriteU16(c.A2 + 48, (ushort)c.V0);       /* sh         $v0, 0x0030($a2) */
            goto L_801B3B60;
            L_801B3B30:
            c.A0 = memory.ReadU16(c.A2 + 180);              /* lhu        $a0, 0x00b4($a2) */
            // Only steps 1 to 4 can record the flag. Once +72 is nonzero the bit is set and the
            // step jumps to 5, so the bit is written once and later frames go straight to the call
            // at +184.
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU8(c.A2 + 72);                /* lbu        $v0, 0x0048($a2) */
                if (c.V0 == 0)
                {
                    c.A1 = c.A0 >> 3;                       /* sra        $a1, $a0, 3 */
                    goto L_801B3B60;
                }
                c.A1 = c.A0 >> 3;                           /* sra        $a1, $a0, 3 */
                c.A0 = c.A0 & 0x00000007;                   /* andi       $a0, $a0, 0x0007 */
                c.V0 = 0x00000001;                          /* addiu      $v0, $zero, 0x0001 */
                c.At = 0x80040000;                          /* lui        $at, 0x8004 */
                c.At = c.At + c.A1;                         /* addu       $at, $at, $a1 */
                c.V1 = memory.ReadU8(c.At - 0x4114);        /* lbu        $v1, -0x4114($at) */
                // Sets bit (index & 7) in byte (index >> 3), the same position tested during init.
                c.V0 = c.V0 << ((int)c.A0 & 31);            /* sllv       $v0, $v0, $a0 */
                c.V1 = c.V1 | c.V0;                         /* or         $v1, $v1, $v0 */
                c.V0 = 0x00000005;                          /* addiu      $v0, $zero, 0x0005 */
                c.At = 0x80040000;                          /* lui        $at, 0x8004 */
                c.At = c.At + c.A1;                         /* addu       $at, $at, $a1 */
                memory.WriteU8(c.At - 0x4114, (byte)c.V1);  /* sb         $v1, -0x4114($at) */
                memory.WriteU16(c.A2 + 44, (ushort)c.V0);   /* sh         $v0, 0x002c($a2) */
            }
            L_801B3B60:
            c.V0 = memory.ReadU32(c.A2 + 184);              /* lw         $v0, 0x00b8($a2) */
            c.A0 = c.A2;                                    /* or         $a0, $a2, $zero */
            c.RA = 0x801B3B6C;
            Dispatcher.Call(c, m, c.V0);
            L_801B3B74:
            c.RA = memory.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityMessageBox(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; /* cast IMemory to PSMemory */
            // Frame layout: S0 to S3 and RA are saved at SP+56 to SP+72. SP+16 to SP+24 carry
            // LoadTPage's stacked arguments, SP+32 holds the ClearImage rectangle, and SP+40 holds
            // the text cursor.
            c.SP -= 80;
            memory.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 72, c.RA);
            memory.WriteU32(c.SP + 68, c.S3);
            memory.WriteU32(c.SP + 64, c.S2);
            memory.WriteU32(c.SP + 60, c.S1);
            // Steps 0 to 4 index the jump table at 0x801A61A0, four bytes per entry. Any step of 5
            // or more returns without doing anything.
            c.V1 = memory.ReadU16(c.S0 + 44);               /* lh         $v1, 0x002c($s0) */
            c.V0 = (c.V1 < 5) ? 1u : 0u;                    /* sltiu      $v0, $v1, 0x0005 */
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;                           /* sll        $v0, $v1, 2 */
                goto L_801B3EE8;
            }
            c.V0 = c.V1 << 2;                               /* sll        $v0, $v1, 2 */
            c.At = 0x801A0000;                              /* lui        $at, 0x801a */
            c.At = c.At + c.V0;                             /* addu       $at, $at, $v0 */
            c.V0 = memory.ReadU32(c.At + 0x61A0);           /* lw         $v0, 0x61a0($at) */
            uint caseSwitch0 = c.V0;
            switch (caseSwitch0)
            {
                case 0x801B3BC4: goto L_801B3BC4;
                case 0x801B3CA8: goto L_801B3CA8;
                case 0x801B3E84: goto L_801B3E84;
                case 0x801B3F5C: goto L_801B3F5C;
                case 0x801B4060: goto L_801B4060;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L_801B3BC4:
            c.A0 = 0x80180000;                              /* lui        $a0, 0x8018 */
            c.A0 = c.A0 + 0x0B1C;                           /* addiu      $a0, $a0, 0x0b1c */
            c.RA = 0x801B3BD4;
            RNZ1_InitializeEntity(c, m);
            // After RNZ1_InitializeEntity, this sets bit 16 and toggles bit 27 of the word at +52.
            c.V1 = 0x00010000;                              /* lui        $v1, 0x0001 */
            c.V0 = memory.ReadU32(c.S0 + 52);               /* lw         $v0, 0x0034($s0) */
            c.A0 = memory.ReadU16(c.S0 + 48);               /* lhu        $a0, 0x0030($s0) */
            c.V0 = c.V0 | c.V1;                             /* or         $v0, $v0, $v1 */
            c.V1 = 0x08000000;                              /* lui        $v1, 0x0800 */
            c.V0 = c.V0 ^ c.V1;                             /* xor        $v0, $v0, $v1 */
            // A zero +48 is replaced with 0x60. Step 4 uses +48 as the number of frames to keep
            // the box before destroying it.
            if (c.A0 != 0)
            {
                memory.WriteU32(c.S0 + 52, c.V0);           /* sw         $v0, 0x0034($s0) */
            }
            else
            {
                memory.WriteU32(c.S0 + 52, c.V0);           /* sw         $v0, 0x0034($s0) */
                c.V0 = 0x00000060;                          /* addiu      $v0, $zero, 0x0060 */
                memory.WriteU16(c.S0 + 48, (ushort)c.V0);   /* sh         $v0, 0x0030($s0) */
            }
            // Calls the function pointer stored at 0x8003C7B8 with arguments 4 and 3. Its low 16
            // bits, sign-extended, are taken as a slot index, with -1 as the failure value.
            c.A0 = 0x00000004;                              /* addiu      $a0, $zero, 0x0004 */
            c.V0 = 0x80040000;                              /* lui        $v0, 0x8004 */
            c.V0 = memory.ReadU32(c.V0 - 0x3848);           /* lw         $v0, -0x3848($v0) */
            c.A1 = 0x00000003;                              /* addiu      $a1, $zero, 0x0003 */
            c.RA = 0x801B3C14;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;                              /* sll        $v0, $v0, 16 */
            c.A0 = (uint)((int)c.V0 >> 16);                 /* sra        $a0, $v0, 16 */
            c.V0 = 0xFFFFFFFF;                              /* addiu      $v0, $zero, -0x0001 */
            // On -1 the step is forced back to 0, so the whole init, including
            // RNZ1_InitializeEntity, runs again next frame.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;                           /* sll        $v0, $a0, 1 */
                memory.WriteU16(c.S0 + 44, (ushort)0);      /* sh         $zero, 0x002c($s0) */
                goto L_801B3EE8;
            }
            // Slot index times 52, computed as ((idx*3)*4 + idx)*4. For example, index 2 gives
            // 104, so the entry is at 0x80086FEC + 0x68 = 0x80087054. Steps 1, 3 and 4 repeat this
            // with the index saved at +100.
            c.V0 = c.A0 << 1;                               /* sll        $v0, $a0, 1 */
            c.V0 = c.V0 + c.A0;                             /* addu       $v0, $v0, $a0 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.V0 = c.V0 + c.A0;                             /* addu       $v0, $v0, $a0 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.V1 = 0x80080000;                              /* lui        $v1, 0x8008 */
            c.V1 = c.V1 + 0x6FEC;                           /* addiu      $v1, $v1, 0x6fec */
            c.A1 = c.V0 + c.V1;                             /* addu       $a1, $v0, $v1 */
            c.V0 = memory.ReadU32(c.S0 + 52);               /* lw         $v0, 0x0034($s0) */
            c.V1 = 0x00800000;                              /* lui        $v1, 0x0080 */
            // The slot index is saved here for steps 1, 3 and 4.
            memory.WriteU32(c.S0 + 100, c.A0);              /* sw         $a0, 0x0064($s0) */
            c.V0 = c.V0 | c.V1;                             /* or         $v0, $v0, $v1 */
            if (c.A1 == 0)
            {
                memory.WriteU32(c.S0 + 52, c.V0);           /* sw         $v0, 0x0034($s0) */
            }
            else
            {
                memory.WriteU32(c.S0 + 52, c.V0);           /* sw         $v0, 0x0034($s0) */
                c.V0 = 0x00000008;                          /* addiu      $v0, $zero, 0x0008 */
                // Walks the chain linked through the word at offset 0 of each node until a null
                // link, writing 8 to +50 on every node.
                do
                {
                    Interrupts.Poll(c, m);
                    memory.WriteU16(c.A1 + 50, (ushort)c.V0);  /* sh         $v0, 0x0032($a1) */
                    c.A1 = memory.ReadU32(c.A1);            /* lw         $a1, 0x0000($a1) */
                } while (c.A1 != 0);
            }
            // The text at +124 begins with two header bytes, width then height, stored
            // zero-extended at +128 and +130. The pointer is moved past them so step 2 starts at
            // the first character.
            c.A0 = memory.ReadU32(c.S0 + 124);              /* lw         $a0, 0x007c($s0) */
            c.V0 = memory.ReadU8(c.A0);                     /* lbu        $v0, 0x0000($a0) */
            memory.WriteU16(c.S0 + 128, (ushort)c.V0);      /* sh         $v0, 0x0080($s0) */
            c.V0 = memory.ReadU32(c.S0 + 124);              /* lw         $v0, 0x007c($s0) */
            c.V1 = memory.ReadU8(c.A0 + 1);                 /* lbu        $v1, 0x0001($a0) */
            c.V0 = c.V0 + 2;                                /* addiu      $v0, $v0, 0x0002 */
            memory.WriteU32(c.S0 + 124, c.V0);              /* sw         $v0, 0x007c($s0) */
            memory.WriteU16(c.S0 + 130, (ushort)c.V1);      /* sh         $v1, 0x0082($s0) */
            goto L_801B3EE8;
            L_801B3CA8:
            c.A0 = c.SP + 32;                               /* addiu      $a0, $sp, 0x0020 */
            c.A1 = 0x00000000;                              /* or         $a1, $zero, $zero */
            c.A2 = 0x00000000;                              /* or         $a2, $zero, $zero */
            c.V0 = 0x00000180;                              /* addiu      $v0, $zero, 0x0180 */
            memory.WriteU16(c.SP + 34, (ushort)c.V0);       /* sh         $v0, 0x0022($sp) */
            c.V0 = 0x00000040;                              /* addiu      $v0, $zero, 0x0040 */
            memory.WriteU16(c.SP + 32, (ushort)0);          /* sh         $zero, 0x0020($sp) */
            memory.WriteU16(c.SP + 36, (ushort)c.V0);       /* sh         $v0, 0x0024($sp) */
            c.V0 = memory.ReadU16(c.S0 + 130);              /* lh         $v0, 0x0082($s0) */
            c.A3 = 0x00000000;                              /* or         $a3, $zero, $zero */
            memory.WriteU16(c.SP + 38, (ushort)c.V0);       /* sh         $v0, 0x0026($sp) */
            c.RA = 0x801B3CD8;
            SoTN_main.ClearImage(c, m);
            c.V1 = memory.ReadU32(c.S0 + 100);              /* lw         $v1, 0x0064($s0) */
            c.V0 = c.V1 << 1;                               /* sll        $v0, $v1, 1 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.V1 = 0x80080000;                              /* lui        $v1, 0x8008 */
            c.V1 = c.V1 + 0x6FEC;                           /* addiu      $v1, $v1, 0x6fec */
            c.A1 = c.V0 + c.V1;                             /* addu       $a1, $v0, $v1 */
            if (c.A1 == 0)
            {
                c.A2 = 0x00000000;                          /* or         $a2, $zero, $zero */
                goto L_801B3D8C;
            }
            c.A2 = 0x00000000;                              /* or         $a2, $zero, $zero */
            c.A0 = 0x00000080;                              /* addiu      $a0, $zero, 0x0080 */
            // A2 counts nodes. Node 0 gets the single-rectangle setup below, node 1 is placed
            // above the box, and every later node is placed below it.
            L_801B3B20:
            Interrupts.Poll(c, m);
            if (c.A2 != 0x00000000)
            {
                c.V0 = 0x00000003;                          /* addiu      $v0, $zero, 0x0003 */
                goto L_801B3B40;
            }
            c.V0 = 0x00000003;                              /* addiu      $v0, $zero, 0x0003 */
            c.V0 = 0x00000006;                              /* addiu      $v0, $zero, 0x0006 */
            memory.WriteU8(c.A1 + 7, (byte)c.V0);           /* sb         $v0, 0x0007($a1) */
            c.V0 = 0x00000010;                              /* addiu      $v0, $zero, 0x0010 */
            memory.WriteU16(c.A1 + 26, (ushort)c.V0);       /* sh         $v0, 0x001a($a1) */
            // The box is centred on the entity: left = x(+2) - width/2 and top = y(+6) - height/2.
            // For example, x 128 and width 96 give a left of 80.
            c.V0 = memory.ReadU16(c.S0 + 128);              /* lh         $v0, 0x0080($s0) */
            c.V1 = memory.ReadU16(c.S0 + 2);                /* lh         $v1, 0x0002($s0) */
            c.V0 = c.V0 >> 1;                               /* sra        $v0, $v0, 1 */
            c.V1 = c.V1 - c.V0;                             /* subu       $v1, $v1, $v0 */
            memory.WriteU16(c.A1 + 8, (ushort)c.V1);        /* sh         $v1, 0x0008($a1) */
            c.V0 = memory.ReadU16(c.S0 + 130);              /* lh         $v0, 0x0082($s0) */
            c.V1 = memory.ReadU16(c.S0 + 6);                /* lh         $v1, 0x0006($s0) */
            memory.WriteU8(c.A1 + 12, (byte)0);             /* sb         $zero, 0x000c($a1) */
            // A0 stays 0x80 for the whole walk. It is written to +13 here and to the four bytes
            // each later node sets below.
            memory.WriteU8(c.A1 + 13, (byte)c.A0);          /* sb         $a0, 0x000d($a1) */
            c.V0 = c.V0 >> 1;                               /* sra        $v0, $v0, 1 */
            c.V1 = c.V1 - c.V0;                             /* subu       $v1, $v1, $v0 */
            memory.WriteU16(c.A1 + 10, (ushort)c.V1);       /* sh         $v1, 0x000a($a1) */
            c.V0 = memory.ReadU8(c.S0 + 128);               /* lbu        $v0, 0x0080($s0) */
            memory.WriteU8(c.A1 + 24, (byte)c.V0);          /* sb         $v0, 0x0018($a1) */
            c.V1 = memory.ReadU8(c.S0 + 130);               /* lbu        $v1, 0x0082($s0) */
            c.V0 = 0x000001A1;                              /* addiu      $v0, $zero, 0x01a1 */
            memory.WriteU16(c.A1 + 14, (ushort)c.V0);       /* sh         $v0, 0x000e($a1) */
            c.V0 = 0x000001FD;                              /* addiu      $v0, $zero, 0x01fd */
            memory.WriteU16(c.A1 + 38, (ushort)c.V0);       /* sh         $v0, 0x0026($a1) */
            c.V0 = 0x00000008;                              /* addiu      $v0, $zero, 0x0008 */
            memory.WriteU16(c.A1 + 50, (ushort)c.V0);       /* sh         $v0, 0x0032($a1) */
            memory.WriteU8(c.A1 + 25, (byte)c.V1);          /* sb         $v1, 0x0019($a1) */
            goto L_801B3D80;
            L_801B3B40:
            memory.WriteU8(c.A1 + 7, (byte)c.V0);           /* sb         $v0, 0x0007($a1) */
            // Nodes after 0 extend 4 past each side of the box, from x - width/2 - 4 to x +
            // width/2 + 4. With x 128 and width 96, that is 76 to 180.
            c.V1 = memory.ReadU16(c.S0 + 128);              /* lh         $v1, 0x0080($s0) */
            c.V0 = memory.ReadU16(c.S0 + 2);                /* lh         $v0, 0x0002($s0) */
            c.V1 = c.V1 >> 1;                               /* sra        $v1, $v1, 1 */
            c.V0 = c.V0 - c.V1;                             /* subu       $v0, $v0, $v1 */
            c.V0 = c.V0 - 0x00000004;                       /* addiu      $v0, $v0, -0x0004 */
            memory.WriteU16(c.A1 + 32, (ushort)c.V0);       /* sh         $v0, 0x0020($a1) */
            memory.WriteU16(c.A1 + 8, (ushort)c.V0);        /* sh         $v0, 0x0008($a1) */
            c.V1 = memory.ReadU16(c.S0 + 128);              /* lh         $v1, 0x0080($s0) */
            c.V0 = memory.ReadU16(c.S0 + 2);                /* lh         $v0, 0x0002($s0) */
            // All twelve bytes are cleared first, so only the four set below for this node hold
            // 0x80.
            memory.WriteU8(c.A1 + 40, (byte)0);             /* sb         $zero, 0x0028($a1) */
            memory.WriteU8(c.A1 + 28, (byte)0);             /* sb         $zero, 0x001c($a1) */
            memory.WriteU8(c.A1 + 16, (byte)0);             /* sb         $zero, 0x0010($a1) */
            memory.WriteU8(c.A1 + 4, (byte)0);              /* sb         $zero, 0x0004($a1) */
            memory.WriteU8(c.A1 + 41, (byte)0);             /* sb         $zero, 0x0029($a1) */
            memory.WriteU8(c.A1 + 29, (byte)0);             /* sb         $zero, 0x001d($a1) */
            memory.WriteU8(c.A1 + 17, (byte)0);             /* sb         $zero, 0x0011($a1) */
            memory.WriteU8(c.A1 + 5, (byte)0);              /* sb         $zero, 0x0005($a1) */
            memory.WriteU8(c.A1 + 42, (byte)0);             /* sb         $zero, 0x002a($a1) */
            memory.WriteU8(c.A1 + 30, (byte)0);             /* sb         $zero, 0x001e($a1) */
            memory.WriteU8(c.A1 + 18, (byte)0);             /* sb         $zero, 0x0012($a1) */
            memory.WriteU8(c.A1 + 6, (byte)0);              /* sb         $zero, 0x0006($a1) */
            c.V1 = c.V1 >> 1;                               /* sra        $v1, $v1, 1 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 + 0x00000004;                       /* addiu      $v0, $v0, 0x0004 */
            memory.WriteU16(c.A1 + 44, (ushort)c.V0);       /* sh         $v0, 0x002c($a1) */
            memory.WriteU16(c.A1 + 20, (ushort)c.V0);       /* sh         $v0, 0x0014($a1) */
            c.V0 = 0x00000001;                              /* addiu      $v0, $zero, 0x0001 */
            // Node 1 sits 4 above the box top and sets +6/+18/+30/+42 to 0x80. Later nodes sit 4
            // below the bottom and set +5/+17/+29/+41. All four halfwords at +10/+22/+34/+46 get
            // the same value, so these nodes start collapsed to one row and step 3 spreads them
            // apart.
            if (c.A2 == c.V0)
            {
                c.V1 = memory.ReadU16(c.S0 + 130);          /* lh         $v1, 0x0082($s0) */
                c.V0 = memory.ReadU16(c.S0 + 6);            /* lh         $v0, 0x0006($s0) */
                memory.WriteU8(c.A1 + 42, (byte)c.A0);      /* sb         $a0, 0x002a($a1) */
                memory.WriteU8(c.A1 + 30, (byte)c.A0);      /* sb         $a0, 0x001e($a1) */
                memory.WriteU8(c.A1 + 18, (byte)c.A0);      /* sb         $a0, 0x0012($a1) */
                memory.WriteU8(c.A1 + 6, (byte)c.A0);       /* sb         $a0, 0x0006($a1) */
                c.V1 = c.V1 >> 1;                           /* sra        $v1, $v1, 1 */
                c.V0 = c.V0 - c.V1;                         /* subu       $v0, $v0, $v1 */
                c.V0 = c.V0 - 0x00000004;                   /* addiu      $v0, $v0, -0x0004 */
            }
            else
            {
                c.V1 = memory.ReadU16(c.S0 + 130);          /* lh         $v1, 0x0082($s0) */
                c.V0 = memory.ReadU16(c.S0 + 6);            /* lh         $v0, 0x0006($s0) */
                memory.WriteU8(c.A1 + 41, (byte)c.A0);      /* sb         $a0, 0x0029($a1) */
                memory.WriteU8(c.A1 + 29, (byte)c.A0);      /* sb         $a0, 0x001d($a1) */
                memory.WriteU8(c.A1 + 17, (byte)c.A0);      /* sb         $a0, 0x0011($a1) */
                memory.WriteU8(c.A1 + 5, (byte)c.A0);       /* sb         $a0, 0x0005($a1) */
                c.V1 = c.V1 >> 1;                           /* sra        $v1, $v1, 1 */
                c.V0 = c.V0 + c.V1;                         /* addu       $v0, $v0, $v1 */
                c.V0 = c.V0 + 0x00000004;                   /* addiu      $v0, $v0, 0x0004 */
            }
            memory.WriteU16(c.A1 + 46, (ushort)c.V0);       /* sh         $v0, 0x002e($a1) */
            memory.WriteU16(c.A1 + 34, (ushort)c.V0);       /* sh         $v0, 0x0022($a1) */
            memory.WriteU16(c.A1 + 22, (ushort)c.V0);       /* sh         $v0, 0x0016($a1) */
            memory.WriteU16(c.A1 + 10, (ushort)c.V0);       /* sh         $v0, 0x000a($a1) */
            c.V0 = 0x000001FC;                              /* addiu      $v0, $zero, 0x01fc */
            memory.WriteU16(c.A1 + 38, (ushort)c.V0);       /* sh         $v0, 0x0026($a1) */
            c.V0 = 0x00000011;                              /* addiu      $v0, $zero, 0x0011 */
            memory.WriteU16(c.A1 + 50, (ushort)c.V0);       /* sh         $v0, 0x0032($a1) */
            L_801B3D80:
            c.A1 = memory.ReadU32(c.A1);                    /* lw         $a1, 0x0000($a1) */
            if (c.A1 == 0)
            {
                goto L_801B3D84;
            }
            c.A2 = c.A2 + 1;                                /* addiu      $a2, $a2, 0x0001 */
            goto L_801B3B20;
            L_801B3D84:
            c.A2 = c.A2 + 1;                                /* addiu      $a2, $a2, 0x0001 */
            L_801B3D8C:
            c.V0 = memory.ReadU16(c.S0 + 44);               /* lh         $v0, 0x002c($s0) */
            c.V0 = c.V0 + 1;                                /* addiu      $v0, $v0, 0x0001 */
            goto L_801B3EEC;
            L_801B3E84:
            c.V0 = memory.ReadU16(c.S0 + 128);              /* lh         $v0, 0x0080($s0) */
            c.V1 = memory.ReadU16(c.S0 + 130);              /* lh         $v1, 0x0082($s0) */
            c.V0 = c.V0 >> 1;                               /* sra        $v0, $v0, 1 */
            { long tempMulResult = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)tempMulResult; c.HI = (uint)(tempMulResult >> 32);
            }                                                 /* mult       $v0, $v1 */
            c.S2 = 0x80080000;                              /* lui        $s2, 0x8008 */
            c.S2 = c.S2 - 0x101C;                           /* addiu      $s2, $s2, -0x101c */
            c.S1 = c.S2;                                    /* or         $s1, $s2, $zero */
            c.A0 = memory.ReadU32(c.S0 + 124);              /* lw         $a0, 0x007c($s0) */
            c.A2 = 0x00000000;                              /* or         $a2, $zero, $zero */
            // The loop bound is the low word of the signed product.
            c.V0 = c.LO;                                    /* mflo       $v0 */
            if ((int)c.V0 <= 0)
            {
                memory.WriteU16(c.SP + 40, (ushort)0);      /* sh         $zero, 0x0028($sp) */
                goto L_801B3BF0;
            }
            // SP+40 is the horizontal cursor, passed to RNZ1_BlitChar by address. It starts at 0
            // for each line.
            memory.WriteU16(c.SP + 40, (ushort)0);          /* sh         $zero, 0x0028($sp) */
            L_801B3BAC:
            Interrupts.Poll(c, m);
            memory.WriteU8(c.S1, (byte)0);                  /* sb         $zero, 0x0000($s1) */
            c.V0 = memory.ReadU16(c.S0 + 128);              /* lh         $v0, 0x0080($s0) */
            c.V1 = memory.ReadU16(c.S0 + 130);              /* lh         $v1, 0x0082($s0) */
            c.V0 = c.V0 >> 1;                               /* sra        $v0, $v0, 1 */
            { long tempMulResult = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)tempMulResult; c.HI = (uint)(tempMulResult >> 32);
            }                                                 /* mult       $v0, $v1 */
            c.A2 = c.A2 + 1;                                /* addiu      $a2, $a2, 0x0001 */
            c.V0 = c.LO;                                    /* mflo       $v0 */
            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;       /* slt        $v0, $a2, $v0 */
            if (c.V0 == 0)
            {
                goto L_801B3BDC;
            }
            c.S1 = c.S1 + 1;                                /* addiu      $s1, $s1, 0x0001 */
            goto L_801B3BAC;
            L_801B3BDC:
            c.S1 = c.S1 + 1;                                /* addiu      $s1, $s1, 0x0001 */
            c.S1 = c.S2;                                    /* or         $s1, $s2, $zero */
            L_801B3BF0:
            c.S3 = 0x00000001;                              /* addiu      $s3, $zero, 0x0001 */
            L_801B3C00:
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU8(c.A0);                     /* lbu        $v0, 0x0000($a0) */
            if (c.V0 == 0)
            {
                c.A1 = 0x00000000;                          /* or         $a1, $zero, $zero */
                goto L_801B3C94;
            }
            c.A1 = 0x00000000;                              /* or         $a1, $zero, $zero */
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40;                           /* addiu      $a1, $sp, 0x0028 */
                goto L_801B3C3C;
            }
            c.A1 = c.SP + 40;                               /* addiu      $a1, $sp, 0x0028 */
            c.V0 = memory.ReadU16(c.S0 + 128);              /* lh         $v0, 0x0080($s0) */
            // A line break resets the cursor and sets the row base to buffer + width*8, which is
            // 16 rows of width/2 bytes below the start (width 96 gives 768 = 16*48). The offset is
            // measured from the buffer start, not the current row, so every line break lands on
            // that same second line.
            c.A0 = c.A0 + 1;                                /* addiu      $a0, $a0, 0x0001 */
            memory.WriteU16(c.SP + 40, (ushort)0);          /* sh         $zero, 0x0028($sp) */
            c.V0 = c.V0 << 3;                               /* sll        $v0, $v0, 3 */
            c.S1 = c.S2 + c.V0;                             /* addu       $s1, $s2, $v0 */
            goto L_801B3C00;
            L_801B3C3C:
            c.A3 = memory.ReadU16(c.S0 + 128);              /* lh         $a3, 0x0080($s0) */
            c.A2 = c.S1;                                    /* or         $a2, $s1, $zero */
            c.A3 = c.A3 >> 1;                               /* sra        $a3, $a3, 1 */
            c.RA = 0x801B3F24;
            RNZ1_BlitChar(c, m);
            c.A0 = c.V0;                                    /* or         $a0, $v0, $zero */
            goto L_801B3C00;
            L_801B3C94:
            c.A0 = c.S2;                                    /* or         $a0, $s2, $zero */
            c.V0 = 0x00000180;                              /* addiu      $v0, $zero, 0x0180 */
            memory.WriteU32(c.SP + 16, c.V0);               /* sw         $v0, 0x0010($sp) */
            c.V0 = memory.ReadU16(c.S0 + 128);              /* lh         $v0, 0x0080($s0) */
            c.A2 = 0x00000000;                              /* or         $a2, $zero, $zero */
            memory.WriteU32(c.SP + 20, c.V0);               /* sw         $v0, 0x0014($sp) */
            c.V0 = memory.ReadU16(c.S0 + 130);              /* lh         $v0, 0x0082($s0) */
            c.A3 = 0x00000000;                              /* or         $a3, $zero, $zero */
            memory.WriteU32(c.SP + 24, c.V0);               /* sw         $v0, 0x0018($sp) */
            c.RA = 0x801B3F54;
            SoTN_main.LoadTPage(c, m);
            // Both the upload here and the end of step 3's animation leave through L_801B3EE4.
            // That path advances the step and clears the frame counter at +134.
            goto L_801B3EE4;
            L_801B3F5C:
            c.V0 = memory.ReadU16(c.S0 + 134);              /* lh         $v0, 0x0086($s0) */
            c.V1 = memory.ReadU32(c.S0 + 100);              /* lw         $v1, 0x0064($s0) */
            c.V0 = c.V0 + 1;                                /* addiu      $v0, $v0, 0x0001 */
            memory.WriteU16(c.S0 + 134, (ushort)c.V0);      /* sh         $v0, 0x0086($s0) */
            c.V0 = c.V1 << 1;                               /* sll        $v0, $v1, 1 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.At = 0x80080000;                              /* lui        $at, 0x8008 */
            c.At = c.At + c.V0;                             /* addu       $at, $at, $v0 */
            c.A1 = memory.ReadU32(c.At + 0x6FEC);           /* lw         $a1, 0x6fec($at) */
            // Here the word at offset 0 of the slot entry is loaded, so the walk starts at the
            // node it points to. A null value skips straight to the counter check.
            if (c.A1 == 0)
            {
                c.A2 = 0x00000000;                          /* or         $a2, $zero, $zero */
                goto L_801B3E80;
            }
            c.A2 = 0x00000000;                              /* or         $a2, $zero, $zero */
            L_801B3D88:
            Interrupts.Poll(c, m);
            if (c.A2 == 0)
            {
                c.V0 = memory.ReadU16(c.S0 + 130);          /* lh         $v0, 0x0082($s0) */
                c.V1 = memory.ReadU16(c.S0 + 134);          /* lh         $v1, 0x0086($s0) */
                // Offset = (height + 8) * frame / 8, rounded toward zero (adding 7 before the
                // arithmetic shift handles negative products). With height 40 it grows 6, 12, and
                // so on up to 48 at frame 8.
                c.V0 = c.V0 + 8;                            /* addiu      $v0, $v0, 0x0008 */
                { long tempMulResult = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)tempMulResult; c.HI = (uint)(tempMulResult >> 32);
                }                                             /* mult       $v0, $v1 */
                c.V0 = c.LO;                                // mflo       $v0 
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 7;                        /* addiu      $v0, $v0, 0x0007 */
                }
                c.V0 = (uint)((int)c.V0 >> 3);              /* sra        $v0, $v0, 3 */
                // Node 0 keeps +10 and places +34/+46 at +10 plus the offset. Its bytes +18/+6
                // drop by 0x10 per frame.
                c.V1 = memory.ReadU16(c.A1 + 10);           /* lh         $v1, 0x000a($a1) */
                c.A0 = memory.ReadU8(c.A1 + 18);            /* lbu        $a0, 0x0012($a1) */
                c.V1 = c.V1 + c.V0;                         /* addu       $v1, $v1, $v0 */
                c.A0 = c.A0 - 0x00000010;                   /* addiu      $a0, $a0, -0x0010 */
                memory.WriteU16(c.A1 + 46, (ushort)c.V1);   /* sh         $v1, 0x002e($a1) */
                memory.WriteU16(c.A1 + 34, (ushort)c.V1);   /* sh         $v1, 0x0022($a1) */
                memory.WriteU8(c.A1 + 18, (byte)c.A0);      /* sb         $a0, 0x0012($a1) */
                memory.WriteU8(c.A1 + 6, (byte)c.A0);       /* sb         $a0, 0x0006($a1) */
                goto L_801B3E74;
            }
            c.V0 = memory.ReadU16(c.S0 + 130);              /* lh         $v0, 0x0082($s0) */
            c.V1 = memory.ReadU16(c.S0 + 134);              /* lh         $v1, 0x0086($s0) */
            c.V0 = c.V0 + 8;                                /* addiu      $v0, $v0, 0x0008 */
            { long tempMulResult = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)tempMulResult; c.HI = (uint)(tempMulResult >> 32);
            }                                                 /* mult       $v0, $v1 */
            c.V0 = c.LO;                                    /* mflo       $v0 */
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 7;                            /* addiu      $v0, $v0, 0x0007 */
            }
            c.V0 = (uint)((int)c.V0 >> 3);                  /* sra        $v0, $v0, 3 */
            // Nodes after 0 keep +34 and place +10/+22 at +34 minus the offset. Bytes +41/+29 drop
            // by 0x10 per frame, so for nodes after 1, which start at 0x80, they reach 0 after the
            // 8 frames.
            c.V1 = memory.ReadU16(c.A1 + 34);               /* lh         $v1, 0x0022($a1) */
            c.A0 = memory.ReadU8(c.A1 + 41);                /* lbu        $a0, 0x0029($a1) */
            c.V1 = c.V1 - c.V0;                             /* subu       $v1, $v1, $v0 */
            c.A0 = c.A0 - 0x00000010;                       /* addiu      $a0, $a0, -0x0010 */
            memory.WriteU16(c.A1 + 22, (ushort)c.V1);       /* sh         $v1, 0x0016($a1) */
            memory.WriteU16(c.A1 + 10, (ushort)c.V1);       /* sh         $v1, 0x000a($a1) */
            memory.WriteU8(c.A1 + 41, (byte)c.A0);          /* sb         $a0, 0x0029($a1) */
            memory.WriteU8(c.A1 + 29, (byte)c.A0);          /* sb         $a0, 0x001d($a1) */
            L_801B3E74:
            c.A1 = memory.ReadU32(c.A1);                    /* lw         $a1, 0x0000($a1) */
            if (c.A1 == 0)
            {
                goto L_801B3E7C;
            }
            c.A2 = c.A2 + 1;                                /* addiu      $a2, $a2, 0x0001 */
            goto L_801B3D88;
            L_801B3E7C:
            c.A2 = c.A2 + 1;                                /* addiu      $a2, $a2, 0x0001 */
            L_801B3E80:
            c.V1 = memory.ReadU16(c.S0 + 134);              /* lh         $v1, 0x0086($s0) */
            c.V0 = 0x00000008;                              /* addiu      $v0, $zero, 0x0008 */
            if (c.V1 != c.V0)
            {
                goto L_801B3EE8;
            }
            L_801B3EE4:
            c.V0 = memory.ReadU16(c.S0 + 44);               /* lh         $v0, 0x002c($s0) */
            memory.WriteU16(c.S0 + 134, (ushort)0);         /* sh         $zero, 0x0086($s0) */
            c.V0 = c.V0 + 1;                                /* addiu      $v0, $v0, 0x0001 */
            L_801B3EEC:
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);       /* sh         $v0, 0x002c($s0) */
            goto L_801B3EE8;
            L_801B4060:
            c.V1 = memory.ReadU32(c.S0 + 100);              /* lw         $v1, 0x0064($s0) */
            c.V0 = c.V1 << 1;                               /* sll        $v0, $v1, 1 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.V0 = c.V0 + c.V1;                             /* addu       $v0, $v0, $v1 */
            c.V0 = c.V0 << 2;                               /* sll        $v0, $v0, 2 */
            c.At = 0x80080000;                              /* lui        $at, 0x8008 */
            c.At = c.At + c.V0;                             /* addu       $at, $at, $v0 */
            memory.WriteU16(c.At + 0x701E, (ushort)0);      /* sh         $zero, 0x701e($at) */
            // +134 was reset to 0 when step 3 ended. With the default 0x60, the box is destroyed
            // on the 97th call of this step, when the count first exceeds +48.
            c.V0 = memory.ReadU16(c.S0 + 134);              /* lh         $v0, 0x0086($s0) */
            c.V0 = c.V0 + 1;                                /* addiu      $v0, $v0, 0x0001 */
            memory.WriteU16(c.S0 + 134, (ushort)c.V0);      /* sh         $v0, 0x0086($s0) */
            c.V1 = memory.ReadU16(c.S0 + 134);              /* lh         $v1, 0x0086($s0) */
            c.V0 = memory.ReadU16(c.S0 + 48);               /* lh         $v0, 0x0030($s0) */
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;                 /* slt        $v0, $v0, $v1 */
            if (c.V0 == 0)
            {
                goto L_801B3EE8;
            }
            c.A0 = c.S0;                                    /* or         $a0, $s0, $zero */
            c.RA = 0x801B40B8;
            DestroyEntity_rnz1(c, m);
            L_801B3EE8:
            c.RA = memory.ReadU32(c.SP + 72);
            c.S3 = memory.ReadU32(c.SP + 68);
            c.S2 = memory.ReadU32(c.SP + 64);
            c.S1 = memory.ReadU32(c.SP + 60);
            c.S0 = memory.ReadU32(c.SP + 56);
            c.SP += 80;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_CheckColliderOffsets(CpuContext c, IMemory m)
        {
            // Probes collision at each (dx, dy) halfword pair in the list at A0, relative to the
            // entity whose pointer is stored at 0x8006C3B8. Returns one bit per probe in V0, with
            // the first probe in the highest used bit. A nonzero low byte of A1 adds dx to x; zero
            // subtracts it, mirroring the probes horizontally.
            PSMemory memory = (PSMemory)m; /* cast IMemory to PSMemory */
            c.SP -= 88;
            memory.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 76, c.S1);
            c.S1 = 0x00000000;                              /* or         $s1, $zero, $zero */
            memory.WriteU32(c.SP + 80, c.S2);
            c.S2 = c.A1;
            c.V0 = 0x000000FF;                              /* addiu      $v0, $zero, 0x00ff */
            memory.WriteU32(c.SP + 84, c.RA);
            goto L_801B3FD8;
            L_801B3F08:
            Interrupts.Poll(c, m);
            if (c.V0 == 0)
            {
                // Shifting before each probe puts earlier probes in higher bits. For example, hit,
                // miss, hit gives 0b101 = 5. With more than 8 probes, the first ones fall out of
                // the returned byte.
                c.S1 = c.S1 << 1;                           /* sll        $s1, $s1, 1 */
                goto L_801B3F24;
            }
            c.S1 = c.S1 << 1;                               /* sll        $s1, $s1, 1 */
            c.V0 = 0x80070000;                              /* lui        $v0, 0x8007 */
            c.V0 = memory.ReadU32(c.V0 - 0x3C48);           /* lw         $v0, -0x3c48($v0) */
            c.V0 = memory.ReadU16(c.V0 + 2);                /* lhu        $v0, 0x0002($v0) */
            c.S0 = c.S0 + 2;                                /* addiu      $s0, $s0, 0x0002 */
            // The sum is cut to 16 bits and sign-extended below, so coordinates wrap as signed
            // halfwords.
            c.V0 = c.V0 + c.A0;                             /* addu       $v0, $v0, $a0 */
            goto L_801B3F60;
            L_801B3F24:
            c.V0 = 0x80070000;                              /* lui        $v0, 0x8007 */
            c.V0 = memory.ReadU32(c.V0 - 0x3C48);           /* lw         $v0, -0x3c48($v0) */
            c.V1 = memory.ReadU16(c.S0);                    /* lhu        $v1, 0x0000($s0) */
            c.V0 = memory.ReadU16(c.V0 + 2);                /* lhu        $v0, 0x0002($v0) */
            c.S0 = c.S0 + 2;                                /* addiu      $s0, $s0, 0x0002 */
            c.V0 = c.V0 - c.V1;                             /* subu       $v0, $v0, $v1 */
            L_801B3F60:
            c.A0 = c.V0;                                    /* or         $a0, $v0, $zero */
            c.A0 = c.A0 << 16;                              /* sll        $a0, $a0, 16 */
            c.A0 = (uint)((int)c.A0 >> 16);                 /* sra        $a0, $a0, 16 */
            c.V0 = 0x80070000;                              /* lui        $v0, 0x8007 */
            c.V0 = memory.ReadU32(c.V0 - 0x3C48);           /* lw         $v0, -0x3c48($v0) */
            c.A2 = c.SP + 16;                               /* addiu      $a2, $sp, 0x0010 */
            c.A1 = memory.ReadU16(c.V0 + 6);                /* lhu        $a1, 0x0006($v0) */
            // y is that entity's +6 plus dy, taken from the second halfword of the pair.
            c.V0 = memory.ReadU16(c.S0);                    /* lhu        $v0, 0x0000($s0) */
            c.A3 = 0x00000000;                              /* or         $a3, $zero, $zero */
            c.A1 = c.A1 + c.V0;                             /* addu       $a1, $a1, $v0 */
            c.A1 = c.A1 << 16;                              /* sll        $a1, $a1, 16 */
            c.V0 = 0x80040000;                              /* lui        $v0, 0x8004 */
            // Calls the function pointer stored at 0x8003C7BC with x, y, a result buffer at SP+16,
            // and 0. Only bit 0 of the first result word is read.
            c.V0 = memory.ReadU32(c.V0 - 0x3844);           /* lw         $v0, -0x3844($v0) */
            c.A1 = (uint)((int)c.A1 >> 16);                 /* sra        $a1, $a1, 16 */
            c.RA = 0x801B417C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);               /* lw         $v0, 0x0010($sp) */
            c.V0 = c.V0 & 0x00000001;                       /* andi       $v0, $v0, 0x0001 */
            if (c.V0 == 0)
            {
                c.S0 = c.S0 + 2;                            /* addiu      $s0, $s0, 0x0002 */
            }
            else
            {
                c.S0 = c.S0 + 2;                            /* addiu      $s0, $s0, 0x0002 */
                c.S1 = c.S1 | 0x00000001;                   /* ori        $s1, $s1, 0x0001 */
            }
            c.V0 = 0x000000FF;                              /* addiu      $v0, $zero, 0x00ff */
            L_801B3FD8:
            c.V1 = (uint)(short)memory.ReadU16(c.S0);       /* lh         $v1, 0x0000($s0) */
            c.A0 = memory.ReadU16(c.S0);                    /* lhu        $a0, 0x0000($s0) */
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 0x000000FF;                   /* andi       $v0, $s2, 0x00ff */
                goto L_801B3F08;
            }
            c.V0 = c.S2 & 0x000000FF;                       /* andi       $v0, $s2, 0x00ff */
            // Only the low 8 probe bits are returned. An empty list returns 0.
            c.V0 = c.S1 & 0x000000FF;                       /* andi       $v0, $s1, 0x00ff */
            c.RA = memory.ReadU32(c.SP + 84);
            c.S2 = memory.ReadU32(c.SP + 80);
            c.S1 = memory.ReadU32(c.SP + 76);
            c.S0 = memory.ReadU32(c.SP + 72);
            c.SP += 88;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityUnkId13(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m; /* cast IMemory to PSMemory */
            c.SP -= 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 20, c.S1);
            // Step 0 initialises and falls through into step 1 on the same frame. Any step other
            // than 0 or 1 returns without doing anything.
            c.V1 = memory.ReadU16(c.S0 + 44);               /* lh         $v1, 0x002c($s0) */
            if (c.V1 == 0)
            {
                c.V0 = 0x00000001;                          /* addiu      $v0, $zero, 0x0001 */
                goto L_801B405C;
            }
            c.V0 = 0x00000001;                              /* addiu      $v0, $zero, 0x0001 */
            if (c.V1 != c.V0)
            {
                goto L_801B41D8;
            }
            goto L_801B4090;
            L_801B405C:
            c.A0 = 0x80180000;                              /* lui        $a0, 0x8018 */
            c.A0 = c.A0 + 0x0B4C;                           /* addiu      $a0, $a0, 0x0b4c */
            c.RA = 0x801B420C;
            RNZ1_InitializeEntity(c, m);
            // Saves the +38 value of the entity pointed to by +128, the one this entity follows.
            // It is compared every frame below.
            c.V0 = memory.ReadU32(c.S0 + 128);              /* lw         $v0, 0x0080($s0) */
            c.V0 = memory.ReadU16(c.V0 + 38);               /* lhu        $v0, 0x0026($v0) */
            memory.WriteU16(c.S0 + 140, (ushort)c.V0);      /* sh         $v0, 0x008c($s0) */
            L_801B4090:
            c.V0 = memory.ReadU8(c.S0 + 124);               /* lbu        $v0, 0x007c($s0) */
            c.V1 = c.V0 + 1;                                /* addiu      $v1, $v0, 0x0001 */
            c.V0 = (c.V0 < 5) ? 1u : 0u;                    /* sltiu      $v0, $v0, 0x0005 */
            if (c.V0 != 0)
            {
                memory.WriteU8(c.S0 + 124, (byte)c.V1);     /* sb         $v1, 0x007c($s0) */
            }
            else
            {
                memory.WriteU8(c.S0 + 124, (byte)c.V1);     /* sb         $v1, 0x007c($s0) */
                // Children are allocated from 0x8007D858 up to 0x8007D858 + 0x1780 = 0x8007EFD8. A
                // zero result skips the child setup, but the counter is still reset, so the next
                // attempt waits another six frames.
                c.A0 = 0x80080000;                          /* lui        $a0, 0x8008 */
                c.A0 = c.A0 - 0x27A8;                       /* addiu      $a0, $a0, -0x27a8 */
                c.A1 = c.A0 + 0x1780;                       /* addiu      $a1, $a0, 0x1780 */
                c.RA = 0x801B4248;
                RNZ1_AllocEntity(c, m);
                c.S1 = c.V0;                                // or         $s1, $v0, $zero
                if (c.S1 == 0)
                {
                    c.A0 = 0x00000002;                      /* addiu      $a0, $zero, 0x0002 */
                }
                else
                {
                    c.A0 = 0x00000002;                      /* addiu      $a0, $zero, 0x0002 */
                    c.A1 = c.S0;                            /* or         $a1, $s0, $zero */
                    c.A2 = c.S1;                            /* or         $a2, $s1, $zero */
                    c.RA = 0x801B4260;
                    // The child is set up by RNZ1_CreateEntityFromEntity(2, this entity, child).
                    // Then its +38 is set to 2, its +40 to 0x801B254C, and its +48 is copied from
                    // this entity.
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.V0 = 0x00000002;                      /* addiu      $v0, $zero, 0x0002 */
                    memory.WriteU16(c.S1 + 38, (ushort)c.V0);  /* sh         $v0, 0x0026($s1) */
                    c.V0 = 0x801B0000;                      /* lui        $v0, 0x801b */
                    c.V0 = c.V0 + 0x254C;                   /* addiu      $v0, $v0, 0x254c */
                    memory.WriteU32(c.S1 + 40, c.V0);       /* sw         $v0, 0x0028($s1) */
                    c.V0 = memory.ReadU16(c.S0 + 48);       /* lhu        $v0, 0x0030($s0) */
                    memory.WriteU16(c.S1 + 48, (ushort)c.V0);  /* sh         $v0, 0x0030($s1) */
                }
                memory.WriteU8(c.S0 + 124, (byte)0);        /* sb         $zero, 0x007c($s0) */
            }
            // Position +2/+6 follows the entity at +128 every frame, including frames where a
            // child was just set up before this copy.
            c.V0 = memory.ReadU32(c.S0 + 128);              /* lw         $v0, 0x0080($s0) */
            c.V1 = memory.ReadU32(c.S0 + 128);              /* lw         $v1, 0x0080($s0) */
            c.V0 = memory.ReadU16(c.V0 + 2);                /* lhu        $v0, 0x0002($v0) */
            memory.WriteU16(c.S0 + 2, (ushort)c.V0);        /* sh         $v0, 0x0002($s0) */
            c.V0 = memory.ReadU16(c.V1 + 6);                /* lhu        $v0, 0x0006($v1) */
            c.V1 = memory.ReadU32(c.S0 + 128);              /* lw         $v1, 0x0080($s0) */
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);        /* sh         $v0, 0x0006($s0) */
            c.V1 = memory.ReadU16(c.V1 + 38);               /* lhu        $v1, 0x0026($v1) */
            c.V0 = memory.ReadU16(c.S0 + 140);              /* lhu        $v0, 0x008c($s0) */
            // Once that entity's +38 differs from the value saved at init, this entity destroys
            // itself, after having copied the position this frame.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;                                /* or         $a0, $s0, $zero */
                c.RA = 0x801B42C0;
                DestroyEntity_rnz1(c, m);
            }
            L_801B41D8:
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
    }
}
