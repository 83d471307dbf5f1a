/*
 * Runs one update of the entity whose pointer arrives in A0 and stays in S1, as a state machine
 * over the emulated CPU context. The halfword at S1+44 selects a code address from a jump table,
 * and each target label does one state's work. That work includes setting the words at 8 and 12,
 * spawning children through AllocEntity_no0 and CreateEntityFromCurrentEntity_no0, and advancing
 * or rewriting 44. A second group of labels walks a linked chain of 52-byte records chosen by the
 * word at S1+100, and uses two globals at 0x80070000+12020 and +12028 to pass values between
 * states. Blocks ending in after_10 restore the saved registers there; other exits hand off to
 * func_801DE068 or the Dispatcher.
 */
#pragma warning disable CS0219
#pragma warning disable CS0164
#pragma warning disable CS0105
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;

public static partial class SoTN_no0
{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkeleton_no0(CpuContext c, IMemory m)
        {
            // Typed reads and writes need PSMemory; passing an IMemory of another type throws
            // InvalidCastException on this cast.
            var pmem = (PSMemory)m;
            // Reserves a 40-byte frame. S0, S1, S2, S3 and RA go at offsets 16, 20, 24, 28 and 32.
            // The record loop near the end also reuses SP+16 to hold a comparison flag.
            c.SP = c.SP - 40;
            pmem.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity pointer for the whole call; every field access below is S1 plus
            // a fixed offset, and helpers that take the entity get it copied from S1.
            c.S1 = c.A0;
            pmem.WriteU32(c.SP + 32, c.RA);
            pmem.WriteU32(c.SP + 28, c.S3);
            pmem.WriteU32(c.SP + 24, c.S2);
            pmem.WriteU32(c.SP + 16, c.S0);
            // Bit 0x100 of the word at offset 52 overrides the state: when it is set, the halfword
            // at 44 is forced to 6 before dispatch, whatever it held.
            c.V0 = pmem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                pmem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }

            // Only values 0–6 use the jump table. A value of 7 or more fails this unsigned compare
            // and falls straight to after_10 with no work done; for example, 9 gives V0=0 and
            // exits.
            c.V1 = pmem.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Entries are 4 bytes each from 0x801C0000+6168, so a state of 3 reads the word at
                // 0x801C0000+6180. The loaded word is then matched against the label addresses
                // below.
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = pmem.ReadU32(c.At + 6168);

                // Labels not listed as cases here, such as after_4, after_7 and after_9, are join
                // points reached from inside the blocks.
                switch (c.V0)
                {
                    case 0x801DCBA8:
                        goto after_0;
                    case 0x801DCBCC:
                        goto after_1;
                    case 0x801DCBF8:
                        goto after_2;
                    case 0x801DCC54:
                        goto after_3;
                    case 0x801DCCC0:
                        goto after_5;
                    case 0x801DCDE0:
                        goto after_6;
                    case 0x801DCEF8:
                        goto after_8;
                    case 0x801DD384:
                        goto after_11;
                    case 0x801DD6D0:
                        goto after_15;
                    case 0x801DD934:
                        goto after_18;
                    case 0x801DD9E4:
                        goto after_19;
                    case 0x801DDA38:
                        goto after_20;
                    case 0x801DDAA0:
                        goto after_21;
                    default:
                        // Unknown jump table address! 
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // InitializeEntity_no0 receives the pointer 0x80180000+3128. The bytes at 124, 128
                // and 132 then become 80, 0 and 0; 132 is the counter that the after_5 block later
                // increments.
                after_0:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3128;
                // RA is loaded with a fixed return address before every call, keeping the emulated
                // register state consistent; control itself comes back through the ordinary C#
                // return.
                c.RA = 0x801DCBB8;
                InitializeEntity_no0(c, m);
                c.V0 = 80;
                pmem.WriteU8(c.S1 + 124, (byte)c.V0);
                pmem.WriteU8(c.S1 + 128, (byte)0);
                pmem.WriteU8(c.S1 + 132, (byte)0);
                goto after_10;
                // Until UnkCollisionFunc3_no0, given 0x80180000+10060, returns non-zero, the state
                // is left alone, so this check repeats on each call. The first non-zero result
                // adds 1 to the halfword at 44.
                after_1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10060;
                c.RA = 0x801DCBDC;
                UnkCollisionFunc3_no0(c, m);
                if (c.V0 == 0)
                {
                    goto after_10;
                }

                c.V0 = pmem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                pmem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto after_10;
                // The low bit of GetSideToPlayer_no0's result is inverted and stored both as the
                // halfword at 20 and as the byte at 128. A result of 0 stores 1, and a result of 1
                // stores 0.
                after_2:
                c.RA = 0x801DCC00;
                GetSideToPlayer_no0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9856;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                pmem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = pmem.ReadU8(c.S1 + 20);
                c.A1 = c.S1;
                pmem.WriteU8(c.S1 + 128, (byte)c.V0);
                c.RA = 0x801DCC24;
                // Runs the code at a fixed address with A0 pointing into 0x80180000 data and A1
                // the entity. Several states make the same call with different A0 tables.
                Dispatcher.Call(c, m, 0x801C7930);
                c.V0 = pmem.ReadU8(c.S1 + 128);
                // A non-zero byte at 128 stores +32768 at offset 8, and zero stores 0xFFFF8000,
                // which is -32768 as a signed word.
                if (c.V0 != 0)
                {
                    c.V0 = 32768;
                }
                else
                {
                    c.V0 = 32768;
                    c.V0 = 0xFFFF8000;
                }

                pmem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801DCC40;
                // A distance from GetDistanceToPlayerX_no0 below 76 (signed) sets the state to 3;
                // otherwise the state is unchanged. Both paths go on to after_4. For example, 60
                // switches to 3 and 80 keeps the current state.
                GetDistanceToPlayerX_no0(c, m);
                c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 3;
                    goto after_4;
                }

