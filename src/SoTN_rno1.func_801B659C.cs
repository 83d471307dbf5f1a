using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Per-frame update for one entity whose address stays in S0 throughout. The halfword at
        /// +44 is the step. Steps 0 to 4 are routed through a table of code addresses at
        /// 0x80185E0C. Any step of 5 or more only runs the shared drawing code at block_26.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B659C(CpuContext c, IMemory m)
        {
            var p = (PSMemory) m;
            // SP -= 48;
            c.SP = (uint)(c.SP - 48);
            // (p.data uword[0 + 8145] @ SP + 32) = S0;
            p.WriteU32(c.SP + 32u, c.S0);
            // S0 = A0;
            c.S0 = c.A0;
            // (p.data uword[0 + 8145] @ SP + 40) = RA;
            p.WriteU32(c.SP + 40u, c.RA);
            // (p.data uword[0 + 8145] @ SP + 36) = S1;
            p.WriteU32(c.SP + 36u, c.S1);
            // lhu           $v1, 0x2C($s0)
            c.V1 = p.ReadU16(c.S0 + 44u);
            // V0 = (uint)(V1 < 5);
            c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
            // if (V0 == 0x0) {
            if (c.V0 == 0u)
            {
                // V0 = (uint)(V1 << 2);
                c.V0 = (uint)(c.V1 << 2);
                // A3 = 0;
                c.A3 = (uint)(0);
                // Steps of 5 or more skip every state and only refresh the three linked drawing
                // nodes.
                goto block_26;
            }
            // else {
            else
            {
                // V0 = (uint)(V1 << 2);
                c.V0 = (uint)(c.V1 << 2);
                // AT = 0x80180000;
                c.At = 2149187584u;
                // AT = (uint)(AT + V0);
                c.At = c.At + c.V0;
                // V0 = (p.data uword[0 + 24076] @ AT + 24076);
                c.V0 = p.ReadU32(c.At + 24076u);
                // Each table word is an absolute code address, so the cases match addresses rather
                // than step numbers, and the table's contents decide which step reaches which
                // block.
                uint jtStackTop = c.V0;
                switch (jtStackTop)
                {
                    case 0x801B65DC: goto block_5;
                    case 0x801B6718: goto block_6;
                    case 0x801B6758: goto block_13;
                    case 0x801B6804: goto block_18;
                    case 0x801B68CC: goto block_9;
                }
                // default switch (JALR)
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
// Setup step. It initialises the entity, then calls the function whose address is stored at
// 0x8003C7B8 with arguments 4 and 3. The result is taken as a signed 16-bit index.
block_5:
            // A0 = 0x80180000 + 0x730;
            c.A0 = (uint)(2149056512u + 1840u);
            // $ra = 0x801B65EC;
            c.RA = 2149279212u;
            // jal           RNO1_InitializeEntity
            RNO1_InitializeEntity(c, m);
            // A0 = 4;
            c.A0 = (uint)(4);
            // V0 = (p.data uword @ 0x80040000 - 14408);
            c.V0 = p.ReadU32(2147745792u - 14408u);
            // A1 = 3;
            c.A1 = (uint)(3);
            // $ra = 0x801B6604;
            c.RA = 2149279236u;
            // jalr          $v0
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // V0 <<= 16;
            c.V0 = (uint)(c.V0 << 16);
            // A2 = (V0 >> 16);
            c.A2 = (uint)((int)c.V0 >> 16);
            // V0 = 0xFFFFFFFF;
            c.V0 = 4294967295u;
            // if (A2 == V0) goto L8;
            if (c.A2 == c.V0)
            {
                // V0 = (uint)(A2 << 1);
                c.V0 = (uint)(c.A2 << 1);
                // A result of -1 means no index was obtained, so the entity destroys itself
                // instead of using it.
                goto block_10;
            }
            // V0 = (uint)(A2 << 1);
            c.V0 = (uint)(c.A2 << 1);
            // V0 = (uint)(V0 + A2);
            c.V0 = (uint)(c.V0 + c.A2);
            // V0 = (uint)(V0 << 2);
            c.V0 = (uint)(c.V0 << 2);
            // V0 = (uint)(V0 + A2);
            c.V0 = (uint)(c.V0 + c.A2);
            // V0 = (uint)(V0 << 2);
            c.V0 = (uint)(c.V0 << 2);
            // V1 = 0x803E0000;
            c.V1 = 2148007936u;
            // V1 = (uint)(V1 + 28652);
            c.V1 = (uint)(c.V1 + 28652u);
            // A0 = (uint)(V0 + V1);
            c.A0 = (uint)(c.V0 + c.V1);
            // A1 = 0x80180000 + 0x1E8C;
            c.A1 = (uint)(2149056512u + 7820u);
            // A3 = 0;
            c.A3 = (uint)(0);
            // T3 = 0x12;
            c.T3 = (uint)(18);
            // T2 = 0x216;
            c.T2 = (uint)(534);
            // T1 = 0x40;
            c.T1 = (uint)(64);
            // T0 = 0x5F;
            c.T0 = (uint)(95);
            // V0 = (p.data uword[0 + 8145] @ S0 + 52);
            c.V0 = p.ReadU32(c.S0 + 52u);
            // V1 = 0x00800000;
            c.V1 = (uint)(8388608);
            // (p.data uword[0 + 8145] @ S0 + 100) = A2;
            p.WriteU32(c.S0 + 100u, c.A2);
            // (p.data uword[0 + 8145] @ S0 + 124) = A0;
            p.WriteU32(c.S0 + 124u, c.A0);
            // V0 = (uint)(V0 | V1);
            c.V0 = (uint)(c.V0 | c.V1);
            // (p.data uword[0 + 8145] @ S0 + 52) = V0;
            p.WriteU32(c.S0 + 52u, c.V0);
            // A0 is 0x803E6FEC + index * 52, since the shift/add chain computes ((i*3)*4 + i)*4 =
            // 52i, so index 2 gives +104. That address is kept at +124 and the index at +100, and
            // bit 0x00800000 is set in the flags word at +52. The loop fills exactly three nodes,
            // following the link word at offset 0 of each node to the next, so the chain must hold
            // at least three. Each pass consumes four bytes from the table at 0x80181E8C. The
            // first two, less 0x80, go to +12/+36 and +24/+48. The third is repeated into +4..+6
            // and the fourth into +16..+18. The words at +4 and +16 are then copied to +28 and
            // +40, which also carries whatever byte sits at +7 and +19. +38 gets the entity's +36
            // plus 2.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // (p.data uhalf[0 + 26] @ A0 + 26) = T3;
                p.WriteU16(c.A0 + 26u, (ushort)((c.T3)));
                // (p.data uhalf[short[0x80000000 + 7820]] @ A0 + 14) = T2;
                p.WriteU16(c.A0 + 14u, (ushort)((c.T2)));
                // V0 = (p.data ubyte[0 + 7820] @ A1);
                c.V0 = (uint)(p.ReadU8(c.A1));
                // A1 += sign(1);
                c.A1 = (uint)((uint)(c.A1) + (uint)((Math.Sign(1))));
                // V0 -= 0x80;
                c.V0 = (uint)(c.V0 - 128u);
                // (p.data ubyte[0 + 7821] @ A0 + 36) = V0;
                p.WriteU8(c.A0 + 36u, (byte)((c.V0)));
                // (p.data ubyte[0 + 7821] @ A0 + 12) = V0;
                p.WriteU8(c.A0 + 12u, (byte)((c.V0)));
                // V0 = (p.data ubyte[0 + 7820] @ A1);
                c.V0 = (uint)(p.ReadU8(c.A1));
                // A1 += sign(1);
                c.A1 = (uint)((uint)(c.A1) + (uint)((Math.Sign(1))));
                // (p.data ubyte[0 + 7821] @ A0 + 25) = T1;
                p.WriteU8(c.A0 + 25u, (byte)((c.T1)));
                // (p.data ubyte[0 + 7821] @ A0 + 13) = T1;
                p.WriteU8(c.A0 + 13u, (byte)((c.T1)));
                // (p.data ubyte[+49] @ A0 + 49) = T0;
                p.WriteU8(c.A0 + 49u, (byte)((c.T0)));
                // (p.data ubyte[+37] @ A0 + 37) = T0;
                p.WriteU8(c.A0 + 37u, (byte)((c.T0)));
                // V0 -= 0x80;
                c.V0 = (uint)(c.V0 - 128u);
                // (p.data ubyte[0 + 7821] @ A0 + 48) = V0;
                p.WriteU8(c.A0 + 48u, (byte)((c.V0)));
                // (p.data ubyte[0 + 7821] @ A0 + 24) = V0;
                p.WriteU8(c.A0 + 24u, (byte)((c.V0)));
                // V0 = (p.data ubyte[0 + 7820] @ A1);
                c.V0 = (uint)(p.ReadU8(c.A1));
                // (p.data ubyte[0 + 7821] @ A0 + 6) = V0;
                p.WriteU8(c.A0 + 6u, (byte)((c.V0)));
                // (p.data ubyte[0 + 7821] @ A0 + 5) = V0;
                p.WriteU8(c.A0 + 5u, (byte)((c.V0)));
                // (p.data ubyte[0 + 7821] @ A0 + 4) = V0;
                p.WriteU8(c.A0 + 4u, (byte)((c.V0)));
                // V0 = (p.data uword[0 + 8145] @ A0 + 4);
                c.V0 = (uint)(p.ReadU32(c.A0 + 4u));
                // A1 += sign(1);
                c.A1 = (uint)((uint)(c.A1) + (uint)((Math.Sign(1))));
                // (p.data uword[0 + 8145] @ A0 + 28) = V0;
                p.WriteU32(c.A0 + 28u, c.V0);
                // V0 = (p.data ubyte[0 + 7820] @ A1);
                c.V0 = (uint)(p.ReadU8(c.A1));
                // A3 += sign(1);
                c.A3 = (uint)((uint)(c.A3) + (uint)((Math.Sign(1))));
                // (p.data ubyte[0 + 7821] @ A0 + 18) = V0;
                p.WriteU8(c.A0 + 18u, (byte)((c.V0)));
                // (p.data ubyte[0 + 7821] @ A0 + 17) = V0;
                p.WriteU8(c.A0 + 17u, (byte)((c.V0)));
                // (p.data ubyte[0 + 7821] @ A0 + 16) = V0;
                p.WriteU8(c.A0 + 16u, (byte)((c.V0)));
                // V0 = (p.data uword[0 + 8145] @ A0 + 16);
                c.V0 = (uint)(p.ReadU32(c.A0 + 16u));
                // (p.data uword[0 + 8145] @ A0 + 40) = V0;
                p.WriteU32(c.A0 + 40u, c.V0);
                // V1 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 36);
                c.V1 = (uint)(p.ReadU16(c.S0 + 36u));
                // V0 = 0x37;
                c.V0 = (uint)(55);
                // (p.data uhalf[0 + 7821] @ A0 + 50) = V0;
                p.WriteU16(c.A0 + 50u, (ushort)((c.V0)));
                // V0 = (uint)(A3 < 3);
                c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
                // V1 += 2;
                c.V1 = (uint)(c.V1 + 2u);
                // (p.data uhalf[0 + 7821] @ A0 + 38) = V1;
                p.WriteU16(c.A0 + 38u, (ushort)((c.V1)));
                // A0 = (p.data uword[0 + 8145] @ A0);
                c.A0 = (uint)(p.ReadU32(c.A0));
                // if (V0 == 0x0) goto L2;
                if (c.V0 == 0u)
                {
                    break;
                }
                // A1 += sign(1);
                c.A1 = (uint)((uint)(c.A1) + (uint)((Math.Sign(1))));
            } while (true);
            // A1 += sign(1);
            c.A1 = (uint)((uint)(c.A1) + (uint)((Math.Sign(1))));
            // V0 = 0x60;
            c.V0 = (uint)(96);
            // (p.data uhalf[short[0x80000000 + 7946]] @ S0 + 134) = V0;
            p.WriteU16(c.S0 + 134u, (ushort)((c.V0)));
            // (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144) = sign(0);
            p.WriteU16(c.S0 + 144u, (ushort)((Math.Sign(0))));
// Rising step. +146 is reset to 16 on every pass, and +144 grows by 16 while below 128. Starting
// from the 0 written at setup it stores 16, 32, ... 128 over eight passes. On the ninth pass it
// pins +144 at 128, sets +60 to 1 and advances the step. +134 was set to 96 at setup and is the
// countdown used below.
block_6:
            // lh            $v1, short[0x80000000 + 7884]($s0)
            c.V1 = (uint)((short)(p.ReadU16(c.S0 + 144u)));
            // V0 = 0x10;
            c.V0 = (uint)(16);
            // (p.data uhalf[short[0x80000000 + 7886]] @ S0 + 146) = V0;
            p.WriteU16(c.S0 + 146u, (ushort)((c.V0)));
            // V0 = V1;
            c.V0 = (uint)(c.V1);
            // V1 = (uint)((int)V1 < 128);
            c.V1 = (uint)(((int)c.V1 < 128) ? 1 : 0);
            // if (V1 == 0x0) goto L3;
            if (c.V1 == 0u)
            {
                // V0 += 0x10;
                c.V0 = (uint)(c.V0 + 16u);
                goto block_12;
            }
            // V0 += 0x10;
            c.V0 = (uint)(c.V0 + 16u);
            // (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144) = V0;
            p.WriteU16(c.S0 + 144u, (ushort)((c.V0)));
            goto block_13;
block_12:
            // V0 = 0x80;
            c.V0 = (uint)(128);
            // (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144) = V0;
            p.WriteU16(c.S0 + 144u, (ushort)((c.V0)));
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 44);
            c.V0 = (uint)(p.ReadU16(c.S0 + 44u));
            // V1 = 1;
            c.V1 = (uint)(1);
            // (p.data uhalf[0 + 7860] @ S0 + 60) = V1;
            p.WriteU16(c.S0 + 60u, (ushort)((c.V1)));
            // V0 = (uint)(V0 + 1);
            c.V0 = (uint)(c.V0 + 1u);
            // (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 44) = V0;
            p.WriteU16(c.S0 + 44u, (ushort)((c.V0)));
