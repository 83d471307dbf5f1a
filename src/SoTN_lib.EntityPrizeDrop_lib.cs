/*
 * Advances one frame of a dropped prize's behavior, working only on the CPU register set in
 * CpuContext and the memory image behind PSMemory. The entity address arrives in A0 and is kept in
 * S0. Its halfword at +44 holds the step and +46 a substep, +48 holds the item id in the low 15
 * bits with a flag in bit 15, and byte +128 is a countdown. After updating animation and a few
 * flag fields, the method turns the step into a code address through a table in memory and jumps
 * to the matching label. The labelled blocks set the item up, probe the ground into a buffer at
 * SP+16, fall and land, count down, call a Collect helper chosen by id, or claim and animate a
 * 52-byte record in a table, and blocks leaving through switch0_break also tick a blink counter
 * for BlinkItem_lib.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Arguments travel in the registers of c, not in C# parameters: A0 must hold the entity's
        /// address on entry, and m must be a PSMemory because it is cast to one. Nothing is
        /// returned; every effect is a write to memory or to registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] // Prevent inlining, keeping the function available.
        public static void EntityPrizeDrop_lib(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            PSMemory p = (PSMemory)m;
            // Reserves an 88-byte stack frame. S0, S1 and RA are saved at offsets 72, 76 and 80 so
            // the switch0_exit path can restore them, and the bytes from offset 16 serve as the
            // buffer that the ground probes fill.
            c.SP = c.SP - 88u;
            p.WriteU32(c.SP + 72u, c.S0);
            // S0 keeps the entity address for the whole method because A0 is overwritten as the
            // first argument of every helper call.
            c.S0 = c.A0;
            p.WriteU32(c.SP + 80u, c.RA);
            p.WriteU32(c.SP + 76u, c.S1);
            // V0 gets the raw id halfword at +48 and V1 the step at +44.
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V1 = p.ReadU16(c.S0 + 44u);
            // Step 0 skips animation. Otherwise the id times four indexes a table of word
            // pointers: raw 0x8003 gives S1 = 3 and a byte offset of 12. The pointer found there
            // goes to AnimateEntity_lib in A0, with the entity in A1.
            if (c.V1 == 0)
            { 
                // S1 is set on both paths so that later steps can use the masked id without
                // rereading +48.
                c.S1 = c.V0 & 32767u;
                goto skipblock;
            }
            c.S1 = c.V0 & 32767u;
            c.V0 = c.S1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU32(c.At + 9604u);
            c.A1 = c.S0;
            // RA is loaded with a fixed code address before each call, so the callee sees a link
            // value in that register.
            c.RA = 2149344304u;
            AnimateEntity_lib(c, m);
            skipblock:
            c.V0 = p.ReadU16(c.S0 + 44u);
            // Subtracting 2 and testing below 3 as unsigned catches steps 2, 3 and 4 in one
            // compare; steps 0 and 1 wrap to values above four billion and fail. When one of those
            // steps sees a nonzero byte at +72, the step is forced to 5.
            c.V0 = c.V0 - 2u;
            c.V0 = ((c.V0 < 3u) ? 1u : 0) ;
            if (c.V0 != 0) 
            {
                c.V0 = p.ReadU8(c.S0 + 72u);
                if (c.V0 == 0)
                {
                    c.V0 = 5u;
                    goto skipblock_1;
                }
                c.V0 = 5u;
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                skipblock_1: ;
            }
            // +22 is cleared every frame. It is set to 33119 only when the byte at +109 is at
            // least 24, bit 1 of a global word at a fixed address is clear, and the raw +48
            // halfword is not exactly 1.
            c.V0 = p.ReadU8(c.S0 + 109u);
            c.V0 = ((c.V0 < 24u) ? 1u : 0) ;
            if (c.V0 != 0) 
            {
                p.WriteU16(c.S0 + 22u, 0);
                goto skipblock_2;
            }
            p.WriteU16(c.S0 + 22u, 0);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0)
            {
                c.V0 = 1u;
                goto skipblock_4;
            }
            c.V0 = 1u;
            c.V1 = p.ReadU16(c.S0 + 48u);
            if (c.V1 == c.V0)
            {
                c.V0 = 33119u;
                goto skipblock_4;
            }
            c.V0 = 33119u;
            p.WriteU16(c.S0 + 22u, (ushort)c.V0);
            skipblock_4:
            skipblock_2:
            c.V1 = p.ReadU16(c.S0 + 44u);
            // Steps 8 and above go straight to switch0_exit. Smaller steps index a table of
            // four-byte code addresses (step 3 reads the word 12 bytes in), and the switch maps
            // each known address to its label.
            c.V0 = ((c.V1 < 8u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                c.V0 = c.V1 << 2;
                goto switch0_exit;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At - 9684u);
            switch (c.V0) {
                case 2149344456u:
                    goto switch0_case0;
                case 2149344604u:
                    goto switch0_case1;
                case 2149344772u:
                    goto switch0_case2;
                case 2149345080u:
                    goto switch0_case4;
                case 2149345176u:
                    goto switch0_case5;
                case 2149345232u:
                    goto switch0_case6;
                case 2149345400u:
                    goto switch0_case8;
                case 2149346948u:
                    goto switch0_case15;
                case 2149347036u:
                    goto switch0_case16;
                case 2149347588u:
                    goto switch0_case20;
                case 2149347816u:
                    goto switch0_case22;
                case 2149347924u:
                    goto switch0_case25;
                case 2149348036u:
                    goto switch0_case26;
                default:
                    // An address that matches no label is passed to Dispatcher.Call, and the
                    // method returns right after, without running either epilogue below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Setup step: InitializeEntity_lib receives a fixed address, byte +24 is cleared, and
            // +36 gets a global halfword minus 20.
            switch0_case0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2060u;
            c.RA = 2149344472u;
            InitializeEntity_lib(c, m);
            c.V0 = 2148073472u;
            c.V0 = p.ReadU16(c.V0 + 29704u);
            p.WriteU8(c.S0 + 24u, 0);
            c.V0 = c.V0 - 20u;
            p.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // Ids of 24 or more are reset, so +48 and S1 both become 0.
            c.V0 = ((c.S1 < 24u) ? 1u : 0) ;
            if (c.V0 != 0) 
            {
                c.V0 = c.S1 - 14u;
                goto skipblock_8;
            }
            c.V0 = c.S1 - 14u;
            p.WriteU16(c.S0 + 48u, 0);
            c.S1 = 0u;
            c.V0 = c.S1 - 14u;
            skipblock_8:
            c.V0 = ((c.V0 < 9u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                c.A0 = c.S1 & 65535u;
                goto skipblock_10;
            }
            c.A0 = c.S1 & 65535u;
            c.V0 = 2148073472u;
            c.V0 = p.ReadU32(c.V0 + 31740u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 9504u);
            if (c.S1 != c.V0)
            {
                c.S1 = 1u;
                goto skipblock_12;
            }
            c.S1 = 1u;
            p.WriteU16(c.S0 + 48u, (ushort)c.S1);
            c.A0 = c.S1 & 65535u;
            skipblock_12:
            skipblock_10:
            if (c.A0 == 0)
            {
                c.V0 = 2u;
                goto skipblock_14;
            }
            c.V0 = 2u;
            if (c.A0 != c.V0)
            {
                goto switch0_exit;
            }
            skipblock_14:
            c.V0 = 4u;
            p.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto switch0_exit;

            // Probes the position at x (+2) and y (+6), read as signed halfwords, through a
            // function pointer fetched from a fixed address. A2 points at the buffer at SP+16,
            // which receives the result flags.
            switch0_case1:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149344636u;
            Dispatcher.Call(c, m, c.V0);
            // If any of the low three result bits is set, the entity is destroyed and the step is
            // not advanced; otherwise the step goes up by one.
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149344664u;
                DestroyEntity_lib(c, m);
                goto skipblock_16;
            }
            c.V0 = p.ReadU16(c.S0 + 44u);
            // A nonzero +148 is a one-based bit number into a global byte array: n - 1 shifted
            // right by 3 picks the byte, and its low three bits pick the bit. For n = 10 that is
            // byte 1, mask 2. The shift works on the sign-extended 16-bit value.
            c.V1 = (uint)((short)p.ReadU16(c.S0 + 148u));
            c.V0 = c.V0 + 1u;
            c.A2 = c.V1;
            if (c.V1 == 0)
            {
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto skipblock_18;
            }
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.A0 = c.A2 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = p.ReadU8(c.At - 16484u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            p.WriteU8(c.At - 16484u, (byte)c.V1);
            skipblock_18:
            skipblock_16:
            if (c.S1 != 0)
            {
                c.V0 = 4294901760u;
                goto switch0_exit;
            }
            c.V0 = 4294901760u;
            p.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 2048u;
            p.WriteU16(c.S0 + 136u, (ushort)c.V0);
            goto switch0_exit;

            // Falling step. A negative word at +12 means upward motion, so the probe is made 7
            // units above; if bit 0 or bit 2 is set in the result, +12 is zeroed so the item stops
            // rising.
            switch0_case2:
            c.V0 = p.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) 
            {
                c.A2 = c.SP + 16u;
                goto skipblock_22;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149344820u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0) 
            {
                goto skipblock_24;
            }
            p.WriteU32(c.S0 + 12u, 0u);
            skipblock_24:
            skipblock_22:
            c.RA = 2149344852u;
            MoveEntity_lib(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149344888u;
            Dispatcher.Call(c, m, c.V0);
            // A nonzero id lands only when the probe sets bit 0 or 2 and +12 is positive. Both
            // velocity words are cleared, the countdown is set to 240, the halfword 24 bytes into
            // the probe buffer (SP+40) is added to y, and the step advances. Otherwise
            // FallEntity_lib runs. CheckFieldCollision_lib is called either way with a fixed
            // address and 2.
            if (c.S1 != 0) 
            {
                c.V0 = p.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0)
                {
                    c.V0 = p.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 <= 0) 
                    {
                        c.V0 = 240u;
                        goto skipblock_28;
                    }
                    c.V0 = 240u;
                    p.WriteU32(c.S0 + 8u, 0u);
                    p.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = p.ReadU16(c.SP + 40u);
                    c.V1 = p.ReadU16(c.S0 + 44u);
                    p.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    p.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    p.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto skipblock_3;
                }
                skipblock_28:
                c.RA = 2149344984u;
                FallEntity_lib(c, m);
                skipblock_3:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9700u;
                c.A1 = 2u;
                c.RA = 2149345000u;
                CheckFieldCollision_lib(c, m);
                goto switch0_exit;
            }
            // Id 0 lands on any hit in bits 0 or 2, uses a countdown of 96, and neither checks nor
            // clears the velocity words. Without a hit, PrizeDropFall_lib handles the frame, and
            // no field collision check is made.
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.V0 = 96u;
                goto skipblock_30;
            }
            c.V0 = 96u;
            c.A0 = p.ReadU16(c.SP + 40u);
            c.V1 = p.ReadU16(c.S0 + 44u);
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            p.WriteU16(c.S0 + 6u, (ushort)c.V0);
            p.WriteU16(c.S0 + 44u, (ushort)c.V1);
            goto switch0_exit;
            skipblock_30:
            c.RA = 2149345072u;
            PrizeDropFall_lib(c, m);
            goto switch0_exit;

            // Waiting step. PrizeDropFall2_lib gets the 16-bit id in A0. While bit 15 of +48 is
            // set, the countdown is frozen.
            switch0_case4:
            c.S1 = c.S1 & 65535u;
            c.A0 = c.S1;
            c.RA = 2149345092u;
            PrizeDropFall2_lib(c, m);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0) 
            {
                goto skipblock_32;
            }
            // The countdown byte wraps through 8 bits. On reaching 0 it is reloaded with 80 for a
            // nonzero id or 64 for id 0, and the step advances.
            c.V0 = p.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0) 
            {
                goto skipblock_32;
            }
            if (c.S1 != 0)
            {
                c.V0 = 80u;
                goto skipblock_34;
            }
            c.V0 = 80u;
            c.V0 = 64u;
            skipblock_34:
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            skipblock_32:
            goto switch0_exit;

            // Final countdown. Here PrizeDropFall2_lib receives S1 without masking. Adding 255
            // leaves the same low 8 bits as subtracting 1. When the byte reaches 0, control jumps
            // to switch1_break and the entity is destroyed.
            switch0_case5:
            c.A0 = c.S1;
            c.RA = 2149345184u;
            PrizeDropFall2_lib(c, m);
            c.V0 = p.ReadU8(c.S0 + 128u);
            c.V1 = c.V0 + 255u;
            c.V0 = c.V1;
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0) 
            {
                c.V0 = c.V1 & 2u;
                goto switch1_break;
            }
            // Bit 1 of the new count is set on two frames out of four, so +86 is cleared at that
            // rhythm: counts 7 and 6 clear it, while 5 and 4 do not.
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0)
            {
                goto skipblock_36;
            }
            p.WriteU16(c.S0 + 86u, 0);
            skipblock_36:
            goto switch0_exit;

            // Collection step, chosen by id range: 0–1 CollectHeart_lib, 2–11 CollectGold_lib, 12
            // CollectHeartVessel_lib, 13 CollectDummy_lib, 14–22 CollectSubweapon_lib, 23
            // CollectLifeVessel_lib. These paths exit without destroying the entity here, while
            // ids above 23 fall to switch1_break and are destroyed.
            switch0_case6:
            c.A0 = c.S1 & 65535u;
            c.V0 = ((c.A0 < 2u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                c.V0 = ((c.A0 < 12u) ? 1u : 0) ;
                goto skipblock_38;
            }
            c.V0 = ((c.A0 < 12u) ? 1u : 0) ;
            c.RA = 2149345256u;
            CollectHeart_lib(c, m);
            goto switch0_exit;
            skipblock_38:
            if (c.V0 == 0)
            {
                c.V0 = 12u;
                goto skipblock_40;
            }
            c.V0 = 12u;
            c.RA = 2149345280u;
            CollectGold_lib(c, m);
            goto switch0_exit;
            skipblock_40:
            if (c.A0 != c.V0) 
            {
                c.V0 = ((c.A0 < 14u) ? 1u : 0) ;
                goto skipblock_42;
            }
            c.V0 = ((c.A0 < 14u) ? 1u : 0) ;
            c.RA = 2149345304u;
            CollectHeartVessel_lib(c, m);
            goto switch0_exit;
            skipblock_42:
            if (c.V0 == 0)
            {
                c.V0 = ((c.A0 < 23u) ? 1u : 0) ;
                goto skipblock_44;
            }
            c.V0 = ((c.A0 < 23u) ? 1u : 0) ;
            c.RA = 2149345328u;
            CollectDummy_lib(c, m);
            goto switch0_exit;
            skipblock_44:
            if (c.V0 == 0)
            {
                c.V0 = 23u;
                goto skipblock_46;
            }
            c.V0 = 23u;
            c.RA = 2149345352u;
            CollectSubweapon_lib(c, m);
            goto switch0_exit;
            skipblock_46:
            if (c.A0 == c.V0)
            {
                c.RA = 2149345376u;
                CollectLifeVessel_lib(c, m);
                goto switch0_exit;
            }
            switch1_break:
            c.A0 = c.S0;
            c.RA = 2149345392u;
            DestroyEntity_lib(c, m);
            goto switch0_exit;

            // The halfword at +46 is a substep: 0 claims and fills a record, 1 falls and lands,
            // and 2 grows and fades it. Any other value exits with nothing done.
            switch0_case8:
            c.V1 = p.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0) ;
                goto switch2_case1;
            }
            c.V0 = (((int)c.V1 < 2) ? 1u : 0) ;
            if (c.V0 != 0) 
            {
                if (c.V1 == 0)
                {
                    c.V0 = c.S1 - 14u;
                    goto switch2_case0;
                }
                c.V0 = c.S1 - 14u;
                goto switch0_exit;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto switch0_exit;
            }
            goto switch2_case2;
            // Runs the same id 14–22 table check as the setup step, using the S1 - 14 computed
            // just above; a match sets +48 and S1 to 1. +86 is cleared on every path.
            switch2_case0:
            c.V0 = ((c.V0 < 9u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                p.WriteU16(c.S0 + 86u, 0);
                goto skipblock_52;
            }
            p.WriteU16(c.S0 + 86u, 0);
            c.V0 = 2148073472u;
            c.V0 = p.ReadU32(c.V0 + 31740u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 9504u);
            if (c.S1 != c.V0)
            {
                c.A0 = 4u;
                goto skipblock_54;
            }
            c.A0 = 4u;
            c.S1 = 1u;
            p.WriteU16(c.S0 + 48u, (ushort)c.S1);
            skipblock_52:
            c.A0 = 4u;
            skipblock_54:
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149345544u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0) 
            {
                c.V0 = c.A0 << 1;
                goto switch0_exit;
            }
            // The shifts and adds multiply the index by 52: 2i + i = 3i, times 4 gives 12i, plus i
            // gives 13i, and times 4 gives 52i. Index 3 therefore addresses the record 156 bytes
            // past the table base. The index is stored at +100, and bit 0x800000 is set in the
            // word at +52.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            p.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S0 + 52u, c.V0);
            // Fills the record with fixed halfwords at +26 and +14, four bytes of 32, and twelve
            // bytes of 128 in three groups spaced 12 bytes apart. It also writes four zero bytes,
            // 8 at +50, and the entity's +36 plus 1 at +38, then advances the substep.
            c.V0 = 26u;
            p.WriteU16(c.A1 + 26u, (ushort)c.V0);
            c.V0 = 368u;
            p.WriteU16(c.A1 + 14u, (ushort)c.V0);
            c.V0 = 32u;
            p.WriteU8(c.A1 + 49u, (byte)c.V0);
            p.WriteU8(c.A1 + 37u, (byte)c.V0);
            p.WriteU8(c.A1 + 48u, (byte)c.V0);
            p.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V0 = 128u;
            p.WriteU8(c.A1 + 42u, (byte)c.V0);
            p.WriteU8(c.A1 + 30u, (byte)c.V0);
            p.WriteU8(c.A1 + 18u, (byte)c.V0);
            p.WriteU8(c.A1 + 6u, (byte)c.V0);
            p.WriteU8(c.A1 + 41u, (byte)c.V0);
            p.WriteU8(c.A1 + 29u, (byte)c.V0);
            p.WriteU8(c.A1 + 17u, (byte)c.V0);
            p.WriteU8(c.A1 + 5u, (byte)c.V0);
            p.WriteU8(c.A1 + 40u, (byte)c.V0);
            p.WriteU8(c.A1 + 28u, (byte)c.V0);
            p.WriteU8(c.A1 + 16u, (byte)c.V0);
            p.WriteU8(c.A1 + 4u, (byte)c.V0);
            c.V0 = 8u;
            p.WriteU8(c.A1 + 25u, 0);
            p.WriteU8(c.A1 + 13u, 0);
            p.WriteU8(c.A1 + 36u, 0);
            p.WriteU8(c.A1 + 12u, 0);
            p.WriteU16(c.A1 + 50u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 36u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto switch0_exit;
            switch2_case1:
            c.RA = 2149345768u;
            MoveEntity_lib(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149345804u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0) 
            {
                c.V0 = p.ReadU32(c.S0 + 12u);
                if ((int)c.V0 <= 0)
                {
                    goto skipblock_58;
                }
                c.V0 = p.ReadU16(c.S0 + 6u);
                c.V1 = p.ReadU16(c.S0 + 46u);
                p.WriteU32(c.S0 + 8u, 0u);
                p.WriteU32(c.S0 + 12u, 0u);
                c.A0 = p.ReadU16(c.SP + 40u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                p.WriteU16(c.S0 + 6u, (ushort)c.V0);
                p.WriteU16(c.S0 + 46u, (ushort)c.V1);
                goto skipblock_60;
            }
            skipblock_58:
            c.RA = 2149345888u;
            FallEntity_lib(c, m);
            skipblock_60:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9700u;
            c.A1 = 2u;
            c.RA = 2149345904u;
            CheckFieldCollision_lib(c, m);
            // While the halfword at +138 is nonzero, it drops by one each frame and the record is
            // left as it is. Once it is 0, the record's x pairs get x - 1 and x + 1, its y pairs
            // get y - 1 and y + 1, and +50 becomes 55.
            c.V0 = (uint)((short)p.ReadU16(c.S0 + 138u));
            p.WriteU16(c.S0 + 86u, 0);
            if (c.V0 == 0) 
            {
                c.V1 = c.V0;
                goto skipblock_62;
            }
            c.V1 = c.V0;
            c.V0 = c.V1 - 1u;
            p.WriteU16(c.S0 + 138u, (ushort)c.V0);
            goto switch0_exit;
            skipblock_62:
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = p.ReadU16(c.S0 + 2u);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            p.WriteU16(c.A1 + 32u, (ushort)c.V1);
            p.WriteU16(c.A1 + 8u, (ushort)c.V1);
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.A1 + 44u, (ushort)c.V0);
            p.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 1u;
            p.WriteU16(c.A1 + 22u, (ushort)c.V0);
            p.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V1 = 55u;
            p.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.A1 + 46u, (ushort)c.V0);
            p.WriteU16(c.A1 + 34u, (ushort)c.V0);
            goto switch0_exit;
            switch2_case2:
            c.A0 = c.S1;
            c.RA = 2149346060u;
            PrizeDropFall2_lib(c, m);
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.A0 = p.ReadU16(c.S0 + 138u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 1u;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 17) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                p.WriteU16(c.S0 + 138u, (ushort)c.V1);
                goto skipblock_64;
            }
            p.WriteU16(c.S0 + 138u, (ushort)c.V1);
            c.A2 = c.V1;
            p.WriteU16(c.S0 + 86u, 0);
            goto skipblock_66;
            skipblock_64:
            c.V1 = 32u;
            c.A2 = c.V1 - c.A0;
            c.V0 = p.ReadU8(c.A1 + 40u);
            c.V1 = p.ReadU8(c.A1 + 41u);
            c.A0 = p.ReadU8(c.A1 + 42u);
            c.V0 = c.V0 - 8u;
            c.V1 = c.V1 - 8u;
            c.A0 = c.A0 - 8u;
            p.WriteU8(c.A1 + 40u, (byte)c.V0);
            p.WriteU8(c.A1 + 28u, (byte)c.V0);
            p.WriteU8(c.A1 + 16u, (byte)c.V0);
            p.WriteU8(c.A1 + 4u, (byte)c.V0);
            p.WriteU8(c.A1 + 41u, (byte)c.V1);
            p.WriteU8(c.A1 + 29u, (byte)c.V1);
            p.WriteU8(c.A1 + 17u, (byte)c.V1);
            p.WriteU8(c.A1 + 5u, (byte)c.V1);
            p.WriteU8(c.A1 + 42u, (byte)c.A0);
            p.WriteU8(c.A1 + 30u, (byte)c.A0);
            p.WriteU8(c.A1 + 18u, (byte)c.A0);
            p.WriteU8(c.A1 + 6u, (byte)c.A0);
            skipblock_66:
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - c.A2;
            p.WriteU16(c.A1 + 32u, (ushort)c.V0);
            p.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V0 = c.A2 + c.V0;
            p.WriteU16(c.A1 + 44u, (ushort)c.V0);
            p.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - c.A2;
            p.WriteU16(c.A1 + 22u, (ushort)c.V0);
            p.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.V0 = c.A2 + c.V0;
            p.WriteU16(c.A1 + 46u, (ushort)c.V0);
            p.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // When the counter reaches exactly 32, the record index at +100 is passed to a
            // function pointer. The countdown is then set to 208, step 3 and substep 0 are stored,
            // and the mask 0xFF7FFFFF clears the 0x800000 bit set when the record was claimed.
            c.V1 = (uint)((short)p.ReadU16(c.S0 + 138u));
            c.V0 = 32u;
            if (c.V1 == c.V0)
            {
                c.A0 = p.ReadU32(c.S0 + 100u);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14412u);
                c.RA = 2149346340u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152u;
                c.A0 = c.A0 | 65535u;
                c.V1 = p.ReadU32(c.S0 + 52u);
                c.V0 = 208u;
                p.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = 3u;
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                p.WriteU16(c.S0 + 46u, 0);
                c.V1 = c.V1 & c.A0;
                p.WriteU32(c.S0 + 52u, c.V1);
            }
            switch0_exit:
            c.RA = p.ReadU32(c.SP + 80u);
            c.S1 = p.ReadU32(c.SP + 76u);
            c.S0 = p.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
            return;

            switch0_case15:
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0) 
            {
                c.A0 = 0u;
                goto skipblock_70;
            }
            c.A0 = 0u;
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 25584u;
            p.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 3u;
            p.WriteU16(c.S0 + 48u, 0);
            p.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.RA = 2149346996u;
            SetStep_lib(c, m);
            c.A0 = c.S0;
            c.RA = 2149347004u;
            EntityPrizeDrop_lib(c, m);
            goto skipblock_2_context;
            skipblock_70:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2060u;
            c.RA = 2149347028u;
            InitializeEntity_lib(c, m);
            p.WriteU16(c.S0 + 124u, 0);
            goto switch0_break;

            switch0_case16:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149347068u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0)
            {
                c.S1 = 0u;
                goto skipblock_102;
            }
            c.S1 = 0u;
            // Scans a table of 32 halfwords at a fixed address for the first zero entry, and S1
            // and S4 receive its slot number. Interrupts.Poll runs on every pass. If no entry is
            // free, the number ends at 32 and the entity is destroyed.
            c.S5 = 2149384192u;
            c.S5 = c.S5 + 21132u;
            c.V0 = c.S1 << 16;
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = p.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 + 1u;
                    goto skipblock_4_context;
                }
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (((int)c.V0 < 32) ? 1u : 0) ;
                if (c.V0 == 0) 
                {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            skipblock_4_context:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.S4 < 32) ? 1u : 0) ;
            if (c.V0 == 0)
            {
                goto skipblock_72;
            }
            // Sets the same one-based bit in the global byte array from +148 as the first probe
            // step, when +148 is nonzero.
            c.V0 = (uint)((short)p.ReadU16(c.S0 + 148u));
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
                goto skipblock_74;
            }
            c.A0 = c.V0;
            c.A0 = c.A0 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = p.ReadU8(c.At - 16484u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            p.WriteU8(c.At - 16484u, (byte)c.V1);
            skipblock_74:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149347260u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608u;
                goto skipblock_76;
            }
            c.V1 = 8388608u;
            skipblock_72:
            c.A0 = c.S0;
            c.RA = 2149347288u;
            DestroyEntity_lib(c, m);
            goto skipblock_2_context;
            skipblock_76:
            c.V0 = p.ReadU32(c.S0 + 52u);
            p.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            p.WriteU16(c.V0, (ushort)c.V1);
            // S2 is read as it stands in the context; this method does not assign it before this
            // point. Values below 169 select a 52-byte entry from one table and read its halfwords
            // at +44 and +46. Larger values subtract 169 and select a 32-byte entry from another
            // table, read at +24 and +26, so S2 = 170 reads 32 bytes in. Both halfwords and the
            // slot number go to a function pointer.
            c.V1 = c.S2 & 65535u;
            c.V0 = ((c.V1 < 169u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                p.WriteU16(c.S0 + 140u, (ushort)c.S1);
                goto skipblock_78;
            }
            p.WriteU16(c.S0 + 140u, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.V0 + 44u);
            c.A1 = p.ReadU16(c.V0 + 46u);
            goto skipblock_80;
            skipblock_78:
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.V0 + 24u);
            c.A1 = p.ReadU16(c.V0 + 26u);
            skipblock_80:
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14292u);
            c.A2 = c.S4;
            c.RA = 2149347444u;
            Dispatcher.Call(c, m, c.V0);
            // Builds the record for index S3 from the slot number. The low three bits times 16
            // give a column, and bits 3 and 4 moved up one place give a row. Slot 10, for example,
            // yields column bytes 33 and 47 and row bytes 145 and 159.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            // +14 gets the slot plus 464, +50 gets 6, +38 gets 128, and the entity's blink counter
            // +124 is also set to 128. The jump to skipblock_90 then advances the step using the
            // +44 value read here.
            c.V0 = 26u;
            p.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S1 + 464u;
            p.WriteU8(c.A3 + 49u, (byte)c.V1);
            p.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            p.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 6u;
            p.WriteU8(c.A3 + 36u, (byte)c.A1);
            p.WriteU8(c.A3 + 12u, (byte)c.A1);
            p.WriteU8(c.A3 + 48u, (byte)c.A0);
            p.WriteU8(c.A3 + 24u, (byte)c.A0);
            p.WriteU8(c.A3 + 25u, (byte)c.A2);
            p.WriteU8(c.A3 + 13u, (byte)c.A2);
            p.WriteU16(c.A3 + 38u, (ushort)c.V1);
            p.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto skipblock_90;

            switch0_case20:
            c.V0 = p.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) 
            {
                c.A2 = c.SP + 16u;
                goto skipblock_82;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149347636u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0) 
            {
                goto skipblock_84;
            }
            p.WriteU32(c.S0 + 12u, 0u);
            skipblock_84:
            skipblock_82:
            c.RA = 2149347668u;
            MoveEntity_lib(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((short)p.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((short)p.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149347704u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0) 
            {
                c.V0 = p.ReadU32(c.S0 + 12u);
                if ((int)c.V0 <= 0) 
                {
                    c.V0 = 240u;
                    goto skipblock_86;
                }
                c.V0 = 240u;
                p.WriteU32(c.S0 + 8u, 0u);
                p.WriteU32(c.S0 + 12u, 0u);
                c.A0 = p.ReadU16(c.SP + 40u);
                c.V1 = p.ReadU16(c.S0 + 44u);
                p.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = p.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                p.WriteU16(c.S0 + 6u, (ushort)c.V0);
                p.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto skipblock_88;
            }
            skipblock_86:
            c.RA = 2149347792u;
            FallEntity_lib(c, m);
            skipblock_88:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9700u;
            c.A1 = 2u;
            c.RA = 2149347808u;
            CheckFieldCollision_lib(c, m);
            goto switch0_break;

            switch0_case22:
            c.A0 = 1u;
            c.RA = 2149347824u;
            PrizeDropFall2_lib(c, m);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0) 
            {
                c.V1 = 16u;
                goto skipblock_92;
            }
            // Otherwise the countdown byte is decremented; at 0 it is reloaded with 80 and the
            // step advances.
            c.V1 = 16u;
            c.V0 = p.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0) 
            {
                c.V1 = 80u;
                goto switch0_break;
            }
            c.V1 = 80u;
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU8(c.S0 + 128u, (byte)c.V1);
            // Shared with the record setup step, which arrives with V0 already holding +44, so
            // both paths store step + 1.
            skipblock_90:
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto switch0_break;
            skipblock_92:
            c.V0 = (uint)((short)p.ReadU16(c.S0 + 140u));
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 21132u, (ushort)c.V1);
            goto switch0_break;

            switch0_case25:
            c.A0 = 1u;
            c.RA = 2149347932u;
            PrizeDropFall2_lib(c, m);
            c.V0 = p.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0)
            {
                goto skipblock_102;
            }
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0)
            {
                c.V0 = 8u;
                goto skipblock_94;
            }
            c.V0 = 8u;
            p.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto skipblock_96;
            skipblock_94:
            c.V0 = 2u;
            p.WriteU16(c.A3 + 50u, (ushort)c.V0);
            skipblock_96:
            goto switch0_break;

            switch0_case26:
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = p.ReadU32(c.S1);
            if (c.V0 != 0) 
            {
                c.A0 = 2148073472u;
                c.A0 = p.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14412u);
                c.RA = 2149348088u;
                Dispatcher.Call(c, m, c.V0);
                p.WriteU32(c.S1, 0u);
            }
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 2149348112u;
            Dispatcher.Call(c, m, c.V0);
            // The same S2 split as before picks the word at the start of a 52-byte or 32-byte
            // entry, with A1 set to 0 or 2 to match. That word is kept in S1 across the next
            // function-pointer call, then passed to BottomCornerText_lib with 1 before the entity
            // is destroyed.
            c.A0 = c.S2 & 65535u;
            c.V0 = ((c.A0 < 169u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                c.V0 = c.A0 << 1;
                goto skipblock_98;
            }
            c.V0 = c.A0 << 1;
            c.A1 = 0u;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            goto skipblock_100;
            skipblock_98:
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
            skipblock_100:
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14260u);
            c.S1 = p.ReadU32(c.V0);
            c.RA = 2149348208u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149348220u;
            BottomCornerText_lib(c, m);
            skipblock_102:
            c.A0 = c.S0;
            c.RA = 2149348228u;
            DestroyEntity_lib(c, m);
            switch0_break:
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = ((c.V0 < 2u) ? 1u : 0) ;
            if (c.V0 == 0) 
            {
                c.V0 = p.ReadU16(c.S0 + 124u);
                if (c.V0 != 0) 
                {
                    c.V0 = p.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    p.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = p.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 2149348292u;
                BlinkItem_lib(c, m);
            }
            skipblock_2_context:
            c.RA = p.ReadU32(c.SP + 88u);
            c.S5 = p.ReadU32(c.SP + 84u);
            c.S4 = p.ReadU32(c.SP + 80u);
            c.S3 = p.ReadU32(c.SP + 76u);
            c.S2 = p.ReadU32(c.SP + 72u);
            c.S1 = p.ReadU32(c.SP + 68u);
            c.S0 = p.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
            return;
        }

    }
}
