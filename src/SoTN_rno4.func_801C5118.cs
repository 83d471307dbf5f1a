using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5118(CpuContext c, IMemory m)
        {
            // The hook decides whether the level's own code runs: a false result skips
            // func_801C5118_Impl completely for this frame.
            if (!PreHook.Run(WidescreenPatch.WaterBody801C5118Wide_rno4Hook, c, m)) return;
            func_801C5118_Impl(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5118_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u; // addiu $sp, $sp, -24
            a.WriteU32(c.SP + 16u, c.S0); // sw $s0, 16 ($sp)
            c.S0 = c.A0; 
            a.WriteU32(c.SP + 20u, c.RA); // sw $ra, 20 ($sp)
            // Setup runs only while the halfword at +44 is zero; this routine never writes +44
            // itself.
            c.V0 = a.ReadU16(c.S0 + 44u); // lhu $v0, 44 ($s0)
            if (c.V0 != 0) goto L_801C51AC;
            c.A0 = 2149056512u; // lui $a0, 32792
            c.A0 = c.A0 + 2828u; // addiu $a0, $a0, 2828
            c.RA = 0x801C5148;
            RNO4_InitializeEntity(c, m);
            c.A0 = 1u; // addiu $a0, $zero, 1
            c.V0 = 4u; // addiu $v0, $zero, 4
            a.WriteU16(c.S0 + 84u, (ushort)(0 & 0xFFFF)); // sh $zero, 84 ($s0)
            a.WriteU16(c.S0 + 128u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 128 ($s0)
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = a.ReadU32(c.V0 - 14408u); // lw $v0, -14408 ($v0)
            c.A1 = 16u; // addiu $a1, $zero, 16
            c.RA = 0x801C516C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the returned index count, sign-extended, so 0xFFFF becomes
            // -1. The entity is then destroyed and nothing else runs.
            c.V0 = (uint)((int)c.V0 << 16); // sll $v0, $v0, 16
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295; // addiu $v0, $zero, -1
            if (c.A0 != c.V0) goto L_801C5170;
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.RA = 0x801C5188;
            DestroyEntity_rno4(c, m);
            goto L_801C52F8;
        L_801C5170:
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 2148007936u; // lui $v1, 32776
            c.V1 = c.V1 + 28652u; // addiu $v1, $v1, 28652
            c.A2 = c.V0 + c.V1; // addu $a2, $v0, $v1
            c.V0 = a.ReadU32(c.S0 + 52u); // lw $v0, 52 ($s0)
            c.V1 = 8388608u; // lui $v1, 128
            // The index and list head are kept at +100 and +124; every later call reads the list
            // head back from +124.
            a.WriteU32(c.S0 + 100u, c.A0); // sw $a0, 100 ($s0)
            a.WriteU32(c.S0 + 124u, c.A2); // sw $a2, 124 ($s0)
            c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
            a.WriteU32(c.S0 + 52u, c.V0); // sw $v0, 52 ($s0)
            if (c.A2 == 0) goto L_801C51AC;
            c.A1 = 16u; // addiu $a1, $zero, 16
            c.A0 = 8u; // addiu $a0, $zero, 8
            c.V1 = 24u; // addiu $v1, $zero, 24
            c.V0 = 157u; // addiu $v0, $zero, 157
        L_801C51A0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU8(c.A2 + 4u, (byte)c.A1); // sb $a1, 4 ($a2)
            a.WriteU8(c.A2 + 5u, (byte)c.A0); // sb $a0, 5 ($a2)
            a.WriteU8(c.A2 + 6u, (byte)c.V1); // sb $v1, 6 ($a2)
            a.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 38 ($a2)
            // Nodes are linked through the word at offset 0; a zero pointer ends the list.
            c.A2 = a.ReadU32(c.A2); // lw $a2, 0 ($a2)
            if (c.A2 != 0) goto L_801C51A0;
        L_801C51AC:
            c.V1 = 2149056512u; // lui $v1, 32792
            c.V1 = c.V1 + 4496u; // addiu $v1, $v1, 4496
            // The low byte of the halfword at +48 selects the first 8-byte record (table base +
            // low*8), and the high byte is the record count. For example, 0x0302 starts at base +
            // 16 and handles 3 records.
            c.V0 = a.ReadU8(c.S0 + 48u); // lbu $v0, 48 ($s0)
            c.A2 = a.ReadU32(c.S0 + 124u); // lw $a2, 124 ($s0)
            c.A0 = a.ReadU16(c.S0 + 48u); // lhu $a0, 48 ($s0)
            c.V0 = (uint)((int)c.V0 << 3); // sll $v0, $v0, 3
            c.T2 = c.V0 + c.V1; // addu $t2, $v0, $v1
            c.A0 = c.A0 >> 8; // srl $a0, $a0, 8
            c.V0 = 2147942400u; // lui $v0, 32775
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u); // lh $v0, 12430 ($v0)
            c.V1 = 2147942400u; // lui $v1, 32775
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u); // lh $v1, 12434 ($v1)
            // The visible window spans x - 16 to x + 272 horizontally and y - 16 to y + 240
            // vertically, taken from the two signed halfwords just read. Records wholly outside it
            // are skipped.
            c.T5 = c.V0 - 16u; // addiu $t5, $v0, -16
            c.T4 = c.V1 - 16u; // addiu $t4, $v1, -16
            c.T6 = c.V0 + 272u; // addiu $t6, $v0, 272
            c.V1 = c.V1 + 240u; // addiu $v1, $v1, 240
            if ((int)c.A0 <= 0) goto L_801C52D4;
            c.T7 = 19u; // addiu $t7, $zero, 19
        L_801C51F8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each record is four signed halfwords: left, width, bottom, top.
            c.T0 = (uint)(short)a.ReadU16(c.T2); // lh $t0, 0 ($t2)
            c.T2 = c.T2 + 2u; // addiu $t2, $t2, 2
            c.V0 = (uint)(short)a.ReadU16(c.T2);
            c.A3 = c.T0 + c.V0; // addu $a3, $t0, $v0
            c.V0 = (uint)((int)c.T5 < (int)c.A3 ? 1 : 0); // slt $v0, $t5, $a3
            c.T2 = c.T2 + 2u; // addiu $t2, $t2, 2
            if (c.V0 == 0) goto L_801C5218;
            c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1 : 0); // slt $v0, $t6, $t0
            if (c.V0 == 0) goto L_801C521C;
        L_801C5218:
            c.T2 = c.T2 + 4u; // addiu $t2, $t2, 4
            goto L_801C52C4;
        L_801C521C:
            c.T1 = (uint)(short)a.ReadU16(c.T2);
            c.T2 = c.T2 + 2u; // addiu $t2, $t2, 2
            c.T3 = (uint)(short)a.ReadU16(c.T2);
            c.V0 = (uint)((int)c.T4 < (int)c.T1 ? 1 : 0); // slt $v0, $t4, $t1
            c.T2 = c.T2 + 2u; // addiu $t2, $t2, 2
            if (c.V0 == 0) goto L_801C52C4;
            c.V0 = (uint)((int)c.V1 < (int)c.T3 ? 1 : 0); // slt $v0, $v1, $t3
            if (c.V0 == 0) goto L_801C5240;
            c.V0 = (uint)((int)c.T0 < (int)c.T5 ? 1 : 0); // slt $v0, $t0, $t5
            goto L_801C52C4;
        L_801C5240:
            c.V0 = (uint)((int)c.T0 < (int)c.T5 ? 1 : 0); // slt $v0, $t0, $t5
            if (c.V0 == 0) goto L_801C5250;
            c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1 : 0); // slt $v0, $t6, $a3
            c.T0 = c.T5; // or $t0, $t5, $zero
            goto L_801C524C;
        L_801C5250:
            c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1 : 0); // slt $v0, $t6, $a3
        L_801C524C:
            if (c.V0 != 0) goto L_801C5258;
            // Width is the right edge, clamped to the window, minus the left edge clamped the same
            // way.
            c.A3 = c.A3 - c.T0; // subu $a3, $a3, $t0
            goto L_801C5260;
        L_801C5258:
            c.A3 = c.A3 - c.T0; // subu $a3, $a3, $t0
            c.A3 = c.T6; // or $a3, $t6, $zero
            c.A3 = c.A3 - c.T0; // subu $a3, $a3, $t0
        L_801C5260:
            c.V0 = c.T0 - 16u; // addiu $v0, $t0, -16
            c.T0 = c.V0 - c.T5; // subu $t0, $v0, $t5
            c.V0 = (uint)((int)c.T3 < (int)c.T4 ? 1 : 0); // slt $v0, $t3, $t4
            if (c.V0 == 0) goto L_801C5278;
            c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0); // slt $v0, $v1, $t1
            c.T3 = c.T4; // or $t3, $t4, $zero
            goto L_801C527C;
        L_801C5278:
            c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0); // slt $v0, $v1, $t1
        L_801C527C:
            if (c.V0 == 0) goto L_801C5284;
            c.T1 = c.T1 - c.T3; // subu $t1, $t1, $t3
            c.T1 = c.V1; // or $t1, $v1, $zero
            c.T1 = c.T1 - c.T3; // subu $t1, $t1, $t3
            goto L_801C528C;
        L_801C5284:
            c.T1 = c.T1 - c.T3; // subu $t1, $t1, $t3
        L_801C528C:
            c.V0 = c.T3 - 16u; // addiu $v0, $t3, -16
            c.T3 = c.V0 - c.T4; // subu $t3, $v0, $t4
            // Height is capped at 255 because it is stored as a byte at +13.
            c.V0 = (uint)((int)c.T1 < 256 ? 1 : 0); // slti $v0, $t1, 256
            if (c.V0 == 0) goto L_801C529C;
            c.V0 = (uint)((int)c.A3 < 256 ? 1 : 0); // slti $v0, $a3, 256
            goto L_801C52AC;
        L_801C529C:
            c.V0 = (uint)((int)c.A3 < 256 ? 1 : 0); // slti $v0, $a3, 256
            c.T1 = 255u; // addiu $t1, $zero, 255
        // Width is split into pieces of at most 255, since it is stored as a byte at +12, with one
        // node per piece and x advancing by each piece. For example, 600 becomes 255, 255 and 90
        // across three nodes.
        L_801C52A8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.A3 < 256 ? 1 : 0); // slti $v0, $a3, 256
        L_801C52AC:
            if (c.V0 == 0) goto L_801C52B4;
            c.A1 = c.A3; // or $a1, $a3, $zero
            goto L_801C52B8;
        L_801C52B4:
            c.A1 = c.A3; // or $a1, $a3, $zero
            c.A1 = 255u; // addiu $a1, $zero, 255
        L_801C52B8:
            a.WriteU16(c.A2 + 8u, (ushort)(c.T0 & 0xFFFF)); // sh $t0, 8 ($a2)
            c.A3 = c.A3 - c.A1; // subu $a3, $a3, $a1
            a.WriteU8(c.A2 + 12u, (byte)c.A1); // sb $a1, 12 ($a2)
            a.WriteU8(c.A2 + 13u, (byte)c.T1); // sb $t1, 13 ($a2)
            a.WriteU16(c.A2 + 10u, (ushort)(c.T3 & 0xFFFF)); // sh $t3, 10 ($a2)
            // Nodes filled this call get 19 at +50.
            a.WriteU16(c.A2 + 50u, (ushort)(c.T7 & 0xFFFF)); // sh $t7, 50 ($a2)
            c.A2 = a.ReadU32(c.A2); // lw $a2, 0 ($a2)
            c.T0 = c.T0 + c.A1; // addu $t0, $t0, $a1
            if (c.A3 != 0) goto L_801C52A8;
        L_801C52C4:
            c.A0 = c.A0 - 1u; // addiu $a0, $a0, -1
            if ((int)c.A0 > 0) goto L_801C51F8;
        L_801C52D4:
            if (c.A2 != 0) goto L_801C52E0;
            c.V0 = 8u; // addiu $v0, $zero, 8
            goto L_801C52F8;
        L_801C52E0:
            c.V0 = 8u; // addiu $v0, $zero, 8
        L_801C52E4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 50 ($a2)
            c.A2 = a.ReadU32(c.A2); // lw $a2, 0 ($a2)
            if (c.A2 != 0) goto L_801C52E4;
        L_801C52F8:
            c.RA = a.ReadU32(c.SP + 20u); // lw $ra, 20 ($sp)
            c.S0 = a.ReadU32(c.SP + 16u); // lw $s0, 16 ($sp)
            c.SP = c.SP + 24u; // addiu $sp, $sp, 24
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5364(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u; // addiu $sp, $sp, -40
            a.WriteU32(c.SP + 16u, c.S0); // sw $s0, 16 ($sp)
            c.S0 = c.A0; 
            a.WriteU32(c.SP + 32u, c.RA); // sw $ra, 32 ($sp)
            a.WriteU32(c.SP + 28u, c.S3); // sw $s3, 28 ($sp)
            a.WriteU32(c.SP + 24u, c.S2); // sw $s2, 24 ($sp)
            a.WriteU32(c.SP + 20u, c.S1); // sw $s1, 20 ($sp)
            c.V0 = a.ReadU16(c.S0 + 44u); // lhu $v0, 44 ($s0)
            if (c.V0 != 0) goto L_801C5410;
            c.A0 = 2149056512u; // lui $a0, 32792
            c.A0 = c.A0 + 2828u; // addiu $a0, $a0, 2828
            c.RA = 0x801C53A0;
            RNO4_InitializeEntity(c, m);
            c.A0 = 4u; // addiu $a0, $zero, 4
            c.V0 = 4u; // addiu $v0, $zero, 4
            a.WriteU16(c.S0 + 84u, (ushort)(0 & 0xFFFF)); // sh $zero, 84 ($s0)
            a.WriteU16(c.S0 + 128u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 128 ($s0)
            c.V0 = 2147745792u; // lui $v0, 32772
            c.V0 = a.ReadU32(c.V0 - 14408u); // lw $v0, -14408 ($v0)
            c.A1 = 16u; // addiu $a1, $zero, 16
            c.RA = 0x801C53C4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16); // sll $v0, $v0, 16
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295; // addiu $v0, $zero, -1
            if (c.A0 != c.V0) goto L_801C53D4;
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.RA = 0x801C53E0;
            DestroyEntity_rno4(c, m);
            goto L_801C56D8;
        L_801C53D4:
            c.V0 = c.A0 << 1; // sll $v0, $a0, 1
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 2148007936u; // lui $v1, 32776
            c.V1 = c.V1 + 28652u; // addiu $v1, $v1, 28652
            c.A1 = c.V0 + c.V1; // addu $a1, $v0, $v1
            c.V0 = a.ReadU32(c.S0 + 52u); // lw $v0, 52 ($s0)
            c.V1 = 8388608u; // lui $v1, 128
            a.WriteU32(c.S0 + 100u, c.A0); // sw $a0, 100 ($s0)
            a.WriteU32(c.S0 + 124u, c.A1); // sw $a1, 124 ($s0)
            c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
            a.WriteU32(c.S0 + 52u, c.V0); // sw $v0, 52 ($s0)
            if (c.A1 == 0) goto L_801C5410;
            c.A2 = 15u; // addiu $a2, $zero, 15
            c.A0 = 133u; // addiu $a0, $zero, 133
            c.V1 = 24u; // addiu $v1, $zero, 24
            c.V0 = 8u; // addiu $v0, $zero, 8
        L_801C5404:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.A1 + 26u, (ushort)(c.A2 & 0xFFFF)); // sh $a2, 26 ($a1)
            a.WriteU16(c.A1 + 14u, (ushort)(c.A0 & 0xFFFF)); // sh $a0, 14 ($a1)
            a.WriteU16(c.A1 + 38u, (ushort)(c.V1 & 0xFFFF)); // sh $v1, 38 ($a1)
            a.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 50 ($a1)
            c.A1 = a.ReadU32(c.A1); // lw $a1, 0 ($a1)
            if (c.A1 != 0) goto L_801C5404;
        L_801C5410:
            c.V1 = 2147745792u; // lui $v1, 32772
            c.V1 = a.ReadU32(c.V1 - 13928u); // lw $v1, -13928 ($v1)
            c.V1 = 24u; // addiu $v1, $zero, 24
            c.V0 = 8u; // addiu $v0, $zero, 8
            c.T9 = 2149056512u; // lui $t9, 32792
            c.T9 = c.T9 + 4228u; // addiu $t9, $t9, 4228
            c.At = 2147745792u; // lui $at, 32772
            // These two three-byte globals get 24, 0, 8 on every call, before any record is
            // handled.
            a.WriteU8(c.At - 13531u, (byte)c.V1); // sb $v1, -13531 ($at)
            c.At = 2147745792u; // lui $at, 32772
            a.WriteU8(c.At - 13530u, (byte)0); // sb $zero, -13530 ($at)
            c.At = 2147745792u; // lui $at, 32772
            a.WriteU8(c.At - 13529u, (byte)c.V0); // sb $v0, -13529 ($at)
            c.At = 2147811328u; // lui $at, 32773
            a.WriteU8(c.At + 17177u, (byte)c.V1); // sb $v1, 17177 ($at)
            c.At = 2147811328u; // lui $at, 32773
            a.WriteU8(c.At + 17178u, (byte)0); // sb $zero, 17178 ($at)
            c.At = 2147811328u; // lui $at, 32773
            a.WriteU8(c.At + 17179u, (byte)c.V0); // sb $v0, 17179 ($at)
            c.A1 = a.ReadU32(c.S0 + 124u); // lw $a1, 124 ($s0)
            c.V1 = a.ReadU16(c.S0 + 48u); // lhu $v1, 48 ($s0)
            c.V0 = a.ReadU8(c.S0 + 48u); // lbu $v0, 48 ($s0)
            c.T7 = 2147942400u; // lui $t7, 32775
            c.T7 = (uint)(short)a.ReadU16(c.T7 + 12434u); // lh $t7, 12434 ($t7)
            c.T8 = c.V1 >> 8; // srl $t8, $v1, 8
            c.V0 = (uint)((int)c.V0 << 3); // sll $v0, $v0, 3
            c.V1 = 2149056512u; // lui $v1, 32792
            c.V1 = c.V1 + 4736u; // addiu $v1, $v1, 4736
            c.T4 = c.V0 + c.V1; // addu $t4, $v0, $v1
            c.V0 = 2147942400u; // lui $v0, 32775
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u); // lh $v0, 12430 ($v0)
            c.T6 = c.T7 + 224u; // addiu $t6, $t7, 224
            // S0 is reused for x - 16; the entity's +124 and +48 were already read, and the saved
            // copy is restored on exit.
            c.S0 = c.V0 - 16u; // addiu $s0, $v0, -16
            c.S2 = c.V0 + 272u; // addiu $s2, $v0, 272
            if ((int)c.T8 <= 0) goto L_801C56B4;
            c.S3 = c.T7 + 256u; // addiu $s3, $t7, 256
            c.T5 = 128u; // addiu $t5, $zero, 128
            c.S1 = 128u; // addiu $s1, $zero, 128
        L_801C54F4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Records here are four signed halfwords: right edge, left edge, bottom, top. The
            // order differs from the other routine's records.
            c.T3 = (uint)(short)a.ReadU16(c.T4); // lh $t3, 0 ($t4)
            c.T4 = c.T4 + 2u; // addiu $t4, $t4, 2
            c.T1 = (uint)(short)a.ReadU16(c.T4);
            c.V0 = (uint)((int)c.S0 < (int)c.T3 ? 1 : 0); // slt $v0, $s0, $t3
            c.T4 = c.T4 + 2u; // addiu $t4, $t4, 2
            if (c.V0 == 0) goto L_801C5514;
            c.V0 = (uint)((int)c.S2 < (int)c.T1 ? 1 : 0); // slt $v0, $s2, $t1
            if (c.V0 == 0) goto L_801C5518;
        L_801C5514:
            c.T4 = c.T4 + 4u; // addiu $t4, $t4, 4
            goto L_801C56A8;
        L_801C5518:
            c.A3 = (uint)(short)a.ReadU16(c.T4);
            c.T4 = c.T4 + 2u; // addiu $t4, $t4, 2
            c.T2 = (uint)(short)a.ReadU16(c.T4);
            c.V0 = (uint)((int)c.T7 < (int)c.A3 ? 1 : 0); // slt $v0, $t7, $a3
            c.T4 = c.T4 + 2u; // addiu $t4, $t4, 2
            if (c.V0 == 0) goto L_801C56A8;
            c.V0 = (uint)((int)c.T6 < (int)c.T2 ? 1 : 0); // slt $v0, $t6, $t2
            if (c.V0 == 0) goto L_801C553C;
            c.V0 = (uint)((int)c.T1 < (int)c.S0 ? 1 : 0); // slt $v0, $t1, $s0
            goto L_801C56A8;
        L_801C553C:
            c.V0 = (uint)((int)c.T1 < (int)c.S0 ? 1 : 0); // slt $v0, $t1, $s0
            if (c.V0 != 0) goto L_801C554C;
            c.V0 = (uint)((int)c.S2 < (int)c.T3 ? 1 : 0); // slt $v0, $s2, $t3
            goto L_801C5550;
        L_801C554C:
            c.V0 = (uint)((int)c.S2 < (int)c.T3 ? 1 : 0); // slt $v0, $s2, $t3
            c.T1 = c.S0; // or $t1, $s0, $zero
        L_801C5550:
            if (c.V0 != 0) goto L_801C555C;
            c.A0 = c.S0; // or $a0, $s0, $zero
            goto L_801C5560;
        L_801C555C:
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.T3 = c.S2; // or $t3, $s2, $zero
        L_801C5560:
            c.T3 = c.T3 - c.T1; // subu $t3, $t3, $t1
            c.V0 = c.T1 - 16u; // addiu $v0, $t1, -16
            // When the value is negative, 3 is added before the arithmetic shift by 2 so the
            // divide by 4 rounds toward zero. For example, -10 gives -2 rather than -3.
            if ((int)c.A0 >= 0) goto L_801C5574;
            c.T1 = c.V0 - c.S0; // subu $t1, $v0, $s0
            c.A0 = c.A0 + 3u; // addiu $a0, $a0, 3
            goto L_801C557C;
        L_801C5574:
            c.T1 = c.V0 - c.S0; // subu $t1, $v0, $s0
        L_801C557C:
            c.V0 = 2181562368u; // lui $v0, 33288
            c.V0 = c.V0 | 8323u; // ori $v0, $v0, 8323
            c.A0 = (uint)((int)c.A0 >> 2);
            // Horizontal texture offset is (x - 16)/4 plus the strip's screen x, reduced mod 126
            // below. For example, x = 116 and screen x 10 give 25 + 10 = 35.
            c.A0 = c.A0 + c.T1; // addu $a0, $a0, $t1
            // Multiply-high by the constant, add A0, shift right 6 and subtract the sign bit:
            // together this is signed division of A0 by 126, rounding toward zero. The next lines
            // rebuild q*126 as (q*63)*2 and leave A2 as the remainder. For example, A0 = 300 gives
            // q = 2 and A2 = 48.
            long b1 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)(b1 & 0xFFFFFFFF);
            c.HI = (uint)(b1 >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI; // mfhi $v0
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            c.V0 = (uint)((int)c.V0 >> 6);
            c.A2 = c.V0 - c.V1; // subu $a2, $v0, $v1
            c.V0 = c.A2 << 6; // sll $v0, $a2, 6
            c.V0 = c.V0 - c.A2; // subu $v0, $v0, $a2
            c.V0 = c.V0 << 1; // sll $v0, $v0, 1
            c.A2 = c.A0 - c.V0; // subu $a2, $a0, $v0
            c.V0 = (uint)((int)c.T2 < (int)c.T7 ? 1 : 0); // slt $v0, $t2, $t7
            if (c.V0 != 0) goto L_801C55B0;
            c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1 : 0); // slt $v0, $t6, $a3
            goto L_801C55AC;
        L_801C55B0:
            c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1 : 0); // slt $v0, $t6, $a3
            c.T2 = c.T7; // or $t2, $t7, $zero
        L_801C55AC:
            if (c.V0 == 0) goto L_801C55B8;
            c.A3 = c.T6; // or $a3, $t6, $zero
        L_801C55B8:
            c.V0 = 2147942400u; // lui $v0, 32775
            c.V0 = a.ReadU32(c.V0 + 12492u); // lw $v0, 12492 ($v0)
            c.V1 = c.S3 - c.V0; // subu $v1, $s3, $v0
            // Same divide by 4 rounding toward zero as above, applied to the vertical difference.
            if ((int)c.V1 >= 0) goto L_801C55E4;
            c.V0 = c.V1; // or $v0, $v1, $zero
            c.V0 = c.V1 + 3u; // addiu $v0, $v1, 3
            goto L_801C55EC;
        L_801C55E4:
            c.V0 = c.V1; // or $v0, $v1, $zero
        L_801C55EC:
            c.A0 = (uint)((int)c.V0 >> 2);
            c.V0 = 99u; // addiu $v0, $zero, 99
            c.T0 = c.V0 - c.A0; // subu $t0, $v0, $a0
            c.T6 = c.T6 + 70u; // addiu $t6, $t6, 70
            c.A3 = c.A3 - c.T7; // subu $a3, $a3, $t7
            c.V0 = (uint)((int)c.T0 < (int)c.A3 ? 1 : 0); // slt $v0, $t0, $a3
            c.T2 = c.T2 - c.T7; // subu $t2, $t2, $t7
            if (c.V0 == 0) goto L_801C56A8;
            c.V0 = (uint)((int)c.T6 < (int)c.T2 ? 1 : 0); // slt $v0, $t6, $t2
            if (c.V0 == 0) goto L_801C5620;
            c.V0 = (uint)((int)c.T2 < (int)c.T0 ? 1 : 0); // slt $v0, $t2, $t0
            goto L_801C56A8;
        L_801C5620:
            c.V0 = (uint)((int)c.T2 < (int)c.T0 ? 1 : 0); // slt $v0, $t2, $t0
            if (c.V0 != 0) goto L_801C562C;
            c.V0 = c.A0 - 99u; // addiu $v0, $a0, -99
            goto L_801C5634;
        L_801C562C:
            c.V0 = c.A0 - 99u; // addiu $v0, $a0, -99
            c.T2 = c.T0; // or $t2, $t0, $zero
        L_801C5634:
            c.T0 = c.V0 + c.T2; // addu $t0, $v0, $t2
            c.V0 = a.ReadU8(c.T9); // lbu $v0, 0 ($t9)
            c.A3 = c.T2; // or $a3, $t2, $zero
            c.A2 = c.A2 + c.V0; // addu $a2, $a2, $v0
            c.V0 = c.A2; // or $v0, $a2, $zero
        L_801C5644:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU8(c.A1 + 36u, (byte)c.V0); // sb $v0, 36 ($a1)
            a.WriteU8(c.A1 + 12u, (byte)c.V0); // sb $v0, 12 ($a1)
            c.V0 = a.ReadU8(c.T9); // lbu $v0, 0 ($t9)
            c.V1 = 126u; // addiu $v1, $zero, 126
            c.V0 = c.A2 - c.V0; // subu $v0, $a2, $v0
            // Chunk width is the smaller of the remaining width and the distance to the next
            // multiple of 126 in u, so no quad spans two 126-wide texture runs. Later chunks
            // restart at the table's base u. For example, remainder 48 and width 200 give chunks
            // of 78 and 122.
            c.A0 = c.V1 - c.V0; // subu $a0, $v1, $v0
            c.V0 = (uint)((int)c.T3 < (int)c.A0 ? 1 : 0); // slt $v0, $t3, $a0
            if (c.V0 != 0) goto L_801C566C;
            c.V1 = c.T1; // or $v1, $t1, $zero
            goto L_801C5674;
        L_801C566C:
            c.V1 = c.T1; // or $v1, $t1, $zero
            c.A0 = c.T3; // or $a0, $t3, $zero
        L_801C5674:
            c.V0 = c.A2 + c.A0; // addu $v0, $a2, $a0
            c.T1 = c.T1 + c.A0; // addu $t1, $t1, $a0
            a.WriteU8(c.A1 + 48u, (byte)c.V0); // sb $v0, 48 ($a1)
            a.WriteU8(c.A1 + 24u, (byte)c.V0); // sb $v0, 24 ($a1)
            c.V0 = c.T1; // or $v0, $t1, $zero
            a.WriteU16(c.A1 + 44u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 44 ($a1)
            a.WriteU16(c.A1 + 20u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 20 ($a1)
            // Quad height is 70 minus the depth below the row, or 0 once the depth is 70 or more.
            // For example, depth 20 gives 50 rows.
            c.V0 = (uint)((int)c.T0 < 71 ? 1 : 0); // slti $v0, $t0, 71
            a.WriteU16(c.A1 + 32u, (ushort)(c.V1 & 0xFFFF)); // sh $v1, 32 ($a1)
            a.WriteU16(c.A1 + 8u, (ushort)(c.V1 & 0xFFFF)); // sh $v1, 8 ($a1)
            c.A2 = a.ReadU8(c.T9); // lbu $a2, 0 ($t9)
            if (c.V0 == 0) goto L_801C56A4;
            c.T3 = c.T3 - c.A0; // subu $t3, $t3, $a0
            c.V0 = 70u; // addiu $v0, $zero, 70
            c.A0 = c.V0 - c.T0; // subu $a0, $v0, $t0
            goto L_801C56AC;
        L_801C56A4:
            c.T3 = c.T3 - c.A0; // subu $t3, $t3, $a0
            c.A0 = 0u; // or $a0, $zero, $zero
        L_801C56AC:
            c.V0 = a.ReadU8(c.T9 + 1u); // lbu $v0, 1 ($t9)
            c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
            a.WriteU8(c.A1 + 25u, (byte)c.V0); // sb $v0, 25 ($a1)
            a.WriteU8(c.A1 + 13u, (byte)c.V0); // sb $v0, 13 ($a1)
            c.V1 = a.ReadU8(c.T9 + 1u); // lbu $v1, 1 ($t9)
            c.V0 = c.T2 + c.A0; // addu $v0, $t2, $a0
            a.WriteU16(c.A1 + 46u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 46 ($a1)
            a.WriteU16(c.A1 + 34u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 34 ($a1)
            c.V0 = 4u; // addiu $v0, $zero, 4
            a.WriteU16(c.A1 + 22u, (ushort)(c.A3 & 0xFFFF)); // sh $a3, 22 ($a1)
            a.WriteU16(c.A1 + 10u, (ushort)(c.A3 & 0xFFFF)); // sh $a3, 10 ($a1)
            a.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 50 ($a1)
            // Each node holds four 12-byte vertex slots starting at +4, and all their bytes at
            // +4..+6 are set to 128.
            a.WriteU8(c.A1 + 42u, (byte)c.T5); // sb $t5, 42 ($a1)
            a.WriteU8(c.A1 + 30u, (byte)c.T5); // sb $t5, 30 ($a1)
            a.WriteU8(c.A1 + 18u, (byte)c.T5); // sb $t5, 18 ($a1)
            a.WriteU8(c.A1 + 6u, (byte)c.T5); // sb $t5, 6 ($a1)
            a.WriteU8(c.A1 + 40u, (byte)c.T5); // sb $t5, 40 ($a1)
            a.WriteU8(c.A1 + 28u, (byte)c.T5); // sb $t5, 28 ($a1)
            a.WriteU8(c.A1 + 16u, (byte)c.T5); // sb $t5, 16 ($a1)
            a.WriteU8(c.A1 + 4u, (byte)c.T5); // sb $t5, 4 ($a1)
            a.WriteU8(c.A1 + 41u, (byte)c.S1); // sb $s1, 41 ($a1)
            a.WriteU8(c.A1 + 29u, (byte)c.S1); // sb $s1, 29 ($a1)
            a.WriteU8(c.A1 + 17u, (byte)c.S1); // sb $s1, 17 ($a1)
            a.WriteU8(c.A1 + 5u, (byte)c.S1); // sb $s1, 5 ($a1)
            a.WriteU8(c.A1 + 49u, (byte)c.V1); // sb $v1, 49 ($a1)
            a.WriteU8(c.A1 + 37u, (byte)c.V1); // sb $v1, 37 ($a1)
            c.A1 = a.ReadU32(c.A1); // lw $a1, 0 ($a1)
            c.V0 = c.A2; // or $v0, $a2, $zero
            // One node is used per chunk; the next node comes from offset 0, and the loop runs
            // until the strip's width is used up.
            if (c.T3 != 0) goto L_801C5644;
        L_801C56A8:
            c.T8 = c.T8 - 1u; // addiu $t8, $t8, -1
            if ((int)c.T8 > 0) goto L_801C54F4;
        L_801C56B4:
            if (c.A1 != 0) goto L_801C56C0;
            c.V0 = 8u; // addiu $v0, $zero, 8
            goto L_801C56D8;
        L_801C56C0:
            c.V0 = 8u; // addiu $v0, $zero, 8
        L_801C56C4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 0xFFFF)); // sh $v0, 50 ($a1)
            c.A1 = a.ReadU32(c.A1); // lw $a1, 0 ($a1)
            if (c.A1 != 0) goto L_801C56C4;
        L_801C56D8:
            c.RA = a.ReadU32(c.SP + 32u); // lw $ra, 32 ($sp)
            c.S3 = a.ReadU32(c.SP + 28u); // lw $s3, 28 ($sp)
            c.S2 = a.ReadU32(c.SP + 24u); // lw $s2, 24 ($sp)
            c.S1 = a.ReadU32(c.SP + 20u); // lw $s1, 20 ($sp)
            c.S0 = a.ReadU32(c.SP + 16u); // lw $s0, 16 ($sp)
            c.SP = c.SP + 40u; // addiu $sp, $sp, 40
            
        }
    }
}