// Every fourth count of +134 (low two bits zero) a trailing copy is spawned from the entity slots
// between 0x803DD858 and 0x803DEFD8. The copy is made with 0x23 and this entity as source. It gets
// this entity's +36 minus one, plus copies of +144 and +20.
block_13:
            // V0 = (p.data uhalf[short[0x80000000 + 7946]] @ S0 + 134);
            c.V0 = (uint)(p.ReadU16(c.S0 + 134u));
            // V0 = (uint)(V0 & 3);
            c.V0 = (uint)(c.V0 & 3);
            // if (V0 != 0) goto L4;
            if (c.V0 != 0u)
            {
                goto block_15;
            }
            // A0 = 0x803E0000;
            c.A0 = (uint)(2148007936u);
            // A0 = (uint)(A0 - 0x27A8);
            c.A0 = (uint)(c.A0 - 10152u);
            // A1 = (uint)(A0 + 0x1780);
            c.A1 = (uint)(c.A0 + 6016u);
            // $ra = 0x801B677C;
            c.RA = 2149279612u;
            // jal           RNO1_AllocEntity
            RNO1_AllocEntity(c, m);
            // S1 = V0;
            c.S1 = (uint)(c.V0);
            // if (S1 == 0x0) goto L4;
            if (c.S1 == 0u)
            {
                // A0 = 0x23;
                c.A0 = (uint)(35);
                // No free slot: the copy is skipped this time, and the sound and movement below
                // still run.
                goto block_15;
            }
            // A0 = 0x23;
            c.A0 = (uint)(35);
            // A1 = S0;
            c.A1 = (uint)(c.S0);
            // A2 = S1;
            c.A2 = (uint)(c.S1);
            // $ra = 0x801B6794;
            c.RA = 2149279636u;
            // jal           RNO1_CreateEntityFromEntity
            RNO1_CreateEntityFromEntity(c, m);
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 36);
            c.V0 = (uint)(p.ReadU16(c.S0 + 36u));
            // V0 = (uint)(V0 - 1);
            c.V0 = (uint)(c.V0 - 1u);
            // (p.data uhalf[0 + 7932] @ S1 + 36) = V0;
            p.WriteU16(c.S1 + 36u, (ushort)((c.V0)));
            // V0 = (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144);
            c.V0 = (uint)(p.ReadU16(c.S0 + 144u));
            // (p.data uhalf[0 + 4 + 7932] @ S1 + 144) = V0;
            p.WriteU16(c.S1 + 144u, (ushort)((c.V0)));
            // V0 = (p.data uhalf[short[0x80000000 + 7832]] @ S0 + 20);
            c.V0 = (uint)(p.ReadU16(c.S0 + 20u));
            // (p.data uhalf[0 + 7852] @ S1 + 20) = V0;
            p.WriteU16(c.S1 + 20u, (ushort)((c.V0)));
