using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te5 {
        
        /// <summary>
        /// Runs one step of the entity whose pointer arrives in A0. S0 and RA are saved in a
        /// 24-byte frame, and S0 holds the entity for the whole method. The halfword at +0x2C is
        /// the state index into a jump table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityUnkId2F(CpuContext cpu, IMemory _memory) {
            // This cast throws if the memory passed in is not a PSMemory.
            var m = (PSMemory)_memory;
            // addiu $sp, $sp, -0x18
            cpu.SP = cpu.SP - 24u;
            // sw $s0, 0x10($sp)
            m.WriteU32(cpu.SP + 16u, cpu.S0);
            // or $s0, $a0, $zero
            cpu.S0 = cpu.A0;
            // sw $ra, 0x14($sp)
            m.WriteU32(cpu.SP + 20u, cpu.RA);
            // lhu $v1, 0x2c($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 44u);
            // sltiu $v0, $v1, 0x5
            cpu.V0 = (int)cpu.V1 < 5u ? 1u : 0u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                // sll $v0, $v1, 2
                cpu.V0 = cpu.V1 << 2;
                // The state is a zero-extended halfword, so the signed cast cannot go negative.
                // States 5 and above change nothing and only unwind the frame.
                goto Exit_1;
            }
            
            // sll $v0, $v1, 2
            cpu.V0 = (uint)((int)cpu.V1 << 2);
            // lui $at, 0x801c
            cpu.At = 2149318656u;
            // addu $at, $at, $v0
            cpu.At = cpu.At + cpu.V0;
            // lw $v0, -0x33ac($at)
            cpu.V0 = m.ReadU32(cpu.At - 13228u);
            // jr $v0
            uint target = cpu.V0;
            // The table starts at 0x801C0000 - 0x33AC = 0x801BCC54 and holds one word per state,
            // so state 2 reads its target from 0x801BCC5C.
            switch (target)
            {
                case 2149412788u: goto Func_801d6fb4;
                case 2149412856u: goto Block_3;
                case 2149412964u: goto Block_7;
                case 2149413100u: goto Block_11;
                case 2149413224u: goto Block_14;
                case 2149416544u: goto Func_801d7e60;
                case 2149416832u: goto Func_801d7f80;
                case 2149417316u: goto Func_801d8164;
            }
            // A target not matched above runs through the dispatcher. This method then returns
            // without Exit_1, so the 24-byte frame is still pushed.
            Dispatcher.Call(cpu, _memory, target);
            return;
            
            Func_801d6fb4:
            // lui $a0, 0x8018
            cpu.A0 = 2149056512u;
            // addiu $a0, $a0, 0x8fc
            cpu.A0 = cpu.A0 + 2300u;
            // jal
            cpu.RA = 2149412804u;
            // After initialization, the signed halfword at +0x40 is halved, rounding toward zero.
            // Adding the sign bit before the arithmetic shift turns -5 into -2 rather than -3; 7
            // becomes 3.
            TE5_InitializeEntity(cpu, _memory);
            // lhu $v1, 0x40($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 64u);
            // ori $v0, $zero, 0x8
            cpu.V0 = 8u;
            // sh $v0, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V0);
            // ori $v0, $zero, 0x4
            cpu.V0 = 4u;
            // sb $v0, 0x46($s0)
            m.WriteU8(cpu.S0 + 70u, (byte)cpu.V0);
            // sb $zero, 0x47($s0)
            m.WriteU8(cpu.S0 + 71u, (byte)0);
            // sll $v1, $v1, 16
            cpu.V1 = (uint)((int)cpu.V1 << 16);
            // sra $v0, $v1, 16
            cpu.V0 = (uint)((int)cpu.V1 >> 16);
            // srl $v1, $v1, 31
            cpu.V1 = (uint)((int)cpu.V1 >> 31 & 0x1);
            // addu $v0, $v0, $v1
            cpu.V0 = cpu.V0 + cpu.V1;
            // sra $v0, $v0, 1
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            // sh $v0, 0x40($s0)
            m.WriteU16(cpu.S0 + 64u, (ushort)cpu.V0);
            goto Exit_1;
            
            // Each pass takes 4 from +6 and adds 2 to +0x47. It moves +2 by 6: up when +0x14 is
            // nonzero, down when it is zero.
            Block_3:
            // lhu $v0, 0x6($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 6u);
            // addiu $v0, $v0, -0x4
            cpu.V0 = cpu.V0 - 4u;
            // sh $v0, 0x6($s0)
            m.WriteU16(cpu.S0 + 6u, (ushort)cpu.V0);
            // lbu $v0, 0x47($s0)
            cpu.V0 = m.ReadU8(cpu.S0 + 71u);
            // lhu $v1, 0x14($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 20u);
            // addiu $v0, $v0, 0x2
            cpu.V0 = cpu.V0 + 2u;
            // beqz $v1
            if (cpu.V1 == 0u) {
                goto Label_5;
            }
            
            // sb $v0, 0x47($s0)
            m.WriteU8(cpu.S0 + 71u, (byte)cpu.V0);
            // lhu $v0, 0x2($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 2u);
            // addiu $v0, $v0, 0x6
            cpu.V0 = cpu.V0 + 6u;
            // sh $v0, 0x2($s0)
            m.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            goto Label_6;
            
            Label_5:
            // sb $v0, 0x47($s0)
            m.WriteU8(cpu.S0 + 71u, (byte)cpu.V0);
            // lhu $v0, 0x2($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 2u);
            // addiu $v0, $v0, -0x6
            cpu.V0 = cpu.V0 - 6u;
            // sh $v0, 0x2($s0)
            m.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            
            // The countdown at +0x7C is tested on its low 16 bits only, which matches the halfword
            // store. At zero, Label_4 sets a new count of 20 and advances the state.
            Label_6:
            // lbu $v0, 0x46($s0)
            cpu.V0 = m.ReadU8(cpu.S0 + 70u);
            // lhu $v1, 0x7c($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 124u);
            // addiu $v0, $v0, 0x2
            cpu.V0 = cpu.V0 + 2u;
            // addiu $v1, $v1, -0x1
            cpu.V1 = cpu.V1 + 4294967295u;
            // sh $v1, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V1);
            // sll $v1, $v1, 16
            cpu.V1 = (uint)((int)cpu.V1 << 16);
            // bnez $v1
            if (cpu.V1 != 0u) {
                // sb $v0, 0x46($s0)
                m.WriteU8(cpu.S0 + 70u, (byte)cpu.V0);
                // The +0x46 store sits on both exits of this test. Dropping either copy loses the
                // update on that path.
                goto Exit_1;
            }
            
            // sb $v0, 0x46($s0)
            m.WriteU8(cpu.S0 + 70u, (byte)cpu.V0);
            // lhu $v0, 0x2c($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 44u);
            // ori $v1, $zero, 0x14
            cpu.V1 = 20u;
            goto Label_4;
            
            // +0x47 rises by 2 and +6 falls by 4 only while +0x47 is below 192. After that, only
            // +2 and the countdown change.
            Block_7:
            // lbu $v0, 0x47($s0)
            cpu.V0 = m.ReadU8(cpu.S0 + 71u);
            // sltiu $v0, $v0, 0xc0
            cpu.V0 = cpu.V0 < 192u ? 1u : 0u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                goto Label_8;
            }
            
            // lhu $v0, 0x6($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 6u);
            // lbu $v1, 0x47($s0)
            cpu.V1 = m.ReadU8(cpu.S0 + 71u);
            // addiu $v0, $v0, -0x4
            cpu.V0 = cpu.V0 - 4u;
            // addiu $v1, $v1, 0x2
            cpu.V1 = cpu.V1 + 2u;
            // sh $v0, 0x6($s0)
            m.WriteU16(cpu.S0 + 6u, (ushort)cpu.V0);
            // sb $v1, 0x47($s0)
            m.WriteU8(cpu.S0 + 71u, (byte)cpu.V1);
            
            Label_8:
            // lhu $v0, 0x14($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 20u);
            // beqz $v0
            if (cpu.V0 == 0u) {
                goto Label_9;
            }
            
            // lhu $v0, 0x2($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 2u);
            // addiu $v0, $v0, 0x1
            cpu.V0 = cpu.V0 + 1u;
            // sh $v0, 0x2($s0)
            m.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            goto Label_10;
            
            Label_9:
            // lhu $v0, 0x2($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 2u);
            // addiu $v0, $v0, -0x1
            cpu.V0 = cpu.V0 + 4294967295u;
            // sh $v0, 0x2($s0)
            m.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            
            Label_10:
            // lhu $v0, 0x7c($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 124u);
            // addiu $v0, $v0, -0x1
            cpu.V0 = cpu.V0 + 4294967295u;
            // sh $v0, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V0);
            // sll $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 << 16);
            // bnez $v0
            if (cpu.V0 != 0u) {
                // ori $v1, $zero, 0x10
                cpu.V1 = 16u;
                goto Exit_1;
            }
            
            // ori $v1, $zero, 0x10
            cpu.V1 = 16u;
            // lhu $v0, 0x2c($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 44u);
            // This tail is shared. It expects V1 to hold the next countdown (20 or 16) and V0 the
            // current state, then stores the countdown and state + 1.
            Label_4:
            // sh $v1, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V1);
            // addiu $v0, $v0, 0x1
            cpu.V0 = cpu.V0 + 1u;
            // sh $v0, 0x2c($s0)
            m.WriteU16(cpu.S0 + 44u, (ushort)cpu.V0);
            goto Exit_1;
            
            // Adding 254 to +0x47 and 255 to +0x46 works as -2 and -1 once the result is cut to a
            // byte. For example, 0x10 + 254 = 0x10E, which is stored as 0x0E.
            Block_11:
            // lhu $v0, 0x6($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 6u);
            // addiu $v0, $v0, 0x4
            cpu.V0 = cpu.V0 + 4u;
            // sh $v0, 0x6($s0)
            m.WriteU16(cpu.S0 + 6u, (ushort)cpu.V0);
            // lbu $v0, 0x47($s0)
            cpu.V0 = m.ReadU8(cpu.S0 + 71u);
            // lhu $v1, 0x14($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 20u);
            // addiu $v0, $v0, -0x2
            cpu.V0 = cpu.V0 + 254u;
            // beqz $v1
            if (cpu.V1 == 0u) {
                goto Label_13;
            }
            
            // sb $v0, 0x47($s0)
            m.WriteU8(cpu.S0 + 71u, (byte)cpu.V0);
            // lhu $v0, 0x2($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 2u);
            // addiu $v0, $v0, 0x1
            cpu.V0 = cpu.V0 + 1u;
            // sh $v0, 0x2($s0)
            m.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            goto Label_15;
            
            Label_13:
            // sb $v0, 0x47($s0)
            m.WriteU8(cpu.S0 + 71u, (byte)cpu.V0);
            // lhu $v0, 0x2($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 2u);
            // addiu $v0, $v0, -0x1
            cpu.V0 = cpu.V0 + 4294967295u;
            // sh $v0, 0x2($s0)
            m.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            
            Label_15:
            // lbu $v0, 0x46($s0)
            cpu.V0 = m.ReadU8(cpu.S0 + 70u);
            // lhu $v1, 0x7c($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 124u);
            // addiu $v0, $v0, 0xff
            cpu.V0 = cpu.V0 + 255u;
            // addiu $v1, $v1, -0x1
            cpu.V1 = cpu.V1 + 4294967295u;
            // sh $v1, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V1);
            // sll $v1, $v1, 16
            cpu.V1 = (uint)((int)cpu.V1 << 16);
            // bnez $v1
            if (cpu.V1 != 0u) {
                // sb $v0, 0x46($s0)
                m.WriteU8(cpu.S0 + 70u, (byte)cpu.V0);
                goto Exit_1;
            }
            
            // sb $v0, 0x46($s0)
            m.WriteU8(cpu.S0 + 70u, (byte)cpu.V0);
            // lhu $v1, 0x2c($s0)
            cpu.V1 = m.ReadU16(cpu.S0 + 44u);
            // ori $v0, $zero, 0x20
            cpu.V0 = 32u;
            // sh $v0, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V0);
            // sh $zero, 0x3c($s0)
            m.WriteU16(cpu.S0 + 60u, (ushort)0);
            // addiu $v1, $v1, 0x1
            cpu.V1 = cpu.V1 + 1u;
            // sh $v1, 0x2c($s0)
            m.WriteU16(cpu.S0 + 44u, (ushort)cpu.V1);
            // When this countdown ends, it restarts at 32, +0x3C is cleared and the state
            // advances.
            goto Exit_1;
            
            // This state never advances itself. When its countdown reaches zero, it calls
            // 0x801C16F0 with the entity in A0.
            Block_14:
            // lhu $v0, 0x7c($s0)
            cpu.V0 = m.ReadU16(cpu.S0 + 124u);
            // addiu $v0, $v0, -0x1
            cpu.V0 = cpu.V0 + 4294967295u;
            // sh $v0, 0x7c($s0)
            m.WriteU16(cpu.S0 + 124u, (ushort)cpu.V0);
            // sll $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 << 16);
            // bnez $v0
            if (cpu.V0 == 0u) {
                // or $a0, $s0, $zero
                cpu.A0 = cpu.S0;
                // jal 0x801c16f0
                cpu.RA = 2149413260u;
                Dispatcher.Call(cpu, _memory, 2149324528u);
            }
            
            // Every block that reaches this point leaves SP, RA and S0 exactly as they were on
            // entry.
            Exit_1:
            // lw $ra, 0x14($sp)
            cpu.RA = m.ReadU32(cpu.SP + 20u);
            // lw $s0, 0x10($sp)
            cpu.S0 = m.ReadU32(cpu.SP + 16u);
            // jr $ra
            // addiu $sp, $sp, 0x18
            cpu.SP = cpu.SP + 24u;
            return;
            
            // This block initializes with 0x80180908. It works on the entity in S2 and compares it
            // with the word at S3+0.
            Func_801d7e60:
            // lui $a0, 0x8018
            cpu.A0 = 2149056512u;
            // addiu $a0, $a0, 0x908
            cpu.A0 = cpu.A0 + 2312u;
            // jal
            cpu.RA = 2149416560u;
            TE5_InitializeEntity(cpu, _memory);
            // lhu $v1, 0x16($s2)
            cpu.V1 = m.ReadU16(cpu.S2 + 22u);
            // lhu $a0, 0x30($s2)
            cpu.A0 = m.ReadU16(cpu.S2 + 48u);
            // ori $v0, $zero, 0x40
            cpu.V0 = 64u;
            // sb $v0, 0x6c($s2)
            m.WriteU8(cpu.S2 + 108u, (byte)cpu.V0);
            // ori $v0, $zero, 0x30
            cpu.V0 = 48u;
            // sb $v0, 0x18($s2)
            m.WriteU8(cpu.S2 + 24u, (byte)cpu.V0);
            // ori $v0, $zero, 0x8
            cpu.V0 = 8u;
            // sb $v0, 0x19($s2)
            m.WriteU8(cpu.S2 + 25u, (byte)cpu.V0);
            // lw $v0, 0x0($s2)
            cpu.V0 = m.ReadU32(cpu.S2);
            // sh $zero, 0x7c($s2)
            m.WriteU16(cpu.S2 + 124u, (ushort)0);
            // addu $v1, $v1, $a0
            cpu.V1 = cpu.V1 + cpu.A0;
            // sh $v1, 0x16($s2)
            m.WriteU16(cpu.S2 + 22u, (ushort)cpu.V1);
            // lw $v1, 0x0($s3)
            cpu.V1 = m.ReadU32(cpu.S3);
            // slt $v0, $v0, $v1
            cpu.V0 = (int)cpu.V0 < (int)cpu.V1 ? 1u : 0u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                // ori $v0, $zero, 0x1
                cpu.V0 = 1u;
                // When S2's signed word is not below S3's, +0x14 keeps its value and +0x7E gets
                // 0x800. Otherwise +0x14 is set to 1 and +0x7E is cleared.
                goto Label_17;
            }
            
            // ori $v0, $zero, 0x1
            cpu.V0 = 1u;
            // sh $v0, 0x14($s2)
            m.WriteU16(cpu.S2 + 20u, (ushort)cpu.V0);
            // sh $zero, 0x7e($s2)
            m.WriteU16(cpu.S2 + 126u, (ushort)0);
            goto Label_19;
            
            Label_17:
            // ori $v0, $zero, 0x800
            cpu.V0 = 2048u;
            // sh $v0, 0x7e($s2)
            m.WriteU16(cpu.S2 + 126u, (ushort)cpu.V0);
            
            // The function pointer stored at 0x8003C6B4 is called next, with A0 = 3 and A1 = 32.
            Label_19:
            // ori $a0, $zero, 0x3
            cpu.A0 = 3u;
            // lw $v1, 0x4($s2)
            cpu.V1 = m.ReadU32(cpu.S2 + 4u);
            // ori $v0, $zero, 0x10
            cpu.V0 = 16u;
            // sh $v0, 0x84($s2)
            m.WriteU16(cpu.S2 + 132u, (ushort)cpu.V0);
            // ori $v0, $zero, 0x4000
            cpu.V0 = 16384u;
            // sb $zero, 0x80($s2)
            m.WriteU8(cpu.S2 + 128u, (byte)0);
            // sw $v0, 0xc($s2)
            m.WriteU32(cpu.S2 + 12u, cpu.V0);
            // sw $v1, 0x8c($s2)
            m.WriteU32(cpu.S2 + 140u, cpu.V1);
            // lui $v0, 0x8004
            cpu.V0 = 2147745792u;
            // lw $v0, -0x394c($v0)
            cpu.V0 = m.ReadU32(cpu.V0 - 14668u);
            // ori $a1, $zero, 0x20
            cpu.A1 = 32u;
            // jalr $v0
            cpu.RA = 2149416700u;
            // Only the low halfword of the result is used, sign-extended into S1. Otherwise S0
            // becomes 0x80086A9C + 52 * S1, because ((3s) * 4 + s) * 4 = 52s. For example, S1 = 2
            // gives 0x80086B04.
            Dispatcher.Call(cpu, _memory, cpu.V0);
            // sll $v0, $v0, 16
            cpu.V0 = cpu.V0 << 16;
            // sra $s1, $v0, 16
            cpu.S1 = (uint)((int)cpu.V0 >> 16);
            // addiu $v0, $zero, -0x1
            cpu.V0 = uint.MaxValue;
            // beq $s1, $v0
            if (cpu.S1 == cpu.V0) {
                // sll $v0, $s1, 1
                cpu.V0 = cpu.S1 << 1;
                // 0xFFFF sign-extends to 0xFFFFFFFF, so a result of -1 matches uint.MaxValue here.
                goto Label_21;
            }
            
            // sll $v0, $s1, 1
            cpu.V0 = cpu.S1 << 1;
            // addu $v0, $v0, $s1
            cpu.V0 = cpu.V0 + cpu.S1;
            // sll $v0, $v0, 2
            cpu.V0 = cpu.V0 << 2;
            // addu $v0, $v0, $s1
            cpu.V0 = cpu.V0 + cpu.S1;
            // sll $v0, $v0, 2
            cpu.V0 = cpu.V0 << 2;
            // lui $v1, 0x8008
            cpu.V1 = 2148007936u;
            // addiu $v1, $v1, 0x6a9c
            cpu.V1 = cpu.V1 + 27292u;
            // addu $s0, $v0, $v1
            cpu.S0 = cpu.V0 + cpu.V1;
            // lw $v0, 0x34($s2)
            cpu.V0 = m.ReadU32(cpu.S2 + 52u);
            // lui $v1, 0x80
            cpu.V1 = 8388608u;
            // sw $s1, 0x64($s2)
            m.WriteU32(cpu.S2 + 100u, cpu.S1);
            // or $v0, $v0, $v1
            cpu.V0 = cpu.V0 | cpu.V1;
            // beqz $s0
            if (cpu.S0 == 0u) {
                // sw $v0, 0x34($s2)
                m.WriteU32(cpu.S2 + 52u, cpu.V0);
                func_801D925C(cpu, _memory);
                return;
            }
            
            // sw $v0, 0x34($s2)
            m.WriteU32(cpu.S2 + 52u, cpu.V0);
            // ori $v1, $zero, 0xff
            cpu.V1 = 255u;
            // ori $v0, $zero, 0x8
            cpu.V0 = 8u;
            // sb $zero, 0x2b($s0)
            m.WriteU8(cpu.S0 + 43u, (byte)0);
            // This walks a list linked through the word at +0. Every node gets +0x2B = 0, +0x25 =
            // 0xFF and +0x32 = 8. The first node's +0x2B is cleared before the loop and each later
            // node's just before the jump back, so none is skipped. Polling on each pass lets
            // pending interrupts be serviced.
            Label_20:
            Interrupts.Poll(cpu, _memory);
            // sb $v1, 0x25($s0)
            m.WriteU8(cpu.S0 + 37u, (byte)cpu.V1);
            // sh $v0, 0x32($s0)
            m.WriteU16(cpu.S0 + 50u, (ushort)cpu.V0);
            // lw $s0, 0x0($s0)
            cpu.S0 = m.ReadU32(cpu.S0);
            // beqz $s0
            if (cpu.S0 == 0u) {
                func_801D925C(cpu, _memory);
                return;
            }
            // sb $zero, 0x2b($s0)
            m.WriteU8(cpu.S0 + 43u, (byte)0);
            goto Label_20;
            
            // On a -1 result, the entity itself is passed to 0x801C16F0 before func_801D925C takes
            // over.
            Label_21:
            // or $a0, $s2, $zero
            cpu.A0 = cpu.S2;
            // jal 0x801c16f0
            cpu.RA = 2149416824u;
            Dispatcher.Call(cpu, _memory, 2149324528u);
            // All three exits of this block end in func_801D925C and return without Exit_1.
            func_801D925C(cpu, _memory);
            return;
            
            // This block animates with 0x801825F8 on the entity in S2.
            Func_801d7f80:
            // lui $a0, 0x8018
            cpu.A0 = 2149056512u;
            // addiu $a0, $a0, 0x25f8
            cpu.A0 = cpu.A0 + 9720u;
            // addu $a1, $zero, $s2
            cpu.A1 = cpu.S2;
            // jal
            cpu.RA = 2149416848u;
            TE5_AnimateEntity(cpu, _memory);
            // jal 0x801c19f0
            cpu.RA = 2149416856u;
            // FP keeps this result for the later test against 96. S7 keeps S3's halfword at +2
            // minus S2's.
            Dispatcher.Call(cpu, _memory, 2149325296u);
            // or $fp, $v0, $zero
            cpu.FP = cpu.V0;
            // sll $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 << 16);
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // lhu $a0, 0x2($s3)
            cpu.A0 = m.ReadU16(cpu.S3 + 2u);
            // lhu $v1, 0x2($s2)
            cpu.V1 = m.ReadU16(cpu.S2 + 2u);
            // slti $v0, $v0, 0x10
            cpu.V0 = (int)cpu.V0 < 16 ? 1u : 0u;
            // subu $a0, $a0, $v1
            cpu.A0 = cpu.A0 - cpu.V1;
            // bnez $v0
            if (cpu.V0 != 0u) {
                // or $s7, $a0, $zero
                cpu.S7 = cpu.A0;
                goto Block_21;
            }
            
            // or $s7, $a0, $zero
            cpu.S7 = cpu.A0;
            // sll $v0, $a0, 16
            cpu.V0 = (uint)((int)cpu.A0 << 16);
            // bltz $v0
            if ((int)cpu.V0 < 0) {
                // lhu $v0, 0x14($s2)
                cpu.V0 = m.ReadU16(cpu.S2 + 20u);
                // bnez $v0
                if (cpu.V0 != 0u) {
                    goto Block_21;
                }
                goto Label_22;
            }
            
            // lhu $v0, 0x14($s2)
            cpu.V0 = m.ReadU16(cpu.S2 + 20u);
            // bnez $v0
            if (cpu.V0 != 0u) {
                goto Label_22;
            }
            
            // Block_21 runs in three cases: when the result is below 16, when the +2 difference is
            // negative and +0x14 is set, or when the difference is non-negative and +0x14 is
            // clear.
            Block_21:
            // ori $a0, $zero, 0x2
            cpu.A0 = 2u;
            // jal 0x801c2584
            cpu.RA = 2149416952u;
            func_801C2584(cpu, _memory);
            
            // When bit 0x100 of the halfword at +2 is set, the countdown and spawn logic are
            // skipped entirely.
            Label_22:
            // lhu $v0, 0x2($s2)
            cpu.V0 = m.ReadU16(cpu.S2 + 2u);
            // andi $v0, $v0, 0x100
            cpu.V0 = cpu.V0 & 256u;
            // bnez $v0
            if (cpu.V0 != 0u) {
                goto Label_23;
            }
            
            // lhu $v0, 0x84($s2)
            cpu.V0 = m.ReadU16(cpu.S2 + 132u);
            // addiu $v0, $v0, -0x1
            cpu.V0 = cpu.V0 + 4294967295u;
            // sh $v0, 0x84($s2)
            m.WriteU16(cpu.S2 + 132u, (ushort)cpu.V0);
            // sll $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 << 16);
            // bnez $v0
            if (cpu.V0 != 0u) {
                // sll $v0, $fp, 16
                cpu.V0 = (uint)((int)cpu.FP << 16);
                // Once the countdown at +0x84 reaches zero, state 5 is set in any of these cases:
                // FP is 96 or more, func_801C1A2C returns 64 or more, or rand() & 3 is zero (one
                // chance in four).
                goto Label_23;
            }
            
            // sll $v0, $fp, 16
            cpu.V0 = (uint)((int)cpu.FP << 16);
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // slti $v0, $v0, 0x60
            cpu.V0 = (int)cpu.V0 < 96 ? 1u : 0u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                // ori $v0, $zero, 0x5
                cpu.V0 = 5u;
                goto Label_27;
            }
            
            // ori $v0, $zero, 0x5
            cpu.V0 = 5u;
            // jal 0x801c1a2c
            cpu.RA = 2149417024u;
            func_801C1A2C(cpu, _memory);
            // slti $v0, $v0, 0x40
            cpu.V0 = (int)cpu.V0 < 64 ? 1u : 0u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                // ori $v0, $zero, 0x5
                cpu.V0 = 5u;
                goto Label_27;
            }
            
            // ori $v0, $zero, 0x5
            cpu.V0 = 5u;
            // jal rand
            cpu.RA = 2149417044u;
            SoTN_main.rand(cpu, _memory);
            // andi $v0, $v0, 0x3
            cpu.V0 = cpu.V0 & 3u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                // ori $s6, $zero, 0xa0
                cpu.S6 = 160u;
                // ori $v0, $zero, 0x5
                cpu.V0 = 5u;
                // Only the other three outcomes of rand() go on to look for free slots.
                goto Label_27;
            }
            
            // ori $s6, $zero, 0xa0
            cpu.S6 = 160u;
            // lui $s3, 0x8008
            cpu.S3 = 2148007936u;
            // addiu $s3, $s3, -0x5bf8
            cpu.S3 = cpu.S3 - 23544u;
            // addiu $v1, $s3, 0x1780
            cpu.V1 = cpu.S3 + 6016u;
            // sltu $v0, $s3, $v1
            cpu.V0 = cpu.S3 < cpu.V1 ? 1u : 0u;
            // beqz $v0
            if (cpu.V0 == 0u) {
                // or $s0, $zero, $zero
                cpu.S0 = 0u;
                goto Label_31;
            }
            
            // or $s0, $zero, $zero
            cpu.S0 = 0u;
            // or $s1, $v1, $zero
            cpu.S1 = cpu.V1;
            // This scans 6016 bytes in 188-byte steps, which is 32 slots starting at 0x8007A408. A
            // slot is free when its halfword at +0x26 is zero. S6 holds 160 plus the slot index
            // and advances for every slot; S0 counts only the free ones.
            Label_28:
            Interrupts.Poll(cpu, _memory);
            // lhu $v0, 0x26($s3)
            cpu.V0 = m.ReadU16(cpu.S3 + 38u);
            // bnez $v0
            if (cpu.V0 != 0u) {
                goto Label_30;
            }
            
            // or $a0, $s3, $zero
            cpu.A0 = cpu.S3;
            // jal 0x801c16f0
            cpu.RA = 2149417108u;
            Dispatcher.Call(cpu, _memory, 2149324528u);
            // or $v0, $s0, $zero
            cpu.V0 = cpu.S0;
            // addiu $v1, $v0, 0x1
            cpu.V1 = cpu.V0 + 1u;
            // or $s0, $v1, $zero
            cpu.S0 = cpu.V1;
            // sll $v0, $v0, 16
            cpu.V0 = cpu.V0 << 16;
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // addu $v0, $s2, $v0
            cpu.V0 = cpu.S2 + cpu.V0;
            // sll $v1, $v1, 16
            cpu.V1 = cpu.V1 << 16;
            // sra $v1, $v1, 16
            cpu.V1 = (uint)((int)cpu.V1 >> 16);
            // slti $v1, $v1, 0x8
            cpu.V1 = (int)cpu.V1 < 8 ? 1u : 0u;
            // beqz $v1
            if (cpu.V1 == 0u) {
                // sb $s6, 0xa0($v0)
                m.WriteU8(cpu.V0 + 160u, (byte)cpu.S6);
                // Finding the eighth free slot ends the scan with S0 = 8.
                goto Label_31;
            }
            // sb $s6, 0xa0($v0)
            m.WriteU8(cpu.V0 + 160u, (byte)cpu.S6);
            
            Label_30:
            // addiu $s3, $s3, 0xbc
            cpu.S3 = cpu.S3 + 188u;
            // sltu $v0, $s3, $s1
            cpu.V0 = cpu.S3 < cpu.S1 ? 1u : 0u;
            // bnez $v0
            if (cpu.V0 != 0u) {
                // addiu $s6, $s6, 0x1
                cpu.S6 = cpu.S6 + 1u;
                goto Label_28;
            }
            
            // addiu $s6, $s6, 0x1
            cpu.S6 = cpu.S6 + 1u;
            // With fewer than 8 free slots the state becomes 5 and nothing is spawned. The slots
            // found were still passed to 0x801C16F0 and recorded at +0xA0.
            Label_31:
            // sll $v0, $s0, 16
            cpu.V0 = (uint)((int)cpu.S0 << 16);
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // ori $v1, $zero, 0x8
            cpu.V1 = 8u;
            // bne $v0, $v1
            if (cpu.V0 != cpu.V1) {
                // ori $v0, $zero, 0x5
                cpu.V0 = 5u;
                goto Label_27;
            }
            
            // ori $v0, $zero, 0x5
            cpu.V0 = 5u;
            // or $s1, $zero, $zero
            cpu.S1 = 0u;
            // lui $s0, 0x8007
            cpu.S0 = 2147942400u;
            // addiu $s0, $s0, 0x2e88
            cpu.S0 = cpu.S0 + 11912u;
            // Each recorded byte is 160 plus a slot index. Since 0x80072E88 + 160 * 188 =
            // 0x8007A408, the scan start, this loop reaches the same slots found free. The shifts
            // compute ((3b << 4) - b) << 2 = 188b, so byte 163 gives 0x8007A63C, which is slot 3.
            Label_33:
            Interrupts.Poll(cpu, _memory);
            // sll $v0, $s1, 16
            cpu.V0 = (uint)((int)cpu.S1 << 16);
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // addu $v0, $s2, $v0
            cpu.V0 = cpu.S2 + cpu.V0;
            // lbu $v1, 0xa0($v0)
            cpu.V1 = m.ReadU8(cpu.V0 + 160u);
            // ori $a0, $zero, 0x3b
            cpu.A0 = 59u;
            // sll $v0, $v1, 1
            cpu.V0 = (uint)((int)cpu.V1 << 1);
            // addu $v0, $v0, $v1
            cpu.V0 = cpu.V0 + cpu.V1;
            // sll $v0, $v0, 4
            cpu.V0 = (uint)((int)cpu.V0 << 4);
            // subu $v0, $v0, $v1
            cpu.V0 = cpu.V0 - cpu.V1;
            // sll $v0, $v0, 2
            cpu.V0 = (uint)((int)cpu.V0 << 2);
            // addu $s3, $v0, $s0
            cpu.S3 = cpu.V0 + cpu.S0;
            // or $a1, $zero, $s3
            cpu.A1 = cpu.S3;
            // jal
            cpu.RA = 2149417252u;
            // Each spawn passes A0 = 59 and A1 = the slot, and afterwards the slot's +0x46 is
            // cleared.
            TE5_CreateEntityFromCurrentEntity(cpu, _memory);
            // addiu $v0, $s1, 0x1
            cpu.V0 = cpu.S1 + 1u;
            // sll $v0, $v0, 16
            cpu.S1 = cpu.V0;
            // S1 must take the incremented count before V0 is sign-extended for the bound test.
            cpu.V0 = (uint)((int)cpu.V0 << 16);
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // slti $v0, $v0, 0x8
            cpu.V0 = (int)cpu.V0 < 8 ? 1u : 0u;
            // bnez $v0
            if (cpu.V0 != 0u) {
                // sb $zero, 0x46($s3)
                m.WriteU8(cpu.S3 + 70u, (byte)0);
                goto Label_33;
            }
            
            // sb $zero, 0x46($s3)
            m.WriteU8(cpu.S3 + 70u, (byte)0);
            // ori $a0, $zero, 0x3
            cpu.A0 = 3u;
            // jal 0x801c2584
            cpu.RA = 2149417288u;
            // After all 8 spawns, +0x98 is cleared and the state at +0x2C stays unchanged.
            func_801C2584(cpu, _memory);
            // sh $zero, 0x98($s2)
            m.WriteU16(cpu.S2 + 152u, (ushort)0);
            goto Label_32;
            
            Label_27:
            // sh $v0, 0x2c($s2)
            m.WriteU16(cpu.S2 + 44u, (ushort)cpu.V0);
            Label_32:
            // sh $zero, 0x8a($s2)
            m.WriteU16(cpu.S2 + 138u, (ushort)0);
            
            // A0 carries the +2 difference in its upper halfword. The method returns without
            // Exit_1.
            Label_23:
            // sll $a0, $s7, 16
            cpu.A0 = (uint)((int)cpu.S7 << 16);
            // j 0x801d8240
            func_801D8240(cpu, _memory);
            return;
            
            // This block animates with 0x80182634. A sign-extended result of 16 or less goes to
            // func_801D822C.
            Func_801d8164:
            // lui $a0, 0x8018
            cpu.A0 = 2149056512u;
            // addiu $a0, $a0, 0x2634
            cpu.A0 = cpu.A0 + 9780u;
            // addu $a1, $zero, $s2
            cpu.A1 = cpu.S2;
            // jal
            cpu.RA = 2149417332u;
            TE5_AnimateEntity(cpu, _memory);
            // jal 0x801c19f0
            cpu.RA = 2149417340u;
            Dispatcher.Call(cpu, _memory, 2149325296u);
            // sll $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 << 16);
            // sra $v0, $v0, 16
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // slti $v0, $v0, 0x11
            cpu.V0 = (int)cpu.V0 < 17 ? 1u : 0u;
            // bnez $v0
            if (cpu.V0 != 0u) {
                // j 0x801d822c
                func_801D822C(cpu, _memory);
                return;
            }
            
            // lhu $v0, 0x2($s2)
            cpu.V0 = m.ReadU16(cpu.S2 + 2u);
            // lhu $v1, 0x2($s3)
            cpu.V1 = m.ReadU16(cpu.S3 + 2u);
            // lhu $a0, 0x14($s2)
            cpu.A0 = m.ReadU16(cpu.S2 + 20u);
            // j 0x801d81a0
            Dispatcher.Call(cpu, _memory, 2149417376u);
            // V0, V1 and A0 are loaded as inputs for the code at 0x801D81A0, which runs through
            // the dispatcher.
            return;
        }
    }
}
