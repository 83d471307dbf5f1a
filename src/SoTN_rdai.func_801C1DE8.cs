using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0109  // Disable warnings about redundant 'new' keywords

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Per-frame step for the object in A0, which stays in S1 throughout. The halfword at 44
        /// picks a handler through a table of words at 0x801B1224. Steps 9 and above skip the table
        /// and do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1DE8(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            long product;
            c.SP = c.SP - 40;  // addiu        sp,sp,-0x28
            memory.WriteU32(c.SP + 20, c.S1);  // sw           s1,0x14(sp)
            c.S1 = c.A0;  // add          s1,a0,r0
            memory.WriteU32(c.SP + 32, c.RA);  // sw           ra,0x20(sp)
            memory.WriteU32(c.SP + 28, c.S3);  // sw           s3,0x1c(sp)
            memory.WriteU32(c.SP + 24, c.S2);  // sw           s2,0x18(sp)
            memory.WriteU32(c.SP + 16, c.S0);  // sw           s0,0x10(sp)
            // When bit 0x100 of the flags word at 52 is set and the step is below 8, the call with
            // argument 8 runs first. The step is read again after it, so the table sees any change
            // that call makes.
            c.V0 = memory.ReadU32(c.S1 + 52);  // lw           v0,0x34(s1)
            c.V0 = c.V0 & 256;  // andi         v0,v0,0x100
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 44);  // lhu          v0,0x2c(s1)
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);  // sltiu        v0,v0,0x8
                if (c.V0 != 0)
                {
                    c.A0 = 8;  // addiu        a0,r0,0x8
                    c.RA = 0x801C1E34;  // jal          0x801b8684
                    /* call 0x801B8684 */
                    Dispatcher.Call(c, m, 0x801B8684);
                }
            }
            c.V1 = memory.ReadU16(c.S1 + 44);  // lhu          v1,0x2c(s1)
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);  // sltiu        v0,v1,0x9
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;  // sll          v0,v1,2
            }
            else
            {
                c.V0 = c.V1 << 2;  // sll          v0,v1,2
                c.At = 0x801B0000;  // lui          at,0x801b
                c.At = c.At + c.V0;  // addu         at,at,v0
                c.V0 = memory.ReadU32(c.At + 4644);  // lw           v0,0x1224(at)
                //jumptable for switch
                switch (c.V0)
                {
                    case 0x801C1E60:
                        goto Label_0;
                    case 0x801C1E94:
                        goto Label_1;
                    case 0x801C1EDC:
                        goto Label_2;
                    case 0x801C1FCC:
                        goto Label_3;
                    case 0x801C20B4:
                        goto Label_5;
                    case 0x801C21C4:
                        goto Label_9;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // Passes the table at 0x801808C0 to RDAI_InitializeEntity, then sets 86 to 7 and
                // adds 2 to the halfword at 36.
                Label_0:
                c.A0 = 2149056512;  // lui          a0,0x8018
                c.A0 = c.A0 + 2240;  // addiu        a0,a0,0x8c0
                c.RA = 0x801C1E70;
                /* call RDAI_InitializeEntity */
                RDAI_InitializeEntity(c, m);
                c.A0 = 3;  // addiu        a0,r0,0x3
                c.V0 = memory.ReadU16(c.S1 + 36);  // lhu          v0,0x24(s1)
                c.V1 = 7;  // addiu        v1,r0,0x7
                memory.WriteU16(c.S1 + 86, (ushort)c.V1);  // sh           v1,0x56(s1)
                c.V0 = c.V0 + 2;  // addiu        v0,v0,0x2
                memory.WriteU16(c.S1 + 36, (ushort)c.V0);  // sh           v0,0x24(s1)
                c.RA = 0x801C1E8C;  // jal          0x801b8684
                /* call 0x801B8684 */
                Dispatcher.Call(c, m, 0x801B8684);
                goto Label_9;
                // The inverted low bit of the call result goes to 20. The halfword at 86 then
                // comes from the horizontal distance: 8 at 64 or more, 7 for 32 to 63, and 6 below
                // 32. The compares are signed, so a negative distance gives 6.
                Label_1:
                c.RA = 0x801C1E9C;  // jal          0x801b7db4
                /* call 0x801B7DB4 */
                Dispatcher.Call(c, m, 0x801B7DB4);
                c.V0 = c.V0 & 1;  // andi         v0,v0,0x1
                c.V0 = c.V0 ^ 1;  // xori         v0,v0,0x1
                memory.WriteU16(c.S1 + 20, (ushort)c.V0);  // sh           v0,0x14(s1)
                c.RA = 0x801C1EAC;
                /* call RDAI_GetDistanceToPlayerX */
                RDAI_GetDistanceToPlayerX(c, m);
                c.S3 = c.V0;  // add          s3,v0,r0
                c.V0 = 8;  // addiu        v0,r0,0x8
                memory.WriteU16(c.S1 + 86, (ushort)c.V0);  // sh           v0,0x56(s1)
                c.V0 = (uint)((int)c.S3 < 64 ? 1 : 0);  // slti         v0,s3,0x40
                if (c.V0 == 0)
                {
                    c.V0 = 7;  // addiu        v0,r0,0x7
                }
                else
                {
                    c.V0 = 7;  // addiu        v0,r0,0x7
                    memory.WriteU16(c.S1 + 86, (ushort)c.V0);  // sh           v0,0x56(s1)
                }
                c.V0 = (uint)((int)c.S3 < 32 ? 1 : 0);  // slti         v0,s3,0x20
                if (c.V0 == 0)
                {
                    c.V0 = 6;  // addiu        v0,r0,0x6
                    goto Label_9;
                }
                c.V0 = 6;  // addiu        v0,r0,0x6
                memory.WriteU16(c.S1 + 86, (ushort)c.V0);  // sh           v0,0x56(s1)
                goto Label_9;
                Label_2:
                c.RA = 0x801C1EE4;  // jal          0x801b7df8
                /* call 0x801B7DF8 */
                Dispatcher.Call(c, m, 0x801B7DF8);
                // Animation with the table at 0x8018192C is skipped only while 86 holds 8.
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 86);  // lh           v1,0x56(s1)
                c.V0 = 8;  // addiu        v0,r0,0x8
                if (c.V1 != c.V0)
                {
                    c.A0 = 0x80180000;  // lui          a0,0x8018
                    c.A0 = c.A0 + 6444;  // addiu        a0,a0,0x192c
                    c.A1 = c.S1;  // add          a1,s1,r0
                    c.RA = 0x801C1F04;
                    /* call RDAI_AnimateEntity */
                    RDAI_AnimateEntity(c, m);
                }
                // dx is the signed halfword at 138 minus the one at 2, and dy is 142 minus 6. The
                // length sqrt(dx² + dy²) is capped at 56. For example, dx 30 and dy 40 give 50,
                // which is kept, while dx 60 and dy 80 give 100, which is stored as 56.
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 138);  // lh           v1,0x8a(s1)
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2);  // lh           v0,0x2(s1)
                c.S3 = c.V1 - c.V0;  // subu         s3,v1,v0
                product = (long)(int)c.S3 * (long)(int)c.S3;  // mult         s3,s3
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 142);  // lh           v1,0x8e(s1)
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6);  // lh           v0,0x6(s1)
                c.A1 = c.LO;  // mflo         a1
                c.S0 = c.V1 - c.V0;  // subu         s0,v1,v0
                product = (long)(int)c.S0 * (long)(int)c.S0;  // mult         s0,s0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.LO;  // mflo         a0
                c.A0 = c.A1 + c.A0;  // addu         a0,a1,a0
                c.RA = 0x801C1F3C;
                /* call SquareRoot0 */
                SoTN_main.SquareRoot0(c, m);
                c.S2 = c.V0;  // add          s2,v0,r0
                c.V0 = (uint)((int)c.S2 < 57 ? 1 : 0);  // slti         v0,s2,0x39
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;  // add          a0,s0,r0
                }
                else
                {
                    c.A0 = c.S0;  // add          a0,s0,r0
                    c.S2 = 0x00000038;  // addiu        s2,r0,0x38
                }
                // ratan2 gets dy in A0 and dx in A1. The angle is cut to a signed 16-bit value
                // before rcos and rsin.
                c.A1 = c.S3;  // add          a1,s3,r0
                c.RA = 0x801C1F58;
                /* call ratan2 */
                SoTN_main.ratan2(c, m);
                c.S0 = unchecked(c.V0 << 16);  // sll          s0,v0,16
                c.S0 = (uint)((int)c.S0 >> 16);  // sra          s0,s0,16
                c.A0 = c.S0;  // add          a0,s0,r0
                c.RA = 0x801C1F68;
                /* call rcos */
                SoTN_main.rcos(c, m);
                // The words at 8 and 12 become length times rcos and rsin, with 4096 standing for
                // one. A length of 56 at angle 0 gives 56 × 4096 = 229376 at 8 and 0 at 12.
                product = (long)(int)c.S2 * (long)(int)c.V0;  // mult         s2,v0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S0;  // add          a0,s0,r0
                c.V0 = c.LO;  // mflo         v0
                memory.WriteU32(c.S1 + 8, c.V0);  // sw           v0,0x8(s1)
                c.RA = 0x801C1F7C;
                /* call rsin */
                SoTN_main.rsin(c, m);
                product = (long)(int)c.S2 * (long)(int)c.V0;  // mult         s2,v0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 86);  // lh           v1,0x56(s1)
                c.V0 = c.LO;  // mflo         v0
                memory.WriteU32(c.S1 + 12, c.V0);  // sw           v0,0xc(s1)
                // While 86 is 6, the bit at 20 is not refreshed and keeps its last value.
                c.V0 = 6;  // addiu        v0,r0,0x6
                if (c.V1 != c.V0)
                {
                    c.RA = 0x801C1FA0;  // jal          0x801b7db4
                    /* call 0x801B7DB4 */
                    Dispatcher.Call(c, m, 0x801B7DB4);
                    c.V0 = c.V0 & 1;  // andi         v0,v0,0x1
                    c.V0 = c.V0 ^ 1;  // xori         v0,v0,0x1
                    memory.WriteU16(c.S1 + 20, (ushort)c.V0);  // sh           v0,0x14(s1)
                }
                // The call with argument 4 repeats on every call for as long as the byte at 148
                // stays nonzero.
                c.V0 = memory.ReadU8(c.S1 + 148);  // lbu          v0,0x94(s1)
                if (c.V0 == 0)
                {
                    goto Label_9;
                }
                c.A0 = 4;  // addiu        a0,r0,0x4
                c.RA = 0x801C1FC4;  // jal          0x801b8684
                /* call 0x801B8684 */
                Dispatcher.Call(c, m, 0x801B8684);
                goto Label_9;
                // The substep at 46 works like this: 0 sets up and moves to 1, 1 animates, and 2
                // counts down. Any other value returns at once.
                Label_3:
                c.V1 = memory.ReadU16(c.S1 + 46);  // lhu          v1,0x2e(s1)
                c.V0 = 1;  // addiu        v0,r0,0x1
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti         v0,v1,0x2
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti         v0,v1,0x2
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto Label_9;
                        }
                    }
                    else
                    {
                        c.V0 = 2;  // addiu        v0,r0,0x2
                        if (c.V1 != c.V0)
                        {
                            goto Label_9;
                        }
                        goto Label_4;
                    }
                    // Setup turns the angle at 144 by 2048, half of a 4096-unit turn, and writes
                    // 32 × rcos and 32 × rsin to 8 and 12. For example, an angle of 2048 becomes
                    // 0, which gives 131072 at 8 and 0 at 12.
                    c.A0 = (uint)(short)memory.ReadU16(c.S1 + 144);  // lh           a0,0x90(s1)
                    c.A0 = c.A0 - 2048;  // addiu        a0,a0,-0x800
                    c.RA = 0x801C2014;
                    /* call rcos */
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(short)memory.ReadU16(c.S1 + 144);  // lh           a0,0x90(s1)
                    c.V0 = unchecked(c.V0 << 5);  // sll          v0,v0,5
                    memory.WriteU32(c.S1 + 8, c.V0);  // sw           v0,0x8(s1)
                    c.A0 = c.A0 - 2048;  // addiu        a0,a0,-0x800
                    c.RA = 0x801C2028;
                    /* call rsin */
                    SoTN_main.rsin(c, m);
                    c.V1 = memory.ReadU16(c.S1 + 46);  // lhu          v1,0x2e(s1)
                    c.V0 = unchecked(c.V0 << 5);  // sll          v0,v0,5
                    memory.WriteU32(c.S1 + 12, c.V0);  // sw           v0,0xc(s1)
                    c.V1 = c.V1 + 1;  // addiu        v1,v1,0x1
                    memory.WriteU16(c.S1 + 46, (ushort)c.V1);  // sh           v1,0x2e(s1)
                }
                c.RA = 0x801C2044;  // jal          0x801b7df8
                /* call 0x801B7DF8 */
                Dispatcher.Call(c, m, 0x801B7DF8);
                // Bit 2 of the byte at 148 selects the table at 0x80181924 instead of 0x8018191C.
                c.V0 = memory.ReadU8(c.S1 + 148);  // lbu          v0,0x94(s1)
                c.V0 = c.V0 & 2;  // andi         v0,v0,0x2
                c.A0 = 0x80180000 + 6428;  // lui          a0,0x8018; addiu a0,a0,0x191c
                if (c.V0 != 0)
                {
                    c.A0 = 0x80180000 + 6436;  // lui          a0,0x8018; addiu a0,a0,0x1924
                }
                c.A1 = c.S1;  // add          a1,s1,r0
                c.RA = 0x801C2070;
                /* call RDAI_AnimateEntity */
                RDAI_AnimateEntity(c, m);
                // A nonzero result stays at substep 1. Zero loads the countdown at 128 with 32 and
                // moves to substep 2 through Label_7.
                if (c.V0 != 0)
                {
                    c.V1 = 32;  // addiu        v1,r0,0x20
                    goto Label_9;
                }
                c.V1 = 32;  // addiu        v1,r0,0x20
                c.V0 = memory.ReadU16(c.S1 + 46);  // lhu          v0,0x2e(s1)
                memory.WriteU16(c.S1 + 128, (ushort)c.V1);  // sh           v1,0x80(s1)
                goto Label_7;
                // The countdown is decremented before the test, so a load of 32 holds substep 2
                // for 32 calls. Only the low 16 bits are tested, so a count of 0 wraps to 65535
                // and keeps waiting. At zero the byte at 148 is cleared and the call with argument
                // 3 runs.
                Label_4:
                c.V0 = memory.ReadU16(c.S1 + 128);  // lhu          v0,0x80(s1)
                c.V0 = c.V0 - 1;  // addiu        v0,v0,-0x1
                memory.WriteU16(c.S1 + 128, (ushort)c.V0);  // sh           v0,0x80(s1)
                c.V0 = unchecked(c.V0 << 16);  // sll          v0,v0,16
                if (c.V0 != 0)
                {
                    goto Label_9;
                }
                memory.WriteU8(c.S1 + 148, 0);  // sb           r0,0x94(s1)
                c.A0 = 3;  // addiu        a0,r0,0x3
                c.RA = 0x801C20AC;  // jal          0x801b8684
                /* call 0x801B8684 */
                Dispatcher.Call(c, m, 0x801B8684);
                goto Label_9;
                // Same substep layout as above, except that substep 2 only clears 86 on each call.
                Label_5:
                c.V1 = memory.ReadU16(c.S1 + 46);  // lhu          v1,0x2e(s1)
                c.V0 = 1;  // addiu        v0,r0,0x1
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti         v0,v1,0x2
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // slti         v0,v1,0x2
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.A0 = 1551;  // addiu        a0,r0,0x60f
                            goto Label_6;
                        }
                        c.A0 = 1551;  // addiu        a0,r0,0x60f
                        goto Label_9;
                    }
                    c.V0 = 2;  // addiu        v0,r0,0x2
                    if (c.V1 != c.V0)
                    {
                        goto Label_9;
                    }
                    goto Label_8;
                    Label_6:
                    c.V1 = memory.ReadU16(c.S1 + 48);  // lhu          v1,0x30(s1)
                    c.V0 = unchecked(c.V1 << 1);  // sll          v0,v1,1
                    c.V0 = c.V0 + c.V1;  // addu         v0,v0,v1
                    c.V0 = unchecked(c.V0 << 4);  // sll          v0,v0,4
                    c.V0 = c.V0 - c.V1;  // subu         v0,v0,v1
                    c.V0 = unchecked(c.V0 << 2);  // sll          v0,v0,2
                    c.V0 = c.V0 + 1316;  // addiu        v0,v0,0x524
                    c.S0 = c.S1 - c.V0;  // subu         s0,s1,v0
                    c.V0 = memory.ReadU8(c.S0 + 135);  // lbu          v0,0x87(s0)
                    c.V0 = c.V0 + 255;  // addiu        v0,v0,0xff
                    memory.WriteU8(c.S0 + 135, (byte)c.V0);  // sb           v0,0x87(s0)
                    // Clears 60, then plays positional sound 1551, whose id was set in A0 before
                    // the jump, followed by 1667. After that it moves to substep 1.
                    memory.WriteU16(c.S1 + 60, 0);  // sh           r0,0x3c(s1)
                    c.RA = 0x801C212C;
                    /* call RDAI_PlaySfxPositional */
                    RDAI_PlaySfxPositional(c, m);
                    c.A0 = 1667;  // addiu        a0,r0,0x683
                    c.RA = 0x801C2134;
                    /* call RDAI_PlaySfxPositional */
                    RDAI_PlaySfxPositional(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 46);  // lhu          v0,0x2e(s1)
                    c.V0 = c.V0 + 1;  // addiu        v0,v0,0x1
                    memory.WriteU16(c.S1 + 46, (ushort)c.V0);  // sh           v0,0x2e(s1)
                }
                c.RA = 0x801C214C;  // jal          0x801b7df8
                /* call 0x801B7DF8 */
                Dispatcher.Call(c, m, 0x801B7DF8);
                // Every call adds 8192 to the word at 12, whatever the substep.
                c.V0 = memory.ReadU32(c.S1 + 12);  // lw           v0,0xc(s1)
                c.V1 = 0x80040000;  // lui          v1,0x8004
                c.V1 = memory.ReadU32(c.V1 - 13928);  // lw           v1,-0x3668(v1)
                c.V0 = c.V0 + 8192;  // addiu        v0,v0,0x2000
                // A child is spawned only when the low three bits of the word at 0x8003C998 are
                // zero. The free slot is searched from 0x8007D858 up to 6016 bytes past it.
                c.V1 = c.V1 & 7;  // andi         v1,v1,0x7
                if (c.V1 != 0)
                {
                    memory.WriteU32(c.S1 + 12, c.V0);  // sw           v0,0xc(s1)
                }
                else
                {
                    memory.WriteU32(c.S1 + 12, c.V0);  // sw           v0,0xc(s1)
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 10152;  // lui          a0,0x8008; addiu a0,a0,-0x27a8
                    c.A1 = c.A0 + 6016;  // addiu        a1,a0,0x1780
                    c.RA = 0x801C2178;
                    /* call RDAI_AllocEntity */
                    RDAI_AllocEntity(c, m);
                    c.S0 = c.V0;  // add          s0,v0,r0
                    // When no slot is free, nothing is spawned and the step carries on. Otherwise
                    // the child is made from this object with argument 2 and gets 1 at its 48, the
                    // field used as the index at Label_6.
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;  // addiu        a0,r0,0x2
                    }
                    else
                    {
                        c.A0 = 2;  // addiu        a0,r0,0x2
                        c.A1 = c.S1;  // add          a1,s1,r0
                        c.A2 = c.S0;  // add          a2,s0,r0
                        c.RA = 0x801C2190;
                        /* call RDAI_CreateEntityFromEntity */
                        RDAI_CreateEntityFromEntity(c, m);
                        c.V0 = 1;  // addiu        v0,r0,0x1
                        memory.WriteU16(c.S0 + 48, (ushort)c.V0);  // sh           v0,0x30(s0)
                    }
                }
                // Once the signed halfword at 6 reaches 321, 86 is cleared and the substep moves
                // to 2.
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6);  // lh           v0,0x6(s1)
                c.V0 = (uint)((int)c.V0 < 321 ? 1 : 0);  // slti         v0,v0,0x141
                if (c.V0 != 0)
                {
                    goto Label_9;
                }
                c.V0 = memory.ReadU16(c.S1 + 46);  // lhu          v0,0x2e(s1)
                memory.WriteU16(c.S1 + 86, (ushort)0);  // sh           r0,0x56(s1)
                // Both paths into here must leave the current substep in V0.
                Label_7:
                c.V0 = c.V0 + 1;  // addiu        v0,v0,0x1
                memory.WriteU16(c.S1 + 46, (ushort)c.V0);  // sh           v0,0x2e(s1)
                goto Label_9;
                Label_8:
                memory.WriteU16(c.S1 + 86, (ushort)0);  // sh           r0,0x56(s1)
            }
            Label_9:
            c.RA = memory.ReadU32(c.SP + 32);  // lw           ra,0x20(sp)
            c.S3 = memory.ReadU32(c.SP + 28);  // lw           s3,0x1c(sp)
            c.S2 = memory.ReadU32(c.SP + 24);  // lw           s2,0x18(sp)
            c.S1 = memory.ReadU32(c.SP + 20);  // lw           s1,0x14(sp)
            c.S0 = memory.ReadU32(c.SP + 16);  // lw           s0,0x10(sp)
            c.SP = c.SP + 40;  // addiu        sp,sp,0x28
            return;
        }

        /// <summary>
        /// Drags 11 linked segments behind the object whose pointer is at 0x8006C3B8. The first
        /// segment is reached through the word at 124 of that object, and each later one through
        /// the first word of the one before. A0 picks the size: nonzero uses a start offset of 4
        /// and a width of 12, zero uses 6 and 14. Each segment moves toward the point of the
        /// segment before it, and the first one toward a point offset from the object's position at
        /// 2 and 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C21E4(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            long product;
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU32(c.V1 - 15432);  // lw           v1,-0x3c48(v1)
            c.SP = c.SP - 56;  // addiu        sp,sp,-0x38
            memory.WriteU32(c.SP + 44, c.S7);  // sw           s7,0x2c(sp)
            c.S7 = c.A0;  // add          s7,a0,r0
            memory.WriteU32(c.SP + 52, c.RA);  // sw           ra,0x34(sp)
            memory.WriteU32(c.SP + 48, c.FP);  // sw           fp,0x30(sp)
            memory.WriteU32(c.SP + 40, c.S6);  // sw           s6,0x28(sp)
            memory.WriteU32(c.SP + 36, c.S5);  // sw           s5,0x24(sp)
            memory.WriteU32(c.SP + 32, c.S4);  // sw           s4,0x20(sp)
            memory.WriteU32(c.SP + 28, c.S3);  // sw           s3,0x1c(sp)
            memory.WriteU32(c.SP + 24, c.S2);  // sw           s2,0x18(sp)
            memory.WriteU32(c.SP + 20, c.S1);  // sw           s1,0x14(sp)
            memory.WriteU32(c.SP + 16, c.S0);  // sw           s0,0x10(sp)
            // The phase at 154 falls by 96 on each call, and the working copy in S6 rises by 512
            // per segment, so a wave travels along the chain over time.
            c.V0 = memory.ReadU16(c.V1 + 154);  // lhu          v0,0x9a(v1)
            c.S2 = memory.ReadU32(c.V1 + 124);  // lw           s2,0x7c(v1)
            c.V0 = c.V0 - 96;  // addiu        v0,v0,-0x60
            c.S6 = c.V0;  // add          s6,v0,r0
            memory.WriteU16(c.V1 + 154, (ushort)c.S6);  // sh           s6,0x9a(v1)
            c.S2 = memory.ReadU32(c.S2);  // lw           s2,0x0(s2)
            if (c.S7 != 0)
            {
                c.V0 = (uint)(short)memory.ReadU16(c.V1 + 2);  // lh           v0,0x2(v1)
                c.V1 = (uint)(short)memory.ReadU16(c.V1 + 6);  // lh           v1,0x6(v1)
                c.S1 = c.V0 - 4;  // addiu        s1,v0,-0x4
                c.S0 = c.V1 + 4;  // addiu        s0,v1,0x4
            }
            else
            {
                c.V0 = (uint)(short)memory.ReadU16(c.V1 + 2);  // lh           v0,0x2(v1)
                c.V1 = (uint)(short)memory.ReadU16(c.V1 + 6);  // lh           v1,0x6(v1)
                c.S1 = c.V0 - 6;  // addiu        s1,v0,-0x6
                c.S0 = c.V1 + 6;  // addiu        s0,v1,0x6
            }
            // S5 and S4 hold the previous point with 8 fraction bits, so 256 units make one pixel.
            c.S5 = unchecked(c.S1 << 8);  // sll          s5,s1,8
            c.S4 = unchecked(c.S0 << 8);  // sll          s4,s0,8
            c.FP = 0;  // add          fp,r0,r0
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.S7 == 0)
                {
                    // A segment's first corner (8, 10) is the previous point, and 20 is its x plus
                    // 12 or 14. 22 repeats the y.
                    memory.WriteU16(c.S2 + 8, (ushort)c.S1);  // sh           s1,0x8(s2)
                }
                else
                {
                    memory.WriteU16(c.S2 + 8, (ushort)c.S1);  // sh           s1,0x8(s2)
                    c.V0 = c.S1 + 12;  // addiu        v0,s1,0xc
                    goto Label_0;
                }
                c.V0 = c.S1 + 14;  // addiu        v0,s1,0xe
                Label_0:
                memory.WriteU16(c.S2 + 20, (ushort)c.V0);  // sh           v0,0x14(s2)
                c.V0 = c.S0;  // add          v0,s0,r0
                memory.WriteU16(c.S2 + 22, (ushort)c.V0);  // sh           v0,0x16(s2)
                memory.WriteU16(c.S2 + 10, (ushort)c.V0);  // sh           v0,0xa(s2)
                // The stored position keeps whole pixels at 32 and 34 and the fraction bytes at 31
                // and 43. It is rebuilt as whole × 256 + fraction.
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 32);  // lh           v0,0x20(s2)
                c.V1 = (uint)(short)memory.ReadU16(c.S2 + 34);  // lh           v1,0x22(s2)
                c.S1 = unchecked(c.V0 << 8);  // sll          s1,v0,8
                c.S0 = unchecked(c.V1 << 8);  // sll          s0,v1,8
                c.V0 = memory.ReadU8(c.S2 + 31);  // lbu          v0,0x1f(s2)
                c.V1 = memory.ReadU8(c.S2 + 43);  // lbu          v1,0x2b(s2)
                c.S1 = c.S1 + c.V0;  // addu         s1,s1,v0
                c.S0 = c.S0 + c.V1;  // addu         s0,s0,v1
                c.S1 = c.S1 - c.S5;  // subu         s1,s1,s5
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32(c.V0 - 15432);  // lw           v0,-0x3c48(v0)
                c.S0 = c.S0 - c.S4;  // subu         s0,s0,s4
                c.V0 = memory.ReadU32(c.V0 + 52);  // lw           v0,0x34(v0)
                c.V0 = c.V0 & 256;  // andi         v0,v0,0x100
                // dy is biased by 384, which is 1.5 pixels. When flag 0x100 at 52 of the lead
                // object is set, the bias is 384 − 1024 = −640 instead, which is −2.5 pixels in
                // the other direction.
                if (c.V0 == 0)
                {
                    c.S0 = c.S0 + 384;  // addiu        s0,s0,0x180
                }
                else
                {
                    c.S0 = c.S0 + 384;  // addiu        s0,s0,0x180
                    c.S0 = c.S0 - 1024;  // addiu        s0,s0,-0x400
                }
                c.A0 = 0 - c.S1;  // subu         a0,r0,s1
                c.A1 = c.S0;  // add          a1,s0,r0
                c.RA = 0x801C22E4;
                /* call ratan2 */
                SoTN_main.ratan2(c, m);
                product = (long)(int)c.S1 * (long)(int)c.S1;  // mult         s1,s1
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = c.LO;  // mflo         v1
                product = (long)(int)c.S0 * (long)(int)c.S0;  // mult         s0,s0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S3 = c.V0;  // add          s3,v0,r0
                c.V0 = c.LO;  // mflo         v0
                c.V1 = c.V1 + c.V0;  // addu         v1,v1,v0
                // If dx² + dy² is above 0x400000, which is 2048² or 8 pixels, the step is swapped
                // for −rsin/2 and rcos/2 of the angle from ratan2(−dx, dy). That points the same
                // way but is at most 2048 units long, so no link is longer than 8 pixels.
                c.V0 = 0x00400000;  // lui          v0,0x40
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);  // slt          v0,v0,v1
                if (c.V0 == 0)
                {
                    c.V0 = unchecked(c.S6 << 16);  // sll          v0,s6,16
                }
                else
                {
                    c.V0 = unchecked(c.S6 << 16);  // sll          v0,s6,16
                    c.A0 = c.S3;  // add          a0,s3,r0
                    c.RA = 0x801C231C;
                    /* call rsin */
                    SoTN_main.rsin(c, m);
                    c.V0 = unchecked(c.V0 << 3);  // sll          v0,v0,3
                    c.V0 = (uint)((int)c.V0 >> 4);  // sra          v0,v0,4
                    c.S1 = (uint)(0 - (int)c.V0);  // subu         s1,r0,v0
                    c.A0 = c.S3;  // add          a0,s3,r0
                    c.RA = 0x801C2330;
                    /* call rcos */
                    SoTN_main.rcos(c, m);
                    c.V0 = unchecked(c.V0 << 3);  // sll          v0,v0,3
                    c.S0 = (uint)((int)c.V0 >> 4);  // sra          s0,v0,4
                    c.V0 = unchecked(c.S6 << 16);  // sll          v0,s6,16
                }
                // The vertical step is scaled by (4096 − |rcos(phase)|/4) / 4096, which lies
                // between 3/4 and 1. With |rcos| at 4096 the factor is 3072, so a dy of 2048
                // becomes 1536.
                c.S3 = (uint)((int)c.V0 >> 16);  // sra          s3,v0,16
                c.A0 = c.S3;  // add          a0,s3,r0
                c.RA = 0x801C2348;
                /* call rcos */
                SoTN_main.rcos(c, m);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;  // subu         v0,r0,v0
                }
                if ((int)c.V0 >= 0)
                {
                    c.V1 = 4096;  // addiu        v1,r0,0x1000
                }
                else
                {
                    c.V1 = 4096;  // addiu        v1,r0,0x1000
                    c.V0 = c.V0 + 3;  // addiu        v0,v0,0x3
                }
                c.V0 = (uint)((int)c.V0 >> 2);  // sra          v0,v0,2
                c.V1 = c.V1 - c.V0;  // subu         v1,v1,v0
                product = (long)(int)c.V1 * (long)(int)c.S0;  // mult         v1,s0
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;  // mflo         v0
                // A nonzero A0 also adds rcos(phase) >> 6 to dx. That is at most ±64 units, a
                // quarter pixel of sway.
                if (c.S7 == 0)
                {
                    c.S0 = (uint)((int)c.V0 >> 12);  // sra          s0,v0,12
                }
                else
                {
                    c.S0 = (uint)((int)c.V0 >> 12);  // sra          s0,v0,12
                    c.A0 = c.S3;  // add          a0,s3,r0
                    c.RA = 0x801C2380;
                    /* call rcos */
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 6);  // sra          v0,v0,6
                    c.S1 = c.S1 + c.V0;  // addu         s1,s1,v0
                }
                c.S5 = c.S5 + c.S1;  // addu         s5,s5,s1
                c.S4 = c.S4 + c.S0;  // addu         s4,s4,s0
                // Whole parts are stored cut to 16 bits and sign-extended for the next corner, and
                // the low bytes keep the fraction.
                c.A0 = (uint)((int)c.S5 >> 8);  // sra          a0,s5,8
                c.V0 = unchecked(c.A0 << 16);  // sll          v0,a0,16
                c.S1 = (uint)((int)c.V0 >> 16);  // sra          s1,v0,16
                c.V1 = (uint)((int)c.S4 >> 8);  // sra          v1,s4,8
                c.V0 = unchecked(c.V1 << 16);  // sll          v0,v1,16
                c.S0 = (uint)((int)c.V0 >> 16);  // sra          s0,v0,16
                memory.WriteU16(c.S2 + 32, (ushort)c.A0);  // sh           a0,0x20(s2)
                memory.WriteU16(c.S2 + 34, (ushort)c.V1);  // sh           v1,0x22(s2)
                memory.WriteU8(c.S2 + 31, (byte)c.S5);  // sb           s5,0x1f(s2)
                if (c.S7 == 0)
                {
                    memory.WriteU8(c.S2 + 43, (byte)c.S4);  // sb           s4,0x2b(s2)
                }
                else
                {
                    memory.WriteU8(c.S2 + 43, (byte)c.S4);  // sb           s4,0x2b(s2)
                    c.V0 = c.S1 + 12;  // addiu        v0,s1,0xc
                    goto Label_1;
                }
                c.V0 = c.S1 + 14;  // addiu        v0,s1,0xe
                Label_1:
                memory.WriteU16(c.S2 + 44, (ushort)c.V0);  // sh           v0,0x2c(s2)
                // FP stops the loop after the 11th segment. S2 is advanced through the first word
                // before the test, so the pointer past the last segment is loaded but not used.
                c.FP = c.FP + 1;  // addiu        fp,fp,0x1
                c.V0 = (uint)((int)c.FP < 11 ? 1 : 0);  // slti         v0,fp,0xb
                memory.WriteU16(c.S2 + 46, (ushort)c.S0);  // sh           s0,0x2e(s2)
                c.S2 = memory.ReadU32(c.S2);  // lw           s2,0x0(s2)
                if (c.V0 == 0)
                {
                    break;
                }
                c.S6 = c.S6 + 512;  // addiu        s6,s6,0x200
            }
            c.S6 = c.S6 + 512;  // addiu        s6,s6,0x200
            c.RA = memory.ReadU32(c.SP + 52);  // lw           ra,0x34(sp)
            c.FP = memory.ReadU32(c.SP + 48);  // lw           fp,0x30(sp)
            c.S7 = memory.ReadU32(c.SP + 44);  // lw           s7,0x2c(sp)
            c.S6 = memory.ReadU32(c.SP + 40);  // lw           s6,0x28(sp)
            c.S5 = memory.ReadU32(c.SP + 36);  // lw           s5,0x24(sp)
            c.S4 = memory.ReadU32(c.SP + 32);  // lw           s4,0x20(sp)
            c.S3 = memory.ReadU32(c.SP + 28);  // lw           s3,0x1c(sp)
            c.S2 = memory.ReadU32(c.SP + 24);  // lw           s2,0x18(sp)
            c.S1 = memory.ReadU32(c.SP + 20);  // lw           s1,0x14(sp)
            c.S0 = memory.ReadU32(c.SP + 16);  // lw           s0,0x10(sp)
            c.SP = c.SP + 56;  // addiu        sp,sp,0x38
            return;
        }
    }
}
