using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te1
{
    /// <summary>
    /// func_801CAC64
    /// VRAM 0x801CAC64 — has function calls — Category: TE1
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CAC64(CpuContext c, IMemory m)
    {
        // This fragment has no prologue. It needs S1 as the entity, V1 as a table offset and the
        // caller's 96-byte frame already pushed.
        var a = (PSMemory)m; // PSX memory accessor
        c.A0 = 1713;
        // lui r2, 0x8018
        c.At = 2149056512;
        // addu r2, r2, r3
        c.At = c.At + c.V1;
        // lw r3, 0x1b28(r2)
        c.V1 = a.ReadU32(c.At + 6952);
        c.V0 = 1;
        // sh r2, 0x10(r17)
        a.WriteU16(c.S1 + 16, (ushort)c.V0);
        // 4294967289 truncates to 0xFFF9, which is -7 as a signed halfword.
        c.V0 = 4294967289;
        // sh r2, 0x12(r17)
        a.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = 7;
        // sb r2, 0x46(r17)
        a.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 12;
        // sb r2, 0x47(r17)
        a.WriteU8(c.S1 + 71, (byte)c.V0);
        // sw r3, 0xc(r17)
        a.WriteU32(c.S1 + 12, c.V1);
        // RA gets the return address the console CPU would hold, so anything reading RA sees the
        // expected value.
        c.RA = 2149362844;
        // jal 0x801caf84
        TE1_PlaySfxPositional(c, m);
        // lhu r2, 0x2e(r17)
        c.V0 = a.ReadU16(c.S1 + 46);
        // addiu r2, r2, 0x1
        c.V0 = c.V0 + 1;
        // sh r2, 0x2e(r17)
        a.WriteU16(c.S1 + 46, (ushort)c.V0);
        // lw r31, 0x58(r29)
        c.RA = a.ReadU32(c.SP + 88);
        // lw r19, 0x54(r29)
        c.S3 = a.ReadU32(c.SP + 84);
        // lw r18, 0x50(r29)
        c.S2 = a.ReadU32(c.SP + 80);
        // lw r17, 0x4c(r29)
        c.S1 = a.ReadU32(c.SP + 76);
        // lw r16, 0x48(r29)
        c.S0 = a.ReadU32(c.SP + 72);
        // addiu r29, r29, 0x60
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// func_801CACB0
    /// VRAM 0x801CACB0 — has function calls — Category: TE1
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CACB0(CpuContext c, IMemory m)
    {
        // A signed word at +8 picks the probe side. Positive adds 16 to the signed X at +2,
        // negative subtracts 16, and zero leaves it. X=100 with a positive word probes at 116.
        var a = (PSMemory)m; // PSX memory accessor
        // lw r2, 0x8(r17)
        c.V0 = a.ReadU32(c.S1 + 8);
        // lh r18, 0x2(r17)
        c.S2 = (uint)(short)a.ReadU16(c.S1 + 2);
        // bgtz r2, 0x801cacd8
        if ((int)c.V0 > 0)
        {
            // addiu r18, r18, 0x10
            c.S2 = c.S2 + 16;
        }
        // bgez r2, 0x801cacec
        if ((int)c.V0 >= 0)
        {
            // addiu r6, r29, 0x10
            c.A2 = c.SP + 16;
        }
        else
        {
            // addiu r6, r29, 0x10
            c.A2 = c.SP + 16;
            // addiu r18, r18, -0x10
            c.S2 = c.S2 - 16;
        }
        // move r4, r18
        c.A0 = c.S2;
        // move r7, r0
        c.A3 = 0;
        // lui r19, 0x8004
        c.S3 = 2147745792;
        // addiu r19, r19, -0x3948
        c.S3 = c.S3 - 14664;
        // lh r16, 0x6(r17)
        c.S0 = (uint)(short)a.ReadU16(c.S1 + 6);
        // lw r2, 0x0(r19)
        c.V0 = a.ReadU32(c.S3);
        // move r5, r16
        c.A1 = c.S0;
        // This calls the pointer at 0x8003C6B8 with A3=0. The result word lands at SP+16 and only
        // its bit 0 is tested. S0, S2 and S3 are reused afterwards, so the callee must preserve
        // them.
        c.RA = 2149362932;
        // jalr r2
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // lw r2, 0x10(r29)
        c.V0 = a.ReadU32(c.SP + 16);
        // andi r2, r2, 0x1
        c.V0 = c.V0 & 1;
        // beqz r2, 0x801cad38
        if (c.V0 != 0)
        {
            // sw r0, 0x8(r17)
            a.WriteU32(c.S1 + 8, 0);
        }
        // lw r2, 0xc(r17)
        c.V0 = a.ReadU32(c.S1 + 12);
        // bgez r2, 0x801cad6c
        if ((int)c.V0 >= 0)
        {
            // addiu r4, r18, 0x0
            c.A0 = c.S2;
        }
        else
        {
            // move r4, r18
            c.A0 = c.S2;
            // addiu r5, r16, -0x10
            c.A1 = c.S0 - 16;
            // addiu r6, r29, 0x10
            c.A2 = c.SP + 16;
            // lw r2, 0x0(r19)
            c.V0 = a.ReadU32(c.S3);
            // move r7, r0
            c.A3 = 0;
            // The upward probe runs only when the word at +12 is negative, 16 above Y. A hit
            // clears +12.
            c.RA = 2149362996;
            // jalr r2
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // lw r2, 0x10(r29)
            c.V0 = a.ReadU32(c.SP + 16);
            // andi r2, r2, 0x1
            c.V0 = c.V0 & 1;
            // beqz r2, 0x801cad78
            if (c.V0 != 0)
            {
                // sw r0, 0xc(r17)
                a.WriteU32(c.S1 + 12, 0);
            }
        }
        // lui r4, 0x8018
        c.A0 = 2149056512;
        // addiu r4, r4, 0x1ad8
        c.A0 = c.A0 + 6872;
        c.RA = 2149363036;
        // jal 0x801c2cc0
        TE1_UnkCollisionFunc3(c, m);
        // andi r2, r2, 0x1
        c.V0 = c.V0 & 1;
        // beqz r2, 0x801cada0
        if (c.V0 != 0)
        {
            // addiu r4, r0, 0x2
            c.A0 = 2;
            c.RA = 2149363056;
            // jal 0x801c4598
            func_801C4598(c, m);
        }
        // lw r2, 0xc(r17)
        c.V0 = a.ReadU32(c.S1 + 12);
        // bgez r2, 0x801cada4
        if ((int)c.V0 >= 0)
        {
            // addiu r2, r0, 0x5
            c.V0 = 5;
        }
        else
        {
            // addiu r2, r0, 0x5
            c.V0 = 5;
            // addiu r2, r0, 0x4
            c.V0 = 4;
            // sh r2, 0x56(r17)
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
            // When +12 is negative only +0x56 is written, with 4. The halfwords at 0x10/0x12 and
            // the bytes at 0x46/0x47 keep their values.
            goto L0;
        }
        // sh r2, 0x56(r17)
        a.WriteU16(c.S1 + 86, (ushort)c.V0);
        // addiu r2, r0, -0x4
        c.V0 = 4294967292;
        // sh r2, 0x10(r17)
        a.WriteU16(c.S1 + 16, (ushort)c.V0);
        // sh r2, 0x12(r17)
        a.WriteU16(c.S1 + 18, (ushort)c.V0);
        // addiu r2, r0, 0x8
        c.V0 = 8;
        // sb r2, 0x46(r17)
        a.WriteU8(c.S1 + 70, (byte)c.V0);
        // addiu r2, r0, 0xa
        c.V0 = 10;
        // sb r2, 0x47(r17)
        a.WriteU8(c.S1 + 71, (byte)c.V0);
// This is the shared epilogue. The restore offsets 72 to 88 and the 96-byte pop must match the
// frame built by the entry code that set S1.
L0: ;
        // lw r31, 0x58(r29)
        c.RA = a.ReadU32(c.SP + 88);
        // lw r19, 0x54(r29)
        c.S3 = a.ReadU32(c.SP + 84);
        // lw r18, 0x50(r29)
        c.S2 = a.ReadU32(c.SP + 80);
        // lw r17, 0x4c(r29)
        c.S1 = a.ReadU32(c.SP + 76);
        // lw r16, 0x48(r29)
        c.S0 = a.ReadU32(c.SP + 72);
        // addiu r29, r29, 0x60
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// func_801CADB0
    /// VRAM 0x801CADB0 — has function calls — Category: TE1
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CADB0(CpuContext c, IMemory m)
    {
        // This fragment relies on S1 and a 96-byte frame set up by its caller.
        var a = (PSMemory)m; // PSX memory accessor
        // lui r4, 0x8018
        c.A0 = 2149056512;
        // addiu r4, r4, 0x1aa4
        c.A0 = c.A0 + 6820;
        // addiu r2, r0, 0x2
        c.V0 = 2;
        // sh r2, 0x12(r17)
        a.WriteU16(c.S1 + 18, (ushort)c.V0);
        // addiu r2, r0, 0x9
        c.V0 = 9;
        // sb r2, 0x46(r17)
        a.WriteU8(c.S1 + 70, (byte)c.V0);
        // addiu r2, r0, 0xa
        c.V0 = 10;
        // sh r0, 0x10(r17)
        a.WriteU16(c.S1 + 16, (ushort)0);
        // sb r2, 0x47(r17)
        a.WriteU8(c.S1 + 71, (byte)c.V0);
        // A new delay is drawn only when the animation returns zero.
        c.RA = 2149363160;
        // jal 0x801c3f08
        TE1_AnimateEntity(c, m);
        // bnez r2, 0x801cafa0
        if (c.V0 == 0)
        {
            // The random value is masked to 0..7 and doubled into a halfword offset. A raw 13
            // gives 5, offset 10, and reads 0x80181B0E into +0x82.
            c.RA = 2149363176;
            // jal 0x800e2198
            Random_te1(c, m);
            // andi r2, r2, 0x7
            c.V0 = c.V0 & 7;
            // sll r2, r2, 0x1
            c.V0 = c.V0 << 1;
            // lui r3, 0x8018
            c.At = 2149056512;
            // addu r3, r3, r2
            c.At = c.At + c.V0;
            // lhu r2, 0x1b04(r3)
            c.V0 = a.ReadU16(c.At + 6916);
            // addiu r4, r0, 0x2
            c.A0 = 2;
            // sh r2, 0x82(r17)
            a.WriteU16(c.S1 + 130, (ushort)c.V0);
            // This is called through the dispatcher by address, with A0 = 2 as its argument.
            c.RA = 2149363208;
            // jal 0x801c4578
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
        }
        // lw r31, 0x58(r29)
        c.RA = a.ReadU32(c.SP + 88);
        // lw r19, 0x54(r29)
        c.S3 = a.ReadU32(c.SP + 84);
        // lw r18, 0x50(r29)
        c.S2 = a.ReadU32(c.SP + 80);
        // lw r17, 0x4c(r29)
        c.S1 = a.ReadU32(c.SP + 76);
        // lw r16, 0x48(r29)
        c.S0 = a.ReadU32(c.SP + 72);
        // addiu r29, r29, 0x60
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// func_801CAFA4
    /// VRAM 0x801CAFA4 — Category: TE1
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CAFA4(CpuContext c, IMemory m)
    {
        // This contains only the epilogue. Its offsets must stay in step with the other fragments
        // sharing this frame.
        var a = (PSMemory)m; // PSX memory accessor
        // lw r31, 0x58(r29)
        c.RA = a.ReadU32(c.SP + 88);
        // lw r19, 0x54(r29)
        c.S3 = a.ReadU32(c.SP + 84);
        // lw r18, 0x50(r29)
        c.S2 = a.ReadU32(c.SP + 80);
        // lw r17, 0x4c(r29)
        c.S1 = a.ReadU32(c.SP + 76);
        // lw r16, 0x48(r29)
        c.S0 = a.ReadU32(c.SP + 72);
        // addiu r29, r29, 0x60
        c.SP = c.SP + 96;
    }

    /// <summary>
    /// TE1_FrogJump
    /// VRAM 0x801CAFE4 — has function calls — Category: TE1
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_FrogJump(CpuContext c, IMemory m)
    {
        // The entity is the pointer stored at 0x8006C26C. Its state byte at +0x84 selects 0
        // (wind-up), 1 (airborne) or 2 (landing); any other value returns 0. That pointer is
        // re-read after each call because the callees may overwrite V1, A0 and A1. The 64-byte
        // frame pushed here holds S0 and RA.
        var a = (PSMemory)m; // PSX memory accessor
        // lui r5, 0x8007
        c.A1 = 2147942400;
        // lw r5, -0x3d94(r5)
        c.A1 = a.ReadU32(c.A1 - 15764);
        // addiu r29, r29, -0x40
        c.SP = c.SP - 64;
        // sw r16, 0x38(r29)
        a.WriteU32(c.SP + 56, c.S0);
        // sw r31, 0x3c(r29)
        a.WriteU32(c.SP + 60, c.RA);
        // lbu r2, 0x84(r5)
        c.V1 = a.ReadU8(c.A1 + 132);
        // addiu r3, r0, 0x1
        c.V0 = 1;
        // beq r2, r3, 0x801cb058
        if (c.V1 == c.V0)
        {
            // move r16, r4
            c.S0 = c.A0;
        }
        else
        {
            // move r16, r4
            c.S0 = c.A0;
            // slti r3, r2, 0x2
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // bnez r3, 0x801cb368
            if (c.V0 != 0)
            {
                // beqz r2, 0x801cb1bc
                if (c.V1 == 0)
                {
                    // move r2, r0
                    c.V0 = 0;
                    goto L0;
                }
                // move r2, r0
                c.V0 = 0;
                goto L3;
            }
            // addiu r3, r0, 0x2
            c.V0 = 2;
            // beq r2, r3, 0x801cb380
            if (c.V1 == c.V0)
            {
                // move r2, r0
                c.V0 = 0;
                goto L1;
            }
            // move r2, r0
            c.V0 = 0;
            goto L3;
// In state 0 the animation at 0x80181B7C runs. While it returns nonzero the frog stays in state 0
// and returns 0.
L0: ;
            // lui r4, 0x8018
            c.A0 = 2149056512;
            // addiu r4, r4, 0x1b7c
            c.A0 = c.A0 + 7036;
            c.RA = 2149363752;
            // jal 0x801c3f08
            TE1_AnimateEntity(c, m);
            // bnez r2, 0x801cb368
            if (c.V0 != 0)
            {
                // move r2, r0
                c.V0 = 0;
                goto L3;
            }
            // move r2, r0
            c.V0 = 0;
            // sll r2, r16, 0x3
            c.A0 = c.S0 << 3;
            // lui r3, 0x8007
            c.V1 = 2147942400;
            // lw r3, -0x3d94(r3)
            c.V1 = a.ReadU32(c.V1 - 15764);
            // lui r4, 0x8018
            c.At = 2149056512;
            // addu r4, r4, r2
            c.At = c.At + c.A0;
            // lw r5, 0x1b94(r4)
            c.A1 = a.ReadU32(c.At + 7060);
            // lhu r2, 0x14(r3)
            c.V0 = a.ReadU16(c.V1 + 20);
            // beqz r2, 0x801cb05c
            if (c.V0 != 0)
            {
                // sw r5, 0x8(r3)
                a.WriteU32(c.V1 + 8, c.A1);
            }
            else
            {
                // sw r5, 0x8(r3)
                a.WriteU32(c.V1 + 8, c.A1);
                // subu r2, r0, r5
                c.V0 = 0u - c.A1;
                // sw r2, 0x8(r3)
                a.WriteU32(c.V1 + 8, c.V0);
            }
            // lui r3, 0x8007
            c.V1 = 2147942400;
            // lw r3, -0x3d94(r3)
            c.V1 = a.ReadU32(c.V1 - 15764);
            // lui r4, 0x8018
            c.At = 2149056512;
            // addu r4, r4, r2
            c.At = c.At + c.A0;
            // lw r5, 0x1b98(r4)
            c.A1 = a.ReadU32(c.At + 7064);
            // lbu r2, 0x84(r3)
            c.V0 = a.ReadU8(c.V1 + 132);
            // addiu r4, r0, 0x6b3
            c.A0 = 1715;
            // sw r5, 0xc(r3)
            a.WriteU32(c.V1 + 12, c.A1);
            // addiu r2, r2, 0x1
            c.V0 = c.V0 + 1;
            // sb r2, 0x84(r3)
            a.WriteU8(c.V1 + 132, (byte)c.V0);
            // A0 now holds the sound argument. Its earlier value, the scaled index, was needed by
            // the second table read above, so the table reads must stay before this load.
            c.RA = 2149363852;
            // jal 0x801caf84
            TE1_PlaySfxPositional(c, m);
            // lui r3, 0x8007
            c.V1 = 2147942400;
            // lw r3, -0x3d94(r3)
            c.V1 = a.ReadU32(c.V1 - 15764);
            // addiu r2, r0, 0x4
            c.V0 = 4;
            // sh r2, 0x82(r3)
            a.WriteU16(c.V1 + 130, (ushort)c.V0);
            goto L2;
        }
        // lw r2, 0x8(r17)
        c.V0 = a.ReadU32(c.A1 + 8);
        // lh r16, 0x2(r17)
        c.A0 = (uint)(short)a.ReadU16(c.A1 + 2);
        // bgtz r2, 0x801cb2e0
        if ((int)c.V0 > 0)
        {
            // addiu r16, r16, 0xc
            c.A0 = c.A0 + 12;
        }
        // bgez r2, 0x801cb2f8
        if ((int)c.V0 >= 0)
        {
            // addiu r6, r29, 0x10
            c.A2 = c.SP + 16;
        }
        else
        {
            // addiu r6, r29, 0x10
            c.A2 = c.SP + 16;
            // addiu r16, r16, -0xc
            c.A0 = c.A0 - 12;
        }
        // lh r17, 0x6(r17)
        c.A1 = (uint)(short)a.ReadU16(c.A1 + 6);
        // lui r2, 0x8004
        c.V0 = 2147745792;
        // lw r2, -0x3948(r2)
        c.V0 = a.ReadU32(c.V0 - 14664);
        // move r7, r0
        c.A3 = 0;
        // The ground probe runs through the function pointer at 0x8003C6B8. A0 is X±12 on the side
        // given by the sign of the word at +8; when that word is zero there is no offset. A1 is Y
        // from +6, and A2 is the result buffer at SP+16. Bit 0 set clears +8.
        c.RA = 2149363928;
        // jalr r2
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // lw r2, 0x10(r29)
        c.V0 = a.ReadU32(c.SP + 16);
        // andi r2, r2, 0x1
        c.V0 = c.V0 & 1;
        // beqz r2, 0x801cb340
        if (c.V0 != 0)
        {
            // lui r3, 0x8007
            c.V0 = 2147942400;
            // lw r3, -0x3d94(r3)
            c.V0 = a.ReadU32(c.V0 - 15764);
            // sw r0, 0x8(r3)
            a.WriteU32(c.V0 + 8, 0);
        }
        // lui r4, 0x8018
        c.A0 = 2149056512;
        // addiu r4, r4, 0x1b84
        c.A0 = c.A0 + 7044;
        // When the collision check reports bit 0, the halfwords at 0x50 and 0x52 are cleared and
        // the state becomes 2 (landing).
        c.RA = 2149363980;
        // jal 0x801c2cc0
        TE1_UnkCollisionFunc3(c, m);
        // andi r2, r2, 0x1
        c.V0 = c.V0 & 1;
        // beqz r2, 0x801cb360
        if (c.V0 == 0)
        {
            // addiu r3, r0, 0x2
            c.V1 = 2;
        }
        else
        {
            // addiu r3, r0, 0x2
            c.V1 = 2;
            // lui r2, 0x8007
            c.V0 = 2147942400;
            // lw r2, -0x3d94(r2)
            c.V0 = a.ReadU32(c.V0 - 15764);
            // sh r0, 0x52(r2)
            a.WriteU16(c.V0 + 82, (ushort)0);
            // sh r0, 0x50(r2)
            a.WriteU16(c.V0 + 80, (ushort)0);
            // sb r3, 0x84(r2)
            a.WriteU8(c.V0 + 132, (byte)c.V1);
        }
        // lui r4, 0x8007
        c.A0 = 2147942400;
        // lw r4, -0x3d94(r4)
        c.A0 = a.ReadU32(c.A0 - 15764);
        // lui r3, 0x1
        c.V1 = 65536;
        // lw r2, 0xc(r4)
        c.V0 = a.ReadU32(c.A0 + 12);
        // ori r3, r3, 0xffff
        c.V1 = c.V1 | 65535;
        // bgez r2, 0x801cb380
        if ((int)c.V0 < 0)
        {
            // subu r2, r0, r2
            c.V0 = 0u - c.V0;
        }
        // slt r3, r3, r2
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        // bnez r3, 0x801cb368
        if (c.V1 != 0)
        {
            // addiu r2, r0, 0x1a
            c.V0 = 26;
        }
        else
        {
            // addiu r2, r0, 0x1a
            c.V0 = 26;
            // addiu r2, r0, 0x1b
            c.V0 = 27;
        }
        // sh r2, 0x56(r4)
        a.WriteU16(c.A0 + 86, (ushort)c.V0);
        // lui r4, 0x8007
        c.A0 = 2147942400;
        // lw r4, -0x3d94(r4)
        c.A0 = a.ReadU32(c.A0 - 15764);
        // lhu r2, 0x82(r4)
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 130);
        // beqz r2, 0x801cb44c
        if (c.V0 == 0)
        {
            // addiu r2, r0, 0x1b
            c.V1 = 27;
            // A zero countdown at +0x82 leaves +0x56 as chosen above and returns 0.
            goto L2;
        }
        // addiu r2, r0, 0x1b
        c.V1 = 27;
        // lhu r2, 0x82(r4)
        c.V0 = a.ReadU16(c.A0 + 130);
        // sh r3, 0x56(r4)
        a.WriteU16(c.A0 + 86, (ushort)c.V1);
        // addiu r2, r2, -0x1
        c.V0 = c.V0 - 1;
        // sh r2, 0x82(r4)
        a.WriteU16(c.A0 + 130, (ushort)c.V0);
        // A nonzero countdown forces +0x56 to 27 and decrements +0x82. The 4 stored at takeoff
        // therefore covers the first four airborne calls.
        goto L2;
// State 2 uses the same animation table as state 0. The method returns 1 only once it returns
// zero; otherwise it returns 0.
L1: ;
        // lui r4, 0x8018
        c.A0 = 2149056512;
        // addiu r4, r4, 0x1b7c
        c.A0 = c.A0 + 7036;
        c.RA = 2149364132;
        // jal 0x801c3f08
        TE1_AnimateEntity(c, m);
        // bnez r2, 0x801cb368
        if (c.V0 != 0)
        {
            // move r2, r0
            c.V0 = 0;
            goto L3;
        }
        // move r2, r0
        c.V0 = 0;
        // addiu r2, r0, 0x1
        c.V0 = 1;
        goto L3;
// This is the common exit for states 0 and 1, and always returns 0.
L2: ;
        // move r2, r0
        c.V0 = 0;
// V0 is the result here. The frame pop must match the 64-byte push at entry.
L3: ;
        // lw r31, 0x3c(r29)
        c.RA = a.ReadU32(c.SP + 60);
        // lw r16, 0x38(r29)
        c.S0 = a.ReadU32(c.SP + 56);
        // addiu r29, r29, 0x40
        c.SP = c.SP + 64;
    }
}