// Sound 1566 plays whenever the low four bits of +134 are zero, which is once every 16 counts.
block_15:
            // V0 = (p.data uhalf[short[0x80000000 + 7946]] @ S0 + 134);
            c.V0 = (uint)(p.ReadU16(c.S0 + 134u));
            // V0 = (uint)(V0 & 15);
            c.V0 = (uint)(c.V0 & 15);
            // if (V0 != 0) goto L5;
            if (c.V0 != 0u)
            {
                goto block_17;
            }
            // A0 = 1566;
            c.A0 = (uint)(1566);
            // $ra = 0x801B67D8;
            c.RA = 2149279704u;
            // jal           RNO1_PlaySfxPositional
            RNO1_PlaySfxPositional(c, m);
// Once +134 drops below 16 (signed), sound 1569 plays and the step advances. This happens within
// the same call as whichever block the table routed to.
block_17:
            // V0 = (p.data short[short[0x80000000 + 7946]] @ S0 + 134);
            c.V0 = (uint)((short)(p.ReadU16(c.S0 + 134u)));
            // V0 = (uint)((int)V0 < 16);
            c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
            // if (V0 == 0x0) goto L6;
            if (c.V0 == 0u)
            {
                goto block_18;
            }
            // A0 = 1569;
            c.A0 = (uint)(1569);
            // $ra = 0x801B67F4;
            c.RA = 2149279732u;
            // jal           RNO1_PlaySfxPositional
            RNO1_PlaySfxPositional(c, m);
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 44);
            c.V0 = (uint)(p.ReadU16(c.S0 + 44u));
            // V0 = (uint)(V0 + 1);
            c.V0 = (uint)(c.V0 + 1u);
            // (p.data uhalf[0 + 7848] @ S0 + 44) = V0;
            p.WriteU16(c.S0 + 44u, (ushort)((c.V0)));