                c.V0 = 3;
                pmem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto after_4;
                // Same shape as after_2, but the byte at 128 is flipped once more, so it equals
                // the raw low bit of GetSideToPlayer_no0. A distance of 93 or more sets the state
                // to 2. Between 76 and 92 neither block changes the state, giving a band where the
                // current one holds.
                after_3:
                c.RA = 0x801DCC5C;
                GetSideToPlayer_no0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9872;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                pmem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = pmem.ReadU8(c.S1 + 20);
                c.A1 = c.S1;
                c.V0 = c.V0 ^ 1;
                pmem.WriteU8(c.S1 + 128, (byte)c.V0);
                c.RA = 0x801DCC84;
                Dispatcher.Call(c, m, 0x801C7930);
                c.V0 = pmem.ReadU8(c.S1 + 128);
                if (c.V0 != 0)
                {
                    c.V0 = 32768;
                }
                else
                {
                    c.V0 = 32768;
                    c.V0 = 0xFFFF8000;
                }

                pmem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801DCCA0;
                GetDistanceToPlayerX_no0(c, m);
                c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    pmem.WriteU16(c.S1 + 44, (ushort)c.V0);
                }

                // Both facing blocks join here to pass the entity in A0 to SkeletonAttackCheck_no0
                // before leaving through the epilogue.
                after_4:
                c.A0 = c.S1;
                c.RA = 0x801DCCB8;
                SkeletonAttackCheck_no0(c, m);
                goto after_10;
                // The result of the dispatched call is split. A zero low byte calls SetStep_no0
                // with 3 and picks a new byte for 124. A non-zero low byte lets bit 0x80 decide
                // whether a child may be spawned.
                after_5:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9888;
                c.A1 = c.S1;
                c.RA = 0x801DCCD0;
                Dispatcher.Call(c, m, 0x801C7930);
                c.V1 = c.V0;
                c.V0 = c.V1 & 255;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 & 128;
                }
                else
                {
                    c.V0 = c.V1 & 128;
                    c.A0 = 3;
                    c.RA = 0x801DCCE8;
                    SetStep_no0(c, m);
                    // The table index is (bit 0 of the halfword at 48) × 4 plus the low two bits
                    // of the incremented counter at 132. For example, bit set and the counter
                    // going from 5 to 6 gives 4+2=6, so the byte at 0x80180000+10026 goes to 124.
                    // The counter wraps as a byte, but only its low two bits are used.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 10020;
                    c.V1 = pmem.ReadU8(c.S1 + 132);
                    c.V0 = pmem.ReadU16(c.S1 + 48);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    pmem.WriteU8(c.S1 + 132, (byte)c.V1);
                    c.V1 = c.V1 & 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = pmem.ReadU8(c.V0);
                    pmem.WriteU8(c.S1 + 124, (byte)c.V0);
                    goto after_10;
                }

                // The spawn needs all four tests: bit 0x80 set, the signed halfword at 86 equal to
                // 10, the halfword at 2 plus 16 (wrapped to 16 bits) below 289, and the halfword
                // at 6 below 241. Because of the wrap, 0xFFF8 becomes 8 and passes, while 280
                // becomes 296 and fails.
                if (c.V0 == 0)
                {
                    c.V0 = 10;
                    goto after_10;
                }

                c.V0 = 10;
                c.V1 = (uint)(short)pmem.ReadU16(c.S1 + 86);
                if (c.V1 != c.V0)
                {
                    goto after_10;
                }

                c.V0 = pmem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + 16;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto after_10;
                }

                c.V0 = pmem.ReadU16(c.S1 + 6);
                c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto after_10;
                }

                // AllocEntity_no0 gets a start address in A0 and A0+6016 in A1. A zero result in
                // V0 skips the spawn.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801DCD78;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    goto after_10;
                }

                // Calls 0x801CC658 with A0=0x6C8 before the child is created; the after_8 block
                // calls the same target with 0x62B.
                c.A0 = 0x6C8;
                c.RA = 0x801DCD8C;
                Dispatcher.Call(c, m, 0x801CC658);
                // CreateEntityFromCurrentEntity_no0 gets the value 78 in A0 and the new slot in
                // A1.
                c.A0 = 78;
                c.A1 = c.S0;
                c.RA = 0x801DCD98;
                CreateEntityFromCurrentEntity_no0(c, m);
                // The child's halfword at 2 moves by 8: down when the parent's halfword at 20 is
                // non-zero, up when it is zero. Its halfword at 6 then drops by 16, and it copies
                // the parent's 20. For example, 100 becomes 92 when 20 is 1.
                c.V0 = pmem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = pmem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                }
                else
                {
                    c.V0 = pmem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                }

                pmem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = pmem.ReadU16(c.S0 + 6);
                c.V0 = c.V0 - 16;
                pmem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = pmem.ReadU16(c.S1 + 20);
                pmem.WriteU16(c.S0 + 20, (ushort)c.V0);
                goto after_10;
                // Sub-state in the halfword at 46. A value of 0 launches the entity, 1 waits on
                // UnkCollisionFunc3_no0, 2 goes to after_7, and 3 or more does nothing this call.
                after_6:
                c.V1 = pmem.ReadU16(c.S1 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto after_10;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 != c.V0)
                        {
                            goto after_10;
                        }

                        goto after_7;
                    }

                    // Sub-state 0 goes on only if bit 0 of the dispatched call's result is clear.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 9904;
                    c.A1 = c.S1;
                    c.RA = 0x801DCE2C;
                    Dispatcher.Call(c, m, 0x801C7930);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        goto after_10;
                    }

                    c.S0 = pmem.ReadU8(c.S1 + 128);
                    c.RA = 0x801DCE44;
                    // The direction starts from the byte at 128 and is flipped when the low two
                    // bits of Random_no0's result are 0. That direction then picks +131072 or
                    // 0xFFFE0000 (-131072) for offset 8.
                    Random_no0(c, m);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.S0 & 255;
                    }
                    else
                    {
                        c.V0 = c.S0 & 255;
                        c.S0 = c.S0 ^ 1;
                        c.V0 = c.S0 & 255;
                    }

                    if (c.V0 != 0)
                    {
                        c.V0 = 131072;
                    }
                    else
                    {
                        c.V0 = 131072;
                        c.V0 = 0xFFFE0000;
                    }

                    pmem.WriteU32(c.S1 + 8, c.V0);
                    c.V1 = pmem.ReadU16(c.S1 + 46);
                    // Offset 12 gets 0xFFFD0000, which is -196608 as a signed word. The halfwords
                    // at 80 and 82 are cleared, and 46 advances from 0 to 1.
                    c.V0 = 0xFFFD0000;
                    pmem.WriteU32(c.S1 + 12, c.V0);
                    pmem.WriteU16(c.S1 + 80, (ushort)0);
                    pmem.WriteU16(c.S1 + 82, (ushort)0);
                    c.V1 = c.V1 + 1;
                    pmem.WriteU16(c.S1 + 46, (ushort)c.V1);
                    goto after_10;
                }

                // Sub-state 1 moves 46 to 2 once UnkCollisionFunc3_no0 reports non-zero.
                // CheckFieldCollision_no0, with 0x80180000+10084 and A1=2, runs on every call in
                // this sub-state regardless.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10060;
                c.RA = 0x801DCE98;
                UnkCollisionFunc3_no0(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = pmem.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 + 1;
                    pmem.WriteU16(c.S1 + 46, (ushort)c.V0);
                }

                c.A0 = 0x80180000;
                c.A0 = c.A0 + 10084;
                c.A1 = 2;
                c.RA = 0x801DCEC0;
                CheckFieldCollision_no0(c, m);
                goto after_10;
                // Sub-state 2 waits for bit 0 of the dispatched call's result. It then resets 46
                // to 0 and calls SetStep_no0 with 3.
                after_7:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9916;
                c.A1 = c.S1;
                c.RA = 0x801DCED8;
                Dispatcher.Call(c, m, 0x801C7930);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto after_10;
                }

                pmem.WriteU16(c.S1 + 46, (ushort)0);
                c.A0 = 3;
                c.RA = 0x801DCEF0;
                SetStep_no0(c, m);
                goto after_10;
                // Creates up to six children and then destroys this entity. S2 is the child index
                // and S3 points to the halfword table at 0x80180000+9996.
                after_8:
                c.A0 = 0x62B;
                c.RA = 0x801DCF00;
                Dispatcher.Call(c, m, 0x801CC658);
                c.S2 = 0;
                c.S3 = 0x80180000;
                c.S3 = c.S3 + 9996;
                // Each child is created with value 79, and per-index tables set its fields. Its 48
                // gets the index and its 136 a byte from +9940. Its 2 is shifted by a halfword
                // from +9996 (subtracted when the parent's 20 is non-zero, added otherwise) and
                // its 6 by one from +10008. Its 8 and 12 get words from +9948 and +9972. For
                // example, index 3 reads +9943, +10002, +10014, +9960 and +9984.
                while (true)
                {
                    // Every loop in this method calls Interrupts.Poll at the start of each pass.
                    Interrupts.Poll(c, m);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 0x801DCF1C;
                    AllocEntity_no0(c, m);
                    c.S0 = c.V0;
                    // A failed allocation breaks out early, so fewer than six children may exist;
                    // the entity is still destroyed afterwards.
                    if (c.S0 == 0)
                    {
                        c.A0 = 79;
                        break;
                    }

                    c.A0 = 79;
                    c.A1 = c.S0;
                    c.RA = 0x801DCF30;
                    CreateEntityFromCurrentEntity_no0(c, m);
                    c.V1 = pmem.ReadU16(c.S1 + 20);
                    c.V0 = c.S2 & 255;
                    pmem.WriteU16(c.S0 + 48, (ushort)c.V0);
                    pmem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V1 = c.S2 & 255;
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = pmem.ReadU8(c.At + 9940);
                    pmem.WriteU8(c.S0 + 136, (byte)c.V0);
                    c.V0 = pmem.ReadU16(c.S1 + 20);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 << 1;
                    }
                    else
                    {
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.S3;
                        c.V1 = pmem.ReadU16(c.S0 + 2);
                        c.V0 = pmem.ReadU16(c.V0);
                        c.V1 = c.V1 - c.V0;
                        goto after_9;
                    }

                    c.V0 = c.V0 + c.S3;
                    c.V1 = pmem.ReadU16(c.S0 + 2);
                    c.V0 = pmem.ReadU16(c.V0);
                    c.V1 = c.V1 + c.V0;
                    after_9:
                    pmem.WriteU16(c.S0 + 2, (ushort)c.V1);
                    c.A0 = c.S2 & 255;
                    c.V1 = c.A0 << 1;
                    c.V0 = pmem.ReadU16(c.S0 + 6);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V1 = pmem.ReadU16(c.At + 10008);
                    c.A0 = c.A0 << 2;
                    c.V0 = c.V0 + c.V1;
                    pmem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V0 = pmem.ReadU32(c.At + 9948);
                    pmem.WriteU32(c.S0 + 8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V0 = pmem.ReadU32(c.At + 9972);
                    c.S2 = c.S2 + 1;
                    pmem.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = c.S2 & 255;
                    // The loop stops when the incremented index reaches 6, so indices 0–5 are
                    // filled when every allocation succeeds.
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                }

                c.A0 = c.S1;
                c.RA = 0x801DCFF8;
                DestroyEntity_no0(c, m);
            }

            // Reloads RA, S3, S2, S1 and S0 from the slots the prologue used and releases the
            // 40-byte frame. Every block ending in goto after_10 returns through here.
            after_10:
            c.RA = pmem.ReadU32(c.SP + 32);
            c.S3 = pmem.ReadU32(c.SP + 28);
            c.S2 = pmem.ReadU32(c.SP + 24);
            c.S1 = pmem.ReadU32(c.SP + 20);
            c.S0 = pmem.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
            return;
            // After InitializeEntity_no0, the halfwords at 84 and 86 become 0 and 1, 22 becomes
            // 581, 20 is cleared, and 36 gets a global halfword minus 32. The halfword at 6 is
            // raised by 31.
            after_11:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2792;
            c.RA = 0x801DD394;
            InitializeEntity_no0(c, m);
            c.V0 = 1;
            pmem.WriteU16(c.S1 + 84, (ushort)0);
            pmem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V1 = 0x80070000;
            c.V1 = pmem.ReadU16(c.V1 + 13308);
            c.V0 = 581;
            pmem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 6);
            pmem.WriteU16(c.S1 + 20, (ushort)0);
            c.V1 = c.V1 - 32;
            pmem.WriteU16(c.S1 + 36, (ushort)c.V1);
            c.V1 = pmem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 + 31;
            // The halfword at 134 becomes -4 (0xFFFC) when bit 0x100 of 48 is set and 4 when it is
            // clear, and is then added to the halfword at 2. For example, 100 becomes 96 with the
            // bit set and 104 with it clear.
            c.V1 = c.V1 & 256;
            if (c.V1 == 0)
            {
                pmem.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            else
            {
                pmem.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = 0xFFFFFFFC;
                goto after_12;
            }

            c.V0 = 4;
            after_12:
            pmem.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 2);
            c.V1 = pmem.ReadU16(c.S1 + 134);
            c.A0 = 0x4;
            c.V0 = c.V0 + c.V1;
            pmem.WriteU16(c.S1 + 2, (ushort)c.V0);
            // The word at 0x80040000-14408 is itself a function address, called with A0=A1=4. Its
            // result is sign-extended from 16 bits and stored at 100. A result of -1 destroys the
            // entity and hands off to func_801DE068.
            c.V0 = 0x80040000;
            c.V0 = pmem.ReadU32(c.V0 - 14408);
            c.A1 = 0x4;
            c.RA = 0x801DD40C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 != c.V1)
            {
                pmem.WriteU32(c.S1 + 100, c.V0);
            }
            else
            {
                pmem.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801DD428;
                DestroyEntity_no0(c, m);
                func_801DE068(c, m);
                return;
            }

            // Record address = 0x80080000+28652 + 52 × index, computed as ((i×2+i)×4+i)×4; index 2
            // gives 104 bytes past the base. The same computation appears at every walk of this
            // chain.
            c.V1 = pmem.ReadU32(c.S1 + 100);
            c.T1 = 0x80180000;
            c.T1 = c.T1 + 10096;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = pmem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            c.V1 = pmem.ReadU16(c.S1 + 6);
            c.S2 = 0;
            pmem.WriteU32(c.S1 + 52, c.V0);
            // The first word of each record links to the next. The loop continues while the next
            // record's own link is non-zero, so the last record is handled by the writes after the
            // loop, not inside it.
            c.V0 = pmem.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                c.T0 = c.V1 - 31;
            }
            else
            {
                // T0 and A3 are the halfword at 6 minus and plus 31. T1 steps through an 8-byte
                // row per record at 0x80180000+10096; the row's bytes fill offsets 12, 24, 36, 48,
                // 13, 25, 37 and 49 in that order.
                c.T0 = c.V1 - 31;
                c.A3 = c.V1 + 31;
                c.T2 = 127;
                c.A2 = c.T1 + 7;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pmem.ReadU8(c.T1);
                    pmem.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 - 6);
                    pmem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 - 5);
                    pmem.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 - 4);
                    pmem.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 - 3);
                    pmem.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 - 2);
                    pmem.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = pmem.ReadU8(c.A2 - 1);
                    pmem.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V1 = pmem.ReadU8(c.A2);
                    c.V0 = 21;
                    pmem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 580;
                    pmem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    pmem.WriteU8(c.S0 + 49, (byte)c.V1);
                    // Every record in the loop gets 26=21 and 14=580. It also gets 10 and 22 from
                    // T0, 34 and 46 from A3, and 38 from a global halfword minus 32.
                    c.V0 = 0x80070000;
                    c.V0 = pmem.ReadU16(c.V0 + 13308);
                    pmem.WriteU16(c.S0 + 22, (ushort)c.T0);
                    pmem.WriteU16(c.S0 + 10, (ushort)c.T0);
                    pmem.WriteU16(c.S0 + 46, (ushort)c.A3);
                    pmem.WriteU16(c.S0 + 34, (ushort)c.A3);
                    c.V0 = c.V0 - 32;
                    if (c.S2 != 0)
                    {
                        pmem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    }
                    else
                    {
                        pmem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        pmem.WriteU16(c.S0 + 22, (ushort)c.T0);
                        pmem.WriteU16(c.S0 + 10, (ushort)c.T0);
                        pmem.WriteU16(c.S0 + 46, (ushort)c.A3);
                        pmem.WriteU16(c.S0 + 34, (ushort)c.A3);
                    }

                    // Bytes 4–6 are set to 127, then the whole word at 4 is copied to 16, 28 and
                    // 40. Those words carry the three 127 bytes plus whatever byte 7 already
                    // holds.
                    pmem.WriteU8(c.S0 + 5, (byte)c.T2);
                    pmem.WriteU8(c.S0 + 6, (byte)c.T2);
                    pmem.WriteU8(c.S0 + 4, (byte)c.T2);
                    c.V1 = pmem.ReadU32(c.S0 + 4);
                    c.A0 = pmem.ReadU32(c.S0 + 4);
                    c.A1 = pmem.ReadU32(c.S0 + 4);
                    // The halfword at 50 starts at 6. Record 2 also gets bit 8 when bit 0x100 of
                    // the entity's 48 is clear, and record 1 gets it when that bit is set.
                    c.V0 = 6;
                    pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 2;
                    pmem.WriteU32(c.S0 + 16, c.V1);
                    pmem.WriteU32(c.S0 + 28, c.A0);
                    if (c.S2 != c.V0)
                    {
                        pmem.WriteU32(c.S0 + 40, c.A1);
                    }
                    else
                    {
                        pmem.WriteU32(c.S0 + 40, c.A1);
                        c.V0 = pmem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                            goto after_13;
                        }

                        c.V0 = 1;
                        c.V0 = pmem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }

                    c.V0 = 1;
                    after_13:
                    if (c.S2 != c.V0)
                    {
                        c.A2 = c.A2 + 8;
                    }
                    else
                    {
                        c.A2 = c.A2 + 8;
                        c.V0 = pmem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = pmem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }

                    // S2 counts records; S0 follows the link at offset 0.
                    c.S2 = c.S2 + 1;
                    c.S0 = pmem.ReadU32(c.S0);
                    c.V0 = pmem.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.T1 = c.T1 + 8;
                }

                c.T1 = c.T1 + 8;
            }

            // The last record gets fixed bytes (64, 80, 0, 72) and coordinates around the entity.
            // Halfwords 8 and 32 get 2 minus 8, 20 and 44 get 2 plus 8, 10 and 22 get 6 minus 36,
            // and 34 and 46 get 6 plus 36. For example, 2=100 and 6=50 give 92, 108, 14 and 86.
            c.V0 = 21;
            pmem.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V1 = pmem.ReadU16(c.S1 + 22);
            c.V0 = 64;
            pmem.WriteU8(c.S0 + 36, (byte)c.V0);
            pmem.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 80;
            pmem.WriteU8(c.S0 + 48, (byte)c.V0);
            pmem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 72;
            pmem.WriteU8(c.S0 + 25, (byte)0);
            pmem.WriteU8(c.S0 + 13, (byte)0);
            pmem.WriteU8(c.S0 + 49, (byte)c.V0);
            pmem.WriteU8(c.S0 + 37, (byte)c.V0);
            pmem.WriteU16(c.S0 + 14, (ushort)c.V1);
            c.V0 = pmem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 8;
            pmem.WriteU16(c.S0 + 32, (ushort)c.V0);
            pmem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 + 8;
            pmem.WriteU16(c.S0 + 44, (ushort)c.V0);
            pmem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 6);
            c.A0 = c.S1;
            c.V0 = c.V0 - 36;
            pmem.WriteU16(c.S0 + 22, (ushort)c.V0);
            pmem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V1 = pmem.ReadU16(c.S1 + 6);
            c.V0 = 170;
            pmem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 51;
            pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V1 = c.V1 + 36;
            pmem.WriteU16(c.S0 + 46, (ushort)c.V1);
            pmem.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.RA = 0x801DD670;
            // If SealedDoorIsNearPlayer_no0 returns zero, control jumps into after_16. Otherwise
            // 132 becomes 2048 (bit 0x100 of 48 set) or 4096 (clear). The global +12028 gets 24,
            // +13284 and +12020 get 0, 86 is cleared, and the state becomes 4 through after_22.
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                goto after_16;
            }

            c.A0 = c.S1;
            c.V0 = pmem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = 2048;
            }
            else
            {
                c.V0 = 2048;
                c.V0 = pmem.ReadU16(c.S1 + 48);
                c.V1 = 4096;
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    pmem.WriteU16(c.S1 + 132, (ushort)c.V1);
                    goto after_14;
                }

                pmem.WriteU16(c.S1 + 132, (ushort)c.V1);
                c.V0 = 2048;
            }

            pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
            after_14:
            c.V0 = 24;
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12028, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 13284, 0);
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12020, 0);
            pmem.WriteU16(c.S1 + 86, (ushort)0);
            goto after_22;
            // Loads the entity into A0 and falls into after_16, which after_11 also reaches when
            // the near-door check fails.
            after_15:
            c.A0 = c.S1;
            after_16:
            c.A1 = 8;
            c.A2 = 32;
            c.A3 = 5;
            c.RA = 0x801DD6E4;
            GetPlayerCollisionWith_no0(c, m);
            c.V1 = pmem.ReadU32(c.S1 + 100);
            c.V0 = 3072;
            pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = pmem.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.V1 = 6;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 != 0)
                    {
                        c.V0 = pmem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    else
                    {
                        pmem.WriteU16(c.S0 + 50, (ushort)c.V1);
                    }

                    c.S0 = pmem.ReadU32(c.S0);
                    c.V0 = pmem.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S2 = c.S2 + 1;
                }

                c.S2 = c.S2 + 1;
            }

            c.V0 = 51;
            pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
            // Equal values in the global halfword at +13292 and GetSideToPlayer_no0's result skip
            // to after_23. Otherwise the path continues only when the halfword at +13316 is 1, or
            // is 25 while the word at 0x80040000-13920 is non-zero. SealedDoorIsNearPlayer_no0
            // must then also be non-zero.
            c.S0 = 0x80070000;
            c.S0 = pmem.ReadU16(c.S0 + 13292);
            c.RA = 0x801DD774;
            GetSideToPlayer_no0(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 25;
                goto after_23;
            }

            c.V0 = 25;
            c.V1 = 0x80070000;
            c.V1 = pmem.ReadU16(c.V1 + 13316);
            if (c.V1 != c.V0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V0 = 0x80040000;
                c.V0 = pmem.ReadU32(c.V0 - 13920);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto after_17;
                }

                c.V0 = 1;
            }

            if (c.V1 != c.V0)
            {
                goto after_23;
            }

            after_17:
            c.A0 = c.S1;
            c.RA = 0x801DD7B4;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 == 0)
            {
                goto after_23;
            }

            // Bit 2 of the byte at 0x80090000+31092 chooses the path. When it is clear, one child
            // with value 14 is placed at 128,176 with 0x80180000+10184 at its 124. That spawn runs
            // only while the byte at 137 is zero, and 137 is set to 1 once allocation succeeds.
            c.V0 = 0x80090000;
            c.V0 = pmem.ReadU8(c.V0 + 31092);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = pmem.ReadU8(c.S1 + 137);
                if (c.V0 != 0)
                {
                    goto after_23;
                }

                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801DD7F4;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 14;
                    goto after_23;
                }

                c.A0 = 14;
                c.A1 = c.S0;
                c.V0 = 1;
                pmem.WriteU8(c.S1 + 137, (byte)c.V0);
                c.RA = 0x801DD810;
                CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = 128;
                pmem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = 176;
                pmem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 10184;
                pmem.WriteU32(c.S0 + 124, c.V0);
                goto after_23;
            }

            // This walk stops when the link itself is zero, so every record including the last is
            // visited. The mask 65527 clears bit 8. It is cleared on record 0 always, on record 1
            // when bit 0x100 of 48 is clear, and on record 2 when that bit is set.
            c.V0 = pmem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = pmem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0)
                        {
                            c.V0 = pmem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527;
                            pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }

                    if (c.S2 == c.V1)
                    {
                        c.V0 = pmem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = pmem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527;
                            pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }

                    if (c.S2 == 0)
                    {
                        c.V0 = pmem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 65527;
                        pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }

                    c.S0 = pmem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }

                    c.S2 = c.S2 + 1;
                }

                c.S2 = c.S2 + 1;
            }

            // Clears 86, sets the globals +12020 and +12028 to 0 and 2, and stores the inverted
            // low bit of GetSideToPlayer_no0 in byte 136. It then calls the function whose address
            // is at 0x80040000-14372 with 1602 and writes the state plus 1 through after_22.
            c.V0 = 2;
            pmem.WriteU16(c.S1 + 86, (ushort)0);
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12028, c.V0);
            c.RA = 0x801DD908;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            pmem.WriteU8(c.S1 + 136, (byte)c.V0);
            c.V0 = 0x80040000;
            c.V0 = pmem.ReadU32(c.V0 - 14372);
            c.A0 = 1602;
            c.RA = 0x801DD928;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto after_22;
            // Moves the halfword at 132 by 32 per call: up to 4096 when bit 0x100 of 48 is clear,
            // down to 2048 when set, clamping at the target. Only the call that lands on the
            // target advances the state. Starting from 3072, either direction takes 32 calls.
            after_18:
            c.V0 = 24;
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12028, c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = pmem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
                // Sign-extending from 16 bits makes the compare signed, so a value of 0x8000 or
                // above counts as negative and is not clamped.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 4096;
                }
                else
                {
                    c.V0 = 4096;
                    pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
                }

                c.V1 = (uint)(short)pmem.ReadU16(c.S1 + 132);
                c.V0 = 4096;
                if (c.V1 != c.V0)
                {
                    goto after_23;
                }

                c.V0 = pmem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto after_22;
            }

            c.V0 = pmem.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32;
            pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 2048;
            }
            else
            {
                c.V0 = 2048;
                pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
            }

            c.V1 = (uint)(short)pmem.ReadU16(c.S1 + 132);
            c.V0 = 2048;
            if (c.V1 != c.V0)
            {
                goto after_23;
            }

            c.V0 = pmem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto after_22;
            // A signed value of 4 or more in the global word at +12028 hands off to func_801DE068.
            // Otherwise +12020 gets 32768 (byte 136 non-zero) or 8192, +12028 gets 3, and the
            // state advances.
            after_19:
            c.V0 = 0x80070000;
            c.V0 = pmem.ReadU32(c.V0 + 12028);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                func_801DE068(c, m);
                return;
            }

            c.V0 = pmem.ReadU8(c.S1 + 136);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 8192;
            }

            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12020, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12028, c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto after_22;
            // On each call, +12020 gets 32768 or 8192 by byte 136 and +12028 gets 4. Once
            // SealedDoorIsNearPlayer_no0 returns zero, the function at 0x80040000-14372 is called
            // with 1602, the state advances, and +12028 is cleared through the address kept in S0.
            after_20:
            c.V0 = pmem.ReadU8(c.S1 + 136);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = 8192;
            }

            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12020, c.V0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12028;
            c.V0 = 4;
            pmem.WriteU32(c.S0, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801DDA6C;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 != 0)
            {
                goto after_23;
            }

            c.V0 = 0x80040000;
            c.V0 = pmem.ReadU32(c.V0 - 14372);
            c.A0 = 1602;
            c.RA = 0x801DDA88;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            pmem.WriteU16(c.S1 + 44, (ushort)c.V0);
            pmem.WriteU32(c.S0, 0);
            goto after_23;
            // Drives 132 back to 3072 by 32 per call: down when bit 0x100 of 48 is clear, up when
            // set, with a clamp. Only when it equals 3072 are the records marked, 86 set to 1 and
            // the state set to 1.
            after_21:
            c.V0 = 4;
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            pmem.WriteU32(c.At + 12028, c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = pmem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 3072;
                    goto after_24;
                }

                c.V0 = 3072;
            }
            else
            {
                c.V0 = pmem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 3072;
                    goto after_24;
                }

                c.V0 = 3072;
            }

            pmem.WriteU16(c.S1 + 132, (ushort)c.V0);
            after_24:
            c.V1 = (uint)(short)pmem.ReadU16(c.S1 + 132);
            c.V0 = 3072;
            if (c.V1 != c.V0)
            {
                goto after_23;
            }

            c.V0 = pmem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pmem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 4096;
                    // Bit 8 is set on every record after the first. The first record gets it only
                    // when bit 0x1000 of the entity's 48 is clear.
                    if (c.V0 == 0 || c.S2 != 0)
                    {
                        c.V0 = pmem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }

                    c.S0 = pmem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }

                    c.S2 = c.S2 + 1;
                }

                c.S2 = c.S2 + 1;
            }

            c.V0 = 1;
            pmem.WriteU16(c.S1 + 86, (ushort)c.V0);
            // Blocks that change state write V0 into 44 here; blocks that jump to after_23 keep
            // the state as is.
            after_22:
            pmem.WriteU16(c.S1 + 44, (ushort)c.V0);
            after_23:
            c.V1 = pmem.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.A0 = 1;
            }
            else
            {
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = pmem.ReadU32(c.V0 - 14304);
                c.A1 = 32;
                c.RA = 0x801DDBC8;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = pmem.ReadU32(c.V0 - 14300);
                c.A1 = 1;
                c.RA = 0x801DDBE0;
                Dispatcher.Call(c, m, c.V0);
            }

            // S4 is the entity's 2 minus 134, then one more step: minus 1 when bit 0x100 of 48 is
            // set, plus 1 when clear. For example, 2=100, 134=4 and the bit clear give 97.
            c.A0 = pmem.ReadU16(c.S1 + 2);
            c.V1 = pmem.ReadU16(c.S1 + 134);
            c.V0 = pmem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 1;
                goto after_25;
            }

            c.S4 = c.A0 + 1;
            after_25:
            c.V1 = pmem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // A second pass over the chain, excluding the last record, that skips any record whose
            // 50 has bit 8. S3 is 132 sign-extended, and SP+16 holds whether S3 < 3585. FP is (132
            // & 1023) >> 4, a value from 0 to 63, and S5 is FP+63.
            c.V0 = pmem.ReadU32(c.S0);
            c.V1 = pmem.ReadU16(c.S1 + 132);
            if (c.V0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T3 = (uint)((int)c.S3 < 3585 ? 1 : 0);
                pmem.WriteU32(c.SP + 16, c.T3);
                c.V0 = c.V1 & 1023;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 63;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pmem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 8;
                    if (c.V0 == 0)
                    {
                        c.V0 = pmem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0)
                        {
                            // With bit 0x100 clear, record 0 sets 8 and 32 to S7 = S4 + 2 ×
                            // (rcos(S3) >> 8), and 20 and 44 to that value minus (3 × (rsin(S3) >>
                            // 4)) >> 7. For example, if both return 4096, S7 is S4+32 and 20 is 6
                            // less. Later records reuse S7.
                            if (c.S2 != 0)
                            {
                                c.V0 = 4096;
                            }
                            else
                            {
                                c.V0 = 4096;
                                c.A0 = c.S3;
                                c.RA = 0x801DDC98;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                pmem.WriteU16(c.S0 + 32, (ushort)c.S7);
                                pmem.WriteU16(c.S0 + 8, (ushort)c.S7);
                                c.RA = 0x801DDCB8;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = pmem.ReadU16(c.S0 + 8);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                pmem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                pmem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                // When S3 is 3969 or more, 20 and 44 are instead set to 8 plus 1.
                                c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = pmem.ReadU16(c.S0 + 8);
                                    c.V0 = c.V0 + 1;
                                    pmem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                    pmem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }

                                // The SP+16 flag chooses bytes 12 and 36 and bytes 24 and 48. They
                                // get 3 and 13 when S3 < 3585, and 4 and 12 otherwise.
                                c.T3 = pmem.ReadU32(c.SP + 16);
                                if (c.T3 != 0)
                                {
                                    c.V0 = 4;
                                }
                                else
                                {
                                    c.V0 = 4;
                                    pmem.WriteU8(c.S0 + 36, (byte)c.V0);
                                    pmem.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 12;
                                    goto after_26;
                                }

                                c.V0 = 3;
                                pmem.WriteU8(c.S0 + 36, (byte)c.V0);
                                pmem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 13;
                                after_26:
                                pmem.WriteU8(c.S0 + 48, (byte)c.V0);
                                pmem.WriteU8(c.S0 + 24, (byte)c.V0);
                                // Record 0 then writes 127 minus FP into bytes 16–18 and 40–42,
                                // except that an S3 of exactly 4096 writes 63.
                                c.V0 = 4096;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 127;
                                    goto after_31;
                                }

                                c.V0 = 127;
                                c.V0 = 63;
                                goto after_32;
                            }

                            // Later records with the bit clear get S4 at 8 and 32 and S7 at 20 and
                            // 44. Bytes 4–6 and 28–30 get S6 (equal to FP), or 63 when S3 is 4096.
                            pmem.WriteU16(c.S0 + 32, (ushort)c.S4);
                            pmem.WriteU16(c.S0 + 8, (ushort)c.S4);
                            pmem.WriteU16(c.S0 + 44, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                pmem.WriteU16(c.S0 + 20, (ushort)c.S7);
                            }
                            else
                            {
                                pmem.WriteU16(c.S0 + 20, (ushort)c.S7);
                                c.V0 = 63;
                                goto after_27;
                            }

                            pmem.WriteU8(c.S0 + 5, (byte)c.S6);
                            pmem.WriteU8(c.S0 + 6, (byte)c.S6);
                            pmem.WriteU8(c.S0 + 4, (byte)c.S6);
                            pmem.WriteU8(c.S0 + 29, (byte)c.S6);
                            pmem.WriteU8(c.S0 + 30, (byte)c.S6);
                            pmem.WriteU8(c.S0 + 28, (byte)c.S6);
                            goto after_33;
                        }

                        // With bit 0x100 set, record 0 sets 20 and 44 to S4 + 2 × (rcos(S3) >> 8).
                        // It sets 8 and 32 to that value plus (3 × (rsin(S3) >> 4)) >> 7, or to 20
                        // minus 1 when S3 < 2176.
                        if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 1;
                            goto after_29;
                        }

                        c.V0 = c.S7 - 1;
                        c.A0 = c.S3;
                        c.RA = 0x801DDD8C;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        pmem.WriteU16(c.S0 + 44, (ushort)c.S7);
                        pmem.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.RA = 0x801DDDAC;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = pmem.ReadU16(c.S0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        pmem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        pmem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                            c.V0 = pmem.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 - 1;
                            pmem.WriteU16(c.S0 + 32, (ushort)c.V0);
                            pmem.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        }

                        // S3 below 2560 writes 4 and 12 into the byte pairs, and above 2560 writes
                        // 3 and 13; exactly 2560 writes neither. Bytes 4–6 and 28–30 then get S5,
                        // or 127 when S3 is 2048.
                        if (c.V0 == 0)
                        {
                            c.V0 = 4;
                        }
                        else
                        {
                            c.V0 = 4;
                            pmem.WriteU8(c.S0 + 36, (byte)c.V0);
                            pmem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 12;
                            pmem.WriteU8(c.S0 + 48, (byte)c.V0);
                            pmem.WriteU8(c.S0 + 24, (byte)c.V0);
                        }

                        c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 2048;
                        }
                        else
                        {
                            c.V0 = 2048;
                            c.V0 = 3;
                            pmem.WriteU8(c.S0 + 36, (byte)c.V0);
                            pmem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 13;
                            pmem.WriteU8(c.S0 + 48, (byte)c.V0);
                            pmem.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 2048;
                        }

                        if (c.S3 != c.V0)
                        {
                            c.V0 = 127;
                            goto after_28;
                        }

                        c.V0 = 127;
                        after_27:
                        pmem.WriteU8(c.S0 + 5, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 6, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 4, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 29, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 30, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 28, (byte)c.V0);
                        goto after_33;
                        after_28:
                        pmem.WriteU8(c.S0 + 5, (byte)c.S5);
                        pmem.WriteU8(c.S0 + 6, (byte)c.S5);
                        pmem.WriteU8(c.S0 + 4, (byte)c.S5);
                        pmem.WriteU8(c.S0 + 29, (byte)c.S5);
                        pmem.WriteU8(c.S0 + 30, (byte)c.S5);
                        pmem.WriteU8(c.S0 + 28, (byte)c.S5);
                        goto after_33;
                        // Later records in the set case get S7 minus 1 at 8 and 32 and S4 at 20
                        // and 44. Bytes 16–18 and 40–42 get 63 when S3 is 2048 and 63 minus FP
                        // otherwise.
                        after_29:
                        pmem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        pmem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 2048;
                        pmem.WriteU16(c.S0 + 44, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            pmem.WriteU16(c.S0 + 20, (ushort)c.S4);
                        }
                        else
                        {
                            pmem.WriteU16(c.S0 + 20, (ushort)c.S4);
                            c.V0 = 63;
                            goto after_32;
                        }

                        c.V0 = 63;
                        after_31:
                        c.V0 = c.V0 - c.FP;
                        after_32:
                        pmem.WriteU8(c.S0 + 17, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 18, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 16, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 41, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 42, (byte)c.V0);
                        pmem.WriteU8(c.S0 + 40, (byte)c.V0);
                    }

                    // Stops when the next record's link is zero, leaving S0 on the last record for
                    // the writes that follow.
                    after_33:
                    c.S0 = pmem.ReadU32(c.S0);
                    c.V0 = pmem.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S2 = c.S2 + 1;
                }

                c.S2 = c.S2 + 1;
            }

            // The last record's 50 becomes 51 when 86 is non-zero and 10 when it is zero, and its
            // 14 copies the entity's 22.
            c.V0 = (uint)(short)pmem.ReadU16(c.S1 + 86);
            if (c.V0 != 0)
            {
                c.V0 = 51;
            }
            else
            {
                c.V0 = 51;
                c.V0 = 10;
            }

            pmem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = pmem.ReadU16(c.S1 + 22);
            pmem.WriteU16(c.S0 + 14, (ushort)c.V0);
            // The halfword at 130 gains 32 per call; once the signed sum reaches 897 its negation
            // is stored, so 864 becomes 896 and then 928 is stored as -928. It therefore ranges
            // from -928 to 896. The halfword at 22 becomes 581 + (|130| >> 8), a value from 581 to
            // 584.
            c.V0 = pmem.ReadU16(c.S1 + 130);
            c.V1 = c.V0 + 32;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 897 ? 1 : 0);
            if (c.V0 != 0)
            {
                pmem.WriteU16(c.S1 + 130, (ushort)c.V1);
            }
            else
            {
                pmem.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 0 - c.V1;
                pmem.WriteU16(c.S1 + 130, (ushort)c.V0);
            }

            c.V0 = (uint)(short)pmem.ReadU16(c.S1 + 130);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }

            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 581;
            pmem.WriteU16(c.S1 + 22, (ushort)c.V0);
            // With 86 non-zero, four halfwords from a 16-byte row at 0x80180000+10120 are written
            // into an array. The row is picked by the low byte of 48, and the array's base is the
            // word at 0x80070000+12420. A1 steps -24, -8, 8, 24 as the vertical offset added to 6.
            c.V0 = (uint)(short)pmem.ReadU16(c.S1 + 86);
            c.A0 = pmem.ReadU8(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 12430;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 10120;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pmem.ReadU16(c.S1 + 6);
                    c.V1 = pmem.ReadU16(c.A3 + 4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = pmem.ReadU32(c.A3 + 22);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // A signed 64-bit product is split into LO and HI like the MIPS mult result;
                    // only LO is used afterwards.
                    long temp_1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)temp_1;
                    c.HI = (uint)(temp_1 >> 32);
                    c.A0 = pmem.ReadU16(c.A2);
                    c.A2 = c.A2 + 2;
                    c.S2 = c.S2 + 1;
                    c.S4 = pmem.ReadU16(c.S1 + 2);
                    c.V1 = pmem.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = pmem.ReadU32(c.V1 + 12420);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    // Index = ((2 + halfword at +12430) >> 4) + 16 × w × ((6 + A1 + halfword at
                    // +12434) >> 4), where w is the word at +12452. For example, 6=100, A1=-24,
                    // w=2 and 2=40, with both globals 0, give 2 + 16×2×4 = 130, so the write lands
                    // at base+260.
                    pmem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A1 = c.A1 + 16;
                }

                c.A1 = c.A1 + 16;
                func_801DE068(c, m);
                return;
            }

            // With 86 zero, the same arithmetic runs only for the first offset (A1=-24), leaving
            // the product in LO and HI. Control then continues at 0x801DE018 through the
            // Dispatcher.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 12430;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 10120;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            c.V0 = pmem.ReadU16(c.S1 + 6);
            c.V1 = pmem.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = pmem.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            long temp_2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)temp_2;
            c.HI = (uint)(temp_2 >> 32);
            Dispatcher.Call(c, m, 0x801DE018);
        }
}
