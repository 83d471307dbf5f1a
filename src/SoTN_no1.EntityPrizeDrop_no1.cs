/*
 * Runs one frame of a dropped-item entity whose address arrives in A0 and stays in S0 throughout.
 * The halfword at offset 48, with bit 15 masked off, is the kind and is kept in S1. The halfword
 * at offset 44 is the step: it indexes a word table that picks a handler label, and the handlers
 * move the step on by rewriting offset 44. One group of handlers covers spawning, falling,
 * landing, counting down and collecting, with a collect routine chosen by kind. The other group
 * reserves one of 32 halfword slots at 0x801D7024 and fills a 52-byte record from the pool at
 * 0x80086FEC. Both groups probe the ground through the function pointer at 0x80040000 - 0x3844,
 * which fills a buffer at SP+16.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Every per-entity value is read or written at a fixed offset from the address in S0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityPrizeDrop_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Opens an 88-byte frame with S0, S1 and RA saved at SP+72, +76 and +80. SP+16 onward
            // is the ground-probe result buffer, and its halfword at SP+40 (buffer offset 24) is
            // what landing code adds to Y.
            c.SP -= 88;
            mem.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = mem.ReadU16(c.S0 + 44);
            // Bit 15 of offset 48 is excluded from the kind and is tested on its own by the
            // countdown handlers.
            c.S1 = c.V0 & 0x7FFF;
            // Animation is skipped while the step is still 0.
            if (c.V1 == 0)
            {
                goto L_AnimateDone;
            }
            // The kind times 4 indexes a word table at 0x8018220C; for kind 3 the entry read is at
            // 0x8018221C. AnimateEntity gets that word in A0 and the entity in A1.
            c.V0 = c.S1 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 0x220C);
            c.A1 = c.S0;
            c.RA = 0x801C5BB8;
            AnimateEntity_no1(c, m);
        L_AnimateDone:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 -= 2;
            // Unsigned subtraction makes this true only for steps 2, 3 and 4, because steps 0 and
            // 1 wrap to huge values. For those steps a nonzero byte at offset 72 forces the step
            // to 5 before the dispatch, so the step-5 handler already runs this frame.
            c.V0 = (c.V0 < 3) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_CheckHit;
            }
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 0x5;
                goto L_CheckHit;
            }
            c.V0 = 0x5;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        L_CheckHit:
            c.V0 = mem.ReadU8(c.S0 + 109);
            c.V0 = (c.V0 < 24) ? 1u : 0u;
            // Offset 22 is cleared every frame. It is set to 0x815F only when the byte at offset
            // 109 is 24 or more, bit 1 of the word at 0x80040000 - 0x373C is clear, and the whole
            // halfword at offset 48 is not exactly 1. A value of 0x8001 still gets it.
            mem.WriteU16(c.S0 + 22, 0);
            if (c.V0 != 0)
            {
                goto L_Dispatch;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto L_Dispatch;
            }
            c.V0 = 1;
            c.V1 = mem.ReadU16(c.S0 + 48);
            if (c.V1 == c.V0)
            {
                c.V0 = 0x815F;
                goto L_Dispatch;
            }
            c.V0 = 0x815F;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        L_Dispatch:
            c.V1 = mem.ReadU16(c.S0 + 44);
            // Steps 8 and above leave at once through L_Exit. Otherwise the step times 4 indexes
            // the word table at 0x801B48F8; step 2 reads 0x801B4900.
            c.V0 = (c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_Exit;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x48F8);
            // The table word is matched against the handler labels below. A word not in the list
            // becomes the target of Dispatcher.Call, and the method returns right after that call.
            switch (c.V0)
            {
                case 0x801C5C50: goto L_801C5C50;
                case 0x801C5CE4: goto L_801C5CE4;
                case 0x801C5D8C: goto L_801C5D8C;
                case 0x801C5EC0: goto L_801C5EC0;
                case 0x801C5F20: goto L_801C5F20;
                case 0x801C5F58: goto L_801C5F58;
                case 0x801C6000: goto L_801C6000;
                case 0x801C660C: goto L_801C660C;
                case 0x801C6664: goto L_801C6664;
                case 0x801C688C: goto L_801C688C;
                case 0x801C6970: goto L_801C6970;
                case 0x801C69DC: goto L_801C69DC;
                case 0x801C6A4C: goto L_801C6A4C;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L_801C5C50:
            c.A0 = 0x80180000;
            c.A0 += 0x944;
            c.RA = 0x801C5C60;
            InitializeEntity_no1(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7408);
            mem.WriteU8(c.S0 + 24, 0);
            c.V0 -= 20;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            // A kind of 24 or more is reset to kind 0, in both S1 and offset 48.
            c.V0 = (c.S1 < 24) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 14;
                goto L_InitRange;
            }
            c.V0 = c.S1 - 14;
            mem.WriteU16(c.S0 + 48, 0);
            c.S1 = 0;
            c.V0 = c.S1 - 14;
        L_InitRange:
            c.V0 = (c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 0xFFFF;
                goto L_InitKind;
            }
            c.A0 = c.S1 & 0xFFFF;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 0x21A8);
            if (c.S1 != c.V0)
            {
                c.S1 = 1;
                goto L_InitKind;
            }
            c.S1 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)c.S1);
            c.A0 = c.S1 & 0xFFFF;
        // A0 carries the kind after the rewrites above. Kinds 0 and 2 get byte 4 at offset 70, and
        // any other kind leaves offset 70 as it is. For example, kind 30 is reset to 0, falls
        // outside 14 to 22, and gets the 4.
        L_InitKind:
            if (c.A0 == 0)
            {
                c.V0 = 2;
                goto L_InitFlag;
            }
            c.V0 = 2;
            if (c.A0 != c.V0)
            {
                goto L_Exit;
            }
        L_InitFlag:
            c.V0 = 4;
            mem.WriteU8(c.S0 + 70, (byte)c.V0);
            goto L_Exit;
        L_801C5CE4:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801C5D04;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            // If any of the low three result bits is set, the entity is destroyed. Execution still
            // carries on into L_SpawnVelocity.
            if (c.V0 == 0)
            {
                goto L_SpawnFree;
            }
            c.A0 = c.S0;
            c.RA = 0x801C5D20;
            DestroyEntity_no1(c, m);
            goto L_SpawnVelocity;
        L_SpawnFree:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
            c.V0 += 1;
            c.A2 = c.V1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            if (c.V1 == 0)
            {
                goto L_SpawnVelocity;
            }
            // A nonzero signed halfword at offset 148 names a 1-based bit in the byte array at
            // 0x8003BF9C (0x80040000 - 0x4064). With n = value - 1, the byte index is n >> 3,
            // taken from the sign-extended low 16 bits, and the bit is n & 7. A value of 10 gives
            // n = 9, byte 1, bit 1, so 0x02 is ORed into 0x8003BF9D.
            c.A0 = c.A2 - 1;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7;
            c.V0 = 1;
            c.At = 0x80040000;
            c.At += c.A1;
            c.V1 = mem.ReadU8(c.At - 0x4064);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 0x80040000;
            c.At += c.A1;
            mem.WriteU8(c.At - 0x4064, (byte)c.V1);
        L_SpawnVelocity:
            c.V0 = 0xFFFF0000;
            // Only kind 0 gets 0xFFFF0000 as a word at offset 132 and 0x800 at offset 136. Other
            // kinds keep what those fields held.
            if (c.S1 != 0)
            {
                goto L_Exit;
            }
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 0x800;
            mem.WriteU16(c.S0 + 136, (ushort)c.V0);
            goto L_Exit;
        L_801C5D8C:
            c.V0 = mem.ReadU32(c.S0 + 12);
            c.A2 = c.SP + 16;
            if ((int)c.V0 >= 0)
            {
                goto L_PrizeMove;
            }
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 -= 7;
            c.RA = 0x801C5DBC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 12, 0);
            }
        L_PrizeMove:
            c.RA = 0x801C5DDC;
            MoveEntity_no1(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 += 7;
            c.RA = 0x801C5E00;
            Dispatcher.Call(c, m, c.V0);
            // Kind 0 goes to L_HeartLand. Any other kind lands only when mask 5 hits and the word
            // at offset 12 is positive.
            if (c.S1 == 0)
            {
                goto L_HeartLand;
            }
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                goto L_PrizeFall;
            }
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240;
                goto L_PrizeFall;
            }
            c.V0 = 240;
            // Landing zeroes the words at offsets 8 and 12 and sets the byte counter at offset 128
            // to 240. It also adds the halfword at SP+40 to Y and advances the step.
            mem.WriteU32(c.S0 + 8, 0);
            mem.WriteU32(c.S0 + 12, 0);
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 += 1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L_PrizeCollision;
        L_PrizeFall:
            c.RA = 0x801C5E60;
            FallEntity_no1(c, m);
        L_PrizeCollision:
            c.A0 = 0x80180000;
            c.A0 += 0x226C;
            c.A1 = 2;
            c.RA = 0x801C5E70;
            CheckFieldCollision_no1(c, m);
            goto L_Exit;
        L_HeartLand:
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                c.V0 = 96;
                goto L_HeartFloat;
            }
            c.V0 = 96;
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 += 1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L_Exit;
        L_HeartFloat:
            c.RA = 0x801C5EB8;
            PrizeDropFall_no1(c, m);
            goto L_Exit;
        L_801C5EC0:
            c.S1 &= 0xFFFF;
            c.A0 = c.S1;
            c.RA = 0x801C5ECC;
            PrizeDropFall2_no1(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                goto L_Exit;
            }
            // The byte counter at offset 128 drops by one per frame. When it reaches 0 it is
            // reloaded with 0x40 for kind 0 or 0x50 for other kinds, and the step advances. A
            // counter of 240 set by landing takes 240 frames.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 -= 1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                goto L_Exit;
            }
            if (c.S1 != 0)
            {
                goto L_WaitLong;
            }
            c.V0 = 0x40;
            goto L_WaitSet;
        L_WaitLong:
            c.V0 = 0x50;
        L_WaitSet:
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_Exit;
        L_801C5F20:
            c.A0 = c.S1;
            c.RA = 0x801C5F28;
            PrizeDropFall2_no1(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128);
            // Adding 255 and keeping the low byte is a decrement, and a result of 0 destroys the
            // entity. Bit 1 of the sum equals bit 1 of the new count, so new counts 7, 6, 3 and 2
            // clear offset 86 while 5, 4 and 1 do not. The clearing therefore alternates every two
            // frames.
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto L_PrizeDestroy;
            }
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                goto L_Exit;
            }
            mem.WriteU16(c.S0 + 86, 0);
            goto L_Exit;
        L_801C5F58:
            c.A0 = c.S1 & 0xFFFF;
            c.V0 = (c.A0 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (c.A0 < 12) ? 1u : 0u;
                goto L_CollectGold;
            }
            c.V0 = (c.A0 < 12) ? 1u : 0u;
            c.RA = 0x801C5F70;
            CollectHeart_no1(c, m);
            goto L_Exit;
        L_CollectGold:
            if (c.V0 == 0)
            {
                c.V0 = 12;
                goto L_CollectHeartVessel;
            }
            c.V0 = 12;
            c.RA = 0x801C5F88;
            Dispatcher.Call(c, m, 0x801C5868);
            goto L_Exit;
        L_CollectHeartVessel:
            if (c.A0 != c.V0)
            {
                c.V0 = (c.A0 < 14) ? 1u : 0u;
                goto L_CollectDummy;
            }
            c.V0 = (c.A0 < 14) ? 1u : 0u;
            c.RA = 0x801C5FA0;
            CollectHeartVessel_no1(c, m);
            goto L_Exit;
        L_CollectDummy:
            if (c.V0 == 0)
            {
                c.V0 = (c.A0 < 23) ? 1u : 0u;
                goto L_CollectSubweapon;
            }
            c.V0 = (c.A0 < 23) ? 1u : 0u;
            c.RA = 0x801C5FB8;
            CollectDummy_no1(c, m);
            goto L_Exit;
        L_CollectSubweapon:
            if (c.V0 == 0)
            {
                c.V0 = 23;
                goto L_CollectLifeVessel;
            }
            c.V0 = 23;
            c.RA = 0x801C5FD0;
            CollectSubweapon_no1(c, m);
            goto L_Exit;
        L_CollectLifeVessel:
            if (c.A0 != c.V0)
            {
                goto L_PrizeDestroy;
            }
            c.RA = 0x801C5FE8;
            CollectLifeVessel_no1(c, m);
            goto L_Exit;
        L_PrizeDestroy:
            c.A0 = c.S0;
            c.RA = 0x801C5FF8;
            DestroyEntity_no1(c, m);
            goto L_Exit;
        L_801C6000:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_StepMove;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_StepCheckFade;
            }
            c.V0 = c.S1 - 14;
            if (c.V1 == 0)
            {
                goto L_StepInit;
            }
            goto L_Exit;
        L_StepCheckFade:
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto L_Exit;
            }
            goto L_StepFade;
        L_StepInit:
            c.V0 = (c.V0 < 9) ? 1u : 0u;
            mem.WriteU16(c.S0 + 86, 0);
            if (c.V0 == 0)
            {
                goto L_StepAllocArgs;
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 0x21A8);
            if (c.S1 != c.V0)
            {
                c.A0 = 4;
                goto L_StepAlloc;
            }
            c.A0 = 4;
            c.S1 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)c.S1);
        L_StepAllocArgs:
            c.A0 = 4;
        L_StepAlloc:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x801C6090;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_Exit;
            }
            // The shifts and adds compute index * 52 (3n, times 4, plus n, times 4). Index 3 gives
            // 156, so the record sits at 0x80086FEC + 156 = 0x80087088. Every later use of offset
            // 100 rebuilds the address this way.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            // The index goes to offset 100 and bit 0x800000 of offset 52 is set. L_StepFade clears
            // that bit when it releases the entry.
            mem.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            // Fills the new record. The four byte triples at +4, +16, +28 and +40 all start at
            // 0x80, and L_StepFade later lowers them together.
            c.V0 = 0x1A;
            mem.WriteU16(c.A1 + 26, (ushort)c.V0);
            c.V0 = 0x170;
            mem.WriteU16(c.A1 + 14, (ushort)c.V0);
            c.V0 = 0x20;
            mem.WriteU8(c.A1 + 49, (byte)c.V0);
            mem.WriteU8(c.A1 + 37, (byte)c.V0);
            mem.WriteU8(c.A1 + 48, (byte)c.V0);
            mem.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V0 = 0x80;
            mem.WriteU8(c.A1 + 42, (byte)c.V0);
            mem.WriteU8(c.A1 + 30, (byte)c.V0);
            mem.WriteU8(c.A1 + 18, (byte)c.V0);
            mem.WriteU8(c.A1 + 6, (byte)c.V0);
            mem.WriteU8(c.A1 + 41, (byte)c.V0);
            mem.WriteU8(c.A1 + 29, (byte)c.V0);
            mem.WriteU8(c.A1 + 17, (byte)c.V0);
            mem.WriteU8(c.A1 + 5, (byte)c.V0);
            mem.WriteU8(c.A1 + 40, (byte)c.V0);
            mem.WriteU8(c.A1 + 28, (byte)c.V0);
            mem.WriteU8(c.A1 + 16, (byte)c.V0);
            mem.WriteU8(c.A1 + 4, (byte)c.V0);
            c.V0 = 8;
            mem.WriteU8(c.A1 + 25, 0);
            mem.WriteU8(c.A1 + 13, 0);
            mem.WriteU8(c.A1 + 36, 0);
            mem.WriteU8(c.A1 + 12, 0);
            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
            // Record +38 gets offset 36 plus one, and the sub-step moves to 1.
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V0 += 1;
            mem.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L_Exit;
        L_StepMove:
            c.RA = 0x801C6170;
            MoveEntity_no1(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 += 7;
            c.RA = 0x801C6194;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                goto L_StepFall;
            }
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0)
            {
                goto L_StepFall;
            }
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = mem.ReadU16(c.S0 + 46);
            mem.WriteU32(c.S0 + 8, 0);
            mem.WriteU32(c.S0 + 12, 0);
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 += 1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46, (ushort)c.V1);
            goto L_StepCollision;
        L_StepFall:
            c.RA = 0x801C61E8;
            FallEntity_no1(c, m);
        L_StepCollision:
            c.A0 = 0x80180000;
            c.A0 += 0x226C;
            c.A1 = 2;
            c.RA = 0x801C61F8;
            CheckFieldCollision_no1(c, m);
            // Offset 86 is cleared every frame. The signed halfword at offset 138 counts down
            // while nonzero, and the record is repositioned only once it is 0.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
            mem.WriteU16(c.S0 + 86, 0);
            c.V1 = c.V0;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                goto L_Exit;
            }
            // Writes a square reaching 1 unit out from the entity into the record. X-1 goes to
            // +8/+32, X+1 to +20/+44, Y-1 to +10/+22 and Y+1 to +34/+46, with 0x37 at +50. For X =
            // 100 and Y = 50 the values are 99, 101, 49 and 51.
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 0x80080000;
            c.A0 += 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A1 = c.V0 + c.A0;
            c.V1 -= 1;
            mem.WriteU16(c.A1 + 32, (ushort)c.V1);
            mem.WriteU16(c.A1 + 8, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 += 1;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 -= 1;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 0x37;
            mem.WriteU16(c.A1 + 50, (ushort)c.V1);
            c.V0 += 1;
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            goto L_Exit;
        L_StepFade:
            c.A0 = c.S1;
            c.RA = 0x801C6294;
            PrizeDropFall2_no1(c, m);
            // Each frame offset 138 grows by one and sets the half-size A2. Up to 16, A2 is the
            // count itself. Above 16, A2 is 32 minus the count, so counts 16 and 20 give 16 and
            // 12.
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.A0 += 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
            mem.WriteU16(c.S0 + 138, (ushort)c.V1);
            if (c.V0 != 0)
            {
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, 0);
                goto L_StepFadeQuad;
            }
            // Above 16, the bytes at +40, +41 and +42 drop by 8 and are copied to all four
            // triples. Starting from 0x80, sixteen such frames take them down by 128 to 0.
            c.V1 = 0x20;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 -= 8;
            c.V1 -= 8;
            c.A0 -= 8;
            mem.WriteU8(c.A1 + 40, (byte)c.V0);
            mem.WriteU8(c.A1 + 28, (byte)c.V0);
            mem.WriteU8(c.A1 + 16, (byte)c.V0);
            mem.WriteU8(c.A1 + 4, (byte)c.V0);
            mem.WriteU8(c.A1 + 41, (byte)c.V1);
            mem.WriteU8(c.A1 + 29, (byte)c.V1);
            mem.WriteU8(c.A1 + 17, (byte)c.V1);
            mem.WriteU8(c.A1 + 5, (byte)c.V1);
            mem.WriteU8(c.A1 + 42, (byte)c.A0);
            mem.WriteU8(c.A1 + 30, (byte)c.A0);
            mem.WriteU8(c.A1 + 18, (byte)c.A0);
            mem.WriteU8(c.A1 + 6, (byte)c.A0);
        L_StepFadeQuad:
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 -= c.A2;
            mem.WriteU16(c.A1 + 32, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 -= c.A2;
            mem.WriteU16(c.A1 + 22, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34, (ushort)c.V0);
            // At count 32 the half-size is 0 and the entry is released. The record index goes to
            // the function at 0x80040000 - 0x384C, the counter becomes 0xD0, the step 3 and the
            // sub-step 0. ANDing with 0xFF7FFFFF clears bit 0x800000 of offset 52.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
            c.V0 = 0x20;
            if (c.V1 != c.V0)
            {
                goto L_Exit;
            }
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801C63AC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xFF7F0000;
            c.A0 = c.A0 | 0xFFFF;
            c.V1 = mem.ReadU32(c.S0 + 52);
            c.V0 = 0xD0;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46, 0);
            c.V1 = c.V1 & c.A0;
            mem.WriteU32(c.S0 + 52, c.V1);
        L_Exit:
            c.RA = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP += 88;
            return;
        L_801C660C:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3660);
            c.A0 = 0;
            if (c.V0 == 0)
            {
                goto L_EquipInit;
            }
            c.V0 = 0x801C0000;
            c.V0 += 0x5B78;
            mem.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S0 + 48, 0);
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.RA = 0x801C663C;
            SetStep_no1(c, m);
            c.A0 = c.S0;
            c.RA = 0x801C6644;
            Dispatcher.Call(c, m, 0x801C5B78);
            goto L_EquipExit;
        L_EquipInit:
            c.A0 = 0x80180000;
            c.A0 += 0x944;
            c.RA = 0x801C665C;
            InitializeEntity_no1(c, m);
            mem.WriteU16(c.S0 + 124, 0);
            goto L_EquipBlink;
        L_801C6664:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801C6684;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            // Any of the low three probe bits destroys the entity before a slot is reserved.
            c.V0 = c.V0 & 7;
            c.S1 = 0;
            if (c.V0 != 0)
            {
                goto L_EquipDestroy;
            }
            // Scans the 32 halfwords at 0x801D7024 for the first zero, with the index in S1. V0
            // holds index << 16, and the arithmetic shift right by 15 turns it into index * 2.
            // Interrupts.Poll runs on each pass.
            c.S5 = 0x801D0000;
            c.S5 += 0x7024;
            c.V0 = c.S1 << 16;
        L_EquipSlotLoop:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto L_EquipSlotFound;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_EquipSlotLoopEnd;
            }
            c.V0 = c.S1 << 16;
            goto L_EquipSlotLoop;
        L_EquipSlotLoopEnd:
            c.V0 = c.S1 << 16;
        L_EquipSlotFound:
            c.V0 = c.S1 << 16;
            // S4 keeps the slot index. A value of 32 means no zero slot was found, and the entity
            // is destroyed.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_EquipNoSlot;
            }
            // Marks the offset 148 bit in the byte array at 0x8003BF9C exactly as L_SpawnFree
            // does.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
            c.A0 = c.V0;
            if (c.V0 == 0)
            {
                goto L_EquipAlloc;
            }
            c.A0 -= 1;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7;
            c.V0 = 1;
            c.At = 0x80040000;
            c.At += c.A1;
            c.V1 = mem.ReadU8(c.At - 0x4064);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 0x80040000;
            c.At += c.A1;
            mem.WriteU8(c.At - 0x4064, (byte)c.V1);
        L_EquipAlloc:
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x801C6744;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            c.V1 = 0x800000;
            if (c.S3 != c.V0)
            {
                goto L_EquipSetup;
            }
        L_EquipNoSlot:
            c.A0 = c.S0;
            c.RA = 0x801C6760;
            DestroyEntity_no1(c, m);
            goto L_EquipExit;
        L_EquipSetup:
            c.V0 = mem.ReadU32(c.S0 + 52);
            mem.WriteU32(c.S0 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x1E0;
            mem.WriteU16(c.V0, (ushort)c.V1);
            // S2 is not written by this method before this point. Values below 169 select a
            // 52-byte entry in the table at the word 0x80040000 - 0x37D0 and pass its halfwords
            // +44 and +46. Values of 169 and up use S2 - 169 as the index of a 32-byte entry in
            // the table at 0x80040000 - 0x37CC and pass +24 and +26. S2 = 170 gives entry 1, 32
            // bytes in.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = (c.V1 < 169) ? 1u : 0u;
            mem.WriteU16(c.S0 + 140, (ushort)c.S1);
            if (c.V0 == 0)
            {
                goto L_EquipRelicIcon;
            }
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto L_EquipLoadIcon;
        L_EquipRelicIcon:
            c.S2 -= 169;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24);
            c.A1 = mem.ReadU16(c.V0 + 26);
        L_EquipLoadIcon:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S4;
            c.RA = 0x801C67FC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            // Record bytes are derived from the slot. (slot & 7) * 16 gives +12/+36 (value | 1)
            // and +24/+48 (value | 15). (slot & 24) * 2 gives +13/+25 (value | 129) and +37/+49
            // (value | 143). Slot 10 gives 33 and 47, then 145 and 159.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 15;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129;
            c.V1 = c.V1 | 143;
            c.V0 = 0x1A;
            mem.WriteU16(c.A3 + 26, (ushort)c.V0);
            // Record +14 gets 464 plus the slot index and +50 gets 6. Record +38 and the entity's
            // offset 124 both get 0x80.
            c.V0 = c.S1 + 464;
            mem.WriteU8(c.A3 + 49, (byte)c.V1);
            mem.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 0x80;
            mem.WriteU16(c.A3 + 14, (ushort)c.V0);
            c.V0 = 6;
            mem.WriteU8(c.A3 + 36, (byte)c.A1);
            mem.WriteU8(c.A3 + 12, (byte)c.A1);
            mem.WriteU8(c.A3 + 48, (byte)c.A0);
            mem.WriteU8(c.A3 + 24, (byte)c.A0);
            mem.WriteU8(c.A3 + 25, (byte)c.A2);
            mem.WriteU8(c.A3 + 13, (byte)c.A2);
            mem.WriteU16(c.A3 + 38, (ushort)c.V1);
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            // V0 carries the step so that L_EquipNextStep can add one to it.
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 124, (ushort)c.V1);
            goto L_EquipNextStep;
        L_801C688C:
            c.V0 = mem.ReadU32(c.S0 + 12);
            c.A2 = c.SP + 16;
            if ((int)c.V0 >= 0)
            {
                goto L_EquipMove;
            }
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 -= 7;
            c.RA = 0x801C68BC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 12, 0);
            }
        L_EquipMove:
            c.RA = 0x801C68DC;
            MoveEntity_no1(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 += 7;
            c.RA = 0x801C6900;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                goto L_EquipFall;
            }
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240;
                goto L_EquipFall;
            }
            c.V0 = 240;
            mem.WriteU32(c.S0 + 8, 0);
            mem.WriteU32(c.S0 + 12, 0);
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 += 1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L_EquipCollision;
        L_EquipFall:
            c.RA = 0x801C6958;
            FallEntity_no1(c, m);
        L_EquipCollision:
            c.A0 = 0x80180000;
            c.A0 += 0x226C;
            c.A1 = 2;
            c.RA = 0x801C6968;
            CheckFieldCollision_no1(c, m);
            goto L_EquipBlink;
        L_801C6970:
            c.A0 = 1;
            c.RA = 0x801C6978;
            PrizeDropFall2_no1(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0x8000;
            c.V1 = 16;
            if (c.V0 != 0)
            {
                goto L_EquipClearSlot;
            }
            // Otherwise the counter counts down. At 0 it is reloaded with 0x50 and the step
            // advances.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 -= 1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            c.V1 = 0x50;
            if (c.V0 != 0)
            {
                goto L_EquipBlink;
            }
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 128, (byte)c.V1);
        L_EquipNextStep:
            c.V0 += 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_EquipBlink;
        L_EquipClearSlot:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
            c.V0 = c.V0 << 1;
            c.At = 0x801D0000;
            c.At += c.V0;
            mem.WriteU16(c.At + 0x7024, (ushort)c.V1);
            goto L_EquipBlink;
        L_801C69DC:
            c.A0 = 1;
            c.RA = 0x801C69E4;
            PrizeDropFall2_no1(c, m);
            // Decrements the counter, and 0 destroys the entity. On other frames bit 1 of the new
            // count sets record +50: counts 7 and 6 give 8, counts 5 and 4 give 2.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.A0 = c.V0 + 255;
            c.V0 = c.A0;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0)
            {
                goto L_EquipDestroy;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 8;
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L_EquipBlink;
            }
            c.V0 = 2;
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L_EquipBlink;
        L_801C6A4C:
            c.S1 = 0x80090000;
            c.S1 += 0x7410;
            c.V0 = mem.ReadU32(c.S1);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801C6A80;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S1, 0);
            }
            // Calls the function at 0x80040000 - 0x3824 with 0x67C.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67C;
            c.RA = 0x801C6A98;
            Dispatcher.Call(c, m, c.V0);
            // S2 picks from the same two tables as L_EquipSetup. A0 is the table index, and A1 is
            // 0 for the first table or 2 for the second.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = (c.A0 < 169) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
                goto L_EquipRelicName;
            }
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            goto L_EquipShowName;
        L_EquipRelicName:
            c.S2 -= 169;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 2;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.A0 << 5;
        L_EquipShowName:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37B4);
            // S1 keeps the first word of the chosen entry across the call through 0x80040000 -
            // 0x37B4. That word then goes to BottomCornerText with A1 = 1.
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 0x801C6AF8;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801C6B04;
            BottomCornerText_no1(c, m);
        L_EquipDestroy:
            c.A0 = c.S0;
            c.RA = 0x801C6B0C;
            DestroyEntity_no1(c, m);
        L_EquipBlink:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_EquipExit;
            }
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 -= 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 0x801C6B4C;
            BlinkItem_no1(c, m);
        L_EquipExit:
            c.RA = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP += 96;
        }
    }
}