// On an odd rand() result, +144 is nudged by one. Values below 136 go up by one and values of 136
// or more go down by one, so from 128 it creeps up and then jitters around 135 and 136.
block_18:
            // $ra = 0x801B680C;
            c.RA = 2149279756u;
            // jal           rand
            Random_rno1(c, m);
            // V0 = (V0 & 1);
            c.V0 = (uint)(c.V0 & 1u);
            // if (V0 == 0) goto L7;
            if (c.V0 != 0u)
            {
                // A0 = (uint)((short)(p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144));
                c.A0 = (uint)((short)(p.ReadU16(c.S0 + 144u)));
                // V0 = (uint)((int)A0 < 136);
                c.V0 = (uint)(((int)c.A0 < 136) ? 1 : 0);
                // if (V0 == 0) goto L8;
                if (c.V0 == 0u)
                {
                    // V1 = A0;
                    c.V1 = (uint)(c.A0);
                }
                else
                {
                    // V1 = A0;
                    c.V1 = (uint)(c.A0);
                    // V0 = (uint)(V1 + 1);
                    c.V0 = (uint)(c.V1 + 1u);
                    goto block_20;
                }
                // V0 = (uint)((int)A0 < 121);
                c.V0 = (uint)(((int)c.A0 < 121) ? 1 : 0);
                // if (V0 != 0x0) goto L9;
                if (c.V0 != 0u)
                {
                    // V0 = (uint)(V1 - 1);
                    c.V0 = (uint)(c.V1 - 1u);
                    goto block_21;
                }
                // V0 = (uint)(V1 - 1);
                c.V0 = (uint)(c.V1 - 1u);
block_20:
                // (p.data uhalf[0 + 7884] @ S0 + 144) = V0;
                p.WriteU16(c.S0 + 144u, (ushort)((c.V0)));
            }
// Byte +71 is set to 8. Byte +70 becomes +144/2 + 16, where the sign-bit add makes the halving
// round toward zero. Halfword +16 becomes -(+144)/2 - 16. With +144 = 128 these are 80 and -80.
block_21:
            // V0 = (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144);
            c.V0 = (uint)(p.ReadU16(c.S0 + 144u));
            // V1 = 8;
            c.V1 = (uint)(8);
            // (p.data ubyte[0 + 7932] @ S0 + 71) = V1;
            p.WriteU8(c.S0 + 71u, (byte)((c.V1)));
            // V0 <<= 16;
            c.V0 = (uint)(c.V0 << 16);
            // V1 = (V0 >> 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            // V0 >>= 31;
            c.V0 = (uint)(c.V0 >> 31);
            // V1 += V0;
            c.V1 = (uint)(c.V1 + c.V0);
            // V1 >>= 1;
            c.V1 = (uint)((int)c.V1 >> 1);
            // V0 = (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144);
            c.V0 = (uint)((short)(p.ReadU16(c.S0 + 144u)));
            // V1 += 0x10;
            c.V1 = (uint)(c.V1 + 16u);
            // (p.data ubyte[0 + 7931] @ S0 + 70) = V1;
            p.WriteU8(c.S0 + 70u, (byte)((c.V1)));
            // V0 = (uint)(0 - V0);
            c.V0 = (uint)((uint)(0) - (uint)(c.V0));
            // V1 = (V0 >> 31);
            c.V1 = (uint)(c.V0 >> 31);
            // V0 += V1;
            c.V0 = (uint)(c.V0 + c.V1);
            // V0 >>= 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            // V1 = (p.data uhalf[short[0x80000000 + 7730]] @ S0 - 150);
            c.V1 = (uint)(p.ReadU16(c.S0 - 150u));
            // V0 -= 0x10;
            c.V0 = (uint)(c.V0 - 16u);
            // (p.data uhalf[0 + 7852] @ S0 + 16) = V0;
            p.WriteU16(c.S0 + 16u, (ushort)((c.V0)));
            // V0 = 0x21;
            c.V0 = (uint)(33);
            // if (V1 == V0) goto L10;
            if (c.V1 == c.V0)
            {
                // V0 = 1;
                c.V0 = (uint)(1);
                // If the halfword 150 bytes before this entity is not 0x21, +134 is forced to 1.
                // The decrement below then reaches 0 this frame and the step ends at once.
                goto block_24;
            }
            // V0 = 1;
            c.V0 = (uint)(1);
            // (p.data uhalf[0 + 7946] @ S0 + 134) = V0;
            p.WriteU16(c.S0 + 134u, (ushort)((c.V0)));
