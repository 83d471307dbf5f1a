#pragma warning disable CS0108, CS0109

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Per-call step machine for the entity passed in A0. Step 0 sets up a chain of blocks,
        /// steps 1 and 2 configure drawing and spawn the block at +188, step 3 fades two node
        /// chains, steps 3 and 4 animate the shape, step 5 waits, and step 6 removes the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0930(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 152-byte frame holds RA and S0 to S5 from +120 up. SP+16 to +119 is scratch for
            // the rectangle and the 92-byte copy.
            c.SP = (c.SP - 152u);
            mem.WriteU32(c.SP + 128u, c.S2);  // sw $s2, 128($sp)
            // S2 holds the entity for the whole call, and the bare offsets below are relative to
            // it unless they are based on S1.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 144u, c.RA);  // sw $ra, 144($sp)
            mem.WriteU32(c.SP + 140u, c.S5);  // sw $s5, 140($sp)
            mem.WriteU32(c.SP + 136u, c.S4);  // sw $s4, 136($sp)
            mem.WriteU32(c.SP + 132u, c.S3);  // sw $s3, 132($sp)
            mem.WriteU32(c.SP + 124u, c.S1);  // sw $s1, 124($sp)
            mem.WriteU32(c.SP + 120u, c.S0);  // sw $s0, 120($sp)
            // The step at +44 selects this call's work. Values 7 and above only restore registers
            // and return.
            c.V1 = mem.ReadU16(c.S2 + 44u);  // lhu $v1, 44($s2)
            c.V0 = (c.V1 < 7u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.V1 << 2);
                goto L35;
            }
            c.V0 = (uint)((int)c.V1 << 2);
            c.At = 2149253120u;
            c.At = (c.At + c.V0);
            c.V0 = mem.ReadU32((c.At - 27480u));
            // Each of steps 0 to 6 has a 4-byte entry. Known entries map to labels here, and an
            // entry matching none is called through the dispatcher instead.
            switch (c.V0)
            {
                case 2149255552u: goto L0;
                case 2149256132u: goto L9;
                case 2149256408u: goto L13;
                case 2149256752u: goto L16;
                case 2149257560u: goto L24;
                case 2149258020u: goto L32;
                case 2149258068u: goto L34;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 1740u);
            c.RA = 2149255568u;
            BO0_InitializeEntity(c, m);
            c.A2 = 4160684032u;  // lui $a2, 0xf800
            c.A2 = (c.A2 | 65535u);
            c.A0 = 4u;
            c.V0 = mem.ReadU8(c.S2 + 24u);  // lbu $v0, 24($s2)
            c.V1 = mem.ReadU32(c.S2 + 52u);  // lw $v1, 52($s2)
            mem.WriteU16(c.S2 + 60u, (ushort)0);  // sh $zero, 60($s2)
            mem.WriteU16(c.S2 + 86u, (ushort)0);  // sh $zero, 86($s2)
            c.V0 = (c.V0 | 48u);
            // A2 is 0xF800FFFF, so this clears bits 16 to 26 of the flags at +52. Bit 23 is set
            // once the index is valid, and step 2 sets bit 27.
            c.V1 = (c.V1 & c.A2);
            mem.WriteU8(c.S2 + 24u, (byte)c.V0);  // sb $v0, 24($s2)
            mem.WriteU32(c.S2 + 52u, c.V1);  // sw $v1, 52($s2)
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32((c.V1 - 14408u));
            c.V0 = 1u;
            c.At = 2149384192u;
            // This global is set to 1 here and cleared in step 6, just before the entity destroys
            // itself.
            mem.WriteU32((c.At - 6736u), c.V0);
            c.A1 = 68u;
            c.RA = 2149255640u;
            Dispatcher.Call(c, m, c.V1);
            // The result is taken as a signed 16-bit index. On -1 the step is left at 0 and a
            // message is printed, so a later call retries.
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S0 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 << 1);
                goto L8;
            }
            // The index is multiplied by 52 through shifts and adds: 3i, then 12i, 13i and 52i.
            // Index 5 gives offset 260 into the array at V1.
            c.V0 = (uint)((int)c.S0 << 1);
            c.V0 = (c.V0 + c.S0);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = (c.V0 + c.S0);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (c.V1 + 28652u);
            c.S1 = (c.V0 + c.V1);
            c.V0 = mem.ReadU32(c.S2 + 52u);  // lw $v0, 52($s2)
            c.V1 = 8388608u;
            mem.WriteU32(c.S2 + 100u, c.S0);  // sw $s0, 100($s2)
            mem.WriteU32(c.S2 + 132u, c.S1);  // sw $s1, 132($s2)
            c.V0 = (c.V0 | c.V1);
            mem.WriteU32(c.S2 + 52u, c.V0);  // sw $v0, 52($s2)
            c.V0 = 272u;
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);  // sh $v0, 26($s1)
            c.V0 = mem.ReadU16(c.S2 + 20u);  // lhu $v0, 20($s2)
            // The halfword at +20 decides which side gets 0 and which gets 127 or 128 in the byte
            // pairs at 12/36 and 24/48. It also shifts the x span: nonzero gives x-68..x+60 and
            // zero gives x-60..x+68, both 128 wide. With x = 200 that is 132..260 or 140..268.
            if (c.V0 != 0u)
            {
                c.V0 = 127u;
                goto L1;
            }
            // The nonzero path keeps 127. This path replaces it with 128 before the writes, and
            // both paths reach L2 with V0 = 128.
            c.V0 = 127u;
            c.V0 = 128u;
            mem.WriteU8(c.S1 + 36u, (byte)0);  // sb $zero, 36($s1)
            mem.WriteU8(c.S1 + 12u, (byte)0);  // sb $zero, 12($s1)
            mem.WriteU8(c.S1 + 48u, (byte)c.V0);  // sb $v0, 48($s1)
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);  // sb $v0, 24($s1)
            goto L2;
            L1:
            mem.WriteU8(c.S1 + 48u, (byte)0);  // sb $zero, 48($s1)
            mem.WriteU8(c.S1 + 24u, (byte)0);  // sb $zero, 24($s1)
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);  // sb $v0, 36($s1)
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);  // sb $v0, 12($s1)
            c.V0 = 128u;
            L2:
            mem.WriteU8(c.S1 + 25u, (byte)0);  // sb $zero, 25($s1)
            mem.WriteU8(c.S1 + 13u, (byte)0);  // sb $zero, 13($s1)
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);  // sb $v0, 49($s1)
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);  // sb $v0, 37($s1)
            c.V0 = mem.ReadU16(c.S2 + 20u);  // lhu $v0, 20($s2)
            if (c.V0 == 0u) goto L3;
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.V0 = (c.V0 - 68u);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);  // sh $v0, 32($s1)
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);  // sh $v0, 8($s1)
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.V0 = (c.V0 + 60u);
            goto L4;
            L3:
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.V0 = (c.V0 - 60u);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);  // sh $v0, 32($s1)
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);  // sh $v0, 8($s1)
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.V0 = (c.V0 + 68u);
            L4:
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);  // sh $v0, 44($s1)
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);  // sh $v0, 20($s1)
            // The y span runs from y-112 to y+16, which is 128 tall; y = 200 gives 88..216.
            c.V0 = mem.ReadU16(c.S2 + 6u);  // lhu $v0, 6($s2)
            c.V0 = (c.V0 - 112u);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);  // sh $v0, 22($s1)
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);  // sh $v0, 10($s1)
            c.V1 = mem.ReadU16(c.S2 + 6u);  // lhu $v1, 6($s2)
            c.V0 = 10u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);  // sh $v0, 50($s1)
            c.V0 = 224u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);  // sh $v0, 38($s1)
            c.V1 = (c.V1 + 16u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);  // sh $v1, 46($s1)
            mem.WriteU16(c.S1 + 34u, (ushort)c.V1);  // sh $v1, 34($s1)
            // Each block begins with a 32-bit link to the next, and a zero link ends the chain.
            // The node after the head is kept at +136 and the third after it at +124.
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            c.S5 = 2147745792u;
            c.S5 = (c.S5 - 14340u);
            mem.WriteU32(c.S2 + 136u, c.S1);  // sw $s1, 136($s2)
            c.V0 = mem.ReadU32(c.S5);
            c.A0 = c.S1;
            c.RA = 2149255968u;
            Dispatcher.Call(c, m, c.V0);
            // If the first check returns 0, the block is released by the index in S0 and the step
            // goes back to 0, so setup is retried on a later call.
            if (c.V0 == 0u)
            {
                c.S4 = 7u;
                goto L5;
            }
            c.S4 = 7u;
            c.S3 = 8u;
            mem.WriteU8(c.S1 + 7u, (byte)c.S4);  // sb $s4, 7($s1)
            mem.WriteU16(c.S1 + 50u, (ushort)c.S3);  // sh $s3, 50($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            c.V0 = mem.ReadU32(c.S5);
            c.A0 = c.S1;
            c.RA = 2149256008u;
            Dispatcher.Call(c, m, c.V0);
            // This test is on the link itself, so a null node here also takes the release path.
            if (c.S1 != 0u) goto L6;
            L5:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14412u));  // lw $v0, -14412($v0)
            c.A0 = c.S0;
            c.RA = 2149256036u;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU16(c.S2 + 44u, (ushort)0);  // sh $zero, 44($s2)
            goto L35;
            L6:
            mem.WriteU8(c.S1 + 7u, (byte)c.S4);  // sb $s4, 7($s1)
            mem.WriteU16(c.S1 + 50u, (ushort)c.S3);  // sh $s3, 50($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            if (c.S1 == 0u)
            {
                mem.WriteU32(c.S2 + 124u, c.S1);  // sw $s1, 124($s2)
                goto L9;
            }
            mem.WriteU32(c.S2 + 124u, c.S1);  // sw $s1, 124($s2)
            c.V1 = 208u;
            c.V0 = 8u;
            // Every node from the one saved at +124 to the end of the chain gets 208 at +38 and 8
            // at +50.
            L7:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S1 + 38u, (ushort)c.V1);  // sh $v1, 38($s1)
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);  // sh $v0, 50($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            if (c.S1 == 0u)
            {
                c.A3 = c.SP + 24u;
                goto L10;
            }
            c.A3 = c.SP + 24u;
            goto L7;
            L8:
            c.A0 = 2149253120u;  // lui $a0, 0x801b
            c.A0 = (c.A0 - 27512u);
            mem.WriteU16(c.S2 + 44u, (ushort)0);  // sh $zero, 44($s2)
            c.RA = 2149256124u;
            SoTN_main.FntPrint(c, m);
            goto L35;
            L9:
            c.A3 = c.SP + 24u;
            L10:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((c.V0 - 15492u));  // lw $v0, -15492($v0)
            c.S1 = mem.ReadU32(c.S2 + 136u);  // lw $s1, 136($s2)
            c.A2 = (c.V0 + 4u);
            c.T0 = (c.V0 + 84u);
            L11:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);  // lw $v0, 0($a2)
            c.V1 = mem.ReadU32(c.A2 + 4u);  // lw $v1, 4($a2)
            c.A0 = mem.ReadU32(c.A2 + 8u);  // lw $a0, 8($a2)
            c.A1 = mem.ReadU32(c.A2 + 12u);  // lw $a1, 12($a2)
            mem.WriteU32(c.A3, c.V0);  // sw $v0, 0($a3)
            mem.WriteU32(c.A3 + 4u, c.V1);  // sw $v1, 4($a3)
            mem.WriteU32(c.A3 + 8u, c.A0);  // sw $a0, 8($a3)
            mem.WriteU32(c.A3 + 12u, c.A1);  // sw $a1, 12($a3)
            c.A2 = (c.A2 + 16u);
            if (c.A2 == c.T0) goto L12;
            c.A3 = (c.A3 + 16u);
            goto L11;
            L12:
            c.A3 = (c.A3 + 16u);
            c.V0 = mem.ReadU32(c.A2);  // lw $v0, 0($a2)
            c.V1 = mem.ReadU32(c.A2 + 4u);  // lw $v1, 4($a2)
            c.A0 = mem.ReadU32(c.A2 + 8u);  // lw $a0, 8($a2)
            mem.WriteU32(c.A3, c.V0);  // sw $v0, 0($a3)
            mem.WriteU32(c.A3 + 4u, c.V1);  // sw $v1, 4($a3)
            mem.WriteU32(c.A3 + 8u, c.A0);  // sw $a0, 8($a3)
            c.V0 = 1u;
            c.V1 = 256u;
            mem.WriteU8(c.SP + 48u, (byte)c.V0);  // sb $v0, 48($sp)
            c.V0 = 127u;
            mem.WriteU16(c.SP + 16u, (ushort)0);  // sh $zero, 16($sp)
            mem.WriteU16(c.SP + 18u, (ushort)c.V1);  // sh $v1, 18($sp)
            mem.WriteU16(c.SP + 20u, (ushort)c.V0);  // sh $v0, 20($sp)
            mem.WriteU16(c.SP + 22u, (ushort)c.V1);  // sh $v1, 22($sp)
            // The word-left/right pairs copy the 8 bytes built at SP+16 (halfwords 0, 256, 127,
            // 256) over the first 8 bytes of the copy without needing word alignment.
            c.V0 = mem.ReadWordLeft(c.V0, c.SP + 19u);  // lwl $v0, 19($sp)
            c.V0 = mem.ReadWordRight(c.V0, c.SP + 16u);  // lwr $v0, 16($sp)
            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 23u);  // lwl $v1, 23($sp)
            c.V1 = mem.ReadWordRight(c.V1, c.SP + 20u);  // lwr $v1, 20($sp)
            mem.WriteWordLeft(c.SP + 27u, c.V0);  // swl $v0, 27($sp)
            mem.WriteWordRight(c.SP + 24u, c.V0);  // swr $v0, 24($sp)
            mem.WriteWordLeft(c.SP + 31u, c.V1);  // swl $v1, 31($sp)
            mem.WriteWordRight(c.SP + 28u, c.V1);  // swr $v1, 28($sp)
            mem.WriteU16(c.SP + 32u, (ushort)0);  // sh $zero, 32($sp)
            mem.WriteU16(c.SP + 34u, (ushort)0);  // sh $zero, 34($sp)
            // The destination given to SetDrawEnv is the word at +16 of the node saved at +136.
            c.A0 = mem.ReadU32(c.S1 + 16u);  // lw $a0, 16($s1)
            c.A1 = c.SP + 24u;
            c.RA = 2149256308u;
            SoTN_main.SetDrawEnv(c, m);
            // S0 is the block at +188. It is cleared by DestroyEntity_bo0, then passed with 51 and
            // this entity to the dispatcher call. The writes at +190, +194 and +236 are its
            // offsets 2, 6 and 48, and they come after both calls, so they replace whatever those
            // calls left there.
            c.S0 = c.S2 + 188u;
            c.A0 = c.S0;
            c.V0 = 203u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);  // sh $v0, 38($s1)
            mem.WriteU16(c.S1 + 50u, (ushort)0);  // sh $zero, 50($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            c.V0 = 212u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);  // sh $v0, 38($s1)
            c.V0 = 2048u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);  // sh $v0, 50($s1)
            c.RA = 2149256352u;
            DestroyEntity_bo0(c, m);
            c.A0 = 51u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149256368u;
            Dispatcher.Call(c, m, 2149312456u);
            c.V0 = 64u;
            mem.WriteU16(c.S2 + 190u, (ushort)c.V0);  // sh $v0, 190($s2)
            c.V0 = 492u;
            mem.WriteU16(c.S2 + 194u, (ushort)c.V0);  // sh $v0, 194($s2)
            // This adds one to the stored step instead of writing a fixed value, so both the
            // step-0 fall-through and step 1 advance by one.
            c.V0 = mem.ReadU16(c.S2 + 44u);  // lhu $v0, 44($s2)
            c.V1 = mem.ReadU16(c.S2 + 20u);  // lhu $v1, 20($s2)
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S2 + 236u, (ushort)c.V1);  // sh $v1, 236($s2)
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);  // sh $v0, 44($s2)
            goto L35;
            L13:
            c.RA = 2149256416u;
            func_801B053C(c, m);
            c.A3 = c.SP + 24u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((c.V0 - 15492u));  // lw $v0, -15492($v0)
            c.S1 = mem.ReadU32(c.S2 + 136u);  // lw $s1, 136($s2)
            c.A2 = (c.V0 + 4u);
            c.T1 = (c.V0 + 84u);
            // This is read before the copy loop because the loop reuses A0 through A3 and T1, so
            // T0 carries the SetDrawEnv destination across it.
            c.T0 = mem.ReadU32(c.S1 + 16u);  // lw $t0, 16($s1)
            L14:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);  // lw $v0, 0($a2)
            c.V1 = mem.ReadU32(c.A2 + 4u);  // lw $v1, 4($a2)
            c.A0 = mem.ReadU32(c.A2 + 8u);  // lw $a0, 8($a2)
            c.A1 = mem.ReadU32(c.A2 + 12u);  // lw $a1, 12($a2)
            mem.WriteU32(c.A3, c.V0);  // sw $v0, 0($a3)
            mem.WriteU32(c.A3 + 4u, c.V1);  // sw $v1, 4($a3)
            mem.WriteU32(c.A3 + 8u, c.A0);  // sw $a0, 8($a3)
            mem.WriteU32(c.A3 + 12u, c.A1);  // sw $a1, 12($a3)
            c.A2 = (c.A2 + 16u);
            if (c.A2 == c.T1) goto L15;
            c.A3 = (c.A3 + 16u);
            goto L14;
            L15:
            c.A3 = (c.A3 + 16u);
            c.V0 = mem.ReadU32(c.A2);  // lw $v0, 0($a2)
            c.V1 = mem.ReadU32(c.A2 + 4u);  // lw $v1, 4($a2)
            c.A0 = mem.ReadU32(c.A2 + 8u);  // lw $a0, 8($a2)
            mem.WriteU32(c.A3, c.V0);  // sw $v0, 0($a3)
            mem.WriteU32(c.A3 + 4u, c.V1);  // sw $v1, 4($a3)
            mem.WriteU32(c.A3 + 8u, c.A0);  // sw $a0, 8($a3)
            c.V0 = 1u;
            mem.WriteU8(c.SP + 48u, (byte)c.V0);  // sb $v0, 48($sp)
            c.V0 = 256u;
            c.S0 = 128u;
            mem.WriteU8(c.SP + 46u, (byte)0);  // sb $zero, 46($sp)
            mem.WriteU16(c.SP + 16u, (ushort)0);  // sh $zero, 16($sp)
            mem.WriteU16(c.SP + 18u, (ushort)c.V0);  // sh $v0, 18($sp)
            mem.WriteU16(c.SP + 20u, (ushort)c.S0);  // sh $s0, 20($sp)
            mem.WriteU16(c.SP + 22u, (ushort)c.S0);  // sh $s0, 22($sp)
            // This is the same patch as step 1, but with halfwords 0, 256, 128, 128, byte 46
            // cleared and SP+34 set to 256.
            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 19u);  // lwl $v1, 19($sp)
            c.V1 = mem.ReadWordRight(c.V1, c.SP + 16u);  // lwr $v1, 16($sp)
            c.A0 = mem.ReadWordLeft(c.A0, c.SP + 23u);  // lwl $a0, 23($sp)
            c.A0 = mem.ReadWordRight(c.A0, c.SP + 20u);  // lwr $a0, 20($sp)
            mem.WriteWordLeft(c.SP + 27u, c.V1);  // swl $v1, 27($sp)
            mem.WriteWordRight(c.SP + 24u, c.V1);  // swr $v1, 24($sp)
            mem.WriteWordLeft(c.SP + 31u, c.A0);  // swl $a0, 31($sp)
            mem.WriteWordRight(c.SP + 28u, c.A0);  // swr $a0, 28($sp)
            c.A0 = c.T0;
            c.A1 = c.SP + 24u;
            mem.WriteU16(c.SP + 32u, (ushort)0);  // sh $zero, 32($sp)
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);  // sh $v0, 34($sp)
            c.RA = 2149256600u;
            SoTN_main.SetDrawEnv(c, m);
            c.V0 = 207u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);  // sh $v0, 38($s1)
            mem.WriteU16(c.S1 + 50u, (ushort)0);  // sh $zero, 50($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            c.V0 = 209u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);  // sh $v0, 38($s1)
            c.V0 = 2048u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);  // sh $v0, 50($s1)
            c.S1 = mem.ReadU32(c.S2 + 132u);  // lw $s1, 132($s2)
            c.V0 = 160u;
            mem.WriteU16(c.S2 + 86u, (ushort)0);  // sh $zero, 86($s2)
            mem.WriteU16(c.S2 + 36u, (ushort)c.V0);  // sh $v0, 36($s2)
            c.V0 = mem.ReadU16(c.S1 + 8u);  // lhu $v0, 8($s1)
            c.V0 = (c.V0 + 64u);
            // This recentres the entity from the first block: y+112 undoes the y-112 used in step
            // 0, and x becomes the left edge plus 64.
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);  // sh $v0, 2($s2)
            c.V0 = mem.ReadU32(c.S2 + 52u);  // lw $v0, 52($s2)
            c.V1 = mem.ReadU16(c.S1 + 10u);  // lhu $v1, 10($s1)
            c.A0 = 134217728u;
            // The fade counter at +142 starts at 128. +140 starts at 0x8000, stored from
            // 0xFFFF8000, whose high byte is 128.
            mem.WriteU16(c.S2 + 142u, (ushort)c.S0);  // sh $s0, 142($s2)
            c.V0 = (c.V0 | c.A0);
            mem.WriteU32(c.S2 + 52u, c.V0);  // sw $v0, 52($s2)
            c.V0 = 4294934528u;
            c.V1 = (c.V1 + 112u);
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);  // sh $v0, 140($s2)
            mem.WriteU16(c.S2 + 6u, (ushort)c.V1);  // sh $v1, 6($s2)
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU16((c.V0 + 4476u));  // lhu $v0, 4476($v0)
            mem.WriteU16(c.S2 + 80u, (ushort)0);  // sh $zero, 80($s2)
            mem.WriteU16(c.S2 + 46u, (ushort)0);  // sh $zero, 46($s2)
            // +144 takes entry 0 of the countdown table, while the table index at +80 and the
            // sub-state at +46 start at 0.
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);  // sh $v0, 144($s2)
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14372u));  // lw $v0, -14372($v0)
            c.A0 = 2073u;
            c.RA = 2149256744u;
            // Cue 2073 goes through the same slot as the repeating cue, and the step then advances
            // via L33.
            Dispatcher.Call(c, m, c.V0);
            goto L33;
            L16:
            c.S1 = mem.ReadU32(c.S2 + 132u);  // lw $s1, 132($s2)
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);  // sh $v0, 50($s1)
            // This call only happens while the fade counter is still positive.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 142u);  // lh $v0, 142($s2)
            if ((int)c.V0 <= 0) goto L17;
            c.RA = 2149256788u;
            Dispatcher.Call(c, m, 2149255308u);
            L17:
            c.V0 = mem.ReadU16(c.S2 + 140u);  // lhu $v0, 140($s2)
            // The level is the high byte of +140, capped at 128. Step 2 stores 0x8000 there, which
            // gives exactly 128 on the first step-3 call.
            c.T2 = (uint)((int)c.V0 >> 8);
            c.V0 = (c.T2 < 129u) ? 1u : 0u;
            if (c.V0 == 0u) goto L18;
            c.T1 = 64u;
            goto L19;
            L18:
            c.T1 = 64u;
            c.T2 = 128u;
            L19:
            c.S1 = mem.ReadU32(c.S2 + 124u);  // lw $s1, 124($s2)
            c.T0 = 112u;
            c.A3 = 2149384192u;
            c.A3 = (c.A3 - 10524u);
            c.A2 = 2149056512u;
            c.A2 = (c.A2 + 4092u);
            c.T3 = 0u;
            L20:
            Interrupts.Poll(c, m);
            // Each index byte picks an 8-byte entry of the table at A3. Its signed halfwords at +2
            // and +6 are added to 64 and 112 to give one corner. Each node takes four index bytes,
            // so the 26 nodes here read 104 bytes.
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);  // sh $v0, 8($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            c.A2 = (c.A2 + 1u);
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);  // sh $v0, 10($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);  // sh $v0, 20($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            c.A2 = (c.A2 + 1u);
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);  // sh $v0, 22($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);  // sh $v0, 32($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            c.A2 = (c.A2 + 1u);
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);  // sh $v0, 34($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);  // sh $v0, 44($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.T3 = (c.T3 + 1u);
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            // The level goes into bytes 4 to 6, then that whole word is copied to +16, +28 and
            // +40, so all four corners carry the same value. Byte 7 travels along with it.
            mem.WriteU8(c.S1 + 6u, (byte)c.T2);  // sb $t2, 6($s1)
            mem.WriteU8(c.S1 + 5u, (byte)c.T2);  // sb $t2, 5($s1)
            mem.WriteU8(c.S1 + 4u, (byte)c.T2);  // sb $t2, 4($s1)
            c.V1 = mem.ReadU32(c.S1 + 4u);  // lw $v1, 4($s1)
            c.A0 = mem.ReadU32(c.S1 + 4u);  // lw $a0, 4($s1)
            c.A1 = mem.ReadU32(c.S1 + 4u);  // lw $a1, 4($s1)
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);  // sh $v0, 46($s1)
            c.V0 = ((int)c.T3 < 26) ? 1u : 0u;
            mem.WriteU32(c.S1 + 16u, c.V1);  // sw $v1, 16($s1)
            mem.WriteU32(c.S1 + 28u, c.A0);  // sw $a0, 28($s1)
            mem.WriteU32(c.S1 + 40u, c.A1);  // sw $a1, 40($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            if (c.V0 == 0u) goto L21;
            c.A2 = (c.A2 + 1u);
            goto L20;
            L21:
            c.A2 = (c.A2 + 1u);
            c.V0 = 128u;
            // The second chain gets the complement, 128 minus the level, so one set brightens as
            // the other dims. A level of 48 gives 80.
            c.T2 = (c.V0 - c.T2);
            c.S1 = mem.ReadU32(c.S2 + 128u);  // lw $s1, 128($s2)
            c.A3 = 2149384192u;
            c.A3 = (c.A3 - 10524u);
            c.A2 = 2149056512u;
            c.A2 = (c.A2 + 4284u);
            c.T1 = 64u;
            c.T0 = 112u;
            c.T3 = 0u;
            L22:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);  // sh $v0, 8($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            c.A2 = (c.A2 + 1u);
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);  // sh $v0, 10($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);  // sh $v0, 20($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            c.A2 = (c.A2 + 1u);
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);  // sh $v0, 22($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);  // sh $v0, 32($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            c.A2 = (c.A2 + 1u);
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);  // sh $v0, 34($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);  // lh $v0, 2($v0)
            c.V0 = (c.T1 + c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);  // sh $v0, 44($s1)
            c.V0 = mem.ReadU8(c.A2);  // lbu $v0, 0($a2)
            c.T3 = (c.T3 + 1u);
            c.V0 = (uint)((int)c.V0 << 3);
            c.V0 = (c.V0 + c.A3);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 6u);  // lh $v0, 6($v0)
            mem.WriteU8(c.S1 + 6u, (byte)c.T2);  // sb $t2, 6($s1)
            mem.WriteU8(c.S1 + 5u, (byte)c.T2);  // sb $t2, 5($s1)
            mem.WriteU8(c.S1 + 4u, (byte)c.T2);  // sb $t2, 4($s1)
            c.V1 = mem.ReadU32(c.S1 + 4u);  // lw $v1, 4($s1)
            c.A0 = mem.ReadU32(c.S1 + 4u);  // lw $a0, 4($s1)
            c.A1 = mem.ReadU32(c.S1 + 4u);  // lw $a1, 4($s1)
            c.V0 = (c.T0 + c.V0);
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);  // sh $v0, 46($s1)
            // This loop covers 39 nodes and reads 156 index bytes from a separate list starting at
            // +4284.
            c.V0 = ((int)c.T3 < 39) ? 1u : 0u;
            mem.WriteU32(c.S1 + 16u, c.V1);  // sw $v1, 16($s1)
            mem.WriteU32(c.S1 + 28u, c.A0);  // sw $a0, 28($s1)
            mem.WriteU32(c.S1 + 40u, c.A1);  // sw $a1, 40($s1)
            c.S1 = mem.ReadU32(c.S1);  // lw $s1, 0($s1)
            if (c.V0 == 0u) goto L23;
            c.A2 = (c.A2 + 1u);
            goto L22;
            L23:
            c.A2 = (c.A2 + 1u);
            // The counter at +142 drops by one per step-3 call, and +140 becomes (counter+16)*256,
            // so the next call's level is counter+16, capped at 128. Counter 100 gives 116 and
            // counter 0 gives 16.
            c.V0 = mem.ReadU16(c.S2 + 142u);  // lhu $v0, 142($s2)
            c.V0 = (c.V0 - 1u);
            mem.WriteU16(c.S2 + 142u, (ushort)c.V0);  // sh $v0, 142($s2)
            c.V0 = (uint)((int)c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = (c.V0 + 16u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 142u);  // lh $v1, 142($s2)
            c.V0 = (uint)((int)c.A0 << 8);
            if ((int)c.V1 >= 0)
            {
                mem.WriteU16(c.S2 + 140u, (ushort)c.V0);  // sh $v0, 140($s2)
                goto L24;
            }
            mem.WriteU16(c.S2 + 140u, (ushort)c.V0);  // sh $v0, 140($s2)
            // Once the counter is negative, the fade ends only when counter+16 has bit 7 set in
            // its low byte. That first happens at counter -17, since -17+16 = -1. Starting from
            // 128 this takes 145 step-3 calls; then +142 becomes 32 for step 5 and the step jumps
            // to 5.
            c.V0 = (uint)((int)c.A0 << 24);
            if ((int)c.V0 >= 0)
            {
                c.V0 = 32u;
                goto L24;
            }
            c.V0 = 32u;
            mem.WriteU16(c.S2 + 142u, (ushort)c.V0);  // sh $v0, 142($s2)
            c.V0 = 5u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);  // sh $v0, 44($s2)
            L24:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 13928u));  // lw $v0, -13928($v0)
            c.V0 = (c.V0 & 7u);
            if (c.V0 != 0u) goto L25;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14372u));  // lw $v0, -14372($v0)
            c.A0 = 2071u;
            c.RA = 2149257604u;
            Dispatcher.Call(c, m, c.V0);
            L25:
            c.V1 = mem.ReadU16(c.S2 + 46u);  // lhu $v1, 46($s2)
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                goto L26;
            }
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L35;
            goto L27;
            L26:
            c.V0 = mem.ReadU16(c.S2 + 144u);  // lhu $v0, 144($s2)
            c.V0 = (c.V0 - 1u);
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);  // sh $v0, 144($s2)
            c.V0 = (uint)((int)c.V0 << 16);
            if (c.V0 != 0u) goto L35;
            c.V0 = mem.ReadU16(c.S2 + 80u);  // lhu $v0, 80($s2)
            c.V1 = mem.ReadU16(c.S2 + 46u);  // lhu $v1, 46($s2)
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S2 + 80u, (ushort)c.V0);  // sh $v0, 80($s2)
            // Each reload advances +80 and reads the next halfword of the table that step 2 read
            // entry 0 from.
            c.V0 = mem.ReadU16(c.S2 + 80u);  // lhu $v0, 80($s2)
            c.V1 = (c.V1 + 1u);
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 2149056512u;
            c.At = (c.At + c.V0);
            c.A0 = mem.ReadU16((c.At + 4476u));
            c.V0 = 4u;
            goto L31;
            L27:
            c.V0 = mem.ReadU16(c.S2 + 144u);  // lhu $v0, 144($s2)
            c.V0 = (c.V0 & 7u);
            if (c.V0 != 0u) goto L30;
            c.V0 = mem.ReadU16(c.S2 + 80u);  // lhu $v0, 80($s2)
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 2149056512u;
            c.At = (c.At + c.V0);
            c.V1 = mem.ReadU16((c.At + 4476u));
            c.S1 = mem.ReadU32(c.S2 + 132u);  // lw $s1, 132($s2)
            // This halves the signed table value, rounding toward zero. Adding the sign bit before
            // the shift makes -5 give -2, not -3.
            c.V1 = (uint)((int)c.V1 << 16);
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = (c.V1 >> 31);
            c.V0 = (c.V0 + c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144u);  // lh $v1, 144($s2)
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u) goto L28;
            c.V0 = mem.ReadU16(c.S1 + 22u);  // lhu $v0, 22($s1)
            c.V1 = mem.ReadU16(c.S1 + 44u);  // lhu $v1, 44($s1)
            c.A0 = mem.ReadU16(c.S1 + 32u);  // lhu $a0, 32($s1)
            c.V0 = (c.V0 - 2u);
            c.V1 = (c.V1 + 1u);
            c.A0 = (c.A0 - 1u);
            goto L29;
            L28:
            c.V0 = mem.ReadU16(c.S1 + 22u);  // lhu $v0, 22($s1)
            c.V1 = mem.ReadU16(c.S1 + 44u);  // lhu $v1, 44($s1)
            c.A0 = mem.ReadU16(c.S1 + 32u);  // lhu $a0, 32($s1)
            c.V0 = (c.V0 + 2u);
            c.V1 = (c.V1 - 1u);
            c.A0 = (c.A0 + 1u);
            L29:
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);  // sh $v0, 22($s1)
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);  // sh $v0, 10($s1)
            mem.WriteU16(c.S1 + 44u, (ushort)c.V1);  // sh $v1, 44($s1)
            mem.WriteU16(c.S1 + 20u, (ushort)c.V1);  // sh $v1, 20($s1)
            mem.WriteU16(c.S1 + 32u, (ushort)c.A0);  // sh $a0, 32($s1)
            mem.WriteU16(c.S1 + 8u, (ushort)c.A0);  // sh $a0, 8($s1)
            L30:
            c.V0 = mem.ReadU16(c.S2 + 144u);  // lhu $v0, 144($s2)
            c.V0 = (c.V0 - 1u);
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);  // sh $v0, 144($s2)
            c.V0 = (uint)((int)c.V0 << 16);
            if (c.V0 != 0u) goto L35;
            // When the countdown runs out, the rectangle is reset to x-64..x+64 and y-112 from the
            // entity position, whatever steps were taken. The step then returns to 3 with
            // sub-state 0.
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.S1 = mem.ReadU32(c.S2 + 132u);  // lw $s1, 132($s2)
            c.V0 = (c.V0 + 64u);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);  // sh $v0, 44($s1)
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);  // sh $v0, 20($s1)
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.V0 = (c.V0 - 64u);
            mem.WriteU16(c.S1 + 32u, (ushort)c.V0);  // sh $v0, 32($s1)
            mem.WriteU16(c.S1 + 8u, (ushort)c.V0);  // sh $v0, 8($s1)
            c.V0 = mem.ReadU16(c.S2 + 6u);  // lhu $v0, 6($s2)
            c.V0 = (c.V0 - 112u);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);  // sh $v0, 22($s1)
            mem.WriteU16(c.S1 + 10u, (ushort)c.V0);  // sh $v0, 10($s1)
            c.V0 = mem.ReadU16(c.S2 + 80u);  // lhu $v0, 80($s2)
            c.V1 = mem.ReadU16(c.S2 + 46u);  // lhu $v1, 46($s2)
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S2 + 80u, (ushort)c.V0);  // sh $v0, 80($s2)
            c.V0 = mem.ReadU16(c.S2 + 80u);  // lhu $v0, 80($s2)
            c.V1 = (c.V1 - 1u);
            c.V0 = (uint)((int)c.V0 << 1);
            c.At = 2149056512u;
            c.At = (c.At + c.V0);
            c.A0 = mem.ReadU16((c.At + 4476u));
            c.V0 = 3u;
            L31:
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);  // sh $v0, 44($s2)
            mem.WriteU16(c.S2 + 46u, (ushort)c.V1);  // sh $v1, 46($s2)
            mem.WriteU16(c.S2 + 144u, (ushort)c.A0);  // sh $a0, 144($s2)
            goto L35;
            L32:
            c.V0 = mem.ReadU16(c.S2 + 142u);  // lhu $v0, 142($s2)
            c.V0 = (c.V0 - 1u);
            mem.WriteU16(c.S2 + 142u, (ushort)c.V0);  // sh $v0, 142($s2)
            c.V0 = (uint)((int)c.V0 << 16);
            if (c.V0 != 0u) goto L35;
            L33:
            c.V0 = mem.ReadU16(c.S2 + 44u);  // lhu $v0, 44($s2)
            c.V0 = (c.V0 + 1u);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);  // sh $v0, 44($s2)
            goto L35;
            L34:
            c.V0 = mem.ReadU16(c.S2 + 2u);  // lhu $v0, 2($s2)
            c.A0 = c.S2;
            c.At = 2149384192u;
            mem.WriteU32((c.At - 6736u), 0u);  // sw $zero, -6736($at)
            mem.WriteU16(c.A0 + 190u, (ushort)c.V0);  // sh $v0, 190($a0)
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16((c.V1 + 12434u));  // lhu $v1, 12434($v1)
            c.V0 = 460u;
            c.V0 = (c.V0 - c.V1);
            mem.WriteU16(c.A0 + 194u, (ushort)c.V0);  // sh $v0, 194($a0)
            c.RA = 2149258112u;
            DestroyEntity_bo0(c, m);
            L35:
            c.RA = mem.ReadU32(c.SP + 144u);  // lw $ra, 144($sp)
            c.S5 = mem.ReadU32(c.SP + 140u);  // lw $s5, 140($sp)
            c.S4 = mem.ReadU32(c.SP + 136u);  // lw $s4, 136($sp)
            c.S3 = mem.ReadU32(c.SP + 132u);  // lw $s3, 132($sp)
            c.S2 = mem.ReadU32(c.SP + 128u);  // lw $s2, 128($sp)
            c.S1 = mem.ReadU32(c.SP + 124u);  // lw $s1, 124($sp)
            c.S0 = mem.ReadU32(c.SP + 120u);  // lw $s0, 120($sp)
            c.SP = (c.SP + 152u);
            return;
        }
    }
}
