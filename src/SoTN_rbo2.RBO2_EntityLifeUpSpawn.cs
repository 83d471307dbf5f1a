using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Per-frame update for one entity whose pointer arrives in A0, driven by the halfword
        /// state at +44. States 0 to 6 index a jump table at 0x801A0000 − 0x501C + state · 4. Any
        /// state above 6 changes nothing and goes straight to the epilogue. Fields used: +2 and +6
        /// as x and y (as SetGeomOffset gets them), +100 slot index, +124 first fragment, +128
        /// frame record, +132 size, +134 timer, +136 group count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_EntityLifeUpSpawn(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m is a PSMemory.
            ZalriVel.Runtime.Memory.PSMemory psMemory = (ZalriVel.Runtime.Memory.PSMemory) m;
            // 232-byte frame layout. Callee-saved registers sit at 192–228 and locals between 40
            // and 168. Arguments five to ten of RotTransPers4 go at 16–36, where the MIPS o32
            // convention places them.
            c.SP = unchecked (c.SP - 232);

            // sw s2, 200(sp)
            psMemory.WriteU32(c.SP +200, c.S2);

            // S2 keeps the entity pointer across every call below, except after the L0 fragment
            // loops reuse it.
            c.S2 = c.A0; // move $s2, $a0

            // sw ra, 228(sp)
            psMemory.WriteU32 (c.SP +228, c.RA);

            // sw fp, 224(sp)
            psMemory.WriteU32 (c.SP +224, c.FP);

            // sw s7, 220(sp)
            psMemory.WriteU32 (c.SP +220, c.S7);

            // sw s6, 216(sp)
            psMemory.WriteU32 (c.SP +216, c.S6);

            // sw s5, 212(sp)
            psMemory.WriteU32 (c.SP +212, c.S5);

            // sw s4, 208(sp)
            psMemory.WriteU32 (c.SP +208, c.S4);

            // sw s3, 204(sp)
            psMemory.WriteU32 (c.SP +204, c.S3);

            // sw s1, 196(sp)
            psMemory.WriteU32 (c.SP +196, c.S1);

            // sw s0, 192(sp)
            psMemory.WriteU32 (c.SP +192, c.S0);

            // lhu v1, 44(s2)
            c.V1 = psMemory.ReadU16(c.S2 +44);

            // sltiu v0, v1, 7
            c.V0 = c.V1 <= 6 ? 1u : 0u;

            // beq v0, zero, .LBB_14
            if (c.V0 == 0)
            {
                // sll v0, v1, 2
                c.V0 = c.V1 <<2;
            }
            else
            {
                // sll v0, v1, 2
                c.V0 = c.V1 <<2;

                // lui at, 0x801A
                c.At = 2149187584;

                // addu at, at, v0
                c.At = unchecked (c.At + c.V0);

                // lw v0, -0x501C(at)
                c.V0 = psMemory.ReadU32 (c.At - 20508);

                // jr v0
                uint switchJmpTarget = c.V0;

                // The table word is a code address. Only these seven targets are handled inline,
                // mapped in ascending address order to L0, L1, L2, L4, L5, L8 and L9. The other
                // labels are reached only by jumps inside this method.
                if (switchJmpTarget == 2149241736)
                { 
                    goto L0;
                }

                if (switchJmpTarget == 2149242352) 
                {  
                    goto L1;
                } 

                if (switchJmpTarget == 2149242428 )
                { 
                    goto L2;
                }

                if (switchJmpTarget == 2149243220) 
                {   
                    goto L4;
                }
                
                if ( switchJmpTarget == 2149243356 )  
                {
                    goto L5;
                }

                if (switchJmpTarget == 2149243500 )  
                {
                    goto L8;
                }

                if (switchJmpTarget == 2149243548 )  
                {
                    goto L9; 
                }

                // Any other table word goes to the dispatcher as the jump target, and the method
                // returns right after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;

                L0:;

                // lui a0, 0x8018
                c.A0 = 2149056512;

                // addiu a0, a0, 0x458
                c.A0 = unchecked (c.A0 + 1112);

                // RA gets the address just past the call, as a jal would leave it, for callees
                // that save or compare it. The same holds for every RA load below.
                c.RA = 2149241752;
                RBO2_InitializeEntity(c, m);

                // addiu a0, zero, 0x0004
                c.A0 = 4;

                // addiu v0, zero, 0x0002
                c.V0 = 2;

                // sh v0, 84(s2)
                psMemory.WriteU16 (c.S2 +84, (ushort) c.V0);

                // sh zero, 86(s2)
                psMemory.WriteU16 (c.S2 +86, (ushort) 0);

                // lui v0, 0x8004
                c.V0 = 2147745792;

                // lw v0, -0x3820(v0)
                c.V0 = psMemory.ReadU32 (c.V0 -14368);

                // addiu a1, zero, 0x0181
                c.A1 = 385;

                // jalr v0
                c.RA = 2149241788u;
                // Calls the pointer at 0x80040000 − 0x3820 with A0 = 4 and A1 = 385. 385 equals 1
                // + 8·3·8·2, the head record plus the two records per fragment that the loops
                // below walk. The low 16 bits of V0 are taken as a signed slot index, and −1 means
                // state 6 and the end of the frame. A valid index i is saved at +100 and selects
                // the 52-byte record 0x80086FEC + 52·i, computed as ((i·3)·4 + i)·4. For example i
                // = 3 gives 0x80087088, which is stored at +128. Bit 23 of the word at +52 is also
                // set.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                // sll v0, v0, 16
                c.V0 = c.V0 <<16;

                // sra a0, v0, 16
                c.A0 = (uint)((int)c.V0 >> 16);

                // addiu v0, zero, -1
                c.V0 = unchecked (uint.MaxValue);

                // bne a0, v0, .LBB_5
                if (c.A0 != c.V0)
                {
                    // sll v0, a0, 1
                    c.V0 = c.A0 <<1;
                }
                else
                {
                    // sll v0, a0, 1
                    c.V0 = c.A0 <<1;

                    // addiu v0, zero, 0x0006
                    c.V0 = 6;

                    // b .LBB_13
                    // sh v0, 44(s2)
                    psMemory.WriteU16 (c.S2 +44, (ushort) c.V0);
                    // With no slot, nothing is built; state 6 is written before leaving.
                    goto L12;
                }

                // addu v0, v0, a0
                c.V0 = unchecked (c.V0 + c.A0);

                // sll v0, v0, 2
                c.V0 = c.V0 <<2;

                // addu v0, v0, a0
                c.V0 = unchecked (c.V0 + c.A0);

                // sll v0, v0, 2
                c.V0 = c.V0 <<2;

                // lui v1, 0x8008
                c.V1 = 2148007936;

                // addiu v1, v1, 0x6FEC
                c.V1 = unchecked (c.V1 + 28652);

                // addu s1, v0, v1
                c.S1 = unchecked (c.V0 + c.V1);

                // lw v0, 52(s2)
                c.V0 = psMemory.ReadU32 (c.S2 +52);

                // lui v1, 0x80
                c.V1 = 8388608;

                // sw a0, 100(s2)
                psMemory.WriteU32 (c.S2 +100, c.A0);

                // sw s1, 128(s2)
                psMemory.WriteU32 (c.S2 +128, c.S1);

                // or v0, v0, v1
                c.V0 = (uint) (c.V0 | c.V1);

                // sw v0, 52(s2)
                psMemory.WriteU32 (c.S2 +52, c.V0);

                // addiu v0, zero, 0x001A
                c.V0 = 26;

                // sh v0, 26(s1)
                psMemory.WriteU16 (c.S1 +26, (ushort) c.V0);

                // addiu v0, zero, 0x019F
                c.V0 = 415;

                // sh v0, 14(s1)
                psMemory.WriteU16 (c.S1 +14, (ushort) c.V0);

                // addiu v0, zero, 0x003F
                c.V0 = 63;

                // sb v0, 48(s1)
                psMemory.WriteU8 (c.S1 +48, (byte) c.V0);

                // sb v0, 24(s1)
                psMemory.WriteU8 (c.S1 +24, (byte) c.V0);

                // addiu v0, zero, 0x00C0
                c.V0 = 192;

                // sb v0, 25(s1)
                psMemory.WriteU8 (c.S1 +25, (byte) c.V0);

                // sb v0, 13(s1)
                psMemory.WriteU8 (c.S1 +13, (byte) c.V0);

                // addiu v0, zero, 0x00FF
                c.V0 = 255u;

                // sb zero, 36(s1)
                psMemory.WriteU8 (c.S1 +36, (byte) 0);

                // sb zero, 12(s1)
                psMemory.WriteU8 (c.S1 +12, (byte) 0);

                // sb v0, 49(s1)
                psMemory.WriteU8 (c.S1 +49, (byte) c.V0);

                // sb v0, 37(s1)
                psMemory.WriteU8 (c.S1 +37, (byte) c.V0);

                // lhu v0, 2(s2)
                c.V0 = psMemory.ReadU16(c.S2 +2);

                // addiu s0, zero, 0x0000
                c.S0 = 0;

                // sh v0, 44(s1)
                psMemory.WriteU16 (c.S1 +44, (ushort) c.V0);

                // sh v0, 32(s1)
                psMemory.WriteU16 (c.S1 +32, (ushort) c.V0);

                // sh v0, 20(s1)
                psMemory.WriteU16 (c.S1 +20, (ushort) c.V0);

                // sh v0, 8(s1)
                psMemory.WriteU16 (c.S1 +8, (ushort) c.V0);

                // lhu v1, 2(s2)
                c.V1 = psMemory.ReadU16 (c.S2 +2);

                // addiu v0, zero, 0x00C0
                c.V0 = 192;

                // sh v0, 38(s1)
                psMemory.WriteU16 (c.S1 +38, (ushort) c.V0);

                // addiu v0, zero, 0x0033
                c.V0 = 51;

                // sh v0, 50(s1)
                psMemory.WriteU16 (c.S1 +50, (ushort) c.V0);

                // sh v1, 46(s1)
                psMemory.WriteU16 (c.S1 +46, (ushort) c.V1);

                // sh v1, 34(s1)
                psMemory.WriteU16 (c.S1 +34, (ushort) c.V1);

                // sh v1, 22(s1)
                psMemory.WriteU16 (c.S1 +22, (ushort) c.V1);

                // sh v1, 10(s1)
                psMemory.WriteU16 (c.S1 +10, (ushort) c.V1);

                // lw s1, 0(s1)
                c.S1 = psMemory.ReadU32(c.S1);

                // addiu s3, zero, 0x0020
                c.S3 = 32;

                // sw s1, 124(s2)
                psMemory.WriteU32 (c.S2 +124, c.S1);

                // addiu s6, zero, 0x0000
                c.S6 = 0;

                // Builds 8 × 3 × 8 = 192 fragments. Each inner pass uses two records of the chain
                // linked through offset 0: a primitive and the data block it points to. The pass
                // ends with S1 on the next primitive. S2 is reused here as a loop value, so from
                // this point it no longer holds the entity and no entity field may be read.
                do 
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    // addiu s2, zero, 0x0000
                    c.S2 = 0;

                    // S2 steps through 0, 1344 and 2688 across the three middle passes and
                    // restarts at 0 on every outer pass. It is copied into S4 and written to data
                    // +46, so all eight outer passes give their fragments the same values.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                        // addiu s5, zero, 0x0000
                        c.S5 = 0;

                        // or s4, s2, zero
                        c.S4 = c.S2;
                        
                        // Data +26 = S5 · 512 sets the eight fragments of a ring 512 apart, from 0
                        // to 3584. Data +12 = 0xFFFB0000 is a velocity of −5.0 in 16.16 form and
                        // +20 = 128 is the starting integer distance; the L2 loop uses both. +32
                        // and +34 = 0x1000 are the scale factors that L2 shrinks. Bit 1 of data
                        // +50 is cleared.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);

                            // or a0, s1, zero
                            c.A0 = c.S1;

                            c.RA = 2149242028u;
                            RBO2_UnkPolyFunc2(c , m);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // addiu v0, zero, 0x001A
                            c.V0 = 26;

                            // sh v0, 26(s1)
                            psMemory.WriteU16 (c.S1 +26, (ushort) c.V0);

                            // addiu v0, zero, 0x0194
                            c.V0 = 404;

                            // sh v0, 14(s1)
                            psMemory.WriteU16 (c.S1 +14, (ushort) c.V0);

                            // addiu v0, zero, 0x0010
                            c.V0 = 16;

                            // sb v0, 48(s1)
                            psMemory.WriteU8 (c.S1 +48, (byte) c.V0);

                            // sb v0, 24(s1)
                            psMemory.WriteU8 (c.S1 +24, (byte) c.V0);

                            // addiu v0, zero, 0x0050
                            c.V0 = 80;

                            // sb v0, 25(s1)
                            psMemory.WriteU8 (c.S1 +25, (byte) c.V0);

                            // sb v0, 13(s1)
                            psMemory.WriteU8 (c.S1 +13, (byte) c.V0);

                            // addiu v0, zero, 0x0060
                            c.V0 = 96;

                            // sb v0, 49(s1)
                            psMemory.WriteU8 (c.S1 +49, (byte) c.V0);

                            // sb v0, 37(s1)
                            psMemory.WriteU8 (c.S1 +37, (byte) c.V0);

                            // addiu v0, zero, 0x1000
                            c.V0 = 4096;

                            // sb zero, 36(s1)
                            psMemory.WriteU8 (c.S1 +36, (byte) 0);

                            // sb zero, 12(s1)
                            psMemory.WriteU8 (c.S1 +12, (byte) 0);

                            // sb s3, 40(s1)
                            psMemory.WriteU8 (c.S1 +40, (byte) c.S3);

                            // sb s3, 28(s1)
                            psMemory.WriteU8 (c.S1 +28, (byte) c.S3);

                            // sb s3, 16(s1)
                            psMemory.WriteU8 (c.S1 +16, (byte) c.S3);

                            // sb s3, 4(s1)
                            psMemory.WriteU8 (c.S1 +4, (byte) c.S3);

                            // sb zero, 41(s1)
                            psMemory.WriteU8 (c.S1 +41, (byte) 0);

                            // sb zero, 29(s1)
                            psMemory.WriteU8 (c.S1 +29, (byte) 0);

                            // sb zero, 17(s1)
                            psMemory.WriteU8 (c.S1 +17, (byte) 0);

                            // sb zero, 5(s1)
                            psMemory.WriteU8 (c.S1 +5, (byte) 0);

                            // sb zero, 42(s1)
                            psMemory.WriteU8 (c.S1 +42, (byte) 0);

                            // sb zero, 30(s1)
                            psMemory.WriteU8 (c.S1 +30, (byte) 0);

                            // sb zero, 18(s1)
                            psMemory.WriteU8 (c.S1 +18, (byte) 0);

                            // sb zero, 6(s1)
                            psMemory.WriteU8 (c.S1 +6, (byte) 0);

                            // sh v0, 34(v1)
                            psMemory.WriteU16 (c.V1 + 34, (ushort) c.V0);

                            // sh v0, 32(v1)
                            psMemory.WriteU16 (c.V1 +32, (ushort) c.V0);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // sll v0, s5, 9
                            c.V0 = c.S5 <<9;

                            // sh v0, 26(v1)
                            psMemory.WriteU16 (c.V1 +26, (ushort) c.V0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32(c.S1);

                            // sh zero, 44(v0)
                            psMemory.WriteU16 (c.V0 +44, (ushort) 0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32(c.S1);

                            // sh s4, 46(v0)
                            psMemory.WriteU16 (c.V0 +46, (ushort) c.S4);

                            // lw v1, 0(s1)
                            c.V1= psMemory.ReadU32(c.S1);

                            // lui v0, 0xFFFB
                            c.V0 = 4294639616;

                            // sw v0, 12(v1)
                            psMemory.WriteU32 (c.V1 +12, c.V0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32(c.S1);

                            // sw zero, 16(v0)
                            psMemory.WriteU32 (c.V0 +16, 0);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // addiu v0, zero, 0x0080
                            c.V0 = 128;

                            // sh v0, 20(v1)
                            psMemory.WriteU16 (c.V1 +20, (ushort) c.V0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32(c.S1);

                            // sh zero, 10(v0)
                            psMemory.WriteU16 (c.V0 +10, (ushort) 0);

                            // addiu v0, zero, 0x00C0
                            c.V0 = 192;

                            // sh v0, 38(s1)
                            psMemory.WriteU16 (c.S1 +38, (ushort) c.V0);

                            // addiu v0, zero, 0x0073
                            c.V0 = 115;

                            // sh v0, 50(s1)
                            psMemory.WriteU16 (c.S1 +50, (ushort) c.V0);

                            // lw s1, 0(s1)
                            c.S1 = psMemory.ReadU32(c.S1);

                            // lhu v0, 50(s1)
                            c.V0 = psMemory.ReadU16 (c.S1 +50);

                            // addiu s5, s5, 0x0001
                            c.S5 = unchecked (c.S5 + 1);

                            // andi v0, v0, 0xFFFD
                            c.V0 = c.V0 & 65533u;

                            // sh v0, 50(s1)
                            psMemory.WriteU16 (c.S1 +50, (ushort) c.V0);

                            // sltiu v0, s5, 8
                            c.V0 = c.S5 <= 7 ? 1u : 0u;

                            // bne v0, zero
                            // lw s1, 0(s1)
                            c.S1 = psMemory.ReadU32 (c.S1);
                        } while (c.V0 != 0);

                        // addiu s6, s6, 0x0001
                        c.S6 = unchecked (c.S6 + 1);

                        // slti v0, s6, 0x0003
                        c.V0 = (int) c.S6 <3 ? 1u : 0u;

                        // beq v0, zero, .LBB_10
                        if (c.V0 == 0)
                        {
                            break;
                        }

                        // b .LBB_9
                        // addiu s2, s2, 0x540
                        c.S2 = unchecked (c.S2 + 1344);
                    } while (true);

                    // addiu s2, s2, 0x540
                    c.S2 = unchecked (c.S2 + 1344);

                    // addiu s0, s0, 0x0001
                    c.S0 = unchecked (c.S0 + 1);
                            
                    // slti v0, s0, 0x0008
                    c.V0 = (int) c.S0 <8 ? 1u : 0u;

                    // beq v0, zero, .LBB_11
                    if (c.V0 == 0)
                    {

                        break;
                    }

                    // b .LBB_8
                    // addiu s6, zero, 0x0000
                    c.S6 = 0;
                } while (true);

                // addiu s6, zero, 0x0000
                c.S6 = 0;

                // lui v0, 0x8004
                c.V0 = 2147745792;

                // lw v0, -0x3824(v0)
                c.V0 = psMemory.ReadU32(c.V0 -14372);

                // addiu a0, zero, 0x07D2
                c.A0 =2002;

                // jalr v0
                c.RA = 2149242344;
                // Calls the pointer at 0x80040000 − 0x3824 with A0 = 2002, then ends the frame.
                // This block writes +44 only on the −1 path.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L12;

                // Two-frame timer at +134. When it reads 0 it is reloaded with 2 and the group
                // count at +136 rises by one; then it is decremented. So the timer runs 0→1, 1→0,
                // 0→1 and +136 rises every second frame. When the count reaches 8 it is held at 7
                // and the state advances. In both cases execution falls into L2 in the same frame.
                L1:;

                // lh v0, 134(s2)
                c.V0 = (uint) (short) psMemory.ReadU16 (c.S2 +134);

                // bne v0, zero, .LBB_16
                if (c.V0 != 0) {

                    // addiu v1, zero, 0x0002
                    c.V1 = 2;
                } else {

                    // addiu v1, zero, 0x0002
                    c.V1 = 2;

                    // lhu v0, 136(s2)
                    c.V0 = psMemory.ReadU16 (c.S2 +136);

                    // sh v1, 134(s2)
                    psMemory.WriteU16 (c.S2 +134, (ushort) c.V1);

                    // addiu v0, v0, 0x0001
                    c.V0 = unchecked (c.V0 +1);

                    // sh v0, 136(s2)
                    psMemory.WriteU16 (c.S2 +136, (ushort) c.V0);
                }

                // lhu v0, 134(s2)
                c.V0 = psMemory.ReadU16 (c.S2 +134);

                // lh v1, 136(s2)
                c.V1 = (uint) (short) psMemory.ReadU16 (c.S2 +136);

                // addiu v0, v0, -0x0001
                c.V0 = unchecked (c.V0 -1);

                // slti v1, v1, 0x0008
                c.V1 = (int) c.V1 <8 ? 1u : 0u;

                // bne v1, zero, .LBB_18
                if (c.V1 != 0)
                {
                    // sh v0, 134(s2)
                    psMemory.WriteU16 (c.S2 +134, (ushort) c.V0);
                }
                else
                {
                    // sh v0, 134(s2)
                    psMemory.WriteU16 (c.S2 +134, (ushort) c.V0);

                    // lhu v0, 44(s2)
                    c.V0 = psMemory.ReadU16 (c.S2 +44);

                    // addiu v1, zero, 0x0007
                    c.V1 = 7;

                    // sh v1, 136(s2)
                    psMemory.WriteU16 (c.S2 +136, (ushort) c.V1);

                    // addiu v0, v0, 0x0001
                    c.V0 = unchecked (c.V0 +1);

                    // sh v0, 44(s2)
                    psMemory.WriteU16 (c.S2 +44, (ushort) c.V0);
                }

                // Reached from dispatch or by falling out of L1. Animates groups 0 through +136,
                // each of 24 fragments and 48 records.
                L2:;

                // addiu a0, zero, 0x0200
                c.A0 = 512;

                c.RA = 2149242436;
                SoTN_main.SetGeomScreen(c, m); // SetGeomScreen(0x200);

                // lh a0, 2(s2)
                c.A0 = (uint) (short) psMemory.ReadU16 (c.S2 +2);

                // lh a1, 6(s2)
                c.A1 = (uint) (short) psMemory.ReadU16 (c.S2 +6);

                // addiu s6, zero, 0x0000
                c.S6 = 0;

                // sw zero, 160(sp)
                psMemory.WriteU32 (c.SP +160, 0);

                c.RA = 2149242456;
                // With the offset at the entity position, projected screen coordinates minus the
                // entity position give the offset from the entity. The loop uses that offset as a
                // translation. sp+160 counts the groups found finished in this frame.
                SoTN_main.SetGeomOffset(c, m);  // SetGeomOffset(entity->posX.i.hi, entity->posY.i.hi);

                // lh v0, 136(s2)
                c.V0 = (uint) (short) psMemory.ReadU16 (c.S2 +136);

                // lw s1, 124(s2)
                c.S1 = psMemory.ReadU32(c.S2 +124);

                // addiu v0, v0, 0x0001
                c.V0 = unchecked (c.V0 +1);

                // blez v0, .LBB_23
                if ((int) c.V0 <=0)
                {
                    // addiu t0, sp, 0x0060
                    c.T0 = unchecked (c.SP +96);
                }
                else
                {
                    // addiu t0, sp, 0x0060
                    c.T0 = unchecked (c.SP +96);

                    // addiu s3, sp, 0x0070
                    c.S3 = unchecked (c.SP +112);

                    // sw t0, 168(sp)
                    psMemory.WriteU32 (c.SP +168, c.T0);

                    // Runs +136 + 1 times, and a negative count skips it. S3 = sp+112 is the
                    // matrix buffer. sp+168 holds sp+96, the three-word vector passed to
                    // TransMatrix and ScaleMatrix.
                    do
                    {
                        // Only the first fragment's data block in a group carries the distance and
                        // velocity. Its integer half (+20), held in S4, is applied to all 24
                        // fragments below. The distance is 16.16 with the integer at +20 and the
                        // fraction at +22, and each frame adds the velocity at +12. Example:
                        // 0x00058000 + 0xFFFB0000 = 0x00008000, so +20 = 0 and +22 = 0x8000. While
                        // the velocity is below −0x4000 it gains 0x3800 per frame. Starting from
                        // −0x50000 this stops after 22 frames at −0x3000, which then stays.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                        // lw v1, 0(s1)
                        c.V1 = psMemory.ReadU32 (c.S1);

                        // lh v0, 20(v1)
                        c.V0 = (uint) (short) psMemory.ReadU16 (c.V1 +20);

                        // lh a0, 22(v1)
                        c.A0 = (uint) (short) psMemory.ReadU16 (c.V1 +22);

                        // lw a1, 12(v1)
                        c.A1 = psMemory.ReadU32 (c.V1 +12);

                        // sll v0, v0, 16
                        c.V0 = c.V0 <<16;

                        // addu s4, a0, v0
                        c.S4 = unchecked (c.A0 + c.V0);

                        // addu s4, s4, a1
                        c.S4 = unchecked (c.S4 + c.A1);

                        // sh s4, 22(v1)
                        psMemory.WriteU16 (c.V1 +22, (ushort) c.S4);

                        // lw v0, 0(s1)
                        c.V0 = psMemory.ReadU32 (c.S1);

                        // sra v1, s4, 16
                        c.V1 = (uint) ((int) c.S4 >> 16);

                        // sh v1, 20(v0)
                        psMemory.WriteU16 (c.V0 +20, (ushort) c.V1);

                        // lw a1, 0(s1)
                        c.A1 = psMemory.ReadU32 (c.S1);

                        // lw a0, 12(a1)
                        c.A0 = psMemory.ReadU32 (c.A1 +12);

                        // slti v0, a0, -0x4000
                        c.V0 = (int) c.A0 < unchecked ((int) 0xFFFFC000) ? 1u : 0u;

                        // bne v0, zero, .LBB_25
                        if (c.V0 == 0)
                        {
                            // or s4, v1, zero
                            c.S4 = c.V1;
                        }
                        else
                        {
                            // or s4, v1, zero
                            c.S4 = c.V1;

                            // addiu v0, a0, 0x3800
                            c.V0 = c.A0 + 14336;

                            // sw v0, 12(a1)
                            psMemory.WriteU32 (c.A1 +12, c.V0);
                        }

                        // lw v0, 0(s1)
                        c.V0 = psMemory.ReadU32 (c.S1);

                        // lh v0, 20(v0)
                        c.V0 = (uint) (short) psMemory.ReadU16 (c.V0 +20);

                        // slti v0, v0, 0x0008
                        c.V0 = (int) c.V0 <8 ? 1u : 0u;

                        // beq v0, zero, .LBB_21
                        if (c.V0 == 0)
                        {
                            // addiu v1, zero, 0x0008
                            c.V1 = 8;
                        }
                        else
                        {
                            // addiu v1, zero, 0x0008
                            c.V1 = 8;

                            // lw t0, 160(sp)
                            c.T0 = psMemory.ReadU32 (c.SP +160);

                            // addiu t0, t0, 0x0001
                            c.T0 = unchecked (c.T0 +1);

                            // sw t0, 160(sp)
                            psMemory.WriteU32 (c.SP +160, c.T0);

                            // lhu v0, 132(s2)
                            c.V0 = psMemory.ReadU16 (c.S2 +132);

                            // addiu s0, zero, 0x002F
                            c.S0 = 47;

                            // addiu v0, v0, 0x0004
                            c.V0 = unchecked (c.V0 +4);

                            // sh v0, 132(s2)
                            psMemory.WriteU16 (c.S2 +132, (ushort) c.V0);

                            // The group counts as finished once its distance is below 8. It is
                            // counted in sp+160, the size at +132 grows by 4, and 8 is written to
                            // +50 of the group's 48 records. This repeats on every frame the group
                            // stays below 8. The walk steps 52 bytes at a time instead of
                            // following offset 0, so it needs the group's records to lie back to
                            // back.
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);

                                // sh v1, 50(s1)
                                psMemory.WriteU16 (c.S1 +50, (ushort) c.V1);

                                // addiu s0, s0, -0x0001
                                c.S0 = unchecked (c.S0 -1);

                                // bltz s0, .LBB_21
                                if ((int) c.S0 <0)
                                {
                                    // S0 runs from 47 down to −1, giving 48 writes. S1 advances 47
                                    // times in the loop and once after it, 48 × 52 = 2496 bytes,
                                    // which leaves it on the next group.
                                    break;
                                }

                                // b .LBB_22
                                // addiu s1, s1, 0x0034
                                c.S1 = unchecked (c.S1 +52);
                            }
                            while (true);

                            // addiu s1, s1, 0x0034
                            c.S1 = unchecked (c.S1 +52);
                            // A finished group skips the transform loop.
                            goto L3;
                        }

                        // addiu s5, zero, 0x0000
                        c.S5 = 0;

                        // addiu fp, sp, 0x0098
                        c.FP = unchecked (c.SP +152);

                        // addiu s7, sp, 0x009C
                        c.S7 = unchecked (c.SP +156);

                        // Transforms the group's 24 fragments. FP = sp+152 and S7 = sp+156 receive
                        // the two extra result words of each projection call.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32 (c.S1);

                            // lh v0, 44(v0)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V0 +44);

                            // sh v0, 88(sp)
                            psMemory.WriteU16 (c.SP +88, (ushort) c.V0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32 (c.S1);

                            // lh v0, 46(v0)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V0 +46);

                            // sh v0, 90(sp)
                            psMemory.WriteU16 (c.SP +90, (ushort) c.V0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32 (c.S1);

                            // addiu a0, sp, 0x0058
                            c.A0 = unchecked (c.SP +88);

                            // lh v0, 26(v0)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V0 +26);

                            // addiu a1, sp, 0x0070
                            c.A1 = c.S3;

                            // sh v0, 92(sp)
                            psMemory.WriteU16 (c.SP +92, (ushort) c.V0);

                            c.RA = 2149242728u;
                            // Rotation comes from data +44, +46 and +26, copied to sp+88, then
                            // translation (0, 0, 512).
                            SoTN_main.RotMatrix(c, m);
                                // RotMatrix(&sp58, &sp70);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            // lw a1, 168(sp)
                            c.A1 = psMemory.ReadU32(c.SP +168);

                            // addiu v0, zero, 0x0200
                            c.V0 = 512;

                            // sw zero, 96(sp)
                            psMemory.WriteU32 (c.SP +96, 0);

                            // sw zero, 100(sp)
                            psMemory.WriteU32 (c.SP +100, 0);

                            // sw v0, 104(sp)
                            psMemory.WriteU32 (c.SP +104, c.V0);

                            c.RA = 2149242756;
                            SoTN_main.TransMatrix(c, m);
                                // TransMatrix(&sp70, &sp60);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            c.RA = 2149242764;
                            SoTN_main.SetRotMatrix(c, m);
                                // SetRotMatrix(&sp70);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            c.RA = 2149242772;
                            SoTN_main.SetTransMatrix(c, m);
                                // SetTransMatrix(&sp70);

                            // addiu a0, sp, 0x0090
                            c.A0 = unchecked (c.SP +144);

                            // addiu a1, sp, 0x0050
                            c.A1 = unchecked (c.SP +80);

                            // or a2, fp, zero
                            c.A2 = c.FP;

                            // or a3, s7, zero
                            c.A3 = c.S7;

                            // sh s4, 144(sp)
                            psMemory.WriteU16 (c.SP +144, (ushort) c.S4);

                            // sh zero, 146(sp)
                            psMemory.WriteU16 (c.SP +146, (ushort) 0);

                            // sh zero, 148(sp)
                            psMemory.WriteU16 (c.SP +148, (ushort) 0);

                            c.RA = 2149242804;
                            // Projects (S4, 0, 0), the group distance along the rotated x axis,
                            // 512 units deep. Screen x and y land at sp+80 and sp+82, and V0 is
                            // kept in S0.
                            SoTN_main.RotTransPers(c, m);
                                // RotTransPers(&sp90, (short *) &sp50, &sp98, &sp9C);

                            // lui a0, 0x8018
                            // addiu a0, a0, 0x17B4
                            c.A0 = 2149056512;
                            c.A0 = unchecked (c.A0 +6068);

                            // addiu a1, sp, 0x0070
                            c.A1 = c.S3;

                            // or s0, v0, zero
                            c.S0 = c.V0;

                            c.RA = 2149242824;
                            // A second matrix built from the fixed angle vector at 0x801817B4
                            // replaces the first; only the projected point carries over.
                            SoTN_main.RotMatrix(c, m);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            // sll s0, s0, 16
                            c.S0 = c.S0 <<16;

                            // lh v0, 80(sp)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.SP +80);

                            // lh v1, 2(s2)
                            c.V1 = (uint) (short) psMemory.ReadU16 (c.S2 +2);

                            // lw a1, 168(sp)
                            c.A1 = psMemory.ReadU32(c.SP +168);

                            // subu v0, v0, v1
                            c.V0 = unchecked (c.V0 - c.V1);

                            // sw v0, 96(sp)
                            psMemory.WriteU32 (c.SP +96, c.V0);

                            // lh v0, 82(sp)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.SP +82);

                            // lh v1, 6(s2)
                            c.V1 = (uint) (short) psMemory.ReadU16 (c.S2 +6);

                            // sra s0, s0, 14
                            c.S0 = (uint) ((int) c.S0 >> 14);

                            // sw s0, 104(sp)
                            psMemory.WriteU32 (c.SP +104, c.S0);

                            // subu v0, v0, v1
                            c.V0 = unchecked (c.V0 - c.V1);

                            // sw v0, 100(sp)
                            psMemory.WriteU32 (c.SP +100, c.V0);

                            c.RA = 2149242880;
                            // Translation is the projected point minus the entity position. z is
                            // the low 16 bits of S0, sign-extended and multiplied by 4 by the <<16
                            // and >>14 shifts, e.g. 0x0080 → 0x200.
                            SoTN_main.TransMatrix(c, m);
                                // TransMatrix(&sp70, &sp60);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32(c.S1);

                            // lh v0, 32(v0)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V0 +32);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            // sw v0, 96(sp)
                            psMemory.WriteU32 (c.SP +96, c.V0);

                            // lw v0, 0(s1)
                            c.V0 = psMemory.ReadU32 (c.S1);

                            // lw a1, 168(sp)
                            c.A1 = psMemory.ReadU32(c.SP +168);

                            // lh v1, 34(v0)
                            c.V1 = (uint) (short) psMemory.ReadU16 (c.V0 +34);

                            // addiu v0, zero, 0x1000
                            c.V0 = 4096;

                            // sw v0, 104(sp)
                            psMemory.WriteU32 (c.SP +104, c.V0);

                            // sw v1, 100(sp)
                            psMemory.WriteU32 (c.SP +100, c.V1);

                            c.RA = 2149242928u;
                            // Scales x and y by data +32 and +34, both starting at 0x1000, and z
                            // by 0x1000.
                            SoTN_main.ScaleMatrix(c, m);
                                // ScaleMatrix(&sp70, (int *) &sp60);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            c.RA = 2149242936;
                            SoTN_main.SetRotMatrix(c, m);
                                // SetRotMatrix(&sp70);

                            // addiu a0, sp, 0x0070
                            c.A0 = c.S3;

                            c.RA = 2149242944;
                            SoTN_main.SetTransMatrix(c, m);
                                // SetTransMatrix(&sp70);

                            // lui a0, 0x8018
                            c.A0 = 2149056512;

                            // addiu a0, a0, 0x1768
                            c.A0 = unchecked (c.A0 + 5992);

                            // lui a1, 0x8018
                            c.A1 = 2149056512;

                            // addiu a1, a1, 0x1770
                            c.A1 = unchecked (c.A1 +6000);

                            // lui a2, 0x8018
                            c.A2 = 2149056512;

                            // addiu a2, a2, 0x1778
                            c.A2 = unchecked (c.A2 +6008);

                            // lui a3, 0x8018
                            // addiu a3, a3, 0x1780
                            c.A3 = 2149056512;
                            // The four source vectors lie 8 bytes apart from 0x80181768. The
                            // projected corners go to the primitive's words at +8, +20, +32 and
                            // +44 through the stack arguments set next.
                            c.A3 = unchecked (c.A3 +6016);

                            // addiu v0, s1, 0x0008
                            c.V0 = unchecked (c.S1 +8);

                            // sw v0, 16(sp)
                            psMemory.WriteU32 (c.SP +16, c.V0);

                            // addiu v0, s1, 0x0014
                            c.V0 = unchecked (c.S1 +20);

                            // sw v0, 20(sp)
                            psMemory.WriteU32 (c.SP +20, c.V0);

                            // addiu v0, s1, 0x0020
                            c.V0 = unchecked   (c.S1 +32);

                            // sw v0, 24(sp)
                            psMemory.WriteU32 (c.SP +24, c.V0);

                            // addiu v0, s1, 0x002C
                            c.V0 = unchecked (c.S1 +44);

                            // sw v0, 28(sp)
                            psMemory.WriteU32 (c.SP +28, c.V0);

                            // sw fp, 32(sp)
                            psMemory.WriteU32 (c.SP +32, c.FP);

                            // sw s7, 36(sp)
                            psMemory.WriteU32 (c.SP +36, c.S7);

                            c.RA = 2149243020u;
                            // After projecting, data +34 − 16 is copied to both +32 and +34, so
                            // the scale falls from 0x1000 to 0 in 256 frames. The angles +26, +44
                            // and +46 grow by 8, 16 and 32. S1 then follows offset 0 twice, past
                            // the data block to the next primitive.
                            SoTN_main.RotTransPers4(c, m);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // lh v0, 34(v1)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V1 +34);

                            // addiu v0, v0, -0x0010
                            c.V0 = unchecked (c.V0 -16);

                            // sh v0, 34(v1)
                            psMemory.WriteU16 (c.V1 +34, (ushort) c.V0);

                            // sh v0, 32(v1)
                            psMemory.WriteU16 (c.V1 +32, (ushort) c.V0);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // lh v0, 26(v1)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V1 +26);

                            // addiu v0, v0, 0x0008
                            c.V0 = unchecked (c.V0 +8);

                            // sh v0, 26(v1)
                            psMemory.WriteU16 (c.V1 +26, (ushort) c.V0);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // lh v0, 44(v1)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V1 +44);

                            // addiu v0, v0, 0x0010
                            c.V0 = unchecked (c.V0 +16);

                            // sh v0, 44(v1)
                            psMemory.WriteU16 (c.V1 +44, (ushort) c.V0);

                            // lw v1, 0(s1)
                            c.V1 = psMemory.ReadU32(c.S1);

                            // lh v0, 46(v1)
                            c.V0 = (uint) (short) psMemory.ReadU16 (c.V1 +46);

                            // addiu s5, s5, 0x0001
                            c.S5 = unchecked (c.S5 +1);

                            // addiu v0, v0, 0x0020
                            c.V0 = unchecked (c.V0 +32);

                            // sh v0, 46(v1)
                            psMemory.WriteU16 (c.V1 +46, (ushort) c.V0);

                            // lw s1, 0(s1)
                            c.S1 = psMemory.ReadU32(c.S1);

                            // sltiu v0, s5, 0x0018
                            c.V0 = c.S5 <0x18 ? 1u : 0u;

                            // bne v0, zero, .LBB_29
                            // lw s1, 0(s1)
                            c.S1 = psMemory.ReadU32 (c.S1);
                        }
                        while (c.V0 !=0);

                        // After the last group the state advances only if sp+160 is 8, meaning all
                        // eight groups were finished in this same frame.
                        L3:

                        // lh v0, 136(s2)
                        c.V0 = (uint) (short) psMemory.ReadU16 (c.S2 +136);

                        // addiu s6, s6, 0x0001
                        c.S6 = unchecked (c.S6 +1);

                        // addiu v0, v0, 0x0001
                        c.V0 = unchecked (c.V0 +1);

                        // slt v0, s6, v0
                        c.V0 = (int) c.S6 < (int) c.V0 ? 1u : 0u;
                    } while (c.V0 !=0);
                }

                // lw t0, 160(sp)
                c.T0 = psMemory.ReadU32 (c.SP +160);

                // addiu v0, zero, 0x0008
                c.V0 = 8;

                // bne t0, v0, .LBB_34
                if (c.T0 == c.V0)
                {
                    // lhu v0, 44(s2)
                    c.V0 = psMemory.ReadU16 (c.S2 +44);

                    // addiu v0, v0, 0x0001
                    c.V0 = unchecked (c.V0 +1);

                    // sh v0, 44(s2)
                    psMemory.WriteU16 (c.S2 +44, (ushort) c.V0);
                }

                // lh v0, 132(s2)
                c.V0 = (uint) (short) psMemory.ReadU16 (c.S2 +132);

                // lw s1, 128(s2)
                c.S1 = psMemory.ReadU32(c.S2 +128);

                // lh s4, 2(s2)
                c.S4 = (uint) (short) psMemory.ReadU16(c.S2 +2);

                // sw v0, 152(sp)
                psMemory.WriteU32(c.SP +152, c.V0);

                // slti v0, v0, 0x0101
                c.V0 = (int) c.V0 <257 ? 1u : 0u;
                // Sizes the frame record at +128 as a square around the entity. The half-size h is
                // the low 16 bits of sp+152. The x corners x − h and x + h go to +8/+32 and
                // +20/+44; the y corners go to +10/+22 and +34/+46. Example: x = 128, y = 96, h =
                // 16 gives x 112..144 and y 80..112. On the L2 path h becomes 224 when above 256;
                // on the L6 path it becomes 224 when above 224.
                L7:

                // bne v0, zero, .LBB_38
                if (c.V0 !=0)
                {
                    // addiu v0, zero, 0x00E0
                    c.V0 = 224;
                }
                else
                {
                    // addiu v0, zero, 0x00E0
                    c.V0 = 224;

                    // sw v0, 152(sp)
                    psMemory.WriteU32(c.SP +152, c.V0);
                }

                // lhu v0, 152(sp)
                c.V0 = psMemory.ReadU16(c.SP +152);

                // subu v1, s4, v0
                c.V1 = unchecked (c.S4 - c.V0);

                // addu a0, v0, s4
                c.A0 = unchecked (c.V0 + c.S4);

                // sh v1, 32(s1)
                psMemory.WriteU16 (c.S1 +32, (ushort) c.V1);

                // sh v1, 8(s1)
                psMemory.WriteU16 (c.S1 +8, (ushort) c.V1);

                // sh a0, 44(s1)
                psMemory.WriteU16 (c.S1 +44, (ushort) c.A0);

                // sh a0, 20(s1)
                psMemory.WriteU16 (c.S1 +20, (ushort) c.A0);

                // lh s4, 6(s2)
                c.S4 = (uint) (short) psMemory.ReadU16 (c.S2 +6);

                // subu v1, s4, v0
                c.V1 = unchecked (c.S4 - c.V0);

                // addu v0, v0, s4
                c.V0 = unchecked (c.V0 + c.S4);

                // sh v1, 22(s1)
                psMemory.WriteU16 (c.S1 +22, (ushort) c.V1);

                // sh v1, 10(s1)
                psMemory.WriteU16 (c.S1 +10, (ushort) c.V1);

                // sh v0, 46(s1)
                psMemory.WriteU16 (c.S1 +46, (ushort) c.V0);

                // sh v0, 34(s1)
                psMemory.WriteU16 (c.S1 +34, (ushort) c.V0);

                goto L12;
                // Calls 0x801A524C, then adds 0x2000 to the word at +12. It then calls the pointer
                // at 0x80040000 − 0x3844 with x, y + 4 (sign-extended to 16 bits), sp+40 and 0. If
                // bit 0 of the word at sp+40 is clear, execution goes to L5.
                L4:;

                // jal 0x801A524C
                c.RA = 2149243228u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);

                // addiu a2, sp, 0x0028
                c.A2 = unchecked (c.SP +40);

                // or a3, zero, zero
                c.A3 = 0;

                // lh a0, 2(s2)
                c.A0 = (uint) (short) psMemory.ReadU16 (c.S2 +2);

                // lw v0, 12(s2)
                c.V0 = psMemory.ReadU32(c.S2 +12);

                // lhu a1, 6(s2)
                c.A1 = psMemory.ReadU16 (c.S2 +6);

                // addiu v0, v0, 0x2000
                c.V0 = unchecked (c.V0 +8192);

                // addiu a1, a1, 0x0004
                c.A1 = unchecked (c.A1 +4);

                // sll a1, a1, 16
                c.A1 = c.A1 <<16;

                // sw v0, 12(s2)
                psMemory.WriteU32 (c.S2 +12, c.V0);

                // lui v0, 0x8004
                c.V0 = 2147745792;

                // lw v0, -0x3844(v0)
                c.V0 = psMemory.ReadU32 (c.V0 -14404);

                // sra a1, a1, 16
                c.A1 = (uint) ((int) c.A1 >>16);

                // jalr v0
                c.RA = 2149243284u;
                // When bit 0 is set, +12 is cleared and the halfword at sp+64 (offset 24 of the
                // sp+40 buffer) is added to y. +132 also drops by 1; reaching 0 sets state 5 and
                // ends the frame, otherwise L5 follows.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                // lw v0, 40(sp)
                c.V0 = psMemory.ReadU32(c.SP +40);

                // andi v0, v0, 0x0001
                c.V0 = c.V0 & 1;

                // beq v0, zero, .LBB_33
                if (c.V0 == 0)
                {
                    goto L5;
                }

                // lhu v0, 6(s2)
                c.V0 = psMemory.ReadU16(c.S2 +6);

                // sw zero, 12(s2)
                psMemory.WriteU32(c.S2 +12, 0);

                // lhu a0, 64(sp)
                c.A0 = psMemory.ReadU16(c.SP +64);

                // lhu v1, 132(s2)
                c.V1 = psMemory.ReadU16(c.S2 +132);

                // addu v0, v0, a0
                c.V0 = unchecked (c.V0 + c.A0);

                // addiu v1, v1, -0x0001
                c.V1 = unchecked (c.V1 -1);

                // sh v1, 132(s2)
                psMemory.WriteU16(c.S2 +132, (ushort) c.V1);

                // sll v1, v1, 16
                c.V1 = c.V1 <<16;

                // bne v1, zero, .LBB_36
                if (c.V1 != 0)
                {
                    // sh v0, 6(s2)
                    psMemory.WriteU16(c.S2 +6, (ushort) c.V0);
                }
                else
                {
                    // sh v0, 6(s2)
                    psMemory.WriteU16(c.S2 +6, (ushort) c.V0);

                    // addiu v0, zero, 0x0005
                    c.V0 = 5;

                    // sh v0, 44(s2)
                    psMemory.WriteU16(c.S2 +44, (ushort) c.V0);
                    goto L12;
                }
                // While +132 is 1 or more it drops by 32 per frame: 100 → 68 → 36 → 4 → −28. Once
                // it is below 1 it becomes 16 and the state becomes 5.
                L5:;

                // lh v0, 132(s2)
                c.V0 = (uint) (short) psMemory.ReadU16(c.S2 +132);

                // slti v1, v0, 0x0001
                c.V1 = (int) c.V0 <1 ? 1u : 0u;

                // bne v1, zero, .LBB_40
                if (c.V1 != 0)
                {
                    // addiu v1, v0, -0x0020
                    c.V1 = unchecked (c.V0 -32);
                }
                else
                {
                    // addiu v1, v0, -0x0020
                    c.V1 = unchecked (c.V0 -32);

                    // sh v1, 132(s2)
                    psMemory.WriteU16(c.S2 +132, (ushort) c.V1);
                    goto L6;
                }

                // addiu v0, zero, 0x0010
                c.V0 = 16;

                // sh v0, 132(s2)
                psMemory.WriteU16(c.S2 +132, (ushort) c.V0);

                // addiu v0, zero, 0x0005
                c.V0 = 5;

                // sh v0, 44(s2)
                psMemory.WriteU16(c.S2 +44, (ushort) c.V0);
                // Reloads V0, S1, S4 and sp+152 as the L2 tail does, so L7 sees the same registers
                // from either path. The cap test here uses 225 instead of 257.
                L6:;

                c.V0 = (uint) (short) psMemory.ReadU16(c.S2 +132);
                c.S1 = psMemory.ReadU32(c.S2 +128);
                c.S4 = (uint) (short) psMemory.ReadU16(c.S2 +2);
                psMemory.WriteU32 (c.SP +152, c.V0);

                // slti v0, v0, 0x00E1
                c.V0 = (int) c.V0 <225 ? 1u : 0u;

                // j .LBB_38
                goto L7;
                L8:;
                // Passes the slot index saved at +100 in L0 to the pointer at 0x80040000 − 0x384C.
                // The state then advances, y drops by 4, and execution falls into L9.
                c.A0 = psMemory.ReadU32(c.S2 +100);

                // lui v0, 0x8004
                c.V0 = 2147745792;

                // lw v0, -0x384C(v0)
                c.V0 = psMemory.ReadU32(c.V0 -14412);

                // jalr v0
                c.RA = 2149243524u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                // lhu v1, 44(s2)
                c.V1 = psMemory.ReadU16 (c.S2 +44);

                // lhu v0, 6(s2)
                c.V0 = psMemory.ReadU16 (c.S2 +6);

                // addiu v1, v1, 0x0001
                c.V1 = unchecked (c.V1 +1);

                // addiu v0, v0, -0x0004
                c.V0 = unchecked (c.V0 -4);

                // sh v0, 6(s2)
                psMemory.WriteU16 (c.S2 +6, (ushort) c.V0);

                // sh v1, 44(s2)
                psMemory.WriteU16 (c.S2 +44, (ushort) c.V1);

                // A value of 16 or less at +48 indexes the halfword table at 0x80181788. The
                // entry's low 12 bits choose the branch. Below 0x80: +38 = 3, +40 = 0x801A68B8,
                // +80 and +82 cleared, value kept. 0x80 or more: +38 = 10, +40 = 0x801A72CC, 0x80
                // subtracted. Examples: 0x0085 becomes 5 with +38 = 10; 0x0012 stays 0x12 with +38
                // = 3. The entry's top 4 bits are dropped.
                L9:;

                // lhu v1, 48(s2)
                c.V1 = psMemory.ReadU16 (c.S2 +48);

                // sltiu v0, v1, 17
                c.V0 = c.V1 <= 16 ? 1u : 0u;

                // bne v0, zero, .LBB_43
                if (c.V0 != 0)
                {
                    // sll v0, v1, 1
                    c.V0 = c.V1 <<1;
                }
                else
                {
                    // sll v0, v1, 1
                    c.V0 = c.V1 <<1;

                    // lui v0, 0x8004
                    c.V0 = 2147745792;

                    // lw v0, -0x3660(v0)
                    c.V0 = psMemory.ReadU32(c.V0 -13920);

                    // beq v0, zero, .LBB_56
                    if (c.V0 == 0)
                    {
                        // addiu v1, zero, 0x0017
                        c.V1 = 23;
                    }
                    else
                    {
                        // addiu v1, zero, 0x0017
                        c.V1 = 23;

                        // sh v1, 48(s2)
                        psMemory.WriteU16 (c.S2 +48, (ushort) c.V1);

                        // sh v1, 48(s2)
                        psMemory.WriteU16 (c.S2 +48, (ushort) c.V1);

                        // lhu v1, 48(s2)
                        c.V1 = psMemory.ReadU16 (c.S2 +48);

                        // addiu v0, zero, 0x0003
                        c.V0 = 3;

                        // sh v0, 38(s2)
                        psMemory.WriteU16 (c.S2 +38, (ushort) c.V0);

                        // lui v0, 0x801A
                        c.V0 = 2149187584;

                        // addiu v0, v0, 0x68B8
                        c.V0 = unchecked (c.V0 +26808);

                        // sw v0, 40(s2)
                        psMemory.WriteU32 (c.S2 +40, c.V0);

                        // sh zero, 82(s2)
                        psMemory.WriteU16 (c.S2 +82, (ushort) 0);

                        // addiu v0, zero, 0x0010
                        c.V0 = 16;

                        // sh zero, 80(s2)
                        psMemory.WriteU16 (c.S2 +80, (ushort) 0);
                        // A nonzero word at 0x80040000 − 0x3660 makes +48 = 23 take the
                        // small-entry path, ending as 0x8017.
                        goto L11;
                    }
                    // addiu v0, zero, 0x000B
                    c.V0 = 11;

                    // sh v0, 38(s2)
                    psMemory.WriteU16 (c.S2 +38, (ushort) c.V0);

                    // lui v0, 0x801A
                    c.V0 = 2149187584;

                    // addiu v0, v0, 0x7B64
                    c.V0 = unchecked (c.V0 +31588);

                    // sw v0, 40(s2)
                    psMemory.WriteU32 (c.S2 +40, c.V0);

                    // lhu v0, 48(s2)
                    c.V0 = psMemory.ReadU16 (c.S2 +48);

                    // addiu v1, zero, 0x0010
                    c.V1 = 16;

                    // sh zero, 82(s2)
                    psMemory.WriteU16 (c.S2 +82, (ushort) 0);

                    // sh zero, 80(s2)
                    psMemory.WriteU16 (c.S2 +80, (ushort) 0);

                    // sb v1, 109(s2)
                    psMemory.WriteU8 (c.S2 +109, (byte) c.V1);

                    // sll v0, v0, 1
                    c.V0 = c.V0 <<1;

                    // lui at, 0x8018
                    c.At = 2149056512;

                    // addu at, at, v0
                    c.At = unchecked (c.At + c.V0);

                    // lhu v0, 0x1788(at)
                    c.V0 = psMemory.ReadU16 (c.At +6024);

                    // sh zero, 44(s2)
                    psMemory.WriteU16 (c.S2 +44, (ushort) 0);

                    // sh v0, 48(s2)
                    psMemory.WriteU16 (c.S2 +48, (ushort) c.V0);
                    // When that word is zero, the table is read with the current +48 as index and
                    // the entry is stored without bit 15. +38 becomes 11 and the state becomes 0.
                    goto L12;
                }

                // lui at, 0x8018
                c.At = 2149056512;

                // addu at, at, v0
                c.At = unchecked (c.At + c.V0);

                // lhu v0, 0x1788(at)
                c.V0 = psMemory.ReadU16 (c.At +6024);

                // andi v1, v0, 0x0FFF
                c.V1 = c.V0 & 4095u;

                // sh v0, 48(s2)
                psMemory.WriteU16 (c.S2 +48, (ushort) c.V0);

                // slti v0, v1, 0x0080
                c.V0 = (int) c.V1 <0x80 ? 1u : 0u;

                // beq v0, zero, .LBB_53
                if (c.V0 == 0)
                {
                    // addiu v0, zero, 0x0003
                    c.V0 = 3;
                }
                else
                {
                    // addiu v0, zero, 0x0003
                    c.V0 = 3;

                    // sh v0, 38(s2)
                    psMemory.WriteU16 (c.S2 +38, (ushort) c.V0);

                    // lui v0, 0x801A
                    c.V0 = 2149187584;

                    // addiu v0, v0, 0x68B8
                    c.V0 = unchecked (c.V0 +26808);

                    // sw v0, 40(s2)
                    psMemory.WriteU32 (c.S2 +40, c.V0);

                    // sh zero, 82(s2)
                    psMemory.WriteU16 (c.S2 +82, (ushort) 0);

                    // sh zero, 80(s2)
                    psMemory.WriteU16 (c.S2 +80, (ushort) 0);
                    goto L10;
                }

                // addiu v1, v1, -0x0080
                c.V1 = unchecked (c.V1 -128);

                // addiu v0, zero, 0x000A
                c.V0 = 10;

                // sh v0, 38(s2)
                psMemory.WriteU16 (c.S2 +38, (ushort) c.V0);

                // lui v0, 0x801A
                c.V0 = 2149187584;

                // addiu v0, v0, 0x72CC
                c.V0 = unchecked (c.V0 +29388);

                // sw v0, 40(s2)
                psMemory.WriteU32(c.S2 +40, c.V0);
                L10:;

                // sh v1, 48(s2)
                psMemory.WriteU16(c.S2 +48, (ushort) c.V1);

                // lhu v1, 48(s2)
                c.V1 = psMemory.ReadU16(c.S2 +48);

                // addiu v0, zero, 0x0010
                c.V0 = 16;
                // Every path here sets +109 to 16 and the state to 0.
                L11:;

                // sb v0, 109(s2)
                psMemory.WriteU8(c.S2 +109, (byte) c.V0);

                // sh zero, 44(s2)
                psMemory.WriteU16(c.S2 +44, (ushort) 0);
                // Setting bit 15 makes +48 at least 0x8000, so a later pass through L9 takes the
                // branch for values above 16 instead of the table lookup. For example 5 becomes
                // 0x8005.
                c.V1 = unchecked (c.V1 | 32768);

                // sh v1, 48(s2)
                psMemory.WriteU16(c.S2 +48, (ushort) c.V1);
            }

            // Every path except the fallback dispatch ends here.
            L12:;

            // --- epilog ---
            c.RA = psMemory.ReadU32(c.SP +228);
            c.FP = psMemory.ReadU32(c.SP +224);
            c.S7 = psMemory.ReadU32(c.SP +220);
            c.S6 = psMemory.ReadU32(c.SP +216);
            c.S5 = psMemory.ReadU32(c.SP +212);
            c.S4 = psMemory.ReadU32(c.SP +208);
            c.S3 = psMemory.ReadU32(c.SP +204);
            c.S2 = psMemory.ReadU32(c.SP +200);
            c.S1 = psMemory.ReadU32(c.SP +196);
            c.S0 = psMemory.ReadU32(c.SP +192);

            // Pops the 232-byte frame; this must match the subtraction at entry.
            c.SP = unchecked (c.SP + 232);
        }

    }
}