// Countdown. Only the low 16 bits are tested. When they reach 0, +60 is cleared and the step
// advances; otherwise only drawing runs this frame.
block_24:
            // V0 = (p.data uhalf[short[0x80000000 + 7946]] @ S0 + 134);
            c.V0 = (uint)(p.ReadU16(c.S0 + 134u));
            // V0 = (uint)(V0 - 1);
            c.V0 = (uint)(c.V0 - 1u);
            // (p.data uhalf[0 + 7946] @ S0 + 134) = V0;
            p.WriteU16(c.S0 + 134u, (ushort)((c.V0)));
            // V0 <<= 16;
            c.V0 = (uint)(c.V0 << 16);
            // if (V0 != 0x0) goto L11;
            if (c.V0 != 0u)
            {
                // A3 = 0;
                c.A3 = (uint)(0);
                goto block_26;
            }
            // A3 = 0;
            c.A3 = (uint)(0);
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 44);
            c.V0 = (uint)(p.ReadU16(c.S0 + 44u));
            // (p.data uhalf[0 + 7860] @ S0 + 60) = sign(0);
            p.WriteU16(c.S0 + 60u, (ushort)((Math.Sign(0))));
            // V0 = (uint)(V0 + 1);
            c.V0 = (uint)(c.V0 + 1u);
            // (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 44) = V0;
            p.WriteU16(c.S0 + 44u, (ushort)((c.V0)));
            goto block_26;
// Final step. +146 counts down once per call, so if it still holds the 16 the rising step writes,
// this step lasts 16 calls. When it reaches 0 the entity is destroyed with no last drawing pass.
block_9:
            // V0 = (p.data uhalf[short[0x80000000 + 7886]] @ S0 + 146);
            c.V0 = (uint)(p.ReadU16(c.S0 + 146u));
            // V0 = (uint)(V0 - 1);
            c.V0 = (uint)(c.V0 - 1u);
            // (p.data uhalf[0 + 7886] @ S0 + 146) = V0;
            p.WriteU16(c.S0 + 146u, (ushort)((c.V0)));
            // V0 <<= 16;
            c.V0 = (uint)(c.V0 << 16);
            // if (V0 != 0x0) goto L12;
            if (c.V0 != 0u)
            {
                // A3 = 0;
                c.A3 = (uint)(0);
                goto block_26;
            }
            // A3 = 0;
            c.A3 = (uint)(0);
// Shared destroy path, also taken when setup obtained no index.
block_10:
            // A0 = S0;
            c.A0 = (uint)(c.S0);
            // $ra = 0x801B68F0;
            c.RA = 2149279984u;
            // jal           DestroyEntity
            DestroyEntity_rno1(c, m);
            goto block_27;
// Drawing refresh for the three nodes chained from +124. Vertically each node spans +6 minus and
// plus +146. The lower value goes to +10/+22 and the upper to +34/+46, so +6 = 100 and +146 = 16
// give 84 and 116.
block_26:
            // T1 = 0x216;
            c.T1 = (uint)(534);
            // T0 = 0x217;
            c.T0 = (uint)(535);
            // A2 = (p.data short[short[0x80000000 + 7826]] @ S0 + 2);
            c.A2 = (uint)((short)(p.ReadU16(c.S0 + 2u)));
            // V1 = (p.data short[short[0x80000000 + 7830]] @ S0 + 6);
            c.V1 = (uint)((short)(p.ReadU16(c.S0 + 6u)));
            // V0 = (p.data uword @ 0x80040000 - 13928);
            c.V0 = (uint)(p.ReadU32(2147745792u - 13928u));
            // A0 = (p.data uword[0 + 8145] @ S0 + 124);
            c.A0 = (uint)(p.ReadU32(c.S0 + 124u));
            // A1 = V0 & 1;
            c.A1 = (uint)(c.V0 & 1);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // V0 = (p.data uhalf[short[0x80000000 + 7886]] @ S0 + 146);
                c.V0 = (uint)(p.ReadU16(c.S0 + 146u));
                // V0 = (uint)(V1 - V0);
                c.V0 = (uint)(c.V1 - c.V0);
                // (p.data uhalf[0 + 22] @ A0 + 22) = V0;
                p.WriteU16(c.A0 + 22u, (ushort)((c.V0)));
                // (p.data uhalf[0 + 10] @ A0 + 10) = V0;
                p.WriteU16(c.A0 + 10u, (ushort)((c.V0)));
                // V0 = (p.data uhalf[short[0x80000000 + 7886]] @ S0 + 146);
                c.V0 = (uint)(p.ReadU16(c.S0 + 146u));
                // V0 = (uint)(V0 + V1);
                c.V0 = (uint)(c.V0 + c.V1);
                // (p.data uhalf[0 + 46] @ A0 + 46) = V0;
                p.WriteU16(c.A0 + 46u, (ushort)((c.V0)));
                // The low bit of the word at 0x8003C998 picks 535 (bit clear) or 534 (bit set) for
                // +14 in all three nodes. The value therefore alternates whenever that bit
                // changes.
                if (c.A1 == 0u)
                {
                    // (p.data uhalf[0 + 34] @ A0 + 34) = V0;
                    p.WriteU16(c.A0 + 34u, (ushort)((c.V0)));
                }
                else
                {
                    // (p.data uhalf[0 + 34] @ A0 + 34) = V0;
                    p.WriteU16(c.A0 + 34u, (ushort)((c.V0)));
                    // (p.data uhalf[0 + 14] @ A0 + 14) = T1;
                    p.WriteU16(c.A0 + 14u, (ushort)((c.T1)));
                    goto block_29;
                }
                // (p.data uhalf[short[0x80000000 + 7764]] @ A0 + 14) = T0;
                p.WriteU16(c.A0 + 14u, (ushort)((c.T0)));
