using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
using GameMemory = ZalriVel.Runtime.Memory.PSMemory;

public static partial class SoTN_rchi
{
    // Function: func_8019A2FC @ 8019A2FC
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019A2FC(CpuContext c, IMemory m)
    {
        var mem = (GameMemory)m;
        // Reserves a 48-byte frame and saves RA and S0-S5. L_8019AE84 restores the same slots, so
        // the offsets here and there must stay in step.
        c.SP -= 48;
        mem.WriteU32(c.SP + 24, c.S2);
        // S2 keeps the entity pointer from A0 for the whole routine; every field offset below is
        // relative to it.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44);
        // The state at offset 44 is compared unsigned, so any value of 9 or more returns with the
        // entity untouched.
        c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_8019AE84;
        }
        // The table entry sits at 0x801A0000 + state*4 - 28844; for example, state 3 reads 12
        // bytes past the table start.
        c.V0 = c.V1 << 2;
        c.At = 32794u << 16;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At - 28844);
        // Each table word is matched against the addresses of the handlers below. Any other word
        // is handed to the dispatcher as a call target.
        switch (c.V0)
        {
            case 2149163852u:
                goto L_8019A2FC_InitializeHandling;
            case 2149164508u:
                goto L_8019A2FC_UpdateHandling;
            case 2149164976u:
                goto L_8019A2FC_Destroy_Handling;
            case 2149165008u:
                goto L_8019A2FC_Delete_Return;
            case 2149165144u:
                goto L_8019A2FC_ActionHandling;
            case 2149165204u:
                goto L_8019A2FC_ActionHandling_1;
            case 2149165236u:
                goto L_8019AE84;
            case 2149165444u:
                goto L_8019A2FC_Center_Right;
            case 2149165496u:
                goto L_8019A2FC_RightHandling_Left;
            case 2149165600u:
                goto L_8019A2FC_Left_Return_Left;
            case 2149165720u:
                goto L_8019A2FC_DrawHandling;
            case 2149165896u:
                goto L_8019A2FC_ActionHandling_8019A9F0;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
    L_8019A2FC_InitializeHandling:
        c.A0 = 32792u << 16;
        c.A0 +=  1596;
        c.RA = 0x8019A35C;
        RCHI_InitializeEntity(c, m);
        c.V0 = 32;
        mem.WriteU16(c.S2 + 62, (ushort)c.V0);
        c.V0 = 24;
        mem.WriteU8(c.S2 + 70, (byte)c.V0);
        c.V0 = 32;
        mem.WriteU8(c.S2 + 71, (byte)c.V0);
        c.V0 = 2;
        mem.WriteU16(c.S2 + 60, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V1 = 4194304;
        mem.WriteU16(c.S2 + 86, (ushort)(0));
        // Sets bit 22 of the flag word at offset 52.
        c.V0 |= c.V1;
        mem.WriteU32(c.S2 + 52, c.V0);
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU8(c.V0 - 16827);
        c.S0 = 32792u << 16;
        c.S0 +=  2076;
        // When the byte at 0x80040000 - 16827 is nonzero, the tile source starts 24 bytes later.
        // That is 12 halfwords, exactly one full 3x4 block.
        if (c.V0 == 0)
        {
            c.A2 = ((uint)(int)(int)((short)(159)));
        }
        else
        {
            c.A2 = ((uint)(int)(int)((short)(159)));
            {
                var _d = ((short)(24));
                c.S0 += ((uint)(int)_d);
            }
        }
        c.S4 = 0;
        c.T0 = 32775u << 16;
        c.T0 +=  12420;
    // Writes 3 rows of 4 tiles. The destination is the pointer at T0 + A2*2 - A1*32, with A2
    // running 159, 158, 157. For example, row 0, column 1 lands at base + 318 - 32.
    L_8019A2FC_InitializeHandling__c_A2_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0;
        c.A3 = (uint)((uint)(c.A2 << 1));
    L_8019A2FC_InitializeHandling__c_A1_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = (uint)((uint)(c.A1 << 5));
        c.A1 += 1;
        c.V0 = mem.ReadU32(c.T0);
        c.V1 = mem.ReadU16(c.S0);
        c.V0 = (uint)((uint)(c.A3 + c.V0));
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.A0)));
        mem.WriteU16(c.V0, ((ushort)(c.V1 & 0xFFFF)));
        c.V0 = (uint)((int)((int)(c.A1)) < 4 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S0 += 2;
            goto L_8019A2FC_InitializeHandling__c_A1_Loop;
        }
        c.S0 += 2;
        c.S4 += 1;
        c.V0 = (uint)((int)((int)(c.S4)) < 3 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A2 -= 1;
            goto L_8019A2FC_InitializeHandling__c_A2_Loop;
        }
        c.A2 -= 1;
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU8(c.V0 - 16827);
        // If the byte was already set, setup is skipped and the entity destroys itself.
        if (c.V0 != 0)
        {
            c.A0 = 4u;
            goto L_8019A9E4;
        }
        c.A0 = 4u;
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 2u;
        c.RA = 0x8019A420;
        // The return value is sign-extended from 16 bits. -1 also sends the entity to
        // self-destruction.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0)
        {
            c.V0 = (uint)((uint)(c.A0 << 1));
            goto L_8019A9E4;
        }
        // The index is multiplied by 52: (A0 + 2*A0)*4 = 12*A0, then (+A0)*4 = 52*A0. For example,
        // index 2 gives a record 104 bytes into the table.
        c.V0 = (uint)((uint)(c.A0 << 1));
        c.V0 = (uint)((uint)(c.A0 + (uint)(c.V0)));
        c.V0 = (uint)((uint)(c.V0 << 2));
        c.V0 = (uint)((uint)(c.A0 + (uint)(c.V0)));
        c.V0 = (uint)((uint)(c.V0 << 2));
        c.V1 = 32776u << 16;
        c.V1 +=  28652;
        c.T4 = (uint)((uint)(c.V0 + c.V1));
        c.S0 = 32792u << 16;
        c.S0 +=  2124;
        c.S1 = (uint)((uint)(c.S2 + 188));
        c.S4 = 0;
        c.S3 = (uint)((uint)(c.S2 + 218));
        c.V1 = 128u << 16;
        c.T3 = ((uint)(int)(int)((short)(15)));
        c.A2 = ((uint)(int)((short)(mem.ReadU16(c.S2 + 2))));
        c.A1 = ((uint)(int)(int)((short)(132)));
        // Offset 100 keeps the index and offset 124 keeps the record pointer. Later states reach
        // the record only through offset 124.
        mem.WriteU32(c.S2 + 100, c.A0);
        c.A0 = ((uint)(int)((short)(mem.ReadU16(c.S2 + 6))));
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.T2 = ((uint)(int)(int)((short)(106)));
        mem.WriteU32(c.S2 + 124, c.T4);
        c.T1 = (uint)((uint)(c.A2 + 23));
        c.A3 = (uint)((uint)(c.A2 - 9));
        c.T0 = (uint)((uint)(c.A0 + 30));
        c.A0 = (uint)((uint)(c.A0 - 34));
        // Sets bit 23 of the flag word.
        c.V0 |= c.V1;
        mem.WriteU32(c.S2 + 52, c.V0);
        c.V0 = ((uint)(int)(int)((short)(7)));
        // Fills the first record from the entity's X (offset 2) and Y (offset 6): X+23 and X-9
        // across, Y+30 and Y-34 down. Paired offsets such as 8/32, 20/44 and 10/22 always get the
        // same value.
        mem.WriteU16(c.T4 + 14, (ushort)c.V0);
        c.V0 = ((uint)(int)(int)((short)(148)));
        mem.WriteU8(c.T4 + 36, (byte)c.V0);
        mem.WriteU8(c.T4 + 12, (byte)c.V0);
        c.V0 = ((uint)(int)(int)((short)(180)));
        c.V1 = ((uint)(int)(int)((short)(196)));
        mem.WriteU16(c.T4 + 32, (ushort)(c.T1 & 0xFFFF));
        mem.WriteU16(c.T4 + 8, (ushort)(c.T1 & 0xFFFF));
        c.T1 = 2u;
        c.A2 = (uint)((uint)(c.A2 - 25));
        mem.WriteU16(c.T4 + 26, (ushort)(c.T3 & 0xFFFF));
        mem.WriteU8(c.T4 + 48, (byte)c.V0);
        mem.WriteU8(c.T4 + 24, (byte)c.V0);
        mem.WriteU8(c.T4 + 25, (byte)c.A1);
        mem.WriteU8(c.T4 + 13, (byte)c.A1);
        mem.WriteU8(c.T4 + 49, (byte)c.V1);
        mem.WriteU8(c.T4 + 37, (byte)c.V1);
        mem.WriteU16(c.T4 + 44, (ushort)(c.A3 & 0xFFFF));
        mem.WriteU16(c.T4 + 20, (ushort)(c.A3 & 0xFFFF));
        mem.WriteU16(c.T4 + 22, (ushort)(c.T0 & 0xFFFF));
        mem.WriteU16(c.T4 + 10, (ushort)(c.T0 & 0xFFFF));
        mem.WriteU16(c.T4 + 46, (ushort)(c.A0 & 0xFFFF));
        mem.WriteU16(c.T4 + 34, (ushort)(c.A0 & 0xFFFF));
        mem.WriteU16(c.T4 + 38, (ushort)(c.T2 & 0xFFFF));
        mem.WriteU16(c.T4 + 50, (ushort)(c.T1 & 0xFFFF));
        // Follows the link at offset 0 to the next record. It gets the same Y values, but its X
        // runs from, so it sits 16 units further left.
        c.T4 = mem.ReadU32(c.T4);
        c.V0 = 8u;
        mem.WriteU16(c.T4 + 14, (ushort)c.V0);
        c.V0 = ((uint)(int)(int)((short)(188)));
        mem.WriteU8(c.T4 + 36, (byte)c.V0);
        mem.WriteU8(c.T4 + 12, (byte)c.V0);
        c.V0 = ((uint)(int)(int)((short)(204)));
        mem.WriteU16(c.T4 + 26, (ushort)(c.T3 & 0xFFFF));
        mem.WriteU8(c.T4 + 48, (byte)c.V0);
        mem.WriteU8(c.T4 + 24, (byte)c.V0);
        mem.WriteU8(c.T4 + 25, (byte)c.A1);
        mem.WriteU8(c.T4 + 13, (byte)c.A1);
        mem.WriteU8(c.T4 + 49, (byte)c.V1);
        mem.WriteU8(c.T4 + 37, (byte)c.V1);
        mem.WriteU16(c.T4 + 32, (ushort)(c.A3 & 0xFFFF));
        mem.WriteU16(c.T4 + 8, (ushort)(c.A3 & 0xFFFF));
        mem.WriteU16(c.T4 + 44, (ushort)(c.A2 & 0xFFFF));
        mem.WriteU16(c.T4 + 20, (ushort)(c.A2 & 0xFFFF));
        mem.WriteU16(c.T4 + 22, (ushort)(c.T0 & 0xFFFF));
        mem.WriteU16(c.T4 + 10, (ushort)(c.T0 & 0xFFFF));
        mem.WriteU16(c.T4 + 46, (ushort)(c.A0 & 0xFFFF));
        mem.WriteU16(c.T4 + 34, (ushort)(c.A0 & 0xFFFF));
        mem.WriteU16(c.T4 + 38, (ushort)(c.T2 & 0xFFFF));
        mem.WriteU16(c.T4 + 50, (ushort)(c.T1 & 0xFFFF));
    // Handles 15 child slots of 188 bytes each, the first at S2+188. S3 is the child pointer + 30.
    L_8019A2FC_InitializeHandling__c_S4_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S1;
        c.RA = 0x8019A570;
        // Each slot is destroyed before it is set up with 33, so no old contents remain.
        DestroyEntity_rchi(c, m);
        c.A0 = 33u;
        c.A1 = c.S2;
        c.A2 = c.S1;
        c.RA = 0x8019A580;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0);
        // Reads 4 halfwords per child from the table: one for offset 48, two subtracted from
        // offsets 2 and 6, one for offset 30. For 15 children that is 120 bytes.
        c.V0 = mem.ReadU16(c.S0);
        c.S0 += 2;
        c.S4 +=  1;
        c.S1 = (uint)((uint)(c.S1 + 188));
        mem.WriteU16(c.S3 + 18, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = mem.ReadU16(c.S3 - 28);
        c.V1 = mem.ReadU16(c.S0);
        c.S0 += 2;
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
        mem.WriteU16(c.S3 - 28, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = mem.ReadU16(c.S3 - 24);
        c.V1 = mem.ReadU16(c.S0);
        c.S0 += 2;
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
        mem.WriteU16(c.S3 - 24, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = mem.ReadU16(c.S0);
        c.S0 += 2;
        mem.WriteU16(c.S3, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = (uint)((int)((int)(c.S4)) < 15 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S3 = (uint)((uint)(c.S3 + 188));
            goto L_8019A2FC_InitializeHandling__c_S4_Loop;
        }
        c.S3 = (uint)((uint)(c.S3 + 188));
        goto L_8019AE84;
    L_8019A2FC_UpdateHandling:
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V0 &= 256;
        if (c.V0 == 0)
        {
            goto L_8019AE84;
        }
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.S0 = 32792u << 16;
        c.S0 +=  2076;
        c.A0 = ((uint)(int)(int)((short)(1604)));
        c.RA = 0x8019A608;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A1 = 0;
        c.A3 = 32775u << 16;
        c.A3 +=  12420;
        c.V1 = ((uint)(int)(int)((short)(32)));
        c.V0 = mem.ReadU16(c.S2 + 132);
        c.A0 = 0xFFFFFEFFu;
        mem.WriteU16(c.S2 + 62, (ushort)(c.V1 & 0xFFFF));
        c.V1 = mem.ReadU8(c.S2 + 70);
        c.V0 = (uint)((uint)(c.V0 + 1));
        // The counter at offset 132 (n below) grows by 1 each step.
        mem.WriteU16(c.S2 + 132, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = mem.ReadU32(c.S2 + 52);
        // Adding 248 to a byte takes 8 away, modulo 256.
        c.V1 = (uint)((uint)(c.V1 + 248));
        mem.WriteU8(c.S2 + 70, (byte)c.V1);
        c.V0 &= c.A0;
        mem.WriteU32(c.S2 + 52, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 16);
        c.A0 = ((uint)(short)(mem.ReadU16(c.S2 + 132)));
        c.V0 = (uint)((uint)(c.V0 - 8));
        c.V1 = (uint)((uint)(c.A0 << 2));
        mem.WriteU16(c.S2 + 16, ((ushort)(c.V0 & 0xFFFF)));
        // The tile source is base + (24 - 4n)*2 and the column is (n + 156)*2. For n = 1 that is
        // 40 bytes in and column offset 314.
        c.V0 = (uint)((uint)(24 - c.V1));
        c.V0 = (uint)((uint)(c.V0 << 1));
        c.S0 = (uint)((uint)(c.V0 + c.S0));
        c.A2 = (uint)((uint)(c.A0 + 156));
        c.A2 = (uint)((uint)(c.A2 << 1));
    L_8019A2FC_UpdateHandling__c_A1_Loop1:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = (uint)((uint)(c.A1 << 5));
        c.A1 += 1;
        c.V0 = mem.ReadU32(c.A3);
        c.V1 = mem.ReadU16(c.S0);
        c.V0 = (uint)((uint)(c.A2 + c.V0));
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.A0)));
        mem.WriteU16(c.V0, ((ushort)(c.V1 & 0xFFFF)));
        c.V0 = (uint)((int)((int)(c.A1)) < 4 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S0 += 2;
            goto L_8019A2FC_UpdateHandling__c_A1_Loop1;
        }
        c.S0 += 2;
        c.V1 = ((uint)(short)(mem.ReadU16(c.S2 + 132)));
        c.S4 = 0;
        // Works out (n-1)*940 by shift-and-subtract: 15v, 59v, 235v, 940v. Since 940 = 5*188 and
        // 232 = 188 + 44, this increments the state field of children 5(n-1)+1 through 5(n-1)+5.
        // For n = 1 that is children 1-5; for n = 3, children 11-15.
        c.V1 -= 1;
        c.V0 = (uint)((uint)(c.V1 << 4));
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
        c.V0 = (uint)((uint)(c.V0 << 2));
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
        c.V0 = (uint)((uint)(c.V0 << 2));
        c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
        c.V0 = (uint)((uint)(c.V0 << 2));
        c.S1 = (uint)((uint)(c.S2 + c.V0));
        c.A0 = (uint)((uint)(c.S1 + 232));
    L_8019A2FC_UpdateHandling__c_S4_Loop2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A0);
        c.S4 +=  1;
        c.V0 = (uint)((uint)(c.V0 + 1));
        mem.WriteU16(c.A0, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = (uint)((int)((int)(c.S4)) < 5 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = (uint)((uint)(c.A0 + 188));
            goto L_8019A2FC_UpdateHandling__c_S4_Loop2;
        }
        c.A0 = (uint)((uint)(c.A0 + 188));
        // The allocation range is S5 to S5+6016.
        c.S5 = 32776u << 16;
        c.S5 -=  10152;
        c.A0 = c.S5;
        c.A1 = (uint)((uint)(c.S5 + 6016));
        c.V0 = ((uint)(short)(mem.ReadU16(c.S2 + 2)));
        c.V1 = ((uint)(short)(mem.ReadU16(c.S2 + 132)));
        c.S3 = ((uint)(short)(mem.ReadU16(c.S2 + 6)));
        // The spawn X is X - 32 + 12n; for n = 2 that is X-8.
        c.S0 = (uint)((uint)(c.V0 - 32));
        c.V0 = (uint)((uint)(c.V1 << 1));
        c.V0 = (uint)((uint)(c.V0 + (uint)(c.V1)));
        c.V0 = (uint)((uint)(c.V0 << 2));
        c.S0 = (uint)((uint)(c.S0 + (uint)(c.V0)));
        c.RA = 0x8019A718;
        RCHI_AllocEntity(c, m);
        c.S1 = c.V0;
        // If allocation returns 0, setup is skipped and the step continues.
        if (c.S1 == 0)
        {
            c.S4 = 0;
        }
        else
        {
            c.S4 = 0;
            c.A0 = 2u;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 0x8019A734;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0);
            c.V0 = (uint)((uint)(c.S3 + 16));
            mem.WriteU16(c.S1 + 6, ((ushort)(c.V0 & 0xFFFF)));
            c.V0 = 49171u;
            mem.WriteU16(c.S1 + 2, ((ushort)(c.S0 & 0xFFFF)));
            mem.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFF));
        }
        c.A0 = c.S5;
    // Makes exactly 3 attempts, because S4 counts failures as well.
    L_8019A2FC_UpdateHandling__c_S4_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = (uint)((uint)(c.S5 + 6016));
        c.RA = 0x8019A754;
        RCHI_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.S4 += 1;
        }
        else
        {
            c.S4 += 1;
            c.A0 = 6u;
            c.A1 = c.S2;
            c.A2 = c.S1;
            c.RA = 0x8019A770;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0);
            mem.WriteU16(c.S1 + 2, ((ushort)(c.S0 & 0xFFFF)));
            c.RA = 0x8019A778;
            Random_rchi(c, m);
            // (r&3)*8 - 32 gives -32 to -8, so Y ends up between Y+8 and Y+32. For r = 1, Y+24.
            c.V0 &= 3;
            c.V0 = (uint)((uint)(c.V0 << 3));
            c.V0 = (uint)((uint)(c.V0 - 32));
            c.V0 = (uint)((uint)(c.S3 - (uint)(c.V0)));
            mem.WriteU16(c.S1 + 6, ((ushort)(c.V0 & 0xFFFF)));
            c.V0 = 49168u;
            mem.WriteU16(c.S1 + 48, ((ushort)(c.V0 & 0xFFFF)));
        }
        c.V0 = (uint)((int)((int)(c.S4)) < 3 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S5;
            goto L_8019A2FC_UpdateHandling__c_S4_Loop;
        }
        c.A0 = c.S5;
        // The new state is the current state plus n.
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V1 = mem.ReadU16(c.S2 + 132);
        c.V0 = (uint)((uint)(c.V0 + (uint)(c.V1)));
        goto L_8019AE78;
    L_8019A2FC_Destroy_Handling:
        c.T4 = mem.ReadU32(c.S2 + 124);
        c.V1 = 8;
        // Uses the second record, linked from the one at offset 124.
        c.T4 = mem.ReadU32(c.T4);
        c.V0 = 20;
        mem.WriteU16(c.T4 + 50, (ushort)(c.V1 & 0xFFFF));
        // Offset 148 is a countdown of 20 before the next state change.
        mem.WriteU16(c.S2 + 148, ((ushort)(c.V0 & 0xFFFF)));
        mem.WriteU16(c.S2 + 44, ((ushort)(c.V1 & 0xFFFF)));
        goto L_8019AE84;
    L_8019A2FC_Delete_Return:
        c.A0 = 32776u << 16;
        c.A0 -=  22184;
        c.T4 = mem.ReadU32(c.S2 + 124);
        c.A1 = (uint)((uint)(c.A0 + 6016));
        c.V0 = mem.ReadU8(c.T4 + 48);
        c.V1 = mem.ReadU16(c.T4 + 44);
        // Narrows both quad halves: byte 48/24 drops by 16 and halfword 44/20 rises by 16.
        c.V0 = (uint)((uint)(c.V0 - 16));
        c.V1 = (uint)((uint)(c.V1 + 16));
        mem.WriteU8(c.T4 + 48, (byte)c.V0);
        mem.WriteU8(c.T4 + 24, (byte)c.V0);
        mem.WriteU16(c.T4 + 44, ((ushort)(c.V1 & 0xFFFF)));
        mem.WriteU16(c.T4 + 20, ((ushort)(c.V1 & 0xFFFF)));
        c.RA = 0x8019A804;
        RCHI_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 12u;
        }
        else
        {
            c.A0 = 12u;
            c.A1 = c.S1;
            c.RA = 0x8019A818;
            RCHI_CreateEntityFromCurrentEntity(c, m);
            c.V1 = 32775u << 16;
            c.V1 = mem.ReadU16(c.V1 + 12430);
            c.V0 = ((uint)(int)(int)((short)(224)));
            // The spawn position is 224 and 120 minus the halfwords at 0x80070000 + 12430 and +
            // 12434.
            c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
            mem.WriteU16(c.S1 + 2, ((ushort)(c.V0 & 0xFFFF)));
            c.V1 = 32775u << 16;
            c.V1 = mem.ReadU16(c.V1 + 12434);
            c.V0 = ((uint)(int)(int)((short)(3)));
            mem.WriteU16(c.S1 + 48, ((ushort)(c.V0 & 0xFFFF)));
            c.V0 = ((uint)(int)(int)((short)(120)));
            c.V0 = (uint)((uint)(c.V0 - (uint)(c.V1)));
            mem.WriteU16(c.S1 + 6, ((ushort)(c.V0 & 0xFFFF)));
        }
        c.V0 = 20u;
        mem.WriteU16(c.S2 + 148, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = ((uint)(int)(int)((short)(8)));
        goto L_8019AE78;
    L_8019A2FC_ActionHandling:
        c.T4 = mem.ReadU32(c.S2 + 124);
        c.V0 = 8;
        mem.WriteU16(c.T4 + 50, (ushort)(c.V0 & 0xFFFF));
        mem.WriteU16(c.S2 + 60, (ushort)(0));
        c.V1 = 32772u << 16;
        c.V1 = mem.ReadU32(c.V1 - 14228);
        c.V0 = 1;
        c.At = 32772u << 16;
        // Sets the byte checked at setup. From then on, setup uses the shifted tile block and the
        // entity destroys itself.
        mem.WriteU8(c.At - 16827, (byte)c.V0);
        c.A0 = 89u;
        c.RA = 0x8019A884;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
    L_8019A9E4:
        c.A0 = c.S2;
        c.RA = 0x8019A88C;
        DestroyEntity_rchi(c, m);
        goto L_8019AE84;
    L_8019A2FC_ActionHandling_1:
        c.V0 = mem.ReadU16(c.S2 + 148);
        // Only the low 16 bits are tested. When the countdown reaches 0, the state becomes 1.
        c.V0 = (uint)((uint)(c.V0 - 1));
        mem.WriteU16(c.S2 + 148, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V0 = 1u;
            goto L_8019AE84;
        }
        c.V0 = 1u;
    // Shared exit that writes the state in V0 to offset 44.
    L_8019AE78:
        mem.WriteU16(c.S2 + 44, ((ushort)(c.V0 & 0xFFFF)));
    L_8019AE84:
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 48;
        return;
    L_8019A2FC_Center_Right:
        c.V0 = 96u;
        mem.WriteU32(c.S1 + 128, c.V0);
        mem.WriteU32(c.S1 + 132, c.V0);
        c.RA = 0x8019A994;
        SoTN_main.rand(c, m);
        c.A0 = 32792u << 16;
        c.A0 +=  1668;
        c.V0 &= 63;
        c.V0 = (uint)((uint)(c.V0 + 32));
        mem.WriteU32(c.S1 + 136, c.V0);
        c.RA = 0x8019A9AC;
        RCHI_InitializeEntity(c, m);
        c.V0 = 31;
        mem.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
        goto L_8019AFEC;
    L_8019A2FC_RightHandling_Left:
        c.RA = 0x8019A9C0;
        RCHI_GetDistanceToPlayerX(c, m);
        c.S0 = c.V0;
        c.RA = 0x8019A9C8;
        func_8019E348(c, m);
        c.V1 = c.V0;
        c.S0 = c.S0 << 16;
        c.V0 = mem.ReadU32(c.S1 + 132);
        c.S0 = (uint)((int)c.S0 >> 16);
        // Both values are sign-extended from 16 bits and compared signed. The state advances only
        // if both are under their thresholds and bit 2 of the side result is clear.
        c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
        if (c.S0 == 0)
        {
            c.V0 = c.V1 << 16;
            goto L_8019AFEC;
        }
        c.V0 = c.V1 << 16;
        c.V1 = mem.ReadU32(c.S1 + 128);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_8019AFEC;
        }
        c.RA = 0x8019AA00;
        RCHI_GetSideToPlayer(c, m);
        c.V0 &= 2;
        if (c.V0 != 0)
        {
            goto L_8019AFEC;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)((uint)(c.V0 + 1));
        mem.WriteU16(c.S1 + 44, ((ushort)(c.V0 & 0xFFFF)));
        goto L_8019AFEC;
    L_8019A2FC_Left_Return_Left:
        c.A0 = 32792u << 16;
        c.A0 +=  2272;
        c.A1 = c.S1;
        c.RA = 0x8019AA30;
        RCHI_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
            goto L_8019AFEC;
        }
        c.RA = 0x8019AA40;
        RCHI_GetSideToPlayer(c, m);
        c.V1 = 1u << 16;
        // Offset 20 gets the inverse of side bit 0, which selects +0x4000 or -0x4000 for offset 8.
        // Offset 12 gets 0x12000.
        c.V0 &= 1;
        c.V0 ^= 1;
        mem.WriteU16(c.S1 + 20, ((ushort)(c.V0 & 0xFFFF)));
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.V1 |= 8192;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.S1 + 12, c.V1);
        } else {
            mem.WriteU32(c.S1 + 12, c.V1);
            c.V0 = 16384u;
            goto L_8019B3D0;
        }
        c.V0 = 0xFFFFC000u;
    L_8019B3D0:
        mem.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x8019AA74;
        Random_rchi(c, m);
        // Offset 80 gets (r&3)*3, so it is one of 0, 3, 6 or 9.
        c.V0 &= 3;
        c.V1 = (uint)((uint)(c.V0 << 1));
        c.A0 = mem.ReadU16(c.S1 + 44);
        c.V1 = (uint)((uint)(c.V1 + (uint)(c.V0)));
        mem.WriteU16(c.S1 + 80, ((ushort)(c.V1 & 0xFFFF)));
        mem.WriteU16(c.S1 + 82, (ushort)(0));
        c.A0 = (uint)((uint)(c.A0 + 1));
        mem.WriteU16(c.S1 + 44, ((ushort)(c.A0 & 0xFFFF)));
        goto L_8019AFEC;
    L_8019A2FC_DrawHandling:
        c.A0 = 32792u << 16;
        c.A0 +=  2244;
        c.A1 = c.S1;
        c.RA = 0x8019AAA8;
        RCHI_AnimateEntity(c, m);
        c.S0 = 0;
        c.RA = 0x8019AAB0;
        func_8019E3C0(c, m);
        c.A2 = (uint)((uint)(c.SP + 16));
        c.A3 = 0u;
        // Probes at Y+32. Any of bits 0 or 3 in the result zeroes offset 12 and counts as a stop.
        c.A1 = ((uint)(int)((short)(mem.ReadU16(c.S1 + 6))));
        c.A0 = ((uint)(int)((short)(mem.ReadU16(c.S1 + 2))));
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((uint)(c.A1 + 32));
        c.RA = 0x8019AAD4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 &= 9;
        if (c.V0 != 0)
        {
            mem.WriteU32(c.S1 + 12, 0u);
            c.S0 = 1u;
        }
        c.RA = 0x8019AAF8;
        func_8019E348(c, m);
        c.V1 = mem.ReadU32(c.S1 + 136);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S0 = 1u;
        }
        if (c.S0 == 0)
        {
            goto L_8019AFEC;
        }
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            // Offset 8 gets +0x18000 or -0x18000 depending on the value at offset 20. Offset 124
            // gets 2048, and the state becomes 4.
            c.V0 = 1u << 16;
            goto L_8019B3B4;
        }
        c.V0 = 1u << 16;
        c.V0 = 65534u << 16;
    L_8019B3B4:
        c.V0 |= 32768;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = ((uint)(int)(int)((short)(2048)));
        mem.WriteU32(c.S1 + 124, c.V0);
        c.V0 = ((uint)(int)(int)((short)(4)));
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
        goto L_8019AFEC;
    L_8019A2FC_ActionHandling_8019A9F0:
        c.A0 = 32792u << 16;
        c.A0 +=  2244;
        c.A1 = c.S1;
        c.RA = 0x8019AB58;
        RCHI_AnimateEntity(c, m);
        c.RA = 0x8019AB60;
        func_8019E3C0(c, m);
        c.V0 = mem.ReadU32(c.S1 + 12);
        // An unsigned compare of v + 0x10000 against 0x20000 is true when v lies outside -0x10000
        // to 0x10000; in that case the step at offset 124 is negated.
        c.V1 = 1u << 16;
        c.V0 = (uint)((uint)(c.V0 + (uint)(c.V1)));
        c.V1 = 2u << 16;
        c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
        if (c.V1 != 0)
        {
            c.V0 = mem.ReadU32(c.S1 + 124);
            c.V0 = (uint)((uint)(0 - (uint)(c.V0)));
            mem.WriteU32(c.S1 + 124, c.V0);
        }
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.V1 = mem.ReadU32(c.S1 + 124);
        c.A1 = ((uint)(int)((short)(mem.ReadU16(c.S1 + 6))));
        c.A0 = ((uint)(int)((short)(mem.ReadU16(c.S1 + 2))));
        c.V0 = (uint)((uint)(c.V0 + (uint)(c.V1)));
        // A sum of 0 or less is stored without a probe. Otherwise the probe at Y+4 can zero it.
        if ((int)c.V0 <= 0)
        {
            mem.WriteU32(c.S1 + 12, c.V0);
            goto L_8019AFEC;
        }
        mem.WriteU32(c.S1 + 12, c.V0);
        c.A1 = (uint)((uint)(c.A1 + 4));
        c.A2 = (uint)((uint)(c.SP + 16));
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A3 = 0u;
        c.RA = 0x8019ABC4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 &= 9;
        if (c.V0 != 0)
        {
            mem.WriteU32(c.S1 + 12, 0u);
        }
    L_8019AFEC:
        c.RA = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP += 72;
    }
}
