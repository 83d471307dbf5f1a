/*
 * Runs one frame of the entity whose record address arrives in A0 and stays in S0 for the whole
 * call. It reads the item id from the low 15 bits of the halfword at +48, advances the animation,
 * and adjusts the flag halfword at +22. It then picks a handler from the step halfword at +44
 * through a table of code addresses. The handlers initialize the entity, let it fall and land, and
 * count down the byte timer at +128. They finish by passing the id to a Collect*_no4 routine or by
 * calling DestroyEntity_no4. Some handlers claim a 52-byte pool record and a slot in a 32-entry
 * halfword table, keeping their indices at +100 and +140. The step at +44, the sub-step at +46 and
 * the counters at +124, +128 and +138 are written back, so the next call resumes where this one
 * stopped.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_no4
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_no4(CpuContext ctx, IMemory mem)
    {
        var c = ctx;
        // The cast requires callers to pass a PSMemory instance; any other IMemory implementation
        // throws InvalidCastException here.
        var m = (PSMemory)mem;

        // Reserves 88 bytes of stack. S0, S1 and RA go to 72, 76 and 80, and bytes 16 to 47 serve
        // as the result buffer for the probe calls below.
        c.SP = c.SP - 88;
        m.WriteU32(c.SP + 72, c.S0);
        // From here on, every +N offset is relative to the entity address held in S0.
        c.S0 = c.A0;
        m.WriteU32(c.SP + 80, c.RA);
        m.WriteU32(c.SP + 76, c.S1);
        // Bits 0 to 14 of +48 hold the id, and bit 15 is tested separately by the countdown
        // handlers. For +48 = 0x8005 the id in S1 is 5.
        c.V0 = m.ReadU16(c.S0 + 48);
        c.V1 = m.ReadU16(c.S0 + 44);
        // The animation call is skipped only while the step is 0, before the initializing handler
        // has run.
        if (c.V1 == 0)    {
            c.S1 = (uint)(ushort)((uint)(c.V0 & 32767));
        }
        else
        {
            c.S1 = (uint)(ushort)((uint)(c.V0 & 32767));
            // The id times 4 indexes a table of words at 2149056512+8636. The word found goes to
            // AnimateEntity_no4 in A0, with the entity in A1.
            c.V0 = (uint)((int)((uint)(c.S1) << 2));
            c.At = 2149056512;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.A0 = m.ReadU32(c.At + 8636);
            c.A1 = c.S0;
            // Call 2149381224
            c.RA = 2149381224u;
            AnimateEntity_no4(ctx, mem);
        }
        // One unsigned compare catches steps 2, 3 and 4. Step - 2 wraps to a huge value for steps
        // 0 and 1, so only results 0 to 2 test below 3.
        c.V0 = m.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 != 0)
        {
            // A nonzero byte at +72 forces an entity in steps 2 to 4 straight to step 5. A zero
            // byte leaves the step unchanged.
            c.V0 = m.ReadU8(c.S0 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
            }
        }
        // The byte at +109 is read unsigned, so the signed compare only separates 0-23 from
        // 24-255.
        c.V0 = m.ReadU8(c.S0 + 109);
        c.V0 = (uint)((int)c.V0 < (int)24 ? 1 : 0);
        if (c.V0 != 0)
        {
            // +22 is cleared on every frame. The later branch may set it again in the same frame.
            m.WriteU16(c.S0 + 22, (ushort)(((ushort)0) & 0xFFFFu));
        }
        else
        {
            m.WriteU16(c.S0 + 22, (ushort)(((ushort)0) & 0xFFFFu));
            // +22 becomes 33119 only when all three hold: the byte at +109 is 24 or more, bit 1 of
            // the word at 2147745792-14140 is clear, and the raw +48 halfword is not exactly 1.
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = m.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119;
                }
                else
                {
                    c.V0 = 33119;
                    m.WriteU16(c.S0 + 22, (ushort)(((ushort)c.V0) & 0xFFFFu));
                }
            }
        }
        // Only steps 0 to 7 are dispatched. Larger steps go straight to the epilogue and no
        // handler runs.
        c.V1 = m.ReadU16(c.S0 + 44);
        c.V0 = (uint)((int)c.V1 < (int)8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)((uint)(c.V1) << 2);
        }
        else
        {
            // The step times 4 picks a word from the table at 2149318656+2924. That word is
            // matched against the code addresses named by the labels below.
            c.V0 = (uint)((uint)(c.V1) << 2);
            c.At = 2149318656;
            c.At = (uint)((int)c.At + (int)c.V0);
            c.V0 = m.ReadU32(c.At + 2924);
            switch (c.V0)
            {
                case 2149381376u: goto L_2149381376;
                case 2149381524u: goto L_2149381524;
                case 2149381692u: goto L_2149381692;
                case 2149382000u: goto L_2149382000;
                case 2149382096u: goto L_2149382096;
                case 2149382152u: goto L_2149382152;
                case 2149382320u: goto L_2149382320;
                case 2149383868u: goto L_2149383868;
                case 2149383956u: goto L_2149383956;
                case 2149384508u: goto L_2149384508;
                case 2149384736u: goto L_2149384736;
                case 2149384844u: goto L_2149384844;
                case 2149384956u: goto L_2149384956;
                // A table word that matches no label is run through Dispatcher.Call, and this
                // method returns as soon as that call ends.
                default: Dispatcher.Call(ctx, mem, c.V0); return;
            }
        // Initializing handler. It sets the entity up from the template at 2149056512+2968, clears
        // byte +24, and stores a global halfword minus 20 at +36.
        L_2149381376:
            c.A0 = 2149056512;
            c.A0 = (uint)((int)c.A0 + (int)2968);
            // Call 2149381392
            c.RA = 2149381392u;
            InitializeEntity_no4(ctx, mem);
            c.V0 = 2148073472;
            c.V0 = (uint)(ushort)m.ReadU16(c.V0 + 29704);
            m.WriteU8(c.S0 + 24, (byte)(((byte)0) & 0xFFu));
            // The subtraction wraps in 16 bits, so a global value of 10 gives 65526.
            c.V0 = (uint)((ushort)(c.V0 - 20));
            m.WriteU16(c.S0 + 36, (ushort)(((ushort)c.V0) & 0xFFFFu));
            // An id of 24 or more is reset to 0 in both +48 and S1, and the entity continues as id
            // 0.
            c.V0 = (uint)((int)c.S1 < (int)24 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.S1 - 14);
            }
            else
            {
                c.V0 = (uint)((int)c.S1 - 14);
                m.WriteU16(c.S0 + 48, (ushort)(((ushort)0) & 0xFFFFu));
                c.S1 = 0;
                c.V0 = (uint)((int)c.S1 - 14);
            }
            // Ids 14 to 22 are compared with the halfword table at 2149056512+8536, indexed by the
            // word at 2148073472+31740. On a match the id becomes 1 in both S1 and +48. Because S1
            // - 14 is compared unsigned, ids below 14 wrap high and skip this check.
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = (uint)(c.S1 & 65535);
            }
            else
            {
                c.A0 = (uint)(c.S1 & 65535);
                c.V0 = 2148073472;
                c.V0 = m.ReadU32(c.V0 + 31740);
                c.V0 = (uint)((uint)(c.V0) << 1);
                c.At = 2149056512;
                c.At = (uint)((int)c.At + (int)c.V0);
                c.V0 = m.ReadU16(c.At + 8536);
                if (c.S1 != c.V0)
                {
                    c.S1 = (uint)((ushort)1);
                }
                else
                {
                    c.S1 = (uint)((ushort)1);
                    m.WriteU16(c.S0 + 48, (ushort)(((ushort)c.S1) & 0xFFFFu));
                    c.A0 = (uint)(c.S1 & 65535);
                }
            }
            // Only an A0 of 0 or 2 stores 4 in byte +70; any other value leaves it alone. For
            // example, an id of 30 was reset to 0 above, so it gets 4.
            if (c.A0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                if (c.A0 != c.V0)
                {
                    goto L_exit;
                }
            }
            c.V0 = 4;
            m.WriteU8(c.S0 + 70, (byte)(((byte)c.V0) & 0xFFu));
            goto L_exit;
        // Probe handler. It calls the function pointer at 2147745792-14404 with the signed +2 and
        // +6 halfwords, the 16-byte buffer at SP+16, and A3 = 0.
        L_2149381524:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            // Call 2149381556
            c.RA = 2149381556u;
            Dispatcher.Call(ctx, mem, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            // If any of the low three bits is set in the first result word, the entity is
            // destroyed. The id-0 block below still runs afterwards.
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                // Call 2149381584
                c.RA = 2149381584u;
                DestroyEntity_no4(ctx, mem);
            }
            else
            {
                // Without a hit, the step advances by one. A nonzero +148 then marks a bit in the
                // byte array at 2147745792-16484.
                c.V0 = m.ReadU16(c.S0 + 44);
                c.V1 = (uint)(short)m.ReadU16(c.S0 + 148);
                c.V0 = (uint)((ushort)(c.V0 + 1));
                c.A2 = (uint)(ushort)((uint)(c.V1));
                if (c.V1 == 0)
                {
                    m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
                }
                else
                {
                    m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
                    // For a +148 value n, the byte index is (n-1)>>3 and the bit is (n-1)&7. For
                    // +148 = 10, the code ORs 0x02 into byte 1. The <<16 followed by an arithmetic
                    // >>19 treats n-1 as a signed 16-bit value.
                    c.A0 = (uint)(((ushort)(c.A2 - 1)));
                    c.A1 = (uint)((int)((uint)(c.A0) << 16) >> (int)19);
                    c.A0 = (uint)((ushort)(c.A0 & 7));
                    c.V0 = 1;
                    c.At = 2147745792;
                    c.At = (uint)((int)c.At + (int)c.A1);
                    c.V1 = (uint)(byte)m.ReadU8(c.At - 16484);
                    c.V0 = (uint)((int)((uint)(c.V0) << ((int)c.A0 & 31)));
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792;
                    c.At = (uint)((int)c.At + (int)c.A1);
                    m.WriteU8(c.At - 16484, (byte)(((byte)c.V1) & 0xFFu));
                }
            }
            // For id 0 only, the word at +132 is set to 0xFFFF0000 and +136 to 2048.
            if (0 != c.S1)
            {
                c.V0 = 4294901760;
                goto L_exit;
            }
            c.V0 = 4294901760;
            m.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 2048;
            m.WriteU16(c.S0 + 136, (ushort)(((ushort)c.V0) & 0xFFFFu));
            goto L_exit;
        // Falling handler. While the word at +12 is negative, the spot at +6 minus 7 is probed. A
        // hit on bit 0 or bit 2 zeroes +12.
        L_2149381692:
            c.V0 = m.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= (int)0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                // Call 2149381740
                c.RA = 2149381740u;
                Dispatcher.Call(ctx, mem, c.V0);
                c.V0 = m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    m.WriteU32(c.S0 + 12, (uint)(0));
                }
            }
            // Call 2149381772
            c.RA = 2149381772u;
            // MoveEntity_no4 runs between the two probes, so the probe at +6 plus 7 sees the
            // position after the move.
            MoveEntity_no4(ctx, mem);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            // Call 2149381808
            c.RA = 2149381808u;
            Dispatcher.Call(ctx, mem, c.V0);
            // Nonzero ids take this path. Id 0 takes the shorter path further down, which lands
            // without checking the sign of +12.
            if (0 != c.S1)
            {
                c.V0 = m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    // Landing needs a probe hit on bit 0 or bit 2 and a positive +12. On landing,
                    // +8 and +12 are zeroed and the timer at +128 becomes 240. The halfword 24
                    // bytes into the probe buffer is added to +6, and the step advances.
                    c.V0 = m.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= (int)0)
                    {
                        c.V0 = (uint)((ushort)240);
                    }
                    else
                    {
                        c.V0 = (uint)((ushort)240);
                        m.WriteU32(c.S0 + 8, (uint)(0));
                        m.WriteU32(c.S0 + 12, (uint)(0));
                        // The SP+40 halfword sits 24 bytes into the buffer the probe at SP+16
                        // filled.
                        c.A0 = m.ReadU16(c.SP + 40);
                        c.V1 = m.ReadU16(c.S0 + 44);
                        m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
                        c.V0 = m.ReadU16(c.S0 + 6);
                        c.V1 = (uint)((ushort)(c.V1 + 1));
                        c.V0 = (uint)((ushort)(c.V0 + c.A0));
                        m.WriteU16(c.S0 + 6, (ushort)(((ushort)c.V0) & 0xFFFFu));
                        m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V1) & 0xFFFFu));
                        goto L_2149381904;
                    }
                }
                // Call 2149381904
                c.RA = 2149381904u;
                // FallEntity_no4 runs only on frames where the entity did not land.
                FallEntity_no4(ctx, mem);
            // Nonzero ids reach CheckFieldCollision_no4 whether or not they landed. It is called
            // with A0 = 2149056512+8732 and A1 = 2.
            L_2149381904:
                c.A0 = 2149056512;
                c.A0 = (uint)((int)c.A0 + (int)8732);
                c.A1 = 2;
                // Call 2149381920
                c.RA = 2149381920u;
                CheckFieldCollision_no4(ctx, mem);
                goto L_exit;
            }
            // For id 0, a probe hit alone lands the entity, with the timer set to 96 instead of
            // 240. Without a hit, PrizeDropFall_no4 runs and no field collision check is made.
            c.V0 = m.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                c.V0 = 96;
            }
            else
            {
                c.V0 = 96;
                c.A0 = m.ReadU16(c.SP + 40);
                c.V1 = m.ReadU16(c.S0 + 44);
                m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
                c.V0 = m.ReadU16(c.S0 + 6);
                c.V1 = (uint)((ushort)(c.V1 + 1));
                c.V0 = (uint)((ushort)(c.V0 + c.A0));
                m.WriteU16(c.S0 + 6, (ushort)(((ushort)c.V0) & 0xFFFFu));
                m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V1) & 0xFFFFu));
                goto L_exit;
            }
            // Call 2149381992
            c.RA = 2149381992u;
            PrizeDropFall_no4(ctx, mem);
            goto L_exit;
        // Timer handler. PrizeDropFall2_no4 runs every frame with the id in A0. While bit 15 of
        // +48 is set, the timer at +128 is held.
        L_2149382000:
            c.S1 = (uint)(c.S1 & 65535);
            c.A0 = c.S1;
            // Call 2149382012
            c.RA = 2149382012u;
            PrizeDropFall2_no4(ctx, mem);
            c.V0 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                goto L_exit;
            }
            // The byte timer counts down by one. A timer of 240 from landing lasts 240 frames
            // here.
            c.V0 = m.ReadU8(c.S0 + 128);
            c.V0 = (uint)((int)c.V0 - 1);
            m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                goto L_exit;
            }
            // At zero, the timer reloads with 80 for nonzero ids or 64 for id 0, and the step
            // advances.
            if (0 != c.S1)
            {
                c.V0 = (uint)(((byte)80));
            }
            else
            {
                c.V0 = (uint)(((byte)80));
                c.V0 = (uint)(((byte)64));
            }
            m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
            c.V0 = m.ReadU16(c.S0 + 44);
            c.V0 = (uint)((ushort)(c.V0 + 1));
            m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
            goto L_exit;
        L_2149382096:
            c.A0 = c.S1;
            // Call 2149382104
            c.RA = 2149382104u;
            PrizeDropFall2_no4(ctx, mem);
            c.V0 = m.ReadU8(c.S0 + 128);
            // Adding 255 and keeping the low byte lowers the timer by one. When it reaches 0, the
            // entity goes to the shared DestroyEntity_no4 call.
            c.V1 = (uint)(((ushort)(c.V0 + 255)));
            c.V0 = c.V1;
            m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
            c.V0 = c.V0 & 255;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto L_2149382304;
            }
            // While counting, bit 1 of the new count decides whether +86 is cleared. Counts 7, 6,
            // 3 and 2 clear it; counts 5, 4 and 1 do not.
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                goto L_exit;
            }
            m.WriteU16(c.S0 + 86, (ushort)(((ushort)0) & 0xFFFFu));
            goto L_exit;
        // Collection handler. Ranges are tested in order: 0-1 CollectHeart_no4, 2-11
        // CollectGold_no4, 12 CollectHeartVessel_no4, 13 CollectDummy_no4, 14-22
        // CollectSubweapon_no4, 23 CollectLifeVessel_no4. A0 keeps the masked id as the argument.
        L_2149382152:
            c.A0 = (uint)(c.S1 & 65535);
            c.V0 = (uint)((int)c.A0 < (int)2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.A0 < (int)12 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)12 ? 1 : 0);
                // Call 2149382176
                c.RA = 2149382176u;
                CollectHeart_no4(ctx, mem);
                goto L_exit;
            }
            if (c.V0 == 0)
            {
                c.V0 = 12;
            }
            else
            {
                c.V0 = 12;
                // Call 2149382200
                c.RA = 2149382200u;
                CollectGold_no4(ctx, mem);
                goto L_exit;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)((int)c.A0 < (int)14 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)14 ? 1 : 0);
                // Call 2149382224
                c.RA = 2149382224u;
                CollectHeartVessel_no4(ctx, mem);
                goto L_exit;
            }
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.A0 < (int)23 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)23 ? 1 : 0);
                // Call 2149382248
                c.RA = 2149382248u;
                CollectDummy_no4(ctx, mem);
                goto L_exit;
            }
            if (c.V0 == 0)
            {
                c.V0 = 23;
            }
            else
            {
                c.V0 = 23;
                // Call 2149382272
                c.RA = 2149382272u;
                CollectSubweapon_no4(ctx, mem);
                goto L_exit;
            }
            if (c.A0 == c.V0)
            {
                // Call 2149382296
                c.RA = 2149382296u;
                CollectLifeVessel_no4(ctx, mem);
                goto L_exit;
            }
        // Ids above 23 and the expiry of the final countdown both reach DestroyEntity_no4 here,
        // without any collect routine.
        L_2149382304:
            c.A0 = c.S0;
            // Call 2149382312
            c.RA = 2149382312u;
            DestroyEntity_no4(ctx, mem);
            goto L_exit;
        // Sub-step handler driven by +46. Value 0 claims and sets up a pool record, 1 falls and
        // lands, and 2 grows and fades the record. Values above 2 return without doing anything.
        L_2149382320:
            c.V1 = m.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = (uint)((int)c.S1 - 14);
                        goto L_2149382368;
                    }
                    c.V0 = (uint)((int)c.S1 - 14);
                    goto L_exit;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L_exit;
                }
                goto L_2149382968;
            // Sub-step 0 clears +86 and applies the same id 14-22 table match as the initializing
            // handler. On a match the id is rewritten to 1.
            L_2149382368:
                c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                if (c.V0 == 0)
                {
                    m.WriteU16(c.S0 + 86, (ushort)(((ushort)0) & 0xFFFFu));
                }
                else
                {
                    m.WriteU16(c.S0 + 86, (ushort)(((ushort)0) & 0xFFFFu));
                    c.V0 = 2148073472;
                    c.V0 = m.ReadU32(c.V0 + 31740);
                    c.V0 = (uint)((uint)(c.V0) << 1);
                    c.At = 2149056512;
                    c.At = (uint)((int)c.At + (int)c.V0);
                    c.V0 = m.ReadU16(c.At + 8536);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4;
                        goto L_2149382448;
                    }
                    c.A0 = 4;
                    c.S1 = (uint)((ushort)1);
                    m.WriteU16(c.S0 + 48, (ushort)(((ushort)c.S1) & 0xFFFFu));
                }
                c.A0 = 4;
            // The function at 2147745792-14408 is called with A0 = 4 and A1 = 1, and its result is
            // sign-extended from 16 bits. A result of -1 leaves the sub-step at 0, so the call is
            // retried on the next frame.
            L_2149382448:
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                // Call 2149382464
                c.RA = 2149382464u;
                Dispatcher.Call(ctx, mem, c.V0);
                c.V0 = (uint)((uint)(c.V0) << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)((uint)(c.A0) << 1);
                    goto L_exit;
                }
                // The index is multiplied by 52 as ((i*3)*4 + i)*4. Index 2 gives 104, so records
                // sit 52 bytes apart from 2148007936+28652.
                c.V0 = (uint)((uint)(c.A0) << 1);
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = (uint)((uint)(c.V0) << 2);
                c.V0 = (uint)((int)c.V0 + (int)c.A0);
                c.V0 = (uint)((uint)(c.V0) << 2);
                c.V1 = 2148007936;
                c.V1 = (uint)((int)c.V1 + (int)28652);
                c.A1 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = m.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                // The index is kept at +100, and bit 0x00800000 of +52 is set. Sub-step 2 clears
                // that bit again when it passes the index to the function at -14412.
                m.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                m.WriteU32(c.S0 + 52, (uint)(c.V0));
                c.V0 = 26;
                m.WriteU16(c.A1 + 26, (ushort)(((ushort)c.V0) & 0xFFFFu));
                c.V0 = 368;
                m.WriteU16(c.A1 + 14, (ushort)(((ushort)c.V0) & 0xFFFFu));
                c.V0 = 32;
                m.WriteU8(c.A1 + 49, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 37, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 48, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 24, (byte)(((byte)c.V0) & 0xFFu));
                // The three-byte groups at 4, 16, 28 and 40 of the record all start at 128.
                // Sub-step 2 lowers the group at 40 by 8 per frame and copies it to the other
                // three.
                c.V0 = 128;
                m.WriteU8(c.A1 + 42, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 30, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 18, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 6, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 41, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 29, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 17, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 5, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 40, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 28, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 16, (byte)(((byte)c.V0) & 0xFFu));
                m.WriteU8(c.A1 + 4, (byte)(((byte)c.V0) & 0xFFu));
                c.V0 = 8;
                m.WriteU8(c.A1 + 25, (byte)(((byte)0) & 0xFFu));
                m.WriteU8(c.A1 + 13, (byte)(((byte)0) & 0xFFu));
                m.WriteU8(c.A1 + 36, (byte)(((byte)0) & 0xFFu));
                m.WriteU8(c.A1 + 12, (byte)(((byte)0) & 0xFFu));
                m.WriteU16(c.A1 + 50, (ushort)(((ushort)c.V0) & 0xFFFFu));
                // Record +38 becomes the entity's +36 plus one, and then the sub-step moves to 1.
                c.V0 = m.ReadU16(c.S0 + 36);
                c.V0 = (uint)((ushort)(c.V0 + 1));
                m.WriteU16(c.A1 + 38, (ushort)(((ushort)c.V0) & 0xFFFFu));
                c.V0 = m.ReadU16(c.S0 + 46);
                c.V0 = (uint)((ushort)(c.V0 + 1));
                m.WriteU16(c.S0 + 46, (ushort)(((ushort)c.V0) & 0xFFFFu));
                goto L_exit;
            }
            // Call 2149382688
            c.RA = 2149382688u;
            MoveEntity_no4(ctx, mem);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            // Call 2149382724
            c.RA = 2149382724u;
            Dispatcher.Call(ctx, mem, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU32(c.S0 + 12);
                if ((int)c.V0 > (int)0)
                {
                    c.V0 = m.ReadU16(c.S0 + 6);
                    c.V1 = m.ReadU16(c.S0 + 46);
                    m.WriteU32(c.S0 + 8, (uint)(0));
                    m.WriteU32(c.S0 + 12, (uint)(0));
                    c.A0 = m.ReadU16(c.SP + 40);
                    c.V1 = (uint)((ushort)(c.V1 + 1));
                    c.V0 = (uint)((ushort)(c.V0 + c.A0));
                    m.WriteU16(c.S0 + 6, (ushort)(((ushort)c.V0) & 0xFFFFu));
                    m.WriteU16(c.S0 + 46, (ushort)(((ushort)c.V1) & 0xFFFFu));
                    goto L_2149382808;
                }
            }
            // Call 2149382808
            c.RA = 2149382808u;
            FallEntity_no4(ctx, mem);
        L_2149382808:
            c.A0 = 2149056512;
            c.A0 = (uint)((int)c.A0 + (int)8732);
            c.A1 = 2;
            // Call 2149382824
            c.RA = 2149382824u;
            CheckFieldCollision_no4(ctx, mem);
            // +86 is cleared every frame. A nonzero +138 is only counted down by one. When it is
            // zero, the record's corner halfwords are set one unit around +2 and +6, and record
            // +50 is set to 55.
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 138);
            m.WriteU16(c.S0 + 86, (ushort)(((ushort)0) & 0xFFFFu));
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V1 - 1);
                m.WriteU16(c.S0 + 138, (ushort)(((ushort)c.V0) & 0xFFFFu));
                goto L_exit;
            }
            c.V1 = m.ReadU32(c.S0 + 100);
            c.A0 = 2148007936;
            c.A0 = (uint)((int)c.A0 + (int)28652);
            c.V0 = (uint)((uint)(c.V1) << 1);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V1 = (uint)(short)m.ReadU16(c.S0 + 2);
            c.A1 = (uint)((int)c.V0 + (int)c.A0);
            c.V1 = (uint)((ushort)(c.V1 - 1));
            m.WriteU16(c.A1 + 32, (ushort)(((ushort)c.V1) & 0xFFFFu));
            m.WriteU16(c.A1 + 8, (ushort)(((ushort)c.V1) & 0xFFFFu));
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = (uint)((ushort)(c.V0 + 1));
            m.WriteU16(c.A1 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 20, (ushort)(((ushort)c.V0) & 0xFFFFu));
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = (uint)((ushort)(c.V0 - 1));
            m.WriteU16(c.A1 + 22, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 10, (ushort)(((ushort)c.V0) & 0xFFFFu));
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V1 = 55;
            m.WriteU16(c.A1 + 50, (ushort)(((ushort)c.V1) & 0xFFFFu));
            c.V0 = (uint)((ushort)(c.V0 + 1));
            m.WriteU16(c.A1 + 46, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 34, (ushort)(((ushort)c.V0) & 0xFFFFu));
            goto L_exit;
        // Sub-step 2 raises +138 by one per frame and uses it to derive a half-size A2 for the
        // record's corners.
        L_2149382968:
            c.A0 = c.S1;
            // Call 2149382980
            c.RA = 2149382980u;
            PrizeDropFall2_no4(ctx, mem);
            c.V1 = m.ReadU32(c.S0 + 100);
            c.A0 = m.ReadU16(c.S0 + 138);
            c.V0 = (uint)((uint)(c.V1) << 1);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V1 = 2148007936;
            c.V1 = (uint)((int)c.V1 + (int)28652);
            c.A1 = (uint)((int)c.V0 + (int)c.V1);
            c.A0 = (uint)((ushort)(c.A0 + 1));
            c.V1 = (uint)((ushort)((uint)(c.A0)));
            c.V0 = (uint)((int)((uint)(c.A0) << 16) >> (int)16);
            // Counts up to 16 use the count itself as the half-size. From 17, the half-size is 32
            // minus the count and the bytes at 40 to 42 drop by 8. So counts 17 to 32 shrink the
            // size from 15 to 0, and their 16 drops take 128 to 0.
            c.V0 = (uint)((int)c.V0 < (int)17 ? 1 : 0);
            if (c.V0 == 0)
            {
                m.WriteU16(c.S0 + 138, (ushort)(((ushort)c.V1) & 0xFFFFu));
            }
            else
            {
                m.WriteU16(c.S0 + 138, (ushort)(((ushort)c.V1) & 0xFFFFu));
                c.A2 = (uint)((ushort)((uint)(c.V1)));
                m.WriteU16(c.S0 + 86, (ushort)(((ushort)0) & 0xFFFFu));
                goto L_2149383176;
            }
            c.V1 = 32;
            c.A2 = (uint)((ushort)((uint)((int)c.V1 - (int)c.A0)));
            c.V0 = (uint)(byte)m.ReadU8(c.A1 + 40);
            c.V1 = (uint)(byte)m.ReadU8(c.A1 + 41);
            c.A0 = (uint)(byte)m.ReadU8(c.A1 + 42);
            c.V0 = (uint)((ushort)(c.V0 - 8));
            c.V1 = (uint)((ushort)(c.V1 - 8));
            c.A0 = (uint)((ushort)(c.A0 - 8));
            m.WriteU8(c.A1 + 40, (byte)(((byte)c.V0) & 0xFFu));
            m.WriteU8(c.A1 + 28, (byte)(((byte)c.V0) & 0xFFu));
            m.WriteU8(c.A1 + 16, (byte)(((byte)c.V0) & 0xFFu));
            m.WriteU8(c.A1 + 4, (byte)(((byte)c.V0) & 0xFFu));
            m.WriteU8(c.A1 + 41, (byte)(((byte)c.V1) & 0xFFu));
            m.WriteU8(c.A1 + 29, (byte)(((byte)c.V1) & 0xFFu));
            m.WriteU8(c.A1 + 17, (byte)(((byte)c.V1) & 0xFFu));
            m.WriteU8(c.A1 + 5, (byte)(((byte)c.V1) & 0xFFu));
            m.WriteU8(c.A1 + 42, (byte)(((byte)c.A0) & 0xFFu));
            m.WriteU8(c.A1 + 30, (byte)(((byte)c.A0) & 0xFFu));
            m.WriteU8(c.A1 + 18, (byte)(((byte)c.A0) & 0xFFu));
            m.WriteU8(c.A1 + 6, (byte)(((byte)c.A0) & 0xFFu));
        // Each corner is +2 or +6 plus or minus A2, truncated to 16 bits. For example, +2 = 100
        // with A2 = 5 gives 95 and 105.
        L_2149383176:
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = (uint)((ushort)(c.V0 - c.A2));
            m.WriteU16(c.A1 + 32, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 8, (ushort)(((ushort)c.V0) & 0xFFFFu));
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = (uint)((ushort)(c.A2 + c.V0));
            m.WriteU16(c.A1 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 20, (ushort)(((ushort)c.V0) & 0xFFFFu));
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = (uint)((ushort)(c.V0 - c.A2));
            m.WriteU16(c.A1 + 22, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 10, (ushort)(((ushort)c.V0) & 0xFFFFu));
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = (uint)((ushort)(c.A2 + c.V0));
            m.WriteU16(c.A1 + 46, (ushort)(((ushort)c.V0) & 0xFFFFu));
            m.WriteU16(c.A1 + 34, (ushort)(((ushort)c.V0) & 0xFFFFu));
            // At count 32, the record index goes to the function at 2147745792-14412. Mask
            // 0xFF7FFFFF clears bit 0x00800000 of +52, the timer becomes 208, the step becomes 3,
            // and the sub-step returns to 0.
            c.V1 = (uint)(short)m.ReadU16(c.S0 + 138);
            c.V0 = 32;
            if (c.V1 == c.V0)
            {
                c.A0 = m.ReadU32(c.S0 + 100);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(c.V0 - 14412);
                // Call 2149383260
                c.RA = 2149383260u;
                Dispatcher.Call(ctx, mem, c.V0);
                c.A0 = 4286513152;
                c.A0 = c.A0 | 65535;
                c.V1 = m.ReadU32(c.S0 + 52);
                c.V0 = 208;
                m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
                c.V0 = 3;
                m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
                m.WriteU16(c.S0 + 46, (ushort)(((ushort)0) & 0xFFFFu));
                c.V1 = c.V1 & c.A0;
                m.WriteU32(c.S0 + 52, (uint)(c.V1));
            }
        }
    // Epilogue for the 88-byte frame; it restores the RA, S1 and S0 saved by the prologue.
    L_exit:
        c.RA = m.ReadU32(c.SP + 80);
        c.S1 = m.ReadU32(c.SP + 76);
        c.S0 = m.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
    // When the word at 2147745792-13920 is nonzero, the entity is switched over. A code address is
    // stored at +40, +48 is cleared, +38 is set to 3, and SetStep_no4 is called with A0 = 0. This
    // method then runs again on the same entity within the same frame.
    L_2149383868:
        c.V0 = 2147745792;
        c.V0 = m.ReadU32(c.V0 - 13920);
        if (0 == c.V0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.V0 = 2149384192;
            c.V0 = (uint)((int)c.V0 - (int)3032);
            m.WriteU32(c.S0 + 40, (uint)(c.V0));
            c.V0 = 3;
            m.WriteU16(c.S0 + 48, (ushort)(((ushort)0) & 0xFFFFu));
            m.WriteU16(c.S0 + 38, (ushort)(((ushort)c.V0) & 0xFFFFu));
            // Call 2149383916
            c.RA = 2149383916u;
            SetStep_no4(ctx, mem);
            c.A0 = c.S0;
            // Call 2149383924
            c.RA = 2149383924u;
            EntityPrizeDrop_no4(ctx, mem);
            goto L_exit2;
        }
        // When that word is zero, the entity is initialized from the same template as the first
        // handler. The counter at +124 that L_blink passes to BlinkItem_no4 is cleared.
        c.A0 = 2149056512;
        c.A0 = (uint)((int)c.A0 + (int)2968);
        // Call 2149383948
        c.RA = 2149383948u;
        InitializeEntity_no4(ctx, mem);
        m.WriteU16(c.S0 + 124, (ushort)(((ushort)0) & 0xFFFFu));
        goto L_blink;
    // Slot handler. A probe hit on any of the low three bits destroys the entity. Otherwise the 32
    // halfwords at 2149449728-2020 are searched for the first zero.
    L_2149383956:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
        c.V0 = 2147745792;
        c.V0 = m.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        // Call 2149383988
        c.RA = 2149383988u;
        Dispatcher.Call(ctx, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (0 != c.V0)
        {
            c.S1 = 0;
            goto L_2149385140;
        }
        c.S1 = 0;
        c.S5 = 2149449728;
        c.S5 = (uint)((int)c.S5 - (int)2020);
        c.V0 = (uint)((uint)(c.S1) << 16);
        // The loop multiplies S1 by 2 as (S1<<16)>>15, which keeps 16-bit sign extension, and
        // calls Interrupts.Poll on each pass. It stops at a zero slot or after index 31.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = (uint)((int)c.V0 + (int)c.S5);
            c.V0 = (uint)(ushort)m.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.S1 + 1);
                goto L_2149384060;
            }
            c.V0 = (uint)((int)c.S1 + 1);
            c.S1 = c.V0;
            c.V0 = (uint)((uint)(c.V0) << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = (uint)((uint)(c.S1) << 16);
        }
        c.V0 = (uint)((uint)(c.S1) << 16);
    L_2149384060:
        c.V0 = (uint)((uint)(c.S1) << 16);
        // S4 holds the free slot, or 32 when every slot was nonzero. A value of 32 leads to
        // DestroyEntity_no4 without anything being claimed.
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < (int)32 ? 1 : 0);
        if (0 != c.V0)
        {
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 148);
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1;
                // The +148 bit is marked the same way as in the probe handler: byte (n-1)>>3, bit
                // (n-1)&7.
                c.A1 = (uint)((uint)(c.A0) << 16);
                c.A1 = (uint)((int)((uint)(c.A1)) >> (int)19);
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 2147745792;
                c.At = (uint)((int)c.At + (int)c.A1);
                c.V1 = (uint)(byte)m.ReadU8(c.At - 16484);
                c.V0 = (uint)((int)((uint)(c.V0) << ((int)c.A0 & 31)));
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792;
                c.At = (uint)((int)c.At + (int)c.A1);
                m.WriteU8(c.At - 16484, (byte)(((byte)c.V1) & 0xFFu));
            }
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            // Call 2149384180
            c.RA = 2149384180u;
            // A pool record is requested with A0 = 4 and A1 = 1. As in sub-step 0, a result of -1
            // destroys the entity.
            Dispatcher.Call(ctx, mem, c.V0);
            c.V0 = (uint)((uint)(c.V0) << 16);
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608;
                goto L_2149384192;
            }
            c.V1 = 8388608;
        }
        c.A0 = c.S0;
        // Call 2149384208
        c.RA = 2149384208u;
        DestroyEntity_no4(ctx, mem);
        goto L_exit2;
    L_2149384192:
        c.V0 = m.ReadU32(c.S0 + 52);
        // The record index goes to +100, and bit 0x00800000 of +52 is set. The chosen slot is
        // filled with 480 so later searches pass over it, and its index is kept at +140.
        m.WriteU32(c.S0 + 100, (uint)(c.S3));
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S0 + 52, (uint)(c.V0));
        c.V0 = (uint)((uint)(c.S4) << 1);
        c.V0 = (uint)((int)c.V0 + (int)c.S5);
        c.V1 = 480;
        m.WriteU16(c.V0, (ushort)(((ushort)c.V1) & 0xFFFFu));
        // The low 16 bits of S2 choose where two halfwords for the function at 2147745792-14292
        // come from. Below 169 they are offsets 44 and 46 of a 52-byte-stride table whose base is
        // the word at -14288.
        c.V1 = c.S2 & 65535;
        c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
        if (c.V0 == 0)
        {
            m.WriteU16(c.S0 + 140, (ushort)(((ushort)c.S1) & 0xFFFFu));
        }
        else
        {
            m.WriteU16(c.S0 + 140, (ushort)(((ushort)c.S1) & 0xFFFFu));
            c.V0 = (uint)((uint)(c.V1) << 1);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V1 = 2147745792;
            c.V1 = m.ReadU32(c.V1 - 14288);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.A0 = m.ReadU16(c.V0 + 44);
            c.A1 = m.ReadU16(c.V0 + 46);
            goto L_2149384340;
        }
        // From 169 up, S2 is reduced by 169 and the halfwords come from offsets 24 and 26 of a
        // 32-byte-stride table based at the word at -14284. So S2 = 170 reads entry 1, 32 bytes
        // in. The slot index goes in A2.
        c.S2 = c.S2 - 169;
        c.V0 = (uint)(c.S2 & 65535);
        c.V1 = 2147745792;
        c.V1 = m.ReadU32(c.V1 - 14284);
        c.V0 = (uint)((uint)(c.V0) << 5);
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.A0 = m.ReadU16(c.V0 + 24);
        c.A1 = m.ReadU16(c.V0 + 26);
    L_2149384340:
        c.V0 = 2147745792;
        c.V0 = m.ReadU32(c.V0 - 14292);
        c.A2 = (uint)(c.S4);
        // Call 2149384364
        c.RA = 2149384364u;
        Dispatcher.Call(ctx, mem, c.V0);
        c.V0 = (uint)((uint)(c.S3) << 1);
        c.V0 = (uint)((int)c.V0 + (int)c.S3);
        c.V0 = (uint)((uint)(c.V0) << 2);
        c.V0 = (uint)((int)c.V0 + (int)c.S3);
        c.V0 = (uint)((uint)(c.V0) << 2);
        c.V1 = 2148007936;
        c.V1 = (uint)((int)c.V1 + (int)28652);
        c.A3 = (uint)((int)c.V0 + (int)c.V1);
        c.V1 = (uint)(c.S1);
        // The slot selects a cell: (slot & 7) * 16 across, with 1 and 15 added, and (slot & 24) *
        // 2 down, with 129 and 143 added. Slot 11 gives 49 and 63 across, 145 and 159 down, and
        // record +14 = 475.
        c.A0 = (uint)((ushort)(c.V1 & 7));
        c.A0 = (uint)((uint)(c.A0) << 4);
        c.A1 = (uint)((ushort)(c.A0 | 1));
        c.A0 = (uint)((ushort)(c.A0 | 15));
        c.V1 = (uint)((ushort)(c.V1 & 24));
        c.V1 = (uint)((uint)(c.V1) << 1);
        c.A2 = (uint)((ushort)(c.V1 | 129));
        c.V1 = (uint)((ushort)(c.V1 | 143));
        c.V0 = 26;
        m.WriteU16(c.A3 + 26, (ushort)(((ushort)c.V0) & 0xFFFFu));
        c.V0 = c.S1 + 464;
        m.WriteU8(c.A3 + 49, (byte)(((byte)c.V1) & 0xFFu));
        m.WriteU8(c.A3 + 37, (byte)(((byte)c.V1) & 0xFFu));
        c.V1 = 128;
        m.WriteU16(c.A3 + 14, (ushort)(((ushort)c.V0) & 0xFFFFu));
        c.V0 = 6;
        m.WriteU8(c.A3 + 36, (byte)(((byte)c.A1) & 0xFFu));
        m.WriteU8(c.A3 + 12, (byte)(((byte)c.A1) & 0xFFu));
        m.WriteU8(c.A3 + 48, (byte)(((byte)c.A0) & 0xFFu));
        m.WriteU8(c.A3 + 24, (byte)(((byte)c.A0) & 0xFFu));
        m.WriteU8(c.A3 + 25, (byte)(((byte)c.A2) & 0xFFu));
        m.WriteU8(c.A3 + 13, (byte)(((byte)c.A2) & 0xFFu));
        m.WriteU16(c.A3 + 38, (ushort)(((ushort)c.V1) & 0xFFFFu));
        m.WriteU16(c.A3 + 50, (ushort)(((ushort)c.V0) & 0xFFFFu));
        c.V0 = m.ReadU16(c.S0 + 44);
        // The counter at +124 is set to 128, and the step advances through the shared increment at
        // L_2149384788.
        m.WriteU16(c.S0 + 124, (ushort)(((ushort)c.V1) & 0xFFFFu));
        goto L_2149384788;
    // Second falling handler. It matches the nonzero-id path of the first one but ends at L_blink
    // instead of the 88-byte epilogue.
    L_2149384508:
        c.V0 = m.ReadU32(c.S0 + 12);
        if ((int)c.V0 >= (int)0)
        {
            c.A2 = c.SP + 16;
        }
        else
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            // Call 2149384556
            c.RA = 2149384556u;
            Dispatcher.Call(ctx, mem, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                m.WriteU32(c.S0 + 12, (uint)(0));
            }
        }
        // Call 2149384588
        c.RA = 2149384588u;
        MoveEntity_no4(ctx, mem);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)m.ReadU16(c.S0 + 6);
        c.V0 = 2147745792;
        c.V0 = m.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        // Call 2149384624
        c.RA = 2149384624u;
        Dispatcher.Call(ctx, mem, c.V0);
        c.V0 = m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0)
        {
            c.V0 = m.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= (int)0)
            {
                c.V0 = (uint)((ushort)240);
            }
            else
            {
                c.V0 = (uint)((ushort)240);
                m.WriteU32(c.S0 + 8, (uint)(0));
                m.WriteU32(c.S0 + 12, (uint)(0));
                c.A0 = m.ReadU16(c.SP + 40);
                c.V1 = m.ReadU16(c.S0 + 44);
                m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
                c.V0 = m.ReadU16(c.S0 + 6);
                c.V1 = (uint)((ushort)(c.V1 + 1));
                c.V0 = (uint)((ushort)(c.V0 + c.A0));
                m.WriteU16(c.S0 + 6, (ushort)(((ushort)c.V0) & 0xFFFFu));
                m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V1) & 0xFFFFu));
                goto L_2149384712;
            }
        }
        // Call 2149384712
        c.RA = 2149384712u;
        FallEntity_no4(ctx, mem);
    L_2149384712:
        c.A0 = 2149056512;
        c.A0 = (uint)((int)c.A0 + (int)8732);
        c.A1 = 2;
        // Call 2149384728
        c.RA = 2149384728u;
        CheckFieldCollision_no4(ctx, mem);
        goto L_blink;
    // Countdown with A0 fixed at 1 for PrizeDropFall2_no4. While bit 15 of +48 is set, the timer
    // is held and this entity's slot in the 32-entry table is rewritten to 16.
    L_2149384736:
        c.A0 = 1;
        // Call 2149384744
        c.RA = 2149384744u;
        PrizeDropFall2_no4(ctx, mem);
        c.V0 = m.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
        {
            c.V1 = 16;
            goto L_2149384808;
        }
        c.V1 = 16;
        c.V0 = m.ReadU8(c.S0 + 128);
        c.V0 = (uint)((int)c.V0 - 1);
        m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.V1 = 80;
            goto L_blink;
        }
        // When the timer reaches zero, it reloads with 80 and the step advances by one.
        c.V1 = 80;
        c.V0 = m.ReadU16(c.S0 + 44);
        m.WriteU8(c.S0 + 128, (byte)(((byte)c.V1) & 0xFFu));
    L_2149384788:
        c.V0 = (uint)((int)c.V0 + 1);
        m.WriteU16(c.S0 + 44, (ushort)(((ushort)c.V0) & 0xFFFFu));
        goto L_blink;
    L_2149384808:
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 140);
        c.V0 = (uint)((uint)(c.V0) << 1);
        c.At = 2149449728;
        c.At = (uint)((int)c.At + (int)c.V0);
        m.WriteU16(c.At - 2020, (ushort)(((ushort)c.V1) & 0xFFFFu));
        goto L_blink;
    L_2149384844:
        c.A0 = 1;
        // Call 2149384852
        c.RA = 2149384852u;
        PrizeDropFall2_no4(ctx, mem);
        c.V0 = m.ReadU8(c.S0 + 128);
        // Last countdown for slotted items; reaching zero destroys the entity.
        c.A0 = (uint)(((ushort)(c.V0 + 255)));
        c.V0 = c.A0;
        m.WriteU8(c.S0 + 128, (byte)(((byte)c.V0) & 0xFFu));
        c.V0 = c.V0 & 255;
        if (c.V0 == 0)
        {
            goto L_2149385140;
        }
        c.V1 = m.ReadU32(c.S0 + 100);
        c.V0 = (uint)((uint)(c.V1) << 1);
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = (uint)((uint)(c.V0) << 2);
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = (uint)((uint)(c.V0) << 2);
        c.V1 = 2148007936;
        c.V1 = (uint)((int)c.V1 + (int)28652);
        c.A3 = (uint)((int)c.V0 + (int)c.V1);
        // While counting, record +50 follows bit 1 of the new count: set gives 8 and clear gives
        // 2. Counts 3 and 2 give 8, and 1 gives 2.
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            m.WriteU16(c.A3 + 50, (ushort)(((ushort)c.V0) & 0xFFFFu));
            goto L_blink;
        }
        c.V0 = 2;
        m.WriteU16(c.A3 + 50, (ushort)(((ushort)c.V0) & 0xFFFFu));
        goto L_blink;
    L_2149384956:
        c.S1 = 2148073472;
        c.S1 = (uint)((int)c.S1 + (int)29712);
        c.V0 = m.ReadU32(c.S1);
        if (0 != c.V0)
        {
            c.A0 = 2148073472;
            c.A0 = m.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 14412);
            // Call 2149385008
            c.RA = 2149385008u;
            Dispatcher.Call(ctx, mem, c.V0);
            m.WriteU32(c.S1, (uint)(0));
        }
        c.V0 = 2147745792;
        // The function at -14372 is called with A0 = 1660 before the table entry is looked up.
        c.V0 = m.ReadU32(c.V0 - 14372);
        c.A0 = 1660;
        // Call 2149385032
        c.RA = 2149385032u;
        Dispatcher.Call(ctx, mem, c.V0);
        // The same split at 169 on S2 selects the table. A1 becomes 0 for the 52-byte table and 2
        // for the 32-byte one.
        c.A0 = c.S2 & 65535;
        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A1 = (uint)(((byte)0));
            c.V0 = (uint)((int)c.V0 + (int)c.A0);
            c.V0 = (uint)((uint)(c.V0) << 2);
            c.V0 = (uint)((int)c.V0 + (int)c.A0);
            c.V1 = 2147745792;
            c.V1 = m.ReadU32(c.V1 - 14288);
            c.V0 = (uint)((uint)(c.V0) << 2);
            goto L_2149385100;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 65535;
        c.A1 = (uint)(((byte)2));
        c.V1 = 2147745792;
        c.V1 = m.ReadU32(c.V1 - 14284);
        c.V0 = (uint)((uint)(c.A0) << 5);
    L_2149385100:
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V1 = 2147745792;
        c.V1 = m.ReadU32(c.V1 - 14260);
        // The first word of the chosen entry is kept in S1. The function at 2147745792-14260 gets
        // the entry index in A0 and the table code in A1. BottomCornerText_no4 then receives that
        // word with A1 = 1.
        c.S1 = m.ReadU32(c.V0);
        // Call 2149385128
        c.RA = 2149385128u;
        Dispatcher.Call(ctx, mem, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        // Call 2149385140
        c.RA = 2149385140u;
        BottomCornerText_no4(ctx, mem);
    // Shared destroy point. Execution continues into L_blink, which still reads the entity's step
    // and counter.
    L_2149385140:
        c.A0 = c.S0;
        // Call 2149385148
        c.RA = 2149385148u;
        DestroyEntity_no4(ctx, mem);
    L_blink:
        c.V0 = m.ReadU16(c.S0 + 44);
        // Runs only for steps 2 and above. A nonzero +124 is lowered by one, and the value is
        // passed with the entity to BlinkItem_no4. The 128 set by the slot handler reaches 0 after
        // 128 such frames.
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = m.ReadU16(c.S0 + 124);
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                m.WriteU16(c.S0 + 124, (ushort)(((ushort)c.V0) & 0xFFFFu));
            }
            c.A1 = m.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            // Call 2149385212
            c.RA = 2149385212u;
            BlinkItem_no4(ctx, mem);
        }
    L_exit2:
        c.RA = m.ReadU32(c.SP + 88);
        c.S5 = m.ReadU32(c.SP + 84);
        c.S4 = m.ReadU32(c.SP + 80);
        c.S3 = m.ReadU32(c.SP + 76);
        c.S2 = m.ReadU32(c.SP + 72);
        c.S1 = m.ReadU32(c.SP + 68);
        c.S0 = m.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
}