block_29:
                // A0 = (p.data uword[0 + 8145] @ A0);
                c.A0 = (uint)(p.ReadU32(c.A0));
                // A3 += sign(1);
                c.A3 = (uint)((uint)(c.A3) + (uint)((Math.Sign(1))));
                // V0 = (uint)(A3 < 3);
                c.V0 = (uint)(((int)c.A3 < 3) ? 1 : 0);
            } while (c.V0 != 0u);
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 20);
            c.V0 = (uint)(p.ReadU16(c.S0 + 20u));
            // A0 = (p.data uword[0 + 8145] @ S0 + 124);
            c.A0 = (uint)(p.ReadU32(c.S0 + 124u));
            // if (V0 == 0) goto L14;
            if (c.V0 == 0u)
            {
                // V1 = A2;
                c.V1 = (uint)(c.A2);
            }
            else
            {
                // V1 = A2;
                c.V1 = (uint)(c.A2);
                // V1 = (uint)(V1 - 16);
                c.V1 = (uint)(c.V1 - 16u);
                goto block_32;
            }
            // V1 = (uint)(V1 + 16);
            c.V1 = (uint)(c.V1 + 16u);
// Horizontal edges start from +2 offset by 16. They then step by 32, by +144 and by 32 again:
// upward when +20 is nonzero, downward when it is zero. Each node's +8/+32 edge is reused as the
// next node's +20/+44 edge, so the three quads join into one strip. With +2 = 100, +20 = 0 and
// +144 = 128 the edges are 116, 84, -44 and -76.
block_32:
            // V0 = V1;
            c.V0 = (uint)(c.V1);
            // (p.data uhalf[0 + 44] @ A0 + 44) = V0;
            p.WriteU16(c.A0 + 44u, (ushort)((c.V0)));
            // (p.data uhalf[0 + 20] @ A0 + 20) = V0;
            p.WriteU16(c.A0 + 20u, (ushort)((c.V0)));
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 20);
            c.V0 = (uint)(p.ReadU16(c.S0 + 20u));
            // if (V0 != 0) goto L15;
            if (c.V0 != 0u)
            {
                // V0 = (uint)(V1 + 32);
                c.V0 = (uint)(c.V1 + 32u);
                goto block_35;
            }
            // V0 = (uint)(V1 - 32);
            c.V0 = (uint)(c.V1 - 32u);
block_35:
            // V1 = V0;
            c.V1 = (uint)(c.V0);
            // (p.data uhalf[0 + 32] @ A0 + 32) = V1;
            p.WriteU16(c.A0 + 32u, (ushort)((c.V1)));
            // (p.data uhalf[0 + 8] @ A0 + 8) = V1;
            p.WriteU16(c.A0 + 8u, (ushort)((c.V1)));
            // A0 = (p.data uword[0 + 8145] @ A0);
            c.A0 = (uint)(p.ReadU32(c.A0));
            // (p.data uhalf[0 + 44] @ A0 + 44) = V1;
            p.WriteU16(c.A0 + 44u, (ushort)((c.V1)));
            // (p.data uhalf[0 + 20] @ A0 + 20) = V1;
            p.WriteU16(c.A0 + 20u, (ushort)((c.V1)));
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 20);
            c.V0 = (uint)(p.ReadU16(c.S0 + 20u));
            // if (V0 != 0) goto L16;
            if (c.V0 != 0u)
            {
                // V0 = (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144);
                c.V0 = (uint)((short)(p.ReadU16(c.S0 + 144u)));
                // V1 = (uint)(V1 + V0);
                c.V1 = (uint)(c.V1 + c.V0);
                goto block_38;
            }
            // V0 = (p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144);
            c.V0 = (uint)((short)(p.ReadU16(c.S0 + 144u)));
            // V1 = (uint)(V1 - V0);
            c.V1 = (uint)(c.V1 - c.V0);
