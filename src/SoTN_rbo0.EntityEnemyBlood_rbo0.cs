/*
 * Runs one frame of an entity that sets up twelve 52-byte records and then moves them every frame.
 * The u16 state at entity+44 picks the work. In state 0 the entity claims a slot index through an
 * indirect call and stores it at +100. It seeds each record from its own +2/+6 fields with random
 * jitter, and sets its +8 and +128 words with a sign chosen by entity+48. In state 1 it counts
 * down +124, sometimes moves itself and updates global flags, then advances every record. It is
 * destroyed when no slot is returned or the countdown reaches zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_rbo0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Saves S0–S4 and RA in a 40-byte stack frame. Every exit reaches L6, which restores them,
        // so any new early exit must also jump there.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        // Dispatch on the u16 at entity+44: 0 falls through to setup, 1 jumps to L2, and any other
        // value goes straight to L6 and does nothing.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L6;
            }
            else
            {
                goto L2;
            }
        }
        c.A0 = 17u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14368u);
        c.A1 = 12u;
        c.RA = 2149206124u;
        // Calls the function whose address is stored in memory, with A0 = 17 and A1 = 12. The low
        // 16 bits of the result are sign-extended into S2, so 0xFFFF becomes -1 and sends the
        // entity to L3 to be destroyed.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S2 == c.V0)
        {
            goto L3;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1076u;
        // S3 starts at 768 and drops by 64 per record, so each of the twelve records gets a
        // different first argument for UnkEntityFunc0.
        c.S3 = 768u;
        c.RA = 2149206160u;
        InitializeEntity_rbo0(c, m);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28702u;
        // Multiplies the slot by 52 with shifts: S2·2 + S2 = 3·S2, ×4 = 12·S2, + S2 = 13·S2, ×4 =
        // 52·S2. Slot 2 lands 104 bytes past the base, which matches the 52-byte step at the end
        // of each loop pass.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        // Keeps the slot index at +100 so state 1 can find the same records again at L5.
        a.WriteU32(c.S1 + 100u, c.S2);
        c.S2 = 12u;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // S4 (entity+48) mirrors the setup. A nonzero value uses A0 = S3 + 3264 and a positive +8,
        // and zero uses A0 = 2880 - S3 and a negative +8.
        c.S4 = (uint)a.ReadU16(c.S1 + 48u);
        c.V0 = 1u;
        // +60 = 1 enables the movement block in state 1, and +124 = 48 is the countdown that
        // destroys the entity when it reaches zero.
        a.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.V0 = 48u;
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 8u;
        a.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 192u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        a.WriteU16(c.S1 + 84u, (ushort)0);
        a.WriteU8(c.S1 + 70u, (byte)0);
        // Sets bit 23 (8388608) of the flags word at +52 and keeps its other bits.
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        // Seeds the twelve records. S2 counts down from 12 and S0 moves 52 bytes per pass, and
        // each record's fields sit at negative offsets from S0, down to S0-46.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.RA = 2149206268u;
            Random_rbo0(c, m);
            // rand & 7 gives 0..7, and subtracting 5 gives -5..+2. An entity +2 of 100 therefore
            // puts the record at 95..102, and +6 gets the same treatment below.
            c.V0 = c.V0 & 7u;
            c.V1 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 - 42u, (ushort)c.V1);
            c.RA = 2149206292u;
            Random_rbo0(c, m);
            c.V1 = 4u;
            c.V0 = c.V0 & 7u;
            c.A0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 5u;
            // Clears the 32-bit words at S0-34 and S0-30, which the L5 loop uses as fixed-point
            // positions. It sets bytes S0-38 and S0-37 to 4 for the step-down counter in that
            // loop.
            a.WriteU32(c.S0 - 34u, 0u);
            a.WriteU32(c.S0 - 30u, 0u);
            a.WriteU8(c.S0 - 38u, (byte)c.V1);
            a.WriteU8(c.S0 - 37u, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            if (c.S4 == 0u)
            {
                a.WriteU16(c.S0 - 40u, (ushort)c.A0);
            }
            else
            {
                a.WriteU16(c.S0 - 40u, (ushort)c.A0);
                c.RA = 2149206344u;
                Random_rbo0(c, m);
                // With S4 nonzero, A0 runs from 768 + 3264 = 4032 down to 64 + 3264 = 3328 over
                // the twelve records. With S4 zero it runs from 2880 - 768 = 2112 up to 2816. V0
                // holds the random value from the call just before.
                c.A0 = c.S3 + 3264u;
                goto L0;
            }
            c.RA = 2149206360u;
            Random_rbo0(c, m);
            c.A0 = 2880u;
            c.A0 = c.A0 - c.S3;
            L0:;
            // A1 = (rand & 15) × 16 + 384, which gives 384..624 in steps of 16.
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384u;
            c.RA = 2149206384u;
            UnkEntityFunc0_rbo0(c, m);
            // Copies entity+8 and +12, read after UnkEntityFunc0, into the record's increment
            // words at S0-26 and S0-22. L5 adds these to the positions every frame.
            c.V0 = a.ReadU32(c.S1 + 8u);
            a.WriteU32(c.S0 - 26u, c.V0);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A0 = (uint)a.ReadU32(c.S0 - 26u);
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.S0 - 22u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 - 22u, c.V0);
                // Adding 63 before the arithmetic shift makes >> 6 a divide by 64 that rounds
                // toward zero. For example, -100 becomes -37 >> 6 = -1 instead of -100 >> 6 = -2.
                c.A0 = c.A0 + 63u;
            }
            c.V0 = 715784192u;
            c.V1 = a.ReadU32(c.S0 - 22u);
            c.V0 = c.V0 | 43691u;
            // Divides by 48 without a divide instruction. The high word of V1 × (715784192 |
            // 43691) is about V1/6, >> 3 turns that into V1/48, and subtracting the sign bit (V1
            // >> 31 is -1 for negatives) rounds toward zero. For V1 = 96 this gives 2, so S0-6
            // receives 3072 - 2 = 3070.
            long b = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.S3 = c.S3 - 64u;
            c.S2 = c.S2 - 1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            // S0-10 gets -(S0-26 / 64) and S0-6 gets 3072 - S0-22 / 48. These are the amounts L5
            // adds to the two increment words every frame.
            a.WriteU32(c.S0 - 10u, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 3072u;
            a.WriteU32(c.S0 - 6u, c.V0);
            c.RA = 2149206488u;
            Random_rbo0(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 7u;
            // A random 7..14 goes into both S0-16 and S0-18. S0-18 is the frame timer, and S0-16
            // is the value it reloads from in L5.
            a.WriteU16(c.S0 - 16u, (ushort)c.V0);
            a.WriteU16(c.S0 - 18u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU8(c.S0 - 46u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S0 - 44u, (byte)c.V0);
            a.WriteU8(c.S0 - 45u, (byte)0);
            c.V1 = a.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            // Writes 2 to the u16 at S0. For the first record this is base + 28702 + 52 × slot,
            // the same address where EntitySoulStealOrb writes 8.
            a.WriteU16(c.S0, (ushort)c.V0);
            if (c.S2 == 0u)
            {
                a.WriteU16(c.S0 - 12u, (ushort)c.V1);
                break;
            }
            else
            {
                a.WriteU16(c.S0 - 12u, (ushort)c.V1);
                c.S0 = c.S0 + 52u;
            }
        }
        // Sets the entity's +8 and +128 with signs mirrored by S4. Nonzero gives +8 = 81920 and
        // +128 = 4294966784 (-512 signed). Zero gives +8 = 4294885376 (-81920) and +128 = 512.
        // State 1 adds +128 to +8, so 81920 becomes 81408 after one frame.
        if (c.S4 == 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 4294966784u;
            goto L1;
        }
        c.V0 = 4294836224u;
        c.V0 = c.V0 | 49152u;
        a.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 512u;
        L1:;
        a.WriteU32(c.S1 + 128u, c.V0);
        a.WriteU32(c.S1 + 12u, 0u);
        goto L6;
        L2:;
        // In state 1, decrements the u16 at +124, masked to 16 bits. When it reaches 0, control
        // falls into L3 and the entity is destroyed, so starting from 48 it ends on the 48th
        // state-1 frame.
        c.V0 = a.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != 0u)
        {
            goto L4;
        }
        L3:;
        c.A0 = c.S1;
        c.RA = 2149206640u;
        DestroyEntity_rbo0(c, m);
        goto L6;
        L4:;
        // The movement block runs only while +60 is nonzero and bit 25 (33554432) of a global word
        // is set. Otherwise control reaches the +60 clear below.
        c.V0 = a.ReadU16(c.S1 + 60u);
        if (c.V0 == 0u)
        {
            c.V1 = 33554432u;
        }
        else
        {
            c.V1 = 33554432u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12076u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // Adds the +128 step to +8 before MoveEntity and saves the old +2 in S0, so the
                // distance moved can be measured afterwards.
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V1 = (uint)a.ReadU32(c.S1 + 128u);
                c.S0 = (uint)a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149206712u;
                MoveEntity_rbo0(c, m);
                c.V0 = a.ReadU16(c.S1 + 2u);
                // Takes the absolute 16-bit displacement, testing the sign on the low half. An old
                // value of 97 and a new value of 100 give 0xFFFFFFFD, which is negated to 3.
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                c.V0 = a.ReadU16(c.S1 + 124u);
                // While the countdown is 17 or more, the displacement is added to +126. Byte +70
                // then gets +126 / 2 and byte +71 gets +126 / 4 + 8, so +126 = 40 gives 20 and 18.
                // Below 17, +60 is cleared and movement stops.
                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)a.ReadU16(c.S1 + 126u);
                    c.V0 = c.S0 + c.V0;
                    a.WriteU16(c.S1 + 126u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 126u);
                    c.V1 = a.ReadU16(c.S1 + 126u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8u;
                    a.WriteU8(c.S1 + 70u, (byte)c.V0);
                    a.WriteU8(c.S1 + 71u, (byte)c.V1);
                }
                else
                {
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                }
                // If byte +72 is zero, control jumps to L5, which skips only the +60 clear.
                c.V0 = a.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    goto L5;
                }
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12150u;
                c.V0 = a.ReadU16(c.V1);
                // Runs only when the global u16 flag is still 0. It sets the flag to 1 and its
                // companion u16 to 8, then calls the stored function with A0 = 60 and A1 = 4. If
                // that call returns nonzero, the companion is doubled to 16.
                if (c.V0 != 0u)
                {
                    c.A0 = 60u;
                }
                else
                {
                    c.A0 = 60u;
                    c.V0 = 1u;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 2147745792u;
                    c.V1 = a.ReadU32(c.V1 - 14236u);
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 12152u, (ushort)c.V0);
                    c.A1 = 4u;
                    c.RA = 2149206888u;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU16(c.V0 + 12152u);
                        c.V0 = c.V0 << 1;
                        c.At = 2147942400u;
                        a.WriteU16(c.At + 12152u, (ushort)c.V0);
                    }
                }
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12080u;
                c.V0 = a.ReadU32(c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.V1, c.V0);
            }
            // Every path through L4 reaches this line except the +72 == 0 exit. A frame where the
            // global bit is clear therefore also clears +60 and ends movement for good.
            a.WriteU16(c.S1 + 60u, (ushort)0);
        }
        L5:;
        // Rebuilds the first record's address from +100 with the same ×52 arithmetic, but from
        // base + 28684. A2 is therefore S0 - 18: A2-24/A2-22 are the positions seeded at
        // S0-42/S0-40, and A2 is the timer at S0-18.
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28684u;
        c.V1 = (uint)a.ReadU32(c.S1 + 100u);
        c.S2 = 12u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        // Advances all twelve records by one frame. The current positions are written at A2-14 and
        // A2-10, which lie inside the 32-bit words at A2-16 and A2-12. A2-8/A2-4 gain A2+8/A2+12,
        // the position words gain A2-8/A2-4, and the halfwords are read back into A2-24/A2-22.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.A2 - 24u);
            c.V1 = (uint)a.ReadU16(c.A2 - 22u);
            c.A0 = (uint)a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU16(c.A2 - 14u, (ushort)c.V0);
            c.V0 = (uint)a.ReadU32(c.A2 - 8u);
            a.WriteU16(c.A2 - 10u, (ushort)c.V1);
            c.V1 = a.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.A2 - 8u, c.V0);
            c.V0 = (uint)a.ReadU32(c.A2 - 16u);
            c.A0 = (uint)a.ReadU32(c.A2 - 8u);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.A2 - 4u, c.V1);
            c.V1 = (uint)a.ReadU32(c.A2 - 12u);
            c.A1 = (uint)a.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.A2 - 16u, c.V0);
            c.A0 = (uint)a.ReadU16(c.A2 - 14u);
            c.V0 = (uint)a.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.A2 - 12u, c.V1);
            c.V1 = (uint)a.ReadU16(c.A2 - 10u);
            // When the timer at A2 reaches 0 and byte A2-20 is nonzero, bytes A2-20 and A2-19 both
            // drop by 1 (adding 255 to a byte subtracts 1). Both positions gain 1 whenever A2-20
            // becomes even, so starting from 4 they step at 3→2 and 1→0. The timer then reloads
            // from A2+2.
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            a.WriteU16(c.A2 - 24u, (ushort)c.A0);
            if (c.V0 != 0u)
            {
                a.WriteU16(c.A2 - 22u, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                c.V0 = (uint)a.ReadU8(c.A2 - 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)a.ReadU8(c.A2 - 19u);
                    c.V1 = (uint)a.ReadU8(c.A2 - 20u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 255u;
                    a.WriteU8(c.A2 - 20u, (byte)c.V1);
                    c.V1 = c.V1 & 1u;
                    if (c.V1 != 0u)
                    {
                        a.WriteU8(c.A2 - 19u, (byte)c.V0);
                    }
                    else
                    {
                        a.WriteU8(c.A2 - 19u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.A2 - 24u);
                        c.V1 = a.ReadU16(c.A2 - 22u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.A2 - 24u, (ushort)c.V0);
                        a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                    }
                    c.V0 = a.ReadU16(c.A2 + 2u);
                    a.WriteU16(c.A2, (ushort)c.V0);
                }
            }
            c.S2 = c.S2 - 1u;
            if (c.S2 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 52u;
        }
        c.A2 = c.A2 + 52u;
        L6:;
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