block_38:
            // V0 = V1;
            c.V0 = (uint)(c.V1);
            // (p.data uhalf[0 + 32] @ A0 + 32) = V0;
            p.WriteU16(c.A0 + 32u, (ushort)((c.V0)));
            // (p.data uhalf[0 + 8] @ A0 + 8) = V0;
            p.WriteU16(c.A0 + 8u, (ushort)((c.V0)));
            // A0 = (p.data uword[0 + 8145] @ A0);
            c.A0 = (uint)(p.ReadU32(c.A0));
            // (p.data uhalf[0 + 44] @ A0 + 44) = V0;
            p.WriteU16(c.A0 + 44u, (ushort)((c.V0)));
            // (p.data uhalf[0 + 20] @ A0 + 20) = V0;
            p.WriteU16(c.A0 + 20u, (ushort)((c.V0)));
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 20);
            c.V0 = (uint)(p.ReadU16(c.S0 + 20u));
            // if (V0 != 0) goto L17;
            if (c.V0 != 0u)
            {
                // V1 = (uint)(V1 + 32);
                c.V1 = (uint)(c.V1 + 32u);
                goto block_41;
            }
            // V1 = (uint)(V1 - 32);
            c.V1 = (uint)(c.V1 - 32u);
block_41:
            // V0 = V1;
            c.V0 = (uint)(c.V1);
            // (p.data uhalf[0 + 32] @ A0 + 32) = V0;
            p.WriteU16(c.A0 + 32u, (ushort)((c.V0)));
            // (p.data uhalf[0 + 8] @ A0 + 8) = V0;
            p.WriteU16(c.A0 + 8u, (ushort)((c.V0)));
block_27:
            // $ra = (p.data uword[0 + 8145] @ SP + 40);
            c.RA = (uint)(p.ReadU32(c.SP + 40u));
            // S1 = (p.data uword[0 + 8145] @ SP + 36);
            c.S1 = (uint)(p.ReadU32(c.SP + 36u));
            // S0 = (p.data uword[0 + 8145] @ SP + 32);
            c.S0 = (uint)(p.ReadU32(c.SP + 32u));
            // SP += 48;
            c.SP = (uint)(c.SP + 48u);
            return;
        }
        /// <summary>
        /// Per-frame update of a second entity, again with the step at +44. Step 0 sets up and
        /// falls straight into step 1 in the same call. Step 1 grows +26/+28, and step 2 travels
        /// until a distance limit and then destroys the entity. Any other step does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B6A4C(CpuContext c, IMemory m)
        {
            var p = (PSMemory) m;
            // SP -= 24;
            c.SP = (uint)(c.SP - 24u);
            // (p.data uword[0 + 8145] @ SP + 16) = S0;
            p.WriteU32(c.SP + 16u, c.S0);
            // S0 = A0;
            c.S0 = c.A0;
            // (p.data uword[0 + 8145] @ SP + 20) = RA;
            p.WriteU32(c.SP + 20u, c.RA);
            // lhu           $v1, 0x2C($s0)
            c.V1 = p.ReadU16(c.S0 + 44u);
            // V0 = 1;
            c.V0 = (uint)(1);
            // if (V1 == V0) goto L0;
            if (c.V1 == c.V0)
            {
                // V0 = (uint)(V1 < 2);
                c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
                goto block_45;
            }
            // V0 = (uint)(V1 < 2);
            c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
            // if (V0 == 0x0) goto L1;
            if (c.V0 != 0u)
            {
                // if (V1 != 0) goto L2;
                if (c.V1 != 0u)
                {
                    goto block_53;
                }
            }
            else
            {
                // V0 = 2;
                c.V0 = (uint)(2);
                // if (V1 != V0) goto L2;
                if (c.V1 != c.V0)
                {
                    // Steps above 2 return without touching the entity.
                    goto block_53;
                }
                goto block_46;
            }
            // A0 = 0x80180000 + 0x730;
            c.A0 = (uint)(2149056512u + 1840u);
            // $ra = 0x801B6AA8;
            c.RA = 2149280424u;
            // jal           RNO1_InitializeEntity
            RNO1_InitializeEntity(c, m);
            // V0 = 0x24;
            c.V0 = (uint)(36);
            // (p.data uhalf[0 + 7968] @ S0 + 86) = V0;
            p.WriteU16(c.S0 + 86u, (ushort)((c.V0)));
            // V0 = 0x10;
            c.V0 = (uint)(16);
            // (p.data uhalf[0 + 7876] @ S0 + 28) = V0;
            p.WriteU16(c.S0 + 28u, (ushort)((c.V0)));
            // (p.data uhalf[0 + 7874] @ S0 + 26) = V0;
            p.WriteU16(c.S0 + 26u, (ushort)((c.V0)));
            // V0 = (p.data ubyte[+7873] @ S0 + 25);
            c.V0 = (uint)(p.ReadU8(c.S0 + 25u));
            // V1 = (p.data uhalf[short[0x80000000 + 7832]] @ S0 + 20);
            c.V1 = (uint)(p.ReadU16(c.S0 + 20u));
            // (p.data uhalf[0 + 7860] @ S0 + 60) = sign(0);
            p.WriteU16(c.S0 + 60u, (ushort)((Math.Sign(0))));
            // V0 = (uint)(V0 | 3);
            c.V0 = (uint)(c.V0 | 3u);
            // if (V1 == 0) goto L3;
            if (c.V1 == 0u)
            {
                // (p.data ubyte[+7873] @ S0 + 25) = V0;
                p.WriteU8(c.S0 + 25u, (byte)((c.V0)));
            }
            else
            {
                // (p.data ubyte[+7873] @ S0 + 25) = V0;
                p.WriteU8(c.S0 + 25u, (byte)((c.V0)));
                // V0 = 0x00080000;
                c.V0 = (uint)(524288);
                // Setup writes 0x24 to +86 and 16 to both +26 and +28, clears +60 and sets the low
                // two bits of byte +25. Halfword +20 picks the sign of the word at +8: 0x00080000
                // when nonzero, 0xFFF80000 (its negation) when zero.
                goto block_49;
            }
            // V0 = 0xFFF80000;
            c.V0 = (uint)(4294443008u);
block_49:
            // (p.data uword[0 + 8145] @ S0 + 8) = V0;
            p.WriteU32(c.S0 + 8u, c.V0);
// Growth step. +148 accumulates the absolute value of +8 on each call, and +26/+28 grow by 64.
// From 16 they read 80, 144, 208 and 272, so on the fourth call (counting the setup call) they
// reach 256 or more. The step then advances, leaving 272 unclamped.
block_45:
            // $ra = 0x801B6AEC;
            c.RA = 2149280492u;
            // jal           func_801AC7B8
            func_801AC7B8(c, m);
            // V1 = (p.data uword[0 + 8145] @ S0 + 8);
            c.V1 = (uint)(p.ReadU32(c.S0 + 8u));
            // A0 = (p.data uword[0 + 8145] @ S0 + 148);
            c.A0 = (uint)(p.ReadU32(c.S0 + 148u));
            // V0 = (p.data uhalf[0 + 7876] @ S0 + 28);
            c.V0 = (uint)(p.ReadU16(c.S0 + 28u));
            // if (V1 >= 0) goto L4;
            if ((int)c.V1 < 0)
            {
                // V1 = (uint)(0 - V1);
                c.V1 = (uint)((uint)(0) - (uint)(c.V1));
            }
            // V1 = (V1 + A0);
            c.V1 = (uint)(c.V1 + c.A0);
            // V0 = (V0 + 64);
            c.V0 = (uint)(c.V0 + 64u);
            // (p.data uword[0 + 8145] @ S0 + 148) = V1;
            p.WriteU32(c.S0 + 148u, c.V1);
            // V1 = V0;
            c.V1 = (uint)(c.V0);
            // V0 <<= 16;
            c.V0 = (uint)(c.V0 << 16);
            // V0 = (V0 >> 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 = (uint)(V0 < 256);
            c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
            // (p.data uhalf[0 + 7876] @ S0 + 28) = V1;
            p.WriteU16(c.S0 + 28u, (ushort)((c.V1)));
            // if (V0 != 0) goto L5;
            if (c.V0 != 0u)
            {
                // (p.data uhalf[0 + 7874] @ S0 + 26) = V1;
                p.WriteU16(c.S0 + 26u, (ushort)((c.V1)));
                goto block_53;
            }
            // (p.data uhalf[0 + 7874] @ S0 + 26) = V1;
            p.WriteU16(c.S0 + 26u, (ushort)((c.V1)));
            // V0 = (p.data uhalf[short[0x80000000 + 7848]] @ S0 + 44);
            c.V0 = (uint)(p.ReadU16(c.S0 + 44u));
            // V0 = (uint)(V0 + 1);
            c.V0 = (uint)(c.V0 + 1u);
            // (p.data uhalf[0 + 7848] @ S0 + 44) = V0;
            p.WriteU16(c.S0 + 44u, (ushort)((c.V0)));
            goto block_53;
// Travel step. +148 keeps accumulating the absolute value of +8 and is stored before the test.
// Once it exceeds (+144 + 32) << 16 the entity is destroyed. With +144 = 0 the limit is
// 0x00200000. Reaching it exactly keeps the entity, because only a negative difference destroys.
block_46:
            // $ra = 0x801B6B48;
            c.RA = 2149280584u;
            // jal           func_801AC7B8
            func_801AC7B8(c, m);
            // V0 = (uint)((short)(p.data uhalf[short[0x80000000 + 7884]] @ S0 + 144));
            c.V0 = (uint)((short)(p.ReadU16(c.S0 + 144u)));
            // V0 = (uint)(V0 + 32);
            c.V0 = (uint)(c.V0 + 32u);
            // A0 = V0 << 16;
            c.A0 = (uint)(c.V0 << 16);
            // V0 = (p.data uword[0 + 8145] @ S0 + 8);
            c.V0 = (uint)(p.ReadU32(c.S0 + 8u));
            // V1 = (p.data uword[0 + 8145] @ S0 + 148);
            c.V1 = (uint)(p.ReadU32(c.S0 + 148u));
            // if (V0 >= 0) goto L6;
            if ((int)c.V0 < 0)
            {
                // V0 = (uint)(0 - V0);
                c.V0 = (uint)((uint)(0) - (uint)(c.V0));
            }
            // V0 = (uint)(V0 + V1);
            c.V0 = (uint)(c.V0 + c.V1);
            // A0 = (uint)(A0 - V0);
            c.A0 = (uint)(c.A0 - c.V0);
            // if (!((int)A0 >= 0)) goto L7;
            if ((int)c.A0 >= 0)
            {
                // (p.data uword[0 + 8145] @ S0 + 148) = V0;
                p.WriteU32(c.S0 + 148u, c.V0);
            }
            else
            {
                // (p.data uword[0 + 8145] @ S0 + 148) = V0;
                p.WriteU32(c.S0 + 148u, c.V0);
                // A0 = S0;
                c.A0 = (uint)(c.S0);
                // $ra = 0x801B6B84;
                c.RA = 2149280644u;
                // jal           DestroyEntity
                DestroyEntity_rno1(c, m);
                goto block_53;
            }
            // A0 = (A0 >> 16);
            c.A0 = (uint)((int)c.A0 >> 16);
block_53:
            // $ra = (p.data uword[0 + 8145] @ SP + 20);
            c.RA = (uint)(p.ReadU32(c.SP + 20u));
            // S0 = (p.data uword[0 + 8145] @ SP + 16);
            c.S0 = (uint)(p.ReadU32(c.SP + 16u));
            // SP += 24;
            c.SP = (uint)(c.SP + 24u);
            return;
        }
    }
}
